/*
 * Holds the drawing and selection state shared by the timeline groups, and provides the routines
 * they use to paint activity rows and AETR messages onto a DataIVTimeline. The caller sets G,
 * Graph and LineHeight before painting. The selection fields record the driver data, AETR, result
 * and activity list picked from a message, and setting SelectedData raises OnSelectedDataChanged.
 * T shifts times to local time when LocalTime is on, and negT does the reverse for values coming
 * back from the screen. The activity paint routines walk records in consecutive pairs, skip
 * segments outside the visible window or on an already painted pixel column, and fill bars in
 * fixed pixel bands measured from a top coordinate.
 */
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using static System.Windows.Forms.LinkLabel;


namespace lornerex.Welmerio.Design.DataIV
{
    /// <summary>
    /// Created by DataIVTimeLineData and shared with every group it paints. Its fields are set by
    /// that owner and read by the groups while painting or handling the mouse.
    /// </summary>
    public class DataIVTimeLineDynamicContext
    {
        /// <summary>
        /// Set at the start of each DataIVTimeLineData.Paint. Every Graph.FillRectangle, DrawLine,
        /// DrawString and DrawImage call below draws through it.
        /// </summary>
        public Graphics G;

        /// <summary>
        /// Created once with the context and handed to every group built by the
        /// DataIVTimeLineData.Add overloads, so all those groups share one set of resources. The
        /// detail icons in PaintAetrItems also come from here.
        /// </summary>
        public DataIVTimeLinePaintResources Resources = new DataIVTimeLinePaintResources();

        /// <summary>
        /// Supplies the visible window (TimeStart, TimeEnd), the range CAS_OD to CAS_DO, and the
        /// time-to-pixel mapping. Set by Paint, MouseClick and TouchObject.
        /// </summary>
        public DataIVTimeline Graph;

        /// <summary>
        /// Row height in pixels, computed by DataIVTimeLineData.Paint from the graph font.
        /// </summary>
        public int LineHeight;

        //////////////////////////////////////////////////////////////////
        /// * * * USED AETR ITEM * * * //
        /// 
        /// Použitý seznam činností
        /// 
        public AetrItems SelectedItems;

        /// <summary>
        /// Aktuálně vybraný výsledek AETR
        /// </summary>
        public AetrResult SelectedResult;

        /// <summary>
        /// Aktuálně vybraný AETR
        /// </summary>
        public Aetr SelectedAetr;

        //////////////////////////////////////////////////////////////////
        /// * * * AETR HINTS * * * //
        /// 
        /// 
        /// Získá barvu zpráva
        /// 
        /// Zpráva
        /// Barva
        public Color AetrMessageColor(AetrMessage msg)
        {
            // Warning is tested before Info, so a message with both flags gets Silver. A message
            // with neither, such as a plain error, gets Yellow.
            if (msg.Warning)
            {
                return Color.Silver;
            }
            if (msg.Info)
            {
                return Color.LightSkyBlue;
            }
            return Color.Yellow;
        }

        /// <summary>
        /// Same decision as AetrMessageColor, but it returns the shared system brushes, which must
        /// not be disposed.
        /// </summary>
        public Brush AetrMessageBrush(AetrMessage msg)
        {
            if (msg.Warning)
            {
                return Brushes.Silver;
            }
            if (msg.Info)
            {
                return Brushes.LightSkyBlue;
            }
            return Brushes.Yellow;
        }

        public void AetrMessageInfo(AetrMessage msg, DataIVTimelineInfoWindow window) 
        {

        }

        //////////////////////////////////////////////////////////////////
        /// * * * SELECTED DATA CHANGED * * * //
        /// 
        private Action<DataIVTimeLineDynamicContext> OnSelectedDataChangedEvent;
        public event Action<DataIVTimeLineDynamicContext> OnSelectedDataChanged { add { OnSelectedDataChangedEvent += value; } remove { OnSelectedDataChangedEvent -= value; } }

        private object _SelectedData;

        /// <summary>
        /// Change detection is by reference, since both sides are object. Assigning the same object
        /// again raises nothing, while an equal but different object raises OnSelectedDataChanged.
        /// </summary>
        public object SelectedData
        {
            get
            {
                return _SelectedData;
            }
            set
            {
                if (_SelectedData == value)
                    return;
                _SelectedData = value;
                OnSelectedDataChangedEvent?.Invoke(this);
            }
        }

