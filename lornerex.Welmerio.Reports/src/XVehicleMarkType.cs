/*
 * Holds four public strings, one of them fk_vehiclemarkID, which is plain text with no link
 * checked against any XVehicleMark.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    public class XVehicleMarkType
    {
        public String pk_vehiclemarktypeID { get; set; }
        public String fk_vehiclemarkID { get; set; }
        public String type { get; set; }
        public String trademarkname { get; set; }

        /// <summary>
        /// Parameters map by position, so Type goes to type and tradeMarkName to trademarkname, and
        /// each is stored unchanged.
        /// </summary>
        public XVehicleMarkType(String PK_vehicleMarkTypeID, String FK_vehicleMarkID, String Type, String tradeMarkName) {
            pk_vehiclemarktypeID = PK_vehicleMarkTypeID;
            fk_vehiclemarkID = FK_vehicleMarkID;
            type = Type;
            trademarkname = tradeMarkName;
        }
    }
}
