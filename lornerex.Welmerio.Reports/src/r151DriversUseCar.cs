/*
 * Lists the vehicles each driver used within a date interval, optionally limited to one firm, with
 * start and end times, odometer readings, distance and registration. MakeReport stores the
 * interval and firm id and calls UpdateReport, which runs DoUpdateReport and hides the wait window
 * afterwards. DoUpdateReport loads the drivers from the database, fetches each driver's data for
 * the interval and writes one section per driver. Times appear in UTC or local time, chosen by a
 * stored parameter.
 */
using lornerex.Welmerio.Data;
using 춧;
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Libs.Utils;
using lornerex.DBII;
using lornerex.App;
using lornerex.Welmerio.Forms;



namespace lornerex.Welmerio.Reports;

public class r151DriversUseCar : milaBexReport
{
    public r151DriversUseCar()
    {
        
    }

    public r151DriversUseCar(bbLng lng)
    {
        LoadTemplate();
    }

    private void LoadTemplate()
    {
        Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췧춺());
        Template.Localize(GetType());
    }

    #region Override

    public override string ReportID => a.bm.춘췋();

    public override string ReportName => REPLNG.r151;

    public override string ReportDescription => string.Empty;

    public override milaBexReportGroupInfo ReportGroup => new grpDrivers();

    public override string[] WorkGroups => [a.bm.췂췹(), a.bm.췂춖()];

    public override Image? ReportIcon => global::춧.춌.췄();

    public override milaBexReportParams.ReportParamType[] RequiredParams =>
    [
        milaBexReportParams.ReportParamType.AppInfo,
        milaBexReportParams.ReportParamType.Interval,
        milaBexReportParams.ReportParamType.Firma
    ];

    public override void MakeReport(milaBexReportParams reportparams)
    {
        appInfo = reportparams.Info;
        dateFrom = reportparams.CAS_OD;
        dateTo = reportparams.CAS_DO;
        firmId = reportparams.ID_FIRMY;
        LoadTemplate();
        UpdateReport();
    }

    /// <summary>
    /// The finally block hides the wait window whether the build completes, returns early on cancel
    /// or a missing firm, or throws.
    /// </summary>
    public void UpdateReport()
    {
        try
        {
            DoUpdateReport();
        }
        finally
        {
            wait.Hide();
        }
    }
    
    #region DoUpdateReport
    public void DoUpdateReport()
    {
        wait.StornoEnable();
        Pages.ClearDocument();

        // The commander is disposed when DoUpdateReport returns, including on every early return.
        using var commander = appInfo.Database.CreateCommander();
        // A firm id of zero means all firms. A non-zero id that loads no firm shows a message and
        // stops before any block is added, leaving the document empty.
        if (firmId != 0)
        {
            firm = bbFIRMA.LoadByID(commander, firmId);
            if (firm == null)
            {
                System.Windows.Forms.MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm);
                return;
            }
        }
        AddBlock(a.bm.춺춹());
        rXXX.HeadService(this, appInfo);
        SetValue(a.bm.췰췕(), a.bm.췥(), appInfo.Uzivatel.STR_UZIVATEL);
        // utcTime is set on every build and then decides how every time in the report is converted
        // through rXXX.DateFinal.
        if (REPParams.GetParam(ReportID + a.bm.춫춲()) == a.bm.춐())
        {
            utcTime = true;
            SetValue(a.bm.췖춷(), a.bm.췥(), REPLNG.strUTCtime);
        }
        else
        {
            utcTime = false;
            SetValue(a.bm.췖춷(), a.bm.췥(), REPLNG.strLOCALtime);
        }
        Fmt.SetReportInterval(this, dateFrom, dateTo, utcTime);
        rXXX.FootService(this, appInfo);
        object[] ridici = bbRIDIC.Load(commander, appInfo, false);
        // Drivers are sorted by a property before any filtering, so the sections come out in that
        // order.
        ridici = new bbPropertyComparer(a.bm.췝췞(), true).SortArray(ridici);
        int count = 0;
        var drList = rXXX.DriverCountbyFirm(ridici, firmId);
        foreach (bbRIDIC ridic in drList)
        {
            // With firmId zero, every driver in drList passes this check.
            if (firmId == 0 || firmId == ridic.ID_FIRMY)
            {
                // vehicles is a field shared across drivers, so it is cleared before each one.
                vehicles.Clear();
                wait.Log(ridic.STR_RIDIC, 0, drList.Count, ++count);
                // Cancelling in the wait window stops the build after the drivers already written;
                // the finally in UpdateReport still hides the window.
                if (wait.STORNO)
                {
                    return;
                }
                bbDataIVRidic driver = new bbDataIVRidic();
                driver = rXXX.GetDriverDataIV(appInfo, dateFrom, dateTo, ridic.ID_RIDICI);
                AddBlock(a.bm.춺춟());
                SetValue(a.bm.춺춟(), a.bm.췥(), ridic.STR_RIDIC);
                SetValue(a.bm.췝췫(), a.bm.췥(), ridic.CISLOKARTY);
                SetValue(a.bm.춲췋(), a.bm.췥(), ridic.DATNAROZ.ToShortDateString());
                foreach (var seg in driver.Aetr.Vozidla)
                {
                    // A segment is kept if it overlaps the interval with strict bounds: it starts
                    // before dateTo and ends after dateFrom. A segment ending exactly at dateFrom
                    // is dropped. Both sides use the same DateFinal conversion.
                    if (rXXX.DateFinal(seg.CAS_OD,utcTime) < rXXX.DateFinal(dateTo, utcTime) && 
                    rXXX.DateFinal(seg.CAS_DO, utcTime) > rXXX.DateFinal(dateFrom, utcTime))
                    {
                        vehicles.Add(seg);
                    }
                }
                if (vehicles.Count > 0)
                {
                    AddBlock(a.bm.췂췮());
                    foreach (var row in vehicles)
                    {
                        AddBlock(a.bm.췘췩());
                        SetValue(a.bm.췰췄(), a.bm.췥(), rXXX.DateFinal(row.CAS_OD,utcTime).ToString());
                        SetValue(a.bm.췰춷(), a.bm.췥(), rXXX.DateFinal(row.CAS_DO,utcTime).ToString());
                        SetValue(a.bm.췘췴(), a.bm.췥(), row.TACHOSTART.ToString());
                        SetValue(a.bm.췘췫(), a.bm.췥(), row.TACHOEND.ToString());
                        // Distance is printed only when the start reading is above -1 and the end
                        // reading above 0. For example, 1200 and 1350 print 150 with the separator
                        // and the km unit; otherwise a fixed placeholder is shown.
                        if (row.TACHOSTART > -1 && row.TACHOEND > 0)
                        {
                            SetValue(a.bm.춣춵(), a.bm.췥(),((row.TACHOEND - row.TACHOSTART).ToString()) + a.bm.췧춾() + REPLNG.km);
                        }
                        else
                        {
                            SetValue(a.bm.춣춵(), a.bm.췥(), a.bm.췎출());
                        }
                        SetValue(a.bm.췰췢(), a.bm.췥(), row.RZ);                        
                    }
                }
                else
                {   
                    // A driver with no overlapping segment still gets the header block written
                    // above, followed by this single block.
                    AddBlock(a.bm.췎췲());  
                }
            }         
        }
    }
    #endregion
    
    public override Image? GetImage(string name)
    {
        if (name == a.bm.춺춭())
        {
            return global::춧.춌.췽();      
        }
        return null;
    }

    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        if (item.Name == a.bm.춺춏())
        {
            rXXX.XText(appInfo, item.Name);
        }
        // Passes appInfo and ReportID to r9XX.XComboUTC; the rebuild below reads the UTC parameter
        // again.
        if (item.Name == a.bm.췖춷())
        {
            r9XX.XComboUTC(appInfo, ReportID);
        }
        // Nothing in this class sets helpShown, so every click here ends in a rebuild.
        if (!helpShown)
        {
            UpdateReport();
        }
        else
        {
            helpShown = false;
        }
    }
    #endregion                       
    #region Fields

    private bbDBAppInfo appInfo = default(bbDBAppInfo);
    private TG_WAIT wait = new TG_WAIT();
    private DateTime dateFrom = DateTime.Today;
    private long firmId = default(long);
    private bbFIRMA firm = default(bbFIRMA); 
    private bool helpShown = default(bool);
    private bool utcTime = default(bool);
    private DateTime dateTo = DateTime.Today;
    private List<AetrVehicle> vehicles = new List<AetrVehicle>();
    #endregion
}
