/*
 * Reads the card identification and the card holder identification from one stream and can wrap a
 * generation-1 instance as a generation-2 one.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Identification_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields

   [bbTreezMember]
   public ValbevoCardIdentification CardIdentification=new();

   [bbTreezMember]
   public ValbevoDriverCardHolderIdentification DriverCardHolderIdentification=new();

   #endregion .public fields

   #region .public methods
   /// <summary>
   /// The order matters: the card identification is read first and the holder identification
   /// continues from where it stopped in the same stream.
   /// </summary>
   public override void LoadFromStream(Stream stream, int length)
   {
      CardIdentification.LoadFromStream(stream);
      DriverCardHolderIdentification.LoadFromStream(stream);
   }
   /// <summary>
   /// Assigns CardFile and both identification records from the G1 object into a new G2 object,
   /// without reading any stream.
   /// </summary>
   public static dtCardII_EF_Identification_DriverCard_G2 From_G1(dtCardII_EF_Identification_DriverCard_G1 other)
   {
      return new dtCardII_EF_Identification_DriverCard_G2()
      {
         CardFile=other.CardFile,
         CardIdentification=other.CardIdentification,
         DriverCardHolderIdentification=other.DriverCardHolderIdentification,
      };
   }

   #endregion .public methods
}
