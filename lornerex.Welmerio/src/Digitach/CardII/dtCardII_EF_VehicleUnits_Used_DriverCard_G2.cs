/*
 * Reads the vehicle units used records, with the record count taken from the application
 * identification.
 */
using lornerex.UI;

namespace lornerex.Welmerio.Digitach.CardII;
public class dtCardII_EF_VehicleUnits_Used_DriverCard_G2:dtCardIIFileObject
{
   #region .public fields
   [bbTreezMember]
   public ValbevoCardVehicleUnitsUsed_G2 CardVehicleUnitsUsed=new();
   #endregion .public fields

   #region .public methods
   public override void LoadFromStream(Stream stream, int NoOfCardVehicleUnitRecords)
   {
      CardVehicleUnitsUsed.LoadFromStream(stream, NoOfCardVehicleUnitRecords);
   }
   #endregion .public methods
}
