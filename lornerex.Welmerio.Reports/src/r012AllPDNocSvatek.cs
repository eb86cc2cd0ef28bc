/*
 * Computes, per driver of one firm or of all firms over a chosen interval, hours falling into
 * night windows, public holidays and departures on Saturday or Sunday, and writes one row of
 * totals per driver. MakeReport stores the interval and firm, then UpdateReport runs
 * DoUpdateReport and always hides the wait window. DoUpdateReport walks each driver's interval by
 * local day and, inside a day, in steps cut at W and WS norm interval ends; each step sums
 * activities either from the W norm result or from the driver's raw records. The fields
 * ActIntervals and trips are reset per step.
 */
using lornerex.App;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports {
    public partial class r012AllPDNocSvatek:milaBexReport {
        /// <summary>
        /// Set by MakeReport; supplies the database, the user name and the services used while the
        /// document is built.
        /// </summary>
        private bbDBAppInfo info;
        /// <summary>
        /// Firm filter from the parameters; 0 keeps drivers of all firms, any other value keeps
        /// only that firm and must match a stored firm.
        /// </summary>
        private long ID_FIRMY;
        /// <summary>
        /// Loaded only to check that a non-zero firm id exists before anything is written.
        /// </summary>
        private bbFIRMA firma;
        /// <summary>
        /// Set through ref by rXXX.XSet or rXXX.XHelp; when it is true after a click,
        /// ActiveItemClicked skips the rebuild once and clears it.
        /// </summary>
        private bool XORR=false;

        /// <summary>
        /// Progress window shared by the whole build: DoUpdateReport enables cancelling, logs each
        /// driver and reads STORNO, and UpdateReport hides it.
        /// </summary>
        private TG_WAIT w = new TG_WAIT();

        /// <summary>
        /// Report interval bounds; the day loop compares them with day ends converted to universal
        /// time.
        /// </summary>
        private DateTime PD_OD = DateTime.Today;
        private DateTime PD_DO = DateTime.Today;

        /// <summary>
        /// Night windows of the current step; cleared at each step start and then assigned anew by
        /// whichever branch handles the step.
        /// </summary>
        private AetrIntervals ActIntervals = new AetrIntervals();
        /// <summary>
        /// Weekend departures of the current step, gathered from a norm result's days without
        /// duplicates and emptied at the end of every step.
        /// </summary>
        private List<AetrDay> trips = new List<AetrDay>();

        public r012AllPDNocSvatek() { }

        /// <summary>
        /// Loads only the template; interval, firm and data arrive through MakeReport.
        /// </summary>
        public r012AllPDNocSvatek(bbLng lng) :
            base() {

            MakeTemplate();
        }

        private void MakeTemplate() {         
            base.Template = bbReportItemDocument.LoadFromResource(Welmerio.Reports.Res.r012AllPDNocSvatek);
            base.Template.Localize(GetType());
        }

        public override string ReportID {
            get { return IO.r012ID(); }
        }

        public override string ReportName {
            get { return (string)REPLNG.r012AllPDNocSvatek; }
        }

        public override string ReportDescription {
            get { return IO.r012Description(); }
        }

        public override milaBexReportGroupInfo ReportGroup {
            get { return new grpDrivers(); }
        }

        public override string[] WorkGroups {
            get { return new string[] { IO.grpOperator(), IO.grpLeader() }; }
        }

        public override Image ReportIcon {
            get { return Welmerio.Reports.Res.person; }
        }

        /// <summary>
        /// MakeReport reads CAS_OD, CAS_DO and ID_FIRMY from these parameters besides the
        /// application info.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams {
            get {
                return new milaBexReportParams.ReportParamType[] { 
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Interval,
                    milaBexReportParams.ReportParamType.Firma
                };
            }
        }

        /// <summary>
        /// The finally block hides the wait window whether DoUpdateReport finishes, returns early
        /// for a missing firm, is cancelled or throws.
        /// </summary>
        public void UpdateReport() {
            try {
                DoUpdateReport();
            } finally {
               w.Hide();
            }
        }
        
        /// <summary>
        /// Interval and firm are copied into fields first because DoUpdateReport reads only the
        /// fields.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams) {
            info = reportparams.Info;

            PD_OD = reportparams.CAS_OD;
            PD_DO = reportparams.CAS_DO;
            ID_FIRMY=reportparams.ID_FIRMY;

            MakeTemplate();
            UpdateReport();
        }

        public void DoUpdateReport() {
            // Allows cancelling; the driver loop checks w.STORNO right after each progress log.
            w.StornoEnable();

            // Clearing happens before the firm check, so a missing firm leaves an empty document
            // behind the message.
            base.Pages.ClearDocument();

            using (lornerex.DBII.bbDBCommander cmd = info.Database.CreateCommander()) {
                // A firm filter of 0 skips the lookup; a non-zero id with no stored firm shows a
                // message and returns without adding any block.
                if (ID_FIRMY != 0) {
                    firma = bbFIRMA.LoadByID(cmd, ID_FIRMY);
                    if (firma == null) {
                        MessageBox.Show((string)REPLNG.NoFirm, (string)REPLNG.CaptionNoFirm, MessageBoxButtons.OK);
                        return;
                    }
                }

                base.AddBlock(IO.InitPage());

                rXXX.HeadService(this, info, LicenseInfo.MULTILICENSE);

                // The PERIOD field receives the current user's name, and the interval text is
                // written by Fmt.SetReportInterval.
                SetValue(IO.PERIOD(), IO.POPIS(), info.Uzivatel.STR_UZIVATEL);
                Fmt.SetReportInterval(this, PD_OD, PD_DO);

                // Writes the parameter keyed by ReportID plus IO.sb_ONLYFIRM_cb() into the
                // document; the same key later decides whether drivers with zero totals still get
                // a row.
                rXXX.SetValue(this, info, ReportID + IO.sb_ONLYFIRM_cb());

                base.SetValue(IO.VersioReport(), IO.POPIS(), rCalc.Version());
                rXXX.FootServicePD(this, info);

                #region PRO KAZDEHO RIDICE

                // All drivers are loaded, then sorted ascending by the IO.FIRMA_001_ODD() property
                // so rows come out in that order.
                object[] Oridici = bbRIDIC.Load(cmd, info, false);

                bbPropertyComparer comparer = new bbPropertyComparer(IO.FIRMA_001_ODD(), true);
                Oridici = comparer.SortArray(Oridici);

                int counter = 0;

                // The list from DriverCountbyFirm sets the total shown in the progress window;
                // each driver is still checked against ID_FIRMY before any work.
                List<bbRIDIC> count = rXXX.DriverCountbyFirm(Oridici, ID_FIRMY);
                foreach (bbRIDIC r in count) {
                    if (ID_FIRMY == 0 || ID_FIRMY == r.ID_FIRMY) {
                        // Logs the driver with its position out of count.Count; a cancel breaks
                        // the loop before this driver is computed, and the storno block is added
                        // after the loop.
                        w.Log(r.STR_RIDIC, 0, count.Count, ++counter);
                        if (w.STORNO) break;

                        bbDataIVRidic Rdat = new bbDataIVRidic();
                        // Driver data for the whole interval; every sum below reads from it
                        // directly or from the norm results built from it.
                        Rdat = rXXX.GetDriverDataIV(info, PD_OD, PD_DO, r.ID_RIDICI);

                        DateTime DenOd = PD_OD;
                        DateTime tmpRegEnd = PD_DO;

                        // Per-driver totals over the whole interval: the Svatek values for
                        // holidays, NK values and NK_DOJEZD for night time, and the Sobota and
                        // Nedele values for Saturday and Sunday departures. Declared inside the
                        // loop, they start at zero for each driver.
                        double SvatekJR = 0;
                        double SvatekJinR = 0;
                        double SvatekPRR = 0;
                        double Noc_JR, Noc_JinR;
                        double NK1_JR = 0;
                        double NK2_JinR = 0;
                        double NK3_AetrPRR = 0;
                        double AetrJR, AetrJinR;
                        double Sobota_Sum_KR = 0;
                        double Sobota_Sum_JN = 0;
                        double Sobota_Sum_PP = 0;
                        double NedeleJR, NedeleJinR;
                        double Nedele_Sum_KR = 0;
                        double Nedele_Sum_JN = 0;
                        double Nedele_Sum_PP = 0;
                        double NocLocal = 0;
                        double DenLocal = 0;
                        double SobotaLocal = 0;
                        double NedeleLocal = 0;
                        double Svatek = 0;
                        double NK_DOJEZD = 0;
                        double Sobota_Sum = 0;
                        double Nedele_Sum = 0;

                        // W and WS norm intervals covering the report interval; each step looks up
                        // the interval that contains its start.
                        List<NormInterval> NormIntervalsW = rXXX.GetNormInterval(PD_OD, PD_DO, Rdat, IO.SNAME_NORMA_W());//Norma W
                        List<NormInterval> NormIntervalsWS = rXXX.GetNormInterval(PD_OD, PD_DO, Rdat, IO.SNAME_NORMA_WS());//Norma WS

                        // tmpRegStart is the step cursor; it runs across day boundaries, and the
                        // outer loop moves DenOd to it once a day is done.
                        DateTime tmpRegStart = DenOd;
                        for (; DenOd < tmpRegEnd; DenOd = tmpRegStart) {
                            // Day end is the next local midnight expressed in universal time: a
                            // day cursor at 14:30 local on a Monday gives Tuesday 00:00 local, and
                            // on the last day PD_DO clips it.
                            DateTime DenKonec = bbDateTime.StartOfTheDay(DenOd.ToLocalTime().AddDays(1)).ToUniversalTime();
                            DenKonec = reportpomoci.Min(PD_DO, DenKonec);

                            // A day is cut into steps so that no step crosses the day end or the
                            // end of the W or WS interval found for its start.
                            while (tmpRegStart < DenKonec) { 
                                #region SETTREG
                                // All per-step sums start at zero each step, so a branch that
                                // leaves one unset adds nothing to the driver totals.
                                double AetrPRlocalKR = 0;
                                double AetrPRlocalJN = 0;
                                double AetrPRlocalPP = 0;
                                double AetrPRRlocal = 0;

                                double AetrDNlocalKR = 0;
                                double AetrDNlocalJN = 0;
                                double AetrDNlocalPP = 0;
                                double AetrDNlocalbePR = 0;

                                double AetrNDlocalKR = 0;
                                double AetrNDlocalJN = 0;
                                double AetrNDlocalPP = 0;
                                double AetrNDlocalbePR = 0;

                                // p1 to p3 hold the three activity type sums of the step and p4
                                // its break or rest time; together they feed the day duty through
                                // GetDuty.
                                double p1 = 0;
                                double p2 = 0;
                                double p3 = 0;
                                double p4 = 0;

                                double JRlocal = 0;
                                double JinRlocal = 0;

                                // The intervals found for the step start give the norm codes that
                                // GetActResult turns into the W and WS results; either result may
                                // be null.
                                NormInterval NormIntervalRowW = reportpomoci.FindInterval(tmpRegStart, NormIntervalsW);
                                NormInterval NormIntervalRowWS = reportpomoci.FindInterval(tmpRegStart, NormIntervalsWS);

                                AetrResult AKT_KratsiDelsi31 = rXXX.GetActResult(NormIntervalRowW.NormKod, IO.SNAME_NORMA_W(), Rdat);
                                AetrResult AKT_Del31 = rXXX.GetActResult(NormIntervalRowWS.NormKod, IO.SNAME_NORMA_WS(), Rdat);

                                // Step end is the earliest of day end, W interval end and WS
                                // interval end; a day ending at 24:00 with the W interval ending
                                // at 18:00 gives a step up to 18:00, and the next step starts
                                // there with the interval found for 18:00.
                                DateTime RegCoDatum = reportpomoci.Min(new DateTime[] { DenKonec, NormIntervalRowW.CAS_DO, NormIntervalRowWS.CAS_DO });
                            
                                // Clears the shared night windows before this step's branch fills
                                // them again.
                                ActIntervals.Clear();

                                #region NORMA WDAY
                                // The W branch applies when a W result exists and its norm name
                                // differs from IO.c39(); otherwise the step is computed in the
                                // branch that reads the driver's raw records.
                                if (AKT_KratsiDelsi31 != null &&
                                    AKT_KratsiDelsi31.Norma.Name != IO.c39()) {

                                    // The three activity types are summed over the step from the W
                                    // result, and p4 comes from its BePrestavky.SumBezDOD.
                                    p1 = AKT_KratsiDelsi31.Items.Sum(tmpRegStart, RegCoDatum, 
                                        new string[] { IO.SNAME_TYP_CINNOSTI_AJ() }, 
                                        IO.ZAM());

                                    p2 = AKT_KratsiDelsi31.Items.Sum(tmpRegStart, RegCoDatum, 
                                        new string[] { IO.SNAME_TYP_CINNOSTI_CB() }, 
                                        IO.ZAM());

                                    p3 = AKT_KratsiDelsi31.Items.Sum(tmpRegStart, RegCoDatum, 
                                        new string[] { IO.SNAME_TYP_CINNOSTI_D() }, 
                                        IO.ZAM());

                                    p4 = AKT_KratsiDelsi31.BePrestavky.SumBezDOD(tmpRegStart, RegCoDatum);

                                    // GetPra and GetSluzba amounts for the step are added to the
                                    // second and third activity sums, so they count as those
                                    // activity types.
                                    JRlocal = bbReport.GetPra(Rdat, tmpRegStart, RegCoDatum);
                                    JinRlocal = bbReport.GetSluzba(Rdat, tmpRegStart, RegCoDatum);

                                    p2 += JRlocal;
                                    p3 += JinRlocal;

                                    //ODJEZDY
                                    if (tmpRegStart.ToLocalTime().DayOfWeek == DayOfWeek.Saturday ||
                                        tmpRegStart.ToLocalTime().DayOfWeek == DayOfWeek.Sunday) {
                                        // Departures are taken only when the step starts on a
                                        // local Saturday or Sunday. A day qualifies when it starts
                                        // between the step start and the step end, and
                                        // a day already in trips is not added twice.
                                        foreach (AetrDay ad in AKT_KratsiDelsi31.Days) {
                                            if (ad.AetrStart >= tmpRegStart &&
                                                ad.AetrStart < RegCoDatum &&
                                                !trips.Exists(rXXX.ExistsAetrDay(ad))) {
                                                trips.Add(ad);
                                            }
                                        }
                                    }

                                    #region ODJEZDY
                                    // Each collected departure is summed from its AetrStart to its
                                    // AetrDODStart; the weekday of the step start, not of the
                                    // departure, picks the Saturday or Sunday block.
                                    if (trips.Count > 0) {
                                        foreach (AetrDay ad in trips) {
                                            #region SOBOTA
                                            if (tmpRegStart.ToLocalTime().DayOfWeek == DayOfWeek.Saturday) {
                                                AetrDNlocalKR = AKT_KratsiDelsi31.Items.Sum(ad.AetrStart,
                                                     ad.AetrDODStart,
                                                     new string[] { IO.SNAME_TYP_CINNOSTI_AJ() },
                                                     IO.ZAM());

                                                AetrDNlocalJN = AKT_KratsiDelsi31.Items.Sum(ad.AetrStart,
                                                    ad.AetrDODStart,
                                                    new string[] { IO.SNAME_TYP_CINNOSTI_CB() },
                                                    IO.ZAM());

                                                AetrDNlocalPP = AKT_KratsiDelsi31.Items.Sum(ad.AetrStart,
                                                    ad.AetrDODStart,
                                                    new string[] { IO.SNAME_TYP_CINNOSTI_D() },
                                                    IO.ZAM());

                                                AetrDNlocalbePR = AKT_KratsiDelsi31.BePrestavky.SumBezDOD(ad.AetrStart,
                                                    ad.AetrDODStart);

                                                // GetPra and GetSluzba amounts over the departure
                                                // span join the second and third sums before GetDuty
                                                // turns the four values into SobotaLocal.
                                                AetrJR = bbReport.GetPra(Rdat, new AetrIntervals(ad.AetrStart, ad.AetrDODStart));
                                                AetrJinR = bbReport.GetSluzba(Rdat, new AetrIntervals(ad.AetrStart, ad.AetrDODStart));
                                                AetrDNlocalJN += AetrJR;
                                                AetrDNlocalPP += AetrJinR;

                                                bbReport.GetDuty(ref SobotaLocal, 
                                                    AetrDNlocalKR, AetrDNlocalJN, AetrDNlocalPP,
                                                    AetrDNlocalbePR);

                                                Sobota_Sum += SobotaLocal;
                                            }
                                            #endregion
                                            #region NEDELE
                                            if (tmpRegStart.ToLocalTime().DayOfWeek == DayOfWeek.Sunday) {
                                                AetrNDlocalKR = AKT_KratsiDelsi31.Items.Sum(ad.AetrStart,
                                                    ad.AetrDODStart,
                                                    new string[] { IO.SNAME_TYP_CINNOSTI_AJ() },
                                                     IO.ZAM());

                                                AetrNDlocalJN = AKT_KratsiDelsi31.Items.Sum(ad.AetrStart,
                                                    ad.AetrDODStart,
                                                    new string[] { IO.SNAME_TYP_CINNOSTI_CB() },
                                                    IO.ZAM());

                                                AetrNDlocalPP = AKT_KratsiDelsi31.Items.Sum(ad.AetrStart,
                                                    ad.AetrDODStart,
                                                    new string[] { IO.SNAME_TYP_CINNOSTI_D() },
                                                    IO.ZAM());

                                                AetrNDlocalbePR = AKT_KratsiDelsi31.BePrestavky.SumBezDOD(ad.AetrStart,
                                                            ad.AetrDODStart);

                                                // Same combination as for Saturday, with the result
                                                // going through NedeleLocal into Nedele_Sum.
                                                NedeleJR = bbReport.GetPra(Rdat, new AetrIntervals(ad.AetrStart, ad.AetrDODStart));
                                                NedeleJinR = bbReport.GetSluzba(Rdat, new AetrIntervals(ad.AetrStart, ad.AetrDODStart));
                                                AetrNDlocalJN += NedeleJR;
                                                AetrNDlocalPP += NedeleJinR;

                                                bbReport.GetDuty(ref NedeleLocal, 
                                                    AetrNDlocalKR, AetrNDlocalJN, AetrNDlocalPP,
                                                    AetrNDlocalbePR);

                                                Nedele_Sum += NedeleLocal;
                                            }
                                            #endregion

                                            // Both weekday totals are added for each departure;
                                            // the other weekday's variables stay zero in this step
                                            // because they are reset at each step start, so only
                                            // the matching day's totals grow.
                                            Sobota_Sum_KR += AetrDNlocalKR;
                                            Sobota_Sum_JN += AetrDNlocalJN;
                                            Sobota_Sum_PP += AetrDNlocalPP;
                                            Nedele_Sum_KR += AetrNDlocalKR;
                                            Nedele_Sum_JN += AetrNDlocalJN;
                                            Nedele_Sum_PP += AetrNDlocalPP;
                                        }
                                    }
                                    #endregion

                                    // Night windows come from the WS result's night shifts when it
                                    // exists and its norm name is not IO.RODINA(). Otherwise
                                    // bbReport.GetNightIntervals builds them from the step bounds
                                    // alone.
                                    if (AKT_Del31 != null &&
                                        AKT_Del31.Norma.Name != IO.RODINA()) {
                                        //NOC
                                        ActIntervals = rXXX.GetNightInterval(tmpRegStart, RegCoDatum, AKT_Del31.NocniSmeny.Items);

                                        // Each activity type counts only where it overlaps the
                                        // night windows, and GetBP gives the break part inside
                                        // those windows.
                                        AetrPRlocalKR = rXXX.GetIntervalsSum(AKT_KratsiDelsi31, tmpRegStart, RegCoDatum,
                                            new string[] { IO.SNAME_TYP_CINNOSTI_AJ() },
                                            ActIntervals);
                                        AetrPRlocalJN = rXXX.GetIntervalsSum(AKT_KratsiDelsi31, tmpRegStart, RegCoDatum,
                                            new string[] { IO.SNAME_TYP_CINNOSTI_CB() },
                                            ActIntervals);
                                        AetrPRlocalPP = rXXX.GetIntervalsSum(AKT_KratsiDelsi31, tmpRegStart, RegCoDatum,
                                            new string[] { IO.SNAME_TYP_CINNOSTI_D() },
                                            ActIntervals);
                                        AetrPRRlocal = bbReport.GetBP(AKT_KratsiDelsi31, ActIntervals);

                                        // Night GetPra and GetSluzba amounts join the second and
                                        // third sums, then GetDuty turns the four values into
                                        // NocLocal.
                                        Noc_JR = bbReport.GetPra(Rdat, ActIntervals);
                                        Noc_JinR = bbReport.GetSluzba(Rdat, ActIntervals);
                                        AetrPRlocalJN += Noc_JR;
                                        AetrPRlocalPP += Noc_JinR;

                                        bbReport.GetDuty(ref NocLocal, AetrPRlocalKR, AetrPRlocalJN, AetrPRlocalPP, AetrPRRlocal);
                                    } else {
                                        ActIntervals = bbReport.GetNightIntervals(tmpRegStart, RegCoDatum);

                                        AetrPRlocalKR = rXXX.GetIntervalsSum(AKT_KratsiDelsi31, tmpRegStart, RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_AJ() }, ActIntervals);
                                        AetrPRlocalJN = rXXX.GetIntervalsSum(AKT_KratsiDelsi31, tmpRegStart, RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_CB() }, ActIntervals);
                                        AetrPRlocalPP = rXXX.GetIntervalsSum(AKT_KratsiDelsi31, tmpRegStart, RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_D() }, ActIntervals);
                                        // Break time inside the night windows is taken from the W
                                        // result here as well.
                                        AetrPRRlocal = bbReport.GetBP(AKT_KratsiDelsi31, ActIntervals);

                                        Noc_JR = bbReport.GetPra(Rdat, ActIntervals);
                                        Noc_JinR = bbReport.GetSluzba(Rdat, ActIntervals);
                                        AetrPRlocalJN += Noc_JR;
                                        AetrPRlocalPP += Noc_JinR;

                                        bbReport.GetDuty(ref NocLocal, AetrPRlocalKR, AetrPRlocalJN, AetrPRlocalPP, AetrPRRlocal);
                                    }
                                }
                                #endregion
                                #region WSday
                                else {
                                    // With no usable W result the step sums come from the driver's
                                    // raw records, and p4 stays 0 unless a WS result supplies rest
                                    // time below.
                                    p1 = Rdat.Aetr.Items.Sum(tmpRegStart, 
                                        RegCoDatum, 
                                        new string[] { IO.SNAME_TYP_CINNOSTI_AJ() }, 
                                        IO.ZAM());
                                    p2 = Rdat.Aetr.Items.Sum(tmpRegStart, 
                                        RegCoDatum, 
                                        new string[] { IO.SNAME_TYP_CINNOSTI_CB() }, 
                                        IO.ZAM());
                                    p3 = Rdat.Aetr.Items.Sum(tmpRegStart, 
                                        RegCoDatum, 
                                        new string[] { IO.SNAME_TYP_CINNOSTI_D() }, 
                                        IO.ZAM());
                                    p4 = 0;

                                    JRlocal = bbReport.GetPra(Rdat, tmpRegStart, RegCoDatum);
                                    JinRlocal = bbReport.GetSluzba(Rdat, tmpRegStart, RegCoDatum);

                                    p2 += JRlocal;
                                    p3 += JinRlocal;

                                    // The WS result must exist and have a norm name other than
                                    // IO.RODINA() for its departures, rest time and night shifts
                                    // to be used.
                                    if (AKT_Del31 != null &&
                                        AKT_Del31.Norma.Name != IO.RODINA()) {
                                        //ODJEZDY
                                        if (tmpRegStart.ToLocalTime().DayOfWeek == DayOfWeek.Saturday ||
                                            tmpRegStart.ToLocalTime().DayOfWeek == DayOfWeek.Sunday) {
                                            // Departures here come from the WS result's days, with
                                            // the same start window and duplicate check as in the
                                            // W branch.
                                            foreach (AetrDay ad in AKT_Del31.Days) {
                                                if (ad.AetrStart >= tmpRegStart &&
                                                    ad.AetrStart < RegCoDatum &&
                                                    !trips.Exists(rXXX.ExistsAetrDay(ad))) {
                                                    trips.Add(ad);
                                                }
                                            }
                                        }

                                        #region ODJEZDY
                                        if (trips.Count > 0) {
                                            foreach (AetrDay ad in trips) {
                                                #region SOBOTA
                                                if (tmpRegStart.ToLocalTime().DayOfWeek == DayOfWeek.Saturday) {
                                                    // In this branch the activity sums run to each
                                                    // departure's AetrEnd, and the break value passed to
                                                    // GetDuty keeps its step start value of zero.
                                                    AetrDNlocalKR = Rdat.Aetr.Items.Sum(ad.AetrStart,
                                                            ad.AetrEnd,
                                                            new string[] { IO.SNAME_TYP_CINNOSTI_AJ() },
                                                            IO.ZAM());
                                                    AetrDNlocalJN = Rdat.Aetr.Items.Sum(ad.AetrStart,
                                                        ad.AetrEnd,
                                                        new string[] { IO.SNAME_TYP_CINNOSTI_CB() },
                                                        IO.ZAM());
                                                    AetrDNlocalPP = Rdat.Aetr.Items.Sum(ad.AetrStart,
                                                        ad.AetrEnd,
                                                        new string[] { IO.SNAME_TYP_CINNOSTI_D() },
                                                        IO.ZAM());

                                                    // GetPra and GetSluzba amounts are measured from
                                                    // AetrStart to AetrDODStart and added to the second
                                                    // and third sums.
                                                    AetrJR = bbReport.GetPra(Rdat, new AetrIntervals(ad.AetrStart, ad.AetrDODStart));
                                                    AetrJinR = bbReport.GetSluzba(Rdat, new AetrIntervals(ad.AetrStart, ad.AetrDODStart));
                                                    AetrDNlocalJN += AetrJR;
                                                    AetrDNlocalPP += AetrJinR;

                                                    bbReport.GetDuty(ref SobotaLocal, 
                                                        AetrDNlocalKR, AetrDNlocalJN, AetrDNlocalPP,
                                                        AetrDNlocalbePR);

                                                    Sobota_Sum += SobotaLocal;
                                                }
                                                #endregion
                                                #region NEDELE
                                                if (tmpRegStart.ToLocalTime().DayOfWeek == DayOfWeek.Sunday) {
                                                    AetrNDlocalKR = Rdat.Aetr.Items.Sum(ad.AetrStart,
                                                            ad.AetrEnd,
                                                            new string[] { IO.SNAME_TYP_CINNOSTI_AJ() },
                                                            IO.ZAM());
                                                    AetrNDlocalJN = Rdat.Aetr.Items.Sum(ad.AetrStart,
                                                        ad.AetrEnd,
                                                        new string[] { IO.SNAME_TYP_CINNOSTI_CB() },
                                                        IO.ZAM());
                                                    AetrNDlocalPP = Rdat.Aetr.Items.Sum(ad.AetrStart,
                                                        ad.AetrEnd,
                                                        new string[] { IO.SNAME_TYP_CINNOSTI_D() },
                                                        IO.ZAM());

                                                    // Sunday departures follow the same pattern, ending
                                                    // in NedeleLocal and Nedele_Sum.
                                                    NedeleJR = bbReport.GetPra(Rdat, new AetrIntervals(ad.AetrStart, ad.AetrDODStart));
                                                    NedeleJinR = bbReport.GetSluzba(Rdat, new AetrIntervals(ad.AetrStart, ad.AetrDODStart));
                                                    AetrNDlocalJN += NedeleJR;
                                                    AetrNDlocalPP += NedeleJinR;

                                                    bbReport.GetDuty(ref NedeleLocal, 
                                                        AetrNDlocalKR, AetrNDlocalJN, AetrNDlocalPP,
                                                        AetrNDlocalbePR);

                                                    Nedele_Sum += NedeleLocal;
                                                }
                                                #endregion

                                                Sobota_Sum_KR += AetrDNlocalKR;
                                                Sobota_Sum_JN += AetrDNlocalJN;
                                                Sobota_Sum_PP += AetrDNlocalPP;
                                                Nedele_Sum_KR += AetrNDlocalKR;
                                                Nedele_Sum_JN += AetrNDlocalJN;
                                                Nedele_Sum_PP += AetrNDlocalPP;
                                            }
                                        }
                                        #endregion

                                        // Rest time of the step, summed from the WS result with
                                        // SumLocal, becomes p4 for the day duty.
                                        p4 = AKT_Del31.Items.SumLocal(tmpRegStart, 
                                            RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_ODPOCINEK() }, 
                                            IO.ZAM());

                                        //NOC
                                        ActIntervals = rXXX.GetNightInterval(tmpRegStart, RegCoDatum, AKT_Del31.NocniSmeny.Items);

                                        // Night sums read the driver's raw records, limited to the
                                        // night windows built from the WS night shifts.
                                        AetrPRlocalKR = rXXX.GetIntervalsSum(Rdat, tmpRegStart, RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_AJ() }, ActIntervals);

                                        AetrPRlocalJN = rXXX.GetIntervalsSum(Rdat, tmpRegStart, RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_CB() }, 
                                            ActIntervals);

                                        AetrPRlocalPP = rXXX.GetIntervalsSum(Rdat, tmpRegStart, RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_D() }, 
                                            ActIntervals);

                                        // No break part is taken from raw records, so the night
                                        // duty gets zero for breaks.
                                        AetrPRRlocal = 0;

                                        Noc_JR = bbReport.GetPra(Rdat, ActIntervals);
                                        Noc_JinR = bbReport.GetSluzba(Rdat, ActIntervals);
                                        AetrPRlocalJN += Noc_JR;
                                        AetrPRlocalPP += Noc_JinR;

                                        bbReport.GetDuty(ref NocLocal, 
                                            AetrPRlocalKR, AetrPRlocalJN, AetrPRlocalPP, AetrPRRlocal);
                                    } else {
                                        // Without a usable WS result the night windows are built
                                        // from the step bounds alone, as in the W branch.
                                        ActIntervals = bbReport.GetNightIntervals(tmpRegStart, RegCoDatum);

                                        AetrPRlocalKR = rXXX.GetIntervalsSum(Rdat, tmpRegStart, RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_AJ() }, ActIntervals);

                                        AetrPRlocalJN = rXXX.GetIntervalsSum(Rdat, tmpRegStart, RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_CB() }, 
                                            ActIntervals);

                                        AetrPRlocalPP = rXXX.GetIntervalsSum(Rdat, tmpRegStart, RegCoDatum, 
                                            new string[] { IO.SNAME_TYP_CINNOSTI_D() }, 
                                            ActIntervals);

                                        // Breaks again count as zero in the night duty of this
                                        // branch.
                                        AetrPRRlocal = 0;

                                        Noc_JR = bbReport.GetPra(Rdat, ActIntervals);
                                        Noc_JinR = bbReport.GetSluzba(Rdat, ActIntervals);
                                        AetrPRlocalJN += Noc_JR;
                                        AetrPRlocalPP += Noc_JinR;

                                        bbReport.GetDuty(ref NocLocal, 
                                            AetrPRlocalKR, AetrPRlocalJN, AetrPRlocalPP, AetrPRRlocal);
                                    }
                                }
                                #endregion

                                #region CAS
                                // GetDuty combines the step's four sums into DenLocal, which
                                // reaches the totals only when the step lies on a holiday.
                                bbReport.GetDuty(ref DenLocal, p1, p2, p3, p4);

                                // Steps never cross local midnight, so testing the local date of
                                // the step start classifies the whole step.
                                if (Rdat.Svatky.JeSvatek(tmpRegStart.ToLocalTime())) {
                                    SvatekJR += p1;
                                    SvatekJinR += p2;
                                    SvatekPRR += p3;

                                    Svatek += DenLocal;
                                }

                                // Night totals grow on every step, holiday or not.
                                NK1_JR += AetrPRlocalKR;
                                NK2_JinR += AetrPRlocalJN;
                                NK3_AetrPRR += AetrPRlocalPP;
                                NK_DOJEZD += NocLocal;

                                // Moving the cursor to the step end ends the inner loop once it
                                // reaches the day end.
                                tmpRegStart = RegCoDatum;
                                #endregion
                                #region CLEAR
                                // Emptying trips here keeps one step's departures from being
                                // counted again in the next step or for the next driver.
                                trips.Clear();
                                #endregion
                                #endregion
                            }
                        }

                        // A driver gets a row when any night, holiday, Saturday or Sunday total is
                        // positive, or whenever the parameter keyed by ReportID plus
                        // IO.sb_ONLYFIRM_cb() is empty.
                        if (NK_DOJEZD > 0 || Svatek > 0 || Sobota_Sum > 0 || Nedele_Sum > 0 ||
                            REPParams.GetParam(ReportID + IO.sb_ONLYFIRM_cb()) == string.Empty) {
                            base.AddBlock(IO.RidicItem());
                            // Each total is written through GetSumUnitHodMin in four blocks:
                            // night, holiday, Saturday and Sunday.
                            base.SetValue(IO.OSOBNICISLO(), IO.POPIS(), r.OSOBNICISLO);
                            base.SetValue(IO.STR_RIDIC(), IO.POPIS(), r.STR_RIDIC);

                            //BLOK noční čas
                            base.SetValue(IO.SBL_NOC_JR(), IO.POPIS(), bbReport.GetSumUnitHodMin(NK1_JR));
                            base.SetValue(IO.SBL_NOC_JinR(), IO.POPIS(), bbReport.GetSumUnitHodMin(NK2_JinR));
                            base.SetValue(IO.SBL_NOC_REGNOCE(), IO.POPIS(), bbReport.GetSumUnitHodMin(NK3_AetrPRR));
                            base.SetValue(IO.SBL_NOC_SUM(), IO.POPIS(), bbReport.GetSumUnitHodMin(NK_DOJEZD));

                            //BLOK svátek
                            base.SetValue(IO.SBL_AETRJR(), IO.POPIS(), bbReport.GetSumUnitHodMin(SvatekJR));
                            base.SetValue(IO.SBL_AETRJinR(), IO.POPIS(), bbReport.GetSumUnitHodMin(SvatekJinR));
                            base.SetValue(IO.SBL_AETRUPR(), IO.POPIS(), bbReport.GetSumUnitHodMin(SvatekPRR));
                            base.SetValue(IO.SBL_AETRSUMSVAT(), IO.POPIS(), bbReport.GetSumUnitHodMin(Svatek));

                            //BLOK sobota
                            base.SetValue(IO.SBL_SOBOTA_SUM_KR(), IO.POPIS(), bbReport.GetSumUnitHodMin(Sobota_Sum_KR));
                            base.SetValue(IO.SBL_SOBOTA_SUM_JN(), IO.POPIS(), bbReport.GetSumUnitHodMin(Sobota_Sum_JN));
                            base.SetValue(IO.SBL_SOBOTA_SUM_PP(), IO.POPIS(), bbReport.GetSumUnitHodMin(Sobota_Sum_PP));
                            base.SetValue(IO.SBL_SOBOTA_SUM(), IO.POPIS(), bbReport.GetSumUnitHodMin(Sobota_Sum));

                            //BLOK neděle
                            base.SetValue(IO.SBL_NEDELE_SUM_KR(), IO.POPIS(), bbReport.GetSumUnitHodMin(Nedele_Sum_KR));
                            base.SetValue(IO.SBL_NEDELE_SUM_JN(), IO.POPIS(), bbReport.GetSumUnitHodMin(Nedele_Sum_JN));
                            base.SetValue(IO.SBL_NEDELE_SUM_PP(), IO.POPIS(), bbReport.GetSumUnitHodMin(Nedele_Sum_PP));
                            base.SetValue(IO.SBL_NEDELE_SUM(), IO.POPIS(), bbReport.GetSumUnitHodMin(Nedele_Sum));
                        }
                    }
                }
                #endregion

                #region STORNO            
                // A cancelled run keeps the rows already written and ends with the storno block.
                if (w.STORNO) base.AddBlock(IO.sbStorno());
                #endregion
            }
        }

        /// <summary>
        /// Supplies only the one named picture resource; any other name gets null.
        /// </summary>
        public override Image GetImage(string name) {
            if (name == IO.SNAME_PICTURE_WELMERIO()) return Welmerio.Reports.Res.WELMERIO_RYBA_HVEZDY;
            return null;
        }

        #region PARAM
        /// <summary>
        /// Text and checkbox clicks are handled by rXXX helpers and then rebuild the report. XSet
        /// and XHelp may set XORR through ref, and then the rebuild is skipped once and the flag
        /// cleared; any unmatched click also rebuilds.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams) {
            if (item.Name == IO.SNAME_PIC_XTEXTREP()) rXXX.XText(info, item.Name);
            if (item.Name == ReportID + IO.sb_ONLYFIRM_cb()) rXXX.XCheck(info, item.Name);

            // The parameter click passes a fixed set of four IO codes to rXXX.XSet.
            if (item.Name == IO.sbPARAM()) rXXX.XSet(new string[] { IO.c0(), IO.c59(), IO.c60(), IO.c77() }, ref XORR);
            if (item.Name == IO.TISK_LETTER_KM()) rXXX.XHelp(IO.c63(), ref XORR);
            if (item.Name == IO.TISK_LETTER_M()) rXXX.XHelp(IO.c76(), ref XORR);

            if (!XORR) UpdateReport(); else XORR = false;
        }
        #endregion

    }
}
