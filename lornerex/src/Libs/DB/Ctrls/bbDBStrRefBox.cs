/*
 * A read-only text box holding a string key of a referenced record in DBValue while showing its
 * display text, with search and clear buttons placed beside it on the parent.
 * DataObjectUpdateValue fills the key and text from a data object by reflection, and
 * DataObjectSetValue writes the key back. Buttons are created when the box gets a parent and
 * disposed when it loses one, and they are repositioned on location, size and tab-index changes.
 * Unlike the numeric version it has no switches to disable the buttons.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using lornerex.Reflection;

namespace lornerex.Libs.DB.Ctrls
{
    public class bbDBStrRefBox : System.Windows.Forms.TextBox, IbbDBControl
    {
        private System.ComponentModel.IContainer components = null;

        public bbDBStrRefBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty string means no reference; clearing, a null object and a null property value all
        /// set it.
        /// </summary>
        string mValue = String.Empty;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DBValue
        {
            get { return mValue; }
            set { mValue = value; }
        }

        string mProp = String.Empty;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DBProperty
        {
            get { return mProp; }
            set { mProp = value; }
        }

        string mTextProp = String.Empty;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DBTextProperty
        {
            get { return mTextProp; }
            set { mTextProp = value; }
        }


        //-----------------------------------------------

        public event EventHandler RefButtonClick;
        public event EventHandler ClearButtonClick;

        //-----------------------------------------------

        private void BtnClear_Click(object sender, System.EventArgs e)
        {
            // Handlers see the old DBValue and Text, since the reset follows them.
            if (ClearButtonClick != null)
                ClearButtonClick(sender, e);
            DBValue = String.Empty;
            base.Text = String.Empty;
        }

        private void BtnSearch_Click(object sender, System.EventArgs e)
        {
            if (RefButtonClick != null)
                RefButtonClick(sender, e);
        }

        //------------------------------------------------

        Button mBD;
        Button mBC;

        /// <summary>
        /// Disposes any earlier pair, then adds both buttons to the parent's controls so they can
        /// sit outside this box; requires Parent to be non-null.
        /// </summary>
        private void CreateButtons()
        {
            DisposeButtons();
            mBD = new System.Windows.Forms.Button();
            Parent.Controls.Add(mBD);
            mBC = new System.Windows.Forms.Button();
            Parent.Controls.Add(mBC);
            //
            // btnD
            //
            mBD.Name = "btnSearch";
            mBD.Text = "Q";
            mBD.UseVisualStyleBackColor = true;
            mBD.Click += new System.EventHandler(this.BtnSearch_Click);
            //
            // btnC
            //
            mBC.Name = "btnClear";
            mBC.Text = "C";
            mBC.UseVisualStyleBackColor = true;
            mBC.Click += new System.EventHandler(this.BtnClear_Click);

            PlaceButtons();
        }

        /// <summary>
        /// Fires for both attaching and detaching, so buttons follow the box's membership in a
        /// container.
        /// </summary>
        private void RefBox_ParentChanged(object sender, System.EventArgs e)
        {
            if (Parent != null)
                CreateButtons();
            else
                DisposeButtons();
        }

        /// <summary>
        /// Example: Left 10, Width 100, Top 20, Height 20 puts search at (112,19) and clear at
        /// (136,19), each 22x22, with tab indexes right after the box.
        /// </summary>
        private void PlaceButtons()
        {
            if (mBD != null)
            {
                mBD.Location = new Point(Left + Width + 2, Top - 1);
                mBD.Size = new Size(Height + 2, Height + 2);
                mBD.TabIndex = TabIndex + 1;
            }
            // Clear button's X uses the search button's width, hence both null checks.
            if ((mBC != null) && (mBD != null))
            {
                mBC.Location = new Point(Left + Width + 2 + mBD.Width + 2, Top - 1);
                mBC.Size = new Size(Height + 2, Height + 2);
                mBC.TabIndex = TabIndex + 2;
            }
        }

        private void RefBox_LocationChanged(object sender, System.EventArgs e)
        {
            PlaceButtons();
        }

        private void DisposeButtons()
        {
            if (mBD != null)
            {
                mBD.Dispose();
                mBD = null;
            }
            if (mBC != null)
            {
                mBC.Dispose();
                mBC = null;
            }
        }

        //---------------------------------------------------

        public void DataObjectUpdateValue(object obj)
        {
            // A null object resets key and text regardless of DBProperty.
            if (obj == null)
            {
                DBValue = String.Empty;
                base.Text = String.Empty;
                return;
            }
            // Without DBProperty nothing is read and the current state is kept.
            if (mProp == String.Empty) return;
            var txt = bbReflection.GetPropertyValue(obj, this.mTextProp);
            Text = txt != null ? txt.ToString() : String.Empty;
            var v = bbReflection.GetPropertyValue(obj, mProp);
            if (v == null)
            {
                mValue = String.Empty;
                return;
            }
            // Cast requires a string property; any other type throws InvalidCastException.
            mValue = (string)v;
        }

        public void DataObjectSetValue(object obj)
        {
            if (obj == null) return;
            if (mProp == String.Empty) return;
            // Writes only the key; the shown text is not stored.
            bbReflection.SetPropertyValue(obj, mProp, mValue, null);
        }

        //-----------------------------------------------------------

        private void RefBox_TabIndexChanged(object sender, EventArgs e)
        {
            PlaceButtons();
        }

        private void RefBox_SizeChanged(object sender, EventArgs e)
        {
            PlaceButtons();
        }

        /// <summary>
        /// Buttons may have been placed before the handle existed; this places them again once it
        /// does.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            PlaceButtons();
            base.OnHandleCreated(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only location, tab-index, parent and size changes are wired, so font or margin changes
        /// do not move the buttons here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ReadOnly = true;
            this.LocationChanged += new System.EventHandler(this.RefBox_LocationChanged);
            this.TabIndexChanged += new System.EventHandler(this.RefBox_TabIndexChanged);
            this.ParentChanged += new System.EventHandler(this.RefBox_ParentChanged);
            this.SizeChanged += new System.EventHandler(this.RefBox_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
