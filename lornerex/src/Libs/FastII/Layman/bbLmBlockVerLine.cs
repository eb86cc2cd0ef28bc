/*
 * Lays out items top to bottom in one column of fixed height. AddItem stacks each item downward
 * from PosY at the column's X and widens the column to the widest item. AlignItems stretches
 * auto-height items into spare height, fits widths, then shifts the column by its vertical
 * alignment. UpdateWidth widens the column later and re-fits widths, which is how a containing
 * block passes extra width down.
 */
namespace lornerex.Libs.FastII.Layman
{
    using System;
    using System.Collections.Generic;

    public class bbLmBlockVerLine
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        /// <summary>
        /// Next free y for AddItem; it starts at Y.
        /// </summary>
        public int PosY;
        public List<bbLmItem> Items = new List<bbLmItem>();

        public bbLmBlockVerLine(int X, int Y, int Height)
        {
            this.X = X;
            this.Y = Y;

            Width = 0;
            this.Height = Height;

            PosY = Y;
        }

        public int GetItemsHeight()
        {
            int height = 0;

            foreach (bbLmItem i in Items)
                height += i.Position.Height;

            return height;
        }

        /// <summary>
        /// Auto-width items stretch to the column width. Others are placed by HorizontalAlign,
        /// measured from the column's X.
        /// </summary>
        public void AlignWidths()
        {
            foreach (bbLmItem i in Items)
            {
                if (i.AutoWidth)
                    i.UpdateWidth(Width - i.Position.Width);

                if (i.HorizontalAlign == bbLmItem.bbLmItemAlignMode.Middle)
                    i.Position.X = X + (Width - i.Position.Width) / 2;

                if (i.HorizontalAlign == bbLmItem.bbLmItemAlignMode.End)
                    i.Position.X = X + Width - i.Position.Width;
            }
        }

        public void AlignHeights()
        {
            // Spare height is split by integer division among auto-height items, and each later
            // item moves down by what earlier auto items gained. In a column 80 high holding items
            // of 10 (auto) and 20, the first grows to 60 and the second moves from Y+10 to Y+60.
            int rest = Height - GetItemsHeight();

            if (rest <= 0)
                return;

            List<bbLmItem> autos = new List<bbLmItem>();

            foreach (bbLmItem i in Items)
                if (i.AutoHeight)
                    autos.Add(i);

            if (autos.Count == 0)
                return;

            int each = rest / autos.Count;
            int add = 0;

            foreach (bbLmItem i in Items)
            {
                i.Position.Y += add;
                if (autos.Contains(i))
                {
                    i.UpdateHeight(each);
                    add += each;
                }
            }
        }

        public bbLmItem.bbLmItemAlignMode LineAlignment()
        {
            // The first item whose vertical alignment is not Start decides for the whole column.
            foreach (bbLmItem i in Items)
                if (i.VerticalAlign != bbLmItem.bbLmItemAlignMode.Start)
                    return i.VerticalAlign;

            return bbLmItem.bbLmItemAlignMode.Start;
        }

        public void AlignLine()
        {
            bbLmItem.bbLmItemAlignMode la = LineAlignment();

            if (la == bbLmItem.bbLmItemAlignMode.Start)
                return;

            // Here x holds the spare height, halved for Middle, and is added to every item's Y.
            int x = Height - GetItemsHeight();

            if (la == bbLmItem.bbLmItemAlignMode.Middle)
                x = x / 2;

            foreach (bbLmItem i in Items)
                i.Position.Y += x;
        }

        public void AlignItems()
        {
            // Heights come first so AlignLine sees the stretched items and only the division
            // remainder is left to shift.
            AlignHeights();
            AlignWidths();
            AlignLine();
        }

        public void AddItem(bbLmItem item)
        {
            if (item.Position.Width > Width)
                Width = item.Position.Width;

            item.Position.Y = PosY;
            item.Position.X = X;

            PosY += item.Position.Height;

            Items.Add(item);
        }

        public bool HasAutoWidth()
        {
            foreach (bbLmItem i in Items)
            {
                if (i.AutoWidth)
                    return true;
            }
            return false;
        }

        public void UpdateWidth(int addx)
        {
            // Auto-width items then stretch to the new column width.
            this.Width += addx;
            this.AlignWidths();
        }
    }
}
