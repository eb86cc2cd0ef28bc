/*
 * Maps DateTime values to horizontal pixels and draws a pannable, zoomable time ruler with year,
 * month, week, day and hour rows stacked down from GraphTop. The mapping keeps a center time in
 * ticks (mTranslate), a scale in ticks per pixel (ScaleX) and a pixel offset (mViewTranslate).
 * TransformX and UntransformX convert between pixels and ticks, and the drawing helpers place
 * times through TimeToX. DoPaintToGraphics fills the background, draws each ruler row whose sample
 * label fits one unit, then lets PaintToGraphics subscribers draw on top using the public helpers.
 * The Paint handler adds the selection overlay and the cursor line, a right-button drag pans, the
 * wheel rescales, and a left-button drag sets the selection and raises OnSelectionChange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.Ctrls
{
    using Graphics = System.Drawing.Graphics;
public class bbTimeGraph : UserControl
{
    /// <summary>
    /// Prefix for the week labels, cast to string when drawn; the fit test for that row measures
    /// the fixed sample "Týden 99" instead.
    /// </summary>
    public static App.bbL strTyden = new App.bbL("Týden ", "Week ");

    public bbTimeGraph():base()
    {
        InitializeComponent();
        // Sets the initial view to the past month plus a 40 percent margin; Width here is the 479
        // set by InitializeComponent.
        SetRange(DateTime.Today.AddMonths(-1), DateTime.Today, 40);
        DoubleBuffered = true;
        BackColor = Color.LightSlateGray;
    }

    void OnSize(object a, EventArgs b)
    {
        // With this offset, pixel Width/2 maps exactly to mTranslate, so mTranslate is the time at
        // the center; for a width of 480 it becomes -240. ScaleX is left alone, so resizing shows
        // more or less time around the same center.
        mViewTranslate = -(Width / 2.0f);
        Invalidate();
    }

    public delegate void OnPaintToGraphics(Graphics g);
    /// <summary>
    /// Multicast delegate behind PaintToGraphics; DoPaintToGraphics invokes it after the ruler is
    /// drawn.
    /// </summary>
    OnPaintToGraphics mOnPaintToGraphics;
    public event OnPaintToGraphics PaintToGraphics
    {
        add { mOnPaintToGraphics += value; }
        remove { mOnPaintToGraphics -= value; }
    }

    #region Colors

    /// <summary>
    /// The colors below are read only while painting and their setters do not call Invalidate, so a
    /// change appears on the next repaint.
    /// </summary>
    Color mSelectionColor = Color.White;
    [Category("Design")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color SelectionColor { get { return mSelectionColor; } set { mSelectionColor = value; } }

    Color mSelectionStartColor = Color.Silver;
    [Category("Design")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color SelectionStartColor { get { return mSelectionStartColor; } set { mSelectionStartColor = value; } }

    Color mSelectionLineColor = Color.Lime;
    [Category("Design")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color SelectionLineColor { get { return mSelectionLineColor; } set { mSelectionLineColor = value; } }

    Color mHourColor = Color.White;
    [Category("Design")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color HourColor { get { return mHourColor; } set { mHourColor = value; } }

    Color mDayColor = Color.Yellow;
    [Category("Design")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color DayColor { get { return mDayColor; } set { mDayColor = value; } }

    Color mWeekColor = Color.Lime;
    [Category("Design")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color WeekColor { get { return mWeekColor; } set { mWeekColor = value; } }

    Color mMonthColor = Color.Lime;
    [Category("Design")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color MonthColor { get { return mMonthColor; } set { mMonthColor = value; } }

    Color mYearColor = Color.Silver;
    [Category("Design")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color YearColor { get { return mYearColor; } set { mYearColor = value; } }

    #endregion

    #region Current Time

    DateTime mSelectionStart = DateTime.MinValue;
    DateTime mSelectionEnd = DateTime.MinValue;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime ActiveTime
    {
        get
        {
            // Uses mMouseX from the last MouseMove, not a live cursor query.
            DateTime val = XToTime(mMouseX);
            var ret = new DateTime(val.Year, val.Month, val.Day, val.Hour, val.Minute, 0);
            // Rounds to the nearest minute with seconds above 30 rounding up and the sub-second
            // part dropped: 10:15:31 gives 10:16, while 10:15:30.9 stays 10:15.
            if (val.Second > 30)
                ret = ret.AddMinutes(1);
            return ret;
        }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime TimeStart
    {
        get { return XToTime(0); }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime TimeEnd
    {
        // Width - 1 is the last visible pixel, so TimeStart..TimeEnd is the visible span used for
        // every off-screen test and clamp.
        get { return XToTime(Width - 1); }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime SelectionStart
    {
        get { return mSelectionStart; }
        // Setting either end repaints the control but does not raise OnSelectionChange.
        set { mSelectionStart = value; Invalidate(); }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DateTime SelectionEnd
    {
        get { return mSelectionEnd; }
        set { mSelectionEnd = value; Invalidate(); }
    }

    /// <summary>
    /// Raised only while the left button is dragged, with null EventArgs, so handlers must not read
    /// the second argument.
    /// </summary>
    public event EventHandler OnSelectionChange;

    #endregion

    #region Mapping

    /// <summary>
    /// Time in ticks that TransformX adds last; with the OnSize offset it is the time at the center
    /// pixel. The setter does not repaint.
    /// </summary>
    private double mTranslate = 0;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public double Translate
    {
        get { return mTranslate; }
        set { mTranslate = value; }
    }

    /// <summary>
    /// Ticks per pixel; the default 6e9 ticks is 600 seconds, i.e. ten minutes per pixel.
    /// </summary>
    private double mScaleX = 6e+09;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public double ScaleX
    {
        get { return mScaleX; }
        set {
            // Lower bound 6,000,000 ticks = 0.6 s per pixel; upper bound 6e12 ticks = 600,000 s,
            // about 6.9 days per pixel. Every zoom and SetRange goes through this clamp.
            if (value < 1000 * 60 * 100)
                value = 1000 * 60 * 100;
            if (value > 6e+12)
                value = 6e+12; 
            mScaleX = value; 
        }
    }

    /// <summary>
    /// Pixel offset added before scaling; OnSize keeps it at minus half the width.
    /// </summary>
    private double mViewTranslate = -200;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public double ViewTranslate
    {
        get { return mViewTranslate; }
        set { mViewTranslate = value; }
    }

    public long TimeToXUntransformed(DateTime date)
    {
        return date.Ticks;
    }
    
    /// <summary>
    /// DateTime(long) throws ArgumentOutOfRangeException for ticks outside its range, so a view
    /// reaching beyond the DateTime limits fails here.
    /// </summary>
    public DateTime XToTimeUntransformed(long x)
    {
        return new DateTime(x);
    }

    public long TimeToX(DateTime date)
    {
        // Truncates to a whole pixel; TimeToDoubleX keeps the fraction for width comparisons.
        return (long)UntransformX(TimeToXUntransformed(date));
    }
    
    public double TimeToDoubleX(DateTime date)
    {
        return (double)UntransformX(TimeToXUntransformed(date));
    }

    public DateTime XToTime(long x)
    {
        return XToTimeUntransformed((long)TransformX(x));
    }

    /// <summary>
    /// Pixel to ticks: (pixel + mViewTranslate) * ScaleX + mTranslate. UntransformX is its exact
    /// inverse in reverse order.
    /// </summary>
    public double TransformX(double mouseX)
    {
        mouseX += mViewTranslate;
        mouseX *= ScaleX;
        mouseX += mTranslate;
        return mouseX;
    }

    /// <summary>
    /// Signed pixel width of the span, negative when dateEnd is earlier; both ends are truncated
    /// first.
    /// </summary>
    public double TransformWidth(DateTime dateStart, DateTime dateEnd)
    {
        double xStart = TimeToX(dateStart);
        double xEnd = TimeToX(dateEnd);
        return xEnd - xStart;
    }

    /// <summary>
    /// Converts a pixel distance into ticks at the current scale.
    /// </summary>
    public double TransformSize(double size)
    {
        return size * ScaleX;
    }

    public double UntransformX(double x)
    {
        x -= mTranslate;
        x /= ScaleX;
        x -= mViewTranslate;
        return x;
    }

    /// <summary>
    /// Puts the date at the center pixel without changing the scale and without repainting.
    /// </summary>
    public void SetCenter(DateTime date)
    {
        mTranslate = date.Ticks;
    }

    /// <summary>
    /// Fits the span plus borderProc percent of margin into Width, centered on the span's midpoint.
    /// Example: a whole day is 864,000,000,000 ticks; with borderProc 40 and Width 480, ScaleX =
    /// 864e9 * 1.4 / 480 = 2.52e9 ticks, about 4.2 minutes per pixel, and the center is noon.
    /// Callers must Invalidate afterwards.
    /// </summary>
    public void SetRange(DateTime startTime, DateTime endTime, int borderProc)
    {
        if (startTime > endTime)
        {
            DateTime sw = startTime;
            startTime = endTime;
            endTime = sw;
        }
        // Enforces a span of at least one hour, so equal start and end still give a finite scale.
        if (startTime.AddHours(1) > endTime)
            endTime = startTime.AddHours(1);
        double xstart = TimeToXUntransformed(startTime);
        double xw = TimeToXUntransformed(endTime) - xstart;
        double borderWidth = 1 + (borderProc / 100.0f);

        mTranslate = xstart + (xw / 2.0);
        if (Width > 0)
            ScaleX = (xw * borderWidth) / Width;
        else
            ScaleX = 1000 * 1000;
    }

    public void TranslateViewPixels(long pixels)
    {
        // Moving by positive pixels shifts the center to later times by pixels * ScaleX ticks.
        mTranslate += pixels * ScaleX;
    }

    public void ZoomIn()
    {
        // Raises ticks per pixel, so more time fits on screen; the center time stays put because
        // mTranslate is unchanged.
        ScaleX = ScaleX * 1.1;
    }

    public void ZoomOut()
    {
        ScaleX = ScaleX * 0.9;
    }

    /// <summary>
    /// Snapshot for SaveRange/RestoreRange; before any SaveRange a restore sets ScaleX to 10000,
    /// which the clamp raises to 6,000,000.
    /// </summary>
    double temptranslate = 0, tempscalex = 10000, tempviewtranslate = -200;

    public void SaveRange()
    {
        temptranslate = mTranslate;
        tempscalex = ScaleX;
        tempviewtranslate = ViewTranslate;
    }

    public void RestoreRange()
    {
        mTranslate = temptranslate;
        ScaleX = tempscalex;
        mViewTranslate = tempviewtranslate;
        Invalidate();
    }

    #endregion

    #region GraphArea

    float mGraphTop = 0.0f;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public float GraphTop
    {
        get { return mGraphTop; }
        set
        {
            // Repaints only when the value actually changes.
            if (value != mGraphTop)
            {
                mGraphTop = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    /// Computed during painting as the bottom of the hour row, so it is 0 until the first paint and
    /// follows the last Font and GraphTop used.
    /// </summary>
    float mGraphBottom = 0.0f;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public float GraphBottom
    {
        get { return mGraphBottom; }
    }

	#endregion

    #region Drawing

    protected virtual void DoPaintToGraphics(Graphics g)
    {
        try
        {
            using (Brush back = new SolidBrush(BackColor))
            {
                g.FillRectangle(back, 0, 0, Width, Height);
            }

            // Each ruler row is one line of the control font tall, in order year, month, week,
            // day, hour from GraphTop down.
            float lineHeight = g.MeasureString("X", Font).Height;
            float year = GraphTop;
            float month = year + lineHeight;
            float week = month + lineHeight;
            float day = week + lineHeight;
            float hour = day + lineHeight;
            mGraphBottom = hour + lineHeight;

            var time1 = TimeStart;
            var time2 = TimeEnd;

            DateTime start;
            DateTime end;

            // Each row starts at the unit boundary at or before TimeStart, so its first tick line
            // may sit left of pixel 0, and steps one unit through the boundary at or before
            // TimeEnd.
            start = bbDateTime.StartOfTheHour(time1);
            end = bbDateTime.StartOfTheHour(time2);
            // The whole hour row is skipped unless a two-digit sample fits within one hour's pixel
            // width; the other rows use the same per-unit fit test.
            if (CanDrawText(g, "11", start, start.AddHours(1)))
            {
                using (var pen = new Pen(mHourColor))
                using (var brush = new SolidBrush(mHourColor))
                    for (; start <= end; start = start.AddHours(1))
                    {
                        float x = TimeToX(start);
                        g.DrawLine(pen, x, hour, x, Height - 8);
                        g.DrawString(start.Hour.ToString(), Font, brush, TimeToX(start), hour);
                    }
            }

            start = bbDateTime.StartOfTheDay(time1);
            end = bbDateTime.StartOfTheDay(time2);
            using (var pen = new Pen(mDayColor))
            using (var brush = new SolidBrush(mDayColor))
            {
                // Tries a day label with the short weekday name first, then just the number, and
                // draws nothing when even that does not fit.
                if (CanDrawText(g, "11Po ", start, start.AddDays(1)))
                    for (; start <= end; start = start.AddDays(1))
                    {
                        float x = TimeToX(start);
                        g.DrawLine(pen, x, day, x, Height - 8);
                        g.DrawString(start.Day.ToString() + bbDateTime.DayShortName(start.DayOfWeek), Font, brush, TimeToX(start), day);
                    }
                else if (CanDrawText(g, "11", start, start.AddDays(1)))
                    for (; start <= end; start = start.AddDays(1))
                    {
                        float x = TimeToX(start);
                        g.DrawLine(pen, x, day, x, Height - 8);
                        g.DrawString(start.Day.ToString(), Font, brush, TimeToX(start), day);
                    }
            }

            start = bbDateTime.StartOfTheWeek(time1);
            end = bbDateTime.StartOfTheWeek(time2);
            using (var pen = new Pen(mWeekColor))
            using (var brush = new SolidBrush(mWeekColor))
                if (CanDrawText(g, "Týden 99", start, start.AddDays(7)))
                    for (; start <= end; start = start.AddDays(7))
                    {
                        float x = TimeToX(start);
                        g.DrawLine(pen, x, week, x, Height - 8);
                        g.DrawString((string)strTyden + "" + bbDateTime.WeekOfTheYear(start).ToString(), Font, brush, TimeToX(start), week);
                    }

            start = bbDateTime.StartOfTheMonth(time1);
            end = bbDateTime.StartOfTheMonth(time2);
            using (var pen = new Pen(mMonthColor))
            using (var brush = new SolidBrush(mMonthColor))
                if (CanDrawText(g, "Prosinec12", start, start.AddMonths(1)))
                    for (; start <= end; start = start.AddMonths(1))
                    {
                        float x = TimeToX(start);
                        g.DrawLine(pen, x, month, x, Height - 8);
                        g.DrawString(bbDateTime.MonthName(start.Month, null) + "  " + start.Month.ToString() + ".", Font, brush, TimeToX(start), month);
                    }

            start = bbDateTime.StartOfTheYear(time1);
            end = bbDateTime.StartOfTheYear(time2);
            using (var pen = new Pen(mYearColor))
            using (var brush = new SolidBrush(mYearColor))
                if (CanDrawText(g, "Prosinec12", start, start.AddYears(1)))
                    for (; start <= end; start = start.AddYears(1))
                    {
                        float x = TimeToX(start);
                        g.DrawLine(pen, x, year, x, Height - 8);
                        g.DrawString(start.Year.ToString(), Font, brush, TimeToX(start), year);
                    }

            // Runs after the ruler and after mGraphBottom is set, so subscribers draw on top and
            // can place content below GraphBottom.
            if (mOnPaintToGraphics != null)
                mOnPaintToGraphics(g);
        }
        catch (System.Exception ex)
        {
            // Any exception from drawing or from a subscriber replaces the client area with gray
            // and the message instead of leaving the paint handler.
            g.FillRectangle(Brushes.Gray, ClientRectangle);
            g.DrawString(ex.Message, Font, Brushes.Yellow, new PointF(10.0f, 10.0f));
        }
    }

    /// <summary>
    /// Adds the selection overlay and cursor line, which PaintToBitmap leaves out because they are
    /// drawn only here.
    /// </summary>
    private void bbTimeGraph_Paint(object sender, PaintEventArgs e)
    {
        DoPaintToGraphics(e.Graphics);

		#region DrawSelection

		// mSelectionStart starts at DateTime.MinValue, so nothing is shown until a mouse-down sets
		// it; any selection before 1990 is hidden too.
		if (mSelectionStart > new DateTime(1990, 01, 01))
		{
			using (Pen selPen = new Pen(SelectionStartColor))
			{
				float xSelStart = TimeToX(SelectionStart);
				e.Graphics.DrawLine(selPen, xSelStart - 1, 0, xSelStart - 1, Height);
				e.Graphics.DrawLine(selPen, xSelStart + 1, 0, xSelStart + 1, Height);
			}
			// Alpha 64 keeps the fill translucent so the ruler and subscriber drawing show
			// through.
			using (Brush selBrush = new SolidBrush(Color.FromArgb(64, SelectionColor)))
			{
				// The earlier end is passed first so a leftward drag still gives a positive width.
				FillRectangle(e.Graphics, selBrush, SelectionStart < SelectionEnd ? SelectionStart : SelectionEnd, GraphTop, SelectionStart < SelectionEnd ? SelectionEnd : SelectionStart, Height);
			}
		}

		#endregion

		using (var pen = new Pen(SelectionLineColor))
		{
			// A vertical line at the rounded cursor time, drawn even when there is no selection.
			DrawLine(e.Graphics, pen, ActiveTime, GraphTop, ActiveTime, Height);
		}
	}

    /// <summary>
    /// Renders the background, ruler and subscriber drawing at the control's size; the caller owns
    /// and disposes the bitmap.
    /// </summary>
    public Bitmap PaintToBitmap()
    {
        var image = new Bitmap(Width, Height);
        using (Graphics g = Graphics.FromImage(image))
        {
            DoPaintToGraphics(g);
        }
        return image;
    }
    #endregion

    #region Mouse

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        // Wheel up lowers ScaleX by 10 percent, showing less time per pixel; wheel down raises it.
        if (e.Delta > 0)
            ZoomOut();
        else
            ZoomIn();
        Invalidate();
    }

    bool beginDrag = false;
    /// <summary>
    /// The right button starts panning; any other button collapses the selection to the cursor time
    /// without raising OnSelectionChange.
    /// </summary>
    private void bbTimeGraph_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            beginDrag = true;
        }
        else
        {
            mSelectionStart = ActiveTime;
            mSelectionEnd = ActiveTime;
        }
        
        Invalidate();
    }

    long mMouseX;
    /// <summary>
    /// mLastX is updated on every move, so a pan starts from the pointer position before the press.
    /// </summary>
    long mLastX;

    private void bbTimeGraph_MouseMove(object sender, MouseEventArgs e)
    {
        // Updated first so ActiveTime below reflects the current pointer.
        mMouseX = e.X;
        if (e.Button == MouseButtons.Left)
        {
            mSelectionEnd = ActiveTime;
            if (OnSelectionChange != null)
                OnSelectionChange(this, null);
        }

        if (beginDrag)
        {
            // Dragging right by 10 pixels gives -10, moving the center 10 * ScaleX ticks earlier
            // so the content follows the pointer.
            long deltaX = mLastX - mMouseX;
            TranslateViewPixels(deltaX);
            Invalidate();
        }
        mLastX = mMouseX;

        Invalidate();
    }

    private void bbTimeGraph_MouseLeave(object sender, EventArgs e)
    {
        // Leaving the control or releasing any button ends panning; the selection drag depends
        // only on e.Button in MouseMove.
        beginDrag = false;
    }

    private void bbTimeGraph_MouseUp(object sender, MouseEventArgs e)
    {
        beginDrag = false;
    }
	#endregion

	#region Fce

    public bool OutOfScreen(DateTime x, DateTime xx)
    {
        // Visibility test against TimeStart..TimeEnd via bbDateTime.Intersects; helpers return
        // early when this is true.
        return !bbDateTime.Intersects(TimeStart, TimeEnd, x, xx);
    }

    public bool CanDrawText(Graphics g, string text, DateTime casOd, DateTime casDo)
    {
        // Compares the span's pixel width with the measured text width; a reversed or zero span
        // returns false, and the text must be strictly narrower.
        double x1 = TimeToDoubleX(casOd);
        double x2 = TimeToDoubleX(casDo);
        if (x1 >= x2)
            return false;
        double dx = x2-x1;
        double dx2 = (double)g.MeasureString(text, Font).Width;
        return dx2 < dx;
    }

    /// <summary>
    /// Same test as CanDrawText with a fixed pixel width instead of measured text.
    /// </summary>
    public bool CanDrawWidth(Graphics g, double width, DateTime casOd, DateTime casDo)
    {
        double x1 = TimeToDoubleX(casOd);
        double x2 = TimeToDoubleX(casDo);
        if (x1 >= x2)
            return false;
        double dx = x2 - x1;
        double dx2 = width;
        return dx2 < dx;
    }

    public void FillRectangle(Graphics g, Brush b, DateTime x, float y, DateTime xx, float yy)
    {
        if (OutOfScreen(x, xx))
            return;

        // Clamps the span to the visible range before converting, so the rectangle's pixel edges
        // stay inside the control; y and yy are the top and bottom, not a height.
        if (x < TimeStart)
            x = TimeStart;
        if (xx > TimeEnd)
            xx = TimeEnd;

        float x1 = TimeToX(x);
        float x2 = TimeToX(xx);
        float y1 = y;
        float y2 = yy;
        g.FillRectangle(b, x1, y1, x2 - x1, y2 - y1);
    }

    /// <summary>
    /// ToLocalTime converts Utc values, leaves Local ones unchanged and treats Unspecified as UTC;
    /// the other Loc helpers do the same.
    /// </summary>
    public void FillRectangleLoc(Graphics g, Brush b, DateTime x, float y, DateTime xx, float yy)
    {
        FillRectangle(g, b, x.ToLocalTime(), y, xx.ToLocalTime(), yy);
    }

    public void FillRectangleMinWidth(Graphics g, Brush b, DateTime x, float y, DateTime xx, float yy, float minWidth)
    {
        if (OutOfScreen(x, xx))
            return;

        if (x < TimeStart)
            x = TimeStart;
        if (xx > TimeEnd)
            xx = TimeEnd;

        float x1 = TimeToX(x);
        float x2 = TimeToX(xx);
        float sirka = x2 - x1;
        // Widens narrow spans equally on both sides: a 4-pixel span with minWidth 10 gets 3 extra
        // pixels each side, drawn 10 wide; wider spans are unchanged.
        float addwidth = (minWidth - sirka) / 2;
        if (addwidth < 0)
            addwidth = 0;

        float y1 = y;
        float y2 = yy;
        g.FillRectangle(b, x1 - addwidth, y1, x2 - x1 + 2 * addwidth, y2 - y1);
    }

    public void FillEllipse(Graphics g, Brush b, DateTime x, float y, float radius)
    {
        // Only the center time is tested, so an ellipse whose center is off screen is skipped even
        // if its edge would show.
        if (OutOfScreen(x, x))
            return;

        float x1 = TimeToX(x);
        float y1 = y;
        g.FillEllipse(b, x1 - radius, y1 - radius, radius * 2, radius * 2);
    }

    public void FillEllipseLoc(Graphics g, Brush b, DateTime x, float y, float radius)
    {
        FillEllipse(g, b, x.ToLocalTime(), y, radius);
    }

    /// <summary>
    /// Hit test matching FillRectangleMinWidth: same clamping and widening, and false when touchPos
    /// lies outside the visible range.
    /// </summary>
    public bool TouchMinWidth(DateTime x, DateTime xx, DateTime touchPos, float minWidth)
    {
        if (OutOfScreen(x, xx))
            return false;
        if (touchPos < TimeStart)
            return false;
        if (touchPos > TimeEnd)
            return false;

        if (x < TimeStart)
            x = TimeStart;
        if (xx > TimeEnd)
            xx = TimeEnd;

        float touch = TimeToX(touchPos);
        float x1 = TimeToX(x);
        float x2 = TimeToX(xx);
        float sirka = x2 - x1;
        float addwidth = (minWidth - sirka) / 2;
        if (addwidth < 0)
            addwidth = 0;

        x1 = x1 - addwidth;
        x2 = x2 + addwidth;
        return (touch >= x1) && (touch <= x2);
    }

    public void FillRectangleGradient(Graphics g, Color color1, Color color2, DateTime x, float y, DateTime xx, float yy)
    {
        if (OutOfScreen(x, xx))
            return;

        // Unlike FillRectangle, the span is not clamped to the visible range.
        float x1 = TimeToX(x);
        float x2 = TimeToX(xx);
        float y1 = y;
        float y2 = yy;
        
        // Spans narrower than one pixel are skipped; the gradient runs horizontally from color1 at
        // the left to color2 at the right.
        if (x1 <= x2-1)
        using (var gb = new System.Drawing.Drawing2D.LinearGradientBrush(new RectangleF(x1, y1, x2 - x1, y2 - y1), color1, color2, 0.0f))
            g.FillRectangle(gb, x1, y1, x2 - x1, y2 - y1);
    }

    public void FillRectangleGradientLoc(Graphics g, Color color1, Color color2, DateTime x, float y, DateTime xx, float yy)
    {
        FillRectangleGradient(g, color1, color2, x.ToLocalTime(), y, xx.ToLocalTime(), yy);
    }

    /// <summary>
    /// Outline counterpart of FillRectangle, with the same visibility check and clamping.
    /// </summary>
    public void DrawRectangle(Graphics g, Pen p, DateTime x, float y, DateTime xx, float yy)
    {
        if (OutOfScreen(x, xx))
            return;

        if (x < TimeStart)
            x = TimeStart;
        if (xx > TimeEnd)
            xx = TimeEnd;

        float x1 = TimeToX(x);
        float x2 = TimeToX(xx);
        float y1 = y;
        float y2 = yy;
        g.DrawRectangle(p, x1, y1, x2 - x1, y2 - y1);
    }

    public void DrawRectangleLoc(Graphics g, Pen p, DateTime x, float y, DateTime xx, float yy)
    {
        DrawRectangle(g, p, x.ToLocalTime(), y, xx.ToLocalTime(), yy);
    }

    public void DrawLine(Graphics g, Pen p, DateTime x, float y, DateTime xx, float yy)
    {
        // Not clamped; a line partly on screen is drawn with its off-screen end beyond the
        // control's edge.
        if (OutOfScreen(x, xx))
            return;

        float x1 = TimeToX(x);
        float x2 = TimeToX(xx);
        float y1 = y;
        float y2 = yy;

        // Skips only a zero-length line.
        if ((x1 != x2) || (y1 != y2))
            g.DrawLine(p, x1, y, x2, yy);
    }

    public void DrawLineLoc(Graphics g, Pen p, DateTime x, float y, DateTime xx, float yy)
    {
        DrawLine(g, p, x.ToLocalTime(), y, xx.ToLocalTime(), yy);
    }

    public void DrawString(Graphics g, Brush b, DateTime x, DateTime xx, float y, string text, bool alignRight)
    {
        // Nothing is drawn unless the text fits strictly within the span's pixel width.
        if (CanDrawText(g, text, x, xx))
        {
            if (!alignRight)
            {
                g.DrawString(text, Font, b, TimeToX(x), y);
                return;
            }
            // Right alignment ends the text at xx: with xx at pixel 300 and a width of 42.7, the
            // cast gives 42 and the text starts at 258.
            long y1 = TimeToX(xx) - (long)g.MeasureString(text, Font).Width;
            g.DrawString(text, Font, b, y1, y);
        }
    }

    public void DrawStringLoc(Graphics g, Brush b, DateTime x, DateTime xx, float y, string text, bool alignRight)
    {
        DrawString(g, b, x.ToLocalTime(), xx.ToLocalTime(), y, text, alignRight);
    }

    public void DrawImage(Graphics g, DateTime x, DateTime xx, float y, Image img)
    {
        // Only the image width is checked against the span; it is drawn at natural size from the
        // left end, whatever its height.
        if (CanDrawWidth(g, img.Width, x, xx))
        {
            RectangleF r = new RectangleF(TimeToX(x), y,img.Width, img.Height);
            g.DrawImage(img, r);
        }
    }

    public void DrawImageLoc(Graphics g, DateTime x, DateTime xx, float y, Image img)
    {
        DrawImage(g, x.ToLocalTime(), xx.ToLocalTime(), y, img);
    }


	#endregion

	#region Designer

	protected override void Dispose(bool disposing)
	{
		// Disposes the designer container when called from Dispose, then the base control.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

    private void InitializeComponent() 
    {
        this.SuspendLayout();
        // 
        // bbTimeGraph
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.LightSlateGray;
        this.Name = "bbTimeGraph";
        this.Size = new System.Drawing.Size(479, 270);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bbTimeGraph_MouseDown);
        this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.bbTimeGraph_MouseMove);
        this.Resize += new System.EventHandler(this.OnSize);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.bbTimeGraph_Paint);
        this.MouseLeave += new System.EventHandler(this.bbTimeGraph_MouseLeave);
        this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bbTimeGraph_MouseUp);
        this.ResumeLayout(false);

    }

	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

    #endregion
}

}
