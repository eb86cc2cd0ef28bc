/*
 * Holds a line chart as a list of named point series plus a left and a bottom axis, and paints it
 * into a given rectangle. AddValue creates series on demand, and Prepare sorts the axis values and
 * every series. Paint hands the Graphics and font to the shared G object for one call, sets its
 * views, then paints the axes before the series. A new Graph starts with sample axes and two
 * sample series.
 */
using System.Drawing;
using System.Collections.Generic;

using lornerex.Libs.Utils;

namespace lornerex.Libs.Graphics
{
    public class Graph : List<GraphPoints>
    {
        public GraphBottomAxis BottomAxis;
        public GraphLeftAxis LeftAxis;
        public GraphGraphics G = new GraphGraphics();
        /// <summary>
        /// Last painted rectangle; it starts at 100 by 100 and is replaced by each Paint before
        /// GetControlView reads it.
        /// </summary>
        RectangleF myrect = new RectangleF(0, 0, 100, 100);	

        //*************************************************************************
        public Graph() 
            //*************************************************************************
        {
            BottomAxis=new GraphBottomAxis(this,"Bottom");
            LeftAxis=new GraphLeftAxis(this,"Left");
            this.InitDefaults();
        }
        //*************************************************************************
        public void Reset()
            //*************************************************************************
        {
            // Removes every series and every axis value, including the sample data from the
            // constructor.
            Clear();
            LeftAxis.Clear();
            BottomAxis.Clear();
        }
        //*************************************************************************
        public void Prepare()
            //*************************************************************************
        {
            // Sorts each axis and then each series in place, using their own Sort.
            LeftAxis.Sort();
            BottomAxis.Sort();
            foreach(GraphPoints item in this)
            {
                item.Sort();
            }
        }
        //*************************************************************************
        private void InitDefaults()
            //*************************************************************************
        {
            LeftAxis.Clear();
            // Sample setup: an inverted left axis and a bottom axis with vertical labels, each
            // with ticks at 10, 20, 25 and 100. It adds two series of 13 points each, with x from
            // 10 to 70 in steps of 5.
            LeftAxis.Invert=true;
            LeftAxis.Add(new GraphAxisValue(10,"10"));
            LeftAxis.Add(new GraphAxisValue(20,"20"));
            LeftAxis.Add(new GraphAxisValue(25,"25"));
            LeftAxis.Add(new GraphAxisValue(100,"100"));
            BottomAxis.Clear();
            BottomAxis.VertText=true;
            BottomAxis.Invert=false;
            BottomAxis.Add(new GraphAxisValue(10,"10"));
            BottomAxis.Add(new GraphAxisValue(20,"20"));
            BottomAxis.Add(new GraphAxisValue(25,"25"));
            BottomAxis.Add(new GraphAxisValue(100,"100"));
            Clear();
            AddValue("Graf1",10,20);
            AddValue("Graf1",15,15);
            AddValue("Graf1",20,30);
            AddValue("Graf1",25,50);
            AddValue("Graf1",30,10);
            AddValue("Graf1",35,80);
            AddValue("Graf1",40,12);
            AddValue("Graf1",45,60);
            AddValue("Graf1",50,22);
            AddValue("Graf1",55,54);
            AddValue("Graf1",60,22);
            AddValue("Graf1",65,87);
            AddValue("Graf1",70,12);
            AddValue("Graf2",10,24);
            AddValue("Graf2",15,54);
            AddValue("Graf2",20,13);
            AddValue("Graf2",25,64);
            AddValue("Graf2",30,32);
            AddValue("Graf2",35,64);
            AddValue("Graf2",40,35);
            AddValue("Graf2",45,64);
            AddValue("Graf2",50,23);
            AddValue("Graf2",55,86);
            AddValue("Graf2",60,74);
            AddValue("Graf2",65,24);
            AddValue("Graf2",70,64);
        }	
        //*************************************************************************
        private RectangleF GetControlView()
            //*************************************************************************
        {	
            // Insets the plot area by the left axis width on the left, the bottom axis AddWidth on
            // the right, the left axis AddHeight on top and the bottom axis height below. Example:
            // a 400 by 300 rectangle at 0,0 with widths 40 and 10 and heights 5 and 30 gives X 40,
            // Y 5, width 350 and height 265.
            RectangleF r=myrect;
            r.X+=LeftAxis.Width;
            r.Width-=LeftAxis.Width+BottomAxis.AddWidth;
            r.Y+=LeftAxis.AddHeight;
            r.Height-=BottomAxis.Height+LeftAxis.AddHeight;	
            return r;
        }
        //*************************************************************************
        public GraphPoints FindByName(string name)
            //*************************************************************************
        {
            // Linear search returning the first series with exactly this name, or null.
            foreach (GraphPoints item in this)
            {
                if(item.Name==name)
                {
                    return item;
                }
            }	

            return null;
        }
        //*************************************************************************
        public void AddValue(string graphname,object x,object y)
            //*************************************************************************
        {	
            GraphPoints pts=FindByName(graphname);
            // A new name adds a series at the end of the list, so series keep the order in which
            // their names first appeared.
            if(pts==null)
            {
                pts=new GraphPoints();
                pts.Name=graphname;
                this.Add(pts);
            }
            pts.Add(new GraphPoint(x,y));
        }
        //*************************************************************************
        public void Paint(System.Drawing.Graphics Graphics,Font fnt,RectangleF rect)
            //*************************************************************************
        {
            // G holds this Graphics and font only during this call; both are set back to null at
            // the end.
            this.G.Graphics=Graphics;
            this.G.Font=fnt;
            myrect=rect;
            Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            Graphics.FillRectangle(Brushes.White,rect.X,rect.Y,rect.Width,rect.Height);
            this.G.Scr.ControlView=GetControlView();
            // The real view spans from each axis Start over its Range, horizontally from the
            // bottom axis and vertically from the left axis. Both views are set before any axis or
            // series paints.
            this.G.Scr.RealView=new RectangleD(BottomAxis.Start,LeftAxis.Start,
                                               BottomAxis.Range,LeftAxis.Range);
            LeftAxis.Paint();
            BottomAxis.Paint();
            foreach (GraphPoints item in this)
            {
                item.Paint(this);
            }
            this.G.Graphics=null;	
            this.G.Font=null;
        }
    }
}
