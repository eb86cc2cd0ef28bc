/*
 * Shows data sources as a nested group in three categories: cards, vehicles and discs. Each
 * category lists data blocks, each drawn as a raw activity row plus a coloured period bar,
 * followed by a grey header with an icon and a name. PaintBody records each category's start and
 * end rows in P1 to P6, and an empty category gets equal start and end rows. TouchObject only
 * delegates to the base.
 */
using lornerex.Welmerio.Data;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroupZdrojeDat: DataIVTimeLineGroup
    {
        public bbDataIVDatablocksII Data;
        public DataIVTimeLineGroupZdrojeDat(DataIVTimeLinePaintResources res, bbDataIVDatablocksII data)
        {
            this.Caption = DataIVTimelineLNG.strZdrojeDat;
            this.Data = data;
            // The group is indented three button widths, one level deeper than the unadjusted-data
            // group.
            this.Left = res.imgMinus.Width*3;
            this.AddButton("", res.imgMinus, res.imgPlus,false,false);
        }
        /// <summary>
        /// P1/P2 bound the cards, P3/P4 the vehicles, and P5/P6 the discs.
        /// </summary>
        int P1;
        int P2;
        int P3;
        int P4;
        int P5;
        int P6;

        /// <summary>
        /// top is passed by value, so every block of a group draws on the same two rows. The
        /// increments in this method only place the bar 16 px below the raw row; they do not move
        /// the caller's top.
        /// </summary>
        private void PaintDataBlock(DataIVTimeLineDynamicContext ctx, bbDataIVDatablockII db, int top)
        {
            // The raw activities are drawn in the first row, ending at the block's CAS_DO.
            ctx.PaintRawData(db.Activities, db.CAS_DO, top);
            top += 16;
            using (Brush brushB = new SolidBrush(Color.FromArgb(100, Color.Silver)))
            using (Brush brushM = new SolidBrush(Color.FromArgb(100, Color.SkyBlue)))
            using (Brush brushE = new SolidBrush(Color.FromArgb(100, Color.Maroon)))
            {
                DateTime start = db.CAS_OD;
                DateTime end = db.CAS_DO;
                // A zero-length block is widened to one minute so its bar has width.
                if (end == start)
                    end = start.AddMinutes(1);
                // Later tests override earlier ones. The fill is silver by default and sky blue
                // when no card is inserted. It is maroon whenever Neuzavren is set, even when no
                // card is inserted.
                Brush brush = brushB;
                if (db.KartaVlozena == false) brush = brushM;
                if (db.Neuzavren) brush = brushE;

                ctx.Graph.FillRectangle(ctx.G, brush, ctx.T(start), top, ctx.T(end), top + ctx.LineHeight - 1);
                ctx.Graph.DrawRectangle(ctx.G, Pens.Silver, ctx.T(start), top, ctx.T(end), top + ctx.LineHeight - 1);
                ctx.Graph.DrawString(ctx.G, Brushes.White, ctx.T(start), ctx.T(end), top, db.STR_Vozidlo, false);
            }
            top += ctx.LineHeight;
        }

        private void PaintDataBlockGroup(DataIVTimeLineDynamicContext ctx, List<bbDataIVDatablockII> blocks, Image icon, string strName, ref int top)
        {
            foreach (var i in blocks)
            {
                this.PaintDataBlock(ctx, i, top);
            }
            int sizeName = (int)ctx.G.MeasureString(strName, ctx.Graph.Font).Width;
            using (SolidBrush fill = new SolidBrush(Color.Gray))
            using (SolidBrush font = new SolidBrush(Color.White))
            {
                // The header is drawn after the blocks at the same top, so its grey box covers the
                // left of their raw row. It spans x = 16 to sizeName + 40, with the icon at x = 18
                // and the text at x = 40.
                ctx.G.FillRectangle(fill, 16, top, sizeName + 16 + 8, 16);
                ctx.G.DrawImageUnscaled(icon, 8 + 10, top, 16, 16);
                ctx.G.DrawString(strName, ctx.Graph.Font, font, 32 + 8, top);
            }
            // The group advances 16 px plus one line height, matching one raw row and one bar.
            top += 16 + ctx.LineHeight;
        }

        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);
            if (this.Data.KartyZdroje.Items.Count > 0)
            {
                P1 = top;
                // Each card source, identified by DSID, becomes its own header group.
                foreach (var k in this.Data.KartyZdroje.Items)
                {
                    this.PaintDataBlockGroup(ctx, k.Items, ctx.Resources.imgKarta, DataIVTimelineLNG.strKarta + k.DSID, ref top);
                }
                P2 = top;
            }
            else
            {
                P1 = top;
                P2 = top;
            }

            if (this.Data.Vozidla.Count > 0)
            {
                P3 = top;
                this.PaintDataBlockGroup(ctx, this.Data.Vozidla, ctx.Resources.imgDownloadkey, DataIVTimelineLNG.strVozidla, ref top);
                P4 = top;
            }
            else
            {
                P3 = top;
                P4 = top;
            }

            if (this.Data.Kotoucky.Count > 0)
            {
                P5 = top;
                this.PaintDataBlockGroup(ctx, this.Data.Kotoucky, ctx.Resources.imgKotoucek, DataIVTimelineLNG.strKotoucky, ref top);
                P6 = top;
            }
            else
            {
                P5 = top;
                P6 = top;
            }

        }

        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            // Hover does no lookup of its own here, and P1 to P6 are not consulted.
            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        }
    }
}
