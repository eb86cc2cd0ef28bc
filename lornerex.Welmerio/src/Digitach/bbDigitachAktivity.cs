/*
 * Builds tachograph activity timelines by grouping time-ordered activity change records into
 * blocks (bbDigitachAktivityDatablock), each covering a span for one slot with its items, odometer
 * readings and a state. One Load overload takes vehicle unit data: records are sorted per slot,
 * cut into blocks at card insertion and withdrawal, paired with card insertion records, split at
 * midnight and flagged when no activity interval covers them. The other Load overload takes a
 * driver card: its two generations are deduplicated and processed separately, paired with vehicle
 * records, split at midnight and checked against the PLATNOST_KARTY range. Those results are then
 * merged into the shared SlotRidice and SlotOsadky lists, G2 first. Blocks compute item durations,
 * distance and speed lazily when Items is read after any change to bounds, odometer or items.
 */
using lornerex.Welmerio.Digitach.CardII;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Digitach
{
    /// <summary>
    /// One block is a span [CAS_OD, CAS_DO) of activity items for one slot and source, with
    /// odometer bounds, links to the matching card or vehicle record, and a state telling whether
    /// pairing succeeded. Ordering compares CAS_OD only, so List.Sort puts blocks in start-time
    /// order.
    /// </summary>
    public class bbDigitachAktivityDatablock : IComparable<bbDigitachAktivityDatablock>
    {
        private readonly string _dsid;

        /// <summary>
        /// This default holds until pairing sets a state: the Dokonci_* methods and
        /// SlotVu_LoadActivitiesWithoutCard write Ok or an error value, and SplitDenniAktivity
        /// writes ErrorTachoState when no odometer value is found at midnight.
        /// </summary>
        public bbDigitachActivityDatablockState Stav = bbDigitachActivityDatablockState.EmptyTracho;
        public bbDigitachAktivityDatablockSlot Slot = bbDigitachAktivityDatablockSlot.Ridic;
        public bbDigitachAktivityDatablockZdroj Zdroj = bbDigitachAktivityDatablockZdroj.Vozidlo;
        /// <summary>
        /// KartaVeVozidle is filled on the vehicle unit path and VozidloNaKarte on the card path;
        /// each stays null until the matching NactiVlozeniKartyDoVozidla overload runs on this
        /// block.
        /// </summary>
        public bbDigitachKartaVeVozidle KartaVeVozidle = null;
        public bbDigitachVozidloNaKarte VozidloNaKarte = null;
        public bool KartaVlozena = false;

        /// <summary>
        /// Set when no closing record came before the data ended, or when NedokoncenaSpolecnost
        /// finds no activity interval that fully contains the block.
        /// </summary>
        public bool Neuzavreno = false;

        /// <summary>
        /// Set only on card-path blocks, by Upravit_Vozidlo_NaKartu, when the block starts before
        /// PLATNOST_KARTY_OD or ends after PLATNOST_KARTY_DO.
        /// </summary>
        public bool MimoPlatnostKarty = false;
        /// <summary>
        /// True for blocks built from records flagged ManualneKarta; SplitDenniAktivity copies it
        /// to split-off parts, DeleniDatabloku does not.
        /// </summary>
        public bool Manual = false;

        private DateTime _casOd = DateTime.MinValue;
        private DateTime _casDo = DateTime.MinValue;

        public bbDigitachRidic Ridic = bbDigitachRidic.Unknown;
        public bbDigitachVozidlo Vozidlo = bbDigitachVozidlo.Unknown;

        /// <summary>
        /// A value of -1 in either odometer field means no reading, and Km then returns 0.
        /// </summary>
        private long _tachoStart;
        private long _tachoEnd;

        /// <summary>
        /// Starts true and is raised by every setter and by AddItem, so the first read of Items
        /// always recomputes durations and distances.
        /// </summary>
        private bool _prepareNeeded = true;
        private List<bbDigitachAktivityItem> _items = new List<bbDigitachAktivityItem>();

        public bbDigitachAktivityDatablock(string dsid)
        {
            _dsid = dsid;
        }

        public string DSID { get { return _dsid; } }

        /// <summary>
        /// Changing either bound changes the last item's duration and the distance split, hence the
        /// dirty flag.
        /// </summary>
        public DateTime CAS_OD
        {
            get { return _casOd; }
            set { _casOd = value; _prepareNeeded = true; }
        }

        public DateTime CAS_DO
        {
            get { return _casDo; }
            set { _casDo = value; _prepareNeeded = true; }
        }

        /// <summary>
        /// A block with zero or negative length counts as empty even when it holds items;
        /// NactiManualVCinnosti drops manual blocks for which this is true.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (_casOd >= _casDo) return true;
                if (_items.Count == 0) return true;
                return false;
            }
        }
        public long TachoStart
        {
            get { return _tachoStart; }
            set { _tachoStart = value; _prepareNeeded = true; }
        }

        public long TachoEnd
        {
            get { return _tachoEnd; }
            set { _tachoEnd = value; _prepareNeeded = true; }
        }

        /// <summary>
        /// Distance driven within the block is TachoEnd minus TachoStart. It is 0 when either
        /// reading is -1, and it is clamped to 0 when the end is below the start: 1000 to 1100
        /// gives 100, while 1100 to 1000 gives 0.
        /// </summary>
        public long Km
        {
            get
            {
                if (TachoStart == -1) return 0;
                if (TachoEnd == -1) return 0;
                long U = TachoEnd - TachoStart;
                if (U < 0) U = 0;
                return U;
            }
        }

        /// <summary>
        /// Returns a new array of the items, preparing them first if anything changed since the
        /// last preparation.
        /// </summary>
        public bbDigitachAktivityItem[] Items
        {
            get
            {
                if (_prepareNeeded) PrepareItems();
                return _items.ToArray();
            }
        }

        /// <summary>
        /// Does not sort. PrepareItems restores order later, but IberePrevious works on the raw
        /// insertion order.
        /// </summary>
        public void AddItem(bbDigitachAktivityItem item)
        {
            _items.Add(item);
            _prepareNeeded = true;
        }

        /// <summary>
        /// Sorts the items and gives each a duration up to the next item's Cas, the last one up to
        /// the block's CAS_DO. The odometer distance is then spread over items flagged RozpocistKm
        /// at one average speed. With Km 100 and two such items of 1 h and 1.5 h, the total of 2.5
        /// h gives 40 km/h, so the items get 40 km and 60 km.
        /// </summary>
        public void PrepareItems()
        {
            _items.Sort();
            for (int I = 0; I < _items.Count; I++)
            {
                bbDigitachAktivityItem P = _items[I];
                // This local shadows the property name; for the last item it stays at the block
                // end.
                DateTime CAS_DO = this.CAS_DO;
                if (I < _items.Count - 1)
                {
                    CAS_DO = _items[I + 1].Cas;
                }
                P.Delka = CAS_DO - P.Cas;
            }
            // Only the hours of items flagged RozpocistKm count, so other activities get no share
            // of the distance.
            double celkem = 0.0;
            foreach (bbDigitachAktivityItem item in _items)
            {
                if (item.RozpocistKm)
                {
                    celkem += item.Delka.TotalHours;
                }
            }
            double km = Km;
            double rychlost = 0.0;
            if (celkem > 0.0)
            {
                rychlost = km / celkem;
            }
            else
            {
                rychlost = 0.0;
            }
            // The cap at 130 and the floor at 0 apply to the average after division, and an
            // out-of-range average becomes 0. When no flagged hours exist the division is skipped
            // and the speed stays 0.
            if (rychlost > 130.0)
                rychlost = 0.0;
            if (rychlost < 0.0)
                rychlost = 0.0;
            foreach (bbDigitachAktivityItem item in _items)
            {
                if (item.RozpocistKm)
                {
                    item.Km = rychlost * item.Delka.TotalHours;
                    item.Rychlost = rychlost;
                }
            }

            _prepareNeeded = false;
        }

        /// <summary>
        /// Moves items earlier than this block's CAS_OD to the previous block; it is called after
        /// CAS_OD has moved forward. It stops at the first item that is not earlier, so it relies
        /// on items having been added in time order. The CAS_OD setter has already marked this
        /// block for re-preparation.
        /// </summary>
        internal void IberePrevious(bbDigitachAktivityDatablock previous)
        {
            while ((_items.Count > 0) && (_items[0].Cas < this.CAS_OD))
            {
                previous.AddItem(_items[0]);
                _items.RemoveAt(0);
            }
        }

        /// <summary>
        /// Moves every item whose Cas lies in [s.CAS_OD, s.CAS_DO) into s. After a removal pos is
        /// not advanced, because the next item has shifted into that index.
        /// </summary>
        internal void TransferItems(bbDigitachAktivityDatablock s)
        {
            int pos = 0;
            while (pos < _items.Count)
            {
                if ((_items[pos].Cas >= s.CAS_OD) && (_items[pos].Cas < s.CAS_DO))
                {
                    s.AddItem(_items[pos]);
                    _items.RemoveAt(pos);
                    continue;
                }
                pos++;
            }
        }

        /// <summary>
        /// Cuts this block around [od, do_). If this block starts earlier, a new block takes the
        /// part before od; another new block takes [od, do_); this block keeps the rest from do_.
        /// For example, 08:00-12:00 cut at 09:00-11:00 gives 08:00-09:00, 09:00-11:00 and
        /// 11:00-12:00. Items move by time, and items at or after do_ stay here. The new blocks
        /// copy links, state, slot, source and KartaVlozena, but not Manual or odometer values.
        /// </summary>
        internal void DeleniDatabloku(DateTime od, DateTime do_, out bbDigitachAktivityDatablock doPrevious, out bbDigitachAktivityDatablock doin, out bbDigitachAktivityDatablock itself)
        {
            if (CAS_OD < od)
            {
                doPrevious = new bbDigitachAktivityDatablock(this.DSID);
                doPrevious.CAS_OD = CAS_OD;
                doPrevious.CAS_DO = od;
                doPrevious.Ridic = this.Ridic;
                doPrevious.Vozidlo = this.Vozidlo;
                doPrevious.KartaVeVozidle = this.KartaVeVozidle;
                doPrevious.VozidloNaKarte = this.VozidloNaKarte;
                doPrevious.Stav = this.Stav;
                doPrevious.Slot = this.Slot;
                doPrevious.Zdroj = this.Zdroj;
                doPrevious.KartaVlozena = this.KartaVlozena;
                TransferItems(doPrevious);
            }
            else
            {
                doPrevious = null;
            }
            // The middle block is always created, even when [od, do_) lies partly outside this
            // block.
            doin = new bbDigitachAktivityDatablock(this.DSID);
            doin.CAS_OD = od;
            doin.CAS_DO = do_;
            doin.Ridic = this.Ridic;
            doin.Vozidlo = this.Vozidlo;
            doin.KartaVeVozidle = this.KartaVeVozidle;
            doin.VozidloNaKarte = this.VozidloNaKarte;
            doin.Stav = this.Stav;
            doin.Slot = this.Slot;
            doin.Zdroj = this.Zdroj;
            doin.KartaVlozena = this.KartaVlozena;
            TransferItems(doin);

            // If do_ is past the old end, CAS_DO is raised to do_, so this block becomes
            // zero-length and IsEmpty rather than inverted.
            itself = this;
            itself.CAS_OD = do_;
            if (do_ > itself.CAS_DO)
                itself.CAS_DO = do_;
        }

        /// <summary>
        /// Counts raw items without triggering PrepareItems.
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Fills the block from a card insertion record on the vehicle unit: odometer at insertion
        /// and withdrawal narrowed to int, the import's vehicle and the record's driver. When the
        /// withdrawal is invalid, the end is written as -1 straight into the field, so Km gives 0.
        /// The TachoStart setter has already marked the block dirty.
        /// </summary>
        public void NactiVlozeniKartyDoVozidla(bbDigitachImportII import, bbDigitachKartaVeVozidle kv)
        {
            this.TachoStart = (int)kv.IWRecord.VehicleOdometerValueAtInsertion.Value;
            if (!kv.InvalidWithdrawal)
            {
                this.TachoEnd = (int)kv.IWRecord.VehicleOdometerValueAtWithDrawal.Value;
            }
            else
            {
                _tachoEnd = -1; // neosetrene                
            }
            this.Vozidlo = import.Vozidlo;

            this.Ridic = kv.Ridic;

            this.KartaVeVozidle = kv;
        }

        /// <summary>
        /// On the card path the odometer is looked up in the import's tachometer data for the
        /// record's vehicle at the block's own bounds, so a part split at midnight gets readings
        /// for its own day. The driver comes from the import.
        /// </summary>
        public void NactiVlozeniKartyDoVozidla(bbDigitachImportII import, bbDigitachVozidloNaKarte vk)
        {
            this.TachoStart = import.Tachometr.FindValue(vk.Vozidlo, this.CAS_OD);
            this.TachoEnd = import.Tachometr.FindValue(vk.Vozidlo, this.CAS_DO);
            this.Vozidlo = vk.Vozidlo;

            this.Ridic = import.Ridic;

            this.VozidloNaKarte = vk;
        }

        /// <summary>
        /// Compares start time only, so blocks with equal starts have no defined order under
        /// List.Sort, which is not stable.
        /// </summary>
        public int CompareTo(bbDigitachAktivityDatablock other)
        {
            return CAS_OD.CompareTo(other.CAS_OD);
        }

        public override string ToString()
        {
            return CAS_OD.ToString() + " -> " + CAS_DO.ToString() + " <" + Slot.ToString() + " <" + Stav.ToString();
        }
    }

    /// <summary>
    /// Driver slot collections: raw change records, blocks with a card inserted, blocks recorded on
    /// the vehicle unit without a card, and manual entries from a card.
    /// </summary>
    public class bbDigitachAktivitySlotRidice
    {
        public List<ValbevoActivityChangeInfo> Aktivity = new List<ValbevoActivityChangeInfo>();

        public List<bbDigitachAktivityDatablock> Databloky = new List<bbDigitachAktivityDatablock>();
        public List<bbDigitachAktivityDatablock> RizeniBezKarty = new List<bbDigitachAktivityDatablock>();

        public List<bbDigitachAktivityDatablock> ManualniZaznamy = new List<bbDigitachAktivityDatablock>();
    }

    /// <summary>
    /// Co-driver slot; it has no lists for driving without a card or for manual entries.
    /// </summary>
    public class bbDigitachAktivitySlotOsadky
    {
        public List<ValbevoActivityChangeInfo> Aktivity = new List<ValbevoActivityChangeInfo>();

        public List<bbDigitachAktivityDatablock> Databloky = new List<bbDigitachAktivityDatablock>();
    }

    /// <summary>
    /// Working set for one card generation: raw records, then the slot records and blocks built
    /// from them. The field default for the label is replaced by the constructor argument, and the
    /// label is appended to the import's DSID on every block built from this generation.
    /// </summary>
    public class bbDigitachAktivityCardGeneration
    {
        public string DSID { get { return _dsid; } }
        private readonly string _dsid = "G1";

        public List<ValbevoActivityChangeInfo> Aktivity = new List<ValbevoActivityChangeInfo>();

        public bbDigitachAktivitySlotRidice SlotRidice = new bbDigitachAktivitySlotRidice();

        public bbDigitachAktivitySlotOsadky SlotOsadky = new bbDigitachAktivitySlotOsadky();

        public bbDigitachAktivityCardGeneration(string dsid)
        {
            this._dsid = dsid;
        }
    }

    /// <summary>
    /// Builds and holds the activity blocks of one import; SlotRidice and SlotOsadky are the result
    /// lists that either Load overload fills.
    /// </summary>
    public class bbDigitachAktivity
    {
        public static lornerex.App.bbVersionText v00 = new App.bbVersionText("DDP 00", "služby 1996 - 2009; G1 služby 2009 - 2019, G2 (Gen 2.1 AKTIVITY) služby 2019->");
        public static lornerex.App.bbVersionText v01 = new App.bbVersionText("DDP 01", "služby 2012 - 2019; G1 služby 2019 - ?, G2 (Gen 2.1 AKTIVITY) služby 1996 -> ?");
        public static lornerex.App.bbVersionText v02 = new App.bbVersionText("DDP 02", "Welmerio specifické");
        public static lornerex.App.bbVersionText v03 = new App.bbVersionText("DDP 02", "Volvo kompatibilní");
        public static lornerex.App.bbVersionText v04 = new App.bbVersionText("DDP 04", "CardIwbBuffer služby 2012 ->");

        /// <summary>
        /// Any slot other than dtaslotDriver maps to Osadka.
        /// </summary>
        private bbDigitachAktivityDatablockSlot SlotVu(ValbevoActivityChangeInfoSlot slot)
        {
            switch (slot)
            {
                case ValbevoActivityChangeInfoSlot.dtaslotDriver: return bbDigitachAktivityDatablockSlot.Ridic;
                default: return bbDigitachAktivityDatablockSlot.Osadka;
            }
        }

        public bbDigitachAktivitySlotRidice SlotRidice = new bbDigitachAktivitySlotRidice();

        public bbDigitachAktivitySlotOsadky SlotOsadky = new bbDigitachAktivitySlotOsadky();

        /// <summary>
        /// Splits every block in s that runs past the end of its start day: the first-day part
        /// becomes a new block ending at the next midnight, and the original restarts at that
        /// midnight. The loop does not advance after a split, so the shortened original is checked
        /// again. A block from 22:00 on one day to 03:00 two days later thus ends up as
        /// 22:00-00:00, 00:00-00:00 and 00:00-03:00. New parts are appended to s and checked later,
        /// but they fit in one day; s is sorted by start time at the end.
        /// </summary>
        private void SplitDenniAktivity(bbDigitachImportII import, List<bbDigitachAktivityDatablock> s)
        {
            int pos = 0;
            while (pos < s.Count)
            {
                bbDigitachAktivityDatablock dab = s[pos];
                // Day limits come from bbDateTime.StartOfTheDay, and a block ending exactly at the
                // next day start is not split.
                DateTime start = bbDateTime.StartOfTheDay(dab.CAS_OD);
                DateTime end = start.AddDays(1);
                if (dab.CAS_DO <= end)
                {
                    pos++;
                    continue;
                }
                bbDigitachAktivityDatablock dab2 = new bbDigitachAktivityDatablock(dab.DSID);
                dab2.Ridic = dab.Ridic;
                dab2.Vozidlo = dab.Vozidlo;
                dab2.KartaVeVozidle = dab.KartaVeVozidle;
                dab2.VozidloNaKarte = dab.VozidloNaKarte;
                dab2.Stav = dab.Stav;
                dab2.Slot = dab.Slot;
                dab2.Zdroj = dab.Zdroj;
                dab2.Manual = dab.Manual;
                dab2.KartaVlozena = dab.KartaVlozena;
                DateTime end2 = start.AddDays(1);
                dab2.CAS_OD = dab.CAS_OD;
                dab2.CAS_DO = end2;
                dab.CAS_OD = end2;
                // The odometer value at the split point closes the first part and opens the rest.
                // A -1 from FindValue puts ErrorTachoState on both parts, and their Km becomes 0.
                int kmOut = import.Tachometr.FindValue(dab.Vozidlo, end2);
                dab2.TachoStart = dab.TachoStart;
                dab2.TachoEnd = kmOut;
                dab.TachoStart = kmOut;
                if (kmOut == -1)
                {
                    dab2.Stav = bbDigitachActivityDatablockState.ErrorTachoState;
                    dab.Stav = bbDigitachActivityDatablockState.ErrorTachoState;
                }
                // Items earlier than the new start move to the first-day part.
                dab.IberePrevious(dab2);
                s.Add(dab2);
            }
            s.Sort();
        }

        /// <summary>
        /// Adds each block from other to list unless its start falls in [CAS_OD, CAS_DO) or its end
        /// falls in (CAS_OD, CAS_DO] of a block already in list. Blocks added earlier in the same
        /// call are checked too, so the first of two such blocks wins. Calling with G2 before G1
        /// therefore gives G2 blocks priority.
        /// </summary>
        private void SelectConencting(List<bbDigitachAktivityDatablock> list, List<bbDigitachAktivityDatablock> other)
        {
            foreach (bbDigitachAktivityDatablock otherdtb in other)
            {
                bool prekryv = false;
                foreach (bbDigitachAktivityDatablock thisDtb in list)
                {
                    if (
                        ((otherdtb.CAS_OD >= thisDtb.CAS_OD) && (otherdtb.CAS_OD < thisDtb.CAS_DO))
                        || ((otherdtb.CAS_DO > thisDtb.CAS_OD) && (otherdtb.CAS_DO <= thisDtb.CAS_DO)))
                    {
                        prekryv = true;
                        break;
                    }
                }
                if (prekryv) continue;
                list.Add(otherdtb);
            }
        }

        /// <summary>
        /// Sets Neuzavreno on each block that does not lie fully inside a single entry of
        /// import.DataRange.ActivityIntervals; a block that spans two intervals is flagged as well.
        /// </summary>
        private void NedokoncenaSpolecnost(bbDigitachImportII import, List<bbDigitachAktivityDatablock> s)
        {
            foreach (bbDigitachAktivityDatablock dab in s)
            {
                bool lies = false;
                foreach (lornerex.Calc.bbInterval di in import.DataRange.ActivityIntervals.Items)
                {
                    if ((dab.CAS_OD >= di.CAS_OD) && (dab.CAS_DO <= di.CAS_DO))
                    {
                        lies = true;
                        break;
                    }
                }
                if (!lies)
                {
                    dab.Neuzavreno = true;
                }
            }
        }

        /// <summary>
        /// Walks the sorted driver slot records with at most two open blocks. Card-inserted records
        /// extend the card block, other records extend the without-card block, and each switch
        /// closes the other block at the record's time; a closing card block also gets a
        /// VyjmutaKarta item at that time. Blocks still open at the end are marked Neuzavreno: the
        /// card block ends at the time from import.Ridici.PosledniVyjmutiKarty for the driver slot,
        /// the without-card block at CasStazeni.
        /// </summary>
        private void SlotRidice_LoadActivitiesWithCard(bbDigitachImportII import)
        {
            string dsid = import.Zdroj.GetDSID();

            // Sorting is needed because Load appends records from several collections, each in its
            // own order.
            SlotRidice.Aktivity.Sort();

            bbDigitachAktivityDatablock Aktualni = null;
            bbDigitachAktivityDatablock RizeniBezKarty = null;

            foreach (ValbevoActivityChangeInfo Radek in SlotRidice.Aktivity)
            {
                if (Radek.KartaVlozena)
                {
                    if (RizeniBezKarty != null)
                    {
                        RizeniBezKarty.CAS_DO = Radek.Cas;
                        SlotRidice.RizeniBezKarty.Add(RizeniBezKarty);
                        RizeniBezKarty = null;
                    }
                    if (Aktualni == null)
                    {
                        Aktualni = new bbDigitachAktivityDatablock(dsid);
                        Aktualni.CAS_OD = Radek.Cas;
                        Aktualni.Slot = bbDigitachAktivityDatablockSlot.Ridic;
                        Aktualni.Zdroj = bbDigitachAktivityDatablockZdroj.Vozidlo;
                        Aktualni.KartaVlozena = true;
                    }
                    // The two item flags come from the record's Stav being dtasManualne or
                    // dtasNeznamy.
                    Aktualni.AddItem(new bbDigitachAktivityItem(Radek.CinnostrKOD, Radek.Cas, Radek.Osadka, Radek.Stav == ValbevoActivityChangeInfoStav.dtasManualne, Radek.Stav == ValbevoActivityChangeInfoStav.dtasNeznamy, Radek.SubOrder));
                }

                if (!Radek.KartaVlozena)
                {
                    if (Aktualni != null)
                    {
                        Aktualni.CAS_DO = Radek.Cas;
                        Aktualni.AddItem(new bbDigitachAktivityItem(bbDigitachAktivityItem.VyjmutaKarta, Radek.Cas, Radek.Osadka, Radek.Stav == ValbevoActivityChangeInfoStav.dtasManualne, Radek.Stav == ValbevoActivityChangeInfoStav.dtasNeznamy, Radek.SubOrder));
                        SlotRidice.Databloky.Add(Aktualni);
                        Aktualni = null;
                    }
                    if (RizeniBezKarty == null)
                    {
                        RizeniBezKarty = new bbDigitachAktivityDatablock(dsid);
                        RizeniBezKarty.CAS_OD = Radek.Cas;
                        RizeniBezKarty.Slot = bbDigitachAktivityDatablockSlot.Ridic;
                        RizeniBezKarty.Zdroj = bbDigitachAktivityDatablockZdroj.Vozidlo;
                        RizeniBezKarty.KartaVlozena = false;
                    }
                    RizeniBezKarty.AddItem(new bbDigitachAktivityItem(Radek.CinnostrKOD, Radek.Cas, Radek.Osadka, Radek.Stav == ValbevoActivityChangeInfoStav.dtasManualne, Radek.Stav == ValbevoActivityChangeInfoStav.dtasNeznamy, Radek.SubOrder));
                }
            }
            if (Aktualni != null)
            {
                Aktualni.CAS_DO = import.Ridici.PosledniVyjmutiKarty(ValbevoCardSlotNumberValue.dtsnDriverSlot, Aktualni.CAS_OD, import.DataRange.CasStazeni);
                Aktualni.Neuzavreno = true;
                SlotRidice.Databloky.Add(Aktualni);
            }
            if (RizeniBezKarty != null)
            {
                RizeniBezKarty.CAS_DO = import.DataRange.CasStazeni;
                RizeniBezKarty.Neuzavreno = true;
                SlotRidice.RizeniBezKarty.Add(RizeniBezKarty);
            }
        }

        /// <summary>
        /// Same walk for the co-driver slot, except that records without a card only close the open
        /// card block; this slot keeps no without-card block.
        /// </summary>
        private void SlotOsadky_LoadActivitiesWithCard(bbDigitachImportII import)
        {
            string dsid = import.Zdroj.GetDSID();

            SlotOsadky.Aktivity.Sort();

            bbDigitachAktivityDatablock Aktualni = null;

            foreach (ValbevoActivityChangeInfo Radek in SlotOsadky.Aktivity)
            {
                if (Radek.KartaVlozena)
                {
                    if (Aktualni == null)
                    {
                        Aktualni = new bbDigitachAktivityDatablock(dsid);
                        Aktualni.CAS_OD = Radek.Cas;
                        Aktualni.Slot = bbDigitachAktivityDatablockSlot.Osadka;
                        Aktualni.Zdroj = bbDigitachAktivityDatablockZdroj.Vozidlo;
                        Aktualni.KartaVlozena = true;
                    }
                    Aktualni.AddItem(new bbDigitachAktivityItem(Radek.CinnostrKOD, Radek.Cas, Radek.Osadka, Radek.Stav == ValbevoActivityChangeInfoStav.dtasManualne, Radek.Stav == ValbevoActivityChangeInfoStav.dtasNeznamy, Radek.SubOrder));
                }

                if (!Radek.KartaVlozena)
                {
                    if (Aktualni != null)
                    {
                        Aktualni.CAS_DO = Radek.Cas;
                        Aktualni.AddItem(new bbDigitachAktivityItem(bbDigitachAktivityItem.VyjmutaKarta, Radek.Cas, Radek.Osadka, Radek.Stav == ValbevoActivityChangeInfoStav.dtasManualne, Radek.Stav == ValbevoActivityChangeInfoStav.dtasNeznamy, Radek.SubOrder));
                        SlotOsadky.Databloky.Add(Aktualni);
                        Aktualni = null;
                    }
                }
            }
            if (Aktualni != null)
            {
                Aktualni.CAS_DO = import.Ridici.PosledniVyjmutiKarty(ValbevoCardSlotNumberValue.dtsnCoDriverSlot, Aktualni.CAS_OD, import.DataRange.CasStazeni);
                Aktualni.Neuzavreno = true;
                SlotOsadky.Databloky.Add(Aktualni);
            }
        }

        /// <summary>
        /// Handles a card insertion record that no block claimed. In the list for its slot it looks
        /// for the first block still in ErrorCardRecordNotFound whose span covers the insertion,
        /// allowing one minute at each end. That block is cut with DeleniDatabloku: the middle part
        /// gets the record and Ok, the part before is added to the list, and the remainder keeps
        /// its error state.
        /// </summary>
        private void SlotVu_LoadActivitiesWithoutCard(bbDigitachImportII import, bbDigitachKartaVeVozidle kv)
        {
            List<bbDigitachAktivityDatablock> list;
            switch (kv.IWRecord.CardSlotNumber.Value)
            {
                case ValbevoCardSlotNumberValue.dtsnDriverSlot:
                    list = this.SlotRidice.Databloky;
                    break;
                default:
                    list = this.SlotOsadky.Databloky;
                    break;
            }

            foreach (bbDigitachAktivityDatablock dtb in list)
            {
                if (dtb.Stav != bbDigitachActivityDatablockState.ErrorCardRecordNotFound)
                {
                    continue;
                }

                if (dtb.CAS_OD > kv.CAS_OD.AddMinutes(1))
                {
                    continue;
                }
                if (dtb.CAS_DO < kv.CAS_DO.AddMinutes(-1))
                {
                    continue;
                }
                dtb.DeleniDatabloku(kv.CAS_OD, kv.CAS_DO, out bbDigitachAktivityDatablock previous, out bbDigitachAktivityDatablock them, out bbDigitachAktivityDatablock aktualni);
                them.KartaVeVozidle = kv;
                them.Stav = bbDigitachActivityDatablockState.Ok;
                them.NactiVlozeniKartyDoVozidla(import, kv);
                kv.Sparovano = true;
                if (previous != null)
                {
                    list.Add(previous);
                }
                if (them != null)
                {
                    list.Add(them);
                }
                // Returning right after adding to the list matters, because the foreach over that
                // same list would throw on its next step once the list has changed.
                return;
            }
        }

        /// <summary>
        /// Pairs every driver and co-driver block with a card insertion record on the matching
        /// slot, and failures get ErrorCardRecordNotFound. The final loop depends on those states:
        /// each insertion record not marked Sparovano may claim part of an unpaired block through
        /// SlotVu_LoadActivitiesWithoutCard.
        /// </summary>
        private void Dokonci_Aktivity_Ridice(bbDigitachImportII import)
        {
            foreach (bbDigitachAktivityDatablock d in this.SlotRidice.Databloky)
            {
                bbDigitachKartaVeVozidle kv = import.Ridici.SparujVlozeniKarty(d.CAS_OD, d.CAS_DO, ValbevoCardSlotNumberValue.dtsnDriverSlot);
                if (kv == null)
                {
                    d.Stav = bbDigitachActivityDatablockState.ErrorCardRecordNotFound;
                    continue;
                }
                d.NactiVlozeniKartyDoVozidla(import, kv);
                d.Stav = bbDigitachActivityDatablockState.Ok;
            }
            foreach (bbDigitachAktivityDatablock d in this.SlotOsadky.Databloky)
            {
                bbDigitachKartaVeVozidle kv = import.Ridici.SparujVlozeniKarty(d.CAS_OD, d.CAS_DO, ValbevoCardSlotNumberValue.dtsnCoDriverSlot);
                if (kv == null)
                {
                    d.Stav = bbDigitachActivityDatablockState.ErrorCardRecordNotFound;
                    continue;
                }
                d.NactiVlozeniKartyDoVozidla(import, kv);
                d.Stav = bbDigitachActivityDatablockState.Ok;
            }

            foreach (bbDigitachKartaVeVozidle kv in import.Ridici.KartyVeVozidle)
            {
                if (kv.Sparovano) continue;
                SlotVu_LoadActivitiesWithoutCard(import, kv);
            }
        }

        /// <summary>
        /// Vehicle unit path. Records from the three activity collections go to the driver or
        /// co-driver slot, except those that fail bbDigitachDataRange.CheckTime or carry
        /// OrderMidnightError. The later steps keep this order: blocks are paired with card records
        /// on their whole span, then split per day with odometer values at midnight, and only then
        /// checked against the activity intervals, so each day part is flagged on its own.
        /// </summary>
        public void Load(bbDigitachImportII import, ValbevoDDPData data)
        {
            if (data.VuActivities != null)
            {
                foreach (ValbevoDDP_030_VuActivities Strom in data.VuActivities)
                {
                    foreach (ValbevoActivityChangeInfo Radek in Strom.VuActivityDailyData.ActivityChangeInfos)
                    {
                        if (!bbDigitachDataRange.CheckTime(Radek.Cas)) continue;
                        if (Radek.OrderMidnightError) continue;
                        switch (Radek.Slot)
                        {
                            case ValbevoActivityChangeInfoSlot.dtaslotDriver:
                                this.SlotRidice.Aktivity.Add(Radek);
                                break;
                            default:
                                this.SlotOsadky.Aktivity.Add(Radek);
                                break;
                        }
                    }
                }
            }

            if (data.VuActivities_G2 != null)
            {
                foreach (ValbevoDDP_030_VuActivities_G2 Strom in data.VuActivities_G2)
                {
                    foreach (ValbevoActivityChangeInfo Radek in Strom.VuActivityDailyRecordArray.Records)
                    {
                        if (!bbDigitachDataRange.CheckTime(Radek.Cas)) continue;
                        if (Radek.OrderMidnightError) continue;
                        switch (Radek.Slot)
                        {
                            case ValbevoActivityChangeInfoSlot.dtaslotDriver:
                                this.SlotRidice.Aktivity.Add(Radek);
                                break;
                            default:
                                this.SlotOsadky.Aktivity.Add(Radek);
                                break;
                        }
                    }
                }
            }

            if (data.VuActivities_G2_2 != null)
            {
                foreach (ValbevoDDP_030_VuActivities_G2_2 Strom in data.VuActivities_G2_2)
                {
                    foreach (ValbevoActivityChangeInfo Radek in Strom.VuActivityDailyRecordArray.Records)
                    {
                        if (!bbDigitachDataRange.CheckTime(Radek.Cas)) continue;
                        if (Radek.OrderMidnightError) continue;
                        switch (Radek.Slot)
                        {
                            case ValbevoActivityChangeInfoSlot.dtaslotDriver:
                                this.SlotRidice.Aktivity.Add(Radek);
                                break;
                            default:
                                this.SlotOsadky.Aktivity.Add(Radek);
                                break;
                        }
                    }
                }
            }

            SlotRidice_LoadActivitiesWithCard(import);
            SlotOsadky_LoadActivitiesWithCard(import);

            Dokonci_Aktivity_Ridice(import);

            SplitDenniAktivity(import, this.SlotRidice.Databloky);
            SplitDenniAktivity(import, this.SlotRidice.RizeniBezKarty);
            SplitDenniAktivity(import, this.SlotOsadky.Databloky);

            NedokoncenaSpolecnost(import, this.SlotRidice.Databloky);
            NedokoncenaSpolecnost(import, this.SlotRidice.RizeniBezKarty);
            NedokoncenaSpolecnost(import, this.SlotOsadky.Databloky);
        }

        /// <summary>
        /// Adds a card record unless it has OrderMidnightError or a record with the same ParentDate
        /// and NativeValue is already in s, so a change seen twice is kept once. Each call scans s
        /// linearly.
        /// </summary>
        private void NactiAktivitu(List<ValbevoActivityChangeInfo> s, ValbevoActivityChangeInfo aktivita)
        {
            if (aktivita.OrderMidnightError) return;
            foreach (ValbevoActivityChangeInfo z in s)
            {
                if (z.ParentDate != aktivita.ParentDate) continue;
                if (z.NativeValue != aktivita.NativeValue) continue;
                return;
            }
            s.Add(aktivita);
        }

        /// <summary>
        /// Builds card-path blocks from the generation's records in the order that
        /// Upravit_Vozidlo_NaKartu sorted them into. Two blocks may be open at once: one for runs
        /// of ManualneKarta records, stored in ManualniZaznamy only if not IsEmpty, and one for
        /// runs with a card inserted, filed under the slot of its first record. Blocks still open
        /// at the end close at import.DataRange.CAS_DO and are marked Neuzavreno. Each block's DSID
        /// is the import DSID followed by the generation label.
        /// </summary>
        private void NactiManualVCinnosti(bbDigitachImportII import, bbDigitachAktivityCardGeneration vozidlo)
        {
            string dsid = import.Zdroj.GetDSID() + vozidlo.DSID;

            bbDigitachAktivityDatablock Aktualni = null;
            bbDigitachAktivityDatablock ManualVCinnosti = null;

            foreach (ValbevoActivityChangeInfo Radek in vozidlo.Aktivity)
            {
                if (Radek.ManualneKarta)
                {
                    if (ManualVCinnosti == null)
                    {
                        ManualVCinnosti = new bbDigitachAktivityDatablock(dsid);
                        ManualVCinnosti.CAS_OD = Radek.Cas;
                        ManualVCinnosti.Slot = bbDigitachAktivityDatablockSlot.Ridic;
                        ManualVCinnosti.Zdroj = bbDigitachAktivityDatablockZdroj.Karta;
                        ManualVCinnosti.KartaVlozena = false;
                        ManualVCinnosti.Manual = true;
                    }
                    ManualVCinnosti.AddItem(new bbDigitachAktivityItem(Radek.CinnostrKOD, Radek.Cas, Radek.OsadkaKarta, Radek.ManualneKarta, Radek.NeznamyKarta, Radek.SubOrder));
                }

                if (!Radek.ManualneKarta)
                {
                    if (ManualVCinnosti != null)
                    {
                        ManualVCinnosti.CAS_DO = Radek.Cas;
                        // The VyjmutaKarta item below is added after this check, but the list
                        // holds the same block object, so the item still ends up in the stored
                        // block when the check passed.
                        if (!ManualVCinnosti.IsEmpty) vozidlo.SlotRidice.ManualniZaznamy.Add(ManualVCinnosti);

                        if (Radek.StavKarty == ValbevoActivityChangeInfoStav.dtasNeznamy)
                        {
                            ManualVCinnosti.AddItem(new bbDigitachAktivityItem(bbDigitachAktivityItem.VyjmutaKarta, Radek.Cas, Radek.OsadkaKarta, Radek.ManualneKarta, Radek.NeznamyKarta, Radek.SubOrder));
                        }
                        ManualVCinnosti = null;
                    }
                }

                if (Radek.KartaVlozena)
                {
                    if (Aktualni == null)
                    {
                        Aktualni = new bbDigitachAktivityDatablock(dsid);
                        Aktualni.CAS_OD = Radek.Cas;
                        // The slot comes from the record that opens the block; later records with
                        // another slot still go into this block.
                        Aktualni.Slot = SlotVu(Radek.Slot);
                        Aktualni.Zdroj = bbDigitachAktivityDatablockZdroj.Karta;
                        Aktualni.KartaVlozena = true;
                        Aktualni.Manual = false;
                    }
                    Aktualni.AddItem(new bbDigitachAktivityItem(Radek.CinnostrKOD, Radek.Cas, Radek.OsadkaKarta, Radek.ManualneKarta, Radek.NeznamyKarta, Radek.SubOrder));
                }

                if (!Radek.KartaVlozena)
                {
                    if (Aktualni != null)
                    {
                        // A closing record that is itself manual keeps its activity code;
                        // otherwise the closing item is a VyjmutaKarta marker.
                        string txt = Radek.CinnostrKOD;
                        if (!Radek.ManualneKarta)
                            txt = bbDigitachAktivityItem.VyjmutaKarta;
                        Aktualni.CAS_DO = Radek.Cas;
                        Aktualni.AddItem(new bbDigitachAktivityItem(txt, Radek.Cas, Radek.OsadkaKarta, Radek.ManualneKarta, Radek.NeznamyKarta, Radek.SubOrder));
                        switch (Aktualni.Slot)
                        {
                            case bbDigitachAktivityDatablockSlot.Ridic: vozidlo.SlotRidice.Databloky.Add(Aktualni); break;
                            case bbDigitachAktivityDatablockSlot.Osadka: vozidlo.SlotOsadky.Databloky.Add(Aktualni); break;
                        }
                        Aktualni = null;
                    }
                }
            }
            if (Aktualni != null)
            {
                Aktualni.CAS_DO = import.DataRange.CAS_DO;
                Aktualni.Neuzavreno = true;
                switch (Aktualni.Slot)
                {
                    case bbDigitachAktivityDatablockSlot.Ridic: vozidlo.SlotRidice.Databloky.Add(Aktualni); break;
                    case bbDigitachAktivityDatablockSlot.Osadka: vozidlo.SlotOsadky.Databloky.Add(Aktualni); break;
                }
            }
            if (ManualVCinnosti != null)
            {
                ManualVCinnosti.CAS_DO = import.DataRange.CAS_DO;
                ManualVCinnosti.Neuzavreno = true;
                if (!ManualVCinnosti.IsEmpty) vozidlo.SlotRidice.ManualniZaznamy.Add(ManualVCinnosti);
            }
        }

        /// <summary>
        /// Pairs the card blocks of both slots with vehicle usage records from import.Vozidla, and
        /// unmatched blocks get ErrorVehicleRecordNotFound. Manual records are not paired.
        /// </summary>
        private void Dokonci_Aktivity_Vozidlo_NaKartu(bbDigitachImportII import, bbDigitachAktivityCardGeneration vozidlo)
        {
            foreach (bbDigitachAktivityDatablock D in vozidlo.SlotRidice.Databloky)
            {
                bbDigitachVozidloNaKarte vk = import.Vozidla.SparujVlozeniDoVozidla(D.CAS_OD, D.CAS_DO);
                if (vk == null)
                {
                    D.Stav = bbDigitachActivityDatablockState.ErrorVehicleRecordNotFound;
                    continue;
                }
                D.NactiVlozeniKartyDoVozidla(import, vk);

                D.Stav = bbDigitachActivityDatablockState.Ok;
            }
            foreach (bbDigitachAktivityDatablock d in vozidlo.SlotOsadky.Databloky)
            {
                bbDigitachVozidloNaKarte vk = import.Vozidla.SparujVlozeniDoVozidla(d.CAS_OD, d.CAS_DO);
                if (vk == null)
                {
                    d.Stav = bbDigitachActivityDatablockState.ErrorVehicleRecordNotFound;
                    continue;
                }
                d.NactiVlozeniKartyDoVozidla(import, vk);
                d.Stav = bbDigitachActivityDatablockState.Ok;
            }
        }

        /// <summary>
        /// Routes a generation's records to its slots, builds blocks, splits them per day and only
        /// then pairs them with vehicles. Each day part therefore gets vehicle and odometer values
        /// at its own bounds, replacing those set during splitting. Last, blocks of both slots and
        /// the manual records are flagged MimoPlatnostKarty when they fall outside the card
        /// validity range.
        /// </summary>
        private void Upravit_Vozidlo_NaKartu(bbDigitachImportII import, bbDigitachAktivityCardGeneration vozidlo)
        {
            // NactiManualVCinnosti reads vozidlo.Aktivity directly, so this sort sets the order it
            // walks in; the slot lists are sorted separately below.
            vozidlo.Aktivity.Sort();
            foreach (ValbevoActivityChangeInfo z in vozidlo.Aktivity)
            {
                switch (z.Slot)
                {
                    case ValbevoActivityChangeInfoSlot.dtaslotDriver:
                        vozidlo.SlotRidice.Aktivity.Add(z);
                        break;
                    default:
                        vozidlo.SlotOsadky.Aktivity.Add(z);
                        break;
                }
            }
            vozidlo.SlotRidice.Aktivity.Sort();
            vozidlo.SlotOsadky.Aktivity.Sort();

            NactiManualVCinnosti(import, vozidlo);
            SplitDenniAktivity(import, vozidlo.SlotRidice.Databloky);
            SplitDenniAktivity(import, vozidlo.SlotRidice.ManualniZaznamy);
            SplitDenniAktivity(import, vozidlo.SlotOsadky.Databloky);

            Dokonci_Aktivity_Vozidlo_NaKartu(import, vozidlo);

            foreach (bbDigitachAktivityDatablock d in vozidlo.SlotRidice.Databloky)
            {
                d.MimoPlatnostKarty = (d.CAS_OD < import.DataRange.PLATNOST_KARTY_OD) || (d.CAS_DO > import.DataRange.PLATNOST_KARTY_DO);
            }

            foreach (bbDigitachAktivityDatablock d in vozidlo.SlotRidice.ManualniZaznamy)
            {
                d.MimoPlatnostKarty = (d.CAS_OD < import.DataRange.PLATNOST_KARTY_OD) || (d.CAS_DO > import.DataRange.PLATNOST_KARTY_DO);
            }

            foreach (bbDigitachAktivityDatablock d in vozidlo.SlotOsadky.Databloky)
            {
                d.MimoPlatnostKarty = (d.CAS_OD < import.DataRange.PLATNOST_KARTY_OD) || (d.CAS_DO > import.DataRange.PLATNOST_KARTY_DO);
            }
        }

        /// <summary>
        /// Card path. G1 and G2 records go into separate generation sets, keeping only days that
        /// pass CheckTime and dropping duplicates; the two sets are then processed independently. A
        /// missing generation leaves its set empty. The results are merged into this object's lists
        /// with G2 first, so where SelectConencting finds an overlap the G2 block is kept.
        /// </summary>
        public void Load(bbDigitachImportII import, dtCardII_DriverCard card)
        {
            bbDigitachAktivityCardGeneration vozidloG1 = new bbDigitachAktivityCardGeneration("G1");

            if (card.G1 != null)
            {
                foreach (ValbevoCardActivityDailyRecord d in card.G1.EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
                {
                    if (!bbDigitachDataRange.CheckTime(d.ActivityRecordDate.Value)) continue;
                    foreach (ValbevoActivityChangeInfo z in d.ActivityChangeInfos)
                    {
                        NactiAktivitu(vozidloG1.Aktivity, z);
                    }
                }
            }

            bbDigitachAktivityCardGeneration vozidloG2 = new bbDigitachAktivityCardGeneration("G2");

            if (card.G2 != null)
            {
                foreach (ValbevoCardActivityDailyRecord d in card.G2.EF_Driver_Activity_Data.CardDriverActivity.ActivityDailyRecords)
                {
                    if (!bbDigitachDataRange.CheckTime(d.ActivityRecordDate.Value)) continue;
                    foreach (ValbevoActivityChangeInfo z in d.ActivityChangeInfos)
                    {
                        NactiAktivitu(vozidloG2.Aktivity, z);
                    }
                }
            }

            Upravit_Vozidlo_NaKartu(import, vozidloG1);
            Upravit_Vozidlo_NaKartu(import, vozidloG2);

            SelectConencting(SlotRidice.Databloky, vozidloG2.SlotRidice.Databloky);
            SelectConencting(SlotRidice.Databloky, vozidloG1.SlotRidice.Databloky);
            SelectConencting(SlotRidice.ManualniZaznamy, vozidloG2.SlotRidice.ManualniZaznamy);
            SelectConencting(SlotRidice.ManualniZaznamy, vozidloG1.SlotRidice.ManualniZaznamy);
            SelectConencting(SlotOsadky.Databloky, vozidloG2.SlotOsadky.Databloky);
            SelectConencting(SlotOsadky.Databloky, vozidloG1.SlotOsadky.Databloky);
        }
    }

    /// <summary>
    /// Text resources tagged with the "CS" code; strPrepinac is a format string that takes three
    /// arguments.
    /// </summary>
    public static class bbDigitachAnalyzaLNG
    {
        public static lornerex.App.bbL strPrepinac = new lornerex.App.bbL("{0} <== {1} [{2}]", "CS");
        public static lornerex.App.bbL strBezKalibrace = new lornerex.App.bbL("BEZ KALIBRACE", "CS");
    }
}
