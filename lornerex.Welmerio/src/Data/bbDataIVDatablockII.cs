/*
 * Turns activity data blocks from two input shapes, tachograph blocks and stored database blocks,
 * into one block type with a time-sorted activity list, then builds a single timeline from card,
 * vehicle and disc or manual sources and loads it into an Aetr. AddDatablock builds a block and
 * passes it through Merge into the list for its source, reporting conflicts as messages instead of
 * throwing. LoadToAetr then rebuilds Sloucene: card blocks first, vehicle blocks merged in, disc
 * and manual blocks overlaid only where no inserted-card activity covers them, and unclosed blocks
 * ended with an unknown activity. Last, it passes each block's vehicle range and activities to the
 * Aetr. KartyZdroje separately groups card blocks by DSID.
 */
using lornerex.App;
using lornerex.Classes;
using lornerex.IO;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Data
{
    /// <summary>
    /// One block of activities over the range CAS_OD to CAS_DO from a single source; CompareTo
    /// orders blocks by CAS_OD alone, so List.Sort puts blocks in start-time order.
    /// </summary>
    public class bbDataIVDatablockII : IComparable<bbDataIVDatablockII>
    {
        private string _DSID = cz.Clean;
        public string DSID { get { return _DSID; } set { _DSID = value; } }

        private bbDataIVDatablockIIZdroj _Zdroj = bbDataIVDatablockIIZdroj.Karta;
        public bbDataIVDatablockIIZdroj Zdroj { get { return _Zdroj; } set { _Zdroj = value; } }

        private List<bbDataIVDatablockIIActivity> _Activities = new List<bbDataIVDatablockIIActivity>();
        public List<bbDataIVDatablockIIActivity> Activities { get { return _Activities; } }
        
        private DateTime _CAS_OD = DateTime.MinValue;
        public DateTime CAS_OD { get { return _CAS_OD; } set { _CAS_OD = value; } }

        private DateTime _CAS_DO = DateTime.MinValue;
        public DateTime CAS_DO { get { return _CAS_DO; } set { _CAS_DO = value; } }
        
        /// <summary>
        /// -1 marks an unknown odometer value; Update copies a value from another block only into a
        /// field that still holds -1, and TACHEND also into a smaller one.
        /// </summary>
        private long _TACHOSTART = -1;
        public long TACHSTART { get { return _TACHOSTART; } set { _TACHOSTART = value; } }

        private long _TACHOEND = -1;
        public long TACHEND { get { return _TACHOEND; } set { _TACHOEND = value; } }

        private string _Ridic = cz.Nic;
        public string Ridic { get { return _Ridic; } set { _Ridic = value; } }

        private string _Vozidlo = cz.Nic;
        public string Vozidlo { get { return _Vozidlo; } set { _Vozidlo = value; } }

        /// <summary>
        /// An unclosed block loses to a closed one with the same start in Merge, and LoadToAetr
        /// ends it with an unknown activity.
        /// </summary>
        private bool _Neuzavreno = false;
        public bool Neuzavren { get { return _Neuzavreno; } set { _Neuzavreno = value; } }

        /// <summary>
        /// Defaults to true; when false, STR_Vozidlo shows the fixed text, Merge drops the block
        /// unless it comes from a card, and LoadToAetr adds no vehicle entry for it.
        /// </summary>
        private bool _KartaVlozena = true;
        public bool KartaVlozena { get { return _KartaVlozena; } set { _KartaVlozena = value; } }

        /// <summary>
        /// Card blocks with this set are dropped by Merge without a message.
        /// </summary>
        private bool _MimoPlatnostKarty = false;
        public bool MimoPlatnostKarty { get { return _MimoPlatnostKarty; } set { _MimoPlatnostKarty = value; } }

        private bool _Manual = false;
        public bool Manual { get { return _Manual; } set { _Manual = value; } }

        private string _Poznamka = cz.Clean;
        public string Poznamka { get { return _Poznamka; } set { _Poznamka = value; } }

        /// <summary>
        /// Stays 0 for blocks built from a tachograph block and holds the stored id for blocks
        /// built from bbDATABLOCK.
        /// </summary>
        private long _ID_DATABLOCK = 0;
        public long ID_DATABLOCK { get { return _ID_DATABLOCK; } set { _ID_DATABLOCK = value; } }

        private long _ID_VOZIDLA = 0;
        public long ID_VOZIDLA { get { return _ID_VOZIDLA; } set { _ID_VOZIDLA = value; } }

        private long _ID_RIDICI = 0;
        public long ID_RIDICI { get { return _ID_RIDICI; } set { _ID_RIDICI = value; } }

        /// <summary>
        /// Static and shared by all instances; STR_Vozidlo returns it through its conversion to
        /// string.
        /// </summary>
        public static bbL strKartaNevlozena = new bbL("Karta není vložena", cz.Clean);

        public string STR_Vozidlo
        {
            get
            {
                if (!_KartaVlozena)
                    return strKartaNevlozena;
                return _Vozidlo;
            }
        }

        /// <summary>
        /// MemberwiseClone shares the activity list reference, so a new list of cloned activities
        /// is built; editing the clone's activities, as LoadToAetr does, then leaves this block
        /// unchanged.
        /// </summary>
        public bbDataIVDatablockII Clone()
        {
            bbDataIVDatablockII res = MemberwiseClone() as bbDataIVDatablockII;
            res._Activities = new List<bbDataIVDatablockIIActivity>();

            foreach (bbDataIVDatablockIIActivity act in _Activities)
            {
                res._Activities.Add(act.Clone());
            }
            
            return res;
        }

        /// <summary>
        /// Removes every activity with CAS inside the closed range, ends included; e.g. range
        /// 8:00–10:00 over activities at 7:00, 8:00, 10:00 and 11:00 leaves 7:00 and 11:00.
        /// </summary>
        public void RemoveInterval(DateTime CAS_OD, DateTime CAS_DO)
        {
            int i = 0;

            while(i < _Activities.Count)
            {
                bbDataIVDatablockIIActivity act = _Activities[i];

                if ((act.CAS >= CAS_OD) && (act.CAS <= CAS_DO))
                {
                    // After a removal the following activity moves into index i, so i is advanced
                    // only when nothing was removed.
                    _Activities.Remove(act);
                }
                else 
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Scans the whole list for the greatest CAS, so it does not rely on sort order; returns
        /// null on an empty list, and on equal times keeps the earlier entry.
        /// </summary>
        public bbDataIVDatablockIIActivity LastActivity()
        {
            bbDataIVDatablockIIActivity res = null;

            foreach (bbDataIVDatablockIIActivity act in _Activities)
            {
                if (res == null)
                {
                    res = act;
                }
                else
                {
                    if (act.CAS > res.CAS)
                    {
                        res = act;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Only card and vehicle sources are accepted; disc and unknown sources throw, and a source
        /// matching none of the four checks keeps the default Karta.
        /// </summary>
        public bbDataIVDatablockII(bbDigitachAktivityDatablock dbl)
        {
            this.DSID = dbl.DSID;

            if (dbl.Zdroj == bbDigitachAktivityDatablockZdroj.Karta)
                _Zdroj = bbDataIVDatablockIIZdroj.Karta;

            if (dbl.Zdroj == bbDigitachAktivityDatablockZdroj.Vozidlo)
                _Zdroj = bbDataIVDatablockIIZdroj.Vozidlo;

            if (dbl.Zdroj == bbDigitachAktivityDatablockZdroj.Kotoucek)
                throw new Exception(cz.ChybaKotouce);

            if (dbl.Zdroj == bbDigitachAktivityDatablockZdroj.Nezname)
                throw new Exception(cz.NeznamyZdroj);

            _ID_DATABLOCK = 0;
            // dbl.Vozidlo.DBVozidlo and dbl.Ridic.DBRidic must be non-null here, or a
            // NullReferenceException is thrown.
            _ID_VOZIDLA = dbl.Vozidlo.DBVozidlo.ID_VOZIDLA;
            _ID_RIDICI = dbl.Ridic.DBRidic.ID_RIDICI;

            _CAS_OD = dbl.CAS_OD;
            _CAS_DO = dbl.CAS_DO;

            this.TACHSTART = dbl.TachoStart;
            this.TACHEND = dbl.TachoEnd;

            this.Neuzavren = dbl.Neuzavreno;
            this.KartaVlozena = dbl.KartaVlozena;
            this.MimoPlatnostKarty = dbl.MimoPlatnostKarty;
            
            this.Manual = dbl.Manual;
            this.Ridic = dbl.Ridic.DBRidic.STR_RIDIC;
            this.Vozidlo = dbl.Vozidlo.DBVozidlo.SPZ;

            foreach (bbDigitachAktivityItem item in dbl.Items)
            {
                bbDataIVDatablockIIActivity act = new bbDataIVDatablockIIActivity();

                act.CAS = item.Cas;
                act.TYP = item.Typ;
                act.Osadka = item.Osadka;
                act.Manual = item.Manual;
                act.Km = item.Km;
                act.Neznama = item.Neznama;                

                this.Activities.Add(act);
            }

            // Sorting uses the activity type's own comparison, and other methods here rely on the
            // list being in time order.
            this.Activities.Sort();
        }

        /// <summary>
        /// Application-type blocks become manual-entry (Rucne) blocks and disc-type blocks become
        /// disc blocks; any other type throws. Unclosed and card-validity flags stay false, and
        /// KartaVlozena is forced true.
        /// </summary>
        public bbDataIVDatablockII(bbDATABLOCK kot)
        {
            if (kot.TYP == bbDATABLOCK.strTyp_Aplikace)
                _Zdroj = bbDataIVDatablockIIZdroj.Rucne;
            else
                if (kot.TYP == bbDATABLOCK.strTyp_Kotouc)
                    _Zdroj = bbDataIVDatablockIIZdroj.Kotoucek;
                else
                    throw new Exception(cz.NeplatnyBlokKotouce);            

            _ID_DATABLOCK = kot.ID_DATABLOCK;
            _ID_VOZIDLA = kot.ID_VOZIDLA;
            _ID_RIDICI = kot.ID_RIDICI;

            _CAS_OD = kot.CAS_OD;
            _CAS_DO = kot.CAS_DO;

            this.TACHSTART= kot.TACHSTART;
            this.TACHEND = kot.TACHKONEC;

            this.Ridic = kot.STR_RIDIC;
            this.Vozidlo = kot.STR_VOZIDLO;

            this.Poznamka = kot.POZNAMKA;
            this.KartaVlozena = true;

            foreach (bbDATA data in kot.Data)
            {
                bbDataIVDatablockIIActivity act = new bbDataIVDatablockIIActivity();

                act.CAS = data.CAS;
                act.TYP = data.TYP;
                act.Osadka = data.OSADKA_BOOL;
                act.Manual = data.MANUAL_BOOL;
                act.Km = data.KM;
                // Stored data carries no unknown flag, so every activity is marked known.
                act.Neznama = false;

                this.Activities.Add(act);
            }

            this.Activities.Sort();
        }

        /// <summary>
        /// Compares start times only; blocks with equal CAS_OD compare as equal, and a null
        /// argument throws.
        /// </summary>
        public int CompareTo(bbDataIVDatablockII other)
        {
            return CAS_OD.CompareTo(other.CAS_OD);
        }

        /// <summary>
        /// Same source text as the first line of ToString, used where two blocks are named in one
        /// overlap message; DSID is appended only for card and vehicle sources.
        /// </summary>
        public string ToString_Zdroj()
        {
            string res = cz.Clean;
            string dbl_str = bbDataIVLNG.strZdrojDat;

            res += dbl_str;

            if (_Zdroj == bbDataIVDatablockIIZdroj.Karta)
                res += bbDataIVLNG.strZdrojKarta + cz.Mezera + DSID;

            if (_Zdroj == bbDataIVDatablockIIZdroj.Vozidlo)
                res += bbDataIVLNG.strZdrojVozidlo + cz.Mezera + DSID;

            if (_Zdroj == bbDataIVDatablockIIZdroj.Kotoucek)
                res += bbDataIVLNG.strZdrojKotoucek;

            if (_Zdroj == bbDataIVDatablockIIZdroj.Rucne)
                res += bbDataIVLNG.strZdrojRucne;

            return res;
        }

        /// <summary>
        /// Builds the source line, the date range, the driver and the vehicle, each followed by
        /// cz.Radek; ToLocalTime treats times of Unspecified kind as UTC.
        /// </summary>
        public override string ToString()
        {
            string res = cz.Clean;
            string dbl_str = bbDataIVLNG.strZdrojDat;

            res += dbl_str;

            if (_Zdroj == bbDataIVDatablockIIZdroj.Karta)
                res += bbDataIVLNG.strZdrojKarta + cz.Mezera + DSID;

            if (_Zdroj == bbDataIVDatablockIIZdroj.Vozidlo)
                res += bbDataIVLNG.strZdrojVozidlo + cz.Mezera + DSID;

            if (_Zdroj == bbDataIVDatablockIIZdroj.Kotoucek)
                res += bbDataIVLNG.strZdrojKotoucek;

            if (_Zdroj == bbDataIVDatablockIIZdroj.Rucne)
                res += bbDataIVLNG.strZdrojRucne;

            res += cz.Radek;

            res += bbDataIVLNG.strRozsahDat +
                CAS_OD.ToLocalTime().ToShortDateString() + cz.TabDelimiter +
                CAS_OD.ToLocalTime().ToShortTimeString() + cz.ADo +
                CAS_DO.ToLocalTime().ToShortDateString() + cz.TabDelimiter +
                CAS_DO.ToLocalTime().ToShortTimeString();

            res += cz.Radek;
            res += bbDataIVLNG.strRidic + Ridic;

            res += cz.Radek;
            res += bbDataIVLNG.strVozidlo + Vozidlo;

            res += cz.Radek;

            return res;
        }
    }

    /// <summary>
    /// Message that also carries driver, vehicle and the block it concerns; Merge and LoadToAetr
    /// pass the offending block as Data.
    /// </summary>
    public class bbDataIVDatablockMessage : bbMessage
    {
        private string _Ridic = cz.Clean;
        public string Ridic { get { return _Ridic; } }

        private string _Vozidlo = cz.Clean;
        public string Vozidlo { get { return _Vozidlo; } }

        private object _Data;
        public object Data { get { return _Data; } }

        public bbDataIVDatablockMessage(bbMessage.enType type, DateTime cas_od, DateTime cas_do, string text,
            string ridic, string vozidlo, object data)
            : base(type, cas_od, cas_do, text)
        {
            _Ridic = ridic;
            _Vozidlo = vozidlo;
            _Data = data;
        }

        /// <summary>
        /// Against another message of this type, a different driver or vehicle makes them unequal;
        /// otherwise, and for any other message type, the base comparison decides.
        /// </summary>
        public override bool Equals(bbMessage other)
        {
            if (other is bbDataIVDatablockMessage)
            {
                if (this._Ridic != ((bbDataIVDatablockMessage)other)._Ridic)
                    return false;
                if (this._Vozidlo != ((bbDataIVDatablockMessage)other)._Vozidlo)
                    return false;
            }

            return base.Equals(other);
        }
    }

    /// <summary>
    /// Card blocks sharing one DSID; Add ignores a block whose start and end both equal those of a
    /// block already held, so the first one kept wins.
    /// </summary>
    public class bbDataIVDatablocksIIKartaZdroj
    {
        private readonly string _DSID;
        public string DSID { get { return _DSID; } }
        public List<bbDataIVDatablockII> Items = new List<bbDataIVDatablockII>();

        public bbDataIVDatablocksIIKartaZdroj(string dsid)
        {
            this._DSID = dsid;
        }

        public void Add(bbDataIVDatablockII dbl)
        {
            foreach (bbDataIVDatablockII item in Items)
            {
                if ((item.CAS_OD == dbl.CAS_OD) && (item.CAS_DO == dbl.CAS_DO))
                    return;
            }
            Items.Add(dbl);
        }
    }

    /// <summary>
    /// Groups card blocks by DSID, creating a group the first time a DSID is seen.
    /// </summary>
    public class bbDataIVDatablocksIIKartyZdroje
    {
        public List<bbDataIVDatablocksIIKartaZdroj> Items = new List<bbDataIVDatablocksIIKartaZdroj>();

        public void Add(bbDataIVDatablockII dbl)
        {
            foreach (bbDataIVDatablocksIIKartaZdroj item in Items)
            {
                if (item.DSID == dbl.DSID)
                {
                    item.Add(dbl);
                    return;
                }
            }

            bbDataIVDatablocksIIKartaZdroj newKarta = new bbDataIVDatablocksIIKartaZdroj(dbl.DSID);
            newKarta.Add(dbl);

            Items.Add(newKarta);
        }
    }

    public class bbDataIVDatablocksII
    {
        public static bbVersionText ver00 = new bbVersionText(cz.v0_8_11, cz.NePodporovana);
        public static bbVersionText ver01 = new bbVersionText(cz.v0_9_11, cz.ChybiJeden);
        public static bbVersionText ver02 = new bbVersionText(cz.v0_9_11, cz.Vu);
        public static bbVersionText ver03 = new bbVersionText(cz.v0_9_11, cz.v_1_0_11_1);
        public static bbVersionText ver04 = new bbVersionText(cz.v0_9_11, cz.v_1_0_11_11_06);
        public static bbVersionText ver05 = new bbVersionText(cz.v0_9_11, cz.v_1_0_11_11_15);
        public static bbVersionText ver06 = new bbVersionText(cz.v1_19_11, cz.v_1_0_11_11_27);
        public static bbVersionText ver07 = new bbVersionText(cz.v1_2_13, cz.v_1_0_11_11_29);
        public static bbVersionText ver08 = new bbVersionText(cz.v1_2_13, cz.v_1_0_11_13_1);

        /// <summary>
        /// Merged timeline, cleared and rebuilt by each LoadToAetr call from the three source
        /// lists.
        /// </summary>
        public List<bbDataIVDatablockII> Sloucene = new List<bbDataIVDatablockII>();
        public bbDataIVDatablocksIIKartyZdroje KartyZdroje = new bbDataIVDatablocksIIKartyZdroje();
        public List<bbDataIVDatablockII> Karty = new List<bbDataIVDatablockII>();
        public List<bbDataIVDatablockII> Vozidla = new List<bbDataIVDatablockII>();
        /// <summary>
        /// Holds both disc blocks and manual-entry blocks, since both AddDatablock overloads send
        /// them here.
        /// </summary>
        public List<bbDataIVDatablockII> Kotoucky = new List<bbDataIVDatablockII>();

        public void Clear()
        {
            Sloucene.Clear();
            Karty.Clear();
            Vozidla.Clear();
            Kotoucky.Clear();
        }

        /// <summary>
        /// Returns blocks that overlap the item with positive length; touching ends do not count,
        /// e.g. for item 8:00–10:00 a block 10:00–12:00 is skipped but 9:00–11:00 is returned.
        /// </summary>
        List<bbDataIVDatablockII> GetInterval(List<bbDataIVDatablockII> list, bbDataIVDatablockII item)
        {
            List<bbDataIVDatablockII> res = new List<bbDataIVDatablockII>();

            if(item.CAS_OD > item.CAS_DO)
                throw new Exception(cz.ChybaBloku);

            foreach(bbDataIVDatablockII item1 in list)
            {
                if (item1.CAS_OD >= item.CAS_DO)
                    continue;

                if (item1.CAS_DO <= item.CAS_OD)
                    continue;

                res.Add(item1);
            }

            return res;
        }

        /// <summary>
        /// Latest activity at or before cas across all blocks in the list; null when there is none,
        /// and on equal times the first one found is kept.
        /// </summary>
        bbDataIVDatablockIIActivity GetLastActivity(List<bbDataIVDatablockII> list, DateTime cas)
        {
            bbDataIVDatablockIIActivity act = null;

            foreach (bbDataIVDatablockII item in list)
            {
                foreach (bbDataIVDatablockIIActivity item1 in item.Activities)
                {
                    if (item1.CAS <= cas)
                    {
                        if (act == null)
                        {
                            act = item1;
                        }
                        else
                        {
                            if (act.CAS < item1.CAS)
                            {
                                act = item1;
                            }
                        }
                    }
                }
            }

            return act;
        }

        void DeleteInterval(List<bbDataIVDatablockII> list, DateTime CAS_OD, DateTime CAS_DO)
        {
            foreach (bbDataIVDatablockII item in list)
            {
                item.RemoveInterval(CAS_OD, CAS_DO);
            }
        }

        /// <summary>
        /// True when an overlapping block with an inserted card has a known-type activity inside
        /// the item's closed range, or when the activity in force at the item's start is of a known
        /// type.
        /// </summary>
        bool InsertedBetween(List<bbDataIVDatablockII> list, bbDataIVDatablockII item)
        {
            foreach (bbDataIVDatablockII item1 in list)
            {
                if (item1.CAS_OD >= item.CAS_DO)
                    continue;

                if (item1.CAS_DO <= item.CAS_OD)
                    continue;

                if (!item1.KartaVlozena)
                    continue;

                bbDataIVDatablockIIActivity act;

                foreach (bbDataIVDatablockIIActivity act1 in item1.Activities)
                {
                    if (act1.CAS < item.CAS_OD)
                        continue;

                    if (act1.CAS > item.CAS_DO)
                        continue;

                    if (act1.TYP == bbDigitachAktivityItem.strTypActivityNaN)
                        continue;

                    return true;
                }

                act = null;

                // Takes the last activity in list order at or before the start, which is the one
                // in force only because the lists are kept in time order.
                foreach (bbDataIVDatablockIIActivity act1 in item1.Activities)
                {
                    if (act1.CAS <= item.CAS_OD)
                        act = act1;
                }

                if (act == null)
                    continue;

                if (act.TYP == bbDigitachAktivityItem.strTypActivityNaN)
                    continue;

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Used for driver names as well as vehicles: null, a value that trims to cz.Clean, and two
        /// fixed texts all count as empty.
        /// </summary>
        bool isVozidloEmpty(string s)
        {
            return (s == null) || (s.Trim() == cz.Clean) || (s == cz.VozidloNenalezeno) || (s == cz.Nic);
        }

        /// <summary>
        /// Fills gaps in dest from src and never changes times or activities. For TACHEND, dest -1
        /// and src 1500 gives 1500, and dest 1400 with src 1500 also gives 1500.
        /// </summary>
        void Update(bbDataIVDatablockII dest, bbDataIVDatablockII src)
        {
            if ((dest.TACHSTART == -1) && (src.TACHSTART != -1))
            {
                dest.TACHSTART = src.TACHSTART;
            }

            if ((dest.TACHEND == -1) && (src.TACHEND != -1))
            {
                dest.TACHEND = src.TACHEND;
            }

            if (src.TACHEND > dest.TACHEND)
            {
                dest.TACHEND = src.TACHEND;
            }

            if (isVozidloEmpty(dest.Vozidlo) && !isVozidloEmpty(src.Vozidlo))
                dest.Vozidlo = src.Vozidlo;

            if (isVozidloEmpty(dest.Ridic) && !isVozidloEmpty(src.Ridic))
                dest.Ridic = src.Ridic;
        }

        /// <summary>
        /// Either adds item to list, folds it into the one block it overlaps, or drops it; drops
        /// caused by the filters below are silent, while the others add an error message.
        /// </summary>
        void Merge(List<bbDataIVDatablockII> list, bbDataIVDatablockII item, bbMessages<bbDataIVDatablockMessage> messages)
        {
            if ((item.Zdroj != bbDataIVDatablockIIZdroj.Karta) && (!item.KartaVlozena))
                return;

            if ((item.Zdroj == bbDataIVDatablockIIZdroj.Karta) && (item.MimoPlatnostKarty))
                return;

            if ((item.Zdroj == bbDataIVDatablockIIZdroj.Karta) || (item.Zdroj == bbDataIVDatablockIIZdroj.Vozidlo))
            {
                // Card and vehicle blocks with no activities are kept only when marked manual.
                if ((item.Activities.Count == 0) && (!item.Manual))
                    return;
            }

            if (item.CAS_OD > item.CAS_DO)
            {
                // A reversed range is reported over one day from CAS_OD, because CAS_DO cannot
                // give a valid span; this check also keeps GetInterval from throwing.
                messages.Add(new bbDataIVDatablockMessage(bbMessage.enType.error, item.CAS_OD, item.CAS_OD.AddDays(1), bbDataIVLNG.strChybaDatablocku + item.ToString(), item.Ridic, item.Vozidlo, item));
                return;
            }

            List<bbDataIVDatablockII> itemBetween = GetInterval(list, item);

            if (itemBetween.Count == 0)
            {
                list.Add(item);
                return;
            }

            // A block overlapping two or more blocks is not split; it is reported and dropped.
            if (itemBetween.Count >= 2)
            {
                messages.Add(new bbDataIVDatablockMessage(bbMessage.enType.error, item.CAS_OD, item.CAS_DO, bbDataIVLNG.strChybaDataSePrekryvaji + item.ToString(), item.Ridic, item.Vozidlo, item));
                return;
            }

            bbDataIVDatablockII dest = itemBetween[0];

            // A single overlap counts as the same block only when both start at the same time.
            if (item.CAS_OD != dest.CAS_OD)
            {
                messages.Add(new bbDataIVDatablockMessage(bbMessage.enType.error, item.CAS_OD, item.CAS_DO, bbDataIVLNG.strPrekryvDvouRuznychBlokuDat + item.ToString_Zdroj() + cz.ADo + dest.ToString_Zdroj(),
                    item.Ridic, item.Vozidlo, item));
                return;
            }
            

            // Existing closed block stays; the unclosed newcomer only fills its gaps.
            if (item.Neuzavren && !dest.Neuzavren)
            {
                Update(dest, item);
                return;
            }

            // Closed newcomer replaces the unclosed block and takes over its missing values; it is
            // appended at the end, so the list is no longer kept in start order.
            if (dest.Neuzavren && !item.Neuzavren)
            {
                Update(item, dest);
                list.Remove(dest);
                list.Add(item);
                return;
            }

            // Same start and end with equal closure state: the first block kept wins and only gaps
            // are filled.
            if (item.CAS_DO == dest.CAS_DO)
            {
                Update(dest, item);
                return;
            }

            // Same start, different end and the same closure state cannot be reconciled, so the
            // item is dropped.
            messages.Add(new bbDataIVDatablockMessage(bbMessage.enType.error, item.CAS_OD, item.CAS_DO, bbDataIVLNG.strPrekryvDvouRuznychBlokuDat + item.ToString_Zdroj() + cz.ADo + dest.ToString_Zdroj(),
                item.Ridic, item.Vozidlo, item));
        }

        /// <summary>
        /// Call after all AddDatablock calls; Sloucene holds the same block objects as Karty and
        /// Vozidla, so the merging and deleting below also change blocks in those lists.
        /// </summary>
        public void LoadToAetr(Aetr aetr, bbMessages<bbDataIVDatablockMessage> messages)
        {
            Sloucene.Clear();

            // Sorting makes blocks merge in start-time order, so the earlier of two equal-start
            // blocks is the one kept.
            Karty.Sort();
            Sloucene.AddRange(Karty);

            Vozidla.Sort();

            foreach(bbDataIVDatablockII item in Vozidla)
            {
                Merge(Sloucene, item, messages);
            }

            Kotoucky.Sort();

            foreach(bbDataIVDatablockII item in Kotoucky)
            {
                // Works on a clone so trimming and adding activities leaves the block in Kotoucky
                // unchanged.
                bbDataIVDatablockII nItem = item.Clone();


                // A disc block is refused wherever inserted-card data already records a known
                // activity inside or running into its range.
                if (InsertedBetween(Sloucene, nItem))
                {
                    messages.Add(new bbDataIVDatablockMessage(bbMessage.enType.error, nItem.CAS_OD, nItem.CAS_DO, bbDataIVLNG.strKotoucekNelzeVlozit + cz.ADo + nItem.ToString(),
                        nItem.Ridic, nItem.Vozidlo, nItem));
                    continue;
                }

                bbDataIVDatablockIIActivity actStart = GetLastActivity(Sloucene, nItem.CAS_OD);

                if (actStart != null)
                {
                    // Reported unless the activity in force at the disc start is both of unknown
                    // type and flagged unknown; the disc is still inserted.
                    if ((actStart.TYP != bbDigitachAktivityItem.strTypActivityNaN) || (!actStart.Neznama))
                    {
                        messages.Add(new bbDataIVDatablockMessage(bbMessage.enType.error, nItem.CAS_OD, nItem.CAS_DO, bbDataIVLNG.strKotoucekVlozenMimo + cz.ADo + nItem.ToString(),
                        nItem.Ridic, nItem.Vozidlo, nItem));
                    }
                }

                // A disc block without activities is skipped entirely, and the merged data in its
                // range stays.
                if (nItem.Activities.Count > 0)
                {
                    nItem.Activities.Sort();
                    bbDataIVDatablockIIActivity actLast = nItem.Activities[nItem.Activities.Count - 1];

                    // Ensures an activity at CAS_DO so the state after the disc can be set there.
                    if (actLast.CAS < nItem.CAS_DO)
                    {
                        actLast = new bbDataIVDatablockIIActivity();
                        actLast.CAS = nItem.CAS_DO;
                        actLast.TYP = bbDigitachAktivityItem.strTypActivityNaN;
                        nItem.Activities.Add(actLast);
                    }

                    // The activity at CAS_DO is set to the state in force before the disc, so the
                    // timeline after it continues from the merged data; e.g. with a card "work"
                    // entry at 7:00 and a disc 8:00–10:00, the disc's end activity at 10:00
                    // becomes "work".
                    if (actStart != null)
                    {
                        actLast.TYP = actStart.TYP;
                        actLast.Manual = actStart.Manual;
                        actLast.Neznama = actStart.Neznama;
                    }
                    else
                    {
                        actLast.Neznama = true;
                        actLast.Manual = false;
                        actLast.TYP = bbDigitachAktivityItem.strTypActivityNaN;
                    }

                    // Merged activities inside the disc's closed range are removed from every
                    // block before the disc block is appended.
                    DeleteInterval(Sloucene, nItem.CAS_OD, nItem.CAS_DO);
                    Sloucene.Add(nItem);
                }                
            }

            foreach (bbDataIVDatablockII item in Sloucene)
            {
                bbDataIVDatablockII nItem = item;

                // An unclosed block whose latest activity has a known type is loaded as a clone
                // ending in an unknown activity, and an error is reported; Sloucene keeps the
                // original.
                if ((nItem.Neuzavren) && (nItem.Activities.Count > 0))
                {
                    bbDataIVDatablockIIActivity lastAct = nItem.LastActivity();

                    if (lastAct != null)
                    {
                        if (lastAct.TYP != bbDigitachAktivityItem.strTypActivityNaN)
                        {
                            nItem = item.Clone();
                            // LastActivity on the clone returns the copy of the same activity, so
                            // the edit below changes only the clone.
                            lastAct = nItem.LastActivity();

                            if (lastAct.CAS == nItem.CAS_DO)
                            {
                                lastAct.TYP = bbDigitachAktivityItem.strTypActivityNaN;
                                lastAct.Neznama = true;
                            }
                            else
                            {
                                bbDataIVDatablockIIActivity act = new bbDataIVDatablockIIActivity();

                                act.CAS = nItem.CAS_DO;
                                act.TYP = bbDigitachAktivityItem.strTypActivityNaN;
                                act.Neznama = true;

                                nItem.Activities.Add(act);
                            }

                            messages.Add(new bbDataIVDatablockMessage(bbMessage.enType.error, nItem.CAS_OD, nItem.CAS_DO, bbDataIVLNG.strPosledniNeuzavrenaAktivita + nItem.ToString(),
                                nItem.Ridic, nItem.Vozidlo, nItem));
                        }
                    }
                }

                // Blocks without an inserted card add activities but no vehicle range.
                if (nItem.KartaVlozena)
                {
                    aetr.Vozidla.Add(new AetrVehicle(nItem.CAS_OD, nItem.CAS_DO, nItem.Vozidlo, nItem.TACHSTART, nItem.TACHEND));
                }

                foreach (bbDataIVDatablockIIActivity ac in nItem.Activities)
                {
                    // Each activity is passed with its block's start time.
                    aetr.LoadItem(ac.TYP, ac.CAS, nItem.CAS_OD, ac.Osadka, ac.Manual, ac.Neznama, ac.Km);
                }
            }
        }

        /// <summary>
        /// The constructor throws for disc and unknown sources, so this path yields card or vehicle
        /// blocks only.
        /// </summary>
        public void AddDatablock(bbDigitachAktivityDatablock dbl, bbMessages<bbDataIVDatablockMessage> messages)
        {
            bbDataIVDatablockII item = new bbDataIVDatablockII(dbl);
            
            if (item.Zdroj == bbDataIVDatablockIIZdroj.Karta)
            {
                Merge(Karty, item, messages);

                // Every card block is grouped here, whether or not Merge kept it in Karty.
                KartyZdroje.Add(item);
            }

            if (item.Zdroj == bbDataIVDatablockIIZdroj.Vozidlo)
            {
                Merge(Vozidla, item, messages);
            }

            if (item.Zdroj == bbDataIVDatablockIIZdroj.Kotoucek)
            {
                Merge(Kotoucky, item, messages);
            }
        }

        /// <summary>
        /// The constructor throws for any block type other than disc or application, and both
        /// accepted kinds are merged into Kotoucky.
        /// </summary>
        public void AddDatablock(bbDATABLOCK kot, bbMessages<bbDataIVDatablockMessage> messages)
        {
            bbDataIVDatablockII item = new bbDataIVDatablockII(kot);

            if (item.Zdroj == bbDataIVDatablockIIZdroj.Kotoucek)
            {
                Merge(Kotoucky, item, messages);
            }

            if (item.Zdroj == bbDataIVDatablockIIZdroj.Rucne)
            {
                Merge(Kotoucky, item, messages);
            }
        }
    }
}
