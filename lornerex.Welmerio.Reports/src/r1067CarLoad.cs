/*
 * Builds a report of load and unload records read from vehicle units for one vehicle check.
 * MakeReport stores the parameters. With one commander it loads the user and calls
 * bbDATABLOCK.Load for the check's web group, interval, vehicle and check. It then seeds the
 * user's text items once per check and report, loads the template and calls UpdateReport.
 * UpdateReport redraws the header, gathers vehicle imports without duplicates and ordered by data
 * range end, and collects load and unload records from their G2_2 activity entries. It writes one
 * body block per record, showing the driver and co-driver card slots. Any click on an active item
 * ends in a full rebuild.
 */
using System.Collections.Generic;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports;

public class r1067CarLoad : milaBexReport
{
    private bbDBAppInfo appInfo = null!;
    private bbKONTROLA kontrola = null!;
    private bbKONTROLAVOZIDLA kontrolaVozidla = null!;
    private bbDataIVVozidlo dataVozidlo = null!;
    private bbKONTROLAUZIVATEL user = null!;

    /// <summary>
    /// Passed by ref to the r9XX and rXXX text helpers. When true, the next UpdateReport hands it
    /// to r9XX.UpdateUser together with the user before drawing.
    /// </summary>
    private bool userChanged = false;
    
    /// <summary>
    /// Set again on every UpdateReport from the check's stored UTC_TIME parameter. It controls how
    /// the interval and all record timestamps are shown.
    /// </summary>
    private bool utcTime = false;
    private bool dataRaw = false;

    /// <summary>
    /// Kept across UpdateReport calls. The Contains check stops a record that is already present
    /// from being added again on a rebuild.
    /// </summary>
    private List<ValbevoVuLoadUnloadRecord_G2_2> loadRecords = new List<ValbevoVuLoadUnloadRecord_G2_2>();

    public r1067CarLoad()
    {
    }

    /// <summary>
    /// Loads the template straight away. The parameterless constructor leaves this to MakeReport.
    /// </summary>
    public r1067CarLoad(bbLng lng)
    {
        InitReport();
    }


