/*
 * A read-only text box that shows a referenced record's display text while holding the record's
 * numeric key in DBValue, with a search button and a clear button placed beside it.
 * DataObjectUpdateValue reads the display text and the key from a data object by reflection, and
 * DataObjectSetValue writes only the key back. The two buttons are created on the parent's control
 * collection whenever the box gets a parent and disposed when it loses one. Changes to location,
 * size, layout, font, margin or tab index all call PlaceButtons to keep the buttons lined up with
 * the box.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using lornerex.Reflection;

namespace lornerex.Libs.DB.Ctrls
{
    public class bbDBRefBox : System.Windows.Forms.TextBox, IbbDBControl
    {
        private System.ComponentModel.IContainer components = null;

        public bbDBRefBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Key of the referenced record; zero means no reference and is what clearing, a null data
        /// object and a null property value all set.
        /// </summary>
        long mValue=0;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public long DBValue
        {
            get { return mValue; }
            set { mValue = value; }
        }

        string mProp=String.Empty;
        
        [DefaultValue("")]
        public string DBProperty
        {
            get { return mProp; }
            set { mProp = value; }
        }
        

        string mTextProp=String.Empty;

         [DefaultValue("")]
        public string DBTextProperty
        {
            get { return mTextProp; }
            set { mTextProp = value; }
        }

         bool mEnableReference = true;

         /// <summary>
         /// Setting this calls PlaceButtons, so an existing search button is enabled or disabled at
         /// once; before the buttons exist the value is applied when CreateButtons places them.
         /// </summary>
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
         public bool EnabledReference
         {
             get { return mEnableReference; }
             set 
             { 
                 mEnableReference = value;
                 PlaceButtons();
             }
         }

         bool mEnableClear = true;

         /// <summary>
         /// Same pattern as EnabledReference, applied to the clear button.
         /// </summary>
         [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
         public bool EnabledClear
         {
             get { return mEnableClear; }
             set
             {
                 mEnableClear = value;
                 PlaceButtons();
             }
         }

        //-----------------------------------------------

        public event EventHandler RefButtonClick;
        public event EventHandler ClearButtonClick;

        //-----------------------------------------------

        private void BtnClear_Click(object sender, System.EventArgs e)
        {
            // Clear handlers run before the reset below, so they still see the old DBValue and
            // Text.
            if (ClearButtonClick != null)
                ClearButtonClick(sender, e);
            DBValue = 0;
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
        /// Buttons go into the parent's controls, not this box's, so they can sit outside its
        /// bounds; Parent must be non-null, which RefBox_ParentChanged ensures. Old buttons are
        /// disposed first so a second parent change does not leave a second pair behind.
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

        private void RefBox_ParentChanged(object sender, System.EventArgs e)
        {
             if (Parent!=null)
                CreateButtons();
             else
                DisposeButtons();
        }

        /// <summary>
        /// Search button: 2 px right of the box, 1 px higher, square of side Height+2. For Left 10,
        /// Width 100, Top 20, Height 20 it lands at (112,19) with size 22x22, and the clear button
        /// at (136,19). Tab indexes TabIndex+1 and +2 keep them right after the box in tab order.
        /// </summary>
        public void PlaceButtons()
        {
            if (mBD!= null)
            {
                mBD.Location = new Point(Left+Width+2,Top -1);
                mBD.Size = new Size(Height+2,Height+2);
                mBD.TabIndex = TabIndex+1;
                mBD.Enabled = mEnableReference;
            }
            // The clear button's X depends on the search button's width, so both must exist.
            if ((mBC != null)&&(mBD != null))
            {
                mBC.Location = new Point(Left + Width + 2+mBD.Width+2, Top - 1);
                mBC.Size = new Size(Height+2, Height+2);
                mBC.TabIndex = TabIndex+2;
                mBC.Enabled = mEnableClear;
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
            // A null object clears key and text even when DBProperty is empty.
            if (obj == null)
            {
                DBValue = 0;
                base.Text = String.Empty;
                return;
            } 
            // With no DBProperty the object is ignored and the current key and text stay as they
            // are.
            if (mProp == String.Empty) return;
            var txt = bbReflection.GetPropertyValue(obj, this.mTextProp);
            Text = txt != null ? txt.ToString() : String.Empty;
            var v = bbReflection.GetPropertyValue(obj, mProp);
            if (v == null)
            {
                mValue = 0;
                return;
            }
            // Unboxing requires the property's value to be exactly a long; a boxed int here throws
            // InvalidCastException.
            mValue = (long)v;
        }

        public void DataObjectSetValue(object obj)
        {
            if (obj == null) return;
            if (mProp == String.Empty) return;
            // Only the key is written; the display text stays read-only data.
            bbReflection.SetPropertyValue(obj, mProp, mValue,null);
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

        private void RefBox_Move(object sender, EventArgs e)
        {
            PlaceButtons();
        }

        private void RefBox_Resize(object sender, EventArgs e)
        {
            PlaceButtons();
        }

        private void RefBox_Layout(object sender, LayoutEventArgs e)
        {
            PlaceButtons();
        }

        private void RefBox_MarginChanged(object sender, EventArgs e)
        {
            PlaceButtons();
        }

        private void RefBox_FontChanged(object sender, EventArgs e)
        {
            PlaceButtons();
        }

        /// <summary>
        /// Places the buttons once the window handle exists, since the box may have been sized
        /// before the buttons were created.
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
        /// ReadOnly keeps the user from typing; the text only changes through code or the clear
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ReadOnly = true;
            this.LocationChanged += new System.EventHandler(this.RefBox_LocationChanged);
            this.MarginChanged += new System.EventHandler(this.RefBox_MarginChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.RefBox_Layout);
            this.FontChanged += new System.EventHandler(this.RefBox_FontChanged);
            this.Move += new System.EventHandler(this.RefBox_Move);
            this.Resize += new System.EventHandler(this.RefBox_Resize);
            this.ParentChanged += new System.EventHandler(this.RefBox_ParentChanged);
            this.TabIndexChanged += new System.EventHandler(this.RefBox_TabIndexChanged);
            this.SizeChanged += new System.EventHandler(this.RefBox_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
