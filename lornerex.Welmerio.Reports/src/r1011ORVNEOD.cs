/*
 * Builds an interactive Czech-only report for a vehicle check. It fills a template with the
 * checking user, the driver, the vehicle, and a set of text, check and date fields kept in the
 * vehicle check's Params. MakeReport takes the app info, the check and the vehicle check from the
 * report parameters. It loads the user, driver, trailer and vehicle through one database
 * commander, runs first-time text setup once per vehicle check, then renders. UpdateReport
 * re-syncs any entity whose flag or ID has changed and rebuilds the page from scratch.
 * ActiveItemClicked sends each clicked item to a helper, sets the flags that UpdateReport reads,
 * and always ends by redrawing.
 */
using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using Fmt = lornerex.Welmerio.Reports.Fmt;

namespace lornerex.Welmerio.Reports;


public partial class r1011ORVNEOD : milaBexReport
{
    bbDBAppInfo AP;

    bbKONTROLA KONTROLA;
    /// <summary>
    /// Driver record of the check, filled by r9XX.LoadDriver and replaced through UpdateDriver;
    /// while it is null, the driver section of the page is skipped.
    /// </summary>
    bbKONTROLARIDICI KONTROLAprobihla;
    /// <summary>
    /// Trailer record, filled by r9XX.LoadTrailer and kept in step with ID_PRIV through
    /// UpdateTrailer.
    /// </summary>
    bbKONTROLAVOZIDLA KONTROLAvozidla;

    /// <summary>
    /// Set by a click on the plate or VIN field; while true, UpdateReport passes it by ref to
    /// r9XX.UpdateVOZIDLO together with VOZIDLO.
    /// </summary>
    bool isVozidlo = false;
    bbVOZIDLO VOZIDLO = new bbVOZIDLO();
    /// <summary>
    /// Vehicle check passed in as KontrolaVozidla; most editable values of the page are stored in
    /// its Params, keyed by item name or by ReportID plus a name.
    /// </summary>
    bbKONTROLAVOZIDLA NOVEVOZIDLO;
    bbKONTROLAUZIVATEL UZIVATEL;
    /// <summary>
    /// Passed by ref to the user helpers; when it is true, the next UpdateReport calls
    /// r9XX.UpdateUser.
    /// </summary>
    bool bUSR = false;

    /// <summary>
    /// Set to true by a click on any driver field, which makes UpdateReport run UpdateDriver a
    /// second time while a driver is loaded.
    /// </summary>
    bool ISRIDIC;
    /// <summary>
    /// ID of the driver last loaded; UpdateReport compares it with NOVEVOZIDLO.ID_KRIDIC to detect
    /// a driver change.
    /// </summary>
    long ID_RIDIC;
    bbRIDIC bbRidic;
    bool bresult = false;
    bool isNewTrailer = false;
    /// <summary>
    /// ID of the trailer last loaded; UpdateReport compares it with NOVEVOZIDLO.ID_KPRIVES to
    /// detect a trailer change.
    /// </summary>
    long ID_PRIV;
    bbFIRMA FP = new bbFIRMA();
    System.Collections.Generic.List<string> LIBSa = new System.Collections.Generic.List<string>();
    bbDataIVVozidlo ZS = new bbDataIVVozidlo();
    public r1011ORVNEOD()
    {

    }

    /// <summary>
    /// The template is loaded here so the report has one before MakeReport runs; the language
    /// argument is not read.
    /// </summary>
    public r1011ORVNEOD(bbLng lng )
	{
        this.InitTemplate();
	}

    #region
    void InitTemplate()
    {
        // The template comes from an embedded resource and is then localized for this report type.
        Template = bbReportItemDocument.LoadFromResource(Reports.r1011ORVNEOD.Temp);
        Template.Localize(GetType());
    }
    #endregion


    public override string ReportID { get { return KEY.r01011ORVNEOD; } }
    public override string ReportName { get { return REPLNG.r01011ORVNEOD; } }

    public override string ReportDescription => REPLNG.ODS_OD;

    public override milaBexReportGroupInfo ReportGroup
    {
        get { return new grpExpired(); }
    }

