/*
 * Defines a graph point with angle, value and an edge flag, serialized as a keyed property block
 * closed by an end marker, and a plain list type for such points.
 */
using System;
using System.IO;

namespace lornerex.Welmerio.Objects
{
	public class bbDATABLOCK_KOT_GRAPH_POINT : IComparable
	{
		public double ANGLE;
		public double VALUE;
		public bool Edge;
		/// <summary>
		/// Used only for ordering in CompareTo. SaveToStream does not write it and LoadFromStream
		/// leaves it unchanged, so it must be set after loading.
		/// </summary>
		public double MIN_FROM_START;

		public int CompareTo(object obj)
		{
			return (MIN_FROM_START.CompareTo((obj as bbDATABLOCK_KOT_GRAPH_POINT).MIN_FROM_START));
		}

		public void SaveToStream(Stream s)
		{
			using lornerex.IO.bbPropStreamFormatter f = new lornerex.IO.bbPropStreamFormatter(s);
			f.WriteValue(cryptlab_string.SignatureKeyword, cryptlab_string.KOT_GRAPH_POINT);
			f.WriteValue(cryptlab_string.ANGLE, ANGLE);
			f.WriteValue(cryptlab_string.VALUE, VALUE);
			f.WriteValue(cryptlab_string.Edge, Edge);
			f.WriteValue(cryptlab_string.EndOfPackage, null);
		}

		public void LoadFromStream(Stream s)
		{
			using lornerex.IO.bbPropStreamFormatter f = new lornerex.IO.bbPropStreamFormatter(s);
			// Keys other than ANGLE, VALUE and Edge are skipped until EOF or the end marker.
			while (!f.Eof)
			{
				string k = f.ReadKey();
				object v = f.ReadValue().Value;

				if (k == cryptlab_string.ANGLE) ANGLE = (double)v;
				if (k == cryptlab_string.VALUE) VALUE = (double)v;
				if (k == cryptlab_string.Edge) Edge = (bool)v;
				if (k == cryptlab_string.EndOfPackage) break;
			}
		}
	}

	public class bbDATABLOCK_KOT_GRAPH_POINTS : System.Collections.Generic.List<bbDATABLOCK_KOT_GRAPH_POINT>
	{

	}
}
