/*
 * Builds a report that splits a vehicle inspection period into time intervals, each labelled by
 * where its data came from. MakeReport takes the inspection, vehicle inspection and downloaded
 * vehicle data from the report parameters and loads the user, vehicle and stored data blocks
 * through one database commander. It then reloads the template and calls UpdateReport.
 * UpdateReport starts from one undefined interval over the whole period, merges in runs of days
 * covered by downloaded activity records and then the data block intervals, and writes one
 * coloured line per interval. ActiveItemClicked handles clicks on report items and normally
 * rebuilds the report, so MakeReport must run before any click.
 */
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    public partial class r980DataLoadCar : milaBexReport
    {
        bbDBAppInfo dbinfo;
        bbKONTROLA k_item;
        bbKONTROLAVOZIDLA kv_item;
        bbKONTROLAUZIVATEL user;
        /// <summary>
        /// Passed by ref to the user text dialogs in r9XX and rXXX, which set it; when true,
        /// UpdateReport refreshes the user before drawing the header.
        /// </summary>
        bool UserAccepted;
        /// <summary>
        /// Starts as an empty object and is replaced by the parameter data in MakeReport.
        /// </summary>
        bbDataIVVozidlo xPrenesVozidlo = new bbDataIVVozidlo();
        bbDATABLOCK[] dbloky;
        /// <summary>
        /// Set by ref in rXXX.XSet during a click to skip the next rebuild; ActiveItemClicked
        /// clears it again, so only that one rebuild is skipped.
        /// </summary>
        bool xNoUpdate;
        /// <summary>
        /// Recomputed on each UpdateReport from the vehicle inspection's TimeUtc parameter and
        /// passed to every date formatting call.
        /// </summary>
        bool IsUTC;
        bbVOZIDLO vozidloItem = new bbVOZIDLO();

        /// <summary>
        /// Loads no template here; MakeReport calls Constructor itself before drawing.
        /// </summary>
        public r980DataLoadCar()
            : base()
        {
        }

        public r980DataLoadCar(lornerex.App.bbLng lng)
        {
            Constructor();
        }

        private void Constructor()
        {
            // Loads the embedded template and localizes it for this report type; each call
            // replaces the previous template.
            base.Template = bbReportItemDocument.LoadFromResource(Properties.Resources.TemplateManager_r980DataLoadCar());
            base.Template.Localize(base.GetType(), null);
        }

        public override string ReportID
        {
            get { return ReportInfo_.ReportID(); }
        }

        public override string ReportName
        {
            get { return REPLNG.r980DataLoadCar; }
        }

        public override string ReportDescription
        {
            get { return ReportInfo_.ReportDescription(); }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpKontrolaVozidla(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { WorkGroupInfo.WorkGroup() }; }
        }

        protected override bool LanguageEnabledCode(string language)
        { // vyjme z reportovani jazyky, ktere jsou ve stavu "rozpracovane"
            return (language == LanguageDef.CZECH_TRANS.SystemName()); // omezeni
        }

        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return lornerex.Welmerio.Reports.Properties.Resources.r980DataLoadCar();
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla,
                    milaBexReportParams.ReportParamType.DataVozidlo
                };
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            dbinfo = reportparams.Info;
            k_item = reportparams.Kontrola;
            kv_item = reportparams.KontrolaVozidla;
            xPrenesVozidlo = reportparams.DataCar;

            // The vehicle is loaded before the data blocks because its ID filters them. The blocks
            // are also limited to the vehicle inspection's time range, the web group and the
            // inspection ID.
            using (bbDBCommander c = dbinfo.Database.CreateCommander())
            {
                user = r9XX.LoadUser(c, k_item);
                user.ParamsLoad(c);
                vozidloItem = bbVOZIDLO.LoadByID(c, kv_item.ID_VOZIDLA);
                dbloky = bbDATABLOCK.Load(c, dbinfo, k_item.ID_WEBGROUP, kv_item.CAS_OD, kv_item.CAS_DO, 0, vozidloItem.ID_VOZIDLA, k_item.ID_KONTROLA, "");
            }

            // The report's UTC parameter works as a first-run marker. While it is empty, the user
            // text setup runs once, and the marker is then set to Yes so later runs skip it.
            if (kv_item.Params.GetString(this.ReportID + PRMName.UTC()) == string.Empty)
            {
                r9XX.FirstInitText(dbinfo, k_item, user, new string[] {PRMName.UserText() }, ref UserAccepted);
                kv_item.Params.SetString(this.ReportID + PRMName.UTC(), ValuesName.Yes.SYS());
            }

            // The template is reloaded before every full build so the pages start from a fresh
            // template.
            Constructor();
            UpdateReport();
        }

        public void UpdateReport()
        {
            // Needed because UpdateReport also runs after each click; without it the blocks would
            // be added again below the old ones.
            this.Pages.ClearDocument();

            if (UserAccepted)
                r9XX.UpdateUser(dbinfo, ref user, ref UserAccepted);

            AddBlock(RptBlocks.Header);
            SetValue(FieldName.CompanyInfo, DataType.Format, k_item.CJ);

            r9XX.UserSet(this, user);

            r9XX.SetValue(this, user, FieldName.Txt01);

            SetValue(FieldName.ReportInfo, DataType.Format, k_item.FRM_NAZEV);
            // The time type is UTC only when the parameter equals Yes; an empty or any other value
            // gives local time.
            if (kv_item.Params.GetString(this.ReportID + PRMName.TimeUtc()) == ValuesName.Yes.SYS())
            {
                IsUTC = true;
                SetValue(FieldName.TimeType, DataType.Format, REPLNG.strUTCtime);
            }
            else
            {
                IsUTC = false;
                SetValue(FieldName.TimeType, DataType.Format, REPLNG.strLOCALtime);
            }

            SetValue(FieldName.Vehicle, DataType.Format, kv_item.SPZ);
            SetValue(FieldName.Status, DataType.Format, bbSTAT.STR_STAT(kv_item.STATEVID));

            Fmt.SetReportInterval(this, kv_item.CAS_OD, kv_item.CAS_DO, IsUTC);
            rXXX.FootService(this, dbinfo);

            SetValue(FieldName.ReportIDS, DataType.Format, NormInfo.VerReportID().ToString());

            // The whole period starts as one UnDefined interval; the later merges lay known
            // sources over it, and any part still UnDefined is drawn red.
            List<NormInterval> normFull = new List<NormInterval>();
            normFull.Add(new NormInterval(kv_item.CAS_OD, kv_item.CAS_DO, NormInfo.UnDefined));

            List<NormInterval> lstVoids = new List<NormInterval>();
            List<DateTime> lstDays = new List<DateTime>();
            // Each import adds its first generation activity days if it has any, otherwise its
            // second generation days. An import with both counts only the first generation.
            // Duplicate days are skipped.
            foreach(bbDigitachImportII rVV in xPrenesVozidlo.VycteniVozidel)
            {
                if(rVV.Zdroj.DataVozidla.VuActivities.Count > 0)
                {
                    foreach(ValbevoDDP_030_VuActivities chas in rVV.Zdroj.DataVozidla.VuActivities)
                    {
                        if(!lstDays.Contains(chas.TimeReal.Value))
                        {
                            lstDays.Add(chas.TimeReal.Value);
                        }
                    }
                }
                else if(rVV.Zdroj.DataVozidla.VuActivities_G2.Count > 0)
                {
                    foreach(ValbevoDDP_030_VuActivities_G2 chas in rVV.Zdroj.DataVozidla.VuActivities_G2)
                    {
                        // A second generation record is dated by the date part of the first entry
                        // in its day array.
                        DateTime vrDat = chas.DateOfDayDownloadedRecordArray.First.Value.Date;
                        if(!lstDays.Contains(vrDat))
                        {
                            lstDays.Add(vrDat);
                        }
                    }
                }
            }
            // Sorting is required because the run building below only extends a run when the next
            // day directly follows it.
            lstDays.Sort();
            if (lstDays.Count > 0)
            {
                DateTime dO = lstDays[0].Date;
                DateTime dD = lstDays[0];

                // Days are joined into runs of consecutive days, with dD as the day after the
                // current run. Example for days 1, 2 and 4: day 1 moves dD to 2, day 2 moves it to
                // 3, day 4 differs and closes [1, 3), then starts a run ending at 5. The final add
                // after the loop gives [4, 5).
                foreach (DateTime dPRC in lstDays)
                {
                    if (dD == dPRC)
                    {
                        dD = dD.AddDays(1);
                        continue;
                    }

                    // Reached only on a gap: the finished run is stored and a new run starts at
                    // the current day.
                    lstVoids.Add(new NormInterval(dO, dD, NormInfo.DataCard)); // dokončení předchozího dne

                    dO = dPRC;
                    dD = dO.AddDays(1);
                }

                // poslední den
                lstVoids.Add(new NormInterval(dO, dD, NormInfo.DataCard));
            }
            lstVoids.Sort();


            // The day runs are prepared against the inspection period and merged only when the
            // preparation returns at least one interval.
            List<NormInterval> kvCompl = rXXX.NIntervalPrepare(kv_item.CAS_OD, kv_item.CAS_DO, lstVoids);
            if (kvCompl.Count > 0)
            {
                normFull = rXXX.NIntervalMerge(kv_item.CAS_OD, kv_item.CAS_DO, normFull, kvCompl);
            }

            // The same list is reused for the data block intervals, so the day runs are cleared
            // first.
            lstVoids.Clear();
            foreach (bbDATABLOCK rDB in dbloky)
            {

                // With SplitDataBlock on, manual blocks and downloaded blocks get separate codes.
                // With it off, every block counts as a download.
                if (NormInfo.SplitDataBlock())
                {
                    // ----------------------------------------------
                    // segmentovani podle tid
                    if (rDB.TYP == TidValueInfo.Manual())
                    {
                        lstVoids.Add(new NormInterval(rDB.CAS_OD, rDB.CAS_DO, NormInfo.Manual));
                    }
                    else
                    {
                        lstVoids.Add(new NormInterval(rDB.CAS_OD, rDB.CAS_DO, NormInfo.Download));
                    }
                }
                else
                {
                    // ----------------------------------------------
                    // nesegmentovat, vse v jednom
                    lstVoids.Add(new NormInterval(rDB.CAS_OD, rDB.CAS_DO, NormInfo.Download));
                }
            }

            List<NormInterval> kvInterval = rXXX.NIntervalPrepare(kv_item.CAS_OD, kv_item.CAS_DO, lstVoids);
            if (kvInterval.Count > 0)
            {
                normFull = rXXX.NIntervalMerge(kv_item.CAS_OD, kv_item.CAS_DO, normFull, kvInterval);
            }

            // When MemberAsKindRoad is on, both Find and UnDefined intervals are relabelled Kind,
            // so the brown Find colouring below never applies to them.
            if (NormInfo.MemberAsKindRoad())
            {
                foreach (NormInterval rNI in normFull)
                {
                    if (rNI.NormKod == NormInfo.Find || rNI.NormKod == NormInfo.UnDefined)
                    {
                        rNI.NormKod = NormInfo.Kind;
                    }
                }
            }

            if (normFull.Count > 0)
            {
                AddBlock(RptBlocks.Data);

                foreach (NormInterval rNI in normFull)
                {
                    AddBlock(RptBlocks.Line);

                    SetValue(FieldName.DateFrom, DataType.Format, Fmt.ToShortDateTimeString(rNI.CAS_OD, IsUTC));
                    SetValue(FieldName.DateTo, DataType.Format, Fmt.ToShortDateTimeString(rNI.CAS_DO, IsUTC));

                    SetValue(FieldName.Type, DataType.Format, rXXX.GetTypeDataLoad(rNI.NormKod));

                    // Each line gets its own colour: Find is brown, while UnDefined and Kind are
                    // red. Other codes keep the template colour.
                    if (rNI.NormKod == NormInfo.Find)
                    {
                        SetValue(FieldName.DateFrom, DataType.ColorText, System.Drawing.Color.SaddleBrown);
                        SetValue(FieldName.DateTo, DataType.ColorText, System.Drawing.Color.SaddleBrown);
                        SetValue(FieldName.Type, DataType.ColorText, System.Drawing.Color.SaddleBrown);
                    }

                    if (rNI.NormKod == NormInfo.UnDefined || rNI.NormKod == NormInfo.Kind)
                    {
                        SetValue(FieldName.DateFrom, DataType.ColorText, System.Drawing.Color.Red);
                        SetValue(FieldName.DateTo, DataType.ColorText, System.Drawing.Color.Red);
                        SetValue(FieldName.Type, DataType.ColorText, System.Drawing.Color.Red);
                    }
                }
            }
            else
            {
                // Shown only when the merges leave no interval at all.
                AddBlock(RptBlocks.NoData);
            }
        }

        public override System.Drawing.Image GetImage(string name)
        {
            // Only the large logo name gives an image; any other name gives null.
            if (name == ImageName.VelkeLogo())
            {
                return lornerex.Welmerio.Reports.Properties.Resources.Logo_rtxVelke();
            }
            return null;
        }

        /// <summary>
        /// The name checks are separate ifs and not an else chain, and each matching branch runs
        /// its action before the rebuild decision at the end.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == FieldName.ReportInfo)
            {
                DoReportEvent(EvntName.MemberX(), null);
            }
            if (item.Name == FieldName.CompanyInfo)
            {
                DoReportEvent(EvntName.Company(), null);
            }

            if (item.Name == FieldName.CRS)
                rXXX.XSet(new string[] { PRMName.CRS() }, ref xNoUpdate);

            if (item.Name == FieldName.Kind)
                rXXX.XSet(new string[] { PRMName.NrNall() }, ref xNoUpdate);

            if (item.Name == FieldName.Txt01)
                rXXX.XTextDB(dbinfo, user, FieldName.Txt01, ref UserAccepted);

            if (item.Name == FieldName.Txt01Title)
                rXXX.XTextDB(dbinfo, user, PRMName.UserText(), ref UserAccepted);

            if (item.Name == FieldName.TxtDelete)
                r9XX.ItemDeleteDB(dbinfo, user, PRMName.UserText(), ref UserAccepted);
            
            if (item.Name == FieldName.TimeType)
                rXXX.XUtc(kv_item, this.ReportID);
            
            // Rebuilds after each click unless XSet asked to skip. The skip flag is reset right
            // away so the next click rebuilds again.
            if (!xNoUpdate)
            {
                UpdateReport();
            }
            else
            {
                xNoUpdate = false;
            }
        }
    }
}
