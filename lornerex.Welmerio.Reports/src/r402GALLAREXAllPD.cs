/*
 * Builds a per-day attendance and working-time report for drivers over a chosen interval,
 * optionally limited to one firm. MakeReport stores the parameters, reloads the template and calls
 * UpdateReport, which runs DoUpdateReport and always hides the wait form afterwards.
 * DoUpdateReport writes a header, then walks each driver's interval day by day, splitting each day
 * further wherever either of two norm intervals ends. For each slice it sums time by hour code,
 * sets row colours and appends a detail row. ActiveItemClicked handles clicks on header items and
 * rebuilds the report unless a handler sets the oQuery flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.DBII;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Prehled dochazky ridice po jednotlivych dnech za zvoleny interval.
    /// </summary>
    public class r402GALLAREXAllPD : milaBexReport
    {
        #region Instance Variables

        /// <summary>
        /// Application and database context taken from the report parameters; DoUpdateReport and
        /// ActiveItemClicked both depend on it being set by MakeReport first.
        /// </summary>
        private bbDBAppInfo oZobrazInfo;
        /// <summary>
        /// Flag passed by ref to the rXXX.XSet and XHelp handlers; while true, the next click does
        /// not trigger a rebuild. Inside DoUpdateReport the same name refers to the local database
        /// commander, not this field.
        /// </summary>
        private bool oQuery;
        /// <summary>
        /// Zero means all firms; any other value limits the report to drivers whose ID_FIRMY
        /// matches.
        /// </summary>
        private long oIDFirmy;
        /// <summary>
        /// Loaded in DoUpdateReport only when oIDFirmy is non-zero.
        /// </summary>
        private bbFIRMA oFirma;

        /// <summary>
        /// Created once with the report and reused by every rebuild for progress and cancel.
        /// </summary>
        private TG_WAIT oWaitForm = new TG_WAIT();
        private bbDataIVRidic oDataD = new bbDataIVRidic();
        private milaBexReportParams oZobrazeniParams = new milaBexReportParams();

        /// <summary>
        /// Both interval bounds stay at MinValue until MakeReport copies them from the parameters;
        /// with equal bounds the day loop does not run.
        /// </summary>
        private DateTime oCasOD = DateTime.MinValue;
        private DateTime oCasDO = DateTime.MinValue;
        /// <summary>
        /// Reset to false at the start of every time slice, so the norm-change check runs on each
        /// slice rather than once per driver.
        /// </summary>
        private bool fNewDriver = false;

        // intervaly nocnich smen
        private AetrIntervals oNoci = new AetrIntervals();

        #endregion

        /// <summary>
        /// Leaves Template unset; MakeReport calls InitTemplate before building, so this instance
        /// is still usable for reports.
        /// </summary>
        public r402GALLAREXAllPD()
            : base()
        {
        }

        /// <summary>
        /// The language argument is not used here; the template is loaded immediately.
        /// </summary>
        public r402GALLAREXAllPD(bbLng lng)
            : base()
        {
            this.InitTemplate();
        }

        #region Template

        /// <summary>
        /// Called again on every MakeReport, so each build starts from a freshly loaded and
        /// localized template.
        /// </summary>
        private void InitTemplate()
        {
            // Template comes from an embedded resource identified by REPRIDIC.ReLibDOC.
            Template
                = bbReportItemDocument
                    .LoadFromResource(REPRIDIC.ReLibDOC);
            // Localization is keyed by this report's runtime type.
            Template.Localize(this.GetType(), null);
        }
        #endregion

        #region milaBexReport Override

        public override string ReportID
        {
            get { return REPLNG.R402_ReportID; }
        }

        public override string ReportName
        {
            get { return REPLNG.R402_PDCDiff; }
        }

        public override string ReportDescription
        {
            get { return REPLNG.R402_PDCDiff_Desc; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExtra(); }
        }

        public override string[] WorkGroups
        {
            get
            {
                // Returns a new array on each call.
                return new string[] {
					REPLNG.gWorkAll,
					REPLNG.gWorkSim
				};
            }
        }

        public override Image ReportIcon
        {
            get { return REPICO.pgWelmerio; }
        }

        /// <summary>
        /// These three parameter kinds supply exactly the fields MakeReport reads: Info, the
        /// CAS_OD/CAS_DO interval, and ID_FIRMY.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {
					 milaBexReportParams.ReportParamType.AppInfo,
					 milaBexReportParams.ReportParamType.Interval,
					 milaBexReportParams.ReportParamType.Firma
				 };
            }
        }

        /// <summary>
        /// The parameters must be copied into fields before UpdateReport, because DoUpdateReport
        /// reads only the fields.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.oZobrazInfo = reportparams.Info;
            this.oCasOD = reportparams.CAS_OD;
            this.oCasDO = reportparams.CAS_DO;
            this.oIDFirmy = reportparams.ID_FIRMY;
            this.InitTemplate();
            this.UpdateReport();
        }

        /// <summary>
        /// The finally block hides the wait form on every exit, including an exception, a cancel,
        /// or the early return when the firm is missing.
        /// </summary>
        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();
            }
            finally
            {
                oWaitForm.Hide();
            }
        }

        #endregion

        public void DoUpdateReport()
        {
            // Enables the cancel button so the STORNO check in the driver loop can stop the build.
            oWaitForm.StornoEnable();

            // Clears earlier output so a rebuild from ActiveItemClicked does not append to the
            // previous document.
            this.Pages.ClearDocument();

            // One commander serves the firm lookup and the driver load, and is disposed at the end
            // of the block.
            using (bbDBCommander oQuery = oZobrazInfo.Database.CreateCommander())
            {
                if (oIDFirmy != 0)
                {
                    oFirma = bbFIRMA.LoadByID(oQuery, this.oIDFirmy);
                    // An unknown firm id shows a message and ends the build with no blocks added,
                    // because the header has not been written yet.
                    if (oFirma == null)
                    {
                        MessageBox.Show(
                            REPLNG.NoFirm,
                            REPLNG.CaptionNoFirm,
                            MessageBoxButtons.OK);
                        return;
                    }
                }

                #region Report head

                // The SetValue calls that follow fill the header block: user name, report interval
                // and print time.
                this.AddBlock(REPRIDIC.DA_Header);

                rXXX.HeadService(this, oZobrazInfo, LicenseInfo.MULTILICENSE);

                this.SetValue(REPRIDIC.PA_USER, REPRIDIC.PA_TEXT, oZobrazInfo.Uzivatel.STR_UZIVATEL);

                Fmt.SetReportInterval(this, this.oCasOD, this.oCasDO);

                // The print time is stored in UTC.
                this.SetValue(REPRIDIC.PA_PRINT, REPRIDIC.PA_TEXT, DateTime.UtcNow);

                rXXX.FootServicePD(this);
                #endregion

                object[] aRidice;
                // Loads all drivers visible in the current context; the comparer then orders them
                // by the STR_RIDIC property.
                object[] Ridice = bbRIDIC.Load(oQuery, this.oZobrazInfo, false);
                aRidice = new bbPropertyComparer(REPRIDIC.STR_RIDIC, true).SortArray(Ridice);

                // One-based progress counter, incremented before each Log call.
                int nRidic = 0;

                // zjisteni pocet ridicu pro nase firmu
                List<bbRIDIC> oRidice = rXXX.DriverCountbyFirm(aRidice, this.oIDFirmy);

                #region Report body - jeden radek na den per ridic

                // Adds the detail header block once, before any driver rows.
                this.AddBlock(REPRIDIC.DA_RidicDetail);

                foreach (bbRIDIC oRidic in oRidice)
                {
                    // Repeats the firm filter on the list returned by DriverCountbyFirm, so a
                    // driver from another firm is skipped even if that list contains it.
                    if ((this.oIDFirmy == 0) ||
                        (this.oIDFirmy == oRidic.ID_FIRMY))
                    {
                        // Progress shows the driver name and position out of oRidice.Count.
                        oWaitForm.Log(oRidic.STR_RIDIC, 0, oRidice.Count, ++nRidic);

                        // Cancelling returns immediately, leaving the rows built so far in the
                        // document.
                        if (oWaitForm.STORNO) return;

                        // data ridice za cely interval
                        bbDataIVRidic oData = new bbDataIVRidic();
                        // Loads the driver's records, documents, vehicles and holidays for the
                        // whole interval once; every slice below reads from this object.
                        oData = rXXX.GetDriverDataIV(oZobrazInfo, this.oCasOD, this.oCasDO, oRidic.ID_RIDICI);

                        // cas marks the start of the current day and ccas the start of the current
                        // slice inside it; both begin at the report start.
                        DateTime cas = new DateTime();
                        cas = this.oCasOD;

                        // oStat and oNoc are declared once per driver and passed by ref to
                        // bbReport.GetDuty; this code does not reset them between slices.
                        double oStat = 0;
                        double celkemNormalni = 0, celkemNormalniP = 0, celkemNormalniV = 0;
                        double celkemNepritomnost = 0, celkemPrestavky = 0;
                        double celkemNoc = 0, celkemVikend = 0, celkemSobota = 0, celkemNedele = 0, celkemKlouzavy = 0;
                        double celkemSvatek = 0;
                        double celkemOdpocitatelneZasoby = 0;
                        double oAktivity, oPrest, oNamisto, oNormalni;
                        double oNoc = 0;
                        double oNormalniV = 0, oNormalniP = 0, oOdpocitatelneZasoby = 0, oPrestavky = 0;
                        double oVikend = 0, oSobota = 0, oNedele = 0, oSvatek = 0;
                        double oKlouzavy = 0, oNepritomnost = 0;
                        int celkemDnu = 0;
                        Color aColor = Color.Black;
                        Color bColor = Color.Black;

                        // Displayed-norm periods (D_NORM_P) over the interval; each slice looks up
                        // the period containing its start.
                        List<NormInterval> aInterval = rXXX.GetNormInterval(this.oCasOD, this.oCasDO, oData, RPARAM.D_NORM_P);

                        // Deducted-norm periods (D_NORM_V); they can change at different times
                        // from the displayed ones.
                        List<NormInterval> bInterval = rXXX.GetNormInterval(this.oCasOD, this.oCasDO, oData, RPARAM.D_NORM_V);

                        // Names of the last displayed and deducted norms written to an event row;
                        // empty means none shown. Both start empty, so the first slice with a norm
                        // always writes an event row.
                        string nExist = String.Empty;
                        string nExist2 = String.Empty;

                        DateTime ccas = cas;

                        // Outer loop: one pass per local calendar day until the report end.
                        while (cas < oCasDO)
                        {
                            DateTime day;

                            #region Day

                            // Example: a day starting at local 14:00 becomes the next local
                            // midnight, converted back to UTC, so the first day is only partial.
                            day = cas.ToLocalTime();
                            day = day.AddDays(1);
                            day = bbDateTime.StartOfTheDay(day);
                            day = day.ToUniversalTime();

                            // The boundary is passed through reportpomoci.Min with oCasDO, which
                            // bounds the last day by the report end.
                            day = reportpomoci.Min(oCasDO, day);

                            #endregion

                            // Inner loop: splits the day into slices that end at the day boundary
                            // or at the end of either norm period, whichever is earliest.
                            while (ccas < day)
                            {
                                #region Time

                                // Per-slice values are reset here, so the holiday and weekend
                                // columns only show what this slice sets.
                                oPrestavky = 0;
                                oAktivity = 0;
                                oPrest = 0;
                                oVikend = 0;
                                oSobota = 0;
                                oNedele = 0;
                                oSvatek = 0;
                                aColor = Color.Black;
                                bColor = Color.Black;
                                oKlouzavy = 0;
                                oNepritomnost = 0;
                                this.fNewDriver = false;

                                StringBuilder aStr = new StringBuilder();
                                List<string> aCars = new List<string>();
                                NormInterval aNormInterval = reportpomoci.FindInterval(ccas, aInterval);         // zobrazena norma
                                NormInterval bNormInterval = reportpomoci.FindInterval(ccas, bInterval);         // norma odecitana

                                // A null result means no norm applies for that code; both branches
                                // below handle that case.
                                AetrResult aAct = rXXX.GetActResult(aNormInterval.NormKod, RPARAM.D_NORM_P, oData);

                                AetrResult bAct = rXXX.GetActResult(bNormInterval.NormKod, RPARAM.D_NORM_V, oData);

                                if (!this.fNewDriver)
                                {
                                    #region este nebylo

                                    // zmena Normy
                                    if (((aAct != null) && (nExist != aAct.Norma.Name)) ||
                                        ((nExist != String.Empty) && (aAct == null)) ||
                                        ((bAct != null) && (nExist2 != bAct.Norma.Name)) ||
                                        ((nExist2 != String.Empty) && (bAct == null)))
                                    {
                                        this.AddBlock(REPRIDIC.DA_Events);

                                        // A slice starting exactly at local midnight shows only
                                        // the date; a slice starting inside the day shows the
                                        // fuller s_dmy format.
                                        if (ccas.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                                        {
                                            this.SetValue(REPRIDIC.PA_CAS, REPRIDIC.PA_TEXT, ccas.ToLocalTime().Date.ToShortDateString());
                                        }
                                        else
                                        {
                                            this.SetValue(REPRIDIC.PA_CAS, REPRIDIC.PA_TEXT, ccas.ToLocalTime().ToString(REPRIDIC.s_dmy));
                                        }

                                        if (aAct != null)
                                        {
                                            this.SetValue(REPRIDIC.PA_EVENT, REPRIDIC.PA_TEXT, REPLNG.strtydenvzoru + REPLNG.strprace + REPLNG.strSep + aAct.Norma.Description);
                                            nExist = aAct.Norma.Name;
                                        }
                                        else
                                        {
                                            this.SetValue(REPRIDIC.PA_EVENT, REPRIDIC.PA_TEXT, REPLNG.strtydenvzoru + REPLNG.strprace + REPLNG.strNENI);
                                            nExist = String.Empty;
                                        }

                                        if (bAct != null)
                                        {
                                            // When the deducted norm defines night shifts, only
                                            // the first night-shift interval's local start and end
                                            // times are shown.
                                            if (bAct.NocniSmeny.Items.Count > 0)
                                            {
                                                this.SetValue(REPRIDIC.PD_EVENT, REPRIDIC.PA_TEXT, REPLNG.strtydenvzoru + REPLNG.strpracdoba + REPLNG.strSep + bAct.Norma.Description + REPLNG.strod
                                                        + bAct.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(REPRIDIC.s_hms) + REPLNG.strdo
                                                         + bAct.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(REPRIDIC.s_hms) + REPLNG.strcloseZ);
                                            }
                                            else
                                            {
                                                this.SetValue(REPRIDIC.PD_EVENT, REPRIDIC.PA_TEXT, bAct.Norma.Description);
                                            }
                                            nExist2 = bAct.Norma.Name;
                                        }
                                        else
                                        {
                                            // Without a deducted norm the event shows a fixed text
                                            // in DimGray instead of a norm description.
                                            this.SetValue(REPRIDIC.PD_EVENT, REPRIDIC.PA_TEXT, REPLNG.strtydenvzoru + REPLNG.strpracdoba + REPLNG.strKontrolaElw + REPLNG.strLevel + REPLNG.strcloseZ);
                                            this.SetValue(REPRIDIC.PD_EVENT, REPRIDIC.PA_COLOR, Color.DimGray);
                                            nExist2 = String.Empty;
                                        }
                                    }

                                    #endregion

                                    this.fNewDriver = true;
                                }

                                #region doklady

                                DateTime Int;
                                // Slice end. Example: day boundary at midnight and displayed norm
                                // ending at 18:00 gives a slice up to 18:00, then a second slice
                                // from 18:00 to midnight, each with its own row.
                                Int = reportpomoci.Min(new DateTime[] { day, aNormInterval.CAS_DO, bNormInterval.CAS_DO });
                                // Cleared before each slice; every branch below assigns a new
                                // interval set for the slice.
                                oNoci.Clear();

                                // Document hours in the slice are summed by code: S_H2 into
                                // oNepritomnost and S_H into oKlouzavy.
                                oNepritomnost = oData.Doklady.Sum(C_KodyHodin.S_H2, ccas, Int);
                                oKlouzavy = oData.Doklady.Sum(C_KodyHodin.S_H, ccas, Int);

                                #endregion

                                #region norms

                                // A real displayed norm (not the DEF_VZOR default) supplies the
                                // per-code sums and breaks. Otherwise the sums come from the raw
                                // Aetr records, breaks are zero and the breaks column turns red.
                                if ((aAct != null)                                  // existujici norma
                                    && (aAct.Norma.Name != C_TypVzor.DEF_VZOR))
                                {
                                    oNormalniV = aAct.Items.Sum(ccas, Int, new string[] { C_KodyHodin.S_N }, REPLNG.sNormalni);
                                    oNormalniP = aAct.Items.Sum(ccas, Int, new string[] { C_KodyHodin.S_VP }, REPLNG.sNormalni);
                                    oOdpocitatelneZasoby = aAct.Items.Sum(ccas, Int, new string[] { C_KodyHodin.S_OZ }, REPLNG.sNormalni);
                                    oPrestavky = aAct.BePrestavky.SumBezDOD(ccas, Int);

                                    // A defined deducted norm supplies the night-shift intervals.
                                    // Without one, bbReport.GetNightIntervals is used, the normal time
                                    // is added into oNoc as well, and the night column is shown in
                                    // DimGray.
                                    if ((bAct != null)                           // existujici norma
                                    && (bAct.Norma.Name != C_TypVzor.DEF_VZOR_V))
                                    {
                                        oNoci = rXXX.GetNightInterval(ccas, Int, bAct.NocniSmeny.Items);
                                        // Here S_VP time comes from the deducted norm and S_OZ
                                        // time from the displayed norm, each limited to the night
                                        // intervals, before GetDuty updates oNoc.
                                        oAktivity = rXXX.GetIntervalsSum(bAct, ccas, Int, new string[] { C_KodyHodin.S_VP }, oNoci);
                                        oNamisto = rXXX.GetIntervalsSum(aAct, ccas, Int, new string[] { C_KodyHodin.S_OZ }, oNoci);
                                        // Breaks are taken from the displayed norm against the
                                        // same night intervals.
                                        oPrest = bbReport.GetBP(aAct, oNoci);
                                        bbReport.GetDuty(ref oNoc, oAktivity, oNamisto, oPrest);
                                    }
                                    else
                                    {
                                        #region

                                        oNoci = bbReport.GetNightIntervals(ccas, Int);
                                        // Unlike the deducted-norm branch, S_N time is also summed
                                        // and passed to the five-argument GetDuty.
                                        oNormalni = rXXX.GetIntervalsSum(aAct, ccas, Int, new string[] { C_KodyHodin.S_N }, oNoci);
                                        oAktivity = rXXX.GetIntervalsSum(aAct, ccas, Int, new string[] { C_KodyHodin.S_VP }, oNoci);
                                        oNamisto = rXXX.GetIntervalsSum(aAct, ccas, Int, new string[] { C_KodyHodin.S_OZ }, oNoci);
                                        oPrest = bbReport.GetBP(aAct, oNoci);
                                        bColor = Color.DimGray;
                                        bbReport.GetDuty(ref oNoc, oNormalni, oAktivity, oNamisto, oPrest);

                                        #endregion
                                    }
                                }
                                else
                                {
                                    #region nedef

                                    // Same three codes as the defined-norm branch, but summed from
                                    // the driver's raw Aetr records.
                                    oNormalniV = oData.Aetr.Items.Sum(ccas, Int, new string[] { C_KodyHodin.S_N }, REPLNG.sNormalni);
                                    oNormalniP = oData.Aetr.Items.Sum(ccas, Int, new string[] { C_KodyHodin.S_VP }, REPLNG.sNormalni);
                                    oOdpocitatelneZasoby = oData.Aetr.Items.Sum(ccas, Int, new string[] { C_KodyHodin.S_OZ }, REPLNG.sNormalni);
                                    aColor = Color.Red;
                                    oPrestavky = 0d;

                                    if ((bAct != null)                               // existujici norma
                                        && (bAct.Norma.Name != C_TypVzor.DEF_VZOR_V))
                                    {
                                        oNoci = rXXX.GetNightInterval(ccas, Int, bAct.NocniSmeny.Items);
                                        oAktivity = rXXX.GetIntervalsSum(bAct, ccas, Int, new string[] { C_KodyHodin.S_VP }, oNoci);
                                        // S_OZ night time comes from the raw data here, because no
                                        // usable displayed norm exists.
                                        oNamisto = rXXX.GetIntervalsSum(oData, ccas, Int, new string[] { C_KodyHodin.S_OZ }, oNoci);

                                        oPrest = 0;

                                        bbReport.GetDuty(ref oNoc, oAktivity, oNamisto, oPrest);
                                    }
                                    else
                                    {
                                        #region

                                        // DimGray on the night column marks values computed from
                                        // default night intervals, not from a deducted norm.
                                        bColor = Color.DimGray;
                                        oNoci = bbReport.GetNightIntervals(ccas, Int);
                                        oNormalni = rXXX.GetIntervalsSum(oData, ccas, Int, new string[] { C_KodyHodin.S_N }, oNoci);
                                        oAktivity = rXXX.GetIntervalsSum(oData, ccas, Int, new string[] { C_KodyHodin.S_VP }, oNoci);
                                        oNamisto = rXXX.GetIntervalsSum(oData, ccas, Int, new string[] { C_KodyHodin.S_OZ }, oNoci);

                                        oPrest = 0;

                                        bbReport.GetDuty(ref oNoc, oNormalni, oAktivity, oNamisto, oPrest);

                                        #endregion
                                    }

                                    #endregion
                                }

                                // oStat, the slice total, is derived from the three code sums plus
                                // breaks; the holiday and weekend columns below copy it.
                                bbReport.GetDuty(ref oStat, oNormalniV, oNormalniP, oOdpocitatelneZasoby, oPrestavky);
                                #endregion

                                // vytvoreni radky v prehledu
                                if ((oNormalniV + oNormalniP + oOdpocitatelneZasoby + oNepritomnost + oKlouzavy) > 0)
                                {
                                    celkemDnu++;
                                }
                                // A non-empty D_FIRST_LINE parameter for this report forces a row
                                // even for empty slices.
                                if ((oNormalniV + oNormalniP + oOdpocitatelneZasoby + oNepritomnost + oKlouzavy > 0) ||
                                    (REPParams.GetParam(ReportID + RPARAM.D_FIRST_LINE) != String.Empty))
                                {
                                    this.AddBlock(REPRIDIC.DA_Day);

                                    this.SetValue(REPRIDIC.PA_OSOBNICISLO, REPRIDIC.PA_TEXT, oRidic.OSOBNICISLO);
                                    this.SetValue(REPRIDIC.PA_RIDICNAME, REPRIDIC.PA_TEXT, oRidic.STR_RIDIC);

                                    // A vehicle is listed when its use overlaps the slice.
                                    // Example: vehicle 06:00–10:00 and slice 10:00–24:00 are
                                    // excluded, because 10:00 < 10:00 is false.
                                    foreach (AetrVehicle item in oData.Aetr.Vozidla)
                                    {
                                        if (((Int) > item.CAS_OD)
                                        && (ccas < item.CAS_DO))
                                        {
                                            // Duplicates of the same registration are dropped so
                                            // each vehicle appears once per row.
                                            if (!Exists(aCars, item.RZ))
                                                aCars.Add(item.RZ);
                                        }
                                    }

                                    if (aCars.Count > 0)
                                    {
                                        // Registrations are joined with REPLNG.strListData between
                                        // them and nothing before the first.
                                        foreach (string s in aCars)
                                        {
                                            if (aStr.Length > 0)
                                            {
                                                aStr.Append(REPLNG.strListData + s);
                                            }
                                            else
                                            {
                                                aStr.Append(s);
                                            }
                                        }
                                        this.SetValue(REPRIDIC.PA_CAR, REPRIDIC.PA_TEXT, aStr.ToString());
                                    }
                                    else
                                    {
                                        this.SetValue(REPRIDIC.PA_CAR, REPRIDIC.PA_TEXT, String.Empty);
                                    }

                                    // Weekday name and date are taken from the slice start in
                                    // local time.
                                    this.SetValue(REPRIDIC.P_DEN, REPRIDIC.PA_TEXT, Fmt.ShortDayName(ccas.ToLocalTime().DayOfWeek));

                                    if (ccas.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                                    {
                                        this.SetValue(REPRIDIC.PA_CAS, REPRIDIC.PA_TEXT, ccas.ToLocalTime().Date.ToShortDateString());
                                    }
                                    else
                                    {
                                        this.SetValue(REPRIDIC.PA_CAS, REPRIDIC.PA_TEXT, ccas.ToLocalTime().ToString(REPRIDIC.s_dmy));
                                    }

                                    // Holidays are marked orange italic and the slice total goes
                                    // into the holiday column.
                                    if (oData.Svatky.JeSvatek(ccas.ToLocalTime()))
                                    {
                                        oSvatek = oStat;

                                        this.SetValue(REPRIDIC.P_DEN, REPRIDIC.PA_COLOR, Color.Orange);
                                        this.SetValue(REPRIDIC.P_DEN, REPRIDIC.PA_FONTSTYLE, REPRIDIC.FS_ITALIC);

                                        this.SetValue(REPRIDIC.PA_CAS, REPRIDIC.PA_COLOR, Color.Orange);
                                        this.SetValue(REPRIDIC.PA_CAS, REPRIDIC.PA_FONTSTYLE, REPRIDIC.FS_ITALIC);
                                    }

                                    // Weekend styling comes after holiday styling, so a holiday on
                                    // a weekend ends up SkyBlue. Its total goes into both the
                                    // Saturday/Sunday column and the weekend column.
                                    if (ccas.ToLocalTime().DayOfWeek == DayOfWeek.Saturday || ccas.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                                    {
                                        if (ccas.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                                        {
                                            oSobota = oStat;
                                        }
                                        else
                                        {
                                            oNedele = oStat;
                                        }

                                        oVikend = oStat;
                                        this.SetValue(REPRIDIC.P_DEN, REPRIDIC.PA_FONTSTYLE, REPRIDIC.FS_ITALIC);
                                        this.SetValue(REPRIDIC.PA_CAS, REPRIDIC.PA_FONTSTYLE, REPRIDIC.FS_ITALIC);
                                        this.SetValue(REPRIDIC.P_DEN, REPRIDIC.PA_COLOR, Color.SkyBlue);
                                        this.SetValue(REPRIDIC.PA_CAS, REPRIDIC.PA_COLOR, Color.SkyBlue);
                                    }

                                    this.SetValue(REPRIDIC.PA_NORMALNIV, REPRIDIC.PA_TEXT, bbReport.GetDatUnitHodMin(oNormalniV));
                                    this.SetValue(REPRIDIC.PA_NORMALNIP, REPRIDIC.PA_TEXT, bbReport.GetDatUnitHodMin(oNormalniP));
                                    this.SetValue(REPRIDIC.PA_ODPOCITATELNEZASOBY, REPRIDIC.PA_TEXT, bbReport.GetDatUnitHodMin(oOdpocitatelneZasoby));

                                    this.SetValue(REPRIDIC.PA_PRESTAVKY, REPRIDIC.PA_TEXT, bbReport.GetDatUnitHodMin(oPrestavky));
                                    // Red here means the breaks value did not come from a defined
                                    // norm.
                                    this.SetValue(REPRIDIC.PA_PRESTAVKY, REPRIDIC.PA_COLOR, aColor);
                                    this.SetValue(REPRIDIC.PA_NEPRITOMNOST, REPRIDIC.PA_TEXT, bbReport.GetDatUnitHodMin(oNepritomnost));
                                    this.SetValue(REPRIDIC.PA_OSTATNI, REPRIDIC.PA_TEXT, bbReport.GetDatUnitHodMin(oKlouzavy));
                                    this.SetValue(REPRIDIC.PA_NOC, REPRIDIC.PA_TEXT, bbReport.GetDatUnitHodMin(oNoc));
                                    this.SetValue(REPRIDIC.PA_NOC, REPRIDIC.PA_COLOR, bColor);

                                    this.SetValue(REPRIDIC.PA_CELKEM, REPRIDIC.PA_TEXT, bbReport.GetDatUnitHodMin(oStat));

                                    // Totals only accumulate for slices that produced a row.
                                    celkemNormalniV += oNormalniV;
                                    celkemNormalniP += oNormalniP;
                                    celkemOdpocitatelneZasoby += oOdpocitatelneZasoby;
                                    celkemPrestavky += oPrestavky;
                                    celkemNoc += oNoc;
                                    celkemSvatek += oSvatek;
                                    celkemVikend += oVikend;
                                    celkemSobota += oSobota;
                                    celkemNedele += oNedele;
                                    celkemNepritomnost += oNepritomnost;
                                    celkemKlouzavy += oKlouzavy;
                                    celkemNormalni += oStat;
                                }

                                // Moves to the next slice; once Int reaches day, the inner loop
                                // ends.
                                ccas = Int;

                                #endregion
                            }

                            // After the inner loop ccas is at or past the day boundary, so the
                            // next day starts there.
                            cas = ccas;
                        }
                    }
                }
                #endregion
            }


            return;

        }

        /// <summary>
        /// Exitstuje pozadovany retezec v poli?
        /// </summary>
        public bool Exists(List<string> cars, string car)
        {
            // Linear search using string equality; it is case-sensitive and two nulls count as a
            // match.
            foreach (String item in cars)
            {
                if (item == car) return true;
            }
            return false;
        }

        /// <summary>
        /// Only the clock bitmap name is served; any other name returns null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == REPRIDIC.BMP_Hodiny)
            {
                return REPICO.hodiny;
            }
            return null;
        }

        /// <summary>
        /// Each recognised header item runs its rXXX handler; several names can be checked, but
        /// item.Name matches at most one.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.FirmFilter)
            {
                rXXX.XText(oZobrazInfo, item.Name);
            }
            if (item.Name == REPLNG.FirmFoot)
            {
                rXXX.XCheck(oZobrazInfo, item.Name);
            }
            if (item.Name == REPLNG.FirmParameters)
            {
                // Settings handler for four line options; it may set oQuery by ref to block the
                // rebuild below.
                rXXX.XSet(new string[] {
						REPLNG.ObLine,
						REPLNG.FirstLine,
						REPLNG.ObLinePrest,
						REPLNG.FirstLinePrest
				}, ref oQuery);
            }
            if (item.Name == REPLNG.FirmHelp)
            {
                rXXX.XHelp(REPLNG.Help_NormP, ref oQuery);
            }
            if (item.Name == REPLNG.FirmHelp1)
            {
                rXXX.XHelp(REPLNG.Help_NormV, ref oQuery);
            }
            
           // A rebuild reruns DoUpdateReport with the stored parameters. When a handler set
           // oQuery, the flag is cleared instead, so only that one click skips the rebuild.
           if (!oQuery)
            {
                this.UpdateReport();
            }
            else
            {
                oQuery = false;
            }
        }
    }
}
