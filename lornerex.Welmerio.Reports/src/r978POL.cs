/*
 * Builds and keeps current an interactive report form for one check record (kontrola) and one
 * checked driver. MakeReport takes the check, the driver's check record and the driver's recorded
 * data, loads the user, controllers, co-driver, car and trailer once from the database, and then
 * calls UpdateReport. UpdateReport clears the pages and redraws every block from the cached
 * objects, and the variant suffix chooses between two template layouts. ActiveItemClicked brings
 * edits back: each clicked item name routes to a helper that writes into the check, the driver
 * record, the car or the controller, and may raise a changed flag. The whole report is then
 * redrawn unless a helper asked to skip that, so MakeReport must run before UpdateReport or any
 * click handling.
 */
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Strings = a.bm;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Most members override milaBexReport, so the report host finds it by ReportID and ReportGroup
    /// and supplies the four parameters listed in RequiredParams.
    /// </summary>
    public class r978POL : milaBexReport
    {
        private bbDBAppInfo appInfo;
        private bbKONTROLA kontrola;
        private bbKONTROLARIDICI driver;
        private bbKONTROLARIDICI coDriver;
        private bbKONTROLAVOZIDLA car;
        private bbKONTROLAVOZIDLA trailer;
        private bbDataIVRidic driverData;
        private milaBexReportParams reportParams;
        /// <summary>
        /// Suffix appended to the names of the first two blocks, and a switch for which fields are
        /// filled. It is recomputed at every UpdateReport from the two FIR flags on the check, so
        /// it only reflects the state at the last redraw.
        /// </summary>
        private string variant = string.Empty;
        /// <summary>
        /// Controller entries loaded once in MakeReport; UpdateReport adds one repeated block per
        /// entry and no block when the array is empty.
        /// </summary>
        private bbKONTROLAUZIVATEL[] controllers;
        /// <summary>
        /// Controller record shown in the check block. UpdateKon reads its Params without a null
        /// test, so it has to be loaded before the first redraw.
        /// </summary>
        private bbKONTROLAUZIVATEL controller;
        private bbUZIVATEL user = new bbUZIVATEL();
        /// <summary>
        /// Set through ref by the help and settings helpers in ActiveItemClicked to suppress the
        /// redraw for that one click; it is reset to false right afterwards.
        /// </summary>
        private bool skipUpdate;
        /// <summary>
        /// Id of the co-driver currently cached in coDriver. UpdateReport compares it with the id
        /// now on the driver record to decide whether to reload; carId and trailerId work the same
        /// way for car and trailer.
        /// </summary>
        private long coDriverId;
        private long carId;
        private long trailerId;
        /// <summary>
        /// Raised by clicks on co-driver, car, controller or trailer items, or through ref by the
        /// DB text helpers. UpdateReport passes them by ref to the matching r9XX update call when
        /// set.
        /// </summary>
        private bool coDriverChanged;
        private bool carChanged;
        private bool controllerChanged;
        private bool trailerChanged;
        /// <summary>
        /// Filled through ref by rXXX.PrepareNorms during each UpdateReport.
        /// </summary>
        private AetrResult aetrResult;
        private AetrResults aetrResults = new AetrResults();
        /// <summary>
        /// Does not load the template; MakeReport loads it before anything is drawn, so an instance
        /// built this way is still usable there.
        /// </summary>
        public r978POL()
        {
        }

        /// <summary>
        /// Loads the template at construction so Template is already populated before MakeReport
        /// runs.
        /// </summary>
        public r978POL(lornerex.App.bbLng lng)
        {
            LoadTemplate();
        }

        /// <summary>
        /// Replaces Template with a document newly loaded from an embedded resource and then
        /// localizes it for this type. MakeReport calls it again, so each run starts from a freshly
        /// loaded template rather than one that already carries values.
        /// </summary>
        private void LoadTemplate()
        {
            base.Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췓춎());
            base.Template.Localize(GetType());
        }

        /// <summary>
        /// Also used as the prefix of the first-run marker key in the driver's Params (see
        /// MakeReport). Changing it would make the first-time initialisation run again for every
        /// driver record.
        /// </summary>
        public override string ReportID => Strings.춝췅();

        public override string ReportName => (string)REPLNG.strpolicejnikontrola;

        public override string ReportDescription => Strings.춝췺();

        public override milaBexReportGroupInfo ReportGroup => new grpExpired();

        /// <summary>
        /// A single work group.
        /// </summary>
        public override string[] WorkGroups => new string[1]
        {
        Strings.췉춰()
        };

        public override Image ReportIcon => global::춧.춌.춆();

        /// <summary>
        /// Returns true for exactly one language key; every other language is disabled.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            if (language == Strings.췳춟())
        {
            return true;
            }

            return false;
        }

        /// <summary>
        /// Matches the four members MakeReport reads from its argument: Info, Kontrola,
        /// KontrolaRidici and DataDriver.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams => new milaBexReportParams.ReportParamType[4]
        {
        milaBexReportParams.ReportParamType.AppInfo,
        milaBexReportParams.ReportParamType.Kontrola,
        milaBexReportParams.ReportParamType.KontrolaRidici,
        milaBexReportParams.ReportParamType.DataRidic
        };

        /// <summary>
        /// Caches the parameters in fields, reloads the template, loads the related records inside
        /// one commander scope, runs first-time initialisation once per driver record, and finishes
        /// by drawing through UpdateReport.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            driverData = reportparams.DataDriver;
            driver = reportparams.KontrolaRidici;
            reportParams = reportparams;
            LoadTemplate();
            // The commander is disposed after these six loads. Later refreshes in UpdateReport go
            // through appInfo in the r9XX update helpers, not through this commander.
            using (var bbDBCommander = appInfo.Database.CreateCommander())
            {
                user = bbUZIVATEL.LoadByID(bbDBCommander, kontrola.ID_UZIVATEL);
                // Both the single controller and the controllers array are keyed by the check's
                // ID_UZIVATEL; the array additionally uses ID_KONTROLA.
                controller = r9XX.LoadUser(bbDBCommander, kontrola);
                controllers = bbKONTROLAUZIVATEL.Load(bbDBCommander, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                // The ref id lets the helper record which co-driver was loaded. UpdateReport later
                // compares that id with driver.ID_KSPOLUJEZDEC; car and trailer follow the same
                // pattern.
                coDriver = r9XX.LoadCoDriver(bbDBCommander, driver, ref coDriverId);
                car = r9XX.LoadCar(bbDBCommander, driver, ref carId);
                trailer = r9XX.LoadTrailer(bbDBCommander, driver, ref trailerId);
            }

            // First-run marker. The key is ReportID plus a fixed suffix in the driver's Params,
            // and an empty value means this report has not yet initialised for this driver. On the
            // first open the value is empty, so init runs and the marker is written; on the second
            // open the marker is present and the block is skipped.
            if (driver.Params.GetString(ReportID + Strings.춲췦()) == string.Empty)
            {
                // Passes two keys and controllerChanged by ref. If initialisation raises the flag,
                // the UpdateReport call below refreshes the controller through UpdateUser before
                // drawing.
                r9XX.FirstInitText(appInfo, kontrola, controller, [Strings.췗춦(), Strings.췰축()], ref controllerChanged);
                driver.Params.SetString(ReportID + Strings.춲췦(), Strings.춐());
            }

            UpdateReport();
        }

        /// <summary>
        /// Redraws the entire report from cached state. It first resynchronises controller,
        /// co-driver, car and trailer when ids differ or flags are raised, then rebuilds all blocks
        /// in a fixed order. It runs after almost every click, so it must be safe to repeat.
        /// </summary>
        public void UpdateReport()
        {
            // The flag comes from controller text or delete clicks, or from FirstInitText.
            // UpdateUser gets it by ref.
            if (controllerChanged)
            {
                r9XX.UpdateUser(appInfo, ref controller, ref controllerChanged);
            }

            // The cached id differs from the record, for example when coDriverId is 0 and
            // ID_KSPOLUJEZDEC is now 17, so the co-driver is reloaded through UpdateCoDriver with
            // the id passed by ref.
            if (coDriverId != driver.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(appInfo, driver, ref coDriver, ref coDriverId, ref coDriverChanged);
            }

            // Handles an edit to the same co-driver: the flag was raised by a co-driver item
            // click. A null co-driver is not sent through this second call.
            if (coDriverChanged && coDriver != null)
            {
                r9XX.UpdateCoDriver(appInfo, driver, ref coDriver, ref coDriverId, ref coDriverChanged);
            }

            // The same two-step check as for the co-driver: first a changed id, then a changed
            // flag with a loaded car.
            if (carId != driver.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(appInfo, driver, ref car, ref carId, ref carChanged);
            }

            if (carChanged && car != null)
            {
                r9XX.UpdateCar(appInfo, driver, ref car, ref carId, ref carChanged);
            }

            // The same two-step check for the trailer.
            if (trailerId != driver.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, driver, ref trailer, ref trailerId, ref trailerChanged);
            }

            if (trailerChanged && trailer != null)
            {
                r9XX.UpdateTrailer(appInfo, driver, ref trailer, ref trailerId, ref trailerChanged);
            }

            // Clearing first makes the blocks added below replace the previous drawing instead of
            // appending a second copy on every click.
            Pages.ClearDocument();
            // Truth table for the two flags. OSOBY true and ZBOZI false gives the non-empty
            // suffix. ZBOZI true gives an empty suffix whatever OSOBY is. OSOBY false gives an
            // empty suffix.
            if (kontrola.FIR_OSOBY_BOOL)
            {
                variant = Strings.췻췡();
            }
            else
            {
                variant = string.Empty;
            }

            if (kontrola.FIR_ZBOZI_BOOL)
            {
                variant = string.Empty;
            }

            // Block name plus suffix selects which template block is used, so each variant needs a
            // matching block in the template.
            AddBlock(Strings.췎춞() + variant);
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();
            // The norms and both message lists are prepared here, before the checkbox helpers and
            // UpdateCheckPG1 fill the first page's checks.
            rXXX.PrepareNorms(this, driverData, driver, ref aetrResult, ref aetrResults);
            // Both lists are restricted to the driver's CAS_OD to CAS_DO window, and the same
            // variant is passed on so the helpers match the layout that was chosen.
            var messOnce = rXXX.GetMessOnce(driverData.Aetr.Messages, driver.CAS_OD, driver.CAS_DO);
            var messOnceUser = rXXX.GetMessOnceUser(driverData.Aetr, driver.CAS_OD, driver.CAS_DO);
            r9XX.UpdateCheckboxs(this, messOnce, driver, variant);
            r9XX.UpdateCbxByMessUser(this, messOnceUser, driver, variant);
            UpdateCheckPG1();
            // The empty variant fills one value from the check's params plus driver-based items.
            // The other variant reads three items from the check record instead and fills the
            // fourth only when a value is stored, otherwise leaving the template's content.
            if (variant == string.Empty)
            {
                SetValue(Strings.췆췺(), Strings.췥(), kontrola.Params.GetString(Strings.췆췺()));
                UpdateTrailer();
                r9XX.SetValue(this, driver, [Strings.췻췹(), Strings.췻춖(), Strings.췻췟()]);
                r9XX.SetValue(this, driver, [Strings.춽췋()]);
            }
            else
            {
                r9XX.SetValue(this, kontrola, [Strings.췻췑(), Strings.췻춎(), Strings.췻췌()]);
                if (kontrola.Params.GetString(Strings.췻춚()) != string.Empty)
                {
                    SetValue(Strings.췻춚(), Strings.췥(), kontrola.Params.GetString(Strings.췻춚()));
                }
            }

            // Second block, again suffixed by the variant. The ten driver items are common to both
            // layouts; four more are added only for the non-empty variant.
            AddBlock(Strings.췎충() + variant);
            r9XX.SetValue(this, driver, [Strings.춽췝(), Strings.춽췘(), Strings.춽춲(), Strings.춽춯(), Strings.춽췉(), Strings.췻츄(), Strings.춽췻(), Strings.춽춠(), Strings.춽춏(), Strings.춽춱()]);
            if (variant != string.Empty)
            {
                r9XX.SetValue(this, driver, [Strings.춽췋(), Strings.춽췕(), Strings.춽췵(), Strings.춽춒()]);
            }

            UpdateCheckPG2();
            // Note text, controller name and personal number are written before the date, in this
            // order.
            SetValue(Strings.췻췽(), Strings.췥(), kontrola.Params.GetString(Strings.췻췽()));
            r9XX.UserSet(this, controller);
            r9XX.UserPersNumberSet(this, controller);
            // DateTime.MinValue is treated as no stored date. In that case it shows the check time
            // kontrola.CAS converted to local time and sets the companion item to false. A stored
            // date is shown as it is, without ToLocalTime, and the companion is set to true.
            if (kontrola.Params.GetDateTime(Strings.췻췢()) == DateTime.MinValue)
            {
                SetValue(Strings.췻췢(), Strings.췥(), kontrola.CAS.ToLocalTime().ToShortDateString());
                SetValue(Strings.췻췶(), Strings.췊(), false);
            }
            else
            {
                SetValue(Strings.췻췢(), Strings.췥(), kontrola.Params.GetDateTime(Strings.췻췢()).ToShortDateString());
                SetValue(Strings.췻췶(), Strings.췊(), true);
            }

            // One repeated block per controller entry, each carrying that entry's name text and
            // OSOBNICISLO. An empty array adds none.
            if (controllers.Length != 0)
            {
                foreach (bbKONTROLAUZIVATEL bbKONTROLAUZIVATEL in controllers)
                {
                    AddBlock(Strings.췻춼());
                    SetValue(Strings.췻췸(), Strings.췥(), bbKONTROLAUZIVATEL.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(Strings.췻춥(), Strings.췥(), bbKONTROLAUZIVATEL.OSOBNICISLO);
                }
            }

            AddBlock(Strings.췻췿());
            AddBlock(Strings.춺춣());
            // Written only when the driver record holds a non-empty value, so an empty value
            // leaves the template's content.
            if (driver.Params.GetString(Strings.췻춟()) != string.Empty)
            {
                SetValue(Strings.췻춟(), Strings.췥(), driver.Params.GetString(Strings.췻춟()));
            }
        }

        /// <summary>
        /// Maps two pairs of check flags to display text. Domestic only gives DopVnitrostatni,
        /// international only gives DopMezinarodni, and both or neither give the same fixed text.
        /// </summary>
        public void UpdateTraffic()
        {
            if (kontrola.FIR_VNITROSTATNI_BOOL && kontrola.FIR_MEZINARODNI_BOOL)
            {
                SetValue(Strings.췻췞(), Strings.췥(), Strings.췻췯());
            }

            if (kontrola.FIR_VNITROSTATNI_BOOL && !kontrola.FIR_MEZINARODNI_BOOL)
            {
                SetValue(Strings.췻췞(), Strings.췥(), (string)REPLNG.DopVnitrostatni);
            }

            if (!kontrola.FIR_VNITROSTATNI_BOOL && kontrola.FIR_MEZINARODNI_BOOL)
            {
                SetValue(Strings.췻췞(), Strings.췥(), (string)REPLNG.DopMezinarodni);
            }

            if (!kontrola.FIR_VNITROSTATNI_BOOL && !kontrola.FIR_MEZINARODNI_BOOL)
            {
                SetValue(Strings.췻췞(), Strings.췥(), Strings.췻췯());
            }

            // Own and foreign follow the same rule: one flag set gives its label, both or neither
            // give both labels joined by the separator.
            if (kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
            {
                SetValue(Strings.췻출(), Strings.췥(), (string)REPLNG.DopVlastni + Strings.춫춫() + (string)REPLNG.DopCizi);
            }

            if (kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
            {
                SetValue(Strings.췻출(), Strings.췥(), (string)REPLNG.DopVlastni);
            }

            if (!kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
            {
                SetValue(Strings.췻출(), Strings.췥(), (string)REPLNG.DopCizi);
            }

            if (!kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
            {
                SetValue(Strings.췻출(), Strings.췥(), (string)REPLNG.DopVlastni + Strings.춫춫() + (string)REPLNG.DopCizi);
            }

            // Filled only when the check stores a non-empty value.
            if (kontrola.Params.GetString(Strings.췻췁()) != string.Empty)
            {
                SetValue(Strings.췻췁(), Strings.췥(), kontrola.Params.GetString(Strings.췻췁()));
            }
        }

        /// <summary>
        /// Street, city and postcode are passed together as one array into one table item; ICO,
        /// state and name each go into their own item.
        /// </summary>
        public void UpdateFirm()
        {
            SetValue(Strings.췏(), Strings.췥(), kontrola.FRM_NAZEV);
            r9XX.SetValueTable(this, Strings.췰춯(), [kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC]);
            r9XX.SetValueTable(this, Strings.췆췚(), kontrola.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, Strings.췰춱(), kontrola.FRM_STAT_STR);
        }

        /// <summary>
        /// With a driver, the name is built as JMENO, PRIJMENI and PRIPIS joined by one separator,
        /// followed by address, state, licence number and birth date. With no driver, the same
        /// items are blanked so stale values do not survive a redraw.
        /// </summary>
        public void UpdateDriver()
        {
            if (driver != null)
            {
                SetValue(Strings.축(), Strings.췥(), driver.JMENO + Strings.췧춾() + driver.PRIJMENI + Strings.췧춾() + driver.PRIPIS);
                r9XX.SetValueTable(this, Strings.췆춪(), [driver.ULICE, driver.MESTO, driver.PSC]);
                r9XX.SetValueTable(this, Strings.췆춾(), driver.STR_STAT);
                r9XX.SetValueTable(this, Strings.췻춺(), driver.CISLO_RP);
                r9XX.SetValueTable(this, Strings.췰췵(), driver.DATNAROZ);
                return;
            }

            SetValue(Strings.축(), Strings.췥(), string.Empty);
            r9XX.SetValueEmpty(this, [Strings.췆춪(), Strings.췆춾(), Strings.췻춺()]);
            SetValue(Strings.췰췵(), Strings.췥(), string.Empty);
        }

        /// <summary>
        /// The same layout and null handling as UpdateDriver, applied to the co-driver items.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (coDriver != null)
            {
                SetValue(Strings.췔(), Strings.췥(), coDriver.JMENO + Strings.췧춾() + coDriver.PRIJMENI + Strings.췧춾() + coDriver.PRIPIS);
                r9XX.SetValueTable(this, Strings.췻춨(), [coDriver.ULICE, coDriver.MESTO, coDriver.PSC]);
                r9XX.SetValueTable(this, Strings.췻츀(), coDriver.STR_STAT);
                r9XX.SetValueTable(this, Strings.췻췠(), coDriver.CISLO_RP);
                r9XX.SetValueTable(this, Strings.췻춇(), coDriver.DATNAROZ);
                return;
            }

            SetValue(Strings.췔(), Strings.췥(), string.Empty);
            r9XX.SetValueEmpty(this, [Strings.췻춨(), Strings.췻츀(), Strings.췻췠()]);
            SetValue(Strings.췻춇(), Strings.췥(), string.Empty);
        }

        /// <summary>
        /// Fills the check block. Controller and driver are read without null tests, so both must
        /// be loaded before UpdateReport runs.
        /// </summary>
        public void UpdateKon()
        {
            SetValue(Strings.췰축(), Strings.췥(), controller.Params.GetString(Strings.췰축()));
            SetValue(Strings.춺췕(), Strings.췥(), kontrola.CJ);
            SetValue(Strings.췆췋(), Strings.췥(), kontrola.Params.GetString(Strings.췆췋()));
            SetValue(Strings.췆췅(), Strings.췥(), kontrola.Params.GetString(Strings.췆췅()));
            // The same MinValue rule as the date in UpdateReport. One time value is written into
            // two items with two different formats. The check time is converted with ToLocalTime,
            // the stored value is not, and the companion item follows as false or true.
            if (kontrola.Params.GetDateTime(Strings.춺()) == DateTime.MinValue)
            {
                SetValue(Strings.췖(), Strings.췥(), kontrola.CAS.ToLocalTime().ToString(Strings.췰()));
                SetValue(Strings.춺(), Strings.췥(), kontrola.CAS.ToLocalTime().ToString(Strings.췎()));
                SetValue(Strings.춻(), Strings.췊(), false);
            }
            else
            {
                SetValue(Strings.췖(), Strings.췥(), kontrola.Params.GetDateTime(Strings.춺()).ToString(Strings.췰()));
                SetValue(Strings.춺(), Strings.췥(), kontrola.Params.GetDateTime(Strings.춺()).ToString(Strings.췎()));
                SetValue(Strings.춻(), Strings.췊(), true);
            }

            SetValue(Strings.췆췙(), Strings.췥(), kontrola.MISTO_KONTROLY);
            // Period text: CAS_OD in local time with one format, a separator, then CAS_DO in local
            // time formatted by Fmt.GetCheckTo.
            SetValue(Strings.췎췒(), Strings.췥(), driver.CAS_OD.ToLocalTime().ToString(Strings.췳()) + Strings.춫() + Fmt.GetCheckTo(driver.CAS_DO.ToLocalTime()));
        }

        /// <summary>
        /// With a car, shows plate, make and type joined by the separator, and state. The date item
        /// shows the stored date from the car's params when it is set, otherwise the ROKVYR value,
        /// with the companion item true or false. Weight and tachograph follow, plus one extra text
        /// item for the non-empty variant. With no car, everything is blanked and both flag items
        /// are set to false.
        /// </summary>
        public void UpdateCar()
        {
            if (car != null)
            {
                SetValue(Strings.췗(), Strings.췥(), car.SPZ);
                r9XX.SetValueTable(this, Strings.췆취(), car.ZNACKA + Strings.췧춾() + car.TYP);
                r9XX.SetValueTable(this, Strings.췆췿(), bbSTAT.STR_STAT(car.STATEVID));
                if (car.Params.GetDateTime(Strings.췻췚()) == DateTime.MinValue)
                {
                    SetValue(Strings.췆췃(), Strings.췥(), car.ROKVYR.ToString());
                    SetValue(Strings.췻춮(), Strings.췊(), false);
                }
                else
                {
                    SetValue(Strings.췆췃(), Strings.췥(), car.Params.GetDateTime(Strings.췻췚()).ToShortDateString());
                    SetValue(Strings.췻춮(), Strings.췊(), true);
                }

                r9XX.SetValueTable(this, Strings.췆춥(), car.HMOTNOST);
                r9XX.SetValueTable(this, Strings.췆춉(), car.STR_TACHOGRAF);
                // The extra item exists only in the non-empty layout, so it is written and flagged
                // only when a suffix is in use.
                if (variant != string.Empty)
                {
                    SetValue(Strings.췻춾(), Strings.췥(), car.Params.GetString(Strings.췻춛()).ToString());
                    SetValue(Strings.췻춾(), Strings.췊(), true);
                }
            }
            else
            {
                SetValue(Strings.췗(), Strings.췥(), string.Empty);
                r9XX.SetValueEmpty(this, [Strings.췆취(), Strings.췆췿(), Strings.췆췃(), Strings.췆춥()]);
                r9XX.SetValueEmpty((bbReport)this, Strings.췆춉());
                SetValue(Strings.췆췃(), Strings.췊(), false);
                SetValue(Strings.췻춮(), Strings.췊(), false);
                if (variant != string.Empty)
                {
                    SetValue(Strings.췻춾(), Strings.췥(), string.Empty);
                    SetValue(Strings.췻춾(), Strings.췊(), false);
                }
            }
        }

        /// <summary>
        /// With a trailer, shows plate, state, weight, and make and type joined by the separator
        /// through rXXX. With none, the same items are blanked.
        /// </summary>
        public void UpdateTrailer()
        {
            if (trailer != null)
            {
                SetValue(Strings.췱(), Strings.췥(), trailer.SPZ);
                r9XX.SetValueTable(this, Strings.췆췁(), trailer.STATEVID_STR);
                r9XX.SetValueTable(this, Strings.췆출(), trailer.HMOTNOST);
                rXXX.SetValueTable(this, Strings.췆춬(), [trailer.ZNACKA, trailer.TYP], Strings.췧춾());
                return;
            }

            SetValue(Strings.췱(), Strings.췥(), string.Empty);
            r9XX.SetValueEmpty(this, [Strings.췆췁(), Strings.췆출(), Strings.췆춬()]);
        }

        /// <summary>
        /// Fills checkboxes on the first page from the driver record in fixed groups. The variant
        /// chooses the last groups. The 16-key list used here for the empty variant is the same
        /// list UpdateCheckPG2 uses for the non-empty variant, so each layout receives it exactly
        /// once.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, driver, [Strings.췻츂(), Strings.췻췒(), Strings.췻춊()]);
            r9XX.SetValue(this, driver, [Strings.췻췲(), Strings.췻춈()]);
            r9XX.SetValue(this, driver, [Strings.췻춑(), Strings.췻춞(), Strings.췻췹()]);
            r9XX.SetValue(this, driver, [Strings.췻충(), Strings.췻췐(), Strings.췻춿(), Strings.췻춋(), Strings.췻췀(), Strings.췻춦(), Strings.췻췂()]);
            r9XX.SetValue(this, driver, [Strings.췻춙()]);
            if (variant == string.Empty)
            {
                r9XX.SetValue(this, driver, [Strings.췻춖(), Strings.췻췝(), Strings.췻췟()]);
                r9XX.SetValue(this, driver, [Strings.춽췫(), Strings.춽췋(), Strings.췻췘(), Strings.췻춲(), Strings.췻춯(), Strings.췻췉(), Strings.췻췻(), Strings.췻춠(), Strings.췻춏(), Strings.췻춱(), Strings.췻췕(), Strings.췻췵(), Strings.췻춹(), Strings.췻춒(), Strings.춽췅(), Strings.췻춘()]);
                return;
            }

            r9XX.SetValue(this, driver, [Strings.췻춐()]);
            r9XX.SetValue(this, driver, [Strings.췻춵(), Strings.췻츃(), Strings.췻췷(), Strings.췻췮(), Strings.췻췦(), Strings.췻춝(), Strings.췻춢(), Strings.췻춍(), Strings.췻췣(), Strings.췻췩(), Strings.췻췴(), Strings.췻췫(), Strings.췻췋(), Strings.췻췅(), Strings.췻췺()]);
        }

        /// <summary>
        /// Second-page checks and notes. The first three items are filled from the driver record
        /// for both variants.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, driver, [Strings.췻춓(), Strings.췻췼(), Strings.췻췈()]);
            // If the loaded error text is not blank after trimming, the item shows a fixed prefix,
            // a separator, the error text, a second separator and then the stored driver note.
            // Whitespace-only error text counts as empty, and then only a non-empty stored note is
            // shown.
            string text = bbUNKact.LoadErr(driver);
            if (text.Trim() != string.Empty)
            {
                SetValue(Strings.췻췙(), Strings.췥(), global::춧.췾.췱() + Strings.췧춾() + text + Strings.춽췚() + driver.Params.GetString(Strings.췻췙()));
            }
            else if (driver.Params.GetString(Strings.췻췙()) != string.Empty)
            {
                SetValue(Strings.췻췙(), Strings.췥(), driver.Params.GetString(Strings.췻췙()));
            }

            if (driver.Params.GetString(Strings.췻춸()) != string.Empty)
            {
                SetValue(Strings.췻춸(), Strings.췥(), driver.Params.GetString(Strings.췻춸()));
            }

            // Empty variant: one extra check. Other variant: the 16-key list that UpdateCheckPG1
            // skipped for this layout.
            if (variant == string.Empty)
            {
                r9XX.SetValue(this, driver, [Strings.췻춪()]);
                return;
            }

            r9XX.SetValue(this, driver, [Strings.춽췫(), Strings.춽췋(), Strings.췻췘(), Strings.췻춲(), Strings.췻춯(), Strings.췻췉(), Strings.췻췻(), Strings.췻춠(), Strings.췻춏(), Strings.췻춱(), Strings.췻췕(), Strings.췻췵(), Strings.췻춹(), Strings.췻춒(), Strings.춽췅(), Strings.췻춘()]);
        }

        /// <summary>
        /// Routes a clicked template item to its edit helper by item Name, and in two places by
        /// LockID. The tests are independent ifs, not else-if, so an item that matches a Name test
        /// and a LockID test runs both handlers. Unless a helper sets skipUpdate, the report is
        /// redrawn at the end.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Firm items only raise a report event; no flag is set here.
            if (item.Name == Strings.췏() || item.Name == Strings.췰춯())
            {
                DoReportEvent(Strings.춯충());
            }

            if (item.Name == Strings.축() || item.Name == Strings.췻춺() || item.Name == Strings.췆춾() || item.Name == Strings.췆춪() || item.Name == Strings.췰췵())
            {
                DoReportEvent(Strings.춯췐());
            }

            // Besides the event, raises coDriverChanged so the redraw at the end of this method
            // sends the co-driver through UpdateCoDriver even when its id has not changed. Car and
            // trailer items below do the same with their own flags.
            if (item.Name == Strings.췔() || item.Name == Strings.췻췠() || item.Name == Strings.췻츀() || item.Name == Strings.췻춨() || item.Name == Strings.췻춇())
            {
                DoReportEvent(Strings.췻췃());
                coDriverChanged = true;
            }

            if (item.Name == Strings.췗() || item.Name == Strings.췆췿() || item.Name == Strings.췆춥() || item.Name == Strings.췆춉() || item.Name == Strings.췆취())
            {
                DoReportEvent(Strings.춤췸());
                carChanged = true;
            }

            if (item.Name == Strings.췱() || item.Name == Strings.췆췁() || item.Name == Strings.췆출() || item.Name == Strings.췆춬())
            {
                DoReportEvent(Strings.춯춿());
                trailerChanged = true;
            }

            if (item.Name == Strings.췆췙())
            {
                DoReportEvent(Strings.춯춋());
            }

            if (item.Name == Strings.춺췕())
            {
                DoReportEvent(Strings.춯췀());
            }

            // Stores the current local time as the check date. UpdateKon then shows this stored
            // value and sets its companion item to true.
            if (item.Name == Strings.춯춦())
            {
                kontrola.Params.SetDateTime(Strings.춺(), DateTime.Now);
            }

            if (item.LockID == Strings.춺())
            {
                r9XX.XDate(kontrola, item.LockID, Strings.췧췅());
            }

            // Clearing is done by XDateClear; UpdateKon falls back to kontrola.CAS whenever the
            // stored date reads as DateTime.MinValue.
            if (item.Name == Strings.춻())
            {
                r9XX.XDateClear(kontrola, Strings.춺());
            }

            // Controller text is written through the DB helper, which raises controllerChanged by
            // ref so UpdateReport calls UpdateUser.
            if (item.Name == Strings.췰축())
            {
                rXXX.XTextDB(appInfo, controller, item.Name, ref controllerChanged);
            }

            // The car's date lives in the car's params under the same key UpdateCar reads, and is
            // set and cleared with carChanged by ref.
            if (item.Name == Strings.췆췃())
            {
                rXXX.XDateDB(appInfo, car, Strings.췻췚(), ref carChanged);
            }

            if (item.Name == Strings.췻춮())
            {
                rXXX.XDateDBClear(appInfo, car, Strings.췻췚(), ref carChanged);
            }

            // Plain text items stored on the check record itself; no flag is needed because
            // UpdateReport reads the check directly.
            if (item.Name == Strings.췆췅())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == Strings.췆췺())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == Strings.췆췋())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == Strings.췻췑())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == Strings.췻춎())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == Strings.췻췌())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == Strings.췻춾())
            {
                rXXX.XTextDB(appInfo, car, Strings.췻춛(), ref carChanged);
            }

            if (item.Name == Strings.췏충())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == Strings.췏췐())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == Strings.췏춿())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == Strings.췏춋())
            {
                rXXX.XText(kontrola, item.Name);
            }

            // The two FIR flags are kept mutually exclusive here. Clicking goods sets ZBOZI true
            // and OSOBY false, so the variant becomes empty; clicking persons does the opposite
            // and gives the non-empty suffix at the redraw.
            if (item.Name == Strings.췻췬())
            {
                kontrola.FIR_ZBOZI_BOOL = true;
                kontrola.FIR_OSOBY_BOOL = false;
            }

            if (item.Name == Strings.췻춬())
            {
                kontrola.FIR_OSOBY_BOOL = true;
                kontrola.FIR_ZBOZI_BOOL = false;
            }

            // After XCombo, the stored value decides the flags. Only an exact match with the
            // domestic label sets domestic; any other value, including an empty one, sets
            // international.
            if (item.Name == Strings.췻췞())
            {
                r9XX.XCombo(kontrola, item.Name, new[] { (string)REPLNG.DopVnitrostatni, (string)REPLNG.DopMezinarodni });
                if (kontrola.Params.GetString(Strings.췻췞()) == (string)REPLNG.DopVnitrostatni)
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

            // Here the underlying FIR_VLASTNI and FIR_CIZI fields are assigned directly with a
            // pair of values that swap between the two branches. Only an exact match with the own
            // label takes the first branch.
            if (item.Name == Strings.췻출())
            {
                r9XX.XCombo(kontrola, item.Name, new[] { (string)REPLNG.DopVlastni, (string)REPLNG.DopCizi });
                if (kontrola.Params.GetString(Strings.췻출()) == (string)REPLNG.DopVlastni)
                {
                    kontrola.FIR_VLASTNI = Strings.췎춿();
                    kontrola.FIR_CIZI = Strings.췖춦();
                }
                else
                {
                    kontrola.FIR_VLASTNI = Strings.췖춦();
                    kontrola.FIR_CIZI = Strings.췎춿();
                }
            }

            if (item.Name == Strings.췻춚())
            {
                r9XX.XCombo(kontrola, item.Name, new[] { Strings.췻춰(), Strings.췻췤(), Strings.췻춗(), Strings.췻추() });
            }

            if (item.Name == Strings.췻췁())
            {
                r9XX.XCombo(kontrola, item.Name, new[] { Strings.췻츁(), Strings.췻췪() });
            }

            // Each of these checkbox items toggles a value of the same name on the driver record,
            // which UpdateCheckPG1, UpdateCheckPG2 or the block fill reads back on the next
            // redraw.
            if (item.Name == Strings.췻츂())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췒())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춊())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춐())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춭())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췲())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춈())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춑())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춞())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췹())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춖())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췝())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췟())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춙())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻충())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췐())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춿())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춋())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췀())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춦())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췂())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽췫())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽췋())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췘())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춲())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춯())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췉())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췻())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춠())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춏())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춱())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췕())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췵())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춹())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춒())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽췅())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춘())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췈())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췛())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽췝())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽췘())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽춲())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽춯())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽췕())
            {
                rXXX.XCheck(driver, item.Name);
            }

            // These four items go through XCheckErr instead of XCheck.
            if (item.Name == Strings.춽췉())
            {
                r9XX.XCheckErr(driver, item.Name);
            }

            if (item.Name == Strings.췻츄())
            {
                r9XX.XCheckErr(driver, item.Name);
            }

            if (item.Name == Strings.춽췵())
            {
                r9XX.XCheckErr(driver, item.Name);
            }

            if (item.Name == Strings.춽춹())
            {
                r9XX.XCheckErr(driver, item.Name);
            }

            if (item.Name == Strings.춽췻())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽춠())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽춏())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽춱())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽춒())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춽춘())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춵())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻츃())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췷())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췮())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췦())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.춠춧())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춝())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춢())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춍())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췣())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췩())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췴())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췫())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췋())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췅())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췺())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻춓())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췼())
            {
                rXXX.XCheck(driver, item.Name);
            }

            // Text notes stored on the driver record; UpdateCheckPG2 and UpdateReport show them
            // only when they are non-empty.
            if (item.Name == Strings.췻췙())
            {
                rXXX.XText(driver, item.Name);
            }

            if (item.Name == Strings.췻춸())
            {
                rXXX.XText(driver, item.Name);
            }

            if (item.Name == Strings.췻춟())
            {
                rXXX.XText(driver, item.Name);
            }

            if (item.Name == Strings.췻춪())
            {
                rXXX.XCheck(driver, item.Name);
            }

            if (item.Name == Strings.췻췽())
            {
                rXXX.XText(kontrola, item.Name);
            }

            // Uses the same key that MakeReport passes to FirstInitText, so the initial text and
            // later edits share one controller value.
            if (item.Name == Strings.췰췕())
            {
                rXXX.XTextDB(appInfo, controller, Strings.췗춦(), ref controllerChanged);
            }

            // Deletes the controller value under that key and raises controllerChanged, so
            // UpdateUser runs on the redraw.
            if (item.Name == Strings.췱춻())
            {
                r9XX.ItemDeleteDB(appInfo, controller, Strings.췗춦(), ref controllerChanged);
            }

            if (item.Name == Strings.췱췆())
            {
                rXXX.XTextDB(appInfo, controller, item.Name, ref controllerChanged);
            }

            if (item.Name == Strings.춽췠())
            {
                r9XX.ItemDeleteDB(appInfo, controller, Strings.췱췆(), ref controllerChanged);
            }

            if (item.Name == Strings.췻췢())
            {
                rXXX.XDate(kontrola, item.Name);
            }

            if (item.Name == Strings.췻췶())
            {
                r9XX.XDateClear(kontrola, Strings.췻췢());
            }

            // Opens another report built from the same check, driver and data in a modal preview.
            // The form is disposed when it closes, and this report is then redrawn as usual.
            if (item.Name == Strings.춠췧())
            {
                using (frmbbReportPreview frmbbReportPreview2 = new frmbbReportPreview(new r934UNKAct(appInfo, kontrola, driver, driverData), bbStorage.TemporaryCSVFile))
                {
                    frmbbReportPreview2.ShowDialog();
                }
            }

            // The settings and help helpers get skipUpdate by ref and can suppress the redraw that
            // follows.
            if (item.Name == Strings.췘췉())
            {
                rXXX.XSet([Strings.춫췴()], ref skipUpdate);
            }

            if (item.Name == Strings.춠췓())
            {
                rXXX.XHelp(Strings.췥춢(), ref skipUpdate);
            }

            if (item.Name == Strings.춯춲())
            {
                rXXX.XHelp(Strings.췥췐(), ref skipUpdate);
            }

            if (item.Name == Strings.췰춬())
            {
                rXXX.XHelp(Strings.췥췉(), ref skipUpdate);
            }

            if (item.Name == Strings.춯춯())
            {
                rXXX.XHelp(Strings.췥츃(), ref skipUpdate);
            }

            if (item.LockID == Strings.췥춘())
            {
                rXXX.XHelp(item.LockID, ref skipUpdate);
            }

            if (item.Name == Strings.췥췫())
            {
                rXXX.XHelp(item.Name, ref skipUpdate);
            }

            // A suppressed redraw applies to this click only; resetting the flag makes the next
            // click redraw again.
            if (!skipUpdate)
            {
                UpdateReport();
            }
            else
            {
                skipUpdate = false;
            }
        }
    }
}
