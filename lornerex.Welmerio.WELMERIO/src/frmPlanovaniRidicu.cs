/*
 * Loads drivers and vehicles for a time interval, shows their data on the timeline screen, and
 * edits records for the selected driver over the timeline selection. Every load goes through
 * RefreshData(list, addToGraph), which walks driver and vehicle objects and calls AddRidicVozidlo
 * for each. AddRidicVozidlo loads data for CAS_OD to CAS_DO in UTC, applies the enabled filters
 * and the trucker licence checks, then hands the result to dataScreen. The interval, the list of
 * loaded entries and two menu check states are kept in static application settings: SetFromUser
 * restores them during construction, and SAVE writes them only when the user accepts. The edit
 * handlers open a dialog or write to the database using the selection range, then reload that one
 * driver so the screen shows the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Design.DataIV;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.WELMERIO
{
    public partial class frmPlanovaniRidicu : Form
    {
        public static bbVersionText v00 = new bbVersionText("14.0.1.0", "26.08.16");
        public static bbVersionText v01 = new bbVersionText("15.1.27.0", "27.10.15");

        public static bbL strNacitaniDat = new bbL("Analýza údajů o vozidlech/řidičích", "");
        public static bbL strNacitaniUdaju = new bbL("Načítaní údajú", "");

        public static bbL strNebylVybranRidicAniVozidlo = new bbL("Nebyl vybrán řidič ani vozidlo", "");
        public static bbL strOK = new bbL("OK", "");
        public static bbL strUpozorneni = new bbL("Upozornění", "");
        public static bbL strVyhodnoceniKartySTimtoCislemNepovoleno = new bbL("Vyhodnocení karty s tímto číslem není povoleno", "");
        public static bbL strVyhodnoceniVozidlaNepovoleno = new bbL("Vyhodnocení vozidla není povoleno", "");

        /// <summary>
        /// Per-filter flag, keyed by the filter's Name through GetValue/SetValue. It defaults to
        /// false, so a filter that was never toggled is off.
        /// </summary>
        public static bbAppSetting<bool> SET_FILTER_ENABLED = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);

        /// <summary>
        /// Written by SAVE from the menu item that keeps the driver/vehicle list, and read back by
        /// SetFromUser with a default of true.
        /// </summary>
        public static bbAppSetting<bool> SET_Save = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
        /// <summary>
        /// Chooses whether SetFromUser replaces the constructor's default interval with SET_CAS_OD
        /// and SET_CAS_DO. Its default on read is true.
        /// </summary>
        public static bbAppSetting<bool> SET_Interval = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
        public static bbAppSetting<DateTime> SET_CAS_OD = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION, new DateTime());
        public static bbAppSetting<DateTime> SET_CAS_DO = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION, new DateTime());
        /// <summary>
        /// Holds the string built by RidiciVozidlaToConfig, or an empty string when the list is not
        /// kept. ParseConfig reads it back.
        /// </summary>
        public static bbAppSetting<string> SET_Ridici = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);

        /// <summary>
        /// Format for both ends of the interval shown on toolGrf. Day and month have no leading
        /// zero, and the year has four digits.
        /// </summary>
        private const string STR_ROZSAH_OD = "d.M.yyyy";

        /// <summary>
        /// Interval start in the form's own time. It is converted with ToUniversalTime before any
        /// database load and with ToLocalTime only for display. Values before the year 2000 are
        /// raised to 1 January 2000.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime CAS_OD
        {
            get { return _CAS_OD; }
            set
            {
                if (value < new DateTime(2000, 1, 1)) value = new DateTime(2000, 1, 1);

                if (value >= _CAS_DO) _CAS_DO = _CAS_OD.AddMonths(3);

                _CAS_OD = value;
                // Every assignment rewrites the toolGrf caption, so the button always shows the
                // current interval.
                SetTexts();
            }
        }
        private DateTime _CAS_OD = DateTime.MinValue;

        /// <summary>
        /// Interval end. It is capped at 1 January 2050. An end earlier than the current start is
        /// replaced with start plus three months; for example, if the start is the first of a
        /// month, the end becomes the first of the month three months later.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime CAS_DO
        {
            get { return _CAS_DO; }
            set
            {
                if (value > new DateTime(2050, 1, 1)) value = new DateTime(2050, 1, 1);

                if (value < _CAS_OD) value = _CAS_OD.AddMonths(3);
                _CAS_DO = value;
                SetTexts();
            }
        }
        private DateTime _CAS_DO = DateTime.MinValue;

        /// <summary>
        /// Builds the caption from _toolGrfOrigText and not from the current text. Repeated calls
        /// therefore replace the bracketed range and never stack a second one.
        /// </summary>
        private void SetTexts()
        {
            toolGrf.Text = 
                _toolGrfOrigText.TrimEnd() + 
                "   [" + 
                CAS_OD.ToLocalTime().ToString(STR_ROZSAH_OD) +
                " - " +
                CAS_DO.ToLocalTime().ToString(STR_ROZSAH_OD) +
                "]"
                ;
        }

        /// <summary>
        /// Serialises the loaded entries as "(" + driver IDENT + ";" for each driver, followed by
        /// "[" + vehicle SPZ + ";" for each vehicle. One driver and one vehicle give "(A1;[B2;".
        /// ParseConfig splits this on ';' and reads the prefix of each piece.
        /// </summary>
        public string RidiciVozidlaToConfig
        {
            get
            {
                string ret = "";

                foreach (Data.bbDataIVRidic r in dataScreen.Data.Ridici)
                {
                    ret = ret + '(' + r.Ridic.IDENT + ';';
                }

                foreach (Data.bbDataIVVozidlo v in dataScreen.Data.Vozidla)
                {
                    ret = ret + '[' + v.Vozidlo.SPZ + ';';
                }

                return ret;
            }
        }

        /// <summary>
        /// Database and user context. It is set only by the constructor that takes it, and every
        /// database load, dialog and log write in this form uses it.
        /// </summary>
        private bbDBAppInfo _info;

        /// <summary>
        /// Progress window shared by RefreshData and AddRidicVozidlo. Its STORNO flag lets the user
        /// stop a long RefreshData loop.
        /// </summary>
        TG_WAIT _WAIT = new TG_WAIT();
      
        /// <summary>
        /// Localized caption of toolGrf captured before the first SetTexts, so the interval suffix
        /// is always appended to the plain caption.
        /// </summary>
        private string _toolGrfOrigText = "";

        public frmPlanovaniRidicu(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            return;
        }
        public frmPlanovaniRidicu(bbDBAppInfo info, Int64 ID_RIDICI = 0, DateTime? CAS_OD = null, DateTime? CAS_DO = null) 
        {
            _info = info;

            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            // Must be captured after Localize and before CAS_OD or CAS_DO is assigned, because
            // each assignment calls SetTexts, which reads this field.
            _toolGrfOrigText = toolGrf.Text;

            // All three arguments are needed to open the form on one driver. Otherwise the
            // interval defaults to the three months ending tomorrow.
            if (CAS_OD != null && CAS_DO != null && ID_RIDICI != 0)
            {
                this.CAS_OD = CAS_OD.Value;
                this.CAS_DO = CAS_DO.Value;

                List<object> rv = new List<object>();
                using (bbDBCommander cmd = info.Database.CreateCommander())
                {
                    Objects.bbRIDIC rr = Objects.bbRIDIC.LoadByID(cmd, ID_RIDICI);

                    if (rr != null)
                    {
                        rv.Add(rr);
                    }
                }

                // A driver ID that is not found leaves rv empty, so RefreshData loads nothing.
                RefreshData(rv, true);
            }
            else
            {
                // The end is set first, while the start is still DateTime.MinValue, so CAS_DO's
                // correction for an end before the start never triggers. The start is then set
                // three months earlier, which stays below the end.
                this.CAS_DO = DateTime.Now.AddDays(1);
                this.CAS_OD = this.CAS_DO.AddMonths(-3);
            }

            // Runs after the optional driver load above. Any driver or vehicle list restored from
            // settings is added to what is already on screen.
            SetFromUser();

            this.reportsList.Initialize(info);

            CheckTruckerMode();

            // The snapshot button on the norms view raises OnSnapshot, which Normy_OnSnapshot
            // answers with a dialog showing the timeline bitmap.
            dataScreen.Normy.OnSnapshot += new DataIVNormy.OnSnapshotDelegate(Normy_OnSnapshot);
            dataScreen.Normy.ShowSnapshotButton(true);

            CreateFilters();
        }

        /// <summary>
        /// Rebuilds the filter submenu from AetrManager.Filters on every call. Clearing first
        /// removes the designer's placeholder item and any items from an earlier build. Each item's
        /// Tag holds its filter, and its check mark reflects the stored setting.
        /// </summary>
        private void CreateFilters()
        {

            compatibleFiltersToolStripMenuItem.DropDownItems.Clear();

            foreach (AetrIII.Core.AetrFilter filter in AetrIII.AetrManager.Filters)
            {
                ToolStripMenuItem item = compatibleFiltersToolStripMenuItem.DropDownItems.Add(filter.Description) as ToolStripMenuItem;
                item.Tag = filter;

                item.Checked = IsFilterEnabled(filter.Name);

                item.Click += new EventHandler(item_Click);
            }
        }
        
        private bool IsFilterEnabled(string Filter)
        {
            return SET_FILTER_ENABLED.GetValue(false, Filter);
        }

        /// <summary>
        /// Flips the stored flag for one filter name; the menu is not touched here.
        /// </summary>
        private void Filter_Click(string Filter)
        {
            bool val = IsFilterEnabled(Filter);
            SET_FILTER_ENABLED.SetValue(!val, Filter);
        }

        /// <summary>
        /// Items with no AetrFilter in Tag are ignored. After the toggle, the menu is rebuilt so
        /// the check marks match the settings, and everything is reloaded so AddRidicVozidlo
        /// applies the new filter set.
        /// </summary>
        private void item_Click(object? sender, EventArgs e)
        {
            AetrIII.Core.AetrFilter filter = (sender as ToolStripItem).Tag as AetrIII.Core.AetrFilter;

            if (filter == null)
            {
                return;
            }

            Filter_Click(filter.Name);
            CreateFilters();

            RefreshData();
        }

        /// <summary>
        /// The dialog receives the timeline rendered to a bitmap and a caption made of both
        /// interval ends in their default string form.
        /// </summary>
        private void Normy_OnSnapshot(DataIVTimeline Normy)
        {
            using (FastII.frmFastIISnapshots frm = new FastII.frmFastIISnapshots(_info, 0, 0, 0, CAS_OD.ToString() + " - " + CAS_DO.ToString(), Normy.PaintToBitmap()))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Does nothing unless the licence is in trucker mode. In that mode it loads the driver for
        /// each non-empty card ident in the user's web group and disables adding vehicles. Any
        /// exception is shown in a message box and leaves the form usable.
        /// </summary>
        public void CheckTruckerMode()
        {
            try
            {
                if (bbLicense.TRUCKER == false)
                {
                    return;
                }

                List<object> rv = new List<object>();

                using (bbDBCommander cmd = _info.Database.CreateCommander())
                {
                    foreach (string carident in bbLicense.TRUCKER_CARD_IDENTS)
                    {
                        if (carident != "" && carident != null)
                        {
                            Objects.bbRIDIC rr = Objects.bbRIDIC.LoadByIDENT(cmd, carident, _info.Uzivatel.ID_WEBGROUP);

                            if (rr != null)
                            {
                                rv.Add(rr);
                            }
                        }
                    }
                }

                RefreshData(rv, true);

                // AddRidicVozidlo also rejects vehicles in trucker mode; disabling the menu item
                // stops the user from reaching that path.
                butNewVehicle.Enabled = false;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }

            return;
        }

        /// <summary>
        /// Called only from butAccept_Click, so closing with ZRUŠIT or the window button keeps the
        /// previously stored settings.
        /// </summary>
        private void SAVE()
        {
            SET_Save.Value_USER = zachovatToolStripMenuItem.Checked;
            SET_Interval.Value_USER = intervalUchovatNastavenýIntervalMenuItem.Checked;
            SET_CAS_OD.Value_USER = CAS_OD;
            SET_CAS_DO.Value_USER = CAS_DO;

            // When the keep option is off, an empty list is stored, so the next SetFromUser has
            // nothing to restore.
            if (zachovatToolStripMenuItem.Checked)
            {
                SET_Ridici.Value_USER = RidiciVozidlaToConfig;
            }
            else
            {
                SET_Ridici.Value_USER = "";
            }
        }

        /// <summary>
        /// Restores the two check states, then the interval if kept, then the saved list. The
        /// current CAS_OD and CAS_DO serve as defaults when no value has been stored.
        /// </summary>
        private void SetFromUser()
        {
            zachovatToolStripMenuItem.Checked = SET_Save.GetValue(true);
            intervalUchovatNastavenýIntervalMenuItem.Checked = SET_Interval.GetValue(true);

            if (intervalUchovatNastavenýIntervalMenuItem.Checked)
            {
                // Start is assigned before end, so CAS_DO's setter compares the restored end
                // against the restored start.
                CAS_OD = SET_CAS_OD.GetValue(CAS_OD);
                CAS_DO = SET_CAS_DO.GetValue(CAS_DO);
            }

            string RidiciVozidla = SET_Ridici.GetValue("");

            ParseConfig(RidiciVozidla);
        }

        /// <summary>
        /// Loads one driver, one vehicle, or both when both IDs are non-zero; an ID of zero skips
        /// that part. The driver is loaded before the vehicle. Errors from loading or from the
        /// licence checks are caught here and shown as a message, so a caller looping over many
        /// entries continues with the next one. When suspendProgress is false, the method shows and
        /// hides its own progress log.
        /// </summary>
        public void AddRidicVozidlo(Int64 ID_RIDICI, Int64 ID_VOZIDLA, bool addToGraph, bool updateGraphRange, bool suspendProgress)
        {
            if (!suspendProgress)
            {
                _WAIT.Log2Disable();
                _WAIT.Log(strNacitaniUdaju);
            }

            try
            {
                try
                {
                    if (ID_RIDICI != 0)
                    {
                        Data.bbDataIVRidic rd = new Data.bbDataIVRidic();

                        using (bbDBCommander cmd = _info.Database.CreateCommander())
                        {
                            // The interval is converted to UTC here, so loaded data uses UTC
                            // bounds while the form keeps local values.
                            rd.Load(cmd, CAS_OD.ToUniversalTime(), CAS_DO.ToUniversalTime(), ID_RIDICI: ID_RIDICI, ID_KONTROLA: 0);
                        }

                        // Attaches every filter switched on in the settings to the freshly loaded
                        // AETR data before it reaches the screen.
                        foreach (AetrIII.Core.AetrFilter filter in AetrIII.AetrManager.Filters)
                        {
                            if (IsFilterEnabled(filter.Name))
                            {
                                rd.Aetr.Filters.GetFilter(filter.Name, true, false);
                            }
                        }

                        // The card check runs after loading but before DataLoad, so a driver whose
                        // card ident is not licensed never appears on the screen.
                        if (bbLicense.TRUCKER)
                        {
                            if (!bbLicense.ENABLED_CARD_IDENT(rd.Ridic.IDENT))
                            {
                                throw (new Exception((string)strVyhodnoceniKartySTimtoCislemNepovoleno));
                            }
                        }

                        dataScreen.DataLoad(rd, addToGraph: addToGraph, updateGraphRange: updateGraphRange);
                    }

                    if (ID_VOZIDLA != 0)
                    {
                        // In trucker mode every vehicle is refused, whatever its ID.
                        if (bbLicense.TRUCKER)
                        {
                            throw (new Exception((string)strVyhodnoceniVozidlaNepovoleno));
                        }

                        Data.bbDataIVVozidlo rv = new Data.bbDataIVVozidlo();

                        using (bbDBCommander cmd = _info.Database.CreateCommander())
                        {
                            rv.Load(cmd, CAS_OD.ToUniversalTime(), CAS_DO.ToUniversalTime(), ID_VOZIDLA, 0, false);
                        }

                        dataScreen.DataLoad(rv, addToGraph: addToGraph, updateGraphRange: updateGraphRange);
                    }
                }
                finally
                {
                    // Runs whether the load succeeded or threw, so the progress window is hidden
                    // before the catch below shows any message.
                    if (!suspendProgress)
                    {
                        _WAIT.Hide();
                    }
                }
            }
            catch (Exception exc)
            {
                TG_MESSAGE.Show("welmerio", exc.Message, "OK", null);
            }
        }

        /// <summary>
        /// Loads each entry in order. Objects that are neither drivers nor vehicles are skipped and
        /// do not advance the progress counter i. Each entry is loaded with updateGraphRange set to
        /// true. After each entry the cancel flag is checked, so a cancel stops the loop before the
        /// next entry and keeps what has already loaded.
        /// </summary>
        public void RefreshData(List<object> RidiciVozidla, bool addToGraph)
        {
            int i = 0;

            _WAIT.Log(strNacitaniDat);
            _WAIT.StornoEnable();
            
            try
            {
                foreach (object rv in RidiciVozidla)
                {
                    var p = Process.GetCurrentProcess().PrivateMemorySize64;

                    if (rv is Objects.bbRIDIC)
                    {
                        _WAIT.Log((rv as Objects.bbRIDIC).STR_RIDIC, 0, RidiciVozidla.Count, i++);
                        AddRidicVozidlo((rv as Objects.bbRIDIC).ID_RIDICI, 0, addToGraph, true, false);
                    }

                    if (rv is Objects.bbVOZIDLO)
                    {
                        _WAIT.Log((rv as Objects.bbVOZIDLO).SPZ, 0, RidiciVozidla.Count, i++);
                        AddRidicVozidlo(0, (rv as Objects.bbVOZIDLO).ID_VOZIDLA, addToGraph, true, false);
                    }

                    var p2 = Process.GetCurrentProcess().PrivateMemorySize64;

                    if (_WAIT.STORNO)
                    {
                        break;
                    }
                }
            }
            finally
            {

                _WAIT.Hide();
            }
        }

        /// <summary>
        /// Rebuilds the load list from what the screen currently holds, drivers first and then
        /// vehicles. It reloads them for the current interval and filters with addToGraph false,
        /// whereas additions from dialogs pass true.
        /// </summary>
        public void RefreshData()
        {
            List<object> lo = new List<object>();

            foreach (Data.bbDataIVRidic ri in dataScreen.Data.Ridici)
            {
                lo.Add(ri.Ridic);
            }

            foreach (Data.bbDataIVVozidlo vo in dataScreen.Data.Vozidla)
            {
                lo.Add(vo.Vozidlo);
            }

            RefreshData(lo, false);
        }

        /// <summary>
        /// Reverses RidiciVozidlaToConfig. A piece starting with "(" is looked up as a driver
        /// IDENT, and a piece starting with "[" as a vehicle SPZ, both within the user's web group.
        /// Entries that no longer exist are left out. All found entries are loaded in one
        /// RefreshData call.
        /// </summary>
        private void ParseConfig(string config)
        {
            try
            {
                string[] words = config.Split(';');

                List<object> search = new List<object>();
                foreach (string word in words)
                {
                    try
                    {
                        string _char = "";
                        if (word.StartsWith("("))
                        {
                            _char = "(";
                        }
                        if (word.StartsWith("["))
                        {
                            _char = "[";
                        }

                        // Strips the one-character prefix. The lookup below uses only the text
                        // after it.
                        string s = word.Remove(0, 1);

                        using (bbDBCommander cmd = _info.Database.CreateCommander())
                        {
                            if (_char == "(")
                            {
                                Objects.bbRIDIC o = Objects.bbRIDIC.LoadByIDENT(cmd, s, _info.Uzivatel.ID_WEBGROUP);

                                if (o != null)
                                {
                                    search.Add(o);
                                }
                            }

                            if (_char == "[")
                            {
                                Objects.bbVOZIDLO o = Objects.bbVOZIDLO.LoadBySPZ(cmd, s, _info.Uzivatel.ID_WEBGROUP);

                                if (o != null)
                                {
                                    search.Add(o);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                RefreshData(search, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the interval dialog with the current range. On OK it applies start then end, which
        /// are corrected by their setters, and reloads every loaded entry for the new range.
        /// </summary>
        private void btnIntervalOpen_Click(object sender, EventArgs e)
        {
            using (frmPlanovaniRidicuInterval frm = new frmPlanovaniRidicuInterval())
            {
                frm.eCAS_OD.Value = CAS_OD;
                frm.eCAS_DO.Value = CAS_DO;

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    CAS_OD = frm.eCAS_OD.Value;
                    CAS_DO = frm.eCAS_DO.Value;

                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Settings are saved before the form closes, and only on this path.
        /// </summary>
        private void butAccept_Click(object sender, EventArgs e)
        {
            SAVE();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Adds the drivers picked in the selection dialog to the screen through RefreshData. A
        /// cancelled dialog changes nothing.
        /// </summary>
        private void butNewDriver_Click(object sender, EventArgs e)
        {
            try
            {
                using (FastII.frmFastIIRidici frm = new FastII.frmFastIIRidici(_info, plusIdent: false))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        List<object> ro = new List<object>();
                        ro.AddRange(frm.Ridici);

                        RefreshData(ro, true);
                    }
                }
            }
            catch
            {
            }
        }

        private void butNewVehicle_Click(object sender, EventArgs e)
        {
            try
            {
                using (FastII.frmFastIIVozidla frm = new FastII.frmFastIIVozidla(_info, false))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        List<object> ro = new List<object>();
                        ro.AddRange(frm.Vozidla);

                        RefreshData(ro, true);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A warning is shown only when neither a driver nor a vehicle is selected. Otherwise the
        /// removal of the selection is left to the screen.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            Data.bbDataIVRidic ridic = dataScreen.SelectedDriverData;
            Data.bbDataIVVozidlo vozidlo = dataScreen.SelectedVehicleData;

            if (ridic == null && vozidlo == null)
            {
                TG_MESSAGE.Show(strUpozorneni, strNebylVybranRidicAniVozidlo, strOK);
            }
            else
            {
                dataScreen.DataRemoveSelected();
            }
        }

        private void butRemoveAll_Click(object sender, EventArgs e)
        {
            dataScreen.DataRemoveAll();
        }

        /// <summary>
        /// Loads whatever driver and vehicle objects the card reading dialog returns when it ends
        /// with OK.
        /// </summary>
        private void butLoad_Click(object sender, EventArgs e)
        {
            using (frmVycteniKartyII frm = new frmVycteniKartyII(_info, 0, false, false, false))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    RefreshData(frm.RidiciVozidla, true);
                }
            }
        }

        /// <summary>
        /// Fills report parameters when the reports list asks for them. The interval is passed in
        /// UTC, along with the whole screen data and the current driver and vehicle selections,
        /// which may be null. DataUpdatePrintable is called before DATA is handed over.
        /// </summary>
        private void reportsList_OnUpdateReportParams(Welmerio.Reports.milaBexReportParams ReportParams)
        {
            dataScreen.DataUpdatePrintable();

            ReportParams.CAS_OD = CAS_OD.ToUniversalTime();
            ReportParams.CAS_DO = CAS_DO.ToUniversalTime();
            ReportParams.DATA = dataScreen.Data;

            ReportParams.DataDriver = dataScreen.SelectedDriverData;
            ReportParams.DataCar = dataScreen.SelectedVehicleData;
        }

        #region NORMY

        /// <summary>
        /// Timeline of the norms view. Its selection gives the range for every edit handler below.
        /// </summary>
        public Design.DataIV.DataIVTimeline Timeline { get { return dataScreen.Normy.Timeline; } }

        /// <summary>
        /// Converts the selection to UTC. If either end is MinValue, it uses the last 30 days from
        /// the local current time. If the range is shorter than three minutes or reversed, it
        /// becomes two days centred on the start: a start of 12:00 gives 12:00 the day before
        /// through 12:00 the next day.
        /// </summary>
        private void GetReportInterval(out DateTime from, out DateTime to)
        {
            from = Timeline.SelectionStart.ToUniversalTime();
            to = Timeline.SelectionEnd.ToUniversalTime();

            if (from == DateTime.MinValue || to == DateTime.MinValue)
            {
                from = DateTime.Now.AddDays(-30);
                to = DateTime.Now;
            }

            if (from >= to.AddMinutes(-3))
            {
                from = from.AddDays(-1);
                to = from.AddDays(2);
            }
        }
     
        /// <summary>
        /// Pre-fills a correction with the selected driver, the current user, the selection in UTC
        /// and the current UTC time as the correction time. The driver is reloaded after the dialog
        /// closes, whatever its result.
        /// </summary>
        private void Aetr_AddClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            Objects.bbAETRFIX aetr = new Objects.bbAETRFIX();

            aetr.ID_KONTROLA = driver.ID_KONTROLA;
            aetr.ID_RIDICI = driver.Ridic.ID_RIDICI;
            aetr.STR_RIDIC = driver.Ridic.STR_RIDIC;
            aetr.ID_UZIVATEL = _info.Uzivatel.ID_UZIVATEL;
            aetr.CAS =  Timeline.SelectionStart.ToUniversalTime();
            aetr.CAS_DO = Timeline.SelectionEnd.ToUniversalTime();
            aetr.CAS_OPRAVY = DateTime.Now.ToUniversalTime();

            using (frmAetrFix frm = new frmAetrFix(_info, aetr))
            {
                frm.ShowDialog(this);
                AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
            }
        }

        /// <summary>
        /// Offers for removal only the corrections that intersect the selection. The list may be
        /// empty and the dialog still opens. The driver is reloaded only when the dialog returns
        /// OK.
        /// </summary>
        private void Aetr_RemoveClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            List<AetrIII.Core.AetrFix> fixes = new List<AetrIII.Core.AetrFix>();

            foreach (AetrIII.Core.AetrFix fix in driver.Aetr.Fix)
            {
                if (bbDateTime.Intersects(fix.CAS_OD, fix.CAS_DO, Timeline.SelectionStart.ToUniversalTime(), Timeline.SelectionEnd.ToUniversalTime()))
                {
                    fixes.Add(fix);
                }
            }

            using (frmAetrIIIFixRemove frm = new frmAetrIIIFixRemove(_info, fixes))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
                }
            }
        }

        /// <summary>
        /// Creates a document of type T_NAPRAZDNO over the widened interval from GetReportInterval.
        /// A non-null result from InsertDoklad counts as saved: it is logged with its start in SQL
        /// date-time format, type and driver, and then the driver is reloaded.
        /// </summary>
        private void Aetr_ReplaceClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            DateTime from;
            DateTime to;

            GetReportInterval(out from, out to);

            Objects.bbDOKLAD d = new Objects.bbDOKLAD();
            
            d.TYP = Objects.bbDOKLAD.T_NAPRAZDNO;
            d.ID_RIDICI = driver.Ridic.ID_RIDICI;
            d.STR_RIDIC = driver.Ridic.STR_RIDIC;
            d.ID_KONTROLA = driver.ID_KONTROLA;
            d.ID_WEBGROUP = _info.Uzivatel.ID_WEBGROUP;
            d.CAS_OD = from;
            d.CAS_DO = to;

            Objects.bbDOKLAD dor = FRM.InsertDoklad(_info, d, false, this);

            if (dor != null)
            {
                Objects.bbLOG.Write(_info, Objects.bbLOG.K_UlozeniDokladu, dor.CAS_OD.ToString(Objects.bbBASE.SQL_DATETIME) + " " + dor.TYP_STR + " " + dor.STR_RIDIC);

                AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
            }
        }

        /// <summary>
        /// Opens the document flow for the widened interval of the selected driver and control. The
        /// driver is reloaded afterwards whatever that flow did.
        /// </summary>
        private void Aetr_ReportClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            DateTime from;
            DateTime to;

            GetReportInterval(out from, out to);

            FRM.GetDoklad(_info, this, from, to, driver.Ridic.ID_RIDICI, driver.ID_KONTROLA, true);

            AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
        }

        /// <summary>
        /// Pre-fills a manual activity record with KOD T_MAN_ACT and the selection in UTC.
        /// ID_KONTROLA is set to 0 here, whereas corrections and norms use the driver's
        /// ID_KONTROLA. The driver is reloaded only on OK.
        /// </summary>
        private void Msg_AddClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            Objects.bbAETRMSG message = new Objects.bbAETRMSG();

            message.KOD = Objects.bbAETRMSG.T_MAN_ACT;
            message.ID_KONTROLA = 0;
            message.ID_RIDICI = driver.Ridic.ID_RIDICI;
            message.STR_RIDIC = driver.Ridic.STR_RIDIC;
            message.ID_UZIVATEL = _info.Uzivatel.ID_UZIVATEL;
            message.CAS_OD = Timeline.SelectionStart.ToUniversalTime();
            message.CAS_DO = Timeline.SelectionEnd.ToUniversalTime();

            using (frmAetrmsgIII frm = new frmAetrmsgIII(_info, message))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
                }
            }
        }
        /// <summary>
        /// Works like Aetr_RemoveClick, but over the driver's user messages that intersect the
        /// selection.
        /// </summary>
        private void Msg_RemoveClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            List<AetrIII.Core.AetrMessage> messages = new List<AetrIII.Core.AetrMessage>();

            foreach (AetrIII.Core.AetrMessage message in driver.Aetr.UserMessages)
            {
                if (bbDateTime.Intersects(message.CAS_OD, message.CAS_DO, Timeline.SelectionStart.ToUniversalTime(), Timeline.SelectionEnd.ToUniversalTime()))
                {
                    messages.Add(message);
                }
            }

            using (frmAetrIIIMsgRemove frm = new frmAetrIIIMsgRemove(_info, messages))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
                }
            }
        }
        /// <summary>
        /// Builds the test data from the driver's AETR data over the exact selection, with no
        /// widening. The dialog opens without an owner, and the screen is not reloaded afterwards.
        /// </summary>
        private void norms_ExportTestyClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            DateTime from = Timeline.SelectionStart.ToUniversalTime();
            DateTime to = Timeline.SelectionEnd.ToUniversalTime();

            Data.bbDataIVRidicTest test = Data.bbDataIVRidicTest.FromAetr(driver.Aetr, from, to);

            using (frmTESTY_NOREM frm = new frmTESTY_NOREM(_info, test))
            {
                frm.ShowDialog();
            }
        }
        private void norms_ExportZDAClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            // Checked before the selection is read, because the dialog below needs both selection
            // ends.
            if (Timeline == null) { return; }

            using (FastII.frmFastIINormyRidicu frm = new FastII.frmFastIINormyRidicu(_info,
                driver.Ridic.ID_RIDICI, driver.ID_KONTROLA,
                Timeline.SelectionStart.ToUniversalTime(), Timeline.SelectionEnd.ToUniversalTime()))
            {
                frm.ShowDialog(this);
            }

            AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
        }
        private void norms_RestrictClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            // DateTime.MinValue is passed as the end, so only the start comes from the selection.
            // InsertInterval is false here and true in norms_ExtendClick.
            using (frmNormyRidicuEdit frm = new frmNormyRidicuEdit(_info,
                new Int64[] { driver.Ridic.ID_RIDICI },
                driver.ID_KONTROLA,
                Timeline.SelectionStart.ToUniversalTime(),
                DateTime.MinValue.ToUniversalTime(),
                Objects.bbNORMY_RIDICU.N_RD_8HD_RST, 
                false))
            {
                // Only an OK result triggers the reload, so a cancelled edit leaves the screen as
                // it was.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
                }
            }
        }

        /// <summary>
        /// Opens the same norms editor as norms_RestrictClick, but with both selection ends as the
        /// range.
        /// </summary>
        private void norms_ExtendClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            using (frmNormyRidicuEdit frm = new frmNormyRidicuEdit(_info,
                new Int64[] { driver.Ridic.ID_RIDICI },
                driver.ID_KONTROLA,
                Timeline.SelectionStart.ToUniversalTime(),
                Timeline.SelectionEnd.ToUniversalTime(), 
                Objects.bbNORMY_RIDICU.N_RD_8HD_RST, 
                true))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
                }
            }
        }

        /// <summary>
        /// Clears the norms for the selection directly in the database, with no dialog or
        /// confirmation. It then reloads the driver so the timeline drops the cleared norms.
        /// </summary>
        private void norms_ClearClick(object sender, EventArgs e)
        {
            Data.bbDataIVRidic driver = dataScreen.SelectedDriverData;

            if (driver == null)
            {
                return;
            }

            using (bbDBCommander cmd = _info.Database.CreateCommander())
            {
                Objects.bbNORMY_RIDICU.ClearInterval(
                    cmd,
                    Timeline.SelectionStart.ToUniversalTime(),
                    Timeline.SelectionEnd.ToUniversalTime(),
                    driver.Ridic.ID_RIDICI,
                    driver.ID_KONTROLA,
                    "",
                    "");
            }

            AddRidicVozidlo(driver.Ridic.ID_RIDICI, 0, true, false, false);
        }

        #endregion
    }
}
