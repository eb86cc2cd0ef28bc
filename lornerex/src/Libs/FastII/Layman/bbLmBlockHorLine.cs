/*
 * Lays out items left to right along one row of fixed width. AddItem places each item at the
 * running PosX on the row's Y and raises Height to the tallest item. AlignItems then stretches
 * auto-width items into spare width, fits heights, and shifts the whole row by its alignment.
 * UpdateHeight grows the row afterwards and re-fits heights.
 */
namespace lornerex.Libs.FastII.Layman
{
    using System;
    using System.Collections.Generic;

    public class bbLmBlockHorLine
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        /// <summary>
        /// Next free x for AddItem; it starts at X and grows by each added item's width.
        /// </summary>
        public int PosX;
        public List<bbLmItem> Items = new List<bbLmItem>();

        public bbLmBlockHorLine(int X, int Y, int Width)
        {
            this.X = X;
            this.Y = Y;
            this.Width = Width;

            this.PosX = X;

            Height = 0;
        }

        public int GetItemsWidth()
        {
            int width = 0;

            foreach (bbLmItem i in Items)
                width += i.Position.Width;

            return width;
        }

        /// <summary>
        /// Auto-height items stretch to the line height. Other items shift by VerticalAlign: in a
        /// 30-high line a 10-high Middle item moves down 10. Offsets are set from the line's Y,
        /// so aligning again does not move items further.
        /// </summary>
        public void AlignHeights()
        {
            foreach (bbLmItem i in Items)
            {
                if (i.AutoHeight)
                    i.UpdateHeight(Height - i.Position.Height);

                if (i.VerticalAlign == bbLmItem.bbLmItemAlignMode.Middle)
                    i.Position.Y = Y + (Height - i.Position.Height) / 2;

                if (i.VerticalAlign == bbLmItem.bbLmItemAlignMode.End)
                    i.Position.Y = Y + Height - i.Position.Height;
            }
        }

        public void AlignWidths()
        {
            // Spare width is split by integer division among the auto-width items, and each item
            // moves right by what earlier auto items gained. With 10 spare and 3 auto items, each
            // grows 3 and 1 is left over.
            int rest = Width - GetItemsWidth();

            if (rest <= 0)
                return;

            List<bbLmItem> autos = new List<bbLmItem>();

            foreach (bbLmItem i in Items)
                if (i.AutoWidth)
                    autos.Add(i);

            if (autos.Count == 0)
                return;

            int each = rest / autos.Count;
            int add = 0;

            foreach (bbLmItem i in Items)
            {
                i.Position.X += add;
                if (autos.Contains(i))
                {
                    i.UpdateWidth(each);
                    add += each;
                }
            }
        }

        public bbLmItem.bbLmItemAlignMode LineAlignment()
        {
            // The first item whose horizontal alignment is not Start decides for the whole row.
            foreach (bbLmItem i in Items)
                if (i.HorizontalAlign != bbLmItem.bbLmItemAlignMode.Start)
                    return i.HorizontalAlign;

            return bbLmItem.bbLmItemAlignMode.Start;
        }

        public void AlignLine()
        {
            bbLmItem.bbLmItemAlignMode la = LineAlignment();

            if (la == bbLmItem.bbLmItemAlignMode.Start)
                return;

            // The shift is the spare width, halved for Middle: a width of 100 holding 60 of items
            // moves them 40 for End and 20 for Middle.
            int x = Width - GetItemsWidth();

            if (la == bbLmItem.bbLmItemAlignMode.Middle)
                    x = x / 2;

            foreach (bbLmItem i in Items)
                i.Position.X += x;
        }

        public void AlignItems()
        {
            // Widths come first so AlignLine measures the stretched items; once auto items have
            // taken the spare width, only the division remainder is left to shift.
            AlignWidths();
            AlignHeights();
            AlignLine();
        }

        public void AddItem(bbLmItem item)
        {
            if (item.Position.Height > Height)
                Height = item.Position.Height;

            item.Position.X = PosX;
            item.Position.Y = Y;

            PosX += item.Position.Width;

            Items.Add(item);
        }

        public bool HasAutoHeight()
        {
            foreach (bbLmItem i in Items)
            {
                if (i.AutoHeight)
                    return true;
            }
            return false;
        }

        public void UpdateHeight(int addy)
        {
            // Adds to the row height and re-fits every item, so auto-height items stretch to the
            // new height.
            this.Height += addy;
            this.AlignHeights();
        }
    }
}
