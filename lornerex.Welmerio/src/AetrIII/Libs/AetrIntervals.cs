/*
 * Holds a plain list of time intervals and edits it with the set operations the norms need:
 * sorting, cutting to a count, subtracting one interval, clipping to a window and summing minutes.
 * Most operations rebuild Items in place rather than returning a new list. VyrizniInterval and Sum
 * instead work on clipped copies and leave the list as it was.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.AetrIII.Libs
{
    /// <summary>
    /// A list of intervals (Items) with the set operations the norms use.
    /// </summary>
    public class AetrIntervals
    {
        /// <summary>
        /// Public and mutable, so outside code may add to or reorder it. No method here assumes the
        /// list is sorted or free of overlaps.
        /// </summary>
        public List<AetrInterval> Items = new List<AetrInterval>();

        public int Count => Items.Count;

        public AetrIntervals()
        {
        }

        /// <summary>One interval CAS_OD..CAS_DO.</summary>
        public AetrIntervals(DateTime CAS_OD, DateTime CAS_DO)
        {
            Items.Add(new AetrInterval(CAS_OD, CAS_DO));
        }

        public void Clear()
        {
            Items.Clear();
        }

        public void AddInterval(AetrInterval interval)
        {
            Items.Add(interval);
        }

        public void AddIntervals(AetrIntervals intervals)
        {
            Items.AddRange(intervals.Items);
        }

        public void SortByCAS_OD(bool descending = false)
        {
            // OrderBy is stable, so intervals with equal CAS_OD keep their order. ToList must run
            // before Clear, because the query reads Items lazily and would otherwise see an empty
            // list.
            var sorted = System.Linq.Enumerable.ToList(descending
                ? System.Linq.Enumerable.OrderByDescending(Items, x => x.CAS_OD)
                : System.Linq.Enumerable.OrderBy(Items, x => x.CAS_OD));
            Items.Clear();
            Items.AddRange(sorted);
        }

        /// <summary>Keeps only the first count intervals.</summary>
        public void PonechPouzePrvnich(int count)
        {
            // A count at or above Count leaves the list as it is. The kept intervals are the first
            // ones in their current order, so sort first to keep, for example, the earliest.
            if (Items.Count > count)
                Items.RemoveRange(count, Items.Count - count);
        }

        /// <summary>Removes i from every interval; a split adds the right part, empty ones are dropped.</summary>
        public void OdectiInterval(AetrInterval i)
        {
            var result = new List<AetrInterval>();
            foreach (var interval in Items)
            {
                // The call may shrink the interval itself and hand back a second piece in sec.
                // Each part survives only when it is non-empty, and the surviving list replaces
                // Items.
                interval.OdectiInterval(i, out AetrInterval sec);
                if (!interval.Empty)
                    result.Add(interval);
                if (sec != null && !sec.Empty)
                    result.Add(sec);
            }
            Items.Clear();
            Items.AddRange(result);
        }

        /// <summary>Copies of the parts of the intervals lying within CAS_OD..CAS_DO.</summary>
        public AetrIntervals VyrizniInterval(DateTime CAS_OD, DateTime CAS_DO)
        {
            var result = new AetrIntervals();
            foreach (var interval in Items)
            {
                if (!interval.Intersects(CAS_OD, CAS_DO))
                    continue;
                // The clone is clipped rather than the stored interval, so the list itself does
                // not change.
                var copy = interval.Clone();
                copy.SetBounds(CAS_OD, CAS_DO);
                if (!copy.Empty)
                    result.Items.Add(copy);
            }
            return result;
        }

        /// <summary>True when cas lies in one of the intervals (AetrInterval.Inside).</summary>
        public bool InsideIntervals(DateTime cas)
        {
            foreach (var interval in Items)
                if (interval.Inside(cas))
                    return true;
            return false;
        }

        /// <summary>Removes the intervals lying wholly within CAS_OD..CAS_DO.</summary>
        public void RemoveAllInside(DateTime CAS_OD, DateTime CAS_DO)
        {
            // Both bounds are inclusive, and an interval that reaches past either end stays whole.
            Items.RemoveAll(x => x.CAS_OD >= CAS_OD && x.CAS_DO <= CAS_DO);
        }

        public void SortByLength(bool descending)
        {
            var sorted = System.Linq.Enumerable.ToList(descending
                ? System.Linq.Enumerable.OrderByDescending(Items, x => x.MinuteLength)
                : System.Linq.Enumerable.OrderBy(Items, x => x.MinuteLength));
            Items.Clear();
            Items.AddRange(sorted);
        }

        public void RemoveEmptyIntervals()
        {
            Items.RemoveAll(x => x.Empty);
        }

        public double LongestMinuteLength
        {
            get
            {
                // Stays 0 for an empty list.
                double result = 0;
                foreach (var interval in Items)
                    if (interval.MinuteLength > result)
                        result = interval.MinuteLength;
                return result;
            }
        }

        /// <summary>Minutes of the intervals lying within CAS_OD..CAS_DO.</summary>
        public double Sum(DateTime CAS_OD, DateTime CAS_DO)
        {
            double result = 0;
            // Only the clipped parts count: an interval from 8:00 to 12:00, summed over 10:00 to
            // 14:00, contributes only its 10:00 to 12:00 part.
            foreach (var interval in VyrizniInterval(CAS_OD, CAS_DO).Items)
                result += interval.MinuteLengthFromEnd;
            return result;
        }

        public double MinuteLength
        {
            get
            {
                double result = 0;
                // This is a plain sum, so overlapping intervals are counted twice.
                foreach (var interval in Items)
                    result += interval.MinuteLength;
                return result;
            }
        }
    }
}
