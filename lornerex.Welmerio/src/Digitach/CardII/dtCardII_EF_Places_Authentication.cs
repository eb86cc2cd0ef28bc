/*
 * Reads the place authentication records, with the count taken from the first identification's
 * place record count.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_Places_Authentication:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoCardPlaceAuthDailyWorkPeriod_G2_2 CardPlaceAuthDailyWorkPeriod=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int noOfObjects)
   {
      CardPlaceAuthDailyWorkPeriod.LoadFromStream(stream, noOfObjects);
   }
   #endregion .public methods
}
