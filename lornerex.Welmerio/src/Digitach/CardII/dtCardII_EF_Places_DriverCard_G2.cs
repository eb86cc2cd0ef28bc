/*
 * Reads the daily work-period place records, with the record count taken from the application
 * identification.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Places_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoCardPlaceDailyWorkPeriod_G2 CardPlaceDailyWorkPeriod=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int NoOfCardPlaceRecords)
   {
      CardPlaceDailyWorkPeriod.LoadFromStream(stream, NoOfCardPlaceRecords);
   }
   #endregion .public methods
}
