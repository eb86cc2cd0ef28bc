/*
 * Lays out and paints the axes and line series of a two-axis chart through System.Drawing.
 * GraphAxis is a list of labelled ticks whose first and last entries give Start, End and Range,
 * swapped when Invert is set. GraphLeftAxis and GraphBottomAxis measure their labels to report the
 * margins they need. Each axis reads the other through the shared Graph to size or place itself,
 * so Graph.LeftAxis and Graph.BottomAxis must both exist first. Paint places grid lines and labels
 * through Graph.G.Scr and skips any tick whose label would overlap the last one drawn.
 */
using System.Drawing;


namespace lornerex.Libs.Graphics;

    /// <summary>
    /// Ticks stay in insertion order, but Start and End read this[0] and this[Count - 1]. The list
    /// must therefore be sorted ascending for the range to cover every tick, for example with
    /// Sort(), which uses GraphAxisValue.CompareTo.
    /// </summary>
    public class GraphAxis : List<GraphAxisValue>
    {      
        protected Graph Graph;

        public string Name = string.Empty;
        public bool Invert;
        public Color AxisColor = Color.Black;
        public float AxistWidth = 0;
        public Color LineColor = Color.GreenYellow;
        public float LineWidth = 0;

        public GraphAxis(Graph graph, string name)
        {
            this.Name = name;
            this.Graph = graph;
        }

        #region Ranges

        private double GetStartValue()
        {
            // An empty axis gives -1 here and 1 from GetEndValue, a span of 2.
            if (Count == 0)
                return -1;
            else if (Count == 1)
            {
                // A single tick is widened by one day on each side for dates, or by 1 for numbers,
                // so Range never comes out zero; one tick at 5 gives Start 4 and End 6.
                if (this[0].Value.IsDateTime)
                    return lornerex.Libs.Utils.bbZoomView2D.TimeToDoubleStat(this[0].Value.DateTimeValue.AddDays(-1));
                else
                    return this[0].Value.DoubleValue - 1;
            }
            else
                return this[0].Value.DoubleValue;
        }

        private double GetEndValue()
        {
            if (Count == 0)
                return 1;
            else if (Count == 1)
            {
                if (this[0].Value.IsDateTime)
                    return lornerex.Libs.Utils.bbZoomView2D.TimeToDoubleStat(this[0].Value.DateTimeValue.AddDays(1));
                else
                    return this[0].Value.DoubleValue + 1;
            }
            else
                return this[Count - 1].Value.DoubleValue;
        }

        /// <summary>
        /// Invert swaps the ends. Ticks 10, 20, 30 give Start 10, End 30 and Range 20; with Invert
        /// they give Start 30, End 10 and Range -20.
        /// </summary>
        public double Start
        {
            get
            {
                if (Invert)
                    return GetEndValue();
                else
                    return GetStartValue();                    
            }
        }
        public double End
        {
            get
            {
                if (Invert)
                    return GetStartValue();
                else
                    return GetEndValue();  
            }
        }
        public double Range
        {
            get { return this.End - this.Start; }
        }

        #endregion
    }

