/*
 * Holds two public strings, pk_vehiclemarkID and name, which the constructor sets and callers can
 * overwrite.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    public class XVehicleMark
    {
        public String pk_vehiclemarkID { get; set; }
        public String name { get; set; }

        public XVehicleMark(String PK_vehicleMarkID,String Name) {
            pk_vehiclemarkID = PK_vehicleMarkID;
            name = Name;
        }
    }
}
