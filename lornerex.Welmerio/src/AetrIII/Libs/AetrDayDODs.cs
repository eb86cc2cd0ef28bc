/*
 * Groups a chain of AetrItem records into blocks and keeps a list of those blocks for querying and
 * trimming. ReadItems walks the chain through a ref cursor. It skips items that Error accepts,
 * then gathers the run of other items that follows into one AetrDayDODInfo, keeping only TYP_VPO
 * items with their minutes up to an end time and their full minutes. The constructors and
 * NactiVsechnyPrestavekyDoPrestavkyDelky call it repeatedly, so each call resumes where the last
 * one stopped, and they keep the blocks whose interval minutes reach a minimum. Several queries
 * sort the shared items list as a side effect, so Posledni and other order-based results depend on
 * the last sort.
 */
using System;
using System.Collections.Generic;
using static lornerex.Welmerio.AetrIII.Core.AetrItem;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.App;
using static a.cz;

namespace lornerex.Welmerio.AetrIII.Libs
{
    /// <summary>
    /// One TYP_VPO item of a block, with its minutes counted up to the read's end time and its full
    /// minutes.
    /// </summary>
    public class AetrDayDODInfoItem
    {
        public AetrItem Item;
        public double IntervalMinuteLength;
        public double FullMinuteLength;

        public AetrDayDODInfoItem(AetrItem item, double intervalMinuteLength, double fullMinuteLength)
        {
            this.Item = item;
            this.IntervalMinuteLength = intervalMinuteLength;
            this.FullMinuteLength = fullMinuteLength;
        }
    }

    /// <summary>
    /// One block: the TYP_VPO items of a single run of items for which Error returns false, in
    /// chain order. Its sums and TimeStart are recomputed on every read.
    /// </summary>
    public class AetrDayDODInfo
    {        
        public double IntervalMinuteLength
        {
            get
            {
                double d = 0;
                foreach (AetrDayDODInfoItem i in Items)
                    d += i.IntervalMinuteLength;
                return d;
            }
        }

        public double FullMinuteLength
        {
            get
            {
                double d = 0;
                foreach (AetrDayDODInfoItem i in Items)
                    d += i.FullMinuteLength;
                return d;
            }
        }

        /// <summary>
        /// Time of the first added item. A block needs at least one item here, because Items[0]
        /// throws on an empty list, and ReadItems returns an empty block when a run has no TYP_VPO
        /// item.
        /// </summary>
        public DateTime TimeStart
        {
            get
            {
                return Items[0].Item.Time;
            }
        }

        /// <summary>
        /// Chain successor of the last added item, not of the last item read, so items of the run
        /// that were not TYP_VPO can come next.
        /// </summary>
        public AetrItem Next
        {
            get
            {
                return Items[Items.Count - 1].Item.Next;
            }
        }

        public void AddItem(AetrItem item, double intervalMinuteLength, double fullMinuteLength)
        {
            Items.Add(new AetrDayDODInfoItem(item, intervalMinuteLength, fullMinuteLength));
        }

        /// <summary>
        /// Latest item by Time over the whole list. On equal times the earlier entry stays. Returns
        /// null when the list is empty.
        /// </summary>
        public AetrDayDODInfoItem PosledniPodleCasu
        {
            get
            {
                AetrDayDODInfoItem r = null;
                foreach (AetrDayDODInfoItem ii in Items)
                {
                    if (r == null)
                        r = ii;
                    else if (r.Item.Time < ii.Item.Time)
                        r = ii;
                }                
                return r;
            }
        }

        /// <summary>
        /// Internal, so code outside the assembly gets blocks only from the readers in this file.
        /// </summary>
        internal AetrDayDODInfo()
        {
        }

        public List<AetrDayDODInfoItem> Items = new List<AetrDayDODInfoItem>();
    }

    public class AetrDayDODs
    {
        public static bbVersionText v00 = new bbVersionText("v13_20240707_bcc19bdd24547f64", "Předělaná optimalizace posledního DOD s odpočinkem");
        public static bbVersionText v01 = new bbVersionText("v12_20240625_57cd1ae3acf49b8c", "Tohle není verze, ale log");


        public List<AetrDayDODInfo> Items
        {
            get
            {
                return items;
            }
        }

        private List<AetrDayDODInfo> items = new List<AetrDayDODInfo>();

        public AetrDayDODs()
        {
        }

        /// <summary>
        /// True for TYP_JR, TYP_JRA, TYP_JRNE and TYP_PR. Items of these types separate blocks, and
        /// every other type belongs to one.
        /// </summary>
        bool Error(string TYP)
        {
            return TYP == TYP_JR() || TYP == TYP_JRA() || TYP == TYP_JRNE() || TYP == TYP_PR();
        }

