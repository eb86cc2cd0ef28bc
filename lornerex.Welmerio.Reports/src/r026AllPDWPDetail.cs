/*
 * Two report classes that fill a localized report template. The first report walks every driver,
 * or only those of one firm, and splits each recorded day into segments wherever a norm interval
 * ends. For each segment it sums durations per activity category and writes a detail row, marking
 * holidays and weekends, then writes per-driver totals. The second report lists the vehicles one
 * driver used in the interval, with odometer readings and driven distance, and can switch between
 * UTC and local time. In both classes MakeReport must run first: it stores the parameters in
 * fields, reloads the template and then builds the pages.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.Reports.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Libs.Utils;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Per-driver detail report. For every driver that passes the firm filter it writes a header, a
    /// row per norm change and per non-empty segment, and a block of totals; drivers with no days
    /// in the interval get a no-data block instead.
    /// </summary>
    public class r026AllPDWPDetail : milaBexReport
    {
        /// <summary>
        /// Firm filter taken from ID_FIRMY. Zero lets every driver through; any other value must
        /// load as a firm record, or the report stops before writing anything.
        /// </summary>
        private Int64 FLimitFirma;
        /// <summary>
        /// Set only when FLimitFirma is non-zero, from the firm lookup in DoUpdateReport.
        /// </summary>
        private bbFIRMA FFIRMA;
        /// <summary>
        /// Application info from the report parameters. It supplies the database, the current user
        /// and the argument for the header and footer helpers, so MakeReport must set it before
        /// UpdateReport runs.
        /// </summary>
        private bbDBAppInfo FInfo;
        /// <summary>
        /// Progress window. It logs each driver, is polled for its cancel flag before each driver's
        /// output, and is hidden in UpdateReport's finally block.
        /// </summary>
        private TG_WAIT FWait = new TG_WAIT();
        private bbDataIVRidic FDataIV = new bbDataIVRidic();
        /// <summary>
        /// Report interval bounds copied from CAS_OD and CAS_DO in MakeReport; both hold
        /// DateTime.MinValue until then.
        /// </summary>
        private DateTime FCasOd = DateTime.MinValue;
        private DateTime FCasDo = DateTime.MinValue;

        private List<AetrDay> fObdobi = new List<AetrDay>();
        /// <summary>
        /// Night intervals of the current segment; cleared before each segment's sums and
        /// reassigned in every branch that computes night values.
        /// </summary>
        private AetrIntervals fNSmeny = new AetrIntervals();

        string fDay = string.Empty;

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before building.
        /// </summary>
        public r026AllPDWPDetail()
        {
        }

        /// <summary>
        /// Loads the template at construction, so the layout is present before MakeReport is
        /// called.
        /// </summary>
        public r026AllPDWPDetail(lornerex.App.bbLng lng)
        {
            LoadTemplate();
        }

        #region Private utils

        /// <summary>
        /// Replaces Template with a fresh copy from the embedded resource and localizes it for this
        /// report type; MakeReport calls it on every run, so each build starts from the unfilled
        /// layout.
        /// </summary>
        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Resources.r026AllPDWPDetail);
            Template.Localize(GetType());
        }

        #endregion Private utils

        #region milaBexReport overriding

        /// <summary>
        /// Identifier of this report, taken from the tags constants.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return tags.NAME_TAG_026AllPDWPDetail;
            }
        }

        /// <summary>
        /// Display name from the localized REPLNG resources.
        /// </summary>
        public override string ReportName
        {
            get
            {
                return REPLNG.r026AllPDWPDetail;
            }
        }

        /// <summary>
        /// Description text, also taken from a tags constant.
        /// </summary>
        public override string ReportDescription
        {
            get
            {
                return tags.NAME_TAG_026AllPDWPDetail_RLY;
            }
        }

        /// <summary>
        /// Group under which the report is listed; each read creates a new grpExpired instance.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpExpired();
            }
        }

        /// <summary>
        /// Work groups the report belongs to; here a single entry.
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                return new string[]
                {
                    lornerex.Welmerio.Data.bbGroupsMultiLang.WORK_GROUP_EXP_DR
                };
            }
        }

        /// <summary>
        /// Icon shown for the report in lists.
        /// </summary>
        public override Image ReportIcon
        {
            get
            {
                return Resources.day;
            }
        }

        /// <summary>
        /// Parameters the caller must supply. MakeReport reads exactly these: Info, the
        /// CAS_OD/CAS_DO interval and ID_FIRMY.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Firma
                };
            }
        }

        /// <summary>
        /// Copies the parameters into fields, reloads the template and builds the document; the
        /// fields must be set before UpdateReport because DoUpdateReport reads only them.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            FInfo = reportparams.Info;
            FCasOd = reportparams.CAS_OD;
            FCasDo = reportparams.CAS_DO;
            FLimitFirma = reportparams.ID_FIRMY;

            LoadTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Update metody od grup
        /// </summary>
        public void UpdateReport()
        {
            // The finally block hides the wait window on every exit, whether DoUpdateReport
            // finishes, returns early on a missing firm or a cancel, or throws.
            try
            {
                DoUpdateReport();
            }
            finally
            {
                FWait.Hide();
            }
        }

        /// <summary>
        /// Tvorba sestavy
        /// </summary>
        public void DoUpdateReport()
        {
            // Cancel is enabled before the work starts, and the pages of any previous build are
            // cleared so a rebuild does not append to old output.
            FWait.StornoEnable();
            Pages.ClearDocument();

            // One database commander serves the firm lookup and the driver load; the using block
            // disposes it on every exit, including the early returns.
            using (bbDBCommander cmd = FInfo.Database.CreateCommander())
            {
                ///vyspecifikuje vybranou firmu
                if (FLimitFirma != 0)
                {
                    // A firm is looked up only when a filter is set; with FLimitFirma zero the
                    // report covers all firms.
                    FFIRMA = bbFIRMA.LoadByID(cmd, FLimitFirma);

                    if (FFIRMA == null)
                    {
                        // An unknown firm id shows a message and ends the build; the document
                        // stays empty because it was cleared above and nothing has been added yet.
                        MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm);
                        return;
                    }
                }

                // Page break, header, interval, user name and footer are written once, before any
                // driver block.
                AddBlock(tags.BlockPageBreak);
                rXXX.HeadService(this, FInfo, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
                Fmt.SetReportInterval(this, FCasOd, FCasDo);
                SetValue(tags.TagUzivatel, tags.StyleNormal, FInfo.Uzivatel.STR_UZIVATEL);
                rXXX.FootServicePD(this, FInfo);

                // All drivers are loaded and then sorted on the member named by
                // tags.MemberSTR_RIDIC, so drivers appear in that order.
                object[] oPL = bbRIDIC.Load(cmd, FInfo, false);
                object[] carry;
                carry = oPL;
                bbPropertyComparer cmp = new bbPropertyComparer(tags.MemberSTR_RIDIC, true);
                carry = cmp.SortArray(carry);
                int pos = 0;
                // The helper's list is what gets iterated, and its Count is the progress total
                // passed to the wait window.
                List<bbRIDIC> oDlist = rXXX.DriverCountbyFirm(carry, FLimitFirma);
                foreach (bbRIDIC ItemRIDIC in oDlist)
                {
                    // With FLimitFirma zero every driver passes; otherwise only drivers whose
                    // ID_FIRMY equals the filter produce output.
                    if ((FLimitFirma == 0) || (FLimitFirma == ItemRIDIC.ID_FIRMY))
                    {
                        // pos is incremented before logging, so the first driver logged shows as 1
                        // of oDlist.Count; only drivers passing the filter advance it.
                        FWait.Log(ItemRIDIC.STR_RIDIC, 0, oDlist.Count, ++pos);

                        // Cancel is checked after logging and before any output for this driver,
                        // so drivers already written stay in the document.
                        if (FWait.STORNO) return;

                        bbDataIVRidic oDataIV = new bbDataIVRidic();
                        // The driver's data for the report interval comes from
                        // rXXX.GetDriverDataIV and replaces the instance created on the line
                        // above; every later sum and lookup for this driver reads it.
                        oDataIV = rXXX.GetDriverDataIV(FInfo, FCasOd, FCasDo, ItemRIDIC.ID_RIDICI);
                        List<AetrDay> ObdobiList = new List<AetrDay>();
                        // Driver header: name and card number, then the head block of the info
                        // section with its text from rXXX.
                        AddBlock(tags.Block01R_DataUnpivot);
                        SetValue(tags.TagRIDIC,
                tags.StyleNormal, ItemRIDIC.STR_RIDIC);
                        SetValue(tags.Tag_CISLOKARTY,
                tags.StyleNormal, ItemRIDIC.CISLOKARTY);
                        AddBlock(tags.BlockInfoWPHead);
                        SetValue(tags.TagNEPRIVED, tags.StyleNormal, rXXX.GetNoprocedText());

                        #region Vypocet dat

                        // SUM* values collect totals across all printed segments of this driver
                        // and feed the closing total block; OBD* values hold one segment's
                        // figures.
                        double OBDCELKEM = 0;
                        double SUMPRACE = 0;
                        double SUMWPRACE = 0;
                        double SUMSVATEK = 0;
                        double SUMNOC = 0;
                        double SUMOST = 0;
                        double SUMCELKEM = 0;
                        double SUMSOBOTA = 0;
                        double SUMNEDELE = 0;
                        double SUMVIKEND = 0;
                        double SUMSVATEKDEN = 0;
                        double NOCWPRACE, NOCPREST, NOCSVATEK, NOCPRACE;
                        double OBDOST = 0;
                        double OBDPRACE = 0;
                        double OBDWPRACE = 0;
                        double OBDSVATEK = 0;
                        double OBDNOC = 0;
                        double OBDVSD_NE_PP = 0;
                        double OBDOPP = 0;
                        double OBDSOBOTA = 0;
                        double OBDNEDELE = 0;
                        double OBDVIKEND = 0;
                        double OBDSVATEKDEN = 0;
                        double NOCWPRACE_ADD, NOCSVATEK_ADD;
                        double OBDWPRACE_ADD = 0;
                        double OBDSVATEK_ADD = 0;

                        Color ostrace = Color.Black;
                        Color ostodb = Color.Black;

                        #endregion

                        #region vypis stavu RP

                        // The effective range TCAS_OD to TCAS_DO is derived by rXXX from the
                        // report interval and the driver's data; day collection and norm lists use
                        // it.
                        DateTime SCAS_OD = FCasOd;
                        DateTime SCAS_DO = FCasDo;
                        DateTime TCAS_OD = rXXX.GetTimeFrom(SCAS_OD, SCAS_DO, oDataIV);
                        DateTime TCAS_DO = rXXX.GetTimeTo(SCAS_OD, SCAS_DO, oDataIV);
                        // Two norm interval lists, one built with VAR.VAR01 and one with
                        // VAR.VAR04; each segment looks up its start in both to pick the results
                        // it is summed against.
                        List<NormInterval> NormALL = rXXX.GetNormInterval(TCAS_OD, TCAS_DO, oDataIV, VAR.VAR01);
                        List<NormInterval> VRP_NormALL = rXXX.GetNormInterval(TCAS_OD, TCAS_DO, oDataIV, VAR.VAR04);
                        // day and end remember the Norma.Name last printed for the VAR01 and VAR04
                        // results, with empty meaning none. A new info row is written only when
                        // one of them changes. Both are declared per driver, so each driver starts
                        // with a fresh info row.
                        string day = string.Empty;
                        string end = string.Empty;

                        // Days are gathered from the results of every VAR01 norm interval. A day
                        // is kept when its AetrStart lies in [TCAS_OD, TCAS_DO) and no equal
                        // entry, as judged by rXXX.ExistsAetrDay, is in the list yet, so a day
                        // reported by several intervals appears once.
                        foreach (NormInterval NormItem in NormALL)
                        {
                            AetrResult AResult = rXXX.GetActResult(NormItem.NormKod, VAR.VAR01, oDataIV);

                            if (AResult != null)
                            {
                                foreach (AetrDay PRItem in AResult.Days)
                                {
                                    if ((PRItem.AetrStart >= TCAS_OD) && (PRItem.AetrStart < TCAS_DO)
                                        && (!ObdobiList.Exists(rXXX.ExistsAetrDay(PRItem)))) ObdobiList.Add(PRItem);
                                }
                            }
                        }

                        // With no days the driver gets the no-data block and no total block.
                        if (ObdobiList.Count == 0)
                        {
                            AddBlock(tags.Block04D_NoDataInterval);
                        }

                        else
                        {
                            /// Setridit

                            ObdobiList.Sort(delegate(AetrDay c, AetrDay d)
                            {
                                // Sorting by AetrStart makes rows run in time order; the day/end
                                // change detection relies on that order.
                                return c.AetrStart.CompareTo(d.AetrStart);
                            }
                            );
                            // Each day is handled in two phases. From AetrStart to AetrDODStart it
                            // computes sums and writes rows. From AetrDODStart to the end bound it
                            // writes only info rows for norm changes.
                            foreach (AetrDay PR in ObdobiList)
                            {
                                DateTime start = PR.AetrStart;
                                DateTime stop = PR.AetrDODStart;

                                // Each pass covers [start, max), where max is the earliest of stop
                                // and the ends of both current norm intervals; start then moves to
                                // max. Example: start 06:00, stop 18:00, VAR01 interval ending
                                // 14:00, VAR04 ending 20:00 gives 06:00–14:00, then the next pass
                                // begins at 14:00.
                                while (start < stop)
                                {
                                    // Per-segment night, weekend and holiday values and both
                                    // colors are reset so nothing carries over from the previous
                                    // segment.
                                    OBDNOC = 0;
                                    NOCWPRACE = 0;
                                    NOCPREST = 0;
                                    OBDSOBOTA = 0;
                                    OBDNEDELE = 0;
                                    OBDSVATEKDEN = 0;
                                    OBDVIKEND = 0;
                                    ostrace = Color.Black;
                                    ostodb = Color.Black;

                                    // The interval containing start is taken from each list; its
                                    // NormKod selects the result, which may be null and is handled
                                    // in the checks below.
                                    NormInterval CurrentNorm = reportpomoci.FindInterval(start, NormALL);

                                    NormInterval VRP_CurrentNorm = reportpomoci.FindInterval(start, VRP_NormALL);

                                    AetrResult AResult = rXXX.GetActResult(CurrentNorm.NormKod,
                                                                           VAR.VAR01,
                                                                           oDataIV);

                                    AetrResult VRP_AResult = rXXX.GetActResult(VRP_CurrentNorm.NormKod,
                                                                               VAR.VAR04,
                                                                               oDataIV);

                                    /// Sjednocovani RP

                                    if (((AResult != null) && (day != AResult.Norma.Name))
                                         || ((day != string.Empty) && (AResult == null)
                                             || ((VRP_AResult != null) && (end != VRP_AResult.Norma.Name))
                                                 || ((end != string.Empty) && (VRP_AResult == null))))
                                    {
                                        // Reached when the VAR01 result's Norma.Name differs from
                                        // day, or day is set but there is no result, and likewise
                                        // for the VAR04 result against end; in other words,
                                        // whenever either norm changes.
                                        AddBlock(tags.BlockInfoWP);

                                        // A local time of exactly midnight prints only the date,
                                        // for example 0:00 on a day prints just that day's date;
                                        // any other time prints date and time in tags.dmyHmFORMAT.
                                        if (start.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                                        {
                                            SetValue(tags.TagDatum
                                                    , tags.StyleNormal, start.ToLocalTime().Date.ToShortDateString());
                                        }

                                        else
                                        {
                                            SetValue(tags.TagDatum
                                            , tags.StyleNormal, start.ToLocalTime().ToString(tags.dmyHmFORMAT));
                                        }

                                        // With a result, its description is printed and its name
                                        // remembered in day; without one, the normal-status text
                                        // is printed and day cleared, so a later result triggers a
                                        // new row.
                                        if (AResult != null)
                                        {
                                            SetValue(tags.TagOPIS_RP_WP,
                                                     tags.StyleNormal,
                                                     tags.Znak_obdelnik_x + (string)REPLNG.strprace + tags.LabelPRACRP + AResult.Norma.Description);
                                            day = AResult.Norma.Name;
                                        }
                                        else
                                        {
                                            SetValue(tags.TagOPIS_RP_WP,
                                                    tags.StyleNormal,
                                                    tags.Znak_obdelnik_x + (string)REPLNG.strprace + tags.NORMALSTATUS);
                                            day = string.Empty;
                                        }
                                        if (VRP_AResult != null)
                                        {
                                            // When the VAR04 result has night shifts, the text
                                            // adds the first shift's from–to times in local time;
                                            // only Items[0] is shown.
                                            if (VRP_AResult.NocniSmeny.Items.Count > 0)
                                            {
                                                SetValue(tags.TgOPIS_VRP,
                                                tags.StyleNormal,
                                                tags.Znak_obdelnik_x + (string)REPLNG.strpracdoba + tags.LabelPRACRP + VRP_AResult.Norma.Description + tags.TagLevaZavorka
                                                + VRP_AResult.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(tags.dmyHmsFORMAT) + tags.TagDoRZ + VRP_AResult.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(tags.dmyHmsFORMAT) + tags.TagPravaZavorka);
                                            }
                                            else
                                            {
                                                SetValue(tags.TgOPIS_VRP,
                                                tags.StyleNormal,
                                                VRP_AResult.Norma.Description);
                                            }
                                            end = VRP_AResult.Norma.Name;
                                        }
                                        else
                                        {
                                            // No VAR04 result: the absent text is printed in
                                            // DimGray and end is cleared.
                                            SetValue(tags.TgOPIS_VRP,
                                                tags.StyleNormal,
                                                tags.Znak_obdelnik_x + (string)REPLNG.strpracdoba + tags.LabelPRACDOBA + rXXX.GetNepritomenText() + tags.TagPravaZavorka);
                                            SetValue(tags.TgOPIS_VRP,
                                                     tags.StyleValueColor,
                                                     Color.DimGray);
                                            end = string.Empty;
                                        }
                                    }
                                    // Segment end: the earliest of the phase end and both current
                                    // interval ends, so no segment spans a change of either norm.
                                    DateTime max = reportpomoci.Min(new DateTime[] { stop, CurrentNorm.CAS_DO, VRP_CurrentNorm.CAS_DO });

                                    fNSmeny.Clear();
                                    // Segment-wide additions from the driver data, computed once
                                    // and added to the VAR03 and VAR07 sums in both branches
                                    // below.
                                    OBDWPRACE_ADD = bbReport.GetPra(oDataIV, start, max);
                                    OBDSVATEK_ADD = bbReport.GetSluzba(oDataIV, start, max);

                                    #region nocni smena
                                    // With a VAR01 result whose norm name is not VAR.VAR05, the
                                    // sums come from that result's items and its break list.
                                    // Otherwise they come from the driver's raw Aetr items, OBDNOC
                                    // is 0 and the NO cell is colored red.
                                    if ((AResult != null) && (AResult.Norma.Name != VAR.VAR05))
                                    {
                                        OBDPRACE = AResult.Items.Sum(start, max, new String[] { VAR.VAR02 }, VAR.STATN);
                                        OBDWPRACE = AResult.Items.Sum(start, max, new String[] { VAR.VAR03 }, VAR.STATN);
                                        OBDSVATEK = AResult.Items.Sum(start, max, new String[] { VAR.VAR07 }, VAR.STATN);
                                        OBDNOC = AResult.BePrestavky.SumBezDOD(start, max);
                                        OBDWPRACE += OBDWPRACE_ADD;
                                        OBDSVATEK += OBDSVATEK_ADD;

                                        // With a VAR04 result whose norm name is not VAR.VAR06,
                                        // the night intervals come from its night shifts. The
                                        // VAR03 night sum is taken from the VAR04 result and the
                                        // VAR07 sum from the VAR01 result.
                                        if ((VRP_AResult != null) && (VRP_AResult.Norma.Name != VAR.VAR06))
                                        {
                                            fNSmeny = rXXX.GetNightInterval(start, max, VRP_AResult.NocniSmeny.Items);
                                            NOCWPRACE = rXXX.GetIntervalsSum(VRP_AResult, start, max, new string[] { VAR.VAR03 }, fNSmeny);
                                            NOCSVATEK = rXXX.GetIntervalsSum(AResult, start, max, new string[] { VAR.VAR07 }, fNSmeny);
                                            NOCPREST = bbReport.GetBP(AResult, fNSmeny);
                                            NOCWPRACE_ADD = bbReport.GetPra(oDataIV, fNSmeny);
                                            NOCSVATEK_ADD = bbReport.GetSluzba(oDataIV, fNSmeny);
                                            NOCWPRACE += NOCWPRACE_ADD;
                                            NOCSVATEK += NOCSVATEK_ADD;
                                            bbReport.GetDuty(ref OBDOST, NOCWPRACE, NOCSVATEK, NOCPREST);
                                        }
                                        else
                                        {
                                            // Otherwise bbReport.GetNightIntervals supplies the
                                            // night intervals for the segment, the VAR02 night sum
                                            // is included as well, and the OST cell is shown in
                                            // DimGray.
                                            fNSmeny = bbReport.GetNightIntervals(start, max);
                                            NOCPRACE = rXXX.GetIntervalsSum(AResult, start, max, new string[] { VAR.VAR02 }, fNSmeny);
                                            NOCWPRACE = rXXX.GetIntervalsSum(AResult, start, max, new string[] { VAR.VAR03 }, fNSmeny);
                                            NOCSVATEK = rXXX.GetIntervalsSum(AResult, start, max, new string[] { VAR.VAR07 }, fNSmeny);
                                            NOCPREST = bbReport.GetBP(AResult, fNSmeny);
                                            ostodb = Color.DimGray;
                                            NOCWPRACE_ADD = bbReport.GetPra(oDataIV, fNSmeny);
                                            NOCSVATEK_ADD = bbReport.GetSluzba(oDataIV, fNSmeny);
                                            NOCWPRACE += NOCWPRACE_ADD;
                                            NOCSVATEK += NOCSVATEK_ADD;
                                            bbReport.GetDuty(ref OBDOST, NOCPRACE, NOCWPRACE, NOCSVATEK, NOCPREST);
                                        }
                                    }
                                    else
                                    {
                                        // Fallback for a missing result or norm VAR.VAR05: the
                                        // category sums are read directly from the driver's Aetr
                                        // items for the segment.
                                        OBDPRACE = oDataIV.Aetr.Items.Sum(start, max, new String[] { VAR.VAR02 }, VAR.STATN);
                                        OBDWPRACE = oDataIV.Aetr.Items.Sum(start, max, new String[] { VAR.VAR03 }, VAR.STATN);
                                        OBDSVATEK = oDataIV.Aetr.Items.Sum(start, max, new String[] { VAR.VAR07 }, VAR.STATN);
                                        OBDWPRACE += OBDWPRACE_ADD;
                                        OBDSVATEK += OBDSVATEK_ADD;
                                        ostrace = Color.Red;
                                        OBDNOC = 0;

                                        if ((VRP_AResult != null) && (VRP_AResult.Norma.Name != VAR.VAR06))
                                        {
                                            fNSmeny = rXXX.GetNightInterval(start, max, VRP_AResult.NocniSmeny.Items);
                                            NOCWPRACE = rXXX.GetIntervalsSum(VRP_AResult, start, max, new string[] { VAR.VAR03 }, fNSmeny);
                                            NOCSVATEK = rXXX.GetIntervalsSum(oDataIV, start, max, new string[] { VAR.VAR07 }, fNSmeny);
                                            // Without a VAR01 result there is no break list, so
                                            // the break share of the night intervals is fixed at
                                            // 0.
                                            NOCPREST = 0;
                                            NOCWPRACE_ADD = bbReport.GetPra(oDataIV, fNSmeny);
                                            NOCSVATEK_ADD = bbReport.GetSluzba(oDataIV, fNSmeny);
                                            NOCWPRACE += NOCWPRACE_ADD;
                                            NOCSVATEK += NOCSVATEK_ADD;
                                            bbReport.GetDuty(ref OBDOST, NOCWPRACE, NOCSVATEK, NOCPREST);
                                        }
                                        else
                                        {
                                            ostodb = Color.DimGray;

                                            // Night intervals come from bbReport.GetNightIntervals
                                            // here, and all three night sums read the driver's raw
                                            // data.
                                            fNSmeny = bbReport.GetNightIntervals(start, max);
                                            NOCPRACE = rXXX.GetIntervalsSum(oDataIV, start, max, new string[] { VAR.VAR02 }, fNSmeny);
                                            NOCWPRACE = rXXX.GetIntervalsSum(oDataIV, start, max, new string[] { VAR.VAR03 }, fNSmeny);
                                            NOCSVATEK = rXXX.GetIntervalsSum(oDataIV, start, max, new string[] { VAR.VAR07 }, fNSmeny);
                                            NOCPREST = 0;
                                            NOCWPRACE_ADD = bbReport.GetPra(oDataIV, fNSmeny);
                                            NOCSVATEK_ADD = bbReport.GetSluzba(oDataIV, fNSmeny);
                                            NOCWPRACE += NOCWPRACE_ADD;
                                            NOCSVATEK += NOCSVATEK_ADD;
                                            bbReport.GetDuty(ref OBDOST, NOCPRACE, NOCWPRACE, NOCSVATEK, NOCPREST);
                                        }
                                    }
                                    #endregion

                                    // OBDCELKEM is derived by GetDuty from this segment's work,
                                    // VAR03, VAR07 and night values, and is the figure later
                                    // copied to the holiday and weekend columns.
                                    bbReport.GetDuty(ref OBDCELKEM, OBDPRACE, OBDWPRACE, OBDSVATEK, OBDNOC);

                                    #region Vypis
                                    // A segment whose summed values are all zero writes no row and
                                    // adds nothing to the totals; start still advances to max.
                                    if ((OBDPRACE + OBDWPRACE + OBDSVATEK + OBDOPP + OBDVSD_NE_PP) > 0)
                                    {
                                        AddBlock(tags.Block03R_DataDetail);
                                        SetValue(tags.TagCasOd, tags.StyleNormal
                                            , start.ToLocalTime().ToString(tags.dmyHmFORMAT));
                                        SetValue(tags.TagCasDo, tags.StyleNormal,
                                                 max.ToLocalTime().ToString(tags.dmyHmFORMAT));

                                        //Ukladani hodnot svatek a vikendu do promennych
                                        if (oDataIV.Svatky.JeSvatek(start.ToLocalTime()))
                                        {
                                            // On a holiday, judged by the segment's local start,
                                            // the whole segment total counts as holiday time and
                                            // both time cells turn orange with the weekend label.
                                            OBDSVATEKDEN = OBDCELKEM;
                                            SetValue(tags.TagCasOd, tags.StyleValueColor, Color.Orange);
                                            SetValue(tags.TagCasOd, tags.StyleValueLabel, tags.LbVIKEND);
                                            SetValue(tags.TagCasDo, tags.StyleValueColor, Color.Orange);
                                            SetValue(tags.TagCasDo, tags.StyleValueLabel, tags.LbVIKEND);
                                        }
                                        // Saturday counts the segment total as both Saturday and
                                        // weekend time. The SkyBlue color is set after the
                                        // holiday's orange, so a Saturday holiday shows SkyBlue
                                        // yet is still counted in both holiday and weekend sums.
                                        if ((start.ToLocalTime().DayOfWeek) == DayOfWeek.Saturday)
                                        {
                                            OBDSOBOTA = OBDCELKEM;
                                            OBDVIKEND = OBDCELKEM;

                                            SetValue(tags.TagCasOd, tags.StyleValueLabel, tags.LbVIKEND);
                                            SetValue(tags.TagCasDo, tags.StyleValueLabel, tags.LbVIKEND);
                                            SetValue(tags.TagCasOd, tags.StyleValueColor, Color.SkyBlue);
                                            SetValue(tags.TagCasDo, tags.StyleValueColor, Color.SkyBlue);
                                        }
                                        // The weekday comes from the segment's local start, so a
                                        // segment running past midnight is counted wholly under
                                        // its start day.
                                        if ((start.ToLocalTime().DayOfWeek) == DayOfWeek.Sunday)
                                        {
                                            OBDNEDELE = OBDCELKEM;
                                            OBDVIKEND = OBDCELKEM;

                                            SetValue(tags.TagCasOd, tags.StyleValueLabel, tags.LbVIKEND);
                                            SetValue(tags.TagCasDo, tags.StyleValueLabel, tags.LbVIKEND);
                                            SetValue(tags.TagCasOd, tags.StyleValueColor, Color.SkyBlue);
                                            SetValue(tags.TagCasDo, tags.StyleValueColor, Color.SkyBlue);
                                        }

                                        // Durations are formatted with GetDatUnitHodMin; the NO
                                        // and OST cells take the colors chosen in the branches
                                        // above.
                                        SetValue(tags.TagPR, tags.StyleNormal, bbReport.GetDatUnitHodMin(OBDPRACE));
                                        SetValue(tags.TagDPR, tags.StyleNormal, bbReport.GetDatUnitHodMin(OBDWPRACE));
                                        SetValue(tags.TagSVR, tags.StyleNormal, bbReport.GetDatUnitHodMin(OBDSVATEK));
                                        SetValue(tags.TagNO, tags.StyleNormal, bbReport.GetDatUnitHodMin(OBDNOC));
                                        SetValue(tags.TagNO, tags.StyleValueColor, ostrace);
                                        SetValue(tags.TagOST, tags.StyleNormal, bbReport.GetDatUnitHodMin(OBDOST));
                                        SetValue(tags.TagOST, tags.StyleValueColor, ostodb);
                                        SetValue(tags.TagCELKEM, tags.StyleNormal, bbReport.GetDatUnitHodMin(OBDCELKEM));

                                        // Only segments that printed a row reach these totals, so
                                        // the total block always matches the sum of the printed
                                        // rows.
                                        SUMPRACE += OBDPRACE;
                                        SUMWPRACE += OBDWPRACE;
                                        SUMSVATEK += OBDSVATEK;
                                        SUMNOC += OBDNOC;
                                        SUMOST += OBDOST;
                                        SUMSVATEKDEN += OBDSVATEKDEN;
                                        SUMVIKEND += OBDVIKEND;
                                        SUMSOBOTA += OBDSOBOTA;
                                        SUMNEDELE += OBDNEDELE;
                                        SUMCELKEM += OBDCELKEM;
                                    }
                                    #endregion

                                    // The next pass starts where this one ended.
                                    start = max;
                                }

                                ///vypis po skonceni stavu
                                DateTime cas_post = PR.AetrDODStart;
                                // The second phase runs from AetrDODStart to the bound that
                                // rXXX.GetLowDate returns for AetrEnd and FCasDo.
                                DateTime cas_predst = rXXX.GetLowDate(PR.AetrEnd, FCasDo);

                                // Same norm lookups and change detection as above, but no sums and
                                // no detail rows; it only writes info rows when a norm changes
                                // after AetrDODStart.
                                while (cas_post < cas_predst)
                                {

                                    NormInterval CurrentNorm = reportpomoci.FindInterval(cas_post, NormALL);

                                    NormInterval VRP_CurrentNorm = reportpomoci.FindInterval(cas_post, VRP_NormALL);

                                    AetrResult AResult = rXXX.GetActResult(CurrentNorm.NormKod,
                                                                           VAR.VAR01,
                                                                           oDataIV);

                                    AetrResult VRP_AResult = rXXX.GetActResult(VRP_CurrentNorm.NormKod,
                                                                               VAR.VAR04,
                                                                               oDataIV);

                                    /// Sjednocovani RP

                                    if (((AResult != null) && (day != AResult.Norma.Name))
                                         || ((day != string.Empty) && (AResult == null)
                                             || ((VRP_AResult != null) && (end != VRP_AResult.Norma.Name))
                                                 || ((end != string.Empty) && (VRP_AResult == null))))
                                    {
                                        AddBlock(tags.BlockInfoWP);

                                        if (cas_post.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                                        {
                                            SetValue(tags.TagDatum
                                                    , tags.StyleNormal, cas_post.ToLocalTime().Date.ToShortDateString());
                                        }

                                        else
                                        {
                                            SetValue(tags.TagDatum
                                            , tags.StyleNormal, cas_post.ToLocalTime().ToString(tags.dmyHmFORMAT));
                                        }

                                        if (AResult != null)
                                        {
                                            SetValue(tags.TagOPIS_RP_WP,
                                                     tags.StyleNormal,
                                                     tags.Znak_obdelnik_x + (string)REPLNG.strprace + tags.LabelPRACRP + AResult.Norma.Description);
                                            day = AResult.Norma.Name;
                                        }
                                        else
                                        {
                                            SetValue(tags.TagOPIS_RP_WP,
                                                    tags.StyleNormal,
                                                    tags.Znak_obdelnik_x + (string)REPLNG.strprace + tags.NORMALSTATUS);
                                            day = string.Empty;
                                        }
                                        if (VRP_AResult != null)
                                        {
                                            if (VRP_AResult.NocniSmeny.Items.Count > 0)
                                            {
                                                SetValue(tags.TgOPIS_VRP,
                                                tags.StyleNormal,
                                                tags.Znak_obdelnik_x + (string)REPLNG.strpracdoba + tags.LabelPRACRP + VRP_AResult.Norma.Description + tags.TagLevaZavorka
                                                + VRP_AResult.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(tags.dmyHmsFORMAT) + tags.TagDoRZ + VRP_AResult.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(tags.dmyHmsFORMAT) + tags.TagPravaZavorka);
                                            }
                                            else
                                            {
                                                SetValue(tags.TgOPIS_VRP,
                                                tags.StyleNormal,
                                                VRP_AResult.Norma.Description);
                                            }
                                            end = VRP_AResult.Norma.Name;
                                        }
                                        else
                                        {
                                            SetValue(tags.TgOPIS_VRP,
                                                tags.StyleNormal,
                                                tags.Znak_obdelnik_x + (string)REPLNG.strpracdoba + tags.LabelPRACDOBA + rXXX.GetNepritomenText() + tags.TagPravaZavorka);
                                            SetValue(tags.TgOPIS_VRP,
                                                     tags.StyleValueColor,
                                                     Color.DimGray);
                                            end = string.Empty;
                                        }
                                    }
                                    // Advances to the earliest of the phase end and both interval
                                    // ends, the same split rule as the first phase.
                                    cas_post = reportpomoci.Min(new DateTime[] { cas_predst, CurrentNorm.CAS_DO, VRP_CurrentNorm.CAS_DO });

                                }
                            }

                            #region Suma celkem

                            // Driver totals are printed after all days. SUMVIKEND goes to
                            // TagPOHOTOVOST_CELK, SUMSOBOTA to TagDOV_CELK, SUMNEDELE to
                            // TagPN_CELK and SUMSVATEKDEN to TagSVATEK_CELK.
                            AddBlock(tags.BlockDataTotalWP);
                            SetValue(tags.TagNORMA, tags.StyleNormal
                                    , rXXX.GetSumarLabel());
                            SetValue(tags.TagPRACE_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMPRACE));
                            SetValue(tags.TagDP_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMWPRACE));
                            SetValue(tags.TagSVATKY_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMSVATEK));
                            SetValue(tags.TagNOC_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMNOC));
                            SetValue(tags.TagTPR_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMOST));
                            SetValue(tags.TagPOHOTOVOST_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMVIKEND));
                            SetValue(tags.TagDOV_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMSOBOTA));
                            SetValue(tags.TagPN_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMNEDELE));
                            SetValue(tags.TagSVATEK_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMSVATEKDEN));
                            SetValue(tags.TagCELKEM_CELK, tags.StyleNormal
                                , bbReport.GetSumUnitHodMin(SUMCELKEM));

                            #endregion
                        }

                        #endregion
                    }
                }
            }
        }

        #endregion milaBexReport overriding
    }

    /// <summary>
    /// Vehicle-use report for one driver. It lists each vehicle period that overlaps the interval,
    /// with odometer readings and distance, and a click on the time label changes the time mode and
    /// rebuilds.
    /// </summary>
    public class r028DriverUseCar : milaBexReport
    {
        /// <summary>
        /// Driver record loaded in MakeReport; UpdateReport reads its name and card number.
        /// </summary>
        private bbRIDIC FItemRIDIC;
        private bbDBAppInfo FInfo;
        /// <summary>
        /// Driver id from ID_RIDICI, used for both the driver record and the data load.
        /// </summary>
        private Int64 FLimitRIDIC;
        /// <summary>
        /// True when the stored parameter for ReportID + tags.POPIS_MIN equals tags.P_1. It selects
        /// the UTC label and the mode passed to every DateFinal call and to the interval header.
        /// </summary>
        private bool FPopisWasSetuped = false;
        /// <summary>
        /// While false, every active-item click rebuilds the report; when true, one click only
        /// resets it.
        /// </summary>
        private bool FUTCWasSetuped = false;
        private DateTime FCasOd = DateTime.MinValue;
        private DateTime FCasDo = DateTime.MinValue;
        /// <summary>
        /// The driver's data for the interval, loaded once in MakeReport; rebuilds after clicks
        /// reuse it without going back to the database.
        /// </summary>
        private bbDataIVRidic FIVRidic = new bbDataIVRidic();
        /// <summary>
        /// Vehicle periods overlapping the interval, rebuilt on every UpdateReport.
        /// </summary>
        private List<AetrVehicle> fVozidla = new List<AetrVehicle>();

        public r028DriverUseCar()
        {
        }

        /// <summary>
        /// Loads the template at construction, so the layout exists before MakeReport.
        /// </summary>
        public r028DriverUseCar(lornerex.App.bbLng lng)
        {
            LoadTemplate();
        }

        /// <summary>
        /// Replaces Template with the localized layout from resources; MakeReport calls it so each
        /// run starts from the unfilled layout.
        /// </summary>
        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(Resources.r028DriverUseCar);
            Template.Localize(GetType());
        }

        #region milaBexReport overriding

        /// <summary>
        /// Identifier of this report; UpdateReport also combines it with tags.POPIS_MIN to look up
        /// the time-mode parameter.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return tags.NAME_TAG_028AllDriverUseCar;
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r028DriverUseCar;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return REPLNG.LOC_vykazy_ridice;
            }
        }

        /// <summary>
        /// Listed under the driver group; each read creates a new grpDriver instance.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpDriver();
            }
        }

        /// <summary>
        /// The three work groups the report belongs to.
        /// </summary>
        public override string[] WorkGroups
        {
            get
            {
                return new string[]
                {
                    lornerex.Welmerio.Data.bbGroupsMultiLang.WORK_GROUP_IO_DR,
                    lornerex.Welmerio.Data.bbGroupsMultiLang.WORK_GROUP_STAT_DR,
                    lornerex.Welmerio.Data.bbGroupsMultiLang.WORK_GROUP_TACHO
                };
            }
        }

        public override System.Drawing.Image ReportIcon
        {
            get
            {
                return Resources.r028_m;
            }
        }

        /// <summary>
        /// MakeReport reads Info, the CAS_OD/CAS_DO interval and ID_RIDICI; the driver's data is
        /// loaded from these.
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
        /// Copies the parameters, loads the driver record and its data for the interval through one
        /// commander, then reloads the template and builds the report.
        /// </summary>
        public override void MakeReport(milaBexReportParams reppar)
        {
            FInfo = reppar.Info;
            FLimitRIDIC = reppar.ID_RIDICI;
            FCasOd = reppar.CAS_OD;
            FCasDo = reppar.CAS_DO;
            using (bbDBCommander cmd = FInfo.Database.CreateCommander())
            {
                FItemRIDIC = bbRIDIC.LoadByID(cmd, FLimitRIDIC);
                FIVRidic.Load(cmd, FCasOd, FCasDo, FLimitRIDIC, 0);
            }

            LoadTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document from the loaded data. It can run again after a click because
        /// it clears the pages and the vehicle list first.
        /// </summary>
        public void UpdateReport()
        {
            Pages.ClearDocument();

            #region fill list
            fVozidla.Clear();
            AddBlock(tags.BlockPageBreak);
            rXXX.HeadService(this, FInfo, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
            SetValue(tags.TagUzivatel, tags.StyleNormal, FInfo.Uzivatel.STR_UZIVATEL);
            SetValue(tags.TagRIDIC, tags.StyleNormal, FItemRIDIC.STR_RIDIC);
            SetValue(tags.Tag_CK, tags.StyleNormal, FItemRIDIC.CISLOKARTY);

            // The time mode is re-read from the stored parameters on each build, so a change made
            // through the UTC label takes effect on the next rebuild.
            if (REPParams.GetParam(ReportID + tags.POPIS_MIN) == tags.P_1)
            {
                FPopisWasSetuped = true;
                SetValue(tags.TagCAS_UTC, tags.StyleNormal, REPLNG.strUTCtime);
            }

            else
            {
                FPopisWasSetuped = false;
                SetValue(tags.TagCAS_UTC, tags.StyleNormal, REPLNG.strLOCALtime);
            }
            // The interval header is written in the same time mode as the rows.
            Fmt.SetReportInterval(this, FCasOd, FCasDo, FPopisWasSetuped);
            rXXX.FootService(this, FInfo);

            foreach (AetrVehicle VozidloItem in FIVRidic.Aetr.Vozidla)
            {
                // Overlap test in the chosen mode: a period is kept when it starts before the
                // interval end and ends after the interval start. With an interval of the 1st to
                // the 10th, a period from the 9th to the 12th is kept, while one from the 10th to
                // the 11th is not.
                if ((rXXX.DateFinal(VozidloItem.CAS_OD, FPopisWasSetuped) < rXXX.DateFinal(FCasDo, FPopisWasSetuped))
                    && (rXXX.DateFinal(VozidloItem.CAS_DO, FPopisWasSetuped) > rXXX.DateFinal(FCasOd, FPopisWasSetuped)))
                {
                    fVozidla.Add(VozidloItem);
                }
            }
            #endregion fill list

            // With no overlapping period, only the no-data block follows the header.
            if (fVozidla.Count > 0)
            {
                foreach (AetrVehicle Item in fVozidla)
                {
                    AddBlock(tags.BlockVehicleUse);
                    // Row times go through DateFinal in the same mode as the filter and are
                    // formatted with the default ToString.
                    SetValue(tags.TagVOD,
                            tags.StyleNormal,
                            rXXX.DateFinal(Item.CAS_OD, FPopisWasSetuped).ToString());
                    SetValue(tags.TagVDO,
                            tags.StyleNormal,
                            rXXX.DateFinal(Item.CAS_DO, FPopisWasSetuped).ToString());
                    // Odometer readings are printed as stored, whether or not the distance can be
                    // computed.
                    SetValue(tags.TagVSTAV_OD,
                            tags.StyleNormal,
                            Item.TACHOSTART.ToString());
                    SetValue(tags.TagVSTAV_DO,
                            tags.StyleNormal,
                            Item.TACHOEND.ToString());

                    // Distance is computed only when TACHOSTART is greater than -1 and TACHOEND is
                    // greater than 0. For example 1500 and 1620 print 120 followed by the space
                    // tag and the km unit; otherwise the placeholder tags.TagCrtChr is shown.
                    if ((Item.TACHOSTART > -1) && (Item.TACHOEND > 0))
                    {
                        SetValue(tags.TagVKM,
                            tags.StyleNormal,
                            (Item.TACHOEND - Item.TACHOSTART).ToString() + tags.TagMezera + (string)REPLNG.km);
                    }
                    else
                    {
                        SetValue(tags.TagVKM,
                            tags.StyleNormal,
                            tags.TagCrtChr);
                    }

                    SetValue(tags.TagRZ,
                            tags.StyleNormal,
                            Item.RZ);
                }
            }
            else
            {
                AddBlock(tags.Block04D_NoDataInterval);
            }
        }

        /// <summary>
        /// Supplies the logo image for the name tags.ImgLog; every other name gets null.
        /// </summary>
        public override System.Drawing.Image GetImage(string name)
        {
            if (name == tags.ImgLog)
            {
                return Resources.r028_o;
            }
            return null;
        }

        /// <summary>
        /// Process Labels Here (items with enabled label_click property)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="userParams"></param>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            // A logo click passes the item name to rXXX.XText.
            if (item.Name == tags.LOGO_TRANSAPP)
            {
                rXXX.XText(FInfo, item.Name);
            }

            // A click on the time label opens the UTC selection for this report's id; the rebuild
            // below then re-reads the mode parameter.
            if (item.Name == tags.TagCAS_UTC)
            {
                r9XX.XComboUTC(FInfo, ReportID);
            }

            // While FUTCWasSetuped is false, any click rebuilds the report, including clicks on
            // items other than the two above; when true, the flag is reset and that click causes
            // no rebuild.
            if (!FUTCWasSetuped)
            {
                UpdateReport();
            }
            else
            {
                FUTCWasSetuped = false;
            }
        }

        #endregion milaBexReport overriding
    }
}
