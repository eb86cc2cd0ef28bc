/*
 * Gathers records from several data sources into lists that skip repeats: events, faults,
 * overspeeds and speed samples. It also provides a small interval helper for overlap tests. Events
 * and faults count as repeats when their type value and exact start and end match; overspeeds
 * compare times only. Speed samples are filtered by the time ranges already loaded.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using static lornerex.Welmerio.Data.bbDataIVLNG;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Data
{
    public class bbDataIVInterval
    {
        /// <summary>
        /// Intervals that only touch do not overlap. For example, 8:00–10:00 and 10:00–12:00 give
        /// false, while 8:00–10:01 and 10:00–12:00 give true.
        /// </summary>
        public static bool PrekryvajiSe(DateTime CAS_OD1, DateTime CAS_DO1, DateTime CAS_OD2, DateTime CAS_DO2)
        {
            if (CAS_OD1 >= CAS_DO2) return false;
            if (CAS_DO1 <= CAS_OD2) return false;

            return true;
        }
        /// <summary>
        /// Returns the intersection: the later start and the earlier end. For example, 8:00–11:00
        /// and 10:00–12:00 give 10:00–11:00. It returns null when the intervals do not overlap.
        /// </summary>
        public static bbDataIVInterval Prekryv(DateTime CAS_OD1, DateTime CAS_DO1, DateTime CAS_OD2, DateTime CAS_DO2)
        {
            if (!PrekryvajiSe(CAS_OD1, CAS_DO1, CAS_OD2, CAS_DO2)) return null;

            bbDataIVInterval interval= new bbDataIVInterval();

            if (CAS_OD1 > CAS_OD2) interval.CAS_OD = CAS_OD1; else interval.CAS_OD = CAS_OD2;
            if (CAS_DO1 < CAS_DO2) interval.CAS_DO = CAS_DO1; else interval.CAS_DO = CAS_DO2;

            return interval;
        }

        /// <summary>
        /// The defaults leave a new interval unbounded on both sides until the fields are set.
        /// </summary>
        public DateTime CAS_OD = DateTime.MinValue;
        public DateTime CAS_DO = DateTime.MaxValue;
    }

    public class bbDataIVUdalosti
    {
        public List<bbDigitachEvent> Items = new List<bbDigitachEvent>();

        public bbDigitachEvent Find(ValbevoEventFaultType typ, DateTime CAS_OD, DateTime CAS_DO)
        {
            foreach (var udalost in Items )
            {
                if (udalost.Typ.Value == typ.Value && udalost.CasVzniku == CAS_OD && udalost.CasKonce == CAS_DO) return udalost;
            }
            return null;
        }
        public void Add(bbDigitachEvent e)
        {
            if (Find(e.Typ, e.CasVzniku, e.CasKonce) != null) return;
            Items.Add(e);

        }
    }
    public class bbDataIVPoruchy
    {
        public List<bbDigitachFault> Items = new List<bbDigitachFault>();

        public bbDigitachFault Find(ValbevoEventFaultType typ, DateTime CAS_OD, DateTime CAS_DO)
        {
            foreach (var udalost in Items)
            {
                if (udalost.Typ.Value == typ.Value && udalost.CasVzniku == CAS_OD && udalost.CasKonce == CAS_DO) return udalost;
            }
            return null;
        }
        public void Add(bbDigitachFault e)
        {
            if (Find(e.Typ, e.CasVzniku, e.CasKonce) != null) return;
            Items.Add(e);

        }
    }

    public class bbDataIVPrekroceniRychlosti
    {
        public List<bbDigitachOverspeed> Items = new List<bbDigitachOverspeed>();

        /// <summary>
        /// Matches on start and end only, so two overspeeds with identical times but other
        /// differing fields count as one.
        /// </summary>
        public bbDigitachOverspeed Find(DateTime CAS_OD, DateTime CAS_DO)
        {
            foreach (var prekroceni in Items)
            {
                if ( prekroceni.CasVzniku == CAS_OD && prekroceni.CasKonce == CAS_DO) return prekroceni;
            }
            return null;
        }
        public void Add(bbDigitachOverspeed o)
        {
            if (Find(o.CasVzniku, o.CasKonce) != null) return;
            Items.Add(o);

        }
    }

    public class bbDataIVRychlosti
    {
        public List<bbDigitachSpeed> Items = new List<bbDigitachSpeed>();
        public AetrIntervals LoadedIntervals = new AetrIntervals();
        
        /// <summary>
        /// Skips samples that LoadedIntervals reports as inside an already loaded range, then
        /// records this batch's range. An empty batch returns before its range is recorded.
        /// </summary>
        public void Add(bbDigitachSpeeds speeds)
        {

            if (speeds.Items.Count == 0) return;

            foreach (bbDigitachSpeed item in speeds.Items)
            {
                if (!LoadedIntervals.InsideIntervals(item.time)) Items.Add(item);
            }
            LoadedIntervals.AddInterval(new AetrInterval(speeds.CAS_OD, speeds.CAS_DO));
        }

        /// <summary>
        /// Relies on Items being in ascending time order, since it looks for the consecutive pair
        /// that brackets time. It returns null before the first sample.
        /// </summary>
        public bbDigitachSpeed SpeedByTime(DateTime time)
        {
            if (Items.Count == 0) return null;

            for ( int i=0; i < Items.Count - 1; i++)
            {
                if (time >= Items[i].time && time < Items[i + 1].time)
                {
                    return Items[i];
                }
            }
            // The last sample stays valid for 10 minutes. If it is at 12:00, a query at 12:09
            // returns it and one at 12:10 returns null.
            if (time >= Items[Items.Count - 1].time && time < Items[Items.Count - 1].time.AddMinutes(10))
            {
                return Items[Items.Count - 1];
            }
            return null;
        }
    }
}
