/*
 * Collects coloured text lines about whatever sits under the pointer on a timeline graph, then
 * paints them as a black box beside that point. Callers add rows with the WriteLine overloads:
 * plain text, coloured text, or a formatted start–end–duration row. They set DataObject to the
 * item that was found, call Paint, and call Clear before reusing the window. Paint sizes the box
 * from the text so it fits the rows, and moves it so it stays inside the graph.
 */
using lornerex.Welmerio.AetrIII.Libs;
using static lornerex.Welmerio.AetrIII.Normy.n_561_2017;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimelineWindowLine
    {
        public Color color = Color.White;
        public string text = "";

        public DataIVTimelineWindowLine(string text) { this.text = text; }
        public DataIVTimelineWindowLine(Color color, string text) { this.color = color; this.text = text; }
    }

    public class DataIVTimelineInfoWindow        //okno informace o aktivitè
    {
        public List<DataIVTimelineWindowLine> Lines = new List<DataIVTimelineWindowLine>();
        public object DataObject;

        public void WriteLine(string text) { Lines.Add(new DataIVTimelineWindowLine(text)); }
        public void WriteLine(Color color, string text) { Lines.Add(new DataIVTimelineWindowLine(color, text)); }
        /// <summary>
        /// Builds one row: start time, a localised separator, end time, another localised string,
        /// the duration as hours and minutes, then a closing localised string. Times use the
        /// minute-precision window format.
        /// </summary>
        public void WriteLine(Color color, DateTime CAS_OD, DateTime CAS_DO) { Lines.Add(new DataIVTimelineWindowLine(color, CAS_OD.ToString(DataIVTimeline.conWindowDateFormat) + DataIVTimelineLNG.strOpravenoNa.L + CAS_DO.ToString(DataIVTimeline.conWindowDateFormat) + DataIVTimelineLNG.strOpravil.L + AetrUtils.MinToHHMMStr((CAS_DO - CAS_OD).TotalMinutes) + DataIVTimelineLNG.strOsadkaNa.L)); }
        /// <summary>
        /// Same row layout as the minute version, but times use the seconds format and the duration
        /// is formatted from the TimeSpan with seconds.
        /// </summary>
        public void WriteLineSec(Color color, DateTime CAS_OD, DateTime CAS_DO) { Lines.Add(new DataIVTimelineWindowLine(color, CAS_OD.ToString(DataIVTimeline.conWindowDateFormatSec) + DataIVTimelineLNG.strOpravenoNa.L + CAS_DO.ToString(DataIVTimeline.conWindowDateFormatSec) + DataIVTimelineLNG.strOpravil.L + AetrUtils.MinToHHMMSSStr(CAS_DO - CAS_OD) + DataIVTimelineLNG.strOsadkaNa.L)); }

        public void Paint(DataIVTimeline graph, Graphics g, int x, int y) {
            SizeF szf;
            int bh = 0;
            int h;
            int w = 0;
            int l;
            int t;

            // Row height comes from one fixed localised string rather than from each line, so
            // every row is equally tall; for example, a measured height of 15 gives bh = 18, and
            // three lines give h = 3*18 + 8 = 62.
            szf = g.MeasureString(DataIVTimelineLNG.strFiltry.L, graph.Font);
            bh = (int)(szf.Height * 1.2);
            h = (bh * Lines.Count) + 8;
            w = 0;
            // Box width is the widest line plus 8, which leaves 4 px of padding on each side.
            foreach (DataIVTimelineWindowLine line in Lines) {
                szf = g.MeasureString(line.text, graph.Font);
                int szw = (int)szf.Width;
                if (szw > w) w = szw;
            }
            w += 8;

            l = x + 4;
            t = y + 4;

            // If the box would cross the right edge, it shifts left until its right edge meets
            // graph.Width; for example, with Width 500, l 450 and w 100, l becomes 450 + (500 -
            // 550) = 400.
            if (l + w > graph.Width) l = l + (graph.Width - (l + w));
            // If the box would cross the bottom, it flips above the point, ending 4 px above y;
            // the clamp on the next line then keeps it from going above 0.
            if (t + h > graph.Height) t = y - 4 - h;
            if (t < 0) t = 0;
            g.FillRectangle(Brushes.Black, l, t, w, h);

            // Moves the text origin inside the 4 px padding that the background rectangle left.
            l += 4;
            t += 4;

            foreach (DataIVTimelineWindowLine line in Lines) {
                // One brush per line, disposed after use, so each row keeps its own colour.
                using (SolidBrush sb = new SolidBrush(line.color)) {
                    g.DrawString(line.text, graph.Font, sb, l, t);
                    t += bh;
                }
            }
        }

        /// <summary>
        /// Resets both the text and the found object; callers that test DataObject to tell whether
        /// anything was hit depend on this.
        /// </summary>
        public void Clear() {
            DataObject = null;
            Lines.Clear();
        }

    }
}
