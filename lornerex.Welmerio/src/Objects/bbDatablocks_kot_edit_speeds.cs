/*
 * Holds speed samples as angle and radius pairs and converts a radius to a speed linearly.
 * AddSpeed merges samples onto half-unit angles and drops any below MAX_SPEED_RADIUS.
 * SortAndPrepare fills KOT_Angle and sorts by it, which EndOfBlock relies on.
 */
using lornerex.Libs.Utils;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Objects
{
	public class bbDATABLOCK_KOT_EDIT_SPEED : IComparable
	{
		public double Angle;
		public double KOT_Angle;
		public double Radius;

		public void Prepare(double KOT_AngleStart)
		{
			KOT_Angle = bbMath2D.UhelMeziUhly(KOT_AngleStart, Angle, true);
		}

		public int CompareTo(object obj)
		{
			return (KOT_Angle.CompareTo((obj as bbDATABLOCK_KOT_EDIT_SPEED).KOT_Angle));
		}
	}

	public class bbDATABLOCK_KOT_EDIT_SPEEDS : List<bbDATABLOCK_KOT_EDIT_SPEED>
	{
		public double MIN_SPEED = 40;
		public double MIN_SPEED_RADIUS = 40;

		public double MAX_SPEED = 90;
		public double MAX_SPEED_RADIUS = 50;

		public bool SET_BY_EDITOR;

		public double RadiusToSpeed(double Radius)
		{
			try
			{
				// Linear map through (MIN_SPEED_RADIUS, MIN_SPEED) and (MAX_SPEED_RADIUS,
				// MAX_SPEED). With the defaults k is 50/10 = 5, so radius 45 gives 65 and radius
				// 50 gives 90.
				double k = (MAX_SPEED - MIN_SPEED) / (MAX_SPEED_RADIUS - MIN_SPEED_RADIUS);
				return (Radius - MIN_SPEED_RADIUS) * k + MIN_SPEED;
			}
			catch
			{
				return 50;
			}
		}

		private bbDATABLOCK_KOT_EDIT_SPEED FindSpeedAngle(double Angle)
		{
			foreach (bbDATABLOCK_KOT_EDIT_SPEED SS in this)
			{
				if (SS.Angle == Angle)
					return SS;
			}
			return null;
		}

		public void SortAndPrepare(double KOT_AngleStart)
		{
			PrepareSpeeds();
			foreach (bbDATABLOCK_KOT_EDIT_SPEED SS in this)
			{
				SS.Prepare(KOT_AngleStart);
			}
			Sort();
		}

		public bool EndOfBlock(bbDATABLOCK_KOT_EDIT_SPEED speed)
		{
			int i = IndexOf(speed);
			if (i == -1) return true;

			// A block ends when the speed is missing, is last, or lies more than 0.75 below the
			// next entry's KOT_Angle. This only holds once the list is sorted.
			if (i >= (Count - 1)) return true;

			double d = this[i + 1].KOT_Angle - speed.KOT_Angle;
			if (d > 0.75) return true;

			return false;
		}

		public void PrepareSpeeds()
		{
			int x = 0;
			while (x < Count)
			{
				bbDATABLOCK_KOT_EDIT_SPEED SPEED = this[x];
				// A radius below MAX_SPEED_RADIUS removes the sample. The index only advances when
				// nothing was removed, since Remove shifts later items down.
				if (SPEED.Radius < MAX_SPEED_RADIUS)
				{
					Remove(SPEED);
				} else x++;
			}
		}

		public void AddSpeed(double Angle, double Radius)
		{
			// Rounds to the nearest 0.5, so 10.3 becomes 10.5. A sample already at that angle gets
			// its radius replaced rather than gaining a second entry.
			Angle = Math.Round(Angle * 2) / 2;
			bbDATABLOCK_KOT_EDIT_SPEED SPEED = FindSpeedAngle(Angle);
			if (SPEED == null)
			{
				SPEED = new bbDATABLOCK_KOT_EDIT_SPEED();
				SPEED.Angle = Angle;
				Add(SPEED);
			}
			SPEED.Radius = Radius;
			PrepareSpeeds();
		}

		public double GetMaxSpeed()
		{
			double M = 0;

			foreach (bbDATABLOCK_KOT_EDIT_SPEED S in this)
			{
				if (S.Radius > M) M = S.Radius;
			}

			return RadiusToSpeed(M);
		}

		public double GetAvgSpeed()
		{
			double M = 0;
			foreach (bbDATABLOCK_KOT_EDIT_SPEED S in this)
			{
				M += S.Radius;
			}
			M /= Count;

			return RadiusToSpeed(M);
		}
	}
}
