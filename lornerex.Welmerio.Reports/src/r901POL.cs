/*
 * Builds and refreshes an interactive Czech-only report for a roadside check of one driver. It
 * covers the checking officer, the police unit, the driver, the vehicle and trailer, the
 * transport-type ticks, the driving-rule norms and the UNK findings. MakeReport takes the check,
 * driver and app objects from the report parameters and loads the user, co-users, car, trailer and
 * driver activity through one database commander. It then adds two blocks and calls UpdateReport.
 * Each click goes through ActiveItemClicked, which edits the shared state or raises a report event
 * and then calls UpdateReport again, unless a help action asks it to skip that refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.DBII;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Holds the loaded check objects in fields between calls. MakeReport must run before
    /// UpdateReport or ActiveItemClicked, because those use check, checkDriver and appInfo without
    /// null tests.
    /// </summary>
    public class r901POL : milaBexReport
    {
        #region Private Members
        //-----------
        // Handlers
        //-----------

        bbDBAppInfo appInfo = null;
        /// <summary>
        /// The check itself; its company fields, place and transport-type flags feed pages 1 and 2.
        /// </summary>
        bbKONTROLA check = null;
        /// <summary>
        /// The driven part of the check; its ID_KVOZIDLO and ID_KPRIVES decide which car and
        /// trailer are shown, and its Params store the tick and text values of the items.
        /// </summary>
        bbKONTROLARIDICI checkDriver = null;
        /// <summary>
        /// Vehicle record reloaded whenever carId no longer matches checkDriver.ID_KVOZIDLO; may be
        /// null, and the code after it tests for that.
        /// </summary>
        bbKONTROLAVOZIDLA checkCar = null;
        bbKONTROLAVOZIDLA checkTrailer = null;
        milaBexReportParams reportParams = null;
        /// <summary>
        /// Co-users of the check other than the main user, loaded by check ID and the user ID to
        /// exclude.
        /// </summary>
        bbKONTROLAUZIVATEL[] coUsers = null;
        bbKONTROLAUZIVATEL user = null;

        //-----------
        // Variables
        //-----------

        bool skipUpdate = false;
        /// <summary>
        /// ID of the vehicle that checkCar was loaded for, passed by reference to r9XX, so
        /// UpdateReport can tell when the driver record points at another vehicle.
        /// </summary>
        long carId = 0;
        /// <summary>
        /// Same role as carId, for the trailer and checkDriver.ID_KPRIVES.
        /// </summary>
        long trailerId = 0;
        bbDataIVRidic dataDriver = new bbDataIVRidic();
        /// <summary>
        /// Set by clicks on vehicle items and by r9XX/rXXX calls; asks UpdateReport to reload
        /// checkCar even if the ID is unchanged.
        /// </summary>
        bool carChanged = false;
        bool userChanged = false;
        bool trailerChanged = false;
        /// <summary>
        /// The norm result picked from the list, or null when none is picked; filled by
        /// rXXX.PrepareNorms together with aetrResults.
        /// </summary>
        AetrResult aetrResult = null;
        AetrResults aetrResults = new AetrResults();
        #endregion

        #region Construction
        /// <summary>
        /// Leaves Template unset; MakeReport loads it through InitializeReport, so an instance made
        /// this way can still produce the report.
        /// </summary>
        public r901POL()
        {

        }

        /// <summary>
        /// Loads the template at once, so the report can be shown before MakeReport runs.
        /// </summary>
        public r901POL(lornerex.App.bbLng lng)
        {
            InitializeReport();
        }
        /// <summary>
        /// Loads the report layout from the embedded XML resource and translates its texts for this
        /// report type. Each call replaces the whole template, so all values set earlier are lost.
        /// </summary>
        private void InitializeReport()
        {
            Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Resources.Report.X901POL_xml);
            Template.Localize(this.GetType());
        }
        #endregion

        #region Overrides
        //--------------
        // Description
        //--------------

        public override string ReportID { get { return lornerex.Welmerio.Reports.REPSTR.r901pol_ID; } }
        /// <summary>
        /// ReportGroup builds a new grpExpired on each read; rXXX.TestExpiredGroup is given this
        /// report at the start of every UpdateReport.
        /// </summary>
        public override string ReportName { get { return REPLNG.strpolicejnikontrola; } }
        public override string ReportDescription { get { return lornerex.Welmerio.Reports.REPSTR.r901pol; } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
        public override string[] WorkGroups { get { return new string[] { lornerex.Welmerio.Reports.REPSTR.wgInspector }; } }
        public override Image ReportIcon { get { return Resources.IN1.report_police_png; } }

        /// <summary>
        /// The report is offered only for the cs_CZ language code; for any other code this returns
        /// false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == lornerex.Welmerio.Reports.REPSTR.LNG_cs_CZ;
        }

        //---------
        // Requred
        //---------

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // The four parameter kinds MakeReport reads from milaBexReportParams; a caller
                // that leaves one out gives MakeReport a null field to work with.
                return new milaBexReportParams.ReportParamType[]
                {
                    //--------------------------
                    // App
                    //--------------------------
                
                    milaBexReportParams.ReportParamType.AppInfo,                    // Info

                    //--------------------------
                    // Report
                    //--------------------------
                
                    milaBexReportParams.ReportParamType.Kontrola,                   // Check
                    milaBexReportParams.ReportParamType.KontrolaRidici,             // CheckDriver
                    milaBexReportParams.ReportParamType.DataRidic,                  // Driver
                };
            }
        }
        #endregion

        #region Report
        /// <summary>
        /// Takes the shared objects, reloads the template, loads the rest from the database and
        /// fills the report once. Calling it again starts from a fresh template but keeps flags
        /// such as userChanged in the fields.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            //--------------------------
            // Load Params
            //--------------------------

            appInfo = reportparams.Info;
            // dataDriver is replaced by the parameter's object, so the instance made in the field
            // initializer is dropped and Load below fills the caller's object.
            check = reportparams.Kontrola;
            dataDriver = reportparams.DataDriver;
            checkDriver = reportparams.KontrolaRidici;
            reportParams = reportparams;

            //--------------------------
            // Inicialize Report
            //--------------------------

            InitializeReport();

            //--------------------------
            // Db Load
            //--------------------------

            using (bbDBCommander cmder = appInfo.Database.CreateCommander())
            {
                #region Load User and CoUsers
                // The commander is opened only for these loads and disposed after them; later
                // reloads in UpdateReport go through appInfo instead.
                user = r9XX.LoadUser(cmder, check);
                coUsers = bbKONTROLAUZIVATEL.Load(cmder, check.ID_KONTROLA, check.ID_UZIVATEL);
                #endregion

                #region Load Car
                // carId is filled by reference here, so the first UpdateReport finds it equal to
                // ID_KVOZIDLO and does not load the same car again.
                checkCar = r9XX.LoadCar(cmder, checkDriver, ref carId);
                #endregion

                #region Load Trailer
                checkTrailer = r9XX.LoadTrailer(cmder, checkDriver, ref trailerId);
                #endregion

                // Loads the driver's activity for the checked interval CAS_OD to CAS_DO;
                // PrepareNorms and the UNK preview work on this data.
                dataDriver.Load(cmder, checkDriver.CAS_OD, checkDriver.CAS_DO, checkDriver.ID_RIDICI, check.ID_KONTROLA);
            }

            //--------------------------
            // Text
            //--------------------------

            if (checkDriver.Params.GetString(ReportID + REPSTR.suffix_toolbar) == string.Empty)
            {
                // An empty toolbar parameter marks a driver record whose texts were never set up;
                // after the default texts are written, the parameter gets the strX marker, so
                // later runs of MakeReport on the same record skip this step.
                r9XX.FirstInitText(appInfo, check, user, new string[] { REPSTR.rI1, REPSTR.strKPidicFce }, ref userChanged);
                checkDriver.Params.SetString(ReportID + REPSTR.suffix_toolbar, REPSTR.strX);
            }

            //--------------------------
            // Add Blocks
            //--------------------------

            AddBlock(REPSTR.Blk1);
            // Blocks are added only after the template is loaded above, because InitializeReport
            // would replace them; the order Blk1 then Blk2 sets the page order.
            AddBlock(REPSTR.Blk2);

            //---------------
            // Update Report
            //---------------

            UpdateReport();
        }
        /// <summary>
        /// Reloads changed objects, then writes every value of both blocks. Each click ends here,
        /// so all shown values are rebuilt from check, checkDriver, the vehicles and the norm
        /// results each time.
        /// </summary>
        public void UpdateReport()
        {
            //--------------------------
            // OnUserUpdate
            //--------------------------

            rXXX.TestExpiredGroup(this);

            // The user is reloaded before any values are written, because SetHeader and UserSet
            // below read it.
            if (userChanged)
            {
                r9XX.UpdateUser(appInfo, ref user, ref userChanged);
            }
            
            //--------------------------
            // OnCarUpdate
            //--------------------------

            if (carId != checkDriver.ID_KVOZIDLO)
            {
                // The driver record now points at a vehicle other than the loaded one, for example
                // carId 5 while ID_KVOZIDLO is 7; the call gets the car, ID and flag by reference
                // so it can bring them in line.
                r9XX.UpdateCar(appInfo, checkDriver, ref checkCar, ref carId, ref carChanged);
            }
            // Runs after the ID check, so one pass can run both calls if the first leaves
            // carChanged set and a car loaded; with no car loaded a set flag stays as it is.
            if (carChanged && checkCar != null)
            {
                r9XX.UpdateCar(appInfo, checkDriver, ref checkCar, ref carId, ref carChanged);
            }

            //--------------------------
            // OnTrailerUpdate
            //--------------------------

            if (trailerId != checkDriver.ID_KPRIVES)
            {
                // Same ID test and reload as for the car, for the trailer fields.
                r9XX.UpdateTrailer(appInfo, checkDriver, ref checkTrailer, ref trailerId, ref trailerChanged);
            }
            if (trailerChanged && checkTrailer != null)
            {
                r9XX.UpdateTrailer(appInfo, checkDriver, ref checkTrailer, ref trailerId, ref trailerChanged);
            }

            //--------------------------
            // Page1
            //--------------------------

            SelectBlock(REPSTR.Blk1);

            // These writes go to Blk1, chosen just above; the police line is filled from the
            // postcode, city and street of the check.
            KontrolaReportValues.SetCompany(this, check);
            r9XX.SetValueTable(this, REPSTR.wpolice, new string[] { check.FRM_PSC, check.FRM_MESTO, check.FRM_ULICE });
            KontrolaReportValues.SetDriver(this, checkDriver, true);
            KontrolaReportValues.SetVehicles(this, checkCar, checkTrailer, false);
            KontrolaReportValues.SetHeader(this, check, checkDriver, checkCar, user);
            KontrolaReportValues.SetInterval(this, checkDriver);

            //--------------------------
            // Page2
            //--------------------------

            P2Page();
            // Page 2 is written into Blk1 as well, since Blk2 is selected only after this; P2Page
            // writes the six transport-type ticks first.
            KontrolaReportValues.SetDriverValues(this, checkDriver);

            //--------------------------
            // Page3
            //--------------------------

            SelectBlock(REPSTR.Blk2);

            //IV Norms
            rXXX.PrepareNorms(this, dataDriver, checkDriver, ref aetrResult, ref aetrResults);

            //IV Auto
            if (aetrResults.Count > 0)
            {
                // PrepareNorms above has filled aetrResult and aetrResults, so the norm list is
                // clickable only when there is at least one result to choose.
                SetValue(REPSTR.ListIV, REPSTR.strActive, true);
            }
            else
            {
                SetValue(REPSTR.ListIV, REPSTR.strActive, false);
            }

            //IV Auto
            if (aetrResult != null)
            {
                // A picked norm wins. With none picked and exactly one result, that result's norm
                // is shown and the list is switched off again, as there is nothing to choose; with
                // zero or several results, GetNormsDescription(aetrResults) gives the text.
                SetValue(REPSTR.ListIV, REPSTR.strValue, aetrResult.Norma.Description);
            }
            else if (aetrResults.Count == 1)
            {
                SetValue(REPSTR.ListIV, REPSTR.strActive, false);
                SetValue(REPSTR.ListIV, REPSTR.strValue, aetrResults[0].Norma.Description);
            }
            else
            {
                SetValue(REPSTR.ListIV, REPSTR.strValue, rXXX.GetNormsDescription(aetrResults));
            }

            //Results Norm
            KontrolaReportValues.SetDriverVehicleValues(this, checkDriver, checkCar);

            //IV Results
            KontrolaReportValues.SetAetrErrors(this, aetrResult, aetrResults, checkDriver, new string[] { REPSTR.rXena, REPSTR.rMuz, REPSTR.rMin, REPSTR.rMax, REPSTR.rAvg });

            //UNK
            r9XX.SetValue(this, checkDriver, REPSTR.rUNKnorma);
            r9XX.SetValue(this, checkDriver, REPSTR.rUNKc);

            // Text waiting in the uneprosel parameter is moved once to the front of the rUNKs
            // text, joined by strZ, and the parameter is then cleared, so the next update does not
            // add it a second time.
            if (checkDriver.Params.GetString(REPSTR.uneprosel) != string.Empty)
            {
                // For example, uneprosel "A" and rUNKs "B" give rUNKs "A" + strZ + "B".
                checkDriver.Params.SetString(REPSTR.rUNKs, checkDriver.Params.GetString(REPSTR.uneprosel) + REPSTR.strZ + checkDriver.Params.GetString(REPSTR.rUNKs));
                checkDriver.Params.SetString(REPSTR.uneprosel, string.Empty);
            }

            // Error text for the UNK section, read from checkDriver by bbUNKact.LoadErr; if it is
            // only whitespace, the stored rUNKs text is shown as it is.
            string unktext = bbUNKact.LoadErr(checkDriver);

            if (unktext.Trim() != string.Empty)
            {
                // The error line is put before the stored text only on screen; the rUNKs parameter
                // itself is not changed here.
                SetValue(REPSTR.rUNKs, REPSTR.strValue, REPLNG.strerror + REPSTR.strColon + unktext + REPSTR.strZ + checkDriver.Params.GetString(REPSTR.rUNKs));
            }
            else
            {
                r9XX.SetValue(this, checkDriver, REPSTR.rUNKs);
            }

            //--------------------------
            // Userdata
            //--------------------------

            r9XX.UserSet(this, user);
            r9XX.CoUsersSet(this, check, coUsers, REPSTR.rROB3f42);
        }
        /// <summary>
        /// Shows each of the six transport-type flags of the check as a tick: strX when the flag is
        /// true, an empty string when it is false. The matching clicks flip the same flags, and the
        /// next update redraws them.
        /// </summary>
        private void P2Page()
        {
            if (check.FIR_VNITROSTATNI_BOOL)
            {
                SetValue(REPSTR.rV1f66, REPSTR.strValue, REPSTR.strX);
            }
            else
            {
                SetValue(REPSTR.rV1f66, REPSTR.strValue, string.Empty);
            }

            if (check.FIR_MEZINARODNI_BOOL)
            {
                SetValue(REPSTR.rV2f65, REPSTR.strValue, REPSTR.strX);
            }
            else
            {
                SetValue(REPSTR.rV2f65, REPSTR.strValue, string.Empty);
            }

            if (check.FIR_ZBOZI_BOOL)
            {
                SetValue(REPSTR.rV3f65, REPSTR.strValue, REPSTR.strX);
            }
            else
            {
                SetValue(REPSTR.rV3f65, REPSTR.strValue, string.Empty);
            }

            if (check.FIR_OSOBY_BOOL)
            {
                SetValue(REPSTR.rV4f64, REPSTR.strValue, REPSTR.strX);
            }
            else
            {
                SetValue(REPSTR.rV4f64, REPSTR.strValue, string.Empty);
            }

            if (check.FIR_VLASTNI_BOOL)
            {
                SetValue(REPSTR.rV5f68, REPSTR.strValue, REPSTR.strX);
            }
            else
            {
                SetValue(REPSTR.rV5f68, REPSTR.strValue, string.Empty);
            }

            if (check.FIR_CIZI_BOOL)
            {
                SetValue(REPSTR.rV6f64, REPSTR.strValue, REPSTR.strX);
            }
            else
            {
                SetValue(REPSTR.rV6f64, REPSTR.strValue, string.Empty);
            }

            r9XX.SetValue(this, checkDriver, new string[] { REPSTR.wa, REPSTR.wb });
        }

        //---------
        // Sprites
        //---------

        public override Image GetImage(string name)
        {
            // Only the arrow sprite is served; every other name gets null.
            if (name == REPSTR.right_arrow_png) { return Resources.SPRITES.right_arrow_png; }
            return null;
        }

        #endregion

        #region reportClick
        /// <summary>
        /// Maps a click on a report item to its action. The tests are separate ifs, not else-ifs,
        /// so an item that matches several of them runs each matching action. The report is
        /// refreshed at the end, unless a help action set skipUpdate.
        /// </summary>
        public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
        {
            //--------------------------
            // Page1
            //--------------------------

            if (item.Name == REPSTR.hpolice || item.Name == REPSTR.wpolice || item.Name == REPSTR.rpolice || item.Name == REPSTR.xpolice)
            {
                // Items of one area share one event name; what the event does is left to the
                // handlers of DoReportEvent.
                DoReportEvent(REPSTR.hpolice_, null);
            }

            if (item.Name == REPSTR.hkontrolat || item.Name == REPSTR.rKontrolaT || item.Name == REPSTR.rKontrolaA || item.Name == REPSTR.xKPidTop)
            {
                DoReportEvent(REPSTR.rKontrolaT_, null);
            }

            if (item.Name == REPSTR.hkontrolao || item.Name == REPSTR.rKontrolaO || item.Name == REPSTR.rKontrolaB || item.Name == REPSTR.rKontrolaC || item.Name == REPSTR.rKontrolaD || item.Name == REPSTR.rKontrolaE)
            {
                // After the vehicle event the car is marked as changed, so the following
                // UpdateReport reloads it even if its ID is unchanged; the trailer branch below
                // does the same.
                DoReportEvent(REPSTR.rKontrolaO_, null); carChanged = true;
            }

            if (item.Name == REPSTR.hprivesk || item.Name == REPSTR.rPrivesK || item.Name == REPSTR.rPrivesL || item.Name == REPSTR.rPrivesM || item.Name == REPSTR.rPrivesN || item.Name == REPSTR.rPrivesO)
            {
                DoReportEvent(REPSTR.rPrivesK_, null); trailerChanged = true;
            }

            if (item.Name == REPSTR.wc)
            {
                DoReportEvent(REPSTR.wc_, null);
            }

            if (item.Name == REPSTR.xplace)
            {
                DoReportEvent(REPSTR.xplace_, null);
            }

            //--------------------------
            // Page2
            //--------------------------

            if (item.LockID == REPSTR.rIdate)
            {
                // This date item is found by LockID rather than Name, so every item with that lock
                // ID opens the same date edit.
                r9XX.XDate(check, item.LockID, REPSTR.rIdateCln);
            }

            if (item.Name == REPSTR.rclIdate)
            {
                r9XX.XDateClear(check, REPSTR.rIdate);
            }

            if (item.Name == REPSTR.strKPidicFce)
            {
                // Edits text stored with the user, and sets userChanged by reference so the user
                // is reloaded in the update that follows.
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == REPSTR.rKontrolaI)
            {
                // These vehicle texts are stored with checkCar; carChanged comes back by reference
                // and makes UpdateReport reload the car.
                rXXX.XTextDB(appInfo, checkCar, item.Name, ref carChanged);
            }
            if (item.Name == REPSTR.rKontrolaF)
            {
                rXXX.XTextDB(appInfo, checkCar, item.Name, ref carChanged);
            }
            if (item.Name == REPSTR.rKontrolaG)
            {
                // This text belongs to the check itself and has no changed flag, so it is only
                // written back to the check and shown in the next update.
                rXXX.XText(check, item.Name);
            }
            if (item.Name == REPSTR.rKontrolaH)
            {
                rXXX.XTextDB(appInfo, checkCar, item.Name, ref carChanged);
            }

            if (item.Name == REPSTR.rV1f66)
            {
                if (check.FIR_VNITROSTATNI_BOOL)
                {
                    // A click flips the flag; P2Page shows the new state in the UpdateReport that
                    // follows. The five blocks below do the same for the other flags.
                    check.FIR_VNITROSTATNI_BOOL = false;
                }
                else
                {
                    check.FIR_VNITROSTATNI_BOOL = true;
                }
            }
            if (item.Name == REPSTR.rV2f65)
            {
                if (check.FIR_MEZINARODNI_BOOL)
                {
                    check.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    check.FIR_MEZINARODNI_BOOL = true;
                }
            }
            if (item.Name == REPSTR.rV3f65)
            {
                if (check.FIR_ZBOZI_BOOL)
                {
                    check.FIR_ZBOZI_BOOL = false;
                }
                else
                {
                    check.FIR_ZBOZI_BOOL = true;
                }
            }
            if (item.Name == REPSTR.rV4f64)
            {
                if (check.FIR_OSOBY_BOOL)
                {
                    check.FIR_OSOBY_BOOL = false;
                }
                else
                {
                    check.FIR_OSOBY_BOOL = true;
                }
            }
            if (item.Name == REPSTR.rV5f68)
            {
                if (check.FIR_VLASTNI_BOOL)
                {
                    check.FIR_VLASTNI_BOOL = false;
                }
                else
                {
                    check.FIR_VLASTNI_BOOL = true;
                }
            }
            if (item.Name == REPSTR.rV6f64)
            {
                if (check.FIR_CIZI_BOOL)
                {
                    check.FIR_CIZI_BOOL = false;
                }
                else
                {
                    check.FIR_CIZI_BOOL = true;
                }
            }


            if (item.Name == REPSTR.rZ001f66)
            {
                // Every tick item of page 2 is handled the same way: rXXX.XCheck gets checkDriver
                // and the item name, and the new state is read back from checkDriver when the
                // report is rebuilt.
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ002f62)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ003f66)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ004f76)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ005f76)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ006f68)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ007f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ008f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ009f68)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ410f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ411f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ412f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ413f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ414f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ415f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ416f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ417f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ418f70)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rZ420f65)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ421f65)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rZ510f66)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ511f64)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ512f62)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ513f64)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.wa)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.wb)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rZ514f66)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ515f64)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ516f68)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ517f66)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ518f67)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rZ520f64)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rZ610f66)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ611f64)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ612f62)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ613f64)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ614f66)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ615f64)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rZ616f68)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }

            //--------------------------
            // Page3
            //--------------------------

            if (item.Name == REPSTR.rXena)
            {
                // Clicks on the norm error items go through r9XX.XCheckErr with the picked norm
                // result, which is null when no norm is picked.
                r9XX.XCheckErr(aetrResult, checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rMax)
            {
                r9XX.XCheckErr(aetrResult, checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rMuz)
            {
                r9XX.XCheckErr(aetrResult, checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rMin)
            {
                r9XX.XCheckErr(aetrResult, checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rAvg)
            {
                r9XX.XCheckErr(aetrResult, checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rUNKnorma)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rUNKb)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rUNKa)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }
            if (item.Name == REPSTR.rUNKe)
            {
                rXXX.XCheck(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rUNKc)
            {
                rXXX.XText(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rUNKs)
            {
                rXXX.XText(checkDriver, item.Name);
            }

            if (item.Name == REPSTR.rI1X)
            {
                rXXX.XTextDB(appInfo, user, REPSTR.rI1, ref userChanged);
            }

            if (item.Name == REPSTR.hUserDelete)
            {
                r9XX.ItemDeleteDB(appInfo, user, REPSTR.rI1, ref userChanged);
            }

            if (item.Name == REPSTR.rROB3f42)
            {
                // Pre-fills the co-user text from the loaded co-users; coUsers was loaded only in
                // MakeReport, so co-users added later do not appear here.
                r9XX.XTextPreFill(check, REPSTR.rI1c, r9XX.GetSTRCoUsers(coUsers));
            }
            if (item.Name == REPSTR.hUserCoDelete)
            {
                r9XX.CoUsersClear(this, check);
            }

            if (item.Name == REPSTR.ListIV)
            {
                // Builds the choice list from the current norm results; the choice goes to the
                // listNorma entry of checkDriver, and the update that follows reads it through
                // PrepareNorms.
                r9XX.XCombo(checkDriver, REPSTR.listNorma, rXXX.GetNormsList(ReportID, aetrResult, aetrResults));
            }

            if (item.Name == REPSTR.rCheckUNK)
            {
                // Opens the UNK activity report over the same check, driver and driver data in a
                // modal preview; the using block disposes the window once it is closed.
                using (lornerex.Libs.Report.frmbbReportPreview unkv = new lornerex.Libs.Report.frmbbReportPreview(new r934UNKAct(appInfo, check, checkDriver, dataDriver), bbStorage.TemporaryCSVFile))
                {
                    unkv.ShowDialog();
                }
            }

            //--------------------------
            // All
            //--------------------------

            if (item.Name == REPSTR.hHelp)
            {
                // Help actions may set skipUpdate by reference, so the report is not rebuilt after
                // a help window.
                rXXX.XHelp(REPSTR.reportshelp_, ref skipUpdate);
            }

            if (item.Name == REPSTR.hPrikaz)
            {
                rXXX.XHelp(REPSTR.prikazyhelp_, ref skipUpdate);
            }

            if (item.Name == REPSTR.hHelp5)
            {
                rXXX.XHelp(REPSTR.pokyny178_, ref skipUpdate);
            }

            if (item.LockID == REPSTR.hInfo)
            {
                rXXX.XHelp(item.LockID, ref skipUpdate);
            }

            //--------------------------
            // Update
            //--------------------------

            if (!skipUpdate)
            {
                // Without the refresh, clicked ticks, flag changes and reloaded objects would not
                // show on the report.
                UpdateReport();
            }
            else
            {
                // The flag is cleared, so only this one click skips its refresh.
                skipUpdate = false;
            }
        }
        #endregion
    }
}
