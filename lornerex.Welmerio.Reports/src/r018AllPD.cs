/*
 * Builds a per-driver duty report for one period, either for one firm or for all firms, with night
 * duty split by the source of its night intervals. MakeReport stores the parameters, reloads the
 * template and calls UpdateReport, which wraps DoUpdateReport so the wait window is hidden on
 * every exit. DoUpdateReport cuts each listed driver's period at local midnight and at
 * norm-interval ends, then sums A, B, C and breaks over each whole segment. Night duty comes
 * either from the post result's shift nights or from default night intervals. Totals, weekend,
 * Saturday, Sunday and holiday duty and a count of segments with duty are kept per driver, and a
 * second report option switches to an extended row block. ActiveItemClicked rebuilds the report
 * after a click unless a handler set skipUpdate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports;

public class r018AllPD : milaBexReport
{
    /// <summary>
    /// Null until MakeReport sets it; DoUpdateReport dereferences it with !, so UpdateReport needs
    /// a prior MakeReport.
    /// </summary>
    private lornerex.Welmerio.Bussiness.bbDBAppInfo? info;

    /// <summary>
    /// Zero means no firm filter: no firm is loaded and drivers of every firm are listed.
    /// </summary>
    private long firmId;

    private lornerex.Welmerio.Objects.bbFIRMA? firm;

    /// <summary>
    /// Set through ref by rXXX.XSet or rXXX.XHelp; when true, the rebuild after that click is
    /// skipped and the flag is cleared.
    /// </summary>
    private bool skipUpdate;

    private bool pdActive;

    /// <summary>
    /// One wait window per instance: it shows per-driver progress, its STORNO flag stops the driver
    /// loop, and UpdateReport hides it.
    /// </summary>
    private readonly lornerex.Welmerio.Forms.TG_WAIT wait = new lornerex.Welmerio.Forms.TG_WAIT();

    private DateTime dateFrom = DateTime.Today;

    private DateTime dateTo = DateTime.Today;

    /// <summary>
    /// Reused by every segment; the branch taken in the segment loop replaces it with that
    /// segment's night intervals.
    /// </summary>
    private lornerex.Welmerio.AetrIII.Libs.AetrIntervals nightIntervals = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals();

    public r018AllPD()
    {
    }

    /// <summary>
    /// Loads the template at construction; the parameterless constructor leaves Template unset
    /// until MakeReport.
    /// </summary>
    public r018AllPD(lornerex.App.bbLng lng)
    {
        this.LoadTemplate();
    }

    /// <summary>
    /// Reloaded on every MakeReport, so each build starts from a freshly loaded, localized
    /// template.
    /// </summary>
    private void LoadTemplate()
    {
        base.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::ReportKit.Templates.AllPD());
        base.Template.Localize(GetType());
    }

    public override string ReportID => a.bm.췘췢();

    public override string ReportName => (string)REPLNG.r018AllPD;

    public override string ReportDescription => (string)REPLNG.GRP_AllDrivers;

    public override lornerex.Welmerio.Reports.milaBexReportGroupInfo ReportGroup => new lornerex.Welmerio.Reports.grpDrivers();

    public override string[] WorkGroups => new string[2] { a.bm.췂췹(), a.bm.췂춖() };

    public override Image? ReportIcon => global::ReportKit.Icons.DriverGroup();

    /// <summary>
    /// The host must supply these before MakeReport; they arrive as Info, CAS_OD, CAS_DO and
    /// ID_FIRMY.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[3]
    {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Interval,
            milaBexReportParams.ReportParamType.Firma
    };

    /// <summary>
    /// The finally hides the wait window on completion, on an early return for a missing firm, on
    /// cancel and on an exception.
    /// </summary>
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
    /// DoUpdateReport reads only the fields, so they are set before UpdateReport runs.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        info = reportparams.Info;
        dateFrom = reportparams.CAS_OD;
        dateTo = reportparams.CAS_DO;
        firmId = reportparams.ID_FIRMY;
        this.LoadTemplate();
        UpdateReport();
    }

    public void DoUpdateReport()
    {
        wait.StornoEnable();
        // Cleared before the firm check, so an early return leaves an empty document.
        base.Pages.ClearDocument();
        pdActive = global::ReportKit.PDCalc.IsActive();
        using lornerex.DBII.bbDBCommander bbDBCommander = info!.Database.CreateCommander();
        if (firmId != 0L)
        {
            // Loaded only to check that the firm exists; if it is missing, a message is shown and
            // no rows are built.
            firm = lornerex.Welmerio.Objects.bbFIRMA.LoadByID(bbDBCommander, firmId);
            if (firm == null)
            {
                MessageBox.Show((string)REPLNG.NoFirm, (string)REPLNG.CaptionNoFirm);
                return;
            }
        }
        AddBlock(a.bm.춺춹());
        rXXX.HeadService(this, info, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
        SetValue(a.bm.췰췕(), a.bm.췥(), info.Uzivatel.STR_UZIVATEL);
        Fmt.SetReportInterval(this, dateFrom, dateTo);
        // Writes both per-report options into the header: the first later decides whether drivers
        // with no duty are left out, the second decides which row block is used.
        rXXX.SetValue(this, this.info, this.ReportID + a.bm.췝췝());
        rXXX.SetValue(this, this.info, this.ReportID + a.bm.췘췶());
        base.SetValue(a.bm.췂췌(), a.bm.췥(), global::ReportKit.PDCalc.InfoText());
        rXXX.FootServicePD(this, this.info);
        // Hidden drivers are loaded too; the sort with Ascending: false fixes the row order.
        object[] allDrivers = lornerex.Welmerio.Objects.bbRIDIC.Load(bbDBCommander, this.info, ShowHidden: true);
        allDrivers = new lornerex.Libs.Utils.bbPropertyComparer(a.bm.췝췞(), Ascending: false).SortArray(allDrivers);
        int listedCount = 0;
        List<lornerex.Welmerio.Objects.bbRIDIC> list = rXXX.DriverCountbyFirm(allDrivers, this.firmId);
        foreach (lornerex.Welmerio.Objects.bbRIDIC item in list)
        {
            // Drivers of other firms are skipped before the counter advances, so listedCount counts only
            // listed drivers.
            if (this.firmId != 0L && this.firmId != item.ID_FIRMY)
            {
                continue;
            }
            this.wait.Log(item.STR_RIDIC, 0, list.Count, ++listedCount);
            if (this.wait.STORNO)
            {
                break;
            }
            // Loaded once per driver for the whole period; both norm-interval lists and every
            // segment sum read from it.
            bbDataIVRidic? driverData = rXXX.GetDriverDataIV(this.info, this.dateFrom, this.dateTo, item.ID_RIDICI);
            DateTime periodEnd = this.dateTo;
            double segmentTotal = 0.0;
            double shiftNight = 0.0;
            double plainNight = 0.0;
            double total = 0.0;
            double totalShiftNight = 0.0;
            double totalPlainNight = 0.0;
            double weekend = 0.0;
            double holiday = 0.0;
            double saturday = 0.0;
            double sunday = 0.0;
            double totalA = 0.0;
            double totalB = 0.0;
            double totalC = 0.0;
            double totalBreaks = 0.0;
            // Counts segments with positive duty, not days: a day cut by a norm end can add two.
            int all = 0;
            // Two norm-interval lists built with different selectors; FindInterval picks the
            // interval that holds each segment start, and its CAS_DO bounds the segment.
            List<NormInterval> preIntervals = rXXX.GetNormInterval(this.dateFrom, this.dateTo, driverData, a.bm.췟춐());
            List<NormInterval> postIntervals = rXXX.GetNormInterval(this.dateFrom, this.dateTo, driverData, a.bm.췰춇());
            DateTime dayStart = this.dateFrom;
            DateTime start = dayStart;
            // The outer loop moves one local day at a time and the inner loop cuts the day at norm
            // ends. Example: Fri 20:00 to Sun 10:00 local with no norm end inside gives three
            // segments, one ending at each local midnight and the last at 10:00.
            for (; dayStart < periodEnd; dayStart = start)
            {
                // The times are in UTC: the next local midnight after dayStart is found in local
                // time and converted back, and the Min caps the last day at dateTo.
                DateTime dayEnd = bbDateTime.StartOfTheDay(dayStart.ToLocalTime().AddDays(1.0)).ToUniversalTime();
                dayEnd = reportpomoci.Min(this.dateTo, dayEnd);
                while (start < dayEnd)
                {
                    // Zeroed per segment, so only the branch taken below gives one of them a value
                    // and the other adds nothing to its total for this segment.
                    shiftNight = 0.0;
                    plainNight = 0.0;
                    double shiftB = 0.0;
                    double shiftC = 0.0;
                    double shiftBreaks = 0.0;
                    double nightA = 0.0;
                    double nightB = 0.0;
                    double nightC = 0.0;
                    double nightBreaks = 0.0;
                    double segmentA;
                    double segmentB;
                    double segmentC;
                    double segmentBreaks;
                    NormInterval preNorm = reportpomoci.FindInterval(start, preIntervals);
                    NormInterval postNorm = reportpomoci.FindInterval(start, postIntervals);
                    AetrResult? preActResult = rXXX.GetActResult(preNorm.NormKod, a.bm.췟춐(), driverData);
                    AetrResult? postActResult = rXXX.GetActResult(postNorm.NormKod, a.bm.췰춇(), driverData);
                    // The earliest of the day end and both interval ends, so a segment never
                    // crosses local midnight or a norm change, and one weekday, one holiday check
                    // and one pair of norm results hold throughout it.
                    DateTime end = reportpomoci.Min(new DateTime[3] { dayEnd, preNorm.CAS_DO, postNorm.CAS_DO });
                    nightIntervals.Clear();
                    // These cover the whole segment and are added to the segment B and C in both
                    // branches; extras inside night intervals are fetched separately over
                    // nightIntervals.
                    double extraWork = bbReport.GetPra(driverData, start, end);
                    double extraStandby = bbReport.GetSluzba(driverData, start, end);
                    // With a usable pre result, the segment sums come from its items and the
                    // breaks from BePrestavky.SumBezDOD; otherwise they come from driverData.Aetr
                    // items and the breaks are zero.
                    if (preActResult != null && preActResult.Norma.Name != a.bm.췰춮())
                    {
                        segmentA = preActResult.Items.Sum(start, end, new string[1]
                        {
                            a.bm.췧춟()
                        }, a.bm.췧춚());
                        segmentB = preActResult.Items.Sum(start, end, new string[1]
                        {
                            a.bm.췧췯()
                        }, a.bm.췧춚());
                        segmentC = preActResult.Items.Sum(start, end, new string[1]
                        {
                            a.bm.췧출()
                        }, a.bm.췧춚());
                        segmentBreaks = preActResult.BePrestavky.SumBezDOD(start, end);
                        segmentB += extraWork;
                        segmentC += extraStandby;
                        // With a usable post result, its shift nights give shiftNight; otherwise
                        // the default night intervals give plainNight.
                        if (postActResult != null && postActResult.Norma.Name != a.bm.췰췚())
                        {
                            nightIntervals = rXXX.GetNightInterval(start, end, postActResult.NocniSmeny.Items);
                            // The shift B sum is taken from the post result, while the shift C sum
                            // and the breaks come from the pre result.
                            shiftB = rXXX.GetIntervalsSum(postActResult, start, end, new string[1]
                            {
                                a.bm.췧췯()
                            }, nightIntervals);
                            shiftC = rXXX.GetIntervalsSum(preActResult, start, end, new string[1]
                            {
                                a.bm.췧출()
                            }, nightIntervals);
                            shiftBreaks = bbReport.GetBP(preActResult, nightIntervals);
                            shiftB += bbReport.GetPra(driverData, nightIntervals);
                            shiftC += bbReport.GetSluzba(driverData, nightIntervals);
                            // The shift duty uses the four-argument GetDuty with B, C and breaks
                            // only; no A sum is taken in the shift case.
                            bbReport.GetDuty(ref shiftNight, shiftB, shiftC, shiftBreaks);
                        }
                        else
                        {
                            nightIntervals = bbReport.GetNightIntervals(start, end);
                            nightA = rXXX.GetIntervalsSum(preActResult, start, end, new string[1]
                            {
                                a.bm.췧춟()
                            }, nightIntervals);
                            nightB = rXXX.GetIntervalsSum(preActResult, start, end, new string[1]
                            {
                                a.bm.췧췯()
                            }, nightIntervals);
                            nightC = rXXX.GetIntervalsSum(preActResult, start, end, new string[1]
                            {
                                a.bm.췧출()
                            }, nightIntervals);
                            nightBreaks = bbReport.GetBP(preActResult, nightIntervals);
                            nightB += bbReport.GetPra(driverData, nightIntervals);
                            nightC += bbReport.GetSluzba(driverData, nightIntervals);
                            // The plain night duty uses A, B, C and breaks over the default night
                            // intervals.
                            bbReport.GetDuty(ref plainNight, nightA, nightB, nightC, nightBreaks);
                        }
                    }
                    else
                    {
                        segmentA = driverData.Aetr.Items.Sum(start, end, new string[1]
                        {
                            a.bm.췧춟()
                        }, a.bm.췧춚());
                        segmentB = driverData.Aetr.Items.Sum(start, end, new string[1]
                        {
                            a.bm.췧췯()
                        }, a.bm.췧춚());
                        segmentC = driverData.Aetr.Items.Sum(start, end, new string[1]
                        {
                            a.bm.췧출()
                        }, a.bm.췧춚());
                        segmentBreaks = 0.0;
                        segmentB += extraWork;
                        segmentC += extraStandby;
                        if (postActResult != null && postActResult.Norma.Name != a.bm.췰췚())
                        {
                            nightIntervals = rXXX.GetNightInterval(start, end, postActResult.NocniSmeny.Items);
                            shiftB = rXXX.GetIntervalsSum(postActResult, start, end, new string[1]
                            {
                                a.bm.췧췯()
                            }, nightIntervals);
                            // Without a pre result, shift C comes from driverData and shiftBreaks
                            // stays zero, since no break sum is taken here.
                            shiftC = rXXX.GetIntervalsSum(driverData, start, end, new string[1]
                            {
                                a.bm.췧출()
                            }, nightIntervals);
                            shiftB += bbReport.GetPra(driverData, nightIntervals);
                            shiftC += bbReport.GetSluzba(driverData, nightIntervals);
                            bbReport.GetDuty(ref shiftNight, shiftB, shiftC, shiftBreaks);
                        }
                        else
                        {
                            nightIntervals = bbReport.GetNightIntervals(start, end);
                            nightA = rXXX.GetIntervalsSum(driverData, start, end, new string[1]
                            {
                                a.bm.췧춟()
                            }, nightIntervals);
                            nightB = rXXX.GetIntervalsSum(driverData, start, end, new string[1]
                            {
                                a.bm.췧췯()
                            }, nightIntervals);
                            nightC = rXXX.GetIntervalsSum(driverData, start, end, new string[1]
                            {
                                a.bm.췧출()
                            }, nightIntervals);
                            nightB += bbReport.GetPra(driverData, nightIntervals);
                            nightC += bbReport.GetSluzba(driverData, nightIntervals);
                            // nightBreaks is still zero here because this branch computes no break
                            // sum.
                            bbReport.GetDuty(ref plainNight, nightA, nightB, nightC, nightBreaks);
                        }
                    }
                    // Segment duty comes from the whole-segment sums; this value, not the night
                    // values, drives the count, the weekday totals and the holiday total.
                    bbReport.GetDuty(ref segmentTotal, segmentA, segmentB, segmentC, segmentBreaks);
                    if (segmentTotal > 0.0)
                    {
                        all++;
                    }
                    // Start's local date stands for the whole segment, because segments never
                    // cross local midnight.
                    if (driverData.Svatky.JeSvatek(start.ToLocalTime()))
                    {
                        holiday += segmentTotal;
                    }
                    // Saturday and Sunday each add to weekend and to their own total; for example
                    // 4 on Saturday and 3 on Sunday give weekend 7.
                    if (start.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                    {
                        saturday += segmentTotal;
                        weekend += segmentTotal;
                    }
                    if (start.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                    {
                        sunday += segmentTotal;
                        weekend += segmentTotal;
                    }
                    totalA += segmentA;
                    totalB += segmentB;
                    totalC += segmentC;
                    totalBreaks += segmentBreaks;
                    totalShiftNight += shiftNight;
                    totalPlainNight += plainNight;
                    total += segmentTotal;
                    start = end;
                }
            }
            // The driver is left out only when the first option is set and the total duty is not
            // positive.
            if (total <= 0.0 && REPParams.GetParam(ReportID + a.bm.췝췝()) != string.Empty)
            {
                continue;
            }
            // With the second option empty, the standard row block is used. Otherwise an extended
            // block also shows the personal number, the Saturday and Sunday sums and the segment
            // count. The values set after this go into whichever block was added.
            if (REPParams.GetParam(ReportID + a.bm.췘췶()) == string.Empty)
            {
                AddBlock(a.bm.춺춟());
            }
            else
            {
                AddBlock(a.bm.췘췶());
                SetValue(a.bm.췘췶(), a.bm.췥(), item.OSOBNICISLO);
                SetValue(a.bm.췘춚(), a.bm.췥(), bbReport.GetSumUnitHodMin(saturday));
                SetValue(a.bm.췘츄(), a.bm.췥(), bbReport.GetSumUnitHodMin(sunday));
                SetValue(a.bm.췘춼(), a.bm.췥(), all.ToString());
            }
            SetValue(a.bm.축(), a.bm.췥(), item.STR_RIDIC);
            SetValue(a.bm.츅춷(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalA));
            SetValue(a.bm.츅췡(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalB));
            SetValue(a.bm.츅춡(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalC));
            SetValue(a.bm.츅춤(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalBreaks));
            SetValue(a.bm.췂췯(), a.bm.췥(), bbReport.GetSumUnitHodMin(total));
            SetValue(a.bm.췘췌(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalShiftNight));
            SetValue(a.bm.췘췸(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalPlainNight));
            SetValue(a.bm.췝춧(), a.bm.췥(), bbReport.GetSumUnitHodMin(weekend));
            SetValue(a.bm.췂춙(), a.bm.췥(), bbReport.GetSumUnitHodMin(holiday));
            // The driver data reference is dropped and a collection is forced after each driver's
            // row, before the next driver's data is loaded.
            driverData = null;
            GC.Collect();
        }
        // After a cancel, the rows already added stay and one more block is appended.
        if (wait.STORNO)
        {
            AddBlock(a.bm.췝췮());
        }
    }

    public override Image? GetImage(string name)
    {
        if (name == a.bm.춺춭())
        {
            return global::ReportKit.Icons.Header();
        }
        return null;
    }

    /// <summary>
    /// Both option items go through rXXX.XCheck and three help items go through rXXX.XHelp; each
    /// matching handler runs before the single rebuild at the end.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object? userParams)
    {
        if (item.Name == a.bm.춺춏())
        {
            rXXX.XText(info, item.Name);
        }
        if (item.Name == a.bm.췘춥())
        {
            rXXX.XCheck(info, item.Name);
        }
        if (item.Name == a.bm.췘췿())
        {
            rXXX.XCheck(info, item.Name);
        }
        if (item.Name == a.bm.춺춙())
        {
            rXXX.XSet(new string[4]
            {
                a.bm.춫췵(),
                a.bm.춫춹(),
                a.bm.춫춘(),
                a.bm.춫췫()
            }, ref skipUpdate);
        }
        if (item.Name == a.bm.췘춟())
        {
            rXXX.XHelp(a.bm.췥췁(), ref skipUpdate);
        }
        if (item.Name == a.bm.췂춦())
        {
            rXXX.XHelp(a.bm.췥춾(), ref skipUpdate);
        }
        if (item.Name == a.bm.췂췂())
        {
            rXXX.XHelp(a.bm.췥춛(), ref skipUpdate);
        }
        // If a handler set skipUpdate, there is no rebuild and the flag is reset, so the next
        // click rebuilds again.
        if (!skipUpdate)
        {
            UpdateReport();
        }
        else
        {
            skipUpdate = false;
        }
    }
}