    public override string[] WorkGroups
    {
        get {
            return new[] { KEY.krowned };
        }
    }



    protected override bool LanguageEnabledCode(string language)
    {
        // The report is offered for Czech only; every other language code returns false.
        return language == lang.cs_CZ;
    }

    public override System.Drawing.Image ReportIcon { get { return Response.order44; } }
        

    /// <summary>
    /// These are the parameters MakeReport reads: app info, the check and the vehicle check.
    /// </summary>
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
        KONTROLA = reportparams.Kontrola;
        NOVEVOZIDLO = reportparams.KontrolaVozidla;

        // All loads share one commander, which is disposed at the end of this block before any
        // rendering takes place.
        using (var cmd = AP.Database.CreateCommander())
        {
            UZIVATEL = r9XX.LoadUser(cmd, KONTROLA);
            UZIVATEL.ParamsLoad(cmd);


            // ID_RIDIC and ID_PRIV are passed by ref so the loaders can record which IDs they
            // used, for the change checks in UpdateReport.
            KONTROLAprobihla = r9XX.LoadDriver(cmd, NOVEVOZIDLO, ref ID_RIDIC);             
            
            KONTROLAvozidla = r9XX.LoadTrailer(cmd, NOVEVOZIDLO, ref ID_PRIV);

            VOZIDLO = bbVOZIDLO.LoadByID(cmd, NOVEVOZIDLO.ID_VOZIDLA);
               

            // The driver's own record is loaded only when the check has a driver; otherwise
            // bbRidic keeps its previous value.
            if (KONTROLAprobihla != null)
            {
                bbRidic = bbRIDIC.LoadByID(cmd, KONTROLAprobihla.ID_RIDICI);
            }

         
            
            

        }


        // An empty ReportID + szHasLoad key marks the first build for this vehicle check. The
        // initial user texts are written and the key is set to szTrue, so later calls that see the
        // same Params skip this step.
        if (NOVEVOZIDLO.Params.GetString(ReportID + REPLNG.szHasLoad) == string.Empty)
        {
            r9XX.FirstInitText(AP, KONTROLA, UZIVATEL, new string[] { KEY.USR_FULL_NAME, ReportID + Reports.r1011ORVNEOD.INIT_TEXT }, ref bUSR);
            NOVEVOZIDLO.Params.SetString(ReportID + REPLNG.szHasLoad, REPLNG.szTrue);
        }

