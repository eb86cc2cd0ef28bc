/*
 * Defines an abstract container item. Callers fill Items, and a subclass groups them into Blocks
 * when sizing. CalculateLayout computes designed sizes before absolute positions, because absolute
 * positions read them.
 */
namespace lornerex.Libs.FastII.Layman
{
    using System.Collections.Generic;

    public abstract class bbLmLayout : bbLmItem
    {
        public bbLmItem FindByRefObject(object refObject)
        {
            // Searches Items and nested layouts depth first by reference equality and returns the
            // first match or null. A boxed value matches only that same box.
            foreach (bbLmItem a in this.Items)
            {
                if (a.RefObject == refObject)
                    return a;
                if (a is bbLmLayout)
                {
                    bbLmItem a1 = (a as bbLmLayout).FindByRefObject(refObject);

                    if (a1 != null)
                        return a1;
                }
            }

            return null;
        }

        internal override void CalculateAbsoluteSize(int addX, int addY)
        {
            base.CalculateAbsoluteSize(addX, addY);

            // Blocks are placed relative to this layout's absolute inner origin, which already
            // includes its own margin.
            foreach (bbLmLayoutBlock b in Blocks)
            {
                b.CalculateAbsoluteSize(AbsolutePosition.X, AbsolutePosition.Y);
            }
        }

        public void CalculateLayout()
        {
            this.CalculateLayout(0, 0);
        }

        public void CalculateLayout(int addX, int addY)
        {
            this.CalculateDesignedSize();
            this.CalculateAbsoluteSize(addX, addY);
        }

        public void AddItem(bbLmItem item)
        {
            this.Items.Add(item);
        }

        public void AddItem(object refObject, int width, int height)
        {
            bbLmItem item = new bbLmItem(width, height, refObject);
            this.Items.Add(item);
        }

        public List<bbLmItem> Items = new List<bbLmItem>();

        public List<bbLmLayoutBlock> Blocks = new List<bbLmLayoutBlock>();
    }
}
