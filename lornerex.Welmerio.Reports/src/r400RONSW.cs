/*
 * Builds a list of activity items for all drivers, or only those of one company, within a date
 * span. MakeReport stores the parameters and calls UpdateReport. UpdateReport runs DoUpdateReport
 * inside try/finally so that the wait window w is hidden even when building stops early or throws.
 * DoUpdateReport loads and sorts the drivers. For each driver it reads the data, splits the span
 * into norm intervals, evaluates each interval and writes one block per item whose local time
 * falls inside the span. The wait window shows progress per driver and lets the user cancel
 * between drivers.
 */
using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r400RONSW : milaBexReport
    {
        private bbDBAppInfo info;
        /// <summary>
        /// Zero means no company filter: every driver is processed and no company record is loaded.
        /// </summary>
        private long idfirmy = 0;
        private bbFIRMA objFirma;
        private TG_WAIT w = new TG_WAIT();
        private DateTime datum_od = DateTime.Today;
        private DateTime datum_do = DateTime.Today;

        public r400RONSW()
        {
        }

        public r400RONSW(bbLng lng)
        {
            CreateTemplate();
        }

        private void CreateTemplate()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Reports.Properties.Resources.r400);
            Template.Localize(GetType());

        }

        public override string ReportID
        {
            get { return tagRepStat_x400.ReportID; }
        }

        public override string ReportName
        {
            get { return tagRepStat_x400.ReportName; }
        }

        public override string ReportDescription
        {
            get { return REPLNG.GRP_Exportdat; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExport(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { WORKGROUP.CARDDRIVER_LOCAL }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return lornerex.Welmerio.Reports.Properties.Resources.Report; }
        }



        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Firma}; }
        }
        
        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();
            }
            finally
            {
                // Hiding in finally also covers the early returns for a missing company or a
                // cancel, as well as exceptions.
                w.Hide();
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            datum_od = reportparams.CAS_OD;
            datum_do = reportparams.CAS_DO;
            idfirmy = reportparams.ID_FIRMY;
            CreateTemplate();
            UpdateReport();
        }

        public void DoUpdateReport()
        {
            w.StornoEnable();
            this.Pages.ClearDocument();

            using (lornerex.DBII.bbDBCommander cmd = info.Database.CreateCommander())
            {
                // A company ID that finds no record shows a message and stops before any block is
                // added, which leaves the cleared document empty.
                if (idfirmy != 0)
                {
                    objFirma = bbFIRMA.LoadByID(cmd, idfirmy);
                    if (objFirma == null)
                    {
                        System.Windows.Forms.MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm, System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                }
                object[] arrObj;

                this.AddBlock(tagRepStat_x400.PAGE);
                rXXX.HeadService(this, info,lornerex.Libs.License.LicenseInfo.MULTILICENSE);
                this.SetValue(tagRepStat_x400.LBLUser, tagRepStat_x400.VALUE, info.Uzivatel.STR_UZIVATEL);
                Fmt.SetReportInterval(this, datum_od, datum_do);
                rXXX.FootService(this);

                arrObj = bbRIDIC.Load(cmd, info, false);
                // Drivers are sorted by their IDENT property before the loop, so the blocks appear
                // grouped per driver in that order.
                arrObj = (new lornerex.Libs.Utils.bbPropertyComparer(tagRepStat_x400.IDENT, true)).SortArray(arrObj);
                var iCntr = 0;
                List<bbRIDIC> driversCount = rXXX.DriverCountbyFirm(arrObj, idfirmy);
                foreach (bbRIDIC pRid in driversCount)
                {
                    // With a company selected, only that company's drivers pass; with zero, every
                    // driver in the list passes.
                    if (idfirmy == 0 || idfirmy == pRid.ID_FIRMY)
                    {
                        // Progress is logged against the list's total before the cancel check. A
                        // cancel returns at once and keeps the blocks already written for earlier
                        // drivers.
                        w.Log(pRid.STR_RIDIC, 0, driversCount.Count, ++iCntr);
                        if (w.STORNO)
                        {
                            return;
                        }
                        bbDataIVRidic data = new bbDataIVRidic();
                        data = rXXX.GetDriverDataIV(info, datum_od, datum_do, pRid.ID_RIDICI);
                        var intervals = rXXX.GetNormInterval(datum_od, datum_do, data, "CR");
                        foreach (NormInterval normInterval in intervals)
                        {
                            AetrResult objAET = rXXX.GetActResult(normInterval.NormKod, "CR", data);
                            if (objAET != null)
                            {
                                foreach (AetrItem item in objAET.Items)
                                {
                                    var datum = item.Time;
                                    // An item is kept when its local time is on or after datum_od
                                    // and before datum_do, so the span is half-open. For example,
                                    // with datum_do at midnight, an item at exactly that midnight
                                    // is left out.
                                    if (datum.ToLocalTime() >= datum_od)
                                    {
                                        datum = item.Time;
                                        if (datum.ToLocalTime() < datum_do)
                                        {
                                            AddBlock(tagRepStat_x400.PAGE_END);
                                            // Date and time go into separate columns, both
                                            // converted to local time and written in the current
                                            // culture's short formats.
                                            this.SetValue(tagRepStat_x400.DATUM, tagRepStat_x400.VALUE, item.Time.ToLocalTime().ToShortDateString());
                                            this.SetValue(tagRepStat_x400.TIME, tagRepStat_x400.VALUE, item.Time.ToLocalTime().ToShortTimeString());
                                            this.SetValue(tagRepStat_x400.DRIVER_IDENT, tagRepStat_x400.VALUE, pRid.IDENT);
                                            this.SetValue(tagRepStat_x400.TYPE, tagRepStat_x400.VALUE, Fmt.TypCinnosti(item.Typ));
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }
    }
}
