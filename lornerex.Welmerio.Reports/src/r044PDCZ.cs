/*
 * Builds a printable per-driver report of work time over a chosen interval, split into day slices
 * with category sums, night sums, and weekend and holiday marking, and closes with a totals row.
 * MakeReport stores the request parameters in fields, loads the driver and that driver's data in
 * one database commander, reloads the template and then calls UpdateReport. UpdateReport rebuilds
 * the whole page from those fields: header and parameter blocks, a list of days drawn from the
 * shift norm intervals, one row per slice that has positive time, a norm header whenever the shift
 * or working-time norm changes, and the totals block. ActiveItemClicked handles toolbar and help
 * clicks and calls UpdateReport again unless a setup call set ChangedSetup, so UpdateReport needs
 * MakeReport to have filled INFO, rRIDIC and rDATA first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using lornerex.App;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report item whose template, page blocks and values are filled through the milaBexReport base
    /// members AddBlock, SetValue, GetValue and Pages.
    /// </summary>
    public class r044PDCZ : milaBexReport
    {
        /// <summary>
        /// Application context taken from the report parameters; UpdateReport reads the current
        /// user and passes it to the header and footer helpers.
        /// </summary>
        private bbDBAppInfo INFO;
        private bbRIDIC rRIDIC;
        private long rID_RIDIC;
        /// <summary>
        /// Set by reference through rXXX.XSet and rXXX.XHelp; when true, ActiveItemClicked skips
        /// one rebuild and clears the flag.
        /// </summary>
        private bool ChangedSetup;
        /// <summary>
        /// Driver data for the requested interval, loaded by MakeReport; it supplies the Aetr
        /// filter, the holiday calendar and the norm results.
        /// </summary>
        private bbDataIVRidic rDATA = new bbDataIVRidic();
        /// <summary>
        /// Requested interval bounds; they stay at DateTime.MinValue until MakeReport copies them
        /// from the parameters.
        /// </summary>
        private DateTime rCAS_OD = DateTime.MinValue;
        private DateTime rCAS_DO = DateTime.MinValue;
        /// <summary>
        /// Days collected by UpdateReport. It is cleared only in MakeReport, so a rebuild from
        /// ActiveItemClicked relies on the Exists check in UpdateReport to avoid adding a day
        /// twice.
        /// </summary>
        private List<AetrDay> rDAETR = new List<AetrDay>();
        /// <summary>
        /// Night intervals for the current slice; UpdateReport clears and replaces it once per
        /// slice.
        /// </summary>
        private AetrIntervals rN = new AetrIntervals();
        private string rTEXT = string.Empty;

        /// <summary>
        /// Creates the report without a template; MakeReport loads one through rVyvoj before
        /// anything is drawn.
        /// </summary>
        public r044PDCZ()
        {
        }

        /// <summary>
        /// Loads the localized template right away, so the report can be laid out before MakeReport
        /// runs.
        /// </summary>
        public r044PDCZ(bbLng lng)
        {
            rVyvoj();
        }

        /// <summary>
        /// Loads the layout from the embedded resource named by _REPORT.rFileName and localizes it
        /// for this report type. MakeReport calls it again, so each run starts from a newly loaded
        /// template.
        /// </summary>
        private void rVyvoj()
        {
            this.Template = bbReportItemDocument.LoadFromResource(_REPORT.rFileName);
            this.Template.Localize(this.GetType(), null);
        }

        public override string ReportID
        {
            get { return _REPORT.rEXAMPLE; }
        }
        public override string ReportName
        {
            get { return REPLNG.r044PDCZ; }
        }
        public override string ReportDescription
        {
            get { return REPLNG.LOC_vykazy_ridice; }
        }
        public override milaBexReportGroupInfo ReportGroup
        {
            // Returns a new grpDriver instance on every read.
            get
            {
                return new grpDriver();
            }
        }

        /// <summary>
        /// The three work-group identifiers this report is listed under.
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                return new string[] { _TW.rBLUE, _TW.rRED, _TW.rGREEN };
            }
        }
        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return Ico.rKARTA;
            }
        }
        /// <summary>
        /// Parameters the caller must supply. MakeReport reads Info, CAS_OD, CAS_DO and ID_RIDICI
        /// from them.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Ridic,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }
        /// <summary>
        /// Entry point for a run. The order matters: fields are set first, then data is loaded, the
        /// template is reloaded, and only then is the page built.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            INFO = reportparams.Info;
            rCAS_OD = reportparams.CAS_OD;
            rCAS_DO = reportparams.CAS_DO;

            rID_RIDIC = reportparams.ID_RIDICI;
            // Empties the day list so days from an earlier run or interval do not carry into this
            // one.
            rDAETR.Clear();

            // The commander is disposed at the end of the using block, so both loads must finish
            // inside it.
            using (bbDBCommander c = reportparams.Info.Database.CreateCommander())
            {
                rRIDIC = bbRIDIC.LoadByID(c, reportparams.ID_RIDICI);
                rDATA.Load(c, rCAS_OD, rCAS_DO, rID_RIDIC, 0);
            }

            // Without a driver the method stops before the template reload and UpdateReport, so
            // the pages keep whatever they showed before.
            if (rRIDIC == null) return;

            this.rVyvoj();

            this.UpdateReport();
        }



        /// <summary>
        /// Rebuilds the entire page from the fields. It is called from MakeReport and again after
        /// toolbar clicks, and it expects INFO, rRIDIC and rDATA to be loaded already.
        /// </summary>
        public void UpdateReport()
        {
            // Clears the document first, so a repeated call replaces the page instead of appending
            // to it.
            this.Pages.ClearDocument();

            this.AddBlock(_BLOCKS.rHLAVICKA);

            rXXX.HeadService(this, INFO, lornerex.Libs.License.LicenseInfo.MULTILICENSE);

            Fmt.SetReportInterval(this, rCAS_OD, rCAS_DO);

            this.SetValue(_VALUES.rPRINTED_BY, _NAZVY.rLABELS, INFO.Uzivatel.STR_UZIVATEL);
            this.SetValue(_VALUES.rRIDIC, _NAZVY.rLABELS, rRIDIC.STR_RIDIC);
            this.SetValue(_VALUES.rCISLOKARTY, _NAZVY.rLABELS, rRIDIC.CISLOKARTY);

            this.AddBlock(_BLOCKS.rPD_PARAMETRY);

            this.SetValue(_VALUES.rPD_PARAMETRY, _NAZVY.rLABELS, Fmt.rTXT_PARALIMIT);

            // Filter result named by f_PD_CZ.FLT_NAME; its Items supply every category sum, and
            // its NocniSmeny supplies the night intervals used for each slice.
            AetrFilterResult c = rDATA.Aetr.Filters.GetFilter(lornerex.Welmerio.AetrIII.Filters.f_PD_CZ.FLT_NAME, false, false);

            rXXX.FootServicePD(this, INFO);

            // Reads the footer text that FootServicePD has just written and appends rFOOT_PD, so
            // this line must stay after that call.
            this.SetValue(_VALUES.rFOOT1, _NAZVY.rLABELS, this.GetValue(_VALUES.rFOOT1, _NAZVY.rLABELS) + _NAZVY.rFOOT_PD);

            // Shows the configured limits from the f_PD_CZ settings in the parameter block.
            this.SetValue(_VALUES.rSET_BP_MAX, _NAZVY.rLABELS, f_PD_CZ.SET_BP_MAX.Value.ToString());
            this.SetValue(_VALUES.rSET_PSP_MAX, _NAZVY.rLABELS, f_PD_CZ.SET_PSP_MAX.Value.ToString());

            // Per-slice values are reassigned or reset inside the loop, while the total_ variables
            // add up only the rows that are printed.
            double sum_DEN = 0;

            double sum_BP = 0;
            double sum_SPP = 0;
            double sum_PSP = 0;
            double sum_KPL = 0;
            double sum_DOV = 0;
            double sum_DTP = 0;
            double sum_DNR = 0;

            double sum_NOC = 0;
            double sum_noc_bp = 0;
            double sum_noc_spp = 0;
            double sum_noc_psp = 0;
            double sum_noc_kpl = 0;
            double sum_noc_dov = 0;
            double sum_noc_sob = 0;
            double sum_noc_ned = 0;

            double sum_sob = 0;
            double sum_ned = 0;
            double sum_svat = 0;
            double sum_svobod = 0;

            double sum_soc = 0;
            double sum_soc_sob = 0;
            double sum_soc_ned = 0;
            double sum_soc_svat = 0;

            double total_BP = 0;
            double total_SPP = 0;
            double total_PSP = 0;
            double total_KPL = 0;
            double total_DOV = 0;
            double total_DTP = 0;
            double total_DNR = 0;
            double total_NOC = 0;
            double total_SOC = 0;
            double total_SOB = 0;
            double total_NED = 0;
            double total_SVAT = 0;
            double total_DEN = 0;

            Color COL_NOC_DEN = Color.Black;
            Color COL_NOC_NOC = Color.Black;

            // Effective start and end from rXXX. They bound the norm intervals and the day filter
            // below, while the after-slice loop clamps to the requested rCAS_DO.
            DateTime p_CAS_OD = rXXX.GetTimeFrom(rCAS_OD, rCAS_DO, rDATA);
            DateTime p_CAS_DO = rXXX.GetTimeTo(rCAS_OD, rCAS_DO, rDATA);

            // ciselniky SMN a SPR
            List<NormInterval> P_SMN = rXXX.GetNormInterval(p_CAS_OD, p_CAS_DO, rDATA, _DEV.rSMENS);
            // Working-time norm intervals. Each slice start is looked up in both P_SMN and P_SPR.
            List<NormInterval> P_SPR = rXXX.GetNormInterval(p_CAS_OD, p_CAS_DO, rDATA, _DEV.rPRACSMEN);


            // sestavit seznam jednotlivych dni ze ciselniku SMN
            string p_CMD = string.Empty;
            // Name of the working-time norm whose header was printed last; p_CMD does the same for
            // the shift norm. Both start empty so that the first slice with a norm prints a
            // header.
            string p_CSPR = string.Empty;

            // Collects the days from each shift norm's result. Only days that start inside
            // [p_CAS_OD, p_CAS_DO) are kept, and a day already in the list under the predicate
            // from rXXX.ExistsAetrDay is skipped.
            foreach (NormInterval N in P_SMN)
            {
                AetrResult A = rXXX.GetActResult(N.NormKod, _DEV.rSMENS, rDATA);
                if (A != null)
                {
                    foreach (AetrDay D in A.Days)
                    {
                        if (D.AetrStart >= p_CAS_OD && D.AetrStart < p_CAS_DO && !rDAETR.Exists(rXXX.ExistsAetrDay(D)))
                        {
                            rDAETR.Add(D);
                        }
                    }
                }
            }

            // With no days, only the no-data block follows the header; the method returns before
            // the totals block is added.
            if (rDAETR.Count == 0)
            {
                // Report bez dat
                this.AddBlock(_BLOCKS.rBEZ_DAT);
                return;
            }

            // Days are gathered norm by norm, so sorting by start time keeps the rows in
            // chronological order.
            rDAETR.Sort((d1, d2) => d1.AetrStart.CompareTo(d2.AetrStart));

            foreach (AetrDay D in rDAETR)
            {
                // výpočty
                DateTime p_DENOD = D.AetrStart;

                // Each day is handled in two parts: slices from AetrStart to AetrDODStart produce
                // rows with sums, and the span from AetrDODStart to AetrEnd gets only norm
                // headers.
                DateTime p_SMN_DO = D.AetrDODStart;
                DateTime p_DENDO;

                // The loop advances p_DENOD to p_DENDO, so it ends only if each slice ends later
                // than it starts and the slices reach p_SMN_DO.
                while (p_DENOD < p_SMN_DO)
                {
                    // Resets the per-slice values that are not reassigned on every pass. sum_NOC
                    // and sum_DEN are not reset here; their slice value comes from GetDuty, which
                    // receives them by ref.
                    sum_KPL = 0;
                    sum_noc_spp = 0;
                    sum_noc_kpl = 0;
                    sum_noc_psp = 0;
                    sum_noc_bp = 0;
                    sum_noc_dov = 0;

                    sum_soc_sob = 0;
                    sum_soc_ned = 0;
                    sum_soc_svat = 0;
                    sum_soc = 0;

                    COL_NOC_DEN = Color.Black;
                    COL_NOC_NOC = Color.Black;

                    // The result of FindInterval is dereferenced without a null check, so P_SMN
                    // and P_SPR must cover every slice start.
                    NormInterval normsmn = reportpomoci.FindInterval(p_DENOD, P_SMN);
                    NormInterval normspr = reportpomoci.FindInterval(p_DENOD, P_SPR);

                    AetrResult r_SMN = rXXX.GetActResult(normsmn.NormKod, _DEV.rSMENS, rDATA);
                    AetrResult r_SPR = rXXX.GetActResult(normspr.NormKod, _DEV.rPRACSMEN, rDATA);

                    // A header block is printed when a norm name differs from the one printed
                    // last, or when a norm that was set disappears. A missing norm while the last
                    // one was also missing prints nothing.
                    if (
                    (r_SMN != null && p_CMD != r_SMN.Norma.Name) ||
                    (p_CMD != string.Empty && r_SMN == null) ||
                    (r_SPR != null && p_CSPR != r_SPR.Norma.Name) ||
                    (p_CSPR != string.Empty && r_SPR == null)
                    )
                    {
                        this.AddBlock(_BLOCKS.rSMENY_ZACATEK);

                        // A slice that starts at local midnight is labelled with the date only;
                        // any other start shows date and time.
                        if (p_DENOD.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_DEN, _NAZVY.rLABELS, p_DENOD.ToLocalTime().Date.ToShortDateString());
                        }
                        else
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_DEN, _NAZVY.rLABELS, p_DENOD.ToLocalTime().ToString(bbSys.dateWithTimeFormat));
                        }

                        if (r_SMN != null)
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_VYKAZ, _NAZVY.rLABELS, _NAZVY.rPREFIX + REPLNG.strprace + _NAZVY.rRR + r_SMN.Norma.Description);
                            // Remembers which shift norm header was printed, for comparison with
                            // the next slice.
                            p_CMD = r_SMN.Norma.Name;
                        }
                        else
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_VYKAZ, _NAZVY.rLABELS, _NAZVY.rPREFIX + REPLNG.strprace + _NAZVY.rNO_VALUE);
                            p_CMD = string.Empty;
                        }
                        if (r_SPR != null)
                        {
                            // When the working-time norm has night shifts, the header adds the
                            // local hour:minute bounds of the first one, Items[0].
                            if (r_SPR.NocniSmeny.Items.Count > 0)
                            {
                                this.SetValue(_VALUES.rTXT_SMENY_PRACDOBA, _NAZVY.rLABELS, _NAZVY.rPREFIX + REPLNG.strpracdoba + _NAZVY.rRR + r_SPR.Norma.Description + _NAZVY.rVER + r_SPR.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(bbSys.dateTimeFormatHM) + _NAZVY.rR + r_SPR.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(bbSys.dateTimeFormatHM) + _NAZVY.rL);
                            }
                            else
                            {
                                this.SetValue(_VALUES.rTXT_SMENY_PRACDOBA, _NAZVY.rLABELS, r_SPR.Norma.Description);
                            }
                            p_CSPR = r_SPR.Norma.Name;
                        }
                        else
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_PRACDOBA, _NAZVY.rLABELS, _NAZVY.rPREFIX + REPLNG.strpracdoba + _NAZVY.rNEZADANO + Fmt.rTXT_NOLIMIT + _NAZVY.rL);
                            // A missing working-time norm is shown in DimGray with the no-limit
                            // text.
                            this.SetValue(_VALUES.rTXT_SMENY_PRACDOBA, _NAZVY.rCOLOR, Color.DimGray);
                            p_CSPR = string.Empty;
                        }
                    }

                    // The slice ends at the boundary that GetLowDate picks from the shift norm
                    // end, the working-time norm end and AetrDoDStart. For example, with a day
                    // from 00:00 to 24:00 and a shift norm ending at 14:00, and if the earliest
                    // value is chosen, the slices are 00:00–14:00 and 14:00–24:00.
                    p_DENDO = rXXX.GetLowDate(normsmn.CAS_DO, normspr.CAS_DO, p_SMN_DO);

                    // Clear Nočního intervalu
                    rN.Clear();

                    // Výpočet svátku intervalu
                    sum_sob = bbReport.GetPra(rDATA, p_DENOD, p_DENDO);
                    // sum_sob holds GetPra for the slice and is added to SPP below; sum_ned holds
                    // GetSluzba and is added to PSP.
                    sum_ned = bbReport.GetSluzba(rDATA, p_DENOD, p_DENDO);

                    // Denní sumy
                    sum_BP = c.Items.Sum(p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_BP }, f_PD_CZ.gSTR_D);
                    // Each category is summed over the same slice from the filter items of the one
                    // named category, in group f_PD_CZ.gSTR_D.
                    sum_SPP = c.Items.Sum(p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_SPP }, f_PD_CZ.gSTR_D);
                    sum_PSP = c.Items.Sum(p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_PSP }, f_PD_CZ.gSTR_D);
                    sum_KPL = c.Items.Sum(p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_KPL }, f_PD_CZ.gSTR_D);
                    sum_DOV = c.Items.Sum(p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_DOV }, f_PD_CZ.gSTR_D);
                    sum_DTP = c.Items.Sum(p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_DTP }, f_PD_CZ.gSTR_D);
                    sum_DNR = c.Items.Sum(p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_DNR }, f_PD_CZ.gSTR_D);

                    // Připočeme svátek pro veškerý výpočet za den
                    sum_SPP = sum_SPP + sum_sob;
                    sum_PSP = sum_PSP + sum_ned;

                    // Nočni intervaly pro den smene
                    rN = rXXX.GetNightInterval(p_DENOD, p_DENDO, c.NocniSmeny.Items);

                    // Nočni sumy
                    sum_noc_bp = rXXX.GetIntervalsSum(c, p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_BP }, rN);
                    // The same categories, counted only where they fall inside the slice's night
                    // intervals rN.
                    sum_noc_spp = rXXX.GetIntervalsSum(c, p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_SPP }, rN);
                    sum_noc_psp = rXXX.GetIntervalsSum(c, p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_PSP }, rN);
                    sum_noc_kpl = rXXX.GetIntervalsSum(c, p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_KPL }, rN);
                    sum_noc_dov = rXXX.GetIntervalsSum(c, p_DENOD, p_DENDO, new string[] { f_PD_CZ.S_DOV }, rN);

                    // Night parts of the GetPra and GetSluzba values; they are added to night SPP
                    // and PSP just as the day values are.
                    sum_noc_sob = bbReport.GetPra(rDATA, rN);
                    sum_noc_ned = bbReport.GetSluzba(rDATA, rN);

                    sum_noc_spp = sum_noc_spp + sum_noc_sob;
                    sum_noc_psp = sum_noc_psp + sum_noc_ned;

                    // Combines the four night categories into sum_NOC, which is passed by ref.
                    bbReport.GetDuty(ref sum_NOC, sum_noc_bp, sum_noc_spp, sum_noc_psp, sum_noc_kpl);
                    // DOV is added after GetDuty, so it counts toward the night and day totals
                    // without being one of the four categories passed in. DTP and DNR never enter
                    // sum_DEN; they are only shown and totalled on their own.
                    sum_NOC = sum_NOC + sum_noc_dov;

                    // Denní součet včetně dovolené
                    bbReport.GetDuty(ref sum_DEN, sum_BP, sum_SPP, sum_PSP, sum_KPL);
                    sum_DEN = sum_DEN + sum_DOV;

                    // A row is printed only when BP, SPP or PSP is positive. A slice with only
                    // KPL, DOV, DTP or DNR time prints no row and adds nothing to the totals.
                    if (sum_BP + sum_SPP + sum_PSP + sum_svat + sum_svobod > 0)
                    {
                        this.AddBlock(_BLOCKS.rREPORT_CAS);

                        this.SetValue(_VALUES.rREPORT_CAS_OD, _NAZVY.rLABELS, p_DENOD.ToLocalTime().ToString(bbSys.dateWithTimeFormat));
                        this.SetValue(_VALUES.rREPORT_CAS_DO, _NAZVY.rLABELS, p_DENDO.ToLocalTime().ToString(bbSys.dateWithTimeFormat));

                        // svatek
                        if (rDATA.Svatky.JeSvatek(p_DENOD.ToLocalTime()))
                        {
                            // On a holiday the whole day sum counts as holiday time, and the start
                            // and end show only the time, in orange.
                            sum_soc_svat = sum_DEN;
                            this.SetValue(_VALUES.rREPORT_CAS_OD, _NAZVY.rCOLOR, Color.Orange);
                            this.SetValue(_VALUES.rREPORT_CAS_OD, _NAZVY.rTEXT, _NAZVY.rONLY_TIME);

                            this.SetValue(_VALUES.rREPORT_CAS_DO, _NAZVY.rCOLOR, Color.Orange);
                            this.SetValue(_VALUES.rREPORT_CAS_DO, _NAZVY.rTEXT, _NAZVY.rONLY_TIME);
                        }

                        // sobota
                        if (p_DENOD.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                        {
                            // Weekend checks run after the holiday check, so a holiday on a
                            // Saturday or Sunday ends up SkyBlue and counts in both the holiday
                            // and the weekend totals. sum_soc receives the day sum on either
                            // weekend day.
                            sum_soc_sob = sum_DEN;
                            sum_soc = sum_DEN;

                            this.SetValue(_VALUES.rREPORT_CAS_OD, _NAZVY.rTEXT, _NAZVY.rONLY_TIME);
                            this.SetValue(_VALUES.rREPORT_CAS_DO, _NAZVY.rTEXT, _NAZVY.rONLY_TIME);

                            this.SetValue(_VALUES.rREPORT_CAS_OD, _NAZVY.rCOLOR, Color.SkyBlue);
                            this.SetValue(_VALUES.rREPORT_CAS_DO, _NAZVY.rCOLOR, Color.SkyBlue);
                        }
                        // nedele
                        if (p_DENOD.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                        {
                            sum_soc_ned = sum_DEN;
                            sum_soc = sum_DEN;

                            this.SetValue(_VALUES.rREPORT_CAS_OD, _NAZVY.rTEXT, _NAZVY.rONLY_TIME);
                            this.SetValue(_VALUES.rREPORT_CAS_DO, _NAZVY.rTEXT, _NAZVY.rONLY_TIME);

                            this.SetValue(_VALUES.rREPORT_CAS_OD, _NAZVY.rCOLOR, Color.SkyBlue);
                            this.SetValue(_VALUES.rREPORT_CAS_DO, _NAZVY.rCOLOR, Color.SkyBlue);
                        }

                        // vzorce radku Dni
                        this.SetValue(_VALUES.rSUM_BP, _NAZVY.rLABELS, bbReport.GetDatUnitHodMin(sum_BP));
                        // Row cells are formatted with GetDatUnitHodMin; the totals row uses
                        // GetSumUnitHodMin instead.
                        this.SetValue(_VALUES.rSUM_SPP, _NAZVY.rLABELS, bbReport.GetDatUnitHodMin(sum_SPP));
                        this.SetValue(_VALUES.rSUM_PSP, _NAZVY.rLABELS, bbReport.GetDatUnitHodMin(sum_PSP));
                        this.SetValue(_VALUES.rSUM_KPL, _NAZVY.rLABELS, bbReport.GetDatUnitHodMin(sum_KPL));
                        this.SetValue(_VALUES.rSUM_KPL, _NAZVY.rCOLOR, COL_NOC_DEN);

                        this.SetValue(_VALUES.rSUM_DOV, _NAZVY.rLABELS, bbReport.GetDatUnitHodMin(sum_DOV));
                        this.SetValue(_VALUES.rSUM_DTP, _NAZVY.rLABELS, bbReport.GetDatUnitHodMin(sum_DTP));
                        this.SetValue(_VALUES.rSUM_DNR, _NAZVY.rLABELS, bbReport.GetDatUnitHodMin(sum_DNR));
                        this.SetValue(_VALUES.rSUM_NOC, _NAZVY.rLABELS, bbReport.GetDatUnitHodMin(sum_NOC));
                        this.SetValue(_VALUES.rSUM_NOC, _NAZVY.rCOLOR, COL_NOC_NOC);
                        this.SetValue(_VALUES.rSUM_DEN, _NAZVY.rLABELS, bbReport.GetDatUnitHodMin(sum_DEN));

                        // Totals grow only here, inside the printed-row branch. total_SOC collects
                        // Saturday and Sunday together, and total_SOB and total_NED keep them
                        // apart.
                        total_BP += sum_BP;
                        total_SPP += sum_SPP;
                        total_PSP += sum_PSP;
                        total_KPL += sum_KPL;
                        total_DOV += sum_DOV;
                        total_DNR += sum_DNR;
                        total_DTP += sum_DTP;
                        total_NOC += sum_NOC;
                        total_SVAT += sum_soc_svat;
                        total_SOC += sum_soc;
                        total_SOB += sum_soc_sob;
                        total_NED += sum_soc_ned;
                        total_DEN += sum_DEN;
                    }

                    // The next slice starts where this one ended.
                    p_DENOD = p_DENDO;
                }

                // After-slice span of the day: it only prints norm headers, with no sums, and it
                // keeps p_CMD and p_CSPR up to date for the next day.
                DateTime p_DODOD = D.AetrDODStart;
                // The span is cut at the requested end rCAS_DO so that it does not run past the
                // report interval.
                DateTime p_DODDO = rXXX.GetLowDate(D.AetrEnd, rCAS_DO);

                while (p_DODOD < p_DODDO)
                {
                    NormInterval dodsmn = reportpomoci.FindInterval(p_DODOD, P_SMN);
                    NormInterval dodspr = reportpomoci.FindInterval(p_DODOD, P_SPR);

                    AetrResult d_SMN = rXXX.GetActResult(dodsmn.NormKod, _DEV.rSMENS, rDATA);
                    AetrResult d_SPR = rXXX.GetActResult(dodspr.NormKod, _DEV.rPRACSMEN, rDATA);

                    if (
                    (d_SMN != null && p_CMD != d_SMN.Norma.Name) ||
                    (p_CMD != string.Empty && d_SMN == null) ||
                    (d_SPR != null && p_CSPR != d_SPR.Norma.Name) ||
                    (p_CSPR != string.Empty && d_SPR == null)
                    )
                    {
                        this.AddBlock(_BLOCKS.rSMENY_ZACATEK);

                        if (p_DODOD.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_DEN, _NAZVY.rLABELS, p_DODOD.ToLocalTime().Date.ToShortDateString());
                        }
                        else
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_DEN, _NAZVY.rLABELS, p_DODOD.ToLocalTime().ToString(bbSys.dateWithTimeFormat));
                        }

                        if (d_SMN != null)
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_VYKAZ, _NAZVY.rLABELS, _NAZVY.rPREFIX + REPLNG.strprace + _NAZVY.rRR + d_SMN.Norma.Description);
                            p_CMD = d_SMN.Norma.Name;
                        }
                        else
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_VYKAZ, _NAZVY.rLABELS, _NAZVY.rPREFIX + REPLNG.strprace + _NAZVY.rNO_VALUE);
                            p_CMD = string.Empty;
                        }
                        if (d_SPR != null)
                        {
                            if (d_SPR.NocniSmeny.Items.Count > 0)
                            {
                                this.SetValue(_VALUES.rTXT_SMENY_PRACDOBA, _NAZVY.rLABELS, _NAZVY.rPREFIX + REPLNG.strpracdoba + _NAZVY.rRR + d_SPR.Norma.Description + _NAZVY.rVER + d_SPR.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(bbSys.dateTimeFormatHM) + _NAZVY.rR + d_SPR.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(bbSys.dateTimeFormatHM) + _NAZVY.rL);
                            }
                            else
                            {
                                this.SetValue(_VALUES.rTXT_SMENY_PRACDOBA, _NAZVY.rLABELS, d_SPR.Norma.Description);
                            }
                            p_CSPR = d_SPR.Norma.Name;
                        }
                        else
                        {
                            this.SetValue(_VALUES.rTXT_SMENY_PRACDOBA, _NAZVY.rLABELS, _NAZVY.rPREFIX + REPLNG.strpracdoba + _NAZVY.rNEZADANO + Fmt.rTXT_NOLIMIT + _NAZVY.rL);
                            this.SetValue(_VALUES.rTXT_SMENY_PRACDOBA, _NAZVY.rCOLOR, Color.DimGray);
                            p_CSPR = string.Empty;
                        }
                    }

                    // Jumps to the nearest boundary among the span end and the current norms'
                    // ends; the loop ends once p_DODOD reaches p_DODDO.
                    p_DODOD = rXXX.GetLowDate(p_DODDO, dodsmn.CAS_DO, dodspr.CAS_DO);
                }
            }

            // The totals block is added only when at least one day exists, because the no-data
            // path returned earlier.
            this.AddBlock(_BLOCKS.rSOUCET_DAT);

            this.SetValue(_VALUES.rTOTAL_POPIS, _NAZVY.rLABELS, Fmt.rTXT_TOTAL);
            this.SetValue(_VALUES.rTOTAL_BP, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_BP));
            this.SetValue(_VALUES.rTOTAL_SPP, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_SPP));
            this.SetValue(_VALUES.rTOTAL_PSP, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_PSP));
            this.SetValue(_VALUES.rTOTAL_KPL, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_KPL));

            this.SetValue(_VALUES.rTOTAL_DOV, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_DOV));
            this.SetValue(_VALUES.rTOTAL_DTP, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_DTP));
            this.SetValue(_VALUES.rTOTAL_DNR, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_DNR));
            this.SetValue(_VALUES.rTOTAL_NOC, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_NOC));

            this.SetValue(_VALUES.rTOTAL_SOC, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_SOC));
            this.SetValue(_VALUES.rTOTAL_SOB, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_SOB));
            this.SetValue(_VALUES.rTOTAL_NED, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_NED));
            this.SetValue(_VALUES.rTOTAL_SVAT, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_SVAT));
            this.SetValue(_VALUES.rTOTAL_DEN, _NAZVY.rLABELS, bbReport.GetSumUnitHodMin(total_DEN));

        }
        /// <summary>
        /// Supplies the driver icon for the template image named _VALUES.FOTO; any other name gets
        /// null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == _VALUES.FOTO)
            {
                return Ico.rRIDIC;
            }

            return null;
        }
        /// <summary>
        /// Dispatches by item name. Print, setup and the two help items call their rXXX handlers,
        /// and each setup or help call may set ChangedSetup.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == _VALUES.TOOL_PRINT)
            {
                rXXX.XText(INFO, item.Name);
            }
            if (item.Name == _VALUES.TOOL_SETUP)
            {
                rXXX.XSet(new string[] { _PROMPT.OTEVRIT, _PROMPT.ZAVRIT, _PROMPT.NASTAVIT, _PROMPT.SQL }, ref ChangedSetup);
            }
            if (item.Name == _VALUES.HELP_PARAMETRY)
            {
                rXXX.XHelp(_HELP.rPD_PARAMETRY, ref ChangedSetup);
            }
            if (item.Name == _VALUES.HELP_SMENY)
            {
                rXXX.XHelp(_HELP.rPD_SMENY, ref ChangedSetup);
            }
            // Any click, even one on an item not listed above, rebuilds the page unless
            // ChangedSetup was set. In that case the rebuild is skipped once and the flag is
            // cleared.
            if (!ChangedSetup)
            {
                this.UpdateReport();
            }
            else ChangedSetup = false;
        }
    }
}
