/*
 * Reads the last card download value from a fixed 4 bytes and ignores the length passed in.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_CardDownload_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields

   [bbTreezProperty]
   public ValbevoLastCardDownload LastCardDownload=new();

   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int length)
   {
      LastCardDownload.LoadFromStream(stream, 4);
   }
   #endregion .public methods
}
