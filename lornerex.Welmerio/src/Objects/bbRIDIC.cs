/*
 * Maps one driver record of the RIDICI table to properties for the database layer and for display,
 * and holds the queries and writes for that table. Stored columns carry bbDBFieldValue or
 * bbDBFieldReference attributes, while the STR_ properties, VISIBLE_BOOL and VISIBLE_IMG turn the
 * stored codes into text, a flag or an image for lists. Duplicate detection rests on
 * AllreadyExists, which matches IDENT within one ID_WEBGROUP, and FindOrCreate, Insert and Update
 * each call it before writing. The static loaders build bbDBSelectParams conditions, most of them
 * scoped to a web group. SlouceniRidicu moves data blocks and documents from one driver to another
 * inside a transaction and then deletes the old driver.
 */
using System;

using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Core;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.DataModel;
using lornerex.Libs.Utils;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Bound to the RIDICI table and marked for full export; it implements IbbDBIIImportable, whose
    /// import path can use AllreadyExists to spot a driver that is already stored.
    /// </summary>
    [bbDBTable("RIDICI")]
    [bbDBExportFullMarked]
    public class bbRIDIC : bbTABLE_BASE, IbbDBIIImportable
    {
        public static bbVersionText v00 = new bbVersionText("1.00", "2010/08/01");
        public static bbVersionText v01 = new bbVersionText("1.01", "2010/10/12");
        public static bbVersionText v02 = new bbVersionText("1.02", "2010/11/13");

        /// <summary>
        /// Message prefix for SlouceniRidicu when a driver ID does not load; the failing ID is
        /// appended to it.
        /// </summary>
        public static bbL locRidiceNelzeSloucitRidic = new bbL("Nelze sloučit neexistující řidiče. ID=", "");
        /// <summary>
        /// Message prefix for SlouceniRidicu when the old driver still has key data; the driver's
        /// display name from STR_RIDIC is appended to it.
        /// </summary>
        public static bbL locRidiceNelzeSloucitDigi = new bbL("K řidiči ", "");

        /// <summary>
        /// Uses STR_RIDIC, so a driver with no name parts shows its IDENT instead.
        /// </summary>
        public override string ToString()
        {
            return STR_RIDIC;
        }

        /// <summary>
        /// Looks up a stored driver with the same IDENT in the same ID_WEBGROUP, so the same IDENT
        /// may exist once in each web group. The ID of this object is not part of the condition,
        /// which means an already saved driver finds itself; Update relies on comparing IDs for
        /// that reason. A null result means no match, and callers cast the returned object to
        /// bbRIDIC.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, false);
            p.Condition.AndEquals(cRidici.IDENT, IDENT);
            p.Condition.AndEqualsRef(cRidici.ID_WEBGROUP, ID_WEBGROUP);
            return cmd.SelectFirst<bbRIDIC>(p);
        }

        // id
        [bbDBFieldIdentity]
        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [bbDMReference(typeof(bbRIDIC), "ID_RIDICI")]
        [System.ComponentModel.Category("ID")]
        public long ID_RIDICI { get; set; }

        /// <summary>
        /// Reference to the firm table, marked with bbDBCascadeDeleteMode.RemoveRecord; ID_WEBGROUP
        /// and ID_UZIVATEL use None instead.
        /// </summary>
        [bbDBFieldReference(everydbTables.T_FIRMY_NAME, "", cRidici.ID_FIRMY, everydbReferenceNames.T_RIDICI_FIRMY, bbDBSQLJoinType.RightJoin, true, bbDBCascadeDeleteMode.RemoveRecord)]
        [bbDMCaption("Firma")]
        [bbDMReference(typeof(bbFIRMA), "ID_FIRMY")]
        [bbDMMeasureValue("Tohle je velmi dlouhy nazev firmy")]
        [System.ComponentModel.Category("ID")]
        public long ID_FIRMY { get; set; }

        /// <summary>
        /// Reference to the vehicle table with the same cascade mode as ID_FIRMY; STR_VOZIDLO reads
        /// the joined SPZ column through this link.
        /// </summary>
        [bbDBFieldReference(everydbTables.T_VOZIDLA_NAME, "", cRidici.ID_VOZIDLA, everydbReferenceNames.T_RIDICI_VOZIDLA, bbDBSQLJoinType.RightJoin, true, bbDBCascadeDeleteMode.RemoveRecord)]
        [bbDMCaption("Vozidlo")]
        [bbDMReference(typeof(bbVOZIDLO), bbVOZIDLO.T_VOZIDLO.ID_VOZIDLA)]
        [bbDMMeasureValue("SPZ11223344")]
        [System.ComponentModel.Category("ID")]
        public long ID_VOZIDLA { get; set; }

        /// <summary>
        /// Web group that owns the driver; AllreadyExists, LoadByIDENT, Count, both Load overloads
        /// and LoadFiltered filter on it.
        /// </summary>
        [bbDBFieldReference(everydbTables.T_WEBGROUP_NAME, "", cRidici.ID_WEBGROUP, "FK_RIDICI_WEBGROUP", bbDBSQLJoinType.RightJoin, false, bbDBCascadeDeleteMode.None)]
        [System.ComponentModel.Category("ID")]
        public long ID_WEBGROUP { get; set; }

        /// <summary>
        /// Surname, limited to 35 characters and not nullable; first part of the display name built
        /// in STR_RIDIC.
        /// </summary>
        [bbDBFieldValue(35, bbDBStringType.STRING, true)]
        [bbDMCaption("Příjmení")]
        [bbDMMeasureValue("Hodnedlouheprijmeni")]
        [bbDMValueSizeAttibute(35)]
        [bbDMEnableNull(false)]
        [System.ComponentModel.Category("Main")]
        public string PRIJMENI { get { return _PRIJMENI; } set { _PRIJMENI = value; } }
        /// <summary>
        /// Starts as an empty string rather than null, so STR_RIDIC can concatenate it without a
        /// null check.
        /// </summary>
        private string _PRIJMENI = "";

        [bbDBFieldValue(35, bbDBStringType.STRING, true)]
        [bbDMCaption("Jméno")]
        [bbDMMeasureValue("Dlouhejmeno")]
        [bbDMValueSizeAttibute(35)]
        [System.ComponentModel.Category("Main")]
        public string JMENO { get { return _JMENO; } set { _JMENO = value; } }
        private string _JMENO = "";

        /// <summary>
        /// Name suffix, 10 characters; last part of STR_RIDIC.
        /// </summary>
        [bbDBFieldValue(10, bbDBStringType.STRING, true)]
        [bbDMCaption("Přípis(ml.,st.)")]
        [bbDMMeasureValue("senior")]
        [bbDMValueSizeAttibute(10)]
        [System.ComponentModel.Category("Main")]
        public string PRIPIS { get { return _PRIPIS; } set { _PRIPIS = value; } }
        private string _PRIPIS = "";

        [bbDBFieldValue(30, bbDBStringType.STRING, true)]
        [bbDMCaption("Telefon")]
        [bbDMMeasureValue("+420 123 456 789")]
        [bbDMValueSizeAttibute(30)]
        [System.ComponentModel.Category("Contact")]
        public string TELEFON { get { return _TELEFON; } set { _TELEFON = value; } }
        private string _TELEFON = "";

        [bbDBFieldValue(1024, bbDBStringType.STRING, true)]
        [bbDMCaption("Poznámka")]
        [bbDMMeasureValue("Tohle je dlouha poznamka k ridici a to neni samo sebou jen tak.")]
        [bbDMValueSizeAttibute(1024)]
        [System.ComponentModel.Category("Main")]
        public string POZNAMKA { get { return _POZNAMKA; } set { _POZNAMKA = value; } }
        private string _POZNAMKA = "";

        /// <summary>
        /// Card identifier of up to 40 characters and not nullable. Together with ID_WEBGROUP it is
        /// the duplicate key checked by AllreadyExists, and STR_RIDIC falls back to it when the
        /// name parts are all empty.
        /// </summary>
        [bbDBFieldValue(40, bbDBStringType.STRING, true)]
        [bbDMCaption("Ident(karta)")]
        [bbDMMeasureValue("{514F5C24-994F-4677-8EF9-C95327AC77D9}")]
        [bbDMValueSizeAttibute(40)]
        [bbDMEnableNull(false)]
        [System.ComponentModel.Category("Main")]
        public string IDENT { get { return _IDENT; } set { _IDENT = value; } }
        private string _IDENT = "";

        /// <summary>
        /// Default norm code of at most 10 characters; STR_NORMA turns it into text through
        /// STR_NORMA_KOD.
        /// </summary>
        [bbDBFieldValue(10, bbDBStringType.STRING, true)]
        [bbDMCaption("Výchozí norma")]
        [bbDMMeasureValue("CZE 478/2000(čl. 13) XXX")]
        [bbDMEnableNull(false)]
        [System.ComponentModel.Category("Main")]
        public string NORMA { get { return _NORMA; } set { _NORMA = value; } }
        /// <summary>
        /// A new driver starts with the NORMA_561 code rather than an empty string.
        /// </summary>
        private string _NORMA = cRidici.NORMA_561;

        [bbDBFieldValue(10, bbDBStringType.STRING, true)]
        [bbDMCaption("Výchozí norma pro OUT režim")]
        [bbDMMeasureValue("CZE 478/2000(čl. 13) XXX")]
        [System.ComponentModel.Category("Main")]
        public string NORMA_OUT { get { return _NORMA_OUT; } set { _NORMA_OUT = value; } }
        private string _NORMA_OUT = "";

        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        public string SKUPINA { get { return _SKUPINA; } set { _SKUPINA = value; } }
        private string _SKUPINA = "";

        [bbDBFieldValue(10, bbDBStringType.STRING, true)]
        public string STAV { get { return _STAV; } set { _STAV = value; } }
        private string _STAV = "";

        [bbDBFieldValue(6, bbDBStringType.STRING, true)]
        [bbDMCaption("PSČ")]
        [bbDMMeasureValue("530 09")]
        [bbDMValueSizeAttibute(6)]
        [System.ComponentModel.Category("Contact")]
        public string PSC { get { return _PSC; } set { _PSC = value; } }
        private string _PSC = "";

        [bbDBFieldValue(50, bbDBStringType.STRING, true)]
        [bbDMCaption("Město")]
        [bbDMValueSizeAttibute(50)]
        [bbDMMeasureValue("Hrochuv tynec nad cidlinou pod bezdezem")]
        [System.ComponentModel.Category("Contact")]
        public string MESTO { get { return _MESTO; } set { _MESTO = value; } }
        private string _MESTO = "";

        [bbDBFieldValue(50, bbDBStringType.STRING, true)]
        [bbDMCaption("Ulice")]
        [bbDMMeasureValue("Pod parou a pesinou 239 nad vltavou")]
        [bbDMValueSizeAttibute(50)]
        [System.ComponentModel.Category("Contact")]
        public string ULICE { get { return _ULICE; } set { _ULICE = value; } }
        private string _ULICE = "";

        /// <summary>
        /// Three-character code pointing at bbSTAT.KOD; STR_STAT turns it into a name with
        /// bbSTAT.STR_STAT.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.CHAR, true)]
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [bbDMReference(typeof(bbSTAT), "KOD")]
        [System.ComponentModel.Category("Contact")]
        public string STAT { get { return _STAT; } set { _STAT = value; } }
        private string _STAT = "";

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum narození")]
        [bbDMFormat("dd.MM.yyyy")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1900-01-01")]
        [bbDMDateTimeRangeAttibute("1900-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(false)]
        [System.ComponentModel.Category("Privat")]
        public DateTime DATNAROZ { get { return _DATNAROZ; } set { _DATNAROZ = value; } }
        /// <summary>
        /// Starts at DateTime.MinValue, which lies below the 1900-01-01 lower bound in the
        /// attributes above. LoadFiltered treats any birth date not later than 1900-01-01 as no
        /// filter.
        /// </summary>
        private DateTime _DATNAROZ = DateTime.MinValue;

        /// <summary>
        /// Nationality code of three characters, resolved to text by STR_STATPRISL.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.CHAR, true)]
        [bbDMCaption("Státní příslušnost")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [bbDMReference(typeof(bbSTAT), "KOD")]
        [System.ComponentModel.Category("Contact")]
        public string STATPRISL { get { return _STATPRISL; } set { _STATPRISL = value; } }
        private string _STATPRISL = "";

        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        [bbDMCaption("Osobní číslo")]
        [bbDMMeasureValue("123456789012")]
        [bbDMValueSizeAttibute(20)]
        [System.ComponentModel.Category("Privat")]
        public string OSOBNICISLO { get { return _OSOBNICISLO; } set { _OSOBNICISLO = value; } }
        private string _OSOBNICISLO = "";

        /// <summary>
        /// User link with cascade mode None, so it is handled unlike the firm and vehicle links.
        /// </summary>
        [bbDBFieldReference(everydbTables.T_UZIVATEL_NAME, "", cRidici.ID_UZIVATEL, everydbReferenceNames.T_RIDICI_UZIVATEL, bbDBSQLJoinType.RightJoin, true, bbDBCascadeDeleteMode.None)]
        [System.ComponentModel.Category("ID")]
        public long ID_UZIVATEL { get { return _ID_UZIVATEL; } set { _ID_UZIVATEL = value; } }
        private long _ID_UZIVATEL = 0;

        [bbDBFieldValue(48, bbDBStringType.STRING, true)]
        [bbDMCaption("Číslo pasu")]
        [bbDMMeasureValue("1234567890123456789")]
        [bbDMValueSizeAttibute(48)]
        [System.ComponentModel.Category("Privat")]
        public string CISLOPASU { get { return _CISLOPASU; } set { _CISLOPASU = value; } }
        private string _CISLOPASU = "";

        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        [bbDMCaption("Číslo karty(celé)")]
        [bbDMMeasureValue("1234567890123456")]
        [bbDMValueSizeAttibute(20)]
        [System.ComponentModel.Category("Driver_card")]
        public string CISLOKARTY { get { return _CISLOKARTY; } set { _CISLOKARTY = value; } }
        private string _CISLOKARTY = "";

        /// <summary>
        /// One-character card type code; STR_TYP_KARTY turns it into text.
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.CHAR, true)]
        [bbDMCaption("Typ karty")]
        [bbDMMeasureValue("Karta kontrolni")]
        [System.ComponentModel.Category("Driver_card")]
        public string TYPKARTY 
        { 
            get 
            {
                // Only an empty string is replaced by TYP_KARTY_D; a null assigned through the
                // setter is returned as null.
                if (_TYPKARTY == "") return cRidici.TYP_KARTY_D;
                return _TYPKARTY; 
            } 
            set { _TYPKARTY = value; } 
        }
        /// <summary>
        /// STR_TYP_KARTY reads this field directly rather than the TYPKARTY getter, so an unset
        /// type shows as TYP_KARTY_NEURCENO there while TYPKARTY reports TYP_KARTY_D.
        /// </summary>
        private string _TYPKARTY = "";

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum vyčtení karty")]
        [bbDMMeasureValue("dd.MM.yyyy")]  
        [bbDMFormat("dd.MM.yyyy")] 
        [bbDMEnableNull(true, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("Driver_card")]
        public DateTime DAT_VYCTENI { get { return _DAT_VYCTENI; } set { _DAT_VYCTENI = value; } }
        private DateTime _DAT_VYCTENI = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum obnovy karty")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("Driver_card")]
        public DateTime DAT_OBNOVY { get { return _DAT_OBNOVY; } set { _DAT_OBNOVY = value; } }
        private DateTime _DAT_OBNOVY = DateTime.MinValue;

        [bbDBFieldValue(1, bbDBStringType.CHAR, true)]
        public string VISIBLE { get { return _VISIBLE; } set { _VISIBLE = value; } }
        /// <summary>
        /// New drivers start visible, so the Load overloads return them even when ShowHidden is
        /// false.
        /// </summary>
        private string _VISIBLE = cRidici.VISIBLE_Y;

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum nástupu do zaměstnání")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        [bbDMEnableNull(true, "1950-01-01")]
        [bbDMDateTimeRangeAttibute("1950-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(false)]
        [System.ComponentModel.Category("Privat")]
        public DateTime DAT_NASTUPU { get { return _DAT_NASTUPU; } set { _DAT_NASTUPU = value; } }
        private DateTime _DAT_NASTUPU = DateTime.MinValue;

        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        [bbDMCaption("Číslo občanského průkazu")]
        [bbDMMeasureValue("123456789012")]
        [bbDMValueSizeAttibute(20)]
        [System.ComponentModel.Category("Privat")]
        public string CISLO_OP { get { return _CISLO_OP; } set { _CISLO_OP = value; } }
        private string _CISLO_OP = "";

        [bbDBFieldValue(40, bbDBStringType.STRING, true)]
        [bbDMCaption("Číslo profesního průkazu")]
        [bbDMMeasureValue("123456789012")]
        [bbDMValueSizeAttibute(40)]
        [System.ComponentModel.Category("Privat")]
        public string CISLO_PP { get { return _CISLO_PP; } set { _CISLO_PP = value; } }
        private string _CISLO_PP = "";

        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        [bbDMCaption("Číslo řidičského průkazu")]
        [bbDMMeasureValue("123456789012")]
        [bbDMValueSizeAttibute(20)]
        [System.ComponentModel.Category("Privat")]
        public string CISLO_RP { get { return _CISLO_RP; } set { _CISLO_RP = value; } }
        private string _CISLO_RP = "";

        [bbDBFieldValue(true)]
        [bbDMCaption("Platnost občanského průkazu do")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        public DateTime PLAT_OP_DO { get { return _PLAT_OP_DO; } set { _PLAT_OP_DO = value; } }
        private DateTime _PLAT_OP_DO = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Platnost řidičského průkazu do")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        public DateTime PLAT_RP_DO { get { return _PLAT_RP_DO; } set { _PLAT_RP_DO = value; } }
        private DateTime _PLAT_RP_DO = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Platnost průkazu ADR")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        public DateTime PLAT_ADR_DO { get { return _PLAT_ADR_DO; } set { _PLAT_ADR_DO = value; } }
        private DateTime _PLAT_ADR_DO = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Platnost pasu do")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        public DateTime PLAT_PASU_DO { get { return _PLAT_PASU_DO; } set { _PLAT_PASU_DO = value; } }
        private DateTime _PLAT_PASU_DO = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Platnost profesního průkazu do")]
        [bbDMMeasureValue("dd.MM.yyyy")]
        [bbDMFormat("dd.MM.yyyy")]
        public DateTime PLAT_PP_DO { get { return _PLAT_PP_DO; } set { _PLAT_PP_DO = value; } }
        private DateTime _PLAT_PP_DO = DateTime.MinValue;

        [bbDBFieldValue(3, bbDBStringType.CHAR, true)]
        [bbDMReference(typeof(bbSTAT), "KOD")]
        [bbDMCaption("Stát, který vydal kartu řidiče")]
        [bbDMMeasureValue("Slovenská republika")]
        [System.ComponentModel.Category("ID")]
        public string ID_STAT_VYDAL_KARTU { get { return _ID_STAT_VYDAL_KARTU; } set { _ID_STAT_VYDAL_KARTU = value; } }
        private string _ID_STAT_VYDAL_KARTU = "";

        [bbDBFieldValue(50, bbDBStringType.STRING, true)]
        [bbDMCaption("Organizace, která vydala kartu")]
        [bbDMMeasureValue("Ministerstvo dopravy Ceske republiky")]
        [bbDMValueSizeAttibute(50)]
        [System.ComponentModel.Category("Main")]
        public string ORG_VYDALA_KARTU { get { return _ORG_VYDALA_KARTU; } set { _ORG_VYDALA_KARTU = value; } }
        private string _ORG_VYDALA_KARTU = "";

        /// <summary>
        /// Unlike DATNAROZ, the date fields from here on pass false as the first bbDMEnableNull
        /// argument, yet they still start at DateTime.MinValue.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Datum vydání karty")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [System.ComponentModel.Category("Main")]
        public DateTime DAT_VYD_KARTY { get { return _DAT_VYD_KARTY; } set { _DAT_VYD_KARTY = value; } }
        private DateTime _DAT_VYD_KARTY = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Platnost karty od")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [System.ComponentModel.Category("Main")]
        public DateTime PLAT_KARTY_OD { get { return _PLAT_KARTY_OD; } set { _PLAT_KARTY_OD = value; } }
        private DateTime _PLAT_KARTY_OD = DateTime.MinValue;

        [bbDBFieldValue(5, bbDBStringType.STRING, true)]
        [bbDMCaption("Preferovaný jazyk")]
        [bbDMValueSizeAttibute(5)]
        [System.ComponentModel.Category("Main")]
        public string PREFER_JAZYK { get { return _PREFER_JAZYK; } set { _PREFER_JAZYK = value; } }
        private string _PREFER_JAZYK = "";

        [bbDBFieldValue(3, bbDBStringType.CHAR, true)]
        [bbDMReference(typeof(bbSTAT), "KOD")]
        [bbDMCaption("Stát, který vydal řidičský průkaz")]
        [bbDMMeasureValue("Slovenská republika")]
        [System.ComponentModel.Category("ID")]
        public string ID_STAT_VYDAL_RP { get { return _ID_STAT_VYDAL_RP; } set { _ID_STAT_VYDAL_RP = value; } }
        private string _ID_STAT_VYDAL_RP = "";

        [bbDBFieldValue(50, bbDBStringType.STRING, true)]
        [bbDMCaption("Organizace, která vydala řidičský průkaz")]
        [bbDMMeasureValue("Magistrát hlavního města Praha")]
        [bbDMValueSizeAttibute(50)]
        [System.ComponentModel.Category("Main")]
        public string ORG_VYDALA_RP { get { return _ORG_VYDALA_RP; } set { _ORG_VYDALA_RP = value; } }
        private string _ORG_VYDALA_RP = "";

        /// <summary>
        /// Time zone kept as a short, starting at 0.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Časová zóna")]
        [System.ComponentModel.Category("Main")]
        public short CASOVA_ZONA { get { return _CASOVA_ZONA; } set { _CASOVA_ZONA = value; } }
        private short _CASOVA_ZONA = 0;

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum lékařské prohlídky")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [System.ComponentModel.Category("Main")]
        public DateTime DATUM_LEKAR_PROHL { get { return _DATUM_LEKAR_PROHL; } set { _DATUM_LEKAR_PROHL = value; } }
        private DateTime _DATUM_LEKAR_PROHL = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum psychotestu")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [System.ComponentModel.Category("Main")]
        public DateTime DATUM_PSYCHOTESTU { get { return _DATUM_PSYCHOTESTU; } set { _DATUM_PSYCHOTESTU = value; } }
        private DateTime _DATUM_PSYCHOTESTU = DateTime.MinValue;

        [bbDBFieldValue(true)]
        [bbDMCaption("Datum lékařské prohlídky pro noc")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [System.ComponentModel.Category("Main")]
        public DateTime DATUM_LEKAR_PROHL_NOC { get { return _DATUM_LEKAR_PROHL_NOC; } set { _DATUM_LEKAR_PROHL_NOC = value; } }
        private DateTime _DATUM_LEKAR_PROHL_NOC = DateTime.MinValue;

        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        [bbDMCaption("Rodné číslo")]
        [bbDMMeasureValue("00.00.00/0000")]
        [bbDMValueSizeAttibute(20)]
        [System.ComponentModel.Category("Main")]
        public string RODNECISLO { get { return _RODNECISLO; } set { _RODNECISLO = value; } }
        private string _RODNECISLO = "";

        /// <summary>
        /// Turns a norm code into display text by comparing it with each known cRidici code in
        /// turn. For NORMA_A the code itself is returned, NORMA_561 comes from bbRIDICI_LNG.NR561,
        /// the other known codes map to their cRidici _TEXT constants, and any other value gives
        /// NORMA_NEURCENO.
        /// </summary>
        public static string STR_NORMA_KOD(string kod)
        {
            if (kod == cRidici.NORMA_561) return bbRIDICI_LNG.NR561;
            if (kod == cRidici.NORMA_A) return cRidici.NORMA_A;
            if (kod == cRidici.NORMA_B) return cRidici.NORMA_B_TEXT;
            if (kod == cRidici.NORMA_ZF) return cRidici.NORMA_ZF_TEXT;
            if (kod == cRidici.NORMA_OUTA) return cRidici.NORMA_OUTA_TEXT;
            if (kod == cRidici.NORMA_VZ) return cRidici.NORMA_VZ_TEXT;
            if (kod == cRidici.NORMA_PR) return cRidici.NORMA_PR_TEXT;
            return cRidici.NORMA_NEURCENO;
        }

        /// <summary>
        /// Read-only text for the stored NORMA; NORMA_OUT is not mapped here.
        /// </summary>
        public string STR_NORMA { get { return STR_NORMA_KOD(NORMA); } }

        /// <summary>
        /// Display form of IDENT with bbStringUtils.RemoveGUID applied; it has no bbDBFieldValue
        /// attribute and no setter.
        /// </summary>
        [bbDMCaption("Ident(karta)")]
        [bbDMMeasureValue("123456789012345")]
        [System.ComponentModel.Category("Main")]
        public string IDENT_NOGUID { get { return bbStringUtils.RemoveGUID(IDENT); } }

        /// <summary>
        /// Display name used by ToString and by the merge error message.
        /// </summary>
        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Emanuel Zapotocky ml.")]
        [System.ComponentModel.Category("Main")]
        public string STR_RIDIC 
        { 
            get 
            {
                // Joins surname, first name and suffix with single spaces, then trims only the
                // ends. With JMENO empty, PRIJMENI "X" and PRIPIS "Y", the result is "X  Y" with
                // two spaces kept in the middle. With all three empty, the trimmed text is empty
                // and IDENT is returned instead.
                string s = PRIJMENI + " " + JMENO + " " + PRIPIS;
                s = s.Trim();
                if (s == "") s = IDENT;
                return s; 
            } 
        }

        /// <summary>
        /// Boolean view of VISIBLE. Only VISIBLE_Y counts as true, so an empty or unknown code
        /// reads as false; setting it always writes VISIBLE_Y or VISIBLE_N.
        /// </summary>
        [bbDMCaption("Zobrazit")]
        [bbDMMeasureValue("Zobrazit")]
        public bool VISIBLE_BOOL 
        { 
            get { return VISIBLE == cRidici.VISIBLE_Y; }
            set
            {
                if (value) VISIBLE = cRidici.VISIBLE_Y;
                else VISIBLE = cRidici.VISIBLE_N;
            }
        }

        /// <summary>
        /// Chooses between the two Nahled24x16 images according to VISIBLE_BOOL, for the archive
        /// column.
        /// </summary>
        [bbDMCaption("Archiv")]
        [bbDMMeasureValue("Archiv")]
        public System.Drawing.Image VISIBLE_IMG 
        { 
            get 
            { 
                if (VISIBLE_BOOL) return Nahled24x16.GetImage_INVISIBLE(); 
                return Nahled24x16.GetImage_VISIBLE();
            } 
        }

        /// <summary>
        /// Filled from the NAZEV column of the firm table through the ID_FIRMY join rather than
        /// stored on the driver row.
        /// </summary>
        [bbDBJoinedField(everydbTables.T_FIRMY_NAME, "NAZEV")]
        [bbDMCaption("Firma")]
        [bbDMMeasureValue("Hubertova prvni dopravni s.r.o.")]
        [System.ComponentModel.Category("ID")]
        public string STR_FIRMA { get { return _STR_FIRMA; } set { _STR_FIRMA = value; } }
        private string _STR_FIRMA = "";

        /// <summary>
        /// Filled from the vehicle table's SPZ column through the ID_VOZIDLA join.
        /// </summary>
        [bbDBJoinedField(everydbTables.T_VOZIDLA_NAME, bbVOZIDLO.T_VOZIDLO_NAME.SPZ)]
        [bbDMCaption("Vozidlo")]
        [bbDMMeasureValue("01234567890")]
        [System.ComponentModel.Category("ID")]
        public string STR_VOZIDLO { get { return _STR_VOZIDLO; } set { _STR_VOZIDLO = value; } }
        private string _STR_VOZIDLO = "";

        /// <summary>
        /// Nationality name resolved from STATPRISL by bbSTAT.STR_STAT on each read.
        /// </summary>
        [bbDMCaption("Státní příslušnost")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [System.ComponentModel.Category("Contact")]
        public string STR_STATPRISL 
        { 
            get 
            {
                return bbSTAT.STR_STAT(STATPRISL);
            } 
        }

        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [System.ComponentModel.Category("Contact")]
        public string STR_STAT
        {
            get
            {
                return bbSTAT.STR_STAT(STAT);
            }
        }

        /// <summary>
        /// Passes the raw backing field, not TYPKARTY, to TYP_STR_KOD.
        /// </summary>
        [bbDMCaption("Typ karty")]
        [bbDMMeasureValue("Kontrolni karta")]
        [System.ComponentModel.Category("Driver_card")]
        public string STR_TYP_KARTY
        {
            get
            {
                return TYP_STR_KOD( _TYPKARTY );
            }
        }

        /// <summary>
        /// Maps the four known card type codes D, F, W and C to their bbRIDICI_LNG texts; any other
        /// value, the empty string included, gives TYP_KARTY_NEURCENO.
        /// </summary>
        public static string TYP_STR_KOD(string kod)
        {
            if (kod == cRidici.TYP_KARTY_D) return bbRIDICI_LNG.TypKartyD;
            if (kod == cRidici.TYP_KARTY_F) return bbRIDICI_LNG.TypKartyF;
            if (kod == cRidici.TYP_KARTY_W) return bbRIDICI_LNG.TypKartyW;
            if (kod == cRidici.TYP_KARTY_C) return bbRIDICI_LNG.TypKartyC;
            return cRidici.TYP_KARTY_NEURCENO;
        }

        #region database

        /// <summary>
        /// Makes sure a driver with this IDENT exists in this web group. With no match it inserts
        /// this object; with a match it only copies the existing ID_RIDICI onto this object, and
        /// the other fields here are neither compared nor saved.
        /// </summary>
        public void FindOrCreate(bbDBCommander cmd)
        {
            bbRIDIC ridic = AllreadyExists(cmd) as bbRIDIC;
            if (ridic == null)
            {
                cmd.Insert(this, bbDBUpdateMode.MarkDatChange);
            }
            else
            {
                ID_RIDICI = ridic.ID_RIDICI;
            }
        }

        /// <summary>
        /// Loads one driver by primary key.
        /// </summary>
        public static bbRIDIC LoadByID(bbDBCommander cmd, long ID_RIDICI)
        {
            return cmd.SelectFirst<bbRIDIC>(ID_RIDICI, true, true);
        }

        /// <summary>
        /// Returns null for a null or blank IDENT before building a query. The match is a LIKE with
        /// wildcards on both sides, so searching "12" also finds an IDENT such as "A123"; with
        /// several hits only the first is returned.
        /// </summary>
        public static bbRIDIC LoadByIDENT(bbDBCommander cmd, string IDENT, long ID_WEBGROUP)
        {
            if (IDENT == null) return null;
            if (IDENT.Trim() == "") return null;
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(cRidici.ID_WEBGROUP, ID_WEBGROUP);
            p.Condition.AndLikeUpper(cRidici.IDENT, "%" + IDENT + "%");
            return cmd.SelectFirst<bbRIDIC>( p );
        }

        /// <summary>
        /// Counts drivers of one web group; a new bbRIDIC instance only names the table for
        /// SelectCount.
        /// </summary>
        public static long Count(bbDBCommander cmd, long ID_WEBGROUP)
        {
            bbDBSQLCondition c = new bbDBSQLCondition();
            c.AndEqualsRef(cRidici.ID_WEBGROUP, ID_WEBGROUP);
            return cmd.SelectCount(new bbRIDIC(), c).AsLong;
        }

        /// <summary>
        /// Lists the drivers visible to the current user. The web group comes from info.Uzivatel,
        /// and hidden drivers are dropped unless ShowHidden is true. A user without
        /// bbPRAVA.PravoNaVsechnyRidice only sees drivers joined through cSKUPINA_RIDICI to
        /// info.Skupina, so a driver in no group stays hidden from such a user.
        /// </summary>
        public static bbRIDIC[] Load(bbDBCommander cmd, bbDBAppInfo info, bool ShowHidden)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(cRidici.ID_WEBGROUP, info.Uzivatel.ID_WEBGROUP);
            if (ShowHidden == false) p.Condition.AndEquals(cRidici.VISIBLE, cRidici.VISIBLE_Y );
            if (!bbPRAVA.PravoNaVsechnyRidice(info))
            {
                p.Joins.AddJoin(bbDBSQLJoinType.InnerJoin, cSKUPINA_RIDICI.TABLE, "", cRidici.ID_RIDICI, cSKUPINA_RIDICI.ID_RIDICI );
                p.Condition.AndEquals(cSKUPINA_RIDICI.TABLE, cSKUPINA_RIDICI.ID_SKUPINA, info.Skupina.ID_SKUPINA);
            }

            // Passes -1 where LoadFiltered passes its maxRows argument.
            bbRIDIC[] l = cmd.Select<bbRIDIC>( p, -1 );
            
            return l;
        }

        /// <summary>
        /// Same web-group and visibility filter as the overload above, but without the rights check
        /// or the group join.
        /// </summary>
        public static bbRIDIC[] Load(bbDBCommander cmd, long ID_WEBGROUP, bool ShowHidden)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(cRidici.ID_WEBGROUP, ID_WEBGROUP);
            if (ShowHidden == false) p.Condition.AndEquals(cRidici.VISIBLE, cRidici.VISIBLE_Y);
            return cmd.Select<bbRIDIC>( p, -1 );
        }

        /// <summary>
        /// Returns drivers whose SYS_CHANGED is strictly later than the given time, across every
        /// web group; a row changed exactly at that instant is not included.
        /// </summary>
        public static bbRIDIC[] LoadBySYS_CHANGED(bbDBCommander cmd, DateTime SYS_CHANGED)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndGreater( cRidici.SYS_CHANGED, SYS_CHANGED );
            return cmd.Select<bbRIDIC>( p, -1 );
        }

        /// <summary>
        /// Finds the drivers linked to one cKONTROLA record through an inner join on ID_RIDICI.
        /// </summary>
        public static bbRIDIC[] LoadKontrola(bbDBCommander cmd, long ID_KONTROLA)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Joins.AddJoin(bbDBSQLJoinType.InnerJoin, cKONTROLA.TABLE, "", cRidici.ID_RIDICI, cKONTROLA.ID_RIDICI);
            p.Condition.AndEqualsRef(cKONTROLA.TABLE, cKONTROLA.ID_KONTROLA, ID_KONTROLA);
            return cmd.Select<bbRIDIC>( p, -1 );
        }

        /// <summary>
        /// Builds an optional search for one web group; each filter is added only when its argument
        /// is given, and the filters combine with AND.
        /// </summary>
        public static object[] LoadFiltered(bbDBCommander cmd, long ID_WEBGROUP, int maxRows, string IDENT, string CISLOPASU, string PRIJMENI, DateTime DATNAROZ )
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            
            p.Condition.AndEqualsRef(cRidici.ID_WEBGROUP, ID_WEBGROUP);
            if (IDENT != null && IDENT != "") p.Condition.AndLikeUpper(cRidici.IDENT, "%" + IDENT + "%");
            if (CISLOPASU != null && CISLOPASU != "") p.Condition.AndLikeUpper(cRidici.CISLOPASU, "%" + CISLOPASU + "%");
            // The surname filter is matched against an expression built from the PRIJMENI and
            // JMENO column constants joined by ", ", so the search text can also hit the first
            // name.
            if (PRIJMENI != null && PRIJMENI != "") p.Condition.AndLikeUpper( (cRidici.PRIJMENI + ", " + cRidici.JMENO), "%" + PRIJMENI + "%");
            // Any date up to 1900-01-01, including DateTime.MinValue, leaves the birth date
            // unfiltered; a later date must match exactly.
            if (DATNAROZ > new DateTime(1900, 1, 1)) p.Condition.AndEquals(cRidici.DATNAROZ, DATNAROZ);

            object[] l = cmd.Select<bbRIDIC>( p, maxRows );

            return l;
        }

        /// <summary>
        /// Refuses a duplicate IDENT in the same web group by throwing before anything is written.
        /// The group link is added only after the insert and only for a non-zero ID_SKUPINA, using
        /// the ID_RIDICI this object holds at that point.
        /// </summary>
        public void Insert(bbDBCommander cmd, long ID_SKUPINA)
        {
            if (AllreadyExists(cmd) != null) throw new Exception(bbRIDICI_LNG.strRidicJizVDatabaziExistuje);

            cmd.Insert( this, bbDBUpdateMode.MarkDatChange );

            if (ID_SKUPINA != 0) bbSKUPINA_RIDICI.PridejRidice(cmd, ID_SKUPINA, ID_RIDICI, false);
        }

        /// <summary>
        /// An existing match with the same ID_RIDICI is this driver itself and is allowed; only a
        /// different driver with the same IDENT in the web group makes the update throw.
        /// </summary>
        public void Update(bbDBCommander cmd)
        {
            bbRIDIC ji = AllreadyExists(cmd) as bbRIDIC;
            if (ji != null && ji.ID_RIDICI != ID_RIDICI) throw new Exception(bbRIDICI_LNG.strRidicJizVDatabaziExistuje);

            cmd.Update(this, true, bbDBUpdateMode.MarkDatChange);
        }

        /// <summary>
        /// Deletes through DeleteCascade, so records linked to the driver go with it according to
        /// the cascade rules of the database layer.
        /// </summary>
        public void Delete(bbDBCommander cmd)
        {
            cmd.DeleteCascade(this);
        }

        /// <summary>
        /// Stores the given code without checking it and writes only the VISIBLE column, so the
        /// other fields of this object are not saved by this call.
        /// </summary>
        public void SetVisibility(bbDBCommander cmd, string valueY_N)
        {
            VISIBLE = valueY_N;
            cmd.Update(this, cRidici.VISIBLE, bbDBUpdateMode.MarkDatChange);
        }

        public void InvertVisibility(bbDBCommander cmd)
        {
            // Any value other than VISIBLE_Y, an empty one included, becomes VISIBLE_Y; only
            // VISIBLE_Y becomes VISIBLE_N.
            string s = cRidici.VISIBLE_Y;
            if (VISIBLE == cRidici.VISIBLE_Y ) s = cRidici.VISIBLE_N;
            SetVisibility(cmd, s);
        }

        /// <summary>
        /// Merges the old driver into the new one. Every check runs before any write: both IDs must
        /// load, and the old driver must have no bbDKEYDATA rows. Then rows matching the old driver
        /// are moved to the new ID, the old driver is deleted with its cascade, and a log entry
        /// records both IDENT values joined by ";". All of this runs between BeginTran and Commit
        /// on the same commander.
        /// </summary>
        public static void SlouceniRidicu(bbDBCommander cmd, App.bbAppProgress_ths p, long ID_UZIVATEL, long ID_WEBGROUP, long ID_RIDICI_OLD, long ID_RIDICI_NEW)
        {
            cmd.BeginTran();
            bbRIDIC ridic_old = LoadByID(cmd, ID_RIDICI_OLD);
            if (ridic_old == null) throw new Exception(locRidiceNelzeSloucitRidic + ID_RIDICI_OLD.ToString());
            bbRIDIC ridic_new = LoadByID(cmd, ID_RIDICI_NEW);
            if (ridic_new == null) throw new Exception(locRidiceNelzeSloucitRidic + ID_RIDICI_NEW.ToString());
            // existuje k řidiči digi data?
            bbDBSelectParams par = new bbDBSelectParams(false, true);
            par.Condition.AndEqualsRef(cDATABLOCK.ID_RIDICI, ID_RIDICI_OLD);
            // Merging is refused as soon as a single key-data row refers to the old driver.
            if (cmd.Select<bbDKEYDATA>(par, -1).Length != 0) throw new Exception(locRidiceNelzeSloucitDigi + ridic_old.STR_RIDIC );
            // sloučit
            bbDBSQLCondition cond = new bbDBSQLCondition();
            cond.AndEqualsRef(cDATABLOCK.ID_RIDICI, ID_RIDICI_OLD);
            // The same condition on ID_RIDICI is used for both bbDATABLOCK and bbDOKLAD, so both
            // move to ID_RIDICI_NEW before the old driver is deleted.
            cmd.Update<bbDATABLOCK>(cond, cDATABLOCK.ID_RIDICI, ID_RIDICI_NEW, bbDBUpdateMode.MarkDatChange);
            cmd.Update<bbDOKLAD>(cond, cDATABLOCK.ID_RIDICI, ID_RIDICI_NEW, bbDBUpdateMode.MarkDatChange);
            // The delete runs after the move, so the cascade no longer reaches the rows that were
            // reassigned to the new driver.
            cmd.DeleteCascade(ridic_old);
            bbLOG.Write(cmd, ID_UZIVATEL, ID_WEBGROUP, bbLOG.K_SlouceniRidice, ridic_old.IDENT + ";" + ridic_new.IDENT);
            cmd.Commit();
        }

        #endregion
    }
}
