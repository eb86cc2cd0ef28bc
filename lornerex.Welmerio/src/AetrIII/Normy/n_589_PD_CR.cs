/*
 * Checks working time under the 589_2002 labour norm. CopyItems rebuilds the result's items as
 * work blocks taken from the record's start/end pairs, plus the non-DOD safety breaks from results
 * in the AGPrace group. BuildDays turns the days of those same results into this norm's days.
 * TestDay sums result.Items over each day, and TestKalendWeek sums them over each calendar week,
 * so both read what CopyItems stored. Test clears the messages, re-issues matching rest messages
 * from the 561 and AETR norms as this norm's violations, and then hands over to the base Test.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Labour-code norm in the AGPracovniDoba group; it reports under the name 589_2002 and takes
    /// its description from n_589_PD_CR_LNG.norma.
    /// </summary>
    public class n_589_PD_CR : AetrNorma
    {
        public override string Name
        {
            get { return "589_2002"; }
        }

        public override string LocCode
        {
            get { return "_589_2002"; }
        }

        public override string Description
        {
            get { return n_589_PD_CR_LNG.norma; }
        }

        public override AetrNormaGroup Group
        {
            get { return new AGPracovniDoba(); }
        }

        /// <summary>
        /// Pairs the first non-end item after a closed interval with the next HOUR_END or
        /// HOUR_END_TWOYEAR to form one interval. Later starts before that end do not move the
        /// interval's start. An end with no open start is skipped, and a start still open when the
        /// list runs out produces no interval.
        /// </summary>
        protected override void CopyItems(Aetr aetr, AetrResult result)
        {
            AetrIntervals intervals = new AetrIntervals();
            AetrItem lastStart = null;
            foreach (AetrItem item in aetr.Items)
            {
                if (lastStart == null && item.Typ != AetrConsts.HOUR_END && item.Typ != AetrConsts.HOUR_END_TWOYEAR) lastStart = item;
                if (lastStart != null)
                {
                    if (item.Typ == AetrConsts.HOUR_END || item.Typ == AetrConsts.HOUR_END_TWOYEAR)
                    {
                        intervals.AddInterval(new AetrInterval(lastStart.Time, item.Time));
                        lastStart = null;
                    }
                }
            }

            // The intervals are already collected from aetr.Items, so clearing here only discards
            // the result's previous items.
            result.Items.Clear();

            intervals.SortByCAS_OD(true);
            foreach (AetrInterval interval in intervals.Items)
            {
                // Each interval becomes an HOUR_START at its start and an HOUR_END at its end;
                // both items get CAS_OD as their second argument, and only the end item gets true
                // as its last argument.
                result.Items.Add(interval.CAS_OD, interval.CAS_OD, AetrConsts.HOUR_START, false, false, false, 0, false);
                result.Items.Add(interval.CAS_DO, interval.CAS_OD, AetrConsts.HOUR_END, false, false, false, 0, true);
            }

            // Safety breaks not marked DOD, from every result in the AGPrace group, are added as a
            // BE_BREAK closed by an HOUR_END, so a break forms its own block next to the work
            // blocks.
            foreach (AetrResult result_item in aetr.Results)
                if (result_item.Norma.Group is AGPrace)
                    foreach (AetrBePrestavka bePrestavka in result_item.BePrestavky.Items)
                        if (!bePrestavka.DOD)
                        {
                            result.Items.Add(bePrestavka.CAS_OD, bePrestavka.CAS_OD, AetrConsts.BE_BREAK, false, false, false, 0, false);
                            result.Items.Add(bePrestavka.CAS_DO, bePrestavka.CAS_OD, AetrConsts.HOUR_END, false, false, false, 0, true);
                        }

            // Prepare runs once, after all work and break items are added.
            result.Items.Prepare(true);
        }

        /// <summary>
        /// Builds one day for each interval running from AetrStart to AetrDODStart of every day of
        /// every AGPrace result. The day ends at the interval end, and that end is flagged as the
        /// start of the DOD. Days are rebuilt from scratch on each call.
        /// </summary>
        public override void BuildDays(Aetr aetr, AetrResult result, AetrNorma.PlanInfo planInfo)
        {
            result.Days.Clear();

            AetrIntervals intervals = new AetrIntervals();
            foreach (AetrResult result_item in aetr.Results)
                if (result_item.Norma.Group is AGPrace)
                    foreach (AetrDay day in result_item.Days)
                        intervals.AddInterval(new AetrInterval(day.AetrStart, day.AetrDODStart));

            foreach (AetrInterval interval in intervals.Items)
            {
                AetrDay day = new AetrDay(result, interval.CAS_OD);
                day.AetrEnd = interval.CAS_DO;
                day.AetrEndIsDODStart = true;
                result.Days.Add(day);
            }
        }

        public override void FindTods(Aetr aetr, AetrResult result)
        {
        }

        /// <summary>
        /// The window for the day that starts on date D runs from 22:00 on D-1 to 06:00 on D; for
        /// example, a localDayStart of 05:30 on D gives 22:00 the evening before to 06:00 on D.
        /// </summary>
        protected override bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
        {
            // (3) Noční práce je práce vykonávaná v době od 22,00 hod. do 6,00 hod.
            localCAS_OD = localDayStart.AddDays(-1);
            // Rebuilding from year, month and day drops the time of day, so only the date of
            // localDayStart matters.
            localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);
            localCAS_DO = localDayStart;
            localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 6, 0, 0);
            return true;
        }

        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            // Both sums cover the span from the day's AetrStart to AetrDODStart. The second sum
            // counts HOUR_START, BE_BREAK and TR_BREAK items up to their HOUR_END, so breaks are
            // part of the shift length.
            double sumNocni = result.NocniSmeny.Sum(day.AetrStart, day.AetrDODStart);
            double sumAll = result.Items.Sum(day.AetrStart, day.AetrDODStart, new string[] { AetrConsts.HOUR_START, AetrConsts.BE_BREAK, AetrConsts.TR_BREAK }, AetrConsts.HOUR_END);

            // This check applies only when some night minutes fall inside the shift. For example,
            // an 11-hour shift with 30 minutes after 22:00 gives sumAll 660 > 600, and a message
            // is raised.
            if (sumNocni > 0 && sumAll > 10 * 60)
                result.Messages.Add(new n_589_PD_CR_msg_DelkaNocniSmenyPrekracuje10Hodin(day.AetrStart, day.AetrDODStart, sumAll));

            // The limit is 780 minutes. A night shift of 800 minutes raises both this message and
            // the 10-hour one.
            if (sumAll > 13 * 60)
                result.Messages.Add(new n_589_PD_CR_msg_DelkaSmenyPrekracuje13Hodin(day.AetrStart, day.AetrDODStart, sumAll));

            Common.AetrBezpecnostniPrestavky typPrestavek = null;
            // Shifts over 540 minutes use the Smena4_5 break rules (45 minutes of breaks); exactly
            // 540 minutes or less uses Smena9 (30 minutes).
            if (sumAll > 9 * 60)
                typPrestavek = new n_589_PD_CR_BP_Smena4_5();
            else
                typPrestavek = new n_589_PD_CR_BP_Smena9();

            typPrestavek.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, false);
        }

        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            // Unlike the daily sum, this one counts only HOUR_START and BE_BREAK items and passes
            // an empty end type.
            double sumAll = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd, new string[] { AetrConsts.HOUR_START, AetrConsts.BE_BREAK }, "");

            // The limits are 2400 minutes (40 h) and 3600 minutes (60 h), so a week of 3700
            // minutes raises both messages.
            if (sumAll > 2400)
                result.Messages.Add(new n_589_PD_CR_msg_PracDobaVTydnuViceNez40Hodin(week.UTCKalendStart, week.UTCKalendEnd, sumAll));

            if (sumAll > 3600)
                result.Messages.Add(new n_589_PD_CR_msg_PracDobaVTydnuViceNez60Hodin(week.UTCKalendStart, week.UTCKalendEnd, sumAll));
        }

        public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {
        }

        public override void Test(Aetr aetr, AetrResult result, AetrNorma.PlanInfo planInfo)
        {
            // Clearing first keeps repeated runs from piling up copies of the same messages.
            result.Messages.Clear();

            // Weekly-rest messages from the 561 and AETR norms are re-issued only where this norm
            // is active at the message's CAS_DO. Each keeps its interval and severity and carries
            // the original as its detail message.
            foreach (AetrMessage msg in aetr.Messages.GetMessages(typeof(n_561_msg_PrekrocenaDobaMeziTOD), typeof(n_561_msg_PrekrocenaDobaMeziTODnepravidelna), typeof(n_561_msg_DvaZkraceneTOD), typeof(n_561_msg_NenalezenaNahradaOdpocinku), typeof(n_AETR_msg_PrekrocenaDobaMeziTOD), typeof(n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna), typeof(n_AETR_msg_DvaZkraceneTOD), typeof(n_AETR_msg_NenalezenaNahradaOdpocinku)))
                if (NormaAktivniWithoutAttribute(aetr, msg.CAS_DO))
                    result.Messages.Add(new n_589_PD_CR_msg_NeposkytnutiOdpocinkuVTydnu(msg.CAS_OD, msg.CAS_DO, msg.Zavaznost, msg));

            // Daily-rest messages from the same two norms are wrapped the same way, as rest not
            // given between shifts.
            foreach (AetrMessage msg in aetr.Messages.GetMessages(typeof(n_561_msg_DobaOdpocinkuPod9Hodin), typeof(n_561_msg_DobaOdpocinku30Pod9Hodin), typeof(n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x), typeof(n_561_msg_DobaOdpocinku30Pod9Hodin), typeof(n_AETR_msg_DobaOdpocinkuPod9Hodin), typeof(n_AETR_msg_DobaOdpocinku30Pod9Hodin), typeof(n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x)))
                if (NormaAktivniWithoutAttribute(aetr, msg.CAS_DO))
                    result.Messages.Add(new n_589_PD_CR_msg_NeposkytnutiOdpocinkuMeziSmenami(msg.CAS_OD, msg.CAS_DO, msg.Zavaznost, msg));

            // The base Test runs only after the re-wrapped messages are in place.
            base.Test(aetr, result, planInfo);
        }
    }
}
