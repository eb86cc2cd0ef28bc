/*
 * Collects inspection data for drivers, vehicles and control cards, and turns database rows or
 * single imports into models that can be displayed. bbDataIVRidicStats works out a driver's
 * covered intervals and error intervals over roughly the last year, and writes them to bytes and
 * reads them back through a keyed stream. bbDataIVVozidlo sorts vehicle and card imports into two
 * slots of datablocks. An overlap rule in bbDataIVVozidloDatablocks chooses which datablock wins.
 * Once every import is merged, the slot activities are rebuilt. bbDataIV holds driver, vehicle and
 * control-card entries, finds them by key, and sends each import to the matching entry by its
 * source type.
 */
using lornerex.App;
using lornerex.Calc;
using lornerex.DBII;
using lornerex.Extensions;
using lornerex.IO;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using System;
using System.Collections.Generic;
using System.IO;

namespace lornerex.Welmerio.Data
{
    /// <summary>
    /// Per-driver summary: a time window, the last card download, merged covered intervals, and
    /// error intervals with their count. It is filled either by Build from the database or by Load
    /// from bytes that Save produced.
    /// </summary>
    public class bbDataIVRidicStats
    {
        #region Properties

        long _ID_RIDICI = 0;

        public long ID_RIDICI
        {
            get { return _ID_RIDICI; }
            set { _ID_RIDICI = value; }
        }

        DateTime _CAS_OD = DateTime.MinValue;

        public DateTime CAS_OD
        {
            get { return _CAS_OD; }
            private set { _CAS_OD = value; }
        }

        DateTime _CAS_DO = DateTime.MinValue;

        public DateTime CAS_DO
        {
            get { return _CAS_DO; }
            private set { _CAS_DO = value; }
        }

        DateTime _LAST_CARD_DOWNLOAD = DateTime.MinValue;

        public DateTime LAST_CARD_DOWNLOAD
        {
            get { return _LAST_CARD_DOWNLOAD; }
            private set { _LAST_CARD_DOWNLOAD = value; }
        }
        int _ERRORS = 0;

        public int ERRORS
        {
            get { return _ERRORS; }
            private set { _ERRORS = value; }
        }

        /// <summary>
        /// Starts out empty, so Save on an instance that was never built or loaded writes empty
        /// interval blocks.
        /// </summary>
        bbIntervals _DobyDolozene = new bbIntervals();

        public bbIntervals DobyDolozene
        {
            get { return _DobyDolozene; }
            private set { _DobyDolozene = value; }
        }
        bbIntervals _Poruseni = new bbIntervals();

        public bbIntervals Poruseni
        {
            get { return _Poruseni; }
            private set { _Poruseni = value; }
        }
        #endregion
        /// <summary>
        /// Replaces the collection rather than adding to it, then adds one interval for each merged
        /// datablock of the loaded driver.
        /// </summary>
        private void LoadDobyDolozene(bbDataIVRidic ridic)
        {
            DobyDolozene = new bbIntervals();
            foreach (bbDataIVDatablockII item in ridic.DatablocksII.Sloucene)
            {
                DobyDolozene.AddInterval(new bbInterval(item.CAS_OD, item.CAS_DO));
            }
        }

        /// <summary>
        /// ERRORS counts the flagged messages, not the intervals that result, and both are reset
        /// first so the method can be called again.
        /// </summary>
        private void LoadPoruseni(bbDataIVRidic ridic)
        {
            Poruseni = new bbIntervals();
            ERRORS = 0;
            foreach (AetrMessage item in ridic.Aetr.Messages)
            {
                if (item.Error)
                {
                    Poruseni.AddInterval(new bbInterval(item.CAS_OD, item.CAS_DO));
                    ERRORS++;
                }
            }
        }

        /// <summary>
        /// Nacteni z DB
        /// </summary>
        public void Build(bbDBCommander cmd, long ID_RIDICI)
        {
            // Build does not read the id back later; it is kept only for the caller, because Save
            // and Load never write or read it.
            this.ID_RIDICI = ID_RIDICI;
            // The window ends at the start of tomorrow, local time. For a run at 14:30 on day D,
            // CAS_DO is day D+1 at 00:00 and CAS_OD is day D a year earlier at 00:00, both
            // converted to UTC, so the window covers one year plus the current day.
            DateTime dt = DateTime.Now.StartOfTheDay();
            dt = dt.AddDays(1);
            CAS_DO = dt.ToUniversalTime();
            
            dt = DateTime.Now.StartOfTheDay();
            dt = dt.AddYears(-1);
            CAS_OD = dt.ToUniversalTime();
            
            bbDataIVRidic b = new bbDataIVRidic();
            // Both derived collections come from this loaded object, so the load has to finish
            // before LoadDobyDolozene and LoadPoruseni run.
            b.Load(cmd, CAS_OD, CAS_DO, ID_RIDICI, 0L);
            LAST_CARD_DOWNLOAD = b.LAST_CARD_DOWNLOAD;

            LoadDobyDolozene(b);
            LoadPoruseni(b);
        }
        #region Save and Load
        /// <summary>
        /// Key names shared by Save and Load; renaming any of them makes bytes saved earlier
        /// unreadable by the other side.
        /// </summary>
        private const string klIVRIDICSTATS = "IVRIDICSTATS";
        private const string klCAS_OD = "CAS_OD";
        private const string klCAS_DO = "CAS_DO";
        private const string klLAST_CARD_DOWNLOAD = "LAST_CARD_DOWNLOAD";
        private const string klERRORS = "ERRORS";

