/*
 * Binds a text box to one property of a data object. DataObjectUpdateValue reads the property by
 * reflection, optionally converts a DateTime to local time, formats it into Text and caps
 * MaxLength from a field length looked up through bbDBS.FindField. DataObjectSetValue writes Text
 * back to the same property. When NeedValue is on, empty text turns the box yellow, checked after
 * each load and on every text change.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using lornerex.DBII;
using lornerex.Reflection;


namespace lornerex.Libs.DB.Ctrls
{
    public class bbDBTextBox : System.Windows.Forms.TextBox, IbbDBControl
    {
        private System.ComponentModel.IContainer components = null;

        public bbDBTextBox()
        {
            InitializeComponent();
        }

        string mProp = String.Empty;
       
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DBProperty
        {
            get { return mProp; }
            set { mProp = value; }
        }

        /// <summary>
        /// Marks the box as required; only RequiredCheck reads it.
        /// </summary>
        bool mNeedValue = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool NeedValue
        {
            get { return mNeedValue; }
            set { mNeedValue = value; }
        }


        /// <summary>
        /// Format passed to IFormattable.ToString for values that support it, such as numbers and
        /// dates.
        /// </summary>
        string mFormatString = String.Empty;

        [DefaultValue("")]
        public string FormatString
        {
            get { return mFormatString; }
            set { mFormatString = value; }
        }

        bool mDateTimeToLocalTime = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool DateTimeToLocalTime
        {
            get { return mDateTimeToLocalTime; }
            set { mDateTimeToLocalTime = value; }
        }

        //---------------------------------------------------

        private void RequiredCheck()
        {
            // Runs only for required boxes, so other boxes keep whatever BackColor they have.
            if (NeedValue == false) return;
            if (this.Text == String.Empty)
            {
                this.BackColor = Color.Yellow;
            }
            else
            {
                this.BackColor = SystemColors.Window;
            }
        }

        //---------------------------------------------------

        public void DataObjectUpdateValue(object obj)
        {
            if (obj == null)
            {
                Text = String.Empty;
                return;
            }
            // Without a property name the box is left as it is, including its highlight.
            if ((DBProperty == null) || (DBProperty == String.Empty)) return;
            var v = bbReflection.GetPropertyValue(obj, mProp);
            // Conversion is applied on reading only; writing back never converts.
            if ((v is DateTime) && (mDateTimeToLocalTime == true))
            {
                v = ((DateTime)v).ToLocalTime();
            }
            if (v is IFormattable)
            {
                var f = (IFormattable)v;
                // A null provider means the current culture; for example 1234.5m with "N2" under
                // en-US culture gives "1,234.50".
                Text = f.ToString(mFormatString, null);
            }
            else
            {
                Text = v != null ? v.ToString() : String.Empty;
            }
            // When the schema knows the field, MaxLength follows its length so typed text fits the
            // column.
            bbDBSField f2 = bbDBS.FindField(obj, DBProperty);
            if (f2 != null)
            {
                this.MaxLength = f2.Length;
            }
            RequiredCheck();
        }

        public void DataObjectSetValue(object obj)
        {
            if (obj == null) return;
            if ((DBProperty == null) || (DBProperty == String.Empty)) return;
            // Text is passed as a string; any conversion to the property's type is left to
            // SetPropertyValue.
            bbReflection.SetPropertyValue(obj, mProp, Text, null);
            // The check reads the property back after it has been set, so the exception comes
            // after the value is already stored in the object.
            if (bbReflection.GetPropertyValue(obj, mProp) is DateTime)
            {
                if (mDateTimeToLocalTime == true)
                {
                    throw new Exception("Date value cannot be stored with local time conversion.");
                }
            }
        }

        private void bbDBTextBox_TextChanged(object sender, EventArgs e)
        {
            RequiredCheck();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.TextChanged += new System.EventHandler(this.bbDBTextBox_TextChanged);
            this.ResumeLayout(false);
        }
    }
}
