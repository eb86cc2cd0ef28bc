/*
 * Holds a set of bbInterval spans inside a bounding range, unbounded by default, merging spans as
 * they are added and cutting them on subtraction. AddInterval and OdectiInterval clip and may
 * change the bbInterval passed in, and AddInterval stores it by reference. VyrizniInterval builds
 * a new set from the part inside a window, and Invert subtracts every span from the full range.
 * Sum and MinuteLength add up the minutes of spans marked IsSumable.
 */
using System;
using System.Collections.Generic;
namespace lornerex.Calc
{	public class bbIntervals
    {	private DateTime rangeBegin = DateTime.MinValue;
        private DateTime rangeEnd = DateTime.MaxValue;
        public bbIntervals()
        {
        }
        public bbIntervals(DateTime cas_od, DateTime cas_do)
        {   this.rangeBegin = cas_od;
            this.rangeEnd = cas_do;
        }
		private List<bbInterval> items = new List<bbInterval>();
		public List<bbInterval> Items
        {	get
            {	return items;
            }
            set
            {	items = value;
            }
        }
        /// <summary>
        /// Adds i, merging it with any span it touches or overlaps. Example: holding 8:00-10:00,
        /// adding 10:00-12:00 leaves one span 8:00-12:00. If an existing span already covers i,
        /// nothing is stored.
        /// </summary>
        public virtual void AddInterval(bbInterval i)
        {	if (i.CAS_DO < this.rangeBegin) return;
            if (i.CAS_OD > this.rangeEnd) return;
            if (i.CAS_OD < this.rangeBegin) i.CAS_OD = this.rangeBegin;
            if (i.CAS_DO > this.rangeEnd) i.CAS_DO = this.rangeEnd;
            // Removals are collected and done after the loop, because changing a list inside
            // foreach throws.
            List<bbInterval> ToRemove = new List<bbInterval>();
            foreach (bbInterval o in this.items)
            {	if (o.CAS_OD >= i.CAS_OD && o.CAS_DO <= i.CAS_DO)
                {	ToRemove.Add(o);
                }
                else if (i.CAS_OD >= o.CAS_OD && i.CAS_DO <= o.CAS_DO)
                {	return;
                }
                else if (o.CAS_OD >= i.CAS_OD && o.CAS_OD <= i.CAS_DO)
                {	i.CAS_DO = o.CAS_DO;
                    // i has already been widened by earlier matches, so later spans are compared
                    // against the grown bounds.
                    ToRemove.Add(o);
                }
                else if (o.CAS_DO >= i.CAS_OD && o.CAS_DO <= i.CAS_DO)
                {	i.CAS_OD = o.CAS_OD;
                    ToRemove.Add(o);
                }
            }
            // i is appended before the removals, so list order follows insertion, not time.
            this.items.Add(i);
            foreach (bbInterval o in ToRemove)
            {	this.items.Remove(o);
            }
        }
        /// <summary>
        /// Each span of ops is passed by reference, so it may be clipped or widened and then be
        /// shared by both sets.
        /// </summary>
        public virtual void AddIntervals(bbIntervals ops)
        {	foreach (bbInterval o in ops.items)
            {	this.AddInterval(o);
            }
        }
        /// <summary>
        /// Removes i from every stored span. Covered spans are dropped, a span holding i strictly
        /// inside is split, and partly overlapping spans are trimmed.
        /// </summary>
        public virtual void OdectiInterval(bbInterval i)
        {	if (i.CAS_DO < this.rangeBegin) return;
            if (i.CAS_OD > this.rangeEnd) return;
            if (i.CAS_OD < this.rangeBegin) i.CAS_OD = this.rangeBegin;
            if (i.CAS_DO > this.rangeEnd) i.CAS_DO = this.rangeEnd;
            List<bbInterval> p_ToRemove = new List<bbInterval>();
            List<bbInterval> p_ToAdd = new List<bbInterval>();
            foreach (bbInterval o in this.items)
            {	if (o.CAS_OD >= i.CAS_OD && o.CAS_DO <= i.CAS_DO)
                {	p_ToRemove.Add(o);
                }
                else if (i.CAS_OD > o.CAS_OD && i.CAS_DO < o.CAS_DO)
                {	bbInterval nov = o.Clone();
                    nov.CAS_OD = i.CAS_DO;
                    nov.CAS_DO = o.CAS_DO;
                    p_ToAdd.Add(nov);
                    o.CAS_DO = i.CAS_OD;
                }
                else if (o.CAS_OD >= i.CAS_OD && o.CAS_OD <= i.CAS_DO)
                {	o.CAS_OD = i.CAS_DO;
                }
                else if (o.CAS_DO >= i.CAS_OD && o.CAS_DO <= i.CAS_DO)
                {	o.CAS_DO = i.CAS_OD;
                }
            }
            foreach (bbInterval o in p_ToRemove)
            {	this.items.Remove(o);
            }
            foreach (bbInterval o in p_ToAdd)
            {	this.items.Add(o);
            }
        }
		/// <summary>
		/// Total minutes of the spans marked IsSumable.
		/// </summary>
		public double MinuteLength
		{	get
			{	double ret = 0;
				foreach (bbInterval o in this.items)
				{	if (o.IsSumable) ret += o.MinuteLength;
				}
				return ret;
			}
		}
        /// <summary>
        /// True when this set's bounding range lies within the given span; the stored spans are not
        /// looked at.
        /// </summary>
        public bool InsideInterval(DateTime CAS_OD, DateTime CAS_DO)
        {   return (this.rangeBegin >= CAS_OD && this.rangeEnd <= CAS_DO);
        }
        /// <summary>
        /// Both ends are inclusive here, unlike bbInterval.Inside.
        /// </summary>
        public bool InsideIntervals(DateTime CAS)
        {   foreach (bbInterval o in this.Items)
            {   if (CAS >= o.CAS_OD && CAS <= o.CAS_DO) return true;
            }
            return false;
        }
		public void RemoveEmptyIntervals()
		{	int i = 0;
			while (i < items.Count)
			{	if (items[i].Empty) items.RemoveAt(i);
				else i ++;
			}
		}
		/// <summary>
		/// Removes the spans lying wholly within the given span; partial overlaps are left
		/// unchanged.
		/// </summary>
		public void RemoveAllInside(DateTime CAS_OD, DateTime CAS_DO)
		{	int i = 0;
			while (i < items.Count)
			{	bbInterval o = this.items[i];
				if (o.CAS_OD >= CAS_OD && o.CAS_DO <= CAS_DO) this.items.RemoveAt(i);
				else i++;
			}
		}
		/// <summary>
		/// Returns a new unbounded set holding copies of the spans clipped to the window; spans
		/// that only touch the window are skipped.
		/// </summary>
		public bbIntervals VyrizniInterval(DateTime CAS_OD, DateTime CAS_DO)
        {   bbIntervals ret = new bbIntervals();
            foreach (bbInterval o in items)
            {   if (o.CAS_DO <= CAS_OD) continue;
                else if (o.CAS_OD >= CAS_DO) continue;
                else
                {   bbInterval nov = o.Clone();
                    if (nov.CAS_OD < CAS_OD) nov.CAS_OD = CAS_OD;
                    if (nov.CAS_DO > CAS_DO) nov.CAS_DO = CAS_DO;
                    ret.AddInterval(nov);
                }
            }
            return ret;
        }
        /// <summary>
        /// Gives the gaps: the full range minus every stored span. With the default range, the gaps
        /// reach out to DateTime.MinValue and DateTime.MaxValue.
        /// </summary>
        public bbIntervals Invert()
        {   bbIntervals ret = new bbIntervals();
            ret.AddInterval(new bbInterval(this.rangeBegin, this.rangeEnd));
            foreach (bbInterval o in Items)
            {   ret.OdectiInterval(o);
            }
            return ret;
        }
        /// <summary>
        /// Keeps the first kolik spans in list order, so sort first to choose by time or length.
        /// </summary>
        public void PonechPouzePrvnich(int kolik)
        {   while (items.Count > kolik) items.RemoveAt(items.Count - 1);
        }
        public void Clear()
        {   items.Clear();
        }
        public void SumEnableAll(bool enable)
        {   foreach (bbInterval o in items) o.IsSumable = enable;
        }
        /// <summary>
        /// Adds the minutes each sumable span shares with the window. Example: span 8:00-10:00 and
        /// window 9:00-12:00 add 60.
        /// </summary>
        public double Sum(DateTime CAS_OD, DateTime CAS_DO)
        {   double ret = 0;
            foreach (bbInterval o in this.Items)
            {   if (!o.IsSumable) continue;
                if (o.CAS_DO <= CAS_OD) continue;
                if (o.CAS_OD >= CAS_DO) continue;
                if (CAS_OD <= o.CAS_OD && CAS_DO >= o.CAS_DO) ret += o.MinuteLength;
                else if (CAS_OD >= o.CAS_OD && CAS_DO <= o.CAS_DO) ret += (CAS_DO - CAS_OD).TotalMinutes;
                else if (o.CAS_DO > CAS_OD && o.CAS_DO < CAS_DO) ret += (o.CAS_DO - CAS_OD).TotalMinutes;
                else if (o.CAS_OD > CAS_OD && o.CAS_OD < CAS_DO) ret += (CAS_DO - o.CAS_OD).TotalMinutes;
            }
            return ret;
        }
        /// <summary>
        /// Adds the overlap with each span of intervals, so any stretch those spans share is
        /// counted more than once.
        /// </summary>
        public double Sum(bbIntervals intervals)
        {   double ret = 0;
            foreach (bbInterval o in intervals.Items)
            {   ret += Sum(o.CAS_OD, o.CAS_DO);
            }
            return ret;
        }
        /// <summary>
        /// List.Sort is not stable, so spans of equal length may come out in any order.
        /// </summary>
        public void SortByLength(bool Ascend)
        {   items.Sort(new LengthComparer(Ascend));
        }

        public void SortByCAS_OD(bool Ascend)
        {   items.Sort(new CAS_ODComparer(Ascend));
        }

		/// <summary>
		/// A direction of -1 flips every comparison, giving descending order.
		/// </summary>
		public class LengthComparer: IComparer<bbInterval>
		{	int direction = 1;
            public LengthComparer(bool Ascend)
            {   if (!Ascend) this.direction = -1;
                else this.direction = 1;
            }
			public int Compare(bbInterval x, bbInterval y)
			{	return this.direction * x.MinuteLength.CompareTo(y.MinuteLength);
			}
		}

		public class CAS_ODComparer: IComparer<bbInterval>
		{	int direction = 1;
            public CAS_ODComparer(bool Ascend)
            {   if (!Ascend) this.direction = -1;
                else this.direction = 1;
            }
			public int Compare(bbInterval x, bbInterval y)
			{	return this.direction * x.CAS_OD.CompareTo(y.CAS_OD);
			}
		}
    }
}
