/*
 * Draws one vehicle's row on the DataIV timeline and answers hover and click queries for it.
 * PaintHead fills a header band with readout ranges, GPS position markers, four thin marker
 * strips, document and analysis-message overlays, and a caption panel. PaintBody adds the Staty
 * strip and, only while Opened, the child analysis, slot and graph groups. The paint methods store
 * the y coordinates of each band in fields, and TouchObject hit-tests against them, so hover
 * results follow the last paint. GroupClick marks this vehicle as ctx.SelectedData, which the
 * paint methods then show as a blue left bar.
 */
using System;
using System.Drawing;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;

namespace lornerex.Welmerio.Design.DataIV;

public class DataIVTimeLineGroupVozidlo : DataIVTimeLineGroup
{
    /// <summary>
    /// Vehicle data source; PaintBody hands its current lists to the child groups on every paint.
    /// </summary>
    public bbDataIVVozidlo Data;
    public DataIVTimeLineGroupAnalyza AnalyzaX;
    public DataIVTimeLineGroupSlot SlotRidice;
    public DataIVTimeLineGroupSlot SlotOsadky;
    /// <summary>
    /// Rychlosti and Zrychleni both receive Data.Rychlosti, in the constructor and again on each
    /// paint.
    /// </summary>
    public DataIVTimeLineGroupGraph Rychlosti;
    public DataIVTimeLineGroupAGraph Zrychleni;
    /// <summary>
    /// These y coordinates are written while painting and read by TouchObject, so they stay 0 until
    /// the first paint. The four strip bands share edges (FaultsTop equals RadekBottom, and so on),
    /// so with the inclusive comparisons in TouchObject a y on an edge falls in two bands.
    /// </summary>
    int HeadTop;
    int StatyTop;
    int StatyBottom;
    int RadekTop;
    int RadekBottom;
    int FaultsTop;
    int FaultsBottom;
    int EventsTop;
    int EventsBottom;
    int PrekroceniRychlostiTop;
    int PrekroceniRychlostiBottom;
    int HeadBottom;
    public DataIVTimeLineGroupVozidlo(DataIVTimeLinePaintResources res,
        bbDataIVVozidlo data)
    {
        Data = data;
        // Groups start collapsed, so PaintBody and TouchObject skip the child groups until Opened
        // becomes true.
        Opened = false;

        Caption = Data.Vozidlo.SPZ + " s RTO " + Data.Vozidlo.STR_TACHOGRAF;

        // The first button takes imgMinus and imgPlus, while the second uses imgRemove for both of
        // its images.
        AddButton("1", res.imgMinus, res.imgPlus, false, false);
        AddButton("2", res.imgRemove, res.imgRemove, false, true);

        AnalyzaX = new DataIVTimeLineGroupAnalyza(res, DataIVTimelineLNG.strNeupravenaData, data.Analyza);
        SlotRidice = new DataIVTimeLineGroupSlot(res, DataIVTimelineLNG.strSlotRidice, data.SlotRidice);
        SlotOsadky = new DataIVTimeLineGroupSlot(res, DataIVTimelineLNG.strSlotOsadky, data.SlotOsadky);
        Rychlosti = new DataIVTimeLineGroupGraph(res, data.Rychlosti);
        Zrychleni = new DataIVTimeLineGroupAGraph(res, data.Rychlosti);
    }

    /// <summary>
    /// Shades each readout range in VycteniVozidel from CAS_OD to CasStazeni in translucent green
    /// across the given band. It pins the download-key image to the right end of a range only when
    /// the range is wide enough in pixels.
    /// </summary>
    protected void PaintKartyAKotoucky(DataIVTimeLineDynamicContext ctx, int top, int bottom)
    {
        //Stav kart
        using (Brush b = new SolidBrush(Color.FromArgb(40, 64, 255, 64)))
            foreach (var v in Data.VycteniVozidel)
            {
                ctx.Graph.FillRectangle(ctx.G, b, ctx.T(v.DataRange.CAS_OD), top, ctx.T(v.DataRange.CasStazeni), bottom);
                long Xod = ctx.Graph.TimeToX(ctx.T(v.DataRange.CAS_OD));
                long XStazeno = ctx.Graph.TimeToX(ctx.T(v.DataRange.CasStazeni));
                // The icon needs its width plus a 4-pixel margin. With a 16-pixel image the range
                // must span more than 20 pixels, and the icon's left edge is then XStazeno minus
                // 20.
                if (XStazeno - Xod > ctx.Resources.imgDownloadkey.Width + 4)
                    ctx.G.DrawImageUnscaled(
                       ctx.Resources.imgDownloadkey,
                       (int)XStazeno - ctx.Resources.imgDownloadkey.Width - 4,
                        top);
            }
    }

