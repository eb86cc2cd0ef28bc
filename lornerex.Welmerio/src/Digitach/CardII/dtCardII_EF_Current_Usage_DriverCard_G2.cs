/*
 * Reads the card current-use record from the stream and ignores the size argument.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Current_Usage_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields

   [bbTreezMember]
   public ValbevoCardCurrentUse CardCurrentUse=new();

   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int size)
   {
      CardCurrentUse.LoadFromStream(stream);
   }
   #endregion .public methods
}
