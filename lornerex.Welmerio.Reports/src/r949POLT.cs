/*
 * Builds an editable HTML inspection protocol from a control record, its per-driver record, the
 * linked vehicle and trailer, the current user and driver data. MakeReport copies the parameters
 * into fields, loads the user, vehicle and trailer through one database commander, seeds default
 * texts once per driver record, then calls UpdateReport. UpdateReport clears the page and re-emits
 * every block and value in a fixed order, so block order is page layout. ActiveItemClicked maps a
 * clicked template item to a handler that toggles a check, edits text, flips paired flags or
 * raises a report event, then redraws through UpdateReport unless a help handler set _edithelp.
 * Dirty flags and cached vehicle and trailer ids carry state from one redraw to the next.
 */
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System.Windows.Forms;
namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// F.01 - Protokol kontroly
    /// </summary>
    public class r949POLT : milaBexReport
    {
        /// <summary>
        /// Parameter object from the last MakeReport call; it is assigned there and not read again
        /// in this class.
        /// </summary>
        private milaBexReportParams params949POLT;
        /// <summary>
        /// Supplies the Database used for loading in MakeReport and the application context passed
        /// to the helper update and edit calls.
        /// </summary>
        private bbDBAppInfo appInfo;
        /// <summary>
        /// Control record: the header, place texts and the paired transport flags read by
        /// GenOdkazyPredpisy are read from it and written back to it.
        /// </summary>
        private bbKONTROLA kontrola;
        /// <summary>
        /// Per-driver record whose Params hold most check and text items, plus the seeding marker
        /// and the vehicle and trailer ids compared in UpdateReport.
        /// </summary>
        private bbKONTROLARIDICI kontrolaRidici;
        /// <summary>
        /// Null until MakeReport loads it; UpdateReport reloads it only when it is non-null or the
        /// selected id differs.
        /// </summary>
        private bbKONTROLAVOZIDLA? kontrolaVozidla = null;
        /// <summary>
        /// Trailer counterpart of kontrolaVozidla, loaded and reloaded the same way through the
        /// trailer helpers.
        /// </summary>
        private bbKONTROLAVOZIDLA? kontrolaPrives = null;
        /// <summary>
        /// User whose Params decide the inspector or worker wording and suffix of the signature
        /// block, and who owns the texts seeded in MakeReport.
        /// </summary>
        private bbKONTROLAUZIVATEL current_user;
        /// <summary>
        /// Loaded in MakeReport for the control's ID_KONTROLA and ID_UZIVATEL.
        /// </summary>
        private bbKONTROLAUZIVATEL[] current_users;
        /// <summary>
        /// Default instance, replaced by reportsparam.DataDriver in MakeReport; used for norm
        /// preparation and for the nested preview report.
        /// </summary>
        private bbDataIVRidic data_ridic = new bbDataIVRidic();
        /// <summary>
        /// Ids of the vehicle and trailer last loaded, passed by ref to the load and update
        /// helpers; UpdateReport compares them with ID_KVOZIDLO and ID_KPRIVES, so for example old
        /// 0 and new 15 triggers UpdateCar.
        /// </summary>
        private long idvozidlo_old = 0, idpryves_old = 0;
        /// <summary>
        /// Norm results refilled by ref in PrepareNorms on every redraw; its Count picks the combo
        /// box wording in UpdateReport.
        /// </summary>
        private AetrResults _norms = new AetrResults();
        /// <summary>
        /// Selected norm, also set by ref in PrepareNorms; null sends UpdateReport to the
        /// count-based branches.
        /// </summary>
        private AetrResult? _curnorm = null;
        /// <summary>
        /// Dirty flags, set by click handlers directly or by ref and read in UpdateReport to
        /// trigger a reload or write-back.
        /// </summary>
        private bool _changedvozidlo;
        private bool _changedpryves;
        private bool _changeduser;
        /// <summary>
        /// Set by ref in the help handlers; when true the click skips the redraw once and the flag
        /// is reset to false.
        /// </summary>
        private bool _edithelp;
        /// <summary>
        /// Empty until the first redraw; GenOdkazyPredpisy may set it, otherwise it defaults to the
        /// CZ format. The value persists across redraws and is appended to the driver and vehicle
        /// block names and picks their item lists.
        /// </summary>
        private string format_protokol = string.Empty;

        #region other functions
        /// <summary>
        /// report
        /// </summary>
        public r949POLT() { }
        /// <summary>
        /// report
        /// </summary>
        public r949POLT(bbLng lng) { InitializeComponent(); }
        /// <summary>
        /// Loads the template from resources and localizes it; called by the language constructor
        /// and again in every MakeReport, so each generation starts from a fresh template. The
        /// parameterless constructor leaves the template to MakeReport.
        /// </summary>
        private void InitializeComponent()
        {
            Template = bbReportItemDocument.LoadFromResource(RP01RES.TEMPLATE());
            Template.Localize(GetType(), null);
        }
        #endregion

        #region overrides
        /// <summary>
        /// id
        /// </summary>
        public override string ReportID { get { return REPLST.r949POLT(); } }
        /// <summary>
        /// F.01 - Protokol kontroly
        /// </summary>
        public override string ReportName { get { return (string)REPLNG.str926protokolovysledcichkontroly; } }
        /// <summary>
        /// F.01 - Protokol kontroly
        /// </summary>
        public override string ReportDescription { get { return REPLST.r949POLT_DESCRIPTION(); } }
        /// <summary>
        /// grouping
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
        /// <summary>
        /// filtering
        /// </summary>
        public override string[] WorkGroups { get { return new string[] { REPLST.CD_GROUP_KONTROLA() }; } }
        /// <summary>
        /// report image
        /// </summary>
        public override System.Drawing.Image ReportIcon { get { return Properties.Resources.r949Hiq; } }
        /// <summary>
        /// report
        /// </summary>
        protected override bool LanguageEnabledCode(string language) { return language == REPLST.CODE_CZ(); }
        /// <summary>
        /// required driver data
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            // Lists the four parameter kinds MakeReport reads: Info, Kontrola, KontrolaRidici and
            // DataDriver.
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
        /// <summary>
        /// generate report
        /// </summary>
        public override void MakeReport(milaBexReportParams reportsparam)
        {
            // Fields are filled before InitializeComponent and the loads, which read appInfo,
            // kontrola and kontrolaRidici.
            params949POLT = reportsparam;
            appInfo = reportsparam.Info;
            kontrola = reportsparam.Kontrola;
            kontrolaRidici = reportsparam.KontrolaRidici;
            data_ridic = reportsparam.DataDriver;
            // Reload the template here so values from an earlier run do not carry over into this
            // one.
            InitializeComponent();
            // One commander serves all four loads and is disposed when the using block ends.
            using (var c = appInfo.Database.CreateCommander())
            {
                current_user = r9XX.LoadUser(c, kontrola);
                current_users = bbKONTROLAUZIVATEL.Load(c, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
                // The cached id goes by ref, and UpdateReport later compares it with ID_KVOZIDLO
                // to decide whether to reload.
                kontrolaVozidla = r9XX.LoadCar(c, kontrolaRidici, ref idvozidlo_old);
                kontrolaPrives = r9XX.LoadTrailer(c, kontrolaRidici, ref idpryves_old);
            }
            // The key ReportID plus CONTINUE in the driver record's Params is a once-only marker:
            // an empty value means defaults were not yet seeded for this driver record.
            if (kontrolaRidici.Params.GetString(ReportID + REPLSTIDNTSTR.CONTINUE()) == string.Empty)
            {
                // Seeds user-held text items; this overload also takes _changeduser by ref, so the
                // seeding can mark the user for write-back on the next redraw.
                r9XX.FirstInitText(appInfo, kontrola, current_user, new string[]
                {
                    RP01NMS.POLTKDKLNTDBTXT_STR(),
                    RP01NMS.CTYPE(),
                    RP01NMS.POST(),
                    RP01NMS.BOPERAT2(),
                    RP01NMS.BOPERAT(),
                }, ref _changeduser);

                // Seeds the control-held place, role and info texts, the same items GenHeadInsp
                // later shows.
                r9XX.FirstInitText(appInfo, kontrola, new string[]
                {
                    RP01NMS.MREGION2(),
                    RP01NMS.BPLACE2(),
                    RP01NMS.TPLACE2(),
                    RP01NMS.CUSTOMINSPECTIONROLE(),
                    RP01NMS.WINFOONINFO(),
                });

                // Setting the marker to TRUE makes later MakeReport calls for the same driver
                // record skip both seeding calls.
                kontrolaRidici.Params.SetString(ReportID + REPLSTIDNTSTR.CONTINUE(), REPLSTIDNTSTR.TRUE()); //init db items for protocol so that they will not be re-run
            }
            UpdateReport();
        }
        /// <summary>
        /// update report
        /// </summary>
        public void UpdateReport()
        {
            // The whole document is rebuilt on each call, and blocks are appended in code order,
            // so moving an AddBlock moves the section on the page.
            Pages.ClearDocument();
            // Pending user edits are handled before the signature section reads current_user.
            if (_changeduser)
            {
                r9XX.UpdateUser(appInfo, ref current_user, ref _changeduser);
            }
            // A different vehicle id in the driver record means the selection changed since the
            // last load.
            if (idvozidlo_old != kontrolaRidici.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref kontrolaVozidla, ref idvozidlo_old, ref _changedvozidlo);
            }
            // Vehicle items edited through clicks set _changedvozidlo, which triggers this update
            // only when a vehicle is loaded.
            if (_changedvozidlo && kontrolaVozidla != null)
            {
                r9XX.UpdateCar(appInfo, kontrolaRidici, ref kontrolaVozidla, ref idvozidlo_old, ref _changedvozidlo);
            }
            // Trailer counterpart of the two vehicle checks above, driven by ID_KPRIVES and
            // _changedpryves.
            if (idpryves_old != kontrolaRidici.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref kontrolaPrives, ref idpryves_old, ref _changedpryves);
            }
            if (_changedpryves && kontrolaPrives != null)
            {
                r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref kontrolaPrives, ref idpryves_old, ref _changedpryves);
            }

            // html generate for output
            AddBlock(RP01HTML.C_SS());
            // Header block; the page starts with the style block from the line above.
            AddBlock(RP01HTML.DIVHEAD());

            // Must run before the default on the next line, since it can set format_protokol to
            // the goods or CZ format.
            GenOdkazyPredpisy();
            if (format_protokol == string.Empty) { format_protokol = RP01NRM.CZ(); }
            // These setters fill company, driver, vehicle and header values from the loaded
            // records before the section blocks are added.
            KontrolaReportValues.SetCompany(this, kontrola);
            KontrolaReportValues.SetDriver(this, kontrolaRidici, true);
            KontrolaReportValues.SetVehicles(this, kontrolaVozidla, kontrolaPrives, true);
            KontrolaReportValues.SetHeader(this, kontrola, kontrolaRidici, kontrolaVozidla, current_user);
            GenHeadInsp();
            KontrolaReportValues.SetDriverValues(this, kontrolaRidici);

            // Block name is the driver block id with the format suffix, so each format picks its
            // own template variant.
            AddBlock(RP01HTML.RIDIC() + format_protokol); //ridic
            // Item list depends on the same format_protokol used in the block name above.
            FIRFormatContentRidic();

            AddBlock(RP01HTML.VOZIDLO() + format_protokol); //vozidlo
            FIRFormatContentVozidlo();

            // Tachograph section; its block name has no format suffix.
            AddBlock(RP01HTML.KONTROLA_TACHO()); //kontrola tacho
            FIRControlTacho();

            AddBlock(RP01HTML.PORUSENI()); //chyby v kontrolach
            // PrepareNorms refreshes _curnorm and _norms by ref, so it must run before they are
            // read below.
            rXXX.PrepareNorms(this, data_ridic, kontrolaRidici, ref _curnorm, ref _norms);

            AetrMessages ms = new AetrMessages();
            // The combo check is on when any norm exists; the single-norm branch below turns it
            // off again.
            if (_norms.Count > 0) { SetValue(RPS01.CCBOXERRS(), REP03NMS.FHPRORATOR(), true); } else { SetValue(RPS01.CCBOXERRS(), REP03NMS.FHPRORATOR(), false); }
            // With a selected norm, its description is shown and its messages are passed with the
            // driver record's CAS_OD and CAS_DO range.
            if (_curnorm != null)
            {
                SetValue(RPS01.CCBOXERRS(), REP03NMS.SSIDEL(), _curnorm.Norma.Description);
                rXXX.GetMessOnce(_curnorm.Messages, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);
            }
            else if (_norms.Count == 1)
            {
                // No selected norm and exactly one result: check off and that norm's description
                // shown.
                SetValue(RPS01.CCBOXERRS(), REP03NMS.FHPRORATOR(), false);
                SetValue(RPS01.CCBOXERRS(), REP03NMS.SSIDEL(), _norms[0].Norma.Description);
            }
            else
            {
                // No selected norm and zero or several results: a combined description, for
                // example three norms give check on and the GetNormsDescription text.
                SetValue(RPS01.CCBOXERRS(), REP03NMS.SSIDEL(), rXXX.GetNormsDescription(_norms));
            }
            // Error check items tied to the current norm and the norm list.
            KontrolaReportValues.SetAetrErrors(this, _curnorm, _norms, kontrolaRidici, new string[]
            {
                RP01NMS.COKCOC(),
                RP01NMS.ODATD(),
                RP01NMS.ODATD_K(),
                RP01NMS.ODATD_D(),
                RP01NMS.ODATD_MK(),
            });

            FIRErrorsDescription();
            // A pending result under DCCRRSESULT_ is put in front of the stored TMCTMSLS text with
            // a TABST2 separator and then cleared, so it is merged once; pending "A" and stored
            // "B" give "A", separator, "B".
            if (kontrolaRidici.Params.GetString(RPS01.DCCRRSESULT_()) != string.Empty)
            {
                kontrolaRidici.Params.SetString(RPS01.TMCTMSLS(), kontrolaRidici.Params.GetString(RPS01.DCCRRSESULT_()) + REPLSTIDNTSTR.TABST2() + kontrolaRidici.Params.GetString(RPS01.TMCTMSLS())); kontrolaRidici.Params.SetString(RPS01.DCCRRSESULT_(), string.Empty);
            }
            // LoadErr text that is not blank, after trimming, is shown with a fixed prefix ahead
            // of the stored text; this only sets the shown value and does not change Params.
            string txt = bbUNKact.LoadErr(kontrolaRidici);
            if (txt.Trim() != string.Empty)
            {
                SetValue(RPS01.TMCTMSLS(), REP03NMS.SSIDEL(), RPT01NMS.T_ERR_SESULT2() + REPLSTIDNTSTR.NEBYLODETEKOVANO_UNK() + txt + REPLSTIDNTSTR.TABST2() + kontrolaRidici.Params.GetString(RPS01.TMCTMSLS()));
            }
            else { r9XX.SetValue(this, kontrolaRidici, RPS01.TMCTMSLS()); }
            // Without LoadErr text the stored TMCTMSLS value is shown as is; LVHESSLE is always
            // shown from the driver record.
            r9XX.SetValue(this, kontrolaRidici, RPS01.LVHESSLE());

            r9XX.SetValue(this, kontrolaRidici, new string[]
            {
                RP01NMS.SVVMKW(),
                RP01NMS.KLDNRS(),
                RP01NMS.KTRSSTPLNLMS(),
                RP01NMS.EECI(),
                RP01NMS.ALRCERADDRR(),
            });

            // Only the exact TRUE value gives the inspector label; any other value, including
            // empty, gives the worker label.
            if (current_user.Params.GetString(RP01NMS.INZICS()) == REPLSTIDNTSTR.TRUE())
                SetValue(RP01NMS.INZICS(), REP03NMS.SSIDEL(), RP01NMS.INSPEKTOR());
            else
                SetValue(RP01NMS.INZICS(), REP03NMS.SSIDEL(), RP01NMS.PRACOVNIK());
            // The signature block name takes the raw INZICS param as suffix, so the template
            // variant follows that stored value.
            AddBlock(RP01HTML.PODPIS() + current_user.Params.GetString(RP01NMS.INZICS())); //podpis (inspektor/pracovnik)
            r9XX.UserSet(this, current_user);
            r9XX.UserPersNumberSet(this, current_user);

            // Operator texts come from the user record, the same items seeded in MakeReport.
            r9XX.SetValue(this, current_user, new string[]
            {
                RP01NMS.BOPERAT(),
                RP01NMS.BOPERAT2(),
            });
        }
        #endregion

        #region functions
        /// <summary>
        /// The CZ format shows nine driver items; any other format shows only the first four.
        /// </summary>
        private void FIRFormatContentRidic()
        {
            if (format_protokol == RP01NRM.CZ())
            {
                r9XX.SetValue(this, kontrolaRidici, new string[]
                {
                    RPS01.SSTSSEES(),
                    RPS01.POMUTPEKU(),
                    RPS01.MRRPPUCNKPSS(),
                    RPS01.REEOEOSILUDAS(),
                    RPS01.KOMKSAOION(),
                    RP01NMS.CTKPUEEIEDMRKDDI(),
                    RP01NMS.AFALEA(),
                    RP01NMS.CMAASUEEUHOAEO(),
                    RP01NMS.DMAISEWTRNTRUUNKO(),
                });
            }
            else
            {
                r9XX.SetValue(this, kontrolaRidici, new string[]
                {
                    RPS01.SSTSSEES(),
                    RPS01.POMUTPEKU(),
                    RPS01.MRRPPUCNKPSS(),
                    RPS01.REEOEOSILUDAS(),
                });
            }
        }
        /// <summary>
        /// The CZ format shows sixteen vehicle items; other formats show fourteen, adding KDERHC
        /// and leaving out CCNLCACVSRT, EKCKSVS and UONEIEIRIRCCNNORH.
        /// </summary>
        private void FIRFormatContentVozidlo()
        {
            if (format_protokol == RP01NRM.CZ())
            {
                r9XX.SetValue(this, kontrolaRidici, new string[]
                {
                    RPS01.ONYYZKPVIK(),
                    RPS01.RPP(),
                    RP01NMS.KOMMONMPANYPRSEZETNOR(),
                    RPS01.OGCMCPRCEOMZNYOCAA(),
                    RP01NMS.CCNLCACVSRT(),
                    RPS01.TCPRCMSNTOCNA(),
                    RPS01.LIIMIINCCSAPOINAMIIC(),
                    RP01NMS.RRTTHCRIIRNRCHI(),
                    RP01NMS.EKCKSVS(),
                    RP01NMS.UONEIEIRIRCCNNORH(),
                    RP01NMS.PCLETRTVNEEAEENVHWICT(),
                    RP01NMS.ANEWVMVVSIITHHAW(),
                    RP01NMS.RSB(),
                    RP01NMS.ECNDSCEB(),
                    RP01NMS.DMDOESNEARNRNSERS_YVIKMSGR(),
                    RP01NMS.OKKTH(),
                });
            }
            else
            {
                r9XX.SetValue(this, kontrolaRidici, new string[]
                {
                    RPS01.ONYYZKPVIK(),
                    RPS01.RPP(),
                    RP01NMS.KOMMONMPANYPRSEZETNOR(),
                    RPS01.OGCMCPRCEOMZNYOCAA(),
                    RPS01.TCPRCMSNTOCNA(),
                    RP01NMS.KDERHC(),
                    RPS01.LIIMIINCCSAPOINAMIIC(),
                    RP01NMS.RRTTHCRIIRNRCHI(),
                    RP01NMS.PCLETRTVNEEAEENVHWICT(),
                    RP01NMS.ANEWVMVVSIITHHAW(),
                    RP01NMS.RSB(),
                    RP01NMS.ECNDSCEB(),
                    RP01NMS.DMDOESNEARNRNSERS_YVIKMSGR(),
                    RP01NMS.OKKTH(),
                });
            }
        }
        /// <summary>
        /// Tachograph check items, all read from the driver record.
        /// </summary>
        private void FIRControlTacho()
        {
            r9XX.SetValue(this, kontrolaRidici, new string[]
            {
                RP01NMS.TEHHERAIN(),
                RPS01.UETDMHSSTM(),
                RP01NMS.IENODEIEDSECRSHOA(),
                RP01NMS.IIZET(),
                RP01NMS.CIEVACNU(),
                RP01NMS.TTAOFILDNC(),
                RP01NMS.T_UN_TCR(),
            });
        }
        /// <summary>
        /// Error-description items written in four SetValue calls; the values are set in the order
        /// listed.
        /// </summary>
        private void FIRErrorsDescription()
        {
            r9XX.SetValue(this, kontrolaRidici, new string[]
            {
                RP01NMS.WMEBWEVEBBD(),
                RP01NMS.REEORRMEOECORNEUJNCOSSRV(),
                RP01NMS.CWHDDO(),
                RP01NMS.AOREDA(),
                RP01NMS.CTREMDEDTO(),
            });
            r9XX.SetValue(this, kontrolaRidici, new string[]
            {
                RPS01.LHHSTS(),
            });
            r9XX.SetValue(this, kontrolaRidici, new string[]
            {
                RP01NMS.LDHHSSTSF(),
                RP01NMS.ORELVE(),
                RPS01.RLVCKK(),
            });
            r9XX.SetValue(this, kontrolaRidici, new string[]
            {
                RP01NMS.TSSADEDVIDCOOTSSE(),
                RP01NMS.WHMSSDTSEKNILERCEMSTEAU(),
                RP01NMS.HNECCDLMBMAEE(),
            });
        }
        /// <summary>
        /// Each flag is written as TRUE or empty; goods is checked before persons, so if both flags
        /// were true the persons branch sets CZ last. Clearing both leaves format_protokol at its
        /// last value.
        /// </summary>
        private void GenOdkazyPredpisy()
        {
            if (kontrola.FIR_ZBOZI_BOOL)
            {
                SetValue(RP01NMS.WET(), REP03NMS.SSIDEL(), REPLSTIDNTSTR.TRUE()); format_protokol = RP01NRM.ZBOZI();
            }
            else { SetValue(RP01NMS.WET(), REP03NMS.SSIDEL(), string.Empty); } //nakladka/vykladka

            if (kontrola.FIR_OSOBY_BOOL)
            {
                SetValue(RP01NMS.FMMGEE(), REP03NMS.SSIDEL(), REPLSTIDNTSTR.TRUE()); format_protokol = RP01NRM.CZ();
            }
            else { SetValue(RP01NMS.FMMGEE(), REP03NMS.SSIDEL(), string.Empty); } //nastup/vystup

            if (kontrola.FIR_VNITROSTATNI_BOOL) { SetValue(RP01NMS.INCNL(), REP03NMS.SSIDEL(), REPLSTIDNTSTR.TRUE()); } else { SetValue(RP01NMS.INCNL(), REP03NMS.SSIDEL(), string.Empty); } //vnitrostatni/intern. doprava
            if (kontrola.FIR_MEZINARODNI_BOOL) { SetValue(RP01NMS.CTNLCL(), REP03NMS.SSIDEL(), REPLSTIDNTSTR.TRUE()); } else { SetValue(RP01NMS.CTNLCL(), REP03NMS.SSIDEL(), string.Empty); } //mezinarodni/medznarodni doprava
            if (kontrola.FIR_VLASTNI_BOOL) { SetValue(RP01NMS.MFC(), REP03NMS.SSIDEL(), REPLSTIDNTSTR.TRUE()); } else { SetValue(RP01NMS.MFC(), REP03NMS.SSIDEL(), string.Empty); } //vlastni ucet/pro vlastne ucty
            if (kontrola.FIR_CIZI_BOOL) { SetValue(RP01NMS.MAC(), REP03NMS.SSIDEL(), REPLSTIDNTSTR.TRUE()); } else { SetValue(RP01NMS.MAC(), REP03NMS.SSIDEL(), string.Empty); } //cizi ucet/pro ciziu
        }
        /// <summary>
        /// Shows the control-held texts seeded in MakeReport's second FirstInitText call except
        /// WINFOONINFO.
        /// </summary>
        private void GenHeadInsp()
        {
            r9XX.SetValue(this, kontrola, new string[]
            {
                RP01NMS.MREGION2(),
                RP01NMS.BPLACE2(),
                RP01NMS.TPLACE2(),
                RP01NMS.CUSTOMINSPECTIONROLE(),
            });
        }
        #endregion

        #region events
        /// <summary>
        /// report
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Each test runs on its own, with no else, so several matching branches can all run
            // before the final redraw.
            if (item.Name == RP01NMS.GSDE()) { DoReportEvent(RPI01.FHRRALST(), null); }
            if (item.Name == RP01NMS.GPIP() || item.Name == RP01NMS.FITS() || item.Name == RP01NMS.FPIRC() || item.Name == RP01NMS.FMSCDE()) { DoReportEvent(RPI01.CTSSTSSCDAA(), null); }
            // Vehicle items raise the event and mark the vehicle dirty, so the next UpdateReport
            // reloads it.
            if (item.Name == RPS01.LLLMDSEITDCSRCEPRR_PDKOOIDIEW() || item.Name == RP01NMS.LPLE_NP_TNSSSGVDMRYA() || item.Name == RPS01.ALOLAYD() || item.Name == RP01NMS.MFRREUCMNCNE() || item.Name == RP01NMS.TDAEA() || item.Name == RP01NMS.FERCC() || item.Name == RP01NMS.TCIPEWKSAREH()) { DoReportEvent(RPI01.IISCSEOIVVIAIGNT(), null); _changedvozidlo = true; }
            // Trailer items do the same and mark the trailer dirty.
            if (item.Name == RP01NMS.AIOKPSEUEECNOKNHCU() || item.Name == RP01NMS.ECSTEUDRAWDTITNIWH() || item.Name == RP01NMS.NIOKPSEUEECNOKNHCU() || item.Name == RP01NMS.NCP_TLIUIDSIZESNPFKI_KPRERCCIRII() || item.Name == RP01NMS.ROAAEHRHNCOMOTTSTTHHNZ_CMT() || item.Name == RP01NMS.NRTHE_SKEI_UAAOALIMZKDD()) { DoReportEvent(RPI01.UEURECOITCHVC(), null); _changedpryves = true; }
            if (item.Name == RPS01.SMCSML()) { DoReportEvent(RPI01.VVACSOSVDCDVEMNOP(), null); }
            if (item.Name == RPS01.EMKNOOTD()) { DoReportEvent(RPI01.TPOAPKCACEEIIINRNAE(), null); }
            // This item is matched on LockID rather than Name.
            if (item.LockID == RP01NMS.ODATE()) { r9XX.XDate(kontrola, item.LockID, RPST01.DATE_FORMAT()); }
            if (item.Name == RPS01.SOMOMN()) { r9XX.XDateClear(kontrola, RP01NMS.ODATE()); }
            if (item.Name == RP01NMS.CTYPE()) { rXXX.XTextDB(appInfo, current_user, item.Name, ref _changeduser); }
            if (item.Name == RP01NMS.AEEMKOE_LU()) { rXXX.XTextDB(appInfo, kontrolaVozidla, item.Name, ref _changedvozidlo); }
            if (item.Name == RP01NMS.CMCFT()) { rXXX.XTextDB(appInfo, kontrolaVozidla, item.Name, ref _changedvozidlo); }
            if (item.Name == RP01NMS.WINFOONINFO()) { rXXX.XText(kontrola, item.Name); }
            if (item.Name == RP01NMS.BDMPL()) { rXXX.XTextDB(appInfo, kontrolaVozidla, item.Name, ref _changedvozidlo); }
            if (item.Name == RP01NMS.MREGION2()) { rXXX.XText(kontrola, item.Name); }
            if (item.Name == RP01NMS.BPLACE2()) { rXXX.XText(kontrola, item.Name); }
            if (item.Name == RP01NMS.TPLACE2()) { rXXX.XText(kontrola, item.Name); }
            if (item.Name == RP01NMS.CUSTOMINSPECTIONROLE()) { rXXX.XText(kontrola, item.Name); }
            // Each pair stays exclusive: clicking an off flag turns it on and its partner off, for
            // example goods off and persons on gives goods on and persons off; clicking an on flag
            // just turns it off, so both can be off.
            if (item.Name == RP01NMS.WET()) { if (kontrola.FIR_ZBOZI_BOOL) { kontrola.FIR_ZBOZI_BOOL = false; } else { kontrola.FIR_ZBOZI_BOOL = true; kontrola.FIR_OSOBY_BOOL = false; } }
            if (item.Name == RP01NMS.FMMGEE()) { if (kontrola.FIR_OSOBY_BOOL) { kontrola.FIR_OSOBY_BOOL = false; } else { kontrola.FIR_OSOBY_BOOL = true; kontrola.FIR_ZBOZI_BOOL = false; } }
            if (item.Name == RP01NMS.INCNL()) { if (kontrola.FIR_VNITROSTATNI_BOOL) { kontrola.FIR_VNITROSTATNI_BOOL = false; } else { kontrola.FIR_VNITROSTATNI_BOOL = true; kontrola.FIR_MEZINARODNI_BOOL = false; } }
            if (item.Name == RP01NMS.CTNLCL()) { if (kontrola.FIR_MEZINARODNI_BOOL) { kontrola.FIR_MEZINARODNI_BOOL = false; } else { kontrola.FIR_MEZINARODNI_BOOL = true; kontrola.FIR_VNITROSTATNI_BOOL = false; } }
            if (item.Name == RP01NMS.MFC()) { if (kontrola.FIR_VLASTNI_BOOL) { kontrola.FIR_VLASTNI_BOOL = false; } else { kontrola.FIR_VLASTNI_BOOL = true; kontrola.FIR_CIZI_BOOL = false; } }
            if (item.Name == RP01NMS.MAC()) { if (kontrola.FIR_CIZI_BOOL) { kontrola.FIR_CIZI_BOOL = false; } else { kontrola.FIR_CIZI_BOOL = true; kontrola.FIR_VLASTNI_BOOL = false; } }
            // Plain checks, each toggled on the driver record through XCheck.
            if (item.Name == RPS01.SSTSSEES()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.POMUTPEKU()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.MRRPPUCNKPSS()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.REEOEOSILUDAS()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.KOMKSAOION()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.CTKPUEEIEDMRKDDI()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.AFALEA()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.CMAASUEEUHOAEO()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.DMAISEWTRNTRUUNKO()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.ONYYZKPVIK()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.RPP()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.KOMMONMPANYPRSEZETNOR()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.OGCMCPRCEOMZNYOCAA()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.CCNLCACVSRT()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.TCPRCMSNTOCNA()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.KDERHC()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.LIIMIINCCSAPOINAMIIC()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.RRTTHCRIIRNRCHI()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.EKCKSVS()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.UONEIEIRIRCCNNORH()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.PCLETRTVNEEAEENVHWICT()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.ANEWVMVVSIITHHAW()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.RSB()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.ECNDSCEB()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.DMDOESNEARNRNSERS_YVIKMSGR()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.OKKTH()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.TEHHERAIN()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.UETDMHSSTM()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.IENODEIEDSECRSHOA()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.IIZET()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.CIEVACNU()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.TTAOFILDNC()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.T_UN_TCR()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.WMEBWEVEBBD()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.REEORRMEOECORNEUJNCOSSRV()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.CWHDDO()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.AOREDA()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.CTREMDEDTO()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.HGCCCP()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.LHHSTS()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            // Error checks go through XCheckErr, which receives the current norm as well as the
            // driver record.
            if (item.Name == RP01NMS.COKCOC()) { r9XX.XCheckErr(_curnorm, kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.ODATD_D()) { r9XX.XCheckErr(_curnorm, kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.ODATD()) { r9XX.XCheckErr(_curnorm, kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.ODATD_K()) { r9XX.XCheckErr(_curnorm, kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.ODATD_MK()) { r9XX.XCheckErr(_curnorm, kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.POTODE()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.LDHHSSTSF()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.ORELVE()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.RLVCKK()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.TSSADEDVIDCOOTSSE()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.WHMSSDTSEKNILERCEMSTEAU()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.HNECCDLMBMAEE()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.LVHESSLE()) { rXXX.XText(kontrolaRidici, item.Name); }
            if (item.Name == RPS01.TMCTMSLS()) { rXXX.XText(kontrolaRidici, item.Name); }
            // The combo receives the norm list built from ReportID, the current norm and all
            // norms.
            if (item.Name == RPS01.CCBOXERRS()) { r9XX.XCombo(kontrolaRidici, RP01NMS.PKMKH(), rXXX.GetNormsList(ReportID, _curnorm, _norms)); }
            if (item.Name == RPS01.OODCNCOODS())
            {
                // Opens a modal preview of a nested report built on the same records; the using
                // block disposes it after the dialog closes.
                using (frmbbReportPreview report = new frmbbReportPreview(new r934UNKAct(appInfo, kontrola, kontrolaRidici, data_ridic), bbStorage.TemporaryCSVFile))
                {
                    report.ShowDialog();
                }
            }
            if (item.Name == RP01NMS.SVVMKW()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.KLDNRS()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.KTRSSTPLNLMS()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.EECI()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RP01NMS.ALRCERADDRR()) { rXXX.XCheck(kontrolaRidici, item.Name); }
            // The inspector or worker flag is stored on the user record and marks the user dirty.
            if (item.Name == RP01NMS.INZICS()) { r9XX.XCheckDB(appInfo, current_user, item.Name, ref _changeduser); }
            if (item.Name == RP01NMS.SMWIGLE()) { rXXX.XText(kontrola, item.Name); }
            // Edit and delete of the same user-held text; both mark the user dirty for write-back
            // on the redraw.
            if (item.Name == RP01NMS.NAUSIO()) { rXXX.XTextDB(appInfo, current_user, RP01NMS.POLTKDKLNTDBTXT_STR(), ref _changeduser); }
            if (item.Name == RP01NMS.TOPIIIE()) { r9XX.ItemDeleteDB(appInfo, current_user, RP01NMS.POLTKDKLNTDBTXT_STR(), ref _changeduser); }
            if (item.Name == RP01NMS.POST()) { rXXX.XTextDB(appInfo, current_user, item.Name, ref _changeduser); }
            if (item.Name == RP01NMS.GNIMEET()) { r9XX.ItemDeleteDB(appInfo, current_user, RP01NMS.POST(), ref _changeduser); }
            if (item.Name == RP01NMS.BOPERAT()) { rXXX.XTextDB(appInfo, current_user, item.Name, ref _changeduser); }
            if (item.Name == RP01NMS.BOPERAT2()) { rXXX.XTextDB(appInfo, current_user, item.Name, ref _changeduser); }
            // Help items set _edithelp by ref, which decides whether the redraw below runs.
            if (item.Name == RPS01.MLXNCEXTNTE()) { rXXX.XHelp(REPLSTIDNTSTR.RPTV01INFO(), ref _edithelp); }
            if (item.Name == RP01NMS.WDCEHAT()) { rXXX.XHelp(REPLSTIDNTSTR.RPTV01CONTRU(), ref _edithelp); }
            if (item.Name == RP01NMS.GDMITUMRT()) { rXXX.XHelp(REPLSTIDNTSTR.RPTV01TACHOTIME(), ref _edithelp); }
            if (item.Name == RP01NMS.EPVME()) { rXXX.XHelp(REPLSTIDNTSTR.RPTV01TEXTISERR(), ref _edithelp); }
            if (item.LockID == RP01NMS.FNMMXIXTS()) { rXXX.XHelp(item.LockID, ref _edithelp); }
            // Redraw after every click except when a help handler set _edithelp; that case resets
            // the flag for the next click.
            if (_edithelp == false)
            {
                UpdateReport();
            }
            else { _edithelp = false; }
        }
        #endregion
    }
}
