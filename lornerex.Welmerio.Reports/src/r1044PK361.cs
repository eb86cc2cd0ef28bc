/*
 * Renders and edits a form for one driver check. MakeReport stores the params and loads the user
 * and the full driver record through one commander; the driver record is loaded only while none is
 * held. It then runs a one-time text initialization guarded by a flag in the driver check's
 * Params, reloads the template and calls UpdateReport. UpdateReport applies pending user and
 * driver changes, clears the document and adds BLOCK_1. It fills that block through LoadData for
 * identity fields and OsobaData for the values kept in k_ridic.Params. ActiveItemClicked stores
 * edits or raises events, then re-renders unless the click opened a help window.
 */
using lornerex.Welmerio.Objects;
using System;
using System.Text;

namespace lornerex.Welmerio.Reports
{
    public class r1044PK361 : milaBexReport
    {
        #region Properties
        /// <summary>
        /// ID formuláře
        /// </summary>
        public override string ReportID { get { return ReportStrings.FORM_1044; } }
        public override string ReportName { get { return ReportStrings.FORM_1044_1; } }
        public override string ReportDescription { get { return ReportStrings.FORM_1044_0; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpPCR(); } }
        public override string[] WorkGroups { get { return new string[] { ReportStrings.WORK_GROUP_LIST_1 }; } }
        public override System.Drawing.Image ReportIcon { get { return lornerex.Welmerio.Reports.Properties.Resources.DocumentFootprint; } }

        protected override bool LanguageEnabledCode(string language) { return language == ReportStrings.LANGUAGE_CODE; }

