/*
 * A date-time picker that binds a DateTime property of a data object, named by DBProperty, by
 * reflection. On load the value is read, optionally converted from UTC to local time, clamped to
 * MinDate..MaxDate and shown; on save it goes through bbDateTime.StartOfTheMinute and is
 * optionally converted back to UTC before being written. checkNullvalue switches CustomFormat:
 * values at or below NullValue get a format string from bbLangDP.DP, all others get
 * DBCustomFormat. Entering the control restores DBCustomFormat and leaving it runs checkNullvalue
 * again, so the substitute format is applied only after focus leaves.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using lornerex.Reflection;


namespace lornerex.Libs.DB.Ctrls
{
    public class bbDBDateTextBox : DateTimePicker, IbbDBControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When true, the stored property is treated as UTC: it is converted to local time on read
        /// and back to UTC on write.
        /// </summary>
        private bool fConvertToUTC;
        private string fDBCustomFormat = String.Empty;
        [Localizable(true)]
        [DefaultValue("")]
        public string DBCustomFormat
        {
            get { return fDBCustomFormat; }
            set { fDBCustomFormat = value; }
        }

        private string fDBProperty = String.Empty;
        /// <summary>
        /// Threshold for the substitute format; any value on or before it, 1900-01-01 unless
        /// changed, is shown with the bbLangDP.DP format instead of DBCustomFormat.
        /// </summary>
        private DateTime fNullValue = new DateTime(1900, 1, 1);

        public bbDBDateTextBox()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Component Designer generated code

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DBProperty
        {
            get { return fDBProperty; }
            set { fDBProperty = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ConvertToUTC
        {
            get { return fConvertToUTC; }
            set { fConvertToUTC = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DateTime NullValue
        {
            get { return fNullValue; }
            set { fNullValue = value; }
        }
        #endregion

        public void DataObjectUpdateValue(object obj)
        {
            if (obj == null)
            {
                // A null data object puts a fixed date into the picker and leaves CustomFormat as
                // it was.
                this.Value = new DateTime(2000, 1, 1);
                return;
            }

            // Je textbox dataObject? nema zadny DB property
            if (this.DBProperty == null || this.DBProperty == String.Empty) return;

            // Convert.ToDateTime throws when the property value cannot be converted; a null
            // property value yields DateTime.MinValue, which the clamp below raises to MinDate.
            DateTime val = Convert.ToDateTime(bbReflection.GetPropertyValue(obj, this.fDBProperty));

            if (fConvertToUTC)
                val = val.ToLocalTime();

            // The clamp is needed because assigning Value outside MinDate..MaxDate throws
            // ArgumentOutOfRangeException.
            if (val < this.MinDate) val = this.MinDate;
            if (val > this.MaxDate) val = this.MaxDate;
            this.Value = val;

            checkNullvalue();
        }

        public void DataObjectSetValue(object obj)
        {
            // Je textbox dataObject? nema zadny DB property
            if (obj == null || this.DBProperty == null || this.DBProperty == String.Empty) return;

            // The minute adjustment happens before the UTC conversion, so the conversion works on
            // the already adjusted local value.
            DateTime val = bbDateTime.StartOfTheMinute(this.Value);
            if (fConvertToUTC)
                val = val.ToUniversalTime();

            bbReflection.SetPropertyValue(obj, this.fDBProperty, val, null);
        }

        private void checkNullvalue()
        {
            // The comparison includes equality, so a value exactly equal to NullValue also gets
            // the substitute format.
            if (this.Value <= fNullValue) this.CustomFormat = bbLangDP.DP("dp.空格文字格式[dbbe]"); else this.CustomFormat = fDBCustomFormat;
        }

        private void bbDBDateTextBox_FormatChanged(object sender, System.EventArgs e)
        {
            // Bound to Enter, so the normal format is restored while the user edits.
            this.CustomFormat = fDBCustomFormat;
        }

        private void bbDBDateTextBox_Validated(object sender, System.EventArgs e)
        {
            // Bound to Leave, so the format choice is made again once editing ends.
            checkNullvalue();
        }

        private void bbDBDateTextBox_DropDown(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // bbDBDateTextBox
            // 
            this.Enter += new System.EventHandler(this.bbDBDateTextBox_FormatChanged);
            this.Leave += new System.EventHandler(this.bbDBDateTextBox_Validated);
            this.DropDown += new System.EventHandler(this.bbDBDateTextBox_DropDown);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