        /// <summary>
        /// First moves aii past items that Error accepts and that start before eos. If the chain
        /// ends or reaches eos, it returns null, which ends every caller's loop. Otherwise it reads
        /// on to the next item Error accepts or to the chain end, without checking eos, so a block
        /// can run past eos. aii is left on that separating item, so the next call starts there.
        /// </summary>
        AetrDayDODInfo ReadItems(ref AetrItem aii, DateTime eos)
        {
            AetrDayDODInfo addii = null;
            while (aii != null && aii.Time < eos && Error(aii.Typ))
                aii = aii.Next;
            if (aii == null || aii.Time >= eos)
                return null;
            while (aii != null && !Error(aii.Typ))
            {
                if (addii == null)
                    addii = new AetrDayDODInfo();
                if (aii.Typ == TYP_VPO())
                    addii.AddItem(aii, aii.MinuteLengthIn(aii.Time, eos), aii.MinuteLength);
                aii = aii.Next;
            }
            return addii;
        }

        AetrDayDODInfo ReadItemsToInterval(ref AetrItem aii, DateTime eos)
        {
            return ReadItems(ref aii, eos);
        }

        /// <summary>
        /// Keeps every block found before startitem.Time plus hoursForward whose interval minutes
        /// reach minLength. For example, hoursForward 24 with minLength 15 keeps each block of 15
        /// or more minutes in the first day. Short blocks are skipped without ending the loop; only
        /// a null read ends it. startitem is a local copy, so the caller's reference does not move.
        /// </summary>
        public AetrDayDODs(AetrItem startitem, int hoursForward, double minLength)
        {            
            DateTime cas_od = startitem.Time;
            DateTime eos = cas_od.AddHours(hoursForward);
            AetrDayDODInfo addii;
            do
            {
                addii = ReadItemsToInterval(ref startitem, eos);
                if (addii != null && addii.IntervalMinuteLength >= minLength)
                    Items.Add(addii);
            }
            while (addii != null);
        }

        /// <summary>
        /// With a ten-year end time, keeps only the first block that reaches minLength and then
        /// returns, so Items ends with zero or one block.
        /// </summary>
        public AetrDayDODs(AetrItem startitem, double minLength)
        {
            DateTime cas_od = startitem.Time;
            DateTime eos = cas_od.AddYears(10);
            AetrDayDODInfo addii;
            do
            {
                addii = ReadItemsToInterval(ref startitem, eos);
                if (addii != null && addii.IntervalMinuteLength >= minLength)
                {
                    Items.Add(addii);
                    return;
                }                    
            }
            while (addii != null);
        }

        /// <summary>
        /// Replaces Items, then stops after the first block whose interval minutes reach
        /// endBlockMinLength; that block is kept only if it also reaches minLength. For example,
        /// minLength 15 and endBlockMinLength 540 with blocks of 20, 10 and 600 minutes keep 20 and
        /// 600 and then stop.
        /// </summary>
        public void NactiVsechnyPrestavekyDoPrestavkyDelky(AetrItem startitem, double minLength, double endBlockMinLength)
        {
            Items.Clear();
            DateTime cas_od = startitem.Time;
            DateTime eos = cas_od.AddYears(10);
            AetrDayDODInfo addii;
            do
            {
                addii = ReadItemsToInterval(ref startitem, eos);
                if (addii != null && addii.IntervalMinuteLength >= minLength)
                    Items.Add(addii);
                if (addii != null && addii.IntervalMinuteLength >= endBlockMinLength)
                    return;
            }
            while (addii != null);
        }

        /// <summary>
        /// Ascending by TimeStart, so every compared block must hold at least one item.
        /// </summary>
        public class AetrDayDODTimeComparer : IComparer<AetrDayDODInfo>
        {
            public int Compare(AetrDayDODInfo? x, AetrDayDODInfo? y)
            {
                return x.TimeStart.CompareTo(y.TimeStart);
            }
        }

        /// <summary>
        /// The negated comparison gives descending interval minutes, so the longest block sorts
        /// first.
        /// </summary>
        public class AetrDayDODIntervalLengthComparer : IComparer<AetrDayDODInfo>
        {
            public int Compare(AetrDayDODInfo? x, AetrDayDODInfo? y)
            {
                return -x.IntervalMinuteLength.CompareTo(y.IntervalMinuteLength);
            }
        }

        /// <summary>
        /// The negated comparison gives descending full minutes.
        /// </summary>
        public class AetrDayDODFullLengthComparer : IComparer<AetrDayDODInfo>
        {
            public int Compare(AetrDayDODInfo? x, AetrDayDODInfo? y)
            {
                return -x.FullMinuteLength.CompareTo(y.FullMinuteLength);
            }
        }

        /// <summary>
        /// Serazeni podle casu
        /// </summary>
        public void SortByTime()
        {
            items.Sort(new AetrDayDODTimeComparer());
        }

        /// <summary>
        /// Serazeni podle delky intervalu
        /// </summary>
        public void SortByIntervalLength()
        {
            items.Sort(new AetrDayDODIntervalLengthComparer());
        }

        /// <summary>
        /// Serazeni podle plne delky
        /// </summary>
        public void SortByFullLength()
        {
            items.Sort(new AetrDayDODFullLengthComparer());
        }

