/*
 * Builds a per-vehicle report of stretches driven while no card was in the driver slot during the
 * chosen interval. MakeReport stores the parameters and reloads the template. UpdateReport then
 * runs DoUpdateReport and always hides the wait form afterwards. For each vehicle, DoUpdateReport
 * collects driver-slot card records and groups the intervals in carData.RizeniBezKarty by the card
 * gap around them, found with FindCardGap. It adds up the odometer distance of each group that
 * exceeds a minimum. Each vehicle block shows total distance, counted groups, largest distance and
 * the gap of the largest group.
 */
using lornerex.App;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.DBII;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Libs;
using bm = a.bm;

namespace lornerex.Welmerio.Reports;

public class r180CarsDriveNoCard : milaBexReport
{
  private bbDBAppInfo appInfo;

  private long firmId;

  private bbFIRMA firm;

  /// <summary>
  /// Set through ref by rXXX.XSet in ActiveItemClicked; while true, the next click only clears it
  /// instead of rebuilding the report.
  /// </summary>
  private bool skipUpdate;

  private DateTime dateFrom = DateTime.MinValue;

  private DateTime dateTo = DateTime.MinValue;

  private bbDataIVVozidlo vehicleData = new bbDataIVVozidlo();

  private TG_WAIT waitForm = new TG_WAIT();

  public override string ReportID => a.bm.춐츅();

  public override string ReportName => (string)REPLNG.r812CarsDriveNoCard;

  public override string ReportDescription => a.bm.췧춚();

  public override milaBexReportGroupInfo ReportGroup => new grpCars();

  public override string[] WorkGroups => new string[2] { a.bm.췂췹(), a.bm.췂춖() };

  public override Image ReportIcon => global::춧.춌.췄();

  public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[3]
  {
    milaBexReportParams.ReportParamType.AppInfo,
    milaBexReportParams.ReportParamType.Interval,
    milaBexReportParams.ReportParamType.Firma
  };

  /// <summary>
  /// Does not load the template; MakeReport loads it before every build, so this constructor is
  /// enough when MakeReport is the entry point.
  /// </summary>
  public r180CarsDriveNoCard()
  {
  }

  /// <summary>
  /// lng is not used; only the template is loaded.
  /// </summary>
  public r180CarsDriveNoCard(bbLng lng)
  {
    LoadTemplate();
  }

