/*
 * Builds and redraws an interactive roadside-inspection report from an inspection record, the
 * checked driver's record, driver data and the database. MakeReport loads the related user,
 * centre, vehicle and trailer once, seeds the default texts the first time, then calls
 * UpdateReport. UpdateReport rebuilds every page from the fields and the per-driver parameter
 * store. ActiveItemClicked turns each click on a report item into a parameter, flag or database
 * edit, and then calls UpdateReport again unless a help handler sets skipUpdate. The reload flags
 * and the cached vehicle and trailer ids carry state between clicks and redraws.
 */
namespace lornerex.Welmerio.Reports;

using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.Report;
using System.Drawing;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.DBII;

// r910KEUP
public partial class r910KEUP : milaBexReport
{
    private bbKONTROLA kontrola;
    private bbDBAppInfo info;
    private bbKONTROLARIDICI kontrolaRidici;
    private bbKONTROLAVOZIDLA vozidlo;
    private bbKONTROLAVOZIDLA prives;
    private milaBexReportParams reportParams;
    private bbKONTROLAUZIVATEL[] kontrolaUzivatele;
    private bbKONTROLAUZIVATEL kontrolaUzivatel;
    private bbSTREDISKO stredisko;
    /// <summary>
    /// Id of the vehicle held in vozidlo; UpdateReport compares it with kontrolaRidici.ID_KVOZIDLO
    /// to notice when the driver record points to a different vehicle. privesId does the same for
    /// the trailer.
    /// </summary>
    private long vozidloId;
    private long privesId;
    private AetrResult aetrResult;
    /// <summary>
    /// Set by the carrier, controller and per-user text handlers so the next UpdateReport reloads
    /// that object. The flags are passed by ref, so the update helpers can clear them.
    /// </summary>
    private bool reloadCar;
    private bool reloadTrailer;
    private bool reloadUser;
    /// <summary>
    /// Set by ref through the help handlers; when true, the redraw that normally ends
    /// ActiveItemClicked is skipped once, and the flag is then reset.
    /// </summary>
    private bool skipUpdate;
    /// <summary>
    /// Filled by the error listing in UpdateReport and then passed to SetZL, so it must be set
    /// before the ERRORS block is drawn.
    /// </summary>
    private int errorCount;
    private AetrResults aetrResults = new AetrResults();
    private bbDataIVRidic dataRidic = new bbDataIVRidic();
    private string otherText = string.Empty;
    private string errorText = string.Empty;
    /// <summary>
    /// Gathers notes while the errors are written; reset at the start of each UpdateReport and
    /// shown in red before the free text.
    /// </summary>
    private string errorNotes = string.Empty;

    public r910KEUP()
    {
    }

    public r910KEUP(bbLng lng)
    {
        this.AppInitialize();
    }

    /// <summary>
    /// Replaces the template with a fresh copy from the embedded resource and localizes it.
    /// MakeReport calls this again after loading, so every build starts from an empty template.
    /// </summary>
    private void AppInitialize()
    {
        base.Template = bbReportItemDocument.LoadFromResource(ReportResources.R910KEUP());
        base.Template.Localize(this.GetType(), null);
    }

    public override string ReportID => "900KEUP";
    
    public override string ReportName => REPLNG.str900kontrolaeu;
    
    public override string ReportDescription => "Report je v部p••s•n Tachografem, jako kontrola bez p町tom•r..Lze v部 vyu求u :pouze na tachograf Continental VDO..";
    
    public override milaBexReportGroupInfo ReportGroup => new grpCSPSD();
    
    public override string[] WorkGroups => new string[] { "ÄTACHO" };
    
    public override Image ReportIcon => ReportIcons.R910KEUP();
    
    /// <summary>
    /// Only Czech is enabled as a code language, although UpdateReport offers CS, EN, SK and RU as
    /// print languages.
    /// </summary>
    protected override bool LanguageEnabledCode(string language) => language == "CS";

