/*
 * Builds a monthly working-time report for one driver. MakeReport copies the application info,
 * control, driver control and driver data from the passed parameters, loads the report user, runs
 * a one-time text initialisation, reloads the template and then rebuilds the report through
 * DoUpdateReport. UpdateReport clears the pages and walks the interval CAS_OD to CAS_DO one local
 * day at a time. It cuts each day further wherever the day-norm (AKT_SA) or duty-norm (AKT_DA)
 * interval ends, and writes a detail row for each segment that has data. Segment values come
 * either from the norm results or from raw Aetr items, are split into day and night parts by night
 * windows, and add up into monthly totals printed at each month change and once at the end.
 * ActiveItemClicked handles clicks on report items, records user edits in dataChanged and rebuilds
 * the report unless a handler set suppressUpdate.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report r932PDM: "Pracovní doba - měsíční".
    /// </summary>
    /// <seealso cref="lornerex.Welmerio.Reports.milaBexReport" />
    [SuppressMessage("Security", "CA1416:Tato volání pro všechny platformy", Justification = "<Nevyžádané nápady nebo připomínky>")]
    public class r932PDM : milaBexReport
    {
        /// <summary>Configuration info</summary>
        private lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
        /// <summary>Control</summary>
        private lornerex.Welmerio.Objects.bbKONTROLA kontrola;
        /// <summary>Driver control</summary>
        private lornerex.Welmerio.Objects.bbKONTROLARIDICI kontrolaRidici;
        /// <summary>Report data</summary>
        private lornerex.Welmerio.Data.bbDataIVRidic dataRidic;
        /// <summary>Report user</summary>
        private lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL reportUser;
        /// <summary>Report data change flag</summary>
        private bool dataChanged;
        /// <summary>Pomocná proměnná potlačící update reportu (při kliknutí na aktivní položku reportu)</summary>
        private bool suppressUpdate;
        /// <summary>Aktualizační formulář</summary>
        private readonly TG_WAIT waitForm = new();
        /// <summary>Svátky</summary>
        private bbSVATKYList svatky = new();
        /// <summary>Noční směny</summary>
        private AetrIntervals nightIntervals = new();

        /// <summary>Initializes a new instance of the <see cref="r932PDM"/> class.</summary>
        public r932PDM() { }

        /// <summary>Initializes a new instance of the <see cref="r932PDM"/> class.</summary>
        /// <param name="lng">Language</param>
        public r932PDM(bbLng lng) => InitializeDesigner();

        /// <summary>Initializes the designer.</summary>
        private void InitializeDesigner()
        {
            Template = bbReportItemDocument.LoadFromResource(ReportResources.GetTemplate());  // Source document of the report
            // Localize works on the Template just loaded from the resources, so the two steps must
            // stay in this order; it is keyed by the runtime type of this report.
            Template.Localize(GetType());                                                     // Localization
        }

        /// <summary>Identifier</summary>
        public override string ReportID => "r932PDM";

        /// <summary>Report name</summary>
        public override string ReportName => REPLNG.r932PDM;

        /// <summary>Popisek reportu</summary>
        public override string ReportDescription => "Měsíční pracovní doba řidiče";
        /// <summary>
        /// Each read of this property creates a new grpIP instance.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup => new lornerex.Welmerio.Reports.grpIP();

        /// <summary>Access rights</summary>
        public override string[] WorkGroups => new string[] { "ADMINISTRATORS" };

        /// <summary>
        /// Report icon
        /// </summary>
        /// <value>The report icon.</value>
        public override Image ReportIcon => ReportImages.ReportIcon();

        /// <summary>Array of parameters</summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[]
            {
                milaBexReportParams.ReportParamType.AppInfo,
                milaBexReportParams.ReportParamType.Kontrola,
                milaBexReportParams.ReportParamType.KontrolaRidici,
                milaBexReportParams.ReportParamType.DataRidic
            };

        /// <summary>Refreshes the report quickly</summary>
        public void DoUpdateReport()
        {
            try
            {
                UpdateReport();
            }
            finally
            {
                // The wait form is hidden in finally, so it goes away even when UpdateReport
                // throws; the exception still reaches the caller.
                waitForm.Hide();
            }
        }

        /// <summary>Compiles report</summary>
        /// <param name="reportparams">Přenášené parametry
        /// RequiredParams</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // The fields must be filled before UpdateReport runs, because it reads appInfo,
            // kontrola, kontrolaRidici and dataRidic directly; the four values match the four
            // entries of RequiredParams.
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaRidici = reportparams.KontrolaRidici;
            dataRidic = reportparams.DataDriver;
            svatky = reportparams.DataDriver.Svatky;

            // The commander is disposed at the end of this using block, so it serves only to load
            // the report user and is not kept for the update.
            using (bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                reportUser = r9XX.LoadUser(cmd, kontrola);

                // The key is the report ID plus "Params", here "r932PDMParams"; an empty value
                // marks a driver control that has not yet been initialised for this report.
                if (kontrolaRidici.Params.GetString(ReportID + "Params") == string.Empty)
                {
                    // First-time setup of the user texts "DateTimeNow" and "r932TIPRUZDO";
                    // dataChanged goes in by ref, so the following UpdateReport can apply any
                    // change through UpdateUser.
                    r9XX.FirstInitText(appInfo, kontrola, reportUser, new string[] { "DateTimeNow", "r932TIPRUZDO" }, ref dataChanged);
                    // Storing "*" makes the value non-empty, so later MakeReport calls with the
                    // same driver control skip the initialisation above.
                    kontrolaRidici.Params.SetString(ReportID + "Params", "*");
                }
            }

            // The template is loaded here even if the constructor taking a language already did
            // so; a report made with the parameterless constructor gets its template only at this
            // point.
            InitializeDesigner();
            DoUpdateReport();
        }

        /// <summary>Aktualizuje</summary>
        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);

            // Each call builds all blocks again from scratch, starting from cleared pages.
            Pages.ClearDocument();
            // Pending user edits flagged by the click handlers are applied before any value is
            // read from reportUser below.
            if (dataChanged) { r9XX.UpdateUser(appInfo, ref reportUser, ref dataChanged); }

            AddBlock("REPORTU");

            r9XX.SetValue(this, reportUser, "r932TIPRUZDO");
            r9XX.UserSet(this, reportUser);

            SetValue("FRM_CJ", "Pvalue", kontrola.CJ);
            // Company name and ID share one cell, joined with " / ".
            SetValue("FRM_NAZEV_ICO", "Pvalue", kontrola.FRM_NAZEV + " / " + kontrola.FRM_ICO_NOGUID);
            Fmt.SetReportInterval(this, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);
            SetValue("LIC", "Pvalue", kontrolaRidici.STR_RIDIC);
            SetValue("LIC_IC", "Pvalue", kontrolaRidici.CISLOKARTY);
            SetValue("DNESKA", "Pvalue", DateTime.Now);

            // Sets the check item whose stored value also decides, further down, whether the norm
            // header rows are printed.
            r9XX.SetValue(this, reportUser, ReportID + "Params");
            rXXX.FootServicePD(this, appInfo);

            // cas is the start of the current day and fcas the end of the whole report period;
            // both are treated as UTC and converted to local time only for day and month
            // boundaries and for display.
            DateTime cas = kontrolaRidici.CAS_OD;
            DateTime fcas = kontrolaRidici.CAS_DO;
            // fcstm starts at 0, which no month number equals, so the month heading is printed for
            // the very first segment.
            int fcstm = 0;
            // mth is the month whose totals are being accumulated; it starts as the local month of
            // CAS_OD.
            int mth = cas.ToLocalTime().Month;
            // The m_sum_*, f_sum_*, s_sum_*, sPD_*, ssh, si and a_sum_blok values below hold one
            // segment; the m_total_* values hold the current month and are printed and zeroed at
            // each month change.
            double m_sum_norm_sh = 0;
            double m_sum_norm_s = 0;
            double m_sum_norm_shs = 0;
            double f_sum_shs2 = 0;
            double f_sum_aprac = 0;
            double s_sum_shs_500 = 0;
            double comp_work = 0;
            double sPD_DEN = 0;
            double sPD_NOC = 0;
            double ashs = 0;
            double aNrms = 0;
            double ssh = 0;
            double f_sum_svatky = 0;
            double f_sum_s = 0;
            double si = 0;
            double f_sum_roz = 0;
            double f_sum_n_work = 0;
            double f_sum_n_sat = 0;
            double f_sum_n_sun = 0;
            double a_sum_blok = 0;
            double m_total_sh = 0;
            double m_total_s = 0;
            double m_total_shs = 0;
            double m_total_shs2 = 0;
            double m_total_aprac = 0;
            double m_total_shs_500 = 0;
            double m_total_si = 0;
            double m_total_roz = 0;
            double m_total_blok = 0;
            double m_total_svatky = 0;
            double m_total_n_work = 0;
            double m_total_n_sat = 0;
            double m_total_n_sun = 0;
            double m_total_sum = 0;
            Color sum_day_work_col = Color.Black;
            Color sum_night_work_col = Color.Black;
            // Two interval lists over the whole report period, one for the day norm (AKT_SA) and
            // one for the duty norm (AKT_DA); each segment looks up its interval in both.
            List<NormInterval> NormInts = rXXX.GetNormInterval(kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, dataRidic, REPLNG.AKT_SA);
            List<NormInterval> NormInts2 = rXXX.GetNormInterval(kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, dataRidic, REPLNG.AKT_DA);
            // Names of the norms shown in the last header row; a new header row is printed only
            // when one of them changes.
            string skolikatd = string.Empty;
            string skolikatn = string.Empty;
            // funcTime is the start of the current segment and moves forward in the inner loop;
            // cas takes its value when a day is finished.
            DateTime funcTime = cas;

            while (cas < fcas)
            {
                // "DEN"
                DateTime day_min1 = cas.ToLocalTime();
                // End of the current local day: midnight at the start of the next local day,
                // converted back to UTC. Example: a cas of 10:00 local on the 5th gives 00:00
                // local on the 6th.
                DateTime day_min =  bbDateTime.StartOfTheDay(day_min1.AddDays(1)).ToUniversalTime();
                // Capped at CAS_DO so the last day stops at the end of the report period.
                day_min = reportpomoci.Min(kontrolaRidici.CAS_DO, day_min);

                NormInterval NormInt;
                NormInterval NormInt2;
                AetrResult SA;
                AetrResult DA;

                // Splits one day into segments; each pass covers funcTime up to MIN_time and then
                // moves funcTime there, so the loop ends once the day end is reached.
                while (funcTime < day_min)
                {
                    // The intervals that contain funcTime decide which norm results apply to this
                    // segment.
                    NormInt = reportpomoci.FindInterval(funcTime, NormInts);
                    NormInt2 = reportpomoci.FindInterval(funcTime, NormInts2);

                    // SA and DA can be null; each use below checks this first.
                    SA = rXXX.GetActResult(NormInt.NormKod, REPLNG.AKT_SA, dataRidic);
                    DA = rXXX.GetActResult(NormInt2.NormKod, REPLNG.AKT_DA, dataRidic);

                    // On the first segment of a new local month, the finished month's totals are
                    // printed and cleared before the segment is added, so each total block holds
                    // only the rows of one month.
                    if (mth != funcTime.ToLocalTime().Month)
                    {
                        AddBlock("DETAIL_VysledkyTotal");

                        SetValue("VySLoKSEEs", "Pvalue", bbReport.GetSumUnitHodMin(m_total_sh));
                        SetValue("VySLoKSEEed", "Pvalue", bbReport.GetSumUnitHodMin(m_total_s));
                        SetValue("VySLoKSEEsd", "Pvalue", bbReport.GetSumUnitHodMin(m_total_shs));

                        SetValue("VySLoKSEEsn", "Pvalue", bbReport.GetSumUnitHodMin(m_total_shs2));
                        SetValue("VySLoKSEEsned", "Pvalue", bbReport.GetSumUnitHodMin(m_total_aprac));
                        SetValue("VySLoKSEEa", "Pvalue", bbReport.GetSumUnitHodMin(m_total_shs_500));
                        SetValue("VySLoKSEnemoc", "Pvalue", bbReport.GetSumUnitHodMin(m_total_si));
                        SetValue("VySLoKSEERws", "Pvalue", bbReport.GetSumUnitHodMin(m_total_roz));

                        SetValue("VySLoKSEEss", "Pvalue", bbReport.GetSumUnitHodMin(m_total_blok));
                        SetValue("VySLoKSEEo", "Pvalue", bbReport.GetSumUnitHodMin(m_total_svatky));
                        SetValue("VySLoKSEEwk", "Pvalue", bbReport.GetSumUnitHodMin(m_total_n_work));
                        SetValue("VySLoKSEEmw", "Pvalue", bbReport.GetSumUnitHodMin(m_total_n_sat));
                        SetValue("VySLoKSEEawk", "Pvalue", bbReport.GetSumUnitHodMin(m_total_n_sun));
                        SetValue("VySLoKSEEsmw", "Pvalue", bbReport.GetSumUnitHodMin(m_total_sum));
                        // Zeroed after printing so the new month starts from nothing.
                        m_total_sh = 0;
                        m_total_s = 0;
                        m_total_shs = 0;
                        m_total_shs2 = 0;
                        m_total_aprac = 0;
                        m_total_shs_500 = 0;
                        m_total_si = 0;
                        m_total_roz = 0;
                        m_total_blok = 0;
                        m_total_svatky = 0;
                        m_total_n_work = 0;
                        m_total_n_sat = 0;
                        m_total_n_sun = 0;
                        m_total_sum = 0;

                        mth = funcTime.ToLocalTime().Month;
                    }

                    // Prints the month heading once per month; the name and year are taken from
                    // cas, the start of the current day.
                    if (fcstm != funcTime.ToLocalTime().Month)
                    {
                        AddBlock("DETAIL_ProgressTotalMonth");
                        SetValue("DETAIL_ProgressTotalMonth", "Pvalue", bbDateTime.MonthName(cas.ToLocalTime().Month) + " " + cas.ToLocalTime().Year.ToString());
                        fcstm = funcTime.ToLocalTime().Month;
                    }

                    // Reset for each segment so no value from the previous row carries over.
                    // sPD_NOC, ashs and aNrms are not reset, because every branch below assigns
                    // them; si and a_sum_blok are passed by ref to GetDuty.
                    s_sum_shs_500 = 0;
                    sPD_DEN = 0;
                    ssh = 0;
                    f_sum_n_work = 0;
                    f_sum_n_sat = 0;
                    f_sum_n_sun = 0;
                    f_sum_svatky = 0;
                    sum_day_work_col = Color.Black;
                    sum_night_work_col = Color.Black;

                    // Norm header rows appear only while the user's "r932PDMParams" value is
                    // empty; the item of that name is handed to XCheckDB in ActiveItemClicked.
                    if (reportUser.Params.GetString(ReportID + "Params") == string.Empty)
                    {
                        // A header row is printed when the day or duty norm differs from the one
                        // last shown, including a change to or from no norm. Example: SA named A,
                        // then A, then null prints rows for the first and third segments only; if
                        // SA and DA are both null from the start, no header is printed.
                        if ((SA != null && skolikatd != SA.Norma.Name) || (skolikatd != string.Empty && SA == null) || (DA != null && skolikatn != DA.Norma.Name) || (skolikatn != string.Empty && DA == null))
                        {
                            AddBlock("DETAIL_Day");

                            // A segment starting exactly at local midnight shows only the date;
                            // one starting inside the day, after a norm change, shows date and
                            // time.
                            if (funcTime.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                            {
                                SetValue("DateTimeD", "Pvalue", funcTime.ToLocalTime().Date.ToShortDateString());
                            }
                            else
                            {
                                SetValue("DateTimeD", "Pvalue", funcTime.ToLocalTime().ToString(REPLNG.DATETIMEFORMAT));
                            }

                            if (SA != null)
                            {
                                SetValue("ProgressDetailDay", "Pvalue", REPLNG.strprace + REPLNG.DDMask + SA.Norma.Description);
                                // Remembered so the same day norm produces no further header row.
                                skolikatd = SA.Norma.Name;
                            }
                            else
                            {
                                SetValue("ProgressDetailDay", "Pvalue", REPLNG.strprace + REPLNG.nodenco);
                                skolikatd = string.Empty;
                            }

                            if (DA != null)
                            {
                                // Only the first night shift of DA is shown, with its start and
                                // end in local time.
                                if (DA.NocniSmeny.Items.Count > 0)
                                {
                                    SetValue("VySLoKSEEIDA", "Pvalue", REPLNG.strpracdoba + REPLNG.DDMask + DA.Norma.Description + REPLNG.nnight + DA.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(REPLNG.TIMEFORMAT) + REPLNG.navazod + DA.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(REPLNG.TIMEFORMAT) + REPLNG.nnight2);
                                }
                                else
                                {
                                    SetValue("VySLoKSEEIDA", "Pvalue", DA.Norma.Description);
                                }

                                skolikatn = DA.Norma.Name;
                            }
                            else
                            {
                                // Without a duty norm the cell shows the no-data text on a dim
                                // grey background.
                                SetValue("VySLoKSEEIDA", "Pvalue", REPLNG.strpracdoba + REPLNG.DDMask + ReportHelper.NoData() + REPLNG.nnight2);
                                SetValue("VySLoKSEEIDA", "PcolorBack", System.Drawing.Color.DimGray);
                                skolikatn = string.Empty;
                            }
                        }
                    }

                    // The segment ends at the earliest of the day end and the ends of both norm
                    // intervals. Example: the day ends at 24:00 and the day-norm interval ends at
                    // 14:00, so this segment runs to 14:00 and the next one starts there with
                    // newly looked-up intervals. The inner loop moves forward only while these
                    // ends lie after funcTime.
                    DateTime MIN_time = reportpomoci.Min(new DateTime[] { day_min, NormInt.CAS_DO, NormInt2.CAS_DO });
                    // Every branch below assigns a new set of night windows for this segment.
                    nightIntervals.Clear();

                    // Document sums over this segment: night work, blocking, and the GetPra and
                    // GetSluzba additions, which are also added to the monthly totals.
                    f_sum_roz = dataRidic.Doklady.Sum(REPLNG.NOCNI_PRACE, funcTime, MIN_time);
                    f_sum_s = dataRidic.Doklady.Sum(REPLNG.DochBlokace, funcTime, MIN_time);
                    f_sum_shs2 = bbReport.GetPra(dataRidic, funcTime, MIN_time);
                    f_sum_aprac = bbReport.GetSluzba(dataRidic, funcTime, MIN_time);

                    // The day-norm result is used unless it is missing or is the VSVATEK norm; in
                    // those cases the segment is counted from raw Aetr items.
                    if (SA != null && SA.Norma.Name != REPLNG.VSVATEK)
                    {
                        // Three sums for the segment over the Vozidla group, one each for
                        // Vozidla_Plna, Vozidla_SklPrac and Vozidla_AktSSprac.
                        m_sum_norm_sh = SA.Items.Sum(funcTime, MIN_time, new string[] { REPLNG.Vozidla_Plna }, REPLNG.Vozidla);
                        m_sum_norm_s = SA.Items.Sum(funcTime, MIN_time, new string[] { REPLNG.Vozidla_SklPrac }, REPLNG.Vozidla);
                        m_sum_norm_shs = SA.Items.Sum(funcTime, MIN_time, new string[] { REPLNG.Vozidla_AktSSprac }, REPLNG.Vozidla);

                        s_sum_shs_500 = SA.BePrestavky.SumBezDOD(funcTime, MIN_time);
                        // The document additions (GetPra/GetSluzba) go into the daily values only in
                        // this branch. The raw-data branch leaves them out of the daily values,
                        // but they still reach the monthly totals when a row is printed.
                        m_sum_norm_s += f_sum_shs2;
                        m_sum_norm_shs += f_sum_aprac;

                        if (DA != null && DA.Norma.Name != REPLNG.VBEZ)
                        {
                            // Night windows for this segment are built from the duty norm's night
                            // shifts.
                            nightIntervals = rXXX.GetNightInterval(funcTime, MIN_time, DA.NocniSmeny.Items);

                            // The day and night parts come from the duty result DA, while the
                            // break time ssh below comes from the day result SA.
                            sPD_DEN = rXXX.GetIntervalsSum(DA, funcTime, MIN_time, new string[] { REPLNG.Vozidla_SklPrac }, nightIntervals);
                            sPD_NOC = rXXX.GetIntervalsSum(DA, funcTime, MIN_time, new string[] { REPLNG.Vozidla_AktSSprac }, nightIntervals);

                            ssh = bbReport.GetBP(SA, nightIntervals);

                            ashs = bbReport.GetPra(dataRidic, nightIntervals);
                            aNrms = bbReport.GetSluzba(dataRidic, nightIntervals);

                            // Document additions inside the night windows are added before GetDuty
                            // combines the parts into si.
                            sPD_DEN += ashs;
                            sPD_NOC += aNrms;
                            bbReport.GetDuty(ref si, sPD_DEN, sPD_NOC, ssh);
                        }
                        else
                        {
                            // With no DA norm or with the VBEZ norm, night windows come from
                            // bbReport.GetNightIntervals instead. The night cell turns grey, and
                            // the GetDuty overload that also takes comp_work is used.
                            nightIntervals = bbReport.GetNightIntervals(funcTime, MIN_time);

                            // comp_work is computed only when night windows come from
                            // GetNightIntervals, and it feeds the longer GetDuty overload.
                            comp_work = rXXX.GetIntervalsSum(SA, funcTime, MIN_time, new string[] { REPLNG.Vozidla_Plna }, nightIntervals);
                            sPD_DEN = rXXX.GetIntervalsSum(SA, funcTime, MIN_time, new string[] { REPLNG.Vozidla_SklPrac }, nightIntervals);
                            sPD_NOC = rXXX.GetIntervalsSum(SA, funcTime, MIN_time, new string[] { REPLNG.Vozidla_AktSSprac }, nightIntervals);

                            ssh = bbReport.GetBP(SA, nightIntervals);
                            sum_night_work_col = Color.DimGray;
                            ashs = bbReport.GetPra(dataRidic, nightIntervals);
                            aNrms = bbReport.GetSluzba(dataRidic, nightIntervals);
                            sPD_DEN += ashs;
                            sPD_NOC += aNrms;

                            bbReport.GetDuty(ref si, comp_work, sPD_DEN, sPD_NOC, ssh);
                        }
                    }
                    else
                    {
                        // Raw-data path: the three sums come straight from dataRidic.Aetr, and the
                        // break cell turns red.
                        m_sum_norm_sh = dataRidic.Aetr.Items.Sum(funcTime, MIN_time, new string[] { REPLNG.Vozidla_Plna }, REPLNG.Vozidla);
                        m_sum_norm_s = dataRidic.Aetr.Items.Sum(funcTime, MIN_time, new string[] { REPLNG.Vozidla_SklPrac }, REPLNG.Vozidla);
                        m_sum_norm_shs = dataRidic.Aetr.Items.Sum(funcTime, MIN_time, new string[] { REPLNG.Vozidla_AktSSprac }, REPLNG.Vozidla);
                        sum_day_work_col = Color.Red;

                        // No break time is taken in this path, so the row total below gets zero
                        // for it.
                        s_sum_shs_500 = 0;
                        if (DA != null && DA.Norma.Name != REPLNG.VBEZ)
                        {
                            nightIntervals = rXXX.GetNightInterval(funcTime, MIN_time, DA.NocniSmeny.Items);
                            sPD_DEN = rXXX.GetIntervalsSum(DA, funcTime, MIN_time, new string[] { REPLNG.Vozidla_SklPrac }, nightIntervals);
                            sPD_NOC = rXXX.GetIntervalsSum(DA, funcTime, MIN_time, new string[] { REPLNG.Vozidla_AktSSprac }, nightIntervals);

                            // ssh is forced to zero here, so no break time from night windows
                            // reaches GetDuty in the raw-data branch.
                            ssh = 0;

                            ashs = bbReport.GetPra(dataRidic, nightIntervals);
                            aNrms = bbReport.GetSluzba(dataRidic, nightIntervals);

                            sPD_DEN += ashs;
                            sPD_NOC += aNrms;

                            bbReport.GetDuty(ref si, sPD_DEN, sPD_NOC, ssh);
                        }
                        else
                        {
                            // The night cell turns grey, as it does in the matching branch above.
                            sum_night_work_col = Color.DimGray;
                            nightIntervals = bbReport.GetNightIntervals(funcTime, MIN_time);
                            comp_work = rXXX.GetIntervalsSum(dataRidic, funcTime, MIN_time, new string[] { REPLNG.Vozidla_Plna }, nightIntervals);
                            sPD_DEN = rXXX.GetIntervalsSum(dataRidic, funcTime, MIN_time, new string[] { REPLNG.Vozidla_SklPrac }, nightIntervals);
                            sPD_NOC = rXXX.GetIntervalsSum(dataRidic, funcTime, MIN_time, new string[] { REPLNG.Vozidla_AktSSprac }, nightIntervals);

                            ssh = 0;

                            ashs = bbReport.GetPra(dataRidic, nightIntervals);
                            aNrms = bbReport.GetSluzba(dataRidic, nightIntervals);

                            sPD_DEN += ashs;
                            sPD_NOC += aNrms;

                            bbReport.GetDuty(ref si, comp_work, sPD_DEN, sPD_NOC, ssh);
                        }
                    }

                    // The row total a_sum_blok comes from the three segment sums and the break
                    // time s_sum_shs_500; the holiday and weekend columns receive this same value.
                    bbReport.GetDuty(ref a_sum_blok, m_sum_norm_sh, m_sum_norm_s, m_sum_norm_shs, s_sum_shs_500);

                    // A row is printed only when one of these five sums is above zero, or for
                    // every segment when FULLMONTH is set; si and the GetPra/GetSluzba additions
                    // alone never make a row appear. Segments without a row add nothing to the
                    // monthly totals.
                    if (m_sum_norm_sh + m_sum_norm_s + m_sum_norm_shs + f_sum_roz + f_sum_s > 0 || REPParams.GetParam(REPLNG.FULLMONTH) != string.Empty)
                    {
                        AddBlock("DETAIL_Progress");
                        SetValue("ProgressDetailDW", "Pvalue", Fmt.ShortDayName(funcTime.ToLocalTime().DayOfWeek));

                        if (funcTime.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                        {
                            SetValue("DateTimeD", "Pvalue", funcTime.ToLocalTime().Date.ToShortDateString());
                        }
                        else
                        {
                            SetValue("DateTimeD", "Pvalue", funcTime.ToLocalTime().ToString(REPLNG.DATETIMEFORMAT));
                        }

                        // Holidays are checked at the local time of the segment start; holiday
                        // time equals the row total.
                        if (dataRidic.Svatky.JeSvatek(funcTime.ToLocalTime()))
                        {
                            f_sum_svatky = a_sum_blok;
                            SetValue("ProgressDetailDW", "PcolorBack", Color.Orange);
                            SetValue("ProgressDetailDW", "PtextAnsi", REPLNG.NVSLAVNX);

                            SetValue("DateTimeD", "PcolorBack", Color.Orange);
                            SetValue("DateTimeD", "PtextAnsi", REPLNG.NVSLAVNX);
                        }

                        // Weekend rows put the row total into the Saturday or Sunday column and
                        // also into the weekend column. This runs after the holiday check, so a
                        // holiday on a weekend keeps both values but ends up sky blue rather than
                        // orange.
                        if (funcTime.ToLocalTime().DayOfWeek == DayOfWeek.Saturday || funcTime.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                        {
                            if (funcTime.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                            {
                                f_sum_n_sat = a_sum_blok;
                            }
                            else
                            {
                                f_sum_n_sun = a_sum_blok;
                            }

                            f_sum_n_work = a_sum_blok;

                            SetValue("ProgressDetailDW", "PtextAnsi", REPLNG.NVSLAVNX);
                            SetValue("DateTimeD", "PtextAnsi", REPLNG.NVSLAVNX);

                            SetValue("ProgressDetailDW", "PcolorBack", Color.SkyBlue);
                            SetValue("DateTimeD", "PcolorBack", Color.SkyBlue);
                        }

                        // Row cells are formatted with GetDatUnitHodMin, while all total blocks
                        // use GetSumUnitHodMin.
                        SetValue("ProgressDetailSH", "Pvalue", bbReport.GetDatUnitHodMin(m_sum_norm_sh));
                        SetValue("ProgressDetailS", "Pvalue", bbReport.GetDatUnitHodMin(m_sum_norm_s));
                        SetValue("ProgressDetailSHS", "Pvalue", bbReport.GetDatUnitHodMin(m_sum_norm_shs));
                        SetValue("ProgressDetailSSH", "Pvalue", bbReport.GetDatUnitHodMin(s_sum_shs_500));
                        // The colour chosen in the branches above marks whether the break value
                        // came from a norm or from raw data.
                        SetValue("ProgressDetailSSH", "PcolorBack", sum_day_work_col);

                        SetValue("VySLoKSED", "Pvalue", bbReport.GetDatUnitHodMin(f_sum_roz));
                        SetValue("VySLoKSEO", "Pvalue", bbReport.GetDatUnitHodMin(f_sum_s));
                        SetValue("VySLoKSEONVSLAVNXEs", "Pvalue", bbReport.GetDatUnitHodMin(si));
                        SetValue("VySLoKSEONVSLAVNXEs", "PcolorBack", sum_night_work_col);

                        SetValue("VySLoKSEONVSLAVNXEsd", "Pvalue", bbReport.GetDatUnitHodMin(a_sum_blok));

                        // Only printed rows reach the monthly totals.
                        m_total_sh += m_sum_norm_sh;
                        m_total_s += m_sum_norm_s;
                        m_total_shs += m_sum_norm_shs;
                        m_total_shs2 += f_sum_shs2;
                        m_total_aprac += f_sum_aprac;
                        m_total_shs_500 += s_sum_shs_500;
                        m_total_si += si;
                        m_total_roz += f_sum_roz;
                        m_total_blok += f_sum_s;
                        m_total_svatky += f_sum_svatky;
                        m_total_n_work += f_sum_n_work;
                        m_total_n_sat += f_sum_n_sat;
                        m_total_n_sun += f_sum_n_sun;
                        m_total_sum += a_sum_blok;
                    }

                    // The next segment starts where this one ended.
                    funcTime = MIN_time;
                }

                // The next day starts where the inner loop stopped, at the end of this day.
                cas = funcTime;
            }

            // The last month's totals are printed once here, since the block inside the loop fires
            // only on a month change.
            AddBlock("DETAIL_VysledkyTotal");

            SetValue("VySLoKSEEs", "Pvalue", bbReport.GetSumUnitHodMin(m_total_sh));
            SetValue("VySLoKSEEed", "Pvalue", bbReport.GetSumUnitHodMin(m_total_s));
            SetValue("VySLoKSEEsd", "Pvalue", bbReport.GetSumUnitHodMin(m_total_shs));

            SetValue("VySLoKSEEsn", "Pvalue", bbReport.GetSumUnitHodMin(m_total_shs2));
            SetValue("VySLoKSEEsned", "Pvalue", bbReport.GetSumUnitHodMin(m_total_aprac));
            SetValue("VySLoKSEEa", "Pvalue", bbReport.GetSumUnitHodMin(m_total_shs_500));
            SetValue("VySLoKSEnemoc", "Pvalue", bbReport.GetSumUnitHodMin(m_total_si));
            SetValue("VySLoKSEEo", "Pvalue", bbReport.GetSumUnitHodMin(m_total_svatky));
            SetValue("VySLoKSEERws", "Pvalue", bbReport.GetSumUnitHodMin(m_total_roz));

            SetValue("VySLoKSEEss", "Pvalue", bbReport.GetSumUnitHodMin(m_total_blok));
            SetValue("VySLoKSEEwk", "Pvalue", bbReport.GetSumUnitHodMin(m_total_n_work));
            SetValue("VySLoKSEEmw", "Pvalue", bbReport.GetSumUnitHodMin(m_total_n_sat));
            SetValue("VySLoKSEEawk", "Pvalue", bbReport.GetSumUnitHodMin(m_total_n_sun));
            SetValue("VySLoKSEEsmw", "Pvalue", bbReport.GetSumUnitHodMin(m_total_sum));
        }

        /// <summary>Returns an image for an icon</summary>
        public override Image GetImage(string name) => name switch
        {
            "IREFRS" => ReportImages.RefreshIcon(),
            _ => null,
        };

        /// <summary>Event - option selected in the list of running reports in the form TG_MAIN</summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Handlers that edit stored user data get dataChanged by ref; UpdateReport applies the
            // change through UpdateUser on the next rebuild.
            if (item.Name == "r932TIPRUZDO") rXXX.XTextDB(appInfo, reportUser, "r932TIPRUZDO", ref dataChanged);
            if (item.Name == "ProgressDetailLIRpar") rXXX.XTextDB(appInfo, reportUser, "DateTimeNow", ref dataChanged);
            if (item.Name == REPLNG.DDDel) r9XX.ItemDeleteDB(appInfo, reportUser, "DateTimeNow", ref dataChanged);
            // The company cells raise report events for the host form; the report is rebuilt
            // afterwards unless suppressUpdate was set.
            if (item.Name == "FRM_CJ") DoReportEvent(ReportEvents.ShowFRMParams);
            if (item.Name == "FRM_NAZEV_ICO") DoReportEvent(ReportEvents.ShowFRMCurrPages);
            // XSet and XHelp get suppressUpdate by ref and can stop the rebuild below.
            if (item.Name == "GenerovanePdf") rXXX.XSet(new string[] { "FRM_CJ", "FRM_NAZEV_ICO", "DNESKA" }, ref suppressUpdate);
            if (item.Name == "r932RUZZP") rXXX.XSet(new string[] { "r932CostPSFont" }, ref suppressUpdate);
            // The check item stores its state through XCheckDB; this is the value that turns the
            // norm header rows on or off in UpdateReport.
            if (item.Name == ReportID + "Params") r9XX.XCheckDB(appInfo, reportUser, item.Name, ref dataChanged);

            if (item.Name == "HelpBtnL") rXXX.XHelp(REPLNG.helppd, ref suppressUpdate);
            if (item.Name == "HelpBtnC") rXXX.XHelp(REPLNG.helpsp, ref suppressUpdate);
            if (item.Name == "HlpPrRsBtn") rXXX.XHelp(REPLNG.helpsplov, ref suppressUpdate);

            // Rebuilds unless a handler stopped it; the flag is cleared afterwards so it holds for
            // this one click only.
            if (!suppressUpdate) DoUpdateReport();
            suppressUpdate = false;
        }
    }
}
