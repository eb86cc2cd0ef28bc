/*
 * Builds a per-driver summary of time totals over a chosen interval, either for all firms or for
 * one firm. MakeReport stores the application info, interval and firm id in fields, reloads the
 * template and calls UpdateReport, which runs DoUpdateReport and then hides the progress window.
 * DoUpdateReport writes the header and then works through each driver. It collects the driver's
 * norm days, cuts each day into slices at norm-interval boundaries, sums category, night, holiday
 * and weekend durations, and writes one block of totals. Clicks on active items may run a text,
 * check, setting or help action and then rebuild the report from the stored fields, unless a help
 * path sets pr_ExitHelp.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.Data;
using System.Windows.Forms;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System.Drawing;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Libs.Report;
using lornerex.Libs.License;
using lornerex.Libs.Utils;
using lornerex.DBII;
using lornerex.Welmerio.Reports;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
    public class r045AllPDCZ : milaBexReport
    {
        #region Private members

        #region Global variables

        /// <summary>
        /// Progress and cancel window shared by the build: Log reports progress, STORNO signals a
        /// cancel request, and UpdateReport hides it when the build ends.
        /// </summary>
        TG_WAIT wait = new TG_WAIT();
        bbDBAppInfo Info;
        /// <summary>
        /// Both bounds default to today until MakeReport overwrites them with the requested
        /// interval.
        /// </summary>
        DateTime CAS_OD = DateTime.Today;
        DateTime CAS_DO = DateTime.Today;
        /// <summary>
        /// Set through ref by XSet or XHelp in ActiveItemClicked; while true, the next rebuild is
        /// skipped once and the flag is cleared.
        /// </summary>
        bool pr_ExitHelp;
        /// <summary>
        /// Zero means no firm filter; any other value must load as a firm and limits drivers to
        /// that firm id.
        /// </summary>
        long firma_id;
        bbFIRMA firm;
        /// <summary>
        /// Reused by every slice: it is cleared first and then replaced by the night intervals of
        /// that slice.
        /// </summary>
        AetrIntervals aetrIntervals = new AetrIntervals();

        #endregion      

        #endregion
        #region Constructors

        /// <summary>
        /// Leaves Template unset; MakeReport calls Initialize before building, so this form relies
        /// on MakeReport.
        /// </summary>
        public r045AllPDCZ()
        {
        }

        public r045AllPDCZ(bbLng lng)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            // Loads the layout from the embedded resource and localizes it for this type;
            // MakeReport calls this before every build, so the template is reloaded each time.
            this.Template = bbReportItemDocument.LoadFromResource(NAMES.r045AllPDCZ);
            this.Template.Localize(this.GetType(), null);
        }

        #endregion
        #region Overrides

        public override string ReportID
        {
            get { return FMT.R045AllPDCZ; }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r045AllPDCZ;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return REPLNG.GRP_AllDrivers;
            }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpDrivers(); }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] { FMT.WKGROUP_ADMIN_DATA, FMT.WKGROUP_ADMINCASPRAC };
            }
        }

        public override Image ReportIcon
        {
            get
            {
                return ICONS.reports_1;
            }
        }

        /// <summary>
        /// These are exactly the inputs MakeReport reads: Info, the CAS_OD/CAS_DO bounds and
        /// ID_FIRMY.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Firma
                };
            }
        }

        public void UpdateReport()
        {
            // The finally hides the wait window even when the build throws, returns on a missing
            // firm or stops on cancel.
            try
            {
                DoUpdateReport();
            }
            finally
            {
                wait.Hide();
            }
        }

        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Stored in fields rather than passed on, because DoUpdateReport and later rebuilds
            // from ActiveItemClicked read them from here.
            Info = reportparams.Info;
            CAS_OD = reportparams.CAS_OD;
            CAS_DO = reportparams.CAS_DO;
            firma_id = reportparams.ID_FIRMY;
            this.Initialize();
            UpdateReport();
        }

        public void DoUpdateReport()
        {
            wait.StornoEnable();

            // Clears earlier output so a rebuild replaces the document instead of appending to it.
            this.Pages.ClearDocument();

            using (bbDBCommander c = Info.Database.CreateCommander())
            {
                // A nonzero id that fails to load stops the build after a message box, leaving the
                // cleared document empty.
                if (firma_id != 0L)
                {
                    firm = bbFIRMA.LoadByID(c, firma_id);
                    if (firm == null)
                    {
                        MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm, MessageBoxButtons.OK);
                        return;
                    }
                }

                this.AddBlock(FMT.d);

                rXXX.HeadService(this, Info, LicenseInfo.MULTILICENSE);
                
                this.SetValue(FMT.s, FMT.Value, Info.Uzivatel.STR_UZIVATEL);

                Fmt.SetReportInterval(this, CAS_OD, CAS_DO);

                // The ReportID+s8 and ReportID+s9 keys set here are read back through REPParams
                // further down: an empty s8 lists drivers without counted time, and an empty s9
                // selects block d1 instead of s9.
                rXXX.SetValue(this, Info, this.ReportID + FMT.s8);

                rXXX.SetValue(this, Info, this.ReportID + FMT.s9);

                this.SetValue(FMT.s1, FMT.Value, ICONS.Limit_3t);

                rXXX.FootServicePD(this, Info);

                // Drivers are sorted ascending by FMT.Property_15, which fixes the order of the
                // driver blocks.
                object[] ridici = bbRIDIC.Load(c, Info, false);
                ridici = new bbPropertyComparer(FMT.Property_15, true).SortArray(ridici);

                int p1 = 0;

                // DriverCountbyFirm narrows the list by firm, and the loop repeats the same firm
                // test on each entry.
                List<bbRIDIC> dpids = rXXX.DriverCountbyFirm(ridici, firma_id);
                foreach (bbRIDIC d in dpids)
                {
                    if (firma_id == 0 || firma_id == d.ID_FIRMY)
                    {
                        // The pre-increment makes the first driver report as 1 of dpids.Count.
                        wait.Log(d.STR_RIDIC, 0, dpids.Count, ++p1);
                        if (wait.STORNO)
                        {
                            // Cancelling returns at once, leaving the header, footer and any
                            // driver blocks already written.
                            return;
                        }

                        // Per-driver totals, all starting at zero: km1–km6 and km13 per category,
                        // km7 night, km8 holiday, km9 weekend, km10 Saturday, km12 Sunday and km11
                        // overall.
                        double km = 0;
                        double km1 = 0;
                        double km2 = 0;
                        double km3 = 0;
                        double km4 = 0;
                        double km5 = 0;
                        double km6 = 0;
                        double km7 = 0;
                        double km8 = 0;
                        double km9 = 0;
                        double km10 = 0;
                        double km11 = 0;
                        double km12 = 0;
                        double km13 = 0;

                        // Declared per driver, not per slice; each slice passes it to GetDuty by
                        // ref and then adds nightpre to it.
                        double night = 0;

                        double add;
                        double all;

                        double normnoat = 0;
                        double normart = 0;
                        double normcpext = 0;
                        double normpext = 0;
                        double normcpvet = 0;
                        double normpvet = 0;
                        double normpre = 0;

                        bbDataIVRidic data = new bbDataIVRidic();
                        data = rXXX.GetDriverDataIV(Info, CAS_OD, CAS_DO, d.ID_RIDICI);

                        List<AetrDay> rows = new List<AetrDay>();

                        DateTime CAS_OD1 = CAS_OD;
                        DateTime CAS_DO1 = CAS_DO;

                        // The effective bounds come from the loaded driver data combined with the
                        // requested interval, and all later filtering uses them.
                        DateTime CAS_Od = rXXX.GetTimeFrom(CAS_OD1, CAS_DO1, data);
                        DateTime CAS_Do = rXXX.GetTimeTo(CAS_OD1, CAS_DO1, data);
                        // Every duration sum below draws on this filter result, from its Items and
                        // its NocniSmeny items.
                        AetrFilterResult rast = data.Aetr.Filters.GetFilter(FMT.Rast, false, false);

                        // Interval lists for the two norm kinds; every slice of a day is bounded
                        // by the interval of each list that contains it.
                        List<NormInterval> norma1s = rXXX.GetNormInterval(CAS_Od, CAS_Do, data, FMT.Norma1);
                        List<NormInterval> norma2s = rXXX.GetNormInterval(CAS_Od, CAS_Do, data, FMT.Norma2);

                        string st1 = string.Empty;
                        string st2 = string.Empty;

                        // Collects distinct days: for each norma1 interval, days of its result
                        // that start inside [CAS_Od, CAS_Do) are added, with the ExistsAetrDay
                        // predicate keeping out a day already in rows.
                        foreach (NormInterval norma1 in norma1s)
                        {
                            AetrResult act1 = rXXX.GetActResult(norma1.NormKod, FMT.Norma1, data);
                            if (act1 != null)
                            {
                                foreach (AetrDay ad in act1.Days)
                                {
                                    if ((ad.AetrStart >= CAS_Od) && (ad.AetrStart < CAS_Do))
                                    {
                                        if (!rows.Exists(rXXX.ExistsAetrDay(ad)))
                                        {
                                            rows.Add(ad);
                                        }
                                    }
                                }
                            }
                        }

                        if (rows.Count > 0)
                        {
                            // Chronological order, so days are sliced and accumulated from the
                            // earliest start onwards.
                            rows.Sort(delegate(AetrDay c, AetrDay d1)
                            {
                                return c.AetrStart.CompareTo(d1.AetrStart);
                            });

                            foreach (AetrDay row in rows)
                            {
                                DateTime start = row.AetrStart;
                                // Each day spans from AetrStart up to AetrDODStart, and the loop
                                // below walks that span.
                                DateTime end = row.AetrDODStart;
                                NormInterval norma;
                                NormInterval norma2;
                                DateTime next;

                                double vikend = 0;
                                double svatek = 0;
                                double sobota = 0;
                                double nedele = 0;
                                double nightcpext = 0;
                                double nightcpvet = 0;
                                double nightpext = 0;
                                double nightpvet = 0;
                                double nightpre = 0;
                                double n1 = 0;
                                double n2 = 0;

                                // Slicing: each step ends at the earliest of the day end, the
                                // current norma1 end and the current norma2 end. Example: day
                                // 06:00–18:00, norma1 ending 10:00, norma2 ending 14:00, later
                                // intervals longer: slices 06–10, 10–14, 14–18.
                                for (DateTime f = start; f < end; f = next)
                                {
                                    // Reset per slice, so a slice that is not on a holiday or
                                    // weekend adds zero to those totals.
                                    vikend = 0;
                                    svatek = 0;
                                    sobota = 0;
                                    nedele = 0;

                                    norma = reportpomoci.FindInterval(f, norma1s);
                                    norma2 = reportpomoci.FindInterval(f, norma2s);

                                    AetrResult act1 = rXXX.GetActResult(norma.NormKod, FMT.Norma1, data);
                                    AetrResult act2 = rXXX.GetActResult(norma2.NormKod, FMT.Norma2, data);

                                    // st1 and st2 hold the norm names in force for the current
                                    // slice and are rewritten only when either name changes.
                                    if ((act1 != null && st1 != act1.Norma.Name) || (st1 != string.Empty && act1 == null) || (act2 != null && st2 != act2.Norma.Name) || (st2 != string.Empty && act2 == null))
                                    {
                                        if (act1 != null)
                                        {
                                            st1 = act1.Norma.Name;
                                        }
                                        else
                                        {
                                            st1 = string.Empty;
                                        }

                                        if (act2 != null)
                                        {
                                            st2 = act2.Norma.Name;
                                        }
                                        else
                                        {
                                            st2 = string.Empty;
                                        }
                                    }

                                    next = reportpomoci.Min(new DateTime[] { end, norma.CAS_DO, norma2.CAS_DO });

                                    aetrIntervals.Clear();

                                    // Values from GetPra and GetSluzba over the whole slice; they
                                    // are added to the CPvet and Pext sums below, so those totals
                                    // include them.
                                    n1 = bbReport.GetPra(data, f, next);
                                    n2 = bbReport.GetSluzba(data, f, next);

                                    normcpext = rast.Items.Sum(f, next, new string[] { FMT.CPext }, FMT.Duration);
                                    normcpvet = rast.Items.Sum(f, next, new string[] { FMT.CPvet }, FMT.Duration);
                                    normpext = rast.Items.Sum(f, next, new string[] { FMT.Pext }, FMT.Duration);
                                    normpvet = rast.Items.Sum(f, next, new string[] { FMT.Pvet }, FMT.Duration);
                                    normpre = rast.Items.Sum(f, next, new string[] { FMT.Pre }, FMT.Duration);
                                    normnoat = rast.Items.Sum(f, next, new string[] { FMT.NO_AT }, FMT.Duration);
                                    normart = rast.Items.Sum(f, next, new string[] { FMT.Art }, FMT.Duration);

                                    normcpvet += n1;
                                    normpext += n2;

                                    // Night intervals inside the slice, built from night-shift
                                    // items. The night sums count only the part of each category
                                    // that lies in them, plus GetPra and GetSluzba over the same
                                    // intervals.
                                    aetrIntervals = rXXX.GetNightInterval(f, next, rast.NocniSmeny.Items);

                                    nightcpext = rXXX.GetIntervalsSum(rast, f, next, new string[] { FMT.CPext }, aetrIntervals);
                                    nightcpvet = rXXX.GetIntervalsSum(rast, f, next, new string[] { FMT.CPvet }, aetrIntervals);
                                    nightpext = rXXX.GetIntervalsSum(rast, f, next, new string[] { FMT.Pext }, aetrIntervals);
                                    nightpvet = rXXX.GetIntervalsSum(rast, f, next, new string[] { FMT.Pvet }, aetrIntervals);
                                    nightpre = rXXX.GetIntervalsSum(rast, f, next, new string[] { FMT.Pre }, aetrIntervals);

                                    add = bbReport.GetPra(data, aetrIntervals);
                                    all = bbReport.GetSluzba(data, aetrIntervals);

                                    nightcpvet += add;
                                    nightpext += all;

                                    // GetDuty combines the four category values into night by ref,
                                    // and Pre is added separately; km is computed the same way
                                    // from the full-slice sums.
                                    bbReport.GetDuty(ref night, nightcpext, nightcpvet, nightpext, nightpvet);

                                    night += nightpre;

                                    bbReport.GetDuty(ref km, normcpext, normcpvet, normpext, normpvet);
                                    km += normpre;

                                    // A slice counts only if CPext+CPvet+Pext is positive;
                                    // otherwise none of its values, not even Pvet, Pre, Art or
                                    // NO_AT, reach the totals.
                                    if ((normcpext + normcpvet + normpext) > 0)
                                    {
                                        // Calendar tests use the local time of the slice start f,
                                        // so a slice is classed by the day it starts on; a holiday
                                        // and a weekend day can both apply.
                                        if (data.Svatky.JeSvatek(f.ToLocalTime()))
                                        {
                                            svatek = km;
                                        }

                                        // Saturday and Sunday both feed vikend, and each is also
                                        // kept separately in sobota or nedele.
                                        if (f.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                                        {
                                            sobota = km;
                                            vikend = km;
                                        }

                                        if (f.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                                        {
                                            nedele = km;
                                            vikend = km;
                                        }
                                        km1 += normcpext;
                                        km2 += normcpvet;
                                        km3 += normpext;
                                        km4 += normpvet;
                                        km5 += normpre;
                                        km6 += normart;
                                        km13 += normnoat;
                                        km7 += night;
                                        km8 += svatek;
                                        km9 += vikend;
                                        km10 += sobota;
                                        km12 += nedele;
                                        km11 += km;
                                    }
                                }
                            }
                        }
                        // A driver is written when any overall time was counted, or for every
                        // driver when the s8 parameter is empty.
                        if (km11 > 0 || REPParams.GetParam(ReportID + FMT.s8) == string.Empty)
                        {
                            // With an empty s9 parameter the d1 block is used. Otherwise an s9
                            // block carries the personal number and the Saturday and Sunday
                            // totals. Both variants then receive the shared fields below.
                            if (REPParams.GetParam(ReportID + FMT.s9) == string.Empty)
                            {
                                this.AddBlock(FMT.d1);
                            }
                            else
                            {
                                this.AddBlock(FMT.s9);
                                this.SetValue(FMT.s9, FMT.Value, d.OSOBNICISLO);
                                this.SetValue(FMT.s8_1, FMT.Value, bbReport.GetSumUnitHodMin((km10)));
                                this.SetValue(FMT.s8_3, FMT.Value, bbReport.GetSumUnitHodMin((km12)));
                            }
                            this.SetValue(FMT.s2, FMT.Value, d.STR_RIDIC);
                            this.SetValue(FMT.d1_1, FMT.Value, bbReport.GetSumUnitHodMin(km1));
                            this.SetValue(FMT.d1_2, FMT.Value, bbReport.GetSumUnitHodMin(km2));
                            this.SetValue(FMT.s3, FMT.Value, bbReport.GetSumUnitHodMin(km3));
                            this.SetValue(FMT.s4, FMT.Value, bbReport.GetSumUnitHodMin(km4));
                            this.SetValue(FMT.s5, FMT.Value, bbReport.GetSumUnitHodMin(km5));
                            this.SetValue(FMT.s6, FMT.Value, bbReport.GetSumUnitHodMin(km6));
                            this.SetValue(FMT.s6_1, FMT.Value, bbReport.GetSumUnitHodMin(km13));
                            this.SetValue(FMT.s7, FMT.Value, bbReport.GetSumUnitHodMin(km11));
                            this.SetValue(FMT.s8_2, FMT.Value, bbReport.GetSumUnitHodMin(km7));
                            this.SetValue(FMT.s8_4, FMT.Value, bbReport.GetSumUnitHodMin(km9));
                            this.SetValue(FMT.s8_5, FMT.Value, bbReport.GetSumUnitHodMin(km8));
                        }
                    }

                    // When cancel was requested while this driver was being processed, an s10
                    // block is appended; the next driver's check then returns.
                    if (wait.STORNO)
                    {
                        this.AddBlock(FMT.s10);
                    }
                }
            }
        }

        #region Custom repository images

        /// <summary>
        /// Only FMT.HistoryLogo resolves to an image; any other name yields null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == FMT.HistoryLogo)
            {
                return ICONS.TACHO;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Dispatches by item name; XSet and XHelp may set pr_ExitHelp through ref.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            if (item.Name == FMT.s14)
            {
                rXXX.XText(Info, item.Name);
            }

            if (item.Name == FMT.s3_1)
            {
                rXXX.XCheck(Info, item.Name);
            }

            if (item.Name == FMT.s6_11)
            {
                rXXX.XCheck(Info, item.Name);
            }

            if (item.Name == FMT.d2)
            {
                rXXX.XSet(new string[] { FMT.File1, FMT.File2, FMT.File3, FMT.File4 }, ref pr_ExitHelp);
            }

            if (item.Name == FMT.undo)
            {
                rXXX.XHelp(FMT.Help2, ref pr_ExitHelp);
            }

            if (item.Name == FMT.d1_3)
            {
                rXXX.XHelp(FMT.Help4, ref pr_ExitHelp);
            }

            if (item.Name == FMT.d1_4)
            {
                rXXX.XHelp(FMT.Help1, ref pr_ExitHelp);
            }

            // Without the flag, every click rebuilds the report, including clicks on items that
            // match none of the names; with it, the rebuild is skipped once and the flag is reset.
            if (!pr_ExitHelp)
            {
                UpdateReport();
            }
            else
            {
                pr_ExitHelp = false;
            }
        }

        #endregion
    }
}
