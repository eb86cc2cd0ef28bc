/*
 * Reads a circular chart image by sampling rays from the image centre every 0.25°. ReadImage first
 * runs ReadCiferniky, which classifies each ray into one of four activity types by the longest
 * dark run in a radial band. It then smooths short runs and collapses neighbours of equal type
 * into single entries. Next, ReadKm scans two other radial bands for narrow dark spikes and stores
 * them in KmTopPoints and KmBotPoints. Activities is treated as a circular list through
 * getActivity, and progress is reported from 0 to 50 for activities and 50 to 100 for spikes.
 */
using lornerex.Libs.Utils;
using lornerex.Welmerio.Objects;
using System.Drawing;



namespace lornerex.Welmerio.ImageReading
{
    public class bbImageReading
    {
        /// <summary>
        /// Holds 1440 samples after reading. After FixSameActivity, one entry remains per run,
        /// carrying the angle of that run's last sample.
        /// </summary>
        public List<Activity> Activities = new List<Activity>();


        /// <summary>
        /// Number of 1° offsets that TestAngle tries on each side of a ray.
        /// </summary>
        public int UHEL_VRCHOLU = 30;
        /// <summary>
        /// Dark pixel steps ReadKmAngle must reach for a spike to count; ReadKmAngle never returns
        /// more than this.
        /// </summary>
        public int DELKA_VRCHOLU = 18;


        public List<KmPoint> KmTopPoints = new List<KmPoint>();
        public List<KmPoint> KmBotPoints = new List<KmPoint>();






        /// <summary>
        /// Wraps indices circularly. With 1440 entries, -1 maps to 1439 and 1441 maps to 1; an
        /// empty list gives null.
        /// </summary>
        private Activity getActivity(int i)
        {
            if (Activities.Count == 0) return null;
            while (i < 0)
            {
                i += (Activities.Count);
            }
            i %= (Activities.Count);
            return Activities[i];
        }



        /// <summary>
        /// Run length of the type at i, looking at most 9 entries each way, so the result ranges
        /// from 1 to 19.
        /// </summary>
        private int getActivityStackSize(int i)
        {
            int size = 1;
            Activity a = getActivity(i);
            int j;
            for (j = 1; j < 10; j++)
            {
                if (getActivity(i + j).Type != a.Type) break;
                size++;
            }
            for (j = 1; j < 10; j++)
            {
                if (getActivity(i - j).Type != a.Type) break;
                size++;
            }
            return size;
        }



        /// <summary>
        /// Finds the nearest earlier entry, up to 99 steps back, whose run is at least 5 long; if
        /// none is found, it falls back to the entry itself.
        /// </summary>
        private Activity getPrevActivity(int i)
        {
            int j;
            for (j = 1; j < 100; j++)
            {
                if (getActivityStackSize(i - j) >= 5) return getActivity(i - j);
            }
            return getActivity(i);
        }


        private Activity getNextActivity(int i)
        {
            int j;
            for (j = 1; j < 100; j++)
            {
                if (getActivityStackSize(i + j) >= 5) return getActivity(i + j);
            }
            return getActivity(i);
        }


        /// <summary>
        /// Priority order is Rizeni, then Prestavka, then Pohotovost, then Prace. The type is
        /// changed in place, so later checks in the same loop see the new type.
        /// </summary>
        private void ReCalcActivity(int activity)
        {
            Activity prev = getPrevActivity(activity);
            Activity next = getNextActivity(activity);

            if (prev.Type == ActivityType.Rizeni || next.Type == ActivityType.Rizeni)
            {
                getActivity(activity).Type = ActivityType.Rizeni;
            }
            else if (prev.Type == ActivityType.Prestavka || next.Type == ActivityType.Prestavka)
            {
                getActivity(activity).Type = ActivityType.Prestavka;
            }
            else if (prev.Type == ActivityType.Pohotovost || next.Type == ActivityType.Pohotovost)
            {
                getActivity(activity).Type = ActivityType.Pohotovost;
            }
            else
            {
                getActivity(activity).Type = ActivityType.Prace;
            }


        }




