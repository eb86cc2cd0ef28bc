/*
 * Reads the GNSS accumulated-driving records, with the record count taken from the application
 * identification.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_GNSS_Places_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoGNSSAccumulatedDriving_G2 GNSSAccumulatedDriving=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int NoOfGNSSADRecords)
   {
      GNSSAccumulatedDriving.LoadFromStream(stream, NoOfGNSSADRecords);
   }
   #endregion .public methods
}
