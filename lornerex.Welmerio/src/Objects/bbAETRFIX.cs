/*
 * Maps one row of the AETRFIX table: a record tied to a driver, a control and a user, with a start
 * time, an end time, a correction time and three short codes for type, crew change and weekly
 * rest. The three static *_STR_STAT methods turn each code into a label from bbAETRFIX_LNG. The
 * combo attribute classes and the *_STR display properties both use these methods, so a code shows
 * the same text in a picker as in a grid. Insert and Update first call AllreadyExists, and both
 * throw when another row has the same driver, control, type and start time.
 */
using System;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System.ComponentModel;
using System.Collections.Generic;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Label objects built from two a.cz values each; typ_X and tod_X use the same first value and
    /// are what the lookups return for an unmatched code.
    /// </summary>
    public static class bbAETRFIX_LNG
    {
        /// <summary>
        /// Message of the exception that Insert and Update throw on a duplicate.
        /// </summary>
        public static bbL strTentoZaznamJizExistuje = new bbL( a.cz.닌늵(), a.cz.늍() );
        public static bbL typ_ANO = new bbL( a.cz.닌닓(), a.cz.늍() );
        public static bbL typ_JIZ = new bbL( a.cz.닌뉿(), a.cz.늍() );
        public static bbL typ_NE = new bbL( a.cz.닌뉼(), a.cz.늍() );
        public static bbL typ_PAU = new bbL( a.cz.닌뉬(), a.cz.늍() );
        public static bbL typ_PRA = new bbL( a.cz.닌뉫(), a.cz.늍() );
        public static bbL typ_SLU = new bbL( a.cz.닌뉷(), a.cz.늍() );
        public static bbL typ_X = new bbL( a.cz.닌닡(), a.cz.늍() );

        /// <summary>
        /// Labels for the weekly rest codes, used only by TOD_STR_STAT.
        /// </summary>
        public static bbL tod_NEPOUZIT = new bbL( a.cz.닌니(), a.cz.늍() );
        public static bbL tod_NEPOUZIT_CYKLUS = new bbL( a.cz.닌늈(), a.cz.늍() );
        public static bbL tod_POMOCNY = new bbL( a.cz.닌뉾(), a.cz.늍() );
        public static bbL tod_TYDENNI = new bbL( a.cz.닌님(), a.cz.늍() );
        public static bbL tod_IGNOROVAT_STATY = new bbL( a.cz.닌닃(), a.cz.늍() );
        public static bbL tod_X = new bbL( a.cz.닌닡(), a.cz.늍() );
    }

    /// <summary>
    /// Offers five codes: the first four have their own labels, and the last is the same a.cz call
    /// that initializes typ, so it falls through to typ_X.
    /// </summary>
    public class bbDMAetrFixTypCombo: bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            Values.Add( new bbDMComboValue( a.cz.닌닇(), bbAETRFIX.TYP_STR_STAT( a.cz.닌닇() ) ) );
            Values.Add( new bbDMComboValue( a.cz.닌닣(), bbAETRFIX.TYP_STR_STAT( a.cz.닌닣() ) ) );
            Values.Add( new bbDMComboValue( a.cz.닌늀(), bbAETRFIX.TYP_STR_STAT( a.cz.닌늀() ) ) );
            Values.Add( new bbDMComboValue( a.cz.닌늢(), bbAETRFIX.TYP_STR_STAT( a.cz.닌늢() ) ) );
            Values.Add( new bbDMComboValue( a.cz.닌늾(), bbAETRFIX.TYP_STR_STAT( a.cz.닌늾() ) ) );
        }
    }

    /// <summary>
    /// Lists two mapped codes plus the default code; the labels come from the typ_ANO and typ_NE
    /// entries.
    /// </summary>
    public class bbDMAetrFixOsadkaCombo: bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            Values.Add( new bbDMComboValue( a.cz.닌늽(), bbAETRFIX.OSADKA_STR_STAT( a.cz.닌늽() ) ) );
            Values.Add( new bbDMComboValue( a.cz.뉷(), bbAETRFIX.OSADKA_STR_STAT( a.cz.뉷() ) ) );
            Values.Add( new bbDMComboValue( a.cz.닌늾(), bbAETRFIX.OSADKA_STR_STAT( a.cz.닌늾() ) ) );
        }
    }

    /// <summary>
    /// Lists five mapped weekly rest codes and then the default code, which shows as tod_X.
    /// </summary>
    public class bbDMAetrFixTODCombo: bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            Values.Add( new bbDMComboValue( a.cz.뉷(), bbAETRFIX.TOD_STR_STAT( a.cz.뉷() ) ) );
            Values.Add( new bbDMComboValue( a.cz.닚(), bbAETRFIX.TOD_STR_STAT( a.cz.닚() ) ) );
            Values.Add( new bbDMComboValue( a.cz.닌늺(), bbAETRFIX.TOD_STR_STAT( a.cz.닌늺() ) ) );
            Values.Add( new bbDMComboValue( a.cz.늘(), bbAETRFIX.TOD_STR_STAT( a.cz.늘() ) ) );
            Values.Add( new bbDMComboValue( a.cz.뉬(), bbAETRFIX.TOD_STR_STAT( a.cz.뉬() ) ) );
            Values.Add( new bbDMComboValue( a.cz.닌늾(), bbAETRFIX.TOD_STR_STAT( a.cz.닌늾() ) ) );
        }
    }

    /// <summary>
    /// Duplicate checks and queries go through bbDBCommander, which this class only calls.
    /// </summary>
    [bbDBTable("AETRFIX")]
    public class bbAETRFIX: bbTABLE_BASE, IbbDBIIImportable
    {
        private long idAetrFix;
        private long idRidici;
        private long idKontrola;
        private long idUzivatel;

        /// <summary>
        /// DateTime.MinValue means unset; Load uses the same value to tell whether a time window
        /// was given.
        /// </summary>
        private DateTime cas = DateTime.MinValue;
        private DateTime casDo = DateTime.MinValue;
        private DateTime casOpravy = DateTime.MinValue;
        /// <summary>
        /// New rows start with the same code that the combos list last and the lookups show as the
        /// X label.
        /// </summary>
        private string typ = a.cz.닌늾();
        private string osadka = a.cz.닌늾();
        private string tod = a.cz.닌늾();
        private string ridicJmeno = string.Empty;
        private string ridicPrijmeni = string.Empty;
        private string ridicPripis = string.Empty;
        private string uzivatelJmeno = string.Empty;
        private string uzivatelPrijmeni = string.Empty;
        private string uzivatelPripis = string.Empty;

        /// <summary>
        /// Looks for another row with the same driver, control, TYP and CAS, and returns the first
        /// match from SelectFirst. End time, crew, weekly rest and user are not compared. Two rows
        /// that differ only in CAS_DO or OSADKA therefore count as duplicates.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            var s = new bbDBSelectParams( false, false );
            s.Condition.AndEqualsRef( a.cz.닌늋(), ID_RIDICI );
            s.Condition.AndEqualsRef( a.cz.닌닂(), ID_KONTROLA );
            s.Condition.AndEquals( a.cz.닌능(), TYP );
            s.Condition.AndEquals( a.cz.닌늉(), CAS );
            return cmd.SelectFirst<bbAETRFIX>( s );
        }

        [bbDBFieldIdentity]
        public long ID_AETRFIX { get => idAetrFix; set => idAetrFix = value; }

        [bbDBFieldReference( "RIDICI", "", "ID_RIDICI", "FK_AETRFIX_RIDICI" )]
        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [bbDMReference(typeof(lornerex.Welmerio.Objects.bbRIDIC), "ID_RIDICI")]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public long ID_RIDICI { get => idRidici; set => idRidici = value; }

        [bbDBFieldReference( "KONTROLA", "", "ID_KONTROLA", "FK_AETRFIX_KONTROLA", bbDBSQLJoinType.LeftJoin, true )]
        public long ID_KONTROLA { get => idKontrola; set => idKontrola = value; }

        [bbDBFieldReference( "UZIVATEL", "", "ID_UZIVATEL", "FK_AETRFIX_UZIVATEL" )]
        [bbDMCaption("Uživatel")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [bbDMReference(typeof(lornerex.Welmerio.Objects.bbUZIVATEL), "ID_UZIVATEL")]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public long ID_UZIVATEL { get => idUzivatel; set => idUzivatel = value; }
        

        [bbDBFieldValue(true)]
        [bbDMCaption("Čas od")]
        [bbDMMeasureValue("99.99.9999 99:99")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMLocalizeDateTime(true)]
        public DateTime CAS { get => cas; set => cas = value; }

        /// <summary>
        /// The getter never returns a time earlier than CAS. If CAS is 10:00 and casDo is still
        /// MinValue, it returns 10:00, giving a zero-length interval. The setter stores the raw
        /// value, so a value written earlier than CAS reads back as CAS.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Čas do")]
        [bbDMMeasureValue("99.99.9999 99:99")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMLocalizeDateTime(true)]
        public DateTime CAS_DO { get => (casDo >= cas ? casDo : cas); set => casDo = value; }

        [bbDBFieldValue(true)]
        [bbDMCaption("Čas opravy")]
        [bbDMMeasureValue("99.99.9999 99:99")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMLocalizeDateTime(true)]
        public DateTime CAS_OPRAVY { get => casOpravy; set => casOpravy = value; }

        [bbDBFieldValue( 3, bbDBStringType.STRING, false )]
        [bbDMCaption("Změna aktivity")]
        [bbDMMeasureValue("Pohotovost jedna")]
        [bbDMAetrFixTypCombo]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string TYP { get => typ; set => typ = value; }

        [bbDBFieldValue( 1, bbDBStringType.STRING_ASCII, true )]
        [bbDMCaption("Změna osádky")]
        [bbDMMeasureValue("Pohotovost jedna")]
        [bbDMAetrFixOsadkaCombo]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string OSADKA { get => osadka; set => osadka = value; }

        [bbDBFieldValue(1, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Doporučení týdenního odpočinku")]
        [bbDMMeasureValue("Týdenní odpočinek pomocný")]
        [bbDMAetrFixTODCombo]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string TOD { get => tod; set => tod = value; }

        [bbDBJoinedField( "RIDICI", "JMENO"  )]
        public string RIDIC_JMENO { get => ridicJmeno; set => ridicJmeno = value; }
        [bbDBJoinedField( "RIDICI", "PRIJMENI"  )]
        public string RIDIC_PRIJMENI { get => ridicPrijmeni; set => ridicPrijmeni = value; }
        [bbDBJoinedField( "RIDICI", "PRIPIS"  )]
        public string RIDIC_PRIPIS { get => ridicPripis; set => ridicPripis = value; }
        /// <summary>
        /// Joins surname, separator, first name, separator and the third name part. The setter
        /// writes only the surname, so after a set the getter returns the new value followed by the
        /// old first name and third part.
        /// </summary>
        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [Category("ID")]
        public string STR_RIDIC { get { return ridicPrijmeni + a.cz.닌늣() + ridicJmeno + a.cz.닌늣() + ridicPripis; } set { ridicPrijmeni = value; } }
        
        [bbDBJoinedField( "UZIVATEL", "JMENO"  )]
        public string UZIVATEL_JMENO { get => uzivatelJmeno; set => uzivatelJmeno = value; }
        [bbDBJoinedField( "UZIVATEL", "PRIJMENI"  )]
        public string UZIVATEL_PRIJMENI { get => uzivatelPrijmeni; set => uzivatelPrijmeni = value; }
        [bbDBJoinedField( "UZIVATEL", "PRIPIS"  )]
        public string UZIVATEL_PRIPIS { get => uzivatelPripis; set => uzivatelPripis = value; }
        [bbDMCaption("Uživatel")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [Category("ID")]
        public string STR_UZIVATEL { get { return uzivatelPrijmeni + a.cz.닌늣() + uzivatelJmeno + a.cz.닌늣() + uzivatelPripis; } set { uzivatelPrijmeni = value; } }

        /// <summary>
        /// Compares the code with string equality, one candidate at a time in order; null or any
        /// unlisted code returns typ_X. The bbL field is returned as a string, so an implicit
        /// conversion to string must exist.
        /// </summary>
        public static string TYP_STR_STAT(string kod)
        {
            if( kod == a.cz.닌닇() )
                return bbAETRFIX_LNG.typ_PAU;
            if( kod == a.cz.닌닣() )
                return bbAETRFIX_LNG.typ_SLU;
            if( kod == a.cz.닌늀() )
                return bbAETRFIX_LNG.typ_PRA;
            if( kod == a.cz.닌늢() )
                return bbAETRFIX_LNG.typ_JIZ;
            return bbAETRFIX_LNG.typ_X;
        }

        /// <summary>
        /// Read-only display value with no database attribute; it changes whenever TYP changes.
        /// </summary>
        [bbDMCaption("Změna aktivity")]
        [bbDMMeasureValue("Pohotovost jedna")]
        [Category("Main")]
        public string TYP_STR { get { return TYP_STR_STAT(TYP); } }

        /// <summary>
        /// Uses the typ_ANO and typ_NE labels; anything else, including the default code, gives
        /// typ_X.
        /// </summary>
        public static string OSADKA_STR_STAT(string kod)
        {
            if( kod == a.cz.닌늽() )
                return bbAETRFIX_LNG.typ_ANO;
            if( kod == a.cz.뉷() )
                return bbAETRFIX_LNG.typ_NE;
            return bbAETRFIX_LNG.typ_X;
        }

        [bbDMCaption("Změna osádky")]
        [bbDMMeasureValue("Pohotovost jedna")]
        [Category("Main")]
        public string OSADKA_STR { get { return OSADKA_STR_STAT(OSADKA); } }

        /// <summary>
        /// Five known codes map to tod_ labels, and the rest map to tod_X.
        /// </summary>
        public static string TOD_STR_STAT( string kod )
        {
            if( kod == a.cz.뉷() )
                return bbAETRFIX_LNG.tod_NEPOUZIT;
            if( kod == a.cz.닚() )
                return bbAETRFIX_LNG.tod_POMOCNY;
            if( kod == a.cz.닌늺() )
                return bbAETRFIX_LNG.tod_TYDENNI;
            if( kod == a.cz.늘() )
                return bbAETRFIX_LNG.tod_NEPOUZIT_CYKLUS;
            if( kod == a.cz.뉬() )
                return bbAETRFIX_LNG.tod_IGNOROVAT_STATY;
            return bbAETRFIX_LNG.tod_X;
        }

        [bbDMCaption("Doporučení týdenního odpočinku")]
        [bbDMMeasureValue("Týdenní odpočinek")]
        [Category("Main")]
        public string TOD_STR { get { return TOD_STR_STAT( TOD ); } }

		/// <summary>
		/// Always filters on the control. The driver filter is added only when ID_RIDICI is above
		/// zero. The time filter is added only when CAS_OD is later than MinValue, and then keeps
		/// rows with CAS_OD &lt;= CAS &lt; CAS_DO, so a row starting exactly at CAS_DO is left out.
		/// Only the start column is tested, so a row that begins before the window but ends inside
		/// it is not returned.
		/// </summary>
		public static bbAETRFIX[] Load( bbDBCommander cmd, long ID_KONTROLA, long ID_RIDICI, DateTime CAS_OD, DateTime CAS_DO )
        {
            var s = new bbDBSelectParams( false, true );
            s.Condition.AndEqualsRef( a.cz.닌닂(), ID_KONTROLA );
            if( ID_RIDICI > 0 )
                s.Condition.AndEqualsRef( a.cz.닌늋(), ID_RIDICI );
            if( CAS_OD > DateTime.MinValue )
            {
                s.Condition.AndGreaterEquals( a.cz.닌늉(), CAS_OD );
                s.Condition.AndLower( a.cz.닌늉(), CAS_DO );
            }
            return cmd.Select<bbAETRFIX>( s );
        }

        /// <summary>
        /// Any existing match, including a stored copy of this row, makes Insert throw before
        /// anything is written.
        /// </summary>
        public void Insert( bbDBCommander cmd )
        {
            if( AllreadyExists( cmd ) != null )
            {
                throw new Exception( bbAETRFIX_LNG.strTentoZaznamJizExistuje );
            }
            cmd.Insert( this );
        }

        /// <summary>
        /// A match is allowed only when it is this same row, judged by identity. Moving a row onto
        /// another row's driver, control, type and start throws.
        /// </summary>
        public void Update( bbDBCommander cmd )
        {
            if( AllreadyExists( cmd ) is bbAETRFIX t && t.ID_AETRFIX != ID_AETRFIX )
            {
                throw new Exception( bbAETRFIX_LNG.strTentoZaznamJizExistuje );
            }
            cmd.Update( this, true );
        }
        
        /// <summary>
        /// Unlike Insert and Update, runs no lookup first; the row goes straight to the commander.
        /// </summary>
        public void Delete( bbDBCommander cmd, bool Cascade )
        {
            cmd.Delete( this );
        }
    }
}
