/*
 * Reads the VU configuration from the stream using the given length.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_VU_Configuration:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoVuConfiguration_G2_2 VuConfiguration=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int length)
   {
      VuConfiguration.LoadFromStream(stream, length);
   }
   #endregion .public methods
}