        /// <summary>
        /// Odstraní všechny kromě těch, co jsou nalevo
        /// </summary>
        public void PouzeNejdelsi(int pocet)
        {
            // The list is longest first, so removing from the end keeps the pocet longest blocks;
            // a pocet of 0 or less empties the list.
            SortByIntervalLength();
            while (items.Count > pocet)
                items.RemoveAt(items.Count - 1);
        }

        /// <summary>
        /// Odstraní všechny kromě těch, co jsou napravo
        /// </summary>
        public void PouzePoslednich(int pocet)
        {
            // The list is oldest first, so removing from the front keeps the pocet latest blocks.
            SortByTime();
            while (items.Count > pocet)
                items.RemoveAt(0);
        }

        /// <summary>
        /// Vraci delku nejdelsiho intervalu
        /// </summary>
        public double NejdelsiCas
        {
            get
            {
                // Sorts items as a side effect, which changes what Posledni returns.
                SortByIntervalLength();
                if (items.Count == 0)
                    return 0;
                return items[0].IntervalMinuteLength;
            }
        }

        public bool Empty
        { 
            get
            {
                return items.Count == 0;
            }
        }

        public bool Deleny
        {
            get
            {
                // True when more than one block was kept.
                return items.Count > 1;
            }
        }

        public AetrDayDODInfo Posledni
        {
            get
            {
                if (Empty)
                    return null;
                // Last block in the current order, which is the latest block only after a time
                // sort.
                return items[items.Count - 1];
            }
        }

        public AetrDayDODInfo NejdelsiVIntervalu
        {
            get
            {
                // Largest interval minutes, found without reordering. Ties keep the earlier entry,
                // and an empty list gives null.
                AetrDayDODInfo? r = null;
                foreach (AetrDayDODInfo ii in items)
                {
                    if (r == null)
                        r = ii;
                    else if (r.IntervalMinuteLength < ii.IntervalMinuteLength)
                        r = ii;
                }                
                return r;
            }
        }

        public AetrDayDODInfo Nejdelsi
        {
            get
            {
                // The same scan as NejdelsiVIntervalu, but by full minutes.
                AetrDayDODInfo? r = null;
                foreach (AetrDayDODInfo ii in items)
                {
                    if (r == null)
                        r = ii;
                    else if (r.FullMinuteLength < ii.FullMinuteLength)
                        r = ii;
                }                
                return r;
            }
        }

        public AetrDayDODInfo PosledniPodleCasu
        {
            get
            {
                // Compares TimeStart without reordering the list and returns null when the list is
                // empty.
                AetrDayDODInfo r = null;
                foreach (AetrDayDODInfo ii in items)
                {
                    if (r == null)
                        r = ii;
                    else if (r.TimeStart < ii.TimeStart)
                        r = ii;
                }
                return r;
            }
        }

        public AetrDayDODInfo PrvniPodleCasu
        {
            get
            {
                // The earliest block by TimeStart, with the same rules as PosledniPodleCasu.
                AetrDayDODInfo r = null;
                foreach (AetrDayDODInfo ii in items)
                {
                    if (r == null)
                        r = ii;
                    else if (r.TimeStart > ii.TimeStart)
                        r = ii;
                }
                return r;
            }
        }

        public void OdstranVsePo(AetrDayDODInfo item)
        {
            SortByTime();
            // IndexOf matches by reference, because AetrDayDODInfo does not override Equals; a
            // block that is not in the list throws. The block itself stays, and everything after
            // it in time order is removed.
            int index = items.IndexOf(item);
            if (index == -1)
                throw new Exception(VYJIMKA());
            while (items.Count - 1 > index)
                items.RemoveAt(items.Count - 1);            
        }

        public void OdstranPosledniNaKonciNejmene(double minutes)
        {
            SortByTime();
            // Drops blocks from the end while the latest one is shorter than minutes; earlier
            // short blocks stay. Lengths 30, 5, 10 with minutes 15 leave only 30, while 5, 30, 10
            // leave 5 and 30.
            while (!Empty && Posledni.IntervalMinuteLength < minutes)
                items.RemoveAt(items.Count - 1);
        }

        public double DelkaVIntervalu
        {
            get
            {
                double d = 0;
                foreach (AetrDayDODInfo i in Items)
                    d += i.IntervalMinuteLength;
                return d;
            }
        }

        public AetrDayDODInfo PosledniDelsiJak(double minutes)
        {
            // After sorting by time, the last block that reaches minutes wins; null if no block
            // does.
            SortByTime();
            AetrDayDODInfo r = null;
            foreach (AetrDayDODInfo i in Items)
            {
                if (i.IntervalMinuteLength >= minutes)
                    r = i;
            }
            return r;
        }

        public double CelkovaDelkaPoslednihoCelehoBloku
        {
            get
            {
                // Full minutes of the block that starts latest, or 0 when there are no blocks.
                AetrDayDODInfo i = PosledniPodleCasu;
                if (i == null)
                    return 0;
                return i.FullMinuteLength;
            }
        }
    }
}
