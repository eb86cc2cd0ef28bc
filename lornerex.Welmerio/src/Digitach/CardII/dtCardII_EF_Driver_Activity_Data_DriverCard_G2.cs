/*
 * Reads the driver activity data, passing on the structure length from the application
 * identification.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Driver_Activity_Data_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields

   [bbTreezMember]
   public ValbevoCardDriverActivity CardDriverActivity=new();

   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int ActivityStructureLength)
   {
      CardDriverActivity.LoadFromStream(stream, ActivityStructureLength);
   }
   #endregion .public methods
}
