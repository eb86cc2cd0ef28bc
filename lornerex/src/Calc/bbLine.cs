/*
 * Walks the integer grid points of a straight segment with Bresenham's method and passes each
 * point to a callback.
 */
using System;
namespace lornerex.Calc
{	public class bbLine
    {	private static void Swap<T>(ref T a, ref T b)
        {	T temp = a;
            a = b;
            b = temp;
        }

        /// <summary>
        /// Plots both endpoints and one point per step along the longer axis. Steep lines are
        /// walked with x and y swapped, then swapped back when plotted. Example: (0,0) to (4,2)
        /// plots (0,0), (1,0), (2,1), (3,1) and (4,2).
        /// </summary>
        public static void Interpolate_Bressenham(int x0, int y0, int x1, int y1, Action<int, int> plot)
        {	bool steep = Math.Abs(y1-y0) > Math.Abs(x1-x0);
            if (steep)
            {	Swap(ref x0, ref y0);
                Swap(ref x1, ref y1);
            }
            if (x0 > x1)
            {	Swap(ref x0, ref x1);
                Swap(ref y0, ref y1);
            }

            int dx = x1 - x0;
            int dy = Math.Abs(y1 - y0);
            int error = dx / 2;
            int ystep = (y0 < y1) ? 1 : -1;
            int y = y0;
            for (int x = x0; x <= x1; x++)
            {	if (steep)
                {   plot(y, x);
                }
                else
                {   plot(x, y);
                }
                // error starts at dx/2 and drops by dy each step; when it goes negative, y moves
                // one step toward y1 and error is raised by dx.
                error -= dy;
                if (error < 0)
                {   y += ystep;
                    error += dx;
                }
            }
        }
    }
}
