/*
 * Paints the timeline group for a bbDataIVRidic and answers hover and click queries on it. The
 * head band layers data messages, cards, DatablocksII.Kotoucky blocks, shifts, positions,
 * documents, faults, events, unknown-activity periods and Aetr messages. It records in the top_
 * and bottom_ fields the pixel rows each layer used. The body creates child groups on first need
 * and keeps them: a NeupravenaData group, one DataIVTimeLineGroupSkupinaNorem per result-group
 * name, and a Filters group. It rebinds them to the current Data on every paint. TouchObject tests
 * the recorded rows in a fixed order and stops once a layer sets window.DataObject. Only opened
 * groups forward hovers, and all groups forward clicks, to the children.
 */
using lornerex.Calc;
using lornerex.Classes;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using System.Drawing;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroupRidic : DataIVTimeLineGroup
    {
        public bbDataIVRidic Data;

        public bool OpenedChild;

        /// <summary>
        /// Created on the first PaintBody. Until then it is null, so TouchObject and MouseClick
        /// skip it.
        /// </summary>
        public DataIVTimeLineGroupNeupravenaData NeupravenaData;

        /// <summary>
        /// Exists only while the Aetr has filter items; PaintBody sets it back to null when the
        /// list is empty, dropping any state it held.
        /// </summary>
        public DataIVTimeLineGroupFilters Filters;

        /// <summary>
        /// Child groups kept across paints, one per result-group name; this class only adds to the
        /// list.
        /// </summary>
        public List<DataIVTimeLineGroupSkupinaNorem> Groups = new List<DataIVTimeLineGroupSkupinaNorem>();

        public DataIVTimeLineGroupRidic(DataIVTimeLinePaintResources res, bbDataIVRidic data)
        {
            Data = data;
            Opened = false;
            Caption = data.Ridic.STR_RIDIC;
            AddButton("Smaž", res.imgMinus, res.imgPlus, false);
            AddButton("Zavři", res.imgRemove, res.imgRemove, false, true);
        }

        /// <summary>
        /// Linear search on group.Group.Name, so result groups sharing a name share one child.
        /// Returns null when none matches.
        /// </summary>
        public DataIVTimeLineGroupSkupinaNorem? FindGroup(AetrResultGroup group)
        {
            foreach(DataIVTimeLineGroupSkupinaNorem gr in Groups)
            {
                if (gr.Data.Group.Name==group.Group.Name) return gr;
            }
            return null;
        }

        /// <summary>
        /// Reuses or creates the child for a result group, then rebinds its Aetr and Data every
        /// time, so a cached child always shows the latest results. Although declared nullable, the
        /// result is never null.
        /// </summary>
        public DataIVTimeLineGroupSkupinaNorem? FindOrRegisterGroup(DataIVTimeLineDynamicContext ctx, AetrResultGroup group)
        {
            DataIVTimeLineGroupSkupinaNorem? gr = FindGroup(group);
            if (gr == null)
            {
                gr = new DataIVTimeLineGroupSkupinaNorem(ctx.Resources, Data.Aetr!, group);
                Groups.Add(gr);
            }
            gr.Aetr = Data.Aetr;
            gr.Data = group;
            return gr;
        }

        /// <summary>
        /// Pixel rows recorded while painting and read by TouchObject. They hold the values from
        /// the most recent paint and are 0 before any paint.
        /// </summary>
        int top_unk;
        int bottom_unk;
        int top_fault;
        int bottom_fault;
        int top_user_messages;
        int bottom_user_messages;

        protected void PaintUNKandErrors(DataIVTimeLineDynamicContext ctx, int top, int bottom)
        {
            // Faults and events share a 4-pixel strip at the top of the band. Events start one
            // pixel lower so both stay visible, and the minimum-width argument 3 keeps
            // instantaneous items visible.
            top_unk = top;
            bottom_unk = top + 4;
            foreach (bbDigitachFault fe in Data.Poruchy.Items)
            {
                ctx.Graph.FillRectangleMinWidth(ctx.G, Brushes.Yellow,
                    ctx.T(fe.CasVzniku), top_unk, ctx.T(fe.CasKonce), bottom_unk, 3);
            }
            foreach (bbDigitachEvent ue in Data.Udalosti.Items)
            {
                ctx.Graph.FillRectangleMinWidth(ctx.G, Brushes.Orange,
                    ctx.T(ue.CasVzniku), top_unk + 1, ctx.T(ue.CasKonce), bottom_unk, 3);
            }

            // middle is an offset from top, half the band height. For example, top 30 and bottom
            // 62 give 16, so messages use rows 48 to 61.
            int middle = (bottom - top) / 2;

            top_fault = top;
            bottom_fault = bottom;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.Orange)))
            {
                foreach (AetrInterval ar in Data.Aetr!.DobyNezname.Items)
                {
                    ctx.Graph.FillRectangle(ctx.G, brush,
                        ctx.T(ar.CAS_OD), top, ctx.T(ar.CAS_DO), bottom);
                }
            }

            // A collapsed group shows Aetr.Messages and an opened one Aetr.UserMessages, in the
            // same rows; TouchObject picks the list by the same test.
            if (!Opened)
            {
                top_user_messages = top + middle + 2;
                bottom_user_messages = bottom - 1;
                ctx.PaintAetrMessages(Data.Aetr.Messages, top_user_messages, bottom_user_messages);
            }
            else
            {
                top_user_messages = top + middle + 2;
                bottom_user_messages = bottom - 1;
                ctx.PaintAetrMessages(Data.Aetr.UserMessages, top_user_messages, bottom_user_messages);
            }
        }

        protected void PaintKartyAKotoucky(DataIVTimeLineDynamicContext ctx, int top, int bottom)
        {
            // Data-mask intervals go down first in translucent green, so every later marker in
            // this band draws over them.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(40, 64, 255, 64)))
            {
                foreach (AetrInterval ar in Data.DataMask.Items)
                {
                    ctx.Graph.FillRectangle(ctx.G, brush,
                        ctx.T(ar.CAS_OD), top, ctx.T(ar.CAS_DO), bottom);
                }
            }

            PaintSmeny(ctx, top, bottom);

            // A card icon appears only if the span from CAS_OD to CasStazeni exceeds the icon
            // width plus 4 pixels, and it is placed flush against the download time.
            foreach (bbDataIVImport imp in Data.VycteniKaret.Items)
            {
                long beg = ctx.Graph.TimeToX(ctx.T(imp.CAS_OD));
                long end = ctx.Graph.TimeToX(ctx.T(imp.CasStazeni));
                if (end - beg > (ctx.Resources.imgKarta.Width + 4))
                {
                    ctx.G.DrawImageUnscaled(ctx.Resources.imgKarta, (int)(end - (ctx.Resources.imgKarta.Width + 4)), top);
                }
            }

            // Each DatablocksII.Kotoucky block shows its icon only if its pixel span exceeds
            // imgKotoucek's width plus 4.
            foreach (bbDataIVDatablockII db2 in Data.DatablocksII.Kotoucky)
            {
                long beg = ctx.Graph.TimeToX(ctx.T(db2.CAS_OD));
                long end = ctx.Graph.TimeToX(ctx.T(db2.CAS_DO));
                if (end - beg > (ctx.Resources.imgKotoucek.Width + 4))
                {
                    ctx.G.DrawImageUnscaled(ctx.Resources.imgKotoucek, (int)(end - (ctx.Resources.imgKarta.Width + 4)), top);
                }
            }

            // Position markers are centred on their time by half of imgGPS's width; Border-sourced
            // positions use imgGPSBorder instead.
            foreach (bbDigitachPolohaRidice loc in Data.Polohy.Items)
            {
                long x = ctx.Graph.TimeToX(ctx.T(loc.Cas));
                if (loc.Source == bbDigitachPolohaVozidlaSource.Border)
                    ctx.G.DrawImageUnscaled(ctx.Resources.imgGPSBorder, (int)x - (ctx.Resources.imgGPS.Width / 2), top);
                else
                    ctx.G.DrawImageUnscaled(ctx.Resources.imgGPS, (int)x - (ctx.Resources.imgGPS.Width / 2), top);
            }
        }

        protected void PaintSmeny(DataIVTimeLineDynamicContext ctx, int top, int bottom)
        {
            using (Brush brush = new SolidBrush(Color.FromArgb(128, Color.Pink)))
            {
                using (Pen pen = new Pen(brush))
                {
                    for (int i = 0; i < Data.Smeny.Items.Count; i++)
                    {
                        // Neighbours fall back to placeholders at the list ends, so every label
                        // has a span to fit into. Before the first entry the placeholder is in
                        // 2001, and after the last it is one day before DateTime.MaxValue.
                        AetrSmena sm = Data.Smeny.Items[i];
                        AetrSmena sm_prev = new AetrSmena(new DateTime(2001, 1, 1), "", "", "");
                        if (i > 0)
                            sm_prev = Data.Smeny.Items[i - 1];
                        AetrSmena sm_next = new AetrSmena(DateTime.MaxValue.AddDays(-1), "", "", "");
                        if (i < Data.Smeny.Items.Count - 1)
                            sm_next = Data.Smeny.Items[i + 1];

                        // The marker spans only the first line, inset 4 pixels top and bottom.
                        ctx.Graph.DrawLine(ctx.G, pen, ctx.T(sm.Cas),
                            top + 4, ctx.T(sm.Cas), top + ctx.LineHeight - 4);

                        // A begin entry labels the span forward to the next entry, and an end
                        // entry labels the span back to the previous one with the extra true
                        // argument. One entry can do both.
                        if (sm.Begin)
                        {
                            ctx.Graph.DrawString(ctx.G, brush,
                                ctx.T(sm.Cas), ctx.T(sm_next.Cas), top, sm.StatAndType);
                        }
                        if (sm.End)
                        {
                            ctx.Graph.DrawString(ctx.G, brush,
                                ctx.T(sm_prev.Cas), ctx.T(sm.Cas), top, sm.StatAndType, true);
                        }
                    }
                }
            }
        }

        int top_staty;
        int bottom_staty;

        protected void PaintStaty(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            top_staty = top;

            using (Brush brush_background1 = new SolidBrush(Color.FromArgb(64, Color.Pink)))
            {
                using (Brush brush_background2 = new SolidBrush(Color.FromArgb(128, Color.Pink)))
                {
                    // Fills alternate between opacity 64 and 128 so neighbouring intervals stay
                    // distinguishable; the label text is st.Brush.
                    bool switchBrushes = false;
                    foreach (bbDataInterval<DateTime, string> st in Data.Staty.Items)
                    {
                        Brush br_set = brush_background1;
                        if (switchBrushes) br_set = brush_background2;

                        ctx.Graph.FillRectangle(ctx.G, br_set,
                            ctx.T(st.Begin), top, ctx.T(st.End), top + ctx.LineHeight);
                        ctx.Graph.DrawString(ctx.G, Brushes.White,
                            ctx.T(st.Begin), ctx.T(st.End), top, st.Brush, false);

                        switchBrushes = !switchBrushes;
                    }
                }
            }

            // The row takes one line plus 1 pixel, and top_staty to bottom_staty then marks it for
            // hover.
            top += ctx.LineHeight + 1;

            bottom_staty = top;
        }

        int top_doklady;
        int bottom_doklady;

        protected void PaintDoklady(DataIVTimeLineDynamicContext ctx, int top, int bottom)
        {
            top_doklady = top;
            bottom_doklady = bottom;

            foreach (AetrDoklad dok in Data.Aetr!.Doklady)
            {
                // Later tests override earlier ones. The default is lime, Trajekt is light blue
                // and RezimOut is red, and InfoType Z8, 54 or 51 turns any of these black.
                Color color = Color.FromArgb(64, Color.Lime);

                if (dok.TYPE == AetrDoklad.AetrDokladType.Trajekt)
                    color = Color.FromArgb(128, Color.LightSkyBlue);

                if (dok.TYPE == AetrDoklad.AetrDokladType.RezimOut)
                    color = Color.FromArgb(64, Color.Red);

                if (dok.InfoType == "Z8" || dok.InfoType == "54" || dok.InfoType == "51")
                    color = Color.FromArgb(64, Color.Black);

                DateTime dodo = dok.CAS_DO;
                // A document whose start equals its end has no span. It is drawn as a gradient
                // fading to transparent, and dodo is moved 24 hours on so its label has room.
                if (dok.CAS_OD == dodo)
                {
                    dodo = dodo.AddHours(24.0);
                    ctx.Graph.FillRectangleGradient(ctx.G,
                        color, Color.Transparent,
                        ctx.T(dok.CAS_OD), top, ctx.T(dodo.AddHours(24.0)), bottom);
                }

                else
                {
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        ctx.Graph.FillRectangle(ctx.G, brush,
                            ctx.T(dok.CAS_OD), top, ctx.T(dok.CAS_DO), bottom);
                    }
                }

                // The label uses dodo, so zero-length documents get the widened span while others
                // use CAS_DO.
                ctx.Graph.DrawString(ctx.G, Brushes.White,
                    ctx.T(dok.CAS_OD), ctx.T(dodo), top, dok.TEXT, false);
            }
        }

        int top_data_mesages;
        int bottom_data_mesages;

        protected void PaintDataMessages(DataIVTimeLineDynamicContext ctx, int top, int bottom)
        {
            top_data_mesages = top;
            bottom_data_mesages = bottom;

            foreach (bbDataIVDatablockMessage ms in Data.DataMessages.Items)
            {
                // Errors are red and every other message type orange.
                Color color = Color.Orange;
                if (ms.Type == bbMessage.enType.error)
                    color = Color.Red;
                using (SolidBrush brush = new SolidBrush(color))
                {
                    ctx.Graph.FillRectangle(ctx.G, brush,
                        ctx.T(ms.Time), top, ctx.T(ms.TimeEnd), bottom);
                }
            }
        }

        protected override void PaintHead(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            int height_with_extra = (int)(ctx.LineHeight * 2.5);
            int extra_bottom = top + height_with_extra;

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(60, Color.Black)))
            using (SolidBrush brushText = new SolidBrush(Color.White))
            {
                ctx.G.FillRectangle(brush,
                    0, top, ctx.Graph.Width, height_with_extra);

                // Data messages use a fixed strip from 4 to 12 pixels below the head's top.
                PaintDataMessages(ctx, top + 4, top + 12);

                PaintKartyAKotoucky(ctx, top, extra_bottom);

                // Documents start one line down, below the shift labels that PaintSmeny draws on
                // the first line.
                PaintDoklady(ctx, top + ctx.LineHeight, extra_bottom);

                int l1 = Left + Buttons.LeftWidth + 4;
                int l2 = (int)(l1 + ctx.G.MeasureString(Caption, ctx.Graph.Font).Width);

                // This layer starts 1.5 lines down; e.g. LineHeight 14 at top 100 gives 121, and
                // the messages inside it take the lower half.
                PaintUNKandErrors(ctx, top + ctx.LineHeight + ctx.LineHeight / 2, extra_bottom);

                // The green caption box is drawn after all layers, so it covers them under the
                // caption.
                ctx.G.FillRectangle(Brushes.Green, 0, top, l2 + 4, height_with_extra);

                if (ctx.SelectedData == Data)
                    ctx.G.FillRectangle(Brushes.Blue, 1, top - 2, Buttons.LeftWidth, height_with_extra + 2);

                int tt = (top + extra_bottom) / 2;

                ctx.G.DrawString(Caption, ctx.Graph.Font, Brushes.White, l1, tt - ctx.LineHeight / 2);

                Buttons.Paint(ctx, Left, ctx.Graph.Width, height_with_extra, ref top);
            }

            top += height_with_extra;
        }

        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);

            // The child's open state is copied from OpenedChild only at creation; afterwards only
            // its data sources are rebound, on every paint.
            if (NeupravenaData == null)
            {
                NeupravenaData = new DataIVTimeLineGroupNeupravenaData(ctx.Resources, Data.Aetr!, Data.DatablocksII);
                NeupravenaData.Opened = OpenedChild;
            }
            NeupravenaData.Data = Data.Aetr;
            NeupravenaData.ZdrojeDat.Data = Data.DatablocksII;
            NeupravenaData.Paint(ctx, ref top);

            // The states row is skipped when empty and leaves no gap.
            if (Data.Staty.Items.Count > 0)
                PaintStaty(ctx, ref top);

            // One child per result group, in the Aetr's current order; each Paint advances top for
            // the next.
            foreach (AetrResultGroup gr in Data.Aetr.Results.AetrResultGroups)
            {
                DataIVTimeLineGroupSkupinaNorem gr2 = FindOrRegisterGroup(ctx, gr);
                gr2.Paint(ctx, ref top);
            }

            if (Data.Aetr!.Filters.Items.Count > 0)
            {
                if (Filters == null)
                {
                    Filters = new DataIVTimeLineGroupFilters(ctx.Resources, Data.Aetr, Data.Aetr.Filters);
                }
                Filters.Data = Data.Aetr.Filters;
                Filters.Paint(ctx, ref top);
            }
            else Filters = null;

            // The strip runs from the base class's dynamicMiddle to the body's end, blue when
            // selected and green otherwise.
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
            top += 4;
        }

        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            // Within 8 pixels of the group's top, reports any position marker within 4 pixels of
            // the pointer horizontally. When several match, the last one's source is shown.
            if (y <= dynamicTop + 8)//top
            {
                string MagnetStateS = "chybějící";

                bool bDigitachFound = false;
                foreach (bbDigitachPolohaRidice gps in Data.Polohy.Items)
                {
                    long xx = ctx.Graph.TimeToX(ctx.T(gps.Cas));
                    if (x > (xx - 4) && x < (xx + 4))
                    {
                        bDigitachFound = true;
                        MagnetStateS = gps.Source.ToString();
                    }
                }

                if (bDigitachFound)
                    window.WriteLine(Color.Magenta, "GPS přítomnost : " + MagnetStateS);
            }

            // Layers are tested in the rows recorded while painting. A layer that sets
            // window.DataObject ends the search, except the states row, which lets later layers
            // write too.
            if (y >= top_data_mesages && y <= bottom_data_mesages)
            {
                foreach (bbDataIVDatablockMessage rs in Data.DataMessages.Items)
                {
                    // TouchMinWidth gets the interval converted by ctx.T and the pointer's local
                    // time, with 3 as minimum width, so very short messages can still be hit.
                    if (ctx.Graph.TouchMinWidth(ctx.T(rs.Time), ctx.T(rs.TimeEnd), timeLocal, 3))
                    {
                        window.WriteLineSec(Color.White, ctx.T(rs.Time), ctx.T(rs.TimeEnd));
                        window.WriteLine(Color.Yellow, rs.Text);
                        window.DataObject = rs.Data;
                    }
                }
                if (window.DataObject != null)
                    return;
            }

            // Every state interval under the pointer is written, and DataObject ends up as the
            // last match.
            if (y >= top_staty && y <= bottom_staty)
            {
                foreach (bbDataInterval<DateTime, string> st in Data.Staty.Items)
                {
                    if (ctx.Graph.TouchMinWidth(ctx.T(st.Begin), ctx.T(st.End), timeLocal, 3))
                    {
                        window.WriteLine(Color.Yellow, st.Brush);
                        window.WriteLineSec(Color.White, ctx.T(st.Begin), ctx.T(st.End));
                        window.DataObject = st;
                    }
                }
            }

            // Faults and then events are both reported; if any matched, hovering stops here.
            if (y >= top_unk && y <= bottom_unk)
            {
                foreach (bbDigitachFault rs in Data.Poruchy.Items)
                {
                    if (ctx.Graph.TouchMinWidth(ctx.T(rs.CasVzniku), ctx.T(rs.CasKonce), timeLocal, 3))
                    {
                        window.WriteLineSec(Color.White, ctx.T(rs.CasVzniku), ctx.T(rs.CasKonce));
                        window.WriteLine(Color.Yellow, rs.Typ.ToString());
                        window.WriteLine(Color.Yellow, rs.Pricina.ToString());
                        window.DataObject = rs;
                    }
                }

                foreach (bbDigitachEvent ev in Data.Udalosti.Items)
                {
                    if (ctx.Graph.TouchMinWidth(ctx.T(ev.CasVzniku), ctx.T(ev.CasKonce), timeLocal, 3))
                    {
                        window.WriteLineSec(Color.White, ctx.T(ev.CasVzniku), ctx.T(ev.CasKonce));
                        window.WriteLine(Color.Orange, ev.Typ.ToString());
                        window.WriteLine(Color.Orange, ev.Pricina.ToString());
                        window.DataObject = ev;
                    }
                }
                if (window.DataObject != null)
                    return;
            }

            // Uses the same Opened test as PaintUNKandErrors to pick the message list, so the
            // tooltip matches what is drawn. Here times are compared in universal time against the
            // raw CAS_OD and CAS_DO.
            if (y >= top_user_messages && y <= bottom_user_messages)
            {
                AetrMessages ar = Data.Aetr!.UserMessages;
                if (!Opened)
                    ar = Data.Aetr!.Messages;

                foreach (AetrMessage rs in ar)
                {
                    if (timeUniversal >= rs.CAS_OD && timeUniversal <= rs.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(rs.CAS_OD), ctx.T(rs.CAS_DO));
                        window.WriteLine(ctx.AetrMessageColor(rs), rs.ZakonClanekOdstavecPoruseni);
                        window.DataObject = rs;
                    }
                }
                if (window.DataObject != null)
                    return;
            }

            if (y >= top_fault && y <= bottom_fault)
            {
                // The first unknown-activity period containing the pointer is reported, and the
                // method returns at once.
                foreach (AetrInterval ar in Data.Aetr!.DobyNezname.Items)
                {
                    if (timeUniversal >= ar.CAS_OD && timeUniversal <= ar.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(ar.CAS_OD), ctx.T(ar.CAS_DO));
                        window.WriteLine(Color.Orange, DataIVTimelineLNG.strNeznamaCinnost);
                        window.DataObject = ar;
                        return;
                    }
                }
            }

            if (y >= top_doklady && y <= bottom_doklady)
            {
                foreach (AetrDoklad dok in Data.Aetr!.Doklady)
                {
                    if (timeUniversal >= dok.CAS_OD && timeUniversal <= dok.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(dok.CAS_OD), ctx.T(dok.CAS_DO));
                        window.WriteLine(Color.Lime, DataIVTimelineLNG.strDoklad + dok.TEXT);
                        window.DataObject = dok;
                    }
                }
                if (window.DataObject != null)
                    return;
            }

            // Only opened groups continue. Each child gets the hover in turn, and then the base
            // class.
            if (!Opened)
                return;

            if (NeupravenaData != null)
                NeupravenaData.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);

            foreach (AetrResultGroup gr in Data.Aetr!.Results.AetrResultGroups)
            {
                DataIVTimeLineGroupSkupinaNorem? gr2 = FindGroup(gr);
                // FindGroup, not FindOrRegisterGroup, is used, so a hover never creates a child;
                // groups not yet painted are skipped.
                gr2?.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
            }
            if (Filters != null)
                Filters.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);

            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        }

        public override void BodyClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.BodyClick(ctx, x, y, xTime);
            // A body click makes this group's Aetr the context's SelectedAetr.
            ctx.SelectedAetr = Data.Aetr;
        }

        public override void GroupClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.GroupClick(ctx, x, y, xTime);
            // Selecting the group makes its Data the SelectedData that the paint methods test to
            // draw the blue mark.
            ctx.SelectedData = Data;
        }

        public override void MouseClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.MouseClick(ctx, x, y, xTime);

            // Clicks reach every existing child whether or not the group is opened; children not
            // yet created are skipped.
            if (NeupravenaData != null)
                NeupravenaData.MouseClick(ctx, x, y, xTime);

            foreach (AetrResultGroup gr in Data.Aetr!.Results.AetrResultGroups)
            {
                DataIVTimeLineGroupSkupinaNorem? gr2 = FindGroup(gr);
                gr2?.MouseClick(ctx, x, y, xTime);
            }
            if (Filters != null)
                Filters.MouseClick(ctx, x, y, xTime);
        }
    }
}
