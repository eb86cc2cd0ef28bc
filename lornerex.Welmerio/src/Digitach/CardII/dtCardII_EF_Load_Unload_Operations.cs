/*
 * Reads the load/unload operation records, with the record count taken from the V2 identification.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_Load_Unload_Operations:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoCardLoadUnloadOperations_G2_2 CardLoadUnloadOperations=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int noOfObjects)
   {
      CardLoadUnloadOperations.LoadFromStream(stream, noOfObjects);
   }
   #endregion .public methods
}
