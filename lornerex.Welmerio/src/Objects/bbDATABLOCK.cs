/*
 * Maps one record of the DATABLOCK table together with its list of child bbDATA items, and adds
 * display helpers, filtered queries, persistence and speed calculation. The static loaders and
 * counters build bbDBSQLCondition filters, mostly on group, driver, vehicle, check ID, time window
 * and TYP, and run them through a bbDBCommander. Save and Update first call PrekryvDat to reject a
 * record that overlaps another, then write this row and replace its child rows inside one
 * transaction. The import and interval-export interfaces reuse the same overlap lookup and export
 * filters. CalculateSpeeds reads HodinJizdy and KM, then spreads the average speed over the child
 * items flagged RozpocistKm.
 */
using System;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;
using System.Drawing;
using System.ComponentModel;

namespace lornerex.Welmerio.Objects;

[DBII.bbDBTable("DATABLOCK")]
[DBII.bbDBUpperExport]
public partial class bbDATABLOCK : DBII.bbTABLE_BASE, DBII.IbbDBIIImportable, DBII.IbbDBIIIntervalExportable, IComparable<bbDATABLOCK>
{
    /// <summary>
    /// Child bbDATA items owned by this block, created with this record as owner; Save and Update
    /// write exactly these items as the block's child rows.
    /// </summary>
    public bbDataList Data;

    public bool KartaVlozena = true;

    public bbDATABLOCK()
    {
        // The list is created here, so Data is never null on a freshly constructed record.
        Data = new bbDataList(this);
    }

    public override string ToString()
    {
        // The text is appended to the overlap error thrown by Save and Update, so it identifies
        // the conflicting record by ID and time span.
        return "ID: " + ID_DATABLOCK.ToString() + ", Od: " + CAS_OD.ToString() + ", do: " + CAS_DO.ToString();
    }

    // Metody rozhranni IbbDBIIImportable

    public object AllreadyExists(DBII.bbDBCommander cmd)
    {
        // Passes this record's own ID as notID, so the record never counts as overlapping itself;
        // a non-null result is the existing record it collides with.
        return PrekryvDat(cmd, this.ID_DATABLOCK, this.ID_RIDICI, this.ID_WEBGROUP, this.ID_KONTROLA, this.CAS_OD, this.CAS_DO);
    }

    // Metody rozhranni IbbDBIIIntervalExportable

    public object[] ExportSelectInterval(DBII.bbDBCommander cmd,
        DateTime CAS_OD, DateTime CAS_DO,
        string EXPORTMARK, object SpecificConditionData, int maxRows)
    {
        // Picks records for interval export: only rows with ID_KONTROLA and ID_VOZIDLA equal to 0,
        // and with a TYP of KOTOUC or RUCNE.
        bbDBSelectParams param = new bbDBSelectParams(false, false);
        param.Condition.AndEqualsRef(nameof(ID_KONTROLA), 0);
        param.Condition.AndEqualsRef(nameof(ID_VOZIDLA), 0);

        // If EXPORTMARK equals the EXPORTNUL resource, rows are not filtered by mark. Any other
        // mark skips rows whose IMPORTSTATE already equals it.
        if (EXPORTMARK != cResources.Get__DATABLOCK_EXPORTNUL())
            param.Condition.AndNotEquals(nameof(IMPORTSTATE), EXPORTMARK);

        // The window is applied to CAS_DO and is half-open, (CAS_OD, CAS_DO]. For example, with a
        // window ending at 10:00, a block ending at 10:00 is included, and a block ending exactly
        // at the window start is not.
        param.Condition.AndGreater(nameof(CAS_DO), CAS_OD);
        param.Condition.AndLowerEquals(nameof(CAS_DO), CAS_DO);

        // The two type tests are OR-ed inside their own condition and then AND-ed in, giving (TYP
        // = KOTOUC OR TYP = RUCNE) instead of letting the OR bind to the whole filter.
        bbDBSQLCondition condTyp = new bbDBSQLCondition();
        condTyp.OrEquals(nameof(TYP), cResources.Get__DATABLOCK_TYP_KOTOUC());
        condTyp.OrEquals(nameof(TYP), cResources.Get__DATABLOCK_TYP_RUCNE());
        param.Condition.AndCondition(condTyp);

        return cmd.Select<bbDATABLOCK>(param, maxRows);
    }

    /// <summary>
    /// Counts with the same filter that ExportSelectInterval uses, so the count agrees with the
    /// rows exported; any change to one filter must also be made in the other.
    /// </summary>
    public long GetCount(DBII.bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO,
        string EXPORTMARK, object SpecificConditionData)
    {
        bbDBSQLCondition condition = new bbDBSQLCondition();
        condition.AndEqualsRef(nameof(ID_KONTROLA), 0);
        condition.AndEqualsRef(nameof(ID_VOZIDLA), 0);

        if (EXPORTMARK != cResources.Get__DATABLOCK_EXPORTNUL())
            condition.AndNotEquals(nameof(IMPORTSTATE), EXPORTMARK);

        condition.AndGreater(nameof(CAS_DO), CAS_OD);
        condition.AndLowerEquals(nameof(CAS_DO), CAS_DO);

        bbDBSQLCondition condTyp = new bbDBSQLCondition();
        condTyp.OrEquals(nameof(TYP), cResources.Get__DATABLOCK_TYP_KOTOUC());
        condTyp.OrEquals(nameof(TYP), cResources.Get__DATABLOCK_TYP_RUCNE());
        condition.AndCondition(condTyp);

        // The instance is passed only to tell SelectCount which table to count; its field values
        // play no part in the condition.
        var obj = cmd.SelectCount(this, condition);
        return obj.AsLong;
    }

