/*
 * A combo box that binds one property of a data object by reflection, translating between a stored
 * string and a list position through the parallel Values array. DataObjectUpdateValue reads the
 * property named by DBProperty, turns it into text and hands it to SetDBValue, which selects the
 * item whose Values entry matches or else shows the raw text. DataObjectSetValue writes back
 * DBValue, the Values entry at the selected index. Values and Items must be kept in the same
 * order, because index i of one is taken to match index i of the other.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using lornerex.Reflection;


namespace lornerex.Libs.DB.Ctrls
{
    public class bbDBComboBox : ComboBox, IbbDBControl
    {
        private System.ComponentModel.IContainer components;

        public bbDBComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// The control is added to the container before initialization, so a null container throws
        /// at the Add call.
        /// </summary>
        public bbDBComboBox(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// One stored value per entry in Items, at the same index; when null, no lookup ever
        /// matches.
        /// </summary>
        private string[] fValues;
        private string fDBProperty = string.Empty;


        #region Component Designer generated code
        [Localizable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string[] Values
        {
            get { return this.fValues; }
            set { this.fValues = value; }
        }

        [DefaultValue("")]
        public string DBProperty
        {
            get { return fDBProperty; }
            set { fDBProperty = value; }
        }
        #endregion

        /// <summary>
        /// Linear search with ordinal string equality that returns the first hit, so a duplicate
        /// value always maps to its earliest position; it returns -1 when nothing matches or Values
        /// is null.
        /// </summary>
        private int FindValueIndex(string valuetofind)
        {
            if (fValues == null) return -1;
            for (int i = 0; i < fValues.Length; i++)
            {
                if (fValues[i] == valuetofind) return i;
            }
            return -1;
        }

        public void SetDBValue(string value)
        {
            int index = FindValueIndex(value);
            // Falls back to showing the value as text when it is not in Values or when Values is
            // longer than Items; e.g. Values {"A","B","C"} with two items and value "C" gives
            // index 2, which is not below Items.Count of 2, so Text becomes "C".
            if (index == -1 || index >= base.Items.Count)
            {
                this.Text = value;
                return;
            }
            this.SelectedIndex = index;
        }

        public string DBValue
        {
            get
            {
                // Gives an empty string when nothing is selected, Values is null, or the selection
                // lies past the end of Values.
                if (fValues == null || this.SelectedIndex == -1 || fValues.Length <= this.SelectedIndex) return string.Empty;
                return fValues[this.SelectedIndex];
            }
        }

        public void DataObjectUpdateValue(object obj)
        {
            if (obj == null)
            {
                this.Text = String.Empty;
                return;
            }

            // je ownersky? (nema zadny DB property)
            if (this.DBProperty == null || this.DBProperty == String.Empty) return;

            object o = bbReflection.GetPropertyValue(obj, this.fDBProperty);
            // A null property value clears the text instead of being looked up.
            if (o != null)
                SetDBValue(o.ToString());
            else
                this.Text = string.Empty;
        }

        public void DataObjectSetValue(object obj)
        {
            // je ownersky? (nema zadny DB property)
            if (obj == null || this.DBProperty == null || this.DBProperty == String.Empty) return;

            // Writes the mapped Values entry rather than the displayed text; with no selection the
            // property receives an empty string.
            bbReflection.SetPropertyValue(obj, this.fDBProperty, this.DBValue, null);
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
