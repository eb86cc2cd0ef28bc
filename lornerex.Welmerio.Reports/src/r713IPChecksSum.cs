/*
 * Builds a two-page summary that counts an inspection's printable check messages by violation type
 * and by severity. MakeReport takes the inspection and app info from the parameters, loads the
 * user, vehicles and drivers once, seeds the report texts on first use, loads the template and
 * calls UpdateReport. UpdateReport zeroes the 29 counters and runs DoUpdateReport, which loads
 * each driver's data, feeds it to Calc to raise the counters, and writes the totals into the
 * template blocks. Each total goes into the _o or _z column chosen by FIR_OSOBY_BOOL, and the
 * other column gets a marker text. Every click on an active item ends in a full rebuild.
 */
namespace lornerex.Welmerio.Reports;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System.Drawing;

public class r713IPChecksSum : milaBexReport
{
    /// <summary>
    /// Inspection being reported. MakeReport returns before anything else is loaded when it is
    /// null, so the other methods read it with the null-forgiving operator.
    /// </summary>
    bbKONTROLA? KONTROLA = null;
    bbDBAppInfo? INFO = null;
    bbKONTROLAUZIVATEL? USER = null;
    /// <summary>
    /// Hidden in UpdateReport's finally block, so it is dismissed even when the update throws.
    /// </summary>
    TG_WAIT WAIT = new TG_WAIT();
    bbKONTROLAVOZIDLA[]? VOZIDLA = null;
    bbKONTROLARIDICI[]? RIDICI = null;
    /// <summary>
    /// Passed by ref to the text helpers, which may change it. When it is true at the start of an
    /// update, DoUpdateReport first refreshes USER through r9XX.UpdateUser.
    /// </summary>
    bool InitText = false;
    /// <summary>
    /// Starts at the opposite extremes, so the first driver's CAS_OD and CAS_DO always replace
    /// them. UpdateReport does not reset them, so later updates keep the widest range seen. With an
    /// empty driver list they stay at these values and the date text is built from them.
    /// </summary>
    DateTime StampOD = DateTime.MaxValue;
    DateTime StampDO = DateTime.MinValue;
    public r713IPChecksSum()
    {
    }
    /// <summary>
    /// Loads the template at construction. The parameterless constructor leaves that to MakeReport.
    /// </summary>
    public r713IPChecksSum(bbLng lng)
    {
        LoadTemplate();
    }

    /// <summary>
    /// Reads the embedded XML template and localizes it for this report type. MakeReport calls it
    /// again, so each generation starts from a fresh template.
    /// </summary>
    void LoadTemplate()
    {
        // nacteni sablony
        Template = bbReportItemDocument.LoadFromResource(bbResource.Resources.sr_r713IPChecksSum_xml()!);

        // preklad sablony
        Template.Localize(GetType(), null!);
    }
    /// <summary>
    /// ReportID also prefixes the Params key that MakeReport uses to mark that the texts were
    /// seeded.
    /// </summary>
    public override string ReportID =>
        REPLNG.k713IPChecksSum;

    public override string ReportName =>
        REPLNG.r815IPCheckSum;

    public override string? ReportDescription =>
        REPLNG.h713IPChecksSum;

    /// <summary>
    /// A new group object is created on each read.
    /// </summary>
    public override milaBexReportGroupInfo ReportGroup =>
        new grpIP();

    public override string[] WorkGroups => Array.Empty<string>();

    /// <summary>
    /// Enabled only for the language equal to milaBexReports.LanguageCode.
    /// </summary>
    protected override bool LanguageEnabledCode(string language) =>
        language == milaBexReports.LanguageCode;

    public override Image ReportIcon =>
        bbResource.Resources.icon_report_713IPChecksSum();

    /// <summary>
    /// MakeReport relies on both AppInfo and Kontrola being supplied, since it reads Info and
    /// Kontrola from the parameters.
    /// </summary>
    public override milaBexReportParams.ReportParamType[] RequiredParams =>
        [milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola];

