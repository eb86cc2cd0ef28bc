/*
 * Builds a driver's work-time report for one driver over an interval. MakeReport loads the driver
 * and their recorded activity, then UpdateReport fills the template block by block. UpdateReport
 * gathers the driver's AETR days from the working-norm results, sorts them by start and walks each
 * day from its start to its AetrDODStart in chunks bounded by working-norm and night-norm
 * intervals. It writes a section header when either norm changes and a detail row for each
 * non-empty chunk, and it walks the rest of the day for headers only. ActiveItemClicked redraws
 * from the data kept in the fields, so MakeReport must run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{

    #region Public Class r003PDWP

    /// <summary> r003PDWP </summary>
    public class r003PDWP : milaBexReport
    {

        #region Private Variables

        /// <summary>
        /// Application info from the last MakeReport call. UpdateReport reads the user name from it
        /// and passes it to the head and foot services, so it must be set before any UpdateReport
        /// call.
        /// </summary>
        private bbDBAppInfo info;
        /// <summary>
        /// Activity data for the driver and interval. It is created once and reloaded by each
        /// MakeReport, and every sum, norm lookup and holiday check in UpdateReport reads it.
        /// </summary>
        private bbDataIVRidic dataRidic = new bbDataIVRidic();
        /// <summary>
        /// Driver loaded by MakeReport. When it is null the report stops before the template is
        /// filled. UpdateReport reads its name and card number.
        /// </summary>
        private bbRIDIC ridic;
        private long idRidici;
        /// <summary>
        /// Report interval copied from the parameters. casDo also caps how far the tail of each day
        /// is walked in UpdateReport.
        /// </summary>
        private DateTime casOd = DateTime.MinValue;
        private DateTime casDo = DateTime.MinValue;
        /// <summary>
        /// One-shot flag that the rXXX click helpers set through ref. When it is set,
        /// ActiveItemClicked skips the redraw and clears it for the next click.
        /// </summary>
        private bool handled = false;
        /// <summary>
        /// Days picked for the report, sorted by start. Only MakeReport clears it, so a redraw from
        /// ActiveItemClicked starts with the previous pass's days and adds a day only when the
        /// ExistsAetrDay predicate finds no match.
        /// </summary>
        private List<AetrDay> aetrDays = new List<AetrDay>();
        /// <summary>
        /// Scratch set of sub-intervals for the current chunk. Each branch that computes interval
        /// sums replaces it.
        /// </summary>
        private AetrIntervals intervals = new AetrIntervals();

        #endregion

        #region Constructors

        /// <summary> r003PDWP </summary>
        /// <remarks>Constructor</remarks>
        public r003PDWP() : base() { }

        /// <summary> r003PDWP </summary>
        /// <remarks>Constructor</remarks>
        public r003PDWP(bbLng lng) : base() { this.LoadTemplate(); }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the layout from the embedded resource and localizes its texts for the runtime
        /// type. MakeReport calls it before every fill, so each fill starts from the template as
        /// loaded.
        /// </summary>
        private void LoadTemplate()
        {
            this.Template = bbReportItemDocument.LoadFromResource(zCMReports.r003PDWP);
            this.Template.Localize(this.GetType());
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// ReportID
        /// </summary>
        /// <value>Returns the value ReportID</value>
        public override string ReportID { get { return REPGEN.r003PDWP; } }

        /// <summary>
        /// ReportName
        /// </summary>
        /// <value>Returns the value ReportName</value>
        public override string ReportName { get { return REPLNG.r950PDWP; } }

        /// <summary>
        /// ReportDescription
        /// </summary>
        /// <value>Returns the value ReportDescription</value>
        public override string ReportDescription { get { return REPLNG.LOC_vykazy_ridice; } }

        /// <summary>
        /// ReportGroup
        /// </summary>
        /// <value>Returns the value ReportGroup</value>
        public override milaBexReportGroupInfo ReportGroup { get { return new grpDriver(); } }

        /// <summary>
        /// WorkGroups
        /// </summary>
        /// <value>Returns the value WorkGroups</value>
        public override string[] WorkGroups
        {
            get { return new string[] { WOGRP.SDR, WOGRP.CDR, WOGRP.ADR }; }
        }

        /// <summary>
        /// ReportIcon
        /// </summary>
        /// <value>Returns the value ReportIcon</value>
        public override Image ReportIcon { get { return imList16.r650; } }

        /// <summary>
        /// Required Report Params
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            // Parameter kinds the caller must supply. MakeReport reads Info, CAS_OD, CAS_DO and
            // ID_RIDICI from them.
            get
            {
                return new milaBexReportParams.ReportParamType[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Ridic,
                    milaBexReportParams.ReportParamType.DataRidic,
                };
            }
        }
        /// <summary>
        /// MakeReport
        /// </summary>
        /// <param name="reportparams">reportparams</param>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // The parameters are kept in fields so that a later redraw from ActiveItemClicked can
            // run without them.
            info = reportparams.Info;
            casOd = reportparams.CAS_OD;
            casDo = reportparams.CAS_DO;
            idRidici = reportparams.ID_RIDICI;
            aetrDays.Clear();

            // The commander is disposed at the end of the block, so both loads happen inside it.
            // dataRidic loads activity from casOd to casDo for this driver.
            using (DBII.bbDBCommander cmd = reportparams.Info.Database.CreateCommander())
            {
                ridic = bbRIDIC.LoadByID(cmd, reportparams.ID_RIDICI);
                dataRidic.Load(cmd, casOd, casDo, idRidici, 0);
            }

            // If no driver is found for the ID, the method returns without loading the template or
            // filling anything.
            if (ridic == null) { return; }

            this.LoadTemplate();

            // udaje sestavy
            UpdateReport();
        }

        /// <summary>
        /// UpdateReport
        /// </summary>
        public void UpdateReport()
        {
            // Clears the previous fill. This lets UpdateReport be called repeatedly, as
            // ActiveItemClicked does.
            this.Pages.ClearDocument();

            // --- HEAD ---
            base.AddBlock(rpt003.HEAD);
            // Fills the HEAD block: service header, report interval, user name, driver name and
            // card number.
            rXXX.HeadService(this, info, LicenseInfo.MULTILICENSE);
            Fmt.SetReportInterval(this, casOd, casDo);
            base.SetValue(rpt003.Uzivatel, rpt003.adat, info.Uzivatel.STR_UZIVATEL);
            base.SetValue(rpt003.Ridic, rpt003.adat, ridic.STR_RIDIC);
            base.SetValue(rpt003.PER_CISLO, rpt003.adat, ridic.CISLOKARTY);
            // --- DETAIL ---
            base.AddBlock(rpt003.DETAIL);
            // The printed timestamp is the moment of rendering, not the report interval.
            base.SetValue(rpt003.Date, rpt003.adat, Fmt.ToShortDateTimeString(DateTime.Now));
            rXXX.FootServicePD(this, info);

            // Foot totals. They grow only for rows that are actually written.
            double aCelkem = 0;
            double sAetrPFIO = 0;
            double sAetrSV = 0;
            double sAetrDAT = 0;
            double sPrestavky = 0;
            double sNocniPrace = 0;
            double sVALCEL = 0;
            double sAetrSOBOTA = 0;
            double sAetrNEDELE = 0;
            double sAetrVIKEND = 0;
            double sAetrSVATKY = 0;

            // Per-chunk values. aCelkem and przNorCelki are the running values updated by GetDuty.
            // hO and eO are the background colours of the v_D_9 and v_E cells of a row.
            double iPFIO, iSV, iDAT, iPrest;
            double przNorCelki = 0;
            double aPFIO = 0, aSV = 0, aDAT = 0, przNorNoc = 0;
            double vALSOV = 0, vALSOS = 0, vALNED = 0, vALN = 0;
            double iNocniSV, iNocniDAT;
            double NocniVALNAT = 0, NocniVALCEL = 0;
            Color hO = Color.Black, eO = Color.Black;

            DateTime AetrOD = casOd;
            DateTime AetrDO = casDo;

            // Effective bounds od and doo come from rXXX helpers over the interval and the data.
            // All day selection below uses these, not casOd and casDo directly.
            DateTime od = rXXX.GetTimeFrom(AetrOD, AetrDO, dataRidic);
            DateTime doo = rXXX.GetTimeTo(AetrOD, AetrDO, dataRidic);

            // br holds the working-norm intervals and brn the night-norm intervals over od..doo.
            // Each chunk looks up its start in both lists.
            List<NormInterval> br = rXXX.GetNormInterval(od, doo, dataRidic, REPGEN.NORMS);
            List<NormInterval> brn = rXXX.GetNormInterval(od, doo, dataRidic, REPGEN.NNORMS);

            // nrm and nnrm hold the names of the working and night norms last shown in a header,
            // where empty means none. They decide when a new SerSW header is needed, and they
            // carry over across days and across both loops.
            string nrm = string.Empty;
            string nnrm = string.Empty;


            // Collects days from every working-norm result. A day is kept only if it starts within
            // [od, doo).
            foreach (NormInterval ni in br)
            {
                AetrResult result = rXXX.GetActResult(ni.NormKod, REPGEN.NORMS, dataRidic);
                if (result != null)
                {
                    AetrDays days = result.Days;
                    foreach (AetrDay day in days)
                    {
                        if (day.AetrStart >= od && day.AetrStart < doo && !aetrDays.Exists(rXXX.ExistsAetrDay(day)))
                            aetrDays.Add(day);
                    }
                }
            }

            // Without any day only the NoDay block is added. No rows and no FOOT block follow.
            if (aetrDays.Count == 0)
            {
                base.AddBlock(rpt003.NoDay);
                return;
            }
            // Sorts ascending by start, so rows and headers come in time order and the nrm/nnrm
            // tracking sees norm changes in sequence.
            aetrDays.Sort(delegate (AetrDay c, AetrDay d) { return c.AetrStart.CompareTo(d.AetrStart); });

            foreach (AetrDay dn in aetrDays)
            {
                // The first loop covers the part of the day from AetrStart up to AetrDODStart.
                // Detail rows and totals come only from this loop.
                DateTime NoDeStart = dn.AetrStart;

                DateTime NoDeEnd = dn.AetrDODStart;
                while (NoDeStart < NoDeEnd)
                {
                    // aCelkem and przNorCelki are not reset here. They are passed by ref to
                    // bbReport.GetDuty and carry over from one chunk to the next and from one day to the
                    // next, so the row columns v_E and v_F show running values.
                    przNorNoc = iSV = iPrest = vALSOS = vALNED = vALSOV = vALN = 0;
                    // Colours default to black. The branches below set red or dim gray.
                    hO = eO = Color.Black;

                    // Finds the norm intervals that cover the chunk's start in both lists. Their
                    // CAS_DO values cap the chunk.
                    NormInterval niN = reportpomoci.FindInterval(NoDeStart, br);
                    NormInterval niNNO = reportpomoci.FindInterval(NoDeStart, brn);

                    AetrResult arN = rXXX.GetActResult(niN.NormKod, REPGEN.NORMS, dataRidic);
                    AetrResult arNNO = rXXX.GetActResult(niNNO.NormKod, REPGEN.NNORMS, dataRidic);


                    // A header is written when the working norm's name differs from nrm, or when
                    // nrm was set and no working norm applies now, and the same holds for the
                    // night norm. Example: nrm is "A" and the current norm is B, so a header is
                    // written; arN is null while nrm is empty, so no header is written.
                    if ((arN != null && nrm != arN.Norma.Name) || (nrm != string.Empty && arN == null) ||
                        ((arNNO != null && nnrm != arNNO.Norma.Name) || (nnrm != string.Empty && arNNO == null)))
                    {
                        base.AddBlock(rpt003.SerSW);
                        // A start at local midnight is shown as a date only. Any other start is
                        // shown with FMT.DATE.
                        if (NoDeStart.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                            base.SetValue(rpt003.serD, rpt003.adat, NoDeStart.ToLocalTime().Date.ToShortDateString());
                        else
                            base.SetValue(rpt003.serD, rpt003.adat, NoDeStart.ToLocalTime().ToString(FMT.DATE));

                        if (arN != null)
                        {
                            base.SetValue(rpt003.serI, rpt003.adat, REPLNG.cdrdetser + ": " + REPLNG.strprace + " " + arN.Norma.Description);
                            nrm = arN.Norma.Name;
                        }
                        else
                        {
                            base.SetValue(rpt003.serI, rpt003.adat, REPLNG.cdrdetser + ": " + REPLNG.strprace + " " + REPLNG.strser);
                            nrm = string.Empty;
                        }
                        if (arNNO != null)
                        {
                            // When the night norm has night-shift items, the first item's local
                            // from and to times are appended. Otherwise only the description is
                            // shown.
                            if (arNNO.NocniSmeny.Items.Count > 0)
                            {
                                base.SetValue(rpt003.vnoc, rpt003.adat, REPLNG.cdrdetser + ": " + REPLNG.strpracdoba + " " + arNNO.Norma.Description +
                                    " " + REPLNG.cmdod + " " + arNNO.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(FMT.TIME) +
                                    " " + REPLNG.cmdo + " " + arNNO.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(FMT.TIME) + ".");
                            }
                            else base.SetValue(rpt003.vnoc, rpt003.adat, arNNO.Norma.Description);
                            nnrm = arNNO.Norma.Name;
                        }
                        else
                        {
                            // With no night norm, the text ending in rXXX.VS() is shown on dim
                            // gray and nnrm is emptied.
                            base.SetValue(rpt003.vnoc, rpt003.adat, REPLNG.cdrdetser + ": " + REPLNG.strpracdoba + REPLNG.cmod + " " + rXXX.VS() + ".");
                            base.SetValue(rpt003.vnoc, rpt003.adatBackColor, Color.DimGray);
                            nnrm = string.Empty;
                        }
                    }
                    // The chunk ends at the earliest of the day part's end and the two norm
                    // interval ends, so a chunk never spans a change of either norm. Example: a
                    // 06:00–20:00 part, with a working norm ending 14:00 and a night norm ending
                    // 22:00, gives 06:00–14:00 first, then a chunk from 14:00.
                    DateTime dnNo = reportpomoci.Min(NoDeEnd, niN.CAS_DO, niNNO.CAS_DO);
                    intervals.Clear();

                    // GetPra and GetSluzba values over the whole chunk are added to aSV and aDAT
                    // in both branches below.
                    NocniVALNAT = bbReport.GetPra(dataRidic, NoDeStart, dnNo);
                    NocniVALCEL = bbReport.GetSluzba(dataRidic, NoDeStart, dnNo);

                    // In the working-norm branch, sums come from the norm result's own items and
                    // breaks from its BePrestavky. A CESTA norm, or no norm at all, takes the
                    // raw-data branch instead.
                    if (arN != null && arN.Norma.Name != NORMKOD.CESTA)
                    {
                        aPFIO = arN.Items.Sum(NoDeStart, dnNo, new string[] { CONSTS.PFIO }, CONSTS.SUMSEC);
                        aSV = arN.Items.Sum(NoDeStart, dnNo, new string[] { CONSTS.SV }, CONSTS.SUMSEC);
                        aDAT = arN.Items.Sum(NoDeStart, dnNo, new string[] { CONSTS.DAT }, CONSTS.SUMSEC);
                        przNorNoc = arN.BePrestavky.SumBezDOD(NoDeStart, dnNo);
                        aSV += NocniVALNAT;
                        aDAT += NocniVALCEL;
                        // With a night norm other than MIMOSMEN, only time inside its night-shift
                        // intervals within the chunk feeds the three-value GetDuty. SV is summed
                        // from the night result and DAT from the working result.
                        if (arNNO != null && arNNO.Norma.Name != NORMKOD.MIMOSMEN)
                        {
                            intervals = rXXX.GetNightInterval(NoDeStart, dnNo, arNNO.NocniSmeny.Items);
                            iSV = rXXX.GetIntervalsSum(arNNO, NoDeStart, dnNo, new string[] { CONSTS.SV }, intervals);
                            iDAT = rXXX.GetIntervalsSum(arN, NoDeStart, dnNo, new string[] { CONSTS.DAT }, intervals);
                            iPrest = arN.BePrestavky.SumBezDOD(intervals);
                            iNocniSV = bbReport.GetPra(dataRidic, intervals);
                            iNocniDAT = bbReport.GetSluzba(dataRidic, intervals);
                            iSV += iNocniSV;
                            iDAT += iNocniDAT;
                            bbReport.GetDuty(ref przNorCelki, iSV, iDAT, iPrest);
                        }
                        else
                        {
                            // With no usable night norm, the whole chunk is one interval and PFIO
                            // is included through the four-value GetDuty overload. The v_E cell is
                            // shown dim gray.
                            intervals = new AetrIntervals(NoDeStart, dnNo);
                            iPFIO = rXXX.GetIntervalsSum(arN, NoDeStart, dnNo, new string[] { CONSTS.PFIO }, intervals);
                            iSV = rXXX.GetIntervalsSum(arN, NoDeStart, dnNo, new string[] { CONSTS.SV }, intervals);
                            iDAT = rXXX.GetIntervalsSum(arN, NoDeStart, dnNo, new string[] { CONSTS.DAT }, intervals);
                            iPrest = arN.BePrestavky.SumBezDOD(intervals);
                            eO = Color.DimGray;
                            iNocniSV = bbReport.GetPra(dataRidic, intervals);
                            iNocniDAT = bbReport.GetSluzba(dataRidic, intervals);
                            iSV += iNocniSV;
                            iDAT += iNocniDAT;
                            bbReport.GetDuty(ref przNorCelki, iPFIO, iSV, iDAT, iPrest);
                        }
                    }
                    else
                    {
                        // With no working norm or a CESTA norm, sums come from the driver's raw
                        // Aetr items. Breaks count as zero, and the v_D_9 cell is red.
                        aPFIO = dataRidic.Aetr.Items.Sum(NoDeStart, dnNo, new string[] { CONSTS.PFIO }, CONSTS.SUMSEC);
                        aSV = dataRidic.Aetr.Items.Sum(NoDeStart, dnNo, new string[] { CONSTS.SV }, CONSTS.SUMSEC);
                        aDAT = dataRidic.Aetr.Items.Sum(NoDeStart, dnNo, new string[] { CONSTS.DAT }, CONSTS.SUMSEC);

                        aSV += NocniVALNAT;
                        aDAT += NocniVALCEL;


                        hO = Color.Red;
                        przNorNoc = 0;
                        if (arNNO != null && arNNO.Norma.Name != NORMKOD.MIMOSMEN)
                        {
                            intervals = rXXX.GetNightInterval(NoDeStart, dnNo, arNNO.NocniSmeny.Items);
                            iSV = rXXX.GetIntervalsSum(arNNO, NoDeStart, dnNo, new string[] { CONSTS.SV }, intervals);
                            iDAT = rXXX.GetIntervalsSum(dataRidic, NoDeStart, dnNo, new string[] { CONSTS.DAT }, intervals);
                            iPrest = 0;
                            iNocniSV = bbReport.GetPra(dataRidic, intervals);
                            iNocniDAT = bbReport.GetSluzba(dataRidic, intervals);
                            iSV += iNocniSV;
                            iDAT += iNocniDAT;
                            bbReport.GetDuty(ref przNorCelki, iSV, iDAT, iPrest);
                        }
                        else
                        {
                            eO = Color.DimGray;
                            intervals = new AetrIntervals(NoDeStart, dnNo);
                            iPFIO = rXXX.GetIntervalsSum(dataRidic, NoDeStart, dnNo, new string[] { CONSTS.PFIO }, intervals);
                            iSV = rXXX.GetIntervalsSum(dataRidic, NoDeStart, dnNo, new string[] { CONSTS.SV }, intervals);
                            iDAT = rXXX.GetIntervalsSum(dataRidic, NoDeStart, dnNo, new string[] { CONSTS.DAT }, intervals);
                            iPrest = 0;
                            iNocniSV = bbReport.GetPra(dataRidic, intervals);
                            iNocniDAT = bbReport.GetSluzba(dataRidic, intervals);
                            iSV += iNocniSV;
                            iDAT += iNocniDAT;
                            bbReport.GetDuty(ref przNorCelki, iPFIO, iSV, iDAT, iPrest);
                        }
                    }
                    // The chunk's PFIO, SV, DAT and break values go to GetDuty, which updates
                    // aCelkem by ref.
                    bbReport.GetDuty(ref aCelkem, aPFIO, aSV, aDAT, przNorNoc);


                    // A row is written only for chunks with some PFIO, SV or DAT time. Empty
                    // chunks still pass through bbReport.GetDuty above but add nothing to the foot totals
                    // below.
                    if ((aPFIO + aSV + aDAT) > 0)
                    {
                        base.AddBlock(rpt003.SD);
                        base.SetValue(rpt003.DDateBeg, rpt003.adat, NoDeStart.ToLocalTime().ToString(FMT.DATE));
                        base.SetValue(rpt003.DDateEnd, rpt003.adat, dnNo.ToLocalTime().ToString(FMT.DATE));

                        // The holiday check uses the chunk's local start. The holiday value taken
                        // is aCelkem as it stands at this row.
                        if (dataRidic.Svatky.JeSvatek(NoDeStart.ToLocalTime()))
                        {
                            vALSOV = aCelkem;

                            base.SetValue(rpt003.DDateBeg, rpt003.adatBackColor, Color.Orange);
                            base.SetValue(rpt003.DDateBeg, rpt003.adatForeColor, Color.White);

                            base.SetValue(rpt003.DDateEnd, rpt003.adatBackColor, Color.Orange);
                            base.SetValue(rpt003.DDateEnd, rpt003.adatForeColor, Color.White);
                        }
                        // The weekend checks run after the holiday check, so a holiday falling on
                        // a weekend ends up sky blue. Its value still counts both as holiday and
                        // in vALN, which feeds the weekend total for Saturday and Sunday.
                        if (NoDeStart.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                        {
                            vALSOS = aCelkem;
                            vALN = aCelkem;
                            base.SetValue(rpt003.DDateBeg, rpt003.adatForeColor, Color.White);
                            base.SetValue(rpt003.DDateEnd, rpt003.adatForeColor, Color.White);
                            base.SetValue(rpt003.DDateBeg, rpt003.adatBackColor, Color.SkyBlue);
                            base.SetValue(rpt003.DDateEnd, rpt003.adatBackColor, Color.SkyBlue);
                        }
                        if (NoDeStart.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                        {
                            vALNED = aCelkem;
                            vALN = aCelkem;
                            base.SetValue(rpt003.DDateBeg, rpt003.adatForeColor, Color.White);
                            base.SetValue(rpt003.DDateEnd, rpt003.adatForeColor, Color.White);
                            base.SetValue(rpt003.DDateBeg, rpt003.adatBackColor, Color.SkyBlue);
                            base.SetValue(rpt003.DDateEnd, rpt003.adatBackColor, Color.SkyBlue);
                        }

                        // Row cells are formatted with GetDatUnitHodMin, while the foot uses
                        // GetSumUnitHodMin.
                        base.SetValue(rpt003.v_D_6, rpt003.adat, bbReport.GetDatUnitHodMin(aPFIO));
                        base.SetValue(rpt003.v_D_7, rpt003.adat, bbReport.GetDatUnitHodMin(aSV));
                        base.SetValue(rpt003.v_D_8, rpt003.adat, bbReport.GetDatUnitHodMin(aDAT));
                        base.SetValue(rpt003.v_D_9, rpt003.adat, bbReport.GetDatUnitHodMin(przNorNoc));
                        base.SetValue(rpt003.v_D_9, rpt003.adatBackColor, hO);
                        base.SetValue(rpt003.v_E, rpt003.adat, bbReport.GetDatUnitHodMin(przNorCelki));
                        base.SetValue(rpt003.v_E, rpt003.adatBackColor, eO);
                        base.SetValue(rpt003.v_F, rpt003.adat, bbReport.GetDatUnitHodMin(aCelkem));

                        // sNocniPrace and sVALCEL add przNorCelki and aCelkem as they stand at
                        // this row.
                        sAetrPFIO += aPFIO;
                        sAetrSV += aSV;
                        sAetrDAT += aDAT;
                        sPrestavky += przNorNoc;
                        sNocniPrace += przNorCelki;
                        sAetrSVATKY += vALSOV;
                        sAetrVIKEND += vALN;
                        sAetrSOBOTA += vALSOS;
                        sAetrNEDELE += vALNED;
                        sVALCEL += aCelkem;
                    }
                    // The next chunk starts where this one ended.
                    NoDeStart = dnNo;
                }
                // The second loop runs from AetrDODStart to the rXXX.GetLowDate result of the
                // day's AetrEnd and casDo. It writes only norm-change headers, keeping nrm and
                // nnrm in step, and adds no rows or totals.
                DateTime day = dn.AetrDODStart;
                DateTime end = rXXX.GetLowDate(dn.AetrEnd, casDo);
                while (day < end)
                {
                    // Here ni is the working-norm interval and niN the night-norm one. This is the
                    // reverse of how niN is named in the first loop.
                    NormInterval ni = reportpomoci.FindInterval(day, br);
                    NormInterval niN = reportpomoci.FindInterval(day, brn);
                    AetrResult arN = rXXX.GetActResult(ni.NormKod, REPGEN.NORMS, dataRidic);
                    AetrResult arNNO = rXXX.GetActResult(niN.NormKod, REPGEN.NNORMS, dataRidic);

                    if ((arN != null && nrm != arN.Norma.Name) || (nrm != string.Empty && arN == null) ||
                        ((arNNO != null && nnrm != arNNO.Norma.Name) || (nnrm != string.Empty && arNNO == null)))
                    {
                        base.AddBlock(rpt003.SerSW);
                        if (day.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                            base.SetValue(rpt003.serD, rpt003.adat, day.ToLocalTime().Date.ToShortDateString());
                        else
                            base.SetValue(rpt003.serD, rpt003.adat, day.ToLocalTime().ToString(FMT.DATE));

                        if (arN != null)
                        {
                            base.SetValue(rpt003.serI, rpt003.adat, REPLNG.cdrdetser + ": " + REPLNG.strprace + " " + arN.Norma.Description);
                            nrm = arN.Norma.Name;
                        }
                        else
                        {
                            base.SetValue(rpt003.serI, rpt003.adat, REPLNG.cdrdetser + ": " + REPLNG.strprace + " " + REPLNG.strser);
                            nrm = string.Empty;
                        }
                        if (arNNO != null)
                        {
                            if (arNNO.NocniSmeny.Items.Count > 0)
                            {
                                base.SetValue(rpt003.vnoc, rpt003.adat, REPLNG.cdrdetser + ": " + REPLNG.strpracdoba + " " + arNNO.Norma.Description +
                                    " " + REPLNG.cmdod + " " + arNNO.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(FMT.TIME) +
                                    " " + REPLNG.cmdo + " " + arNNO.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(FMT.TIME) + ".");
                            }
                            else base.SetValue(rpt003.vnoc, rpt003.adat, arNNO.Norma.Description);
                            nnrm = arNNO.Norma.Name;
                        }
                        else
                        {
                            base.SetValue(rpt003.vnoc, rpt003.adat, REPLNG.cdrdetser + ": " + REPLNG.strpracdoba + REPLNG.cmod + " " + rXXX.VS() + ".");
                            base.SetValue(rpt003.vnoc, rpt003.adatBackColor, Color.DimGray);
                            nnrm = string.Empty;
                        }
                    }

                    // Steps to the earliest of end and the two interval ends, the same way the
                    // first loop does.
                    day = reportpomoci.Min(end, ni.CAS_DO, niN.CAS_DO);
                }
            }
            // --- FOOT ---
            base.AddBlock(rpt003.FOOT);

            // Foot mapping: Norm shows the summed przNorCelki, Discount the weekend total, Jinez
            // Saturday, PrNaSm Sunday and VALSV holidays.
            base.SetValue(rpt003.v_G, rpt003.adat, rXXX.SUMA);
            base.SetValue(rpt003.v_H, rpt003.adat, bbReport.GetSumUnitHodMin(sAetrPFIO));
            base.SetValue(rpt003.v_K, rpt003.adat, bbReport.GetSumUnitHodMin(sAetrSV));
            base.SetValue(rpt003.VALSDR, rpt003.adat, bbReport.GetSumUnitHodMin(sAetrDAT));
            base.SetValue(rpt003.v_L, rpt003.adat, bbReport.GetSumUnitHodMin(sPrestavky));
            base.SetValue(rpt003.Norm, rpt003.adat, bbReport.GetSumUnitHodMin(sNocniPrace));
            base.SetValue(rpt003.Discount, rpt003.adat, bbReport.GetSumUnitHodMin(sAetrVIKEND));
            base.SetValue(rpt003.Jinez, rpt003.adat, bbReport.GetSumUnitHodMin(sAetrSOBOTA));
            base.SetValue(rpt003.PrNaSm, rpt003.adat, bbReport.GetSumUnitHodMin(sAetrNEDELE));
            base.SetValue(rpt003.VALSV, rpt003.adat, bbReport.GetSumUnitHodMin(sAetrSVATKY));
            base.SetValue(rpt003.VALC, rpt003.adat, bbReport.GetSumUnitHodMin(sVALCEL));
        }

        /// <summary>
        /// GetImage
        /// </summary>
        /// <param name="name">name</param>
        public override Image GetImage(string name)
        {
            // Only this one image name maps to an icon. Any other name returns null.
            if (name == rpt003.imList16repA) return imList16.r610_2;
            return null;
        }

        /// <summary>
        /// ActiveItemClicked
        /// </summary>
        /// <param name="item">item</param>
        /// <param name="userParams">userParams</param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The export click does not set handled, so the report is redrawn after it.
            if (item.Name == rpt003.export)
            {
                rXXX.XText(info, item.Name);
            }

            // The reset click passes four filter names to XSet, which can set handled.
            if (item.Name == rpt003.reset)
            {
                rXXX.XSet(new string[] {rXXX.Filter_Bzp,
                rXXX.Filter_NRoz, rXXX.Filter_Vsem, rXXX.Filter_Potom},ref handled);
            }
            if (item.Name == rpt003.HelpLink_1) { rXXX.XHelp(REPLNG.strIndPVHelpLink, ref handled); }

            if (item.Name == rpt003.HelpLink_2) { rXXX.XHelp(REPLNG.strWPCHelpLink, ref handled); }



            // Any click not marked handled redraws from the stored fields, including clicks on
            // items not listed above. A handled click is consumed by clearing the flag.
            if (!handled) { this.UpdateReport(); }
            else { handled = false; }
        }

        #endregion

    }

    #endregion

}
