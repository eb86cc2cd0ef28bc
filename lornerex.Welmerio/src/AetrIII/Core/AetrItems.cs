/*
 * Keeps a list of AetrItem activity records, each starting at its Time, and edits the list as a
 * timeline. It can insert or overwrite entries, relabel or replace ranges, cut the list to a
 * window and merge equal neighbours. Most editing methods use PrevItem(time, true) to find the
 * item in effect at a moment, then add items at the range bounds so the state before an edit
 * resumes after it. Prepare normalises the list after edits: it sorts, sets the last item's type,
 * folds KOD_JINE_JC_* types into KOD_PRACDOBA and merges neighbours. SumAdd overrides the base
 * totalling step and feeds minutes, kilometres and driving time per type into an AetrSum.
 */
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Properties;
using System;
using System.Linq;

namespace lornerex.Welmerio.AetrIII.Core
{
    public partial class AetrItems : AetrTimeLine
    {
        /// <summary>
        /// Each item is copied with item.Clone(result), so every copy gets the new collection as
        /// its owner.
        /// </summary>
        public AetrItems Clone()
        {
            AetrItems result = new AetrItems();
            foreach (AetrItem item in this)
            {
                result.Add(item.Clone(result));
            }
            return result;
        }


        /// <summary>
        /// Normalises the list in place, in a fixed order: optional sort, then setting the last
        /// item's type to endingType, then retyping and merging from startindex onward. The sort
        /// must come first because the merge only compares list neighbours.
        /// </summary>
        public void Prepare(bool cleartwins, bool needsort, bool correcttypes, Int32 startindex, String endingType)
        {
            if (needsort)
            {
                Sort();
            }
            
            // The last item gets endingType even when it holds a real state. An empty list skips
            // this step.
            if (Count > 0)
            {
                AetrItem lastItem = this[Count - 1];
                if (lastItem.Typ != endingType)
                {
                    lastItem.Typ = endingType;
                }
            }

            if (correcttypes)
            {
                // Only items from startindex onward are retyped, so a caller can re-run this over
                // newly appended items without touching earlier ones.
                for (Int32 i = startindex; i < Count; i++)
                {
                    if (this[i].Typ == Res.KOD_JINE_JC_PRED || this[i].Typ == Res.KOD_JINE_JC_NASTUP)  // * => PRACDOBA
                    {
                        this[i].Typ = Res.KOD_PRACDOBA;
                    }
                }
            }

            // The removal of leading KOD_PRACDOBA items below also runs only when cleartwins is
            // set.
            if (cleartwins)
            {
                Int32 startIndex = startindex;
                // When two neighbours share a type, the second is folded into the first (Km added,
                // Osadka OR-ed) and removed. The index stays put, so runs of any length collapse.
                // Example: A(3 km), A(2 km), B becomes A(5 km), B.
                while (startIndex < Count - 1)
                {
                    AetrItem i1 = this[startIndex];
                    AetrItem i2 = this[startIndex + 1];
                    if (i1.Typ == i2.Typ)
                    {
                        i1.Km += i2.Km;
                        i1.Osadka = i1.Osadka | i2.Osadka;
                        Remove(i2);
                    }
                    else
                    {
                        startIndex++;
                    }
                }

                // eliminuj pocatecni PRACDOBA
                while (Count > 0 && this[0].Typ == Res.KOD_PRACDOBA)
                {
                    AetrItem it = this[0];
                    Remove(it);
                }
            }
        }


        /// <summary>
        /// Same as the full overload, with KOD_PRACDOBA as the type forced onto the last item.
        /// </summary>
        public void Prepare(bool cleartwins, bool needsort, bool correcttypes, Int32 startindex)
        {
            Prepare(cleartwins, needsort, correcttypes, startindex, Res.KOD_PRACDOBA);
        }


        /// <summary>
        /// Sorts and, when cleartwins is set, merges from index 0. KOD_JINE_JC_* types are left as
        /// they are.
        /// </summary>
        public void Prepare(bool cleartwins)
        {
            Prepare(cleartwins, true, false, 0);
        }


