/*
 * Lays out items as a vertical stack of blocks, and each block arranges its items in horizontal
 * lines that wrap at the design width. CalculateDesignedSize splits the items into blocks wherever
 * an item starts a block. It then lets each block place its side items and fill its lines, and
 * stacks the blocks by giving each one a Y equal to the heights above it. UpdateHeight later
 * spreads extra height among the lines marked auto-height and moves the lines and items below each
 * grown line down. A block's CalculateAbsoluteSize passes its absolute X and Y on to its items.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

namespace lornerex.Libs.FastII.Layman
{
    public class bbLmVerLayout : bbLmLayout
    {
        /// <summary>
        /// Width becomes the design width of this layout and of every block it creates.
        /// </summary>
        public bbLmVerLayout(int Width)
        {
            DesignedWidth = Width;
        }
        /// <summary>
        /// Only blocks that have auto-height lines get a share of a. Each share is a times that
        /// block's own count divided by the total count, as an integer. For example, a=10 with 3 of
        /// 5 auto lines gives 6. The block then divides its share among those lines.
        /// </summary>
        internal override void UpdateHeight(int a)
        {
            int AutoSizeCount = 0;
            foreach (bbLmVerLayoutBlock block in Blocks)
            {
                AutoSizeCount += block.AutoHeightLinesCount();
            }
            if (AutoSizeCount > 0)
            {

                foreach (bbLmVerLayoutBlock block in Blocks)
                {
                    int xx = block.AutoHeightLinesCount();
                    if (xx <= 0)
                    {
                        continue;
                    }
                    // Integer division can leave part of a unassigned: a=10 with three blocks of
                    // one auto line each gives 3 to each block, 9 in all.
                    int valC = a * xx / AutoSizeCount;
                    block.UpdateHeight(valC);
                }
            }
            base.UpdateHeight(a);
        }
        internal override void CalculateDesignedSize()
        {
            base.CalculateDesignedSize();
            // Blocks are rebuilt from Items on every call, so earlier blocks are dropped.
            Blocks.Clear();
            bbLmVerLayoutBlock lastblck = new bbLmVerLayoutBlock(this.DesignedWidth);
            foreach (bbLmItem item in Items)
            {
                item.CalculateDesignedSize();
                // An item with BlockStart closes the current block and opens a new one that it
                // belongs to. Items A, B (start) and C give blocks [A] and [B, C]. If the first
                // item starts a block, an empty block comes first.
                if (item.BlockStart)
                {
                    Blocks.Add(lastblck);
                    lastblck = new bbLmVerLayoutBlock(this.DesignedWidth);
                }
                lastblck.AddItem(item);
            }
            // The last block is always added, so there is at least one block even when there are
            // no items.
            Blocks.Add(lastblck);
            // Each block must run CalculateDesignedSize() before its Height is read. Each Y is the sum of the heights
            // above it, for example heights 20 and 35 give Y values 0, 20 and 55.
            int my = 0;
            foreach (bbLmVerLayoutBlock block in Blocks)
            {
                block.CalculateDesignedSize();
                block.Position.Y = my;
                my += block.Position.Height;
            }
            // UpdateSizes runs only after every block has its final Y.
            foreach (bbLmVerLayoutBlock block in Blocks)
            {
                this.UpdateSizes(block);
            }
        }
    }
    /// <summary>
    /// One horizontal band of a vertical layout. Start items sit at the left, End items sit at the
    /// right, and the remaining items flow in Lines between them.
    /// </summary>
    public class bbLmVerLayoutBlock : bbLmLayoutBlock
    {
        public List<bbLmItem> StartItems = new List<bbLmItem>();
        public List<bbLmItem> EndItems = new List<bbLmItem>();
        public List<bbLmItem> Items = new List<bbLmItem>();
        public List<bbLmBlockHorLine> Lines = new List<bbLmBlockHorLine>();
        public bbLmVerLayoutBlock(int Width)
        {
            DesignedWidth = Width;
        }
        /// <summary>
        /// The line that new items go to; it is null until the first AddLine.
        /// </summary>
        public bbLmBlockHorLine ActiveLine
        {
            get
            {
                if (Lines.Count > 0)
                {
                    return Lines[Lines.Count - 1];
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Every line after the first starts right under the active line, at that line's Y plus its
        /// Height at the time of the call. startY matters only for the first line.
        /// </summary>
        public void AddLine(int startX, int startY, int linewidth)
        {
            if (ActiveLine != null)
            {
                Lines.Add(new bbLmBlockHorLine(startX, ActiveLine.Y + ActiveLine.Height, linewidth));
            }
            else
            {
                Lines.Add(new bbLmBlockHorLine(startX, startY, linewidth));
            }
        }
        /// <summary>
        /// Items whose PositionMode is neither Start nor End flow in the lines.
        /// </summary>
        public override void AddItem(bbLmItem item)
        {
            if (item.PositionMode == bbLmItem.bbLmItemPositionMode.Start)
            {
                StartItems.Add(item);
            }
            else if (item.PositionMode == bbLmItem.bbLmItemPositionMode.End)
            {
                EndItems.Add(item);
            }
            else
            {
                Items.Add(item);
            }
        }
        public int AutoHeightLinesCount()
        {
            int iii = 0;
            foreach (bbLmBlockHorLine lxx in Lines)
            {
                if (lxx.HasAutoHeight() == true)
                {
                    iii += 1;
                }
            }
            return iii;
        }
        /// <summary>
        /// Each auto-height line gets a/x, and every line moves down by the growth given to the
        /// auto lines above it. With a=10 and lines auto, fixed, auto, rv is 3: the first line gets
        /// 3 through UpdateHeight, the second moves down 3, and the third moves down 3 and gets 3.
        /// The remaining 1 is not used. With no auto lines the method returns before the base call.
        /// </summary>
        internal override void UpdateHeight(int a)
        {
            int x = this.AutoHeightLinesCount();
            if (x <= 0)
            {
                return;
            }
            int rv = a / x;
            int addY = 0;
            foreach (bbLmBlockHorLine line in Lines)
            {
                line.Y += addY;
                foreach (bbLmItem item in line.Items)
                {
                    item.Position.Y += addY;
                }
                if (line.HasAutoHeight() == true)
                {
                    line.UpdateHeight(rv);
                    addY += rv;
                }
            }
            base.UpdateHeight(a);
        }
        /// <summary>
        /// End items are placed from the right edge inward. Width 300 with End items 50 and 30 wide
        /// puts them at X 250 and 220, so flowing lines run from startX to 220. A negative space is
        /// clamped to a width of 0.
        /// </summary>
        internal override void CalculateDesignedSize()
        {
            int startX = 0;
            int iWidth = DesignedWidth;
            foreach (bbLmItem item in StartItems)
            {
                item.Position.X = startX;
                startX += item.Position.Width;
            }
            foreach (bbLmItem item in EndItems)
            {
                iWidth -= item.Position.Width;
                item.Position.X = iWidth;
            }
            int lineWidth = iWidth - startX;
            if (lineWidth < 0)
            {
                lineWidth = 0;
            }
            this.AddLine(startX, 0, lineWidth);
            foreach (bbLmItem item in Items)
            {
                // A new line opens when the item would pass the right limit, but only if the line
                // already has items. An item wider than the space therefore still sits alone on a
                // line.
                if (ActiveLine.Items.Count > 0)
                {
                    if (ActiveLine.PosX + item.Position.Width > iWidth)
                    {
                        this.AddLine(startX, 0, lineWidth);
                    }
                }
                // LineStart forces a new line unless the active line is still empty, so it never
                // creates an empty line.
                if (item.LineStart == true)
                {
                    if (ActiveLine.Items.Count > 0)
                    {
                        this.AddLine(startX, 0, lineWidth);
                    }
                }
                ActiveLine.AddItem(item);
                // LineEnd opens a fresh line after the item, so the next item starts below it.
                // After the last item this leaves an empty line at the end.
                if (item.LineEnd == true)
                {
                    this.AddLine(startX, 0, lineWidth);
                }
            }
            foreach (bbLmBlockHorLine line in Lines)
            {
                line.AlignItems();
            }
            Position.Width = DesignedWidth;
            Position.Height = 0;
            foreach(bbLmItem item in this.StartItems)
            {
                UpdateSizes(item);
            }
            foreach(bbLmItem item in this.EndItems)
            {
                UpdateSizes(item);
            }
            foreach(bbLmItem item in this.Items)
            {
                UpdateSizes(item);
            }
        }
        internal override void CalculateAbsoluteSize(int a, int b)
        {
            // The base call runs first because AbsolutePosition is read right after it and passed
            // to every item as its origin.
            base.CalculateAbsoluteSize(a, b);
            foreach (bbLmItem item in this.StartItems)
            {
                item.CalculateAbsoluteSize(this.AbsolutePosition.X, this.AbsolutePosition.Y);
            }
            foreach (bbLmItem item in this.EndItems)
            {
                item.CalculateAbsoluteSize(this.AbsolutePosition.X, this.AbsolutePosition.Y);
            }
            foreach (bbLmItem item in this.Items)
            {
                item.CalculateAbsoluteSize(this.AbsolutePosition.X, this.AbsolutePosition.Y);
            }
        }
    }
}