        /// <summary>
        /// The first pass replaces runs shorter than 3. The second replaces runs of up to 8 unless
        /// they are Rizeni or Prestavka. A lone Prace sample between Prestavka runs has size 1 and
        /// becomes Prestavka.
        /// </summary>
        private void FixHistogram()
        {
            for (int e = 0; e < Activities.Count; e++)
            {
                if (getActivityStackSize(e) < 3)
                {
                    ReCalcActivity(e);
                }
            }

            for (int e = 0; e < Activities.Count; e++)
            {
                if (getActivityStackSize(e) <= 8)
                {
                    if (getActivity(e).Type != ActivityType.Rizeni && getActivity(e).Type != ActivityType.Prestavka)
                        ReCalcActivity(e);
                }
            }
        }


        /// <summary>
        /// Removes the previous entry when it has the same type. The single-entry guard stops an
        /// entry from being compared with itself.
        /// </summary>
        private bool AcceptActivityToPrev(Activity a)
        {
            int i = Activities.IndexOf(a);
            if (i == -1) return false;
            if (Activities.Count == 1) return false;
            Activity prev = getActivity(i - 1);
            if (prev.Type == a.Type)
            {
                Activities.Remove(prev);
                return true;
            }
            return false;
        }

        private void FixSameActivity()
        {
            int i = 0;
            while (i < Activities.Count)
            {
                if (AcceptActivityToPrev(getActivity(i)))
                {
                    // A removal shifts indices, so the scan restarts from 0 until a full pass
                    // removes nothing.
                    i = 0;
                }
                else
                {
                    i++;
                }
            }
        }


        /// <summary>
        /// Walks outward from ModeRadiusStart to ModeRadiusEnd, converted at 300 DPI, in 1 px steps
        /// along direction 360 - angle. The longest dark run decides the type. Thresholds are
        /// checked in code order and later matches overwrite earlier ones: a 40 px run with
        /// MinPrace at 30 px and MinJizda at 50 px gives Prace.
        /// </summary>
        public ActivityType ReadAngleActivity(bbBitmapEditing e, bbDATABLOCK_KOT_EDIT_SETUP setup, double angle)
        {
            PointF pff = bbMath2D.AngleVect(360 - angle);


            double x = e.Width / 2;
            double y = e.Height / 2;
            double x0 = x + pff.X * bbConvert.MMtoPXbyDPI(setup.ModeRadiusStart, 300);
            double y0 = y + pff.Y * bbConvert.MMtoPXbyDPI(setup.ModeRadiusStart, 300);

            double pxl = bbConvert.MMtoPXbyDPI(setup.ModeRadiusEnd - setup.ModeRadiusStart, 300);
            int maxBlackLine = 0;
            int lineBlackLine = 0;
            // A fractional length still runs whole steps; for example, 10.5 gives 11 iterations.
            for (; pxl > 0; pxl--)
            {
                if (e.IsBlackPoint(x0, y0, setup.StatePixInt0_255, angle))
                {
                    lineBlackLine += 1;
                }
                else
                {
                    if (lineBlackLine > maxBlackLine) maxBlackLine = lineBlackLine;
                    lineBlackLine = 0;
                }
                x0 += pff.X;
                y0 += pff.Y;
            }
            // Counts a run that is still open when the walk reaches the outer radius.
            if (lineBlackLine > maxBlackLine) maxBlackLine = lineBlackLine;


            ActivityType act = ActivityType.Prestavka;
            if (maxBlackLine >= bbConvert.MMtoPXbyDPI(setup.MinSluzba, 300)) act = ActivityType.Pohotovost;
            if (maxBlackLine >= bbConvert.MMtoPXbyDPI(setup.MinPrace, 300)) act = ActivityType.Prace;
            if (maxBlackLine >= bbConvert.MMtoPXbyDPI(setup.MinJizda, 300)) act = ActivityType.Rizeni;

            return act;
        }





        private void ReadCiferniky(bbBitmapEditing e, bbDATABLOCK_KOT_EDIT_SETUP setup)
        {

            Activities.Clear();
            // 360 / 0.25 gives 1440 samples, which fill the 0 to 40 progress range.
            for (double angle = 0; angle < 360; angle += 0.25)
            {
                Activity a = new Activity();
                a.Type = ReadAngleActivity(e, setup, angle);
                a.Angle = angle;
                Activities.Add(a);

                Progress(angle, 360, 0, 40);
            }
            FixHistogram();
            Progress(1, 1, 40, 45);
            FixSameActivity();
            Progress(1, 1, 45, 50);
        }


