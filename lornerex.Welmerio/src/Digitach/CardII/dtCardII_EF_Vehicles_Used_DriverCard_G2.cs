/*
 * Reads the vehicles used records, with the record count taken from the application
 * identification.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;

public class dtCardII_EF_Vehicles_Used_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoCardVehiclesUsed_G2 CardVehiclesUsed=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int NoOfCardVehicleRecords)
   {
      CardVehiclesUsed.LoadFromStream(stream, NoOfCardVehicleRecords);
   }
   #endregion .public methods
}