    /// <summary>
    /// Paints one line-high strip of Staty intervals and records its edges for hit-testing. It then
    /// advances top by LineHeight plus a 1-pixel gap.
    /// </summary>
    protected void PaintStaty(DataIVTimeLineDynamicContext ctx, ref int top)
    {
        StatyTop = top;
        using (Brush b = new SolidBrush(Color.FromArgb(64, Color.Pink)))
        using (Brush c = new SolidBrush(Color.FromArgb(128, Color.Pink)))
        {
            // HB flips on each item, so consecutive intervals alternate between alpha 64 and alpha
            // 128 pink and adjacent intervals stay distinguishable.
            bool HB = false;
            foreach (var z in Data.Staty.Items)
            {
                Brush BB = b;
                if (HB)
                    BB = c;
                ctx.Graph.FillRectangle(ctx.G, BB, ctx.T(z.Begin), top, ctx.T(z.End), top + ctx.LineHeight);
                ctx.Graph.DrawString(ctx.G, Brushes.White, ctx.T(z.Begin), ctx.T(z.End), top, z.Brush, false);
                HB = !HB;
            }
        }
        top = top + ctx.LineHeight + 1;
        StatyBottom = top;
    }

    /// <summary>
    /// Later fills overdraw earlier ones. The dark background goes first and the caption panel
    /// last, so the caption stays readable over whatever data lies under the left edge.
    /// </summary>
    protected override void PaintHead(DataIVTimeLineDynamicContext ctx, ref int top)
    {
        // The result is truncated to an int: a LineHeight of 15 gives 37 pixels.
        int kartyHeight = (int)(ctx.LineHeight * 2.5);
        int kartyBottom = top + kartyHeight;
        HeadTop = top;
        HeadBottom = kartyBottom;

        using (Brush hb = new SolidBrush(Color.FromArgb(60, 0, 0, 0)))
        using (Brush pb = new SolidBrush(Color.FromArgb(60, 255, 0, 0)))
        using (Brush wb = new SolidBrush(Color.White))
        {
            ctx.G.FillRectangle(hb, 0, top, ctx.Graph.Width, kartyHeight);

            PaintKartyAKotoucky(ctx, top, kartyBottom);



            //Polohy
            foreach (var p in Data.Polohy.Items)
            {
                long x = ctx.Graph.TimeToX(ctx.T(p.Cas));
                // Border-sourced positions get a separate icon; both icons are centred on x using
                // imgGPS's width.
                if (p.Source == bbDigitachPolohaVozidlaSource.Border)
                    ctx.G.DrawImageUnscaled(ctx.Resources.imgGPSBorder,
                        (int)x - ctx.Resources.imgGPS.Width / 2, top);
                else
                    ctx.G.DrawImageUnscaled(ctx.Resources.imgGPS,
                        (int)x - ctx.Resources.imgGPS.Width / 2, top);
            }
            



            //xle zacina pole pro nadpisy radku
            int Indent = Left + Buttons.LeftWidth + 4;
            //xle konci pole pro nadpisy radku
            int IndentRight = Indent + (int)ctx.G.MeasureString(Caption, ctx.Graph.Font).Width;
            //Oznaceni rizeni bez karty
            RadekTop = top + 2;
            // Four 4-pixel strips stack from top + 2. With top = 100 they cover 102–106, 106–110,
            // 110–114 and 114–118 for RizeniBezKarty, Poruchy, Udalosti and PrekroceniRychlosti.
            RadekBottom = RadekTop + 4;
            FaultsTop = RadekBottom;
            FaultsBottom = FaultsTop + 4;
            EventsTop = FaultsBottom;
            EventsBottom = EventsTop + 4;
            PrekroceniRychlostiTop = EventsBottom;
            PrekroceniRychlostiBottom = PrekroceniRychlostiTop + 4;
            foreach (var p in Data.RizeniBezKarty.Items)
            {
                // Every strip item is drawn with the value 3, the same value TouchObject passes to
                // TouchMinWidth when matching these items.
                ctx.Graph.FillRectangleMinWidth(ctx.G, Brushes.Red, ctx.T(p.CAS_OD), RadekTop, ctx.T(p.CAS_DO), RadekBottom, 3);
            }
            //Oznaceni poruch
            foreach (var p in Data.Poruchy.Items)
            {
                ctx.Graph.FillRectangleMinWidth(ctx.G, Brushes.Yellow, ctx.T(p.CasVzniku), FaultsTop, ctx.T(p.CasKonce), FaultsBottom, 3);
            }
            //Oznaceni udalosti
            foreach (var p in Data.Udalosti.Items)
            {
                ctx.Graph.FillRectangleMinWidth(ctx.G, Brushes.Orange, ctx.T(p.CasVzniku), EventsTop, ctx.T(p.CasKonce), EventsBottom, 3);
            }
            //Oznaceni rychlosti
            foreach (var p in Data.PrekroceniRychlosti.Items)
            {
                ctx.Graph.FillRectangleMinWidth(ctx.G, Brushes.LightCoral, ctx.T(p.CasVzniku), PrekroceniRychlostiTop, ctx.T(p.CasKonce), PrekroceniRychlostiBottom, 3);
            }

            //Doklady 
            foreach (var d in Data.Doklady.Items)
            {
                Color Barva = Color.FromArgb(128, Color.LightSkyBlue);
                DateTime KonecCas = d.CAS_DO;
                // A document whose start equals its end has no span, so it is drawn as a gradient
                // from the blue tint to transparent. KonecCas is already 24 hours past CAS_OD and
                // AddHours(24.0) is applied again, so the gradient ends 48 hours after CAS_OD.
                if (d.CAS_OD == KonecCas)
                {
                    KonecCas = KonecCas.AddHours(24.0);
                    ctx.Graph.FillRectangleGradient(
                        ctx.G,
                        Barva,
                        Color.Transparent,
                        ctx.T(d.CAS_OD), top, ctx.T(KonecCas.AddHours(24.0)), top + kartyHeight);

                }
                else
                {
                    using (SolidBrush db = new SolidBrush(Barva))
                        ctx.Graph.FillRectangleMinWidth(
                              ctx.G,
                              db,
                              ctx.T(d.CAS_OD), top, ctx.T(d.CAS_DO), top + kartyHeight,
                                      3);
                }
            }

            //Zpravy analyzy
            foreach (var m in Data.Analyza.Messages.Items)
            {
                // Analysis messages cover the full header height in translucent red (alpha 60),
                // drawn over the documents.
                ctx.Graph.FillRectangleMinWidth(
                    ctx.G,
                    pb,
                    ctx.T(m.Time), top, ctx.T(m.TimeEnd), top + kartyHeight,
                    3);
            }

            //Panel s nazvem
            ctx.G.FillRectangle(Brushes.MidnightBlue, 0, top, IndentRight + 4, kartyHeight);
            // The selected vehicle gets a blue bar over the button column, starting 2 pixels above
            // the header.
            if (ctx.SelectedData == Data)
                ctx.G.FillRectangle(Brushes.Blue, 1, top - 2, Buttons.LeftWidth, kartyHeight + 2);
            // The caption is centred vertically. A header spanning 100–137 gives YPoz 118, and the
            // text starts half a line above that.
            int YPoz = (top + kartyBottom) / 2;
            ctx.G.DrawString(Caption, ctx.Graph.Font, Brushes.White, Indent, YPoz - ctx.LineHeight / 2);
            Buttons.Paint(ctx, Left, ctx.Graph.Width, kartyHeight, ref top);
        }
        top = top + kartyHeight;
    }

