/*
 * Builds a summary report for one inspection record. MakeReport stores the parameters, loads the
 * user, vehicle and driver records, runs a one-time text setup and reloads the template, then
 * UpdateReport fills it. For each driver record, DoUpdateReport loads that driver's message data
 * and widens a shared date range, and Closing tallies the messages by exact type into 29 counters,
 * adding to a severity counter when the message's law code matches. The tallies go into one of two
 * column layouts, chosen by which of FIR_OSOBY_BOOL and FIR_ZBOZI_BOOL is set. These methods share
 * the loaded records, counters and range through instance fields, so MakeReport must run before
 * UpdateReport, and ActiveItemClicked rebuilds the report after every click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Libs.Report;

using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report plugin built on milaBexReport. The overrides in the SETTINGS region describe the
    /// report to its host (id, name, group, icon, languages, required parameters), and the rest
    /// builds the document from the template that LoadTemplate reads.
    /// </summary>
    public class r815IPCheckSum : milaBexReport
    {
        #region SETTINGS
        /// <summary>
        /// Creates the report without loading a template, so Template stays as the base class
        /// leaves it until MakeReport calls LoadTemplate.
        /// </summary>
        public r815IPCheckSum()
            : base()
        {

        }

        /// <summary>
        /// Loads the template right away, so the report has a Template before MakeReport runs;
        /// MakeReport still loads it again.
        /// </summary>
        public r815IPCheckSum(bbLng lng)
            : base()
        {
            LoadTemplate();
        }

        private void LoadTemplate()
        {
            // The template is stored as a byte array under the resource name Template for this
            // class. GetObject returns null for a missing key, and casting null to byte[] passes
            // that null on to LoadFromResource.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(r815IPCheckSum));
            Template = bbReportItemDocument.LoadFromResource((byte[])resources.GetObject("Template"));
            // Each call replaces Template with a freshly read document, so localization is applied
            // to every new copy; null is passed as the second argument.
            Template.Localize(this.GetType(), null);
        }

        public override string ReportID
        {
            get
            {
                // The id also prefixes the parameter key that MakeReport uses as the first-run
                // marker, so a different id makes every stored inspection look uninitialized to
                // this report again.
                return public_const.reportid;
            }
        }


        public override string ReportName
        {
            get
            {
                return (string)REPLNG.r815IPCheckSum;
            }
        }


        public override string ReportDescription
        {
            get
            {
                // Returned as the constant stands, while ReportName goes through REPLNG.
                return public_const.r815description;
            }
        }


        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                // Each read constructs a new grpIP instance rather than returning a shared one.
                return new grpIP();
            }
        }


        public override string[] WorkGroups
        {
            get
            {
                // Each read returns a fresh one-element array, so a caller that changes it does
                // not affect later reads.
                return new string[] { public_const.r815Work };
            }
        }

        protected override bool LanguageEnabledCode(string language)
        {
            // String == is an ordinal, case-sensitive comparison, so only the exact text of
            // reportlang enables the report.
            return language == public_const.reportlang;
        }


        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return global::Report815_IPCheckSum.Properties.Resources.IPSumT;
            }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads exactly these two parameters, as reportparams.Info and
                // reportparams.Kontrola.
                return new milaBexReportParams.ReportParamType[] {milaBexReportParams.ReportParamType.AppInfo,
                                                              milaBexReportParams.ReportParamType.Kontrola};
            }
        }

        #endregion


        #region PRIVATE VARIABLES
        /// <summary>
        /// Created along with the report instance; UpdateReport hides it in a finally block after
        /// every rebuild.
        /// </summary>
        lornerex.Welmerio.Forms.TG_WAIT fm_wait = new lornerex.Welmerio.Forms.TG_WAIT();
        /// <summary>
        /// Inspection record from the last MakeReport call. DoUpdateReport reads its two flags, id,
        /// CJ and FRM_NAZEV from it without a null check.
        /// </summary>
        bbKONTROLA kontrola;
        /// <summary>
        /// Application info from the report parameters. Its Database opens the commanders in
        /// MakeReport and DoUpdateReport, and it is passed to the r9XX and rXXX helpers.
        /// </summary>
        bbDBAppInfo info;
        /// <summary>
        /// Loaded by r9XX.LoadUser in MakeReport and passed by ref to r9XX.UpdateUser, so that
        /// helper may replace the instance shown in the report.
        /// </summary>
        bbKONTROLAUZIVATEL user;
        /// <summary>
        /// Driver records for the inspection, from bbKONTROLARIDICI.Load. DoUpdateReport casts each
        /// element to bbKONTROLARIDICI, and its Length is written as a count.
        /// </summary>
        object[] ridiciarray;
        /// <summary>
        /// Filled by bbKONTROLAVOZIDLA.Load for the inspection id. Only its Length reaches the
        /// report, as p815_vozidlaarraysum or p815_vozidlaarraysum2.
        /// </summary>
        object[] osobyarray;
        /// <summary>
        /// Passed by ref to FirstInitText, UpdateUser, XTextDB and ItemDeleteDB, which may change
        /// it. DoUpdateReport calls UpdateUser only while it is true.
        /// </summary>
        bool d;

        #endregion

        #region RELOAD
        /// <summary>
        /// Earliest start and latest end over the driver records. Starting at the extremes lets the
        /// first record set both. Nothing resets them, so a later UpdateReport keeps the range from
        /// earlier runs, and the range can only widen.
        /// </summary>
        DateTime cd1 = DateTime.MaxValue, cd2 = DateTime.MinValue;

        /// <summary>
        /// Entry point called by the host. It stores the parameters, loads the records, runs the
        /// one-time text setup, reloads the template and builds the document.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            info = reportparams.Info;
            kontrola = reportparams.Kontrola;

            // With no inspection, nothing is loaded and no document is built, but info is already
            // stored from the parameters.
            if (kontrola is null)
            {
                return;
            }

            // One commander serves all three loads and the first-run check, and it is disposed
            // before the template is reloaded.
            using (bbDBCommander c = info.Database.CreateCommander())
            {
                user = r9XX.LoadUser(c, kontrola);
                // Loaded by the inspection id; later code uses only the length of this array.
                osobyarray = bbKONTROLAVOZIDLA.Load(c, kontrola.ID_KONTROLA);
                // DoUpdateReport walks these records in the order Load returns them, and that
                // order decides how cd1 and cd2 widen while each driver is tallied.
                ridiciarray = bbKONTROLARIDICI.Load(c, kontrola.ID_KONTROLA);

                // An empty string for the key ReportID plus param_init marks an inspection that
                // this report has not yet set up.
                if (kontrola.Params.GetString(ReportID + public_const.param_init) == string.Empty)
                {
                    // Sets up the texts under keys t1 and t2 for this user. It may change d
                    // through ref, and DoUpdateReport checks d later.
                    r9XX.FirstInitText(info, kontrola, user, [public_const.t1, public_const.t2], ref d);
                    // Writing init_stop makes the check above fail on later calls, so the setup
                    // runs only while the stored value is empty.
                    kontrola.Params.SetString(ReportID + public_const.param_init, public_const.init_stop);
                }
            }

            // The template is reloaded on every MakeReport, so a report built earlier starts again
            // from a clean template.
            LoadTemplate();
            UpdateReport();
        }

        // Variables
        int count_ridic_540_nepravidelny_odpocinek_1tydenne_obrazkove_tachografy;
        /// <summary>
        /// One counter per group of message types tallied in Closing, each written to the template
        /// field whose key ends with the same suffix. The last six 589 and 561 counters hold
        /// severity counts, added on top of the per-kind counts.
        /// </summary>
        int count_ridic_541_nepravidelny_odpocinek_2tydenne_profesionalni_tachografy;
        int count_ridic_589_zdravotni_prohlidky_ridic;
        int count_ridic_589_3A_prerusovana_pracdoba;
        int count_ridic_589_4_noc;
        int count_ridic_589_5A_vterave_podminky_nucene;
        int count_ridic_561_3_dojezd_zrazeni_prechodmalychvelkychspoju;
        int count_ridic_561_6_7_dojezdrizeni_prekroceniprotinohou;
        int count_ridic_561_8_pauzarizeni;
        int count_ridic_561_9_odpocinekzpupoblizkepredeslayk;
        int count_ridic_561_10_odpocinekoblizkepredeslayk;
        int count_ridic_561_11_odpocinekoblizkepredeslayk;
        int count_ridic_561_13_odpocinekpullonu;
        int count_ridic_561_NC_tachogram_nezajistena_hlasatelnajizdaprecpriomova;
        int count_ridic_561_NCB_tachogram_pouceni_vsapsibe;
        int count_ridic_561_20_pouceni_dalsipraceridice;
        int count_ridic_561_20_naklady_zamestnavatel;
        int count_ridic_561_12_odpocinekvirovemmerou;
        int count_ridic_561_NC_opatreni_neurcen;
        int count_ridic_561_nepravidelna_prestavka;
        int count_ridic_561_bez_mista_bydliste;
        int count_ridic_561_mzda_vzdalenost;
        int count_ridic_561_chybna_organizace;
        int count_ridic_589_8_pracdoba_uklid;
        int count_ridic_589_7_pracdoba_udrzovacky;
        int count_ridic_589_6_pracdoba_viznam;
        int count_ridic_561_opatreni_ostatni;
        int count_ridic_561_opatreni_3;
        int count_ridic_561_opatreni_4;

        #endregion

        #region CREATE_REPORT
        /// <summary>
        /// Rebuilds the whole document from the records that MakeReport loaded, so MakeReport must
        /// have run first: kontrola, ridiciarray and osobyarray are read without null checks. The
        /// counters are zeroed here so that repeated rebuilds do not add to earlier totals.
        /// </summary>
        public void UpdateReport()
        {
            count_ridic_540_nepravidelny_odpocinek_1tydenne_obrazkove_tachografy = 0;
            count_ridic_541_nepravidelny_odpocinek_2tydenne_profesionalni_tachografy = 0;
            count_ridic_589_zdravotni_prohlidky_ridic = 0;
            count_ridic_589_3A_prerusovana_pracdoba = 0;
            count_ridic_589_4_noc = 0;
            count_ridic_589_5A_vterave_podminky_nucene = 0;
            count_ridic_561_3_dojezd_zrazeni_prechodmalychvelkychspoju = 0;
            count_ridic_561_6_7_dojezdrizeni_prekroceniprotinohou = 0;
            count_ridic_561_8_pauzarizeni = 0;
            count_ridic_561_9_odpocinekzpupoblizkepredeslayk = 0;
            count_ridic_561_10_odpocinekoblizkepredeslayk = 0;
            count_ridic_561_11_odpocinekoblizkepredeslayk = 0;
            count_ridic_561_13_odpocinekpullonu = 0;
            count_ridic_561_NC_tachogram_nezajistena_hlasatelnajizdaprecpriomova = 0;
            count_ridic_561_NCB_tachogram_pouceni_vsapsibe = 0;
            count_ridic_561_20_pouceni_dalsipraceridice = 0;
            count_ridic_561_20_naklady_zamestnavatel = 0;
            count_ridic_561_12_odpocinekvirovemmerou = 0;
            count_ridic_561_NC_opatreni_neurcen = 0;
            count_ridic_561_nepravidelna_prestavka = 0;
            count_ridic_561_bez_mista_bydliste = 0;
            count_ridic_561_mzda_vzdalenost = 0;
            count_ridic_561_chybna_organizace = 0;
            count_ridic_589_8_pracdoba_uklid = 0;
            count_ridic_589_7_pracdoba_udrzovacky = 0;
            count_ridic_589_6_pracdoba_viznam = 0;
            count_ridic_561_opatreni_ostatni = 0;
            count_ridic_561_opatreni_3 = 0;
            count_ridic_561_opatreni_4 = 0;
            // The finally block hides fm_wait even when DoUpdateReport throws, and the exception
            // still reaches the caller.
            try
            {
                DoUpdateReport();
            }
            finally
            {
                fm_wait.Hide();
            }
        }

        /// <summary>
        /// Clears the pages, refreshes the user if needed, checks the flags, tallies messages per
        /// driver record, then writes the header fields and one of two column layouts.
        /// </summary>
        public void DoUpdateReport()
        {
            // Clearing first keeps repeated calls from appending blocks to the previous document.
            Pages.ClearDocument();

            if (d)
            {
                // Runs before anything is drawn, so r9XX.SetValue below shows the refreshed user.
                r9XX.UpdateUser(info, ref user, ref d);
            }

            // Equal flags, both set or both clear, give no way to choose a column layout. Only the
            // noFR block is added and nothing is counted. Past this check, exactly one of the two
            // flags is set.
            if (kontrola.FIR_OSOBY_BOOL == kontrola.FIR_ZBOZI_BOOL)
            {
                AddBlock(public_const.noFR);
                return;
            }

            // Sum of ZKONTROL_DNU over all driver records, not the number of records. For example,
            // three records with 5, 7 and 0 give 15, while ridiciarray.Length gives 3.
            int pocetridicu = 0;

            // A second commander is opened for the per-driver loads and disposed before any field
            // is written.
            using (bbDBCommander c = info.Database.CreateCommander())
            {
                // The foreach casts each element to bbKONTROLARIDICI, so an element of another
                // type throws InvalidCastException.
                foreach (bbKONTROLARIDICI ki in ridiciarray)
                {
                    bbDataIVRidic iv = new bbDataIVRidic();
                    // Loads this driver's message data between CAS_OD and CAS_DO. A new
                    // bbDataIVRidic for each record keeps the drivers' data apart.
                    iv.Load(c, ki.CAS_OD, ki.CAS_DO, ki.ID_RIDICI, kontrola.ID_KONTROLA);
                    // The range is widened before Closing, so each driver's messages are filtered
                    // against the range of all records so far, not just that driver's own. For
                    // example, with a record from the 1st to the 5th followed by one from the 3rd
                    // to the 10th, the second driver's messages are taken from after the 1st up to
                    // the 10th.
                    if (ki.CAS_OD < cd1)
                    {
                        cd1 = ki.CAS_OD;
                    }
                    if (ki.CAS_DO > cd2)
                    {
                        cd2 = ki.CAS_DO;
                    }
                    // Closing's parameters shadow the fields of the same names but receive their
                    // current values.
                    Closing(cd1, cd2, iv);
                    pocetridicu = pocetridicu + ki.ZKONTROL_DNU;
                }
            }

            lornerex.Welmerio.Reports.rXXX.FootService(this, info);

            AddBlock(public_const.iv);
            AddBlock(public_const.r815_content);

            // iv is selected before the three-argument SetValue calls that follow; the calls for
            // the last six field pairs in each branch name r815_content explicitly.
            SelectBlock(public_const.iv);
            // usser
            r9XX.SetValue(this, user, public_const.t2);

            SetValue(public_const.p815_content_cas, public_const.proc_string_add, kontrola.CJ);
            // The period text is p815_text_od, then cd1 as a local short date, then p815_text_do
            // and cd2. With no driver records the fields still hold DateTime.MaxValue and
            // DateTime.MinValue.
            SetValue(public_const.p815_content_kont, public_const.proc_string_add, public_const.p815_text_od + cd1.ToLocalTime().ToString(public_const.strshortdate) + public_const.p815_text_do + cd2.ToLocalTime().ToString(public_const.strshortdate));
            SetValue(public_const.p815_content_frm, public_const.proc_string_add, kontrola.FRM_NAZEV);

            // With FIR_OSOBY_BOOL, the tallies go to the p815_count_ridic_* fields and each paired
            // p815_count_opatreni field from 36 to 64 gets notApl; the else branch swaps every
            // pair. Pairs follow the counter order: 540 with 36, 541 with 37, the 589 health
            // counter with 38, and so on up to opatreni_4 with 64.
            if (kontrola.FIR_OSOBY_BOOL)
            {
                SetValue(public_const.p815_third_2, public_const.proc_string_add, public_const.third_yes);
                SetValue(public_const.p815_third_1, public_const.proc_string_add, public_const.third_no);
                // In this layout ridiciarray's length goes to p815_ridiciarraysum and osobyarray's
                // to p815_vozidlaarraysum, and their partner keys get notApl.
                SetValue(public_const.p815_ridiciarraysum, public_const.proc_string_add, (ridiciarray.Length).ToString());
                SetValue(public_const.p815_osobyarraysum, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_vozidlaarraysum, public_const.proc_string_add, osobyarray.Length.ToString());
                SetValue(public_const.p815_vozidlaarraysum2, public_const.proc_string_add, public_const.notApl);
                // pocetridicu goes to p815_pocrid in this branch and to p815_pocos in the other.
                SetValue(public_const.p815_pocrid, public_const.proc_string_add, (pocetridicu).ToString());
                SetValue(public_const.p815_pocos, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_540_nepravidelny_odpocinek_1tydenne_obrazkove_tachografy, public_const.proc_string_add, count_ridic_540_nepravidelny_odpocinek_1tydenne_obrazkove_tachografy.ToString());
                SetValue(public_const.p815_count_opatreni_36, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_541_nepravidelny_odpocinek_2tydenne_profesionalni_tachografy, public_const.proc_string_add, count_ridic_541_nepravidelny_odpocinek_2tydenne_profesionalni_tachografy.ToString());
                SetValue(public_const.p815_count_opatreni_37, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_589_zdravotni_prohlidky_ridic, public_const.proc_string_add, count_ridic_589_zdravotni_prohlidky_ridic.ToString());
                SetValue(public_const.p815_count_opatreni_38, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_589_3A_prerusovana_pracdoba, public_const.proc_string_add, count_ridic_589_3A_prerusovana_pracdoba.ToString());
                SetValue(public_const.p815_count_opatreni_39, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_589_4_noc, public_const.proc_string_add, count_ridic_589_4_noc.ToString());
                SetValue(public_const.p815_count_opatreni_40, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_589_5A_vterave_podminky_nucene, public_const.proc_string_add, count_ridic_589_5A_vterave_podminky_nucene.ToString());
                SetValue(public_const.p815_count_opatreni_41, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_589_8_pracdoba_uklid, public_const.proc_string_add, count_ridic_589_8_pracdoba_uklid.ToString());
                SetValue(public_const.p815_count_opatreni_42, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_589_7_pracdoba_udrzovacky, public_const.proc_string_add, count_ridic_589_7_pracdoba_udrzovacky.ToString());
                SetValue(public_const.p815_count_opatreni_43, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_589_6_pracdoba_viznam, public_const.proc_string_add, count_ridic_589_6_pracdoba_viznam.ToString());
                SetValue(public_const.p815_count_opatreni_44, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_3_dojezd_zrazeni_prechodmalychvelkychspoju, public_const.proc_string_add, count_ridic_561_3_dojezd_zrazeni_prechodmalychvelkychspoju.ToString());
                SetValue(public_const.p815_count_opatreni_45, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_6_7_dojezdrizeni_prekroceniprotinohou, public_const.proc_string_add, count_ridic_561_6_7_dojezdrizeni_prekroceniprotinohou.ToString());
                SetValue(public_const.p815_count_opatreni_46, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_8_pauzarizeni, public_const.proc_string_add, count_ridic_561_8_pauzarizeni.ToString());
                SetValue(public_const.p815_count_opatreni_47, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_9_odpocinekzpupoblizkepredeslayk, public_const.proc_string_add, count_ridic_561_9_odpocinekzpupoblizkepredeslayk.ToString());
                SetValue(public_const.p815_count_opatreni_48, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_10_odpocinekoblizkepredeslayk, public_const.proc_string_add, count_ridic_561_10_odpocinekoblizkepredeslayk.ToString());
                SetValue(public_const.p815_count_opatreni_49, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_11_odpocinekoblizkepredeslayk, public_const.proc_string_add, count_ridic_561_11_odpocinekoblizkepredeslayk.ToString());
                SetValue(public_const.p815_count_opatreni_50, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_13_odpocinekpullonu, public_const.proc_string_add, count_ridic_561_13_odpocinekpullonu.ToString());
                SetValue(public_const.p815_count_opatreni_51, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_NC_tachogram_nezajistena_hlasatelnajizdaprecpriomova, public_const.proc_string_add, count_ridic_561_NC_tachogram_nezajistena_hlasatelnajizdaprecpriomova.ToString());
                SetValue(public_const.p815_count_opatreni_52, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_NCB_tachogram_pouceni_vsapsibe, public_const.proc_string_add, count_ridic_561_NCB_tachogram_pouceni_vsapsibe.ToString());
                SetValue(public_const.p815_count_opatreni_53, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_20_pouceni_dalsipraceridice, public_const.proc_string_add, count_ridic_561_20_pouceni_dalsipraceridice.ToString());
                SetValue(public_const.p815_count_opatreni_54, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_20_naklady_zamestnavatel, public_const.proc_string_add, count_ridic_561_20_naklady_zamestnavatel.ToString());
                SetValue(public_const.p815_count_opatreni_55, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_12_odpocinekvirovemmerou, public_const.proc_string_add, count_ridic_561_12_odpocinekvirovemmerou.ToString());
                SetValue(public_const.p815_count_opatreni_56, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_NC_opatreni_neurcen, public_const.proc_string_add, count_ridic_561_NC_opatreni_neurcen.ToString());
                SetValue(public_const.p815_count_opatreni_57, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_ridic_561_nepravidelna_prestavka, public_const.proc_string_add, count_ridic_561_nepravidelna_prestavka.ToString());
                SetValue(public_const.p815_count_opatreni_58, public_const.proc_string_add, public_const.notApl);
                // From here on the block name r815_content is passed explicitly, and the else
                // branch does the same for these six pairs.
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_bez_mista_bydliste, public_const.proc_string_add, count_ridic_561_bez_mista_bydliste.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_59, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_mzda_vzdalenost, public_const.proc_string_add, count_ridic_561_mzda_vzdalenost.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_60, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_chybna_organizace, public_const.proc_string_add, count_ridic_561_chybna_organizace.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_61, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_opatreni_ostatni, public_const.proc_string_add, count_ridic_561_opatreni_ostatni.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_62, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_opatreni_3, public_const.proc_string_add, count_ridic_561_opatreni_3.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_63, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_opatreni_4, public_const.proc_string_add, count_ridic_561_opatreni_4.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_64, public_const.proc_string_add, public_const.notApl);

            }
            else
            {
                // Mirror of the branch above for FIR_ZBOZI_BOOL. third_1 and third_2 swap their
                // yes and no texts, and each count moves from its ridic field to its paired
                // opatreni field.
                SetValue(public_const.p815_third_2, public_const.proc_string_add, public_const.third_no);
                SetValue(public_const.p815_third_1, public_const.proc_string_add, public_const.third_yes);
                SetValue(public_const.p815_ridiciarraysum, public_const.proc_string_add, public_const.notApl);
                // In this layout ridiciarray.Length is written under p815_osobyarraysum, and
                // osobyarray.Length under p815_vozidlaarraysum2.
                SetValue(public_const.p815_osobyarraysum, public_const.proc_string_add, ridiciarray.Length.ToString());
                SetValue(public_const.p815_vozidlaarraysum, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_vozidlaarraysum2, public_const.proc_string_add, osobyarray.Length.ToString());
                SetValue(public_const.p815_pocrid, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_pocos, public_const.proc_string_add, pocetridicu.ToString());
                SetValue(public_const.p815_count_ridic_540_nepravidelny_odpocinek_1tydenne_obrazkove_tachografy, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_36, public_const.proc_string_add, count_ridic_540_nepravidelny_odpocinek_1tydenne_obrazkove_tachografy.ToString());
                SetValue(public_const.p815_count_ridic_541_nepravidelny_odpocinek_2tydenne_profesionalni_tachografy, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_37, public_const.proc_string_add, count_ridic_541_nepravidelny_odpocinek_2tydenne_profesionalni_tachografy.ToString());
                SetValue(public_const.p815_count_ridic_589_zdravotni_prohlidky_ridic, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_38, public_const.proc_string_add, count_ridic_589_zdravotni_prohlidky_ridic.ToString());
                SetValue(public_const.p815_count_ridic_589_3A_prerusovana_pracdoba, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_39, public_const.proc_string_add, count_ridic_589_3A_prerusovana_pracdoba.ToString());
                SetValue(public_const.p815_count_ridic_589_4_noc, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_40, public_const.proc_string_add, count_ridic_589_4_noc.ToString());
                SetValue(public_const.p815_count_ridic_589_5A_vterave_podminky_nucene, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_41, public_const.proc_string_add, count_ridic_589_5A_vterave_podminky_nucene.ToString());
                SetValue(public_const.p815_count_ridic_589_8_pracdoba_uklid, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_42, public_const.proc_string_add, count_ridic_589_8_pracdoba_uklid.ToString());
                SetValue(public_const.p815_count_ridic_589_7_pracdoba_udrzovacky, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_43, public_const.proc_string_add, count_ridic_589_7_pracdoba_udrzovacky.ToString());
                SetValue(public_const.p815_count_ridic_589_6_pracdoba_viznam, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_44, public_const.proc_string_add, count_ridic_589_6_pracdoba_viznam.ToString());
                SetValue(public_const.p815_count_ridic_561_3_dojezd_zrazeni_prechodmalychvelkychspoju, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_45, public_const.proc_string_add, count_ridic_561_3_dojezd_zrazeni_prechodmalychvelkychspoju.ToString());
                SetValue(public_const.p815_count_ridic_561_6_7_dojezdrizeni_prekroceniprotinohou, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_46, public_const.proc_string_add, count_ridic_561_6_7_dojezdrizeni_prekroceniprotinohou.ToString());
                SetValue(public_const.p815_count_ridic_561_8_pauzarizeni, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_47, public_const.proc_string_add, count_ridic_561_8_pauzarizeni.ToString());
                SetValue(public_const.p815_count_ridic_561_9_odpocinekzpupoblizkepredeslayk, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_48, public_const.proc_string_add, count_ridic_561_9_odpocinekzpupoblizkepredeslayk.ToString());
                SetValue(public_const.p815_count_ridic_561_10_odpocinekoblizkepredeslayk, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_49, public_const.proc_string_add, count_ridic_561_10_odpocinekoblizkepredeslayk.ToString());
                SetValue(public_const.p815_count_ridic_561_11_odpocinekoblizkepredeslayk, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_50, public_const.proc_string_add, count_ridic_561_11_odpocinekoblizkepredeslayk.ToString());
                SetValue(public_const.p815_count_ridic_561_13_odpocinekpullonu, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_51, public_const.proc_string_add, count_ridic_561_13_odpocinekpullonu.ToString());
                SetValue(public_const.p815_count_ridic_561_NC_tachogram_nezajistena_hlasatelnajizdaprecpriomova, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_52, public_const.proc_string_add, count_ridic_561_NC_tachogram_nezajistena_hlasatelnajizdaprecpriomova.ToString());
                SetValue(public_const.p815_count_ridic_561_NCB_tachogram_pouceni_vsapsibe, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_53, public_const.proc_string_add, count_ridic_561_NCB_tachogram_pouceni_vsapsibe.ToString());
                SetValue(public_const.p815_count_ridic_561_20_pouceni_dalsipraceridice, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_54, public_const.proc_string_add, count_ridic_561_20_pouceni_dalsipraceridice.ToString());
                SetValue(public_const.p815_count_ridic_561_20_naklady_zamestnavatel, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_55, public_const.proc_string_add, count_ridic_561_20_naklady_zamestnavatel.ToString());
                SetValue(public_const.p815_count_ridic_561_12_odpocinekvirovemmerou, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_56, public_const.proc_string_add, count_ridic_561_12_odpocinekvirovemmerou.ToString());
                SetValue(public_const.p815_count_ridic_561_NC_opatreni_neurcen, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_57, public_const.proc_string_add, count_ridic_561_NC_opatreni_neurcen.ToString());
                SetValue(public_const.p815_count_ridic_561_nepravidelna_prestavka, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.p815_count_opatreni_58, public_const.proc_string_add, count_ridic_561_nepravidelna_prestavka.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_bez_mista_bydliste, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_59, public_const.proc_string_add, count_ridic_561_bez_mista_bydliste.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_mzda_vzdalenost, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_60, public_const.proc_string_add, count_ridic_561_mzda_vzdalenost.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_chybna_organizace, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_61, public_const.proc_string_add, count_ridic_561_chybna_organizace.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_opatreni_ostatni, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_62, public_const.proc_string_add, count_ridic_561_opatreni_ostatni.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_opatreni_3, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_63, public_const.proc_string_add, count_ridic_561_opatreni_3.ToString());
                SetValue(public_const.r815_content, public_const.p815_count_ridic_561_opatreni_4, public_const.proc_string_add, public_const.notApl);
                SetValue(public_const.r815_content, public_const.p815_count_opatreni_64, public_const.proc_string_add, count_ridic_561_opatreni_4.ToString());
            }



        }
        #endregion

        #region OTHER_FUNCTION

        /// <summary>
        /// Only the name b1 has an image. Any other name returns null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == public_const.b1)
            {
                return global::Report815_IPCheckSum.Properties.Resources.logo1;
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Each check is a separate if, and UpdateReport runs after every click whether or not a
        /// name matched, so each click reloads every driver's data from the database.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == public_const.p815_content_cas)
            {
                // Raises report event e815 with no argument when the p815_content_cas item is
                // clicked.
                DoReportEvent(public_const.e815, null);
            }

            if (item.Name == public_const.t2)
            {
                // The t2 item edits the text stored under t2, and the content header item below
                // edits the one under t1, both through rXXX.XTextDB, which may change d.
                rXXX.XTextDB(info, user, public_const.t2, ref d);
            }

            if (item.Name == public_const.p815_content_header)
            {
                rXXX.XTextDB(info, user, public_const.t1, ref d);
            }
            if (item.Name == public_const.p815_content_delete)
            {
                // Deletes the t1 text through r9XX.ItemDeleteDB; the rebuild below then shows the
                // result.
                r9XX.ItemDeleteDB(info, user, public_const.t1, ref d);
            }
            // The rebuild zeroes the counters and tallies again, while the cd1 and cd2 fields keep
            // their range.
            UpdateReport();
        }

        /// <summary>
        /// Tallies one driver's messages whose CAS_DO lies in the half-open range (cd1, cd2]: a
        /// message ending exactly at cd1 is skipped, and one ending at cd2 is counted. Types are
        /// matched by exact Type equality, so a subclass of a listed type is not counted.
        /// </summary>
        private void Closing(DateTime cd1, DateTime cd2, bbDataIVRidic iv)
        {
            bool flagridic = false;
            bool flagosoby = false;
            // Each listed type belongs to only one group, so a message raises at most one kind
            // counter. The flags are cleared after use, so a message adds at most once to the
            // severity counters.
            foreach (AetrMessage msg in iv.Aetr.Messages)
            {
                // & on two bools evaluates both comparisons and gives the same result as && here.
                if ((msg.CAS_DO > cd1) & (msg.CAS_DO <= cd2))
                {
                    // ridic 589
                    System.Type mtype = msg.GetType();
                    // Each 589 group accepts both the _5A and the _PD_CR variant of its message
                    // type.
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_5A_msg_PracDobaVTydnuViceNez60Hodin)) ||
                         (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_PD_CR_msg_PracDobaVTydnuViceNez60Hodin)))
                    {
                        count_ridic_540_nepravidelny_odpocinek_1tydenne_obrazkove_tachografy = count_ridic_540_nepravidelny_odpocinek_1tydenne_obrazkove_tachografy + 1;
                        flagridic = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_5A_msg_DelkaSmenyPrekracuje13Hodin)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin)))
                    {
                        count_ridic_541_nepravidelny_odpocinek_2tydenne_profesionalni_tachografy = count_ridic_541_nepravidelny_odpocinek_2tydenne_profesionalni_tachografy + 1;
                        flagridic = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_5A_msg_DelkaNocniSmenyPrekracuje10Hodin)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_PD_CR_msg_DelkaNocniSmenyPrekracuje10Hodin)))
                    {
                        count_ridic_589_zdravotni_prohlidky_ridic = count_ridic_589_zdravotni_prohlidky_ridic + 1;
                        flagridic = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_PD_CR_msg_NeposkytnutiOdpocinkuMeziSmenami)))
                    {
                        count_ridic_589_3A_prerusovana_pracdoba = count_ridic_589_3A_prerusovana_pracdoba + 1;
                        flagridic = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_PD_CR_msg_NeposkytnutiOdpocinkuVTydnu)))
                    {
                        count_ridic_589_4_noc = count_ridic_589_4_noc + 1;
                        flagridic = true;
                    }
                    // This group takes four types: two message types, each in its _5A and _PD_CR
                    // variant.
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_589_PD_CR_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin)))
                    {
                        count_ridic_589_5A_vterave_podminky_nucene = count_ridic_589_5A_vterave_podminky_nucene + 1;
                        flagridic = true;
                    }

                    // Severity split for the 589 group. A message that matched one of the types
                    // above adds once more to exactly one severity counter: Nejzavaznejsi to the _6
                    // counter, VelmiZavazne to the _7 counter, Zadne to Zavazne to the _8 counter.
                    // This happens only when its ZakonKod equals settcode_589. For example, two
                    // VelmiZavazne messages and one Mirne message under settcode_589 give 2 in the
                    // _7 counter and 1 in the _8 counter, on top of their kind counts.
                    if (flagridic)
                    {
                        if ((msg.Zavaznost == AetrMessage.AetrMessageZavaznost.Nejzavaznejsi) && (msg.ZakonKod == public_const.settcode_589)) { count_ridic_589_6_pracdoba_viznam = count_ridic_589_6_pracdoba_viznam + 1; }
                        if ((msg.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne) && (msg.ZakonKod == public_const.settcode_589)) { count_ridic_589_7_pracdoba_udrzovacky = count_ridic_589_7_pracdoba_udrzovacky + 1; }
                        if (((msg.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                              || (msg.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                              || (msg.Zavaznost == AetrMessage.AetrMessageZavaznost.Zadne))
                              && (msg.ZakonKod == public_const.settcode_589)) { count_ridic_589_8_pracdoba_uklid = count_ridic_589_8_pracdoba_uklid + 1; }
                        // Clearing the flag keeps the next message from reaching the severity
                        // counters unless it also matches a 589 type.
                        flagridic = false;
                    }

                    // ridic 561
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_PrekroceniDenniDobyRizeni9Hodin)) ||
                         (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_PrekroceniDenniDobyRizeni10Hodin)) ||
                         (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu)))
                    {
                        count_ridic_561_3_dojezd_zrazeni_prechodmalychvelkychspoju = count_ridic_561_3_dojezd_zrazeni_prechodmalychvelkychspoju + 1;
                        flagosoby = true;
                    }
                    // The 561 groups use only _2017 types. The first group above takes three
                    // types, and the later groups take one type each, except sets of four, two and
                    // three types.
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_DobaRizeniVTydnuViceNez56Hodin)))
                    {
                        count_ridic_561_6_7_dojezdrizeni_prekroceniprotinohou = count_ridic_561_6_7_dojezdrizeni_prekroceniprotinohou + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_DobaRizeniVeDvouTydnechViceNez90Hodin)))
                    {
                        count_ridic_561_8_pauzarizeni = count_ridic_561_8_pauzarizeni + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_NedodrzeniPrestavkyVRizeni)))
                    {
                        count_ridic_561_9_odpocinekzpupoblizkepredeslayk = count_ridic_561_9_odpocinekzpupoblizkepredeslayk + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod9Hodin)) ||
                         (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_DobaOdpocinkuVPrubehu24Pod11Hodin)) ||
                         (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_DobaOdpocinkuDelenaNedostatecna)) ||
                         (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_NenalezenDenniOdpocinek24)))
                    {
                        count_ridic_561_10_odpocinekoblizkepredeslayk = count_ridic_561_10_odpocinekoblizkepredeslayk + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_DobaOdpocinku30Pod9Hodin)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_NenalezenDenniOdpocinek30)))
                    {
                        count_ridic_561_11_odpocinekoblizkepredeslayk = count_ridic_561_11_odpocinekoblizkepredeslayk + 1;
                        flagosoby = true;
                    }

                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_NedostatecnaDobaTOD24)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_NedostatecnaDobaTOD45)) ||
                        (mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_NenalezenTydenniOdpocinek)))
                    {
                        count_ridic_561_13_odpocinekpullonu = count_ridic_561_13_odpocinekpullonu + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_PrekrocenaDobaMeziTOD6)))
                    {
                        count_ridic_561_NC_tachogram_nezajistena_hlasatelnajizdaprecpriomova = count_ridic_561_NC_tachogram_nezajistena_hlasatelnajizdaprecpriomova + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_MezinarodniDopravaNeumistenaNahrada)))
                    {
                        count_ridic_561_NCB_tachogram_pouceni_vsapsibe = count_ridic_561_NCB_tachogram_pouceni_vsapsibe + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_OdpocinekVeVozidle)))
                    {
                        count_ridic_561_20_pouceni_dalsipraceridice = count_ridic_561_20_pouceni_dalsipraceridice + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_ZamestnavatelNehradiNaklady)))
                    {
                        count_ridic_561_20_naklady_zamestnavatel = count_ridic_561_20_naklady_zamestnavatel + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_PrekrocenaDobaMeziTOD12)))
                    {
                        count_ridic_561_12_odpocinekvirovemmerou = count_ridic_561_12_odpocinekvirovemmerou + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_NedostatecnaDobaTOD69)))
                    {
                        count_ridic_561_NC_opatreni_neurcen = count_ridic_561_NC_opatreni_neurcen + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.N_561_2017_msg_NedodrzeniPrestavkyVRizeniNepravidelna)))
                    {
                        count_ridic_561_nepravidelna_prestavka = count_ridic_561_nepravidelna_prestavka + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_BezMistaBydliste)))
                    {
                        count_ridic_561_bez_mista_bydliste = count_ridic_561_bez_mista_bydliste + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_SouvislostMeziMzdouAVzdalenosti)))
                    {
                        count_ridic_561_mzda_vzdalenost = count_ridic_561_mzda_vzdalenost + 1;
                        flagosoby = true;
                    }
                    if ((mtype == typeof(lornerex.Welmerio.AetrIII.Normy.n_561_2017_msg_ChybnaOrganizacePouceni)))
                    {
                        count_ridic_561_chybna_organizace = count_ridic_561_chybna_organizace + 1;
                        flagosoby = true;
                    }
                    // Same severity split for the 561 group, keyed on settcode_561. Nejzavaznejsi goes
                    // to opatreni_4, VelmiZavazne to opatreni_3, and Zadne to Zavazne to
                    // opatreni_ostatni. A message with another law code is counted only by kind.
                    if (flagosoby)
                    {
                        // For example, under settcode_561, one Nejzavaznejsi and two Zavazne
                        // messages of counted types add 1 to opatreni_4 and 2 to opatreni_ostatni,
                        // and the same three also count in their kind counters. Under any other
                        // law code only the kind counters change.
                        if ((msg.Zavaznost == AetrMessage.AetrMessageZavaznost.Nejzavaznejsi) && (msg.ZakonKod == public_const.settcode_561)) { count_ridic_561_opatreni_4 = count_ridic_561_opatreni_4 + 1; }
                        if ((msg.Zavaznost == AetrMessage.AetrMessageZavaznost.VelmiZavazne) && (msg.ZakonKod == public_const.settcode_561)) { count_ridic_561_opatreni_3 = count_ridic_561_opatreni_3 + 1; }
                        if (((msg.Zavaznost == AetrMessage.AetrMessageZavaznost.Zavazne)
                              || (msg.Zavaznost == AetrMessage.AetrMessageZavaznost.Mirne)
                              || (msg.Zavaznost == AetrMessage.AetrMessageZavaznost.Zadne))
                              && (msg.ZakonKod == public_const.settcode_561)) { count_ridic_561_opatreni_ostatni = count_ridic_561_opatreni_ostatni + 1; }
                        // Reset for the next message, as with flagridic above.
                        flagosoby = false;
                    }
                }
            }
        }

    }
}
