using System;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// A safety break (bezpečnostní přestávka); DOD marks a break that is a daily rest.
    /// </summary>
    public class AetrBePrestavka : AetrInterval
    {
        public bool DOD;

        public AetrBePrestavka(DateTime CAS_OD, double minuteLength, bool DOD)
            : base(CAS_OD, minuteLength)
        {
            this.DOD = DOD;
        }

        public override AetrInterval Clone()
        {
            return new AetrBePrestavka(CAS_OD, MinuteLengthFromEnd, DOD) { GROUP = GROUP, ManualniNahrady = ManualniNahrady };
        }
    }

    public class AetrBePrestavky : AetrIntervals
    {
        /// <summary>The breaks as their own type (a copy of the list).</summary>
        public new List<AetrBePrestavka> Items => System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<AetrBePrestavka>(base.Items));
    }
}
