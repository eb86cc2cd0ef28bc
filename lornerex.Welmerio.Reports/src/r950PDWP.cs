/*
 * Builds a report that splits each recorded day of a driver's control period into time slices,
 * sums activity durations for each slice under the daily-work norm and the wage norm in force, and
 * ends with a totals block. MakeReport copies the report parameters into fields, loads the user
 * settings, runs a one-time text setup, reloads the template and calls DoUpdateReport.
 * UpdateReport rebuilds the whole document from those fields on every run: it collects and sorts
 * the days, walks each day in slices bounded by norm-interval ends, and prints a norm block
 * whenever either norm changes. ActiveItemClicked handles clicks on report items and reruns the
 * report unless a helper set the shared click flag. The fields m_UI and m_CnProperties are passed
 * by ref to helper calls, so their state carries over between runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    public class r950PDWP : milaBexReport
    {
        /// <summary>
        /// Wait form hidden in the finally block of DoUpdateReport, so it is hidden whether or not
        /// the update throws.
        /// </summary>
        private TG_WAIT form = new TG_WAIT();

        /// <summary>
        /// These five fields are assigned only in MakeReport, so UpdateReport and ActiveItemClicked
        /// depend on MakeReport having run first.
        /// </summary>
        private bbDBAppInfo m_AppInfo;
        private bbKONTROLA m_Kontrola;
        private bbKONTROLARIDICI m_KontrolaRidici;
        private bbDataIVRidic m_DataRidic;
        private bbKONTROLAUZIVATEL m_UI;
        /// <summary>
        /// Passed by ref to the r9XX and rXXX user-setting helpers; when it is true at the start of
        /// UpdateReport, r9XX.UpdateUser runs before any block is drawn.
        /// </summary>
        private bool m_CnProperties = false;
        /// <summary>
        /// Replaced in MakeReport with the list from reportParams.DataDriver; the new instance here
        /// is used only until then.
        /// </summary>
        private bbSVATKYList m_Svatky = new bbSVATKYList();
        /// <summary>
        /// Days gathered for the current run; UpdateReport clears it first so a rerun does not add
        /// the same days again.
        /// </summary>
        private List<AetrDay> m_AetrDays = new List<AetrDay>();
        /// <summary>
        /// Reused for each slice: it is cleared, then replaced by either the night-shift intervals
        /// or a single interval covering the whole slice.
        /// </summary>
        private AetrIntervals nightIntervals = new AetrIntervals();

        /// <summary>
        /// Loads no template; MakeReport calls Initialize before building, so the template is
        /// loaded there.
        /// </summary>
        public r950PDWP()
        {
        }

        /// <summary>
        /// Loads and localizes the template straight away.
        /// </summary>
        public r950PDWP(lornerex.App.bbLng lng)
        {
            Initialize();
        }

        /// <summary>
        /// Loads the layout from the embedded resource and localizes it; MakeReport calls it again
        /// so every run starts from a fresh template.
        /// </summary>
        private void Initialize()
        {
            Template = bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Porductivity.r950PDWP);
            Template.Localize(GetType(), null);
        }

        /// <summary>
        /// Also used as a prefix for setting keys, such as ReportID + REPLNG.SetLeader and ReportID
        /// + REPLNG.SetWorkTimeInTOD.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return REPLNG.RPDEF;
            }
        }

        public override string ReportName
        {
            get
            {
                return REPLNG.r950PDWP;
            }
        }

        public override string ReportDescription
        {
            get
            {
                return REPLNG.r950PDWPDesciption;
            }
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
            get
            {
                return new string[] { REPLNG.wg_Vykony };
            }
        }

        public override Image ReportIcon
        {
            get
            {
                return Form_Main.MaIMAGELIST.Images[49];
            }
        }

        /// <summary>
        /// These are exactly the four parameter kinds that MakeReport reads: Info, Kontrola,
        /// KontrolaRidici and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo,
                                                                 milaBexReportParams.ReportParamType.Kontrola,
                                                                 milaBexReportParams.ReportParamType.KontrolaRidici,
                                                                 milaBexReportParams.ReportParamType.DataRidic};
            }
        }

        public override void MakeReport(milaBexReportParams reportParams)
        {
            m_AppInfo = reportParams.Info;
            m_Kontrola = reportParams.Kontrola;
            m_KontrolaRidici = reportParams.KontrolaRidici;
            m_DataRidic = reportParams.DataDriver;
            // Holidays come from the same driver data object that is stored in m_DataRidic.
            m_Svatky = reportParams.DataDriver.Svatky;

            // The commander is opened only to load the user settings and is disposed straight
            // after.
            using (var db = m_AppInfo.Database.CreateCommander())
            {
                m_UI = r9XX.LoadUser(db, m_Kontrola);
            }

            // One-time setup: while the SetLeader key for this report is empty, FirstInitText
            // runs; the key is then set to x_Enabled so later runs skip it.
            if (m_KontrolaRidici.Params.GetString(ReportID + REPLNG.SetLeader) == string.Empty)
            {
                r9XX.FirstInitText(m_AppInfo, m_Kontrola, m_UI, new string[] { REPLNG.x_notUser, REPLNG.x_isUser }, ref m_CnProperties);
                m_KontrolaRidici.Params.SetString(ReportID + REPLNG.SetLeader, REPLNG.x_Enabled);
            }

            // Reloads the template after the parameters are stored, and only then builds the
            // document.
            Initialize();
            DoUpdateReport();
        }

        /// <summary>
        /// Set to true by rXXX.XSet and rXXX.XHelp through ref; ActiveItemClicked then skips the
        /// rerun once and sets it back to false.
        /// </summary>
        private bool click = false;

        /// <summary>
        /// Entry point for every rebuild, whether from MakeReport or from a click.
        /// </summary>
        public void DoUpdateReport()
        {
            try
            {
                UpdateReport();
            }
            finally
            {
                form.Hide();
            }
        }

        /// <summary>
        /// Rebuilds the document from scratch: header, day collection, one slice loop and one
        /// norm-only loop per day, an optional tolerance block per day, then totals.
        /// </summary>
        public void UpdateReport()
        {
            Pages.ClearDocument();
            m_AetrDays.Clear();

            // Pending user-setting changes are saved before the header shows the user values.
            if (m_CnProperties)
            {
                r9XX.UpdateUser(m_AppInfo, ref m_UI, ref m_CnProperties);
            }

            AddBlock(REPLNG.r950PDWPHeader);

            r9XX.SetValue(this, m_UI, REPLNG.x_isUser);

            r9XX.UserSet(this, m_UI);
            SetValue(REPLNG.r950PDWPFirma, REPLNG.x_Kontrola, m_Kontrola.CJ);
            r9XX.SetValue(this, REPLNG.r950PDWPFirma_opt1, new string[] { m_Kontrola.FRM_NAZEV, m_Kontrola.FRM_ICO_NOGUID });

            Fmt.SetReportInterval(this, m_KontrolaRidici.CAS_OD, m_KontrolaRidici.CAS_DO);
            SetValue(REPLNG.r950PDWPInterval_txt, REPLNG.x_Kontrola, m_KontrolaRidici.STR_RIDIC);
            SetValue(REPLNG.r950PDWPZamestnanci_txt, REPLNG.x_Kontrola, m_KontrolaRidici.CISLOKARTY);

            r9XX.SetValue(this, m_UI, ReportID + REPLNG.SetTODTolerance);
            r9XX.SetValue(this, m_UI, ReportID + REPLNG.SetWorkTimeInTOD);
            SetValue(REPLNG.r950PDWPComputed, REPLNG.x_Kontrola, REPLNG.LongComputed);

            rXXX.FootServicePD(this, m_AppInfo);

            // Running totals for the summary block; they grow only from slices that print a detail
            // row.
            double sp_DY = 0;
            double sp_NS = 0;
            double sp_OT = 0;
            double sp_LK = 0;
            double sp_MZDY = 0;
            double sp_IP = 0;
            double sp_MZDLE = 0;

            // Per-slice values; ddy receives the result of bbReport.GetDuty through ref.
            double ddy = 0;
            double dot = 0;
            double dlk = 0;
            double ddle = 0;
            double itp = 0;
            double dmzdy = 0;
            double dmzdle = 0;

            // ddy_time holds the rbT.strDY sum for the slice; dns_time holds the night or
            // rbT.strDLE sum, depending on the branch.
            double ddy_time = 0;
            double dns_time = 0;

            // Cell colours for a slice: CDY turns red when no daily-work norm applies, and CZM
            // turns dim grey when no wage norm applies.
            Color CDY = Color.Black;
            Color CZM = Color.Black;

            DateTime OD = m_KontrolaRidici.CAS_OD;
            DateTime DO = m_KontrolaRidici.CAS_DO;
            // Effective bounds worked out from the control interval and the driver data; days and
            // norm intervals are searched inside dOD..dDO.
            DateTime dOD = rXXX.GetTimeFrom(OD, DO, m_DataRidic);
            DateTime dDO = rXXX.GetTimeTo(OD, DO, m_DataRidic);

            // Two lists of norm intervals over the same range, one for the daily-work norm and one
            // for the wage norm; slice ends are taken from both.
            List<NormInterval> kmIntervalDY = rXXX.GetNormInterval(dOD, dDO, m_DataRidic, REPLNG.normDenni_prace);
            List<NormInterval> kmIntervalMZ = rXXX.GetNormInterval(dOD, dDO, m_DataRidic, REPLNG.normDennyMZDA);

            // Name of the norm most recently printed; an empty string means "no norm", so the
            // first norm that appears always triggers a norm block.
            string strPrevDYNorma = string.Empty;
            string strPrevMZNorma = string.Empty;

            // Collects days from the result of every daily-work norm interval, keeping only days
            // with AetrStart >= dOD and AetrDODStart <= dDO; intervals with a null result add
            // nothing.
            foreach (NormInterval iKN in kmIntervalDY)
            {
                AetrResult ARDY = rXXX.GetActResult(iKN.NormKod, REPLNG.normDenni_prace, m_DataRidic);
                if (ARDY != null)
                {
                    foreach (AetrDay d in ARDY.Days)
                    {
                        if (d.AetrStart >= dOD && d.AetrDODStart <= dDO)
                        {
                            // A day that another norm interval already added is skipped, with
                            // rXXX.ExistsAetrDay building the match predicate.
                            if (!m_AetrDays.Exists(rXXX.ExistsAetrDay(d)))
                            {
                                m_AetrDays.Add(d);
                            }
                        }
                    }
                }
                
            }

            // With no days, only the header and the no-data block are output; the totals block is
            // not added.
            if (m_AetrDays.Count == 0)
            {
                AddBlock(REPLNG.r950PDWPNotData);
                return;
            }

            // Days arrive grouped by norm interval, so they are sorted by AetrStart to print in
            // time order.
            m_AetrDays.Sort((c, d) => c.AetrStart.CompareTo(d.AetrStart));

            foreach (AetrDay d in m_AetrDays)
            {
                DateTime TStart = d.AetrStart;


                // Walks the day from AetrStart to AetrDODStart in slices. Each slice stops at the
                // earliest of AetrDODStart and the ends of the two current norm intervals.
                // Example: a day from 06:00 with AetrDODStart 14:00, a daily-work interval ending
                // at 10:00 and a wage interval ending at 12:00 gives the slices 06–10, 10–12 and
                // 12–14.
                while (TStart < d.AetrDODStart)
                {
                    // Resets the slice values that a later branch may leave unassigned; CDY and
                    // CZM go back to black.
                    itp = 0; dns_time = 0; dmzdy = 0;
                    CDY = Color.Black; CZM = Color.Black;

                    NormInterval iKNDY = reportpomoci.FindInterval(TStart, kmIntervalDY);
                    NormInterval iKNMZ = reportpomoci.FindInterval(TStart, kmIntervalMZ);

                    AetrResult ARDY = rXXX.GetActResult(iKNDY.NormKod, REPLNG.normDenni_prace, m_DataRidic);
                    AetrResult ARMZ = rXXX.GetActResult(iKNMZ.NormKod, REPLNG.normDennyMZDA, m_DataRidic);

                    // Norm blocks are printed only while the user setting WorkTimeInTOD is empty.
                    if (m_UI.Params.GetString(ReportID + REPLNG.SetWorkTimeInTOD) == string.Empty)
                    {
                        // True when the daily-work norm appears with a name different from the
                        // last one printed, or disappears after one was printed; the same test is
                        // made for the wage norm. Example: names A then A print one block, and A
                        // then null print a second.
                        if (((ARDY != null) && (strPrevDYNorma != ARDY.Norma.Name) ||
                            ((strPrevDYNorma != string.Empty) && (ARDY == null) ||
                            ((ARMZ != null) && (strPrevMZNorma != ARMZ.Norma.Name) ||
                            ((strPrevMZNorma != string.Empty) && (ARMZ == null))))))
                        {
                            AddBlock(REPLNG.r950PDNorma);

                            // A start at exactly local midnight shows only the date; any other
                            // time shows date and time.
                            if (TStart.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                            {
                                SetValue(REPLNG.r950PDNormaText, REPLNG.x_Kontrola, TStart.ToLocalTime().Date.ToShortDateString());
                            }
                            else
                            {
                                SetValue(REPLNG.r950PDNormaText, REPLNG.x_Kontrola, TStart.ToLocalTime().ToString(REPLNG.fmtDataTime));
                            }

                            if (ARDY != null)
                            {
                                SetValue(REPLNG.r950PDRaceText, REPLNG.x_Kontrola, rbT.strRaCe + REPLNG.strprace + REPLNG.strnorma + ARDY.Norma.Description);
                                strPrevDYNorma = ARDY.Norma.Name;
                            }
                            else
                            {
                                SetValue(REPLNG.r950PDRaceText, REPLNG.x_Kontrola, rbT.strRaCe + REPLNG.strprace + REPLNG.strnormanone);
                                strPrevDYNorma = string.Empty;
                            }

                            if (ARMZ != null)
                            {
                                // When night shifts are defined, the text gives the times of the
                                // first night shift only (Items[0]).
                                if (ARMZ.NocniSmeny.Items.Count > 0)
                                {
                                    SetValue(REPLNG.r950PDPrDobaText, REPLNG.x_Kontrola, rbT.strRaCe + REPLNG.strpracdoba + REPLNG.strnorma + ARMZ.Norma.Description + REPLNG.strod
                                        + ARMZ.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(REPLNG.fmtTime) + " do " + ARMZ.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(REPLNG.fmtTime) + REPLNG.strend);
                                }
                                else
                                {
                                    SetValue(REPLNG.r950PDPrDobaText, REPLNG.x_Kontrola, ARMZ.Norma.Description);
                                }

                                strPrevMZNorma = ARMZ.Norma.Name;
                            }
                            else
                            {
                                // With no wage norm, the text names the control's CJ and is shown
                                // in dim grey.
                                SetValue(REPLNG.r950PDPrDobaText, REPLNG.x_Kontrola, rbT.strRaCe + REPLNG.strpracdoba + REPLNG.strnormaneexist + m_Kontrola.CJ + REPLNG.strend);
                                SetValue(REPLNG.r950PDPrDobaText, REPLNG.x_COLOR, Color.DimGray);

                                strPrevMZNorma = string.Empty;
                            }
                        }
                    }

                    // The day boundary and both norm-interval ends cap the slice, so each slice
                    // lies under a single pair of norms.
                    DateTime TStop = rXXX.GetLowDate(new DateTime[] { d.AetrDODStart, iKNDY.CAS_DO, iKNMZ.CAS_DO });


                    nightIntervals.Clear();

                    // With a real daily-work norm, the sums come from that norm's result;
                    // otherwise they come from the driver's raw Aetr items, itp is 0 and the break
                    // cell turns red.
                    if ((ARDY != null) && (ARDY.Norma.Name != REPLNG.normenone))
                    {
                        ddy_time = ARDY.Items.Sum(TStart, TStop, new string[] { rbT.strDY }, REPLNG.Normenone);
                        ddle = ARDY.Items.Sum(TStart, TStop, new string[] { rbT.strDLE }, REPLNG.Normenone);
                        dot = ARDY.Items.Sum(TStart, TStop, new string[] { rbT.strOT }, REPLNG.Normenone);
                        // Break time inside the slice, taken from the norm's BePrestavky.
                        itp = ARDY.BePrestavky.SumBezDOD(TStart, TStop);

                        // With a real wage norm, the sums are limited to its night-shift intervals
                        // inside the slice, and the three-value GetDuty overload fills ddy.
                        if ((ARMZ != null) && (ARMZ.Norma.Name != REPLNG.normMZnone))
                        {
                            nightIntervals = rXXX.GetNightInterval(TStart, TStop, ARMZ.NocniSmeny.Items);
                            dns_time = rXXX.GetIntervalsSum(ARMZ, TStart, TStop, new string[] { rbT.strDLE }, nightIntervals);
                            dmzdle = rXXX.GetIntervalsSum(ARDY, TStart, TStop, new string[] { rbT.strOT }, nightIntervals);
                            dmzdy = rXXX.GetDifferenceInterval(TStart, TStop, nightIntervals);
                            bbReport.GetDuty(ref ddy, dns_time, dmzdle, dmzdy);
                        }
                        else
                        {
                            // With no wage norm, the whole slice counts as one interval, and the
                            // four-value GetDuty overload, which includes dlk, fills ddy.
                            nightIntervals = new AetrIntervals(TStart, TStop);
                            dlk = rXXX.GetIntervalsSum(ARDY, TStart, TStop, new string[] { rbT.strDY }, nightIntervals);
                            dns_time = rXXX.GetIntervalsSum(ARDY, TStart, TStop, new string[] { rbT.strDLE }, nightIntervals);
                            dmzdle = rXXX.GetIntervalsSum(ARDY, TStart, TStop, new string[] { rbT.strOT }, nightIntervals);
                            dmzdy = rXXX.GetDifferenceInterval(TStart, TStop, nightIntervals);
                            CZM = Color.DimGray;
                            bbReport.GetDuty(ref ddy, dlk, dns_time, dmzdle, dmzdy);
                        }
                    }
                    else
                    {
                        ddy_time = m_DataRidic.Aetr.Items.Sum(TStart, TStop, new string[] { rbT.strDY }, REPLNG.Normenone);
                        ddle = m_DataRidic.Aetr.Items.Sum(TStart, TStop, new string[] { rbT.strDLE }, REPLNG.Normenone);
                        dot = m_DataRidic.Aetr.Items.Sum(TStart, TStop, new string[] { rbT.strOT }, REPLNG.Normenone);
                        CDY = Color.Red;
                        itp = 0;

                        if ((ARMZ != null) && (ARMZ.Norma.Name != REPLNG.normMZnone))
                        {
                            nightIntervals = rXXX.GetNightInterval(TStart, TStop, ARMZ.NocniSmeny.Items);
                            dns_time = rXXX.GetIntervalsSum(ARMZ, TStart, TStop, new string[] { rbT.strDLE }, nightIntervals);
                            dmzdle = rXXX.GetIntervalsSum(m_DataRidic, TStart, TStop, new string[] { rbT.strOT }, nightIntervals);
                            // In this fallback branch dmzdy is fixed at 0 instead of being taken
                            // from the interval difference.
                            dmzdy = 0;
                            bbReport.GetDuty(ref ddy, dns_time, dmzdle, dmzdy);
                        }
                        else
                        {
                            CZM = Color.DimGray;
                            nightIntervals = new AetrIntervals(TStart, TStop);
                            dlk = rXXX.GetIntervalsSum(m_DataRidic, TStart, TStop, new string[] { rbT.strDY }, nightIntervals);
                            dns_time = rXXX.GetIntervalsSum(m_DataRidic, TStart, TStop, new string[] { rbT.strDLE }, nightIntervals);
                            dmzdle = rXXX.GetIntervalsSum(m_DataRidic, TStart, TStop, new string[] { rbT.strOT }, nightIntervals);
                            dmzdy = 0;
                            bbReport.GetDuty(ref ddy, dlk, dns_time, dmzdle, dmzdy);
                        }


                    }

                    // Combines the four slice values into sp_MZDY; despite its prefix, this is a
                    // per-slice value that is added to sp_MZDLE below.
                    bbReport.GetDuty(ref sp_MZDY, ddy_time, ddle, dot, itp);

                    // A slice with no rbT.strDY, rbT.strDLE or rbT.strOT time prints no row and
                    // adds nothing to the totals.
                    if (ddy_time + ddle + dot > 0)
                    {

                        AddBlock(REPLNG.r950PDWPDetail);
                        SetValue(REPLNG.r950PDWPCasOD_txt, REPLNG.x_Kontrola, Fmt.ToShortDateTimeString(TStart.ToLocalTime()));
                        SetValue(REPLNG.r950PDWPCasDO_txt, REPLNG.x_Kontrola, Fmt.ToShortDateTimeString(TStop.ToLocalTime()));
                        // The duration is the difference between the local stop and start times of
                        // the slice.
                        SetValue(REPLNG.r950PDWPCasCelk_txt, REPLNG.x_Kontrola, Fmt.ToShortDateTimeString((TStop.ToLocalTime() - TStart.ToLocalTime())));


                        SetValue(REPLNG.r950PDWPDYAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetDatUnitHodMin(ddy_time));
                        SetValue(REPLNG.r950PDWPNSAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetDatUnitHodMin(ddle));
                        SetValue(REPLNG.r950PDWPOTAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetDatUnitHodMin(dot));
                        SetValue(REPLNG.r950PDWPItpAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetDatUnitHodMin(itp));
                        // The break cell takes CDY, so it is red when the sums came from raw
                        // driver data.
                        SetValue(REPLNG.r950PDWPItpAktDoba_txt, REPLNG.x_COLOR, CDY);

                        SetValue(REPLNG.r950LKAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetDatUnitHodMin(ddy));
                        SetValue(REPLNG.r950LKAktDoba_txt, REPLNG.x_COLOR, CZM);

                        SetValue(REPLNG.r950PDWPMZDleAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetDatUnitHodMin(sp_MZDY));

                        sp_DY += ddy_time;
                        sp_NS += ddle;
                        sp_OT += dot;
                        sp_IP += itp;
                        sp_LK += ddy;
                        sp_MZDLE += sp_MZDY;
                    }

                    // The next slice starts where this one ended.
                    TStart = TStop;
                }

                // Second walk, from AetrDODStart to the earlier of the day's AetrEnd and the
                // control end; it only prints norm changes and sums nothing.
                DateTime TStop_R = d.AetrDODStart;
                DateTime TStart_L = rXXX.GetLowDate(d.AetrEnd, m_KontrolaRidici.CAS_DO);

                // Steps across norm-interval ends in the same way as the slice loop. Example: from
                // 14:00 to 22:00 with a norm interval ending at 18:00, it checks the norms at
                // 14:00 and then at 18:00.
                while (TStop_R < TStart_L)
                {
                    NormInterval iKNDY = reportpomoci.FindInterval(TStop_R, kmIntervalDY);
                    NormInterval iKNMZ = reportpomoci.FindInterval(TStop_R, kmIntervalMZ);

                    AetrResult ARDY = rXXX.GetActResult(iKNDY.NormKod, REPLNG.normDenni_prace, m_DataRidic);
                    AetrResult ARMZ = rXXX.GetActResult(iKNMZ.NormKod, REPLNG.normDennyMZDA, m_DataRidic);

                    if (m_UI.Params.GetString(ReportID + REPLNG.SetWorkTimeInTOD) == string.Empty)
                    {
                        if (((ARDY != null) && (strPrevDYNorma != ARDY.Norma.Name) ||
                           ((strPrevDYNorma != string.Empty) && (ARDY == null) ||
                           ((ARMZ != null) && (strPrevMZNorma != ARMZ.Norma.Name) ||
                           ((strPrevMZNorma != string.Empty) && (ARMZ == null))))))
                        {
                            AddBlock(REPLNG.r950PDNorma);

                            if (TStop_R.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                            {
                                SetValue(REPLNG.r950PDNormaText, REPLNG.x_Kontrola, TStop_R.ToLocalTime().Date.ToShortDateString());
                            }
                            else
                            {
                                SetValue(REPLNG.r950PDNormaText, REPLNG.x_Kontrola, TStop_R.ToLocalTime().ToString(REPLNG.fmtDataTime));
                            }

                            if (ARDY != null)
                            {
                                SetValue(REPLNG.r950PDRaceText, REPLNG.x_Kontrola, rbT.strRaCe + REPLNG.strprace + REPLNG.strnorma + ARDY.Norma.Description);
                                strPrevDYNorma = ARDY.Norma.Name;
                            }
                            else
                            {
                                SetValue(REPLNG.r950PDRaceText, REPLNG.x_Kontrola, rbT.strRaCe + REPLNG.strprace + REPLNG.strnormanone);
                                strPrevDYNorma = string.Empty;
                            }

                            if (ARMZ != null)
                            {
                                if (ARMZ.NocniSmeny.Items.Count > 0)
                                {
                                    SetValue(REPLNG.r950PDPrDobaText, REPLNG.x_Kontrola, rbT.strRaCe + REPLNG.strpracdoba + REPLNG.strnorma + ARMZ.Norma.Description + REPLNG.strod
                                        + ARMZ.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(REPLNG.fmtTime) + " do " + ARMZ.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(REPLNG.fmtTime) + REPLNG.strend);
                                }
                                else
                                {
                                    SetValue(REPLNG.r950PDPrDobaText, REPLNG.x_Kontrola, ARMZ.Norma.Description);
                                }

                                strPrevMZNorma = ARMZ.Norma.Name;
                            }
                            else
                            {
                                SetValue(REPLNG.r950PDPrDobaText, REPLNG.x_Kontrola, rbT.strRaCe + REPLNG.strpracdoba + REPLNG.strnormaneexist + m_Kontrola.CJ + REPLNG.strend);
                                SetValue(REPLNG.r950PDPrDobaText, REPLNG.x_COLOR, Color.DimGray);

                                strPrevMZNorma = string.Empty;
                            }
                        }
                    }

                    TStop_R = rXXX.GetLowDate(new DateTime[] { TStart_L, iKNDY.CAS_DO, iKNMZ.CAS_DO });
                }

                // This switch is read from the Kontrola parameters, not from the user parameters
                // used in the header.
                if (m_Kontrola.Params.GetString(ReportID + REPLNG.SetTODTolerance) == REPLNG.x_Enabled)
                {
                    AddBlock(REPLNG.SetTODTolerance);
                    SetValue(REPLNG.r950PDWPCasODTod_txt, REPLNG.x_Kontrola, d.AetrDODStart.ToLocalTime().ToString());
                    SetValue(REPLNG.r950PDWPCasDODTod_txt, REPLNG.x_Kontrola, d.AetrEnd.ToLocalTime().ToString());
                    // Duration from AetrDODStart to AetrEnd, printed as a TimeSpan.
                    SetValue(REPLNG.r950PDWPDobaTod_txt, REPLNG.x_Kontrola, (d.AetrEnd - d.AetrDODStart).ToString());

                    // Days with HasTOD are marked x_Dochazka in dark blue; the rest are marked
                    // x_Akce in dim grey.
                    if (d.HasTOD == true)
                    {
                        SetValue(REPLNG.r950PDWPStavDochAkce_txt, REPLNG.x_COLOR, Color.DarkBlue);
                        SetValue(REPLNG.r950PDWPStavDochAkce_txt, REPLNG.x_Kontrola, REPLNG.x_Dochazka);
                    }
                    else
                    {
                        SetValue(REPLNG.r950PDWPStavDochAkce_txt, REPLNG.x_COLOR, Color.DimGray);
                        SetValue(REPLNG.r950PDWPStavDochAkce_txt, REPLNG.x_Kontrola, REPLNG.x_Akce);
                    }

                }

            }

            // Totals use GetSumUnitHodMin, while the detail rows above use GetDatUnitHodMin.
            AddBlock(REPLNG.r950PDWPSumma);

            // The total-time cell shows the formatted Fmt.REPNinsedDate value, not a sum built in
            // this method.
            SetValue(REPLNG.r950PDWPSumCasCelk_txt, REPLNG.x_Kontrola, Fmt.ToShortDateTimeString(Fmt.REPNinsedDate));
            SetValue(REPLNG.r950PDWPSumDYAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetSumUnitHodMin(sp_DY));
            SetValue(REPLNG.r950PDWPSumNSAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetSumUnitHodMin(sp_NS));
            SetValue(REPLNG.r950PDWPSumOTAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetSumUnitHodMin(sp_OT));
            SetValue(REPLNG.r950PDWPSumItpAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetSumUnitHodMin(sp_IP));
            SetValue(REPLNG.r950PDWPSumLKAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetSumUnitHodMin(sp_LK));
            SetValue(REPLNG.r950PDWPSumMZDLEAktDoba_txt, REPLNG.x_Kontrola, bbReport.GetSumUnitHodMin(sp_MZDLE));
        }

        /// <summary>
        /// Supplies an image only for the RaceTodInterval item; every other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == REPLNG.r950PDWPRaceTodInterval_vID)
            {
                return Form_Main.MaIMAGELIST.Images[35];
            }
            return null;
        }

        /// <summary>
        /// Compares the item name against each known name in turn; the checks are separate ifs, not
        /// else-if. Property items raise report events, user items write settings through
        /// m_CnProperties, and the legend and help items set the click flag.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.r950PDWPFirma)
            {
                DoReportEvent(REPLNG.ShowPropsDB, null);
            }
            if (item.Name == REPLNG.r950PDWPFirma_opt1)
            {
                DoReportEvent(REPLNG.ShowPropsByControl, null);
            }
            if (item.Name == REPLNG.x_isUser)
            {
                rXXX.XTextDB(m_AppInfo, m_UI, REPLNG.x_isUser, ref m_CnProperties);
            }
            if (item.Name == REPLNG.r950PDWPUser_opt1)
            {
                rXXX.XTextDB(m_AppInfo, m_UI, REPLNG.x_notUser, ref m_CnProperties);
            }
            if (item.Name == REPLNG.r950PDWPUser_opt2)
            {
                r9XX.ItemDeleteDB(m_AppInfo, m_UI, REPLNG.x_notUser, ref m_CnProperties);
            }
            if (item.Name == REPLNG.r950PDWPsETODTolerance)
            {
                // The tolerance switch is toggled in the Kontrola parameters, which is where
                // UpdateReport reads it.
                rXXX.XCheck(m_Kontrola, item.Name);
            }
            if (item.Name == REPLNG.r950PDWPLagendaPD)
            {
                rXXX.XSet(new string[] { REPLNG.r950PDWPsWorkTimeInTOD, REPLNG.r950PDWPsNormaInTODProperties, REPLNG.r950PDWPsAetrDay }, ref click);
            }
            if (item.Name == REPLNG.r950PDWPLagendaSetGroupHidden)
            {
                rXXX.XSet(new string[] { REPLNG.r950PDWPsRaceInterval }, ref click);
            }
            if (item.Name == ReportID + REPLNG.SetWorkTimeInTOD)
            {
                r9XX.XCheckDB(m_AppInfo, m_UI, item.Name, ref m_CnProperties);
            }
            if (item.Name == REPLNG.r950PDWPsRidiciOK)
            {
                rXXX.XHelp(REPLNG.r950PDWPHelpRidici, ref click);
            }
            if (item.Name == REPLNG.r950PDWPsAetrInterval)
            {
                rXXX.XHelp(REPLNG.r950PDWPHelpAetrDay, ref click);
            }
            if (item.Name == REPLNG.r950PDWPpdf)
            {
                rXXX.XHelp(REPLNG.r950PDWPHelpReportPDF, ref click);
            }

            // Rebuilds after a settings change; after a legend or help click the rebuild is
            // skipped once and the flag is cleared for the next click.
            if (click == false)
            {
                DoUpdateReport();
            }

            else
            {
                click = false;
            }
        }
    }
}
