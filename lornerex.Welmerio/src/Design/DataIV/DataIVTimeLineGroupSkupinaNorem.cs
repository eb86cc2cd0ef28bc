/*
 * Shows one group of norms. The head draws the matching driver norm group as a band of norm
 * validity periods, and adds a red band for norms outside authorization when that set is not
 * empty. The body hosts one child per norm result. Children are found by norm name, created and
 * refreshed in PaintBody, and only children that already exist receive clicks and hover. The
 * toggle buttons are painted spanning the full height of the head bands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroupSkupinaNorem : DataIVTimeLineGroup
    {
        public lornerex.Welmerio.AetrIII.Aetr Aetr;
        public lornerex.Welmerio.AetrIII.Core.AetrResultGroup Data;

        /// <summary>
        /// Returns the first child whose Norma.Name equals the result's, or null when none matches.
        /// </summary>
        public DataIVTimeLineGroupNorma FindResult(lornerex.Welmerio.AetrIII.Core.AetrResult result)
        {
            foreach (var r in this.Results)
            {
                if (r.Data.Norma.Name == result.Norma.Name)
                    return r;
            }
            return null;
        }

        /// <summary>
        /// Reuses or creates a child and rebinds it. The caption joins the description and version,
        /// so "X" with version 3 becomes "X(V3)".
        /// </summary>
        public DataIVTimeLineGroupNorma FindOrRegisterResult(DataIVTimeLineDynamicContext ctx, lornerex.Welmerio.AetrIII.Core.AetrResult result)
        {
            var item = this.FindResult(result);
            if (item == null)
            {
                item = new DataIVTimeLineGroupNorma(ctx.Resources, this.Aetr, result);
                this.Results.Add(item);
            }
            item.Aetr = this.Aetr;
            item.Data = result;
            item.Caption = result.Norma.Description + "(V" + result.Norma.Version.ToString() + ")";
            return item;
        }

        /// <summary>
        /// Children only accumulate. Results missing from Data.Results stay listed but are not
        /// painted.
        /// </summary>
        public List<DataIVTimeLineGroupNorma> Results = new List<DataIVTimeLineGroupNorma>();
        public DataIVTimeLineGroupSkupinaNorem(DataIVTimeLinePaintResources res, lornerex.Welmerio.AetrIII.Aetr aetr, lornerex.Welmerio.AetrIII.Core.AetrResultGroup data)
        {
            this.Opened = true;
            this.Aetr = aetr;
            this.Data = data;
            this.Left = res.imgMinus.Width;
        }

        /// <summary>
        /// Paints one head line. Each period that has a norm is shaded with colorInner at alpha 64,
        /// and its start is marked by a dark-green vertical line. The label box is drawn last, so
        /// it covers the shading at the left.
        /// </summary>
        private void PaintHeadItems(DataIVTimeLineDynamicContext ctx, int width, AetrNormySkupinaZmeny set, string strPrefix, Color colorInner, Brush brushInner, Color colorOuter, Brush brushOuter, ref int top)
        {
            var left = this.Left + this.Buttons.LeftWidth + 4;
            var right = left + width + 4;
            // begin is the time at x = right + 16, the first point 16 px past the label box,
            // passed through ctx.negT.
            var begin = ctx.negT(ctx.Graph.XToTime(right + 16));
            // Requests the changes over the whole DateTime range, so every period is considered.
            var items = set.ZmenyNorem(DateTime.MinValue, DateTime.MaxValue);
            using (Brush brush = new SolidBrush(Color.FromArgb(64, colorInner)))
            {
                foreach (var i in items)
                {
                    if (i.Norma != null)
                    {
                        ctx.Graph.DrawLine(ctx.G, Pens.DarkGreen, ctx.T(i.CAS_OD), top - 1, ctx.T(i.CAS_OD), top + ctx.LineHeight);
                        ctx.Graph.FillRectangle(ctx.G, brush, ctx.T(i.CAS_OD), top, ctx.T(i.CAS_DO), top + ctx.LineHeight);

                        DateTime dtD = i.CAS_OD;
                        // The text start is moved past the label box. For example, with a period
                        // of 06:00 to 10:00 and a label ending at 07:00, the name spans 07:00 to
                        // 10:00. A period ending at 06:30 gets no text.
                        if (dtD < begin)
                            dtD = begin;
                        if (i.CAS_DO > dtD)
                            ctx.Graph.DrawString(ctx.G, brushInner, ctx.T(dtD), ctx.T(i.CAS_DO), top, i.Norma.Description, false);
                    }
                }
            }


            // The label box is filled from x = 0 to right and drawn over any shading.
            using (Brush brush = new SolidBrush(colorOuter))
                ctx.G.FillRectangle(brush, 0, top, right, ctx.LineHeight);
            ctx.G.DrawString(strPrefix, ctx.Graph.Font, brushOuter, left, top);
            top += ctx.LineHeight;
        }
        protected override void PaintHead(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            // The group is looked up by name. If none is found, the head draws nothing, top does
            // not move, and no buttons are painted.
            var skupina = this.Aetr.NormyRidice.FindByGroupName(this.Data.Group.Name);
            if (skupina == null) return;
            int width = (int)ctx.G.MeasureString(skupina.Group.Description, ctx.Graph.Font).Width;
            if (!skupina.NormyOut.Empty)
            {
                int widthE = (int)ctx.G.MeasureString(skupina.Group.Description, ctx.Graph.Font).Width;
                if (widthE > width)
                    width = widthE;
            }

            // topNorma keeps the first band's top so the buttons can span all the bands together.
            var topNorma = top;
            this.PaintHeadItems(ctx, width, skupina.NormyMain, skupina.Group.Description, Color.Green, Brushes.DarkGreen, Color.Green, Brushes.White, ref top);
            if (!skupina.NormyOut.Empty)
            {
                this.PaintHeadItems(ctx, width, skupina.NormyOut, "Mimo oprávnění", Color.Red, Brushes.Maroon, Color.Maroon, Brushes.White, ref top);
            }
            // heightPart is one line height, or two when the outside-authorization band was drawn.
            int heightPart = top- topNorma;
            // The buttons receive the copy topNorma by ref, so top itself stays below the bands.
            this.Buttons.Paint(ctx, this.Left, ctx.Graph.Width - 4, heightPart, ref topNorma);
        }
        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);
            foreach (var r in this.Data.Results)
            {
                var item = this.FindOrRegisterResult(ctx, r);
                item.Paint(ctx, ref top);
            }
        }

        public override void MouseClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.MouseClick(ctx, x, y, xTime);
            foreach (var r in this.Data.Results)
            {
                var item = this.FindResult(r);
                item?.MouseClick(ctx, x, y, xTime);
            }
        }
        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            // Every child is asked, with no Opened check at this level.
            foreach (var r in this.Data.Results)
            {
                var item = this.FindResult(r);
                item?.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
            }
        }
    }
}
