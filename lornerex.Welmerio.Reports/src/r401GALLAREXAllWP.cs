/*
 * Builds a per-driver report over a date interval, optionally limited to one firm, from each
 * driver's AETR data. For each day found inside the day-norm intervals, it cuts the span from
 * AetrStart to AetrDODStart into segments at the ends of the day-norm and night-norm intervals. It
 * sums several activity categories for each segment and writes one row whenever the segment has
 * activity. MakeReport copies the parameters into fields and reloads the template, then
 * UpdateReport runs DoUpdateReport and always hides the wait window afterwards. ActiveItemClicked
 * handles clicks on interactive items and re-runs the report unless a helper sets ADDCH.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Libs.Utils;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Fmt = lornerex.Welmerio.Reports.Fmt;
using lornerex.Welmerio.Data;
using lornerex.Libs.License;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Fields carry the parameters from MakeReport to DoUpdateReport and to click handling, so
    /// MakeReport must run before UpdateReport or ActiveItemClicked.
    /// </summary>
    public class r401GALLAREXAllWP : milaBexReport
    {
        /// <summary>
        /// Set only in MakeReport; DoUpdateReport and the click helpers dereference it without a
        /// null check.
        /// </summary>
        private bbDBAppInfo INFO;
        #region class-members

        /// <summary>
        /// Progress window. DoUpdateReport calls StornoEnable, logs each driver, and polls STORNO
        /// to stop early; UpdateReport hides it in a finally block.
        /// </summary>
        private TG_WAIT REP_WAIT = new TG_WAIT();
        /// <summary>
        /// Passed by ref to the rXXX helpers in ActiveItemClicked; when one leaves it true, the
        /// next refresh is skipped once and the flag is reset.
        /// </summary>
        private bool  ADDCH;
        /// <summary>
        /// Both dates default to today and are overwritten by MakeReport from the interval
        /// parameter.
        /// </summary>
        private DateTime DATE_FROM = DateTime.Today;
        private DateTime DATE_TO = DateTime.Today;
        private bbDataIVRidic DATA = new bbDataIVRidic();
        /// <summary>
        /// Reused for each driver: cleared, filled with distinct AETR days, then sorted by
        /// AetrStart before the segments are built.
        /// </summary>
        private List<AetrDay> CAS_OD = new List<AetrDay>();
        /// <summary>
        /// Night intervals for the current segment; cleared and reassigned inside every segment
        /// pass.
        /// </summary>
        private AetrIntervals NOCNI = new AetrIntervals();
        private string STROK = string.Empty;
        /// <summary>
        /// Zero means all firms; any other value limits the drivers to that firm and requires the
        /// firm to load.
        /// </summary>
        private long ID_FIRMA;
        private bbFIRMA FIRMA;
        /// <summary>
        /// Reset to false at the start of every segment and set to true after the norm header
        /// check, so that check runs once per segment.
        /// </summary>
        private bool SDND;
        #endregion

        #region report-class
        /// <summary>
        /// Leaves Template unset; MakeReport creates it before any output is produced.
        /// </summary>
        public r401GALLAREXAllWP()
        {
          
        }

        /// <summary>
        /// Loads the template at once, so the instance can show its layout before MakeReport runs.
        /// </summary>
        public r401GALLAREXAllWP(bbLng lng)
        {
            CreateTemplate();
        }

        /// <summary>
        /// Loads the document from an embedded resource and localizes it against the runtime type.
        /// Running it again in MakeReport gives each run a fresh template.
        /// </summary>
        private void CreateTemplate()
        {
            bbReportItemDocument document = bbReportItemDocument.LoadFromResource(r401GALLAREXAll_Tags.bi523067());
            Template = document;
            Template.Localize(GetType());
        }

        #endregion

        #region impl

        /// <summary>
        /// Static metadata used to list and group the report; it does not depend on the parameters.
        /// </summary>
        public override string ReportID { get { return REPS.RewR401GALLAREXAllWP; } }
        public override string ReportName { get { return REPS.NaRewR401GALLAREXAllWP; } }
        public override string ReportDescription { get { return REPS.NoRewR401GALLAREXAllWP; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExtra(); } }
        public override string[] WorkGroups { get { return new string[] { GRPS.WorkDC, GRPS.USRGRPSPD }; } }
        public override Image ReportIcon { get { return Properties.Resources.GenReport; } }
        /// <summary>
        /// These are the three parameter kinds MakeReport reads: Info, the CAS_OD/CAS_DO interval
        /// and ID_FIRMY.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Firma }; } }
        #endregion

        /// <summary>
        /// The finally block hides the wait window on every exit, including an early return for a
        /// missing firm, a cancel, or an exception.
        /// </summary>
        public void UpdateReport()
        {
            try
            {
                DoUpdateReport();
            }
            finally
            {
                REP_WAIT.Hide();
            }
        }

        /// <summary>
        /// The fields must be assigned before CreateTemplate and UpdateReport, because
        /// DoUpdateReport reads them all.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            INFO = reportparams.Info;
            DATE_FROM = reportparams.CAS_OD;
            DATE_TO = reportparams.CAS_DO;
            ID_FIRMA = reportparams.ID_FIRMY;

            CreateTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Rows go through AddBlock/SetValue pairs: AddBlock appends a template block, and the
        /// SetValue calls that follow fill named items of the most recently added block.
        /// </summary>
        public void DoUpdateReport()
        {
            REP_WAIT.StornoEnable();
            // Clears earlier output so that re-running from a click replaces the pages instead of
            // appending to them.
            Pages.ClearDocument();

            // The commander is disposed at the end of the block, after all drivers have been
            // processed.
            using (bbDBCommander cmder = INFO.Database.CreateCommander())
            {
                // With a firm filter, a firm that fails to load shows a message and ends the run
                // with empty pages.
                if (ID_FIRMA != 0)
                {
                    FIRMA = bbFIRMA.LoadByID(cmder, ID_FIRMA);

                    if (FIRMA == null)
                    {
                        MessageBox.Show(REPLNG.NoFirm, REPLNG.CaptionNoFirm); return;
                    }
                }

                // Header section: the block, the shared header service, the user name, the
                // interval and the footer service, in that order.
                AddBlock(r401GALLAREXAll_Tags.rw772148());

                rXXX.HeadService(this, INFO, LicenseInfo.MULTILICENSE);

                SetValue(r401GALLAREXAll_Tags.rw139298(), r401GALLAREXAll_Tags.rw477867(), INFO.Uzivatel.STR_UZIVATEL);

                Fmt.SetReportInterval(this,DATE_FROM,DATE_TO);

                rXXX.FootServicePD(this);

                // Drivers are loaded and sorted with a property comparer, so the rows follow a
                // fixed driver order.
                object [] carr = bbRIDIC.Load(cmder, INFO, false);
                carr = new bbPropertyComparer(r401GALLAREXAll_Tags.rw608629(),true).SortArray(carr);
            
                int POCET = 0;

                // The list's Count is the progress total, so it should match the drivers that pass
                // the filter below.
                List<bbRIDIC>  RIDICI = rXXX.DriverCountbyFirm(carr,ID_FIRMA);

                // The column header block is added once for the whole report, before any driver
                // rows.
                AddBlock(r401GALLAREXAll_Tags.rw169148());
           
                foreach(bbRIDIC R in RIDICI)
                {
                    // Repeats the firm filter; with ID_FIRMA 0 every driver passes.
                    if(ID_FIRMA == 0 || ID_FIRMA == R.ID_FIRMY)
                    {
                        // POCET is incremented before logging, so the first driver is reported as
                        // 1 of Count; a cancel returns at once with the rows already written.
                        REP_WAIT.Log(R.STR_RIDIC,0,RIDICI.Count,++POCET);
                        if(REP_WAIT.STORNO) return;

                        CAS_OD.Clear();

                        bbDataIVRidic  DATA = new bbDataIVRidic();
                        // Driver data for the whole report interval; every sum and lookup below
                        // reads from it.
                        DATA = rXXX.GetDriverDataIV(INFO, DATE_FROM, DATE_TO, R.ID_RIDICI);

                        // These per-driver totals are declared inside the loop, so they start at
                        // zero for each driver.
                        double PD_CD = 0;
                        double DAT_CD = 0;
                        double POS_CD = 0;
                        double DEN_CD = 0;
                        double NOCNI_CD = 0;
                        double BP_CD = 0;
                        double DAT_DEN  = 0;
                        double DAT_NOC  = 0;
                        double SUMA_PD = 0;
                        double SOB_CD = 0;
                        double SVA_CD = 0;
                        double PA_CD = 0;
                        double PO_CD = 0;

                        double AD_PD_SOB = 0;
                        double AD_PD_SOSC = 0;
                        double AD_PD_SVA = 0;
                        double AD_PD_PA = 0;
                        double AD_PD_PO = 0;
                        double AD_PD_PD = 0;

                        double PD_BP = 0, PD_SC = 0, PD_SN = 0, DAT_SN = 0;
                        Color BP = Color.Black;
                        Color SNB = Color.Black;

                        DateTime FR = DATE_FROM;
                        DateTime TO = DATE_TO;
                        
                        // The effective range comes from rXXX helpers that combine the report
                        // interval with the driver's data; the day selection uses it as a
                        // half-open range [DAT_FR, DAT_TO).
                        DateTime DAT_FR = rXXX.GetTimeFrom(FR,TO,DATA);
                        DateTime DAT_TO = rXXX.GetTimeTo(FR,TO,DATA);

                        // Day-norm and night-norm intervals over the effective range; every
                        // segment start must fall inside one interval of each list, because the
                        // results are dereferenced without a null check.
                        List<NormInterval> NORMY_DEN = rXXX.GetNormInterval(DAT_FR,DAT_TO,DATA,REPS.NormDen);
                        List<NormInterval> NORMY_RAN = rXXX.GetNormInterval(DAT_FR,DAT_TO,DATA,REPS.NormoRan);

                        // Names of the norms last printed in a header; a header block is added
                        // only when one of them changes.
                        string CN_DEN = string.Empty;
                        string CN_RAN = string.Empty;

                        // Collects days from every day-norm result, but only those whose start
                        // lies in [DAT_FR, DAT_TO) and that are not already listed, so overlapping
                        // intervals do not duplicate rows.
                        foreach(NormInterval N in NORMY_DEN)
                        {
                            AetrResult D = rXXX.GetActResult(N.NormKod,REPS.NormDen,DATA);
                            if(D != null)
                                foreach(AetrDay day in D.Days)
                                    if(day.AetrStart >= DAT_FR && day.AetrStart < DAT_TO && !CAS_OD.Exists(rXXX.ExistsAetrDay(day)))
                                        CAS_OD.Add(day);
                        }

                        // A driver with no days gets no rows and adds nothing to the totals.
                        if(CAS_OD.Count == 0)
                            continue;

                        CAS_OD.Sort(delegate(AetrDay c,AetrDay d){return c.AetrStart.CompareTo(d.AetrStart);});

                        // Each day yields segments from AetrStart to AetrDODStart; DEND_KONEC
                        // becomes the next segment start. For example, with a start of 06:00, an
                        // AetrDODStart of 18:00, a day norm ending 10:00 and a night norm ending
                        // 22:00, the segments are 06:00–10:00 and 10:00–18:00.
                        foreach(AetrDay day in CAS_OD)
                        {
                            DateTime DEND_KONEC = day.AetrDODStart;

                            for(DateTime time = day.AetrStart;time < day.AetrDODStart; time = DEND_KONEC)
                            {
                                // Per-segment values are reset so holiday, weekend and break
                                // values from the previous segment do not carry over.
                                BP_CD = 0;
                                DAT_NOC = 0;
                                PD_BP = 0;
                                AD_PD_PA = 0;
                                AD_PD_PO = 0;
                                AD_PD_SVA = 0;
                                AD_PD_SOB = 0;
                                BP = Color.Black;
                                SNB = Color.Black;
                                SDND = false;

                                StringBuilder CZ = new StringBuilder();
                                List<string> RB = new List<string>();

                                // Finds the day-norm and night-norm intervals that contain the
                                // segment start.
                                NormInterval DEN = reportpomoci.FindInterval(time, NORMY_DEN);
                                NormInterval NOC = reportpomoci.FindInterval(time, NORMY_RAN);

                                AetrResult RESULT1 = rXXX.GetActResult(DEN.NormKod,REPS.NormDen,DATA);
                                AetrResult RESULT2 = rXXX.GetActResult(NOC.NormKod,REPS.NormoRan,DATA);

                                if(!SDND)
                                {
                                    // A header is added when a norm result has a name other than
                                    // the one last printed, or is null after a name was printed.
                                    // On the first segment both names are empty, so a header
                                    // appears if either result exists.
                                    if(((RESULT1 != null && CN_DEN != RESULT1.Norma.Name) || (CN_DEN != string.Empty && RESULT1 == null)) || ((RESULT2 != null && CN_RAN != RESULT2.Norma.Name || CN_RAN != string.Empty && RESULT2 == null)))
                                    {
                                        AddBlock(r401GALLAREXAll_Tags.bi339852());
                                                
                                        // A start at local midnight prints only the date; any
                                        // other start prints the formatted time.
                                        if(time.ToLocalTime().TimeOfDay.TotalSeconds == 0)
                                            SetValue(r401GALLAREXAll_Tags.rw487747(),r401GALLAREXAll_Tags.rw477867(),time.ToLocalTime().Date.ToShortDateString());
                                        else
                                            SetValue(r401GALLAREXAll_Tags.rw487747(),r401GALLAREXAll_Tags.rw477867(),time.ToLocalTime().ToString(r401GALLAREXAll_Tags.rw51367()));

                                        if(RESULT1 != null)
                                        {
                                            SetValue(r401GALLAREXAll_Tags.rww71257(),r401GALLAREXAll_Tags.rw477867(), r401GALLAREXAll_Tags.rw727547() + REPLNG.strprace + r401GALLAREXAll_Tags.rw616338() + RESULT1.Norma.Description);
                                            CN_DEN = RESULT1.Norma.Name;
                                        }
                                        else
                                        {
                                            SetValue(r401GALLAREXAll_Tags.rww71257(),r401GALLAREXAll_Tags.rw477867(), r401GALLAREXAll_Tags.rw727547() + REPLNG.strprace + r401GALLAREXAll_Tags.rw231676());
                                            CN_DEN = string.Empty;
                                        }

                                        if(RESULT2 != null)
                                        {
                                            // When the night norm has night shifts, the header
                                            // shows the local from/to times of the first shift.
                                            if(RESULT2.NocniSmeny.Items.Count > 0)
                                                SetValue(r401GALLAREXAll_Tags.rw257337(),r401GALLAREXAll_Tags.rw477867(), r401GALLAREXAll_Tags.rw727547() + REPLNG.strpracdoba + r401GALLAREXAll_Tags.rw616338() + RESULT2.Norma.Description + r401GALLAREXAll_Tags.rw948684() + RESULT2.NocniSmeny.Items[0].CAS_OD.ToLocalTime().ToString(r401GALLAREXAll_Tags.rw797857()) + r401GALLAREXAll_Tags.rw538845() + RESULT2.NocniSmeny.Items[0].CAS_DO.ToLocalTime().ToString(r401GALLAREXAll_Tags.rw797857()) + r401GALLAREXAll_Tags.rw397118());
                                            else
                                                SetValue(r401GALLAREXAll_Tags.rw257337(),r401GALLAREXAll_Tags.rw477867(), RESULT2.Norma.Description);

                                            CN_RAN = RESULT2.Norma.Name;
                                        }
                                        else
                                        {
                                            // Without a night norm, the header shows a fallback
                                            // text and is greyed.
                                            SetValue(r401GALLAREXAll_Tags.rw257337(),r401GALLAREXAll_Tags.rw477867(), r401GALLAREXAll_Tags.rw727547() + REPLNG.strpracdoba + r401GALLAREXAll_Tags.rw659218() + rCalc.CerPO() + r401GALLAREXAll_Tags.rw397118());
                                            SetValue(r401GALLAREXAll_Tags.rw257337(),r401GALLAREXAll_Tags.rw421917(),Color.DimGray);
                                            CN_RAN = string.Empty;
                                        }
                                    }
                                    SDND = true;
                                }

                                // The segment ends at the earliest of the day's AetrDODStart and
                                // the ends of the two current norm intervals.
                                DEND_KONEC = reportpomoci.Min(new DateTime[] { day.AetrDODStart, DEN.CAS_DO,NOC.CAS_DO });

                                NOCNI.Clear();

                                // With a usable day norm, the sums and breaks come from that
                                // norm's result. Otherwise, in the else branch, they come from the
                                // raw AETR items, the break is zero and shown in red.
                                if(RESULT1 != null && RESULT1.Norma.Name != REPS.NormSPrc)
                                {
                                    DAT_DEN = RESULT1.Items.Sum(time,DEND_KONEC,new string[] { REPS.RADADE},REPS.RADAHouAu);
                                    PD_SC = RESULT1.Items.Sum(time,DEND_KONEC,new string[] { REPS.RWNIHOU},REPS.RADAHouAu);  
                                    PD_SN = RESULT1.Items.Sum(time,DEND_KONEC,new string[] { REPS.RWNIHOUD},REPS.RADAHouAu);  
                                    BP_CD = RESULT1.BePrestavky.SumBezDOD(time,DEND_KONEC);

                                    // With a usable night norm, the night intervals come from its
                                    // shifts. Otherwise they come from bbReport.GetNightIntervals,
                                    // the night cell is greyed, and an extra RADADE sum ND goes
                                    // into the GetDuty overload.
                                    if(RESULT2 != null && RESULT2.Norma.Name != REPS.NormNOCN)
                                    {
                                        NOCNI = rXXX.GetNightInterval(time,DEND_KONEC, RESULT2.NocniSmeny.Items);
                                        DAT_NOC = rXXX.GetIntervalsSum(RESULT2, time,DEND_KONEC,new string[] { REPS.RWNIHOU},NOCNI);
                                        DAT_SN = rXXX.GetIntervalsSum(RESULT1, time,DEND_KONEC,new string[] { REPS.RWNIHOUD},NOCNI);
                                        PD_BP = bbReport.GetBP(RESULT1,NOCNI);
                                        bbReport.GetDuty(ref SUMA_PD,DAT_NOC,DAT_SN,PD_BP);
                                    }
                                    else 
                                    {
                                        NOCNI = bbReport.GetNightIntervals(time,DEND_KONEC);
                                         
                                        double ND = rXXX.GetIntervalsSum(RESULT1, time,DEND_KONEC,new string[] { REPS.RADADE},NOCNI);

                                        DAT_NOC = rXXX.GetIntervalsSum(RESULT1, time,DEND_KONEC,new string[] { REPS.RWNIHOU},NOCNI);
                                        DAT_SN = rXXX.GetIntervalsSum(RESULT1, time,DEND_KONEC,new string[] { REPS.RWNIHOUD},NOCNI);
                                        PD_BP = bbReport.GetBP(RESULT1,NOCNI);
                                            
                                        SNB = Color.DimGray;
                                        bbReport.GetDuty(ref SUMA_PD,ND,DAT_NOC,DAT_SN,PD_BP);
                                    }
                                }
                                else
                                {
                                    // Same three categories as the norm branch, but summed from
                                    // the driver's raw AETR items.
                                    DAT_DEN = DATA.Aetr.Items.Sum(time,DEND_KONEC,new string[] { REPS.RADADE},REPS.RADAHouAu);
                                    PD_SC = DATA.Aetr.Items.Sum(time,DEND_KONEC,new string[] { REPS.RWNIHOU},REPS.RADAHouAu);
                                    PD_SN = DATA.Aetr.Items.Sum(time,DEND_KONEC,new string[] { REPS.RWNIHOUD},REPS.RADAHouAu);
                                    BP = Color.Red;
                                    BP_CD = 0;

                                    if(RESULT2 != null && RESULT2.Norma.Name != REPS.NormNOCN)
                                    {
                                        
                                        NOCNI = rXXX.GetNightInterval(time,DEND_KONEC, RESULT2.NocniSmeny.Items);
                                        DAT_NOC = rXXX.GetIntervalsSum(RESULT2, time,DEND_KONEC,new string[] { REPS.RWNIHOU},NOCNI);
                                        DAT_SN = rXXX.GetIntervalsSum(DATA, time,DEND_KONEC,new string[] { REPS.RWNIHOUD},NOCNI);
                                        PD_BP = 0;
                                        bbReport.GetDuty(ref SUMA_PD,DAT_NOC,DAT_SN,PD_BP);
                                    }
                                    else 
                                    {
                                        NOCNI = bbReport.GetNightIntervals(time,DEND_KONEC);
                                        SNB = Color.DimGray;
                                        double ND = rXXX.GetIntervalsSum(DATA, time,DEND_KONEC,new string[] { REPS.RADADE},NOCNI);
                                        DAT_NOC = rXXX.GetIntervalsSum(DATA, time,DEND_KONEC,new string[] { REPS.RWNIHOU},NOCNI);
                                        DAT_SN = rXXX.GetIntervalsSum(DATA, time,DEND_KONEC,new string[] { REPS.RWNIHOUD},NOCNI);
                                        PD_BP = 0;
                                        bbReport.GetDuty(ref SUMA_PD,ND,DAT_NOC,DAT_SN,PD_BP);
                                    }
                                }

                                // The segment total PD_CD is combined from the three activity sums
                                // and the break time.
                                bbReport.GetDuty(ref PD_CD,DAT_DEN,PD_SC,PD_SN,BP_CD);
                                
                                // Segments with no activity in the three summed categories produce
                                // no row and are not added to the totals.
                                if(DAT_DEN + PD_SC + PD_SN > 0)
                                {
                                    AddBlock(r401GALLAREXAll_Tags.rw512936());
                                    SetValue(r401GALLAREXAll_Tags.rw976416(),r401GALLAREXAll_Tags.rw477867(),R.OSOBNICISLO);
                                    SetValue(r401GALLAREXAll_Tags.rw121216(),r401GALLAREXAll_Tags.rw477867(),R.STR_RIDIC);
                                    // A vehicle is listed if its time overlaps the segment (it
                                    // starts before the end and ends after the start); Exists
                                    // keeps each registration once, and the list is joined with a
                                    // separator.
                                    foreach(AetrVehicle VOZIDLO in DATA.Aetr.Vozidla)
                                        if(VOZIDLO.CAS_OD < DEND_KONEC && VOZIDLO.CAS_DO > time && !Exists(RB,VOZIDLO.RZ))
                                            RB.Add(VOZIDLO.RZ);

                                    if(RB.Count > 0)
                                    {
                                        foreach(string poz in RB)
                                            if(CZ.Length > 0)
                                                CZ.Append(r401GALLAREXAll_Tags.rw998406() + poz);
                                            else
                                                CZ.Append(poz);
                                        SetValue(r401GALLAREXAll_Tags.rw118456(),r401GALLAREXAll_Tags.rw477867(),CZ.ToString());
                                    }
                                    else SetValue(r401GALLAREXAll_Tags.rw118456(),r401GALLAREXAll_Tags.rw477867(),string.Empty);

                                    SetValue(r401GALLAREXAll_Tags.rw168066(),r401GALLAREXAll_Tags.rw477867(),Fmt.ShortDayName(time.ToLocalTime().DayOfWeek));
                                    SetValue(r401GALLAREXAll_Tags.rw673527(),r401GALLAREXAll_Tags.rw477867(),time.ToLocalTime().ToString(r401GALLAREXAll_Tags.rw51367()));
                                    SetValue(r401GALLAREXAll_Tags.rw743737(),r401GALLAREXAll_Tags.rw477867(),DEND_KONEC.ToLocalTime().ToString(r401GALLAREXAll_Tags.rw51367()));

                                    // Holiday segments are coloured orange and carry PD_CD into
                                    // the holiday total.
                                    if(DATA.Svatky.JeSvatek(time.ToLocalTime()))
                                    {
                                        AD_PD_SVA = PD_CD;
                                        SetValue(r401GALLAREXAll_Tags.rw673527(),r401GALLAREXAll_Tags.rw421917(),Color.Orange);
                                        SetValue(r401GALLAREXAll_Tags.rw673527(),r401GALLAREXAll_Tags.rw301867(),r401GALLAREXAll_Tags.rw717678());
                                        SetValue(r401GALLAREXAll_Tags.rw743737(),r401GALLAREXAll_Tags.rw421917(),Color.Orange);
                                        SetValue(r401GALLAREXAll_Tags.rw743737(),r401GALLAREXAll_Tags.rw301867(),r401GALLAREXAll_Tags.rw717678());
                                    }
                                    
                                    // Saturday and Sunday both carry PD_CD into AD_PD_SOB, and
                                    // into PA and PO respectively. Their sky-blue colour is set
                                    // after the holiday colour, so a holiday on a weekend shows
                                    // sky blue.
                                    if(time.ToLocalTime().DayOfWeek == DayOfWeek.Saturday)
                                    {
                                        AD_PD_PA = PD_CD;
                                        AD_PD_SOB = PD_CD;
                                        SetValue(r401GALLAREXAll_Tags.rw673527(),r401GALLAREXAll_Tags.rw301867(),r401GALLAREXAll_Tags.rw717678());
                                        SetValue(r401GALLAREXAll_Tags.rw743737(),r401GALLAREXAll_Tags.rw301867(),r401GALLAREXAll_Tags.rw717678());
                                        SetValue(r401GALLAREXAll_Tags.rw673527(),r401GALLAREXAll_Tags.rw421917(),Color.SkyBlue);
                                        SetValue(r401GALLAREXAll_Tags.rw743737(),r401GALLAREXAll_Tags.rw421917(),Color.SkyBlue);
                                    }

                                    if(time.ToLocalTime().DayOfWeek == DayOfWeek.Sunday)
                                    {
                                        AD_PD_PO = PD_CD;
                                        AD_PD_SOB = PD_CD;
                                        SetValue(r401GALLAREXAll_Tags.rw673527(),r401GALLAREXAll_Tags.rw301867(),r401GALLAREXAll_Tags.rw717678());
                                        SetValue(r401GALLAREXAll_Tags.rw743737(),r401GALLAREXAll_Tags.rw301867(),r401GALLAREXAll_Tags.rw717678());
                                        SetValue(r401GALLAREXAll_Tags.rw673527(),r401GALLAREXAll_Tags.rw421917(),Color.SkyBlue);
                                        SetValue(r401GALLAREXAll_Tags.rw743737(),r401GALLAREXAll_Tags.rw421917(),Color.SkyBlue);
                                    }

                                    // Durations are formatted as hours and minutes; the break and
                                    // night cells also take the colours chosen above.
                                    SetValue(r401GALLAREXAll_Tags.rw276827(),r401GALLAREXAll_Tags.rw477867(), bbReport.GetDatUnitHodMin(DAT_DEN));
                                    SetValue(r401GALLAREXAll_Tags.rww64526(),r401GALLAREXAll_Tags.rw477867(), bbReport.GetDatUnitHodMin(PD_SC));
                                    SetValue(r401GALLAREXAll_Tags.rwેleft(),r401GALLAREXAll_Tags.rw477867(), bbReport.GetDatUnitHodMin(PD_SN));
                                    SetValue(r401GALLAREXAll_Tags.rw777567(),r401GALLAREXAll_Tags.rw477867(), bbReport.GetDatUnitHodMin(BP_CD));
                                    SetValue(r401GALLAREXAll_Tags.rw777567(),r401GALLAREXAll_Tags.rw421917(), BP);
                                    SetValue(r401GALLAREXAll_Tags.rw768837(),r401GALLAREXAll_Tags.rw477867(), bbReport.GetDatUnitHodMin(SUMA_PD));
                                    SetValue(r401GALLAREXAll_Tags.rw768837(),r401GALLAREXAll_Tags.rw421917(), SNB);
                                    SetValue(r401GALLAREXAll_Tags.rw225837(),r401GALLAREXAll_Tags.rw477867(), bbReport.GetDatUnitHodMin(PD_CD));

                                    // Per-driver totals. The holiday and weekend parts were reset
                                    // for this segment, so each row adds only its own share.
                                    DAT_CD += DAT_DEN;
                                    POS_CD += PD_SC;
                                    DEN_CD += PD_SN;
                                    NOCNI_CD += BP_CD;
                                    AD_PD_SOSC += SUMA_PD;
                                    SVA_CD += AD_PD_SVA;
                                    SOB_CD += AD_PD_SOB;
                                    PA_CD += AD_PD_PA;
                                    PO_CD += AD_PD_PO;
                                    AD_PD_PD += PD_CD;                                   
                                }
                            }
                            // Steps from AetrDODStart up to the earlier of the day's AetrEnd and
                            // DATE_TO, advancing each time to the nearest end among that limit and
                            // the two norm intervals.
                            DateTime DATUM = day.AetrDODStart;
                            DateTime OBDOBI_KONEC = rXXX.GetLowDate(day.AetrEnd,DATE_TO);
                            
                            while(DATUM < OBDOBI_KONEC)
                            {
                                NormInterval DEN = reportpomoci.FindInterval(DATUM, NORMY_DEN);
                                NormInterval NOC = reportpomoci.FindInterval(DATUM, NORMY_RAN);

                                AetrResult RESULT1 = rXXX.GetActResult(DEN.NormKod, REPS.NormDen,DATA);
                                AetrResult RESULT2 = rXXX.GetActResult(NOC.NormKod,REPS.NormoRan,DATA);

                                DATUM = reportpomoci.Min(new DateTime[] { OBDOBI_KONEC, DEN.CAS_DO,NOC.CAS_DO });
                            }
                        }
                    }
                    // If a cancel was raised while this driver was being processed, a closing
                    // block is added here, and the next matching driver's check returns.
                    if(REP_WAIT.STORNO) AddBlock(r401GALLAREXAll_Tags.rw386229());
                }
            }
        }

        /// <summary>
        /// Linear scan using string equality; it keeps the vehicle registration list free of
        /// duplicates.
        /// </summary>
        public bool Exists(List<string> cars,string car)
        {
            foreach(string c in cars) if(c == car) return true;
            return false;
        }
        #region event-handlers

        /// <summary>
        /// Supplies an image for one named template item and returns null for every other name.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == r401GALLAREXAll_Tags.rw429787())
                return Properties.Resources.VOZIDLA;
            else
                return null;
        }

        /// <summary>
        /// Each item name is checked independently, and the matching rXXX helper is called with
        /// INFO or ADDCH.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == r401GALLAREXAll_Tags.rw341516())
                rXXX.XText(INFO, item.Name);
            if (item.Name == r401GALLAREXAll_Tags.rw366628())
                rXXX.XCheck(INFO, item.Name);
            if (item.Name == r401GALLAREXAll_Tags.rw925848())
                rXXX.XCheck(INFO, item.Name);
            if (item.Name == r401GALLAREXAll_Tags.rw257206())
                rXXX.XSet(new string[] { r401GALLAREXAll_Tags.bi622398(), r401GALLAREXAll_Tags.bi663368(), r401GALLAREXAll_Tags.bi814126(), r401GALLAREXAll_Tags.bi886487() }, ref ADDCH);
            if (item.Name == r401GALLAREXAll_Tags.rw178357())
                rXXX.XHelp(r401GALLAREXAll_Tags.rw158366(), ref ADDCH);
            if (item.Name == r401GALLAREXAll_Tags.rw537257())
                rXXX.XHelp(r401GALLAREXAll_Tags.rw574517(),ref ADDCH);
            if (item.Name == r401GALLAREXAll_Tags.rw506768())
                rXXX.XHelp(r401GALLAREXAll_Tags.rw241557(),ref ADDCH);
            // Refreshes the whole report after the click unless a helper set ADDCH; in that case
            // the flag is cleared so the next click refreshes again.
            if (!ADDCH) { UpdateReport();} else ADDCH = false; 
        }
        #endregion
    }
}
