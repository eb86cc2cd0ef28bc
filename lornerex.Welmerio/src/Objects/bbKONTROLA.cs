/*
 * Maps one KONTROLA table record to this class; its attributes drive both the database mapping and
 * how each value is captioned, formatted and sized in forms. Static loaders build filtered selects
 * through bbDBSelectParams, and the import and interval-export members find duplicates and slice
 * records by CAS for transfer. UpdateWithParams refuses a locked record and then, inside one
 * transaction, rebuilds INFO, the ERR_ totals, PRESTUPKU and ZKONTROL_DNU from the linked
 * KONTROLARIDICI and KONTROLAVOZIDLA rows before writing the record and its Params. Set* methods
 * load the related driver, vehicle, trailer, user and company and copy their display values or a
 * snapshot of company data into this record. Lock, UnLock and SetInfoState move STAV between the
 * cz.ROZP, cz.ZAMK and cz.SYNCH codes.
 */
using System;
using System.IO;
using System.Text;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Digitach;
using DC = System.ComponentModel.CategoryAttribute;

namespace lornerex.Welmerio.Objects
{
  [bbDBTable( "KONTROLA" )]
  [bbDBUpperExport()]
  public partial class bbKONTROLA : bbTABLE_BASE, IbbDBIIImportable, IbbDBIIIntervalExportable
  {
    /// <summary>
    /// Short text for lists and logs, made of the check time converted to local time, INFO and CJ,
    /// each separated by cz.SPACE.
    /// </summary>
    public override string ToString()
    {
      // CAS is stored in UTC, so ToLocalTime turns it into the user's wall-clock time before
      // formatting, in the same way the bbDMLocalizeDateTime attribute does for forms.
      return $"{CAS.ToLocalTime().ToString()}{cz.SPACE}{INFO}{cz.SPACE}{CJ}";
    }

    /// <summary>
    /// Pocet dnu silnicni kontroly
    /// </summary>
    public static int DNY_SILNICNI_KONTROLY
    {
      // Fixed 56-day length of a road check window; SetInterval falls back to a window of this
      // length when it is given a reversed range.
      get { return 56; }
    }

    /// <summary>
    /// Duplicate lookup for import: returns the first stored record whose CAS and user GUID match
    /// this one, or whatever SelectFirst yields when none matches.
    /// </summary>
    public object AllreadyExists(bbDBCommander cmd)
    {
      // The user GUID is a column of the joined UZIVATEL_UZIVATEL table, so the select must
      // include the joins declared by the reference attributes.
      bbDBSelectParams pars = new bbDBSelectParams( false , true );
      // Matching on CAS and the user GUID rather than ID_KONTROLA lets a record from another
      // source be recognised, because identity values are assigned locally.
      pars.Condition.AndEquals(cz.CAS, CAS);
      pars.Condition.AndEquals(cz.UZIVATEL_UZIVATEL_TABLE, cz.GUID, UZIVATEL_GUID);
      return cmd.SelectFirst<bbKONTROLA>(pars);
    }

    /// <summary>
    /// Returns at most maxRows records whose CAS lies in the half-open interval from CAS_OD,
    /// exclusive, to CAS_DO, inclusive, skipping records that already carry EXPORTMARK.
    /// </summary>
    public object[] ExportSelectInterval(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData, int maxRows)
    {
      bbDBSelectParams pars = new bbDBSelectParams( false , false );
      // An empty EXPORTMARK disables the mark filter, so every record in the interval is returned
      // whether or not it was exported before.
      if (EXPORTMARK != cz.EMPTY)
        pars.Condition.AndNotEquals(cz.EXPORTMARK, EXPORTMARK);
      // The lower bound is strict and the upper bound inclusive, so back-to-back windows such as
      // (a,b] and (b,c] never export the same record twice; a record with CAS equal to b falls
      // only in the first window.
      pars.Condition.AndGreater(cz.CAS, CAS_OD);
      pars.Condition.AndLowerEquals(cz.CAS, CAS_DO);
      return cmd.Select<bbKONTROLA>(pars, maxRows);
    }

    /// <summary>
    /// Counts the rows ExportSelectInterval would return for the same arguments, before any maxRows
    /// cap; its conditions must be kept in step with that method.
    /// </summary>
    public long GetCount(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData)
    {
      // A bare bbDBSQLCondition is used here because SelectCount takes only a condition and the
      // table comes from this instance.
      bbDBSQLCondition cond = new bbDBSQLCondition();
      if (EXPORTMARK != cz.EMPTY)
        cond.AndNotEquals(cz.EXPORTMARK, EXPORTMARK);
      cond.AndGreater(cz.CAS, CAS_OD);
      cond.AndLowerEquals(cz.CAS, CAS_DO);
      // The count comes back as a generic value and is read through AsLong.
      return cmd.SelectCount(this, cond).AsLong;
    }

    /// <summary>
    /// ID kontroly
    /// </summary>
    [bbDBFieldIdentity()]
    public long ID_KONTROLA { get { return _ID_KONTROLA; } set { _ID_KONTROLA = value; } }
    /// <summary>
    /// Database identity; it stays 0 until the record is inserted, and every child lookup such as
    /// bbKONTROLARIDICI.Load uses this value.
    /// </summary>
    private long _ID_KONTROLA = 0;

    /// <summary>
    /// ID_AKCE - odkaz na tabulku AKCE
    /// </summary>
    [bbDBFieldReference( "AKCE" , "" , "ID_AKCE" , "FK_KONTROLA_AKCE" , bbDBSQLJoinType.InnerJoin , true , bbDBCascadeDeleteMode.None )]
    public long ID_AKCE { get { return _ID_AKCE; } set { _ID_AKCE = value; } }
    /// <summary>
    /// Reference to AKCE; the reference attribute joins that table with an inner join.
    /// </summary>
    private long _ID_AKCE = 0;

    /// <summary>
    /// ID_UZIVATEL - uzivatel, ktery kontrolu provedl
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Kontrolu provedl" ), bbDMReference( typeof( bbUZIVATEL ), "ID_UZIVATEL" ), bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
    [bbDBFieldReference( "UZIVATEL" , "UZIVATEL_UZIVATEL" , "ID_UZIVATEL" , "FK_KONTROLA_UZIVATEL" , bbDBSQLJoinType.InnerJoin , true , bbDBCascadeDeleteMode.None )]
    public long ID_UZIVATEL { get { return _ID_UZIVATEL; } set { _ID_UZIVATEL = value; } }
    /// <summary>
    /// Kept in step with the Uzivatel object by SetUzivatel, which copies the ID back from the
    /// loaded or empty user.
    /// </summary>
    private long _ID_UZIVATEL = 0;

    /// <summary>
    /// ID_SPOLUPRACOVNIK - odkaz na tabulku UZIVATEL
    /// </summary>
    [bbDBFieldReference( "UZIVATEL" , "UZIVATEL_SPOLUPRACOVNIK" , "ID_UZIVATEL" , "FK_KONTROLA_UZIVATEL_S" , bbDBSQLJoinType.InnerJoin , true , bbDBCascadeDeleteMode.None )]
    public long ID_SPOLUPRACOVNIK { get { return _ID_SPOLUPRACOVNIK; } set { _ID_SPOLUPRACOVNIK = value; } }
    /// <summary>
    /// Second reference to UZIVATEL under the UZIVATEL_SPOLUPRACOVNIK alias, so the coworker's name
    /// fields can be joined separately from those of the performing user.
    /// </summary>
    private long _ID_SPOLUPRACOVNIK = 0;

    /// <summary>
    /// ID_RIDICI - odkaz na tabulku RIDICI
    /// </summary>
    [bbDMCaption( "Řidič" ), bbDMReference( typeof( bbRIDIC ), "ID_RIDICI_ACT" ), bbDMMeasureValue("Josef Visarionovic Stalin ml."), bbDMEnableNull( false )]
    [bbDBFieldReference( "RIDICI" , "" , "ID_RIDICI" , "FK_KONTROLA_RIDICI" , bbDBSQLJoinType.InnerJoin , true , bbDBCascadeDeleteMode.None )]
    public long ID_RIDICI { get { return _ID_RIDICI; } set { _ID_RIDICI = value; } }
    /// <summary>
    /// The primary driver; further drivers of the check live in KONTROLARIDICI rows, which Load
    /// searches as well when filtering by driver.
    /// </summary>
    private long _ID_RIDICI = 0;

    /// <summary>
    /// ID_VOZIDLA - odkaz na tabulku VOZIDLA
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Vozidlo" ), bbDMReference( typeof( bbVOZIDLO ), "ID_VOZIDLA" ), bbDMMeasureValue("SPZ11223344"), bbDMEnableNull( false )]
    [bbDBFieldReference( "VOZIDLA" , "VOZIDLA_VOZIDLA" , "ID_VOZIDLA" , "FK_KONTROLA_VOZIDLA" , bbDBSQLJoinType.InnerJoin , true , bbDBCascadeDeleteMode.None )]
    public long ID_VOZIDLA { get { return _ID_VOZIDLA; } set { _ID_VOZIDLA = value; } }
    /// <summary>
    /// The tractor vehicle, joined under the VOZIDLA_VOZIDLA alias; its plate, tachograph type and
    /// registration state come in through joined fields further down.
    /// </summary>
    private long _ID_VOZIDLA = 0;

    /// <summary>
    /// ID_FIRMY - odkaz na tabulku FIRMY
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Firma" ), bbDMReference( typeof( bbFIRMA ), "ID_FIRMY" ), bbDMEnableNull( false ), bbDMMeasureValue("Hubertova prvni dopravni s.r.o.")]
    [bbDBFieldReference( "FIRMY" , "" , "ID_FIRMY" , "FK_KONTROLA_FIRMY" , bbDBSQLJoinType.InnerJoin , true , bbDBCascadeDeleteMode.None )]
    public long ID_FIRMY { get { return _ID_FIRMY; } set { _ID_FIRMY = value; } }
    /// <summary>
    /// Set together with the FRM_ snapshot fields by SetFirma; 0 means no company is assigned.
    /// </summary>
    private long _ID_FIRMY = 0;

