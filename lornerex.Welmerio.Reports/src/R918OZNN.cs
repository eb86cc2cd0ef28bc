/*
 * Builds an interactive report for a driver check record (KontrolaRidici) and its driver data. It
 * lists the messages found by rXXX norm evaluation, followed by user messages, and shows name and
 * signature images stored on the user record. MakeReport loads the user, car and trailer records,
 * seeds values once for each driver check, caches five images and then renders. UpdateReport first
 * reloads the user, the images, the car and the trailer when a flag was set or a stored ID no
 * longer matches the check, and then clears and rebuilds every block. ActiveItemClicked edits
 * parameters, files, texts and dates, sets those flags, and rebuilds the document unless a help
 * view was opened.
 */
using System;
using System.Drawing;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using luw = a.bm;

namespace lornerex.Welmerio.Reports;

/// <summary>
/// Report page for a driver check. It keeps the loaded records, the cached images and the change
/// flags in fields between clicks, and UpdateReport uses them to decide what to reload.
/// </summary>
public class r918OZNN : milaBexReport
{
    #region   ReportParams

    private bbDBAppInfo              Info;
    private bbKONTROLA               Kontrola;
    /// <summary>
    /// Set by rXXX.XHelp. ActiveItemClicked then skips the rebuild once and resets it.
    /// </summary>
    private bool                     helpShown;
    private bbKONTROLARIDICI         KontrolaRidici;
    private bbKONTROLAVOZIDLA        KontrolaVozidlo;
    private bbKONTROLAVOZIDLA        KontrolaVozidloPrives;
    /// <summary>
    /// A placeholder until MakeReport replaces it with the driver data from the params.
    /// </summary>
    private bbDataIVRidic            DataRidic = new();
    private bbKONTROLAUZIVATEL       user;
    private milaBexReportParams      Parameters;

    #endregion

    /// <summary>
    /// Record IDs written by r9XX.LoadCar and r9XX.LoadTrailer through ref. UpdateReport compares
    /// them with the check's ID_KVOZIDLO and ID_KPRIVES to detect when a different record is
    /// linked.
    /// </summary>
    private long              car;
    private long              trailer;
    /// <summary>
    /// Set by clicks on the car and trailer items, so the next UpdateReport reloads the matching
    /// record.
    /// </summary>
    private bool              carmodified;
    private bool              trailermodified;
    private bool              usermodified;
    /// <summary>
    /// Filled through ref by rXXX.PrepareNorms on each UpdateReport. A null norm with several
    /// entries in norms makes the report show a combined description of all norms.
    /// </summary>
    private AetrResult        norm = null;
    private AetrResults       norms = new();
    /// <summary>
    /// Cached images served by GetImage. A null image sets the boolean attribute of its matching
    /// item to false.
    /// </summary>
    private Image             jmeno1;
    private Image             jmeno2;
    private Image             jmeno3;
    private Image             podpis1;
    private Image             podpis2;
    /// <summary>
    /// When true, UpdateReport reads all five images again, not only the one that changed.
    /// </summary>
    private bool              imagesmodified = false;

    public r918OZNN() { }

    public r918OZNN(lornerex.App.bbLng lng) : this()
    {
        LoadTemplate();
    }

    private void LoadTemplate()
    {
        Template = bbReportItemDocument.LoadFromResource(Resource.e918_STK_oznameniNN);
        Template.Localize(GetType());
    }

    #region   Implementace tag.Report

    public override string ReportID => luw.췑췴();
    public override string ReportName => (string)REPLNG.strpostoupenioznameni;
    public override string ReportDescription => luw.췧춚();

    public override milaBexReportGroupInfo ReportGroup => new grpExpired();

    /// <summary>
    /// This report belongs to exactly one work group.
    /// </summary>
    public override string[] WorkGroups => [luw.췉춰()];

    protected override bool LanguageEnabledCode(string language) => language == luw.췳춟();

    public override Image ReportIcon => Resource.bbStkF;

    public override milaBexReportParams.ReportParamType[] RequiredParams =>
        [
            milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic
        ];

