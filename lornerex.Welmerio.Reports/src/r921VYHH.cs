/*
 * Builds an interactive report for one driver control. MakeReport takes the application, control
 * and driver-data parameters, loads the checking user and the car through one database commander,
 * loads the localized template and then calls UpdateReport. UpdateReport clears the page and
 * rebuilds every block from scratch, reading its options from string parameters stored on
 * iKontrolaRidici and from fields such as the selected norm, sort column and graph image.
 * ActiveItemClicked changes a parameter or field according to the clicked item's name and then
 * rebuilds the page, unless a help call leaves showhelp set. MakeReport has to run before
 * UpdateReport or any click, because both read the fields it fills.
 */
using System;
using System.Collections;
using System.Drawing;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report whose state between rebuilds lives partly in these fields and partly in the Params of
    /// the driver control, so a click only has to change one of them before the page is
    /// regenerated.
    /// </summary>
    public class r921VYHH : milaBexReport
    {
        bbDBAppInfo iInfo = null;
        bbKONTROLA iKontrola = null;
        bbKONTROLARIDICI iKontrolaRidici = null;
        bbKONTROLAVOZIDLA iKVozidlo = null;
        bbKONTROLAVOZIDLA iKVOZIDLONew = null;
        bbKONTROLAUZIVATEL iKusr = null;
        /// <summary>
        /// Starts as an empty instance, so it is not null before MakeReport replaces it with the
        /// supplied driver data.
        /// </summary>
        bbDataIVRidic iDataIbyRidici = new bbDataIVRidic();
        /// <summary>
        /// Set when the car panel is clicked, and checked by the next UpdateReport to reload the
        /// car.
        /// </summary>
        bool iChangeCar = false;
        bool _ChangeUser = false;
        /// <summary>
        /// Filled by r9XX.LoadCar through ref and compared with iKontrolaRidici.ID_KVOZIDLO on
        /// every rebuild to see whether the control now points at another car.
        /// </summary>
        long iCarIDFromParam = 0;
        /// <summary>
        /// Supplied from outside through SetImage; while it is null the graph options are cleared
        /// and the graph block is never added.
        /// </summary>
        Bitmap? iReportImage = null;
        /// <summary>
        /// Passed by ref to rXXX.XHelp; when it comes back true the next rebuild is skipped once.
        /// </summary>
        bool showhelp = false;
        /// <summary>
        /// Column key chosen by the sort header clicks; it stays empty until a header is clicked.
        /// </summary>
        string sortedBy = string.Empty;
        bool iSortUP = false;
        AetrResults iRadekNormy = new AetrResults();
        /// <summary>
        /// Norm result chosen by rXXX.PrepareNorms; null means no single norm is chosen, and
        /// UpdateReport then lists every norm in iRadekNormy.
        /// </summary>
        AetrResult iNormSelected = null;
        bool _NormText = false;
        /// <summary>
        /// Chooses between listing result and user messages in separate blocks (true) and one
        /// merged sorted list (false); toggled by clicking the validation item.
        /// </summary>
        bool isFirstResult = true;
        /// <summary>
        /// Leaves Template unset; MakeReport loads it before building, so this form works only
        /// through MakeReport.
        /// </summary>
        public r921VYHH()
            : base()
        {
        }
        /// <summary>
        /// Loads the template immediately; the lng argument itself is not used here.
        /// </summary>
        public r921VYHH(bbLng lng)
            : base()
        {
            Language_801902CC16F14A15A0EED683363A3A8B();
        }
        void Language_801902CC16F14A15A0EED683363A3A8B()
        {
            // Each call replaces Template with a fresh copy from resources, which MakeReport
            // relies on to discard the previous document before rebuilding.
            Template = bbReportItemDocument.LoadFromResource(Resources.c6d67786b0bb23740ac848adf4cf7362());
            Template.Localize(this.GetType());
        }
        #region BasicProperties
        public override string ReportID { get { return myText.R_921_VYUHLEDANI_KON_RIDIC_ZAZN; } }
        public override string ReportName { get { return myText.R_921_ZAJ_SK_REPORT; } }
        public override string ReportDescription { get { return string.Empty; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpHUN(); } }
        public override string[] WorkGroups { get { return new string[] { myText.CONST_HUNWORKGROUP }; } }
        public override Image? ReportIcon { get { return Resources.e9729d3f18ee28ace6da83358f2bb34b(); } }
        /// <summary>
        /// Returns true only when the requested language equals myText.cs_CZ.
        /// </summary>
        protected override bool LanguageEnabledCode(string language) { return language == myText.cs_CZ; }
        /// <summary>
        /// Lists the four parameter kinds that MakeReport reads from milaBexReportParams.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] { 
                    milaBexReportParams.ReportParamType.AppInfo, 
                    milaBexReportParams.ReportParamType.Kontrola, 
                    milaBexReportParams.ReportParamType.KontrolaRidici, 
                    milaBexReportParams.ReportParamType.DataRidic };
            }
        }
        #endregion
        #region ReportMethods
        /// <summary>
        /// Entry point for a new set of parameters; it overwrites all four parameter fields, so
        /// calling it again rebinds the report to another control.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            iInfo = reportparams.Info;
            iKontrola = reportparams.Kontrola;
            iKontrolaRidici = reportparams.KontrolaRidici;
            iDataIbyRidici = reportparams.DataDriver;
            // The commander is disposed after the user and car are loaded, so later reloads in
            // UpdateReport go through iInfo instead.
            using (bbDBCommander db = iInfo.Database.CreateCommander())
            {
                iKusr = r9XX.LoadUser(db, iKontrola);
                iKVozidlo = r9XX.LoadCar(db, iKontrolaRidici, ref iCarIDFromParam);
                // An empty marker parameter means this control has not yet been initialised for
                // this report; once myText.d_0 is stored, later calls skip FirstInitText.
                if (iKontrolaRidici.Params.GetString(ReportID + myText.Text906) == string.Empty)
                {
                    r9XX.FirstInitText(iInfo, iKontrola, iKusr, new string[2] { myText.XwhoChecked, myText.XwhoCheckedBy }, ref _ChangeUser);
                    iKontrolaRidici.Params.SetString(ReportID + myText.Text906, myText.d_0);
                }
            }
            // The template is loaded after the data so that UpdateReport starts from an unmodified
            // document.
            Language_801902CC16F14A15A0EED683363A3A8B();
            UpdateReport();
        }
        /// <summary>
        /// Rebuilds the whole page; the order of AddBlock calls is the order of sections in the
        /// output, so new blocks must be inserted at their place in this sequence.
        /// </summary>
        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);
            // Clears the previous content first, because every block below is appended and would
            // otherwise be duplicated on each click.
            Pages.ClearDocument();
            bool driverHour = rXXX.GetBool(iKontrolaRidici.Params.GetString(myText.XdriverIdcards));
            bool undefOper = rXXX.GetBool(iKontrolaRidici, myText.XundefOperation);
            bool undefDriver = rXXX.GetBool(iKontrolaRidici.Params.GetString(myText.XundefDriver));
            bool shortBreak = rXXX.GetBool(iKontrolaRidici.Params.GetString(myText.XshortBreak));
            // _ChangeUser is set by the note handlers in ActiveItemClicked and passed by ref, so
            // UpdateUser can reset it after reloading the user.
            if (_ChangeUser) { r9XX.UpdateUser(iInfo, ref iKusr, ref _ChangeUser); }
            // Reloads the car when the control's car ID no longer matches the ID recorded at load
            // time.
            if (iCarIDFromParam != iKontrolaRidici.ID_KVOZIDLO)
            { r9XX.UpdateCar(iInfo, iKontrolaRidici, ref iKVozidlo, ref iCarIDFromParam, ref iChangeCar); }
            // A click on the car panel forces a reload even when the IDs still match; a null car
            // skips this step.
            if (iChangeCar && iKVozidlo != null) { r9XX.UpdateCar(iInfo, iKontrolaRidici, ref iKVozidlo, ref iCarIDFromParam, ref iChangeCar); }
            AddBlock(myText.R_HUN_REP_START);
            r906.UpdateKon(this, iKontrola, iKontrolaRidici, iKusr, iKVozidlo, iKVOZIDLONew);
            if (iKVozidlo != null) { SetValue(myText.XpanelSPZ, myText.YtextText, iKVozidlo.SPZ); }
            else { SetValue(myText.XpanelSPZ, myText.YtextText, string.Empty); }
            // One minute is taken off CAS_DO so the end shown is the last minute included: a
            // control ending at 10:00 is shown ending at 09:59.
            SetValue(myText.XdatetimeTimeControl, myText.YtextText, iKontrolaRidici.CAS_OD.ToLocalTime().ToShortDateString() + myText.XtimeInto + iKontrolaRidici.CAS_OD.ToLocalTime().ToShortTimeString() + myText.XtimeTo + iKontrolaRidici.CAS_DO.AddMinutes(-1).ToLocalTime().ToShortDateString() + myText.XtimeInto + iKontrolaRidici.CAS_DO.AddMinutes(-1).ToLocalTime().ToShortTimeString() + myText.XtimeControl2);
            rXXX.PrepareNorms(this, iDataIbyRidici, iKontrolaRidici, ref iNormSelected, ref iRadekNormy);
            SetValue(myText.XgroupsExist, myText.YbooleanChecked , rXXX.AreGroups(this, iDataIbyRidici));
            SetValue(myText.XgroupsExist, myText.YtextText, REPLNG.GroupsRes + myText.KbRadka + rXXX.GetGroupDescription(this, iDataIbyRidici.Aetr.Results, iKontrolaRidici));
            // The norm option is checked whenever at least one norm result exists, before the
            // caption cases below adjust it.
            if (iRadekNormy.Count > 0) { SetValue(myText.XaetrNormCheckedItem, myText.YbooleanChecked , true); }
            else { SetValue(myText.XaetrNormCheckedItem, myText.YbooleanChecked , false); }
            // A chosen norm's description is shown; with exactly one norm its description is shown
            // and the option unchecked; otherwise rXXX.GetNormsDescription describes all norms.
            if (iNormSelected != null) { SetValue(myText.XaetrNormCheckedItem, myText.YtextText, REPLNG.Caption906 + myText.XtimeInto + iNormSelected.Norma.Description); }
            else if (iRadekNormy.Count == 1)
            {
                SetValue(myText.XaetrNormCheckedItem, myText.YbooleanChecked , false);
                SetValue(myText.XaetrNormCheckedItem, myText.YtextText, REPLNG.Caption906 + myText.XtimeInto + iRadekNormy[0].Norma.Description);
            }
            else { SetValue(myText.XaetrNormCheckedItem, myText.YtextText, REPLNG.Caption906 + myText.XtimeInto + rXXX.GetNormsDescription(iRadekNormy)); }
            AddBlock(myText.R_HUN_REP_NORMYSET_START);
            r9XX.SetValue(this, iKontrolaRidici, new string[] { myText.XchangeSorting, myText.XchangeSortingDescend, myText.XundefOperation, myText.XdriverIdcards, myText.XundefDriver, myText.XrefreshData, myText.XsettingDriver, myText.XsettingChanged, myText.XoptionExtra, myText.XRemovedPeriods });
            // With an image the graph option is filled from the stored parameter; without one its
            // text is cleared and it is unchecked.
            if (iReportImage != null) { r9XX.SetValue(this, iKontrolaRidici, myText.XgraphSummary); }
            else { SetValue(myText.XgraphSummary, myText.YtextText, string.Empty); SetValue(myText.XgraphSummary, myText.YbooleanChecked , false); }
            // The time-modification section is printed only while the removed-periods parameter
            // holds a value.
            if (iKontrolaRidici.Params.GetString(myText.XRemovedPeriods) != string.Empty)
            {
                AddBlock(myText.R_HUN_REP_NORMYSET_TIMEMODS_START);
                // rXXX.GetConfigList takes the configuration changes for the control's CAS_OD to
                // CAS_DO range; each one becomes an item row with time, norm and group, and time
                // zone.
                List<AetrNormySkupinaZmena> az = rXXX.GetConfigList(iDataIbyRidici.Aetr, iKontrolaRidici.CAS_OD, iKontrolaRidici.CAS_DO);
                foreach (AetrNormySkupinaZmena aezNorm in az)
                {
                    AddBlock(myText.R_HUN_REP_NORMYSET_TIMEMODS_ITEM);
                    SetValue(myText.tbrowTimePeriods, myText.YtextText, aezNorm.Cas.ToLocalTime().ToString(myText.DateTimeFormat));
                    SetValue(myText.XtimePeriodsNormName, myText.YtextText, aezNorm.Norma.Description + myText.t1021 + aezNorm.Norma.Group.Description + myText.t1020);
                    SetValue(myText.XtimePeriodsTimeZone, myText.YtextText, aezNorm.TimeZoneID);
                }
                AddBlock(myText.R_HUN_REP_NORMYSET_TIMEMODS_END);
            }
            AddBlock(myText.R_HUN_REPORT_END);
            SetValue(myText.XlblPrintDate, myText.YtextText, DateTime.Now.ToLongDateString());
            // The graph block needs both an image and the graph parameter set to myText.d_0.
            if (iReportImage != null && iKontrolaRidici.Params.GetString(myText.XgraphSummary) == myText.d_0)
            { AddBlock(myText.R_HUN_REPORT_GRAPH); }
            AddBlock(myText.R_HUN_RADEK);
            // Colours the validation item for the mode in effect at the start of this rebuild; the
            // chosen-norm branch below can still switch the mode.
            if (isFirstResult) { SetValue(myText.XvalidationReport, myText.YuCollors, Color.YellowGreen); SetValue(myText.XvalidationReport, myText.YuCollors_Fore, Color.Black); }
            else { SetValue(myText.XvalidationReport, myText.YuCollors_Fore, Color.White); }
            // A non-empty description means user messages are to be included; it depends on the
            // two sorting options.
            string userString = rXXX.GetUserDescription(rXXX.GetBool(iKontrolaRidici.Params.GetString(myText.XchangeSorting)), rXXX.GetBool(iKontrolaRidici.Params.GetString(myText.XchangeSortingDescend)));
            // Three layouts follow: a chosen norm, all norms in separate blocks, or all norms
            // merged into one list.
            if (iNormSelected != null)
            {
                // Without user messages there is nothing separate to show, so the mode drops to
                // merged and the validation item is hidden; isFirstResult stays false for later
                // rebuilds.
                if (userString.Length == 0) { isFirstResult = false; SetValue(myText.R_HUN_RADEK, myText.XvalidationReport, myText.YuCollors_Fore, Color.Transparent); SetValue(myText.R_HUN_RADEK, myText.XvalidationReport, myText.YbooleanChecked , false); }
                // Merged mode adds the user messages to the norm's result messages so both are
                // sorted together.
                if (!isFirstResult)
                {
                    AetrMessages am1 = rXXX.AddResultMess(iNormSelected.Messages, iKontrolaRidici.CAS_OD, iKontrolaRidici.CAS_DO, driverHour, undefOper, undefDriver, shortBreak);
                    rXXX.AddUserMess(am1, iDataIbyRidici.Aetr.UserMessages, iKontrolaRidici.CAS_OD, iKontrolaRidici.CAS_DO, rXXX.GetBool(iKontrolaRidici, myText.XchangeSorting), rXXX.GetBool(iKontrolaRidici, myText.XchangeSortingDescend));
                    Array arAO = rXXX.Sort(am1, sortedBy, iSortUP);
                    r906.WriteMessHun(this, arAO, iKontrolaRidici, driverHour);
                }
                else
                {
                    // Separate mode writes the norm's messages first, then the user messages under
                    // their own heading when there are any.
                    Array aoar = rXXX.Sort(rXXX.AddResultMess(iNormSelected.Messages, iKontrolaRidici.CAS_OD, iKontrolaRidici.CAS_DO, driverHour, undefOper, undefDriver, shortBreak), sortedBy, iSortUP);
                    r906.WriteMessHun(this, aoar, iKontrolaRidici, driverHour);
                    if (userString.Length > 0)
                    {
                        AddBlock(myText.R_HUN_REPORT_RADKYFAILED_VALD); SetValue(myText.XuserData, myText.YtextText, userString);
                        AetrMessages am2 = new AetrMessages();
                        rXXX.AddUserMess(am2, iDataIbyRidici.Aetr.UserMessages, iKontrolaRidici.CAS_OD, iKontrolaRidici.CAS_DO, rXXX.GetBool(iKontrolaRidici, myText.XchangeSorting), rXXX.GetBool(iKontrolaRidici, myText.XchangeSortingDescend));
                        Array arAO2 = rXXX.Sort(am2, sortedBy, iSortUP);
                        r906.WriteMessHun(this, arAO2, iKontrolaRidici, driverHour);
                    }
                }
            }
            else if (isFirstResult)
            {
                // Each norm gets its own heading row, followed by its time-filtered, sorted
                // messages.
                foreach (AetrResult ar in iRadekNormy)
                {
                    AddBlock(myText.R_HUN_REPORT_RADKYFAILED_VALD); SetValue(myText.XuserData, myText.YtextText, ar.Norma.Description);
                    Array arAO = rXXX.Sort(rXXX.AddResultMess(ar.Messages, iKontrolaRidici.CAS_OD, iKontrolaRidici.CAS_DO, driverHour, undefOper, undefDriver, shortBreak), sortedBy, iSortUP);
                    r906.WriteMessHun(this, arAO, iKontrolaRidici, driverHour);
                }
                // User messages follow as a last separate block, collected into a new list so they
                // are not mixed with norm messages.
                if (userString.Length > 0)
                {
                    AddBlock(myText.R_HUN_REPORT_RADKYFAILED_VALD); SetValue(myText.XuserData, myText.YtextText, userString);
                    AetrMessages am01 = new AetrMessages();
                    rXXX.AddUserMess(am01, iDataIbyRidici.Aetr.UserMessages, iKontrolaRidici.CAS_OD, iKontrolaRidici.CAS_DO, rXXX.GetBool(iKontrolaRidici, myText.XchangeSorting), rXXX.GetBool(iKontrolaRidici, myText.XchangeSortingDescend));
                    Array arAO2 = rXXX.Sort(am01, sortedBy, iSortUP);
                    r906.WriteMessHun(this, arAO2, iKontrolaRidici, driverHour);
                }
            }
            else
            {
                // Merged mode collects the messages of every norm and the user messages into one
                // list before sorting, so the order crosses norm boundaries.
                AetrMessages aetrHun = new AetrMessages();
                foreach (AetrResult ar in iRadekNormy)
                {
                    aetrHun.AddRange(rXXX.AddResultMess(ar.Messages, iKontrolaRidici.CAS_OD, iKontrolaRidici.CAS_DO, driverHour, undefOper, undefDriver, shortBreak));
                }
                rXXX.AddUserMess(aetrHun, iDataIbyRidici.Aetr.UserMessages, iKontrolaRidici.CAS_OD, iKontrolaRidici.CAS_DO, rXXX.GetBool(iKontrolaRidici, myText.XchangeSorting), rXXX.GetBool(iKontrolaRidici, myText.XchangeSortingDescend));
                Array aoar = rXXX.Sort(aetrHun, sortedBy, iSortUP);
                r906.WriteMessHun(this, aoar, iKontrolaRidici, driverHour);
            }
            // Each optional block below is printed only while its parameter is not empty.
            if (iKontrolaRidici.Params.GetString(myText.XrefreshData) != string.Empty) { r906.UpdateFixs(this, iKontrolaRidici, iDataIbyRidici, _NormText); }
            if (iKontrolaRidici.Params.GetString(myText.XsettingDriver) != string.Empty)
            {
                AddBlock(myText.R_HUN_REPORT_RADKYRW1);
                r9XX.SetValue(this, iKontrolaRidici, myText.XsettingDriverInfo);
            }
            if (iKontrolaRidici.Params.GetString(myText.XsettingChanged) != string.Empty)
            {
                AddBlock(myText.R_HUN_REPORT_RADKYNEW);
                r9XX.SetValue(this, iKusr, myText.XwhoCheckedBy);
            }
            AddBlock(myText.R_HUN_REPORT_FOOTER);
        }
        /// <summary>
        /// Stores the graph bitmap; it takes effect on the next UpdateReport.
        /// </summary>
        public void SetImage(Bitmap? img) { iReportImage = img; }
        /// <summary>
        /// Gives the template its images by name: the graph from SetImage, the rest from resources;
        /// unknown names get null.
        /// </summary>
        public override Image? GetImage(string name)
        {
            if (name == myText.R_HUN_GRAPH) { return iReportImage; }
            if (name == myText.R_HUN_IC_RADEK) { return Resources.f4a1b02503cfe426fe2888eda6c08f66(); }
            if (name == myText.R_HUN_IC_PANEL) { return Resources.bd81d0b3300a168415b90ea567f1583a(); }
            if (name == myText.R_HUN_IC_USERSPANEL) { return Resources.f518cc0a858e9413474c54ec39a2dd9e(); }
            if (name == myText.R_HUN_IC_PRINTPANEL) { return Resources.f661ba69605eab42d0d2d50c800d95b5(); }
            if (name == myText.R_GENERIC_BANNER) { return Resources.abd7fd9c0a7e9a87e4813038ebb88efc(); }
            return null;
        }
        /// <summary>
        /// Each if checks the item name independently, and after one pass the page is rebuilt
        /// unless a help call set showhelp.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object? userParams)
        {
            if (item.Name == myText.XpanelWelmerioReport) { DoReportEvent(myText.NG_REPORTSHOW, null); }
            if (item.Name == myText.NG_DETAIL) { DoReportEvent(myText.NG_CONTROLSHOW, null); }
            // Raises the car-changed event and marks the car for reload on the next rebuild.
            if (item.Name == myText.XpanelSPZ) { DoReportEvent(myText.NG_CARCHANGED, null); iChangeCar = true; }
            if (item.Name == myText.XdriverIdcards) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XundefDriver) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XshortBreak) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XchangeSorting) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XchangeSortingDescend) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XundefOperation) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XrefreshData) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XsettingDriver) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XgraphSummary) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XsettingChanged) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XoptionExtra) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XRemovedPeriods) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XoptionNote) { rXXX.XCheck(iKontrolaRidici, item.Name); }
            // Swaps between separate and merged message lists.
            if (item.Name == myText.XvalidationReport) { isFirstResult = !isFirstResult; }
            // Every header click sets the column and flips the direction, even when the column
            // changes; starting from false, the first click sorts with iSortUP true.
            if (item.Name == myText.HeaderReportManyDays) { sortedBy = myText.XlabelSpz; iSortUP = !iSortUP; }
            if (item.Name == myText.HeaderReportManyDay) { sortedBy = myText.XlabelDate; iSortUP = !iSortUP; }
            if (item.Name == myText.HeaderReportOneDay) { sortedBy = myText.YtextText; iSortUP = !iSortUP; }
            if (item.Name == myText.XgroupsExist) { rXXX.XGroupResult(ReportID, iKontrolaRidici); }
            // Offers the norms list as a combo and stores the choice under the report's
            // selected-norm parameter for PrepareNorms to read.
            if (item.Name == myText.XaetrNormCheckedItem) { r9XX.XCombo(iKontrolaRidici, ReportID + myText.ZR_SELECTED_NORM, rXXX.GetNormsList(ReportID, iNormSelected, iRadekNormy)); }
            if (item.Name == myText.XusertNote) { rXXX.XTextDB(iInfo, iKusr, myText.XwhoChecked, ref _ChangeUser); }
            if (item.Name == myText.XusertNoteDelete) { r9XX.ItemDeleteDB(iInfo, iKusr, myText.XwhoChecked, ref _ChangeUser); }
            if (item.Name == myText.XwhoCheckedBy) { rXXX.XTextDB(iInfo, iKusr, myText.XwhoCheckedBy, ref _ChangeUser); }
            if (item.Name == myText.XsettingDriverInfo) { rXXX.XText(iKontrolaRidici, item.Name); }
            if (item.Name == myText.XIconControl) { rXXX.XHelp(myText.KbZR921HelpEN, ref showhelp); }
            if (item.Name == myText.XpanelEAetrHun) { rXXX.XHelp(myText.XpanelEAetrHun, ref showhelp); }
            // A help display suppresses the rebuild once and clears the flag, so the next click
            // rebuilds as usual.
            if (showhelp == false) { UpdateReport(); }
            else { showhelp = false; }
        }
        #endregion
    }
}
