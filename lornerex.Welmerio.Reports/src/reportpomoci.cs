/*
 * Static date helpers for norm intervals: Min and Max compare times, FindInterval picks the
 * interval that covers an instant, and CutIntervals clips a list to a window.
 */
using lornerex.Libs.Report;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Reports
{
    class reportpomoci:bbReport
    {
        /// <summary>
        /// Keeps only the intervals that overlap mm..mn, clipped to that window, and fills a gap
        /// before the first with the default norm for md. It needs at least one overlap, and gaps
        /// further in stay unfilled.
        /// </summary>
        private static List<NormInterval> CutIntervals(List<NormInterval> ml, DateTime mm, DateTime mn, string md)
        {
            List<NormInterval> mo = new List<NormInterval>();
            foreach (NormInterval ni in ml)
            {
                if (ni.CAS_OD < mn & ni.CAS_DO > mm)
                    mo.Add(new NormInterval(Max(mm, ni.CAS_OD), Min(mn, ni.CAS_DO), ni.NormKod));
            }

            if (mo[0].CAS_OD > mm)
                mo.Insert(0, new NormInterval(mm, mo[0].CAS_OD, DefaultNormName(md)));
            return mo;
        }

        public static DateTime Max(DateTime md1, DateTime md2)
        {
            if (md2 > md1)
                return md2;
            return md1;
        }

        /// <summary>
        /// On a tie, md1 is returned.
        /// </summary>
        public static DateTime Min(DateTime md1, DateTime md2)
        {
            if (md2 < md1)
                return md2;
            return md1;
        }

        /// <summary>
        /// With no arguments it returns DateTime.MaxValue.
        /// </summary>
        public static DateTime Min(params DateTime[] dates)
        {
            DateTime md = DateTime.MaxValue;
            foreach (DateTime date in dates)
            {
                if (date < md)
                    md = date;
            }

            return md;
        }

        private static string DefaultNormName(string mt)
        {
            if (mt == Texts.Keys.NormKindShift())
                return Texts.Keys.DefaultShiftNorm();
            return Texts.Keys.DefaultWorkNorm();
        }

        /// <summary>
        /// The start is included and the end is not; the first covering interval wins, and null is
        /// returned if none covers mt.
        /// </summary>
        public static NormInterval FindInterval(DateTime mt, List<NormInterval> ml)
        {
            foreach (NormInterval mul in ml)
            {
                if (mul.CAS_OD <= mt && mul.CAS_DO > mt)
                    return mul;
            }

            return null;
        }
    }
}
