/*
 * Builds a report of load and unload operations stored on second-generation driver cards for one
 * driver check. MakeReport stores the report parameters, loads the user, seeds the user's text
 * items once per check and report, loads the template and calls UpdateReport. UpdateReport redraws
 * the whole document from those fields. It gathers the card imports, drops duplicates and orders
 * them, then writes one body block for each record whose timestamp lies in the check interval.
 * ActiveItemClicked edits user text or the time mode for the clicked item, then rebuilds unless
 * the hide handler asked it to skip.
 */
using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports;

public class r1066CardLoad : milaBexReport
{
    private bbDBAppInfo appInfo = null!;
    private bbKONTROLA kontrola = null!;
    private bbKONTROLARIDICI kontrolaRidici = null!;
    private bbDataIVRidic dataRidic = null!;
    private bbKONTROLAUZIVATEL user = null!;
    
    /// <summary>
    /// Passed by ref to the r9XX and rXXX text helpers. When true, the next UpdateReport hands it
    /// to r9XX.UpdateUser together with the user before anything is drawn.
    /// </summary>
    private bool userChanged = false;
    
    /// <summary>
    /// Set again on every UpdateReport from the check's stored UTC_TIME parameter. It is passed to
    /// Fmt.SetReportInterval and rXXX.DateFinal, so every time shown follows one mode.
    /// </summary>
    private bool utcTime = false;
    /// <summary>
    /// Set by ref through rXXX.XSet when the hide button is clicked. ActiveItemClicked then skips
    /// one rebuild and clears the flag, so the next click rebuilds again.
    /// </summary>
    private bool skipUpdate = false;

    /// <summary>
    /// Kept across UpdateReport calls. The Contains check stops a record that is already in the
    /// list from being added a second time when the report is rebuilt.
    /// </summary>
    private List<ValbevoCardLoadUnloadRecord_G2> loadRecords = new List<ValbevoCardLoadUnloadRecord_G2>();

    public r1066CardLoad()
    {
    }

    /// <summary>
    /// Loads the template straight away. The parameterless constructor leaves this to MakeReport.
    /// </summary>
    public r1066CardLoad(bbLng lng)
    {
        InitReport();
    }