    public override void MakeReport(milaBexReportParams reportparams)
    {
        INFO = reportparams.Info;
        KONTROLA = reportparams.Kontrola!;

        // Without an inspection nothing is loaded and no template is built, so the report stays as
        // it was.
        if (KONTROLA == null)
        {
            return;
        }

        // One commander serves the user, vehicle and driver loads and is disposed before the
        // report is drawn.
        using (bbDBCommander cmd = INFO.Database.CreateCommander())
        {
            // Nacist uzivatele
            USER = r9XX.LoadUser(cmd, KONTROLA!);

            // Nacist Vozidla
            VOZIDLA = bbKONTROLAVOZIDLA.Load(cmd, KONTROLA.ID_KONTROLA);

            // Nacist ridice
            RIDICI = bbKONTROLARIDICI.Load(cmd, KONTROLA.ID_KONTROLA);

            // Prvni nastaveni textu
            if (KONTROLA.Params.GetString(ReportID + REPLNG.l_time_stamp) == string.Empty)
            {
                // The Params key ReportID plus l_time_stamp marks that the texts were seeded.
                // While it is empty, FirstInitText sets up the firm and control texts. Storing
                // lReportRefresh under the key then skips this step on later runs.
                r9XX.FirstInitText(INFO, KONTROLA, USER, [REPLNG.XTextFirm, REPLNG.XTextContr], ref InitText);
                KONTROLA.Params.SetString(ReportID + REPLNG.l_time_stamp, REPLNG.lReportRefresh);
            }
        }

        // nacteni sablony
        LoadTemplate();

        // Update reportu
        UpdateReport();
    }

    /// <summary>
    /// Counters are zeroed here rather than in DoUpdateReport, so each rebuild, including one
    /// triggered by a click, counts from zero instead of adding to the previous totals.
    /// </summary>
    public void UpdateReport()
    {
        C1 = 0;
        C2 = 0;
        C3 = 0;
        C4 = 0;
        C5 = 0;
        C6 = 0;
        C7 = 0;
        C8 = 0;
        C9 = 0;
        C10 = 0;
        C11 = 0;
        C12 = 0;
        C13 = 0;
        C14 = 0;
        C15 = 0;
        C16 = 0;
        C17 = 0;
        C18 = 0;
        C19 = 0;
        C20 = 0;
        C21 = 0;
        C22 = 0;
        C23 = 0;
        C24 = 0;
        C25 = 0;
        C26 = 0;
        C27 = 0;
        C28 = 0;
        C29 = 0;

        try
        {
            DoUpdateReport();
        }
        finally
        {
            WAIT.Hide();
        }
    }

    /// <summary>
    /// Totals filled by Calc. C1–C6 count the n_589 message types and C7–C9 their severities.
    /// C10–C26 count the n_561 types and C27–C29 their severities.
    /// </summary>
    int C1 = 0;
    int C2 = 0;
    int C3 = 0;
    int C4 = 0;
    int C5 = 0;
    int C6 = 0;
    int C7 = 0;
    int C8 = 0;
    int C9 = 0;
    int C10 = 0;
    int C11 = 0;
    int C12 = 0;
    int C13 = 0;
    int C14 = 0;
    int C15 = 0;
    int C16 = 0;
    int C17 = 0;
    int C18 = 0;
    int C19 = 0;
    int C20 = 0;
    int C21 = 0;
    int C22 = 0;
    int C23 = 0;
    int C24 = 0;
    int C25 = 0;
    int C26 = 0;
    int C27 = 0;
    int C28 = 0;
    int C29 = 0;

