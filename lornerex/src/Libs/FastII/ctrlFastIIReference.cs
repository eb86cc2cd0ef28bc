/*
 * A read-only text box that holds a key object separately from the caption it displays.
 * CreateAndInitializeControl builds the box and registers two default actions, and UpdateStyle
 * enables their buttons only while the control is not ReadOnly. ActionClick clears key and caption
 * for one action and adds the reference's type and property name to the other's ID before passing
 * it to the base class, then raises a value-changed notification carrying the key. SetControlValue
 * and GetControlValue pass key and caption together, and deep validation turns the box yellow when
 * null keys are not allowed and the key counts as null.
 */
using d;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;


namespace lornerex.Libs.FastII
{
    using Graphics = System.Drawing.Graphics;
    [ToolboxBitmap("lornerex.Libs.FastII.ctrlFastIIReference.bmp")]
    public class ctrlFastIIReference : ctrlFastIIControl
    {
        /// <summary>
        /// Written by both Key and ValueLong, and returned by GetControlValue; the text box only
        /// ever holds the caption.
        /// </summary>
        private object key;

        public override Control CreateAndInitializeControl(Control parent)
        {
            Control c;
            ctrlFastActionItem aTxt;

            // Read-only, so the caption changes only through the actions or SetControlValue, never
            // by typing.
            c = new TextBox();
            ((TextBox)c).ReadOnly = true;

            aTxt = new ctrlFastActionItem();
            aTxt.ID = dp.퀗큀();
            aTxt.Image = global::큃.퀑.큏();
            aTxt.Caption = global::큃.퀑.쿵();

            this.DefaultActions.Add(aTxt);

            aTxt = new ctrlFastActionItem();
            aTxt.ID = dp.퀗쿿();//DEL
            aTxt.Image = global::큃.퀑.퀄();
            aTxt.Caption = global::큃.퀑.퀾();
            this.DefaultActions.Add(aTxt);

            return c;
        }

        public override void UpdateStyle()
        {
            foreach (Button b in ActionButtons)
            {
                // The button's Tag holds its action ID; buttons with a null Tag are skipped.
                string id_action = (string)b.Tag;
                if (id_action != null)
                {
                    // StartsWith rather than equality, so IDs that carry an extra suffix still
                    // match their action.
                    if (id_action.StartsWith(dp.퀗큀()))
                    {//검색
                        b.Enabled = !this.ReadOnly;
                    }
                    if (id_action.StartsWith(dp.퀗쿿()))
                    {
                        b.Enabled = !this.ReadOnly;
                    }

                }
            }
        }

        public override Size GetControlDefaultSize(Control ctrl)
        {
            TextBox tb = (ctrl as TextBox);

            // Fallback width when there is no measure value or it equals dp.퀣(); the height always
            // follows the text box.
            int cx = 100;

            string measureValue = MeasureValue.MeasureValueVALUE;

            if ((measureValue != null) && (measureValue != dp.퀣()))
            {
                using (Graphics g = tb.CreateGraphics())
                {
                    cx = (int)g.MeasureString(measureValue + dp.퀁(), tb.Font).Width;
                }
            }

            return new System.Drawing.Size(cx, tb.Height);
        }

        public override void SetControlPosition(int x, int y, int width, int height)
        {
            this.Ctrl.SetBounds(x, y, width, height);
        }
        public override void ActionClick(string ID_ACTION, ctrlFastIIControl sender, object Params)
        {
            if (ID_ACTION.StartsWith(dp.퀗쿿()))
            {//del
                // Passes a null key with the caption dp.퀣(); execution then continues into the
                // base call and the change notification.
                SetControlValue(null, dp.퀣(), null, true);
            }

            // Exact match, so an ID that already carries the type and property suffix is not
            // extended twice; the result is dp.퀗큀() + FullTypeName + dp.퀪퀯() + PropertyName.
            if (ID_ACTION == dp.퀗큀())
            {//검색
                ID_ACTION = dp.퀗큀() + this.Reference.ReferenceVALUE.FullTypeName + dp.퀪퀯() + this.Reference.ReferenceVALUE.PropertyName;
            }

            base.ActionClick(ID_ACTION, sender, Params);

            FastII.InvokeValueChanged(this, this, this.Key);
        }



        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public object Key
        {
            get { return key; }
            set
            {
                this.key = value;
                // Shallow validation only returns the cached ValidationState, so setting the key
                // does not recolor the box until a deep validation runs.
                ValidateValue(false);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public long ValueLong
        {
            get
            {
                // A key that cannot be converted reads as 0 instead of throwing, so a non-numeric
                // key and a missing key look the same here.
                if (key == null) return 0;
                try
                {
                    return Convert.ToInt64(key);
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                this.key = value;
                ValidateValue(false);
            }
        }

        public override string Text
        {
            get { return (Ctrl as TextBox).Text; }
            set
            {
                (Ctrl as TextBox).Text = value;
            }
        }

        public bool IsNullKey()
        {
            try
            {
                // The key counts as null when it converts to numeric zero, for example "0" or 0L.
                // A key that fails conversion falls through to the string comparison.
                if (Convert.ToDouble(this.key) == 0)
                    return true;
            }
            catch { }
            try
            {
                if (Convert.ToString(this.key).Trim() == dp.퀣()) return true;
            }
            catch { }

            return false;
        }


        public override void SetControlValue(object value, object refCaptionValue, object TargetObject, bool checkValueChanged = false)
        {
            this.Key = value;
            // A null caption shows dp.퀣() in the box; both branches end with deep validation.
            if (refCaptionValue == null)
            {
                (Ctrl as TextBox).Text = dp.퀣();
                this.ValidateValue(true);
                return;
            }
            (Ctrl as TextBox).Text = refCaptionValue.ToString();
            this.ValidateValue(true);
        }
        public override object GetControlValue(object TargetObject, out object refCaptionValue)
        {
            // The caption returned is whatever the text box holds now, which may differ from the
            // value last passed in.
            refCaptionValue = (Ctrl as TextBox).Text;
            return this.key;
        }

        public override bool ValidateValue(bool DeepValidation)
        {
            if (!DeepValidation) return this.ValidationState;

            bool result = true;

            // Only when null keys are disabled can a key that counts as null fail validation;
            // otherwise the result stays true.
            if (!EnableNull.EnabledVALUE)
            {
                if (IsNullKey())
                {
                    result = false;
                }
            }
            if (result)
            {
                this.Ctrl.BackColor = SystemColors.Window;
            }
            else
            {
                this.Ctrl.BackColor = Color.Yellow;
            }
            ValidationState = result;
            return result;
        }
    }
}
