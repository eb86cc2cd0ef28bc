/*
 * Builds an interactive report for a check record (Kontrola), one of its vehicle records
 * (KontrolaVozidla) and the trailer record linked to that vehicle, using a template loaded from an
 * embedded resource. MakeReport reads the records from the database, seeds some check parameters
 * from an earlier check on the first build, and then calls UpdateReport. UpdateReport clears the
 * document and rebuilds every block from the fields, with most of the content filled in by r916
 * helpers. ActiveItemClicked sends clicks on named template items to report events or to helpers
 * that change trailer or check parameters, and then rebuilds the document. MakeReport must run
 * first, because it sets the fields that the other methods read.
 */
using System.Drawing;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using luw = a.bm;

namespace lornerex.Welmerio.Reports;

/// <summary>
/// Report page for a check record and the trailer linked to its vehicle. It keeps the records
/// loaded by MakeReport in fields so that later clicks can change them and rebuild the page.
/// </summary>
public class r917STKPriv : milaBexReport
{
    #region   ReportParams

    private bbDBAppInfo              Info;
    /// <summary>
    /// Stays null when the vehicle has no driver (ID_KRIDIC of 0). UpdateReport handles that case
    /// by writing an empty driver name.
    /// </summary>
    private bbKONTROLA               Kontrola;
    private bbKONTROLAVOZIDLA        KontrolaVozidla;
    private bbKONTROLARIDICI         KontrolaRidici;
    /// <summary>
    /// Starts as an empty record, so UpdateReport and ActiveItemClicked can read its Params even
    /// when no trailer is linked (ID_KPRIVES of 0).
    /// </summary>
    private bbKONTROLAVOZIDLA        KontrolaVozidlaPrives = new bbKONTROLAVOZIDLA();
    private bbKONTROLAUZIVATEL       user;
    /// <summary>
    /// Passed by reference to r9XX.ItemDeleteDB when the delete item is clicked.
    /// </summary>
    private bool usermodified = false;
    /// <summary>
    /// Passed by reference to rXXX.XHelp. Unlike r918OZNN, this class still rebuilds the document
    /// after a help click.
    /// </summary>
    private bool helpShown = false;

    #endregion

    /// <summary>
    /// Leaves Template unset. It is set later by LoadTemplate, either from the language constructor
    /// or from MakeReport.
    /// </summary>
    public r917STKPriv() { }

    public r917STKPriv(lornerex.App.bbLng lng) : this()
    {
        LoadTemplate();
    }

    /// <summary>
    /// Replaces Template with a fresh copy from the resource and localizes it for this report type.
    /// MakeReport calls it again, so each build starts from the unchanged template.
    /// </summary>
    private void LoadTemplate()
    {
        Template = bbReportItemDocument.LoadFromResource(Resource.e917_STK_privodtelezavozidlo);
        Template.Localize(GetType());
    }

    #region   Implementace tag.Report

    public override string ReportID => luw.췮췑();
    public override string ReportName => luw.췮춎();
    public override string ReportDescription => luw.췂춌();

    public override milaBexReportGroupInfo ReportGroup => new grpKontrolaVozidla();

    /// <summary>
    /// An empty array, so this report belongs to no work group.
    /// </summary>
    public override string[] WorkGroups => [];

    /// <summary>
    /// Only the single language code returned by luw.췳춟() is accepted.
    /// </summary>
    protected override bool LanguageEnabledCode(string language) => language == luw.췳춟();

    public override Image ReportIcon => Resource.bbStkF;

    /// <summary>
    /// Lists the parameter kinds that callers must supply. MakeReport reads Info, Kontrola and
    /// KontrolaVozidla from the params object.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams =>
        [
            milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaVozidla, milaBexReportParams.ReportParamType.DataVozidlo
        ];

    #endregion

    public r917STKPriv(bbDBAppInfo info, bbKONTROLA kontrola) { }

    /// <summary>
    /// Builds the params object from the arguments and builds the report right away, so the new
    /// instance is ready to display.
    /// </summary>
    public r917STKPriv(bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLAVOZIDLA selectcar, bbDataIVVozidlo datacar)
    {
        var reportparams = new milaBexReportParams(info, kontrola, selectcar, datacar);

        MakeReport(reportparams);
    }

