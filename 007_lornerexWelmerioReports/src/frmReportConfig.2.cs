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
        /// Each block loads only when its section id is found in mg. BinarySearch gives a negative
        /// result for a missing item, and its result is only reliable if mg is sorted. The argument
        /// to GetValue is the value used when nothing is stored.
        /// </summary>
        private void InitFormSettings() {
            if (mg.BinarySearch(aMcGli.FRMREP_Unit) > -1) {
                춼.Checked = REPParams.REPSET_Unit_dathhmm.GetValue(false);
                췸.Checked = REPParams.REPSET_Unit_dathm.GetValue(true);
                na.Checked = REPParams.REPSET_Unit_dathod.GetValue(false);
                nc.Checked = REPParams.REPSET_Unit_datmin.GetValue(false);
                nd.Checked = REPParams.REPSET_Unit_sumhodmin.GetValue(true);
                nj.Checked = REPParams.REPSET_Unit_sumhhmm.GetValue(false);
                춥.Checked = REPParams.REPSET_Unit_sumHHmm.GetValue(false);
                nh.Checked = REPParams.REPSET_Unit_sumhm.GetValue(false);
                ng.Checked = REPParams.REPSET_Unit_summin.GetValue(false);
                nf.Checked = REPParams.REPSET_Unit_sumhod.GetValue(false);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_Duty) > -1) {
                춎.Checked = REPParams.REPSET_Duty_jiz.GetValue(true);
                췑.Checked = REPParams.REPSET_Duty_pra.GetValue(true);
                췟.Checked = REPParams.REPSET_Duty_slu.GetValue(false);
                춖.Checked = REPParams.REPSET_Duty_bp.GetValue(true);
                췞.Checked = REPParams.REPSET_Duty_praOUT.GetValue(true);
                춟.Checked = REPParams.REPSET_Duty_praCNN.GetValue(false);
                췿.Checked = REPParams.REPSET_Duty_sluPOH.GetValue(false);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_WorkDay) > -1) {
                nq.Checked = REPParams.REPSET_WorkDay_week.GetValue(false);
                np.Checked = REPParams.REPSET_WorkDay_wknd.GetValue(false);
                nm.Checked = REPParams.REPSET_WorkDay_hld.GetValue(false);
                // The stored double is converted for NumericUpDown.Value, which throws if the
                // number lies outside the control's Minimum and Maximum.
                mx.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_weekhour.GetValue(0D));
                mu.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_weekmin.GetValue(0D));
                no.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_wkndhour.GetValue(0D));
                nn.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_wkndmin.GetValue(0D));
                nl.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_hldhour.GetValue(0D));
                nk.Value = Convert.ToDecimal(REPParams.REPSET_WorkDay_hldmin.GetValue(0D));
            }
            if (mg.BinarySearch(aMcGli.FRMREP_Night) > -1) {
                // The defaults are 22:00 to 06:00 on today's date. The end is earlier than the
                // start, so the default night period crosses midnight.
                pu.Value = REPParams.REPSET_Night_start.GetValue(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 22, 0, 0));
                ps.Value = REPParams.REPSET_Night_end.GetValue(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 6, 0, 0));
            }
            if (mg.BinarySearch(aMcGli.FRMREP_DKLErr) > -1) {
                췭.Checked = REPParams.REPSET_DKLErr_outjiz.GetValue(false);
                춽.Checked = REPParams.REPSET_DKLErr_outpra.GetValue(false);
                췔.Checked = REPParams.REPSET_DKLErr_outslu.GetValue(false);
                췗.Checked = REPParams.REPSET_DKLErr_cnnjiz.GetValue(false);
                췆.Checked = REPParams.REPSET_DKLErr_cnnpra.GetValue(false);
                춴.Checked = REPParams.REPSET_DKLErr_cnnslu.GetValue(false);
                축.Checked = REPParams.REPSET_DKLErr_slujiz.GetValue(false);
                췏.Checked = REPParams.REPSET_DKLErr_slupra.GetValue(false);
                췱.Checked = REPParams.REPSET_DKLErr_sluslu.GetValue(false);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_DKLFill) > -1) {
                this.춧();
                춡.Checked = REPParams.REPSET_DKLFill_save.GetValue(false);
                춣.Checked = REPParams.REPSET_DKLFill_makeplace.GetValue(false);
                춶.Checked = REPParams.REPSET_DKLFill_makedate.GetValue(false);
                춆.Checked = REPParams.REPSET_DKLFill_signplace.GetValue(false);
                춤.Checked = REPParams.REPSET_DKLFill_signdate.GetValue(false);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_UNK1) > -1) {
                // In Kondiro mode both options are forced off and ox is hidden. The stored values
                // are not read.
                if (mh.Mode == milaBexMode.Kondiro) {
                    췡.Checked = false;
                    췽.Checked = false;
                    ((Control)ox).Hide();
                } else {
                    췡.Checked = REPParams.REPSET_UNK_print.GetValue(true);
                    췽.Checked = REPParams.REPSET_UNK_infoinsert.GetValue(true);
                }
                // REPSET_UNK_irrelevant also feeds pn and qn below, so all three controls start
                // from the same stored number.
                ow.Value = (decimal)REPParams.REPSET_UNK_irrelevant.GetValue(0L);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_UNK2) > -1) {
                rz.Value = (decimal)REPParams.REPSET_UNK_minor.GetValue(1L);
                춾.Checked = REPParams.REPSET_UNK_ErrInt.GetValue(false);
                출.Checked = REPParams.REPSET_UNK_ErrAut.GetValue(false);
                츀.Checked = REPParams.REPSET_UNK_165_33_2.GetValue(false);
                춨.Checked = REPParams.REPSET_UNK_165_33_21.GetValue(false);
                췁.Checked = REPParams.REPSET_UNK_165_34_3.GetValue(true);
                췠.Checked = REPParams.REPSET_UNK_165_36_1.GetValue(false);
                춇.Checked = REPParams.REPSET_UNK_165_36_2.GetValue(false);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_UNK3) > -1) {
                pn.Value = (decimal)REPParams.REPSET_UNK_irrelevant.GetValue(0L);
                ((Control)pj).Text = REPParams.REPSET_UNK_usertext.GetValue(string.Empty);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_KM) > -1) {
                춷.Checked = REPParams.REPSET_KM_graf.GetValue(false);
                // 췄 always starts as the inverse of 춷. The two KM handlers keep exactly one of
                // them checked.
                췄.Checked = !춷.Checked;
            }
            if (mg.BinarySearch(aMcGli.FRMREP_VALUT) > -1) {
                mj = REPParams.REPSET_VALUT_home.GetValue(string.Empty);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_DNC1) > -1) {
                qb.Value = Convert.ToDecimal(REPParams.REPSET_Accel.GetValue(10D));
            }
            if (mg.BinarySearch(aMcGli.FRMREP_CHECKTO) > -1) {
                췌.Checked = REPParams.REPSET_CHECKTO_24.GetValue(false);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_TIMETO) > -1) {
                춚.Checked = REPParams.REPSET_TIMETO_24.GetValue(false);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_DATALOAD) > -1) {
                qn.Value = (decimal)REPParams.REPSET_UNK_irrelevant.GetValue(0L);
                츄.Checked = REPParams.REPSET_DATALOAD_usrunk.GetValue(false);
                ((Control)qp).Text = REPParams.REPSET_DATALOAD_unktext.GetValue(string.Empty);
                췢.Checked = REPParams.REPSET_DATALOAD_usrhand.GetValue(false);
                ((Control)qv).Text = REPParams.REPSET_DATALOAD_handtext.GetValue(string.Empty);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_DNC2) > -1) {
                qu.Value = (decimal)REPParams.REPSET_DNC_km.GetValue(1L);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_DNC3) > -1) {
                ss.Value = (decimal)REPParams.REPSET_DNC_time.GetValue(1L);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_TSK) > -1) {
                // 췚 is also loaded in the FRMREP_TSK_ETRPATH block with the same default, so
                // either section alone sets it.
                췚.Checked = REPParams.REPSET_ETR_DialDefault.GetValue(true);
                췶.Checked = REPParams.REPSET_TSK_autcheck.GetValue(true);
                췯.Checked = REPParams.REPSET_TSK_auttextnote.GetValue(true);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_TSK_MINMAX) > -1) {
                // These limits come from f_PD_CZ, not from REPParams like the rest of the form.
                rp.Value = (decimal)f_PD_CZ.SET_BP_MAX.Value;
                rs.Value = (decimal)f_PD_CZ.SET_PSP_MAX.Value;
            }
            if (mg.BinarySearch(aMcGli.FRMREP_TSK_ETRPATH) > -1) {
                췚.Checked = REPParams.REPSET_ETR_DialDefault.GetValue(true);
                ((Control)si).Text = REPParams.REPSET_ETR_DialUserPath.GetValue(string.Empty);
                ((Control)sf).Text = REPParams.REPSET_TSKETR_center.GetValue(string.Empty);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_RUNCHECK) > -1) {
                춮.Checked = REPParams.REPSET_Update.GetValue(false);
            }
            if (mg.BinarySearch(aMcGli.FRMREP_HEADPCR) > -1) {
                춛.Checked = REPParams.REPSET_HeadPCR.GetValue(false);
            }
        }

        /// <summary>
        /// Each hour and minute pair is editable only while its day-type box is checked. Disabled
        /// fields keep their values.
        /// </summary>
        private void SettingChecking() {
            if (mg.BinarySearch(aMcGli.FRMREP_WorkDay) > -1) {
                if (nq.Checked) {
                    ((Control)mx).Enabled = true;
                    ((Control)mu).Enabled = true;
                } else {
                    ((Control)mx).Enabled = false;
                    ((Control)mu).Enabled = false;
                }

                if (np.Checked) {
                    ((Control)no).Enabled = true;
                    ((Control)nn).Enabled = true;
                } else {
                    ((Control)no).Enabled = false;
                    ((Control)nn).Enabled = false;
                }

                if (nm.Checked) {
                    ((Control)nl).Enabled = true;
                    ((Control)nk).Enabled = true;
                } else {
                    ((Control)nl).Enabled = false;
                    ((Control)nk).Enabled = false;
                }
            }

            // The text boxes for the data-load texts follow their checkboxes. Their text is kept
            // when they are disabled.
            if (mg.BinarySearch(aMcGli.FRMREP_DATALOAD) > -1) {
                if (츄.Checked) {
                    ((Control)qp).Enabled = true;
                } else {
                    ((Control)qp).Enabled = false;
                }

                if (췢.Checked) {
                    ((Control)qv).Enabled = true;
                } else {
                    ((Control)qv).Enabled = false;
                }
            }
        }

        /// <summary>
        /// This forces the at-least-one rules on loaded values that may leave a group empty, then
        /// fills the currency controls.
        /// </summary>
        private void RevalidateSetting() {
            if (mg.BinarySearch(aMcGli.FRMREP_Unit) > -1) {
                if (!춼.Checked && !췸.Checked && !nc.Checked && !na.Checked) {
                    췸.Checked = true;
                }

                if (!nd.Checked && !nj.Checked && !춥.Checked && !nh.Checked && !nf.Checked && !ng.Checked) {
                    nd.Checked = true;
                }
            }

            if (mg.BinarySearch(aMcGli.FRMREP_VALUT) > -1) {
                // mk makes CurrencyCombo_SelectedIndexChanged skip the list rebuild while the
                // combo is filled and preselected here. The handler clears the flag on that
                // skipped call, so only one selection change is ignored.
                mk = true;
                pe.SelectedText = mj;
                List<bbDMComboValue> values = new List<bbDMComboValue>();
                bbDM_MENA_COMBO currencies = new bbDM_MENA_COMBO();
                currencies.GetComboValues(values);
                foreach (bbDMComboValue value in values) {
                    pe.Items.Add(value.Key);
                }

                // EndUpdate sits in finally so a failing GET_KURZ call does not leave the list
                // view with redrawing suspended.
                pf.BeginUpdate();

                try {
                    pf.Items.Clear();
                    if (mj != string.Empty) {
                        pe.SelectedItem = (object)mj;

                        // ml takes the last entry whose key text equals mj. If none matches, ml
                        // keeps its earlier value, and the rate loop below dereferences it.
                        foreach (bbDMComboValue value in values) {
                            if (value.Key.ToString() == mj) {
                                ml = value;
                            }
                        }

                        using (bbDBCommander commander = mh.Database.CreateCommander()) {
                            foreach (bbDMComboValue value in values) {
                                // The reference comparison leaves the home currency out, so every
                                // other currency is listed with its rate against ml. With
                                // ToString("F4"), a rate of 25.5 shows as 25.5000.
                                if ((object)value != (object)ml) {
                                    ListViewItem item = new ListViewItem(value.Key.ToString() + "," + value.Value.ToString() + " " + bbKURZY.GET_KURZ(commander, ml.Key.ToString(), value.Key.ToString()).ToString("F4") + ml.Value.ToString());
                                    pf.Items.Add(item);
                                }
                            }
                        }
                    }
                } finally {
                    pf.EndUpdate();
                }
            }

            // When 출 is checked and none of the five regulation boxes is, 췁 becomes the default
            // choice.
            if (mg.BinarySearch(aMcGli.FRMREP_UNK2) > -1 && 출.Checked && !츀.Checked && !췁.Checked && !췠.Checked && !춇.Checked && !춨.Checked) {
                췁.Checked = true;
            }
        }

        /// <summary>
        /// The result is simply the PravoEditaceDokladu check for appInfo.
        /// </summary>
        private bool HasEditRights(lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo) {
            if (lornerex.Welmerio.Objects.bbPRAVA.PravoEditaceDokladu(appInfo)) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// 춡 is enabled, and checked when mi is set, before 췧 and 춧 run, so those calls see the box
        /// in that state.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e) {
            ((Control)춡).Enabled = true;
            if (mi) {
                춡.Checked = true;
            }

            this.췧();
            global::춧.췾.춧();
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// There are two independent groups: 춼/췸/nc/na and nd/nj/춥/nh/nf/ng. Any change to a box
        /// clears the rest of its group. That includes unchecking, which then trips the fallback
        /// below, so each group always ends with exactly one box checked.
        /// </summary>
        private void UnitFormat_CheckedChanged(object sender, EventArgs e) {
            CheckBox checkBox = (CheckBox)sender;
            if (checkBox == 춼) {
                췸.Checked = false;
                nc.Checked = false;
                na.Checked = false;
            }

            if (checkBox == 췸) {
                춼.Checked = false;
                nc.Checked = false;
                na.Checked = false;
            }

            if (checkBox == nc) {
                춼.Checked = false;
                췸.Checked = false;
                na.Checked = false;
            }

            if (checkBox == na) {
                춼.Checked = false;
                췸.Checked = false;
                nc.Checked = false;
            }

            if (checkBox == nd) {
                nj.Checked = false;
                춥.Checked = false;
                nh.Checked = false;
                nf.Checked = false;
                ng.Checked = false;
            }

            if (checkBox == nj) {
                nd.Checked = false;
                춥.Checked = false;
                nh.Checked = false;
                nf.Checked = false;
                ng.Checked = false;
            }

            if (checkBox == 춥) {
                nd.Checked = false;
                nj.Checked = false;
                nh.Checked = false;
                nf.Checked = false;
                ng.Checked = false;
            }

            if (checkBox == nh) {
                nd.Checked = false;
                nj.Checked = false;
                춥.Checked = false;
                nf.Checked = false;
                ng.Checked = false;
            }

            if (checkBox == nf) {
                nd.Checked = false;
                nj.Checked = false;
                춥.Checked = false;
                nh.Checked = false;
                ng.Checked = false;
            }

            if (checkBox == ng) {
                nd.Checked = false;
                nj.Checked = false;
                춥.Checked = false;
                nh.Checked = false;
                nf.Checked = false;
            }

            // The fallbacks match the true defaults loaded in InitFormSettings (췸 and nd) and the
            // same checks in RevalidateSetting.
            if (!춼.Checked && !췸.Checked && !nc.Checked && !na.Checked) {
                췸.Checked = true;
            }

            if (!nd.Checked && !nj.Checked && !춥.Checked && !nh.Checked && !nf.Checked && !ng.Checked) {
                nd.Checked = true;
            }
        }

        /// <summary>
        /// These five boxes are exclusive in the same way, with 췁 as the fallback.
        /// RevalidateSetting forces 췁 only when 출 is checked, while this handler forces it on every
        /// change.
        /// </summary>
        private void RegulationCheck_CheckedChanged(object sender, EventArgs e) {
            CheckBox checkBox = (CheckBox)sender;
            if (checkBox == 츀) {
                췁.Checked = false;
                췠.Checked = false;
                춇.Checked = false;
                춨.Checked = false;
            }

            if (checkBox == 춨) {
                츀.Checked = false;
                췁.Checked = false;
                춇.Checked = false;
                췠.Checked = false;
            }

            if (checkBox == 췁) {
                츀.Checked = false;
                춨.Checked = false;
                춇.Checked = false;
                췠.Checked = false;
            }

            if (checkBox == 췠) {
                츀.Checked = false;
                췁.Checked = false;
                춇.Checked = false;
                춨.Checked = false;
            }

            if (checkBox == 춇) {
                츀.Checked = false;
                췁.Checked = false;
                췠.Checked = false;
                춨.Checked = false;
            }

            if (!츀.Checked && !춨.Checked && !췁.Checked && !췠.Checked && !춇.Checked) {
                췁.Checked = true;
            }
        }

        private void SettingCheck1_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void SettingCheck2_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void SettingCheck3_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void IgnoredEvent1(object sender, EventArgs e) {
        }

        private void ShowRightsInfo(object sender, EventArgs e) {
            TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.prava, r100DokladLNG.OK, null);
        }

        /// <summary>
        /// Setting the other box fires its handler, which writes back a value this box already has.
        /// CheckedChanged is raised only on an actual change, so the pair settles after one round.
        /// </summary>
        private void KmListCheck_CheckedChanged(object sender, EventArgs e) {
            if (!췄.Checked) {
                춷.Checked = true;
            } else {
                춷.Checked = false;
            }
        }

        private void KmGraphCheck_CheckedChanged(object sender, EventArgs e) {
            if (!춷.Checked) {
                췄.Checked = true;
            } else {
                췄.Checked = false;
            }
        }

        /// <summary>
        /// This rebuilds the rate list only when mk is false. When mk was set by RevalidateSetting,
        /// the call falls through and clears mk.
        /// </summary>
        private void CurrencyCombo_SelectedIndexChanged(object sender, EventArgs e) {
            if (!mk) {
                List<bbDMComboValue> values = new List<bbDMComboValue>();
                new bbDM_MENA_COMBO().GetComboValues(values);
                this.mj = pe.SelectedItem.ToString();
                foreach (bbDMComboValue value in values) {
                    if (value.Key.ToString() == mj) {
                        this.ml = value;
                    }
                }

                using (bbDBCommander commander = mh.Database.CreateCommander()) {
                    pf.BeginUpdate();
                    try {
                        pf.Items.Clear();
                        foreach (bbDMComboValue value in values) {
                            if ((object)value != (object)this.ml) {
                                ListViewItem item = new ListViewItem(value.Key.ToString() + "," + value.Value.ToString() + " " + bbKURZY.GET_KURZ(commander, ml.Key.ToString(), value.Key.ToString()).ToString("F4") + ml.Value.ToString());
                                pf.Items.Add(item);
                            }
                        }

                        // Returning inside try still runs EndUpdate in finally. It also skips the
                        // mk reset below, which is only needed on the suppressed path.
                        return;
                    } finally {
                        pf.EndUpdate();
                    }
                }
            }

            this.mk = false;
        }

        private void SettingCheck4_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void SettingCheck5_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void SettingCheck6_CheckedChanged(object sender, EventArgs e) {
            this.SettingChecking();
        }

        private void MarkChanged(object sender, EventArgs e) {
            this.mm = true;
        }

        private void BrowseEtrPath_Click(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            // DefaultExt is appended only when the user types a name without an extension. With no
            // Filter set, all files are listed.
            dialog.DefaultExt = aAIPCa.EXTN_EXE;
            if (dialog.ShowDialog() == DialogResult.OK) {
                ((Control)si).Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Choosing the default path only disables sg. The text in si stays as entered.
        /// </summary>
        private void DefaultEtrPath_CheckedChanged(object sender, EventArgs e) {
            if (췚.Checked) {
                ((Control)sg).Enabled = false;
            } else {
                ((Control)sg).Enabled = true;
            }
        }

        private void IgnoredEvent2(object sender, EventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            // mn is released only on an explicit Dispose, not when called from a finalizer.
            if (disposing && mn != null) {
                mn.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
