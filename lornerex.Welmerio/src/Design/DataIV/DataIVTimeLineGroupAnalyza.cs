/*
 * Paints a timeline group for a bbDataIVVozidloAnalyza and answers hover queries on it. PaintBody
 * draws the raw activity rows of SlotRidice and then SlotOsadky below the base body, and records
 * the pixel band they used. TouchObject reuses that band to tell whether the pointer is over those
 * rows, so the rows can only be hit after a paint has run. A body click clears the context's
 * selected Aetr, items and result after the base handling.
 */
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroupAnalyza : DataIVTimeLineGroup
    {
        public bbDataIVVozidloAnalyza Data;

        public DataIVTimeLineGroupAnalyza(DataIVTimeLinePaintResources res, string caption, bbDataIVVozidloAnalyza data) :
            base()
        {
            Caption = caption;
            Data = data;
            // Indents the group by the width of the minus image, the same image the toggle button
            // below uses.
            Left = res.imgMinus.Width;
            AddButton("Smaž", res.imgMinus, res.imgPlus, false);
        }

        /// <summary>
        /// Vertical pixel range of the two raw rows from the most recent PaintBody. Both are 0
        /// until the first paint.
        /// </summary>
        int top_raw;
        int bottom_raw;

        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);

            top_raw = top;
            ctx.PaintRawData(Data.SlotRidice.Aktivity, ref top);
            ctx.PaintRawData(Data.SlotOsadky.Aktivity, ref top);
            bottom_raw = top;
        }

        protected override void PaintHeadContent(DataIVTimeLineDynamicContext ctx, int left, int top, int right, int bottom)
        {
            base.PaintHeadContent(ctx, left, top, right, bottom);
        }

        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            // A closed group answers no hover at all, not even through the base class.
            if (!Opened)
                return;

            // At most one record from each slot is reported, coloured by its activity code.
            if (y >= top_raw && y <= bottom_raw)
            {
                ValbevoActivityChangeInfo? rec1 = Data.SlotRidice.FindForTime(timeUniversal);
                if (rec1 != null)
                    window.WriteLine(Colors.ActivityToColor(rec1.CinnostrKOD), rec1.ToString());

                ValbevoActivityChangeInfo? rec2 = Data.SlotOsadky.FindForTime(timeUniversal);
                if (rec2 != null)
                    window.WriteLine(Colors.ActivityToColor(rec2.CinnostrKOD), rec2.ToString());

                // If window.DataObject is already set at this point, the base handling is skipped.
                if (window.DataObject != null)
                    return;
            }

            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        }

        public override void BodyClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.BodyClick(ctx, x, y, xTime);
            // Clicking this group clears all three selections, so no Aetr, item or result stays
            // selected.
            ctx.SelectedAetr = null;
            ctx.SelectedItems = null;
            ctx.SelectedResult = null;
        }
    }
}