        /// <summary>
        /// No sort, but retypes and merges from LastPreparedIndex onward. Leading KOD_PRACDOBA
        /// items are still removed from the start of the whole list.
        /// </summary>
        public void RePrepare(Int32 LastPreparedIndex)
        {
            Prepare(true, false, true, LastPreparedIndex);
        }


        /// <summary>
        /// Drops items from the end while the timeline's CAS_DO lies after CAS, and stops when the
        /// list is empty.
        /// </summary>
        public void OdstranVseVyse(DateTime CAS)
        {
            while (Count > 0 && CAS_DO > CAS)
            {
                RemoveAt(Count - 1);
            }
        }


        /// <summary>
        /// Cuts the timeline to the window CAS_OD..CAS_DO. Items at or before CAS_OD are removed,
        /// but the last of them in list order is put back at index 0 with its start moved to
        /// CAS_OD, so the state in effect at CAS_OD survives. Items at or after CAS_DO are removed
        /// and replaced by one KOD_PRACDOBA item at CAS_DO. Example: A 8:00, B 10:00, C 14:00 cut
        /// to 9:00..13:00 gives A 9:00, B 10:00, KOD_PRACDOBA 13:00.
        /// </summary>
        public void Orez(DateTime CAS_OD, DateTime CAS_DO)
        {
            CheckOrder();
            Int32 i = 0;
            Boolean found = false;

            AetrTimeLineItem tli = null;

            // i only advances past kept items, because Remove shifts the following items down.
            while (i < Count)
            {
                AetrTimeLineItem item = this[i];
                if (item.Time <= CAS_OD)
                {
                    tli = item;
                    Remove(item);
                }
                else if (item.Time >= CAS_DO)
                {
                    Remove(item);
                    found = true;
                }
                else
                {
                    i++;
                }
            }
            if (tli != null)
            {
                tli.Time = CAS_OD;
                Insert(0, tli);
            }

            if (found)
            {
                AetrTimeLineItem newitem = new AetrItem(this, CAS_DO, CAS_DO, Res.KOD_PRACDOBA, false, false, false, 0);
                base.Add(newitem);
            }

            CheckOrder();
        }


        /// <summary>
        /// Starts at the index equal to this list's current count in fromItems. It clones, with
        /// this list as owner, each item there that starts after this timeline's CAS_DO.
        /// </summary>
        public void DoplnChybejici(AetrItems fromItems)
        {
            for (Int32 i = Count; i < fromItems.Count; i++)
            {
                if (fromItems[i].Time > CAS_DO)
                {
                    Add(fromItems[i].Clone(this));
                }
            }
        }


        /// <summary>
        /// The as-cast yields null for an entry that is not an AetrItem.
        /// </summary>
        public new AetrItem this[Int32 Index]
        {
            get { return base[Index] as AetrItem; }
            set { base[Index] = value; }
        }


        public void Add(AetrItem item)
        {
            base.Add(item);
        }


        /// <summary>
        /// Sets the state at a moment. If FindByTime returns an item, nothing new is added: with
        /// noOverwriteExisting it is left alone. Otherwise its fields are replaced only when
        /// orderTime is not earlier than its OrderTime, so the later-ordered write wins. Manual is
        /// OR-ed in either way, so once set it stays set.
        /// </summary>
        public void Add(DateTime time, DateTime orderTime, String typ, Boolean osadka, Boolean manual, Boolean unk, double km, Boolean noOverwriteExisting)
        {
            AetrItem activeItem = FindByTime(time) as AetrItem;
            if (activeItem != null)
            {
                if (noOverwriteExisting)
                {
                    return;
                }
                if (orderTime >= activeItem.OrderTime)
                {
                    activeItem.Time = time;
                    activeItem.Typ = typ;
                    activeItem.Osadka = osadka;
                    activeItem.Km = km;
                    activeItem.Unknown = unk;
                }
                activeItem.Manual = manual || activeItem.Manual;
                return;
            }

            activeItem = new AetrItem(this, time, orderTime, typ, osadka, manual, unk, km);

            Add(activeItem);
        }


