/*
 * A WinForms time-graph control that paints norm-change intervals for a driver's norm data as
 * stacked horizontal bands. DoPaintToGraphics first calls the base paint and measures the text
 * height. It then draws a header showing the active time and sets GraphTop from the header
 * position. Starting at GraphBottom, it draws two bands for each user-visible group: main norms in
 * green and output norms in red. Setting Data invalidates the control so the new data gets
 * painted, and any exception thrown while painting is shown as text on the control.
 */
using lornerex.Libs.Ctrls;
using lornerex.Welmerio.AetrIII.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Design
{
    /// <summary>
    /// Control se skupinami a normami - obsahuje vlastni skupiny normy, pridavam skupiny normy.
    /// </summary>
    public class bbNormyTimeLine : bbTimeGraph
    {
        /// <summary>
        /// Source data. While it is null, only the header is painted.
        /// </summary>
        AetrNormyRidice _data; // vstupni data
        /// <summary>
        /// Text height measured on every paint. The band height is derived from it, so it must be
        /// set before any band is drawn.
        /// </summary>
        int _txtH;
        private IContainer components;
        private DateTime _tmStart = DateTime.MinValue;
        private DateTime _tmEnd = DateTime.MaxValue;




        /// <summary>
        /// Vytvoreni objektu
        /// </summary>
        public bbNormyTimeLine()
        {
            InitializeComponent();
        }




        /// <summary>
        /// vsupni data
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AetrNormyRidice Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                // Invalidate so the next paint uses the new data.
                Invalidate();
            }
        }




        /// <summary>
        /// Vykresli hlavicku - aktualni cas
        /// </summary>
        /// <param name="g">kam</param>
        /// <param name="y">kde se ma zacit</param>
        private void BasicPaintMethod(Graphics g, ref int y)
        {
            string txt = ActiveTime.ToString();
            g.DrawString(txt, Font, Brushes.MidnightBlue, 4, y);
        }




        /// <summary>
        /// Samotne vykresleni konkretni skupiny
        /// </summary>
        /// <param name="g">kam</param>
        /// <param name="skupinaZmeny">skupina ktera se bude veskreslovat</param>
        /// <param name="txt">jmeno skupiny</param>
        /// <param name="penC">barva car</param>
        /// <param name="penT">barva fontu</param>
        /// <param name="konecC">barva podkladu jmena skupiny</param>
        /// <param name="konecT">barva fontu jmena skupiny</param>
        /// <param name="y">y kde se to ma vykreslit - protoze se jedna o nekolik skupin najednou predepisuje se</param>
        private void BasicPaintMethod(Graphics g, AetrNormySkupinaZmeny skupinaZmeny, string txt, Color penC, Brush penT, Color konecC, Brush konecT, ref int y)
        {
            // The band height is 10% above the text height, truncated to an int. For example, a
            // text height of 20 gives 22.
            int H = (int)(_txtH * 1.1);

            int xStart = (int)g.MeasureString(txt, Font).Width;
            // Interval texts start no earlier than the time at 16 px right of the group label, so
            // they do not run under it. The value is converted to UTC before being compared with
            // interval times.
            DateTime vizTimeStart = XToTime(xStart + 16).ToUniversalTime();


            // Fetches every interval of the group over the full DateTime range.
            AetrNormyZmenaInterval[] norm = skupinaZmeny.ZmenyNorem(DateTime.MinValue, DateTime.MaxValue);

            using (Brush fill = new SolidBrush(Color.FromArgb(64, penC)))
            {
                foreach (AetrNormyZmenaInterval zm in norm)
                {
                    // Intervals without a norm get neither a marker nor a fill.
                    if (zm.Norma == null)
                        continue;

                    DrawLineLoc(g, Pens.DarkGreen, zm.CAS_OD, y - 1, zm.CAS_OD, y + H);
                    // A dark green line marks the interval start. The translucent fill, alpha 64
                    // of penC, spans from CAS_OD to CAS_DO.
                    FillRectangleLoc(g, fill, zm.CAS_OD, y, zm.CAS_DO, y + H);

                    DateTime txtZm = zm.CAS_OD;
                    // Clamps the text start to the first visible time after the label.
                    if (txtZm < vizTimeStart)
                    {
                        txtZm = vizTimeStart;
                    }
                    // Text is drawn only if the interval still ends after the clamped start. It
                    // consists of the norm description plus its version as yyMMddHHmmss.
                    if (zm.CAS_DO > txtZm)
                    {
                        DrawStringLoc(g, penT, txtZm, zm.CAS_DO, y, zm.Norma.Description + zm.Norma.Version.ToString("yyMMddHHmmss"), false);
                    }
                }
            }

            // The label background, alpha 128, is drawn after the intervals, so it covers them up
            // to 8 px past the label width.
            using (Brush pen = new SolidBrush(Color.FromArgb(128, konecC)))
            {
                g.FillRectangle(pen, 0, y, xStart + 8, H);
            }
            g.DrawString(txt, Font, konecT, 4, y);

            // Moves y down by the band height plus a 2 px gap. With H = 22, the next band starts
            // 24 px lower.
            y += H + 2;

        }



        #region bbGraphTime overrided methods



        /// <summary>
        /// Override metody paint - vsechno se vykresli sem.
        /// </summary>
        /// <param name="g">kam</param>
        protected override void DoPaintToGraphics(Graphics g)
        {
            base.DoPaintToGraphics(g);

            _txtH = (int)g.MeasureString(Texty.SDataDetail, Font).Height;

            try
            {
                int y = 0;

                BasicPaintMethod(g, ref y);

                // The graph area begins below the header. The bands themselves start at
                // GraphBottom.
                GraphTop = y;
                y = (int)GraphBottom;

                if (_data == null)
                    return;
                foreach (AetrNormySkupina sk in _data.Groups)
                {
                    // Hidden groups take no vertical space.
                    if (!sk.Group.UserVisible)
                        continue;
                    BasicPaintMethod(g, sk.NormyMain, sk.Group.Description, Color.Green, Brushes.DarkGreen, Color.DarkGreen, Brushes.DarkGreen, ref y);
                    BasicPaintMethod(g, sk.NormyOut, Texty.SDataOutpus, Color.Red, Brushes.Maroon, Color.Maroon, Brushes.Maroon, ref y);

                    // Adds an extra 4 px between groups.
                    y += 4;
                }
            }
            catch (Exception ex)
            {
                // Paints the exception message in yellow at (8,8) instead of letting it propagate
                // out of the paint.
                g.DrawString(ex.Message, Font, Brushes.Yellow, 8, 8);
            }
        }



        /// <summary>
        /// Zacatek vykreslovani
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime CAS_OD { get { return _tmStart; } set { _tmStart = value; } }



        /// <summary>
        /// Konec vykreslovani
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime CAS_DO { get { return _tmEnd; } set { _tmEnd = value; } }



        /// <summary>
        /// Viditelný okraj grafu - od
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime SCREEN_CAS_OD { get { return TimeStart; } }



        /// <summary>
        /// Viditelný okraj grafu - do
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime SCREEN_CAS_DO { get { return TimeEnd; } }

        #endregion



        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer's component container only on explicit disposal, then lets the
        /// base class clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer setup: font-based auto-scaling, the control font and name, and a default size
        /// of 654×216.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // bbNormyTimeLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font(AetrLocalization.LocalizationStrings.cdka, 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = AetrLocalization.LocalizationStrings.cdki;
            this.Size = new System.Drawing.Size(654, 216);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
