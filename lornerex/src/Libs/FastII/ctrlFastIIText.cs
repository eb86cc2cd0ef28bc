/*
 * A single-line text editor whose value is simply the text box's text, with no separate key or
 * caption. Every edit is deep-validated, which turns the box yellow when the text is empty while
 * null is disallowed, or when it is too long, and caches the result in ValidationState. Changes
 * are reported through CheckValueChanged on Enter or on leaving the field, and on every edit when
 * ValueTextChangeEvent is set; in each case only when validation passes.
 */
using d;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace lornerex.Libs.FastII
{
    using Graphics = System.Drawing.Graphics;
    [ToolboxBitmap("lornerex.Libs.FastII.ctrlFastIIText.bmp")]
    public class ctrlFastIIText : ctrlFastIIControl
    {
        /// <summary>
        /// Read and written through GetControlValue and SetControlValue, so the property and the
        /// text box never hold different values.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String Value
        {
            get
            {
                object refCaptionValue;
                return (String)this.GetControlValue(null, out refCaptionValue);
            }
            set
            {
                // Setting Text raises TextChanged when the text differs, so a change can still be
                // reported here if ValueTextChangeEvent is set, despite the false flag.
                this.SetControlValue(value, null, null, false);
            }
        }


        [DefaultValue(default(char))]
        [Category("Behavior")]
        public char PasswordChar
        {
            get
            {
                // Before the control exists this reads as the default char, and a value set then
                // is discarded.
                if (Ctrl == null) return default(char);
                return (Ctrl as TextBox).PasswordChar;
            }
            set
            {
                if (Ctrl == null) return;
                (Ctrl as TextBox).PasswordChar = value;
            }
        }
        public override Control CreateAndInitializeControl(Control parent)
        {
            Control c;


            c = new TextBox();
            // Validates on every edit; the value change is raised here only when
            // ValueTextChangeEvent is set, otherwise on Enter or on leaving the field.
            c.TextChanged += Control_TextChanged;

            c.KeyPress += Control_KeyPress;
            c.Leave += Control_Leave;
            return c;


        }

        /// <summary>
        /// MaxLength stops typing at the same limit that ValidateValue enforces, so only values set
        /// in code can exceed it.
        /// </summary>
        public override void UpdateStyle()
        {
            (Ctrl as TextBox).ReadOnly = this.ReadOnly;
            (Ctrl as TextBox).MaxLength = ValueSize.LengthVALUE;


        }
        /// <summary>
        /// Invalid text is left in place and stays yellow, and no change is reported for it.
        /// </summary>
        private void Control_Leave(object sender, EventArgs e)
        {
            if (this.ValidateValue(true))
            {
                this.CheckValueChanged(this.Value);
            }
        }
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Carriage return, so Enter commits the value; marking it handled keeps the text box
            // from processing the key further.
            if (e.KeyChar == 13)
            {
                if (this.ValidateValue(true))
                {
                    this.CheckValueChanged(this.Value);
                }
                e.Handled = true;
            }
        }

        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (this.ValidateValue(true))
            {
                if (this.ValueTextChangeEvent)
                    this.CheckValueChanged(this.Value);
            }
        }


        /// <summary>
        /// Width is 100 unless a measure value other than dp.퀣() is set; then it is the measured
        /// width of that value plus dp.퀁(), truncated to int. The height is the box's own.
        /// </summary>
        public override Size GetControlDefaultSize(Control ctrl)
        {
            TextBox tb = (ctrl as TextBox);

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


        /// <summary>
        /// refCaptionValue, TargetObject and checkValueChanged are ignored; null shows dp.퀣() and
        /// any other value shows its ToString(). Deep validation runs on both paths, so the
        /// highlight matches the new text.
        /// </summary>
        public override void SetControlValue(object value, object refCaptionValue, object TargetObject, bool checkValueChanged)
        {
            if (value == null)
            {
                (Ctrl as TextBox).Text = dp.퀣();
                this.ValidateValue(true);
                return;
            }
            (Ctrl as TextBox).Text = value.ToString();
            this.ValidateValue(true);
        }
        public override object GetControlValue(object TargetObject, out object refCaptionValue)
        {
            // This control has no caption, so callers always receive null here.
            refCaptionValue = null;
            return (Ctrl as TextBox).Text;
        }



        /// <summary>
        /// Shallow calls return the cached ValidationState without rechecking or recoloring.
        /// </summary>
        public override bool ValidateValue(bool DeepValidation)
        {
            if (!DeepValidation) return this.ValidationState;

            bool result = true;

            try
            {
                object refCaptionValue;
                string value = System.Convert.ToString(this.GetControlValue(null, out refCaptionValue));
                if (!EnableNull.EnabledVALUE)
                {
                    // Trimmed first, so whitespace-only input counts the same as dp.퀣().
                    if (value.Trim() == dp.퀣())
                    {
                        result = false;
                    }
                }
                // A length of zero or less means no limit; with 10, an 11-character value fails.
                // Untrimmed length is used.
                if (ValueSize.LengthVALUE > 0)
                {
                    if (value.Length > (ValueSize.LengthVALUE))
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                // Any failure reading the value counts as invalid and turns the box yellow.
                result = false;
            }


            if (result)
            {
                this.Ctrl.BackColor = SystemColors.Window;
            }
            else
            {
                this.Ctrl.BackColor = Color.Yellow;
            }
            // Cached so that later shallow validation returns this result.
            ValidationState = result;

            return result;
        }
    }
}
