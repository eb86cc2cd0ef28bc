/*
 * Builds a report for one driver over the checked period. It splits that span into local calendar
 * days, and splits each day again where the active or default norm interval ends. For each piece
 * it sums work, normal and normal50 hours, breaks, meal documents, night values and the value
 * bbReport.GetDuty derives from them. MakeReport must run first: it stores the parameters, loads
 * the user record, writes default texts once, reloads the template and calls UpdateReport, which
 * rebuilds every page. ActiveItemClicked edits user texts or options through the r9XX/rXXX helpers
 * and then rebuilds, sharing the user record and its changed flag with UpdateReport.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public class r930PD : milaBexReport
    {
        /// <summary>
        /// Set from the report parameters in MakeReport; its Database supplies the commander used
        /// to load the user record, and the helpers take it when saving user edits.
        /// </summary>
        bbDBAppInfo bbapp;
        private lornerex.Welmerio.Objects.bbKONTROLA kontrola;
        private lornerex.Welmerio.Objects.bbKONTROLARIDICI kontrolaRidici;
        /// <summary>
        /// User record holding the editable texts and the two option keys (ReportID + cmdRExtinf1 /
        /// cmdRExtinf2) that UpdateReport reads to shape the output.
        /// </summary>
        private lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL uzivatel;
        /// <summary>
        /// Raised by the click helpers through ref; the next UpdateReport sees it and calls
        /// r9XX.UpdateUser, which receives the flag by ref as well.
        /// </summary>
        bool uzivatelZmenen;

        lornerex.Welmerio.Objects.bbSVATKYList svatky = null;
        /// <summary>
        /// Set by the XSet/XHelp helpers to stop the rebuild after a click; ActiveItemClicked
        /// clears it again so the following click rebuilds normally.
        /// </summary>
        bool preskocitUpdate = false;
        lornerex.Welmerio.Forms.TG_WAIT cekani = new lornerex.Welmerio.Forms.TG_WAIT();

        /// <summary>
        /// Replaced by reportparams.DataDriver in MakeReport; UpdateReport reads norms, documents,
        /// holidays and raw Aetr items from it.
        /// </summary>
        lornerex.Welmerio.Data.bbDataIVRidic dataRidic = new lornerex.Welmerio.Data.bbDataIVRidic();
        /// <summary>
        /// Reused per segment; each branch of UpdateReport assigns it the time windows over which
        /// night values are summed.
        /// </summary>
        lornerex.Welmerio.AetrIII.Libs.AetrIntervals intervaly = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals();
        List<bbDOKLAD> doklady = new List<bbDOKLAD>();

        /// <summary>
        /// Loads no template; MakeReport calls InitTemplate before it draws, so an instance built
        /// this way still works once MakeReport runs.
        /// </summary>
        public r930PD()
        {

        }

        /// <summary>
        /// Loads the template right away.
        /// </summary>
        public r930PD(lornerex.App.bbLng lng)
        {
            InitTemplate();
        }

        /// <summary>
        /// Loads the layout document from the embedded resource and localizes it for this type.
        /// MakeReport calls it again before every full build.
        /// </summary>
        private void InitTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(phi.NoUse.r930_PD);
            Template.Localize(GetType());
        }

        public override string ReportID
        {
            get { return LNG.r930_PD; }
        }

        public override string ReportName
        {
            get { return (string)REPLNG.r930PD; }
        }

        public override string ReportDescription
        {
            get { return LNG.r930_ROZ; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpIP();
            }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { LNG.grpAD }; }
        }

        public override Image ReportIcon
        {
            get
            {
                return pic.r929_PRA;
            }
        }

        /// <summary>
        /// MakeReport reads exactly these four entries: Info, Kontrola, KontrolaRidici and
        /// DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic }; }
        }

        /// <summary>
        /// Entry point for building the report. It stores the parameters in fields, loads the user,
        /// runs a one-time text setup and then draws through UpdateReport.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            bbapp = reportparams.Info;
            dataRidic = reportparams.DataDriver;
            kontrolaRidici = reportparams.KontrolaRidici;
            kontrola = reportparams.Kontrola;

            // If reading the holiday list throws, the exception is swallowed and svatky stays
            // null; the build goes on.
            try
            {
                svatky = dataRidic.Svatky;
            }
            catch { }

            // The commander is disposed when the block ends, so the user record is loaded while
            // the database connection is open.
            using (lornerex.DBII.bbDBCommander cmd = bbapp.Database.CreateCommander())
            {
                uzivatel = r9XX.LoadUser(cmd, kontrola);
                // The key ReportID + cmdRExtinit acts as a one-time marker in the driver check's
                // parameters. While it is empty, the default cmdTEXT and cmdWYEAR texts are
                // written to the user, and then the marker is set so later builds skip this step.
                if (kontrolaRidici.Params.GetString(ReportID + LNG.cmdRExtinit) == string.Empty)
                {
                    // vychozi texty
                    r9XX.FirstInitText(bbapp, kontrola, uzivatel, new string[] { LNG.cmdTEXT, LNG.cmdWYEAR }, ref uzivatelZmenen);
                    kontrolaRidici.Params.SetString(ReportID + LNG.cmdRExtinit, LNG.rnXXXx930);
                }
            }

            if (kontrolaRidici == null)
                return;

            // Reloads the template so that any blocks from an earlier build start from a fresh
            // layout.
            InitTemplate();

            UpdateReport();
        }

        /// <summary>
        /// Redraws the whole report from the stored fields. It clears the pages, saves pending user
        /// edits, fills the header, walks the period segment by segment and writes the totals.
        /// ActiveItemClicked calls it after each click unless told to skip.
        /// </summary>
        public void UpdateReport()
        {
            // test expirovane zdrojky ?
            rXXX.TestExpiredGroup(this);

            Pages.ClearDocument();

            // update unikatnihotextu
            if (uzivatelZmenen)
            {
                // Saves pending user edits before any values are read from the user record, so the
                // header shows the edited texts.
                r9XX.UpdateUser(bbapp, ref uzivatel, ref uzivatelZmenen);
            }

            AddBlock(LNG.rnXXXP);

            r9XX.SetValue(this, uzivatel, LNG.cmdWYEAR);
            r9XX.UserSet(this, uzivatel);

            SetValue(LNG.r9XXX_CIS_OBJ, LNG.cmdVALUE, kontrola.CJ);
            // Joins the company name, " (" and FRM_ICO_NOGUID into one cell value.
            SetValue(LNG.r9XXX_OBJ, LNG.cmdVALUE, string.Concat(kontrola.FRM_NAZEV, " (", kontrola.FRM_ICO_NOGUID));

            Fmt.SetReportInterval(this, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);
            SetValue(LNG.r9XXX_RIDIC, LNG.cmdVALUE, kontrolaRidici.STR_RIDIC);
            SetValue(LNG.r9XXX_RIDIC_ID, LNG.cmdVALUE, kontrolaRidici.CISLOKARTY);

            r9XX.SetValue(this, uzivatel, string.Concat(ReportID, LNG.cmdRExtinf1));
            r9XX.SetValue(this, uzivatel, string.Concat(ReportID, LNG.cmdRExtinf2));

            SetValue(LNG.r9XXX_DATE, LNG.cmdVALUE, DateTime.Today);

            // The footer is filled before any rows are added.
            rXXX.FootServicePD(this, bbapp);

            DateTime cas = kontrolaRidici.CAS_OD;
            DateTime casDo = kontrolaRidici.CAS_DO;

            // Per-segment value that bbReport.GetDuty fills by ref from work, normal, normal50 and
            // breaks. It is copied into the holiday and weekend buckets when the row is printed.
            double hodnota = 0;

            double sumPrace = 0;
            double sumNormal = 0;
            double sumNormal50 = 0;
            double sumPrestavky = 0;
            double svatek = 0;
            double sumSvatky = 0;
            double sumHot = 0;
            double sumBeq = 0;
            double sumExtra = 0;
            double sumPresc = 0;
            double sumNoc = 0;
            double sumHodnota = 0;
            double sumVikend = 0;
            double sumSobota = 0;
            double sumNedele = 0;

            // Night values are set in every branch below before they are read, so they need no
            // start value.
            double nocNormal, nocPrestavky, noc50, nocPrace, nocDokladyNormal, nocDoklady50;

            // Filled by ref through GetDuty in each branch, and added to sumNoc for every printed
            // row.
            double nocHodnota = 0;
            double prace = 0;
            double normal = 0;
            double normal50 = 0;
            double prestavky = 0;
            double vikend = 0;
            double sobota = 0;
            double nedele = 0;
            double beq = 0;
            double hot = 0;
            double extra = 0;
            double presc = 0;

            // Breaks are shown red and night values dim grey when they do not come from an active
            // or default norm; these reset to black for each segment.
            Color prestavkyColor = System.Drawing.Color.Black;
            Color nocColor = System.Drawing.Color.Black;

            // Active and default norm intervals for the whole period, fetched once; FindInterval
            // picks the one matching each segment's start.
            List<NormInterval> actNormy = rXXX.GetNormInterval(kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, dataRidic, LNG.ACTNRM);
            List<NormInterval> dftNormy = rXXX.GetNormInterval(kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, dataRidic, LNG.DFTNRM);
            // Names of the norms last printed in a norm header. Empty means none was printed, so
            // the first segment that has a norm always gets a header.
            string posledniAct = string.Empty;
            string posledniDft = string.Empty;

            // Start of the current segment. The inner loop advances it, and the outer loop copies
            // it back into cas, so both loops resume where the last segment ended.
            DateTime usekOd = cas;

            // pro dni
            while (cas < casDo)
            {
                // CAS_OD/CAS_DO are treated as UTC. This finds the next local midnight after cas
                // and converts it back to UTC, then clamps it to CAS_DO. Example: a cas of 14:30
                // local gives the end as the coming local 00:00, unless CAS_DO is earlier.
                DateTime mistni = cas.ToLocalTime();
                mistni = bbDateTime.StartOfTheDay(mistni.AddDays(1));
                DateTime konecDne = mistni.ToUniversalTime();
                konecDne = reportpomoci.Min(kontrolaRidici.CAS_DO, konecDne);

                // pro hodiny
                while (usekOd < konecDne)
                {
                    // Clears the per-segment values so nothing from the last segment leaks into
                    // this row.
                    prestavky = 0;
                    nocNormal = 0;
                    noc50 = 0;
                    nocPrestavky = 0;
                    vikend = 0;
                    sobota = 0;
                    nedele = 0;
                    svatek = 0;
                    prestavkyColor = System.Drawing.Color.Black;
                    nocColor = System.Drawing.Color.Black;
                    beq = 0;
                    hot = 0;

                    // Finds the active and default norm intervals that hold the segment start.
                    // Their result sets may be null, and the code checks for null on every read
                    // below.
                    NormInterval actInterval = reportpomoci.FindInterval(usekOd, actNormy);
                    NormInterval dftInterval = reportpomoci.FindInterval(usekOd, dftNormy);
                    AetrResult actResult = rXXX.GetActResult(actInterval.NormKod, LNG.ACTNRM, dataRidic);
                    AetrResult dftResult = rXXX.GetActResult(dftInterval.NormKod, LNG.DFTNRM, dataRidic);

                    // When option cmdRExtinf2 is empty, a norm header block is added each time the
                    // active or default norm name changes. One is also added when a norm
                    // disappears after one was printed. If neither norm exists from the start,
                    // both results are null and both last names are empty, so no header is
                    // written.
                    if (uzivatel.Params.GetString(string.Concat(ReportID, LNG.cmdRExtinf2)) == string.Empty)
                    {
                        // test norma stejna jako predchozi interval
                        if ((actResult != null && posledniAct != actResult.Norma.Name) ||
                            (posledniAct != string.Empty && actResult == null) ||
                            (dftResult != null && posledniDft != dftResult.Norma.Name) ||
                            (posledniDft != string.Empty && dftResult == null))
                        {
                            // vypis nazev normy

                            AddBlock(LNG.rnXXXH);

                            // A segment that starts exactly at local midnight shows only the date;
                            // a segment that starts partway through the day shows its time with
                            // the LNG.HourWithSecFormat pattern.
                            if ((usekOd.ToLocalTime()).TimeOfDay.TotalSeconds == 0)
                                SetValue(LNG.r9XXX_D_DATUM, LNG.cmdVALUE, (usekOd.ToLocalTime()).Date.ToShortDateString());
                            else
                                SetValue(LNG.r9XXX_D_DATUM, LNG.cmdVALUE, (usekOd.ToLocalTime()).ToString(LNG.HourWithSecFormat));

                            if (actResult != null)
                            {
                                SetValue(LNG.r9XXX_DFT, LNG.cmdVALUE, string.Concat(LNG.txtPraceust, (string)REPLNG.strprace, LNG.rnXXXj, actResult.Norma.Description));
                                posledniAct = actResult.Norma.Name;
                            }
                            else
                            {

                                SetValue(LNG.r9XXX_DFT, LNG.cmdVALUE, string.Concat(LNG.txtPraceust, (string)REPLNG.strprace, LNG.txtPascHasPrasPlach));
                                posledniAct = string.Empty;
                            }

                            if (dftResult != null)
                            {
                                // With night shifts defined, the header adds the local start and
                                // end of the first night shift only, in LNG.HourFormat.
                                if (dftResult.NocniSmeny.Items.Count > 0)
                                {
                                    SetValue(LNG.r9XXX_ACT, LNG.cmdVALUE, string.Concat(LNG.txtPraceust, (string)REPLNG.strpracdoba, LNG.rnXXXj, dftResult.Norma.Description, LNG.txtSmena, dftResult.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(LNG.HourFormat),
                                    LNG.rnXXXq, dftResult.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(LNG.HourFormat), LNG.txtMimoHod));
                                }
                                else
                                {
                                    SetValue(LNG.r9XXX_ACT, LNG.cmdVALUE, dftResult.Norma.Description);
                                }

                                posledniDft = dftResult.Norma.Name;
                            }
                            else
                            {

                                // Without a default norm the text is written in dim grey and the
                                // last default name is cleared, so the next segment that has a
                                // default norm prints a header again.
                                SetValue(LNG.r9XXX_ACT, LNG.cmdVALUE, string.Concat(LNG.txtPraceust, (string)REPLNG.strpracdoba, LNG.txtStopU, LNG.txtPascHasPrasPlach, LNG.txtMimoHod));
                                SetValue(LNG.r9XXX_ACT, LNG.cmdCOLOR, System.Drawing.Color.DimGray);
                                posledniDft = string.Empty;
                            }
                        }
                    }

                    // nastav cast dne
                    DateTime usekDo = reportpomoci.Min(new DateTime[]{
                        konecDne,
                        actInterval.CAS_DO,
                        dftInterval.CAS_DO});

                    intervaly.Clear();

                    // Meal document sums of the two types for the segment, shown in their own
                    // columns and counted toward printing the row.
                    hot = dataRidic.Doklady.Sum(LNG.doTYPEMEALSHOT, usekOd, usekDo);
                    beq = dataRidic.Doklady.Sum(LNG.doTYPEMEALSBEQ, usekOd, usekDo);

                    // Added to normal50 in both branches below and kept in the sumPresc total.
                    presc = bbReport.GetSluzba(dataRidic, usekOd, usekDo);

                    // An active norm other than ACTNRM_VOLNO supplies work hours and breaks.
                    // Otherwise the raw Aetr items of the driver data are summed, breaks are zero
                    // and the break cell turns red.
                    if ((actResult != null) && (actResult.Norma.Name != LNG.ACTNRM_VOLNO))
                    {

                        // norma aktivni
                        prace = actResult.Items.Sum(usekOd, usekDo, new string[] { LNG.dikPractHours }, LNG.txtPascHasPrasPlach);
                        normal = actResult.Items.Sum(usekOd, usekDo, new string[] { LNG.dikNormalNoHours }, LNG.txtPascHasPrasPlach);
                        normal50 = actResult.Items.Sum(usekOd, usekDo, new string[] { LNG.dikNormal50Hours }, LNG.txtPascHasPrasPlach);
                        normal += extra;
                        normal50 += presc;
                        prestavky = actResult.BePrestavky.SumBezDOD(usekOd, usekDo);

                        // A default norm other than DFTNRM_LIT limits night values to its night
                        // shift windows. Otherwise the whole segment is the window, work hours are
                        // included, the 5-argument GetDuty is used, and the night cell turns dim
                        // grey.
                        if ((dftResult != null) && (dftResult.Norma.Name != LNG.DFTNRM_LIT))
                        {
                            // jenom norma smen
                            intervaly = rXXX.GetNightInterval(usekOd, usekDo, dftResult.NocniSmeny.Items);
                            nocNormal = rXXX.GetIntervalsSum(dftResult, usekOd, usekDo, new string[] { LNG.dikNormalNoHours }, intervaly);
                            noc50 = rXXX.GetIntervalsSum(dftResult, usekOd, usekDo, new string[] { LNG.dikNormal50Hours }, intervaly);
                            // Breaks inside the night windows come from the active norm. In the
                            // branch without an active norm this is zero.
                            nocPrestavky = bbReport.GetBP(actResult, intervaly);
                            nocDokladyNormal = bbReport.GetPra(dataRidic, intervaly);
                            nocDoklady50 = bbReport.GetSluzba(dataRidic, intervaly);

                            // Adds the document-based normal and normal50 amounts inside the night
                            // windows to the item sums before GetDuty combines them.
                            nocNormal += nocDokladyNormal;
                            noc50 += nocDoklady50;
                            bbReport.GetDuty(ref nocHodnota, nocNormal, noc50, nocPrestavky);
                        }
                        else
                        {
                            intervaly = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals(usekOd, usekDo);
                            nocPrace = rXXX.GetIntervalsSum(actResult, usekOd, usekDo, new string[] { LNG.dikPractHours }, intervaly);
                            nocNormal = rXXX.GetIntervalsSum(actResult, usekOd, usekDo, new string[] { LNG.dikNormalNoHours }, intervaly);
                            noc50 = rXXX.GetIntervalsSum(actResult, usekOd, usekDo, new string[] { LNG.dikNormal50Hours }, intervaly);
                            nocPrestavky = bbReport.GetBP(actResult, intervaly);
                            nocColor = Color.DimGray;
                            nocDokladyNormal = bbReport.GetPra(dataRidic, intervaly);
                            nocDoklady50 = bbReport.GetSluzba(dataRidic, intervaly);

                            nocNormal += nocDokladyNormal;
                            noc50 += nocDoklady50;
                            bbReport.GetDuty(ref nocHodnota, nocPrace, nocNormal, noc50, nocPrestavky);
                        }
                    }
                    else
                    {
                        // Same three sums as above, taken from the raw driver data because there
                        // is no usable active norm.
                        prace = dataRidic.Aetr.Items.Sum(usekOd, usekDo, new string[] { LNG.dikPractHours }, LNG.txtPascHasPrasPlach);
                        normal = dataRidic.Aetr.Items.Sum(usekOd, usekDo, new string[] { LNG.dikNormalNoHours }, LNG.txtPascHasPrasPlach);
                        normal50 = dataRidic.Aetr.Items.Sum(usekOd, usekDo, new string[] { LNG.dikNormal50Hours }, LNG.txtPascHasPrasPlach);
                        normal += extra;
                        normal50 += presc;

                        prestavkyColor = System.Drawing.Color.Red;
                        prestavky = 0;

                        if ((dftResult != null) && (dftResult.Norma.Name != LNG.DFTNRM_LIT))
                        {
                            // jenom norma smen
                            intervaly = rXXX.GetNightInterval(usekOd, usekDo, dftResult.NocniSmeny.Items);
                            nocNormal = rXXX.GetIntervalsSum(dftResult, usekOd, usekDo, new string[] { LNG.dikNormalNoHours }, intervaly);
                            noc50 = rXXX.GetIntervalsSum(dftResult, usekOd, usekDo, new string[] { LNG.dikNormal50Hours }, intervaly);
                            nocPrestavky = 0;
                            nocDokladyNormal = bbReport.GetPra(dataRidic, intervaly);
                            nocDoklady50 = bbReport.GetSluzba(dataRidic, intervaly);

                            nocNormal += nocDokladyNormal;
                            noc50 += nocDoklady50;
                            bbReport.GetDuty(ref nocHodnota, nocNormal, noc50, nocPrestavky);
                        }
                        else
                        {
                            nocColor = Color.DimGray;

                            intervaly = new lornerex.Welmerio.AetrIII.Libs.AetrIntervals(usekOd, usekDo);

                            nocPrace = rXXX.GetIntervalsSum(dataRidic, usekOd, usekDo, new string[] { LNG.dikPractHours }, intervaly);
                            nocNormal = rXXX.GetIntervalsSum(dataRidic, usekOd, usekDo, new string[] { LNG.dikNormalNoHours }, intervaly);
                            noc50 = rXXX.GetIntervalsSum(dataRidic, usekOd, usekDo, new string[] { LNG.dikNormal50Hours }, intervaly);
                            nocPrestavky = 0;
                            nocDokladyNormal = bbReport.GetPra(dataRidic, intervaly);
                            nocDoklady50 = bbReport.GetSluzba(dataRidic, intervaly);

                            nocNormal += nocDokladyNormal;
                            noc50 += nocDoklady50;
                            bbReport.GetDuty(ref nocHodnota, nocPrace, nocNormal, noc50, nocPrestavky);
                        }
                    }
                    // The segment value is computed after the night values, from the day-wide
                    // work, normal, normal50 and breaks.
                    bbReport.GetDuty(ref hodnota, prace, normal, normal50, prestavky);

                    // A row is written only if there are work, normal, normal50 or meal values, or
                    // if option cmdRExtinf1 is set. Skipped segments add nothing to the totals.
                    if ((prace + normal + normal50 + hot + beq) > 0 || (uzivatel.Params.GetString(string.Concat(ReportID, LNG.cmdRExtinf1)) != string.Empty))
                    {
                        // vypis radek

                        AddBlock(LNG.rnXXXa);

                        SetValue(LNG.r9XXX_DABBR, LNG.cmdVALUE, Fmt.ShortDayName((usekOd.ToLocalTime()).DayOfWeek));
                        if ((usekOd.ToLocalTime()).TimeOfDay.TotalSeconds == 0)
                            SetValue(LNG.r9XXX_D_DATUM, LNG.cmdVALUE, (usekOd.ToLocalTime()).Date.ToShortDateString());
                        else
                            SetValue(LNG.r9XXX_D_DATUM, LNG.cmdVALUE, (usekOd.ToLocalTime()).ToString(LNG.HourWithSecFormat));

                        // zvyraznit svatky
                        if (dataRidic.Svatky.JeSvatek(usekOd.ToLocalTime()))
                        {
                            svatek = hodnota;
                            SetValue(LNG.r9XXX_DABBR, LNG.cmdCOLOR, Color.Orange);
                            SetValue(LNG.r9XXX_DABBR, LNG.cmdWEIGHT, LNG.cmdWEIGHT_BOLD);

                            SetValue(LNG.r9XXX_D_DATUM, LNG.cmdCOLOR, Color.Orange);
                            SetValue(LNG.r9XXX_D_DATUM, LNG.cmdWEIGHT, LNG.cmdWEIGHT_BOLD);
                        }
                        // A weekend holiday gets the SkyBlue colour set later, over the orange,
                        // while its value still counts in both the holiday and weekend totals.
                        if ((usekOd.ToLocalTime()).DayOfWeek == DayOfWeek.Saturday | (usekOd.ToLocalTime()).DayOfWeek == DayOfWeek.Sunday)
                        {
                            // prace o sobote/nedeli
                            if ((usekOd.ToLocalTime()).DayOfWeek == DayOfWeek.Saturday) sobota = hodnota;
                            else nedele = hodnota;

                            vikend = hodnota;
                            SetValue(LNG.r9XXX_DABBR, LNG.cmdWEIGHT, LNG.cmdWEIGHT_BOLD);
                            SetValue(LNG.r9XXX_D_DATUM, LNG.cmdWEIGHT, LNG.cmdWEIGHT_BOLD);

                            SetValue(LNG.r9XXX_DABBR, LNG.cmdCOLOR, Color.SkyBlue);
                            SetValue(LNG.r9XXX_D_DATUM, LNG.cmdCOLOR, Color.SkyBlue);
                        }

                        // Row cells are formatted with GetDatUnitHodMin; the totals block below
                        // uses GetSumUnitHodMin for the same quantities.
                        SetValue(LNG.r9XXX_R01, LNG.cmdVALUE, bbReport.GetDatUnitHodMin(prace));
                        SetValue(LNG.r9XXX_R02, LNG.cmdVALUE, bbReport.GetDatUnitHodMin(normal));
                        SetValue(LNG.r9XXX_R13, LNG.cmdVALUE, bbReport.GetDatUnitHodMin(normal50));
                        SetValue(LNG.r9XXX_R03, LNG.cmdVALUE, bbReport.GetDatUnitHodMin(prestavky));
                        SetValue(LNG.r9XXX_R03, LNG.cmdCOLOR, prestavkyColor);
                        SetValue(LNG.r9XXX_R25, LNG.cmdVALUE, bbReport.GetDatUnitHodMin(hot));
                        SetValue(LNG.r9XXX_R26, LNG.cmdVALUE, bbReport.GetDatUnitHodMin(beq));
                        SetValue(LNG.r9XXX_R27, LNG.cmdVALUE, bbReport.GetDatUnitHodMin(nocHodnota));
                        SetValue(LNG.r9XXX_R27, LNG.cmdCOLOR, nocColor);
                        SetValue(LNG.r9XXX_R30, LNG.cmdVALUE, bbReport.GetDatUnitHodMin(hodnota));

                        // Running totals take in only printed rows; the holiday, weekend, Saturday
                        // and Sunday buckets stay zero for rows that do not match.
                        sumPrace += prace;
                        sumNormal += normal;
                        sumNormal50 += normal50;
                        sumPrestavky += prestavky;
                        sumNoc += nocHodnota;

                        sumSvatky += svatek;
                        sumVikend += vikend;
                        sumSobota += sobota;
                        sumNedele += nedele;
                        sumHot += hot;
                        sumBeq += beq;
                        sumExtra += extra;
                        sumPresc += presc;
                        sumHodnota += hodnota;
                    }

                    // The next segment starts where this one ended. When it reaches konecDne, the
                    // inner loop ends and the outer loop moves on to the next day.
                    usekOd = usekDo;
                }

                cas = usekOd;
            }


            // Totals block. Column D2R02 shows sumNormal plus sumExtra next to sumExtra alone, and
            // D2R13 sits beside sumPresc.
            AddBlock(LNG.rnXXXd);
            SetValue(LNG.r9XXX_D2R00, LNG.cmdVALUE, Fmt.SumCaption());
            SetValue(LNG.r9XXX_D2R01, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumPrace));
            SetValue(LNG.r9XXX_D2R02, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumNormal + sumExtra));
            SetValue(LNG.r9XXX_D2R02X, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumExtra));
            SetValue(LNG.r9XXX_D2R13, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumNormal50));
            SetValue(LNG.r9XXX_D2R13X, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumPresc));
            SetValue(LNG.r9XXX_D2R03, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumPrestavky));
            SetValue(LNG.r9XXX_D2R27, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumNoc));
            SetValue(LNG.r9XXX_D2R25, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumHot));
            SetValue(LNG.r9XXX_D2R26, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumBeq));
            SetValue(LNG.r9XXX_D2R30, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumHodnota));
            SetValue(LNG.r9XXX_D2R30S, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumSvatky));
            SetValue(LNG.r9XXX_D2R30V, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumVikend));
            SetValue(LNG.r9XXX_D2R30SO, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumSobota));
            SetValue(LNG.r9XXX_D2R30N, LNG.cmdVALUE, bbReport.GetSumUnitHodMin(sumNedele));
        }

        /// <summary>
        /// Returns the logo only for the r9XXX_LOGO item and null for any other name.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == LNG.r9XXX_LOGO)
            {
                return lornerex.Welmerio.Reports.pic.rTG_LOGO;
            }

            return null;
        }

        /// <summary>
        /// Each item name is checked with its own if rather than else-if, so every matching branch
        /// runs. Object items raise report events. Text, year, delete and option items go to
        /// helpers that receive uzivatelZmenen by ref, so UpdateReport saves the change. The two
        /// option items use the same keys that UpdateReport reads to decide on empty rows and norm
        /// headers.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == LNG.r9XXX_OBJ)
            {
                DoReportEvent(LNG.cmdOBJ, null);
            }

            if (item.Name == LNG.r9XXX_CIS_OBJ)
            {
                DoReportEvent(LNG.cmdCISOBJ, null);
            }

            if (item.Name == LNG.cmdWYEAR)
            {
                rXXX.XTextDB(bbapp, uzivatel, LNG.cmdWYEAR, ref uzivatelZmenen);
            }

            if (item.Name == LNG.cmdWTEXT)
            {
                rXXX.XTextDB(bbapp, uzivatel, LNG.cmdTEXT, ref uzivatelZmenen);
            }

            if (item.Name == LNG.cmdDEL)
            {
                r9XX.ItemDeleteDB(bbapp, uzivatel, LNG.cmdTEXT, ref uzivatelZmenen);
            }

            if (item.Name == ReportID + LNG.cmdRExtinf1)
            {
                r9XX.XCheckDB(bbapp, uzivatel, item.Name, ref uzivatelZmenen);
            }

            if (item.Name == ReportID + LNG.cmdRExtinf2)
            {
                r9XX.XCheckDB(bbapp, uzivatel, item.Name, ref uzivatelZmenen);
            }

            // XSet and XHelp receive preskocitUpdate by ref and can set it to stop the rebuild
            // below.
            if (item.Name == LNG.cmdWYREP)
            {
                rXXX.XSet(new string[] { LNG.cmdWYDUT, LNG.cmdWYVDU90, LNG.cmdWYVDU60, LNG.cmdWYVDU30 }, ref preskocitUpdate);
            }

            if (item.Name == LNG.cmdWYPER)
            {
                rXXX.XSet(new string[] { LNG.cmdWYOTHERDAYS }, ref preskocitUpdate);
            }

            if (item.Name == LNG.cmdHELPVDU)
            {
                rXXX.XHelp(LNG.hlpVDU, ref preskocitUpdate);
            }

            if (item.Name == LNG.cmdHELPLOM)
            {
                rXXX.XHelp(LNG.hlpLOM, ref preskocitUpdate);
            }

            if (item.Name == LNG.cmdHELPAJU)
            {
                rXXX.XHelp(LNG.hlpAJU, ref preskocitUpdate);
            }

            // Rebuilds after the click unless a helper set the skip flag. The flag is cleared
            // here, so it applies to this one click only.
            if (preskocitUpdate == false)
            {
                UpdateReport();
            }
            else
            {
                preskocitUpdate = false;
            }
        }
    }
}
