/*
 * Reads the border crossings record, passing through the record count the driver card takes from
 * the V2 identification.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_Border_Crossings:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoCardBorderCrossings_G2_2 CardBorderCrossings=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int noOfObjects)
   {
      CardBorderCrossings.LoadFromStream(stream, noOfObjects);
   }
   #endregion .public methods
}
