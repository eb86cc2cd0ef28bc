/*
 * A reference-picker box that shows display text in the value area and keeps a separate key value,
 * both read from a data object by property name through reflection; only the key is written back.
 * It has two built-in buttons, told apart by ID. One raises ClearButtonClick and resets the key
 * and text, and the other raises RefButtonClick so the host can choose a new reference.
 * DataObjectUpdateValue records whether the key property is a string, and IsError depends on that
 * flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace lornerex.Libs.DB.Ctrls
{
    public class bbDBUniRefBox : bbDBUniControl, IbbDBControl
    {
        private IContainer components = null;

        #region ATTRIBUTES
        private String m_Text = String.Empty;
        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true), Category("Value"), Localizable(true)]
        public override String Text
        {
            get { return m_Text; }
            set
            {
                m_Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Name of the data-object property that holds the key; when it equals d.dp.퀣(), both data
        /// methods return without doing anything.
        /// </summary>
        private String m_Property = d.dp.퀣();
        [Category("Value")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String PROPERTY
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        /// <summary>
        /// Name of the property whose value becomes the displayed Text; it is only read and never
        /// written back.
        /// </summary>
        private String m_PropertyText = d.dp.퀣();
        [Category("Value")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String PROPERTY_TEXT
        {
            get { return m_PropertyText; }
            set { m_PropertyText = value; }
        }
        #endregion

        #region PAINT
        TextFormatFlags m_Flags =
            TextFormatFlags.NoPadding |
            TextFormatFlags.PreserveGraphicsClipping |
            TextFormatFlags.TextBoxControl |
            TextFormatFlags.SingleLine;

        /// <summary>
        /// The base constructor subscribes its Paint handler first, so this one runs after it and
        /// draws the text over the client fill. Clipping to RectValue keeps long text out of the
        /// button strip.
        /// </summary>
        private void bbDBUniRefBox_Paint(Object sender, PaintEventArgs e)
        {
            Rectangle rect = this.RectValue;
            e.Graphics.SetClip(rect);
            TextRenderer.DrawText(e.Graphics, m_Text, this.Font, new Point(rect.X, rect.Y), this.ForeColor, Color.Transparent, m_Flags);
        }
        #endregion

        #region EVENTS
        public event EventHandler RefButtonClick = null, ClearButtonClick = null;

        /// <summary>
        /// The clear button raises its event before resetting, so handlers still see the old
        /// DBValue and Text. The reset uses d.dp.퀣() for string keys and 0 otherwise, exactly what
        /// IsError treats as missing. Both events pass null EventArgs.
        /// </summary>
        private void bbDBUniRefBox_ButtonClick(bbDBUniButton button)
        {
            if(button.ID == d.dp.퀕퀧())
            {
                if (this.ClearButtonClick != null)
                    this.ClearButtonClick(this, null);

                this.DBValue = m_Value_IsString ? (Object)d.dp.퀣() : 0;
                this.Text = String.Empty;
            }
            if(button.ID == d.dp.퀕큢())
            {
                if (this.RefButtonClick != null)
                    this.RefButtonClick(this, null);
            }
        }
        #endregion

        #region DATABASE
        Object m_DBValue = null;
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public Object DBValue
        {
            get { return m_DBValue; }
            set { m_DBValue = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public Int64 DBLongValue
        {
            get
            {
                // A null value reads as 0; a value that cannot convert to Int64 throws from
                // Convert.
                if (m_DBValue == null)
                    return 0;

                return Convert.ToInt64(m_DBValue);
            }
            set { m_DBValue = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public String DBStringValue
        {
            get
            {
                if (m_DBValue == null)
                    return d.dp.퀣();

                return Convert.ToString(m_DBValue);
            }
            set { m_DBValue = value; }
        }

        /// <summary>
        /// Stays false until DataObjectUpdateValue reads a String key property, so until then
        /// IsError checks the numeric form.
        /// </summary>
        private Boolean m_Value_IsString = false;
        /// <summary>
        /// Applies only when NeedValue is set. A string key is missing when it equals d.dp.퀣(), and
        /// a numeric key is missing when it reads as 0; a null DBValue counts as missing in both
        /// forms.
        /// </summary>
        protected override Boolean IsError()
        {
            if (NeedValue)
                if (m_Value_IsString && DBStringValue == d.dp.퀣())
                    return true;
                else if (!m_Value_IsString && DBLongValue == 0)
                    return true;
            return false;
        }

        /// <summary>
        /// A null object clears the displayed text but leaves DBValue as it was. Otherwise both
        /// property names must exist; if PROPERTY_TEXT is not found, FindPropertyOrException throws
        /// after the key has already been stored.
        /// </summary>
        public void DataObjectUpdateValue(Object obj)
        {
            if (PROPERTY == d.dp.퀣())
                return;

            if (obj == null)
            {
                this.Text = d.dp.퀣();
                return;
            }

            PropertyInfo property = FindPropertyOrException(obj, PROPERTY);
            this.m_DBValue = property.GetValue(obj, null);
            this.m_Value_IsString = property.PropertyType == typeof(String);
            property = FindPropertyOrException(obj, PROPERTY_TEXT);

            
            this.Text = Convert.ToString(property.GetValue(obj, null));
        }

        /// <summary>
        /// Writes the key back, converted to the property's type: a null key becomes that type's
        /// empty value, and an unsupported type throws from ConvertValue.
        /// </summary>
        public void DataObjectSetValue(Object obj)
        {
            if (PROPERTY == d.dp.퀣())
                return;

            if (obj == null)
                return;

            PropertyInfo property = FindPropertyOrException(obj, PROPERTY);

            property.SetValue(obj, ConvertValue(property.PropertyType, this.m_DBValue), null);
        }
        #endregion

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		public bbDBUniRefBox()
        {
            InitializeComponent();
        }

		private void InitializeComponent()
        {
			bbDBUniButton bbDBUniButton1 = new bbDBUniButton();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(bbDBUniRefBox));
			bbDBUniButton bbDBUniButton2 = new bbDBUniButton();
			this.SuspendLayout();
			// 
			// bbDBUniButton1
			// 
			bbDBUniButton1.ID = d.dp.퀕퀧();
			// 
			// bbDBUniButton2
			// 
			bbDBUniButton2.ID = d.dp.퀕큢();
            // 
            // bbDBUniRefBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Buttons = new bbDBUniButton[] {
        bbDBUniButton1,
        bbDBUniButton2};
            this.Name = "bbDBUniRefBox";
            this.Size = new System.Drawing.Size(194, 36);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.bbDBUniRefBox_Paint);
            this.ButtonClick += new lornerex.Libs.DB.Ctrls.bbDBUniControl.OnButtonClick(this.bbDBUniRefBox_ButtonClick);
            this.Leave += new System.EventHandler(this.bbDBUniRefBox_Leave);
			this.Enter += new System.EventHandler(this.bbDBUniRefBox_Enter);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Repaints when focus arrives or leaves so that PaintFrame's focus tint appears or
        /// disappears.
        /// </summary>
        private void bbDBUniRefBox_Enter(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void bbDBUniRefBox_Leave(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
