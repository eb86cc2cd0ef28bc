/*
 * Draws one filter result as a collapsible timeline group and answers hover and clicks for it.
 * PaintBody records the pixel rows its activities occupy in P1 and P2, and TouchObject compares
 * the pointer y with those stored rows, so hover answers depend on the most recent paint. Hovering
 * shows either an activity or a night-shift interval in the info window. BodyClick makes this
 * group's items the context's selection.
 */
using lornerex.Welmerio.AetrIII.Libs;
using System;
using System.Drawing;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroupFilter: DataIVTimeLineGroup
    {
        /// <summary>
        /// Both fields are public and are rebound to the latest result by
        /// DataIVTimeLineGroupFilters.FindOrRegisterFilter on every paint. The constructor values
        /// only hold until the parent repaints.
        /// </summary>
        public lornerex.Welmerio.AetrIII.Aetr Aetr;
        public lornerex.Welmerio.AetrIII.Core.AetrFilterResult Data;
        public DataIVTimeLineGroupFilter(DataIVTimeLinePaintResources res, lornerex.Welmerio.AetrIII.Aetr aetr, lornerex.Welmerio.AetrIII.Core.AetrFilterResult data)
        {
            this.Aetr = aetr;
            this.Data = data;
            // The group is indented two button widths, one level deeper than the filters group
            // that contains it.
            this.Left = res.imgMinus.Width*2;
            // Adds the single expand/collapse button, shown with the minus and plus images.
            this.AddButton("", res.imgMinus, res.imgPlus, false, false);
        }

        protected override void PaintHeadContent(DataIVTimeLineDynamicContext ctx, int left, int top, int right, int bottom)
        {
            base.PaintHeadContent(ctx, left, top, right, bottom);
        }
        /// <summary>
        /// P1 and P2 are the top and bottom pixel rows of the painted activities. They stay at zero
        /// until the first paint.
        /// </summary>
        int P1;
        int P2;
        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);
            P1 = top;
            ctx.PaintAetrItems(this.Aetr, null, this.Data.NocniSmeny, this.Data.Items, false, ref top);
            P2 = top;
        }
        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            // A collapsed group shows no body rows, so hover is ignored completely, including the
            // base handling.
            if (!Opened)
                return;
            if (y >= P1 && y <= P2)
            {
                // Takes the item that PrevItem returns for the pointer's universal time. When it
                // returns null, no activity lines are written.
                var item = Data.Items.PrevItem(timeUniversal, true);
                if (item != null)
                {
                    string strTyp = lornerex.Welmerio.Design.Text.ActivityToString(item.Typ);
                    // Only the two driving types get distance and speed appended, each rounded to
                    // a whole number. For example, 12.6 km and 71.4 km/h add " 13km, 71km/h".
                    if (item.Typ == DataIVActivityTypes.tsRidic_RSP || item.Typ == DataIVActivityTypes.tsRidic2_MSP)
                    {
                        strTyp += " " + Math.Round(item.Km).ToString() + "km, " + Math.Round(item.Rychlost).ToString() + "km/h";
                    }

                    window.WriteLine(Color.White, ctx.T(item.Time), ctx.T(item.TimeEnd));
                    window.WriteLine(Colors.ActivityToColor(item.Typ), strTyp);
                    if (item.Osadka)
                        window.WriteLine(Color.LightSkyBlue, DataIVTimelineLNG.strOsadka);
                    if (item.Manual)
                        window.WriteLine(Color.Silver, DataIVTimelineLNG.strManualniZaznam);
                    if (item.Unknown)
                        window.WriteLine(Color.Orange, DataIVTimelineLNG.strDobaNeznama);
                    if (item.IgnorujTrajekt)
                        window.WriteLine(Color.Orange, DataIVTimelineLNG.strTrajekt);
                }
                // This branch writes lines but never sets DataObject. The return therefore happens
                // only when DataObject was already set; otherwise control falls through to the
                // night-shift check.
                if (window.DataObject != null) return;
            }
            // The night-shift strip is a three-pixel band 24 to 26 rows below P1. For example, P1
            // = 100 gives rows 124 to 126 inclusive.
            if (y >= P1 + 24 && y <= P1+26)
            {
                // Every interval that contains the pointer time writes its lines. When intervals
                // overlap, DataObject ends up holding the last match.
                foreach (AetrInterval ai in this.Data.NocniSmeny.Items)
                {
                    if (timeUniversal >= ai.CAS_OD && timeUniversal <= ai.CAS_DO)
                    { 
                        window.WriteLine(Color.White, ctx.T(ai.CAS_OD), ctx.T(ai.CAS_DO));
                        window.WriteLine(Color.LightBlue, DataIVTimelineLNG.strIntervalNocniSmeny);
                        window.DataObject = ai;
                    }
                }
                if (window.DataObject != null) return;
            }
            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        }
        public override void BodyClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.BodyClick(ctx, x, y, xTime);
            // The selection switches to this filter's items and clears any selected norm result.
            ctx.SelectedItems = Data.Items;
            ctx.SelectedResult = null;
        }
    }
}