    /// <summary>
    /// Stores the params, then uses one commander to load the user, car and trailer. Seeding and
    /// image loading run after the commander is disposed, and the document is rendered last.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        Info = reportparams.Info;
        Kontrola = reportparams.Kontrola;
        KontrolaRidici = reportparams.KontrolaRidici;
        DataRidic = reportparams.DataDriver;
        Parameters = reportparams;
        using (var conn = Info.Database.CreateCommander())
        {
            user = r9XX.LoadUser(conn, Kontrola);
            KontrolaVozidlo = r9XX.LoadCar(conn, KontrolaRidici, ref car);
            KontrolaVozidloPrives = r9XX.LoadTrailer(conn, KontrolaRidici, ref trailer);
        }

        // první inicializace
        if (KontrolaRidici.Params.GetString(ReportID + luw.춲췦()) == string.Empty)
        {
            // The marker key is ReportID plus a suffix, stored on the driver check, so this report
            // seeds each driver check once. FirstInit receives six text keys and four image keys.
            // FirstInitText receives one text key for the driver check.
            r9XX.FirstInit(Info, Kontrola, user, [luw.췱축(), luw.췱췔(), luw.췱춽(), luw.췱췭(), luw.췗춨(), luw.췗춈()], [luw.췱춶(), luw.췱춣(), luw.췱춤(), luw.췱춆()], ref usermodified, ref imagesmodified);
            r9XX.FirstInitText(Info, Kontrola, KontrolaRidici, [luw.췗췲()]);
            KontrolaRidici.Params.SetString(ReportID + luw.춲췦(), luw.춐());
        }
        // The images are read after seeding, so values that FirstInit placed on the user record
        // are picked up. The fifth image key is not in the seeded image list.
        jmeno1 = r9XX.GetImageBlob(user, luw.췱춶(), ref imagesmodified);
        jmeno2 = r9XX.GetImageBlob(user, luw.췱춣(), ref imagesmodified);
        jmeno3 = r9XX.GetImageBlob(user, luw.췱춤(), ref imagesmodified);
        podpis1 = r9XX.GetImageBlob(user, luw.췱춆(), ref imagesmodified);
        podpis2 = r9XX.GetImageBlob(user, luw.췉췗(), ref imagesmodified);
        LoadTemplate();