        /// <summary>
        /// Inserts an interval of typ lasting minuteLength minutes from time and keeps what follows
        /// it. TMP_OD and TMP_DO are the items in effect at the interval's start and end, looked up
        /// before RemoveInterval runs. Example: A 8:00, B 12:00 plus X at 9:00 for 60 minutes gives
        /// A 8:00, X 9:00, A 10:00, B 12:00.
        /// </summary>
        public void Add(DateTime time, DateTime orderTime, String typ, Boolean osadka, Boolean manual, Boolean unk, double km, double minuteLength, String defaultType)
        {
            DateTime CAS_DO = time.AddMinutes(minuteLength);

            AetrItem TMP_OD = PrevItem(time, true);
            AetrItem TMP_DO = PrevItem(CAS_DO, true);

            RemoveInterval(time, CAS_DO);

            // Nothing is in effect at time. If nothing is in effect at the end either, a
            // defaultType item closes the interval at CAS_DO.
            if (TMP_OD == null)
            {
                Add(new AetrItem(this, time, orderTime, typ, osadka, manual, unk, km));

                if (TMP_DO != null)
                {
                    TMP_DO.Time = CAS_DO;
                    Add(TMP_DO);
                }
                else
                {
                    Add(new AetrItem(this, CAS_DO, orderTime, defaultType, false, false, false, 0));
                }
                return;
            }

            // TMP_OD started earlier. If it also covers CAS_DO, a copy with its type, flags and Km
            // starts at CAS_DO.
            if (TMP_OD.Time < time)
            {
                Add(new AetrItem(this, time, orderTime, typ, osadka, manual, unk, km));

                if (TMP_DO != TMP_OD)
                {
                    TMP_DO.Time = CAS_DO;
                    Add(TMP_DO);
                }
                else
                {
                    Add(new AetrItem(this, CAS_DO, orderTime, TMP_OD.Typ, TMP_OD.Osadka, TMP_OD.Manual, TMP_OD.Unknown, TMP_OD.Km));
                }
            }
            else
            {
                // TMP_OD starts exactly at time. When it also covers CAS_DO, the item itself is
                // moved to CAS_DO instead of being copied.
                Add(new AetrItem(this, time, orderTime, typ, osadka, manual, unk, km));

                if (TMP_DO != TMP_OD)
                {
                    TMP_DO.Time = CAS_DO;
                    Add(TMP_DO);
                }
                else
                {
                    TMP_OD.Time = CAS_DO;
                    Add(TMP_OD);
                }
            }


        }


