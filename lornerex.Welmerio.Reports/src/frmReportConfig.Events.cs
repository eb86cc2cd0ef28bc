/*
 * Drives the report settings dialog: LoadSettings copies stored REPParams values into the controls
 * of each section listed in tabNames, SettingChecking enables the inputs that depend on check
 * boxes, and FillLists applies selection fallbacks and fills the currency combo and rate list.
 * FillLists reads the check states and currentValue that LoadSettings sets. Click handlers keep
 * groups of check boxes exclusive with a fixed fallback, and keep the two KM boxes as opposites.
 * The currency code shares currentValue, comboValue and isModified between FillLists and
 * cbo10_SelectedValueChanged, so a preselection made while filling does not rebuild the rate list
 * a second time. btnOk_Click saves through SaveSettings and calls bbReport.clearSettings before
 * closing with OK.
 */
namespace lornerex.Welmerio.Reports {
    using lornerex.Libs.DataModel;
    using lornerex.Welmerio.Bussiness;
    using lornerex.Welmerio.Forms;
    using lornerex.Welmerio.Objects;
    using DBII;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class frmReportConfig : Form {
        /// <summary>
        /// Each block loads only when its section id is found in tabNames. BinarySearch gives a negative
        /// result for a missing item, and its result is only reliable if tabNames is sorted. The argument
        /// to GetValue is the value used when nothing is stored.
        /// </summary>
        private void LoadSettings() {
            // Unit section: chk1A* pick one of four forms and chk1B* one of six. Only chk1A4 and
            // chk1B1 default to true, which matches the fallbacks in FillLists and chk1_Click.
            if (tabNames.BinarySearch(global::a.bm.춫췵()) > -1) {
                chk1A3.Checked = REPParams.REPSET_Unit_dathhmm.GetValue(false);
                chk1A4.Checked = REPParams.REPSET_Unit_dathm.GetValue(true);
                chk1A2.Checked = REPParams.REPSET_Unit_dathod.GetValue(false);
                chk1A1.Checked = REPParams.REPSET_Unit_datmin.GetValue(false);
                chk1B1.Checked = REPParams.REPSET_Unit_sumhodmin.GetValue(true);
                chk1B5.Checked = REPParams.REPSET_Unit_sumhhmm.GetValue(false);
                chk1B6.Checked = REPParams.REPSET_Unit_sumHHmm.GetValue(false);
                chk1B4.Checked = REPParams.REPSET_Unit_sumhm.GetValue(false);
                chk1B3.Checked = REPParams.REPSET_Unit_summin.GetValue(false);
                chk1B2.Checked = REPParams.REPSET_Unit_sumhod.GetValue(false);
            }
            // Four of the seven duty boxes default to true when nothing is stored: chkSub1E,
            // chkSub1D, chkSub1B and chkSub2B2.
            if (tabNames.BinarySearch(global::a.bm.춫춹()) > -1) {
                chkSub1E.Checked = REPParams.REPSET_Duty_jiz.GetValue(true);
                chkSub1D.Checked = REPParams.REPSET_Duty_pra.GetValue(true);
                chkSub1C.Checked = REPParams.REPSET_Duty_slu.GetValue(false);
                chkSub1B.Checked = REPParams.REPSET_Duty_bp.GetValue(true);
                chkSub2B2.Checked = REPParams.REPSET_Duty_praOUT.GetValue(true);
                chkSub2B1.Checked = REPParams.REPSET_Duty_praCNN.GetValue(false);
                chkSub2A.Checked = REPParams.REPSET_Duty_sluPOH.GetValue(false);
            }
            if (tabNames.BinarySearch(global::a.bm.춫춒()) > -1) {
                // Each day-type box goes with an hour and minute pair loaded below.
                // SettingChecking disables a pair whose box is off.
                chk3Time1.Checked = REPParams.REPSET_WorkDay_week.GetValue(false);
                chk3Time2.Checked = REPParams.REPSET_WorkDay_wknd.GetValue(false);
                chk3Time3.Checked = REPParams.REPSET_WorkDay_hld.GetValue(false);
                // The stored hours and minutes are doubles, and Convert.ToDecimal is needed
                // because NumericUpDown.Value is decimal. A stored value outside the control's
                // Minimum and Maximum makes the setter throw ArgumentOutOfRangeException.
                num3Hour1.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_weekhour.GetValue(0D));
                num3Minute1.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_weekmin.GetValue(0D));
                num3Hour2.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_wkndhour.GetValue(0D));
                num3Minute2.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_wkndmin.GetValue(0D));
                num3Hour3.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_hldhour.GetValue(0D));
                num3Minute3.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_hldmin.GetValue(0D));
            }
            if (tabNames.BinarySearch(global::a.bm.춫춘()) > -1) {
                // The default start is 22:00 today and the default end is 06:00 today. The end is
                // earlier than the start, so an unset night window crosses midnight.
                dtp4Time1.Value = REPParams.REPSET_Night_start.GetValue(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 22, 0, 0));
                dtp4Time2.Value = REPParams.REPSET_Night_end.GetValue(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 6, 0, 0));
            }
            if (tabNames.BinarySearch(global::a.bm.춫췷()) > -1) {
                // All nine DKLErr boxes default to false, so a setup with nothing stored starts
                // with every one of them cleared.
                chk5D1.Checked = REPParams.REPSET_DKLErr_outjiz.GetValue(false);
                chk5D2.Checked = REPParams.REPSET_DKLErr_outpra.GetValue(false);
                chk5D3.Checked = REPParams.REPSET_DKLErr_outslu.GetValue(false);
                chk5E1.Checked = REPParams.REPSET_DKLErr_cnnjiz.GetValue(false);
                chk5E2.Checked = REPParams.REPSET_DKLErr_cnnpra.GetValue(false);
                chk5E3.Checked = REPParams.REPSET_DKLErr_cnnslu.GetValue(false);
                chk5F1.Checked = REPParams.REPSET_DKLErr_slujiz.GetValue(false);
                chk5F2.Checked = REPParams.REPSET_DKLErr_slupra.GetValue(false);
                chk5F3.Checked = REPParams.REPSET_DKLErr_sluslu.GetValue(false);
            }
            if (tabNames.BinarySearch(global::a.bm.춫췮()) > -1) {
                // The lock picture is hidden whenever this section is present, before its boxes
                // are loaded.
                this.HideLockPicture();
                chk6Main.Checked = REPParams.REPSET_DKLFill_save.GetValue(false);
                chk6A2.Checked = REPParams.REPSET_DKLFill_makeplace.GetValue(false);
                chk6A1.Checked = REPParams.REPSET_DKLFill_makedate.GetValue(false);
                chk6B2.Checked = REPParams.REPSET_DKLFill_signplace.GetValue(false);
                chk6B1.Checked = REPParams.REPSET_DKLFill_signdate.GetValue(false);
            }
            if (tabNames.BinarySearch(global::a.bm.춫췦()) > -1) {
                // In Kondiro mode both options are forced off and grp7B is hidden. The stored values
                // are not read.
                if (appInfo.Mode == milaBexMode.Kondiro) {
                    chk7B1.Checked = false;
                    chk7B2.Checked = false;
                    grp7B.Hide();
                } else {
                    // Outside Kondiro mode both options default to true when nothing is stored.
                    chk7B1.Checked = REPParams.REPSET_UNK_print.GetValue(true);
                    chk7B2.Checked = REPParams.REPSET_UNK_infoinsert.GetValue(true);
                }
                // REPSET_UNK_irrelevant also feeds num8Value and num14Value below, so all three controls start
                // from the same stored number.
                num7Value.Value = REPParams.REPSET_UNK_irrelevant.GetValue(0L);
            }
            if (tabNames.BinarySearch(global::a.bm.춫춝()) > -1) {
                // The long is assigned straight to the decimal Value through the implicit
                // long-to-decimal conversion. The default of 1 must lie within num18Value's range,
                // or the setter throws.
                num18Value.Value = REPParams.REPSET_UNK_minor.GetValue(1L);
                chk18A.Checked = REPParams.REPSET_UNK_ErrInt.GetValue(false);
                chk18B.Checked = REPParams.REPSET_UNK_ErrAut.GetValue(false);
                chk18C1.Checked = REPParams.REPSET_UNK_165_33_2.GetValue(false);
                chk18C2.Checked = REPParams.REPSET_UNK_165_33_21.GetValue(false);
                chk18C3.Checked = REPParams.REPSET_UNK_165_34_3.GetValue(true);
                chk18C4.Checked = REPParams.REPSET_UNK_165_36_1.GetValue(false);
                chk18C5.Checked = REPParams.REPSET_UNK_165_36_2.GetValue(false);
            }
            if (tabNames.BinarySearch(global::a.bm.춫춢()) > -1) {
                num8Value.Value = REPParams.REPSET_UNK_irrelevant.GetValue(0L);
                txt8Value.Text = REPParams.REPSET_UNK_usertext.GetValue(string.Empty);
            }
            if (tabNames.BinarySearch(global::a.bm.춫춍()) > -1) {
                chk9B.Checked = REPParams.REPSET_KM_graf.GetValue(false);
                // chk9A always starts as the inverse of chk9B. The two KM handlers keep exactly one of
                // them checked.
                chk9A.Checked = !chk9B.Checked;
            }
            if (tabNames.BinarySearch(global::a.bm.춫췣()) > -1) {
                // currentValue holds the home currency key text. FillLists uses it to preselect
                // cbo10 and build lst10, and it builds no list at all when the value is an empty
                // string.
                currentValue = REPParams.REPSET_VALUT_home.GetValue(string.Empty);
            }
            if (tabNames.BinarySearch(global::a.bm.춫췩()) > -1) {
                // The default of 10 is read as a double and converted to decimal for the
                // NumericUpDown.
                num11Value.Value = Convert.ToDecimal(REPParams.REPSET_Accel.GetValue(10D));
            }
            if (tabNames.BinarySearch(global::a.bm.춫췴()) > -1) {
                chk12.Checked = REPParams.REPSET_CHECKTO_24.GetValue(false);
            }
            if (tabNames.BinarySearch(global::a.bm.춫췫()) > -1) {
                chk13.Checked = REPParams.REPSET_TIMETO_24.GetValue(false);
            }
            if (tabNames.BinarySearch(global::a.bm.춫췋()) > -1) {
                num14Value.Value = REPParams.REPSET_UNK_irrelevant.GetValue(0L);
                // Each DATALOAD text box is paired with a check box. SettingChecking later enables
                // the text only while its box is checked.
                chk14A.Checked = REPParams.REPSET_DATALOAD_usrunk.GetValue(false);
                txt14A.Text = REPParams.REPSET_DATALOAD_unktext.GetValue(string.Empty);
                chk14B.Checked = REPParams.REPSET_DATALOAD_usrhand.GetValue(false);
                txt14B.Text = REPParams.REPSET_DATALOAD_handtext.GetValue(string.Empty);
            }
            if (tabNames.BinarySearch(global::a.bm.춫췅()) > -1) {
                // Both DNC counters, this one and num21Value, default to 1 when nothing is stored.
                num15Value.Value = REPParams.REPSET_DNC_km.GetValue(1L);
            }
            if (tabNames.BinarySearch(global::a.bm.춫췺()) > -1) {
                num21Value.Value = REPParams.REPSET_DNC_time.GetValue(1L);
            }
            if (tabNames.BinarySearch(global::a.bm.춫춓()) > -1) {
                // chk19A is also loaded in the ETR path block with the same default, so
                // either section alone sets it.
                chk19A.Checked = REPParams.REPSET_ETR_DialDefault.GetValue(true);
                // Both TSK options default to true.
                chk16A.Checked = REPParams.REPSET_TSK_autcheck.GetValue(true);
                chk16B.Checked = REPParams.REPSET_TSK_auttextnote.GetValue(true);
            }
            if (tabNames.BinarySearch(global::a.bm.춫췼()) > -1) {
                // Unlike every other section, these two values come from f_PD_CZ settings rather
                // than REPParams.
                num17A.Value = f_PD_CZ.SET_BP_MAX.Value;
                num17B.Value = f_PD_CZ.SET_PSP_MAX.Value;
            }
            if (tabNames.BinarySearch(global::a.bm.춫췈()) > -1) {
                chk19A.Checked = REPParams.REPSET_ETR_DialDefault.GetValue(true);
                txt19File.Text = REPParams.REPSET_ETR_DialUserPath.GetValue(string.Empty);
                cbo19.Text = REPParams.REPSET_TSKETR_center.GetValue(string.Empty);
            }
            if (tabNames.BinarySearch(global::a.bm.춫췙()) > -1) {
                chk20.Checked = REPParams.REPSET_Update.GetValue(false);
            }
            if (tabNames.BinarySearch(global::a.bm.춫춸()) > -1) {
                chk22.Checked = REPParams.REPSET_HeadPCR.GetValue(false);
            }
        }

        /// <summary>
        /// Enables each hour and minute pair only while its day-type box is checked, and each
        /// DATALOAD text box only while its box is checked. The CheckedChanged handlers call it so
        /// that the enabled state follows the boxes. Each block runs only when its section is in
        /// tabNames.
        /// </summary>
        private void SettingChecking() {
            if (tabNames.BinarySearch(global::a.bm.춫춒()) > -1) {
                // For example, if chk3Time2 is off, num3Hour2 and num3Minute2 are disabled but
                // keep their loaded values.
                if (chk3Time1.Checked) {
                    num3Hour1.Enabled = true;
                    num3Minute1.Enabled = true;
                } else {
                    num3Hour1.Enabled = false;
                    num3Minute1.Enabled = false;
                }

                if (chk3Time2.Checked) {
                    num3Hour2.Enabled = true;
                    num3Minute2.Enabled = true;
                } else {
                    num3Hour2.Enabled = false;
                    num3Minute2.Enabled = false;
                }

                if (chk3Time3.Checked) {
                    num3Hour3.Enabled = true;
                    num3Minute3.Enabled = true;
                } else {
                    num3Hour3.Enabled = false;
                    num3Minute3.Enabled = false;
                }
            }

            if (tabNames.BinarySearch(global::a.bm.춫췋()) > -1) {
                if (chk14A.Checked) {
                    txt14A.Enabled = true;
                } else {
                    txt14A.Enabled = false;
                }

                if (chk14B.Checked) {
                    txt14B.Enabled = true;
                } else {
                    txt14B.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Applies fallback selections and builds the currency controls. It depends on check states
        /// and currentValue already loaded, so it has to run after LoadSettings.
        /// </summary>
        private void FillLists() {
            if (tabNames.BinarySearch(global::a.bm.춫췵()) > -1) {
                // If no unit form was stored as checked, chk1A4 is chosen, so each group leaves
                // here with a box checked.
                if (!chk1A3.Checked && !chk1A4.Checked && !chk1A1.Checked && !chk1A2.Checked) {
                    chk1A4.Checked = true;
                }

                if (!chk1B1.Checked && !chk1B5.Checked && !chk1B6.Checked && !chk1B4.Checked && !chk1B2.Checked && !chk1B3.Checked) {
                    chk1B1.Checked = true;
                }
            }

            if (tabNames.BinarySearch(global::a.bm.춫췣()) > -1) {
                // isModified makes cbo10_SelectedValueChanged skip the list rebuild while the
                // combo is filled and preselected here. The handler clears the flag on that
                // skipped call, so only one selection change is ignored.
                isModified = true;
                cbo10.SelectedText = currentValue;
                List<bbDMComboValue> values = new List<bbDMComboValue>();
                bbDM_MENA_COMBO currencies = new bbDM_MENA_COMBO();
                // GetComboValues fills the passed list. Each entry's Key object becomes a cbo10
                // item, and cbo10_SelectedValueChanged later reads the item's ToString back into
                // currentValue.
                currencies.GetComboValues(values);
                foreach (bbDMComboValue value in values) {
                    cbo10.Items.Add(value.Key);
                }

                // BeginUpdate stops lst10 from repainting while it is cleared and refilled. The
                // finally block pairs it with EndUpdate even if a rate lookup throws.
                lst10.BeginUpdate();

                try {
                    lst10.Items.Clear();
                    // With no stored home currency, the list stays empty and nothing is
                    // preselected.
                    if (currentValue != string.Empty) {
                        cbo10.SelectedItem = currentValue;

                        // comboValue takes the last entry whose key text equals currentValue. If none matches, comboValue
                        // keeps its earlier value, and the rate loop below dereferences it.
                        foreach (bbDMComboValue value in values) {
                            if (value.Key.ToString() == currentValue) {
                                comboValue = value;
                            }
                        }

                        // One commander serves every GET_KURZ lookup and is disposed when the loop
                        // ends.
                        using (bbDBCommander commander = appInfo.Database.CreateCommander()) {
                            foreach (bbDMComboValue value in values) {
                                // The reference comparison leaves the home currency out, so every
                                // other currency is listed with its rate against comboValue. With
                                // ToString("F4"), a rate of 25.5 shows as 25.5000.
                                if (value != comboValue) {
                                    // With key A, value B, a rate of 25.5 and a home value C, the
                                    // row reads "A,B 25.5000C". There is no space between the rate
                                    // and C.
                                    ListViewItem item = new ListViewItem(value.Key.ToString() + "," + value.Value.ToString() + " " + bbKURZY.GET_KURZ(commander, comboValue.Key.ToString(), value.Key.ToString()).ToString("F4") + comboValue.Value.ToString());
                                    lst10.Items.Add(item);
                                }
                            }
                        }
                    }
                } finally {
                    lst10.EndUpdate();
                }
            }

            // When chk18B is checked and none of the five regulation boxes is, chk18C3 becomes the default
            // choice.
            if (tabNames.BinarySearch(global::a.bm.춫춝()) > -1 && chk18B.Checked && !chk18C1.Checked && !chk18C3.Checked && !chk18C4.Checked && !chk18C5.Checked && !chk18C2.Checked) {
                chk18C3.Checked = true;
            }
        }

        /// <summary>
        /// Returns whatever bbPRAVA.PravoEditaceDokladu reports for the given appInfo. The
        /// parameter shadows the form's appInfo field inside this method.
        /// </summary>
        private bool HasEditRights(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo) {
            if (lornerex.Welmerio.Objects.bbPRAVA.PravoEditaceDokladu(appInfo)) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// chk6Main is enabled, and checked when isInitialized is set, before SaveSettings and bbReport.clearSettings run, so those calls see the box
        /// in that state.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            chk6Main.Enabled = true;
            if (isInitialized) {
                chk6Main.Checked = true;
            }

            this.SaveSettings();
            bbReport.clearSettings();
            // Setting DialogResult on a modal form closes it and returns OK to the caller of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// There are two independent groups: chk1A3/chk1A4/chk1A1/chk1A2 and chk1B1/chk1B5/chk1B6/chk1B4/chk1B2/chk1B3. Any change to a box
        /// clears the rest of its group. That includes unchecking, which then trips the fallback
        /// below, so each group always ends with exactly one box checked.
        /// </summary>
        private void chk1_Click(object sender, EventArgs e) {
            // The cast requires every sender wired to this handler to be a CheckBox. Any other
            // type throws InvalidCastException.
            CheckBox checkBox = (CheckBox)sender;
            // Setting Checked on the other boxes does not re-enter this handler, because a
            // programmatic Checked change raises CheckedChanged but not Click.
            if (checkBox == chk1A3) {
                chk1A4.Checked = false;
                chk1A1.Checked = false;
                chk1A2.Checked = false;
            }

            if (checkBox == chk1A4) {
                chk1A3.Checked = false;
                chk1A1.Checked = false;
                chk1A2.Checked = false;
            }

            if (checkBox == chk1A1) {
                chk1A3.Checked = false;
                chk1A4.Checked = false;
                chk1A2.Checked = false;
            }

            if (checkBox == chk1A2) {
                chk1A3.Checked = false;
                chk1A4.Checked = false;
                chk1A1.Checked = false;
            }

            if (checkBox == chk1B1) {
                chk1B5.Checked = false;
                chk1B6.Checked = false;
                chk1B4.Checked = false;
                chk1B2.Checked = false;
                chk1B3.Checked = false;
            }

            if (checkBox == chk1B5) {
                chk1B1.Checked = false;
                chk1B6.Checked = false;
                chk1B4.Checked = false;
                chk1B2.Checked = false;
                chk1B3.Checked = false;
            }

            if (checkBox == chk1B6) {
                chk1B1.Checked = false;
                chk1B5.Checked = false;
                chk1B4.Checked = false;
                chk1B2.Checked = false;
                chk1B3.Checked = false;
            }

            if (checkBox == chk1B4) {
                chk1B1.Checked = false;
                chk1B5.Checked = false;
                chk1B6.Checked = false;
                chk1B2.Checked = false;
                chk1B3.Checked = false;
            }

            if (checkBox == chk1B2) {
                chk1B1.Checked = false;
                chk1B5.Checked = false;
                chk1B6.Checked = false;
                chk1B4.Checked = false;
                chk1B3.Checked = false;
            }

            if (checkBox == chk1B3) {
                chk1B1.Checked = false;
                chk1B5.Checked = false;
                chk1B6.Checked = false;
                chk1B4.Checked = false;
                chk1B2.Checked = false;
            }

            // The fallbacks match the true defaults loaded in LoadSettings (chk1A4 and chk1B1) and the
            // same checks in FillLists.
            if (!chk1A3.Checked && !chk1A4.Checked && !chk1A1.Checked && !chk1A2.Checked) {
                chk1A4.Checked = true;
            }

            if (!chk1B1.Checked && !chk1B5.Checked && !chk1B6.Checked && !chk1B4.Checked && !chk1B2.Checked && !chk1B3.Checked) {
                chk1B1.Checked = true;
            }
        }

        /// <summary>
        /// These five boxes are exclusive in the same way, with chk18C3 as the fallback.
        /// FillLists forces chk18C3 only when chk18B is checked, while this handler forces it on every
        /// change.
        /// </summary>
        private void chk18C_Click(object sender, EventArgs e) {
            // The same cast rule applies: only CheckBox senders are valid here.
            CheckBox checkBox = (CheckBox)sender;
            if (checkBox == chk18C1) {
                chk18C3.Checked = false;
                chk18C4.Checked = false;
                chk18C5.Checked = false;
                chk18C2.Checked = false;
            }

            if (checkBox == chk18C2) {
                chk18C1.Checked = false;
                chk18C3.Checked = false;
                chk18C5.Checked = false;
                chk18C4.Checked = false;
            }

            if (checkBox == chk18C3) {
                chk18C1.Checked = false;
                chk18C2.Checked = false;
                chk18C5.Checked = false;
                chk18C4.Checked = false;
            }

            if (checkBox == chk18C4) {
                chk18C1.Checked = false;
                chk18C3.Checked = false;
                chk18C5.Checked = false;
                chk18C2.Checked = false;
            }

            if (checkBox == chk18C5) {
                chk18C1.Checked = false;
                chk18C3.Checked = false;
                chk18C4.Checked = false;
                chk18C2.Checked = false;
            }

            // For example, unchecking chk18C1 when it was the only box checked leaves all five
            // off, so chk18C3 is checked in its place.
            if (!chk18C1.Checked && !chk18C2.Checked && !chk18C3.Checked && !chk18C4.Checked && !chk18C5.Checked) {
                chk18C3.Checked = true;
            }
        }

        /// <summary>
        /// Each day-type box re-runs the whole of SettingChecking, which refreshes every pair, not
        /// just its own.
        /// </summary>
        private void chk3Time1_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void chk3Time2_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void chk3Time3_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        /// <summary>
        /// Does nothing, so cancelling skips the SaveSettings and bbReport.clearSettings calls that
        /// btnOk_Click makes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
        }

        private void pic6Help_Click(object sender, EventArgs e) {
            // Shows an information message built from r100DokladLNG resources, with a single OK
            // button and null as the last argument.
            TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.prava, r100DokladLNG.OK, null);
        }

        /// <summary>
        /// Setting chk9B raises chk9B_CheckedChanged, which sets chk9A to the value it already has.
        /// Setting Checked to its current value raises no event, so the pair settles after one
        /// round.
        /// </summary>
        private void chk9A_CheckedChanged(object sender, EventArgs e) {
            if (!chk9A.Checked) {
                chk9B.Checked = true;
            } else {
                chk9B.Checked = false;
            }
        }

        private void chk9B_CheckedChanged(object sender, EventArgs e) {
            if (!chk9B.Checked) {
                chk9A.Checked = true;
            } else {
                chk9A.Checked = false;
            }
        }

        /// <summary>
        /// This rebuilds the rate list only when isModified is false. When isModified was set by FillLists,
        /// the call falls through and clears isModified.
        /// </summary>
        private void cbo10_SelectedValueChanged(object sender, EventArgs e) {
            if (!isModified) {
                List<bbDMComboValue> values = new List<bbDMComboValue>();
                // The currency list is reloaded on every change rather than kept from FillLists.
                new bbDM_MENA_COMBO().GetComboValues(values);
                // The selected item's text becomes the new currentValue. comboValue then becomes
                // the last entry whose key text matches it.
                this.currentValue = cbo10.SelectedItem.ToString();
                foreach (bbDMComboValue value in values) {
                    if (value.Key.ToString() == currentValue) {
                        this.comboValue = value;
                    }
                }

                // The using block wraps the try and finally, so EndUpdate runs before the
                // commander is disposed.
                using (bbDBCommander commander = appInfo.Database.CreateCommander()) {
                    lst10.BeginUpdate();
                    try {
                        lst10.Items.Clear();
                        foreach (bbDMComboValue value in values) {
                            if (value != this.comboValue) {
                                ListViewItem item = new ListViewItem(value.Key.ToString() + "," + value.Value.ToString() + " " + bbKURZY.GET_KURZ(commander, comboValue.Key.ToString(), value.Key.ToString()).ToString("F4") + comboValue.Value.ToString());
                                lst10.Items.Add(item);
                            }
                        }

                        // Returning inside try still runs EndUpdate in finally. It also skips the
                        // isModified reset below, which is only needed on the suppressed path.
                        return;
                    } finally {
                        lst10.EndUpdate();
                    }
                }
            }

            this.isModified = false;
        }

        private void chk14A_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void chk14B_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void chkSub1B_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void cbo19_SelectedValueChanged(object sender, EventArgs e) {
            // Only marks that the center selection changed. No value is stored here.
            this.centerChanged = true;
        }

        private void btn19Browse_Click(object sender, EventArgs e) {
            // DefaultExt only supplies an extension for a typed file name that has none. It adds
            // no filter, so any file can still be picked.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = aAIPCa.EXTN_EXE;
            if (dialog.ShowDialog() == DialogResult.OK) {
                // Only an OK result replaces the path. Cancelling keeps the current text.
                txt19File.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Choosing the default path only disables grp19B. The text in txt19File stays as entered.
        /// </summary>
        private void chk19A_CheckedChanged(object sender, EventArgs e) {
            if (chk19A.Checked) {
                grp19B.Enabled = false;
            } else {
                grp19B.Enabled = true;
            }
        }

        /// <summary>
        /// Nothing reacts to this value changing.
        /// </summary>
        private void num21Value_ValueChanged(object sender, EventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            // components is released only on an explicit Dispose, not when called from a finalizer.
            if (disposing && components != null) {
                components.Dispose();
            }

            // The base call runs on both the explicit and the finalizer path, so the Form always
            // releases its own resources.
            base.Dispose(disposing);
        }
    }
}
