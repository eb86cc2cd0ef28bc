/*
 * Fills named items of a bbReport for a roadside check, and supplies small helpers for file names,
 * state codes, day matching of AETR records and picking the earlier or later of two dates. Every
 * report write goes through rep.SetValue with an item name, a property such as "Name", "FillColor"
 * or "Visible", and a value, directly or through the ReportData and ReportValues aliases. The code
 * keeps no state of its own. Each call reads bbApp.Lng.LOC_CODE_CURRENT afresh. Under "cs-CZ"
 * items whose value is missing are coloured pink, and other locales take a different route for the
 * same items.
 */
namespace lornerex.Welmerio.Reports;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using lornerex.App;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

using ReportData = rXXX;
using ReportValues = r9XX;

public class xxx : bbReport
{
	public class Reports
	{
		public class ReportItem
		{
			/// <summary>
			/// Sets the "FillColor" property of one report item; the array overload below repeats
			/// this for each name in order.
			/// </summary>
			public static void SetFillColor(bbReport rep, string nameitem, Color color) => rep.SetValue(nameitem, "FillColor", color);

			public static void SetFillColor(bbReport rep, string[] nameitems, Color color)
			{
				foreach (var nameitem in nameitems)
				{
					rep.SetValue(nameitem, "FillColor", color);
				}
			}
		}

		public class KEU
		{
			/// <summary>
			/// Writes the check centre's details into the centre items; under cs-CZ empty street or
			/// city values are marked pink, while other locales fall back to the user when no
			/// centre is given.
			/// </summary>
			public static void UpdateCenter(bbReport rep, bbSTREDISKO center, bbKONTROLAUZIVATEL user)
			{
				if (bbApp.Lng.LOC_CODE_CURRENT == "cs-CZ")
				{
					// The four items are deactivated first so the centre values written below
					// override that state; CodeCheckerUnit is not in this list.
					ReportValues.SetValueDeActive(rep, new string[]
						{
						"WorkerUnitInCheckerUnit",     /*pracoviste*/
						"StreetInCheckerUnit",         /*ulice*/
						"CityInCheckerUnit",           /*obec */
						"PhoneInCheckerUnit",           /*telefon*/
						});

					if (center is not null)
					{
						rep.SetValue("WorkerUnitInCheckerUnit", "Name", center.NAZEV);

						// An empty street both blanks the Name and turns the item pink, so a value
						// left from an earlier call does not remain visible.
						if (center.ULICE != string.Empty)
						{
							rep.SetValue("StreetInCheckerUnit", "Name", center.ULICE);
							rep.SetValue("StreetInCheckerUnit", "FillColor", Color.Transparent);
						}
						else
						{
							rep.SetValue("StreetInCheckerUnit", "Name", string.Empty);
							rep.SetValue("StreetInCheckerUnit", "FillColor", Color.Pink);
						}

						// Unlike the street branch, an empty city only changes the colour and
						// leaves the Name property untouched.
						if (center.MESTO != string.Empty)
						{
							rep.SetValue("CityInCheckerUnit", "Name", center.MESTO);
							rep.SetValue("CityInCheckerUnit", "FillColor", Color.Transparent);
						}
						else
						{
							rep.SetValue("CityInCheckerUnit", "FillColor", Color.Pink);
						}

						rep.SetValue("PhoneInCheckerUnit", "Name", center.TELEFON);
						rep.SetValue("CodeCheckerUnit", "Name", center.KOD);
					}
					else
					{
						// With no centre, all five items are emptied, but only four are coloured
						// pink; the phone item keeps its colour.
						ReportData.SetValueEmpty(rep, new string[]
						{
						"WorkerUnitInCheckerUnit",     /*pracoviste*/
						"StreetInCheckerUnit",         /*ulice*/
						"CityInCheckerUnit",           /*obec */
						"PhoneInCheckerUnit",           /*telefon*/
						"CodeCheckerUnit",            /*kodpracoviste*/
						});

						ReportItem.SetFillColor(rep, new string[]
						{
						"WorkerUnitInCheckerUnit",     /*pracoviste*/
						"StreetInCheckerUnit",         /*ulice*/
						"CityInCheckerUnit",           /*obec */
						"CodeCheckerUnit",             /*kodpracoviste*/
						}, Color.Pink);
					}
				}
				else
				{
					if (center is not null)
					{
						rep.SetValue("WorkerUnitInCheckerUnit", "Name", center.NAZEV);
						rep.SetValue("StreetInCheckerUnit", "Name", center.ULICE);
						rep.SetValue("CityInCheckerUnit", "Name", center.MESTO);
						rep.SetValue("PhoneInCheckerUnit", "Name", center.TELEFON);
						rep.SetValue("CodeCheckerUnit", "Name", center.KOD);
					}
					else
					{
						// Outside cs-CZ, a missing centre takes the items from the user when there
						// is one, otherwise all five are deactivated.
						if (user is not null)
						{
							ReportValues.SetValueActive(rep, user, new string[]
							{
							"WorkerUnitInCheckerUnit", /*pracoviste*/
							"StreetInCheckerUnit",     /*ulice*/
							"CityInCheckerUnit",       /*obec */
							"PhoneInCheckerUnit",       /*telefon*/
							"CodeCheckerUnit",        /*kodpracoviste*/
							});
						}
						else
						{
							ReportValues.SetValueDeActive(rep, new string[]
							{
							"WorkerUnitInCheckerUnit", /*pracoviste*/
							"StreetInCheckerUnit",     /*ulice*/
							"CityInCheckerUnit",       /*obec */
							"PhoneInCheckerUnit",       /*telefon*/
							"CodeCheckerUnit",        /*kodpracoviste*/
							});
						}
					}
				}
			}