  private void LoadTemplate()
  {
    Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧춴());
    Template.Localize(GetType(), null);
  }

  public override void MakeReport(milaBexReportParams reppar)
  {
    appInfo = reppar.Info;
    dateFrom = reppar.CAS_OD;
    dateTo = reppar.CAS_DO;
    firmId = reppar.ID_FIRMY;
    // Reloading here gives every build a freshly localized template, whichever constructor created
    // the instance.
    LoadTemplate();
    UpdateReport();
  }

  public void UpdateReport()
  {
    // The finally block hides the wait form on every exit from DoUpdateReport: the early return
    // for a missing firm, a cancel, or an exception.
    try
    {
      DoUpdateReport();
    }
    finally
    {
      waitForm.Hide();
    }
  }

  public void DoUpdateReport()
  {
    waitForm.StornoEnable();
    Pages.ClearDocument();
    // Groups whose distance does not exceed this value are left out of the totals; the value
    // itself is also written into the report.
    long minDistance = global::춧.췾.춚();
    AddBlock(a.bm.춺춹());
    rXXX.HeadService(this, appInfo, LicenseInfo.MULTILICENSE);
    SetValue(a.bm.췰췕(), a.bm.췥(), appInfo.Uzivatel.STR_UZIVATEL);
    Fmt.SetReportInterval(this, dateFrom, dateTo);
    AddBlock(a.bm.췂췮());
    rXXX.FootService(this, appInfo);
    SetValue(a.bm.춐춌(), a.bm.췥(), minDistance.ToString());
    bbPropertyComparer comparer = new bbPropertyComparer();
    using (bbDBCommander commander = appInfo.Database.CreateCommander())
    {
      // A firm id of 0 skips the lookup; a non-zero id that loads nothing shows a message and
      // stops after the header, so no vehicle blocks are added.
      if (firmId != 0)
      {
        firm = bbFIRMA.LoadByID(commander, firmId);
        if (firm is null)
        {
          MessageBox.Show((string)REPLNG.NoFirm, (string)REPLNG.CaptionNoFirm, MessageBoxButtons.OK);
          return;
        }
      }
      object[] cars = bbVOZIDLO.Load(commander, appInfo, false, -1);
      comparer.Add(a.bm.췝춊(), true);
      cars = comparer.SortArray(cars);
      int index = 0;
      foreach (bbVOZIDLO car in rXXX.CarCountbyFirm(cars, firmId))
      {
        waitForm.Log(car.SPZ, 0, cars.Length, index++);
        // Cancelling through the wait form stops before the next vehicle; blocks already added
        // stay in the document.
        if (waitForm.STORNO)
        {
          break;
        }
        GC.Collect();
        bbDataIVVozidlo carData = new bbDataIVVozidlo();
        carData.Load(commander, dateFrom, dateTo, car.ID_VOZIDLA, 0L, false);
        // A vehicle with no readout in the interval gets a short block holding only its SPZ and no
        // distance figures.
        if (carData.VycteniVozidel.Count == 0)
        {
          AddBlock(a.bm.췎췲());
          SetValue(a.bm.췖췈(), a.bm.췥(), car.SPZ);
          continue;
        }
        List<IWRecord> cardRecords = new List<IWRecord>();
        foreach (bbDigitachImportII import in carData.VycteniVozidel)
        {
          foreach (bbDigitachKartaVeVozidle card in import.Ridici.KartyVeVozidle)
          {
            // Keeps driver-slot records whose insertion-to-withdrawal span overlaps the report
            // interval, skipping records rXXX.FindItem already finds in the list and those flagged
            // InvalidWithdrawal.
            if (card.IWRecord.CardSlotNumber.Value == ValbevoCardSlotNumberValue.DriverSlot && card.IWRecord.CardInsertionTime.Value < dateTo && card.IWRecord.CardWithdrawalTime.Value > dateFrom && rXXX.FindItem(cardRecords, card) is null && !card.InvalidWithdrawal)
            {
              cardRecords.Add(new IWRecord(card));
            }
          }
        }
        double totalDistance = 0.0;
        double maxDistance = 0.0;
        int tripCount = 0;
        NormInterval longestTrip = new NormInterval();
        // Starts inverted (MaxValue to MinValue) so no interval can overlap it; the first in-range
        // interval therefore always goes through FindCardGap.
        AetrInterval cardGap = new AetrInterval(DateTime.MaxValue, DateTime.MinValue);
        StringBuilder trips = new StringBuilder();
        long distance = 0L;
        foreach (AetrInterval interval in carData.RizeniBezKarty.Items)
        {
          // Intervals wholly outside the report interval are ignored; one that only touches a
          // boundary also counts as outside.
          if (interval.CAS_OD >= dateTo || interval.CAS_DO <= dateFrom)
          {
            continue;
          }
          // An interval overlapping the current card gap joins the same group, so the distance
          // already taken for that gap is not counted again.
          if (interval.CAS_OD < cardGap.CAS_DO && interval.CAS_DO > cardGap.CAS_OD)
          {
            if (trips.Length > 0)
            {
              trips.Append(a.bm.췍() + Fmt.ToLocalShortDateTimeString(interval.CAS_OD) + a.bm.춫() + Fmt.ToLocalShortDateTimeString(interval.CAS_DO) + a.bm.췧춵() + Fmt.DateTimeToHMString(interval.MinuteLength) + a.bm.춎춌());
            }
            else
            {
              trips.Append(Fmt.ToLocalShortDateTimeString(interval.CAS_OD) + a.bm.춫() + Fmt.ToLocalShortDateTimeString(interval.CAS_DO) + a.bm.췧춵() + Fmt.DateTimeToHMString(interval.MinuteLength) + a.bm.춎춌());
            }
            continue;
          }
          // A new gap begins, so the previous group is closed first and counted only above
          // minDistance. Example: with a minimum of 5 and distance 120, totalDistance grows by 120
          // and tripCount by 1; if 120 is the largest so far, longestTrip takes that gap's bounds.
          if (trips.Length > 0)
          {
            trips.Clear();
            if (distance > minDistance)
            {
              totalDistance += distance;
              tripCount++;
              if (distance > maxDistance)
              {
                maxDistance = distance;
                if (cardGap.CAS_DO > cardGap.CAS_OD)
                {
                  longestTrip.CAS_OD = cardGap.CAS_OD;
                  longestTrip.CAS_DO = cardGap.CAS_DO;
                }
              }
              distance = 0L;
            }
          }
          // FindCardGap replaces both the gap and distance; a distance of -1 means a bounding card
          // record or its odometer reading was missing.
          cardGap = FindCardGap(interval, cardRecords, ref distance);
          // A gap with no card record on one side stays open-ended; that bound is clamped to the
          // report interval.
          if (cardGap.CAS_OD == DateTime.MinValue)
          {
            cardGap.CAS_OD = dateFrom;
          }
          if (cardGap.CAS_DO == DateTime.MaxValue)
          {
            cardGap.CAS_DO = dateTo;
          }
          if (trips.Length > 0)
          {
            trips.Append(a.bm.췍() + Fmt.ToLocalShortDateTimeString(interval.CAS_OD) + a.bm.춫() + Fmt.ToShortDateTimeString(interval.CAS_DO) + a.bm.췧춵() + Fmt.DateTimeToHMString(interval.MinuteLength) + a.bm.춎춌());
          }
          else
          {
            trips.Append(Fmt.ToShortDateTimeString(interval.CAS_OD) + a.bm.춫() + Fmt.ToShortDateTimeString(interval.CAS_DO) + a.bm.췧춵() + Fmt.DateTimeToHMString(interval.MinuteLength) + a.bm.춎춌());
          }
        }
        // Closes the last group the same way as inside the loop, because no later interval is left
        // to trigger it.
        if (trips.Length > 0)
        {
          trips.Clear();
          if (distance > minDistance)
          {
            totalDistance += distance;
            tripCount++;
            if (distance > maxDistance)
            {
              maxDistance = distance;
              if (cardGap.CAS_DO > cardGap.CAS_OD)
              {
                longestTrip.CAS_OD = cardGap.CAS_OD;
                longestTrip.CAS_DO = cardGap.CAS_DO;
              }
            }
          }
          distance = 0L;
        }
        AddBlock(a.bm.췖췈());
        SetValue(a.bm.췖췈(), a.bm.췥(), car.SPZ);
        SetValue(a.bm.춐췥(), a.bm.췥(), totalDistance + a.bm.췧춾() + (string)REPLNG.km);
        SetValue(a.bm.춘춪(), a.bm.췥(), tripCount.ToString());
        SetValue(a.bm.춐춺(), a.bm.췥(), maxDistance + a.bm.췧춾() + (string)REPLNG.km);
        // Both bounds still at MinValue means no counted group recorded a gap of positive length,
        // so a fixed placeholder text is written instead.
        if (longestTrip.CAS_OD == DateTime.MinValue && longestTrip.CAS_DO == DateTime.MinValue)
        {
          SetValue(a.bm.췅(), a.bm.췥(), a.bm.췖췣());
        }
        else
        {
          SetValue(a.bm.췅(), a.bm.췥(), longestTrip.CAS_OD + a.bm.춫() + longestTrip.CAS_DO);
        }
      }
    }
  }

  /// <summary>
  /// The record ending after the interval with the earliest start sets the gap end and odoStart;
  /// the record starting before the interval with the latest end sets the gap start and odoEnd.
  /// Example: OdoEnd 10500 and OdoStart 10620 give distance 120. If either reading is not above 0,
  /// distance is -1, and any bound left unset keeps MinValue or MaxValue.
  /// </summary>
  private AetrInterval FindCardGap(AetrInterval interval, List<IWRecord> cardRecords, ref long distance)
  {
    AetrInterval gap = new AetrInterval(DateTime.MinValue, DateTime.MaxValue);
    long odoEnd = -1L;
    long odoStart = -1L;
    foreach (IWRecord record in cardRecords)
    {
      if (record.CAS_DO > interval.CAS_DO && record.CAS_OD < gap.CAS_DO)
      {
        gap.CAS_DO = record.CAS_OD;
        odoStart = record.OdoStart;
      }
      if (record.CAS_OD < interval.CAS_OD && record.CAS_DO > gap.CAS_OD)
      {
        gap.CAS_OD = record.CAS_DO;
        odoEnd = record.OdoEnd;
      }
    }
    if (odoEnd > 0 && odoStart > 0)
    {
      distance = odoStart - odoEnd;
    }
    else
    {
      distance = -1L;
    }
    return gap;
  }

  public override Image GetImage(string name)
  {
    if (name == a.bm.춺춭())
    {
      return global::춧.춌.췽();
    }
    return null;
  }

  /// <summary>
  /// After handling the click, the report is rebuilt unless rXXX.XSet set skipUpdate; in that case
  /// the flag is cleared and this click triggers no rebuild.
  /// </summary>
  public override void ActiveItemClicked(bbReportItem item, object userParams)
  {
    if (item.Name == a.bm.춺춏())
    {
      ReportHelper.EditTextParam(appInfo, item.Name);
    }
    if (item.Name == a.bm.춺춙())
    {
      rXXX.XSet(new string[1] { a.bm.춫췅() }, ref skipUpdate);
    }
    if (skipUpdate)
    {
      skipUpdate = false;
    }
    else
    {
      UpdateReport();
    }
  }
}
