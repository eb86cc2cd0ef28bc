/*
 * Helpers for report data. STK splits semicolon-separated checklist text into trimmed entries,
 * filters them by group (an entry belongs to a group when its first character equals the group
 * string) and maps group codes and numbers to display titles. ETR fills a dictionary with fixed
 * pairs and looks up vehicle marks and mark types in the shared Extensions.CodeListXml lists,
 * linking a type to its mark through the mark's code. ValidateCheck runs one series of field
 * checks on bbKONTROLA records, gated by static flags. Validate collects failure codes, Lock turns
 * them into text in the static STR_BADITEM, and GetNoValidateList returns the records of a batch
 * that fail any check.
 */
using lornerex.Libs.Utils;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using a;

namespace lornerex.Welmerio.Reports
{
	public partial class STK
	{
		/// <summary>
		/// Maps a one-letter group code to its localized title from REPLNG; any other code,
		/// including null, throws.
		/// </summary>
		public static string GetTitle(string group)
		{
			switch (group)
			{
			case "a":
				return REPLNG.A;
			case "b":
				return REPLNG.B;
			case "e":
				return REPLNG.E;
			case "f":
				return REPLNG.F;
			case "g":
				return REPLNG.G;
			case "h":
				return REPLNG.H;
			case "i":
				return REPLNG.I;
			case "j":
				return REPLNG.J;
			case "k":
				return REPLNG.K;
			case "l":
				return REPLNG.L;
			default:
				throw new Exception(bm.춦춉());
			}
		}

		/// <summary>
		/// Maps a one- or two-character number to a group string; null, other lengths or unlisted
		/// values all fall through to the exception at the end.
		/// </summary>
		public static string GetGroup(string number)
		{
			if (number != null)
			{
				int length = number.Length;
				switch (length)
				{
				case 1:
					switch (number[0])
					{
					case '1':
						return bm.춺췎();
					case '2':
						return bm.춺춻();
					case '5':
						return bm.춺췊();
					case '6':
						return bm.춺춳();
					case '7':
						return bm.춺췇();
					case '8':
						return bm.춺춴();
					case '9':
						return bm.춺췆();
					}
					break;
				case 2:
					// Two-character numbers are first sorted by their second character and then
					// compared in full, so a number with a matching second character but a
					// different first character still throws.
					switch (number[1])
					{
					case '0':
						if (number == bm.췖춺())
						{
							return bm.춺췗();
						}
						break;
					case '1':
						if (number == bm.춦췬())
						{
							return bm.춺췱();
						}
						break;
					case '2':
						if (number == bm.춦춬())
						{
							return bm.췳춋();
						}
						break;
					}
					break;
				}
			}
			throw new Exception(bm.춦춰());
		}

