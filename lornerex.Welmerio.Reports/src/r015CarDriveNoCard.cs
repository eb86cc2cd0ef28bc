/*
 * Renders a report for one vehicle that lists the stretches driven with no card in slot 0 inside a
 * chosen interval. MakeReport stores the parameters, loads the vehicle and the template, then
 * calls UpdateReport. UpdateReport collects card records that overlap the interval and takes the
 * no-card stretches from rXXX.PrepareDriveNoCard, sorted by start. It merges the stretches into
 * groups bounded by a window derived from those card records. Each group prints a removal header,
 * the stretch lines, total minutes, distance and an insertion footer. ActiveItemClicked can change
 * the UTC setting and always re-renders.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System;
using System.Text;
using Tlmcg = a.bm;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports;

public class r015CarDriveNoCard : milaBexReport
{
    private bbDBAppInfo appInfo;

    private bool useUtc;

    /// <summary>
    /// Interval end set by MakeReport; UpdateReport reads it and also uses it as the upper bound
    /// whenever the grouping window is recomputed.
    /// </summary>
    private DateTime dateTo = DateTime.MinValue;

    private DateTime dateFrom = DateTime.MinValue;

    private long carId;

    private bbDataIVVozidlo carData = new bbDataIVVozidlo();

    private bbVOZIDLO car = new bbVOZIDLO();

    private AetrInterval minInterval = new AetrInterval(DateTime.MinValue, DateTime.MinValue);

    private AetrInterval maxInterval = new AetrInterval(DateTime.MaxValue, DateTime.MaxValue);

    /// <summary>
    /// Running total of group minutes, added each time a group is closed in UpdateReport.
    /// </summary>
    private double totalMinutes;

    /// <summary>
    /// Running total of odometer distance, added only for groups whose distance is actually
    /// printed.
    /// </summary>
    private long totalDistance;

    private bbDigitachKartaVeVozidle cardInVehicle = new bbDigitachKartaVeVozidle();

    private StringBuilder textBuilder = new StringBuilder();

    public override string ReportID => Tlmcg.YM();

    public override string ReportName => REPLNG.r947CarDriveNoCard;

    public override string ReportDescription => Tlmcg.GR();

    public override milaBexReportGroupInfo ReportGroup => new grpCar();

    public override string[] WorkGroups => new string[2]
    {
        Tlmcg.TP(),
        Tlmcg.TK()
    };

    public override Image ReportIcon => bbReportItemImages.tmrBUSXII();

    public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[4]
    {
        milaBexReportParams.ReportParamType.AppInfo,
        milaBexReportParams.ReportParamType.Interval,
        milaBexReportParams.ReportParamType.Vozidlo,
        milaBexReportParams.ReportParamType.DataVozidlo
    };

    /// <summary>
    /// Leaves Template unset; MakeReport loads it before anything is rendered.
    /// </summary>
    public r015CarDriveNoCard()
    {
    }

    public r015CarDriveNoCard(bbLng lng)
    {
        // Loads the template at construction so the report has a layout before MakeReport runs.
        LoadTemplate();
    }

    /// <summary>
    /// Loads the layout from an embedded resource and localizes it against this report type;
    /// MakeReport calls it again so each run starts from a fresh template.
    /// </summary>
    private void LoadTemplate()
    {
        base.Template = bbReportItemDocument.LoadFromResource(img.rzv015CarDriveNoCard());
        base.Template.Localize(GetType(), null);
    }

    /// <summary>
    /// Parameters are copied into fields first because UpdateReport, which can also run later from
    /// ActiveItemClicked, reads only these fields.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        appInfo = reportparams.Info;
        dateFrom = reportparams.CAS_OD;
        dateTo = reportparams.CAS_DO;
        carId = reportparams.ID_VOZIDLA;
        carData = reportparams.DataCar;
        using (bbDBCommander cmd = appInfo.Database.CreateCommander())
        {
            car = bbVOZIDLO.LoadByID(cmd, reportparams.ID_VOZIDLA);
        }
        // A non-zero vehicle id that loads nothing shows a message and stops before the template
        // is loaded or anything is rendered.
        if (carId != 0L && car == null)
        {
            MessageBox.Show(REPLNG.NoCar, REPLNG.CaptionNoCar, MessageBoxButtons.OK);
            return;
        }
        LoadTemplate();
        UpdateReport();
    }

    /// <summary>
    /// Rebuilds the whole document from the stored fields, so it can be called repeatedly.
    /// </summary>
    public void UpdateReport()
    {
        // Clearing first keeps a re-render from appending to the previous output.
        base.Pages.ClearDocument();
        AddBlock(Tlmcg.SH());
        rXXX.HeadService(this, appInfo, LicenseInfo.MULTILICENSE);
        SetValue(Tlmcg.KKF(), Tlmcg.ARE(), appInfo.Uzivatel.STR_UZIVATEL);
        // The time mode is read from a stored parameter keyed by ReportID plus a suffix; useUtc
        // then controls every DateFinal call below.
        if (REPParams.GetParam(ReportID + Tlmcg.LTR()) == Tlmcg.SS())
        {
            useUtc = true;
            SetValue(Tlmcg.QK(), Tlmcg.ARE(), REPLNG.strUTCtime);
        }
        else
        {
            useUtc = false;
            SetValue(Tlmcg.QK(), Tlmcg.ARE(), REPLNG.strLOCALtime);
        }
        Fmt.SetReportInterval(this, dateFrom, dateTo, useUtc);
        SetValue(Tlmcg.QT(), Tlmcg.ARE(), car.SPZ);
        SetValue(Tlmcg.QD(), Tlmcg.ARE(), car.VYRCISVIN + Tlmcg.DGJ() + car.STR_STATEVID);
        rXXX.FootService(this, appInfo);
        StringBuilder stringBuilder = new StringBuilder();
        AddBlock(Tlmcg.PF());
        // With no vehicle downloads a single message block is emitted and the report ends.
        if (carData.VycteniVozidel.Count == 0)
        {
            AddBlock(Tlmcg.GQ());
            return;
        }
        List<IWRecord> list = new List<IWRecord>();
        foreach (bbDigitachImportII item in carData.VycteniVozidel)
        {
            foreach (bbDigitachKartaVeVozidle card in item.Ridici.KartyVeVozidle)
            {
                // Keeps slot-0 cards whose session strictly overlaps the interval, skipping
                // duplicates across downloads; e.g. inserted 08:00, withdrawn 10:00, interval
                // 09:00–12:00 passes (08:00 < 12:00, 10:00 > 09:00).
                if (card.IWRecord.CardSlotNumber.Value == 0 && card.IWRecord.CardInsertionTime.Value < dateTo && card.IWRecord.CardWithdrawalTime.Value > dateFrom && rXXX.FindItem(list, card) == null)
                {
                    list.Add(new IWRecord(card));
                }
            }
        }
        rXXX.GetList(list, dateFrom, dateTo);
        // groupMinutes and stringBuilder together hold the group being built: its summed minutes
        // and its printed stretch lines.
        double groupMinutes = 0.0;
        AetrInterval aetrInterval = new AetrInterval(dateFrom, dateTo);
        List<AetrInterval> stretches = rXXX.PrepareDriveNoCard(carData, dateFrom, dateTo);
        // Sorting by start puts stretches[0] at the earliest stretch, which the initial window is
        // built from.
        stretches.Sort((AetrInterval c, AetrInterval d) => c.CAS_OD.CompareTo(d.CAS_OD));
        if (stretches.Count > 0)
        {
            // The window starts as the full interval and is narrowed with card-record bounds
            // looked up around the first stretch.
            aetrInterval.CAS_OD = rXXX.GetHighDate(aetrInterval.CAS_OD, rXXX.GetTopOfLower(stretches[0].CAS_DO, list));
            aetrInterval.CAS_DO = rXXX.GetLowDate(aetrInterval.CAS_DO, rXXX.GetLowerOfHigher(stretches[0].CAS_OD, list));
        }
        else
        {
            // With no stretches a message block is emitted; this early return is why the closing
            // section after the loop always has a group to print.
            AddBlock(Tlmcg.CA());
            return;
        }
        foreach (AetrInterval stretch in stretches)
        {
            // A stretch touching the current window joins the open group; its line shows start,
            // end and duration.
            if (stretch.Intersects(aetrInterval))
            {
                groupMinutes += stretch.MinuteLength;
                stringBuilder.Append(rXXX.DateFinal(stretch.CAS_OD, useUtc).ToString() + Tlmcg.DPF() + rXXX.DateFinal(stretch.CAS_DO, useUtc).ToString() + Tlmcg.GRK() + Fmt.DateTimeToHMString(stretch.MinuteLength) + Tlmcg.GA());
                continue;
            }
            // A stretch outside the window closes the open group, which is printed before the
            // stretch is considered again below.
            AddBlock(Tlmcg.CC());
            // Card records are looked up at the window edges; a null result prints the period
            // start or end instead of a card event.
            IWRecord removalRecord = rXXX.GetIWRecord(aetrInterval.CAS_OD, list);
            IWRecord insertionRecord = rXXX.GetIWRecord(aetrInterval.CAS_DO, list);
            if (removalRecord != null)
            {
                SetValue(Tlmcg.NE(), Tlmcg.ARE(), rXXX.DateFinal(removalRecord.CAS_DO, useUtc).ToString());
                SetValue(Tlmcg.SI(), Tlmcg.ARE(), removalRecord.Driver);
                SetValue(Tlmcg.QV(), Tlmcg.ARE(), REPLNG.strvyjmutikarty);
            }
            else
            {
                SetValue(Tlmcg.NE(), Tlmcg.ARE(), rXXX.DateFinal(aetrInterval.CAS_OD, useUtc).ToString());
                SetValue(Tlmcg.QV(), Tlmcg.ARE(), REPLNG.strzackontrolobdobi);
                SetValue(Tlmcg.SI(), Tlmcg.ARE(), string.Empty);
            }
            AddBlock(Tlmcg.CN());
            // Flushes the group's stretch lines into the document and clears the builder for the
            // next group.
            SetValue(Tlmcg.QJ(), Tlmcg.ARE(), stringBuilder.ToString());
            stringBuilder.Clear();
            AddBlock(Tlmcg.CI());
            SetValue(Tlmcg.CJ(), Tlmcg.ARE(), Fmt.DateTimeToHHodMMinString(groupMinutes));
            totalMinutes += groupMinutes;
            groupMinutes = 0.0;
            if (insertionRecord != null && removalRecord != null)
            {
                // Distance needs both records and an insertion odometer below 16000000; e.g.
                // OdoEnd 120450 and OdoStart 120530 print 80 followed by a unit suffix. Otherwise
                // a placeholder is printed.
                if (insertionRecord.OdoStart < 16000000)
                {
                    SetValue(Tlmcg.DHE(), Tlmcg.ARE(), insertionRecord.OdoStart - removalRecord.OdoEnd + Tlmcg.DHD());
                    totalDistance += insertionRecord.OdoStart - removalRecord.OdoEnd;
                }
                else
                {
                    SetValue(Tlmcg.DHE(), Tlmcg.ARE(), Tlmcg.NB());
                }
            }
            else
            {
                SetValue(Tlmcg.DHE(), Tlmcg.ARE(), Tlmcg.NB());
            }
            AddBlock(Tlmcg.CR());
            if (insertionRecord != null)
            {
                SetValue(Tlmcg.NE(), Tlmcg.ARE(), rXXX.DateFinal(insertionRecord.CAS_OD, useUtc).ToString());
                SetValue(Tlmcg.SI(), Tlmcg.ARE(), insertionRecord.Driver);
                SetValue(Tlmcg.QV(), Tlmcg.ARE(), REPLNG.strvlozenikarty);
            }
            else
            {
                SetValue(Tlmcg.NE(), Tlmcg.ARE(), rXXX.DateFinal(aetrInterval.CAS_DO, useUtc).ToString());
                SetValue(Tlmcg.QV(), Tlmcg.ARE(), REPLNG.strkoneckontrolobdobi);
                SetValue(Tlmcg.SI(), Tlmcg.ARE(), string.Empty);
            }
            // The window is rebuilt around the stretch that did not fit; its end restarts from
            // dateTo, not from the previous window end.
            aetrInterval.CAS_OD = rXXX.GetHighDate(aetrInterval.CAS_OD, rXXX.GetTopOfLower(stretch.CAS_DO, list));
            aetrInterval.CAS_DO = rXXX.GetLowDate(dateTo, rXXX.GetLowerOfHigher(stretch.CAS_OD, list));
            // If the stretch fits the new window, it opens the next group.
            if (stretch.Intersects(aetrInterval))
            {
                groupMinutes += stretch.MinuteLength;
                stringBuilder.Append(rXXX.DateFinal(stretch.CAS_OD, useUtc).ToString() + Tlmcg.DPF() + rXXX.DateFinal(stretch.CAS_DO, useUtc).ToString() + Tlmcg.GRK() + Fmt.DateTimeToHMString(stretch.MinuteLength) + Tlmcg.GA());
            }
        }
        // The last group is always printed here; stretches is non-empty at this point, so there is at
        // least one group.
        AddBlock(Tlmcg.CC());
        // Uses the window left by the last iteration, so these records bound the final group.
        IWRecord lastRemovalRecord = rXXX.GetIWRecord(aetrInterval.CAS_OD, list);
        IWRecord lastInsertionRecord = rXXX.GetIWRecord(aetrInterval.CAS_DO, list);
        if (lastRemovalRecord != null)
        {
            SetValue(Tlmcg.NE(), Tlmcg.ARE(), rXXX.DateFinal(lastRemovalRecord.CAS_DO, useUtc).ToString());
            SetValue(Tlmcg.SI(), Tlmcg.ARE(), lastRemovalRecord.Driver);
            SetValue(Tlmcg.QV(), Tlmcg.ARE(), REPLNG.strvyjmutikarty);
        }
        else
        {
            SetValue(Tlmcg.NE(), Tlmcg.ARE(), rXXX.DateFinal(aetrInterval.CAS_OD, useUtc).ToString());
            SetValue(Tlmcg.QV(), Tlmcg.ARE(), REPLNG.strzackontrolobdobi);
            SetValue(Tlmcg.SI(), Tlmcg.ARE(), string.Empty);
        }
        AddBlock(Tlmcg.CN());
        SetValue(Tlmcg.QJ(), Tlmcg.ARE(), stringBuilder.ToString());
        stringBuilder.Clear();
        AddBlock(Tlmcg.CI());
        SetValue(Tlmcg.CJ(), Tlmcg.ARE(), Fmt.DateTimeToHHodMMinString(groupMinutes));
        // groupMinutes is not reset here because nothing reads it afterwards.
        totalMinutes += groupMinutes;
        // Same odometer rule as inside the loop, applied to the final group.
        if (lastInsertionRecord != null && lastRemovalRecord != null)
        {
            if (lastInsertionRecord.OdoStart < 16000000)
            {
                SetValue(Tlmcg.DHE(), Tlmcg.ARE(), lastInsertionRecord.OdoStart - lastRemovalRecord.OdoEnd + Tlmcg.DHD());
                totalDistance += lastInsertionRecord.OdoStart - lastRemovalRecord.OdoEnd;
            }
            else
            {
                SetValue(Tlmcg.DHE(), Tlmcg.ARE(), Tlmcg.NB());
            }
        }
        else
        {
            SetValue(Tlmcg.DHE(), Tlmcg.ARE(), Tlmcg.NB());
        }
        AddBlock(Tlmcg.CR());
        if (lastInsertionRecord != null)
        {
            SetValue(Tlmcg.NE(), Tlmcg.ARE(), rXXX.DateFinal(lastInsertionRecord.CAS_OD, useUtc).ToString());
            SetValue(Tlmcg.SI(), Tlmcg.ARE(), lastInsertionRecord.Driver);
            SetValue(Tlmcg.QV(), Tlmcg.ARE(), REPLNG.strvlozenikarty);
        }
        else
        {
            SetValue(Tlmcg.NE(), Tlmcg.ARE(), rXXX.DateFinal(aetrInterval.CAS_DO, useUtc).ToString());
            SetValue(Tlmcg.QV(), Tlmcg.ARE(), REPLNG.strkoneckontrolobdobi);
            SetValue(Tlmcg.SI(), Tlmcg.ARE(), string.Empty);
        }
    }

    /// <summary>
    /// Supplies the user icon for one named template item; any other name gets null.
    /// </summary>
    public override Image GetImage(string name)
    {
        if (name == Tlmcg.WW())
        {
            return bbReportItemImages.tmrUser();
        }
        return null;
    }

    /// <summary>
    /// Handles clicks on active items. One item triggers rXXX.XText, and the time-mode item
    /// triggers r9XX.XComboUTC with this ReportID. The report is then rebuilt for any click, so a
    /// changed setting takes effect at once.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        if (item.Name == Tlmcg.XM())
        {
            rXXX.XText(appInfo, item.Name);
        }
        if (item.Name == Tlmcg.QK())
        {
            r9XX.XComboUTC(appInfo, ReportID);
        }
        UpdateReport();
    }
}