        private const string klDOBY_DOLOZENE = "DOBY_DOLOZENE";
        private const string klPORUSENI = "PORUSENI";

        /// <summary>
        /// Used both as the name of the nested block and as the marker that starts each interval
        /// inside it.
        /// </summary>
        private const string klInterval = "Interval";

        /// <summary>
        /// Writes a nested block in which each interval is a bare Interval key followed by CAS_OD
        /// and CAS_DO. Read depends on exactly this order to know where a new interval starts.
        /// </summary>
        private void Write(bbKeyStream bis, bbIntervals dobyDolozene)
        {
            bis.WriteBegin(klInterval);
            foreach (bbInterval item in dobyDolozene.Items)
            {
                bis.Write(klInterval);
                bis.Write(klCAS_OD, item.CAS_OD);
                bis.Write(klCAS_DO, item.CAS_DO);
            }
            bis.WriteEnd(klInterval);
        }

        /// <summary>
        /// Appends to the given collection without clearing it; Load hands in fresh collections so
        /// that reloading does not duplicate intervals.
        /// </summary>
        private void Read(bbKeyStream bis, bbIntervals dobyDolozene)
        {
            {
                bbInterval interval = null;
                // The captured variable always points at the interval created last, so each CAS_OD
                // or CAS_DO record fills the interval opened by the Interval marker that came just
                // before it.
                Action<bbKeyRecord> action = delegate (bbKeyRecord rec)
                {
                    if (rec.Key == klInterval)
                    {
                        interval = new bbInterval();
                        dobyDolozene.Items.Add(interval);
                    }
                    if (rec.Key == klCAS_OD)
                    {
                        interval.CAS_OD = rec.Value.AsDateTime;
                    }
                    if (rec.Key == klCAS_DO)
                    {
                        interval.CAS_DO = rec.Value.AsDateTime;
                    }
                };
                // Runs inside the outer Load callback, while the stream sits just after the
                // DOBY_DOLOZENE or PORUSENI key. It reads the whole nested block before the outer
                // block continues.
                bis.ReadBegin(klInterval);
                bis.ReadBlock(klInterval, action);
            }
        }

        /// <summary>
        /// Resets both interval collections, then reads the IVRIDICSTATS block. Keys that are
        /// missing leave their properties unchanged, and ID_RIDICI is never touched.
        /// </summary>
        public void Load(byte[] data)
        {
            DobyDolozene = new bbIntervals();
            Poruseni = new bbIntervals();
            using (MemoryStream ms = new MemoryStream(data))
            {
                bbKeyStream bis = new bbKeyStream(ms);
                bis.ReadBegin(klIVRIDICSTATS);
                Action<bbKeyRecord> action = delegate (bbKeyRecord rec)
                {
                    if (rec.Key == klCAS_OD)
                    {
                        CAS_OD = rec.Value.AsDateTime;
                    }
                    if (rec.Key == klCAS_DO)
                    {
                        CAS_DO = rec.Value.AsDateTime;
                    }
                    if (rec.Key == klLAST_CARD_DOWNLOAD)
                    {
                        LAST_CARD_DOWNLOAD = rec.Value.AsDateTime;
                    }
                    if (rec.Key == klERRORS)
                    {
                        ERRORS = rec.Value.AsInt32;
                    }
                    // Save writes the nested interval block straight after this key, so Read has
                    // to consume it from the same stream right here.
                    if (rec.Key == klDOBY_DOLOZENE )
                    {
                        Read(bis, DobyDolozene);
                    }
                    if (rec.Key == klPORUSENI)
                    {
                        Read(bis, Poruseni);
                    }
                };
                bis.ReadBlock(klIVRIDICSTATS, action);
            }

        }

