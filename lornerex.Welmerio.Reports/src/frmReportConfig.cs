/*
 * A Windows Forms dialog for editing report settings. Each tab page groups controls that are saved
 * as user-level values, mostly through REPParams. Constructors build and localize the controls
 * and, in all but the bbLng one, load values, fill lists and run checks. Only after that do they
 * cut the tab control down to the requested pages. The requested names stay in tabNames, sorted
 * where there are several, and HasTab consults them so that SaveSettings writes only the blocks
 * for tabs the caller asked for. When a single tab is opened with bbDBAppInfo, chk6Main is locked
 * unless HasEditRights allows editing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.Reports
{
    public partial class frmReportConfig : Form
    {
        /// <summary>
        /// Set only by the two constructors that take bbDBAppInfo; the other constructors leave it
        /// null.
        /// </summary>
        bbDBAppInfo appInfo;
        bool isInitialized;
        string currentValue = string.Empty;
        bool isModified;
        /// <summary>
        /// Requested tab names. HasTab searches this list with BinarySearch, so it must be sorted
        /// whenever it holds more than one name; an empty list makes every HasTab call false.
        /// </summary>
        List<string> tabNames = new List<string>();
        bbDMComboValue comboValue;
        /// <summary>
        /// When false, SaveSettings skips writing the tab-19 center; SaveSettings clears it after
        /// writing, so a second save writes the center again only after another change.
        /// </summary>
        bool centerChanged;

        System.ComponentModel.IContainer components;
        Button btnOk;
        Button btnCancel;
        TabControl tabControlMain;
        TabPage tabPage2;
        TabPage tabPage3;
        GroupBox grp3;
        NumericUpDown num3Minute1;
        Label lbl3Hours;
        Label lbl3Minutes;
        NumericUpDown num3Hour1;
        TabPage tabPage1;
        GroupBox grp1A;
        CheckBox chk1A1;
        GroupBox grp1B;
        CheckBox chk1A2;
        CheckBox chk1B1;
        CheckBox chk1B2;
        CheckBox chk1B3;
        CheckBox chk1B4;
        CheckBox chk1B5;
        NumericUpDown num3Minute3;
        NumericUpDown num3Hour3;
        CheckBox chk3Time3;
        NumericUpDown num3Minute2;
        NumericUpDown num3Hour2;
        CheckBox chk3Time2;
        CheckBox chk3Time1;
        TabPage tabPage5;
        GroupBox grp5C;
        CheckBox chk5C3;
        CheckBox chk5C2;
        GroupBox grp5B;
        CheckBox chk5C1;
        CheckBox chk5B3;
        CheckBox chk5B2;
        CheckBox chk5B1;
        GroupBox grp5A;
        CheckBox chk5A3;
        CheckBox chk5A2;
        CheckBox chk5A1;
        GroupBox grp5E;
        CheckBox chk5E3;
        CheckBox chk5E2;
        CheckBox chk5E1;
        GroupBox grp5F;
        CheckBox chk5F3;
        CheckBox chk5F2;
        CheckBox chk5F1;
        GroupBox grp5D;
        CheckBox chk5D3;
        CheckBox chk5D2;
        CheckBox chk5D1;
        TabPage tabPage6;
        GroupBox grp6A;
        Label lbl6Heading;
        Label lbl6Text;
        Label lbl6A1;
        CheckBox chk6A1;
        Label lbl6A2;
        CheckBox chk6A2;
        GroupBox grp6B;
        CheckBox chk6B1;
        Label lbl6B1;
        CheckBox chk6B2;
        Label lbl6B2;
        CheckBox chk6Main;
        PictureBox pic6Help;
        TabPage tabPage7;
        GroupBox grp7A;
        Label lbl7Unit;
        Label lbl7Caption;
        NumericUpDown num7Value;
        GroupBox grp7B;
        CheckBox chk7B2;
        CheckBox chk7B1;
        TabPage tabPage9;
        GroupBox grp9;
        CheckBox chk9A;
        CheckBox chk9B;
        TabPage tabPage10;
        GroupBox grp10A;
        GroupBox grp10B;
        ComboBox cbo10;
        ListView lst10;
        ColumnHeader col10;
        TabPage tabPage8;
        GroupBox grp8B;
        TextBox txt8Value;
        GroupBox grp8A;
        Label lbl8Unit;
        Label lbl8Caption;
        NumericUpDown num8Value;
        TabPage tabPage4;
        GroupBox grp4;
        Label lbl4Time2;
        DateTimePicker dtp4Time2;
        Label lbl4Time1;
        DateTimePicker dtp4Time1;
        TabControl tabControlSub;
        TabPage tabSub1;
        GroupBox grpSub1;
        CheckBox chkSub1A;
        CheckBox chkSub1B;
        CheckBox chkSub1C;
        CheckBox chkSub1D;
        CheckBox chkSub1E;
        TabPage tabPage11;
        GroupBox grp11;
        Label lbl11Unit;
        NumericUpDown num11Value;
        Label lbl11Caption;
        TabPage tabPage12;
        GroupBox grp12;
        Label lbl12Note;
        CheckBox chk12;
        TabPage tabPage13;
        GroupBox grp13;
        Label lbl13Note;
        CheckBox chk13;
        TabPage tabPage14;
        GroupBox grp14A;
        Label lbl14Unit;
        Label lbl14Caption;
        NumericUpDown num14Value;
        GroupBox grp14B;
        CheckBox chk14A;
        TextBox txt14A;
        TabPage tabPage15;
        GroupBox grp15;
        Label lbl15Unit;
        Label lbl15Caption;
        NumericUpDown num15Value;
        TextBox txt14B;
        CheckBox chk14B;
        Label lbl14B;
        TabPage tabPage16;
        GroupBox grp16A;
        CheckBox chk16A;
        CheckBox chk1A3;
        CheckBox chk1A4;
        Label lbl1A1;
        Label lbl1A2;
        Label lbl1A3;
        Label lbl1A4;
        Label lbl1A5;
        CheckBox chk1B6;
        Label lblSub1;
        TabPage tabSub2;
        GroupBox grpSub2A;
        CheckBox chkSub2A;
        GroupBox grpSub2B;
        CheckBox chkSub2B1;
        CheckBox chkSub2B2;
        GroupBox grp16B;
        Label lbl16B2;
        Label lbl16B1;
        CheckBox chk16B;
        TabPage tabPage17;
        GroupBox grp17B;
        GroupBox grp17A;
        Label lbl17ACaption;
        NumericUpDown num17A;
        Label lbl17AUnit;
        Label lbl17BCaption;
        NumericUpDown num17B;
        Label lbl17BUnit;
        TabPage tabPage18;
        GroupBox grp18B;
        CheckBox chk18B;
        GroupBox grp18A;
        Label lbl18Unit;
        Label lbl18Caption;
        NumericUpDown num18Value;
        GroupBox grp18C;
        CheckBox chk18C3;
        CheckBox chk18C2;
        CheckBox chk18C1;
        CheckBox chk18C4;
        CheckBox chk18C5;
        TabPage tabPage19;
        GroupBox grp19A;
        GroupBox grp19C;
        OpenFileDialog openFileDialog;
        ComboBox cbo19;
        CheckBox chk19A;
        GroupBox grp19B;
        Button btn19Browse;
        TextBox txt19File;
        Label lbl19File;
        TabPage tabPage20;
        GroupBox grp20;
        CheckBox chk20;
        CheckBox chk18A;
        Label lbl18B;
        TabPage tabPage21;
        GroupBox grp21;
        Label lbl21Unit;
        Label lbl21Caption;
        NumericUpDown num21Value;
        TabPage tabPage22;
        GroupBox grp22;
        CheckBox chk22;

        /// <summary>
        /// Only builds and localizes the controls, using bbApp.Lng. It does not load settings or
        /// fill lists, all pages stay visible, and tabNames stays empty, so SaveSettings writes
        /// nothing.
        /// </summary>
        public frmReportConfig(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        /// <summary>
        /// Shows every page with loaded values, but tabNames is empty: BinarySearch on an empty
        /// list returns -1 (the complement of 0), so HasTab is false for every name and
        /// SaveSettings saves no block.
        /// </summary>
        public frmReportConfig()
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            LoadSettings();
            FillLists();
            SettingChecking();
        }

        public frmReportConfig(string tabname)
        {
            // A single name is trivially sorted, so HasTab works without a Sort call.
            tabNames.Add(tabname);
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            LoadSettings();
            FillLists();
            SettingChecking();

            // Fallback if no page has the requested name: the dialog then shows one blank page.
            TabPage selected = new TabPage();
            // The loop has no break, so if several pages shared the name, the last one would be
            // kept.
            foreach (TabPage page in tabControlMain.TabPages)
            {
                if (page.Name == tabname)
                    selected = page;
            }
            // Clear detaches every page from the control; the selected page is then re-added as
            // the only tab.
            tabControlMain.TabPages.Clear();
            tabControlMain.TabPages.Add(selected);
        }

        public frmReportConfig(bbDBAppInfo info, string tabname)
        {
            appInfo = info;
            tabNames.Add(tabname);
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            LoadSettings();
            FillLists();
            SettingChecking();

            // Same single-tab selection as above, but the loop stops at the first page with a
            // matching name.
            TabPage selected = new TabPage();
            foreach (TabPage page in tabControlMain.TabPages)
            {
                if (page.Name == tabname)
                {
                    selected = page;
                    break;
                }
            }
            tabControlMain.TabPages.Clear();
            tabControlMain.TabPages.Add(selected);

            // With edit rights, chk6Main stays enabled with a regular font, and the early return
            // skips the lock marks below.
            if (HasEditRights(info))
            {
                // The new Font copies the family name and size, so only the style changes from the
                // designer font.
                chk6Main.Font = new Font(chk6Main.Font.FontFamily.Name, chk6Main.Font.Size, FontStyle.Regular);
                return;
            }
            // Without edit rights the user cannot toggle chk6Main; the strikeout font and the
            // visible pic6Help picture mark it as locked.
            chk6Main.Enabled = false;
            chk6Main.Font = new Font(chk6Main.Font.FontFamily.Name, chk6Main.Font.Size, FontStyle.Strikeout);
            pic6Help.Visible = true;
        }

        /// <summary>
        /// Shows the requested tabs in the order given and marks DKL saving as allowed only through
        /// the settings, unlike the single-tab constructor, which checks HasEditRights.
        /// </summary>
        public frmReportConfig(bbDBAppInfo info, string[] tnames)
        {
            appInfo = info;
            foreach (string name in tnames)
                tabNames.Add(name);

            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            // Pages are collected in the caller's order before tabNames is sorted, so the display
            // order follows tnames and not the alphabet.
            List<TabPage> pages = new List<TabPage>();
            foreach (string name in tabNames)
            {
                // A name with no matching page adds a blank TabPage in its position.
                TabPage found = new TabPage();
                foreach (TabPage page in tabControlMain.TabPages)
                {
                    if (page.Name == name)
                    {
                        found = page;
                        break;
                    }
                }
                pages.Add(found);
            }
            // Sorting is needed by BinarySearch in HasTab. Example: tnames {"tabPage7","tabPage1"}
            // shows tabPage7 first, while tabNames becomes {"tabPage1","tabPage7"}.
            tabNames.Sort();

            LoadSettings();
            FillLists();
            SettingChecking();

            // LoadSettings, FillLists and SettingChecking run while every page is still attached. Only
            // after that are the pages cut down to the requested ones.
            tabControlMain.TabPages.Clear();
            foreach (TabPage page in pages)
                tabControlMain.TabPages.Add(page);
        }

        /// <summary>
        /// Same steps as the constructor above, without storing appInfo.
        /// </summary>
        public frmReportConfig(string[] tnames)
        {
            foreach (string name in tnames)
                tabNames.Add(name);

            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            // As above, the page list keeps the order of tnames, and the sort below affects only
            // lookups.
            List<TabPage> pages = new List<TabPage>();
            foreach (string name in tabNames)
            {
                TabPage found = new TabPage();
                foreach (TabPage page in tabControlMain.TabPages)
                {
                    if (page.Name == name)
                    {
                        found = page;
                        break;
                    }
                }
                pages.Add(found);
            }
            tabNames.Sort();

            LoadSettings();
            FillLists();
            SettingChecking();

            tabControlMain.TabPages.Clear();
            foreach (TabPage page in pages)
                tabControlMain.TabPages.Add(page);
        }

        /// <summary>
        /// Hides the picture that the bbDBAppInfo single-tab constructor shows when chk6Main is
        /// locked.
        /// </summary>
        private void HideLockPicture()
        {
            pic6Help.Visible = false;
        }

        /// <summary>
        /// BinarySearch returns the index (0 or more) on a hit and a negative complement on a miss.
        /// Sort and BinarySearch both use the default string comparer, so the sorted order matches
        /// the search.
        /// </summary>
        private bool HasTab(string name)
        {
            return tabNames.BinarySearch(name) > -1;
        }

        /// <summary>
        /// Copies control values into user-level settings, one block per tab, each guarded by
        /// HasTab; settings of tabs that were not requested keep their stored values. Blocks run in
        /// a fixed order, so a setting written by several blocks ends with the value from the last
        /// block that runs.
        /// </summary>
        private void SaveSettings()
        {
            if (HasTab(a.bm.춫췵()))
            {
                // Check box numbers do not follow the order of the settings, so match each control
                // by name when changing this mapping.
                REPParams.REPSET_Unit_dathhmm.Value_USER = chk1A3.Checked;
                REPParams.REPSET_Unit_dathm.Value_USER = chk1A4.Checked;
                REPParams.REPSET_Unit_dathod.Value_USER = chk1A2.Checked;
                REPParams.REPSET_Unit_datmin.Value_USER = chk1A1.Checked;
                REPParams.REPSET_Unit_sumhodmin.Value_USER = chk1B1.Checked;
                REPParams.REPSET_Unit_sumhhmm.Value_USER = chk1B5.Checked;
                REPParams.REPSET_Unit_sumHHmm.Value_USER = chk1B6.Checked;
                REPParams.REPSET_Unit_sumhm.Value_USER = chk1B4.Checked;
                REPParams.REPSET_Unit_sumhod.Value_USER = chk1B2.Checked;
                REPParams.REPSET_Unit_summin.Value_USER = chk1B3.Checked;
            }

            if (HasTab(a.bm.춫춹()))
            {
                // Writes the checked states of chkSub1B through chkSub1E and of the sub-tab 2
                // check boxes.
                REPParams.REPSET_Duty_jiz.Value_USER = chkSub1E.Checked;
                REPParams.REPSET_Duty_pra.Value_USER = chkSub1D.Checked;
                REPParams.REPSET_Duty_slu.Value_USER = chkSub1C.Checked;
                REPParams.REPSET_Duty_bp.Value_USER = chkSub1B.Checked;
                REPParams.REPSET_Duty_praOUT.Value_USER = chkSub2B2.Checked;
                REPParams.REPSET_Duty_praCNN.Value_USER = chkSub2B1.Checked;
                REPParams.REPSET_Duty_sluPOH.Value_USER = chkSub2A.Checked;
            }

            if (HasTab(a.bm.춫춒()))
            {
                REPParams.REPSET_WorkDay_week.Value_USER = chk3Time1.Checked;
                REPParams.REPSET_WorkDay_wknd.Value_USER = chk3Time2.Checked;
                REPParams.REPSET_WorkDay_hld.Value_USER = chk3Time3.Checked;
                // NumericUpDown.Value is a decimal; the hour and minute settings store it as a
                // double.
                REPParams.REPSET_WorkDay_weekhour.Value_USER = Convert.ToDouble(num3Hour1.Value);
                REPParams.REPSET_WorkDay_weekmin.Value_USER = Convert.ToDouble(num3Minute1.Value);
                REPParams.REPSET_WorkDay_wkndhour.Value_USER = Convert.ToDouble(num3Hour2.Value);
                REPParams.REPSET_WorkDay_wkndmin.Value_USER = Convert.ToDouble(num3Minute2.Value);
                REPParams.REPSET_WorkDay_hldhour.Value_USER = Convert.ToDouble(num3Hour3.Value);
                REPParams.REPSET_WorkDay_hldmin.Value_USER = Convert.ToDouble(num3Minute3.Value);
            }

            if (HasTab(a.bm.춫춘()))
            {
                try
                {
                    // The start is assigned before the end is built, so it stays stored even if
                    // building the end fails.
                    REPParams.REPSET_Night_start.Value_USER = dtp4Time1.Value;
                    // Only the times of day are compared. Start 20:00 with end 23:00 gives an end
                    // on the start's date at 23:00, with seconds copied from dtp4Time2.
                    if (dtp4Time1.Value.TimeOfDay < dtp4Time2.Value.TimeOfDay)
                    {
                        REPParams.REPSET_Night_end.Value_USER = new DateTime(dtp4Time1.Value.Year, dtp4Time1.Value.Month, dtp4Time1.Value.Day,
                            dtp4Time2.Value.Hour, dtp4Time2.Value.Minute, dtp4Time2.Value.Second);
                    }
                    else
                    {
                        // An end time at or before the start moves to the next day: start 22:00
                        // with end 06:00 gives 06:00 the following day, and equal times give a
                        // 24-hour span.
                        DateTime nextDay = dtp4Time1.Value.AddDays(1d);
                        REPParams.REPSET_Night_end.Value_USER = new DateTime(nextDay.Year, nextDay.Month, nextDay.Day,
                            dtp4Time2.Value.Hour, dtp4Time2.Value.Minute, dtp4Time2.Value.Second);
                    }
                }
                catch
                {
                    // The catch takes any exception, shows both picker values, and does not
                    // rethrow, so the later blocks still run.
                    TG_MESSAGE.Show(ReportTexts.NightErrorTitle(),
                        ReportTexts.NightErrorText() + dtp4Time1.Value.ToString() + ReportTexts.NightErrorSeparator() + dtp4Time2.Value.ToString(),
                        ReportTexts.NightErrorKind(), null);
                }
            }

            if (HasTab(a.bm.춫췷()))
            {
                REPParams.REPSET_DKLErr_outjiz.Value_USER = chk5D1.Checked;
                REPParams.REPSET_DKLErr_outpra.Value_USER = chk5D2.Checked;
                REPParams.REPSET_DKLErr_outslu.Value_USER = chk5D3.Checked;
                REPParams.REPSET_DKLErr_cnnjiz.Value_USER = chk5E1.Checked;
                REPParams.REPSET_DKLErr_cnnpra.Value_USER = chk5E2.Checked;
                REPParams.REPSET_DKLErr_cnnslu.Value_USER = chk5E3.Checked;
                REPParams.REPSET_DKLErr_slujiz.Value_USER = chk5F1.Checked;
                REPParams.REPSET_DKLErr_slupra.Value_USER = chk5F2.Checked;
                REPParams.REPSET_DKLErr_sluslu.Value_USER = chk5F3.Checked;
            }

            if (HasTab(a.bm.춫췮()))
            {
                // chk6Main is written even when it is disabled; the user cannot change it then, so
                // it writes back whatever state the box holds.
                REPParams.REPSET_DKLFill_save.Value_USER = chk6Main.Checked;
                REPParams.REPSET_DKLFill_makeplace.Value_USER = chk6A2.Checked;
                REPParams.REPSET_DKLFill_makedate.Value_USER = chk6A1.Checked;
                REPParams.REPSET_DKLFill_signplace.Value_USER = chk6B2.Checked;
                REPParams.REPSET_DKLFill_signdate.Value_USER = chk6B1.Checked;
            }

            if (HasTab(a.bm.춫췦()))
            {
                REPParams.REPSET_UNK_print.Value_USER = chk7B1.Checked;
                REPParams.REPSET_UNK_infoinsert.Value_USER = chk7B2.Checked;
                // REPSET_UNK_irrelevant is also written by the blocks below. When several of these
                // tabs are present, the last block to run wins; with the tab-7 and tab-14 blocks
                // both active, num14Value is stored.
                REPParams.REPSET_UNK_irrelevant.Value_USER = Convert.ToInt64(num7Value.Value);
            }

            if (HasTab(a.bm.춫춝()))
            {
                // Convert.ToInt64 on a decimal rounds to the nearest integer, with ties to even:
                // 2.5 becomes 2 and 3.5 becomes 4.
                REPParams.REPSET_UNK_minor.Value_USER = Convert.ToInt64(num18Value.Value);
                REPParams.REPSET_UNK_ErrInt.Value_USER = chk18A.Checked;
                REPParams.REPSET_UNK_ErrAut.Value_USER = chk18B.Checked;
                REPParams.REPSET_UNK_165_33_2.Value_USER = chk18C1.Checked;
                REPParams.REPSET_UNK_165_33_21.Value_USER = chk18C2.Checked;
                REPParams.REPSET_UNK_165_34_3.Value_USER = chk18C3.Checked;
                REPParams.REPSET_UNK_165_36_1.Value_USER = chk18C4.Checked;
                REPParams.REPSET_UNK_165_36_2.Value_USER = chk18C5.Checked;
            }

            if (HasTab(a.bm.춫춢()))
            {
                // Writes from num7Value, the same control as the tab-7 block, so with both blocks
                // active they store the same number.
                REPParams.REPSET_UNK_irrelevant.Value_USER = Convert.ToInt64(num7Value.Value);
                REPParams.REPSET_UNK_usertext.Value_USER = txt8Value.Text;
            }

            if (HasTab(a.bm.춫춍()))
                REPParams.REPSET_KM_graf.Value_USER = chk9B.Checked;

            // SelectedItem must be non-null here, or ToString throws NullReferenceException, which
            // nothing in SaveSettings catches.
            if (HasTab(a.bm.춫췣()))
                REPParams.REPSET_VALUT_home.Value_USER = cbo10.SelectedItem.ToString();

            if (HasTab(a.bm.춫췩()))
                REPParams.REPSET_Accel.Value_USER = Convert.ToDouble(num11Value.Value);

            if (HasTab(a.bm.춫췴()))
                REPParams.REPSET_CHECKTO_24.Value_USER = chk12.Checked;

            if (HasTab(a.bm.춫췫()))
                REPParams.REPSET_TIMETO_24.Value_USER = chk13.Checked;

            if (HasTab(a.bm.춫췋()))
            {
                // The last writer of REPSET_UNK_irrelevant in this method, so it overrides the
                // earlier blocks whenever this tab is present.
                REPParams.REPSET_UNK_irrelevant.Value_USER = Convert.ToInt64(num14Value.Value);
                REPParams.REPSET_DATALOAD_usrunk.Value_USER = chk14A.Checked;
                REPParams.REPSET_DATALOAD_unktext.Value_USER = txt14A.Text;
                REPParams.REPSET_DATALOAD_usrhand.Value_USER = chk14B.Checked;
                REPParams.REPSET_DATALOAD_handtext.Value_USER = txt14B.Text;
            }

            if (HasTab(a.bm.춫췅()))
                REPParams.REPSET_DNC_km.Value_USER = Convert.ToInt64(num15Value.Value);

            if (HasTab(a.bm.춫췺()))
                REPParams.REPSET_DNC_time.Value_USER = Convert.ToInt64(num21Value.Value);

            if (HasTab(a.bm.춫춓()))
            {
                REPParams.REPSET_TSK_autcheck.Value_USER = chk16A.Checked;
                REPParams.REPSET_TSK_auttextnote.Value_USER = chk16B.Checked;
            }

            if (HasTab(a.bm.춫췼()))
            {
                // These two limits go through f_PD_CZ settings at USER access, not REPParams.
                // Convert.ToInt32 rounds the decimal the same way as ToInt64 above.
                f_PD_CZ.SET_BP_MAX.SetValue(Convert.ToInt32(num17A.Value), bbAppSettingsValueAccess.USER);
                f_PD_CZ.SET_PSP_MAX.SetValue(Convert.ToInt32(num17B.Value), bbAppSettingsValueAccess.USER);
            }

            if (HasTab(a.bm.춫췈()))
            {
                REPParams.REPSET_ETR_DialDefault.Value_USER = chk19A.Checked;
                // The path text is stored as typed, even when chk19A is checked.
                REPParams.REPSET_ETR_DialUserPath.Value_USER = txt19File.Text;
                if (centerChanged)
                {
                    // The center is written only after a change and the flag is reset, so a later
                    // save leaves the stored center untouched until it changes again; SelectedItem
                    // must not be null.
                    REPParams.REPSET_TSKETR_center.Value_USER = cbo19.SelectedItem.ToString();
                    centerChanged = false;
                }
            }

            if (HasTab(a.bm.춫췙()))
                REPParams.REPSET_Update.Value_USER = chk20.Checked;

            if (HasTab(a.bm.춫춸()))
                REPParams.REPSET_HeadPCR.Value_USER = chk22.Checked;
        }
    }
}
