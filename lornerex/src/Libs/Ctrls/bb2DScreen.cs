using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace lornerex.Libs.Ctrls
{
	using Graphics = System.Drawing.Graphics;
	/// <summary>
	/// Draws through OnRenderView with millimetre page units and the view matrix mTransform. The
	/// wheel zooms and a right-button drag pans.
	/// </summary>
	public class bb2DScreen : UserControl
	{
		/// <summary>
		/// Delegate, do ktere se vrati ovladaci prvek pro vypocet jeho okna
		/// </summary>
		public delegate void RenderView(Graphics g);
		public event RenderView OnRenderView;

		private System.ComponentModel.IContainer components = null;

		Matrix mTransform = new Matrix();
		PointF mMousePos = new PointF(0, 0);
		Bitmap mBitmap = null;

		public bb2DScreen()
		{
			InitializeComponent();
			DoubleBuffered = true;
			this.MouseWheel += new MouseEventHandler(mbb2DScreen_MouseWheel);
		}

		/// <summary>
		/// Priblizeni pohledu
		/// </summary>
		/// <param name="scale">Velikost scalovani 1.1f ci 0.9</param>
		/// <param name="toX">bod zoomu X</param>
		/// <param name="ToY">bod zoomu Y</param>
		public void ViewZoom(float scale, float toX, float ToY)
		{
			// Matrix.Multiply prepends by default, so a point is moved by -to, scaled, then moved
			// back, and the world point (toX, ToY) stays put. With scale 2 about (10,10), (10,10)
			// stays and (12,10) goes to (14,10).
			Matrix mt = new Matrix();
			mt.Translate(toX, ToY);
			mTransform.Multiply(mt);

			mt.Reset();
			mt.Scale(scale, scale);
			mTransform.Multiply(mt);

			mt.Reset();
			mt.Translate(-toX, -ToY);
			mTransform.Multiply(mt);

			Invalidate();
		}

		/// <summary>
		/// Pretransformuje bod delaneho obrazu na skutecny
		/// </summary>
		public PointF ScreenToWorld(int x, int y)
		{
			// While a bitmap render is active, the bitmap's Graphics gives the mapping, so its
			// resolution is used rather than the screen's.
			using (Graphics g = mBitmap != null ? Graphics.FromImage(mBitmap) : this.CreateGraphics())
			{
				// Device pixels to page millimetres, then back through the view matrix (Mono's
				// libgdiplus has no Graphics.TransformPoints).
				PointF[] pts = { new PointF(x * 25.4f / g.DpiX, y * 25.4f / g.DpiY) };
				using (Matrix m = mTransform.Clone())
				{
					m.Invert();
					m.TransformPoints(pts);
				}
				return pts[0];
			}
		}

		/// <summary>
		/// Prevede veliskost na pixelech vuci aktualnimu zoomu
		/// </summary>
		public double ScreenSizeToWorldSize(int size)
		{
			// Measured along Y only. Every scale set in this class is the same on both axes.
			PointF P1 = ScreenToWorld(0, 0);
			PointF P2 = ScreenToWorld(0, size);

			return lornerex.Libs.Utils.bbMath2D.DelkaUsecky(P1.X, P1.Y, P2.X, P2.Y);
		}

		/// <summary>
		/// Vraci aktualni celou vykreslovaci rovinu v nove Rect rectangle
		/// </summary>
		public RectangleF WorldRect{
			get{
				if (mBitmap != null)
				{
					PointF P1 = ScreenToWorld(0, 0);
					PointF P2 = ScreenToWorld(mBitmap.Width, mBitmap.Height);
					return new RectangleF(P1.X, P1.Y, P2.X - P1.X, P2.Y - P1.Y);
				}
				else
				{
					PointF P1 = ScreenToWorld(0, 0);
					PointF P2 = ScreenToWorld(this.Width, this.Height);
					return new RectangleF(P1.X, P1.Y, P2.X - P1.X, P2.Y - P1.Y);
				}
			}
		}

		/// <summary>
		/// Zmeni polohu pohledu dle zadane hodnoty
		/// </summary>
		/// <param name="AddX">o kolik jednotek vzdaleny posun v ose X</param>
		/// <param name="AddY">o kolik jednotek vzdaleny posun v ose Y</param>
		public void ViewMove(float AddX, float AddY)
		{
			// Prepended, so the offset is in world units, applied before the scale, not in pixels.
			Matrix mt = new Matrix();
			mt.Translate(AddX, AddY);
			mTransform.Multiply(mt);
			Invalidate();
		}

		private void PrepareGraphics(Graphics g)
		{
			// At identity, one world unit is one millimetre. Pixels convert through the device
			// DPI.
			g.PageUnit = GraphicsUnit.Millimeter;
			g.ResetTransform();
			g.MultiplyTransform(mTransform);
		}

		/// <summary>
		/// Obrazek se vycentruje nad pozici v absolutnich jednotkach
		/// </summary>
		public void ViewCenterObject(float x, float y, float width, float height)
		{
			RectangleF wr = WorldRect;

			// hodnoty pro posunuti
			float Stredx = wr.X + (wr.Width / 2);
			float Stredy = wr.Y + (wr.Height / 2);

			float OStredx = x + width / 2;
			float OStredy = y + height / 2;

			// posunuti bodu
			Matrix mf = new Matrix();
			// This does not repaint. ViewFitToRect invalidates after calling it.
			mf.Translate(Stredx - OStredx, Stredy - OStredy);
			mTransform.Multiply(mf);
		}

		/// <summary>
		/// Zobrazi ovladaci prvek tak, aby se cele zadane Rectangle vejlo do okna
		/// </summary>
		/// <param name="borderproc">velikost okraje v procentech</param>
		public void ViewFitToRect(float x, float y, float width, float height, float borderproc)
		{
			// resetnuti transformace
			mTransform.Reset();

			// zjisteni aktualni velikosti pohledu
			RectangleF wr = WorldRect;

			// pomer pohledu
			float pw = (wr.Width / width) * (1 - (borderproc / 100));
			// wr was read after the reset, so it is the view size at scale 1. A 200-wide view, a
			// 100-wide rect and 10 % border give 2 × 0.9 = 1.8.
			float ph = (wr.Height / height) * (1 - (borderproc / 100));

			float p = 1.0f;
			// The smaller ratio makes the rect fit on both axes. A zero width or height makes that
			// ratio infinite, so the other axis decides.
			if (pw < ph)
				p = pw;
			else
				p = ph;

			// nova matice
			Matrix mt = new Matrix();
			mt.Scale(p, p);

			// nastaveni nove matrix
			mTransform.Multiply(mt);

			// Runs after the scale so that WorldRect reflects the new zoom.
			ViewCenterObject(x, y, width, height);

			Invalidate();
		}

		/// <summary>
		/// Nastavi zoom na danou procentualni velikost
		/// </summary>
		public void ViewScaleProc(float procent)
		{
			mTransform.Reset();
			// 100 gives the identity transform.
			mTransform.Scale(procent / 100, procent / 100);
			Invalidate();
		}

		private void mbb2DScreen_MouseMove(object sender, MouseEventArgs e)
		{
			PointF pos = ScreenToWorld(e.X, e.Y);

			if (e.Button == MouseButtons.Right)
			{
				// Both points are under the old transform, so moving by their difference keeps the
				// grabbed world point under the cursor.
				ViewMove(pos.X - mMousePos.X, pos.Y - mMousePos.Y);
				// Recomputed under the new transform so the next move does not add the same offset
				// again.
				pos = ScreenToWorld(e.X, e.Y);
				Invalidate();
			}

			mMousePos = pos;
		}

		private void mbb2DScreen_MouseWheel(object sender, MouseEventArgs e)
		{
			// Only the sign of Delta counts, so each event zooms 10 % about the last position
			// recorded by MouseMove.
			if (e.Delta > 0)
				ViewZoom(1.1f, mMousePos.X, mMousePos.Y);
			else
				ViewZoom(0.9f, mMousePos.X, mMousePos.Y);

			Invalidate();
		}

		private void mbb2DScreen_Paint(object sender, PaintEventArgs e)
		{
			PrepareGraphics(e.Graphics);

			try
			{
				if (OnRenderView != null)
					OnRenderView(e.Graphics);
			}
			catch (Exception ex)
			{
				// PageUnit stays millimetres, so the message sits 4 mm from the corner.
				e.Graphics.ResetTransform();
				e.Graphics.DrawString(ex.Message, Font, Brushes.Blue, 4, 4);
			}
		}

		public void BitmapRenderBegin(Bitmap bmp)
		{
			mBitmap = bmp;
		}

		/// <summary>
		/// Requires BitmapRenderBegin first. With no bitmap set, Graphics.FromImage throws.
		/// </summary>
		public void BitmapRender()
		{
			using (Graphics g = Graphics.FromImage(mBitmap))
			{
				PrepareGraphics(g);

				if (OnRenderView != null)
					OnRenderView(g);
			}
		}

		public void BitmapRenderEnd()
		{
			mBitmap = null;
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
			// 
			// bb2DScreen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "bb2DScreen";
			this.Size = new System.Drawing.Size(454, 447);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mbb2DScreen_MouseMove);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.mbb2DScreen_Paint);
			this.ResumeLayout(false);
		}
	}
}