    /// <summary>
    /// Runs from the second constructor and again near the end of MakeReport, so a fresh localized
    /// template is in place before the first build.
    /// </summary>
    void InitReport()
    {
        Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Templates.r1066CardLoad);
        Template.Localize(this.GetType());
    }

    public override string ReportID
    {
        get { return ReportInfo.r1066ID; }
    }

    public override string ReportName
    {
        get { return REPLNG.r1066CardLoadUnload; }
    }

    public override string ReportDescription
    {
        get { return ReportInfo.r1066Desc; }
    }

    public override milaBexReportGroupInfo ReportGroup
    {
        get { return new grpCard(); }
    }

    public override string[] WorkGroups
    {
        get { return new string[] { ReportInfo.groupAll }; }
    }

    public override System.Drawing.Image ReportIcon
    {
        get { return Resources.r; }
    }

    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
        get
        {
            // MakeReport reads each of these four values from the params object into its fields.
            return new milaBexReportParams.ReportParamType[]
            {
                milaBexReportParams.ReportParamType.AppInfo,
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaRidici,
                milaBexReportParams.ReportParamType.DataRidic
            };
        }
    }


    /// <summary>
    /// Must run before UpdateReport or ActiveItemClicked, because it fills the fields they read.
    /// </summary>
    public override void MakeReport(milaBexReportParams reppar)
    {
        kontrolaRidici = reppar.KontrolaRidici;
        kontrola = reppar.Kontrola;
        appInfo = reppar.Info;
        dataRidic = reppar.DataDriver;
        
        // The commander is needed only to load the user, and it is disposed before the document is
        // built.
        using (var bbdb = appInfo.Database.CreateCommander())
        {
            user = r9XX.LoadUser(bbdb, kontrola);
        }
        
        // An empty INIT_TEXT value means the PATTERN and TEXT items have not been seeded yet for
        // this report ID. Storing TRUE afterwards makes the seeding run only once per check and
        // report.
        if (kontrolaRidici.Params.GetString(this.ReportID + REPPARNAMES.INIT_TEXT) == string.Empty)
        {
            r9XX.FirstInitText(appInfo, kontrola, user, new string[] { REPITEMNAMES.PATTERN, REPITEMNAMES.TEXT }, ref userChanged);
            kontrolaRidici.Params.SetString(this.ReportID + REPPARNAMES.INIT_TEXT, LOGIC.TRUE);
        }
        InitReport();
        this.UpdateReport();
    }


    public void UpdateReport()
    {
        // The document is cleared first, so each call draws every block again from the current
        // fields.
        base.Pages.ClearDocument();
        if (userChanged)
        {
            r9XX.UpdateUser(appInfo, ref user, ref userChanged);
        }

        this.AddBlock(REPBLOCKS.HEADER);
        base.SetValue(REPITEMNAMES.COMPANYNAME, ReportInfo.r20, kontrola.CJ);
        r9XX.UserSet(this, user);
        r9XX.SetValue(this, user, REPITEMNAMES.TEXT);
        base.SetValue(REPITEMNAMES.FORMULAR, ReportInfo.r20, kontrola.FRM_NAZEV);
        
        if (kontrolaRidici.Params.GetString(this.ReportID + REPPARNAMES.UTC_TIME) == LOGIC.TRUE)
        {
            utcTime = true;
            base.SetValue(REPITEMNAMES.UTCTIME, ReportInfo.r20, REPLNG.strUTCtime);
        } else
        {
            utcTime = false;
            base.SetValue(REPITEMNAMES.UTCTIME, ReportInfo.r20, REPLNG.strLOCALtime);
        }
        
        base.SetValue(REPITEMNAMES.IDRIDIC, ReportInfo.r20, kontrolaRidici.STR_RIDIC);
        base.SetValue(REPITEMNAMES.CARDID, ReportInfo.r20, kontrolaRidici.CISLOKARTY);
        
        Fmt.SetReportInterval(this, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, utcTime);

        rXXX.FootService(this, appInfo);

        // tria collects the import of each card readout in list order. dva keeps an import only
        // when the rXXX.ImportII predicate finds no match already in dva, so the first import of
        // each matching group is kept.
        List<bbDigitachImportII> dva = new List<bbDigitachImportII>();
        List<bbDigitachImportII> tria = new List<bbDigitachImportII>();
        foreach (bbDataIVImport item in dataRidic.VycteniKaret.Items)
        {
            tria.Add(item.GetImport());
        }
        foreach (bbDigitachImportII item in tria)
        {
            if (!dva.Exists(rXXX.ImportII(item)))
            {
                dva.Add(item);
            }
        }

        dva.Sort((c,d) => c.DataRange.CAS_OD.CompareTo(d.DataRange.CAS_OD));
        
        // This sort runs last, so the final order is by the end of each import's data range.
        dva.Sort((c, d) => c.DataRange.CAS_DO.CompareTo(d.DataRange.CAS_DO));

        foreach (bbDigitachImportII imp in dva)
        {
            dtCardII_DriverCard c = imp.Zdroj.DataKarty as dtCardII_DriverCard;
            // Only cards with G2 data add records; a card whose G2 is null is passed over.
            if (c.G2 != null)
            {
                dtCardII_DriverCard_G2 cax = c.G2;
                if (cax.EF_Load_Unload_Operations.CardLoadUnloadOperations.Count > 0)
                {
                    for (int i = 0; i < cax.EF_Load_Unload_Operations.CardLoadUnloadOperations.Count; i++)
                    {
                        ValbevoCardLoadUnloadRecord_G2 record = cax.EF_Load_Unload_Operations.CardLoadUnloadOperations[i];
                        // A record is kept only if its timestamp is later than the Unix epoch and
                        // lies within the checked interval.
                        if (record.timeStamp.Value > new DateTime(1970,1,1) && record.timeStamp.Value >= kontrolaRidici.CAS_OD && record.timeStamp.Value <= kontrolaRidici.CAS_DO)
                        {
                            if (!loadRecords.Contains(record))
                            {
                                loadRecords.Add(record);
                            }
                                
                        }
                    }
                }
            }
            
        }

        // With no records, the empty block is drawn and the record header is never added.
        if (loadRecords.Count == 0)
        {
            this.AddBlock(REPBLOCKS.RECORDS_EMPTY);
            return;
        }

        this.AddBlock(REPBLOCKS.RECORDS__HEADER);

        foreach (ValbevoCardLoadUnloadRecord_G2 item in loadRecords)
        {
            this.AddBlock(REPBLOCKS.RECORDS_BODY);
            // Both timestamps are converted by rXXX.DateFinal using the current time mode. The
            // odometer value is followed directly by the km unit text.
            base.SetValue(REPITEMNAMES.TACH__TIMESTAMP, ReportInfo.r20, rXXX.DateFinal(item.timeStamp.Value, utcTime).ToString());
            base.SetValue(REPITEMNAMES.TACH__OPERATIONTYPE, ReportInfo.r20,
                Fmt.GetLoadUnload(item.operationType.Value.ToString()));
            base.SetValue(REPITEMNAMES.TACH__VEHICLEODOMETERVALUE, ReportInfo.r20, item.vehicleOdometerValue.Value.ToString() + REPLNG.km);
            base.SetValue(REPITEMNAMES.TACH__GNSSLATITUDE, ReportInfo.r20, item.gnssPlaceAuthRecord.geoCoordinates.Latitude.ToString(LOGIC.DOUBLE));
            base.SetValue(REPITEMNAMES.TACH__GNSSLONGITUDE, ReportInfo.r20, item.gnssPlaceAuthRecord.geoCoordinates.Longitude.ToString(LOGIC.DOUBLE));
            base.SetValue(REPITEMNAMES.TACH__GNSSTIMESTAMP, ReportInfo.r20, rXXX.DateFinal(item.gnssPlaceAuthRecord.timeStamp.Value, utcTime).ToString());
        }
    }

    /// <summary>
    /// Only the SCHEMA name has an image; any other name returns null.
    /// </summary>
    public override System.Drawing.Image GetImage(string name)
    {
        if (name == REPICONNAMES.SCHEMA)
        {
            return Resources.q;
        }
        return null;
    }

    /// <summary>
    /// Yet another reporting event for user interaction
    /// </summary>
    public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
    {
        // Each item name is tested in turn, with no else. FORMULAR and USERNAME raise detail
        // events, TEXT and PATTERNBUTTON edit user text, DEFAULT deletes the pattern item, and
        // UTCTIME changes the check's stored time mode.
        if (item.Name == REPITEMNAMES.FORMULAR)
        {
            base.DoReportEvent(REPEVENT.DETAIL__KONTROLA, null);
        }

        if (item.Name == REPITEMNAMES.USERNAME)
        {
            base.DoReportEvent(REPEVENT.DETAIL__KONTROLAUZIVATEL, null);
        }

        if (item.Name == REPITEMNAMES.TEXT)
        {
            rXXX.XTextDB(appInfo, user, REPITEMNAMES.TEXT, ref userChanged);
        }

        if (item.Name == REPITEMNAMES.PATTERNBUTTON)
        {
            rXXX.XTextDB(appInfo, user, REPITEMNAMES.PATTERN, ref userChanged);
        }

        if (item.Name == REPITEMNAMES.DEFAULT)
        {
            r9XX.ItemDeleteDB(appInfo, user, REPITEMNAMES.PATTERN, ref userChanged);
        }

        if (item.Name == REPITEMNAMES.UTCTIME)
        {
           r9XX.XComboUTC(kontrolaRidici, ReportID);
        }

        if (item.Name == REPITEMNAMES.HIDEBUTTON)
        {
            rXXX.XSet(new string[] { REPITEMNAMES.HIDE }, ref skipUpdate);
        }
 

        // A rebuild follows every click unless skipUpdate was set. In that case this one click
        // draws nothing and the flag is reset.
        if (skipUpdate == false)
        {
            UpdateReport();
        }
        else
        {
            skipUpdate = false;
        }
    }
}