    /// <summary>
    /// These four parameter types match the four values MakeReport reads from reportparams: Info,
    /// Kontrola, KontrolaRidici and DataDriver.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[]
    {
        milaBexReportParams.ReportParamType.AppInfo,
        milaBexReportParams.ReportParamType.Kontrola,
        milaBexReportParams.ReportParamType.KontrolaRidici,
        milaBexReportParams.ReportParamType.DataRidic,
    };

    public override void MakeReport(milaBexReportParams reportparams)
    {
        info = reportparams.Info;
        kontrola = reportparams.Kontrola;
        kontrolaRidici = reportparams.KontrolaRidici;
        dataRidic = reportparams.DataDriver;
        reportParams = reportparams;
        // The commander is used only for the initial loads and is disposed before the template is
        // built; later reloads go through info.
        using (bbDBCommander c = info.Database.CreateCommander())
        {
            kontrolaUzivatel = r9XX.LoadUser(c, kontrola);
            kontrolaUzivatele = bbKONTROLAUZIVATEL.Load(c, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
            bbUZIVATEL bbuzivatel = bbUZIVATEL.LoadByID(c, kontrolaUzivatel.ID_UZIVATEL);
            stredisko = bbSTREDISKO.LoadByID(c, bbuzivatel.ID_STREDISKA);
            // LoadCar and LoadTrailer take the id fields by ref, so vozidloId and privesId start
            // out equal to the loaded objects. As a result, the first UpdateReport reloads the
            // vehicle only if the reload flag asks for it.
            vozidlo = r9XX.LoadCar(c, kontrolaRidici, ref vozidloId);
            prives = r9XX.LoadTrailer(c, kontrolaRidici, ref privesId);
            // The "_Def_Text" marker makes the default texts for the five CZ keys get seeded once
            // per driver record. After "A" is stored, later MakeReport calls skip this step.
            if (kontrolaRidici.Params.GetString(ReportID + "_Def_Text") == string.Empty)
            {
                r9XX.FirstInitText(info, kontrola, kontrolaUzivatel, new string[]{"CZEND", "CZPRACTIME", "CZPRACBREAK", "CZAVAILTIME", "CZEXTRATIME"}, ref reloadUser);
                kontrolaRidici.Params.SetString(ReportID + "_Def_Text", "A");
            }
        }
        this.AppInitialize();
        UpdateReport();
    }

    /// <summary>
    /// Each call clears the pages and rebuilds them in a fixed order. The language is set first,
    /// then stale objects are reloaded, then the WARNINGS block is written, then the ERRORS block,
    /// and the global locale is restored last.
    /// </summary>
    public void UpdateReport()
    {
        rXXX.TestExpiredGroup(this);
        // The application-wide locale is changed for this build only; lastLocale is written back
        // on the final line.
        string lastLocale = bbApp.Lng.LOC_CODE_CURRENT;
        string localeStr = kontrolaRidici.Params.GetString(ReportID + "_Lang");
        // An empty "_Lang" value, which is what ACTMD_DB_CS stores, keeps the current application
        // locale.
        if (localeStr != string.Empty)
        {
            bbApp.Lng.LOC_CODE_CURRENT = localeStr;
        }
        base.Template.Localize(this.GetType(), null);
        // These 13 keys are the same ones written back near the end, and the same ones the two
        // XCheckErr lists in ActiveItemClicked cover (8 plus 5). A new key must be added in all of
        // these places.
        r9XX.SetValueParams(kontrolaRidici, new string[]{"PCZEND", "PCZPRACTIME", "PCZPRACBREAK", "PCZAVAILTIME", "PCZEXTRATIME", "PCZATSTART", "PCZATEND", "PCZRIDBEGIN", "PCZRIDEND", "PCZBREAK", "PCZADDWORK", "PCZOTHER", ReportKeys.ErrorCheckItem13()});
        if (reloadUser)
        {
            r9XX.UpdateUser(info, ref kontrolaUzivatel, ref reloadUser);
        }
        // The id comparison runs first and catches a changed vehicle. The flag check after it
        // handles an explicit reload of the same vehicle, and it is skipped when no vehicle is
        // loaded.
        if (vozidloId != kontrolaRidici.ID_KVOZIDLO)
        {
            r9XX.UpdateCar(info, kontrolaRidici, ref vozidlo, ref vozidloId, ref reloadCar);
        }
        if (reloadCar && vozidlo != null)
        {
            r9XX.UpdateCar(info, kontrolaRidici, ref vozidlo, ref vozidloId, ref reloadCar);
        }
        if (privesId != kontrolaRidici.ID_KPRIVES)
        {
            r9XX.UpdateTrailer(info, kontrolaRidici, ref prives, ref privesId, ref reloadTrailer);
        }
        if (reloadTrailer && prives != null)
        {
            r9XX.UpdateTrailer(info, kontrolaRidici, ref prives, ref privesId, ref reloadTrailer);
        }
        errorNotes = string.Empty;
        // Once the document is cleared, both blocks are recreated. Every SetValue call that
        // follows goes into WARNINGS, until SelectBlock("ERRORS") switches the target.
        base.Pages.ClearDocument();
        base.AddBlock("WARNINGS");
        base.AddBlock("ERRORS");
        base.SelectBlock("WARNINGS");
        r9XX.UpdateLang(this, localeStr, new string[]{"CS", "EN", "SK", "RU"});
        rXXX.PrepareNorms(this, dataRidic, kontrolaRidici, ref aetrResult, ref aetrResults);
        // A single aetrResult means one norm applies and its description is used. Otherwise the
        // header is built from the whole aetrResults set. GetErrors below makes the same choice.
        if (aetrResult != null)
        {
            base.SetValue("NORMS_HEADER", "VALUE", aetrResult.Norma.Description + REPLNG.strcaption3821);
        }
        else
        {
            base.SetValue("NORMS_HEADER", "VALUE", rXXX.GetNormsDescription(aetrResults) + REPLNG.strcaption3821);
        }
        r9XX.SetValueZam(this, stredisko, kontrolaUzivatel);
        r9XX.SetFormInfo(this, info, kontrola, kontrolaRidici, kontrolaUzivatel);
        r9XX.SetValue(this, vozidlo, prives);
        r9XX.SetValue(this, kontrola);
        base.SetValue("FRM_ICO_NOGUID", "VALUE", kontrola.FRM_ICO_NOGUID);
        r9XX.SetValue(this, kontrolaRidici);
        // CISLO_DR gets the first non-null of the ID card number and the passport number. Without
        // a driver record the field is deactivated.
        if (kontrolaRidici != null)
        {
            r9XX.SetValueTableFirstNotNull(this, "CISLO_DR", new string[]{kontrolaRidici.CISLO_OP, kontrolaRidici.CISLOPASU});
        }
        else
        {
            r9XX.SetValueDeActive(this, "CISLO_DR");
        }
        r9XX.SetValue(this, kontrola, kontrolaRidici);
        AetrMessages errorbase;
        if (aetrResult != null)
        {
            errorbase = r9XX.GetErrors(aetrResult, kontrolaRidici);
        }
        else
        {
            errorbase = r9XX.GetErrors(aetrResults, kontrolaRidici);
        }
        // errorCount and errorNotes are filled here by ref and then used by SetZL in the ERRORS
        // block, so these two calls cannot be swapped.
        r9XX.SetValue(this, errorbase, kontrolaRidici, ref errorCount, ref errorNotes);
        base.SelectBlock("ERRORS");
        // Only the messages inside the driver record's CAS_OD to CAS_DO window are listed.
        r9XX.SetZL(this, dataRidic.Aetr.Messages.GetMessages(kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO), kontrola, kontrolaRidici, errorCount, ref errorNotes);
        r9XX.SetValue(this, kontrolaRidici, new string[]{"PCZEND", "PCZPRACTIME", "PCZPRACBREAK", "PCZAVAILTIME", "PCZEXTRATIME", "PCZATSTART", "PCZATEND", "PCZRIDBEGIN", "PCZRIDEND", "PCZBREAK", "PCZADDWORK", "PCZOTHER", ReportKeys.ErrorCheckItem13()});
        // When the error listing produced notes, they are placed before the user's free text, and
        // a red font tag is opened so the free text that follows is shown in red.
        if (errorNotes != string.Empty)
        {
            this.SetOtherText(errorNotes + "<FNT COLOR=\"#FF0000\">" + kontrolaRidici.Params.GetString("PCZOTHERTEXT"), ref otherText, ref errorText, 10, 145);
        }
        else
        {
            this.SetOtherText(kontrolaRidici.Params.GetString("PCZOTHERTEXT"), ref otherText, ref errorText, 10, 145);
        }
        bbApp.Lng.LOC_CODE_CURRENT = lastLocale;
    }

    /// <summary>
    /// Splits the text with WrapText into the part shown as warnings and the part shown in the
    /// ERRORS frame, with a limit of 10 lines of width 145 (UpdateReport's arguments). If anything
    /// ends up in errors, the warnings frame becomes transparent; otherwise it is silver.
    /// </summary>
    private void SetOtherText(string text, ref string warnings, ref string errors, int lines, int width)
    {
        r9XX.WrapText(text, ref warnings, ref errors, lines, width);
        if (errors != string.Empty)
        {
            base.SetValue("WARNINGS", "FRAMEWRN", "BACKCOLOR", System.Drawing.Color.Transparent);
        }
        else
        {
            base.SetValue("WARNINGS", "FRAMEWRN", "BACKCOLOR", System.Drawing.Color.Silver);
        }
        base.SetValue("WARNINGS", "PCZOTHERTEXT", "VALUE", warnings);
        base.SetValue("ERRORS", "FRAMEERR", "VALUE", errors);
    }

    /// <summary>
    /// Each check is a separate if, not an else-if. An item whose name matches more than one test
    /// runs every matching action, and items that match nothing still lead to a redraw.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        // Language buttons share the "_Lang" lock id, and the item's name itself is stored as the
        // chosen language.
        if (item.LockID == "_Lang")
        {
            r9XX.XLang(kontrolaRidici, ReportID + "_Lang", item.Name);
        }
        if (item.Name == "ACTMD_DB_CS")
        {
            r9XX.XLang(kontrolaRidici, ReportID + "_Lang", string.Empty);
        }
        if (item.Name == "GROUP_SD" || item.Name == "FRM_ICO_NOGUID" || item.Name == "BTN_DATA_SD" || item.Name == "ITEM_INSPECTOR_INFO_SD" || item.Name == "ITEM_INSPECTOR_FROM_UL_SD" || item.Name == "ITEM_INSPECTOR_TO_UL_SD")
        {
            DoReportEvent("ShowFormSelectInspector", null);
        }
        if (item.Name == "BTN_INSPECTOR_FILLED" || item.Name == "BTN_INSPECTOR" || item.Name == "KON_INSPECTAS_ADR" || item.Name == "BTN_INSPECTOR_ADRESS" || item.Name == "CISLO_DR" || item.Name == "BTN_INSPECTOR_ARO" || item.Name == "KON_INSPECTAS_DOKLAD" || item.Name == "BTN_INSPECTOR_DOKLAD" || item.Name == "KON_INSPECTAS_DATE" || item.Name == "BTN_INSPECTOR_DATE")
        {
            DoReportEvent("ShowFormSelectInspectorAsByAdr", null);
        }
        // After the carrier form, the vehicle is marked for reload so the next UpdateReport picks
        // up the changes.
        if (item.Name == "GR_CARRIER" || item.Name == "BTN_CARRIER" || item.Name == "KON_CARRIER" || item.Name == "KON_CARRIAS_ADR" || item.Name == "KON_CARRIAS_ORG" || item.Name == "KON_CARRIAS_DOK")
        {
            DoReportEvent("ShowFormSelectCarrier", null);
            reloadCar = true;
        }
        // After the controller form, the trailer is marked for reload.
        if (item.Name == "PAGE_DRIVER" || item.Name == "BTN_DRIVER" || item.Name == "KON_CONTROLLAS_ADR" || item.Name == "KON_CONTROLLAS_ORG")
        {
            DoReportEvent("ShowFormSelectController", null);
            reloadTrailer = true;
        }
        if (item.Name == "CM_CASE")
        {
            DoReportEvent("ShowFormSelectTest", null);
        }
        if (item.Name == "BC_SELECT" || item.Name == "FMT_BEG_H" || item.Name == "FMT_BEG_VIC" || item.Name == "FMT_BEG_DATE")
        {
            DoReportEvent("ShowFormSelectTestInterval", null);
        }
        // These handlers edit per-user texts in the database and set reloadUser, so UpdateReport
        // reloads kontrolaUzivatel before drawing. PCZLANGTXT and the delete item both act on the
        // "CZEND" text.
        if (item.Name == "CZPRACTIME")
        {
            rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref reloadUser);
        }
        if (item.Name == "CZPRACBREAK")
        {
            rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref reloadUser);
        }
        if (item.Name == "CZAVAILTIME")
        {
            rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref reloadUser);
        }
        if (item.Name == "CZEXTRATIME")
        {
            rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref reloadUser);
        }
        if (item.Name == "PCZLANGTXT")
        {
            rXXX.XTextDB(info, kontrolaUzivatel, "CZEND", ref reloadUser);
        }
        if (item.Name == "SD_CISLO_DR_ITEM_DELETE")
        {
            r9XX.ItemDeleteDB(info, kontrolaUzivatel, "CZEND", ref reloadUser);
        }
        if (item.Name == "PCZDATAREMOVEDSTAND")
        {
            rXXX.XText(kontrolaRidici, item.Name);
        }
        if (item.Name == "PCZDATAREMOVEDVANCE")
        {
            rXXX.XText(kontrolaRidici, item.Name);
        }
        if (item.Name == "PCZDATAREMOVEDLIST")
        {
            rXXX.XText(kontrolaRidici, item.Name);
        }
        if (item.Name == "KON_CARRIAS_TEL")
        {
            r9XX.XNumericDB(info, vozidlo, item.Name, ref reloadCar);
        }
        // The not-listed date and the tariff flag exclude each other. Setting a date here clears
        // PCZDATATARIFF, and switching PCZDATATARIFF to "A" resets the date to DateTime.MinValue,
        // which counts as unset.
        if (item.Name == "PCZBEGIN_LIST" || item.Name == "PCZEND_LIST")
        {
            r9XX.XDate(kontrolaRidici, "PCZDATANOTLIST", "PCZDATANOTLIST_DODATEK");
            if (kontrolaRidici.Params.GetDateTime("PCZDATANOTLIST") != System.DateTime.MinValue)
            {
                kontrolaRidici.Params.SetString("PCZDATATARIFF", string.Empty);
            }
        }
        if (item.Name == "PCZDATATARIFF")
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
            if (kontrolaRidici.Params.GetString("PCZDATATARIFF") == "A")
            {
                kontrolaRidici.Params.SetDateTime("PCZDATANOTLIST", System.DateTime.MinValue);
            }
        }
        if (item.Name == "PCZOTHERTEXT")
        {
            rXXX.XText(kontrolaRidici, item.Name);
        }
        if (item.Name == "PCZBEGIN_ATTACHED")
        {
            rXXX.XText(kontrolaRidici, item.Name);
        }
        if (item.Name == "PCZEND_ATTACHED")
        {
            rXXX.XText(kontrolaRidici, item.Name);
        }
        if (item.Name == ReportKeys.ProtocolItem01())
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
        }
        if (item.Name == "PCZDATACORRECT")
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
        }
        if (item.Name == "PCZDATACORRECTAS")
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
        }
        if (item.Name == "PCZDATAOTHER")
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
        }
        // PCZDATACORRECTASON and PCZDATAOTHERON name each other as the companion key, and each
        // passes the other to XCheckOtherClear.
        if (item.Name == "PCZDATACORRECTASON")
        {
            r9XX.XCheckOtherClear(kontrolaRidici, item.Name, "PCZDATAOTHERON");
        }
        if (item.Name == ReportKeys.ProtocolItem02())
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
        }
        if (item.Name == ReportKeys.ProtocolItem03())
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
        }
        if (item.Name == "PCZDATAOTHERON")
        {
            r9XX.XCheckOtherClear(kontrolaRidici, item.Name, "PCZDATACORRECTASON");
        }
        // Domestic and international act as a pair. Turning one on turns the other off, and
        // turning one off leaves the other unchanged. Example: both off, click domestic, and
        // domestic turns on; click international, and international turns on while domestic turns
        // off. Goods and passengers follow the same rule.
        if (item.Name == ReportKeys.DomesticItem())
        {
            if (kontrola.FIR_VNITROSTATNI == ReportKeys.FlagOn())
            {
                kontrola.FIR_VNITROSTATNI = ReportKeys.FlagOff();
            }
            else
            {
                kontrola.FIR_VNITROSTATNI = ReportKeys.FlagOn();
                kontrola.FIR_MEZINARODNI = ReportKeys.FlagOff();
            }
        }
        if (item.Name == ReportKeys.InternationalItem())
        {
            if (kontrola.FIR_MEZINARODNI == ReportKeys.FlagOn())
            {
                kontrola.FIR_MEZINARODNI = ReportKeys.FlagOff();
            }
            else
            {
                kontrola.FIR_MEZINARODNI = ReportKeys.FlagOn();
                kontrola.FIR_VNITROSTATNI = ReportKeys.FlagOff();
            }
        }
        if (item.Name == ReportKeys.GoodsItem())
        {
            if (kontrola.FIR_ZBOZI == ReportKeys.FlagOn())
            {
                kontrola.FIR_ZBOZI = ReportKeys.FlagOff();
            }
            else
            {
                kontrola.FIR_ZBOZI = ReportKeys.FlagOn();
                kontrola.FIR_OSOBY = ReportKeys.FlagOff();
            }
        }
        if (item.Name == ReportKeys.PassengersItem())
        {
            if (kontrola.FIR_OSOBY == ReportKeys.FlagOn())
            {
                kontrola.FIR_OSOBY = ReportKeys.FlagOff();
            }
            else
            {
                kontrola.FIR_OSOBY = ReportKeys.FlagOn();
                kontrola.FIR_ZBOZI = ReportKeys.FlagOff();
            }
        }
        // The three company options each pass the other two as the companion keys, the same
        // pattern as the two PCZDATA...ON items above.
        if (item.Name == ReportKeys.CompanyOption1())
        {
            r9XX.XCheckOtherClear(kontrola, item.Name, new string[]{ReportKeys.CompanyOption2(), ReportKeys.CompanyOption3()});
        }
        if (item.Name == ReportKeys.CompanyOption2())
        {
            r9XX.XCheckOtherClear(kontrola, item.Name, new string[]{ReportKeys.CompanyOption1(), ReportKeys.CompanyOption3()});
        }
        if (item.Name == ReportKeys.CompanyOption3())
        {
            r9XX.XCheckOtherClear(kontrola, item.Name, new string[]{ReportKeys.CompanyOption1(), ReportKeys.CompanyOption2()});
        }
        if (item.Name == ReportKeys.ProtocolItem04())
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
        }
        string[] firstErrorChecks = new string[]{"PCZEND", "PCZPRACTIME", "PCZPRACBREAK", "PCZAVAILTIME", "PCZEXTRATIME", "PCZATSTART", "PCZATEND", "PCZRIDBEGIN"};
        // Array.IndexOf returns -1 when the name is not in the list, so only listed items reach
        // XCheckErr. Together with secondErrorChecks, this list holds the 13 keys that
        // UpdateReport writes.
        if (System.Array.IndexOf(firstErrorChecks, item.Name) >= 0)
        {
            r9XX.XCheckErr(kontrolaRidici, item.Name);
        }
        string[] firstChecks = new string[]
        {
            ReportKeys.ProtocolItem05(), ReportKeys.ProtocolItem06(), ReportKeys.ProtocolItem07(), ReportKeys.ProtocolItem08(),
            ReportKeys.ProtocolItem09(), ReportKeys.ProtocolItem10(), ReportKeys.ProtocolItem11(), ReportKeys.ProtocolItem12(),
            ReportKeys.ProtocolItem13(), ReportKeys.ProtocolItem14(), ReportKeys.ProtocolItem15(), ReportKeys.ProtocolItem16(),
            ReportKeys.ProtocolItem17(), ReportKeys.ProtocolItem18(), ReportKeys.ProtocolItem19(), ReportKeys.ProtocolItem20(),
            ReportKeys.ProtocolItem21(),
        };
        if (System.Array.IndexOf(firstChecks, item.Name) >= 0)
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
        }
        string[] secondErrorChecks = new string[]{"PCZRIDEND", "PCZBREAK", "PCZADDWORK", "PCZOTHER", ReportKeys.ErrorCheckItem13()};
        if (System.Array.IndexOf(secondErrorChecks, item.Name) >= 0)
        {
            r9XX.XCheckErr(kontrolaRidici, item.Name);
        }
        string[] secondChecks = new string[]
        {
            ReportKeys.ProtocolItem22(), ReportKeys.ProtocolItem23(), ReportKeys.ProtocolItem24(), ReportKeys.ProtocolItem25(),
            ReportKeys.ProtocolItem26(), ReportKeys.ProtocolItem27(), ReportKeys.ProtocolItem28(), ReportKeys.ProtocolItem29(),
            ReportKeys.ProtocolItem30(), ReportKeys.ProtocolItem31(), ReportKeys.ProtocolItem32(), ReportKeys.ProtocolItem33(),
            ReportKeys.ProtocolItem34(), ReportKeys.ProtocolItem35(), ReportKeys.ProtocolItem36(), ReportKeys.ProtocolItem37(),
            ReportKeys.ProtocolItem38(), ReportKeys.ProtocolItem39(), ReportKeys.ProtocolItem40(), ReportKeys.ProtocolItem41(),
            ReportKeys.ProtocolItem42(), ReportKeys.ProtocolItem43(), ReportKeys.ProtocolItem44(), ReportKeys.ProtocolItem45(),
            ReportKeys.ProtocolItem46(), ReportKeys.ProtocolItem47(), ReportKeys.ProtocolItem48(), ReportKeys.ProtocolItem49(),
            ReportKeys.ProtocolItem50(), ReportKeys.ProtocolItem51(), ReportKeys.ProtocolItem52(), ReportKeys.ProtocolItem53(),
            ReportKeys.ProtocolItem54(), ReportKeys.ProtocolItem55(), ReportKeys.ProtocolItem56(), ReportKeys.ProtocolItem57(),
            ReportKeys.ProtocolItem58(), ReportKeys.ProtocolItem59(),
        };
        if (System.Array.IndexOf(secondChecks, item.Name) >= 0)
        {
            rXXX.XCheck(kontrolaRidici, item.Name);
        }
        if (item.Name == ReportKeys.HelpItem1())
        {
            rXXX.XHelp(ReportKeys.HelpTopic1(), ref skipUpdate);
        }
        if (item.Name == ReportKeys.HelpItem2())
        {
            rXXX.XHelp(ReportKeys.HelpTopic2(), ref skipUpdate);
        }
        if (item.Name == ReportKeys.HelpItem3())
        {
            rXXX.XHelp(ReportKeys.HelpTopic3(), ref skipUpdate);
        }
        // HelpItem4 opens the same topic as HelpItem3, and items 6 to 8 share one topic.
        if (item.Name == ReportKeys.HelpItem4())
        {
            rXXX.XHelp(ReportKeys.HelpTopic3(), ref skipUpdate);
        }
        if (item.Name == ReportKeys.HelpItem5())
        {
            rXXX.XHelp(ReportKeys.HelpTopic4(), ref skipUpdate);
        }
        if (item.Name == ReportKeys.HelpItem6() || item.Name == ReportKeys.HelpItem7() || item.Name == ReportKeys.HelpItem8())
        {
            rXXX.XHelp(ReportKeys.HelpTopic5(), ref skipUpdate);
        }
        // A help call can set skipUpdate so that no redraw happens on this click. The flag is
        // cleared afterwards, so the next click redraws as usual.
        if (!skipUpdate)
        {
            UpdateReport();
            return;
        }
        skipUpdate = false;
    }
}