    /// <summary>
    /// The pages are cleared first, so a second call rebuilds the document instead of appending
    /// blocks to it.
    /// </summary>
    public void DoUpdateReport()
    {
        // Odstraneni vsech Page
        Pages.ClearDocument();

        // Update User
        if (InitText)
        {
            r9XX.UpdateUser(INFO!, ref USER!, ref InitText);
        }

        // Specifikace z normy
        if (KONTROLA!.FIR_OSOBY_BOOL == KONTROLA!.FIR_ZBOZI_BOOL)
        {
            // When the two company flags are equal (both set or both clear), only block1 is shown
            // and no counting is done, so all counters stay at zero.
            AddBlock(REPLNG.block1);
            return;
        }

        // Souhrn kontrolovanych dnu
        int KontrolniDne = 0;

        // Each driver's data is loaded for that driver's own CAS_OD..CAS_DO range. KontrolniDne
        // sums each driver's stored ZKONTROL_DNU, separately from Calc's window.
        using (bbDBCommander cmd = INFO!.Database.CreateCommander())
        {
            // Seznam ridicu
            foreach (bbKONTROLARIDICI Riditel in RIDICI!)
            {
                // Nacteni dat
                bbDataIVRidic Data = new();
                // A new Data object is loaded for each driver, so one driver's messages are never
                // counted in another driver's pass.
                Data.Load(cmd, Riditel.CAS_OD, Riditel.CAS_DO, Riditel.ID_RIDICI, KONTROLA.ID_KONTROLA);

                // Vyhledani, Statistiky
                if (Riditel.CAS_OD < StampOD)
                {
                    StampOD = Riditel.CAS_OD;
                }
                if (Riditel.CAS_DO > StampDO)
                {
                    StampDO = Riditel.CAS_DO;
                }

                // Calc gets the running union of ranges, not this driver's own range. With drivers
                // covering days 1–10 and then days 5–20, the second call filters on days 1–20, but
                // still only over the second driver's messages.
                Calc(StampOD, StampDO, Data);
                KontrolniDne += Riditel.ZKONTROL_DNU;
            }
        }

        //Create Page
        AddBlock(REPLNG.block3);
        // Both blocks are added before any value is written, because the block2 items further down
        // are addressed by block name.
        AddBlock(REPLNG.block2);

        // Aktivace prvni Page
        SelectBlock(REPLNG.block3);

        // Zakladni identifikace dokumentu
        r9XX.SetValue(this, USER!, REPLNG.XTextContr);
        // The unqualified SetValue and SetColumns calls depend on block3 having been selected
        // above.
        SetValue(REPLNG.itcje, REPLNG.nextend, KONTROLA.CJ);
        // Both ends are converted to local time and joined as cconvFrom, start, cconvTo, end.
        SetValue(REPLNG.itdatez, REPLNG.nextend, $"{REPLNG.cconvFrom}{StampOD.ToLocalTime().ToString(REPLNG.cconvDatumCas)}{REPLNG.cconvTo}{StampDO.ToLocalTime().ToString(REPLNG.cconvDatumCas)}");
        SetValue(REPLNG.itdatematel, REPLNG.nextend, KONTROLA.FRM_NAZEV);

        // The two type labels swap with FIR_OSOBY_BOOL. When it is true, it_typ_o gets
        // texttypovefirmy0 and it_typ_z gets texttypovefirmy1; when it is false, the reverse.
        string strRIDIC = KONTROLA.FIR_OSOBY_BOOL ? REPLNG.texttypovefirmy0 : REPLNG.texttypovefirmy1;
        string strVOZ = KONTROLA.FIR_OSOBY_BOOL ? REPLNG.texttypovefirmy1 : REPLNG.texttypovefirmy0;

        SetValue(REPLNG.it_typ_o, REPLNG.nextend, strRIDIC);
        SetValue(REPLNG.it_typ_z, REPLNG.nextend, strVOZ);

        // Driver and vehicle counts are plain array lengths, so they include entries that raised
        // no counter.
        SetColumns(REPLNG.it_ridici_o, REPLNG.it_ridici_z, RIDICI!.Length.ToString());
        SetColumns(REPLNG.it_vozidla_o, REPLNG.it_vozidla_z, VOZIDLA!.Length.ToString());
        SetColumns(REPLNG.it_dny_o, REPLNG.it_dny_z, KontrolniDne.ToString());

        // Prace a odpocinek dle 589
        SetColumns(REPLNG.it_589_1_o, REPLNG.it_589_1_z, C1.ToString());
        SetColumns(REPLNG.it_589_2_o, REPLNG.it_589_2_z, C2.ToString());
        SetColumns(REPLNG.it_589_3_o, REPLNG.it_589_3_z, C3.ToString());
        SetColumns(REPLNG.it_589_4_o, REPLNG.it_589_4_z, C4.ToString());
        SetColumns(REPLNG.it_589_5_o, REPLNG.it_589_5_z, C5.ToString());
        SetColumns(REPLNG.it_589_6_o, REPLNG.it_589_6_z, C6.ToString());
        // The z rows take the severity counters in reverse order: z1 gets C9 (Zavazne, Mirne or
        // Zadne), z2 gets C8 (VelmiZavazne) and z3 gets C7 (Nejzavaznejsi).
        SetColumns(REPLNG.it_589_z1_o, REPLNG.it_589_z1_z, C9.ToString());
        SetColumns(REPLNG.it_589_z2_o, REPLNG.it_589_z2_z, C8.ToString());
        SetColumns(REPLNG.it_589_z3_o, REPLNG.it_589_z3_z, C7.ToString());

        // Rizeni a odpocinek dle 561
        SetColumns(REPLNG.it_561_1_o, REPLNG.it_561_1_z, C10.ToString());
        SetColumns(REPLNG.it_561_2_o, REPLNG.it_561_2_z, C11.ToString());
        SetColumns(REPLNG.it_561_3_o, REPLNG.it_561_3_z, C12.ToString());
        SetColumns(REPLNG.it_561_4_o, REPLNG.it_561_4_z, C13.ToString());
        SetColumns(REPLNG.it_561_5_o, REPLNG.it_561_5_z, C14.ToString());
        SetColumns(REPLNG.it_561_6_o, REPLNG.it_561_6_z, C15.ToString());
        SetColumns(REPLNG.it_561_7_o, REPLNG.it_561_7_z, C16.ToString());
        SetColumns(REPLNG.it_561_8_o, REPLNG.it_561_8_z, C17.ToString());
        SetColumns(REPLNG.it_561_9_o, REPLNG.it_561_9_z, C18.ToString());
        SetColumns(REPLNG.it_561_10_o, REPLNG.it_561_10_z, C19.ToString());
        SetColumns(REPLNG.it_561_11_o, REPLNG.it_561_11_z, C20.ToString());
        SetColumns(REPLNG.it_561_12_o, REPLNG.it_561_12_z, C21.ToString());
        SetColumns(REPLNG.it_561_13_o, REPLNG.it_561_13_z, C22.ToString());
        SetColumns(REPLNG.it_561_14_o, REPLNG.it_561_14_z, C23.ToString());

        // Pokracovani na druhe Page
        SetColumns(REPLNG.block2, REPLNG.it_561_15_o, REPLNG.it_561_15_z, C24.ToString());
        SetColumns(REPLNG.block2, REPLNG.it_561_16_o, REPLNG.it_561_16_z, C25.ToString());
        SetColumns(REPLNG.block2, REPLNG.it_561_17_o, REPLNG.it_561_17_z, C26.ToString());
        // As on the first page, z1 to z3 take C29, C28 and C27 in that order.
        SetColumns(REPLNG.block2, REPLNG.it_561_z1_o, REPLNG.it_561_z1_z, C29.ToString());
        SetColumns(REPLNG.block2, REPLNG.it_561_z2_o, REPLNG.it_561_z2_z, C28.ToString());
        SetColumns(REPLNG.block2, REPLNG.it_561_z3_o, REPLNG.it_561_z3_z, C27.ToString());
    }