			/// <summary>
			/// Writes the check number, checker, place, road type marks, controlled period, sender
			/// and mileage items. kontrola, selectdriver and user are dereferenced without null
			/// checks, except that user goes to ReportValues.UserSet outside cs-CZ.
			/// </summary>
			public static void UpdateInfoCheck(bbReport rep, bbDBAppInfo info, bbKONTROLA kontrola, bbKONTROLARIDICI selectdriver, bbKONTROLAUZIVATEL user)
			{
				rep.SetValue("ControlNumber", "Name", kontrola.CJ);

				if (bbApp.Lng.LOC_CODE_CURRENT == "cs-CZ")
				{
					rep.SetValue("CheckerPerson", "Name", user.STR_KONTROLAKONTROLAUZIVATEL);
					rep.SetValue("CheckerPersonLabel", "Visible", false);
					rep.SetValue("CheckerPersonLabel", "FillColor", Color.Transparent);
				}
				else
				{
					ReportValues.UserSet(rep, user);
				}

				rep.SetValue("CheckerPlace", "Name", kontrola.MISTO_KONTROLY);
				// The check time is converted to local time before formatting, so date and time
				// follow the machine's time zone and culture.
				rep.SetValue("CheckerDate", "Name", kontrola.CAS.ToLocalTime().ToShortDateString());
				rep.SetValue("CheckerTime", "Name", kontrola.CAS.ToLocalTime().ToShortTimeString());

				// The three road boxes are tested separately, so at most one gets "X": "1" marks
				// the first, "2" the second, "0" or "3" the third, and any other value leaves all
				// three empty.
				if (kontrola.TYP_SILNICE == "1")
				{
					rep.SetValue("CheckerPlaceRoad", "Name", "X");
				}
				else
				{
					rep.SetValue("CheckerPlaceRoad", "Name", string.Empty);
				}

				if (kontrola.TYP_SILNICE == "2")
				{
					rep.SetValue("CheckerPlaceRoad2", "Name", "X");
				}
				else
				{
					rep.SetValue("CheckerPlaceRoad2", "Name", string.Empty);
				}

				if (kontrola.TYP_SILNICE == "0" || kontrola.TYP_SILNICE == "3")
				{
					rep.SetValue("CheckerPlaceRoad3", "Name", "X");
				}
				else
				{
					rep.SetValue("CheckerPlaceRoad3", "Name", string.Empty);
				}

				if (bbApp.Lng.LOC_CODE_CURRENT == "cs-CZ")
				{
					// Under cs-CZ the controlled-work items are filled only when the users
					// parameter is non-empty; then a missing company or place is shown pink,
					// otherwise all three are emptied.
					if (selectdriver.Params.GetString("CONTROLLED_WORK_USERS") != string.Empty)
					{
						ReportValues.SetValue(rep, selectdriver, new string[]
						{
						"CONTROLLED_WORK_USERS",     /*user*/
						"CONTROLLED_WORK_COMPANIES",  /*firm*/
						"CONTROLLED_WORK_PLACE",      /*place*/
						});

						if (selectdriver.Params.GetString("CONTROLLED_WORK_COMPANIES") == string.Empty)
						{
							ReportItem.SetFillColor(rep, "CONTROLLED_WORK_COMPANIES", Color.Pink);
						}

						if (selectdriver.Params.GetString("CONTROLLED_WORK_PLACE") == string.Empty)
						{
							ReportItem.SetFillColor(rep, "CONTROLLED_WORK_PLACE", Color.Pink);
						}
					}
					else
					{
						ReportValues.SetValueEmpty(rep, new string[]
						{
						"CONTROLLED_WORK_USERS",     /*user*/
						"CONTROLLED_WORK_COMPANIES",  /*firm*/
						"CONTROLLED_WORK_PLACE",      /*place*/
						});
					}

					// The sender label turns pink only when all three sender parameters are empty.
					if (kontrola.Params.GetString("SENDER_CONTROLLERD_USERS") == string.Empty
						&& kontrola.Params.GetString("SENDER_CONTROLLERD_COMPANIES") == string.Empty
						&& kontrola.Params.GetString("SENDER_CONTROLLERD_PLACE") == string.Empty)
					{
						rep.SetValue("CheckInfoSenderLB", "FillColor", Color.Pink);
					}
				}
				else
				{
					ReportValues.SetValue(rep, selectdriver, new string[]
					{
						"CONTROLLED_WORK_USERS",     /*user*/
						"CONTROLLED_WORK_COMPANIES",  /*firm*/
						"CONTROLLED_WORK_PLACE",      /*place*/
					});
				}

				ReportValues.SetValue(rep, kontrola, new string[]
				{
					"SENDER_CONTROLLERD_USERS",           /*firmuziv*/
					"SENDER_CONTROLLERD_COMPANIES",       /*firm*/
					"SENDER_CONTROLLERD_PLACE",           /*place*/
				});

				rep.SetValue("CheckInfoSendingDateFrom", "Name", selectdriver.CAS_OD.ToLocalTime().ToShortDateString());
				rep.SetValue("CheckInfoSendingTimeFrom", "Name", selectdriver.CAS_OD.ToLocalTime().ToShortTimeString());
				rep.SetValue("CheckInfoSendingDateTo", "Name", selectdriver.CAS_DO.ToLocalTime().ToShortDateString());
				rep.SetValue("CheckInfoSendingTimeTo", "Name", selectdriver.CAS_DO.ToLocalTime().ToShortTimeString());
				rep.SetValue("CheckInfoSendingDayCount", "Name", selectdriver.ZKONTROL_DNU.ToString());
				ReportValues.SetValue(rep, selectdriver, "CONTROLLED_PERIOD");

				// DateTime.MinValue is taken as "no last entry", and both last-entry items are
				// then emptied instead of formatted.
				if (selectdriver.Params.GetDateTime("LAST_ENTRY") != DateTime.MinValue)
				{
					ReportData.SetValueTimeShort(rep, selectdriver, "LAST_ENTRY", "LAST_ENTRY_TIME");
					ReportData.SetValueDateShort(rep, selectdriver, "LAST_ENTRY", "LAST_ENTRY_DATE");
				}
				else
				{
					ReportValues.SetValueEmpty(rep, new string[]
					{
						"LAST_ENTRY_TIME",           /*lastentrytime*/
						"LAST_ENTRY_DATE",           /*lastentrydate*/
					});
				}

				ReportValues.SetValueDouble(rep, selectdriver, "MILEAGE_FROM");
				ReportValues.SetValueDouble(rep, selectdriver, "MILEAGE_TO");
				// CONTROLLED_WORK_USERS is written again here, after the locale-specific handling
				// above, so this call sets its final value.
				ReportValues.SetValue(rep, selectdriver, new string[]
				{
					"MILEAGE_REG_NUM",
					"CONTROLLED_WORK_USERS",
					"VEHICLE_OPERATOR",
				});
			}
		}
	}

