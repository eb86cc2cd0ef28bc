/*
 * Builds and drives a two-block interactive report for one control and one checked driver,
 * covering company and transport settings, vehicles, co-users and a norm check over driver data.
 * MakeReport stores the parameters and loads the template. It then reads the user, co-users,
 * vehicle and trailer with one commander, runs a one-time text initialization keyed by ReportID,
 * adds both blocks and calls UpdateReport. UpdateReport reloads records whose ids or change flags
 * moved and fills the first block with company, vehicle, driver and header values. It then has
 * rXXX.PrepareNorms compute norm results and fills the second block with norms, checks, errors and
 * signatures. ActiveItemClicked maps each template item to an event, a parameter edit or a help
 * view, and redraws unless help was shown.
 */
using System;
using System.Data;
using 춧;
using System.Drawing;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.DBII;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// UpdateReport and ActiveItemClicked use appInfo, kontrola and kontrolaRidici, which only
    /// MakeReport assigns, so MakeReport has to run first.
    /// </summary>
    public class r905CEL : milaBexReport
    {
        #region Variables
        bbDBAppInfo appInfo;
        bbKONTROLA kontrola;
        bbKONTROLARIDICI kontrolaRidici;
        bbKONTROLAVOZIDLA car;
        bbKONTROLAVOZIDLA trailer;
        milaBexReportParams reportParams;
        /// <summary>
        /// Other users tied to this control, loaded by control id and user id. CoUsersSet, the
        /// prefill handler and the clear handler work from them.
        /// </summary>
        bbKONTROLAUZIVATEL[] coUsers;
        bbKONTROLAUZIVATEL user;
        /// <summary>
        /// The initial instance is replaced in MakeReport by the DataDriver parameter. PrepareNorms
        /// and the r934UNKAct preview read that parameter.
        /// </summary>
        bbDataIVRidic dataDriver = new bbDataIVRidic();
        bool helpShown;
        /// <summary>
        /// Ids of the loaded car and trailer, compared with ID_KVOZIDLO and ID_KPRIVES on each
        /// update to detect a switch.
        /// </summary>
        long carId;
        long trailerId;
        bool trailerChanged;
        /// <summary>
        /// PrepareNorms overwrites both through ref on every update. When normResult is not null,
        /// it wins over the list for the shown description and is what XCheckErr receives.
        /// </summary>
        AetrResults normResults = new AetrResults();
        AetrResult normResult;
        bool carChanged;
        bool userChanged;
        #endregion
        #region Constructors
        public r905CEL() { }
        /// <summary>
        /// The parameterless constructor loads no template. MakeReport loads one in either case.
        /// </summary>
        public r905CEL(bbLng lng) { LoadTemplate(); }
        #endregion
        #region Main Methods
        void LoadTemplate()
        {
            base.Template = bbReportItemDocument.LoadFromResource(춧.췇.췧춵());
            base.Template.Localize(GetType(), null);
        }
        public override string ReportID { get { return a.bm.췑춍(); } }
        public override string ReportName { get { return REPLNG.str905celnikontrola; } }
        public override string ReportDescription { get { return a.bm.췧춚(); } }
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
        public override string[] WorkGroups { get { return new string[] { a.bm.췉춰() }; } }
        public override Image ReportIcon { get { return 춌.춆(); } }
        /// <summary>
        /// Only one language code returns true.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == a.bm.췳춟();
        }
        /// <summary>
        /// DataRidic is required on top of the three shared types because both the norm evaluation
        /// and the memo preview take driver data.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                    {
                        milaBexReportParams.ReportParamType.AppInfo,
                        milaBexReportParams.ReportParamType.Kontrola,
                        milaBexReportParams.ReportParamType.KontrolaRidici,
                        milaBexReportParams.ReportParamType.DataRidic
                    };
            }
        }
        public override void MakeReport(milaBexReportParams reportparams)
        {
            #region Load Data
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            dataDriver = reportparams.DataDriver;
            kontrolaRidici = reportparams.KontrolaRidici;
            reportParams = reportparams;

            // The template is loaded before data and blocks, so each MakeReport call adds its
            // blocks to a newly loaded document.
            LoadTemplate();

            // One commander serves all four loads and is disposed afterwards. carId and trailerId
            // are filled by ref.
            using (bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                user = r9XX.LoadUser(cmd, kontrola);
                coUsers = bbKONTROLAUZIVATEL.Load(cmd, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                car = r9XX.LoadCar(cmd, kontrolaRidici, ref carId);
                trailer = r9XX.LoadTrailer(cmd, kontrolaRidici, ref trailerId);
            }
            #endregion
            #region First Init
            // An empty value under ReportID plus a fixed suffix means this report has not been
            // initialized on this driver record. FirstInitText fills the four listed user items
            // and may set userChanged. Storing a value under the key afterwards skips this block
            // on later calls, as long as that value is not empty.
            if (kontrolaRidici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(appInfo, kontrola, user, new string[]
                {
                    a.bm.췗춦(),
                    a.bm.췰축(),
                    a.bm.췷춨(), 
                    a.bm.췷츀() 
                },
                ref userChanged);

                kontrolaRidici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
            }
            #endregion
            #region Make Report
            // Both blocks are added before UpdateReport, which selects each one by name before
            // writing its values.
            AddBlock(a.bm.췎춞());
            AddBlock(a.bm.췎충());
            UpdateReport();
            #endregion
        }
        #endregion
        #region Methods
        public void UpdateReport()
        {
            #region update all
            rXXX.TestExpiredGroup(this);

            if (userChanged)
            {
                r9XX.UpdateUser(appInfo, ref user, ref userChanged);
            }

            // Example: carId is 12 and ID_KVOZIDLO is now 15, so the car is reloaded. The
            // following check handles an edit flagged on the same car, and it is skipped when no
            // car is loaded. The trailer uses the same pair of checks.
            if (carId != kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);
            }

            if (carChanged && car != null)
            {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);
            }

            if (trailerId != kontrolaRidici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
            }

            if (trailerChanged && trailer != null)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
            }
            #endregion
            #region update first
            // Values from here on go to the first block. The norm section below selects the second
            // block before writing.
            SelectBlock(a.bm.췎춞());

            KontrolaReportValues.SetCompany(this, kontrola);
            KontrolaReportValues.SetTransportKind(this, kontrola);
            KontrolaReportValues.SetTransportScope(this, kontrola);
            KontrolaReportValues.SetDriver(this, kontrolaRidici, false);
            KontrolaReportValues.SetVehicles(this, car, trailer, false);

            // The trailer combo is enabled only when a trailer is loaded, because its click
            // handler passes that trailer to XComboDB.
            if (trailer != null)
            {
                r9XX.SetValueActive(this, trailer, a.bm.춫췎());
            }
            else
            {
                r9XX.SetValueDeActive(this, a.bm.춫췎());
            }

            KontrolaReportValues.SetDriverValues(this, kontrolaRidici);
            KontrolaReportValues.SetHeader(this, kontrola, kontrolaRidici, car, user);
            r9XX.SetValue(this, kontrolaRidici, a.bm.췷췠());
            r9XX.SetValueDouble(this, kontrolaRidici, a.bm.췷춇());
            #endregion
            #region update second
            SelectBlock(a.bm.췎충());
            // PrepareNorms evaluates dataDriver against kontrolaRidici and replaces normResult and
            // normResults on every redraw. Everything below that mentions norms reads those fresh
            // values.
            rXXX.PrepareNorms(this, dataDriver, kontrolaRidici, ref normResult, ref normResults);

            // The 췊 property of the norm item is true whenever at least one result exists.
            if (normResults.Count > 0)
            {
                SetValue(a.bm.췷췚(), a.bm.췊(), true);
            }
            else
            {
                SetValue(a.bm.췷췚(), a.bm.췊(), false);
            }

            // Which description is shown: a result chosen in normResult comes first, whatever the
            // list holds.
            if (normResult != null)
            {
                SetValue(a.bm.췷췚(), a.bm.췥(), normResult.Norma.Description);
            }
            else if (normResults.Count == 1)
            {
                SetValue(a.bm.췷췚(), a.bm.췊(), false);
                SetValue(a.bm.췷췚(), a.bm.췥(), normResults[0].Norma.Description);
            }
            else
            {
                SetValue(a.bm.췷췚(), a.bm.췥(), rXXX.GetNormsDescription(normResults));
            }

            KontrolaReportValues.SetDriverVehicleValues(this, kontrolaRidici, car);
            r9XX.SetValue(this, kontrolaRidici, a.bm.췷춮(), a.bm.췷춾(), a.bm.췷춛());
            // These three item names are also handled on click by XCheckErr with the same
            // normResult.
            KontrolaReportValues.SetAetrErrors(this, normResult, normResults, kontrolaRidici, [a.bm.춎췜(), a.bm.췱췑(), a.bm.춎췾()]);
            r9XX.SetValue(this, kontrolaRidici, a.bm.춽췸());

            // Pending text is merged once into the stored text and then cleared. Example: pending
            // "A" and stored "B" become stored "A" + separator + "B", and pending becomes empty,
            // so the next update does not prepend it again.
            if (kontrolaRidici.Params.GetString(a.bm.췱췁()) != string.Empty)
            {
                kontrolaRidici.Params.SetString(a.bm.췱출(), kontrolaRidici.Params.GetString(a.bm.췱췁()) + a.bm.춽췚() + kontrolaRidici.Params.GetString(a.bm.췱출()));
                kontrolaRidici.Params.SetString(a.bm.췱췁(), string.Empty);
            }

            // Errors are read again on every update from kontrolaRidici.
            string errors = bbUNKact.LoadErr(kontrolaRidici);

            if (errors.Trim() != string.Empty)
            {
                // The error text goes only into the shown value, between a fixed prefix and the
                // stored text. The stored parameter itself is not changed, so the errors do not
                // pile up across redraws.
                SetValue(a.bm.췱출(), a.bm.췥(), 춧.췾.췱() + a.bm.췧춾() + errors + a.bm.춽췚() + kontrolaRidici.Params.GetString(a.bm.췱출()));
            }
            else
            {
                r9XX.SetValue(this, kontrolaRidici, a.bm.췱출());
            }

            // The control date is shown using the current culture's long date pattern, after
            // conversion to local time.
            SetValue(a.bm.췷츂(), a.bm.춫췦(), kontrola.CAS.ToLocalTime().ToLongDateString());
            r9XX.SetValue(this, user, a.bm.췷춨());
            r9XX.SetValue(this, user, a.bm.췷츀());
            r9XX.UserSet(this, user);
            // Co-users are written last, into the item that the prefill handler below edits.
            r9XX.CoUsersSet(this, kontrola, coUsers, a.bm.췷췄());
            #endregion
        }
        /// <summary>
        /// Each test is its own if, so a click runs every matching branch in order, and the redraw
        /// decision comes at the end.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            #region Block AEV,AIT,BAT,KAT,REK,Re popup
            if (item.Name == a.bm.췏() || item.Name == a.bm.췰춯() || item.Name == a.bm.췆췚() || item.Name == a.bm.췰춱())
            {
                DoReportEvent(a.bm.춯충());
            }
            #endregion
            #region Block Mo popup
            if (item.Name == a.bm.축() || item.Name == a.bm.췆춸() || item.Name == a.bm.췆춪() || item.Name == a.bm.췰췵())
            {
                DoReportEvent(a.bm.춯췐());
            }
            #endregion
            #region Block Car popup
            if (item.Name == a.bm.췗() || item.Name == a.bm.췆췿() || item.Name == a.bm.췆췸() || item.Name == a.bm.췆췃() ||
                item.Name == a.bm.췆취() || item.Name == a.bm.췆춥())
            {
                DoReportEvent(a.bm.춤췸());
                // Marks the car for reload in UpdateReport even when its id is unchanged.
                carChanged = true;
            }
            #endregion
            #region Block Pru popup
            if (item.Name == a.bm.췱() || item.Name == a.bm.췆췁() || item.Name == a.bm.췆췯() || item.Name == a.bm.췆췬() ||
                item.Name == a.bm.췆춬() || item.Name == a.bm.췆출())
            {
                DoReportEvent(a.bm.춯춿());
                trailerChanged = true;
            }
            #endregion
            #region Block KPbtn popup
            if (item.Name == a.bm.췆췙())
            {
                DoReportEvent(a.bm.춯춋());
            }
            #endregion
            #region Buttons popup
            if (item.Name == a.bm.춺췕())
            {
                DoReportEvent(a.bm.춯췀());
            }
            #endregion 
            #region Block AEV calendar
            // The date item is matched by LockID, so any item with that lock id edits the same
            // kontrola date. The separate 춻 item clears it.
            if (item.LockID == a.bm.춺())
            {
                r9XX.XDate(kontrola, item.LockID, a.bm.췧췅());
            }

            if (item.Name == a.bm.춻())
            {
                r9XX.XDateClear(kontrola, a.bm.춺());
            }
            #endregion
            #region Block AEV combo
            if (item.Name == a.bm.췆췩())
            {
                // Any value other than DopOsobni, including an empty one, takes the else branch.
                // Exactly one of the two flags is therefore true after each click.
                r9XX.XCombo(kontrola, item.Name, REPLNG.DopOsobni, REPLNG.DopNakladni);

                if (kontrola.Params.GetString(a.bm.췆췩()) == REPLNG.DopOsobni)
                {
                    kontrola.FIR_OSOBY_BOOL = true;
                    kontrola.FIR_ZBOZI_BOOL = false;
                }
                else
                {
                    kontrola.FIR_ZBOZI_BOOL = true;
                    kontrola.FIR_OSOBY_BOOL = false;
                }
            }

            if (item.Name == a.bm.췆췫())
            {
                // Same rule here: only DopVnitrostatni sets the domestic flag, and every other
                // value sets the international one.
                r9XX.XCombo(kontrola, item.Name, REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni);

                if (kontrola.Params.GetString(a.bm.췆췫()) == REPLNG.DopVnitrostatni)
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

            if (item.Name == a.bm.췆췴())
            {
                // Both fields get one of two fixed values, swapped between the branches, so they
                // never hold the same one after this handler.
                r9XX.XCombo(kontrola, item.Name, REPLNG.DopVlastni, REPLNG.DopCizi);

                if (kontrola.Params.GetString(a.bm.췆췴()) == REPLNG.DopVlastni)
                {
                    kontrola.FIR_VLASTNI = a.bm.췎춿();
                    kontrola.FIR_CIZI = a.bm.췖춦();
                }
                else
                {
                    kontrola.FIR_VLASTNI = a.bm.췖춦();
                    kontrola.FIR_CIZI = a.bm.췎춿();
                }
            }

            if (item.Name == a.bm.춫췎())
            {
                // This works on the loaded trailer and reports through trailerChanged, so the next
                // UpdateReport reloads it.
                r9XX.XComboDB(appInfo, trailer, item.Name, ref trailerChanged);
            }
            #endregion
            #region Block Pru numeric
            if (item.Name == a.bm.췷춇())
            {
                r9XX.XNumeric(kontrolaRidici, item.Name);
            }
            #endregion
            #region Block Pru checklist (part I - CheckRemake)
            // 췷춮 passes both other items to clear, while each of those passes only 췷춮. Neither of
            // the two other items passes the other to clear.
            if (item.Name == a.bm.췷춮())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, a.bm.췷춾(), a.bm.췷춛());
            }

            if (item.Name == a.bm.췷춾())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, a.bm.췷춮());
            }

            if (item.Name == a.bm.췷춛())
            {
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, a.bm.췷춮());
            }
            #endregion
            #region Block IV labels
            if (item.Name == a.bm.췰축())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == a.bm.췆췅())
            {
               rXXX.XTextDB(appInfo, car, item.Name, ref carChanged);
            }

            if (item.Name == a.bm.췆췺())
            {
               rXXX.XTextDB(appInfo, car, item.Name, ref carChanged);
            }

            if (item.Name == a.bm.췆췋())
            {
                rXXX.XText(kontrola, item.Name);
            }

            if (item.Name == a.bm.췷췠())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췆춓())
            {
                rXXX.XTextDB(appInfo, car, item.Name, ref carChanged);
            }

            if (item.Name == a.bm.췷췚())
            {
                // The options are built from the current norm results. The choice is stored under
                // 췷췒 rather than under the clicked item's name.
                r9XX.XCombo(kontrolaRidici, a.bm.췷췒(), rXXX.GetNormsList(ReportID, normResult, normResults));
            }

            if (item.Name == a.bm.췷츀())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == a.bm.췷춨())
            {
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            }

            if (item.Name == a.bm.췰췕())
            {
                rXXX.XTextDB(appInfo, user, a.bm.췗춦(), ref userChanged);
            }

            if (item.Name == a.bm.췱춻())
            {
                r9XX.ItemDeleteDB(appInfo, user, a.bm.췗춦(), ref userChanged);
            }

            if (item.Name == a.bm.췷췄())
            {
                // The editable text is prefilled with a string built from coUsers by
                // GetSTRCoUsers.
                r9XX.XTextPreFill(kontrola, a.bm.췱췗(), r9XX.GetSTRCoUsers(coUsers));
            }

            if (item.Name == a.bm.춽춇())
            {
                r9XX.CoUsersClear(this, kontrola);
            }
            #endregion
            #region Block Pru checklist (part II - Check)

            // Each item here toggles a check on kontrolaRidici stored under its own name. A
            // template item with no branch here only triggers the redraw at the end.
            if (item.Name == a.bm.췆춰())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췆췤())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췆춗())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췆추())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췆츁())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췆췪())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췆춭())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췆춙())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췆췛())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춧())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췧())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췓())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췜())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췾())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췍())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췳())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춫())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗츅())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춌())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췥())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춺())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췖())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췰())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췎())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춻())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췊())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춳())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췇())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춴())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췆())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췗())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췱())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췏())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗축())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췔())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춽())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗췭())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.춎췜())
            {
                // These three pass normResult, which is null when no single result was chosen in
                // the last update.
                r9XX.XCheckErr(normResult, kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췱췑())
            {
                r9XX.XCheckErr(normResult, kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.춎췾())
            {
                r9XX.XCheckErr(normResult, kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춶())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춣())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췗춤())
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
            }
            #endregion
            #region Block Pru Memo
            if (item.Name == a.bm.췷춚())
            {
                // Shows the r934UNKAct report modally, and the using block disposes the form once
                // it closes. The redraw that follows calls bbUNKact.LoadErr again.
                using (frmbbReportPreview frm = new frmbbReportPreview(new r934UNKAct(appInfo, kontrola, kontrolaRidici, dataDriver), bbStorage.TemporaryCSVFile))
                {
                    frm.ShowDialog();
                }
            }
            #endregion
            #region Block Pru buttons
            if (item.Name == a.bm.춽췸())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }

            if (item.Name == a.bm.췱출())
            {
                rXXX.XText(kontrolaRidici, item.Name);
            }
            #endregion
            #region Help
            #region button F1
            // Each help branch sets helpShown through XHelp.
            if (item.Name == a.bm.춯춲())
            {
                rXXX.XHelp(a.bm.췥췐(), ref helpShown);
            }
            #endregion
            #region single lock items
            if (item.Name == a.bm.췰춬())
            {
                rXXX.XHelp(a.bm.췥췉(), ref helpShown);
            }

            if (item.Name == a.bm.춯춯())
            {
                rXXX.XHelp(a.bm.췥츃(), ref helpShown);
            }

            // This test matches on LockID, so any item carrying that lock id opens help keyed by
            // that id.
            if (item.LockID == a.bm.췥춘())
            {
                rXXX.XHelp(item.LockID, ref helpShown);
            }
            #endregion
            #endregion

            // After a help view the form is not redrawn, and the flag is cleared so the next click
            // redraws again.
            if (!helpShown)
            {
                UpdateReport();
            }
            else
            {
                helpShown = false;
            }
        }
        #endregion
    }
}
