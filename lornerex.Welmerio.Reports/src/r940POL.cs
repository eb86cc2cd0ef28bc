/*
 * Builds a fillable roadside-check report from three records: a control record, a driver record
 * and the driver's recorded data. It also rebuilds the report after each click on an active item.
 * MakeReport stores the parameters, loads the template and the related user, co-driver, car and
 * trailer records, seeds first-time texts once per driver record, and then calls UpdateReport.
 * UpdateReport clears the pages and adds the blocks again from the current state of the records.
 * ActiveItemClicked writes edits into the records' Params or flags and then calls UpdateReport
 * again. Shared fields link the two: _static picks the block variant, and the _idK_* ids and
 * change_* flags decide when a related record is reloaded.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
    public partial class r940POL : milaBexReport
    {
        /// <summary>
        /// Application info whose Database is used to load related records; it is also passed to
        /// the r9XX and rXXX helpers that save edits.
        /// </summary>
        private bbDBAppInfo INFO = null;
        /// <summary>
        /// The control record. Traffic and firm flags, the place, the date and many clicked text
        /// values are read from it and written back to it.
        /// </summary>
        private bbKONTROLA _kont;
        /// <summary>
        /// The driver record of the control. Its ID_K* fields decide which co-driver, car and
        /// trailer are shown, and its Params hold the state of most check items.
        /// </summary>
        private bbKONTROLARIDICI _ridic;
        /// <summary>
        /// Null means no co-driver; UpdateCoDriver then clears the co-driver items instead of
        /// filling them.
        /// </summary>
        private bbKONTROLARIDICI _coridic;
        /// <summary>
        /// Null means no car; UpdateCar then clears its items, including bc in the non-empty
        /// _static variant.
        /// </summary>
        private bbKONTROLAVOZIDLA _car;
        private bbKONTROLAVOZIDLA _trail;
        private bbDataIVRidic _data;
        private milaBexReportParams _params = null;
        /// <summary>
        /// Loaded in MakeReport. UpdateReport reads its Length, so MakeReport must run before any
        /// rebuild.
        /// </summary>
        private bbKONTROLAUZIVATEL[] _users = null;
        /// <summary>
        /// The user row whose Params hold the texts FE, FC and fg1. UpdateKon reads it without a
        /// null check.
        /// </summary>
        private bbKONTROLAUZIVATEL _user = null;
        private bbUZIVATEL controlman_1 = new bbUZIVATEL();
        /// <summary>
        /// Suffix added to the block names CONST.im and CONST.in_. It is either empty or CONST.ih,
        /// and it also decides which item groups are filled.
        /// </summary>
        private string _static = string.Empty;

        /// <summary>
        /// When true, the next UpdateReport reloads _user through r9XX.UpdateUser, which receives
        /// the flag by ref. FirstInitText, XTextDB and ItemDeleteDB can set it.
        /// </summary>
        private bool _SetUser = false;
        /// <summary>
        /// Id captured when the co-driver was loaded. For example, if it was loaded as 5 and
        /// _ridic.ID_KSPOLUJEZDEC is now 7, UpdateReport calls UpdateCoDriver.
        /// </summary>
        private long _idK_2 = 0;
        private long _idK_3 = 0;
        private long _idK_4 = 0;

        /// <summary>
        /// Set to true by clicks on co-driver, car or trailer items. They are passed by ref to the
        /// r9XX update helpers on the next rebuild.
        /// </summary>
        private bool change_CoDriver = false;
        private bool change_Car = false;
        private bool change_Trailer = false;

        /// <summary>
        /// Set by ref in XSet and XHelp. When it is true after a click, that one rebuild is skipped
        /// and the flag is reset.
        /// </summary>
        private bool _revert = false;

        /// <summary>
        /// Passed by ref to rXXX.PrepareNorms on every rebuild, so the value it holds carries over
        /// between rebuilds.
        /// </summary>
        private lornerex.Welmerio.AetrIII.Core.AetrResult proc2_result = null;
        private lornerex.Welmerio.AetrIII.Core.AetrResults proc2_results = new AetrResults();

        #region Constructors

        /// <summary>
        /// Does not load the template; MakeReport loads it anyway before building.
        /// </summary>
        public r940POL()
            : base()
        {
        }

        /// <summary>
        /// Loads the template at once through InitializeComponent.
        /// </summary>
        public r940POL(bbLng lng)
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the report template from the embedded resource and localizes it against this type.
        /// MakeReport repeats the same two steps.
        /// </summary>
        void InitializeComponent()
        {
            this.Template = bbReportItemDocument.LoadFromResource(objects.Reports._900.report);
            this.Template.Localize(this.GetType());
        }

        #endregion

        public override string ReportID
        {
            // Also used as the prefix of the driver param key ReportID + CONST.SV_E, which marks
            // that the first-time texts were seeded.
            get { return REPCONST.NR94; }
        }

        public override string ReportName
        {
            get { return REPLNG.strpolicejnikontrola; }
        }

        public override string ReportDescription
        {
            get { return REPCONST.NR940; }
        }

        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpExpired(); }
        }

        public override string[] WorkGroups
        {
            get { return new string[] { CONST.SUGEN }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return objects.Ikony.bbsign_edit; }
        }

        protected override bool LanguageEnabledCode(string language)
        {
            // Only the CONST.NREN language code is enabled for this report.
            return (language == CONST.NREN);
        }
        #region Params
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                // These four kinds match the members MakeReport reads from reportparams: Info,
                // Kontrola, KontrolaRidici and DataDriver.
                return
                    new milaBexReportParams.ReportParamType[]
                    {
                        milaBexReportParams.ReportParamType.AppInfo,
                        milaBexReportParams.ReportParamType.Kontrola,
                        milaBexReportParams.ReportParamType.KontrolaRidici,
                        milaBexReportParams.ReportParamType.DataRidic
                    };
            }
        }

        /// <summary>
        /// The order matters here: the records must be stored first, then the template reloaded,
        /// then the related records loaded, and only then can UpdateReport build the pages.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            INFO = reportparams.Info;
            this._kont = reportparams.Kontrola;
            this._data = reportparams.DataDriver;
            this._ridic = reportparams.KontrolaRidici;
            this._params = reportparams;

            Template = bbReportItemDocument.LoadFromResource(objects.Reports._900.report);
            Template.Localize(this.GetType());
            // One commander serves all loads and is disposed afterwards. The Load* helpers fill
            // the _idK_* fields by ref with the ids they loaded, which UpdateReport compares
            // against later.
            using (bbDBCommander cmd = INFO.Database.CreateCommander())
            {
                controlman_1 = bbUZIVATEL.LoadByID(cmd, _kont.ID_UZIVATEL);
                _user = r9XX.LoadUser(cmd, _kont);
                _users = bbKONTROLAUZIVATEL.Load(cmd, _kont.ID_KONTROLA, _kont.ID_UZIVATEL);
                _coridic = r9XX.LoadCoDriver(cmd, _ridic, ref _idK_2);
                _car = r9XX.LoadCar(cmd, _ridic, ref _idK_3);
                _trail = r9XX.LoadTrailer(cmd, _ridic, ref _idK_4);
            }

            // Runs only the first time for a given driver record. Once the marker is set in
            // _ridic.Params, FirstInitText is not called again. It may set _SetUser so that the
            // first UpdateReport reloads the user.
            if (_ridic.Params.GetString(ReportID + CONST.SV_E) == string.Empty)
            {
                r9XX.FirstInitText(INFO, _kont, _user, new string[] { CONST.FC, CONST.FE }, ref _SetUser);
                _ridic.Params.SetString(ReportID + CONST.SV_E, CONST.SV_VALUETRUE);
            }

            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole report. It first reloads any related records that are stale or
        /// flagged as changed, then clears the pages and adds the blocks again in order: header,
        /// car and trailer data, second block, users list, closing block.
        /// </summary>
        public void UpdateReport()
        {
            //User
            if (this._SetUser)
            {
                // A user text was edited or seeded, so the user is reloaded before its values are
                // drawn.
                r9XX.UpdateUser(INFO, ref _user, ref _SetUser);
            }
            //Codriver
            if (_idK_2 != _ridic.ID_KSPOLUJEZDEC)
            {
                r9XX.UpdateCoDriver(INFO, _ridic, ref _coridic, ref _idK_2, ref change_CoDriver);
            }
            // This second check runs after the id check. If the flag is still set and a co-driver
            // is loaded, the helper runs again with the same ref arguments.
            if (change_CoDriver && _coridic != null)
            {
                r9XX.UpdateCoDriver(INFO, _ridic, ref _coridic, ref _idK_2, ref change_CoDriver);
            }
            //BusRegNr or TruckRegNr
            if (_idK_3 != _ridic.ID_KVOZIDLO)
            {
                r9XX.UpdateCar(INFO, _ridic, ref _car, ref _idK_3, ref change_Car);
            }
            if (change_Car && _car != null)
            {
                r9XX.UpdateCar(INFO, _ridic, ref _car, ref _idK_3, ref change_Car);
            }
            //Trailer
            if (_idK_4 != _ridic.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(INFO, _ridic, ref _trail, ref _idK_4, ref change_Trailer);
            }
            if (change_Trailer && _trail != null)
            {
                r9XX.UpdateTrailer(INFO, _ridic, ref _trail, ref _idK_4, ref change_Trailer);
            }

            // Every click ends in this method, so the pages are cleared first and each rebuild
            // starts from an empty document.
            Pages.ClearDocument();

            // _static is CONST.ih only when FIR_OSOBY_BOOL is set and FIR_ZBOZI_BOOL is not. For
            // example, both true gives empty, because the FIR_ZBOZI_BOOL test comes second and
            // wins.
            if (_kont.FIR_OSOBY_BOOL)
            {
                _static = CONST.ih;
            }
            else
            {
                _static = string.Empty;
            }

            if (_kont.FIR_ZBOZI_BOOL)
            {
                _static = string.Empty;
            }
                // The header block name depends on the variant: CONST.im alone, or CONST.im +
                // CONST.ih.
                this.AddBlock(CONST.im + _static);
            {
                this.UpdateTraffic();
                this.UpdateFirm();
                this.UpdateDriver();
                this.UpdateCoDriver();

                this.UpdateKon();
            }

            #region Data
            this.UpdateCar();
            this.UpdateTrailer();
            this.UpdateCheckPG1();


            // With an empty suffix the SAS text and three driver check items are filled. Otherwise
            // DS, DD and DC come from the control record, and DO is set only when it holds text,
            // so the template default is kept when it does not.
            if (_static == string.Empty)
            {
                this.SetValue(CONST.SAS, CONST.TEXT, _kont.Params.GetString(CONST.SAS));

                this.UpdateTrailer();

                r9XX.SetValue(this, _ridic, new string[] { CONST.bo, CONST.bx, CONST.NRYNSPYQYZX });
            }
            else
            {
                r9XX.SetValue(this, _kont, new string[] { CONST.DS, CONST.DD, CONST.DC });
                if (_kont.Params.GetString(CONST.DO) != string.Empty)
                {
                    this.SetValue(CONST.DO, CONST.TEXT, _kont.Params.GetString(CONST.DO));
                }
            }
            #endregion
            // The second block, whose name again carries the variant suffix.
            this.AddBlock(CONST.in_ + _static);
            {
                // PrepareNorms works on the shared proc2_* fields. The messages are then narrowed
                // to the driver's CAS_OD to CAS_DO window before the check boxes are set from
                // them.
                rXXX.PrepareNorms(this, _data, _ridic, ref proc2_result, ref proc2_results);
                lornerex.Welmerio.AetrIII.Core.AetrMessages _messOnce = rXXX.GetMessOnce(_data.Aetr.Messages, _ridic.CAS_OD, _ridic.CAS_DO);
                r9XX.UpdateCheckboxs(this, _messOnce, _ridic, _static);

                // Items a to j are filled in both variants; k to o are added only in the non-empty
                // variant.
                r9XX.SetValue(this, _ridic, new string[] { CONST.a, CONST.b, CONST.c, CONST.d, CONST.e, CONST.f, CONST.g, CONST.h, CONST.i, CONST.j });
                if (_static != string.Empty)
                {
                    r9XX.SetValue(this, _ridic, new string[] { CONST.k, CONST.l, CONST.m, CONST.n, CONST.o });
                }
                this.UpdateCheckPG2();
            }
            r9XX.UserSet(this, _user);
            r9XX.UserPersNumberSet(this, _user);
            // A CONST.p block followed by one CONST.q block per control user, each showing that
            // user's name and personal number. An empty array adds no CONST.q blocks.
            this.AddBlock(CONST.p);
            {
                if (this._users.Length > 0)
                {
                    foreach (bbKONTROLAUZIVATEL user in this._users)
                    {
                        this.AddBlock(CONST.q);
                        {
                            this.SetValue(CONST.r, CONST.TEXT, user.STR_KONTROLAKONTROLAUZIVATEL);
                            this.SetValue(CONST.s, CONST.TEXT, user.OSOBNICISLO);
                        }
                    }
                }
            }
            // The closing block is always added last.
            this.AddBlock(CONST.t);
        }

        /// <summary>
        /// Reportování dopravy.
        /// </summary>
        public void UpdateTraffic()
        {
            // Exactly one of the four combinations of the two flags applies. Both true or both
            // false show CONST.v; a single flag shows its own REPLNG text.
            if (_kont.FIR_VNITROSTATNI_BOOL && this._kont.FIR_MEZINARODNI_BOOL)
            {
                this.SetValue(CONST.u, CONST.TEXT, CONST.v);
            }
            if (_kont.FIR_VNITROSTATNI_BOOL && this._kont.FIR_MEZINARODNI_BOOL == false)
            {
                this.SetValue(CONST.u, CONST.TEXT, REPLNG.DopVnitrostatni);
            }
            if (_kont.FIR_VNITROSTATNI_BOOL == false && this._kont.FIR_MEZINARODNI_BOOL)
            {
                this.SetValue(CONST.u, CONST.TEXT, REPLNG.DopMezinarodni);
            }
            if (_kont.FIR_VNITROSTATNI_BOOL == false && this._kont.FIR_MEZINARODNI_BOOL == false)
            {
                this.SetValue(CONST.u, CONST.TEXT, CONST.v);
            }



            // Both flags or neither show the two texts joined by CONST.x; a single flag shows only
            // its text.
            if (_kont.FIR_VLASTNI_BOOL && this._kont.FIR_CIZI_BOOL)
            {
                this.SetValue(CONST.w, CONST.TEXT, REPLNG.DopVlastni + CONST.x + REPLNG.DopCizi);
            }
            if (_kont.FIR_VLASTNI_BOOL && this._kont.FIR_CIZI_BOOL == false)
            {
                this.SetValue(CONST.w, CONST.TEXT, REPLNG.DopVlastni);
            }
            if (_kont.FIR_VLASTNI_BOOL == false && this._kont.FIR_CIZI_BOOL)
            {
                this.SetValue(CONST.w, CONST.TEXT, REPLNG.DopCizi);
            }
            if (_kont.FIR_VLASTNI_BOOL == false && this._kont.FIR_CIZI_BOOL == false)
            {
                this.SetValue(CONST.w, CONST.TEXT, REPLNG.DopVlastni + CONST.x + REPLNG.DopCizi);
            }

            // Set only when the stored value is non-empty, so an empty value leaves the template's
            // own content in place.
            if (_kont.Params.GetString(CONST.y) != string.Empty)
            {
                this.SetValue(CONST.y, CONST.TEXT, _kont.Params.GetString(CONST.y));
            }
        }

        /// <summary>
        /// Reportování firmy.
        /// </summary>
        public void UpdateFirm()
        {
            // The firm address is passed as three parts (street, city, postal code) to one table
            // item through r9XX.SetValueTable.
            this.SetValue(CONST.z, CONST.TEXT, _kont.FRM_NAZEV);

            r9XX.SetValueTable(this, CONST.aa, new string[] { _kont.FRM_ULICE, _kont.FRM_MESTO, _kont.FRM_PSC });
            r9XX.SetValueTable(this, CONST.ab, _kont.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, CONST.ac, _kont.FRM_STAT_STR);
        }

        /// <summary>
        /// Reportování řidiče.
        /// </summary>
        public void UpdateDriver()
        {
            // With no driver, the name and the ah item are set to empty text, while ae, af and ag
            // are cleared through SetValueEmpty.
            if (this._ridic != null)
            {
                this.SetValue(CONST.ad, CONST.TEXT, _ridic.STR_RIDIC);
                r9XX.SetValueTable(this, CONST.ae, new string[] { _ridic.ULICE, _ridic.MESTO, _ridic.PSC });
                r9XX.SetValueTable(this, CONST.af, _ridic.STR_STAT);
                r9XX.SetValueTable(this, CONST.ag, _ridic.CISLO_RP);
                r9XX.SetValueTable(this, CONST.ah, _ridic.DATNAROZ);
            }
            else
            {
                this.SetValue(CONST.ad, CONST.TEXT, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { CONST.ae, CONST.af, CONST.ag });
                this.SetValue(CONST.ah, CONST.TEXT, string.Empty);
            }
        }

        #endregion
        #region CoDriver
        /// <summary>
        /// Reportování spolujezdce.
        /// </summary>
        public void UpdateCoDriver()
        {
            // Mirrors UpdateDriver, but for the co-driver items ai to am.
            if (this._coridic != null)
            {
                this.SetValue(CONST.ai, CONST.TEXT, _coridic.STR_RIDIC);
                r9XX.SetValueTable(this, CONST.aj, new string[] { _coridic.ULICE, _coridic.MESTO, _coridic.PSC });
                r9XX.SetValueTable(this, CONST.ak, _coridic.STR_STAT);
                r9XX.SetValueTable(this, CONST.al, _coridic.CISLO_RP);
                r9XX.SetValueTable(this, CONST.am, _coridic.DATNAROZ);
            }
            else
            {
                this.SetValue(CONST.ai, CONST.TEXT, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { CONST.aj, CONST.ak, CONST.al });
                this.SetValue(CONST.am, CONST.TEXT, string.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Fills the control header: the user's FE text, CJ, the ap and aq params, the date and
        /// time, the place and the checked period. It reads _user and _ridic without null checks,
        /// so both must be loaded.
        /// </summary>
        public void UpdateKon()
        {
            this.SetValue(CONST.FE, CONST.TEXT, _user.Params.GetString(CONST.FE));
            this.SetValue(CONST.ao, CONST.TEXT, _kont.CJ);
            this.SetValue(CONST.ap, CONST.TEXT, _kont.Params.GetString(CONST.ap));
            this.SetValue(CONST.aq, CONST.TEXT, _kont.Params.GetString(CONST.aq));

            // MinValue means no date is stored, either never set or cleared by a click on @as. In
            // that case the control's CAS, converted to local time, is shown and @as is off.
            // Otherwise the stored value is formatted as it is, without ToLocalTime, and @as is
            // on.
            if (_kont.Params.GetDateTime(CONST.au) == DateTime.MinValue)
            {
                this.SetValue(CONST.ar, CONST.TEXT, _kont.CAS.ToLocalTime().ToString(CONST.xp));
                this.SetValue(CONST.au, CONST.TEXT, _kont.CAS.ToLocalTime().ToString(CONST.xq));
                this.SetValue(CONST.@as, CONST.Boolean, false);
            }
            else
            {
                this.SetValue(CONST.ar, CONST.TEXT, _kont.Params.GetDateTime(CONST.au).ToString(CONST.xp));
                this.SetValue(CONST.au, CONST.TEXT, _kont.Params.GetDateTime(CONST.au).ToString(CONST.xq));
                this.SetValue(CONST.@as, CONST.Boolean, true);
            }
            this.SetValue(CONST.at, CONST.TEXT, _kont.MISTO_KONTROLY);
            // The period is CAS_OD in local time with format xr, then CONST.xs, then the text
            // Fmt.GetCheckTo builds from CAS_DO in local time.
            this.SetValue(CONST.av, CONST.TEXT, this._ridic.CAS_OD.ToLocalTime().ToString(CONST.xr) + CONST.xs + Fmt.GetCheckTo(this._ridic.CAS_DO.ToLocalTime()));
        }

        #region Car
        /// <summary>
        /// Shows data about car.
        /// </summary>
        public void UpdateCar()
        {
            // The model item gets make and type as two parts, and the country text comes from
            // bbSTAT.STR_STAT applied to STATEVID.
            if (_car != null)
            {
                this.SetValue(CONST.aw, CONST.TEXT, _car.SPZ);
                r9XX.SetValueTable(this, CONST.ax, new string[] { _car.ZNACKA, _car.TYP });
                r9XX.SetValueTable(this, CONST.ay, bbSTAT.STR_STAT(_car.STATEVID));
                r9XX.SetValueTable(this, CONST.az, _car.ROKVYR);
                r9XX.SetValueTable(this, CONST.ba, _car.HMOTNOST);
                r9XX.SetValueTable(this, CONST.bb, _car.STR_TACHOGRAF);
                // Item bc exists only in the non-empty suffix variant. It shows the car's bd param
                // text and is switched on, while with no car it is blanked and switched off.
                if (_static != string.Empty)
                {
                    this.SetValue(CONST.bc, CONST.TEXT, _car.Params.GetString(CONST.bd).ToString());
                    this.SetValue(CONST.bc, CONST.Boolean, true);
                }
            }
            else
            {
                this.SetValue(CONST.aw, CONST.TEXT, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { CONST.ax, CONST.ay, CONST.az, CONST.ba });
                r9XX.SetValueEmpty(this, CONST.bb);
                if (_static != string.Empty)
                {
                    this.SetValue(CONST.bc, CONST.TEXT, string.Empty);
                    this.SetValue(CONST.bc, CONST.Boolean, false);
                }
            }
        }

        #endregion
        #region Trailer
        /// <summary>
        /// Shows data about trailer.
        /// </summary>
        public void UpdateTrailer()
        {
            // With no trailer, the plate is set to empty text and bf and bg are cleared.
            if (_trail != null)
            {
                this.SetValue(CONST.be, CONST.TEXT, _trail.SPZ);
                r9XX.SetValueTable(this, CONST.bf, _trail.STATEVID_STR);
                r9XX.SetValueTable(this, CONST.bg, _trail.HMOTNOST);
            }
            else
            {
                this.SetValue(CONST.be, CONST.TEXT, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { CONST.bf, CONST.bg });
            }
        }

        #endregion
        #region Check
        /// <summary>
        /// Reportování kontroly na straně 1.
        /// </summary>
        public void UpdateCheckPG1()
        {
            // These five groups are filled in both variants. The group from NRYMSPLO to cm lands
            // here with an empty suffix, but in UpdateCheckPG2 with a non-empty suffix, so the
            // same items move between pages with the variant.
            r9XX.SetValue(this, this._ridic, new string[] { CONST.bh, CONST.bi, CONST.bj });
            r9XX.SetValue(this, this._ridic, new string[] { CONST.bk, CONST.bl });
            r9XX.SetValue(this, this._ridic, new string[] { CONST.bm, CONST.bn, CONST.bo });
            r9XX.SetValue(this, this._ridic, new string[] { CONST.bp, CONST.bq, CONST.br, CONST.bs, CONST.bt, CONST.bu, CONST.bv });
            r9XX.SetValue(this, this._ridic, new string[] { CONST.bw });

            if (_static == string.Empty)
            {
                r9XX.SetValue(this, this._ridic, new string[] { CONST.bx, CONST.NRYMSPLN, CONST.NRYNSPYQYZX });

                r9XX.SetValue(this, this._ridic, new string[] { CONST.NRYMSPLO, CONST.NRZNGMSLNST, CONST.bz, CONST.ca, CONST.cb, CONST.cc, CONST.cd, CONST.ce, CONST.cf, CONST.cg, CONST.ch, CONST.ci, CONST.cj, CONST.ck, CONST.cl, CONST.cm });
            }
            else
            {
                r9XX.SetValue(this, this._ridic, new string[] { CONST.cn });
                r9XX.SetValue(this, this._ridic, new string[] { CONST.co, CONST.cp, CONST.cq, CONST.cr, CONST.cs, CONST.ct, CONST.cu, CONST.cv, CONST.cw, CONST.cx, CONST.cy, CONST.cz, CONST.da, CONST.db, CONST.dd, CONST.de });
            }
        }

        /// <summary>
        /// Fills the second page's check items, the free texts sa, dk and dm, and the
        /// variant-dependent items.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, this._ridic, new string[] { CONST.df, CONST.dg });

            // When LoadErr returns non-blank text, sa shows TimeSleep.s061, CONST.dh, the error,
            // CONST.di and then the stored sa text. Otherwise only a non-empty stored text is
            // shown.
            string error = bbUNKact.LoadErr(this._ridic);
            if (error.Trim() != string.Empty)
            {
                this.SetValue(CONST.sa, CONST.TEXT, TimeSleep.s061 + CONST.dh + error + CONST.di + this._ridic.Params.GetString(CONST.sa));
            }
            else
            {
                if (this._ridic.Params.GetString(CONST.sa) != string.Empty)
                {
                    this.SetValue(CONST.sa, CONST.TEXT, this._ridic.Params.GetString(CONST.sa));
                }
            }

            // dk and dm are set only when they hold text, so otherwise the template keeps its own
            // content.
            if (this._ridic.Params.GetString(CONST.dk) != string.Empty)
            {
                this.SetValue(CONST.dk, CONST.TEXT, this._ridic.Params.GetString(CONST.dk));
            }
            if (this._ridic.Params.GetString(CONST.dm) != string.Empty)
            {
                this.SetValue(CONST.dm, CONST.TEXT, this._ridic.Params.GetString(CONST.dm));
            }

            // With an empty suffix only dn is added here; otherwise the NRYMSPLO to cm group moved
            // from page one is filled.
            if (_static == string.Empty)
            {
                r9XX.SetValue(this, this._ridic, new string[] { CONST.dn });
            }
            else
            {
                r9XX.SetValue(this, this._ridic, new string[] { CONST.NRYMSPLO, CONST.NRZNGMSLNST, CONST.bz, CONST.ca, CONST.cb, CONST.cc, CONST.cd, CONST.ce, CONST.cf, CONST.cg, CONST.ch, CONST.ci, CONST.cj, CONST.ck, CONST.cl, CONST.cm });
            }
        }

        #endregion

        #region activeItemClicked

        /// <summary>
        /// Matches the clicked item by Name, and for two cases by LockID, against independent if
        /// statements with no else. Every matching branch runs, and each one fires a report event
        /// or writes into _kont, _ridic, _user or _car. The method ends by rebuilding unless
        /// _revert was set.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Firm items raise bp1 and driver items raise bs1. The co-driver, car and trailer
            // branches also set their change flag so the next UpdateReport reloads that record.
            if (item.Name == CONST.z || item.Name == CONST.aa)
            {
                this.DoReportEvent(CONST.bp1, null);
            }
            if (item.Name == CONST.ad || item.Name == CONST.ag || item.Name == CONST.af || item.Name == CONST.ae || item.Name == CONST.ah)
            {
                this.DoReportEvent(CONST.bs1, null);
            }
            if (item.Name == CONST.ai || item.Name == CONST.al || item.Name == CONST.ak || item.Name == CONST.aj || item.Name == CONST.am)
            {
                this.DoReportEvent(CONST.bv1, null);
                change_CoDriver = true;
            }
            if (item.Name == CONST.aw || item.Name == CONST.ay || item.Name == CONST.az || item.Name == CONST.ba || item.Name == CONST.bb || item.Name == CONST.ax)
            {
                this.DoReportEvent(CONST.bi1, null);
                change_Car = true;
            }
            if (item.Name == CONST.be || item.Name == CONST.bf || item.Name == CONST.bg)
            {
                this.DoReportEvent(CONST.bl1, null);
                change_Trailer = true;
            }
            if (item.Name == CONST.at)
            {
                this.DoReportEvent(CONST.bo1, null);
            }
            if (item.Name == CONST.ao)
            {
                this.DoReportEvent(CONST.br1, null);
            }
            // bu1 stores the current time under au. A click on an item locked to au goes to
            // r9XX.XDate, and @as clears au so UpdateKon falls back to the control's CAS.
            if (item.Name == CONST.bu1) { this._kont.Params.SetDateTime(CONST.au, DateTime.Now); }
            if (item.LockID == CONST.au)
            {
                r9XX.XDate(this._kont, item.LockID, CONST.e1);
            }
            if (item.Name == CONST.@as) { r9XX.XDateClear(this._kont, CONST.au); }
            // FE is kept on the user row; XTextDB may set _SetUser so the rebuild reloads the
            // user.
            if (item.Name == CONST.FE) { rXXX.XTextDB(this.INFO, this._user, item.Name, ref this._SetUser); }


            // These texts are stored in the control record's Params under the item's own name,
            // where UpdateKon, UpdateReport and UpdateTraffic read them back.
            if (item.Name == CONST.aq) { rXXX.XText(this._kont, item.Name); }
            if (item.Name == CONST.SAS) { rXXX.XText(this._kont, item.Name); }
            if (item.Name == CONST.ap) { rXXX.XText(this._kont, item.Name); }

            if (item.Name == CONST.DS) { rXXX.XText(this._kont, item.Name); }
            if (item.Name == CONST.DD) { rXXX.XText(this._kont, item.Name); }
            if (item.Name == CONST.DC) { rXXX.XText(this._kont, item.Name); }

            // bc is saved as the car's bd param, and change_Car passed by ref lets the following
            // rebuild reload the car.
            if (item.Name == CONST.bc) { rXXX.XTextDB(this.INFO, this._car, CONST.bd, ref this.change_Car); }

            if (item.Name == CONST.z1) { rXXX.XText(this._kont, item.Name); }
            if (item.Name == CONST.z2) { rXXX.XText(this._kont, item.Name); }
            if (item.Name == CONST.z3) { rXXX.XText(this._kont, item.Name); }
            if (item.Name == CONST.z4) { rXXX.XText(this._kont, item.Name); }

            // ez and EZ set FIR_ZBOZI_BOOL and FIR_OSOBY_BOOL opposite to each other, which
            // decides _static and therefore the block variant on the rebuild.
            if (item.Name == CONST.ez)
            {
                this._kont.FIR_ZBOZI_BOOL = true;
                this._kont.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == CONST.EZ)
            {
                this._kont.FIR_OSOBY_BOOL = true;
                this._kont.FIR_ZBOZI_BOOL = false;
            }

            // After the combo stores its choice, only an exact match with DopVnitrostatni sets
            // that flag. Any other value, empty included, sets FIR_MEZINARODNI_BOOL instead.
            if (item.Name == CONST.u)
            {
                r9XX.XCombo(this._kont, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });
                if (_kont.Params.GetString(CONST.u) == REPLNG.DopVnitrostatni)
                {
                    this._kont.FIR_VNITROSTATNI_BOOL = true;
                    this._kont.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    this._kont.FIR_MEZINARODNI_BOOL = true;
                    this._kont.FIR_VNITROSTATNI_BOOL = false;
                }
            }

            // The choice is written as CONST.in_2 and CONST.iq into FIR_VLASTNI and FIR_CIZI, and
            // any value other than DopVlastni gives the second pair.
            if (item.Name == CONST.w)
            {
                r9XX.XCombo(this._kont, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
                if (_kont.Params.GetString(CONST.w) == REPLNG.DopVlastni)
                {
                    this._kont.FIR_VLASTNI = CONST.in_2;
                    this._kont.FIR_CIZI = CONST.iq;
                }
                else
                {
                    this._kont.FIR_VLASTNI = CONST.iq;
                    this._kont.FIR_CIZI = CONST.in_2;
                }
            }

            // DO offers four constant choices and y offers two; the values are stored in the
            // control record's Params.
            if (item.Name == CONST.DO)
            {
                r9XX.XCombo(this._kont, item.Name, new string[] { CONST.o1, CONST.p1, CONST.q1, CONST.r1 });
            }

            if (item.Name == CONST.y)
            {
                r9XX.XCombo(this._kont, item.Name, new string[] { CONST.s1, CONST.t1 });
            }

            // Check items are stored in the driver record's Params under the item name. These are
            // the same names that UpdateReport and the UpdateCheckPG methods read back through
            // r9XX.SetValue.
            if (item.Name == CONST.bh)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bi)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bj)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }

            if (item.Name == CONST.cn)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }

            if (item.Name == CONST.cm1)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bk)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bl)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }

            if (item.Name == CONST.bm)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bn)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bo)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bx)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.NRYMSPLN)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.NRYNSPYQYZX)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bw)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bp)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bq)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.br)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bs)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bt)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bu)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bv)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }

            if (item.Name == CONST.NRYMSPLO)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.NRZNGMSLNST)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.bz)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.ca)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cb)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cc)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cd)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.ce)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cf)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cg)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.ch)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.ci)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cj)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.ck)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cl)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cm)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.df)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.dg)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.a)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.b)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.c)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.d)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.k)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            // Items e, f, l and m go through r9XX.XCheckErr instead of rXXX.XCheck.
            if (item.Name == CONST.e)
            {
                r9XX.XCheckErr(this._ridic, item.Name);
            }
            if (item.Name == CONST.f)
            {
                r9XX.XCheckErr(this._ridic, item.Name);
            }
            if (item.Name == CONST.l)
            {
                r9XX.XCheckErr(this._ridic, item.Name);
            }
            if (item.Name == CONST.m)
            {
                r9XX.XCheckErr(this._ridic, item.Name);
            }
            if (item.Name == CONST.g)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.h)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.i)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.j)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.n)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.o)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.co)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cp)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cq)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cr)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cs)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.ct)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cu)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cv)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cw)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cx)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cy)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.cz)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.da)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.db)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.dd)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }
            if (item.Name == CONST.de)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }

            // Free texts sa, dk and dm are kept on the driver record and shown by UpdateCheckPG2.
            if (item.Name == CONST.sa)
            {
                rXXX.XText(this._ridic, item.Name);
            }
            if (item.Name == CONST.dk)
            {
                rXXX.XText(this._ridic, item.Name);
            }
            if (item.Name == CONST.dm)
            {
                rXXX.XText(this._ridic, item.Name);
            }

            if (item.Name == CONST.dn)
            {
                rXXX.XCheck(this._ridic, item.Name);
            }


            // fc1 edits the user's FC text and ff deletes it; fg1 and fh1 do the same for fg1.
            // Each may set _SetUser so the user is reloaded.
            if (item.Name == CONST.fc1) { rXXX.XTextDB(this.INFO, this._user, CONST.FC, ref this._SetUser); }
            if (item.Name == CONST.ff) { r9XX.ItemDeleteDB(this.INFO, this._user, CONST.FC, ref this._SetUser); }


            if (item.Name == CONST.fg1)
            {
                rXXX.XTextDB(this.INFO, this._user, item.Name, ref this._SetUser);
            }
            if (item.Name == CONST.fh1) { r9XX.ItemDeleteDB(this.INFO, this._user, CONST.fg1, ref this._SetUser); }

            if (item.Name == CONST.el)
            {
                // Opens the r934UNKAct report for the same control, driver and data in a modal
                // preview. The using block disposes the form when the dialog closes.
                using (frmbbReportPreview rep = new frmbbReportPreview(new lornerex.Welmerio.Reports.r934UNKAct(INFO, this._kont, this._ridic, this._data), bbStorage.TemporaryCSVFile)) { rep.ShowDialog(); }
            }

            if (item.Name == CONST.df1)
            {
                // XSet and XHelp receive _revert by ref, so they can suppress the rebuild that
                // would otherwise follow this click.
                rXXX.XSet(new string[] { CONST.a1 }, ref _revert);
            }

            if (item.Name == CONST.el1)
            {
                rXXX.XHelp(CONST.aa1, ref _revert);
            }
            if (item.Name == CONST.bw1)
            {
                rXXX.XHelp(CONST.ey, ref _revert);
            }
            if (item.Name == CONST.ao1)
            {
                rXXX.XHelp(CONST.ez1, ref _revert);
            }
            if (item.Name == CONST.bv2)
            {
                rXXX.XHelp(CONST.fa, ref _revert);
            }
            if (item.LockID == CONST.au1)
            {
                rXXX.XHelp(item.LockID, ref _revert);
            }

            // _revert stays set for only one click: after a skipped rebuild it is reset so the
            // next click rebuilds again.
            if (!_revert)
            {
                UpdateReport();
            }
            else
            {
                _revert = false;
            }
        }

        #endregion
    }
}
