/*
 * Checks working-time rules on a timeline it rebuilds from raw work blocks and from other work
 * norms' safety breaks. Per day it tests night-shift length, shift length and the breaks within
 * the shift, and per calendar week it tests the total worked time. Its days come from
 * AGPrace-group results, and rest violations already found by the n_561 and n_AETR norms are
 * re-issued as its own messages.
 */
using System;
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;

namespace lornerex.Welmerio.AetrIII.Normy
{
	#region Language files
	/// <summary>
	/// LNG objekt
	/// </summary>
	public static class n_PD_HUN_LNG
	{
		/// <summary>
		/// Localized texts. normaZakonikPrace is the law text every message shares, and the message
		/// entries are templates for AetrUtils.PrepareParams.
		/// </summary>
		public static bbL norma = new bbL(a.cz.닉닉(), a.cz.늍());
		public static bbL normaZakonikPrace = new bbL(a.cz.닉뉪(), a.cz.늍());

		public static bbL n_PD_HUN_msg_PracDobaVTydnuViceNez60Hodin = new bbL(a.cz.늏뉱(), a.cz.늍());
		
		public static bbL n_PD_HUN_msg_DelkaSmenyPrekracuje12Hodin = new bbL(a.cz.닉늣(), a.cz.늍());
		public static bbL n_PD_HUN_msg_DelkaNocniSmenyPrekracuje10Hodin = new bbL(a.cz.늏늝(), a.cz.늍());
		
		public static bbL n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin = new bbL(a.cz.늏늆(), a.cz.늍());
		public static bbL n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin = new bbL(a.cz.늏늊(), a.cz.늍());
		
		public static bbL n_PD_HUN_msg_NeposkytnutiOdpocinkuMeziSmenami = new bbL(a.cz.늏뉻(), a.cz.늍());
		
		public static bbL n_PD_HUN_msg_NeposkytnutiOdpocinkuVTydnu = new bbL(a.cz.늏닛(), a.cz.늍());
	}
	#endregion

	#region Norma
	public class n_PD_HUN : AetrNorma
	{
		public override String Name { get { return a.cz.늂뉬(); } }
		public override String LocCode { get { return a.cz.늌닂(); } }
		public override String Description { get { return n_PD_HUN_LNG.norma; } }
		public override AetrNormaGroup Group { get { return new AGPracovniDoba(); } }
		public static bbVersionText v000 = new bbVersionText(a.cz.늂닌(), a.cz.늂뉫());

		
		
