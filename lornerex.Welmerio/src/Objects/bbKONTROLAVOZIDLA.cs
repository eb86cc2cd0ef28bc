/*
 * Maps one vehicle within one check (a KONTROLAVOZIDLA row) to the database through
 * attribute-driven column definitions, and also defines a list type for named, typed user
 * parameters. ZapisAktualizujVozidlo is the main entry point. It looks up the row for a
 * check/vehicle pair. For a new pair it seeds the record (InicializujHodnotyNoveKontrolyVozidla),
 * inserts it, copies the vehicle's current details into it (UpdateVozidloInfo) and saves its
 * parameters; for an existing pair it only refreshes the vehicle details. Seeding reads the most
 * recent earlier entry for the same user and check type through PosledniKontrolaVozidla,
 * preferring the same check. Parameters are written under the owning record's ID_KONTROLAVOZIDLA,
 * so they are saved only after the row has been written.
 */
using System;
using System.Collections.Generic;
using System.Text;

using lornerex.DBII;
using lornerex.Calc;
using lornerex.App;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// List of parameter items for one owner, each addressed by its KOD; lookups are linear, and
    /// codes should be unique because FindByName returns only the first match.
    /// </summary>
    public class bbKONTROLAUZIVATEL_PARS : List<bbKONTROLAUZIVATEL_PAR>
    {
        /// <summary>
        /// Fills the list with whatever bbKONTROLAUZIVATEL_PAR.Load returns for the given owner id;
        /// the list is empty if it returns nothing.
        /// </summary>
        public bbKONTROLAUZIVATEL_PARS(bbDBCommander cmd, long ID_KONTROLAUZIVATEL)
        {
            AddRange(bbKONTROLAUZIVATEL_PAR.Load(cmd, ID_KONTROLAUZIVATEL));
        }

        /// <summary>
        /// Stamps every item with the given owner id before writing it, so items created in memory
        /// by GetParam, whose owner id was never set, are attached to this owner; only items
        /// currently in the list are written.
        /// </summary>
        public void Save(bbDBCommander cmd, long ID_KONTROLAUZIVATEL)
        {
            foreach (bbKONTROLAUZIVATEL_PAR par in this)
            {
                par.ID_KONTROLAUZIVATEL = ID_KONTROLAUZIVATEL;
                bbKONTROLAUZIVATEL_PAR.SetParam(cmd, par);
            }
        }

        /// <summary>
        /// Uses exact, case-sensitive string comparison and returns null when no item has that
        /// code.
        /// </summary>
        public bbKONTROLAUZIVATEL_PAR FindByName(string name)
        {
            foreach (bbKONTROLAUZIVATEL_PAR par in this)
            {
                if (par.KOD == name)
                {
                    return par;
                }
            }
            return null;
        }

        /// <summary>
        /// Find-or-create: an unknown code appends a new item, so every getter below also grows the
        /// list, and a later Save writes that entry too. Example: GetDouble("X") on an empty list
        /// adds one item with KOD "X" and returns whatever a fresh item holds.
        /// </summary>
        public bbKONTROLAUZIVATEL_PAR GetParam(string name)
        {
            bbKONTROLAUZIVATEL_PAR par = FindByName(name);
            if (par == null)
            {
                par = new bbKONTROLAUZIVATEL_PAR();
                par.KOD = name;
                this.Add(par);
            }
            return par;
        }

        public void SetDouble(string kod, double value) { GetParam(kod).HOD_CISLO = value; }
        public double GetDouble(string kod) { return GetParam(kod).HOD_CISLO; }

        public void SetString(string kod, string value) { GetParam(kod).HOD_ZNAKY = value; }
        public string GetString(string kod) { return GetParam(kod).HOD_ZNAKY; }

        public void SetDateTime(string kod, DateTime value) { GetParam(kod).HOD_DATUM = value; }
        public DateTime GetDateTime(string kod) { return GetParam(kod).HOD_DATUM; }

        /// <summary>
        /// Text is stored as UTF-16 little-endian bytes, so "AB" becomes 4 bytes; it must be read
        /// back with GetBlobText, not with a single-byte decoding.
        /// </summary>
        public void SetBlobText(string kod, string text) { GetParam(kod).HOD_BLOB = System.Text.Encoding.Unicode.GetBytes(text); }        
        /// <summary>
        /// Any decoding failure, such as an item whose blob is still null, yields an empty string
        /// instead of an exception.
        /// </summary>
        public string GetBlobText(string kod) { try { return System.Text.Encoding.Unicode.GetString(GetParam(kod).HOD_BLOB); } catch { return ""; } }
        
        /// <summary>
        /// Decodes the blob with System.Drawing; returns null when the blob is missing or is not a
        /// readable image.
        /// </summary>
        public System.Drawing.Image GetBlobImage(string kod)
        {
            try
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream(GetParam(kod).HOD_BLOB);
                {
                    return System.Drawing.Image.FromStream(ms);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Stores the bytes as given, with no check that they form an image; GetBlobImage returns
        /// null for them if they don't.
        /// </summary>
        public void SetBlobImage(string kod, byte[] image) 
        { 
            GetParam(kod).HOD_BLOB = image; 
        }

    }
    
    [bbDBTable("KONTROLAVOZIDLA")]
    [bbDBUpperExport()]
    public partial class bbKONTROLAVOZIDLA : bbTABLE_BASE, IbbDBIIImportable
    {
        /// <summary>
        /// Starts as an empty collection, so a new record can carry parameters before it is stored;
        /// ParamsLoad replaces it with what is stored for the current ID_KONTROLAVOZIDLA.
        /// </summary>
        public bbKONTROLAVOZIDLA_PARS Params = new bbKONTROLAVOZIDLA_PARS();

        /// <summary>
        /// Looks for a stored row with the same vehicle and check, ignoring this record's own
        /// identity. Insert and ZapisAktualizujVozidlo use it to avoid a second row for a pair.
        /// Returns the row typed as object, or null when none is found.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams pars = new bbDBSelectParams(false, false);
            pars.Condition.AndEqualsRef(_colKONTROLAVOZIDLA.ID_VOZIDLA, this.ID_VOZIDLA);
            pars.Condition.AndEqualsRef(_colKONTROLAVOZIDLA.ID_KONTROLA, this.ID_KONTROLA);
            return cmd.SelectFirst<bbKONTROLAVOZIDLA>(pars);
        }

        private long _ID_KONTROLAVOZIDLA;
        [bbDBFieldIdentity()]
        public long ID_KONTROLAVOZIDLA
        {
            get { return _ID_KONTROLAVOZIDLA; }
            set { _ID_KONTROLAVOZIDLA = value; }
        }

        private long _ID_VOZIDLA;
        /// <summary>
        /// Left-joined reference to the vehicle master; the descriptive fields below are a copy of
        /// that vehicle taken by UpdateVozidloInfo, not live values.
        /// </summary>
        [bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_KVOZIDLA_VOZIDLA", bbDBSQLJoinType.LeftJoin)]
        public long ID_VOZIDLA
        {
            get { return _ID_VOZIDLA; }
            set { _ID_VOZIDLA = value; }
        }

        private long _ID_KONTROLA;
        /// <summary>
        /// Reference to the owning check; together with ID_VOZIDLA it forms the pair used by
        /// AllreadyExists, LoadByVozidlo and Delete.
        /// </summary>
        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_KVOZIDLA_KONTROLA", bbDBSQLJoinType.LeftJoin)]
        public long ID_KONTROLA
        {
            get { return _ID_KONTROLA; }
            set { _ID_KONTROLA = value; }
        }

        private long _ID_KRIDIC;
        /// <summary>
        /// Joined under the alias KRIDIC; deleting the referenced row sets this to null instead of
        /// deleting this entry (SetNull cascade mode).
        /// </summary>
        [bbDBFieldReference("KONTROLARIDICI", "KRIDIC", "ID_KONTROLARIDICI", "FK_KVOZIDLA_KRIDIC", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.SetNull)]
        public long ID_KRIDIC //! informace o řidiči na začátku evidované kontroly
        {
            get { return _ID_KRIDIC; }
            set { _ID_KRIDIC = value; }
        }

        private long _ID_KPRIVES;
        /// <summary>
        /// Self-reference into this same table under the alias KPRIVES, so a trailer is itself a
        /// KONTROLAVOZIDLA row; removing it clears this link through the SetNull cascade mode.
        /// </summary>
        [bbDBFieldReference("KONTROLAVOZIDLA", "KPRIVES", "ID_KONTROLAVOZIDLA", "FK_KVOZIDLA_KPRIVES", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.SetNull)]
        public long ID_KPRIVES //! informace o kamionovém přívěsu
        {
            get { return _ID_KPRIVES; }
            set { _ID_KPRIVES = value; }
        }

        /// <summary>
        /// DateTime.MinValue marks an unset time; InicializujHodnotyNoveKontrolyVozidla sets it to
        /// the current UTC time for new entries, and PosledniKontrolaVozidla orders by it.
        /// </summary>
        private DateTime _CAS = DateTime.MinValue;
        [bbDBFieldValue(true)]
        [lornerex.Libs.DataModel.bbDMCaption("Čas založení")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [lornerex.Libs.DataModel.bbDMFormat("dd.MM.yyyy HH:mm")]
        [lornerex.Libs.DataModel.bbDMEnableNull(false, "1990-01-01")]
        [lornerex.Libs.DataModel.bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [lornerex.Libs.DataModel.bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("Main")]
        public DateTime CAS
        {
            get { return _CAS; }
            set { _CAS = value; }
        }

        /// <summary>
        /// Start of the checked interval; stays MinValue unless a bbInterval is passed when the
        /// entry is created.
        /// </summary>
        private DateTime _CAS_OD = DateTime.MinValue;
        [bbDBFieldValue(true)]
        [lornerex.Libs.DataModel.bbDMCaption("Čas od")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [lornerex.Libs.DataModel.bbDMFormat("dd.MM.yyyy HH:mm")]
        [lornerex.Libs.DataModel.bbDMEnableNull(false, "1990-01-01")]
        [lornerex.Libs.DataModel.bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [lornerex.Libs.DataModel.bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("Main")]
        public DateTime CAS_OD
        {
            get { return _CAS_OD; }
            set { _CAS_OD = value; }
        }

        private DateTime _CAS_DO = DateTime.MinValue;
        [bbDBFieldValue(true)]
        [lornerex.Libs.DataModel.bbDMCaption("Čas do")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [lornerex.Libs.DataModel.bbDMFormat("dd.MM.yyyy HH:mm")]
        [lornerex.Libs.DataModel.bbDMEnableNull(false, "1990-01-01")]
        [lornerex.Libs.DataModel.bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [lornerex.Libs.DataModel.bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("Main")]
        public DateTime CAS_DO
        {
            get { return _CAS_DO; }
            set { _CAS_DO = value; }
        }

        /// <summary>
        /// Stored as ASCII, up to 20 characters, and filled from the vehicle by UpdateVozidloInfo.
        /// </summary>
        private string _SPZ = "";
        [bbDBFieldValue(20, bbDBStringType.STRING_ASCII, true)]
        [lornerex.Libs.DataModel.bbDMCaption("RZ")]
        [lornerex.Libs.DataModel.bbDMValueSizeAttibute(20)]
        [lornerex.Libs.DataModel.bbDMMeasureValue("0123456789012345")]
        [lornerex.Libs.DataModel.bbDMEnableNull(false)]
        [System.ComponentModel.Category("Main")]
        public string SPZ
        {
            get { return _SPZ; }
            set { _SPZ = value; }
        }

        private string _ZNACKA = "";
        [bbDBFieldValue(128, bbDBStringType.STRING_ASCII, true)]
        [lornerex.Libs.DataModel.bbDMCaption("Značka")]
        [lornerex.Libs.DataModel.bbDMValueSizeAttibute(128)]
        [lornerex.Libs.DataModel.bbDMMeasureValue("Mercedes-Benz daimler a pod")]
        [System.ComponentModel.Category("Main")]
        public string ZNACKA
        {
            get { return _ZNACKA; }
            set { _ZNACKA = value; }
        }

        private string _TYP = "";
        [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true)]
        [lornerex.Libs.DataModel.bbDMCaption("Typ")]
        [lornerex.Libs.DataModel.bbDMValueSizeAttibute(32)]
        [lornerex.Libs.DataModel.bbDMMeasureValue("typ vozidla 3456")]
        [System.ComponentModel.Category("Main")]
        public string TYP
        {
            get { return _TYP; }
            set { _TYP = value; }
        }

        private string _TACHOGRAF = "";
        /// <summary>
        /// Single-character code; STR_TACHOGRAF turns it into display text through
        /// bbVOZIDLO.STR_TACHOGRAF_KOD.
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.STRING, true)]
        [lornerex.Libs.DataModel.bbDMCaption("Typ tachografu")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("Analogovy tachograf")]
        [bbDMVozidloTachografCombo()]
        [System.ComponentModel.Category("Tachograph")]
        public string TACHOGRAF
        {
            get { return _TACHOGRAF; }
            set { _TACHOGRAF = value; }
        }

        private string _STATEVID = "";
        /// <summary>
        /// Three-character code referencing bbSTAT.KOD; STATEVID_STR renders its display text.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.STRING, true)]
        [lornerex.Libs.DataModel.bbDMCaption("Stát evidence vozidla")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("Nemecka spolkova republika")]
        [lornerex.Libs.DataModel.bbDMReference(typeof(bbSTAT), "KOD")]
        [System.ComponentModel.Category("Main")]
        public string STATEVID
        {
            get { return _STATEVID; }
            set { _STATEVID = value; }
        }

        private int _HMOTNOST = 0;
        [bbDBFieldValue(true)]
        [lornerex.Libs.DataModel.bbDMCaption("Hmotnost")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("#####")]
        [lornerex.Libs.DataModel.bbDMUnits("kg")]
        [System.ComponentModel.Category("Main")]
        public int HMOTNOST
        {
            get { return _HMOTNOST; }
            set { _HMOTNOST = value; }
        }

        private int _ROKVYR = 0;
        [bbDBFieldValue(true)]
        [lornerex.Libs.DataModel.bbDMCaption("Rok výroby")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("#####")]
        [System.ComponentModel.Category("Main")]
        public int ROKVYR
        {
            get { return _ROKVYR; }
            set { _ROKVYR = value; }
        }

        private string _ADR_CISLO = "";
        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, true)]
        [lornerex.Libs.DataModel.bbDMCaption("ADR číslo")]
        [lornerex.Libs.DataModel.bbDMValueSizeAttibute(20)]
        [lornerex.Libs.DataModel.bbDMMeasureValue("123456789")]
        [System.ComponentModel.Category("ADR")]
        public string ADR_CISLO
        {
            get { return _ADR_CISLO; }
            set { _ADR_CISLO = value; }
        }

        private DateTime _ADR_PLATNOST = DateTime.MinValue;
        /// <summary>
        /// Unlike the creation and interval times, this date may be empty.
        /// </summary>
        [bbDBFieldValue(true)]
        [lornerex.Libs.DataModel.bbDMCaption("ADR - Datum platnosti")]
        [lornerex.Libs.DataModel.bbDMFormat("dd.MM.yyyy")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("dd.MM.yyyy")]
        [lornerex.Libs.DataModel.bbDMEnableNull(true, "1990-01-01")]
        [lornerex.Libs.DataModel.bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [lornerex.Libs.DataModel.bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("ADR")]
        public DateTime ADR_PLATNOST
        {
            get { return _ADR_PLATNOST; }
            set { _ADR_PLATNOST = value; }
        }

        private string _DRUH = "";
        /// <summary>
        /// Two-character code, rendered by STR_DRUH.
        /// </summary>
        [bbDBFieldValue(2, bbDBStringType.STRING, true)]
        [lornerex.Libs.DataModel.bbDMCaption("Druh")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("M1 - doprava do 8 osob kromě řidiče, víceúčelová vozidla")]
        [bbDMVozidloDruhCombo()]
        [System.ComponentModel.Category("Main")]
        public string DRUH
        {
            get { return _DRUH; }
            set { _DRUH = value; }
        }

        /// <summary>
        /// Read-only value derived on every read from STATEVID; it has no setter and no bbDBField
        /// attribute.
        /// </summary>
        [lornerex.Libs.DataModel.bbDMCaption("Stát evidence vozidla")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("Nemecka spolkova republika")]
        [System.ComponentModel.Category("Main")]
        public string STATEVID_STR
        {
            get { return bbSTAT.STR_STAT(this.STATEVID); }
        }

        [lornerex.Libs.DataModel.bbDMCaption("Typ tachografu")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("Analogovy tachograf")]
        [System.ComponentModel.Category("Main")]
        public string STR_TACHOGRAF
        {
            get { return bbVOZIDLO.STR_TACHOGRAF_KOD(this.TACHOGRAF); ; }
        }

        [lornerex.Libs.DataModel.bbDMCaption("Druh")]
        [lornerex.Libs.DataModel.bbDMMeasureValue("M1 - doprava do 8 osob kromě řidiče, víceúčelová vozidla")]
        [System.ComponentModel.Category("Main")]
        public string STR_DRUH
        {
            get { return bbVOZIDLO.STR_DRUH_KOD(this.DRUH); }
        }

        /// <summary>
        /// Returns the same resource image for every entry.
        /// </summary>
        public System.Drawing.Image IMG16x16
        {
            get { return lornerex.Welmerio.Objects.Properties.Resources.VOZIDLO_IMG; }
        }
 

        // parametry
        public void ParamsLoad(bbDBCommander cmd)
        {
            // Replaces the whole collection and discards unsaved in-memory changes;
            // ID_KONTROLAVOZIDLA must already be set, because it selects which parameters are
            // read.
            this.Params = new bbKONTROLAVOZIDLA_PARS(cmd, ID_KONTROLAVOZIDLA);
        }

        /// <summary>
        /// Writes the parameters under the current ID_KONTROLAVOZIDLA, so it must run after the row
        /// is stored; a null collection is skipped.
        /// </summary>
        public void ParamsSave(bbDBCommander cmd)
        {
            if (Params != null)
            {
                Params.Save(cmd, ID_KONTROLAVOZIDLA);
            }
        }

        public static bbKONTROLAVOZIDLA LoadByID(bbDBCommander cmd, long ID_KONTROLAVOZIDLA)
        {
            return cmd.SelectFirst<bbKONTROLAVOZIDLA>(ID_KONTROLAVOZIDLA, true, true);
        }

        /// <summary>
        /// Returns the first row for the check/vehicle pair, or null; unlike AllreadyExists it
        /// returns the typed record and uses different select flags.
        /// </summary>
        public static bbKONTROLAVOZIDLA LoadByVozidlo(bbDBCommander cmd, long ID_KONTROLA, long ID_VOZIDLA)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEqualsRef(_colKONTROLAVOZIDLA.ID_KONTROLA, ID_KONTROLA);
            sp.Condition.AndEqualsRef(_colKONTROLAVOZIDLA.ID_VOZIDLA, ID_VOZIDLA);
            return cmd.SelectFirst<bbKONTROLAVOZIDLA>(sp);
        }

        /// <summary>
        /// Returns every vehicle entry of one check; the result may be empty.
        /// </summary>
        public static bbKONTROLAVOZIDLA[] Load(bbDBCommander cmd, long ID_KONTROLA)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEqualsRef(_colKONTROLAVOZIDLA.ID_KONTROLA, ID_KONTROLA);
            return cmd.Select<bbKONTROLAVOZIDLA>(sp);
        }


        /// <summary>
        /// Finds the most recent vehicle entry among checks of the given type owned by the given
        /// user. ID_KONTROLA and NOT_ID_KONTROLAVOZIDLA are optional filters, where zero or less
        /// means no filter. Example: (cmd, 0, 15, 7, "A") searches all type "A" checks of user 7
        /// and skips entry 15.
        /// </summary>
        public static bbKONTROLAVOZIDLA PosledniKontrolaVozidla(bbDBCommander cmd, long ID_KONTROLA, long NOT_ID_KONTROLAVOZIDLA, long ID_UZIVATEL, string TYP_KONTROLY)
        {
            bbDBSelectParams sp = new bbDBSelectParams(true, true);

            // propoj se na definici kontroly protoze potřebujeme hledat v rámci ID_UZIRATELE a TYPU KONTROLY
            bbDBSQLJoin join = new bbDBSQLJoin();
            // An inner join drops any entry whose check row is missing or does not match the user
            // and type.
            join.JoinType = bbDBSQLJoinType.InnerJoin;
            join.TableName = _tableKONTROLA;
            join.Predicate.AndEqualsRef(_tableKONTROLAVOZIDLA, _colKONTROLAVOZIDLA.ID_KONTROLA, _tableKONTROLA, _colKONTROLA.ID_KONTROLA);
            join.Predicate.AndEquals(_tableKONTROLA, _colKONTROLA.TYP, TYP_KONTROLY);
            join.Predicate.AndEquals(_tableKONTROLA, _colKONTROLA.ID_UZIVATEL, ID_UZIVATEL);
            if (ID_KONTROLA > 0)
            {   // hledej default jen v té kontrole kde se s ním začíná pracovat
                join.Predicate.AndEqualsRef(_tableKONTROLA, _colKONTROLA.ID_KONTROLA, ID_KONTROLA);
            }
            sp.Joins.Add(join);


            if (NOT_ID_KONTROLAVOZIDLA > 0)
            {   // hledej nejposlednejsi KV a nesmí se rovna ID_KONTROLAAVOZIDLA které právě píšu
                sp.Condition.AndNotEqualsRef(_colKONTROLAVOZIDLA.ID_KONTROLAVOZIDLA, NOT_ID_KONTROLAVOZIDLA);
            }

            // seřaď podle času kontroly a vem poslední
            sp.Order.Add(new bbDBSQLOrderItem(_tableKONTROLAVOZIDLA, _colKONTROLAVOZIDLA.CAS, false, true));

            // Only the first row of the ordered result is returned, or null when nothing matches.
            return cmd.SelectFirst<bbKONTROLAVOZIDLA>(sp);
        }

        static public bbVersionText v001 = new bbVersionText(_colKONTROLAVOZIDLA.ID_KONTROLAVOZIDLA, _colKONTROLAVOZIDLA.TYP);

        /// <summary>
        /// Searches in two steps: first within ID_KONTROLA, then across all of the user's checks of
        /// that type. If ID_KONTROLA is zero the two queries are identical, so a miss runs the same
        /// query twice.
        /// </summary>
        public static bbKONTROLAVOZIDLA PosledniKontrolaVozidlaPrednostKontrola(bbDBCommander cmd, long ID_KONTROLA, long NOT_ID_KONTROLAVOZIDLA, long ID_UZIVATEL, string TYP_KONTROLY)
        {
            bbKONTROLAVOZIDLA kv = PosledniKontrolaVozidla(cmd, ID_KONTROLA, NOT_ID_KONTROLAVOZIDLA, ID_UZIVATEL, TYP_KONTROLY);
            if (kv != null)
            {   // pokud nalezeno pouze v ID_KONTROLA tak vrať
                return kv;
            }

            // pokud nenalezna kontrola vozidla v rámci kontroly, zkus nalézt kontrolu i v rámci jiných kontrol             
            return PosledniKontrolaVozidla(cmd, 0, NOT_ID_KONTROLAVOZIDLA, ID_UZIVATEL, TYP_KONTROLY);
        }

        /// <summary>
        /// Seeds a new, not yet stored entry: sets its creation time and optional interval, then
        /// copies the posledni_slozeny_interval parameter from the latest earlier entry of the same
        /// user and check type. If the check cannot be loaded or no earlier entry exists, it stops
        /// after the time fields. Only the object in memory changes; the caller stores it.
        /// </summary>
        public static void InicializujHodnotyNoveKontrolyVozidla(bbDBCommander cmd, bbKONTROLAVOZIDLA kInicializaci, long ID_KONTROLA, bbInterval intervalKontroly = null)
        {
            // nastav aktuální čas na kterém se zakládá kotrola
            kInicializaci.CAS = DateTime.Now.ToUniversalTime();

            // pokud je zadán interval tak inicializuj
            if (intervalKontroly != null)
            {
                // Both interval ends are copied together; without an interval they stay MinValue.
                kInicializaci.CAS_OD = intervalKontroly.CAS_OD;
                kInicializaci.CAS_DO = intervalKontroly.CAS_DO;
            }

            // načti prepsaný DEFAULT - aktuální kontrola
            bbKONTROLA prepisovaciKONTROLA = bbKONTROLA.LoadByID(cmd, ID_KONTROLA);
            if (prepisovaciKONTROLA == null)
            {   // pokud kontrolu nemamiže inciializovat tak konec
                return;
            }

            // načti poslední kontrolu a injicializuj ji
            bbKONTROLAVOZIDLA posledniKV = PosledniKontrolaVozidlaPrednostKontrola(cmd, prepisovaciKONTROLA.ID_KONTROLA, 0, prepisovaciKONTROLA.ID_UZIVATEL, prepisovaciKONTROLA.TYP);
            // No exclusion id is passed above, because the entry being seeded is not in the
            // database yet and cannot match itself.
            if (posledniKV == null)
            {   // pokud nenalezna žádná předchozí kontrola tak konec
                return;
            }

            // načti parametry posledni kontroly - ítnerval práce skládáme podle vzoru tj. 2 dny skladame 48, 3 skládáme 72
            posledniKV.ParamsLoad(cmd);
            // Only this one parameter is carried over, as a string; it reaches the database only
            // when the caller later runs ParamsSave.
            kInicializaci.Params.SetString(_colKONTROLAVOZIDLA.posledni_slozeny_interval, posledniKV.Params.GetString(_colKONTROLAVOZIDLA.posledni_slozeny_interval));
        }

        /// <summary>
        /// Does nothing when a row for the same check/vehicle pair already exists, so the caller
        /// cannot tell from the call whether a row was written; each insert costs one extra select.
        /// </summary>
        public void Insert(bbDBCommander cmd)
        {
            object kv = AllreadyExists(cmd);
            if (kv != null)
                return; //toto vozidlo je jiz v kontrolez

            cmd.Insert(this);
        }

        public void Update(bbDBCommander cmd)
        {
            // Writes the record in MarkDatChange mode but leaves Params unsaved; UpdateWithParams
            // does both.
            cmd.Update(this, true, bbDBUpdateMode.MarkDatChange);
        }

        /// <summary>
        /// Deletes by the check/vehicle pair rather than by this row's identity. Every table in the
        /// database structure that references both the check key and the vehicle key gets a
        /// cascading delete of rows matching the pair. Example: a table holding ID_KONTROLA and
        /// ID_VOZIDLA loses all rows for that pair, whether or not they point to this entry.
        /// </summary>
        public void Delete(bbDBCommander cmd)
        {
            // agreguj DELETE condition
            bbDBSelectParams sp = new bbDBSelectParams(false, false);
            sp.Condition.AndEqualsRef(_colKONTROLAVOZIDLA.ID_KONTROLA, ID_KONTROLA);
            sp.Condition.AndEqualsRef(_colKONTROLAVOZIDLA.ID_VOZIDLA, ID_VOZIDLA);

            // DELETE CASCADE všechny tyb které mají zároveň ID_KONTROLA a ID_VOZIDLA
            foreach (var table in cmd.DB.DatabaseStructure.Tables)
            {
                // Both references are required; a table linked to only one of the two keys is not
                // touched.
                if( table.FindReference(_tableKONTROLA, _colKONTROLAVOZIDLA.ID_KONTROLA, _colKONTROLAVOZIDLA.ID_KONTROLA) != null &&
                    table.FindReference(_tableVOZIDLO, _colVOZIDLO.ID_VOZIDLA, _colVOZIDLO.ID_VOZIDLA) != null
                    )
                {   // zmaž všechny řádky v tabulkách které mají 
                    cmd.DeleteCascade(table, sp);
                }
            }
        }

        /// <summary>
        /// Refreshes the copy of ten descriptive vehicle fields from the current vehicle record and
        /// writes the row at once, so the row must already exist. Throws when the vehicle cannot be
        /// loaded, before any field is changed.
        /// </summary>
        public void UpdateVozidloInfo(bbDBCommander cmd)
        {   // aktualizuj detaily o vozidle pro toto dané VOZIDLO v předmětné KV

            // načti VOZ
            bbVOZIDLO voz = bbVOZIDLO.LoadByID(cmd, this.ID_VOZIDLA);
            if (voz == null)
            {   // toto je chyba!
                throw new Exception(_colKONTROLAVOZIDLA.chyba_VOZ_null);
            }

            this.SPZ = voz.SPZ;
            this.ZNACKA = voz.ZNACKA;
            this.TYP = voz.TYP;
            this.TACHOGRAF = voz.TACHOGRAF;
            this.STATEVID = voz.STATEVID;
            this.HMOTNOST = voz.HMOTNOST;
            this.ROKVYR = voz.ROKVYR;
            this.ADR_CISLO = voz.ADR_CISLO;
            this.ADR_PLATNOST = voz.ADR_PLATNOST;
            this.DRUH = voz.DRUH;
                        
            // Saves only the row; Params stay unsaved.
            cmd.Update(this, true, bbDBUpdateMode.MarkDatChange);
        }

        /// <summary>
        /// Writes the row first, then the parameters, both keyed by the current identity.
        /// </summary>
        public void UpdateWithParams(bbDBCommander cmd)
        {
            cmd.Update(this, true, bbDBUpdateMode.MarkDatChange);
            ParamsSave(cmd);
        }

        /// <summary>
        /// Creates or refreshes the entry for a check/vehicle pair and returns the stored record.
        /// For a new pair it seeds, inserts, copies the vehicle details and saves the seeded
        /// parameters, in that order. Parameters come last because they are written under
        /// ID_KONTROLAVOZIDLA, which must belong to a stored row. For an existing pair the interval
        /// argument is ignored and only the vehicle details are refreshed.
        /// </summary>
        public static bbKONTROLAVOZIDLA ZapisAktualizujVozidlo(bbDBCommander cmd, long ID_KONTROLA, long ID_VOZIDLA, bbInterval intervalKontroly = null)
        {
            bbKONTROLAVOZIDLA newKV = new bbKONTROLAVOZIDLA();
            newKV.ID_KONTROLA = ID_KONTROLA;
            newKV.ID_VOZIDLA = ID_VOZIDLA;

            bbKONTROLAVOZIDLA kvInDB = newKV.AllreadyExists(cmd) as bbKONTROLAVOZIDLA;
            if (kvInDB == null)
            {   // pokud kontrola vozidla není v DB - založ ji
                InicializujHodnotyNoveKontrolyVozidla(cmd, newKV, ID_KONTROLA, intervalKontroly);
                // Insert repeats the existence check already made above.
                newKV.Insert(cmd);                              // zapiš prázdnou 
                newKV.UpdateVozidloInfo(cmd);                   // aktualizuj ji daty z vozidla
                newKV.ParamsSave(cmd);                  // ulož parametry pokud existuje jejich inicializace
                return newKV;
            }
            else
            {   // pokud kontrolu modifikuj a aktualizuj
                // The row is written once here unchanged, and again inside UpdateVozidloInfo with
                // the fresh vehicle details.
                cmd.Update(kvInDB, true, bbDBUpdateMode.MarkDatChange);
                kvInDB.UpdateVozidloInfo(cmd);
                return kvInDB; 
            }

        }

    }
}
