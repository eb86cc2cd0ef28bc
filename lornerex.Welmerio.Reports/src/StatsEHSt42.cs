using lornerex.Welmerio.AetrIII.Libs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lornerex.Welmerio.Reports
{
    public class StatsEHSt42
    {
        private string voz_stat = String.Empty;
        private string typ_silnice = String.Empty;
        private int count;

        /// <summary>
        /// Sum of presences.
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        /// <summary>
        /// Vehicle's state name.
        /// </summary>
        public string Voz_stat
        {
            get { return voz_stat; }
            set { voz_stat = value; }
        }
        /// <summary>
        /// Road type.
        /// </summary>
        public string Typ_silnice
        {
            get { return typ_silnice; }
            set { typ_silnice = value; }
        }

        public StatsEHSt42(string voz_stat, string typ_silnice)
        {
            this.voz_stat = voz_stat;
            this.typ_silnice = typ_silnice;
            // Count starts at 1, one occurrence per new item.
            this.count = 1;
        }

        /// <summary>
        /// Try to find item and return as sting. Delete from list.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="voz"></param>
        /// <param name="silnice"></param>
        /// <returns></returns>
        public static string GetCount(ref List<StatsEHSt42> list, string voz, string silnice)
        {
            foreach (StatsEHSt42 o in list)
            {
                if (o.Voz_stat == voz && o.Typ_silnice == silnice)
                {
                    string c = o.Count.ToString();
                    // The matched item is removed so that a later GetCountOther sums only the
                    // pairs not yet reported. For example, with items X=5, Y=2 and Z=1 on one road
                    // type, GetCount for X returns "5", then GetCountOther returns "3". Only the
                    // first match is removed, and the method returns at once, so the list is not
                    // enumerated after the removal.
                    list.Remove(o);
                    return c;
                }
            }
            // No match gives the placeholder text rather than "0".
            return Reports.bm.sStatCountNone;
        }//eof GetCount
        /// <summary>
        /// Get sum of other values.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="silnice"></param>
        /// <returns></returns>
        public static string GetCountOther(List<StatsEHSt42> list, string silnice)
        {
            int i = 0;
            foreach (StatsEHSt42 o in list)
            {
                // Sums every item of this road type still left in the list; an empty list gives
                // "0".
                if (o.Typ_silnice == silnice) i += o.Count;
            }
            return i.ToString();
        }//eof GetOtherCount
        /// <summary>
        /// Get sum of all values.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="silnice"></param>
        /// <returns></returns>
        public static string GetCountAll(List<StatsEHSt42> list, string silnice)
        {
            int i = 0;
            foreach (StatsEHSt42 o in list)
            {
                // Counts whatever is still in the list. If called after GetCount, removed items
                // are no longer included. An empty list gives "0".
                if (o.Typ_silnice == silnice) i += o.Count;
            }
            return i.ToString();
        }//eof GetCountAll
    }//eof EHSt4_2
}
