/*
 * Lists, for each driver of a kontrola, the card downloads and the days since the previous
 * download. MakeReport loads the driver rows and user settings, and UpdateReport renders them. For
 * each driver, DoUpdateReport loads that driver's data for the driver's period and turns each card
 * download into a NormInterval. It sorts these by CAS_DO and takes each interval's CAS_OD from the
 * one before it. Each row shows the download label, the date, the span in days and a count of days
 * with a positive Aetr sum. The cell is marked red when that count exceeds 28.
 */
using System;
using System.Collections.Generic;
using System.Text;
using lornerex.DBII;
using Fmt = lornerex.Welmerio.Reports.Fmt;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.App;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Data;
using System.Drawing;
using lornerex.Welmerio.Forms;
using System.Windows.Forms;
using static lornerex.Welmerio.Reports.bm;

namespace lornerex.Welmerio.Reports
{	
  public class r808DownloadIntervalDriver : milaBexReport
  {
    bbKONTROLA kontrola;
    bbDBAppInfo info;
    bbKONTROLAUZIVATEL user;
    object [] ridicKontrolaArr;
    bool settingsChanged=false;
    bool changedUpdate = false;
    TG_WAIT wait = new TG_WAIT();
    string ridIDsel = string.Empty;
    public r808DownloadIntervalDriver()
		{
    }
    public r808DownloadIntervalDriver(lornerex.App.bbLng lng):this()
		{
      initReport();
		}
		void initReport()
    {
      Template = bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Properties.Resources.r808DownloadIntervalDriver);
      Template.Localize(GetType());			
    }
    public override string ReportID
    {
      get { return bm.克洃; }
		}

		public override string ReportName
		{
			get { return REPLNG.r808DownloadIntervalDriver; }
		}

		public override string ReportDescription
		{
			get { return bm.影佹; }
		}

