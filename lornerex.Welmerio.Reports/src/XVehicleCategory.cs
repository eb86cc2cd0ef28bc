/*
 * Holds three public strings, pk_vehiclecategoryID, code and name, which the constructor fills and
 * callers can overwrite later.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    public class XVehicleCategory
    {
        public String pk_vehiclecategoryID { get; set; }
        public String code { get; set; }
        public String name { get; set; }

        /// <summary>
        /// Stores each argument unchanged, so null stays null.
        /// </summary>
        public XVehicleCategory(String PK_vehicleCategoryID, String Code, String Name) {
            pk_vehiclecategoryID = PK_vehicleCategoryID;
            code = Code;
            name = Name;
        }
    }
}
