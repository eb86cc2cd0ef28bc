/*
 * Wraps a drop-down-list ComboBox as a FastII field whose choices come from
 * bbDMComboValuesAttribute attributes on the bound property, found through
 * DataConnection.GetPropertyInfo. Items are bbDMComboValue objects, and the control's value is the
 * Key of the selected item, or null when nothing is selected. A selection change runs deep
 * validation and then CheckValueChanged. Typed characters are swallowed, and an empty selection is
 * painted yellow unless EnableNull allows it. The list is rebuilt when the control is created and
 * whenever the data connection changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using lornerex.Libs.DataModel;

namespace lornerex.Libs.FastII
{
    //*************************************************************************
    [ToolboxBitmap("lornerex.Libs.FastII.ctrlFastIICombo.bmp")]
    public class ctrlFastIICombo : ctrlFastIIControl
        //*************************************************************************
    {
        //============================================================
        public object Value
            //============================================================
        {
            get
            {
                // Index -1 means no selection. Otherwise every item is a bbDMComboValue, because
                // UpdateComboValues is the only place in this class that fills the list.
                if (((ComboBox)Ctrl).SelectedIndex == -1)
                {
                    return null;
                }
                return (((ComboBox)Ctrl).SelectedItem as bbDMComboValue).Key;
            }
        }
        //****************************************************
        public override Control CreateAndInitializeControl(Control parent)
            //****************************************************
        {
            ComboBox cb = new ComboBox();
            // DropDownList allows no free text entry, so the value can only be one of the listed
            // items.
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.KeyPress += new KeyPressEventHandler(cb_KeyPress);
            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
            cb.Leave += new EventHandler(cb_Leave);
            UpdateComboValues();
            return cb;
        }
        //****************************************************
        protected override void DataConnectionChanged()
            //****************************************************
        {
            UpdateComboValues();
        }

        //****************************************************
        public void UpdateComboValues()
            //****************************************************
        {
            // With no property info, the current items are left as they are.
            PropertyInfo pinfo = DataConnection.GetPropertyInfo();
            if (pinfo != null)
            {
                List<bbDMComboValue> liscomb = new List<bbDMComboValue>();
                // Inherited attributes are included. Each attribute appends its entries to the
                // same list, so several attributes give one combined list in the order reflection
                // returns them.
                object[] objarr = pinfo.GetCustomAttributes(typeof(bbDMComboValuesAttribute), true);
                if (objarr != null)
                {
                    foreach (object objitem in objarr)
                    {
                        ((bbDMComboValuesAttribute)objitem).GetComboValues(liscomb);
                    }
                }

                ((ComboBox)Ctrl).Items.Clear();
                ((ComboBox)Ctrl).Items.AddRange(liscomb.ToArray());
            }
        }


        //*************************************************************************
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
            //*************************************************************************
        {
            // Validation runs first, so ValidationState and the background colour are already
            // updated when CheckValueChanged is called.
            ValidateValue(true);
            CheckValueChanged(Value);
        }
        //*************************************************************************
        private void cb_KeyPress(object sender, KeyPressEventArgs e)
            //*************************************************************************
        {
            // Every character key is cancelled, so typing letters cannot jump to an item.
            e.KeyChar = '\0';
            e.Handled = true;
        }
        //****************************************************
        public override void UpdateStyle()
            //****************************************************
        {
            ((ComboBox)Ctrl).Enabled = !ReadOnly;
        }
        //****************************************************
        private void cb_Leave(object sender, EventArgs e)
            //****************************************************
        {
            // Leaving the control re-validates, refreshing the yellow marker even when the
            // selection did not change.
            ValidateValue(true);
        }
        //****************************************************		
        public override Size GetControlDefaultSize(Control ctrl)
            //****************************************************
        {
            ComboBox rcb = ctrl as ComboBox;

            int l = 100;

            string t = this.MeasureValue.MeasureValueVALUE;

            if ((t != null) && (t != ""))
            {
                using (System.Drawing.Graphics g = rcb.CreateGraphics())
                {
                    SizeF sz = g.MeasureString(t + " ", rcb.Font);
                    // Width is the measured text plus a trailing space, plus the control height;
                    // for example, text measuring 80.4 px in a 21 px high combo gives 80 + 21 =
                    // 101 px.
                    l = (int)sz.Width + rcb.Height;
                }
            }
            return new Size(l, rcb.Height);
        }
        //*************************************************************************
        public override void ActionClick(string ID_ACTION, ctrlFastIIControl sender, object Params)
            //*************************************************************************
        {
            // Any action ID starting with ACTREMOVE first clears the selection, and the action is
            // then still passed on to the base class.
            if (ID_ACTION.StartsWith("ACTREMOVE"))
            {
                SetControlValue(null, "", null, true);
            }
            base.ActionClick(ID_ACTION, sender, Params);
        }
        //*************************************************************************
        public override void SetControlPosition(int x, int y, int width, int height)
            //*************************************************************************
        {
            Ctrl.SetBounds(x, y, width, height);
        }
        //*************************************************************************
        public override void SetControlValue(object value,
                                             object refCaptionValue,
                                             object TargetObject,
                                             bool checkValueChanged = false)
        {
            // Null clears text and selection; ValidateValue then marks the field invalid unless
            // EnableNull allows an empty selection.
            if (value == null)
            {
                ((ComboBox)Ctrl).Text = "";
                ((ComboBox)Ctrl).SelectedIndex = -1;
                ValidateValue(true);
                return;
            }
            // Picks the first item whose Key matches according to the inherited SameValue. When
            // the index changes, SelectedIndexChanged fires, so the change is reported through
            // cb_SelectedIndexChanged.
            foreach (bbDMComboValue item in ((ComboBox)Ctrl).Items)
            {
                if (SameValue(item.Key, value))
                {
                    ((ComboBox)Ctrl).SelectedIndex = ((ComboBox)Ctrl).Items.IndexOf(item);
                    ValidateValue(true);
                    return;
                }
            }
            ((ComboBox)Ctrl).Text = "";
            ((ComboBox)Ctrl).SelectedIndex = -1;
            // A value matching no item is treated like null, and the selection is cleared.
            ValidateValue(true);
        }
        //****************************************************
        public override object GetControlValue(object TargetObject, out object refCaptionValue)
            //****************************************************
        {
            refCaptionValue = null;
            return Value;
        }

        //****************************************************
        public override bool ValidateValue(bool DeepValidation)
            //****************************************************
        {
            // Shallow validation returns the cached state without touching the control.
            if (!DeepValidation)
            {
                return ValidationState;
            }
            bool vst = true;

            try
            {
                // Only an empty selection is invalid, and only when EnableNull.EnabledVALUE is
                // false; any exception while checking also counts as invalid.
                if ((((ComboBox)Ctrl).SelectedItem == null) && (!EnableNull.EnabledVALUE))
                {
                    vst = false;
                }
            }
            catch
            {
                vst = false;
            }

            // Invalid fields get a yellow background; valid ones go back to the system window
            // colour.
            Ctrl.BackColor = vst ? SystemColors.Window : Color.Yellow;

            ValidationState = vst;
            return vst;
        }
    }
}