    public override milaBexReportGroupInfo ReportGroup
    {
      get { return new grpKontrolaVsechRidicu(); }
    }
    public override string[] WorkGroups
    {
      get { return new string[] { bm.dbAdminAndUser  }; }
    }
    public override Image ReportIcon
		{
			get { return global::lornerex.Welmerio.Reports.Properties.Resources.ireport; }
		}
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
      get
      {
        return new
          milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola  };
      }
    }
    public override void MakeReport(milaBexReportParams reportparams)
    {
      info = reportparams.Info;
      kontrola = reportparams.Kontrola ;
      // Without a kontrola nothing is loaded or rendered.
      if (kontrola == null)
        return;
      using (bbDBCommander database = info.Database.CreateCommander ())
      {
        user = r9XX.LoadUser(database, kontrola);
        ridicKontrolaArr = bbKONTROLARIDICI.Load(database, kontrola.ID_KONTROLA);
        // Runs only while the key ReportID + LC.mYQ is empty. Storing bm.InitDone makes this a
        // one-time step for each kontrola.
        if (kontrola.Params.GetString(ReportID + LC.mYQ) == string.Empty)
        {
          r9XX.FirstInitText(info, kontrola, user, new string[] { bm.影俰, bm.XT1 }, ref settingsChanged);
          kontrola.Params.SetString(ReportID + LC.mYQ, bm.InitDone);
        }
      }
      initReport();
      UpdateReport();
    }
    public void UpdateReport()
    {
      try
      {
        DoUpdateReport();
      }
      finally
      {
        // Hides the wait dialog even when the build is cancelled or throws.
        wait.Hide ();
      }
    }
    public void DoUpdateReport()
    {
      Pages.ClearDocument();
      if(settingsChanged)
        r9XX.UpdateUser(info, ref user, ref settingsChanged);
      wait.StornoEnable();
      AddBlock(bm.称偙);
      r9XX.UserSet(this, user);

      r9XX.SetValue(this, user, bm.XT1);
      SetValue(bm.家俢, LC.VL8, kontrola.CJ);

      r9XX.UserSet(this, user);
      SetValue(bm.佢, LC.VL8, kontrola.FRM_NAZEV);
      AddBlock(bm.僠佑);
      rXXX.FootService(this, info);
      var sorter = new bbPropertyComparer();
      using (bbDBCommander database = info.Database.CreateCommander ())
      {
        sorter.Add(bm.佧, true);          
        // The sorted result replaces the field, so later rebuilds start from the sorted array.
        ridicKontrolaArr = sorter.SortArray(ridicKontrolaArr);
        int cnt = 0;
        foreach (bbKONTROLARIDICI ridiR4 in ridicKontrolaArr)
        {
          wait.Log(ridiR4.STR_RIDIC, 0, ridicKontrolaArr.Length, cnt++);
          // On cancel the method returns here, and the drivers after this one are not rendered.
          if (wait.STORNO)
            return;
          AddBlock(bm.僡);
          SetValue(bm.僡, LC.VL8, ridiR4.STR_RIDIC);
          SetValue(bm.僣, LC.VL8, ridiR4.CISLOKARTY);
          bbDataIVRidic ivykazy = new bbDataIVRidic();
          // Loads data between the row's CAS_OD and CAS_DO for this driver and kontrola. Its
          // VycteniKaret items give the downloads, and its Aetr items are used for the day count
          // below.
          ivykazy.Load(database, ridiR4.CAS_OD, ridiR4.CAS_DO, ridiR4.ID_RIDICI ,kontrola. ID_KONTROLA);
          List <NormInterval > normIntervals = new List<NormInterval>();
          foreach (bbDataIVImport rowIR in ivykazy.VycteniKaret.Items  )
              normIntervals.Add(new NormInterval(DateTime.MinValue, rowIR.CasStazeni , Fmt.ToShortDateTimeString(rowIR.CAS_OD.ToLocalTime())+bm.倞+Fmt.ToShortDateTimeString(rowIR.CAS_DO.ToLocalTime())));
          // Sorting by CAS_DO has to come before the linking loop, because each interval's start
          // is taken from the one before it in the list.
          normIntervals.Sort((c,d)=>c.CAS_DO.CompareTo (d.CAS_DO));
          DateTime sumODDate = DateTime.MinValue;
          // Example: CAS_DO values of 1 Jan, 20 Jan and 25 Feb give the second interval a CAS_OD
          // of 1 Jan and the third one of 20 Jan. The first keeps the CAS_OD it was built with.
          foreach (NormInterval Itm in normIntervals)
          {
            if (sumODDate > DateTime.MinValue)
              Itm.CAS_OD = sumODDate;
            sumODDate = Itm.CAS_DO;
          }
          foreach (NormInterval item in normIntervals)
          {
            AddBlock(bm.僵);
            SetValue(bm.仜, LC.VL8, item.NormKod);  
            SetValue(bm.厰佚, LC.VL8, item.CAS_DO.ToShortDateString());
            // An interval whose CAS_OD is still DateTime.MinValue has no predecessor and shows the
            // placeholder bm.仜仞 instead of a span.
            if (item.CAS_OD > DateTime.MinValue)
            {

              DateTime tm = item.CAS_OD;
              int daysOnly = 0;
              // Steps one day at a time from CAS_OD while still before CAS_DO. A 19.5-day span
              // therefore makes 20 checks, from CAS_OD through CAS_OD plus 19 days.
              while (tm < item.CAS_DO)
              {
                // A day counts when the Aetr items, summed over the window from tm to tm plus one
                // day with these bm field names, give a value above zero.
                var chkDays = ivykazy.Aetr.Items.Sum(tm, tm.AddDays (1),new[] { bm.AE_TYPE, bm.AE_PRED, bm.AE_PO }, bm.AE_TYPE);
                if ( chkDays > 0)
                  daysOnly++;
                tm = tm.AddDays(1);
              }
              // The cell holds the whole span in days, formatted by bm.佪, then bm.仚仕 and the
              // counted days. With the dates above, the third row shows a span of 36 days.
              SetValue(bm.家佟, LC.VL8, (item.CAS_DO - item.CAS_OD).TotalDays .ToString (bm.佪)+bm.仚仕+daysOnly.ToString ());
              // Only the counted days decide the red mark, not the calendar span: 29 counted days
              // turn it red, and 28 do not.
              if (daysOnly > 28)
                SetValue(bm.家佟, bm.厓, Color.Red);
            }
            else
              SetValue(bm.家佟, LC.VL8, bm.仜仞);
          }
        }
      }
    }				    
    public override Image GetImage(string name)
    {
      if (name == bm.侭)
        return global::lornerex.Welmerio.Reports.Properties.Resources.logotys;
      return null;
    }
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
      if (item.Name == bm.XT1)
        rXXX.XTextDB(info, user, bm.XT1, ref settingsChanged);
      // Every click rebuilds the report unless changedUpdate is set. In that case the flag is only
      // cleared.
      if (!changedUpdate)
        UpdateReport();
      else
        changedUpdate = false;
    }
  }
}