	public class FMT
	{
		/// <summary>
		/// Replaces each character that Path.GetInvalidFileNameChars reports for the current
		/// platform, keeping the length; on Windows "a/b:c" with '_' becomes "a_b_c".
		/// </summary>
		public static string CorectNameFile(string fileName, char replacementChar)
		{
			var invalidChars = Path.GetInvalidFileNameChars();
			return new string(fileName.Select(c => invalidChars.Contains(c) ? replacementChar : c).ToArray());
		}
	}

	public class State
	{
		/// <summary>
		/// A three-character code is returned as is; a longer one is cut to its first three
		/// characters, so "CZE-JHM" gives "CZE".
		/// </summary>
		public static string OnlyStateCode(string statecode)
		{
			if (statecode.Length == 3)
			{
				return statecode;
			}
			else
			{
				return statecode.Remove(3);
			}
		}

		/// <summary>
		/// Same trimming as OnlyStateCode, then the three-character code is passed to
		/// bbSTAT.STR_STAT.
		/// </summary>
		public static string OnlyState(string statecode)
		{
			if (statecode.Length == 3)
			{
				return bbSTAT.STR_STAT(statecode);
			}
			else
			{
				return bbSTAT.STR_STAT(statecode.Remove(3));
			}
		}

		public static string StateRegion(string statecode)
		{
			if (statecode.Length == 3)
			{
				return bbSTAT.STR_STAT(statecode);
			}
			else
			{
				// Splitting on '-' lets "CZE - Praha" give ["CZE ", " Praha"], trimmed into
				// STR_STAT("CZE") followed by ", Praha".
				var arr = statecode.Split('-');

				if (arr.Count() == 2)
				{
					System.Text.StringBuilder sb = new();
					var countryName = bbSTAT.STR_STAT(arr[0].Trim());
					sb.Append(countryName);
					var region = arr[1].Trim();
					sb.Append(", ");
					sb.Append(region);
					return sb.ToString();
				}
				else
				{
					System.Text.StringBuilder sb = new();

					// With any other part count, each part is followed by " - ", so "A-B-C" gives
					// "A - B - C - " and no part goes through STR_STAT.
					foreach (var item in arr)
					{
						sb.Append(item + " - ");
					}
					return sb.ToString();
				}
			}
		}
	}