		/// <summary>
		/// Returns true when the checklist has no entry of the given group. For example, checklist
		/// "a1; b2;a3" with group "b" yields the entry "b2", so the result is false.
		/// </summary>
		public static bool IsEmpty(string group, string checklist)
		{
			// An empty checklist is empty for every group without scanning.
			if (checklist != string.Empty)
			{
				string entry = string.Empty;
				List<string> list = new List<string>();
				foreach (char c in checklist)
				{
					if (c == ';')
					{
						entry = entry.Trim();
						// Remove(1) keeps only the first character, so only a one-character group
						// can ever match; blank entries from ";;" are skipped before Remove, which
						// would throw on an empty string.
						if (entry != string.Empty && entry.Remove(1) == group)
						{
							list.Add(entry);
						}
						entry = string.Empty;
					}
					else
					{
						entry += c;
					}
				}
				// The text need not end with ';', so the last entry is handled after the loop.
				entry = entry.Trim();
				if (entry != string.Empty && entry.Remove(1) == group)
				{
					list.Add(entry);
				}
				if (list.Count == 0)
				{
					return true;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Joins the entries in list order with the separator from bm.츅(), placed only between
		/// entries, never before the first; an empty list gives an empty string.
		/// </summary>
		public static string GetString(List<string> checkedlist)
		{
			string result = string.Empty;
			foreach (string checkli in checkedlist)
			{
				if (result != string.Empty)
				{
					result += bm.츅();
				}
				result += checkli;
			}
			return result;
		}

		/// <summary>
		/// Splits the checklist on ';' into trimmed, non-blank entries in their original order,
		/// whatever their group.
		/// </summary>
		public static List<string> GetChecked(string checklist)
		{
			string entry = string.Empty;
			List<string> list = new List<string>();
			foreach (char c in checklist)
			{
				if (c == ';')
				{
					entry = entry.Trim();
					if (entry != string.Empty)
					{
						list.Add(entry);
					}
					entry = string.Empty;
				}
				else
				{
					entry += c;
				}
			}
			entry = entry.Trim();
			if (entry != string.Empty)
			{
				list.Add(entry);
			}
			return list;
		}

		/// <summary>
		/// Same split as the one-argument overload, keeping only entries whose first character
		/// equals the group.
		/// </summary>
		public static List<string> GetChecked(string group, string checklist)
		{
			string entry = string.Empty;
			List<string> list = new List<string>();
			foreach (char c in checklist)
			{
				if (c == ';')
				{
					entry = entry.Trim();
					if (entry != string.Empty && entry.Remove(1) == group)
					{
						list.Add(entry);
					}
					entry = string.Empty;
				}
				else
				{
					entry += c;
				}
			}
			entry = entry.Trim();
			if (entry != string.Empty && entry.Remove(1) == group)
			{
				list.Add(entry);
			}
			return list;
		}

		/// <summary>
		/// Both lists are cleared first and act purely as outputs. Each item is trimmed; items
		/// whose first character equals the group go to GroupList, and every other item, including
		/// one that trims to empty, goes to OtherList.
		/// </summary>
		public static void GetChecked(string group, List<string> checkedlist, ref List<string> GroupList, ref List<string> OtherList)
		{
			GroupList.Clear();
			OtherList.Clear();
			foreach (string text in checkedlist)
			{
				string item = text.Trim();
				if (item != string.Empty && item.Remove(1) == group)
				{
					GroupList.Add(item);
				}
				else
				{
					OtherList.Add(item);
				}
			}
		}

		public static string FinalizeText(string text)
		{
			string result = string.Empty;
			string marker = bm.췳췌();
			string reversedMarker = string.Empty;
			string text4 = string.Empty;
			string text5 = string.Empty;
			List<char> list = new List<char>();
			foreach (char item in marker)
			{
				list.Add(item);
			}
			List<char> reversedChars = new List<char>();
			reversedChars = list;
			reversedChars.Reverse();
			foreach (char c in reversedChars)
			{
				reversedMarker += c;
			}
			int charCount = 0;
			bool matchStarted = false;
			int matchIndex = 0;
			foreach (char textChar in text)
			{
				charCount++;
				if (matchStarted && matchIndex < list.Count)
				{
					_ = list[matchIndex];
				}
				if (matchIndex < list.Count && textChar == list[matchIndex])
				{
					matchStarted = true;
					matchIndex++;
				}
			}
			return result;
		}
	}

	public class ETR
	{
		/// <summary>
		/// Clears the given dictionary, refills it with 15 fixed key/value pairs and returns the
		/// same instance.
		/// </summary>
		public static Dictionary<string, string> StrediskoFill(Dictionary<string, string> Stredisko)
		{
			Stredisko.Clear();
			Stredisko.Add(bm.춦췤(), bm.췥췾());
			Stredisko.Add(bm.춦춗(), bm.췥췍());
			Stredisko.Add(bm.춦추(), bm.췥췳());
			Stredisko.Add(bm.춦츁(), bm.췥춫());
			Stredisko.Add(bm.춦췪(), bm.췥츅());
			Stredisko.Add(bm.춦춭(), bm.췥춌());
			Stredisko.Add(bm.춦춙(), bm.췥췥());
			Stredisko.Add(bm.춦췛(), bm.췥춺());
			Stredisko.Add(bm.췂춧(), bm.췥췖());
			Stredisko.Add(bm.췂췧(), bm.췥췰());
			Stredisko.Add(bm.췂췓(), bm.췥췎());
			Stredisko.Add(bm.췂췜(), bm.췥춻());
			Stredisko.Add(bm.췂췾(), bm.췥췊());
			Stredisko.Add(bm.췂췍(), bm.췥춳());
			Stredisko.Add(bm.췂췳(), bm.췥췇());
			return Stredisko;
		}

		/// <summary>
		/// Reverse lookup: returns the key of the first entry, in enumeration order, whose value
		/// equals the text exactly, or an empty string if none does.
		/// </summary>
		public static string FindCenter(string text, Dictionary<string, string> centers)
		{
			foreach (KeyValuePair<string, string> center in centers)
			{
				if (center.Value == text)
				{
					return center.Key;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Uppercases only the input, so a stored name matches only if it is stored in upper case;
		/// the stored name is returned, or an empty string.
		/// </summary>
		public static string FindMark(string znacka)
		{
			foreach (XVehicleMark item in Extensions.CodeListXml.VehicleMarks)
			{
				if (item.name == znacka.ToUpper())
				{
					return item.name;
				}
			}
			return string.Empty;
		}

		public static string FindMarkOther()
		{
			foreach (XVehicleMark item in Extensions.CodeListXml.VehicleMarks)
			{
				if (item.name == bm.췂춫())
				{
					return item.name;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Exact, case-sensitive name match returning the mark's pk_vehiclemarkID, or an empty
		/// string when no mark has that name.
		/// </summary>
		public static string GetMarkCode(string text)
		{
			foreach (XVehicleMark item in Extensions.CodeListXml.VehicleMarks)
			{
				if (text == item.name)
				{
					return item.pk_vehiclemarkID;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Resolves the mark name to its code, then keeps every mark type whose fk_vehiclemarkID
		/// equals that code. For an unknown name the code is empty, so only types with an empty
		/// fk_vehiclemarkID are returned.
		/// </summary>
		public static List<XVehicleMarkType> PrepareMarkTypeByMark(string vehiclemark)
		{
			List<XVehicleMarkType> list = new List<XVehicleMarkType>();
			string markCode = GetMarkCode(vehiclemark);
			foreach (XVehicleMarkType item in Extensions.CodeListXml.VehicleMarkTypes)
			{
				if (item.fk_vehiclemarkID == markCode)
				{
					list.Add(item);
				}
			}
			return list;
		}

		/// <summary>
		/// Case-insensitive search, since both sides are uppercased; returns the type as stored.
		/// </summary>
		public static string FindMarkType(string typ, List<XVehicleMarkType> list)
		{
			foreach (XVehicleMarkType item in list)
			{
				if (item.type.ToUpper() == typ.ToUpper())
				{
					return item.type;
				}
			}
			return string.Empty;
		}

		public static string FindMarkTypeOther()
		{
			foreach (XVehicleMarkType item in Extensions.CodeListXml.VehicleMarkTypes)
			{
				if (item.type == bm.췂춫())
				{
					return item.type;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Uses the same bm.췂춫() value as both the mark name and the type name.
		/// </summary>
		public static string GetMarkTypeCodeOther()
		{
			foreach (XVehicleMarkType item in PrepareMarkTypeByMark(bm.췂춫()))
			{
				if (item.type == bm.췂춫())
				{
					return item.pk_vehiclemarktypeID;
				}
			}
			return string.Empty;
		}
	}

	public class ValidateCheck
	{
		private static bool czEnabled = false;

		private static bool fleetStrict = false;

		private static bool otherEnabled = false;

		public static string STR_BADITEM = string.Empty;

		/// <summary>
		/// Logs progress and honours cancellation through wait; a cancel breaks the loop and the
		/// records found so far are returned. Input is sorted before scanning, so the result
		/// follows that sort order.
		/// </summary>
		public static List<bbKONTROLA> GetNoValidateList(object[] checks, string type, TG_WAIT wait)
		{
			LoadValidateSettings();
			wait.StornoEnable();
			int processed = 0;
			List<bbKONTROLA> list = new List<bbKONTROLA>();
			checks = new bbPropertyComparer(bm.췇춨(), true).SortArray(checks);
			// Records are checked only for the bm.춻춹() type and only when czEnabled is set;
			// otherwise the list stays empty.
			if (type == bm.춻춹() && czEnabled)
			{
				// Same tests as Validate in the same order, but the else-if chain stops at the
				// first failure, so each record is added at most once.
				foreach (bbKONTROLA bbKONTROLA in checks)
				{
					wait.Log(bbKONTROLA.CAS.ToString(), 0, checks.Length, ++processed);
					if (wait.STORNO)
					{
						break;
					}
					if (bbKONTROLA.STAT == string.Empty || bbKONTROLA.STAT == bm.춣춐())
					{
						list.Add(bbKONTROLA);
					}
					else if (bbKONTROLA.FIR_OSOBY == bbKONTROLA.FIR_ZBOZI || (bbKONTROLA.FIR_OSOBY == bm.췧춾() && bbKONTROLA.FIR_ZBOZI == bm.췖춦()) || (bbKONTROLA.FIR_OSOBY == bm.췖춦() && bbKONTROLA.FIR_ZBOZI == bm.췧춾()))
					{
						list.Add(bbKONTROLA);
					}
					else if (bbKONTROLA.TYP == bm.췾())
					{
						if (bbKONTROLA.TYP_SILNICE != bm.췖췽() && bbKONTROLA.TYP_SILNICE != bm.췓춱() && bbKONTROLA.TYP_SILNICE != bm.췓췕() && bbKONTROLA.TYP_SILNICE != bm.췓췵())
						{
							list.Add(bbKONTROLA);
						}
						else if (bbKONTROLA.VOZIDLO_TACHOGRAF != bm.췎춿() && bbKONTROLA.VOZIDLO_TACHOGRAF != bm.춧())
						{
							list.Add(bbKONTROLA);
						}
						else if (bbKONTROLA.VOZIDLO_STATEVID == string.Empty)
						{
							list.Add(bbKONTROLA);
						}
					}
					else
					{
						// With fleetStrict off only a count of 0 fails; with it on, 0 and 1 fail.
						// For example, FIR_VOZIDEL = 1 is flagged only in strict mode.
						if (!fleetStrict)
						{
							if (bbKONTROLA.FIR_VOZIDEL == 0)
							{
								list.Add(bbKONTROLA);
								continue;
							}
						}
						else if (bbKONTROLA.FIR_VOZIDEL <= 1)
						{
							list.Add(bbKONTROLA);
							continue;
						}
						if (bbKONTROLA.FIR_VLASTNI == bbKONTROLA.FIR_CIZI || (bbKONTROLA.FIR_VLASTNI == bm.췧춾() && bbKONTROLA.FIR_CIZI == bm.췖춦()) || (bbKONTROLA.FIR_VLASTNI == bm.췖춦() && bbKONTROLA.FIR_CIZI == bm.췧춾()))
						{
							list.Add(bbKONTROLA);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Wraps Validate with a fresh list and returns the failure codes it collected.
		/// </summary>
		public static ArrayList GetValidate(bbKONTROLA k, string kod, string typevalidate)
		{
			ArrayList BadItem = new ArrayList();
			Validate(k, kod, ref BadItem, typevalidate);
			return BadItem;
		}

		/// <summary>
		/// Appends one code per failed check to BadItem without clearing it, so Lock can gather
		/// codes from several kod values into one list. typvalidate picks which settings loader
		/// runs first; any other value uses the static flags as they already are.
		/// </summary>
		public static void Validate(bbKONTROLA k, string kod, ref ArrayList BadItem, string typvalidate)
		{
			if (typvalidate == bm.춻췷())
			{
				LoadValidateSettings();
			}
			if (typvalidate == bm.췂츅())
			{
				LoadLockSettings();
			}
			if (kod == bm.춻춹() && czEnabled)
			{
				if (k.STAT == string.Empty || k.STAT == bm.춣춐())
				{
					BadItem.Add(bm.춻췮());
				}
				// Fails when the two firm fields are equal, or when they hold the two bm values 췧춾
				// and 췖춦 in either order.
				if (k.FIR_OSOBY == k.FIR_ZBOZI || (k.FIR_OSOBY == bm.췧춾() && k.FIR_ZBOZI == bm.췖춦()) || (k.FIR_OSOBY == bm.췖춦() && k.FIR_ZBOZI == bm.췧춾()))
				{
					BadItem.Add(bm.춻춢());
				}
				if (k.TYP == bm.췾())
				{
					if (k.TYP_SILNICE != bm.췖췽() && k.TYP_SILNICE != bm.췓춱() && k.TYP_SILNICE != bm.췓췕() && k.TYP_SILNICE != bm.췓췵())
					{
						BadItem.Add(bm.춻췴());
					}
					if (k.VOZIDLO_TACHOGRAF != bm.췎춿() && k.VOZIDLO_TACHOGRAF != bm.춧())
					{
						BadItem.Add(bm.춻췋());
					}
					if (k.VOZIDLO_STATEVID == string.Empty)
					{
						BadItem.Add(bm.춻췣());
					}
				}
				else
				{
					if (!fleetStrict)
					{
						if (k.FIR_VOZIDEL == 0)
						{
							BadItem.Add(bm.춻췼());
						}
					}
					else if (k.FIR_VOZIDEL <= 1)
					{
						BadItem.Add(bm.춻췼());
					}
					if (k.FIR_VLASTNI == k.FIR_CIZI || (k.FIR_VLASTNI == bm.췧춾() && k.FIR_CIZI == bm.췖춦()) || (k.FIR_VLASTNI == bm.췖춦() && k.FIR_CIZI == bm.췧춾()))
					{
						BadItem.Add(bm.춻췺());
					}
				}
			}
		}

		private static List<string> GetValidateCodes()
		{
			List<string> list = new List<string>();
			LoadLockSettings();
			if (czEnabled)
			{
				list.Add(bm.춻춹());
			}
			if (otherEnabled)
			{
				list.Add(bm.췂춌());
			}
			return list;
		}

		private static void LoadLockSettings()
		{
		}

		private static void LoadValidateSettings()
		{
		}

		/// <summary>
		/// Returns true when no validation codes are active or nothing fails. Otherwise it returns
		/// false and leaves the failure texts in STR_BADITEM, joined by the bm.췂췥() separator;
		/// STR_BADITEM is reset on every call.
		/// </summary>
		public static bool Lock(bbKONTROLA kontrola)
		{
			STR_BADITEM = string.Empty;
			List<string> kODList = GetValidateCodes();
			ArrayList arrayList = new ArrayList();
			if (kODList.Count == 0)
			{
				return true;
			}
			foreach (string item in kODList)
			{
				Validate(kontrola, item, ref arrayList, bm.췂츅());
			}
			if (arrayList.Count > 0)
			{
				foreach (string badItem in arrayList)
				{
					if (STR_BADITEM == string.Empty)
					{
						STR_BADITEM = GetBadItemText(badItem);
					}
					else
					{
						STR_BADITEM = STR_BADITEM + bm.췂췥() + GetBadItemText(badItem);
					}
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Dispatches on length and then on one character before the full comparison; any code not
		/// listed, or null, gives an empty string.
		/// </summary>
		private static string GetBadItemText(string c)
		{
			if (c != null)
			{
				int length = c.Length;
				switch (length)
				{
				case 5:
					switch (c[1])
					{
					case 'S':
						if (c == bm.춻췣())
						{
							return REPLNG.strVSTAT;
						}
						break;
					case 'T':
						if (c == bm.춻췋())
						{
							return REPLNG.strVTACH;
						}
						break;
					}
					break;
				case 6:
					switch (c[0])
					{
					case 'P':
						if (c == bm.춻춢())
						{
							return REPLNG.strPOSOBY;
						}
						break;
					case 'T':
						if (c == bm.춻췴())
						{
							return REPLNG.strTYPSIL;
						}
						break;
					}
					break;
				case 4:
					if (c == bm.춻췮())
					{
						return REPLNG.strSTAT;
					}
					break;
				case 8:
					if (c == bm.춻췺())
					{
						return REPLNG.strPVLASTNI;
					}
					break;
				case 7:
					if (c == bm.춻췼())
					{
						return REPLNG.strVOZPARK;
					}
					break;
				}
			}
			return string.Empty;
		}
	}
}
