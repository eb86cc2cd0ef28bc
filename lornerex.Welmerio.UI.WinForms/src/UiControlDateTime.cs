using lornerex.Welmerio.UI.WinForms.Dialogs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms
{
    /// <summary>
    /// Date/time field whose value lives only in the text box. Value parses the text on every read
    /// and formats it on every write, so anything the display format drops is lost.
    /// </summary>
    public class UiControlDateTime : UiControlBase
    {
        private global::UiTextBox mDateTimeControl;
        private bool mIsUTCLocalize = false;
        private bool mShowTime = true;

        public UiControlDateTime() : base()
        {
            WithActionPrimary(null, Txt.UiControlDate.SelectDateAndTime, OnSelectDateClick);
        }

        protected override Control CreateEditControl()
        {
            mDateTimeControl = new global::UiTextBox();
            mDateTimeControl.Padding = new Padding(PD);

            return mDateTimeControl;
        }

        protected override void AdaptLineheight(int lineheight, int padding)
        {
            mDateTimeControl.Padding = new Padding(padding, 0, padding, 0);
            mDateTimeControl.Height = lineheight;
        }

        /// <summary>
        /// DateTime hodnota
        /// </summary>
        [Category(Txt.Base.Edit)]
        [Description(Txt.UiControlDate.ValueDesc)]
        [DefaultValue(null)]
        public DateTime? Value
        {
            // Null before the edit control exists, for blank text, or while the text does not
            // parse.
            get => ParseDateTimeString(mDateTimeControl?.TextBox.Text);
            // Requires the edit control; it is dereferenced without a check.
            set => mDateTimeControl.TextBox.Text = FormatDateTimeString(value);
        }

        /// <summary>
        /// Jestli se mají lokalizovat UTC hodnoty na místní čas
        /// </summary>
        [Category(Txt.Base.Edit)]
        [Description(Txt.UiControlDate.IsUtcLocalizeDesc)]
        [DefaultValue(false)]
        public bool IsUTCLocalize
        {
            get { return mIsUTCLocalize; }
            set { mIsUTCLocalize = value; }
        }

        /// <summary>
        /// Jestli se má zobrazovat i čas (hodiny a minuty)
        /// </summary>
        [Category(Txt.Base.Edit)]
        [Description(Txt.UiControlDate.DisplayDateTimeDesc)]
        [DefaultValue(true)]
        public bool ShowTime
        {
            get { return mShowTime; }
            set
            {
                // Only text that parses is reformatted; unparseable text stays as typed.
                mShowTime = value;
                // Přeformátovat zobrazený text
                if (mDateTimeControl?.TextBox != null)
                {
                    DateTime? currentValue = Value;
                    if (currentValue.HasValue)
                    {
                        mDateTimeControl.TextBox.Text = FormatDateTimeString(currentValue);
                    }
                }
            }
        }

        /// <summary>
        /// Pouze pro čtení
        /// </summary>
        [Category(Txt.Base.Edit)]
        [Description(Txt.UiControlDate.ReadOnlyDesc)]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => mDateTimeControl?.TextBox.ReadOnly ?? false;
            set
            {
                if (mDateTimeControl?.TextBox != null)
                {
                    mDateTimeControl.TextBox.ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// Vyvolá se, když se změní DateTime hodnota
        /// </summary>
        [Category(Txt.Base.Action)]
        [Description(Txt.UiControlDate.OnChangeDesc)]
        public event EventHandler ValueChanged
        {
            // Handlers go straight onto the inner TextBox's TextChanged. The sender is that
            // TextBox, handlers fire on every keystroke and programmatic set, and a handler added
            // before the edit control exists is not attached.
            add => mDateTimeControl?.TextBox.TextChanged += value;
            remove => mDateTimeControl?.TextBox.TextChanged -= value;
        }

        /// <summary>
        /// Získá hodnotu z kontroly (implementace abstraktní metody)
        /// </summary>
        protected override object GetControlValue()
        {
            DateTime? dt = Value;
            // The text keeps no time zone. Any value not already marked Utc is taken as local
            // time and converted to UTC.
            if (mIsUTCLocalize && dt.HasValue)
            {
                // Pokud je režim UTC lokalizace zapnutý, konvertovat místní času na UTC pro uložení do DB
                if (dt.Value.Kind != DateTimeKind.Utc)
                    return dt.Value.ToUniversalTime(); // Do databáze ukládáme UTC
            }
            return dt;
        }

        /// <summary>
        /// Nastaví hodnotu do kontroly (implementace abstraktní metody)
        /// </summary>
        protected override void SetControlValue(object value)
        {
            // DBNull from a data source is treated like null.
            if (value == null || value == DBNull.Value)
            {
                Value = null;
            }
            else if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                // Values not marked Local are taken as UTC and shifted, as GetControlValue shifts
                // back every value not marked Utc; Local values are shown as given.
                if (mIsUTCLocalize && dt.Kind != DateTimeKind.Local) // Konvertuj UTC hodnotu z DB na lokální čas pro zobrazení
                {
                    Value = dt.ToLocalTime();
                }
                else
                {
                    Value = dt;
                }
            }
            else
            {
                // Pokusit se parsovat jako string
                Value = ParseDateTimeString(value.ToString());
            }
        }

        /// <summary>
        /// Formátuje DateTime hodnotu do stringu pro zobrazení
        /// </summary>
        private string FormatDateTimeString(DateTime? dateTime)
        {
            if (!dateTime.HasValue)
                return Txt.Base.Empty;

            // The current culture's general pattern keeps seconds but no fractions, so
            // 10:15:30.750 reads back as 10:15:30.
            if (mShowTime)
                return dateTime.Value.ToString(CultureInfo.CurrentCulture);
            else // Pouze datum
                return dateTime.Value.ToString(Txt.UiControlDate.DateTimeUIFormat, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Parsuje string na DateTime
        /// </summary>
        private DateTime? ParseDateTimeString(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;

            // The current culture is tried first. With DateTimeStyles.None the result's Kind is
            // Unspecified, unless the text has a UTC designator or offset, which yields Local.
            if (DateTime.TryParse(value, CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out DateTime dt))
                return dt;

            // Zkusit různé formáty
            if (DateTime.TryParseExact(value, Txt.UiControlDate.DateTimeUIFormat, CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                return dt;

            // Both fixed formats use the invariant culture, independent of the user's locale.
            if (DateTime.TryParseExact(value, Txt.UiControlDate.DateTimeFormat, CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                return dt;

            return null;
        }

        /// <summary>
        /// Při kliku na tlačítko zobrazí mini kalendář
        /// </summary>
        private void OnSelectDateClick()
        {
            // The picker's right edge is aligned with the field's and its top with the field's
            // bottom, then clamped into the working area of the field's screen. Example: field
            // bottom-right at (500, 300), dialog 250 x 200, working area bottom 400. That gives x
            // = 250, and y = 300 would overflow, so y becomes 200.
            using (var dlg = new frmDateTimePicker(this.Value))
            {
                // Nastavit manuální pozici místo CenterParent
                dlg.StartPosition = FormStartPosition.Manual;

                // Najít pravý dolní roh editačního controlu
                Point bottomRight = mDateTimeControl.PointToScreen(new Point(mDateTimeControl.Width, mDateTimeControl.Height));

                // Vypočítat pozici formuláře - vyrovnat jej na pravou hranu editačního controlu
                int x = bottomRight.X - dlg.Width;
                int y = bottomRight.Y;

                // Zajistit, aby formulář zůstal v pracovní oblasti obrazovky
                Rectangle workingArea = Screen.FromControl(this).WorkingArea;

                if (x < workingArea.Left)
                    x = workingArea.Left;
                else if (x + dlg.Width > workingArea.Right)
                    x = workingArea.Right - dlg.Width;

                if (y < workingArea.Top)
                    y = workingArea.Top;
                else if (y + dlg.Height > workingArea.Bottom)
                    y = workingArea.Bottom - dlg.Height;

                dlg.Location = new Point(x, y);

                // Cancel keeps the current value.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Vložit vybrané datum
                    Value = dlg.SelectedDate;
                }
            }
        }

        /// <summary>
        /// Fluent metoda pro nastavení UTC lokalizace
        /// </summary>
        public UiControlDateTime WithUTCLocalize(bool value = true)
        {
            IsUTCLocalize = value;
            return this;
        }

        /// <summary>
        /// Fluent metoda pro nastavení času (hodiny a minuty)
        /// </summary>
        public UiControlDateTime WithTime(bool value = true)
        {
            ShowTime = value;
            return this;
        }
    }
}