    /// <summary>
    /// An ID of 0 on the vehicle means no driver or trailer is attached, and the matching field
    /// keeps its previous value (on a new instance, no driver and an empty trailer record).
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        Info = reportparams.Info;
        Kontrola = reportparams.Kontrola;
        KontrolaVozidla = reportparams.KontrolaVozidla;

        // One commander is used for every load and for FirstInit. It is disposed before the
        // template is loaded and the document is rendered.
        using (var conn = Info.Database.CreateCommander())
        {
            // The user record is looked up by the check's ID together with the check's user ID.
            user = bbKONTROLAUZIVATEL.LoadByKontrolaUzivatel(conn, Kontrola.ID_KONTROLA, Kontrola.ID_UZIVATEL);

            if (KontrolaVozidla.ID_KRIDIC != 0)
            {
                KontrolaRidici = bbKONTROLARIDICI.LoadByID(conn, KontrolaVozidla.ID_KRIDIC);
            }

            if (KontrolaVozidla.ID_KPRIVES != 0)
            {
                KontrolaVozidlaPrives = bbKONTROLAVOZIDLA.LoadByID(conn, KontrolaVozidla.ID_KPRIVES);
            }

            // první inicializace
            if (Kontrola.GetParamOld(luw.췮췌()) == string.Empty)
            {
                // An empty marker parameter means this check has never been seeded. FirstInit runs
                // once, and once the marker holds a non-empty value, later builds of the same
                // check skip the seeding.
                FirstInit(conn);
                Kontrola.SetParamOld(luw.췮췌(), luw.췓춱());
            }
        }

        // The template is reloaded after the data is in place, so UpdateReport fills an unchanged
        // template.
        LoadTemplate();

