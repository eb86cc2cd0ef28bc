/*
 * Maps rows of table RIDICI_NORMY, which tie a driver and a check to a norm code, a data source
 * and a time zone. It also supplies the combo lists for the source and time zone fields. Display
 * properties turn stored codes into text through AetrManager, ZDROJ_STR_STAT and the system time
 * zone list. Insert and Update run Validate first, which loads every row of the same driver and
 * check and throws on a conflicting combination. The static helpers find one row by driver, check,
 * norm code and source, then go through Update or Delete, so the same rules apply.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Lists every time zone known to the operating system, storing TimeZoneInfo.Id as the value
    /// and showing DisplayName; CASOVE_PASMO keeps the Id and CASOVE_PASMO_STR_STAT turns it back
    /// into text.
    /// </summary>
    public class bbDMTimeZoneCombo : bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            var tzi = TimeZoneInfo.GetSystemTimeZones();
            foreach (var item in tzi)
            {
                Values.Add(new bbDMComboValue(item.Id, item.DisplayName));
            }
        }
    }

    /// <summary>
    /// Offers two of the three source codes that ZDROJ_STR_STAT knows; the code labelled
    /// strOutRezim is not in this list.
    /// </summary>
    public class bbDMRidiciNormyZdrojCombo : bbDMComboValuesAttribute
    {
        public override void GetComboValues(List<bbDMComboValue> Values)
        {
            Values.Add(new bbDMComboValue(a.cz.닌늽(), bbRIDICI_NORMY.ZDROJ_STR_STAT(a.cz.닌늽())));
            Values.Add(new bbDMComboValue(a.cz.늦(), bbRIDICI_NORMY.ZDROJ_STR_STAT(a.cz.늦())));
        }
    }


    /// <summary>
    /// ID_RIDICI_NORMY identifies a row, while the pair ID_RIDICI and ID_KONTROLA groups the
    /// sibling rows that Validate compares.
    /// </summary>
    [bbDBTable("RIDICI_NORMY")]
    public class bbRIDICI_NORMY : bbTABLE_BASE, IbbDBIIImportable
    {
        private string kodNormy = a.cz.늍();
        private string zdroj = string.Empty;
        private string casovePasmo = string.Empty;

        /// <summary>
        /// Matches on driver, check, norm code and source. When a row is found, Insert skips writing
        /// without raising an error.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams prms = new bbDBSelectParams(false, false);
            prms.Condition.AndEqualsRef(a.cz.닌늋(), ID_RIDICI);
            prms.Condition.AndEqualsRef(a.cz.닌닂(), ID_KONTROLA);
            prms.Condition.AndEquals(a.cz.뉸님(), KOD_NORMY);
            prms.Condition.AndEquals(a.cz.늪늁(), ZDROJ);
            return cmd.SelectFirst<bbRIDICI_NORMY>(prms);
        }

        private long idRidiciNormy;
        [bbDBFieldIdentity]
        [Category("ID")]
        public long ID_RIDICI_NORMY { get { return idRidiciNormy; } set { idRidiciNormy = value; } }

        private long idRidici;
        [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_RNORMY_RIDICI", DBII.bbDBSQLJoinType.LeftJoin, false, DBII.bbDBCascadeDeleteMode.RemoveRecord)]
        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [bbDMReference(typeof(bbRIDIC), "ID_RIDICI")]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public long ID_RIDICI { get { return idRidici; } set { idRidici = value; } }

        private long idKontrola;
        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_RNORMY_KONTROLA", DBII.bbDBSQLJoinType.LeftJoin, true, DBII.bbDBCascadeDeleteMode.RemoveRecord)]
        [Category("ID")]
        public long ID_KONTROLA { get { return idKontrola; } set { idKontrola = value; } }



        /// <summary>
        /// Norm code resolved through AetrManager for description, group and validation; Validate
        /// rejects any code that AetrManager does not know.
        /// </summary>
        [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Změna normy")]
        [bbDMMeasureValue("CZE 478/2000(čl. 13) XXX nepravidelna doprava")]
        [bbDMReference(typeof(bbNORMA), "Name")]
        [Category("Main")]
        [bbDMEnableNull(false)]
        public string KOD_NORMY
        {
            get
            {
                return kodNormy;
            }
            set
            {
                kodNormy = value;
            }
        }


        /// <summary>
        /// Source code picked from bbDMRidiciNormyZdrojCombo; which source a row has decides which
        /// of Validate's clash rules apply to it.
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.STRING, true)]
        [bbDMCaption("Zdroj dat k vyhodnocení")]
        [bbDMMeasureValue("Jiná práce (nepodléhající normám EU)")]
        [bbDMRidiciNormyZdrojCombo]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string ZDROJ
        {
            get
            {
                return zdroj;
            }
            set
            {
                zdroj = value;
            }
        }

        /// <summary>
        /// Stores a TimeZoneInfo Id picked from bbDMTimeZoneCombo; CASOVE_PASMO_STR shows its
        /// display name.
        /// </summary>
        [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Časové pásmo")]
        [bbDMMeasureValue("UTC +12 : Stredoevropsky podivny cas mnoho prapodivnych mest")]
        [bbDMTimeZoneCombo()]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string CASOVE_PASMO
        {
            get
            {
                return casovePasmo;
            }
            set
            {
                casovePasmo = value;
            }

        }



        private string ridicJmeno = string.Empty;
        [bbDBJoinedField("RIDICI", "JMENO")]
        public string RIDIC_JMENO { get { return ridicJmeno; } set { ridicJmeno = value; } }

        private string ridicPrijmeni = string.Empty;
        [bbDBJoinedField("RIDICI", "PRIJMENI")]
        public string RIDIC_PRIJMENI { get { return ridicPrijmeni; } set { ridicPrijmeni = value; } }

        private string ridicPripis = string.Empty;
        [bbDBJoinedField("RIDICI", "PRIPIS")]
        public string RIDIC_PRIPIS { get { return ridicPripis; } set { ridicPripis = value; } }

        [bbDMCaption("Řidič")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [Category("ID")]
        public string STR_RIDIC { get { return ridicPrijmeni + a.cz.닌늣() + ridicJmeno + a.cz.닌늣() + ridicPripis; } set { ridicPrijmeni = value; } }

        [bbDMCaption("Změna normy")]
        [bbDMMeasureValue("CZE 478/2000(čl. 13) XXX nepravidelna doprava")]
        [Category("Main")]
        public string KOD_NORMY_STR { get { return lornerex.Welmerio.AetrIII.AetrManager.NormaDescription(kodNormy); } }

        [bbDMCaption("Skupina norem")]
        [bbDMMeasureValue("Práce ridice v praveku")]
        [Category("Main")]
        public string NORMA_SKUPINA { get { return lornerex.Welmerio.AetrIII.AetrManager.NormaGroupDescription(kodNormy); } }

        /// <summary>
        /// Turns a source code into its localized label: the three known codes map to texts in
        /// bbRIDICI_NORMY_LNG, and any other code yields a.cz.늿늍().
        /// </summary>
        public static string ZDROJ_STR_STAT(string kod)
        {
            if (kod == a.cz.닌늽()) return (string)bbRIDICI_NORMY_LNG.strVychoziZaznam;
            if (kod == a.cz.닣()) return (string)bbRIDICI_NORMY_LNG.strOutRezim; ;
            if (kod == a.cz.늦()) return (string)bbRIDICI_NORMY_LNG.strDoklady; ;
            return a.cz.늿늍();
        }

        [bbDMCaption("Zdroj dat k vyhodnocení")]
        [bbDMMeasureValue("Jiná práce (nepodléhající normám EU)")]
        [Category("Main")]
        public string ZDROJ_STR { get { return ZDROJ_STR_STAT(zdroj); } }

        /// <summary>
        /// Scans the system time zone list on every call and returns the DisplayName of the zone
        /// whose Id matches exactly; with no match it returns a.cz.뉸닇().
        /// </summary>
        public static string CASOVE_PASMO_STR_STAT(string id)
        {
            var tzi = TimeZoneInfo.GetSystemTimeZones();
            foreach (var item in tzi)
            {
                if (item.Id == id) return item.DisplayName;
            }
            return a.cz.뉸닇();
        }

        [bbDMCaption("Časové pásmo")]
        [bbDMMeasureValue("UTC +12 : Stredoevropsky podivny cas mnoho prapodivnych mest")]
        [Category("Main")]
        public string CASOVE_PASMO_STR { get { return CASOVE_PASMO_STR_STAT(CASOVE_PASMO); } }


        public static bbRIDICI_NORMY LoadByID(bbDBCommander cmd, long ID_RIDICI_NORMY)
        {
            return cmd.SelectFirst<bbRIDICI_NORMY>(ID_RIDICI_NORMY, true, true);
        }

        /// <summary>
        /// Uses the same four conditions as AllreadyExists, but takes its values as parameters, so
        /// callers can find a row by its old code and source before changing it.
        /// </summary>
        public static bbRIDICI_NORMY LoadByRidicNormaZdroj(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA, string KOD_NORMY, string ZDROJ)
        {
            bbDBSelectParams prms = new bbDBSelectParams(false, false);
            prms.Condition.AndEqualsRef(a.cz.닌늋(), ID_RIDICI);
            prms.Condition.AndEqualsRef(a.cz.닌닂(), ID_KONTROLA);
            prms.Condition.AndEquals(a.cz.뉸님(), KOD_NORMY);
            prms.Condition.AndEquals(a.cz.늪늁(), ZDROJ);
            return cmd.SelectFirst<bbRIDICI_NORMY>(prms);
        }

        /// <summary>
        /// Returns all norm rows of one driver within one check; Validate compares a candidate
        /// against this set.
        /// </summary>
        public static bbRIDICI_NORMY[] Load(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA)
        {
            bbDBSelectParams prms = new bbDBSelectParams(false, true);
            prms.Condition.AndEqualsRef(a.cz.닌늋(), ID_RIDICI);
            prms.Condition.AndEqualsRef(a.cz.닌닂(), ID_KONTROLA);
            return cmd.Select<bbRIDICI_NORMY>(prms, -1);
        }

        /// <summary>
        /// Throws when KOD_NORMY is unknown to AetrManager or clashes with another row of the same
        /// driver and check. NO_ID names the row to leave out: Insert passes 0, and Update passes
        /// the row's own identity, so an edited row is not compared with its stored copy.
        /// </summary>
        public void Validate(bbDBCommander cmd, long NO_ID, long ID_RIDICI, long ID_KONTROLA, string KOD_NORMY, string ZDROJ)
        {
            var ain = lornerex.Welmerio.AetrIII.AetrManager.NormaInfoByName(KOD_NORMY);
            if (ain == null) throw new Exception((string)bbRIDICI_NORMY_LNG.strNormaNebylaNalezena + kodNormy + a.cz.닌늯());
            foreach (var item in Load(cmd, ID_RIDICI, ID_KONTROLA))
            {
                if (item.ID_RIDICI_NORMY != NO_ID)
                {
                    var ainItem = lornerex.Welmerio.AetrIII.AetrManager.NormaInfoByName(item.KOD_NORMY);
                    // Sibling rows whose norm code AetrManager does not know are skipped, so they
                    // never block a new row.
                    if (ainItem != null)
                    {
                        // Three clashes are checked in order: the same code with the same source;
                        // two rows with the source labelled strVychoziZaznam whose norms share a
                        // group; two rows with the source labelled strOutRezim, whatever their
                        // codes. Example: a stored strVychoziZaznam row in norm group G blocks a
                        // new strVychoziZaznam row for another norm of G, while a new row for that
                        // norm with the strDoklady source passes.
                        if (KOD_NORMY == item.KOD_NORMY && ZDROJ == item.ZDROJ) throw new Exception((string)bbRIDICI_NORMY_LNG.strTatoNormaJeJizProTentoZdrojVlozena);
                        if (item.ZDROJ == a.cz.닌늽() && ZDROJ == a.cz.닌늽() && ain.Group == ainItem.Group) throw new Exception((string)bbRIDICI_NORMY_LNG.strVychoziNormaNastavena);
                        if (ZDROJ == a.cz.닣() && item.ZDROJ == a.cz.닣()) throw new Exception((string)bbRIDICI_NORMY_LNG.strNormaOutNastavena);
                    }
                }
            }
        }

        /// <summary>
        /// Validation runs before the existence check, so a clash throws before the silent skip for
        /// an existing row is reached.
        /// </summary>
        public void Insert(bbDBCommander cmd)
        {
            Validate(cmd, 0, ID_RIDICI, ID_KONTROLA, KOD_NORMY, ZDROJ);
            if (AllreadyExists(cmd) == null) cmd.Insert(this);
        }

        public void Delete(bbDBCommander cmd)
        {
            cmd.Delete(this);
        }

        public void Update(bbDBCommander cmd)
        {
            // Passing this row's identity as NO_ID keeps the row out of its own clash checks.
            Validate(cmd, ID_RIDICI_NORMY, ID_RIDICI, ID_KONTROLA, KOD_NORMY, ZDROJ);
            cmd.Update(this, true);
        }

        /// <summary>
        /// Locates the row by its old code and source and rewrites code, source and time zone
        /// through Update, so Validate applies and may throw; when no row matches, nothing happens.
        /// </summary>
        public static void UpdateByRidicNormaZdroj(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA, string KOD_NORMY_OLD, string ZDROJ_OLD, string KOD_NORMY_NEW, string ZDROJ_NEW, string CASOVE_PASMO_NEW)
        {
            bbRIDICI_NORMY klam = LoadByRidicNormaZdroj(cmd, ID_RIDICI, ID_KONTROLA, KOD_NORMY_OLD, ZDROJ_OLD);
            if (klam != null)
            {
                klam.KOD_NORMY = KOD_NORMY_NEW;
                klam.ZDROJ = ZDROJ_NEW;
                klam.CASOVE_PASMO = CASOVE_PASMO_NEW;
                klam.Update(cmd);
            }
        }

        /// <summary>
        /// Deletes the row matching the old code and source, if there is one; a missing row is not
        /// an error.
        /// </summary>
        public static void RemoveByRidicNormaZdroj(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA, string KOD_NORMY_OLD, string ZDROJ_OLD)
        {
            bbRIDICI_NORMY klam = LoadByRidicNormaZdroj(cmd, ID_RIDICI, ID_KONTROLA, KOD_NORMY_OLD, ZDROJ_OLD);
            if (klam != null)
            {
                klam.Delete(cmd);
            }
        }

        /// <summary>
        /// Deletes every norm row of the driver within the check in one conditional delete, without
        /// loading the rows or running Validate.
        /// </summary>
        public static void ClearRidic(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA)
        {
            bbDBSQLCondition con = new bbDBSQLCondition();
            con.AndEqualsRef(a.cz.닌늋(), ID_RIDICI);
            con.AndEqualsRef(a.cz.닌닂(), ID_KONTROLA);
            cmd.Delete<bbRIDICI_NORMY>(con);
        }


    }
}
