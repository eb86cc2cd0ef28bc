/*
 * Reads the V2 application identification record from the stream and ignores the count argument.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_Application_Identification_V2:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoDriverCardApplicationIdentificationV2_G2_2 DriverCardApplicationIdentificationV2=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int noOfObjects)
   {
      DriverCardApplicationIdentificationV2.LoadFromStream(stream);
   }
   #endregion .public methods
}
