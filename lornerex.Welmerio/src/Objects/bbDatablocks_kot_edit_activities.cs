/*
 * Defines an activity entry with type text and angle, serialized as a keyed property block closed
 * by an end marker, and a plain list type for such entries.
 */
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.Objects
{
	public class bbDATABLOCK_KOT_EDIT_ACTIVITY : IComparable
	{
		public string TYP = "";
		public double ANGLE;
		/// <summary>
		/// Orders entries in Sort but is neither saved nor loaded, so it must be set again after
		/// loading.
		/// </summary>
		public double MIN_FROM_START;

		public int CompareTo(object obj)
		{
			return (MIN_FROM_START.CompareTo((obj as bbDATABLOCK_KOT_EDIT_ACTIVITY).MIN_FROM_START));
		}

		public void SaveToStream(System.IO.Stream s)
		{
			using lornerex.IO.bbPropStreamFormatter f = new lornerex.IO.bbPropStreamFormatter(s);

			f.WriteValue(cryptlab_string.SignatureKeyword, cryptlab_string.KOT_EDIT_ACTIVITY);
			f.WriteValue(cryptlab_string.TYP, TYP);
			f.WriteValue(cryptlab_string.ANGLE, ANGLE);
			f.WriteValue(cryptlab_string.EndOfPackage, null);
		}

		public void LoadFromStream(System.IO.Stream s)
		{
			using lornerex.IO.bbPropStreamFormatter f = new lornerex.IO.bbPropStreamFormatter(s);
			while (!f.Eof)
			{
				string k = f.ReadKey();
				object v = f.ReadValue().Value;

				// Unknown keys are skipped, and a missing key leaves its field unchanged.
				if (k == cryptlab_string.TYP) TYP = (string)v;
				if (k == cryptlab_string.ANGLE) ANGLE= (double)v;
				if (k == cryptlab_string.EndOfPackage) break;
			}
		}
	}

	public class bbDATABLOCK_KOT_EDIT_ACTIVITIES : List<bbDATABLOCK_KOT_EDIT_ACTIVITY> { }
}
