/*
 * Finds center points in a bbBitmapEditing image by probing dark regions with rays. DetectCenters
 * steps a seed grid over the image. For each seed not close to a stored center, FindCenter casts
 * rays in all directions that walk on while IsBlackArea reports dark, and turns their end points
 * into a polygon whose area-weighted centroid is the candidate. A candidate that passes the area
 * and ray-length checks gets an angle from BestAngle and is shifted along it before AddCenter
 * stores it in Centers. The progress callback is held in theProgress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace lornerex.Welmerio.ImageReading
{
    public class bbCenterDetect
    {
        public delegate void ReportProgress(int procent);

        /// <summary>
        /// Set by DetectCenters; WriteProgress does nothing while it is null.
        /// </summary>
        private ReportProgress theProgress;

        public List<bbCenter> Centers = new List<bbCenter>();


        /// <summary>
        /// Walks from (x, y) one AngleVect step at a time while the point is inside the image and
        /// IsBlackArea (window 2, threshold CenterPixInt0_255) reports dark. It returns the first
        /// point that fails, and cnt holds the number of steps taken, which is 0 when the start
        /// itself is not dark.
        /// </summary>
        private PointF IntersecLineAngle(bbBitmapEditing bm, Objects.bbDATABLOCK_KOT_EDIT_SETUP setup, double x, double y, double angle, out double cnt)
        {  
            PointF npt = Libs.Utils.bbMath2D.AngleVect(angle);

            // vychazim z bodu x,y, hledam prusecik s ctverecem beze sme stranky sirky 2* BEZ_STR
            // Potrebujeme rozsah (-BEZ_STR, BEZ_STR) => ( 0; 2*BEZ_STR); Sham=(-BEZ_STR, BEZ_STR) => ( 0; 2*BEZ_STR)

            double X = x, Y = y;
            cnt = 0;
            while (X >= 0 && X < bm.Width && Y >= 0 && Y < bm.Height && bm.IsBlackArea((int)Math.Round(X), (int)Math.Round(Y), setup.CenterPixInt0_255, 2))
            {
                X += npt.X;
                Y += npt.Y;
                cnt++;
            }

            return new PointF((float)X, (float)Y);
        }

        /// <summary>
        /// Casts one ray for each anglestep from 0 to below 360, for example 72 rays for a step of
        /// 5, and returns their end points in angle order. Each ray longer than maxlen steps uses
        /// up one of treshold allowances, and the method returns null as soon as they run out; with
        /// treshold 5, the fifth overlong ray rejects the seed.
        /// </summary>
        private PointF[] IntersecLinesAllAngle(bbBitmapEditing bm, Objects.bbDATABLOCK_KOT_EDIT_SETUP setup, double x, double y, double anglestep, double maxlen, double treshold)
        {
            // prusecik vsech usecek z daneho bodu pod vsemi mozny uhlovami
            List<PointF> pts = new List<PointF>();

            double cnt_problem = treshold;
            double cnt = 0;
            for (double ang = 0; ang < 360; ang += anglestep)
            {
                cnt = 0;
                PointF pt = IntersecLineAngle(bm, setup, x, y, ang, out cnt);
                pts.Add(pt);
                if (cnt > maxlen)
                {
                    cnt_problem--;
                }

                if (cnt_problem <= 0)
                    return null;
            }
            return pts.ToArray();
        }

        /// <summary>
        /// Splits the ray polygon into a fan of triangles from p to each pair of neighbouring end
        /// points, closing the last back to the first. It returns the triangle centroids averaged
        /// with each triangle's area as weight, and area receives the summed area.
        /// </summary>
        private PointF SectionCenter(PointF p, PointF[] pts, out double area)
        {
            // zadany stred - vsechny trojuhelniky se spolecnym vrcholem v danem bode

            // pruchod vsemi trojuhelniky.
            // Protože se ty trojuhelniky nepřekrivaji a dohromady dělají celý obrazec, tak je to ok

            if (pts.Length < 2)
                throw new Exception("Chyba ve výpočtu obsahů trojúhleníků.");

            area = 0;

            Libs.Utils.bbMath2D.VazenyPrumer pr_x = new Libs.Utils.bbMath2D.VazenyPrumer();
            Libs.Utils.bbMath2D.VazenyPrumer pr_y = new Libs.Utils.bbMath2D.VazenyPrumer();

            for (int i = 0; i < pts.Length; i++)
            {
                double x1 = p.X, y1 = p.Y;
                double x2 = pts[i].X, y2 = pts[i].Y;
                double x3, y3;
                if (i < pts.Length - 1)
                {
                    x3 = pts[i + 1].X;
                    y3 = pts[i + 1].Y;
                }
                else
                {
                    x3 = pts[0].X;
                    y3 = pts[0].Y;
                }

                //--------------------
                double xt = 0, yt = 0;
                Libs.Utils.bbMath2D.TezisteTrojuhelnika(x1, y1, x2, y2, x3, y3, out xt, out yt);
                double obs = Libs.Utils.bbMath2D.ObsahTrojuhelnika(x1, y1, x2, y2, x3, y3);
                area += obs;
                pr_x.AddValue(xt, obs);
                pr_y.AddValue(yt, obs);
            }
            return new PointF((float)pr_x.Hodnota, (float)pr_y.Hodnota);
        }

        /// <summary>
        /// Works like IntersecLineAngle, but returns the distance that DelkaUsecky gives from the
        /// start to where the dark run ends.
        /// </summary>
        private double IntersecLineLenghtOneSide(bbBitmapEditing bm, Objects.bbDATABLOCK_KOT_EDIT_SETUP setup, double x, double y, double angle)
        {
            // prusecik na jedne strane
            PointF npt = Libs.Utils.bbMath2D.AngleVect(angle);

            // vychazim z bodu x,y, hledam prusecik s ctverecem, radius BEZ_STR
            // Potrebujeme rozsah (-BEZ_STR, BEZ_STR) => ( 0; 2*BEZ_STR); Sham=(-BEZ_STR, BEZ_STR) => ( 0; 2*BEZ_STR)            

            double X = x, Y = y;
            while (X >= 0 && X < bm.Width && Y >= 0 && Y < bm.Height && bm.IsBlackArea((int)Math.Round(X), (int)Math.Round(Y), setup.CenterPixInt0_255, 2))
            {
                X += npt.X;
                Y += npt.Y;
            }
            return Libs.Utils.bbMath2D.DelkaUsecky(x, y, X, Y);
        }

        /// <summary>
        /// Gives the length of the dark chord through (x, y) by adding the runs toward angle and
        /// toward angle + 180.
        /// </summary>
        private double IntersecLineLenghtBothSide(bbBitmapEditing bm, Objects.bbDATABLOCK_KOT_EDIT_SETUP setup, double x, double y, double angle)
        {
            // prusecik na obou stranach
            // vychazim z bodu x,y, hledam prusecik s ctverecem, radius BEZ_STR
            // Potrebujeme rozsah (-BEZ_STR, BEZ_STR) => ( 0; 2*BEZ_STR); Sham=(-BEZ_STR, BEZ_STR) => ( 0; 2*BEZ_STR)            

            return IntersecLineLenghtOneSide(bm, setup, x, y, angle) + IntersecLineLenghtOneSide(bm, setup, x, y, angle + 180);
        }

        /// <summary>
        /// Averages the chord through (x, y) with chords along parallels offset 1 to cnt_line - 1
        /// steps to each side; cnt_line 30 gives 1 + 2 * 29 = 59 chords.
        /// </summary>
        private double IntersecLineLenghtBothSideMultiple(bbBitmapEditing bm, Objects.bbDATABLOCK_KOT_EDIT_SETUP setup, double x, double y, double angle, double zavaznost_main, int cnt_line)
        {
            Libs.Utils.bbMath2D.Prumer prum = new Libs.Utils.bbMath2D.Prumer();
            prum.AddValue(IntersecLineLenghtBothSide(bm, setup, x, y, angle));
            PointF npt_left = Libs.Utils.bbMath2D.AngleVect(angle - 90);
            PointF npt_right = Libs.Utils.bbMath2D.AngleVect(angle + 90);


            for (int i = 1; i < cnt_line; i++)
            {
                // rovnobezky vlevo a vpravo od te puvodni                  
                double xt, yt;
                xt = x + npt_left.X * i;
                yt = y + npt_left.Y * i;

                prum.AddValue(IntersecLineLenghtBothSide(bm, setup, xt, yt, angle));

                xt = x + npt_right.X * i;
                yt = y + npt_right.Y * i;
                prum.AddValue(IntersecLineLenghtBothSide(bm, setup, xt, yt, angle));

            }

            return prum.Hodnota;
        }

        /// <summary>
        /// Returns the angle, stepped by anglestep from 0, with the largest averaged chord. The
        /// strict comparison keeps the first of equal maxima, and it returns 0 when every chord is
        /// 0.
        /// </summary>
        private double BestAngle(bbBitmapEditing bm, Objects.bbDATABLOCK_KOT_EDIT_SETUP setup, double xc, double yc, double anglestep)
        {
            double maxlen = 0;
            double maxangle = 0;
            for (double ang = 0; ang < 360; ang += anglestep)
            {

                double len = IntersecLineLenghtBothSideMultiple(bm, setup, xc, yc, ang, 1, 30);

                if (len > maxlen)
                {
                    maxlen = len;
                    maxangle = ang;
                }

            }

            return maxangle;
        }

        private bool FindCenter(bbBitmapEditing bm, Objects.bbDATABLOCK_KOT_EDIT_SETUP setup, double x, double y, out double xac, out double yac, out double indexac)
        {
            xac = 0;
            yac = 0;
            indexac = 0;

            // Passed as the maxlen step limit for each ray.
            double radius = 500;

            PointF[] pts = IntersecLinesAllAngle(bm, setup, x, y, 5, radius, 5);

            if (pts == null)
                return false;


            double area;
            // xac, yac jsou vazenym prumerem bodu trojuhelniku
            PointF p = SectionCenter(new PointF((float)x, (float)y), pts, out area);

            // Rejects regions whose fan area lies outside 33000 to 37000.
            if (area < 33000 || area > 37000)
                return false;

            // opakuji vypocet z bodu ziskaneho od SectionCenter
            pts = IntersecLinesAllAngle(bm, setup, p.X, p.Y, 5, radius, 5);

            if (pts == null)
                return false;

            // Rejects the candidate when 10 or more rays of the second pass end closer than 80 to
            // the centroid.
            int cnt = 10;
            foreach (PointF pt in pts)
                if (Libs.Utils.bbMath2D.DelkaUsecky(p.X, p.Y, pt.X, pt.Y) < 80)
                    cnt--;

            if (cnt <= 0)
                return false;

            p = SectionCenter(p, pts, out area);
            // The orientation is the longest-chord angle turned by 180 and passed through
            // OrezUhel. The center is then moved 23 units along it.
            indexac = Libs.Utils.bbMath2D.OrezUhel(BestAngle(bm, setup, p.X, p.Y, 1) + 180);

            xac = p.X;
            yac = p.Y;
            PointF ptt = Libs.Utils.bbMath2D.AngleVect(indexac);
            xac += ptt.X * 23; // radius je tuzka
            yac += ptt.Y * 23;

            return true;
        }

        /// <summary>
        /// Returns true when no stored center lies closer than 20 * 20 = 400 to (x, y) by
        /// DelkaUsecky, so true means the spot is free. DetectCenters uses it to skip seeds, and
        /// AddCenter uses it to drop duplicates.
        /// </summary>
        private bool ExistCenter(int x, int y)
        {
            // Jen abych nenasel tyhle objekty 2x, potřebuji kontrolu jestli vstup už neni
            // ve stejném nebo velmi blízkém okolí už existujícího

            foreach (bbCenter c in Centers)
            {
                if (Libs.Utils.bbMath2D.DelkaUsecky(x, y, c.X, c.Y) < 20 * 20)
                    return false;
            }
            return true;
        }


        private void AddCenter(int x, int y, double minangle)
        {
            if (ExistCenter(x, y))
            {
                bbCenter c = new bbCenter();
                c.X = x;
                c.Y = y;
                c.MindightAngle = minangle;
                Centers.Add(c);
            }
        }

        /// <summary>
        /// Converts done/total into a rounded percent clamped to 0..100; for example, 30 of 200
        /// gives 15, and a total of 0 reports 100.
        /// </summary>
        private void WriteProgress(double cntom, double cntwtotal)
        {

            if (theProgress == null) return;

            double procent = 1;

            if (cntwtotal > 0)
                procent = (double)cntom / (double)cntwtotal;

            double progressInPerc = 100 * procent;

            if (progressInPerc < 0) progressInPerc = 0;
            if (progressInPerc > 100) progressInPerc = 100;

            theProgress((int)Math.Round(progressInPerc));
        }

        public void DetectCenters(bbBitmapEditing be, Objects.bbDATABLOCK_KOT_EDIT_SETUP setup, ReportProgress reportProgress)
        {
            // Seeds start 400 pixels in from each edge and lie 40 apart. An image 800 pixels or
            // less wide or tall gets no seeds and no progress report.
            int brd = 400;
            int distStep = 40;
            double xaco, yaco, angmindight;

            // Stored for WriteProgress. Centers is cleared next, so each call starts with no
            // centers.
            theProgress = reportProgress;

            Centers.Clear();

            // all is the seed estimate for the progress fraction. cnt grows only for seeds that
            // pass ExistCenter.
            int n = (be.Width - 2 * brd) / distStep;
            int m = (be.Height - 2 * brd) / distStep;

            int all = n * m;
            int cnt = 0;    // jen pro report progressu
            for (int i = brd; i < be.Width - brd; i += distStep)
                for (int j = brd; j < be.Height - brd; j += distStep)
                {

                    if (ExistCenter(i, j))
                    {
                        if (FindCenter(be, setup, i, j, out xaco, out yaco, out angmindight))
                        {
                            // abych nenasel 2x ten samý prunik potrebuji test ExistCenter
                            // pokud najdu pruncik tak potřebuji uložit i angmindight pro určení orientace poutka
                            AddCenter((int)Math.Round(xaco), (int)Math.Round(yaco), angmindight);
                        }
                        cnt++;
                    }

                    WriteProgress(cnt, all);
                }
        }
    }
}
