/*
 * Base for a layout block; AddItem ignores items unless overridden.
 */
namespace lornerex.Libs.FastII.Layman
{
    public class bbLmLayoutBlock : bbLmItem
    {
        public virtual void AddItem(bbLmItem item)
        { }
    }
}
