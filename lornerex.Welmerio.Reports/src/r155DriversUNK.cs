/*
 * Builds a per-driver report of unknown activity within a date interval, optionally limited to one
 * firm. MakeReport copies the parameters and reloads the template, then calls UpdateReport, which
 * runs DoUpdateReport and hides the wait window afterwards. For each driver, DoUpdateReport sums
 * the unknown-time intervals of at least one minute. It splits them into those with no matching
 * document and those with one, and keeps the longest unmatched interval. ActiveItemClicked handles
 * clicks on report items: it opens a detail preview for a driver or rebuilds the report.
 */
using lornerex.Calc;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public partial class r155DriversUNK : milaBexReport
    {

        bbDBAppInfo AppInfo;
        /// <summary>
        /// Progress window shared by UpdateReport and DoUpdateReport; the rebuild enables
        /// cancelling on it and polls STORNO once per driver.
        /// </summary>
        TG_WAIT WAIT = new TG_WAIT();
        DateTime OD_DATUMU = DateTime.Today;
        DateTime DO_DATUMU = DateTime.Today;
        /// <summary>
        /// Zero means no firm filter: every driver is listed and no firm lookup is done.
        /// </summary>
        long ID_FIRMY = 0;
        bbFIRMA F;
        /// <summary>
        /// Set after a refresh click so the trailing check in ActiveItemClicked skips one extra
        /// rebuild; that check then clears it.
        /// </summary>
        bool saved = false;
        bool simulation = false;


        #region Public

        public r155DriversUNK() : base() { }

        public r155DriversUNK(lornerex.App.bbLng lng) : base()
        {
            INIT();
        }

        private void INIT()
        {
            // The template path is the templates directory plus Rname plus ".xml"; blocks added
            // later come from this template, so it must be loaded first.
            this.Template = bbReportItemDocument.LoadFromFile(milaBexReportConsts.TEMPLATES_DIRECTORY + Rname + ".xml");
            this.Template.Localize(this.GetType(), null);
        }

        public override string ReportID => RepID;

        public override string ReportName => REPLNG.r155DriversUNK;

        public override string ReportDescription => REPLNG.GRP_AllDrivers;

        public override milaBexReportGroupInfo ReportGroup => new grpDrivers();
        public override string[] WorkGroups => new string[] { IMGgrp_Drivers, IMGgrp_RBList };


        public override System.Drawing.Image ReportIcon => Properties.Resources.Image_reB;

        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Firma };


        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.AppInfo = reportparams.Info;
            this.OD_DATUMU = reportparams.CAS_OD;
            this.DO_DATUMU = reportparams.CAS_DO;
            this.ID_FIRMY = reportparams.ID_FIRMY;
            // Reloading here gives each MakeReport call a fresh template after the fields above
            // are set.
            INIT();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // The finally block hides the wait window even when DoUpdateReport returns early on
            // cancel or a missing firm, or throws.
            try
            {
                DoUpdateReport();
            }
            finally { WAIT.Hide(); }
        }

        public void DoUpdateReport()
        {
            WAIT.StornoEnable();
            this.Pages.ClearDocument();
            // Read once per rebuild; it decides whether the simulation block is added below.
            simulation = bbStorage.INSIMULATION;

            using (bbDBCommander comm = AppInfo.Database.CreateCommander())
            {
                if (this.ID_FIRMY != 0)
                {
                    F = bbFIRMA.LoadByID(comm, ID_FIRMY);
                    // An unknown firm ID shows a message and stops. The pages were already
                    // cleared, so the report stays empty.
                    if (F == null)
                    {
                        MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm, MessageBoxButtons.OK);
                        return;
                    }
                }
                //======  Reporter
                this.AddBlock(bmName);

                //Hlavička
                rXXX.HeadService(this, AppInfo, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
                this.SetValue(bmCaption, bmString, AppInfo.Uzivatel.STR_UZIVATEL);
                Fmt.SetReportInterval(this, OD_DATUMU, DO_DATUMU);
                rXXX.SetValue(this, AppInfo, ReportID + UsePREITEMS);


                if (simulation) { this.AddBlock(REPLNG.xSIMU);}


                //Patièka
                rXXX.FootService(this, AppInfo);

                //Bloky NPROST
                this.AddBlock(OneDriverItemName);

                //Data
                object[] R = bbRIDIC.Load(comm, AppInfo, false);
                // Drivers are sorted by STR_RIDIC before filtering, which fixes the row order of
                // the report.
                R = new lornerex.Libs.Utils.bbPropertyComparer(nameof(bbRIDIC.STR_RIDIC), true).SortArray(R);

                int ridic = 0;
                List<bbRIDIC> RIDICI = rXXX.DriverCountbyFirm(R, ID_FIRMY);

                foreach (bbRIDIC ri in RIDICI)
                {
                    // The firm is checked again here, so drivers of other firms are skipped when a
                    // firm is set.
                    if (ID_FIRMY == 0 || ID_FIRMY == ri.ID_FIRMY)
                    {
                        // The counter only advances for drivers that pass the filter, against a
                        // total of RIDICI.Count.
                        WAIT.Log(ri.STR_RIDIC, 0, RIDICI.Count, ++ridic);
                        // Cancelling returns at once and leaves the rows built so far in the
                        // report.
                        if (WAIT.STORNO) { return; }
                        GC.Collect();

                        double cumulTime1 = 0;
                        int cumulQty1 = 0;
                        double cumulTime2 = 0;
                        int cumulQty2 = 0;
                        // The pair of MinValue times marks "no unmatched interval yet"; the check
                        // before output tests for exactly this pair.
                        NormInterval r34interval = new NormInterval(DateTime.MinValue, DateTime.MinValue);

                        bbDataIVRidic drIV = new bbDataIVRidic();
                        drIV = rXXX.GetDriverDataIV(AppInfo, OD_DATUMU, DO_DATUMU, ri.ID_RIDICI);

                        // R is reused to hold this driver's documents for the same interval.
                        R = bbDOKLAD.Load(comm, AppInfo, OD_DATUMU, DO_DATUMU, ri.ID_RIDICI, String.Empty, 0L, 0);
                        object[] DOKLAD = R;

                        foreach (bbDataInterval<DateTime, string> ou in drIV.DobaNeznamaBezDokladu.Items)
                        {
                            // Any overlap with the report range is enough, and the whole interval
                            // length is counted. For example, 23:30 to 00:30 with the range
                            // starting at 00:00 still adds 60 minutes.
                            if ((ou.End >= OD_DATUMU) && (ou.Begin <= DO_DATUMU))
                            {
                                // Intervals shorter than one minute are ignored in both totals.
                                if ((ou.End - ou.Begin).TotalMinutes >= 1)
                                {
                                    // No document found for the interval means it stays unknown
                                    // and goes into the first totals; otherwise it is counted as
                                    // known.
                                    if (bbUNKact.FindD(ou, DOKLAD) == null)
                                    {
                                        cumulTime1 += (ou.End - ou.Begin).TotalMinutes;
                                        cumulQty1++;
                                        // The strict comparison keeps the earlier of two equally
                                        // long intervals as the longest.
                                        if ((ou.End - ou.Begin).TotalMinutes > r34interval.MinuteLength)
                                        {
                                            r34interval.CAS_OD = ou.Begin;
                                            r34interval.CAS_DO = ou.End;
                                        }
                                    }
                                    else
                                    {
                                        cumulTime2 += (ou.End - ou.Begin).TotalMinutes;
                                        cumulQty2++;
                                    }
                                }
                            }
                        }

                        // A row is written when the driver has unmatched time or when the
                        // UsePREITEMS parameter is an empty string; otherwise drivers without
                        // unmatched time are left out.
                        if ((cumulQty1 > 0) || (REPParams.GetParam(ReportID + UsePREITEMS) == String.Empty))
                        {
                            this.AddBlock(OneDriverItemName);
                            this.SetValue(OneDriverItemName, bmString, ri.STR_RIDIC);
                            this.SetValue(bmSource, bmString, Fmt.DateTimeToDdHhMmString(cumulTime1));
                            this.SetValue(bmValue, bmString, cumulQty1.ToString());

                            // When no unmatched interval was kept, the range and duration cells
                            // are blanked.
                            if ((r34interval.CAS_OD == DateTime.MinValue) && (r34interval.CAS_DO == DateTime.MinValue))
                            {
                                this.SetValue(bmAlias, bmString, bmBlank);
                                this.SetValue(LastItemName, bmString, bmBlank);
                            }
                            else
                            {
                                this.SetValue(bmAlias, bmString, r34interval.CAS_OD.ToString() + bmFrom + r34interval.CAS_DO.ToString());
                                this.SetValue(LastItemName, bmString, Fmt.DateTimeToDayHHodMinString(r34interval.CAS_DO - r34interval.CAS_OD));
                            }

                            this.SetValue(milaBexReportConsts.NameSpac + bmExpex, bmIndex, ri.ID_RIDICI.ToString());
                            // The drill-down item is disabled when there are no unmatched
                            // intervals to show.
                            if (cumulQty1 == 0) { this.SetValue(milaBexReportConsts.NameSpac + bmExpex, bmEnabled, false);  }    

                            if (cumulTime2 > 0)
                            {
                                // Known time is shown as count, GrKn, formatted duration and
                                // GrTim. For example, 2 intervals of 45 minutes give "2", GrKn,
                                // the text for 90 minutes, then GrTim.
                                this.SetValue(OneDriverItemKnown, bmString, cumulQty2.ToString() + GrKn + Fmt.DateTimeToDayHHodMinString(cumulTime2) + GrTim);
                            }
                            else
                            {
                                this.SetValue(OneDriverItemKnown, bmString, PTB);
                            }
                        }
                    }
                }

                //======  Konec Reporter
            }
        }

        public override System.Drawing.Image GetImage(string name)
        {
            // Only the RIDIC_IMG name returns an image; every other name gives null.
            if (name == RIDIC_IMG) { return Properties.Resources.Image_reB;}
            return null;
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == OtherParamName)
            { rXXX.XText(AppInfo, item.Name); }
            if (item.Name == PrefixName)
            { rXXX.XCheck(AppInfo, item.Name); }
            if (item.Name == milaBexReportConsts.NameSpac + bmExpex)
            {
                // A zero driver ID shows an information message instead of the preview.
                if (Convert.ToInt64(item.LockID) != 0)
                {
                    // Opens the unknown-activity detail for this driver and the same interval in a
                    // modal preview, disposed when it closes.
                    using (frmbbReportPreview prew = new frmbbReportPreview(new r034UNKAct(AppInfo, OD_DATUMU, DO_DATUMU, Convert.ToInt64(item.LockID)), bbStorage.TemporaryCSVFile)) { prew.ShowDialog(); }
                }
                else
                {
                    TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.iddrivererr, r100DokladLNG.OK, null);
                }
            }

            if (item.Name == ResfreshSourceName)
            {
                // Saves the prefix setting, rebuilds, then sets saved so the check at the end of
                // this method does not rebuild a second time.
                rXXX.XSet(AppInfo, new string[]{ PrefixName }, ref saved);
                UpdateReport();
                saved = true;
            }

            if (item.Name == UsePREITEMS) { UpdateReport(); }

            // Outside simulation, a click rebuilds the report unless saved was just set; in that
            // case the flag is cleared instead.
            if (!bbStorage.INSIMULATION) { if (!saved) { UpdateReport(); } else { saved = false; } }
        }
        #endregion

    }
}
