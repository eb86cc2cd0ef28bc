/*
 * Holds display settings for the KOT editor as a value type: pixel intensities as percentages,
 * drawing radii, the Pol flags with their radii, and minimum thresholds. Two presets supply
 * starting values. SaveToStream and LoadFromStream turn the fields into a keyed property stream
 * closed by an end marker. SaveToSetup and LoadFromSetup keep that stream as one byte array per
 * group in the shared SET_KOT_EDIT_SETUP setting, and fall back to the group's preset when nothing
 * is stored.
 */
using lornerex.App;
using System;
using System.IO;

namespace lornerex.Welmerio.Objects
{
	public struct bbDATABLOCK_KOT_EDIT_SETUP
	{
		public static bbDATABLOCK_KOT_EDIT_SETUP Default
		{
			get
			{
				bbDATABLOCK_KOT_EDIT_SETUP ret = new bbDATABLOCK_KOT_EDIT_SETUP();
				ret.CenterPixInt = 30;
				ret.StatePixInt = 70;
				ret.GraphPixInt = 80;
				ret.CenterRadius = (float)7.8;
				ret.KmRadiusStart = 22.5;
				ret.KmRadiusEnd = 27.25;
				ret.ModeRadiusStart = 30;
				ret.ModeRadiusEnd = 33.5;
				ret.PolOn = 0;
				ret.Pol50On = 0;
				ret.Pol70On = 0;
				ret.Pol90On = 0;
				ret.Pol50Radius = 48;
				ret.Pol70Radius = 51;
				ret.Pol90Radius = 54;
				ret.PieMinTime = 2;
				ret.MinSluzba = 0.5;
				ret.MinPrace = 1.2f;
				ret.MinJizda = 1.7f;
				return ret;
			}
		}

		/// <summary>
		/// Differs from Default only in GraphPixInt, KmRadiusEnd, ModeRadiusStart, ModeRadiusEnd,
		/// MinPrace and MinJizda. LoadFromSetup returns it for the THIN group when nothing is
		/// stored.
		/// </summary>
		public static bbDATABLOCK_KOT_EDIT_SETUP ThinDefault
		{
			get
			{
				bbDATABLOCK_KOT_EDIT_SETUP ret = new bbDATABLOCK_KOT_EDIT_SETUP();
				ret.CenterPixInt = 30;
				ret.StatePixInt = 70;
				ret.GraphPixInt = 70;
				ret.CenterRadius = (float)7.8;
				ret.KmRadiusStart = 22.5;
				ret.KmRadiusEnd = 27.5;
				ret.ModeRadiusStart = 31;
				ret.ModeRadiusEnd = 33.75;
				ret.PolOn = 0;
				ret.Pol50On = 0;
				ret.Pol70On = 0;
				ret.Pol90On = 0;
				ret.Pol50Radius = 48;
				ret.Pol70Radius = 51;
				ret.Pol90Radius = 54;
				ret.PieMinTime = 2;
				ret.MinSluzba = 0.5;
				ret.MinPrace = 0.8f;
				ret.MinJizda = 1.3f;
				return ret;
			}
		}

		public double CenterPixInt;
		public double StatePixInt;
		public double GraphPixInt;

		/// <summary>
		/// Maps a 0 to 100 percentage onto 0 to 255, and Math.Round rounds halves to even. So 30
		/// gives 76.5 and then 76, 70 gives 178 and 80 gives 204.
		/// </summary>
		public int CenterPixInt0_255 => (int)Math.Round((CenterPixInt / 100) * 255);
		public int StatePixInt0_255 => (int)Math.Round((StatePixInt / 100) * 255);
		public int GraphPixInt0_255 => (int)Math.Round((GraphPixInt / 100) * 255);

		public double CenterRadius;
		public double KmRadiusStart, KmRadiusEnd;
		public double ModeRadiusStart, ModeRadiusEnd;

		public int PolOn;
		public int Pol50On, Pol70On, Pol90On;
		public double Pol50Radius;
		public double Pol70Radius;
		public double Pol90Radius;

		public int PieMinTime;

		public double MinSluzba;
		public double MinPrace;
		public double MinJizda;

