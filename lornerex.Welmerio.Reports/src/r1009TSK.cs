/*
 * Builds an interactive checklist report for one control and one vehicle control, keeping nearly
 * all of its state as strings in kontrolaVozidla.Params under keys prefixed with ReportID.
 * MakeReport stores the three required parameters and loads related records through one database
 * commander. The first time a vehicle control is opened, it also seeds per-chapter flags, then
 * loads the template and calls UpdateReport. UpdateReport clears the document and rebuilds every
 * block and value from the fields and Params, so it can be rerun at any time. ActiveItemClicked
 * turns each click into an event, a flag toggle or a Params edit, then always ends by calling
 * UpdateReport. Checked steps are stored as "chapter.step" codes in one list; XCheckNo and
 * TSKOKClick can strip one chapter's codes from that list after the user confirms.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports;

public partial class r1009TSK : milaBexReport
{
    /// <summary>
    /// Set in MakeReport; its Database creates every commander here, and it is passed to the update
    /// helpers.
    /// </summary>
    private bbDBAppInfo info;
    private bbKONTROLA kontrola;
    private bbKONTROLARIDICI ridic;
    private bbKONTROLAVOZIDLA kontrolaVozidla;
    /// <summary>
    /// Set by clicks on the vehicle items; UpdateReport passes it by ref to UpdateVOZIDLO, so the
    /// helper can reset it after saving.
    /// </summary>
    private bool updateKontrolaVozidla;
    private bbKONTROLAVOZIDLA prives;
    private bbKONTROLAUZIVATEL uzivatel;
    /// <summary>
    /// Raised by reference through FirstInitText, XTextDB and ItemDeleteDB; UpdateReport saves the
    /// user through UpdateUser while it is true.
    /// </summary>
    private bool uzivatelUpdated;
    private bool updatedRidic;
    /// <summary>
    /// ID that LoadDriver actually loaded; UpdateReport compares it with kontrolaVozidla.ID_KRIDIC
    /// to detect that a different record is now referenced.
    /// </summary>
    private long idRidicLoaded;
    private bool updatedPrives;
    /// <summary>
    /// Same role as idRidicLoaded, but for the record from LoadTrailer and
    /// kontrolaVozidla.ID_KPRIVES.
    /// </summary>
    private long idPrivesLoaded;
    /// <summary>
    /// Recomputed on every UpdateReport: it is true only when the RELATIVE_PAGES param is empty,
    /// and it selects the format of each code line and whether extra_text is added.
    /// </summary>
    private bool tStringCode;
    /// <summary>
    /// Starts false and is flipped by each PARAM_MORE_STEPS_BUT click. When true, the three result
    /// texts are computed instead of read from Params, and the relevance block is not added.
    /// </summary>
    private bool tString;
    /// <summary>
    /// Only passed by reference to XSet and XHelp; nothing in this class reads it.
    /// </summary>
    private bool stepsControl;
    private bbVOZIDLO vozidlo = new bbVOZIDLO();
    private bbFIRMA firma = new bbFIRMA();
    /// <summary>
    /// PageParent of every checked step, cleared and refilled on each UpdateReport, then used to
    /// colour pages in the relevance block.
    /// </summary>
    private List<string> relevancePages = new List<string>();
    private bbDataIVVozidlo DataIV = new bbDataIVVozidlo();
    public r1009TSK()
    {
    }

    /// <summary>
    /// Loads the template at construction so the report has a document before MakeReport runs;
    /// MakeReport loads it again.
    /// </summary>
    public r1009TSK(bbLng lng)
    {
        LoadTemplate();
    }

    #region Template
    /// <summary>
    /// Reads the template from the resources and localizes it for this type; reloading it discards
    /// any blocks added by an earlier build.
    /// </summary>
    private void LoadTemplate()
    {
        Template = global::lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Reports.r1009TSK);
        Template.Localize(GetType(), null);
    }
    #endregion

    #region Info
    /// <summary>
    /// Also used as the prefix of most Params keys, so a different value would no longer find
    /// values already stored under the old keys.
    /// </summary>
    public override string ReportID
    {
        get { return amII.KOD_TSK_ID; }
    }

    public override string ReportName
    {
        get { return REPLNG.r953STK; }
    }

    public override string ReportDescription
    {
        get { return REPLNG.r953smernice + amII.TSK_LEGAL; }
    }

    public override milaBexReportGroupInfo ReportGroup
    {
        get { return new grpExpired(); }
    }

    public override string[] WorkGroups
    {
        get { return new string[] { amII.EDIT_GROUP }; }
    }

    /// <summary>
    /// Enabled only for the exact string PARAM_LANGUAGE; any other language code returns false.
    /// </summary>
    protected override bool LanguageEnabledCode(string language)
    {
        return language == amII.PARAM_LANGUAGE;
    }

    public override Image ReportIcon
    {
        get { return Icons.Checklist; }
    }

    /// <summary>
    /// These are the three members MakeReport reads from reportparams: Info, Kontrola and
    /// KontrolaVozidla.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams
    {
        get 
        {
            return new global::lornerex.Welmerio.Reports.milaBexReportParams.ReportParamType[]
                {
                milaBexReportParams.ReportParamType.AppInfo,
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaVozidla
                };
        }
    }
    #endregion

    #region Make
    /// <summary>
    /// Must run before UpdateReport or any click, because it sets info, kontrola, kontrolaVozidla
    /// and the loaded records that those paths use.
    /// </summary>
    public override void MakeReport(milaBexReportParams reportparams)
    {
        info = reportparams.Info;
        kontrola = reportparams.Kontrola;
        kontrolaVozidla = reportparams.KontrolaVozidla;

        // One commander serves all the loads and is disposed by the using block before any values
        // are set.
        using (bbDBCommander dbc = info.Database.CreateCommander())
        {
            uzivatel = r9XX.LoadUser(dbc, kontrola);
            uzivatel.ParamsLoad(dbc);
            // idRidicLoaded is passed by reference so the ID really loaded is recorded for later
            // comparison in UpdateReport.
            ridic = r9XX.LoadDriver(dbc, kontrolaVozidla, ref idRidicLoaded);
            prives = r9XX.LoadTrailer(dbc, kontrolaVozidla, ref idPrivesLoaded);
            vozidlo = bbVOZIDLO.LoadByID(dbc, kontrolaVozidla.ID_VOZIDLA);
        }

        // An empty PARAM_STK key marks the first open of this vehicle control. It is set to
        // VALUE_YES right after, so the seeding below runs only once per record.
        if (kontrolaVozidla.Params.GetString(ReportID + amII.PARAM_STK) == "")
        {
            // May set uzivatelUpdated, so the next UpdateReport stores the user.
            r9XX.FirstInitText(info, kontrola, uzivatel, [amII.PARAM_USER_VERIF, ReportID + amII.PARAM_NAJETO], ref uzivatelUpdated);
            kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_STK, amII.VALUE_YES);
            // Must come after ParamsLoad, because setValueOKs reads the user's NAJETO param to
            // choose which flags to seed.
            setValueOKs();
        }

        LoadTemplate();
        UpdateReport();
    }

    /// <summary>
    /// Called at the end of MakeReport and after every click; each run first saves or reloads
    /// changed records, then redraws the whole document from the fields and Params.
    /// </summary>
    public void UpdateReport()
    {
        if (updateKontrolaVozidla == true)
            r9XX.UpdateVOZIDLO(info, kontrolaVozidla, ref vozidlo, ref updateKontrolaVozidla);

        if (uzivatelUpdated == true)
            r9XX.UpdateUser(info, ref uzivatel, ref uzivatelUpdated);

        // Reloads the record when the ID stored on kontrolaVozidla no longer matches the one
        // loaded, and passes the IDs by reference so they match again afterwards.
        if (idRidicLoaded != kontrolaVozidla.ID_KRIDIC)
            r9XX.UpdateDriver(info, kontrolaVozidla, ref ridic, ref idRidicLoaded, ref updatedRidic);

        // Runs when a click on PARAM_OUT_STR_RIDIC raised updatedRidic, but only if a record
        // exists; the flag goes in by reference.
        if (updatedRidic == true && ridic != null)
            r9XX.UpdateDriver(info, kontrolaVozidla, ref ridic, ref idRidicLoaded, ref updatedRidic);

        if (idPrivesLoaded != kontrolaVozidla.ID_KPRIVES)
            r9XX.UpdateTrailer(info, kontrolaVozidla, ref prives, ref idPrivesLoaded, ref updatedPrives);

        if (updatedPrives == true && prives != null)
            r9XX.UpdateTrailer(info, kontrolaVozidla, ref prives, ref idPrivesLoaded, ref updatedPrives);

        // Both must be emptied before the rebuild; otherwise blocks and page names from the
        // previous run would appear twice.
        Pages.ClearDocument();
        relevancePages.Clear();

        if (kontrolaVozidla.Params.GetString(ReportID + amII.PARAM_RELATIVE_PAGES) != "")
            tStringCode = false;
        else
            tStringCode = true;

        // Each AddBlock comes before the SetValue calls for that part of the page, and the order
        // of the AddBlock calls sets the order of the blocks.
        AddBlock(amII.BLOCK_1);
        if (tString == true)
            SetValue(amII.PARAM_MORE_STEPS_BUT, amII.SETTING_VALUE, amII.SETTING_VALUE_MORE_STEPS);
        rXXX.SetValue(this, kontrolaVozidla, ReportID + amII.PARAM_STK_DATE);
        if (kontrola.MISTO_KONTROLY != "")
            SetValue(amII.PARAM_KON_STK_MISTO, amII.SETTING_VALUE, kontrola.MISTO_KONTROLY);

        // Date and time are both taken from kontrola.CAS after conversion to local time, and are
        // written as separate items in short formats.
        SetValue(amII.PARAM_CAS_DATE_SOUH, amII.SETTING_VALUE, kontrola.CAS.ToLocalTime().ToShortDateString());
        SetValue(amII.PARAM_CAS_TIME_SOUH, amII.SETTING_VALUE, kontrola.CAS.ToLocalTime().ToShortTimeString());
        // State text from bbSTAT, then STRING_TEXT_SEPARATOR, then the registration from SPZ, all
        // in one item.
        SetValue(amII.PARAM_KON_IE_STATE, amII.SETTING_VALUE, bbSTAT.STR_STAT(kontrolaVozidla.STATEVID) + amII.STRING_TEXT_SEPARATOR + kontrolaVozidla.SPZ);
        r9XX.SetValueTable(this, amII.PARAM_KON_VOZIDLO, [vozidlo.VYRCISVIN, vozidlo.ZNACKA, vozidlo.TYP]);

        // All six kind items are cleared first, so switching DRUH never leaves an old mark.
        // Example: DRUH equal to PARAM_AUTOBUS marks only that item and clears PARAM_OTHER, while
        // a DRUH outside the list marks PARAM_OTHER.
        List<string> kinds = new List<string>() { amII.PARAM_OSOBNA, amII.PARAM_UZITKOVA, amII.PARAM_AUTOBUS, amII.PARAM_KATEGORIEL, amII.PARAM_MOTOCYKL, amII.PARAM_PRIPOJNE };
        foreach (string kind in kinds)
        {
            SetValue(kind, amII.SETTING_VALUE, "");
        }

        if (kinds.Contains(kontrolaVozidla.DRUH))
        {
            if (kontrolaVozidla.DRUH != "")
            {
                SetValue(kontrolaVozidla.DRUH, amII.SETTING_VALUE, amII.VALUE_YES);
                SetValue(amII.PARAM_OTHER, amII.SETTING_VALUE, "");
            }
        }
        else
        {
            SetValue(amII.PARAM_OTHER, amII.SETTING_VALUE, amII.VALUE_YES);
        }

        r9XX.SetValueDoubleKmActive(this, kontrolaVozidla, amII.PARAM_OUT_DKM);

        // Gets REPORT_UNDEFINED when kontrola has no firm (ID_FIRMY 0); otherwise it gets the
        // firm's name and address fields joined by Fmt.TextOddCarkou.
        StringBuilder state_provoz = new StringBuilder();
        if (kontrola.ID_FIRMY == 0)
            state_provoz.Append(amII.REPORT_UNDEFINED);
        else
            state_provoz.Append(Fmt.TextOddCarkou([kontrola.FRM_NAZEV, kontrola.FRM_STAT_STR, kontrola.FRM_PSC, kontrola.FRM_MESTO, kontrola.FRM_ULICE]));

        // A second line is added only when the vehicle has a firm of its own that differs from the
        // control's firm. It needs a new commander, because the one in MakeReport is already
        // disposed.
        if (vozidlo.ID_FIRMY != 0 && vozidlo.ID_FIRMY != kontrola.ID_FIRMY)
            using (bbDBCommander dbc = info.Database.CreateCommander())
            {
                bbFIRMA licence_firma = bbFIRMA.LoadByID(dbc, vozidlo.ID_FIRMY);
                state_provoz.Append(amII.STRING_NEWLINE + Fmt.TextOddCarkou([licence_firma.NAZEV, licence_firma.STR_STAT, licence_firma.PSC, licence_firma.MESTO, licence_firma.ULICE]));
            }

        SetValue(amII.PARAM_OUT_STATE_PROVOZ, amII.SETTING_VALUE, state_provoz.ToString());

        // With no eurolicence on the firm, the item shows the value stored for the key; otherwise
        // it shows the firm's value as a table.
        if (kontrola.FRM_EUROLICENCE == "")
            r9XX.SetValue(this, kontrola, amII.PARAM_KON_EUROLICENCE);
        else
            r9XX.SetValueTable(this, amII.PARAM_KON_EUROLICENCE, kontrola.FRM_EUROLICENCE);

        if (ridic != null)
        {
            SetValue(amII.PARAM_OUT_STR_RIDIC, amII.SETTING_VALUE, ridic.STR_RIDIC);
        }

        // The item is enabled only while the user's NAJETO param for this report is empty.
        if (uzivatel.Params.GetString(ReportID + amII.PARAM_NAJETO) == "")
            SetValue(amII.PARAM_OUT_SETTING_NAJETO, amII.SETTING_ENABLED, true);
        else
            SetValue(amII.PARAM_OUT_SETTING_NAJETO, amII.SETTING_ENABLED, false);

        // Only the part before the first dot of each code counts as its chapter, and each chapter
        // is kept once. Example: "3.2", "3.5" and "7.1" give the chapters "3" and "7".
        List<string> checked_steps = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + amII.PARAM_CHECKED_STEPS), amII.STRING_CHECK_SEPARATOR);
        List<string> checked_chapters = new List<string>();
        foreach (string item in checked_steps)
        {
            string[] substring = item.Split('.');
            if (!checked_chapters.Contains(substring[0]))
                checked_chapters.Add(substring[0]);
        }

        // Covers chapters 0 to 10. A chapter with a checked step gets both CHAPTER_STEPS and
        // IS_OK_CHAPTER set to VALUE_YES; the other chapters only have CHAPTER_STEPS cleared, so
        // their IS_OK_CHAPTER value stays as it was.
        for (int i = 0; i < 11; i++)
        {
            if (checked_chapters.Contains(i.ToString()))
            {
                kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_CHAPTER_STEPS + i, amII.VALUE_YES);
                kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_IS_OK_CHAPTER + i, amII.VALUE_YES);
            }
            else
            {
                kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_CHAPTER_STEPS + i, "");
            }
        }
        // Must follow the loop, so the items show the flags that were just written.
        UpdateCheck();

        StringBuilder checked_codes = new StringBuilder();
        List<string> checked_relevances = new List<string>();
        // Each code is looked up with STK.GetCaption. Its relevance is collected once unless its
        // PageParent is KOD_TSK_300, while its page is collected in every case.
        foreach (string step in checked_steps)
        {
            STKErr stkerr = STK.GetCaption(ReportID, step);
            if (!checked_relevances.Contains(stkerr.Relevance) && stkerr.PageParent != amII.KOD_TSK_300)
                checked_relevances.Add(stkerr.Relevance);

            if (!relevancePages.Contains(stkerr.PageParent))
                relevancePages.Add(stkerr.PageParent);

            // PARAM_OUT_CODES is only set inside this loop, so with no checked steps it keeps its
            // template value. Each line is the code, or, when tStringCode is true, the code,
            // STRING_OK_SEPARATOR, the relevance and SETTING_RELEVANCE.
            if (tStringCode == true)
            {
                SetValue(amII.PARAM_OUT_CODES, amII.SETTING_VALUE, amII.CODES_OK);
                checked_codes = r9XX.STR_LISTAPP(checked_codes, stkerr.Kod + amII.STRING_OK_SEPARATOR + stkerr.Relevance + amII.SETTING_RELEVANCE, amII.STRING_NEWLINE);
            }
            else
            {
                SetValue(amII.PARAM_OUT_CODES, amII.SETTING_VALUE, amII.CODES_EXPIRED);
                checked_codes = r9XX.STR_LISTAPP(checked_codes, stkerr.Kod, amII.STRING_NEWLINE);
            }
        }

        // When tString is false, the three texts show what is stored in Params. When it is true,
        // they are computed from the checks and shown in dark orange.
        if (tString == false)
        {
            r9XX.SetValue(this, kontrolaVozidla, amII.PARAM_TEXT_1);
            r9XX.SetValue(this, kontrolaVozidla, amII.PARAM_TEXT_2);
            r9XX.SetValue(this, kontrolaVozidla, amII.PARAM_TEXT_3);
        }
        else
        {
            SetValue(amII.PARAM_TEXT_1, amII.SETTING_FONT_COLOR, Color.DarkOrange);
            SetValue(amII.PARAM_TEXT_2, amII.SETTING_FONT_COLOR, Color.DarkOrange);
            SetValue(amII.PARAM_TEXT_3, amII.SETTING_FONT_COLOR, Color.DarkOrange);

            // Done and not bad marks only TEXT_1, done and bad marks TEXT_2, and not done clears
            // all three; the relevance checks below can then add more.
            if (STK.GetTSKDone(ReportID, kontrolaVozidla) == true)
            {
                if (STK.GetTSKBad(ReportID, kontrolaVozidla) == false)
                {
                    SetValue(amII.PARAM_TEXT_1, amII.SETTING_VALUE, amII.VALUE_YES);
                    SetValue(amII.PARAM_TEXT_2, amII.SETTING_VALUE, "");
                    SetValue(amII.PARAM_TEXT_3, amII.SETTING_VALUE, "");
                }
                else
                {
                    SetValue(amII.PARAM_TEXT_1, amII.SETTING_VALUE, "");
                    SetValue(amII.PARAM_TEXT_2, amII.SETTING_VALUE, amII.VALUE_YES);
                }
            }
            else
            {
                SetValue(amII.PARAM_TEXT_1, amII.SETTING_VALUE, "");
                SetValue(amII.PARAM_TEXT_2, amII.SETTING_VALUE, "");
                SetValue(amII.PARAM_TEXT_3, amII.SETTING_VALUE, "");
            }

            // These checks run after the outcome above and can only add marks to TEXT_2. Example:
            // done, not bad, with a REL_V step, leaves TEXT_1, TEXT_2 and TEXT_3 all marked
            // VALUE_YES.
            if (checked_relevances.Contains(amII.REL_N))
                SetValue(amII.PARAM_TEXT_2, amII.SETTING_VALUE, amII.VALUE_YES);

            if (checked_relevances.Contains(amII.REL_Y) || checked_relevances.Contains(amII.REL_V))
            {
                SetValue(amII.PARAM_TEXT_2, amII.SETTING_VALUE, amII.VALUE_YES);
                SetValue(amII.PARAM_TEXT_3, amII.SETTING_VALUE, amII.VALUE_YES);
            }
            else
            {
                SetValue(amII.PARAM_TEXT_3, amII.SETTING_VALUE, "");
            }
        }

        // Filled only when tStringCode is true, and REL_V wins over REL_Y when both occur.
        string extra_text = "";
        if (tStringCode == true)
        {
            if (checked_relevances.Contains(amII.REL_V))
                extra_text = amII.TSK_V;
            else if (checked_relevances.Contains(amII.REL_Y))
                extra_text = amII.TSK_Y;
            else extra_text = "";
        }

        // The output becomes the generated codes, then extra_text, a newline and the text stored
        // under the same key. With no codes, only the stored text is shown.
        if (checked_codes.Length > 0)
            SetValue(ReportID + amII.PARAM_OUT_CHECKED_CODES, amII.SETTING_VALUE, checked_codes.ToString() + extra_text + amII.STRING_NEWLINE + kontrolaVozidla.Params.GetString(ReportID + amII.PARAM_OUT_CHECKED_CODES));
        else
            r9XX.SetValue(this, kontrolaVozidla, ReportID + amII.PARAM_OUT_CHECKED_CODES);

        // With NEXT_PAGES set to VALUE_YES, the next block is added and a non-empty DELKA_ZP value
        // gets TSK_NEXT_ADD appended; otherwise the item only shows PARAM_MORE.
        if (kontrolaVozidla.Params.GetString(ReportID + amII.PARAM_NEXT_PAGES) == amII.VALUE_YES)
        {
            SetValue(ReportID + amII.PARAM_NEXT_PAGES, amII.SETTING_VALUE, amII.PARAM_NEXT);
            AddBlock(amII.BLOCK_NEXT);
            r9XX.SetValueDouble(this, kontrolaVozidla, ReportID + amII.PARAM_OUT_DELKA_ZP);
            if (GetValue(ReportID + amII.PARAM_OUT_DELKA_ZP, amII.SETTING_VALUE) != "")
                SetValue(ReportID + amII.PARAM_OUT_DELKA_ZP, amII.SETTING_VALUE, GetValue(ReportID + amII.PARAM_OUT_DELKA_ZP, amII.SETTING_VALUE) + amII.TSK_NEXT_ADD);
        }
        else
        {
            SetValue(ReportID + amII.PARAM_NEXT_PAGES, amII.SETTING_VALUE, amII.PARAM_MORE);
        }

        AddBlock(amII.TSK_BLK_UZIVATEL);
        r9XX.UserSet(this, uzivatel);

        // The item is cleared when there is no record, so a value from an earlier build does not
        // stay on the page.
        if (ridic != null)
        {
            SetValue(amII.PARAM_IM_STR_RIDIC, amII.SETTING_VALUE, ridic.STR_RIDIC);
        }
        else
        {
            SetValue(amII.PARAM_IM_STR_RIDIC, amII.SETTING_VALUE, "");
        }

        // While no verification is stored, the PARAM_VERIF item is enabled and the pop item
        // disabled. Once a value is stored, this flips and the stored VERIF_STR text is shown.
        if (kontrolaVozidla.Params.GetString(amII.PARAM_VERIF) == "")
        {
            SetValue(amII.PARAM_VERIF, amII.SETTING_ENABLED, true);
            SetValue(amII.PARAM_POP_VERIF, amII.SETTING_ENABLED, false);
        }
        else
        {
            SetValue(amII.PARAM_VERIF, amII.SETTING_ENABLED, false);
            SetValue(amII.PARAM_OUT_STR_VERIF, amII.SETTING_VALUE, kontrolaVozidla.Params.GetString(amII.PARAM_VERIF_STR));
            SetValue(amII.PARAM_POP_VERIF, amII.SETTING_ENABLED, true);
        }

        // Added only when tString is false. Every collected page except PARAM_PAGE_BLANK gets a
        // coral background.
        if (tString == false)
        {
            AddBlock(amII.BLOCK_RELEVANCE);
            foreach (string page in relevancePages)
            {
                if (page != amII.PARAM_PAGE_BLANK)
                    SetValue(ReportID + amII.PARAM_TSK_PAGE + page, amII.SETTING_BACK_COLOR, Color.Coral);
            }
        }
    }

    /// <summary>
    /// Called only on the first open, from MakeReport. For all 11 chapters it sets SETTING_OK when
    /// the user's NAJETO param is empty, and IS_OK_CHAPTER otherwise.
    /// </summary>
    private void setValueOKs()
    {
        string os_kind = uzivatel.Params.GetString(ReportID + amII.PARAM_NAJETO);
        for (int i = 0; i < 11; i++)
        {
            if (os_kind == "")
                kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_SETTING_OK + i, amII.VALUE_YES);
            else
                kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_IS_OK_CHAPTER + i, amII.VALUE_YES);
        }
    }

    /// <summary>
    /// Show check items to user
    /// </summary>
    public void UpdateCheck()
    {
        // Copies both per-chapter flags for chapters 0 to 10 from Params onto the report items.
        for (int i = 0; i < 11; i++)
        {
            r9XX.SetValue(this, kontrolaVozidla, ReportID + amII.PARAM_IS_OK_CHAPTER + i);
            r9XX.SetValue(this, kontrolaVozidla, ReportID + amII.PARAM_CHAPTER_STEPS + i);
        }
    }

    /// <summary>
    /// Set chapter setting
    /// </summary>
    /// <param name="setting">Chapter setting</param>
    /// <param name="chapter">Chapter number</param>
    private void TSKOKClick(string setting, string chapter)
    {
        // When the setting is on, the chapter's codes are split from the rest. If any exist, the
        // user must confirm before the list is stored without them, and Button2 cancels with
        // nothing changed. Example: codes "2.1" and "3.4" with chapter "2" lists "2.1", and
        // confirming keeps only "3.4".
        if (kontrolaVozidla.Params.GetString(setting) == amII.VALUE_YES)
        {
            List<string> checked_steps = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + amII.PARAM_CHECKED_STEPS), amII.STRING_CHECK_SEPARATOR);
            List<string> chackedChapter = new List<string>();
            List<string> otherChapter = new List<string>();

            foreach (string step in checked_steps)
            {
                string[] parsedStep = step.Split('.');
                if (parsedStep[0] == chapter)
                {
                    if (!chackedChapter.Contains(step))
                        chackedChapter.Add(step);
                }
                else
                {
                    otherChapter.Add(step);
                }
            }

            if (chackedChapter.Count > 0)
            {
                TG_MESSAGE.TG_MESSAGE_RESULT res = TG_MESSAGE.Show(REPLNG.strwarning, amII.WARN_YES_NO_CHECK + r9XX.STR_LIST(chackedChapter, amII.STRING_CHECK_SEPARATOR), REPLNG.strbutok, REPLNG.strbutstorno, null);
                if (res == TG_MESSAGE.TG_MESSAGE_RESULT.Button2)
                    return;

                kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_CHECKED_STEPS, r9XX.STR_LIST(otherChapter, amII.STRING_CHECK_SEPARATOR));
            }

            // Turning the setting off raises SETTING_OK for the chapter; turning it on below
            // clears it, so the two always end up opposite.
            kontrolaVozidla.Params.SetString(setting, "");
            kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_SETTING_OK + chapter, amII.VALUE_YES);        // Podmínky nastaveny
        }
        else
        {
            kontrolaVozidla.Params.SetString(setting, amII.VALUE_YES);
            kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_SETTING_OK + chapter, "");        // Nastavit podmínky
        }
    }

    /// <summary>
    /// Toggles a chapter's SETTING_OK item. Turning it off marks IS_OK_CHAPTER for the chapter.
    /// Turning it on first offers to drop the chapter's checked codes, then clears IS_OK_CHAPTER.
    /// </summary>
    public void XCheckNo(string name, string number)
    {
        if (kontrolaVozidla.Params.GetString(name) == amII.VALUE_YES)
        {
            kontrolaVozidla.Params.SetString(name, "");
            kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_IS_OK_CHAPTER + number, amII.VALUE_YES);
        }
        else
        {
            List<string> checked_steps = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + amII.PARAM_CHECKED_STEPS), amII.STRING_CHECK_SEPARATOR);
            // With no stored codes, the confirmation is skipped and the item is switched on
            // directly.
            if (checked_steps.Count > 0)
            {
                List<string> checkedStep = new List<string>();
                List<string> otherStep = new List<string>();

                foreach (string item in checked_steps)
                {
                    // The part before the first dot is the chapter, so a step matches when that
                    // part equals number.
                    if (item.Split('.')[0] == number)
                    {
                        if (!checkedStep.Contains(item))
                            checkedStep.Add(item);
                    }
                    else
                    {
                        otherStep.Add(item);
                    }
                }

                if (checkedStep.Count > 0)
                {
                    TG_MESSAGE.TG_MESSAGE_RESULT res = TG_MESSAGE.Show(REPLNG.strwarning, amII.WARN_YES_NO_CHECK + r9XX.STR_LIST(checkedStep, amII.STRING_CHECK_SEPARATOR), REPLNG.strbutok, REPLNG.strbutstorno, null);
                    // Returning here leaves the name flag and the code list unchanged; the click
                    // only causes the rebuild in ActiveItemClicked.
                    if (res == TG_MESSAGE.TG_MESSAGE_RESULT.Button2)
                        return;

                    kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_CHECKED_STEPS, r9XX.STR_LIST(otherStep, amII.STRING_CHECK_SEPARATOR));
                }
            }

            kontrolaVozidla.Params.SetString(name, amII.VALUE_YES);
            kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_IS_OK_CHAPTER + number, "");
        }
    }
    #endregion

    #region Active Items
    /// <summary>
    /// The checks are separate ifs, not else-if, so an item whose name or LockID matches more than
    /// one test runs every matching handler. UpdateReport always runs at the end, whatever was
    /// clicked.
    /// </summary>
    public override void ActiveItemClicked(bbReportItem item, object userParams)
    {
        if (item.Name == amII.PARAM_OUT_STR_RIDIC)
        {
            DoReportEvent(amII.PARAM_EVENT_RIDIC, null);
            // The flag makes the next UpdateReport, at the end of this method, refresh the record
            // through UpdateDriver.
            updatedRidic = true;
        }

        if (item.Name == amII.PARAM_KON_IE_STATE)
        {
            DoReportEvent(amII.PARAM_EVENT_KONTROLOR, null);
            // Raises the update flag, so the next UpdateReport saves through UpdateVOZIDLO.
            updateKontrolaVozidla = true;
        }

        if (item.Name == amII.PARAM_OUT_STATE_PROVOZ || item.Name == amII.PARAM_KON_EUROLICENCE)
        {
            DoReportEvent(amII.PARAM_EVENT_PODMINKY, null);
        }

        if (item.Name == amII.PARAM_KON_STK_MISTO)
        {
            DoReportEvent(amII.PARAM_EVENT_KILOMET, null);
        }

        if (item.Name == amII.PARAM_KON_VOZIDLO)
        {
            DoReportEvent(amII.PARAM_EVENT_KONTROLOR, null);
            updateKontrolaVozidla = true;
        }

        // Flips between the two ways the result texts and relevance block are built in
        // UpdateReport.
        if (item.Name == amII.PARAM_MORE_STEPS_BUT)
            tString = !tString;

        // The SETTING_OK item numbered n is handled as chapter CHAP_(n+1), and the same mapping
        // holds for the _CLICK items below.
        if (item.Name == ReportID + amII.PARAM_SETTING_OK0) XCheckNo(item.Name, amII.CHAP_1);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK1) XCheckNo(item.Name, amII.CHAP_2);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK2) XCheckNo(item.Name, amII.CHAP_3);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK3) XCheckNo(item.Name, amII.CHAP_4);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK4) XCheckNo(item.Name, amII.CHAP_5);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK5) XCheckNo(item.Name, amII.CHAP_6);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK6) XCheckNo(item.Name, amII.CHAP_7);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK7) XCheckNo(item.Name, amII.CHAP_8);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK8) XCheckNo(item.Name, amII.CHAP_9);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK9) XCheckNo(item.Name, amII.CHAP_10);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK10) XCheckNo(item.Name, amII.CHAP_11);

        if (item.Name == ReportID + amII.PARAM_SETTING_OK0_CLICK) TSKOKClick(item.Name, amII.CHAP_1);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK1_CLICK) TSKOKClick(item.Name, amII.CHAP_2);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK2_CLICK) TSKOKClick(item.Name, amII.CHAP_3);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK3_CLICK) TSKOKClick(item.Name, amII.CHAP_4);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK4_CLICK) TSKOKClick(item.Name, amII.CHAP_5);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK5_CLICK) TSKOKClick(item.Name, amII.CHAP_6);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK6_CLICK) TSKOKClick(item.Name, amII.CHAP_7);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK7_CLICK) TSKOKClick(item.Name, amII.CHAP_8);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK8_CLICK) TSKOKClick(item.Name, amII.CHAP_9);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK9_CLICK) TSKOKClick(item.Name, amII.CHAP_10);
        if (item.Name == ReportID + amII.PARAM_SETTING_OK10_CLICK) TSKOKClick(item.Name, amII.CHAP_11);

        if (item.Name == ReportID + amII.PARAM_STK_DATE) rXXX.XText(kontrolaVozidla, item.Name);
        if (item.Name == amII.PARAM_OUT_CODES) rXXX.XCheck(kontrolaVozidla, ReportID + amII.PARAM_RELATIVE_PAGES);
        if (item.Name == amII.PARAM_OUT_STATE_SETTING) rXXX.XSet([amII.PARAM_EKON_SETTING2], ref stepsControl);

        if (item.Name == amII.PARAM_OUT_DKM) r9XX.XNumeric(kontrolaVozidla, item.Name);

        // Matches on LockID instead of Name. The current code list goes to the dialog, and the
        // list is written back to Params only when the dialog returns OK.
        if (item.LockID == amII.PARAM_LOCK_CODES)
        {
            List<string> codes = r9XX.STR_LIST(kontrolaVozidla.Params.GetString(ReportID + amII.PARAM_CHECKED_STEPS), amII.STRING_CHECK_SEPARATOR);
            using (frmReportTree dialog = new frmReportTree(GetValue(item.Name, amII.SETTING_VALUE), codes, ReportID))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    kontrolaVozidla.Params.SetString(ReportID + amII.PARAM_CHECKED_STEPS, r9XX.STR_LIST(codes, amII.STRING_CHECK_SEPARATOR));
            }
        }

        if (item.Name == amII.PARAM_TEXT_1) rXXX.XCheck(kontrolaVozidla, item.Name);
        if (item.Name == amII.PARAM_TEXT_2) rXXX.XCheck(kontrolaVozidla, item.Name);
        if (item.Name == amII.PARAM_TEXT_3) rXXX.XCheck(kontrolaVozidla, item.Name);
        if (item.Name == amII.PARAM_EKON_SETTING1) rXXX.XCheck(kontrolaVozidla, item.Name);
        if (item.Name == amII.PARAM_EKON_SETTING3) rXXX.XCheck(kontrolaVozidla, item.Name);
        if (item.Name == ReportID + amII.PARAM_OUT_CHECKED_CODES) rXXX.XText(kontrolaVozidla, item.Name);

        // These go through the user record with uzivatelUpdated by reference, so UpdateReport
        // stores the user afterwards.
        if (item.Name == amII.PARAM_DEL_OUT_STR_VERIF) rXXX.XTextDB(info, uzivatel, amII.PARAM_USER_VERIF, ref uzivatelUpdated);
        if (item.Name == amII.PARAM_POP_VERIF1) r9XX.ItemDeleteDB(info, uzivatel, amII.PARAM_USER_VERIF, ref uzivatelUpdated);
        if (item.Name == amII.PARAM_VERIF) rXXX.XCheck(kontrolaVozidla, item.Name);
        // The pop item toggles the PARAM_VERIF key itself, not a key of its own.
        if (item.Name == amII.PARAM_POP_VERIF) rXXX.XCheck(kontrolaVozidla, amII.PARAM_VERIF);

        if (item.Name == ReportID + amII.PARAM_NEXT_PAGES) rXXX.XCheck(kontrolaVozidla, item.Name);
        if (item.Name == ReportID + amII.PARAM_OUT_DELKA_ZP) r9XX.XNumeric(kontrolaVozidla, item.Name);

        if (item.Name == amII.PARAM_BUT_VERIF_KATEGORIE) rXXX.XHelp(amII.HELP_VERIF_KATEGORIE, ref stepsControl);
        if (item.Name == amII.PARAM_BUT_GEN_KATEGORIE) rXXX.XHelp(amII.HELP_GEN_KATEGORIE, ref stepsControl);
        if (item.Name == amII.PARAM_BUT_STEP_KATEGORIE) rXXX.XHelp(amII.HELP_STEP_KATEGORIE, ref stepsControl);
        if (item.Name == amII.PARAM_BUT_TSK_KATEGORIE) rXXX.XHelp(amII.HELP_TSK_KATEGORIE, ref stepsControl);
        // Like the lock codes handler, this matches on LockID, so any item in that lock group
        // opens the general help.
        if (item.LockID == amII.PARAM_BUT_KATEGORIE) rXXX.XHelp(amII.HELP_KATEGORIE, ref stepsControl);

        // Rebuilds the document so every change made above is shown at once.
        UpdateReport();
    }
    #endregion
}
