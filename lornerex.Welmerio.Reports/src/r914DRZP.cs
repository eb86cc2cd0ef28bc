/*
 * Builds and refreshes an interactive Czech-only report for one control record and its driver
 * entry, with the checking user, tractor and trailer loaded through r9XX helpers. MakeReport
 * stores the parameters and loads the user and vehicles through a single database commander. On
 * the first run for a driver entry it seeds the user's text and marks that entry so later runs
 * skip the seeding. It then reloads the template, adds a block and calls UpdateReport.
 * UpdateReport saves pending user and vehicle changes and writes every value into the template
 * through r914DRZP_ReportEvents. ActiveItemClicked routes clicks on template items to toggles,
 * database edits, editor events or help, and ends by calling UpdateReport so the view shows the
 * change.
 */
using System;
using System.Text;
using System.Drawing;

using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.Welmerio.Reports;


namespace lornerex.Welmerio.Reports
{
    public partial class r914DRZP : milaBexReport
    {
        #region consts

        #endregion consts

        #region properties

        /// <summary>
        /// Database access used for the loads in MakeReport and passed to every helper that saves
        /// to the database.
        /// </summary>
        bbDBAppInfo info;

        bbKONTROLA kontrola;

        bbKONTROLARIDICI kontrolaridici;

        /// <summary>
        /// Tractor and trailer loaded for the driver entry; either may be null, and the value
        /// writers then deactivate or blank their items.
        /// </summary>
        bbKONTROLAVOZIDLA kontrolavozidlomotor;
        bbKONTROLAVOZIDLA kontrolavozidloprives;
        bbKONTROLAUZIVATEL kontrolauzivatel;

        milaBexReportParams reportparams;

        /// <summary>
        /// Pending-change flags that the r9XX/rXXX helpers set or clear by ref; UpdateReport calls
        /// the matching Update method while a flag is true.
        /// </summary>
        bool ISAddCarActive = false;
        bool ISAddTrailerActive = false;
        bool ISAddUserActive = false;

        /// <summary>
        /// IDs of the vehicles last loaded; UpdateReport compares them with the driver entry's
        /// ID_KVOZIDLO and ID_KPRIVES to see whether a reload is due.
        /// </summary>
        long ID_VOZIDLO = 0;
        long ID_PRIVES = 0;

        /// <summary>
        /// Passed by ref to every rXXX.XHelp call in ActiveItemClicked.
        /// </summary>
        bool monitor = false;

        #endregion properties

        #region methods

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before any block is added.
        /// </summary>
        public r914DRZP() { }

        public r914DRZP(lornerex.App.bbLng lng)
        {
            this.LoadTemplate();
        }

        /// <summary>
        /// Reads the template from the embedded resource named by ResNames and localizes it against
        /// this report's type.
        /// </summary>
        private void LoadTemplate()
        {
            this.Template = bbReportItemDocument.LoadFromResource(ResNames.GetReportTemplateName());

            this.Template.Localize(this.GetType(),null);
        }

        #endregion methods

        #region override properties

