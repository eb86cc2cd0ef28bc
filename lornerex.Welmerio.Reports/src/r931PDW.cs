/*
 * Builds a driver working-time report by walking the period from the driver control's CAS_OD to
 * CAS_DO. MakeReport stores the supplied parameters in fields, loads the user record, seeds
 * first-run texts, reloads the template and renders. UpdateReport cuts the period into segments
 * that end at local midnight or where either of two norm interval lists changes. For each segment
 * it sums activities and documents and writes a row. It adds each printed row to weekly totals,
 * which are flushed when the week number changes and once more as the footer. ActiveItemClicked
 * changes stored user settings or raises events, then renders again through DoUpdateReport.
 * MakeReport has to run first, because the other methods read the fields it fills.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Libs;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.DBII;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report class whose rows are drawn from the template blocks that UpdateReport adds and fills.
    /// </summary>
    public class r931PDW : milaBexReport
    {
        /// <summary>
        /// Leaves Template unset, so MakeReport loads it before rendering.
        /// </summary>
        public r931PDW()
        {
        }

        /// <summary>
        /// Loads the template at once; the language argument is not read here.
        /// </summary>
        public r931PDW(lornerex.App.bbLng lng)
        {
            InitReport();
        }

        #region Init

        /// <summary>
        /// Loads the template from the resource and localizes it against this type; MakeReport
        /// calls it again, so every render starts from a freshly loaded template.
        /// </summary>
        private void InitReport()
        {
            this.Template = bbReportItemDocument.LoadFromResource(r931PDW_REPO.r931PDW_REPT());
            this.Template.Localize(this.GetType());
        }

        #endregion

        /// <summary>
        /// Also used as the prefix of the per-user parameter keys read and toggled in UpdateReport
        /// and ActiveItemClicked.
        /// </summary>
        public override string ReportID => r931PDW_REPL.r931PDW_REPI();

        public override string ReportName => REPLNG.r931PDW;

        public override string ReportDescription => r931PDW_REPL.r931PDW_REPD();

        public override milaBexReportGroupInfo ReportGroup => new grpIP();

        public override string[] WorkGroups => new string[] { r931PDW_REPL.r931PDW_WORKGROUPS_1() };

        public override Image ReportIcon => ICOD.xPFA_raport();

        /// <summary>
        /// The four parameters MakeReport reads from milaBexReportParams: Info, Kontrola,
        /// KontrolaRidici and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[] {
            milaBexReportParams.ReportParamType.AppInfo,
            milaBexReportParams.ReportParamType.Kontrola,
            milaBexReportParams.ReportParamType.KontrolaRidici,
            milaBexReportParams.ReportParamType.DataRidic
        };

        /// <summary>
        /// Wait indicator, hidden by DoUpdateReport after every render, even one that throws.
        /// </summary>
        private TG_WAIT TGW = new TG_WAIT();
        private bbDBAppInfo DBInfo = null;
        private bbKONTROLA xKon = null;
        private bbKONTROLARIDICI xKR = null;
        private bbKONTROLAUZIVATEL xUser = null;
        private bbDataIVRidic DData = new bbDataIVRidic();
        /// <summary>
        /// Set through ref arguments by the helper calls that change xUser; UpdateReport saves the
        /// user and clears it before reading any settings.
        /// </summary>
        private bool SaveUserNeeded = false;
        /// <summary>
        /// Set by the XSet and XHelp calls in ActiveItemClicked; while it is true, the click skips
        /// the re-render and the flag is reset.
        /// </summary>
        private bool subEvent = false;
        private bbSVATKYList SVATKY = new bbSVATKYList();
        /// <summary>
        /// Night intervals of the current segment, cleared and rebuilt for every segment.
        /// </summary>
        private AetrIntervals NightInterval = new AetrIntervals();
        /// <summary>
        /// End of the current segment and start of the next one; as a field it survives the loop,
        /// and the footer check reads it. If the loop never runs, it keeps its previous value,
        /// which is MinValue on a first render.
        /// </summary>
        private DateTime NOT_AFTER = DateTime.MinValue;

        /// <summary>
        /// Renders through UpdateReport; the finally block hides the wait indicator whether the
        /// render completes or throws.
        /// </summary>
        public void DoUpdateReport()
        {
            try
            {
                UpdateReport();
            }
            finally
            {
                TGW.Hide();
            }
        }

        /// <summary>
        /// Copies the parameters into fields, prepares user texts on first use, then reloads the
        /// template and renders.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            DBInfo = reportparams.Info;
            xKon = reportparams.Kontrola;
            xKR = reportparams.KontrolaRidici;
            DData = reportparams.DataDriver;
            // Any exception while reading the holiday list is swallowed, and SVATKY keeps its
            // previous value.
            try
            {
                SVATKY = reportparams.DataDriver.Svatky;
            }
            catch
            {
            }
            // The commander is disposed as soon as the user has been loaded and the first-run
            // check is done.
            using (bbDBCommander DBSys = DBInfo.Database.CreateCommander())
            {
                xUser = r9XX.LoadUser(DBSys, xKon);
                // An empty FIRSTINIT entry in the driver control's parameters marks the first run
                // of this report. The signature and info-person texts are then seeded, and the
                // marker is written so the seeding is not repeated.
                if (xKR.Params.GetString(ReportID + r931PDW_REPL.r931PDW_FIRSTINIT()) == string.Empty)
                {
                    r9XX.FirstInitText(DBInfo, xKon, xUser, new string[] { r931PDW_REPL.r931PDW_XPODPIS(), r931PDW_REPL.r931PDW_INFOPERSON() }, ref SaveUserNeeded);
                    xKR.Params.SetString(ReportID + r931PDW_REPL.r931PDW_FIRSTINIT(), r931PDW_REPL.Non());
                }
            }
            // Reloads the template after the fields are set, so the render works on a fresh copy.
            InitReport();
            DoUpdateReport();
        }

        /// <summary>
        /// Rebuilds every page from scratch: header, then one row per segment with content, weekly
        /// totals at each week change, and a closing total.
        /// </summary>
        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);
            // Clears the pages first, so a re-render after a click does not append to the earlier
            // output.
            this.Pages.ClearDocument();
            // Pending user changes are saved before xUser's values are written into the header
            // fields.
            if (SaveUserNeeded)
            {
                r9XX.UpdateUser(DBInfo, ref xUser, ref SaveUserNeeded);
            }
            AddBlock(r931PDW_REPL.HEADER());
            r9XX.SetValue(this, xUser, r931PDW_REPL.r931PDW_INFOPERSON());
            r9XX.UserSet(this, xUser);
            SetValue(r931PDW_REPL.ORGNAME(), r931PDW_REPL.FIELD(), xKon.CJ);
            SetValue(r931PDW_REPL.WORKERNAME(), r931PDW_REPL.FIELD(), xKon.FRM_NAZEV + r931PDW_REPL.ICO() + xKon.FRM_ICO_NOGUID);
            Fmt.SetReportInterval(this, xKR.CAS_OD, xKR.CAS_DO);
            SetValue(r931PDW_REPL.DRIVERNAME(), r931PDW_REPL.FIELD(), xKR.STR_RIDIC);
            SetValue(r931PDW_REPL.DRIVERCARD(), r931PDW_REPL.FIELD(), xKR.CISLOKARTY);
            r9XX.SetValue(this, xUser, ReportID + r931PDW_REPL.r931PDW_TAKEONLYDOKLADYPAR());
            r9XX.SetValue(this, xUser, ReportID + r931PDW_REPL.r931PDW_PRINTERROROFENERGY());

            SetValue(r931PDW_REPL.XPODPIS(), r931PDW_REPL.FIELD(), bbfill.ErrorPrcode());

            rXXX.FootServicePD(this, DBInfo);

            // Временные переменные
            DateTime MyDateStart = xKR.CAS_OD;
            // XsetWeek starts at the week of the first day, so no empty weekly total appears
            // before the first row. MyWeekYear starts at 0, so a date header is written for the
            // first segment whenever that week number is not 0.
            DateTime MyDateStop = xKR.CAS_DO;
            int MyWeekYear = 0;
            int XsetWeek = bbDateTime.WeekOfTheYear(MyDateStart.ToLocalTime());
            // Per-segment values: some are assigned in every branch below, and the rest are zeroed
            // at the start of each segment.
            double sumdenzkaceff = 0;
            double sumdenkalkacdop = 0;
            double sumdenkalkacmimo = 0;
            double sumdenkalkacbepresta = 0;
            double sumphsoucsoucpolo = 0;
            double sumdenpphsoucse = 0;
            double sumdenppacsmena = 0;
            double sumdenppacdop = 0;
            double sumdenppacmimo = 0;
            double sumdenppacpoherm = 0;
            double sumdenphdoklsoucpolo = 0;
            double sumdenphsoucpho = 0;
            double sumdensvatek = 0;
            double sumdenppodchp = 0;
            double sumdenzaklc = 0;
            double sumdenppaoad = 0;
            double sumdenprespsoucop = 0;
            double sumdensob = 0;
            double sumdenned = 0;
            double sumdenzkaclanpar = 0;
            // Weekly accumulators, printed and zeroed when the week number changes.
            double sumtydeff = 0;
            double sumtyddop = 0;
            double sumtydmimo = 0;
            double sumtydbepresta = 0;
            double sumtydphol = 0;
            double sumtydphplan = 0;
            double sumtydnoc = 0;
            double sumtyddokl1 = 0;
            double sumtyddokl2 = 0;
            double sumtydsvatek = 0;
            double sumtydvikend = 0;
            double sumtydsob = 0;
            double sumtydned = 0;
            double sumtydcelkem = 0;
            // Colours for the break cell and the night cell, reset to black for each segment.
            System.Drawing.Color symbackgnd03 = Color.Black;
            System.Drawing.Color symbackgnd04 = Color.Black;
            // Two norm interval lists covering the report period, one for the work norm and one
            // for the RDM3 norm. Segments are also cut where either list changes interval.
            List<NormInterval> aeprijDenni = rXXX.GetNormInterval(xKR.CAS_OD, xKR.CAS_DO, DData, r931PDW_REPL.r931PDW_NORM_K());
            List<NormInterval> eejZak = rXXX.GetNormInterval(xKR.CAS_OD, xKR.CAS_DO, DData, r931PDW_REPL.RDM3NormName());
            // Names of the norms last printed, so a norm block is written only when a norm
            // changes.
            string oldprace = string.Empty;
            string oldzakl = string.Empty;
            // cnt is the segment cursor; each outer pass starts a new day where the inner loop
            // stopped.
            DateTime cnt = MyDateStart;
            // Outer loop, once per local calendar day, clipped to the report period.
            for (; (MyDateStart < MyDateStop); MyDateStart = cnt)
            {
                DateTime MyDateStart_Stop;
                DateTime MyDateStart_next;
                // Computes the day's end as the next local midnight converted back to UTC, clipped
                // to CAS_DO. For example, a start at 14:30 local time ends at 00:00 local time on
                // the following day, unless CAS_DO comes first.
                MyDateStart_Stop = MyDateStart.ToLocalTime();
                MyDateStart_next = bbDateTime.StartOfTheDay(MyDateStart_Stop.AddDays(1d));
                MyDateStart_Stop = MyDateStart_next.ToUniversalTime();
                MyDateStart_Stop = reportpomoci.Min(xKR.CAS_DO, MyDateStart_Stop);
                NormInterval usekac;
                NormInterval uaoadu;
                AetrResult workResult = null;
                AetrResult aeoade = null;
                // Inner loop over segments of the day; cnt jumps to NOT_AFTER, computed below from
                // the day end and both norm intervals.
                for (; (cnt < MyDateStart_Stop); cnt = NOT_AFTER)
                {
                    // Finds the work-norm and RDM3-norm intervals containing cnt and loads the
                    // evaluation result of each.
                    usekac = reportpomoci.FindInterval(cnt, aeprijDenni);
                    uaoadu = reportpomoci.FindInterval(cnt, eejZak);
                    workResult = rXXX.GetActResult(usekac.NormKod, r931PDW_REPL.r931PDW_NORM_K(), DData);
                    aeoade = rXXX.GetActResult(uaoadu.NormKod, r931PDW_REPL.RDM3NormName(), DData);
                    // Week change: the previous week's totals are printed before this segment is
                    // processed, so this segment counts toward the new week.
                    if (XsetWeek != bbDateTime.WeekOfTheYear(cnt.ToLocalTime()))
                    {
                        AddBlock(r931PDW_REPL.GRT1_1());
                        SetValue(r931PDW_REPL.GRT1_2(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydeff));
                        SetValue(r931PDW_REPL.GRT1_3(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtyddop));
                        SetValue(r931PDW_REPL.GRT1_4(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydmimo));
                        SetValue(r931PDW_REPL.GRT1_5(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydphol));
                        SetValue(r931PDW_REPL.GRT1_6(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydphplan));
                        SetValue(r931PDW_REPL.GRT1_7(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydbepresta));
                        SetValue(r931PDW_REPL.GRT1_8(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydnoc));
                        SetValue(r931PDW_REPL.GRT1_9(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtyddokl1));
                        SetValue(r931PDW_REPL.GRT1_10(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtyddokl2));
                        SetValue(r931PDW_REPL.GRT1_11(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydsvatek));
                        SetValue(r931PDW_REPL.GRT1_12(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydvikend));
                        SetValue(r931PDW_REPL.GRT1_13(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydsob));
                        SetValue(r931PDW_REPL.GRT1_14(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydned));
                        SetValue(r931PDW_REPL.GRT1_15(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydcelkem));
                        if (aeoade != null)
                        {
                            // The exceeded-limit check covers messages from six days before cnt up
                            // to cnt. It uses the RDM3 result that applies at the new week's first
                            // segment. One weekly working-time message is enough to mark the total red, so
                            // the loop stops there.
                            foreach (AetrMessage mess in rXXX.GetMessOnce(aeoade.Messages, cnt.AddDays(-6), cnt))
                            {
                                if (mess.ErrorClass == AetrMessage.AetrMessageClass.PracovniDobaTydenni)
                                {
                                    SetValue(r931PDW_REPL.GRT1_15(), r931PDW_REPL.COL_B_C(), Color.Red);
                                    break;
                                }
                            }
                        }
                        // When the TAKEONLYDOKLADYPAR setting equals Non(), each of the two
                        // results that has a TOD for cnt's day adds a block with its start, end
                        // and length.
                        if (xUser.Params.GetString(ReportID + r931PDW_REPL.r931PDW_TAKEONLYDOKLADYPAR()) == r931PDW_REPL.Non())
                        {
                            List<AetrResult> unecApi = new List<AetrResult>();
                            unecApi.Add(workResult);
                            unecApi.Add(aeoade);
                            foreach (AetrResult itemarr in unecApi)
                            {
                                AetrTOD tod = rXXX.GetTODbyDay(cnt, itemarr);
                                if (tod != null)
                                {
                                    AddBlock(r931PDW_REPL.r931PDW_TAKEONLYDOKLADYPAR());
                                    SetValue(r931PDW_REPL.DC1_T_6(), r931PDW_REPL.FIELD(), tod.CAS_OD.ToString(r931PDW_REPL.HHmm()));
                                    SetValue(r931PDW_REPL.DC0_T_9(), r931PDW_REPL.FIELD(), tod.CAS_DO.ToString(r931PDW_REPL.HHmm()));
                                    SetValue(r931PDW_REPL.DC2_C_2(), r931PDW_REPL.FIELD(), Fmt.DateTimeToHHodMMinString(tod.MinuteLength));
                                }
                            }
                        }
                        // Zeroes the weekly accumulators and takes the new week number, so the
                        // block above runs once per week change.
                        sumtydeff = 0;
                        sumtyddop = 0;
                        sumtydmimo = 0;
                        sumtydbepresta = 0;
                        sumtydphol = 0;
                        sumtydphplan = 0;
                        sumtydnoc = 0;
                        sumtyddokl1 = 0;
                        sumtyddokl2 = 0;
                        sumtydsvatek = 0;
                        sumtydvikend = 0;
                        sumtydsob = 0;
                        sumtydned = 0;
                        sumtydcelkem = 0;
                        XsetWeek = bbDateTime.WeekOfTheYear(cnt.ToLocalTime());
                    }
                    // Writes the date of the first segment of each new week as a section header.
                    if (MyWeekYear != bbDateTime.WeekOfTheYear(cnt.ToLocalTime()))
                    {
                        AddBlock(r931PDW_REPL.DC0_U_1());
                        SetValue(r931PDW_REPL.DC0_D_1(), r931PDW_REPL.FIELD(), cnt.ToLocalTime().ToShortDateString());
                        MyWeekYear = bbDateTime.WeekOfTheYear(cnt.ToLocalTime());
                    }
                    // Holiday, weekend and Saturday/Sunday values are set only when those
                    // conditions hold. Zeroing them here stops an earlier segment's value from
                    // being added to the weekly totals again.
                    sumdenkalkacbepresta = 0;
                    sumdenppacdop = 0;
                    sumdenppacpoherm = 0;
                    sumdenprespsoucop = 0;
                    sumdensob = 0;
                    sumdenned = 0;
                    sumdensvatek = 0;
                    symbackgnd03 = Color.Black;
                    symbackgnd04 = Color.Black;
                    // The norm-change block is written only when the PRINTERROROFENERGY setting is
                    // empty.
                    if (xUser.Params.GetString(ReportID + r931PDW_REPL.r931PDW_PRINTERROROFENERGY()) == string.Empty)
                    {
                        // Printed when either norm's name differs from the one last printed, or
                        // when a norm that was printed is now absent. For example, if oldprace
                        // holds a name and workResult is null, the line shows "none" and oldprace
                        // becomes empty.
                        if ((workResult != null && oldprace != workResult.Norma.Name) || (oldprace != string.Empty && workResult == null)
                            || (aeoade != null && oldzakl != aeoade.Norma.Name) || (oldzakl != string.Empty && aeoade == null))
                        {
                            AddBlock(r931PDW_REPL.DC0_U_4());
                            DateTime normdate = cnt.ToLocalTime();
                            // A segment starting exactly at local midnight shows its date; any
                            // other segment shows only the time.
                            if (normdate.TimeOfDay.TotalSeconds == 0d)
                            {
                                SetValue(r931PDW_REPL.DC0_D_2(), r931PDW_REPL.FIELD(), normdate.Date.ToShortDateString());
                            }
                            else
                            {
                                SetValue(r931PDW_REPL.DC0_D_2(), r931PDW_REPL.FIELD(), normdate.ToString(r931PDW_REPL.HHmm()));
                            }
                            if (workResult != null)
                            {
                                SetValue(r931PDW_REPL.DC0_N_1(), r931PDW_REPL.FIELD(), r931PDW_REPL.NORMPREFIX() + (string)REPLNG.strprace + r931PDW_REPL.NORMSEP() + workResult.Norma.Description);
                                oldprace = workResult.Norma.Name;
                            }
                            else
                            {
                                SetValue(r931PDW_REPL.DC0_N_1(), r931PDW_REPL.FIELD(), r931PDW_REPL.NORMPREFIX() + (string)REPLNG.strprace + r931PDW_REPL.NORMNONE());
                                oldprace = string.Empty;
                            }
                            if (aeoade != null)
                            {
                                // With night shifts defined, the first night shift's local start
                                // and end times are appended to the norm description.
                                if (aeoade.NocniSmeny.Items.Count > 0)
                                {
                                    SetValue(r931PDW_REPL.DC0_N_2(), r931PDW_REPL.FIELD(), r931PDW_REPL.NORMPREFIX() + (string)REPLNG.strpracdoba + r931PDW_REPL.NORMSEP() + aeoade.Norma.Description
                                        + r931PDW_REPL.NIGHTOPEN() + aeoade.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(r931PDW_REPL.TIMEFMT())
                                        + r931PDW_REPL.NIGHTDASH() + aeoade.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(r931PDW_REPL.TIMEFMT())
                                        + r931PDW_REPL.NIGHTCLOSE());
                                }
                                else
                                {
                                    SetValue(r931PDW_REPL.DC0_N_2(), r931PDW_REPL.FIELD(), aeoade.Norma.Description);
                                }
                                oldzakl = aeoade.Norma.Name;
                            }
                            else
                            {
                                // With no RDM3 norm, placeholder text is shown in dim grey.
                                SetValue(r931PDW_REPL.DC0_N_2(), r931PDW_REPL.FIELD(), r931PDW_REPL.NORMPREFIX() + (string)REPLNG.strpracdoba + r931PDW_REPL.NORMSEP2() + bbfill.NormNotSet() + r931PDW_REPL.NIGHTCLOSE());
                                SetValue(r931PDW_REPL.DC0_N_2(), r931PDW_REPL.COL_B_C(), Color.DimGray);
                                oldzakl = string.Empty;
                            }
                        }
                    }
                    // The segment ends at the earliest of the day end and the ends of both current
                    // norm intervals, so both norms stay fixed inside it. For example, with a day
                    // end of 24:00, a work interval ending at 10:00 and an RDM3 interval ending at
                    // 18:00, the segment ends at 10:00 and the next one starts there.
                    NOT_AFTER = reportpomoci.Min(new DateTime[] { MyDateStart_Stop, usekac.CAS_DO, uaoadu.CAS_DO });
                    // Cleared so a branch that does not rebuild it cannot reuse the previous
                    // segment's night intervals.
                    NightInterval.Clear();
                    // Document sums and the GetPra and GetSluzba amounts, all limited to this
                    // segment.
                    sumdenppaoad = DData.Doklady.Sum(r931PDW_REPL.DOKLADY_1(), cnt, NOT_AFTER);
                    sumdenppodchp = DData.Doklady.Sum(r931PDW_REPL.DOKLADY_2(), cnt, NOT_AFTER);
                    sumphsoucsoucpolo = bbReport.GetPra(DData, cnt, NOT_AFTER);
                    sumdenpphsoucse = bbReport.GetSluzba(DData, cnt, NOT_AFTER);
                    // With a real work norm, activity and break sums come from workResult;
                    // otherwise they come from the raw activity data, the break cell turns red and
                    // breaks count as zero.
                    if ((workResult != null) && (workResult.Norma.Name != r931PDW_REPL.NONORM_K()))
                    {
                        sumdenzkaceff = workResult.Items.Sum(cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF() }, r931PDW_REPL.r931PDW_REPD());
                        sumdenkalkacdop = workResult.Items.Sum(cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF1() }, r931PDW_REPL.r931PDW_REPD());
                        sumdenkalkacmimo = workResult.Items.Sum(cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF2() }, r931PDW_REPL.r931PDW_REPD());
                        // The GetPra and GetSluzba amounts are added into the second and third
                        // activity columns.
                        sumdenkalkacdop += sumphsoucsoucpolo;
                        sumdenkalkacmimo += sumdenpphsoucse;
                        sumdenkalkacbepresta = workResult.BePrestavky.SumBezDOD(cnt, NOT_AFTER);
                        // With a real RDM3 norm, night time is measured within that norm's night
                        // shifts. Otherwise the default night intervals are used, the night cell
                        // is dim grey, and the first activity group's night portion is passed to
                        // GetDuty as well.
                        if ((aeoade != null) && (aeoade.Norma.Name != r931PDW_REPL.NONORM_RDM()))
                        {
                            NightInterval = rXXX.GetNightInterval(cnt, NOT_AFTER, aeoade.NocniSmeny.Items);
                            sumdenppacdop = rXXX.GetIntervalsSum(aeoade, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF1() }, NightInterval);
                            sumdenppacmimo = rXXX.GetIntervalsSum(aeoade, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF2() }, NightInterval);
                            sumdenppacpoherm = bbReport.GetBP(workResult, NightInterval);
                            sumdenphdoklsoucpolo = bbReport.GetPra(DData, NightInterval);
                            sumdenphsoucpho = bbReport.GetSluzba(DData, NightInterval);
                            sumdenppacdop += sumdenphdoklsoucpolo;
                            sumdenppacmimo += sumdenphsoucpho;
                            // GetDuty combines the night parts into sumdenzaklc; this overload
                            // takes no first-activity night sum.
                            bbReport.GetDuty(ref sumdenzaklc, sumdenppacdop, sumdenppacmimo, sumdenppacpoherm);
                        }
                        else
                        {
                            NightInterval = bbReport.GetNightIntervals(cnt, NOT_AFTER);
                            sumdenppacsmena = rXXX.GetIntervalsSum(workResult, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF() }, NightInterval);
                            sumdenppacdop = rXXX.GetIntervalsSum(workResult, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF1() }, NightInterval);
                            sumdenppacmimo = rXXX.GetIntervalsSum(workResult, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF2() }, NightInterval);
                            sumdenppacpoherm = bbReport.GetBP(workResult, NightInterval);
                            symbackgnd04 = Color.DimGray;
                            sumdenphdoklsoucpolo = bbReport.GetPra(DData, NightInterval);
                            sumdenphsoucpho = bbReport.GetSluzba(DData, NightInterval);
                            sumdenppacdop += sumdenphdoklsoucpolo;
                            sumdenppacmimo += sumdenphsoucpho;
                            bbReport.GetDuty(ref sumdenzaklc, sumdenppacsmena, sumdenppacdop, sumdenppacmimo, sumdenppacpoherm);
                        }
                    }
                    else
                    {
                        // No usable work norm, so activity sums come straight from DData.Aetr,
                        // with breaks fixed at zero and flagged red.
                        sumdenzkaceff = DData.Aetr.Items.Sum(cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF() }, r931PDW_REPL.r931PDW_REPD());
                        sumdenkalkacdop = DData.Aetr.Items.Sum(cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF1() }, r931PDW_REPL.r931PDW_REPD());
                        sumdenkalkacmimo = DData.Aetr.Items.Sum(cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF2() }, r931PDW_REPL.r931PDW_REPD());
                        symbackgnd03 = Color.Red;
                        sumdenkalkacbepresta = 0;
                        if ((aeoade != null) && (aeoade.Norma.Name != r931PDW_REPL.NONORM_RDM()))
                        {
                            NightInterval = rXXX.GetNightInterval(cnt, NOT_AFTER, aeoade.NocniSmeny.Items);
                            sumdenppacdop = rXXX.GetIntervalsSum(aeoade, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF1() }, NightInterval);
                            sumdenppacmimo = rXXX.GetIntervalsSum(aeoade, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF2() }, NightInterval);
                            // With no work result, the night break amount is zero in both
                            // sub-branches.
                            sumdenppacpoherm = 0;
                            sumdenphdoklsoucpolo = bbReport.GetPra(DData, NightInterval);
                            sumdenphsoucpho = bbReport.GetSluzba(DData, NightInterval);
                            sumdenppacdop += sumdenphdoklsoucpolo;
                            sumdenppacmimo += sumdenphsoucpho;
                            bbReport.GetDuty(ref sumdenzaklc, sumdenppacdop, sumdenppacmimo, sumdenppacpoherm);
                        }
                        else
                        {
                            symbackgnd04 = Color.DimGray;
                            NightInterval = bbReport.GetNightIntervals(cnt, NOT_AFTER);
                            sumdenppacsmena = rXXX.GetIntervalsSum(DData, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF() }, NightInterval);
                            sumdenppacdop = rXXX.GetIntervalsSum(DData, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF1() }, NightInterval);
                            sumdenppacmimo = rXXX.GetIntervalsSum(DData, cnt, NOT_AFTER, new string[] { r931PDW_REPL.AKTV_EFF2() }, NightInterval);
                            sumdenppacpoherm = 0;
                            sumdenphdoklsoucpolo = bbReport.GetPra(DData, NightInterval);
                            sumdenphsoucpho = bbReport.GetSluzba(DData, NightInterval);
                            sumdenppacdop += sumdenphdoklsoucpolo;
                            sumdenppacmimo += sumdenphsoucpho;
                            bbReport.GetDuty(ref sumdenzaklc, sumdenppacsmena, sumdenppacdop, sumdenppacmimo, sumdenppacpoherm);
                        }
                    }
                    // Combines the segment's three activity sums and breaks into the segment total
                    // sumdenzkaclanpar.
                    bbReport.GetDuty(ref sumdenzkaclanpar, sumdenzkaceff, sumdenkalkacdop, sumdenkalkacmimo, sumdenkalkacbepresta);
                    // A row is written, and added to the weekly totals, only when activity or
                    // documents are positive, or when the WITHOUTDROPS parameter is non-empty.
                    if ((sumdenzkaceff + sumdenkalkacdop + sumdenkalkacmimo + sumdenppaoad + sumdenppodchp) > 0 || REPParams.GetParam(r931PDW_REPL.WITHOUTDROPS()) != string.Empty)
                    {
                        AddBlock(r931PDW_REPL.DC0_U_2());
                        SetValue(r931PDW_REPL.DC0_D_3(), r931PDW_REPL.FIELD(), Fmt.ShortDayName(cnt.ToLocalTime().DayOfWeek));
                        DateTime daydate = cnt.ToLocalTime();
                        if (daydate.TimeOfDay.TotalSeconds == 0d)
                        {
                            SetValue(r931PDW_REPL.DC0_D_2(), r931PDW_REPL.FIELD(), daydate.Date.ToShortDateString());
                        }
                        else
                        {
                            SetValue(r931PDW_REPL.DC0_D_2(), r931PDW_REPL.FIELD(), daydate.ToString(r931PDW_REPL.HHmm()));
                        }
                        // On a holiday the segment total counts as holiday time, and both day
                        // cells turn orange.
                        if (DData.Svatky.JeSvatek(cnt.ToLocalTime()))
                        {
                            sumdensvatek = sumdenzkaclanpar;
                            SetValue(r931PDW_REPL.DC0_D_3(), r931PDW_REPL.COL_B_C(), System.Drawing.Color.Orange);
                            SetValue(r931PDW_REPL.DC0_D_3(), r931PDW_REPL.TITLE(), r931PDW_REPL.POHOLIDAY());
                            SetValue(r931PDW_REPL.DC0_D_2(), r931PDW_REPL.COL_B_C(), Color.Orange);
                            SetValue(r931PDW_REPL.DC0_D_2(), r931PDW_REPL.TITLE(), r931PDW_REPL.POHOLIDAY());
                        }
                        // On Saturday or Sunday the segment total goes to the weekend column and
                        // to the Saturday or Sunday column. Sky blue is set after orange, so a
                        // weekend holiday shows sky blue.
                        if ((cnt.ToLocalTime().DayOfWeek == System.DayOfWeek.Saturday) || (cnt.ToLocalTime().DayOfWeek == System.DayOfWeek.Sunday))
                        {
                            if (cnt.ToLocalTime().DayOfWeek == System.DayOfWeek.Saturday)
                            {
                                sumdensob = sumdenzkaclanpar;
                            }
                            else
                            {
                                sumdenned = sumdenzkaclanpar;
                            }
                            sumdenprespsoucop = sumdenzkaclanpar;
                            SetValue(r931PDW_REPL.DC0_D_3(), r931PDW_REPL.TITLE(), r931PDW_REPL.POHOLIDAY());
                            SetValue(r931PDW_REPL.DC0_D_2(), r931PDW_REPL.TITLE(), r931PDW_REPL.POHOLIDAY());
                            SetValue(r931PDW_REPL.DC0_D_3(), r931PDW_REPL.COL_B_C(), Color.SkyBlue);
                            SetValue(r931PDW_REPL.DC0_D_2(), r931PDW_REPL.COL_B_C(), Color.SkyBlue);
                        }
                        // Writes the segment's activity, break, document, night and total cells
                        // with their colours.
                        SetValue(r931PDW_REPL.DC1_T_1(), r931PDW_REPL.FIELD(), bbReport.GetDatUnitHodMin(sumdenzkaceff));
                        SetValue(r931PDW_REPL.DC1_T_2(), r931PDW_REPL.FIELD(), bbReport.GetDatUnitHodMin(sumdenkalkacdop));
                        SetValue(r931PDW_REPL.DC1_T_3(), r931PDW_REPL.FIELD(), bbReport.GetDatUnitHodMin(sumdenkalkacmimo));
                        SetValue(r931PDW_REPL.DC1_T_4(), r931PDW_REPL.FIELD(), bbReport.GetDatUnitHodMin(sumdenkalkacbepresta));
                        SetValue(r931PDW_REPL.DC1_T_4(), r931PDW_REPL.COL_B_C(), symbackgnd03);
                        SetValue(r931PDW_REPL.DC2_T_1(), r931PDW_REPL.FIELD(), bbReport.GetDatUnitHodMin(sumdenppaoad));
                        SetValue(r931PDW_REPL.DC2_T_2(), r931PDW_REPL.FIELD(), bbReport.GetDatUnitHodMin(sumdenppodchp));
                        SetValue(r931PDW_REPL.DC2_T_3(), r931PDW_REPL.FIELD(), bbReport.GetDatUnitHodMin(sumdenzaklc));
                        SetValue(r931PDW_REPL.DC2_T_3(), r931PDW_REPL.COL_B_C(), symbackgnd04);
                        SetValue(r931PDW_REPL.DC2_T_4(), r931PDW_REPL.FIELD(), bbReport.GetDatUnitHodMin(sumdenzkaclanpar));
                        // Adds the printed segment into the weekly accumulators, which are flushed
                        // at the next week change or in the footer.
                        sumtydeff += sumdenzkaceff;
                        sumtyddop += sumdenkalkacdop;
                        sumtydmimo += sumdenkalkacmimo;
                        sumtydbepresta += sumdenkalkacbepresta;
                        sumtydphol += sumphsoucsoucpolo;
                        sumtydphplan += sumdenpphsoucse;
                        sumtydnoc += sumdenzaklc;
                        sumtyddokl1 += sumdenppaoad;
                        sumtyddokl2 += sumdenppodchp;
                        sumtydsvatek += sumdensvatek;
                        sumtydvikend += sumdenprespsoucop;
                        sumtydsob += sumdensob;
                        sumtydned += sumdenned;
                        sumtydcelkem += sumdenzkaclanpar;
                    }
                }
            }
            // Write report footer
            AddBlock(r931PDW_REPL.GRT1_1());
            // Closing totals for the last, possibly partial, week; the block and fields match the
            // weekly block above.
            SetValue(r931PDW_REPL.GRT1_2(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydeff));
            SetValue(r931PDW_REPL.GRT1_3(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtyddop));
            SetValue(r931PDW_REPL.GRT1_4(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydmimo));
            SetValue(r931PDW_REPL.GRT1_5(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydphol));
            SetValue(r931PDW_REPL.GRT1_6(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydphplan));
            SetValue(r931PDW_REPL.GRT1_7(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydbepresta));
            SetValue(r931PDW_REPL.GRT1_8(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydnoc));
            SetValue(r931PDW_REPL.GRT1_11(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydsvatek));
            SetValue(r931PDW_REPL.GRT1_9(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtyddokl1));
            SetValue(r931PDW_REPL.GRT1_10(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtyddokl2));
            SetValue(r931PDW_REPL.GRT1_12(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydvikend));
            SetValue(r931PDW_REPL.GRT1_13(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydsob));
            SetValue(r931PDW_REPL.GRT1_14(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydned));
            SetValue(r931PDW_REPL.GRT1_15(), r931PDW_REPL.FIELD(), bbReport.GetSumUnitHodMin(sumtydcelkem));
            // Looks up the RDM3 interval at the end of the last segment. It runs the same six-day
            // weekly working-time check as the weekly block and marks the total red at the first
            // match.
            NormInterval rids = reportpomoci.FindInterval(NOT_AFTER, eejZak);
            if (rids != null)
            {
                foreach (AetrMessage mess in rXXX.GetMessOnce(rXXX.GetActResult(rids.NormKod, r931PDW_REPL.RDM3NormName(), DData).Messages, NOT_AFTER.AddDays(-6), NOT_AFTER))
                {
                    if (mess.ErrorClass == AetrMessage.AetrMessageClass.PracovniDobaTydenni)
                    {
                        SetValue(r931PDW_REPL.GRT1_15(), r931PDW_REPL.COL_B_C(), Color.Red);
                        // Leaves at the first match; nothing follows in the method, so this only
                        // ends the search.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Supplies the template's photo image; any other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == r931PDW_REPL.PHOTO())
            {
                return ICOD.xOsoba_w_bile();
            }
            return null;
        }

        /// <summary>
        /// Every name test runs in turn, without else. Edits and toggles change xUser and set
        /// SaveUserNeeded, which the next UpdateReport saves. XSet and XHelp may set subEvent,
        /// which skips this render.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == r931PDW_REPL.ORGNAME())
            {
                // Clicking the organisation or worker field raises the matching report event and
                // does not change settings.
                DoReportEvent(r931PDW_REPL.ReportOpenFromMyRep(), null);
            }
            if (item.Name == r931PDW_REPL.WORKERNAME())
            {
                DoReportEvent(r931PDW_REPL.ReportOpenDriver(), null);
            }
            if (item.Name == r931PDW_REPL.r931PDW_INFOPERSON())
            {
                rXXX.XTextDB(DBInfo, xUser, r931PDW_REPL.r931PDW_INFOPERSON(), ref SaveUserNeeded);
            }
            if (item.Name == r931PDW_REPL.XPODPISEDIT())
            {
                rXXX.XTextDB(DBInfo, xUser, r931PDW_REPL.r931PDW_XPODPIS(), ref SaveUserNeeded);
            }
            if (item.Name == r931PDW_REPL.DELETE())
            {
                r9XX.ItemDeleteDB(DBInfo, xUser, r931PDW_REPL.r931PDW_XPODPIS(), ref SaveUserNeeded);
            }
            // The key is ReportID plus the setting name, the same key UpdateReport reads to decide
            // what to print.
            if (item.Name == ReportID + r931PDW_REPL.r931PDW_TAKEONLYDOKLADYPAR())
            {
                r9XX.XCheckDB(DBInfo, xUser, item.Name, ref SaveUserNeeded);
            }
            if (item.Name == ReportID + r931PDW_REPL.r931PDW_PRINTERROROFENERGY())
            {
                r9XX.XCheckDB(DBInfo, xUser, item.Name, ref SaveUserNeeded);
            }
            if (item.Name == r931PDW_REPL.r931PDW_FILTER_PERSON())
            {
                rXXX.XSet(new string[] { r931PDW_REPL.PRACOVNIK(), r931PDW_REPL.REPORTODDO(), r931PDW_REPL.WEEKDATA() }, ref subEvent);
            }
            if (item.Name == r931PDW_REPL.r931PDW_FILTER_OSOBA())
            {
                rXXX.XSet(new string[] { r931PDW_REPL.RIDIC() }, ref subEvent);
            }
            if (item.Name == r931PDW_REPL.r931PDW_INFO())
            {
                rXXX.XHelp(r931PDW_REPL.r931PDW_INFOURL(), ref subEvent);
            }
            if (item.Name == r931PDW_REPL.r931PDW_HELP())
            {
                rXXX.XHelp(r931PDW_REPL.r931PDW_HELPURL(), ref subEvent);
            }
            if (item.Name == r931PDW_REPL.r931PDW_DOWNLOAD())
            {
                rXXX.XHelp(r931PDW_REPL.r931PDW_DOWNLOADURL(), ref subEvent);
            }
            // Re-renders unless a sub-event was raised; in that case the flag is reset so the next
            // click renders normally.
            if (!subEvent)
            {
                DoUpdateReport();
            }
            else
            {
                subEvent = false;
            }
        }
    }
}
