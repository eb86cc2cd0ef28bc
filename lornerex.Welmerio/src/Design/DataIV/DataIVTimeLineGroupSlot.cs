/*
 * Shows one vehicle slot in the DataIV timeline as two stacked bands. The first band holds the
 * activity items of Data.Aktivity, painted by ctx.PaintAetrItems. The second is a single row with
 * a box for each datablock whose card is inserted. PaintBody records the top and bottom pixel of
 * each band in fields, and TouchObject hit-tests the pointer against them, so the touch readout
 * matches what is on screen only after a paint. A click on the body makes Data.Aktivity the
 * selected items of the context and clears the selected item and result.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineGroupSlot : DataIVTimeLineGroup
    {
        public bbDataIVVozidloSlot Data;

        #region CalcPaint

        /// <summary>
        /// Pixel bounds of the two bands, written by PaintBody and read by TouchObject. They stay
        /// zero until the first paint.
        /// </summary>
        int AetrStartTop;
        int AetrEndTop;
        int DigitachStartTop;
        int DigitachEndTop;
        #endregion

        #region ITimeLineGroup Members

        public DataIVTimeLineGroupSlot(DataIVTimeLinePaintResources res, string caption, bbDataIVVozidloSlot data)
          : base()
        {
            Caption = caption;
            Data = data;
            Left = res.imgMinus.Width;
            AddButton(WelmerioStrings.Play, res.imgMinus, res.imgPlus);
        }

        #endregion
        /// <summary>
        /// Paints every datablock in one shared row. Overlapping blocks are drawn over each other
        /// instead of being stacked.
        /// </summary>
        private void PaintDigitach(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            using (Brush brM = new SolidBrush(Color.FromArgb(100, Color.Silver)))
            {
                foreach (bbDigitachAktivityDatablock datablock in Data.Datablocks.Items)
                  if (datablock.KartaVlozena)
                  {
                      DateTime locStart = datablock.CAS_OD;
                      DateTime locEnd = datablock.CAS_DO;
                      // A datablock with no duration is widened to one minute so that its box
                      // still has a width on screen.
                      if (locEnd == locStart)
                          locEnd = locStart.AddMinutes(1);

                      ctx.Graph.FillRectangle(ctx.G, brM, ctx.T(locStart), top, ctx.T(locEnd), top + ctx.LineHeight - 1);
                      ctx.Graph.DrawRectangle(ctx.G, Pens.Silver, ctx.T(locStart), top, ctx.T(locEnd), top + ctx.LineHeight - 1);
                      ctx.Graph.DrawString(ctx.G, Brushes.White, ctx.T(locStart), ctx.T(locEnd), top, datablock.Ridic.DBRidic.STR_RIDIC, false);
                  }
            }
            // Top advances one line even when no datablock has a card inserted, so the row keeps
            // its space when empty.
            top += ctx.LineHeight;
        }

        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);

            AetrStartTop = top;
            ctx.PaintAetrItems(null, null, null, Data.Aktivity, false, ref top);
            AetrEndTop = top;

            DigitachStartTop = top;
            PaintDigitach(ctx, ref top);
            DigitachEndTop = top;
        }

        protected override void PaintHeadContent(DataIVTimeLineDynamicContext ctx, int left, int top, int right, int bottom)
        {
            base.PaintHeadContent(ctx, left, top, right, bottom);
        }

        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            // A closed group writes nothing, and the base readout is skipped as well.
            if (!Opened)
                return;

            // Both bounds are inclusive, and AetrEndTop equals DigitachStartTop. A pointer on that
            // shared pixel row is therefore checked against both bands.
            if ((y >= AetrStartTop) && (y <= AetrEndTop))
            {
                AetrItem aetr = Data.Aktivity.PrevItem(timeUniversal, true);

                if (aetr != null)
                {
                    string strAktivita = Text.ActivityToString(aetr.Typ);

                    switch (aetr.Typ)
                    {
                        case EActivity.JIZDA:
                        case EActivity.VJEZD_LODI:
                            // Math.Round rounds halves to even, so a distance of 12.5 km prints as
                            // 12 and 13.5 km prints as 14.
                            strAktivita += ", " + Math.Round(aetr.Km).ToString() + " km, " + Math.Round(aetr.Rychlost).ToString() + " km/h";
                            break;
                    }

                    window.WriteLine(Color.White, ctx.T(aetr.Time), ctx.T(aetr.TimeEnd));
                    window.WriteLine(Colors.ActivityToColor(aetr.Typ), strAktivita);

                    if (aetr.Osadka)
                        window.WriteLine(Color.LightSkyBlue, DataIVTimelineLNG.strOsadka);
                    if (aetr.Manual)
                        window.WriteLine(Color.Silver, DataIVTimelineLNG.strManualniZaznam);
                    if (aetr.Unknown)
                        window.WriteLine(Color.Orange, DataIVTimelineLNG.strDobaNeznama);
                    if (aetr.IgnorujTrajekt)
                        window.WriteLine(Color.Orange, DataIVTimelineLNG.strTrajekt);
                }

                // If the window already holds a data object, the method returns here and skips
                // both the datablock band and the base readout.
                if (window.DataObject != null)
                {
                    return;
                }
            }

            if ((y >= DigitachStartTop) && (y <= DigitachEndTop))
            {
                // Every datablock containing the time is written out in turn. When several match,
                // the last one becomes window.DataObject.
                foreach (bbDigitachAktivityDatablock dblock in Data.Datablocks.Items)
                {
                    // Both ends are inclusive and are compared against timeUniversal directly,
                    // while painting passes the same CAS_OD and CAS_DO values through ctx.T.
                    if ((timeUniversal >= dblock.CAS_OD) && (timeUniversal <= dblock.CAS_DO))
                    {
                        window.WriteLine(Color.White, ctx.T(dblock.CAS_OD), ctx.T(dblock.CAS_DO));
                        window.WriteLine(Color.LightSkyBlue, DataIVTimelineLNG.strRidic + dblock.Ridic.DBRidic.STR_RIDIC);

                        // The card line is written only when a card record is attached to the
                        // block, and it shows the number, issuing state and type.
                        if (dblock.KartaVeVozidle != null)
                            window.WriteLine(Color.LightSkyBlue, DataIVTimelineLNG.strKarta + dblock.KartaVeVozidle.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString() + ", " + dblock.KartaVeVozidle.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardIssuingMemberState.ToStateCode() + ", " + dblock.KartaVeVozidle.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardType.ToString());

                        window.WriteLine(Color.LightSteelBlue, dblock.Km.ToString() + ": " + dblock.TachoStart.ToString() + " - " + dblock.TachoEnd.ToString());
                        window.DataObject = dblock;
                    }
                }

                if (window.DataObject != null)
                    return;
            }
            // The base readout runs only when neither band has produced a data object.
            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
        }

        public override void BodyClick(DataIVTimeLineDynamicContext ctx, int x, int y, DateTime xTime)
        {
            base.BodyClick(ctx, x, y, xTime);
            // The single selections are cleared and the whole activity list of this slot becomes
            // the selection, which replaces any previous one.
            ctx.SelectedAetr = null;
            ctx.SelectedItems = Data.Aktivity;
            ctx.SelectedResult = null;
        }
    }
}
