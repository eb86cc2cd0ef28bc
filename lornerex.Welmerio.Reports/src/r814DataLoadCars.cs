/*
 * Builds a per-vehicle report for one inspection that lists the time ranges in each vehicle's
 * period for which no covering record is found. MakeReport loads the inspection's user, vehicles
 * and drivers, runs a one-time text initialisation, and then renders through UpdateReport.
 * DoUpdateReport starts from one interval spanning the whole period, merges in the downloaded
 * activity days and the stored data blocks, and prints the intervals that still carry a missing
 * code. Clicks on active items edit user texts or settings, and every click ends by rendering the
 * report again.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
namespace lornerex.Welmerio.Reports
{
    public class r814DataLoadCars : milaBexReport
    {

        /// <summary>
        /// Set by MakeReport; every later render and click handler reads it, so MakeReport must run
        /// first.
        /// </summary>
        private lornerex.Welmerio.Objects.bbKONTROLA inspection;
        private lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
        private lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL user;
        private object[] drivers = null;
        private object[] vehicles = null;
        /// <summary>
        /// Filled on each render by rXXX.SetValueUtc and used when the interval times are
        /// formatted.
        /// </summary>
        private bool isUtc = false;
        /// <summary>
        /// Passed by ref to the text helpers; when true, the next render calls r9XX.UpdateUser
        /// before drawing.
        /// </summary>
        private bool userChanged = false;
        /// <summary>
        /// One progress window is reused for every render; UpdateReport hides it even when
        /// rendering fails or is cancelled.
        /// </summary>
        private lornerex.Welmerio.Forms.TG_WAIT wait = new lornerex.Welmerio.Forms.TG_WAIT();

        public r814DataLoadCars()
        {
        }
        public r814DataLoadCars(lornerex.App.bbLng lng)
        {
            LoadTemplate();
        }

        /// <summary>
        /// The template is loaded from a resource and localized for this report type. MakeReport
        /// reloads it before each full build.
        /// </summary>
        private void LoadTemplate()
        {
            this.Template = bbReportItemDocument.LoadFromResource(ResourceNames.DataLoadCarsTemplate());
            this.Template.Localize(this.GetType(), null);

        }

        public override string ReportID
        {
            get { return ReportStrings.ReportId(); }
        }

        public override string ReportName
        {
            get { return REPLNG.r814DataLoadCars; }
        }

        public override string ReportDescription
        {
            get { return ReportStrings.ReportDescription(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpKontrolaVsechVozidel(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { ReportStrings.WorkGroup() }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return ReportImages.DataLoadCarsIcon(); }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola }; }
        }

        /// <summary>
        /// Returns with no output when no inspection is supplied. The database commander is
        /// disposed before rendering, and DoUpdateReport opens its own.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            inspection = reportparams.Kontrola;

            if (inspection == null) return;

            using (bbDBCommander dbc = appInfo.Database.CreateCommander())
            {
                user = r9XX.LoadUser(dbc, inspection);
                vehicles = lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA.Load(dbc, inspection.ID_KONTROLA);
                drivers = lornerex.Welmerio.Objects.bbKONTROLARIDICI.Load(dbc, inspection.ID_KONTROLA);
                // An empty value under the key ReportID plus the suffix marks a first run. The
                // marker is written right after FirstInitText, so later builds skip the
                // initialisation.
                if (inspection.Params.GetString(ReportID + ReportStrings.InitParamSuffix()) == string.Empty)
                {
                    r9XX.FirstInitText(appInfo, inspection, user, new string[] { ReportStrings.NoteText(), ReportStrings.UserText() }, ref userChanged);
                    inspection.Params.SetString(ReportID + ReportStrings.InitParamSuffix(), ReportStrings.InitParamValue());
                }
            }
            LoadTemplate();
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
                wait.Hide();
            }
        }

        /// <summary>
        /// Clears the pages first, so repeated renders replace the document instead of appending to
        /// it.
        /// </summary>
        public void DoUpdateReport()
        {
            Pages.ClearDocument();

            if (userChanged)
                r9XX.UpdateUser(appInfo, ref user, ref userChanged);

            CultureReset.Reset();
            AddBlock(ReportStrings.HeaderBlock());
            r9XX.UserSet(this, user);
            r9XX.SetValue(this, user, ReportStrings.UserText());
            SetValue(ReportStrings.CjField(), ReportStrings.ValueProperty(), inspection.CJ);
            r9XX.UserSet(this, user);
            SetValue(ReportStrings.CompanyField(), ReportStrings.ValueProperty(), inspection.FRM_NAZEV);
            AddBlock(ReportStrings.InfoBlock());
            isUtc = rXXX.SetValueUtc(this, inspection);
            rXXX.FootService(this, appInfo);

            bbPropertyComparer comparer = new bbPropertyComparer();
            using (bbDBCommander dbc = appInfo.Database.CreateCommander())
            {
                comparer.Add(ReportStrings.SortProperty(), true);
                // Sorts the stored array in place of the loaded order, so each later render reuses
                // the sorted list.
                vehicles = comparer.SortArray(vehicles);
                int index = 0;
                foreach (bbKONTROLAVOZIDLA item in vehicles)
                {
                    wait.Log(item.SPZ, 0, vehicles.Length, index++);
                    // A cancel in the wait window ends rendering at once. Vehicles already drawn
                    // stay on the page.
                    if (wait.STORNO) return;

                    DateTime from = new DateTime();
                    DateTime to = new DateTime();

                    // A vehicle time on or before 1900-01-01, such as an unset DateTime.MinValue,
                    // counts as absent, and the inspection's own bound is used. The end time below
                    // follows the same rule.
                    if (item.CAS_OD > new DateTime(1900, 01, 01))
                        from = item.CAS_OD;
                    else
                        from = inspection.CAS_OD;
                    if (item.CAS_DO > new DateTime(1900, 01, 01))
                        to = item.CAS_DO;
                    else
                        to = inspection.CAS_DO;

                    bbDataIVVozidlo data = new bbDataIVVozidlo();
                    data.Load(dbc, from, to, item.ID_VOZIDLA, inspection.ID_KONTROLA, false);
                    bbDATABLOCK[] blocks = bbDATABLOCK.Load(dbc, appInfo, inspection.ID_WEBGROUP, from, to, 0, item.ID_VOZIDLA, inspection.ID_KONTROLA, string.Empty);
                    // Only vehicles with at least one download record get a section. Vehicles
                    // without records are left out of the report entirely.
                    if (data.VycteniVozidel.Count != 0)
                    {
                        AddBlock(ReportStrings.VehicleBlock());
                        SetValue(ReportStrings.VehicleBlock(), ReportStrings.ValueProperty(), item.SPZ);
                        List<NormInterval> intervals = new List<NormInterval>();
                        // The whole period starts as one missing interval; later merges can recode
                        // parts of it.
                        intervals.Add(new NormInterval(from, to, ReportStrings.MissingCode()));
                        List<NormInterval> parts = new List<NormInterval>();
                        List<DateTime> days = new List<DateTime>();
                        foreach (Welmerio.Digitach.bbDigitachImportII vehicle in data.VycteniVozidel)
                        {
                            // Generation-1 activities take priority. The G2 list is read only when
                            // the first list is empty. Days are collected without duplicates.
                            if (vehicle.Zdroj.DataVozidla.VuActivities.Count > 0)
                            {
                                foreach (Welmerio.Digitach.ValbevoDDP_030_VuActivities activity in vehicle.Zdroj.DataVozidla.VuActivities)
                                {
                                    if (!days.Contains(activity.TimeReal.Value))
                                        days.Add(activity.TimeReal.Value);
                                }
                            }
                            else if (vehicle.Zdroj.DataVozidla.VuActivities_G2.Count > 0)
                            {
                                foreach (Welmerio.Digitach.ValbevoDDP_030_VuActivities_G2 activity in vehicle.Zdroj.DataVozidla.VuActivities_G2)
                                {
                                    if (!days.Contains(activity.DateOfDayDownloadedRecordArray.First.Value.Date))
                                        days.Add(activity.DateOfDayDownloadedRecordArray.First.Value.Date);
                                }
                            }
                        }
                        days.Sort();

                        // Consecutive days are joined into half-open ranges. For days 3, 4 and 6
                        // the first pass moves end to 4, day 4 moves it to 5, day 6 closes [3,5)
                        // and starts [6,7), and the final add after the loop writes [6,7).
                        if (days.Count > 0)
                        {
                            DateTime start = days[0].Date;
                            DateTime end = days[0];

                            foreach (DateTime day in days)
                            {
                                if (end == day)
                                {
                                    end = end.AddDays(1);
                                }
                                else
                                {
                                    parts.Add(new NormInterval(start, end, ReportStrings.DownloadedCode()));
                                    start = day;
                                    end = start.AddDays(1);
                                }
                            }
                            parts.Add(new NormInterval(start, end, ReportStrings.DownloadedCode()));
                        }

                        parts.Sort();

                        // The merge runs only when the prepared list has entries; otherwise the
                        // intervals stay as they were.
                        List<NormInterval> prepared = rXXX.NIntervalPrepare(from, to, parts);
                        if (prepared.Count > 0)
                            intervals = rXXX.NIntervalMerge(from, to, intervals, prepared);

                        // The same list is reused for the data blocks, so it must be emptied of
                        // the day ranges first.
                        parts.Clear();

                        foreach (bbDATABLOCK dblock in blocks)
                        {
                            // A block of the special type gets its own code only when
                            // CultureReset.Validation() is true; every other block gets the
                            // ordinary block code.
                            if (CultureReset.Validation())
                            {
                                if (dblock.TYP == ReportStrings.BlockType())
                                    parts.Add(new NormInterval(dblock.CAS_OD, dblock.CAS_DO, ReportStrings.BlockTypeCode()));
                                else
                                    parts.Add(new NormInterval(dblock.CAS_OD, dblock.CAS_DO, ReportStrings.BlockCode()));
                            }
                            else
                                parts.Add(new NormInterval(dblock.CAS_OD, dblock.CAS_DO, ReportStrings.BlockCode()));

                        }
                        List<NormInterval> preparedBlocks = rXXX.NIntervalPrepare(from, to, parts);
                        if (preparedBlocks.Count > 0)
                            intervals = rXXX.NIntervalMerge(from, to, intervals, preparedBlocks);

                        // Only intervals still coded as one of the two missing codes are written,
                        // one line each as "start separator end", in the order the merge returned
                        // them.
                        System.Text.StringBuilder sb = new StringBuilder();
                        foreach (NormInterval interval in intervals)
                        {
                            if (interval.NormKod == ReportStrings.MissingCode() || interval.NormKod == ReportStrings.OtherMissingCode())
                            {

                                sb.Append(Fmt.ToShortDateTimeString(interval.CAS_OD, isUtc) + ReportStrings.RangeSeparator() + Fmt.ToShortDateTimeString(interval.CAS_DO, isUtc) + ReportStrings.LineEnd());
                                
                                
                            }
                        }
                        this.SetValue(ReportStrings.IntervalsField(), ReportStrings.ValueProperty(), sb.ToString());
                    }
                }
            }
        }


        public override System.Drawing.Image GetImage(string name)
        {
            // Supplies the single named template image and returns null for any other name.
            if (name == ReportStrings.ImageName()) return ReportImages.DataLoadCarsImage();
            return null;
        }

        /// <summary>
        /// The name checks are independent ifs, so each matching handler runs. The report is then
        /// always re-rendered, which also saves user edits flagged through userChanged.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == ReportStrings.FirstEventItem())
                DoReportEvent(ReportStrings.FirstEvent(), null);

            if (item.Name == ReportStrings.SecondEventItem())
                DoReportEvent(ReportStrings.SecondEvent(), null);

            if (item.Name == ReportStrings.UserText())
            {
                rXXX.XTextDB(appInfo, user, ReportStrings.UserText(), ref userChanged);

            }
            if (item.Name == ReportStrings.NoteEditItem())
            {
                rXXX.XTextDB(appInfo, user, ReportStrings.NoteText(), ref userChanged);
            }
            if (item.Name == ReportStrings.NoteDeleteItem())
            {
                r9XX.ItemDeleteDB(appInfo, user, ReportStrings.NoteText(), ref userChanged);
            }

            if (item.Name == ReportStrings.UtcItem())
            {
                // Switches the inspection's UTC setting for this report ID; the re-render below
                // reads it again through rXXX.SetValueUtc.
                rXXX.XUtc(inspection, ReportID);
            }

            UpdateReport();
        }


    }
}
