/*
 * Static helpers for converting speed units and between degrees and radians, wrapping angles into
 * one turn, finding signed angle differences and measuring 2D vector lengths.
 */
using System;

namespace lornerex.Calc
{	public class bbMath
    {	public static double ms_TO_kmh(double ms)
        {   return ms * 3.6;
        }
        public static float ms_TO_kmh(float ms)
        {   return ms * 3.6f;
        }
        public static double kmh_TO_ms(double kmh)
        {   return kmh * (1.0 / 3.6);
        }
        public static float kmh_TO_ms(float kmh)
        {   return kmh * (1.0f / 3.6f);
        }
        public static double degrees_TO_radians(double angle)
        {	return angle * (Math.PI / 180.0);
        }
        public static float degrees_TO_radians(float angle)
        {   return angle * ((float)Math.PI / 180.0f);
        }
        public static double radians_TO_degrees(double radians)
        {   return radians * (180.0 / Math.PI);
        }
        public static float radians_TO_degrees(float radians)
        {   return radians * (180.0f / (float)Math.PI);
        }
        /// <summary>
        /// Gives the signed turn from angle1 to angle2, in (-180, 180]. Example: 350 to 10 gives
        /// 20, and 10 to 350 gives -20.
        /// </summary>
        public static double BetweenAnglesDegrees(double angle1, double angle2)
        {   double ret = AlignDegrees(angle2 - angle1);
            if (ret <= 180) return ret;
            else return -(360 - ret);
        }
        /// <summary>
        /// Wraps value into one period of MAX by removing whole periods with a truncating cast.
        /// Example: 730 with MAX 360 gives 10, and -30 gives -30 + 360 = 330.
        /// </summary>
        public static double AlignAngleValue(double value, double MAX)
        {   if (value >= 0 && value < MAX) return value;
            if (value < 0)
            {   value = value - ((int)(value / MAX)) * MAX;
                value = value + MAX;
            }
            else
            {   value = value - ((int)(value / MAX)) * MAX;
            }
            return value;
        }
        
        public static double AlignRadians(double radians)
        {   return AlignAngleValue(radians, 2 * Math.PI);
        }
        
        public static double AlignDegrees(double degrees)
        {   return AlignAngleValue(degrees, 360.0);
        }

        public static float VectSize(float vx, float vy)
        {   return (float)Math.Sqrt(vx * vx + vy * vy);
        }
        /// <summary>
        /// Distance between the points (x, y) and (xx, yy).
        /// </summary>
        public static float VectSize(float x, float y, float xx, float yy)
        {   float vx = xx - x;
            float vy = yy - y;
            return VectSize(vx, vy);
        }
    }
}
