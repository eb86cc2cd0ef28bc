/*
 * Builds an interactive report form from a template stored as an embedded resource, using a
 * kontrola record, a kontrolaRidici record, application info and driver data supplied by the host.
 * MakeReport copies those parameters into fields and loads the user, the user's stredisko, the
 * vehicle and the trailer through one database commander. On the first run for a kontrolaRidici it
 * also seeds user text fields. UpdateReport then rebuilds the pages from scratch. It fills a
 * repmain block and a repsecond block with the norm description, form data, AETR error messages
 * and a reason text split across both blocks. ActiveItemClicked turns clicks on named items into
 * host events, parameter edits, database edits or help pop-ups, and then redraws through
 * UpdateReport unless help was shown; MakeReport has to run first because both other paths read
 * the fields it sets.
 */
using System;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Keeps its state in fields between calls: the loaded records, the vehicle and trailer IDs
    /// last loaded, and change flags that click handling sets and UpdateReport consumes.
    /// </summary>
    public class r922KEUHP : milaBexReport
    {
        /// <summary>
        /// Replaced by reportparams.DataDriver in MakeReport, so this initial instance only matters
        /// if UpdateReport runs before MakeReport.
        /// </summary>
        bbDataIVRidic dataDriver = new bbDataIVRidic();
        /// <summary>
        /// Null until MakeReport; UpdateReport and ActiveItemClicked dereference it.
        /// </summary>
        bbKONTROLA kontrola = null;
        bbDBAppInfo appInfo = null;
        bbKONTROLARIDICI kontrolaRidici = null;
        /// <summary>
        /// The vehicle and the trailer use the same record type and are told apart only by which
        /// field holds them and which loader filled them.
        /// </summary>
        bbKONTROLAVOZIDLA car = null;
        bbKONTROLAVOZIDLA trailer = null;
        milaBexReportParams reportParams = null;
        bbKONTROLAUZIVATEL[] users = null;
        bbKONTROLAUZIVATEL user = null;
        bbSTREDISKO stredisko = null;
        /// <summary>
        /// ID of the vehicle currently held in car, set by reference in r9XX.LoadCar and
        /// r9XX.UpdateCar. UpdateReport compares it with kontrolaRidici.ID_KVOZIDLO to tell when a
        /// different vehicle has been chosen.
        /// </summary>
        long carId = 0;
        /// <summary>
        /// Same role as carId for the trailer, compared with kontrolaRidici.ID_KPRIVES.
        /// </summary>
        long trailerId = 0;
        /// <summary>
        /// rXXX.PrepareNorms fills either this single result or the aetrResults collection.
        /// Wherever both are possible, a non-null aetrResult takes precedence.
        /// </summary>
        AetrResult aetrResult = null;
        AetrResults aetrResults = new AetrResults();
        /// <summary>
        /// The two parts of the wrapped reason text: the first is shown in repmain and the second
        /// in repsecond.
        /// </summary>
        string reasonFirst = string.Empty;
        string reasonSecond = string.Empty;
        /// <summary>
        /// Cleared at the start of each UpdateReport and then extended by reference in
        /// r9XX.SetValue and r9XX.SetZL. A non-empty value is put in front of the reason text.
        /// </summary>
        string errorText = string.Empty;
        /// <summary>
        /// These flags are set by click handlers or by r9XX helpers through ref. UpdateReport reads
        /// them to decide which records to reload.
        /// </summary>
        bool carChanged = false;
        bool trailerChanged = false;
        bool userChanged = false;
        /// <summary>
        /// Set by rXXX.XHelp during a click. When it is true, ActiveItemClicked skips the redraw
        /// once and then resets it.
        /// </summary>
        bool helpShown = false;
        /// <summary>
        /// Passed by reference to r9XX.SetValue for the error messages, and the resulting value is
        /// handed to r9XX.SetZL in the second block.
        /// </summary>
        int errorIndex = 0;

        /// <summary>
        /// Leaves Template unloaded; MakeReport loads it before it draws anything.
        /// </summary>
        public r922KEUHP()
        {
        }

        /// <summary>
        /// Loads the template at once so the report is ready before MakeReport is called.
        /// </summary>
        public r922KEUHP(bbLng lng)
        {
            LoadTemplate();
        }

        /// <summary>
        /// Reads the template document from the embedded resource and localizes it for this report
        /// type. Because MakeReport calls it again, every MakeReport starts from an untouched
        /// template.
        /// </summary>
        private void LoadTemplate()
        {
            // Assigning Template replaces any document built earlier, including values set by
            // previous UpdateReport calls.
            Template = bbReportItemDocument.LoadFromResource(Resources.r922keuhp);
            Template.Localize(this.GetType());
        }

        public override string ReportID
        {
            get { return REPLNG.repr922keuhp; }
        }

        public override string ReportName
        {
            get { return REPLNG.strkontrolaeuhun; }
        }

        public override string ReportDescription
        {
            get { return REPLNG.repr922keuhpdesc; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get
            {
                return new grpHUN();
            }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { REPLNG.strv3 }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return Resources.puma.r922keuhp64; }
        }

        /// <summary>
        /// The report is enabled only for the language equal to REPLNG.langcz; every other language
        /// code returns false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == REPLNG.langcz;
        }

        /// <summary>
        /// Lists the four parameter kinds the host has to supply. MakeReport reads Info, Kontrola,
        /// KontrolaRidici and DataDriver, which match these entries one for one.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] { 
                    milaBexReportParams.ReportParamType.AppInfo, 
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic
                };
            }
        }

        /// <summary>
        /// Entry point from the host: it stores the parameters, loads the related records in one
        /// database session, reloads the template and draws the report.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appInfo = reportparams.Info;
            kontrola = reportparams.Kontrola;
            kontrolaRidici = reportparams.KontrolaRidici;
            dataDriver = reportparams.DataDriver;
            reportParams = reportparams;
            // The commander is disposed when the block ends, so every load that needs the database
            // happens inside it.
            using (var c = appInfo.Database.CreateCommander())
            {
                // The user is loaded first because its ID_UZIVATEL is needed for the bbUZIVATEL
                // lookup two lines below.
                user = r9XX.LoadUser(c, kontrola);
                users = bbKONTROLAUZIVATEL.Load(c, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                // The bbUZIVATEL record is kept only to reach ID_STREDISKA for the stredisko
                // lookup.
                var un = bbUZIVATEL.LoadByID(c, user.ID_UZIVATEL);
                stredisko = bbSTREDISKO.LoadByID(c, un.ID_STREDISKA);
                // Both loaders write the loaded ID back through ref. This lets later UpdateReport
                // calls detect that kontrolaRidici has switched to another vehicle or trailer.
                car = r9XX.LoadCar(c, kontrolaRidici, ref carId);
                trailer = r9XX.LoadTrailer(c, kontrolaRidici, ref trailerId);
                // The marker parameter is keyed by ReportID plus repfirstinit. An empty value
                // means the text fields have not been seeded for this kontrolaRidici yet.
                if (kontrolaRidici.Params.GetString(this.ReportID + REPLNG.repfirstinit) == string.Empty)
                {
                    // Seeds the five listed user text keys and may raise userChanged, so the first
                    // UpdateReport then pushes the user update through r9XX.UpdateUser.
                    r9XX.FirstInitText(appInfo, kontrola, user, new string[] { REPLNG.repufname, REPLNG.repusurname, REPLNG.repufnum, REPLNG.repupos, REPLNG.reposv }, ref userChanged);
                    // Stores strtrue so that later MakeReport calls on the same kontrolaRidici
                    // skip the seeding and keep the user's edits.
                    kontrolaRidici.Params.SetString(this.ReportID + REPLNG.repfirstinit, REPLNG.strtrue);
                }
            }
            // The template is reloaded after the data is loaded, so UpdateReport always fills a
            // fresh document.
            LoadTemplate();
            UpdateReport();
        }

        /// <summary>
        /// Redraws the whole report from the fields. It is called at the end of MakeReport and
        /// after every click that did not show help.
        /// </summary>
        public void UpdateReport()
        {
            rXXX.TestExpiredGroup(this);
            Template.Localize(this.GetType());
            // Passes the same thirteen error keys, in the same order, as the r9XX.SetValue call
            // near the end of this method.
            r9XX.SetValueParams(kontrolaRidici, new string[] { 
                REPLNG.reperrpohzm, 
                REPLNG.reperrpozm, 
                REPLNG.reperrpkolesa, 
                REPLNG.reperrpsy, 
                REPLNG.reperrpsv, 
                REPLNG.reperrpjine, 
                REPLNG.reperrposkodko, 
                REPLNG.reperrptesnripadb, 
                REPLNG.reperrpzmenapoh, 
                REPLNG.reperrpuoach, 
                REPLNG.reperrphp, 
                REPLNG.reperrptk, 
                REPLNG.reperrpck
            });
            // Pushes user edits made through the XTextDB and ItemDeleteDB click handlers.
            if (userChanged)
                r9XX.UpdateUser(appInfo, ref user, ref userChanged);
            // A mismatch means kontrolaRidici now refers to another vehicle, so the car record and
            // carId are reloaded.
            if (carId != kontrolaRidici.ID_KVOZIDLO)
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);
            // Runs after the ID check, so one pass can call UpdateCar twice: once for a new
            // vehicle and once for pending edits. A null car skips the edit step.
            if (carChanged && car != null)
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref car, ref carId, ref carChanged);
            // The trailer follows the same two-step reload as the vehicle, using ID_KPRIVES and
            // trailerChanged.
            if (trailerId != kontrolaRidici.ID_KPRIVES)
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
            if (trailerChanged && trailer != null)
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref trailer, ref trailerId, ref trailerChanged);
            errorText = string.Empty;
            // Clears the pages and adds the blocks in a fixed order, repmain before repsecond.
            // Selecting repmain sends the SetValue calls that follow into the first block.
            Pages.ClearDocument();
            AddBlock(REPLNG.repmain);
            AddBlock(REPLNG.repsecond);
            SelectBlock(REPLNG.repmain);
            rXXX.PrepareNorms(this, dataDriver, kontrolaRidici, ref aetrResult, ref aetrResults);
            // A single norm result supplies its own description. Otherwise
            // rXXX.GetNormsDescription builds one from the collection, and the strcaption3821
            // suffix is added in both cases.
            if (aetrResult != null)
                SetValue(REPLNG.repvaldescript, REPLNG.repnvalue, aetrResult.Norma.Description + REPLNG.strcaption3821);
            else
                SetValue(REPLNG.repvaldescript, REPLNG.repnvalue, rXXX.GetNormsDescription(aetrResults) + REPLNG.strcaption3821);
            r9XX.SetValueZam(this, stredisko, user);
            r9XX.SetFormInfo(this, appInfo, kontrola, kontrolaRidici, user);
            r9XX.SetValue(this, car, trailer);
            r9XX.SetValue(this, kontrola);
            r9XX.SetValue(this, kontrolaRidici);
            r9XX.SetValue(this, kontrola, kontrolaRidici);
            // The empty AetrMessages is replaced in both branches below; the choice follows the
            // same single-versus-collection rule as the description.
            AetrMessages mgs = new AetrMessages();
            if (aetrResult != null)
                mgs = r9XX.GetErrors(aetrResult, kontrolaRidici);
            else
                mgs = r9XX.GetErrors(aetrResults, kontrolaRidici);
            // Writes the error messages into repmain and updates errorIndex and errorText by
            // reference for the calls that follow.
            r9XX.SetValue(this, mgs, kontrolaRidici, ref errorIndex, ref errorText);
            // Everything from here to the end of the method goes into the second block.
            SelectBlock(REPLNG.repsecond);
            // Only messages in the CAS_OD to CAS_DO interval of kontrolaRidici are passed.
            // errorIndex continues from the value r9XX.SetValue left, and errorText can be
            // extended again.
            r9XX.SetZL(this, dataDriver.Aetr.Messages.GetMessages(kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO), kontrola, kontrolaRidici, errorIndex, ref errorText);
            r9XX.SetValue(this, kontrolaRidici, new string[] { 
                REPLNG.reperrpohzm, 
                REPLNG.reperrpozm, 
                REPLNG.reperrpkolesa, 
                REPLNG.reperrpsy, 
                REPLNG.reperrpsv, 
                REPLNG.reperrpjine, 
                REPLNG.reperrposkodko, 
                REPLNG.reperrptesnripadb, 
                REPLNG.reperrpzmenapoh, 
                REPLNG.reperrpuoach, 
                REPLNG.reperrphp, 
                REPLNG.reperrptk, 
                REPLNG.reperrpck 
            });
            // Collected error text comes first, then the repolimit1 separator, then the stored
            // repckomreason text. The wrap limits are 10 lines and a width of 145.
            if (errorText != string.Empty)
                SetReason(errorText + REPLNG.repolimit1 + kontrolaRidici.Params.GetString(REPLNG.repckomreason), ref reasonFirst, ref reasonSecond, 10, 145);
            else
                SetReason(kontrolaRidici.Params.GetString(REPLNG.repckomreason), ref reasonFirst, ref reasonSecond, 10, 145);
        }

        /// <summary>
        /// Splits text with r9XX.WrapText into first and second, then fills the reason fields of
        /// both blocks. The background of the repcontcom item in repmain shows whether the text
        /// continues in the second block.
        /// </summary>
        private void SetReason(string text, ref string first, ref string second, int lines, int width)
        {
            r9XX.WrapText(text, ref first, ref second, lines, width);
            // With overflow the background is Transparent, and without it Silver. For example,
            // when WrapText leaves second empty, repcontcom turns Silver and repvalcom in
            // repsecond gets an empty value.
            if (second != string.Empty)
                SetValue(REPLNG.repmain, REPLNG.repcontcom, REPLNG.repbgcolor, System.Drawing.Color.Transparent);
            else
                SetValue(REPLNG.repmain, REPLNG.repcontcom, REPLNG.repbgcolor, System.Drawing.Color.Silver);
            SetValue(REPLNG.repmain, REPLNG.repckomreason, REPLNG.repnvalue, first);
            SetValue(REPLNG.repsecond, REPLNG.repvalcom, REPLNG.repnvalue, second);
        }

        /// <summary>
        /// Each block is a separate if, not an else-if, so every branch whose name test matches
        /// runs in this order. A click ends with a full redraw unless one of the help handlers set
        /// helpShown.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // These item names only raise host events and change no local state.
            if (item.Name == REPLNG.repsndriverv || item.Name == REPLNG.repvid || item.Name == REPLNG.rep1500 || item.Name == REPLNG.repvarpo || item.Name == REPLNG.repinpodtid || item.Name == REPLNG.repvolbajiz)
                DoReportEvent(REPT.repevidxfir, null);
            if (item.Name == REPLNG.reppoznk || item.Name == REPLNG.repprotocolid || item.Name == REPLNG.reptelefon || item.Name == REPLNG.repreplace || item.Name == REPLNG.repspz || item.Name == REPLNG.repstartstop || item.Name == REPLNG.repbs || item.Name == REPLNG.repsotr || item.Name == REPLNG.repavmist || item.Name == REPLNG.repotherifir)
                DoReportEvent(REPT.repevidxpok, null);
            // Besides raising the event, it sets carChanged so the next UpdateReport, at the end
            // of this method, reloads the vehicle.
            if (item.Name == REPLNG.repintegrovnatrv || item.Name == REPLNG.repzadost || item.Name == REPLNG.repukdilny || item.Name == REPLNG.repminvozidla || item.Name == REPLNG.repotherskontrole || item.Name == REPLNG.repvvozidlo)
            {
                DoReportEvent(REPT.repevidxuo, null);
                carChanged = true;
            }
            // Sets trailerChanged so the redraw at the end of this method reloads the trailer.
            if (item.Name == REPLNG.repowner || item.Name == REPLNG.repminnavesu || item.Name == REPLNG.rependeri || item.Name == REPLNG.reneu)
            {
                DoReportEvent(REPT.repevidxdr, null);
                trailerChanged = true;
            }
            if (item.Name == REPLNG.repdri || item.Name == REPLNG.repudratelsipo || item.Name == REPLNG.repuasidlo || item.Name == REPLNG.repotherudiveri)
                DoReportEvent(REPT.repevidxridic, null);
            // Text items on the user record go through XTextDB with userChanged by ref, so
            // UpdateReport then calls r9XX.UpdateUser.
            if (item.Name == REPLNG.repusurname)
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            if (item.Name == REPLNG.repufnum)
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            if (item.Name == REPLNG.repupos)
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            if (item.Name == REPLNG.reposv)
                rXXX.XTextDB(appInfo, user, item.Name, ref userChanged);
            // Clicking repupodpisfir edits the repufname field, not a field named after the
            // clicked item.
            if (item.Name == REPLNG.repupodpisfir)
                rXXX.XTextDB(appInfo, user, REPLNG.repufname, ref userChanged);
            if (item.Name == REPLNG.repudeledpisfir)
                r9XX.ItemDeleteDB(appInfo, user, REPLNG.repufname, ref userChanged);
            if (item.Name == REPLNG.reppohzm)
                rXXX.XText(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repozm)
                rXXX.XText(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repkolesa)
                rXXX.XText(kontrolaRidici, item.Name);
            // Edits a numeric field on the car record; carChanged by ref makes the redraw push the
            // change.
            if (item.Name == REPLNG.reprpspz)
                r9XX.XNumericDB(appInfo, car, item.Name, ref carChanged);
            // Both items set the repvakncsipo date. A real date clears repvbasic, because the date
            // and the repvbasic check exclude each other.
            if (item.Name == REPLNG.repdne || item.Name == REPLNG.repinpodnes)
            {
                r9XX.XDate(kontrolaRidici, REPLNG.repvakncsipo, REPLNG.repndbaznone);
                if (kontrolaRidici.Params.GetDateTime(REPLNG.repvakncsipo) != DateTime.MinValue)
                    kontrolaRidici.Params.SetString(REPLNG.repvbasic, string.Empty);
            }
            // The reverse of the date rule: when repvbasic ends up checked, the date is reset to
            // DateTime.MinValue, which the branch above treats as no date.
            if (item.Name == REPLNG.repvbasic)
            {
                rXXX.XCheck(kontrolaRidici, item.Name);
                if (kontrolaRidici.Params.GetString(REPLNG.repvbasic) == REPLNG.strtrue)
                    kontrolaRidici.Params.SetDateTime(REPLNG.repvakncsipo, DateTime.MinValue);
            }
            if (item.Name == REPLNG.repckomreason)
                rXXX.XText(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reppsks)
                rXXX.XText(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reppsksvpc)
                rXXX.XText(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repemission)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repusesofequipment)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repcheckregister)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repcanbechecked)
                rXXX.XCheck(kontrolaRidici, item.Name);
            // repnotshow and repcanotcontrolled clear each other through XCheckOtherClear, so at
            // most one of the two stays checked.
            if (item.Name == REPLNG.repnotshow)
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, REPLNG.repcanotcontrolled);
            if (item.Name == REPLNG.repcanberead)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repvalues)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repcanotcontrolled)
                r9XX.XCheckOtherClear(kontrolaRidici, item.Name, REPLNG.repnotshow);
            // FIR_VNITROSTATNI and FIR_MEZINARODNI form an exclusive pair. Clicking a checked item
            // clears it to strkom; clicking an unchecked one checks it and clears its partner. For
            // example, with VNITROSTATNI = repcheck, a click on repmenaslcek sets MEZINARODNI =
            // repcheck and VNITROSTATNI = strkom.
            if (item.Name == REPLNG.repminlcek)
            {
                if (kontrola.FIR_VNITROSTATNI == REPT.repcheck)
                    kontrola.FIR_VNITROSTATNI = REPT.strkom;
                else
                {
                    kontrola.FIR_VNITROSTATNI = REPT.repcheck;
                    kontrola.FIR_MEZINARODNI = REPT.strkom;
                }
            }
            if (item.Name == REPLNG.repmenaslcek)
            {
                if (kontrola.FIR_MEZINARODNI == REPT.repcheck)
                    kontrola.FIR_MEZINARODNI = REPT.strkom;
                else
                {
                    kontrola.FIR_MEZINARODNI = REPT.repcheck;
                    kontrola.FIR_VNITROSTATNI = REPT.strkom;
                }
            }
            // FIR_ZBOZI and FIR_OSOBY follow the same toggle rule as the pair above. Unchecking
            // the checked one leaves both as strkom.
            if (item.Name == REPLNG.repczbo)
            {
                if (kontrola.FIR_ZBOZI == REPT.repcheck)
                    kontrola.FIR_ZBOZI = REPT.strkom;
                else
                {
                    kontrola.FIR_ZBOZI = REPT.repcheck;
                    kontrola.FIR_OSOBY = REPT.strkom;
                }
            }
            if (item.Name == REPLNG.repceso)
            {
                if (kontrola.FIR_OSOBY == REPT.repcheck)
                    kontrola.FIR_OSOBY = REPT.strkom;
                else
                {
                    kontrola.FIR_OSOBY = REPT.repcheck;
                    kontrola.FIR_ZBOZI = REPT.strkom;
                }
            }
            // These three items on the kontrola record exclude one another; each clears the other
            // two.
            if (item.Name == REPLNG.repgaroufir)
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { REPLNG.repvydanojpm, REPLNG.reppredlozeno });
            if (item.Name == REPLNG.repvydanojpm)
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { REPLNG.repgaroufir, REPLNG.reppredlozeno });
            if (item.Name == REPLNG.reppredlozeno)
                r9XX.XCheckOtherClear(kontrola, item.Name, new string[] { REPLNG.repgaroufir, REPLNG.repvydanojpm });
            if (item.Name == REPLNG.reppriloha)
                rXXX.XCheck(kontrolaRidici, item.Name);
            // The reperr items use XCheckErr instead of XCheck. These are the same thirteen keys
            // UpdateReport passes to SetValueParams and SetValue.
            if (item.Name == REPLNG.reperrpohzm)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrpozm)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrpkolesa)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrpsy)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrpsv)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrpjine)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrposkodko)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrptesnripadb)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repbremsen55)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repbrz)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsec4poh55)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repist)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repspcf)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repbrzpohon)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsecpoh4)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repbrzpoh)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repspst)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repopt)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repbrzcer)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repseraz)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsrz)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repspsihr)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repspspo)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repspzmenaotisk)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsvu)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrpzmenapoh)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrpuoach)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrphp)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrptk)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reperrpck)
                r9XX.XCheckErr(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsustava)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repin)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsd)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repszk)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repspbl)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repnechej)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repspv)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsdm)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repapnp)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repapnz)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repalkap)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repvahadb)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsvetlostnastav)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reprozviror)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsis)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsv)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsr)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsst)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsk)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsb)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsp)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsvm)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsisk)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repskr)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repszsv)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsvt)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsto)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsho)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repvv)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repsvtvel)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repjine)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reposkodko)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repesnripadb)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repzmenapoh)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repuoach)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.rephp)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.reptk)
                rXXX.XCheck(kontrolaRidici, item.Name);
            if (item.Name == REPLNG.repmaslrid)
                rXXX.XCheck(kontrolaRidici, item.Name);

            // Help items show a help entry through XHelp and set helpShown, and no report data
            // changes. repznacsvpc and repznfirm share one entry, as do the three names on the
            // last help test.
            if (item.Name == REPLNG.repbrzs)
                rXXX.XHelp(REPLNG.repch, ref helpShown);
            if (item.Name == REPLNG.repzsvpc)
                rXXX.XHelp(REPLNG.repd, ref helpShown);
            if (item.Name == REPLNG.repznacsvpc)
                rXXX.XHelp(REPLNG.repe, ref helpShown);
            if (item.Name == REPLNG.repznfirm)
                rXXX.XHelp(REPLNG.repe, ref helpShown);
            if (item.Name == REPLNG.repuznat)
                rXXX.XHelp(REPLNG.repg, ref helpShown);
            if (item.Name == REPLNG.repnultole || item.Name == REPLNG.repjlek || item.Name == REPLNG.repjlekznac)
                rXXX.XHelp(REPLNG.reph, ref helpShown);

            // Redraws only when no help was shown. Otherwise it skips the redraw and resets
            // helpShown so the next click is treated normally.
            if (!helpShown)
            {
                UpdateReport();
                return;
            }
            helpShown = false;
        }
    }

}
