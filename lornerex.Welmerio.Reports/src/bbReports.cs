/*
 * Fills a bbReport's header fields from a check record and its driver and vehicle, encodes ADR
 * item lists as strings, and opens finished report bytes. Text goes in under kHeadInfo and
 * visibility under kHeadVisible, either through rep.SetValue or through the r9XX and rXXX helpers.
 * Most setters clear the field when the driver or vehicle is null. ADR items round-trip as
 * "UN,obalsk,amount,unit" entries joined by ';'.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.IO;
using lornerex.Calc;
using lornerex.Libs.Report;


namespace lornerex.Welmerio.Reports
{
	internal partial class bbReports
	{
		/// <summary>
		/// When no sign time is stored (it reads as MinValue), the header uses k.CAS converted to
		/// local time and hides fHeadInfoPredchudce. Otherwise it uses the stored sign time without
		/// local conversion and shows that field. The operator fields are shown only when ID_FIRMY
		/// is not 0.
		/// </summary>
		public static void SetHeadInfo(bbReport rep, bbKONTROLA k, bbKONTROLAUZIVATEL op, bbKONTROLARIDICI dr, bbKONTROLAVOZIDLA vh)
		{
			rep.SetValue(fHeadInfoTechCarticsa, kHeadInfo, k.MISTO_KONTROLY);
			if (k.Params.GetDateTime(bbKONTROLA.kSignTime) == DateTime.MinValue)
			{
				rep.SetValue(fHeadInfoKonec, kHeadInfo, k.CAS.ToLocalTime().ToString(AetrMessage.DATE_FORMAT));
				rep.SetValue(fHeadInfoDatum, kHeadInfo, k.CAS.ToLocalTime().ToString(AetrMessage.TIME_FORMAT));
				rep.SetValue(fHeadInfoPredchudce, kHeadVisible, false);
			}
			else
			{
				rep.SetValue(fHeadInfoKonec, kHeadInfo, k.Params.GetDateTime(bbKONTROLA.kSignTime).ToString(AetrMessage.DATE_FORMAT));
				rep.SetValue(fHeadInfoDatum, kHeadInfo, k.Params.GetDateTime(bbKONTROLA.kSignTime).ToString(AetrMessage.TIME_FORMAT));
				rep.SetValue(fHeadInfoPredchudce, kHeadVisible, true);
			}
			rXXX.SetValue(rep, dr, fHeadInfoSignDriver);
			rXXX.SetValue(rep, dr, fHeadInfoZnakRid);
			if (k.ID_FIRMY == 0)
			{
				rep.SetValue(fHeadInfoOperatorA, kHeadVisible, false);
				rep.SetValue(fHeadInfoOperatorB, kHeadVisible, false);
			}
			else
			{
				rep.SetValue(fHeadInfoOperatorA, kHeadVisible, true);
				rep.SetValue(fHeadInfoOperatorB, kHeadVisible, true);
			}
		}
		/// <summary>
		/// The first field comes from bbSTAT.STR_STAT(STATEVID); a null vehicle empties the whole
		/// field group through r9XX.SetValueEmpty.
		/// </summary>
		public static void SetHeadVeh(bbReport rep, bbKONTROLAVOZIDLA v)
		{
			if (v != null)
			{
				r9XX.SetValue(rep, fHeadVeh, new string[] {
					bbSTAT.STR_STAT(v.STATEVID),
					v.SPZ,
					v.ZNACKA,
					v.TYP });
			}
			else
			{
				r9XX.SetValueEmpty(rep, fHeadVeh);
			}
		}
		/// <summary>
		/// Takes the ready-made STATEVID_STR instead of looking up the state. A null vehicle clears
		/// only the kHeadInfo text of fHeadSelVeh.
		/// </summary>
		public static void SetHeadTTVehicle(bbReport rep, bbKONTROLAVOZIDLA v)
		{
			if (v != null)
			{
				r9XX.SetValue(rep, fHeadSelVeh, new string[] {
					v.STATEVID_STR,
					v.SPZ,
					v.ZNACKA,
					v.TYP });
			}
			else
			{
				rep.SetValue(fHeadSelVeh, kHeadInfo, string.Empty);
			}
		}
		/// <summary>
		/// Has no null check, so k must not be null. The four FRM_ values fill the field in the
		/// order listed.
		/// </summary>
		public static void SetHeadFirm(bbReport rep, bbKONTROLA k)
		{
			r9XX.SetValue(rep, fHeadFirm, 
			new string[] {
					k.FRM_NAZEV,
					k.FRM_ULICE,
					k.FRM_MESTO,
					k.FRM_PSC
			});
		}
		public static void SetHeadDriver(bbReport rep, bbKONTROLARIDICI k)
		{
			r9XX.SetValue(rep, fHeadDriver, new string[] {
				k.STR_RIDIC
			});
		}
		/// <summary>
		/// A null driver empties the field through rXXX.SetValueEmpty rather than through r9XX.
		/// </summary>
		public static void SetHeadVehTransp(bbReport rep, bbKONTROLARIDICI k)
		{
			if (k != null)
			{
				r9XX.SetValue(rep, fHeadVehTransp, new string[] {
				k.STR_RIDIC
				});
			}
			else
			{
				rXXX.SetValueEmpty(rep, fHeadVehTransp);
			}
			
		}
		/// <summary>
		/// If either the previous surname or the namesake param is set, both previous-name fields
		/// are cleared and hidden. Otherwise both are shown, and the marker is placed again from
		/// kHeadDatabase. After that, the birth, address, licence, card and cab values are copied
		/// by key.
		/// </summary>
		public static void SetHeadDriverInfo(bbReport rep, bbKONTROLARIDICI k)
		{
			string temp = k.Params.GetString(bbKONTROLARIDICI.kHeadDatabase);
			SetPrevName(rep, temp);
			rXXX.SetValue(rep, k, new string[] {
					bbKONTROLARIDICI.kHeadDriverPrevNameSurname,
					bbKONTROLARIDICI.kHeadDriverPrevNameForename,
					bbKONTROLARIDICI.kHeadDriverPrevNameNamesake,					
			});
			if (k.Params.GetString(bbKONTROLARIDICI.kHeadDriverPrevNameSurname) != string.Empty ||
				k.Params.GetString(bbKONTROLARIDICI.kHeadDriverPrevNameNamesake) != string.Empty)
			{
				rep.SetValue(fHeadDriverPrevNameSurname, kHeadInfo, string.Empty);
				rep.SetValue(fHeadDriverPrevNameSurname, kHeadVisible, false);

				rep.SetValue(fHeadDriverPrevForename, kHeadInfo, string.Empty);
				rep.SetValue(fHeadDriverPrevForename, kHeadVisible, false);
			}
			else
			{
				rep.SetValue(fHeadDriverPrevNameSurname, kHeadVisible, true);
				rep.SetValue(fHeadDriverPrevForename, kHeadVisible, true);
				SetPrevName(rep, temp);
			}
			rXXX.SetValue(rep, k, new string[] {
					bbKONTROLARIDICI.kHeadDriverBirthday,
					bbKONTROLARIDICI.kHeadDriverBirthplace,
					bbKONTROLARIDICI.kHeadDriverAddress					
			});
			rXXX.SetValue(rep, k, new string[] {
					
					bbKONTROLARIDICI.kHeadDriverLicense,
					bbKONTROLARIDICI.kHeadDriverLicenseAuthority,
					bbKONTROLARIDICI.kHeadDriverLicenseDate,
					bbKONTROLARIDICI.kHeadDriverLicenseCategory,
					bbKONTROLARIDICI.kHeadDriverCertAemc,
					bbKONTROLARIDICI.kHeadDriverCardAemc,
					bbKONTROLARIDICI.kHeadDriverCertLic,
					bbKONTROLARIDICI.kHeadDriverCardLic,
					bbKONTROLARIDICI.kHeadDriverCertMat,
					bbKONTROLARIDICI.kHeadDriverCardMat,
					bbKONTROLARIDICI.kHeadDriverCertNum,
					bbKONTROLARIDICI.kHeadDriverCardNum,
					bbKONTROLARIDICI.kHeadDriverCertAut,
					bbKONTROLARIDICI.kHeadDriverCardAut,
					bbKONTROLARIDICI.kHeadDriverCertAdr,
					bbKONTROLARIDICI.kHeadDriverCardAdr,
					bbKONTROLARIDICI.kHeadDriverCertStat,
					bbKONTROLARIDICI.kHeadDriverCardStat,
					bbKONTROLARIDICI.kHeadDriverCertRemov,
					bbKONTROLARIDICI.kHeadDriverCardRemov,
					bbKONTROLARIDICI.kHeadDriverDrivingTime,
					bbKONTROLARIDICI.kHeadDriverRestTime,
					bbKONTROLARIDICI.kHeadDriverBreakTime,
					bbKONTROLARIDICI.kHeadDriverBreakCounter,
					bbKONTROLARIDICI.kHeadDriverCab,
					bbKONTROLARIDICI.kHeadDriverCabIn,
					bbKONTROLARIDICI.kHeadDriverCabInDate,
					bbKONTROLARIDICI.kHeadDriverCabOut,
					bbKONTROLARIDICI.kHeadDriverCabOutDate,
					bbKONTROLARIDICI.kHeadDriverCabCount,
					bbKONTROLARIDICI.kHeadDriverCabTyp,
					bbKONTROLARIDICI.kHeadDriverCab2Number,
					bbKONTROLARIDICI.kHeadDriverCab2In,
					bbKONTROLARIDICI.kHeadDriverCab2InDate,
					bbKONTROLARIDICI.kHeadDriverCab2Out,
					bbKONTROLARIDICI.kHeadDriverCab2OutDate,
					bbKONTROLARIDICI.kHeadDriverCab2Count,
					bbKONTROLARIDICI.kHeadDriverCab2Typ,
					bbKONTROLARIDICI.kHeadDriverExt1,
					bbKONTROLARIDICI.kHeadDriverExt2,
					bbKONTROLARIDICI.kHeadDriverExt3,
					bbKONTROLARIDICI.kHeadDriverExt4,
					bbKONTROLARIDICI.kHeadDriverExt5,
					bbKONTROLARIDICI.kHeadDriverExt6,
					bbKONTROLARIDICI.kHeadDriverExt7,
					bbKONTROLARIDICI.kHeadDriverExt8,
					bbKONTROLARIDICI.kHeadDriverExt9,
					bbKONTROLARIDICI.kHeadDriverExt10,
					bbKONTROLARIDICI.kHeadDriverExt11,
					bbKONTROLARIDICI.kHeadDriverExt12,
					bbKONTROLARIDICI.kHeadDriverExt13,
					bbKONTROLARIDICI.kHeadDriverExt14,
					bbKONTROLARIDICI.kHeadDriverExt15,
					bbKONTROLARIDICI.kHeadDriverExt16,
					bbKONTROLARIDICI.kHeadDriverExt17,
					bbKONTROLARIDICI.kHeadDriverExt18,
					bbKONTROLARIDICI.kHeadDriverExt19,
			});
		}
		/// <summary>
		/// Puts kPrevNameMark in exactly one of the two fields and clears the other: the surname
		/// field when value is non-empty, the forename field when value is empty.
		/// </summary>
		private static void SetPrevName(bbReport r, string value)
		{
			if (value != string.Empty)
			{
				r.SetValue(fHeadDriverPrevNameSurname, kHeadInfo, kPrevNameMark);
				r.SetValue(fHeadDriverPrevForename, kHeadInfo, string.Empty);
			}
			else
			{
				r.SetValue(fHeadDriverPrevForename, kHeadInfo, kPrevNameMark);
				r.SetValue(fHeadDriverPrevNameSurname, kHeadInfo, string.Empty);
			}
		}
		/// <summary>
		/// Each ';' entry needs at least four ',' fields, and the first and third must be integers.
		/// For example, "1203,A,20,B" gives ADRItem(1203, "A", 20, "B"). An empty string still
		/// yields one entry, so int.Parse throws a FormatException; an entry with fewer than four
		/// fields throws IndexOutOfRangeException.
		/// </summary>
		public static List<ADRItem > GetADRItems(string temp)
		{
			List<ADRItem > 
items = new List<ADRItem >();
			foreach(string item in temp.Split(';'))
			{
				string[] i = item.Split(',');
				items.Add(new ADRItem(int.Parse(i[0]), i[1], int.Parse(i[2]), i[3]));
			}
			return items;
		}
		/// <summary>
		/// Produces the format GetADRItems reads. An empty list gives an empty string, which
		/// GetADRItems cannot parse back.
		/// </summary>
		public static string GetADRStringItems(List<ADRItem > items)
		{
			StringBuilder s = new StringBuilder();
			foreach (ADRItem item in items)
			{
				if (s.Length == 0)
				{
					s.Append(item.UN.ToString() + ',' + item.obalsk + ',' + item.amount.ToString() + ',' + item.unit);
				}
				else
				{
					s.Append(';' + item.UN.ToString() + ',' + item.obalsk + ',' + item.amount.ToString() + ',' + item.unit);
				}
			}
			return s.ToString();
		}
		/// <summary>
		/// Matches on UN.ToString(), so "01203" does not match 1203. Returns a new ADRItem built
		/// from the match's values, or null when none matches.
		/// </summary>
		public static ADRItem GetADRItem(List<ADRItem > items, string un)
		{
			foreach (ADRItem item in items)
			{
				if (item.UN.ToString() == un)
				{
					return new ADRItem (item.UN, item.obalsk, item.amount, item.unit);
				}
			}
			return null;
		}
		/// <summary>
		/// Path.GetTempFileName creates an empty file; the report is then written to a second path
		/// with ".xps" appended, so the shell opens it by extension. Neither file is deleted here.
		/// </summary>
		public static void Execute(byte[] report)
		{
			string s = Path.GetTempFileName() + ".xps";
			System.IO.File.WriteAllBytes(s, report);
			Process.Start(new ProcessStartInfo(s) { UseShellExecute = true });
		}
	}
}
