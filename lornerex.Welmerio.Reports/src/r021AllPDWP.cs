/*
 * Builds a company-wide summary with one row per driver over an interval. For each selected driver
 * it loads the driver's tachograph data, collects the distinct days that fall in the time window
 * across the driver's norm intervals, and walks each day in slices, each ending where the day or
 * the current normal or night norm interval ends. Every slice yields drive, static, other, break,
 * night and duty times, plus holiday, Saturday and Sunday shares, which are added to per-driver
 * totals and printed as one block. A wait dialog shows progress and can cancel the run.
 * UpdateReport always hides it afterwards, and every redraw repeats the full database work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.Utils;
using lornerex.Libs.License;
using lornerex.DBII;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Reports;
using lornerex.Libs.Report;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
  /// <summary>
  /// Report of worked time totals for all drivers of one company, or of all drivers when no company
  /// is set.
  /// </summary>
  public class r021AllPDWP : milaBexReport
  {
    private bbDBAppInfo _info = null;
    /// <summary>
    /// Set through ref by the help handlers in ActiveItemClicked; when true, the next click skips
    /// the redraw once and clears the flag.
    /// </summary>
    private bool _blockActiveItem = false;
    /// <summary>
    /// Company filter; 0 means drivers of every company are included and no company record is
    /// loaded.
    /// </summary>
    private long _id_firma = 0;
    private bbFIRMA _firma;
    /// <summary>
    /// Progress dialog for the driver loop; its STORNO flag lets the user stop the run between
    /// drivers.
    /// </summary>
    private TG_WAIT _wait = new TG_WAIT();

    /// <summary>
    /// Both ends default to today until MakeReport copies the requested interval.
    /// </summary>
    private DateTime _casod = DateTime.Today;
    private DateTime _casdo = DateTime.Today;
    /// <summary>
    /// Night intervals for the slice being processed; cleared and then reassigned in every slice
    /// before use.
    /// </summary>
    private AetrIntervals _listnight = new AetrIntervals();

    /// <summary>
    /// Creates a milaBexReport object
    /// </summary>
    public r021AllPDWP()
    {
    }
    /// <summary>
    /// Creates and prepares a milaBexReport object
    /// </summary>
    /// <param name="lng">Document Language</param>
    public r021AllPDWP( lornerex.App.bbLng lng)
    {
      #region inicializace
      RepareReport();
      #endregion
    }
    /// <summary>
    /// Nacti a lokalizuj sablonu reportu
    /// </summary>
    private void RepareReport()
    {
      Template = bbReportItemDocument.LoadFromResource( global::lornerex.Welmerio.Templates.panwel.small );
      Template.Localize( GetType(), null );
    }
    public override string ReportID
    {
      get
      {
        return r021AllPDWPParametr.TAGDriversAllPD;
      }
    }
    public override string ReportName
    {
      get
      {
        return REPLNG.r021AllPDWP;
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
      get
      {
        return new grpDrivers();
      }
    }
    public override string[] WorkGroups
    {
      get
      {
        return new string[] { TGConstantRep.Bussiness.TGConst.GroupManager, TGConstantRep.Bussiness.TGConst.GroupGarant };
      }
    }
    public override Image ReportIcon
    {
      get
      {
        return Resources.Knihy;
      }
    }

    /// <summary>
    /// Pozadovane parametry reportu
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        return new milaBexReportParams.ReportParamType[]{
          milaBexReportParams.ReportParamType.AppInfo
          ,milaBexReportParams.ReportParamType.Interval
          ,milaBexReportParams.ReportParamType.Firma
        };
      }
    }
    /// <summary>
    /// Zjisti a nastavi data v reportu
    /// </summary>
    public void UpdateReport()
    {
      // The finally block hides the wait dialog on every exit from DoUpdateReport: a missing
      // company, a cancelled run, normal completion or an exception.
      try
      {
        DoUpdateReport();
      }
      finally
      {
        _wait.Hide();
      }
    }
    /// <summary>
    /// Rucni deklarace promennych potrebnych z vnejsku pro vytvoreni reportu
    /// parametry bude vzdy nastavovat spravce!
    /// </summary>
    /// <param name="reportparams">parametry reportu</param>
    public override void MakeReport(milaBexReportParams reportparams)
    {
      // Only the parameters are stored here; all database loading happens in DoUpdateReport, so
      // each redraw after a click recomputes every driver.
      _info = reportparams.Info;
      _casod = reportparams.CAS_OD;
      _casdo = reportparams.CAS_DO;
      _id_firma = reportparams.ID_FIRMY;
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
    public void DoUpdateReport()
    {
      #region Prepare
      _wait.StornoEnable();
      #endregion
      #region Nynuluj aktiv, nacti sablonu
      // The document is cleared before the company check, so when the company is not found the
      // report stays empty after the message box.
      Pages.ClearDocument();
      using ( bbDBCommander c = _info.Database.CreateCommander() )
      {
        #region obsluh firmu
        if ( _id_firma != 0 )
        {
          _firma = bbFIRMA.LoadByID(c, _id_firma);
          if ( _firma == null )
          {
            MessageBox.Show( REPLNG.NoFirm, REPLNG.CaptionNoFirm, MessageBoxButtons.OK );
            return;
          }
        }
        #endregion
        AddBlock(r021AllPDWPParametr.TAGReport);
        #endregion
        #region tisk hlavicky, paticky
        Welmerio.Reports.rXXX.HeadService(this, _info, LicenseInfo.MULTILICENSE);
        SetValue(r021AllPDWPParametr.TAGUser, r021AllPDWPParametr.TAGREPParamText, _info.Uzivatel.STR_UZIVATEL);
        Fmt.SetReportInterval(this, _casod, _casdo);
        // These parameter keys are prefixed with ReportID; the same keys are read below to decide
        // which drivers are printed and which row block is used.
        Welmerio.Reports.rXXX.SetValue(this, _info, ReportID + r021AllPDWPParametr.TAGrDeepSortItemCaption);
        Welmerio.Reports.rXXX.SetValue(this, _info, ReportID + r021AllPDWPParametr.TAGrXCOD_RIDIC);
        SetValue(r021AllPDWPParametr.TAGPrintDate, r021AllPDWPParametr.TAGREPParamText, Fmt.ToShortDateTimeString(DateTime.Now));
        Welmerio.Reports.rXXX.FootServicePD(this, _info);
        #endregion
        #region Nacteni ridicu
        // Drivers are sorted by the TAGSortRidic property before selection, which fixes the order
        // of rows in the report.
        object[] ridici = bbRIDIC.Load( c, _info, false );
        ridici = new bbPropertyComparer(r021AllPDWPParametr.TAGSortRidic, true).SortArray(ridici);
        int i = 0;
        List<bbRIDIC> ridiciselect = Welmerio.Reports.rXXX.DriverCountbyFirm( ridici, _id_firma );
        foreach (bbRIDIC r in ridiciselect)
        {
          #region Jen ridici firmy
          // This repeats the company filter on each selected driver; with _id_firma 0 every driver
          // passes, and the counter i counts only drivers that pass.
          if (_id_firma == 0 || _id_firma == r.ID_FIRMY)
          {
            #region Wait
            // Progress is logged before each driver, e.g. the third printed driver logs 3 of
            // ridiciselect.Count; once STORNO is set, the next driver that passes the filter ends
            // the method, keeping the rows already added.
            _wait.Log( r.STR_RIDIC, 0, ridiciselect.Count, ++i );
            if ( _wait.STORNO ) return;
            #endregion
            #region Nacteni celkoveho souhrnu Aetr
            bbDataIVRidic div = new bbDataIVRidic();
            div = rXXX.GetDriverDataIV( _info, _casod , _casdo, r.ID_RIDICI );
            #endregion
            #region Projdi ridice z root firma Aetr
            List<AetrDay> listallpdacte = new List<AetrDay>();
            DateTime CasOd = _casod;
            DateTime CasDo = _casdo;
            // The totals are declared inside the driver loop, so every driver starts from zero.
            // NH and HSV are each set in one branch only, so both are reset for each slice.
            double PDR = 0;
            double NH = 0;
            double HSV = 0;
            double total = 0;
            double TotalNH = 0;
            double TotalHSV = 0;
            double TotalVK = 0;
            double TotalSO = 0;
            double TotalNE = 0;
            double TotalSV = 0;
            double VK = 0;
            double SV = 0;
            double SO = 0;
            double NE = 0;
            double TotalHSVN = 0;
            double TotalHSVS = 0;
            double TotalHSVO = 0;
            double TotalHSVCKSHP = 0;
            double jpn = 0;
            double VCjpn = 0;
            double CVCjpn = 0;
            double VCprestavkyjpn = 0;
            double NOJZD, NOVCJZD;
            double VCProcess = 0;
            double JProcess = 0;
            double NOHSV = 0;
            double NOCHSV = 0;
            double NHPD = 0;
            double HSVN = 0;
            double HSV0 = 0;
            double HSV15 = 0;
            double HSV25 = 0;
            #region Pripravy casu
            // The window and both norm interval lists come from the driver data: nilist holds
            // normal norms and livynocninormy night norms, each with its own blank placeholder
            // code.
            DateTime timefrom = rXXX.GetTimeFrom( CasOd, CasDo, div );
            DateTime timeto = rXXX.GetTimeTo( CasOd, CasDo, div );
            List<NormInterval> nilist = rXXX.GetNormInterval( timefrom, timeto, div, r021AllPDWPParametr.TAGNormaBlank );
            List<NormInterval> livynocninormy = rXXX.GetNormInterval( timefrom, timeto, div, r021AllPDWPParametr.TAGNonorNocniBlanc );
            #endregion
            string Sname = string.Empty;
            string Pname = string.Empty;
            #region dny v aetr s DODem
            foreach (NormInterval nint in nilist)
            {
              AetrResult ar = rXXX.GetActResult(nint.NormKod, r021AllPDWPParametr.TAGNormaBlank, div);
              if (ar != null)
              {
                foreach (AetrDay ad in ar.Days)
                {
                  // A day is kept only if it starts inside the half-open window [timefrom, timeto)
                  // and is not already in the list, so a day shared by several norm intervals is
                  // counted once.
                  if (ad.AetrStart >= timefrom && ad.AetrStart < timeto && !listallpdacte.Exists(rXXX.ExistsAetrDay(ad)))
                  {
                    listallpdacte.Add(ad);
                  }
                }
              }
            }
            #endregion
            #region Detail
            if (listallpdacte.Count > 0)
            {
              // Days are processed in order of AetrStart so slices run chronologically and the
              // norm names carried in Sname and Pname follow time order.
              listallpdacte.Sort(delegate( AetrDay d1, AetrDay d2 )
              { return d1.AetrStart.CompareTo(d2.AetrStart); });
              foreach (AetrDay aed in listallpdacte )
              {
                #region Prochazka casu
                DateTime dt = aed.AetrStart;
                DateTime dtto = aed.AetrDODStart;
                // Each day is walked from AetrStart to AetrDODStart. For example, a day
                // 06:00–18:00 with a normal norm interval ending 14:00 and a night norm interval
                // ending 22:00 is split into 06:00–14:00 and 14:00–18:00.
                while (dt < dtto)
                {
                  #region Detail data
                  // These per-slice values are reset for each slice.
                  VCprestavkyjpn = 0;
                  NH = 0;
                  HSV = 0;
                  NOHSV = 0;
                  NHPD = 0;
                  SO = 0;
                  NE = 0;
                  SV = 0;
                  VK = 0;
                  // Both norm intervals covering the slice start are looked up; GetActResult may
                  // return null for either, and each later branch checks for null.
                  NormInterval nki = reportpomoci.FindInterval(dt, nilist);
                  NormInterval nki2 = reportpomoci.FindInterval(dt, livynocninormy);
                  AetrResult ata = rXXX.GetActResult(nki.NormKod, r021AllPDWPParametr.TAGNormaBlank, div);
                  AetrResult ata2 = rXXX.GetActResult(nki2.NormKod, r021AllPDWPParametr.TAGNonorNocniBlanc, div);
                  // Sname and Pname keep the names of the normal and night norm of the previous
                  // slice for this driver; they are reset per driver and updated whenever either
                  // norm changes or disappears.
                  if ((ata != null && Sname != ata.Norma.Name)
                    || (Sname != "" && ata == null)
                    || (ata2 != null && Pname != ata2.Norma.Name)
                    || (Pname != "" && ata2 == null))
                  {
                    if (ata != null)
                    {
                      Sname = ata.Norma.Name;
                    }
                    else
                    {
                      Sname = "";
                    }
                    if (ata2 != null)
                    {
                      Pname = ata2.Norma.Name;
                    }
                    else
                    {
                      Pname = "";
                    }
                  }
                  // The slice ends at the earliest of the day end and the ends of the two current
                  // norm intervals, so no slice crosses a norm boundary.
                  DateTime tt = reportpomoci.Min(new DateTime[] { dtto, nki.CAS_DO, nki2.CAS_DO });
                  #endregion
                  #region Postup pro prestavky
                  _listnight.Clear();
                  // These two slice-wide values are added to the static and other sums in both
                  // branches below.
                  VCProcess = bbReport.GetPra(div, dt, tt);
                  JProcess = bbReport.GetSluzba(div, dt, tt);
                  #endregion
                  #region Postup pro harmonogram
                  // A named normal norm sums its own items and its breaks without DOD; without
                  // one, the driver's raw Aetr items are summed and the break time stays zero.
                  if (ata != null && ata.Norma.Name != r021AllPDWPParametr.TAGNormaBlankName)
                  {
                    jpn = ata.Items.Sum(dt, tt, new string[] { r021AllPDWPParametr.TAGaetrdrive }, r021AllPDWPParametr.TAGaetrstat);
                    VCjpn = ata.Items.Sum(dt, tt, new string[] { r021AllPDWPParametr.TAGaetrstatic }, r021AllPDWPParametr.TAGaetrstat);
                    CVCjpn = ata.Items.Sum(dt, tt, new string[] { r021AllPDWPParametr.TAGotherstatic }, r021AllPDWPParametr.TAGaetrstat);
                    VCprestavkyjpn = ata.BePrestavky.SumBezDOD(dt, tt);
                    VCjpn += VCProcess;
                    CVCjpn += JProcess;
                    #region Postup pro nocni smeny
                    // With a named night norm, the slice is split by its night shifts and summed
                    // into NH through GetDuty. Otherwise the slice as one interval feeds
                    // HSV through GetDuty.
                    if (ata2 != null && ata2.Norma.Name != r021AllPDWPParametr.TAGNonorNocniBlancName)
                    {
                      _listnight = rXXX.GetNightInterval(dt, tt, ata2.NocniSmeny.Items);
                      NOHSV = rXXX.GetIntervalsSum(ata2, dt, tt, new string[] { r021AllPDWPParametr.TAGaetrstatic }, _listnight);
                      NOCHSV = rXXX.GetIntervalsSum(ata, dt, tt, new string[] { r021AllPDWPParametr.TAGotherstatic }, _listnight);
                      // Only a named normal norm supplies break time for the night part; the
                      // branch without one passes zero as NHPD.
                      NHPD = bbReport.GetBP(ata, _listnight);
                      NOJZD = bbReport.GetSluzba(div, _listnight);
                      NOVCJZD = bbReport.GetPra(div, _listnight);
                      NOHSV += NOJZD;
                      NOCHSV += NOVCJZD;
                      bbReport.GetDuty(ref NH, NOHSV, NOCHSV, NHPD);
                    }
                    else
                    {
                      _listnight = new AetrIntervals(dt, tt);
                      // The whole slice is treated as one interval here, and the four sums feed
                      // HSV through GetDuty; without a named normal norm the break share HSV25 is
                      // zero.
                      HSVN = rXXX.GetIntervalsSum(ata, dt, tt, new string[] { r021AllPDWPParametr.TAGaetrdrive }, _listnight);
                      HSV0 = rXXX.GetIntervalsSum(ata, dt, tt, new string[] { r021AllPDWPParametr.TAGaetrstatic }, _listnight);
                      HSV15 = rXXX.GetIntervalsSum(ata, dt, tt, new string[] { r021AllPDWPParametr.TAGotherstatic }, _listnight);
                      HSV25 = bbReport.GetBP(ata, _listnight);
                      NOJZD = bbReport.GetSluzba(div, _listnight);
                      NOVCJZD = bbReport.GetPra(div, _listnight);
                      HSV0 += NOJZD;
                      HSV15 += NOVCJZD;
                      bbReport.GetDuty(ref HSV, HSVN, HSV0, HSV15, HSV25);
                    }
                    #endregion
                  }
                  else
                  {
                    jpn = div.Aetr.Items.Sum(dt, tt, new string[] { r021AllPDWPParametr.TAGaetrdrive }, r021AllPDWPParametr.TAGaetrstat);
                    VCjpn = div.Aetr.Items.Sum(dt, tt, new string[] { r021AllPDWPParametr.TAGaetrstatic }, r021AllPDWPParametr.TAGaetrstat);
                    CVCjpn = div.Aetr.Items.Sum(dt, tt, new string[] { r021AllPDWPParametr.TAGotherstatic }, r021AllPDWPParametr.TAGaetrstat);
                    VCprestavkyjpn = 0;
                    VCjpn += VCProcess;
                    CVCjpn += JProcess;
                    #region Noc
                    if (ata2 != null && ata2.Norma.Name != r021AllPDWPParametr.TAGNonorNocniBlancName)
                    {
                      _listnight = rXXX.GetNightInterval(dt, tt, ata2.NocniSmeny.Items);
                      NOHSV = rXXX.GetIntervalsSum(ata2, dt, tt, new string[] { r021AllPDWPParametr.TAGaetrstatic }, _listnight);
                      NOCHSV = rXXX.GetIntervalsSum(div, dt, tt, new string[] { r021AllPDWPParametr.TAGotherstatic }, _listnight);
                      NHPD = 0;
                      NOJZD = bbReport.GetSluzba(div, _listnight);
                      NOVCJZD = bbReport.GetPra(div, _listnight);
                      NOHSV += NOJZD;
                      NOCHSV += NOVCJZD;
                      bbReport.GetDuty(ref NH, NOHSV, NOCHSV, NHPD);
                    }
                    else
                    {
                      #region Noci v normalni smene
                      _listnight = new AetrIntervals(dt, tt);
                      HSVN = rXXX.GetIntervalsSum(div, dt, tt, new string[] { r021AllPDWPParametr.TAGaetrdrive }, _listnight);
                      HSV0 = rXXX.GetIntervalsSum(div, dt, tt, new string[] { r021AllPDWPParametr.TAGaetrstatic }, _listnight);
                      HSV15 = rXXX.GetIntervalsSum(div, dt, tt, new string[] { r021AllPDWPParametr.TAGotherstatic }, _listnight);
                      HSV25 = 0;
                      NOJZD = bbReport.GetSluzba(div, _listnight);
                      NOVCJZD = bbReport.GetPra(div, _listnight);
                      HSV0 += NOJZD;
                      HSV15 += NOVCJZD;
                      bbReport.GetDuty(ref HSV, HSVN, HSV0, HSV15, HSV25);
                      #endregion
                    }
                    #endregion
                  }
                  #endregion
                  #region Sumace
                  // PDR is not among the per-slice resets; whatever GetDuty leaves in it is what
                  // the day-type checks copy and what is added to total.
                  bbReport.GetDuty(ref PDR, jpn, VCjpn, CVCjpn, VCprestavkyjpn);
                  #endregion
                  #region Vypocet typu dne a vykazu
                  // Only slices with some drive, static or other time contribute; a slice where
                  // all three are zero adds nothing, even if its night or duty values are
                  // non-zero.
                  if ((jpn + VCjpn + CVCjpn) > 0)
                  {
                    // The day type comes from the local time of the slice start only, so a slice
                    // starting Sunday 23:00 counts entirely as Sunday, and a holiday falling on a
                    // Saturday sets SV, SO and VK.
                    if (div.Svatky.JeSvatek(dt.ToLocalTime()))
                    {
                      SV = PDR;
                    }
                    if (dt.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                    {
                      SO = PDR;
                      VK = PDR;
                    }
                    if (dt.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                    {
                      NE = PDR;
                      VK = PDR;
                    }
                    TotalHSVN += jpn;
                    TotalHSVS += VCjpn;
                    TotalHSVO += CVCjpn;
                    TotalHSVCKSHP += VCprestavkyjpn;
                    TotalNH += NH;
                    TotalHSV += HSV;
                    TotalSV += SV;
                    TotalVK += VK;
                    TotalSO += SO;
                    TotalNE += NE;
                    total += PDR;
                  }
                  #endregion
                  // Advancing to tt moves the walk to the next norm boundary or ends the day.
                  dt = tt;
                }
                #endregion
              }
            }
            #endregion
            #endregion
            #region Print služba podnik
            // When the option stored under this key is empty, every driver is printed, including
            // drivers with zero total; when it is set, only drivers with a positive total appear.
            if (total > 0 || REPParams.GetParam(ReportID + r021AllPDWPParametr.TAGrDeepSortItemCaption) == string.Empty)
            {
              // With no value stored under the TAGrXCOD_RIDIC key, the plain block is used;
              // otherwise the alternative block also shows the personal number and the Saturday
              // and Sunday totals in GetDatUnitHodMin format.
              if (REPParams.GetParam(ReportID + r021AllPDWPParametr.TAGrXCOD_RIDIC) == string.Empty)
              {
                AddBlock(r021AllPDWPParametr.TAGServiceAutor);
              }
              else
              {
                AddBlock(r021AllPDWPParametr.TAGrXCOD_RIDIC);
                SetValue(r021AllPDWPParametr.TAGrXCOD_RIDIC, r021AllPDWPParametr.TAGREPParamText, r.OSOBNICISLO);
                SetValue(r021AllPDWPParametr.TAGReportPortion, r021AllPDWPParametr.TAGREPParamText, bbReport.GetDatUnitHodMin(TotalSO));
                SetValue(r021AllPDWPParametr.TAGReportPerDen, r021AllPDWPParametr.TAGREPParamText, bbReport.GetDatUnitHodMin(TotalNE));
              }
              SetValue(r021AllPDWPParametr.TAGReportDriver, r021AllPDWPParametr.TAGREPParamText, r.STR_RIDIC);
              SetValue(r021AllPDWPParametr.TAGReportPDWP, r021AllPDWPParametr.TAGREPParamText, bbReport.GetSumUnitHodMin(TotalHSVN));
              SetValue(r021AllPDWPParametr.TAGReportPDWP60, r021AllPDWPParametr.TAGREPParamText, bbReport.GetSumUnitHodMin(TotalHSVS));
              SetValue(r021AllPDWPParametr.TAGReportPDWP67, r021AllPDWPParametr.TAGREPParamText, bbReport.GetSumUnitHodMin(TotalHSVO));
              SetValue(r021AllPDWPParametr.TAGReportJCH, r021AllPDWPParametr.TAGREPParamText, bbReport.GetSumUnitHodMin(TotalHSVCKSHP));
              SetValue(r021AllPDWPParametr.TAGReportVC, r021AllPDWPParametr.TAGREPParamText, bbReport.GetSumUnitHodMin(total));
              SetValue(r021AllPDWPParametr.TAGReportCPP, r021AllPDWPParametr.TAGREPParamText, bbReport.GetSumUnitHodMin(TotalNH));
              SetValue(r021AllPDWPParametr.TAGReportDHSV, r021AllPDWPParametr.TAGREPParamText, bbReport.GetSumUnitHodMin(TotalHSV));
              SetValue(r021AllPDWPParametr.TAGReportCHSV, r021AllPDWPParametr.TAGREPParamText, bbReport.GetSumUnitHodMin(TotalVK));
              SetValue(r021AllPDWPParametr.TAGReportSVHSV, r021AllPDWPParametr.TAGREPParamText, bbReport.GetSumUnitHodMin(TotalSV));
            }
            #endregion
          }
          #endregion

          // The cancel block is added after the driver that was in progress when the user
          // cancelled.
          if (_wait.STORNO)
          {
            AddBlock(r021AllPDWPParametr.TAGReportStorno);
          }
        }
        #endregion
      }
    }
    /// <summary>
    /// Ziskej obrazek na zaklade jmena a klice
    /// </summary>
    /// <param name="name">jmeno</param>
    /// <returns></returns>
    public override Image GetImage(string name)
    {
      if (name == r021AllPDWPParametr.TAGLogoReport)
      {
        // The logo is the only named image served; any other name gets null.
        return Resources.ReportLogo;
      }
      return null;
    }
    /// <summary>
    /// Obsluz report
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
      if (item.Name == r021AllPDWPParametr.TAGrXTAGTisk)
      {
        // Text and checkbox items store their values through the shared rXXX helpers with _info,
        // then the report is redrawn below.
        Reports.rXXX.XText(_info, item.Name);
      }
      if (item.Name == r021AllPDWPParametr.TAGrSIGNALIZACE)
      {
        Reports.rXXX.XCheck(_info, item.Name);
      }
      if (item.Name == r021AllPDWPParametr.TAGrARCHIVSMOVA)
      {
        Reports.rXXX.XCheck(_info, item.Name);
      }
      if (item.Name == r021AllPDWPParametr.TAGHelpAhrX)
      {
        // The help handlers receive _blockActiveItem by ref and can set it to stop the redraw that
        // would otherwise follow this click.
        rXXX.XSet(new string[] { r021AllPDWPParametr.TAGHelpAhr, r021AllPDWPParametr.TAGHelpDoc, r021AllPDWPParametr.TAGHelpDocx, r021AllPDWPParametr.TAGHelpSpr }, ref _blockActiveItem);
      }
      if (item.Name == r021AllPDWPParametr.TAGHelpNarkoX)
      {
        Reports.rXXX.XHelp(r021AllPDWPParametr.TAGHelpNarko, ref _blockActiveItem);
      }
      if (item.Name == r021AllPDWPParametr.TAGHelpATestX)
      {
        Reports.rXXX.XHelp(r021AllPDWPParametr.TAGHelpATest, ref _blockActiveItem);
      }
      if (item.Name == r021AllPDWPParametr.TAGHelpZpravy)
      {
        Reports.rXXX.XHelp(r021AllPDWPParametr.TAGHelpZ, ref _blockActiveItem);
      }
      // Every click redraws the whole report unless a help handler set the block flag; that flag
      // then suppresses only this one redraw.
      if (!_blockActiveItem)
      {
        UpdateReport();
      }
      else
      {
        _blockActiveItem = false;
      }
    }
  }
}