        /// <summary>
        /// Besides identifying the report, this value prefixes the key of the first-run marker that
        /// MakeReport stores in the driver entry's Params.
        /// </summary>
        public override string ReportID { get { return bm.r914DRZP; } }
        public override string ReportName { get { return REPLNG.str914zadrzenidokladu; } }
        public override string ReportDescription { get { return bm.ctlNameM; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpCSPSD(); } }
        public override string[] WorkGroups { get { return new string[] { bm.ctlZad }; } }
        public override System.Drawing.Image ReportIcon { get { return Res.Get25x25BMP(); } }
        protected override bool LanguageEnabledCode(string language) { return (language == bm.cs_CZ); }
        /// <summary>
        /// Lists exactly the three parameters MakeReport reads: Info, Kontrola and KontrolaRidici.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici
                };
            }
        }
        #endregion

        #region custom consructors

        public r914DRZP(bbDBAppInfo info, bbKONTROLA kontrola)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// Must run before UpdateReport or any click, because it sets every field those methods
        /// read.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.info = reportparams.Info;
            this.kontrola = reportparams.Kontrola;
            this.kontrolaridici = reportparams.KontrolaRidici;
            this.reportparams = reportparams;

            // One commander serves all three loads and is disposed once they finish.
            using (bbDBCommander cmd = this.info.Database.CreateCommander())
            {
                this.kontrolauzivatel = r9XX.LoadUser(cmd, this.kontrola);
                // LoadCar and LoadTrailer also set ID_VOZIDLO and ID_PRIVES by ref, giving
                // UpdateReport its baseline for change detection.
                this.kontrolavozidlomotor = r9XX.LoadCar(cmd, this.kontrolaridici, ref ID_VOZIDLO);
                this.kontrolavozidloprives = r9XX.LoadTrailer(cmd, this.kontrolaridici, ref ID_PRIVES);
            }

            // An empty marker means this report has not yet run for this driver entry, so the name
            // and place items are seeded (which may raise ISAddUserActive). Storing YEAH under the
            // marker keeps this block from running again for that entry.
            if (this.kontrolaridici.Params.GetString(this.ReportID + bm.monitor) == string.Empty)
            {
                r9XX.FirstInitText(this.info, this.kontrola, this.kontrolauzivatel
                    , new string[] { bm.ctlJmenoLF, bm.ctlReportMISTO }, ref ISAddUserActive);

                this.kontrolaridici.Params.SetString(this.ReportID + bm.monitor, bm.YEAH);
            }

            // The template is loaded again here so the block and values go into the freshly
            // localized document.
            this.LoadTemplate();

            this.AddBlock(bm.ctlMUZA);

            UpdateReport();
        }

        #endregion override methods

        #region update

        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);

            // Saves a pending user change; UpdateUser resets the flag by ref.
            if (this.ISAddUserActive)
            {
                r9XX.UpdateUser(this.info, ref this.kontrolauzivatel, ref this.ISAddUserActive);
            }

            // Reloads the tractor when the driver entry now points to another vehicle. For
            // example, ID_VOZIDLO 5 against ID_KVOZIDLO 7 triggers UpdateCar, which updates the ID
            // by ref. The second check calls UpdateCar again if the flag is still set and a
            // vehicle is loaded. The trailer follows the same pattern below.
            if (this.ID_VOZIDLO != this.kontrolaridici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(this.info, this.kontrolaridici, ref this.kontrolavozidlomotor, ref this.ID_VOZIDLO, ref this.ISAddCarActive);
            }
            if (this.ISAddCarActive && this.kontrolavozidlomotor != null)
            {
                r9XX.UpdateCar(this.info, this.kontrolaridici, ref this.kontrolavozidlomotor, ref this.ID_VOZIDLO, ref this.ISAddCarActive);
            }

            if (this.ID_PRIVES != this.kontrolaridici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(this.info, this.kontrolaridici, ref this.kontrolavozidloprives, ref this.ID_PRIVES, ref ISAddTrailerActive);
            }
            if (this.ISAddTrailerActive && this.kontrolavozidloprives != null)
            {
                r9XX.UpdateTrailer(this.info, this.kontrolaridici, ref this.kontrolavozidloprives, ref this.ID_PRIVES, ref ISAddTrailerActive);
            }

            // Writes the control values first, then the driver toggles, the user and field texts,
            // and finally the vehicle plates.
            r914DRZP_ReportEvents.SetReportValues(this, this.kontrola);
            r914DRZP_ReportEvents.SetReportValues(this, this.kontrolaridici);
            r914DRZP_ReportEvents.SetReportValues(this, this.kontrolaridici, this.kontrola, this.kontrolauzivatel);
            r914DRZP_ReportEvents.SetReportValues(this, this.kontrolavozidlomotor, this.kontrolavozidloprives);

            // The tractor's interruption field is only clickable while a tractor is loaded; its
            // click handler edits kontrolavozidlomotor.
            if (this.kontrolavozidlomotor != null)
                r9XX.SetValueActive(this, this.kontrolavozidlomotor, bm.ctlPrerusenaTahac);
            else
                r9XX.SetValueDeActive(this, bm.ctlPrerusenaTahac);

            r914DRZP_ReportEvents.SetDriverValues(this, this.kontrolaridici);

            // DateTime.MinValue means no date of issue is stored yet, so it defaults to the
            // control time. A date stored earlier is kept on every later update.
            if (this.kontrolaridici.Params.GetDateTime(bm.ctlDatumVyhotoveni) == DateTime.MinValue)
            {
                this.kontrolaridici.Params.SetDateTime(bm.ctlDatumVyhotoveni, this.kontrola.CAS);
            }
            r9XX.SetValueDateTime(this, this.kontrolaridici, bm.ctlDatumVyhotoveni);
        }

        #endregion update

        #region event
        /// <summary>
        /// Each check is a separate if, not else-if, so every matching branch runs. UpdateReport
        /// always runs at the end, even for items matched by no branch.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Clicking a section checkbox toggles it on the driver entry and clears the fields
            // that depend on it (see r914DRZP_ReportEvents.XText).
            if (item.Name == bm.ctlJizda)
            {
                r914DRZP_ReportEvents.XText(this.kontrolaridici, item.Name,
                    new string[] { bm.ctlJizdaBunka, bm.ctlJizdaCislo }
                    );
            }
            if (item.Name == bm.ctlPrerusena)
            {
                r914DRZP_ReportEvents.XText(this.kontrolaridici, item.Name,
                    new string[] { bm.ctlPrerusenaOd }
                    );
            }

            if (item.Name == bm.ctlOdeslal)
            {
                r914DRZP_ReportEvents.XText(this.kontrolaridici, item.Name,
                    new string[] { bm.ctlOdeslalCislo, bm.ctlOdeslalJmeno }
                    );
            }

            if (item.Name == bm.ctlPrevzal)
            {
                r914DRZP_ReportEvents.XText(this.kontrolaridici, item.Name,
                                    new string[] { bm.ctlPrevzalJmeno }
                                    );
            }

            // These items are stored on the user record through the database helpers, which may
            // raise ISAddUserActive. The RGUM items delete the value of the matching RLETURE
            // field.
            if (item.Name == bm.ctlReportMISTO)
            {
                rXXX.XTextDB(this.info, this.kontrolauzivatel, item.Name, ref ISAddUserActive);
            }
            if (item.Name == bm.ctlRLETURE1)
            {
                rXXX.XTextDB(this.info, this.kontrolauzivatel, bm.ctlJmenoLF, ref ISAddUserActive);
            }

            if (item.Name == bm.ctlRGUM1)
            {
                r9XX.ItemDeleteDB(this.info, this.kontrolauzivatel, bm.ctlJmenoLF, ref ISAddUserActive);
            }

            if (item.Name == bm.ctlRLETURE2)
            {
                rXXX.XTextDB(this.info, this.kontrolauzivatel, item.Name, ref ISAddUserActive);
            }

            if (item.Name == bm.ctlRGUM2)
            {
                r9XX.ItemDeleteDB(this.info, this.kontrolauzivatel, bm.ctlRLETURE2, ref ISAddUserActive);
            }

            // Single text fields of the driver entry are edited through rXXX.XText, with no
            // database flag.
            if (item.Name == bm.ctlJizdaBunka)
            {
                rXXX.XText(this.kontrolaridici, item.Name);
            }
            if (item.Name == bm.ctlJizdaCislo)
            {
                rXXX.XText(this.kontrolaridici, item.Name);
            }
            if (item.Name == bm.ctlPrerusenaOd)
            {
                rXXX.XText(this.kontrolaridici, item.Name);
            }
            if (item.Name == bm.ctlOdeslalCislo)
            {
                rXXX.XText(this.kontrolaridici, item.Name);
            }
            if (item.Name == bm.ctlOdeslalJmeno)
            {
                rXXX.XText(this.kontrolaridici, item.Name);
            }
            if (item.Name == bm.ctlPrevzalJmeno)
            {
                rXXX.XText(this.kontrolaridici, item.Name);
            }
            // The plate and name items open their editors by raising report events instead of
            // editing directly.
            if (item.Name == bm.CONTROLSPZ)
            {
                this.DoReportEvent(bm.ctlCarEDITOR, null);
            }
            if (item.Name == bm.ctlPrerusenaTahac)
            {
                rXXX.XTextDB(this.info, this.kontrolavozidlomotor, item.Name, ref ISAddCarActive);
            }
            if (item.Name == bm.CONTROLSPZUS)
            {
                this.DoReportEvent(bm.ctlCarEDITORTAHAC, null);
            }
            if (item.Name == bm.ctlODESL)
            {
                this.DoReportEvent(bm.ctlUserEDITOR, null);
            }
            if (item.Name == bm.ctlOD)
            {
                this.DoReportEvent(bm.ctlUserEDITOROD, null);
            }
            // The menu item turns on the sender section and fills it from the driver's card number
            // and name. It only does this when a driver entry exists.
            if (item.Name == bm.ctlMenu)
            {
                if (this.kontrolaridici != null)
                {
                    this.kontrolaridici.Params.SetString(bm.ctlOdeslal, bm.YEAH);
                    this.kontrolaridici.Params.SetString(bm.ctlOdeslalCislo, this.kontrolaridici.CISLOKARTY);
                    this.kontrolaridici.Params.SetString(bm.ctlOdeslalJmeno, this.kontrolaridici.STR_RIDIC);
                }
            }
            if (item.Name == bm.ctlInfo)
            {
                rXXX.XHelp(bm.ctlHELPFORM900, ref this.monitor);
            }

            if (item.Name == bm.ctlTheModul)
            {
                rXXX.XHelp(bm.MILABEX, ref this.monitor);
            }

            // Any item locked with HELPLOCK opens the help identified by its lock ID.
            if (item.LockID == bm.HELPLOCK) {
                rXXX.XHelp(item.LockID,ref this.monitor);
            }

            this.UpdateReport();
        }
        #endregion
    }
}
