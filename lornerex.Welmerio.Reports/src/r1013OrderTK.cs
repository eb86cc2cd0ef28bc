/*
 * Builds an order form for a check, filled with the checking user, the driver, the vehicle, the
 * place of the check, a driver date and a resolution date and time. MakeReport loads the user,
 * driver and vehicle through one commander and runs first-time user text setup once per vehicle
 * check. It then renders through UpdateReport, which first re-syncs the vehicle, user and driver
 * when their flags or IDs have changed. UpdateReport then clears and refills the document and
 * writes a default driver date into Params when none is stored. ActiveItemClicked opens related
 * views, edits values stored in the check or vehicle check Params, sets the sync flags, and always
 * redraws.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using Fmt = lornerex.Welmerio.Reports.Fmt;

namespace lornerex.Welmerio.Reports;


public partial class r1013OrderTK : milaBexReport
{
    bbDBAppInfo AP;

    bbKONTROLA Kontrola;
    /// <summary>
    /// Driver of the check from r9XX.LoadDriver; while it is null, the driver fields are left out
    /// of the render.
    /// </summary>
    bbKONTROLARIDICI KRidic;
    bbKONTROLAVOZIDLA KVozidlo;
    bbVOZIDLO Vozidlo = new bbVOZIDLO();
    /// <summary>
    /// Set by a click on a vehicle field; when it is true, UpdateReport reloads Vozidlo through
    /// r9XX.UpdateVOZIDLO.
    /// </summary>
    bool isVozidlo;
    bbKONTROLAUZIVATEL Uzivatel;
    bool isUzivatel;

    /// <summary>
    /// Passed by ref to UpdateDriver; when it is true and a driver is loaded, UpdateReport runs the
    /// driver update a second time.
    /// </summary>
    bool isNewRidic = false;
    /// <summary>
    /// ID of the driver last loaded, compared with KVozidlo.ID_KRIDIC to detect a change.
    /// </summary>
    long ID_KRidic;

    #region <initialization>

    bbDataIVVozidlo DataRidic = new bbDataIVVozidlo();
    public r1013OrderTK()
    {

    }

    /// <summary>
    /// The template is loaded here so the report has one before MakeReport runs; the language
    /// argument is not read.
    /// </summary>
    public r1013OrderTK(bbLng lng)
	{
        this.InitTemplate();
    }

    #region
    void InitTemplate()
    {
        Template = bbReportItemDocument.LoadFromResource(Reports.r1013OrderTK.Temp);
        Template.Localize(GetType());
    }
    #endregion

    public override string ReportID { get { return KEY.r1013OrderTK; } }
    public override string ReportName { get { return REPLNG.r956OrderTK; } }

    public override string ReportDescription => REPLNG.ODS_OD;

    public override milaBexReportGroupInfo ReportGroup
    {
        get { return new grpExpired(); }
    }

    public override string[] WorkGroups
    {
        get
        {
            return new[] { KEY.krowned };
        }
    }



    protected override bool LanguageEnabledCode(string language)
    {
        // The report is offered for Czech only.
        return language == lang.cs_CZ;
    }

    public override System.Drawing.Image ReportIcon { get { return Response.order44; } }

    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
        get { return new[] {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaVozidla,


        }; }
    }

    

    public override void MakeReport(milaBexReportParams reportparams)
    {
        AP = reportparams.Info;
        Kontrola = reportparams.Kontrola;
        KVozidlo = reportparams.KontrolaVozidla;



        // The user, driver and vehicle are all loaded through one commander, which is disposed
        // before rendering. ID_KRidic is filled by ref for the later change check.
        using (var cmd = AP.Database.CreateCommander())
        {
            Uzivatel = r9XX.LoadUser(cmd, Kontrola);
            KRidic = r9XX.LoadDriver(cmd, KVozidlo, ref ID_KRidic);
            Vozidlo = bbVOZIDLO.LoadByID(cmd, KVozidlo.ID_VOZIDLA);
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
    

    /// <summary>
    /// načtení dat po nějaké akci (klik, ...)
    /// </summary>
    public void UpdateReport()
    {

        if (isVozidlo == true)
        {
            r9XX.UpdateVOZIDLO(AP, KVozidlo, ref Vozidlo, ref isVozidlo);
        }
        if (isUzivatel == true) 
        {
            r9XX.UpdateUser(AP, ref Uzivatel, ref isUzivatel);
        }
        // A driver ID that differs from the loaded one triggers a reload of the driver and its
        // stored ID.
        if (ID_KRidic != KVozidlo.ID_KRIDIC) 
        {
            r9XX.UpdateDriver(AP, KVozidlo, ref KRidic, ref ID_KRidic, ref isNewRidic);
        }
        if ((isNewRidic == true) && (KRidic != null)) 
        {
            r9XX.UpdateDriver(AP, KVozidlo, ref KRidic, ref ID_KRidic, ref isNewRidic);
        }
        

        // The document is cleared and rebuilt on every call; the B block has to be added before
        // its items are filled.
        Pages.ClearDocument();

        AddBlock(Reports.r1013OrderTK.B);

        r9XX.SetValue(this, Uzivatel, Reports.r1013OrderTK.NAME_COMPLEX);


        // When no driver date is stored, the check time converted with ToLocalTime is written into
        // Params. Unlike the resolution date below, this default is saved rather than only shown.
        if (KVozidlo.Params.GetDateTime(ReportID + Reports.r1013OrderTK.DATE_RIDIC) == System.DateTime.MinValue)
        {
            KVozidlo.Params.SetDateTime(ReportID + Reports.r1013OrderTK.DATE_RIDIC, Kontrola.CAS.ToLocalTime());
        }
        r9XX.SetValueDateTime(this, KVozidlo, ReportID + Reports.r1013OrderTK.DATE_RIDIC);

        r9XX.SetValue(this, KVozidlo, ReportID + Reports.r1013OrderTK.RISIC_TK);
        #region Slinaly
        if (KRidic != null)
        {
           SetValue(Reports.r1013OrderTK.PRIJMENI, Reports.r1013OrderTK.VALUE, KRidic.PRIJMENI);
            SetValue(Reports.r1013OrderTK.MENO, Reports.r1013OrderTK.VALUE, KRidic.JMENO);
            r9XX.SetValueTable(this, Reports.r1013OrderTK.DATUM_NAROZENI, KRidic.DATNAROZ);
           // Here the address parts are ordered street, city, postal code.
           r9XX.SetValueTable(this, Reports.r1013OrderTK.ADRESA, new[] { KRidic.ULICE, KRidic.MESTO, KRidic.PSC });
            SetValue(Reports.r1013OrderTK.RIDIC_COUNT, Reports.r1013OrderTK.VALUE, KRidic.STR_RIDIC);
        }
        #endregion

        SetValue(Reports.r1013OrderTK.VOZIDLO_SPZ, Reports.r1013OrderTK.VALUE, KVozidlo.SPZ);
        r9XX.SetValueTable(this, Reports.r1013OrderTK.VOZIDLO_ZNAK_TYP, new[] { KVozidlo.ZNACKA, KVozidlo.TYP });
        rXXX.SetValue(this, KVozidlo, Reports.r1013OrderTK.REDITEL);
        SetValue(Reports.r1013OrderTK.MISTO_CONTROLU, Reports.r1013OrderTK.VALUE, Kontrola.MISTO_KONTROLY);

        #region Datum resky

        // MinValue means no resolution time is stored. Both the time field and the date field then
        // show the check time in local time, each with its own format, and the indicator is
        // cleared. Otherwise both fields show the stored value and the indicator is set.
        if (Kontrola.Params.GetDateTime(Reports.r1013OrderTK.DATUM_CAS_RESENI) == System.DateTime.MinValue)
        {
            SetValue(Reports.r1013OrderTK.CAS, Reports.r1013OrderTK.VALUE, Kontrola.CAS.ToLocalTime().ToString(Reports.r1013OrderTK.DATE_FORMAT_TIME_SHIFT));
            SetValue(Reports.r1013OrderTK.DATUM_CAS_RESENI, Reports.r1013OrderTK.VALUE, Kontrola.CAS.ToLocalTime().ToString(Reports.r1013OrderTK.DATE_FORMAT));

            SetValue(Reports.r1013OrderTK.DATUM_CAS_RESENI_INDIKATOR, Reports.r1013OrderTK.CHECKBOX, false);
        }
        else
        {
            SetValue(Reports.r1013OrderTK.CAS, Reports.r1013OrderTK.VALUE, Kontrola.Params.GetDateTime(Reports.r1013OrderTK.DATUM_CAS_RESENI).ToString(Reports.r1013OrderTK.DATE_FORMAT_TIME_SHIFT));
            SetValue(Reports.r1013OrderTK.DATUM_CAS_RESENI, Reports.r1013OrderTK.VALUE, Kontrola.Params.GetDateTime(Reports.r1013OrderTK.DATUM_CAS_RESENI).ToString(Reports.r1013OrderTK.DATE_FORMAT));

            SetValue(Reports.r1013OrderTK.DATUM_CAS_RESENI_INDIKATOR, Reports.r1013OrderTK.CHECKBOX, true);
        }
        #endregion
        r9XX.UserSet(this, Uzivatel);

    }
    #endregion

    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        #region SHOW DRIVER AND VEHICLE
        // Driver fields open the driver view but set no flag, so the driver is refreshed only when
        // its ID changes.
        if (item.Name == Reports.r1013OrderTK.PRIJMENI || item.Name == Reports.r1013OrderTK.MENO || item.Name == Reports.r1013OrderTK.DATUM_NAROZENI || item.Name == Reports.r1013OrderTK.ADRESA)
        {
            DoReportEvent(milaBexReportEvents.ShowDriver);          
        }
        // Vehicle fields open the vehicle view and mark the vehicle for reload on the redraw
        // below.
        if (item.Name == Reports.r1013OrderTK.VOZIDLO_SPZ || item.Name == Reports.r1013OrderTK.VOZIDLO_ZNAK_TYP)
        {
            DoReportEvent(milaBexReportEvents.ShowVehicle);
            isVozidlo = true;
        }
        #endregion
        if (item.Name == Reports.r1013OrderTK.MISTO_CONTROLU)
        {
            DoReportEvent(milaBexReportEvents.ShowController);
        }

        if (item.Name == Reports.r1013OrderTK.NOW)
        {
            // Stores the current local time as the resolution time, so the redraw shows it with
            // the indicator set.
            Kontrola.Params.SetDateTime(Reports.r1013OrderTK.DATUM_CAS_RESENI, System.DateTime.Now);
        }

        // Matched by LockID, and the helper also gets the STR_DATE_TIME_RESENI argument.
        if (item.LockID == Reports.r1013OrderTK.DATUM_CAS_RESENI)
        {
            r9XX.XDate(Kontrola, item.LockID, Reports.r1013OrderTK.STR_DATE_TIME_RESENI);
        }
        if (item.Name == Reports.r1013OrderTK.DATUM_CAS_RESENI_INDIKATOR)
        {
            // Clears the stored resolution time. If that leaves MinValue, the next render falls
            // back to the check time with the indicator cleared.
            r9XX.XDateClear(Kontrola, Reports.r1013OrderTK.DATUM_CAS_RESENI);
        }
        #region
        if (item.Name == Reports.r1013OrderTK.NAME_COMPLEX)
        {
            // User edits pass isUzivatel by ref, so a change makes the next UpdateReport reload
            // the user.
            rXXX.XTextDB(AP, Uzivatel, item.Name, ref isUzivatel);
        }
        if (item.Name == Reports.r1013OrderTK.REMOVE_USR_FULL_NAME)
        {
            r9XX.ItemDeleteDB(AP, Uzivatel, KEY.USR_FULL_NAME, ref isUzivatel);
        }
        #endregion
        // These item names carry the ReportID prefix, matching the keys under which the values are
        // stored in KVozidlo.Params.
        if (item.Name == ReportID + Reports.r1013OrderTK.RISIC_TK)
        {
            rXXX.XText(KVozidlo, ReportID + Reports.r1013OrderTK.RISIC_TK);
        }
        if (item.Name == ReportID + Reports.r1013OrderTK.DATE_RIDIC)
        {
            r9XX.XDate(KVozidlo, ReportID + Reports.r1013OrderTK.DATE_RIDIC);
        }
        if (item.Name == Reports.r1013OrderTK.REDITEL)
        {
            rXXX.XText(KVozidlo, item.Name);
        }
        if (item.Name == Reports.r1013OrderTK.ADD_USR_FULL_NAME)
        {
            rXXX.XTextDB(AP, Uzivatel, KEY.USR_FULL_NAME, ref isUzivatel);
        }
        // This item makes the same delete call as REMOVE_USR_FULL_NAME.
        if (item.Name == Reports.r1013OrderTK.DELETE_USR_FULL_NAME)
        {
            r9XX.ItemDeleteDB(AP, Uzivatel, KEY.USR_FULL_NAME, ref isUzivatel);
        }

        // Every click ends with a full redraw, so any change stored above shows at once.
        UpdateReport();
    }
}
