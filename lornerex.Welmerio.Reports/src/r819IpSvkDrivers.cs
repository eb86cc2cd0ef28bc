/*
 * Builds a printable report of the drivers checked during one control, laid out from a template
 * loaded from an embedded resource. MakeReport takes the app info and control from the report
 * parameters, loads the assigned user and the control's driver records, runs one-time text setup,
 * then calls UpdateReport. UpdateReport clears the pages and rebuilds everything: the checked
 * establishment header, one numbered block per driver record, and a footer. ActiveItemClicked
 * edits the text of a clicked item, stored on the control or on one driver record, and then
 * rebuilds the report. MakeReport must run first, because the other two methods read the fields it
 * sets.
 */
using System;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r819IpSvkDrivers : milaBexReport
    {
        private bbKONTROLA kontrola;
        private bbDBAppInfo? info;

        private TG_WAIT wait = new TG_WAIT();

        private bbKONTROLAUZIVATEL? user;

        /// <summary>
        /// Driver records of the control, loaded by MakeReport; UpdateReport casts each element to
        /// bbKONTROLARIDICI.
        /// </summary>
        private object[] kontrolaRidici;
        private long refreshCas;
        private bool refresh = false;
        /// <summary>
        /// Passed by ref to the user setup helpers; when it is true, UpdateReport reloads the user
        /// before it builds the footer.
        /// </summary>
        private bool updatingUser = false;

        private DateTime minDate = DateTime.MaxValue;
        private DateTime maxDate = DateTime.MinValue;
        public r819IpSvkDrivers()
        {
        }

        /// <summary>
        /// Loads the template at once, so the report is usable before MakeReport runs.
        /// </summary>
        public r819IpSvkDrivers(lornerex.App.bbLng lng)
        {
            InitializeComponent();
        }

        /// <summary>
        /// MakeReport calls this again, so each run starts from a freshly loaded and localized
        /// template.
        /// </summary>
        private void InitializeComponent()
        {
            Template = bbReportItemDocument.LoadFromResource(Resource.IPRidiciSVK_Report);
            Template.Localize(GetType(), null);
        }

        public override string ReportID { get { return REPLNG.r819IpSvkDrivers_ReportID; } }
        public override string ReportName { get { return REPLNG.r819IpSvkDrivers; } }
        public override string ReportDescription { get { return REPLNG.r819IpSvkDrivers_Desc; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpIP(); } }
        public override string[] WorkGroups { get { return new string[] { REPLNG.r819IpSvkDrivers_WG }; } }
        protected override bool LanguageEnabledCode(string language)
        {
            return language == REPLNG.Language;
        }

        public override System.Drawing.Image? ReportIcon { get { return Resource.Report.Kontrola.KontrolaRidicuSVK; } }

        /// <summary>
        /// MakeReport reads both of these: the database comes from AppInfo, and the data comes from
        /// Kontrola.
        /// </summary>
        public override milaBexReportParams.ReportParamType[]? RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola }; }
        }

        public override void MakeReport(milaBexReportParams reportparams) 
        {
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;

            // Without a control the method returns before loading anything, and the pages stay as
            // they were.
            if (kontrola is null)
                return;

            using (var c = info.Database.CreateCommander())
            {
                user = r9XX.LoadUser(c, kontrola);
                kontrolaRidici = bbKONTROLARIDICI.Load(c, kontrola.ID_KONTROLA);
                // The key is ReportID plus the UserInit suffix. An empty value marks the first run
                // for this control, so texts for the assigned user and the performed control are
                // set up once. The key is then stored, so later runs skip this step.
                if (kontrola.Params.GetString(ReportID + REPStr.UserInit) == string.Empty)
                {
                    r9XX.FirstInitText(info, kontrola, user, new string[] { REPStr.AssignedUser, REPStr.PerformedControl }, ref updatingUser);
                    kontrola.Params.SetString(ReportID + REPStr.UserInit, REPStr.UserInit);
                }
            }

            InitializeComponent();

            UpdateReport();
        }

        // Refresh data
        public void UpdateReport()
        {
            // Clearing first makes every call a full rebuild rather than an append.
            Pages.ClearDocument();
            if (updatingUser)
            {
                r9XX.UpdateUser(info!, ref user, ref updatingUser);
            }

            AddBlock(REPBlock.IPKontrolovanaProvozovna);
            SetValue(REPField.KontrolovanaOsoba, REPStr.BoldFont, kontrola.FRM_NAZEV + REPStr.SpaceNotUsual + kontrola.FRM_ULICE + REPStr.SpaceNotUsual + kontrola.FRM_MESTO + REPStr.SpaceNotUsual + kontrola.FRM_PSC + REPStr.SpaceNotUsual + kontrola.FRM_STAT_STR);
            rXXX.SetValue(this, kontrola, REPField.PlaceControl);
            SetValue(REPField.AddrICO, REPStr.BoldFont, kontrola.FRM_ICO);
            SetValue(REPField.DatumKontroly, REPStr.BoldFont, kontrola.CAS.ToLocalTime().ToShortDateString());
            SetValue(REPField.CasKontroly, REPStr.BoldFont, kontrola.CAS.ToLocalTime().ToShortTimeString());
         
            using (var c = info!.Database.CreateCommander())
            {
                // Numbering starts at 1, so the first driver block prints "1".
                int index = 0;
                foreach (bbKONTROLARIDICI kri in kontrolaRidici)
                {
                    var data = new bbDataIVRidic();
                    // Driver data is loaded for the record's own time window, from CAS_OD to
                    // CAS_DO.
                    data.Load(c, kri.CAS_OD, kri.CAS_DO, kri.ID_RIDICI, kontrola.ID_KONTROLA);
                    index++;
                    AddBlock(REPBlock.IPDriver);
                    SetValue(REPField.Number, REPStr.BoldFont, index.ToString());
                    SetValue(REPField.Name, REPStr.BoldFont, data.Ridic.STR_RIDIC);
                    // When the upper-cased nationality equals CzZapsaniRidicu, the birth date is
                    // followed by RODNECISLO; otherwise it is followed by STR_STAT.
                    if (data.Ridic.STATPRISL.ToUpper() == REPStr.CzZapsaniRidicu)
                        SetValue(REPField.DatumNarozeni, REPStr.BoldFont, data.Ridic.DATNAROZ.ToShortDateString() + REPStr.SpaceNotUsual + data.Ridic.RODNECISLO);
                    else
                        SetValue(REPField.DatumNarozeni, REPStr.BoldFont, data.Ridic.DATNAROZ.ToShortDateString() + REPStr.SpaceNotUsual + data.Ridic.STR_STAT);
                    SetValue(REPField.Ulice, REPStr.BoldFont, data.Ridic.ULICE);
                    // The record ID becomes the item's lock ID, so ActiveItemClicked can reload
                    // exactly this record with long.Parse(item.LockID).
                    SetValue(REPField.IPDriverTag, REPStr.ID, kri.ID_KONTROLARIDICI.ToString());
                    kri.ParamsLoad(c);
                    // Stored tag text is applied only when the record's params hold a value,
                    // whereas the appearance tag is always passed to rXXX.SetValue.
                    if (kri.Params.GetString(REPField.IPDriverTag) != string.Empty)
                        rXXX.SetValue(this, kri, REPField.IPDriverTag);
                    SetValue(REPField.ApearanceTag, REPStr.ID, kri.ID_KONTROLARIDICI.ToString());
                    kri.ParamsLoad(c);
                    rXXX.SetValue(this, kri, REPField.ApearanceTag);
                }

                AddBlock(REPBlock.IPFooter);
                SetValue(REPField.AssignedUser, REPStr.BoldFont, user!.STR_KONTROLAKONTROLAUZIVATEL);
                // Operator and Organization are filled only when REPParams holds a non-empty value
                // for them.
                if (REPParams.GetParam(REPField.Operator) != string.Empty)
                    rXXX.SetValue(this, kontrola, REPField.Operator);
                if (REPParams.GetParam(REPField.Organization) != string.Empty)
                    rXXX.SetValue(this, kontrola, REPField.Organization);
            }
        }

        public override void ActiveItemClicked(bbReportItem item, object? userParams)
        {
            if (item.Name == REPField.PlaceControl)
                rXXX.XText(this.kontrola, REPField.PlaceControl);
            if (item.Name == REPField.IPDriverTag)
            {
                using (var c = info!.Database.CreateCommander())
                {
                    // The record is fetched fresh by ID rather than taken from kontrolaRidici, and
                    // its params are loaded before editing. If no record is found, nothing is
                    // edited.
                    var kr = bbKONTROLARIDICI.LoadByID(c, long.Parse(item.LockID));
                    if (kr is not null)
                    {
                        kr.ParamsLoad(c);
                        rXXX.XTextDB(info, kr, REPField.IPDriverTag, ref refresh);
                    }
                }
            }
            if (item.Name == REPField.ApearanceTag)
            {
                using (var c = info!.Database.CreateCommander())
                {
                    var kr = bbKONTROLARIDICI.LoadByID(c, long.Parse(item.LockID));
                    if (kr is not null)
                    {
                        kr.ParamsLoad(c);
                        rXXX.XTextDB(info, kr, REPField.ApearanceTag, ref refresh);
                    }
                }
            }
            if (item.Name == REPField.Operator)
                rXXX.XText(this.kontrola, item.Name);
            if (item.Name == REPField.Organization)
                rXXX.XText(this.kontrola, item.Name);
            if (item.Name == REPField.Results)
                rXXX.XGroupResult(ReportID, kontrola);
            // The report is rebuilt after every click, including clicks on items that match none
            // of the names above.
            UpdateReport();
        }
    }
}
