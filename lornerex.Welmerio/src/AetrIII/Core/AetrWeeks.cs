/*
 * AetrWeek is a calendar week that starts at UTCKalendStart and lasts seven days, with two flags
 * and the week TOD assigned to it. AetrWeeks is an ordered list of weeks with helpers for
 * neighbours and for lookup by TOD. AetrTODs selects TODs against these bounds.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrWeek
    {
        public DateTime UTCKalendStart { get; set; } = DateTime.MinValue;
        public DateTime UTCKalendEnd { get; set; } = DateTime.MinValue;

        public AetrWeek(DateTime utcKalendStart) {
            this.UTCKalendStart = utcKalendStart;
            // The end is exactly seven days later: a start on Monday at 00:00 gives an end on the
            // next Monday at 00:00.
            this.UTCKalendEnd = utcKalendStart.AddDays(7);
        }

        /// <summary>
        /// Uses the day before the end, the week's last day, so the number is never taken from the
        /// following week.
        /// </summary>
        public int WeekNumber { get { return bbDateTime.WeekOfTheYear(UTCKalendEnd.AddDays(-1)); } }

        private bool ctyrtydenniCyklus561;
        public bool CtyrtydenniCyklus561
        {
            get { return ctyrtydenniCyklus561; }
            set { ctyrtydenniCyklus561 = value; }
        }

        private bool ignorujNahradu;
        public bool IgnorujNahradu
        {
            get { return ignorujNahradu; }
            set { ignorujNahradu = value; }
        }

        private AetrTOD weekTOD;
        public AetrTOD WeekTOD
        {
            get { return weekTOD; }
            set { weekTOD = value; }
        }

        public override string ToString()
        {
            // End minus four days is start plus three days, Thursday for a Monday start; a week
            // crossing New Year takes the year of that day.
            return this.UTCKalendEnd.AddDays(-4).Year + a.cz.닙() + this.WeekNumber;
        }
    }


    public class AetrWeeks:List<AetrWeek>
    {
        public AetrWeek PrevWeek(AetrWeek week)
        {
            // AetrWeek does not override Equals, so IndexOf finds the same instance; a week that
            // is first or not in the list yields null.
            int ind = this.IndexOf(week);
            if (ind > 0) return this[ind - 1];

            return null;
        }

        public AetrWeek NextWeek(AetrWeek week)
        {
            // A week not in the list gives index −1, so a non-empty list returns its first week,
            // while an empty list returns null.
            int ind = this.IndexOf(week);
            if (ind < this.Count - 1) return this[ind + 1];

            return null;
        }

        public AetrWeek FirstWeek
        {
            get
            {
                if (this.Count > 0) return this[0];
                return null;
            }
        }

        public AetrWeek LastWeek
        {
            get
            {
                if (this.Count > 0) return this[this.Count - 1];
                return null;
            }
        }

        /// <summary>
        /// Matches WeekTOD by reference; the first week holding that very TOD wins.
        /// </summary>
        public AetrWeek FindByTOD(AetrTOD tod)
        {
            foreach (AetrWeek week in this)
            {
                if (week.WeekTOD == tod) return week;
            }

            return null;
        }
    }
}
