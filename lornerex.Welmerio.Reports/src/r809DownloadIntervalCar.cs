/*
 * Lists, for each vehicle of a kontrola, the vehicle-unit downloads and the days between
 * consecutive downloads. MakeReport loads the vehicle rows and user settings, and UpdateReport
 * renders them with vehicles sorted by SPZ. For each vehicle, DoUpdateReport uses the vehicle's
 * own period when it is set and otherwise the kontrola's period. It loads the downloads in that
 * window and turns each one into a NormInterval. The intervals are sorted by CAS_DO and linked so
 * that each CAS_OD is the previous CAS_DO. The day span is printed and marked red above 90 days.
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
using lornerex.Welmerio.Digitach;
using System.Drawing;
using lornerex.Welmerio.Forms;
using System.Windows.Forms;
using static lornerex.Welmerio.Reports.bm;

namespace lornerex.Welmerio.Reports
{	
  public class r809DownloadIntervalCar : milaBexReport
  {
    bbKONTROLA kontrola;
    bbDBAppInfo info;
    bbKONTROLAUZIVATEL user;
    object [] vozidloKontrolaArr;
    bool settingsChanged=false;
    bool changedUpdate = false;
    TG_WAIT wait = new TG_WAIT();
    string ridIDsel = string.Empty;
    public r809DownloadIntervalCar()
		{
    }
    public r809DownloadIntervalCar(lornerex.App.bbLng lng):this()
		{
      initReport();
		}
		void initReport()
    {
      Template = bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Properties.Resources.r809DownloadIntervalCar);
      Template.Localize(GetType());			
    }
    public override string ReportID
    {
      get { return bm.r809ReportID; }
		}

		public override string ReportName
		{
			get { return REPLNG.r809DownloadIntervalCar; }
		}

		public override string ReportDescription
		{
			get { return bm.影佹; }
		}

    public override milaBexReportGroupInfo ReportGroup
    {
      get { return new grpKontrolaVsechVozidel(); }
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
      // Without a kontrola nothing is loaded and the report stays empty.
      if (kontrola == null)
        return;
      using (bbDBCommander database = info.Database.CreateCommander ())
      {
        user = r9XX.LoadUser(database, kontrola);
        vozidloKontrolaArr = bbKONTROLAVOZIDLA.Load(database, kontrola.ID_KONTROLA);
        // Runs only while the key ReportID + LC.mYQ is empty. Storing bm.InitDone keeps the text
        // setup to one time for each kontrola.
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
        // Hides the wait dialog whether the loop completes, is cancelled or throws.
        wait.Hide ();
      }
    }
    public void DoUpdateReport()
    {
      Pages.ClearDocument();
      // Text edits made through ActiveItemClicked set this flag. They are handed to UpdateUser
      // before the page is rebuilt.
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
        // Sorts by the property named SPZ and stores the sorted result back in the field.
        sorter.Add("SPZ", true);          
        vozidloKontrolaArr = sorter.SortArray(vozidloKontrolaArr);
        int cnt = 0;
        foreach (bbKONTROLAVOZIDLA vozKon in vozidloKontrolaArr)
        {
          wait.Log(vozKon.SPZ , 0, vozidloKontrolaArr.Length, cnt++);
          // On cancel the method returns, and the remaining vehicles are left out of the page.
          if (wait.STORNO)
            return;
          DateTime tm, tx;
          tm = new DateTime();
          tx = new DateTime();
          // A CAS_OD not later than 1 Jan 1900 counts as unset. For example, the default DateTime
          // of year 1 falls back to the kontrola's CAS_OD.
          if (vozKon.CAS_OD > new DateTime(1900, 1, 1))
            tm = vozKon.CAS_OD;
          else
            tm = kontrola.CAS_OD;
          // The end of the window uses the same rule, falling back to the kontrola's CAS_DO.
          if (vozKon.CAS_DO > new DateTime(1900, 1, 1))
            tx = vozKon.CAS_DO;
          else
            tx = kontrola.CAS_DO;
          AddBlock(bm.佣);
          SetValue(bm.佣, LC.VL8, vozKon.SPZ);
          // The second cell joins ZNACKA and TYP with bm.储倩.
          SetValue(bm.佟, LC.VL8, vozKon.ZNACKA+bm.储倩 +vozKon.TYP);
          bbDataIVVozidlo ivykazy = new bbDataIVVozidlo();
          // Loads this vehicle's data for the tm to tx window chosen above within this kontrola.
          ivykazy.Load(database, tm, tx, vozKon.ID_VOZIDLA , kontrola.ID_KONTROLA , false);
          List <NormInterval > normIntervals = new List<NormInterval>();
          // Each download in VycteniVozidel gives an interval built with DateTime.MinValue and
          // DataRange.CasStazeni. Its label shows DataRange's CAS_OD and CAS_DO, each as a local
          // short date, then bm.仒, then the short time.
          foreach (bbDigitachImportII rowIR in ivykazy.VycteniVozidel  )
              normIntervals.Add(new NormInterval(DateTime.MinValue, rowIR .DataRange .CasStazeni ,
                rowIR.DataRange .CAS_OD.ToLocalTime().ToShortDateString()+bm.仒+
                rowIR.DataRange.CAS_OD.ToLocalTime().ToShortTimeString()+bm.倞+
                rowIR.DataRange.CAS_DO.ToLocalTime().ToShortDateString()+bm.仒+
                rowIR.DataRange.CAS_DO.ToLocalTime().ToShortTimeString()));
          // Sorting by CAS_DO has to come first, because the loop below takes each start from the
          // interval before it.
          normIntervals.Sort((c, d) => c.CAS_DO.CompareTo(d.CAS_DO));
          DateTime sumODDate = DateTime.MinValue;
          // Example: CAS_DO values of 1 Jan, 20 Jan and 25 Feb give the second interval CAS_OD 1
          // Jan and the third one 20 Jan. The first keeps its original CAS_OD.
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
            // The span is CAS_DO minus CAS_OD in days, formatted by bm.佪. From 1 Jan 08:00 to 20
            // Jan 20:00 it is 19.5.
            if (item.CAS_OD > DateTime.MinValue)
              SetValue(bm.家佟, LC.VL8, (item.CAS_DO - item.CAS_OD).TotalDays.ToString(bm.佪));
            else
              SetValue(bm.家佟, LC.VL8, bm.仜仞);
            // Red only above 90 days, so 90.5 is marked and exactly 90 is not. An interval whose
            // CAS_OD is still DateTime.MinValue is never marked.
            if (item.CAS_OD > DateTime.MinValue && (item.CAS_DO - item.CAS_OD).TotalDays  > 90)
              SetValue(bm.家佟, bm.厓, Color.Red);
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
        changedUpdate=false;
    }
  }
}
