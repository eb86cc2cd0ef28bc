/*
 * Stacks FastIICollapsePanel children as an accordion: each added panel starts closed and its
 * header's ClosedChanged is wired to UpdateLayout, which docks every panel to the top and gives
 * the open panel whatever client height the closed ones leave. UpdateLayout also switches each
 * child to rules under which opening a panel closes its siblings and a click cannot close an open
 * header. On load, and whenever no panel is found open, one panel is opened. Data transfer and
 * validation are handed to FastII helpers for all child controls, and value and action
 * notifications are relayed to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace lornerex.Libs.FastII
{
	[Designer(typeof(FastCollapsePanelDesigner))]
	[ToolboxBitmap("lornerex.Libs.FastII.FastIICollapseGroupParentPanel.bmp")]
	public class FastIICollapseGroupParent : UserControl, IFastIIDataObject
	{
		#region control

		/// <summary>
		/// Hidden from the property grid and given an empty setter, so assignments have no effect;
		/// the constructor writes base.BackColor directly.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
			}
		}

		/// <summary>
		/// Same as BackColor: reads pass through, assignments are ignored.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
			}
		}

		#endregion

		private IContainer components;

		/// <summary>
		/// Both event fields start as no-op delegates, so ValueChanged and ActionInvoked can invoke
		/// them without a null check.
		/// </summary>
		private FastIIValueChanged __OnValueChanged = new FastIIValueChanged(delegate(object a, object b) { });
		private FastIIActionInvoked __OnActionInvoked = new FastIIActionInvoked(delegate(object a, String b, object c) { });

		public FastIICollapseGroupParent()
		{
			InitializeComponent();
			base.BackColor = FastIIColors.InactiveCaptionColor(FastIIColors.Style.NormalOne);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			OpenFirstPanel();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// A new panel is closed before the handler is attached, so that first assignment does
			// not run UpdateLayout here; the panel still lays itself out as closed through its own
			// handler.
			if (e.Control is FastIICollapsePanel)
			{
				(e.Control as FastIICollapsePanel).Header.Closed = true;
				(e.Control as FastIICollapsePanel).Header.ClosedChanged += new FastCollapsePanelHeader.OnClosedChanged(this.Header_ClosedChanged);
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			// A new delegate for the same method and target compares equal, so this removes the
			// one added in OnControlAdded.
			if (e.Control is FastIICollapsePanel)
			{
				(e.Control as FastIICollapsePanel).Header.ClosedChanged -= new FastCollapsePanelHeader.OnClosedChanged(this.Header_ClosedChanged);
			}
			base.OnControlRemoved(e);
		}

		private void Header_ClosedChanged(object sender, bool closed)
		{
			this.UpdateLayout();
		}

		/// <summary>
		/// The loop keeps overwriting first_panel, so the panel opened is the last
		/// FastIICollapsePanel in Controls order; with none, it returns null and nothing changes.
		/// Opening it raises ClosedChanged and so re-runs UpdateLayout.
		/// </summary>
		public FastIICollapsePanel OpenFirstPanel()
		{
			FastIICollapsePanel first_panel = null;

			foreach (Control control in Controls)
			{
				FastIICollapsePanel panel = control as FastIICollapsePanel;
				if (panel != null)
				{
					first_panel = panel;
				}
			}
			if (first_panel != null)
			{
				first_panel.Header.Closed = false;
			}
			return first_panel;
		}

		/// <summary>
		/// Returns the first open panel in Controls order; if all are closed it opens one through
		/// OpenFirstPanel, so reading this property can change state and raise ClosedChanged.
		/// </summary>
		public FastIICollapsePanel OpenedPanel
		{
			get
			{
				foreach (Control control in Controls)
				{
					FastIICollapsePanel panel = control as FastIICollapsePanel;
					if (panel != null && !panel.Header.Closed)
					{
						return panel;
					}
				}
				return OpenFirstPanel();
			}
		}

		/// <summary>
		/// Re-applies the accordion flags on every pass and sums ClosedHeight of the closed panels;
		/// the open panel gets the rest. Example: client height 300, no padding and two closed
		/// panels of 42 each leave 300 - 84 = 216 for the open one.
		/// </summary>
		public void UpdateLayout()
		{
			Int32 closed_height = 0;

			foreach (Control control in Controls)
			{
				FastIICollapsePanel panel = control as FastIICollapsePanel;
				if (panel != null)
				{
					if (panel.Dock != DockStyle.Top)
					{
						panel.Dock = DockStyle.Top;
					}

					// These flags make each panel resize itself while open, close its siblings
					// when opened, and ignore header clicks that would close it.
					panel.SuspendAutoHeight = true;
					panel.DontCheckClosed = true;
					panel.CloseOtherPanels = true;
					panel.Header.DontCheckClosed = true;

					if (panel.Header.Closed)
					{
						closed_height += panel.ClosedHeight;
					}
				}
			}

			FastIICollapsePanel opened_panel = this.OpenedPanel;
			if (opened_panel != null)
			{
				opened_panel.Height = this.ClientSize.Height - closed_height - this.Padding.Vertical;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// A new client size changes the space left for the open panel, so the split is
			// recomputed.
			UpdateLayout();
		}

		#region IFastIIDataObject Members

		/// <summary>
		/// Values are read from and written to DataObject by FastII helpers that walk this
		/// control's children.
		/// </summary>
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

		public void ValueChanged(Object Sender, Object Value)
		{
			this.__OnValueChanged(Sender, Value);
		}

		public void ActionInvoked(Object Sender, String ActionID, Object Params)
		{
			this.__OnActionInvoked(Sender, ActionID, Params);
		}

		public virtual Boolean ValidateValue(Boolean DeepValidation)
		{
			return FastII.ValidateChildControls(this, DeepValidation);
		}

		/// <summary>
		/// Runs a shallow validation and discards the result; the group raises no event of its own
		/// here.
		/// </summary>
		public void ValidationChanged(Object Sender)
		{
			ValidateValue(false);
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
		/// Sets font-based autoscaling against a 6x13 base and a default size of 433x114;
		/// ResumeLayout(false) skips an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// FastIICollapseGroupParent
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "FastIICollapseGroupParent";
			Size = new System.Drawing.Size(433, 114);
			ResumeLayout(false);

		}
	}
}
