using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
    // The parts of frmReportConfig its constructors call that stand nowhere under its control names
    // (frmReportConfig.2 holds the same steps and frmReportConfig.3 the layout, each under other
    // control names): the controls, loading the stored settings, the currency list, the enabling
    // rules and the rights check.
    public partial class frmReportConfig
    {
        /// <summary>Controls declared after another page's controls, with the group they belong to.</summary>
        static readonly Dictionary<string, string> parentOf = new Dictionary<string, string>
        {
            { nameof(chkDatHod), nameof(grpDateUnit) }, { nameof(chkDatHhmm), nameof(grpDateUnit) }, { nameof(chkDatHm), nameof(grpDateUnit) },
            { nameof(chkSumHHmmUpper), nameof(grpSumUnit) }, { nameof(lblUnit1), nameof(grpSumUnit) }, { nameof(lblUnit2), nameof(grpSumUnit) },
            { nameof(lblUnit3), nameof(grpSumUnit) }, { nameof(lblUnit4), nameof(grpSumUnit) }, { nameof(lblUnit5), nameof(grpSumUnit) },
            { nameof(lblUnit6), nameof(grpSumUnit) },
            { nameof(numHldMin), nameof(grpWorkDay) }, { nameof(numHldHour), nameof(grpWorkDay) }, { nameof(chkHld), nameof(grpWorkDay) },
            { nameof(numWkndMin), nameof(grpWorkDay) }, { nameof(numWkndHour), nameof(grpWorkDay) }, { nameof(chkWknd), nameof(grpWorkDay) },
            { nameof(chkWeek), nameof(grpWorkDay) },
            { nameof(txtHandText), nameof(grpDataLoadUnk) }, { nameof(chkUsrHand), nameof(grpDataLoadUnk) }, { nameof(lblHandText), nameof(grpDataLoadUnk) },
            { nameof(chkErrInt), nameof(grpUnkAut) }, { nameof(grpTskNote), nameof(tabExtra) }, { nameof(tabControlDuty), "tabDuty" },
        };

        /// <summary>Pages by the tab names the callers and SaveSettings use.</summary>
        Dictionary<string, string> PageNames() => new Dictionary<string, string>
        {
            { nameof(tabUnits), ReportTexts.UnitTabName() }, { nameof(tabWorkDay), ReportTexts.WorkDayTabName() },
            { nameof(tabDklErr), ReportTexts.DklErrTabName() }, { nameof(tabHeadPcr), ReportTexts.HeadPcrTabName() },
            { nameof(tabDklFill), ReportTexts.DklFillTabName() }, { nameof(tabUnkPrint), ReportTexts.UnkPrintTabName() },
            { nameof(tabKm), ReportTexts.KmTabName() }, { nameof(tabCurrency), ReportTexts.CurrencyTabName() },
            { nameof(tabUnkText), ReportTexts.UnkTextTabName() }, { nameof(tabNight), ReportTexts.NightTabName() },
            { nameof(tabAccel), ReportTexts.AccelTabName() }, { nameof(tabCheck24), ReportTexts.Check24TabName() },
            { nameof(tabTime24), ReportTexts.Time24TabName() }, { nameof(tabDataLoad), ReportTexts.DataLoadTabName() },
            { nameof(tabDncKm), ReportTexts.DncKmTabName() }, { nameof(tabExtra), ReportTexts.TskTabName() },
            { nameof(tabPdCz), ReportTexts.PdCzTabName() }, { nameof(tabUnkErr), ReportTexts.UnkErrTabName() },
            { nameof(tabEtr), ReportTexts.EtrTabName() }, { nameof(tabUpdate), ReportTexts.UpdateTabName() },
            { nameof(tabDncTime), ReportTexts.DncTimeTabName() }, { "tabDuty", ReportTexts.DutyTabName() },
        };

        /// <summary>
        /// Creates every declared control in declaration order: a page goes into the tab control
        /// (the two duty pages into the duty tabs), a group onto its page, other controls into the
        /// group or page declared before them (or the one parentOf names).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            var names = PageNames();
            var containers = new Dictionary<string, Control>();
            Control page = null, holder = null;
            this.tabSettings = new TabControl { Name = nameof(tabSettings), Dock = DockStyle.Fill };
            var duty = new TabPage { Name = names["tabDuty"], Text = names["tabDuty"] };
            this.tabSettings.TabPages.Add(duty);
            containers["tabDuty"] = Flow(duty);

            foreach (FieldInfo f in typeof(frmReportConfig).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!typeof(System.ComponentModel.Component).IsAssignableFrom(f.FieldType) || f.Name == nameof(tabSettings) || f.GetValue(this) != null)
                    continue;
                object created = Activator.CreateInstance(f.FieldType);
                f.SetValue(this, created);
                if (created is ColumnHeader column)
                {
                    column.Text = f.Name;
                    this.lvCurrencies.Columns.Add(column);
                    continue;
                }
                if (!(created is Control control) || control is Button && (f.Name == nameof(btnOK) || f.Name == nameof(btnCancel)))
                    continue;
                control.Name = f.Name;
                if (control is Label || control is ButtonBase || control is GroupBox)
                    control.Text = f.Name;
                if (control is TabPage tab)
                {
                    tab.Name = tab.Text = names.TryGetValue(f.Name, out string tabName) ? tabName : f.Name;
                    (f.Name == nameof(tabDutyActivities) || f.Name == nameof(tabDutyOptions) ? (TabControl)this.tabControlDuty : this.tabSettings).TabPages.Add(tab);
                    page = holder = containers[f.Name] = Flow(tab);
                    continue;
                }
                if (control is NumericUpDown number)
                    number.Maximum = 100000;
                if (control is TabControl || control is ListView)
                    control.Size = new System.Drawing.Size(420, 160);
                else
                    control.AutoSize = true;
                Control parent = parentOf.TryGetValue(f.Name, out string parentName) ? containers[parentName] : control is GroupBox ? page : holder;
                parent.Controls.Add(control);
                if (control is GroupBox group)
                    holder = containers[f.Name] = Flow(group);
            }

            this.btnOK = new Button { Text = nameof(DialogResult.OK) };
            this.btnCancel = new Button { Text = nameof(DialogResult.Cancel), DialogResult = DialogResult.Cancel };
            this.btnOK.Click += (s, e) => { this.SaveSettings(); bbReport.clearSettings(); this.DialogResult = DialogResult.OK; };
            this.btnBrowse.Click += (s, e) => { if (this.openFileDialog.ShowDialog() == DialogResult.OK) this.txtDialPath.Text = this.openFileDialog.FileName; };
            this.cmbCenter.SelectedIndexChanged += (s, e) => this.centerChanged = true;
            foreach (CheckBox box in new[] { this.chkWeek, this.chkWknd, this.chkHld, this.chkUsrUnk, this.chkUsrHand })
                box.CheckedChanged += (s, e) => this.SetupPages();
            this.chkKm.CheckedChanged += (s, e) => this.chkKmGraf.Checked = !this.chkKm.Checked;
            this.chkKmGraf.CheckedChanged += (s, e) => this.chkKm.Checked = !this.chkKmGraf.Checked;
            this.picLock.Visible = false;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(this.btnCancel);
            buttons.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabSettings);
            this.Controls.Add(buttons);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(560, 460);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(true);
        }

        private static Control Flow(Control owner)
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, AutoScroll = owner is TabPage };
            owner.Controls.Add(flow);
            return flow;
        }

        private static decimal Dec(double value) => Convert.ToDecimal(value);

        /// <summary>Puts the stored values of the shown tabs into the controls (defaults as SaveSettings' counterpart reads them).</summary>
        private void LoadSettings()
        {
            if (HasTab(ReportTexts.UnitTabName()))
            {
                chkDatHhmm.Checked = REPParams.REPSET_Unit_dathhmm.GetValue(false);
                chkDatHm.Checked = REPParams.REPSET_Unit_dathm.GetValue(true);
                chkDatHod.Checked = REPParams.REPSET_Unit_dathod.GetValue(false);
                chkDatMin.Checked = REPParams.REPSET_Unit_datmin.GetValue(false);
                chkSumHodMin.Checked = REPParams.REPSET_Unit_sumhodmin.GetValue(true);
                chkSumHhmm.Checked = REPParams.REPSET_Unit_sumhhmm.GetValue(false);
                chkSumHHmmUpper.Checked = REPParams.REPSET_Unit_sumHHmm.GetValue(false);
                chkSumHm.Checked = REPParams.REPSET_Unit_sumhm.GetValue(false);
                chkSumMin.Checked = REPParams.REPSET_Unit_summin.GetValue(false);
                chkSumHod.Checked = REPParams.REPSET_Unit_sumhod.GetValue(false);
            }
            if (HasTab(ReportTexts.DutyTabName()))
            {
                chkDutyJiz.Checked = REPParams.REPSET_Duty_jiz.GetValue(true);
                chkDutyPra.Checked = REPParams.REPSET_Duty_pra.GetValue(true);
                chkDutySlu.Checked = REPParams.REPSET_Duty_slu.GetValue(false);
                chkDutyBp.Checked = REPParams.REPSET_Duty_bp.GetValue(true);
                chkPraOut.Checked = REPParams.REPSET_Duty_praOUT.GetValue(true);
                chkPraCnn.Checked = REPParams.REPSET_Duty_praCNN.GetValue(false);
                chkSluPoh.Checked = REPParams.REPSET_Duty_sluPOH.GetValue(false);
            }
            if (HasTab(ReportTexts.WorkDayTabName()))
            {
                chkWeek.Checked = REPParams.REPSET_WorkDay_week.GetValue(false);
                chkWknd.Checked = REPParams.REPSET_WorkDay_wknd.GetValue(false);
                chkHld.Checked = REPParams.REPSET_WorkDay_hld.GetValue(false);
                numWeekHour.Value = Dec(REPParams.REPSET_WorkDay_weekhour.GetValue(0D));
                numWeekMin.Value = Dec(REPParams.REPSET_WorkDay_weekmin.GetValue(0D));
                numWkndHour.Value = Dec(REPParams.REPSET_WorkDay_wkndhour.GetValue(0D));
                numWkndMin.Value = Dec(REPParams.REPSET_WorkDay_wkndmin.GetValue(0D));
                numHldHour.Value = Dec(REPParams.REPSET_WorkDay_hldhour.GetValue(0D));
                numHldMin.Value = Dec(REPParams.REPSET_WorkDay_hldmin.GetValue(0D));
            }
            if (HasTab(ReportTexts.NightTabName()))
            {
                dtpNightStart.Value = REPParams.REPSET_Night_start.GetValue(DateTime.Today.AddHours(22));
                dtpNightEnd.Value = REPParams.REPSET_Night_end.GetValue(DateTime.Today.AddHours(6));
            }
            if (HasTab(ReportTexts.DklErrTabName()))
            {
                chkOutJiz.Checked = REPParams.REPSET_DKLErr_outjiz.GetValue(false);
                chkOutPra.Checked = REPParams.REPSET_DKLErr_outpra.GetValue(false);
                chkOutSlu.Checked = REPParams.REPSET_DKLErr_outslu.GetValue(false);
                chkCnnJiz.Checked = REPParams.REPSET_DKLErr_cnnjiz.GetValue(false);
                chkCnnPra.Checked = REPParams.REPSET_DKLErr_cnnpra.GetValue(false);
                chkCnnSlu.Checked = REPParams.REPSET_DKLErr_cnnslu.GetValue(false);
                chkSluJiz.Checked = REPParams.REPSET_DKLErr_slujiz.GetValue(false);
                chkSluPra.Checked = REPParams.REPSET_DKLErr_slupra.GetValue(false);
                chkSluSlu.Checked = REPParams.REPSET_DKLErr_sluslu.GetValue(false);
            }
            if (HasTab(ReportTexts.DklFillTabName()))
            {
                HideLockPicture();
                chkDklSave.Checked = REPParams.REPSET_DKLFill_save.GetValue(false);
                chkMakePlace.Checked = REPParams.REPSET_DKLFill_makeplace.GetValue(false);
                chkMakeDate.Checked = REPParams.REPSET_DKLFill_makedate.GetValue(false);
                chkSignPlace.Checked = REPParams.REPSET_DKLFill_signplace.GetValue(false);
                chkSignDate.Checked = REPParams.REPSET_DKLFill_signdate.GetValue(false);
            }
            if (HasTab(ReportTexts.UnkPrintTabName()))
            {
                // In Kondiro mode both options are off and the group hidden; the stored values are not read.
                if (appInfo != null && appInfo.Mode == milaBexMode.Kondiro)
                {
                    chkPrint.Checked = chkInfoInsert.Checked = false;
                    grpUnkPrint.Hide();
                }
                else
                {
                    chkPrint.Checked = REPParams.REPSET_UNK_print.GetValue(true);
                    chkInfoInsert.Checked = REPParams.REPSET_UNK_infoinsert.GetValue(true);
                }
                numIrrelevant.Value = REPParams.REPSET_UNK_irrelevant.GetValue(0L);
            }
            if (HasTab(ReportTexts.UnkErrTabName()))
            {
                numMinor.Value = REPParams.REPSET_UNK_minor.GetValue(1L);
                chkErrInt.Checked = REPParams.REPSET_UNK_ErrInt.GetValue(false);
                chkErrAut.Checked = REPParams.REPSET_UNK_ErrAut.GetValue(false);
                chk165_33_2.Checked = REPParams.REPSET_UNK_165_33_2.GetValue(false);
                chk165_33_21.Checked = REPParams.REPSET_UNK_165_33_21.GetValue(false);
                chk165_34_3.Checked = REPParams.REPSET_UNK_165_34_3.GetValue(true);
                chk165_36_1.Checked = REPParams.REPSET_UNK_165_36_1.GetValue(false);
                chk165_36_2.Checked = REPParams.REPSET_UNK_165_36_2.GetValue(false);
            }
            if (HasTab(ReportTexts.UnkTextTabName()))
            {
                numUnkTextIrrelevant.Value = REPParams.REPSET_UNK_irrelevant.GetValue(0L);
                txtUserText.Text = REPParams.REPSET_UNK_usertext.GetValue(string.Empty);
            }
            if (HasTab(ReportTexts.KmTabName()))
            {
                chkKmGraf.Checked = REPParams.REPSET_KM_graf.GetValue(false);
                chkKm.Checked = !chkKmGraf.Checked;
            }
            if (HasTab(ReportTexts.CurrencyTabName()))
                currentValue = REPParams.REPSET_VALUT_home.GetValue(string.Empty);
            if (HasTab(ReportTexts.AccelTabName()))
                numAccel.Value = Dec(REPParams.REPSET_Accel.GetValue(10D));
            if (HasTab(ReportTexts.Check24TabName()))
                chkCheck24.Checked = REPParams.REPSET_CHECKTO_24.GetValue(false);
            if (HasTab(ReportTexts.Time24TabName()))
                chkTime24.Checked = REPParams.REPSET_TIMETO_24.GetValue(false);
            if (HasTab(ReportTexts.DataLoadTabName()))
            {
                numDataLoadIrrelevant.Value = REPParams.REPSET_UNK_irrelevant.GetValue(0L);
                chkUsrUnk.Checked = REPParams.REPSET_DATALOAD_usrunk.GetValue(false);
                txtUnkText.Text = REPParams.REPSET_DATALOAD_unktext.GetValue(string.Empty);
                chkUsrHand.Checked = REPParams.REPSET_DATALOAD_usrhand.GetValue(false);
                txtHandText.Text = REPParams.REPSET_DATALOAD_handtext.GetValue(string.Empty);
            }
            if (HasTab(ReportTexts.DncKmTabName()))
                numDncKm.Value = REPParams.REPSET_DNC_km.GetValue(1L);
            if (HasTab(ReportTexts.DncTimeTabName()))
                numDncTime.Value = REPParams.REPSET_DNC_time.GetValue(1L);
            if (HasTab(ReportTexts.TskTabName()))
            {
                chkDialDefault.Checked = REPParams.REPSET_ETR_DialDefault.GetValue(true);
                chkTskAutCheck.Checked = REPParams.REPSET_TSK_autcheck.GetValue(true);
                chkTskAutTextNote.Checked = REPParams.REPSET_TSK_auttextnote.GetValue(true);
            }
            if (HasTab(ReportTexts.PdCzTabName()))
            {
                numBpMax.Value = f_PD_CZ.SET_BP_MAX.Value;
                numPspMax.Value = f_PD_CZ.SET_PSP_MAX.Value;
            }
            if (HasTab(ReportTexts.EtrTabName()))
            {
                chkDialDefault.Checked = REPParams.REPSET_ETR_DialDefault.GetValue(true);
                txtDialPath.Text = REPParams.REPSET_ETR_DialUserPath.GetValue(string.Empty);
                cmbCenter.Text = REPParams.REPSET_TSKETR_center.GetValue(string.Empty);
            }
            if (HasTab(ReportTexts.UpdateTabName()))
                chkUpdate.Checked = REPParams.REPSET_Update.GetValue(false);
            if (HasTab(ReportTexts.HeadPcrTabName()))
                chkHeadPcr.Checked = REPParams.REPSET_HeadPCR.GetValue(false);
        }

        /// <summary>
        /// The currencies: the combo of all, the home one selected, and the list of the others with
        /// their rate against it.
        /// </summary>
        private void FillLists()
        {
            if (!HasTab(ReportTexts.CurrencyTabName()))
                return;
            var values = new List<bbDMComboValue>();
            new bbDM_MENA_COMBO().GetComboValues(values);
            foreach (bbDMComboValue value in values)
                cmbHomeCurrency.Items.Add(value.Key);
            lvCurrencies.BeginUpdate();
            try
            {
                lvCurrencies.Items.Clear();
                if (currentValue == string.Empty)
                    return;
                cmbHomeCurrency.SelectedItem = currentValue;
                foreach (bbDMComboValue value in values)
                    if (value.Key.ToString() == currentValue)
                        comboValue = value;
                if (comboValue == null || appInfo?.Database == null)
                    return;
                using (bbDBCommander commander = appInfo.Database.CreateCommander())
                    foreach (bbDMComboValue value in values)
                        if (value != comboValue)
                            lvCurrencies.Items.Add(new ListViewItem(value.Key + "," + value.Value + " " + bbKURZY.GET_KURZ(commander, comboValue.Key.ToString(), value.Key.ToString()).ToString("F4") + comboValue.Value));
            }
            finally
            {
                lvCurrencies.EndUpdate();
            }
        }

        /// <summary>
        /// Hour/minute pairs are editable only with their day type checked, the data-load texts only
        /// with their boxes; each unit group keeps one box, and the errors one paragraph.
        /// </summary>
        private void SetupPages()
        {
            numWeekHour.Enabled = numWeekMin.Enabled = chkWeek.Checked;
            numWkndHour.Enabled = numWkndMin.Enabled = chkWknd.Checked;
            numHldHour.Enabled = numHldMin.Enabled = chkHld.Checked;
            txtUnkText.Enabled = chkUsrUnk.Checked;
            txtHandText.Enabled = chkUsrHand.Checked;
            if (HasTab(ReportTexts.UnitTabName()))
            {
                if (!chkDatHhmm.Checked && !chkDatHm.Checked && !chkDatMin.Checked && !chkDatHod.Checked)
                    chkDatHm.Checked = true;
                if (!chkSumHodMin.Checked && !chkSumHhmm.Checked && !chkSumHHmmUpper.Checked && !chkSumHm.Checked && !chkSumHod.Checked && !chkSumMin.Checked)
                    chkSumHodMin.Checked = true;
            }
            if (HasTab(ReportTexts.UnkErrTabName()) && chkErrAut.Checked && !chk165_33_2.Checked && !chk165_34_3.Checked
                && !chk165_36_1.Checked && !chk165_36_2.Checked && !chk165_33_21.Checked)
                chk165_34_3.Checked = true;
        }

        /// <summary>Saving documents from the form needs the right to edit documents.</summary>
        private static bool CanSaveDkl(bbDBAppInfo info)
        {
            return bbPRAVA.PravoEditaceDokladu(info);
        }
    }
}
