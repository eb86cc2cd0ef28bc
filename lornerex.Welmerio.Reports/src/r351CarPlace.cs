/*
 * Builds a report of a vehicle's shift records from tachograph downloads that the caller has
 * already loaded, for a chosen interval. Each row shows time, driver, type, country, region and
 * odometer. MakeReport copies the parameters into fields, reads the vehicle record, reloads the
 * template and calls UpdateReport. UpdateReport rebuilds the whole document from those fields. It
 * gathers the in-range shift records from every download into workPeriods, replaces matches found
 * by rXXX.WorkPeriodFindItem, sorts the list and adds one block per entry. ActiveItemClicked edits
 * a parameter and then rebuilds the document from the same captured data, without reloading it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Forms;
using lornerex.Libs.Report;
using lornerex.Welmerio.Digitach;
using lornerex.DBII;

using lornerex.Libs.License;

namespace lornerex.Welmerio.Reports
{
    public partial class r351CarPlace : milaBexReport
    {
        #region DataMembers

        /// <summary>
        /// Interval bounds copied from the report parameters in MakeReport. They stay at
        /// DateTime.MinValue until then, and UpdateReport relies on MakeReport having set them and
        /// app first.
        /// </summary>
        DateTime CAS_OD = DateTime.MinValue;
        DateTime CAS_DO = DateTime.MinValue;

        bbDBAppInfo app;
        long DB_ID_VOZ;
        /// <summary>
        /// Download data handed in through reppar.DataCar. This report only reads it and never
        /// loads it, so a rebuild after a click sees the same data.
        /// </summary>
        bbDataIVVozidlo DataVozidla;
        bbVOZIDLO objVozidlo;

        /// <summary>
        /// Set again on each UpdateReport from the stored UTC parameter, then passed to the
        /// interval and date formatting.
        /// </summary>
        bool utc;

        /// <summary>
        /// Kept between rebuilds. UpdateReport clears it first, so a click that re-runs the build
        /// does not add duplicate rows.
        /// </summary>
        List<WorkPeriod> workPeriods = new List<WorkPeriod>();

        #endregion DataMembers

        #region Constructors
        public r351CarPlace() : base()
        {
        }

        public r351CarPlace(bbLng lng)
        {
            LoadTemplate();
        }
        /// <summary>
        /// Loads the embedded layout and localizes it. MakeReport calls it again so that each run
        /// starts from a fresh template.
        /// </summary>
        void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(welmerio.reports.Properties.Resources.r351CarPlace);
            Template.Localize(this.GetType());
        }
        #endregion Constructors

        #region Properties

        public override string ReportID
        {
            get { return lornerex.Welmerio.Reports.r351CarPlace.LNG.REPID; }
        }
        public override string ReportName
        {
            get { return REPLNG.r025; }
        }
        public override string ReportDescription
        {
            get { return lornerex.Welmerio.Reports.r351CarPlace.LNG.REPDESCRIPTION; }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpCarDigi(); }
        }
        public override string[] WorkGroups
        {
            get { return new string[] { }; }
        }
        public override Image ReportIcon
        {
            get { return welmerio.reports.Properties.Resources.Logo32; }
        }
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Vozidlo, milaBexReportParams.ReportParamType.DataVozidlo }; }
        }

        #endregion Properties

        /// <summary>
        /// Order matters: the fields are captured and the vehicle record is read inside a commander
        /// that is disposed straight after, and only then is the template reloaded and the document
        /// built.
        /// </summary>
        public override void MakeReport(milaBexReportParams reppar)
        {
            app = reppar.Info;
            CAS_OD = reppar.CAS_OD;
            CAS_DO = reppar.CAS_DO;
            DB_ID_VOZ = reppar.ID_VOZIDLA;
            DataVozidla = reppar.DataCar;

            using (bbDBCommander cmd = app.Database.CreateCommander())
            {
                objVozidlo = bbVOZIDLO.LoadByID(cmd, DB_ID_VOZ);
            }

            LoadTemplate();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Clears all pages first because this method also runs after every clicked item;
            // without it, new blocks would be appended after the earlier output.
            Pages.ClearDocument();

            workPeriods.Clear();

            //hlavicka
            AddBlock(lornerex.Welmerio.Reports.r351CarPlace.LNG.HEAD);
            
            rXXX.HeadService(this, app, LicenseInfo.MULTILICENSE);

            SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.USER, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE, app.Uzivatel.STR_UZIVATEL);

            // The UTC choice is stored per report under ReportID plus the UTC key. Any stored
            // value other than CHECKED means local time.
            if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r351CarPlace.LNG.UTC) == lornerex.Welmerio.Reports.r351CarPlace.LNG.CHECKED)
            {
                utc = true;
                SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.TIME, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE, REPLNG.strUTCtime);
            }
            else
            {
                utc = false;
                SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.TIME, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE, REPLNG.strLOCALtime);
            }

            Fmt.SetReportInterval(this, CAS_OD, CAS_DO, utc);

            SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.INTER, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE, objVozidlo.SPZ);
            SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.INTER_I, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE,
                objVozidlo.VYRCISVIN + lornerex.Welmerio.Reports.r351CarPlace.LNG.ENDL + objVozidlo.STR_STATEVID);

            AddBlock(lornerex.Welmerio.Reports.r351CarPlace.LNG.BLANK);

            //paticka
            r9XX.FootService(this);

            #region zpracovani
            // Runs only when at least one download is present. With none, the empty-result block
            // is added instead.
            if (DataVozidla.VycteniVozidel.Count > 0)
            {
                foreach (bbDigitachImportII importVozidla in DataVozidla.VycteniVozidel)
                {
                    foreach (bbDigitachSmena smena in importVozidla.Smeny.Items)
                    {
                        // Bounds are inclusive and compare the raw shift time, not a
                        // UTC/local-adjusted one. For example, with an interval of 1 Mar 00:00 to
                        // 31 Mar 23:59, a shift at exactly 1 Mar 00:00 is kept.
                        if (smena.Cas >= CAS_OD && smena.Cas <= CAS_DO)
                        {
                            WorkPeriod workTime = new WorkPeriod(smena.Cas, smena.Typ_STR, smena.Stat.ToStateCode(), smena.Region.ToString(), smena.Ridic.DBRidic.STR_RIDIC, importVozidla.Vozidlo.DBVozidlo.SPZ, smena.Tachometr);
                            // If rXXX.WorkPeriodFindItem returns an entry already collected, that
                            // entry is removed and the new one appended, so the last download
                            // processed wins. Otherwise the new entry is simply added.
                            WorkPeriod workTimeBRem = rXXX.WorkPeriodFindItem(workTime, workPeriods);
                            if (workTimeBRem == null)
                            {
                                workPeriods.Add(workTime);
                            }
                            else
                            {
                                workPeriods.Remove(workTimeBRem);
                                workPeriods.Add(workTime);
                            }
                        }
                    }
                }

                // List.Sort with no comparer uses WorkPeriod's default ordering, so row order does
                // not depend on the order of the downloads.
                workPeriods.Sort();

                if (workPeriods.Count > 0)
                {
                    foreach (WorkPeriod workTime in workPeriods)
                    {
                        // Begin chooses the EVENT block layout; otherwise the PART layout is used.
                        // Both are then filled with the same six fields.
                        if (workTime.Begin)
                        {
                            AddBlock(lornerex.Welmerio.Reports.r351CarPlace.LNG.EVENT);
                        }
                        else
                        {
                            AddBlock(lornerex.Welmerio.Reports.r351CarPlace.LNG.PART);
                        }

                        ReportHelper.SetDateValue(this, lornerex.Welmerio.Reports.r351CarPlace.LNG.DATETIME, workTime.Cas, utc);
                        SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.DRIVER, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE, workTime.Driver);
                        SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.TYPE, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE, rXXX.WorkPeriodGetText(workTime.Typ));
                        SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.STATE, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE, lornerex.Welmerio.Objects.bbSTAT.STR_STAT(workTime.Stat));
                        SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.REGION, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE, workTime.Region);
                        SetValue(lornerex.Welmerio.Reports.r351CarPlace.LNG.ODO, lornerex.Welmerio.Reports.r351CarPlace.LNG.VALUE, workTime.Odo.ToString());
                    }
                }
                else
                {
                    // Downloads were present, but no shift record fell inside the interval.
                    AddBlock(lornerex.Welmerio.Reports.r351CarPlace.LNG.BLANK_I);
                    return;
                }
            }
            else
            {
                AddBlock(lornerex.Welmerio.Reports.r351CarPlace.LNG.BLANK_I);
            }

            #endregion zpracovani
        }
        public override Image GetImage(string name)
        {
            if (name == lornerex.Welmerio.Reports.r351CarPlace.LNG.LOGO) { return welmerio.reports.Properties.Resources.Logo64; }
            return null;
        }

        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // A click on FORM edits that text parameter, and a click on TIME switches the UTC
            // setting. Either way the document is rebuilt below.
            if (item.Name == lornerex.Welmerio.Reports.r351CarPlace.LNG.FORM) { ReportHelper.EditTextParam(app, item.Name); }
            if (item.Name == lornerex.Welmerio.Reports.r351CarPlace.LNG.TIME) { r9XX.XComboUTC(app, ReportID); }

            UpdateReport();
        }
    }
}
