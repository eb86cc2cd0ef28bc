/*
 * Builds a per-driver listing for one kontrola. MakeReport loads the driver rows and the user
 * settings into fields, and UpdateReport renders them into the page template. DoUpdateReport
 * writes the kontrola blocks, then one block for each bbKONTROLARIDICI row sorted by a property,
 * and then a totals block. Each row adds its ZKONTROL_DNU and its POC_POR to the two running sums
 * that the totals block shows. A click on the item named bm.XT1 lets the user edit that text and
 * rebuilds the report.
 */
using System.Text;
using lornerex.DBII;
using Fmt = lornerex.Welmerio.Reports.Fmt;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.App;
using lornerex.Libs.Utils;
using System.Drawing;
using lornerex.Welmerio.Forms;
using System.Windows.Forms;
using static lornerex.Welmerio.Reports.bm;

namespace lornerex.Welmerio.Reports
{	
  public class r806ErrByDriver : milaBexReport
  {
    bbKONTROLA kontrola;
    bbDBAppInfo info;
    bbKONTROLAUZIVATEL user;
    object [] ridicKontrolaArr;
    bool settingsChanged=false;
    bool changedUpdate = false;
    /// <summary>
    /// Set back to zero at the start of every rebuild, so repeated clicks do not add the same rows
    /// twice.
    /// </summary>
    int globalErrCount;
    int globalErrSumCount;
    TG_WAIT wait = new TG_WAIT();
    public r806ErrByDriver()
		{
    }
    public r806ErrByDriver(lornerex.App.bbLng lng):this()
		{
      initReport();
		}
		void initReport()
    {
      Template = bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Properties.Resources.r806ErrByDriver);
      Template.Localize(GetType());			
    }
    public override string ReportID
    {
      get { return bm.克戱; }
    }

		public override string ReportName
		{
			get { return REPLNG.r806ErrByDriver; }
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
      // Without a kontrola nothing is loaded and UpdateReport is not called, so the report stays
      // empty.
      if (kontrola == null)
        return;
      using (bbDBCommander database = info.Database.CreateCommander ())
      {
        user = r9XX.LoadUser(database, kontrola);
        ridicKontrolaArr = bbKONTROLARIDICI.Load(database, kontrola.ID_KONTROLA);
        // The params key ReportID + LC.mYQ marks the first use of this report for the kontrola.
        // The texts are set up once, and storing bm.InitDone makes later calls skip this block.
        if (kontrola.Params.GetString(ReportID + LC.mYQ) == string.Empty)
        {
          r9XX.FirstInitText(info, kontrola, user, new string[] { bm.影俰, bm.XT1 }, ref settingsChanged);
          kontrola.Params.SetString(ReportID + LC.mYQ, bm.InitDone);
        }
      }
      // Reloads the template, so the render starts from a freshly localized copy.
      initReport();
      UpdateReport();
    }
    public void UpdateReport()
    {
      // The finally hides the wait dialog whether the build finishes, is cancelled or throws.
      try
      {
        DoUpdateReport();
      }
      finally
      {
        wait.Hide ();
      }
    }
    public void DoUpdateReport()
    {
      Pages.ClearDocument();
      // Settings edited through ActiveItemClicked set settingsChanged, and they are passed to
      // UpdateUser here before rendering.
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
      // The sorted result is stored back in ridicKontrolaArr, so the field keeps the sorted order
      // after this.
      var sorter = new bbPropertyComparer();
      using (bbDBCommander db = info.Database.CreateCommander())
      {
        sorter.Add(bm.佧, true);          
        ridicKontrolaArr = sorter.SortArray(ridicKontrolaArr);
        int cnt = 0;
        globalErrCount = 0;
        globalErrSumCount = 0;
        foreach (bbKONTROLARIDICI ridiR in ridicKontrolaArr)
        {
          // cnt++ passes the value before the increment, so the first driver reports progress 0 of
          // Length.
          wait.Log(ridiR.STR_RIDIC, 0, ridicKontrolaArr.Length, cnt++);
          // On cancel the method returns here. The totals block below is then never added, and the
          // page holds only the drivers done so far.
          if (wait.STORNO)
            return;
          AddBlock(bm.僡);
          SetValue(bm.僡, LC.VL8, ridiR.STR_RIDIC);
          SetValue(bm.僣, LC.VL8, ridiR.CISLOKARTY);
          // Shows the driver's CAS_OD to CAS_DO period in local time, joined by bm.倞.
          SetValue(bm.仜, LC.VL8, 
            Fmt.ToShortDateTimeString(ridiR.CAS_OD.ToLocalTime()) + bm.倞+
            Fmt.ToShortDateTimeString(ridiR.CAS_DO.ToLocalTime()));
          SetValue(bm.仠, LC.VL8, ridiR.ZKONTROL_DNU.ToString());
          SetValue(bm.仛, LC.VL8, ridiR.POC_POR.ToString ());
          globalErrCount += ridiR.ZKONTROL_DNU;
          globalErrSumCount += ridiR.POC_POR;
        }
      }
      AddBlock(bm.債);
      SetValue(bm.倱, LC.VL8, globalErrCount.ToString());
      SetValue(bm.倯, LC.VL8, globalErrSumCount.ToString());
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
