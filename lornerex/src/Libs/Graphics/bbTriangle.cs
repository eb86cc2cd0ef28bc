/*
 * Fills a triangle centred in a rectangle. Its corners lie along the bbMath2D.AngleVect directions
 * for angle, angle + 120 and angle + 240, scaled by radius from the centre.
 */
using System.Drawing;

using lornerex.Libs.Utils;

//*************************************************************************
namespace lornerex.Libs.Graphics
    //*************************************************************************
{
    public static class bbTriangle
    {
        public static void Draw(System.Drawing.Graphics g, Color col, Rectangle rect, float radius, float angle)
        {
            // The centre uses integer halving of the width and height; for example, a width of 15
            // puts the centre 7 pixels right of Left.
            float clx = rect.Left + (rect.Width / 2);
            float cly = rect.Top + (rect.Height / 2);

            PointF vect;
            PointF[] arr = new PointF[3];

            vect = bbMath2D.AngleVect(angle);
            arr[0] = new PointF(clx + (vect.X * radius), cly + (vect.Y * radius));

            vect = bbMath2D.AngleVect(angle + 120);
            arr[1] = new PointF(clx + (vect.X * radius), cly + (vect.Y * radius));

            vect = bbMath2D.AngleVect(angle + 240);
            arr[2] = new PointF(clx + (vect.X * radius), cly + (vect.Y * radius));

            using (Brush b = new SolidBrush(col))
            {
                g.FillPolygon(b, arr);
            }

        }
    }
}
