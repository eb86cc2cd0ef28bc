/*
 * Builds a driver's work calendar report. MakeReport captures the parameters, loads the driver and
 * calls UpdateReport. UpdateReport clears the pages, and BuildReport then adds blocks in a fixed
 * order: a header, norm and per-day rows, a summary, then optional overspeed and event lists. Each
 * local day is cut into pieces at the ends of the work-norm and shift-norm intervals, and each
 * piece sums activity and document time over its own span. ActiveItemClicked handles clicks on
 * option items and rebuilds through UpdateReport unless skipUpdate was set, so MakeReport must
 * have run before any click.
 */
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Options changed by ActiveItemClicked are read in BuildReport through REPParams.GetParam,
    /// where any non-empty value means the option is on.
    /// </summary>
    public class r091WorkCalendar: milaBexReport
    {
        /// <summary>
        /// Set by MakeReport; used for the option values shown in the header and passed to the rXXX
        /// click handlers.
        /// </summary>
        private bbDBAppInfo appInfo = null;
        /// <summary>
        /// Set through ref by the settings and help handlers in ActiveItemClicked.
        /// </summary>
        private bool skipUpdate = false;
        /// <summary>
        /// Source of the report interval (CAS_OD/CAS_DO), norms, documents, activities, holidays
        /// and events; MakeReport replaces this initial empty instance.
        /// </summary>
        private bbDataIVRidic driverData = new bbDataIVRidic();
        /// <summary>
        /// Kept so that every rebuild can open its own database commander from Info.
        /// </summary>
        private milaBexReportParams reportParams = new milaBexReportParams();

        private bool reportFlag;

        /// <summary>
        /// Loaded once by MakeReport; when it is null, BuildReport adds no blocks and the cleared
        /// document stays empty.
        /// </summary>
        private bbRIDIC driver;

        public r091WorkCalendar()
        {
        }

        public override string ReportID
        {
            get { return Texts.Keys.ReportId(); }
        }

        public override string ReportName
        {
            get { return REPLNG.r001; }
        }

        public override string ReportDescription
        {
            get { return REPLNG.LOC_vykazy_ridice; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpDriver(); }
        }

        public override string[] WorkGroups
        {
            // No work groups are returned: an empty array, not null.
            get { return new string[0]; }
        }

        public override Image ReportIcon
        {
            get { return ReportImages.Icon(); }
        }

        /// <summary>
        /// MakeReport reads Info, DataDriver and ID_RIDICI from the params object built from these
        /// types.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Ridic,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        /// <summary>
        /// The commander that loads the driver is disposed straight away, so every later rebuild
        /// opens its own. Template localization runs before the first build.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            driverData = reportparams.DataDriver;
            reportParams = reportparams;
            using (bbDBCommander c = reportparams.Info.Database.CreateCommander())
            {
                driver = bbRIDIC.LoadByID(c, reportparams.ID_RIDICI);
            }

            this.Template.Localize(this.GetType(), null);
            UpdateReport();
        }

        /// <summary>
        /// Runs for the first build and again after option clicks; clearing the pages first keeps a
        /// rebuild from appending to the previous document.
        /// </summary>
        public void UpdateReport()
        {
            base.Pages.ClearDocument();
            reportFlag = ReportHelper.ReadFlag();
            BuildReport();
        }

        private void BuildReport()
        {
            using (bbDBCommander dbli = reportParams.Info.Database.CreateCommander())
            {
                // Returning inside the using still disposes the commander, and the page stays
                // empty because UpdateReport already cleared it.
                if (driver == null)
                    return;

                base.AddBlock(Texts.Keys.BlockHeader());
                // An empty firm-name parameter falls back to the default firm text.
                if (REPParams.GetParam(Texts.Keys.FirmName()) == string.Empty)
                    SetValue(Texts.Keys.FirmName(), Texts.Keys.Text(),
                        REPLNG.initFirmName);
                else
                    this.SetValue(Texts.Keys.FirmName(), Texts.Keys.Text(),
                        REPParams.GetParam(Texts.Keys.FirmName()));

                Fmt.SetReportInterval(this, driverData.CAS_OD, driverData.CAS_DO);
                SetValue(Texts.Keys.DriverName(), Texts.Keys.Text(), driver.STR_RIDIC);
                SetValue(Texts.Keys.CardNumber(), Texts.Keys.Text(), driver.CISLOKARTY);
                rXXX.SetValue(this, appInfo, new[]{Texts.Keys.ShowEmptyDays(), Texts.Keys.ShowOverspeed(), Texts.Keys.ShowEvents()});
                SetValue(Texts.Keys.Creator(), Texts.Keys.Text(), ReportHelper.CreatedBy());
                rXXX.FootServicePD(this);
                // ks walks the interval one day at a time until it reaches kf, the end of the
                // interval, which is not included.
                DateTime ks = driverData.CAS_OD;
                DateTime kf = driverData.CAS_DO;
                // Values prefixed k belong to the current piece, and values prefixed sum collect
                // the totals for the summary block.
                double kT1 = 0;
                double sumT1p = 0;
                double sumT2p = 0;
                double sumT3 = 0;
                double sumT2s = 0;
                double kDel2 = 0;
                double sumDel2 = 0;
                double sumDel1s = 0;
                double sumSW = 0;
                double sumDel2s = 0;
                double sumT1 = 0;
                double sumDel3 = 0;
                int kDistance = 0;
                double kDel2s = 0;
                double kT1p = 0;
                double kT2p = 0;
                double kT3 = 0;
                double kT2s = 0;
                double kDel3 = 0;
                double kSW = 0;
                double kDel1s = 0;
                Color colDel4 = Color.Black;
                Color colT2s = Color.Black;
                // Norm intervals for the work kind and the shift kind over the whole report
                // interval; FindInterval looks each piece up in both lists.
                List<NormInterval> nisw = rXXX.GetNormInterval(driverData.CAS_OD,
                    driverData.CAS_DO, driverData, Texts.Keys.NormKindWork());
                List<NormInterval> nisc = rXXX.GetNormInterval(driverData.CAS_OD,
                    driverData.CAS_DO, driverData, Texts.Keys.NormKindShift());
                // Names of the work and shift norms last printed in a norm block, with empty
                // meaning none. Both start empty, so a first piece with neither norm gets no norm
                // block.
                string LastNFrame = string.Empty;
                string LastCFrame = string.Empty;
                // One pass per day; ks is the start of the day and d2 is the start of the next
                // local day.
                while (ks < kf)
                {
                    DateTime d1 = ks;
                    // Adding the day on the local clock keeps the local clock time, so across a
                    // daylight-saving change that day spans 23 or 25 hours in UTC.
                    DateTime d2 = ks.ToLocalTime().AddDays(1).ToUniversalTime();
                    DateTime kD5;
                    // Each pass covers x1 up to kD5, the earliest of d2 and the ends of the
                    // current work and shift intervals, so a piece lies under one work norm and
                    // one shift norm. Both found intervals end after x1 and d2 is after x1, so kD5
                    // is after x1 and the loop always advances. Example: a day from 00:00 whose
                    // work norm ends at 14:00 gives the pieces 00:00–14:00 and 14:00–24:00.
                    for (DateTime x1 = d1; x1 < d2; x1 = kD5)
                    {
                        // Per-piece values are reset here; kT1 is not reset and is set only
                        // through bbReport.GetDuty.
                        kT2s = 0;
                        kDel3 = 0;
                        kDel2 = 0;
                        colDel4 = Color.Black;
                        colT2s = Color.Black;
                        // FindInterval returns null when no interval covers x1. niw and nic are
                        // used right after this, so both lists need an interval that covers every
                        // instant of the report interval.
                        NormInterval niw = reportpomoci.FindInterval(x1, nisw);
                        NormInterval nic = reportpomoci.FindInterval(x1, nisc);
                        AetrResult aruiw = rXXX.GetActResult(
                            niw.NormKod, Texts.Keys.NormKindWork(), driverData);
                        AetrResult arui = rXXX.GetActResult(
                            nic.NormKod, Texts.Keys.NormKindShift(), driverData);
                        // A norm block is added when the work or shift norm name differs from the
                        // last printed one, including a change to or from a null result. Example:
                        // pieces under work norms A, A, B print a norm block before the first and
                        // third pieces only.
                        if (aruiw != null && LastNFrame != aruiw.Norma.Name ||
                            LastNFrame != string.Empty && aruiw == null ||
                            arui != null && LastCFrame != arui.Norma.Name ||
                            LastCFrame != string.Empty && arui == null)
                        {
                            base.AddBlock(Texts.Keys.BlockNorm());

                            this.SetValue(Texts.Keys.DayName(), Texts.Keys.Text(), Fmt.ShortDayName(x1.ToLocalTime().DayOfWeek));
                            // A piece that starts at local midnight shows only the date; one that
                            // starts mid-day after a norm boundary also shows the time.
                            if (x1.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                                this.SetValue(Texts.Keys.Date(), Texts.Keys.Text(),
                                    x1.ToLocalTime().Date.ToShortDateString());
                            else
                                this.SetValue(Texts.Keys.Date(), Texts.Keys.Text(),
                                    x1.ToLocalTime().ToString(Texts.Keys.DateTimeFormat()));


                            // LastNFrame and LastCFrame change only when a norm block prints, so
                            // each later comparison is against the last printed name.
                            if (aruiw != null)
                            {
                                this.SetValue(Texts.Keys.WorkNorm(), Texts.Keys.Text(),
                                    aruiw.Norma.Description);
                                LastNFrame = aruiw.Norma.Name;
                            }
                            else
                            {
                                this.SetValue(Texts.Keys.WorkNorm(), Texts.Keys.Text(),
                                    Texts.Keys.NoWorkNorm());
                                LastNFrame = string.Empty;
                            }

                            if (arui != null)
                            {
                                // When night shifts exist, only the first one's local start and
                                // end times are added to the shift norm description.
                                if (arui.NocniSmeny.Items.Count > 0)
                                {
                                    this.SetValue(Texts.Keys.ShiftNorm(), Texts.Keys.Text(),
                                        arui.Norma.Description + Texts.Keys.NightShiftStart() + arui.NocniSmeny
                                            .Items[0].CAS_OD.ToLocalTime().ToString(Texts.Keys.TimeFormat()) + Texts.Keys.TimeSeparator() + arui.NocniSmeny
                                            .Items[0].CAS_DO.ToLocalTime().ToString(Texts.Keys.TimeFormat()) + Texts.Keys.NightShiftEnd());
                                }
                                else
                                {
                                    this.SetValue(Texts.Keys.ShiftNorm(), Texts.Keys.Text(),
                                        arui.Norma.Description);
                                }

                                LastCFrame = arui.Norma.Name;
                            }
                            else
                            {
                                // With no shift norm result, the placeholder text is shown in dim
                                // gray.
                                this.SetValue(Texts.Keys.ShiftNorm(), Texts.Keys.Text(),
                                    Texts.Keys.NoShiftNorm() + ReportHelper.NoShiftNormText() + Texts.Keys.NightShiftEnd());
                                this.SetValue(Texts.Keys.ShiftNorm(), Texts.Keys.Color(), Color.DimGray);
                                LastCFrame = string.Empty;
                            }
                        }


                        kD5 = reportpomoci.Min(d2, niw.CAS_DO, nic.CAS_DO);
                        // Both document sums use the same piece bounds, x1 to kD5, as the activity
                        // sums below.
                        kDel1s = driverData.Doklady.Sum(Texts.Keys.DocumentType1(), x1, kD5);
                        kSW = driverData.Doklady.Sum(Texts.Keys.DocumentType2(), x1, kD5);
                        // Under a non-default work norm, activity times come from that norm's
                        // result; otherwise they come from the driver's Aetr items. Shift time
                        // comes from a non-default shift norm's items when there is one; otherwise
                        // it comes from the work norm's BePrestavky, or, with neither norm, it is
                        // 0.
                        if (aruiw != null && aruiw.Norma.Name != Texts.Keys.DefaultWorkNorm())
                        {
                            kT1p = aruiw.Items.Sum(x1, kD5, new string[]{Texts.Keys.Activity1()}, Texts.Keys.ActivityFilter());
                            kT2p = aruiw.Items.Sum(x1, kD5, new string[]{Texts.Keys.Activity2()}, Texts.Keys.ActivityFilter());
                            kT3 = aruiw.Items.Sum(x1, kD5, new string[]{Texts.Keys.Activity3()}, Texts.Keys.ActivityFilter());
                            if (arui != null && arui.Norma.Name != Texts.Keys.DefaultShiftNorm())
                            {
                                kT2s = arui.Items.SumLocal(x1, kD5, new string[]{Texts.Keys.ShiftActivity()}, Texts.Keys.ActivityFilter());
                            }
                            else
                            {
                                kT2s = aruiw.BePrestavky.SumBezDOD(x1, kD5);
                            }
                        }
                        else
                        {
                            kT1p = driverData.Aetr.Items.Sum(x1, kD5, new string[]{Texts.Keys.Activity1()}, Texts.Keys.ActivityFilter());
                            kT2p = driverData.Aetr.Items.Sum(x1, kD5, new string[]{Texts.Keys.Activity2()}, Texts.Keys.ActivityFilter());
                            kT3 = driverData.Aetr.Items.Sum(x1, kD5, new string[]{Texts.Keys.Activity3()}, Texts.Keys.ActivityFilter());
                            if (arui != null && arui.Norma.Name != Texts.Keys.DefaultShiftNorm())
                            {
                                kT2s = arui.Items.SumLocal(x1, kD5, new string[]{Texts.Keys.ShiftActivity()}, Texts.Keys.ActivityFilter());
                            }
                            else
                            {
                                // When no shift time can be computed, the shift column turns red
                                // and the extra column dim gray for this piece only, because both
                                // colors are reset at the start of each piece.
                                colDel4 = Color.Red;
                                colT2s = Color.DimGray;
                                kT2s = 0;
                            }
                        }

                        // kT1 is passed by reference and updated from this piece's three activity
                        // times and its shift time. It then feeds the day total, the holiday and
                        // weekend values and sumT1.
                        bbReport.GetDuty(ref kT1, kT1p,
                            kT2p, kT3, kT2s);
                        // A row is added when the piece has any activity or document time, or for
                        // every piece when empty days are turned on. The totals below grow only
                        // for pieces that get a row.
                        if (kT1p + kT2p + kT3 + kDel1s + kSW > 0 || REPParams.GetParam(Texts.Keys.ShowEmptyDays()) != string.Empty)
                        {
                            base.AddBlock(Texts.Keys.BlockDay());

                            this.SetValue(Texts.Keys.DayName(), Texts.Keys.Text(), Fmt.ShortDayName(x1.ToLocalTime().DayOfWeek));
                            if (x1.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                                this.SetValue(Texts.Keys.Date(), Texts.Keys.Text(),
                                    x1.ToLocalTime().Date.ToShortDateString());
                            else
                                this.SetValue(Texts.Keys.Date(), Texts.Keys.Text(),
                                    x1.ToLocalTime().ToString(Texts.Keys.DateTimeFormat()));

                            // The holiday check uses the piece's local start, so each piece is
                            // judged by the day it starts on.
                            if (driverData.Svatky.JeSvatek(x1.ToLocalTime()))
                            {
                                kDel2 = kT1;
                                this.SetValue(Texts.Keys.DayName(), Texts.Keys.Color(), Color.Orange);
                                this.SetValue(Texts.Keys.DayName(), Texts.Keys.Style(), Texts.Keys.HighlightStyle());
                                this.SetValue(Texts.Keys.Date(), Texts.Keys.Color(), Color.Orange);
                                this.SetValue(Texts.Keys.Date(), Texts.Keys.Style(), Texts.Keys.HighlightStyle());
                            }

                            // The weekend check runs after the holiday check. A holiday on a
                            // weekend therefore adds kT1 to both the holiday and weekend sums and
                            // is shown sky blue rather than orange.
                            if (x1.ToLocalTime().DayOfWeek == DayOfWeek.Saturday || x1.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                            {
                                kDel3 = kT1;
                                this.SetValue(Texts.Keys.DayName(), Texts.Keys.Style(), Texts.Keys.HighlightStyle());
                                this.SetValue(Texts.Keys.Date(), Texts.Keys.Style(), Texts.Keys.HighlightStyle());
                                this.SetValue(Texts.Keys.DayName(), Texts.Keys.Color(), Color.SkyBlue);
                                this.SetValue(Texts.Keys.Date(), Texts.Keys.Color(), Color.SkyBlue);
                            }

                            this.SetValue(Texts.Keys.DayActivity1(), Texts.Keys.Text(),
                                bbReport.GetDatUnitHodMin(kT1p));
                            this.SetValue(Texts.Keys.DayActivity2(), Texts.Keys.Text(), bbReport.GetDatUnitHodMin(kT2p));
                            this.SetValue(Texts.Keys.DayActivity3(), Texts.Keys.Text(), bbReport.GetDatUnitHodMin(kT3));
                            this.SetValue(Texts.Keys.DayShift(), Texts.Keys.Text(), bbReport.GetDatUnitHodMin(kT2s));
                            // These colors stay black unless the no-norm branch set them for this
                            // piece.
                            this.SetValue(Texts.Keys.DayShift(), Texts.Keys.Color(), colDel4);
                            this.SetValue(Texts.Keys.DayDocument1(), Texts.Keys.Text(), bbReport.GetDatUnitHodMin(kDel1s));
                            this.SetValue(Texts.Keys.DayDocument2(), Texts.Keys.Text(), bbReport.GetDatUnitHodMin(kSW));
                            this.SetValue(Texts.Keys.DayExtra(), Texts.Keys.Text(), bbReport.GetDatUnitHodMin(kDel2s));
                            this.SetValue(Texts.Keys.DayExtra(), Texts.Keys.Color(), colT2s);
                            this.SetValue(Texts.Keys.DayTotal(), Texts.Keys.Text(), bbReport.GetDatUnitHodMin(kT1));


                            // Each sum adds the piece values just printed, so the summary matches
                            // the column totals of the printed rows.
                            sumT1p += kT1p;
                            sumT2p += kT2p;
                            sumT3 += kT3;
                            sumT2s += kT2s;
                            sumDel2s += kDel2s;
                            sumDel2 += kDel2;
                            sumDel3 += kDel3;
                            sumDel1s += kDel1s;
                            sumSW += kSW;
                            sumT1 += kT1;
                        }
                    }

                    // ks takes the same local-day step as d2, so the next day starts where this
                    // day's last piece ended.
                    ks = ks.ToLocalTime().AddDays(1).ToUniversalTime();
                }

                base.AddBlock(Texts.Keys.BlockSummary());
                SetValue(Texts.Keys.SummaryLabel(), Texts.Keys.Text(), ReportHelper.SummaryText());
                SetValue(Texts.Keys.SumActivity1(), Texts.Keys.Text(), bbReport.GetSumUnitHodMin(sumT1p));
                SetValue(Texts.Keys.SumActivity2(), Texts.Keys.Text(),
                    bbReport.GetSumUnitHodMin(sumT2p));
                SetValue(Texts.Keys.SumActivity3(), Texts.Keys.Text(),
                    bbReport.GetSumUnitHodMin(sumT3));
                SetValue(Texts.Keys.SumShift(), Texts.Keys.Text(),
                    bbReport.GetSumUnitHodMin(sumT2s));
                SetValue(Texts.Keys.SumExtra(), Texts.Keys.Text(),
                    bbReport.GetSumUnitHodMin(sumDel2s));
                SetValue(Texts.Keys.SumDocument1(), Texts.Keys.Text(), bbReport.GetSumUnitHodMin(sumDel1s));
                SetValue(Texts.Keys.SumDocument2(), Texts.Keys.Text(), bbReport.GetSumUnitHodMin(sumSW));
                SetValue(Texts.Keys.SumTotal(), Texts.Keys.Text(), bbReport.GetSumUnitHodMin(sumT1));
                SetValue(Texts.Keys.SumHoliday(), Texts.Keys.Text(), bbReport.GetSumUnitHodMin(sumDel2));
                SetValue(Texts.Keys.SumWeekend(), Texts.Keys.Text(), bbReport.GetSumUnitHodMin(sumDel3));
                SetValue(Texts.Keys.Distance(), Texts.Keys.Text(),
                    kDistance.ToString(Texts.Keys.NumberFormat()) + Texts.Keys.Space() + REPLNG.km);

                // The overspeed list is loaded only when its option is on. A record whose Typ
                // matches the overspeed type gets a plain block; any other record gets a block
                // that also shows its Duvod.
                if (REPParams.GetParam(Texts.Keys.ShowOverspeed()) != string.Empty)
                {
                    List<RepOverspeed> kOverlist = RepOverspeed.Load(dbli, driverData, driverData.CAS_OD, driverData.CAS_DO);

                    base.AddBlock(Texts.Keys.BlockOverspeedHeader());
                    foreach (RepOverspeed k in kOverlist)
                    {
                        if (k.Typ == Texts.Keys.OverspeedType())
                        {
                            base.AddBlock(Texts.Keys.BlockOverspeed());
                        }
                        else
                        {
                            base.AddBlock(Texts.Keys.BlockOverspeedReason());
                            this.SetValue(Texts.Keys.Description(), Texts.Keys.Text(), k.Duvod);
                        }

                        this.SetValue(Texts.Keys.Vehicle(), Texts.Keys.Text(), k.Vozidlo);
                        // The interval text joins the start date with the end's time of day.
                        this.SetValue(Texts.Keys.Interval(), Texts.Keys.Text(),
                            k.Cas_od.ToLocalTime().ToShortDateString() + Texts.Keys.Space() +
                            k.Cas_do.ToLocalTime().ToLongTimeString());

                        this.SetValue(Texts.Keys.Duration(), Texts.Keys.Text(), k.Delka.ToString());
                        this.SetValue(Texts.Keys.MaxSpeed(), Texts.Keys.Text(),
                            k.MAX.ToString(Texts.Keys.NumberFormat()) + Texts.Keys.Space() + REPLNG.kmh);
                        SetValue(Texts.Keys.AvgSpeed(), Texts.Keys.Text(),
                            k.AVG.ToString(Texts.Keys.NumberFormat()) + Texts.Keys.Space() + REPLNG.kmh);
                        SetValue(Texts.Keys.AvgSpeedOver(), Texts.Keys.Text(),
                            (k.AVG - 6).ToString(Texts.Keys.NumberFormat()) + Texts.Keys.Space() + REPLNG.kmh);
                    }

                    base.AddBlock(Texts.Keys.BlockOverspeedFooter());
                }

                // Events come from the loaded driver data, not from the database. Each driver and
                // co-driver field shows the unknown text when the name is blank after trimming.
                if (REPParams.GetParam(Texts.Keys.ShowEvents()) != string.Empty)
                {
                    base.AddBlock(Texts.Keys.BlockEventsHeader());

                    foreach (bbDigitachEvent tab in driverData.Udalosti.Items)
                    {
                        base.AddBlock(Texts.Keys.BlockEvent());

                        this.SetValue(Texts.Keys.Description(), Texts.Keys.Text(),
                            tab.Typ.ToClassString() + Texts.Keys.Space() + tab.Typ.ToDetailString());
                        this.SetValue(Texts.Keys.EventStart(), Texts.Keys.Text(),
                            tab.CasVzniku.ToLocalTime().ToString());
                        this.SetValue(Texts.Keys.EventEnd(), Texts.Keys.Text(),
                            tab.CasKonce.ToLocalTime().ToString());
                        // Duration is end minus start, shown as a TimeSpan in its default string
                        // form.
                        this.SetValue(Texts.Keys.Duration(), Texts.Keys.Text(),
                            (tab.CasKonce - tab.CasVzniku).ToString());
                        if (tab.RidicVzniku.DBRidic.STR_RIDIC.Trim() != string.Empty)
                            this.SetValue(Texts.Keys.DriverStart(), Texts.Keys.Text(),
                                tab.RidicVzniku.DBRidic.STR_RIDIC);
                        else
                            this.SetValue(Texts.Keys.DriverStart(), Texts.Keys.Text(),
                                REPLNG.unknow);
                        if (tab.RidicKonce.DBRidic.STR_RIDIC.Trim() != string.Empty)
                            this.SetValue(Texts.Keys.DriverEnd(), Texts.Keys.Text(),
                                tab.RidicKonce.DBRidic.STR_RIDIC);
                        else
                            this.SetValue(Texts.Keys.DriverEnd(), Texts.Keys.Text(),
                                REPLNG.unknow);
                        if (tab.SpolujezdecVzniku.DBRidic.STR_RIDIC.Trim() != string.Empty)
                            this.SetValue(Texts.Keys.CodriverStart(), Texts.Keys.Text(),
                                tab.SpolujezdecVzniku.DBRidic.STR_RIDIC);
                        else
                            this.SetValue(Texts.Keys.CodriverStart(), Texts.Keys.Text(),
                                REPLNG.unknow);
                        if (tab.SpolujezdecKonce.DBRidic.STR_RIDIC.Trim() != string.Empty)
                            this.SetValue(Texts.Keys.CodriverEnd(), Texts.Keys.Text(),
                                tab.SpolujezdecKonce.DBRidic.STR_RIDIC);
                        else
                            this.SetValue(Texts.Keys.CodriverEnd(), Texts.Keys.Text(),
                                REPLNG.unknow);
                        SetValue(Texts.Keys.Cause(), Texts.Keys.Text(), tab.Pricina);
                    }
                }
            }
        }

        /// <summary>
        /// Only the one known image name returns an image; any other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == Texts.Keys.ImageName())
                return ReportImages.Image();
            return null;
        }

        /// <summary>
        /// Each name that matches runs its handler, and the report is rebuilt even for a name that
        /// matches none. If the settings or help handler sets skipUpdate, this click skips the
        /// rebuild and clears the flag, so the next click rebuilds.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == Texts.Keys.ShowEmptyDays())
                rXXX.XCheck(appInfo, item.Name);
            if (item.Name == Texts.Keys.ShowOverspeed())
                rXXX.XCheck(appInfo, item.Name);
            if (item.Name == Texts.Keys.ShowEvents())
                rXXX.XCheck(appInfo, item.Name);
            if (item.Name == Texts.Keys.FirmName())
                rXXX.XText(appInfo, item.Name);
            if (item.Name == Texts.Keys.NormSettings())
                rXXX.XSet(new string[]{Texts.Keys.NormSetting1(), Texts.Keys.NormSetting2(), Texts.Keys.NormSetting3(), Texts.Keys.NormSetting4()}, ref skipUpdate);
            if (item.Name == Texts.Keys.HelpItem1())
                rXXX.XHelp(Texts.Keys.HelpTopic1(), ref skipUpdate);
            if (item.Name == Texts.Keys.HelpItem2())
                rXXX.XHelp(Texts.Keys.HelpTopic2(), ref skipUpdate);
            if (!skipUpdate)
                UpdateReport();
            else
                skipUpdate = false;
        }
    }
}
