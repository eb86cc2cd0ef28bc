/*
 * Holds the member state certificate and reads it from the stream using the given length.
 */
namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_CA_Certificate_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields
   public ValbevoCertificate_G2 MemberStateCertificate=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int length)
   {
      MemberStateCertificate.LoadFromStream(stream, length);
   }
   #endregion .public methods
}
