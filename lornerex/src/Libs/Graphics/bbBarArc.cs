/*
 * Fills a ring segment around Center between two radii, approximating each arc with 37 points.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using lornerex.Libs.Utils;

//*************************************************************************
namespace lornerex.Libs.Graphics
    //*************************************************************************
{
    public static class bbBarArc
    {
        public static void FillClc(System.Drawing.Graphics g, Brush b, PointF Center,
            double startAngle, double endAngle, double startRadius, double endRadius)
        {
            List<PointF> points0 = new List<PointF>();
            List<PointF> points1 = new List<PointF>();

            // The swept angle comes from bbMath2D.UhelMeziUhly and is split into 36 equal steps,
            // stepping down from startAngle; for example, a sweep of 90 gives steps of 2.5.
            double Aview = bbMath2D.UhelMeziUhly(startAngle, endAngle, true);
            double Aview36 = Aview / 36;

            for (int cnt = 0; cnt <= 36; cnt++)
            {
                PointF vect = bbMath2D.AngleVect(startAngle - (cnt * Aview36));

                // The y term is subtracted from Center.Y, while the x term is added to Center.X.
                PointF p0 = new PointF((float)(Center.X + (vect.X * startRadius)), (float)(Center.Y - (vect.Y * startRadius)));
                PointF p1 = new PointF((float)(Center.X + (vect.X * endRadius)), (float)(Center.Y - (vect.Y * endRadius)));

                points0.Add(p1);
                // endRadius points are kept in order and startRadius points in reverse, so joining
                // them traces one arc out and the other back, giving a closed outline.
                points1.Insert(0, p0);
            }

            foreach (PointF p in points1)
            {
                points0.Add(p);
            }



            g.FillPolygon(b, points0.ToArray());
        }

    }
}
