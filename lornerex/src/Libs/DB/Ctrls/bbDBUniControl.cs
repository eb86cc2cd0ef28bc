/*
 * Draws a composite input box by hand: an optional caption strip on top, a framed client area
 * below it, a right-aligned grid of square image buttons inside the client, and an optional units
 * label after the frame. All geometry comes from chained rectangle properties, from RectWork
 * through RectCaptionFrame, RectFrame and RectClient down to RectButtons, RectButton and
 * RectValue. They are recomputed on each use, so every setter only needs to call Invalidate. Mouse
 * movement updates each button's hover flag and repaints only on a change, and a mouse press
 * raises ButtonClick for the button under the last recorded pointer. Reflection helpers look up
 * data-object properties and convert values, and subclasses draw the value and override IsError to
 * tint the client.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Reflection;

namespace lornerex.Libs.DB.Ctrls
{
    using Graphics = System.Drawing.Graphics;
    public class bbDBUniControl : UserControl
    {
        /// <summary>
        /// Width in pixels of the gap between the frame edge and the client area on each side, and
        /// the horizontal inset of the caption text.
        /// </summary>
        private static Int32 nFR_WIDTH = 3;

        private bbDBUniButton[] m_ButtonsArray = null;
        private Boolean m_HideCaption = false;
        private String m_CaptionText = String.Empty;
        private Font m_CaptionFont = SystemFonts.DefaultFont;
        private Color m_CaptionColor = SystemColors.GrayText;
        /// <summary>
        /// Backs NeedValue; this class only stores it, and IsError overrides in subclasses read it.
        /// </summary>
        private Boolean m_ErrorTest = false;
        /// <summary>
        /// Percentage of the available width given to the frame; RectFrame applies only values from
        /// 1 to 99.
        /// </summary>
        private Int32 m_WidthProc = 0;
        /// <summary>
        /// Backs WidthText; when it differs from d.dp.퀣(), RectFrame sizes the frame to fit this
        /// text instead of using the control width.
        /// </summary>
        private String m_TextLabel = d.dp.퀣();
        private Int32 m_CaptionFrameSize = 2;
        private String m_Units = d.dp.퀣();
        private Color m_FocusColor = Color.YellowGreen;
        private Color m_ErrorColor = Color.Red;
        private Color m_UnitsColor = SystemColors.GrayText;
        /// <summary>
        /// Last pointer position inside the control, or (-1, -1) after the pointer leaves; hover
        /// tests and clicks both use this stored point.
        /// </summary>
        private Point m_MousePosition = new Point(-1, -1);

        private IContainer components;

        public bbDBUniControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base control never shows the error tint; PaintClient calls this on every paint.
        /// </summary>
        protected virtual Boolean IsError() { return false; }

        #region ATTRIBUTES
        /// <summary>
        /// Replacing the array repaints. Null and empty both mean no button strip, but RectButtons
        /// and RectButton dereference the array, so every caller checks for null first.
        /// </summary>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bbDBUniButton[] Buttons
        {
            get { return m_ButtonsArray; }
            set
            {
                m_ButtonsArray = value;
                Invalidate();
            }
        }
        [Category("Appearance"), Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String Caption
        {
            get { return m_CaptionText; }
            set
            {
                m_CaptionText = value;
                Invalidate();
            }
        }
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Font CaptionFont
        {
            get { return m_CaptionFont; }
            set
            {
                m_CaptionFont = value;
                Invalidate();
            }
        }
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color CaptionColor
        {
            get { return m_CaptionColor; }
            set
            {
                m_CaptionColor = value;
                Invalidate();
            }
        }
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color FocusColor
        {
            get { return m_FocusColor; }
            set
            {
                m_FocusColor = value;
                Invalidate();
            }
        }
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Boolean HideCaption
        {
            get { return m_HideCaption; }
            set
            {
                m_HideCaption = value;
                Invalidate();
            }
        }
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ErrorColor
        {
            get { return m_ErrorColor; }
            set
            {
                m_ErrorColor = value;
                Invalidate();
            }
        }
        [Category("Value")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Boolean NeedValue
        {
            get { return m_ErrorTest; }
            set
            {
                m_ErrorTest = value;
                Invalidate();
            }
        }
        [Category("Layout")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Int32 WidthProc
        {
            get { return m_WidthProc; }
            set
            {
                m_WidthProc = value;
                Invalidate();
            }
        }
        [Category("Layout")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String WidthText
        {
            get { return m_TextLabel; }
            set
            {
                m_TextLabel = value;
                Invalidate();
            }
        }
        [Category("Layout")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Int32 CaptionFrameSize
        {
            get { return m_CaptionFrameSize; }
            set { m_CaptionFrameSize = value; }
        }
        [Category("Value")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public String Units
        {
            get { return m_Units; }
            set
            {
                m_Units = value;
                Invalidate();
            }
        }
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color UnitsColor
        {
            get { return m_UnitsColor; }
            set
            {
                m_UnitsColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The value line and each button row are one body-font line tall, and buttons are squares
        /// of this size.
        /// </summary>
        protected virtual Int32 RowHeight { get { return this.Font.Height; } }
        protected virtual Rectangle RectWork { get { return new Rectangle(0, 0, Width, Height); } }
        protected virtual Int32 CaptionHeight { get { return m_CaptionFont.Height; } }
        protected virtual Rectangle RectCaptionFrame
        {
            get
            {
                Rectangle rect = RectWork;
                // The caption strip spans the full width, and its height is the caption font line
                // plus CaptionFrameSize above and below, e.g. 13 + 2 * 2 = 17.
                rect.Height = CaptionHeight + (2 * CaptionFrameSize);
                return rect;
            }
        }
        protected virtual Rectangle RectCaption
        {
            get
            {
                // The text box inside the strip is inset by nFR_WIDTH horizontally and by
                // CaptionFrameSize vertically.
                Rectangle rect = RectCaptionFrame;
                rect.X += nFR_WIDTH;
                rect.Y += CaptionFrameSize;
                rect.Width -= (2 * nFR_WIDTH);
                rect.Height -= (2 * CaptionFrameSize);
                return rect;
            }
        }
        protected virtual Rectangle RectFrame
        {
            get
            {
                Rectangle rect = RectWork;
                Rectangle rectCaption = RectCaptionFrame;

                // The caption strip is taken off the top only while it is shown; with a hidden
                // caption the frame gets the full height.
                if (!m_HideCaption)
                {
                    rect.Y = rectCaption.Bottom;
                    rect.Height -= rectCaption.Height;
                }

                // e.g. WidthProc 60 on a 194-pixel control gives (Int32)(0.6 * 194) = 116.
                if (m_WidthProc > 0 && m_WidthProc < 100)
                {
                    rect.Width = (Int32)((m_WidthProc / 100.0f) * rect.Width);
                }

                // A WidthText label overrides the percentage because it is applied last: the frame
                // becomes just wide enough for that text in the body font, plus both side insets.
                if (m_TextLabel != d.dp.퀣())
                {
                    rect.Width = nFR_WIDTH * 2 + TextRenderer.MeasureText(this.m_TextLabel, this.Font).Width;
                }

                return rect;
            }
        }
        protected virtual Rectangle RectClient
        {
            get
            {
                // Shrinks the frame by nFR_WIDTH on every side, the same width as the three
                // one-pixel rings that PaintFrame draws.
                Rectangle rect = RectFrame;
                rect.X += nFR_WIDTH;
                rect.Y += nFR_WIDTH;
                rect.Width -= (2 * nFR_WIDTH);
                rect.Height -= (2 * nFR_WIDTH);
                return rect;
            }
        }
        protected virtual Rectangle RectButtons
        {
            get
            {
                Rectangle rect = RectClient;

                // Buttons fill as many square rows as the client height holds (at least one), then
                // as many columns as needed. e.g. a client height of 30 with RowHeight 13 gives 2
                // rows, so 3 buttons need 2 columns and a 26-pixel strip at the client's right
                // edge.
                Int32 nRows = rect.Height / RowHeight;
                if (nRows == 0)
                    nRows = 1;

                Int32 nColumns = m_ButtonsArray.Length / nRows;
                if (m_ButtonsArray.Length % nRows > 0)
                    nColumns++;

                Int32 width = nColumns * RowHeight;

                Int32 height = RowHeight;

                rect.X = rect.Right - width;
                rect.Width = width;

                return rect;
            }
        }
        /// <summary>
        /// Places buttons column by column from the right: index i goes to column i / nRows,
        /// counted leftward, and row i % nRows, counted from the top. With 2 rows, index 0 is
        /// top-right, 1 sits below it, and 2 is at the top of the next column to the left.
        /// </summary>
        protected virtual Rectangle RectButton(Int32 buttonIndex)
        {
            Rectangle rect = RectClient;
            Int32 height = RowHeight;
            Int32 width = RowHeight;

            Int32 nRows = rect.Height / RowHeight;
            if (nRows == 0)
                nRows = 1;

            Int32 nColumns = m_ButtonsArray.Length / nRows;
            if (m_ButtonsArray.Length % nRows > 0)
                nColumns++;

            Int32 c = buttonIndex / nRows;
            Int32 r = buttonIndex % nRows;

            rect.X = rect.Right - (c + 1) * width;
            rect.Y = rect.Top + r * height;
            rect.Width = RowHeight;
            rect.Height = height;

            return rect;
        }
        /// <summary>
        /// The value area is the client minus the button strip, or the whole client when there are
        /// no buttons. Both null checks must come before RectButtons, which dereferences the array.
        /// </summary>
        protected virtual Rectangle RectValue
        {
            get
            {
                Rectangle rect = RectClient;

                if (m_ButtonsArray == null)
                    return rect;

                if (m_ButtonsArray.Length == 0)
                    return rect;

                Rectangle rectButtons = RectButtons;
                rect.Width -= rectButtons.Width;

                return rect;
            }
        }
        protected virtual Rectangle RectUnits
        {
            get
            {
                Rectangle rect = RectClient;

                // Units text starts CaptionFrameSize pixels right of the frame, level with the
                // client top; PaintUnits uses only this corner, not the width.
                rect.X = RectFrame.Right + CaptionFrameSize;
                rect.Width = Width;

                return rect;
            }
        }
        #endregion

        /// <summary>
        /// Fixes the height to the caption strip, both frame insets and one row, so RectClient is
        /// exactly one RowHeight tall and the buttons lie in a single row with one column each.
        /// e.g. caption font 13, CaptionFrameSize 2 and RowHeight 13 give 13 + 6 + 4 + 13 = 36, of
        /// which 17 is caption and 19 is frame. Runs on every paint, so heights set elsewhere are
        /// overridden.
        /// </summary>
        protected virtual void UpdateSize()
        {
            if (!m_HideCaption)
                Height = CaptionHeight + (2 * nFR_WIDTH) + (2 * CaptionFrameSize) + RowHeight;
            else
                Height = (2 * nFR_WIDTH) + RowHeight;
        }

        #region EVENTS
        /// <summary>
        /// Receives the clicked button; handlers tell buttons apart by its ID.
        /// </summary>
        public delegate void OnButtonClick(bbDBUniButton button);
        [Category("Action")]
        public event OnButtonClick ButtonClick = null;

        /// <summary>
        /// Recomputes every button's hover flag from the stored pointer and repaints once, only if
        /// at least one flag changed, so moving within a single button causes no repaint.
        /// </summary>
        private void FTime()
        {
            Boolean invalidate = false;
            if (m_ButtonsArray != null)
            {
                for (Int32 i = 0; i < m_ButtonsArray.Length; i++)
                {
                    bbDBUniButton button = m_ButtonsArray[i];
                    Rectangle rect = RectButton(i);
                    Boolean lastValue = button.Focused;
                    Boolean nextValue = rect.Contains(m_MousePosition);
                    if (lastValue != nextValue)
                    {
                        invalidate = true;
                    }
                    button.Focused = nextValue;
                }
            }

            if (invalidate)
            {
                Invalidate();
            }
        }

        private void bbDBUniControl_MouseEnter(Object sender, EventArgs e)
        {
        }
        private void bbDBUniControl_MouseLeave(Object sender, EventArgs e)
        {
            // Every button lies below the client top, which is never negative, so a Y of -1 lets
            // FTime clear all hover highlights.
            m_MousePosition = new Point(-1, -1);
            FTime();
        }

        private void bbDBUniControl_MouseMove(Object sender, MouseEventArgs e)
        {
            m_MousePosition = e.Location;
            FTime();
        }

        /// <summary>
        /// Hit-tests the point stored by the last MouseMove rather than e.Location. Only the first
        /// button containing that point raises ButtonClick, and a press outside all buttons does
        /// nothing.
        /// </summary>
        private void bbDBUniControl_MouseDown(Object sender, MouseEventArgs e)
        {
            if (m_ButtonsArray != null)
            {
                for (Int32 i = 0; i < m_ButtonsArray.Length; i++)
                {
                    Rectangle rectButton = RectButton(i);
                    if (rectButton.Contains(m_MousePosition))
                    {
                        if (ButtonClick != null)
                            ButtonClick(m_ButtonsArray[i]);

                        return;
                    }
                }
            }
        }
        #endregion

        #region DATABASE
        /// <summary>
        /// Searches the object's public properties for an exact, case-sensitive name match and
        /// throws when none is found, so callers never get null.
        /// </summary>
        protected PropertyInfo FindPropertyOrException(Object obj, String name)
        {
            PropertyInfo[] allProperties = obj.GetType().GetProperties();
            foreach (PropertyInfo property in allProperties)
            {
                if (property.Name == name)
                    return property;
            }
            throw new Exception(d.dp.퀣큘() + name + d.dp.퀣큣() + obj.GetType().ToString() + d.dp.퀦큮());
        }
        /// <summary>
        /// Converts a value for a property of one of eight supported types, and null becomes that
        /// type's empty value (empty string, zero, DateTime.MinValue or false). Any other target
        /// type, and any conversion failure, ends in the rethrow below.
        /// </summary>
        protected Object ConvertValue(Type destType, Object value)
        {
            try
            {
                if (destType == typeof(String))
                {
                    if (value == null)
                        return String.Empty;
                    return Convert.ToString(value);
                }
                else if (destType == typeof(Int16))
                {
                    if (value == null)
                        return (Int16)0;
                    return Convert.ToInt16(value);
                }
                else if (destType == typeof(Int32))
                {
                    if (value == null)
                        return 0;
                    return Convert.ToInt32(value);
                }
                else if (destType == typeof(Int64))
                {
                    if (value == null)
                        return (Int64)0;
                    return Convert.ToInt64(value);
                }
                else if (destType == typeof(float))
                {
                    if (value == null)
                        return 0.0f;
                    return Convert.ToSingle(value);
                }
                else if (destType == typeof(Double))
                {
                    if (value == null)
                        return 0.0;
                    return Convert.ToDouble(value);
                }
                else if (destType == typeof(DateTime))
                {
                    if (value == null)
                        return DateTime.MinValue;
                    return Convert.ToDateTime(value);
                }
                else if (destType == typeof(Boolean))
                {
                    if (value == null)
                        return false;
                    return Convert.ToBoolean(value);
                }
                throw new Exception(d.dp.퀣큁() + destType.ToString());
            }
            catch (Exception e)
            {
                string str = d.dp.큓();
                if (value != null)
                    str = value.ToString();
                throw new Exception(d.dp.퀣큈() + value?.GetType().ToString() + d.dp.큖() + destType.ToString()
                    + d.dp.퀄() + str + d.dp.퀙() + e.Message);
            }
        }
        /// <summary>
        /// Tests whether the string would convert to the property's type by running ConvertValue
        /// and discarding the result; any exception means false.
        /// </summary>
        protected Boolean CheckValue(PropertyInfo property, String value)
        {
            try
            {
                ConvertValue(property.PropertyType, value);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region PAINT
        /// <summary>
        /// Colour for the client fill, the inner frame rings and the button strip: the window
        /// background while enabled and the control grey while disabled.
        /// </summary>
        Color BackColor1
        {
            get
            {
                if (!Enabled)
                    return SystemColors.Control;
                return SystemColors.Window;
            }
        }
        /// <summary>
        /// Draws each line on the rectangle's last pixel row or column (Right - 1, Bottom - 1), so
        /// calls that step one pixel inward produce touching rings.
        /// </summary>
        void PaintRectangle(Graphics g, Color clText, Rectangle rect)
        {
            using (Pen pen = new Pen(clText))
            {
                g.DrawLine(pen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
                g.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
                g.DrawLine(pen, rect.Right - 1, rect.Bottom - 1, rect.Left, rect.Bottom - 1);
                g.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Left, rect.Top);
            }
        }
        /// <summary>
        /// Drawing starts at RectCaption's top-left corner; the rectangle positions the text but
        /// does not limit its width.
        /// </summary>
        void PaintCaption(Graphics g)
        {
            if (this.m_HideCaption)
                return;

            Rectangle rect = this.RectCaption;

            TextFormatFlags flags =
                TextFormatFlags.NoPadding |
                TextFormatFlags.PreserveGraphicsClipping |
                TextFormatFlags.TextBoxControl |
                TextFormatFlags.SingleLine;

            TextRenderer.DrawText(g, m_CaptionText, CaptionFont, new Point(rect.X, rect.Y), m_CaptionColor, Color.Transparent, flags);
        }
        /// <summary>
        /// Skipped when Units equals d.dp.퀣(); otherwise drawn in the body font at the client top,
        /// level with the value text.
        /// </summary>
        void PaintUnits(Graphics g)
        {
            if (m_Units == d.dp.퀣())
                return;

            Rectangle rect = this.RectUnits;

            TextFormatFlags flags =
                TextFormatFlags.NoPadding |
                TextFormatFlags.PreserveGraphicsClipping |
                TextFormatFlags.TextBoxControl |
                TextFormatFlags.SingleLine;

                TextRenderer.DrawText(g, m_Units, this.Font, new Point(rect.X, rect.Y), m_UnitsColor, Color.Transparent, flags);
        }
        /// <summary>
        /// Draws three one-pixel rings stepping inward: a dark outer border, then two
        /// background-coloured rings that fill the nFR_WIDTH gap around the client.
        /// </summary>
        void PaintFrame(Graphics g)
        {
            Rectangle rect = this.RectFrame;

            PaintRectangle(g, SystemColors.ControlDark, rect);

            rect.X += 1;
            rect.Y += 1;
            rect.Width -= 2;
            rect.Height -= 2;

            PaintRectangle(g, this.BackColor1, rect);

            rect.X += 1;
            rect.Y += 1;
            rect.Width -= 2;
            rect.Height -= 2;

            PaintRectangle(g, this.BackColor1, rect);

            // While the control has focus, a left-to-right gradient ending in half-opaque
            // FocusColor covers the frame. PaintClient runs afterwards and fills the middle
            // opaquely, so the tint shows only in the border rings.
            if (this.Focused)
            {
                rect = this.RectFrame;
                rect.X += 1;
                rect.Y += 1;
                rect.Width -= 1;
                rect.Height -= 1;
                using (LinearGradientBrush brush = new LinearGradientBrush(
                            rect,
                            Color.Transparent,
                            Color.FromArgb(128, m_FocusColor),
                            0.0f,
                            false))
                {
                    g.FillRectangle(brush, rect);
                }
            }
        }
        /// <summary>
        /// An opaque fill comes first. When IsError is true, a horizontal gradient is laid over it,
        /// with ErrorColor strongest at the left edge.
        /// </summary>
        void PaintClient(Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(this.BackColor1))
            {
                g.FillRectangle(brush, this.RectClient);
            }
            if (this.IsError())
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(
                            this.RectClient,
                            Color.FromArgb(128, m_ErrorColor),
                            Color.FromArgb(128, Color.Transparent),
                            0.0f,
                            false))
                {
                    g.FillRectangle(brush, this.RectClient);
                }
            }
        }
        /// <summary>
        /// A hovered button gets a HotTrack background under its glyph. The enabled state chooses
        /// between Image and its grayscale copy, and a button without the matching image shows only
        /// its background.
        /// </summary>
        void PaintButton(Graphics g, bbDBUniButton button, Rectangle rect)
        {
            if (button.Focused)
            {
                g.FillRectangle(SystemBrushes.HotTrack, rect);
            }
            if (this.Enabled && button.Image != null)
            {
                g.DrawImage(button.Image, rect);
            }
            else if (!this.Enabled && button.disabledImage != null)
            {
                g.DrawImage(button.disabledImage, rect);
            }
        }
        /// <summary>
        /// First clears the whole strip, widened by one pixel, in the background colour, so the
        /// glyphs sit on a plain backdrop above the client fill and any error tint.
        /// </summary>
        void PaintButtons(Graphics g)
        {
            if (m_ButtonsArray == null)
                return;

            if (m_ButtonsArray.Length == 0)
                return;

            Rectangle rect = this.RectButtons;
            rect.Width++;
            using (SolidBrush brush = new SolidBrush(this.BackColor1))
            {
                g.FillRectangle(brush, rect);
            }
            for (Int32 i = 0; i < m_ButtonsArray.Length; i++)
            {
                this.PaintButton(g, m_ButtonsArray[i], this.RectButton(i));
            }
        }
        /// <summary>
        /// Order matters because each step paints over the ones before it: buttons land on top of
        /// the client fill and error tint, and units come last, outside the frame.
        /// </summary>
        void PaintAll(Graphics g)
        {
            this.PaintCaption(g);
            this.PaintFrame(g);
            this.PaintClient(g);
            this.PaintButtons(g);
            this.PaintUnits(g);
            return;
        }

        /// <summary>
        /// UpdateSize runs before any rectangle is computed, so the layout uses the enforced
        /// one-row height.
        /// </summary>
        private void bbDBUniControl_Paint(Object sender, PaintEventArgs e)
        {
            this.UpdateSize();
            this.PaintAll(e.Graphics);
        }

        /// <summary>
        /// Repaints so the background colour and the button images switch between their enabled and
        /// disabled forms.
        /// </summary>
        private void FEnabledChanged(Object sender, EventArgs e)
        {
            base.Invalidate();
        }

        #endregion

        /// <summary>
        /// A font change alters RowHeight and with it the whole layout; the repaint reruns
        /// UpdateSize with the new font.
        /// </summary>
        private void bbDBUniControl_FontChanged(Object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // bbDBUniControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "bbDBUniControl";
            this.Size = new System.Drawing.Size(194, 26);
            this.MouseLeave += new System.EventHandler(this.bbDBUniControl_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.bbDBUniControl_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.bbDBUniControl_MouseMove);
            this.FontChanged += new System.EventHandler(this.bbDBUniControl_FontChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bbDBUniControl_MouseDown);
            this.EnabledChanged += new System.EventHandler(this.FEnabledChanged);
            this.MouseEnter += new System.EventHandler(this.bbDBUniControl_MouseEnter);
            this.ResumeLayout(false);

        }
    }
}
