namespace lornerex.Libs.FastII
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Static plane geometry helpers. Angles are in degrees unless the name ends in Rad.
    /// </summary>
    public class bbMath2D
    {
        /// <summary>
        /// Prepocti radiany na stupne
        /// </summary>
        public static double RadToDeg(double rad)
        {
            return (rad / System.Math.PI) * 180;
        }

        /// <summary>
        /// Prepocti stupne na radiany
        /// </summary>
        public static double DegToRad(double deg)
        {
            return (deg / 180) * System.Math.PI;
        }

        /// <summary>
        /// Preveede uhel na interval 0-360
        /// </summary>
        public static double OrezUhel(double uhel)
        {
            // Wraps into [0, 360) by whole turns, e.g. -30 gives 330 and 725 gives 5. The loop
            // count grows with the size of the input.
            for (; uhel < 0; uhel += 360)
                ;
            for (; uhel >= 360; uhel -= 360)
                ;

            return uhel;
        }

		/// <summary>
		/// Vypocita uhel mezi dvema usecky jdoucimi ze stredu
		/// </summary>
		/// <param name="clc">True pro proti hodinovych rucicek, false pro po hodinovych rucickach</param>
		public static double UhelMeziUhly(double uhel1, double uhel2, bool clc)
		{
			// Result lies in [0, 360). From 350 to 10 gives 20 with clc false and 340 with clc
			// true. With clc true a zero difference gives 360, which the final wrap turns back to
			// 0.
			double uhel = OrezUhel(uhel2 - uhel1);

			if (clc)
				uhel = 360 - uhel;

			return OrezUhel(uhel);
		}

		/// <summary>
		/// Vrati true, pokud se uhel 'uhel' nachazi mezi uhly uhelstart a uhelkonec. 
		/// Je v tom pocitano studa 0°
		/// </summary>
		/// <param name="clc">True pro proti hodinovych rucicek, false pro po hodinovych rucickach</param>
		public static bool UhelJeMeziUhly(double uhel, double uhelstart, double uhelkonec, bool clc)
		{
			// Swapping lets the check below always run from start up to end.
			if (clc)
			{
				double x = uhelstart;
				uhelstart = uhelkonec;
				uhelkonec = x;
			}

			uhel = OrezUhel(uhel);
			uhelstart = OrezUhel(uhelstart);
			uhelkonec = OrezUhel(uhelkonec);

			// Unwraps past 0. With start 350, end 10 and angle 5, end becomes 370 and angle 365,
			// so the angle is inside. Both bounds are inclusive.
			if (uhel < uhelstart)
				uhel += 360;

			if (uhelkonec < uhelstart)
				uhelkonec += 360;

			return (uhel >= uhelstart && uhel <= uhelkonec);
		}

		/// <summary>
		/// Spocita delku vektoru
		/// </summary>
		public static double DelkaVektor(double vx, double vy)
		{
			return System.Math.Sqrt(vx*vx + vy*vy);
		}

		/// <summary>
		/// Spocita nejmensi uhel mezi dvema uhly
		/// </summary>
		public static double NejmensiUhelMeziUhly(double uhel1, double uhel2)
		{
			// Result is in [0, 180]. For 10 and 350, uhel1 becomes 370 and the difference is 20.
			uhel1 = OrezUhel(uhel1);
			uhel2 = OrezUhel(uhel2);

			if (uhel1 < uhel2)
				uhel1 += 360;

			double uhel = uhel1 - uhel2;

			if (uhel > 180)
				return 360 - uhel;
			else
				return uhel;
		}

		/// <summary>
		/// Vypocita delku usecky dfenovane dvema body
		/// </summary>
		public static double DelkaUsecky(double x ,double y ,double xx ,double yy)
		{
			return DelkaVektor(xx-x,yy-y);
		}

		/// <summary>
		/// Vypocita uhel vektoru
		/// </summary>
		/// <param name="vx">x slozka vektoru</param>
		/// <param name="vy">y slozka vektoru</param>
		/// <returns>uhel</returns>
		public static double VektorUhelRad(double vx ,double vy)
		{
			// Returns a value in [0, 2π). A zero vx is handled apart so Atan never divides by
			// zero, and (0,0) yields 3π/2. Atan covers only (-π/2, π/2), so the quadrant is
			// restored below. For example, (-1,1) gives π - π/4 = 3π/4 and (1,-1) gives 2π - π/4 =
			// 7π/4.
			if (vx == 0)
			{
				if (vy > 0) return System.Math.PI/2;
				else return System.Math.PI*3/2;
			}
			
			double k = System.Math.Atan(vy/vx);
			if (vx <= 0 && vy >= 0) return System.Math.PI + k;
			if (vx <= 0 && vy <= 0) return System.Math.PI + k;
			if (vx >= 0 && vy <= 0) return System.Math.PI*2 + k;
			return k;
		}

		public static double VektorUhelDeg(double vx ,double vy)
		{
			return RadToDeg(VektorUhelRad(vx,vy));
		}

		/// <summary>
		/// Gives the same result as VektorUhelDeg.
		/// </summary>
		public static double VektorUhel(double vx ,double vy)
		{
			return RadToDeg(VektorUhelRad(vx,vy));
		}

		public static void NormVector(double vx, double vy, out double x, out double y)
		{
			double dist = DelkaVektor(vx, vy);

            // Lengths that round to 0 at 5 decimals throw, so the division below never uses a
            // near-zero length.
            if (Math.Round(dist,5) == 0)
                throw new Exception($"Vector has 0 length");

			double k = 1 / dist;

			x = k * vx;
			y = k * vy;
		}

		/// <summary>
		/// Vypocita uhel priamky dane dvema body
        /// (Calculates an angle of a line given by two points)
        /// </summary>
        public static double PrimkaUhel(double x,double y,double xx,double yy)
		{
			double vx = xx - x;
			double vy = yy - y;

			return VektorUhel(vx,vy);
		}

		/// <summary>
		/// Vrati vektor v souradnicich x, y
		/// </summary>
		public static PointF AngleVect(double angle)
		{
			return new PointF((float)System.Math.Cos(DegToRad(angle)),(float)System.Math.Sin(DegToRad(angle)));
		}

        /// <summary>
        /// Vypocita prunik dvou primek
        /// </summary>
        public static void PrunikPrimek(double Ax,double Ay, double Aa, double Bx,double By, double Ba, out double x, out double y)
		{
			// Each line is a point plus a direction in degrees. Angles that are equal or opposite
			// after rounding to 5 decimals throw.
			double rozdil = Math.Round(NejmensiUhelMeziUhly(Aa, Ba),5);
			if (rozdil == 0 || rozdil == 180)
				throw new Exception("Priamky sa nepretinaju.");

			double cx1 = System.Math.Cos(DegToRad(Aa));
			double cy1 = System.Math.Sin(DegToRad(Aa));
			double cx2 = System.Math.Cos(DegToRad(Ba));
			double cy2 = System.Math.Sin(DegToRad(Ba));

            // Solves A + s·dA = B + t·dB by elimination. t1 is the distance along the unit
            // direction of line B.
            double t1 = (Ay - By) * cx1 + (Bx - Ax) * cy1;
			t1 = t1 / (cy2 * cx1 - cy1 * cx2);

			x = Bx + t1 * cx2;
			y = By + t1 * cy2;
		}

        /// <summary>
        /// Vypocita prunik dvou primek
        /// </summary>
        public static void PrunikPrimek(double Ax,double Ay, double Axx,double Ayy, double Bx, double By, double Bxx, double Byy, out double x, out double y)
		{
			double vx1 = Axx-Ax;
			double vy1 = Ayy-Ay;
			double vx2 = Bxx-Bx;
			double vy2 = Byy-By;

			double rozdil = Math.Round(NejmensiUhelMeziUhly(VektorUhelDeg(vx1,vy1), VektorUhelDeg(vx2,vy2)),5);
			if (rozdil == 0 || rozdil == 180)
				throw new Exception("Priamky sa nepretinaju.");

			// The same formula with unnormalized vectors. Here t1 is measured in lengths of
			// segment B: 0 at (Bx,By) and 1 at (Bxx,Byy).
			double t1 = (Ay-By) * vx1 + (Bx-Ax) * vy1;
			t1 = t1 / (vy2 * vx1 - vy1 * vx2);

			x = Bx + t1 * vx2;
            y = By + t1 * vy2;
		}

		/// <summary>
		/// Vrati polohu bodu, kdy u je usecka, t=0 => na zacatku, t=0.5 v pulce umisteni, t=1 na konci usecky
		/// </summary>
		public static double PolohaBoduVUsecce(double Ux,double Uy, double Uxx,double Uyy , double Px, double Py)
		{
			double vx = Uxx-Ux;
			double vy = Uyy-Uy;

			double t;
			
			// Divides by the larger component to keep the quotient stable. P is assumed to lie on
			// the line. A zero-length segment divides 0 by 0 or a value by 0, giving NaN or
			// infinity.
			if (Math.Abs(vx) > Math.Abs(vy))
				t = (Px-Ux) / vx;
			else
				t = (Py-Uy) / vy;

			return t;
		}

		/// <summary>
		/// Bod nejblize bodu P na primce v danem uhlu
		/// </summary>
		public static void BodPrimkyNejblizeBodu(double Px, double Py, double Pangle, double Ax, double Ay, out double x, out double y)
		{
			// The foot of the perpendicular is where the line meets a line through A turned by 90
			// degrees.
			PrunikPrimek(Px, Py, Pangle, Ax, Ay, Pangle + 90, out x, out y);
		}

		/// <summary>
		/// Bod nejblize bodu P na primce dane dvema body
		/// </summary>
		public static void BodPrimkyNejblizeBodu(double Px, double Py, double Pxx, double Pyy, double Ax, double Ay, out double x, out double y)
		{
			double uhel = PrimkaUhel(Px, Py, Pxx, Pyy);
			BodPrimkyNejblizeBodu(Px, Py, uhel, Ax, Ay, out x, out y);
		}

		/// <summary>
		/// Vypocita vzdalenost vsemi od primky
		/// </summary>
		public static double BodOdPrimky(double Px, double Py, double Angle, double Ax, double Ay)
		{
			double Qx, Qy;
			// Distance from A to its foot on the line, so it is never negative.
			PrunikPrimek(Px, Py, Angle, Ax, Ay, Angle + 90, out Qx, out Qy);
			return DelkaUsecky(Ax, Ay, Qx, Qy);
		}

		/// <summary>
		/// Vypocita nejkratsi vzdalenost bodu A od usecky definovane body U a UU
		/// </summary>
		/// <param name="Ux">x soradnice bodu U na primce</param>
		/// <param name="Uy">y soradnice bodu U na primce</param>
		/// <param name="Uxx">x soradnice bodu UU na primce</param>
		/// <param name="Uyy">y soradnice bodu UU na primce</param>
		/// <param name="Ax">x soradnice externiho bodu A</param>
		/// <param name="Ay">y soradnice externiho bodu A</param>
		/// <returns>Vzdalenost usecky</returns>
		public static double VzdalenostBoduOdUsecky(double Ux, double Uy, double Uxx, double Uyy, double Ax, double Ay)
		{
			double Qx, Qy;
			BodPrimkyNejblizeBodu(Ux, Uy, Uxx, Uyy, Ax, Ay, out Qx, out Qy);

			// When the foot falls outside t in [0, 1], the nearer endpoint is used instead. For
			// U(0,0), UU(10,0) and A(15,3), t is 1.5 and the result is the distance to UU, √34 ≈
			// 5.83.
			double t = PolohaBoduVUsecce(Ux, Uy, Uxx, Uyy, Qx, Qy);

			if (t < 0)
			{
				// bod Q leze pred bodem U
				return DelkaUsecky(Ux, Uy, Ax, Ay);
			}
			else
			{
				if (t > 1)
				{
					// bod Q leze za bodem UU
					return DelkaUsecky(Uxx, Uyy, Ax, Ay);
				}
				else
				{
					// bod Q leze mezi U a UU
					return DelkaUsecky(Ax, Ay, Qx, Qy);
				}
			}
		}

        /// <summary>
        /// Vypocita pruseciky primky a kruznice
        /// </summary>
        /// <param name="Ax">prvni bod primky: x souradnice</param>
        /// <param name="Ay">prvni bod primky: y souradnice</param>
        /// <param name="Bx">druhy bod primky: x souradnice</param>
        /// <param name="By">druhy bod primky: y souradnice</param>
        /// <param name="Cx">stred kruznice: x souradnice</param>
        /// <param name="Cy">stred kruznice: y souradnice</param>
        /// <param name="R">polomer kruznice</param>
        /// <param name="x1">prvni prusecik: x souradnice</param>
        /// <param name="y1">prvni prusecik: y souradnice</param>
        /// <param name="x2">druhy prusecik: x souradnice</param>
        /// <param name="y2">druhy prusecik: y souradnice</param>
        /// <returns>
        /// 0 = zadny prusecik
        /// 1 = tecna
        /// 2 = sekana
        /// </returns>
        public static int PrunikPrimkaKruznice(double Ax, double Ay, double Bx, double By, double Cx, double Cy, double R, out double x1, out double y1, out double x2, out double y2)
		{
			int vysledek;

			// Solves |A + t·v - C|² = R² as a·t² + b·t + c = 0. For A(0,0), B(1,0), C(0,0) and R
			// 1: a=1, b=0, c=-1 and d=4, so t = ∓1 gives (-1,0) and (1,0), and the method returns
			// 2.
			double u = PrimkaUhel(Ax, Ay, Bx, By);

			double dist = BodOdPrimky(Ax, Ay, u, Cx, Cy);

            // Outputs stay 0 whenever 0 is returned.
            x1 = 0;
            y1 = 0;
            x2 = 0;
            y2 = 0;

            if (Math.Round(dist, 5) > Math.Round(R, 5))
                return 0;

			// Tangency is decided on the distance rounded to 5 decimals, not on the sign of the
			// discriminant.
			vysledek = ((Math.Round(dist, 5) == Math.Round(R, 5))) ? 1 : 2;
			
			double vx = Bx-Ax;
			double vy = By-Ay;

			double a = vx*vx+vy*vy;

			double b = 2*(Ax*vx - vx*Cx + Ay*vy - vy*Cy);
			double c = Ax*Ax + Ay*Ay + Cx*Cx + Cy*Cy - 2*(Ax*Cx+Ay*Cy)-R*R;

			double d = b*b - 4*a*c;

            // A slightly negative d from rounding is clamped, so Sqrt never returns NaN. For a
            // tangent d is forced to 0, so both points coincide.
            if (d < 0)
				d = 0;

			if (vysledek == 1)
				d = 0;

			if (d >= 0)
			{
				double t;

				t = (-b-System.Math.Sqrt(d))/(2*a);

				x1 = Ax + t*vx;
				y1 = Ay + t*vy;

				t = (-b+System.Math.Sqrt(d))/(2*a);

				x2 = Ax + t*vx;
				y2 = Ay + t*vy;

				// The final count compares the two points rounded to 5 decimals.
				if (Math.Round(x1,5) == Math.Round(x2,5) && Math.Round(y1,5) == Math.Round(y2,5))
					return 1;
				else
					return 2;
			}

            return 0;
        }

		/// <summary>
		/// Vypocita pruseciky primky a kruznice
		/// </summary>
		public static int PrunikPrimkaKruzniceUhel(double Ax, double Ay, double Angle, double Cx, double Cy, double R, out double x1, out double y1, out double x2, out double y2)
		{
			// A unit direction puts the second point one unit from A along Angle.
			double Bx = System.Math.Cos(DegToRad(Angle));
			double By = System.Math.Sin(DegToRad(Angle));

			return PrunikPrimkaKruznice(Ax, Ay, Ax + Bx, Ay + By, Cx, Cy, R, out x1, out y1, out x2, out y2);
		}

        /// <summary>
        /// Vypocita proexim tezist trojuhelnika zadaneho tremi puntama
        /// </summary>
        /// <param name="X">x-ovur sourdnoce tezist</param>
        /// <param name="Y">y-ovur sourdnoce tezist</param>
        
        public static void TezisteTrojuhelnika(double Ax, double Ay, double Bx, double By, double Cx, double Cy, out double X, out double Y)
		{

			// Delky stran trojuhelnika
			double c = DelkaUsecky(Ax, Ay, Bx, By);
			double a = DelkaUsecky(Bx, By, Cx, Cy);
			double b = DelkaUsecky(Ax, Ay, Cx, Cy);

			// A side shorter than EPS counts as collapsed. The result is then the midpoint of the
			// longer of the other two sides.
			double EPS = 0.0001;

			if (c < EPS)			// primka AB je prilis kratka, "bod AB" lezi na useku jedne z dvou zbyvajicich stran 
				if (b > a)			// "bod AB" je blize k bodu C, tezistem tedy je stred usecky AC
				{
					X = (Ax+Cx)/2;
					Y = (Ay+Cy)/2;
				}
				else					// leza na stred delsi ze zbyvajicich dvou usecek
				{
					X = (Bx+Cx)/2;
					Y = (By+Cy)/2;
				}
			else if (a < EPS)		// primka BC je prilis kratka, "bod BC" lezi na useku jedne z dvou zbyvajicich stran 
				if (c > b)			// "bod BC" je blize k bodu A, tezistem tedy je stred usecky AB
				{
					X = (Ax+Bx)/2;
					Y = (Ay+By)/2;
				}
				else					// leza na stred delsi ze zbyvajicich dvou usecek
				{
					X = (Ax+Cx)/2;
					Y = (Ay+Cy)/2;
				}
			else if (b < EPS)		// primka CA je prilis kratka, "bod BC" lezi na useku jedne z dvou zbyvajicich stran 
				if (c > a)			// "bod CA" je blize k bodu B, tezistem tedy je stred usecky AB
				{
					X = (Ax+Bx)/2;
					Y = (Ay+By)/2;
				}
				else					// leza na stred delsi ze zbyvajicich dvou usecek
				{
					X = (Bx+Cx)/2;
					Y = (By+Cy)/2;
				}
			else
			{
				// oblezi se strany
				double BCsx = (Cx+Bx)/2;
				double BCsy = (Cy+By)/2;
				double ACsx = (Ax+Cx)/2;
				double ACsy = (Ay+Cy)/2;
				double BAsx = (Ax+Bx)/2;
				double BAsy = (Ay+By)/2;

				double Csx = 0.0;
				double Csy = 0.0;
				// Each pair of medians meets at the centroid, and the three results are averaged.
				// For A(0,0), B(6,0) and C(0,6) every intersection is (2,2).
				PrunikPrimek(Ax,Ay,BCsx,BCsy,Bx,By,ACsx,ACsy,out Csx,out Csy);
			
				double Bsx = 0.0;
				double Bsy = 0.0;
				PrunikPrimek(Ax,Ay,BCsx,BCsy,Cx,Cy,BAsx,BAsy,out Bsx,out Bsy);
			
				double Asx = 0.0;
				double Asy = 0.0;
				PrunikPrimek(Bx,By,ACsx,ACsy,Cx,Cy,BAsx,BAsy,out Asx,out Asy);

				X = (Csx+Bsx+Asx)/3;
				Y = (Csy+Bsy+Asy)/3;
			}
		}

		/// <summary>
		/// Vypocita obsah trojuhelnika trema body
		/// </summary>
		/// <param name="Ax">x Bodu A</param>
		/// <param name="Ay">y Bodu A</param>
		/// <param name="Bx">x Bodu B</param>
		/// <param name="By">y Bodu B</param>
		/// <param name="Cx">x Bodu C</param>
		/// <param name="Cy">y Bodu C</param>
		public static double ObsahTrojuhelnika(double Ax, double Ay, double Bx, double By, double Cx, double Cy)
		{
			double a = bbMath2D.DelkaUsecky(Cx,Cy,Bx,By); 
			double b = bbMath2D.DelkaUsecky(Cx,Cy,Ax,Ay); 
			double c = bbMath2D.DelkaUsecky(Bx,By,Ax,Ay); 

			// Heron's formula. Sides 3, 4 and 5 give s = 6 and √(6·3·2·1) = 6. If rounding makes
			// the product negative, Sqrt returns NaN.
			double s = (a+b+c)/2;

			return System.Math.Sqrt(s*(s-a)*(s-b)*(s-c));
		}

        /// <summary>
        /// Class to make averge value of values with weight
        /// </summary>
        public class VazenyPrumer
        {
            List<double> hodnoty = new List<double>();
            List<double> vahy = new List<double>();

            public void AddValue(double value, double vaha)
            {
                hodnoty.Add(value);
                vahy.Add(vaha);
            }

            /// <summary>
            /// Computes Σ(v·w)/Σw. Values 2 and 4 with weights 1 and 3 give (2+12)/4 = 3.5. With no
            /// values the result is 0. Weights summing to 0, e.g. 1 and -1, fall back to the plain
            /// mean.
            /// </summary>
            public double Hodnota
            {
                get
                {
                    if (hodnoty.Count <= 0)
                        return 0;

                    double soucin = 0;
                    double vahy = 0;

                    for (int a = 0; a < hodnoty.Count; a++)
                    {
                        soucin += hodnoty[a] * this.vahy[a];
                        vahy += this.vahy[a];
                    }

                    if (vahy != 0)
                        return soucin / vahy;

                    soucin = 0;
                    for (int a = 0; a < hodnoty.Count; a++)
                        soucin += hodnoty[a];
                    return soucin / hodnoty.Count;
                }
            }
        }

        /// <summary>
        /// Class to make averge value of values
        /// </summary>
        public class Prumer
        {
            List<double> hodnoty = new List<double>();

            public void AddValue(double value)
            {
                hodnoty.Add(value);
            }

            public double Hodnota
            {
                get
                {
                    // With no values the result is 0, so there is no division by zero.
                    if (hodnoty.Count <= 0)
                        return 0;

                    double soucet = 0;

                    for (int a = 0; a < hodnoty.Count; a++)
                        soucet += hodnoty[a];

                    return soucet / hodnoty.Count;
                }
            }
        }
    }
}
