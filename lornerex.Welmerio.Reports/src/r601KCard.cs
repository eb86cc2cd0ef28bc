/*
 * Lists control cards of the user's web group, each with its details and, when expanded, its
 * control activity records inside a date interval. MakeReport stores the app info and the raw
 * interval, loads the template and calls UpdateReport. UpdateReport clears the pages, converts the
 * interval to local time, falls back to the last 12 months when the interval is empty or reversed,
 * and loads each card's data for that range. Clicks edit a text parameter, run the UTC option,
 * pick a new interval or expand and collapse a card, and each click ends with UpdateReport
 * redrawing from these fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using lornerex.App;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Data;
using lornerex.Libs.Report;
using a;

namespace lornerex.Welmerio.Reports
{
    public class r601KCard : milaBexReport
    {
        private lornerex.Welmerio.Bussiness.bbDBAppInfo mINFO;
        /// <summary>
        /// Local-time bounds recomputed by every UpdateReport, so their initial values are never
        /// used for output.
        /// </summary>
        private DateTime mCASOD = DateTime.MaxValue;
        private DateTime mCASDO = DateTime.MaxValue;
        /// <summary>
        /// Raw interval as received from MakeReport or the interval dialog; the default MinValue
        /// pair leads to the 12-month fallback.
        /// </summary>
        private DateTime mCAS_OD = DateTime.MinValue;
        private DateTime mCAS_DO = DateTime.MinValue;

        /// <summary>
        /// Card numbers whose control records are listed. Cards not in this list show only their
        /// summary block, and clicks add or remove entries.
        /// </summary>
        List<string> hidden = new List<string>();
        /// <summary>
        /// Kept across clicks and passed to the interval dialog each time it opens.
        /// </summary>
        milaBexReportParams REPPARAMS = new milaBexReportParams();

        public r601KCard()
        {
        }

        public r601KCard(bbLng lng)
        {
            this.LoadTemplate();                                    
        }

        private void LoadTemplate()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.R601KCard);
            Template.Localize(this.GetType(),null);
        }

        public override string ReportID
        {
            get
            {
                return bm.J2p();
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r601KCard;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return bm.Zmr();
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpPrehled();
            }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { bm.J21() };
            }
        }

        public override Image ReportIcon
        {
            get
            {
                return Properties.Resources.FORMHEADER;
            }
        }

        /// <summary>
        /// App info and the interval are read in MakeReport; the host supplies all three.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.User
                };
            }
        }

        /// <summary>
        /// The template is loaded here only; later click rebuilds reuse it and only clear the
        /// pages.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            mINFO = reportparams.Info;
            mCAS_OD = reportparams.CAS_OD;
            mCAS_DO = reportparams.CAS_DO;

            this.LoadTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            Pages.ClearDocument();
            
            // ToLocalTime treats Unspecified and Utc values as UTC and converts them to local
            // time, leaving Local values unchanged.
            mCASOD = mCAS_OD.ToLocalTime();
            mCASDO = mCAS_DO.ToLocalTime();

            // An empty or reversed interval is replaced by the 12 months ending today at midnight.
            // For example, if today is the 15th, the range starts on the 15th of the same month a
            // year earlier.
            if (mCASOD == mCASDO || mCASOD > mCASDO)
            {
                mCASDO = DateTime.Today;
                mCASOD = mCASDO.AddMonths(-12);
            }

            this.AddBlock(bm.c9N());

            this.SetValue(bm.NAA2(), bm.VI8(), REPParams.GetParam(bm.NAA2()));
            Fmt.SetReportInterval(this, mCASOD, mCASDO);

            r9XX.FootService(this);

            using (lornerex.DBII.bbDBCommander c = mINFO.Database.CreateCommander())
            {
                lornerex.Welmerio.Objects.bbKKARTY[] kKARTYs = lornerex.Welmerio.Objects.bbKKARTY.Load(c, mINFO.Uzivatel.ID_WEBGROUP);

                // With no cards at all, only the block from bm.NAz() is added in place of card
                // rows.
                if (kKARTYs.Length > 0)
                {
                    foreach (lornerex.Welmerio.Objects.bbKKARTY kKARTY in kKARTYs)
                    {
                        bbDataIVKKarta kdata = new bbDataIVKKarta();

                        // A new data object per card loads its details and records for the local
                        // interval; the card's own fields then come from kdata.KKARTA.
                        kdata.Load(c, mCASOD, mCASDO, kKARTY.ID_KKARTY);

                        this.AddBlock(bm.NBY());
                        this.SetValue(bm.WOw(), bm.VI8(), kdata.KKARTA.STR_JMENO);
                        this.SetValue(bm.NBM(), bm.VI8(), kdata.KKARTA.CISLOKARTY);
                        this.SetValue(bm.NBK(), bm.VI8(), kdata.KKARTA.KORGAN);
                        this.SetValue(bm.NAJ(), bm.VI8(), kdata.KKARTA.ADRESA);
                        // Stores the card number on the toggle item. The click handler toggles
                        // item.LockID in hidden, and this list is matched against the same card
                        // number just below.
                        this.SetValue(bm.NAv(), bm.NAg2(), kdata.KKARTA.CISLOKARTY);

                        // A card not in hidden gets one toggle text and no records; a listed card
                        // gets the other toggle text and its records.
                        if (!hidden.Contains(kdata.KKARTA.CISLOKARTY))
                        {
                            this.SetValue(bm.NAv(), bm.VI8(), bm.NAf2());                            
                        }
                        else
                        {
                            this.SetValue(bm.NAv(), bm.VI8(), bm.NAb2());

                            foreach (ValbevoControlCardActivityRecord ctrl in kdata.Records)
                            {
                                // Both bounds are exclusive, so a record exactly at either end is
                                // left out. With the fallback interval, that also excludes
                                // anything later today than midnight.
                                if (ctrl.ControlTime.Value > mCASOD && ctrl.ControlTime.Value < mCASDO)
                                {
                                    
                                    this.AddBlock(bm.Nsd());
                                    this.SetValue(bm.NAr(), bm.VI8(), ctrl.ControlTime.Value.ToLocalTime().ToString());
                                    this.SetValue(bm.NAF(), bm.VI8(), ctrl.ControlType.ToString());
                                    this.SetValue(bm.NAn(), bm.VI8(), ctrl.ControlledVehicleRegistration.VehicleRegistrationNumber.Value);

                                    // When the card number text equals bm.NBE(), bm.JY() is
                                    // written in its place.
                                    if (ctrl.ControlledCardNumber.CardNumber.ToString() != bm.NBE())
                                    {
                                        this.SetValue(bm.NBs(), bm.VI8(), ctrl.ControlledCardNumber.CardNumber.ToString());
                                    }
                                    else
                                    {
                                        this.SetValue(bm.NBs(), bm.VI8(), bm.JY());
                                    }
                                   
                                    // Only controls with StahovaniJV set show a download period,
                                    // written as local begin, then the separator, then the local
                                    // end.
                                    if (ctrl.ControlType.StahovaniJV)
                                    {
                                        this.SetValue(bm.NBo(), bm.VI8(), ctrl.ControlDownloadPeriodBegin.Value.ToLocalTime().ToString() + bm.Zmt() + ctrl.ControlDownloadPeriodEnd.Value.ToLocalTime().ToString());
                                    }
                                    else
                                    {
                                        this.SetValue(bm.NBo(), bm.VI8(), bm.JY());
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    this.AddBlock(bm.NAz());
                }
            }
        }        

        public override System.Drawing.Image GetImage(string name)
        {
            if (name == bm.c9p())
                return (System.Drawing.Image)Properties.Resources.FORMHEADER.Clone();

            return null;
        }

        /// <summary>
        /// Each branch changes only saved parameters or fields, and the final UpdateReport redraws
        /// with the new state.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == bm.NAA2())
            {
                ReportHelper.EditTextParam(mINFO, item.Name);
            }

            if (item.Name == bm.NAA1())
                r9XX.XComboUTC(mINFO, ReportID);
            

            // The interval changes only when the dialog returns OK. UpdateReport then converts it
            // and applies the fallback check again.
            if (item.Name == bm.J2Q())
            {
                frmREPSelect r = new frmREPSelect(mINFO, REPPARAMS, new milaBexReportParams.ReportParamType[]
                 {
                    milaBexReportParams.ReportParamType.Interval
                 });

                if (r.ShowDialog() == DialogResult.OK)
                {
                    mCAS_OD = r.CASOD;
                    mCAS_DO = r.CASDO;
                }
            }

            // A second click on the same card removes it from hidden again, collapsing its
            // records.
            if (item.Name == bm.NAv())
            {
                if (hidden.Contains(item.LockID))
                {
                    hidden.Remove(item.LockID);
                }
                else
                {                    
                    hidden.Add(item.LockID);
                }
            }
            UpdateReport();
        }
    }
}
