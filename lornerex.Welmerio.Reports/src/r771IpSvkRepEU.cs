/*
 * Builds a report of the EU-type inspections for one user over an interval, grouped by the
 * inspected firm's state. Each listed inspection shows its firm, date, place, fine, note, vehicle
 * plates and its first driver's rule messages. DoUpdateReport loads and sorts the inspections,
 * keeps only the EU ones that are not REP_Consts.BusinessTripOrg, and evaluates driver data
 * through Aetr.Build and rXXX.PrepareErrors. An inspection is printed only when its first driver
 * has messages. When the stored full option is set, the later drivers with messages follow it.
 * ActiveItemClicked edits header texts, the interval or that option, and then it always rebuilds
 * through UpdateReport.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using System.Text;
using System.Linq;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{

    public class r771IpSvkRepEU : milaBexReport
    {
        private lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
        private long idUser = 0;
        private bbUZIVATEL user;
        /// <summary>
        /// Re-read from the stored REP_QParam value on every rebuild. It selects the header label
        /// and enables the blocks for later drivers.
        /// </summary>
        private bool bfullIP = false;
        /// <summary>
        /// All inspections loaded, before filtering. Its length is the total passed to the progress
        /// log.
        /// </summary>
        private object[] arrKontorlMain;
        private DateTime casOD = DateTime.MaxValue;
        private DateTime casDO = DateTime.MaxValue;
        private DateTime dtFrom = DateTime.MinValue;
        private DateTime dtTo = DateTime.MinValue;
        private milaBexReportParams prms = new milaBexReportParams();
        private lornerex.Welmerio.Forms.TG_WAIT waitdlg = new lornerex.Welmerio.Forms.TG_WAIT();

        /// <summary>
        /// State code of the last group header written. It is reset each rebuild, so the first
        /// printed inspection always opens a group.
        /// </summary>
        string firma = string.Empty;
        /// <summary>
        /// Sorted and filtered inspections to print. It is cleared at the start of each rebuild.
        /// </summary>
        List<bbKONTROLA> ctrloutgr = new List<bbKONTROLA>();

        public r771IpSvkRepEU()
        {
        }

        public r771IpSvkRepEU(lornerex.App.bbLng lng)
        {
            InitReport();
        }

        private void InitReport()
        {
            this.Template = bbReportItemDocument.LoadFromResource(Resources.r771_IPSVKREPEU);
            this.Template.Localize((this.GetType()));
        }

        public override string ReportID
        {
            get { return REP_Consts.REP_IPSVKRepEU; }
        }
        public override string ReportName
        {
            get { return REP_Consts.REP_IPSVKRepEU_NAME; }
        }
        public override string ReportDescription
        {
            get { return REP_Consts.REP_IPSVKRepEU_DESC; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpIP(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { (REP_Consts.WG_LDR) }; }
        }
        protected override bool LanguageEnabledCode(string language)
        {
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
                waitdlg.Hide();
            }
        }
        public void DoUpdateReport()
        {
            this.Pages.ClearDocument();
            this.bfullIP = rXXX.GetBool(appInfo, REP_Consts.REP_QParam);

            this.ctrloutgr.Clear();
            firma = string.Empty;

            this.casOD = dtFrom.ToLocalTime();
            // Both bounds are converted to local time, with no day added to the end.
            this.casDO = dtTo.ToLocalTime();

            this.AddBlock(REP_Consts.BLK_Title);
            // For an empty or reversed interval, casDO becomes midnight tomorrow and casOD one
            // month before that.
            if (this.casOD == this.casDO || this.casOD > this.casDO)
            {
                this.casDO = DateTime.Today.AddDays(1);
                this.casOD = this.casDO.AddMonths(-1);
            }

            // Sender, representative, recipient and QP texts come from stored report parameters.
            // ActiveItemClicked edits the values stored under these names.
            SetValue(REP_Consts.TB_REPOdesilatel, REP_Consts.TB_Text, REPParams.GetParam(REP_Consts.TB_REPOdesilatel));
            SetValue(REP_Consts.TB_REPZastupce, REP_Consts.TB_Text, REPParams.GetParam(REP_Consts.TB_REPZastupce));
            SetValue(REP_Consts.TB_REPPrijemce, REP_Consts.TB_Text, REPParams.GetParam(REP_Consts.TB_REPPrijemce));
            SetValue(REP_Consts.REP_QP, REP_Consts.TB_Text, REPParams.GetParam(REP_Consts.REP_QP));

            // The header label shows which mode is active: the full one or the EU-only one.
            if (bfullIP)
                SetValue(REP_Consts.REP_QParam, REP_Consts.TB_Text, REP_Consts.REP_QFullIP);
            else
                SetValue(REP_Consts.REP_QParam, REP_Consts.TB_Text, REP_Consts.REP_QIPEU);

            // TB_REPDate is written here with the interval. After BLK_TitleDateTime is added, it
            // is written again with today's date.
            SetValue(REP_Consts.TB_REPDate, REP_Consts.TB_Text, casOD.ToString(REP_Consts.DateTimeFormat) + REP_Consts.IntervalGr + casDO.ToString(REP_Consts.DateTimeFormat));

            // Current date
            AddBlock(REP_Consts.BLK_TitleDateTime);
            // DateTime.Now already has local kind, so ToLocalTime returns it unchanged.
            SetValue(REP_Consts.TB_REPDate, REP_Consts.TB_Text, System.DateTime.Now.ToLocalTime().ToShortDateString());

            using (lornerex.DBII.bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                // user
                if (idUser != 0)
                {
                    user = bbUZIVATEL.LoadByID(cmd, idUser);
                }
                else
                {
                    user = bbUZIVATEL.LoadByID(cmd, appInfo.Uzivatel.ID_UZIVATEL);
                }
                // Returns after the header blocks only, when no user is found.
                if (user == null) return; // SOFTWARE ERROR

                // Get all controls
                this.arrKontorlMain = lornerex.Welmerio.Objects.bbKONTROLA.Load(cmd, user.ID_WEBGROUP, casOD, casDO, string.Empty, 0, 0, 0, user.ID_UZIVATEL, 0);

                // Sorting by state keeps the inspections of one state next to each other. The
                // group-header check on firma depends on this: unsorted, a state could get several
                // headers.
                bbPropertyComparer ctrlcomp = new bbPropertyComparer();
                // Sort controls with common
                ctrlcomp.Add(REP_Consts.BBC_cFrmStat, true); // ascending
                foreach (bbKONTROLA ctrl in ctrlcomp.SortArray(this.arrKontorlMain))
                {
                    // Keeps only the REP_Consts.bbKONTROLA_EU type and drops inspections whose
                    // state is REP_Consts.BusinessTripOrg.
                    if (ctrl.TYP == REP_Consts.bbKONTROLA_EU && ctrl.FRM_STAT != REP_Consts.BusinessTripOrg)
                        this.ctrloutgr.Add(ctrl);
                }

                int i = 0;
                foreach (bbKONTROLA data in this.ctrloutgr)
                {
                    this.waitdlg.Log(data.CAS.ToLocalTime().ToString(), 0, arrKontorlMain.Length, i++);

                    // Plate text for this inspection, rebuilt below when the inspection is shown.
                    var spz = new StringBuilder();

                    bbKONTROLARIDICI[] arr = bbKONTROLARIDICI.Load(cmd, data.ID_KONTROLA);
                    bbKONTROLAVOZIDLA[] vnbr = bbKONTROLAVOZIDLA.Load(cmd, data.ID_KONTROLA);

                    // ordery
                    ctrlcomp.Clear();
                    // The comparer is reused. Clear drops the state key, so drivers are ordered by
                    // CAS_OD alone, and its flag is the opposite of the state sort's.
                    ctrlcomp.Add(REP_Consts.BBC_cCAS_OD, false);

                    // Get messages of each driver
                    var sorted = ctrlcomp.SortArray(arr);
                    // An inspection with no drivers adds nothing to the report.
                    if (sorted.Count() != 0)
                    {
                        bool bShown = false;
                        if (sorted.Count() >= 1) // prvni kontrola povinna
                        {
                            // Loads the first sorted driver's data for that driver's CAS_OD to
                            // CAS_DO window. Build then evaluates it, and PrepareErrors takes the
                            // messages together with that window.
                            bbDataIVRidic data_iv_ridic = new bbDataIVRidic();
                            data_iv_ridic.Load(
                                cmd,
                                ((sorted[0] as bbKONTROLARIDICI).CAS_OD),
                                ((sorted[0] as bbKONTROLARIDICI).CAS_DO),
                                ((sorted[0] as bbKONTROLARIDICI).ID_RIDICI),
                                ((sorted[0] as bbKONTROLARIDICI).ID_KONTROLA)
                            );
                            data_iv_ridic.Aetr.Build();
                            AetrMessages msgs = rXXX.PrepareErrors(data_iv_ridic.Aetr.Messages, data_iv_ridic.CAS_OD, data_iv_ridic.CAS_DO);
                            // When the first driver has no messages, the inspection is not
                            // printed. bShown stays false, so its later drivers are skipped as
                            // well.
                            if (msgs.Count > 0)
                            {
                                // A group header is written only when the state changes. For
                                // sorted states A, A, B it writes header A, two rows, then header
                                // B. If the first A inspection had no messages, header A comes
                                // with the next A inspection that does.
                                if (data.FRM_STAT != this.firma)
                                {
                                    this.firma = data.FRM_STAT;
                                    AddBlock(REP_Consts.BLK_TitleOrg);
                                    SetValue(REP_Consts.TB_Business, REP_Consts.TB_Text, data.FRM_STAT_STR);
                                    // The group header shows the interval as short dates. The
                                    // title block uses DateTimeFormat instead.
                                    SetValue(REP_Consts.TB_REPDate, REP_Consts.TB_Text, casOD.ToShortDateString() + REP_Consts.IntervalGr + casDO.ToShortDateString());
                                    AddBlock(REP_Consts.BLK_TitleLines);
                                }
                                bShown = true;
                                AddBlock(REP_Consts.BLK_ControlIP);
                                // The firm's name, street, city and postcode are joined with
                                // TabVal.
                                SetValue(REP_Consts.RLDR_Kontrola_Firma, REP_Consts.TB_Text, data.FRM_NAZEV + REP_Consts.TabVal + data.FRM_ULICE + REP_Consts.TabVal + data.FRM_MESTO + REP_Consts.TabVal + data.FRM_PSC);
                                SetValue(REP_Consts.RLDR_KontrolaDatum, REP_Consts.TB_Text, data.CAS.ToLocalTime().ToShortDateString());

                                SetValue(REP_Consts.RLDR_Kontrolovano, REP_Consts.TB_Text, data.MISTO_KONTROLY);

                                SetValue(REP_Consts.RLDR_Pokuta, REP_Consts.TB_Text, data.POKUTA.ToString());
                                SetValue(REP_Consts.RLDR_Kontrola_Poznamka, REP_Consts.TB_Text, data.POZNAMKA);
                                SetValue(REP_Consts.RLDR_Kontrola_Ridic, REP_Consts.TB_Text, (sorted[0] as bbKONTROLARIDICI).STR_RIDIC);
                                SetValue(REP_Consts.RLDR_Kontrola_ChybyRidic, REP_Consts.TB_Text, rXXX.AetrMsgsToString(msgs));
                                // Plate rules: no vehicles give empty text, and a single vehicle
                                // gives its SPZ whatever its tachograph. With several vehicles,
                                // only those whose TACHOGRAF is not TAC_Papir are joined with
                                // TabVal. For example, X (other), Y (TAC_Papir), Z (other) gives
                                // X, TabVal, Z.
                                if (vnbr.Count() == 0)
                                {
                                    spz.Clear();
                                }
                                else if (vnbr.Count() == 1)
                                {
                                    spz.Clear();
                                    spz.Append(vnbr[0].SPZ);
                                }
                                else
                                {
                                    // VOZIDLA
                                    foreach (var veh in vnbr)
                                    {
                                        if (veh.TACHOGRAF != REP_Consts.TAC_Papir) // pouze VTR 
                                        {
                                            if (spz.Length == 0)
                                            {
                                                spz.Append(veh.SPZ);
                                            }
                                            else
                                            {
                                                spz.Append(REP_Consts.TabVal + veh.SPZ);
                                            }
                                        }
                                    }
                                }

                                // If every vehicle of a multi-vehicle inspection is TAC_Papir, the
                                // plate text is empty.
                                SetValue(REP_Consts.RLDR_Vozidlo, REP_Consts.TB_Text, spz.ToString());
                            }
                        }
                        // Podrobny report
                        if (sorted.Count() > 1 && this.bfullIP && bShown)
                        {
                            // Starts at index 1 because the first driver was handled above. This
                            // runs only in full mode and when the inspection was printed.
                            for (int i_ridic = 1; i_ridic < sorted.Count(); i_ridic++)
                            {
                                bbDataIVRidic data_iv_ridic = new bbDataIVRidic();
                                data_iv_ridic.Load(
                                    cmd,
                                    ((sorted[i_ridic] as bbKONTROLARIDICI).CAS_OD),
                                    ((sorted[i_ridic] as bbKONTROLARIDICI).CAS_DO),
                                    ((sorted[i_ridic] as bbKONTROLARIDICI).ID_RIDICI),
                                    ((sorted[i_ridic] as bbKONTROLARIDICI).ID_KONTROLA)
                                );
                                data_iv_ridic.Aetr.Build();
                                AetrMessages msgs = rXXX.PrepareErrors(data_iv_ridic.Aetr.Messages, data_iv_ridic.CAS_OD, data_iv_ridic.CAS_DO);
                                // A later driver without messages gets no block, so only drivers
                                // with messages are listed under the inspection.
                                if (msgs.Count > 0)
                                {
                                    // If we have errors
                                    AddBlock(REP_Consts.BLK_ControlIPDrivers);
                                    SetValue(REP_Consts.RLDR_Kontrola_Ridic, REP_Consts.TB_Text, (sorted[i_ridic] as bbKONTROLARIDICI).STR_RIDIC);
                                    // write message
                                    SetValue(REP_Consts.RLDR_Kontrola_ChybyRidic, REP_Consts.TB_Text, rXXX.AetrMsgsToString(msgs));
                                }
                            }
                        }
                    }
                }
                return;
            }
        }
        public override System.Drawing.Image GetImage(string name)
        {
            switch (name)
            {
                case REP_Consts.TB_Logo:
                    // Only TB_Logo has an image. Any other name returns null.
                    return Resources.reportEU_LOGO;
            }
            return null;
        }

        /*
         * Handling the controls event
         */
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Header texts are edited through ReportHelper.EditTextParam under the clicked item's
            // name. Each rebuild reads them back with REPParams.GetParam.
            if (item.Name == REP_Consts.TB_REPOdesilatel)
                ReportHelper.EditTextParam(this.appInfo, item.Name);

            if (item.Name == REP_Consts.TB_REPZastupce)
                ReportHelper.EditTextParam(this.appInfo, item.Name);

            if (item.Name == REP_Consts.TB_REPPrijemce)
                ReportHelper.EditTextParam(this.appInfo, item.Name);

            if (item.Name == REP_Consts.REP_QP)
                ReportHelper.EditTextParam(this.appInfo, item.Name);

            // Clicking the date opens the interval dialog. dtFrom and dtTo change only on OK.
            if (item.Name == REP_Consts.TB_REPDate)
            {
                // Params for main interval
                frmREPSelect dlg = new frmREPSelect(this.appInfo, prms, new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.Interval });
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.dtFrom = dlg.CASOD;
                    this.dtTo = dlg.CASDO;
                }
            }

            // QParams
            if (item.Name == REP_Consts.REP_QParam)
                rXXX.XCheck(this.appInfo, item.Name);

            // Refresh raises the refresh event, and the report is rebuilt below as well.
            if (item.Name == REP_Consts.RLDR_Refresh)
                this.DoReportEvent(REP_Consts.Event_Refresh, null);

            // Every click ends in a full rebuild, which re-reads the option and the stored texts.
            this.UpdateReport();
        }
    }
}
