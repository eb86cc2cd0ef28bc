/*
 * A clickable caption bar docked to the top of a collapsible panel: each click flips Closed, and
 * every assignment to Closed raises ClosedChanged with the new value, which is how owners learn to
 * collapse or expand. Its height comes from the font and the two images and is re-imposed on every
 * resize, so outside code cannot change it. Painting places an optional image at the left, the
 * text after it and, when ShowValidationImage is on, the validation image at the right edge.
 * Hovering swaps between the active and inactive caption colors of the chosen Style. The designer
 * class at the end hides a list of properties from the property grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.ComponentModel;

namespace lornerex.Libs.FastII
{
	using Graphics = System.Drawing.Graphics;
	[Designer(typeof(FastCollapsePanelHeaderDesigner))]
	[ToolboxItem(false)]
	public class FastCollapsePanelHeader : Control
	{
		private FastIIColors.Style _Style;

		private Image _Image;

		private Image _ValidationImage;

		private Boolean _ShowValidationImage;

		/// <summary>
		/// Internal, so code in the same assembly can change it directly, bypassing the Closed
		/// setter and its event.
		/// </summary>
		internal Boolean _closed;

		/// <summary>
		/// When set, clicks on an open header are ignored, so the user can open it but not close
		/// it.
		/// </summary>
		private Boolean _dont_check;

		#region Event Handling

		public delegate void OnClosedChanged(Object sender, Boolean closed);
		private OnClosedChanged __OnClosedChanged;
		/// <summary>
		/// Add and remove swap the delegate with a compare-and-exchange loop: if another thread
		/// replaced the field between the read and the exchange, the loop re-reads and retries, so
		/// no subscription is lost.
		/// </summary>
		public event OnClosedChanged ClosedChanged
		{
			add 
			{
				OnClosedChanged original_handler;
				OnClosedChanged new_handler;
				OnClosedChanged exchanged_handler;
				do
				{
					original_handler = this.__OnClosedChanged;
					new_handler = (OnClosedChanged)Delegate.Combine(original_handler, value);
					exchanged_handler = System.Threading.Interlocked.CompareExchange<OnClosedChanged>(ref this.__OnClosedChanged, new_handler, original_handler);
				}
				while (exchanged_handler != original_handler);
			}
			remove 
			{
				OnClosedChanged original_handler;
				OnClosedChanged new_handler;
				OnClosedChanged exchanged_handler;
				do
				{
					original_handler = this.__OnClosedChanged;
					new_handler = (OnClosedChanged)Delegate.Remove(original_handler, value);
					exchanged_handler = System.Threading.Interlocked.CompareExchange<OnClosedChanged>(ref this.__OnClosedChanged, new_handler, original_handler);
				}
				while (exchanged_handler != original_handler);
			}
		}

		#endregion

		#region Public properties

		[DefaultValue(FastIIColors.Style.NormalOne)]
		[Category("Appearance")]
		public FastIIColors.Style Style
		{
			get
			{
				return _Style;
			}
			// Resets both colors to the inactive pair of the new style; the hover handlers switch
			// to the active pair later.
			set
			{
				_Style = value;
				BackColor = FastIIColors.InactiveCaptionColor(_Style);
				ForeColor = FastIIColors.InactiveCaptionTextColor(_Style);
			}
		}

		[DefaultValue(null)]
		[Category("Appearance")]
		public Image Image
		{
			get
			{
				return _Image;
			}
			set
			{
				_Image = value;
				Invalidate();
				// A taller image can raise the header height, because AdjustHeight takes the
				// tallest of text and images.
				AdjustHeight();
			}
		}

		[DefaultValue(null)]
		[Category("Appearance")]
		public Image ValidationImage
		{
			get
			{
				return _ValidationImage;
			}
			set
			{
				// Only repaints; the height is recomputed on the next font change, resize or Image
				// assignment.
				_ValidationImage = value;
				Invalidate();
			}
		}

		[DefaultValue(false)]
		[Category("Appearance")]
		public Boolean ShowValidationImage
		{
			get
			{
				return _ShowValidationImage;
			}
			set
			{
				_ShowValidationImage = value;
				Invalidate();
			}
		}

		[DefaultValue(false)]
		[Category("Behavior")]
		public Boolean Closed
		{
			get
			{
				return _closed;
			}
			set
			{
				// ClosedChanged is raised on every assignment, even when the value is unchanged,
				// so subscribers see repeated notifications.
				_closed = value;
				if (__OnClosedChanged != null)
				{
					__OnClosedChanged(this, _closed);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal Boolean DontCheckClosed
		{
			get
			{
				return _dont_check;
			}
			set
			{
				_dont_check = value;
			}
		}

		#endregion

		#region Constructor

		public FastCollapsePanelHeader()
		{
			Dock = DockStyle.Top;
			BackColor = FastIIColors.InactiveCaptionColor(_Style);
			ForeColor = FastIIColors.InactiveCaptionTextColor(_Style);
			Font = SystemFonts.CaptionFont;
			AdjustHeight();
		}

		#endregion

		/// <summary>
		/// Height is the tallest of the text line, Image and ValidationImage, plus one more text
		/// line of padding; a 15-pixel line and a 24-pixel image give 24 + 15 = 39. Setting Height
		/// re-enters OnResize, which calls this again, but the second pass finds the height equal
		/// and stops.
		/// </summary>
		private void AdjustHeight()
		{
			using (Graphics g = this.CreateGraphics())
			{
				Int32 big_height = (Int32)g.MeasureString("Um", Font).Height;
				Int32 new_height = big_height;
				if (_Image != null && new_height < _Image.Height)
				{
					new_height = _Image.Height;
				}
				if (_ValidationImage != null && new_height < _ValidationImage.Height)
				{
					new_height = _ValidationImage.Height;
				}
				new_height += big_height;

				if (this.Height != new_height)
				{
					this.Height = new_height;
					Invalidate();
				}
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			// Recomputes the height before the base raises FontChanged, so listeners already see
			// the new height.
			AdjustHeight();
			base.OnFontChanged(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			AdjustHeight();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// The measured height of a sample string sets the text's vertical placement and,
			// halved, the margin used at the left edge, between image and text, and at the right
			// edge.
			Int32 offset_height = (Int32)e.Graphics.MeasureString("{Тп", Font).Height;
			Int32 offset_margin = offset_height / 2;

			Int32 offset_x = offset_margin;
			Int32 offset_y = 0;


			// Рисовать картинку.
			if (_Image != null)
			{
				// Centers the image vertically; for a header of 39 and an image of 24, y = 7, and
				// the text then starts after the image plus one margin.
				offset_y = (this.Height - _Image.Height) / 2;
				e.Graphics.DrawImageUnscaled(_Image, offset_x, offset_y, _Image.Width, _Image.Height);
				offset_x += _Image.Width + offset_margin;
			}

			// Рисовать текст.
			using (SolidBrush brush = new SolidBrush(ForeColor))
			{
				offset_y = (Height - offset_height) / 2;
				e.Graphics.DrawString(Text, Font, brush, offset_x, offset_y);
			}

			// Рисовать проверочную картинку
			if (_ValidationImage != null && _ShowValidationImage)
			{
				offset_y = (this.Height - _ValidationImage.Height) / 2;
				// Right-aligns the validation image one margin from the right edge; it is drawn
				// after the text, so it paints over long text.
				offset_x = this.Width - offset_margin - _ValidationImage.Width;
				e.Graphics.DrawImageUnscaled(_ValidationImage, offset_x, offset_y, _ValidationImage.Width, _ValidationImage.Height);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			BackColor = FastIIColors.ActiveCaptionColor(_Style);
			ForeColor = FastIIColors.ActiveCaptionTextColor(_Style);
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			BackColor = FastIIColors.InactiveCaptionColor(_Style);
			ForeColor = FastIIColors.InactiveCaptionTextColor(_Style);
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			// With DontCheckClosed set, clicking an open header does nothing; in every other case
			// the click toggles Closed and raises ClosedChanged.
			if (_dont_check && !Closed)
			{
				return;
			}
			Closed = !Closed;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}
	}
	/// <summary>
	/// Designer that, when the designed control is a FastIICollapsePanel, makes its Header and
	/// Panel editable at design time, and hides the listed properties.
	/// </summary>
	public class FastCollapsePanelHeaderDesigner : ParentControlDesigner
	{
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize(component);
			if (this.Control is FastIICollapsePanel)
			{
				EnableDesignMode((this.Control as FastIICollapsePanel).Header, "Header");
				EnableDesignMode((this.Control as FastIICollapsePanel).Panel, "Panel");
			}
		}

		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			// Removes these names from the properties the designer exposes; a name that is not
			// present is ignored by the dictionary.
			base.PreFilterProperties(properties);
			properties.Remove("Percent");
			properties.Remove("Sum2");
			properties.Remove("MaxLength");
			properties.Remove("MaxLen");
			properties.Remove("MaxValue");
			properties.Remove("MaxValue");
			properties.Remove("BackColor");
			properties.Remove("ForeColor");
			properties.Remove("Font");
			properties.Remove("RightToLeft");
			properties.Remove("AllowDrop");
			properties.Remove("Dock");
			properties.Remove("Cursor");
			properties.Remove("TabIndex");
			properties.Remove("HiddenProperty1");
			properties.Remove("HiddenProperty2");
		}
	}
}