    /// <summary>
    /// Backing fields; the strings start as string.Empty and the dates as DateTime.MinValue, so a
    /// new record has no null text.
    /// </summary>
    long id_datablock;
    long id_vozidla;
    string typ = string.Empty;
    DateTime cas_od = DateTime.MinValue;
    DateTime cas_do = DateTime.MinValue;
    int tachstart;
    int tachkonec;
    int prekroceni;
    string osadka = string.Empty;
    string poznamka = string.Empty;
    float km_graf;
    string kontrola = string.Empty;
    string slot = string.Empty;
    string neuzavreno = string.Empty;
    string ridic_jmeno = string.Empty;
    string ridic_prijmeni = string.Empty;
    string ridic_pripis = string.Empty;
    /// <summary>
    /// These display attributes are on the backing field of the vehicle registration, while the
    /// public STR_VOZIDLO property carries only the join mapping.
    /// </summary>
    [bbDMCaption("RZ")]
    [bbDMMeasureValue("0123456789012345")]
    [Category("Vozidlo")]
    string str_vozidlo = string.Empty;
    string uzivatel_jmeno = string.Empty;
    string uzivatel_prijmeni = string.Empty;
    string uzivatel_pripis = string.Empty;

    [bbDBFieldIdentity()]
    [Category("ID")]
    public long ID_DATABLOCK { get => id_datablock; set => id_datablock = value; }