        /// <summary>
        /// Parametry formuláře
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
            {
                milaBexReportParams.ReportParamType.AppInfo,                
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaRidici,
            };
            }
        }
        #endregion Properties

        #region Vars
        private lornerex.Welmerio.Bussiness.bbDBAppInfo k_appinfo;
        private bbKONTROLA k_kontrola;
        private bbKONTROLARIDICI k_ridic;
        private bbKONTROLAUZIVATEL k_uzivatel;
        private milaBexReportParams rp;
        /// <summary>
        /// Full driver record for k_ridic.ID_RIDICI; only its RODNECISLO is shown.
        /// </summary>
        private bbRIDIC ridic;
        private bool isDriverChange;
        /// <summary>
        /// Raised by FirstInitText and the user-text handlers; UpdateReport reloads k_uzivatel
        /// while it is true.
        /// </summary>
        private bool isSettingsLanguageChange;
        /// <summary>
        /// Set by ref in XHelp. When it is true after a click, the re-render is skipped once and
        /// the flag is cleared.
        /// </summary>
        private bool isHelpWindow;
        #endregion Vars

        public r1044PK361()
        {
        }

        /// <summary>
        /// The lng argument is not read; only the template is loaded.
        /// </summary>
        public r1044PK361(lornerex.App.bbLng lng)
        {
            this.CreateTemplate();
        }

        private void CreateTemplate()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.cz_zapis);
            Template.Localize(GetType(), null);
        }
        public override void MakeReport(milaBexReportParams reportParam)
        {
            rp = reportParam;
            k_appinfo = reportParam.Info;
            k_kontrola = reportParam.Kontrola;
            k_ridic = reportParam.KontrolaRidici;
            using (lornerex.DBII.bbDBCommander c = k_appinfo.Database.CreateCommander())
            {

                // Because of this guard, a repeated MakeReport on the same instance keeps the
                // record already held. A new driver is picked up through isDriverChange in
                // UpdateReport instead.
                if (ridic == null)
                {
                    ridic = bbRIDIC.LoadByID(c, k_ridic.ID_RIDICI);
                }
                k_uzivatel = r9XX.LoadUser(c, k_kontrola);
            }
            // An empty value under ReportID + DO_NOT_USE_INIT means this report has not yet
            // initialized this driver check. OK is written afterwards, so FirstInitText runs once
            // per driver check.
            if (k_ridic.Params.GetString(this.ReportID + ReportStrings.DO_NOT_USE_INIT) == string.Empty)
            {
                r9XX.FirstInitText(k_appinfo, k_kontrola, k_uzivatel, new string[] { ReportStrings.PO_POLICISTA, ReportStrings.Var_uzivatel }, ref isSettingsLanguageChange);

                k_ridic.Params.SetString(this.ReportID + ReportStrings.DO_NOT_USE_INIT, ReportStrings.OK);
            }
            CreateTemplate();
            UpdateReport();
        }
        public void UpdateReport()
        {
            // The document is cleared before the pending changes are applied; nothing between here
            // and LoadData writes to the page.
            Pages.ClearDocument();
            AddBlock(ReportStrings.BLOCK_1);
            if (isSettingsLanguageChange)
                r9XX.UpdateUser(k_appinfo, ref k_uzivatel, ref isSettingsLanguageChange);

            // Reloads by the driver check's current ID in a separate commander and clears the
            // flag, so the reload happens once per driver click.
            if (isDriverChange)
            {
                using (lornerex.DBII.bbDBCommander c = k_appinfo.Database.CreateCommander())
                {
                    ridic = bbRIDIC.LoadByID(c, k_ridic.ID_RIDICI);

                }
                isDriverChange = false;
            }
            LoadData();
            OsobaData();
        }

        private void LoadData()
        {
            if (k_ridic != null)
            {
                SetValue(ReportStrings.Edit_Yr_NameAA, ReportStrings.Edit_STR_VOD, k_ridic.STR_RIDIC);
                // Address parts are passed in the order city, postcode, street.
                r9XX.SetValueTable(this, ReportStrings.Eti_FullAdress, new string[] { k_ridic.MESTO, k_ridic.PSC, k_ridic.ULICE });
                r9XX.SetValueTable(this, ReportStrings.Edit_Yr_Born_At, k_ridic.DATNAROZ);
            }
            else
            {
                SetValue(ReportStrings.Edit_Yr_NameAA, ReportStrings.Edit_STR_VOD, string.Empty);
                SetValue(ReportStrings.Eti_FullAdress, ReportStrings.Edit_STR_VOD, string.Empty);
                SetValue(ReportStrings.Edit_Yr_Born_At, ReportStrings.Edit_STR_VOD, string.Empty);
            }
            // Any exception while reading or writing the birth number, for example when ridic is
            // null, deactivates the field instead of stopping the render.
            try
            {
                r9XX.SetValueTable(this, ReportStrings.Edit_Yr_Born_At_2, ridic.RODNECISLO);
            }
            catch
            {
                r9XX.SetValueDeActive(this, ReportStrings.Edit_Yr_Born_At_2);
            }

        }

        private void OsobaData()
        {
            r9XX.SetValue(this, k_uzivatel, ReportStrings.Var_uzivatel);
            // Zero counts as not entered. Example: a stored 2.5 is written with the f_1f format,
            // and the Chk_Yrs checkbox is enabled and filled. A stored 0 blanks both the value and
            // the checkbox and disables it.
            if (k_ridic.Params.GetDouble(ReportStrings.Edit_Yr_Yrs) != 0)
            {
                rXXX.SetValueDouble(this, k_ridic, ReportStrings.Edit_Yr_Yrs, ReportStrings.f_1f);
                SetValue(ReportStrings.Chk_Yrs, ReportStrings.Chk_Enabled, true);
                rXXX.SetValue(this, k_ridic, ReportStrings.Chk_Yrs);
            }
            else
            {
                SetValue(ReportStrings.Edit_Yr_Yrs, ReportStrings.Edit_STR_VOD, string.Empty);
                SetValue(ReportStrings.Chk_Yrs, ReportStrings.Chk_Enabled, false);
                SetValue(ReportStrings.Chk_Yrs, ReportStrings.Edit_STR_VOD, string.Empty);
            }

            // With no stored date, the field falls back to the check's CAS in FormatDate and
            // Var_Datum is disabled. A stored date is shown instead, with Var_Datum enabled so it
            // can be cleared.
            if (k_ridic.Params.GetDateTime(ReportStrings.Edit_Datum) == DateTime.MinValue)
            {
                SetValue(ReportStrings.Edit_Datum, ReportStrings.Edit_STR_VOD, k_kontrola.CAS.ToString(ReportStrings.FormatDate));
                SetValue(ReportStrings.Var_Datum, ReportStrings.Chk_Enabled, false);
            }
            else
            {
                SetValue(ReportStrings.Edit_Datum, ReportStrings.Edit_STR_VOD, k_ridic.Params.GetDateTime(ReportStrings.Edit_Datum).ToString(ReportStrings.FormatDate));
                SetValue(ReportStrings.Var_Datum, ReportStrings.Chk_Enabled, true);
            }
            rXXX.SetValue(this, k_ridic, ReportStrings.Edit_TRest1);
            // WhoCheck is only written when something is stored; otherwise the block's own content
            // stays.
            if (k_ridic.Params.GetString(ReportStrings.WhoCheck) != string.Empty)
            {
                SetValue(ReportStrings.WhoCheck, ReportStrings.Edit_STR_VOD, k_ridic.Params.GetString(ReportStrings.WhoCheck));
            }
            r9XX.UserSet(this, k_uzivatel);

            // Var_Policista and Var_Other behave as a pair. An empty stored value marks Var_Other
            // with OK, and anything else marks Var_Policista. Clicking either item toggles the
            // same Var_Policista key.
            if (k_ridic.Params.GetString(ReportStrings.Var_Policista) == string.Empty)
            {
                SetValue(ReportStrings.Var_Policista, ReportStrings.Edit_STR_VOD, string.Empty);
                SetValue(ReportStrings.Var_Other, ReportStrings.Edit_STR_VOD, ReportStrings.OK);
            }
            else
            {
                SetValue(ReportStrings.Var_Other, ReportStrings.Edit_STR_VOD, string.Empty);
                SetValue(ReportStrings.Var_Policista, ReportStrings.Edit_STR_VOD, ReportStrings.OK);
            }
            rXXX.SetValue(this, k_ridic, ReportStrings.Edit_Yr_ByBus);
            rXXX.SetValue(this, k_ridic, ReportStrings.Edit_Polcaj);
        }

        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            // Any of these identity items raises RE_DRIVER and flags the driver record for
            // reloading on the following UpdateReport.
            if (item.Name == ReportStrings.Edit_Yr_PersSurName || item.Name == ReportStrings.Edit_Yr_NameAA ||
                item.Name == ReportStrings.Eti_FullAdress || item.Name == ReportStrings.Edit_Yr_Born_At || item.Name == ReportStrings.Edit_Yr_Born_At_2)
            {
                DoReportEvent(ReportStrings.RE_DRIVER, null);
                isDriverChange = true;
            }
            if (item.Name == ReportStrings.Var_uzivatel)
            {
                rXXX.XTextDB(k_appinfo, k_uzivatel, ReportStrings.Var_uzivatel, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Var_Policista || item.Name == ReportStrings.Var_Other)
            {
                rXXX.XCheck(k_ridic, ReportStrings.Var_Policista);
            }
            if (item.Name == ReportStrings.Edit_Yr_ByBus)
            {
                rXXX.XCheck(k_ridic, ReportStrings.Edit_Yr_ByBus);
            }
            if (item.Name == ReportStrings.Edit_Polcaj)
            {
                rXXX.XCheck(k_ridic, ReportStrings.Edit_Polcaj);
            }
            if (item.Name == ReportStrings.Edit_Yr_Yrs)
            {
                rXXX.XTextToDouble(k_ridic, item.Name);
            }

            if (item.Name == ReportStrings.Chk_Yrs)
            {
                rXXX.XText(k_ridic, item.Name);
            }
            if (item.Name == ReportStrings.WhoCheck)
            {
                rXXX.XText(k_ridic, item.Name);
            }

            if (item.Name == ReportStrings.Edit_TRest1)
            {
                rXXX.XText(k_ridic, item.Name);
            }

            // Stores the current local time, which OsobaData then shows instead of the check time.
            if (item.Name == ReportStrings.add_Edit_Datum)
            {
                k_ridic.Params.SetDateTime(ReportStrings.Edit_Datum, DateTime.Now);
            }
            if (item.Name == ReportStrings.Edit_Datum)
            {
                rXXX.XDate(k_ridic, ReportStrings.Edit_Datum, ReportStrings.f_Datum);
            }
            // Clearing the stored date makes OsobaData fall back to the check's CAS.
            if (item.Name == ReportStrings.Var_Datum)
            {
                rXXX.XDateClear(k_ridic, ReportStrings.Edit_Datum);
            }

            if (item.Name == ReportStrings.Save_uzivatel)
            {
                rXXX.XTextDB(k_appinfo, k_uzivatel, ReportStrings.PO_POLICISTA, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Del_uzivatel)
            {
                r9XX.ItemDeleteDB(k_appinfo, k_uzivatel, ReportStrings.PO_POLICISTA, ref isSettingsLanguageChange);
            }
            if (item.Name == ReportStrings.Help_Edit_Autor)
            {
                rXXX.XHelp(ReportStrings.HELP_01, ref isHelpWindow);
            }
            if (item.Name == ReportStrings.Help_PO)
            {
                rXXX.XHelp(ReportStrings.HELP_07, ref isHelpWindow);
            }
            // The help branches set isHelpWindow, so the page is not rebuilt for a help click; the
            // flag is reset for the next click.
            if (!isHelpWindow)
            {
                UpdateReport();
            }
            else
            {
                isHelpWindow = false;
            }
        }
    }
}
