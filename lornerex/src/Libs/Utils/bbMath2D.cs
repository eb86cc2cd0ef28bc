/*
 * Plane-geometry and averaging helpers that work in degrees unless a name says Rad. OrezUhel
 * brings an angle into [0, 360) and underlies the angle comparisons, and VektorUhelRad turns a
 * direction vector into an angle that PrimkaUhel and the parallel-line checks build on.
 * PrunikPrimek intersects infinite lines; the nearest-point, distance and centroid routines are
 * built on it and inherit its exception for parallel lines. Nested classes accumulate samples for
 * plain and weighted means and turn positions into percentages.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Web;

namespace lornerex.Libs.Utils
{
	public class bbMath2D
	{
		/// <summary>
		/// Hodnota recomputes the mean of all added values on each read and is 0 before any value
		/// is added; 2, 4 and 9 give 5.
		/// </summary>
		public class Prumer
		{
			List<double> Samples = new List<double>();
			public void AddValue(double value)
			{
				Samples.Add(value);
			}
			public double Hodnota
			{
				get
				{
					if (Samples.Count > 0)
					{
						double sum = 0;
						for (int i = 0; i < Samples.Count; i++)
						{
							sum += Samples[i];
						}

						return sum / Samples.Count;
					}
					else return 0;
				}
			}

		}

		/// <summary>
		/// Výpočet váženého průměru
		/// </summary>
		public class VazenyPrumer
		{
			List<double> Samples = new List<double>();
			List<double> Weights = new List<double>();
			public void AddValue(double value, double vaha)
			{
				Samples.Add(value);
				Weights.Add(vaha);
			}
			/// <summary>
			/// Weighted mean: values 10 and 20 with weights 1 and 3 give 70 / 4 = 17.5. If the
			/// weights sum to exactly 0 it falls back to the unweighted mean; with no values it is
			/// 0.
			/// </summary>
			public double Hodnota
			{
				get
				{
					if (Samples.Count > 0)
					{
						double sum = 0;
						double vahy = 0;
						for (int i = 0; i < Samples.Count; i++)
						{
							sum += Samples[i] * Weights[i];
							vahy += Weights[i];
						}
						if (vahy != 0)
							return sum / vahy;

						sum = 0;
						for (int i = 0; i < Samples.Count; i++)
						{
							sum += Samples[i];
						}
						return sum / Samples.Count;
					}
					else return 0;
				}
			}

		}

		/// <summary>
		/// Výmìna hodnot
		/// </summary>
		public static void Swap(ref double a, ref double b)
		{
			double temp = a;
			a = b;
			b = temp;
		}

		/// <summary>
		/// Pøevod z radiánù na stupnì
		/// </summary>
		public static double RadToDeg(double rad)
		{
			return (rad / Math.PI) * 180.0;
		}

		/// <summary>
		/// Pøevod ze stupòù na radiány
		/// </summary>
		public static double DegToRad(double deg)
		{
			return (deg / 180.0) * Math.PI;
		}

		/// <summary>
		/// Nastaví Úhel na rozmezí 0-360°
		/// </summary>
		public static double OrezUhel(double uhel)
		{
			// One 360 step per turn: -30 becomes 330 and 725 becomes 5.
			for (; uhel < 0.0; uhel += 360.0) ;
			for (; uhel >= 360.0; uhel -= 360.0) ;

			return uhel;
		}

		/// <summary>
		/// Výpoèet neorientovaného úhlu (natáèí se buï ve smìru nebo proti pohybu hodinových ruèièek)
		/// </summary>
		public static double UhelMeziUhly(double uhel1, double uhel2, bool clc)
		{
			// Sweep from uhel1 to uhel2 through increasing angles; clc takes the other way round.
			// Example: 10 to 50 gives 40, or 320 with clc; equal angles give 0 either way, as the
			// last OrezUhel turns 360 into 0.
			double ret;

			ret = OrezUhel(uhel2 - uhel1);

			if (clc)
				ret = 360.0 - ret;

			return OrezUhel(ret);
		}

		public static bool UhelJeMeziUhly(double uhel, double uhelstart, double uhelkonec, bool clc)
		{
			// Tests whether uhel lies on the arc from uhelstart to uhelkonec through increasing
			// angles, ends included; clc swaps the ends. Values below the start are lifted by 360
			// so the arc can cross 0: start 350, end 20, uhel 5 become 350, 380 and 365, which is
			// inside.
			double buf;

			if (clc)
			{
				buf = uhelstart;
				uhelstart = uhelkonec;
				uhelkonec = buf;
			}

			uhel = OrezUhel(uhel);
			uhelstart = OrezUhel(uhelstart);
			uhelkonec = OrezUhel(uhelkonec);

			if (uhel < uhelstart)
				uhel += 360;

			if (uhelkonec < uhelstart)
				uhelkonec += 360;

			return (uhel >= uhelstart) && (uhel <= uhelkonec);
		}

		public static double DelkaVektor(double vx, double vy)
		{
			return Math.Sqrt(vx * vx + vy * vy);
		}

		/// <summary>
		/// Výpoèet nejmenší možné velikosti úhlu mezi 2 uhly.
		/// </summary>
		public static double NejmensiUhelMeziUhly(double uhel1, double uhel2)
		{
			// Result lies in [0, 180]: 10 and 350 give 370 - 350 = 20.
			double deltauhel;

			// pøevedení úhlù na uhly x:0-360
			uhel1 = OrezUhel(uhel1);
			uhel2 = OrezUhel(uhel2);

			// uhel1 musí být vìtší než uhel2
			if (uhel1 < uhel2)
				uhel1 += 360;

			// vypoèítání rozdílu úhlù
			deltauhel = uhel1 - uhel2;

			// vybrání nejmenšího úhlu
			if (deltauhel > 180)
				return 360 - deltauhel;
			else return deltauhel;
		}


		public static double DelkaUsecky(double x, double y, double xx, double yy)
		{
			return DelkaVektor(xx - x, yy - y);
		}

		/// <summary>
		/// Atan covers only (-π/2, π/2), so π is added for vx &lt; 0 and 2π for vx &gt; 0 with vy ≤
		/// 0: (-1, 1) gives 3π/4, (1, -1) gives 7π/4, and (1, 0) gives 2π rather than 0, so results
		/// lie in (0, 2π]. With vx = 0 the division is skipped and any vy ≤ 0, zero vector
		/// included, gives 3π/2.
		/// </summary>
		public static double VektorUhelRad(double vx, double vy)
		{
			if (vx == 0)
			{
				if (vy > 0)
					return Math.PI / 2.0;// 90

				return Math.PI * 1.5;// 270
			}

			double imp = Math.Atan(vy / vx);

			if ((vx <= 0) && (vy >= 0))
				return Math.PI + imp; // 180

			if ((vx <= 0) && (vy <= 0))
				return Math.PI + imp; // 180

			if ((vx >= 0) && (vy <= 0))
				return Math.PI * 2.0 + imp; // 360

			return imp;
		}

		public static double VektorUhelDeg(double vx, double vy)
		{
			return RadToDeg(VektorUhelRad(vx, vy));
		}

		public static double VektorUhel(double vx, double vy)
		{
			return RadToDeg(VektorUhelRad(vx, vy));
		}

		/// <summary>
		/// Vrací normalizovaný vektor pùvodního vektoru
		/// </summary>
		public static void NormVector(double vx, double vy, out double x, out double y)
		{
			// Throws when the length rounds to 0 at five decimals; otherwise (3, 4) becomes (0.6,
			// 0.8).
			double Delka;
			double temp;

			Delka = DelkaVektor(vx, vy);

			if (Math.Round(Delka, 5) == 0)
				throw (new Exception(d.dp.TYPE("207901")));

			temp = 1.0 / Delka;

			x = temp * vx;
			y = temp * vy;
		}

		public static double PrimkaUhel(double x, double y, double xx, double yy)
		{
			double dx = xx - x;
			double dy = yy - y;

			return VektorUhel(dx, dy);
		}

		public static PointF AngleVect(double angle)
		{
			return new PointF((float)Math.Cos(DegToRad(angle)), (float)Math.Sin(DegToRad(angle)));
		}

		/// <summary>
		/// Crosses the infinite line through A at angle Aa with the one through B at angle Ba; sb
		/// holds cos Ba and sa holds sin Ba, so eb equals sin(Ba - Aa) and f is the distance along
		/// B's direction. Example: A (0, 0) at 0° and B (5, -3) at 90° give ea 3, eb 1, f 3, point
		/// (5, 0).
		/// </summary>
		public static void PrunikPrimek(double Ax, double Ay, double Aa, double Bx, double By, double Ba, out double x, out double y)
		{
			double c, s;
			double sa, sb;
			double ea, eb;
			double f;

			// Angles whose difference, rounded to 5 decimals, is a multiple of 180 are rejected.
			if (Math.Round(OrezUhel(Aa - Ba), 5) % 180.0 == 0)
				throw new Exception(d.dp.TYPE("207906"));

			c = Math.Cos(DegToRad(Aa));

			s = Math.Sin(DegToRad(Aa));

			sb = Math.Cos(DegToRad(Ba));

			sa = Math.Sin(DegToRad(Ba));

			ea = (Ay - By) * c + (Bx - Ax) * s;
			eb = sa * c - s * sb;

			f = ea / eb;

			x = Bx + f * sb;
			y = By + f * sa;
		}

		/// <summary>
		/// Same intersection for lines through two points each, extended past them; f counts
		/// lengths of B's unnormalized segment. Example: (0,0)-(2,0) and (1,-1)-(1,1) give ea 2, eb
		/// 4, f 0.5, point (1, 0).
		/// </summary>
		public static void PrunikPrimek(double Ax, double Ay, double Axx, double Ayy, double Bx, double By, double Bxx, double Byy, out double x, out double y)
		{
			double dax, day, dbx, dby;

			double ea, eb, f;

			dax = Axx - Ax;
			day = Ayy - Ay;
			dbx = Bxx - Bx;
			dby = Byy - By;

			if (Math.Round(OrezUhel(VektorUhelDeg(dax, day) - VektorUhelDeg(dbx, dby)), 5) % 180.0 == 0)
				throw new Exception(d.dp.TYPE("207906"));

			ea = (Ay - By) * dax + (Bx - Ax) * day;
			eb = dby * dax - day * dbx;

			f = ea / eb;

			x = Bx + f * dbx;
			y = By + f * dby;
		}

		// polohovani bodu - je bod "v" nebo "pod", nebo "nad" primkou
		// zaporne vzdalenost - pod (do leva)
		// 0 - prusecik v bode "u"
		// 1 - prusecik v bode "uu"
		// kladne vzdalenost - nad (do prava)
		public static double PolohaBoduVUsecce(double Ux, double Uy, double Uxx, double Uyy, double Px, double Py)
		{
			// Only the coordinate along which the segment spans more is used, so the value is the
			// fraction along U to UU only for points on the line, as with the projected point in
			// VzdalenostBoduOdUsecky. Example: U (0, 0), UU (10, 2), P (5, 1) gives 0.5.
			double dX;
			double dY;

			double vzdal;

			dX = Uxx - Ux;
			dY = Uyy - Uy;

			if (Math.Abs(dX) > Math.Abs(dY))
				vzdal = (Px - Ux) / (dX);
			else
				vzdal = (Py - Uy) / (dY);

			return vzdal;
		}

		// vraci bod na primce, ktery je nejblize bodu p
		public static void BodPrimkyNejblizeBodu(double Px, double Py, double Pangle, double Ax, double Ay, out double x, out double y)
		{
			PrunikPrimek(Px, Py, Pangle, Ax, Ay, Pangle + 90.0, out x, out y);
		}

		public static void BodPrimkyNejblizeBodu(double Px, double Py, double Pxx, double Pyy, double Ax, double Ay, out double x, out double y)
		{
			double angle;

			angle = PrimkaUhel(Px, Py, Pxx, Pyy);

			BodPrimkyNejblizeBodu(Px, Py, angle, Ax, Ay, out x, out y);
		}

		// Vzdalenost bodu od primky
		public static double BodOdPrimky(double Px, double Py, double Angle, double Ax, double Ay)
		{
			double x, y;

			PrunikPrimek(Px, Py, Angle, Ax, Ay, Angle + 90.0, out x, out y);

			return DelkaUsecky(Ax, Ay, x, y);
		}

		// Vzdalenost bodu od usecky
		public static double VzdalenostBoduOdUsecky(double Ux, double Uy, double Uxx, double Uyy, double Ax, double Ay)
		{
			// Projects A onto the infinite line, and a projection before U or past UU uses the
			// distance to that endpoint instead. Example: U (0, 0), UU (10, 0), A (15, 3): foot
			// (15, 0), fraction 1.5, distance √34 to UU.
			double x, y;
			double vzdal;

			BodPrimkyNejblizeBodu(Ux, Uy, Uxx, Uyy, Ax, Ay, out x, out y);

			vzdal = PolohaBoduVUsecce(Ux, Uy, Uxx, Uyy, x, y);

			if (vzdal < 0)
				return DelkaUsecky(Ux, Uy, Ax, Ay);

			if (vzdal > 1)
				return DelkaUsecky(Uxx, Uyy, Ax, Ay);

			return DelkaUsecky(Ax, Ay, x, y);
		}

		// vraci: 0 - neprotline, 1 - prave 1 bod, 2- prusecik ve 2 bodech
		public static int PrunikPrimkaKruznice(double Ax, double Ay, double Bx, double By, double Cx, double Cy, double R, out double x1, out double y1, out double x2, out double y2)
		{
			// The line through A and B is infinite. The distance from C to it, rounded to five
			// decimals, decides first: above R gives 0 with all outputs 0, equal to R forces one
			// tangent point. Points solve splus·t² + a·t + b = 0 for A + t(B - A), a negative
			// discriminant clamped to 0. Example: A (-5, 0), B (5, 0), C (0, 0), R 3: a -100, b
			// 16, discriminant 3600, t 0.2 and 0.8, points (-3, 0) and (3, 0).
			int ret;

			double Angle;
			double vzdal;

			Angle = PrimkaUhel(Ax, Ay, Bx, By);

			vzdal = BodOdPrimky(Ax, Ay, Angle, Cx, Cy);


			x1 = 0;
			y1 = 0;
			x2 = 0;
			y2 = 0;
			if (Math.Round(vzdal, 5) > Math.Round(R, 5))
				return (0);
			if (Math.Round(vzdal, 5) == Math.Round(R, 5))
				ret = 1;
			else ret = 2;

			double dx, dy;
			double splus;
			double a, b, c;
			double t;

			dx = Bx - Ax;
			dy = By - Ay;
			splus = dx * dx + dy * dy;
			a = 2 * (Ax * dx - dx * Cx + Ay * dy - dy * Cy);
			b = Ax * Ax + Ay * Ay + Cx * Cx + Cy * Cy - 2 * (Ax * Cx + Ay * Cy) - (R * R);
			c = a * a - 4 * splus * b;
			if (c < 0)
				c = 0;
			if (ret == 1)
				c = 0;

			if (c >= 0)
			{
				t = (-a - Math.Sqrt(c)) / (2.0 * splus);
				x1 = Ax + t * dx;
				y1 = Ay + t * dy;
				t = (-a + Math.Sqrt(c)) / (2.0 * splus);
				x2 = Ax + t * dx;
				y2 = Ay + t * dy;

				if ((Math.Round(x1, 5) == Math.Round(x2, 5)) && (Math.Round(y1, 5) == Math.Round(y2, 5)))
					return 1;
				return 2;
			}
			return 0;
		}

		public static int PrunikPrimkaKruzniceUhel(double Ax, double Ay, double Angle, double Cx, double Cy, double R, out double x1, out double y1, out double x2, out double y2)
		{
			double x, y;

			x = Math.Cos(DegToRad(Angle));
			y = Math.Sin(DegToRad(Angle));

			return bbMath2D.PrunikPrimkaKruznice(Ax, Ay, Ax + x, Ay + y, Cx, Cy, R, out x1, out y1, out x2, out y2);
		}

		public static void TezisteTrojuhelnika(double Ax, double Ay, double Bx, double By, double Cx, double Cy, out double X, out double Y)
		{
			// If two vertices are within 0.0001, returns the midpoint of the longer remaining
			// side. Otherwise the three medians are crossed pairwise and the crossings averaged:
			// (0, 0), (6, 0), (0, 3) give (2, 1). Three distinct collinear points make the medians
			// parallel, so PrunikPrimek throws.
			double a, b, c;

			double dex, dey, dfx, dfy, dgx, dgy, dhx, dhy, deltax1, deltay1, deltax2, deltay2;

			a = DelkaUsecky(Ax, Ay, Bx, By);
			b = DelkaUsecky(Bx, By, Cx, Cy);
			c = DelkaUsecky(Ax, Ay, Cx, Cy);

			double eps = 0.0001;

			if (a < eps)
			{
				if (c > b)
				{
					X = (Ax + Cx) / 2.0;
					Y = (Ay + Cy) / 2.0;
				}
				else
				{
					X = (Bx + Cx) / 2.0;
					Y = (By + Cy) / 2.0;
				}
				return;
			}
			if (b < eps)
			{
				if (a > c)
				{
					X = (Ax + Bx) / 2.0;
					Y = (Ay + By) / 2.0;
				}
				else
				{
					X = (Ax + Cx) / 2.0;
					Y = (Ay + Cy) / 2.0;
				}
				return;
			}
			if (c < eps)
			{
				if (a > b)
				{
					X = (Ax + Bx) / 2.0;
					Y = (Ay + By) / 2.0;
				}
				else
				{
					X = (Bx + Cx) / 2.0;
					Y = (By + Cy) / 2.0;
				}
				return;
			}

			dex = (Cx + Bx) / 2.0;
			dey = (Cy + By) / 2.0;
			dfx = (Ax + Cx) / 2.0;
			dfy = (Ay + Cy) / 2.0;
			dgx = (Ax + Bx) / 2.0;
			dgy = (Ay + By) / 2.0;
			dhx = 0.0;
			dhy = 0.0;
			deltax1 = 0.0;
			deltay1 = 0.0;

			PrunikPrimek(Ax, Ay, dex, dey, Bx, By, dfx, dfy, out dhx, out dhy);
			deltax2 = 0.0;
			deltay2 = 0.0;

			PrunikPrimek(Ax, Ay, dex, dey, Cx, Cy, dgx, dgy, out deltax1, out deltay1);

			PrunikPrimek(Bx, By, dfx, dfy, Cx, Cy, dgx, dgy, out deltax2, out deltay2);
			X = (dhx + deltax1 + deltax2) / 3.0;
			Y = (dhy + deltay1 + deltay2) / 3.0;
			return;
		}

		/// <summary>
		/// Vrací obsah trojúhelníka.
		/// </summary>
		public static double ObsahTrojuhelnika(double Ax, double Ay, double Bx, double By, double Cx, double Cy)
		{
			double a, b, c;

			a = DelkaUsecky(Cx, Cy, Bx, By);
			b = DelkaUsecky(Cx, Cy, Ax, Ay);
			c = DelkaUsecky(Bx, By, Ax, Ay);

			double s;

			// Heron's formula: sides 3, 4 and 5 give s = 6 and area √(6·3·2·1) = 6.
			s = (a + b + c) / 2.0;

			return Math.Sqrt(s * (s - a) * (s - b) * (s - c));
		}

		public class Procenta
		{
			public static double ProcentDouble(double start, double end, double position)
			{
				// Absolute values make the result non-negative either way and exceed 100 outside
				// the range: start 10, end 20 give 50 for position 15 and for 5; start equal to
				// end gives 0.
				double den, num;

				den = Math.Abs(end - start);
				num = Math.Abs(position - start);

				if (den > 0)
					return (num / den) * 100.0;

				return 0;
			}

			public static int ProcentInt(long start, long end, long position)
			{
				return (int)Math.Round(ProcentDouble(start, end, position));
			}

			public static int ProcentInt(long size, long position)
			{
				return (int)Math.Round(ProcentDouble(0, size, position));
			}
		}
	}
}
