/*
 * Builds a per-driver report from a resource template for a chosen time interval. MakeReport loads
 * the driver and the driver's data rows from the database, reloads the template, then calls
 * UpdateReport. UpdateReport walks the interval one local calendar day at a time and splits each
 * day wherever one of two norm calendars changes. For each piece it prints a norm header when a
 * norm changes, writes a row of summed durations, and adds the row to running totals that fill the
 * closing summary block. Clicking an active item calls an rXXX helper and redraws the report
 * unless that helper sets Rucne.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII;
using lornerex.Libs;
using lornerex.DBII;
using lornerex.Welmerio.AetrIII.Libs;
using System.Drawing;

namespace lornerex.Welmerio.Reports
 {
 public partial class r002PDNight : milaBexReport
  {
  #region Loading


  /// <summary>
  /// Does not load the template; Template is set later by Load inside MakeReport.
  /// </summary>
  public r002PDNight() {}
  /// <summary>
  /// Loads and localizes the template at construction time.
  /// </summary>
  public r002PDNight(bbLng lng)
   {
   Load();
   }

  /// <summary>
  /// Reassigns Template from the Report002 resource and localizes it against this report's type.
  /// MakeReport calls it again, so each run starts from a newly loaded template.
  /// </summary>
  void Load()
   {
   Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Reports.Report002);
   Template.Localize(GetType(), null);
   }

  public override string ReportID { get { return App._r002_; } }
  public override string ReportName { get { return REPLNG.r002PDNight; } }
  public override string ReportDescription { get { return REPLNG.LOC_vykazy_ridice; } }
  public override milaBexReportGroupInfo ReportGroup
   {
   get { return new grpDriver(); }
   }

  public override string[] WorkGroups{ get{ return new string[]{ App._WA_, App._WA_PD_, App._W_ };}}
  public override System.Drawing.Image ReportIcon { get { return Pictures.Report01; } }
  public override milaBexReportParams.ReportParamType[] RequiredParams
   {
   get
    {
    return new milaBexReportParams.ReportParamType[]
     {
     milaBexReportParams.ReportParamType.AppInfo
     ,milaBexReportParams.ReportParamType.Interval
     ,milaBexReportParams.ReportParamType.Ridic
     ,milaBexReportParams.ReportParamType.DataRidic
             };
    }
   }

  #endregion
  #region Loading

  /// <summary>
  /// These fields are filled by MakeReport and read by UpdateReport and ActiveItemClicked, so
  /// MakeReport must run before either.
  /// </summary>
  private bbDBAppInfo Info;
  private bbDataIVRidic datarows=new bbDataIVRidic();
  private bbRIDIC myRidic;  
  /// <summary>
  /// Passed by ref to the rXXX click helpers. When it is true after a click, ActiveItemClicked
  /// skips the redraw and clears the flag.
  /// </summary>
  private bool Rucne = false;
  private long ID_RIDICI;
  private DateTime OD = DateTime.MinValue;
  private DateTime DO = DateTime.MinValue;
  private AetrIntervals interv = new AetrIntervals();

  /// <summary>
  /// Copies the parameters into fields, then loads the driver and the data rows inside one
  /// commander. The commander is disposed before rendering, so UpdateReport works only on the
  /// loaded objects.
  /// </summary>
  public override void MakeReport(milaBexReportParams reportparams)
   {
   Info = reportparams.Info;
   OD = reportparams.CAS_OD;
   DO = reportparams.CAS_DO;
   ID_RIDICI = reportparams.ID_RIDICI;
   using (bbDBCommander comm = Info.Database.CreateCommander())
    {
    myRidic = bbRIDIC.LoadByID(comm, reportparams.ID_RIDICI);
    datarows.Load(comm, OD, DO, ID_RIDICI, 0);
    }
   Load();
   UpdateReport();
   }

  #endregion

  #region Update Report
  /// <summary>
  /// Can be run more than once, from MakeReport and again after a click. Each run clears the pages
  /// and rebuilds every block from the loaded data.
  /// </summary>
  public void UpdateReport()
   {
   Pages.ClearDocument();
   AddBlock(App.DocItems);
   // ***** HEAD INFO*****
   rXXX.HeadService(this,Info,lornerex.Libs.License.LicenseInfo.MULTILICENSE);
   SetValue(App.XLogin, App.V,Info.Uzivatel.STR_UZIVATEL);   
   // The printed interval comes from datarows, the same bounds the loop below walks, not from the
   // OD and DO fields.
   Fmt.SetReportInterval(this,datarows.CAS_OD, datarows.CAS_DO);
   SetValue(App.XRidic, App.V,myRidic.STR_RIDIC);
   SetValue(App.XCardID, App.V,myRidic.CISLOKARTY);
   rXXX.SetValue(this, Info,ReportID+App.XHelp);
   SetValue(App.XHeadBoxVersion, App.V,Licences.HeadBoxVersion());
   // ***** FOOT INFO*****
   rXXX.FootServicePD(this,Info);
   DateTime od = datarows.CAS_OD;
   DateTime @do = datarows.CAS_DO;
   // Values starting with "suma", plus SumZaDen and totalNaSmenuSumZaDen, hold one sub-interval
   // and are recomputed on every pass. Values starting with "total" add up across all printed
   // rows.
   double sumazakladsmen = 0;
   double sumanadzakladsmen = 0;
   double sumanadzakladsatsmen = 0;
   double SumZaDen = 0;
   double totalNaSmenuSumZaDen =0;
   double sumavikend = 0;
   double sumasobota = 0;
   double sumanedele = 0;
   double sumasvatek = 0;
   double totalzaklad = 0;
   double totalnadzaklad = 0;
   double totalnadzaklad80 = 0;
   double totalnasmenu = 0;
   double totalvikend = 0;
   double totalsobota = 0;
   double totalnedele = 0;
   double totalsvatek = 0;
   double totalinfo = 0;
   Color nadcolor = Color.Black;
   Color nadtextcolor = Color.Black;
   // Two calendars are built from the same data under different keys. FindInterval picks from each
   // the interval that contains a sub-interval's start.
   List<NormInterval> kalendar1 = rXXX.GetNormInterval(datarows.CAS_OD,datarows.CAS_DO,datarows,App.__);
   List<NormInterval> kalendar2 = rXXX.GetNormInterval(datarows.CAS_OD,datarows.CAS_DO,datarows,App._SM_);
   // Holds the Norma.Name last printed in a header, or empty when none was printed. A new header
   // appears only when the current norm differs from it.
   string cekormin = string.Empty;
   string cekormin2 = string.Empty;
   DateTime dt = od;
   // The outer loop ends each day at the next local midnight, converted back to UTC. Example: od
   // is day 1 at 10:00 local and @do is day 3 at 06:00. The days then cover 10:00 to midnight, a
   // full day 2, and midnight to 06:00 on day 3.
   for (DateTime den = od ; den < @do ; den = dt)
    {
    DateTime dt2 = reportpomoci.Min(@do, bbDateTime.StartOfTheDay(den.ToLocalTime().AddDays(1)).ToUniversalTime());
    DateTime dt4;
    // Splits the day at the end of either norm interval. If myint1 ends at 14:00 on day 1, the
    // pieces are 10:00 to 14:00 and 14:00 to midnight. The inner loop leaves dt at dt2, which
    // becomes the next day's start.
    for ( ; dt < dt2 ; dt = dt4)
     {
     SumZaDen = 0;
     sumavikend = 0;
     sumasobota = 0;
     sumanedele = 0;
     sumasvatek = 0;
     totalNaSmenuSumZaDen =0;
     nadcolor = Color.Black;
     nadtextcolor = Color.Black;
     NormInterval myint1  = reportpomoci.FindInterval(dt, kalendar1);
     NormInterval myint2 = reportpomoci.FindInterval(dt, kalendar2);
     AetrResult actres = rXXX.GetActResult(myint1.NormKod, App.__, datarows);
     AetrResult actres2 = rXXX.GetActResult(myint2.NormKod, App._SM_, datarows);

     // Adds a header block when either norm's name changed or a norm disappeared. On the first
     // piece both remembered names are empty, so if neither norm is found, no header is printed at
     // all.
     if ((actres != null && cekormin != actres.Norma.Name) || (cekormin != string.Empty && actres == null) || (actres2 != null && cekormin2 != actres2.Norma.Name) || (cekormin2 != string.Empty && actres2 == null))
      {
      AddBlock(App.Sekce2);  
      // A piece that starts exactly at local midnight shows only its date. A piece that starts
      // mid-day also shows the time in the App.ShortFullDate2 format.
      if (dt.ToLocalTime().TimeOfDay.TotalSeconds == 0)
       {
       SetValue(App.XDatum, App.V, dt.ToLocalTime().Date.ToShortDateString());
       }
      else
       {
       SetValue(App.XDatum,App.V,dt.ToLocalTime().ToString(App.ShortFullDate2));
       }
      if (actres != null)
       {
       SetValue(App.XInfoNorm2, App.V, App.Norm + (string)REPLNG.strprace + App._ + actres.Norma.Description);
       cekormin = actres.Norma.Name;
       }
      else
       {
       SetValue(App.XInfoNorm2, App.V, App.Norm + (string)REPLNG.strprace + App.HYPEN);
       cekormin = string.Empty;
       }
      if (actres2 != null)
       {
       if (actres2.NocniSmeny.Items.Count > 0)
        {
        // Only the first entry of NocniSmeny provides the start and end times shown in the header.
        SetValue(App.XInfoNorm3, App.V, App.Norm + (string)REPLNG.strpracdoba + App._ + actres2.Norma.Description + App.OdPrefix + actres2.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(App.Time) + App.UNTIL + actres2.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(App.Time) + App.SuffixSpecial);
        }
       else
        {
        SetValue(App.XInfoNorm3, App.V, actres2.Norma.Description);
        }
       cekormin2 = actres2.Norma.Name;
       }
      else
       {
       // With no second norm, a placeholder text is written and shown in dim gray.
       SetValue(App.XInfoNorm3, App.V, App.Norm + (string)REPLNG.strpracdoba + App.NormNone + Licences.SPECIALPARKING() + App.SuffixSpecial);
       SetValue(App.XInfoNorm3, App.CF, Color.DimGray);
       cekormin2 = string.Empty;
       }
      }
     dt4 = reportpomoci.Min(new DateTime[] { dt2, myint1.CAS_DO, myint2.CAS_DO });
     interv.Clear();
     // Case one: a work norm exists and is not App.NENORMI. Sums then come from actres, while the
     // values from GetPra and GetSluzba are always read from datarows and added on top.
     if (actres != null && actres.Norma.Name != App.NENORMI)
      {
      // The intervals come from GetNightInterval over actres2's items. If actres2 is missing or is
      // the App.Kalendar_SVATKY calendar, the whole piece is used instead and the text turns gray.
      if (actres2 != null && actres2.Norma.Name != App.Kalendar_SVATKY)
       {
       interv = rXXX.GetNightInterval(dt, dt4, actres2.NocniSmeny.Items);
       sumazakladsmen = rXXX.GetIntervalsSum(actres, dt, dt4, new string[] { App.ZNDAPZD }, interv);
       sumanadzakladsmen  = rXXX.GetIntervalsSum(actres, dt, dt4, new string[] { App.NDAPZD }, interv);
       sumanadzakladsatsmen  = rXXX.GetIntervalsSum(actres, dt, dt4, new string[] { App.NDAtPZ }, interv);
       SumZaDen = bbReport.GetBP(actres, interv);
       double sumanadzakladsmen_nocni = bbReport.GetPra(datarows, interv);
       double sumazakladsatsmen_nocni = bbReport.GetSluzba(datarows, interv);
       sumanadzakladsmen = sumanadzakladsmen + sumanadzakladsmen_nocni;
       sumanadzakladsatsmen = sumanadzakladsatsmen + sumazakladsatsmen_nocni;
       bbReport.GetDuty(ref totalNaSmenuSumZaDen, sumazakladsmen, sumanadzakladsmen, sumanadzakladsatsmen, SumZaDen);
       }
      else
       {
       interv = new AetrIntervals(dt, dt4);
       sumazakladsmen  = rXXX.GetIntervalsSum(actres, dt, dt4, new string[] { App.ZNDAPZD }, interv);
       sumanadzakladsmen  = rXXX.GetIntervalsSum(actres, dt, dt4, new string[] { App.NDAPZD }, interv);
       sumanadzakladsatsmen  = rXXX.GetIntervalsSum(actres, dt, dt4, new string[] { App.NDAtPZ }, interv);
       SumZaDen = bbReport.GetBP(actres, interv);
       nadtextcolor = Color.DimGray;
       double sumanadzakladsmen_nocni  = bbReport.GetPra(datarows, interv);
       double sumazakladsatsmen_nocni = bbReport.GetSluzba(datarows, interv);
       sumanadzakladsmen = sumanadzakladsmen + sumanadzakladsmen_nocni;
       sumanadzakladsatsmen = sumanadzakladsatsmen + sumazakladsatsmen_nocni;
       bbReport.GetDuty(ref totalNaSmenuSumZaDen, sumazakladsmen, sumanadzakladsmen, sumanadzakladsatsmen, SumZaDen);
       }
      }
     else
      {
      // Case two: no work norm, or App.NENORMI. SumZaDen is zeroed and the shift column turns red.
      // Sums are read from datarows instead of actres.
      nadcolor = Color.Red;
      SumZaDen = 0;
      if (actres2 != null && actres2.Norma.Name != App.Kalendar_SVATKY)
       {
       interv = rXXX.GetNightInterval(dt, dt4, actres2.NocniSmeny.Items);
       // This path leaves sumazakladsmen at zero and calls the GetDuty overload without it.
       sumazakladsmen = 0;
       sumanadzakladsmen  = rXXX.GetIntervalsSum(datarows, dt, dt4, new string[] { App.NDAPZD }, interv);
       sumanadzakladsatsmen = rXXX.GetIntervalsSum(datarows, dt, dt4, new string[] { App.NDAtPZ }, interv);
       double sumanadzakladsmen_nocni = bbReport.GetPra(datarows, interv);
       double sumazakladsatsmen_nocni = bbReport.GetSluzba(datarows, interv);
       sumanadzakladsmen = sumanadzakladsmen + sumanadzakladsmen_nocni;
       sumanadzakladsatsmen = sumanadzakladsatsmen + sumazakladsatsmen_nocni;
       bbReport.GetDuty(ref totalNaSmenuSumZaDen, sumanadzakladsmen, sumanadzakladsatsmen, SumZaDen);
       }
      else
       {
       nadtextcolor = Color.DimGray;
       interv = new AetrIntervals(dt, dt4);
       sumazakladsmen = rXXX.GetIntervalsSum(datarows, dt, dt4, new string[] { App.ZNDAPZD }, interv);
       sumanadzakladsmen = rXXX.GetIntervalsSum(datarows, dt, dt4, new string[] { App.NDAPZD }, interv);
       sumanadzakladsatsmen = rXXX.GetIntervalsSum(datarows, dt, dt4, new string[] { App.NDAtPZ }, interv);
       double sumanadzakladsmen_nocni = bbReport.GetPra(datarows, interv);
       double sumazakladsatsmen_nocni = bbReport.GetSluzba(datarows, interv);
       sumanadzakladsmen = sumanadzakladsmen + sumanadzakladsmen_nocni;
       sumanadzakladsatsmen = sumanadzakladsatsmen + sumazakladsatsmen_nocni;
       bbReport.GetDuty(ref totalNaSmenuSumZaDen, sumazakladsmen, sumanadzakladsmen, sumanadzakladsatsmen, SumZaDen);
       }
      }

     // A row is printed and added to the totals only when totalNaSmenuSumZaDen is positive, or
     // when the help parameter for this report is set. Pieces that are skipped add nothing to any
     // total, even when their other sums are non-zero.
     if (totalNaSmenuSumZaDen > 0 || REPParams.GetParam(ReportID + App.XHelp) != string.Empty)
      {
      AddBlock(App.Sekce3);
      SetValue(App.XDenVtydnu, App.V, Fmt.DayName(dt.ToLocalTime().DayOfWeek));
      SetValue(App.XDatum, App.V, dt.ToLocalTime().ToShortDateString()); 
      // A holiday comes before a weekend. On a holiday only sumasvatek receives the duty total, so
      // holiday time is not also counted as weekend time.
      if (datarows.Svatky.JeSvatek(dt.ToLocalTime()))
       {
       sumasvatek = totalNaSmenuSumZaDen;
       SetValue(App.XDenVtydnu,App.CF,Color.Orange);
       SetValue(App.XDenVtydnu,App.XFC,App.sat_sun);
       SetValue(App.XDatum,App.CF,Color.Orange);
       SetValue(App.XDatum,App.XFC,App.sat_sun);
       }
      else
       {
       // On a weekend, sumavikend and either sumasobota or sumanedele both receive the same duty
       // total. The row is colored sky blue on Saturday and orange on Sunday.
       if (dt.ToLocalTime().DayOfWeek == DayOfWeek.Saturday || dt.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
        {
        if (dt.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
         { sumasobota = totalNaSmenuSumZaDen; }
        else
         { sumanedele = totalNaSmenuSumZaDen; }
        sumavikend = totalNaSmenuSumZaDen;
        SetValue(App.XDenVtydnu,App.XFC,App.sat_sun);
        SetValue(App.XDatum,App.XFC,App.sat_sun);
        if (dt.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
         {
         SetValue(App.XDenVtydnu,App.CF,Color.SkyBlue);
         SetValue(App.XDatum,App.CF,Color.SkyBlue);
         }
        else
         {
         SetValue(App.XDenVtydnu,App.CF,Color.Orange);
         SetValue(App.XDatum,App.CF,Color.Orange);
         }
        }
       }
      // Row cells use GetDatUnitHodMin, while the summary block below uses GetSumUnitHodMin.
      SetValue(App.XZaklad, App.V, bbReport.GetDatUnitHodMin(sumazakladsmen));
      SetValue(App.XNadzaklad, App.V, bbReport.GetDatUnitHodMin(sumanadzakladsmen));
      SetValue(App.XNadzaklad80, App.V, bbReport.GetDatUnitHodMin(sumanadzakladsatsmen));
      SetValue(App.XNaSmenu, App.V, bbReport.GetDatUnitHodMin(SumZaDen));
      SetValue(App.XNaSmenu, App.CF, nadcolor);
      SetValue(App.XInfo, App.V, bbReport.GetDatUnitHodMin(totalNaSmenuSumZaDen));
      SetValue(App.XInfo, App.CF, nadtextcolor);
      SetValue(App.XVikend, App.V, bbReport.GetDatUnitHodMin(sumavikend));
      SetValue(App.XSvatek, App.V, bbReport.GetDatUnitHodMin(sumasvatek));
      totalzaklad += sumazakladsmen;
      totalnadzaklad += sumanadzakladsmen;
      totalnadzaklad80 += sumanadzakladsatsmen;
      totalnasmenu += SumZaDen;
      totalvikend += sumavikend;
      totalsobota += sumasobota;
      totalnedele += sumanedele;
      totalsvatek += sumasvatek;
      totalinfo += totalNaSmenuSumZaDen;
      }
     }
    }
   // The closing block is added after the loop, so it is printed even when no row passed the
   // filter above.
   AddBlock(App.Sekce4);
   SetValue(App.XCelkemDnu,App.V,Licences.CelkemDnu());
   SetValue(App.XSumaZaklad, App.V, bbReport.GetSumUnitHodMin(totalzaklad));
   SetValue(App.XSumaNadzaklad, App.V, bbReport.GetSumUnitHodMin(totalnadzaklad));
   SetValue(App.XSumaNadzaklad80, App.V, bbReport.GetSumUnitHodMin(totalnadzaklad80));
   SetValue(App.XSumaNaSmenu, App.V, bbReport.GetSumUnitHodMin(totalnasmenu));
   SetValue(App.XSumaVikend,App.V,bbReport.GetSumUnitHodMin(totalvikend));
   SetValue(App.XSumaSobota,App.V,bbReport.GetSumUnitHodMin(totalsobota));
   SetValue(App.XSumaNedele,App.V,bbReport.GetSumUnitHodMin(totalnedele));
   SetValue(App.XSumaSvatek,App.V,bbReport.GetSumUnitHodMin(totalsvatek));
   SetValue(App.XSumaInfo,App.V,bbReport.GetSumUnitHodMin(totalinfo));
   }

  #endregion

  /// <summary>
  /// Supplies the image only for the App.XLogo item and returns null for any other name.
  /// </summary>
  public override System.Drawing.Image GetImage(string name)
   {
   if (name==App.XLogo)
    return Pictures.CompanyOff;
   return null;
   }

  /// <summary>
  /// Each matching item name calls its rXXX helper, and the checks run one after another. The
  /// helpers for options and help items can set Rucne, which cancels the redraw that would
  /// otherwise follow every click.
  /// </summary>
  public override void ActiveItemClicked(bbReportItem item, object userParams)
   {
   if (item.Name == App.XEditFormFields)
    {
    rXXX.XText(Info, item.Name);
    }
   if (item.Name == ReportID + App.XHelp)
    {
    rXXX.XCheck(Info, item.Name);
    }
   if (item.Name == App.XOptions)
    {
    rXXX.XSet(Info
             ,new string[] { App.XPrijmeni, App.XJmeno, App.XTiskNevsimat, App.XCisloOsoby }
     , ref Rucne);
    }
   if (item.Name == App.XInfoHelp)
    {
    rXXX.XHelp(App.XInfo, ref Rucne);
    }
   if (item.Name == App.XNaSmenuHelp)
    {
    rXXX.XHelp(App.XNaSmenuInfo, ref Rucne);
    }
   // The flag is cleared here, so it only cancels the redraw for this one click.
   if (Rucne != true)
    {
    UpdateReport();
    }
   else
    {
    Rucne = false;
    }
   }
  }
 }
