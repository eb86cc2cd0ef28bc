/*
 * Defines the base layout element: a box with a designed size, a margin, and placement flags that
 * containers read. Position is relative to the parent and includes the margin. AbsolutePosition is
 * the inner box without the margin, offset by the parent's absolute origin. Containers override
 * the virtual sizing methods to pass size changes down to their children.
 */
namespace lornerex.Libs.FastII.Layman
{
    using System.Drawing;

    public class bbLmItem
    {
        object refObject;
        public enum bbLmItemPositionMode { Normal, Start, End };
        public bbLmItemPositionMode PositionMode = bbLmItemPositionMode.Normal;
        public enum bbLmItemAlignMode { Start, Middle, End };
        public bbLmItemAlignMode HorizontalAlign = bbLmItemAlignMode.Start;
        public bbLmItemAlignMode VerticalAlign = bbLmItemAlignMode.Start;
        public bool BlockStart;
        public bool LineStart;
        public bool LineEnd;
        public bool AutoWidth;
        public bool AutoHeight;
        int designedWidth;
        int designedHeight;

        public object RefObject
        {
            get { return refObject; }
            set { refObject = value; }
        }

        public bbLmMargin Margin = new bbLmMargin();

        /// <summary>
        /// Rectangle is a struct, so code writes Position.X and similar in place; this works only
        /// because Position is a field, not a property.
        /// </summary>
        public Rectangle Position = new System.Drawing.Rectangle(0, 0, 0, 0);
        public Rectangle AbsolutePosition = new System.Drawing.Rectangle(0, 0, 0, 0);

        public bbLmItem()
        {
        }

        public bbLmItem(int Width, int Height)
        {
            designedWidth = Width;
            designedHeight = Height;
        }

        public bbLmItem(int Width, int Height, object refObject)
        {
            designedWidth = Width;
            designedHeight = Height;
            this.refObject = refObject;
        }

        public bbLmItem(int Width, int Height, object refObject, bbLmItemPositionMode Align)
        {
            designedWidth = Width;
            designedHeight = Height;
            this.refObject = refObject;
            this.PositionMode = Align;
        }

        public Rectangle AbsolutePositionWithMargin
        {
            get { return new Rectangle(
                AbsolutePosition.X - Margin.Left, 
				AbsolutePosition.Y - Margin.Top, 
				AbsolutePosition.Width + Margin.Width, 
				AbsolutePosition.Height + Margin.Height); }
        }

        protected void UpdateSizes(bbLmItem i)
        {
            // Grows, never shrinks, so that the inner area covers the child's right and bottom
            // edges. A width of 30, a margin width of 4 and a child ending at 50 give a width of
            // 54.
            if (Position.Width - Margin.Width < i.Position.Right)
                Position.Width = i.Position.Right + Margin.Width;

            if (Position.Height - Margin.Height < i.Position.Bottom)
                Position.Height = i.Position.Bottom + Margin.Height;
        }

        internal virtual void CalculateDesignedSize()
        {
            // The origin resets to 0 so the container can place the item. The margin is added on
            // both sides, so designed 40 with a margin of 2 on each side gives a width of 44.
            Position.X = 0;
            Position.Y = 0;
            Position.Width = designedWidth + Margin.Width;
            Position.Height = designedHeight + Margin.Height;
        }

        internal virtual void CalculateAbsoluteSize(int addX, int addY)
        {
            // With Position (10,5,44,24), a margin of 2 on each side and a parent origin of
            // (100,50), the absolute box is (112,57,40,20), and AbsolutePositionWithMargin gives
            // back (110,55,44,24).
            AbsolutePosition.X = Position.X + addX + Margin.Left;
            AbsolutePosition.Y = Position.Y + addY + Margin.Top;
            AbsolutePosition.Width = Position.Width - Margin.Width;
            AbsolutePosition.Height = Position.Height - Margin.Height;
        }

        internal virtual void UpdateWidth(int addx)
        {
            this.Position.Width += addx;
        }

        internal virtual void UpdateHeight(int addy)
        {
            this.Position.Height += addy;
        }

        public int DesignedWidth
        {
            get
            {
                return designedWidth;
            }
            set
            {
                designedWidth = value;
            }
        }

        public int DesignedHeight
        {
            get
            {
                return designedHeight;
            }
            set
            {
                designedHeight = value;
            }
        }
    }
}