		/// <summary>
		/// Replaces result.Items with work blocks from aetr.Items plus the safety breaks of
		/// AGPrace-group results, then prepares it for the sums used in the tests.
		/// </summary>
		protected override void CopyItems(Aetr aetr, AetrResult result)
		{
			AetrIntervals def = new AetrIntervals();
			AetrItem MinState = null;
			// A block opens at the first item whose type is neither closing type and ends at the
			// next closing-type item. Items in between are skipped, and a block still open after
			// the last item is dropped.
			foreach (AetrItem item in aetr.Items)
			{
				if (MinState == null && (item.Typ != a.cz.닌닇() && item.Typ != a.cz.닌닣())) MinState = item;

				if (MinState != null)
				{
					if (item.Typ == a.cz.닌닇() || item.Typ == a.cz.닌닣())
					{
						def.AddInterval(new AetrInterval(MinState.Time, item.Time));
						MinState = null;
					}
				}
			}

			result.Items.Clear();
			def.SortByCAS_OD(true);
			foreach (AetrInterval interval in def.Items)
			{
				// Each block becomes a work-type start item and a closing-type end item. The end
				// item also carries the block start and sets the last flag.
				result.Items.Add(interval.CAS_OD, interval.CAS_OD, a.cz.닌늀(), false, false, false, 0, false);
				result.Items.Add(interval.CAS_DO, interval.CAS_OD, a.cz.닌닇(), false, false, false, 0, true);
			}
			foreach (AetrResult normaResult in aetr.Results)
			{
				if (normaResult.Norma.Group is AGPrace)
				{
					foreach (AetrBePrestavka prestavka in normaResult.BePrestavky.Items)
					{
						// Only breaks with DOD false are copied, each as a break-type start item
						// and a closing-type end item.
						if (prestavka.DOD == false)
						{
							result.Items.Add(prestavka.CAS_OD, prestavka.CAS_OD, a.cz.늴늛(), false, false, false, 0, false);
							result.Items.Add(prestavka.CAS_DO, prestavka.CAS_OD, a.cz.닌닇(), false, false, false, 0, true);
						}
					}
				}
			}

			result.Items.Prepare(true);
		}



		
		/// <summary>
		/// Makes one day per interval gathered from AetrStart to AetrDODStart of every
		/// AGPrace-group day, so this norm's days follow those norms. Each day ends at its interval
		/// end and is marked as a DOD start.
		/// </summary>
		public override void BuildDays(Aetr aetr, AetrResult result, PlanInfo planInfo)
		{
			result.Days.Clear();
			AetrIntervals intervals = new AetrIntervals();
			foreach (AetrResult normaResult in aetr.Results)
			{
				if (normaResult.Norma.Group is AGPrace)
				{
					foreach (AetrDay AetrDen in normaResult.Days)
					{
						intervals.AddInterval(new AetrInterval(AetrDen.AetrStart, AetrDen.AetrDODStart));
					}
				}
			}

			foreach (AetrInterval interval in intervals.Items)
			{
				AetrDay newDay = new AetrDay(result, interval.CAS_OD);
				newDay.AetrEnd = interval.CAS_DO;
				newDay.AetrEndIsDODStart = true;
				result.Days.Add(newDay);
			}
		}

		public override void FindTods(Aetr aetr, AetrResult result)
		{
		}








		
		/// <summary>
		/// The night window is 00:00 to 04:00 on the calendar date of localDayStart, whatever its
		/// time of day. A day starting at 22:30 gets 00:00 to 04:00 of that same date.
		/// </summary>
		protected override bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
		{
			localCAS_OD = new DateTime(localDayStart.Year, localDayStart.Month, localDayStart.Day, 0, 0, 0);
			localCAS_DO = new DateTime(localDayStart.Year, localDayStart.Month, localDayStart.Day, 4, 0, 0);
			return true;
		}
		
		public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
		// Test denni
		{
			double nocniSmenyMin = result.NocniSmeny.Sum(day.AetrStart, day.AetrDODStart);
			// Worked minutes count three item types, including the work and break items written by
			// CopyItems.
			double praceMin = result.Items.Sum(day.AetrStart, day.AetrDODStart, new string[] { a.cz.닌늢(), a.cz.닌늀(), a.cz.늴늛() }, a.cz.닌닇());
			// Needs some night minutes and more than 600 worked minutes, and reports the whole
			// worked time. The 720 check below is separate, so a 750-minute day with night work
			// raises both messages.
			if (nocniSmenyMin > 0 && praceMin > 600)
			{
				result.Messages.Add(new n_PD_HUN_msg_DelkaNocniSmenyPrekracuje10Hodin(day.AetrStart, day.AetrDODStart, praceMin));
			}

			if (praceMin > 12 * 60)
			{
				result.Messages.Add(new n_PD_HUN_msg_DelkaSmenyPrekracuje12Hodin(day.AetrStart, day.AetrDODStart, praceMin));
			}


			AetrBezpecnostniPrestavky testBePr;
			// Only strictly more than 540 minutes selects the 45-minute rules; exactly 540 uses
			// the 30-minute ones.
			if (praceMin > 9*60)
			{
				testBePr = new BePrestavky9();
			}else{
				testBePr = new BePrestavky6();
			}
			testBePr.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, false);
		}
		