        /// <summary>
        /// Relabels nahraditCO as nahraditCIM within CAS_OD..CAS_DO. Items crossing either bound
        /// are split so the parts outside keep nahraditCO, and split-off items get Km 0. Example:
        /// an A item from 8:00 running past 10:00, replaced by X for 9:00..10:00, becomes A 8:00, X
        /// 9:00, A 10:00.
        /// </summary>
        public void Replace(String nahraditCO, String nahraditCIM, DateTime CAS_OD, DateTime CAS_DO)
        {
            if (nahraditCO == nahraditCIM)
            {
                return;
            }

            if (CAS_DO < this.CAS_OD)
            {
                return;
            }

            if (CAS_OD > this.CAS_DO)
            {
                return;
            }

            if (Count == 0)
            {
                return;
            }

            // When no item is in effect at CAS_OD, the walk starts at the first item.
            AetrItem activeItem = PrevItem(CAS_OD, true);
            if (activeItem == null)
            {
                activeItem = this[0];
            }
            else
            {
                if (activeItem.Typ == nahraditCO)
                {
                    if (activeItem.Time < CAS_OD)
                    {
                        activeItem = new AetrItem(this, CAS_OD, activeItem.OrderTime, nahraditCIM, activeItem.Osadka, activeItem.Manual, activeItem.Unknown, 0);
                        Add(activeItem);
                    }
                    if (activeItem.TimeEnd > CAS_DO)
                    {
                        activeItem.Typ = nahraditCIM;
                        activeItem = new AetrItem(this, CAS_DO, activeItem.OrderTime, nahraditCO, activeItem.Osadka, activeItem.Manual, activeItem.Unknown, 0);
                        Add(activeItem);
                    }
                }
            }

            // Items ending by CAS_DO are relabelled if they match. Reaching the end of the list
            // ends the method.
            while (activeItem.TimeEnd <= CAS_DO)
            {
                if (activeItem.Typ == nahraditCO)
                {
                    activeItem.Typ = nahraditCIM;
                }
                activeItem = activeItem.Next;
                if (activeItem == null)
                {
                    return;
                }
            }

            // The item straddling CAS_DO is split there: the new item keeps nahraditCO and this
            // one takes nahraditCIM.
            if (activeItem.Time < CAS_DO)
            {
                if (activeItem.Typ == nahraditCO)
                {
                    if (activeItem.TimeEnd > CAS_DO)
                    {
                        Add(new AetrItem(this, CAS_DO, activeItem.OrderTime, nahraditCO,  activeItem.Osadka, activeItem.Manual, activeItem.Unknown, 0));
                        activeItem.Typ = nahraditCIM;
                    }
                }
            }
            
        }


        /// <summary>
        /// Replaces everything between CAS_OD and CAS_DO with one typIntervalu item, which copies
        /// Osadka and Unknown from the item in effect at CAS_OD. The item in effect at CAS_DO is
        /// moved to start at CAS_DO. Nothing changes when the range misses the timeline, nothing is
        /// in effect at CAS_DO, or one item covers the whole range.
        /// </summary>
        public void RemoveInterval(String typIntervalu, DateTime CAS_OD, DateTime CAS_DO)
        {
            if (CAS_OD >= this.CAS_DO)
            {
                return;
            }
            if (CAS_DO <= this.CAS_OD)
            {
                return;
            }

            AetrItem TMP_OD_BEFORE = PrevItem(CAS_OD, true);
            AetrItem TMP_DO = PrevItem(CAS_DO, true);

            if (TMP_DO == null)
            {
                return;
            }

            if (TMP_OD_BEFORE == TMP_DO)
            {
                return;
            }

            // Both bounds are inclusive, so an item starting exactly at CAS_DO is removed too.
            Int32 i = 0;
            while (i < Count)
            {
                if (this[i].Time >= CAS_OD && this[i].Time <= CAS_DO)
                {
                    RemoveAt(i);
                    continue;
                }
                i++;
            }

            AetrItem newitem = new AetrItem(this);
            newitem.Typ = typIntervalu;
            newitem.Time = CAS_OD;
            if (TMP_OD_BEFORE != null)
            {
                newitem.Osadka = TMP_OD_BEFORE.Osadka;
                newitem.Unknown = TMP_OD_BEFORE.Unknown;
            }
            Add(newitem);

            TMP_DO.Time = CAS_DO;
            Add(TMP_DO);

            // Sorts the added items into place, merges the new item with equal neighbours, folds
            // KOD_JINE_JC_* types into KOD_PRACDOBA and forces KOD_PRACDOBA onto the last item.
            Prepare(true, true, true, 0);
        }


        /// <summary>
        /// These wrappers cast the base navigation results. The as-cast gives null when the base
        /// returns null or a non-AetrItem.
        /// </summary>
        public AetrItem PrevItem(AetrItem item)
        {
            return base.PrevItem(item) as AetrItem;
        }


        public AetrItem NextItem(AetrItem item)
        {
            return base.NextItem(item) as AetrItem;
        }


        public AetrItem PrevItem(DateTime time, Boolean including)
        {
            return base.PrevItem(time, including) as AetrItem;
        }


        public AetrItem LastItem
        {
            get { return base.LastItem as AetrItem; }
        }


