/*
 * Builds a report of a vehicle's activities for a check. It has a heading with the user,
 * organisation, plate, state and time interval, followed by one row per driver-slot activity.
 * MakeReport stores the app info, check, vehicle check and vehicle data from the parameters. It
 * loads the user and the pause and operation data blocks for the vehicle's interval, runs
 * first-time user text setup once, and renders. UpdateReport rebuilds the whole document from
 * these fields and chooses UTC or local time from a flag in the vehicle check's Params.
 * ActiveItemClicked edits user entries and stored flags, opens the organisation view, then
 * redraws.
 */
using System.Linq;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using Fmt = lornerex.Welmerio.Reports.Fmt;

namespace lornerex.Welmerio.Reports;


public partial class r1012CarAct : milaBexReport
{
    bbDBAppInfo AP;

    bbKONTROLA Kontrola;
    bbKONTROLAVOZIDLA KVozidlo;
    bbKONTROLAUZIVATEL Uzivatel;
    /// <summary>
    /// Passed by ref to the user helpers; when it is true, UpdateReport reloads the user through
    /// r9XX.UpdateUser.
    /// </summary>
    bool isUzivatel;

    /// <summary>
    /// Chosen on each render from the stored time-mode flag, and passed to the interval and date
    /// formatting.
    /// </summary>
    bool isUTC;

    /// <summary>
    /// VŠECHNA DATA PŘÍSLUŠNÉHO VOZIDLA (jako DATA)
    /// </summary>
    lornerex.Welmerio.Objects.bbDATABLOCK[] LoadDATABlocksV;

    #region <initialization>

    /// <summary>
    /// Replaced in MakeReport by reportparams.DataCar, so the rows come from the data passed with
    /// the parameters.
    /// </summary>
    bbDataIVVozidlo DataRidic = new bbDataIVVozidlo();
    public r1012CarAct()
    {

    }

    public r1012CarAct(bbLng lng)
	{
        this.InitTemplate();
    }

    #region
    void InitTemplate()
    {
        Template = bbReportItemDocument.LoadFromResource(Reports.r1012CarAct.B);
        Template.Localize(GetType());
    }
    #endregion

    public override string ReportID { get { return KEY.r1012CarAct; } }
    public override string ReportName { get { return REPLNG.r1012CarAct; } }

    public override string ReportDescription { get { return REPLNG.GRP_Car; } }

    public override milaBexReportGroupInfo ReportGroup
    {
        get { return new grpKontrolaVozidla(); }
    }

    public override string[] WorkGroups
    {
        get
        {
            return new[] { KEY.krowned };
        }
    }


        
    public override System.Drawing.Image ReportIcon { get { return Response.order44; } }

