/*
 * Records one norm change: from Cas onward, Norma applies in the time zone named by TimeZoneID.
 * AetrNormySkupinaZmeny sorts these by Cas and chains them into intervals.
 */
using System;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// Skupina je povinna uchovvat vicero zmen.
    /// </summary>
    public class AetrNormySkupinaZmena : IComparable
    {
        private long externID; public long ExternID { get { return externID; } set { externID = value; } }
        private DateTime cas = DateTime.MinValue; public DateTime Cas { get { return cas; } set { cas = value; } }
        private AetrNormaInfo norma = null; public AetrNormaInfo Norma { get { return norma; } set { norma = value; } }
        /// <summary>
        /// Unless set, a change uses the "UTC" zone id.
        /// </summary>
        private string timeZoneID = "UTC"; public string TimeZoneID { get { return timeZoneID; } set { timeZoneID = value; } }

        public AetrNormySkupinaZmena Clone()
        {
            AetrNormySkupinaZmena zmena = new AetrNormySkupinaZmena();
            // The Norma reference is shared with the clone; the other fields are copied.
            zmena.Norma = this.norma;
            zmena.cas = this.cas;
            zmena.externID = this.externID;
            zmena.timeZoneID = this.timeZoneID;
            return zmena;
        }
        /// <summary>
        /// The id is resolved on every read; an id that cannot be found, or any other lookup
        /// failure, falls back to the local zone.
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
        /// Changes order by Cas alone; obj must be an AetrNormySkupinaZmena.
        /// </summary>
        public int CompareTo(object obj)
        {
            return cas.CompareTo((obj as AetrNormySkupinaZmena).Cas);
        }
        /// <summary>
        /// Compares by full Name, attribute included. Two null norms count as the same, and exactly
        /// one null counts as different.
        /// </summary>
        public bool RuznaNorma(AetrNormySkupinaZmena zmena)
        {
            if ((zmena.Norma == null) && (norma == null)) return false;
            if ((zmena.Norma == null) || (norma == null)) return true;
            if (zmena.Norma.Name == Norma.Name) return false;
            return true;
        }
    }
}
