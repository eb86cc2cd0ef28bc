/*
 * Paints bbPieBarValue entries as one stacked bar after filling the rectangle with the background
 * colour; each segment takes the share Value divided by Max of the rectangle.
 */
using System.Drawing;

//*************************************************************************
namespace lornerex.Libs.Graphics
    //*************************************************************************
{
    public static class bbPieBar
    {
        public static void PaintVertical(System.Drawing.Graphics g, Rectangle rect, bbPieBarValue[] values, Color back, float Max)
        {
            using (SolidBrush sbrush = new SolidBrush(back))
            {
                g.FillRectangle(sbrush, rect);
            }

            // A Max of zero or less leaves only the background, which also avoids dividing by
            // zero.
            if (Max <= 0)
            {
                return;
            }

            RectangleF rval = new RectangleF(rect.X, rect.Bottom, rect.Width, 0);

            foreach (bbPieBarValue bv in values)
            {
                // Segments stack upward from the bottom edge; for example, Max 100 in a
                // 200-pixel-high rectangle turns values 25 and 50 into 50 and 100 pixels. Values
                // are not clamped, so a sum above Max runs past the top.
                float height = (bv.Value / Max) * rect.Height;

                rval.Y -= height;
                rval.Height = height;

                using (SolidBrush vbrush = new SolidBrush(bv.Color))
                {
                    g.FillRectangle(vbrush, rval);
                }

            }
        }

        public static void PaintHorizontal(System.Drawing.Graphics g, Rectangle rect, bbPieBarValue[] values, Color back, float Max)
        {
            using (SolidBrush sbrush = new SolidBrush(back))
            {
                g.FillRectangle(sbrush, rect);
            }

            if (Max <= 0)
            {
                return;
            }

            RectangleF rval = new RectangleF(rect.X, rect.Y, 0, rect.Height);

            foreach (bbPieBarValue bv in values)
            {
                // Same share along the width, stacking from left to right.
                float width = (bv.Value / Max) * rect.Width;

                rval.Width = width;

                using (SolidBrush vbrush = new SolidBrush(bv.Color))
                {
                    g.FillRectangle(vbrush, rval);
                }
                rval.X += width;
            }

        }
    }
}
