/*
 * Builds a driver's per-day working-time report over a chosen interval. MakeReport stores the
 * parameters, loads the driver record and the driver's data through one database commander,
 * reloads the template and calls UpdateReport. UpdateReport rebuilds the whole document from those
 * fields. It walks the interval day by day in local time and splits each day further wherever a
 * work-time norm interval or a driver norm interval ends. Each slice yields time totals that go
 * into a row block and into monthly totals, printed as a sum block at every month change and once
 * more at the end. Clicks on active items call rXXX helpers and then rebuild the report unless
 * those helpers set PressedOffice.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using lornerex;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report plugged into the milaBexReport framework: the descriptive overrides and
    /// RequiredParams describe it, MakeReport fills the fields, and UpdateReport can later rebuild
    /// the document from those same fields.
    /// </summary>
    public class r005PDM : milaBexReport
    {
        /// <summary>
        /// Driver ID copied from the report parameters; pData is loaded for this driver.
        /// </summary>
        private long ID_Ridici;
        /// <summary>
        /// Application context from the parameters; it supplies the database for MakeReport, and
        /// the user name and services used by the header, footer and click handlers.
        /// </summary>
        private lornerex.Welmerio.Bussiness.bbDBAppInfo appinfo;
        /// <summary>
        /// Driver record loaded in MakeReport; its name and card number fill the header, so
        /// UpdateReport needs MakeReport to have run first.
        /// </summary>
        private lornerex.Welmerio.Objects.bbRIDIC pRidic;
        /// <summary>
        /// Passed by ref to rXXX.XSet or rXXX.XHelp during a click; when it comes back true,
        /// ActiveItemClicked skips the rebuild and clears it again.
        /// </summary>
        private bool PressedOffice = false;
        /// <summary>
        /// Driver data for the interval: the Aetr items, Doklady and Svatky collections that
        /// UpdateReport reads. Created with the instance and filled by Load in MakeReport.
        /// </summary>
        private Data.bbDataIVRidic pData = new Data.bbDataIVRidic();

        /// <summary>
        /// Report bounds as passed in. Day boundaries are computed in local time and converted back
        /// with ToUniversalTime before being compared with these values.
        /// </summary>
        private DateTime dtOd = DateTime.MinValue;
        private DateTime dtDo = DateTime.MinValue;

        /// <summary>
        /// Night intervals of the current slice; cleared at the start of each slice and then
        /// replaced in every branch, either by the night-shift intervals or by the whole slice.
        /// </summary>
        AetrIII.Libs.AetrIntervals nocniintervals = new AetrIII.Libs.AetrIntervals();

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before building.
        /// </summary>
        public r005PDM() : base() { }

        /// <summary>
        /// Loads the template at construction; MakeReport loads it again before each build.
        /// </summary>
        public r005PDM(lornerex.App.bbLng lng) { LoadTemplate(); }
        // ----------------------------------------------------------------------------------------
        private void LoadTemplate()
        {
            // Parses the embedded template resource and then localizes its texts for this report
            // type, so each build starts from a newly loaded template.
            this.Template = bbReportItemDocument.LoadFromResource(Resources.Templates.r005DriverRide1());
            this.Template.Localize(this.GetType());
        }
        // ----------------------------------------------------------------------------------------
        public override string ReportID { get { return Consts.RLNGRP0002; } }

        // ----------------------------------------------------------------------------------------
        public override string ReportName { get { return REPLNG.r932PDM; } }

        // ----------------------------------------------------------------------------------------
        public override string ReportDescription { get { return REPLNG.LOC_vykazy_ridice; } }

        // ----------------------------------------------------------------------------------------
        public override milaBexReportGroupInfo ReportGroup
        {
            // Places the report in the driver group, creating a new group object on each read.
            get { return new grpDriver(); }
        }


        // ----------------------------------------------------------------------------------------
        public override string[] WorkGroups { get { return new string[] { Consts.UGDRIVER, Consts.UADMIN, Consts.USUPERVIZOR }; } }

        // ----------------------------------------------------------------------------------------
        public override System.Drawing.Image ReportIcon { get { return Resources.bb.factory(); } }

        // ----------------------------------------------------------------------------------------
        public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Ridic, milaBexReportParams.ReportParamType.DataRidic }; } }

        // ----------------------------------------------------------------------------------------
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Parameters are copied into fields because UpdateReport, which also runs after item
            // clicks, reads them from there.
            ID_Ridici = reportparams.ID_RIDICI;
            appinfo = reportparams.Info;

            dtOd = reportparams.CAS_OD;
            dtDo = reportparams.CAS_DO;
            // Driver and data are loaded inside one commander that is disposed before the document
            // is built.
            using (lornerex.DBII.bbDBCommander cmd = appinfo.Database.CreateCommander())
            {
                pRidic = lornerex.Welmerio.Objects.bbRIDIC.LoadByID(cmd, reportparams.ID_RIDICI);
                pData.Load(cmd, dtOd, dtDo, ID_Ridici, 0);
            }
            // The template is reloaded only after the data are in, and UpdateReport then fills it.
            LoadTemplate();
            UpdateReport();

        }

        // ----------------------------------------------------------------------------------------
        public void UpdateReport()
        {
            // Starts from an empty document each time, so repeated calls from ActiveItemClicked do
            // not append to an earlier build.
            Pages.ClearDocument();

            AddBlock(Consts.BP001HEAD);

            // Header and footer services fill their fields before any row is added.
            rXXX.HeadService(this, appinfo, Libs.License.LicenseInfo.MULTILICENSE);

            SetValue(Consts.REP_USER, Consts.VALUE, appinfo.Uzivatel.STR_UZIVATEL);
            Fmt.SetReportInterval(this, dtOd, dtDo);

            SetValue(Consts.STITEKRIDIC, Consts.VALUE, pRidic.STR_RIDIC);
            SetValue(Consts.CISLONARIDIC, Consts.VALUE, pRidic.CISLOKARTY);
            SetValue(Consts.FEMENTOVACKA, Consts.VALUE, Resources.Calc.FementovackaText());
            rXXX.FootServicePD(this, appinfo);

            //v promenna pruchozi cas
            DateTime v = dtOd;
            // v marks the start of the current day pass and vDo the end of the whole report; cas,
            // below, is the start of the current slice within that day.
            DateTime vDo = dtDo;

            // mesic, pro ktery je vypsana hlavicka
            int celkem = 0;
            // mesic, pro ktery se pocitaji soucty
            int mesicA = v.ToLocalTime().Month;

            // Per-slice totals: A, B and C are sums of the OrDP, OrDN and OrDČ codes (B and C plus
            // document time), and D is break time. All four are overwritten on every slice.
            double A = 0;
            double B = 0;
            double C = 0;
            double D = 0;

            // Night-related sums for the current slice, combined by bbReport.GetDuty into sNoc.
            double KODDP = 0;
            double KODDEN = 0;
            double KODNOC = 0;
            double DENNHODIN = 0;

            // Document time: dokladN and dokladC cover the whole slice, dokDen and dokNoc only the
            // slice's night intervals.
            double dokladN = 0;
            double dokladC = 0;
            double dokDen = 0;
            double dokNoc = 0;

            // kod and kod1 are Doklady sums for the DOKLADDOD and DOKLADZAC codes over the slice.
            // sNoc and sDPdoD are passed to GetDuty by ref, so the values shown and summed are
            // whatever GetDuty leaves in them.
            double kod = 0;
            double kod1 = 0;
            double sNoc = 0;
            double sDPdoD = 0;

            // Holiday and weekend shares of sDPdoD for the current row, reset each slice: sVes1
            // weekend, sVes2 holiday, sVes3 Sunday, sVes4 Saturday.
            double sVes1 = 0;
            double sVes2 = 0;
            double sVes3 = 0;
            double sVes4 = 0;

            // soucty za mesic
            double ctN = 0;
            // Monthly running totals. Each grows once per printed row, is written into a sum block
            // and reset to zero at a month change, and is written again after the loop for the
            // last month.
            double ctO = 0;
            double ctP = 0;
            double ctR = 0;
            double ctT = 0;
            double ctU = 0;
            double ctV = 0;
            double ctSv = 0;
            double poVik = 0;
            double poSo = 0;
            double poNe = 0;
            double ctAW = 0;

            // col colours the break cell and col1 the sNoc cell; both start black each slice and
            // are switched by the branch that computed the values.
            Color col = Color.Black;
            Color col1 = Color.Black;

            // Intervals of the work-time norm and of the driver norm over the report range; every
            // slice is cut where either interval containing cas ends.
            List<NormInterval> Norms1 = rXXX.GetNormInterval(dtOd, dtDo, pData, Consts.PRACOVNIKDOBA);
            List<NormInterval> Norms2 = rXXX.GetNormInterval(dtOd, dtDo, pData, Consts.RIDICVOZIDLA);

            // Names of the norms whose header was last printed, where empty means no norm was in
            // force. A BP001 norm header is added only when a name changes or a norm starts or
            // stops.
            string lastNorm1 = string.Empty;
            string lastNorm2 = string.Empty;

            // cas is shared by both loops: the inner loop advances it slice by slice, and the
            // outer loop takes it up as the start of the next day.
            DateTime cas = v;

            while (v < vDo)
                {
                DateTime dt_DateTimeTo;
                // Day end is computed in local time. For v at 10:30 local on the 4th, AddDays
                // gives the 5th and StartOfTheDay gives 00:00 local on the 5th. That is converted
                // to universal time and capped at vDo, so the last day stops at the report end.
                dt_DateTimeTo = bbDateTime.StartOfTheDay(v.ToLocalTime().AddDays(1));
                dt_DateTimeTo = dt_DateTimeTo.ToUniversalTime();
                dt_DateTimeTo = reportpomoci.Min(vDo, dt_DateTimeTo);

                while (cas < dt_DateTimeTo)
                    {
                    NormInterval aoNorm;
                    NormInterval aoNorm2;

                    AetrIII.Core.AetrResult ks;
                    AetrIII.Core.AetrResult ks2;

                    DateTime dtMinDt;

                    // Norm intervals containing cas; their CAS_DO values later limit how far this
                    // slice reaches.
                    aoNorm = reportpomoci.FindInterval(cas, Norms1);
                    aoNorm2 = reportpomoci.FindInterval(cas, Norms2);

                    // Evaluated results for each norm code; the checks below treat a null result
                    // as no norm in force.
                    ks = rXXX.GetActResult(aoNorm.NormKod, Consts.PRACOVNIKDOBA, pData);
                    ks2 = rXXX.GetActResult(aoNorm2.NormKod, Consts.RIDICVOZIDLA, pData);

                    // A month change closes the previous month: its sums go into a new BP003NEW
                    // block before the counters are cleared. mesicA starts at the first month, so
                    // no sum block appears before the first row.
                    if (mesicA != cas.ToLocalTime().Month)
                        {
                        AddBlock(Consts.BP003NEW);

                        SetValue(Consts.SUM_DP, Consts.VALUE, bbReport.GetSumUnitHodMin(ctN));
                        SetValue(Consts.SUM_DN, Consts.VALUE, bbReport.GetSumUnitHodMin(ctO));
                        SetValue(Consts.SUM_DC, Consts.VALUE, bbReport.GetSumUnitHodMin(ctP));
                        SetValue(Consts.SUM_PRESTAVKY, Consts.VALUE, bbReport.GetSumUnitHodMin(ctR));
                        SetValue(Consts.SUM_NOC, Consts.VALUE, bbReport.GetSumUnitHodMin(ctT));
                        SetValue(Consts.SUM_DOPLDOD, Consts.VALUE, bbReport.GetSumUnitHodMin(ctU));
                        SetValue(Consts.SUM_ZAPRAC, Consts.VALUE, bbReport.GetSumUnitHodMin(ctV));
                        SetValue(Consts.SUM_SVATKY, Consts.VALUE, bbReport.GetSumUnitHodMin(ctSv));
                        SetValue(Consts.SUM_VIKEND, Consts.VALUE, bbReport.GetSumUnitHodMin(poVik));
                        SetValue(Consts.SUM_SOBOTY, Consts.VALUE, bbReport.GetSumUnitHodMin(poSo));
                        SetValue(Consts.SUM_NEDELE, Consts.VALUE, bbReport.GetSumUnitHodMin(poNe));
                        SetValue(Consts.SUM_CELKEM, Consts.VALUE, bbReport.GetSumUnitHodMin(ctAW));

                        ctN = 0;
                        ctO = 0;
                        ctP = 0;
                        ctR = 0;
                        ctT = 0;
                        ctU = 0;
                        ctV = 0;
                        ctSv = 0;
                        poVik = 0;
                        poSo = 0;
                        poNe = 0;
                        ctAW = 0;
                        mesicA = cas.ToLocalTime().Month;
                        }
                    // celkem starts at 0, which no Month value equals, so the first slice always
                    // opens a month heading, and later headings follow each month change. The
                    // label text is taken from v, the start of the current day pass.
                    if (celkem != cas.ToLocalTime().Month)
                        {
                        AddBlock(Consts.BP002MOKAPA);
                        SetValue(Consts.BP002MOKAPA, Consts.VALUE, bbDateTime.MonthName(v.ToLocalTime().Month) + Consts.KLIAT + v.ToLocalTime().Year.ToString());
                        celkem = cas.ToLocalTime().Month;
                        }

                    // Shares and colours are per row, so they are cleared before this slice
                    // decides them.
                    sVes1 = 0;
                    sVes2 = 0;
                    sVes3 = 0;
                    sVes4 = 0;
                    col = Color.Black;
                    col1 = Color.Black;

                    // A norm header is needed when either norm's name differs from the last
                    // printed one, or when a norm has gone away. Example: on the first slice, ks
                    // is a norm named X and ks2 is null. lastNorm1 is empty and differs from X, so
                    // the block is added, lastNorm1 becomes X and lastNorm2 stays empty. A next
                    // slice with the same results adds nothing.
                    if ((ks != null && lastNorm1 != ks.Norma.Name) || (lastNorm1 != string.Empty && ks == null) ||
                        (ks2 != null && lastNorm2 != ks2.Norma.Name) || (lastNorm2 != string.Empty && ks2 == null))
                        {
                        AddBlock(Consts.BP001);

                        // A slice starting at local midnight shows the date alone; one starting
                        // inside a day, after a norm boundary, shows the time in the HODINYMINUTY
                        // format.
                        if (cas.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                            {
                            SetValue(Consts.OBDOBI, Consts.VALUE, cas.ToLocalTime().Date.ToShortDateString());
                            }
                        else
                            {
                            SetValue(Consts.OBDOBI, Consts.VALUE, cas.ToLocalTime().ToString(Consts.HODINYMINUTY));
                            }

                        if (ks != null)
                            {
                            // The work-time label carries the norm description, and its name is
                            // remembered for the next comparison.
                            SetValue(Consts.ORPRACNIDOBA, Consts.VALUE, Consts.ORA + REPLNG.strprace + Consts.PRESNAORA + ks.Norma.Description);
                            lastNorm1 = ks.Norma.Name;
                            }
                        else
                            {
                            SetValue(Consts.ORPRACNIDOBA, Consts.VALUE, Consts.ORA + REPLNG.strprace + Consts.NEMAVSTUP);
                            lastNorm1 = string.Empty;
                            }

                        if (ks2 != null)
                            {
                            // When the driver norm has night shifts, the label includes the start
                            // and end of the first one; otherwise it shows only the norm
                            // description.
                            if (ks2.NocniSmeny.Items.Count > 0)
                                {
                                SetValue(Consts.ORRIDICTITEML, Consts.VALUE, Consts.ORA + REPLNG.strpracdoba + Consts.PRESNAORA + ks2.Norma.Description + Consts.OD + ks2.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(Consts.SAS) + Consts.DO + ks2.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(Consts.SAS) + Consts.LHOTA);
                                }
                            else
                                {
                                SetValue(Consts.ORRIDICTITEML, Consts.VALUE, ks2.Norma.Description);
                                }
                            lastNorm2 = ks2.Norma.Name;
                            }
                        else
                            {
                            // No driver norm: the label uses the no-norm text and is greyed.
                            SetValue(Consts.ORRIDICTITEML, Consts.VALUE, Consts.ORA + REPLNG.strpracdoba + Consts.BEZNORMY + Resources.Calc.NoNormText() + Consts.LHOTA);
                            SetValue(Consts.ORRIDICTITEML, Consts.COLOR, Color.DimGray);
                            lastNorm2 = string.Empty;
                            }
                        }

                    // The slice ends at the earliest of the day end and the two norm interval
                    // ends, so every value below belongs to one day and one pair of norms.
                    dtMinDt = reportpomoci.Min(new DateTime[] { dt_DateTimeTo, aoNorm.CAS_DO, aoNorm2.CAS_DO });
                    nocniintervals.Clear();

                    // Document-based time for the slice, added below to the activity sums B and C.
                    dokladN = bbReport.GetPra(pData, cas, dtMinDt);
                    dokladC = bbReport.GetSluzba(pData, cas, dtMinDt);
                    kod = pData.Doklady.Sum(Consts.DOKLADDOD, cas, dtMinDt);
                    kod1 = pData.Doklady.Sum(Consts.DOKLADZAC, cas, dtMinDt);

                    // Normal path: sums come from the norm result ks, with breaks from
                    // BePrestavky. The OFFICE norm, or no norm, takes the else branch, which uses
                    // the raw Aetr items instead.
                    if (ks != null && ks.Norma.Name != Consts.OFFICE)
                        {
                        A = ks.Items.Sum(cas, dtMinDt, new string[] { Consts.OrDP }, Consts.TIME);
                        B = ks.Items.Sum(cas, dtMinDt, new string[] { Consts.OrDN }, Consts.TIME);
                        C = ks.Items.Sum(cas, dtMinDt, new string[] { Consts.OrDČ }, Consts.TIME);
                        D = ks.BePrestavky.SumBezDOD(cas, dtMinDt);

                        B = B + dokladN;
                        C = C + dokladC;
                        // With a driver norm other than NO_STREAM, night time is measured only
                        // inside the night-shift intervals overlapping the slice, and the
                        // four-argument GetDuty is used.
                        if (ks2 != null && ks2.Norma.Name != Consts.NO_STREAM)
                            {
                            nocniintervals = rXXX.GetNightInterval(cas, dtMinDt, ks2.NocniSmeny.Items);

                            KODDEN = rXXX.GetIntervalsSum(ks2, cas, dtMinDt, new string[] { Consts.OrDN }, nocniintervals);
                            KODNOC = rXXX.GetIntervalsSum(ks, cas, dtMinDt, new string[] { Consts.OrDČ }, nocniintervals);
                            DENNHODIN = bbReport.GetBP(ks, nocniintervals);
                            dokDen = bbReport.GetPra(pData, nocniintervals);
                            dokNoc = bbReport.GetSluzba(pData, nocniintervals);
                            KODDEN = KODDEN + dokDen;
                            KODNOC = KODNOC + dokNoc;
                            bbReport.GetDuty(ref sNoc, KODDEN, KODNOC, DENNHODIN);
                            }
                        else
                            {
                            // Without such a norm, the whole slice is treated as one interval, and
                            // the five-argument GetDuty also takes the OrDP sum KODDP; col1 greys
                            // the night cell.
                            nocniintervals = new AetrIII.Libs.AetrIntervals(cas, dtMinDt);

                            KODDP = rXXX.GetIntervalsSum(ks, cas, dtMinDt, new string[] { Consts.OrDP }, nocniintervals);
                            KODDEN = rXXX.GetIntervalsSum(ks, cas, dtMinDt, new string[] { Consts.OrDN }, nocniintervals);
                            KODNOC = rXXX.GetIntervalsSum(ks, cas, dtMinDt, new string[] { Consts.OrDČ }, nocniintervals);
                            DENNHODIN = bbReport.GetBP(ks, nocniintervals);
                            col1 = Color.DimGray;
                            dokDen = bbReport.GetPra(pData, nocniintervals);
                            dokNoc = bbReport.GetSluzba(pData, nocniintervals);
                            KODDEN = KODDEN + dokDen;
                            KODNOC = KODNOC + dokNoc;
                            bbReport.GetDuty(ref sNoc, KODDP, KODDEN, KODNOC, DENNHODIN);
                            }
                        }
                    else
                        {
                        // Raw activity records are summed instead of norm results; the break cell
                        // turns red and breaks count as zero.
                        A = pData.Aetr.Items.Sum(cas, dtMinDt, new string[] { Consts.OrDP }, Consts.TIME);
                        B = pData.Aetr.Items.Sum(cas, dtMinDt, new string[] { Consts.OrDN }, Consts.TIME);
                        C = pData.Aetr.Items.Sum(cas, dtMinDt, new string[] { Consts.OrDČ }, Consts.TIME);
                        B = B + dokladN;
                        C = C + dokladC;

                        col = Color.Red;
                        D = 0;

                        if (ks2 != null && ks2.Norma.Name != Consts.NO_STREAM)
                            {
                            nocniintervals = rXXX.GetNightInterval(cas, dtMinDt, ks2.NocniSmeny.Items);
                            KODDEN = rXXX.GetIntervalsSum(ks2, cas, dtMinDt, new string[] { Consts.OrDN }, nocniintervals);
                            KODNOC = rXXX.GetIntervalsSum(pData, cas, dtMinDt, new string[] { Consts.OrDČ }, nocniintervals);
                            // With no norm result, no break hours are available here, so zero is
                            // passed on.
                            DENNHODIN = 0;
                            dokDen = bbReport.GetPra(pData, nocniintervals);
                            dokNoc = bbReport.GetSluzba(pData, nocniintervals);
                            KODDEN = KODDEN + dokDen;
                            KODNOC = KODNOC + dokNoc;
                            bbReport.GetDuty(ref sNoc, KODDEN, KODNOC, DENNHODIN);
                            }
                        else
                            {
                            col1 = Color.DimGray;
                            nocniintervals = new AetrIII.Libs.AetrIntervals(cas, dtMinDt);
                            KODDP = rXXX.GetIntervalsSum(pData, cas, dtMinDt, new string[] { Consts.OrDP }, nocniintervals);
                            KODDEN = rXXX.GetIntervalsSum(pData, cas, dtMinDt, new string[] { Consts.OrDN }, nocniintervals);
                            KODNOC = rXXX.GetIntervalsSum(pData, cas, dtMinDt, new string[] { Consts.OrDČ }, nocniintervals);
                            DENNHODIN = 0;
                            dokDen = bbReport.GetPra(pData, nocniintervals);
                            dokNoc = bbReport.GetSluzba(pData, nocniintervals);
                            KODDEN = KODDEN + dokDen;
                            KODNOC = KODNOC + dokNoc;
                            bbReport.GetDuty(ref sNoc, KODDP, KODDEN, KODNOC, DENNHODIN);
                            }

                        }

                    // The row total combines A, B, C and D; it feeds the ODMTITULZRU cell, the
                    // holiday and weekend shares, and ctAW.
                    bbReport.GetDuty(ref sDPdoD, A, B, C, D);

                    // A row is printed only when the slice has activity or document time, or when
                    // the PATICODB parameter is not empty; rows that are not printed add nothing
                    // to the monthly totals.
                    if (A + B + C + kod + kod1 > 0 || REPParams.GetParam(Consts.PATICODB) != string.Empty)
                        {
                        AddBlock(Consts.BP004);
                        SetValue(Consts.DEN, Consts.VALUE, Fmt.ShortDayName(cas.ToLocalTime().DayOfWeek));

                        if (cas.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                            {
                            SetValue(Consts.OBDOBI, Consts.VALUE, cas.ToLocalTime().Date.ToShortDateString());
                            }
                        else
                            {
                            SetValue(Consts.OBDOBI, Consts.VALUE, cas.ToLocalTime().ToString(Consts.HODINYMINUTY));
                            }

                        // Holiday rows are coloured orange and their total goes to sVes2.
                        if (pData.Svatky.JeSvatek(cas.ToLocalTime()))
                            {
                            sVes2 = sDPdoD;
                            SetValue(Consts.DEN, Consts.COLOR, Color.Orange);
                            SetValue(Consts.DEN, Consts.NAZEV, Consts.SVATEKEN);
                            SetValue(Consts.OBDOBI, Consts.COLOR, Color.Orange);
                            SetValue(Consts.OBDOBI, Consts.NAZEV, Consts.SVATEKEN);
                            }

                        // Weekend rows are coloured sky blue. This check runs after the holiday
                        // one, so a holiday on a weekend gets both sets of calls, with the weekend
                        // colour last. Saturday goes to sVes4, Sunday to sVes3, and both to sVes1.
                        if (cas.ToLocalTime().DayOfWeek == DayOfWeek.Saturday || cas.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                            {
                            if (cas.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                                {
                                sVes4 = sDPdoD;
                                }
                            else
                                {
                                sVes3 = sDPdoD;
                                }
                            sVes1 = sDPdoD;
                            SetValue(Consts.DEN, Consts.NAZEV, Consts.SVATEKEN);
                            SetValue(Consts.OBDOBI, Consts.NAZEV, Consts.SVATEKEN);
                            SetValue(Consts.DEN, Consts.COLOR, Color.SkyBlue);
                            SetValue(Consts.OBDOBI, Consts.COLOR, Color.SkyBlue);
                            }
                        // A, B and C go to the VANREALEDO, VANKODVČ and VANKODDP cells in that
                        // order, and D goes to VANKODPŘE with colour col.
                        SetValue(Consts.VANREALEDO, Consts.VALUE, bbReport.GetSumUnitHodMin(A));
                        SetValue(Consts.VANKODVČ, Consts.VALUE, bbReport.GetSumUnitHodMin(B));
                        SetValue(Consts.VANKODDP, Consts.VALUE, bbReport.GetSumUnitHodMin(C));
                        SetValue(Consts.VANKODPŘE, Consts.VALUE, bbReport.GetSumUnitHodMin(D));
                        SetValue(Consts.VANKODPŘE, Consts.COLOR, col);

                        SetValue(Consts.DOPLDOD, Consts.VALUE, bbReport.GetSumUnitHodMin(kod));
                        SetValue(Consts.ZAPRACZAČÁTKUZ, Consts.VALUE, bbReport.GetSumUnitHodMin(kod1));
                        SetValue(Consts.ODDISPKO, Consts.VALUE, bbReport.GetSumUnitHodMin(sNoc));
                        SetValue(Consts.ODDISPKO, Consts.COLOR, col1);

                        SetValue(Consts.ODMTITULZRU, Consts.VALUE, bbReport.GetSumUnitHodMin(sDPdoD));
                        // Monthly counters grow only for printed rows.
                        ctN = ctN + A;
                        ctO = ctO + B;
                        ctP = ctP + C;
                        ctR = ctR + D;
                        ctT = ctT + sNoc;
                        ctU = ctU + kod;
                        ctV = ctV + kod1;
                        ctSv = ctSv + sVes2;
                        poVik = poVik + sVes1;
                        poSo = poSo + sVes4;
                        poNe = poNe + sVes3;
                        ctAW = ctAW + sDPdoD;
                        }

                    // The next slice starts where this one ended; once cas reaches the day end,
                    // the inner loop stops.
                    cas = dtMinDt;
                    }
                // cas now equals dt_DateTimeTo, so the next outer pass starts at the next local
                // midnight, or the loop ends at vDo.
                v = cas;
                }

            // Sums for the last month, written after the loop; when dtOd is not before dtDo, no
            // slice runs and this block still appears with zero totals.
            AddBlock(Consts.BP003NEW);

            SetValue(Consts.SUM_DP, Consts.VALUE, bbReport.GetSumUnitHodMin(ctN));
            SetValue(Consts.SUM_DN, Consts.VALUE, bbReport.GetSumUnitHodMin(ctO));
            SetValue(Consts.SUM_DC, Consts.VALUE, bbReport.GetSumUnitHodMin(ctP));
            SetValue(Consts.SUM_PRESTAVKY, Consts.VALUE, bbReport.GetSumUnitHodMin(ctR));
            SetValue(Consts.SUM_NOC, Consts.VALUE, bbReport.GetSumUnitHodMin(ctT));
            SetValue(Consts.SUM_SVATKY, Consts.VALUE, bbReport.GetSumUnitHodMin(ctSv));
            SetValue(Consts.SUM_DOPLDOD, Consts.VALUE, bbReport.GetSumUnitHodMin(ctU));
            SetValue(Consts.SUM_ZAPRAC, Consts.VALUE, bbReport.GetSumUnitHodMin(ctV));
            SetValue(Consts.SUM_VIKEND, Consts.VALUE, bbReport.GetSumUnitHodMin(poVik));
            SetValue(Consts.SUM_SOBOTY, Consts.VALUE, bbReport.GetSumUnitHodMin(poSo));
            SetValue(Consts.SUM_NEDELE, Consts.VALUE, bbReport.GetSumUnitHodMin(poNe));
            SetValue(Consts.SUM_CELKEM, Consts.VALUE, bbReport.GetSumUnitHodMin(ctAW));
        }
        // ----------------------------------------------------------------------------------------
        public override Image GetImage(string name)
        {
            // Supplies the signature image for NOPASOV and null for any other name.
            if (name == Consts.NOPASOV) return Resources.bb.Signature();
            return null;
        }
        // ----------------------------------------------------------------------------------------
        override public void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Each clicked name is checked against every handler in turn; XSet and XHelp receive
            // PressedOffice by ref and can set it to suppress the rebuild.
            if (item.Name == Consts.DABAS) { rXXX.XText(appinfo, item.Name); }
            if (item.Name == Consts.TU1) { rXXX.XSet(new string[] { Consts.TU4, Consts.TU2, Consts.TU3, Consts.TU5 }, ref PressedOffice); }
            if (item.Name == Consts.TU6) { rXXX.XHelp(Consts.HODINY, ref PressedOffice); }
            if (item.Name == Consts.TU7) { rXXX.XHelp(Consts.SEKUNDY, ref PressedOffice); }

            // Without the flag the report is rebuilt from the stored fields; with it, the flag is
            // cleared so the next click starts from false.
            if (!PressedOffice)
                {
                UpdateReport();
                }
            else
                {
                PressedOffice = false;
                }
            }
        }
}
