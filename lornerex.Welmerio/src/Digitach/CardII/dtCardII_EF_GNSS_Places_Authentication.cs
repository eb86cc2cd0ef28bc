/*
 * Reads the GNSS authentication accumulated-driving records, with the count taken from the first
 * identification's GNSS record count.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_GNSS_Places_Authentication:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoGNSSAuthAccumulatedDriving_G2_2 GNSSAuthAccumulatedDriving=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int noOfObjects)
   {
      GNSSAuthAccumulatedDriving.LoadFromStream(stream, noOfObjects);
   }
   #endregion .public methods
}
