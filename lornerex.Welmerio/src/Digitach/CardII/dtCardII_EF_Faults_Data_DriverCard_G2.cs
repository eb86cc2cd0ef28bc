/*
 * Reads the fault data, passing the count through; the parameter is named for events but receives
 * the faults-per-type count.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_Faults_Data_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoCardFaultData CardFaultData=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int NoOfEventsPerType)
   {
      CardFaultData.LoadFromStream(stream, NoOfEventsPerType);
   }
   #endregion .public methods
}
