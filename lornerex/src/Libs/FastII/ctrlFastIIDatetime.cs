/*
 * Wraps a TextBox as a date-time field of the FastII control set, with a date-picker action
 * button, range checking and optional local/universal time conversion. SetControlValue writes
 * formatted text into the box, and GetControlValue and ValidateValue read it back through
 * ParseValue, so the text is the only store of the value. Both sides compare against
 * ControlNullValue, and any date at or before it is shown or read as null. The text box handlers
 * validate on each edit, on Enter and on leaving the field, and report a change through
 * CheckValueChanged only when the text is valid. Range and Localize stay null until
 * InitializeDMProperties has run.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using lornerex.Libs.DataModel;

namespace lornerex.Libs.FastII
{
    using Graphics = System.Drawing.Graphics;
    [ToolboxBitmap("lornerex.Libs.FastII.ctrlFastIIDatetime.bmp")]
    public class ctrlFastIIDatetime : ctrlFastIIControl
    {
        /// <summary>
        /// Min/max dates and the switch that turns range checking on; ValidateValue applies them
        /// only to dates after the null date.
        /// </summary>
        private DMDateTimeRangeProperty _Range = null;

        /// <summary>
        /// When its LocalizeVALUE flag is on, SetControlValue shows values in local time, while
        /// GetControlValue and the date picker hand back universal time.
        /// </summary>
        private DMLocalizeDateTimeProperty _Localize = null;

        protected override void InitializeDMProperties()
        {
            base.InitializeDMProperties();

            // Both properties are wired to the base's DMPropertyGetDataPropertyInfo lookup and
            // DMPropertyValueChanged callback.
            _Range = new DMDateTimeRangeProperty(new DMGetPropertyInfo(base.DMPropertyGetDataPropertyInfo), new DMValueChanged(base.DMPropertyValueChanged));
            _Localize = new DMLocalizeDateTimeProperty(new DMGetPropertyInfo(base.DMPropertyGetDataPropertyInfo), new DMValueChanged(base.DMPropertyValueChanged));
        }

        [DefaultValue('\0')]
        [Category("Behavior")]
        public char PasswordChar
        {
            get
            {
                // Before the TextBox exists, the getter reports no mask character and the setter
                // returns without storing the value.
                if (Ctrl == null) return '\0';
                return ((TextBox)Ctrl).PasswordChar;
            }
            set
            {
                if (Ctrl == null) return;
                ((TextBox)Ctrl).PasswordChar = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMDateTimeRangeProperty Range
        {
            get { return _Range; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("DataModel")]
        public DMLocalizeDateTimeProperty Localize
        {
            get { return _Localize; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DateTime Value
        {
            get
            {
                object o = null;
                // Reads back through GetControlValue, which catches parse failures, so text that
                // does not parse yields the null date rather than an exception.
                return (DateTime)GetControlValue(null, out o);
            }
            set
            {
                // Passing false for checkValueChanged means setting through this property does not
                // ask for a change notification.
                SetControlValue(value, null, null, false);
            }
        }

        /// <summary>
        /// Besides building the TextBox, registers one default action for the date picker, whose ID
        /// is the upper-cased form of d.dp.Strings(63).
        /// </summary>
        public override Control CreateAndInitializeControl(Control parent)
        {
            TextBox c = new TextBox();
            c.TextChanged += new EventHandler(tb_TextChanged);
            c.KeyPress += new KeyPressEventHandler(tb_KeyPress);
            c.Leave += new EventHandler(tb_Leave);

            ctrlFastActionItem item = new ctrlFastActionItem();
            item.ID = d.dp.Strings(63).ToUpper();
            item.Caption = global::LocalizeModule.UIString("ctrlFastIIDatetime", "Action");
            item.Image = global::LocalizeModule.UIImage("date");
            this.DefaultActions.Add(item);

            return c;
        }

        /// <summary>
        /// Leaving the field commits the edit, but the value is reported only if the text passes
        /// deep validation.
        /// </summary>
        private void tb_Leave(object sender, EventArgs e)
        {
            if (ValidateValue(true))
            {
                CheckValueChanged(Value);
            }
        }

        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the same way as leaving the field and is marked handled, so the key is
            // not processed further by the TextBox.
            if (e.KeyChar == '\r')
            {
                if (ValidateValue(true))
                {
                    CheckValueChanged(Value);
                }
                e.Handled = true;
            }
        }

        private void tb_TextChanged(object sender, EventArgs e)
        {
            // Every text change re-validates, which also recolours the box; a change is reported
            // mid-edit only when ValueTextChangeEvent is set.
            if (ValidateValue(true) && ValueTextChangeEvent)
            {
                CheckValueChanged(Value);
            }
        }

        public override void UpdateStyle()
        {
            ((TextBox)Ctrl).ReadOnly = ReadOnly;

            // Only the action button whose Tag equals d.dp.Strings(63) follows ReadOnly; other
            // action buttons keep their state.
            foreach (Button button in ActionButtons)
            {
                if ((string)button.Tag == d.dp.Strings(63))
                {
                    button.Enabled = this.ReadOnly ? false : true;
                }
            }
        }

        public override System.Drawing.Size GetControlDefaultSize(Control ctrl)
        {
            TextBox TextBox = (TextBox)ctrl;

            // Width stays 100 unless MeasureValueVALUE is set to something other than the
            // d.dp.Strings(65) text; in that case it is the measured width of the sample plus one
            // extra "0" for slack. Height always follows the TextBox.
            int Width = 100;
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

        public override void SetControlValue(object value, object refCaptionValue, object TargetObject, bool checkValueChanged = false)
        {
            // Anything Convert.ToDateTime cannot turn into a date keeps vNull, so it is shown as
            // null.
            DateTime vNull = ControlNullValue();
            DateTime vTime = vNull;

            try
            {
                vTime = Convert.ToDateTime(value);
            }
            catch { }

            // Dates at or before the null date (for example 1900-01-01 when EnableNull gives no
            // other date) display as the d.dp.Strings(65) text instead of being formatted.
            if (vTime <= vNull)
            {
                (Ctrl as TextBox).Text = d.dp.Strings(65);
                // UpdateLastValue receives Value re-read from the new text, so it sees the value
                // as it round-trips through the display, not the argument as passed.
                UpdateLastValue(true, Value, checkValueChanged);
                return;
            }

            if (Localize.LocalizeVALUE)
            {
                // With Localize on, incoming values are treated as universal time and shown in
                // local time; GetControlValue converts them back.
                vTime = vTime.ToLocalTime();
            }

            (Ctrl as TextBox).Text = vTime.ToString(Format.FormatVALUE);
            UpdateLastValue(true, Value, checkValueChanged);
        }

        /// <summary>
        /// Null sentinel: 1900-01-01, or the EnableNull null value when that converts to a date. A
        /// null value that does not convert leaves 1900-01-01.
        /// </summary>
        private DateTime ControlNullValue()
        {
            DateTime Value = new DateTime(1900, 01, 01);

            if (EnableNull.NullValueVALUE != null)
            {
                try
                {
                    Value = Convert.ToDateTime(EnableNull.NullValueVALUE);
                }
                catch { }
            }

            return Value;
        }

        /// <summary>
        /// Trimmed text equal to d.dp.Strings(65) gives the null date. With a usable Format, the
        /// exact format is tried first and general parsing is the fallback; otherwise only general
        /// parsing is used. Text that fails every attempt throws, and the callers here catch it.
        /// </summary>
        public DateTime ParseValue(string value)
        {
            DateTime vReturn;

            if (value.Trim() == d.dp.Strings(65)) return ControlNullValue();

            if (Format.FormatVALUE != null && Format.FormatVALUE != d.dp.Strings(65))
            {
                try
                {
                    vReturn = DateTime.ParseExact(value, Format.FormatVALUE, null);
                }
                catch
                {
                    vReturn = Convert.ToDateTime(value);
                }
            }
            else
            {
                return Convert.ToDateTime(value);
            }

            return vReturn;
        }

        /// <summary>
        /// Text that does not parse gives the null date. Only dates after the null date are
        /// converted to universal time.
        /// </summary>
        public override object GetControlValue(object TargetObject, out object refCaptionValue)
        {
            refCaptionValue = null;
            DateTime vNull = ControlNullValue();

            DateTime vTime = vNull;

            try
            {
                vTime = ParseValue((Ctrl as TextBox).Text);
            }
            catch { }

            // Requiring vTime > vNull leaves the null date itself unconverted, so on the next read
            // it still compares equal to ControlNullValue.
            if (Localize.LocalizeVALUE && vTime > vNull)
            {
                return vTime.ToUniversalTime();
            }

            return vTime;
        }

        public override bool ValidateValue(bool DeepValidation)
        {
            // A shallow check returns the state saved by the last deep check without reparsing the
            // text.
            if (!DeepValidation) return ValidationState;

            bool vReturn = true;

            try
            {
                DateTime Value = ParseValue((Ctrl as TextBox).Text);

                // A date at or before the null date fails only when nulls are disallowed. Range
                // limits apply only to real dates, so an allowed null passes even though it lies
                // below MinValue.
                if (!EnableNull.EnabledVALUE && Value <= ControlNullValue()) vReturn = false;

                if (Value > ControlNullValue() && _Range.ValidateRangeVALUE)
                {
                    if (Value < Range.MinValueVALUE) vReturn = false;
                    if (Value > Range.MaxValueVALUE) vReturn = false;
                }
            }
            catch
            {
                vReturn = false;
            }

            // A yellow background marks invalid text; the result is also stored in ValidationState
            // for later shallow checks.
            if (vReturn)
            {
                Ctrl.BackColor = SystemColors.Window;
            }
            else
            {
                Ctrl.BackColor = Color.Yellow;
            }

            ValidationState = vReturn;

            return vReturn;
        }

        /// <summary>
        /// The picked SelectionStart goes to sender, which need not be this control, with
        /// checkValueChanged true. With Localize on it is converted to universal time first,
        /// because SetControlValue converts it back to local time for display. The base handler
        /// runs afterwards for every action ID, including this one.
        /// </summary>
        public override void ActionClick(string ID_ACTION, ctrlFastIIControl sender, object Params)
        {
            if (ID_ACTION == d.dp.Strings(63))
            {
                using (frmGetDate g = new frmGetDate())
                {
                    if (g.ShowDialog() == DialogResult.OK)
                    {
                        if (Localize.LocalizeVALUE)
                        {
                            sender.SetControlValue(g.Value.SelectionStart.ToUniversalTime(), null, null, true);
                        }
                        else
                        {
                            sender.SetControlValue(g.Value.SelectionStart, null, null, true);
                        }
                    }
                }
            }

            base.ActionClick(ID_ACTION, sender, Params);
        }
    }
}
