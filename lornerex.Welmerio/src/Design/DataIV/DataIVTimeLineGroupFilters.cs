/*
 * Hosts one child filter group per filter result and keeps the children across repaints. Children
 * are matched to results by filter name. PaintBody creates missing children and refreshes every
 * child's data and caption. MouseClick and TouchObject forward only to children that FindFilter
 * locates, so a result that has never been painted receives no input. The head is a green caption
 * band.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroupFilters: DataIVTimeLineGroup
    {
        public lornerex.Welmerio.AetrIII.Aetr Aetr;
        public lornerex.Welmerio.AetrIII.Core.AetrFilters Data;
        /// <summary>
        /// Searches the list linearly by Filter.Name. The first child with an equal name is
        /// returned, or null when none matches.
        /// </summary>
        public DataIVTimeLineGroupFilter FindFilter(lornerex.Welmerio.AetrIII.Core.AetrFilterResult filter)
        {
            foreach (var r in this.Filters)
            {
                if (r.Data.Filter.Name == filter.Filter.Name)
                    return r;
            }
            return null;
        }

        /// <summary>
        /// Reusing an existing child keeps its opened state across repaints. Aetr, Data and Caption
        /// are always rebound to the current result.
        /// </summary>
        public DataIVTimeLineGroupFilter FindOrRegisterFilter(DataIVTimeLineDynamicContext ctx, lornerex.Welmerio.AetrIII.Core.AetrFilterResult filter)
        {
            var item = this.FindFilter(filter);
            if (item == null)
            {
                item = new DataIVTimeLineGroupFilter(ctx.Resources, this.Aetr, filter);
                this.Filters.Add(item);
            }
            item.Aetr = this.Aetr;
            item.Data = filter;
            item.Caption = filter.Filter.Description;
            return item;
        }

        /// <summary>
        /// Children only accumulate. An entry whose filter no longer appears in Data.Items stays in
        /// the list but is neither painted nor sent input.
        /// </summary>
        public List<DataIVTimeLineGroupFilter> Filters = new List<DataIVTimeLineGroupFilter>();
        public DataIVTimeLineGroupFilters(DataIVTimeLinePaintResources res,lornerex.Welmerio.AetrIII.Aetr aetr, lornerex.Welmerio.AetrIII.Core.AetrFilters data)
        {
            this.Caption = DataIVTimelineLNG.strFiltry;
            // The group starts expanded, and this constructor adds no toggle button.
            this.Opened = true;
            this.Aetr = aetr;
            this.Data = data;
            this.Left = res.imgMinus.Width;
        }
        protected override void PaintHead(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            // The caption starts 4 px past the button area, and the green band runs from x = 0 to
            // 4 px past the text. For example, with left = 13 and a 50 px caption, the band covers
            // 0 to 67.
            var left = this.Left + this.Buttons.LeftWidth + 4;
            int width = (int)ctx.G.MeasureString(this.Caption, ctx.Graph.Font).Width;
            var right = left + width + 4;
            using (Brush brush = new SolidBrush(Color.Green))
                ctx.G.FillRectangle(brush, 0, top, right, ctx.LineHeight);
            ctx.G.DrawString(this.Caption, ctx.Graph.Font, Brushes.White, left, top);
            // The head always takes exactly one line height.
            top += ctx.LineHeight;
        }
        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);
            foreach (var r in this.Data.Items)
            {
                var item = this.FindOrRegisterFilter(ctx, r);
                // Each child paints below the previous one by advancing the shared top.
                item.Paint(ctx, ref top);
            }
        }

        public override void MouseClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.MouseClick(ctx, x, y, xTime);
            foreach (var r in this.Data.Items)
            {
                var item = this.FindFilter(r);
                item?.MouseClick(ctx, x, y, xTime);
            }
        }
        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            // Every child is asked in turn with no early stop, so several children can write to
            // the same window.
            foreach (var r in this.Data.Items)
            {
                var item = this.FindFilter(r);
                item?.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
            }
        }
    }
}