        /// <summary>
        /// Writes the scalar values first. After that, each collection is a bare key followed by
        /// its nested interval block, which is the layout Load expects.
        /// </summary>
        public byte[] Save()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bbKeyStream bis = new bbKeyStream(ms);
                bis.WriteBegin(klIVRIDICSTATS);
                bis.Write(klCAS_OD, CAS_OD);
                bis.Write(klCAS_DO, CAS_DO);
                bis.Write(klLAST_CARD_DOWNLOAD, LAST_CARD_DOWNLOAD);
                bis.Write(klERRORS, ERRORS);
                bis.Write(klDOBY_DOLOZENE);
                Write(bis, DobyDolozene);
                bis.Write(klPORUSENI);
                Write(bis, Poruseni);
                bis.WriteEnd(klIVRIDICSTATS);
                return ms.ToArray();
            }
        }
        #endregion

    }
    /// <summary>
    /// Datablocks for one slot. As long as Items changes only through AddDatablock, no two items
    /// overlap as judged by bbDataIVInterval.PrekryvajiSe.
    /// </summary>
    public class bbDataIVVozidloDatablocks
    {
        #region Properties
        /// <summary>
        /// Databloky v poradi zdrojovych karet
        /// </summary>
        public List<Digitach.bbDigitachAktivityDatablock> Items = new List<Digitach.bbDigitachAktivityDatablock>();
        #endregion

        /// <summary>
        /// Linear scan that returns the first item in list order whose range overlaps the given
        /// one, or null if none does.
        /// </summary>
        public Digitach.bbDigitachAktivityDatablock Find(DateTime CAS_OD, DateTime CAS_DO)
        {
            foreach (Digitach.bbDigitachAktivityDatablock item in Items)
            {
                if (bbDataIVInterval.PrekryvajiSe(CAS_OD, CAS_DO, item.CAS_OD, item.CAS_DO))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Settles each overlap between the new block and an existing one, in this order: vehicle
        /// source beats card source, a closed block beats an unclosed one, a higher Count beats a
        /// lower one, and on a tie the existing block stays. If the new block loses even one
        /// comparison it is dropped. For example, a vehicle block that overlaps two card blocks
        /// removes the first, Find then returns the second, which is also removed, and the new
        /// block is added.
        /// </summary>
        public void AddDatablock(Digitach.bbDigitachAktivityDatablock dbl)
        {
            for (Digitach.bbDigitachAktivityDatablock old = Find(dbl.CAS_OD, dbl.CAS_DO); old != null; old = Find(dbl.CAS_OD, dbl.CAS_DO))
            {
                // When one rule removes the old block, the rules after it are skipped and the loop
                // searches again for any other overlapping item.
                bool replaced = false;

                if (!replaced)
                {
                    if (old.Zdroj == Digitach.bbDigitachAktivityDatablockZdroj.Karta && dbl.Zdroj == Digitach.bbDigitachAktivityDatablockZdroj.Vozidlo)
                    {
                        Items.Remove(old);
                        replaced = true;
                    }
                }
                if (!replaced)
                {
                    if (old.Zdroj == Digitach.bbDigitachAktivityDatablockZdroj.Vozidlo && dbl.Zdroj == Digitach.bbDigitachAktivityDatablockZdroj.Karta)
                    {
                        return;
                    }
                }
                if (!replaced)
                {
                    if (old.Neuzavreno == true && dbl.Neuzavreno == false)
                    {
                        Items.Remove(old);
                        replaced = true;
                    }
                }
                if (!replaced)
                {
                    // Reached only when both blocks come from the same source, or when an earlier
                    // source rule did not apply, and the old block was not left unclosed against a
                    // closed one. An unclosed new block then never displaces anything.
                    if (dbl.Neuzavreno == true)
                    {
                        return;
                    }
                }
                if (!replaced)
                {
                    if (old.Count < dbl.Count)
                    {
                        Items.Remove(old);
                        replaced = true;
                    }
                }
                if (!replaced)
                {
                    if (dbl.Count < old.Count)
                    {
                        return;
                    }
                }
                // Counts are equal here, so the existing block is kept and the new one is
                // discarded.
                if (!replaced)
                {
                    return;
                }
            }
            // Reached only once no overlapping item is left.
            Items.Add(dbl);
        }
    }
    /// <summary>
    /// One slot of a vehicle: the collected datablocks and the activity list built from them.
    /// </summary>
    public class bbDataIVVozidloSlot
    {
        #region Properties

        public AetrItems Aktivity = new AetrItems();

        /// <summary>
        /// Datalocky s aktivitami ve slotu
        /// </summary>
        public bbDataIVVozidloDatablocks Datablocks = new bbDataIVVozidloDatablocks();
        #endregion
        /// <summary>
        /// Rebuilds Aktivity from scratch, tagging each item with the CAS_OD of its datablock and
        /// preparing the list once after every add. It must run after the datablocks are final,
        /// which is why LoadProcessing is the last step of both vehicle Load methods.
        /// </summary>
        public void LoadActivities()
        {
            this.Aktivity.Clear();
            foreach (Digitach.bbDigitachAktivityDatablock item in this.Datablocks.Items)
            {
                foreach (Digitach.bbDigitachAktivityItem dBLitem in item.Items)
                {
                    Aktivity.Add(dBLitem.Cas, item.CAS_OD, dBLitem.Typ, dBLitem.Osadka, dBLitem.Manual, dBLitem.Neznama, dBLitem.Km, false);
                }
            }
            this.Aktivity.Prepare(true);
        }
    }
    /// <summary>
    /// Insertion records, kept unique by Typ, CAS_OD and CAS_DO.
    /// </summary>
    public class bbDataIVVozidloDoklady
    {
        #region Properties
        /// <summary>
        /// Analazyzovane doklady o vlozeni
        /// </summary>
        public List<Digitach.bbDigitachDoklad> Items = new List<Digitach.bbDigitachDoklad>();
        #endregion

        /// <summary>
        /// Two records that match on those three fields count as the same record, even if their
        /// other fields differ.
        /// </summary>
        public bool Exists(Digitach.bbDigitachDoklad another)
        {
            foreach (Digitach.bbDigitachDoklad item in Items)
            {
                if (item.Typ == another.Typ && item.CAS_OD == another.CAS_OD && item.CAS_DO == another.CAS_DO)
                {
                    return true;
                }
            }
            return false;
        }

        public void Add(Digitach.bbDigitachDoklad doklad)
        {
            if (Exists(doklad) == false)
            {
                Items.Add(doklad);
            }
        }
    }
    public class bbDataIVVozidloAnalyza
    {
        #region Properties
        public Classes.bbMessages<Digitach.bbDigitachMessage> Messages = new Classes.bbMessages<Digitach.bbDigitachMessage>();

        /// <summary>
        /// Analyza z ohledu vice karet ve slotu
        /// </summary>
        public Digitach.bbDigitachAnalyzaItems SlotRidice = new Digitach.bbDigitachAnalyzaItems();

        public Digitach.bbDigitachAnalyzaItems SlotOsadky = new Digitach.bbDigitachAnalyzaItems();
        #endregion
    }
    /// <summary>
    /// Data pro zobrazeni Vozidla včetně karet
    /// </summary>
    public class bbDataIVVozidlo
    {
        /// <summary>
        /// pokud se nic neimportovalo / nenasla se zadne OD
        /// </summary>
        public bool Printable = true;

        #region Properties

        /// <summary>
        /// Replaced in Load; Merge and MergeKarta compare imports against its SPZ and VYRCISVIN.
        /// </summary>
        public Objects.bbVOZIDLO Vozidlo = new Objects.bbVOZIDLO();

        /// <summary>
        /// OD 
        /// </summary>
        public DateTime CAS_OD = DateTime.MinValue;

        /// <summary>
        /// DO
        /// </summary>
        public DateTime CAS_DO = DateTime.MinValue;

        public long ID_KONTROLA;

        /// <summary>
        /// Odkdy se mohou vypocitat zmeny stavu
        /// </summary>
        public DateTime CAS_OD_ADD
        {
            // Widens the start by DataAddMonths when CAS_OD is later than the fixed threshold, and
            // gives MinValue otherwise. With 2 months, a CAS_OD in mid-May gives mid-March.
            get
            {
                if (CAS_OD > new DateTime(2000, 01, 01))
                {
                    return CAS_OD.AddMonths(-DataAddMonths);
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }
        /// <summary>
        /// Dokdy se mohou vypocitat zmeny stavu
        /// </summary>
        public DateTime CAS_DO_ADD
        {
            // Same as CAS_OD_ADD but pushed forward: with 2 months, a CAS_DO in mid-May gives
            // mid-July.
            get
            {
                if (CAS_DO > new DateTime(2000, 01, 01))
                {
                    return CAS_DO.AddMonths(DataAddMonths);
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Read on every access of CAS_OD_ADD and CAS_DO_ADD; changing it after merging does not
        /// filter the blocks already collected again.
        /// </summary>
        public int DataAddMonths = 2;

        /// <summary>
        /// Intervaly, pro ktere existuje podkld
        /// </summary>
        public AetrIntervals DataMask = new AetrIntervals();

        /// <summary>
        /// Záznam o vlozeni a vynuti karet
        /// </summary>
        public bbDataIVVozidloDoklady Doklady = new bbDataIVVozidloDoklady();

        public bbDataIVVozidloAnalyza Analyza = new bbDataIVVozidloAnalyza();
        #endregion
        #region Slot
        public List<Digitach.bbDigitachImportII> VycteniVozidel = new List<Digitach.bbDigitachImportII>();
        public List<Digitach.bbDigitachImportII> VycteniKaret = new List<Digitach.bbDigitachImportII>();

        /// <summary>
        /// Driving intervals taken from the RIZENI items of datablocks recorded without a card.
        /// </summary>
        public AetrIntervals RizeniBezKarty = new AetrIntervals();

        public bbDataIVVozidloSlot SlotRidice = new bbDataIVVozidloSlot();
        public bbDataIVVozidloSlot SlotOsadky = new bbDataIVVozidloSlot();
        #endregion


        public List<Objects.bbDATABLOCK> Kotoucky = new List<Objects.bbDATABLOCK>();

        public bbDataIVUdalosti Udalosti = new bbDataIVUdalosti();
        public bbDataIVPoruchy Poruchy = new bbDataIVPoruchy();
        public bbDataIVPrekroceniRychlosti PrekroceniRychlosti = new bbDataIVPrekroceniRychlosti();
        public bbDataIVRychlosti Rychlosti = new bbDataIVRychlosti();

        public Digitach.bbDigitachPolohyVozidla Polohy = new Digitach.bbDigitachPolohyVozidla();

		public bbDataIVRidicSmeny Smeny = new bbDataIVRidicSmeny();
        public bbDataIVStaty Staty = new bbDataIVStaty();

        /// <summary>
        /// Both slots rebuild their activities from the datablocks merged so far.
        /// </summary>
        private void LoadProcessing()
        {
            SlotRidice.LoadActivities();
            SlotOsadky.LoadActivities();
        }

        /// <summary>
        /// Merges one vehicle import into this model; imports from any other source are ignored.
        /// </summary>
        private void Merge(Digitach.bbDigitachImportII import)
        {
            if (import.Zdroj.Typ != Digitach.bbDigitachImportIIZdroj.TypZdroje.Vozidlo)
            {
                return;
            }
            // Rejects the import only when both registration and VIN differ, so one matching
            // identifier is enough.
            if (import.Vozidlo.DBVozidlo.SPZ != Vozidlo.SPZ && import.Vozidlo.DBVozidlo.VYRCISVIN != Vozidlo.VYRCISVIN)
            {
                return;
            }
            VycteniVozidel.Add(import);
            // The mask takes the full range of the import, not clipped to the widened window.
            DataMask.AddInterval(new Welmerio.AetrIII.Libs.AetrInterval(import.DataRange.CAS_OD, import.DataRange.CAS_DO));

            //load to Analyza
            Analyza.Messages.Merge(import.Analyza.Messages);
            // Analysis items are merged against the widened window, so the data read here has to
            // be set before Merge is called.
            Analyza.SlotRidice.Merge(import.Analyza.Ridic, CAS_OD_ADD, CAS_DO_ADD);
            Analyza.SlotOsadky.Merge(import.Analyza.Osadka, CAS_OD_ADD, CAS_DO_ADD);

            // Only blocks that overlap the widened window are kept, and AddDatablock settles
            // overlaps with blocks from earlier imports.
            foreach (Digitach.bbDigitachAktivityDatablock item in import.Aktivity.SlotRidice.Databloky)
            {
                if (bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, item.CAS_OD, item.CAS_DO))
                {
                    SlotRidice.Datablocks.AddDatablock(item);
                }
            }
            foreach (Digitach.bbDigitachAktivityDatablock item in import.Aktivity.SlotRidice.RizeniBezKarty)
            {
                if (bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, item.CAS_OD, item.CAS_DO))
                {
                    SlotRidice.Datablocks.AddDatablock(item);
                }
            }
            // These driving intervals are added without the window check used for the datablocks
            // above.
            foreach (Digitach.bbDigitachAktivityDatablock item in import.Aktivity.SlotRidice.RizeniBezKarty)
            {
                foreach (Digitach.bbDigitachAktivityItem dbItem in item.Items)
                {
                    if (dbItem.Typ == Digitach.bbDigitachItemType.RIZENI)
                    {
                        RizeniBezKarty.AddInterval(new Welmerio.AetrIII.Libs.AetrInterval(dbItem.Cas, dbItem.CasDo));
                    }
                }
            }
            foreach (Digitach.bbDigitachAktivityDatablock item in import.Aktivity.SlotOsadky.Databloky)
            {
                if (bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, item.CAS_OD, item.CAS_DO))
                {
                    SlotOsadky.Datablocks.AddDatablock(item);
                }
            }

            // Events, insertion records, faults, overspeeds and positions are appended without any
            // window filtering; only Doklady removes duplicates.
            foreach (Digitach.bbDigitachEvent item in import.Udalosti.Items)
            {
                Udalosti.Add(item);
            }
            foreach (Digitach.bbDigitachDoklad item in import.Doklady.Items)
            {
                Doklady.Add(item);
            }
            foreach (Digitach.bbDigitachFault item in import.Poruchy.Items)
            {
                Poruchy.Add(item);
            }
            foreach (Digitach.bbDigitachOverspeed item in import.PrekroceniRychlosti.Items)
            {
                PrekroceniRychlosti.Add(item);
            }
            foreach (Digitach.bbDigitachPolohaVozidla item in import.PolohyVozidla.Items)
            {
                Polohy.Add(item);
            }
            // Sorted after every merge, so positions stay in order across several imports.
            if (this.Polohy.Items.Count > 1)
            {
                Polohy.Items.Sort();

            }
            // Each shift is stored with its state converted to a state code.
            foreach (Digitach.bbDigitachSmena smena in import.Smeny.Items)
            {
                this.Smeny.Add(smena.Cas, smena.Typ_STR, smena.Stat.ToStateCode());
            }
            Rychlosti.Add(import.Rychlosti);
        }


        /// <summary>
        /// Adds card datablocks that belong to this vehicle: it finds the vehicle on the card by
        /// registration, then keeps only blocks whose Vozidlo is that exact object. AddDatablock
        /// lets vehicle-sourced blocks win over these.
        /// </summary>
        private void MergeKarta(Digitach.bbDigitachImportII import)
        {
            if (import.Zdroj.Typ != Digitach.bbDigitachImportIIZdroj.TypZdroje.Karta)
            {
                return;
            }
            Digitach.bbDigitachVozidlo v = import.Vozidla.FindByRZ(Vozidlo.SPZ);
            if (v == null)
            {
                return;
            }
            foreach (Digitach.bbDigitachAktivityDatablock item in import.Aktivity.SlotRidice.Databloky)
            {
                if (Object.ReferenceEquals(item.Vozidlo, v))
                {
                    if (bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, item.CAS_OD, item.CAS_DO))
                    {
                        SlotRidice.Datablocks.AddDatablock(item);
                    }
                }
            }
            foreach (Digitach.bbDigitachAktivityDatablock item in import.Aktivity.SlotOsadky.Databloky)
            {
                if (Object.ReferenceEquals(item.Vozidlo, v))
                {
                    if (bbDataIVInterval.PrekryvajiSe(CAS_OD_ADD, CAS_DO_ADD, item.CAS_OD, item.CAS_DO))
                    {
                        SlotOsadky.Datablocks.AddDatablock(item);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the model from a single vehicle import. It prefers the database vehicle found by
        /// registration and web group, and falls back to the vehicle carried by the import.
        /// </summary>
        public void Load(bbDBCommander cmd, Digitach.bbDigitachImportII import, long ID_KONTROLA, long ID_WEBGROUP)
        {
            if (import.Zdroj.Typ != Digitach.bbDigitachImportIIZdroj.TypZdroje.Vozidlo)
            {
                throw new Exception(bbDataIVLNG.strVozidloNebyloNalezeno);
            }
            this.Vozidlo = Objects.bbVOZIDLO.LoadBySPZ(cmd, import.Vozidlo.DBVozidlo.SPZ, ID_WEBGROUP);
            if (this.Vozidlo == null)
            {
                this.Vozidlo = import.Vozidlo.DBVozidlo;
            }

            this.ID_KONTROLA = ID_KONTROLA;

            // Must come before Merge, because CAS_OD_ADD and CAS_DO_ADD are derived from these
            // values.
            this.CAS_OD = import.DataRange.CAS_OD;
            this.CAS_DO = import.DataRange.CAS_DO;

            Merge(import);

            // Runs after Merge because it reads the Smeny and Polohy that Merge has just filled.
            this.Staty.Load(this.Smeny, this.Polohy);

            this.LoadProcessing();
        }


        /// <summary>
        /// Builds the model from the database for a vehicle and time range; it throws when the
        /// vehicle id is not found.
        /// </summary>
        public void Load(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, long ID_VOZIDLA, long ID_KONTROLA, bool kartyAKotoucky = false)
        {
            this.Vozidlo = Objects.bbVOZIDLO.LoadByID(cmd, ID_VOZIDLA);
            if (this.Vozidlo == null)
            {
                throw new Exception(bbDataIVLNG.strVozidloNebyloNalezeno);
            }
            this.ID_KONTROLA = ID_KONTROLA;
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            #region	Load Karticky do ImportII
            // Card blocks and disc records are loaded first, only on request. Vehicle imports
            // follow, and AddDatablock still lets vehicle blocks replace overlapping card blocks.
            if (kartyAKotoucky == true)
            {
                foreach (Objects.bbDKEYDATA item in Objects.bbDKEYDATA.LoadVozidlaNaKartach(cmd, ID_VOZIDLA, ID_KONTROLA, CAS_OD, CAS_DO))
                {
                    MergeKarta(item.GetImportII());
                }
                // Disc records are queried over the widened window, while the card and vehicle
                // imports use the plain CAS_OD to CAS_DO range.
                foreach (Objects.bbDATABLOCK item in Objects.bbDATABLOCK.LoadVozidlo(cmd, CAS_OD_ADD, CAS_DO_ADD, this.Vozidlo.ID_VOZIDLA, ID_KONTROLA, "VU", "TA"))
                {
                    DataMask.AddInterval(new Welmerio.AetrIII.Libs.AetrInterval(item.CAS_OD, item.CAS_DO));
                    // Each record's data is loaded before it is kept, and its range is added to
                    // the mask.
                    item.Data.Load(cmd);
                    this.Kotoucky.Add(item);
                }
            }
            #endregion	Load Karticky do ImportII
            foreach (Objects.bbDKEYDATA item in Objects.bbDKEYDATA.LoadVozidla(cmd, ID_VOZIDLA, ID_KONTROLA, CAS_OD, CAS_DO))
            {
                Merge(item.GetImportII());
            }

            this.Staty.Load(this.Smeny, this.Polohy);

            this.LoadProcessing();
        }
        public static bbVersionText v00 = new bbVersionText("v00", "Podporuje .NET 4.0");

        public bbDataIVVozidlo() { }

    }
	/// <summary>
	/// Control-card data: records that are valid and unique by control time, taken from this card's
	/// imports.
	/// </summary>
	public class bbDataIVKKarta
    {
        DateTime CompareTime = DateTime.Now;

        #region Properties

        public Objects.bbKKARTY KKARTA;

        public string CHIPID = "";
        /// <summary>
        /// OD 
        /// </summary>
        public DateTime CAS_OD = DateTime.MinValue;

        /// <summary>
        /// DO
        /// </summary>
        public DateTime CAS_DO = DateTime.MinValue;

        public AetrIntervals DataMask = new AetrIntervals();

        public bbDataIVImports VycteniKaret = new bbDataIVImports();

        public List<Digitach.ValbevoControlCardActivityRecord> Records = new List<Digitach.ValbevoControlCardActivityRecord>();
        #endregion


        /// <summary>
        /// Inclusive on both fixed bounds; times outside them are treated as unset.
        /// </summary>
        private bool DateTimeIsValid(DateTime dt)
        {
            if (dt >= new DateTime(2000, 1, 1) && dt <= new DateTime(2100, 1, 1))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Matches on exact ControlTime equality and returns the first hit, or null.
        /// </summary>
        private Digitach.ValbevoControlCardActivityRecord FindRecord(DateTime dt)
        {
            foreach (Digitach.ValbevoControlCardActivityRecord item in Records)
            {
                if (item.ControlTime.Value == dt)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Drops records with an invalid or repeated control time, so the first record seen for a
        /// given time wins.
        /// </summary>
        private void Merge(Digitach.ValbevoControlCardActivityRecord item)
        {
            if (DateTimeIsValid(item.ControlTime.Value) == false)
            {
                return;
            }
            if (FindRecord(item.ControlTime.Value) != null)
            {
                return;
            }
            this.Records.Add(item);
        }

        /// <summary>
        /// Only first-generation control-card data with this card's CHIPID is merged. The list is
        /// sorted on every call, including calls that merge nothing.
        /// </summary>
        private void Merge(Digitach.bbDigitachImportII import)
        {
            if (import.Zdroj.DataKarty is Digitach.CardII.dtCardII_ControlCard_G1)
            {
                if (import.CHIPID != CHIPID)
                {
                    return;
                }
                VycteniKaret.Add(import);
                DataMask.AddInterval(new Welmerio.AetrIII.Libs.AetrInterval(import.DataRange.CAS_OD, import.DataRange.CAS_DO));

                Digitach.CardII.dtCardII_ControlCard_G1 data = import.Zdroj.DataKarty as Digitach.CardII.dtCardII_ControlCard_G1;
                foreach (Digitach.ValbevoControlCardActivityRecord item in data.EF_Controller_Activity_Data.ControlCardControlActivityData.ControlCardActivityRecords)
                {
                    this.Merge(item);
                }
            }
            Records.Sort();
        }


        /// <summary>
        /// Throws when the card id is unknown. CHIPID has to be set before merging because Merge
        /// filters imports by it.
        /// </summary>
        public void Load(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, long ID_KKARTY)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            KKARTA = Objects.bbKKARTY.LoadByID(cmd, ID_KKARTY);
            if (KKARTA == null)
            {
                throw new Exception(bbDataIVLNG.strKontrolniKartaNenalezena);
            }
            CHIPID = KKARTA.CIPID;
            foreach (Objects.bbDKEYDATA item in Objects.bbDKEYDATA.LoadKKarty(cmd, ID_KKARTY, CAS_OD, CAS_DO))
            {
                Merge(item.GetImportII());

            }
        }

        /// <summary>
        /// Accepts only control-card imports. If the chip is not in the database, a placeholder
        /// card with empty text fields is created.
        /// </summary>
        public void Load(bbDBCommander cmd, Digitach.bbDigitachImportII import)
        {
            if (import.Zdroj.Typ != Digitach.bbDigitachImportIIZdroj.TypZdroje.KontrolniKarta)
            {
                throw new Exception(bbDataIVLNG.strPouzeProKontrolniKartu);
            }
            this.KKARTA = Objects.bbKKARTY.LoadByCIPID(cmd, import.CHIPID);
            if (this.KKARTA == null)
            {
                this.KKARTA = new Objects.bbKKARTY();
                this.KKARTA.CIPID = import.CHIPID;
                this.KKARTA.CISLOKARTY = "";
                this.KKARTA.PRIJMENI = "";
                this.KKARTA.KORGAN = "";
            }
            this.CHIPID = import.CHIPID;
            this.CAS_OD = import.DataRange.CAS_OD;
            this.CAS_DO = import.DataRange.CAS_DO;
            DataMask.AddInterval(new Welmerio.AetrIII.Libs.AetrInterval(import.DataRange.CAS_OD, import.DataRange.CAS_DO));
            Merge(import);
        }
    }
    /// <summary>
    /// Holds the loaded drivers, vehicles and control cards, keyed by driver IDENT, vehicle SPZ and
    /// card CHIPID.
    /// </summary>
    public class bbDataIV
    {
        public List<bbDataIVRidic> Ridici = new List<bbDataIVRidic>();
        public List<bbDataIVVozidlo> Vozidla = new List<bbDataIVVozidlo>();
        public List<bbDataIVKKarta> KKarty = new List<bbDataIVKKarta>();

        /// <summary>
        /// Returns the first driver with this IDENT, or null.
        /// </summary>
        public bbDataIVRidic FindByRidic(string ident)
        {
            foreach (bbDataIVRidic row in Ridici)
            {
                if (row.Ridic.IDENT == ident)
                {
                    return row;
                }
            }
            return null;
        }

        public bbDataIVVozidlo FindByVozidlo(string rz)
        {
            foreach (bbDataIVVozidlo row in Vozidla)
            {
                if (row.Vozidlo.SPZ == rz)
                {
                    return row;
                }
            }
            return null;
        }

        public bbDataIVKKarta FindByChipID(string chipid)
        {
            foreach (bbDataIVKKarta row in KKarty)
            {
                if (row.CHIPID == chipid)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Sends the import to a driver, control-card or vehicle entry by its source type. If an
        /// entry with the same key already exists, the import is loaded into it instead of creating
        /// a second one. The entry is returned; any other source type throws, with the type name
        /// appended to the message.
        /// </summary>
        public object Load(bbDBCommander cmd, Digitach.bbDigitachImportII import, long ID_KONTROLA, long ID_WEBGROUP)
        {
            if (import.Zdroj.Typ == Digitach.bbDigitachImportIIZdroj.TypZdroje.Karta)
            {
                bbDataIVRidic dataRidice = FindByRidic(import.Ridic.DBRidic.IDENT);
                if (dataRidice == null)
                {
                    dataRidice = new bbDataIVRidic();
                    this.Ridici.Add(dataRidice);
                }
                dataRidice.Load(cmd, import, ID_KONTROLA, ID_WEBGROUP);
                return dataRidice;
            }
            else if (import.Zdroj.Typ == Digitach.bbDigitachImportIIZdroj.TypZdroje.KontrolniKarta)
            {
                bbDataIVKKarta kKarta = FindByChipID(import.CHIPID);
                if (kKarta == null)
                {
                    kKarta = new bbDataIVKKarta();
                    this.KKarty.Add(kKarta);
                }
                kKarta.Load(cmd, import);
                return kKarta;
            }
            else if (import.Zdroj.Typ == Digitach.bbDigitachImportIIZdroj.TypZdroje.Vozidlo)
            {
                bbDataIVVozidlo dataVozidla = FindByVozidlo(import.Vozidlo.DBVozidlo.SPZ);
                if (dataVozidla == null)
                {
                    dataVozidla = new bbDataIVVozidlo();
                    this.Vozidla.Add(dataVozidla);
                }
                dataVozidla.Load(cmd, import, ID_KONTROLA, ID_WEBGROUP);
                return dataVozidla;
            }
            else
            {
                throw new Exception(bbDataIVLNG.strImportNeloReprezentovanTypem + import.Zdroj.Typ.ToString());
            }
        }

        /// <summary>
        /// Replaces the first entry with the same CHIPID; the new object ends up at the end of the
        /// list.
        /// </summary>
        public void LoadKKarta(bbDataIVKKarta dataKarty)
        {
            bbDataIVKKarta old = FindByChipID(dataKarty.CHIPID);
            if (old != null)
            {
                this.KKarty.Remove(old);
            }
            this.KKarty.Add(dataKarty);
        }

        /// <summary>
        /// Same replace rule as LoadKKarta, keyed by driver IDENT.
        /// </summary>
        public void LoadRidic(bbDataIVRidic dataRidice)
        {
            bbDataIVRidic old = FindByRidic(dataRidice.Ridic.IDENT);
            if (old != null)
            {
                this.Ridici.Remove(old);
            }
            this.Ridici.Add(dataRidice);
        }
        /// <summary>
        /// Same replace rule, keyed by vehicle SPZ.
        /// </summary>
        public void LoadVozidlo(bbDataIVVozidlo dataVozidla)
        {
            bbDataIVVozidlo old = FindByVozidlo(dataVozidla.Vozidlo.SPZ);
            if (old != null)
            {
                this.Vozidla.Remove(old);
            }
            this.Vozidla.Add(dataVozidla);
        }

        /// <summary>
        /// Removes the object from whichever list matches its type; objects of any other type are
        /// ignored.
        /// </summary>
        public void Remove(object data)
        {
            if (data is bbDataIVRidic)
            {
                this.Ridici.Remove(data as bbDataIVRidic);
            }
            if (data is bbDataIVVozidlo)
            {
                this.Vozidla.Remove(data as bbDataIVVozidlo);
            }
            if (data is bbDataIVKKarta)
            {
                this.KKarty.Remove(data as bbDataIVKKarta);
            }
        }

        public static bbVersionText ver01 = new bbVersionText("ver.01", "Push na webserver");
    }
}
