/*
 * Builds a per-driver report of night-time duty for one period, either for one firm or for all
 * firms. MakeReport stores the parameters, reloads the template and calls UpdateReport, which
 * wraps DoUpdateReport so the wait window is hidden on every exit. DoUpdateReport writes the
 * header, then walks each listed driver's period in segments cut at local midnight and at
 * norm-interval ends. For each segment it sums the night A, B, C and break amounts and adds their
 * combined duty to the total, holiday, weekend, Saturday and Sunday totals. ActiveItemClicked runs
 * a handler for the clicked template item, then rebuilds the report unless that handler set
 * skipUpdate.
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

public class r017AllPDNight : milaBexReport
{
    /// <summary>
    /// Null until MakeReport sets it; DoUpdateReport dereferences it with !, so UpdateReport needs
    /// a prior MakeReport.
    /// </summary>
    private lornerex.Welmerio.Bussiness.bbDBAppInfo? info;

    /// <summary>
    /// Zero means no firm filter: no firm is loaded and the driver loop lists drivers of every
    /// firm.
    /// </summary>
    private long firmId;

    private lornerex.Welmerio.Objects.bbFIRMA? firm;

    /// <summary>
    /// Set through ref by rXXX.XSet or rXXX.XHelp in ActiveItemClicked; when true, the rebuild
    /// after that click is skipped and the flag is cleared again.
    /// </summary>
    private bool skipUpdate;

    /// <summary>
    /// One wait window per report instance: it shows per-driver progress, its STORNO flag stops the
    /// driver loop, and UpdateReport hides it.
    /// </summary>
    private readonly lornerex.Welmerio.Forms.TG_WAIT wait = new lornerex.Welmerio.Forms.TG_WAIT();

    private DateTime dateFrom = DateTime.Today;

    private DateTime dateTo = DateTime.Today;

    /// <summary>
    /// Reused by every segment; each branch of the segment loop replaces it with the night
    /// intervals for that segment.
    /// </summary>
    private lornerex.Welmerio.AetrIII.Libs.AetrIntervals nightIntervals = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals();

    public r017AllPDNight()
    {
    }

    /// <summary>
    /// Loads the template at construction; the parameterless constructor leaves Template unset
    /// until MakeReport loads it.
    /// </summary>
    public r017AllPDNight(lornerex.App.bbLng lng)
    {
        this.LoadTemplate();
    }

    /// <summary>
    /// Loads the template from resources and localizes it for this report type; MakeReport calls it
    /// on every run, so each build starts from a freshly loaded template.
    /// </summary>
    private void LoadTemplate()
    {
        base.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::ReportKit.Templates.AllPDNight());
        base.Template.Localize(GetType());
    }

    public override string ReportID => a.bm.췘춎();

    public override string ReportName => (string)REPLNG.r017AllPDNight;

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
    /// The finally hides the wait window whether DoUpdateReport completes, returns early on a
    /// missing firm, is cancelled or throws.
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
    /// Parameters are copied into fields first because DoUpdateReport reads only the fields, never
    /// reportparams.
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
        // Cleared before the firm check, so an early return for a missing firm leaves an empty
        // document.
        base.Pages.ClearDocument();
        using lornerex.DBII.bbDBCommander bbDBCommander = info!.Database.CreateCommander();
        if (firmId != 0L)
        {
            // The firm is loaded only to check that it exists; if it is missing, a message is
            // shown and no rows are built.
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
        // Writes the per-report option stored under ReportID plus a suffix; the same parameter
        // later decides whether drivers with no night time are left out.
        rXXX.SetValue(this, info, ReportID + a.bm.췝췝());
        SetValue(a.bm.췂췌(), a.bm.췥(), global::ReportKit.PDCalc.InfoText());
        rXXX.FootServicePD(this, info);
        // ShowHidden: true also loads hidden drivers; the sort with Ascending: false then fixes
        // the order of the rows.
        object[] allDrivers = lornerex.Welmerio.Objects.bbRIDIC.Load(bbDBCommander, info, ShowHidden: true);
        allDrivers = new lornerex.Libs.Utils.bbPropertyComparer(a.bm.췝췞(), Ascending: false).SortArray(allDrivers);
        int listedCount = 0;
        List<lornerex.Welmerio.Objects.bbRIDIC> list = rXXX.DriverCountbyFirm(allDrivers, firmId);
        foreach (lornerex.Welmerio.Objects.bbRIDIC item in list)
        {
            // Drivers of other firms are skipped before the counter advances, so listedCount counts only
            // listed drivers while list.Count sets the scale.
            if (firmId != 0L && firmId != item.ID_FIRMY)
            {
                continue;
            }
            wait.Log(item.STR_RIDIC, 0, list.Count, ++listedCount);
            if (wait.STORNO)
            {
                break;
            }

            // Fetched once per driver for the whole period; both norm-interval lists and every
            // segment sum read from it.
            bbDataIVRidic driverData = rXXX.GetDriverDataIV(info, dateFrom, dateTo, item.ID_RIDICI);
            DateTime periodEnd = dateTo;
            double segmentNight = 0.0;
            double totalA = 0.0;
            double totalB = 0.0;
            double totalC = 0.0;
            double totalBreaks = 0.0;
            double totalNight = 0.0;
            double holidayNight = 0.0;
            double weekendNight = 0.0;
            double saturdayNight = 0.0;
            double sundayNight = 0.0;
            // Two norm-interval lists built with different selectors; FindInterval picks from each
            // the interval that holds a segment's start, and its CAS_DO bounds that segment.
            List<NormInterval> preIntervals = rXXX.GetNormInterval(dateFrom, dateTo, driverData, a.bm.췟춐());
            List<NormInterval> postIntervals = rXXX.GetNormInterval(dateFrom, dateTo, driverData, a.bm.췰춇());
            DateTime dayStart = dateFrom;
            DateTime start = dayStart;
            // The outer loop moves one local day at a time and the inner loop cuts that day
            // further. Example: a period from Fri 20:00 to Sun 10:00 local with no norm ends
            // inside it gives Fri 20:00–Sat 00:00, Sat 00:00–Sun 00:00 and Sun 00:00–10:00; the
            // for step sets dayStart to the last end reached.
            for (; dayStart < periodEnd; dayStart = start)
            {
                // The times are in UTC: dayStart is turned into local time, moved to the start of
                // the next local day and turned back, so days break at local midnight; the Min
                // caps the last day at dateTo.
                DateTime dayEnd = bbDateTime.StartOfTheDay(dayStart.ToLocalTime().AddDays(1.0)).ToUniversalTime();
                dayEnd = reportpomoci.Min(dateTo, dayEnd);
                while (start < dayEnd)
                {
                    double nightA = 0.0;
                    double nightB = 0.0;
                    double nightC = 0.0;
                    double nightBreaks = 0.0;
                    NormInterval preNorm = reportpomoci.FindInterval(start, preIntervals);
                    NormInterval postNorm = reportpomoci.FindInterval(start, postIntervals);
                    AetrResult? preActResult = rXXX.GetActResult(preNorm.NormKod, a.bm.췟춐(), driverData);
                    AetrResult? postActResult = rXXX.GetActResult(postNorm.NormKod, a.bm.췰춇(), driverData);
                    // Taking the earliest of the three ends means a segment never crosses local
                    // midnight or a norm change, so one holiday check, one weekday and one pair of
                    // norm results apply to the whole segment.
                    DateTime end = reportpomoci.Min(new DateTime[3] { dayEnd, preNorm.CAS_DO, postNorm.CAS_DO });
                    nightIntervals.Clear();
                    // With a usable pre result (present and not the excluded norm name), A, B, C
                    // and breaks come from it; otherwise they come from driverData and nightBreaks
                    // stays zero.
                    if (preActResult != null && preActResult.Norma.Name != a.bm.췰춮())
                    {
                        // The post result only selects the night intervals: its shift nights when
                        // it is usable, otherwise the default night intervals for the segment.
                        if (postActResult != null && postActResult.Norma.Name != a.bm.췰췚())
                        {
                            nightIntervals = rXXX.GetNightInterval(start, end, postActResult.NocniSmeny.Items);
                        }
                        else
                        {
                            nightIntervals = bbReport.GetNightIntervals(start, end);
                        }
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
                    }
                    else
                    {
                        if (postActResult != null && postActResult.Norma.Name != a.bm.췰췚())
                        {
                            nightIntervals = rXXX.GetNightInterval(start, end, postActResult.NocniSmeny.Items);
                        }
                        else
                        {
                            nightIntervals = bbReport.GetNightIntervals(start, end);
                        }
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
                    }
                    // Both branches add the GetPra and GetSluzba amounts over the night intervals
                    // to B and C.
                    nightB += bbReport.GetPra(driverData, nightIntervals);
                    nightC += bbReport.GetSluzba(driverData, nightIntervals);
                    // GetDuty combines the four sums into segmentNight, which feeds every total
                    // below.
                    bbReport.GetDuty(ref segmentNight, nightA, nightB, nightC, nightBreaks);
                    // Start's local date stands for the whole segment, because segments never
                    // cross local midnight.
                    if (driverData.Svatky.JeSvatek(start.ToLocalTime()))
                    {
                        holidayNight += segmentNight;
                    }
                    DayOfWeek dayOfWeek = start.ToLocalTime().DayOfWeek;
                    // Saturday and Sunday each add to weekendNight as well as to their own total;
                    // for example 1.5 on Saturday and 2 on Sunday give weekendNight 3.5,
                    // saturdayNight 1.5 and sundayNight 2.
                    if (dayOfWeek == DayOfWeek.Saturday || dayOfWeek == DayOfWeek.Sunday)
                    {
                        weekendNight += segmentNight;
                    }
                    if (dayOfWeek == DayOfWeek.Saturday)
                    {
                        saturdayNight += segmentNight;
                    }
                    if (dayOfWeek == DayOfWeek.Sunday)
                    {
                        sundayNight += segmentNight;
                    }
                    totalA += nightA;
                    totalB += nightB;
                    totalC += nightC;
                    totalBreaks += nightBreaks;
                    totalNight += segmentNight;
                    // Once start reaches dayEnd, the inner loop ends and the outer step moves
                    // dayStart there.
                    start = end;
                }
            }
            // The driver is left out only when the option is set and neither total nor holiday
            // night is positive; the negated comparisons also count NaN as not positive.
            if (!(totalNight > 0.0) && !(holidayNight > 0.0) && REPParams.GetParam(ReportID + a.bm.췝췝()) != string.Empty)
            {
                continue;
            }
            // One row block per driver, filled by the SetValue calls that follow, with each sum
            // formatted by GetSumUnitHodMin.
            AddBlock(a.bm.춺춟());
            SetValue(a.bm.축(), a.bm.췥(), item.STR_RIDIC);
            SetValue(a.bm.츅춷(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalA));
            SetValue(a.bm.츅췡(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalB));
            SetValue(a.bm.츅춡(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalC));
            SetValue(a.bm.츅춤(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalBreaks));
            SetValue(a.bm.췘췌(), a.bm.췥(), bbReport.GetSumUnitHodMin(totalNight));
            SetValue(a.bm.췝춧(), a.bm.췥(), bbReport.GetSumUnitHodMin(weekendNight));
            SetValue(a.bm.췘춚(), a.bm.췥(), bbReport.GetSumUnitHodMin(saturdayNight));
            SetValue(a.bm.췘츄(), a.bm.췥(), bbReport.GetSumUnitHodMin(sundayNight));
            SetValue(a.bm.췂춙(), a.bm.췥(), bbReport.GetSumUnitHodMin(holidayNight));
        }
        // After a cancel, the rows already added stay and one more block is appended at the end.
        if (wait.STORNO)
        {
            AddBlock(a.bm.췝췮());
        }
    }

    /// <summary>
    /// Only the header image name returns an image; any other name returns null.
    /// </summary>
    public override Image? GetImage(string name)
    {
        if (name == a.bm.춺춭())
        {
            return global::ReportKit.Icons.Header();
        }
        return null;
    }

    /// <summary>
    /// The checks are separate ifs on the item name, and each matching handler runs before the
    /// single rebuild at the end.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object? userParams)
    {
        if (item.Name == a.bm.춺춏())
        {
            rXXX.XText(info, item.Name);
        }
        if (item.Name == ReportID + a.bm.췝췝())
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
        if (item.Name == a.bm.췂췂())
        {
            rXXX.XHelp(a.bm.췥춛(), ref skipUpdate);
        }
        if (item.Name == a.bm.췂춦())
        {
            rXXX.XHelp(a.bm.췥춾(), ref skipUpdate);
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