    void InitReport()
    {
        Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Templates.r1067CarLoad);
        Template.Localize(this.GetType());
    }

    public override string ReportID
    {
        get { return ReportInfo.r1067ID; }
    }

    public override string ReportName
    {
        get { return REPLNG.r1067CarLoadUnload; }
    }

    public override string ReportDescription
    {
        get { return ReportInfo.r1066Desc; }
    }

    public override milaBexReportGroupInfo ReportGroup
    {
        get { return new grpVUData(); }
    }

    public override string[] WorkGroups
    {
        get { return new string[] { ReportInfo.groupMoving }; }
    }

    public override System.Drawing.Image ReportIcon
    {
        get { return Resources.r; }
    }

    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
        get
        {
            return new milaBexReportParams.ReportParamType[]
            {
                milaBexReportParams.ReportParamType.AppInfo,
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaVozidla,
                milaBexReportParams.ReportParamType.DataVozidlo
            };
        }
    }


    /// <summary>
    /// Must run before UpdateReport or ActiveItemClicked, because it fills the fields they read.
    /// </summary>
    public override void MakeReport(milaBexReportParams reppar)
    {
        kontrolaVozidla = reppar.KontrolaVozidla;
        kontrola = reppar.Kontrola;
        appInfo = reppar.Info;
        dataVozidlo = reppar.DataCar;
       
        using (var bbdb = appInfo.Database.CreateCommander())
        {
            user = r9XX.LoadUser(bbdb, kontrola);
            // Runs inside the same commander as the user load, for this vehicle, check and
            // interval, before the commander is disposed.
            bbDATABLOCK.Load(bbdb, appInfo, kontrola.ID_WEBGROUP, kontrolaVozidla.CAS_OD, kontrolaVozidla.CAS_DO, 0, kontrolaVozidla.ID_VOZIDLA, kontrola.ID_KONTROLA, string.Empty);
        }
        
        // An empty INIT_TEXT value means the PATTERN and TEXT items have not been seeded yet for
        // this report ID. Storing TRUE afterwards makes the seeding run only once per check and
        // report.
        if (kontrolaVozidla.Params.GetString(this.ReportID + REPPARNAMES.INIT_TEXT) == string.Empty)
        {
            r9XX.FirstInitText(appInfo, kontrola, user, new string[] { REPITEMNAMES.PATTERN, REPITEMNAMES.TEXT }, ref userChanged);
            kontrolaVozidla.Params.SetString(this.ReportID + REPPARNAMES.INIT_TEXT, LOGIC.TRUE);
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
        
        base.SetValue(REPITEMNAMES.SPZ, ReportInfo.r20, kontrolaVozidla.SPZ);
        base.SetValue(REPITEMNAMES.VEHICLESTATE, ReportInfo.r20, kontrolaVozidla.STATEVID_STR);
        
        if (kontrolaVozidla.Params.GetString(this.ReportID + REPPARNAMES.UTC_TIME) == LOGIC.TRUE)
        {
            utcTime = true;
            base.SetValue(REPITEMNAMES.UTCTIME, ReportInfo.r20, REPLNG.strUTCtime);
        } else
        {
            utcTime = false;
            base.SetValue(REPITEMNAMES.UTCTIME, ReportInfo.r20, REPLNG.strLOCALtime);
        }
        
        Fmt.SetReportInterval(this, kontrolaVozidla.CAS_OD, kontrolaVozidla.CAS_DO, utcTime);
        
        // The record header is added before the records are known, so it also appears above the
        // empty block when nothing is found.
        this.AddBlock(REPBLOCKS.RECORDS__HEADER);
        
        rXXX.FootService(this, appInfo);

        // tria copies the vehicle readouts in list order. dva keeps an import only when the
        // rXXX.ImportII predicate finds no match already in dva.
        List<bbDigitachImportII> dva = new List<bbDigitachImportII>();
        List<bbDigitachImportII> tria = new List<bbDigitachImportII>();
        foreach (bbDigitachImportII item in dataVozidlo.VycteniVozidel)
        {
            tria.Add(item);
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
            if (imp.Zdroj.DataVozidla.VuActivities_G2_2.Count > 0)
            {
                for (int j = 0; j < imp.Zdroj.DataVozidla.VuActivities_G2_2.Count; j++)
                {
                    object rec = imp.Zdroj.DataVozidla.VuActivities_G2_2[j];
                    // Only entries of type ValbevoDDP_030_VuActivities_G2_2 provide load and unload
                    // records; any other entry in the list is skipped.
                    if (rec is ValbevoDDP_030_VuActivities_G2_2)
                    {
                        // Records from all imports are merged into one list with no time filter.
                        // Contains skips any record already present, including records added by an
                        // earlier rebuild.
                        foreach (ValbevoVuLoadUnloadRecord_G2_2 item in (rec as ValbevoDDP_030_VuActivities_G2_2).VuLoadUnloadRecordArray.Records)
                        {
                            if (!loadRecords.Contains(item))
                            {
                                loadRecords.Add(item);
                            }
                        }
                    }
                }
            }
        }
        
        if (loadRecords.Count > 0)
        {
            foreach (ValbevoVuLoadUnloadRecord_G2_2 item in loadRecords)
            {
                this.AddBlock(REPBLOCKS.RECORDS_BODY);

                // Both timestamps are converted by rXXX.DateFinal using the current time mode.
                base.SetValue(REPITEMNAMES.TACH__TIMESTAMP, ReportInfo.r20,
                    rXXX.DateFinal(item.timeStamp.Value, utcTime).ToString());
                base.SetValue(REPITEMNAMES.TACH__OPERATIONTYPE, ReportInfo.r20,
                    Fmt.GetLoadUnload(item.operationType.Value.ToString()));
                // The odometer text is the value, then the colon string, then the km unit.
                base.SetValue(REPITEMNAMES.TACH__VEHICLEODOMETERVALUE, ReportInfo.r20,
                    item.vehicleOdometerValue.Value.ToString() + REPLNG.strCOLON + REPLNG.km);
                base.SetValue(REPITEMNAMES.TACH__GNSSLATITUDE, ReportInfo.r20,
                    item.gnssPlaceAuthRecord.geoCoordinates.Latitude.ToString(LOGIC.DOUBLE));
                base.SetValue(REPITEMNAMES.TACH__GNSSLONGITUDE, ReportInfo.r20,
                    item.gnssPlaceAuthRecord.geoCoordinates.Longitude.ToString(LOGIC.DOUBLE));
                base.SetValue(REPITEMNAMES.TACH__GNSSTIMESTAMP, ReportInfo.r20,
                    rXXX.DateFinal(item.gnssPlaceAuthRecord.timeStamp.Value, utcTime).ToString());

                // Card number, generation, card type and issuing state are written first for the
                // driver slot and then for the co-driver slot.
                base.SetValue(REPITEMNAMES.TACH__DRIVERCARDENGAGEMENT__CARDNUMBER, ReportInfo.r20,
                    item.cardNumberAndGenDriverSlot.FullCardNumber.CardNumber.ToString());
                // A generation value of 255 is shown as the localized cardGeneration text; any
                // other value is shown as its number.
                if (item.cardNumberAndGenDriverSlot.Generation.Value != 255)
                {
                    base.SetValue(REPITEMNAMES.TACH__DRIVERCARDENGAGEMENT__GENERATION, ReportInfo.r20,
                        item.cardNumberAndGenDriverSlot.Generation.Value.ToString());
                }
                else
                {
                    base.SetValue(REPITEMNAMES.TACH__DRIVERCARDENGAGEMENT__GENERATION, ReportInfo.r20,
                        REPLNG.cardGeneration);
                }

                base.SetValue(REPITEMNAMES.TACH__DRIVERCARDENGAGEMENT__CARDTYPE, ReportInfo.r20,
                    item.cardNumberAndGenDriverSlot.FullCardNumber.CardType.ToString());
                base.SetValue(REPITEMNAMES.TACH__DRIVERCARDENGAGEMENT__CARDISSUINGMEMBERSTATE, ReportInfo.r20,
                    item.cardNumberAndGenDriverSlot.FullCardNumber.CardIssuingMemberState.ToString());

                base.SetValue(REPITEMNAMES.TACH__CODRIVERCARDENGAGEMENT__CARDNUMBER, ReportInfo.r20,
                    item.cardNumberAndGenCodriverSlot.FullCardNumber.CardNumber.ToString());
                // The co-driver slot follows the same 255 rule as the driver slot.
                if (item.cardNumberAndGenCodriverSlot.Generation.Value != 255)
                {
                    base.SetValue(REPITEMNAMES.TACH__CODRIVERCARDENGAGEMENT__GENERATION, ReportInfo.r20,
                        item.cardNumberAndGenCodriverSlot.Generation.Value.ToString());
                }
                else
                {
                    base.SetValue(REPITEMNAMES.TACH__CODRIVERCARDENGAGEMENT__GENERATION, ReportInfo.r20,
                        REPLNG.cardGeneration);
                }

                base.SetValue(REPITEMNAMES.TACH__CODRIVERCARDENGAGEMENT__CARDTYPE, ReportInfo.r20,
                    item.cardNumberAndGenCodriverSlot.FullCardNumber.CardType.ToString());
                base.SetValue(REPITEMNAMES.TACH__CODRIVERCARDENGAGEMENT__CARDISSUINGMEMBERSTATE, ReportInfo.r20,
                    item.cardNumberAndGenCodriverSlot.FullCardNumber.CardIssuingMemberState.ToString());
            }
        }
        else
        {
            this.AddBlock(REPBLOCKS.RECORDS_EMPTY);
        }
    }

    public override System.Drawing.Image GetImage(string name)
    {
        // Only the SCHEMA name has an image; any other name returns null.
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
        // Each item name is tested in turn, with no else. In this report COMPANYNAME raises the
        // user detail event, and DATARAWBUTTON only flips dataRaw.
        if (item.Name == REPITEMNAMES.FORMULAR)
        {
            base.DoReportEvent(REPEVENT.DETAIL__KONTROLA, null);
        }

        if (item.Name == REPITEMNAMES.COMPANYNAME)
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
            r9XX.XComboUTC(kontrolaVozidla, ReportID);
        }

        if (item.Name == REPITEMNAMES.DATARAWBUTTON)
        {
            dataRaw = !dataRaw;
        }
        
        // Every click, whether or not it matched a name, rebuilds the whole report, including any
        // user save that userChanged calls for.
        UpdateReport();
    }
}
