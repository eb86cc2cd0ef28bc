/*
 * Builds a report of the inspections loaded for one user over a date interval. Each inspection
 * gets one row showing its driver-day count, offence count, fine and a numeric parameter, and a
 * footer block shows the totals. MakeReport stores the inputs, reloads the template and calls
 * UpdateReport, which runs DoUpdateReport and then hides the wait dialog. DoUpdateReport clears
 * the document and rebuilds it from the fields dtFrom, dtTo and idUser. ActiveItemClicked can
 * change those fields or a stored value, and then it always calls UpdateReport so the document is
 * redrawn.
 */
using System;
using System.Windows.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;
using lornerex.DBII;
using lornerex.Libs.Utils;

namespace lornerex.Welmerio.Reports
{
    public class r770IpSvkChecks : milaBexReport
    {
        private bbDBAppInfo appInfo;
        private long idUser = 0;
        private bbUZIVATEL user;
        /// <summary>
        /// Local-time bounds used for the query and the printed interval. DoUpdateReport recomputes
        /// them from dtFrom and dtTo on every rebuild, so the MaxValue start values are never used.
        /// </summary>
        private DateTime casOD = DateTime.MaxValue;
        private DateTime casDO = DateTime.MaxValue;
        /// <summary>
        /// Interval as received from MakeReport or from the interval dialog. Each rebuild converts
        /// it again.
        /// </summary>
        private DateTime dtFrom = DateTime.MinValue;
        private DateTime dtTo = DateTime.MinValue;
        private milaBexReportParams prms = new milaBexReportParams();
        private lornerex.Welmerio.Forms.TG_WAIT waitdlg = new lornerex.Welmerio.Forms.TG_WAIT();
        /// <summary>
        /// Inspections loaded by the latest rebuild. Its length is the total passed to the wait
        /// dialog's progress log.
        /// </summary>
        private object[] arrKontorlMain;
        /// <summary>
        /// Passed by reference to rXXX.XNumDB when an inspection's numeric parameter is edited.
        /// Only that call reads or changes it here.
        /// </summary>
        private bool inUpdate = false;

        public r770IpSvkChecks()
        {
        }

        public r770IpSvkChecks(lornerex.App.bbLng lng)
        {
            InitReport();
        }

        private void InitReport()
        {
            this.Template = bbReportItemDocument.LoadFromResource(Resources.r770IPSVK);
            this.Template.Localize((this.GetType()));
        }

