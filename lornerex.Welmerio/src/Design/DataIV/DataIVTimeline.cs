using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.Ctrls;

namespace lornerex.Welmerio.Design.DataIV
{
    /// <summary>
    /// Time line of a driver's or vehicle's data: the time scale of bbTimeGraph with the groups of
    /// Data painted below it. A click goes to the groups; moving the mouse shows the information
    /// window of the object under it.
    /// </summary>
    public class DataIVTimeline : bbTimeGraph
    {
        public const string conWindowDateFormat = "dd.MM.yyyy HH:mm";
        public const string conWindowDateFormatSec = "dd.MM.yyyy HH:mm:ss";

        public DataIVTimeLineData Data = new DataIVTimeLineData();

        /// <summary>The time range shown.</summary>
        public DateTime CAS_OD => TimeStart;
        public DateTime CAS_DO => TimeEnd;

        /// <summary>Shows exactly the range from startTime to endTime.</summary>
        public void SetRange(DateTime startTime, DateTime endTime) => SetRange(startTime, endTime, 0);

        private DataIVTimelineInfoWindow window;
        private Point windowPosition;

        protected override void DoPaintToGraphics(Graphics g)
        {
            base.DoPaintToGraphics(g);
            Data.Paint(g, this);
            if (window != null && window.Lines.Count > 0)
                window.Paint(this, g, windowPosition.X, windowPosition.Y);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Data.MouseClick(this, e.X, e.Y);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var touched = new DataIVTimelineInfoWindow();
            Data.TouchObject(this, touched, e.X, e.Y);
            window = touched;
            windowPosition = e.Location;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            window = null;
            Invalidate();
        }

        public void DrawString(Graphics g, Brush b, DateTime x, DateTime xx, float y, string text)
        {
            DrawString(g, b, x, xx, y, text, false);
        }
    }
}