/////////////////////////////////////// AXIS

    public class GraphLeftAxis : GraphAxis
    {
        public GraphLeftAxis(Graph graph, string name) : base(graph, name)
        { }

        /// <summary>
        /// Widest tick label, but never narrower than Graph.BottomAxis.AddWidth, the amount the
        /// bottom axis's end labels or vertical text reach past the plot edge.
        /// </summary>
        public float Width
        {
            get
            {
                float width = 0;
                foreach (GraphAxisValue value in this)
                {
                    float w = Graph.G.MeasureString(value.Text).Width;
                    if (w > width) width = w;
                }
                if (width < Graph.BottomAxis.AddWidth) width = Graph.BottomAxis.AddWidth;

                return width;
            }
        }


        /// <summary>
        /// Half the height of the reference string StringGraphWLeft. Paint lifts each label by this
        /// amount to centre it on its tick, and the bottom axis adds it to its Height and to its
        /// label top.
        /// </summary>
        public float AddHeight
        {
            get { return Graph.G.MeasureString(StringLib.Instance.StringGraphWLeft).Height / 2; }
        }

        ///////////////////////////////////////// PAINT
        public void Paint() 
        {
            float left = Graph.G.Scr.ControlView.Left;
            float AddHeight = Graph.G.MeasureString(StringLib.Instance.StringGraphWLeft).Height / 2;
            // drv holds the top y of the last label drawn. A tick and its grid line are drawn only
            // if the new label's bottom lies above that value. With AddHeight 6, ControlY 200
            // draws (y 194); 190 is skipped because 196 is not below 194; 180 draws because 186
            // is.
            float drv = float.MaxValue;

            using (Pen p = new Pen(this.LineColor, this.LineWidth))
            {
                foreach (GraphAxisValue value in this)
                {
                    float y = Graph.G.Scr.ControlY(value.Value.DoubleValue) - AddHeight;

                    if (Graph.G.Scr.ControlY(value.Value.DoubleValue) + AddHeight < drv)
                    {
                        Graph.G.Graphics.DrawLine(p, Graph.G.Scr.ControlView.Left, Graph.G.Scr.ControlY(value.Value.DoubleValue), Graph.G.Scr.ControlView.Right, Graph.G.Scr.ControlY(value.Value.DoubleValue));
                        // Labels are right-aligned so that they end at the left edge of
                        // ControlView.
                        Graph.G.DrawString(value.Text, Brushes.Blue, left - Graph.G.MeasureString(value.Text).Width, y);

                        drv = y;
                    }
                }
            }

            using (Pen p = new Pen(AxisColor, AxistWidth))
                Graph.G.Graphics.DrawLine(p, Graph.G.Scr.ControlView.Left, Graph.G.Scr.ControlView.Bottom, Graph.G.Scr.ControlView.Right, Graph.G.Scr.ControlView.Bottom);


        }
    }

/////////////////////////////////////// BOTTOM

    public class GraphBottomAxis : GraphAxis
    {
        public bool VertText;

        public GraphBottomAxis(Graph graph, string name) : base(graph, name)
        { }

        /// <summary>
        /// Height of the label band below the plot. With vertical text it is the widest label's
        /// flat width plus LeftAxis.AddHeight; otherwise it is one line of the reference string
        /// plus LeftAxis.AddHeight.
        /// </summary>
        public float Height
        {
            get 
            {
                if (VertText)
                {
                    float height = 0;
                    foreach (GraphAxisValue value in this)
                    {
                        float w = Graph.G.MeasureString(value.Text).Width;
                        if (w > height) height = w;
                    }
                    height += Graph.LeftAxis.AddHeight;
                    return height;
                }
                else
                    return 0 + Graph.G.MeasureString(StringLib.Instance.StringGraphWLeft).Height + Graph.LeftAxis.AddHeight;
            }
        }


        /// <summary>
        /// How far the end labels reach past the plot edges: half a line height for vertical text.
        /// Otherwise it is half the wider of the first and last labels, and 0 for an empty axis.
        /// </summary>
        public float AddWidth
        {
            get
            {
                if (this.VertText)
                {                
                    return Graph.G.MeasureString(StringLib.Instance.StringGraphWLeft).Height / 2;
                }
                else
                {
                    if (Count == 0)
                        return 0;
                    float w = Graph.G.MeasureString(this[0].Text).Width / 2;
                    float w1 = Graph.G.MeasureString(this[Count - 1].Text).Width / 2;

                    if(w>w1) 
                        return w;
                    else
                        return w1;
                }
            }
        }

        public void Paint()
        {         
            // Labels start LeftAxis.AddHeight below the bottom of ControlView, the same offset
            // that Height counts.
            float top = Graph.LeftAxis.AddHeight + Graph.G.Scr.ControlView.Bottom;

            if (!VertText)
            {
                // drh is the right edge of the last label drawn, and a tick is drawn only when its
                // centred label starts past that edge. With 40-wide labels, ControlX 100 draws (x
                // 80, edge 120); 130 is skipped (x 110); 150 draws (x 130).
                float drh = float.MinValue;
                using (Pen p = new Pen(LineColor, LineWidth))
                {
                    foreach (GraphAxisValue value in this)
                    {
                        float x = Graph.G.Scr.ControlX(value.Value.DoubleValue) - Graph.G.MeasureString(value.Text).Width / 2;
                        float pda = x + Graph.G.MeasureString(value.Text).Width;
                        if (x > drh)
                        {
                            Graph.G.Graphics.DrawLine(p, Graph.G.Scr.ControlX(value.Value.DoubleValue), Graph.G.Scr.ControlView.Top, Graph.G.Scr.ControlX(value.Value.DoubleValue), Graph.G.Scr.ControlView.Bottom);
                            Graph.G.DrawString(value.Text, Brushes.Blue, x, top);

                            drh = pda;
                        }
                    }
                }
            }
            else
            {
                float drh = float.MinValue;
                using (Pen p = new Pen(LineColor, LineWidth))
                {
                    foreach (GraphAxisValue value in this)
                    {
                        // In vertical mode, the height of the reference string stands in for the
                        // text width when labels are centred and spaced.
                        float x = Graph.G.Scr.ControlX(value.Value.DoubleValue) - Graph.G.MeasureString(StringLib.Instance.StringGraphWLeft).Height / 2;
                        float pda = x + Graph.G.MeasureString(StringLib.Instance.StringGraphWLeft).Height;
                        if (x > drh)
                        {
                            Graph.G.Graphics.DrawLine(p, Graph.G.Scr.ControlX(value.Value.DoubleValue), Graph.G.Scr.ControlView.Top, Graph.G.Scr.ControlX(value.Value.DoubleValue), Graph.G.Scr.ControlView.Bottom);                            
                            Graph.G.DrawStringVert(value.Text, Brushes.Blue, x, top);

                            drh = pda;
                        }
                    }
                }
                    
            }            

            using (Pen p = new Pen(AxisColor, AxistWidth))
                Graph.G.Graphics.DrawLine(p, Graph.G.Scr.ControlView.Left, Graph.G.Scr.ControlView.Top, Graph.G.Scr.ControlView.Left, Graph.G.Scr.ControlView.Bottom);

        }

    }



