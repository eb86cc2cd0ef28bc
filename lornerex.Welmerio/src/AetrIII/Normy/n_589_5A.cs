/*
 * Checks a driver's working time against weekly limits, shift-length limits and required breaks
 * within a shift, and reports each breach as a graded message. CopyItems rebuilds this norm's
 * timeline from the raw record and from the breaks found by results whose group is AGPrace.
 * BuildDays takes its shift boundaries from those same results. TestDay and TestKalendWeek then
 * sum that timeline per shift and per calendar week. Test also wraps rest-period messages that
 * other norms have already left in aetr.Messages. So the AGPrace results and those messages must
 * exist before this norm runs.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Norm class that plugs into the AetrNorma pipeline by overriding its item-copying,
    /// day-building and testing hooks; the nested break checkers and the message classes below
    /// supply the per-rule logic.
    /// </summary>
    public class n_589_5A : AetrNorma
    {
        /// <summary>
        /// Name and LocCode return the same literal, which is also the ZakonKod of every message
        /// derived from n_589_5A_message.
        /// </summary>
        public override string Name
        {
            get { return "< > Max: 40 / 60 hodin a Direktivy 89/391EHS a 89/654/EHS"; }
        }
        public override string LocCode
        {
            get { return "< > Max: 40 / 60 hodin a Direktivy 89/391EHS a 89/654/EHS"; }
        }
        public override String Description
        {
            get { return n_589_5A_LNG.norma; }
        }

        public override AetrNormaGroup Group
        {
            get { return new AGPracovniDoba(); }
        }

        /// <summary>
        /// Replaces result.Items with one PRACE/OSADKA pair per work block, then overlays breaks
        /// taken from AGPrace results. A block starts at the first item that is neither OSADKA nor
        /// KONEC and ends at the time of the next OSADKA or KONEC item. Example: items A(6:00),
        /// B(8:00), OSADKA(10:00) give one block from 6:00 to 10:00; B only extends it. A block
        /// still open after the last item is never closed, so it is not added.
        /// </summary>
        protected override void CopyItems(Aetr aetr, AetrResult result)
        {
            // Collects the blocks first so they can be sorted before result.Items is filled.
            AetrIntervals intervals = new AetrIntervals();

            // Holds the item that opened the current block, or null while no block is open.
            AetrItem lastItemOrOSADKAZACATEK = null;

            foreach (AetrItem item in aetr.Items)
            {
                // OSADKA and KONEC can only close a block, never open one, so a run of them in a
                // row adds nothing.
                if (lastItemOrOSADKAZACATEK == null && item.Typ != AetrPolozkyTyp.OSADKA && item.Typ != AetrPolozkyTyp.KONEC)
                {
                    lastItemOrOSADKAZACATEK = item;
                }

                if (lastItemOrOSADKAZACATEK != null)
                {
                    // Closing at the same item that might have opened one is impossible, because
                    // the opening test above excludes these two types.
                    if (item.Typ == AetrPolozkyTyp.OSADKA || item.Typ == AetrPolozkyTyp.KONEC)
                    {
                        intervals.AddInterval(new AetrInterval(lastItemOrOSADKAZACATEK.Time, item.Time));
                        lastItemOrOSADKAZACATEK = null;
                    }
                }
            }
            
            // Clearing after the scan keeps result.Items free of items from an earlier call, since
            // this method rebuilds the whole list.
            result.Items.Clear();
            // Orders the blocks by start time before they are written, so the PRACE items go in by
            // CAS_OD.
            intervals.SortByCAS_OD(true);
            
            foreach (var interval in intervals.Items)
            {
                // Each block becomes a PRACE item at its start and an OSADKA item at its end. Both
                // carry the block start as their second argument; only the OSADKA item gets true
                // as its last flag.
                result.Items.Add(interval.CAS_OD, interval.CAS_OD, AetrPolozkyTyp.PRACE, false, false, false, 0.0, false);
                result.Items.Add(interval.CAS_DO, interval.CAS_OD, AetrPolozkyTyp.OSADKA, false, false, false, 0.0, true);
            }
            
            // Breaks are not read from the raw record but copied from the BePrestavky of every
            // result whose norm group is AGPrace.
            foreach (AetrResult row in aetr.Results)
            {
                if (row.Norma.Group is AGPrace)
                {
                    foreach (AetrBePrestavka bePrestavka in row.BePrestavky.Items)
                    {
                        // Breaks flagged DOD are skipped; the others are added as a
                        // PRESTAVKA/OSADKA pair, the same way as the work blocks.
                        if (!bePrestavka.DOD)
                        {
                            result.Items.Add(bePrestavka.CAS_OD, bePrestavka.CAS_OD, AetrPolozkyTyp.PRESTAVKA, false, false, false, 0.0, false);
                            result.Items.Add(bePrestavka.CAS_DO, bePrestavka.CAS_OD, AetrPolozkyTyp.OSADKA, false, false, false, 0.0, true);
                        }
                    }
                }
            }
            // Called once after all PRACE and PRESTAVKA pairs are in, so both kinds of item are
            // handed to Prepare together.
            result.Items.Prepare(true);
        }

        /// <summary>
        /// Derives this norm's days from the AGPrace results: one AetrDay per day found there,
        /// spanning AetrStart to AetrDODStart. With no AGPrace results, result.Days stays empty,
        /// and so no TestDay checks run on it.
        /// </summary>
        public override void BuildDays(Aetr aetr, AetrResult result, PlanInfo planInfo)
        { 
            result.Days.Clear();
            
            AetrIntervals intervals = new AetrIntervals();

            // Days are taken from every AGPrace result in turn; the intervals are not sorted here,
            // unlike in CopyItems.
            foreach (AetrResult row in aetr.Results)
            {
                if (row.Norma.Group is AGPrace)
                {
                    foreach (AetrDay day in row.Days)
                    {
                        intervals.AddInterval(new AetrInterval(day.AetrStart, day.AetrDODStart));
                    }
                }
            }

            // Each day's end is set to the interval end and marked as a DOD start, which matches
            // how the interval was built from AetrDODStart.
            foreach (AetrInterval interval in intervals.Items)
            {
                AetrDay aetrDay = new AetrDay(result, interval.CAS_OD);
                aetrDay.AetrEnd = interval.CAS_DO;
                aetrDay.AetrEndIsDODStart = true;
                result.Days.Add(aetrDay);
            }
        }

        /// <summary>
        /// Left empty, so this norm looks for no daily rest periods of its own; rest breaches come
        /// only from the messages wrapped in Test.
        /// </summary>
        public override void FindTods(Aetr aetr, AetrResult result)
        {
        }

        /// <summary>
        /// Defines the night window for a local day as 22:00 of the previous calendar day to 06:00
        /// of that day, and always reports that one exists. Example: for a localDayStart on day 5,
        /// the window runs from 22:00 on day 4 to 06:00 on day 5. Any time-of-day part of
        /// localDayStart is dropped, because only its year, month and day are used.
        /// </summary>
        protected override bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
        {
            // Goes back one day before rebuilding at 22:00, so a month or year boundary is handled
            // by AddDays rather than by arithmetic on Day.
            localCAS_OD = localDayStart.AddDays(-1);
            localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);

            // The new DateTime values are built from year, month, day, hour, minute and second, so
            // their Kind is Unspecified whatever Kind localDayStart had.
            localCAS_DO = localDayStart;
            localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 6, 0, 0);

            return true;
        }

        /// <summary>
        /// Checks one shift for night-shift length, total length and required breaks. The two
        /// length checks are independent, so a long night shift can produce both messages.
        /// </summary>
        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            // Any night-shift minutes at all inside the shift turn on the 10-hour night limit
            // below.
            double delkaNocniSmeny = result.NocniSmeny.Sum(day.AetrStart, day.AetrDODStart);
            // Shift length counts driving (PREJEZD), work and break items together. This is
            // broader than the weekly sum, which leaves out PREJEZD.
            double delkaSmeny = result.Items.Sum(day.AetrStart, day.AetrDODStart, new string[] { AetrPolozkyTyp.PREJEZD, AetrPolozkyTyp.PRACE, AetrPolozkyTyp.PRESTAVKA }, AetrPolozkyTyp.OSADKA);

            // Strictly over 600 minutes: a night shift of exactly 10:00 passes.
            if (delkaNocniSmeny > 0 && delkaSmeny > 600.0)
            {
                result.Messages.Add(new n_589_5A_msg_DelkaNocniSmenyPrekracuje10Hodin(day.AetrStart, day.AetrDODStart, delkaSmeny));
            }

            // 780 minutes is 13 hours. Example: a 13:30 shift with night minutes gets both this
            // message and the night-shift one.
            if (delkaSmeny > 60 * 13)
            {
                result.Messages.Add(new n_589_5A_msg_DelkaSmenyPrekracuje13Hodin(day.AetrStart, day.AetrDODStart, delkaSmeny));
            }

            AetrBezpecnostniPrestavky bePrestavky = null;
            // The break regime depends on shift length: over 540 minutes uses n_589_5A_9 (45
            // minutes of breaks), while exactly 540 or less uses n_589_5A_Pod9 (30 minutes).
            if (delkaSmeny > 60 * 9)
            {
                bePrestavky = new n_589_5A_9();
            }
            else
            {
                bePrestavky = new n_589_5A_Pod9();
            }
            bePrestavky.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, false);
        }

        /// <summary>
        /// Sums work and break items over the calendar week, without driving, and compares the
        /// total with the 40-hour and 60-hour limits. Above 60 hours both messages are added, one
        /// as a warning and one as an error.
        /// </summary>
        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            // An empty string is passed as the last argument here, where TestDay passes OSADKA.
            double delkaTydnePracovnichDob = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd, new string[] { AetrPolozkyTyp.PRACE, AetrPolozkyTyp.PRESTAVKA }, string.Empty);

            // 2400 minutes; a week of exactly 40:00 produces no message.
            if (delkaTydnePracovnichDob > 40 * 60)
            {
                result.Messages.Add(new n_589_5A_msg_PracDobaVTydnuViceNez40Hodin(week.UTCKalendStart, week.UTCKalendEnd, delkaTydnePracovnichDob));
            }

            // 3600 minutes; checked separately, not as an else branch, so a 65-hour week yields
            // two messages.
            if (delkaTydnePracovnichDob > 60 * 60)
            {
                result.Messages.Add(new n_589_5A_msg_PracDobaVTydnuViceNez60Hodin(week.UTCKalendStart, week.UTCKalendEnd, delkaTydnePracovnichDob));
            }
        }

        /// <summary>
        /// Left empty, so this norm raises nothing about compensation.
        /// </summary>
        public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {
        }

        /// <summary>
        /// Turns rest-period messages already raised by other norms into messages of this norm,
        /// then runs the base tests. Only messages present in aetr.Messages at this point are
        /// wrapped.
        /// </summary>
        public override void Test(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            // Clearing first means that wrappers and messages from an earlier run of Test on this
            // result are not kept.
            result.Messages.Clear();

            // Weekly-rest messages from both the n_561 and n_AETR families become
            // NeposkytnutiOdpocinkuVTydnu, each keeping the original message's severity and
            // holding it as a detail message.
            AetrMessages list = aetr.Messages.GetMessages(new Type[]{
                                                   typeof(n_561_msg_PrekrocenaDobaMeziTOD),
                                                   typeof(n_561_msg_PrekrocenaDobaMeziTODnepravidelna),
                                                   typeof(n_561_msg_DvaZkraceneTOD),
                                                   typeof(n_561_msg_NenalezenaNahradaOdpocinku),
                                                   typeof(n_AETR_msg_PrekrocenaDobaMeziTOD),
                                                   typeof(n_AETR_msg_PrekrocenaDobaMeziTODnepravidelna),
                                                   typeof(n_AETR_msg_DvaZkraceneTOD),
                                                   typeof(n_AETR_msg_NenalezenaNahradaOdpocinku) });

            foreach (AetrMessage message in list)
            {
                // A message is wrapped only if this norm is active at the message's end time
                // CAS_DO.
                if (NormaAktivniWithoutAttribute(aetr, message.CAS_DO))
                    result.Messages.Add(new n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu(message.CAS_OD, message.CAS_DO, message.Zavaznost, message));
            }

            // Daily-rest messages go through the same wrapping, but become
            // NeposkytnutiOdpocinkuMeziSmenami.
            list = aetr.Messages.GetMessages(new Type[]{
                                                   typeof(n_561_msg_DobaOdpocinkuPod9Hodin),
                                                   typeof(n_561_msg_DobaOdpocinku30Pod9Hodin),
                                                   typeof(n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x),
                                                   typeof(n_561_msg_DobaOdpocinku30Pod9Hodin),
                                                   typeof(n_AETR_msg_DobaOdpocinkuPod9Hodin),
                                                   typeof(n_AETR_msg_DobaOdpocinku30Pod9Hodin),
                                                   typeof(n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x)});

            foreach (AetrMessage message in list)
            {
                if (NormaAktivniWithoutAttribute(aetr, message.CAS_DO))
                    result.Messages.Add(new n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami(message.CAS_OD, message.CAS_DO, message.Zavaznost, message));
            }
            
            // Runs after the wrapping, so the wrappers are already in result.Messages when the
            // base tests run.
            base.Test(aetr, result, planInfo);
        }

        #region Třída AetrBezpecnostniPrestavky

        /// <summary>
        /// Rozpoznavač bezpečnostních přestávek dle 589/5A
        /// </summary>
        private class n_589_5A_Pod9 : AetrBezpecnostniPrestavky
        {
            /// <summary>
            /// Counts rest (ODPOCINEK), OSADKA and PRESTAVKA items as break time; the OSADKA flag
            /// argument is not used.
            /// </summary>
            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                return TYP == AetrPolozkyTyp.ODPOCINEK || TYP == AetrPolozkyTyp.OSADKA || TYP == AetrPolozkyTyp.PRESTAVKA;
            }

            /// <summary>
            /// Only PRACE items add work minutes; driving adds none here. The norm counts as broken
            /// once work without a closed break block exceeds 360 minutes. Example: with SumPrace
            /// at 300, a 70-minute PRACE item gives 370, so the flag is set.
            /// </summary>
            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == AetrPolozkyTyp.PRACE)
                {
                    double time = item.MinuteLength;
                    porusenaNorma = state.SumPrace + time > 360;
                    return item.MinuteLength;
                }
                porusenaNorma = state.SumPrace > 360;
                return 0.0;
            }

            /// <summary>
            /// Credits a break in whole steps toward 30 minutes: 30 minutes or more counts as 30
            /// and may close the block; 15 to 29 counts as 15 and may close it only when at least
            /// 15 are already gathered; under 15 counts as nothing. When the item is the last one,
            /// 30 is credited and the block must close.
            /// </summary>
            protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 30;
                }
                if (minuteLenght >= 30)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = false;
                    return 30;
                }
                if (minuteLenght >= 15)
                {
                    // Example: a first 20-minute break credits 15 and cannot close; a later
                    // 16-minute break credits 15 and, with 15 already held, may close the
                    // 30-minute block.
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
                    musiUzavritBlok = false;
                    return 15;
                }
                muzeUzavritBlok = false;
                musiUzavritBlok = false;
                return 0;
            }

            /// <summary>
            /// Reduces the breaks found to the fewest that satisfy the 30-minute rule. With zero or
            /// one break nothing changes.
            /// </summary>
            protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
            {
                if (BePrestavky.Items.Count <= 1)
                {
                    return;
                }

                BePrestavky.SortByCAS_OD(false);

                // After sorting, a first break of at least 30 minutes is enough on its own, so
                // PonechPouzePrvnich(1) is called.
                if (BePrestavky.Items[0].MinuteLength >= 30)
                {
                    BePrestavky.PonechPouzePrvnich(1);
                }
                else
                {
                    // Otherwise two breaks are kept and the second is credited as exactly 15
                    // minutes. Example: 20 + 25 becomes 20 + 15.
                    BePrestavky.PonechPouzePrvnich(2);
                    BePrestavky.Items[1].MinuteLength = 15;
                }
            }

            /// <summary>
            /// Reports the breach over the span from the first work item's start to the last work
            /// item's end, with the work minutes gathered.
            /// </summary>
            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                norma.AddMessage(aetr, result, new n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace));
            }
        }

        /// <summary>
        /// Rozpoznavač bezpečnostních přestávek dle 589/5A
        /// </summary>
        private class n_589_5A_9 : AetrBezpecnostniPrestavky
        {
            /// <summary>
            /// Same break item types as for shifts of 9 hours or less.
            /// </summary>
            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                return TYP == AetrPolozkyTyp.ODPOCINEK || TYP == AetrPolozkyTyp.OSADKA || TYP == AetrPolozkyTyp.PRESTAVKA;
            }

            /// <summary>
            /// Work counting is the same as for shorter shifts: the limit is 360 minutes of PRACE
            /// without a closed break block.
            /// </summary>
            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == AetrPolozkyTyp.PRACE)
                {
                    double time = item.MinuteLength;
                    porusenaNorma = state.SumPrace + time > 360;
                    return item.MinuteLength;
                }
                porusenaNorma = state.SumPrace > 360;
                return 0.0;
            }

            /// <summary>
            /// Credits toward 45 minutes: 45 or more counts as 45 and may close; 30 to 44 counts as
            /// 30 and may close with at least 15 already held; 15 to 29 counts as 15 and may close
            /// with at least 30 already held; under 15 counts as nothing. When the item is the last
            /// one, 45 is credited and the block must close.
            /// </summary>
            protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 45;
                }
                if (minuteLenght >= 45)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = false;
                    return 45;
                }
                if (minuteLenght >= 30)
                {
                    // Example: a 30-minute break after a 15-minute one makes 45, so the block may
                    // close.
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
                    musiUzavritBlok = false;
                    return 30;
                }
                if (minuteLenght >= 15)
                {
                    // Example: three 15-minute breaks — the first and second cannot close, since
                    // only 0 and then 15 are held; the third can, with 30 already held.
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 30;
                    musiUzavritBlok = false;
                    return 15;
                }
                muzeUzavritBlok = false;
                musiUzavritBlok = false;
                return 0;
            }

            /// <summary>
            /// Reduces the breaks found to the fewest that make 45 minutes. With zero or one break
            /// nothing changes.
            /// </summary>
            protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
            {
                if (BePrestavky.Items.Count <= 1)
                {
                    return;
                }

                BePrestavky.SortByCAS_OD(false);

                // A single break of 45 minutes or more is enough, so only the first is kept.
                if (BePrestavky.Items[0].MinuteLength >= 45)
                {
                    BePrestavky.PonechPouzePrvnich(1);
                }
                else if (BePrestavky.Items[0].MinuteLength + BePrestavky.Items[1].MinuteLength >= 45)
                {
                    // Two breaks together reach 45. If the first alone is at least 30, the second
                    // is credited as 15. Example: 35 + 20 becomes 35 + 15, while 20 + 30 stays as
                    // it is.
                    BePrestavky.PonechPouzePrvnich(2);
                    if (BePrestavky.Items[0].MinuteLength >= 30)
                    {
                        BePrestavky.Items[1].MinuteLength = 15;
                    }
                }
                else
                {
                    // Otherwise up to three breaks are kept and each is credited as 15 minutes.
                    // Example: 20 + 20 becomes 15 + 15, since only two exist.
                    BePrestavky.PonechPouzePrvnich(3);
                    BePrestavky.Items[0].MinuteLength = 15;
                    BePrestavky.Items[1].MinuteLength = 15;
                    // The third item is touched only when it exists, because the list had only to
                    // hold more than one break to get here.
                    if (BePrestavky.Items.Count > 2)
                    {
                        BePrestavky.Items[2].MinuteLength = 15;
                    }
                }
            }

            /// <summary>
            /// Same reporting as for shorter shifts, but with the message class for shifts over 9
            /// hours.
            /// </summary>
            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                norma.AddMessage(aetr, result, new n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace));
            }
        }
        #endregion
    }

    /// <summary>
    /// Common base for this norm's messages: it supplies the law text from n_589_5A_LNG.norma and
    /// the same code literal that the norm uses as its Name.
    /// </summary>
    public abstract class n_589_5A_message : AetrMessage
    {
        public override string Zakon
        {
            get
            {
                return n_589_5A_LNG.norma;
            }
        }
        public override string ZakonKod
        {
            get
            {
                return "< > Max: 40 / 60 hodin a Direktivy 89/391EHS a 89/654/EHS";
            }
        }
    }
    /// <summary>
    /// Message for a week over 40 hours; it carries the summed minutes, which its Text shows as
    /// hours and minutes and its severity grades.
    /// </summary>
    public class n_589_5A_msg_PracDobaVTydnuViceNez40Hodin : n_589_5A_message
    {
        private double minutPracovniDoby;

        public override AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.None; }
        }

        public double MinutPracovniDoby
        {
            get { return minutPracovniDoby; }
            set { minutPracovniDoby = value; }
        }

        public n_589_5A_msg_PracDobaVTydnuViceNez40Hodin()
            : base()
        {
        }

        public n_589_5A_msg_PracDobaVTydnuViceNez40Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_589_5A_LNG.n_589_5A_msg_PracDobaVTydnuViceNez40Hodin, AetrUtils.MinToHHMMStr(MinutPracovniDoby)); }
        }

        /// <summary>
        /// Below 2460 minutes (41 hours) it is mild, below 3000 minutes (50 hours) serious, and
        /// otherwise very serious. Example: 2700 minutes, that is 45 hours, is serious.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutPracovniDoby < 40 * 60 + 60)
                {
                    return AetrMessageZavaznost.Mirne;
                }

                if (MinutPracovniDoby < 60 * 50)
                {
                    return AetrMessageZavaznost.Zavazne;
                }

                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Warning; }
        }

        public override string Clanek
        {
            get { return "čl. 6"; }
        }

        public override string Odstavec
        {
            get { return "(1)"; }
        }

        /// <summary>
        /// Overrides the base class's law text with normaZakonikPrace; this is the only message
        /// class shown here that does so.
        /// </summary>
        public override string Zakon
        {
            get { return n_589_5A_LNG.normaZakonikPrace; }
        }
    }

    /// <summary>
    /// Message for a week over 60 hours; unlike the 40-hour one, it is an Error with the weekly
    /// working-time class.
    /// </summary>
    public class n_589_5A_msg_PracDobaVTydnuViceNez60Hodin : n_589_5A_message
    {
        private double minutPracovniDoby;

        public override AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.PracovniDobaTydenni; }
        }

        public double MinutPracovniDoby
        {
            get { return minutPracovniDoby; }
            set { minutPracovniDoby = value; }
        }

        public n_589_5A_msg_PracDobaVTydnuViceNez60Hodin()
            : base()
        {
        }

        public n_589_5A_msg_PracDobaVTydnuViceNez60Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_589_5A_LNG.n_589_5A_msg_PracDobaVTydnuViceNez60Hodin, AetrUtils.MinToHHMMStr(MinutPracovniDoby)); }
        }


        /// <summary>
        /// Below 3660 minutes (61 hours) it is mild, below 4200 minutes (70 hours) serious, and
        /// otherwise very serious.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutPracovniDoby < 60 * 61)
                {
                    return AetrMessageZavaznost.Mirne;
                }

                if (MinutPracovniDoby < 60 * 70)
                {
                    return AetrMessageZavaznost.Zavazne;
                }

                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get { return "čl. 8"; }
        }

        public override string Odstavec
        {
            get { return "(1)"; }
        }
    }

    /// <summary>
    /// Message for a shift over 13 hours; it carries the shift minutes summed in TestDay.
    /// </summary>
    public class n_589_5A_msg_DelkaSmenyPrekracuje13Hodin : n_589_5A_message
    {
        private double minutDelkySmeny;

        public override AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.DelkaSmeny; }
        }

        public double MinutDelkySmeny
        {
            get { return minutDelkySmeny; }
            set { minutDelkySmeny = value; }
        }

        public n_589_5A_msg_DelkaSmenyPrekracuje13Hodin()
            : base()
        {
        }

        public n_589_5A_msg_DelkaSmenyPrekracuje13Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_589_5A_LNG.n_589_5A_msg_DelkaSmenyPrekracuje13Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny)); }
        }

        /// <summary>
        /// Below 840 minutes (14 hours) it is mild, below 900 minutes (15 hours) serious, and
        /// otherwise very serious. Example: a 14:20 shift is serious.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutDelkySmeny < 60 * 14)
                {
                    return AetrMessageZavaznost.Mirne;
                }

                if (MinutDelkySmeny < 60 * 15)
                {
                    return AetrMessageZavaznost.Zavazne;
                }

                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get { return "čl. 6"; }
        }

        public override string Odstavec
        {
            get { return "(4)"; }
        }
    }

    /// <summary>
    /// Message for a shift with night minutes that lasts over 10 hours; it shares article and
    /// paragraph with the 13-hour message but has its own error class.
    /// </summary>
    public class n_589_5A_msg_DelkaNocniSmenyPrekracuje10Hodin : n_589_5A_message
    {
        private double minutDelkySmeny;

        public override AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.DelkaSmenyVNoci; }
        }

        public double MinutDelkySmeny
        {
            get { return minutDelkySmeny; }
            set { minutDelkySmeny = value; }
        }

        public n_589_5A_msg_DelkaNocniSmenyPrekracuje10Hodin()
            : base()
        {
        }

        public n_589_5A_msg_DelkaNocniSmenyPrekracuje10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_589_5A_LNG.n_589_5A_msg_DelkaNocniSmenyPrekracuje10Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny)); }
        }

        /// <summary>
        /// Below 630 minutes (10:30) it is mild, below 660 minutes (11 hours) serious, and
        /// otherwise very serious.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutDelkySmeny < 60 * 10 + 30)
                {
                    return AetrMessageZavaznost.Mirne;
                }

                if (MinutDelkySmeny < 60 * 11)
                {
                    return AetrMessageZavaznost.Zavazne;
                }

                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get { return "čl. 6"; }
        }

        public override string Odstavec
        {
            get { return "(4)"; }
        }
    }
    /// <summary>
    /// Wrapper for a daily-rest message raised by another norm; it keeps the wrapped message as a
    /// detail and takes its severity from it.
    /// </summary>
    public class n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami : n_589_5A_message
    {
        public override AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.DobaOdpocinkuDenni; }
        }

        /// <summary>
        /// Stays Mirne when the parameterless constructor is used; the four-argument constructor
        /// overwrites it with the wrapped message's severity.
        /// </summary>
        AetrMessageZavaznost zavaznost = AetrMessageZavaznost.Mirne;

        public n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami()
            : base()
        {
        }

        /// <summary>
        /// Chains through the parameterless constructor, then records the span, the severity and
        /// the original message in DetailMessages.
        /// </summary>
        public n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami(DateTime CAS_OD, DateTime CAS_DO, AetrMessageZavaznost zavaznost, AetrMessage detailMessage)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.zavaznost = zavaznost;
            this.DetailMessages.Add(detailMessage);
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_589_5A_LNG.n_589_5A_msg_NeposkytnutiOdpocinkuMeziSmenami, null); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return zavaznost; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get { return "čl. 5"; }
        }

        public override string Odstavec
        {
            get { return "(5)"; }
        }
    }
    /// <summary>
    /// Wrapper for a weekly-rest message raised by another norm; it is built the same way as the
    /// between-shift wrapper but has the weekly rest class and article 8.
    /// </summary>
    public class n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu : n_589_5A_message
    {
        public override AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.DobaOdpocinkuTydenni; }
        }

        AetrMessageZavaznost zavaznost = AetrMessageZavaznost.Mirne;

        public n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu()
            : base()
        {
        }

        /// <summary>
        /// Copies the span and severity from the wrapped message as given by Test, and keeps that
        /// message as a detail.
        /// </summary>
        public n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu(DateTime CAS_OD, DateTime CAS_DO, AetrMessageZavaznost zavaznost, AetrMessage detailMessage)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.zavaznost = zavaznost;
            this.DetailMessages.Add(detailMessage);
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_589_5A_LNG.n_589_5A_msg_NeposkytnutiOdpocinkuVTydnu, null); }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get { return zavaznost; }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get { return "čl. 8"; }
        }

        public override string Odstavec
        {
            get { return "(5)"; }
        }
    }
    /// <summary>
    /// Message for a shift over 9 hours without enough breaks; its minutes are the work minutes
    /// gathered by the break checker, not the shift length.
    /// </summary>
    public class n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin : n_589_5A_message
    {
        private double minutDelkySmeny;

        public override AetrMessageClass ErrorClass
        {
            get { return AetrMessageClass.PrestavkyVPraci; }
        }

        public double MinutDelkySmeny
        {
            get { return minutDelkySmeny; }
            set { minutDelkySmeny = value; }
        }

        public n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin()
            : base()
        {
        }

        public n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
            : this()
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public override string Text
        {
            get { return AetrUtils.PrepareParams(n_589_5A_LNG.n_589_5A_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin, AetrUtils.MinToHHMMStr(MinutDelkySmeny)); }
        }

        /// <summary>
        /// Below 390 minutes (6:30) it is mild, below 420 minutes (7 hours) serious, and otherwise
        /// very serious. Since the breach needs over 360 minutes of work, the mild band covers 361
        /// to 389 minutes.
        /// </summary>
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutDelkySmeny < 60 * 6 + 30)
                {
                    return AetrMessageZavaznost.Mirne;
                }

                if (MinutDelkySmeny < 60 * 7)
                {
                    return AetrMessageZavaznost.Zavazne;
                }

                return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type
        {
            get { return AetrMessageType.Error; }
        }

        public override string Clanek
        {
            get { return "čl. 5"; }
        }

        public override string Odstavec
        {
            get { return "(1)"; }
        }
    }
}
