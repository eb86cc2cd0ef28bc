/*
 * Keeps a list of time intervals, optionally limited to fixed bounds, and offers set-like
 * operations on it. Adding merges overlapping or touching intervals, subtracting cuts or splits
 * them, and Invert replaces the list with its gaps inside the bounds. Add and subtract clamp the
 * incoming interval to the bounds first and change that object in place. Sum and MinuteLength
 * report covered minutes, VyrizniInterval copies a clipped window, and the comparers order items
 * by start, which Invert relies on, or by length.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    public class bbDigitachIntervals
    {
        /// <summary>
        /// Setting Items replaces the list wholesale without clamping or merging, so overlapping
        /// items set this way are counted twice by MinuteLength.
        /// </summary>
        public List<bbDigitachInterval> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }

        /// <summary>
        /// Plain total of each item's length; unlike Sum, it does not clip to any window.
        /// </summary>
        public double MinuteLength
        {
            get
            {
                double s = 0;
                foreach (bbDigitachInterval item in items)
                {
                    s += item.MinuteLength;
                }
                return s;
            }
        }


        /// <summary>
        /// Default bounds of MinValue and MaxValue mean no limit; only the two-argument constructor
        /// sets them, and they never change afterwards.
        /// </summary>
        private DateTime bounds_CAS_OD = DateTime.MinValue;
        private DateTime bounds_CAS_DO = DateTime.MaxValue;

        private List<bbDigitachInterval> items = new List<bbDigitachInterval>();

        public bbDigitachIntervals()
        {
        }

        public bbDigitachIntervals(DateTime cas_od, DateTime cas_do)
        {
            this.bounds_CAS_OD = cas_od;
            this.bounds_CAS_DO = cas_do;
        }

        /// <summary>
        /// First and Last follow the current list order, which is time order only after
        /// SortByCAS_OD; both return null on an empty list.
        /// </summary>
        public bbDigitachInterval First
        {
            get
            {
                if (Items.Count > 0)
                {
                    return Items[0];
                }
                return null;
            }
        }

        public bbDigitachInterval Last
        {
            get
            {
                if (Items.Count > 0)
                {
                    return Items[Items.Count - 1];
                }
                return null;
            }
        }

        /// <summary>
        /// Přidá interval doimezi
        /// </summary>
        public virtual void AddInterval(bbDigitachInterval i)
        {
            //mimo rozpětí
            if (i.CAS_DO < bounds_CAS_OD)
            {
                // Intervals lying wholly outside the bounds are ignored; one ending exactly at the
                // lower bound is still kept, clamped to zero length.
                return;
            }
            if (i.CAS_OD > bounds_CAS_DO)
            {
                return;
            }

            //uprav překrytí mimo intervall
            if (i.CAS_OD < bounds_CAS_OD)
            {
                // Clamping edits the caller's object, and that same object, not a copy, is then
                // stored in the list.
                i.CAS_OD = bounds_CAS_OD;
            }
            if (i.CAS_DO > bounds_CAS_DO)
            {
                i.CAS_DO = bounds_CAS_DO;
            }

            //vytvoření seznamu sjednocených itemů pro pozdější vymazání
            List<bbDigitachInterval> unionIntervals = new List<bbDigitachInterval>();

            // Each stored item is compared with the growing interval i. Items that i covers are
            // dropped, an item that covers i ends the call with nothing added, and items
            // overlapping or touching either end widen i and are dropped. Example: with 8:00-9:00
            // stored, adding 8:30-10:00 widens the new interval to 8:00-10:00 and removes the old
            // one.
            foreach (bbDigitachInterval item in items)
            {
                //pokud je přidávaný interval větší, než nějaký interval v seznamu, pak jej vymaž
                if (item.CAS_OD >= i.CAS_OD && item.CAS_DO <= i.CAS_DO)
                {
                    unionIntervals.Add(item);
                }

                //pokud je některý itm v seznamu intervalů větší, pak přidávaný interval se zašrknout
                if (i.CAS_OD >= item.CAS_OD && i.CAS_DO <= item.CAS_DO)
                {
                    // Neither adding nor removing happens on this path, so the list is left
                    // unchanged, although i may already have been widened in place.
                    return;
                }

                //pokud je začátek intervalu větší, pak sjednotit
                if (item.CAS_OD >= i.CAS_OD && item.CAS_OD <= i.CAS_DO)
                {
                    if (item.CAS_DO > i.CAS_DO) i.CAS_DO = item.CAS_DO;
                    unionIntervals.Add(item);
                }

                //pokud je konec intervalu uvnitř, pak sjednotit
                if (item.CAS_DO >= i.CAS_OD && item.CAS_DO <= i.CAS_DO)
                {
                    if (item.CAS_OD < i.CAS_OD) i.CAS_OD = item.CAS_OD;
                    unionIntervals.Add(item);
                }
            }

            //irovní do intervalů
            items.Add(i);

            //vymazání
            foreach (bbDigitachInterval d in unionIntervals)
            {
                // An item can be listed more than once; List.Remove on an item already removed
                // just returns false.
                items.Remove(d);
            }

        }

        /// <summary>
        /// Přidá intervaly ze seznamu
        /// </summary>
        public virtual void AddIntervals(bbDigitachIntervals ops)
        {
            // Each interval from ops is clamped and merged in turn and, being stored by reference,
            // may end up shared between both collections.
            foreach (bbDigitachInterval o in ops.items)
            {
                AddInterval(o);
            }
        }
        /// <summary>
        /// Odečte zvolený interval od existujících
        /// </summary>
        public virtual void OdectiInterval(bbDigitachInterval i)
        {
            //mimo rozpětí
            if (i.CAS_DO < bounds_CAS_OD)
            {
                // The same bounds test and in-place clamping as in AddInterval apply to the
                // subtracted interval.
                return;
            }
            if (i.CAS_OD > bounds_CAS_DO)
            {
                return;
            }
            //uprav překrytí mimo intervall
            if (i.CAS_OD < bounds_CAS_OD)
            {
                i.CAS_OD = bounds_CAS_OD;
            }
            if (i.CAS_DO > bounds_CAS_DO)
            {
                i.CAS_DO = bounds_CAS_DO;
            }
            List<bbDigitachInterval> forRemove = new List<bbDigitachInterval>();
            List<bbDigitachInterval> forAdd = new List<bbDigitachInterval>();
            // Each item is handled by the first matching case: fully covered items are removed, an
            // item strictly containing i is split in two, and an item overlapping one end is
            // trimmed. Example: item 8:00-12:00 minus 9:00-10:00 leaves 8:00-9:00 and adds a clone
            // for 10:00-12:00.
            foreach (bbDigitachInterval item in items)
            {
                //odebrání celého intervalu
                if (item.CAS_OD >= i.CAS_OD && item.CAS_DO <= i.CAS_DO)
                {
                    forRemove.Add(item);
                    continue;
                }
                //v intervalu je vnitřní pozice intervalu
                if (i.CAS_OD > item.CAS_OD && i.CAS_DO < item.CAS_DO)
                {
                    // interval obsahuje počátek
                    bbDigitachInterval addItem = item.Clone();
                    // Clone is virtual, so a subclass override can give the split-off part its own
                    // type and fields.
                    addItem.CAS_OD = i.CAS_DO;
                    addItem.CAS_DO = item.CAS_DO;
                    forAdd.Add(addItem);
                    item.CAS_DO = i.CAS_OD;
                    continue;

                }
                // interval obsahuje začátek intervalu
                if (item.CAS_OD >= i.CAS_OD && item.CAS_OD <= i.CAS_DO)
                {
                    // An item that only touches i at one end keeps its length here, because the
                    // trimmed edge equals the touching point.
                    item.CAS_OD = i.CAS_DO;
                    continue;
                }
                // interval obsahuje konec intervalu
                if (item.CAS_DO >= i.CAS_OD && item.CAS_DO <= i.CAS_DO)
                {
                    item.CAS_DO = i.CAS_OD;
                    continue;
                }
            }
            //vymazání
            foreach (bbDigitachInterval item in forRemove)
            {
                items.Remove(item);
            }
            foreach (bbDigitachInterval item in forAdd)
            {
                // Split-off parts are appended after the loop so the list is not changed while it
                // is being enumerated.
                items.Add(item);
            }
        }

        /// <summary>
        /// Odstrání prázdné intervaly
        /// </summary>
        public void RemoveEmptyIntervals()
        {
            // The index advances only when nothing was removed, so consecutive empty items are all
            // checked.
            int pos = 0;
            while (pos < this.items.Count)
            {
                if (items[pos].Empty)
                {
                    this.items.RemoveAt(pos);
                }
                else
                {
                    pos += 1;
                }
            }
        }

        /// <summary>
        /// Tests the collection's bounds, not its items: true when both bounds lie inside the given
        /// range, which for an unbounded collection holds only for the range MinValue to MaxValue.
        /// </summary>
        public bool InsideInterval(DateTime CAS_OD, DateTime CAS_DO)
        {
            return bounds_CAS_OD >= CAS_OD && bounds_CAS_DO <= CAS_DO;
        }

        /// <summary>
        /// Odstraní záznamy, které jsou celé v intervalu
        /// </summary>
        public void RemoveAllInside(DateTime CAS_OD, DateTime CAS_DO)
        {
            // Same index pattern as RemoveEmptyIntervals; items only partly inside the range stay
            // untouched.
            int pos = 0;
            while (pos < this.items.Count)
            {
                bbDigitachInterval i = this.items[pos];
                if (i.CAS_OD >= CAS_OD && i.CAS_DO <= CAS_DO)
                {
                    this.items.RemoveAt(pos);
                }
                else
                {
                    pos += 1;
                }
            }
        }

        /// <summary>
        /// Vrací jen výřez ze seznamu intervalů
        /// </summary>
        public bbDigitachIntervals VyrizniInterval(DateTime CAS_OD, DateTime CAS_DO)
        {
            // The result has no bounds and holds clipped clones, so this list is left unchanged,
            // and items that only touch a window edge are skipped. Example: 8:00-10:00 cut to the
            // window 9:00-12:00 gives 9:00-10:00.
            bbDigitachIntervals ops = new bbDigitachIntervals();
            foreach (bbDigitachInterval i in this.items)
            {
                if (i.CAS_DO <= CAS_OD)
                {
                    continue;
                }
                if (i.CAS_OD >= CAS_DO)
                {
                    continue;
                }

                bbDigitachInterval add = i.Clone();
                if (add.CAS_OD < CAS_OD)
                {
                    add.CAS_OD = CAS_OD;
                }
                if (add.CAS_DO > CAS_DO)
                {
                    add.CAS_DO = CAS_DO;
                }
                ops.AddInterval(add);
            }
            return ops;
        }

        /// <summary>
        /// Ponechá první n položek
        /// </summary>
        public void PonechPouzePrvnich(int kolik)
        {
            // Removes from the end of the current list order; a count of zero or less empties the
            // list.
            while (this.items.Count > kolik)
            {
                this.items.RemoveAt(this.items.Count - 1);
            }
        }

        /// <summary>
        /// smaže všechny položky
        /// </summary>
        public void Clear()
        {
            this.items.Clear();
        }

        /// <summary>
        /// převrací obsah, takže záznamy jsou v obsahu od == do
        /// </summary>
        public void Invert()
        {
            //takže existující záznamy se nastaví jako platné
            //nově se přidají intervaly zbývajících částí
            if (this.Items.Count == 0)
            {
                // With no items, the whole bounds become the single gap; for an unbounded
                // collection that is MinValue to MaxValue.
                bbDigitachInterval n = new bbDigitachInterval(bounds_CAS_OD, bounds_CAS_DO);
                this.items.Add(n);
                return;
            }

            List<bbDigitachInterval> list = new List<bbDigitachInterval>();

            // Sorting by start is needed so that the gaps taken between neighbours below are the
            // real gaps.
            SortByCAS_OD(true);

            // The leading and trailing gaps are added first, so the resulting list is not in time
            // order.
            if (First.CAS_OD > bounds_CAS_OD)
            {
                list.Add(new bbDigitachInterval(bounds_CAS_OD, this.First.CAS_OD));
            }

            if (Last.CAS_DO < bounds_CAS_DO)
            {
                list.Add(new bbDigitachInterval(this.Last.CAS_DO, bounds_CAS_DO));
            }

            // Gaps between neighbours run from each item's end to the next item's start;
            // overlapping or touching neighbours give an empty interval, which is skipped.
            // Example: 8:00-9:00 and 10:00-11:00 within 7:00-12:00 give 7:00-8:00, 11:00-12:00 and
            // 9:00-10:00, in that order.
            for (int f = 0; f < this.items.Count - 1; f++)
            {
                bbDigitachInterval i1 = items[f];
                bbDigitachInterval i2 = items[f + 1];

                bbDigitachInterval n = new bbDigitachInterval(i1.CAS_DO, i2.CAS_OD);
                if (!n.Empty)
                {
                    list.Add(n);
                }
            }
            // The inverted list replaces the old one; none of the old interval objects are reused.
            this.items = list;
        }

        /// <summary>
        /// Spočte délku intervalů v minutah
        /// </summary>
        public double Sum(DateTime CAS_OD, DateTime CAS_DO)
        {
            // Adds up, in minutes, the part of each item that overlaps the window; items that only
            // touch it add nothing. Example: item 10:00-11:00 with window 10:30-12:00 falls to the
            // third case and adds 30 minutes.
            double sum = 0;
            foreach (bbDigitachInterval i in items)
            {
                if (i.CAS_DO <= CAS_OD)
                {
                    continue;
                }
                if (i.CAS_OD >= CAS_DO)
                {
                    continue;
                }

                // každý celý podklad v intervalu
                if (i.CAS_OD >= CAS_OD && i.CAS_DO <= CAS_DO)
                {
                    sum += i.MinuteLength;
                    continue;
                }

                // interval v podkladu
                if (CAS_OD >= i.CAS_OD && CAS_DO <= i.CAS_DO)
                {
                    // When the window lies inside an item, only the window's own length counts.
                    sum += (CAS_DO - CAS_OD).TotalMinutes;
                    continue;
                }

                // interval obsahuje konec podkladu
                if (i.CAS_DO > CAS_OD && i.CAS_DO < CAS_DO)
                {
                    sum += (i.CAS_DO - CAS_OD).TotalMinutes;
                    continue;
                }

                // interval obsahuje začátek podkladu
                if (i.CAS_OD > CAS_OD && i.CAS_OD < CAS_DO)
                {
                    sum += (CAS_DO - i.CAS_OD).TotalMinutes;
                    continue;
                }

            }
            return sum;
        }

        /// <summary>
        /// Adds the overlap for each interval of the other list; where those intervals overlap each
        /// other, the shared minutes are counted once per interval.
        /// </summary>
        public double Sum(bbDigitachIntervals intervals)
        {
            double sum = 0;
            foreach (bbDigitachInterval i in intervals.Items)
            {
                sum += Sum(i.CAS_OD, i.CAS_DO);
            }
            return sum;

        }

        /// <summary>
        /// List.Sort is not stable, so items with equal length or equal start may change their
        /// relative order.
        /// </summary>
        public void SortByLength(bool Ascend)
        {
            items.Sort(new LengthComparer(Ascend));
        }

        public void SortByCAS_OD(bool Ascend)
        {
            items.Sort(new CAS_ODComparer(Ascend));
        }

        public class LengthComparer : IComparer<bbDigitachInterval>
        {
            int Direction = 1;
            public LengthComparer(bool Ascend)
            {
                if (Ascend)
                {
                    Direction = 1;
                }
                else
                {
                    Direction = -1;
                }
            }

            public int Compare(bbDigitachInterval x, bbDigitachInterval y)
            {
                // A Direction of -1 reverses the natural order and gives a descending sort.
                return Direction * x.MinuteLength.CompareTo(y.MinuteLength);
            }
        }
        public class CAS_ODComparer : IComparer<bbDigitachInterval>
        {
            int Direction = 1;
            public CAS_ODComparer(bool Ascend)
            {
                if (Ascend)
                {
                    Direction = 1;
                }
                else
                {
                    Direction = -1;
                }
            }

            public int Compare(bbDigitachInterval x, bbDigitachInterval y)
            {
                return Direction * x.CAS_OD.CompareTo(y.CAS_OD);
            }
        }
    }
}