    /// <summary>
    /// DataVozidlo is required here because the activity rows come from reportparams.DataCar.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
        get { return new[] {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaVozidla,
            milaBexReportParams.ReportParamType.DataVozidlo,

        }; }
    }

    

    public override void MakeReport(milaBexReportParams reportparams)
    {
        AP = reportparams.Info;
        Kontrola = reportparams.Kontrola;
        KVozidlo = reportparams.KontrolaVozidla;
        DataRidic = reportparams.DataCar;
        using (var cmd = AP.Database.CreateCommander())
        {
            Uzivatel = r9XX.LoadUser(cmd, Kontrola);
            // Only blocks of the pause and operation types are loaded, limited to the vehicle's
            // CAS_OD to CAS_DO interval, its vehicle ID and this check.
            LoadDATABlocksV = bbDATABLOCK.LoadVozidlo(cmd, KVozidlo.CAS_OD, KVozidlo.CAS_DO, KVozidlo.ID_VOZIDLA, Kontrola.ID_KONTROLA, new[] { DataType.ePauza.Key(), DataType.eProvoz.Key() });
            


        }


        // The first build for this vehicle check writes the initial user text and sets the flag,
        // so later builds that see the same Params skip it.
        if (KVozidlo.Params.GetString(ReportID + REPLNG.szHasLoad) == string.Empty)
        {
            r9XX.FirstInitText(AP, Kontrola, Uzivatel, new[] { KEY.USR_FULL_NAME }, ref isUzivatel);
            KVozidlo.Params.SetString(ReportID + REPLNG.szHasLoad, REPLNG.szTrue);
        }

        InitTemplate();
        UpdateReport();
    }
    #endregion

    #region <FUNCION>

    public void UpdateReport()
    {
        if (isUzivatel == true)
        {
            r9XX.UpdateUser(AP, ref Uzivatel, ref isUzivatel);
        }
        Pages.ClearDocument();
     
        #region HeadingWord
        AddBlock(Reports.r1012CarAct.B2);

        SetValue(Reports.r1012CarAct.NAME, Reports.r1012CarAct.VALUE, Kontrola.CJ);

        r9XX.UserSet(this, Uzivatel);


        r9XX.SetValue(this, Uzivatel, Reports.r1012CarAct.USR_FULL_NAME);
        SetValue(Reports.r1012CarAct.CJ, Reports.r1012CarAct.VALUE, Kontrola.FRM_NAZEV);

        // The ReportID + szDateTime key equal to szTrue selects UTC; any other value, including an
        // empty one, selects local time.
        if (KVozidlo.Params.GetString(ReportID + REPLNG.szDateTime) == REPLNG.szTrue)
        {
            isUTC = true;
            SetValue(Reports.r1012CarAct.UTCTIME, Reports.r1012CarAct.VALUE, REPLNG.strUTCtime);
        }
        else
        {
            isUTC = false;
            SetValue(Reports.r1012CarAct.UTCTIME, Reports.r1012CarAct.VALUE, REPLNG.strLOCALtime);
        }

        SetValue(Reports.r1012CarAct.SPZ, Reports.r1012CarAct.VALUE, KVozidlo.SPZ);
        SetValue(Reports.r1012CarAct.ZSTATUS, Reports.r1012CarAct.VALUE, bbSTAT.STR_STAT(KVozidlo.STATEVID));

        // The report interval is printed from the vehicle check's bounds in the same time mode as
        // the rows.
        Fmt.SetReportInterval(this, KVozidlo.CAS_OD, KVozidlo.CAS_DO, isUTC);

        rXXX.FootService(this, AP);
        #endregion HeadingWord

        #region Head
        AddBlock(Reports.r1012CarAct.B1);
        #endregion

        #region Center
        AddBlock(Reports.r1012CarAct.B3);
        // With no vehicle readouts, only the B4 block is added and the method returns before any
        // activity row is drawn.
        if (DataRidic.VycteniVozidel.Count == 0)
        {
            AddBlock(Reports.r1012CarAct.B4);
            return;
        }
        // One B5 block is added per activity and filled at once, so three activities give three
        // rows in order. Start and end go through rXXX.DateFinal with isUTC; the length is printed
        // as it is stored.
        for (int i = 0; i < DataRidic.SlotRidice.Aktivity.Count(); i++)
        {
             
            
            AddBlock(Reports.r1012CarAct.B5);

            SetValue(Reports.r1012CarAct.DSSLINI, Reports.r1012CarAct.VALUE, rXXX.DateFinal(DataRidic.SlotRidice.Aktivity[i].Time, isUTC).ToString());
            SetValue(Reports.r1012CarAct.DSENDSLINI, Reports.r1012CarAct.VALUE, rXXX.DateFinal(DataRidic.SlotRidice.Aktivity[i].TimeEnd, isUTC).ToString());
            SetValue(Reports.r1012CarAct.DELSLINI, Reports.r1012CarAct.VALUE, DataRidic.SlotRidice.Aktivity[i].TimeLength.ToString());
            SetValue(Reports.r1012CarAct.TYPSLINI, Reports.r1012CarAct.VALUE, Fmt.TypCinnosti(DataRidic.SlotRidice.Aktivity[i].Typ));
        }
        #endregion Center
    }
    #endregion

    public override System.Drawing.Image GetImage(string name)
    {
        // Only the gEMBLEM name has an image; every other name returns null.
        if (name == Lab.gEMBLEM) return Response.PDF_ICON_BLACK;
        return null;
    }

    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {


        if (item.Name == Reports.r1012CarAct.CJ)
        {
            DoReportEvent(milaBexReportEvents.ShowOrganization);
        }

        #region 
        if (item.Name == Reports.r1012CarAct.USR_FULL_NAME)
        {
            // Editing the full name directly and adding one both call XTextDB with isUzivatel by
            // ref, so the next redraw reloads the user.
            rXXX.XTextDB(AP, Uzivatel, Reports.r1012CarAct.USR_FULL_NAME, ref isUzivatel);
        }
        if (item.Name == Reports.r1012CarAct.ADD_USR_FULL_NAME)
        {
            rXXX.XTextDB(AP, Uzivatel, KEY.USR_FULL_NAME, ref isUzivatel);
        }
        if (item.Name == Reports.r1012CarAct.REMOVE_USR_FULL_NAME)
        {
            r9XX.ItemDeleteDB(AP, Uzivatel, KEY.USR_FULL_NAME, ref isUzivatel);
        }
        #endregion
        #region TIME TAG
        if (item.Name == Reports.r1012CarAct.UTCTIME)
        {
            // The time-mode combo is given the ReportID so it works on this report's keys in
            // KVozidlo.Params, where UpdateReport reads the ReportID + szDateTime flag.
            r9XX.XComboUTC(KVozidlo, ReportID);
        }
        #endregion

        if (item.Name == Reports.r1012CarAct.FITRT)
        {
            // These filter flags are stored under ReportID-prefixed keys, so each report keeps its
            // own values in KVozidlo.Params.
            rXXX.XCheck(KVozidlo, ReportID + Reports.r1012CarAct.PERIOD);
        }

        if (item.Name == Reports.r1012CarAct.BACK)
        {
            rXXX.XCheck(KVozidlo, ReportID + Reports.r1012CarAct.FITRT_BACK);
        }

        if (item.Name == Reports.r1012CarAct.FOREWARD)
        {
            rXXX.XCheck(KVozidlo, ReportID + Reports.r1012CarAct.FITRT_FOREWARD);
        }

        // Every click ends with a full redraw.
        UpdateReport();
    }
}
