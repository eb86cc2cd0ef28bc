/*
 * Builds and redraws an interactive check report from an embedded template, filling named report
 * items from a check record (kontrola), a per-driver check record (kontrolaridic), its linked
 * co-driver, vehicle and trailer records, the checking user and the driver's Aetr data. MakeReport
 * must run first: it stores the parameters in fields, loads the related records through one
 * database commander, runs a guarded first-time text setup and then calls UpdateReport.
 * UpdateReport calls r9XX update helpers for the user and the linked records when an id differs or
 * a change flag is set, then clears the pages and rebuilds every block in a fixed order, with
 * StrPrefix choosing the block variant. ActiveItemClicked edits the records for the clicked item,
 * raises report events or sets the change flags, and then calls UpdateReport again unless a help
 * or setting action asked to skip it.
 */
using System;
using System.Text;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.DBII;
using lornerex.Welmerio.Data;
using System.Drawing;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Libs;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Keeps the loaded records in fields so that clicks can edit them in place and UpdateReport
    /// can redraw from them without loading them again.
    /// </summary>
    public class r1020POL : milaBexReport
    {
        /// <summary>
        /// Suffix appended to the block names c.StrPrefix0 and c.StrPrefix and passed to the
        /// checkbox helpers; UpdateReport sets it to c.STRUCTDATOS or empty, and several Update
        /// methods branch on whether it is empty, so it must be set before they run.
        /// </summary>
        string StrPrefix = String.Empty;
        private lornerex.Welmerio.Bussiness.bbDBAppInfo dbApp;
        /// <summary>
        /// Check record; its Params, FIR_* flags and CAS feed most items, and clicks store texts,
        /// dates and combo choices in it.
        /// </summary>
        private bbKONTROLA kontrola;
        /// <summary>
        /// Per-driver check record; holds the checked time window CAS_OD to CAS_DO, the ids of the
        /// linked co-driver, vehicle and trailer, and the checkbox values written by XCheck.
        /// </summary>
        private bbKONTROLARIDICI kontrolaridic;
        /// <summary>
        /// Co-driver record from r9XX.LoadCoDriver; it may be null, and UpdateCoDriver then blanks
        /// the co-driver items.
        /// </summary>
        private bbKONTROLARIDICI pasazer;
        /// <summary>
        /// Vehicle record from r9XX.LoadCar; null makes UpdateCar blank and hide the vehicle items.
        /// </summary>
        private bbKONTROLAVOZIDLA vozidlo;
        /// <summary>
        /// Trailer record from r9XX.LoadTrailer; null makes UpdateTrailer blank the trailer items.
        /// </summary>
        private bbKONTROLAVOZIDLA privesC;
        /// <summary>
        /// Driver data whose Aetr messages UpdateReport limits to the check window.
        /// </summary>
        private bbDataIVRidic driver;
        private milaBexReportParams reportparams;
        /// <summary>
        /// Users loaded for this check and its user id; each one gets its own c.PARUZIVATEL block
        /// in UpdateReport.
        /// </summary>
        private bbKONTROLAUZIVATEL[] uzivejList;
        /// <summary>
        /// User record from r9XX.LoadUser; source of REPPA_38 and the user items, and target of the
        /// XTextDB and ItemDeleteDB edits.
        /// </summary>
        private bbKONTROLAUZIVATEL userLogin;
        private bbUZIVATEL userLogin1 = new bbUZIVATEL();
        /// <summary>
        /// Set by rXXX.XSet and rXXX.XHelp through ref; when true at the end of ActiveItemClicked,
        /// the rebuild is skipped once and the flag is reset.
        /// </summary>
        private bool btPortal = false;
        /// <summary>
        /// Ids recorded by the Load helpers for the records held in pasazer, vozidlo and privesC;
        /// UpdateReport compares them with the ids on kontrolaridic to notice a different linked
        /// record.
        /// </summary>
        private Int64 kpoid = 0;
        private Int64 kvoid = 0;
        private Int64 krvid = 0;
        /// <summary>
        /// Change flags for the co-driver, vehicle and trailer, set by clicks on their items and
        /// passed by ref to the vehicle date and text helpers; UpdateReport calls the matching r9XX
        /// update helper while a flag is set and its record is not null.
        /// </summary>
        private bool bZapisKpo = false;
        private bool bZapisKv = false;
        private bool bZapisKp = false;
        /// <summary>
        /// Set through ref by FirstInitText, XTextDB and ItemDeleteDB; while true, UpdateReport
        /// first calls r9XX.UpdateUser, which may replace userLogin.
        /// </summary>
        private bool bChangeUser = false;
        /// <summary>
        /// Both are filled by ref in rXXX.PrepareNorms on every rebuild.
        /// </summary>
        AetrResult r;
        AetrResults rs = new AetrResults();


        public r1020POL()
        {
        }
        /// <summary>
        /// Loads the template at construction; the parameterless constructor leaves Template for
        /// MakeReport to load.
        /// </summary>
        public r1020POL(lornerex.App.bbLng lng)
        {
            InitReport();
        }


        /// <summary>
        /// Replaces Template with a fresh copy of the embedded r1020POL_rpt1 resource and localizes
        /// it for this report type.
        /// </summary>
        void InitReport()
        {
            this.Template = bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Properties.Resources.r1020POL_rpt1);
            this.Template.Localize(this.GetType());
        }

        #region IBBReport Members

        /// <summary>
        /// Also serves as the prefix of the Params key that marks the first-time setup in
        /// MakeReport.
        /// </summary>
        public override string ReportID
        {
            get { return c.REPORT_1_0_2_0; }
        }

        public override string ReportName
        {
            get { return REPLNG.strpolicejnikontrola; }
        }

        public override string ReportDescription
        {
            get { return c.REPORT_1_0_2_1; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            // A new group object is created on every read.
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[]{
                    c.WORKGROUP_12,
                };
            }
        }
        public override Image ReportIcon
        {
            get
            {
                return Properties.Resources.ststrip_avizo;
            }
        }


        /// <summary>
        /// Only c.CZ_LANGUAGE is enabled.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == c.CZ_LANGUAGE;
        }
        /// <summary>
        /// These four parameters are the ones MakeReport reads: Info, Kontrola, KontrolaRidici and
        /// DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]{
					milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        #endregion



        #region Back

        public override void MakeReport(milaBexReportParams reportparams)
        {            
            dbApp = reportparams.Info;
            kontrola = reportparams.Kontrola;
            driver = reportparams.DataDriver;
            kontrolaridic = reportparams.KontrolaRidici;
            // The parameter shadows the field of the same name, so the field has to be addressed
            // through this.
            this.reportparams = reportparams;

            // Reloads the template, so each MakeReport call starts from a freshly loaded document.
            InitReport();

            // All loads share one commander, disposed when the block ends; the ref arguments let
            // the Load helpers record kpoid, kvoid and krvid for the id checks in UpdateReport.
            using (bbDBCommander cmd = dbApp.Database.CreateCommander())
            {
                userLogin1 = bbUZIVATEL.LoadByID(cmd, kontrola.ID_UZIVATEL);
                userLogin = r9XX.LoadUser(cmd, kontrola);
                uzivejList = bbKONTROLAUZIVATEL.Load(cmd, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                pasazer = r9XX.LoadCoDriver(cmd, kontrolaridic, ref kpoid);
                vozidlo = r9XX.LoadCar(cmd, kontrolaridic, ref kvoid);
                privesC = r9XX.LoadTrailer(cmd, kontrolaridic, ref krvid);

            }

            //zde inicializuju textBoxy ktere je akceptovat
            if (kontrolaridic.Params.GetString(this.ReportID + c.INICIALIZATION) == string.Empty)
            {
                // Sets up the user texts under c.REPPA_110 and c.REPPA_38 and may set bChangeUser,
                // which the UpdateReport call below acts on.
                r9XX.FirstInitText(
                    dbApp, kontrola, userLogin, new string[2] { c.REPPA_110, c.REPPA_38 }, ref bChangeUser);
                kontrolaridic.Params.SetString(this.ReportID + c.INICIALIZATION, c.INITTEXT);
            }

            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document; it is called from MakeReport and after each click. The
        /// update helpers run before ClearDocument and can replace userLogin, pasazer, vozidlo and
        /// privesC through ref before the fill methods read them.
        /// </summary>
        public void UpdateReport()
        {

            if (bChangeUser)
            {
                r9XX.UpdateUser(dbApp, ref userLogin, ref bChangeUser);
            }

            // The first branch runs when kontrolaridic.ID_KSPOLUJEZDEC differs from kpoid, the id
            // recorded when pasazer was loaded; the second runs while a click has flagged the
            // co-driver. Both can run in one pass, and the vehicle and trailer follow the same
            // pattern.
            if (kpoid != kontrolaridic.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(dbApp, kontrolaridic, ref pasazer, ref kpoid, ref bZapisKpo);
            }
            if (bZapisKpo && (pasazer != null))
            {
                r9XX.UpdateCoDriver(dbApp, kontrolaridic, ref pasazer, ref kpoid, ref bZapisKpo);
            }
            if (kvoid != kontrolaridic.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(dbApp, kontrolaridic, ref vozidlo, ref kvoid, ref bZapisKv);
            }
            if (bZapisKv && (vozidlo != null))
            {
                r9XX.UpdateCar(dbApp, kontrolaridic, ref vozidlo, ref kvoid, ref bZapisKv);
            }
            if (krvid != kontrolaridic.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(dbApp, kontrolaridic, ref privesC, ref krvid, ref bZapisKp);
            }
            if (bZapisKp && (privesC != null))
            {
                r9XX.UpdateTrailer(dbApp, kontrolaridic, ref privesC, ref krvid, ref bZapisKp);
            }

            // Drops all blocks, so every AddBlock and SetValue below writes into an empty
            // document.
            this.Pages.ClearDocument();

            // Worked case: FIR_OSOBY_BOOL true and FIR_ZBOZI_BOOL false gives c.STRUCTDATOS; if
            // FIR_ZBOZI_BOOL is also true, the next line wins and the prefix is empty; with
            // FIR_OSOBY_BOOL false it is empty too.
            if (kontrola.FIR_OSOBY_BOOL == true)
            {
                StrPrefix = c.STRUCTDATOS;
            }
            else { StrPrefix = string.Empty; }
            if (kontrola.FIR_ZBOZI_BOOL == true) { StrPrefix = string.Empty; }

            // Adds the first block in the variant chosen by StrPrefix before its items are filled.
            this.AddBlock(c.StrPrefix0 + StrPrefix);

            // Order matters: UpdateCar and UpdateCheckPG1 branch on StrPrefix, which is set above.
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();

            // Computes norm results into r and rs for this driver and check; the Aetr messages are
            // then limited to CAS_OD to CAS_DO, once from the message list and once through the
            // user variant, and both sets drive the checkbox items of the chosen variant.
            rXXX.PrepareNorms(this, driver, kontrolaridic, ref r, ref rs);
            lornerex.Welmerio.AetrIII.Core.AetrMessages ms = rXXX.GetMessOnce(driver.Aetr.Messages, kontrolaridic.CAS_OD, kontrolaridic.CAS_DO);
            lornerex.Welmerio.AetrIII.Core.AetrMessages msUser = rXXX.GetMessOnceUser(driver.Aetr, kontrolaridic.CAS_OD, kontrolaridic.CAS_DO);

            r9XX.UpdateCheckboxs(this, ms, kontrolaridic, StrPrefix);
            r9XX.UpdateCbxByMessUser(this, msUser, kontrolaridic, StrPrefix);

            UpdateCheckPG1();

            // The empty-prefix variant fills its extra items into the first block; the other
            // variant fills c.PARNORMD1, c.PARNORMD2 and c.PARROOM from kontrola, and c.PARVO15
            // only when a value is stored.
            if (StrPrefix == string.Empty)
            {
                this.SetValue(c.PARVO4, c.ValueName, kontrola.Params.GetString(c.PARVO4));
                UpdateTrailer();
                r9XX.SetValue(this, kontrolaridic, new string[] { c.PARNORM9, c.PARNORM10, c.PARNORM11 });
                rXXX.SetValue(this, kontrolaridic, new string[] { c.PARVO7, c.PARVO3 });
            }
            else
            {
                r9XX.SetValue(this, kontrola, new string[] { c.PARNORMD1, c.PARNORMD2, c.PARROOM });
                if (kontrola.Params.GetString(c.PARVO15) != string.Empty)
                {
                    this.SetValue(c.PARVO15, c.ValueName, kontrola.Params.GetString(c.PARVO15));
                }
            }

            // Second block, again in the chosen variant; the values after it include the norm list
            // that UpdateCheckPG2 sets only in the non-empty variant.
            this.AddBlock(c.StrPrefix + StrPrefix);

            rXXX.SetValue(this, kontrolaridic, new string[] { c.PARNORMS13, c.PARNORMS14, c.PARNORMS15, c.PARNORMS16, c.PARNORMS17, c.PARNORMS18, c.PARNORMS19, c.PARNORMS20, c.PARNORMS21, c.PARNORMS22 });

            if (StrPrefix != string.Empty)
            {
                rXXX.SetValue(this, kontrolaridic, new string[] { c.PARVO7, c.PARVO3, c.PARVO8, c.PARVO16, c.PARVO4S });
            }

            UpdateCheckPG2();

            this.SetValue(c.PARVO19, c.ValueName, kontrola.Params.GetString(c.PARVO19));

            r9XX.UserSet(this, userLogin);
            r9XX.UserPersNumberSet(this, userLogin);

            // An unset PARVO14 (DateTime.MinValue) shows the date of kontrola.CAS in local time
            // and hides PARVO13, the item whose click clears PARVO14; a stored date is shown as is
            // and PARVO13 becomes visible.
            if (kontrola.Params.GetDateTime(c.PARVO14) == DateTime.MinValue)
            {
                this.SetValue(c.PARVO14, c.ValueName, kontrola.CAS.ToLocalTime().ToShortDateString());
                this.SetValue(c.PARVO13, c.Vissible, false);
            }
            else
            {
                this.SetValue(c.PARVO14, c.ValueName, kontrola.Params.GetDateTime(c.PARVO14).ToShortDateString());
                this.SetValue(c.PARVO13, c.Vissible, true);
            }

            // Each user adds a fresh c.PARUZIVATEL block and then fills c.PARVO12 and c.PARVO18;
            // an empty list adds no such block.
            if (uzivejList.Length > 0)
            {
                foreach (bbKONTROLAUZIVATEL uzivatel in uzivejList)
                {
                    this.AddBlock(c.PARUZIVATEL);
                    this.SetValue(c.PARVO12, c.ValueName, uzivatel.STR_KONTROLAKONTROLAUZIVATEL);
                    this.SetValue(c.PARVO18, c.ValueName, uzivatel.OSOBNICISLO);
                }
            }
            
            // Closing blocks; c.PARVO9 is set after c.PARVO0 is added, and only when kontrolaridic
            // holds a value for it.
            this.AddBlock(c.CLOSESECT);        
            this.AddBlock(c.PARVO0);

            if (kontrolaridic.Params.GetString(c.PARVO9) != string.Empty)
                this.SetValue(c.PARVO9, c.ValueName, kontrolaridic.Params.GetString(c.PARVO9));
        }

        /// <summary>
        /// When FIR_VNITROSTATNI_BOOL and FIR_MEZINARODNI_BOOL are both true or both false, PARVO1
        /// gets the combined c.DopVnitroMezi text; a single true flag picks its own REPLNG text.
        /// </summary>
        public void UpdateTraffic()
        {
            if (kontrola.FIR_VNITROSTATNI_BOOL == true && kontrola.FIR_MEZINARODNI_BOOL == true)
                this.SetValue(c.PARVO1, c.ValueName, c.DopVnitroMezi);
            if (kontrola.FIR_VNITROSTATNI_BOOL == true && kontrola.FIR_MEZINARODNI_BOOL == false)
                this.SetValue(c.PARVO1, c.ValueName, REPLNG.DopVnitrostatni);
            if (kontrola.FIR_VNITROSTATNI_BOOL == false && kontrola.FIR_MEZINARODNI_BOOL == true)
                this.SetValue(c.PARVO1, c.ValueName, REPLNG.DopMezinarodni);
            if (kontrola.FIR_VNITROSTATNI_BOOL == false && kontrola.FIR_MEZINARODNI_BOOL == false)
                this.SetValue(c.PARVO1, c.ValueName, c.DopVnitroMezi);

            // Same rule for PARVO2: both flags or neither gives DopVlastni + c.StrPrefix2 +
            // DopCizi, so even with neither set both texts are listed.
            if (kontrola.FIR_VLASTNI_BOOL == true && kontrola.FIR_CIZI_BOOL == true)
                this.SetValue(c.PARVO2, c.ValueName, REPLNG.DopVlastni + c.StrPrefix2 + REPLNG.DopCizi);
            if (kontrola.FIR_VLASTNI_BOOL == true && kontrola.FIR_CIZI_BOOL == false)
                this.SetValue(c.PARVO2, c.ValueName, REPLNG.DopVlastni);
            if (kontrola.FIR_VLASTNI_BOOL == false && kontrola.FIR_CIZI_BOOL == true)
                this.SetValue(c.PARVO2, c.ValueName, REPLNG.DopCizi);
            if (kontrola.FIR_VLASTNI_BOOL == false && kontrola.FIR_CIZI_BOOL == false)
                this.SetValue(c.PARVO2, c.ValueName, REPLNG.DopVlastni + c.StrPrefix2 + REPLNG.DopCizi);

            // PARVO17 is written only when a combo choice is stored; otherwise the template's
            // value stays.
            if (kontrola.Params.GetString(c.PARVO17) != string.Empty)
            {
                this.SetValue(c.PARVO17, c.ValueName, kontrola.Params.GetString(c.PARVO17));
            }
        }

        /// <summary>
        /// Company items from kontrola; street, city and postcode go to PARFIRMA2 as one array for
        /// r9XX.SetValueTable.
        /// </summary>
        public void UpdateFirm()
        {
            this.SetValue(c.PARFIRMA1, c.ValueName, kontrola.FRM_NAZEV);
            r9XX.SetValueTable(this, c.PARFIRMA2, new string[] { kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC });
            r9XX.SetValueTable(this, c.PARFIRMA3, kontrola.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, c.PARFIRMA4, kontrola.FRM_STAT_STR);
        }

        /// <summary>
        /// The name is JMENO, PRIJMENI and PRIPIS joined by c.StrPrefix1; a null record blanks the
        /// name, address, state and licence items, and PAROS4 is cleared through SetValue rather
        /// than SetValueEmpty.
        /// </summary>
        public void UpdateDriver()
        {
            if (kontrolaridic != null)
            {
                this.SetValue(c.PARRIDICNAZEV, c.ValueName,
                    kontrolaridic.JMENO + c.StrPrefix1
                    + kontrolaridic.PRIJMENI + c.StrPrefix1 + kontrolaridic.PRIPIS);
                r9XX.SetValueTable(this, c.PAROS2, new string[] { kontrolaridic.ULICE, kontrolaridic.MESTO, kontrolaridic.PSC });
                r9XX.SetValueTable(this, c.PAROS3, kontrolaridic.STR_STAT);
                r9XX.SetValueTable(this, c.VOZVO11, kontrolaridic.CISLO_RP);
                r9XX.SetValueTable(this, c.PAROS4, kontrolaridic.DATNAROZ);
            }
            else
            {
                this.SetValue(c.PARRIDICNAZEV, c.ValueName, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { c.PAROS2, c.PAROS3, c.VOZVO11 });
                this.SetValue(c.PAROS4, c.ValueName, string.Empty);
            }
        }

        /// <summary>
        /// Same layout as UpdateDriver for the co-driver; with no co-driver record every co-driver
        /// item is blanked.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (pasazer != null)
            {
                this.SetValue(c.PARREDNAZEV, c.ValueName,
                   pasazer.JMENO + c.StrPrefix1 + pasazer.PRIJMENI + c.StrPrefix1 + pasazer.PRIPIS);
                r9XX.SetValueTable(this, c.PARREDICTRASA, new string[] { pasazer.ULICE, pasazer.MESTO, pasazer.PSC });
                r9XX.SetValueTable(this, c.VOZVO2, pasazer.STR_STAT);
                r9XX.SetValueTable(this, c.VOZVO8, pasazer.CISLO_RP);
                r9XX.SetValueTable(this, c.VOZVO1, pasazer.DATNAROZ);
            }
            else
            {
                this.SetValue(c.PARREDNAZEV, c.ValueName, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { c.PARREDICTRASA, c.VOZVO2, c.VOZVO8 });
                this.SetValue(c.VOZVO1, c.ValueName, string.Empty);
            }
        }

        /// <summary>
        /// REPPA_38 comes from the user record, one of the keys FirstInitText prepares; the other
        /// items come from kontrola.
        /// </summary>
        public void UpdateKon()
        {
            this.SetValue(c.REPPA_38, c.ValueName, userLogin.Params.GetString(c.REPPA_38));
            this.SetValue(c.PARVEDKONNAZEV, c.ValueName, kontrola.CJ);
            this.SetValue(c.PARVO10, c.ValueName, kontrola.Params.GetString(c.PARVO10));
            this.SetValue(c.PARVO11, c.ValueName, kontrola.Params.GetString(c.PARVO11));

            // An unset PARVO5 falls back to kontrola.CAS converted with ToLocalTime, shown with
            // c.PARNORMD and c.PARNORMCAS, and hides PARVO6, whose click clears PARVO5; a stored
            // PARVO5 is formatted without that conversion.
            if (kontrola.Params.GetDateTime(c.PARVO5) == DateTime.MinValue)
            {
                this.SetValue(c.PARVODATUM, c.ValueName, kontrola.CAS.ToLocalTime().ToString(c.PARNORMD));
                this.SetValue(c.PARVO5, c.ValueName, kontrola.CAS.ToLocalTime().ToString(c.PARNORMCAS));
                this.SetValue(c.PARVO6, c.Vissible, false);
            }
            else
            {
                this.SetValue(c.PARVODATUM, c.ValueName, kontrola.Params.GetDateTime(c.PARVO5).ToString(c.PARNORMD));
                this.SetValue(c.PARVO5, c.ValueName, kontrola.Params.GetDateTime(c.PARVO5).ToString(c.PARNORMCAS));
                this.SetValue(c.PARVO6, c.Vissible, true);
            }
            this.SetValue(c.PARVO20, c.ValueName, kontrola.MISTO_KONTROLY);

            // Checked period: local CAS_OD formatted with c.PARNORMTIME, then c.StrPrefix3, then
            // Fmt.GetCheckTo applied to local CAS_DO.
            this.SetValue(c.PARVOPR, c.ValueName,
                kontrolaridic.CAS_OD.ToLocalTime().ToString(c.PARNORMTIME) + c.StrPrefix3 +
                Fmt.GetCheckTo(kontrolaridic.CAS_DO.ToLocalTime())
                );
        }

        /// <summary>
        /// Without a stored PARVO21DATE, VOZVO3 shows ROKVYR and PARVO22, the item that clears that
        /// date, is hidden; with one, the date is shown and PARVO22 appears.
        /// </summary>
        public void UpdateCar()
        {
            if (vozidlo != null)
            {
                this.SetValue(c.DOPRAVPROSTNAZEV, c.ValueName, vozidlo.SPZ);
                r9XX.SetValueTable(this, c.d1094BOS, vozidlo.ZNACKA + c.StrPrefix1 + vozidlo.TYP);
                r9XX.SetValueTable(this, c.VOZV22, bbSTAT.STR_STAT(vozidlo.STATEVID));
                if (vozidlo.Params.GetDateTime(c.PARVO21DATE) == DateTime.MinValue)
                {
                    this.SetValue(c.VOZVO3, c.ValueName, vozidlo.ROKVYR.ToString());
                    this.SetValue(c.PARVO22, c.Vissible, false);
                }
                else
                {
                    this.SetValue(c.VOZVO3, c.ValueName, vozidlo.Params.GetDateTime(c.PARVO21DATE).ToShortDateString());
                    this.SetValue(c.PARVO22, c.Vissible, true);
                }
                r9XX.SetValueTable(this, c.VOZV21, vozidlo.HMOTNOST);
                r9XX.SetValueTable(this, c.PAROS5, vozidlo.STR_TACHOGRAF);
                // The PARVO21 text from the vehicle's Params is shown only in the non-empty prefix
                // variant.
                if (StrPrefix != string.Empty)
                {
                    this.SetValue(c.PARVO21, c.ValueName, vozidlo.Params.GetString(c.PARVO21TEXT).ToString());
                    this.SetValue(c.PARVO21, c.Vissible, true);
                }
            }
            else
            {
                // A missing vehicle blanks its items and hides VOZVO3 and PARVO22, so neither date
                // item is offered.
                this.SetValue(c.DOPRAVPROSTNAZEV, c.ValueName, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { c.d1094BOS, c.VOZV22, c.VOZVO3, c.VOZV21 });
                r9XX.SetValueEmpty(this, c.PAROS5);
                this.SetValue(c.VOZVO3, c.Vissible, false);
                this.SetValue(c.PARVO22, c.Vissible, false);
                if (StrPrefix != string.Empty)
                {
                    this.SetValue(c.PARVO21, c.ValueName, string.Empty);
                    this.SetValue(c.PARVO21, c.Vissible, false);
                }
            }
        }

        /// <summary>
        /// Trailer items; make and type are passed as an array and joined with c.StrPrefix1 by
        /// rXXX.SetValueTable.
        /// </summary>
        public void UpdateTrailer()
        {
            if (privesC != null)
            {
                this.SetValue(c.DOPRAVPROSTNAZEV1, c.ValueName, privesC.SPZ);
                r9XX.SetValueTable(this, c.PARVO7P, privesC.STATEVID_STR);
                r9XX.SetValueTable(this, c.VOZV23, privesC.HMOTNOST);
                rXXX.SetValueTable(this, c.VOZV22P, new string[] { privesC.ZNACKA, privesC.TYP }, c.StrPrefix1);
            }
            else
            {
                this.SetValue(c.DOPRAVPROSTNAZEV1, c.ValueName, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { c.PARVO7P, c.VOZV23, c.VOZV22P });
            }
        }

        /// <summary>
        /// Checkbox values from kontrolaridic for the first block; the first three groups are
        /// shared, the rest depend on the variant.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, kontrolaridic, new string[] { c.PARNORM1, c.PARNORM2 });
            r9XX.SetValue(this, kontrolaridic, new string[] { c.PARNORM3, c.PARNORM4, c.PARNORM9 });
            r9XX.SetValue(this, kontrolaridic, new string[] { c.PARNORMSP, c.PARNORM5, c.PARNORM6, c.PARNORM7, c.PARNORM8, c.PARNORM10A, c.PARNORM11A });

            // The empty variant sets the PARNORMM to PARNORMR list here, in the first block; the
            // non-empty variant sets nearly the same list in UpdateCheckPG2, after the second
            // block is added.
            if (StrPrefix == string.Empty)
            {
                r9XX.SetValue(this, kontrolaridic, new string[] { c.PARNORM10, c.PARVO5S, c.PARNORM11, c.PARVO6S });
                r9XX.SetValue(this, kontrolaridic, new string[] { c.PARNORMM, c.PARVO7, c.PARNORM13, c.PARNORM14, c.PARNORM15, c.PARNORM16, c.PARNORM17, c.PARNORM18, c.PARNORM19, c.PARNORM20, c.PARNORM21, c.PARNORM22, c.PARNORM23, c.PARNORM24, c.PARVO3, c.PARVO4N, c.PARNORMR });
            }
            else
            {
                r9XX.SetValue(this, kontrolaridic, new string[] { c.PARVO2S, c.PARNORM10 });
                r9XX.SetValue(this, kontrolaridic, new string[] { c.PARNORM25, c.PARNORM26, c.PARNORM27, c.PARNORM28, c.PARNORM29, c.PARNORM30, c.PARNORM31, c.PARNORM32, c.PARNORM33, c.PARNORM34, c.PARNORM35, c.PARNORM36, c.PARNORM37, c.PARNORM38, c.PARNORM39 });
            }
        }

        /// <summary>
        /// Items filled after the second block is added.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, kontrolaridic, new string[] { c.PARVO1S, c.PARVO0S });
            // A non-blank text from bbUNKact.LoadErr is placed before the stored PARROZCESTA text
            // as REPLNG.Stravopisna, c.StrPrefix1, the error, c.StravopisneZprava, then the stored
            // text; with a blank error only a non-empty stored text is written.
            string strerr = bbUNKact.LoadErr(kontrolaridic);
            if (strerr.Trim() != string.Empty)
            {
                this.SetValue(
                    c.PARROZCESTA,
                    c.ValueName,
                    REPLNG.Stravopisna + c.StrPrefix1 + strerr + c.StravopisneZprava + kontrolaridic.Params.GetString(c.PARROZCESTA)
                    );
            }
            else if (kontrolaridic.Params.GetString(c.PARROZCESTA) != string.Empty) { this.SetValue(c.PARROZCESTA, c.ValueName, kontrolaridic.Params.GetString(c.PARROZCESTA)); }

            if (kontrolaridic.Params.GetString(c.PARPODKON) != string.Empty) { this.SetValue(c.PARPODKON, c.ValueName, kontrolaridic.Params.GetString(c.PARPODKON)); }
            if (StrPrefix == string.Empty)
            {
                r9XX.SetValue(this, kontrolaridic, new string[] { c.PARNORM42 });
            }
            else
            {
                r9XX.SetValue(this, kontrolaridic, new string[] { c.PARNORMM, c.PARVO7, c.PARNORM13, c.PARNORM14, c.PARNORM15, c.PARNORM16, c.PARNORM17, c.PARNORM18, c.PARNORM19, c.PARNORM20, c.PARNORM21, c.PARNORM22, c.PARNORM23, c.PARNORM24, c.PARVO4N, c.PARNORMR });
            }
        }

        /// <summary>
        /// Each test is a separate if, so an item matching several conditions runs all of them;
        /// items are matched by Name, except PARVO5 and PARNORMH4, which match on LockID.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Company and driver items only raise report events; the co-driver, vehicle and
            // trailer branches also set their change flags so the rebuild at the end calls the
            // r9XX update helper for that record.
            if ((item.Name == c.PARFIRMA1) || item.Name == c.PARFIRMA2)
            {
                this.DoReportEvent(c.ACDATA, null);
            }
            if (item.Name == c.PARRIDICNAZEV || item.Name == c.VOZVO11 || item.Name == c.PAROS3
                || item.Name == c.PAROS2 || item.Name == c.PAROS4)
            {
                this.DoReportEvent(c.ACDATARID, null);
            }
            if (item.Name == c.PARREDNAZEV || item.Name == c.VOZVO8 || item.Name == c.VOZVO2
                || item.Name == c.PARREDICTRASA || item.Name == c.VOZVO1)
            {
                this.DoReportEvent(c.SPOLUJEZDEC, null);
                bZapisKpo = true;
            }
            if (item.Name == c.DOPRAVPROSTNAZEV || item.Name == c.VOZV22 || item.Name == c.VOZV21
                || item.Name == c.PAROS5 || item.Name == c.d1094BOS)
            {
                this.DoReportEvent(c.DOPRAVOST, null);
                bZapisKv = true;
            }
            if (item.Name == c.DOPRAVPROSTNAZEV1 || item.Name == c.PARVO7P || item.Name == c.VOZV23 || item.Name == c.VOZV22P)
            {
                this.DoReportEvent(c.PRIVES, null);
                bZapisKp = true;
            }
            if (item.Name == c.PARVO20)
            {
                this.DoReportEvent(c.PARVO20F, null);
            }
            if (item.Name == c.PARVEDKONNAZEV)
            {
                this.DoReportEvent(c.PARVEDKON, null);
            }
            // PARVO5NOW stores the current local time; items locked to PARVO5 go through
            // r9XX.XDate with c.rmCAS2, and PARVO6 clears the stored value so UpdateKon falls back
            // to kontrola.CAS.
            if (item.Name == c.PARVO5NOW)
            {
                kontrola.Params.SetDateTime(c.PARVO5, DateTime.Now);
            }
            if (item.LockID == c.PARVO5)
            {
                r9XX.XDate(kontrola, item.LockID, c.rmCAS2);
            }
            if (item.Name == c.PARVO6)
            {
                r9XX.XDateClear(kontrola, c.PARVO5);
            }
            // Edits stored on the user record pass bChangeUser by ref, which makes the rebuild
            // call r9XX.UpdateUser.
            if (item.Name == c.REPPA_38)
            {
                rXXX.XTextDB(dbApp, userLogin, item.Name, ref bChangeUser);
            }
            // Vehicle date and text edits pass bZapisKv, so the rebuild treats the vehicle as
            // changed.
            if (item.Name == c.VOZVO3)
            {
                rXXX.XDateDB(dbApp, vozidlo, c.PARVO21DATE, ref bZapisKv);
            }
            if (item.Name == c.PARVO22)
            {
                rXXX.XDateDBClear(dbApp, vozidlo, c.PARVO21DATE, ref bZapisKv);
            }
            // Texts kept in kontrola under the item's own name, which UpdateReport and UpdateKon
            // read back with the same keys.
            if (item.Name == c.PARVO11)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == c.PARVO4)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == c.PARVO10)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == c.PARNORMD1)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == c.PARNORMD2)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == c.PARROOM)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == c.PARVO21)
            {
                rXXX.XTextDB(dbApp, vozidlo, c.PARVO21TEXT, ref bZapisKv);            
            }        
            if (item.Name == c.PARFIRMA5)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == c.PARFIRMA6)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == c.PARFIRMA7)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == c.PARFIRMA8)
            {
                rXXX.XText(kontrola, item.Name);
            }
            // These two items set FIR_ZBOZI_BOOL and FIR_OSOBY_BOOL opposite ways; the rebuild
            // then chooses StrPrefix from them, c.STRUCTDATOS after PAROSOBY and empty after
            // PARZBOZI.
            if (item.Name == c.PARZBOZI)
            {
                kontrola.FIR_ZBOZI_BOOL = true;
                kontrola.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == c.PAROSOBY)
            {
                kontrola.FIR_OSOBY_BOOL = true;
                kontrola.FIR_ZBOZI_BOOL = false;
            }
            // After XCombo stores the choice, a stored DopVnitrostatni sets only
            // FIR_VNITROSTATNI_BOOL and any other value sets only FIR_MEZINARODNI_BOOL, so
            // UpdateTraffic then shows a single text.
            if (item.Name == c.PARVO1)
            {
                r9XX.XCombo(kontrola, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });
                if (kontrola.Params.GetString(c.PARVO1) == REPLNG.DopVnitrostatni)
                {
                    kontrola.FIR_VNITROSTATNI_BOOL = true;
                    kontrola.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_MEZINARODNI_BOOL = true;
                    kontrola.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            // Writes FIR_VLASTNI and FIR_CIZI with c.PARSTEIN and c.PARNO, and the opposite pair
            // for the other choice.
            if (item.Name == c.PARVO2)
            {
                r9XX.XCombo(kontrola, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
                if (kontrola.Params.GetString(c.PARVO2) == REPLNG.DopVlastni)
                {
                    kontrola.FIR_VLASTNI = c.PARSTEIN;
                    kontrola.FIR_CIZI = c.PARNO;
                }
                else
                {
                    kontrola.FIR_VLASTNI = c.PARNO;
                    kontrola.FIR_CIZI = c.PARSTEIN;
                }
            }
            // Four-way choice stored in kontrola; UpdateReport shows it only in the non-empty
            // variant and only when set.
            if (item.Name == c.PARVO15)
            {
                r9XX.XCombo(
                    kontrola, item.Name,
                    new string[] { c.PARVO4I, c.PARVO7I, c.PARVO3I, c.PARVO8I });
            }

            if (item.Name == c.PARVO17)
            {
                r9XX.XCombo(kontrola, item.Name,
                    new string[] { c.SBERNA, c.ZADOST });
            }
            // Checkbox items are recorded in kontrolaridic through rXXX.XCheck with the item name;
            // PARNORMS17, PARNORMS18, PARVO16 and PARNORMS23 go through r9XX.XCheckErr instead.
            if (item.Name == c.PARNORMD3) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMD4) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMD5) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO2S) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMA) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM1) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM2) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM3) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM4) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM9) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM10) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO5S) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM11) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO6S) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMSP) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM5) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM6) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM7) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM8) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM10A) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM11A) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMM) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO7) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM13) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM14) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM15) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM16) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM17) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM18) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM19) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM20) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM21) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM22) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM23) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM24) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO3) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO4N) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMR) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM12) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS13) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS14) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS15) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS16) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO8) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS17) { r9XX.XCheckErr(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS18) { r9XX.XCheckErr(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO16) { r9XX.XCheckErr(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS23) { r9XX.XCheckErr(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS19) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS20) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS21) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS22) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO4S) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORMS24) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM25) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM26) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM27) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM28) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM29) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM43) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM30) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM31) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM32) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM33) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM34) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM35) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM36) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM37) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM38) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARNORM39) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO1S) { rXXX.XCheck(kontrolaridic, item.Name); }
            if (item.Name == c.PARVO0S) { rXXX.XCheck(kontrolaridic, item.Name); }

            // These texts go to kontrolaridic rather than kontrola, matching where UpdateCheckPG2
            // and UpdateReport read PARROZCESTA, PARPODKON and PARVO9.
            if (item.Name == c.PARROZCESTA)
            {
                rXXX.XText(kontrolaridic, item.Name);
            }
            if (item.Name == c.PARPODKON)
            {
                rXXX.XText(kontrolaridic, item.Name);
            }
            if (item.Name == c.PARVO9)
            {
                rXXX.XText(kontrolaridic, item.Name);
            }
            if (item.Name == c.PARNORM42)
            {
                rXXX.XCheck(kontrolaridic, item.Name);
            }

            if (item.Name == c.PARVO19)
            {
                rXXX.XText(kontrola, item.Name);
            }
            // PARNORM44 edits and PARNORM45 deletes the user text under c.REPPA_110; PARNORM46 is
            // edited under its own name and deleted by PARNORMD6.
            if (item.Name == c.PARNORM44)
            {
                rXXX.XTextDB(dbApp, userLogin, c.REPPA_110, ref bChangeUser);
            }
            if (item.Name == c.PARNORM45)
            {
                r9XX.ItemDeleteDB(dbApp, userLogin, c.REPPA_110, ref bChangeUser);
            }
            if (item.Name == c.PARNORM46)
            {
                rXXX.XTextDB(dbApp, userLogin, item.Name, ref bChangeUser);
            }
            if (item.Name == c.PARNORMD6)
            {
                r9XX.ItemDeleteDB(dbApp, userLogin, c.PARNORM46, ref bChangeUser);
            }
            // PARVO14 is set here and cleared through PARVO13, which UpdateReport shows only while
            // a date is stored.
            if (item.Name == c.PARVO14)
            {
                rXXX.XDate(kontrola, item.Name);
            }
            if (item.Name == c.PARVO13)
            {
                r9XX.XDateClear(kontrola, c.PARVO14);
            }
            if (item.Name == c.PARNORM40)
            {
                // Opens a modal preview of the r934UNKAct report for the same check and driver and
                // disposes it once closed; the document is rebuilt afterwards.
                using (frmbbReportPreview rep = new frmbbReportPreview(new r934UNKAct(dbApp, kontrola, kontrolaridic, driver), lornerex.Welmerio.Bussiness.bbStorage.TemporaryCSVFile))
                {
                    rep.ShowDialog();
                }
            }
            if (item.Name == c.PARNORMM3)
            {
                // Setting and help actions pass btPortal by ref; if one sets it, the rebuild below
                // is skipped.
                rXXX.XSet(new string[] { c.PARNORMA1 }, ref btPortal);
            }
            if (item.Name == c.PARNORMH1)
            {
                rXXX.XHelp(c.ST, ref btPortal);
            }
            if (item.Name == c.PARNORMH2)
            {
                rXXX.XHelp(c.strreppage2chk, ref btPortal);
            }
            if (item.Name == c.PARNORMH3)
            {
                rXXX.XHelp(c.STB, ref btPortal);
            }
            if (item.Name == c.PARNORM41)
            {
                rXXX.XHelp(c.STC, ref btPortal);
            }
            if (item.LockID == c.PARNORMH4)
            {
                rXXX.XHelp(item.LockID, ref btPortal);
            }
            if (item.Name == c.PARNORMH5)
            {
                rXXX.XHelp(item.Name, ref btPortal);
            }

            // Rebuilds after every click, including clicks that matched no branch; a set btPortal
            // skips this one rebuild and is cleared for the next click.
            if (!btPortal) { UpdateReport(); } else { btPortal = false; }
        }
        #endregion

    }
}
