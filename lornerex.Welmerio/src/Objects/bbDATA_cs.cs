/*
 * Holds the per-minute activity rows of one datablock. bbDATA maps a row of the DATA table, and
 * bbDataList is the in-memory list of those rows owned by a bbDATABLOCK. A row's duration is not
 * stored: it is derived from the next row's CAS, or for the last row from the parent's CAS_DO. For
 * that reason the list must stay sorted by CAS, and every row must point back to its parent. The
 * OSADKA column packs three flags into one coded value that the _BOOL properties read and write.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System;
using System.Linq;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Untyped ArrayList underneath; the datablock passed to the constructor is assigned as Parent
    /// to rows added through Add(bbDATA), the upserting Add, and Load.
    /// </summary>
    public class bbDataList : System.Collections.ArrayList
    {
        bbDATABLOCK Parent;

        public bbDataList(bbDATABLOCK datablock)
        {
            Parent = datablock;
        }

        /// <summary>
        /// The cast uses "as", so an element that is not a bbDATA comes back as null instead of
        /// throwing.
        /// </summary>
        public new bbDATA this[int index]
        {
            get { return base[index] as bbDATA; }
            set { base[index] = value; }
        }


        /// <summary>
        /// True as soon as any row has the OSADKA flag set, including the combined manual and
        /// unknown codes; an empty list gives false.
        /// </summary>
        public bool HasOsadka()
        {
            foreach (bbDATA data in this)
            {
                if (data.OSADKA_BOOL) return true;
            }
            return false;
        }

        /// <summary>
        /// Exact DateTime equality returns the first such row. Add(DateTime, ...) truncates to the
        /// minute before calling it, so a caller should pass a minute-aligned time.
        /// </summary>
        public bbDATA FindByTime(DateTime Cas)
        {
            foreach (bbDATA data in this)
            {
                if (data.CAS == Cas) return data;
            }
            return null;
        }

        /// <summary>
        /// Returns the last row whose CAS is not after time, which requires the list to be sorted.
        /// With rows at 10:00 and 10:05, time 10:03 gives the 10:00 row and 10:07 gives the 10:05
        /// row; 9:59 or an empty list gives null.
        /// </summary>
        public bbDATA FindForTime(DateTime time)
        {
            bbDATA def = null;
            foreach (bbDATA item in this)
            {
                if (time < item.CAS)
                    return def;
                def = item;
            }
            return def;
        }


        /// <summary>
        /// Setting Parent here is what lets CAS_DO find the row in Parent.Data. Adding through an
        /// ArrayList-typed reference calls the base Add(object) and skips this step.
        /// </summary>
        public void Add(bbDATA item)
        {
            item.Parent = Parent;
            base.Add(item);
        }

        public void Add(DateTime Cas, string TYP, float Rychlost, float Km, bool Osadka, bool Manual, bool Unk)
        {
            //pokud už záznam existuje, tak ho jenom updatujeme
            Cas = bbDateTime.StartOfTheMinute(Cas);
            // Because Cas was truncated to its minute, two calls within the same minute reach the
            // same row, and the second call overwrites its type, speed, km and flags.
            bbDATA item = FindByTime(Cas);
            if (item == null)
            {
                item = new bbDATA(Parent);
                Add(item);
            }
            item.CAS = Cas;
            item.TYP = TYP;
            item.RYCHLOST = Rychlost;
            item.KM = Km;
            item.ENCODE_OSADKA(Osadka, Manual, Unk);
            // Sort orders by bbDATA.CompareTo, that is by CAS. FindForTime and CAS_DO depend on
            // this order, and each upsert re-sorts the whole list.
            Sort();
        }

        /// <summary>
        /// Replaces the contents with the datablock's stored rows in the order Select returns them;
        /// unlike the upserting Add, it does not sort.
        /// </summary>
        public void Load(lornerex.DBII.bbDBCommander cmd)
        {
            this.Clear();
            object[] dat = bbDATA.Load(cmd, Parent.ID_DATABLOCK);
            foreach (bbDATA data in dat)
            {
                data.Parent = Parent;
                this.Add(data);
            }
        }


        /// <summary>
        /// Adds up Delka of rows whose TYP matches. With rows at 10:00 driving, 10:20 rest and
        /// 10:30 driving, and a parent CAS_DO of 10:45, Sum of driving is 20 + 15 = 35 minutes.
        /// </summary>
        public TimeSpan Sum(string TYP)
        {
            TimeSpan ts = new TimeSpan();
            foreach (bbDATA data in this)
            {
                if (data.TYP == TYP) ts += data.Delka;
            }
            return ts;
        }

        /// <summary>
        /// Uses the KM getter, so each term is already rounded to two decimals before summing.
        /// </summary>
        public double SumKm(string TYP)
        {
            double km = 0;
            foreach (bbDATA data in this)
            {
                if (data.TYP == TYP) km += data.KM;
            }
            return km;
        }
    }


    [lornerex.DBII.bbDBUpperExport()]
    [lornerex.DBII.bbDBTable("DATA")]
    public class bbDATA : lornerex.DBII.bbTABLE_BASE, IComparable, lornerex.DBII.IbbDBIIImportable
    {
        /// <summary>
        /// Parent datablock (datablok)
        /// </summary>
        private bbDATABLOCK _Parent = null;

        /// <summary>
        /// Parent datablock (datablok)
        /// </summary>
        public bbDATABLOCK Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        private long _ID_DATA=0;

        /// <summary>
        /// Jedinečný identifikátor záznamu (deníku)
        /// </summary>
        [bbDBFieldIdentity()]
        public long ID_DATA
        {
            get { return _ID_DATA; }
            set { _ID_DATA = value; }
        }

        private long _ID_DATABLOCK=0;

        /// <summary>
        /// Jedinečný identifikátor TachoEventBlock
        /// </summary>
        [bbDBFieldReference("DATABLOCK", "", "ID_DATABLOCK", "FK_DATA_DATABLOCK",lornerex.DBII.bbDBSQLJoinType.InnerJoin,false,lornerex.DBII.bbDBCascadeDeleteMode.None)]
        public long ID_DATABLOCK
        {
            get { return _ID_DATABLOCK; }
            set { _ID_DATABLOCK = value; }
        }

        DateTime _CAS = DateTime.MinValue;

        /// <summary>
        /// Čas zapsání událost
        /// </summary>
        [bbDBFieldValue(false)]
        [bbDMCaption("Čas")]
        [bbDMMeasureValue("99.99.9999 99:99")]
        [lornerex.Libs.DataModel.bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMLocalizeDateTime(true)]
        public DateTime CAS
        {
            get { return _CAS; }
            set { _CAS = value; }
        }

        /// <summary>
        /// Jedinečný kód druhu činnosti uvenený v sérii ST 
        /// </summary>
        string _TYP = string.Empty;

        /// <summary>
        /// Jedinečný kód druhu činnosti uvenený v sérii ST 
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.STRING, false)]
        [bbDMCaption("Typ")]
        [bbDMMeasureValue("M")]
        public string TYP
        {
            get { return _TYP; }
            set { _TYP = value; }
        }

        double _RYCHLOST = 0;

        /// <summary>
        /// Rychlost vozidla v době zapsání události [km/h]
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Rychlost")]
        [bbDMUnits("km/h")]
        [bbDMMeasureValue("200")]
        public double RYCHLOST
        {
            get { return _RYCHLOST; }
            set { _RYCHLOST = value; }
        }

        double _KM = 0;

        /// <summary>
        /// Počet ujetých kilometrů od začátku dne v době zapsání události
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Km")]
        [bbDMUnits("km")]
        [bbDMMeasureValue("9999")]
        public double KM
        {
            // Only the read is rounded; the stored value keeps full precision, so 12.3456 is kept
            // but read as 12.35.
            get { return Math.Round(_KM, 2); }
            set { _KM = value; }
        }

        /// <summary>
        /// Příznak osádky. Podrobněji viz 7.7- OSADKA
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.CHAR, false)]
        [bbDMCaption("Osádka")]
        [bbDMMeasureValue("M")]
        public string OSADKA
        {
            get { return _OSADKA; }
            set { _OSADKA = value; }
        }

        string _OSADKA = string.Empty;

        /// <summary>
        /// Čas poslední položky v row nebo v datablocku (posledni akce nemusí byt rozpocti dalsi slajd)
        /// </summary>
        public DateTime CAS_DO
        {
            get
            {
                // Without a parent the end equals the start, so Delka is zero.
                if (Parent == null) return CAS;
                int i = Parent.Data.IndexOf(this);
                if (i == -1) throw new Exception("Data je položkou dataListu");
                // The last row ends at the datablock's CAS_DO; any other row ends where the next
                // row in list order begins.
                if (i == Parent.Data.Count - 1) return Parent.CAS_DO;
                return Parent.Data[i + 1].CAS;
            }
        }

        /// <summary>
        /// Délka sloupce
        /// </summary>
        public TimeSpan Delka
        {
            get
            {
                try
                {
                    // For a row at 10:00 followed by one at 10:15, the length is 15 minutes.
                    return CAS_DO - CAS;
                }
                catch
                {
                    // Any exception, including the one CAS_DO throws when the row is missing from
                    // its parent's list, yields a zero length instead of propagating.
                    return new TimeSpan();
                }

            }
        }

        /// <summary>
        /// Exactly one of the eight mutually exclusive conditions matches, so every call writes a
        /// code. In the Cz.strN names, the OSADKA flag contributes 2, manual 1 and unknown 4; for
        /// example, manual and unknown together give Cz.str5.
        /// </summary>
        public void ENCODE_OSADKA(bool osadka, bool manual, bool unk)
        {
            if (!osadka && !manual && !unk) OSADKA = Cz.str0;
            if (!osadka && !manual && unk) OSADKA = Cz.str4;
            if (!osadka && manual && !unk) OSADKA = Cz.str1;
            if (!osadka && manual && unk) OSADKA = Cz.str5;
            if (osadka && !manual && !unk) OSADKA = Cz.str2;
            if (osadka && !manual && unk) OSADKA = Cz.str6;
            if (osadka && manual && !unk) OSADKA = Cz.str3;
            if (osadka && manual && unk) OSADKA = Cz.str7;
        }
        public bool OSADKA_BOOL
        {
            get
            {
                // Any value outside the eight codes, such as the initial empty string, reads as
                // false for all three flags.
                return OSADKA == Cz.str2 || OSADKA == Cz.str6 || OSADKA == Cz.str3 || OSADKA == Cz.str7;
            }
            // Each flag setter re-encodes from the other two flags' current readings, so changing
            // one flag keeps the others.
            set { ENCODE_OSADKA(value, this.MANUAL_BOOL, this.UNK_BOOL); }
        }

        [bbDMCaption("Osádka")]
        [bbDMMeasureValue("Osadka")]
        public System.Drawing.Image OSADKA_IMG
        {
            get
            {
                if (OSADKA == Cz.str0) return global::lornerex.Welmerio.Objects.Properties.Resources.Error16;
                if (OSADKA == Cz.str4) return global::lornerex.Welmerio.Objects.Properties.Resources.OSADKA_UNK;
                if (OSADKA == Cz.str1) return global::lornerex.Welmerio.Objects.Properties.Resources.OSADKA_MANUAL;
                if (OSADKA == Cz.str5) return global::lornerex.Welmerio.Objects.Properties.Resources.osadka_manual_unk;
                if (OSADKA == Cz.str2) return global::lornerex.Welmerio.Objects.Properties.Resources.OSADKA;
                if (OSADKA == Cz.str6) return global::lornerex.Welmerio.Objects.Properties.Resources.OSADKA_UNK_16px;
                if (OSADKA == Cz.str3) return global::lornerex.Welmerio.Objects.Properties.Resources.OSADKA_MANUAL_16px;
                if (OSADKA == Cz.str7) return global::lornerex.Welmerio.Objects.Properties.Resources.OSADKA_MANUAL_UNK_16px;
                // Returns null for an OSADKA value that is not one of the eight codes.
                return null;
            }
        }

        /// <summary>
        /// Příznak osádky manuální. Podrobněji viz 7.7. OSADKA
        /// </summary>
        public bool MANUAL_BOOL
        {
            get { return OSADKA == Cz.str1 || OSADKA == Cz.str5 || OSADKA == Cz.str3 || OSADKA == Cz.str7; }
            set { ENCODE_OSADKA(this.OSADKA_BOOL, value, this.UNK_BOOL); }
        }

        /// <summary>
        /// Příznak osádky nezjištěno. Podrobněji viz 7.7. OSADKA
        /// </summary>
        public bool UNK_BOOL
        {
            get { return OSADKA == Cz.str4 || OSADKA == Cz.str5 || OSADKA == Cz.str6 || OSADKA == Cz.str7; }
            set { ENCODE_OSADKA(this.OSADKA_BOOL, this.MANUAL_BOOL, value); }
        }


        #region "Not saved on disk"

        /// <summary>
        /// Druh činnosti slovně
        /// </summary>
        public string TYP_STR
        {
            get { return lornerex.Welmerio.Design.Text.ActivityToString(TYP); }
        }

        /// <summary>
        /// Ikona
        /// </summary>
        [bbDMCaption("Typ")]
        [bbDMMeasureValue("Type")]
        public System.Drawing.Image TYP_IMG
        {
            get
            {
                if (TYP == bbDATABLOCK.AKCE_ODPOCINEK) return global::lornerex.Welmerio.Objects.Properties.Resources.Car16;
                if (TYP == bbDATABLOCK.AKCE_PRACE) return global::lornerex.Welmerio.Objects.Properties.Resources.Admin16;
                if (TYP == bbDATABLOCK.AKCE_REZERVA) return global::lornerex.Welmerio.Objects.Properties.Resources.Checklist16;
                if (TYP == bbDATABLOCK.AKCE_RIDENI) return global::lornerex.Welmerio.Objects.Properties.Resources.bustling;
                return null;
            }
        }

        /// <summary>
        /// Default jízda = přepisuje počítadlo ujetých kilometrů
        /// </summary>
        public bool RozpocistKm
        {
            // True for driving, and for work only when the OSADKA flag is set; rest and reserve
            // rows never qualify.
            get { return TYP == bbDATABLOCK.AKCE_RIDENI || (TYP == bbDATABLOCK.AKCE_PRACE && OSADKA_BOOL); }
        }

        public bbDATA()
        {
            // Rows built this way have no parent until a list's Add or Load assigns one.
            Parent = null;
        }

        public bbDATA(bbDATABLOCK datablock)
        {
            Parent = datablock;
        }
        #endregion

        /// <summary>
        /// compares by cas
        /// </summary>
        /// <param name="obj">object</param>
        /// <returns>>0,0,<0</returns>
        public int CompareTo(object obj)
        {
            // obj must be a non-null bbDATA; otherwise the "as" cast yields null and reading CAS
            // throws NullReferenceException.
            return CAS.CompareTo((obj as bbDATA).CAS);
        }

        public static bbDATA[] Load(lornerex.DBII.bbDBCommander cmd, long ID_DATABLOCK)
        {
            lornerex.DBII.bbDBSelectParams p = new lornerex.DBII.bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(Cz.ID_DATABLOCK, ID_DATABLOCK);
            // Returns every stored row of the datablock; callers such as bbDataList.Load set
            // Parent afterwards.
            return cmd.Select<bbDATA>(p, -1);
        }

        public object AllreadyExists(lornerex.DBII.bbDBCommander cmd)
        {
            lornerex.DBII.bbDBSelectParams p = new lornerex.DBII.bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(Cz.ID_DATABLOCK, ID_DATABLOCK);
            // CAS is compared against the column named by Cz.TIME. A row counts as existing when
            // datablock, that time and TYP all match.
            p.Condition.AndEquals(Cz.TIME, CAS);
            p.Condition.AndEquals(Cz.TYP, TYP);
            return cmd.SelectFirst<bbDATA>(p);
        }
    }
}