    /// <summary>
    /// The Staty strip is painted only when it has items, so an empty list takes no vertical space.
    /// The base body follows, then the child groups only while Opened.
    /// </summary>
    protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
    {
        if (Data.Staty.Items.Count > 0)
            PaintStaty(ctx, ref top);

        base.PaintBody(ctx, ref top);

        if (!Opened) return;

        // Child Data references are refreshed from Data before every paint, so a list replaced on
        // Data after construction still reaches the children.
        if (AnalyzaX != null)
            AnalyzaX.Data = Data.Analyza;
        SlotRidice.Data = Data.SlotRidice;
        SlotOsadky.Data = Data.SlotOsadky;
        Rychlosti.Data = Data.Rychlosti;
        Zrychleni.Data = Data.Rychlosti;

        // Each child paints below the previous one by advancing the shared top.
        if (AnalyzaX != null)
            AnalyzaX.Paint(ctx, ref top);
        SlotRidice.Paint(ctx, ref top);
        SlotOsadky.Paint(ctx, ref top);
        Rychlosti.Paint(ctx, ref top);
        Zrychleni.Paint(ctx, ref top);

        // dynamicMiddle comes from the base class. The bar runs from there down to the last
        // child's bottom, continuing the header's left column: blue when selected and MidnightBlue
        // otherwise.
        if (ctx.SelectedData == Data)
            ctx.G.FillRectangle(Brushes.Blue, 1, dynamicMiddle, Buttons.LeftWidth, top - dynamicMiddle);
        else
            ctx.G.FillRectangle(Brushes.MidnightBlue, 1, dynamicMiddle, Buttons.LeftWidth, top - dynamicMiddle);
    }

