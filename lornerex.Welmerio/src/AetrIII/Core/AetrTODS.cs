/*
 * AetrTOD is a time interval that can find its neighbours in a result's TODS and measure the gap
 * since the previous one. AetrTODs is an interval collection that marks week TODs and picks TODs
 * by week. Next and Prev scan TODS.Items in list order, so they give neighbours by time only when
 * the list is sorted by start. Every item in an AetrTODs must be an AetrTOD, because the loops
 * cast each item to that type.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Core
{
    public class AetrTOD:AetrInterval,IComparable
    {
        /// <summary>
        /// Set only by AetrTODs.SetWeekTOD; constructors and Clone leave it false.
        /// </summary>
        public bool IsWeekTOD;

        public AetrTOD(AetrInterval interval)
            : base(interval.CAS_OD, interval.CAS_DO)
        {

        }

        public AetrTOD(DateTime CAS_OD, DateTime CAS_DO)
            : base(CAS_OD, CAS_DO)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
        }

        /// <summary>
        /// Interval that ends at CAS_DO and lasts delkaMin minutes: CAS_DO 10:00 with 90 gives 8:30
        /// to 10:00.
        /// </summary>
        public AetrTOD(DateTime CAS_DO, double delkaMin)
            : base(CAS_DO.AddMinutes(-delkaMin), CAS_DO)
        { }

        /// <summary>
        /// First TOD in list order that starts strictly later; one starting at the same moment is
        /// not counted.
        /// </summary>
        public AetrTOD Next(AetrResult result)
        {
            foreach (AetrTOD tod in result.TODS.Items)
            {
                if (tod.CAS_OD > this.CAS_OD) return tod;
            }
            return null;
        }

        /// <summary>
        /// Last TOD in list order that starts strictly earlier, or null when none does.
        /// </summary>
        public AetrTOD Prev(AetrResult result)
        {
            AetrTOD previous = null;
            foreach (AetrTOD tod in result.TODS.Items)
            {
                if (tod.CAS_OD < this.CAS_OD) previous = tod;
            }
            return previous;
        }

        /// <summary>
        /// Takes the item PrevItem returns for four hours after this TOD's start. It then returns
        /// the shift event within 24 hours (1440 minutes) of that item's time. The result is null
        /// when there is no item or no such event.
        /// </summary>
        public AetrSmena Smena(Aetr aetr, AetrResult result)
        {
            AetrItem Item = result.Items.PrevItem(this.CAS_OD.AddHours(4), true);
            if (Item == null) return null;

            DateTime MaxCas = Item.Time;
            return aetr.Smeny.Closest(MaxCas, 24 * 60);
            
        }

        /// <summary>
        /// Uses the previous TOD's end, else the start of the items span when it is set, else this
        /// TOD's own start. The result is then capped at this TOD's start. A previous TOD ending at
        /// 12:00 before one starting at 10:00 gives 10:00.
        /// </summary>
        public DateTime CAS_DO_Predchoziho(AetrResult result)
        {
            AetrTOD theprev = this.Prev(result);
            DateTime prevEnd = this.CAS_OD;
            if (theprev != null)
            {
                prevEnd = theprev.CAS_DO;
            }
            else
            { 
                if (result.Items.CAS_OD != DateTime.MinValue)
                {
                    prevEnd = result.Items.CAS_OD;
                }
            }
            if (prevEnd >= this.CAS_OD)
            {
                prevEnd = this.CAS_OD;
            }
            return prevEnd;

        }

        /// <summary>
        /// Thanks to the cap above, prevEnd never lies after the current start; overlapping or
        /// first TODs measure from their own start.
        /// </summary>
        public double MinutOdPredchoziho(AetrResult result)
        {
            DateTime prevEnd = this.CAS_DO_Predchoziho(result);
            DateTime curStart = this.CAS_OD;
            return AetrUtils.MinuteSpan(prevEnd, curStart);
        }


        /// <summary>
        /// Copies only the bounds; IsWeekTOD is not carried over.
        /// </summary>
        public override AetrInterval Clone()
        {
            return new AetrTOD(CAS_OD,CAS_DO);
        }

        public override string ToString()
        {
            return CAS_OD.ToString(a.cz.늏늳()) + a.cz.닙() + CAS_DO.ToString(a.cz.늏늳());
        }


        /// <summary>
        /// Sorts by start only; obj must be an AetrTOD.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CAS_OD.CompareTo((obj as AetrTOD).CAS_OD);
        }
    }




    public class AetrTODs:AetrIntervals
    {
        /// <summary>
        /// Cuts i out of the TODs already present, then appends it flagged. Subtracting before
        /// adding keeps i itself from being cut. It is appended at the end, not at its sorted
        /// position.
        /// </summary>
        public void SetWeekTOD(AetrTOD i)
        {
            this.OdectiInterval(i);
            i.IsWeekTOD = true;
            this.Items.Add(i);
        }

        /// <summary>
        /// A TOD starting exactly at the week's start is left out; one starting exactly at its end
        /// is kept.
        /// </summary>
        public List<AetrTOD> GetTODsInsideWeek(AetrWeek week)
        {
            List<AetrTOD> output = new List<AetrTOD>();
            foreach (AetrTOD tod in this.Items)
            {
                if (tod.CAS_OD > week.UTCKalendStart)
                {
                    if (tod.CAS_OD <= week.UTCKalendEnd)
                    {
                        output.Add(tod);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Takes TODs whose start lies within the week, both ends included, and whose end is not
        /// before the week's start.
        /// </summary>
        public List<AetrTOD> GetTODsTouchingNextWeek(AetrWeek week)
        {
            List<AetrTOD> output = new List<AetrTOD>();
            foreach (AetrTOD tod in this.Items)
            {
                if (tod.CAS_OD >= week.UTCKalendStart)
                {
                    if (tod.CAS_DO >= week.UTCKalendStart)
                    {
                        if (tod.CAS_OD <= week.UTCKalendEnd)
                        {
                            output.Add(tod);
                        }
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Overlap test with inclusive bounds. It includes TODs that started in the previous week
        /// but end at or after this week's start.
        /// </summary>
        public List<AetrTOD> GetTODsTouchingWeek(AetrWeek week)
        {
            List<AetrTOD> output = new List<AetrTOD>();
            foreach (AetrTOD tod in this.Items)
            {
                if (tod.CAS_DO >= week.UTCKalendStart)
                {
                    if (tod.CAS_OD <= week.UTCKalendEnd)
                    {
                        output.Add(tod);
                    }
                }
            }
            return output;
        }
    }
}
