/*
 * Builds a vehicle speed report for a vehicle check, either as a graph drawn by rXXX.GraphInterval
 * or as a table of recorded speeds with one row per minute and one column per second. MakeReport
 * stores the parameters, loads the user and trailer, runs the first-init text step and calls
 * UpdateReport. UpdateReport reads the mode, UTC and calendar flags from the vehicle-check
 * parameters, works out the shown interval vbCasOD–vbCasDo and renders one of the two outputs for
 * it. ActiveItemClicked changes stored parameters and then always calls UpdateReport again.
 */
using System;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
  public partial class r948CarSpeed : milaBexReport
  {
    private Data.bbDataIVVozidlo vbDataSelected = new();

    private lornerex.Welmerio.Bussiness.bbDBAppInfo vbInfo;
    private Objects.bbKONTROLA vbKontrola;
    private Objects.bbKONTROLAVOZIDLA vbKontrolaVozidla;
    private Objects.bbKONTROLAUZIVATEL vbKontrolaUzivatel;
    private Objects.bbKONTROLAVOZIDLA vbKontrolaVlek;

    /// <summary>
    /// Kept so that rXXX.XUserInterval can receive the parameters when a date item is clicked.
    /// </summary>
    private milaBexReportParams RReportParams = new milaBexReportParams();

    /// <summary>
    /// Wait form handed to rXXX.GraphInterval when drawing the graph.
    /// </summary>
    private Forms.TG_WAIT FormWaiter = new Forms.TG_WAIT();

    private bool RLoaded = false;

    private long NeoverenyUsek = 0;

    private bool UtcMode;

    /// <summary>
    /// The shown interval bounds; UpdateReport overwrites both before use.
    /// </summary>
    private DateTime vbCasOD = DateTime.Now;

    private DateTime vbCasDo = DateTime.Now;

    /// <summary>
    /// True when the c_kontakt parameter holds any text; selects the graph instead of the table.
    /// </summary>
    private bool PotomBool;

    public r948CarSpeed()
    {
    }

    public r948CarSpeed(App.bbLng lng)
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.r948CarSpeed);
      this.Template.Localize(base.GetType());
    }

    public override string ReportID
    {
      get { return c_report_id; }
    }

    public override string ReportName
    {
      get { return (string)REPLNG.r353CarSpeed; }
    }

    public override string ReportDescription
    {
      get { return c_description; }
    }

    public override milaBexReportGroupInfo ReportGroup
    {
      get { return new grpKontrolaVozidla(); }
    }

    public override string[] WorkGroups
    {
      get
      {
        string[] RString = { c_workgrp };
        return RString;
      }
    }

    public override System.Drawing.Image ReportIcon
    {
      get { return Properties.Resources.k347Active; }
    }

    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        milaBexReportParams.ReportParamType[] RType = { milaBexReportParams.ReportParamType.AppInfo,
                                                      milaBexReportParams.ReportParamType.Kontrola,
                                                      milaBexReportParams.ReportParamType.KontrolaVozidla,
                                                      milaBexReportParams.ReportParamType.DataVozidlo };
        return RType;
      }
    }

    public override void MakeReport(milaBexReportParams reportparams)
    {

      vbInfo = reportparams.Info;
      vbKontrola = reportparams.Kontrola;
      vbKontrolaVozidla = reportparams.KontrolaVozidla;
      vbDataSelected = reportparams.DataCar;
      RReportParams = reportparams;

      using (DBII.bbDBCommander RCommander = vbInfo.Database.CreateCommander())
      {
        vbKontrolaUzivatel = r9XX.LoadUser(RCommander, vbKontrola);
        vbKontrolaVlek = r9XX.LoadTrailer(RCommander, vbKontrolaVozidla, ref NeoverenyUsek);
      }

      if (vbKontrolaVozidla.Params.GetString(ReportID + c_first_init) == string.Empty)
      {
        r9XX.FirstInitText(vbInfo, vbKontrola, vbKontrolaUzivatel, new string[] { Tag_strUserFullText }, ref RLoaded);
        vbKontrolaVozidla.Params.SetString(ReportID + c_first_init, c_true);
      }

      InitializeComponent();

      UpdateReport();
    }

    public void UpdateReport()
    {
      Pages.ClearDocument();

      if (RLoaded)
      {
        r9XX.UpdateUser(vbInfo, ref vbKontrolaUzivatel, ref RLoaded);
      }

      // Any non-empty value turns graph mode on, not only c_true.
      if (vbKontrolaVozidla.Params.GetString(ReportID + c_kontakt) == string.Empty)
      {
        PotomBool = false;
      }
      else
      {
        PotomBool = true;
      }


      AddBlock(Tag_Kontrola);

      SetValue(Tag_CJkontroly, Tag_text, vbKontrola.CJ);
      r9XX.UserSet(this, vbKontrolaUzivatel);

      r9XX.SetValue(this, vbKontrolaUzivatel, c_XTAHO);

      SetValue(Tag_Forma, Tag_text, vbKontrola.FRM_NAZEV);

      if (vbKontrolaVozidla.Params.GetString(ReportID + c_UTC) == c_true)
      {
        UtcMode = true;
        SetValue(Tag_DATETIMELOC, Tag_text, (string)REPLNG.strUTCtime);
      }
      else
      {
        UtcMode = false;
        SetValue(Tag_DATETIMELOC, Tag_text, (string)REPLNG.strLOCALtime);
      }

      if (PotomBool)
      {
        SetValue(Tag_PrintGrphs, Tag_text, (string)REPLNG.strVYPIS);
      }
      else
      {
        SetValue(Tag_PrintGrphs, Tag_text, (string)REPLNG.strgraph);
      }

      SetValue(Tag_SPZ, Tag_text, vbKontrolaVozidla.SPZ);
      SetValue(Tag_strCisCastiCelku, Tag_text, vbKontrolaVozidla.STATEVID_STR);

      // With the calendar option on, the interval comes from the stored c_VUS and c_VDS values and
      // both date items are enabled. Otherwise it is the whole control period and the items are
      // greyed out.
      if (vbKontrolaVozidla.Params.GetString(ReportID + c_calendar) == c_true)
      {
        SetValue(Tag_SetInterval, Tag_text, c_true);

        SetValue(Tag_ZOBRINT1, Tag_value, true);
        SetValue(Tag_ZOBRINT1, Tag_color, Color.Black);

        SetValue(Tag_ZOBRINT2, Tag_value, true);
        SetValue(Tag_ZOBRINT2, Tag_color, Color.Black);

        // A stored bound equal to DateTime.MinValue is unset; it is set to the control period
        // bound and saved so later updates read a real date.
        if (vbKontrolaVozidla.Params.GetDateTime(ReportID + c_VUS) == DateTime.MinValue)
        {
          vbKontrolaVozidla.Params.SetDateTime(ReportID + c_VUS, vbKontrolaVozidla.CAS_OD);
        }

        if (vbKontrolaVozidla.Params.GetDateTime(ReportID + c_VDS) == DateTime.MinValue)
        {
          vbKontrolaVozidla.Params.SetDateTime(ReportID + c_VDS, vbKontrolaVozidla.CAS_DO);
        }

        vbCasOD = vbKontrolaVozidla.Params.GetDateTime(ReportID + c_VUS);
        vbCasDo = vbKontrolaVozidla.Params.GetDateTime(ReportID + c_VDS);

        // The stored bounds are combined with the control period bounds through rXXX.GetHighDate
        // and rXXX.GetLowDate before use.
        vbCasOD = rXXX.GetHighDate(vbCasOD, vbKontrolaVozidla.CAS_OD);
        vbCasDo = rXXX.GetLowDate(vbCasDo, vbKontrolaVozidla.CAS_DO);

      }
      else
      {
        SetValue(Tag_SetInterval, Tag_text, string.Empty);

        SetValue(Tag_ZOBRINT1, Tag_value, false);
        SetValue(Tag_ZOBRINT1, Tag_color, Color.Gray);

        SetValue(Tag_ZOBRINT2, Tag_value, false);
        SetValue(Tag_ZOBRINT2, Tag_color, Color.Gray);

        vbCasOD = vbKontrolaVozidla.CAS_OD;
        vbCasDo = vbKontrolaVozidla.CAS_DO;
      }

      SetValue(Tag_ZOBRINT1, Tag_text, Fmt.ToShortDateTimeString(rXXX.DateFinal(vbCasOD, UtcMode)));
      SetValue(Tag_ZOBRINT2, Tag_text, Fmt.ToShortDateTimeString(rXXX.DateFinal(vbCasDo, UtcMode)));

      // The header always shows the whole control period, even when a narrower interval is
      // displayed.
      Fmt.SetReportInterval(this, vbKontrolaVozidla.CAS_OD, vbKontrolaVozidla.CAS_DO, UtcMode);

      rXXX.FootService(this, vbInfo);

      if (PotomBool)
      {
        rXXX.GraphInterval(this, vbCasOD, vbCasDo, vbDataSelected, FormWaiter, UtcMode);
      }
      else
      {
        AddBlock(c_data);

        // Time of the sample that started the current row; any sample in a different minute from
        // this initial value opens the first row.
        DateTime Pomcheck = new DateTime(2000, 1, 1, 0, 0, 0);

        // Last written whole speed; starting at 999 makes the first sample be written unless it
        // also converts to 999.
        int PomChar = 999;

        foreach (Digitach.bbDigitachSpeed rychlost in vbDataSelected.Rychlosti.Items)
        {
          if (rychlost.time >= vbCasOD && rychlost.time <= vbCasDo)
          {
            // A new row block starts whenever the sample's date, hour and minute differ from the
            // row's, so rows follow the order of Rychlosti.Items.
            if (!(Pomcheck.Date == rychlost.time.Date && Pomcheck.Hour == rychlost.time.Hour && Pomcheck.Minute == rychlost.time.Minute))
            {
              AddBlock(c_datetimesecond);

              SetValue(Tag_RRecord, Tag_text, Fmt.ToShortDateTimeString(rXXX.DateFinal(rychlost.time, UtcMode)));
              Pomcheck = rychlost.time;
            }


            // Each speed goes into the column for its second and is written only when its whole
            // value differs from the last one written; otherwise Tag_nulls is shown. PomChar is
            // not reset per row, so speeds 50, 50, 52 at seconds 0, 1 and 2 give "50", Tag_nulls
            // and "52".
            if (System.Convert.ToInt32(rychlost.value) != PomChar)
            {
              PomChar = System.Convert.ToInt32(rychlost.value);
              SetValue(Tag_RRecordCharter + rychlost.time.Second, Tag_text, rychlost.value.ToString());
            }
            else
            {
              SetValue(Tag_RRecordCharter + rychlost.time.Second, Tag_text, Tag_nulls);
            }

          }
        }
      }
    }

    public override System.Drawing.Image GetImage(string name)
    {
      if (name == Tag_Photo)
      {
        return Properties.Resources.vtlogo;
      }

      return null;
    }

    /// <summary>
    /// The item checks are independent ifs, and the report is rebuilt after every click with no
    /// edit-mode check.
    /// </summary>
    public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
    {
      if (item.Name == Tag_Forma)
      {
        this.DoReportEvent(b_Edit, null);
      }

      if (item.Name == ReportID + c_kontakt)
      {
        rXXX.XCheck(vbKontrolaVozidla, ReportID + c_kontakt);
      }

      if (item.Name == c_XTAHO)
      {
        rXXX.XTextDB(vbInfo, vbKontrolaUzivatel, c_XTAHO, ref RLoaded);
      }

      if (item.Name == c_XFULLTEXT)
      {
        rXXX.XTextDB(vbInfo, vbKontrolaUzivatel, Tag_strUserFullText, ref RLoaded);
      }

      if (item.Name == c_dell_fulltext)
      {
        r9XX.ItemDeleteDB(vbInfo, vbKontrolaUzivatel, Tag_strUserFullText, ref RLoaded);
      }

      if (item.Name == Tag_DATETIMELOC)
      {
        r9XX.XComboUTC(vbKontrolaVozidla, ReportID);
      }

      if (item.Name == ReportID + c_calendar)
      {
        rXXX.XCheck(vbKontrolaVozidla, item.Name);
      }

      // Date items are recognised by LockID rather than by name.
      if (item.LockID == c_DATE)
      {
        rXXX.XUserInterval(vbKontrolaVozidla, vbInfo, RReportParams, ReportID, true);
      }

      UpdateReport();
    }
  }
}