		/// <summary>
		/// Break rules up to 9 hours: 30 minutes, either whole or as two 15-minute parts.
		/// </summary>
		class BePrestavky6 : AetrBezpecnostniPrestavky
		{
			protected override bool JeToPrestavka(string TYP, bool OSADKA)
			{
				return (TYP == a.cz.늴늞() || TYP == a.cz.닌닇() || TYP == a.cz.늴늛());
			}
			/// <summary>
			/// Only work-type items add minutes. The rule breaks when the running sum plus the item
			/// exceeds 360, for example 300 + 90 = 390. Other items add 0 and break the rule only
			/// once the sum is already past 360.
			/// </summary>
			protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
			{
				if (item.Typ == a.cz.닌늀())
				{
					double prace = item.MinuteLength;
					porusenaNorma = state.SumPrace + prace > 360;
					return item.MinuteLength;
				}
				else
				{
					porusenaNorma = state.SumPrace > 360;
					return 0;
				}
			}
			
			/// <summary>
			/// A piece of 30 or more counts 30 and may close the block. A piece of 15 to 29 counts
			/// 15 and may close it only once 15 are recorded. Anything shorter counts 0. The last
			/// item always closes with 30.
			/// </summary>
			protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
			{
				if (lastItem)
				{
					muzeUzavritBlok = true;
					musiUzavritBlok = true;
					return 30;
				}
				else if(minuteLenght >= 30)
				{
					muzeUzavritBlok = true;
					musiUzavritBlok = false;
					return 30;
				}
				else if(minuteLenght >= 15)
				{
					muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
					musiUzavritBlok = false;
					return 15;
				}
				else
				{
					muzeUzavritBlok = false;
					musiUzavritBlok = false;
					return 0;
				}
			}
			/// <summary>
			/// One break of 30 or more is kept alone. Otherwise the first two are kept and the
			/// second is cut to 15.
			/// </summary>
			protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
			{
				if (BePrestavky.Items.Count <= 1) return;
				BePrestavky.SortByCAS_OD(false);
				if (BePrestavky.Items[0].MinuteLength >= 30) //muze buty jenom 30min
				{
					BePrestavky.PonechPouzePrvnich(1);
				}
				else
				{
					BePrestavky.PonechPouzePrvnich(2);
					BePrestavky.Items[1].MinuteLength = 15;
				}
			}
			protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
			{
				norma.AddMessage(aetr, result, new n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace));
			}
		}
		/// <summary>
		/// Break rules over 9 hours: 45 minutes, either whole or built from pieces.
		/// </summary>
		class BePrestavky9 : AetrBezpecnostniPrestavky
		{
			protected override bool JeToPrestavka(string TYP, bool OSADKA)
			{
				return (TYP == a.cz.늴늞() || TYP == a.cz.닌닇() || TYP == a.cz.늴늛());
			}
			protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
			{
				if (item.Typ == a.cz.닌늀())
				{
					double prace = item.MinuteLength;
					porusenaNorma = state.SumPrace + prace > 360;
					return item.MinuteLength;
				}
				else
				{
					porusenaNorma = state.SumPrace > 360;
					return 0;
				}
			}
			
			/// <summary>
			/// Pieces count 45, 30 or 15. A 30 may close the block after 15 are recorded, and a 15
			/// may close it after 30, so 30 + 15 reaches 45. The last item always closes with 45.
			/// </summary>
			protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
			{
				if (lastItem)
				{
					muzeUzavritBlok = true;
					musiUzavritBlok = true;
					return 45;
				}
				else if(minuteLenght >= 45)
				{
					muzeUzavritBlok = true;
					musiUzavritBlok = false;
					return 45;
				}
				else if(minuteLenght >= 30)
				{
					muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
					musiUzavritBlok = false;
					return 30;
				}
				else if(minuteLenght >= 15)
				{
					muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 30;
					musiUzavritBlok = false;
					return 15;
				}
				else
				{
					muzeUzavritBlok = false;
					musiUzavritBlok = false;
					return 0;
				}
			}
			protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
			{
				if (BePrestavky.Items.Count <= 1) return;
				BePrestavky.SortByCAS_OD(false);
				if (BePrestavky.Items[0].MinuteLength >= 45) //muze buty jenom 45min
				{
					BePrestavky.PonechPouzePrvnich(1);
				}
				else
				{
					// If the first two reach 45, both are kept, and the second is cut to 15 when
					// the first is at least 30. Otherwise up to three are kept at 15 each, so 20
					// and 20 become 15 and 15.
					if (BePrestavky.Items[0].MinuteLength + BePrestavky.Items[1].MinuteLength >= 45)
					{
						BePrestavky.PonechPouzePrvnich(2);
						if (BePrestavky.Items[0].MinuteLength >= 30)
						{
							BePrestavky.Items[1].MinuteLength = 15;
						}
					}
					else
					{
						BePrestavky.PonechPouzePrvnich(3);
						BePrestavky.Items[0].MinuteLength = 15;
						BePrestavky.Items[1].MinuteLength = 15;
						if (BePrestavky.Items.Count > 2) BePrestavky.Items[2].MinuteLength = 15;
					}
				}
			}
			protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
			{
				norma.AddMessage(aetr, result, new n_PD_HUN_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace));
			}
		}


		public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
		// Test tydeni
		{
			// Sums work and break minutes over the UTC calendar week. More than 3600, that is 60
			// hours, raises the message.
			double prace = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd, new string[] { a.cz.닌늀(), a.cz.늴늛() }, String.Empty);
			if (prace > 60 * 60)
			{
				result.Messages.Add(new n_PD_HUN_msg_PracDobaVTydnuViceNez60Hodin(week.UTCKalendStart, week.UTCKalendEnd, prace));
			}
		}
		
		public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
		// Test nahrad
		{
		}

		public override void Test(Aetr aetr, AetrResult result, PlanInfo planInfo)
		// Tests
		{
			result.Messages.Clear();
			// Rest messages already in aetr.Messages from the n_561 and n_AETR norms are re-issued
			// as weekly rest messages. Each keeps the same span and severity and holds the source
			// as a detail, and is added only where this norm is active at the message end.
			foreach (AetrMessage msg in aetr.Messages.GetMessages(new Type[] {
					typeof(n_561_msg_PrekrocenaDobaMeziTOD),
					typeof(n_561_msg_PrekrocenaDobaMeziTODnepravidelna),
					typeof(n_561_msg_DvaZkraceneTOD),
					typeof(n_561_msg_NenalezenaNahradaOdpocinku),	
					
					typeof(n_AETR_msg_PrekrocenaDobaMeziTOD),
					typeof(n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna),
					typeof(n_AETR_msg_DvaZkraceneTOD),
					typeof(n_AETR_msg_NenalezenaNahradaOdpocinku),
				}))
			{
				if (NormaAktivniWithoutAttribute(aetr, msg.CAS_DO)){
					result.Messages.Add(new n_PD_HUN_msg_NeposkytnutiOdpocinkuVTydnu(msg.CAS_OD, msg.CAS_DO, msg.Zavaznost, msg));
				}
			}
			// Daily rest messages become rest-between-shifts messages in the same way.
			foreach (AetrMessage msg in aetr.Messages.GetMessages(new Type[] {
					typeof(n_561_msg_DobaOdpocinkuPod9Hodin),
					typeof(n_561_msg_DobaOdpocinku30Pod9Hodin),
					typeof(n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x),
					typeof(n_561_msg_DobaOdpocinku30Pod9Hodin),
					
					typeof(n_AETR_msg_DobaOdpocinkuPod9Hodin),
					typeof(n_AETR_msg_DobaOdpocinku30Pod9Hodin),
					typeof(n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x),
				}))
			{
				if (NormaAktivniWithoutAttribute(aetr, msg.CAS_DO)){
					result.Messages.Add(new n_PD_HUN_msg_NeposkytnutiOdpocinkuMeziSmenami(msg.CAS_OD, msg.CAS_DO, msg.Zavaznost, msg));
				}
			}
			
			
			
			base.Test(aetr, result, planInfo);
		}
	}
	#endregion
}
