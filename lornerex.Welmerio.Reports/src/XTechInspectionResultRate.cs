/*
 * Bundles three strings, all set once by the single constructor and held as private properties.
 */
using System;

namespace lornerex.Welmerio.Reports
{
    public class XTechInspectionResultRate
    {
        private String pk_techinspectionresultrateID { get; set; }
        private String name { get; set; }
        private String description { get; set; }

        /// <summary>
        /// Copies each argument as given, with no checks, so a null or empty string is stored
        /// unchanged.
        /// </summary>
        public XTechInspectionResultRate(String PK_techInspectionResultRateID,String Name, String Description) {
            pk_techinspectionresultrateID = PK_techInspectionResultRateID;
            name = Name;
            description = Description;
        }
    }
}