    /// <summary>
    /// Datum. Upper bbDateTime. Cas kontroly.
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Čas kontroly" ), bbDMFormat( "dd.MM.yyyy HH:mm" )]
    [bbDMEnableNull( false , "1990-01-01")]
    [bbDMDateTimeRangeAttibute( "1990-01-01", "2099-01-01")]
    [bbDMLocalizeDateTime()]
    [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
    [bbDBFieldValue( true )]
    public DateTime CAS { get { return _CAS; } set { _CAS = value;  } }
    /// <summary>
    /// Time of the check in UTC; it is the column behind every date filter, the latest-record
    /// lookups and the duplicate check in AllreadyExists.
    /// </summary>
    private DateTime _CAS = DateTime.MinValue;

    /// <summary>
    /// Data kontroly
    /// </summary>
    [bbDBFieldValue( true )]
    public byte[] DATA { get { return _DATA; } set { _DATA = value; } }
    /// <summary>
    /// Raw parameter blob; LoadParamsAndObjectsOld reads it through GetDataFile and SetDataFile
    /// writes it directly, so these two need not go through this property.
    /// </summary>
    private byte[] _DATA;
    
    /// <summary>
    /// Datum a cas zmeny
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Čas změny" ), bbDMFormat( "dd.MM.yyyy HH:mm" )]
    [bbDMEnableNull( false , "1990-01-01")]
    [bbDMDateTimeRangeAttibute( "1990-01-01", "2099-01-01")]
    [bbDMLocalizeDateTime()]
    [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
    [bbDBFieldValue( true )]
    public DateTime CAS_ZMENY { get { return _CAS_ZMENY; } set { _CAS_ZMENY = value; } }
    /// <summary>
    /// Change time, kept within the same 1990-2099 range as CAS.
    /// </summary>
    private DateTime _CAS_ZMENY = DateTime.MinValue;

    /// <summary>
    /// ID_PRIVES - odkaz na tabulku VOZIDLA
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Přívěs" ), bbDMReference( typeof( bbVOZIDLO ), "ID_VOZIDLA" ), bbDMMeasureValue("Přívěs")]
    [bbDBFieldReference( "VOZIDLA" , "VOZIDLA_PRIVES" , "ID_VOZIDLA" , "FK_KONTROLA_VOZIDLA_P" , bbDBSQLJoinType.InnerJoin , true , bbDBCascadeDeleteMode.None )]
    public long ID_PRIVES { get { return _ID_PRIVES; } set { _ID_PRIVES = value; } }
    /// <summary>
    /// The trailer is a second reference to VOZIDLA under the VOZIDLA_PRIVES alias, so its plate
    /// joins separately from the tractor's.
    /// </summary>
    private long _ID_PRIVES = 0;

    /// <summary>
    /// Datum a čas od. Upper bbDateTime. Data jsou ukládana v UTC a zobrazována v LocalTime.
    /// </summary>
    [bbDBFieldValue( true )]
    [DC( "Main" ), bbDMCaption( "Čas od" ), bbDMFormat( "dd.MM.yyyy HH:mm" )]
    [bbDMEnableNull( false , "1990-01-01")]
    [bbDMDateTimeRangeAttibute( "1990-01-01", "2099-01-01")]
    [bbDMLocalizeDateTime()]
    [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
    public DateTime CAS_OD { get { return _CAS_OD; } set { _CAS_OD = value; } }
    /// <summary>
    /// Start of the checked period in UTC; SetInterval and SetCAS_DO set it to a local midnight
    /// converted to UTC.
    /// </summary>
    private DateTime _CAS_OD = DateTime.MinValue;

    /// <summary>
    /// Datum a čas do. Upper bbDateTime. Data jsou ukládana v UTC a zobrazována v LocalTime.
    /// </summary>
    [bbDBFieldValue( true )]
    [DC( "Main" ), bbDMCaption( "Čas do" ), bbDMFormat( "dd.MM.yyyy HH:mm" )]
    [bbDMEnableNull( false , "1990-01-01")]
    [bbDMDateTimeRangeAttibute( "1990-01-01", "2099-01-01")]
    [bbDMLocalizeDateTime()]
    [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
    public DateTime CAS_DO { get { return _CAS_DO; } set { _CAS_DO = value; } }
    /// <summary>
    /// End of the checked period in UTC, set to the local midnight following the last checked day,
    /// so the period covers whole days.
    /// </summary>
    private DateTime _CAS_DO = DateTime.MinValue;

    /// <summary>
    /// Stát kontroly
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Stát" ), bbDMReference( typeof( bbSTAT ), "KOD" ), bbDMMeasureValue("Afganska demokraticka republika")]
    [bbDBFieldValue( 3 , bbDBStringType.CHAR_ASCII , true )]
    public string STAT { get { return _STAT; } set { _STAT = value;  } }
    /// <summary>
    /// Three-character state code resolved to a name through bbSTAT.STR_STAT in STR_STAT.
    /// </summary>
    private string _STAT = String.Empty;

    /// <summary>
    /// Typ kontroly
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Typ kontroly" ), bbDMKontrolaTypCombo(), bbDMMeasureValue("Silnicni kontrola")]
    [bbDBFieldValue( 1 , bbDBStringType.CHAR_ASCII , true )]
    public string TYP { get { return _TYP; } set { _TYP = value;  } }
    /// <summary>
    /// One-character type code; cz.FIREMNI and cz.SILNICNI are the values the TYP_ helpers
    /// translate, and BuildInfoString picks its layout from it.
    /// </summary>
    private string _TYP = String.Empty;

    /// <summary>
    /// Stav kontroly
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Stav" ), bbDMKontrolaStavCombo(), bbDMMeasureValue("Stav")]
    [bbDBFieldValue( 1 , bbDBStringType.CHAR_ASCII , true )]
    public string STAV { get { return _STAV; } set { _STAV = value;  } }
    /// <summary>
    /// One-character state code; cz.ROZP, cz.ZAMK and cz.SYNCH are the values Lock, UnLock,
    /// SetInfoState and Locked act on.
    /// </summary>
    private string _STAV = String.Empty;

    /// <summary>
    /// Poznamka. Text Black. Rozsirene info o kontrole.
    /// </summary>
    [DC( "Main" ),bbDMCaption( "Poznámka" ), bbDMValueSizeAttibute( 255 ), bbDMMeasureValue("Tohle je dlouha poznamka k ridici a to neni samo sebou jen tak.")]
    [bbDBFieldValue( 255 , bbDBStringType.STRING_ASCII , true )]
    public string POZNAMKA { get { return _POZNAMKA; } set { _POZNAMKA = value;  } }
    /// <summary>
    /// Free note, limited to 255 characters both in the form and in the column.
    /// </summary>
    private string _POZNAMKA = String.Empty;

    /// <summary>
    /// Cislo jednaci
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Číslo jednací" ), bbDMValueSizeAttibute( 64 ), bbDMMeasureValue("KRPU-12345-15/CJ-2010/1234")]
    [bbDBFieldValue( 64 , bbDBStringType.STRING_ASCII , true )]
    public string CJ { get { return _CJ; } set { _CJ = value;  } }
    /// <summary>
    /// Reference number, appended last in ToString.
    /// </summary>
    private string _CJ = String.Empty;

    /// <summary>
    /// Pokuta
    /// </summary>
    [bbDMCaption( "Pokuta" )]
    [bbDMFormat("F"), bbDMMeasureValue("12345678.00")]
    [bbDBFieldValue( true )]
    public double POKUTA { get { return _POKUTA; } set { _POKUTA = value;  } }
    /// <summary>
    /// Fine amount, shown with the fixed-point format F; the currency is held separately in MENA.
    /// </summary>
    private double _POKUTA = 0;

    /// <summary>
    /// ID_WEBGROUP - odkaz na tabulku WEBGROUP.
    /// </summary>
    [DC( "ID" )]
    [bbDBFieldReference( "WEBGROUP" , "" , "ID_WEBGROUP" , "FK_KONTROLA_WEBGROUP" , bbDBSQLJoinType.InnerJoin , false , bbDBCascadeDeleteMode.None )]
    public long ID_WEBGROUP { get { return _ID_WEBGROUP; } set { _ID_WEBGROUP = value;  } }
    /// <summary>
    /// Owning web group; unlike the other references its attribute passes false, and Load always
    /// filters on it.
    /// </summary>
    private long _ID_WEBGROUP = 0;

    /// <summary>
    /// Celkovy cas na kontrolu (h)
    /// </summary>
    [bbDMCaption( "Čas na kontrolu" ), bbDMMeasureValue("###,#")]
    [bbDBFieldValue( true )]
    public double CAS_NA_KONTROLU { get { return _CAS_NA_KONTROLU; } set { _CAS_NA_KONTROLU = value;  } }
    /// <summary>
    /// Total time spent on the check in hours, defaulting to half an hour for a new record.
    /// </summary>
    private double _CAS_NA_KONTROLU = 0.50;

    /// <summary>
    /// Cas spolupracovniku na kontrolu (h)
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Čas na kontrolu spolupracovníků" ), bbDMMeasureValue("###,#")]
    [bbDBFieldValue( true )]
    public double SPOLU_CAS_NA_KONTROLU { get { return _SPOLU_CAS_NA_KONTROLU; } set { _SPOLU_CAS_NA_KONTROLU = value;  } }
    /// <summary>
    /// Hours spent by the coworkers, kept apart from CAS_NA_KONTROLU.
    /// </summary>
    private double _SPOLU_CAS_NA_KONTROLU = 0;

    /// <summary>
    /// Pocet prestupku
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Počet přestupků" ), bbDMMeasureValue("####")]
    [bbDBFieldValue( true )]
    public int PRESTUPKU { get { return _PRESTUPKU; } set { _PRESTUPKU = value;  } }
    /// <summary>
    /// Total offence count; BuildErrors overwrites it with the sum over all driver rows of the
    /// check.
    /// </summary>
    private int _PRESTUPKU = 0;

    /// <summary>
    /// Pocet pokut
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Počet pokut" ), bbDMMeasureValue("####")]
    [bbDBFieldValue( true )]
    public int POCET_POKUT { get { return _POCET_POKUT; } set { _POCET_POKUT = value;  } }
    /// <summary>
    /// Number of fines, entered directly and not derived by any Build method.
    /// </summary>
    private int _POCET_POKUT = 0;

    /// <summary>
    /// Přeprava osob
    /// </summary>
    [DC( "DB" ), bbDMCaption( "Přeprava osob" )]
    [bbDBFieldValue( 1 , bbDBStringType.STRING_ASCII , true )]
    public string FIR_OSOBY { get { return _FIR_OSOBY; } set { _FIR_OSOBY = value;  } }
    /// <summary>
    /// One-character flag read and written through FIR_OSOBY_BOOL as cz.ANO or cz.NE; the empty
    /// default reads as false.
    /// </summary>
    private string _FIR_OSOBY = String.Empty;

    /// <summary>
    /// Přeprava zboží
    /// </summary>
    [DC( "DB" ), bbDMCaption( "Přeprava zboží" )]
    [bbDBFieldValue( 1 , bbDBStringType.STRING_ASCII , true )]
    public string FIR_ZBOZI { get { return _FIR_ZBOZI; } set { _FIR_ZBOZI = value;  } }
    /// <summary>
    /// Flag behind FIR_ZBOZI_BOOL, stored as cz.ANO or cz.NE.
    /// </summary>
    private string _FIR_ZBOZI = String.Empty;

    /// <summary>
    /// Pro vlastní potřebu
    /// </summary>
    [DC( "DB" ), bbDMCaption( "Pro vlastní potřebu" )]
    [bbDBFieldValue( 1 , bbDBStringType.STRING_ASCII , true )]
    public string FIR_VLASTNI { get { return _FIR_VLASTNI; } set { _FIR_VLASTNI = value;  } }
    /// <summary>
    /// Flag behind FIR_VLASTNI_BOOL, stored as cz.ANO or cz.NE.
    /// </summary>
    private string _FIR_VLASTNI = String.Empty;

    /// <summary>
    /// Pro cizí potřebu
    /// </summary>
    [DC( "DB" ), bbDMCaption( "Pro cizí potřebu" )]
    [bbDBFieldValue( 1 , bbDBStringType.STRING_ASCII , true )]
    public string FIR_CIZI { get { return _FIR_CIZI; } set { _FIR_CIZI = value;  } }
    /// <summary>
    /// Flag behind FIR_CIZI_BOOL, stored as cz.ANO or cz.NE.
    /// </summary>
    private string _FIR_CIZI = String.Empty;

    /// <summary>
    /// Vnitrostátní 
    /// </summary>
    [DC( "DB" ), bbDMCaption( "Vnitrostátní" )]
    [bbDBFieldValue( 1 , bbDBStringType.STRING_ASCII , true )]
    public string FIR_VNITROSTATNI { get { return _FIR_VNITROSTATNI; } set { _FIR_VNITROSTATNI = value;  } }
    /// <summary>
    /// Flag behind FIR_VNITROSTATNI_BOOL, stored as cz.ANO or cz.NE.
    /// </summary>
    private string _FIR_VNITROSTATNI = String.Empty;

    /// <summary>
    /// Mezinárodní
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Mezinárodní" )]
    [bbDBFieldValue( 1 , bbDBStringType.STRING_ASCII , true )]
    public string FIR_MEZINARODNI { get { return _FIR_MEZINARODNI; } set { _FIR_MEZINARODNI = value;  } }
    /// <summary>
    /// Flag behind FIR_MEZINARODNI_BOOL, stored as cz.ANO or cz.NE.
    /// </summary>
    private string _FIR_MEZINARODNI = String.Empty;

    /// <summary>
    /// Země kontroly:
    /// U - EU
    /// D - domaci
    /// T - treti zeme
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Země kontroly" ), bbKontrolaFirZemeCombo(), bbDMMeasureValue("Afganska demokraticka republika")]
    [bbDBFieldValue( 1 , bbDBStringType.STRING_ASCII , true )]
    public string FIR_ZEME { get { return _FIR_ZEME; } set { _FIR_ZEME = value;  } }
    /// <summary>
    /// Defaults to cz.D, which FIR_ZEME_STR_STAT translates with the strFirZeme_ZemeKontroly text.
    /// </summary>
    private string _FIR_ZEME = cz.D;

    /// <summary>
    /// Pocet ridicu
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Počet řidičů" )]
    [bbDBFieldValue( true )]
    public int FIR_RIDICU { get { return _FIR_RIDICU; } set { _FIR_RIDICU = value;  } }
    /// <summary>
    /// Number of drivers, starting at 1 for a new record.
    /// </summary>
    private int _FIR_RIDICU = 1;

    /// <summary>
    /// Velikost voz parku
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Velikost vozového parku" )]
    [bbDBFieldValue( true )]
    public int FIR_VOZIDEL { get { return _FIR_VOZIDEL; } set { _FIR_VOZIDEL = value;  } }
    /// <summary>
    /// Fleet size, starting at 1 for a new record.
    /// </summary>
    private int _FIR_VOZIDEL = 1;

    /// <summary>
    /// Denní doba řízení
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Denní doba řízení" )]
    [bbDBFieldValue( true )]
    public int ERR_1 { get { return _ERR_1; } set { _ERR_1 = value;  } }
    /// <summary>
    /// ERR_1 to ERR_7 are counters that BuildErrors resets and then refills as sums of the
    /// same-named counters of every driver row of the check.
    /// </summary>
    private int _ERR_1 = 0;

    /// <summary>
    /// Týdenní doba řízení
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Týdenní doba řízení" )]
    [bbDBFieldValue( true )]
    public int ERR_2 { get { return _ERR_2; } set { _ERR_2 = value;  } }
    /// <summary>
    /// Second counter summed from the driver rows by BuildErrors.
    /// </summary>
    private int _ERR_2 = 0;

    /// <summary>
    /// Čtrnáctidenní doba řízení
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Čtrnáctidenní doba řízení" )]
    [bbDBFieldValue( true )]
    public int ERR_3 { get { return _ERR_3; } set { _ERR_3 = value;  } }
    /// <summary>
    /// Third counter summed from the driver rows by BuildErrors.
    /// </summary>
    private int _ERR_3 = 0;

    /// <summary>
    /// Bezpečnostní přestávka 45
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Bezpečnostní přestávka 45 min" )]
    [bbDBFieldValue( true )]
    public int ERR_4 { get { return _ERR_4; } set { _ERR_4 = value;  } }
    /// <summary>
    /// Fourth counter summed from the driver rows by BuildErrors.
    /// </summary>
    private int _ERR_4 = 0;

    /// <summary>
    /// Bezpečnostní přestávka 30
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Bezpečnostní přestávka 30 min" )]
    [bbDBFieldValue( true )]
    public int ERR_5 { get { return _ERR_5; } set { _ERR_5 = value;  } }
    /// <summary>
    /// Fifth counter summed from the driver rows by BuildErrors.
    /// </summary>
    private int _ERR_5 = 0;

    /// <summary>
    /// Denní doba odpočinku
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Denní doba odpočinku" )]
    [bbDBFieldValue( true )]
    public int ERR_6 { get { return _ERR_6; } set { _ERR_6 = value;  } }
    /// <summary>
    /// Sixth counter summed from the driver rows by BuildErrors.
    /// </summary>
    private int _ERR_6 = 0;

    /// <summary>
    /// Týdenní doba odpocinku
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Týdenní doba odpočinku" )]
    [bbDBFieldValue( true )]
    public int ERR_7 { get { return _ERR_7; } set { _ERR_7 = value;  } }
    /// <summary>
    /// Seventh counter summed from the driver rows by BuildErrors.
    /// </summary>
    private int _ERR_7 = 0;

    /// <summary>
    /// Pocet zkontrolovanych dnu
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Počet zkontrolovaných dnů" ), bbDMMeasureValue("######"), bbDMUnits( "dnů" )]
    [bbDBFieldValue( true )]
    public int ZKONTROL_DNU { get { return _ZKONTROL_DNU; } set { _ZKONTROL_DNU = value;  } }
    /// <summary>
    /// Sum of checked days over all driver rows, recomputed by BuildZkontrolovaneDny on every
    /// UpdateWithParams.
    /// </summary>
    private int _ZKONTROL_DNU = 0;

      /// <summary>
    /// Typ silnice
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Typ silnice" ), bbDMMeasureValue("Dálnice/rychlostní silnice"), bbKontrolaTypSilniceCombo()]
    [bbDBFieldValue( 1 , bbDBStringType.STRING_ASCII , true )]
    public string TYP_SILNICE { get { return _TYP_SILNICE; } set { _TYP_SILNICE = value;  } }
    /// <summary>
    /// One-character road type code translated by TYP_SILNICE_STR_STAT; the empty default
    /// translates to an empty string.
    /// </summary>
    private string _TYP_SILNICE = cz.EMPTY;

      /// <summary>
    /// Misto_kontroly
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Místo kontroly" ), bbDMValueSizeAttibute(128), bbDMMeasureValue("Nová Ves u Nového Města nad Metují")]
    [bbDBFieldValue( 128 , bbDBStringType.STRING_ASCII , true )]
    public string MISTO_KONTROLY { get { return _MISTO_KONTROLY; } set { _MISTO_KONTROLY = value;  } }
    /// <summary>
    /// Place of the check; BuildInfoString appends it at the end of INFO for checks that are not of
    /// the cz.FIREMNI type.
    /// </summary>
    private string _MISTO_KONTROLY = cz.EMPTY;

    /// <summary>
    /// Čistý štít: 
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Čistý štít" )]
    [bbDBFieldValue( 1 , bbDBStringType.STRING_ASCII , true )]
    public string CISTY_STIT { get { return _CISTY_STIT; } set { _CISTY_STIT = value;  } }
    /// <summary>
    /// Stored as cz.NE until CISTY_STIT_BOOL sets cz.CISTY_STIT_ANO.
    /// </summary>
    private string _CISTY_STIT = cz.NE;

    /// <summary>
    /// Měna: 
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Měna" ), bbDMMeasureValue("USD"), bbDMValueSizeAttibute(3), bbDM_MENA_COMBO()]
    [bbDBFieldValue( 3 , bbDBStringType.CHAR_ASCII , true )]
    public string MENA { get { return _MENA; } set { _MENA = value;  } }
    /// <summary>
    /// Three-character currency code, defaulting to cz.KC.
    /// </summary>
    private string _MENA = cz.KC;
    
    /// <summary>
    /// Název firmy:
    /// </summary>
    [DC( "Firma" ), bbDMCaption( "Název Firmy" ), bbDMValueSizeAttibute( 128 ), bbDMMeasureValue("Transport firma s.r.o."), bbDMEnableNull( false )]
    [bbDBFieldValue( 128 , bbDBStringType.STRING_ASCII , true )]
    public string FRM_NAZEV { get { return _FRM_NAZEV; } set { _FRM_NAZEV = value;  } }
    /// <summary>
    /// The FRM_ fields are a copy of the company taken by SetFirma, so the check keeps the company
    /// data as it was when the company was assigned.
    /// </summary>
    private string _FRM_NAZEV = String.Empty;

    /// <summary>
    /// Ič:
    /// </summary>
    [DC( "Firma" ), bbDMCaption( "IČ" ), bbDMValueSizeAttibute( 40 ), bbDMMeasureValue("{514F5C24-994F-4677-8EF9-C95327AC77D9}"), bbDMEnableNull( false )]
    [bbDBFieldValue( 40 , bbDBStringType.STRING_ASCII , true )]
    public string FRM_ICO { get { return _FRM_ICO; } set { _FRM_ICO = value;  } }
    /// <summary>
    /// Copied from the company's ICO; FRM_ICO_NOGUID shows it without the GUID part.
    /// </summary>
    private string _FRM_ICO = String.Empty;

    /// <summary>
    /// Eurolicence firmy:
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Eurolicence" ), bbDMValueSizeAttibute( 32 ), bbDMMeasureValue("01234567890123456789")]
    [bbDBFieldValue( 32 , bbDBStringType.STRING_ASCII , true )]
    public string FRM_EUROLICENCE { get { return _FRM_EUROLICENCE; } set { _FRM_EUROLICENCE = value;  } }
    /// <summary>
    /// Copied from the company's EUROLICENCE by SetFirma.
    /// </summary>
    private string _FRM_EUROLICENCE = String.Empty;

    /// <summary>
    /// Dic firmy:
    /// </summary>
    [DC( "Firma" ), bbDMCaption( "DIČ" ), bbDMValueSizeAttibute( 20 ), bbDMMeasureValue("123 456 789 - 123")]
    [bbDBFieldValue( 20 , bbDBStringType.STRING_ASCII , true )]
    public string FRM_DIC { get { return _FRM_DIC; } set { _FRM_DIC = value;  } }
    /// <summary>
    /// Copied from the company's DIC by SetFirma.
    /// </summary>
    private string _FRM_DIC = String.Empty;

    /// <summary>
    /// Ulice a cislo popisne firmy:
    /// </summary>
    [DC( "Firma" ), bbDMCaption( "Ulice" ), bbDMValueSizeAttibute( 50 ), bbDMMeasureValue("Kostomlaty pod milesovkou")]
    [bbDBFieldValue( 50 , bbDBStringType.STRING_ASCII , true )]
    public string FRM_ULICE { get { return _FRM_ULICE; } set { _FRM_ULICE = value;  } }
    /// <summary>
    /// Copied from the company's ULICE by SetFirma.
    /// </summary>
    private string _FRM_ULICE = String.Empty;

    /// <summary>
    /// Mesto firmy:
    /// </summary>
    [DC( "Firma" ), bbDMCaption( "Město" ), bbDMValueSizeAttibute( 50 ), bbDMMeasureValue("Kostomlaty pod milesovkou")]
    [bbDBFieldValue( 50 , bbDBStringType.STRING_ASCII , true )]
    public string FRM_MESTO { get { return _FRM_MESTO; } set { _FRM_MESTO = value;  } }
    /// <summary>
    /// Copied from the company's MESTO by SetFirma.
    /// </summary>
    private string _FRM_MESTO = String.Empty;

    /// <summary>
    /// Psc:
    /// </summary>
    [DC( "Firma" ), bbDMCaption( "PSČ" ), bbDMValueSizeAttibute( 6 ), bbDMMeasureValue("99999")]
    [bbDBFieldValue( 6 , bbDBStringType.STRING_ASCII , true )]
    public string FRM_PSC { get { return _FRM_PSC; } set { _FRM_PSC = value;  } }
    /// <summary>
    /// Copied from the company's PSC; six characters allow a postcode written with a space.
    /// </summary>
    private string _FRM_PSC = String.Empty;

    /// <summary>
    /// Verze
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Verze" ), bbDMMeasureValue("0")]
    [bbDBFieldValue( true )]
    public int VERSION { get { return _VERSION; } set { _VERSION = value;  } }
    /// <summary>
    /// Version counter of the record, starting at 0.
    /// </summary>
    private int _VERSION = 0;

    /// <summary>
    /// STAT:
    /// </summary>
    [DC( "Firma" ), bbDMCaption( "Stát" ), bbDMValueSizeAttibute( 3 ), bbDMReference( typeof( bbSTAT ), "KOD" ), bbDMMeasureValue("Nemecka spolkova republika")]
    [bbDBFieldValue( 3 , bbDBStringType.CHAR_ASCII , true )]
    public string FRM_STAT { get { return _FRM_STAT; } set { _FRM_STAT = value;  } }
    /// <summary>
    /// Company state code copied from the company; FRM_STAT_STR resolves it to a name.
    /// </summary>
    private string _FRM_STAT = String.Empty;

    /// <summary>
    /// Kontakt
    /// </summary>
    [DC( "Firma" ), bbDMCaption( "Kontakt" ), bbDMValueSizeAttibute( 100 ), bbDMMeasureValue("ing.Josef Visarionovic Stalin ml. na hlavní vrátnici, tel. 123 456 789")]
    [bbDBFieldValue( 100 , bbDBStringType.STRING_ASCII , true )]
    public string FRM_KONTAKT { get { return _FRM_KONTAKT; } set { _FRM_KONTAKT = value;  } }
    /// <summary>
    /// Company contact, copied by SetFirma and used as the last part of INFO for cz.FIREMNI checks.
    /// </summary>
    private string _FRM_KONTAKT = String.Empty;

    /// <summary>
    /// Info o kontrole
    /// </summary>
    [DC( "Main" ), bbDMCaption("Informace o kontrole" ), bbDMMeasureValue("ing.Josef Visarionovic Stalin ml. tel. 123 456 789"), bbDMValueSizeAttibute( 256 )]
    [bbDBFieldValue( 256 , bbDBStringType.STRING_ASCII , true )]
    public string INFO { get { return _INFO; } set { _INFO = value;  } }
    /// <summary>
    /// Summary text built by BuildInfoString; it is capped at 256 characters by both the form and
    /// the column.
    /// </summary>
    private string _INFO = String.Empty;
    /// <summary>
    /// One-character flag stored with the record, defaulting to cz.NE.
    /// </summary>
    [DC( "Main" )]
    [bbDBFieldValue( 1 , bbDBStringType.CHAR_ASCII , true )]
    public string PACKED { get { return _PACKED; } set { _PACKED = value;  } }
    private string _PACKED = cz.NE;

    /// <summary>
    /// Jmeno ridice
    /// </summary>
    [bbDBJoinedField( "RIDICI" , "JMENO" )]
    public string RIDIC_JMENO { get { return _RIDIC_JMENO; } set { _RIDIC_JMENO = value; } }
    /// <summary>
    /// Joined fields are filled from the tables named in their attributes when the record is
    /// selected with joins; they are not stored in KONTROLA.
    /// </summary>
    private string _RIDIC_JMENO = String.Empty;

    /// <summary>
    /// Prijmeni ridice
    /// </summary>
    [bbDBJoinedField( "RIDICI" , "PRIJMENI" )]
    public string RIDIC_PRIJMENI { get { return _RIDIC_PRIJMENI; } set { _RIDIC_PRIJMENI = value; } }
    /// <summary>
    /// Driver surname from the joined RIDICI table.
    /// </summary>
    private string _RIDIC_PRIJMENI = String.Empty;

    /// <summary>
    /// Pripis ridice
    /// </summary>
    [bbDBJoinedField( "RIDICI" , "PRIPIS" )]
    public string RIDIC_PRIPIS { get { return _RIDIC_PRIPIS; } set { _RIDIC_PRIPIS = value; } }
    /// <summary>
    /// Driver suffix from the joined RIDICI table, used last in STR_RIDIC.
    /// </summary>
    private string _RIDIC_PRIPIS = String.Empty;

    /// <summary>
    /// Id_strediska uzivatel odkaz
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Středisko" ), bbDMReference( typeof( bbSTREDISKO ), "ID_STREDISKA" ), bbDMMeasureValue("Zapadoevropske policejni centrum")]
    [bbDBJoinedField( "UZIVATEL_UZIVATEL" , "ID_STREDISKA" )]
    public long UZIVATEL_ID_STREDISKA { get { return _UZIVATEL_ID_STREDISKA; } set { _UZIVATEL_ID_STREDISKA = value; } }
    /// <summary>
    /// Centre of the performing user, read from the UZIVATEL_UZIVATEL join; Load filters on it by
    /// naming that table explicitly.
    /// </summary>
    private long _UZIVATEL_ID_STREDISKA = 0;

    /// <summary>
    /// Ridic the komplet
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Řidič" )]
    [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
    public string STR_RIDIC
    {
      // Joins surname, first name and suffix with cz.COMMA_SPACE; empty parts still leave their
      // separators in place.
      get { return RIDIC_PRIJMENI + cz.COMMA_SPACE + RIDIC_JMENO + cz.COMMA_SPACE + RIDIC_PRIPIS; }
      set { RIDIC_PRIJMENI = value; }
    }

    /// <summary>
    /// Spz vozidla
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Vozidlo" ), bbDMMeasureValue("01234567890")]
    [bbDBJoinedField( "VOZIDLA_VOZIDLA" , "SPZ" )]
    public string STR_VOZIDLO { get { return _STR_VOZIDLO; } set { _STR_VOZIDLO = value; } }
    /// <summary>
    /// Tractor plate from the VOZIDLA_VOZIDLA join; SetVozidlo also fills it from the loaded
    /// vehicle.
    /// </summary>
    private string _STR_VOZIDLO = String.Empty;

    /// <summary>
    /// TACHOGRAF: Typ tachografu nacteny z vozidla
    ///</summary>
    [DC( "Tachograph" ), bbDMCaption( "Typ tachografu" ), bbDMMeasureValue("Analogovy tachograf"), bbDMVozidloTachografCombo()]
    [bbDBJoinedField( "VOZIDLA_VOZIDLA" , "TACHOGRAF" )]
    public string VOZIDLO_TACHOGRAF { get { return _TACHOGRAF; } set { _TACHOGRAF = value; } }
    /// <summary>
    /// Tachograph type of the tractor, taken from the join or copied by SetVozidlo.
    /// </summary>
    private string _TACHOGRAF = String.Empty;

    /// <summary>
    /// State spz
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Stát evidence vozidla" ), bbDMMeasureValue("Nemecka spolkova republika"), bbDMReference( typeof( bbSTAT ), "KOD" )]
    [bbDBJoinedField( "VOZIDLA_VOZIDLA" , "STATEVID" )]
    public string VOZIDLO_STATEVID { get { return _STATEVID; } set { _STATEVID = value; } }
    /// <summary>
    /// Registration state of the tractor, taken from the join or copied by SetVozidlo.
    /// </summary>
    private string _STATEVID = String.Empty;
    
    /// <summary>
    /// Spz prives
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Přívěs" ), bbDMMeasureValue("01234567890")]
    [bbDBJoinedField( "VOZIDLA_PRIVES" , "SPZ" )]
    public string STR_PRIVES { get { return _STR_PRIVES; } set { _STR_PRIVES = value; } }
    /// <summary>
    /// Trailer plate from the VOZIDLA_PRIVES join; SetPrives fills it from the loaded trailer.
    /// </summary>
    private string _STR_PRIVES = String.Empty;
    
    /// <summary>
    /// FIRMA - nazev firmy
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Firma" ), bbDMMeasureValue("Hubertova prvni dopravni s.r.o.")]
    [bbDBJoinedField( "FIRMY" , "NAZEV" )]
    public string STR_FIRMA { get { return _STR_FIRMA; } set { _STR_FIRMA = value; } }
    /// <summary>
    /// Company name from the FIRMY join, which can differ from the FRM_NAZEV snapshot once the
    /// company record changes.
    /// </summary>
    private string _STR_FIRMA = String.Empty;

    /// <summary>
    /// Login uzivatelu
    /// </summary>
    [bbDBJoinedField( "UZIVATEL_UZIVATEL" , "LOGIN" )]
    public string UZIVATEL_LOGIN { get { return _UZIVATEL_LOGIN; } set { _UZIVATEL_LOGIN = value;  } }
    /// <summary>
    /// Login of the performing user from the UZIVATEL_UZIVATEL join.
    /// </summary>
    private string _UZIVATEL_LOGIN = String.Empty;

    /// <summary>
    /// GUID uzivatelu
    /// </summary>
    [bbDBJoinedField( "UZIVATEL_UZIVATEL" , "GUID" )]
    public string UZIVATEL_GUID { get { return _UZIVATEL_GUID; } set { _UZIVATEL_GUID = value; } }
    /// <summary>
    /// GUID of the performing user; AllreadyExists matches on it instead of the local user ID.
    /// </summary>
    private string _UZIVATEL_GUID = String.Empty;

    /// <summary>
    /// Jmeno uzivatelu
    /// </summary>
    [bbDBJoinedField( "UZIVATEL_UZIVATEL" , "JMENO" )]
    public string UZIVATEL_JMENO { get { return _UZIVATEL_JMENO; } set { _UZIVATEL_JMENO = value;  } }
    /// <summary>
    /// First name of the performing user from the join.
    /// </summary>
    private string _UZIVATEL_JMENO = String.Empty;
    /// <summary>
    /// Prijmeni uzivatelu
    /// </summary>
    [bbDBJoinedField( "UZIVATEL_UZIVATEL" , "PRIJMENI" )]
    public string UZIVATEL_PRIJMENI { get { return _UZIVATEL_PRIJMENI; } set { _UZIVATEL_PRIJMENI = value;  } }
    /// <summary>
    /// Surname of the performing user from the join.
    /// </summary>
    private string _UZIVATEL_PRIJMENI = String.Empty;
    /// <summary>
    /// Pripis uzivatelu
    /// </summary>
    [bbDBJoinedField( "UZIVATEL_UZIVATEL" , "PRIPIS" )]
    public string UZIVATEL_PRIPIS { get { return _UZIVATEL_PRIPIS; } set { _UZIVATEL_PRIPIS = value; } }
    /// <summary>
    /// Suffix of the performing user from the join.
    /// </summary>
    private string _UZIVATEL_PRIPIS = String.Empty;

    /// <summary>
    /// Uzivatel the komplet
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Kontrolu provedl" ), bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
    public string STR_UZIVATEL
    {
      // Built like STR_RIDIC from the three user name parts joined by cz.COMMA_SPACE.
      get { return UZIVATEL_PRIJMENI + cz.COMMA_SPACE + UZIVATEL_JMENO + cz.COMMA_SPACE + UZIVATEL_PRIPIS; }
      set { UZIVATEL_PRIJMENI = value; }
    }

    /// <summary>
    /// Jmeno spolupracovnika
    /// </summary>
    [bbDBJoinedField( "UZIVATEL_SPOLUPRACOVNIK" , "JMENO" )]
    public string SPOLUPRACOVNIK_JMENO { get { return _SPOLUPRACOVNIK_JMENO; } set { _SPOLUPRACOVNIK_JMENO = value; } }
    /// <summary>
    /// Coworker name parts come from the UZIVATEL_SPOLUPRACOVNIK alias, so they do not collide with
    /// the performing user's columns.
    /// </summary>
    private string _SPOLUPRACOVNIK_JMENO = String.Empty;
    /// <summary>
    /// Prijmeni uzivatelu
    /// </summary>
    [bbDBJoinedField( "UZIVATEL_SPOLUPRACOVNIK" , "PRIJMENI" )]
    public string SPOLUPRACOVNIK_PRIJMENI { get { return _SPOLUPRACOVNIK_PRIJMENI; } set { _SPOLUPRACOVNIK_PRIJMENI = value; } }
    /// <summary>
    /// Coworker surname from the UZIVATEL_SPOLUPRACOVNIK join.
    /// </summary>
    private string _SPOLUPRACOVNIK_PRIJMENI = String.Empty;
    /// <summary>
    /// Pripis uzivatelu
    /// </summary>
    [bbDBJoinedField( "UZIVATEL_SPOLUPRACOVNIK" , "PRIPIS" )]
    public string SPOLUPRACOVNIK_PRIPIS { get { return _SPOLUPRACOVNIK_PRIPIS; } set { _SPOLUPRACOVNIK_PRIPIS = value; } }
    /// <summary>
    /// Coworker suffix from the UZIVATEL_SPOLUPRACOVNIK join.
    /// </summary>
    private string _SPOLUPRACOVNIK_PRIPIS = String.Empty;
    /// <summary>
    /// Spolupracovnik the komplet
    /// </summary>
    [DC( "ID" ), bbDMCaption( "Spolupracovník" ), bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
    public string STR_SPOLUPRACOVNIK
    {
      // Built like STR_UZIVATEL from the coworker's three name parts.
      get { return SPOLUPRACOVNIK_PRIJMENI + cz.COMMA_SPACE + SPOLUPRACOVNIK_JMENO + cz.COMMA_SPACE + SPOLUPRACOVNIK_PRIPIS; }
      set { SPOLUPRACOVNIK_PRIJMENI = value; }
    }

    #region Data - metody a property

    /// <summary>
    /// Boolean view of CISTY_STIT: only cz.CISTY_STIT_ANO reads as true, and false is written back
    /// as cz.NE.
    /// </summary>
    public bool CISTY_STIT_BOOL
    {
      // Any stored value other than cz.CISTY_STIT_ANO, including the default cz.NE, reads as
      // false.
      get { return CISTY_STIT == cz.CISTY_STIT_ANO; }
      // Setting and then reading back always round-trips, because the two written codes are
      // exactly the ones the getter tells apart.
      set
      {
        if (value == true)
          CISTY_STIT = cz.CISTY_STIT_ANO;
        else
          CISTY_STIT = cz.NE;
      }
    }

    /// <summary>
    /// Ico firmy:
    /// </summary>
    [DC( "Firma" ), bbDMCaption( "IČ" ), bbDMMeasureValue("{514F5C24-994F-4677-8EF9-C95327AC77D9}")]    
    public string FRM_ICO_NOGUID { get { return bbStringUtils.RemoveGUID( FRM_ICO ); } }

    /// <summary>
    /// Icon column for the type: cz.FIREMNI gets the company icon and every other value, including
    /// empty, the road icon.
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Typ kontroly" ), bbDMMeasureValue("W")]
    public System.Drawing.Image TYP_IMG
    {
      // The images come from the Forms project's resources, so this class depends on that assembly
      // for display.
      get
      {
        // Only an exact match on cz.FIREMNI selects the company icon.
        if (TYP == cz.FIREMNI)
          return lornerex.Welmerio.Forms.Resources.firm_16;
        else
          return lornerex.Welmerio.Forms.Resources.siln_16;
      }
    }
    /// <summary>
    /// Translates a type code to localized text; codes other than cz.SILNICNI and cz.FIREMNI give
    /// an empty string.
    /// </summary>
    public static string TYP_STR_STAT(string value)
    {
      // The text is read from bbKONTROLA_LNG and cast to string.
      if (value == cz.SILNICNI)
        return (string)bbKONTROLA_LNG.strTypSilnicni;
      // Second known type code; the order of the two checks does not matter because the codes are
      // compared for equality.
      if (value == cz.FIREMNI)
        return (string)bbKONTROLA_LNG.strTypFiremni;
      // Unknown or empty code yields cz.EMPTY rather than an exception.
      return cz.EMPTY;
    }
    /// <summary>
    /// Typ kontroly:
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Typ kontroly" ), bbDMMeasureValue("Silnicni kontrola")]
    public string TYP_STR { get { return TYP_STR_STAT( TYP ); } }
    
    /// <summary>
    /// Icon column for the state: cz.ZAMK shows a lock, cz.SYNCH a sync icon, and any other value,
    /// including cz.ROZP and empty, the edit icon.
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Stav" ), bbDMMeasureValue("W")]
    public System.Drawing.Image STAV_IMG
    {
      // The checks run in order and the first match wins.
      get 
      {
        // Locked records come first, matching the Locked property.
        if (STAV == cz.ZAMK)
          return lornerex.Welmerio.Forms.Resources.lock_16;
        else  if (STAV == cz.SYNCH)
          return lornerex.Welmerio.Forms.Resources.synch_16;
        else
          return lornerex.Welmerio.Forms.Resources.edit_16;
      }
    }
    /// <summary>
    /// Translates a state code to localized text; any code besides cz.ZAMK, cz.ROZP and cz.SYNCH
    /// gives an empty string.
    /// </summary>
    public static string STAV_STR_STAT(string value)
    {
      // Locked state text.
      if (value == cz.ZAMK)
        return (string)bbKONTROLA_LNG.strStavUzamcena;
      // In-progress state text.
      if (value == cz.ROZP)
        return (string)bbKONTROLA_LNG.strStavRozpracovana;
      // Synchronised state text.
      if (value == cz.SYNCH)
        return (string)bbKONTROLA_LNG.strStavSynchronizovana;
      // Unknown or empty state yields cz.EMPTY.
      return cz.EMPTY;
    }
    /// <summary>
    /// Stav kontroly (rozpracovana a uzamknuta)
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Stav" ), bbDMMeasureValue("Stav")]
    public string STAV_STR { get { return STAV_STR_STAT( STAV ); } }
    
    /// <summary>
    /// Translates the FIR_ZEME code: cz.D, cz.U and cz.T map to their bbKONTROLA_LNG texts,
    /// anything else to an empty string.
    /// </summary>
    public static string FIR_ZEME_STR_STAT(string value)
    {
      // cz.D is also the default of FIR_ZEME, so a new record shows this text.
      if (value == cz.D)
        return (string)bbKONTROLA_LNG.strFirZeme_ZemeKontroly;
      // Text for cz.U.
      if (value == cz.U)
        return (string)bbKONTROLA_LNG.strFirZeme_EU;
      // Text for cz.T.
      if (value == cz.T)
        return (string)bbKONTROLA_LNG.strFirZeme_TretiZeme;
      // Unknown or empty code yields cz.EMPTY.
      return cz.EMPTY;
    }
    /// <summary>
    /// Zeme kontroly (D,U,T)
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Země kontroly" ), bbDMMeasureValue("Afganska demokraticka republika")]
    public string FIR_ZEME_STR { get { return FIR_ZEME_STR_STAT( FIR_ZEME ); } }

    /// <summary>
    /// Translates a road type code to localized text for the four known codes, otherwise an empty
    /// string.
    /// </summary>
    public static string TYP_SILNICE_STR_STAT(string value)
    {
      // Text for cz.SILNICE.
      if (value == cz.SILNICE)
        return (string)bbKONTROLA_LNG.strTypSilnice_DalniceRychlostniSilnice;
      // Text for cz.TRIDNI.
      if (value == cz.TRIDNI)
        return (string)bbKONTROLA_LNG.strTypSilnice_Silnice12Tridy;
      // Text for cz.MSTNI.
      if (value == cz.MSTNI)
        return (string)bbKONTROLA_LNG.strTypSilnice_MistniKomunikace;
      // Text for cz.OSTATNI.
      if (value == cz.OSTATNI)
        return (string)bbKONTROLA_LNG.strTypSilnice_Ostatni;
      // The empty default of TYP_SILNICE falls through to here.
      return cz.EMPTY;
    }
    /// <summary>
    /// Typ silnice:
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Typ silnice" ), bbDMMeasureValue("Dálnice/rychlostní silnice")]
    public string TYP_SILNICE_STR { get { return TYP_SILNICE_STR_STAT( TYP_SILNICE ); } }

    /// <summary>
    /// True, pokud je FIR_OSOBY ANO
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Přeprava osob" )]
    public bool FIR_OSOBY_BOOL
    {
      // Only cz.ANO reads as true, so an empty or unknown stored value shows as unchecked.
      get
      {
        // Exact comparison with cz.ANO.
        if (FIR_OSOBY == cz.ANO)
          return true;
        else return false;
      }
      // Writes one of the two codes, so after any assignment the flag round-trips through the
      // getter.
      set
      {
        // Normalises the stored value to cz.ANO or cz.NE.
        if( value == true)
          FIR_OSOBY = cz.ANO;
        else
          FIR_OSOBY = cz.NE;
      }
    }
    /// <summary>
    /// Boolean view of FIR_ZBOZI following the same cz.ANO and cz.NE rule as FIR_OSOBY_BOOL.
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Přeprava zboží" )]
    public bool FIR_ZBOZI_BOOL
    {
      // Only cz.ANO reads as true.
      get
      {
        // Exact comparison with cz.ANO.
        if (FIR_ZBOZI == cz.ANO)
          return true;
        else return false;
      }
      // Writes cz.ANO for true and cz.NE for false.
      set
      {
        // Normalises the stored value to one of the two codes.
        if( value == true)
          FIR_ZBOZI = cz.ANO;
        else
          FIR_ZBOZI = cz.NE;
      }
    }
    /// <summary>
    /// Boolean view of FIR_VLASTNI following the same cz.ANO and cz.NE rule.
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Pro vlastní potřebu" )]
    public bool FIR_VLASTNI_BOOL
    {
      // Only cz.ANO reads as true.
      get
      {
        // Exact comparison with cz.ANO.
        if (FIR_VLASTNI == cz.ANO)
          return true;
        else return false;
      }
      // Writes cz.ANO for true and cz.NE for false.
      set
      {
        // Normalises the stored value to one of the two codes.
        if( value == true)
          FIR_VLASTNI = cz.ANO;
        else
          FIR_VLASTNI = cz.NE;
      }
    }
    /// <summary>
    /// Boolean view of FIR_CIZI following the same cz.ANO and cz.NE rule.
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Pro cizí potřebu" )]
    public bool FIR_CIZI_BOOL
    {
      // Only cz.ANO reads as true.
      get
      {
        // Exact comparison with cz.ANO.
        if (FIR_CIZI == cz.ANO)
          return true;
        else return false;
      }
      // Writes cz.ANO for true and cz.NE for false.
      set
      {
        // Normalises the stored value to one of the two codes.
        if( value == true)
          FIR_CIZI = cz.ANO;
        else
          FIR_CIZI = cz.NE;
      }
    }
    /// <summary>
    /// Boolean view of FIR_VNITROSTATNI following the same cz.ANO and cz.NE rule.
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Vnitrostátní" )]
    public bool FIR_VNITROSTATNI_BOOL
    {
      // Only cz.ANO reads as true.
      get
      {
        // Exact comparison with cz.ANO.
        if (FIR_VNITROSTATNI == cz.ANO)
          return true;
        else return false;
      }
      // Writes cz.ANO for true and cz.NE for false.
      set
      {
        // Normalises the stored value to one of the two codes.
        if( value == true)
          FIR_VNITROSTATNI = cz.ANO;
        else
          FIR_VNITROSTATNI = cz.NE;
      }
    }
    /// <summary>
    /// Boolean view of FIR_MEZINARODNI following the same cz.ANO and cz.NE rule.
    /// </summary>
    [DC( "Main" ), bbDMCaption( "Mezinárodní" )]
    public bool FIR_MEZINARODNI_BOOL
    {
      // Only cz.ANO reads as true.
      get
      {
        // Exact comparison with cz.ANO.
        if (FIR_MEZINARODNI == cz.ANO)
          return true;
        else return false;
      }
      // Writes cz.ANO for true and cz.NE for false.
      set
      {
        // Normalises the stored value to one of the two codes.
        if( value == true)
          FIR_MEZINARODNI = cz.ANO;
        else
          FIR_MEZINARODNI = cz.NE;
      }
    }

    /// <summary>
    /// Stat
    /// </summary>
    [DC("Contact"), bbDMCaption( "Stát" ), bbDMMeasureValue("Afganska demokraticka republika")]
    public string STR_STAT
    {
      // Resolves the check's state code to a name through bbSTAT.STR_STAT.
      get { return bbSTAT.STR_STAT( STAT ); }
    }

    /// <summary>
    /// Name of the company's state, resolved from the FRM_STAT snapshot rather than from the live
    /// company record.
    /// </summary>
    [DC("Firma"), bbDMCaption("Stát"), bbDMMeasureValue("Afganska demokraticka republika")]
    public string FRM_STAT_STR
    {
      // Uses the same bbSTAT lookup as STR_STAT, applied to FRM_STAT.
      get { return bbSTAT.STR_STAT(FRM_STAT); }
    }

    #endregion

    /// <summary>
    /// Loads one record by its identity through SelectFirst.
    /// </summary>
    public static bbKONTROLA LoadByID(bbDBCommander cmd, long ID_KONTROLA)
    {
      // The ID is passed straight to SelectFirst, with no joins or filters added here.
      return cmd.SelectFirst<bbKONTROLA>(ID_KONTROLA);
    }

    /// <summary>
    /// Filtered list of checks for one web group; zero IDs, an empty STAV and a CAS_OD of
    /// DateTime.MinValue each switch their filter off.
    /// </summary>
    public static bbKONTROLA[] Load(bbDBCommander cmd,long ID_WEBGROUP, DateTime CAS_OD, DateTime CAS_DO, 
      string STAV, long ID_RIDICI, long ID_VOZIDLA, long ID_FIRMY, long ID_UZIVATEL, long UZIVATEL_ID_STREDISKA)
    {
      // Base select on which every optional filter below is added with AND.
      bbDBSelectParams pars = new bbDBSelectParams( false , true );
      // The alias is set because the driver subquery below refers back to the outer KONTROLA row
      // by this table name; without it that correlation has nothing to bind to.
      pars.TableAlias = cz.KONTROLA_TABLE;
      // The web group filter is always applied, so a 0 here matches only records whose ID_WEBGROUP
      // is 0.
      pars.Condition.AndEqualsRef(cz.ID_WEBGROUP, ID_WEBGROUP);
      // An empty STAV means any state.
      if (STAV != cz.EMPTY)
        pars.Condition.AndEquals(cz.STAV, STAV);
      // The driver matches either as the primary ID_RIDICI of the check or through any
      // KONTROLARIDICI row of it, so checks with several drivers are found too.
      if (ID_RIDICI > 0)
      {
        // The subquery selects the driver's KONTROLARIDICI rows that belong to the outer check.
        bbDBSQLSelect sqlSelect = new bbDBSQLSelect();
        sqlSelect.Table.TableName = cz.KONTROLARIDICI_TABLE;
        sqlSelect.Fields.AddField(cz.ID_RIDICI);
        sqlSelect.Condition.AndEqualsRef(cz.ID_RIDICI, ID_RIDICI);
        // Correlates the subquery: ID_KONTROLA of the inner row must equal ID_KONTROLA of the
        // outer KONTROLA row.
        sqlSelect.Condition.AndEqualsRef(cz.EMPTY, cz.ID_KONTROLA, cz.KONTROLA_TABLE, cz.ID_KONTROLA);
        // The two alternatives are grouped in their own condition so the OR stays inside a bracket
        // and does not loosen the other AND filters.
        bbDBSQLCondition cond = new bbDBSQLCondition();        
        cond.AndExists(sqlSelect);
        // Second alternative: the driver is the check's primary driver.
        cond.OrEqualsRef(cz.ID_RIDICI, ID_RIDICI);
        // The grouped OR is added with AND to the main condition.
        pars.Condition.AndCondition(cond);
      }
      // Vehicle filter applies only to the tractor column, not to the trailer.
      if (ID_VOZIDLA > 0)
        pars.Condition.AndEqualsRef(cz.ID_VOZIDLA, ID_VOZIDLA);
      if (ID_FIRMY > 0)
        pars.Condition.AndEqualsRef(cz.ID_FIRMY, ID_FIRMY);
      if (ID_UZIVATEL > 0)
        pars.Condition.AndEqualsRef(cz.ID_UZIVATEL, ID_UZIVATEL);
      // The centre lives in the joined user table, so the table name and the value type are given
      // explicitly.
      if (UZIVATEL_ID_STREDISKA > 0)
        pars.Condition.AndEqualsRef(cz.UZIVATEL_UZIVATEL_TABLE, cz.ID_STREDISKA, UZIVATEL_ID_STREDISKA, typeof(long));
      // The date filter is applied only when CAS_OD is set, and then both bounds are inclusive;
      // CAS_DO must then be set as well, because a MinValue CAS_DO would exclude every record.
      if (CAS_OD > DateTime.MinValue)
      {
        pars.Condition.AndGreaterEquals(cz.CAS, CAS_OD);
        pars.Condition.AndLowerEquals(cz.CAS, CAS_DO);
      }
      // Returns the records that pass every filter added above.
      return cmd.Select<bbKONTROLA>(pars);
    }

    /// <summary>
    /// Records changed after SYS_CHANGED, optionally limited to one user and one state.
    /// </summary>
    public static bbKONTROLA[] LoadBySYS_CHANGED(bbDBCommander cmd, DateTime SYS_CHANGED, long ID_UZIVATEL, 
      String STAV)
    {
      bbDBSelectParams par = new bbDBSelectParams( false , true );
      // Strict greater-than, so passing the last seen change time does not return that record
      // again.
      par.Condition.AndGreater(cz.SYS_CHANGED, SYS_CHANGED);
      // A user ID of 0 or less disables the user filter.
      if (ID_UZIVATEL > 0)
        par.Condition.AndEqualsRef(cz.ID_UZIVATEL, ID_UZIVATEL);
      // An empty STAV means any state.
      if (STAV != cz.EMPTY)
        par.Condition.AndEquals(cz.STAV, STAV);
      return cmd.Select<bbKONTROLA>(par);
    }

    /// <summary>
    /// Posledni kontrola uzivatele
    /// </summary>
    public static bbKONTROLA LoadPosledni(bbDBCommander cmd, long ID_UZIVATEL, long NotID, string TYP )
    {
      // Latest check, found in two steps: the maximum CAS under the filters, then the first record
      // with that exact CAS under the same filters.
      bbDBSelectParams pars = new bbDBSelectParams( false , true );
      // Zero for the user means all users.
      if (ID_UZIVATEL != 0)
        pars.Condition.AndEqualsRef(cz.ID_UZIVATEL, ID_UZIVATEL);
      // NotID excludes one record, so the check being edited can ask for the one before it.
      if (NotID != 0)
        pars.Condition.AndNotEqualsRef(cz.ID_KONTROLA, NotID);
      // An empty TYP means any type.
      if (TYP != String.Empty )
        pars.Condition.AndEquals( cz.TYP , TYP );
      // The maximum is computed with the same conditions that the final select reuses.
      DateTime MAXDATE = cmd.SelectMax( new bbKONTROLA(), cz.CAS, pars.Condition ).AsDateTime;
      // DateTime.MinValue is taken as no matching record, so null is returned instead of running
      // the second query.
      if (MAXDATE == DateTime.MinValue)
        return null;
      // Adding the CAS equality to the same condition makes the second query return a record of
      // that time; if several share it, SelectFirst picks one.
      pars.Condition.AndEquals(cz.CAS, MAXDATE);
      return cmd.SelectFirst<bbKONTROLA>(pars);
    }

    /// <summary>
    /// Posledni kontrola, ktera ma alespon jednoho kontrolovaneho ridice.
    /// </summary>
    public static bbKONTROLA LoadPosledniSKontrolouRidice(bbDBCommander cmd, long ID_UZIVATEL, long NotID, string TYP)
    {
      // Latest check with at least one KONTROLARIDICI row, found in a single query with an EXISTS
      // subquery and an ordering on CAS.
      bbDBSelectParams pars = new bbDBSelectParams(false, true);
      // The alias lets the subquery below bind to the outer record by cz.KONTROLA_TABLE.
      pars.TableAlias = cz.KONTROLA_TABLE;
      // Zero for the user means all users.
      if (ID_UZIVATEL != 0)
        pars.Condition.AndEqualsRef(cz.ID_UZIVATEL, ID_UZIVATEL);
      // NotID excludes one record from the search.
      if (NotID != 0)
        pars.Condition.AndNotEqualsRef(cz.ID_KONTROLA, NotID);
      // An empty TYP means any type.
      if (TYP != String.Empty)
        pars.Condition.AndEquals(cz.TYP, TYP);
      // Subquery for any driver row of the outer check; only its existence matters, not the
      // selected field.
      bbDBSQLSelect sqlSelect = new bbDBSQLSelect();
      sqlSelect.Fields.AddField(cz.ID_KONTROLARIDICI);
      // Correlation between the driver row and the outer KONTROLA record.
      sqlSelect.Condition.AndEqualsRef(cz.EMPTY, cz.ID_KONTROLA, cz.KONTROLA_TABLE, cz.ID_KONTROLA);
      sqlSelect.Table.TableName = cz.KONTROLARIDICI_TABLE;
      // Checks without any driver row drop out here.
      pars.Condition.AndExists(sqlSelect);
      // Sorting on CAS and taking the first row returns the end of the time range chosen by the
      // order item's flags.
      pars.Order.Add(new bbDBSQLOrderItem(cz.CAS, false, true));
      // Returns only the first row of the ordered result.
      return cmd.SelectFirst<bbKONTROLA>(pars);
    }

    /// <summary>
    /// Save object with KONTROLA_PARAMS
    /// </summary>
    public void InsertWithParams(bbDBCommander cmd)
    {
      // The record insert and the Params save share one transaction, so both are committed
      // together.
      cmd.BeginTran();
      // After the insert ParamsSave runs, so Params.Save receives the ID_KONTROLA of the new
      // record.
      cmd.Insert(this, bbDBUpdateMode.MarkDatChange);
      ParamsSave(cmd);
      // Commit is reached only when both writes return without throwing.
      cmd.Commit();
    }

    /// <summary>
    /// Fills INFO: company checks get ICO, name and contact joined by cz.SEMICOLON_SPACE; other
    /// checks get every driver and plate followed by cz.COMMA, then MISTO_KONTROLY.
    /// </summary>
    public void BuildInfoString(bbDBCommander cmd)
    {
      // Only cz.FIREMNI uses the company layout; every other type, including empty, uses the
      // driver and vehicle layout.
      if (TYP == cz.FIREMNI)
      {
        // Uses the FRM_ snapshot, so SetFirma must have run for these fields to be filled.
        INFO = FRM_ICO + cz.SEMICOLON_SPACE + FRM_NAZEV + cz.SEMICOLON_SPACE + FRM_KONTAKT;
      }
      else
      {
        // Starting from empty makes the method safe to call repeatedly without doubling the text.
        INFO = cz.EMPTY;
        // Reads the driver rows of this check from the database, so ID_KONTROLA must belong to a
        // stored record.
        bbKONTROLARIDICI[] ridici = bbKONTROLARIDICI.Load(cmd , ID_KONTROLA );
        // With two drivers A and B, one vehicle X and place P this gives A, B and X, each followed
        // by cz.COMMA, then P.
        foreach (bbKONTROLARIDICI ridic in ridici)
          INFO += ridic.STR_RIDIC + cz.COMMA;
        // Plates of every vehicle row of the check follow the drivers.
        bbKONTROLAVOZIDLA[] vozidla = bbKONTROLAVOZIDLA.Load(cmd , ID_KONTROLA );
        foreach (bbKONTROLAVOZIDLA vozidlo in vozidla)
          INFO += vozidlo.SPZ + cz.COMMA;
        // The place comes last and carries no trailing separator.
        INFO += MISTO_KONTROLY;
      }
    }

    /// <summary>
    /// Recomputes ERR_1 to ERR_7 and PRESTUPKU as sums over every driver row of this check.
    /// </summary>
    public void BuildErrors(bbDBCommander cmd)
    {
      // All counters are reset first so that a repeated call does not add the totals on top of old
      // values.
      ERR_1 = 0;
      ERR_2 = 0;
      ERR_3 = 0;
      ERR_4 = 0;
      ERR_5 = 0;
      ERR_6 = 0;
      ERR_7 = 0;
      PRESTUPKU = 0;
      // With no driver rows all counters stay at 0.
      bbKONTROLARIDICI[] ridici = bbKONTROLARIDICI.Load(cmd , ID_KONTROLA );
      // With two drivers whose ERR_1 is 2 and 3, ERR_1 ends at 5.
      foreach (bbKONTROLARIDICI ridic in ridici)
      {
        ERR_1 += ridic.ERR_1;
        ERR_2 += ridic.ERR_2;
        ERR_3 += ridic.ERR_3;
        ERR_4 += ridic.ERR_4;
        ERR_5 += ridic.ERR_5;
        ERR_6 += ridic.ERR_6;
        ERR_7 += ridic.ERR_7;
        // PRESTUPKU is summed the same way as the ERR_ counters.
        PRESTUPKU += ridic.PRESTUPKU;
      }
    }

    /// <summary>
    /// Recomputes ZKONTROL_DNU as the sum of ZKONTROL_DNU over all driver rows of the check.
    /// </summary>
    public void BuildZkontrolovaneDny(bbDBCommander cmd)
    {
      // Reset before summing so a repeated call gives the same total.
      ZKONTROL_DNU = 0;
      // Reads the driver rows again, separately from BuildErrors.
      bbKONTROLARIDICI[] ridici = bbKONTROLARIDICI.Load(cmd , ID_KONTROLA );
      // With driver rows of 28 and 14 days the result is 42; with no rows it stays 0.
      foreach (bbKONTROLARIDICI ridic in ridici)
        ZKONTROL_DNU += ridic.ZKONTROL_DNU;
    }

    /// <summary>
    /// Update object with KONTROLA_PARAMS
    /// </summary>
    /// <param name="cmd"></param>
    public void UpdateWithParams(bbDBCommander cmd)
    {
      // 1. kontrola locku
      if (Locked)
      {
        // A locked record is not saved; the user sees a message and the method returns before any
        // transaction is opened.
        TG_MESSAGE.Show(cz.MESSAGE_CANT_SAVE_BY_LOCK, cz.MESSAGE_CAPTION, cz.CZKLWEN);
        // Nothing is written in the locked case.
        return;
      }
      // 2. save obj
      cmd.BeginTran();
      // 3. build data
      BuildInfoString( cmd );
      // The totals are rebuilt inside the transaction from the driver rows as they stand now,
      // before the record itself is written.
      BuildErrors(cmd);
      // Order matters only in that all three builds must finish before cmd.Update, so the written
      // row carries the new values.
      BuildZkontrolovaneDny(cmd);
      // 4. update object
      cmd.Update(this, true, bbDBUpdateMode.MarkDatChange );
      // 5. update data
      ParamsSave(cmd);
      // 6. commit
      cmd.Commit();
    }

    #region ParamsLoadSaveOld
    /// <summary>
    /// old params
    /// </summary>
    /// <param name="cmd"></param>
    public void LoadParamsAndObjectsOld(bbDBCommander cmd)
    {
      // 1. Load from DB
      SetRidic(cmd, ID_RIDICI);
      // Loads the tractor and copies its plate, tachograph type and registration state into this
      // record.
      SetVozidlo(cmd, ID_VOZIDLA);
      // Loads the trailer and copies its plate.
      SetPrives(cmd, ID_PRIVES);
      // Throws when a non-zero user ID has no matching user.
      SetUzivatel(cmd, ID_UZIVATEL);
      // Throws when a non-zero coworker ID has no matching user.
      SetSpolupracovnik(cmd, ID_SPOLUPRACOVNIK);
      // Refreshes the FRM_ snapshot from the current company record, or clears it when the lookup
      // yields null.
      SetFirma(cmd, ID_FIRMY);
      // 2. Load Filedata
      Byte[] data = GetDataFile(cmd);
      // A missing blob leaves ParamsOld as it was.
      if (data == null)
        return;
      // The blob is wrapped in a MemoryStream that the using statement disposes once ParamsOld has
      // read it.
      using (MemoryStream stream = new MemoryStream(data))
        ParamsOld.LoadFromStream(stream);
    }

    /// <summary>
    /// Reads one named value from the old-format parameters loaded by LoadParamsAndObjectsOld.
    /// </summary>
    public String GetParamOld(String name)
    {
      // Delegates to bbKONTROLA_PARAMS.GetParam.
      return ParamsOld.GetParam( name );
    }

    /// <summary>
    /// Sets one named value in the in-memory old-format parameters; this method does not write it
    /// to the DATA column.
    /// </summary>
    public void SetParamOld(String name, String value)
    {
      // Delegates to bbKONTROLA_PARAMS.SetParam.
      ParamsOld.SetParam( name , value );
    }

    #endregion

    #region ParamsLoadSave - New

    /// <summary>
    /// New-format parameters; stays null until ParamsLoad is called.
    /// </summary>
    public bbKONTROLA_PARS Params;

    /// <summary>
    /// Builds the parameter set for this record's ID_KONTROLA through the bbKONTROLA_PARS
    /// constructor.
    /// </summary>
    public void ParamsLoad(bbDBCommander cmd)
    {
      // Replaces any earlier Params instance, discarding unsaved changes.
      Params = new bbKONTROLA_PARS(cmd , ID_KONTROLA);
    }

    /// <summary>
    /// Writes Params under this record's ID; both InsertWithParams and UpdateWithParams call it
    /// inside their transaction.
    /// </summary>
    public void ParamsSave(bbDBCommander cmd)
    {
      // Without a prior ParamsLoad or assignment, Params is null and nothing is written.
      if( Params != null )
        Params.Save( cmd , ID_KONTROLA );
    }

    #endregion

    #region ParamsLoadSave

    /// <summary>
    /// Old-format parameter container, created empty with the object and filled by
    /// LoadParamsAndObjectsOld.
    /// </summary>
    public bbKONTROLA_PARAMS ParamsOld = new bbKONTROLA_PARAMS();
    

    #endregion

    #region objekty

    /// <summary>
    /// Return user
    /// </summary>
    public bbUZIVATEL Uzivatel
    {
      // Set only through SetUzivatel; null until that method runs.
      get { return _Uzivatel; }
    }
    /// <summary>
    /// Loaded user, or an empty bbUZIVATEL when the ID was 0.
    /// </summary>
    bbUZIVATEL _Uzivatel;

    /// <summary>
    /// Return spolupracovnik
    /// </summary>
    public bbUZIVATEL Spolupracovnik
    {
      // Set only through SetSpolupracovnik; null until that method runs.
      get { return _Spolupracovnik; }
    }
    /// <summary>
    /// Loaded coworker, or an empty bbUZIVATEL when the ID was 0.
    /// </summary>
    bbUZIVATEL _Spolupracovnik;

    /// <summary>
    /// Return ridic
    /// </summary>
    public bbRIDIC Ridic
    {
      // Set only through SetRidic; null until that method runs.
      get { return _Ridic; }
    }
    /// <summary>
    /// Loaded primary driver, or an empty bbRIDIC when the ID was 0.
    /// </summary>
    bbRIDIC _Ridic;

    /// <summary>
    /// Return vozidlo
    /// </summary>
    public bbVOZIDLO Vozidlo
    {
      // Assigning this property directly does not update ID_VOZIDLA or the copied plate fields;
      // SetVozidlo does.
      get { return _Vozidlo; }
      // Direct setter.
      set { _Vozidlo = value; }
    }
    /// <summary>
    /// Loaded tractor or an empty bbVOZIDLO.
    /// </summary>
    bbVOZIDLO _Vozidlo;

    /// <summary>
    /// Return prives
    /// </summary>
    public bbVOZIDLO Prives
    {
      // Assigning this property directly does not update ID_PRIVES; SetPrives does.
      get { return _Prives; }
      // Direct setter.
      set { _Prives = value; }
    }
    /// <summary>
    /// Loaded trailer or an empty bbVOZIDLO.
    /// </summary>
    bbVOZIDLO _Prives;

    /// <summary>
    /// Return firma
    /// </summary>
    public bbFIRMA Firma
    {
      // Assigning this property directly does not refresh the FRM_ snapshot; SetFirma does.
      get { return _Firma; }
      // Direct setter.
      set { _Firma = value; }
    }
    /// <summary>
    /// Company object held for callers; the SetFirma methods shown here update ID_FIRMY and the
    /// FRM_ fields instead.
    /// </summary>
    bbFIRMA _Firma;

    /// <summary>
    /// Posledni firma vozidla
    /// </summary>
    public ValbevoVuCompanyLocksRecord PosledniFirmaVozidla;

    #endregion

    #region SetObjekty

    /// <summary>
    /// Loads the performing user and keeps ID_UZIVATEL equal to the loaded object's ID.
    /// </summary>
    public void SetUzivatel(bbDBCommander cmd , long ID_UZIVATEL )
    {
      // ID 0 gives an empty user object instead of a database lookup.
      if (ID_UZIVATEL == 0)
        _Uzivatel = new bbUZIVATEL();
      else
      {
        // Non-zero IDs must exist; a missing user raises cz.USER_NOT_FOUND rather than leaving a
        // dangling reference.
        bbUZIVATEL uzivatel = bbUZIVATEL.LoadByID(cmd , ID_UZIVATEL );
        if (uzivatel == null)
          throw new Exception(cz.USER_NOT_FOUND);
        _Uzivatel = uzivatel;
      }
      // The ID is copied back from the object, so the empty-user case stores whatever ID the new
      // bbUZIVATEL carries.
      this.ID_UZIVATEL = Uzivatel.ID_UZIVATEL;
    }

    /// <summary>
    /// Same pattern as SetUzivatel, applied to the coworker and ID_SPOLUPRACOVNIK.
    /// </summary>
    public void SetSpolupracovnik(bbDBCommander cmd , long ID_UZIVATEL )
    {
      // ID 0 gives an empty coworker.
      if (ID_UZIVATEL == 0)
        _Spolupracovnik = new bbUZIVATEL();
      else
      {
        // A missing coworker raises cz.USER_NOT_FOUND.
        bbUZIVATEL uzivatel = bbUZIVATEL.LoadByID(cmd , ID_UZIVATEL );
        if (uzivatel == null)
          throw new Exception(cz.USER_NOT_FOUND);
        _Spolupracovnik = uzivatel;
      }
      // Keeps ID_SPOLUPRACOVNIK in step with the coworker object.
      this.ID_SPOLUPRACOVNIK = Spolupracovnik.ID_UZIVATEL;
    }

    /// <summary>
    /// Looks up the company and hands the result to SetFirma(bbFIRMA), so a lookup that yields null
    /// clears the company.
    /// </summary>
    public void SetFirma(bbDBCommander cmd , long ID_FIRMY ) 
    {
      // An ID of 0 is looked up like any other ID.
      bbFIRMA firma = bbFIRMA.LoadByID(cmd , ID_FIRMY );
      SetFirma(firma);
    }

    /// <summary>
    /// Copies the company's identity and address into the FRM_ fields, or clears them all for null.
    /// </summary>
    public void SetFirma(bbFIRMA firma)
    {
      // Null clears ID_FIRMY and every FRM_ field so no data from a previous company remains.
      if (firma == null)
      {
        // 0 marks that no company is assigned.
        this.ID_FIRMY = 0;
        this.FRM_NAZEV = cz.EMPTY;
        this.FRM_ICO = cz.EMPTY;
        this.FRM_EUROLICENCE = cz.EMPTY;
        this.FRM_DIC = cz.EMPTY;
        this.FRM_MESTO = cz.EMPTY;
        this.FRM_PSC = cz.EMPTY;
        this.FRM_ULICE = cz.EMPTY;
        this.FRM_STAT = cz.EMPTY;
        this.FRM_KONTAKT = cz.EMPTY;
      }
      else
      {
        // Copies a snapshot; later edits of the company record do not reach this check until
        // SetFirma runs again.
        this.ID_FIRMY = firma.ID_FIRMY;
        this.FRM_NAZEV = firma.NAZEV;
        this.FRM_ICO = firma.ICO;
        this.FRM_EUROLICENCE = firma.EUROLICENCE;
        this.FRM_DIC = firma.DIC;
        this.FRM_MESTO = firma.MESTO;
        this.FRM_PSC = firma.PSC;
        this.FRM_ULICE = firma.ULICE;
        this.FRM_STAT = firma.STAT;
        this.FRM_KONTAKT = firma.KONTAKT;
      }
    }

    /// <summary>
    /// Sets the period to end at the local midnight after LOC_CAS_DO and to start dnu days earlier,
    /// both in UTC.
    /// </summary>
    public void SetCAS_DO(DateTime LOC_CAS_DO , int dnu )
    {
      // A local end at 14:30 on some day becomes 00:00 of that day, then 00:00 of the next day.
      DateTime casDo = bbDateTime.StartOfTheDay(LOC_CAS_DO);
      casDo = casDo.AddDays(1.0);
      // The local midnight is converted to UTC before storing, matching how the other times are
      // kept.
      CAS_DO = casDo.ToUniversalTime();
      // The start is taken in UTC from the stored end; with dnu 56 the period spans exactly 56 ×
      // 24 hours.
      CAS_OD = CAS_DO.AddDays(-(dnu));
    }

    /// <summary>
    /// Sets the period from the start of the local day of LOC_CAS_OD to the start of the day after
    /// LOC_CAS_DO, both stored as UTC.
    /// </summary>
    public void SetInterval(DateTime LOC_CAS_OD , DateTime LOC_CAS_DO )
    {
      // A reversed range is not swapped; it falls back to a DNY_SILNICNI_KONTROLY-day window
      // ending with LOC_CAS_DO's day.
      if (LOC_CAS_OD > LOC_CAS_DO )
      {
        SetCAS_DO(LOC_CAS_DO , DNY_SILNICNI_KONTROLY );
        // Nothing below runs in the fallback case.
        return;
      }
      // Start of the first local day, so the whole first day is included.
      DateTime casOd = bbDateTime.StartOfTheDay(LOC_CAS_OD);
      CAS_OD = casOd.ToUniversalTime();
      // Start of the last local day, moved forward one day so the whole last day is included.
      DateTime casDo = bbDateTime.StartOfTheDay(LOC_CAS_DO);
      // Giving the same day for both ends yields one full local day from midnight to midnight.
      casDo = casDo.AddDays(1.0);
      CAS_DO = casDo.ToUniversalTime();
    }

    /// <summary>
    /// Vraci citacku karty z vycteni s ID_KONTROLA.
    /// </summary>
    public bbDKEYDATA GetVycteniKarty(bbDBCommander cmd , bbDBAppInfo info )
    {
      // Loads the records linked to this check with the cz.CARD kind, passing MinValue dates and
      // zeros for the other filters, and returns the first or null.
      object[] citacky = bbDKEYDATA.Load(cmd , info , ID_WEBGROUP, DateTime.MinValue, DateTime.MinValue, 0, 0, ID_KONTROLA, cz.CARD , false );
      // Only the first result is returned; an element of another type turns into null through the
      // as cast.
      if (citacky != null && citacky.Length > 0 )
        return citacky[0] as bbDKEYDATA;
      return null;
    }

    /// <summary>
    /// Odstrani vycteni karty z kontroly
    /// </summary>
    public void OdstranVycteniKarty( bbDBCommander cmd, bbDBAppInfo info )
    {
      // Fetches one record at a time and deletes it until the query returns none, so every
      // matching record is removed.
      bbDKEYDATA citackaKarty = GetVycteniKarty( cmd, info );
      // Each pass costs one delete and one new query.
      while (citackaKarty != null)
      {
        // Delete runs with true as its second argument.
        citackaKarty.Delete(cmd, true);
        // Querying again after each delete picks up the next remaining record.
        citackaKarty = GetVycteniKarty( cmd, info );
      }
    }

    /// <summary>
    /// Vraci citacku vozidla z vycteni vozidla s ID_KONTROLA.
    /// </summary>
    public bbDKEYDATA GetVycteniVozidla(bbDBCommander cmd , bbDBAppInfo info )
    {
      // Same lookup as GetVycteniKarty but with the cz.VU kind.
      object[] citacky = bbDKEYDATA.Load(cmd , info , ID_WEBGROUP, DateTime.MinValue, DateTime.MinValue, 0, 0, ID_KONTROLA, cz.VU , false );
      // Returns the first result or null.
      if (citacky != null && citacky.Length > 0 )
        return citacky[0] as bbDKEYDATA;
      return null;
    }

    /// <summary>
    /// Odstrani vycteni vozidla z kontroly
    /// </summary>
    public void OdstranVycteniVozidla( bbDBCommander cmd, bbDBAppInfo info )
    {
      // Deletes matching records one by one until the lookup returns none.
      bbDKEYDATA citackaVozidla = GetVycteniVozidla( cmd, info );
      while (citackaVozidla != null)
      {
        // Delete runs with true as its second argument.
        citackaVozidla.Delete(cmd, true);
        // Query again for the next remaining record.
        citackaVozidla = GetVycteniVozidla( cmd, info );
      }
    }

    /// <summary>
    /// Sets ID_RIDICI and the Ridic object; for a non-zero ID it also copies the driver's display
    /// name.
    /// </summary>
    public void SetRidic(bbDBCommander cmd , long ID_RIDICI )
    {
      // ID 0 clears the driver and uses an empty bbRIDIC.
      if (ID_RIDICI == 0)
      {
        this.ID_RIDICI = 0;
        _Ridic = new bbRIDIC();
      }
      else
      {
        // The ID is stored before the lookup, so it keeps the requested value whatever the lookup
        // returns.
        this.ID_RIDICI = ID_RIDICI;
        _Ridic = bbRIDIC.LoadByID(cmd , ID_RIDICI );
        // Goes through the STR_RIDIC setter.
        this.STR_RIDIC = Ridic.STR_RIDIC;
      }
    }

    /// <summary>
    /// Sets ID_VOZIDLA and the Vozidlo object and copies plate, tachograph type and registration
    /// state from the loaded vehicle.
    /// </summary>
    public void SetVozidlo(bbDBCommander cmd , long ID_VOZIDLA)
    {
      // ID 0 clears the vehicle; the copied plate fields keep their previous values.
      if (ID_VOZIDLA == 0)
      {
        this.ID_VOZIDLA = 0;
        _Vozidlo = new bbVOZIDLO();
      }
      else
      {
        // The requested ID is stored before the lookup.
        this.ID_VOZIDLA = ID_VOZIDLA;
        _Vozidlo = bbVOZIDLO.LoadByID(cmd , ID_VOZIDLA);
        // These copies give the form current values without re-selecting the record with joins.
        this.STR_VOZIDLO = Vozidlo.SPZ;
        this.VOZIDLO_TACHOGRAF = Vozidlo.TACHOGRAF;
        this.VOZIDLO_STATEVID = Vozidlo.STATEVID;
      }
    }

    /// <summary>
    /// Finds the vehicle by plate within a web group and delegates to SetVozidlo by ID; an unknown
    /// plate ends in the ID 0 branch.
    /// </summary>
    public void SetVozidlo(bbDBCommander cmd , String spz, Int64 ID_WEBGROUP)
    {
      // The web group restricts the search, so the same plate in another group is not found.
      bbVOZIDLO vozidlo = bbVOZIDLO.LoadBySPZ( cmd , spz, ID_WEBGROUP );
      // 0 is kept when no vehicle is found.
      long ID_VOZIDLA = 0;
      if (vozidlo != null)
        ID_VOZIDLA = vozidlo.ID_VOZIDLA;
      SetVozidlo( cmd , ID_VOZIDLA );
    }

    /// <summary>
    /// Sets ID_PRIVES and the Prives object; for a non-zero ID it also copies the trailer's plate
    /// into STR_PRIVES.
    /// </summary>
    public void SetPrives(bbDBCommander cmd , long ID_VOZIDLA)
    {
      // ID 0 clears the trailer; STR_PRIVES keeps its previous value.
      if (ID_VOZIDLA == 0)
      {
        ID_PRIVES = 0;
        _Prives = new bbVOZIDLO();
      }
      else
      {
        // The requested ID is stored before the lookup.
        ID_PRIVES = ID_VOZIDLA;
        _Prives = bbVOZIDLO.LoadByID(cmd , ID_VOZIDLA);
        this.STR_PRIVES = Prives.SPZ;
      }
    }

    /// <summary>
    /// Moves an in-progress record to locked and writes only the STAV column; any other state is
    /// left alone.
    /// </summary>
    public void Lock(bbDBCommander cmd)
    {
      // Only cz.ROZP can be locked, so already locked or synchronised records stay as they are and
      // nothing is written.
      if (STAV != cz.ROZP)
        return;
      STAV = cz.ZAMK;
      // Writes only STAV, so other unsaved changes in the object are not stored by this call.
      cmd.Update(this, cz.STAV,bbDBUpdateMode.MarkDatChange );
    }

    /// <summary>
    /// Marks the record as synchronised whatever its current state and writes only STAV.
    /// </summary>
    public void SetInfoState(bbDBCommander cmd)
    {
      // Unlike Lock and UnLock, no state check is made here.
      STAV = cz.SYNCH;
      cmd.Update(this, cz.STAV, bbDBUpdateMode.MarkDatChange);
    }

    /// <summary>
    /// Moves a locked record back to in progress; every other state is left unchanged.
    /// </summary>
    public void UnLock(bbDBCommander cmd)
    {
      // Only cz.ZAMK can be unlocked, so a synchronised record is not reopened here.
      if (STAV != cz.ZAMK)
        return;
      // Back to the state that Lock accepts.
      STAV = cz.ROZP;
      cmd.Update(this, cz.STAV , bbDBUpdateMode.MarkDatChange);
    }

    /// <summary>
    /// Kontrola je zamknuta nebo ne
    /// </summary>
    public bool Locked 
    { 
      // True only for cz.ZAMK; UpdateWithParams uses it to refuse saving.
      get 
      {
        // Synchronised and in-progress records both count as unlocked.
        if (STAV == cz.ZAMK)
          return true;
        return false;
      }
    }

    /// <summary>
    /// Pretizeni uzivatele s jeho nahrazenim newUserem.
    /// </summary>
    public void ReplaceUZIVATEL(bbDBCommander cmd, bbUZIVATEL newUser)
    {
      // 1. Najit databazi DBI
      bbDBSDatabase db = bbDBS.FindDatabase(this.GetType(), true);
      // The database definition is looked up by this class's type and its absence is an exception.
      if (db == null)
        throw new Exception("Databaze '" + this.GetType().Namespace + "' neni nalezena! (DbDBS.FindDatabase(GetType(), true));");
      // 2. ID_UZIVATEL byla aplikaci odstranena. Ted si ji priradime do local prommenne pro ulozeni pro REPLACE
      long ID_OLD_USER = this.ID_UZIVATEL;
      // Both IDs are read before ID_UZIVATEL is overwritten, because the later statements filter
      // on the old ID.
      long ID_NEW_USER = newUser.ID_UZIVATEL;
      // 3. Najit tabulky a ulozit reference
      bbDBSTable table_UZIVATEL = db.FindTable(cz.UZIVATEL_TABLE, false);
      // Both tables are looked up by name in the database definition; the passed false applies to
      // each lookup.
      bbDBSTable table_UZIVATEL_SPOLUPRACOVNIK = db.FindTable(cz.UZIVATEL_SPOLUPRACOVNIK_TABLE, false);
      // Without both tables the references below cannot be resolved, so the method stops with an
      // exception.
      if ((table_UZIVATEL == null) || (table_UZIVATEL_SPOLUPRACOVNIK == null))
        throw new Exception("Tabulka '" + cz.UZIVATEL_TABLE + "' nebo '" + cz.UZIVATEL_SPOLUPRACOVNIK_TABLE + "' je null. Komunikace nejede!");
      // 3.b. Update aktualniho zaznamu. Aplikace updatovala ID_UZIVATeL OLD na NEW. Tato struktura v db neexistuje.
      ID_UZIVATEL = ID_NEW_USER;
      // The record is written with the new user before the dependent tables are updated.
      cmd.Update(this, true, bbDBUpdateMode.MarkDatChange);
      // 4. Prohledat vsechny db tabulky a najit ty, ktere mam pretizit
      foreach (bbDBSTable table in db.Tables)
      {
        // Only tables holding references to both looked-up tables take part; the others are
        // skipped.
        bbDBSFieldReference refUZIVATEL = table.FindFirstReferenceToTable(table_UZIVATEL);
        bbDBSFieldReference refUZIVATEL_SPOLUPRACOVNIK = table.FindFirstReferenceToTable(table_UZIVATEL_SPOLUPRACOVNIK);
        // Both references must exist, since the update needs one column for its filter and the
        // other for the value it sets.
        if ((refUZIVATEL != null) && (refUZIVATEL_SPOLUPRACOVNIK != null))
        {
          // One UPDATE statement is built and executed per matching table.
          bbDBSQLUpdate sql = new bbDBSQLUpdate();
          sql.Table.TableName = table.TableName;
          sql.Condition.AndEqualsRef(refUZIVATEL.ReferencedField.Name, this.ID_KONTROLA);
          sql.Condition.AndEqualsRef(refUZIVATEL_SPOLUPRACOVNIK.ReferencedField.Name, ID_OLD_USER);
          sql.Fields.AddValue(refUZIVATEL_SPOLUPRACOVNIK.ReferencedField.Name, ID_NEW_USER);
          // Runs through the same commander as the record update; this method opens and commits no
          // transaction of its own.
          cmd.ExecuteCommand(sql);
        }
      }
    }

    /// <summary>
    /// Writes the DATA column of the stored row for this ID directly, without touching the DATA
    /// property of the object.
    /// </summary>
    public void SetDataFile(bbDBCommander cmd , Byte[] _data)
    {
      // 1. Update sloupce v tabulce KONTROLA
      cmd.Update<bbKONTROLA>(ID_KONTROLA, cz.DATA, _data, bbDBUpdateMode.MarkDatChange );
    }

    /// <summary>
    /// Reads only the DATA column of the stored row for this ID, so the blob is not loaded with
    /// ordinary selects of the record.
    /// </summary>
    public Byte[] GetDataFile(bbDBCommander cmd)
    {
      // The value is read through AsByteArray; LoadParamsAndObjectsOld treats null as no blob.
      return cmd.SelectField<bbKONTROLA>(ID_KONTROLA, cz.DATA ).AsByteArray;
    }

    #endregion

    /// <summary>
    /// Version descriptions built from cz date and description constants; v001 follows v000.
    /// </summary>
    public static bbVersionText v000 = new bbVersionText(cz.KONTROLA_V000_DATUM, cz.KONTROLA_V000_POPIS);
    public static bbVersionText v001 = new bbVersionText(cz.KONTROLA_V001_DATUM, cz.KONTROLA_V001_POPIS);
  }
}
