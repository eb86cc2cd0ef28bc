/*
 * A collapsible section made of three docked children: a FastCollapsePanelHeader at the top, a
 * FastIIPanel body beneath it and a 3-pixel FastCollapsePanelFooter at the bottom. Toggling the
 * header's Closed raises ClosedChanged, which can close sibling panels in the same parent and then
 * resizes this control. In fast-layout mode FastPanelLayout sizes it to header plus footer plus
 * the body's own height; otherwise CollapsePanelUnfastLayout flips between the closed height and a
 * remembered open height. Body resizes re-run the fast layout, and a failed validation shows the
 * header's validation image. The designer class lets the header and body be edited as named parts
 * at design time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;

namespace lornerex.Libs.FastII
{
	[Designer(typeof(FastCollapsePanelDesigner))]
	[ToolboxBitmap("lornerex.Libs.FastII.FastIICollapsePanel.bmp")]
	public class FastIICollapsePanel : UserControl, IFastIIDataObject
	{
		#region Local data

		/// <summary>
		/// When true outside design mode, FastPanelLayout sets the parent's client height to the
		/// sum of all its children's heights, at least 16 pixels.
		/// </summary>
		private Boolean _UpdateParentSize = false;

		/// <summary>
		/// When true, opening this panel closes every other FastIICollapsePanel in the same parent.
		/// </summary>
		private Boolean _CloseOtherPanels = true;

		private Boolean _update = false;

		/// <summary>
		/// While true, an open panel's height is recomputed in FastPanelLayout; when false, only a
		/// closed panel is resized there.
		/// </summary>
		private Boolean _SuspendAutoHeight = true;

		/// <summary>
		/// _width and _height hold the size at the last PerformLayout, so layout runs again only
		/// after a real size change.
		/// </summary>
		private Int32 _width = 0;

		private Int32 _height = 0;

		/// <summary>
		/// Height restored when opening outside fast-layout mode; overwritten with the current
		/// height each time the panel collapses that way.
		/// </summary>
		private Int32 _LastOpenedHeight = 200;

		private IContainer components = null;

		private FastCollapsePanelHeader _CollapsePanelHeader;

		private FastCollapsePanelFooter _BackFooter;

		private FastIIPanel _FastIIPanel;

		/// <summary>
		/// Event fields start as no-op delegates so the relay methods can invoke them without a
		/// null check.
		/// </summary>
		private FastIIValueChanged __OnValueChanged = new FastIIValueChanged(delegate(object a, object b) { });

		private FastIIActionInvoked __OnActionInvoked = new FastIIActionInvoked(delegate(object a, String b, object c) { });

		private FastIIValidationChanged __OnValidationChanged = new FastIIValidationChanged(delegate(object a) { });

		#endregion

		public FastIICollapsePanel()
		{
			// RegisterComponents must run first, because it creates the header, body and footer
			// that the following lines use.
			RegisterComponents();
			_CollapsePanelHeader.Dock = DockStyle.Top;
			if (_FastIIPanel.FastLayout)
			{
				FastPanelLayout();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Lays out again at load so settings applied after the constructor, such as Closed or
			// UpdateParentSize, are reflected.
			if (_FastIIPanel.FastLayout)
			{
				FastPanelLayout();
			}
		}

		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FastCollapsePanelHeader Header
		{
			get
			{
				return _CollapsePanelHeader;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FastIIPanel Panel
		{
			get
			{
				return _FastIIPanel;
			}
		}

		[DefaultValue(false)]
		public Boolean UpdateParentSize
		{
			get
			{
				return _UpdateParentSize;
			}
			set
			{
				_UpdateParentSize = value;
			}
		}

		[DefaultValue(true)]
		public Boolean CloseOtherPanels
		{
			get
			{
				return _CloseOtherPanels;
			}
			set
			{
				_CloseOtherPanels = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal Boolean DontCheckClosed
		{
			get
			{
				return _update;
			}
			set
			{
				_update = value;
			}
		}

		[DefaultValue(true)]
		public Boolean SuspendAutoHeight
		{
			get
			{
				return _SuspendAutoHeight;
			}
			set
			{
				_SuspendAutoHeight = value;
			}
		}

		/// <summary>
		/// Height with only header and footer showing; a 39-pixel header and the 3-pixel footer
		/// give 42.
		/// </summary>
		public Int32 ClosedHeight
		{
			get
			{
				return _CollapsePanelHeader.Height + _BackFooter.Height;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Int32 LastOpenedHeight
		{
			get
			{
				return _LastOpenedHeight;
			}
			set
			{
				_LastOpenedHeight = value;
			}
		}

		#endregion

		/// <summary>
		/// Example: ClosedHeight 42 and a visible body of 120 give 162. A closed panel always snaps
		/// to the closed height, while an open one is resized only when SuspendAutoHeight is true.
		/// </summary>
		private void FastPanelLayout()
		{
			_FastIIPanel.Visible = !_CollapsePanelHeader.Closed;
			Int32 new_height = ClosedHeight;
			if (_FastIIPanel.Visible)
			{
				if (_FastIIPanel.FastLayout)
				{
					new_height += _FastIIPanel.Height;
				}
				else
				{
					new_height += LastOpenedHeight;
				}
			}
			if (_CollapsePanelHeader.Closed)
			{
				if (this.Height != new_height)
				{
					this.Height = new_height;
				}
			}
			else if (SuspendAutoHeight && this.Height != new_height)
			{
				this.Height = new_height;
			}
			Int32 all_height = 0;
			if (this.Parent != null && !this.DesignMode && _UpdateParentSize)
			{
				// Sums every child of the parent, not only collapse panels, and never lets the
				// parent's client height fall below 16 pixels.
				foreach (Control c in this.Parent.Controls)
				{
					all_height += c.Height;
				}
				if (all_height < 16)
				{
					all_height = 16;
				}
				this.Parent.ClientSize = new Size(this.Parent.ClientSize.Width, all_height);
			}

			// PerformLayout runs only when the size differs from the one cached at the last
			// layout.
			if (_height != this.Height || _width != this.Width)
			{
				_height = this.Height;
				_width = this.Width;
				this.PerformLayout();
			}
			_FastIIPanel.Visible = !this.Header.Closed;
		}

		/// <summary>
		/// Decides by the current height, not by the Closed flag: at or below the closed height it
		/// expands, otherwise it collapses. Example: ClosedHeight 42 and a remembered 50, which is
		/// below 42 + 32, make the panel open to 74. MinimumSize keeps it from shrinking below
		/// header plus footer.
		/// </summary>
		private void CollapsePanelUnfastLayout()
		{
			Size min_size = this.MinimumSize;
			min_size.Height = ClosedHeight;
			this.MinimumSize = min_size;
			if (this.Height <= this.ClosedHeight)
			{
				if (_LastOpenedHeight < ClosedHeight + 32)
				{
					_LastOpenedHeight = ClosedHeight + 32;
				}
				this.Height = _LastOpenedHeight;
			}
			else
			{
				_LastOpenedHeight = this.Height;
				this.Height = ClosedHeight;
			}
		}

		private void Header_ClosedChanged(object sender, bool closed)
		{
			// Setting each sibling header's Closed raises that sibling's own ClosedChanged, which
			// runs its layout and any group handler, all before this panel lays itself out.
			if (!closed && _CloseOtherPanels && this.Parent != null)
			{
				foreach(Control c in this.Parent.Controls)
				{
					if (c is FastIICollapsePanel && c != this)
					{
						(c as FastIICollapsePanel).Header.Closed = true;
					}
				}
			}
			if (_FastIIPanel.FastLayout)
			{
				FastPanelLayout();
			}
			else
			{
				CollapsePanelUnfastLayout();
			}
		}

		/// <summary>
		/// Makes this control's height follow the body's when the body grows or shrinks in
		/// fast-layout mode.
		/// </summary>
		private void _FastIIPanel_Resize(object sender, EventArgs e)
		{
			if (_FastIIPanel.FastLayout)
			{
				FastPanelLayout();
			}
		}

		#region IFastIIDataObject Members

		public void UpdateValues(Object DataObject)
		{
			FastII.UpdateChildControlsValues(this, DataObject);
		}

		public void SetValues(Object DataObject)
		{
			FastII.SetChildControlsValues(this, DataObject);
		}

		[Category(".FastII")]
		public event FastIIValueChanged OnValueChanged
		{
			add 
			{
				FastIIValueChanged original_handler;
				FastIIValueChanged new_handler;
				FastIIValueChanged exchanged_handler;
				do
				{
					original_handler = this.__OnValueChanged;
					new_handler = (FastIIValueChanged)Delegate.Combine(original_handler, value);
					exchanged_handler = System.Threading.Interlocked.CompareExchange<FastIIValueChanged>(ref this.__OnValueChanged, new_handler, original_handler);
				}
				while (exchanged_handler != original_handler);
			}
			remove 
			{
				FastIIValueChanged original_handler;
				FastIIValueChanged new_handler;
				FastIIValueChanged exchanged_handler;
				do
				{
					original_handler = this.__OnValueChanged;
					new_handler = (FastIIValueChanged)Delegate.Remove(original_handler, value);
					exchanged_handler = System.Threading.Interlocked.CompareExchange<FastIIValueChanged>(ref this.__OnValueChanged, new_handler, original_handler);
				}
				while (exchanged_handler != original_handler);
			}
		}

		[Category(".FastII")]
		public event FastIIActionInvoked OnActionInvoked
		{
			add 
			{
				FastIIActionInvoked original_handler;
				FastIIActionInvoked new_handler;
				FastIIActionInvoked exchanged_handler;
				do
				{
					original_handler = this.__OnActionInvoked;
					new_handler = (FastIIActionInvoked)Delegate.Combine(original_handler, value);
					exchanged_handler = System.Threading.Interlocked.CompareExchange<FastIIActionInvoked>(ref this.__OnActionInvoked, new_handler, original_handler);
				}
				while (exchanged_handler != original_handler);
			}
			remove 
			{
				FastIIActionInvoked original_handler;
				FastIIActionInvoked new_handler;
				FastIIActionInvoked exchanged_handler;
				do
				{
					original_handler = this.__OnActionInvoked;
					new_handler = (FastIIActionInvoked)Delegate.Remove(original_handler, value);
					exchanged_handler = System.Threading.Interlocked.CompareExchange<FastIIActionInvoked>(ref this.__OnActionInvoked, new_handler, original_handler);
				}
				while (exchanged_handler != original_handler);
			}
		}

		[Category(".FastII")]
		public event FastIIValidationChanged OnValidationChanged
		{
			add 
			{ 
				FastIIValidationChanged original_handler;
				FastIIValidationChanged new_handler;
				FastIIValidationChanged exchanged_handler;
				do
				{
					original_handler = this.__OnValidationChanged;
					new_handler = (FastIIValidationChanged)Delegate.Combine(original_handler, value);
					exchanged_handler = System.Threading.Interlocked.CompareExchange<FastIIValidationChanged>(ref this.__OnValidationChanged, new_handler, original_handler);
				}
				while (exchanged_handler != original_handler);
			}
			remove 
			{ 
				FastIIValidationChanged original_handler;
				FastIIValidationChanged new_handler;
				FastIIValidationChanged exchanged_handler;
				do
				{
					original_handler = this.__OnValidationChanged;
					new_handler = (FastIIValidationChanged)Delegate.Remove(original_handler, value);
					exchanged_handler = System.Threading.Interlocked.CompareExchange<FastIIValidationChanged>(ref this.__OnValidationChanged, new_handler, original_handler);
				}
				while (exchanged_handler != original_handler);
			}
		}

		public void ValueChanged(Object Sender, Object Value)
		{
			this.__OnValueChanged(Sender, Value);
		}

		public void ActionInvoked(Object Sender, String ActionID, Object Params)
		{
			this.__OnActionInvoked(Sender, ActionID, Params);
		}

		/// <summary>
		/// Turns the header's validation indicator on when child validation fails and off when it
		/// passes, and returns the same result.
		/// </summary>
		public virtual Boolean ValidateValue(Boolean DeepValidation)
		{
			Boolean b = FastII.ValidateChildControls(this, DeepValidation);
			Header.ShowValidationImage = !b;
			return b;
		}

		/// <summary>
		/// Re-validates shallowly to update the header image, then notifies OnValidationChanged
		/// subscribers with this panel as the sender, not the original one.
		/// </summary>
		public void ValidationChanged(Object Sender)
		{
			ValidateValue(false);
			__OnValidationChanged(this);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and configures the three children between SuspendLayout and ResumeLayout(false),
		/// and subscribes to the body's Resize and the header's ClosedChanged, which drive all
		/// later resizing.
		/// </summary>
		private void RegisterComponents()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FastIICollapsePanel));
			_FastIIPanel = new lornerex.Libs.FastII.FastIIPanel();
			_BackFooter = new FastCollapsePanelFooter();
			_CollapsePanelHeader = new FastCollapsePanelHeader();
			SuspendLayout();

			_FastIIPanel.Dock = System.Windows.Forms.DockStyle.Top;
			_FastIIPanel.FastLayout = true;
			_FastIIPanel.Location = new System.Drawing.Point(0, 52);
			_FastIIPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			_FastIIPanel.Name = "_FastIIPanel";
			_FastIIPanel.Size = new System.Drawing.Size(650, 16);
			_FastIIPanel.TabIndex = 2;
			_FastIIPanel.UpdateParentWindowClientHeight = false;
			_FastIIPanel.Resize += new System.EventHandler(this._FastIIPanel_Resize);

			_BackFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			_BackFooter.Location = new System.Drawing.Point(0, 172);
			_BackFooter.Margin = new System.Windows.Forms.Padding(0);
			_BackFooter.Name = "_BackFooter";
			_BackFooter.Size = new System.Drawing.Size(650, 3);
			_BackFooter.TabIndex = 1;
			_BackFooter.TabStop = false;
			_BackFooter.Text = "_BackFooter";

			// Initial font and color only; the header's hover handlers replace both colors when
			// the mouse enters or leaves.
			_CollapsePanelHeader.Font = new System.Drawing.Font("Times New Roman", 9F);
			_CollapsePanelHeader.ForeColor = System.Drawing.Color.FromArgb(((byte)(55)), ((byte)(91)), ((byte)(6)));
			_CollapsePanelHeader.Text = "_CollapsePanelHeader";
			_CollapsePanelHeader.ValidationImage = ((System.Drawing.Image)(resources.GetObject("lornerex.Libs.FastII.FastCollapsePanelHeader.ValidationImage")));
			_CollapsePanelHeader.Name = "_CollapsePanelHeader";
			_CollapsePanelHeader.TabIndex = 0;
			_CollapsePanelHeader.TabStop = false;
			_CollapsePanelHeader.ClosedChanged += new lornerex.Libs.FastII.FastCollapsePanelHeader.OnClosedChanged(this.Header_ClosedChanged);

			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			// Order matters: WinForms docks the last-added control first, so the header takes the
			// top edge, the footer the bottom, and the Top-docked body sits just below the header.
			Controls.Add(_FastIIPanel);
			Controls.Add(_BackFooter);
			Controls.Add(_CollapsePanelHeader);
			Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			Name = "FastIICollapsePanel";
			Size = new System.Drawing.Size(650, 175);
			ResumeLayout(false);
		}


	}

	/// <summary>
	/// Makes the Header and Panel children individually selectable and editable at design time
	/// under those names; property filtering is left to the base class.
	/// </summary>
	public class FastCollapsePanelDesigner : ParentControlDesigner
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
			base.PreFilterProperties(properties);
		}
	}
}
