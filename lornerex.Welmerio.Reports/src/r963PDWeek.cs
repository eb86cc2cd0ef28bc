/*
 * Two report classes produce printable documents from embedded templates: one sums a driver's
 * working time per week, the other lists special conditions recorded by a vehicle unit. Both
 * follow the same flow. MakeReport stores the parameters, loads the worker record and runs a
 * one-time text setup keyed by ReportID. It then rebuilds the template and renders it with
 * UpdateReport. In the driver report, UpdateReport walks the period in segments and prints weekly
 * totals, marking a total red when a weekly working-time message is present. ActiveItemClicked
 * sends clicks on named template items to helper calls and then renders again, unless a helper has
 * set bXSet through its ref argument.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using lornerex;
using lornerex.Libs;
using lornerex.App;
using lornerex.Welmerio;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Bussiness;
using lornerex.DBII;
using lornerex.Libs.Report;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Reports for office worker (referent), engine drivers for inspector (revisor)
    /// </summary>
    public class r963PDWeek : milaBexReport
    {
        /// <summary>
        /// Supplies the Database used to create the commander in MakeReport and is passed to every
        /// helper that writes user settings.
        /// </summary>
        private bbDBAppInfo ReportSettings;
        /// <summary>
        /// Source of the header values CJ, FRM_NAZEV and FRM_ICO_NOGUID, and the key used to load
        /// ReportWorker.
        /// </summary>
        private bbKONTROLA TachoCheck;
        /// <summary>
        /// CAS_OD and CAS_DO bound the whole walk in UpdateReport; Params holds the first-init
        /// marker for this report.
        /// </summary>
        private bbKONTROLARIDICI ReportDriver;
        /// <summary>
        /// Loaded once per MakeReport; its Params decide whether TOD blocks are printed under each
        /// weekly total.
        /// </summary>
        private bbKONTROLAUZIVATEL ReportWorker;
        /// <summary>
        /// Set through ref by FirstInitText and the click handlers, and read at the start of
        /// UpdateReport to flush pending changes.
        /// </summary>
        private bool SettingsChanged;
        /// <summary>
        /// When a click handler sets this to true, the next rebuild is skipped; ActiveItemClicked
        /// then resets it to false.
        /// </summary>
        private bool bXSet;
        /// <summary>
        /// Hidden in the finally block of DoUpdateReport after every render, including one that
        /// throws.
        /// </summary>
        private TG_WAIT frmWait = new lornerex.Welmerio.Forms.TG_WAIT();
        /// <summary>
        /// Replaced by reportparams.DataDriver in MakeReport; UpdateReport reads its Doklady and
        /// Aetr collections.
        /// </summary>
        private bbDataIVRidic data = new bbDataIVRidic();

        /// <summary>
        /// Keeps its empty default list if reading DataDriver.Svatky throws in MakeReport.
        /// </summary>
        private bbSVATKYList Svatky = new bbSVATKYList();
        /// <summary>
        /// Cleared before each segment and then reassigned to that segment's night intervals.
        /// </summary>
        private AetrIntervals NightWeek = new AetrIntervals();
        /// <summary>
        /// Start of the last segment processed, so the closing weekly total can find the drive norm
        /// that covers the end of the period.
        /// </summary>
        private DateTime EndDate = DateTime.MinValue;

        /// <summary>
        /// Leaves Template unset; MakeReport calls BuildEngine before it renders anything.
        /// </summary>
        public r963PDWeek()
        {
        }

        /// <summary>
        /// The lng argument is not read; the template is loaded at once so the report can be shown
        /// before MakeReport runs.
        /// </summary>
        public r963PDWeek(bbLng lng)
        {
            this.BuildEngine();
        }

        /// <summary>
        /// Loads the layout from the embedded resource and localizes it for this type. Because
        /// MakeReport calls it again, each run starts from a fresh template.
        /// </summary>
        private void BuildEngine()
        {
            this.Template = bbReportItemDocument.LoadFromResource(Resources.res.r963PDWeekEngine);

            this.Template.Localize(this.GetType(), null);

        }

        #region override properties

        /// <summary>
        /// Also used as a prefix for keys in the Params stores, for example ReportID +
        /// strFirstInit.
        /// </summary>
        public override string ReportID
        {
            get { return REP.r963PDWeek; }
        }

        public override string ReportName
        {
            get { return REPLNG.r963PDWeek; }
        }

        public override string ReportDescription
        {
            get { return REPLNG.DDNormTypeActive; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpIP(); }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] {
                    REPLNG.strGroupPrePrintedRecords,
                };
            }
        }

        public override Image ReportIcon
        {
            get { return Resources.pic.JJ; }
        }

        /// <summary>
        /// Only the exact, case-sensitive string "EN" is accepted.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return (language == "EN");
        }

        /// <summary>
        /// Matches the four members MakeReport reads: Info, Kontrola, KontrolaRidici and
        /// DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        #endregion
        #region do print report

        /// <summary>
        /// The try/finally hides the wait form even when UpdateReport throws; the exception still
        /// reaches the caller.
        /// </summary>
        public void DoUpdateReport()
        {
            try
            {
                this.UpdateReport();
            }
            finally
            {
                this.frmWait.Hide();
            }
        }

        /// <summary>
        /// The order matters: the parameters must be stored before the worker is loaded and the
        /// first-init step runs, and the template must be rebuilt before rendering.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.ReportSettings = reportparams.Info;
            this.TachoCheck = reportparams.Kontrola;
            this.ReportDriver = reportparams.KontrolaRidici;
            this.data = reportparams.DataDriver;
            try 
            {
                // If DataDriver is null or the property throws, the empty catch leaves the
                // previous holiday list in place.
                this.Svatky = reportparams.DataDriver.Svatky;
            } 
            catch { }

            // The commander is disposed at the end of this block, so it serves only the user load
            // and the first-init step.
            using (bbDBCommander db = this.ReportSettings.Database.CreateCommander())
            {
                this.ReportWorker = r9XX.LoadUser(db, this.TachoCheck);
            
                // An empty marker means the report has never been set up for this driver. After
                // FirstInitText the marker is set to strDone, so the texts for the pager and the
                // witness are created only once.
                if (this.ReportDriver.Params.GetString(this.ReportID + REPLNG.strFirstInit) == string.Empty)
                {
                    r9XX.FirstInitText(
                        this.ReportSettings,
                        this.TachoCheck,
                        this.ReportWorker,
                        new string[] { REPLNG.strPagerText, REPLNG.strWitness },
                        ref this.SettingsChanged);
                    this.ReportDriver.Params.SetString(this.ReportID + REPLNG.strFirstInit, REP.strDone);
                }
            }

            this.BuildEngine();

            this.DoUpdateReport();
        }

        /// <summary>
        /// Clears the page collection and writes the header. It then walks from CAS_OD to CAS_DO in
        /// segments that never cross a local day boundary or the end of a work or drive norm
        /// interval. Segment sums build up into weekly and overall totals.
        /// </summary>
        public void UpdateReport()
        {
            this.Pages.ClearDocument();
            //update users report params
            if (this.SettingsChanged) { r9XX.UpdateUser(this.ReportSettings, ref this.ReportWorker, ref this.SettingsChanged); }
            
            //head
            
            this.AddBlock(REPLNG.strPageHeader);
                     
            r9XX.SetValue(this, this.ReportWorker, REPLNG.strWitness);
            r9XX.UserSet(this, this.ReportWorker);
            this.SetValue(REPLNG.strMainHeader, REPLNG.strPrekriziKred, this.TachoCheck.CJ);
            this.SetValue(REPLNG.strCompanyName, REPLNG.strPrekriziKred, this.TachoCheck.FRM_NAZEV + REPLNG.strICO + this.TachoCheck.FRM_ICO_NOGUID);
            Fmt.SetReportInterval(this, this.ReportDriver.CAS_OD, this.ReportDriver.CAS_DO);
            this.SetValue(REPLNG.strDriver, REPLNG.strPrekriziKred, this.ReportDriver.STR_RIDIC);
            this.SetValue(REPLNG.strCardNumber, REPLNG.strPrekriziKred, this.ReportDriver.CISLOKARTY);
            rXXX.SetValueNum(this, this.ReportDriver, REPLNG.r963PDWeekNr);
            this.SetValue(REPLNG.strVehicleRegInfo, REPLNG.strPrekriziKred, Resources.res.r963PDWeekabsents);
            rXXX.FootServicePD(this, this.ReportSettings);

            //GET DATE PARAMS
            DateTime pCasOd = this.ReportDriver.CAS_OD;
            DateTime pCasDo = this.ReportDriver.CAS_DO;
            
            // Week number of the start in local time; every segment start is compared with it to
            // find where a week ends.
            int iWeek = bbDateTime.WeekOfTheYear(pCasOd.ToLocalTime());
            
            // daily values
            double MinutesWorkDay = 0;
            double MinutesWorkDay_Morning = 0;
            double MinutesWorkDay_Evening = 0;
            double MinutesDrvDay_Night = 0;
            double MinutesNightDay_Work = 0;
            double MinutesNightDay_Morning = 0;
            double MinutesNightDay_Evening = 0;
            double MinutesNightDay_Night = 0;
            double MinutesBrakesDay = 0;
            double MinsRD_Act = 0;
            double MinutesNightDay = 0;
            double MinsWD_Act = 0;
            double MinutesBrakesDay_All = 0;
            double MinutesDrvDay = 0;
            double MinutesWorkDay_All = 0;

            // weekly values
            double MinutesWork = 0;
            double MinutesWork_Morning = 0;
            double MinutesWork_Evening = 0;
            double MinutesDrv_Night = 0;
            double MinutesBrakes = 0;
            double MinutesWorkDoc = 0;
            double MinutesDrvDoc = 0;
            double MinutesNight = 0;
            double MinutesBrakes_All = 0;
            double MinutesDrv = 0;
            double MinutesWork_All = 0;

            // totals
            double MinutesTotalWork = 0;
            double MinutesTotalWork_Morning = 0;
            double MinutesTotalWork_Evening = 0;
            double MinutesTotalDrv_Night = 0;
            double MinutesTotalBrakes = 0;
            double MinutesTotalWorkDoc = 0;
            double MinutesTotalDrvDoc = 0;
            double MinutesTotalNight = 0;
            double MinutesTotal_All = 0;
            double MinutesTotalDrv = 0;
            
             //start walking through our daily intervals
            List<NormInterval> DailyWork = rXXX.GetNormInterval(this.ReportDriver.CAS_OD, this.ReportDriver.CAS_DO, this.data, REPLNG.DDNormWorkKod);
            List<NormInterval> DailyDrive = rXXX.GetNormInterval(this.ReportDriver.CAS_OD, this.ReportDriver.CAS_DO, this.data, REPLNG.DDNormDriveKod);

            // dtCas moves segment by segment, while pCasOd moves day by day and always takes the
            // value dtCas reached.
            DateTime dtCas = pCasOd;
            while (pCasOd < pCasDo) //we check interval day by day
            {
                //timezone issue, we have calculate next day by local time
                DateTime dcNextday = bbDateTime.StartOfTheDay(pCasOd.ToLocalTime().AddDays(1)).ToUniversalTime();
                // Clamped to CAS_DO, so the last day ends exactly at the end of the report.
                dcNextday = reportpomoci.Min(this.ReportDriver.CAS_DO, dcNextday);

                // Each pass handles one segment that lies inside a single day and a single work
                // and drive norm.
                while (dtCas < dcNextday)
                {
                    NormInterval CurNormWork = reportpomoci.FindInterval(dtCas, DailyWork);
                    NormInterval CurNormDrive = reportpomoci.FindInterval(dtCas, DailyDrive);

                    // The code checks these results for null below; a null or DD norm result sends
                    // the segment to the branches that use raw data.
                    AetrResult CurResWork = rXXX.GetActResult(CurNormWork.NormKod, REPLNG.DDNormWorkKod, this.data);
                    AetrResult CurResDrive = rXXX.GetActResult(CurNormDrive.NormKod, REPLNG.DDNormDriveKod, this.data);

                    // A change in local week number closes the previous week. Its block is written
                    // before this segment's minutes are added, so the printed total covers only
                    // the finished week.
                    if (iWeek != bbDateTime.WeekOfTheYear(dtCas.ToLocalTime()))
                    {
                         //write terms from previous week                    
                        this.AddBlock(REPLNG.strPageWeekTotal);
                        // iWeek still holds the week just finished; it is updated at the end of
                        // this block.
                        this.SetValue(REPLNG.strDayKod, REPLNG.strPrekriziKred, iWeek.ToString());
                        this.SetValue(REPLNG.strNormWorkname, REPLNG.strPrekriziKred, bbReport.GetSumUnitHodMin(MinutesWork_All));

                        if (CurResDrive != null)
                        {
                            // Messages from the current drive result, from six days before dtCas
                            // up to dtCas. The first weekly working-time message turns the total
                            // red, and break stops the search there.
                            List<AetrMessage> ResMess = rXXX.GetMessOnce(CurResDrive.Messages, dtCas.AddDays(-6), dtCas);
                            foreach (AetrMessage AetrMesage in ResMess) 
                            {
                                if ((AetrMesage.ErrorClass == AetrMessage.AetrMessageClass.PracovniDobaTydenni) )
                                {
                                   this.SetValue(REPLNG.strNormWorkname, REPLNG.strRed, Color.Red);
                                    break;
                                }
                            }
                        }

                        // TOD rows appear only when the worker's setting for this report equals
                        // strDone. Each of the two results that has a TOD for this day adds one
                        // block with its start time, end time and length.
                        if (this.ReportWorker.Params.GetString(this.ReportID + REPLNG.strPageWeekTotalTOD) == REP.strDone)
                        {
                            List<AetrResult> aetrs = new List<AetrResult>();
                            aetrs.Add(CurResWork);
                            aetrs.Add(CurResDrive);
                            foreach (AetrResult aetrres in aetrs)
                            {
                                AetrTOD aetrtod = rXXX.GetTODbyDay(dtCas, aetrres);
                                if (aetrtod != null)
                                {
                                    this.AddBlock(REPLNG.strPageWeekTotalTOD);
                                    this.SetValue(REPLNG.strFrom, REPLNG.strPrekriziKred, aetrtod.CAS_OD.ToString(REP.strTimeFormat));
                                    this.SetValue(REPLNG.strTo, REPLNG.strPrekriziKred, aetrtod.CAS_DO.ToString(REP.strTimeFormat));
                                    this.SetValue(REPLNG.strDayShort, REPLNG.strPrekriziKred, Fmt.DateTimeToHHodMMinString(aetrtod.MinuteLength));
                                }
                            }
                        }

                        //Clear all, we are walking to a new week
                        MinutesWork = 0;
                        MinutesWork_Morning = 0;
                        MinutesWork_Evening = 0;
                        MinutesDrv_Night = 0;
                        MinutesNight = 0;
                        MinutesWorkDoc = 0;
                        MinutesDrvDoc = 0;
                        MinutesBrakes = 0;
                        MinutesBrakes_All = 0;
                        MinutesDrv = 0;
                        MinutesWork_All = 0;

                        iWeek = bbDateTime.WeekOfTheYear(dtCas.ToLocalTime());
                    }

                    // clear daily sums
                    MinutesDrvDay_Night = 0;
                    MinutesNightDay_Morning = 0;
                    MinutesNightDay_Night = 0;
                    MinutesDrvDay = 0;
                    MinutesBrakesDay = 0;

                    // The segment ends at the earliest of the three limits. For example, with a
                    // day boundary at 22:00, a work norm ending at 14:00 and a drive norm ending
                    // at 18:00, the segment stops at 14:00 and the next one looks up the norms
                    // again.
                    DateTime CurDateNext = reportpomoci.Min(new DateTime[] { dcNextday, CurNormWork.CAS_DO, CurNormDrive.CAS_DO });

                    this.NightWeek.Clear();

                    // WORK --------------------------------------------------------------------  
                    MinsWD_Act = this.data.Doklady.Sum(REPLNG.DDDokladWork, dtCas, CurDateNext);
                    MinsRD_Act = this.data.Doklady.Sum(REPLNG.DDActivityDrive, dtCas, CurDateNext);

                    //work jumps between normas, we have to use appropriate source and skip the other one                
                    //work from work norma or error from jump (DD->Norma or Norma->DD) 
                    if ((CurResWork != null) && (CurResWork.Norma.Name != REPLNG.strDDnorm) )
                    {
                        // Work minutes
                        MinutesWorkDay = CurResWork.Items.Sum(dtCas, CurDateNext, new string[] { REPLNG.DDActivityWork }, REPLNG.DDNormTypeActive);
                        MinutesWorkDay_Morning = CurResWork.Items.Sum(dtCas, CurDateNext, new string[] { REPLNG.DDActivityAvailability }, REPLNG.DDNormTypeActive);
                        MinutesWorkDay_Evening = CurResWork.Items.Sum(dtCas, CurDateNext, new string[] { REPLNG.DDActivityRest }, REPLNG.DDNormTypeActive);

                        // With a drive result, night intervals come from its NocniSmeny shifts,
                        // and the night minutes for availability, rest and the DDActivityTheft
                        // activity are taken from it.
                        if ((CurResDrive != null) && (CurResDrive.Norma.Name != REPLNG.strDDnormDrive))
                        {                       
                            // Drive night intervals
                            MinutesDrvDay_Night = CurResDrive.Items.SumLocal(dtCas, CurDateNext, new string[] { REPLNG.DDActivityTheft }, REPLNG.DDNormTypeActive);

                            // Work - Night
                            this.NightWeek = rXXX.GetNightInterval(dtCas, CurDateNext, CurResDrive.NocniSmeny.Items);
                            MinutesNightDay_Morning = rXXX.GetIntervalsSum(CurResDrive, dtCas, CurDateNext, new string[] { REPLNG.DDActivityAvailability }, this.NightWeek);
                            MinutesNightDay_Evening = rXXX.GetIntervalsSum(CurResDrive, dtCas, CurDateNext, new string[] { REPLNG.DDActivityRest }, this.NightWeek);
                            MinutesNightDay_Night = rXXX.GetIntervalsSum(CurResDrive, dtCas, CurDateNext, new string[] { REPLNG.DDActivityTheft }, this.NightWeek);

                            // The combined night minutes are written into MinutesNightDay through
                            // ref; in this case no night work minutes are part of the call.
                            bbReport.GetDuty(ref MinutesNightDay, MinutesNightDay_Morning, MinutesNightDay_Evening, MinutesNightDay_Night);
                        }
                        else //DD->Norma
                        {
                            // Drive night intervals
                            MinutesDrvDay_Night = CurResWork.BePrestavky.SumBezDOD(dtCas, CurDateNext);

                            // Work - Night 
                            this.NightWeek = bbReport.GetNightIntervals(dtCas, CurDateNext);
                            MinutesNightDay_Work = rXXX.GetIntervalsSum(CurResWork, dtCas, CurDateNext, new string[] { REPLNG.DDActivityWork }, this.NightWeek);
                            MinutesNightDay_Morning = rXXX.GetIntervalsSum(CurResWork, dtCas, CurDateNext, new string[] { REPLNG.DDActivityAvailability }, this.NightWeek);
                            MinutesNightDay_Evening = rXXX.GetIntervalsSum(CurResWork, dtCas, CurDateNext, new string[] { REPLNG.DDActivityRest }, this.NightWeek);
                            MinutesNightDay_Night = CurResWork.BePrestavky.SumBezDOD(this.NightWeek);

                            // This call also includes night work minutes, since this case measures
                            // them from the work result.
                            bbReport.GetDuty(ref MinutesNightDay, MinutesNightDay_Work, MinutesNightDay_Morning, MinutesNightDay_Evening, MinutesNightDay_Night);
                        }                   
                    }
                    else //NONE -> Norma
                    {
                        // work from DD for presence
                        MinutesWorkDay = this.data.Aetr.Items.Sum(dtCas, CurDateNext, new string[] { REPLNG.DDActivityWork }, REPLNG.DDNormTypeActive);
                        MinutesWorkDay_Morning = this.data.Aetr.Items.Sum(dtCas, CurDateNext, new string[] { REPLNG.DDActivityAvailability }, REPLNG.DDNormTypeActive);
                        MinutesWorkDay_Evening = this.data.Aetr.Items.Sum(dtCas, CurDateNext, new string[] { REPLNG.DDActivityRest }, REPLNG.DDNormTypeActive);

                        // This case matches the drive case above, but its work minutes came from
                        // raw data.
                        if ((CurResDrive != null) && (CurResDrive.Norma.Name != REPLNG.strDDnormDrive)) //Norma-> DD
                        {                       

                            // Drive night intervals
                            MinutesDrvDay_Night = CurResDrive.Items.SumLocal(dtCas, CurDateNext, new string[] { REPLNG.DDActivityTheft }, REPLNG.DDNormTypeActive);

                            // Work - Night 
                            this.NightWeek = rXXX.GetNightInterval(dtCas, CurDateNext, CurResDrive.NocniSmeny.Items);
                            MinutesNightDay_Morning = rXXX.GetIntervalsSum(CurResDrive, dtCas, CurDateNext, new string[] { REPLNG.DDActivityAvailability }, this.NightWeek);
                            MinutesNightDay_Evening = rXXX.GetIntervalsSum(CurResDrive, dtCas, CurDateNext, new string[] { REPLNG.DDActivityRest }, this.NightWeek);
                            MinutesNightDay_Night = rXXX.GetIntervalsSum(CurResDrive, dtCas, CurDateNext, new string[] { REPLNG.DDActivityTheft }, this.NightWeek);

                            bbReport.GetDuty(ref MinutesNightDay, MinutesNightDay_Morning, MinutesNightDay_Evening, MinutesNightDay_Night);
                        }
                        else //NONE->DD
                        {
                            // Drive night
                            MinutesDrvDay_Night = 0;

                            // Work - Night
                            this.NightWeek = bbReport.GetNightIntervals(dtCas, CurDateNext);
                            // Night minutes are measured on the raw data within the generic night
                            // intervals.
                            MinutesNightDay_Work = rXXX.GetIntervalsSum(this.data, dtCas, CurDateNext, new string[] { REPLNG.DDActivityWork }, this.NightWeek);
                            MinutesNightDay_Morning = rXXX.GetIntervalsSum(this.data, dtCas, CurDateNext, new string[] { REPLNG.DDActivityAvailability }, this.NightWeek);
                            MinutesNightDay_Evening = rXXX.GetIntervalsSum(this.data, dtCas, CurDateNext, new string[] { REPLNG.DDActivityRest }, this.NightWeek);

                            // MinutesNightDay_Night is still 0 from the daily reset, so only work,
                            // availability and rest feed the night total here.
                            bbReport.GetDuty(ref MinutesNightDay, MinutesNightDay_Work, MinutesNightDay_Morning, MinutesNightDay_Evening, MinutesNightDay_Night);
                        }
                    }

                    // day totals
                    bbReport.GetDuty(ref MinutesWorkDay_All, MinutesWorkDay, MinutesWorkDay_Morning, MinutesWorkDay_Evening, MinutesDrvDay_Night);

                    //Lets save daily activity and Work, Drive, Brakes totals for later
                    if (((MinutesWorkDay + MinutesWorkDay_Morning + MinutesWorkDay_Evening + MinsWD_Act + MinsRD_Act) > 0) || (REPParams.GetParam(REPLNG.DailyZero) != string.Empty))
                    {
                        MinutesWork += MinutesWorkDay;
                        MinutesWork_Morning += MinutesWorkDay_Morning;
                        MinutesWork_Evening += MinutesWorkDay_Evening;
                        MinutesDrv_Night += MinutesDrvDay_Night;
                        MinutesNight += MinutesNightDay;
                        MinutesWorkDoc += MinsWD_Act;
                        MinutesDrvDoc += MinsRD_Act;
                        MinutesBrakes += MinutesBrakesDay;
                        MinutesBrakes_All += MinutesBrakesDay_All;
                        MinutesDrv += MinutesDrvDay;
                        MinutesWork_All += MinutesWorkDay_All;

                        MinutesTotalWork += MinutesWorkDay;
                        MinutesTotalWork_Morning += MinutesWorkDay_Morning;
                        MinutesTotalWork_Evening += MinutesWorkDay_Evening;
                        MinutesTotalDrv_Night += MinutesDrvDay_Night;
                        MinutesTotalNight += MinutesNightDay;
                        MinutesTotalBrakes += MinutesBrakesDay;
                        MinutesTotalDrv += MinutesDrvDay;
                        MinutesTotalWorkDoc += MinsWD_Act;
                        MinutesTotalDrvDoc += MinsRD_Act;
                        MinutesTotal_All += MinutesWorkDay_All;
                    }
                    // Records the start of this segment, not its end, so FindInterval at the close
                    // still falls inside a drive norm.
                    this.EndDate = dtCas;
                    dtCas = CurDateNext;                
                }
                // The inner loop stops once dtCas reaches dcNextday, and each segment ends at or
                // before it, so the next day starts exactly at that boundary.
                pCasOd = dtCas;
            }

            // Writes the total for the last week, possibly a partial one; the loop only closes a
            // week when a new week starts.
            this.AddBlock(REPLNG.strPageWeekTotal);
            this.SetValue(REPLNG.strNormWorkname, REPLNG.strPrekriziKred, bbReport.GetSumUnitHodMin(MinutesWork_All));

            NormInterval TotalDay = reportpomoci.FindInterval(this.EndDate, DailyDrive);
            if (TotalDay != null)
            {
                // Uses the same six-day window and red marking as the in-loop check, here based on
                // the drive norm at EndDate.
                List<AetrMessage> ResMess = rXXX.GetMessOnce(rXXX.GetActResult(TotalDay.NormKod, REPLNG.DDNormDriveKod, this.data).Messages, this.EndDate.AddDays(-6), this.EndDate);
                foreach (AetrMessage AetrMesage in ResMess) 
                {
                    if ((AetrMesage.ErrorClass == AetrMessage.AetrMessageClass.PracovniDobaTydenni))
                    {
                        this.SetValue(REPLNG.strNormWorkname, REPLNG.strRed, Color.Red);
                        break;
                    }
                }
            }
        }
        
        #endregion

        #region milaBexReport-bbDocument Event Handlers
        /// <summary>
        /// Only the logo name gets an image; any other name gets null.
        /// </summary>
        public override Image GetImage(string name)
        {
            if (name == REPLNG.strLogoPIC) return Resources.pic.LogoBB;

            return null;
        }

        /// <summary>
        /// Each name test is separate, and one click matches at most the item it names. The rebuild
        /// at the end runs unless a helper set bXSet.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.strMainHeader) { this.DoReportEvent(REPLNG.strShowverze, null); }
            if (item.Name == REPLNG.strCompanyName) { this.DoReportEvent(REPLNG.strJumptobutton, null); }
            if (item.Name == REPLNG.strWitness) { rXXX.XTextDB(this.ReportSettings, this.ReportWorker, REPLNG.strWitness, ref this.SettingsChanged); }
            if (item.Name == REPLNG.strPagerTextEdit) { rXXX.XTextDB(this.ReportSettings, this.ReportWorker, REPLNG.strPagerText, ref this.SettingsChanged); }
            if (item.Name == REPLNG.strUserDelete) { r9XX.ItemDeleteDB(this.ReportSettings, this.ReportWorker, REPLNG.strPagerText, ref this.SettingsChanged); }
            // Calls rXXX.XNum on the driver record with the clicked item's name and 0.
            if (item.Name == REPLNG.r963PDWeekNr) { rXXX.XNum(this.ReportDriver, item.Name, 0); }
            if (item.Name == REPLNG.strShowTODIntervals) { r9XX.XCheckDB(this.ReportSettings, this.ReportWorker, item.Name, ref this.SettingsChanged); }
            if (item.Name == this.ReportID + REPLNG.strBrake) { r9XX.XCheckDB(this.ReportSettings, this.ReportWorker, item.Name, ref this.SettingsChanged); }
            if (item.Name == REPLNG.strFAQLink) { rXXX.XSet(new string[] { REP.forms4html1, REP.forms4html2, REP.forms4html3 }, ref this.bXSet); }
            if (item.Name == REPLNG.strHelp) { rXXX.XSet(new string[] { REP.forms4oral1 }, ref this.bXSet); }
            if (item.Name == REPLNG.strHelpWindows) { rXXX.XHelp(REP.helpwindows, ref this.bXSet); }
            if (item.Name == REPLNG.strHelpPager) { rXXX.XHelp(REP.helppager, ref this.bXSet); }
            if (item.Name == REPLNG.r963PDWeekHelp) { rXXX.XHelp(REP.helpr963PDWeek, ref this.bXSet); }

            // A set flag skips this one rebuild and is cleared, so the next click renders again.
            if (!this.bXSet)
            {
                this.DoUpdateReport();
            }
            else
            {
                this.bXSet = false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Lists the special conditions from vehicle unit readouts, one body block per interval. Times
    /// are shown in UTC or local time depending on a setting stored on the vehicle.
    /// </summary>
    public class r964CarSpecificCondition : milaBexReport
    {
        private bbDBAppInfo ReportSettings;
        private bbKONTROLA TachoCheck;
        private bbKONTROLAVOZIDLA ReportVehicle;
        private bbKONTROLAUZIVATEL ReportWorker;
        private bool SettingsChanged;
        /// <summary>
        /// Set from the vehicle Params on each UpdateReport, and passed to DateFinal and
        /// SetReportInterval for every printed time.
        /// </summary>
        private bool UTC;
        private bool bXSet;
        /// <summary>
        /// Replaced by reportparams.DataCar in MakeReport; UpdateReport reads VycteniVozidel from
        /// it.
        /// </summary>
        private bbDataIVVozidlo data = new bbDataIVVozidlo();
        private TG_WAIT frmWait = new lornerex.Welmerio.Forms.TG_WAIT();

        public r964CarSpecificCondition()
        {
        }

        public r964CarSpecificCondition(bbLng lng)
        {
            this.BuildEngine();
        }

        private void BuildEngine()
        {
            this.Template = bbReportItemDocument.LoadFromResource(Resources.res.r964CarSpecificConditionEngine);
            this.Template.Localize(this.GetType(), null);
        }

        #region override properties

        public override string ReportID
        {
            get { return REP.r964VehicleProblems; }
        }

        public override string ReportName
        {
            get { return REPLNG.r964CarSpecificCondition; }
        }

        public override string ReportDescription
        {
            get { return REPLNG.DDNormTypeActive; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpVUData(); }
        }

        public override string[] WorkGroups
        {
            get
            {
                return new string[] {
                    REPLNG.strGroupTerminals
                };
            }
        }

        public override Image ReportIcon
        {
            get { return Resources.pic.JJ; }
        }

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaVozidla,
                    milaBexReportParams.ReportParamType.DataVozidlo
                };
            }
        }

        #endregion

        #region do print report

        /// <summary>
        /// Unlike the driver report, the commander is disposed before the first-init step, and
        /// rendering calls UpdateReport directly, without the wait-form wrapper.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            this.ReportSettings = reportparams.Info;
            this.TachoCheck = reportparams.Kontrola;
            this.ReportVehicle = reportparams.KontrolaVozidla;
            this.data = reportparams.DataCar;

            using (bbDBCommander db = this.ReportSettings.Database.CreateCommander())
            {
                this.ReportWorker = r9XX.LoadUser(db, this.TachoCheck);
            }
            
            // The first-init marker is kept on the vehicle's Params, so the pager text is set up
            // once per vehicle.
            if (this.ReportVehicle.Params.GetString(this.ReportID + REPLNG.strFirstInit) == string.Empty)
            {
                r9XX.FirstInitText(
                    this.ReportSettings,
                    this.TachoCheck,
                    this.ReportWorker,
                    new string[] { REPLNG.strPagerText },
                    ref this.SettingsChanged);
                this.ReportVehicle.Params.SetString(this.ReportID + REPLNG.strFirstInit, REP.strDone);
            }

            this.BuildEngine();
            this.UpdateReport();
        }

        public void UpdateReport()
        {
            this.Pages.ClearDocument();

            //update users report params
            if (this.SettingsChanged) { r9XX.UpdateUser(this.ReportSettings, ref this.ReportWorker, ref this.SettingsChanged); }

            //head
            AddBlock(REPLNG.strPageHeader);
            this.SetValue(REPLNG.strMainHeaderVU, REPLNG.strPrekriziKred, this.TachoCheck.CJ);
            r9XX.UserSet(this, this.ReportWorker);
            r9XX.SetValue(this, this.ReportWorker, REPLNG.strWitness);
            this.SetValue(REPLNG.strCompanyName, REPLNG.strPrekriziKred, this.TachoCheck.FRM_NAZEV);
            // Read again on every render, so after the cbUTC click handler calls XComboUTC on this
            // vehicle, the rebuild shows times in the matching mode.
            if (this.ReportVehicle.Params.GetString(this.ReportID + REPLNG.UsingUTCkod) == REP.strDone)
            {
                UTC = true;
                this.SetValue(REPLNG.cbUTC, REPLNG.strPrekriziKred, REPLNG.strUTCtime);
            }
            else
            {
                UTC = false;
                this.SetValue(REPLNG.cbUTC, REPLNG.strPrekriziKred, REPLNG.strLOCALtime);
            }
            this.SetValue(REPLNG.strVehicleRegPlate, REPLNG.strPrekriziKred, this.ReportVehicle.SPZ);
            this.SetValue(REPLNG.strReportKind, REPLNG.strPrekriziKred, bbSTAT.STR_STAT(this.ReportVehicle.STATEVID));
            Fmt.SetReportInterval(this, this.ReportVehicle.CAS_OD, this.ReportVehicle.CAS_DO, UTC);
            rXXX.FootService(this, this.ReportSettings);


            List<NormInterval> VUSpecifics;
            
            // if nothing in vehicle unit termins, Return
            if (this.data.VycteniVozidel.Count == 0)
            {
                this.AddBlock(REPLNG.strPageEmpty);
                return;
            }

            // The readouts become norm intervals, and CreateDoklads is run on that list before it
            // is printed.
            VUSpecifics = rXXX.GetSpecificsCar(this.data.VycteniVozidel);
            rXXX.CreateDoklads(VUSpecifics);


            foreach (NormInterval NormInt in VUSpecifics)
            {
                this.AddBlock(REPLNG.strPageBody);

                // Zero-length intervals get a date only when their GROUP equals TimeOldManual.
                // Other zero-length ones get a body block with just the note.
                if (NormInt.CAS_OD == NormInt.CAS_DO)
                {
                    if (NormInt.GROUP == ValbevoSpecificConditionType.TimeOldManual.ToString()) //ZMĚNA NASTAVENÍ ČASU V TACHOGRAFU
                    {
                        this.SetValue(REPLNG.strDateFromTo, REPLNG.strPrekriziKred, rXXX.DateFinal(NormInt.CAS_OD, UTC).ToString());
                        this.SetValue(REPLNG.strDuration, REPLNG.strPrekriziKred, string.Empty);
                    }
                }
                else
                {
                    // Start and end are joined by CRLF. The duration is CAS_DO minus CAS_OD, so an
                    // interval from 08:15 to 10:45 shows 2 h 30 min.
                    this.SetValue(REPLNG.strDateFromTo, REPLNG.strPrekriziKred, rXXX.DateFinal(NormInt.CAS_OD, UTC).ToString() + REP.CRLFString + rXXX.DateFinal(NormInt.CAS_DO, UTC).ToString());
                    this.SetValue(REPLNG.strDuration, REPLNG.strPrekriziKred, Fmt.DateTimeToHhMmString(NormInt.CAS_DO - NormInt.CAS_OD));
                }
                this.SetValue(REPLNG.strPageBody, REPLNG.strPrekriziKred, NormInt.Note);
            }
        }
        #endregion

        #region milaBexReport-bbDocument Event Handlers

        public override Image GetImage(string name)
        {
            if (name == REPLNG.strLogoPIC) return Resources.pic.LogoBB;
            return null;
        }

        /// <summary>
        /// Same dispatch pattern as the driver report; the rebuild calls UpdateReport directly,
        /// unless bXSet was set.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            if (item.Name == REPLNG.strCompanyName) { this.DoReportEvent(REPLNG.strJumptobutton, null); }
            if (item.Name == REPLNG.strMainHeaderVU) { this.DoReportEvent(REPLNG.strShowverze, null); }
            if (item.Name == REPLNG.strWitness) { rXXX.XTextDB(this.ReportSettings, this.ReportWorker, REPLNG.strWitness, ref this.SettingsChanged); }
            if (item.Name == REPLNG.strPagerTextEdit) { rXXX.XTextDB(this.ReportSettings, this.ReportWorker, REPLNG.strPagerText, ref this.SettingsChanged); }
            if (item.Name == REPLNG.strUserDelete) { r9XX.ItemDeleteDB(this.ReportSettings, this.ReportWorker, REPLNG.strPagerText, ref this.SettingsChanged); }
            if (item.Name == REPLNG.cbUTC) { r9XX.XComboUTC(this.ReportVehicle, this.ReportID); }
            if (item.Name == REPLNG.strHelp) { rXXX.XSet(new string[] { REP.forms4oral1 }, ref this.bXSet); }

            if (!this.bXSet)
            {
                this.UpdateReport();
            }
            else
            {
                this.bXSet = false;
            }

        }
        #endregion
    }

}
