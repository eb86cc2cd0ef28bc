/*
 * Rasterizes a circle of integer radius around a centre with the midpoint method and hands each
 * pixel to a callback instead of drawing it. The loop walks one octant from (0, radius) until x
 * passes y. Each (x, y) is mirrored into all eight octants, either as outline points or as four
 * horizontal spans that fill the disk.
 */
using System;

namespace lornerex.Calc
{
    /// <summary>
    /// Класс возвращает значения, необходимые для построения окружности заданного радиуса.
    /// </summary>
    public class bbCircle
    {
        /// <summary>
        /// Интерполяция точек окружности по Бреннешему.
        /// </summary>
        public static void Interpolate_Bressenham(int x0, int y0, int radius, bool fill, Action<int, int> plotPoint)
        {
            int x = 0; // Bresenham variable
            int y = radius; // Bresenham variable
            // P is the decision value. const1 and const2 are its running increments, so each step
            // needs only additions. Radius 1 runs once with x=0, y=1, plotting the four axis
            // points. A negative radius plots nothing.
            int P = 1 - radius; // Bresenham variable
            int const1 = 3; // Bresenham variable
            int const2 = 2 * radius - 2; // Bresenham variable
            while (x <= y)
            {
                CircleSegment(x0, y0, x, y, fill, plotPoint);
                // A non-negative P means the midpoint lies outside the circle, so the step also
                // moves y one row inward.
                if (P >= 0)
                {
                    P = P - const2;
                    const2 -= 2;
                    y -= 1;
                }
                P = P + const1;
                const1 += 2;
                x += 1;
            }
        }

        static void CircleSegment(int _x0, int _y0, int _x, int _y, bool fill, Action<int, int> plotPoint)
        {
            if (fill == false)
            {
                // Where x is 0 or x equals y the eight mirrors coincide in pairs, so some pixels
                // reach the callback twice.
                plotPoint.Invoke(_x0 - _x, _y0 + _y);
                plotPoint.Invoke(_x0 + _x, _y0 + _y);
                plotPoint.Invoke(_x0 - _y, _y0 + _x);
                plotPoint.Invoke(_x0 + _y, _y0 + _x);
                plotPoint.Invoke(_x0 - _y, _y0 - _x);
                plotPoint.Invoke(_x0 + _y, _y0 - _x);
                plotPoint.Invoke(_x0 - _x, _y0 - _y);
                plotPoint.Invoke(_x0 + _x, _y0 - _y);
            }
            else
            {
                // Использование заливки - многие задачи делаются только через нее
                static void _drawline(int x1, int x2, int y, Action<int, int> plotPoint)
                {
                    // Both ends are inclusive. When x1 > x2 nothing is plotted. Spans from
                    // different steps can cover the same row again.
                    while (x1 <= x2)
                        plotPoint.Invoke(x1++, y);
                }
                _drawline(_x0 - _x, _x0 + _x, _y0 + _y, plotPoint);
                _drawline(_x0 - _y, _x0 + _y, _y0 + _x, plotPoint);
                _drawline(_x0 - _x, _x0 + _x, _y0 - _y, plotPoint);
                _drawline(_x0 - _y, _x0 + _y, _y0 - _x, plotPoint);
            }
        }



    }
}
