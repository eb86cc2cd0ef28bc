/*
 * Lists, per vehicle, the fault, event and overspeed records that overlap the chosen interval,
 * with times shown in UTC or local time. MakeReport stores the parameters and reloads the
 * template. UpdateReport then runs DoUpdateReport and always hides the wait form. DoUpdateReport
 * reads the time mode and writes the header. For each vehicle of the firm it loads the data and
 * filters each of the three record lists into a reused field list. Each list is sorted by end time
 * and gets one block per record. ActiveItemClicked may change a parameter and then always
 * rebuilds.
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
using bm = a.bm;

namespace lornerex.Welmerio.Reports;

public class r181CarsFaultEvent : milaBexReport
{
  private bbDBAppInfo appInfo;

  private long firmId;

  private bbFIRMA firm;

  /// <summary>
  /// Chosen from the report parameter at the start of every build; every call to rXXX.DateFinal,
  /// whether comparing or displaying, receives it.
  /// </summary>
  private bool useUtc;

  private DateTime dateFrom = DateTime.MinValue;

  private DateTime dateTo = DateTime.MinValue;

  private bbDataIVVozidlo vehicleData = new bbDataIVVozidlo();

  /// <summary>
  /// Shared buffer for the driver and co-driver texts; each SetValue that reads it is followed by
  /// Clear so the next field starts empty.
  /// </summary>
  private StringBuilder text = new StringBuilder();

  /// <summary>
  /// Working lists reused across vehicles; they are cleared at the start of each vehicle so records
  /// never carry over.
  /// </summary>
  private List<bbDigitachFault> faults = new List<bbDigitachFault>();

  private List<bbDigitachEvent> events = new List<bbDigitachEvent>();

  private List<bbDigitachOverspeed> overspeeds = new List<bbDigitachOverspeed>();

  private TG_WAIT waitForm = new TG_WAIT();

  public override string ReportID => a.bm.춐췰();

  public override string ReportName => (string)REPLNG.r181CarsFaultEvent;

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

  public r181CarsFaultEvent()
  {
  }

  /// <summary>
  /// lng is not used; only the template is loaded.
  /// </summary>
  public r181CarsFaultEvent(bbLng lng)
  {
    LoadTemplate();
  }

  private void LoadTemplate()
  {
    Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧췆());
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
    // The finally block hides the wait form on every exit, including the missing-firm return, a
    // cancel, or an exception.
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
    AddBlock(a.bm.춺춹());
    rXXX.HeadService(this, appInfo, LicenseInfo.MULTILICENSE);
    // The key is ReportID plus a fixed suffix; only an exact match with the compared value turns
    // on UTC, and any other value means local time.
    if (REPParams.GetParam(ReportID + a.bm.춫춲()) == a.bm.춐())
    {
      useUtc = true;
      SetValue(a.bm.췖춷(), a.bm.췥(), (string)REPLNG.strUTCtime);
    }
    else
    {
      useUtc = false;
      SetValue(a.bm.췖춷(), a.bm.췥(), (string)REPLNG.strLOCALtime);
    }
    // The header interval is printed in the same time mode as the rows.
    Fmt.SetReportInterval(this, dateFrom, dateTo, useUtc);
    rXXX.FootService(this, appInfo);
    bbPropertyComparer comparer = new bbPropertyComparer();
    using (bbDBCommander commander = appInfo.Database.CreateCommander())
    {
      // A firm id of 0 skips the lookup; a non-zero id that loads nothing shows a message and ends
      // the build after the header.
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
        if (waitForm.STORNO)
        {
          break;
        }
        faults.Clear();
        events.Clear();
        overspeeds.Clear();
        bbDataIVVozidlo carData = new bbDataIVVozidlo();
        // The load reaches 13 months past dateTo, yet the filters below keep only records starting
        // by dateTo, so the extra range adds no rows that start later.
        carData.Load(commander, dateFrom, dateTo.AddMonths(13), car.ID_VOZIDLA, 0L, false);
        // A vehicle with no readout gets a short block with only its SPZ and no sections.
        if (carData.VycteniVozidel.Count == 0)
        {
          AddBlock(a.bm.췎췲());
          SetValue(a.bm.췖췈(), a.bm.췥(), car.SPZ);
          continue;
        }
        AddBlock(a.bm.췖췈());
        SetValue(a.bm.췖췈(), a.bm.췥(), car.SPZ);
        // Writes VYRCISVIN and STR_STATEVID joined by a fixed separator.
        SetValue(a.bm.춯춱(), a.bm.췥(), car.VYRCISVIN + a.bm.췧춾() + car.STR_STATEVID);
        AddBlock(a.bm.춠충());
        foreach (bbDigitachFault fault in carData.Poruchy.Items)
        {
          // A fault is kept when, after DateFinal conversion, it ends strictly after dateFrom and
          // starts no later than dateTo. Example: with dateFrom at 00:00, a fault from 23:50 the
          // previous day to 00:10 is kept, but one ending exactly at 00:00 is not.
          if (rXXX.DateFinal(fault.CasKonce, useUtc) > rXXX.DateFinal(dateFrom, useUtc) && rXXX.DateFinal(fault.CasVzniku, useUtc) <= rXXX.DateFinal(dateTo, useUtc))
          {
            faults.Add(fault);
          }
        }

        // The count is written even when zero; the list header and rows follow only for a
        // non-empty list.
        SetValue(a.bm.췰췿(), a.bm.췥(), faults.Count.ToString());
        if (faults.Count > 0)
        {
          // Sorted by end time, not start time, so a long fault that began first can appear after
          // shorter ones.
          faults.Sort((first, second) => first.CasKonce.CompareTo(second.CasKonce));
          AddBlock(a.bm.춐췎());
          foreach (bbDigitachFault fault in faults)
          {
            AddBlock(a.bm.춺춟());
            // The driver field joins the start driver and end driver with a fixed separator, using
            // a placeholder for either side that has no database driver.
            if (fault.RidicVzniku.DBRidic is not null)
            {
              text.Append(fault.RidicVzniku.DBRidic.STR_RIDIC);
            }
            else
            {
              text.Append(a.bm.췖췣());
            }
            text.Append(a.bm.춫춫());
            if (fault.RidicKonce.DBRidic is not null)
            {
              text.Append(fault.RidicKonce.DBRidic.STR_RIDIC);
            }
            else
            {
              text.Append(a.bm.췖췣());
            }
            SetValue(a.bm.춺춟(), a.bm.췥(), text.ToString());
            text.Clear();
            // The co-driver field is built the same way from the start and end co-drivers.
            if (fault.SpolujezdecVzniku.DBRidic is not null)
            {
              text.Append(fault.SpolujezdecVzniku.DBRidic.STR_RIDIC);
            }
            else
            {
              text.Append(a.bm.췖췣());
            }
            text.Append(a.bm.춫춫());
            if (fault.SpolujezdecKonce.DBRidic is not null)
            {
              text.Append(fault.SpolujezdecKonce.DBRidic.STR_RIDIC);
            }
            else
            {
              text.Append(a.bm.췖췣());
            }
            SetValue(a.bm.췖췟(), a.bm.췥(), text.ToString());
            text.Clear();
            SetValue(a.bm.췺(), a.bm.췥(), rXXX.DateFinal(fault.CasVzniku, useUtc) + a.bm.춫() + rXXX.DateFinal(fault.CasKonce, useUtc));
            // Duration is taken from the raw start and end values, while the displayed times go
            // through DateFinal.
            SetValue(a.bm.췰췹(), a.bm.췥(), Fmt.DateTimeToHMSString(fault.CasKonce - fault.CasVzniku));
            // Type is shown as its class string and detail string joined by a fixed separator.
            SetValue(a.bm.췖춋(), a.bm.췥(), fault.Typ.ToClassString() + a.bm.췍() + fault.Typ.ToDetailString());
            SetValue(a.bm.춲춥(), a.bm.췥(), fault.Pricina.ToString());
          }
        }
        AddBlock(a.bm.춠춿());
        // Events use the same overlap filter, end-time sort and row layout as faults.
        foreach (bbDigitachEvent evt in carData.Udalosti.Items)
        {
          if (rXXX.DateFinal(evt.CasKonce, useUtc) > rXXX.DateFinal(dateFrom, useUtc) && rXXX.DateFinal(evt.CasVzniku, useUtc) <= rXXX.DateFinal(dateTo, useUtc))
          {
            events.Add(evt);
          }
        }

        SetValue(a.bm.췰췿(), a.bm.췥(), events.Count.ToString());
        if (events.Count > 0)
        {
          events.Sort((first, second) => first.CasKonce.CompareTo(second.CasKonce));
          AddBlock(a.bm.춐췎());
          foreach (bbDigitachEvent evt in events)
          {
            AddBlock(a.bm.춺춟());
            if (evt.RidicVzniku.DBRidic is not null)
            {
              text.Append(evt.RidicVzniku.DBRidic.STR_RIDIC);
            }
            else
            {
              text.Append(a.bm.췖췣());
            }
            text.Append(a.bm.춫춫());
            if (evt.RidicKonce.DBRidic is not null)
            {
              text.Append(evt.RidicKonce.DBRidic.STR_RIDIC);
            }
            else
            {
              text.Append(a.bm.췖췣());
            }
            SetValue(a.bm.춺춟(), a.bm.췥(), text.ToString());
            text.Clear();
            if (evt.SpolujezdecVzniku.DBRidic is not null)
            {
              text.Append(evt.SpolujezdecVzniku.DBRidic.STR_RIDIC);
            }
            else
            {
              text.Append(a.bm.췖췣());
            }
            text.Append(a.bm.춫춫());
            if (evt.SpolujezdecKonce.DBRidic is not null)
            {
              text.Append(evt.SpolujezdecKonce.DBRidic.STR_RIDIC);
            }
            else
            {
              text.Append(a.bm.췖췣());
            }
            SetValue(a.bm.췖췟(), a.bm.췥(), text.ToString());
            text.Clear();
            SetValue(a.bm.췺(), a.bm.췥(), rXXX.DateFinal(evt.CasVzniku, useUtc) + a.bm.춫() + rXXX.DateFinal(evt.CasKonce, useUtc));
            SetValue(a.bm.췰췹(), a.bm.췥(), Fmt.DateTimeToHMSString(evt.CasKonce - evt.CasVzniku));
            SetValue(a.bm.췖춋(), a.bm.췥(), evt.Typ.ToClassString() + a.bm.췍() + evt.Typ.ToDetailString());
            SetValue(a.bm.춲춥(), a.bm.췥(), evt.Pricina.ToString());
          }
        }
        AddBlock(a.bm.춠췀());
        foreach (bbDigitachOverspeed overspeed in carData.PrekroceniRychlosti.Items)
        {
          if (rXXX.DateFinal(overspeed.CasKonce, useUtc) > rXXX.DateFinal(dateFrom, useUtc) && rXXX.DateFinal(overspeed.CasVzniku, useUtc) <= rXXX.DateFinal(dateTo, useUtc))
          {
            overspeeds.Add(overspeed);
          }
        }

        SetValue(a.bm.췰췿(), a.bm.췥(), overspeeds.Count.ToString());
        // An empty overspeed list gets no rows; as this is the last section, continue just moves
        // on to the next vehicle.
        if (overspeeds.Count <= 0)
        {
          continue;
        }
        overspeeds.Sort((first, second) => first.CasKonce.CompareTo(second.CasKonce));
        AddBlock(a.bm.춐춻());
        foreach (bbDigitachOverspeed overspeed in overspeeds)
        {
          AddBlock(a.bm.춺춉());
          SetValue(a.bm.춺춟(), a.bm.췥(), overspeed.Ridic.DBRidic.STR_RIDIC);
          SetValue(a.bm.췺(), a.bm.췥(), rXXX.DateFinal(overspeed.CasVzniku, useUtc) + a.bm.춫() + rXXX.DateFinal(overspeed.CasKonce, useUtc));
          SetValue(a.bm.췰췹(), a.bm.췥(), Fmt.DateTimeToHMSString(overspeed.CasKonce - overspeed.CasVzniku));
          SetValue(a.bm.춐췊(), a.bm.췥(), overspeed.StejnychZaznamu.ToString());
          // Maximum and average speeds are printed with the localized km/h unit text.
          SetValue(a.bm.췰춚(), a.bm.췥(), overspeed.MaximalniRychlost + a.bm.췧춾() + (string)REPLNG.kmh);
          SetValue(a.bm.췰춎(), a.bm.췥(), overspeed.PrumernaRychlost + a.bm.췧춾() + (string)REPLNG.kmh);
        }
      }
    }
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
  /// Every click rebuilds the report, whatever item was clicked, after any parameter change made
  /// below.
  /// </summary>
  public override void ActiveItemClicked(bbReportItem item, object userParams)
  {
    if (item.Name == a.bm.춺춏())
    {
      ReportHelper.EditTextParam(appInfo, item.Name);
    }
    if (item.Name == a.bm.췖춷())
    {
      r9XX.XComboUTC(appInfo, ReportID);
    }
    // Each key is ReportID plus the same string that names the matching section block in
    // DoUpdateReport: faults, events and overspeeds in that order.
    if (item.Name == a.bm.춠춞())
    {
      rXXX.XCheck(appInfo, ReportID + a.bm.춠충());
    }
    if (item.Name == a.bm.춠췐())
    {
      rXXX.XCheck(appInfo, ReportID + a.bm.춠춿());
    }
    if (item.Name == a.bm.춠춋())
    {
      rXXX.XCheck(appInfo, ReportID + a.bm.춠췀());
    }
    UpdateReport();
  }
}