//////////////////////////////////////// GRAPHS

    public class GraphGraphics
    {
        /// <summary>
        /// Must be assigned before any measure or draw call, since every method here passes it,
        /// together with Font, to GDI+.
        /// </summary>
        public System.Drawing.Graphics Graphics;               


        // DRAW
        public SizeF MeasureString(string text)
        {
            return Graphics.MeasureString(text, Font);
        }
        
        /// <summary>
        /// Gives the flat measured size with width and height swapped.
        /// </summary>
        public SizeF MeasureStringVert(string text)
        {
            SizeF size = Graphics.MeasureString(text, Font);
            return new SizeF(size.Height, size.Width);
        }

        public void DrawString(string text, Brush b, float x, float y)
        {
            Graphics.DrawString(text, Font, b, x, y);
        }

        public void DrawStringVert(string text, Brush b, float x, float y)
        {
            using (StringFormat sfv = new StringFormat())
            {
                sfv.FormatFlags |= StringFormatFlags.DirectionVertical;
                Graphics.DrawString(text, Font, b, x, y, sfv);
            }
        }

        ////// COMMON
        public Font Font = SystemFonts.DefaultFont;
        public lornerex.Libs.Utils.bbZoomView2D Scr = new lornerex.Libs.Utils.bbZoomView2D();  
    }

    public class GraphPoints : List<GraphPoint>
    {
        public string Name = string.Empty;

        public void Paint(Graph graph)
        {
            // Joins consecutive points with red lines in list order, so sort by X
            // (GraphPoint.CompareTo) for an ordered curve. Fewer than two points draw nothing, and
            // a width of 0 gives the thinnest pen GDI+ draws.
            using (Pen p = new Pen(Color.Red, 0.0F))
                for (int i = 1; i < Count; i++)
                {
                    GraphPoint old = this[i - 1];
                    GraphPoint now = this[i];

                    graph.G.Graphics.DrawLine(p,
                                        graph.G.Scr.ControlX(old.X.DoubleValue),
                                        graph.G.Scr.ControlY(old.Y.DoubleValue),
                                        graph.G.Scr.ControlX(now.X.DoubleValue),
                                     graph.G.Scr.ControlY(now.Y.DoubleValue));
                }
        }

  
    }
