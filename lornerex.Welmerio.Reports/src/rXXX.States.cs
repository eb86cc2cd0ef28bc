/*
 * Static helpers for the rXXX report that turn codes into display text and check tachograph state
 * data. GetRegion maps region codes to localized names. The Exists overloads and FindstatePD
 * search a StatePD list by timestamp, and by type too for Exists. FindStateLoc and FindState turn
 * a location or tachograph code into the abbreviation held in bbSTAT.staty. GetNbs is a fixed
 * table that gives, for each tachograph code, a list of other codes, and IsNb tests whether a code
 * is in that list. No method here changes a list that is passed in or any shared state.
 */
using System;
using System.Collections.Generic;
using lornerex.Libs.Report;
using lornerex.Welmerio.Objects;

using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;




namespace lornerex.Welmerio.Reports {
	public partial class rXXX:bbReport {
		/// <summary>
		/// Each REGOBC code is matched against one case and returns the matching REPLNG entry.
		/// Because C# switch cases must be compile-time constants, the REGOBC members are const
		/// strings and can never be duplicates of each other.
		/// </summary>
		public static string GetRegion(
			string regioncode) {
			switch (regioncode) {
				case REGOBC.AN:
					return REPLNG.Region_AN;
				case REGOBC.AR:
					return REPLNG.Region_AR;
				case REGOBC.AST:
					return REPLNG.Region_AST;
				case REGOBC.C:
					return REPLNG.Region_C;
				case REGOBC.CAT:
					return REPLNG.Region_CAT;
				case REGOBC.CL:
					return REPLNG.Region_CL;
				case REGOBC.CM:
					return REPLNG.Region_CM;
				case REGOBC.CV:
					return REPLNG.Region_CV;
				case REGOBC.EXT:
					return REPLNG.Region_EXT;
				case REGOBC.G:
					return REPLNG.Region_G;
				case REGOBC.IB:
					return REPLNG.Region_IB;
				case REGOBC.IC:
					return REPLNG.Region_IC;
				case REGOBC.LR:
					return REPLNG.Region_LR;
				case REGOBC.M:
					return REPLNG.Region_M;
				case REGOBC.MU:
					return REPLNG.Region_MU;
				case REGOBC.NA:
					return REPLNG.Region_NA;
				case REGOBC.PV:
					return REPLNG.Region_PV;
				// An unrecognized code is returned unchanged, so the caller still has text to
				// show. A null code matches no case and comes back as null.
				default:
					return regioncode;
			}
		}
		/// <summary>
		/// Returns true as soon as one list entry has the record's entry time and the text form of
		/// its daily work period entry type; an empty list gives false.
		/// </summary>
		public static bool Exists(lornerex.Welmerio.Digitach.ValbevoPlaceRecord r, List<StatePD> list) {
			foreach (var state in list) {
				// DateTime equality compares ticks exactly, so a StatePD whose time differs by any
				// fraction of a second counts as a different entry. Type is compared as a string,
				// so StatePD.Type must hold the ToString() form of the record's enum or value.
				if (state.Time == r.EntryTime.Value && state.Type == r.EntryTypeDailyWorkPeriod.ToString()) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Same check as the overload above, for the G2 record type, which exposes the same
		/// EntryTime and EntryTypeDailyWorkPeriod members.
		/// </summary>
		public static bool Exists(lornerex.Welmerio.Digitach.ValbevoPlaceRecord_G2 r, List<StatePD> list) {
			foreach (var state in list) {
				if (state.Time == r.EntryTime.Value && state.Type == r.EntryTypeDailyWorkPeriod.ToString()) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Same check for bbDigitachSmena, which uses Cas as the time and Typ as the type.
		/// </summary>
		public static bool Exists(lornerex.Welmerio.Digitach.bbDigitachSmena r, List<StatePD> list) {
			foreach (var state in list) {
				if (state.Time == r.Cas && state.Type == r.Typ.ToString()) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Linear scan that returns the first StatePD with exactly this time; if several share the
		/// time, later ones are never returned.
		/// </summary>
		public static StatePD FindstatePD(DateTime time, List<StatePD> list) {
			foreach (var statePD in list) {
				if (statePD.Time == time) {
					return statePD;
				}
			}
			// Callers get null when no entry matches and must check for it before using the
			// result.
			return null;
		}
		/// <summary>
		/// Three location codes are first turned into state codes (LOCDOWN to STATDOWN, LOCOUT to
		/// STATAWAY, LOCNONWORK to STATE_SZZ.AVAILABLE), and the resulting state code is then
		/// looked up.
		/// </summary>
		public static string FindStateLoc(string loc_current) {
			switch (loc_current) {
				case TachoCodes.LOCDOWN: return FindState(TachoCodes.STATDOWN);
				case TachoCodes.LOCOUT: return FindState(TachoCodes.STATAWAY);
				case TachoCodes.LOCNONWORK: return FindState(STATE_SZZ.AVAILABLE);
				// Any other value is treated as a tachograph state code already and passed
				// straight to the lookup.
				default: return FindState(loc_current);
			}
		}
		/// <summary>
		/// Scans bbSTAT.staty in order and returns ZKRATKA of the first entry whose KOD_TACHO
		/// equals the code, so the first of any duplicate entries wins.
		/// </summary>
		public static string FindState(string codetacho) {
			foreach (var state in bbSTAT.staty) {
				if (codetacho == state.KOD_TACHO) {
					return state.ZKRATKA;
				}
			}
			// With no match the input code itself is returned, so the result is never null unless
			// the input was null.
			return codetacho;
		}
		/// <summary>
		/// The test is one-way: it asks only whether newstate is in GetNbs(actstate). For example,
		/// IsNb(STATBIN, STATUNKNOWN8) is true, but IsNb(STATUNKNOWN8, STATBIN) is false, because
		/// the STATUNKNOWN8 list holds only STATUNKNOWN18 and STATCARW.
		/// </summary>
		public static bool IsNb(string actstate, string newstate) {
			// For an unlisted or null actstate, GetNbs returns an empty list, and the result is
			// false.
			var nbs = GetNbs(actstate); if (nbs.Count > 0) {
				foreach (var nb in nbs) {
					if (nb == newstate) {
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Builds a new list on every call, so a caller may change the returned list without
		/// changing later results. Each code can appear only once as a case, because duplicate
		/// constant labels do not compile.
		/// </summary>
		public static List<string> GetNbs(string tachocode) {
			switch (tachocode) {
				case TachoCodes.BRAKESLEEP:
					return new List<string>{TachoCodes.STATDRIVE,TachoCodes.STATBIN,TachoCodes.STATCARW,TachoCodes.STATAVAIL};
				case TachoCodes.STATDRIVE:
					return new List<string>{TachoCodes.BRAKESLEEP,TachoCodes.STATAVAIL,TachoCodes.STATCARW,TachoCodes.BRAKEREST,TachoCodes.STATDDRIV};
				// STATBIN has the longest list in the table, with twelve codes.
				case TachoCodes.STATBIN:
					return new List<string>{TachoCodes.BRAKESLEEP,TachoCodes.STATAVAIL,TachoCodes.STATCARW,TachoCodes.STATUNKNOWN8,TachoCodes.STATUNKNOWN18,TachoCodes.STATTRG,TachoCodes.STATDLAW,TachoCodes.STATPOSTALL,TachoCodes.STATLOAD,TachoCodes.STATCAWAY,TachoCodes.BRAKEUNKNOWN2,TachoCodes.STATUNKNOWN6};
				case TachoCodes.STATAVAIL:
					return new List<string>{TachoCodes.BRAKESLEEP,TachoCodes.STATDRIVE,TachoCodes.STATBIN,TachoCodes.STATDDRIV,TachoCodes.STATUNKNOWN24,TachoCodes.STATEXIT,TachoCodes.STATUNKNOWN25,TachoCodes.STATUNKNOWN6};
				case TachoCodes.STATCARW:
					return new List<string>{TachoCodes.BRAKESLEEP,TachoCodes.STATDRIVE,TachoCodes.BRAKEREST,TachoCodes.STATBIN,TachoCodes.STATDAWORK,TachoCodes.STATLAWAY,TachoCodes.STATUNKNOWN8,TachoCodes.STATUNKNOWN18};
				case TachoCodes.STATEXTERN:
					return new List<string>{TachoCodes.STATDRIVEC,TachoCodes.STATTRG,TachoCodes.STATWORK,TachoCodes.STATLOAD,TachoCodes.STATCAWAY,TachoCodes.BRAKEUNKNOWN2};
				case TachoCodes.STATTRG:
					return new List<string>{TachoCodes.STATWORK,TachoCodes.STATEXTERN,TachoCodes.STATLAWAY,TachoCodes.STATUNKNOWN18,TachoCodes.STATBIN,TachoCodes.STATPOSTALL,TachoCodes.STATDLAW,TachoCodes.STATUNKNOWN21,TachoCodes.STATDRIVEC,TachoCodes.STATUNKNOWN9};
				case TachoCodes.STATPOSTALL:
					return new List<string>{TachoCodes.STATLOAD,TachoCodes.STATDLAW,TachoCodes.STATBIN,TachoCodes.STATTRG};
				case TachoCodes.STATPOSTBRFR:
					return new List<string>{TachoCodes.BRAKESLOT,TachoCodes.STATUNKNOWN12,TachoCodes.STATDATOFF,TachoCodes.STATUNKNOWN15,TachoCodes.STATUNKNOWN3};
				case TachoCodes.STATCAWAY:
					return new List<string>{TachoCodes.BRAKEUNKNOWN2,TachoCodes.STATUNKNOWN6,TachoCodes.STATBIN,TachoCodes.STATEXTERN,TachoCodes.STATACVAG};
				case TachoCodes.STATDRIVETEAM:
					return new List<string>{TachoCodes.STATUNKNOWN25,TachoCodes.STATENTRY,TachoCodes.STATUNKNOWN6,TachoCodes.STATBINTEAM};
				case TachoCodes.STATBINTEAM:
					return new List<string>{TachoCodes.BRAKEUNKNOWN2,TachoCodes.STATUNKNOWN6,TachoCodes.STATUNKNOWN25,TachoCodes.STATDRIVETEAM,TachoCodes.STATBIN,TachoCodes.STATENTRY};
				case TachoCodes.STATACVAG:
					return new List<string>{TachoCodes.STATCAWAY,TachoCodes.STATUNKNOWN4};
				case TachoCodes.BRAKEUNKNOWN1:
					return new List<string>{TachoCodes.STATDAWORK,TachoCodes.BRAKEREST,TachoCodes.STATLAWAY,TachoCodes.STATUNKNOWN12,TachoCodes.BRAKEUNKNOWN3,TachoCodes.STATUNKNOWN10};
				case TachoCodes.STATUNKNOWN4:
					return new List<string>{TachoCodes.STATACVAG};
				case TachoCodes.STATDRIVEC:
					return new List<string>{TachoCodes.STATEXTERN,TachoCodes.STATTRG};
				case TachoCodes.STATLAWAY:
					return new List<string>{TachoCodes.STATTRG,TachoCodes.STATUNKNOWN18,TachoCodes.STATCARW,TachoCodes.STATDAWORK,TachoCodes.BRAKEUNKNOWN1,TachoCodes.STATUNKNOWN19,TachoCodes.STATDATOFF,TachoCodes.BRAKEEMPTY,TachoCodes.STATUNKNOWN11,TachoCodes.STATUNKNOWN17};
				case TachoCodes.STATUNKNOWN7:
					return new List<string>{TachoCodes.STATDATOFF};
				case TachoCodes.STATENTRY:
					return new List<string>{TachoCodes.STATDRIVETEAM,TachoCodes.STATEXIT,TachoCodes.STATUNKNOWN24,TachoCodes.STATUNKNOWN6,TachoCodes.STATBINTEAM,TachoCodes.STATUNKNOWN25};
				case TachoCodes.STATEXIT:
					return new List<string>{TachoCodes.STATENTRY,TachoCodes.STATUNKNOWN24,TachoCodes.STATAVAIL,TachoCodes.STATUNKNOWN25};
				case TachoCodes.STATDLAW:
					return new List<string>{TachoCodes.STATPOSTALL,TachoCodes.STATBIN,TachoCodes.STATTRG};
				case TachoCodes.BRAKEREST:
					return new List<string>{TachoCodes.STATDRIVE,TachoCodes.STATCARW,TachoCodes.STATDDRIV,TachoCodes.STATDAWORK,TachoCodes.BRAKEUNKNOWN1,TachoCodes.STATUNKNOWN12,TachoCodes.BRAKESLOT};
				// BRAKEEMPTY, STATUNKNOWN11 and STATUNKNOWN17 each list only STATLAWAY, and
				// STATLAWAY lists all three, so the relation holds both ways for these pairs.
				case TachoCodes.BRAKEEMPTY:
					return new List<string>{TachoCodes.STATLAWAY};
				case TachoCodes.STATLOAD:
					return new List<string>{TachoCodes.STATBIN,TachoCodes.STATPOSTALL,TachoCodes.STATEXTERN};
				case TachoCodes.STATUNKNOWN5:
					return new List<string>{TachoCodes.STATWORK};
				case TachoCodes.BRAKESLOT:
					return new List<string>{TachoCodes.BRAKEREST,TachoCodes.STATDDRIV,TachoCodes.STATUNKNOWN2,TachoCodes.STATPOSTBRFR,TachoCodes.STATUNKNOWN12};
				case TachoCodes.STATDATOFF:
					return new List<string>{TachoCodes.STATUNKNOWN19,TachoCodes.STATUNKNOWN15,TachoCodes.STATUNKNOWN7,TachoCodes.STATPOSTBRFR,TachoCodes.STATLAWAY,TachoCodes.STATUNKNOWN3};
				case TachoCodes.STATDAWORK:
					return new List<string>{TachoCodes.STATCARW,TachoCodes.BRAKEREST,TachoCodes.BRAKEUNKNOWN1,TachoCodes.STATLAWAY};
				case TachoCodes.STATWORK:
					return new List<string>{TachoCodes.STATUNKNOWN5,TachoCodes.STATTRG,TachoCodes.STATUNKNOWN21,TachoCodes.STATEXTERN};
				case TachoCodes.STATUNKNOWN6:
					return new List<string>{TachoCodes.BRAKEUNKNOWN2,TachoCodes.STATBINTEAM,TachoCodes.STATBIN,TachoCodes.STATAVAIL,TachoCodes.STATUNKNOWN25,TachoCodes.STATCAWAY,TachoCodes.STATENTRY,TachoCodes.STATDRIVETEAM};
				case TachoCodes.BRAKEUNKNOWN2:
					return new List<string>{TachoCodes.STATEXTERN,TachoCodes.STATUNKNOWN6,TachoCodes.STATBINTEAM,TachoCodes.STATUNKNOWN25,TachoCodes.STATCAWAY,TachoCodes.STATBIN};
				case TachoCodes.BRAKEUNKNOWN3:
					return new List<string>{TachoCodes.BRAKEUNKNOWN1,TachoCodes.STATUNKNOWN12,TachoCodes.STATUNKNOWN10};
				// STATUNKNOWN8 does not list STATBIN even though STATBIN lists STATUNKNOWN8, which
				// is why IsNb must be called with the current state first.
				case TachoCodes.STATUNKNOWN8:
					return new List<string>{TachoCodes.STATUNKNOWN18,TachoCodes.STATCARW};
				case TachoCodes.STATBREAK:
					return new List<string>{TachoCodes.STATUNKNOWN15,TachoCodes.STATUNKNOWN23,TachoCodes.STATUNKNOWN22,TachoCodes.STATUNKNOWN25};
				case TachoCodes.STATPAUSE:
					return new List<string>{TachoCodes.STATUNKNOWN25,TachoCodes.STATUNKNOWN14,TachoCodes.STATUNKNOWN16,TachoCodes.STATUNKNOWN13,TachoCodes.STATUNKNOWN1};
				case TachoCodes.STATUNKNOWN9:
					return new List<string>{TachoCodes.STATTRG};
				case TachoCodes.STATUNKNOWN2:
					return new List<string>{TachoCodes.STATDDRIV,TachoCodes.BRAKESLOT};
				case TachoCodes.STATUNKNOWN3:
					return new List<string>{TachoCodes.STATDATOFF,TachoCodes.STATUNKNOWN19,TachoCodes.STATUNKNOWN20,TachoCodes.STATUNKNOWN12,TachoCodes.STATPOSTBRFR};
				case TachoCodes.STATUNKNOWN10:
					return new List<string>{TachoCodes.BRAKEUNKNOWN1,TachoCodes.BRAKEUNKNOWN3,TachoCodes.STATUNKNOWN12,TachoCodes.STATUNKNOWN20,TachoCodes.STATUNKNOWN19};
				case TachoCodes.STATUNKNOWN11:
					return new List<string>{TachoCodes.STATLAWAY};
				case TachoCodes.STATUNKNOWN12:
					return new List<string>{TachoCodes.BRAKEUNKNOWN1,TachoCodes.BRAKEREST,TachoCodes.BRAKESLOT,TachoCodes.STATPOSTBRFR,TachoCodes.STATUNKNOWN3,TachoCodes.STATUNKNOWN20,TachoCodes.STATUNKNOWN10,TachoCodes.BRAKEUNKNOWN3};
				case TachoCodes.STATUNKNOWN13:
					return new List<string>{TachoCodes.STATUNKNOWN16,TachoCodes.STATUNKNOWN1};
				case TachoCodes.STATUNKNOWN14:
					return new List<string>{TachoCodes.STATPAUSE,TachoCodes.STATUNKNOWN16};
				case TachoCodes.STATUNKNOWN15:
					return new List<string>{TachoCodes.STATDATOFF,TachoCodes.STATPOSTBRFR,TachoCodes.STATBREAK,TachoCodes.STATUNKNOWN22,TachoCodes.STATUNKNOWN23};
				case TachoCodes.STATDDRIV:
					return new List<string>{TachoCodes.STATDRIVE,TachoCodes.STATAVAIL,TachoCodes.STATUNKNOWN24,TachoCodes.STATUNKNOWN25,TachoCodes.STATUNKNOWN2,TachoCodes.BRAKEREST,TachoCodes.BRAKESLOT};
				case TachoCodes.STATUNKNOWN16:
					return new List<string>{TachoCodes.STATPAUSE,TachoCodes.STATUNKNOWN14,TachoCodes.STATUNKNOWN13,TachoCodes.STATUNKNOWN1};
				case TachoCodes.STATUNKNOWN17:
					return new List<string>{TachoCodes.STATLAWAY};
				case TachoCodes.STATUNKNOWN18:
					return new List<string>{TachoCodes.STATTRG,TachoCodes.STATLAWAY,TachoCodes.STATBIN,TachoCodes.STATCARW,TachoCodes.STATUNKNOWN8};
				case TachoCodes.STATUNKNOWN19:
					return new List<string>{TachoCodes.STATLAWAY,TachoCodes.STATUNKNOWN10,TachoCodes.STATDATOFF,TachoCodes.STATUNKNOWN3,TachoCodes.STATUNKNOWN20};
				case TachoCodes.STATUNKNOWN20:
					return new List<string>{TachoCodes.STATUNKNOWN12,TachoCodes.STATPOSTBRFR,TachoCodes.STATUNKNOWN3,TachoCodes.STATUNKNOWN19,TachoCodes.STATUNKNOWN10};
				case TachoCodes.STATUNKNOWN21:
					return new List<string>{TachoCodes.STATTRG,TachoCodes.STATWORK};
				case TachoCodes.STATUNKNOWN22:
					return new List<string>{TachoCodes.STATBREAK,TachoCodes.STATUNKNOWN23,TachoCodes.STATUNKNOWN15};
				case TachoCodes.STATUNKNOWN23:
					return new List<string>{TachoCodes.STATUNKNOWN25,TachoCodes.STATBREAK,TachoCodes.STATUNKNOWN22,TachoCodes.STATUNKNOWN15};
				case TachoCodes.STATUNKNOWN24:
					return new List<string>{TachoCodes.STATAVAIL,TachoCodes.STATDDRIV,TachoCodes.STATEXIT,TachoCodes.STATENTRY,TachoCodes.STATUNKNOWN25};
				case TachoCodes.STATUNKNOWN25:
					return new List<string>{TachoCodes.STATUNKNOWN23,TachoCodes.STATBREAK,TachoCodes.STATPAUSE,TachoCodes.STATDDRIV,TachoCodes.STATUNKNOWN24,TachoCodes.STATENTRY,TachoCodes.STATEXIT,TachoCodes.STATDRIVETEAM,TachoCodes.STATBINTEAM,TachoCodes.STATAVAIL};
				// Codes without a case, including null, get an empty list, so IsNb returns false
				// for any code that has no case here.
				default:
					return new List<string>();
			}
		}
	}
}
