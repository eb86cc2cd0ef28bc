/*
 * Builds an editable roadside-check report from a resource template and keeps it in step with the
 * user's clicks. MakeReport stores the input parameters in fields and loads the related user,
 * co-driver, car and trailer records inside one database commander. It runs a one-time text
 * initialization guarded by a parameter flag, then calls UpdateReport. UpdateReport refreshes any
 * cached record whose ID no longer matches kridic or whose dirty flag is set, clears the document
 * and appends blocks in a fixed order, choosing variant blocks through the state suffix.
 * ActiveItemClicked turns each clicked item name into an edit of kon, kridic, aUser or car, sets
 * dirty flags where a record must be reloaded, and re-renders afterwards unless the first flag
 * asks to skip once.
 */
using System;
using System.Drawing;
using System.Text;

using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.Libs.Report;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.AetrIII.Core;



namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report built from the r972pol template resource; enabled only for one language code and fed
    /// the four parameter types listed in RequiredParams.
    /// </summary>
    public class r972POL : milaBexReport
    {
        /// <summary>
        /// Application info taken from the report parameters; its Database creates the commander in
        /// MakeReport and is passed to the update and text helpers.
        /// </summary>
        private bbDBAppInfo appinfo;
        /// <summary>
        /// The control record; its FIR_* flags choose the page variant and transport texts, and its
        /// Params hold free-text answers written back by the click handlers.
        /// </summary>
        private bbKONTROLA kon;
        /// <summary>
        /// Driver part of the control; its ID_KSPOLUJEZDEC, ID_KVOZIDLO and ID_KPRIVES are compared
        /// against the cached IDs, and its Params receive the checkbox answers.
        /// </summary>
        private bbKONTROLARIDICI kridic;
        /// <summary>
        /// Co-driver loaded through r9XX.LoadCoDriver; UpdateCoDriver blanks the co-driver fields
        /// when this is null.
        /// </summary>
        private bbKONTROLARIDICI codriver;
        /// <summary>
        /// Vehicle record; when null, UpdateCar blanks its fields, and the strospravodltov click
        /// writes the strosdltov key into its Params.
        /// </summary>
        private bbKONTROLAVOZIDLA car;
        /// <summary>
        /// Trailer record; when null, UpdateTrailer writes empty values into the trailer fields.
        /// </summary>
        private bbKONTROLAVOZIDLA trailer;
        /// <summary>
        /// Driver data whose Aetr messages are filtered to the control window and passed to
        /// PrepareNorms.
        /// </summary>
        private bbDataIVRidic datadrv;
        /// <summary>
        /// Kept so the whole parameter set passed to MakeReport stays available after the call.
        /// </summary>
        private milaBexReportParams repparams;
        /// <summary>
        /// Users attached to this control; UpdateReport adds one aUserbl block per entry.
        /// </summary>
        private bbKONTROLAUZIVATEL[] aUzi;
        /// <summary>
        /// User record loaded by r9XX.LoadUser; its Params supply CPachatel and it is the target of
        /// the Pachatel and strjmenoPoverence edits.
        /// </summary>
        private bbKONTROLAUZIVATEL aUser;

        /// <summary>
        /// Passed by reference to rXXX.XSet and rXXX.XHelp; when it is true after a click,
        /// UpdateReport is skipped for that click and the flag is set back to false.
        /// </summary>
        private bool first = false;

        /// <summary>
        /// ID of the co-driver currently cached; when it differs from kridic.ID_KSPOLUJEZDEC,
        /// UpdateReport calls UpdateCoDriver.
        /// </summary>
        private long idcodriver = 0;
        /// <summary>
        /// ID of the cached vehicle; compared against kridic.ID_KVOZIDLO in UpdateReport.
        /// </summary>
        private long idcar = 0;
        /// <summary>
        /// ID of the cached trailer; compared against kridic.ID_KPRIVES in UpdateReport.
        /// </summary>
        private long idtrailer = 0;

        /// <summary>
        /// Set when one of the co-driver fields is clicked, so the next UpdateReport calls
        /// UpdateCoDriver even when the ID has not changed.
        /// </summary>
        private bool upcodriver = false;
        /// <summary>
        /// Set by a vehicle field click or passed to XTextDB for the strosdltov edit, so the next
        /// UpdateReport refreshes the car.
        /// </summary>
        private bool upcar = false;
        /// <summary>
        /// Set by a trailer field click, so the next UpdateReport refreshes the trailer.
        /// </summary>
        private bool uptrailer = false;

        /// <summary>
        /// Passed by reference to FirstInitText, XTextDB and ItemDeleteDB; when true at the start
        /// of UpdateReport, r9XX.UpdateUser is called with aUser.
        /// </summary>
        private bool upuser = false;

        /// <summary>
        /// Suffix appended to the Page1bl and Page2bl block names: either _0578_POL_BASE.statestr
        /// or empty. Most fill methods branch on whether it is empty.
        /// </summary>
        private string state = string.Empty;
        /// <summary>
        /// Replaced in MakeReport with the user record loaded for kon.ID_UZIVATEL.
        /// </summary>
        private bbUZIVATEL osoba = new bbUZIVATEL();

        /// <summary>
        /// Passed by reference to rXXX.PrepareNorms together with res1 on every UpdateReport.
        /// </summary>
        private AetrResults res = new AetrResults();
        private AetrResult res1;

        /// <summary>
        /// Leaves the template unloaded; MakeReport loads it through InitializeComponent before
        /// building.
        /// </summary>
        public r972POL()
            : base()
        { }

        /// <summary>
        /// Chains to the parameterless constructor and then loads the template at once.
        /// </summary>
        public r972POL(bbLng lng)
            : this()
        {
            InitializeComponent();
        } // r972POL

        /// <summary>
        /// Replaces Template with a freshly loaded copy of the r972pol resource and localizes it
        /// for this type. MakeReport calls it again, so each build starts from a fresh template.
        /// </summary>
        private void InitializeComponent()
        {
            Template = bbReportItemDocument.LoadFromResource(_0578_POL_BASE.r972pol);
            Template.Localize(GetType(), null);
        } // InitializeComponent

        #region Input declaration
        /// <summary>
        /// Also forms the prefix of the Params key that marks the one-time initialization in
        /// MakeReport.
        /// </summary>
        public override string ReportID
        {
            get
            {
                return _0578_POL_BASE.ReportID_972;
            }
        } //ReportID

        public override string ReportName
        {
            get
            {
                return REPLNG.strpolicejnikontrola;
            }
        } //ReportName

        public override string ReportDescription
        {
            get
            {
                return _0578_POL_BASE.ReportDescrip_972;
            }
        }//ReportDescription

        /// <summary>
        /// Returns a new grpExpired instance on every read.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup => new grpExpired();

        public override string[] WorkGroups
        {
            get
            {
                // A single work group.
                return [_0578_POL_BASE.stropen];
            }
        } //WorkGroups

        public override Image ReportIcon
        {
            get
            {
                return Resources._135.GetImage();
            }
        } //ReportIcon

        /// <summary>
        /// The report is offered only when the language equals lngcs_cz; every other code returns
        /// false.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == _0578_POL_BASE.lngcs_cz;
        } // LanguageEnabledCode

        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // MakeReport reads the matching members Info, Kontrola, KontrolaRidici and
                // DataDriver, so a caller must fill all of them.
                return new milaBexReportParams.ReportParamType[]{ milaBexReportParams.ReportParamType.AppInfo,
                                                  milaBexReportParams.ReportParamType.Kontrola,
                                                  milaBexReportParams.ReportParamType.KontrolaRidici,
                                                  milaBexReportParams.ReportParamType.DataRidic};
            }
        } //RequiredParams
        #endregion

        /// <summary>
        /// Entry point: caches the parameters, reloads the template, loads related records, runs
        /// the one-time init and renders. The fields set here are used by every later UpdateReport
        /// and click.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            appinfo = reportparams.Info;
            kon = reportparams.Kontrola;
            datadrv = reportparams.DataDriver;
            kridic = reportparams.KontrolaRidici;
            repparams = reportparams;

            // Reloads the template before anything is added, so a second MakeReport does not build
            // on top of an earlier document.
            InitializeComponent();

            // All loads share one commander, which is disposed when the using block ends.
            using (bbDBCommander cmd = appinfo.Database.CreateCommander())
            {
                // Overwrites the placeholder instance created at field declaration.
                osoba = bbUZIVATEL.LoadByID(cmd, kon.ID_UZIVATEL);
                aUser = r9XX.LoadUser(cmd, kon);
                aUzi = bbKONTROLAUZIVATEL.Load(cmd, kon.ID_KONTROLA, kon.ID_UZIVATEL);

                // The cached IDs go in by reference so the loaders can record which records they
                // returned. UpdateReport compares these against kridic to decide whether to
                // reload.
                codriver = r9XX.LoadCoDriver(cmd, kridic, ref idcodriver);
                car = r9XX.LoadCar(cmd, kridic, ref idcar);
                trailer = r9XX.LoadTrailer(cmd, kridic, ref idtrailer);
            }

            // One-time setup per control: the key is ReportID followed by ParamINIT. While it
            // reads empty, FirstInitText is called for the Pachatel and CPachatel keys of aUser
            // and the key is then set to Y. Later calls see Y and skip it; upuser may come back
            // true, which makes UpdateReport push the user.
            if (kridic.Params.GetString(ReportID + _0578_POL_BASE.ParamINIT) == string.Empty) {
                r9XX.FirstInitText(appinfo, kon, aUser, new string[] { _0578_POL_BASE.Pachatel, _0578_POL_BASE.CPachatel }, ref upuser);
                kridic.Params.SetString(ReportID + _0578_POL_BASE.ParamINIT, _0578_POL_BASE.Y);
            }

            // Renders the document; ActiveItemClicked calls this same method after each edit.
            UpdateReport();
        } //MakeReport

        /// <summary>
        /// Rebuilds the whole document. It first syncs cached records, then clears pages and
        /// appends blocks in order: page 1 (variant), page 2 (variant), page1, one aUserbl per
        /// attached user, and Page3bl. Values are written after the block that holds them has been
        /// added.
        /// </summary>
        public void UpdateReport()
        {
            // Writes pending user changes first, so the fields filled below show current values;
            // the flag is passed by reference.
            if (upuser) r9XX.UpdateUser(appinfo, ref aUser, ref upuser);

            // Reloads the co-driver when kridic now points at a different one than the cached ID.
            // For example, a cached ID of 5 against an ID_KSPOLUJEZDEC of 7 triggers the update.
            if (idcodriver != kridic.ID_KSPOLUJEZDEC) r9XX.UpdateCoDriver(appinfo, kridic, ref codriver, ref idcodriver, ref upcodriver);
            // Also runs when a co-driver field was clicked and a co-driver exists. Both this line
            // and the previous one can run in the same pass.
            if (upcodriver && codriver != null) r9XX.UpdateCoDriver(appinfo, kridic, ref codriver, ref idcodriver, ref upcodriver);
            // Same ID-or-dirty pattern for the vehicle, against ID_KVOZIDLO.
            if (idcar != kridic.ID_KVOZIDLO) r9XX.UpdateCar(appinfo, kridic, ref car, ref idcar, ref upcar);
            if (upcar && car != null) r9XX.UpdateCar(appinfo, kridic, ref car, ref idcar, ref upcar);
            // Same pattern for the trailer, against ID_KPRIVES.
            if (idtrailer != kridic.ID_KPRIVES) r9XX.UpdateTrailer(appinfo, kridic, ref trailer, ref idtrailer, ref uptrailer);
            if (uptrailer && trailer != null) r9XX.UpdateTrailer(appinfo, kridic, ref trailer, ref idtrailer, ref uptrailer);

            // Each render starts from an empty document; without this, every click would append
            // the blocks again.
            Pages.ClearDocument();

            // Derives the variant: FIR_OSOBY true gives statestr, but FIR_ZBOZI true always resets
            // it to empty. With OSOBY true and ZBOZI false the suffix is statestr; with both true,
            // or both false, it is empty.
            if (kon.FIR_OSOBY_BOOL) state = _0578_POL_BASE.statestr; else state = string.Empty;
            if (kon.FIR_ZBOZI_BOOL) state = string.Empty;

            // The block name is Page1bl plus the suffix, so the two variants are separate template
            // blocks.
            AddBlock(_0578_POL_BASE.Page1bl + state);

            // These fill the page-1 fields from kon, kridic and the cached records. UpdateCar
            // reads state, so state must be set before this point.
            UpdateTraffic();
            UpdateFirm(); UpdateDriver(); UpdateCoDriver();
            UpdateKon(); UpdateCar(); UpdateTrailer();

            // Prepares norm results from the driver data; res1 and res are passed by reference and
            // carried between renders in the fields.
            rXXX.PrepareNorms(this, datadrv, kridic, ref res1, ref res);

            // Both message sets are limited to the control window from kridic.CAS_OD to
            // kridic.CAS_DO.
            AetrMessages messonce = rXXX.GetMessOnce(datadrv.Aetr.Messages, kridic.CAS_OD, kridic.CAS_DO);
            AetrMessages messuser = rXXX.GetMessOnceUser(datadrv.Aetr, kridic.CAS_OD, kridic.CAS_DO);

            // Checkboxes are set from the filtered messages. state is passed along so the helpers
            // can tell the page variant.
            r9XX.UpdateCheckboxs(this, messonce, kridic, state);
            r9XX.UpdateCbxByMessUser(this, messuser, kridic, state);

            // Runs after the message-driven checkbox updates, so the values stored in kridic are
            // written after them.
            UpdateCheckPG1();

            // Extra page-1 values that exist only in the variant without a suffix.
            if (state == string.Empty)
            {
                // Writes the stored strpachatelkont text from kon.Params.
                SetValue(_0578_POL_BASE.strpachatelkont, _0578_POL_BASE.str, kon.Params.GetString(_0578_POL_BASE.strpachatelkont));
                UpdateTrailer();
                r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protpolizeos, _0578_POL_BASE.protbzbezpodezream, _0578_POL_BASE.protkolpsrdokol });
                r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protzapovedvozilcizi });
            }
            else
            {
                // Variant-only fields: names and the co-driver responsibility text are taken from
                // kon.
                r9XX.SetValue(this, kon, new string[] { _0578_POL_BASE.strjmenoZmoc, _0578_POL_BASE.strprijmZmoc, _0578_POL_BASE.strodpostCodriv });
                // The control type is written only when a value is stored; otherwise the item
                // keeps the content it had when the block was added.
                if (kon.Params.GetString(_0578_POL_BASE.strtypkontroly) != string.Empty) SetValue(_0578_POL_BASE.strtypkontroly, _0578_POL_BASE.str, kon.Params.GetString(_0578_POL_BASE.strtypkontroly));
            }
            
            // Page 2 uses the same suffix rule as page 1.
            AddBlock(_0578_POL_BASE.Page2bl + state);
            r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.kapkot, _0578_POL_BASE.kapkoncb, _0578_POL_BASE.kaknihy, _0578_POL_BASE.kapkotkord, _0578_POL_BASE.kaporgan, _0578_POL_BASE.protkanigha, _0578_POL_BASE.protznamen, _0578_POL_BASE.pdf, _0578_POL_BASE.protzadnej, _0578_POL_BASE.protnebylpri });
            // These four items are written only in the suffixed variant.
            if (state != string.Empty) r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protzapovedvozilcizi, _0578_POL_BASE.kapqrcode, _0578_POL_BASE.cproth, _0578_POL_BASE.protuziv });

            UpdateCheckPG2();

            // Writes the confirmation text stored in kon.Params.
            SetValue(_0578_POL_BASE.protpotvrz, _0578_POL_BASE.str, kon.Params.GetString(_0578_POL_BASE.protpotvrz));

            // Fills the user name and personal number from aUser on the page just built.
            r9XX.UserSet(this, aUser);
            r9XX.UserPersNumberSet(this, aUser);

            AddBlock(_0578_POL_BASE.page1);
            // An empty array adds no per-user blocks; each entry adds one aUserbl block and fills
            // its two fields with that user's values.
            if (aUzi.Length != 0)
            {
                foreach (bbKONTROLAUZIVATEL uzi in aUzi)
                {
                    AddBlock(_0578_POL_BASE.aUserbl);
                    SetValue(_0578_POL_BASE.ninfokont, _0578_POL_BASE.str, uzi.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(_0578_POL_BASE.ninfoPN, _0578_POL_BASE.str, uzi.OSOBNICISLO);
                }
            }

            // Closing block, always added last.
            AddBlock(_0578_POL_BASE.Page3bl);
        } //UpdateReport

        /// <summary>
        /// Writes the transport-type texts from kon's flags. The four conditions on each pair cover
        /// every combination, so each combo gets exactly one value.
        /// </summary>
        public void UpdateTraffic()
        {
            // Both domestic and international set, or neither set, gives vnimezi. Domestic only
            // gives DopVnitrostatni; international only gives DopMezinarodni.
            if (kon.FIR_VNITROSTATNI_BOOL && kon.FIR_MEZINARODNI_BOOL) SetValue(_0578_POL_BASE.strtypprepravys, _0578_POL_BASE.str, _0578_POL_BASE.vnimezi);
            if (kon.FIR_VNITROSTATNI_BOOL && !kon.FIR_MEZINARODNI_BOOL) SetValue(_0578_POL_BASE.strtypprepravys, _0578_POL_BASE.str, REPLNG.DopVnitrostatni);
            if (!kon.FIR_VNITROSTATNI_BOOL && kon.FIR_MEZINARODNI_BOOL) SetValue(_0578_POL_BASE.strtypprepravys, _0578_POL_BASE.str, REPLNG.DopMezinarodni);
            if (!kon.FIR_VNITROSTATNI_BOOL && !kon.FIR_MEZINARODNI_BOOL) SetValue(_0578_POL_BASE.strtypprepravys, _0578_POL_BASE.str, _0578_POL_BASE.vnimezi);

            // Own and foreign follow the same rule: both, or neither, give DopVlastni + vlastcizi
            // + DopCizi. A single flag gives just its own text.
            if (kon.FIR_VLASTNI_BOOL && kon.FIR_CIZI_BOOL) SetValue(_0578_POL_BASE.strtypprepravyo, _0578_POL_BASE.str, REPLNG.DopVlastni + _0578_POL_BASE.vlastcizi + REPLNG.DopCizi);
            if (kon.FIR_VLASTNI_BOOL && !kon.FIR_CIZI_BOOL) SetValue(_0578_POL_BASE.strtypprepravyo, _0578_POL_BASE.str, REPLNG.DopVlastni);
            if (!kon.FIR_VLASTNI_BOOL && kon.FIR_CIZI_BOOL) SetValue(_0578_POL_BASE.strtypprepravyo, _0578_POL_BASE.str, REPLNG.DopCizi);
            if (!kon.FIR_VLASTNI_BOOL && !kon.FIR_CIZI_BOOL) SetValue(_0578_POL_BASE.strtypprepravyo, _0578_POL_BASE.str, REPLNG.DopVlastni + _0578_POL_BASE.vlastcizi + REPLNG.DopCizi);

            // strspc is written only when kon.Params holds a value for it.
            if (kon.Params.GetString(_0578_POL_BASE.strspc) != string.Empty) SetValue(_0578_POL_BASE.strspc, _0578_POL_BASE.str, kon.Params.GetString(_0578_POL_BASE.strspc));
        }

        /// <summary>
        /// Firm name goes in as a plain value. The address is passed as street, city and postal
        /// code in that order, and the ICO uses FRM_ICO_NOGUID.
        /// </summary>
        public void UpdateFirm()
        {
            SetValue(_0578_POL_BASE.strfirnazevsk, _0578_POL_BASE.str, kon.FRM_NAZEV);
            r9XX.SetValueTable(this, _0578_POL_BASE.strfirulice, new string[] { kon.FRM_ULICE, kon.FRM_MESTO, kon.FRM_PSC });
            r9XX.SetValueTable(this, _0578_POL_BASE.strfirICO, kon.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, _0578_POL_BASE.strfirstat, kon.FRM_STAT_STR);
        }

        /// <summary>
        /// Fills driver fields from kridic. When kridic is null, the same items are set to empty
        /// values so the rebuilt document shows no stale data.
        /// </summary>
        public void UpdateDriver()
        {
            if (kridic != null)
            {
                // Full name is JMENO, PRIJMENI and PRIPIS joined with the zmezera separator.
                SetValue(_0578_POL_BASE.strjmeno, _0578_POL_BASE.str, kridic.JMENO + _0578_POL_BASE.zmezera + kridic.PRIJMENI + _0578_POL_BASE.zmezera + kridic.PRIPIS);
                r9XX.SetValueTable(this, _0578_POL_BASE.strulice, new string[] { kridic.ULICE, kridic.MESTO, kridic.PSC });
                r9XX.SetValueTable(this, _0578_POL_BASE.straZJK, kridic.STR_STAT);
                r9XX.SetValueTable(this, _0578_POL_BASE.strci, kridic.CISLO_RP);
                r9XX.SetValueTable(this, _0578_POL_BASE.strnar, kridic.DATNAROZ);
            }
            else
            {
                SetValue(_0578_POL_BASE.strjmeno, _0578_POL_BASE.str, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { _0578_POL_BASE.strulice, _0578_POL_BASE.straZJK, _0578_POL_BASE.strci });
                SetValue(_0578_POL_BASE.strnar, _0578_POL_BASE.str, string.Empty);
            }
        }

        /// <summary>
        /// Same field layout as UpdateDriver, but for the cached co-driver, whose name comes from
        /// STR_RIDIC. A null co-driver blanks the fields.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (codriver != null)
            {
                SetValue(_0578_POL_BASE.strcodrivjm, _0578_POL_BASE.str, codriver.STR_RIDIC);
                r9XX.SetValueTable(this, _0578_POL_BASE.strulicecod, new string[] { codriver.ULICE, codriver.MESTO, codriver.PSC });
                r9XX.SetValueTable(this, _0578_POL_BASE.straZJKcod, codriver.STR_STAT);
                r9XX.SetValueTable(this, _0578_POL_BASE.strcicod, codriver.CISLO_RP);
                r9XX.SetValueTable(this, _0578_POL_BASE.strnarcod, codriver.DATNAROZ);
            }
            else
            {
                SetValue(_0578_POL_BASE.strcodrivjm, _0578_POL_BASE.str, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { _0578_POL_BASE.strulicecod, _0578_POL_BASE.straZJKcod, _0578_POL_BASE.strcicod });
                SetValue(_0578_POL_BASE.strnarcod, _0578_POL_BASE.str, string.Empty);
            }
        }

        /// <summary>
        /// Fills control details from kon, aUser and kridic. It reads aUser.Params and
        /// kridic.CAS_OD directly.
        /// </summary>
        public void UpdateKon()
        {
            SetValue(_0578_POL_BASE.CPachatel, _0578_POL_BASE.str, aUser.Params.GetString(_0578_POL_BASE.CPachatel));
            SetValue(_0578_POL_BASE.strCJ, _0578_POL_BASE.str, kon.CJ);
            SetValue(_0578_POL_BASE.strzahajeni, _0578_POL_BASE.str, kon.Params.GetString(_0578_POL_BASE.strzahajeni));
            SetValue(_0578_POL_BASE.strukonceni, _0578_POL_BASE.str, kon.Params.GetString(_0578_POL_BASE.strukonceni));

            // An unset strdatarozhod (DateTime.MinValue) falls back to kon.CAS converted to local
            // time, and chdatarozh is set to false. A stored date is formatted as stored, without
            // ToLocalTime, and sets chdatarozh to true.
            if (kon.Params.GetDateTime(_0578_POL_BASE.strdatarozhod) == DateTime.MinValue)
            {
                SetValue(_0578_POL_BASE.strdatzahj, _0578_POL_BASE.str, kon.CAS.ToLocalTime().ToString(_0578_POL_BASE.cas));
                SetValue(_0578_POL_BASE.strdatarozhod, _0578_POL_BASE.str, kon.CAS.ToLocalTime().ToString(_0578_POL_BASE.date));
                SetValue(_0578_POL_BASE.chdatarozh, _0578_POL_BASE.value, false);
            }
            else
            {
                SetValue(_0578_POL_BASE.strdatzahj, _0578_POL_BASE.str, kon.Params.GetDateTime(_0578_POL_BASE.strdatarozhod).ToString(_0578_POL_BASE.cas));
                SetValue(_0578_POL_BASE.strdatarozhod, _0578_POL_BASE.str, kon.Params.GetDateTime(_0578_POL_BASE.strdatarozhod).ToString(_0578_POL_BASE.date));
                SetValue(_0578_POL_BASE.chdatarozh, _0578_POL_BASE.value, true);
            }

            SetValue(_0578_POL_BASE.strmistokontroly, _0578_POL_BASE.str, kon.MISTO_KONTROLY);
            // The time span is CAS_OD in local time formatted with timefmt, then dash, then CAS_DO
            // in local time passed through Fmt.GetCheckTo.
            SetValue(_0578_POL_BASE.strimeivkont, _0578_POL_BASE.str, kridic.CAS_OD.ToLocalTime().ToString(_0578_POL_BASE.timefmt) + _0578_POL_BASE.dash + Fmt.GetCheckTo(kridic.CAS_DO.ToLocalTime()));
        }

        /// <summary>
        /// Fills vehicle fields. The state country goes through bbSTAT.STR_STAT on STATEVID, and
        /// the strospravodltov item is written only in the suffixed variant.
        /// </summary>
        public void UpdateCar()
        {
            if (car != null)
            {
                SetValue(_0578_POL_BASE.strespza, _0578_POL_BASE.str, car.SPZ);
                r9XX.SetValueTable(this, _0578_POL_BASE.strznaktyp, new string[] { car.ZNACKA, car.TYP });
                r9XX.SetValueTable(this, _0578_POL_BASE.strStatZ, bbSTAT.STR_STAT(car.STATEVID));
                r9XX.SetValueTable(this, _0578_POL_BASE.strrokvyr, car.ROKVYR);
                r9XX.SetValueTable(this, _0578_POL_BASE.varidmoto, car.HMOTNOST);
                r9XX.SetValueTable(this, _0578_POL_BASE.strtachoz, car.STR_TACHOGRAF);
                if (state != string.Empty)
                {
                    // In the suffixed variant, the text comes from the car's strosdltov parameter
                    // and the item's value is set to true; with no car, the text is blank and the
                    // value false.
                    SetValue(_0578_POL_BASE.strospravodltov, _0578_POL_BASE.str, car.Params.GetString(_0578_POL_BASE.strosdltov).ToString());
                    SetValue(_0578_POL_BASE.strospravodltov, _0578_POL_BASE.value, true);
                }
            }
            else
            {
                SetValue(_0578_POL_BASE.strespza, _0578_POL_BASE.str, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { _0578_POL_BASE.strznaktyp, _0578_POL_BASE.strStatZ, _0578_POL_BASE.strrokvyr, _0578_POL_BASE.varidmoto });
                r9XX.SetValueEmpty(this, _0578_POL_BASE.strtachoz);
                if (state != string.Empty)
                {
                    SetValue(_0578_POL_BASE.strospravodltov, _0578_POL_BASE.str, string.Empty);
                    SetValue(_0578_POL_BASE.strospravodltov, _0578_POL_BASE.value, false);
                }
            }
        }

        /// <summary>
        /// Fills trailer fields, or writes empty values into them when no trailer is cached.
        /// </summary>
        public void UpdateTrailer()
        {
            if (trailer != null)
            {
                SetValue(_0578_POL_BASE.strespr, _0578_POL_BASE.str, trailer.SPZ);
                r9XX.SetValueTable(this, _0578_POL_BASE.strstatprives, trailer.STATEVID_STR);
                r9XX.SetValueTable(this, _0578_POL_BASE.varidmotpri, trailer.HMOTNOST);
            }
            else
            {
                SetValue(_0578_POL_BASE.strespr, _0578_POL_BASE.str, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { _0578_POL_BASE.strstatprives, _0578_POL_BASE.varidmotpri });
            }
        }

        /// <summary>
        /// Writes page-1 checkbox items from kridic's stored answers, grouped by topic. The groups
        /// after the first five depend on the state variant.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protvnit, _0578_POL_BASE.protjvnit, _0578_POL_BASE.protvcizochr });
            r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protostat1, _0578_POL_BASE.protjostat1 });
            r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protovzh, _0578_POL_BASE.protjovzh, _0578_POL_BASE.protpolizeos });
            r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protdatumrozhrvozil, _0578_POL_BASE.protzapovedvozil, _0578_POL_BASE.protpouzdoplnvozil, _0578_POL_BASE.protpouzsychrzar, _0578_POL_BASE.protprestpoujantiz, _0578_POL_BASE.protprestrejstr, _0578_POL_BASE.protpouznastavvozil });
            r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protjpolizeos });
            // In the variant without a suffix, the cizi vehicle group is written here on page 1;
            // in the suffixed variant, UpdateCheckPG2 writes it on page 2 instead. protvozmegren
            // is written only in the suffixed variant.
            if (state == string.Empty) { r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protbzbezpodezream, _0578_POL_BASE.psrkilsp, _0578_POL_BASE.protkolpsrdokol }); r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protdatumrozhrvozilcizi, _0578_POL_BASE.protzapovedvozilcizi, _0578_POL_BASE.protpouzdoplnvozilcizi, _0578_POL_BASE.protpouzsychrzarcizi, _0578_POL_BASE.protprestpoujantizcizi, _0578_POL_BASE.protprestrejstrcizi, _0578_POL_BASE.protpouznastavvozilcizi, _0578_POL_BASE.strmozrozcizi, _0578_POL_BASE.psrkilcizi, _0578_POL_BASE.protkolpsrdokolcizi, _0578_POL_BASE.protnaprave, _0578_POL_BASE.protlevovk2, _0578_POL_BASE.protlevvk11, _0578_POL_BASE.protlevvk5, _0578_POL_BASE.protlevvkcizvk, _0578_POL_BASE.protkarvzkarpap }); }
            else r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protvozmegren });
            // This longer group exists only in the suffixed variant.
            if (state != string.Empty) r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.strbezprav, _0578_POL_BASE.strbezpravcod, _0578_POL_BASE.prostplnodesl, _0578_POL_BASE.protodpudodpvyuz, _0578_POL_BASE.protostatppr, _0578_POL_BASE.protjostatppr, _0578_POL_BASE.protprestrejst, _0578_POL_BASE.protprestrpouz, _0578_POL_BASE.protbezpodezren, _0578_POL_BASE.psrkil, _0578_POL_BASE.protkolpsrdok, _0578_POL_BASE.protporucmesto, _0578_POL_BASE.doklporus3, _0578_POL_BASE.psroljr, _0578_POL_BASE.protosmatrjmot });
        }

        /// <summary>
        /// Writes page-2 checkboxes and texts from kridic after the page-2 block has been added.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protmplozineos, _0578_POL_BASE.protmnepraveod, _0578_POL_BASE.protmnesplhresp, _0578_POL_BASE.protmplsplv });
            // Loads an error text for kridic; only a value that is not blank after Trim changes
            // the output below.
            string erronlyunkact = bbUNKact.LoadErr(kridic);
            // With errors, the text is prostnadpceteneurkact + zmezera + errors + dashtext + the
            // user's stored text, so for an error text E1 and no user text the item ends with E1
            // followed by dashtext. Without errors, only a non-empty stored text is written.
            if (erronlyunkact.Trim() != string.Empty) SetValue(_0578_POL_BASE.protupresnpopptext, _0578_POL_BASE.str, global::valX.prostnadpceteneurkact + _0578_POL_BASE.zmezera + erronlyunkact + _0578_POL_BASE.dashtext + kridic.Params.GetString(_0578_POL_BASE.protupresnpopptext));
            else if (kridic.Params.GetString(_0578_POL_BASE.protupresnpopptext) != string.Empty) SetValue(_0578_POL_BASE.protupresnpopptext, _0578_POL_BASE.str, kridic.Params.GetString(_0578_POL_BASE.protupresnpopptext));
            // Both texts are written only when kridic.Params holds a value for them.
            if (kridic.Params.GetString(_0578_POL_BASE.protzakcinnsl) != string.Empty) SetValue(_0578_POL_BASE.protzakcinnsl, _0578_POL_BASE.str, kridic.Params.GetString(_0578_POL_BASE.protzakcinnsl));
            if (kridic.Params.GetString(_0578_POL_BASE.protjinyobl) != string.Empty) SetValue(_0578_POL_BASE.protjinyobl, _0578_POL_BASE.str, kridic.Params.GetString(_0578_POL_BASE.protjinyobl));
            // Without a suffix, only protjineosust is written; otherwise the cizi vehicle group
            // moved from page 1 is written here.
            if (state == string.Empty) r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protjineosust });

            else r9XX.SetValue(this, kridic, new string[] { _0578_POL_BASE.protdatumrozhrvozilcizi, _0578_POL_BASE.protzapovedvozilcizi, _0578_POL_BASE.protpouzdoplnvozilcizi, _0578_POL_BASE.protpouzsychrzarcizi, _0578_POL_BASE.protprestpoujantizcizi, _0578_POL_BASE.protprestrejstrcizi, _0578_POL_BASE.protpouznastavvozilcizi, _0578_POL_BASE.strmozrozcizi, _0578_POL_BASE.psrkilcizi, _0578_POL_BASE.protkolpsrdokolcizi, _0578_POL_BASE.protnaprave, _0578_POL_BASE.protlevovk2, _0578_POL_BASE.protlevvk11, _0578_POL_BASE.protlevvk5, _0578_POL_BASE.protlevvkcizvk, _0578_POL_BASE.protkarvzkarpap });
        }

        /// <summary>
        /// Handles every click with a chain of separate if statements rather than else-if, so every
        /// matching condition runs. For example, an item whose LockID is strdatarozhod runs XDate
        /// even when its Name also matched an earlier branch. Afterwards the document is
        /// re-rendered unless first was set.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Firm fields raise the frmagefir report event with no parameter; the following lines
            // raise a similar event for each record group.
            if (item.Name == _0578_POL_BASE.strfirnazevsk || item.Name == _0578_POL_BASE.strfirulice) DoReportEvent(_0578_POL_BASE.frmagefir, null);
            if (item.Name == _0578_POL_BASE.strjmeno || item.Name == _0578_POL_BASE.strci || item.Name == _0578_POL_BASE.straZJK || item.Name == _0578_POL_BASE.strulice || item.Name == _0578_POL_BASE.strnar) DoReportEvent(_0578_POL_BASE.frmagerid, null);
            // Co-driver fields also set upcodriver, so the next UpdateReport refreshes the
            // co-driver even when its ID has not changed; the car and trailer lines follow the
            // same pattern.
            if (item.Name == _0578_POL_BASE.strcodrivjm || item.Name == _0578_POL_BASE.strcicod || item.Name == _0578_POL_BASE.straZJKcod || item.Name == _0578_POL_BASE.strulicecod || item.Name == _0578_POL_BASE.strnarcod) { DoReportEvent(_0578_POL_BASE.frmagecod, null); upcodriver = true; }
            if (item.Name == _0578_POL_BASE.strespza || item.Name == _0578_POL_BASE.strStatZ || item.Name == _0578_POL_BASE.strrokvyr || item.Name == _0578_POL_BASE.varidmoto || item.Name == _0578_POL_BASE.strtachoz || item.Name == _0578_POL_BASE.strznaktyp) { DoReportEvent(_0578_POL_BASE.frmagecar, null); upcar = true; }
            if (item.Name == _0578_POL_BASE.strespr || item.Name == _0578_POL_BASE.strstatprives || item.Name == _0578_POL_BASE.varidmotpri) { DoReportEvent(_0578_POL_BASE.frmageprives, null); uptrailer = true; }
            // Control place and reference number only raise their events; no dirty flag is set for
            // kon.
            if (item.Name == _0578_POL_BASE.strmistokontroly) DoReportEvent(_0578_POL_BASE.frmagekont, null);
            if (item.Name == _0578_POL_BASE.strCJ) DoReportEvent(_0578_POL_BASE.frmagecj, null);

            // Sets the stored strdatarozhod to the current local time; UpdateKon then shows it and
            // marks chdatarozh as true.
            if (item.Name == _0578_POL_BASE.datekatdokl) kon.Params.SetDateTime(_0578_POL_BASE.strdatarozhod, DateTime.Now);
            // Matched by LockID rather than Name, so any item locked to strdatarozhod edits the
            // date with datumfmt.
            if (item.LockID == _0578_POL_BASE.strdatarozhod) r9XX.XDate(kon, item.LockID, _0578_POL_BASE.datumfmt);
            // Clears the stored date, which makes UpdateKon fall back to kon.CAS.
            if (item.Name == _0578_POL_BASE.chdatarozh) r9XX.XDateClear(kon, _0578_POL_BASE.strdatarozhod);

            // Text stored in aUser goes through XTextDB with upuser, so UpdateReport pushes the
            // user; texts stored in kon use XText without a flag.
            if (item.Name == _0578_POL_BASE.CPachatel) rXXX.XTextDB(appinfo, aUser, item.Name, ref upuser);
            if (item.Name == _0578_POL_BASE.strukonceni) rXXX.XText(kon, item.Name);
            if (item.Name == _0578_POL_BASE.strpachatelkont) rXXX.XText(kon, item.Name);
            if (item.Name == _0578_POL_BASE.strzahajeni) rXXX.XText(kon, item.Name);
            if (item.Name == _0578_POL_BASE.strjmenoZmoc) rXXX.XText(kon, item.Name);
            if (item.Name == _0578_POL_BASE.strprijmZmoc) rXXX.XText(kon, item.Name);
            if (item.Name == _0578_POL_BASE.strodpostCodriv) rXXX.XText(kon, item.Name);
            // The item name differs from the stored key: the text is written to car under
            // strosdltov and upcar is passed along.
            if (item.Name == _0578_POL_BASE.strospravodltov) rXXX.XTextDB(appinfo, car, _0578_POL_BASE.strosdltov, ref upcar);
            if (item.Name == _0578_POL_BASE.strfmzak) rXXX.XText(kon, item.Name);
            if (item.Name == _0578_POL_BASE.strfmzam) rXXX.XText(kon, item.Name);
            if (item.Name == _0578_POL_BASE.strfmzamve) rXXX.XText(kon, item.Name);
            if (item.Name == _0578_POL_BASE.strfmzapo) rXXX.XText(kon, item.Name);

            // The two transport-kind items set FIR_ZBOZI and FIR_OSOBY as opposites, which decides
            // the state suffix on the next render.
            if (item.Name == _0578_POL_BASE.strtypprepravyz) { kon.FIR_ZBOZI_BOOL = true; kon.FIR_OSOBY_BOOL = false; }
            // Choosing persons clears goods, so the next render uses the statestr variant.
            if (item.Name == _0578_POL_BASE.strtypprepravyvys) { kon.FIR_OSOBY_BOOL = true; kon.FIR_ZBOZI_BOOL = false; }

            if (item.Name == _0578_POL_BASE.strtypprepravys)
            {
                // After the combo, only the exact DopVnitrostatni text selects domestic; any other
                // stored value, empty included, sets international only.
                r9XX.XCombo(kon, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni});
                if (kon.Params.GetString(_0578_POL_BASE.strtypprepravys) == REPLNG.DopVnitrostatni) { kon.FIR_VNITROSTATNI_BOOL = true; kon.FIR_MEZINARODNI_BOOL = false; } else {  kon.FIR_MEZINARODNI_BOOL = true; kon.FIR_VNITROSTATNI_BOOL = false; }
            }
            if (item.Name == _0578_POL_BASE.strtypprepravyo)
            {
                // Same rule for ownership: only DopVlastni sets own; anything else sets foreign.
                r9XX.XCombo(kon, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi});
                if (kon.Params.GetString(_0578_POL_BASE.strtypprepravyo) == REPLNG.DopVlastni) { kon.FIR_VLASTNI_BOOL = true; kon.FIR_CIZI_BOOL = false; } else { kon.FIR_VLASTNI_BOOL = false; kon.FIR_CIZI_BOOL = true; }
            }
            // Combos with fixed option lists stored in kon.Params, with no flag changes.
            if (item.Name == _0578_POL_BASE.strtypkontroly) r9XX.XCombo(kon, item.Name, new string[] { _0578_POL_BASE.silni, _0578_POL_BASE.lehci, _0578_POL_BASE.motor, _0578_POL_BASE.necinna });
            if (item.Name == _0578_POL_BASE.strspc) r9XX.XCombo(kon, item.Name, new string[] { _0578_POL_BASE.harmo, _0578_POL_BASE.iharm });
            // Checkbox items store their answer in kridic under the item's own name, which the
            // UpdateCheck methods read back.
            if (item.Name == _0578_POL_BASE.protvnit) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protjvnit) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protvcizochr) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protvozmegren) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protjvcizochr) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protostat1) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protjostat1) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protovzh) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protjovzh) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protpolizeos) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protbzbezpodezream) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.psrkilsp) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protkolpsrdokol) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protjpolizeos) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protdatumrozhrvozil) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protzapovedvozil) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protpouzdoplnvozil) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protpouzsychrzar) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protprestpoujantiz) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protprestrejstr) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protpouznastavvozil) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protdatumrozhrvozilcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protzapovedvozilcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protpouzdoplnvozilcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protpouzsychrzarcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protprestpoujantizcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protprestrejstrcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protpouznastavvozilcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.strmozrozcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.psrkilcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protkolpsrdokolcizi) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protnaprave) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protlevovk2) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protlevvk11) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protlevvk5) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protlevvkcizvk) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protkarvzkarpap) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protmnesplhresp) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protmplsplv) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.kapkot) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.kapkoncb) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.kaknihy) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.kapkotkord) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.kapqrcode) rXXX.XCheck(kridic, item.Name);
            // These four checkbox items go through r9XX.XCheckErr instead of rXXX.XCheck.
            if (item.Name == _0578_POL_BASE.kaporgan) r9XX.XCheckErr(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protkanigha) r9XX.XCheckErr(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.cproth) r9XX.XCheckErr(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.prospocbdodvydej) r9XX.XCheckErr(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protznamen) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.pdf) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protzadnej) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protnebylpri) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protuziv) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protdoklontrolarid) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.strbezprav) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.strbezpravcod) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.prostplnodesl) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protodpudodpvyuz) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protostatppr) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protdoklkil) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protjostatppr) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protprestrejst) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protprestrpouz) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protbezpodezren) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.psrkil) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protkolpsrdok) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protporucmesto) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.doklporus3) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.psroljr) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protosmatrjmot) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protmplozineos) rXXX.XCheck(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protmnepraveod) rXXX.XCheck(kridic, item.Name);
            // Free-text answers on page 2 are stored in kridic under the item name; UpdateCheckPG2
            // reads them back.
            if (item.Name == _0578_POL_BASE.protupresnpopptext) rXXX.XText(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protzakcinnsl) rXXX.XText(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protjinyobl) rXXX.XText(kridic, item.Name);
            if (item.Name == _0578_POL_BASE.protjineosust) rXXX.XCheck(kridic, item.Name);
            // The confirmation text is stored in kon, not kridic; UpdateReport writes it back
            // under protpotvrz.
            if (item.Name == _0578_POL_BASE.protpotvrz) rXXX.XText(kon, item.Name);
            // The item name differs from the key: the text is stored in aUser under Pachatel.
            if (item.Name == _0578_POL_BASE.strjmenoPatel) rXXX.XTextDB(appinfo, aUser, _0578_POL_BASE.Pachatel, ref upuser);
            // Delete items remove the Pachatel and strjmenoPoverence keys from aUser, passing
            // upuser by reference.
            if (item.Name == _0578_POL_BASE.delPachatel) r9XX.ItemDeleteDB(appinfo, aUser, _0578_POL_BASE.Pachatel, ref upuser);
            if (item.Name == _0578_POL_BASE.strjmenoPoverence) rXXX.XTextDB(appinfo, aUser, item.Name, ref upuser);
            if (item.Name == _0578_POL_BASE.delPoverence) r9XX.ItemDeleteDB(appinfo, aUser, _0578_POL_BASE.strjmenoPoverence, ref upuser);

            //print preview
            if (item.Name == _0578_POL_BASE.protnahled) { using (frmbbReportPreview frmPreview = new frmbbReportPreview(new r934UNKAct(appinfo, kon, kridic, datadrv), bbStorage.TemporaryCSVFile)) { frmPreview.ShowDialog(); } }

            //help
            if (item.Name == _0578_POL_BASE.aSetting) rXXX.XSet(new string[] { _0578_POL_BASE.setup }, ref first);
            // Help items pass first by reference to XHelp; the value it leaves there decides
            // whether the re-render below is skipped.
            if (item.Name == _0578_POL_BASE.plus) rXXX.XHelp(_0578_POL_BASE.helpStanice, ref first);
            if (item.Name == _0578_POL_BASE.minus) rXXX.XHelp(_0578_POL_BASE.helpPracoviste, ref first);
            if (item.Name == _0578_POL_BASE.shelf1) rXXX.XHelp(_0578_POL_BASE.helpMzda, ref first);
            if (item.Name == _0578_POL_BASE.shelf2) rXXX.XHelp(_0578_POL_BASE.helpRozpocet, ref first);
            // Matched by LockID, so any item locked to helpkey opens help for that key.
            if (item.LockID == _0578_POL_BASE.helpkey) rXXX.XHelp(item.LockID, ref first);

            // Re-renders after every click unless a handler left first set to true; in that case
            // the render is skipped once and the flag is reset.
            if (!first) UpdateReport(); else first = false;

        } //ActiveItemClicked
    } //class r972POL
} //namespace lornerex.Welmerio.Reports