        // The template is reloaded before each build so that every MakeReport renders from a fresh
        // template.
        InitTemplate();
        UpdateReport();
    }


    //Metoda pro refresh
    public void UpdateReport()
    {
        // Upraveni informaci z prohlizece
        if (isVozidlo)
        {
            // Reloads the vehicle after a click on a vehicle field; the helper gets the flag by
            // ref so it can reset it.
            r9XX.UpdateVOZIDLO(AP, NOVEVOZIDLO, ref VOZIDLO, ref isVozidlo);
        }
        if (bUSR == true)
        {
            r9XX.UpdateUser(AP, ref UZIVATEL, ref bUSR);
        }
        // The vehicle check now points at another driver than the one loaded, so the driver, its
        // record and the stored ID are refreshed together.
        if (ID_RIDIC != NOVEVOZIDLO.ID_KRIDIC)
        {

            r9XX.UpdateDriver(AP, NOVEVOZIDLO, ref KONTROLAprobihla, ref bbRidic, ref ID_RIDIC, ref ISRIDIC);
        }
        // After a click on a driver field, the driver is refreshed again even when the ID is
        // unchanged, as long as a driver is loaded.
        if ((ISRIDIC == true) && (KONTROLAprobihla != null))
        { r9XX.UpdateDriver(AP, NOVEVOZIDLO, ref KONTROLAprobihla, ref bbRidic, ref ID_RIDIC, ref ISRIDIC);
        }

        if (ID_PRIV != NOVEVOZIDLO.ID_KPRIVES)
        {

            // Same change check as for the driver, using the trailer ID and isNewTrailer.
            r9XX.UpdateTrailer(AP, NOVEVOZIDLO, ref KONTROLAvozidla, ref ID_PRIV, ref isNewTrailer);
        }
        if ((true == isNewTrailer) && (KONTROLAvozidla != null))
        {
            r9XX.UpdateTrailer(AP, NOVEVOZIDLO, ref KONTROLAvozidla, ref ID_PRIV, ref isNewTrailer);
        }

        // The document is cleared on every call, so each render rebuilds all blocks and values
        // from the current fields.
        Pages.ClearDocument();
        LIBSa.Clear();

        // The main block has to be added before any SetValue call, because those calls fill items
        // of this block.
        AddBlock(Reports.r1011ORVNEOD.B);

        rXXX.SetValue(this, UZIVATEL, Reports.r1011ORVNEOD.USR_FULLNAME);
       
        #region Slinaly
        if (KONTROLAprobihla != null)
        {
            SetValue(Reports.r1011ORVNEOD.VLSTSLINI, Reports.r1011ORVNEOD.VALUE, KONTROLAprobihla.PRIJMENI);
            SetValue(Reports.r1011ORVNEOD.VLSTJMENO, Reports.r1011ORVNEOD.VALUE, KONTROLAprobihla.JMENO);
            // The address parts are passed in the order street, postal code, city.
            rXXX.SetValueTable(this, Reports.r1011ORVNEOD.ADRESA, new[] { KONTROLAprobihla.ULICE, KONTROLAprobihla.PSC, KONTROLAprobihla.MESTO });
            rXXX.SetValueTable(this, Reports.r1011ORVNEOD.DATNAROZ, KONTROLAprobihla.DATNAROZ.ToShortDateString());

            // If reading the birth number throws, for example when bbRidic is null, the field is
            // deactivated instead of shown.
            try
            {
                rXXX.SetValueTable(this, Reports.r1011ORVNEOD.RODNECISLO, bbRidic.RODNECISLO);
            }
            catch
            {
                rXXX.SetValueDeActive(this, Reports.r1011ORVNEOD.RODNECISLO);
            }    
        }
        #endregion

        SetValue(Reports.r1011ORVNEOD.VLSTSPZ, Reports.r1011ORVNEOD.VALUE, NOVEVOZIDLO.SPZ);
        rXXX.SetValueTable(this, Reports.r1011ORVNEOD.CISLOVIN, VOZIDLO.VYRCISVIN);
        #region TEXTDB
        if (NOVEVOZIDLO != null)
        {
            // USR1 and USR2 are filled from the vehicle check; the else branch deactivates both.
            rXXX.SetValue(this, NOVEVOZIDLO, new[] { Reports.r1011ORVNEOD.USR1, Reports.r1011ORVNEOD.USR2 });
        }
        else
        {
            rXXX.SetValueDeActive(this, new[] { Reports.r1011ORVNEOD.USR1, Reports.r1011ORVNEOD.USR2 });
        }
        #endregion
        rXXX.SetValueDateShort(this, NOVEVOZIDLO, Reports.r1011ORVNEOD.USR3);
        r9XX.UserSet(this, UZIVATEL);

        #region Check
        // MinValue means no end date has been stored. In that case the check time converted with
        // ToLocalTime is shown and the checkbox is cleared. Otherwise the stored date is shown and
        // the checkbox is set.
        if (KONTROLA.Params.GetDateTime(Reports.r1011ORVNEOD.CHECKEND) == DateTime.MinValue)
        {
            SetValue(Reports.r1011ORVNEOD.CHECKEND, Reports.r1011ORVNEOD.VALUE, KONTROLA.CAS.ToLocalTime().ToShortDateString());
            SetValue(Reports.r1011ORVNEOD.CHECKEND_ISDATE, Reports.r1011ORVNEOD.CHECKBOX, false);
        }
        else
        {
            SetValue(Reports.r1011ORVNEOD.CHECKEND, Reports.r1011ORVNEOD.VALUE, KONTROLA.Params.GetDateTime(Reports.r1011ORVNEOD.CHECKEND).ToShortDateString());
            SetValue(Reports.r1011ORVNEOD.CHECKEND_ISDATE, Reports.r1011ORVNEOD.CHECKBOX, true);
        }
        #endregion
    }

    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {

        // Any driver field opens the driver view and sets ISRIDIC, so the redraw at the end
        // refreshes the driver.
        if (item.Name == Reports.r1011ORVNEOD.VLSTJMENO || item.Name == Reports.r1011ORVNEOD.VLSTSLINI || item.Name == Reports.r1011ORVNEOD.DATNAROZ || item.Name == Reports.r1011ORVNEOD.ADRESA || item.Name == Reports.r1011ORVNEOD.RODNECISLO)
        {
            DoReportEvent(milaBexReportEvents.ShowDriver);
            ISRIDIC = true;
        }
        // A click on the plate or the VIN opens the vehicle view and marks the vehicle for reload.
        if (item.Name == Reports.r1011ORVNEOD.VLSTSPZ || item.Name == Reports.r1011ORVNEOD.CISLOVIN)
        {
            DoReportEvent(milaBexReportEvents.ShowVehicle);
            isVozidlo = true;
        }
        #region
        if (item.Name == Reports.r1011ORVNEOD.USR_FULLNAME)
        {

            rXXX.XTextDB(AP, UZIVATEL, item.Name, ref bUSR);
        }
        if (item.Name == Reports.r1011ORVNEOD.USR1)
        {
            rXXX.XText(NOVEVOZIDLO, item.Name);
        }
        if (item.Name == Reports.r1011ORVNEOD.USR2)
        {
            rXXX.XText(NOVEVOZIDLO, item.Name);
        }

        #endregion
        // Both items of this pair act on the single DO_VNE key.
        if (item.Name == Reports.r1011ORVNEOD.DO_ORGANIZACE)
        {
            rXXX.XCheck(NOVEVOZIDLO, Reports.r1011ORVNEOD.DO_VNE);
        }
        if (item.Name == Reports.r1011ORVNEOD.DO_VNE)
        {
            rXXX.XCheck(NOVEVOZIDLO, item.Name);
        }

        if (item.Name == Reports.r1011ORVNEOD.OBYCAJNE_POJISTENI)
        {
            // The text editor is prefilled with the value stored under OBYCAJNE_POJISTENI_text.
            rXXX.XTextPreFill(NOVEVOZIDLO, item.Name, NOVEVOZIDLO.Params.GetString(Reports.r1011ORVNEOD.OBYCAJNE_POJISTENI_text));
        }
        if (item.Name == Reports.r1011ORVNEOD.VYDAVA_POJISTENI)
        {
            // Choosing this item empties the OBYCAJNE_POJISTENI value.
            NOVEVOZIDLO.Params.SetString(Reports.r1011ORVNEOD.OBYCAJNE_POJISTENI, string.Empty);
        }
        if (item.Name == Reports.r1011ORVNEOD.KRIZOVE_POJISTENI_DO)
        {
            rXXX.XText(NOVEVOZIDLO, item.Name);
        }
        if (item.Name == Reports.r1011ORVNEOD.USR3)
        {
            rXXX.XDate(NOVEVOZIDLO, item.Name);
        }
        if (item.Name == Reports.r1011ORVNEOD.KRIZOVE_POJISTENI_JINE)
        {
            rXXX.XText(NOVEVOZIDLO, item.Name);
        }
        // Both items act on the single OPAKOVANE_POJISTENI key, the same pattern as DO_VNE.
        if ((item.Name == Reports.r1011ORVNEOD.OPAKOVANE_POJISTENI) || (item.Name == Reports.r1011ORVNEOD.PRVNI_POJISTENI))
        {
            rXXX.XCheck(NOVEVOZIDLO, Reports.r1011ORVNEOD.OPAKOVANE_POJISTENI);
        }
        if (item.Name == Reports.r1011ORVNEOD.ZASTUPEN)
        {
            // The stored representatives are kept as one string split and joined with Fmt.BK88.
            // The dialog gets the same list instance that is written back, so whatever the list
            // holds after OK is saved. Cancel leaves the stored string unchanged.
            List<string> MLIBs = r9XX.STR_LIST(NOVEVOZIDLO.Params.GetString(ReportID + Reports.r1011ORVNEOD.ZASTUPCI), Fmt.BK88);
            using (frmReportTree t = new frmReportTree(GetValue(item.Name, Reports.r1011ORVNEOD.VALUE), MLIBs, ReportID))
            {
                if (t.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    NOVEVOZIDLO.Params.SetString(ReportID + Reports.r1011ORVNEOD.ZASTUPCI, r9XX.STR_LIST(MLIBs, Fmt.BK88));
                }
            }
        }
        // These item names carry the ReportID prefix, matching the keys under which the values are
        // stored.
        if (item.Name == ReportID + Reports.r1011ORVNEOD.KONTROLNIH)
        {
            rXXX.XText(NOVEVOZIDLO, item.Name);
        }
        #region
        if (item.Name == Reports.r1011ORVNEOD.ADD_USR3)
        {
            // Adding and removing a full name both work on the KEY.USR_FULL_NAME entry of the user
            // and set bUSR by ref for the next redraw.
            rXXX.XTextDB(AP, UZIVATEL, KEY.USR_FULL_NAME, ref bUSR);
        }
        if (item.Name == Reports.r1011ORVNEOD.REMOVE_USR3)
        {
            r9XX.ItemDeleteDB(AP, UZIVATEL, KEY.USR_FULL_NAME, ref bUSR);
        }
        #endregion
        if (item.Name == Reports.r1011ORVNEOD.CHECKEND)
        {
            rXXX.XDate(KONTROLA, item.Name);
        }
        if (item.Name == Reports.r1011ORVNEOD.CHECKEND_ISDATE)
        {
            // Clicking the indicator clears the stored end date of the check. If that leaves
            // MinValue, the next render falls back to the check time.
            r9XX.XDateClear(KONTROLA, Reports.r1011ORVNEOD.CHECKEND);
        }
        if (item.Name == Reports.r1011ORVNEOD.OVERENEPODPISU)
        {
            rXXX.XCheck(NOVEVOZIDLO, item.Name);
        }
        if (item.Name == Reports.r1011ORVNEOD.NEOVERENEPODPISU)
        {
            // The unverified item acts on the OVERENEPODPISU key, so the two items share one flag.
            rXXX.XCheck(NOVEVOZIDLO, Reports.r1011ORVNEOD.OVERENEPODPISU);
        }

        if (item.Name == ReportID + Reports.r1011ORVNEOD.ADR_PROVOZOVATELE)
        {
            rXXX.XCheck(NOVEVOZIDLO, item.Name);
        }
        if (item.Name == ReportID + Reports.r1011ORVNEOD.ADR_MU)
        {
            // ADR_MU is edited as a number, unlike the text and check items above.
            r9XX.XNumeric(NOVEVOZIDLO, item.Name);
        }

        #region HELPS

        // Each help item opens its own help text; bresult receives the helper's result by ref.
        if (item.Name == Reports.r1011ORVNEOD.POMOC)
        {
            rXXX.XHelp(Fmt.r1011ORVNEOD_POMOC, ref bresult);
        }
        if (item.Name == Reports.r1011ORVNEOD.POMOC_UZIV_INTERVAL)
        {
            rXXX.XHelp(Fmt.r1011ORVNEOD_POMOC_UZIV_INTERVAL, ref bresult);
        }
        if (item.Name == Reports.r1011ORVNEOD.POMOC_INTERVAL)
        {
            rXXX.XHelp(Fmt.r1011ORVNEOD_POMOC_INTERVAL, ref bresult);
        }
        if (item.Name == Reports.r1011ORVNEOD.POMOC_USR3)
        {
            rXXX.XHelp(Fmt.r1011ORVNEOD_POMOC_USR3, ref bresult);
        }
        // This help item is matched by LockID rather than by Name.
        if (item.LockID == Reports.r1011ORVNEOD.POMOC_ZACATEK_ABACH)
        {
            rXXX.XHelp(Fmt.r1011ORVNEOD_POMOC_ZACATEK_ABACH, ref bresult);
        }
        #endregion

        // Every click ends with a full redraw, so changes made by the branches above show at once.
        UpdateReport();
        
    }
}