    // Hodnota do sloupce podle typu firmy, druhy sloupec dostane oznaceni
    void SetColumns(string itemOsoby, string itemZbozi, string value)
    {
        // Only one cell of the pair carries the value. When FIR_OSOBY_BOOL is true, itemOsoby gets
        // it and itemZbozi gets texttypovefirmym; otherwise it is the other way round. For
        // example, a value of 3 with the flag false shows 3 under itemZbozi.
        if (KONTROLA!.FIR_OSOBY_BOOL)
        {
            SetValue(itemOsoby, REPLNG.nextend, value);
            SetValue(itemZbozi, REPLNG.nextend, REPLNG.texttypovefirmym);
        }
        else
        {
            SetValue(itemZbozi, REPLNG.nextend, value);
            SetValue(itemOsoby, REPLNG.nextend, REPLNG.texttypovefirmym);
        }
    }

    void SetColumns(string block, string itemOsoby, string itemZbozi, string value)
    {
        // Makes the same choice as the three-argument overload, but writes into the named block.
        if (KONTROLA!.FIR_OSOBY_BOOL)
        {
            SetValue(block, itemOsoby, REPLNG.nextend, value);
            SetValue(block, itemZbozi, REPLNG.nextend, REPLNG.texttypovefirmym);
        }
        else
        {
            SetValue(block, itemZbozi, REPLNG.nextend, value);
            SetValue(block, itemOsoby, REPLNG.nextend, REPLNG.texttypovefirmym);
        }
    }

