/*
 * Lays out one fixed-height block of the horizontal layout. Start items stack down from the top
 * and End items stack up from the bottom. The remaining items flow into columns that fill the
 * height between, and a new column opens to the right when the next item would pass the bottom
 * limit. Each column is aligned, the block widens to enclose every item, and any later width
 * growth is shared among the stretching columns.
 */
namespace lornerex.Libs.FastII.Layman
{
    using System.Collections.Generic;

    public class bbLmHorLayoutBlock : bbLmLayoutBlock
    {
        public List<bbLmItem> StartItems = new List<bbLmItem>();
        public List<bbLmItem> EndItems = new List<bbLmItem>();
        public List<bbLmItem> Items = new List<bbLmItem>();

        public List<bbLmBlockVerLine> Lines = new List<bbLmBlockVerLine>();

        public bbLmHorLayoutBlock(int Height)
            : base()
        {
            this.DesignedHeight = Height;
        }

        public bbLmBlockVerLine ActiveLine
        {
            get
            {
                if (Lines.Count > 0)
                    return Lines[Lines.Count - 1];
                else
                    return null;
            }
        }

        public void AddLine(int startX, int startY, int lineheight)
        {
            // A new column starts at the right edge of the active one as it is now; startX is used
            // only for the first column.
            if (this.ActiveLine != null)
            {
                Lines.Add(new bbLmBlockVerLine(this.ActiveLine.X + this.ActiveLine.Width, startY, lineheight));
            }
            else
            {
                Lines.Add(new bbLmBlockVerLine(startX, startY, lineheight));
            }
        }

        public int AutoWidthLinesCount()
        {
            int cnt = 0;
            foreach (bbLmBlockVerLine l in Lines)
            {
                if (l.HasAutoWidth())
                    cnt++;
            }

            return cnt;
        }

        internal override void UpdateWidth(int addx)
        {
            int autowidth = AutoWidthLinesCount();

            if (autowidth <= 0)
                return;

            // Each auto-width column gets an equal share. With 40 extra over auto columns A then
            // B, A grows 20, B moves 20 and grows 20, and the columns after B move 40.
            int each = addx / autowidth;
            int sum = 0;

            foreach (bbLmBlockVerLine l in Lines)
            {
                l.X += sum;
                foreach (bbLmItem i in l.Items)
                    i.Position.X += sum;
                if (l.HasAutoWidth())
                {
                    l.UpdateWidth(each);
                    sum += each;
                }
            }

            base.UpdateWidth(addx);
        }

        public override void AddItem(bbLmItem item)
        {
            if (item.PositionMode == bbLmItem.bbLmItemPositionMode.Start)
                StartItems.Add(item);
            else
                if (item.PositionMode == bbLmItem.bbLmItemPositionMode.End)
                    EndItems.Add(item);
                else
                    Items.Add(item);
        }

        internal override void CalculateDesignedSize()
        {
            int starty = 0;
            int endy = DesignedHeight;

            foreach (bbLmItem i in StartItems)
            {
                i.Position.Y = starty;
                starty += i.Position.Height;
            }

            foreach (bbLmItem i in EndItems)
            {
                endy -= i.Position.Height;
                i.Position.Y = endy;
            }

            // Height 100 with 20 of Start items and 10 of End items leaves columns 70 high,
            // running from y 20 to the limit 90. If Start and End items overlap, the height is 0.
            int lineh = endy - starty;

            if (lineh < 0)
                lineh = 0;

            AddLine(0, starty, lineh);

            foreach (bbLmItem i in Items)
            {
                // A non-empty column wraps when the item would pass the limit. Items 30 high sit
                // at 20 and 50, and a third opens a new column because 80 + 30 > 90. An item too
                // tall for an empty column stays in it.
                if (ActiveLine.Items.Count > 0)
                    if (ActiveLine.PosY + i.Position.Height > endy)
                        AddLine(0, starty, lineh);

                if (i.LineStart)
                    if (ActiveLine.Items.Count > 0)
                        AddLine(0, starty, lineh);

                ActiveLine.AddItem(i);

                // LineEnd opens the next column at once, even if no item follows.
                if (i.LineEnd)
                    AddLine(0, starty, lineh);
            }

            foreach (bbLmBlockVerLine l in Lines)
            {
                l.AlignItems();
            }

            // Height starts at the designed height and width at 0, and UpdateSizes grows both to
            // reach every item's right and bottom edge.
            Position.Height = DesignedHeight;
            Position.Width = 0;

            foreach (bbLmItem i in StartItems)
                UpdateSizes(i);

            foreach (bbLmItem i in EndItems)
                UpdateSizes(i);

            foreach (bbLmItem i in Items)
                UpdateSizes(i);
        }

        internal override void CalculateAbsoluteSize(int addX, int addY)
        {
            base.CalculateAbsoluteSize(addX, addY);

            foreach (bbLmItem i in StartItems)
                i.CalculateAbsoluteSize(AbsolutePosition.X, AbsolutePosition.Y);

            foreach (bbLmItem i in EndItems)
                i.CalculateAbsoluteSize(AbsolutePosition.X, AbsolutePosition.Y);

            foreach (bbLmItem i in Items)
                i.CalculateAbsoluteSize(AbsolutePosition.X, AbsolutePosition.Y);
        }
    }
}
