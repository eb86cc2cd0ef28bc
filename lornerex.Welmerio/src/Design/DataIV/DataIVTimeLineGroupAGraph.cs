/*
 * Draws an acceleration row on the timeline from the speed samples in Data. On each paint,
 * PaintBody calls RecalcLocTimes with the row's current top. RecalcLocTimes rebuilds the cached
 * sample list only when needed, then recomputes every screen point. The head shades the loaded
 * intervals. When the pointer is over the row's lower part, TouchObject writes the sample found at
 * that time.
 */
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Design.DataIV
{
    /// <summary>
    /// Acceleration row with the same point caching and de-duplication as the speed graph, keyed on
    /// accel instead of value.
    /// </summary>
    public class DataIVTimeLineGroupAGraph : DataIVTimeLineGroup
    {
        public bbDataIVRychlosti Data;
        public PointF[] AGraph = null;
        public DataIVTimeLineGroupGraphValue[] ALocTimes = null;
        public int GraphHeight = 60;

        #region RecalcLocTimes

        /// <summary>
        /// Rebuilt only on first use or when the item count changes.
        /// </summary>
        int loadedLen = -1;
        void RecalcLocTimes(DataIVTimeLineDynamicContext ctx, int top)
        {
            if ((AGraph == null) || (loadedLen != Data.Items.Count))
            {
                loadedLen = Data.Items.Count;
                List<DataIVTimeLineGroupGraphValue> items = new List<DataIVTimeLineGroupGraphValue>(Data.Items.Count);
                // MinValue as the seed keeps the first sample. For accel 0, 0, 0, 1, the points
                // are the first 0, the third 0 (its next value differs) and the 1. The middle 0 is
                // dropped, so flat runs keep only their two ends.
                float lastValue = Single.MinValue;
                // The last-index test comes before Items[i + 1] in the condition, and
                // short-circuiting keeps the read from going past the end.
                for (int i = 0; i < Data.Items.Count; i++)
                    if ((lastValue != Data.Items[i].accel) || (i == Data.Items.Count - 1) || (Data.Items[i + 1].accel != Data.Items[i].accel))
                    {
                        DataIVTimeLineGroupGraphValue item = new DataIVTimeLineGroupGraphValue();
                        item.time = ctx.T(Data.Items[i].time);
                        item.value = Data.Items[i].accel;
                        items.Add(item);
                        lastValue = Data.Items[i].accel;
                    }
                // AGraph is sized to match ALocTimes so the loop below can index both together.
                // Its coordinates are filled in on every call.
                AGraph = new PointF[items.Count];
                ALocTimes = items.ToArray();
            }

            // Positions are recomputed even when the cache is kept, because top and the time scale
            // are passed in fresh on each paint.
            for (int i = 0; i < ALocTimes.Length; i++)
            {
                AGraph[i].X = (float)ctx.Graph.TimeToDoubleX(ALocTimes[i].time);
                // Zero lies at mid-height, one pixel per unit, truncated toward zero. For example,
                // 1.8 gives 1 px up and -0.7 stays on the zero line. With GraphHeight 60, values
                // beyond ±30 leave the row.
                AGraph[i].Y = top + GraphHeight / 2 - (int)ALocTimes[i].value;
            }
        }
        #endregion

        #region ITimeLineGroup Members

        public DataIVTimeLineGroupAGraph(DataIVTimeLinePaintResources res, bbDataIVRychlosti data)
          : base()
        {
            Caption = DataIVTimelineLNG.strGrafZrychleni;
            Left = res.imgMinus.Width;
            Data = data;
            AddButton(WelmerioStrings.Play, res.imgMinus, res.imgPlus);
        }
        #endregion

        protected override void PaintHeadContent(DataIVTimeLineDynamicContext ctx, int left, int top, int right, int bottom)
        {
            base.PaintHeadContent(ctx, left, top, right, bottom);

            // The half-transparent brush is disposed after the loop. Each interval is inset 3 px
            // from the head's top and bottom.
            using (Brush brLoaded = new SolidBrush(Color.FromArgb(128, Color.Yellow)))
                foreach (AetrInterval interval in Data.LoadedIntervals.Items)
                    ctx.Graph.FillRectangle(ctx.G, brLoaded, ctx.T(interval.CAS_OD), top + 3, ctx.T(interval.CAS_DO), bottom - 3);
        }

        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            // Base takes top by ref, so the zero line and the points below use whatever top the
            // base leaves.
            base.PaintBody(ctx, ref top);
            // The zero-acceleration line, the same mid-height used by the Y formula.
            ctx.G.DrawLine(Pens.Maroon, 0, top + GraphHeight / 2, ctx.Graph.Width, top + GraphHeight / 2);

            RecalcLocTimes(ctx, top);
            // DrawLines needs at least two points.
            if (AGraph.Length > 1)
                ctx.G.DrawLines(Pens.Blue, AGraph);

            // Advances top by the row height so the caller places the next row below this one.
            top += GraphHeight;
        }

        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
            // Both bounds are exclusive and come from the base class, so touches on the upper part
            // of the row write nothing here.
            if ((y > dynamicMiddle) && (y < dynamicBottom))
            {
                // A null result means no sample at that universal time, and then no lines are
                // written.
                bbDigitachSpeed speed = Data.SpeedByTime(timeUniversal);
                if (speed != null)
                {
                    window.WriteLine(Color.White, ctx.T(speed.time).ToString(WelmerioStrings.LongTime));
                    window.WriteLine(Color.Yellow, DataIVTimelineLNG.strRychlost + speed.value.ToString() + " km/h");
                    window.WriteLine(Color.Yellow, DataIVTimelineLNG.strZrychleni + speed.accel.ToString(WelmerioStrings.F2) + " m/s≤");
                }
            }
        }
    }
}
