/*
 * Builds a control protocol from three inputs: one check, one driver-check record and the driver's
 * data. The protocol stays editable. MakeReport stores the input records, reloads the template and
 * loads the user, user rows, co-driver, car and trailer through one database commander. It then
 * runs a one-time text setup and calls UpdateReport. UpdateReport clears the document and redraws
 * it in a fixed order, choosing one of two block layouts through the __Pg suffix.
 * ActiveItemClicked routes each clicked item to a helper that writes into the shared records, then
 * rebuilds unless _skipUpdate was raised; MakeReport must run before any click, since the record
 * fields stay null until then.
 */
using System;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using AetrMessage = lornerex.Welmerio.AetrIII.Core.AetrMessages;
using AetrResult = lornerex.Welmerio.AetrIII.Core.AetrResult;
using AetrResults = lornerex.Welmerio.AetrIII.Core.AetrResults;



namespace lornerex.Welmerio.Reports;

    /// <summary>
    /// KONTROLNÍ PROTOKOL O ŘÍDÍCÍ DOBĚ OSTATNÍCH SILNIČNÍCH DOPRAVCŮ
    /// </summary>
    public class r994EVVINIA : milaBexReport
    {
        #region Memer

        /// <summary>
        /// Records handed in by MakeReport or loaded there through one commander. They are null
        /// until MakeReport runs, so ActiveItemClicked and UpdateReport depend on it having run
        /// first.
        /// </summary>
        bbDBAppInfo       _appInfo;
        bbKONTROLA        _kontrola;
        bbKONTROLARIDICI  _kontrolaRidici;
        /// <summary>
        /// _coDriver, _car and _trailer are loaded from ids carried on _kontrolaRidici and may be
        /// null; the matching Update method then blanks its fields instead of filling them.
        /// </summary>
        bbKONTROLARIDICI  _coDriver;
        bbKONTROLAVOZIDLA _car;
        bbKONTROLAVOZIDLA _trailer;
        bbDataIVRidic     _dataDriver;
        milaBexReportParams  _reportParams;
        /// <summary>
        /// All user rows loaded for this check and its user; UpdateReport adds one block per row
        /// near the end of the document.
        /// </summary>
        bbKONTROLAUZIVATEL[] _kontrolaUzivatele;

        /// <summary>
        /// Single user record edited by the text items; r9XX.UpdateUser receives it by ref whenever
        /// isSetDefineNorms is raised.
        /// </summary>
        private bbKONTROLAUZIVATEL _kontrolaUzivatel;

        /// <summary>
        /// Set through the settings and help helpers, which take it by ref; when set, the click
        /// that raised it skips the rebuild and the flag goes back to false.
        /// </summary>
        bool _skipUpdate;
        /// <summary>
        /// Ids of the co-driver, car and trailer last loaded; UpdateReport compares them with the
        /// ids now on _kontrolaRidici to decide whether to reload.
        /// </summary>
        long _coDriverId, _carId, _trailerId;
        /// <summary>
        /// Raised when a co-driver, car or trailer item is clicked, or by helpers that take them by
        /// ref; while one is set and its record exists, UpdateReport calls the matching update
        /// helper again.
        /// </summary>
        bool _isCoDriverDrp, _isCarDrp, isSetDefineNorms, _isTrailerDrp;

        /// <summary>
        /// Filled by rXXX.PrepareNorms, together with _AetrResults, on every rebuild.
        /// </summary>
        AetrResult _aetrResult;
        /// <summary>
        /// Block-name suffix chosen in UpdateReport from the cargo flags; empty selects one layout,
        /// non-empty the other, and many fill steps branch on it.
        /// </summary>
        string __Pg = string.Empty;
        /// <summary>
        /// Replaced in MakeReport by the user loaded for the check's ID_UZIVATEL.
        /// </summary>
        bbUZIVATEL _uzivatel = new();
        AetrResults _AetrResults = new();

        #endregion
        
        #region Constructor

        /// <summary>
        /// Leaves Template unset; MakeReport loads it before the first draw.
        /// </summary>
        public r994EVVINIA() { }

        /// <summary>
        /// Loads the template at once; MakeReport loads it again when it runs.
        /// </summary>
        public r994EVVINIA(bbLng lng) { __CreateTemplate__(); }

        /// <summary>
        /// Replaces Template with a fresh copy loaded from the resource and localized for this
        /// type, so each call discards earlier items and values.
        /// </summary>
        private void __CreateTemplate__()
        {
            Template = bbReportItemDocument.LoadFromResource(global::춧.췇.췓췁());
            Template.Localize(GetType(), null);
        }

        #endregion

        #region Public static properties

        /// <summary>
        /// ReportID also prefixes keys stored in _kontrolaRidici.Params, so changing it hides
        /// values saved under the old prefix.
        /// </summary>
        public override string ReportID => a.bm.춢췡();
        public override string ReportName => a.bm.췻춆();
        public override string ReportDescription => a.bm.춢췽();
        /// <summary>
        /// A new group object is created on each read.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup => new grpExpired();
        public override string[] WorkGroups => new string[] { a.bm.췉춰() };
        public override System.Drawing.Image ReportIcon => global::춧.춌.춆();
        /// <summary>
        /// Only the language equal to a.bm.췳춟() is enabled; every other code returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language) { return language == a.bm.췳춟(); }

        #endregion

        #region Public overrides properties

        /// <summary>
        /// Required Params
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // The four parameters MakeReport reads from the passed milaBexReportParams: Info,
                // Kontrola, KontrolaRidici and DataDriver.
                return new[]
                {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }
        #endregion

        #region Public overrides methods

        /// <summary>
        /// Activ Item clicker
        /// </summary>
        /// <param name="item"></param>
        /// <param name="userParams"></param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The clicked item's name drives almost every branch below; LockID is tested only for
            // the date item and one help item.
            var XCH = item.Name;
            var lID = item.LockID;

            // Branches are plain ifs, not else-ifs, so every test runs on each click; firm and
            // driver items raise a report event named by the second value, with null data.
            if (XCH == a.bm.췏() || XCH == a.bm.췰춯() || XCH == a.bm.췰춱())
                DoReportEvent(a.bm.춯충(), null);

            if (XCH == a.bm.축() || XCH == a.bm.췻춺() || XCH == a.bm.췆춾() ||
                XCH == a.bm.췆춪() || XCH == a.bm.췰췵())
                DoReportEvent(a.bm.춯췐(), null);

            // Co-driver, car and trailer items also raise their *Drp flag, so the next
            // UpdateReport calls the matching update helper even when the id has not changed.
            if (XCH == a.bm.췔() || XCH == a.bm.췻췠() || XCH == a.bm.췻츀() ||
                XCH == a.bm.췻춨() || XCH == a.bm.췻춇())
            { DoReportEvent(a.bm.췻췃(), null); _isCoDriverDrp = true; }

            if (XCH == a.bm.췗() || XCH == a.bm.췆췿() || XCH == a.bm.췆춥() ||                            // Car
                XCH == a.bm.췆춉() || XCH == a.bm.췆취())
            { DoReportEvent(a.bm.춤췸(), null); _isCarDrp = true; }

            if (XCH == a.bm.췱() || XCH == a.bm.췆췁() || XCH == a.bm.췆출())
            { DoReportEvent(a.bm.춯춿(), null); _isTrailerDrp = true; }

            if (XCH == a.bm.췆췙())
                DoReportEvent(a.bm.춯춋(), null);

            if (XCH == a.bm.춺췕())
                DoReportEvent(a.bm.춯췀(), null);

            // Stores the current time under the check's date key; UpdateKon then shows this value
            // instead of _kontrola.CAS and checks the item named a.bm.춻().
            if (XCH == a.bm.춯춦()) _kontrola.Params.SetDateTime(a.bm.춺(), DateTime.Now);

            // The date editor is matched on LockID, not on name. Clicking a.bm.춻() clears the same
            // stored date, after which UpdateKon falls back to _kontrola.CAS.
            if (lID == a.bm.춺())    r9XX.XDate(_kontrola, lID, a.bm.췧췅());
            if (XCH == a.bm.춻())     r9XX.XDateClear(_kontrola, a.bm.춺());
            // Text edits on the user record pass isSetDefineNorms by ref, which lets UpdateReport
            // call r9XX.UpdateUser before drawing.
            if (XCH == a.bm.췰축())    rXXX.XTextDB(_appInfo, _kontrolaUzivatel, XCH, ref isSetDefineNorms);

            if (XCH == a.bm.췻취()) rXXX.XText(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춉()) rXXX.XText(_kontrolaRidici, XCH);

            // Car date edits and clears go to the car record under a.bm.췻췚() and take _isCarDrp by
            // ref; UpdateCar shows ROKVYR while no date is stored.
            if (XCH == a.bm.췆췃()) rXXX.XDateDB(_appInfo, _car, a.bm.췻췚(), ref _isCarDrp);
            if (XCH == a.bm.췻춮()) rXXX.XDateDBClear(_appInfo, _car, a.bm.췻췚(), ref _isCarDrp);
            if (XCH == a.bm.췆췅())  rXXX.XText(_kontrola, XCH);
            if (XCH == a.bm.췆췺())  rXXX.XText(_kontrola, XCH);
            if (XCH == a.bm.췆췋())  rXXX.XText(_kontrola, XCH);
            if (XCH == a.bm.췻췑())  rXXX.XText(_kontrola, XCH);
            if (XCH == a.bm.췻춎())  rXXX.XText(_kontrola, XCH);
            if (XCH == a.bm.췻췌()) rXXX.XText(_kontrola, XCH);
            if (XCH == a.bm.췻춾()) rXXX.XTextDB(_appInfo, _car, a.bm.췻춛(), ref _isCarDrp);
            if (XCH == a.bm.췏충())  rXXX.XText(_kontrola, XCH);
            if (XCH == a.bm.췏췐()) rXXX.XText(_kontrola, XCH);
            if (XCH == a.bm.췏춿()) rXXX.XText(_kontrola, XCH);
            if (XCH == a.bm.췏춋()) rXXX.XText(_kontrola, XCH);
            // The two cargo flags are kept exclusive: each click sets one and clears the other.
            // UpdateReport picks __Pg from them, so this click switches the page layout.
            if (XCH == a.bm.췻췬())  { _kontrola.FIR_ZBOZI_BOOL = true; _kontrola.FIR_OSOBY_BOOL = false; }
            if (XCH == a.bm.췻춬()) { _kontrola.FIR_OSOBY_BOOL = true; _kontrola.FIR_ZBOZI_BOOL = false; }
            if (XCH == a.bm.췻췞())
            {
                // After the combo helper runs, the stored choice is compared with DopVnitrostatni.
                // Any other value, even an empty one, sets the international flag, so exactly one
                // of the two flags ends true.
                r9XX.XCombo(_kontrola, XCH,
                     REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni);
                if (_kontrola.Params.GetString(a.bm.췻췞()) == REPLNG.DopVnitrostatni)
                    { _kontrola.FIR_VNITROSTATNI_BOOL = true; _kontrola.FIR_MEZINARODNI_BOOL = false; }
                else
                    { _kontrola.FIR_MEZINARODNI_BOOL = true; _kontrola.FIR_VNITROSTATNI_BOOL = false; }
            }

            if (XCH == a.bm.췻출())
            {
                // Same pattern, but FIR_VLASTNI and FIR_CIZI receive two constant values, swapped
                // according to the choice, instead of bools.
                r9XX.XCombo(_kontrola, XCH, REPLNG.DopVlastni, REPLNG.DopCizi);

                if (_kontrola.Params.GetString(a.bm.췻출()) == REPLNG.DopVlastni)
                    { _kontrola.FIR_VLASTNI = a.bm.췎춿(); _kontrola.FIR_CIZI = a.bm.췖춦(); }
                else
                    { _kontrola.FIR_VLASTNI = a.bm.췖춦(); _kontrola.FIR_CIZI = a.bm.췎춿(); }
            }

            if (XCH == a.bm.췻춚())
            {
                // These combos only store the choice; UpdateReport and UpdateTraffic read it back
                // from _kontrola.Params and show it when non-empty.
                r9XX.XCombo(_kontrola, XCH, a.bm.췻춰(), a.bm.췻췤(), a.bm.췻춗(), a.bm.췻추());
            }



            if (XCH == a.bm.췻췁())
            {
                r9XX.XCombo(_kontrola, XCH, a.bm.췻츁(), a.bm.췻췪());
            }

            // Each checkbox item toggles a value on the driver-check record under its own name.
            // UpdateCheckPG1, UpdateCheckPG2 and UpdateReport read the same names back through
            // r9XX.SetValue.
            if (XCH == a.bm.췻츂()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췒()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춊()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춐()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춭()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췲()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춈()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춑()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춞()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췹()) rXXX.XCheck(_kontrolaRidici, XCH);

            if (XCH == a.bm.췻춖()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췝()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췟()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춙()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻충()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췐()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춿()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춋()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췀()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춦()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췂()) rXXX.XCheck(_kontrolaRidici, XCH);

            if (XCH == a.bm.춽췫()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽췋()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췘()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춲()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춯()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췉()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췻()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춠()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춏()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춱()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췕()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췵()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춹()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춒()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽췅()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춘()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췈()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췛()) rXXX.XCheck(_kontrolaRidici, XCH);

            if (XCH == a.bm.춽췝()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽췘()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽춲()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽춯()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽췕()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽췉()) r9XX.XCheckErr(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻츄()) r9XX.XCheckErr(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽췵()) r9XX.XCheckErr(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽춹()) r9XX.XCheckErr(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽췻()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽춠()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽춏()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽춱()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽춒()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춽춘()) rXXX.XCheck(_kontrolaRidici, XCH);

            if (XCH == a.bm.췻춵()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻츃()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췷()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췮()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췦()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.춠춧()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춝()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춢()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춍()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췣()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췩()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췴()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췫()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췋()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췅()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췺()) rXXX.XCheck(_kontrolaRidici, XCH);

            if (XCH == a.bm.췻춓()) rXXX.XCheck(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻췼()) rXXX.XCheck(_kontrolaRidici, XCH);

            // Free-text notes on the driver-check record; UpdateCheckPG2 and the end of
            // UpdateReport show them only when non-empty.
            if (XCH == a.bm.췻췙()) rXXX.XText(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춸())  rXXX.XText(_kontrolaRidici, XCH);
            if (XCH == a.bm.췻춟())  rXXX.XText(_kontrolaRidici, XCH);

            if (XCH == a.bm.췻춪()) rXXX.XCheck(_kontrolaRidici, XCH);

            if (XCH == a.bm.췻췽())  rXXX.XText(_kontrola, XCH);

            // Each edit and delete pair works on the same user key, and both pass isSetDefineNorms
            // by ref so the user is refreshed before the next draw.
            if (XCH == a.bm.췰췕()) rXXX.XTextDB(_appInfo, _kontrolaUzivatel, a.bm.췗춦(), ref isSetDefineNorms);
            if (XCH == a.bm.췱춻())  r9XX.ItemDeleteDB(_appInfo, _kontrolaUzivatel, a.bm.췗춦(), ref isSetDefineNorms);

            if (XCH == a.bm.췱췆())  rXXX.XTextDB(_appInfo, _kontrolaUzivatel, XCH, ref isSetDefineNorms);
            if (XCH == a.bm.춽췠())   r9XX.ItemDeleteDB(_appInfo, _kontrolaUzivatel, a.bm.췱췆(), ref isSetDefineNorms);

            // XDate stores the protocol date on _kontrola and XDateClear removes it; UpdateReport
            // then falls back to _kontrola.CAS.
            if (XCH == a.bm.췻췢())  rXXX.XDate(_kontrola, XCH);
            if (XCH == a.bm.췻췶()) r9XX.XDateClear(_kontrola, a.bm.췻췢());

            if (XCH == a.bm.춠췧())
            {
                // Opens a modal preview of another report built from the same four records. The
                // using disposes the form once the dialog closes, and the rebuild below still runs
                // afterwards.
                using var C = new frmbbReportPreview(new r934UNKAct(_appInfo, _kontrola, _kontrolaRidici, _dataDriver), bbStorage.TemporaryCSVFile);
                C.ShowDialog();
            }

            // Settings and help helpers take _skipUpdate by ref, which lets them suppress the
            // rebuild for this click.
            if (XCH == a.bm.췘췉())   rXXX.XSet(new[] { a.bm.춫췴() }, ref _skipUpdate);
            if (XCH == a.bm.춠췓())  rXXX.XHelp(a.bm.췥춢(), ref _skipUpdate);
            if (XCH == a.bm.춯춲())    rXXX.XHelp(a.bm.췥췐(), ref _skipUpdate);
            if (XCH == a.bm.췰춬())  rXXX.XHelp(a.bm.췥췉(), ref _skipUpdate);
            if (XCH == a.bm.춯춯())   rXXX.XHelp(a.bm.췥츃(), ref _skipUpdate);
            if (lID == a.bm.췥춘())  rXXX.XHelp(lID, ref _skipUpdate);

            // Rebuilds the whole document after each click unless a helper asked to skip;
            // resetting the flag here makes the next click redraw again.
            if (!_skipUpdate) UpdateReport(); else _skipUpdate = false;
        }

        #endregion
        
        #region Make Report
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // Keeps the parameter records for later clicks and rebuilds.
            _appInfo = reportparams.Info;
            _kontrola = reportparams.Kontrola;
            _dataDriver = reportparams.DataDriver;
            _kontrolaRidici = reportparams.KontrolaRidici;
            _reportParams = reportparams;

            // Reloads the template so a repeated MakeReport starts from a fresh document.
            __CreateTemplate__();

            // One commander serves all loads and is disposed before drawing. The ids passed by ref
            // record which co-driver, car and trailer were loaded, for comparison in UpdateReport.
            using (var C = _appInfo.Database.CreateCommander())
            {
                _uzivatel = bbUZIVATEL.LoadByID(C, _kontrola.ID_UZIVATEL);
                _kontrolaUzivatel = r9XX.LoadUser(C, _kontrola);
                _kontrolaUzivatele = bbKONTROLAUZIVATEL.Load(C, _kontrola.ID_KONTROLA, _kontrola.ID_UZIVATEL);
                _coDriver = r9XX.LoadCoDriver(C, _kontrolaRidici, ref _coDriverId);
                _car = r9XX.LoadCar(C, _kontrolaRidici, ref _carId);
                _trailer = r9XX.LoadTrailer(C, _kontrolaRidici, ref _trailerId);
            }

            // First-run guard stored in the driver-check params under ReportID plus a suffix.
            // While that value is empty, texts for the two user keys are set up; writing the
            // marker afterwards makes this run once per driver-check record.
            if (_kontrolaRidici.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
            {
                r9XX.FirstInitText(_appInfo, _kontrola, _kontrolaUzivatel,
                    new[] { a.bm.췗춦(), a.bm.췰축() },
                    ref isSetDefineNorms);
                _kontrolaRidici.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
            }

            UpdateReport();
        }

        public void UpdateReport()
        {
            // The user refresh comes first because UpdateKon, UserSet and UserPersNumberSet read
            // _kontrolaUzivatel below.
            if (isSetDefineNorms) r9XX.UpdateUser(_appInfo, ref _kontrolaUzivatel, ref isSetDefineNorms);

            // A related record is refreshed when its cached id differs from the id now on
            // _kontrolaRidici, and again when a click raised its flag and the record exists; both
            // calls can happen in one rebuild.
            if (_coDriverId != _kontrolaRidici.ID_KSPOLUJEZDEC)
                r9XX.UpdateCoDriver(_appInfo, _kontrolaRidici, ref _coDriver, ref _coDriverId, ref _isCoDriverDrp);
            if (_isCoDriverDrp && _coDriver != null)
                r9XX.UpdateCoDriver(_appInfo, _kontrolaRidici, ref _coDriver, ref _coDriverId, ref _isCoDriverDrp);

            if (_carId != _kontrolaRidici.ID_KVOZIDLO)
                r9XX.UpdateCar(_appInfo, _kontrolaRidici, ref _car, ref _carId, ref _isCarDrp);
            if (_isCarDrp && _car != null)
                r9XX.UpdateCar(_appInfo, _kontrolaRidici, ref _car, ref _carId, ref _isCarDrp);

            if (_trailerId != _kontrolaRidici.ID_KPRIVES)
                r9XX.UpdateTrailer(_appInfo, _kontrolaRidici, ref _trailer, ref _trailerId, ref _isTrailerDrp);
            if (_isTrailerDrp && _trailer != null)
                r9XX.UpdateTrailer(_appInfo, _kontrolaRidici, ref _trailer, ref _trailerId, ref _isTrailerDrp);

            // Every rebuild starts from an empty document, so every block and value below is
            // redrawn each time.
            Pages.ClearDocument(); 

            // The suffix from a.bm.췻췡() applies only when FIR_OSOBY_BOOL is set and FIR_ZBOZI_BOOL
            // is not. For example, with both flags true the second test wins and __Pg ends empty.
            if (_kontrola.FIR_OSOBY_BOOL) __Pg = a.bm.췻췡(); else __Pg = string.Empty;
            if (_kontrola.FIR_ZBOZI_BOOL) __Pg = string.Empty;

            // The first block's name is a base name plus __Pg, so it selects one of two layouts;
            // the Update calls below run after it is added.
            AddBlock(a.bm.췎춞() + __Pg);
            
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();

            rXXX.SetValue(this, _kontrolaRidici, ReportID + a.bm.췻췄());
            rXXX.SetValue(this, _kontrolaRidici, ReportID + a.bm.췻춷());

            // The norms are prepared before the message lookups, and both results are kept in the
            // by-ref fields.
            rXXX.PrepareNorms(this, _dataDriver, _kontrolaRidici, ref _aetrResult, ref _AetrResults);

            // Picks one driving-data message and one user message for the interval CAS_OD to
            // CAS_DO. Their checkboxes are set before UpdateCheckPG1 writes the stored states.
            AetrMessage message = rXXX.GetMessOnce(_dataDriver.Aetr.Messages, _kontrolaRidici.CAS_OD, _kontrolaRidici.CAS_DO);
            AetrMessage messUser = rXXX.GetMessOnceUser(_dataDriver.Aetr, _kontrolaRidici.CAS_OD, _kontrolaRidici.CAS_DO);

            r9XX.UpdateCheckboxs(this, message, _kontrolaRidici, __Pg);
            r9XX.UpdateCbxByMessUser(this, messUser, _kontrolaRidici, __Pg);

            UpdateCheckPG1();

            // The unsuffixed layout redraws the trailer and three more checkbox items. The
            // suffixed one shows three check texts, plus the stored combo value only when it is
            // non-empty.
            if (__Pg == string.Empty)
            {
                SetValue(a.bm.췆췺(), a.bm.췥(), _kontrola.Params.GetString(a.bm.췆췺()));

                UpdateTrailer(); // Odpojitelné vozidlo
                r9XX.SetValue(this, _kontrolaRidici, a.bm.췻췹(), a.bm.췻춖(), a.bm.췻췟());
                r9XX.SetValue(this, _kontrolaRidici, a.bm.춽췋());
            }

            else
            {
                r9XX.SetValue(this, _kontrola, a.bm.췻췑(), a.bm.췻춎(), a.bm.췻췌());
                if (_kontrola.Params.GetString(a.bm.췻춚()) != string.Empty) SetValue(a.bm.췻춚(), a.bm.췥(), _kontrola.Params.GetString(a.bm.췻춚()));
            }

            // The second block is suffixed the same way and takes the next checkbox set; four
            // further items are drawn only on the suffixed layout.
            AddBlock(a.bm.췎충() + __Pg);
            
            r9XX.SetValue(this, _kontrolaRidici, a.bm.춽췝(), a.bm.춽췘(), a.bm.춽춲(), a.bm.춽춯(), a.bm.춽췉(), a.bm.췻츄(), a.bm.춽췻(), a.bm.춽춠(), a.bm.춽춏(), a.bm.춽춱());
            
            if (__Pg != string.Empty)
                r9XX.SetValue(this, _kontrolaRidici, a.bm.춽췋(), a.bm.춽췕(), a.bm.춽췵(), a.bm.춽춒());

            UpdateCheckPG2();

            SetValue(a.bm.췻췽(), a.bm.췥(), _kontrola.Params.GetString(a.bm.췻췽()));

            r9XX.UserSet(this, _kontrolaUzivatel);

            r9XX.UserPersNumberSet(this, _kontrolaUzivatel);

            // While no protocol date is stored, the check's CAS is shown in local time and the
            // clear checkbox is unchecked; a stored date is shown instead and checks it.
            if (_kontrola.Params.GetDateTime(a.bm.췻췢()) == DateTime.MinValue)
            {
                SetValue(a.bm.췻췢(), a.bm.췥(), _kontrola.CAS.ToLocalTime().ToShortDateString());
                SetValue(a.bm.췻췶(), a.bm.췊(), false);
            }
            else
            {
                SetValue(a.bm.췻췢(), a.bm.췥(), _kontrola.Params.GetDateTime(a.bm.췻췢()).ToShortDateString());
                SetValue(a.bm.췻췶(), a.bm.췊(), true);
            }

            // Adds one block per user row and fills its name and personal number; an empty array
            // adds none.
            if (_kontrolaUzivatele.Length > 0)
                foreach (var list in _kontrolaUzivatele)
                {
                    AddBlock(a.bm.췻춼());
                    SetValue(a.bm.췻췸(), a.bm.췥(), list.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(a.bm.췻춥(), a.bm.췥(), list.OSOBNICISLO);
                }

            // Closing blocks come last, and the final note is filled only when stored text exists.
            AddBlock(a.bm.췻췿());
            AddBlock(a.bm.춺춣());
            if (_kontrolaRidici.Params.GetString(a.bm.췻춟()) != string.Empty) SetValue(a.bm.췻춟(), a.bm.췥(), _kontrolaRidici.Params.GetString(a.bm.췻춟()));
        }

        /// <summary>
        /// For the traffic field, exactly one flag set shows its label, and both or neither show
        /// the value from a.bm.췻췯(). For the own/other field, one flag shows its label, and both or
        /// neither show DopVlastni, the separator, then DopCizi.
        /// </summary>
        public void UpdateTraffic()
        {
            if (_kontrola.FIR_VNITROSTATNI_BOOL && _kontrola.FIR_MEZINARODNI_BOOL)
                SetValue(a.bm.췻췞(), a.bm.췥(), a.bm.췻췯());

            if (_kontrola.FIR_VNITROSTATNI_BOOL && _kontrola.FIR_MEZINARODNI_BOOL == false)
                SetValue(a.bm.췻췞(), a.bm.췥(), REPLNG.DopVnitrostatni);

            if (_kontrola.FIR_VNITROSTATNI_BOOL == false && _kontrola.FIR_MEZINARODNI_BOOL)
                SetValue(a.bm.췻췞(), a.bm.췥(), REPLNG.DopMezinarodni);

            if (_kontrola.FIR_VNITROSTATNI_BOOL == false && _kontrola.FIR_MEZINARODNI_BOOL == false)
                SetValue(a.bm.췻췞(), a.bm.췥(), a.bm.췻췯());

            if (_kontrola.FIR_VLASTNI_BOOL && _kontrola.FIR_CIZI_BOOL)
                SetValue(a.bm.췻출(), a.bm.췥(), REPLNG.DopVlastni + a.bm.춫춫() + REPLNG.DopCizi);

            if (_kontrola.FIR_VLASTNI_BOOL && _kontrola.FIR_CIZI_BOOL == false)
                SetValue(a.bm.췻출(), a.bm.췥(), REPLNG.DopVlastni);

            if (_kontrola.FIR_VLASTNI_BOOL == false && _kontrola.FIR_CIZI_BOOL)
                SetValue(a.bm.췻출(), a.bm.췥(), REPLNG.DopCizi);

            if (_kontrola.FIR_VLASTNI_BOOL == false && _kontrola.FIR_CIZI_BOOL == false) {

                SetValue(a.bm.췻출(), a.bm.췥(), REPLNG.DopVlastni + a.bm.춫춫() + REPLNG.DopCizi); }

            // A stored combo value replaces the template text only when non-empty.
            if (_kontrola.Params.GetString(a.bm.췻췁()) != string.Empty) SetValue(a.bm.췻췁(), a.bm.췥(), _kontrola.Params.GetString(a.bm.췻췁()));
        }

        /// <summary>
        /// Fills the firm name, then table rows for street, city and postcode, the FRM_ICO_NOGUID
        /// value and the state text.
        /// </summary>
        public void UpdateFirm()
        {
            SetValue(a.bm.췏(), a.bm.췥(), _kontrola.FRM_NAZEV);

            r9XX.SetValueTable(this, a.bm.췰춯(), _kontrola.FRM_ULICE, _kontrola.FRM_MESTO, _kontrola.FRM_PSC);
            r9XX.SetValueTable(this, a.bm.췆췚(), _kontrola.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, a.bm.췰춱(), _kontrola.FRM_STAT_STR);
        }

        /// <summary>
        /// Joins JMENO, PRIJMENI and PRIPIS with the a.bm.췧춾() separator into one name field and
        /// fills the table rows. A null driver-check record blanks the same items.
        /// </summary>
        public void UpdateDriver()
        {
            if (_kontrolaRidici != null)
            {
                SetValue(a.bm.축(), a.bm.췥(), _kontrolaRidici.JMENO + a.bm.췧춾() + _kontrolaRidici.PRIJMENI + a.bm.췧춾() + _kontrolaRidici.PRIPIS);
                r9XX.SetValueTable(this, a.bm.췆춪(), _kontrolaRidici.ULICE, _kontrolaRidici.MESTO, _kontrolaRidici.PSC);
                r9XX.SetValueTable(this, a.bm.췆춾(), _kontrolaRidici.STR_STAT);
                r9XX.SetValueTable(this, a.bm.췻춺(), _kontrolaRidici.CISLO_RP);
                r9XX.SetValueTable(this, a.bm.췰췵(), _kontrolaRidici.DATNAROZ);
            }

            else
            {
                SetValue(a.bm.축(), a.bm.췥(), string.Empty);
                r9XX.SetValueEmpty(this, a.bm.췆춪(), a.bm.췆춾(), a.bm.췻춺());
                SetValue(a.bm.췰췵(), a.bm.췥(), string.Empty);
            }
        }

        /// <summary>
        /// Follows UpdateDriver but reads _coDriver, which is null when no co-driver was loaded;
        /// then the four co-driver items are blanked.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (_coDriver != null)
            {
                SetValue(a.bm.췔(), a.bm.췥(), _coDriver.JMENO + a.bm.췧춾() + _coDriver.PRIJMENI + a.bm.췧춾() + _coDriver.PRIPIS);
                r9XX.SetValueTable(this, a.bm.췻춨(), _coDriver.ULICE, _coDriver.MESTO, _coDriver.PSC);
                r9XX.SetValueTable(this, a.bm.췻츀(), _coDriver.STR_STAT);
                r9XX.SetValueTable(this, a.bm.췻췠(), _coDriver.CISLO_RP);
                r9XX.SetValueTable(this, a.bm.췻춇(), _coDriver.DATNAROZ);
            }

            else
            {
                SetValue(a.bm.췔(), a.bm.췥(), string.Empty);
                r9XX.SetValueEmpty(this, a.bm.췻춨(), a.bm.췻츀(), a.bm.췻췠());
                SetValue(a.bm.췻춇(), a.bm.췥(), string.Empty);
            }
        }

        /// <summary>
        /// Fills the header from the user text, CJ, two stored texts, the place and the checked
        /// interval. Date and time share one source: the stored check date if any, else
        /// _kontrola.CAS in local time, and the clear checkbox follows that choice.
        /// </summary>
        public void UpdateKon()
        {
            SetValue(a.bm.췰축(), a.bm.췥(), _kontrolaUzivatel.Params.GetString(a.bm.췰축()));
            SetValue(a.bm.춺췕(), a.bm.췥(), _kontrola.CJ);
            SetValue(a.bm.췆췋(), a.bm.췥(), _kontrola.Params.GetString(a.bm.췆췋()));
            SetValue(a.bm.췆췅(), a.bm.췥(), _kontrola.Params.GetString(a.bm.췆췅()));

            if (_kontrola.Params.GetDateTime(a.bm.춺()) == DateTime.MinValue)
            {
                SetValue(a.bm.췖(), a.bm.췥(), _kontrola.CAS.ToLocalTime().ToString(a.bm.췰()));
                SetValue(a.bm.춺(), a.bm.췥(), _kontrola.CAS.ToLocalTime().ToString(a.bm.췎()));
                SetValue(a.bm.춻(), a.bm.췊(), false);
            }
            else
            {
                SetValue(a.bm.췖(), a.bm.췥(), _kontrola.Params.GetDateTime(a.bm.춺()).ToString(a.bm.췰()));
                SetValue(a.bm.춺(), a.bm.췥(), _kontrola.Params.GetDateTime(a.bm.춺()).ToString(a.bm.췎()));
                SetValue(a.bm.춻(), a.bm.췊(), true);
            }

            SetValue(a.bm.췆췙(), a.bm.췥(), _kontrola.MISTO_KONTROLY);
            // Shows the interval as CAS_OD in local time, a separator, then CAS_DO formatted by
            // Fmt.GetCheckTo.
            SetValue(a.bm.췎췒(), a.bm.췥(), _kontrolaRidici.CAS_OD.ToLocalTime().ToString(a.bm.췳()) + a.bm.춫() + Fmt.GetCheckTo(_kontrolaRidici.CAS_DO.ToLocalTime()));
        }

        /// <summary>
        /// Fills the car fields from _car or blanks them when none is loaded. The date field shows
        /// the stored date if any, else ROKVYR, and its clear checkbox matches. The item under
        /// a.bm.췻춾() is touched only when __Pg is non-empty.
        /// </summary>
        public void UpdateCar()
        {
            if (_car != null)
            {
                SetValue(a.bm.췗(), a.bm.췥(), _car.SPZ);
                r9XX.SetValueTable(this, a.bm.췆취(), _car.ZNACKA, _car.TYP);
                r9XX.SetValueTable(this, a.bm.췆췿(), bbSTAT.STR_STAT(_car.STATEVID));
                if (_car.Params.GetDateTime(a.bm.췻췚()) == DateTime.MinValue)
                {
                    SetValue(a.bm.췆췃(), a.bm.췥(), _car.ROKVYR.ToString());
                    SetValue(a.bm.췻춮(), a.bm.췊(), false);
                }
                else
                {
                    SetValue(a.bm.췆췃(), a.bm.췥(), _car.Params.GetDateTime(a.bm.췻췚()).ToShortDateString());
                    SetValue(a.bm.췻춮(), a.bm.췊(), true);
                }
                r9XX.SetValueTable(this, a.bm.췆춥(), _car.HMOTNOST);
                r9XX.SetValueTable(this, a.bm.췆춉(), _car.STR_TACHOGRAF);
                if (__Pg != string.Empty)
                {
                    SetValue(a.bm.췻춾(), a.bm.췥(), _car.Params.GetString(a.bm.췻춛()).ToString());
                    SetValue(a.bm.췻춾(), a.bm.췊(), true);
                }
            }
            else
            {
                SetValue(a.bm.췗(), a.bm.췥(), string.Empty);
                r9XX.SetValueEmpty(this, a.bm.췆취(), a.bm.췆췿(), a.bm.췆췃(), a.bm.췆춥());
                r9XX.SetValueEmpty(this, a.bm.췆춉());
                SetValue(a.bm.췆췃(), a.bm.췊(), false);
                SetValue(a.bm.췻춮(), a.bm.췊(), false);
                if (__Pg != string.Empty)
                {
                    SetValue(a.bm.췻춾(), a.bm.췥(), string.Empty);
                    SetValue(a.bm.췻춾(), a.bm.췊(), false);
                }
            }
        }

        /// <summary>
        /// Fills the trailer fields from _trailer or blanks them when none is loaded; UpdateReport
        /// can call this twice per rebuild on the unsuffixed layout.
        /// </summary>
        public void UpdateTrailer()
        {
            if (_trailer != null)
            {
                SetValue(a.bm.췱(), a.bm.췥(), _trailer.SPZ);
                r9XX.SetValueTable(this, a.bm.췆췁(), _trailer.STATEVID_STR);
                r9XX.SetValueTable(this, a.bm.췆출(), _trailer.HMOTNOST);
            }
            else
            {
                SetValue(a.bm.췱(), a.bm.췥(), string.Empty);
                r9XX.SetValueEmpty(this, a.bm.췆췁(), a.bm.췆출());
            }
        }

        /// <summary>
        /// Writes the stored states of the first checkbox group: shared items first, then one of
        /// two item lists chosen by __Pg, matching the layout picked in UpdateReport.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, _kontrolaRidici, a.bm.췻츂(), a.bm.췻췒(), a.bm.췻춊());
            r9XX.SetValue(this, _kontrolaRidici, a.bm.췻췲(), a.bm.췻춈());
            r9XX.SetValue(this, _kontrolaRidici, a.bm.췻춑(), a.bm.췻춞(), a.bm.췻췹());

            r9XX.SetValue(this, _kontrolaRidici, a.bm.췻충(), a.bm.췻췐(), a.bm.췻춿(), a.bm.췻춋(),
                a.bm.췻췀(), a.bm.췻춦(), a.bm.췻췂());
            
            r9XX.SetValue(this, _kontrolaRidici, a.bm.췻충(), a.bm.췻췐(), a.bm.췻춿(), a.bm.췻춋(),
                a.bm.췻췀(), a.bm.췻춦(), a.bm.췻췂());

            if (__Pg == string.Empty)
            {
                r9XX.SetValue(this, _kontrolaRidici, a.bm.췻춖(), a.bm.췻췝(), a.bm.췻췟());
                r9XX.SetValue(this, _kontrolaRidici, a.bm.춽췫(), a.bm.춽췋(),
                a.bm.췻췘(), a.bm.췻춲(), a.bm.췻춯(), a.bm.췻췉(), a.bm.췻췻(),
                a.bm.췻춠(), a.bm.췻춏(), a.bm.췻춱(), a.bm.췻췕(),
                a.bm.췻췵(), a.bm.췻춹(), a.bm.췻춒(), a.bm.춽췅(), a.bm.췻춘());
            }
            else
            {
                r9XX.SetValue(this, _kontrolaRidici, a.bm.췻춐());
                r9XX.SetValue(this, _kontrolaRidici, a.bm.췻춵(), a.bm.췻츃(),
                 a.bm.췻췷(), a.bm.췻췮(), a.bm.췻췦(),
                 a.bm.췻춝(), a.bm.췻춢(), a.bm.췻춍(), a.bm.췻췣(),
                 a.bm.췻췩(), a.bm.췻췴(), a.bm.췻췫(), a.bm.췻췋(),
                 a.bm.췻췅(), a.bm.췻췺());
            }
        }

        /// <summary>
        /// Writes the second checkbox group. The note under a.bm.췻췙() gets any loaded error text
        /// first (trimmed empty counts as none), then a separator and the stored note; with no
        /// error, only a non-empty stored note is shown. The suffixed layout then gets the long
        /// list that the other layout receives in UpdateCheckPG1.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, _kontrolaRidici, a.bm.췻춓(), a.bm.췻췼(), a.bm.췻췈());
            string msg = bbUNKact.LoadErr(_kontrolaRidici);

            if (msg.Trim() != string.Empty) SetValue(a.bm.췻췙(), a.bm.췥(), global::춧.췾.췱() + a.bm.췧춾() + msg + a.bm.춽췚() + _kontrolaRidici.Params.GetString(a.bm.췻췙()));
            else if (_kontrolaRidici.Params.GetString(a.bm.췻췙()) != string.Empty) SetValue(a.bm.췻췙(), a.bm.췥(), _kontrolaRidici.Params.GetString(a.bm.췻췙()));

            if (_kontrolaRidici.Params.GetString(a.bm.췻춸()) != string.Empty) SetValue(a.bm.췻춸(), a.bm.췥(), _kontrolaRidici.Params.GetString(a.bm.췻춸()));

            if (__Pg == string.Empty) r9XX.SetValue(this, _kontrolaRidici, a.bm.췻춪());
            else r9XX.SetValue(this, _kontrolaRidici, a.bm.춽췫(), a.bm.춽췋(),
                a.bm.췻췘(), a.bm.췻춲(), a.bm.췻춯(), a.bm.췻췉(), a.bm.췻췻(),
                a.bm.췻춠(), a.bm.췻춏(), a.bm.췻춱(), a.bm.췻췕(),
                a.bm.췻췵(), a.bm.췻춹(), a.bm.췻춒(), a.bm.춽췅(), a.bm.췻춘());
        }

        #endregion

    }