        public override string ReportID
        {
            get { return REP_Consts.REP_IPSVKControllChecks; }
        }
        public override string ReportName
        {
            get { return REP_Consts.REP_IPSVKControllChecks_NAME; }
        }
        public override string ReportDescription
        {
            get { return REP_Consts.REP_IPSVKControllChecks_DESC; }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }
        public override string[] WorkGroups
        {
            get { return new string[] { (REP_Consts.WG_LDR) }; }
        }
        protected override bool LanguageEnabledCode(string language)
        {
            // The report is enabled only for the language code REP_Consts.LNG_CZ.
            return language == REP_Consts.LNG_CZ;
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Resources.reportE; }
        }
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads the values behind these three types: Info, CAS_OD and CAS_DO,
                // and ID_USER.
                return new milaBexReportParams.ReportParamType[] {
                 milaBexReportParams.ReportParamType.AppInfo,
                 milaBexReportParams.ReportParamType.Interval,
                 milaBexReportParams.ReportParamType.User
                 };
            }
        }
        public override void MakeReport(milaBexReportParams reportParams)
        {
            appInfo = reportParams.Info;
            dtFrom = reportParams.CAS_OD;
            dtTo = reportParams.CAS_DO;
            idUser = reportParams.ID_USER;
            // Reloads the template, so each MakeReport starts from a fresh template.
            InitReport();
            UpdateReport();
        }

        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();
            }
            finally
            {
                // Runs even when DoUpdateReport throws, so the wait dialog does not stay on
                // screen.
                waitdlg.Hide();
            }
        }
        public void DoUpdateReport()
        {

            // Counts processed inspections. The post-increment inside the Log call runs before the
            // row number is written, so the first row shows 1, the second 2, and so on.
            int i = 0;
            // std
            int std = 0;
            // Running totals for the footer. stdPC sums the per-inspection parameter, std sums
            // driver days, sum sums offences and pok sums fines.
            double stdPC = 0;
            // sum
            int sum = 0;
            int pre = 0;
            double pok = 0;
            // cas
            int i_cas = 0;
            // PC
            double icPC = 0;


            // The rebuild appends blocks, so the previous document is cleared first.
            this.Pages.ClearDocument();
            this.casOD = dtFrom.ToLocalTime();
            // The end is moved forward one day. If dtTo falls at midnight of a day D, the query
            // runs up to midnight starting day D+1, so day D is covered in full.
            this.casDO = dtTo.AddDays(1).ToLocalTime();

            this.AddBlock(REP_Consts.BLK_Title);
            // Covers an empty or reversed interval (casOD >= casDO). It falls back to today: casDO
            // becomes midnight tomorrow and casOD midnight today.
            if (this.casOD == this.casDO || this.casOD > this.casDO)
            {
                this.casDO = DateTime.Today.AddDays(1);
                this.casOD = this.casDO.AddDays(-1);
            }


            using (bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                // An idUser of 0 selects the user logged in through appInfo.
                if (idUser != 0)
                {
                    user = bbUZIVATEL.LoadByID(cmd, idUser);
                }
                else
                {
                    user = bbUZIVATEL.LoadByID(cmd, appInfo.Uzivatel.ID_UZIVATEL);
                }
                // Returns after only the title block. No footer or end block is added in this
                // case.
                if (user == null) return; // SOFTWARE ERROR

                this.SetValue(REP_Consts.RLDR_Firma, REP_Consts.TB_Text, user.STR_UZIVATEL);
                // The printed end is casDO, which is already one day past the chosen end day.
                this.SetValue(REP_Consts.RLDR_Interval, REP_Consts.TB_Text, casOD.ToString(REP_Consts.DateTimeFormat) + REP_Consts.IntervalGr + casDO.ToString(REP_Consts.DateTimeFormat));
                // filters
                if (REPParams.GetParam(REP_Consts.RLDR_FFirma) != string.Empty)
                    rXXX.SetValue(this, appInfo, REP_Consts.RLDR_FFirma);
                rXXX.SetValue(this, appInfo, REP_Consts.RLDR_FControlStat);
                rXXX.SetValue(this, appInfo, REP_Consts.RLDR_FICO);
                rXXX.SetValueDateShort(this, appInfo, REP_Consts.RLDR_DO);
                if (REPParams.GetParam(REP_Consts.RLDR_FUser) != string.Empty)
                    rXXX.SetValue(this, appInfo, REP_Consts.RLDR_FUser);
                if (REPParams.GetParam(REP_Consts.RLDR_FStredisko) != string.Empty)
                    rXXX.SetValue(this, appInfo, REP_Consts.RLDR_FStredisko);

                rXXX.FootService(this, appInfo);

                // Loads inspections for the user's web group, user id and centre within casOD to
                // casDO. The other arguments are empty or zero.
                this.arrKontorlMain = lornerex.Welmerio.Objects.bbKONTROLA.Load(cmd, user.ID_WEBGROUP, casOD, casDO, string.Empty, 0, 0, 0, user.ID_UZIVATEL, user.ID_STREDISKA);
                i = 0;


                AddBlock(REP_Consts.BLK_TitleLines);

                foreach (bbKONTROLA data in this.arrKontorlMain)
                {
                    this.waitdlg.Log(data.CAS.ToLocalTime().ToString(), 0, arrKontorlMain.Length, i++);
                    // Per-inspection values are reset, so nothing carries over from the previous
                    // row.
                    i_cas = 0;
                    icPC = 0;
                    AddBlock(REP_Consts.BLK_Control);

                    bbKONTROLARIDICI[] arr = bbKONTROLARIDICI.Load(cmd, data.ID_KONTROLA);
                    data.ParamsLoad(cmd);
                    // The numeric parameter is read from the inspection's parameters, which must
                    // be loaded by ParamsLoad first.
                    icPC = data.Params.GetDouble(REP_Consts.BBC_Sirius);
                    pre = data.PRESTUPKU;

                    // i_cas is the sum of ZKONTROL_DNU over the inspection's drivers. For example,
                    // drivers with 3 and 5 days give 8.
                    foreach (bbKONTROLARIDICI ridic in arr)
                    {
                        bbDataIVRidic d = new bbDataIVRidic();
                        d.Load(cmd, ridic.CAS_OD, ridic.CAS_DO, ridic.ID_RIDICI, ridic.ID_KONTROLA);
                        // Pocitadlo casu kontrol
                        i_cas += ridic.ZKONTROL_DNU;
                    }
                    // Adds this inspection's values to the footer totals.
                    std += i_cas;
                    sum += pre;
                    pok += data.POKUTA;
                    stdPC += icPC;

                    // Stores the inspection ID in the row. ActiveItemClicked parses LockID of a
                    // clicked RLDR_Kontrola item as that ID to reload the inspection.
                    SetValue(REP_Consts.RLDR_Kontrola, REP_Consts.TB_ID, data.ID_KONTROLA.ToString());
                    SetValue(REP_Consts.RLDR_Kontrola, REP_Consts.TB_Text, icPC.ToString());
                    SetValue(REP_Consts.RLDR_Kontrola_Cislo, REP_Consts.TB_Text, i.ToString());

                    SetValue(REP_Consts.RLDR_Kontrola_Firma, REP_Consts.TB_Text, data.STR_FIRMA);
                    SetValue(REP_Consts.RLDR_Kontrola_ICO, REP_Consts.TB_Text, data.FRM_ICO_NOGUID);
                    SetValue(REP_Consts.RLDR_Kontrola_Stat, REP_Consts.TB_Text, data.FRM_STAT);

                    SetValue(REP_Consts.RLDR_Kontrola_Cas, REP_Consts.TB_Text, i_cas.ToString());
                    SetValue(REP_Consts.RLDR_Kontrola_Prestupku, REP_Consts.TB_Text, pre.ToString());
                    SetValue(REP_Consts.RLDR_Kontrola_Pokuta, REP_Consts.TB_Text, data.POKUTA.ToString());

                }

                // The footer is written once after the loop. When no inspections are loaded, every
                // total is printed as 0.
                AddBlock(REP_Consts.BLK_ControlFooter);
                SetValue(REP_Consts.RLDR_Kontrola_Cas, REP_Consts.TB_Text, std.ToString());
                SetValue(REP_Consts.RLDR_Kontrola_Prestupku, REP_Consts.TB_Text, sum.ToString());
                SetValue(REP_Consts.RLDR_Kontrola_Pokuta, REP_Consts.TB_Text, pok.ToString());
                SetValue(REP_Consts.RLDR_Kontrola_PC_SUM, REP_Consts.TB_Text, stdPC.ToString());
            }

            // The end block and its filters are added after the database block, and only when a
            // user was found.
            AddBlock(REP_Consts.RLDR_End);
            // filters
            rXXX.SetValue(this, appInfo, REP_Consts.RLDR_EUser);
            rXXX.SetValue(this, appInfo, REP_Consts.RLDR_EStredisko);
            rXXX.SetValue(this, appInfo, REP_Consts.RLDR_EICO);
            rXXX.SetValue(this, appInfo, REP_Consts.RLDR_EFirma);
            rXXX.SetValue(this, appInfo, REP_Consts.RLDR_EStat);
        }


        public override System.Drawing.Image GetImage(string name)
        {
            switch (name)
            {
                case REP_Consts.TB_Logo:
                    // Only TB_Logo has an image. Any other name returns null.
                    return Resources.reportE_LOGO;
            }
            return null;
        }

        /// <summary>
        /// Shows a numeric dialog seeded with oldvalue. On OK it assigns the dialog's TIMESPAN to
        /// the inspection's CAS_NA_KONTROLU.
        /// </summary>
        public void XNumeric(double oldvalue, bbKONTROLA check)
        {
            using (frmReportNumeric num = new frmReportNumeric(oldvalue, 0.5, REP_Consts.RLDR_Kontrola))
            {
                if (num.ShowDialog() == DialogResult.OK)
                {
                    check.CAS_NA_KONTROLU = num.TIMESPAN;
                }
            }
        }
        /*
          * Handling the controls event
          */
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Each filter item opens rXXX's text editor for the stored value under its own name.
            // RLDR_DO uses the date editor instead.
            if (item.Name == REP_Consts.RLDR_FFirma)
                rXXX.XText(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_FControlStat)
                rXXX.XText(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_FICO)
                rXXX.XText(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_DO)
                rXXX.XDate(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_FUser)
                rXXX.XText(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_FStredisko)
                rXXX.XText(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_EFirma)
                rXXX.XText(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_EStat)
                rXXX.XText(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_EICO)
                rXXX.XText(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_EUser)
                rXXX.XText(this.appInfo, item.Name);

            if (item.Name == REP_Consts.RLDR_EStredisko)
                rXXX.XText(this.appInfo, item.Name);

            // Specification
            if (item.Name == REP_Consts.RLDR_Kontrola)
            {
                using (bbDBCommander cmd = appInfo.Database.CreateCommander())
                {
                    // long.Parse throws when LockID is not a number.
                    bbKONTROLA k = bbKONTROLA.LoadByID(cmd, long.Parse(item.LockID));
                    // An inspection that no longer loads is skipped silently.
                    if (k != null)
                    {
                        // Parameters are loaded before XNumDB edits BBC_Sirius, so the editor
                        // works on current values.
                        k.ParamsLoad(cmd);
                        rXXX.XNumDB(this.appInfo, k, REP_Consts.BBC_Sirius, 0.5, ref this.inUpdate);
                    }
                }
            }
            if (item.Name == REP_Consts.RLDR_Interval)
            {
                // Params for main interval
                frmREPSelect dlg = new frmREPSelect(this.appInfo, prms, new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.Interval });
                // The interval changes only on OK. Cancel keeps dtFrom and dtTo, and the rebuild
                // below still runs.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.dtFrom = dlg.CASOD;
                    this.dtTo = dlg.CASDO;
                }
            }
            // Refresh raises the refresh event, and the report is rebuilt below as well.
            if (item.Name == REP_Consts.RLDR_Refresh)
                this.DoReportEvent(REP_Consts.Event_Refresh, null);

            // Every click ends in a full rebuild, including clicks on items that none of the
            // checks above match.
            this.UpdateReport();
        }
    }
}