        public AetrItem NextItem(DateTime time, Boolean including)
        {
            return base.NextItem(time, including) as AetrItem;
        }


        /// <summary>
        /// Takes items starting in [CAS_OD, CAS_DO) as the same instances, not clones, so field
        /// changes on them affect this list as well.
        /// </summary>
        public AetrItems GetInterval(DateTime CAS_OD, DateTime CAS_DO)
        {
            AetrItems result = new AetrItems();
            foreach (AetrItem item in this)
            {
                if (item.Time >= CAS_OD && item.Time < CAS_DO)
                {
                    result.Add(item);
                }
            }
            return result;
        }


        /// <summary>
        /// Adds span to the totals in sumresult. Minutes go to the item's Typ, or to DefaultGroup
        /// when item is not an AetrItem. Every item's kilometres within span go to JizSluKm, while
        /// JizKm and SluKm take only KOD_JIZDA and KOD_SVETLA_JEDNA items with Km above zero.
        /// </summary>
        protected override void SumAdd(AetrTimeLineItem item, TimeSpan span, Object sumresult)
        {
            AetrSum ss = sumresult as AetrSum;
            AetrItem i = item as AetrItem;

            if (i == null)
            {
                ss.Add(ss.DefaultGroup, span.MinuteSpan());
            }
            else
            {
                ss.Add(i.Typ, span.MinuteSpan());
            }

            if (i != null)
            {
                ss.JizSluKm += i.KmIn(span);
                if (i.Typ == Res.KOD_JIZDA && i.Km > 0)
                {
                    ss.JizKm += i.KmIn(span);
                }
                if (i.Typ == Res.KOD_SVETLA_JEDNA && i.Km > 0)
                {
                    ss.SluKm += i.KmIn(span);
                }
                // Counts any KOD_JIZDA span, and any span of an item with kilometres whatever its
                // type.
                if (i.Typ == Res.KOD_JIZDA || i.Km > 0)
                {
                    ss.JizSluDrivingTime += span;
                }
                if (i.Typ == Res.KOD_JIZDA && i.Km > 0)
                {
                    ss.JizDrivingTime += span;
                }
                if (i.Typ == Res.KOD_SVETLA_JEDNA && i.Km > 0)
                {
                    ss.SluDrivingTime += span;
                }
                
            }
        }


        /// <summary>
        /// Totals datestart..dateend into a fresh AetrSum built with defaultgroup.
        /// </summary>
        public AetrSum Sum(DateTime datestart, DateTime dateend, String defaultgroup)
        {
            AetrSum result = new AetrSum(defaultgroup);
            Sum(datestart, dateend, result);
            return result;
        }


        public double Sum(DateTime datestart, DateTime dateend, String[] groups, String defaultgroup)
        {
            AetrSum sum = Sum(datestart, dateend, defaultgroup);
            return sum.Sum(groups);
        }


        /// <summary>
        /// Each interval is totalled on its own and the results are added, so overlapping intervals
        /// count their shared time twice.
        /// </summary>
        public double Sum(AetrIntervals intervals, String[] groups, String defaultgroup)
        {
            double result = 0;
            foreach (AetrInterval interval in intervals.Items)
            {
                result += Sum(interval.CAS_OD, interval.CAS_DO, defaultgroup).Sum(groups);
            }
            return result;
        }


        /// <summary>
        /// Local bounds are converted with DateTime.ToUniversalTime before totalling.
        /// </summary>
        public double SumLocal(DateTime LOCdatestart, DateTime LOCdateend, String[] groups, String defaultgroup)
        {
            return Sum(LOCdatestart.ToUniversalTime(), LOCdateend.ToUniversalTime(), groups, defaultgroup);
        }


        /// <summary>
        /// With at least two items it reads DoPrestavky from the item before the last; otherwise it
        /// returns 0.
        /// </summary>
        public double DoPrestavky
        {
            get 
            {
                if (Count > 1)
                {
                    return LastItem.Prev.DoPrestavky;
                }
                return 0;                
            }
        }
    }
}