    /// <summary>
    /// ID_UZIVATEL, ID_RIDICI and ID_WEBGROUP are declared with bbDMEnableNull(false), unlike the
    /// other references, and all of them start at 0.
    /// </summary>
    [bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_DATABLOCK_UZIVATEL", DBII.bbDBSQLJoinType.InnerJoin, false)]
    [bbDMEnableNull(false)]
    [Category("ID")]
    public long ID_UZIVATEL { get; set; } = 0;

    [bbDBFieldReference("AKCE", "", "ID_AKCE", "FK_DATABLOCK_AKCE", DBII.bbDBSQLJoinType.InnerJoin, true)]
    [Category("ID")]
    public long ID_AKCE { get; set; } = 0;

    [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_DATABLOCK_RIDICI", DBII.bbDBSQLJoinType.InnerJoin, false)]
    [bbDMEnableNull(false)]
    [Category("ID")]
    public long ID_RIDICI { get; set; } = 0;

    [bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_DATABLOCK_VOZIDLA", DBII.bbDBSQLJoinType.InnerJoin, true, DBII.bbDBCascadeDeleteMode.RemoveRecord)]
    [Category("ID")]
    public long ID_VOZIDLA { get => id_vozidla; set => id_vozidla = value; }

    [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_DATABLOCK_KONTROLA", DBII.bbDBSQLJoinType.InnerJoin, true)]
    [Category("ID")]
    public long ID_KONTROLA { get; set; } = 0;

    [bbDBFieldReference("DKEYDATA", "", "ID_DKEYDATA", "FK_DATABLOCK_DKEYDATA", DBII.bbDBSQLJoinType.InnerJoin, true)]
    [Category("ID")]
    public long ID_DKEYDATA { get; set; } = 0;

    [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_DATABLOCK_WEBGROUP", DBII.bbDBSQLJoinType.InnerJoin, false)]
    [bbDMEnableNull(false)]
    [Category("ID")]
    public long ID_WEBGROUP { get; set; } = 0;

    /// <summary>
    /// TYP is a one-character ASCII code; TYP_IMG, TYP_STR, Digital and the loaders all compare it
    /// with cResources type constants.
    /// </summary>
    [bbDBFieldValue(1, DBII.bbDBStringType.STRING_ASCII, false)]
    [bbDMDatablockTypCombo()]
    [bbDMEnableNull(false)]
    [Category("Main")]
    public string TYP { get => typ; set => typ = value; }

    /// <summary>
    /// CAS_OD and CAS_DO carry the same range and format attributes; PrekryvDat and the loaders use
    /// the two together as the block's time interval.
    /// </summary>
    [bbDBFieldValue(false)]
    [bbDMCaption("Čas od")]
    [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
    [bbDMFormat("dd.MM.yyyy HH:mm")]
    [bbDMEnableNull(false, "1990-01-01")]
    [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
    [bbDMLocalizeDateTime(true)]
    [Category("Main")]
    public DateTime CAS_OD { get => cas_od; set => cas_od = value; }

    [bbDBFieldValue(false)]
    [bbDMCaption("Čas do")]
    [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
    [bbDMFormat("dd.MM.yyyy HH:mm")]
    [bbDMEnableNull(false, "1990-01-01")]
    [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
    [bbDMLocalizeDateTime(true)]
    [Category("Main")]
    public DateTime CAS_DO { get => cas_do; set => cas_do = value; }

    [bbDBFieldValue(true)]
    [bbDMCaption("Tachometr počátek")]
    [bbDMMeasureValue("1234567")]
    [Category("Main")]
    public int TACHSTART { get => tachstart; set => tachstart = value; }

    [bbDBFieldValue(true)]
    [bbDMCaption("Tachometr konec")]
    [bbDMMeasureValue("1234567")]
    [Category("Main")]
    public int TACHKONEC { get => tachkonec; set => tachkonec = value; }

    [bbDBFieldValue(true)]
    [bbDMCaption("Počet překročení rychlosti")]
    [bbDMMeasureValue("12345")]
    [Category("Main")]
    public int PREKROCENI { get => prekroceni; set => prekroceni = value; }

    /// <summary>
    /// OSADKA is a one-character code; read and write it through OSADKA_BOOL so that only the ANO
    /// and NE resource values are stored.
    /// </summary>
    [bbDBFieldValue(1, DBII.bbDBStringType.STRING_ASCII, false)]
    [bbDMEnableNull(false)]
    [Category("Main")]
    public string OSADKA { get => osadka; set => osadka = value; }

    [bbDBFieldValue(255, DBII.bbDBStringType.TEXT, true)]
    [bbDMCaption("Poznámka")]
    [bbDMValueSizeAttibute(1024)]
    [bbDMMeasureValue("nejaka akorat dlouha uplne bezpredmetna poznamcicka u vozidla")]
    [Category("Main")]
    public string POZNAMKA { get => poznamka; set => poznamka = value; }

    /// <summary>
    /// KM_GRAF is the fallback distance that KM uses when either odometer reading is unusable.
    /// </summary>
    [bbDBFieldValue(true)]
    [bbDMCaption("Počet KM v grafu")]
    [bbDMMeasureValue("1234567")]
    [bbDMEnableNull(false)]
    [Category("Main")]
    public float KM_GRAF { get => km_graf; set => km_graf = value; }

    [bbDBFieldValue(1, DBII.bbDBStringType.STRING_ASCII, true)]
    [Category("Main")]
    public string KONTROLA { get => kontrola; set => kontrola = value; }

    [bbDBFieldValue(1, DBII.bbDBStringType.STRING_ASCII, true)]
    [bbDMDatablockSlotCombo()]
    public string SLOT { get => slot; set => slot = value; }

    [bbDBFieldValue(1, DBII.bbDBStringType.STRING_ASCII, true)]
    [bbDMValueSizeAttibute(1)]
    [Category("Main")]
    public string NEUZAVRENO { get => neuzavreno; set => neuzavreno = value; }

    /// <summary>
    /// The driver, vehicle and user name properties are bound with bbDBJoinedField to columns of
    /// the RIDICI, VOZIDLA and UZIVATEL tables, not to DATABLOCK columns.
    /// </summary>
    [bbDBJoinedField("RIDICI", "JMENO")]
    public string RIDIC_JMENO { get => ridic_jmeno; set => ridic_jmeno = value; }

    [bbDBJoinedField("RIDICI", "PRIJMENI")]
    public string RIDIC_PRIJMENI { get => ridic_prijmeni; set => ridic_prijmeni = value; }

    [bbDBJoinedField("RIDICI", "PRIPIS")]
    public string RIDIC_PRIPIS { get => ridic_pripis; set => ridic_pripis = value; }

    [bbDMCaption("Řidič")]
    [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
    [Category("Main")]
    public string STR_RIDIC
    {
        get
        {
            // Result is surname, space, first name, space, PRIPIS. Empty parts still keep their
            // separators, so a surname "A" with first name "B" and no PRIPIS gives "A B " with a
            // trailing space.
            return this.RIDIC_PRIJMENI + Resources.strSpace + this.RIDIC_JMENO + Resources.strSpace + this.RIDIC_PRIPIS;
        }
        set
        {
            // The setter writes the whole value into RIDIC_PRIJMENI only; the getter then returns
            // it followed by the first name and PRIPIS.
            this.RIDIC_PRIJMENI = value;
        }
    }

    [bbDBJoinedField("VOZIDLA", "SPZ")]
    public string STR_VOZIDLO { get => str_vozidlo; set => str_vozidlo = value; }

    [bbDBJoinedField("UZIVATEL", "JMENO")]
    public string UZIVATEL_JMENO { get => uzivatel_jmeno; set => uzivatel_jmeno = value; }

    [bbDBJoinedField("UZIVATEL", "PRIJMENI")]
    public string UZIVATEL_PRIJMENI { get => uzivatel_prijmeni; set => uzivatel_prijmeni = value; }

    [bbDBJoinedField("UZIVATEL", "PRIPIS")]
    public string UZIVATEL_PRIPIS { get => uzivatel_pripis; set => uzivatel_pripis = value; }

    [bbDMCaption("Uživatel")]
    [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
    [Category("Main")]
    public string STR_UZIVATEL
    {
        get
        {
            // Built in the same surname, first name, PRIPIS order as STR_RIDIC, with the same
            // separators.
            return this.UZIVATEL_PRIJMENI + Resources.strSpace + this.UZIVATEL_JMENO + Resources.strSpace + this.UZIVATEL_PRIPIS;
        }
        set
        {
            // As with STR_RIDIC, the value assigned here goes only into UZIVATEL_PRIJMENI.
            this.UZIVATEL_PRIJMENI = value;
        }
    }

    string importState = string.Empty;
    /// <summary>
    /// ExportSelectInterval and GetCount compare IMPORTSTATE with the export mark, to skip rows
    /// that already carry that mark.
    /// </summary>
    public string IMPORTSTATE { get => importState; set => importState = value; }

    string import_info = string.Empty;
    public string IMPORTINFO { get => import_info; set => import_info = value; }

    public int KM
    {
        get
        {
            // Readings above 16000000 count as invalid and are overwritten with -1 in the
            // properties themselves, so reading KM can change TACHKONEC and TACHSTART.
            if (TACHKONEC > 16000000) TACHKONEC = -1;
            if (TACHSTART > 16000000) TACHSTART = -1;
            if (TACHKONEC != -1 && TACHSTART != -1)
            {
                // With start 1000 and end 1250 the result is 250. A falling odometer is clamped to
                // 0, and any difference over 9999 is clamped to 9999.
                int result = TACHKONEC - TACHSTART;
                if (result < 0) result = 0;
                if (result > 9999) result = 9999;
                return result;
            }
            // Fallback when either reading is -1. Math.Round uses banker's rounding, so a KM_GRAF
            // of 12.6 gives 13 and 12.5 gives 12.
            return (int)Math.Round(KM_GRAF);
        }
    }

    public bool OSADKA_BOOL
    {
        get
        {
            // Any value other than the ANO resource, including the empty default, reads as false.
            return OSADKA == cResources.Get__DATABLOCK_OSADKA_ANO();
        }
        set
        {
            if (value)
                OSADKA = cResources.Get__DATABLOCK_OSADKA_ANO();
            else
                OSADKA = cResources.Get__DATABLOCK_OSADKA_NE();
        }
    }
    public bool KONTROLA_BOOL
    {
        get
        {
            // KONTROLA uses the same ANO and NE resource values as OSADKA.
            return KONTROLA == cResources.Get__DATABLOCK_OSADKA_ANO();
        }
        set
        {
            if (value)
                KONTROLA = cResources.Get__DATABLOCK_OSADKA_ANO();
            else
                KONTROLA = cResources.Get__DATABLOCK_OSADKA_NE();
        }
    }
    public bool NEUZAVRENO_BOOL
    {
        get
        {
            // True only when NEUZAVRENO equals the NEUZAVRENO_ANO resource; the empty default
            // reads as false.
            return NEUZAVRENO == cResources.Get__DATABLOCK_NEUZAVRENO_ANO();
        }
        set
        {
            if (value)
                NEUZAVRENO = cResources.Get__DATABLOCK_NEUZAVRENO_ANO();
            else
                NEUZAVRENO = cResources.Get__DATABLOCK_OSADKA_NE();
        }
    }

    public Image TYP_IMG
    {
        get
        {
            // A TYP that matches none of the four known codes yields null, so image columns bound
            // to this property must accept a null image.
            if (TYP == cResources.Get__DATABLOCK_TYP_KOTOUC()) return Resources.logo16;
            if (TYP == cResources.Get__DATABLOCK_TYP_KARTA()) return Resources.logo_karta;
            if (TYP == cResources.Get__DATABLOCK_TYP_VOZIDLO()) return Resources.logo_vozidlo;
            if (TYP == cResources.Get__DATABLOCK_TYP_RUCNE()) return Resources.logo_runee;
            return null;
        }
    }

    public Image OSADKA_IMG
    {
        get
        {
            // Shows one image when OSADKA is the ANO value and the other image for every other
            // value.
            if (OSADKA_BOOL) return Resources.elements;
            return Resources.skull;
        }
    }

    public string TYP_STR
    {
        get
        {
            // Same mapping as TYP_STR_STAT applied to this record's TYP; an unknown code gives the
            // EMPTY resource string.
            if (TYP == cResources.Get__DATABLOCK_TYP_KOTOUC()) return (string)bbDATABLOCK_LNG.strKotoucek;
            if (TYP == cResources.Get__DATABLOCK_TYP_KARTA()) return (string)bbDATABLOCK_LNG.strKarta;
            if (TYP == cResources.Get__DATABLOCK_TYP_VOZIDLO()) return (string)bbDATABLOCK_LNG.strVozidlo;
            if (TYP == cResources.Get__DATABLOCK_TYP_RUCNE()) return (string)bbDATABLOCK_LNG.strRucne;
            return cResources.GetString__EMPTY();
        }
    }

    public static string TYP_STR_STAT(string value)
    {
        // Maps a type code to its localized label without needing an instance, for example to
        // label combo items or raw column values.
        if (value == cResources.Get__DATABLOCK_TYP_KOTOUC()) return (string)bbDATABLOCK_LNG.strKotoucek;
        if (value == cResources.Get__DATABLOCK_TYP_KARTA()) return (string)bbDATABLOCK_LNG.strKarta;
        if (value == cResources.Get__DATABLOCK_TYP_VOZIDLO()) return (string)bbDATABLOCK_LNG.strVozidlo;
        if (value == cResources.Get__DATABLOCK_TYP_RUCNE()) return (string)bbDATABLOCK_LNG.strRucne;
        return cResources.GetString__EMPTY();
    }

    [bbDMCaption("Typ")]
    [bbDMMeasureValue("ručně zapsáno")]
    [Category("Main")]
    public string TYP_STR2
    {
        get
        {
            // Delegates to the static mapping, so this property and TYP_STR return the same text.
            return TYP_STR_STAT(this.TYP);
        }
    }

    public static string SLOT_STR_STAT(string value)
    {
        // Only the SPOLUJEZDEC and RIDIC slot codes have labels; any other value, including empty,
        // maps to the EMPTY resource string.
        if (value == cResources.Get__DATABLOCK_SLOT_SPOLUJEZDEC()) return (string)bbDATABLOCK_LNG.strSpolujezdec;
        if (value == cResources.Get__DATABLOCK_SLOT_RIDIC()) return (string)bbDATABLOCK_LNG.strRidic;
        return cResources.GetString__EMPTY();
    }

    [bbDMCaption("Slot")]
    [bbDMMeasureValue("Spolujezdec")]
    [Category("Main")]
    public string SLOT_STR
    {
        get
        {
            return SLOT_STR_STAT(this.SLOT);
        }
    }

    [bbDMCaption("Den")]
    [bbDMMeasureValue("Pondělí")]
    [Category("Main")]
    public string CAS_OD_DOW
    {
        get
        {
            // Short day name of the start time. A block that runs past midnight is labeled by the
            // day it starts on.
            return bbDateTime.DayShortName(CAS_OD.DayOfWeek);
        }
    }

    /// <summary>
    /// Digital is true for the KARTA and VOZIDLO types. Analog is its negation, so KOTOUC, RUCNE,
    /// empty or unknown types all count as analog.
    /// </summary>
    public bool Digital { get { return TYP == cResources.Get__DATABLOCK_TYP_KARTA() || TYP == cResources.Get__DATABLOCK_TYP_VOZIDLO(); } }
    public bool Analog { get { return !Digital; } }
    public bool Karta { get { return TYP == cResources.Get__DATABLOCK_TYP_KARTA(); } }
    public bool Vozidlo { get { return TYP == cResources.Get__DATABLOCK_TYP_VOZIDLO(); } }
    //----------------------
    //---  Static

    public static long PocetKotouckuRidice(DBII.bbDBCommander cmd, long ID_RIDICI)
    {
        // Counts all KOTOUC and RUCNE blocks of one driver, with no time, group or check filter;
        // the empty instance only names the table.
        bbDATABLOCK data = new bbDATABLOCK();

        bbDBSQLCondition condition = new bbDBSQLCondition();
        condition.AndEqualsRef(nameof(ID_RIDICI), ID_RIDICI);

        bbDBSQLCondition condTyp = new bbDBSQLCondition();
        condTyp.OrEquals(nameof(TYP), cResources.Get__DATABLOCK_TYP_KOTOUC());
        condTyp.OrEquals(nameof(TYP), cResources.Get__DATABLOCK_TYP_RUCNE());
        condition.AndCondition(condTyp);

        var obj = cmd.SelectCount(data, condition);
        return obj.AsLong;
    }

    public static long PocetKotouckuVozidla(DBII.bbDBCommander cmd, long ID_VOZIDLA)
    {
        // Same count as PocetKotouckuRidice, but keyed by vehicle instead of driver.
        bbDATABLOCK data = new bbDATABLOCK();

        bbDBSQLCondition condition = new bbDBSQLCondition();
        condition.AndEqualsRef(nameof(ID_VOZIDLA), ID_VOZIDLA);

        bbDBSQLCondition condTyp = new bbDBSQLCondition();
        condTyp.OrEquals(nameof(TYP), cResources.Get__DATABLOCK_TYP_KOTOUC());
        condTyp.OrEquals(nameof(TYP), cResources.Get__DATABLOCK_TYP_RUCNE());
        condition.AndCondition(condTyp);

        var obj = cmd.SelectCount(data, condition);
        return obj.AsLong;
    }

    /// <summary>
    /// Returns the first record other than notID that has the same driver, web group and check ID
    /// and whose CAS_OD/CAS_DO interval meets the one given, as CreateIntervalCondition defines it.
    /// Save and Update treat a non-null result as an overlap.
    /// </summary>
    public static bbDATABLOCK PrekryvDat(DBII.bbDBCommander cmd, long notID, long ID_RIDICI,
        long ID_WEBGROUP, long ID_KONTROLA,
        DateTime CAS_OD, DateTime CAS_DO)
    {
        bbDBSelectParams param1 = new bbDBSelectParams(false, true);

        param1.Condition.AndNotEqualsRef(nameof(ID_DATABLOCK), notID);
        param1.Condition.AndEqualsRef(nameof(ID_RIDICI), ID_RIDICI);
        param1.Condition.AndEqualsRef(nameof(ID_WEBGROUP), ID_WEBGROUP);
        param1.Condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
        param1.Condition.AndCondition(DBII.bbDBSQLCondition.CreateIntervalCondition(nameof(CAS_OD), CAS_OD, nameof(CAS_DO), CAS_DO));

        return cmd.SelectFirst<bbDATABLOCK>(param1);
    }

    /// <summary>
    /// Finds the latest block of a driver in a group that starts strictly before CAS_OD, in two
    /// queries: first the maximum CAS_OD, then the record with exactly that start.
    /// </summary>
    public static bbDATABLOCK LoadMax(DBII.bbDBCommander cmd, long ID_WEBGROUP,
        DateTime CAS_OD,
        long ID_RIDICI, long ID_KONTROLA)
    {
        bbDATABLOCK db = new bbDATABLOCK();

        bbDBSQLCondition condition = new bbDBSQLCondition();
        condition.AndEqualsRef(nameof(ID_WEBGROUP), ID_WEBGROUP);
        condition.AndEqualsRef(nameof(ID_RIDICI), ID_RIDICI);
        // ID_KONTROLA filters only when it is positive; 0 or a negative value matches blocks of
        // any check. The second query repeats this rule so both queries cover the same rows.
        if (ID_KONTROLA > 0)
            condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
        condition.AndLower(nameof(CAS_OD), CAS_OD);

        object maxDateObj = cmd.SelectMax(db, nameof(CAS_OD), condition);
        // No earlier block exists, so no second query is run.
        if (maxDateObj == null)
            return null;

        // The condition is cleared and rebuilt without the "less than CAS_OD" test, and the exact
        // maximum start time takes its place. If two blocks share that start, SelectFirst returns
        // only one.
        condition.Clear();
        condition.AndEqualsRef(nameof(ID_WEBGROUP), ID_WEBGROUP);
        condition.AndEqualsRef(nameof(ID_RIDICI), ID_RIDICI);
        if (ID_KONTROLA > 0)
            condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
        condition.AndEquals(nameof(CAS_OD), maxDateObj);

        bbDBSelectParams param2 = new bbDBSelectParams(false, true);
        param2.Condition = condition;
        return cmd.SelectFirst<bbDATABLOCK>(param2);
    }

    /// <summary>
    /// ID_KONTROLA always filters, even when 0. The driver filter applies only for a positive ID,
    /// and the interval only when CAS_OD is later than DateTime.MinValue, so MinValue means no time
    /// limit.
    /// </summary>
    public static int GetCount(DBII.bbDBCommander cmd, long ID_KONTROLA, long ID_RIDICI,
        DateTime CAS_OD, DateTime CAS_DO)
    {
        bbDBSQLCondition condition = new bbDBSQLCondition();
        condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
        if (ID_RIDICI > 0)
            condition.AndEquals(nameof(ID_RIDICI), ID_RIDICI);
        if (CAS_OD > DateTime.MinValue)
            condition.AndCondition(DBII.bbDBSQLCondition.CreateIntervalCondition(nameof(CAS_OD), CAS_OD, nameof(CAS_DO), CAS_DO));

        var obj = cmd.SelectCount(new bbDATABLOCK(), condition);
        return Convert.ToInt32(obj);
    }

    /// <summary>
    /// Loads a group's blocks for one check ID. A positive driver or vehicle ID narrows the result,
    /// a CAS_OD above MinValue adds the interval test, and an empty TYP means any type.
    /// </summary>
    public static bbDATABLOCK[] Load(DBII.bbDBCommander cmd, bbDBAppInfo info, long ID_WEBGROUP,
        DateTime CAS_OD, DateTime CAS_DO,
        long ID_RIDICI, long ID_VOZIDLA, long ID_KONTROLA, string TYP)
    {
        bbDBSelectParams param = new bbDBSelectParams(false, true);

        param.Condition.AndEqualsRef(nameof(ID_WEBGROUP), ID_WEBGROUP);
        param.Condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
        if (ID_RIDICI > 0) param.Condition.AndEqualsRef(nameof(ID_RIDICI), ID_RIDICI);
        if (ID_VOZIDLA > 0) param.Condition.AndEqualsRef(nameof(ID_VOZIDLA), ID_VOZIDLA);
        if (CAS_OD > DateTime.MinValue) param.Condition.AndCondition(DBII.bbDBSQLCondition.CreateIntervalCondition(nameof(CAS_OD), CAS_OD, nameof(CAS_DO), CAS_DO));
        if (TYP != string.Empty) param.Condition.AndEquals(nameof(TYP), TYP);

        // Users without the right to all drivers see only drivers linked to their own group. The
        // user-groups table is joined through the driver ID, and rows are kept only where its
        // group ID equals info.Skupina.ID_SKUPINA.
        if (!bbPRAVA.PravoNaVsechnyRidice(info))
        {
            param.Joins.AddJoin(DBII.bbDBSQLJoinType.LeftJoin, bbSKUPINY_UZIVATELU.TABLE_NAME, bbRIDICI.ID_RIDICI, nameof(ID_RIDICI), bbRIDICI.TABLE_NAME, nameof(ID_RIDICI));
            param.Condition.AndEquals(bbSKUPINY_UZIVATELU.TABLE_NAME, bbSKUPINY_UZIVATELU.ID_SKUPINA, info.Skupina.ID_SKUPINA);
        }

        // The result is ordered by start time, so callers can walk the blocks in time order.
        param.Order.Add(new bbDBSQLOrderItem(nameof(CAS_OD), true, true));

        return cmd.Select<bbDATABLOCK>(param, -1);
    }

    /// <summary>
    /// Same as the other Load overload, except that types come as a list.
    /// </summary>
    public static bbDATABLOCK[] Load(bbDBCommander cmd, bbDBAppInfo info, long ID_WEBGROUP,
        DateTime CAS_OD, DateTime CAS_DO,
        long ID_RIDICI, long ID_VOZIDLA, long ID_KONTROLA, string[] TYPES)
    {
        bbDBSelectParams param = new bbDBSelectParams(false, true);

        param.Condition.AndEqualsRef(nameof(ID_WEBGROUP), ID_WEBGROUP);
        param.Condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
        if (ID_RIDICI > 0) param.Condition.AndEqualsRef(nameof(ID_RIDICI), ID_RIDICI);
        if (ID_VOZIDLA > 0) param.Condition.AndEqualsRef(nameof(ID_VOZIDLA), ID_VOZIDLA);
        if (CAS_OD > DateTime.MinValue) param.Condition.AndCondition(DBII.bbDBSQLCondition.CreateIntervalCondition(nameof(CAS_OD), CAS_OD, nameof(CAS_DO), CAS_DO));

        // For example, two codes give (TYP = first OR TYP = second), AND-ed into the filter. A
        // null or empty array leaves type unfiltered.
        if (TYPES != null && TYPES.Length > 0)
        {
            bbDBSQLCondition typCondition = new bbDBSQLCondition();
            foreach (string typ in TYPES)
            {
                typCondition.OrEquals(nameof(TYP), typ);
            }
            param.Condition.AndCondition(typCondition);
        }

        if (!bbPRAVA.PravoNaVsechnyRidice(info))
        {
            param.Joins.AddJoin(DBII.bbDBSQLJoinType.LeftJoin, bbSKUPINY_UZIVATELU.TABLE_NAME, bbRIDICI.ID_RIDICI, nameof(ID_RIDICI), bbRIDICI.TABLE_NAME, nameof(ID_RIDICI));
            param.Condition.AndEquals(bbSKUPINY_UZIVATELU.TABLE_NAME, bbSKUPINY_UZIVATELU.ID_SKUPINA, info.Skupina.ID_SKUPINA);
        }

        param.Order.Add(new bbDBSQLOrderItem(nameof(CAS_OD), true, true));

        return cmd.Select<bbDATABLOCK>(param, -1);
    }

    /// <summary>
    /// Loads one driver's blocks for a check ID. The group-rights filter that Load applies is not
    /// applied here.
    /// </summary>
    public static bbDATABLOCK[] LoadRidic(DBII.bbDBCommander cmd,
        DateTime CAS_OD, DateTime CAS_DO,
        long ID_RIDICI, long ID_KONTROLA, string[] TYPES)
    {
        bbDBSelectParams param = new bbDBSelectParams(false, true);

        // A driver ID of 0 returns an empty array and runs no query.
        if (ID_RIDICI == 0) return new bbDATABLOCK[] { };

        param.Condition.AndEqualsRef(nameof(ID_RIDICI), ID_RIDICI);
        param.Condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
        if (CAS_OD > DateTime.MinValue) param.Condition.AndCondition(DBII.bbDBSQLCondition.CreateIntervalCondition(nameof(CAS_OD), CAS_OD, nameof(CAS_DO), CAS_DO));

        if (TYPES != null && TYPES.Length > 0)
        {
            bbDBSQLCondition typCondition = new bbDBSQLCondition();
            foreach (string typ in TYPES)
            {
                typCondition.OrEquals(nameof(TYP), typ);
            }
            param.Condition.AndCondition(typCondition);
        }

        param.Order.Add(new bbDBSQLOrderItem(nameof(CAS_OD), true, true));

        return cmd.Select<bbDATABLOCK>(param, -1);
    }

    /// <summary>
    /// Vehicle counterpart of LoadRidic; params lets callers list the wanted types inline or pass
    /// none for all types.
    /// </summary>
    public static bbDATABLOCK[] LoadVozidlo(DBII.bbDBCommander cmd,
        DateTime CAS_OD, DateTime CAS_DO,
        long ID_VOZIDLA, long ID_KONTROLA, params string[] TYPES)
    {
        bbDBSelectParams param = new bbDBSelectParams(false, true);

        // A vehicle ID of 0 returns an empty array and runs no query.
        if (ID_VOZIDLA == 0) return new bbDATABLOCK[] { };

        param.Condition.AndEqualsRef(nameof(ID_VOZIDLA), ID_VOZIDLA);
        param.Condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
        if (CAS_OD > DateTime.MinValue) param.Condition.AndCondition(DBII.bbDBSQLCondition.CreateIntervalCondition(nameof(CAS_OD), CAS_OD, nameof(CAS_DO), CAS_DO));

        if (TYPES != null && TYPES.Length > 0)
        {
            bbDBSQLCondition typCondition = new bbDBSQLCondition();
            foreach (string typ in TYPES)
            {
                typCondition.OrEquals(nameof(TYP), typ);
            }
            param.Condition.AndCondition(typCondition);
        }

        param.Order.Add(new bbDBSQLOrderItem(nameof(CAS_OD), true, true));

        return cmd.Select<bbDATABLOCK>(param, -1);
    }

    /// <summary>
    /// Selects the group's KOTOUC blocks with ID_KONTROLA 0 whose start lies in [CAS_OD, CAS_DO).
    /// Unlike ExportSelectInterval, the window applies to the start time and includes only this one
    /// type.
    /// </summary>
    public static object[] LoadExport(DBII.bbDBCommander cmd, long ID_WEBGROUP, DateTime CAS_OD, DateTime CAS_DO)
    {
        bbDBSQLCondition condition = new bbDBSQLCondition();
        condition.AndEqualsRef(nameof(ID_WEBGROUP), ID_WEBGROUP);
        condition.AndEqualsRef(nameof(ID_KONTROLA), 0);
        condition.AndGreaterEquals(nameof(CAS_OD), CAS_OD);
        condition.AndLower(nameof(CAS_OD), CAS_DO);
        condition.AndEquals(nameof(TYP), cResources.Get__DATABLOCK_TYP_KOTOUC());

        DBII.bbDBSelectParams param = new DBII.bbDBSelectParams(false, true);
        param.Condition = condition;

        return cmd.Select<bbDATABLOCK>(param, -1);
    }

    //----------------------
    //---  Load/Save

    public static bbDATABLOCK Load(DBII.bbDBCommander cmd, long ID_DATABLOCK)
    {
        // Fetches a single block by its key, taking the first match.
        bbDBSelectParams param = new DBII.bbDBSelectParams(false, true);
        param.Condition.AndEqualsRef(nameof(ID_DATABLOCK), ID_DATABLOCK);

        return cmd.SelectFirst<bbDATABLOCK>(param);
    }

    /// <summary>
    /// Inserts this record and replaces its child rows. The overlap check runs before the
    /// transaction starts, so a conflict throws before anything is written.
    /// </summary>
    public virtual void Save(DBII.bbDBCommander cmd)
    {
        //konstrola existence v jinem zaznamu
        bbDATABLOCK kontrolaDat = PrekryvDat(cmd, ID_DATABLOCK, ID_RIDICI, ID_WEBGROUP, ID_KONTROLA, CAS_OD, CAS_DO);
        if (kontrolaDat != null)
            throw new Exception(cResources.Get__DATABLOCK_OVERLAP() + kontrolaDat.ToString());

        //ulozeni
        cmd.BeginTran();
        // Children are stamped with ID_DATABLOCK only after this insert, so they take whatever key
        // the record holds once it has been inserted.
        cmd.Insert(this, DBII.bbDBUpdateMode.MarkDatChange);

        DBII.bbDBSQLCondition cond = new DBII.bbDBSQLCondition();
        cond.AndEqualsRef(nameof(ID_DATABLOCK), ID_DATABLOCK);
        // Existing bbDATA rows with this ID are deleted before the current Data items are
        // inserted, so the stored children always match the list exactly, with no duplicates.
        cmd.Delete<bbDATA>(cond);

        foreach (bbDATA data in Data)
        {
            data.ID_DATABLOCK = ID_DATABLOCK;
            cmd.Insert(data, DBII.bbDBUpdateMode.MarkDatChange);
        }
        // The record and its children are committed together.
        cmd.Commit();
    }

    /// <summary>
    /// Same flow as Save, but the record itself is written with Update; its child rows are still
    /// fully deleted and reinserted from Data.
    /// </summary>
    public virtual void Update(DBII.bbDBCommander cmd)
    {
        //konstrola existence v jinem zaznamu
        bbDATABLOCK kontrolaDat = PrekryvDat(cmd, ID_DATABLOCK, ID_RIDICI, ID_WEBGROUP, ID_KONTROLA, CAS_OD, CAS_DO);
        if (kontrolaDat != null)
            throw new Exception(cResources.Get__DATABLOCK_OVERLAP() + kontrolaDat.ToString());

        //ulozeni
        cmd.BeginTran();
        cmd.Update(this, true, DBII.bbDBUpdateMode.MarkDatChange);

        DBII.bbDBSQLCondition cond = new DBII.bbDBSQLCondition();
        cond.AndEqualsRef(nameof(ID_DATABLOCK), ID_DATABLOCK);
        cmd.Delete<bbDATA>(cond);

        foreach (bbDATA data in Data)
        {
            data.ID_DATABLOCK = ID_DATABLOCK;
            cmd.Insert(data, DBII.bbDBUpdateMode.MarkDatChange);
        }
        cmd.Commit();
    }

    //---------------
    //--- Others

    public double HodinJizdy
    {
        // Sums the duration in hours of every item flagged RozpocistKm. As a side effect, reading
        // it first sets RYCHLOST and KM to 0 on every item, flagged or not.
        get
        {
            double hodiny = 0;
            foreach (bbDATA data in Data)
            {
                data.RYCHLOST = 0;
                data.KM = 0;
                if (data.RozpocistKm)
                    hodiny += data.Delka.TotalHours;
            }
            return hodiny;
        }
    }

    public void CalculateSpeeds()
    {
        // HodinJizdy is read first, and its reset leaves items without RozpocistKm at 0 speed and
        // 0 km; the loop below then fills in only the flagged ones.
        double hodiny = this.HodinJizdy;
        double km = this.KM;
        double speed = 0;
        // With no driving hours the speed stays 0, which avoids dividing by zero.
        if (hodiny > 0)
            speed = km / hodiny;
        else
            speed = 0;

        // Speed is clamped to 0–199. For example, 120 km over 1.5 hours gives 80; 500 km over 2
        // hours gives 250, which is capped at 199.
        if (speed > 199) speed = 199;
        if (speed < 0) speed = 0;

        foreach (bbDATA data in Data)
            if (data.RozpocistKm)
            {
                // Each flagged item gets km in proportion to its duration: at 80 km/h an item
                // lasting 0.5 hours gets 40 km.
                data.KM = speed * data.Delka.TotalHours;
                data.RYCHLOST = speed;
            }
    }

    /// <summary>
    /// Makes sure the block's item list ends with a card-removal entry at CAS_DO; an empty list is
    /// left unchanged.
    /// </summary>
    public void KorekceVyjmutiKarty()
    {
        if (Data.Count > 0)
        {
            if (Data[Data.Count - 1].TYP != cResources.Get__BBDATA_TYP_ZMENACINNOSTI_VYJMUTIKARTY())
            {
                // If an item already sits at CAS_DO it is retyped. Otherwise a new card-removal
                // item is added at CAS_DO.
                bbDATA data = Data.FindByTime(this.CAS_DO);
                if (data != null)
                    data.TYP = cResources.Get__BBDATA_TYP_ZMENACINNOSTI_VYJMUTIKARTY();
                else
                    Data.Add(this.CAS_DO, cResources.Get__BBDATA_TYP_ZMENACINNOSTI_VYJMUTIKARTY(), 0, 0, false, false, false);
            }
        }
    }

    /// <summary>
    /// Sorts blocks by start time only; two blocks that start at the same moment compare as equal
    /// whatever their other fields.
    /// </summary>
    public int CompareTo(bbDATABLOCK other)
    {
        return this.CAS_OD.CompareTo(other.CAS_OD);
    }
}
