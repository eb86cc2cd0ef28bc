/*
 * Builds a speeding report for one driver from a template stored as a resource. MakeReport loads
 * the driver record and the overspeed rows once through a database commander, reloads the template
 * and calls UpdateReport. UpdateReport rebuilds every page from the cached fields: header, footer,
 * driver name, two option markers, one detail block per overspeed row and, when that option is
 * checked, one block per tachograph event. Clicking an active template item toggles an option or
 * edits a text parameter, then calls UpdateReport again, so changing an option redraws the report
 * without querying the database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using lornerex.Libs;
using lornerex.Libs.Utils;
using lornerex.Libs.Report;
using lornerex.Libs.License;
using lornerex.DBII;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
  /// <summary>
  /// Volby dat z IV pro pro ridice
  /// </summary>
  public class r020SpeedRid : milaBexReport
  {
    /// <summary>
    /// Data
    /// </summary>
    private bbDataIVRidic _dataDriver = new bbDataIVRidic();
    /// <summary>
    /// Aplikacni informace
    /// </summary>
    private bbDBAppInfo _info = null;
    /// <summary>
    /// Driver record loaded by ID in MakeReport; UpdateReport prints its STR_RIDIC as the driver
    /// name, so it relies on MakeReport having run first.
    /// </summary>
    private bbRIDIC _ridicInfo = null;
    /// <summary>
    /// Overspeed rows loaded for the driver data over that data's own CAS_OD to CAS_DO interval;
    /// UpdateReport turns each row into one detail block.
    /// </summary>
    private List<RepOverspeed> _list = new List<RepOverspeed>();
    /// <summary>
    /// Creates a milaBexReport object
    /// </summary>
    public r020SpeedRid()
    {
    }
    /// <summary>
    /// Creates and prepares a milaBexReport object
    /// </summary>
    /// <param name="lng">Document Language</param>
    public r020SpeedRid( lornerex.App.bbLng lng)
    {
      #region inicializace
      // Only the template is prepared here; no data is loaded, so the report cannot be filled
      // until MakeReport runs.
      RepareReport();
      #endregion
    }
    /// <summary>
    /// Nacti a lokalizuj sablonu reportu
    /// </summary>
    private void RepareReport()
    {
      // Reloading the template discards any earlier content, which is why MakeReport calls this
      // again before filling the pages.
      Template = bbReportItemDocument.LoadFromResource( global::lornerex.Welmerio.Templates.panwel.mala );
      Template.Localize( GetType(), null );
    }
    public override string ReportID
    {
      get
      {
        return r020SpeedRidParametr.TAGFIRMAPredpisanadovolenarychlost;
      }
    }
    public override string ReportName
    {
      get
      {
        return REPLNG.r020;
      }
    }
    public override string ReportDescription
    {
      get
      {
        return REPLNG.LOC_vykazy_ridice;
      }
    }
    public override milaBexReportGroupInfo ReportGroup
    {
      get
      {
        return new grpErr();
      }
    }
    public override string[] WorkGroups
    {
      get
      {
        return new string[] { };
      }
    }
    public override Image ReportIcon
    {
      get
      {
        return global::lornerex.Welmerio.Properties.Resources.datumsrydic;
      }
    }

    /// <summary>
    /// Pozadovane parametry reportu
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        // These four parameter kinds match what MakeReport reads: Info, ID_RIDICI and DataDriver,
        // with the interval taken from DataDriver.
        return new milaBexReportParams.ReportParamType[]{
          milaBexReportParams.ReportParamType.AppInfo
          ,milaBexReportParams.ReportParamType.Interval
          ,milaBexReportParams.ReportParamType.Ridic
          ,milaBexReportParams.ReportParamType.DataRidic
        };
      }
    }
    /// <summary>
    /// Rucni deklarace promennych potrebnych z vnejsku pro vytvoreni reportu
    /// parametry bude vzdy nastavovat spravce!
    /// </summary>
    /// <param name="info">aplikacni informace</param>
    /// <param name="data">data</param>
    public r020SpeedRid( bbDBAppInfo info, bbDataIVRidic data )
    {
      // The interval and driver ID are copied from the data object itself, so the parameters
      // always describe the same driver and period as the data passed in.
      milaBexReportParams par = new milaBexReportParams( info );
      par.CAS_OD = data.CAS_OD;
      par.CAS_DO = data.CAS_DO;
      par.ID_RIDICI = data.Ridic.ID_RIDICI;
      par.DataDriver = data;
      MakeReport(par);
    }
    /// <summary>
    /// Vytvor report
    /// </summary>
    /// <param name="info">aplikacni informace</param>
    /// <param name="casod">cas od</param>
    /// <param name="casdo">cas do</param>
    /// <param name="id_ridic">id ridice</param>
    public r020SpeedRid( bbDBAppInfo info, DateTime casod, DateTime casdo, long id_ridic )
    {
      #region nacti data o ridici
      // This constructor fetches the driver data for the given interval itself and then follows
      // the same path as the data-based constructor.
      _dataDriver = lornerex.Welmerio.Reports.rXXX.GetDriverDataIV( info, casod, casdo, id_ridic );
      #endregion
      #region parametry
      milaBexReportParams par = new milaBexReportParams( info );
      par.CAS_OD = casod;
      par.CAS_DO = casdo;
      par.ID_RIDICI = id_ridic;
      par.DataDriver = _dataDriver;
      #endregion
      #region udelej report
      MakeReport(par);
      #endregion
    }
    /// <summary>
    /// Rucni deklarace promennych potrebnych z vnejsku pro vytvoreni reportu
    /// parametry bude vzdy nastavovat spravce!
    /// </summary>
    /// <param name="reportparams">parametry reportu</param>
    public override void MakeReport(milaBexReportParams reportparams)
    {
      _info = reportparams.Info;
      _dataDriver = reportparams.DataDriver;
      #region zjisteni ridicu
      // The commander is used only for these two loads and is disposed at the end of the block;
      // later redraws through UpdateReport work from the cached fields alone.
      using (bbDBCommander c = _info.Database.CreateCommander())
      {
        _ridicInfo = bbRIDIC.LoadByID( c, reportparams.ID_RIDICI );
        // The interval comes from the driver data, not from reportparams.CAS_OD and CAS_DO, so
        // rows follow the period the data was loaded for.
        _list = RepOverspeed.Load( c, _dataDriver, _dataDriver.CAS_OD, _dataDriver.CAS_DO );
      }
      #endregion
      #region znovu prebuduj sablonu
      RepareReport();
      #endregion
      #region napln report
      UpdateReport();
      #endregion
    }
    /// <summary>
    /// Zjisti a nastavi data v reportu
    /// </summary>
    public void UpdateReport()
    {
      #region Nynuluj aktiv, nacti sablonu
      // The document is cleared and the root block added first, so each call rebuilds the report
      // from scratch instead of appending to earlier output.
      Pages.ClearDocument();
      AddBlock( r020SpeedRidParametr.TAGReport );
      #endregion
      #region Hlavicka
      Welmerio.Reports.rXXX.HeadService( this, _info, LicenseInfo.MULTILICENSE );
      // The printed interval is also read from the driver data, keeping it consistent with the
      // rows loaded in MakeReport.
      Welmerio.Reports.Fmt.SetReportInterval( this, _dataDriver.CAS_OD, _dataDriver.CAS_DO );
      #endregion
      #region Daj data do sablony
      SetValue(r020SpeedRidParametr.TAGReportDriver,r020SpeedRidParametr.TAGREPParamText,_ridicInfo.STR_RIDIC);
      #region Radky pro Nadmerne rychlosti
      // The template shows the option's state: TAGTrue when the parameter equals the checked
      // marker, otherwise an empty string.
      if (REPParams.GetParam(r020SpeedRidParametr.TAGprestupky)==r020SpeedRidParametr.TAGParamIsChecked)
      {
        SetValue(r020SpeedRidParametr.TAGprestupky, r020SpeedRidParametr.TAGREPParamText, r020SpeedRidParametr.TAGTrue);
      }
      else
      {
        SetValue(r020SpeedRidParametr.TAGprestupky, r020SpeedRidParametr.TAGREPParamText, string.Empty);
      }
      #endregion
      #region Radky pro signalizace speeding
      if (REPParams.GetParam(r020SpeedRidParametr.TAGsignalizaceSpeeding)==r020SpeedRidParametr.TAGParamIsChecked)
      {
        SetValue(r020SpeedRidParametr.TAGsignalizaceSpeeding, r020SpeedRidParametr.TAGREPParamText, r020SpeedRidParametr.TAGTrue);
      }
      else
      {
        SetValue(r020SpeedRidParametr.TAGsignalizaceSpeeding, r020SpeedRidParametr.TAGREPParamText, string.Empty);
      }
      #endregion
      #endregion
      #region paticka
      Welmerio.Reports.rXXX.FootService( this, _info );
      #endregion
      #region Detail
      #region Prestupky
      // The detail section header is always added; the rows and TAGDetailFooter appear only when
      // at least one overspeed row was loaded.
      AddBlock( r020SpeedRidParametr.TAGDetailReport );
      if (_list.Count > 0)
      {
        foreach (RepOverspeed r in _list)
        {
          // With this option checked, only rows longer than 60 seconds are printed (45 s is
          // skipped, 61 s printed); when it is unchecked, the else branch prints every row with
          // the same fields.
          if (REPParams.GetParam(r020SpeedRidParametr.TAGprestupky) == r020SpeedRidParametr.TAGParamIsChecked)
          {
          if (r.Delka.TotalSeconds > 60)
          {
            // Rows whose Typ equals TAGParamIsSpeeding get the speeding block without a reason;
            // any other type gets the other detail block plus its Duvod text.
            if (r.Typ == r020SpeedRidParametr.TAGParamIsSpeeding)
            {
              AddBlock(r020SpeedRidParametr.TAGDetailSpeeding);
            }
            else
            {
              AddBlock(r020SpeedRidParametr.TAGDetailPresthuspky);
              SetValue(r020SpeedRidParametr.TAGDuvod, r020SpeedRidParametr.TAGREPParamText, r.Duvod);
            }
            SetValue(r020SpeedRidParametr.TAGVozidlo, r020SpeedRidParametr.TAGREPParamText, r.Vozidlo);
            // The start time is converted to local time and printed as short date and long time
            // joined by TAGSpace.
            SetValue(r020SpeedRidParametr.TAGCasPorusen, r020SpeedRidParametr.TAGREPParamText, r.Cas_od.ToLocalTime().ToShortDateString() + r020SpeedRidParametr.TAGSpace + r.Cas_od.ToLocalTime().ToLongTimeString());
            SetValue(r020SpeedRidParametr.TAGDelka, r020SpeedRidParametr.TAGREPParamText, r.Delka.ToString());
            SetValue(r020SpeedRidParametr.TAGVMax, r020SpeedRidParametr.TAGREPParamText, r.MAX.ToString(r020SpeedRidParametr.TAGFormatNumber) + r020SpeedRidParametr.TAGSpace + REPLNG.kmh);
            SetValue(r020SpeedRidParametr.TAGVAvarage, r020SpeedRidParametr.TAGREPParamText, r.AVG.ToString(r020SpeedRidParametr.TAGFormatNumber) + r020SpeedRidParametr.TAGSpace + REPLNG.kmh);
            // The netto value is the average minus 6, e.g. an AVG of 87 prints as 81 in
            // TAGFormatNumber format, followed by the km/h unit.
            SetValue(r020SpeedRidParametr.TAGVNetto, r020SpeedRidParametr.TAGREPParamText, (r.AVG - 6).ToString(r020SpeedRidParametr.TAGFormatNumber) + r020SpeedRidParametr.TAGSpace + REPLNG.kmh);
            }
          }
          else
          {
            if (r.Typ == r020SpeedRidParametr.TAGParamIsSpeeding)
            {
              AddBlock(r020SpeedRidParametr.TAGDetailSpeeding);
            }
            else
            {
              AddBlock(r020SpeedRidParametr.TAGDetailPresthuspky);
              SetValue(r020SpeedRidParametr.TAGDuvod, r020SpeedRidParametr.TAGREPParamText, r.Duvod);
            }
            SetValue(r020SpeedRidParametr.TAGVozidlo, r020SpeedRidParametr.TAGREPParamText, r.Vozidlo);
            SetValue(r020SpeedRidParametr.TAGCasPorusen, r020SpeedRidParametr.TAGREPParamText, r.Cas_od.ToLocalTime().ToShortDateString() + r020SpeedRidParametr.TAGSpace + r.Cas_od.ToLocalTime().ToLongTimeString());
            SetValue(r020SpeedRidParametr.TAGDelka, r020SpeedRidParametr.TAGREPParamText, r.Delka.ToString());
            SetValue(r020SpeedRidParametr.TAGVMax, r020SpeedRidParametr.TAGREPParamText, r.MAX.ToString(r020SpeedRidParametr.TAGFormatNumber) + r020SpeedRidParametr.TAGSpace + REPLNG.kmh);
            SetValue(r020SpeedRidParametr.TAGVAvarage, r020SpeedRidParametr.TAGREPParamText, r.AVG.ToString(r020SpeedRidParametr.TAGFormatNumber) + r020SpeedRidParametr.TAGSpace + REPLNG.kmh);
            SetValue(r020SpeedRidParametr.TAGVNetto, r020SpeedRidParametr.TAGREPParamText, (r.AVG - 6).ToString(r020SpeedRidParametr.TAGFormatNumber) + r020SpeedRidParametr.TAGSpace + REPLNG.kmh);
          }
        }
        AddBlock(r020SpeedRidParametr.TAGDetailFooter);
        #endregion
      }
      #region Signalizace
      // The event section is independent of the overspeed rows: when checked, it lists every event
      // in _dataDriver.Udalosti, even if _list is empty.
      if (REPParams.GetParam(r020SpeedRidParametr.TAGsignalizaceSpeeding) == r020SpeedRidParametr.TAGParamIsChecked)
      {
        AddBlock(r020SpeedRidParametr.TAGDetailSignalizace);
        bbPropertyComparer com = new bbPropertyComparer(r020SpeedRidParametr.TAGCasVzniku, true);
        foreach (lornerex.Welmerio.Digitach.bbDigitachEvent ev in _dataDriver.Udalosti.Items)
        {
          AddBlock(r020SpeedRidParametr.TAGSignalizaceList);
          SetValue(r020SpeedRidParametr.TAGDuvod, r020SpeedRidParametr.TAGREPParamText, ev.Typ.ToClassString() + r020SpeedRidParametr.TAGSpace + ev.Typ.ToDetailString());
          SetValue(r020SpeedRidParametr.TAGsignalizaceCasOd, r020SpeedRidParametr.TAGREPParamText, ev.CasVzniku.ToLocalTime().ToString());
          SetValue(r020SpeedRidParametr.TAGsignalizaceCasDo, r020SpeedRidParametr.TAGREPParamText, ev.CasKonce.ToLocalTime().ToString());
          // The duration is the TimeSpan between end and start, e.g. 10:00:00 to 10:12:30 prints
          // 00:12:30.
          SetValue(r020SpeedRidParametr.TAGDelka, r020SpeedRidParametr.TAGREPParamText, (ev.CasKonce - ev.CasVzniku).ToString());
          // Trim means a name made only of spaces is also shown as the unknown text; the same rule
          // is applied to the ending driver and to both co-driver fields.
          if (ev.RidicVzniku.DBRidic.STR_RIDIC.Trim() != string.Empty)
          {
            SetValue(r020SpeedRidParametr.TAGsignalizaceRidicOd, r020SpeedRidParametr.TAGREPParamText, ev.RidicVzniku.DBRidic.STR_RIDIC);
          }
          else
          {
            SetValue(r020SpeedRidParametr.TAGsignalizaceRidicOd, r020SpeedRidParametr.TAGREPParamText, REPLNG.unknow);
          }
          if (ev.RidicKonce.DBRidic.STR_RIDIC.Trim() != string.Empty)
          {
            SetValue(r020SpeedRidParametr.TAGsignalizaceRidicDo, r020SpeedRidParametr.TAGREPParamText, ev.RidicKonce.DBRidic.STR_RIDIC);
          }
          else
          {
            SetValue(r020SpeedRidParametr.TAGsignalizaceRidicDo, r020SpeedRidParametr.TAGREPParamText, REPLNG.unknow);
          }
          if (ev.SpolujezdecVzniku.DBRidic.STR_RIDIC.Trim() != string.Empty)
          {
            SetValue(r020SpeedRidParametr.TAGsignalizaceSpolOd, r020SpeedRidParametr.TAGREPParamText, ev.SpolujezdecVzniku.DBRidic.STR_RIDIC);
          }
          else
          {
            SetValue(r020SpeedRidParametr.TAGsignalizaceSpolOd, r020SpeedRidParametr.TAGREPParamText, REPLNG.unknow);
          }
          if (ev.SpolujezdecKonce.DBRidic.STR_RIDIC.Trim() != string.Empty)
          {
            SetValue(r020SpeedRidParametr.TAGsignalizaceSpolDo, r020SpeedRidParametr.TAGREPParamText, ev.SpolujezdecKonce.DBRidic.STR_RIDIC);
          }
          else
          {
            SetValue(r020SpeedRidParametr.TAGsignalizaceSpolDo, r020SpeedRidParametr.TAGREPParamText, REPLNG.unknow);
          }
          SetValue(r020SpeedRidParametr.TAGsignalizacePricina, r020SpeedRidParametr.TAGREPParamText, ev.Pricina);
        }
      }
      #endregion
      #endregion
    }
    /// <summary>
    /// Ziskej obrazek na zaklade jmena a klice
    /// </summary>
    /// <param name="name">jmeno</param>
    /// <returns></returns>
    public override Image GetImage(string name)
    {
      if (name == r020SpeedRidParametr.TAGLogoReport)
      {
        // The logo is the only named image served; every other name gets null.
        return global::lornerex.Welmerio.Properties.Resources.ReportLogo;
      }
      return null;
    }
    /// <summary>
    /// nastav zaskrtavaci
    /// </summary>
    /// <param name="name"></param>
    public void XCheck(string name)
    {
      // Toggles the option: a checked parameter becomes an empty string, and anything else,
      // including a never-set parameter, becomes the checked marker.
      if (REPParams.GetParam(name) == r020SpeedRidParametr.TAGParamIsChecked)
      {
        REPParams.SetParam(name, string.Empty);
      }
      else
      {
        REPParams.SetParam(name, r020SpeedRidParametr.TAGParamIsChecked);
      }
    }
    /// <summary>
    /// Nastav text
    /// </summary>
    /// <param name="name"></param>
    public void XText(string name)
    {
      // The dialog opens with the current parameter text, and only an OK result stores the edited
      // text; cancelling leaves the parameter unchanged.
      using (frmbbReportEditText f = new frmbbReportEditText(REPParams.GetParam(name)))
      {
        if (f.ShowDialog() == DialogResult.OK)
        {
          REPParams.SetParam(name, f.TEXT);
        }
      }
    }
    /// <summary>
    /// Obsluz report
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
      // Both checkbox items use the same toggle; the report is redrawn after every click, even for
      // items that match none of these names.
      if (item.Name == r020SpeedRidParametr.TAGprestupky)
      {
        XCheck(item.Name);
      }
      if (item.Name == r020SpeedRidParametr.TAGsignalizaceSpeeding)
      {
        XCheck(item.Name);
      }
      if (item.Name == r020SpeedRidParametr.TAGTisk)
      {
        XText(item.Name);
      }
      UpdateReport();
    }
  }
}
