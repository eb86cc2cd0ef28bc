/*
 * Builds an interactive two-page inspection protocol from an embedded report template, fills it
 * from an inspection record (_kontrola), a driver inspection record (_kontrolaridici) and related
 * people and vehicle records, and rebuilds it after each click on an active item. MakeReport must
 * run first: it stores the parameters, loads the related records from the database, runs a
 * one-time text initialization and then calls UpdateReport. UpdateReport saves pending edits,
 * clears the document and adds the page blocks again, choosing the goods or the persons variant of
 * each block through _blockSuffix. ActiveItemClicked writes the user's edits into the records'
 * flags and Params, or raises report events, and then calls UpdateReport again unless a helper
 * asked to skip that one rebuild through _noUpdate.
 */
using System;
using System.Drawing;
using System.Text;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Report class; all state lives in the fields below, which MakeReport fills and UpdateReport
    /// and ActiveItemClicked then read and change.
    /// </summary>
    public class r1034SOD : milaBexReport
    {
        /// <summary>
        /// Application and database context from the report parameters; MakeReport opens its
        /// commander from _info.Database, and the update and edit helpers receive it so they can
        /// write changes.
        /// </summary>
        private bbDBAppInfo _info = null;
        /// <summary>
        /// Inspection record; its FIR_ flags and Params decide the page layout and the shown texts,
        /// and many click handlers write straight into it.
        /// </summary>
        private bbKONTROLA _kontrola = null;
        /// <summary>
        /// Driver inspection record; it holds the checkbox and note values, the control window
        /// CAS_OD to CAS_DO, and the ids of the co-driver, vehicle and trailer records.
        /// </summary>
        private bbKONTROLARIDICI _kontrolaridici = null;
        /// <summary>
        /// Co-driver record, or null when none is loaded; UpdateCoDriver shows empty items when it
        /// is null.
        /// </summary>
        private bbKONTROLARIDICI _coDriver = null;
        /// <summary>
        /// Vehicle record, or null. Besides its own data, its Params also hold the override dates
        /// for the car year and the trailer year.
        /// </summary>
        private bbKONTROLAVOZIDLA _car = null;
        private bbKONTROLAVOZIDLA _trailer = null;
        /// <summary>
        /// Driver data; UpdateReport reads its Aetr section to get norms and messages for the
        /// control window.
        /// </summary>
        private bbDataIVRidic _datarid = null;
        /// <summary>
        /// Empty selects the goods variant of each block; a non-empty value is appended to the
        /// block names to select the persons variant. UpdateReport sets it before any section is
        /// filled.
        /// </summary>
        private string _blockSuffix = string.Empty;
        private milaBexReportParams _params = null;
        /// <summary>
        /// Extra persons of this inspection. UpdateReport reads Length without a null check, so
        /// this must already hold an array, possibly empty, before any rebuild.
        /// </summary>
        private bbKONTROLAUZIVATEL[] _users = null;
        /// <summary>
        /// Inspection user record. UpdateKon reads its Params without a null check, so it must be
        /// loaded before a rebuild.
        /// </summary>
        private bbKONTROLAUZIVATEL _user = null;
        private bbUZIVATEL _uzivatel = new bbUZIVATEL();
        /// <summary>
        /// One-shot switch set through ref by the settings and help helpers; when true, the end of
        /// ActiveItemClicked skips the rebuild once and resets it to false.
        /// </summary>
        private bool _noUpdate = false;
        /// <summary>
        /// Id of the co-driver record that was last loaded. UpdateReport compares it with
        /// _kontrolaridici.ID_KSPOLUJEZDEC to see that the record now points to a different
        /// co-driver.
        /// </summary>
        private long _coDriverId = 0;
        /// <summary>
        /// Id of the loaded vehicle, compared with _kontrolaridici.ID_KVOZIDLO in the same way.
        /// </summary>
        private long _carId = 0;
        /// <summary>
        /// Id of the loaded trailer, compared with _kontrolaridici.ID_KPRIVES in the same way.
        /// </summary>
        private long _trailerId = 0;
        /// <summary>
        /// Set by ActiveItemClicked after a co-driver item raised its event, so the next
        /// UpdateReport calls the update helper even when the id is unchanged.
        /// </summary>
        private bool _coDriverChanged = false;
        /// <summary>
        /// Set by car item clicks and also by the car-year and trailer-year edits, because those
        /// dates are stored on the vehicle record.
        /// </summary>
        private bool _carChanged = false;
        /// <summary>
        /// Set when user texts are edited or first initialized; UpdateReport then passes the user
        /// to r9XX.UpdateUser.
        /// </summary>
        private bool _userChanged = false;
        private bool _trailerChanged = false;
        /// <summary>
        /// Norm evaluation state passed by ref to rXXX.PrepareNorms on every rebuild, so its values
        /// carry over from one rebuild to the next.
        /// </summary>
        private AetrResult _aetrResult = null;
        private AetrResults _aetrResults = new AetrResults();

        /// <summary>
        /// Creates the report without loading a template; MakeReport loads one before anything is
        /// drawn.
        /// </summary>
        public r1034SOD()
            : base()
        {
        }

        /// <summary>
        /// Loads the template at construction, so Template is set even before MakeReport runs;
        /// MakeReport loads it again anyway.
        /// </summary>
        public r1034SOD(bbLng lng)
            : base()
        {
            LoadTemplate();
        }

        /// <summary>
        /// Reads the template from the embedded resource and localizes it against this type.
        /// Because MakeReport calls this again, each MakeReport starts from a fresh template and no
        /// state from an earlier run is kept.
        /// </summary>
        private void LoadTemplate()
        {
            Template = bbReportItemDocument.LoadFromResource(global::lornerex.Welmerio.Reports.Properties.Resources.r1034SOD);
            Template.Localize(GetType(), null);
        }

        /// <summary>
        /// Also serves as the prefix of the one-time initialization key in MakeReport, so changing
        /// it makes existing records look uninitialized.
        /// </summary>
        public override string ReportID
        {
            get { return ReportTexts.ReportIdText(); }
        }

        public override string ReportName
        {
            get { return ReportTexts.ReportNameText(); }
        }

        /// <summary>
        /// The report has no description text.
        /// </summary>
        public override string ReportDescription
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Returns a new group object on each read.
        /// </summary>
        public override milaBexReportGroupInfo ReportGroup
        {
            get { return new grpKontrolaRidice(); }
        }

        public override string[] WorkGroups
        {
            // The report belongs to exactly one work group.
            get { return new string[] { ReportTexts.WorkGroup() }; }
        }

        public override System.Drawing.Image ReportIcon
        {
            get { return ReportIcons.KontrolaRidice(); }
        }

        /// <summary>
        /// Enables the report only for the one language that ReportTexts.Language returns, compared
        /// by exact string equality.
        /// </summary>
        protected override bool LanguageEnabledCode(string language)
        {
            return language == ReportTexts.Language();
        }

        /// <summary>
        /// The four parameter kinds MakeReport reads: Info, Kontrola, KontrolaRidici and
        /// DataDriver. Any other member of the parameters is not used.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[] {
                    milaBexReportParams.ReportParamType.AppInfo,
                    milaBexReportParams.ReportParamType.Kontrola,
                    milaBexReportParams.ReportParamType.KontrolaRidici,
                    milaBexReportParams.ReportParamType.DataRidic};
            }
        }

        /// <summary>
        /// Entry point. It stores the parameters, reloads the template, loads all related records
        /// within one database commander, runs the one-time initialization and then draws the
        /// document through UpdateReport.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            // These assignments must happen before the database block, because the loads read
            // _info, _kontrola and _kontrolaridici.
            _info = reportparams.Info;
            _kontrola = reportparams.Kontrola;
            _datarid = reportparams.DataDriver;
            _kontrolaridici = reportparams.KontrolaRidici;
            _params = reportparams;
            // Reloads the template so a repeated MakeReport on the same instance starts from the
            // clean resource.
            LoadTemplate();

            // A single commander serves all of the loads and is disposed when the block ends;
            // later writes go through _info instead.
            using (bbDBCommander c = _info.Database.CreateCommander())
            {
                //uživatele
                _uzivatel = bbUZIVATEL.LoadByID(c, _kontrola.ID_UZIVATEL);
                // Loads the inspection user; UpdateKon and the user-text helpers rely on this
                // result.
                _user = r9XX.LoadUser(c, _kontrola);
                //dodatećné osoby
                _users = bbKONTROLAUZIVATEL.Load(c, _kontrola.ID_KONTROLA, _kontrola.ID_UZIVATEL);
                // Each vehicle or co-driver loader also writes, through ref, the id it loaded.
                // UpdateReport compares that id with the current record to decide on a reload.
                _coDriver = r9XX.LoadCoDriver(c, _kontrolaridici, ref _coDriverId);
                //auto
                _car = r9XX.LoadCar(c, _kontrolaridici, ref _carId);
                //přiveś
                _trailer = r9XX.LoadTrailer(c, _kontrolaridici, ref _trailerId);
            }

            // Runs the first-time text setup only once per driver inspection record. The marker is
            // stored in _kontrolaridici.Params under ReportID plus a suffix, and an empty value
            // means it was never set. On a second MakeReport for the same record the value is no
            // longer empty, so user texts are not initialized again.
            if (_kontrolaridici.Params.GetString(ReportID + ReportTexts.InitParamSuffix()) == string.Empty)
            {
                // Initializes the two user text entries and may set _userChanged, so the following
                // UpdateReport saves them.
                r9XX.FirstInitText(_info, _kontrola, _user, new string[] { ReportTexts.UserNote(), ReportTexts.UserInspector() }, ref _userChanged);

                // Writes the marker right after the setup so a later run skips it.
                _kontrolaridici.Params.SetString(ReportID + ReportTexts.InitParamSuffix(), ReportTexts.InitParamValue());
            }

            // Draws the document for the first time.
            UpdateReport();
        }

        /// <summary>
        /// Rebuilds the whole document from the current state. It first saves or reloads the
        /// related records that changed, then clears the pages and adds page 1, page 2, the extra
        /// persons, the signatures and the end block, in that order. MakeReport calls it, and
        /// ActiveItemClicked calls it after every click unless _noUpdate is set.
        /// </summary>
        public void UpdateReport()
        {
            // Saves pending user text edits before they are drawn.
            if (_userChanged)
                r9XX.UpdateUser(_info, ref _user, ref _userChanged);

            // The driver record now points to another co-driver than the one loaded; for example,
            // if id 12 was loaded and ID_KSPOLUJEZDEC is now 15, the helper runs with the loaded
            // id and object passed by ref.
            if (_coDriverId != _kontrolaridici.ID_KSPOLUJEZDEC)
                r9XX.UpdateCoDriver(_info, _kontrolaridici, ref _coDriver, ref _coDriverId, ref _coDriverChanged);

            // A second call runs when a co-driver item was clicked, but only while a co-driver
            // object exists. In one pass both calls can run, one after the other.
            if (_coDriverChanged && _coDriver != null)
                r9XX.UpdateCoDriver(_info, _kontrolaridici, ref _coDriver, ref _coDriverId, ref _coDriverChanged);

            // The same id check and then the change flag check for the vehicle.
            if (_carId != _kontrolaridici.ID_KVOZIDLO)
                r9XX.UpdateCar(_info, _kontrolaridici, ref _car, ref _carId, ref _carChanged);

            if (_carChanged && _car != null)
                r9XX.UpdateCar(_info, _kontrolaridici, ref _car, ref _carId, ref _carChanged);

            // The same id check and then the change flag check for the trailer.
            if (_trailerId != _kontrolaridici.ID_KPRIVES)
                r9XX.UpdateTrailer(_info, _kontrolaridici, ref _trailer, ref _trailerId, ref _trailerChanged);

            if (_trailerChanged && _trailer != null)
                r9XX.UpdateTrailer(_info, _kontrolaridici, ref _trailer, ref _trailerId, ref _trailerChanged);

            // GO to PAGE1

            Pages.ClearDocument();

            // Picks the block variant. The persons flag selects the persons suffix, and the goods
            // flag then forces the empty suffix. If both flags are true the goods variant wins,
            // and if neither is set the goods variant is used as well.
            if (_kontrola.FIR_OSOBY_BOOL == true)
                _blockSuffix = ReportTexts.BlockSuffixPersons();
            else
                _blockSuffix = string.Empty;

            if (_kontrola.FIR_ZBOZI_BOOL == true)
                _blockSuffix = string.Empty;

            // Block to Protocol

            AddBlock(ReportTexts.BlockPage1() + _blockSuffix);

            // Page 1 note from the driver inspection record, set through the NoEmpty helper.
            rXXX.SetValueNoEmpty(this, _kontrolaridici, ReportTexts.ItemPage1Note());

            // Fills the page 1 sections. UpdateTraffic and UpdateCar read _blockSuffix, so the
            // suffix must be decided before these calls.
            UpdateTraffic();
            UpdateFirm();
            UpdateDriver();
            UpdateCoDriver();
            UpdateKon();
            UpdateCar();
            UpdateTrailer();

            // Prepares the norm results from the driver data and the driver inspection record;
            // both result objects are passed by ref and keep their state between rebuilds.
            rXXX.PrepareNorms(this, _datarid, _kontrolaridici, ref _aetrResult, ref _aetrResults);

            // Collects the data messages and the user phenomena that fall into the control window
            // CAS_OD to CAS_DO of the driver inspection.
            AetrMessages _messayl = rXXX.GetMessOnce(_datarid.Aetr.Messages, _kontrolaridici.CAS_OD, _kontrolaridici.CAS_DO);
            AetrMessages _uzivatelskefenomeny = rXXX.GetMessOnceUser(_datarid.Aetr, _kontrolaridici.CAS_OD, _kontrolaridici.CAS_DO);

            // Sets the message-driven checkboxes, giving the block suffix so the helper can tell
            // the variant.
            r9XX.UpdateCheckboxs(this, _messayl, _kontrolaridici, _blockSuffix);
            r9XX.UpdateCbxByMessUser(this, _uzivatelskefenomeny, _kontrolaridici, _blockSuffix);

            // The stored page 1 checkbox values are applied after the message-driven ones.
            UpdateCheckPG1();

            // GO to PAGE2

            r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckPage2Head() });

            // These two checkboxes are set here only in the goods variant; the persons variant
            // sets them together with two more after page 2 is added.
            if (_blockSuffix == string.Empty)
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckPage2Goods1(), ReportTexts.CheckPage2Goods2() });

            // The goods variant shows the cargo text and the trailer items again. The persons
            // variant shows the three passenger texts and the transport kind.
            if (_blockSuffix == string.Empty)
            {
                SetValue(ReportTexts.ItemCargo(), ReportTexts.PropertyText(), _kontrola.Params.GetString(ReportTexts.ItemCargo()));
                // UpdateTrailer runs a second time at this point in the goods variant, after it
                // already ran for page 1.
                UpdateTrailer();
            }
            else
            {
                r9XX.SetValue(this, _kontrola, new string[] { ReportTexts.ItemPassengers1(), ReportTexts.ItemPassengers2(), ReportTexts.ItemPassengers3() });

                // The transport kind is set only when a value is stored, so otherwise the item
                // keeps its template text.
                if (_kontrola.Params.GetString(ReportTexts.ItemTransportKind()) != string.Empty)
                    SetValue(ReportTexts.ItemTransportKind(), ReportTexts.PropertyText(), _kontrola.Params.GetString(ReportTexts.ItemTransportKind()));
            }

            // Block to Protocol

            AddBlock(ReportTexts.BlockPage2() + _blockSuffix);

            // Page 2 note, taken from the driver inspection record like the page 1 note.
            rXXX.SetValueNoEmpty(this, _kontrolaridici, ReportTexts.ItemPage2Note());

            // PAGE2 Driver

            r9XX.SetValue(this, _kontrolaridici, new string[] {
                 ReportTexts.CheckDriver1(),
                 ReportTexts.CheckDriver2(),
                 ReportTexts.CheckDriver3(),
                 ReportTexts.CheckDriver4(),
                 ReportTexts.CheckDriverErr1(),
                 ReportTexts.CheckDriverErr2(),
                 ReportTexts.CheckDriver5(),
                 ReportTexts.CheckDriver6(),
                 ReportTexts.CheckDriver7(),
                 ReportTexts.CheckDriver8()});

            // Persons variant only: the two goods checkboxes from above plus the two persons
            // checkboxes.
            if (_blockSuffix != string.Empty)
                 r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckPage2Goods1(), ReportTexts.CheckPage2Goods2(), ReportTexts.CheckPage2Persons1(), ReportTexts.CheckPage2Persons2() });

            // PAGE 2 Other

            UpdateCheckPG2();

            // Writes the user's data and personal number into the page.
            r9XX.UserSet(this, _user);
            r9XX.UserPersNumberSet(this, _user);

            // A stored control date equal to DateTime.MinValue means no override is set. In that
            // case the local date of _kontrola.CAS is shown and the override checkbox is cleared;
            // otherwise the stored date is shown and the checkbox is ticked.
            if (_kontrola.Params.GetDateTime(ReportTexts.ItemControlDate()) == DateTime.MinValue)
            {
                SetValue(ReportTexts.ItemControlDate(), ReportTexts.PropertyText(), _kontrola.CAS.ToLocalTime().ToShortDateString());
                SetValue(ReportTexts.ItemControlDateSet(), ReportTexts.PropertyChecked(), false);
            }
            else
            {
                SetValue(ReportTexts.ItemControlDate(), ReportTexts.PropertyText(), _kontrola.Params.GetDateTime(ReportTexts.ItemControlDate()).ToShortDateString());
                SetValue(ReportTexts.ItemControlDateSet(), ReportTexts.PropertyChecked(), true);
            }

            // Adds one extra person block for each additional user, in array order; an empty array
            // adds none.
            if (_users.Length > 0)
            {
                // Each SetValue fills the items of the block that was just added for this user.
                foreach (bbKONTROLAUZIVATEL _kontrolacdoas in _users)
                {
                    AddBlock(ReportTexts.BlockExtraUser());
                    SetValue(ReportTexts.ItemExtraUserName(), ReportTexts.PropertyText(), _kontrolacdoas.STR_KONTROLAKONTROLAUZIVATEL);
                    SetValue(ReportTexts.ItemExtraUserNumber(), ReportTexts.PropertyText(), _kontrolacdoas.OSOBNICISLO);
                }
            }

            // Signatures and the end block come after all extra persons, so they close the
            // document.
            AddBlock(ReportTexts.BlockSignatures());
            AddBlock(ReportTexts.BlockEnd());

            // The remark is set only when one is stored, so otherwise the template text stays.
            if (_kontrolaridici.Params.GetString(ReportTexts.ItemRemark()) != string.Empty)
                SetValue(ReportTexts.ItemRemark(), ReportTexts.PropertyText(), _kontrolaridici.Params.GetString(ReportTexts.ItemRemark()));
        }

        /// <summary>
        /// Sets the traffic scope text from two flags. Both flags give the default text, only one
        /// gives the matching REPLNG text, and neither gives the stored text, or the default when
        /// nothing is stored. Ownership and the extra traffic item are handled in the same way
        /// further down.
        /// </summary>
        public void UpdateTraffic()
        {
            if (_kontrola.FIR_VNITROSTATNI_BOOL && _kontrola.FIR_MEZINARODNI_BOOL)
                SetValue(ReportTexts.ItemTrafficScope(), ReportTexts.PropertyText(), ReportTexts.TrafficScopeDefault());

            if (_kontrola.FIR_VNITROSTATNI_BOOL && !_kontrola.FIR_MEZINARODNI_BOOL)
                SetValue(ReportTexts.ItemTrafficScope(), ReportTexts.PropertyText(), (string)REPLNG.DopVnitrostatni);

            if (!_kontrola.FIR_VNITROSTATNI_BOOL && _kontrola.FIR_MEZINARODNI_BOOL)
                SetValue(ReportTexts.ItemTrafficScope(), ReportTexts.PropertyText(), (string)REPLNG.DopMezinarodni);

            // This case matches what the scope click handler leaves behind: it clears both flags
            // for any choice other than the two fixed ones, so the stored text is shown here.
            if (!_kontrola.FIR_VNITROSTATNI_BOOL && !_kontrola.FIR_MEZINARODNI_BOOL)
                if (_kontrola.Params.GetString(ReportTexts.ItemTrafficScope()) == string.Empty)
                    SetValue(ReportTexts.ItemTrafficScope(), ReportTexts.PropertyText(), ReportTexts.TrafficScopeDefault());
                else
                    SetValue(ReportTexts.ItemTrafficScope(), ReportTexts.PropertyText(), _kontrola.Params.GetString(ReportTexts.ItemTrafficScope()));

            // Exactly one ownership flag set shows its REPLNG text in both variants.
            if (_kontrola.FIR_VLASTNI_BOOL && !_kontrola.FIR_CIZI_BOOL)
                SetValue(ReportTexts.ItemTrafficOwnership(), ReportTexts.PropertyText(), (string)REPLNG.DopVlastni);

            if (!_kontrola.FIR_VLASTNI_BOOL && _kontrola.FIR_CIZI_BOOL)
                SetValue(ReportTexts.ItemTrafficOwnership(), ReportTexts.PropertyText(), (string)REPLNG.DopCizi);

            // Goods variant. With neither flag set, the stored text is shown, or when nothing is
            // stored the two options joined by TextOr and followed by TextOnlyFor. With both flags
            // set, the stored text is shown as it is.
            if (_blockSuffix == string.Empty)
            {
                if (!_kontrola.FIR_VLASTNI_BOOL && !_kontrola.FIR_CIZI_BOOL)
                    if (_kontrola.Params.GetString(ReportTexts.ItemTrafficOwnership()) == string.Empty)
                        SetValue(ReportTexts.ItemTrafficOwnership(), ReportTexts.PropertyText(), (string)REPLNG.DopVlastni + ReportTexts.TextOr() + (string)REPLNG.DopCizi + ReportTexts.TextOnlyFor());
                    else
                        SetValue(ReportTexts.ItemTrafficOwnership(), ReportTexts.PropertyText(), _kontrola.Params.GetString(ReportTexts.ItemTrafficOwnership()));

                if (_kontrola.FIR_VLASTNI_BOOL && _kontrola.FIR_CIZI_BOOL)
                    SetValue(ReportTexts.ItemTrafficOwnership(), ReportTexts.PropertyText(), _kontrola.Params.GetString(ReportTexts.ItemTrafficOwnership()));
            }
            else
            {
                // Persons variant. Both flags set and neither flag set give the same result: the
                // two options joined by TextOr, with no stored text and no trailing TextOnlyFor.
                if (!_kontrola.FIR_VLASTNI_BOOL && !_kontrola.FIR_CIZI_BOOL)
                    SetValue(ReportTexts.ItemTrafficOwnership(), ReportTexts.PropertyText(), (string)REPLNG.DopVlastni + ReportTexts.TextOr() + (string)REPLNG.DopCizi);

                if (_kontrola.FIR_VLASTNI_BOOL && _kontrola.FIR_CIZI_BOOL)
                    SetValue(ReportTexts.ItemTrafficOwnership(), ReportTexts.PropertyText(), (string)REPLNG.DopVlastni + ReportTexts.TextOr() + (string)REPLNG.DopCizi);
            }

            // The extra traffic item is set only when a value is stored.
            if (_kontrola.Params.GetString(ReportTexts.ItemTrafficExtra()) != string.Empty)
                SetValue(ReportTexts.ItemTrafficExtra(), ReportTexts.PropertyText(), _kontrola.Params.GetString(ReportTexts.ItemTrafficExtra()));
        }

        /// <summary>
        /// Firm data from the inspection record. The address is written as a table of three values
        /// in the order street, city, postal code field.
        /// </summary>
        public void UpdateFirm()
        {
            SetValue(ReportTexts.ItemFirmName(), ReportTexts.PropertyText(), _kontrola.FRM_NAZEV);
            r9XX.SetValueTable(this, ReportTexts.ItemFirmAddress(), new string[] { _kontrola.FRM_ULICE, _kontrola.FRM_MESTO, _kontrola.FRM_PSC });
            r9XX.SetValueTable(this, ReportTexts.ItemFirmIco(), _kontrola.FRM_ICO_NOGUID);
            r9XX.SetValueTable(this, ReportTexts.ItemFirmState(), _kontrola.FRM_STAT_STR);
        }

        /// <summary>
        /// Driver section. With a driver record, the name is joined from the three name parts with
        /// TextSpace and the rest goes into the tables; with null, every driver item is emptied so
        /// no value from an earlier state remains.
        /// </summary>
        public void UpdateDriver()
        {
            if (_kontrolaridici != null)
            {
                SetValue(ReportTexts.ItemDriverName(), ReportTexts.PropertyText(), _kontrolaridici.JMENO + ReportTexts.TextSpace() + _kontrolaridici.PRIJMENI + ReportTexts.TextSpace() + _kontrolaridici.PRIPIS);
                r9XX.SetValueTable(this, ReportTexts.ItemDriverAddress(), new string[] { _kontrolaridici.ULICE, _kontrolaridici.MESTO, _kontrolaridici.PSC });
                r9XX.SetValueTable(this, ReportTexts.ItemDriverState(), _kontrolaridici.STR_STAT);
                r9XX.SetValueTable(this, ReportTexts.ItemDriverLicence(), _kontrolaridici.CISLO_RP);
                r9XX.SetValueTable(this, ReportTexts.ItemDriverBirth(), _kontrolaridici.DATNAROZ);
            }
            else
            {
                SetValue(ReportTexts.ItemDriverName(), ReportTexts.PropertyText(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { ReportTexts.ItemDriverAddress(), ReportTexts.ItemDriverState(), ReportTexts.ItemDriverLicence() });
                SetValue(ReportTexts.ItemDriverBirth(), ReportTexts.PropertyText(), string.Empty);
            }
        }

        /// <summary>
        /// Co-driver section, built the same way as the driver section but from the loaded
        /// _coDriver, which can be null when none is assigned.
        /// </summary>
        public void UpdateCoDriver()
        {
            if (_coDriver != null)
            {
                SetValue(ReportTexts.ItemCoDriverName(), ReportTexts.PropertyText(), _coDriver.JMENO + ReportTexts.TextSpace() + _coDriver.PRIJMENI + ReportTexts.TextSpace() + _coDriver.PRIPIS);
                r9XX.SetValueTable(this, ReportTexts.ItemCoDriverAddress(), new string[] { _coDriver.ULICE, _coDriver.MESTO, _coDriver.PSC });
                r9XX.SetValueTable(this, ReportTexts.ItemCoDriverState(), _coDriver.STR_STAT);
                r9XX.SetValueTable(this, ReportTexts.ItemCoDriverLicence(), _coDriver.CISLO_RP);
                r9XX.SetValueTable(this, ReportTexts.ItemCoDriverBirth(), _coDriver.DATNAROZ);
            }
            else
            {
                SetValue(ReportTexts.ItemCoDriverName(), ReportTexts.PropertyText(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { ReportTexts.ItemCoDriverAddress(), ReportTexts.ItemCoDriverState(), ReportTexts.ItemCoDriverLicence() });
                SetValue(ReportTexts.ItemCoDriverBirth(), ReportTexts.PropertyText(), string.Empty);
            }
        }

        /// <summary>
        /// Inspector, case number, the two control texts, the control day and time, the place, and
        /// the checked period. _user must be loaded, as it is read without a null check.
        /// </summary>
        public void UpdateKon()
        {
            SetValue(ReportTexts.UserInspector(), ReportTexts.PropertyText(), _user.Params.GetString(ReportTexts.UserInspector()));
            SetValue(ReportTexts.ItemControlNumber(), ReportTexts.PropertyText(), _kontrola.CJ);
            SetValue(ReportTexts.ItemControlText1(), ReportTexts.PropertyText(), _kontrola.Params.GetString(ReportTexts.ItemControlText1()));
            SetValue(ReportTexts.ItemControlText2(), ReportTexts.PropertyText(), _kontrola.Params.GetString(ReportTexts.ItemControlText2()));

            // DateTime.MinValue means no stored control time, so day and time come from
            // _kontrola.CAS in local time and the checkbox is cleared. A click on the time-now
            // item stores DateTime.Now here, and the checkbox is then ticked.
            if (_kontrola.Params.GetDateTime(ReportTexts.ItemControlTime()) == DateTime.MinValue)
            {
                SetValue(ReportTexts.ItemControlDay(), ReportTexts.PropertyText(), _kontrola.CAS.ToLocalTime().ToString(ReportTexts.FormatDay()));
                SetValue(ReportTexts.ItemControlTime(), ReportTexts.PropertyText(), _kontrola.CAS.ToLocalTime().ToString(ReportTexts.FormatTime()));
                SetValue(ReportTexts.ItemControlTimeSet(), ReportTexts.PropertyChecked(), false);
            }
            else
            {
                SetValue(ReportTexts.ItemControlDay(), ReportTexts.PropertyText(), _kontrola.Params.GetDateTime(ReportTexts.ItemControlTime()).ToString(ReportTexts.FormatDay()));
                SetValue(ReportTexts.ItemControlTime(), ReportTexts.PropertyText(), _kontrola.Params.GetDateTime(ReportTexts.ItemControlTime()).ToString(ReportTexts.FormatTime()));
                SetValue(ReportTexts.ItemControlTimeSet(), ReportTexts.PropertyChecked(), true);
            }

            SetValue(ReportTexts.ItemControlPlace(), ReportTexts.PropertyText(), _kontrola.MISTO_KONTROLY);
            // The period reads as the local CAS_OD formatted with FormatPeriod, then the
            // separator, then CAS_DO as formatted by Fmt.GetCheckTo.
            SetValue(ReportTexts.ItemControlPeriod(), ReportTexts.PropertyText(), _kontrolaridici.CAS_OD.ToLocalTime().ToString(ReportTexts.FormatPeriod()) + ReportTexts.TextPeriodSeparator() + Fmt.GetCheckTo(_kontrolaridici.CAS_DO.ToLocalTime()));
        }

        /// <summary>
        /// Vehicle section. When no vehicle is loaded, every vehicle item including the year and
        /// its checkbox is emptied or cleared.
        /// </summary>
        public void UpdateCar()
        {
            if (_car != null)
            {
                SetValue(ReportTexts.ItemCarSpz(), ReportTexts.PropertyText(), _car.SPZ);
                r9XX.SetValueTable(this, ReportTexts.ItemCarType(), _car.ZNACKA + ReportTexts.TextSpace() + _car.TYP);
                r9XX.SetValueTable(this, ReportTexts.ItemCarState(), _car.STATEVID_STR);

                // The year shows the override date from the vehicle's Params when one is set,
                // otherwise the ROKVYR value, and the checkbox marks which of the two is shown.
                if (_car.Params.GetDateTime(ReportTexts.ParamCarYearDate()) == DateTime.MinValue)
                {
                    SetValue(ReportTexts.ItemCarYear(), ReportTexts.PropertyText(), _car.ROKVYR.ToString());
                    SetValue(ReportTexts.ItemCarYearSet(), ReportTexts.PropertyChecked(), false);
                }
                else
                {
                    SetValue(ReportTexts.ItemCarYear(), ReportTexts.PropertyText(), _car.Params.GetDateTime(ReportTexts.ParamCarYearDate()).ToShortDateString());
                    SetValue(ReportTexts.ItemCarYearSet(), ReportTexts.PropertyChecked(), true);
                }

                r9XX.SetValueTable(this, ReportTexts.ItemCarWeight(), _car.HMOTNOST);
                r9XX.SetValueTable(this, ReportTexts.ItemCarTachograph(), _car.STR_TACHOGRAF);

                // Persons variant only: the extra vehicle text is shown and its item is ticked.
                if (_blockSuffix != string.Empty)
                {
                    SetValue(ReportTexts.ItemCarExtra(), ReportTexts.PropertyText(), _car.Params.GetString(ReportTexts.ParamCarExtra()).ToString());
                    SetValue(ReportTexts.ItemCarExtra(), ReportTexts.PropertyChecked(), true);
                }
            }
            else
            {
                SetValue(ReportTexts.ItemCarSpz(), ReportTexts.PropertyText(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { ReportTexts.ItemCarType(), ReportTexts.ItemCarState(), ReportTexts.ItemCarYear(), ReportTexts.ItemCarWeight() });
                r9XX.SetValueEmpty(this, ReportTexts.ItemCarTachograph());
                SetValue(ReportTexts.ItemCarYear(), ReportTexts.PropertyChecked(), false);
                SetValue(ReportTexts.ItemCarYearSet(), ReportTexts.PropertyChecked(), false);

                if (_blockSuffix != string.Empty)
                {
                    SetValue(ReportTexts.ItemCarExtra(), ReportTexts.PropertyText(), string.Empty);
                    SetValue(ReportTexts.ItemCarExtra(), ReportTexts.PropertyChecked(), false);
                }
            }
        }

        /// <summary>
        /// Trailer section. The trailer year override is read from the vehicle's Params under
        /// ParamTrailerYearDate, which is where the trailer-year click handler stores it.
        /// </summary>
        public void UpdateTrailer()
        {
            if (_trailer != null)
            {
                SetValue(ReportTexts.ItemTrailerSpz(), ReportTexts.PropertyText(), _trailer.SPZ);
                r9XX.SetValueTable(this, ReportTexts.ItemTrailerState(), _trailer.STATEVID_STR);
                r9XX.SetValueTable(this, ReportTexts.ItemTrailerWeight(), _trailer.HMOTNOST);
                // Make and type are joined with TextSpace through the rXXX table helper.
                rXXX.SetValueTable(this, ReportTexts.ItemTrailerType(), new string[] { _trailer.ZNACKA, _trailer.TYP }, ReportTexts.TextSpace());

                // The null check on _car comes first, so without a vehicle the trailer's own
                // ROKVYR is shown and the override is never read.
                if (_car == null || _car.Params.GetDateTime(ReportTexts.ParamTrailerYearDate()) == DateTime.MinValue)
                {
                    SetValue(ReportTexts.ItemTrailerYear(), ReportTexts.PropertyText(), _trailer.ROKVYR.ToString());
                    SetValue(ReportTexts.ItemTrailerYearSet(), ReportTexts.PropertyChecked(), false);
                }
                else
                {
                    SetValue(ReportTexts.ItemTrailerYear(), ReportTexts.PropertyText(), _car.Params.GetDateTime(ReportTexts.ParamTrailerYearDate()).ToShortDateString());
                    SetValue(ReportTexts.ItemTrailerYearSet(), ReportTexts.PropertyChecked(), true);
                }
            }
            else
            {
                SetValue(ReportTexts.ItemTrailerSpz(), ReportTexts.PropertyText(), string.Empty);
                r9XX.SetValueEmpty(this, new string[] { ReportTexts.ItemTrailerState(), ReportTexts.ItemTrailerWeight(), ReportTexts.ItemTrailerType(), ReportTexts.ItemTrailerYear() });
                SetValue(ReportTexts.ItemTrailerYear(), ReportTexts.PropertyChecked(), false);
                SetValue(ReportTexts.ItemTrailerYearSet(), ReportTexts.PropertyChecked(), false);
            }
        }

        /// <summary>
        /// Writes the stored page 1 checkbox groups from the driver inspection record. Work time,
        /// periods, rests and records are written in both variants; the goods or persons groups are
        /// written by variant.
        /// </summary>
        public void UpdateCheckPG1()
        {
            #region Checkboxes
            r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckWorkTime1(), ReportTexts.CheckWorkTime2() });
            r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckPeriod1(), ReportTexts.CheckPeriod2(), ReportTexts.CheckPeriod3() });
            r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckRest1(), ReportTexts.CheckRest2(), ReportTexts.CheckRest3(), ReportTexts.CheckRest4(), ReportTexts.CheckRest5(), ReportTexts.CheckRest6(), ReportTexts.CheckRest7() });
            r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckRecords(), ReportTexts.CheckRecords1(), ReportTexts.CheckRecords2(), ReportTexts.CheckRecords3() });

            if (_blockSuffix == string.Empty)
            {
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckGoodsA1(), ReportTexts.CheckGoodsA2(), ReportTexts.CheckGoodsA3() });
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckGoodsB1(), ReportTexts.CheckGoodsB2(), ReportTexts.CheckGoodsB3(), ReportTexts.CheckGoodsB4(), ReportTexts.CheckGoodsB5(), ReportTexts.CheckGoodsB6(), ReportTexts.CheckGoodsB7(), ReportTexts.CheckGoodsB8(), ReportTexts.CheckGoodsB9(), ReportTexts.CheckGoodsB10(), ReportTexts.CheckGoodsC1(), ReportTexts.CheckGoodsC2(), ReportTexts.CheckGoodsC3(), ReportTexts.CheckGoodsC4(), ReportTexts.CheckGoodsC5(), ReportTexts.CheckGoodsC6(), ReportTexts.CheckGoodsC7(), ReportTexts.CheckGoodsC8(), ReportTexts.CheckPage2Goods2() });
            }
            else
            {
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckPersonsA(), ReportTexts.CheckRecords() });
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckPersonsB1(), ReportTexts.CheckPersonsB2(), ReportTexts.CheckPersonsB3(), ReportTexts.CheckPersonsB4(), ReportTexts.CheckPersonsB5(), ReportTexts.CheckPersonsB6(), ReportTexts.CheckPersonsB7(), ReportTexts.CheckPersonsB8(), ReportTexts.CheckPersonsB9(), ReportTexts.CheckPersonsB10(), ReportTexts.CheckPersonsB11(), ReportTexts.CheckPersonsB12(), ReportTexts.CheckPersonsB13(), ReportTexts.CheckPersonsB14() });
            }
            #endregion Checkboxes
        }

        /// <summary>
        /// Writes the stored page 2 result and rating checkboxes, the summary texts when they are
        /// present, and the variant-specific outcome groups.
        /// </summary>
        public void UpdateCheckPG2()
        {
            r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckResult1(), ReportTexts.CheckResult2() });
            r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckRating1(), ReportTexts.CheckRating2(), ReportTexts.CheckRating3() });
            r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckRating4() });

            // The summaries are set only when not empty, so otherwise the template text stays.
            if (_kontrolaridici.Params.GetString(ReportTexts.ItemSummary()) != string.Empty)
                SetValue(ReportTexts.ItemSummary(), ReportTexts.PropertyText(), _kontrolaridici.Params.GetString(ReportTexts.ItemSummary()));

            if (_kontrolaridici.Params.GetString(ReportTexts.ItemSummaryExtra()) != string.Empty)
                SetValue(ReportTexts.ItemSummaryExtra(), ReportTexts.PropertyText(), _kontrolaridici.Params.GetString(ReportTexts.ItemSummaryExtra()));

            // Each variant writes its own list of checkbox names through the same r9XX.SetValue
            // call.
            if (_blockSuffix == string.Empty)
            {
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckOutcome1(), ReportTexts.CheckOutcome2() });
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckOutcome3() });
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckOutcome4(), ReportTexts.CheckOutcome5() });
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckPersonsB1(), ReportTexts.CheckPersonsB15(), ReportTexts.CheckPersonsB2(), ReportTexts.CheckPersonsB3(), ReportTexts.CheckPersonsB4() });
            }
            else
            {
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckGoodsB1(), ReportTexts.CheckGoodsB2(), ReportTexts.CheckGoodsB3(), ReportTexts.CheckGoodsB4(), ReportTexts.CheckGoodsB5(), ReportTexts.CheckGoodsB6(), ReportTexts.CheckGoodsB7(), ReportTexts.CheckGoodsB8(), ReportTexts.CheckGoodsB9(), ReportTexts.CheckOutcome1(), ReportTexts.CheckOutcome2(), ReportTexts.CheckGoodsB10(), ReportTexts.CheckGoodsC1(), ReportTexts.CheckGoodsC2(), ReportTexts.CheckGoodsC3(), ReportTexts.CheckGoodsC4(), ReportTexts.CheckGoodsC5(), ReportTexts.CheckGoodsC6(), ReportTexts.CheckGoodsC7(), ReportTexts.CheckGoodsC8(), ReportTexts.CheckPage2Goods2() });
                r9XX.SetValue(this, _kontrolaridici, new string[] { ReportTexts.CheckPersonsErr() });
            }
        }


        #region Action
        /// <summary>
        /// Dispatches a click by comparing item.Name, and in two places item.LockID, with the known
        /// item names. The checks are independent ifs without else, so an item that matches several
        /// of them runs each matching handler. At the end the whole report is rebuilt, unless a
        /// helper set _noUpdate.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
        {
            // Firm and driver items only raise a report event; the driver is not reloaded here,
            // since the next rebuild reads the same driver record.
            if ((item.Name == ReportTexts.ItemFirmName() || item.Name == ReportTexts.ItemFirmAddress()))
                DoReportEvent(ReportTexts.EventDopravce(), null);

            if ((item.Name == ReportTexts.ItemDriverName() || item.Name == ReportTexts.ItemDriverLicence() || item.Name == ReportTexts.ItemDriverState() || item.Name == ReportTexts.ItemDriverAddress() || item.Name == ReportTexts.ItemDriverBirth()))
                DoReportEvent(ReportTexts.EventRidic(), null);

            if ((item.Name == ReportTexts.ItemCoDriverName() || item.Name == ReportTexts.ItemCoDriverLicence() || item.Name == ReportTexts.ItemCoDriverState() || item.Name == ReportTexts.ItemCoDriverAddress() || item.Name == ReportTexts.ItemCoDriverBirth()))
            {
                // The change flag is set after the event so the following UpdateReport calls the
                // co-driver update helper even when the id is unchanged.
                DoReportEvent(ReportTexts.EventSpolujezdec(), null);
                _coDriverChanged = true;
            }

            if ((item.Name == ReportTexts.ItemCarSpz() || item.Name == ReportTexts.ItemCarState() || item.Name == ReportTexts.ItemCarWeight() || item.Name == ReportTexts.ItemCarTachograph() || item.Name == ReportTexts.ItemCarType()))
            {
                // The same pattern for vehicle items, which set _carChanged.
                DoReportEvent(ReportTexts.EventVozidlo(), null);
                _carChanged = true;
            }

            if ((item.Name == ReportTexts.ItemTrailerSpz() || item.Name == ReportTexts.ItemTrailerState() || item.Name == ReportTexts.ItemTrailerWeight() || item.Name == ReportTexts.ItemTrailerType()))
            {
                // The same pattern for trailer items, which set _trailerChanged.
                DoReportEvent(ReportTexts.EventPrives(), null);
                _trailerChanged = true;
            }

            if ((item.Name == ReportTexts.ItemControlPlace()))
                DoReportEvent(ReportTexts.EventMisto(), null);

            if ((item.Name == ReportTexts.ItemControlNumber()))
                DoReportEvent(ReportTexts.EventCj(), null);

            // Stores the current time as the control time override; UpdateKon then shows it and
            // ticks the checkbox.
            if ((item.Name == ReportTexts.ItemControlTimeNow()))
                _kontrola.Params.SetDateTime(ReportTexts.ItemControlTime(), DateTime.Now);

            // This handler compares item.LockID rather than the name, so any item locked to the
            // control time opens the date editor.
            if (item.LockID == ReportTexts.ItemControlTime())
                r9XX.XDate(_kontrola, item.LockID, ReportTexts.CaptionControlTime());

            // Clears the override, so UpdateKon falls back to _kontrola.CAS and clears the
            // checkbox.
            if (item.Name == ReportTexts.ItemControlTimeSet())
                r9XX.XDateClear(_kontrola, ReportTexts.ItemControlTime());

            // Database-backed text edit of the user; it may set _userChanged, and UpdateReport
            // then saves the edit.
            if (item.Name == ReportTexts.UserInspector())
                rXXX.XTextDB(_info, _user, item.Name, ref _userChanged);

            // Page notes are plain text edits stored on the driver inspection record.
            if (item.Name == ReportTexts.ItemPage1Note())
                rXXX.XText(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.ItemPage2Note())
                rXXX.XText(_kontrolaridici, item.Name);

            // Both year overrides are stored on the vehicle record with _carChanged, including the
            // trailer year, which matches where UpdateTrailer reads it.
            if (item.Name == ReportTexts.ItemCarYear())
                rXXX.XDateDB(_info, _car, ReportTexts.ParamCarYearDate(), ref _carChanged);

            if (item.Name == ReportTexts.ItemTrailerYear())
                rXXX.XDateDB(_info, _car, ReportTexts.ParamTrailerYearDate(), ref _carChanged);

            // Clearing an override makes UpdateCar or UpdateTrailer show ROKVYR again.
            if (item.Name == ReportTexts.ItemCarYearSet())
                rXXX.XDateDBClear(_info, _car, ReportTexts.ParamCarYearDate(), ref _carChanged);

            if (item.Name == ReportTexts.ItemTrailerYearSet())
                rXXX.XDateDBClear(_info, _car, ReportTexts.ParamTrailerYearDate(), ref _carChanged);

            // Control texts, cargo, passengers and notes are text edits stored on the inspection
            // record.
            if (item.Name == ReportTexts.ItemControlText2())
                rXXX.XText(_kontrola, item.Name);

            if (item.Name == ReportTexts.ItemCargo())
                rXXX.XText(_kontrola, item.Name);

            if (item.Name == ReportTexts.ItemControlText1())
                rXXX.XText(_kontrola, item.Name);

            if (item.Name == ReportTexts.ItemPassengers1())
                rXXX.XText(_kontrola, item.Name);

            if (item.Name == ReportTexts.ItemPassengers2())
                rXXX.XText(_kontrola, item.Name);

            if (item.Name == ReportTexts.ItemPassengers3())
                rXXX.XText(_kontrola, item.Name);

            // The extra vehicle text is saved through the database helper and marks the vehicle as
            // changed.
            if (item.Name == ReportTexts.ItemCarExtra())
                rXXX.XTextDB(_info, _car, ReportTexts.ParamCarExtra(), ref _carChanged);

            if (item.Name == ReportTexts.ItemNote1())
                rXXX.XText(_kontrola, item.Name);

            if (item.Name == ReportTexts.ItemNote2())
                rXXX.XText(_kontrola, item.Name);

            if (item.Name == ReportTexts.ItemNote3())
                rXXX.XText(_kontrola, item.Name);

            if (item.Name == ReportTexts.ItemNote4())
                rXXX.XText(_kontrola, item.Name);

            // Switches to the goods variant by setting the goods flag and clearing the persons
            // flag; the rebuild at the end then chooses the empty block suffix.
            if (item.Name == ReportTexts.ItemGoodsTransport())
            {
                _kontrola.FIR_ZBOZI_BOOL = true;
                _kontrola.FIR_OSOBY_BOOL = false;
            }

            // Switches to the persons variant by setting the persons flag and clearing the goods
            // flag.
            if (item.Name == ReportTexts.ItemPersonsTransport())
            {
                _kontrola.FIR_OSOBY_BOOL = true;
                _kontrola.FIR_ZBOZI_BOOL = false;
            }

            // After the combo choice, the stored text is mapped back onto the two scope flags. For
            // example, choosing TrafficScopeOther clears both flags, and UpdateTraffic then shows
            // the stored text.
            if (item.Name == ReportTexts.ItemTrafficScope())
            {
                r9XX.XCombo(_kontrola, item.Name, new string[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni, ReportTexts.TrafficScopeOther() });

                if (_kontrola.Params.GetString(ReportTexts.ItemTrafficScope()) == (string)REPLNG.DopVnitrostatni)
                {
                    _kontrola.FIR_VNITROSTATNI_BOOL = true;
                    _kontrola.FIR_MEZINARODNI_BOOL = false;
                }

                if (_kontrola.Params.GetString(ReportTexts.ItemTrafficScope()) == (string)REPLNG.DopMezinarodni)
                {
                    _kontrola.FIR_MEZINARODNI_BOOL = true;
                    _kontrola.FIR_VNITROSTATNI_BOOL = false;
                }

                if (_kontrola.Params.GetString(ReportTexts.ItemTrafficScope()) != (string)REPLNG.DopVnitrostatni && _kontrola.Params.GetString(ReportTexts.ItemTrafficScope()) != (string)REPLNG.DopMezinarodni)
                {
                    _kontrola.FIR_MEZINARODNI_BOOL = false;
                    _kontrola.FIR_VNITROSTATNI_BOOL = false;
                }
            }

            // The goods variant offers the extra OwnershipOther choice, while the persons variant
            // offers only the two fixed choices.
            if (item.Name == ReportTexts.ItemTrafficOwnership())
            {
                if (_blockSuffix == string.Empty)
                    r9XX.XCombo(_kontrola, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi, ReportTexts.OwnershipOther() });
                else
                    r9XX.XCombo(_kontrola, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });

                // Ownership is written through the FIR_VLASTNI and FIR_CIZI values using FlagTrue
                // and FlagFalse, while UpdateTraffic reads the _BOOL forms. Any choice other than
                // the two fixed ones clears both.
                if (_kontrola.Params.GetString(ReportTexts.ItemTrafficOwnership()) == (string)REPLNG.DopVlastni)
                {
                    _kontrola.FIR_VLASTNI = ReportTexts.FlagTrue();
                    _kontrola.FIR_CIZI = ReportTexts.FlagFalse();
                }

                if (_kontrola.Params.GetString(ReportTexts.ItemTrafficOwnership()) == (string)REPLNG.DopCizi)
                {
                    _kontrola.FIR_VLASTNI = ReportTexts.FlagFalse();
                    _kontrola.FIR_CIZI = ReportTexts.FlagTrue();
                }

                if (_kontrola.Params.GetString(ReportTexts.ItemTrafficOwnership()) != (string)REPLNG.DopCizi && _kontrola.Params.GetString(ReportTexts.ItemTrafficOwnership()) != (string)REPLNG.DopVlastni)
                {
                    _kontrola.FIR_VLASTNI = ReportTexts.FlagFalse();
                    _kontrola.FIR_CIZI = ReportTexts.FlagFalse();
                }
            }

            // Transport kind and extra traffic are plain combo choices stored on the inspection
            // record; no flags change.
            if (item.Name == ReportTexts.ItemTransportKind())
                r9XX.XCombo(_kontrola, item.Name, new string[] { ReportTexts.TransportKind1(), ReportTexts.TransportKind2(), ReportTexts.TransportKind3(), ReportTexts.TransportKind4() });

            if (item.Name == ReportTexts.ItemTrafficExtra())
                r9XX.XCombo(_kontrola, item.Name, new string[] { ReportTexts.TrafficExtra1(), ReportTexts.TrafficExtra2() });

            // Each checkbox click toggles a stored value on the driver inspection record. The same
            // names are passed with _kontrolaridici to r9XX.SetValue in the update methods when
            // the page is drawn.
            if (item.Name == ReportTexts.CheckGeneral1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGeneral2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGeneral3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsA())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGeneral4())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckWorkTime1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckWorkTime2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPeriod1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPeriod2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPeriod3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsA1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsA4())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsA2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsA3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRest1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRest2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRest3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRest4())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRest5())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRest6())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRest7())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRecords())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPage2Head())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRecords1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRecords2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRecords3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB4())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB5())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB6())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB7())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB8())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB9())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPage2Goods1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckOutcome1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckOutcome2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsB10())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsC1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsC2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsC3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsC4())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsC5())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsC6())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsC7())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckGoodsC8())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPage2Goods2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriver1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriver2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriver3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriver4())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPage2Persons1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            // CHECKS
            if (item.Name == ReportTexts.CheckDriverErr1())
                r9XX.XCheckErr(_kontrolaridici, item.Name);

            // The error checkboxes use r9XX.XCheckErr instead of rXXX.XCheck.
            if (item.Name == ReportTexts.CheckPersonsErr())
                r9XX.XCheckErr(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriverErr2())
                r9XX.XCheckErr(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriverErr3())
                r9XX.XCheckErr(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriver5())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriver6())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriver7())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckDriver8())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPage2Persons2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPage2Persons3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckOutcome4())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckOutcome5())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB15())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB4())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB16())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB5())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB6())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB7())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB8())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB9())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB10())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB11())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB12())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB13())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckPersonsB14())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckResult1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckResult2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRating1())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRating2())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRating3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckRating4())
                rXXX.XCheck(_kontrolaridici, item.Name);

            // Summary and remark texts are stored on the driver inspection record and shown only
            // when not empty.
            if (item.Name == ReportTexts.ItemSummary())
                rXXX.XText(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.ItemSummaryExtra())
                rXXX.XText(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.ItemRemark())
                rXXX.XText(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.CheckOutcome3())
                rXXX.XCheck(_kontrolaridici, item.Name);

            if (item.Name == ReportTexts.ItemInspectorNote())
                rXXX.XText(_kontrola, item.Name);

            // Edit and delete of the first user note both target the UserNote key and set
            // _userChanged; the second note works in the same way with UserNote2.
            if (item.Name == ReportTexts.ItemUserNoteEdit())
                rXXX.XTextDB(_info, _user, ReportTexts.UserNote(), ref _userChanged);

            if (item.Name == ReportTexts.ItemUserNoteDelete())
                r9XX.ItemDeleteDB(_info, _user, ReportTexts.UserNote(), ref _userChanged);

            if (item.Name == ReportTexts.UserNote2())
                rXXX.XTextDB(_info, _user, item.Name, ref _userChanged);

            if (item.Name == ReportTexts.ItemUserNote2Delete())
                r9XX.ItemDeleteDB(_info, _user, ReportTexts.UserNote2(), ref _userChanged);

            // Date override for the control date; clearing it makes UpdateReport fall back to the
            // local date of _kontrola.CAS.
            if (item.Name == ReportTexts.ItemControlDate())
                rXXX.XDate(_kontrola, item.Name);

            if (item.Name == ReportTexts.ItemControlDateSet())
                r9XX.XDateClear(_kontrola, ReportTexts.ItemControlDate());


            // Opens a modal preview of another report built from the same records; the using block
            // disposes the viewer after the dialog closes, and the rebuild follows.
            if (item.Name == ReportTexts.ItemShowAct())
                using (frmbbReportPreview viewer = new frmbbReportPreview(new r934UNKAct(_info, _kontrola, _kontrolaridici, _datarid), bbStorage.TemporaryCSVFile))
                    viewer.ShowDialog();

            // HELP

            if (item.Name == ReportTexts.ItemSettings())
                rXXX.XSet(new string[] { ReportTexts.SettingsKey() }, ref _noUpdate);

            // The settings and help helpers receive _noUpdate by ref, so they can prevent the
            // rebuild below for this click.
            if (item.Name == ReportTexts.ItemHelp1())
                rXXX.XHelp(ReportTexts.HelpTopic1(), ref _noUpdate);

            if (item.Name == ReportTexts.ItemHelp2())
                rXXX.XHelp(ReportTexts.HelpTopic2(), ref _noUpdate);

            if (item.Name == ReportTexts.ItemHelp3())
                rXXX.XHelp(ReportTexts.HelpTopic3(), ref _noUpdate);

            if (item.Name == ReportTexts.ItemHelp4())
                rXXX.XHelp(ReportTexts.HelpTopic4(), ref _noUpdate);

            // Help may also be selected through item.LockID, in which case the lock id itself is
            // passed as the topic.
            if (item.LockID == ReportTexts.HelpLockId())
                rXXX.XHelp(item.LockID, ref _noUpdate);

            if (item.Name == ReportTexts.ItemHelpGeneral())
                rXXX.XHelp(item.Name, ref _noUpdate);

            // A single true value of _noUpdate skips one rebuild, and the reset means the next
            // click rebuilds again.
            if (_noUpdate == false)
                UpdateReport();
            else
                _noUpdate = false;
        }
        #endregion Action
    }
}
