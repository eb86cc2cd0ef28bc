/*
 * Edits a number in a right-aligned TextBox and keeps the numeric type of the value it was last
 * given, so a stored int comes back as an int. SetControlValue records the incoming type in
 * LastType and formats the number with Format; it writes the d.dp.Strings(65) text for null and
 * for the EnableNull null value. GetControlValue converts the trimmed text back to that recorded
 * type. ValidateValue parses through GetControlValue, applies the null rules and Range, and
 * colours the box. The text-box handlers validate on each edit, on Enter and on leaving the field,
 * and report a change only for valid text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using lornerex.Libs.DataModel;

namespace lornerex.Libs.FastII
{
    using Graphics = System.Drawing.Graphics;
    [ToolboxBitmap("lornerex.Libs.FastII.ctrlFastIINum.bmp")]
    public class ctrlFastIINum : ctrlFastIIControl
    {
        /// <summary>
        /// Created in InitializeDMProperties; holds the min/max and the range-check switch that
        /// ValidateValue uses.
        /// </summary>
        private DMNumberRangeProperty _Range = null;

        [DefaultValue('\0')]
        [Category("Behavior")]
        public char PasswordChar
        {
            get
            {
                if (Ctrl == null) return '\0';
                return ((TextBox)Ctrl).PasswordChar;
            }
            set
            {
                if (Ctrl == null) return;
                ((TextBox)Ctrl).PasswordChar = value;
            }
        }

        protected override void InitializeDMProperties()
        {
            base.InitializeDMProperties();

            _Range = new DMNumberRangeProperty(new DMGetPropertyInfo(base.DMPropertyGetDataPropertyInfo), new DMValueChanged(base.DMPropertyValueChanged));
        }

        /// <summary>
        /// Numeric type of the last non-null value passed to SetControlValue, which GetControlValue
        /// converts text back to. It starts as double, so a control never given a value reads as a
        /// double.
        /// </summary>
        private Type LastType = typeof(double);

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMNumberRangeProperty Range
        {
            get { return _Range; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public double Value
        {
            get
            {
                object o = null;
                return Convert.ToDouble(GetControlValue(null, out o));
            }
            set
            {
                SetControlValue(value, null, null, false);
            }
        }

        public override Control CreateAndInitializeControl(Control parent)
        {
            TextBox c = new TextBox();
            c.TextAlign = HorizontalAlignment.Right;

            // Each handler validates before reporting, so CheckValueChanged only sees text that
            // parsed.
            c.TextChanged += new EventHandler(tb_TextChanged);
            c.Leave += new EventHandler(tb_Leave);
            c.KeyPress += new KeyPressEventHandler(tb_KeyPress);

            return c;
        }

        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits like leaving the field and is marked handled, so the TextBox does not
            // process the key further.
            if (e.KeyChar == '\r')
            {
                if (ValidateValue(true))
                {
                    CheckValueChanged(Value);
                }
                e.Handled = true;
            }
        }

        private void tb_Leave(object sender, EventArgs e)
        {
            if (ValidateValue(true))
            {
                CheckValueChanged(Value);
            }
        }

        public override void UpdateStyle()
        {
            (Ctrl as TextBox).ReadOnly = ReadOnly;
        }

        private void tb_TextChanged(object sender, EventArgs e)
        {
            // Validation runs on every keystroke to keep the colour current; a change is reported
            // mid-edit only when ValueTextChangeEvent is set.
            if (ValidateValue(true) && ValueTextChangeEvent)
            {
                CheckValueChanged(Value);
            }
        }

        public override System.Drawing.Size GetControlDefaultSize(Control ctrl)
        {
            TextBox TextBox = (TextBox)ctrl;

            int Width = 100;
            // The width is 100 unless a MeasureValue sample other than the d.dp.Strings(65) text
            // is set; then it is the sample's measured width plus one "0". Height follows the
            // TextBox.
            if (MeasureValue.MeasureValueVALUE != null && MeasureValue.MeasureValueVALUE != d.dp.Strings(65))
            {
                using (Graphics gr = TextBox.CreateGraphics())
                {
                    Width = (int)gr.MeasureString(MeasureValue.MeasureValueVALUE + "0", TextBox.Font).Width;
                }
            }

            return new Size(Width, TextBox.Height);
        }

        public override void SetControlPosition(int x, int y, int width, int height)
        {
            this.Ctrl.SetBounds(x, y, width, height);
        }

        public override void SetControlValue(object value, object refCaptionValue, object TargetObject, bool checkValueChanged)
        {
            // A null value shows the null text and re-validates but leaves LastType unchanged, so
            // the next read still uses the previous type.
            if (value == null)
            {
                (Ctrl as TextBox).Text = d.dp.Strings(65);
                ValidateValue(true);
                return;
            }

            // The type is recorded before formatting so later reads parse back to it. For example,
            // a short 5 makes GetControlValue return Convert.ToInt16 of the text.
            LastType = value.GetType();

            try
            {
                // With nulls enabled, a value numerically equal to the null value, compared as
                // doubles, shows as the null text. If either side cannot become a double, the
                // exception is swallowed and formatting proceeds.
                if (EnableNull.EnabledVALUE && Convert.ToDouble(value) == Convert.ToDouble(EnableNull.NullValueVALUE))
                {
                    (Ctrl as TextBox).Text = d.dp.Strings(65);
                    ValidateValue(true);
                    return;
                }
            }
            catch { }
            
            // Each numeric type is formatted with its own ToString, so Format codes apply to that
            // type. Every branch re-validates to refresh the colour and ValidationState.
            if (value is byte)
            {
                (Ctrl as TextBox).Text = ((byte)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }
            
            if (value is short)
            {
                (Ctrl as TextBox).Text = ((short)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }
            
            if (value is int)
            {
                (Ctrl as TextBox).Text = ((int)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }
            
            if (value is long)
            {
                (Ctrl as TextBox).Text = ((long)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }
            
            if (value is ushort)
            {
                (Ctrl as TextBox).Text = ((ushort)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }
            
            if (value is uint)
            {
                (Ctrl as TextBox).Text = ((uint)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }

            if (value is ulong)
            {
                (Ctrl as TextBox).Text = ((ulong)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }

            if (value is float)
            {
                (Ctrl as TextBox).Text = ((float)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }

            if (value is double)
            {
                (Ctrl as TextBox).Text = ((double)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }

            if (value is decimal)
            {
                (Ctrl as TextBox).Text = ((decimal)value).ToString(Format.FormatVALUE);
                ValidateValue(true);
                return;
            }
            
            // Any type outside the ten numeric types listed above reaches this throw, with the
            // type's name in the message.
            throw new Exception(d.dp.Strings(66) + value.GetType().ToString() + d.dp.Strings(67));
        }

        public override object GetControlValue(object TargetObject, out object refCaptionValue)
        {
            refCaptionValue = null;

            string Value = (Ctrl as TextBox).Text.Trim();

            // The null text is replaced by the EnableNull null value as text, or by
            // d.dp.Strings(68) when there is none or reading it fails. The result is then
            // converted like typed input.
            if (Value == d.dp.Strings(65))
            {
                try
                {
                    if (EnableNull == null || EnableNull.NullValueVALUE == null)
                    {
                        Value = d.dp.Strings(68);
                    }
                    else
                    {
                        Value = EnableNull.NullValueVALUE.ToString();
                    }
                }
                catch
                {
                    Value = d.dp.Strings(68);
                }
            }

            // Falls back to double when no type is recorded.
            if (LastType == null)
            {
                LastType = typeof(System.Double);
            }

            // This chain mirrors SetControlValue's type list. Convert throws on text that does not
            // fit the type; for example, "300" overflows a byte. ValidateValue turns such throws
            // into a failed check.
            if (LastType == typeof(byte))
            {
                return Convert.ToByte(Value);
            }

            if (LastType == typeof(short))
            {
                return Convert.ToInt16(Value);
            }

            if (LastType == typeof(int))
            {
                return Convert.ToInt32(Value);
            }

            if (LastType == typeof(long))
            {
                return Convert.ToInt64(Value);
            }

            if (LastType == typeof(ushort))
            {
                return Convert.ToUInt16(Value);
            }

            if (LastType == typeof(uint))
            {
                return Convert.ToUInt32(Value);
            }

            if (LastType == typeof(ulong))
            {
                return Convert.ToUInt64(Value);
            }

            if (LastType == typeof(float))
            {
                return Convert.ToSingle(Value);
            }

            if (LastType == typeof(double))
            {
                return Convert.ToDouble(Value);
            }

            if (LastType == typeof(decimal))
            {
                return Convert.ToDecimal(Value);
            }

            throw new Exception(d.dp.Strings(69) + LastType.ToString() + d.dp.Strings(67));
        }

        public override bool ValidateValue(bool DeepValidation)
        {
            // A shallow check returns the saved state from the last deep check without reparsing.
            if (!DeepValidation) return base.ValidationState;

            bool vValidate = true;

            try
            {
                object DummyObj = null;
                double Value = Convert.ToDouble(GetControlValue(null, out DummyObj));
                double NullValue = 0;

                try
                {
                    NullValue = Convert.ToDouble(EnableNull.NullValueVALUE);
                }
                catch { }

                if (!EnableNull.EnabledVALUE && Value == NullValue) vValidate = false;

                // Range is checked for every value except the null value when nulls are allowed.
                // With nulls disallowed, the null value has already failed above and is
                // range-checked as well.
                if (!EnableNull.EnabledVALUE || Value != NullValue)
                {
                    if (_Range.ValidateRangeVALUE)
                    {
                        if (Value < Range.MinValueVALUE) vValidate = false;
                        if (Value > Range.MaxValueVALUE) vValidate = false;
                    }
                }

            }
            catch
            {
                // Any parse or conversion failure, including overflow for the recorded type,
                // counts as invalid.
                vValidate = false;
            }

            // A yellow background marks invalid input; ValidationState keeps the result for later
            // shallow checks.
            if (vValidate) Ctrl.BackColor = SystemColors.Window; else Ctrl.BackColor = Color.Yellow;

            base.ValidationState = vValidate;

            return vValidate;
        }
    }
}
