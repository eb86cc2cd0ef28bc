/*
 * Draws a 3-pixel strip docked to the bottom of its parent, with a one-pixel line in the active
 * caption color of the NormalOne style, and forces that height back after every resize.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lornerex.Libs.FastII
{
	[ToolboxItem(false)]
	public class FastCollapsePanelFooter : Control
	{
		public FastCollapsePanelFooter()
		{
			Dock = DockStyle.Bottom;
			AdjustHeight();
		}

		private void AdjustHeight()
		{
			int new_height = 3;
			if (this.Height != new_height)
			{
				this.Height = new_height;
				Invalidate();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			AdjustHeight();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (System.Drawing.Pen pen = new System.Drawing.Pen(FastIIColors.ActiveCaptionColor(FastIIColors.Style.NormalOne)))
			{
				e.Graphics.DrawLine(pen, 0, 1, Width, 1);
			}
		}
	}
}
