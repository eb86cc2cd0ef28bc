/*
 * A collapsible group panel that paints its own outer border, a caption band and a frame around
 * the content area. Its geometry is built as a chain. getDrawingRectangle shrinks the client area
 * by BorderOut, CaptionRectangle takes a band at its top sized from the caption font,
 * PanelRectangle is what remains below, and getClientVisibleRectangle shrinks that by BorderIn.
 * DisplayRectangle returns that innermost rectangle. A click inside the caption toggles Closed,
 * which hides or shows the child controls and switches Height between the collapsed caption height
 * and the saved mOpenedHeight.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using lornerex.Libs.Utils;

namespace lornerex.Libs.Ctrls
{
	using Graphics = System.Drawing.Graphics;
	public class bbGroupPanel : Panel
	{
		private System.ComponentModel.IContainer components = null;

		private string mTabText = "Caption";
		private int mBorderOut = 4;
		private int mBorderIn = 4;
		private Color mColorFrame = Color.FromArgb(146, 172, 200);
		private Color mColorCaption = Color.White;
		private Color mColorBorder = Color.FromArgb(193, 210, 227);
		private Font mCaptionFont = SystemFonts.DefaultFont;
		/// <summary>
		/// Collapsed state; it is changed only through setClosed so that the height, the saved
		/// height and the child visibility stay in step.
		/// </summary>
		private bool mClosed;
		/// <summary>
		/// Height restored on expand. Each collapse overwrites it with the current Height, so a
		/// value set through OpenedHeight while the panel is open is replaced at the next collapse.
		/// </summary>
		private int mOpenedHeight = 32;

		/// <summary>
		/// Nadpis panelu dole
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Localizable(true)]
		public string TabText
		{
			get { return mTabText; }
			set { mTabText = value; Invalidate(); }
		}

		/// <summary>
		/// Sirka borderu
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int BorderOut
		{
			get { return mBorderOut; }
			// Negative values are ignored, but the panel is repainted either way.
			set { if (value >= 0) mBorderOut = value; Invalidate(); }
		}

		/// <summary>
		/// Vnitrni okraj
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int BorderIn
		{
			get { return mBorderIn; }
			set { if (value >= 0) mBorderIn = value; Invalidate(); }
		}

		/// <summary>
		/// Barva maleho rameceku
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color ColorFrame
		{
			get { return mColorFrame; }
			set { mColorFrame = value; Invalidate(); }
		}

		/// <summary>
		/// Barva pismen nadpisu
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color ColorCaption
		{
			get { return mColorCaption; }
			set { mColorCaption = value; Invalidate(); }
		}

		/// <summary>
		/// Barva praveho kratkeho a outer okraje
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color ColorBorder
		{
			get { return mColorBorder; }
			set { mColorBorder = value; Invalidate(); }
		}

		/// <summary>
		/// Font nadpisu
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font CaptionFont
		{
			get { return mCaptionFont; }
			set { mCaptionFont = value; Invalidate(); }
		}

		/// <summary>
		/// Kdyz je true, pak se schova obsah a bude se zobrazovat jen nadpis.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Closed
		{
			get { return mClosed; }
			// Setting the current value again returns early in setClosed and changes nothing.
			set { setClosed(value); }
		}

		/// <summary>
		/// Do jake velikosti se bude scroll-ovat.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int OpenedHeight
		{
			get { return mOpenedHeight; }
			// Nothing is resized or repainted here; the value only matters at the next expand.
			set { mOpenedHeight = value; }
		}

		/// <summary>
		/// Zjisti obdelnik, kam kresli
		/// </summary>
		private Rectangle getDrawingRectangle()
		{
			Rectangle r = this.ClientRectangle;
			// Example: a 292x227 client area with BorderOut 4 gives a 284x219 rectangle at (4,4).
			r.Inflate(-BorderOut, -BorderOut);

			// zluty ram:  je s finty
			r.Width--;
			// One pixel is taken off each size because DrawRectangle covers Width+1 by Height+1
			// pixels, so the outline ends on the last pixel inside the border.
			r.Height--;

			return r;
		}

		/// <summary>
		/// Obdelnik nadpisu
		/// </summary>
		private Rectangle CaptionRectangle
		{
			get
			{
				// A new Graphics is created and the text measured on every read, and this property
				// is read several times per paint, resize and click.
				using (Graphics g = this.CreateGraphics())
				{
					Rectangle r = getDrawingRectangle();
					// The band is 1.8 times the measured height of the string from Localization.S,
					// cut down by the int cast; a measured height of 15 gives 27.
					r.Height = (int)(g.MeasureString(Localization.S("bbCommon.bbGroupPanel.CaptionRectangle.tmpGraphString", new LS(" ")), CaptionFont).Height * 1.8f);
					return r;
				}
			}
		}

		/// <summary>
		/// Herni obdelnik
		/// </summary>
		private Rectangle PanelRectangle
		{
			get
			{
				Rectangle r = getDrawingRectangle();
				r.Y += CaptionRectangle.Height;
				// If the caption band is taller than the drawing rectangle, this height becomes
				// negative.
				r.Height -= CaptionRectangle.Height;
				return r;
			}
		}

		/// <summary>
		/// Retangle, kam se obsah displeje projevi
		/// </summary>
		private Rectangle getClientVisibleRectangle()
		{
			Rectangle r = PanelRectangle;
			r.Inflate(-this.BorderIn, -this.BorderIn);
			return r;
		}

		public bbGroupPanel()
		{
			InitializeComponent();
			DoubleBuffered = true;

			BackColor = Color.FromArgb(0xef, 0xf3, 0xf8);
		}

		/// <summary>
		/// Docked and anchored children are laid out within DisplayRectangle, so they stay inside
		/// the frame and below the caption.
		/// </summary>
		public override System.Drawing.Rectangle DisplayRectangle
		{
			get
			{
				return getClientVisibleRectangle();
			}
		}

		private void mbbGroupPanel_Paint(object sender, PaintEventArgs e)
		{
			// Four strips, each BorderOut thick, run along the control's edges; with zero nothing
			// is drawn.
			if (mBorderOut > 0)
			{
				using (SolidBrush b = new SolidBrush(ColorBorder))
				{
					e.Graphics.FillRectangle(b, 0, 0, Width, mBorderOut);
					e.Graphics.FillRectangle(b, 0, 0, mBorderOut, Height);
					e.Graphics.FillRectangle(b, 0, Height - mBorderOut, Width, mBorderOut);
					e.Graphics.FillRectangle(b, Width - mBorderOut, 0, mBorderOut, Height);
				}
			}

			Rectangle cr = CaptionRectangle;
			// The text starts half the measured string width to the right of the caption's left
			// edge.
			int tx = cr.X + (int)(e.Graphics.MeasureString(Localization.S("bbCommon.bbGroupPanel.Paint.tmpGraphStringX", new LS(" ")), CaptionFont).Width / 2);
			// This centres the text vertically: a 27-pixel band and 15-pixel text give an offset
			// of 6.
			int ty = cr.Y + (int)((cr.Height - e.Graphics.MeasureString(Localization.S("bbCommon.bbGroupPanel.Paint.tmpGraphStringY", new LS(" ")), CaptionFont).Height) / 2);

			using (SolidBrush b = new SolidBrush(ColorFrame))
			{
				// The +1 makes the fill reach the same right and bottom pixels that DrawRectangle
				// would outline for cr.
				e.Graphics.FillRectangle(b, cr.Left, cr.Top, cr.Width + 1, cr.Height + 1);
			}

			using (SolidBrush b = new SolidBrush(ColorCaption))
			{
				e.Graphics.DrawString(mTabText, CaptionFont, b, tx, ty);
			}

			using (Pen p = new Pen(ColorBorder))
			{
				// Short lines in the border colour at both top corners of the caption.
				e.Graphics.DrawLine(p, cr.Left, cr.Top, cr.Left + 2, cr.Top);
				e.Graphics.DrawLine(p, cr.Left, cr.Top, cr.Left, cr.Top + 2);
				e.Graphics.DrawLine(p, cr.Right, cr.Top, cr.Right - 2, cr.Top);
				e.Graphics.DrawLine(p, cr.Right, cr.Top, cr.Right, cr.Top + 2);
			}

			using (Pen p = new Pen(ColorFrame))
			{
				e.Graphics.DrawRectangle(p, PanelRectangle);
			}
		}

		private void mbbGroupPanel_Resize(object sender, EventArgs e)
		{
			if (mClosed)
				setClosedHeight();
			Invalidate();
		}

		private void setClosedHeight()
		{
			// The collapsed height is the caption band plus the outer border above and below it.
			Height = mBorderOut * 2 + CaptionRectangle.Height;
		}

		private void setOpenedHeight()
		{
			Height = mOpenedHeight;
		}

		private void setClosed(bool closed)
		{
			if (closed == mClosed)
				return;

			// The flag is set before Height changes, so the Resize handler raised by the new
			// height already sees the new state.
			mClosed = closed;
			if (closed)
			{
				// The open height must be saved before setClosedHeight replaces Height.
				mOpenedHeight = Height;
				foreach (Control c in Controls)
					c.Hide();
				setClosedHeight();
			}
			else
			{
				setOpenedHeight();
				foreach (Control c in Controls)
					c.Show();
			}

			// The parent repaints because the change in height uncovers or covers part of it.
			if (Parent != null)
				Parent.Invalidate();
		}

		private void mbbGroupPanel_MouseDown(object sender, MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			// Only clicks inside the caption band toggle the panel; clicks elsewhere do nothing.
			if (CaptionRectangle.Contains(pt))
				setClosed(!mClosed);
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
		/// This connects the mouse-down, resize and paint handlers. The constructor calls it before
		/// turning on double buffering and setting the background colour.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// bbGroupPanel
			// 
			this.AllowDrop = true;
			this.Padding = new System.Windows.Forms.Padding(10, 20, 30, 40);
			this.Size = new System.Drawing.Size(292, 227);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mbbGroupPanel_MouseDown);
			this.Resize += new System.EventHandler(this.mbbGroupPanel_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.mbbGroupPanel_Paint);
			this.ResumeLayout(false);
		}
	}
}
