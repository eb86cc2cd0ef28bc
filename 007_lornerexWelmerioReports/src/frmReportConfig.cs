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
        bbDBAppInfo appInfo;
        bool isInitialized;
        string currentValue = string.Empty;
        bool isModified;
        /// <summary>
        /// Names of the tabs the form was opened for. HasTab relies on this list being sorted.
        /// </summary>
        List<string> tabNames = new List<string>();
        bbDMComboValue comboValue;
        bool centerChanged;

        System.ComponentModel.IContainer components;
        Button btnOK;
        Button btnCancel;
        TabControl tabSettings;
        TabPage tabGeneral;
        TabPage tabWorkDay;
        GroupBox grpWorkDay;
        NumericUpDown numWeekMin;
        Label lblWeekHour;
        Label lblWeekMin;
        NumericUpDown numWeekHour;
        TabPage tabUnits;
        GroupBox grpDateUnit;
        CheckBox chkDatMin;
        GroupBox grpSumUnit;
        CheckBox chkDatHod;
        CheckBox chkSumHodMin;
        CheckBox chkSumHod;
        CheckBox chkSumMin;
        CheckBox chkSumHm;
        CheckBox chkSumHhmm;
        NumericUpDown numHldMin;
        NumericUpDown numHldHour;
        CheckBox chkHld;
        NumericUpDown numWkndMin;
        NumericUpDown numWkndHour;
        CheckBox chkWknd;
        CheckBox chkWeek;
        TabPage tabDklErr;
        GroupBox grpErrA;
        CheckBox chkErrA1;
        CheckBox chkErrA2;
        GroupBox grpErrB;
        CheckBox chkErrB1;
        CheckBox chkErrB2;
        CheckBox chkErrB3;
        CheckBox chkErrB4;
        GroupBox grpErrC;
        CheckBox chkErrC1;
        CheckBox chkErrC2;
        CheckBox chkErrC3;
        GroupBox grpErrCnn;
        CheckBox chkCnnSlu;
        CheckBox chkCnnPra;
        CheckBox chkCnnJiz;
        GroupBox grpErrSlu;
        CheckBox chkSluSlu;
        CheckBox chkSluPra;
        CheckBox chkSluJiz;
        GroupBox grpErrOut;
        CheckBox chkOutSlu;
        CheckBox chkOutPra;
        CheckBox chkOutJiz;
        TabPage tabDklFill;
        GroupBox grpDklFill;
        Label lblFill1;
        Label lblFill2;
        Label lblFill3;
        CheckBox chkMakeDate;
        Label lblFill4;
        CheckBox chkMakePlace;
        GroupBox grpDklSign;
        CheckBox chkSignDate;
        Label lblSign1;
        CheckBox chkSignPlace;
        Label lblSign2;
        CheckBox chkDklSave;
        PictureBox picLock;
        TabPage tabUnkPrint;
        GroupBox grpUnkIrrelevant;
        Label lblIrrelevant1;
        Label lblIrrelevant2;
        NumericUpDown numIrrelevant;
        GroupBox grpUnkPrint;
        CheckBox chkInfoInsert;
        CheckBox chkPrint;
        TabPage tabKm;
        GroupBox grpKm;
        CheckBox chkKm;
        CheckBox chkKmGraf;
        TabPage tabCurrency;
        GroupBox grpCurrency;
        GroupBox grpCurrencyList;
        ComboBox cmbHomeCurrency;
        ListView lvCurrencies;
        ColumnHeader colCurrency;
        TabPage tabUnkText;
        GroupBox grpUserText;
        TextBox txtUserText;
        GroupBox grpUnkTextIrrelevant;
        Label lblUnkText1;
        Label lblUnkText2;
        NumericUpDown numUnkTextIrrelevant;
        TabPage tabNight;
        GroupBox grpNight;
        Label lblNightEnd;
        DateTimePicker dtpNightEnd;
        Label lblNightStart;
        DateTimePicker dtpNightStart;
        TabControl tabControlDuty;
        TabPage tabDutyActivities;
        GroupBox grpDuty;
        CheckBox chkDutyOther;
        CheckBox chkDutyBp;
        CheckBox chkDutySlu;
        CheckBox chkDutyPra;
        CheckBox chkDutyJiz;
        TabPage tabAccel;
        GroupBox grpAccel;
        Label lblAccel1;
        NumericUpDown numAccel;
        Label lblAccel2;
        TabPage tabCheck24;
        GroupBox grpCheck24;
        Label lblCheck24;
        CheckBox chkCheck24;
        TabPage tabTime24;
        GroupBox grpTime24;
        Label lblTime24;
        CheckBox chkTime24;
        TabPage tabDataLoad;
        GroupBox grpDataLoadIrrelevant;
        Label lblDataLoad1;
        Label lblDataLoad2;
        NumericUpDown numDataLoadIrrelevant;
        GroupBox grpDataLoadUnk;
        CheckBox chkUsrUnk;
        TextBox txtUnkText;
        TabPage tabDncKm;
        GroupBox grpDncKm;
        Label lblDncKm1;
        Label lblDncKm2;
        NumericUpDown numDncKm;
        TextBox txtHandText;
        CheckBox chkUsrHand;
        Label lblHandText;
        TabPage tabExtra;
        GroupBox grpExtra;
        CheckBox chkTskAutCheck;
        CheckBox chkDatHhmm;
        CheckBox chkDatHm;
        Label lblUnit1;
        Label lblUnit2;
        Label lblUnit3;
        Label lblUnit4;
        Label lblUnit5;
        CheckBox chkSumHHmmUpper;
        Label lblUnit6;
        TabPage tabDutyOptions;
        GroupBox grpDutySlu;
        CheckBox chkSluPoh;
        GroupBox grpDutyPra;
        CheckBox chkPraCnn;
        CheckBox chkPraOut;
        GroupBox grpTskNote;
        Label lblTskNote1;
        Label lblTskNote2;
        CheckBox chkTskAutTextNote;
        TabPage tabPdCz;
        GroupBox grpPdCz;
        GroupBox grpPdCzLimits;
        Label lblBpMax;
        NumericUpDown numBpMax;
        Label lblBpMaxUnit;
        Label lblPspMax;
        NumericUpDown numPspMax;
        Label lblPspMaxUnit;
        TabPage tabUnkErr;
        GroupBox grpUnkAut;
        CheckBox chkErrAut;
        GroupBox grpUnkMinor;
        Label lblMinor1;
        Label lblMinor2;
        NumericUpDown numMinor;
        GroupBox grpUnkParagraphs;
        CheckBox chk165_34_3;
        CheckBox chk165_33_21;
        CheckBox chk165_33_2;
        CheckBox chk165_36_1;
        CheckBox chk165_36_2;
        TabPage tabEtr;
        GroupBox grpEtr;
        GroupBox grpEtrCenter;
        OpenFileDialog openFileDialog;
        ComboBox cmbCenter;
        CheckBox chkDialDefault;
        GroupBox grpDialPath;
        Button btnBrowse;
        TextBox txtDialPath;
        Label lblDialPath;
        TabPage tabUpdate;
        GroupBox grpUpdate;
        CheckBox chkUpdate;
        CheckBox chkErrInt;
        Label lblUpdate;
        TabPage tabDncTime;
        GroupBox grpDncTime;
        Label lblDncTime1;
        Label lblDncTime2;
        NumericUpDown numDncTime;
        TabPage tabHeadPcr;
        GroupBox grpHeadPcr;
        CheckBox chkHeadPcr;

        /// <summary>
        /// Only builds and localizes the form. It loads no settings and leaves tabNames empty, so
        /// SaveSettings stores nothing.
        /// </summary>
        public frmReportConfig(bbLng lng)
        {
            // Localization walks the controls, so it has to run after InitializeComponent has
            // created them.
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        /// <summary>
        /// Loads all pages but leaves tabNames empty, so SaveSettings writes none of the choices.
        /// </summary>
        public frmReportConfig()
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            LoadSettings();
            FillLists();
            SetupPages();
        }

        public frmReportConfig(string tabname)
        {
            tabNames.Add(tabname);
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            LoadSettings();
            FillLists();
            SetupPages();

            TabPage selected = new TabPage();
            // With no break, the last page with a matching name is the one used.
            foreach (TabPage page in tabSettings.TabPages)
            {
                if (page.Name == tabname)
                    selected = page;
            }
            // Only the page named by tabname stays. If no page has that name, an empty TabPage is
            // shown.
            tabSettings.TabPages.Clear();
            tabSettings.TabPages.Add(selected);
        }

        public frmReportConfig(bbDBAppInfo info, string tabname)
        {
            appInfo = info;
            tabNames.Add(tabname);
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            LoadSettings();
            FillLists();
            SetupPages();

            TabPage selected = new TabPage();
            foreach (TabPage page in tabSettings.TabPages)
            {
                if (page.Name == tabname)
                {
                    selected = page;
                    break;
                }
            }
            tabSettings.TabPages.Clear();
            tabSettings.TabPages.Add(selected);

            // When DKL saving is allowed, the checkbox font is reset to regular and the lock setup
            // below is skipped. Otherwise the option is disabled, struck through and marked with
            // the lock picture.
            if (CanSaveDkl(info))
            {
                chkDklSave.Font = new Font(chkDklSave.Font.FontFamily.Name, chkDklSave.Font.Size, FontStyle.Regular);
                return;
            }
            chkDklSave.Enabled = false;
            chkDklSave.Font = new Font(chkDklSave.Font.FontFamily.Name, chkDklSave.Font.Size, FontStyle.Strikeout);
            picLock.Visible = true;
        }

        /// <summary>
        /// Shows the requested tabs in the order given and marks DKL saving as allowed only through
        /// the settings, unlike the single-tab constructor, which checks CanSaveDkl.
        /// </summary>
        public frmReportConfig(bbDBAppInfo info, string[] tnames)
        {
            appInfo = info;
            foreach (string name in tnames)
                tabNames.Add(name);

            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            List<TabPage> pages = new List<TabPage>();
            foreach (string name in tabNames)
            {
                // A name with no matching page adds a blank, unnamed TabPage in its place.
                TabPage found = new TabPage();
                foreach (TabPage page in tabSettings.TabPages)
                {
                    if (page.Name == name)
                    {
                        found = page;
                        break;
                    }
                }
                pages.Add(found);
            }
            // Sorting comes after the pages are collected, so the tabs keep the caller's order on
            // screen while tabNames is ready for BinarySearch.
            tabNames.Sort();

            LoadSettings();
            FillLists();
            SetupPages();

            // LoadSettings, FillLists and SetupPages run while every page is still attached. Only
            // after that are the pages cut down to the requested ones.
            tabSettings.TabPages.Clear();
            foreach (TabPage page in pages)
                tabSettings.TabPages.Add(page);
        }

        public frmReportConfig(string[] tnames)
        {
            foreach (string name in tnames)
                tabNames.Add(name);

            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            List<TabPage> pages = new List<TabPage>();
            foreach (string name in tabNames)
            {
                TabPage found = new TabPage();
                foreach (TabPage page in tabSettings.TabPages)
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
            SetupPages();

            tabSettings.TabPages.Clear();
            foreach (TabPage page in pages)
                tabSettings.TabPages.Add(page);
        }

        private void HideLockPicture()
        {
            picLock.Visible = false;
        }

        private bool HasTab(string name)
        {
            // BinarySearch is only correct on a sorted list, so every constructor that can put
            // more than one name into tabNames sorts it before SaveSettings can run. A list with
            // one name or no names is already sorted. With no names, no tab matches and nothing is
            // saved.
            return tabNames.BinarySearch(name) > -1;
        }

        /// <summary>
        /// Writes user values only for the tabs this dialog was opened with, so settings on other
        /// tabs keep whatever they held before.
        /// </summary>
        private void SaveSettings()
        {
            if (HasTab(ReportTexts.UnitTabName()))
            {
                REPParams.REPSET_Unit_dathhmm.Value_USER = chkDatHhmm.Checked;
                REPParams.REPSET_Unit_dathm.Value_USER = chkDatHm.Checked;
                REPParams.REPSET_Unit_dathod.Value_USER = chkDatHod.Checked;
                REPParams.REPSET_Unit_datmin.Value_USER = chkDatMin.Checked;
                REPParams.REPSET_Unit_sumhodmin.Value_USER = chkSumHodMin.Checked;
                REPParams.REPSET_Unit_sumhhmm.Value_USER = chkSumHhmm.Checked;
                REPParams.REPSET_Unit_sumHHmm.Value_USER = chkSumHHmmUpper.Checked;
                REPParams.REPSET_Unit_sumhm.Value_USER = chkSumHm.Checked;
                REPParams.REPSET_Unit_sumhod.Value_USER = chkSumHod.Checked;
                REPParams.REPSET_Unit_summin.Value_USER = chkSumMin.Checked;
            }

            if (HasTab(ReportTexts.DutyTabName()))
            {
                REPParams.REPSET_Duty_jiz.Value_USER = chkDutyJiz.Checked;
                REPParams.REPSET_Duty_pra.Value_USER = chkDutyPra.Checked;
                REPParams.REPSET_Duty_slu.Value_USER = chkDutySlu.Checked;
                REPParams.REPSET_Duty_bp.Value_USER = chkDutyBp.Checked;
                REPParams.REPSET_Duty_praOUT.Value_USER = chkPraOut.Checked;
                REPParams.REPSET_Duty_praCNN.Value_USER = chkPraCnn.Checked;
                REPParams.REPSET_Duty_sluPOH.Value_USER = chkSluPoh.Checked;
            }

            if (HasTab(ReportTexts.WorkDayTabName()))
            {
                REPParams.REPSET_WorkDay_week.Value_USER = chkWeek.Checked;
                REPParams.REPSET_WorkDay_wknd.Value_USER = chkWknd.Checked;
                REPParams.REPSET_WorkDay_hld.Value_USER = chkHld.Checked;
                // The hour and minute parts of each norm are stored as two separate doubles.
                REPParams.REPSET_WorkDay_weekhour.Value_USER = Convert.ToDouble(numWeekHour.Value);
                REPParams.REPSET_WorkDay_weekmin.Value_USER = Convert.ToDouble(numWeekMin.Value);
                REPParams.REPSET_WorkDay_wkndhour.Value_USER = Convert.ToDouble(numWkndHour.Value);
                REPParams.REPSET_WorkDay_wkndmin.Value_USER = Convert.ToDouble(numWkndMin.Value);
                REPParams.REPSET_WorkDay_hldhour.Value_USER = Convert.ToDouble(numHldHour.Value);
                REPParams.REPSET_WorkDay_hldmin.Value_USER = Convert.ToDouble(numHldMin.Value);
            }

            if (HasTab(ReportTexts.NightTabName()))
            {
                try
                {
                    // Start is stored before the end is worked out. If building the end throws,
                    // the new start is kept while the end keeps its earlier value.
                    REPParams.REPSET_Night_start.Value_USER = dtpNightStart.Value;
                    // Night end gets the start's date when its time of day is later than the
                    // start's, and otherwise the next day. For example, 22:00 to 06:00 ends at
                    // 06:00 the next day. Equal times give a 24-hour span.
                    if (dtpNightStart.Value.TimeOfDay < dtpNightEnd.Value.TimeOfDay)
                    {
                        REPParams.REPSET_Night_end.Value_USER = new DateTime(dtpNightStart.Value.Year, dtpNightStart.Value.Month, dtpNightStart.Value.Day,
                            dtpNightEnd.Value.Hour, dtpNightEnd.Value.Minute, dtpNightEnd.Value.Second);
                    }
                    else
                    {
                        DateTime nextDay = dtpNightStart.Value.AddDays(1d);
                        REPParams.REPSET_Night_end.Value_USER = new DateTime(nextDay.Year, nextDay.Month, nextDay.Day,
                            dtpNightEnd.Value.Hour, dtpNightEnd.Value.Minute, dtpNightEnd.Value.Second);
                    }
                }
                catch
                {
                    // Shows both picked values so the user can see which pair was rejected. The
                    // dialog still goes on saving the remaining tabs.
                    TG_MESSAGE.Show(ReportTexts.NightErrorTitle(),
                        ReportTexts.NightErrorText() + dtpNightStart.Value.ToString() + ReportTexts.NightErrorSeparator() + dtpNightEnd.Value.ToString(),
                        ReportTexts.NightErrorKind(), null);
                }
            }

            if (HasTab(ReportTexts.DklErrTabName()))
            {
                REPParams.REPSET_DKLErr_outjiz.Value_USER = chkOutJiz.Checked;
                REPParams.REPSET_DKLErr_outpra.Value_USER = chkOutPra.Checked;
                REPParams.REPSET_DKLErr_outslu.Value_USER = chkOutSlu.Checked;
                REPParams.REPSET_DKLErr_cnnjiz.Value_USER = chkCnnJiz.Checked;
                REPParams.REPSET_DKLErr_cnnpra.Value_USER = chkCnnPra.Checked;
                REPParams.REPSET_DKLErr_cnnslu.Value_USER = chkCnnSlu.Checked;
                REPParams.REPSET_DKLErr_slujiz.Value_USER = chkSluJiz.Checked;
                REPParams.REPSET_DKLErr_slupra.Value_USER = chkSluPra.Checked;
                REPParams.REPSET_DKLErr_sluslu.Value_USER = chkSluSlu.Checked;
            }

            if (HasTab(ReportTexts.DklFillTabName()))
            {
                REPParams.REPSET_DKLFill_save.Value_USER = chkDklSave.Checked;
                REPParams.REPSET_DKLFill_makeplace.Value_USER = chkMakePlace.Checked;
                REPParams.REPSET_DKLFill_makedate.Value_USER = chkMakeDate.Checked;
                REPParams.REPSET_DKLFill_signplace.Value_USER = chkSignPlace.Checked;
                REPParams.REPSET_DKLFill_signdate.Value_USER = chkSignDate.Checked;
            }

            if (HasTab(ReportTexts.UnkPrintTabName()))
            {
                REPParams.REPSET_UNK_print.Value_USER = chkPrint.Checked;
                REPParams.REPSET_UNK_infoinsert.Value_USER = chkInfoInsert.Checked;
                // Convert.ToInt64 of a decimal rounds a fractional value to the nearest whole
                // number, with halves going to the even number.
                REPParams.REPSET_UNK_irrelevant.Value_USER = Convert.ToInt64(numIrrelevant.Value);
            }

            if (HasTab(ReportTexts.UnkErrTabName()))
            {
                REPParams.REPSET_UNK_minor.Value_USER = Convert.ToInt64(numMinor.Value);
                REPParams.REPSET_UNK_ErrInt.Value_USER = chkErrInt.Checked;
                REPParams.REPSET_UNK_ErrAut.Value_USER = chkErrAut.Checked;
                REPParams.REPSET_UNK_165_33_2.Value_USER = chk165_33_2.Checked;
                REPParams.REPSET_UNK_165_33_21.Value_USER = chk165_33_21.Checked;
                REPParams.REPSET_UNK_165_34_3.Value_USER = chk165_34_3.Checked;
                REPParams.REPSET_UNK_165_36_1.Value_USER = chk165_36_1.Checked;
                REPParams.REPSET_UNK_165_36_2.Value_USER = chk165_36_2.Checked;
            }

            if (HasTab(ReportTexts.UnkTextTabName()))
            {
                REPParams.REPSET_UNK_irrelevant.Value_USER = Convert.ToInt64(numIrrelevant.Value);
                REPParams.REPSET_UNK_usertext.Value_USER = txtUserText.Text;
            }

            if (HasTab(ReportTexts.KmTabName()))
                REPParams.REPSET_KM_graf.Value_USER = chkKmGraf.Checked;

            if (HasTab(ReportTexts.CurrencyTabName()))
                REPParams.REPSET_VALUT_home.Value_USER = cmbHomeCurrency.SelectedItem.ToString();

            if (HasTab(ReportTexts.AccelTabName()))
                REPParams.REPSET_Accel.Value_USER = Convert.ToDouble(numAccel.Value);

            if (HasTab(ReportTexts.Check24TabName()))
                REPParams.REPSET_CHECKTO_24.Value_USER = chkCheck24.Checked;

            if (HasTab(ReportTexts.Time24TabName()))
                REPParams.REPSET_TIMETO_24.Value_USER = chkTime24.Checked;

            if (HasTab(ReportTexts.DataLoadTabName()))
            {
                // UnkPrint, UnkText and DataLoad all write REPSET_UNK_irrelevant. When more than
                // one of these tabs is shown, this value wins because it is written last.
                REPParams.REPSET_UNK_irrelevant.Value_USER = Convert.ToInt64(numDataLoadIrrelevant.Value);
                REPParams.REPSET_DATALOAD_usrunk.Value_USER = chkUsrUnk.Checked;
                REPParams.REPSET_DATALOAD_unktext.Value_USER = txtUnkText.Text;
                REPParams.REPSET_DATALOAD_usrhand.Value_USER = chkUsrHand.Checked;
                REPParams.REPSET_DATALOAD_handtext.Value_USER = txtHandText.Text;
            }

            if (HasTab(ReportTexts.DncKmTabName()))
                REPParams.REPSET_DNC_km.Value_USER = Convert.ToInt64(numDncKm.Value);

            if (HasTab(ReportTexts.DncTimeTabName()))
                REPParams.REPSET_DNC_time.Value_USER = Convert.ToInt64(numDncTime.Value);

            if (HasTab(ReportTexts.TskTabName()))
            {
                REPParams.REPSET_TSK_autcheck.Value_USER = chkTskAutCheck.Checked;
                REPParams.REPSET_TSK_auttextnote.Value_USER = chkTskAutTextNote.Checked;
            }

            if (HasTab(ReportTexts.PdCzTabName()))
            {
                // These two limits are stored through the f_PD_CZ settings at user level, not
                // through REPParams.
                f_PD_CZ.SET_BP_MAX.SetValue(Convert.ToInt32(numBpMax.Value), bbAppSettingsValueAccess.USER);
                f_PD_CZ.SET_PSP_MAX.SetValue(Convert.ToInt32(numPspMax.Value), bbAppSettingsValueAccess.USER);
            }

            if (HasTab(ReportTexts.EtrTabName()))
            {
                REPParams.REPSET_ETR_DialDefault.Value_USER = chkDialDefault.Checked;
                REPParams.REPSET_ETR_DialUserPath.Value_USER = txtDialPath.Text;
                // The center is written only after the user changes it, and the flag is cleared so
                // a later save doesn't write it again.
                if (centerChanged)
                {
                    // An item must be selected here, or ToString on a null SelectedItem throws.
                    REPParams.REPSET_TSKETR_center.Value_USER = cmbCenter.SelectedItem.ToString();
                    centerChanged = false;
                }
            }

            if (HasTab(ReportTexts.UpdateTabName()))
                REPParams.REPSET_Update.Value_USER = chkUpdate.Checked;

            if (HasTab(ReportTexts.HeadPcrTabName()))
                REPParams.REPSET_HeadPCR.Value_USER = chkHeadPcr.Checked;
        }
    }
}
