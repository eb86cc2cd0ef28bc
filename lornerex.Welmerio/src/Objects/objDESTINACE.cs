/*
 * Maps the DESTINACE table, rows grouped by ID_WEBGROUP and made of a name, a note, a
 * one-character road type code, an address and two integer GPS values. The road type codes have
 * two text forms: bbDESTINACE_LNG keeps one bbL label per code, STR_TYP_SILNICE_KOD maps a code to
 * its label, and bbDMSilniceTypCombo uses that mapping to fill the choice list shown for
 * TYP_SILNICE. The STR_ properties build display text from the stored columns on every read.
 * AllreadyExists, Load and LoadBySYS_CHANGED each build a bbDBSelectParams condition and run it
 * through a bbDBCommander.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using lornerex.DBII;
using lornerex.Libs.DataModel;

namespace lornerex.Welmerio.Objects
{
    public static class bbDESTINACE_LNG
    {
        /// <summary>
        /// Each label is built from a TYP_SILNICE code and String.Empty; STR_TYP_SILNICE_KOD
        /// returns these bbL objects from a string method, so bbL must convert implicitly to
        /// string.
        /// </summary>
        public static lornerex.App.bbL DalniceRychlostniSilnice = new lornerex.App.bbL(bbDESTINACE.TYP_SILNICE_DALNICE_RYCHLOSTNI_SILNICE, String.Empty);
        public static lornerex.App.bbL MistniKomunikace = new lornerex.App.bbL(bbDESTINACE.TYP_SILNICE_MISTNI_KOMUNIKACE, String.Empty);
        public static lornerex.App.bbL Ostatni = new lornerex.App.bbL(bbDESTINACE.TYP_SILNICE_OSTATNI, String.Empty);
        public static lornerex.App.bbL Silnice12Tridy = new lornerex.App.bbL(bbDESTINACE.TYP_SILNICE_SILNICE_I_TRIDY, String.Empty);
    }

    public class  bbDMSilniceTypCombo : bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            // Adds the four road type codes in this fixed order, each paired with the same text
            // that STR_TYP_SILNICE shows for a stored value.
            Values.Add(new bbDMComboValue(bbDESTINACE.TYP_SILNICE_DALNICE_RYCHLOSTNI_SILNICE, bbDESTINACE.STR_TYP_SILNICE_KOD(bbDESTINACE.TYP_SILNICE_DALNICE_RYCHLOSTNI_SILNICE)));
            Values.Add(new bbDMComboValue(bbDESTINACE.TYP_SILNICE_SILNICE_I_TRIDY, bbDESTINACE.STR_TYP_SILNICE_KOD(bbDESTINACE.TYP_SILNICE_SILNICE_I_TRIDY)));
            Values.Add(new bbDMComboValue(bbDESTINACE.TYP_SILNICE_MISTNI_KOMUNIKACE, bbDESTINACE.STR_TYP_SILNICE_KOD(bbDESTINACE.TYP_SILNICE_MISTNI_KOMUNIKACE)));
            Values.Add(new bbDMComboValue(bbDESTINACE.TYP_SILNICE_OSTATNI, bbDESTINACE.STR_TYP_SILNICE_KOD(bbDESTINACE.TYP_SILNICE_OSTATNI)));
        }
    }

   
    [bbDBTable("DESTINACE")]
    [bbDBExportFullMarked]
    public partial class bbDESTINACE : bbTABLE_BASE, IbbDBIIImportable
    {
        long _ID_DESTINACE = 0;
        long _ID_WEBGROUP = 0;
        string _K_STATY = String.Empty;
        string _NAZEV = String.Empty;
        string _POZNAMKA = String.Empty;
        string _TYP_SILNICE = String.Empty;
        string _ADRESA_MESTO = String.Empty;
        string _ADRESA_ULICE = String.Empty;
        string _ADRESA_PSC = String.Empty;
        int _GPS_LAT = 0;
        int _GPS_LON = 0;

        /// <summary>
        /// Finds a stored row equal to this object on ID_WEBGROUP, K_STATY, NAZEV and the three
        /// address columns, ignoring POZNAMKA, TYP_SILNICE and the GPS values. For example, two
        /// destinations with the same name and address but different notes match each other. The
        /// first match is returned as object, and the caller gets whatever SelectFirst returns when
        /// nothing matches.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams Params = new bbDBSelectParams(false, true);
            Params.Condition.AndEqualsRef(lornerex.Welmerio.Datamodel.LanguageS.bbDESTINACE.AllreadyExists_WHERE.WHERE_DESTINACE_ID_WEBGROUP, ID_WEBGROUP);
            Params.Condition.AndEquals(lornerex.Welmerio.Datamodel.LanguageS.bbDESTINACE.AllreadyExists_WHERE.WHERE_DESTINACE_K_STATY, K_STATY);
            Params.Condition.AndEquals(lornerex.Welmerio.Datamodel.LanguageS.bbDESTINACE.AllreadyExists_WHERE.WHERE_DESTINACE_NAZEV, NAZEV);
            Params.Condition.AndEquals(lornerex.Welmerio.Datamodel.LanguageS.bbDESTINACE.AllreadyExists_WHERE.WHERE_DESTINACE_ADRESA_MESTO, ADRESA_MESTO);
            Params.Condition.AndEquals(lornerex.Welmerio.Datamodel.LanguageS.bbDESTINACE.AllreadyExists_WHERE.WHERE_DESTINACE_ADRESA_ULICE, ADRESA_ULICE);
            Params.Condition.AndEquals(lornerex.Welmerio.Datamodel.LanguageS.bbDESTINACE.AllreadyExists_WHERE.WHERE_DESTINACE_ADRESA_PSC, ADRESA_PSC);
            return cmd.SelectFirst<bbDESTINACE>(Params);
        }

        [bbDBFieldIdentity()]
        [Category("ID")]
        public long ID_DESTINACE
        {
            get { return _ID_DESTINACE; }
            set { _ID_DESTINACE = value; }
        }

        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_DESTINACE_WEBGROUP", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.RemoveRecord)]
        [Category("ID")]
        public long ID_WEBGROUP
        {
            get { return _ID_WEBGROUP; }
            set { _ID_WEBGROUP = value; }
        }

        /// <summary>
        /// Holds a bbSTAT KOD of at most 3 characters; STR_STAT turns it into the state text.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.STRING, true)]
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [bbDMReference(typeof(bbSTAT), "KOD")]
        [Category("Address")]
        public string K_STATY
        {
            get { return _K_STATY; }
            set { _K_STATY = value; }
        }

        /// <summary>
        /// NAZEV is the only string column here whose bbDBFieldValue flag is false and the only one
        /// marked bbDMEnableNull(false).
        /// </summary>
        [bbDBFieldValue(100, bbDBStringType.STRING, false)]
        [bbDMCaption("Název")]
        [bbDMMeasureValue("Tohle je dlouhý název destinace")]
        [bbDMValueSizeAttibute(100)]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string NAZEV
        {
            get { return _NAZEV; }
            set { _NAZEV = value; }
        }

        [bbDBFieldValue(100, bbDBStringType.STRING, true)]
        [bbDMCaption("Poznámka")]
        [bbDMMeasureValue("Tohle je dlouhá poznámka k destinaci")]
        [bbDMValueSizeAttibute(100)]
        [Category("Main")]
        public string POZNAMKA
        {
            get { return _POZNAMKA; }
            set { _POZNAMKA = value; }
        }

        /// <summary>
        /// A single ASCII character that should hold one of the four TYP_SILNICE_ codes; any other
        /// value still saves but shows as empty text through STR_TYP_SILNICE.
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Typ silnice")]
        [bbDMMeasureValue("Dalnice/rychlostni silnice")]
        [bbDMSilniceTypCombo()]
        [Category("Main")]
        public string TYP_SILNICE
        {
            get { return _TYP_SILNICE; }
            set { _TYP_SILNICE = value; }
        }

        [bbDBFieldValue(64, bbDBStringType.STRING, true)]
        [bbDMCaption("Město")]
        [bbDMMeasureValue("Kostomlaty pod Milesovkou")]
        [bbDMValueSizeAttibute(64)]
        [Category("Address")]
        public string ADRESA_MESTO
        {
            get { return _ADRESA_MESTO; }
            set { _ADRESA_MESTO = value; }
        }

        [bbDBFieldValue(64, bbDBStringType.STRING, true)]
        [bbDMCaption("Ulice")]
        [bbDMMeasureValue("Pod parou a perinou 239")]
        [bbDMValueSizeAttibute(64)]
        [Category("Address")]
        public string ADRESA_ULICE
        {
            get { return _ADRESA_ULICE; }
            set { _ADRESA_ULICE = value; }
        }

        /// <summary>
        /// Six characters leave room for a postal code with its inner space, such as the measure
        /// value "530 09".
        /// </summary>
        [bbDBFieldValue(6, bbDBStringType.STRING, true)]
        [bbDMCaption("PSČ")]
        [bbDMMeasureValue("530 09")]
        [bbDMValueSizeAttibute(6)]
        [Category("Address")]
        public string ADRESA_PSC
        {
            get { return _ADRESA_PSC; }
            set { _ADRESA_PSC = value; }
        }

        [bbDBFieldValue(true)]
        [bbDMCaption("Zeměpisná šířka")]
        [bbDMMeasureValue("50°2'51.022 N")]
        [Category("GPS")]
        public int GPS_LAT
        {
            get { return _GPS_LAT; }
            set { _GPS_LAT = value; }
        }

        [bbDBFieldValue(true)]
        [bbDMCaption("Zeměpisná délka")]
        [bbDMMeasureValue("14°27'15.880 E")]
        [Category("GPS")]
        public int GPS_LON
        {
            get { return _GPS_LON; }
            set { _GPS_LON = value; }
        }

        /// <summary>
        /// Has no setter and no bbDBField attribute; the text is looked up again from K_STATY on
        /// each read.
        /// </summary>
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [Category("Address")]
        public string STR_STAT
        {
            get
            {
                return bbSTAT.STR_STAT(K_STATY);
            }
        }

        [bbDMCaption("Adresa")]
        [bbDMMeasureValue("Garagarinova 380, Pardubice 53352, Lazne pod beleckem")]
        [Category("Address")]
        public string STR_ADRESA
        {
            get
            {
                // Empty parts are not skipped. With ADRESA_ULICE "A", ADRESA_MESTO "B", ADRESA_PSC
                // "C" and state text "D", the result is A, SPACE, B, BREAK, C, SPACE, D. If the
                // street is empty, the text starts with ADRESA_STR_SPACE.
                return ADRESA_ULICE + bbDESTINACE.ADRESA_STR_SPACE + ADRESA_MESTO + bbDESTINACE.ADRESA_STR_BREAK + ADRESA_PSC + bbDESTINACE.ADRESA_STR_SPACE + STR_STAT;
            }
        }

        [bbDMCaption("Typ silnice")]
        [bbDMMeasureValue("Dalnice/rychlostni silnice")]
        [Category("Main")]
        public string STR_TYP_SILNICE
        {
            get
            {
                return bbDESTINACE.STR_TYP_SILNICE_KOD(TYP_SILNICE);
            }
        }

        /// <summary>
        /// Compares kod with the string == operator, which is ordinal and case-sensitive, and the
        /// first equal code wins. A null or unknown code gives String.Empty.
        /// </summary>
        public static string STR_TYP_SILNICE_KOD(string kod)
        {
            if (kod == bbDESTINACE.TYP_SILNICE_DALNICE_RYCHLOSTNI_SILNICE) return bbDESTINACE_LNG.DalniceRychlostniSilnice;
            if (kod == bbDESTINACE.TYP_SILNICE_SILNICE_I_TRIDY ) return bbDESTINACE_LNG.Silnice12Tridy; 
            if (kod == bbDESTINACE.TYP_SILNICE_MISTNI_KOMUNIKACE ) return bbDESTINACE_LNG.MistniKomunikace; 
            if (kod == bbDESTINACE.TYP_SILNICE_OSTATNI ) return bbDESTINACE_LNG.Ostatni; 
            return String.Empty;
        }

        [bbDMCaption("Destinace")]
        [bbDMMeasureValue("Tohle je dlouhý název destinace")]
        public string STR_DESTINACE
        {
            get
            {
                // The separators and POZNAMKA are appended even when POZNAMKA is empty, so the
                // result always ends with DESTINACE_POZNAMKA_BREAK.
                return NAZEV + bbDESTINACE.DESTINACE_POZNAMKA_SPACE + POZNAMKA + bbDESTINACE.DESTINACE_POZNAMKA_BREAK;
            }
        }        
        
        public static bbDESTINACE[] Load(bbDBCommander cmd, long ID_WEBGROUP)
        {
            bbDBSelectParams Params = new bbDBSelectParams(false, true);
            // Unlike bbDBRX_KARTA.Load, an ID_WEBGROUP of 0 is not read as all groups; it selects
            // only rows whose ID_WEBGROUP is 0.
            Params.Condition.AndEqualsRef(lornerex.Welmerio.Datamodel.LanguageS.bbDESTINACE.Load_WHERE.WHERE_DESTINACE_ID_WEBGROUP, ID_WEBGROUP);
            return cmd.Select<bbDESTINACE>(Params, -1);
        }

        public static bbDESTINACE[] LoadBySYS_CHANGED(bbDBCommander cmd, DateTime SYS_CHANGED)
        {
            bbDBSelectParams Params = new bbDBSelectParams(false, true);
            // The comparison is strictly greater, so a row changed exactly at SYS_CHANGED is left
            // out. Passing the last SYS_CHANGED value already seen returns only rows changed after
            // it.
            Params.Condition.AndGreater(lornerex.Welmerio.Datamodel.LanguageS.bbDESTINACE.LoadBySYS_CHANGED_WHERE.WHERE_DESTINACE_SYS_CHANGED, SYS_CHANGED);
            return cmd.Select<bbDESTINACE>(Params, -1);
        }





    }
}
