/*
 * Holds Fk_vehicleCategory and Fk_vehicleType as two strings under their own
 * Pk_vehicleCategory2Type value.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    public class XVehicleCategory2Type
    {
        public String Pk_vehicleCategory2Type { get; set; }
        public String Fk_vehicleCategory { get; set; }
        public String Fk_vehicleType { get; set; }

        /// <summary>
        /// Nothing here checks that either string matches an existing XVehicleCategory or
        /// XVehicleType value.
        /// </summary>
        public XVehicleCategory2Type(String pk_vehicleCategory2Type, String fk_vehicleCategory, String fk_vehicleType) {
            Pk_vehicleCategory2Type = pk_vehicleCategory2Type;
            Fk_vehicleCategory = fk_vehicleCategory;
            Fk_vehicleType = fk_vehicleType;
        }
    }
}
