/*
 * Holds three public strings, pk_vehiclecountryID, code and name, which the constructor fills and
 * callers can overwrite later.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    public class XVehicleCountry
    {
        public String pk_vehiclecountryID { get; set; }
        public String code { get; set; }
        public String name { get; set; }

        /// <summary>
        /// Stores each argument unchanged, so null stays null.
        /// </summary>
        public XVehicleCountry(String PK_vehicleCountryID, String Code, String Name) {
            pk_vehiclecountryID = PK_vehicleCountryID;
            code = Code;
            name = Name;
        }
    }
}
