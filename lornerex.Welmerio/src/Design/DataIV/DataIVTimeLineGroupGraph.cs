/*
 * Draws a line graph of the values in Data.Items as one group of the DataIV timeline, shades the
 * intervals in Data.LoadedIntervals in its header, and lists the sample returned by
 * Data.SpeedByTime when the body is touched. PaintBody calls RecalcLocTimes on every paint.
 * RecalcLocTimes thins the samples into LocTimes and Graph, and it rebuilds that list only when
 * the item count changes; it recomputes the X positions from ctx.Graph on every call. PaintBody
 * takes GraphHeight pixels from the shared top offset and passes the rest on to the groups below.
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
    public class DataIVTimeLineGroupGraphValue
    {
        public DateTime time;
        public float value;
    }
    
    public class DataIVTimeLineGroupGraph : DataIVTimeLineGroup
    {
        public bbDataIVRychlosti Data;
        public PointF[] Graph = null;
        public DataIVTimeLineGroupGraphValue[] LocTimes = null;
        /// <summary>
        /// Height of the graph band in pixels. Values are plotted at half scale, so a value of 120
        /// (120 / 2 = 60) reaches the top of the band.
        /// </summary>
        public int GraphHeight = 60;

        #region RecalcLocTimes

        /// <summary>
        /// Count of Data.Items at the last rebuild. RecalcLocTimes rebuilds the thinned list when
        /// the current count differs from this one.
        /// </summary>
        int loadedLen = -1;
        void RecalcLocTimes(DataIVTimeLineDynamicContext ctx, int top)
        {
            if ((Graph == null) || (loadedLen != Data.Items.Count))
            {
                loadedLen = Data.Items.Count;
                List<DataIVTimeLineGroupGraphValue> items = new List<DataIVTimeLineGroupGraphValue>(Data.Items.Count);
                // MinValue as the seed means the first sample is kept. After that, a sample is
                // kept when its value differs from the previous one, when the next value differs,
                // or when it is the last. For example, 50, 50, 60 gives points at both 50s and at 60.
                float lastValue = Single.MinValue;
                // The test i == Count - 1 runs before Items[i + 1] is read, so short-circuit
                // evaluation stops the last sample from indexing past the end.
                for (int i = 0; i < Data.Items.Count; i++)
                  if ((lastValue != Data.Items[i].value) || (i == Data.Items.Count - 1) || (Data.Items[i + 1].value != Data.Items[i].value))
                  {
                      DataIVTimeLineGroupGraphValue item = new DataIVTimeLineGroupGraphValue();
                      item.time = ctx.T(Data.Items[i].time);
                      item.value = Data.Items[i].value;
                      items.Add(item);
                      lastValue = Data.Items[i].value;
                  }
                // Graph and LocTimes are built together with one entry per kept sample, which
                // gives them the same length that the loop below indexes by.
                Graph = new PointF[items.Count];
                LocTimes = items.ToArray();
            }

            for (int i = 0; i < LocTimes.Length; i++)
            {
                // X is recomputed on every call, even when the samples are cached, because it
                // depends on the time-to-pixel mapping held by ctx.Graph at paint time.
                Graph[i].X = (float)ctx.Graph.TimeToDoubleX(LocTimes[i].time);
                // Y counts up from the band bottom at half scale, and the cast truncates. With top
                // 0, a value of 100 gives 60 - 50 = 10 and a value of 75 gives 60 - 37 = 23.
                Graph[i].Y = top + GraphHeight - (int)(LocTimes[i].value / 2);
            }
        }
        #endregion

        #region ITimeLineGroup Members

        public DataIVTimeLineGroupGraph(DataIVTimeLinePaintResources res, bbDataIVRychlosti data)
          : base()
        {
            Caption = DataIVTimelineLNG.strGrafRychlosti;
            Left = res.imgMinus.Width;
            Data = data;
            AddButton(WelmerioStrings.Play, res.imgMinus, res.imgPlus);
        }

        protected override void PaintHeadContent(DataIVTimeLineDynamicContext ctx, int left, int top, int right, int bottom)
        {
            base.PaintHeadContent(ctx, left, top, right, bottom);

            // Each loaded interval is filled half-transparent yellow across the header, inset 3
            // pixels from its top and bottom.
            using (Brush brLoaded = new SolidBrush(Color.FromArgb(128, Color.Yellow)))
                foreach (AetrInterval interval in Data.LoadedIntervals.Items)
                    ctx.Graph.FillRectangle(ctx.G, brLoaded, ctx.T(interval.CAS_OD), top + 3, ctx.T(interval.CAS_DO), bottom - 3);
        }
        #endregion

        protected override void PaintBody(DataIVTimeLineDynamicContext ctx, ref int top)
        {
            base.PaintBody(ctx, ref top);
            // The two reference lines lie 25 and 45 pixels above the band bottom, which is where
            // the values 50 and 90 plot at half scale.
            ctx.G.DrawLine(Pens.Maroon, 0, top + GraphHeight - 25, ctx.Graph.Width, top + GraphHeight - 25);
            ctx.G.DrawLine(Pens.Maroon, 0, top + GraphHeight - 45, ctx.Graph.Width, top + GraphHeight - 45);

            RecalcLocTimes(ctx, top);
            // DrawLines needs at least two points, so an empty series or a single-sample series
            // draws no line.
            if (Graph.Length > 1)
                ctx.G.DrawLines(Pens.Yellow, Graph);

            top += GraphHeight;
        }

        public override void TouchObject(DataIVTimeLineDynamicContext ctx, DataIVTimelineInfoWindow window, int x, int y, DateTime timeLocal, DateTime timeUniversal)
        {
            base.TouchObject(ctx, window, x, y, timeLocal, timeUniversal);
            // The readout appears only strictly between dynamicMiddle and dynamicBottom. The
            // lookup uses universal time, and the displayed time is converted through ctx.T.
            if ((y > dynamicMiddle) && (y < dynamicBottom))
            {
                bbDigitachSpeed speed = Data.SpeedByTime(timeUniversal);
                if (speed != null)
                {
                    window.WriteLine(Color.White, ctx.T(speed.time).ToString(WelmerioStrings.LongTime));
                    window.WriteLine(Color.Yellow, DataIVTimelineLNG.strRychlost + speed.value.ToString() + " km/h");
                    window.WriteLine(Color.Yellow, speed.accel.ToString(WelmerioStrings.F2) + " m/s≤");
                }
            }
        }
    }
}