    /// <summary>
    /// Adds a 2-pixel blue mark under the selected vehicle and leaves 4 pixels of spacing after the
    /// foot.
    /// </summary>
    protected override void PaintFoot(DataIVTimeLineDynamicContext ctx, ref int top)
    {
        base.PaintFoot(ctx, ref top);
        if (ctx.SelectedData == Data)
            ctx.G.FillRectangle(Brushes.Blue, 1, top, Buttons.LeftWidth, 2);
        top = top + 4;
    }


    /// <summary>
    /// Clicks are forwarded to every child group with the same coordinates, even while the group is
    /// collapsed.
    /// </summary>
    public override void MouseClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
    {
        base.MouseClick(ctx, x, y, xTime);

        if (AnalyzaX != null)
            AnalyzaX.MouseClick(ctx, x, y, xTime);
        SlotRidice.MouseClick(ctx, x, y, xTime);
        SlotOsadky.MouseClick(ctx, x, y, xTime);
        Rychlosti.MouseClick(ctx, x, y, xTime);
        Zrychleni.MouseClick(ctx, x, y, xTime);
    }

    /// <summary>
    /// Fills the info window for the point under the cursor. It checks the header first, then each
    /// marker strip, then the child groups and finally the base.
    /// </summary>
    public override void TouchObject(DataIVTimeLineDynamicContext ctx,
        DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
    {
        if (y >= HeadTop && y <= HeadBottom)
        {
            //Vypište Source
            if (y <= HeadTop + 8)
            {
                // Only the top 8 header pixels are searched for GPS markers. This local Caption
                // hides the group's caption and holds the source of the last position within 4
                // pixels of x, so where markers overlap, the later item in Polohy wins.
                string Caption = DataIVTimelineLNG.strPolohaUzel;
                bool FindSource = false;
                foreach (var p in Data.Polohy.Items)
                {
                    long x0 = ctx.Graph.TimeToX(ctx.T( p.Cas));
                    if (x > x0 - 4 && x < x0 + 4)
                    {
                        FindSource = true;
                        Caption = p.Source.ToString();
                    }
                }
                if (FindSource)
                    window.WriteLine(Color.Magenta, DataIVTimelineLNG.strPolohaTelematikou + Caption);
            }
            // Header matches for analysis messages and documents also set window.DataObject, which
            // the strip checks below test. When kartyHeight is at least 18 the strips lie inside
            // the header band, so a header hit ends the method after the first strip band
            // containing y.
            foreach (var p in Data.Analyza.Messages.Items)
            {
                if (ctx.Graph.TouchMinWidth(ctx.T( p.Time), ctx.T( p.TimeEnd), timeLocal, 3))
                {
                    window.WriteLine(Color.White, ctx.T( p.Time), ctx.T( p.TimeEnd));
                    window.WriteLine(Color.Red, p.Text);
                    window.DataObject = p;
                }
            }
            //Doklady
            foreach (var p in Data.Doklady.Items)
            {
                if (ctx.Graph.TouchMinWidth(ctx.T( p.CAS_OD), ctx.T( p.CAS_DO), timeLocal, 3))
                {
                    window.WriteLine(Color.White, ctx.T( p.CAS_OD), ctx.T( p.CAS_DO));
                    // Any document type other than Trajekt is labelled with strRezimOUT.
                    if (p.Typ == bbDigitachDokladTyp.Trajekt)
                        window.WriteLine(Color.Lime, DataIVTimelineLNG.strDoklad + DataIVTimelineLNG.strTrajekt);
                    else
                        window.WriteLine(Color.Lime, DataIVTimelineLNG.strDoklad + DataIVTimelineLNG.strRezimOUT);
                    window.DataObject = p;
                }
            }

        }
        // Each strip band returns once window.DataObject is set, so later bands, the child groups
        // and the base are skipped after a hit. A y on a shared edge is tried in the upper band
        // first.
        if (y >= RadekTop && y <= RadekBottom)
        {
            foreach (var p in Data.RizeniBezKarty.Items)
            {
                if (ctx.Graph.TouchMinWidth(ctx.T( p.CAS_OD), ctx.T( p.CAS_DO), timeLocal, 3))
                {
                    window.WriteLine(Color.White, ctx.T( p.CAS_OD), ctx.T( p.CAS_DO));
                    window.WriteLine(Color.Red, DataIVTimelineLNG.strRizeniBezKarty);
                    window.DataObject = p;
                }
            }
            //pokud nepotřebuju více popisu, nezobrazuju jednoduché, nemá cenu se v tom celým babrat.
            if (window.DataObject != null)
                return;
        }

        if (y >= FaultsTop && y <= FaultsBottom)
        {
            foreach (var p in Data.Poruchy.Items)
            {
                if (ctx.Graph.TouchMinWidth(ctx.T( p.CasVzniku), ctx.T( p.CasKonce), timeLocal, 3))
                {
                    window.WriteLineSec(Color.White, ctx.T( p.CasVzniku), ctx.T( p.CasKonce));
                    window.WriteLine(Color.Yellow, p.Typ.ToString());
                    window.WriteLine(Color.Yellow, p.Pricina.ToString());
                    window.DataObject = p;
                }
            }
            //pokud nepotřebuju více popisu, nezobrazuju jednoduché, nemá cenu se v tom celým babrat.
            if (window.DataObject != null)
                return;
        }
        if (y >= EventsTop && y <= EventsBottom)
        {
            foreach (var p in Data.Udalosti.Items)
            {
                if (ctx.Graph.TouchMinWidth(ctx.T( p.CasVzniku), ctx.T( p.CasKonce), timeLocal, 3))
                {
                    window.WriteLineSec(Color.White, ctx.T( p.CasVzniku), ctx.T( p.CasKonce));
                    window.WriteLine(Color.Orange, p.Typ.ToString());
                    window.WriteLine(Color.Orange, p.Pricina.ToString());
                    window.DataObject = p;
                }
            }
            //pokud nepotřebuju více popisu, nezobrazuju jednoduché, nemá cenu se v tom celým babrat.
            if (window.DataObject != null)
                return;
        }

        if (y >= PrekroceniRychlostiTop && y <= PrekroceniRychlostiBottom)
        {
            foreach (var p in Data.PrekroceniRychlosti.Items)
            {
                if (ctx.Graph.TouchMinWidth(ctx.T( p.CasVzniku), ctx.T( p.CasKonce), timeLocal, 3))
                {
                    window.WriteLineSec(Color.White, ctx.T( p.CasVzniku), ctx.T( p.CasKonce));
                    window.WriteLine(Color.LightCoral, p.Typ.ToString());
                    window.WriteLine(Color.LightCoral, p.Pricina.ToString());
                    window.DataObject = p;
                }
            }
            //pokud nepotřebuju více popisu, nezobrazuju jednoduché, nemá cenu se v tom celým babrat.
            if (window.DataObject != null)
                return;
        }

        // Collapsed groups stop here, matching PaintBody, which does not paint the children.
        if (!Opened)
            return;

        if (AnalyzaX != null)
            AnalyzaX.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        SlotRidice.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        SlotOsadky.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        Rychlosti.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        Zrychleni.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);

        base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
    }

    /// <summary>
    /// A body click clears ctx.SelectedAetr, SelectedItems and SelectedResult after the base
    /// handling, but leaves SelectedData as it is.
    /// </summary>
    public override void BodyClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
    {
        base.BodyClick(ctx, x, y, xTime);

        ctx.SelectedAetr = null;
        ctx.SelectedItems = null;
        ctx.SelectedResult = null;

    }

    /// <summary>
    /// Setting SelectedData after the base handling makes the next paint draw this vehicle's blue
    /// selection bars in the header, body and foot.
    /// </summary>
    public override void GroupClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
    {
        base.GroupClick(ctx, x, y, xTime);
        ctx.SelectedData = Data;
    }
}
