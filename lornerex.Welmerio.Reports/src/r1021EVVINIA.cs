/*
 * Builds an interactive control report from a resource template. MakeReport stores the host's
 * parameters, loads the inspecting user, the co-driver, vehicle and trailer records through one
 * database commander, and then calls UpdateReport, which clears the document and rebuilds it by
 * adding named blocks and filling their items. The err field comes from the control's passenger
 * and goods flags; it is appended to the opening block names and switches which groups of values
 * the page methods write, so it must be computed before they run. ActiveItemClicked is the other
 * entry point: each clicked item raises a report event, edits a parameter on the control,
 * driver-control or user record, or sets an update flag, and the document is then rebuilt unless a
 * help action set the help flag. UpdateReport reads those flags and the stored record IDs to
 * decide whether the co-driver, vehicle and trailer must be refreshed before rendering.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using lornerex.DBII;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// State lives in the fields below between MakeReport and later clicks, so MakeReport must run
    /// before UpdateReport or ActiveItemClicked; both dereference kontrola, driverControl and
    /// KontrolaUzivatel without null checks.
    /// </summary>
    public class r1021EVVINIA : milaBexReport
    {
        /// <summary>
        /// Layout selector. It is empty or REPENG.PassCheckStateYes, and it is recomputed at the
        /// start of every UpdateReport. UpdateCar, UpdateCheckPG1 and UpdateCheckPG2 read it, so
        /// they only see the current value when called after that computation.
        /// </summary>
        string err = string.Empty;
        /// <summary>
        /// Supplies the database used both for the initial loads and for the DB-backed edits made
        /// from click handlers.
        /// </summary>
        private bbDBAppInfo appInfo;
        /// <summary>
        /// Control record; its flags and Params are edited by clicks and read on every rebuild.
        /// </summary>
        private bbKONTROLA kontrola;
        /// <summary>
        /// Per-driver control record. Its ID_KSPOLUJEZDEC, ID_KVOZIDLO and ID_KPRIVES are compared
        /// against the IDs stored below to detect a changed selection.
        /// </summary>
        private bbKONTROLARIDICI driverControl;
        /// <summary>
        /// Co-driver, vehicle and trailer records may be null. UpdateCoDriver, UpdateCar and
        /// UpdateTrailer then blank their items instead of reading fields.
        /// </summary>
        private bbKONTROLARIDICI ridicSpoluNew;
        private bbKONTROLAVOZIDLA vozidloNew;
        private bbKONTROLAVOZIDLA privesNew;
        private bbDataIVRidic dataDriver;
        private milaBexReportParams reportParams;
        /// <summary>
        /// Loaded for the control's ID_KONTROLA and ID_UZIVATEL; UpdateReport adds one receipt
        /// block per entry, so it must not be null.
        /// </summary>
        private bbKONTROLAUZIVATEL[] KontrolaUzivatels;
        /// <summary>
        /// User-specific record of this control. UpdateKon reads its ControlTeam parameter, and the
        /// ControlTeam, Thanks and Receipt handlers edit it.
        /// </summary>
        private bbKONTROLAUZIVATEL KontrolaUzivatel;
        /// <summary>
        /// Replaced by the result of bbUZIVATEL.LoadByID in MakeReport.
        /// </summary>
        private bbUZIVATEL user = new bbUZIVATEL();
        /// <summary>
        /// Set through ref by the help handlers. When true at the end of ActiveItemClicked, the
        /// rebuild is skipped and the flag is reset to false.
        /// </summary>
        private bool help;

        /// <summary>
        /// IDs of the vehicle, co-driver and trailer records currently held. They are filled by the
        /// loaders in MakeReport and passed by ref to the update helpers, so those helpers can
        /// change them.
        /// </summary>
        private long ID_KONTROLAVOZIDLO;
        private long ID_KSPOLUJEZDEC;
        private long ID_KPRIVES;

        /// <summary>
        /// Pending-change flags. Click handlers set them, and UpdateReport uses them to force a
        /// refresh of the matching record even when its ID has not changed.
        /// </summary>
        private bool updateUser;
        private bool updateRidic;
        private bool updateCar;
        private bool updateTrailer;

        /// <summary>
        /// Both are passed by ref to rXXX.PrepareNorms on every rebuild. AetrResults starts as an
        /// empty collection.
        /// </summary>
        private AetrResult miAetrEcoResult;
        private AetrResults AetrResults = new AetrResults();

        /// <summary>
        /// Does not load a template; MakeReport calls InitializeComponent itself, so a report
        /// created this way is usable only after MakeReport.
        /// </summary>
        public r1021EVVINIA()
        { }

        /// <summary>
        /// Loads the template at construction. MakeReport loads it again before rendering.
        /// </summary>
        public r1021EVVINIA(lornerex.App.bbLng lng)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each call assigns a freshly loaded copy of the embedded template to Template and
        /// localizes it for this report type.
        /// </summary>
        private void InitializeComponent()
        {
            this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::Reports.Resource.r1021EVVINIA);
            this.Template.Localize(this.GetType());
        }

        /// <summary>
        /// ReportID also prefixes the parameter keys stored in driverControl.Params, such as the
        /// first-init marker and the two driver-card values.
        /// </summary>
        public override string ReportID
        {
            get { return REPID.ReportID; }
        }
        public override string ReportName
        {
            get { return REPID.ReportName; }
        }
        public override string ReportDescription
        {
            get { return REPID.ReportDescription; }
        }

        /// <summary>
        /// Returns a new grpExpired instance on each access.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }
        /// <summary>
        /// The report belongs to a single work group.
        /// </summary>
        public override string[] WorkGroups
        {
            get { return new string[] { REPID.ReportGroup }; }
        }

        public override Image ReportIcon
        {
            get
            {
                return global::Reports.Icon1024.icon;
            }
        }
        /// <summary>
        /// Plain string equality, so only a language string exactly equal to REPID.EnableLanguage
        /// enables the code.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        { return language == REPID.EnableLanguage; }

        /// <summary>
        /// The four parameters the host must supply. MakeReport reads Info, Kontrola,
        /// KontrolaRidici and DataDriver from them.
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

        /// <summary>
        /// Order matters: the parameters are copied into fields first, then the template is loaded,
        /// the records are read, one-time initialisation runs, and only then is the document
        /// rendered.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            dataDriver = reportparams.DataDriver;
            driverControl = reportparams.KontrolaRidici;
            this.reportParams = reportparams;

            // Loaded here so that an instance built with the parameterless constructor still has a
            // template before blocks are added.
            this.InitializeComponent();

            // The commander is disposed when this block ends. Later writes from click handlers go
            // through appInfo and the helper methods instead.
            using (bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                user = bbUZIVATEL.LoadByID(cmd, kontrola.ID_UZIVATEL);
                // Loads the user record of this control; UpdateKon and the user-related click
                // handlers rely on it being non-null.
                KontrolaUzivatel = r9XX.LoadUser(cmd, kontrola);
                KontrolaUzivatels = bbKONTROLAUZIVATEL.Load(cmd, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                // Each loader receives the driver-control record and writes the loaded record's ID
                // into the matching field by ref. UpdateReport later compares that ID with
                // driverControl's current one.
                ridicSpoluNew = r9XX.LoadCoDriver(cmd, driverControl, ref ID_KSPOLUJEZDEC);
                vozidloNew = r9XX.LoadCar(cmd, driverControl, ref ID_KONTROLAVOZIDLO);
                privesNew = r9XX.LoadTrailer(cmd, driverControl, ref ID_KPRIVES);
            }

            // The marker key is ReportID plus ParamInitKonID. An empty value means this
            // driver-control record has not yet been initialised for this report; after
            // FirstInitText the marker is set to ParamTrue, so the initialisation runs once per
            // record while its Params keep the value.
            if (driverControl.Params.GetString(this.ReportID + REPENG.ParamInitKonID) == string.Empty)
            {
                // Initialises the ControlState and ControlTeam texts of the user record and may
                // raise updateUser by ref, which the following UpdateReport then acts on.
                r9XX.FirstInitText(appInfo, kontrola, KontrolaUzivatel, new string[] { REPENG.ControlState, REPENG.ControlTeam }, ref updateUser);
                driverControl.Params.SetString(this.ReportID + REPENG.ParamInitKonID, REPENG.ParamTrue);
            }
            // First render; later renders come from ActiveItemClicked.
            UpdateReport();
        }


        /// <summary>
        /// Rebuilds the whole document from scratch. Pending record changes are applied first, then
        /// err is derived, the opening block is added and filled, the norms and messages are
        /// evaluated, the second block and the receipt blocks follow, and the closing block is
        /// added last.
        /// </summary>
        public void UpdateReport()
        {
            // Saves pending user-record edits before any values are rendered, so the page shows
            // the edited texts.
            if (updateUser == true)
            {
                r9XX.UpdateUser(appInfo, ref KontrolaUzivatel, ref updateUser);
            }

            // The driver control now points at a different co-driver than the one held, so the
            // helper is called with the record, ID and flag by ref and may replace any of them.
            if (ID_KSPOLUJEZDEC != driverControl.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(appInfo, driverControl, ref ridicSpoluNew, ref ID_KSPOLUJEZDEC, ref updateRidic);
            }

            // A click on a co-driver item sets updateRidic. This second call refreshes the held
            // record even if its ID did not change, and it only runs when a co-driver record
            // exists.
            if (updateRidic == true && ridicSpoluNew != null)
            {
                r9XX.UpdateCoDriver(appInfo, driverControl, ref ridicSpoluNew, ref ID_KSPOLUJEZDEC, ref updateRidic);
            }

            // Same pattern as the co-driver: an ID mismatch with driverControl.ID_KVOZIDLO, or the
            // updateCar flag set by a vehicle click or a DB edit, leads to the helper call.
            if (ID_KONTROLAVOZIDLO != driverControl.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(appInfo, driverControl, ref vozidloNew, ref ID_KONTROLAVOZIDLO, ref updateCar);
            }

            if (updateCar == true && vozidloNew != null)
            {
                r9XX.UpdateCar(appInfo, driverControl, ref vozidloNew, ref ID_KONTROLAVOZIDLO, ref updateCar);
            }

            // Same pattern for the trailer, driven by driverControl.ID_KPRIVES and updateTrailer.
            if (ID_KPRIVES != driverControl.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, driverControl, ref privesNew, ref ID_KPRIVES, ref updateTrailer);
            }

            if (updateTrailer == true && privesNew != null)
            {
                r9XX.UpdateTrailer(appInfo, driverControl, ref privesNew, ref ID_KPRIVES, ref updateTrailer);
            }
            // Empties the document so the blocks added below are not appended to those of the
            // previous render.
            this.Pages.ClearDocument();

            // err becomes PassCheckStateYes only when FIR_OSOBY_BOOL is true and FIR_ZBOZI_BOOL is
            // not. For example, passengers true and goods true gives an empty err; passengers
            // false gives an empty err regardless of goods.
            if (kontrola.FIR_OSOBY_BOOL == true)
            {
                err = REPENG.PassCheckStateYes;
            }
            else
            { err = string.Empty; }
            // The goods flag overrides the passenger flag. The two option-label clicks set the
            // flags as opposites, but flags loaded from data can both be true.
            if (kontrola.FIR_ZBOZI_BOOL == true)
            {
                err = string.Empty;
            }

            // The block name is the base name plus the err suffix, so err picks which variant of
            // the opening page is taken from the template.
            this.AddBlock(REPENG.ControlPageOpen + err);

            // Fill the items of the opening block from the control, driver, co-driver, vehicle and
            // trailer data. UpdateCar reads err, so err is already set at this point.
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();

            // Both values are stored under keys prefixed by ReportID, the same prefix used for the
            // first-init marker.
            rXXX.SetValue(this, driverControl, this.ReportID + REPENG.ParamIntellectualDriverCardID);
            rXXX.SetValue(this, driverControl, this.ReportID + REPENG.ParamDriverCardID);

            // Evaluates the driver data into the two result fields by ref. It runs before the
            // checkbox updates below, which use the driver's messages.
            rXXX.PrepareNorms(this, dataDriver, driverControl, ref miAetrEcoResult, ref AetrResults);
            // Both message sets are limited to the driver control's CAS_OD to CAS_DO interval.
            lornerex.Welmerio.AetrIII.Core.AetrMessages messAll = rXXX.GetMessOnce(dataDriver.Aetr.Messages, driverControl.CAS_OD, driverControl.CAS_DO);
            lornerex.Welmerio.AetrIII.Core.AetrMessages messUser = rXXX.GetMessOnceUser(dataDriver.Aetr, driverControl.CAS_OD, driverControl.CAS_DO);
            // Checkboxes are updated first from all messages and then from the user messages, both
            // with err so that the helper knows which layout variant is present.
            r9XX.UpdateCheckboxs(this, messAll, driverControl, err);

            r9XX.UpdateCbxByMessUser(this, messUser, driverControl, err);

            // Runs after the message-based checkbox updates.
            UpdateCheckPG1();

            // Goods or unspecified variant: the PassCheckGrnr text comes from the control
            // parameters, the trailer items are filled again, and the route and driving-time
            // values are copied from the driver control.
            if (err == string.Empty)
            {
                this.SetValue(REPENG.PassCheckGrnr, REPNAM.Text, kontrola.Params.GetString(REPENG.PassCheckGrnr));
                UpdateTrailer();
                r9XX.SetValue(this, driverControl, new string[] { REPENG.SummaryDrivingTimeVehicles, REPENG.RouteAbroad, REPENG.RouteTo });
                r9XX.SetValue(this, driverControl, new string[] { REPENG.DriverDrivingTimeMins });
            }

            else
            {
                // Passenger variant: the offence texts come from the control. The supplement is
                // written only when a value is stored, leaving the template's default otherwise.
                r9XX.SetValue(this, kontrola, new string[] { REPLNG.OffenceOrigin, REPLNG.OffenceOriginFirm, REPLNG.OffenceOriginDriver });
                if (kontrola.Params.GetString(REPENG.Supplement) != string.Empty)
                {
                    this.SetValue(REPENG.Supplement, REPNAM.Text, kontrola.Params.GetString(REPENG.Supplement));
                }
            }

            // The second block uses the same err suffix rule as the opening one.
            this.AddBlock(REPENG.ControlPageOpen2 + err);

            r9XX.SetValue(this, driverControl, new string[] { REPENG.DriversWorkDescription, REPENG.WorkHoursRestDescription, REPENG.Reduced, REPENG.Weekly, REPENG.Daily, REPENG.IntellectualDriverCard, REPENG.DriverCard2, REPENG.Description, REPENG.TachograpghDescription, REPENG.EvaluationDof });

            // The passenger variant additionally shows the driving minutes, CP7 and the two crew
            // and error checkboxes.
            if (err != string.Empty)
            {
                r9XX.SetValue(this, driverControl, new string[] { REPENG.DriverDrivingTimeMins, REPENG.CP7, REPENG.CheckBoxKZErrLong, REPENG.CheckBoxSecondCrew });
            }

            // Runs after the second block is added and its shared values are set.
            UpdateCheckPG2();

            this.SetValue(REPENG.DriversWorkOrganization, REPNAM.Text, kontrola.Params.GetString(REPENG.DriversWorkOrganization));

            // Writes the inspecting user's data and personal number from KontrolaUzivatel.
            r9XX.UserSet(this, KontrolaUzivatel);
            r9XX.UserPersNumberSet(this, KontrolaUzivatel);

            // DateTime.MinValue means no signature date was stored. The control time CAS,
            // converted to local time, is shown instead, and the clear checkbox is hidden because
            // there is nothing to clear; clicking that checkbox removes the stored date.
            if (kontrola.Params.GetDateTime(REPLNG.DatePartSign) == DateTime.MinValue)
            {
                this.SetValue(REPLNG.DatePartSign, REPNAM.Text, kontrola.CAS.ToLocalTime().ToShortDateString());
                this.SetValue(REPENG.CheckBoxDatePartSign, REPENG.Visible, false);
            }
            else
            {
                this.SetValue(REPLNG.DatePartSign, REPNAM.Text, kontrola.Params.GetDateTime(REPLNG.DatePartSign).ToShortDateString());
                this.SetValue(REPENG.CheckBoxDatePartSign, REPENG.Visible, true);
            }
            //------------------------------------KVITS
            if (KontrolaUzivatels.Length != 0)
            {
                // One Receipt3 block is added per user entry, and each SetValue fills the block
                // just added. With an empty array only the fixed Receipt2 block appears.
                foreach (bbKONTROLAUZIVATEL KontrolaUzivatels_in in KontrolaUzivatels)
                {
                    this.AddBlock(REPENG.Receipt3);
                    this.SetValue(REPENG.ReceiptText, REPNAM.Text, KontrolaUzivatels_in.STR_KONTROLAKONTROLAUZIVATEL);
                    this.SetValue(REPENG.ReceiptPersonNum, REPNAM.Text, KontrolaUzivatels_in.OSOBNICISLO);
                }
            }
            // These two closing blocks are added on every render, after any receipt blocks.
            this.AddBlock(REPENG.Receipt2);
            this.AddBlock(REPENG.ControlPageClose);
            //---------------------------------------------------------------
            if (driverControl.Params.GetString(REPENG.OffenceOriginDriverSign) != string.Empty)
            {
                this.SetValue(REPENG.OffenceOriginDriverSign, REPNAM.Text, driverControl.Params.GetString(REPENG.OffenceOriginDriverSign));
            }
        }

        /// <summary>
        /// Exactly one branch of each four-way group matches, because each pair of flags covers all
        /// four true/false combinations.
        /// </summary>
        public void UpdateTraffic()
        {
            // Both domestic and international set, or neither set, shows the generic
            // REPENG.TrafficType text; exactly one flag set shows that flag's text.
            if (kontrola.FIR_VNITROSTATNI_BOOL == true && kontrola.FIR_MEZINARODNI_BOOL == true)
            { this.SetValue(REPENG.TrafficTypeLabel, REPNAM.Text, REPENG.TrafficType); }
            if (kontrola.FIR_VNITROSTATNI_BOOL == true && kontrola.FIR_MEZINARODNI_BOOL == false)
            {
                this.SetValue(REPENG.TrafficTypeLabel, REPNAM.Text, REPLNG.DopVnitrostatni);
            }
            if (kontrola.FIR_VNITROSTATNI_BOOL == false && kontrola.FIR_MEZINARODNI_BOOL == true)
            {
                this.SetValue(REPENG.TrafficTypeLabel, REPNAM.Text, REPLNG.DopMezinarodni);
            }
            if (kontrola.FIR_VNITROSTATNI_BOOL == false && kontrola.FIR_MEZINARODNI_BOOL == false)
            {
                this.SetValue(REPENG.TrafficTypeLabel, REPNAM.Text, REPENG.TrafficType);
            }

            // Own and third-party transport both set, or neither set, shows both texts joined by
            // OrDelimiter; exactly one flag set shows that flag's text.
            if (kontrola.FIR_VLASTNI_BOOL == true && kontrola.FIR_CIZI_BOOL == true)
            {
                this.SetValue(REPENG.TransportTypeLabel, REPNAM.Text, REPLNG.DopVlastni + REPENG.OrDelimiter + REPLNG.DopCizi);
            }
            if (kontrola.FIR_VLASTNI_BOOL == true && kontrola.FIR_CIZI_BOOL == false)
            {
                this.SetValue(REPENG.TransportTypeLabel, REPNAM.Text, REPLNG.DopVlastni);
            }
            if (kontrola.FIR_VLASTNI_BOOL == false && kontrola.FIR_CIZI_BOOL == true)
            {
                this.SetValue(REPENG.TransportTypeLabel, REPNAM.Text, REPLNG.DopCizi);
            }
            if (kontrola.FIR_VLASTNI_BOOL == false && kontrola.FIR_CIZI_BOOL == false)
            {
                this.SetValue(REPENG.TransportTypeLabel, REPNAM.Text, REPLNG.DopVlastni + REPENG.OrDelimiter + REPLNG.DopCizi);
            }

            // Written only when a value is stored; it is set through the CommercialVehicle combo
            // in ActiveItemClicked.
            if (kontrola.Params.GetString(REPENG.CommercialVehicle) != string.Empty)
            {
                this.SetValue(REPENG.CommercialVehicle, REPNAM.Text, kontrola.Params.GetString(REPENG.CommercialVehicle));
            }
        }

        /// <summary>
        /// Firm data comes from the control record. Clicks on the Option, EntNameFull and Country
        /// items raise the RidiciFirma event.
        /// </summary>
        public void UpdateFirm()
        {
            this.SetValue(REPNAM.Option, REPNAM.Text, kontrola.FRM_NAZEV);
            r9XX.SetValueTable(this, REPNAM.EntNameFull, kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC);
            r9XX.SetValueTable(this, REPENG.IdentificationNumber, kontrola.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, REPNAM.Country, kontrola.FRM_STAT_STR);
        }

        /// <summary>
        /// With a driver-control record the name is JMENO, PRIJMENI and PRIPIS joined by single
        /// spaces, so an empty PRIPIS leaves a trailing space. Without one, every driver item is
        /// blanked.
        /// </summary>
        public void UpdateDriver()
        {
            if (driverControl != null)
            {
                this.SetValue(REPNAM.Name, REPNAM.Text, driverControl.JMENO + REPENG.OneSpace + driverControl.PRIJMENI + REPENG.OneSpace + driverControl.PRIPIS);
                r9XX.SetValueTable(this, REPENG.DriverNameFull, driverControl.ULICE, driverControl.MESTO, driverControl.PSC);
                r9XX.SetValueTable(this, REPENG.Country, driverControl.STR_STAT);
                r9XX.SetValueTable(this, REPENG.DriverCardNum, driverControl.CISLO_RP);
                r9XX.SetValueTable(this, REPENG.BirthDate, driverControl.DATNAROZ);
            }
            else
            {
                this.SetValue(REPNAM.Name, REPNAM.Text, string.Empty);
                // SetValueEmpty covers three items; the birth date is blanked separately with its
                // own SetValue.
                r9XX.SetValueEmpty(this, REPENG.DriverNameFull, REPENG.Country, REPENG.DriverCardNum);
                this.SetValue(REPENG.BirthDate, REPNAM.Text, string.Empty);
            }
        }

        /// <summary>
        /// Same rules as UpdateDriver, using the co-driver record and the co-driver item names.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (ridicSpoluNew != null)
            {
                this.SetValue(REPENG.Codriver, REPNAM.Text, ridicSpoluNew.JMENO + REPENG.OneSpace + ridicSpoluNew.PRIJMENI + REPENG.OneSpace + ridicSpoluNew.PRIPIS);
                r9XX.SetValueTable(this, REPENG.DriverCoDriverName, ridicSpoluNew.ULICE, ridicSpoluNew.MESTO, ridicSpoluNew.PSC);
                r9XX.SetValueTable(this, REPENG.Country3, ridicSpoluNew.STR_STAT);
                r9XX.SetValueTable(this, REPENG.DriverCardNum2, ridicSpoluNew.CISLO_RP);
                r9XX.SetValueTable(this, REPENG.CodrIverBirthDate, ridicSpoluNew.DATNAROZ);
            }
            else
            {
                this.SetValue(REPENG.Codriver, REPNAM.Text, string.Empty);
                r9XX.SetValueEmpty(this, REPENG.DriverCoDriverName, REPENG.Country3, REPENG.DriverCardNum2);
                this.SetValue(REPENG.CodrIverBirthDate, REPNAM.Text, string.Empty);
            }
        }

        /// <summary>
        /// KontrolaUzivatel must be loaded, because its ControlTeam parameter is read without a
        /// null check.
        /// </summary>
        public void UpdateKon()
        {
            this.SetValue(REPENG.ControlTeam, REPNAM.Text, KontrolaUzivatel.Params.GetString(REPENG.ControlTeam));
            this.SetValue(REPENG.ControlID, REPNAM.Text, kontrola.CJ);
            this.SetValue(REPENG.MissingDataBeforeControl, REPNAM.Text, kontrola.Params.GetString(REPENG.MissingDataBeforeControl));
            this.SetValue(REPENG.MissingDataDuringControl, REPNAM.Text, kontrola.Params.GetString(REPENG.MissingDataDuringControl));

            // DateTime.MinValue means no override was stored. The control's CAS in local time
            // supplies both the date and the time, and the clear checkbox is hidden. A date set by
            // a DateKLabel click is used instead and shows the checkbox.
            if (kontrola.Params.GetDateTime(REPENG.ControlDate) == DateTime.MinValue)
            {
                this.SetValue(REPLNG.ControlDate, REPNAM.Text, kontrola.CAS.ToLocalTime().ToString(REPENG.DateFormat));
                this.SetValue(REPLNG.ControlTime, REPNAM.Text, kontrola.CAS.ToLocalTime().ToString(REPENG.TimeFormatShort));
                this.SetValue(REPENG.CheckBoxControlDate, REPENG.Visible, false);
            }
            else
            {
                this.SetValue(REPLNG.ControlDate, REPNAM.Text, kontrola.Params.GetDateTime(REPENG.ControlDate).ToString(REPENG.DateFormat));
                this.SetValue(REPLNG.ControlTime, REPNAM.Text, kontrola.Params.GetDateTime(REPENG.ControlDate).ToString(REPENG.TimeFormatShort));
                this.SetValue(REPENG.CheckBoxControlDate, REPENG.Visible, true);
            }

            this.SetValue(REPENG.ControlPlace, REPNAM.Text, kontrola.MISTO_KONTROLY);
            // The interval is CAS_OD in local time formatted without seconds, then HourRange, then
            // Fmt.GetCheckTo applied to CAS_DO in local time.
            this.SetValue(REPLNG.ControlTimeInterval, REPNAM.Text,
                driverControl.CAS_OD.ToLocalTime().ToString(REPLNG.TimeFormatWithoutSecs) + REPENG.HourRange +
             Fmt.GetCheckTo(driverControl.CAS_DO.ToLocalTime()));
        }

        /// <summary>
        /// Called after err is computed, because the service-card item is only touched in the
        /// passenger variant.
        /// </summary>
        public void UpdateCar()
        {
            if (vozidloNew != null)
            {
                this.SetValue(REPENG.LicPlateNumber, REPNAM.Text, vozidloNew.SPZ);
                r9XX.SetValueTable(this, REPENG.LicPlateMark, vozidloNew.ZNACKA, vozidloNew.TYP);
                r9XX.SetValueTable(this, REPENG.State, vozidloNew.STATEVID_STR);
                // A YearManufacture date stored in the vehicle's Params overrides the numeric
                // ROKVYR. The checkbox that clears the override is visible only when the override
                // exists.
                if (vozidloNew.Params.GetDateTime(REPLNG.YearManufacture) == DateTime.MinValue)
                {
                    this.SetValue(REPENG.YearProduct, REPNAM.Text, vozidloNew.ROKVYR.ToString());
                    this.SetValue(REPENG.CheckBoxYearProduct, REPENG.Visible, false);
                }
                else
                {
                    this.SetValue(REPENG.YearProduct, REPNAM.Text, vozidloNew.Params.GetDateTime(REPLNG.YearManufacture).ToShortDateString());
                    this.SetValue(REPENG.CheckBoxYearProduct, REPENG.Visible, true);
                }
                r9XX.SetValueTable(this, REPENG.Mass, vozidloNew.HMOTNOST);
                r9XX.SetValueTable(this, REPENG.TachographType, vozidloNew.STR_TACHOGRAF);

                // Passenger variant only: the vehicle's ServiceCardNum parameter is shown in the
                // REPLNG OffenceOriginDriverSign item and made visible.
                if (err != string.Empty)
                {
                    this.SetValue(REPLNG.OffenceOriginDriverSign, REPNAM.Text, vozidloNew.Params.GetString(REPENG.ServiceCardNum).ToString());
                    this.SetValue(REPLNG.OffenceOriginDriverSign, REPENG.Visible, true);
                }
            }
            else
            {
                // No vehicle: every vehicle item is blanked, and the year item and its checkbox
                // are hidden.
                this.SetValue(REPENG.LicPlateNumber, REPNAM.Text, string.Empty);
                r9XX.SetValueEmpty(this, REPENG.LicPlateMark, REPENG.State, REPENG.YearProduct, REPENG.Mass);
                r9XX.SetValueEmpty(this, REPENG.TachographType);
                this.SetValue(REPENG.YearProduct, REPENG.Visible, false);
                this.SetValue(REPENG.CheckBoxYearProduct, REPENG.Visible, false);

                // Passenger variant only: the service-card item is emptied and hidden so that no
                // stale text from the template remains.
                if (err != string.Empty)
                {
                    this.SetValue(REPLNG.OffenceOriginDriverSign, REPNAM.Text, string.Empty);
                    this.SetValue(REPLNG.OffenceOriginDriverSign, REPENG.Visible, false);
                }
            }
        }

        /// <summary>
        /// With no trailer record the plate, state and mass items are blanked.
        /// </summary>
        public void UpdateTrailer()
        {
            if (privesNew != null)
            {
                this.SetValue(REPENG.LicPlate3, REPNAM.Text, privesNew.SPZ);
                r9XX.SetValueTable(this, REPENG.State3, privesNew.STATEVID_STR);
                r9XX.SetValueTable(this, REPENG.Mass2, privesNew.HMOTNOST);
            }
            else
            {
                this.SetValue(REPENG.LicPlate3, REPNAM.Text, string.Empty);
                r9XX.SetValueEmpty(this, REPENG.State3, REPENG.Mass2);
            }
        }

        /// <summary>
        /// Route, summary and check values are copied from the driver control on every render. The
        /// err branch then chooses between the DayPeriod1/2 group and the DayPeriod5/6 group.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, driverControl, new string[] { REPLNG.RouteFrom, REPLNG.RouteTo });
            r9XX.SetValue(this, driverControl, new string[] { REPENG.SummaryDrivingTimeHoursCar, REPENG.SummaryDrivingTimeMinsCar, REPENG.SummaryDrivingTimeVehicles });
            r9XX.SetValue(this, driverControl, new string[] { REPENG.CheckNumberActivities, REPENG.CheckContinuousRecordCards, REPENG.CheckDrivOver9, REPENG.CheckDrivOver10, REPENG.CheckDayDrivingPer2Weeks, REPENG.CheckDrivOver12, REPENG.CheckCardMisused });
            r9XX.SetValue(this, driverControl, new string[] { REPENG.CheckNumberActivities, REPENG.CheckContinuousRecordCards, REPENG.CheckDrivOver9, REPENG.CheckDrivOver10, REPENG.CheckDayDrivingPer2Weeks, REPENG.CheckDrivOver12, REPENG.CheckCardMisused });

            // Goods or unspecified variant: the abroad route values and the DayPeriod1 and
            // DayPeriod2 values.
            if (err == string.Empty)
            {
                r9XX.SetValue(this, driverControl, new string[] { REPENG.RouteAbroad, REPENG.RouteFrom, REPENG.RouteTo, REPENG.SummaryMinsAbroad });
                r9XX.SetValue(this, driverControl, new string[] { REPENG.DriverDrivingTime, REPENG.DriverDrivingTimeMins, REPENG.DayPeriod1Slike, REPENG.DayPeriod1NonStop, REPENG.DayPeriod1NonStop2, REPENG.DayPeriod1NonStop3, REPENG.DayPeriod1SummaryControl2, REPENG.DayPeriod1SummaryTurn1, REPENG.DayPeriod1SummaryRest, REPENG.DayPeriod1NextActivityBreak, REPENG.DayPeriod1Break, REPENG.DayPeriod1AbroadStart, REPENG.DayPeriod1AbroadEnd, REPENG.DayPeriod2Slike, REPENG.DayPeriod2NonStop, REPENG.DayPeriod2NonStop2, REPENG.DayPeriod2NonStop3 });
            }
            else
            {
                // Passenger variant: the DayPeriod5 and DayPeriod6 values plus
                // CP1DayPeriod5NonStop2.
                r9XX.SetValue(this, driverControl, new string[] { REPENG.CP1DayPeriod5NonStop2, REPENG.RouteAbroad });
                r9XX.SetValue(this, driverControl, new string[] { REPENG.DayPeriod5Slike, REPENG.DayPeriod5NonStop, REPENG.DayPeriod5NonStop2, REPENG.DayPeriod5NonStop3, REPENG.DayPeriod5SummaryControl2, REPENG.DayPeriod5SummaryTurn1, REPENG.DayPeriod5SummaryRest, REPENG.DayPeriod5NextActivityBreak, REPENG.DayPeriod5Break, REPENG.DayPeriod5AbroadStart, REPENG.DayPeriod5AbroadEnd, REPENG.DayPeriod6Slike, REPENG.DayPeriod6NonStop, REPENG.DayPeriod6NonStop2, REPENG.DayPeriod6NonStop3 });
            }
        }

        /// <summary>
        /// Fills the second page's remaining items. The work-sheet number text is built from any
        /// unknown-activity errors found for the driver control.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, driverControl, new string[] { REPENG.Param10DrivingOver, REPENG.Param11NonStop });
            // When LoadErr returns non-blank text, the item shows UNKerr, a space, those errors,
            // OKerr and then the stored DriversWorkSupNumber. Otherwise only the stored number is
            // shown, and only if one is set.
            string drivUNKerr = bbUNKact.LoadErr(driverControl);
            if (drivUNKerr.Trim() != string.Empty)
            {
                this.SetValue(REPENG.DriversWorkSupNumber, REPNAM.Text, global::Reports.REPLNGCZ.UNKerr + REPENG.OneSpace + drivUNKerr + REPENG.OKerr + driverControl.Params.GetString(REPENG.DriversWorkSupNumber));
            }
            else
            {
                if (driverControl.Params.GetString(REPENG.DriversWorkSupNumber) != string.Empty)
                {
                    this.SetValue(REPENG.DriversWorkSupNumber, REPNAM.Text, driverControl.Params.GetString(REPENG.DriversWorkSupNumber));
                }
            }

            // Written only when a comment is stored, which the RouteComment click handler does.
            if (driverControl.Params.GetString(REPENG.RouteComment) != string.Empty)
            {
                this.SetValue(REPENG.RouteComment, REPNAM.Text, driverControl.Params.GetString(REPENG.RouteComment));
            }

            // In the passenger variant this page receives the DayPeriod1/2 group, which
            // UpdateCheckPG1 writes only in the other variant.
            if (err == string.Empty)
            {
                r9XX.SetValue(this, driverControl, new string[] { REPENG.Param12NonStop });
            }
            else
            {
                r9XX.SetValue(this, driverControl, new string[] { REPENG.DriverDrivingTime, REPENG.DriverDrivingTimeMins, REPENG.DayPeriod1Slike, REPENG.DayPeriod1NonStop, REPENG.DayPeriod1NonStop2, REPENG.DayPeriod1NonStop3, REPENG.DayPeriod1SummaryControl2, REPENG.DayPeriod1SummaryTurn1, REPENG.DayPeriod1SummaryRest, REPENG.DayPeriod1NextActivityBreak, REPENG.DayPeriod1Break, REPENG.DayPeriod1AbroadStart, REPENG.DayPeriod1AbroadEnd, REPENG.DayPeriod2Slike, REPENG.DayPeriod2NonStop, REPENG.DayPeriod2NonStop2, REPENG.DayPeriod2NonStop3 });
            }
        }

        /// <summary>
        /// Every test is a separate if, not an else-if, so all matching handlers run in sequence.
        /// The document is rebuilt once at the end unless a help handler set the help flag. Most
        /// tests compare item.Name; the control-date and help-lock tests compare item.LockID.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            // Firm items only raise an event; the rebuild at the end of this method then redraws
            // them.
            if (item.Name == REPNAM.Option || item.Name == REPNAM.EntNameFull || item.Name == REPNAM.Country)
            {
                this.DoReportEvent(REPENG.RidiciFirma);
            }
            if (item.Name == REPNAM.Name || item.Name == REPENG.DriverCardNum || item.Name == REPENG.DriverNameFull || item.Name == REPENG.Country || item.Name == REPENG.BirthDate)
            {
                this.DoReportEvent(REPENG.RidiciJmeno);
            }
            // Sets updateRidic after the event so that the closing rebuild refreshes the co-driver
            // even when its ID did not change.
            if (item.Name == REPENG.Codriver || item.Name == REPENG.DriverCardNum2 || item.Name == REPENG.DriverCoDriverName || item.Name == REPENG.Country3 || item.Name == REPENG.CodrIverBirthDate)
            {
                this.DoReportEvent(REPENG.RidiciSpoluJmeno);
                updateRidic = true;
            }
            // Vehicle items raise VozidloRZ and set updateCar, with the same refresh rule as the
            // co-driver.
            if (item.Name == REPENG.LicPlateNumber || item.Name == REPENG.State || item.Name == REPENG.Mass || item.Name == REPENG.TachographType || item.Name == REPENG.LicPlateMark)
            {
                this.DoReportEvent(REPENG.VozidloRZ);
                updateCar = true;
            }
            // Trailer items raise PrivesRZ and set updateTrailer, with the same refresh rule.
            if (item.Name == REPENG.LicPlate3 || item.Name == REPENG.State3 || item.Name == REPENG.Mass2)
            {
                this.DoReportEvent(REPENG.PrivesRZ);
                updateTrailer = true;
            }

            if (item.Name == REPENG.ControlPlace)
            {
                this.DoReportEvent(REPENG.DateTimeKontrola);
            }
            if (item.Name == REPENG.ControlID)
            {
                this.DoReportEvent(REPENG.KontrolaCJ);
            }
            // Stores the current time as the ControlDate override, which UpdateKon then prefers
            // over the control's CAS.
            if (item.Name == REPENG.DateKLabel)
            {
                kontrola.Params.SetDateTime(REPENG.ControlDate, DateTime.Now);
            }

            // Matched on LockID, so any item locked to ControlDate edits that date with the full
            // date-time format.
            if (item.LockID == REPENG.ControlDate)
            { r9XX.XDate(kontrola, item.LockID, REPENG.DateTimeFormat); }

            // Removes the ControlDate override, so UpdateKon falls back to CAS and hides this
            // checkbox.
            if (item.Name == REPENG.CheckBoxControlDate)
            { r9XX.XDateClear(kontrola, REPENG.ControlDate); }

            // Edits the user record's ControlTeam parameter through a DB-backed helper, which may
            // raise updateUser so that UpdateReport saves it.
            if (item.Name == REPENG.ControlTeam)
            {
                rXXX.XTextDB(appInfo, KontrolaUzivatel, item.Name, ref updateUser);
            }
            if (item.Name == REPENG.DriverRemark)
            {
                rXXX.XText(driverControl, item.Name);
            }
            if (item.Name == REPENG.DriverRemark2)
            {
                rXXX.XText(driverControl, item.Name);
            }
            // Edits or clears the vehicle's YearManufacture parameter and may raise updateCar.
            // vozidloNew is null when no vehicle is loaded.
            if (item.Name == REPENG.YearProduct)
            {
                rXXX.XDateDB(appInfo, vozidloNew, REPLNG.YearManufacture, ref updateCar);
            }

            if (item.Name == REPENG.CheckBoxYearProduct)
            {
                rXXX.XDateDBClear(appInfo, vozidloNew, REPLNG.YearManufacture, ref updateCar);
            }
            // These text items are stored on the control record under the clicked item's name.
            if (item.Name == REPENG.MissingDataDuringControl)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == REPENG.PassCheckGrnr)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == REPENG.MissingDataBeforeControl)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == REPLNG.OffenceOrigin)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == REPLNG.OffenceOriginFirm)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == REPLNG.OffenceOriginDriver)
            {
                rXXX.XText(kontrola, item.Name);
            }

            // This REPLNG item edits the vehicle's ServiceCardNum parameter, the value UpdateCar
            // shows in the passenger variant.
            if (item.Name == REPLNG.OffenceOriginDriverSign)
            {
                rXXX.XTextDB(appInfo, vozidloNew, REPENG.ServiceCardNum, ref updateCar);
            }
            // Option texts are stored on the control under the item name.
            if (item.Name == REPNAM.OptionCheck)
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == REPNAM.OptionDomestic)
            {
                rXXX.XText(kontrola, item.Name);
            }
            if (item.Name == REPNAM.OptionInterBola)
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == REPNAM.OptionInterPoru)
            {
                rXXX.XText(kontrola, item.Name);
            }

            // The two option labels set the goods and passenger flags as opposites, which decides
            // err on the closing rebuild. For example, OptionCheckPassLabel gives passengers true,
            // goods false, and so err becomes PassCheckStateYes.
            if (item.Name == REPENG.OptionCheckFirmLabel)
            {
                kontrola.FIR_ZBOZI_BOOL = true;
                kontrola.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == REPENG.OptionCheckPassLabel)
            {
                kontrola.FIR_OSOBY_BOOL = true;
                kontrola.FIR_ZBOZI_BOOL = false;
            }
            // After the combo stores its text, exactly DopVnitrostatni marks domestic traffic; any
            // other stored value, including an empty one, marks international. A click here
            // therefore leaves exactly one of the two flags set.
            if (item.Name == REPENG.TrafficTypeLabel)
            {
                r9XX.XCombo(kontrola, item.Name, REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni);
                if (kontrola.Params.GetString(REPENG.TrafficTypeLabel) == REPLNG.DopVnitrostatni)
                {
                    kontrola.FIR_VNITROSTATNI_BOOL = true;
                    kontrola.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_MEZINARODNI_BOOL = true;
                    kontrola.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            // Same selection rule as traffic, but the result is written to the FIR_VLASTNI and
            // FIR_CIZI fields using the REPENG.True and REPENG.False values.
            if (item.Name == REPENG.TransportTypeLabel)
            {
                r9XX.XCombo(kontrola, item.Name, REPLNG.DopVlastni, REPLNG.DopCizi);
                if (kontrola.Params.GetString(REPENG.TransportTypeLabel) == REPLNG.DopVlastni)
                {
                    kontrola.FIR_VLASTNI = REPENG.True;
                    kontrola.FIR_CIZI = REPENG.False;
                }
                else
                {
                    kontrola.FIR_VLASTNI = REPENG.False;
                    kontrola.FIR_CIZI = REPENG.True;
                }
            }
            // The supplement combo offers four notes; its stored value is shown only in the
            // passenger variant.
            if (item.Name == REPENG.Supplement)
            {
                r9XX.XCombo(kontrola, item.Name, REPENG.SPNote1, REPENG.SPNote2, REPENG.SPNote3, REPENG.SPNote4);
            }
            if (item.Name == REPENG.CommercialVehicle)
            {
                r9XX.XCombo(kontrola, item.Name, REPENG.Commercial, REPENG.Non_commercial);
            }
            // From here on, each checkbox item toggles a driver-control parameter stored under the
            // item's own name, which the SetValue calls in UpdateReport and the page methods read
            // back.
            if (item.Name == REPENG.CP1PassCheck)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CP1DayPeriod5Slike)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CP1DayPeriod5NonStop)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CP1DayPeriod5NonStop2)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CP1DayPeriod5NonStop3)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPLNG.RouteFrom)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPLNG.RouteTo)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.SummaryDrivingTimeHoursCar)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.SummaryDrivingTimeMinsCar)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.SummaryDrivingTimeVehicles)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.RouteAbroad)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.RouteFrom)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.RouteTo)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.SummaryMinsAbroad)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckNumberActivities)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckContinuousRecordCards)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckDrivOver9)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckDrivOver10)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckDayDrivingPer2Weeks)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckDrivOver12)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckCardMisused)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DriverDrivingTime)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DriverDrivingTimeMins)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1Slike)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1NonStop)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1NonStop2)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1NonStop3)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1SummaryControl2)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1SummaryTurn1)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1SummaryRest)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1NextActivityBreak)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1Break)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1AbroadStart)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod1AbroadEnd)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod2Slike)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod2NonStop)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod2NonStop2)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod2NonStop3)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckBoxCrew)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DriversWorkDescription)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.WorkHoursRestDescription)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.Reduced)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.Weekly)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CP7)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            // These four items use r9XX.XCheckErr instead of rXXX.XCheck.
            if (item.Name == REPENG.Daily)
            {
                r9XX.XCheckErr(driverControl, item.Name);
            }
            if (item.Name == REPENG.IntellectualDriverCard)
            {
                r9XX.XCheckErr(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckBoxKZErrLong)
            {
                r9XX.XCheckErr(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckBoxOf42Err)
            {
                r9XX.XCheckErr(driverControl, item.Name);
            }
            if (item.Name == REPENG.DriverCard2)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.Description)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.TachograpghDescription)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.EvaluationDof)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckBoxSecondCrew)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.CheckBoxCalculateExceedance)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5Slike)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5NonStop)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5NonStop2)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5NonStop3)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5SummaryControl2)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5SummaryControl3)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5SummaryTurn1)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5SummaryRest)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5NextActivityBreak)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5Break)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5AbroadStart)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod5AbroadEnd)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod6Slike)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod6NonStop)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod6NonStop2)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DayPeriod6NonStop3)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.Param10DrivingOver)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.Param11NonStop)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            // Free-text items on the driver control. UpdateCheckPG2 and UpdateReport write them
            // back only when they are non-empty.
            if (item.Name == REPENG.DriversWorkSupNumber)
            {
                rXXX.XText(driverControl, item.Name);
            }
            if (item.Name == REPENG.RouteComment)
            {
                rXXX.XText(driverControl, item.Name);
            }
            if (item.Name == REPENG.OffenceOriginDriverSign)
            {
                rXXX.XText(driverControl, item.Name);
            }
            if (item.Name == REPENG.Param12NonStop)
            {
                rXXX.XCheck(driverControl, item.Name);
            }
            if (item.Name == REPENG.DriversWorkOrganization)
            {
                rXXX.XText(kontrola, item.Name);
            }
            // The label edits the user record's ControlState text, and the delete item removes it.
            // Both may raise updateUser.
            if (item.Name == REPENG.ThanksLabel)
            {
                rXXX.XTextDB(appInfo, KontrolaUzivatel, REPENG.ControlState, ref updateUser);
            }
            if (item.Name == REPENG.ThanksLabelDelete)
            {
                r9XX.ItemDeleteDB(appInfo, KontrolaUzivatel, REPENG.ControlState, ref updateUser);
            }
            // Same edit and delete pair for the receipt list text on the user record.
            if (item.Name == REPENG.ReceiptListLabel)
            {
                rXXX.XTextDB(appInfo, KontrolaUzivatel, item.Name, ref updateUser);
            }
            if (item.Name == REPENG.ReceiptListDelete)
            {
                r9XX.ItemDeleteDB(appInfo, KontrolaUzivatel, REPENG.ReceiptListLabel, ref updateUser);
            }
            // Edits the stored signature date, which UpdateReport then prefers over the control
            // time.
            if (item.Name == REPLNG.DatePartSign)
            {
                rXXX.XDate(kontrola, item.Name);
            }
            if (item.Name == REPENG.CheckBoxDatePartSign)
            {
                r9XX.XDateClear(kontrola, REPLNG.DatePartSign);
            }
            // Opens a modal preview of an r934UNKAct report built from the same application,
            // control, driver-control and driver data. The using block disposes the preview after
            // the dialog closes, and the rebuild follows.
            if (item.Name == REPENG.RidiciKartaLabel)
            {
                using (lornerex.Libs.Report.frmbbReportPreview prev = new lornerex.Libs.Report.frmbbReportPreview(new r934UNKAct(appInfo, kontrola, driverControl, dataDriver), bbStorage.TemporaryCSVFile))
                {
                    prev.ShowDialog();
                }
            }
            // The help handlers receive the help flag by ref, so they can stop the closing
            // rebuild.
            if (item.Name == REPENG.HelpLabel)
            {
                rXXX.XSet(new string[] { REPENG.CommonWords }, ref help);
            }
            if (item.Name == REPENG.HintLabel)
            {
                rXXX.XHelp(REPNAM.Help13, ref help);
            }
            if (item.Name == REPENG.PassCheckStateHelp)
            {
                rXXX.XHelp(REPNAM.Help28, ref help);
            }
            if (item.Name == REPENG.OffenceOriginLabel)
            {
                rXXX.XHelp(REPNAM.Help12, ref help);
            }
            if (item.Name == REPENG.PassCheckGrnrHelp)
            {
                rXXX.XHelp(REPNAM.Help26, ref help);
            }
            if (item.LockID == REPNAM.HelpLock)
            {
                rXXX.XHelp(item.LockID, ref help);
            }
            // A help action leaves the current document as it is and resets the flag, so the next
            // click without help rebuilds normally.
            if (help == false)
            {
                UpdateReport();
            }
            else
            {
                help = false;
            }
        }
    }
}