        UpdateReport();
    }

    public void UpdateReport()
    {
        rXXX.TestExpiredGroup(this);

        #region   Uživatel ze sdílené databáze

        // Reloads the user record after a text or file edit changed it, before the images below
        // are read from it.
        if (usermodified)
        {
            r9XX.UpdateUser(Info, ref user, ref usermodified);
        }

        if (imagesmodified)
        {
            jmeno1 = r9XX.GetImageBlob(user, luw.췱춶(), ref imagesmodified);
            jmeno2 = r9XX.GetImageBlob(user, luw.췱춣(), ref imagesmodified);
            jmeno3 = r9XX.GetImageBlob(user, luw.췱춤(), ref imagesmodified);
            podpis1 = r9XX.GetImageBlob(user, luw.췱춆(), ref imagesmodified);
            podpis2 = r9XX.GetImageBlob(user, luw.췉췗(), ref imagesmodified);
        }

        #endregion
        #region   Vozidlo asoc. v aktuální kontrole ze sdílené databáze

        // A mismatch means the check now links a different car, so the record and the stored ID
        // are reloaded.
        if (car != KontrolaRidici.ID_KVOZIDLO)
        {
            r9XX.UpdateCar(Info, KontrolaRidici, ref KontrolaVozidlo, ref car, ref carmodified);
        }

        // After a click on the car item, UpdateCar runs again, but only while a car record is
        // loaded.
        if (carmodified)
        {
            if (KontrolaVozidlo != null)
            {
                r9XX.UpdateCar(Info, KontrolaRidici, ref KontrolaVozidlo, ref car, ref carmodified);
            }
        }

        #endregion
        #region   Vozidlo asoc. v aktuální kontrole ze sdílené databáze

        if (trailer != KontrolaRidici.ID_KPRIVES)
        {
            r9XX.UpdateTrailer(Info, KontrolaRidici, ref KontrolaVozidloPrives, ref trailer, ref trailermodified);
        }

        if (trailermodified)
        {
            if (KontrolaVozidloPrives != null)
            {
                r9XX.UpdateTrailer(Info, KontrolaRidici, ref KontrolaVozidloPrives, ref trailer, ref trailermodified);
            }
        }

        #endregion
        // Removes the previous pages so that each rebuild after a click starts from an empty
        // document.
        Pages.ClearDocument();
        AddBlock(luw.춺춹());

        UserNamesSet();

        AddBlock(luw.췎춞());

        // Must run before the norm item is filled, because it sets norm and norms.
        rXXX.PrepareNorms(this, DataRidic, KontrolaRidici, ref norm, ref norms);
        var mess = new AetrMessages();
        var userMess = new AetrMessages();
        // Sets the norm item's boolean attribute to true when any norms exist. This is the same
        // attribute key that the image items use.
        if (norms.Count > 0)
        {
            SetValue(luw.췮췲(), luw.췊(), true);
        }
        else
        {
            SetValue(luw.췮췲(), luw.췊(), false);
        }

        // When a single norm is chosen, its description is shown and its messages are collected
        // for the check window CAS_OD to CAS_DO, then deduplicated.
        if (norm != null)
        {
            SetValue(luw.췮췲(), luw.췥(), norm.Norma.Description);
            mess = rXXX.GetMessOnce(norm.Messages, KontrolaRidici.CAS_OD, KontrolaRidici.CAS_DO);
            mess = Common.ReportHelper.DistinctMessages(mess);
        }
        else
        {
            // When exactly one norm exists but none is chosen, the attribute is set to false again
            // and that norm's description is shown. When there are several norms, a combined
            // description is shown. In both cases the messages are then collected from the whole
            // list and deduplicated.
            if (norms.Count == 1)
            {
                SetValue(luw.췮췲(), luw.췊(), false);
                SetValue(luw.췮췲(), luw.췥(), norms[0].Norma.Description);
                mess = rXXX.GetMessOnce(norms[0].Messages, KontrolaRidici.CAS_OD, KontrolaRidici.CAS_DO);
            }
            else
            {
                SetValue(luw.췮췲(), luw.췥(), rXXX.GetNormsDescription(norms));
            }
            mess = rXXX.GetMessOnce(norms, KontrolaRidici.CAS_OD, KontrolaRidici.CAS_DO);
            mess = Common.ReportHelper.DistinctMessages(mess);
        }
        // User messages come from the driver data for the same time window and are not passed
        // through DistinctMessages.
        userMess = rXXX.GetMessOnceUser(DataRidic.Aetr, KontrolaRidici.CAS_OD, KontrolaRidici.CAS_DO);

        Common.ReportHelper.SetCarrier(this, Kontrola);
        Common.ReportHelper.SetViolationText(this, Kontrola);
        Common.ReportHelper.SetVehicles(this, KontrolaVozidlo, KontrolaVozidloPrives);
        Common.ReportHelper.SetHeader(this, Kontrola, KontrolaRidici, user);
        AddBlock(luw.춺춣());
        UserSignsSet();
        // Both lists are sorted with the same key and flag. Norm messages are written before user
        // messages, with one block per message.
        var sortedMess = rXXX.Sort(mess, luw.츃춾(), true);
        var sortedUserMess = rXXX.Sort(userMess, luw.츃춾(), true);
        foreach (AetrMessage item in sortedMess)
        {
            AddBlock(luw.춠췬());
            SetValue(luw.춺춓(), luw.췥(), rXXX.StrMess(item));
        }
        foreach (AetrMessage item in sortedUserMess)
        {
            AddBlock(luw.춠췬());
            SetValue(luw.춺춓(), luw.췥(), rXXX.StrMess(item));
        }
        AddBlock(luw.츃춛());

        r9XX.SetValue(this, KontrolaRidici, luw.췱춬());
        AddBlock(luw.췎충());
        Common.ReportHelper.SetFooter(this, Kontrola, KontrolaRidici, user);
    }

    /// <summary>
    /// Writes three user text fields, then sets each name image item to true only when its image is
    /// loaded. For example, if jmeno2 is null, its item is set to false.
    /// </summary>
    private void UserNamesSet()
    {
        r9XX.SetValue(this, user, [luw.췱축(), luw.췱췔(), luw.췱춽()]);

        if (jmeno1 == null)
        {
            SetValue(luw.췟츂(), luw.췊(), false);
        }
        else
        {
            SetValue(luw.췟츂(), luw.췊(), true);
        }

        if (jmeno2 == null)
        {
            SetValue(luw.췟췒(), luw.췊(), false);
        }
        else
        {
            SetValue(luw.췟췒(), luw.췊(), true);
        }

        if (jmeno3 == null)
        {
            SetValue(luw.췟춊(), luw.췊(), false);
            return;
        }
        SetValue(luw.췟춊(), luw.췊(), true);
        return;
    }

    /// <summary>
    /// Writes one user text field, then sets the two signature items from whether podpis1 and
    /// podpis2 are loaded.
    /// </summary>
    private void UserSignsSet()
    {
        r9XX.SetValue(this, user, luw.췱췭());

        if (podpis1 == null)
        {
            SetValue(luw.췉춍(), luw.췊(), false);
        }
        else
        {
            SetValue(luw.췉춍(), luw.췊(), true);
        }

        if (podpis2 == null)
        {
            SetValue(luw.췉췣(), luw.췊(), false);
            return;
        }
        SetValue(luw.췉췣(), luw.췊(), true);
        return;
    }

    /// <summary>
    /// Serves the cached images under the same keys that were used to load them. Any other name
    /// returns null.
    /// </summary>
    public override Image GetImage(string name)
    {
        if (name == luw.췱춶())
        {
            return jmeno1;
        }
        else if (name == luw.췱춣())
        {
            return jmeno2;
        }
        else if (name == luw.췱춤())
        {
            return jmeno3;
        }
        else if (name == luw.췱춆())
        {
            return podpis1;
        }
        else if (name == luw.췉췗())
        {
            return podpis2;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Each item name is tested with a separate if. The last step rebuilds the document, unless a
    /// help call set helpShown, in which case it only resets the flag.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        if (item.Name == luw.췏() || item.Name == luw.췗출())
        {
            DoReportEvent(luw.춯충(), null);
        }

        // Besides raising the event, this marks the car as modified so that the next UpdateReport
        // reloads it.
        if (item.Name == luw.췗())
        {
            DoReportEvent(luw.춤췸(), null);
            carmodified = true;
        }

        if (item.Name == luw.췱())
        {
            DoReportEvent(luw.춯춿(), null);
            trailermodified = true;
        }

        if (item.Name == luw.췆췙())
        {
            DoReportEvent(luw.춯춋(), null);
        }

        if (item.Name == luw.췱춶())
        {
            // Each image item passes its own cached field by ref, so XFileDB can replace the image
            // and set both change flags.
            r9XX.XFileDB(Info, user, item.Name, ref jmeno1, ref usermodified, ref imagesmodified);
        }

        if (item.Name == luw.췱춣())
        {
            r9XX.XFileDB(Info, user, item.Name, ref jmeno2, ref usermodified, ref imagesmodified);
        }

        if (item.Name == luw.췱춤())
        {
            r9XX.XFileDB(Info, user, item.Name, ref jmeno3, ref usermodified, ref imagesmodified);
        }

        if (item.Name == luw.췱춆())
        {
            r9XX.XFileDB(Info, user, item.Name, ref podpis1, ref usermodified, ref imagesmodified);
        }

        if (item.Name == luw.췉췗())
        {
            r9XX.XFileDB(Info, user, item.Name, ref podpis2, ref usermodified, ref imagesmodified);
        }

        if (item.Name == luw.췟츂())
        {
            // The delete items are different from the image keys. Each maps to one image key and
            // is the same item whose boolean attribute UserNamesSet or UserSignsSet sets.
            r9XX.XFileDel(Info, user, luw.췱춶(), ref imagesmodified, ref usermodified);
        }

        if (item.Name == luw.췟췒())
        {
            r9XX.XFileDel(Info, user, luw.췱춣(), ref imagesmodified, ref usermodified);
        }

        if (item.Name == luw.췟춊())
        {
            r9XX.XFileDel(Info, user, luw.췱춤(), ref imagesmodified, ref usermodified);
        }

        if (item.Name == luw.췉춍())
        {
            r9XX.XFileDel(Info, user, luw.췱춆(), ref imagesmodified, ref usermodified);
        }

        if (item.Name == luw.췉췣())
        {
            r9XX.XFileDel(Info, user, luw.췉췗(), ref imagesmodified, ref usermodified);
        }

        if (item.Name == luw.췱축())
        {
            rXXX.XTextDB(Info, user, item.Name, ref usermodified);
        }

        if (item.Name == luw.췱췔())
        {
            rXXX.XTextDB(Info, user, item.Name, ref usermodified);
        }

        if (item.Name == luw.췱춽())
        {
            rXXX.XTextDB(Info, user, item.Name, ref usermodified);
        }

        if (item.Name == luw.췱췭())
        {
            rXXX.XTextDB(Info, user, item.Name, ref usermodified);
        }

        if (item.Name == luw.춯춦())
        {
            // Stores the current time in a check parameter, and the next two tests edit and clear
            // that same key. The edit test matches on LockID, not on Name.
            Kontrola.Params.SetDateTime(luw.춺(), DateTime.Now);
        }

        if (item.LockID == luw.춺())
        {
            r9XX.XDate(Kontrola, item.LockID, luw.췧췅());
        }

        if (item.Name == luw.춻())
        {
            r9XX.XDateClear(Kontrola, luw.춺());
        }

        if (item.Name == luw.췗춨())
        {
            rXXX.XTextDB(Info, user, item.Name, ref usermodified);
        }

        if (item.Name == luw.췗춮())
        {
            rXXX.XText(KontrolaRidici, luw.췗춛());
        }

        if (item.Name == luw.췗췚())
        {
            r9XX.XDate(KontrolaRidici, item.Name);
        }

        if (item.Name == luw.췗츂())
        {
            rXXX.XText(KontrolaRidici, item.Name);
        }

        if (item.Name == luw.췗췒())
        {
            rXXX.XText(KontrolaRidici, item.Name);
        }

        if (item.Name == luw.췗츀())
        {
            rXXX.XText(Kontrola, item.Name);
        }

        if (item.Name == luw.췗췠())
        {
            rXXX.XText(Kontrola, item.Name);
        }

        if (item.Name == luw.췗춇())
        {
            r9XX.XDate(Kontrola, item.Name);
        }

        if (item.Name == luw.췱춬())
        {
            rXXX.XText(KontrolaRidici, item.Name);
        }

        if (item.Name == luw.췗춊())
        {
            rXXX.XTextDB(Info, user, item.Name, ref usermodified);
        }

        if (item.Name == luw.췗췲())
        {
            rXXX.XText(KontrolaRidici, item.Name);
        }

        if (item.Name == luw.췰췕())
        {
            // Edits a user parameter stored under a different key from the item name. The delete
            // item below removes that same key.
            rXXX.XTextDB(Info, user, luw.췗춦(), ref usermodified);
        }

        if (item.Name == luw.췱춻())
        {
            r9XX.ItemDeleteDB(Info, user, luw.췗춦(), ref usermodified);
        }

        if (item.Name == luw.췗춈())
        {
            rXXX.XTextDB(Info, user, item.Name, ref usermodified);
        }

        if (item.Name == luw.췮췲())
        {
            // The combo choices come from the norms of the last UpdateReport, and the choice is
            // stored on the driver check.
            r9XX.XCombo(KontrolaRidici, luw.췷췏(), rXXX.GetNormsList(ReportID, norm, norms));
        }

        if (item.Name == luw.춯춲())
        {
            rXXX.XHelp(luw.췥췐(), ref helpShown);
        }

        if (item.Name == luw.췰춬())
        {
            rXXX.XHelp(luw.췥췉(), ref helpShown);
        }

        if (helpShown is false)
        {
            UpdateReport();
        }
        else
        {
            helpShown = false;
        }
    }

    #endregion
}
