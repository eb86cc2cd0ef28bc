using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// SumBezDOD, which the reports call on a result's safety breaks: the minutes of the breaks
    /// that are not a daily rest (DOD), counted within the given time or intervals.
    /// </summary>
    public static class AetrBePrestavkyExt
    {
        public static double SumBezDOD(this AetrBePrestavky breaks, DateTime CAS_OD, DateTime CAS_DO)
        {
            var withoutDod = new AetrIntervals();
            foreach (AetrInterval item in ((AetrIntervals)breaks).Items)
                if (!(item is AetrBePrestavka b && b.DOD))
                    withoutDod.Items.Add(item);
            return withoutDod.Sum(CAS_OD, CAS_DO);
        }

        public static double SumBezDOD(this AetrBePrestavky breaks, AetrIntervals intervals)
        {
            double result = 0;
            foreach (AetrInterval interval in intervals.Items)
                result += breaks.SumBezDOD(interval.CAS_OD, interval.CAS_DO);
            return result;
        }
    }
}
