/*
 * Builds a fillable report for one driver check: it loads the check, the driver record, the user
 * who writes the report, a vehicle, a trailer and up to five stored images, then lays out header,
 * driver, vehicle, several further blocks and signature in a fixed order. MakeReport loads
 * everything once and then calls UpdateReport, which rebuilds the whole document from the fields.
 * ActiveItemClicked edits data through the r9XX and rXXX helpers and sets change flags. It then
 * calls UpdateReport again, which reloads only what the flags or changed ids ask for.
 */
namespace lornerex.Welmerio.Reports;

using System;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

/// <summary>
/// 969OZNBESIPV - OZNAMENI O SPACHANI PRESTUPKU
/// </summary>
public class r969OZNBESIPV : milaBexReport
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public r969OZNBESIPV()
    {
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="lng">Language.</param>
    public r969OZNBESIPV(lornerex.App.bbLng lng)
    {
        // Only this constructor loads the template at once; lng is not used. The parameterless
        // constructor leaves Template unset until MakeReport calls InitializeComponent.
        InitializeComponent();
    }

    /// <summary>
    /// Loads the layout from an embedded resource and localizes it against this report type.
    /// MakeReport calls it again before each build, so every MakeReport starts from a freshly
    /// loaded template.
    /// </summary>
    private void InitializeComponent()
    {
        // Template
        Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::춧.췇.췓춡());

        // Localize
        Template.Localize(GetType(), null!);
    }

    /// <summary>
    /// ReportID.
    /// </summary>
    public override string ReportID => a.bm.춝춑();

    /// <summary>
    /// ReportName.
    /// </summary>
    public override string ReportName => REPLNG.str929oznameniprestupku;

    /// <summary>
    /// ReportDescription.
    /// </summary>
    public override string ReportDescription => a.bm.춝춞();

    /// <summary>
    /// ReportGroup.
    /// </summary>
    public override milaBexReportGroupInfo ReportGroup => new grpExpired();

    /// <summary>
    /// WorkGroups.
    /// </summary>
    public override string[] WorkGroups => [a.bm.췉춰()];

    /// <summary>
    /// ReportIcon.
    /// </summary>
    public override System.Drawing.Image ReportIcon => global::춧.춌.춆();

    /// <summary>
    /// LanguageEnabledCode.
    /// </summary>
    protected override bool LanguageEnabledCode(string language)
    {
        // Exactly one language code enables this report; every other code returns false.
        return (language == a.bm.췳춟());
    }

    /// <summary>
    /// RequiredParams.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams => [milaBexReportParams.ReportParamType.AppInfo,
                                                                              milaBexReportParams.ReportParamType.Kontrola,
                                                                              milaBexReportParams.ReportParamType.KontrolaRidici];

    /// <summary>
    /// MakeReport.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        // 1: LoadParams
        kontrola = reportparams.Kontrola;
        // These three fields must be set before anything below, because the loads and UpdateReport
        // read them.
        appInfo = reportparams.Info;
        kontrolaRidici = reportparams.KontrolaRidici;
        // One commander serves all four loads and is disposed when the using block ends.
        using (lornerex.DBII.bbDBCommander cmd = appInfo.Database.CreateCommander())
        {
            user = r9XX.LoadUser(cmd, kontrola);
            // The driver is loaded only while ridic is still null, so a repeated MakeReport keeps
            // the earlier driver; UpdateReport reloads it only when reloadRidic is set.
            if (ridic == null)
            {
                ridic = lornerex.Welmerio.Objects.bbRIDIC.LoadByID(cmd, kontrolaRidici.ID_RIDICI);
            }
            // LoadCar and LoadTrailer take the last ids by ref, so they can record which vehicle
            // and trailer they loaded. UpdateReport later compares those ids with ID_KVOZIDLO and
            // ID_KPRIVES.
            vehicle = r9XX.LoadCar(cmd, kontrolaRidici, ref lastVehicleId);
            trailer = r9XX.LoadTrailer(cmd, kontrolaRidici, ref lastTrailerId);
        }

        // 2: FirstInit
        if (kontrolaRidici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
        {
            r9XX.FirstInit(appInfo, kontrola, user,
                [a.bm.췱축(), a.bm.췱췔(), a.bm.췱춽(), a.bm.췱췭()],
                [a.bm.췱춶(), a.bm.췱춣(), a.bm.췱춤(), a.bm.췱춆()], ref userChanged, ref imagesChanged);
            kontrolaRidici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());

            // A date still at DateTime.MinValue counts as unset and is filled from the check time
            // CAS in local time; a date already entered is kept.
            if (kontrolaRidici.Params.GetDateTime(a.bm.췉췤()) == DateTime.MinValue)
            {
                kontrolaRidici.Params.SetDateTime(a.bm.췉췤(), kontrola.CAS.ToLocalTime());
            }
        }

        // 3: LOAD IMG
        blobImage1 = r9XX.GetImageBlob(user, a.bm.췱춶(), ref imagesChanged);
        blobImage2 = r9XX.GetImageBlob(user, a.bm.췱춣(), ref imagesChanged);
        blobImage3 = r9XX.GetImageBlob(user, a.bm.췱춤(), ref imagesChanged);
        blobImage4 = r9XX.GetImageBlob(user, a.bm.췱춆(), ref imagesChanged);
        blobImage5 = r9XX.GetImageBlob(user, a.bm.췉췗(), ref imagesChanged);

        // 4: UpdateReport
        InitializeComponent();
        // UpdateReport clears the pages and adds every block again, so it can be called after any
        // edit without duplicating content.
        UpdateReport();
    }

    /// <summary>
    /// Update report item's values.
    /// </summary>
    public void UpdateReport()
    {
        // ==============================================================================================
        // 1: UpdateParams if reloadRidic
        // ==============================================================================================
        if (reloadRidic)
        {
            // reloadRidic is set by a click on a driver-table item, so the next rebuild shows the
            // driver data as it is now stored.
            using (lornerex.DBII.bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                ridic = bbRIDIC.LoadByID(cmd, kontrolaRidici.ID_RIDICI);
            }
        }

        // ##############################################################################################
        // 2: Update ALL CHANGED PARAMS
        // ##############################################################################################
        // KONTROLAUZIVATEL
        if (userChanged)
        {
            // UpdateUser receives user and userChanged by ref, so it can replace the user object
            // and clear the flag.
            r9XX.UpdateUser(appInfo, ref user, ref userChanged);
        }

        // LogoImage
        if (imagesChanged)
        {
            blobImage1 = r9XX.GetImageBlob(user, a.bm.췱춶(), ref imagesChanged);
            blobImage2 = r9XX.GetImageBlob(user, a.bm.췱춣(), ref imagesChanged);
            blobImage3 = r9XX.GetImageBlob(user, a.bm.췱춤(), ref imagesChanged);
            blobImage4 = r9XX.GetImageBlob(user, a.bm.췱춆(), ref imagesChanged);
            blobImage5 = r9XX.GetImageBlob(user, a.bm.췉췗(), ref imagesChanged);
        }

        // KONTROLAVOZIDLA
        if (lastVehicleId != kontrolaRidici.ID_KVOZIDLO)
        {
            // Two separate cases call UpdateCar, and both can run in one pass. The first runs when
            // the record now points to a vehicle id other than lastVehicleId, for example 0 after
            // an empty load and 12 after a vehicle is picked. The second runs when a click set
            // vehicleChanged and a vehicle exists.
            r9XX.UpdateCar(appInfo, kontrolaRidici, ref vehicle, ref lastVehicleId, ref vehicleChanged);
        }

        if (vehicleChanged && vehicle != null)
        {
            r9XX.UpdateCar(appInfo, kontrolaRidici, ref vehicle, ref lastVehicleId, ref vehicleChanged);
        }

        // KONTROLAPRIVEST
        if (lastTrailerId != kontrolaRidici.ID_KPRIVES)
        {
            // The trailer follows the same two cases as the vehicle, driven by ID_KPRIVES,
            // lastTrailerId and trailerChanged.
            r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref lastTrailerId, ref trailerChanged);
        }

        if (trailerChanged && trailer != null)
        {
            r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref lastTrailerId, ref trailerChanged);
        }

        // ==============================================================================================
        // Clear doc
        // ==============================================================================================
        Pages.ClearDocument();

        // ==============================================================================================
        // 3: Header
        // ==============================================================================================
        AddBlock(a.bm.춺춹());
        // Each block is added before the helpers that fill its items run, in the page order
        // header, driver, vehicle, the next three blocks and signature.
        UpdateHeader();

        // ==============================================================================================
        // 4: Driver
        // ==============================================================================================
        AddBlock(a.bm.췎춞());
        UpdateDriver();
        UpdateDriverTable();
        // The street, city and postcode fields of the check are combined into a single item.
        r9XX.SetValue(this, a.bm.춲췬(), [kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC]);

        // KONTROLAVOZIDLA
        UpdateVehicle();

        AddBlock(a.bm.췝춉());

        // The value is written only when the parameter holds text, so an empty parameter leaves
        // the template's own text in place.
        if (kontrolaRidici.Params.GetString(a.bm.췏춗()) != string.Empty)
        {
            SetValue(a.bm.췏춗(), a.bm.췥(), kontrolaRidici.Params.GetString(a.bm.췏춗()));
        }

        AddBlock(a.bm.췖췬());
        r9XX.SetValue(this, kontrolaRidici, [a.bm.췏췙()]);
        // CISLO_RP is written here and also by UpdateDriverTable into a different item.
        r9XX.SetValueTable(this, a.bm.췻춳(), kontrolaRidici.CISLO_RP);

        AddBlock(a.bm.춺춣());
        UpdateSignature(); // PODPIS ODPOVEDNE OSOBY
    }

    /// <summary>
    /// Writes three of the user's text fields. For each of the first three images it sets a boolean
    /// on a paired item, true only when the image was loaded.
    /// </summary>
    private void UpdateHeader()
    {
        r9XX.SetValue(this, user, [a.bm.췱축(), a.bm.췱췔(), a.bm.췱춽()]);

        if (blobImage1 == null)
        {
            SetValue(a.bm.췟츂(), a.bm.췊(), false);
        }
        else
        {
            SetValue(a.bm.췟츂(), a.bm.췊(), true);
        }

        if (blobImage2 == null)
        {
            SetValue(a.bm.췟췒(), a.bm.췊(), false);
        }
        else
        {
            SetValue(a.bm.췟췒(), a.bm.췊(), true);
        }

        if (blobImage3 == null)
        {
            SetValue(a.bm.췟춊(), a.bm.췊(), false);
        }
        else
        {
            SetValue(a.bm.췟춊(), a.bm.췊(), true);
        }
    }

    /// <summary>
    /// Fills the driver section from the check and the driver-check record. It sets one item to one
    /// of two fixed texts, chosen by a combo parameter.
    /// </summary>
    private void UpdateDriver()
    {
        SetValue(a.bm.췗췁(), a.bm.췥(), kontrola.CJ);

        r9XX.SetValueDateTime(this, kontrolaRidici, a.bm.췉췤());

        kontrolaRidici.Params.GetDateTime(a.bm.췉췤());

        if (kontrolaRidici.Params.GetString(a.bm.춫췭()) != string.Empty)
        {
            r9XX.SetValue(this, kontrolaRidici, a.bm.춫췭());

            // The combo parameter chooses the text: a match with one stored value gives the first
            // text, and any other non-empty value gives the second.
            if (kontrolaRidici.Params.GetString(a.bm.춫췭()) == a.bm.춫츄())
            {
                SetValue(a.bm.췉춭(), a.bm.췥(), a.bm.췮췴());
            }
            else
            {
                SetValue(a.bm.췉춭(), a.bm.췥(), a.bm.췮췫());
            }
        }

        r9XX.SetValue(this, kontrolaRidici, [a.bm.췏츃(), a.bm.췻춫()]);

        r9XX.SetValue(this, kontrolaRidici, [
            a.bm.췏췃(), a.bm.췏췦(), a.bm.춽춻(), a.bm.췻췇(), a.bm.췻춴(), a.bm.췏춢(), a.bm.췏췣(), a.bm.췏춪()]);

        // As in UpdateReport, an empty parameter leaves the item untouched.
        if (kontrolaRidici.Params.GetString(a.bm.췏취()) != string.Empty)
        {
            SetValue(a.bm.췏취(), a.bm.췥(), kontrolaRidici.Params.GetString(a.bm.췏취()));
        }

        r9XX.SetValueDateTime(this, kontrolaRidici, a.bm.췏춍());

        try
        {
            // When ridic is null, the null-forgiving dereference throws at run time. The catch
            // then deactivates the item, as it does for any exception from SetValueTable.
            r9XX.SetValueTable(this, a.bm.춽춻(), ridic!.RODNECISLO);
        }
        catch
        {
            r9XX.SetValueDeActive(this, a.bm.춽춻());
        }
    }

    /// <summary>
    /// Fills the driver table from the driver-check record. ActiveItemClicked lists the same item
    /// names as the ones that trigger a driver reload.
    /// </summary>
    private void UpdateDriverTable()
    {
        r9XX.SetValueTable(this, a.bm.췻츅(), kontrolaRidici.JMENO);
        SetValue(a.bm.췻춌(), a.bm.췥(), kontrolaRidici.PRIJMENI);
        r9XX.SetValueTable(this, a.bm.췰췵(), Fmt.NearStartOfTheDay(kontrolaRidici.DATNAROZ));

        r9XX.SetValueTable(this, a.bm.췆춪(), [kontrolaRidici.ULICE, kontrolaRidici.MESTO, kontrolaRidici.PSC]);

        r9XX.SetValueTable(this, a.bm.췆췲(), kontrolaRidici.TELEFON);
        // Both the identity-card and passport numbers are passed in that order, and the helper
        // writes the first one that is not null.
        r9XX.SetValueTableFirstNotNull(this, a.bm.췻췥(), [kontrolaRidici.CISLO_OP, kontrolaRidici.CISLOPASU]);
        r9XX.SetValueTable(this, a.bm.췻춺(), kontrolaRidici.CISLO_RP);
    }

    private void UpdateVehicle()
    {
        // With no vehicle loaded, the item is explicitly emptied, so a vehicle shown in an earlier
        // build does not remain.
        if (vehicle != null)
        {
            r9XX.SetValueTable(this, a.bm.췻췖(), [vehicle.DRUH, vehicle.SPZ]);
        }
        else
        {
            r9XX.SetValueEmpty(this, [a.bm.췻췖()]);
        }
    }

    /// <summary>
    /// Writes the fourth user text field and sets the booleans for the items paired with images
    /// four and five, the same way UpdateHeader does for the first three.
    /// </summary>
    private void UpdateSignature()
    {
        r9XX.SetValue(this, user, a.bm.췱췭());

        if (blobImage4 == null)
        {
            SetValue(a.bm.췉춍(), a.bm.췊(), false);
        }
        else
        {
            SetValue(a.bm.췉춍(), a.bm.췊(), true);
        }

        if (blobImage5 == null)
        {
            SetValue(a.bm.췉췣(), a.bm.췊(), false);
        }
        else
        {
            SetValue(a.bm.췉췣(), a.bm.췊(), true);
        }
    }

    /// <summary>
    /// GetImage.
    /// </summary>
    public override System.Drawing.Image GetImage(string name)
    {
        // The names are the same five image keys used to load the images, so each template image
        // item gets its blob. An unknown name returns null.
        if (name == a.bm.췱춶()) return blobImage1!;
        if (name == a.bm.췱춣()) return blobImage2!;
        if (name == a.bm.췱춤()) return blobImage3!;
        if (name == a.bm.췱춆()) return blobImage4!;
        if (name == a.bm.췉췗()) return blobImage5!;
        return null!;
    }

    /// <summary>
    /// Handles double click and similar events on report items.
    /// </summary>
    /// <param name="item">Report item object.</param>
    /// <param name="userParams">The optional custom data that you specified when the double click event was fired.</param>
    public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
    {
        // These are the driver-table items and the item filled from ridic in UpdateDriver. A click
        // raises a report event and marks the driver for reload on the next rebuild.
        if (item.Name == a.bm.췻츅() || item.Name == a.bm.췻춌() || item.Name == a.bm.췰췵() || item.Name == a.bm.췆춪() || item.Name == a.bm.췻췥() || item.Name == a.bm.췻춺() || item.Name == a.bm.춽춻())
        {
            DoReportEvent(a.bm.춯췐(), null!);
            reloadRidic = true;
        }

        // Vehicle items raise their event and set vehicleChanged, which makes UpdateReport call
        // UpdateCar.
        if (item.Name == a.bm.췆취() || item.Name == a.bm.췻췖())
        {
            DoReportEvent(a.bm.춤췸(), null!);
            vehicleChanged = true;
        }

        if (item.Name == a.bm.췆춬() || item.Name == a.bm.췻췰())
        {
            DoReportEvent(a.bm.춯춿(), null!);
            trailerChanged = true;
        }

        if (item.Name == a.bm.췆췙())
        {
            DoReportEvent(a.bm.춯춋(), null!);
        }

        if (item.Name == a.bm.춫췭())
        {
            // Edits the same combo parameter that UpdateDriver uses to choose between its two
            // fixed texts.
            r9XX.XCombo(kontrolaRidici, item.Name);
        }

        // Each image key has its own ref field, so the helper can store the new image straight
        // into the matching blobImage field and set both change flags.
        if (item.Name == a.bm.췱춶()) r9XX.XFileDB(appInfo, user, item.Name, ref blobImage1, ref userChanged, ref imagesChanged);
        if (item.Name == a.bm.췱춣()) r9XX.XFileDB(appInfo, user, item.Name, ref blobImage2, ref userChanged, ref imagesChanged);
        if (item.Name == a.bm.췱춤()) r9XX.XFileDB(appInfo, user, item.Name, ref blobImage3, ref userChanged, ref imagesChanged);
        if (item.Name == a.bm.췱춆()) r9XX.XFileDB(appInfo, user, item.Name, ref blobImage4, ref userChanged, ref imagesChanged);
        if (item.Name == a.bm.췉췗()) r9XX.XFileDB(appInfo, user, item.Name, ref blobImage5, ref userChanged, ref imagesChanged);

        // Delete clicks arrive on the paired items that UpdateHeader and UpdateSignature toggle.
        // Each is mapped back to its image key, for example the first toggle item to the first
        // image key.
        if (item.Name == a.bm.췟츂()) r9XX.XFileDel(appInfo, user, a.bm.췱춶(), ref imagesChanged, ref userChanged);
        if (item.Name == a.bm.췟췒()) r9XX.XFileDel(appInfo, user, a.bm.췱춣(), ref imagesChanged, ref userChanged);
        if (item.Name == a.bm.췟춊()) r9XX.XFileDel(appInfo, user, a.bm.췱춤(), ref imagesChanged, ref userChanged);
        if (item.Name == a.bm.췉춍()) r9XX.XFileDel(appInfo, user, a.bm.췱춆(), ref imagesChanged, ref userChanged);
        if (item.Name == a.bm.췉췣()) r9XX.XFileDel(appInfo, user, a.bm.췉췗(), ref imagesChanged, ref userChanged);

        // Edits to the four user text fields set userChanged, so the next rebuild runs UpdateUser.
        if (item.Name == a.bm.췱축()) rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
        if (item.Name == a.bm.췱췔()) rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
        if (item.Name == a.bm.췱춽()) rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
        if (item.Name == a.bm.췱췭()) rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);

        // KONTROLARIDICI
        if (item.Name == a.bm.췏츃()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췻춫()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췉췤()) r9XX.XDate(kontrolaRidici, item.Name);

        if (item.Name == a.bm.췏췃()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췻췇()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏췦()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏춪()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췻춴()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏춢()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏춍()) r9XX.XDate(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏췣()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏취()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏춗()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏췙()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.췏춸()) rXXX.XText(kontrolaRidici, item.Name);
        if (item.Name == a.bm.춫췗()) r9XX.XCombo(kontrolaRidici, item.Name);

        // XHelp may set helpShown through its ref argument.
        if (item.Name == a.bm.췰춬()) rXXX.XHelp(a.bm.췥췉(), ref helpShown);

        // After help is shown the rebuild is skipped once and the flag is cleared, so the next
        // click rebuilds again.
        if (!helpShown)
        {
            UpdateReport();
        }
        else
        {
            helpShown = false;
        }
    }

    //#########################################################################################
    #region MemberVariables

    private bbDBAppInfo appInfo = null!;
    /// <summary>
    /// The check, the driver-check record and appInfo are set by MakeReport; nothing in the class
    /// assigns them before that call.
    /// </summary>
    private bbKONTROLA kontrola = null!;
    private bbKONTROLARIDICI kontrolaRidici = null!;
    /// <summary>
    /// Nullable because it is loaded on demand and may remain null, which UpdateDriver handles with
    /// its catch.
    /// </summary>
    private bbRIDIC? ridic = null;

    /// <summary>
    /// Set by driver-table clicks and read by UpdateReport.
    /// </summary>
    private bool reloadRidic = false;

    // AUTO
    private bbKONTROLAVOZIDLA? vehicle = null;

    // PREVES
    private bbKONTROLAVOZIDLA? trailer = null;

    // UZIVATEL, komu napsan report
    private bbKONTROLAUZIVATEL user = null!;

    // blob images
    private System.Drawing.Image? blobImage1 = null;
    /// <summary>
    /// Each field matches one image key, in the order used by MakeReport, UpdateReport, GetImage
    /// and ActiveItemClicked.
    /// </summary>
    private System.Drawing.Image? blobImage2 = null;
    private System.Drawing.Image? blobImage3 = null;
    private System.Drawing.Image? blobImage4 = null;
    private System.Drawing.Image? blobImage5 = null;

    /// <summary>
    /// Set through ref arguments by the image helpers; when true, UpdateReport loads all five
    /// images again.
    /// </summary>
    private bool imagesChanged = false;
    /// <summary>
    /// Lets one click skip the rebuild that ActiveItemClicked would otherwise run.
    /// </summary>
    private bool helpShown = false;

    // bool
    private bool vehicleChanged = false;
    /// <summary>
    /// Both flags are set by clicks and are passed by ref to UpdateCar and UpdateTrailer.
    /// </summary>
    private bool trailerChanged = false;
    /// <summary>
    /// Set by FirstInit and the user edit helpers; UpdateReport passes it to UpdateUser by ref.
    /// </summary>
    private bool userChanged = false;

    // id last value
    private long lastVehicleId = 0;
    /// <summary>
    /// Both ids start at 0 and are updated by ref in the load and update calls; a mismatch with the
    /// record's current id makes UpdateReport refresh the vehicle or trailer.
    /// </summary>
    private long lastTrailerId = 0;

    #endregion
}
