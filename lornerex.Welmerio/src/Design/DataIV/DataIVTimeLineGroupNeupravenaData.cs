/*
 * Shows the unadjusted data of one Aetr: the full activity list, a row of vehicle usage bars,
 * manual-fix markers in the head, and a nested data-sources group below them. Painting stores
 * pixel bands: PA1/PA2 for activities, PV1/PV2 for vehicles, and FixTop/FixBottom for fixes.
 * TouchObject checks the pointer y against these bands, so its answers rely on the last paint.
 * Clicks reach the nested sources group before the base, and a body click selects ItemsFull and
 * this Aetr.
 */
using lornerex.Welmerio.Data;
using System;
using System.Drawing;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroupNeupravenaData: DataIVTimeLineGroup
    {
        public lornerex.Welmerio.AetrIII.Aetr Data;
        /// <summary>
        /// This child is created in the constructor and painted at the end of this group's body.
        /// Hover and clicks are forwarded to it from here.
        /// </summary>
        public DataIVTimeLineGroupZdrojeDat ZdrojeDat;
        public DataIVTimeLineGroupNeupravenaData(DataIVTimeLinePaintResources res, lornerex.Welmerio.AetrIII.Aetr aetr, bbDataIVDatablocksII datablocks)
        {
            this.Caption = DataIVTimelineLNG.strNeupravenaData;
            this.Data = aetr;
            this.Left = res.imgMinus.Width*2;
            this.AddButton("", res.imgMinus, res.imgPlus,false,false);
            this.ZdrojeDat = new DataIVTimeLineGroupZdrojeDat(res, datablocks);
        }
        /// <summary>
        /// PA1/PA2 bound the activity rows and PV1/PV2 bound the vehicle row. Both pairs are set in
        /// PaintBody.
        /// </summary>
        int PA1;
        int PA2;
        int PV1;
        int PV2;
        /// <summary>
        /// All vehicles share a single line. top advances by one line height whatever the count,
        /// including when there are none.
        /// </summary>
        private void PaintVehicleItem(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            using (Brush brush = new SolidBrush(Color.FromArgb(100, Color.Silver)))
            {
                foreach (var r in Data.Vozidla)
                {
                    DateTime start = r.CAS_OD;
                    DateTime end = r.CAS_DO;
                    // A zero-length period is widened to one minute so it is still visible. For
                    // example, 08:00 to 08:00 is drawn as 08:00 to 08:01.
                    if (end == start)
                        end = start.AddMinutes(1);
                    // Each bar gets a silver fill at alpha 100, a silver outline, and the
                    // registration text between its ends.
                    ctx.Graph.FillRectangle(ctx.G, brush, ctx.T(start), top, ctx.T(end), top + ctx.LineHeight - 1);
                    ctx.Graph.DrawRectangle(ctx.G, Pens.Silver, ctx.T(start), top, ctx.T(end), top + ctx.LineHeight - 1);
                    ctx.Graph.DrawString(ctx.G, Brushes.White, ctx.T(start), ctx.T(end), top, r.RZ, false);
                }
            }
            top += ctx.LineHeight;
        }

        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);
            PA1 = top; // Cinnosti
            // Unlike the filter group, this passes no night shifts and draws ItemsFull.
            ctx.PaintAetrItems(this.Data, null, null, this.Data.ItemsFull, true, ref top);
            PA2 = top; // Cinnosti
            // The vehicle band starts where the activities end, so PA2 equals PV1. A pointer on
            // that shared row is checked against activities first.
            PV1 = top; // Vozidla
            this.PaintVehicleItem(ctx, ref top);
            PV2 = top; // Vozidla
            // The sources group is painted last, so its rows lie below the vehicles.
            this.ZdrojeDat.Paint(ctx, ref top);
        }
        int FixTop;
        int FixBottom;
        protected override void PaintHeadContent(DataIVTimeLineDynamicContext ctx, int left, int top, int right, int bottom)
        {
            base.PaintHeadContent(ctx, left, top, right, bottom);
            // Fix markers use head rows top+1 to top+5. They are stored because TouchObject tests
            // against them.
            FixTop = top + 1;
            FixBottom = top + 5;
            foreach (var f in this.Data.Fix)
            {
                // Each fix gets a red bar over its period and an orange dot of size 4 at its CAS
                // time.
                ctx.Graph.FillRectangle(ctx.G, Brushes.Red, ctx.T(f.CAS_OD), FixTop, ctx.T(f.CAS_DO), FixBottom);
                ctx.Graph.FillEllipse(ctx.G, Brushes.Orange, ctx.T(f.CAS), FixTop + 1.5f, 4);
            }
        }

        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            // The fix check comes before the Opened test, so fixes answer hover even when the
            // group is collapsed.
            if (y >= FixTop && y <= FixBottom)
            {
                foreach (var f in this.Data.Fix)
                {
                    if (timeUniversal >= f.CAS_OD && timeUniversal <= f.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(f.CAS_OD), ctx.T(f.CAS_DO));
                        window.WriteLine(Color.Red, DataIVTimelineLNG.strRucniOpravaAktivity);
                        window.WriteLine(Color.White, DataIVTimelineLNG.strOpravenoNa + f.TYP_STR + ", " + DataIVTimelineLNG.strOsadkaNa + ": " + f.OSADKA_STR);
                        window.WriteLine(Color.White, DataIVTimelineLNG.strTydenniOdpocinek + ": " + f.TOD_STR);
                        window.WriteLine(Color.White, DataIVTimelineLNG.strOpravil + f.OPRAVIL);
                        window.DataObject = f;
                    }
                }
            }
            // When collapsed, the body bands, the sources group and the base handling are all
            // skipped.
            if (!Opened)
                return;
            if (y >= PA1 && y <= PA2)
            {
                lornerex.Welmerio.AetrIII.Core.AetrItem item = this.Data.ItemsFull.PrevItem(timeUniversal, true);
                if (item != null)
                {
                    string strTyp = lornerex.Welmerio.Design.Text.ActivityToString(item.Typ);
                    // Only the two driving types get rounded distance and speed appended.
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
                if (window.DataObject != null) return;
            }
            // Hover uses the unwidened period, so a zero-length vehicle matches only at its exact
            // start time. Overlapping vehicles all write lines, and the last one becomes
            // DataObject.
            if (y >= PV1 && y <= PV2)
            {
                foreach (lornerex.Welmerio.AetrIII.Core.AetrVehicle v in this.Data.Vozidla)
                {
                    if (timeUniversal >= v.CAS_OD && timeUniversal <= v.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(v.CAS_OD), ctx.T(v.CAS_DO));
                        window.WriteLine(Color.LightSkyBlue, DataIVTimelineLNG.strVozidlo + v.RZ);
                        window.WriteLine(Color.LightSteelBlue, v.KM.ToString() + "km Tachosatv " + v.TACHOSTART.ToString() + "-" + v.TACHOEND.ToString());
                        window.DataObject = v;
                    }
                }
                if (window.DataObject != null) return;
            }
            // The sources group is consulted before the base handling.
            this.ZdrojeDat.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        }
        public override void BodyClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.BodyClick(ctx, x, y, xTime);
            // The selection becomes the full item list together with this Aetr, and any selected
            // norm result is cleared.
            ctx.SelectedItems = this.Data.ItemsFull;
            ctx.SelectedAetr = this.Data;
            ctx.SelectedResult = null;
        }
        public override void MouseClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            // Sources get the click first; the base handling follows.
            if (this.ZdrojeDat != null)
                this.ZdrojeDat.MouseClick(ctx, x, y, xTime);
            base.MouseClick(ctx, x, y, xTime);
        }
    }
}
