/*
 * A self-painted button with an image and text. Each paint layers a half-transparent SelColor fill
 * while the button is checked, then a vertical hover gradient while the mouse is over it. After
 * that it draws the image at the left padding and the text after it, both centred vertically.
 * Mouse enter and leave flip the hover flag and repaint. A click flips the checked state only when
 * Autocheck is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace lornerex.Libs.Ctrls
{
	public class bbGroupPanelImageButton : UserControl
	{
		private System.ComponentModel.IContainer components = null;

		private string mButtonText = "Button";
		private System.Drawing.Image mImage;
		private Color mSelColor = Color.SteelBlue;
		private bool mChecked;
		private bool mAutocheck;
		private Keys mShortcutKeys;
		/// <summary>
		/// True between MouseEnter and MouseLeave; it turns on the hover gradient.
		/// </summary>
		private bool mGotMouse;

		/// <summary>
		/// Text, zobrazeny vedle obrazku
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Localizable(true)]
		public string ButtonText
		{
			get { return mButtonText; }
			set { mButtonText = value; Invalidate(); }
		}

		/// <summary>
		/// Obrazek, zobrazen vlevo od textu buttonu
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Drawing.Image Image
		{
			get { return mImage; }
			set { mImage = value; Invalidate(); }
		}

		/// <summary>
		/// Barva, kterou se obdelnik vyplni, kdyz je v checked state
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color SelColor
		{
			get { return mSelColor; }
			// This does not repaint, so a new colour shows at the next repaint.
			set { mSelColor = value; }
		}

		/// <summary>
		/// Vrati jestli je button zaskrtnuty
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Checked
		{
			get { return mChecked; }
			set { mChecked = value; Invalidate(); }
		}

		/// <summary>
		/// Jestli se button po kliknuti defisne state
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Autocheck
		{
			get { return mAutocheck; }
			set { mAutocheck = value; }
		}

		/// <summary>
		/// Shortcut, ktery se pro tento button pouzije, na 2, pro tlacitka zde, nema vyznam
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Keys ShortcutKeys
		{
			get { return mShortcutKeys; }
			set { mShortcutKeys = value; }
		}

		public bbGroupPanelImageButton()
		{
			InitializeComponent();
		}

		private void mbbGroupPanelImageButton_MouseEnter(object sender, EventArgs e)
		{
			mGotMouse = true;
			Invalidate();
		}

		private void mbbGroupPanelImageButton_MouseLeave(object sender, EventArgs e)
		{
			mGotMouse = false;
			Invalidate();
		}

		private void mbbGroupPanelImageButton_Paint(object sender, PaintEventArgs e)
		{
			if (mChecked)
			{
				// Alpha 128 lets about half of the background show through the SelColor fill.
				using (Brush b = new SolidBrush(System.Drawing.Color.FromArgb(128, SelColor)))
				{
					e.Graphics.FillRectangle(b, ClientRectangle);
				}
			}

			if (mGotMouse)
			{
				// The gradient runs from transparent at the top to SelColor at the bottom. It is
				// drawn after the checked fill, so both layers show when the button is checked and
				// hovered.
				using (LinearGradientBrush b = new LinearGradientBrush(this.ClientRectangle, Color.Transparent, SelColor, LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(b, ClientRectangle);
				}
			}

			int txImgPos = 0;
			if (mImage != null)
			{
				// Centring example: a 26-pixel-high button and a 16-pixel image give y = 5. The
				// image is drawn at its own size.
				int y = (int)Math.Round((float)(this.ClientRectangle.Height - mImage.Height) / 2);
				e.Graphics.DrawImage(mImage, Padding.Left, y, mImage.Width, mImage.Height);
				// The text starts one and a quarter image widths after the padding; a 16-pixel
				// image gives 20.
				txImgPos = mImage.Width + mImage.Width / 4;
			}

			int tstp = (int)Math.Round((float)(ClientRectangle.Height - e.Graphics.MeasureString(mButtonText, Font).Height) / 2);
			using (SolidBrush b = new SolidBrush(this.ForeColor))
				e.Graphics.DrawString(mButtonText, Font, b, Padding.Left + txImgPos, tstp);
		}

		private void mbbGroupPanelImageButton_Click(object sender, EventArgs e)
		{
			// Without Autocheck, Checked changes only through the property.
			if (mAutocheck)
			{
				mChecked = !mChecked;
				Invalidate();
			}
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
		/// Padding.Left of 4 becomes the left offset for both the image and the text.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// bbGroupPanelImageButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "bbGroupPanelImageButton";
			this.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.Size = new System.Drawing.Size(167, 26);
			this.Click += new System.EventHandler(this.mbbGroupPanelImageButton_Click);
			this.MouseEnter += new System.EventHandler(this.mbbGroupPanelImageButton_MouseEnter);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.mbbGroupPanelImageButton_Paint);
			this.MouseLeave += new System.EventHandler(this.mbbGroupPanelImageButton_MouseLeave);
			this.ResumeLayout(false);
		}
	}
}
