/*
 * Arranges its items into blocks placed side by side, all sharing the designed height given to the
 * constructor. An item marked BlockStart closes the current block and opens a new one, so a marked
 * first item leaves an empty block in front.
 */
namespace lornerex.Libs.FastII.Layman
{
    public class bbLmHorLayout : bbLmLayout
    {
        public bbLmHorLayout(int Height)
        {
            DesignedHeight = Height;
        }

        internal override void UpdateWidth(int width)
        {
            int autolinesCount = 0;

            foreach (bbLmHorLayoutBlock block in Blocks)
            {
                autolinesCount += block.AutoWidthLinesCount();
            }

            // Blocks without auto-width columns get no share. With 90 extra and blocks holding 1
            // and 2 auto columns, they get 30 and 60.
            if (autolinesCount > 0)
            {
                foreach (bbLmHorLayoutBlock block in Blocks)
                {
                    int autolines = block.AutoWidthLinesCount();
                    // Each block receives a share of the width in proportion to its count of auto-width lines.
                    int each = width * autolines / autolinesCount;

                    block.UpdateWidth(each);
                }
            }

            base.UpdateWidth(width);
        }

        internal override void CalculateDesignedSize()
        {
            base.CalculateDesignedSize();

            this.Blocks.Clear();

            bbLmHorLayoutBlock block = new bbLmHorLayoutBlock(DesignedHeight);

            foreach (bbLmItem item in this.Items)
            {
                item.CalculateDesignedSize();
                if (item.BlockStart)
                {
                    Blocks.Add(block);
                    block = new bbLmHorLayoutBlock(DesignedHeight);
                }
                block.AddItem(item);
            }

            Blocks.Add(block);

            // Blocks are sized, then set left to right at the running sum of widths, and the
            // layout grows to enclose them.
            int pos = 0;
            foreach (bbLmHorLayoutBlock i in Blocks)
            {
                i.CalculateDesignedSize();
                i.Position.X = pos;
                pos += i.Position.Width;
            }
            foreach (bbLmHorLayoutBlock i in Blocks)
                this.UpdateSizes(i);
        }
    }
}
