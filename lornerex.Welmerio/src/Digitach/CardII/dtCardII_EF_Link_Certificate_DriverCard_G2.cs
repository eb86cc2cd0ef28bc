/*
 * Holds the link certificate and reads it from the stream using the given length.
 */
namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Link_Certificate_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields
   public ValbevoCertificate_G2 LinkCertificate=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int length)
   {
      LinkCertificate.LoadFromStream(stream, length);
   }
   #endregion .public methods
}
