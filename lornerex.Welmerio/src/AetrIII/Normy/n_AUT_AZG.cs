/*
 * Applies working-time limits to periods marked as calendar substitute. CopyItems reduces the
 * input to pairs of start and end markers. BuildDays takes its days from the work days found by
 * results whose norm belongs to the AGPrace group. The tests then flag days over 13 or 15 hours,
 * excluding rest. They also flag weeks over 60 hours of substitute time, and weeks in which some
 * result holds more than three n_561 extended-driving messages. Test clears earlier messages
 * before delegating to the base, so a rerun does not pile up duplicates.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
	public class n_AUT_AZG : AetrNorma

	{
		public override string Name { get => n_AUT_AZG_Norma.NAZEV; }
		public override string LocCode { get => n_AUT_AZG_Norma.KOD; }
		public override string Description { get => n_AUT_AZG_LNG.norma; }
		public override AetrNormaGroup Group => new AGPracovniDoba();

		/// <summary>
		/// Pairs each end marker with the first item seen since the previous end marker. Items that
		/// follow the last end marker form no interval and are lost. For example, items at 08:00,
		/// 09:00 and an end marker at 17:00 yield the interval 08:00–17:00.
		/// </summary>
		protected override void CopyItems(Aetr aetr, AetrResult result)
		{
			AetrIntervals ivals = new AetrIntervals();
			AetrItem start = null;
			foreach (AetrItem item in aetr.Items)
			{
				// The start is taken only while none is open, so later items inside the same span
				// do not move it.
				if (start == null && item.Typ != AXT_CAST.KONEC_KALEND_NAHRADA.Cast())
					start = item;
				if (start != null && item.Typ == AXT_CAST.KONEC_KALEND_NAHRADA.Cast())
				{
					ivals.AddInterval(new AetrInterval(start.Time, item.Time));
					start = null;
				}
			}

			// The input items are replaced entirely; only the rebuilt marker pairs remain in the
			// result.
			result.Items.Clear();
			ivals.SortByCAS_OD(true);
			foreach (AetrInterval ival in ivals.Items)
			{
				result.Items.Add(ival.CAS_OD, ival.CAS_OD, AXT_CAST.KALEND_NAHRADA.Cast(), false, false, false, 0, false);
				result.Items.Add(ival.CAS_DO, ival.CAS_OD, AXT_CAST.KONEC_KALEND_NAHRADA.Cast(), false, false, false, 0, true);
			}

			result.Items.Prepare(true);
		}

		public override void BuildDays(Aetr aetr, AetrResult result, PlanInfo planInfo)
		{
			// Days are rebuilt from scratch on each call.
			result.Days.Clear();

			AetrIntervals ivalsDdr = new AetrIntervals();
			// zalozeni den k testovani vsechny intervaly prace v kalendarni nahrade
			foreach (AetrResult pres in aetr.Results)
			{
				// Only results of work-group norms supply days, for example n_CZ13. Each day spans
				// from its start to the start of its daily rest.
				if (!(pres.Norma.Group is AGPrace)) continue;
				foreach (AetrDay pracDen in pres.Days)
					ivalsDdr.AddInterval(new AetrInterval(pracDen.AetrStart, pracDen.AetrDODStart));
			}

			foreach (AetrInterval ddrIval in ivalsDdr.Items)
			{
				AetrDay day = new AetrDay(result, ddrIval.CAS_OD);
				day.AetrEnd = ddrIval.CAS_DO;
				// The day ends where its daily rest begins, not at the next day's start.
				day.AetrEndIsDODStart = true;
				result.Days.Add(day);
			}
		}

		public override void FindTods(Aetr aetr, AetrResult result)
		{
		}

		protected override bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
		{
			// The night interval is midnight to 04:00 on the date of localDayStart, whatever its
			// time of day. The new DateTime values have Unspecified kind, and the method reports
			// success unconditionally.
			localCAS_OD = localDayStart;
			localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 0, 0, 0);
			localCAS_DO = localDayStart;
			localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 04, 0, 0);
			return true;
		}

		public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
		{
			// Minutes are the span up to the daily rest, minus the ODPOCINEK minutes summed inside
			// it. For example, 06:00–21:00 is 900 minutes; less 60 minutes of rest gives 840,
			// which exceeds 780 and raises only the 13-hour finding.
			double minutes = (day.AetrDODStart - day.AetrStart).TotalMinutes - result.Items.Sum(day.AetrStart, day.AetrDODStart, new string[] { AXT_CAST.ODPOCINEK.Cast() }, AXT_CAST.KONEC_KALEND_NAHRADA.Cast());

			if (minutes > 13 * 60)
				result.Messages.Add(new n_AUT_AZG_msg_DelkaVykonuPrekracuje13Hodin(day.AetrStart, day.AetrDODStart, minutes));
			if (minutes > 15 * 60)
				result.Messages.Add(new n_AUT_AZG_msg_DelkaVykonuPrekracuje15Hodin(day.AetrStart, day.AetrDODStart, minutes));
		}

		public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
		{
			// Only substitute-time minutes inside the calendar week are summed, and 3600 is the
			// 60-hour limit.
			double minutes = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd, new string[] { AXT_CAST.KALEND_NAHRADA.Cast() }, string.Empty);
			if (minutes > 3600)
				result.Messages.Add(new n_AUT_AZG_msg_PracDobaVTydnuViceNez60Hodin(week.UTCKalendStart, week.UTCKalendEnd, minutes));


			// Counts the n_561 messages for the week, taken from the result that holds the most of them.
			AetrMessages msgs = result.Messages.GetMessages(week.UTCKalendStart, week.UTCKalendEnd, typeof(n_561_msg_DobaRizeniProdlouzenaNad9Hodin));
			foreach (AetrResult pres in aetr.Results)
			{
				// The own result was already counted above, so it is skipped. Strict comparison
				// keeps the first result found when two hold equal counts.
				if (pres == result) continue;
				AetrMessages pmsgs = pres.Messages.GetMessages(week.UTCKalendStart, week.UTCKalendEnd, typeof(n_561_msg_DobaRizeniProdlouzenaNad9Hodin));
				if (pmsgs.Count > msgs.Count)
					msgs = pmsgs;
			}
			// More than three means at least four, and the whole list travels with the new
			// message.
			if (msgs.Count > 3)
				result.Messages.Add(new n_AUT_AZG_msg_ViceNez3ProdlouzeneDobyVykonu(week.UTCKalendStart, week.UTCKalendEnd, msgs));
		}

		public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
		{
		}

		public override void Test(Aetr aetr, AetrResult result, PlanInfo planInfo)
		{
			// Clearing before the base call keeps messages from earlier runs out of this result.
			result.Messages.Clear();
			base.Test(aetr, result, planInfo);
		}

	}
}
