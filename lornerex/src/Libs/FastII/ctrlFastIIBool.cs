/*
 * Wraps a WinForms CheckBox as a FastII field control. It maps values of any type to the checked
 * state and reports user changes through the inherited CheckValueChanged, unless the inherited
 * Updating flag is set. Reading back always yields a bool, and validation always succeeds, so a
 * check box is never shown as invalid.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
    //*************************************************************************
    [ToolboxBitmap("lornerex.Libs.FastII.ctrlFastIIBool.bmp")]
    public class ctrlFastIIBool : ctrlFastIIControl
        //*************************************************************************
    {
        //============================================================
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Value
            //============================================================
        {
            get
            {
                // Reads straight from the inner CheckBox, so the control must already exist; this
                // cast and the ones below assume Ctrl is the CheckBox built by
                // CreateAndInitializeControl.
                return ((CheckBox)Ctrl).Checked;
            }
            // Setting Checked raises CheckedChanged when the state actually flips, so this setter
            // can end in rcb_CheckedChanged just like a user click.
            set { ((CheckBox)Ctrl).Checked = value; }
        }
        //****************************************************
        public override Control CreateAndInitializeControl(Control parent)
            //****************************************************
        {
            CheckBox rcb = new CheckBox();
            // The handler reads the state through Ctrl rather than through the sender.
            rcb.CheckedChanged += new EventHandler(rcb_CheckedChanged);
            return rcb;
        }
        //****************************************************
        private void rcb_CheckedChanged(object sender, EventArgs e)
            //****************************************************
        {
            // While the inherited Updating flag is set, state changes are not passed on to
            // CheckValueChanged.
            if (Updating)
            {
                return;
            }
            CheckValueChanged(((CheckBox)Ctrl).Checked);
        }
        //****************************************************
        public override void UpdateStyle()
            //****************************************************
        {
            ((CheckBox)Ctrl).Enabled = !ReadOnly;
        }
        //****************************************************		
        public override Size GetControlDefaultSize(Control ctrl)
            //****************************************************
        {
            CheckBox rcb = ctrl as CheckBox;
            // Width is fixed at 16 pixels whatever the text; height is taken from the CheckBox
            // itself.
            return new Size(16, rcb.Height);
        }
        //*************************************************************************
        public override void SetControlPosition(int x, int y, int width, int height)
            //*************************************************************************
        {
            Ctrl.SetBounds(x, y, width, height);
        }
        //****************************************************
        public static bool ValueToBool(object value)
            //****************************************************
        {
            // Null is false and a boxed bool is returned as it is. Anything else goes through
            // ToString and lower-casing, and only the exact strings listed below count as true.
            if (value == null) { return false; }
            if (value.GetType() == typeof(bool)) { return Convert.ToBoolean(value); }
            // Example: the string "YES" becomes "yes" and is true; the integer 1 becomes "1" and
            // is true; 0, 2 or "no" fall through to false.
            string v = value.ToString().ToLower();
            if (v == "1") { return true; }
            if (v == "ano") { return true; }
            if (v == "yes") { return true; }
            if (v == "true") { return true; }
            if (v == "t") { return true; }
            if (v == "y") { return true; }
            if (v == "a") { return true; }

            return false;
        }
        //*************************************************************************
        public override void SetControlValue(object value,
                                             object refCaptionValue,
                                             object TargetObject,
                                             bool checkValueChanged)
                                             //*************************************************************************
        {
            // A null value unticks the box; like the Value setter, this may raise CheckedChanged.
            if (value == null)
            {
                ((CheckBox)Ctrl).Checked = false;
                ValidateValue(true);
                return;
            }
            ((CheckBox)Ctrl).Checked = ValueToBool(value);
            // Validation is re-run after every assignment, which for this control only sets
            // ValidationState to true.
            ValidateValue(true);
        }
        //****************************************************
        public override object GetControlValue(object TargetObject, out object refCaptionValue)
            //****************************************************
        {
            // A check box has no separate caption value, so refCaptionValue is always null.
            refCaptionValue = null;
            return ((CheckBox)Ctrl).Checked;
        }
        //****************************************************
        public override bool ValidateValue(bool DeepValidation)
            //****************************************************
        {
            ValidationState = true;
            return true;
        }
    }
}
