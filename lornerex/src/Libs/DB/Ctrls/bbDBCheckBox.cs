using System;
using System.Windows.Forms;
using System.ComponentModel;
using lornerex.Reflection;


namespace lornerex.Libs.DB.Ctrls
{
    public class bbDBCheckBox : CheckBox, IbbDBControl
    {
        private System.ComponentModel.IContainer components;

        public bbDBCheckBox()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        private string fDBProperty = String.Empty;

        #region Component Designer generated code

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DBProperty
        {
            get { return fDBProperty; }
            set { fDBProperty = value; }
        }
        #endregion

        /// <summary>
        /// A null object unchecks the box. An empty DBProperty leaves the box unchanged, and
        /// Convert.ToBoolean turns a null property value into false.
        /// </summary>
        public void DataObjectUpdateValue(object obj)
        {
            if (obj == null)
            {
                this.Checked = false;
                return;
            }

            // je ownersky? (nema zadny DB property)
            if (this.DBProperty == null || this.DBProperty == String.Empty) return;

            object o = bbReflection.GetPropertyValue(obj, this.fDBProperty);
            this.Checked = Convert.ToBoolean(o);
        }

        /// <summary>
        /// Nothing is written when there is no object or no DBProperty.
        /// </summary>
        public void DataObjectSetValue(object obj)
        {
            // je ownersky? (nema zadny DB property)
            if (obj == null || this.DBProperty == null || this.DBProperty == String.Empty) return;

            bbReflection.SetPropertyValue(obj, this.fDBProperty, this.Checked, null);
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