    public override void ActiveItemClicked(bbReportItem item, object? userParams)
    {
        // The checks are separate ifs, not else-ifs. Text edits and deletes go through helpers
        // that can change InitText by ref. Whatever was clicked, even itcje or an unhandled item,
        // the method then rebuilds the whole report.
        if (item.Name == REPLNG.itcje)
        {
            DoReportEvent(bbReport.ReportPrint, null);
        }
        if (item.Name == REPLNG.XTextContr)
        {
            rXXX.XTextDB(INFO!, USER!, REPLNG.XTextContr, ref InitText);
        }
        // The XTextFirmEdit item edits the stored XTextFirm text.
        if (item.Name == REPLNG.XTextFirmEdit)
        {
            rXXX.XTextDB(INFO!, USER!, REPLNG.XTextFirm, ref InitText);
        }
        if (item.Name == REPLNG.DeleteTexts)
        {
            // DeleteTexts removes only the XTextFirm text. The XTextContr text is left in place.
            r9XX.ItemDeleteDB(INFO!, USER!, REPLNG.XTextFirm, ref InitText);
        }

        // update reportu
        UpdateReport();
    }
    /// <summary>
    /// Counts printable messages with CAS_DO in the window (osd, dod]. A message ending exactly at
    /// osd is left out; one ending exactly at dod is counted. For example, a printable 589 message
    /// for a shift over 13 hours with severity VelmiZavazne and law code GLobalCode589 raises C2 and
    /// C8 by one each.
    /// </summary>
    void Calc(DateTime osd, DateTime dod, bbDataIVRidic Data)
    {
        // Each flag marks that the current message matched a 589 type or a 561 type. Each flag is
        // cleared after its severity step, so it never carries over; otherwise the next message
        // would be counted by severity without matching any type.
        bool bCalc36_3ge = false;
        bool bCalc36_3le = false;
        foreach (AetrMessage A in Data.Aetr.Messages)
        {
            if (A.Printable == false)
                continue;
            if (A.CAS_DO <= osd || A.CAS_DO > dod)
                continue;
            // TYP
            Type Tpzpu = A.GetType();

            // Types are compared exactly, so a subclass of a listed type is not counted. A message
            // has one runtime type and the listed types are distinct, so each message raises at
            // most one of C1–C6.
            if (Tpzpu == typeof(n_589_5A_msg_PracDobaVTydnuViceNez60Hodin) ||
                Tpzpu == typeof(n_589_PD_CR_msg_PracDobaVTydnuViceNez60Hodin))
            {
                C1++;
                bCalc36_3ge = true;
            }
            if (Tpzpu == typeof(n_589_5A_msg_DelkaSmenyPrekracuje13Hodin) ||
                Tpzpu == typeof(n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin))
            {
                C2++;
                bCalc36_3ge = true;
            }
            if (Tpzpu == typeof(n_589_5A_msg_DelkaNocniSmenyPrekracuje10Hodin) ||
                Tpzpu == typeof(n_589_PD_CR_msg_DelkaNocniSmenyPrekracuje10Hodin))
            {
                C3++;
                bCalc36_3ge = true;
            }
            if (Tpzpu == typeof(n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami) ||
                Tpzpu == typeof(n_589_PD_CR_msg_NeposkytnutiOdpocinkuMeziSmenami))
            {
                C4++;
                bCalc36_3ge = true;
            }
            if (Tpzpu == typeof(n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu) ||
                Tpzpu == typeof(n_589_PD_CR_msg_NeposkytnutiOdpocinkuVTydnu))
            {
                C5++;
                bCalc36_3ge = true;
            }
            // All four break variants, from both families, feed C6.
            if (Tpzpu == typeof(n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin) ||
                Tpzpu == typeof(n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin) ||
                Tpzpu == typeof(n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin) ||
                Tpzpu == typeof(n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin))
            {
                C6++;
                bCalc36_3ge = true;
            }

            // if "parent" is true
            if (bCalc36_3ge)
            {
                // counter
                if (A.Zavaznost == AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
                {
                    // C1–C6 ignore ZakonKod, but C7–C9 need it to equal GLobalCode589. A matched
                    // message with another law code raises only its type counter, so C1–C6 can sum
                    // to more than C7–C9.
                    if (A.ZakonKod == REPLNG.GLobalCode589)
                    {
                        C7++;
                    }
                }
                if (A.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                {
                    if (A.ZakonKod == REPLNG.GLobalCode589)
                    {
                        C8++;
                    }
                }
                // Three severities share C9. A severity other than the five tested here raises
                // none of C7–C9.
                if (A.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne ||
                    A.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne ||
                    A.Zavaznost == AetrMessage.AetrMessageZavaznost.Zadne)
                {
                    if (A.ZakonKod == REPLNG.GLobalCode589)
                    {
                        C9++;
                    }
                }
                bCalc36_3ge = false;
            }

            // The 561 checks run after the 589 ones, on the same message. Because a message has a
            // single type, it lands in at most one counter among C1–C26.
            if (Tpzpu == typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin) ||
                Tpzpu == typeof(n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin) ||
                Tpzpu == typeof(n_561_2017_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu))
            {
                C10++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin))
            {
                C11++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin))
            {
                C12++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_NedodrzeniPrestavkyVRizeni))
            {
                C13++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin) ||
                Tpzpu == typeof(n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin) ||
                Tpzpu == typeof(n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna) ||
                Tpzpu == typeof(n_561_2017_msg_NenalezenDenniOdpocinek24))
            {
                C14++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_DobaOdpocinku30Pod9Hodin) ||
                Tpzpu == typeof(n_561_2017_msg_NenalezenDenniOdpocinek30))
            {
                C15++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_NedostatecnaDobaTOD24) ||
                Tpzpu == typeof(n_561_2017_msg_NedostatecnaDobaTOD45) ||
                Tpzpu == typeof(n_561_2017_msg_NenalezenTydenniOdpocinek))
            {
                C16++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD6))
            {
                C17++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_MezinarodniDopravaNeumistenaNahrada))
            {
                C18++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_OdpocinekVeVozidle))
            {
                C19++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_ZamestnavatelNehradiNaklady))
            {
                C20++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_PrekrocenaDobaMeziTOD12))
            {
                C21++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_NedostatecnaDobaTOD69))
            {
                C22++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna))
            {
                C23++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_BezMistaBydliste))
            {
                C24++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_SouvislostMeziMzdouAVzdalenosti))
            {
                C25++;
                bCalc36_3le = true;
            }
            if (Tpzpu == typeof(n_561_2017_msg_ChybnaOrganizacePouceni))
            {
                C26++;
                bCalc36_3le = true;
            }

            // if "parent" is true
            if (bCalc36_3le)
            {
                // counter
                if (A.Zavaznost == AetrMessage.AetrMessageZavaznost.Nejzavaznejsi)
                {
                    // Same gating as for 589, with GlobalCode561. For example, a
                    // NedodrzeniPrestavkyVRizeni message with severity Nejzavaznejsi and that code
                    // raises C13 and C27.
                    if (A.ZakonKod == REPLNG.GlobalCode561)
                    {
                        C27++;
                    }
                }
                if (A.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne)
                {
                    if (A.ZakonKod == REPLNG.GlobalCode561)
                    {
                        C28++;
                    }
                }
                if (A.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne ||
                    A.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne ||
                    A.Zavaznost == AetrMessage.AetrMessageZavaznost.Zadne)
                {
                    if (A.ZakonKod == REPLNG.GlobalCode561)
                    {
                        C29++;
                    }
                }

                bCalc36_3le = false;
            }
        }
    }

}