        /// <summary>
        /// Keeps one point per neighbourhood of about 1°. A new point is dropped if a nearby point
        /// has a larger radius; otherwise every nearby point is removed and the new one is added,
        /// so the outermost hit wins and an equal radius replaces.
        /// </summary>
        public void AddTopPoint(double radius, double angle, double linesize)
        {
            foreach (KmPoint p in KmTopPoints)
            {
                if (bbMath2D.NejmensiUhelMeziUhly(angle, p.Angle) < 1 && radius < p.Radius)
                    return;
            }
            for (int i = 0; i < KmTopPoints.Count;)
            {
                KmPoint p = KmTopPoints[i];
                if (bbMath2D.NejmensiUhelMeziUhly(angle, p.Angle) < 1)
                {
                    KmTopPoints.Remove(p);
                }
                else
                {
                    i++;
                }
            }

            KmPoint p2 = new KmPoint();
            p2.Angle = angle;
            p2.LineSize = linesize;
            p2.Radius = radius;
            KmTopPoints.Add(p2);
        }

        /// <summary>
        /// Mirrors AddTopPoint but keeps the innermost hit: a new point is dropped when a nearby
        /// point has a smaller radius.
        /// </summary>
        public void AddBotPoint(double radius, double angle, double linesize)
        {
            foreach (KmPoint p in KmBotPoints)
            {
                if (bbMath2D.NejmensiUhelMeziUhly(angle, p.Angle) < 1 && radius > p.Radius)
                    return;
            }
            for (int i = 0; i < KmBotPoints.Count;)
            {
                KmPoint p = KmBotPoints[i];
                if (bbMath2D.NejmensiUhelMeziUhly(angle, p.Angle) < 1)
                {
                    KmBotPoints.Remove(p);
                }
                else
                {
                    i++;
                }
            }

            KmPoint p2 = new KmPoint();
            p2.Angle = angle;
            p2.LineSize = linesize;
            p2.Radius = radius;
            KmBotPoints.Add(p2);
        }



        /// <summary>
        /// Counts dark pixels, using the GraphPixInt0_255 threshold, from (x, y) along the angle.
        /// It stops at the first light pixel or at DELKA_VRCHOLU.
        /// </summary>
        public int ReadKmAngle(bbBitmapEditing e, bbDATABLOCK_KOT_EDIT_SETUP setup, double x, double y, double angle)
        {
            PointF pff = bbMath2D.AngleVect(angle);
            int mmpx = 0;

            for (; mmpx < DELKA_VRCHOLU; mmpx++)
            {
                if (!e.IsBlackPoint(x, y, setup.GraphPixInt0_255, angle)) break;
                x += pff.X;
                y += pff.Y;
            }



            return mmpx;
        }




