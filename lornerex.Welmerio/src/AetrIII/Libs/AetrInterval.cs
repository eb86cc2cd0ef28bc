/*
 * Represents a time span by its start CAS_OD and end CAS_DO, with an optional GROUP tag and a
 * ManualniNahrady deduction. It offers length, overlap, clipping and subtraction on that span.
 * Lengths go through AetrUtils.MinuteSpan, and setting a length moves one end while the other end
 * stays fixed.
 */
using System;
using static lornerex.Welmerio.AetrIII.Core.AetrItem;
using static a.cz;

namespace lornerex.Welmerio.AetrIII.Libs
{
    public class AetrInterval
    {
        // How the reports write an interval's ends.
        public const string DATE_TIME_FORMAT = Core.AetrMessage.DATE_TIME_FORMAT;
        private double manualniNahrady = 0;

        /// <summary>
        /// These defaults make an unbounded span from the earliest to the latest DateTime.
        /// </summary>
        public DateTime CAS_OD = DateTime.MinValue;
        public DateTime CAS_DO = DateTime.MaxValue;
        public string GROUP = NULL();
        public bool SumEnable = true;

        public override string ToString()
        {
            return CAS_OD.ToString() + TO() + CAS_DO.ToString() + $"{LEFT_BRACKET()}{(CAS_DO - CAS_OD).TotalMinutes}{MIN_RIGHT_BRACKET()}";
        }

        public AetrInterval(DateTime CAS_OD, DateTime CAS_DO)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        public AetrInterval(DateTime CAS_OD, double minuteLength)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_OD.AddMinutes(minuteLength);
        }

        public AetrInterval(DateTime CAS_OD, DateTime CAS_DO, string GROUP)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.GROUP = GROUP;
        }

        /// <summary>
        /// Excludes the start and includes the end: a time equal to CAS_OD is outside, and one
        /// equal to CAS_DO is inside.
        /// </summary>
        public bool Inside(DateTime cas)
        {
            return cas > CAS_OD && cas <= CAS_DO;
        }

        public double ManualniNahrady
        {
            get
            {
                return manualniNahrady;
            }
            set
            {
                manualniNahrady = value;
            }
        }

        /// <summary>
        /// The span minus ManualniNahrady. The setter adds ManualniNahrady back when moving CAS_DO,
        /// so with ManualniNahrady 10, setting 30 puts CAS_DO 40 minutes after CAS_OD.
        /// </summary>
        public double MinuteLength
        {
            get
            {
                return AetrUtils.MinuteSpan(CAS_OD, CAS_DO) - ManualniNahrady;
            }
            set
            {
                CAS_DO = CAS_OD.AddMinutes(value + ManualniNahrady);
            }
        }

        /// <summary>
        /// The raw span without the deduction. The setter keeps CAS_DO and moves CAS_OD back.
        /// </summary>
        public double MinuteLengthFromEnd
        {
            get
            {
                return AetrUtils.MinuteSpan(CAS_OD, CAS_DO);
            }
            set
            {
                CAS_OD = CAS_DO.AddMinutes(-value);
            }
        }

        public bool Empty
        {
            get { return CAS_OD >= CAS_DO; }
        }

        /// <summary>
        /// Spans that only touch do not overlap: an end equal to the other span's start fails all
        /// four checks.
        /// </summary>
        public bool Intersects(DateTime CAS_OD, DateTime CAS_DO)
        {
            if (this.CAS_OD >= CAS_OD && this.CAS_OD < CAS_DO)
                return true;
            if (this.CAS_DO > CAS_OD && this.CAS_DO <= CAS_DO)
                return true;
            if (CAS_OD >= this.CAS_OD && CAS_OD < this.CAS_DO)
                return true;
            if (CAS_DO > this.CAS_OD && CAS_DO <= this.CAS_DO)
                return true;
            return false;
        }

        public bool Intersects(AetrInterval i)
        {
            return Intersects(i.CAS_OD, i.CAS_DO);
        }

        /// <summary>
        /// Only narrows: each end moves inward to the given bound, never outward, and disjoint
        /// bounds leave the span Empty.
        /// </summary>
        public void SetBounds(DateTime CAS_OD, DateTime CAS_DO)
        {
            if (this.CAS_OD < CAS_OD)
                this.CAS_OD = CAS_OD;
            if (this.CAS_DO > CAS_DO)
                this.CAS_DO = CAS_DO;
        }

        public void SetEmpty()
        {
            // Setting both ends to the same value makes Empty true.
            CAS_OD = DateTime.MinValue;
            CAS_DO = DateTime.MinValue;
        }

        public void SetNewLengthFromStart(double minuteLength)
        {
            CAS_DO = CAS_OD.AddMinutes(minuteLength);
        }

        /// <summary>
        /// Removes i's time from this span. Nothing changes when either span is Empty or they do
        /// not overlap, and this span becomes Empty when i covers all of it. When i lies inside
        /// with room on both sides, this span keeps the left piece and secInterval gets the right
        /// one with the same GROUP: 8:00–12:00 minus 9:00–10:00 leaves 8:00–9:00 and returns
        /// 10:00–12:00. In every other overlap, the one overlapped end is cut back.
        /// </summary>
        public void OdectiInterval(AetrInterval i, out AetrInterval? secInterval)
        {
            secInterval = null;

            if (i.Empty)
                return;
            if (Empty)
                return;
            if (i.CAS_OD >= CAS_DO)
                return;
            if (i.CAS_DO <= CAS_OD)
                return;
            if (CAS_OD >= i.CAS_OD && CAS_DO <= i.CAS_DO)
            {
                SetEmpty();
                return;
            }
            if (i.CAS_OD >= CAS_OD && i.CAS_DO <= CAS_DO)
            {
                if (i.CAS_OD > CAS_OD)
                {
                    if (i.CAS_DO < CAS_DO)
                        secInterval = new AetrInterval(i.CAS_DO, CAS_DO, GROUP);
                    CAS_DO = i.CAS_OD;
                }
                else
                    CAS_OD = i.CAS_DO;
                return;
            }
            if (i.CAS_DO > CAS_OD && i.CAS_DO <= CAS_DO)
            {
                CAS_OD = i.CAS_DO;
                return;
            }
            if (i.CAS_OD > CAS_OD && i.CAS_OD < CAS_DO)
            {
                CAS_DO = i.CAS_OD;
                return;
            }
        }

        /// <summary>
        /// Copies only the ends and GROUP; ManualniNahrady and SumEnable take their defaults in the
        /// copy.
        /// </summary>
        public virtual AetrInterval Clone()
        {
            return new AetrInterval(CAS_OD, CAS_DO, GROUP);
        }
    }
}
