/*
 * Implements a custom-painted button that draws an image above or to the left of a caption and can
 * act as a toggle with a colored frame. Property setters that affect layout call UpdateSize and
 * then Invalidate, so the control sizes itself from those values and repaints. OnResize also calls
 * UpdateSize, which pins the size back to the computed value on any axis the docking does not
 * control. OnPaint reads the same fields to place the image and text, so size computation and
 * drawing must be kept in step. Mouse enter and leave swap the base colors between the
 * FastIIColors button palette, and the public BackColor and ForeColor setters ignore assignments,
 * so that palette is the only color source.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
    using Graphics = System.Drawing.Graphics;
    /// <summary>
    /// Бутон за операциите на клиента.
    /// Възможно е и използването на бутона за проверка.
    /// </summary>
    /// This button displays an icon above or beside a text. It has custom colors.
    [ToolboxBitmap(@"lornerex.Libs.FastII.FastIIIconButton.bmp")]
    [DefaultEvent("Click")]
    public class FastIIIconButton : UserControl
    {
        #region Defining properties
        /// <summary>
        /// Button paints only the image and caption; CheckButton additionally paints a frame whose
        /// color reflects Checked.
        /// </summary>
        public enum ButtonMode
        {
            Button,
            CheckButton
        }

        /// <summary>
        /// Възможни типове за бутоните
        /// </summary>
        public enum ButtonStyle
        {
            /// <summary>
            /// Над
            /// </summary>
            ImageTop,

            /// <summary>
            /// Вляво
            /// </summary>
            ImageLeft
        }

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Режим за работа с бутона
        /// </summary>
        private ButtonMode mode = ButtonMode.Button;

        /// <summary>
        /// Селектиран
        /// </summary>
        private bool isChecked = false;

        /// <summary>
        /// Ръб при режим на проверка
        /// </summary>
        private int checkFrameSize = 4;

        /// <summary>
        /// Изображение на бутона
        /// </summary>
        private Image image = null;

        /// <summary>
        /// Текст на бутона
        /// </summary>
        private string caption = d.dp.퀣();

        /// <summary>
        /// Ширина на ръба
        /// </summary>
        private int borderWidth = 8;

        /// <summary>
        /// Брой редове за текста
        /// </summary>
        private int textLines = 2;

        /// <summary>
        /// Височина на иконата на бутона
        /// </summary>
        private int iconHeight = 64;

        /// <summary>
        /// Ширина на текста
        /// </summary>
        private int textWidth = 64;

        /// <summary>
        /// Ширина на иконата на бутона
        /// </summary>
        private int iconWidth = 64;

        /// <summary>
        /// Име на действието, свързано с бутона
        /// </summary>
        private string actionName = d.dp.퀣();

        /// <summary>
        /// Стил на бутона
        /// </summary>
        private ButtonStyle imageStyle = ButtonStyle.ImageTop;

        /// <summary>
        /// The setter discards its value because the constructor and the mouse handlers write
        /// base.BackColor directly. Browsable(false) hides it from the property grid while it stays
        /// serialized.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new System.Drawing.Color BackColor
        {
            get { return base.BackColor; }
            set { }
        }

        /// <summary>
        /// Same as BackColor: assignments are ignored, and the hover handlers own the text color
        /// through base.ForeColor.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new System.Drawing.Color ForeColor
        {
            get { return base.ForeColor; }
            set { }
        }

        /// <summary>
        /// Режим на бутона за проверка или за операции
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(ButtonMode.Button)]
        public ButtonMode Mode
        {
            get { return (this.mode); }
            // Mode only changes painting, not size, so this setter invalidates without calling
            // UpdateSize.
            set
            {
                this.mode = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Задава дали е избран/натиснат
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool Checked
        {
            get { return (this.isChecked); }
            // No handler in this class changes the value; callers set it, and the frame color
            // follows on the next paint.
            set
            {
                this.isChecked = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Ширина на рамката при проверка
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(4)]
        public int CheckFrameSize
        {
            // Read only in OnPaint, where the inner fill is inset by this many pixels on each side
            // of the client rectangle.
            get { return (this.checkFrameSize); }
            set
            {
                this.checkFrameSize = value;
            }
        }

        /// <summary>
        /// Задава изображението на бутона
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        public Image Image
        {
            get { return (this.image); }
            // The image's own size does not enter UpdateSize. The icon box comes from IconWidth
            // and IconHeight, and OnPaint centers the image in that box, with negative offsets for
            // an image larger than the box.
            set
            {
                this.image = value;
                this.UpdateSize();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Задава броя на редовете за текста
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(2)]
        public int TextLines
        {
            get { return (this.textLines); }
            // Zero or less removes the text height in UpdateSize and skips caption drawing in
            // OnPaint.
            set
            {
                this.textLines = value;
                this.UpdateSize();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Ширина на иконата
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(64)]
        public int IconWidth
        {
            get { return (this.iconWidth); }
            set
            {
                this.iconWidth = value;
                this.UpdateSize();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Височина на иконата
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(64)]
        public int IconHeight
        {
            get { return (this.iconHeight); }
            set
            {
                this.iconHeight = value;
                this.UpdateSize();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Текст за показване
        /// </summary>
        [Localizable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Caption
        {
            get { return (this.caption); }
            // Caption length never changes the size; only TextLines and the font's line height do.
            // Text that does not fit is trimmed with an ellipsis in OnPaint.
            set
            {
                this.caption = value;
                this.UpdateSize();
                this.Invalidate();
            }
        }


        /// <summary>
        /// Ширина на външния рамка
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(8)]
        public int BorderWidth
        {
            get { return (this.borderWidth); }
            // Acts as both the outer margin and the gap between image and text. ImageTop adds it
            // three times vertically, and ImageLeft adds it three times horizontally.
            set
            {
                this.borderWidth = value;
                this.UpdateSize();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Широчина на текста
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(64)]
        public int TextWidth
        {
            get { return (this.textWidth); }
            // Only ImageLeft sizing reads this; in ImageTop layout the text is exactly IconWidth
            // wide.
            set
            {
                this.textWidth = value;
                this.UpdateSize();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Име на действието, свързано с бутона
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ActionName
        {
            get { return (this.actionName); }
            // Only stored for callers; nothing in this class reads it.
            set
            {
                this.actionName = value;
            }
        }


        /// <summary>
        /// Разположение на изображението спрямо текста
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(ButtonStyle.ImageTop)]
        public ButtonStyle ImageStyle
        {
            get { return (this.imageStyle); }
            set
            {
                this.imageStyle = value;
                this.UpdateSize();
                this.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// AllPaintingInWmPaint avoids a separate background erase, and ResizeRedraw repaints on
        /// every size change because OnPaint positions everything from the current size. The colors
        /// are written to base because this class's BackColor and ForeColor setters ignore values.
        /// </summary>
        public FastIIIconButton()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            base.BackColor = FastIIColors.ButtonInactiveColor;
            base.ForeColor = FastIIColors.ButtonInactiveTextColor;
        }

        /// <summary>
        /// Пресмята размерите на елемента
        /// </summary>
        public void UpdateSize()
        {
            // Изчисляваме размерите
            if (ImageStyle == ButtonStyle.ImageTop)
            {
                // ImageTop: the width is the icon plus one border on each side, and the height has
                // three borders (top, between icon and text, bottom). With the defaults of 8, 64
                // and 64, a measured line of 15 and 2 lines, the result is width 80 and height 24
                // + 64 + 30 = 118.
                int w = (BorderWidth * 2) + IconWidth;
                int h = (BorderWidth * 3) + IconHeight;
                if (TextLines > 0)
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        // The cast truncates the single-line height before multiplying, so a
                        // measured 15.6 becomes 15, and two lines add 30.
                        h += ((int)g.MeasureString(d.dp.퀁(), this.Font).Height * TextLines);
                    }
                }

                // When docked Top or Bottom the parent controls the width, so the width is forced
                // only otherwise; the next block does the same for height with Left and Right.
                if (
                     this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom)
                {
                    // Setting Width raises OnResize, which calls UpdateSize again. The recomputed
                    // size is the same, so the nested call changes nothing further.
                    this.Width = w;
                }

                if (
                     this.Dock != DockStyle.Left && this.Dock != DockStyle.Right)
                {
                    this.Height = h;
                }
            }

            // Изчисляваме размерите
            if (ImageStyle == ButtonStyle.ImageLeft)
            {
                // ImageLeft: the width is three borders (left, between icon and text, right) plus
                // the icon and text widths. The height is two borders plus the taller of the text
                // block and the icon. With the defaults, a 15-pixel line and 2 lines: width 24 +
                // 64 + 64 = 152, and height 16 + max(30, 64) = 80.
                int w = (BorderWidth * 3) + IconWidth + TextWidth;
                int h = (BorderWidth * 2);

                if (TextLines > 0)
                {
                    int txtheight = 0;
                    using (Graphics g = this.CreateGraphics())
                    {
                        txtheight = ((int)g.MeasureString(d.dp.퀁(), this.Font).Height * TextLines);
                    }
                    // The image column and the text column share one row, so only the larger of
                    // the two contributes to the height.
                    if (txtheight > IconHeight)
                    {
                        h += txtheight;
                    }
                    else
                    {
                        h += (IconHeight);
                    }
                }
                else
                    h += (IconHeight);

                if (
                     this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom)
                {
                    this.Width = w;
                }

                if (
                     this.Dock != DockStyle.Left && this.Dock != DockStyle.Right)
                {
                    this.Height = h;
                }
            }

        }

        /// <summary>
        /// Изчертаване в сиво
        /// </summary>
        /// <param name="g"></param>
        /// <param name="img"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public static void DrawGrayscale(Graphics g, int x, int y, Image img)
        {
            // Each output R, G and B equals 0.3·R + 0.59·G + 0.11·B of the source pixel, and alpha
            // passes through unchanged. For example, source (100, 200, 50) becomes 30 + 118 + 5.5
            // = 153.5 in every channel.
            ColorMatrix cm = new ColorMatrix(new float[][]
            {
                new float[] {0.3f, 0.3f, 0.3f, 0, 0},
                new float[] {0.59f, 0.59f, 0.59f, 0, 0},
                new float[] {0.11f, 0.11f, 0.11f, 0, 0},
                new float[] {0, 0, 0, 1, 0},
                new float[] {0, 0, 0, 0, 1}
            });

            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(cm);
                // The image is drawn at its own size, unscaled, with the matrix applied per pixel;
                // the using block disposes the attributes once the draw returns.
                g.DrawImage(img, new System.Drawing.Rectangle(x, y, img.Size.Width, img.Size.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        /// <summary>
        /// Draws the image at its natural size with x and y as the top-left corner; OnPaint uses it
        /// for the enabled state.
        /// </summary>
        public static void DrawNormal(Graphics g, int x, int y, Image img)
        {
            g.DrawImage(img, new System.Drawing.Rectangle(x, y, img.Size.Width, img.Size.Height), 0, 0, img.Size.Width, img.Size.Height, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Re-applies the computed size after any outside resize, so on undocked axes the control
        /// snaps back to its content size. base.OnResize runs first so Resize subscribers are
        /// raised as usual.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdateSize();
        }


        /// <summary>
        /// Разрисува контролката
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {

            base.OnPaint(e);

            // Toggle frame: fill the whole client area with the active or inactive color, then
            // paint the inner rectangle with BackColor, leaving a ring CheckFrameSize wide. For
            // 96x148 with a frame of 4, the inner fill is 88x140 at (4, 4).
            if (Mode == ButtonMode.CheckButton)
            {
                Rectangle r = this.ClientRectangle;

                if (Checked)
                {
                    using (SolidBrush sb = new SolidBrush(FastIIColors.ButtonActiveColor))
                    {
                        e.Graphics.FillRectangle(sb, r);
                    }
                }
                else
                {
                    using (SolidBrush sb = new SolidBrush(FastIIColors.ButtonInactiveColor))
                    {
                        e.Graphics.FillRectangle(sb, r);
                    }
                }

                r.Inflate(-this.checkFrameSize, -this.checkFrameSize);

                // BackColor is the hover-dependent base color. While hovered it equals
                // ButtonActiveColor, so a checked button fills evenly and an unchecked one shows
                // only the inactive ring.
                using (SolidBrush sb = new SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(sb, r);
                }
            }

            // Изчертаване на изображенито
            if (this.image != null)
            {
                if (this.ImageStyle == ButtonStyle.ImageTop)
                {
                    // Изчисляване на отместването за центриране
                    int dx = (this.iconWidth - this.image.Width) / 2;
                    int dy = (this.iconHeight - this.image.Height) / 2;

                    // Чертаене на изображението с центриране
                    if (this.Enabled)
                    {
                        DrawNormal(e.Graphics,
                            BorderWidth + dx, BorderWidth + dy,
                            this.image);
                    }
                    else
                    {
                        DrawGrayscale(e.Graphics,
                            BorderWidth + dx, BorderWidth + dy,
                            this.image);
                    }
                }

                if (this.ImageStyle == ButtonStyle.ImageLeft)
                {
                    // Изчисляване на отместването за центриране
                    int dx = (this.iconWidth - this.image.Width) / 2;
                    // ImageLeft centers vertically on the whole control height rather than the
                    // icon box, with no border offset. With height 80 and a 48-pixel image, dy =
                    // 16.
                    int dy = (this.Height - this.image.Height) / 2;

                    // Чертаене на изображението с центриране
                    if (this.Enabled)
                    {
                        DrawNormal(e.Graphics,
                            BorderWidth + dx, dy,
                            this.image);
                    }
                    else
                    {
                        DrawGrayscale(e.Graphics,
                            BorderWidth + dx, dy,
                            this.image);
                    }
                }

            }

            if (this.textLines > 0)
            {

                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    // The caption is centered both ways inside its rectangle and trimmed with an
                    // ellipsis when it overflows.
                    sf.Trimming = StringTrimming.EllipsisCharacter;


                    // Starts from the hover-driven ForeColor; a disabled button overrides it with
                    // the disabled text color.
                    var fcolor = this.ForeColor;

                    if (!this.Enabled)
                    {
                        fcolor = FastIIColors.ButtonDisabledTextColor;
                    }

                    using (Brush b = new SolidBrush(fcolor))
                    {
                        // Чертаене на надписа
                        if (this.ImageStyle == ButtonStyle.ImageTop)
                        {


                            // The text box sits under the icon at x = BorderWidth and y =
                            // 2·BorderWidth + IconHeight, which is 80 with the defaults. It is
                            // IconWidth wide and TextLines measured line heights tall.
                            e.Graphics.DrawString(this.caption,
                                this.Font, b,
                                 new System.Drawing.RectangleF(BorderWidth,
                                BorderWidth * 2 + IconHeight,
                                IconWidth,
                                TextLines * e.Graphics.MeasureString(d.dp.퀁(), this.Font).Height),
                                sf);
                        }

                        if (this.ImageStyle == ButtonStyle.ImageLeft)
                        {
                            // The text width comes from the actual control width, not TextWidth,
                            // so a button stretched by docking gives the text all the remaining
                            // space. Width 152 with the defaults leaves 152 − 88 = 64.
                            int width = Width - (3 * BorderWidth + IconWidth);

                            e.Graphics.DrawString(this.caption,
                                this.Font, b,
                                 new System.Drawing.RectangleF(
                                 (BorderWidth * 2 + IconWidth), BorderWidth,
                                width,
                                Height - BorderWidth * 2),
                                sf);
                        }

                    }
                }

            }
        }


        /// <summary>
        /// Hover switches to the active palette; changing the base BackColor causes the control to
        /// repaint with it.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            base.BackColor = FastIIColors.ButtonActiveColor;
            base.ForeColor = FastIIColors.ButtonActiveTextColor;
        }

        /// <summary>
        /// Restores the inactive palette that the constructor set.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            base.BackColor = FastIIColors.ButtonInactiveColor;
            base.ForeColor = FastIIColors.ButtonInactiveTextColor;
        }


        /// <summary>
        /// Hooked up in InitializeComponent. The repaint switches the image between normal and
        /// grayscale drawing and the caption to the disabled color.
        /// </summary>
        private void FastIIIconButton_EnabledChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FastIIIconButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = d.dp.쿻퀝();
            this.Size = new System.Drawing.Size(96, 148);
            this.EnabledChanged += new System.EventHandler(this.FastIIIconButton_EnabledChanged);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