        // Indikátor zda používat místní čas
        private bool _localTime = true;

        /// <summary>
        /// Defaults to true, so T converts to local time unless this is switched off.
        /// </summary>
        public bool LocalTime { get { return _localTime; } set { _localTime = value; } }

        /// <summary>
        /// Převést čas na setting lokálního času
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public DateTime T(DateTime time)
        {
            // DateTime.ToLocalTime treats an Unspecified Kind as UTC and leaves a Local value
            // unchanged.
            return LocalTime ? time.ToLocalTime() : time;
        }

        /// <summary>
        /// Převést čas na TimeStamp TachoUtc
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public DateTime negT(DateTime time)
        {
            // Inverse of T, used for times read back from the graph. ToUniversalTime treats an
            // Unspecified Kind as local time.
            return LocalTime ? time.ToUniversalTime() : time;
        }

        /// <summary>
        /// Paints one 24-pixel AETR row. Each activity gets a bar from its Time to its TimeEnd,
        /// coloured by its Typ. Overlay bands follow from result and nocniSmeny, and, with details,
        /// from the unknown and manual periods of aetr. Finally 24 is added to top. result and
        /// nocniSmeny may be null, and aetr is only read when details is set. With fewer than two
        /// items no activity bar is drawn.
        /// </summary>
        public void PaintAetrItems(Aetr aetr, AetrResult result, AetrNocniSmeny nocniSmeny, AetrItems items, bool details, ref int top)
        {
            var lastItem = default(AetrItem);
            var item = default(AetrItem);
            var color = default(Brush);
            var start = Graph.TimeStart;
            var end = Graph.TimeEnd;
            // Last pixel column painted. It starts at -1, so the first segment is drawn unless it
            // also maps to -1.
            var pixel = -1L;

            // Eleven opaque brushes, plus eleven copies at alpha 64 (about a quarter opacity), for
            // the activity codes. The stacked using statements all wrap the single for loop and
            // dispose every brush when it ends. The overlays after the loop use system brushes
            // instead.
            using (var a1210 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1210)))
            using (var a1211 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1211)))
            using (var a1214 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1214)))
            using (var a1510 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1510)))
            using (var a1530 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1530)))
            using (var a1540 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1540)))
            using (var a1212Neaktivni = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1212)))
            using (var a1351 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1351)))
            using (var a1352 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1352)))
            using (var a1353 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1353)))
            using (var a1354 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1354)))

            using (var a1210active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1210))))
            using (var a1211active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1211))))
            using (var a1214active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1214))))
            using (var a1510active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1510))))
            using (var a1530active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1530))))
            using (var a1540active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1540))))
            using (var a1212ActiveNeaktivni = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1212))))
            using (var a1351active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1351))))
            using (var a1352active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1352))))
            using (var a1353active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1353))))
            using (var a1354active = new SolidBrush(Color.FromArgb(64, Colors.ActivityToColor(AetrItems.cActivityValue_1354))))
                for (var readpos = 0; readpos < items.Count - 1; readpos++)
                {
                    // Each pass draws lastItem, using the following item only to decide visibility
                    // and pixel column. The last item in the list is therefore never drawn as a
                    // bar itself.
                    lastItem = items[readpos];
                    item = items[readpos + 1];

                    // Skips segments that end before the window starts or begin after it ends,
                    // comparing displayed (T-converted) times with Graph.TimeStart and TimeEnd.
                    if (T(item.Time) < start || T(lastItem.Time) > end)
                    {
                        continue;
                    }

                    // Šířka pixelu (měřítko je fixní, takže pokud je šířka pixelu stejná, nemá cenu opakovat)
                    var x = Graph.TimeToX(item.Time);
                    // The column comes from the next item's Time. When it equals the previous
                    // segment's column this segment is skipped, so only the first segment whose
                    // successor falls in a given column is painted.
                    if (x == pixel)
                        continue;
                    pixel = x;

                    // Barva výchozí
                    color = a1212Neaktivni;

                    // Náhrada
                    if (item.Time < Graph.CAS_OD || lastItem.Time > Graph.CAS_DO)
                    {
                        // Segments lying wholly outside Graph.CAS_OD to CAS_DO, compared on
                        // unconverted times, take the translucent brush of their type. Any Typ not
                        // listed keeps the inactive brush.
                        if (lastItem.Typ == AetrItems.cActivityValue_1210) color = a1210active;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1211) color = a1211active;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1214) color = a1214active;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1510) color = a1510active;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1530) color = a1530active;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1540) color = a1540active;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1212) color = a1212ActiveNeaktivni;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1351) color = a1351active;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1352) color = a1352active;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1353) color = a1353active;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1354) color = a1354active;
                    }
                    else
                    {
                        // Inside that range, the opaque brush of the type is used.
                        if (lastItem.Typ == AetrItems.cActivityValue_1210) color = a1210;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1211) color = a1211;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1214) color = a1214;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1510) color = a1510;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1530) color = a1530;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1540) color = a1540;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1212) color = a1212Neaktivni;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1351) color = a1351;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1352) color = a1352;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1353) color = a1353;
                        else if (lastItem.Typ == AetrItems.cActivityValue_1354) color = a1354;
                    }

                    // Base bar, 24 pixels high, running from the activity's start to its own
                    // TimeEnd rather than to the next item's Time.
                    Graph.FillRectangle(G, color, T(lastItem.Time), top, T(lastItem.TimeEnd), top + 24);


                    // Doplnit Trajekt prázdné pro činnost mající příznak !st_zp
                    if (lastItem.IgnorujTrajekt)
                    {
                        // Repaints the upper 12 pixels of the bar in the inactive colour, leaving
                        // only the lower half in the activity colour.
                        Graph.FillRectangle(G, a1212Neaktivni, T(lastItem.Time), top, T(lastItem.TimeEnd), top + 12);
                    }

                    // Doplnit Tolerovaný MDI o šedou linii uprostřed
                    if (lastItem.Osadka)
                    {
                        Graph.DrawLine(G, Pens.DarkGray, T(lastItem.Time), top + 4, T(lastItem.TimeEnd), top + 4);
                    }
                    if (lastItem.Info != AetrItems.cCommentVoid)
                    {
                        // Draws the item's Info text across its span whenever it differs from
                        // cCommentVoid.
                        Graph.DrawString(G, Brushes.DarkGoldenrod, T(lastItem.Time), T(lastItem.TimeEnd), top, lastItem.Info, false);
                    }
                }

            // Doplnit nepřerušitelné činnosti
            if (result != null)
                foreach (var interval in result.BePrestavky.Items)
                {
                    // Green strip in the bottom 4 pixels of the row (top+20 to top+24). These
                    // result overlays, unlike the detail ones below, are not checked against the
                    // visible window.
                    Graph.FillRectangle(G, Brushes.Green, T(interval.CAS_OD), top + 20, T(interval.CAS_DO), top + 24);
                }

            // Doplnit Noční směny
            if (nocniSmeny != null)
                foreach (var interval in nocniSmeny.Items)
                {
                    // Black 2-pixel line from top+24 to top+26, just below the 24 pixels this row
                    // reserves.
                    Graph.FillRectangle(G, Brushes.Black, T(interval.CAS_OD), top + 24, T(interval.CAS_DO), top + 26);
                }

            // Doplnit souvislé řízení
            if (result != null)
                foreach (var interval in result.PreruseniSouvislehoRizeni.Items)
                {
                    // Painted after the green strip, so where both apply, the maroon covers the
                    // green's lower half (top+22 to top+24).
                    Graph.FillRectangle(G, Brushes.Maroon, T(interval.CAS_OD), top + 22, T(interval.CAS_DO), top + 24);
                }


            // Doplnit MDI tolerovaný
            if (result != null)
                foreach (var interval in result.DojezdyNepotvrzene.Items)
                {
                    // Upper half of the bar. The confirmed intervals painted next cover these
                    // wherever they overlap.
                    Graph.FillRectangle(G, Brushes.OrangeRed, T(interval.CAS_OD), top, T(interval.CAS_DO), top + 12);
                }
            // Doplnit MDI potvrzený
            if (result != null)
                foreach (var interval in result.DojezdyPotvrzene.Items)
                {
                    Graph.FillRectangle(G, Brushes.IndianRed, T(interval.CAS_OD), top, T(interval.CAS_DO), top + 12);
                }

            // Detail zobrazení
            if (details)
            {
                // Doplnit neznámé do aetru
                foreach (var interval in aetr.DobyNezname.Items)
                {
                    // Unlike the overlays above, detail intervals are skipped when they lie wholly
                    // outside the visible window.
                    if (T(interval.CAS_OD) > Graph.TimeEnd || T(interval.CAS_DO) < Graph.TimeStart)
                    {
                        continue;
                    }

                    Graph.FillRectangle(G, Brushes.LightSlateGray, T(interval.CAS_OD), top + 4, T(interval.CAS_DO), top + 20);
                    // The icon is placed with a span from CAS_OD to CAS_OD plus 1440 minutes (24
                    // hours), independent of the interval's own end.
                    Graph.DrawImage(G, T(interval.CAS_OD), T(interval.CAS_OD.AddMinutes(1440)), top + 2, Resources.imgOtaznicek);
                }

                    // Doplnit manuál
                foreach (var interval in aetr.Manuals.Items)
                {
                    if (T(interval.CAS_OD) > Graph.TimeEnd || T(interval.CAS_DO) < Graph.TimeStart)
                    {
                        continue;
                    }

                    // Orange band from top+12 to top+20, inside the unknown band's range of top+4
                    // to top+20. Manual entries are painted later, so they cover the lower part of
                    // an overlapping unknown period.
                    Graph.FillRectangle(G, Brushes.Orange, T(interval.CAS_OD), top + 12, T(interval.CAS_DO), top + 20);
                    Graph.DrawImage(G, T(interval.CAS_OD), T(interval.CAS_OD.AddMinutes(1440)), top + 2, Resources.imgManual);
                }
            }

            // Advances the caller's position by exactly the 24-pixel bar height.
            top += 24;
        }


        /// <summary>
        /// Paints one 16-pixel row of raw activity changes. Each change fills from its own Cas up
        /// to the next change's Cas, so the final change, having no successor, is not drawn. Adds
        /// 16 to top afterwards.
        /// </summary>
        public void PaintRawData(List<ValbevoActivityChangeInfo> items, ref int top)
        {
            var lastItem = default(ValbevoActivityChangeInfo);
            var item = default(ValbevoActivityChangeInfo);
            var color = default(Brush);
            var start = Graph.TimeStart;
            var end = Graph.TimeEnd;
            var pixel = -1L;

            using (var a1210 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1210)))
            using (var a1211 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1211)))
            using (var a1214 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1214)))
            using (var a1212 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1212)))
                for (var readpos = 0; readpos < items.Count - 1; readpos++)
                {
                    lastItem = items[readpos];
                    item = items[readpos + 1];

                    if (T(item.Cas) < start || T(lastItem.Cas) > end)
                    {
                        continue;
                    }

                    // Šířka pixelu (měřítko je fixní, takže pokud je šířka pixelu stejná, nemá cenu opakovat)
                    var x = Graph.TimeToX(item.Cas);
                    if (x == pixel)
                        continue;
                    pixel = x;


                    // Activities other than the three coloured ones, and dtacNeznamo itself, use
                    // the 1212 colour.
                    color = a1212;

                    // Záchrana
                    if (lastItem.Cinnost == ValbevoActivityChangeInfoCinnost.dtacRizeni) color = a1210;
                    else if (lastItem.Cinnost == ValbevoActivityChangeInfoCinnost.dtacPrace) color = a1211;
                    else if (lastItem.Cinnost == ValbevoActivityChangeInfoCinnost.dtacPohotovost) color = a1214;
                    else if (lastItem.Cinnost == ValbevoActivityChangeInfoCinnost.dtacNeznamo) color = a1212;

                    // The bar spans the gap between two consecutive changes. The tick drawn next,
                    // from top+4 to top+12, marks where each change begins.
                    Graph.FillRectangle(G, color, T(lastItem.Cas), top, T(item.Cas), top + 16);

                    // Doplnit Rata
                    Graph.DrawLine(G, Pens.Black, T(lastItem.Cas), top + 4, T(lastItem.Cas), top + 12);
                }

            top += 16;
        }


        /// <summary>
        /// Vykreslí items z RawDat obsahující vestavěný čas počátku posledního záznamu a doplněním posledního času končícího
        /// záznamu
        /// </summary>
        /// <param name="items"></param>
        public void PaintRawData(List<bbDataIVDatablockIIActivity> items, DateTime CAS_DO, int top)
        {
            // Draws like the overload above, with two differences: top is passed by value, so the
            // caller's position is not advanced, and the last record is extended to CAS_DO. The
            // empty-list check also guards the items[Count - 1] read after the loop.
            if(items.Count <=0) 
                return;

            var lastItem = default(bbDataIVDatablockIIActivity);
            var item = default(bbDataIVDatablockIIActivity);
            var color = default(Brush);
            var start = Graph.TimeStart;
            var end = Graph.TimeEnd;
            var pixel = -1L;

            using (var a1210 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1210)))
            using (var a1211 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1211)))
            using (var a1214 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1214)))
            using (var a1212 = new SolidBrush(Colors.ActivityToColor(AetrItems.cActivityValue_1212)))
            {
                for (var readpos = 0; readpos < items.Count - 1; readpos++)
                {
                    lastItem = items[readpos];
                    item = items[readpos + 1];

                    if (T(item.CAS) < start || T(lastItem.CAS) > end)
                    {
                        continue;
                    }

                    // Šířka pixelu (měřítko je fixní, takže pokud je šířka pixelu stejná, nemá cenu opakovat)
                    var x = Graph.TimeToX(item.CAS);
                    if (x == pixel)
                        continue;
                    pixel = x;


                    color = a1212;

                    // Záchrana
                    if (lastItem.TYP == AetrItems.cActivityValue_1210) color = a1210;
                    else if (lastItem.TYP == AetrItems.cActivityValue_1211) color = a1211;
                    else if (lastItem.TYP == AetrItems.cActivityValue_1214) color = a1214;
                    else if (lastItem.TYP == AetrItems.cActivityValue_1212) color = a1212;

                    Graph.FillRectangle(G, color, T(lastItem.CAS), top, T(item.CAS), top + 16);

                    // Doplnit Rata
                    Graph.DrawLine(G, Pens.Black, T(lastItem.CAS), top + 4, T(lastItem.CAS), top + 12);
                }


                // Tail segment: the last record runs to CAS_DO when it starts before CAS_DO, the
                // span touches the window, and CAS_DO maps to a column not already painted.
                // Example: records at 08:00 (1210) and 10:00 (1211) with CAS_DO 12:00. The loop
                // draws 08:00 to 10:00 in the 1210 colour, and this step draws 10:00 to 12:00 in
                // the 1211 colour. A single record is drawn only by this step.
                lastItem = items[items.Count - 1];
                if (lastItem.CAS < CAS_DO && T(CAS_DO) >= start && T(lastItem.CAS) <= end)
                {
                    // The column comes from CAS_DO, matching the loop's use of each segment's end.
                    long x = Graph.TimeToX(CAS_DO);
                    if (x != pixel)
                    {
                        color = a1212;

                        // Záchrana
                        if (lastItem.TYP == AetrItems.cActivityValue_1210) color = a1210;
                        else if (lastItem.TYP == AetrItems.cActivityValue_1211) color = a1211;
                        else if (lastItem.TYP == AetrItems.cActivityValue_1214) color = a1214;
                        else if (lastItem.TYP == AetrItems.cActivityValue_1212) color = a1212;

                        Graph.FillRectangle(G, color, T(lastItem.CAS), top, T(CAS_DO), top + 16);

                        // Doplnit Rata
                        Graph.DrawLine(G, Pens.Black, T(lastItem.CAS), top + 4, T(lastItem.CAS), top + 12);

                        pixel = x;
                    }
                }
            }
        }        
        
        /// <summary>
        /// Paints message bands in three passes: errors, then warnings, then infos, so later kinds
        /// lie on top. Each pass starts 2 pixels lower (top, top+2, top+4), so a strip of the band
        /// beneath stays visible. A message with several flags is painted in each matching pass,
        /// and one with none is not painted.
        /// </summary>
        public void PaintAetrMessages(List<AetrMessage> msgs, int top, int bottom)
        {
            foreach (var msg in msgs)
            {
                if (msg.Error)
                {
                    // Error band. AetrMessageBrush gives Yellow here unless the message also
                    // carries Warning or Info.
                    Graph.FillRectangle(G, AetrMessageBrush(msg), T(msg.CAS_OD), top, T(msg.CAS_DO), bottom);
                }
            }
            foreach (var msg in msgs)
            {
                if (msg.Warning)
                {
                    Graph.FillRectangle(G, AetrMessageBrush(msg), T(msg.CAS_OD), top + 2, T(msg.CAS_DO), bottom);
                }
            }
            foreach (var msg in msgs)
            {
                if (msg.Info)
                {
                    Graph.FillRectangle(G, AetrMessageBrush(msg), T(msg.CAS_OD), top + 4, T(msg.CAS_DO), bottom);
                }
            }
        }
    }
}