	public class WP
	{
		/// <summary>
		/// Existuje zde jiz definovany cas pro kontrolu?
		/// </summary>
		public static bool ExistWP(DateTime date, List<AetrSmena> list)
		{
			foreach (var item in list)
			{
				if (item.Cas == date)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Existuje datum kontroly jiz zarazen v danem zaznamu?
		/// </summary>
		public static bool ExistWP(DateTime date, List<AetrDay> list)
		{
			// A day matches if AetrStart falls in [date, date+1 day) or AetrTODStart falls in
			// (date, date+1 day]; the first match ends the search.
			foreach (var item in list)
			{
				if (item.AetrStart >= date && item.AetrStart < date.AddDays(1))
				{
					return true;
				}
				else
				if (item.AetrTODStart > date && item.AetrTODStart <= date.AddDays(1))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Picks the days matched as in ExistWP, then adds up, in minutes, the part of each that
		/// lies within the bounds built from the local date and the next day.
		/// </summary>
		public static double LengthWP(DateTime date, List<AetrDay> list)
		{
			var tmp = new List<AetrDay>();
			foreach (var item in list)
			{
				if (item.AetrStart >= date && item.AetrStart < date.AddDays(1))
				{
					tmp.Add(item);
				}
				else
				if (item.AetrTODStart > date && item.AetrTODStart <= date.AddDays(1))
				{
					tmp.Add(item);
				}
			}

			var res = 0.0;
			foreach (var item in tmp)
			{
				// Each day is clipped to the later of the lower bound and AetrStart and to the
				// earlier of the upper bound and AetrDODStart; with bounds 00:00 and 24:00, a day
				// from 22:00 the previous evening to 06:00 counts 360 minutes.
				var time = DT.DateLow(Fmt.StartOfTheDay(date.ToLocalTime().AddDays(1)), item.AetrDODStart) - DT.DateHigh(Fmt.StartOfTheDay(date.ToLocalTime()), item.AetrStart);
				res += time.TotalMinutes;
			}

			return res;
		}
	}

	public class DT
	{
		/// <summary>
		/// Returns the later date; on equal values date2 is returned.
		/// </summary>
		public static DateTime DateHigh(DateTime date1, DateTime date2)
		{
			if (date1 > date2)
			{
				return date1;
			}
			else
			{
				return date2;
			}
		}

		/// <summary>
		/// Returns the earlier date; on equal values date1 is returned.
		/// </summary>
		public static DateTime DateLow(DateTime date1, DateTime date2)
		{
			if (date1 > date2)
			{
				return date2;
			}
			else
			{
				return date1;
			}
		}
	}
}
