/*
 * Describes one stretch from CAS_OD to CAS_DO under a single norm and time zone. ZmenyNorem builds
 * these from AetrNormySkupinaZmena entries, and norm code reads them.
 */
using lornerex.Welmerio.AetrIII.Libs;
using System;

namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// Zjednodun popis ve ktermkoliv f ve kterm bude pouit.
    /// </summary>
    public class AetrNormyZmenaInterval
    {

        private long externID; public long ExternID { get { return externID; } set { externID = value; } }
        private DateTime cAS_OD = DateTime.MinValue; public DateTime CAS_OD { get { return cAS_OD; } set { cAS_OD = value; } }
        private DateTime cAS_DO = DateTime.MinValue; public DateTime CAS_DO { get { return cAS_DO; } set { cAS_DO = value; } }
        /// <summary>
        /// This is the length in minutes; 8:00 to 9:30 gives 90, and it is negative if CAS_DO is
        /// earlier than CAS_OD.
        /// </summary>
        public double MinuteLenght { get { return (cAS_DO - cAS_OD).TotalMinutes; } }
        private AetrNormaInfo norma = null; public AetrNormaInfo Norma { get { return norma; } set { norma = value; } }
        private string timeZoneID = "UTC"; public string TimeZoneID { get { return timeZoneID; } set { timeZoneID = value; } }
        /// <summary>
        /// As in AetrNormySkupinaZmena, an unknown or failing id falls back to the local zone.
        /// </summary>
        public TimeZoneInfo TimeZone
        {
            get
            {
                try
                {
                    return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneID);
                }
                catch
                {
                    return TimeZoneInfo.Local;
                }
            }
        }
        /// <summary>
        /// The interval starts at the change's Cas; ZmenyNorem moves CAS_OD of the first interval
        /// to the range start afterwards.
        /// </summary>
        public AetrNormyZmenaInterval(AetrNormySkupinaZmena zmena, DateTime CAS_DO)
        {
            ExternID = zmena.ExternID;
            CAS_OD = zmena.Cas;
            this.CAS_DO = CAS_DO;
            Norma = zmena.Norma;
            TimeZoneID = zmena.TimeZoneID;
        }
        /// <summary>
        /// Intervals built this way have ExternID 0 because no change stands behind them.
        /// </summary>
        public AetrNormyZmenaInterval(DateTime CAS_OD, DateTime CAS_DO, AetrNormaInfo norma, string timeZoneID)
        {
            ExternID = 0;
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            Norma = norma;
            TimeZoneID = timeZoneID;
        }
    }
}