        /// <summary>
        /// Tries the ray angle, then ±1°, ±2° and so on up to ±29°; at i = 0 the same angle is
        /// tested twice. The first full-length run records the distance from the centre to (x0,
        /// y0). Top points add 180° back to recover the ray angle, and LineSize is always 0.
        /// </summary>
        private bool TestAngle(bbBitmapEditing e, bbDATABLOCK_KOT_EDIT_SETUP setup, double sox, double soy, double x0, double y0, double angle, bool top)
        {
            for (int i = 0; i < UHEL_VRCHOLU; i++)
            {

                if (ReadKmAngle(e, setup, x0, y0, angle + i) >= DELKA_VRCHOLU)
                {
                    if (top)
                    {
                        AddTopPoint(bbMath2D.DelkaUsecky(sox, soy, x0, y0), angle + 180, 0);
                    }
                    else
                    {
                        AddBotPoint(bbMath2D.DelkaUsecky(sox, soy, x0, y0), angle, 0);
                    }

                    return true;
                }

                if (ReadKmAngle(e, setup, x0, y0, angle - i) >= DELKA_VRCHOLU)
                {
                    if (top)
                    {
                        AddTopPoint(bbMath2D.DelkaUsecky(sox, soy, x0, y0), angle + 180, 0);
                    }
                    else
                    {
                        AddBotPoint(bbMath2D.DelkaUsecky(sox, soy, x0, y0), angle, 0);
                    }
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// Steps along the angle for pxl pixels and stops at the first hit, so each call adds at
        /// most one point.
        /// </summary>
        private void ReadKmTestLine(bbBitmapEditing e, bbDATABLOCK_KOT_EDIT_SETUP setup, double sox, double soy, double x0, double y0, double angle, double pxl, bool top)
        {
            PointF pff = bbMath2D.AngleVect(angle);
            for (; pxl > 0; pxl--)
            {

                if (TestAngle(e, setup, sox, soy, x0, y0, angle, top))
                {

                    return;
                }
                x0 += pff.X;
                y0 += pff.Y;
            }
        }


        private void ReadKm(bbBitmapEditing e, bbDATABLOCK_KOT_EDIT_SETUP setup, double sox, double soy, double line1, double line2, double line3, double line4)
        {
            for (double angle = 0; angle < 360; angle += 0.25)
            {
                PointF pff = bbMath2D.AngleVect(angle);

                // Top band: starts at line2 and walks inward (angle + 180) for line2 - line1
                // pixels.
                ReadKmTestLine(e, setup, sox, soy, sox + line2 * pff.X, soy + line2 * pff.Y, angle + 180, line2 - line1, true);
                // Bottom band: starts at line3 and walks outward for line4 - line3 pixels.
                ReadKmTestLine(e, setup, sox, soy, sox + line3 * pff.X, soy + line3 * pff.Y, angle, line4 - line3, false);
                Progress(angle, 360, 50, 100);
            }

        }





        /// <summary>
        /// Splits the band into thirds. With start 300 px and end 600 px, d is 100: the top scan
        /// runs from 600 inward to 500, and the bottom scan runs from 300 outward to 400.
        /// </summary>
        public void ReadKm(bbBitmapEditing e, bbDATABLOCK_KOT_EDIT_SETUP setup)
        {
            KmTopPoints.Clear();
            KmBotPoints.Clear();

            double sox = e.Width / 2;
            double soy = e.Height / 2;
            double radiusStart = bbConvert.MMtoPXbyDPI(setup.KmRadiusStart, 300);
            double radiusEnd = bbConvert.MMtoPXbyDPI(setup.KmRadiusEnd, 300);
            double radiusDiff = (radiusEnd - radiusStart) / 3;

            ReadKm(e, setup, sox, soy, radiusStart + radiusDiff * 2, radiusEnd, radiusStart, radiusStart + radiusDiff);
        }




        /// <summary>
        /// Set only while ReadImage runs, so calling the public ReadKm directly reports no
        /// progress.
        /// </summary>
        private ReportProgress progressCallback;

        /// <summary>
        /// A specific fraction of progress (range [from, to]) corresponding to the ratio a/b.
        /// </summary>
        private void Progress(double a, double b, double from, double to)
        {
            // Example: a = 180, b = 360, from 50, to 100 gives 75. When b ≤ 0, the ratio is 1 and
            // the result equals to.
            if (progressCallback == null) return;
            double r = 1;
            if (b > 0)
            {
                r = (double)a / (double)b;
            }
            double v = from + (to - from) * r;
            if (v < from) v = from;
            if (v > to) v = to;
            progressCallback((int)Math.Round(v));
        }



        /// <summary>
        /// Delegate for reporting progress.
        /// </summary>
        public delegate void ReportProgress(int procent);



        /// <summary>
        /// Activities are read before spikes. The finally block clears the callback even if reading
        /// throws, and the wrapper is disposed when the using block ends.
        /// </summary>
        public void ReadImage(Bitmap image, bbDATABLOCK_KOT_EDIT_SETUP setup, ReportProgress progress)
        {
            this.progressCallback = progress;
            try
            {
                using (bbBitmapEditing e = new bbBitmapEditing(image, false))
                {
                    ReadCiferniky(e, setup);
                    ReadKm(e, setup);
                }
            }
            finally
            {
                this.progressCallback = null;
            }
        }




        public enum ActivityType
        {
            Rizeni,
            Prace,
            Pohotovost,
            Prestavka,
        }



        public class Activity
        {
            public double Angle = 0;

            public ActivityType Type = ActivityType.Prestavka;


            public override string ToString()
            {
                // Formats as, for example, "Prace 12.25°", using the current culture's decimal
                // separator.
                return Type.ToString() + " " + Angle.ToString("0.00") + "°";
            }

        }




        public class KmPoint
        {
            /// <summary>
            /// Distance in pixels from the image centre to the scan position where the spike was
            /// found.
            /// </summary>
            public double Radius;
            public double Angle;
            public double LineSize;
        }






    }
}
