/*
 * Reads the load type entries, with the record count taken from the V2 identification.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_Load_Type_Entries:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoCardLoadTypeEntries_G2_2 CardLoadTypeEntries=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int noOfObjects)
   {
      CardLoadTypeEntries.LoadFromStream(stream, noOfObjects);
   }
   #endregion .public methods
}
