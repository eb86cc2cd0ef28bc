/*
 * Holds three public strings, pk_vehicletypeID, code and name, which the constructor fills and
 * callers can overwrite later.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    public class XVehicleType
    {
        public String pk_vehicletypeID { get; set; }
        public String code { get; set; }
        public String name { get; set; }

        /// <summary>
        /// Stores each argument unchanged, so null stays null.
        /// </summary>
        public XVehicleType(String PK_vehicleTypeID,String Code, String Name) {
            pk_vehicletypeID = PK_vehicleTypeID;
            code = Code;
            name = Name;
        }
    }
}