        UpdateReport();
    }

    /// <summary>
    /// Rebuilds the whole document from the current fields, so it can be called again after every
    /// click. Four blocks are appended first. Then the first block is selected so the r916 update
    /// calls write into it, and the fourth block is selected for UpdateText. The remaining blocks
    /// are appended after these, so changing the order of the calls moves content between blocks.
    /// </summary>
    public void UpdateReport()
    {
        rXXX.TestExpiredGroup(this);
        // Removes the previous pages. Without this, each rebuild after a click would add the
        // blocks a second time.
        Pages.ClearDocument();
        AddBlock(luw.췎춞());
        AddBlock(luw.춺춣());
        AddBlock(luw.춺춹());
        AddBlock(luw.췎충());
        SelectBlock(luw.췎춞());
        r916.UpdateKon(this, Kontrola, KontrolaRidici, KontrolaVozidla, KontrolaVozidlaPrives);
        r916.UpdateClass(this, KontrolaVozidla);
        r916.UpdateCheck(this, KontrolaVozidlaPrives);
        SelectBlock(luw.췎충());
        r916.UpdateText(this, KontrolaVozidlaPrives);
        AddBlock(luw.췮췄());
        // Copies a stored trailer parameter into the template item with the same key.
        SetValue(luw.췮춚(), luw.췥(), KontrolaVozidlaPrives.Params.GetString(luw.췮춚()));
        AddBlock(luw.췮춷());
        r9XX.UserSet(this, user);
        // The driver signature section depends on a trailer parameter. When that parameter matches
        // the compared value, a remark text and an extra block with the driver name are shown;
        // otherwise a different text is set and the block is not added.
        if (KontrolaVozidlaPrives.Params.GetString(luw.췮츄()) == luw.춐())
        {
            SetValue(luw.췮츄(), luw.췥(), (string)REPLNG.driversignrem);
            AddBlock(luw.췮췟());
            if (KontrolaRidici != null)
            {
                SetValue(luw.췉츁(), luw.췥(), KontrolaRidici.STR_RIDIC);
            }
            else
            {
                // When no driver record was loaded, the name is set to an empty string.
                SetValue(luw.췉츁(), luw.췥(), string.Empty);
            }
        }
        else
        {
            SetValue(luw.췮츄(), luw.췥(), (string)REPLNG.driversignadd);
        }
    }

    /// <summary>
    /// Takes starting values from the check returned by bbKONTROLA.LoadPosledni for the current
    /// user and check IDs, and does nothing if that call returns null. The first parameter is
    /// copied only when the current check has no value and the earlier check has one. For example,
    /// if the current value is empty and the earlier one is set, the earlier value is copied; if
    /// the current value is set, it is kept. The second parameter is always copied, even when the
    /// earlier value is empty.
    /// </summary>
    public void FirstInit(bbDBCommander cmd)
    {
        var last = bbKONTROLA.LoadPosledni(cmd, Kontrola.ID_UZIVATEL, Kontrola.ID_KONTROLA, string.Empty);

        if (last != null)
        {
            // The earlier check's parameters must be loaded before GetParamOld can read them.
            last.LoadParamsAndObjectsOld(cmd);

            if (Kontrola.GetParamOld(luw.췗춦()) == string.Empty &&
              last.GetParamOld(luw.췗춦()) != string.Empty)
            {
                Kontrola.SetParamOld(luw.췗춦(), last.GetParamOld(luw.췗춦()));
            }

            Kontrola.SetParamOld(luw.췮츄(), last.GetParamOld(luw.췮츄()));
        }
    }

    /// <summary>
    /// Each item name is tested with a separate if and no else, so every test runs on every click,
    /// and the document is always rebuilt at the end. The first five names only raise report events
    /// for the host to handle.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        if (item.Name == luw.췮췶())
        {
            DoReportEvent(luw.춯췐(), null);
        }
        if (item.Name == luw.췮춼())
        {
            DoReportEvent(luw.춤췸(), null);
        }
        if (item.Name == luw.췮췸())
        {
            DoReportEvent(luw.춯춿(), null);
        }
        if (item.Name == luw.췮춥())
        {
            DoReportEvent(luw.춯충(), null);
        }
        if (item.Name == luw.췆췙())
        {
            DoReportEvent(luw.춯춋(), null);
        }
        if (item.Name == luw.췮췿())
        {
            // Each of these seven items passes the other six of a fixed group of seven keys to
            // r916.XCheck, leaving out its own position. For example, the first item leaves out
            // luw.췓춱() and the second leaves out luw.췓췕(). If a key is added to the group, every
            // list must be extended.
            r916.XCheck(KontrolaVozidlaPrives, item.Name, [luw.췓췕(), luw.췓췵(), luw.춯춗(), luw.춯츁(), luw.춯춭(), luw.춯췛()]);
        }
        if (item.Name == luw.췮춟())
        {
            r916.XCheck(KontrolaVozidlaPrives, item.Name, [luw.췓춱(), luw.췓췵(), luw.춯춗(), luw.춯츁(), luw.춯춭(), luw.춯췛()]);
        }
        if (item.Name == luw.췮췞())
        {
            r916.XCheck(KontrolaVozidlaPrives, item.Name, [luw.췓춱(), luw.췓췕(), luw.춯춗(), luw.춯츁(), luw.춯춭(), luw.춯췛()]);
        }
        if (item.Name == luw.췮췯())
        {
            r916.XCheck(KontrolaVozidlaPrives, item.Name, [luw.췓춱(), luw.췓췕(), luw.췓췵(), luw.춯츁(), luw.춯춭(), luw.춯췛()]);
        }
        if (item.Name == luw.췮출())
        {
            r916.XCheck(KontrolaVozidlaPrives, item.Name, [luw.췓춱(), luw.췓췕(), luw.췓췵(), luw.춯춗(), luw.춯춭(), luw.춯췛()]);
        }
        if (item.Name == luw.췮췁())
        {
            r916.XCheck(KontrolaVozidlaPrives, item.Name, [luw.췓춱(), luw.췓췕(), luw.췓췵(), luw.춯춗(), luw.춯츁(), luw.춯췛()]);
        }
        if (item.Name == luw.췮춨())
        {
            r916.XCheck(KontrolaVozidlaPrives, item.Name, [luw.췓춱(), luw.췓췕(), luw.췓췵(), luw.춯춗(), luw.춯츁(), luw.춯춭()]);
        }
        // Runs on every click, whatever item was clicked. It makes sure the list parameter is not
        // null before the XSTKList calls below read it.
        if (KontrolaVozidlaPrives.Params.GetString(luw.췱췖()) == null)
        {
            KontrolaVozidlaPrives.Params.SetString(luw.췱췖(), string.Empty);
        }
        if (item.Name == luw.췔췻())
        {
            // Ten list items each pass their own value together with the current list parameter of
            // the trailer.
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.춺췎(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔춠())
        {
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.춺춻(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔췕())
        {
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.춺췊(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔췵())
        {
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.춺춳(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔춹())
        {
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.춺췇(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔춒())
        {
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.춺춴(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔춘())
        {
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.춺췆(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔춐())
        {
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.춺췗(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔춵())
        {
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.춺췱(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔츃())
        {
            r916.XSTKList(KontrolaVozidlaPrives, item.Name, luw.췳춋(), KontrolaVozidlaPrives.Params.GetString(luw.췱췖()));
        }
        if (item.Name == luw.췔췷())
        {
            // These ten XCheckCh items use the same ten keys, in the same order, as the ten
            // XCheckNo items that follow.
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.췓춱());
        }
        if (item.Name == luw.췔췮())
        {
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.췓췕());
        }
        if (item.Name == luw.췔춢())
        {
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.춯츁());
        }
        if (item.Name == luw.췔춍())
        {
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.춯춭());
        }
        if (item.Name == luw.췔췣())
        {
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.춯췛());
        }
        if (item.Name == luw.췔췩())
        {
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.췉췧());
        }
        if (item.Name == luw.췔췴())
        {
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.춮췫());
        }
        if (item.Name == luw.췔췫())
        {
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.췖춺());
        }
        if (item.Name == luw.췔췋())
        {
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.춦췬());
        }
        if (item.Name == luw.췔췅())
        {
            r916.XCheckCh(KontrolaVozidlaPrives, item.Name, luw.춦춬());
        }
        if (item.Name == luw.췮츀())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.췓춱());
        }
        if (item.Name == luw.췮췠())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.췓췕());
        }
        if (item.Name == luw.췮춇())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.춯츁());
        }
        if (item.Name == luw.췮췚())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.춯춭());
        }
        if (item.Name == luw.췮춮())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.춯췛());
        }
        if (item.Name == luw.췮춾())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.췉췧());
        }
        if (item.Name == luw.췮춛())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.춮췫());
        }
        if (item.Name == luw.췮츂())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.췖춺());
        }
        if (item.Name == luw.췮췒())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.춦췬());
        }
        if (item.Name == luw.췮춊())
        {
            r916.XCheckNo(KontrolaVozidlaPrives, item.Name, luw.춦춬());
        }
        if (item.Name == luw.췔췺())
        {
            rXXX.XCheck(KontrolaVozidlaPrives, item.Name);
        }
        if (item.Name == luw.췮춚())
        {
            rXXX.XText(KontrolaVozidlaPrives, item.Name);
        }
        // Unlike the other text items, this one edits a parameter on the check record instead of
        // the trailer record.
        if (item.Name == luw.췰췕())
        {
            rXXX.XText(Kontrola, luw.췗춦());
        }
        if (item.Name == luw.췱춻())
        {
            r9XX.ItemDeleteDB(Info, user, luw.췗춦(), ref usermodified);
        }
        // Uses the same helper as the earlier single check item, applied to the driver signature
        // parameter that UpdateReport reads.
        if (item.Name == luw.췮츄())
        {
            rXXX.XCheck(KontrolaVozidlaPrives, item.Name);
        }
        if (item.Name == luw.춯춲())
        {
            rXXX.XHelp(luw.췥췐(), ref helpShown);
        }
        if (item.Name == luw.췰춬())
        {
            rXXX.XHelp(luw.췥췉(), ref helpShown);
        }
        // Rebuilds the document after any click, including help clicks and clicks on names that
        // match no item.
        UpdateReport();
    }
}
