using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using lornerex.Libs.FastII.Layman;

namespace lornerex.Libs.FastII
{
    /// <summary>
    /// Base of the FastII layout engines. A ctrlFastIIControl whose parent uses one sizes itself to
    /// its content and leaves its position to the engine.
    /// </summary>
    public abstract class FastIILayout : LayoutEngine
    {
        /// <summary>
        /// Set by the hosting panel before each layout pass.
        /// </summary>
        public bool DesignMode { get; set; }

        /// <summary>
        /// Height the last layout pass needed, padding included.
        /// </summary>
        public int Height { get; protected set; }
    }

    /// <summary>
    /// Places the visible children in lines from left to right across the panel width, wrapping to a
    /// new line when a line is full. BlockStart starts a new block below the previous one, and an
    /// AutoWidth field takes a whole line.
    /// </summary>
    public class FastIIHorizontalLayout : FastIILayout
    {
        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            Control parent = container as Control;
            if (parent == null)
                return false;

            Rectangle area = parent.DisplayRectangle;
            Padding padding = parent.Padding;
            int width = area.Width - padding.Horizontal;
            if (width < 0)
                width = 0;

            bbLmVerLayout layout = new bbLmVerLayout(width);
            foreach (Control c in parent.Controls)
            {
                if (!c.Visible && !DesignMode)
                    continue;
                // A field sizes itself to its content when its parent uses a FastII layout.
                if (c is ctrlFastIIControl field)
                    field.CalculateLayout();
                bbLmItem item = new bbLmItem(c.Width, c.Height, c);
                item.Margin.Left = c.Margin.Left;
                item.Margin.Top = c.Margin.Top;
                item.Margin.Right = c.Margin.Right;
                item.Margin.Bottom = c.Margin.Bottom;
                if (c is ctrlFastIIControl f)
                {
                    item.BlockStart = f.BlockStart;
                    if (f.AutoWidth)
                    {
                        item.DesignedWidth = width - c.Margin.Horizontal;
                        item.LineStart = true;
                        item.LineEnd = true;
                    }
                }
                layout.AddItem(item);
            }

            layout.CalculateLayout(area.X + padding.Left, area.Y + padding.Top);

            foreach (bbLmItem item in layout.Items)
            {
                Control c = item.RefObject as Control;
                if (c != null && c.Bounds != item.AbsolutePosition)
                    c.Bounds = item.AbsolutePosition;
            }

            Height = layout.Position.Height + padding.Vertical;
            return false;
        }
    }
}
