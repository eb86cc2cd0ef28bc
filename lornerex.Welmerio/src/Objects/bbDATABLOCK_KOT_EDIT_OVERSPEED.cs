/*
 * Holds one overspeed interval with its maximum and average values. The interval runs from CAS_OD
 * to CAS_DO and defaults to the widest DateTime range. DELKA gives its length, and instances sort
 * by start time.
 */
using System;

namespace lornerex.Welmerio.Objects
{
	public class bbDATABLOCK_KOT_EDIT_OVERSPEED : IComparable
	{
		private DateTime _CAS_OD = DateTime.MinValue;
		public DateTime CAS_OD { get => _CAS_OD; set => _CAS_OD = value; }
		private DateTime _CAS_DO = DateTime.MaxValue;
		public DateTime CAS_DO { get => _CAS_DO; set => _CAS_DO = value; }

		public TimeSpan DELKA => CAS_DO - CAS_OD;

		private double _MAX;
		public double MAX { get => _MAX; set => _MAX = value; }

		private double _AVG;
		public double AVG { get => _AVG; set => _AVG = value; }

		public int CompareTo(object obj)
		{
			return (CAS_OD.CompareTo((obj as bbDATABLOCK_KOT_EDIT_OVERSPEED).CAS_OD));
		}
	}
}
