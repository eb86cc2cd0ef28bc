/*
 * Maps SYS_INFO as a key-value store: each row is found by its KOD and keeps a string in
 * VALUE_STR. GetValue and SetValue read and upsert that string. The Long and DateTime variants
 * convert to and from it.
 */
using System;

namespace lornerex.DBII
{
	[bbDBTable("SYS_INFO")]
	public class bbSYS_INFO
	{
		private long _ID_SYS_INFO;
		private string _KOD = "";
		private string _VALUE_STR = "";
		private byte[] _DATA = null;

		[bbDBFieldIdentity()]
		public long ID_SYS_INFO
		{
			get { return _ID_SYS_INFO; }
			set { _ID_SYS_INFO = value; }
		}
		[bbDBFieldValue(64, bbDBStringType.STRING, false)]
		public string KOD
		{
			get { return _KOD; }
			set { _KOD = value; }
		}
		[bbDBFieldValue(512, bbDBStringType.STRING, true)]
		public string VALUE_STR
		{
			get { return _VALUE_STR; }
			set { _VALUE_STR = value; }
		}
		[bbDBFieldValue(true)]
		public byte[] DATA
		{
			get { return _DATA; }
			set { _DATA = value; }
		}


		/// <summary>
		/// Uses the first row that matches kod; if there is none, defvalue is returned, which is
		/// null unless given.
		/// </summary>
		public static string GetValue(bbDBCommander cmd, string kod, string defvalue = null)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false,true);
			prms.Condition.AndEquals(lornerex.Constants.FIELD_KOD, kod);
			bbSYS_INFO to = cmd.SelectFirst<bbSYS_INFO>(prms);
			if (to != null)
			{
				return to.VALUE_STR;
			}

			return defvalue;
		}
		/// <summary>
		/// Reads first, then updates the found row or inserts a new one, so repeated calls for an
		/// existing key rewrite that row.
		/// </summary>
		public static void SetValue(bbDBCommander cmd, string kod, string value)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			prms.Condition.AndEquals(lornerex.Constants.FIELD_KOD, kod);
			bbSYS_INFO to = cmd.SelectFirst<bbSYS_INFO>(prms);
			if (to != null)
			{
				to.VALUE_STR = value;
				cmd.Update(to,true,bbDBUpdateMode.MarkDatChange);
			}
			else
			{
				to = new bbSYS_INFO();
				to.KOD = kod;
				to.VALUE_STR = value;
				cmd.Insert(to,bbDBUpdateMode.MarkDatChange);
			}
		}

		/// <summary>
		/// A missing key gives null, which long.Parse rejects, and text such as "abc" is rejected
		/// too. Both fall back to defvalue, while "42" gives 42.
		/// </summary>
		public static long GetValueLong(bbDBCommander cmd, string kod, long defvalue = 0)
		{
			string value = GetValue(cmd, kod, null);
			try
			{
				return long.Parse(value);
			}
			catch { }

			return defvalue;
		}
		public static void SetValueLong(bbDBCommander cmd, string kod, long value)
		{
			SetValue(cmd, kod, value.ToString());
		}

		public static DateTime GetValueDateTime(bbDBCommander cmd, string kod, DateTime defvalue)
		{
			string value = GetValue(cmd, kod, null);
			try
			{
				// Parsing uses the invariant culture, as SetValueDateTime does, so stored dates
				// read back the same under any machine culture.
				return DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch { }

			return defvalue;
		}
		public static void SetValueDateTime(bbDBCommander cmd, string kod, DateTime value)
		{
			SetValue(cmd, kod, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
