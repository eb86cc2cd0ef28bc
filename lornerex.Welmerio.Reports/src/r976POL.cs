/*
 * Builds and keeps up to date an interactive check report for one check, its driver entry,
 * co-driver, vehicle, trailer and inspecting users, on top of a document template loaded from
 * resources. MakeReport copies the host's parameters into private fields, loads the related
 * records through one database commander, runs a one-time text initialisation, then calls
 * UpdateReport. UpdateReport reloads the co-driver, car and trailer records when their IDs changed
 * or a click flagged them. It then clears the page and adds blocks and values through the Update*
 * helpers, choosing between two layout variants. ActiveItemClicked turns a click on a named item
 * into an edit of the check, the driver entry or the user record, or into a report event, and then
 * renders again. All of this shares the private fields, so MakeReport must run before UpdateReport
 * or any click handling.
 */
using System;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Every Update method and the click handler read fields that only MakeReport fills, so an
    /// instance is usable only after MakeReport has run once.
    /// </summary>
    public class r976POL : milaBexReport
    {
        #region Constructor

        /// <summary>
        /// Leaves Template unset; MakeReport loads it through _Constructor, so this constructor is
        /// enough for an instance that will only have MakeReport called on it.
        /// </summary>
        public r976POL()
        {
        }

        /// <summary>
        /// Loads the template at once, so the instance has a document before MakeReport, which
        /// loads it again in any case.
        /// </summary>
        public r976POL(lornerex.App.bbLng lng)
        {
            _Constructor();
        }

        /// <summary>
        /// Assigns a newly loaded template and localizes it against the runtime type. MakeReport
        /// calls this again, so each run replaces the previous Template object with a fresh one.
        /// </summary>
        private void _Constructor()
        {
            Template = bbReportItemDocument.LoadFromResource(ReportsALLResources.r976_POL);
            Template.Localize(GetType(), null);
        }

        #endregion Constructor

        #region Interface ImilaBexReport

        public override string ReportID { get { return r976_POL.ReportID; } }
        public override string ReportName { get { return REPLNG.strpolicejnikontrola; } }
        public override string ReportDescription { get { return r976_POL.ReportDescr; } }
        /// <summary>
        /// Returns a new group object on each read.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
        /// <summary>
        /// A new one-element array is built on each read, holding only r976_POL.WorkGroup.
        /// </summary>
        public override string[] WorkGroups { get { return new string[] { r976_POL.WorkGroup }; } }
        public override System.Drawing.Image ReportIcon { get { return Icons._011_reporty__9_; } }

        /// <summary>
        /// The report is enabled for exactly one language code; the comparison is ordinal and
        /// case-sensitive, so any other spelling of the code disables it.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return r976_POL.LanguageCode == language;
        }

        /// <summary>
        /// These four parameter kinds match what MakeReport reads from the parameter object: Info,
        /// Kontrola, KontrolaRidici and DataDriver.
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

        #endregion Interface ImilaBexReport

        #region Používané dočasné proměnné

        /// <summary>
        /// Supplies the Database that creates the commander in MakeReport, and is passed to each
        /// helper that writes to the database after a click.
        /// </summary>
        private bbDBAppInfo _rpInfo;
        /// <summary>
        /// The check itself; it holds the firm flags, the firm data and the Params read for the
        /// text fields and for the stored check time.
        /// </summary>
        private bbKONTROLA _rpKont;
        /// <summary>
        /// The driver entry of the check. It owns most checkbox Params, the CAS_OD/CAS_DO window
        /// and the current co-driver, car and trailer IDs that UpdateReport compares against.
        /// </summary>
        private bbKONTROLARIDICI _rpKonRdc;
        /// <summary>
        /// Loaded by r9XX.LoadCoDriver; when it is null, UpdateCoDriver clears every co-driver
        /// field.
        /// </summary>
        private bbKONTROLARIDICI _rpCoDriver;
        /// <summary>
        /// Vehicle record; null clears the vehicle fields in UpdateCar and is passed to XTextDB for
        /// the NameCar09 item.
        /// </summary>
        private bbKONTROLAVOZIDLA _rpKonAuto;
        private bbKONTROLAVOZIDLA _rpKonPrives;
        private bbDataIVRidic _rpDataDriver;
        private milaBexReportParams _rpReportParams;
        /// <summary>
        /// Layout selector: empty selects the default blocks, r976_POL.KontrolaOsoba selects the
        /// alternative ones because it is appended to the block names TABLE and TABLE02.
        /// </summary>
        private string _KontrolaFirmTyp = string.Empty;

        /// <summary>
        /// The initial object is replaced in MakeReport by the record loaded for the check's
        /// ID_UZIVATEL.
        /// </summary>
        private bbUZIVATEL _rpUsers = new bbUZIVATEL();

        /// <summary>
        /// Secondary users; UpdateReport adds one row block per element and reads Length, so this
        /// must be non-null by then.
        /// </summary>
        private bbKONTROLAUZIVATEL[] _rpKonUze;
        /// <summary>
        /// Default user record; its Params supply the personal number under PrkKonUze5, and the
        /// click handlers write and delete its entries.
        /// </summary>
        private bbKONTROLAUZIVATEL _rpKonUzeDef;

        /// <summary>
        /// Set by ref inside the help and settings helpers; when true, the next click skips the
        /// closing UpdateReport once and resets it to false.
        /// </summary>
        private bool _blBack;
        /// <summary>
        /// IDs captured when the records were loaded; UpdateReport compares them with the driver
        /// entry's current IDs to notice that a different co-driver, car or trailer was assigned.
        /// </summary>
        private long _rpIDkSpolujezdec;
        private long _rpIDKVozidlo;
        private long _rpIDkPrives;
        /// <summary>
        /// Set to true by clicks on the co-driver, car or trailer fields to force a reload on the
        /// next UpdateReport even when the ID is unchanged. They are passed by ref, so the r9XX
        /// update helpers can change them.
        /// </summary>
        private bool _rpNENI_SPOLUJEZDEC;
        private bool _rpNEPOUZIVA_VOZIDLO;
        private bool _rpPOUZIVA_PRIVES;
        /// <summary>
        /// Filled by rXXX.PrepareNorms through ref parameters on each UpdateReport.
        /// </summary>
        private AetrResult _rpNormResult;
        private AetrResults _rpNormResults = new AetrResults();
        /// <summary>
        /// True means the default user needs reloading; FirstInitText and the XTextDB/ItemDeleteDB
        /// click handlers can set it, and UpdateReport then calls r9XX.UpdateUser.
        /// </summary>
        private bool _rpUserBlank;

        #endregion Používané dočasné proměnné

        #region MakeReport

        /// <summary>
        /// Entry point called by the host with the parameters listed in RequiredParams; fills the
        /// shared fields, loads data and renders once.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            _rpInfo = reportparams.Info;
            _rpKont = reportparams.Kontrola;
            _rpDataDriver = reportparams.DataDriver;
            _rpKonRdc = reportparams.KontrolaRidici;
            _rpReportParams = reportparams;

            // Reloads the template so each MakeReport call starts from a new document rather than
            // from blocks added by an earlier run.
            _Constructor();

            // The commander is disposed after these six loads; later reloads in UpdateReport and
            // the handlers go through _rpInfo instead.
            using (lornerex.DBII.bbDBCommander c = _rpInfo.Database.CreateCommander())
            {
                _rpUsers = bbUZIVATEL.LoadByID(c, _rpKont.ID_UZIVATEL);
                _rpKonUzeDef = r9XX.LoadUser(c, _rpKont);
                _rpKonUze = bbKONTROLAUZIVATEL.Load(c, _rpKont.ID_KONTROLA, _rpKont.ID_UZIVATEL);
                // The ref argument receives the ID the record was loaded for, which later becomes
                // the baseline for change detection in UpdateReport.
                _rpCoDriver = r9XX.LoadCoDriver(c, _rpKonRdc, ref _rpIDkSpolujezdec);
                _rpKonAuto = r9XX.LoadCar(c, _rpKonRdc, ref _rpIDKVozidlo);
                _rpKonPrives = r9XX.LoadTrailer(c, _rpKonRdc, ref _rpIDkPrives);
            }

            // One-time initialisation guarded by a flag kept in the driver entry's Params. The key
            // is prefixed with ReportID, so other reports keep their own flag. Empty means not yet
            // done; after FirstInitText runs, the flag is set to r976_POL.True, and later
            // MakeReport calls for the same driver entry skip this block.
            if (_rpKonRdc.Params.GetString(ReportID + r976_POL.PrkFirInit) == string.Empty)
            {
                r9XX.FirstInitText(_rpInfo, _rpKont, _rpKonUzeDef,
                    new string[] { r976_POL.PrkKonUze5, r976_POL.PrkKonUze3 }, ref _rpUserBlank);
                _rpKonRdc.Params.SetString(ReportID + r976_POL.PrkFirInit, r976_POL.True);
            }

            // Rendering is shared with the click handler, which calls UpdateReport again after
            // each handled click.
            UpdateReport();
        }
        #endregion MakeReport

        #region UpdateReport

        /// <summary>
        /// Rebuilds the whole document from the fields. It first refreshes stale related records,
        /// then clears the page and adds, in order, the main table, the checkbox values, the second
        /// table and the rows for the secondary users. Every call starts from an empty document, so
        /// it can run any number of times.
        /// </summary>
        public void UpdateReport()
        {
            // USER
            if (_rpUserBlank) r9XX.UpdateUser(_rpInfo, ref _rpKonUzeDef, ref _rpUserBlank);

            // SPOLUJEZDEC
            if (_rpIDkSpolujezdec != _rpKonRdc.ID_KSPOLUJEZDEC)
                r9XX.UpdateCoDriver(_rpInfo, _rpKonRdc, ref _rpCoDriver, ref _rpIDkSpolujezdec, ref _rpNENI_SPOLUJEZDEC);
            // A reload also happens when a click set the flag and a co-driver exists, even if the
            // ID did not change. Example: the co-driver field is clicked, the flag becomes true
            // and the ID stays the same, so only this second call runs. When the ID did change,
            // both calls can run, depending on the flag the first call leaves.
            if (_rpNENI_SPOLUJEZDEC && _rpCoDriver != null)
                r9XX.UpdateCoDriver(_rpInfo, _rpKonRdc, ref _rpCoDriver, ref _rpIDkSpolujezdec, ref _rpNENI_SPOLUJEZDEC);

            // VOZIDLO
            if (_rpIDKVozidlo != _rpKonRdc.ID_KVOZIDLO)
                r9XX.UpdateCar(_rpInfo, _rpKonRdc, ref _rpKonAuto, ref _rpIDKVozidlo, ref _rpNEPOUZIVA_VOZIDLO);
            // Same two-step check as for the co-driver: reload on an ID change, and again while
            // the click flag is set and a car record exists.
            if (_rpNEPOUZIVA_VOZIDLO && _rpKonAuto != null)
                r9XX.UpdateCar(_rpInfo, _rpKonRdc, ref _rpKonAuto, ref _rpIDKVozidlo, ref _rpNEPOUZIVA_VOZIDLO);

            // PŘÍVĚS
            if (_rpIDkPrives != _rpKonRdc.ID_KPRIVES)
                r9XX.UpdateTrailer(_rpInfo, _rpKonRdc, ref _rpKonPrives, ref _rpIDkPrives, ref _rpPOUZIVA_PRIVES);
            // Same pattern for the trailer, driven by _rpPOUZIVA_PRIVES.
            if (_rpPOUZIVA_PRIVES && _rpKonPrives != null)
                r9XX.UpdateTrailer(_rpInfo, _rpKonRdc, ref _rpKonPrives, ref _rpIDkPrives, ref _rpPOUZIVA_PRIVES);

            // Calculate
            Pages.ClearDocument();
            // Picks the layout variant. The persons flag selects KontrolaOsoba, and a set goods
            // flag forces the default again. Examples: persons only gives KontrolaOsoba; goods
            // only, both flags, or neither flag gives an empty string.
            if (_rpKont.FIR_OSOBY_BOOL) _KontrolaFirmTyp = r976_POL.KontrolaOsoba;
            else _KontrolaFirmTyp = string.Empty;
            if (_rpKont.FIR_ZBOZI_BOOL) _KontrolaFirmTyp = string.Empty;
            // The first table block is added before the Update* calls that fill its named fields.
            AddBlock(r976_POL.TABLE + _KontrolaFirmTyp);

            // These fill the first table from the check, the driver entry and the loaded
            // co-driver, car and trailer records.
            UpdateTraffic(); // Provoz vozidel
            UpdateFirm(); // Firma

            UpdateDriver(); // Řidič
            UpdateCoDriver(); // Spolujezdec
            UpdateKon(); // Kontrola
            UpdateCar(); // Vozidlo
            UpdateTrailer(); // Přívěs

            // Normy
            rXXX.PrepareNorms(this, _rpDataDriver, _rpKonRdc, ref _rpNormResult, ref _rpNormResults);

            // Messages are limited to the driver entry's CAS_OD to CAS_DO window; one set comes
            // from the AETR messages and one from the user-related AETR data.
            AetrMessages _rpMesOnce = rXXX.GetMessOnce(_rpDataDriver.Aetr.Messages, _rpKonRdc.CAS_OD, _rpKonRdc.CAS_DO);
            AetrMessages _rpMesOnceUser = rXXX.GetMessOnceUser(_rpDataDriver.Aetr, _rpKonRdc.CAS_OD, _rpKonRdc.CAS_DO);

            // Checkboxes are first set from the messages; UpdateCheckPG1 runs afterwards and
            // writes the stored values for its own list of items.
            r9XX.UpdateCheckboxs(this, _rpMesOnce, _rpKonRdc, _KontrolaFirmTyp);
            r9XX.UpdateCbxByMessUser(this, _rpMesOnceUser, _rpKonRdc, _KontrolaFirmTyp);

            UpdateCheckPG1(); // CheckBoxy

            // Řidič / Vozidlo
            if (_KontrolaFirmTyp == string.Empty)
            {
                // Default variant only: Cj11 text from the check's Params, then the trailer fields
                // and the road-transport checkboxes from the driver entry.
                SetValue(r976_POL.Cj11, Fmt.Text, _rpKont.Params.GetString(r976_POL.Cj11));

                UpdateTrailer(); // Přívěs

                r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.CbxbRZve, r976_POL.CbxCAet, r976_POL.CbxGsm });
                r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.CbxK01 });
            }
            else
            {
                // Persons variant: the three firm checkboxes come from the check rather than the
                // driver entry, and CEFIR is written only when a value is stored, so otherwise the
                // template's own content stays.
                r9XX.SetValue(this, _rpKont, new string[] { r976_POL.CbxFirZboz, r976_POL.CbxFirOsoby, r976_POL.CbxFirZbOs });
                if (_rpKont.Params.GetString(r976_POL.CEFIR) != string.Empty)
                    SetValue(r976_POL.CEFIR, Fmt.Text, _rpKont.Params.GetString(r976_POL.CEFIR));
            }

            // Řidič/Spolucestující
            AddBlock(r976_POL.TABLE02 + _KontrolaFirmTyp);
            // The second table block is added before its checkboxes are filled from the driver
            // entry; these ten are set in both variants.
            r9XX.SetValue(this, _rpKonRdc, new string[] {r976_POL.CbxbSpo,
                                                     r976_POL.CbxbPrN01,
                                                     r976_POL.CboxODvC,
                                                     r976_POL.CbxJVo01,
                                                     r976_POL.CbxCMis01,
                                                     r976_POL.CbxbZZa,
                                                     r976_POL.CbxKnihaJ,
                                                     r976_POL.Cbx03b,
                                                     r976_POL.CbxbPro,
                                                     r976_POL.CbxbAWPm});

            // Four more items exist only in the persons variant of the second table.
            if (_KontrolaFirmTyp != string.Empty)
                r9XX.SetValue(this, _rpKonRdc, new string[] {   r976_POL.CbxK01,
                                                                r976_POL.CbxDop01,
                                                                r976_POL.CbxBeZp,
                                                                r976_POL.CbxSNor});

            // Sets the second-page checkboxes and the Cj05, Cj07 and Cj09 texts; see
            // UpdateCheckPG2 for the variant split.
            UpdateCheckPG2();// CheckBoxy PoP

            // Cj12 is written even when empty, unlike Cj05, Cj07 and Cj09, which are written only
            // when non-empty.
            SetValue(r976_POL.Cj12, Fmt.Text, _rpKont.Params.GetString(r976_POL.Cj12));

            // Both calls read the default user record loaded in MakeReport, or reloaded by
            // UpdateUser above.
            r9XX.UserSet(this, _rpKonUzeDef);
            r9XX.UserPersNumberSet(this, _rpKonUzeDef);

            // Uživatelé - sekundární přihlášení
            AddBlock(r976_POL.Prik1EditIME);
            // Secondary users are written as a header block, one Prik1EditIMEUser block per user,
            // then a closing block. Each pair of SetValue calls follows its own AddBlock, keeping
            // one row per user. With no users, only the header and the closing block are added.
            if (_rpKonUze.Length != 0)
            {
                foreach (bbKONTROLAUZIVATEL item in _rpKonUze)
                {
                    AddBlock(r976_POL.Prik1EditIMEUser);
                    SetValue(r976_POL.TownUser, Fmt.Text, item.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(r976_POL.PersNumberUser, Fmt.Text, item.OSOBNICISLO);
                }
            }
            // The closing block is added in every case, also after an empty user list.
            AddBlock(r976_POL.Prik1EditIMElast);

        }

        #endregion UpdateReport

        #region Provoz vozidel a nákladu
        /// <summary>
        /// Each flag pair maps its four combinations to one text. Both or neither
        /// domestic/international gives TrafficBoth, and a single flag gives its own label.
        /// Own/foreign works the same way, with "both" and "neither" shown as DopVlastni, Comma,
        /// DopCizi. Example: domestic true and international false gives DopVnitrostatni.
        /// </summary>
        public void UpdateTraffic()
        {
            if (_rpKont.FIR_VNITROSTATNI_BOOL && _rpKont.FIR_MEZINARODNI_BOOL) SetValue(r976_POL.CbxOprav, Fmt.Text, r976_POL.TrafficBoth);
            if (_rpKont.FIR_VNITROSTATNI_BOOL && !_rpKont.FIR_MEZINARODNI_BOOL) SetValue(r976_POL.CbxOprav, Fmt.Text, REPLNG.DopVnitrostatni);
            if (!_rpKont.FIR_VNITROSTATNI_BOOL && _rpKont.FIR_MEZINARODNI_BOOL) SetValue(r976_POL.CbxOprav, Fmt.Text, REPLNG.DopMezinarodni);
            if (!_rpKont.FIR_VNITROSTATNI_BOOL && !_rpKont.FIR_MEZINARODNI_BOOL) SetValue(r976_POL.CbxOprav, Fmt.Text, r976_POL.TrafficBoth);
            if (_rpKont.FIR_VLASTNI_BOOL && _rpKont.FIR_CIZI_BOOL) SetValue(r976_POL.CbxDop, Fmt.Text, REPLNG.DopVlastni + r976_POL.Comma + REPLNG.DopCizi);
            if (_rpKont.FIR_VLASTNI_BOOL && !_rpKont.FIR_CIZI_BOOL) SetValue(r976_POL.CbxDop, Fmt.Text, REPLNG.DopVlastni);
            if (!_rpKont.FIR_VLASTNI_BOOL && _rpKont.FIR_CIZI_BOOL) SetValue(r976_POL.CbxDop, Fmt.Text, REPLNG.DopCizi);
            if (!_rpKont.FIR_VLASTNI_BOOL && !_rpKont.FIR_CIZI_BOOL) SetValue(r976_POL.CbxDop, Fmt.Text, REPLNG.DopVlastni + r976_POL.Comma + REPLNG.DopCizi);
            // Cj06 is written only when the check holds a non-empty value for it.
            if (_rpKont.Params.GetString(r976_POL.Cj06) != string.Empty) SetValue(r976_POL.Cj06, Fmt.Text, _rpKont.Params.GetString(r976_POL.Cj06));
        }
        #endregion Provoz vozidel a nákladu

        #region Firma a firmy
        /// <summary>
        /// Firm name, address, company number and country come from the check record; street, town
        /// and postcode fill one table item together.
        /// </summary>
        public void UpdateFirm()
        {
            SetValue(r976_POL.TownOwner, Fmt.Text, _rpKont.FRM_NAZEV);
            r9XX.SetValueTable(this, r976_POL.TownOwner01, new string[] {   _rpKont.FRM_ULICE,
                                                                            _rpKont.FRM_MESTO,
                                                                            _rpKont.FRM_PSC });
            r9XX.SetValueTable(this, r976_POL.TownOwnerICO, _rpKont.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, r976_POL.TownOwnerCOU, _rpKont.FRM_STAT_STR);
        }
        #endregion Firma a firmy

        #region Řidič
        /// <summary>
        /// With a driver entry, the full name is JMENO, Space, PRIJMENI, Space, PRIPIS joined into
        /// one text, and the address, country, licence number and birth date fill the table items.
        /// </summary>
        public void UpdateDriver()
        {
            if (_rpKonRdc != null)
            {
                SetValue(r976_POL.Name, Fmt.Text,
                    _rpKonRdc.JMENO + r976_POL.Space + _rpKonRdc.PRIJMENI + r976_POL.Space + _rpKonRdc.PRIPIS);
                r9XX.SetValueTable(this, r976_POL.TownDriver, new string[] { _rpKonRdc.ULICE, _rpKonRdc.MESTO, _rpKonRdc.PSC });
                r9XX.SetValueTable(this, r976_POL.TownDriverCOU, _rpKonRdc.STR_STAT);
                r9XX.SetValueTable(this, r976_POL.TownDriverNum, _rpKonRdc.CISLO_RP);
                r9XX.SetValueTable(this, r976_POL.TownDriverDate, _rpKonRdc.DATNAROZ);
            }
            else
            {
                // Without a driver entry, every driver field is set to empty; the date is cleared
                // with a plain SetValue, the others through SetValueEmpty.
                SetValue(r976_POL.Name, Fmt.Text, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { r976_POL.TownDriver, r976_POL.TownDriverCOU, r976_POL.TownDriverNum });
                SetValue(r976_POL.TownDriverDate, Fmt.Text, string.Empty);
            }
        }
        #endregion Řidič

        #region Spolujezdec
        /// <summary>
        /// Mirrors UpdateDriver for the co-driver record, but the name comes from the single
        /// STR_RIDIC field.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (_rpCoDriver != null)
            {
                SetValue(r976_POL.TownCo, Fmt.Text, _rpCoDriver.STR_RIDIC);
                r9XX.SetValueTable(this, r976_POL.TownCoMesto, new string[] { _rpCoDriver.ULICE, _rpCoDriver.MESTO, _rpCoDriver.PSC });
                r9XX.SetValueTable(this, r976_POL.TownCoCOU, _rpCoDriver.STR_STAT);
                r9XX.SetValueTable(this, r976_POL.TownCoNum, _rpCoDriver.CISLO_RP);
                r9XX.SetValueTable(this, r976_POL.TownCoDate, _rpCoDriver.DATNAROZ);
            }
            else
            {
                SetValue(r976_POL.TownCo, Fmt.Text, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { r976_POL.TownCoMesto, r976_POL.TownCoCOU, r976_POL.TownCoNum });
                SetValue(r976_POL.TownCoDate, Fmt.Text, string.Empty);
            }
        }
        #endregion Spolujezdec

        #region Kontrola
        /// <summary>
        /// Fills the inspector's personal number from the default user's PrkKonUze5 parameter, the
        /// reference from CJ, and the check date, time and place.
        /// </summary>
        public void UpdateKon()
        {
            SetValue(r976_POL.PersNumber, Fmt.Text, _rpKonUzeDef.Params.GetString(r976_POL.PrkKonUze5));
            SetValue(r976_POL.Place, Fmt.Text, _rpKont.CJ);
            // Both branches of the following test write PlaceDate and PlaceTime again in every
            // case, so the final text always comes from that branch.
            SetValue(r976_POL.PlaceDate, Fmt.Text, _rpKont.Params.GetString(r976_POL.PrkKonUze3));
            SetValue(r976_POL.PlaceTime, Fmt.Text, _rpKont.Params.GetString(r976_POL.PrkKonUze2));
            // DateTime.MinValue means no time is stored: the check's CAS is shown converted to
            // local time and Cbxblc is unchecked. Otherwise the stored value is shown as it is,
            // with no conversion, and Cbxblc is checked. BtnNow stores DateTime.Now; a Cbxblc
            // click clears it.
            if (_rpKont.Params.GetDateTime(r976_POL.PrkKonDtm) == DateTime.MinValue)
            {
                SetValue(r976_POL.PlaceDate, Fmt.Text, _rpKont.CAS.ToLocalTime().ToString(r976_POL.DateFormatYMD));
                SetValue(r976_POL.PlaceTime, Fmt.Text, _rpKont.CAS.ToLocalTime().ToString(r976_POL.TimeFormat));
                SetValue(r976_POL.Cbxblc, Fmt.Bool, false);
            }
            else
            {
                SetValue(r976_POL.PlaceDate, Fmt.Text, _rpKont.Params.GetDateTime(r976_POL.PrkKonDtm).ToString(r976_POL.DateFormatYMD));
                SetValue(r976_POL.PlaceTime, Fmt.Text, _rpKont.Params.GetDateTime(r976_POL.PrkKonDtm).ToString(r976_POL.TimeFormat));
                SetValue(r976_POL.Cbxblc, Fmt.Bool, true);
            }

            SetValue(r976_POL.KontrolaMisto, Fmt.Text, _rpKont.MISTO_KONTROLY);

            // The check window is written as the local CAS_OD in DateTimeFormat, then Arrow, then
            // the text Fmt.GetCheckTo builds from the local CAS_DO.
            SetValue(r976_POL.PlaceTime01, Fmt.Text, _rpKonRdc.CAS_OD.ToLocalTime().ToString(r976_POL.DateTimeFormat) + r976_POL.Arrow + Fmt.GetCheckTo(_rpKonRdc.CAS_DO.ToLocalTime()));
        }
        #endregion Kontrola

        #region KAuto
        /// <summary>
        /// Fills the vehicle fields; the country code STATEVID is turned into text through
        /// bbSTAT.STR_STAT, while make and type share one table item.
        /// </summary>
        public void UpdateCar()
        {
            if (_rpKonAuto != null)
            {
                SetValue(r976_POL.NameCar, Fmt.Text, _rpKonAuto.SPZ);
                r9XX.SetValueTable(this, r976_POL.NameCar01, new string[] { _rpKonAuto.ZNACKA, _rpKonAuto.TYP});
                r9XX.SetValueTable(this, r976_POL.NameCar03, bbSTAT.STR_STAT(_rpKonAuto.STATEVID));
                r9XX.SetValueTable(this, r976_POL.NameCar05, _rpKonAuto.ROKVYR);
                r9XX.SetValueTable(this, r976_POL.NameCar06, _rpKonAuto.HMOTNOST);
                r9XX.SetValueTable(this, r976_POL.NameCarPOL, _rpKonAuto.STR_TACHOGRAF);

                // Persons variant only: NameCar09 gets both a text, the car's Cj35 parameter, and
                // a checked state on the same item; without a car it is cleared and unchecked.
                if (_KontrolaFirmTyp != string.Empty)
                {
                    SetValue(r976_POL.NameCar09, Fmt.Text, _rpKonAuto.Params.GetString(r976_POL.Cj35).ToString());
                    SetValue(r976_POL.NameCar09, Fmt.Bool, true);
                }
            }
            else
            {
                SetValue(r976_POL.NameCar, Fmt.Text, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { r976_POL.NameCar01, r976_POL.NameCar03, r976_POL.NameCar05, r976_POL.NameCar06 });
                r9XX.SetValueEmpty(this, r976_POL.NameCarPOL);

                if (_KontrolaFirmTyp != string.Empty)
                {
                    SetValue(r976_POL.NameCar09, Fmt.Text, string.Empty);
                    SetValue(r976_POL.NameCar09, Fmt.Bool, false);
                }
            }
        }
        #endregion KAuto

        #region KAutoTander
        /// <summary>
        /// Only plate, country text and weight are shown for the trailer; with no trailer all three
        /// are emptied.
        /// </summary>
        public void UpdateTrailer()
        {
            if (_rpKonPrives != null)
            {
                SetValue(r976_POL.NameCarJ, Fmt.Text, _rpKonPrives.SPZ);
                r9XX.SetValueTable(this, r976_POL.NameCar03j, _rpKonPrives.STATEVID_STR);
                r9XX.SetValueTable(this, r976_POL.NameCar05j, _rpKonPrives.HMOTNOST);
            }
            else
            {
                SetValue(r976_POL.NameCarJ, Fmt.Text, string.Empty);
                r9XX.SetValueEmpty(this, new string[] { r976_POL.NameCar03j, r976_POL.NameCar05j });
            }
        }
        #endregion KAutoTander

        #region UpdateCheckPG1

        /// <summary>
        /// Fills page-one checkboxes from the driver entry. The common items are always set. Then
        /// the default variant sets Cbxby02 to Cbxby16, while the persons variant sets NoTach and
        /// Cbxby17 to Cbxby31; in that variant Cbxby02 to Cbxby16 are set later by UpdateCheckPG2.
        /// </summary>
        public void UpdateCheckPG1()
        {
            r9XX.SetValue(this, _rpKonRdc, new string[] {   r976_POL.CbxKnihaJj,
                                                            r976_POL.CbxParkp,
                                                            r976_POL.CbxHmpre});

            // Povinně vybavení
            r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.CbxPLXj, r976_POL.CbxPLXjp });
            // CbxbRZve is also set in UpdateReport's default-variant branch; setting it again here
            // does not depend on the variant.
            r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.CbxDialP, r976_POL.CbxSyste, r976_POL.CbxbRZve });

            // EC 2006 – nástup do vozidla
            r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.Cbxby01, r976_POL.Cbxby01p, r976_POL.Cbxby01pp, r976_POL.Cbxby01ppp, r976_POL.Cbxby01pppp, r976_POL.Cbxby01ppppp, r976_POL.Cbxby01pppppp });
            r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.CbxPlays });

            // U silniční dopravy
            if (_KontrolaFirmTyp == string.Empty)
            {
                // U silniční dopravy
                r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.CbxCAet, r976_POL.CbxSper, r976_POL.CbxGsm });

                // EC 2006 – nástup do vozidla a pracoviště
                r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.Cbxby02, r976_POL.CbxK01, r976_POL.Cbxby03, r976_POL.Cbxby04, r976_POL.Cbxby05, r976_POL.Cbxby06, r976_POL.Cbxby07, r976_POL.Cbxby08, r976_POL.Cbxby09, r976_POL.Cbxby10, r976_POL.Cbxby11, r976_POL.Cbxby12, r976_POL.Cbxby13, r976_POL.Cbxby14, r976_POL.Cbxby15, r976_POL.Cbxby16 });
            }
            else
            {
                // Persons variant: the block names carry KontrolaOsoba, so these items belong to
                // the alternative blocks.
                r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.NoTach });
                r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.Cbxby17, r976_POL.Cbxby18, r976_POL.Cbxby19, r976_POL.Cbxby20, r976_POL.Cbxby21, r976_POL.Cbxby22, r976_POL.Cbxby23, r976_POL.Cbxby24, r976_POL.Cbxby25, r976_POL.Cbxby26, r976_POL.Cbxby27, r976_POL.Cbxby28, r976_POL.Cbxby29, r976_POL.Cbxby30, r976_POL.Cbxby31 });
            }

        }

        #endregion UpdateCheckPG1

        #region UpdateCheckPG2
        /// <summary>
        /// Fills the second-page checkboxes and driver texts, then splits by variant: the default
        /// variant sets only Cbxbxy8 and returns, and the persons variant goes on to Cbxby02 to
        /// Cbxby16.
        /// </summary>
        public void UpdateCheckPG2()
        {

            r9XX.SetValue(this, _rpKonRdc, new string[] {   r976_POL.Cbxbxy2,
                                                            r976_POL.CbxNpav,
                                                            r976_POL.CbxNotim,
                                                            r976_POL.CboxNOdImp});

            // When the loaded error text is not blank, Cj05 becomes strpolicejniKontr, Space, the
            // error, Coma, then the stored Cj05, even if that is empty. Otherwise the stored Cj05
            // is written only if non-empty. Example: error "A" and stored "B" give prefix, space,
            // "A", Coma, "B".
            string err = bbUNKact.LoadErr(_rpKonRdc);
            if (err.Trim() != string.Empty)
                SetValue(r976_POL.Cj05, Fmt.Text, REPLNG.strpolicejniKontr + r976_POL.Space + err + r976_POL.Coma + _rpKonRdc.Params.GetString(r976_POL.Cj05));
            else if (_rpKonRdc.Params.GetString(r976_POL.Cj05) != string.Empty)
                SetValue(r976_POL.Cj05, Fmt.Text, _rpKonRdc.Params.GetString(r976_POL.Cj05));
            // Cj07 and Cj09 are written only when a value is stored, so an empty value leaves the
            // template content.
            if (_rpKonRdc.Params.GetString(r976_POL.Cj07) != string.Empty)
                SetValue(r976_POL.Cj07, Fmt.Text, _rpKonRdc.Params.GetString(r976_POL.Cj07));
            if (_rpKonRdc.Params.GetString(r976_POL.Cj09) != string.Empty)
                SetValue(r976_POL.Cj09, Fmt.Text, _rpKonRdc.Params.GetString(r976_POL.Cj09));

            // The early return keeps Cbxby02 to Cbxby16 out of the default variant, where
            // UpdateCheckPG1 already set them.
            if (_KontrolaFirmTyp == string.Empty)
            {
                r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.Cbxbxy8 });
                return;
            }

            r9XX.SetValue(this, _rpKonRdc, new string[] { r976_POL.Cbxby02, r976_POL.CbxK01, r976_POL.Cbxby03, r976_POL.Cbxby04, r976_POL.Cbxby05, r976_POL.Cbxby06, r976_POL.Cbxby07, r976_POL.Cbxby08, r976_POL.Cbxby09, r976_POL.Cbxby10, r976_POL.Cbxby11, r976_POL.Cbxby12, r976_POL.Cbxby13, r976_POL.Cbxby14, r976_POL.Cbxby15, r976_POL.Cbxby16 });
        }
        #endregion UpdateCheckPG2

        #region Událost ePlanu Kliknuto na aktivní prvek
        /// <summary>
        /// Uděláno kliknutí na aktivní prvek v dokumentu
        /// </summary>
        /// <param name="item">Aktivní prvek</param>
        /// <param name="userParams">Uživatelské parametry události</param>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // The tests are separate ifs, not else-if, so every matching branch runs. Most compare
            // item.Name; the date and help-link branches compare item.LockID. After all branches,
            // the document is rebuilt through UpdateReport unless a help or settings call set
            // _blBack, which is then reset. Clicks on firm, driver, place and user fields raise
            // report events.
            if (item.Name == r976_POL.TownOwner || item.Name == r976_POL.TownOwner01)
                DoReportEvent(lornerex.Welmerio.Reports.REPPOL.FIRM, null);
            if (item.Name == r976_POL.Name || item.Name == r976_POL.TownDriverNum ||
                item.Name == r976_POL.TownDriverCOU || item.Name == r976_POL.TownDriver ||
                item.Name == r976_POL.TownDriverDate)
                DoReportEvent(lornerex.Welmerio.Reports.REPPOL.KRDC, null);
            if (item.Name == r976_POL.TownCo || item.Name == r976_POL.TownCoNum ||
                item.Name == r976_POL.TownCoCOU || item.Name == r976_POL.TownCoMesto ||
                item.Name == r976_POL.TownCoDate)
            {
                // After the event returns, the flag is set so the UpdateReport at the end of this
                // same call reloads the co-driver, even if its ID is unchanged.
                DoReportEvent(lornerex.Welmerio.Reports.REPPOL.KRDC02, null);
                _rpNENI_SPOLUJEZDEC = true;
            }
            if (item.Name == r976_POL.NameCar || item.Name == r976_POL.NameCar03 ||
                item.Name == r976_POL.NameCar05 || item.Name == r976_POL.NameCar06 ||
                item.Name == r976_POL.NameCarPOL || item.Name == r976_POL.NameCar01)
            {
                // Same pattern for the vehicle: raise the event, then force a reload of the car
                // record in the closing UpdateReport.
                DoReportEvent(lornerex.Welmerio.Reports.REPPOL.KRDCVOZIDLO, null);
                _rpNEPOUZIVA_VOZIDLO = true;
            }
            if (item.Name == r976_POL.NameCarJ || item.Name == r976_POL.NameCar03j ||
                item.Name == r976_POL.NameCar05j)
            {
                // Trailer equivalent; _rpPOUZIVA_PRIVES makes UpdateReport reload the trailer
                // while a trailer record exists.
                DoReportEvent(lornerex.Welmerio.Reports.REPPOL.KRDCPRIVES, null);
                _rpPOUZIVA_PRIVES = true;
            }
            if (item.Name == r976_POL.KontrolaMisto)
                DoReportEvent(lornerex.Welmerio.Reports.REPPOL.KONTROLAMISTO, null);
            if (item.Name == r976_POL.PersNumber)
                DoReportEvent(lornerex.Welmerio.Reports.REPUSER.ADRESAUZIVATEL, null);

            // BtnNow stores the current local time under PrkKonDtm; UpdateKon then shows it and
            // checks Cbxblc instead of using the check's CAS.
            if (item.Name == r976_POL.BtnNow)
                _rpKont.Params.SetDateTime(r976_POL.PrkKonDtm, DateTime.Now);
            // Matched by LockID, not Name, so any item locked to PrkKonDtm opens the date edit for
            // the check's stored time.
            if (item.LockID == r976_POL.PrkKonDtm)
                r9XX.XDate(_rpKont, item.LockID, r976_POL.DateTimeEditFormat);
            // Clicking Cbxblc removes the stored time, so UpdateKon falls back to the check's CAS
            // and unchecks the box.
            if (item.Name == r976_POL.Cbxblc)
                r9XX.XDateClear(_rpKont, r976_POL.PrkKonDtm);
            // Edits a default-user parameter through the database helper; _rpUserBlank goes by ref
            // so the helper can request a reload of the user in UpdateReport.
            if (item.Name == r976_POL.PrkKonUze3)
                rXXX.XTextDB(_rpInfo, _rpKonUzeDef, item.Name, ref _rpUserBlank);
            if (item.Name == r976_POL.PrkKonUze2)
                rXXX.XText(_rpKont, item.Name);
            if (item.Name == r976_POL.Cj11)
                rXXX.XText(_rpKont, item.Name);
            if (item.Name == r976_POL.PrkKonUze4)
                rXXX.XText(_rpKont, item.Name);
            if (item.Name == r976_POL.CbxFirZboz)
                rXXX.XText(_rpKont, item.Name);
            if (item.Name == r976_POL.CbxFirOsoby)
                rXXX.XText(_rpKont, item.Name);
            if (item.Name == r976_POL.CbxFirZbOs)
                rXXX.XText(_rpKont, item.Name);
            // NameCar09 edits the car's Cj35 parameter, passing the vehicle reload flag by ref
            // instead of the user flag.
            if (item.Name == r976_POL.NameCar09)
                rXXX.XTextDB(_rpInfo, _rpKonAuto, r976_POL.Cj35, ref _rpNEPOUZIVA_VOZIDLO);
            if (item.Name == r976_POL.Cj01)
                rXXX.XText(_rpKont, item.Name);
            if (item.Name == r976_POL.Cj02)
                rXXX.XText(_rpKont, item.Name);
            if (item.Name == r976_POL.Cj03)
                rXXX.XText(_rpKont, item.Name);
            if (item.Name == r976_POL.Cj04)
                rXXX.XText(_rpKont, item.Name);

            // Provoz vozidel a nákladu
            if (item.Name == r976_POL.CbxZbozi)
            {
                // Goods and persons are kept mutually exclusive; the closing UpdateReport
                // recomputes _KontrolaFirmTyp from them, which switches the layout variant right
                // away.
                _rpKont.FIR_ZBOZI_BOOL = true;
                _rpKont.FIR_OSOBY_BOOL = false;
            }
            if (item.Name == r976_POL.CbxOsoby)
            {
                _rpKont.FIR_OSOBY_BOOL = true;
                _rpKont.FIR_ZBOZI_BOOL = false;
            }
            if (item.Name == r976_POL.CbxOprav)
            {
                // After the combo edit, only an exact DopVnitrostatni sets domestic; any other
                // stored value, empty included, sets international. UpdateTraffic then shows the
                // label for that single flag.
                r9XX.XCombo(_rpKont, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni });
                if (_rpKont.Params.GetString(r976_POL.CbxOprav) == REPLNG.DopVnitrostatni)
                {
                    _rpKont.FIR_VNITROSTATNI_BOOL = true;
                    _rpKont.FIR_MEZINARODNI_BOOL = false;
                }
                else
                {
                    _rpKont.FIR_MEZINARODNI_BOOL = true;
                    _rpKont.FIR_VNITROSTATNI_BOOL = false;
                }
            }
            if (item.Name == r976_POL.CbxDop)
            {
                // Unlike the bool properties above, the own/foreign pair is set through its string
                // fields, using FirTrue and False.
                r9XX.XCombo(_rpKont, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
                if (_rpKont.Params.GetString(r976_POL.CbxDop) == REPLNG.DopVlastni)
                {
                    _rpKont.FIR_VLASTNI = r976_POL.FirTrue;
                    _rpKont.FIR_CIZI = r976_POL.False;
                }
                else
                {
                    _rpKont.FIR_VLASTNI = r976_POL.False;
                    _rpKont.FIR_CIZI = r976_POL.FirTrue;
                }
            }
            // Four-option combo whose stored value UpdateReport writes back only in the persons
            // variant and only when non-empty.
            if (item.Name == r976_POL.CEFIR)
                r9XX.XCombo(_rpKont, item.Name, new string[] {  r976_POL.PrkCombo00,
                                                                r976_POL.PrkCombo01,
                                                                r976_POL.PrkCombo02,
                                                                r976_POL.PrkCombo03});
            // Two-option combo for Cj06, shown by UpdateTraffic when a value is stored.
            if (item.Name == r976_POL.Cj06)
                r9XX.XCombo(_rpKont, item.Name, new string[] { r976_POL.PrkCboxSko, r976_POL.PrkCboxVel });

            // Checkbox clicks toggle state on the driver entry through rXXX.XCheck; the
            // r9XX.SetValue calls in UpdateReport and the UpdateCheckPG methods write it back to
            // the items.
            if (item.Name == r976_POL.CbxKnihaJj)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxParkp)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxHmpre)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.NoTach)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxTach)
                rXXX.XCheck(_rpKonRdc, item.Name);

            if (item.Name == r976_POL.CbxPLXj)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxPLXjp)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxDialP)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxSyste)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxbRZve)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxCAet)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxSper)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxGsm)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxPlays)
                rXXX.XCheck(_rpKonRdc, item.Name);

            if (item.Name == r976_POL.Cbxby01)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby01p)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby01pp)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby01ppp)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby01pppp)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby01ppppp)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby01pppppp)
                rXXX.XCheck(_rpKonRdc, item.Name);

            if (item.Name == r976_POL.Cbxby02)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxK01)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby03)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby04)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby05)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby06)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby07)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby08)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby09)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby10)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby11)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby12)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby13)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby14)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby15)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby16)
                rXXX.XCheck(_rpKonRdc, item.Name);

            if (item.Name == r976_POL.CbxNotim)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CboxNOdImp)
                rXXX.XCheck(_rpKonRdc, item.Name);

            if (item.Name == r976_POL.CbxbSpo)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxbPrN01)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CboxODvC)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxJVo01)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxDop01)
                rXXX.XCheck(_rpKonRdc, item.Name);
            // These four items go through r9XX.XCheckErr instead of rXXX.XCheck.
            if (item.Name == r976_POL.CbxCMis01)
                r9XX.XCheckErr(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxbZZa)
                r9XX.XCheckErr(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxBeZp)
                r9XX.XCheckErr(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxONep)
                r9XX.XCheckErr(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxKnihaJ)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbx03b)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxbPro)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxbAWPm)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxSNor)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxbxy18)
                rXXX.XCheck(_rpKonRdc, item.Name);

            if (item.Name == r976_POL.Cbxby17)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby18)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby19)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby20)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby21)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxbxy28)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby22)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby23)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby24)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby25)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby26)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby27)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby28)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby29)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby30)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxby31)
                rXXX.XCheck(_rpKonRdc, item.Name);

            if (item.Name == r976_POL.Cbxbxy2)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.CbxNpav)
                rXXX.XCheck(_rpKonRdc, item.Name);

            // Řidič
            if (item.Name == r976_POL.Cj05)
                rXXX.XText(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cj07)
                rXXX.XText(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cj09)
                rXXX.XText(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cbxbxy8)
                rXXX.XCheck(_rpKonRdc, item.Name);
            if (item.Name == r976_POL.Cj12)
                rXXX.XText(_rpKont, item.Name);
            // btnSet writes the default user's PrkKonUze5 entry, which UpdateKon shows as the
            // personal number; UserDefItem deletes that same entry.
            if (item.Name == r976_POL.btnSet)
                rXXX.XTextDB(_rpInfo, _rpKonUzeDef, r976_POL.PrkKonUze5, ref _rpUserBlank);
            // Kontext
            if (item.Name == r976_POL.UserDefItem)
                r9XX.ItemDeleteDB(_rpInfo, _rpKonUzeDef, r976_POL.PrkKonUze5, ref _rpUserBlank);
            // btnPrint and UserDbsextItem form the same write/delete pair, keyed by btnPrint.
            if (item.Name == r976_POL.btnPrint)
                rXXX.XTextDB(_rpInfo, _rpKonUzeDef, item.Name, ref _rpUserBlank);
            if (item.Name == r976_POL.UserDbsextItem)
                r9XX.ItemDeleteDB(_rpInfo, _rpKonUzeDef, r976_POL.btnPrint, ref _rpUserBlank);
            // Tisk
            if (item.Name == r976_POL.btnHtmlPreview)
            {
                // Builds a separate r934UNKAct report from the same info, check, driver entry and
                // driver data, and shows it modally with bbStorage.TemporaryCSVFile. The form is
                // disposed when the dialog closes, and this report is then rebuilt by the closing
                // UpdateReport.
                using (frmbbReportPreview frm = new frmbbReportPreview(new r934UNKAct(_rpInfo,
                                                                        _rpKont,
                                                                        _rpKonRdc,
                                                                        _rpDataDriver), bbStorage.TemporaryCSVFile))
                {
                    frm.ShowDialog();
                }
            }
            // Nastavení
            if (item.Name == r976_POL.UserNastItem)
                rXXX.XSet(new String[] { r976_POL.PrkConfigParams }, ref _blBack);

            //Help
            if (item.Name == r976_POL.btnHelp)
                rXXX.XHelp(r976_POL.HelpNazev, ref _blBack);
            // Each help button passes its own topic constant; like settings, these calls can set
            // _blBack to skip the rebuild.
            if (item.Name == r976_POL.BtnHelpRdc)
                rXXX.XHelp(r976_POL.HelpOsoby, ref _blBack);
            if (item.Name == r976_POL.CompCarHelpBTN)
                rXXX.XHelp(r976_POL.HelpVozidlo, ref _blBack);
            if (item.Name == r976_POL.BtnHelpNevm)
                rXXX.XHelp(r976_POL.HelpNevm01, ref _blBack);
            // Items locked to PrkHelpLin pass their LockID itself as the help topic. This is the
            // last branch: after it, the document is rebuilt unless _blBack was set, in which case
            // the flag is reset and the next click rebuilds normally.
            if (item.LockID == r976_POL.PrkHelpLin)
                rXXX.XHelp(item.LockID, ref _blBack);

            // Aktualizace
            if (!_blBack) UpdateReport();
            else _blBack = false;
        }
        #endregion Událost ePlanu Kliknuto na aktivní prvek

    }
}
