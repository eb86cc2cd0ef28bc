/*
 * Builds and rebuilds an interactive report page from the check record `_kontrola`, its per-record
 * entry `_kontrolavozidla` and a user record loaded through r9XX. MakeReport loads the related
 * records once inside a database commander and runs a one-time text initialization marked in the
 * Params bag. It then reloads the template and calls UpdateReport. UpdateReport first passes any
 * record flagged by a boolean field to its r9XX update helper, then clears the pages and adds
 * blocks and values again in a fixed order. ActiveItemClicked maps a clicked item to a helper that
 * edits Params or sets a flag, and always ends by calling UpdateReport, so every click rebuilds
 * the whole document. The static lookups turn code strings into STKErr entries, block-name
 * suffixes and child nodes for the tree dialog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using lornerex.Libs.Report;
using System.Windows.Forms;
using System.Drawing;
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
	public partial class r997ORV : milaBexReport
	{
		#region WELMERIO

        /// <summary>
        /// Taken from reportparams.Info in MakeReport; its Database opens the commander there, and
        /// it is passed to every helper that writes back later.
        /// </summary>
        private bbDBAppInfo _info = null;
        private bbKONTROLA _kontrola = null;
        /// <summary>
        /// `_kontroladriver`, `_iDRidici` and `_kontroladriverB` work as a trio: the record, the ID
        /// filled by ref when it was loaded, and a flag set by clicks. UpdateReport calls
        /// UpdateDriver when the ID no longer equals ID_KRIDIC or when the flag is set.
        /// </summary>
        private bbKONTROLARIDICI _kontroladriver = null;
        private bbKONTROLAVOZIDLA _kontrolavozidla = null;
        /// <summary>
        /// Set to true when the SPZ or VYRCISVIN item is clicked; UpdateReport then calls
        /// UpdateVOZIDLO, which receives this flag and `_voz` by ref.
        /// </summary>
        private bool _kontrolavozidlaB = false;
        /// <summary>
        /// Loaded by LoadTrailer and tracked with `_iDVozidlo` and `_kontroladotazB` against
        /// ID_KPRIVES, the same way as the driver trio; UpdateReport puts none of its fields on the
        /// page.
        /// </summary>
        private bbKONTROLAVOZIDLA _kontroladotaz = null;
        private bbKONTROLAUZIVATEL _kontrolauzivatel = null;
        /// <summary>
        /// Can be set by FirstInitText, XTextDB or ItemDeleteDB through ref; while true,
        /// UpdateReport calls UpdateUser.
        /// </summary>
        private bool _kontrolauzivatelB = false;
        private bool _kontroladriverB = false;
        private long _iDRidici = 0;
        private bool _kontroladotazB = false;
        private long _iDVozidlo = 0;
        /// <summary>
        /// Starts as an empty instance and is replaced by LoadByID in MakeReport; UpdateReport
        /// reads VYRCISVIN from it.
        /// </summary>
        private bbVOZIDLO _voz = new bbVOZIDLO();
        private bbRIDIC _ridic = null;
        private bbFIRMA _firma = new bbFIRMA();
        /// <summary>
        /// Passed by ref to every XHelp call in ActiveItemClicked.
        /// </summary>
        private bool stopReports = false;

        private List<string> sablonaIndetifikatoru = new List<string>();
        private bbDataIVVozidlo _exp = new bbDataIVVozidlo();

		#region Constructors

		/// <summary>
		/// Leaves Template unset; MakeReport loads it before the first UpdateReport.
		/// </summary>
		public r997ORV()
			: base()
		{ }

		public r997ORV(bbLng lng)
		{
			_LoadReport();
		}
        /// <summary>
        /// Reads the layout from the embedded resource and localizes it against this type.
        /// MakeReport calls it again, so each MakeReport starts from a fresh template.
        /// </summary>
        private void _LoadReport()
        {
            Template = bbReportItemDocument.LoadFromResource(Resource.r997ORV);
            Template.Localize(this.GetType());
        }

		#endregion

		#region Implementation of ImilaBexReport

		/// <summary>
		/// Also used as a prefix for several Params keys (ReportID + _REPORTCONST, + _r997ORV_s96,
		/// + _r997ORV_s97, + _r997ORV_s8, + _r997ORV_s9), so changing the code changes where stored
		/// values are looked up.
		/// </summary>
		public override string ReportID
		{
			get { return _REPORTCODE; }
		}

		public override string ReportName
		{
			get { return _REPORTNAME; }
		}

		public override string ReportDescription
		{
			get { return _REPORTDESCR; }
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpExpired(); }
		}
        public override string[] WorkGroups
        {
            get { return new string[] { _REPORTWORKGROUP }; }
        }
		/// <summary>
		/// Only _LNGCZ enables the report; every other language code returns false.
		/// </summary>
		protected override bool LanguageEnabledCode(string language)
		{
            return language == _LNGCZ;

		}

		public override Image ReportIcon
		{
			get { return R.rep_CONTROLAPODEPSANI; }
		}

        /// <summary>
        /// MakeReport reads exactly these three values from reportparams: Info, Kontrola and
        /// KontrolaVozidla.
        /// </summary>
        public override milaBexReportParams.ReportParamType[] RequiredParams
        {
            get
            {
                return new milaBexReportParams.ReportParamType[]
                    {
                        milaBexReportParams.ReportParamType.AppInfo,
                        milaBexReportParams.ReportParamType.Kontrola,    
                        milaBexReportParams.ReportParamType.KontrolaVozidla
                    };
            }
        }

        #endregion

        #region Implemenatation of bbReport

        /// <summary>
        /// Order matters: the records are loaded first, the one-time init runs next, and only then
        /// are the template reloaded and the page built.
        /// </summary>
        public override void MakeReport(milaBexReportParams reportparams)
        {
            _info = reportparams.Info;
            _kontrola = reportparams.Kontrola;
            _kontrolavozidla = reportparams.KontrolaVozidla;

            // All database loads share this one commander, which is disposed at the end of the
            // block; later write-backs in UpdateReport go through `_info` instead.
            using (var db = _info.Database.CreateCommander())
            {
                // The user record for the check is loaded, and its params are loaded from the same
                // commander before anything reads them.
                _kontrolauzivatel = r9XX.LoadUser(db, _kontrola);
                _kontrolauzivatel.ParamsLoad(db);

                //load data

                _kontroladriver = r9XX.LoadDriver(db, _kontrolavozidla, ref _iDRidici);
                // LoadDriver and LoadTrailer fill `_iDRidici` and `_iDVozidlo` by ref;
                // UpdateReport compares these values with ID_KRIDIC and ID_KPRIVES.
                _kontroladotaz = r9XX.LoadTrailer(db, _kontrolavozidla, ref _iDVozidlo);
                _voz = bbVOZIDLO.LoadByID(db, _kontrolavozidla.ID_VOZIDLA);

                // `_ridic` is loaded only when a driver record exists. Otherwise it stays null,
                // and UpdateReport skips the whole driver section.
                if (_kontroladriver != null)
                {
                    _ridic = bbRIDIC.LoadByID(db, _kontroladriver.ID_RIDICI);
                }
            }
            // The key ReportID + _REPORTCONST works as a done-marker. While it is empty,
            // FirstInitText runs and the marker is set to _TRUE, so later MakeReport calls on the
            // same record skip the init. FirstInitText may set `_kontrolauzivatelB` by ref, which
            // makes the first UpdateReport call UpdateUser.
            if (_kontrolavozidla.Params.GetString(ReportID + _REPORTCONST) == string.Empty)
            {
                r9XX.FirstInitText(_info, _kontrola, _kontrolauzivatel, new string[] { _BINC, ReportID + _ujistotNum }, ref _kontrolauzivatelB);

                _kontrolavozidla.Params.SetString(ReportID + _REPORTCONST, _TRUE);
            }
            // generate report
            _LoadReport();
            // Called after the template reload so the fresh template is filled with the loaded
            // records.
            UpdateReport();
        }

        /// <summary>
        /// Runs in two phases: write-backs for flagged or changed records, then a full rebuild of
        /// the page from the current state.
        /// </summary>
        public void UpdateReport()
        {
            if (_kontrolavozidlaB)
            {
                r9XX.UpdateVOZIDLO(_info, _kontrolavozidla, ref _voz, ref _kontrolavozidlaB);
            }
            if (_kontrolauzivatelB)
            {
                r9XX.UpdateUser(_info, ref _kontrolauzivatel, ref _kontrolauzivatelB);
            }
            // A changed selection triggers a reload. For example, `_iDRidici` of 12 against
            // ID_KRIDIC of 15 calls UpdateDriver, which gets `_iDRidici` by ref.
            if (_iDRidici != _kontrolavozidla.ID_KRIDIC)
            {
                r9XX.UpdateDriver(_info, _kontrolavozidla, ref _kontroladriver, ref _ridic, ref _iDRidici, ref _kontroladriverB);
            }
            // Checked after the ID comparison, so a flag set by a click calls UpdateDriver again
            // with the same refs; this is skipped while there is no driver record.
            if (_kontroladriverB && _kontroladriver != null)
            {
                r9XX.UpdateDriver(_info, _kontrolavozidla, ref _kontroladriver, ref _ridic, ref  _iDRidici, ref _kontroladriverB);
            }
            if (_iDVozidlo != _kontrolavozidla.ID_KPRIVES)
            {
                r9XX.UpdateTrailer(_info, _kontrolavozidla, ref _kontroladotaz, ref _iDVozidlo, ref _kontroladotazB);
            }
            if (_kontroladotazB && _kontroladotaz != null)
            {
                r9XX.UpdateTrailer(_info, _kontrolavozidla, ref _kontroladotaz, ref _iDVozidlo, ref _kontroladotazB);
            }
            // Everything added earlier is discarded, and the blocks are added again in the order
            // of the calls that follow.
            Pages.ClearDocument();

            AddBlock("TAGRAC");
            
            rXXX.SetValue(this, _kontrolauzivatel, "r09_item52");
            
            // The driver items are filled only when a driver record was loaded.
            if (_kontroladriver != null)
            {
                SetValue(_r997ORV_s70, _TXT, _kontroladriver.PRIJMENI);
                SetValue(_r997ORV_s74, _TXT, _kontroladriver.JMENO);
                // The address goes into one item as three values: ULICE, PSC and MESTO.
                rXXX.SetValueTable(this, _r997ORV_s76 , new string[] { _kontroladriver.ULICE, _kontroladriver.PSC, _kontroladriver.MESTO });
                // ToShortDateString uses the current culture's short date pattern.
                rXXX.SetValueTable(this, _r997ORV_s77, _kontroladriver.DATNAROZ.ToShortDateString());

                // If `_ridic` is null or reading RODNECISLO throws, the catch deactivates the item
                // so the rest of the page still builds.
                try
                {
                    rXXX.SetValueTable(this, _r997ORV_s1, _ridic.RODNECISLO );
                }
                catch
                {
                    rXXX.SetValueDeActive(this, _r997ORV_s1); 
                }
            }
            // Clicking either of these items sets `_kontrolavozidlaB`, which makes the next
            // UpdateReport call UpdateVOZIDLO.
            SetValue(_r997ORV_s87, _TXT, _kontrolavozidla.SPZ);
            rXXX.SetValueTable(this, _r997ORV_s175, _voz.VYRCISVIN);

            if (null != _kontrolavozidla)
            {
                rXXX.SetValue(this, _kontrolavozidla, new string[] { _r997ORV_s54, "r997ORV_s55" });
                
            }
            else
            {
                rXXX.SetValueDeActive(this, new string[] { _r997ORV_s54, "r997ORV_s55" });
            }
            

            // `sablonaErr` collects the known entries for the stored codes. `sablonaPGErr`
            // collects their distinct PageParent values in first-seen order; for example, parents
            // A, B, A give [A, B].
            var sablonaErr = new List<STKErr>();
            var sablonaPGErr = new List<string>();
            // The `_r997ORV_s42` key chooses which stored code list is read: `_r997ORV_s24` when
            // it is empty, `_r997ORV_s23` otherwise. Both branches then take the same steps.
            if (_kontrolavozidla.Params.GetString(_r997ORV_s42) == string.Empty)
            {
                // STR_LIST splits the stored string on _DELSTR. Codes that GetSablonaErr does not
                // know return null and are dropped.
                foreach (string s in r9XX.STR_LIST(_kontrolavozidla.Params.GetString(_r997ORV_s24), _DELSTR))
                {
                    STKErr e = GetSablonaErr(s);
                    if (e != null)
                    {
                        sablonaErr.Add(e);
                        if (!sablonaPGErr.Contains(e.PageParent)) { sablonaPGErr.Add(e.PageParent); }
                    }
                }
                // While no text is stored under `_r997ORV_s60`, the item shows the joined parent
                // list and `_r997ORV_s66` is unchecked. Once text is stored, that text is shown
                // and the box is checked. Clicking `_r997ORV_s66` clears the stored text, so the
                // computed list comes back.
                if (_kontrolavozidla.Params.GetString(_r997ORV_s60) == string.Empty)
                {
                    SetValue(_r997ORV_s60, _TXT, r9XX.STR_LIST(sablonaPGErr, _DELSTR));
                    SetValue(_r997ORV_s66, _CHK, false);
                }
                else
                {
                    rXXX.SetValue(this, _kontrolavozidla, _r997ORV_s60);
                    SetValue(_r997ORV_s66, _CHK, true);
                }

                // The computed list is saved on every rebuild; ActiveItemClicked uses it to
                // prefill `_r997ORV_s60`.
                _kontrolavozidla.Params.SetString(_r997ORV_s57, r9XX.STR_LIST(sablonaPGErr, _DELSTR));

                foreach (STKErr e in sablonaErr)
                {
                    // One block is added per entry, named `_r997ORV_s29` plus the group suffix
                    // from GetSablonaName, and its value is set right after the block is added.
                    AddBlock(_r997ORV_s29 + GetSablonaName(e.Kod));
                    SetValue(_r997ORV_s29, _TXT, e.Kod + _r997ORV_s28 + e.Text);
                }
            }
            else
            {
                // Same steps as the branch above, but using the code list stored under
                // `_r997ORV_s23`.
                foreach (string s in r9XX.STR_LIST(_kontrolavozidla.Params.GetString(_r997ORV_s23), _DELSTR))
                {
                    STKErr e = GetSablonaErr(s);
                    if (e != null)
                    {
                        sablonaErr.Add(e);
                        if (!sablonaPGErr.Contains(e.PageParent)) { sablonaPGErr.Add(e.PageParent); }
                    }
                }

                if (_kontrolavozidla.Params.GetString(_r997ORV_s60) == string.Empty)
                {
                    SetValue(_r997ORV_s60, _TXT, r9XX.STR_LIST(sablonaPGErr, _DELSTR));
                    SetValue(_r997ORV_s66, _CHK, false);
                }
                else
                {
                    rXXX.SetValue(this, _kontrolavozidla, _r997ORV_s60);
                    SetValue(_r997ORV_s66, _CHK, true);
                }

                _kontrolavozidla.Params.SetString(_r997ORV_s57, r9XX.STR_LIST(sablonaPGErr, _DELSTR));

                foreach (STKErr e in sablonaErr)
                {
                    AddBlock(_r997ORV_s29 + GetSablonaName(e.Kod));
                    SetValue(_r997ORV_s29, _TXT, e.Kod + _r997ORV_s28 + e.Text);
                }    
            }



            // The stored `_r997ORV_s42` value drives two marks: exactly one of `_r997ORV_s31` and
            // `_r997ORV_s42` shows _TRUE. When it is empty, `_r997ORV_s43` and `_r997ORV_s59` are
            // deactivated and emptied.
            AddBlock(_r997ORV_s10) ;
            if (_kontrolavozidla.Params.GetString(_r997ORV_s42) != string.Empty)
            {
                SetValue(_r997ORV_s31, _TXT, string.Empty);
                SetValue(_r997ORV_s42, _TXT, _TRUE);
                rXXX.SetValue(this, _kontrolavozidla, _r997ORV_s43);
            }
            else
            {
                SetValue(_r997ORV_s31, _TXT, _TRUE);
                SetValue(_r997ORV_s42, _TXT, string.Empty);
                rXXX.SetValueDeActive(this, new string[] { _r997ORV_s43, _r997ORV_s59 });
                rXXX.SetValueEmpty(this, new string[] { _r997ORV_s43, _r997ORV_s59 });
            }
            rXXX.SetValue(this, _kontrolavozidla, _r997ORV_s44);
            AddBlock(_r997ORV_s13);
            AddBlock(_r997ORV_s26);
            rXXX.SetValue(this, _kontrolavozidla, _r997ORV_s47);
            // `_r997ORV_s47` and `_r997ORV_s48` mirror each other: an empty stored value marks
            // `_r997ORV_s48`, and any other value marks `_r997ORV_s47`.
            if (_kontrolavozidla.Params.GetString(_r997ORV_s47) == string.Empty)
            {
                SetValue(_r997ORV_s47, _TXT, string.Empty);
                SetValue(_r997ORV_s48, _TXT, _TRUE);
            }
            else
            {
                SetValue(_r997ORV_s47, _TXT, _TRUE);
                SetValue(_r997ORV_s48, _TXT, string.Empty);
            }


            r9XX.UserSet(this, _kontrolauzivatel);

            // DateTime.MinValue means no date is stored. In that case the check's CAS is converted
            // to local time and the box is unchecked; a stored date is shown as-is with the box
            // checked. Clicking `_DATK` + `_XTXT` clears the stored date, so CAS is shown again.
            if (_kontrola.Params.GetDateTime(_DATK) == DateTime.MinValue)
            {
                SetValue(_DATK, _TXT, _kontrola.CAS.ToLocalTime().ToString(_YMD));
                SetValue(_DATK + _XTXT, _CHK, false);
            }
            else
            {
                SetValue(_DATK, _TXT, _kontrola.Params.GetDateTime(_DATK).ToString(_YMD));
                SetValue(_DATK + _XTXT, _CHK, true);
            }
        }
        
		#endregion
		#region Item Actions

        /// <summary>
        /// Each `if` is tested on its own with no else, so an item matching several conditions runs
        /// every matching branch. The method always ends with a full UpdateReport.
        /// </summary>
        public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
            // The driver items raise report event `_r997ORV_s81` and set the driver flag, so the
            // next UpdateReport calls UpdateDriver.
            if (item.Name == _r997ORV_s74
                || item.Name == _r997ORV_s70
                || item.Name == _r997ORV_s76
                || item.Name == _r997ORV_s77
                || item.Name == _r997ORV_s1)
            {
                DoReportEvent(_r997ORV_s81, null);
                _kontroladriverB = true;
            }

            if (item.Name == _r997ORV_s87 || item.Name == _r997ORV_s175)
            {
                DoReportEvent(_r997ORV_s20, null);
                _kontrolavozidlaB = true;
            }
            
            // Edits the user record through `_info`; the helper can set `_kontrolauzivatelB` by
            // ref, which triggers UpdateUser on the rebuild.
            if (item.Name == "r09_item52")
            {
                rXXX.XTextDB(_info, _kontrolauzivatel, item.Name, ref _kontrolauzivatelB);
            }
            if (item.Name == "r997ORV_s55")
            {
                rXXX.XText(_kontrolavozidla, item.Name);
            }
            if (item.Name ==  _r997ORV_s54)
            {
                rXXX.XText(_kontrolavozidla, item.Name);
            }
            // Passes the `_r997ORV_s42` key, the same key the `_r997ORV_s42` item edits, so both
            // marks act on one stored value.
            if (item.Name ==  _r997ORV_s31)
            {
                rXXX.XCheck(_kontrolavozidla, _r997ORV_s42);
            }
            if (item.Name ==  _r997ORV_s42)
            {
                rXXX.XCheck(_kontrolavozidla, item.Name);
            }
            if (item.Name == _r997ORV_s60)
            {
                // The prefill comes from the parent list that UpdateReport saved under
                // `_r997ORV_s57` on its last rebuild.
                rXXX.XTextPreFill(_kontrolavozidla, item.Name, _kontrolavozidla.Params.GetString(_r997ORV_s57)); // prefil
            }
            if (item.Name == _r997ORV_s66)
            {
                _kontrolavozidla.Params.SetString(_r997ORV_s60, string.Empty);
            }
            if (item.Name == _r997ORV_s43)
            {
                rXXX.XText(_kontrolavozidla, item.Name);
            }
            if (item.Name == _r997ORV_s44)
            {
                rXXX.XText(_kontrolavozidla, item.Name);
            }
            // Both items edit the single `_r997ORV_s47` key, which UpdateReport shows as the
            // mirrored pair.
            if (item.Name == _r997ORV_s47 || item.Name == _r997ORV_s48 )
            {
                rXXX.XCheck(_kontrolavozidla, _r997ORV_s47);
            }
            // Opens frmReportTree with a caption read from the `_r997ORV_s10` block and the list
            // stored under ReportID + `_r997ORV_s96`. Only on OK is that same list object joined
            // with _DELSTR and stored again; on any other result Params stay unchanged.
            if (item.Name == _r997ORV_s59)
            {

                var value = r9XX.STR_LIST(_kontrolavozidla.Params.GetString(ReportID + _r997ORV_s96), _DELSTR);
                using (var frm = new frmReportTree(GetValue(_r997ORV_s10, item.Name, _TXT), value, ReportID))
                {
                    if (frm.ShowDialog()==DialogResult.OK)
                    {
                        _kontrolavozidla.Params.SetString(ReportID + _r997ORV_s96, r9XX.STR_LIST(value, _DELSTR));
                    }
                }
            }
            if (item.Name == ReportID + _r997ORV_s97)
            {
                rXXX.XText(_kontrolavozidla, item.Name);
            }
            // Both items act on the user record's _BINC key through `_info` and can set
            // `_kontrolauzivatelB` by ref.
            if (item.Name == _r997ORV_s98)
            {
                rXXX.XTextDB(_info, _kontrolauzivatel, _BINC, ref _kontrolauzivatelB);
            }
            if (item.Name == _r997ORV_s73)
            {
                r9XX.ItemDeleteDB(_info, _kontrolauzivatel, _BINC, ref _kontrolauzivatelB);
            }
            // The picked date is stored in `_kontrola`'s params, which UpdateReport prefers over
            // CAS.
            if (item.Name ==  _DATK)
			{
                r9XX.XDate(_kontrola, item.Name, _r997ORV_s40);
                
            }
            if (item.Name ==  _DATK + _XTXT)
            {
                r9XX.XDateClear(_kontrola, _DATK);
                
            }
            // `_fxt` and `_r997ORV_s50` both edit the `_fxt` key.
            if (item.Name ==  _fxt)
            {
                rXXX.XCheck(_kontrolavozidla, item.Name);
            }
            if (item.Name == _r997ORV_s50)
            {
                rXXX.XCheck(_kontrolavozidla, _fxt);
            }
            if (item.Name == ReportID + _r997ORV_s8)
            {
                rXXX.XCheck(_kontrolavozidla, item.Name);
            }
            if (item.Name == ReportID + _r997ORV_s9)
            {
                r9XX.XNumeric(_kontrolavozidla, item.Name);
            }
            // Help items pass a text constant and `stopReports` by ref; the last one matches on
            // LockID instead of Name.
            if (item.Name == _r997ORV_s55)
            {
                rXXX.XHelp(_r997ORV_s64, ref stopReports);
            }
            if (item.Name == _r997ORV_s61)
            {
                rXXX.XHelp(_r997ORV_s63, ref stopReports);
            }
            if (item.Name == _r997ORV_s49)
            {
                rXXX.XHelp(_r997ORV_s67, ref stopReports);
            }
            if (item.Name == _r997ORV_s72)
            {
                rXXX.XHelp(_r997ORV_s65, ref stopReports);
            }
            if (item.LockID == _r997ORV_s75)
            {
                rXXX.XHelp(_r997ORV_s41, ref stopReports);
            }
            
			UpdateReport();
		}
        /// <summary>
        /// Maps a code to a block-name suffix by exact comparison across four groups
        /// (`_r997ORV_s205` to `_r997ORV_s208`). Codes not listed fall back to `_r997ORV_s207`. For
        /// example, `_r997ORV_s109` gives `_r997ORV_s208`, and an unknown code gives
        /// `_r997ORV_s207`.
        /// </summary>
        private static string GetSablonaName(string c)
        {
            if (c == _r997ORV_s101) return _r997ORV_s205;
            if (c == _r997ORV_s140) return _r997ORV_s205;
            if (c == _r997ORV_s110) return _r997ORV_s205;
            if (c == _r997ORV_s130) return _r997ORV_s205;
            if (c == _r997ORV_s113) return _r997ORV_s205;
            if (c == _r997ORV_s125) return _r997ORV_s205;
            if (c == _r997ORV_s114) return _r997ORV_s205;
            if (c == _r997ORV_s115) return _r997ORV_s205;
            if (c == _r997ORV_s116) return _r997ORV_s205;
            if (c == _r997ORV_s127) return _r997ORV_s205;

            if (c == _r997ORV_s108) return _r997ORV_s206;
            if (c == _r997ORV_s102) return _r997ORV_s206;
            if (c == _r997ORV_s103) return _r997ORV_s206;
            if (c == _r997ORV_s111) return _r997ORV_s206;
            if (c == _r997ORV_s104) return _r997ORV_s206;
            if (c == _r997ORV_s105) return _r997ORV_s206;
            if (c == _r997ORV_s107) return _r997ORV_s206;
            if (c == _r997ORV_s129) return _r997ORV_s206;
            if (c == _r997ORV_s112) return _r997ORV_s206;
            if (c == _r997ORV_s119) return _r997ORV_s206;
            if (c == _r997ORV_s117) return _r997ORV_s206;
            if (c == _r997ORV_s122) return _r997ORV_s206;
            if (c == _r997ORV_s128) return _r997ORV_s206;

            if (c == _r997ORV_s106) return _r997ORV_s207;
            if (c == _r997ORV_s126) return _r997ORV_s207;
            if (c == _r997ORV_s118) return _r997ORV_s207;

            if (c == _r997ORV_s109) return _r997ORV_s208;

            return _r997ORV_s207;

        }
        /// <summary>
        /// Builds a new STKErr for each known code from the code, its text constant, _NIC and a
        /// group constant. Any other string returns null, which the loops in UpdateReport drop.
        /// </summary>
        private static STKErr GetSablonaErr(string c)
        {
            if (c == _r997ORV_s100) return new STKErr(_r997ORV_s100, _r997ORV_s141, _NIC, _r997ORV_s182);

            if (c == _r997ORV_s101) return new STKErr(_r997ORV_s101, _r997ORV_s142, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s102) return new STKErr(_r997ORV_s102, _r997ORV_s143, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s103) return new STKErr(_r997ORV_s103, _r997ORV_s144, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s104) return new STKErr(_r997ORV_s104, _r997ORV_s145, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s105) return new STKErr(_r997ORV_s105, _r997ORV_s146, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s106) return new STKErr(_r997ORV_s106, _r997ORV_s147, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s107) return new STKErr(_r997ORV_s107, _r997ORV_s148, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s108) return new STKErr(_r997ORV_s108, _r997ORV_s149, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s109) return new STKErr(_r997ORV_s109, _r997ORV_s150, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s110) return new STKErr(_r997ORV_s110, _r997ORV_s151, _NIC, _r997ORV_s183);
            if (c == _r997ORV_s111) return new STKErr(_r997ORV_s111, _r997ORV_s152, _NIC, _r997ORV_s183);

            if (c == _r997ORV_s112) return new STKErr(_r997ORV_s112, _r997ORV_s153, _NIC, _r997ORV_s184);
            if (c == _r997ORV_s113) return new STKErr(_r997ORV_s113, _r997ORV_s154, _NIC, _r997ORV_s184);

            if (c == _r997ORV_s114) return new STKErr(_r997ORV_s114, _r997ORV_s155, _NIC, _r997ORV_s185);
            if (c == _r997ORV_s115) return new STKErr(_r997ORV_s115, _r997ORV_s156, _NIC, _r997ORV_s185);
            if (c == _r997ORV_s116) return new STKErr(_r997ORV_s116, _r997ORV_s157, _NIC, _r997ORV_s185);
            if (c == _r997ORV_s117) return new STKErr(_r997ORV_s117, _r997ORV_s158, _NIC, _r997ORV_s185);
            if (c == _r997ORV_s118) return new STKErr(_r997ORV_s118, _r997ORV_s159, _NIC, _r997ORV_s185);

            if (c == _r997ORV_s119) return new STKErr(_r997ORV_s119, _r997ORV_s160, _NIC, _r997ORV_s186);

            if (c == _r997ORV_s120) return new STKErr(_r997ORV_s120, _r997ORV_s161, _NIC, _r997ORV_s187);
            if (c == _r997ORV_s121) return new STKErr(_r997ORV_s121, _r997ORV_s162, _NIC, _r997ORV_s187);
            if (c == _r997ORV_s122) return new STKErr(_r997ORV_s122, _r997ORV_s163, _NIC, _r997ORV_s187);

            if (c == _r997ORV_s123) return new STKErr(_r997ORV_s123, _r997ORV_s164, _NIC, _r997ORV_s188);
            if (c == _r997ORV_s124) return new STKErr(_r997ORV_s124, _r997ORV_s165, _NIC, _r997ORV_s188);

            if (c == _r997ORV_s125) return new STKErr(_r997ORV_s125, _r997ORV_s166, _NIC, _r997ORV_s189);
            if (c == _r997ORV_s126) return new STKErr(_r997ORV_s126, _r997ORV_s167, _NIC, _r997ORV_s189);

            if (c == _r997ORV_s127) return new STKErr(_r997ORV_s127, _r997ORV_s168, _NIC, _r997ORV_s190);

            if (c == _r997ORV_s128) return new STKErr(_r997ORV_s128, _r997ORV_s169, _NIC, _r997ORV_s191);

            if (c == _r997ORV_s129) return new STKErr(_r997ORV_s129, _r997ORV_s170, _NIC, _r997ORV_s192);
            if (c == _r997ORV_s130) return new STKErr(_r997ORV_s130, _r997ORV_s171, _NIC, _r997ORV_s192);

            if (c == _r997ORV_s131) return new STKErr(_r997ORV_s131, _r997ORV_s172, _NIC, _r997ORV_s193);
            if (c == _r997ORV_s132) return new STKErr(_r997ORV_s132, _r997ORV_s173, _NIC, _r997ORV_s193);
            if (c == _r997ORV_s133) return new STKErr(_r997ORV_s133, _r997ORV_s174, _NIC, _r997ORV_s193);

            if (c == _r997ORV_s134) return new STKErr(_r997ORV_s134, _r997ORV_s176, _NIC, _r997ORV_s194);
            if (c == _r997ORV_s135) return new STKErr(_r997ORV_s135, _r997ORV_s177, _NIC, _r997ORV_s194);
            if (c == _r997ORV_s136) return new STKErr(_r997ORV_s136, _r997ORV_s178, _NIC, _r997ORV_s194);
            if (c == _r997ORV_s137) return new STKErr(_r997ORV_s137, _r997ORV_s179, _NIC, _r997ORV_s194);
            if (c == _r997ORV_s138) return new STKErr(_r997ORV_s138, _r997ORV_s180, _NIC, _r997ORV_s194);
            if (c == _r997ORV_s139) return new STKErr(_r997ORV_s139, _r997ORV_s181, _NIC, _r997ORV_s194);

            return null;
        }

        /// <summary>
        /// Uses the node's ToolTipText as a code and first asks GetDNCaptions. If that list is
        /// empty, it falls back to GetItems. Each entry becomes a child through STK.GetTreeNode
        /// with `acterr`, and the same node is returned. For example, `_r997ORV_s95` yields nine
        /// caption children, and `_r997ORV_s184` yields two item children.
        /// </summary>
        public static TreeNode TreeNodeAdds(TreeNode t, List<string> acterr)
        {

            List<STKErr> errs = new List<STKErr>();
            errs = GetDNCaptions(t.ToolTipText);
            if (errs.Count == 0)
            {
                errs = GetItems(t.ToolTipText);
            }
            foreach (STKErr err in errs)
            {
                TreeNode n = STK.GetTreeNode(err, acterr);
                t.Nodes.Add(n);
                
            }
            return t;
        }
        /// <summary>
        /// Only `_r997ORV_s95` produces entries, in the order given; any other code returns an
        /// empty list, which sends TreeNodeAdds to GetItems.
        /// </summary>
        public static List<STKErr> GetDNCaptions (string kod)
        {
            var catescaptions = new List<string>();
            var errs = new List<STKErr>();

            if (kod == _r997ORV_s95)
            {
                catescaptions.Add(_r997ORV_s183);
                catescaptions.Add(_r997ORV_s184);
                catescaptions.Add(_r997ORV_s185);
                catescaptions.Add(_r997ORV_s187);
                catescaptions.Add(_r997ORV_s195);
                catescaptions.Add(_r997ORV_s189);
                catescaptions.Add(_r997ORV_s190);
                catescaptions.Add(_r997ORV_s191);
                catescaptions.Add(_r997ORV_s192);


            }
            foreach (string s in catescaptions)
            {
                errs.Add(GetDNCaption(s));
            }
            return errs;

        }
        /// <summary>
        /// Uses the two-argument STKErr constructor for caption entries; codes not listed return
        /// null.
        /// </summary>
        public static STKErr GetDNCaption(string kode)
        {
            if (kode == _r997ORV_s183) return new STKErr(kode, _r997ORV_s196);
            if (kode == _r997ORV_s184) return new STKErr(kode, _r997ORV_s197);
            if (kode == _r997ORV_s185) return new STKErr(kode, _r997ORV_s198);
            if (kode == _r997ORV_s187) return new STKErr(kode, _r997ORV_s199);
            if (kode == _r997ORV_s195) return new STKErr(kode, _r997ORV_s200);
            if (kode == _r997ORV_s189) return new STKErr(kode, _r997ORV_s201);
            if (kode == _r997ORV_s190) return new STKErr(kode, _r997ORV_s202);
            if (kode == _r997ORV_s191) return new STKErr(kode, _r997ORV_s203);
            if (kode == _r997ORV_s192) return new STKErr(kode, _r997ORV_s204);

            return null;
        }
        /// <summary>
        /// Every code listed here has a matching entry in GetSablonaErr, so the list holds no
        /// nulls. `_r997ORV_s187` and `_r997ORV_s195` give the same two codes, and any code not
        /// listed returns an empty list.
        /// </summary>
        public static List<STKErr> GetItems(string kod)
        {
            var tmp = new List<string>();
            var errs = new List<STKErr>();
            if (kod == _r997ORV_s183)
            {
                tmp.Add(_r997ORV_s101);
                tmp.Add(_r997ORV_s102);
                tmp.Add(_r997ORV_s103);
                tmp.Add(_r997ORV_s104);
                tmp.Add(_r997ORV_s105);
                tmp.Add(_r997ORV_s106);
                tmp.Add(_r997ORV_s107);
                tmp.Add(_r997ORV_s108);
                tmp.Add(_r997ORV_s109);
                tmp.Add(_r997ORV_s110);
                tmp.Add(_r997ORV_s111);
            }
            if (kod == _r997ORV_s184)
            {
                tmp.Add(_r997ORV_s112);
                tmp.Add(_r997ORV_s113);
            }
            if (kod == _r997ORV_s185)
            {
                tmp.Add(_r997ORV_s114);
                tmp.Add(_r997ORV_s115);
                tmp.Add(_r997ORV_s116);
                tmp.Add(_r997ORV_s117);
                tmp.Add(_r997ORV_s118);
            }
            if (kod == _r997ORV_s187)
            {
                tmp.Add(_r997ORV_s119);
                tmp.Add(_r997ORV_s122);
            }
            if (kod == _r997ORV_s195)
            {
                tmp.Add(_r997ORV_s119);
                tmp.Add(_r997ORV_s122);
            }
            if (kod == _r997ORV_s189)
            {
                tmp.Add(_r997ORV_s125);
                tmp.Add(_r997ORV_s126);
            }
            if (kod == _r997ORV_s190)
            {
                tmp.Add(_r997ORV_s127);
            }
            if (kod == _r997ORV_s191)
            {
                tmp.Add(_r997ORV_s128);
            }
            if (kod == _r997ORV_s192)
            {
                tmp.Add(_r997ORV_s129);
                tmp.Add(_r997ORV_s130);
            }

            foreach (string s in tmp)
            {
                errs.Add(GetSablonaErr(s));
            }
            return errs;

        }

		#endregion
        #endregion
	}
}
