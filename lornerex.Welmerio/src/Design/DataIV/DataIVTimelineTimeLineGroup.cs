/*
 * A timeline group is a horizontal section drawn top-down: a header row with caption, buttons and
 * content added by subclasses, a body drawn only while Opened, and a foot. Paint moves a shared
 * top cursor through these parts and records where each began, so later clicks and hover lookups
 * can map a y value back to a part. Because of that, Paint must run before MouseClick or
 * TouchObject. DataIVTimeLineGroupNorma fills this frame from an AetrResult: message markers in
 * the header; activity items, day strips, TOD bars and Nahrady bars in the body. It answers hover
 * queries by walking y bands and writing matching entries into an info window.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using static lornerex.Welmerio.AetrIII.Normy.n_561_2017;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroup
    {
        public string ID = "";          //identifikátor skupiny

        public bool ShowHeader = true;
        public string Caption = "";
        public int Left;
        /// <summary>
        /// Controls whether PaintBody runs and whether body clicks are passed on; the button with
        /// the strKarty ID toggles it.
        /// </summary>
        public bool Opened = false;

        public DataIVTimeLineButtons Buttons = new DataIVTimeLineButtons();

        public bool Selected = false;
        public bool Remove = false;

        public DataIVTimeLineGroup()
        {

        }

        /// <summary>
        /// Pixel y positions from the last Paint: the group's start, the end of the header, and the
        /// end of the body. The foot lies below dynamicBottom.
        /// </summary>
        protected int dynamicTop = 0;
        protected int dynamicMiddle = 0;
        protected int dynamicBottom = 0;
        protected int dynamicCaptionLeft = 0;
        protected int dynamicCaptionRight = 0;

        /// <summary>
        /// Every button made here reports to ButtonClicked; if the ID already exists, the existing
        /// button comes back.
        /// </summary>
        protected DataIVTimeLineButton AddButton(string ID, Image imgChecked, Image imgUnchecked, bool Checked = false, bool rightAlign = false)
        {
            return (Buttons.AddButton(ID, imgChecked, imgUnchecked, Checked, rightAlign, this.ButtonClicked));
        }

        /// <summary>
        /// The strKarty button flips its own Checked and copies it into Opened; the strVozidla
        /// button only sets Remove. Any other ID is ignored here unless a subclass overrides this
        /// method.
        /// </summary>
        protected virtual void ButtonClicked(DataIVTimeLineButton button)
        {
            if (button.ID == DataIVTimelineLNG.strKarty.ID) { button.Checked = !button.Checked; this.Opened = button.Checked; return; }
            if (button.ID == DataIVTimelineLNG.strVozidla.ID) this.Remove = true;
        }

        protected virtual void PaintHeadContent(DataIVTimeLineDynamicContext ctx, int left, int top, int right, int bottom) { }

        /// <summary>
        /// Header drawing order: a translucent full-width band, then subclass content between the
        /// caption and the right buttons, then a second translucent fill from 0 to captionRight
        /// that covers any content drawn there, then the caption text, then the buttons on top.
        /// </summary>
        protected virtual void PaintHead(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            using (SolidBrush b1 = new SolidBrush(Color.FromArgb(60, 0, 0, 0))) using (SolidBrush b2 = new SolidBrush(Color.White))
                {
                    ctx.G.FillRectangle(b1, 0, top, ctx.Graph.Width, ctx.LineHeight);

                    // The caption starts after the group indent and the left buttons, plus 4 px;
                    // for example, Left 32 and one 16 px button give captionLeft = 52.
                    int captionLeft = this.Left + Buttons.LeftWidth + 4;
                    int captionRight = captionLeft + (int)ctx.G.MeasureString(this.Caption, ctx.Graph.Font).Width + 4;

                    int dataLeft = captionRight;
                    int dataRight = ctx.Graph.Width - Buttons.RightWidth;
                    int dataTop = top;
                    int dataBottom = top + ctx.LineHeight;
                    
                    this.PaintHeadContent(ctx, dataLeft, dataTop, dataRight, dataBottom);
                    ctx.G.FillRectangle(b1, 0, top, captionRight, ctx.LineHeight);
                    ctx.G.DrawString(Caption, ctx.Graph.Font, Brushes.White, captionLeft, top);
                    Buttons.Paint(ctx, this.Left, ctx.Graph.Width, ctx.LineHeight, ref top);
                }
                // The header always takes exactly one LineHeight, whatever the content drew.
                top += ctx.LineHeight;
        }

        protected virtual void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top) { }
        protected virtual void PaintFoot(DataIVTimeLineDynamicContext ctx, ref int top) { }

        public virtual void BodyClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime) { }
        public virtual void GroupClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime) { }

        /// <summary>
        /// Records dynamicTop before the header, dynamicMiddle after it and dynamicBottom after the
        /// body. When the group is closed, dynamicMiddle equals dynamicBottom.
        /// </summary>
        public void Paint(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            dynamicTop = top;
            this.PaintHead(ctx, ref top);
            dynamicMiddle = top;
            if (this.Opened) this.PaintBody(ctx, ref top);
            dynamicBottom = top;
            this.PaintFoot(ctx, ref top);
        }

        public virtual void MouseClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            Buttons.MouseClick(ctx.Graph, x, y, xTime);

            // Both bounds are inclusive and the foot is excluded; a header-row click also reaches
            // GroupClick.
            if ((y >= dynamicTop) && (y <= dynamicBottom)) this.GroupClick(ctx, x, y, xTime);
            // Body clicks need Opened and a y between the end of the header and the end of the
            // body.
            if ((this.Opened) && (y >= dynamicMiddle) && (y <= dynamicBottom)) this.BodyClick(ctx, x, y, xTime);
        }

        /// <summary>
        /// The base version writes nothing; subclasses add lines and set window.DataObject.
        /// </summary>
        public virtual void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            
        }
    }

    public class DataIVTimeLineGroupNorma: DataIVTimeLineGroup
    {
        public lornerex.Welmerio.AetrIII.Aetr Aetr;
        public AetrResult Data;

        /// <summary>
        /// The indent is twice the minus image's width. The single strKarty button starts
        /// unchecked, so the group starts closed and shows imgPlus until it is opened.
        /// </summary>
        public DataIVTimeLineGroupNorma(DataIVTimeLinePaintResources res, lornerex.Welmerio.AetrIII.Aetr aetr, AetrResult data)
        {
            this.Aetr = aetr;
            this.Data = data;

            this.Left = res.imgMinus.Width * 2;
            this.AddButton(DataIVTimelineLNG.strKarty.ID, res.imgMinus, res.imgPlus, false, false);
        }

        protected override void PaintHeadContent(DataIVTimeLineDynamicContext ctx, int left, int top, int right, int bottom)
        {
            base.PaintHeadContent(ctx, left, top, right, bottom);

            // centerY is half the row height measured from top, so messages fill the lower half;
            // for example, top 100 and bottom 120 give msgTop 112 and msgBottom 119. These values
            // are kept for TouchObject's message band.
            int centerY = (bottom - top) / 2;

            msgTop = top + centerY + 2;
            msgBottom = (bottom - 1);
            ctx.PaintAetrMessages(Data.Messages, msgTop, msgBottom);
        }

        /// <summary>
        /// One 4 px strip per day, alternating two colours starting with Pink, after a 1 px gap;
        /// top advances by 5 in total.
        /// </summary>
        protected void PaintDays(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            bool light = true;
            top += 1;
            foreach (AetrDay day in Data.Days)
            {
                if (light) ctx.Graph.FillRectangle(ctx.G, Brushes.Pink, ctx.T(day.AetrStart), top, ctx.T(day.AetrEnd), top + 4);
                else ctx.Graph.FillRectangle(ctx.G, Brushes.MistyRose, ctx.T(day.AetrStart), top, ctx.T(day.AetrEnd), top + 4);
                light = !light;
            }
            top += 4;
        }

        /// <summary>
        /// The first row holds TOD bars, 8 px tall for week TODs and 4 px otherwise. The second
        /// row, 8 px lower, holds Nahrady requests: outline only when NahrazenoVse, red fill
        /// otherwise. Each Umisteni interval gets a green bar and an orange line from the request
        /// start to it. The section always takes 16 px.
        /// </summary>
        void PaintTods(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            int x = 0;
            foreach (AetrTOD tod in Data.TODS.Items)
            {
                if (tod.IsWeekTOD)
                {
                    ctx.Graph.FillRectangle(ctx.G, Brushes.Blue, ctx.T(tod.CAS_OD), top + x, ctx.T(tod.CAS_DO), top + x + 8);
                    ctx.Graph.DrawRectangle(ctx.G, Pens.Navy, ctx.T(tod.CAS_OD), top + x, ctx.T(tod.CAS_DO), top + x + 8);
                }
                else
                {
                    ctx.Graph.FillRectangle(ctx.G, Brushes.Blue, ctx.T(tod.CAS_OD), top + x, ctx.T(tod.CAS_DO), top + x + 4);
                    ctx.Graph.DrawRectangle(ctx.G, Pens.Navy, ctx.T(tod.CAS_OD), top + x, ctx.T(tod.CAS_DO), top + x + 4);
                }
            }
            x = 8;
            foreach (AetrNahrada nah in Data.Nahrady.Pozadavky)
            {
                if (nah.NahrazenoVse) ctx.Graph.DrawRectangle(ctx.G, Pens.Orange, ctx.T(nah.CAS), top + x, ctx.T(nah.CAS_DO), top + x + 8);
                else
                {
                    ctx.Graph.FillRectangle(ctx.G, Brushes.Red, ctx.T(nah.CAS), top + x, ctx.T(nah.CAS_DO), top + x + 8);
                    ctx.Graph.DrawRectangle(ctx.G, Pens.Orange, ctx.T(nah.CAS), top + x, ctx.T(nah.CAS_DO), top + x + 8);
                }
                foreach (AetrInterval interval in nah.Umisteni)
                {
                    ctx.Graph.DrawLine(ctx.G, Pens.Orange, ctx.T(nah.CAS), top + x, ctx.T(interval.CAS_OD), top + x);
                    ctx.Graph.FillRectangle(ctx.G, Brushes.Green, ctx.T(interval.CAS_OD), top + x, ctx.T(interval.CAS_DO), top + x + 8);
                    ctx.Graph.DrawRectangle(ctx.G, Pens.Orange, ctx.T(interval.CAS_OD), top + x, ctx.T(interval.CAS_DO), top + x + 8);
                }
            }

            top += 16;
        }

        /// <summary>
        /// Y positions saved by the last PaintHeadContent and PaintBody, read by TouchObject to
        /// find which band the pointer is in. no_days equals no_main, and no_tods equals
        /// no_daysEnd.
        /// </summary>
        int msgTop;
        int msgBottom;
        int no_top;
        int no_main;
        int no_days;
        int no_daysEnd;
        int no_tods;
        int no_foot;

        /// <summary>
        /// Body order: activity items (which advance top by their own height), then day strips,
        /// then TOD and Nahrady rows, recording the boundary after each.
        /// </summary>
        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);

            no_top = top;
            ctx.PaintAetrItems(Aetr, Data, Data.NocniSmeny, Data.Items, false, ref top);
            no_main = top;
            no_days = top;

            this.PaintDays(ctx, ref top);
            no_daysEnd = top;
            no_tods = top;

            this.PaintTods(ctx, ref top);
            no_foot = top;
        }

        /// <summary>
        /// Checks y bands in a fixed order and stops at the first band that sets window.DataObject.
        /// The message band is checked even when the group is closed; every other band needs
        /// Opened. Time matches are inclusive at both ends against timeUniversal, and every match
        /// in a band is written, not only the first. Because the early returns test DataObject, a
        /// window passed in with DataObject already set stops at the first band that y falls in.
        /// </summary>
        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            if ((y >= msgTop) && (y <= msgBottom))
            {
                foreach (AetrMessage message in Data.Messages)
                {
                    if (timeUniversal >= message.CAS_OD && timeUniversal <= message.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(message.CAS_OD), ctx.T(message.CAS_DO));
                        window.WriteLine(ctx.AetrMessageColor(message), message.ZakonClanekOdstavecPoruseni);
                        window.DataObject = message;
                    }
                }
                if (window.DataObject != null) return;
            }

            if (!this.Opened) return;

            // These three bands are fixed offsets below no_top and overlap (24–26, 22–24, 20–24);
            // a y of 24 reaches all three, and the first band with a matching interval wins.
            if ((y >= no_top + 24) && (y <= no_top + 26))
            {
                foreach (AetrInterval interval in Data.NocniSmeny.Items)
                {
                    if (timeUniversal >= interval.CAS_OD && timeUniversal <= interval.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(interval.CAS_OD), ctx.T(interval.CAS_DO));
                        window.WriteLine(Color.LightBlue, (string)DataIVTimelineLNG.strIntervalNocniSmeny);
                        window.DataObject = interval;
                    }
                }
                if (window.DataObject != null) return;
            }

            if ((y >= no_top + 22) && (y <= no_top + 24))
            {
                foreach (AetrInterval interval in Data.PreruseniSouvislehoRizeni.Items)
                {
                    if (timeUniversal >= interval.CAS_OD && timeUniversal <= interval.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(interval.CAS_OD), ctx.T(interval.CAS_DO));
                        window.WriteLine(Color.Maroon, (string)DataIVTimelineLNG.strPreruseniSouvislehoRizeni);
                        window.DataObject = interval;
                    }
                }
                if (window.DataObject != null) return;
            }

            if ((y >= no_top + 20) && (y <= no_top + 24))
            {
                foreach (AetrInterval interval in Data.BePrestavky.Items)
                {
                    if (timeUniversal >= interval.CAS_OD && timeUniversal <= interval.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(interval.CAS_OD), ctx.T(interval.CAS_DO));
                        window.WriteLine(Color.Lime, (string)DataIVTimelineLNG.strBezpecnostniPrestavka);
                        window.DataObject = interval;
                    }
                }
                if (window.DataObject != null) return;
            }

            //Tisk informcí o prodloužení řízení
            if ((y >= no_top) && (y <= no_top + 12))
            {
                foreach (AetrInterval interval in Data.DojezdyPotvrzene.Items)
                {
                    if (timeUniversal >= interval.CAS_OD && timeUniversal <= interval.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(interval.CAS_OD), ctx.T(interval.CAS_DO));
                        window.WriteLine(Color.Green, (string)DataIVTimelineLNG.strProdlouzeniRizeniPotvrzene);
                    }
                }
                foreach (AetrInterval interval in Data.DojezdyNepotvrzene.Items)
                {
                    if (timeUniversal >= interval.CAS_OD && timeUniversal <= interval.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(interval.CAS_OD), ctx.T(interval.CAS_DO));
                        window.WriteLine(Color.Aqua, (string)DataIVTimelineLNG.strProdlouzeniRizeniNepotvrzene);
                    }
                }
            }

            if ((y >= no_top) && (y <= no_main))
            {
                // Describes the item returned by Data.Items.PrevItem for the hovered time. Drive
                // entries also show distance and speed rounded to whole numbers; for example, Km
                // 12.6 and Rychlost 54.4 give "13 km 54 km/h".
                AetrItem item = Data.Items.PrevItem(timeUniversal, true);
                if (item != null)
                {
                    string caption = Text.ActivityToString(item.Typ);
                    if (item.Typ == bbEnumTachographActivity.Drive || item.Typ == bbEnumTachographActivity.DriveR2) caption += " " + Math.Round(item.Km).ToString() + " km " + Math.Round(item.Rychlost).ToString() + " km/h";

                    window.WriteLine(Color.White, ctx.T(item.Time), ctx.T(item.TimeEnd));
                    window.WriteLine(Colors.ActivityToColor(item.Typ), caption);
                    if (item.Osadka) window.WriteLine(Color.LightSkyBlue, (string)DataIVTimelineLNG.strOsadka);
                    if (item.Manual) window.WriteLine(Color.Silver, (string)DataIVTimelineLNG.strManualniZaznam);
                    if (item.Unknown) window.WriteLine(Color.Orange, (string)DataIVTimelineLNG.strDobaNeznama);
                    if (item.IgnorujTrajekt) window.WriteLine(Color.Orange, (string)DataIVTimelineLNG.strTrajekt);
                }
                if (window.DataObject != null) return;
            }

            // The band height of 8 matches the tallest TOD bar drawn by PaintTods.
            if (y >= no_tods && y <= no_tods + 8)
            {
                foreach (AetrTOD tod in Data.TODS.Items)
                {
                    if (timeUniversal >= tod.CAS_OD && timeUniversal <= tod.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(tod.CAS_OD), ctx.T(tod.CAS_DO));
                        if (tod.IsWeekTOD)
                        {
                            window.WriteLine(Color.LightSkyBlue, (string)DataIVTimelineLNG.strTydenniOdpocinek);

                            // AetrTOD561 entries add a line when KonecNepravidelne is set, and one
                            // line per assigned week. The week number is taken from the day after
                            // UTCKalendStart, followed by the minutes assigned to that week.
                            if (tod is AetrTOD561 aetrTOD561)
                            {
                                if (aetrTOD561.KonecNepravidelne) window.WriteLine(Color.White, "Týdenní odpočinek vytaøen k datu ukonèení stavu NOUT");
                                foreach (AetrTOD561Week during in aetrTOD561.Weeks) window.WriteLine(Color.White, "Týden èíslo: " + bbDateTime.WeekOfTheYear(during.Week.UTCKalendStart.AddDays(1)).ToString() + " pøirazeno minut: " + AetrUtils.MinToHHMMStr(during.PrirazenoMinut) + DataIVTimelineLNG.strOsadkaNa.L);
                            }
                        }
                        else window.WriteLine(Color.LightSkyBlue, (string)DataIVTimelineLNG.strTydenniOdpocinekPomocny);
                        window.DataObject = tod;
                    }
                }
                if (window.DataObject != null) return;
            }

            // Matches the second PaintTods row. Requests and their placements are both tested, so
            // DataObject ends up as the last match, a placement if one was hit.
            if (y >= no_tods + 8 && y <= no_foot)
            {
                foreach (AetrNahrada pozadavek in Data.Nahrady.Pozadavky)
                {
                    if (timeUniversal >= pozadavek.CAS && timeUniversal <= pozadavek.CAS_DO)
                    {
                        window.WriteLine(Color.White, ctx.T(pozadavek.CAS), ctx.T(pozadavek.CAS_DO));
                        if (pozadavek.NahrazenoVse) window.WriteLine(Color.LightSkyBlue, (string)DataIVTimelineLNG.strPozadavekNaNahradu);
                        else window.WriteLine(Color.LightSkyBlue, (string)DataIVTimelineLNG.strPozadavekNaNahraduNeuspokojeny);
                        window.DataObject = pozadavek;
                    }

                    foreach (AetrInterval interval in pozadavek.Umisteni)
                    {
                        if (timeUniversal >= interval.CAS_OD && timeUniversal <= interval.CAS_DO)
                        {
                            window.WriteLine(Color.White, ctx.T(interval.CAS_OD), ctx.T(interval.CAS_DO));
                            window.WriteLine(Color.LightSkyBlue, (string)DataIVTimelineLNG.strUmisteniPozadavkuNaNahradu);
                            window.DataObject = interval;
                        }
                    }
                }
                if (window.DataObject != null) return;
            }

            // Falls back to the base TouchObject, which writes nothing.
            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        }

        /// <summary>
        /// A click in the body makes this group's items and result the current selection on the
        /// shared context.
        /// </summary>
        public override void BodyClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {

            base.BodyClick(ctx, x, y, xTime);
            ctx.SelectedItems = Data.Items;
            ctx.SelectedResult = Data;
        }
    }
}