		public void SaveToStream(System.IO.Stream s)
		{
			using lornerex.IO.bbPropStreamFormatter f = new lornerex.IO.bbPropStreamFormatter(s);

			// The signature pair goes first and the EndOfPackage pair with a null value goes last,
			// which lets LoadFromStream stop at the end of this block.
			f.WriteValue(cryptlab_string.SignatureKeyword, cryptlab_string.KOT_EDIT_SETUP);
			
			// Each value is written with its own type, and LoadFromStream unboxes it with a direct
			// cast. A field whose stored type differs from the cast, such as an int read as
			// double, throws InvalidCastException on load.
			f.WriteValue(cryptlab_string.CenterPixInt, CenterPixInt);
			f.WriteValue(cryptlab_string.StatePixInt, StatePixInt);
			f.WriteValue(cryptlab_string.GraphPixInt, GraphPixInt);

			f.WriteValue(cryptlab_string.CenterRadius, CenterRadius);

			f.WriteValue(cryptlab_string.KmRadiusStart, KmRadiusStart);
			f.WriteValue(cryptlab_string.KmRadiusEnd, KmRadiusEnd);
			f.WriteValue(cryptlab_string.ModeRadiusStart, ModeRadiusStart);
			f.WriteValue(cryptlab_string.ModeRadiusEnd, ModeRadiusEnd);

			f.WriteValue(cryptlab_string.PolOn, PolOn);
			f.WriteValue(cryptlab_string.Pol50On, Pol50On);
			f.WriteValue(cryptlab_string.Pol70On, Pol70On);
			f.WriteValue(cryptlab_string.Pol90On, Pol90On);

			f.WriteValue(cryptlab_string.Pol50Radius, Pol50Radius);
			f.WriteValue(cryptlab_string.Pol70Radius, Pol70Radius);
			f.WriteValue(cryptlab_string.Pol90Radius, Pol90Radius);

			f.WriteValue(cryptlab_string.PieMinTime, PieMinTime);

			f.WriteValue(cryptlab_string.MinSluzba, MinSluzba);
			f.WriteValue(cryptlab_string.MinPrace, MinPrace);
			f.WriteValue(cryptlab_string.MinJizda, MinJizda);

			f.WriteValue(cryptlab_string.EndOfPackage, null);
		}

		public void LoadFromStream(System.IO.Stream s)
		{
			using lornerex.IO.bbPropStreamFormatter f = new lornerex.IO.bbPropStreamFormatter(s);
			// Reads key-value pairs until EOF or the end marker. Unknown keys, the signature among
			// them, are ignored, and fields with no key in the data keep their current values, so
			// the caller's starting values act as defaults.
			while (!f.Eof)
			{
				string k = f.ReadKey();
				object v = f.ReadValue().Value;

				if (k == cryptlab_string.CenterPixInt) CenterPixInt = (double)v;
				if (k == cryptlab_string.StatePixInt) StatePixInt = (double)v;
				if (k == cryptlab_string.GraphPixInt) GraphPixInt = (double)v;

				if (k == cryptlab_string.CenterRadius) CenterRadius = (double)v;

				if (k == cryptlab_string.KmRadiusStart) KmRadiusStart = (double)v;
				if (k == cryptlab_string.KmRadiusEnd) KmRadiusEnd = (double)v;
				if (k == cryptlab_string.ModeRadiusStart) ModeRadiusStart = (double)v;
				if (k == cryptlab_string.ModeRadiusEnd) ModeRadiusEnd = (double)v;

				if (k == cryptlab_string.PolOn) PolOn = (int)v;
				if (k == cryptlab_string.Pol50On) Pol50On = (int)v;
				if (k == cryptlab_string.Pol70On) Pol70On = (int)v;
				if (k == cryptlab_string.Pol90On) Pol90On = (int)v;

				if (k == cryptlab_string.Pol50Radius) Pol50Radius = (double)v;
				if (k == cryptlab_string.Pol70Radius) Pol70Radius = (double)v;
				if (k == cryptlab_string.Pol90Radius) Pol90Radius = (double)v;

				if (k == cryptlab_string.PieMinTime) PieMinTime = (int)v;

				if (k == cryptlab_string.MinSluzba) MinSluzba = (double)v;
				if (k == cryptlab_string.MinPrace) MinPrace = (double)v;
				if (k == cryptlab_string.MinJizda) MinJizda = (double)v;

				if (k == cryptlab_string.EndOfPackage) break;
			}
		}

		public void SaveToSetup(bbDATABLOCK_KOT_EDIT_SETUP_GROUP group)
		{
			using MemoryStream s = new MemoryStream();
			SaveToStream(s);
			// Stores under the group's enum name with user-level access, so each group keeps its
			// own serialized copy.
			SET_KOT_EDIT_SETUP.SetValue(s.ToArray(), group.ToString(), bbAppSettingsValueAccess.USER, null);
		}

		public static bbDATABLOCK_KOT_EDIT_SETUP LoadFromSetup(bbDATABLOCK_KOT_EDIT_SETUP_GROUP group)
		{
			// A missing entry yields the group's preset. Otherwise the stored fields are read over
			// Default, so any field absent from the data keeps its Default value whatever the
			// group.
			byte[] data = SET_KOT_EDIT_SETUP.GetValue(null, group.ToString(), null);
			if (data == null)
			{
				if (group == bbDATABLOCK_KOT_EDIT_SETUP_GROUP.THIN)
				{
					return ThinDefault;
				}
				else
				{
					return Default;
				}
			}

			using MemoryStream s = new MemoryStream(data);
			bbDATABLOCK_KOT_EDIT_SETUP ret = Default;
			ret.LoadFromStream(s);
			return ret;
		}

		/// <summary>
		/// Static and shared by all instances, holding one byte array per group name.
		/// </summary>
		public static bbAppSetting<byte[]> SET_KOT_EDIT_SETUP = new bbAppSetting<byte[]>(bbAppSettingsValueContext.APPLICATION, null);
	}
}
