/*
 * Paints the timeline group for a bbDataIVKKarta. The head band is 2.5 line heights tall. It first
 * shows the control records, then the data-mask intervals and card-download icons, and last the
 * caption panel and buttons over them. The body's left edge strip is blue when this group's Data
 * is the context's SelectedData and green otherwise, and the foot adds a blue line only when
 * selected. GroupClick is what makes this Data the SelectedData. Hover and other click handling go
 * straight to the base class.
 */
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using System.Drawing;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroupKKarta : DataIVTimeLineGroup
    {
        public bbDataIVKKarta Data;

        public bool OpenedChild;

        public DataIVTimeLineGroupKKarta(DataIVTimeLinePaintResources res, bbDataIVKKarta data)
        {
            Data = data;
            // Starts collapsed.
            Opened = false;
            Caption = data.KKARTA.STR_JMENO;
        }

        protected void PaintSmeny(DataIVTimeLineDynamicContext ctx, int top, int bottom)
        {
            using (Brush brush = new SolidBrush(Color.FromArgb(255, Color.Yellow)))
            {
                using (Pen pen = new Pen(brush))
                {
                    for (int i = 0; i < Data.Records.Count; i++)
                    {
                        ValbevoControlCardActivityRecord sm = Data.Records[i];
                        // The last record has no successor, so its labels may run up to a
                        // far-future end time.
                        DateTime next = new DateTime(2100, 1, 1);
                        if (i < Data.Records.Count - 1)
                            next = Data.Records[i + 1].ControlTime!.Value;

                        // Each record gets a vertical marker at its control time, inset 4 pixels
                        // from the band's top and bottom.
                        ctx.Graph.DrawLine(ctx.G, pen, ctx.T(sm.ControlTime!.Value),
                            top + 4, ctx.T(sm.ControlTime.Value), bottom - 4);

                        // Two labels share the span from this record to the next: the registration
                        // number on the first line, and the card number one line height lower.
                        ctx.Graph.DrawString(ctx.G, brush,
                            ctx.T(sm.ControlTime!.Value), ctx.T(next), top,
                            sm.ControlledVehicleRegistration!.VehicleRegistrationNumber!.Value!);
                        // Removes the literal ".Unknown" text from the card number's string form
                        // before drawing it.
                        string cn = sm.ControlledCardNumber!.CardNumber!.ToString().Replace(".Unknown", "").Trim();
                        ctx.Graph.DrawString(ctx.G, brush,
                            ctx.T(sm.ControlTime!.Value), ctx.T(next), top + ctx.LineHeight, cn);
                    }
                }
            }
        }

        protected void PaintKarty(DataIVTimeLineDynamicContext ctx, int top, int bottom)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(40, 64, 255, 64)))
            {
                foreach (AetrInterval ar in Data.DataMask.Items)
                {
                    ctx.Graph.FillRectangle(ctx.G, brush,
                        ctx.T(ar.CAS_OD), top, ctx.T(ar.CAS_DO), bottom);
                }
            }

            // A card icon is drawn only when the span from CAS_OD to CasStazeni is wider in pixels
            // than the icon plus 4. It is placed flush against the download time. For example,
            // with a 16-pixel icon, a 25-pixel span draws it at end minus 20, and a 20-pixel span
            // draws nothing.
            foreach (bbDataIVImport imp in Data.VycteniKaret.Items)
            {
                long beg = ctx.Graph.TimeToX(ctx.T(imp.CAS_OD));
                long end = ctx.Graph.TimeToX(ctx.T(imp.CasStazeni));
                if (end - beg > (ctx.Resources.imgKarta.Width + 4))
                {
                    ctx.G.DrawImageUnscaled(ctx.Resources.imgKarta, (int)(end - (ctx.Resources.imgKarta.Width + 4)), top);
                }
            }
        }

        protected override void PaintHead(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            // Head height truncates 2.5 line heights, e.g. LineHeight 13 gives 32 pixels.
            int height_with_extra = (int)(ctx.LineHeight * 2.5);
            int extra_bottom = top + height_with_extra;

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(60, Color.Black)))
            using (SolidBrush brushText = new SolidBrush(Color.White))
            {
                ctx.G.FillRectangle(brush,
                    0, top, ctx.Graph.Width, height_with_extra);

                // Records and intervals are painted before the caption box, so the green box hides
                // them under the caption.
                PaintSmeny(ctx, top, extra_bottom);

                PaintKarty(ctx, top, extra_bottom);

                // l1 puts the caption 4 pixels right of the button column; l2 is where the caption
                // text ends, measured in the timeline font.
                int l1 = Left + Buttons.LeftWidth + 4;
                int l2 = (int)(l1 + ctx.G.MeasureString(Caption, ctx.Graph.Font).Width);

                ctx.G.FillRectangle(Brushes.Green, 0, top, l2 + 4, height_with_extra);

                // The blue selection mark starts 2 pixels above the head and covers the button
                // column.
                if (ctx.SelectedData == Data)
                    ctx.G.FillRectangle(Brushes.Blue, 1, top - 2, Buttons.LeftWidth, height_with_extra + 2);

                // tt is the head's vertical middle, and the caption starts half a line above it so
                // it sits centred.
                int tt = (top + extra_bottom) / 2;

                ctx.G.DrawString(Caption, ctx.Graph.Font, Brushes.White, l1, tt - ctx.LineHeight / 2);

                // top is advanced by the head height only after Buttons.Paint has used it.
                Buttons.Paint(ctx, Left, ctx.Graph.Width, height_with_extra, ref top);
            }

            top += height_with_extra;
        }

        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);

            // dynamicMiddle comes from the base class; the strip runs from there down to where the
            // body ended.
            if (ctx.SelectedData == Data)
                ctx.G.FillRectangle(Brushes.Blue, 1, dynamicMiddle, Buttons.LeftWidth, top - dynamicMiddle);
            else
                ctx.G.FillRectangle(Brushes.Green, 1, dynamicMiddle, Buttons.LeftWidth, top - dynamicMiddle);
        }

        protected override void PaintFoot(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintFoot(ctx, ref top);
            if (ctx.SelectedData == Data)
                ctx.G.FillRectangle(Brushes.Blue, 1, top, Buttons.LeftWidth, 2);
            // 4 pixels of spacing follow the foot whether or not the group is selected.
            top += 4;
        }

        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        }

        public override void BodyClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.BodyClick(ctx, x, y, xTime);
        }

        public override void GroupClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.GroupClick(ctx, x, y, xTime);
            // Paint methods compare against SelectedData to choose blue, so this click is what
            // highlights the group.
            ctx.SelectedData = Data;
        }

        public override void MouseClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.MouseClick(ctx, x, y, xTime);
        }
    }
}
