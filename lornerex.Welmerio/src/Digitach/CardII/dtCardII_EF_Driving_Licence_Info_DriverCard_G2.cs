/*
 * Reads the driving licence information and can wrap a generation-1 instance as a generation-2
 * one.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Driving_Licence_Info_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields

   [bbTreezMember]
   public ValbevoCardDrivingLicenceInformation CardDrivingLicenceInformation=new();

   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int length)
   {
      CardDrivingLicenceInformation.LoadFromStream(stream);
   }
   /// <summary>
   /// Builds a new G2 object whose CardFile and licence information are assigned from the G1
   /// object, without reading any stream.
   /// </summary>
   public static dtCardII_EF_Driving_Licence_Info_DriverCard_G2 From_G1(dtCardII_EF_Driving_Licence_Info_DriverCard_G1 other)
   {
      return new dtCardII_EF_Driving_Licence_Info_DriverCard_G2()
      {
         CardFile=other.CardFile,
         CardDrivingLicenceInformation = other.CardDrivingLicenceInformation,
      };
   }
   #endregion .public methods
}
