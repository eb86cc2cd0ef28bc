using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.AetrIII.Libs
{
    /// <summary>
    /// One point of a time line: it starts at Time and lasts until the next item of its list starts;
    /// the last item of the list marks the end and has no length.
    /// </summary>
    public class AetrTimeLineItem
    {
        protected AetrTimeLine parentList;
        public DateTime Time;
        public string Typ;

        public AetrTimeLineItem(AetrTimeLine list, DateTime time, string typ)
        {
            parentList = list;
            Time = time;
            Typ = typ;
        }

        public AetrTimeLineItem Next => parentList?.NextItem(this);
        public AetrTimeLineItem Prev => parentList?.PrevItem(this);
        public bool Last => Next == null;

        public DateTime TimeEnd
        {
            get
            {
                var n = Next;
                return n == null ? Time : n.Time;
            }
        }

        public TimeSpan TimeLength => TimeEnd - Time;
        public double MinuteLength => TimeLength.TotalMinutes;

        public double MinuteLengthIn(DateTime datestart, DateTime dateend) => LengthIn(datestart, dateend).TotalMinutes;

        /// <summary>Part of the item lying within datestart..dateend (zero when they do not overlap).</summary>
        public TimeSpan LengthIn(DateTime datestart, DateTime dateend)
        {
            DateTime od = Time > datestart ? Time : datestart;
            DateTime @do = TimeEnd < dateend ? TimeEnd : dateend;
            return @do > od ? @do - od : TimeSpan.Zero;
        }
    }

    /// <summary>
    /// Items kept in time order; Add inserts by time (after items of the same time).
    /// </summary>
    public class AetrTimeLine : List<AetrTimeLineItem>
    {
        public DateTime CAS_OD => Count > 0 ? this[0].Time : DateTime.MinValue;
        public DateTime CAS_DO => Count > 0 ? this[Count - 1].Time : DateTime.MinValue;

        public new void Add(AetrTimeLineItem item)
        {
            int i = Count;
            while (i > 0 && this[i - 1].Time > item.Time)
                i--;
            Insert(i, item);
        }

        /// <summary>Stable sort by time.</summary>
        public new void Sort()
        {
            var sorted = new List<AetrTimeLineItem>(this);
            sorted = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(sorted, x => x.Time));
            Clear();
            AddRange(sorted);
        }

        public void CheckOrder()
        {
            for (int i = 1; i < Count; i++)
            {
                if (this[i - 1].Time > this[i].Time)
                {
                    Sort();
                    return;
                }
            }
        }

        public AetrTimeLineItem FindByTime(DateTime time)
        {
            foreach (var item in this)
                if (item.Time == time)
                    return item;
            return null;
        }

        public AetrTimeLineItem PrevItem(AetrTimeLineItem item)
        {
            int i = IndexOf(item);
            return i > 0 ? this[i - 1] : null;
        }

        public AetrTimeLineItem NextItem(AetrTimeLineItem item)
        {
            int i = IndexOf(item);
            return i >= 0 && i < Count - 1 ? this[i + 1] : null;
        }

        /// <summary>Last item starting before time (at or before it with including): the one active at time.</summary>
        public AetrTimeLineItem PrevItem(DateTime time, bool including)
        {
            AetrTimeLineItem result = null;
            foreach (var item in this)
            {
                if (item.Time < time || (including && item.Time == time))
                    result = item;
                else
                    break;
            }
            return result;
        }

        /// <summary>First item starting after time (at or after it with including).</summary>
        public AetrTimeLineItem NextItem(DateTime time, bool including)
        {
            foreach (var item in this)
                if (item.Time > time || (including && item.Time == time))
                    return item;
            return null;
        }

        public AetrTimeLineItem LastItem => Count > 0 ? this[Count - 1] : null;

        /// <summary>Removes the items starting within CAS_OD..CAS_DO, both ends included.</summary>
        public void RemoveInterval(DateTime CAS_OD, DateTime CAS_DO)
        {
            RemoveAll(x => x.Time >= CAS_OD && x.Time <= CAS_DO);
        }

        /// <summary>
        /// Calls SumAdd for every part of datestart..dateend: with the item covering it, or with null
        /// for the time before the first and after the last item.
        /// </summary>
        public void Sum(DateTime datestart, DateTime dateend, object sumresult)
        {
            if (dateend <= datestart)
                return;
            if (Count == 0)
            {
                SumAdd(null, dateend - datestart, sumresult);
                return;
            }
            if (datestart < CAS_OD)
                SumAdd(null, (dateend < CAS_OD ? dateend : CAS_OD) - datestart, sumresult);
            foreach (var item in this)
            {
                if (item.Time >= dateend)
                    break;
                TimeSpan span = item.LengthIn(datestart, dateend);
                if (span > TimeSpan.Zero)
                    SumAdd(item, span, sumresult);
            }
            if (dateend > CAS_DO)
                SumAdd(null, dateend - (datestart > CAS_DO ? datestart : CAS_DO), sumresult);
        }

        protected virtual void SumAdd(AetrTimeLineItem item, TimeSpan span, object sumresult)
        {
        }

        /// <summary>
        /// Walking back from time, collects the parts of the items of type typ until minutes are
        /// covered; the intervals come in time order.
        /// </summary>
        public AetrIntervals VratIntervalyOdKonce(DateTime time, string typ, double minutes)
        {
            var result = new AetrIntervals();
            double zbyva = minutes;
            for (int i = Count - 1; i >= 0 && zbyva > 0; i--)
            {
                var item = this[i];
                if (item.Time >= time || item.Typ != typ)
                    continue;
                DateTime @do = item.TimeEnd < time ? item.TimeEnd : time;
                double delka = (@do - item.Time).TotalMinutes;
                if (delka <= 0)
                    continue;
                DateTime od = delka > zbyva ? @do.AddMinutes(-zbyva) : item.Time;
                result.Items.Insert(0, new AetrInterval(od, @do));
                zbyva -= (@do - od).TotalMinutes;
            }
            return result;
        }
    }
}
