/*
 * Applies the n_TUR rule set through the AetrNorma overrides. FindDay cuts the record into days by
 * choosing rest candidates. FindTods builds daily rest periods into result.TODS and then picks one
 * per calendar week from those same entries. Places and requests for compensation go into
 * result.Nahrady. TestDay, TestKalendWeek and TestNahrad add n_TUR messages to result.Messages,
 * and the weekly test counts messages TestDay has already added. The message classes keep the
 * measured minutes, compute a percentage against their limit and grade severity by fixed minute
 * thresholds.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
    // turecká norma
    public class n_TUR : AetrNorma
    {
        public override string Name => sk_sk.n_TUR;

        public override string LocCode => sk_sk.lcTUR;

        public override string Description => n_TUR_LNG.norma;

        /// <summary>
        /// A new AGPrace is built on each read, and its Name is what the time-zone and active-norm
        /// lookups below pass as the group.
        /// </summary>
        public override AetrNormaGroup Group => new AGPrace();


        public override bool PlanEnable
        {
            get
            {
                // Always false, so this norm turns planning off whatever the base class does.
                return false;
            }
        }

        protected override NormaIntervalChangeBehavior ModifyItemsNormBehavior(Aetr aetr, AetrResult result, AetrNormyZmenaInterval i)
        {
            // Only an interval whose norm, without its attribute, equals n_TUR_DOJ_PRA_IZ gets
            // ReplaceJIZ_PRA; every other interval keeps the base behaviour.
            if (i.Norma.NameWithoutAttribute == sk_sk.n_TUR_DOJ_PRA_IZ)
                return NormaIntervalChangeBehavior.ReplaceJIZ_PRA;
            else
                return base.ModifyItemsNormBehavior(aetr, result, i);
        }

        protected override void PrepareTrajekt(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {
            Common.Aetr561Common.PrepareTrajekt561Aetr_ver_01(aetr, result, CAS_OD, CAS_DO);
        }

        protected override void PrepareOut(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {
            // Both calls rewrite items inside CAS_OD..CAS_DO to lcTUR_POHOT, so after PrepareOut
            // no lcTUR_PRA or lcTUR_POHBPOHPRE type is left in that range under these codes.
            result.Items.Replace(sk_sk.lcTUR_PRA, sk_sk.lcTUR_POHOT, CAS_OD, CAS_DO);
            result.Items.Replace(sk_sk.lcTUR_POHBPOHPRE, sk_sk.lcTUR_POHOT, CAS_OD, CAS_DO);
        }

        /// <summary>
        /// Tries rest rules in a fixed order and stops at the first that succeeds. The chosen set
        /// is stored on the day, and end becomes the item after the last chosen candidate by time.
        /// The last fallback stores its candidates even when the set is empty, and then end stays
        /// null.
        /// </summary>
        private void FindDayTUR_360_minut(Aetr aetr, AetrResult result, AetrDay day, AetrItem start, ref AetrItem end)
        {
            AetrDayDODs dods = new AetrDayDODs(start, 24, 60);

            // Example: a longest candidate of 700 minutes passes (700 >= 660), only that one is
            // kept, and the later rules are skipped.
            if (dods.NejdelsiCas >= 660)
            {
                // musi mit minimalne 11 hodin delsi DDR v 24 hodinach
                dods.PouzeNejdelsi(1);
                day.NastavDOD(dods);
                end = dods.PosledniPodleCasu.Next;
                return;
            }
            // Drops a trailing candidate shorter than 480 minutes before keeping the three
            // longest, so a short piece at the window end cannot count toward the split total
            // below.
            dods.OdstranPosledniNaKonciNejmene(480);
            dods.PouzeNejdelsi(3);

            // Split case: the longest kept candidate must reach 480 minutes and DelkaVIntervalu
            // must reach 720. For example, 480 plus a 240-minute piece gives 720 and passes.
            if (dods.NejdelsiCas >= 480 && dods.DelkaVIntervalu >= 720)
            {
                day.NastavDOD(dods);
                end = dods.PosledniPodleCasu.Next;
                return;
            }

            // Fallback with 24 and 420; only the longest candidate is used.
            dods = new AetrDayDODs(start, 24, 420);
            if (!dods.Empty)
            {
                dods.PouzeNejdelsi(1);
                day.NastavDOD(dods);
                end = dods.PosledniPodleCasu.Next;
                return;
            }

            dods = new AetrDayDODs(start, 420);

            day.NastavDOD(dods);
            if (!dods.Empty)
                end = dods.PosledniPodleCasu.Next;
        }

        /// <summary>
        /// Used when the day is Osadka. It works like the 360 variant but builds its candidates
        /// with 30 instead of 24. The 420 fallback keeps the last candidate (PouzePoslednich)
        /// rather than the longest.
        /// </summary>
        private void FindDayTUR_540_minut(Aetr aetr, AetrResult result, AetrDay day, AetrItem start, ref AetrItem end)
        {
            AetrDayDODs dods = new AetrDayDODs(start, 30, 480);
            if (!dods.Empty)
            {
                dods.PouzeNejdelsi(1);
                day.NastavDOD(dods);
                end = dods.PosledniPodleCasu.Next;
                return;
            }

            dods = new AetrDayDODs(start, 30, 420);
            if (!dods.Empty)
            {
                dods.PouzePoslednich(1);
                day.NastavDOD(dods);
                end = dods.PosledniPodleCasu.Next;
                return;
            }

            dods = new AetrDayDODs(start, 420);

            day.NastavDOD(dods);
            if (!dods.Empty)
                end = dods.PosledniPodleCasu.Next;
        }

        /// <summary>
        /// Returns null when FindDDRStart finds no start, which the caller can take as no further
        /// day. Otherwise the day starts at the start item's time and gets Osadka from
        /// NasledujeOsadka(…, 60, 360). Osadka selects which rest search fills the day.
        /// </summary>
        public AetrDay FindDayTUR(Aetr aetr, AetrResult result, DateTime daystart)
        {
            AetrItem start = FindDDRStart(aetr, result, daystart);
            if (start == null)
                return null;

            AetrDay day = new AetrDay(result, start.Time);
            day.Osadka = NasledujeOsadka(aetr, result, start, 60, 360);

            AetrItem end = null;
            if (!day.Osadka)
            {
                FindDayTUR_360_minut(aetr, result, day, start, ref end);
            }
            else
            {
                FindDayTUR_540_minut(aetr, result, day, start, ref end);
            }

            // With no item after the chosen rest, the day runs to the end of the whole item range.
            if (end != null)
                day.AetrEnd = end.Time;
            else
                day.AetrEnd = result.Items.CAS_DO;

            return day;
        }

        public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            return FindDayTUR(aetr, result, daystart);
        }

        /// <summary>
        /// Carries state across successive days in the daily rest loop. NastavNovyTOD resets it
        /// after each day that produces a rest period.
        /// </summary>
        private class FindTodData
        {
            private DateTime utcOd = DateTime.MinValue;
            private AetrDay lastDay = null;
            public bool osadka = false;
            public double delkaDen = 0;

            public DateTime UtcOd { get => utcOd; set => utcOd = value; }
            public AetrDay LastDay { get => lastDay; set => lastDay = value; }

            public double MinutKPotrRestu(DateTime pozice)
            {
                // Minutes from the current start to pozice; negative when pozice lies before
                // utcOd.
                return (pozice - this.utcOd).TotalMinutes;
            }

            public void NastavNovyTOD(DateTime utcOd, double delkaDen)
            {
                this.utcOd = utcOd;
                this.delkaDen = delkaDen;
                this.osadka = false;
            }
        }

        /// <summary>
        /// Acts only on the last day or on a day whose main rest reaches 1440 minutes. Shorter
        /// rests on other days add nothing and leave data unchanged.
        /// </summary>
        private void FindTOD_188406_188702_01_Version(Aetr aetr, AetrResult result, AetrDay day, FindTodData data)
        {
            if (day.IsLastDay || day.MainTODLength >= 1440)
            {
                data.MinutKPotrRestu(day.AetrTODStart);

                if (day.IsLastDay)
                { // pridej zbytek do TOD nasledujicich 7 dnu
                    // 10080 minutes equals 7 × 1440, so the last day's rest is opened for the next
                    // seven days, as the comment above says.
                    result.TODS.Items.Add(new AetrTOD(day.AetrTODStart, day.AetrTODStart.AddMinutes(10080)));
                }
                else
                {
                    AetrInterval interval = day.TODInterval;
                    // An interval that Prekryv reports as overlapping n_TUR_DNES_PREKRYV_POST
                    // returns before NastavNovyTOD, so data keeps its previous start.
                    if (aetr.NormyRidice.Prekryv(interval.CAS_OD, interval.CAS_DO, sk_sk.n_TUR_DNES_PREKRYV_POST))
                        return;

                    result.TODS.Items.Add(new AetrTOD(interval));
                }

                data.NastavNovyTOD(day.AetrEnd, day.MainTODLength);
            }
        }

        /// <summary>
        /// Does nothing when there are no days. Otherwise it first adds a rest period covering the
        /// 45 hours before CAS_OD. It then seeds data at CAS_OD with 60 × 450 = 27000 and walks the
        /// days in list order.
        /// </summary>
        private void FindTodsTUR_188702_01_Version(Aetr aetr, AetrResult result)
        {
            if (result.Days.Count == 0)
                return;

            AetrTOD problemovyTOD = new AetrTOD(result.Items.CAS_OD.AddHours(-45), result.Items.CAS_OD);
            result.TODS.Items.Add(problemovyTOD);

            FindTodData data = new FindTodData();
            data.NastavNovyTOD(result.Items.CAS_OD, 60 * 450);

            for (int i = 0; i < result.Days.Count; i++)
            {
                FindTOD_188406_188702_01_Version(aetr, result, result.Days[i], data);
            }
        }

        /// <summary>
        /// Gathers the non-week rest periods that meet this calendar week into dDRs. Each one is
        /// clipped to at most 45 hours before the week start and 45 hours after its end. The
        /// longest of them becomes the week's rest if it reaches 1440 minutes.
        /// </summary>
        private void _FindTODsTUR_188702_Version(Aetr aetr, AetrWeek week, AetrResult result)
        {
            AetrIntervals dDRs = new AetrIntervals();

            AetrInterval kalendInterval = new AetrInterval(week.UTCKalendStart, week.UTCKalendEnd);
            foreach (AetrTOD tod in result.TODS.Items)
            {
                if (!tod.IsWeekTOD)
                    if (kalendInterval.Intersects(tod.CAS_OD, tod.CAS_DO))
                    {
                        AetrTOD weekTod = new AetrTOD(tod);

                        if (weekTod.CAS_OD < kalendInterval.CAS_OD.AddHours(-45))
                            weekTod.CAS_OD = kalendInterval.CAS_OD.AddHours(-45);

                        if (weekTod.CAS_DO > kalendInterval.CAS_DO.AddHours(45))
                            weekTod.CAS_DO = kalendInterval.CAS_DO.AddHours(45);

                        dDRs.AddInterval(weekTod);
                    }
            }

            // Sorting with false puts the longest entry first, which the next lines take as
            // nejdelsi.
            dDRs.SortByLength(false);
            if (dDRs.Items.Count > 0)
            {
                AetrTOD nejdelsi = dDRs.Items[0] as AetrTOD;

                if (nejdelsi.MinuteLength >= 1440)
                {
                    // Over 2700 minutes (45 hours), the period is cut down to 2700. One that
                    // starts at or before the week start keeps its end via MinuteLengthFromEnd;
                    // otherwise MinuteLength is set, starting from CAS_OD.
                    if (nejdelsi.MinuteLength >= 2700)
                    {
                        if (nejdelsi.CAS_OD <= kalendInterval.CAS_OD)
                        {
                            if (nejdelsi.CAS_DO > kalendInterval.CAS_DO)
                                nejdelsi.CAS_DO = kalendInterval.CAS_DO.AddDays(-3);

                            nejdelsi.MinuteLengthFromEnd = 2700;
                        }
                        else
                            nejdelsi.MinuteLength = 2700;
                    }

                    // Stored on both the week and the TODS list, so the later join and
                    // TestKalendWeek see it.
                    week.WeekTOD = nejdelsi;
                    result.TODS.SetWeekTOD(nejdelsi);
                }
            }
        }

        /// <summary>
        /// Merges a week rest with a non-week rest that touches it end-to-start, keeping the week
        /// one. The list must be sorted by CAS_OD first so that touching periods are neighbours.
        /// </summary>
        private void JoinWeekTODs(Aetr aetr, AetrResult result)
        {
            result.TODS.SortByCAS_OD(true);

            int i = 0;
            while (i < result.TODS.Items.Count - 1)
            {
                AetrTOD tod1 = result.TODS.Items[i] as AetrTOD;
                AetrTOD tod2 = result.TODS.Items[i + 1] as AetrTOD;

                // Example: a week rest 10:00–20:00 followed by a non-week rest 20:00–23:00 leaves
                // one week rest 10:00–23:00. i is not advanced after a merge, so the merged entry
                // is compared with its new neighbour.
                if (tod1.IsWeekTOD != tod2.IsWeekTOD && tod1.CAS_DO == tod2.CAS_OD)
                {
                    if (tod1.IsWeekTOD)
                    {
                        tod1.CAS_DO = tod2.CAS_DO;
                        result.TODS.Items.Remove(tod2);
                    }
                    else
                    {
                        tod2.CAS_OD = tod1.CAS_OD;
                        result.TODS.Items.Remove(tod1);
                    }
                }
                else
                    i++;
            }
        }

        /// <summary>
        /// Order matters: every week picks its rest before the join, and RemoveUnusedTODS runs last
        /// on the joined list.
        /// </summary>
        private void FindTODsForWeeks(Aetr aetr, AetrResult result)
        {
            foreach (AetrWeek week in result.Weeks)
            {
                _FindTODsTUR_188702_Version(aetr, week, result);
            }

            JoinWeekTODs(aetr, result);

            Common.Aetr561Common.RemoveUnusedTODS(aetr, result);
        }

        public override void FindTods(Aetr aetr, AetrResult result)
        {
            // The daily step must come first, because each week's rest is chosen from the entries
            // it puts into result.TODS.
            FindTodsTUR_188702_01_Version(aetr, result);

            FindTODsForWeeks(aetr, result);
        }

        public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
            // The part of the day's rest beyond its first 660 minutes is offered as a free place.
            // For example, a 900-minute rest offers its last 240 minutes. A rest of 660 minutes or
            // less offers nothing.
            AetrInterval zbyva = day.TODInterval;

            if (zbyva.MinuteLength > 660)
            {
                zbyva.CAS_OD = zbyva.CAS_OD.AddMinutes(660);
                result.Nahrady.VolnaMista.AddInterval(zbyva);
            }
        }

        public override void RegistrujPozadavkyNaNahradyVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
            // An unsplit rest below 660 minutes asks for the missing minutes, due from the day's
            // end; for example, 600 minutes asks for 60. The time zone comes from this norm's
            // group at that moment.
            if (!day.DenniOdpocinek.Deleny && day.MainTODLength < 660)
                result.Nahrady.Pozadavky.Add(new AetrNahrada(day.AetrEnd, 1, 660 - day.MainTODLength, aetr.NormyRidice.TimeZone(Group.Name, day.AetrEnd)));

            base.RegistrujPozadavkyNaNahradyVeDni(aetr, result, day);
        }

        public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {
            // Only rests longer than 24 hours give a free place, namely everything after their
            // first 24 hours.
            if (tod.MinuteLength > 1440)
            {
                result.Nahrady.VolnaMista.AddInterval(new AetrInterval(tod.CAS_OD.AddHours(24), tod.CAS_DO));
            }
        }

        /// <summary>
        /// Reports each run of non-Osadka items that contains an lcTUR_PRA item within an Osadka
        /// day. Days whose DDRStrictMinuteLength is 360 or less are skipped.
        /// </summary>
        private void TestDayTodOsadka(Aetr aetr, AetrResult result, AetrDay day)
        {
            if (day.DDRStrictMinuteLength() <= 360) // nemuze byt v TOD s osadkou
                return;

            // The scan runs from the item before day start + 1 h up to, but not including, the
            // item before the rest start. If either bound is missing, an exception is thrown
            // instead of returning.
            AetrItem start = result.Items.PrevItem(day.AetrStart.AddHours(1), true);
            AetrItem end = result.Items.PrevItem(day.AetrDODStart, true);

            if (start == null || end == null)
                throw new Exception(sk_sk.n_TUR_msg_ChybaStartEnd);

            int startI = result.Items.IndexOf(start);
            int endI = result.Items.IndexOf(end);

            DateTime TODStart = DateTime.MinValue;
            bool weekTODOsadka = false;
            for (int i = startI; i < endI; i++)
            {
                AetrItem item = result.Items[i];

                if (!item.Osadka)
                {
                    // The run starts at its first non-Osadka item; the flag marks that the run
                    // contains lcTUR_PRA.
                    if (TODStart == DateTime.MinValue) TODStart = item.Time;
                    if (item.Typ == sk_sk.lcTUR_PRA) weekTODOsadka = true;
                }
                else
                {
                    // An Osadka item closes the run: a flagged run is reported up to this item's
                    // time, and the state is cleared either way.
                    if (weekTODOsadka)
                    {
                        AddMessage(aetr, result, new n_TUR_msg_PorusenaOsadkaRizenim(TODStart, item.Time));
                    }

                    TODStart = DateTime.MinValue;
                    weekTODOsadka = false;
                }
            }

            // A flagged run still open at the end of the scan is reported up to the day's rest
            // start.
            if (weekTODOsadka)
                AddMessage(aetr, result, new n_TUR_msg_PorusenaOsadkaRizenim(TODStart, day.AetrDODStart));
        }

        /// <summary>
        /// Plugs this norm's break rules into the shared break check: what counts as a break, how
        /// much work accrues, how break lengths are credited and trimmed, and how a violation is
        /// reported.
        /// </summary>
        private class n_TUR_msg_TestDayBePrestavky : Common.AetrBezpecnostniPrestavky
        {
            /// <summary>
            /// Counts violations found by this instance; TestDay makes a new instance for each day.
            /// </summary>
            public int VlymPorusenVDni = 0;

            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                // lcTUR_PRA counts as a break only when the item is Osadka.
                return TYP == sk_sk.lcTUR_POHOT
                    || TYP == sk_sk.lcTUR_POHMOCI
                    || (TYP == sk_sk.lcTUR_PRA && OSADKA);
            }

            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                // Only lcTUR_PRA items add work. The norm counts as broken once the running sum
                // plus this item exceeds 270 minutes; for example, 250 + 30 = 280 is broken.
                if (item.Typ == sk_sk.lcTUR_PRA)
                {
                    double minutPrace = item.MinuteLength;

                    porusenaNorma = state.SumPrace + minutPrace > 270;

                    return item.MinuteLength;
                }

                // Other items add nothing and are judged on the sum so far.
                porusenaNorma = state.SumPrace > 270;

                return 0;
            }

            protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                // Last item, or any break of at least 45 minutes: 45 is credited and the block
                // must close.
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 45;
                }

                if (minuteLenght >= 45)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 45;
                }

                // A break of 30–44 minutes is credited as 30. It closes the block only after at
                // least 15 minutes of break already collected, so 15 + 30 makes up the 45.
                if (minuteLenght >= 30)
                {
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
                    musiUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
                    return 30;
                }

                // A break of 15–29 minutes is credited in full. It closes the block only after at
                // least 30 minutes already collected.
                if (minuteLenght >= 15)
                {
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 30;
                    musiUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 30;
                    return minuteLenght;
                }

                // Anything under 15 minutes is not credited and cannot close a block.
                muzeUzavritBlok = false;
                musiUzavritBlok = false;
                return 0;
            }

            /// <summary>
            /// Trims the recorded breaks so they total 45. With one break or none, nothing changes.
            /// Three breaks become 15 each, and other counts above three are left as they are.
            /// </summary>
            protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
            {
                if (BePrestavky.Items.Count <= 1) return;

                if (BePrestavky.Items.Count == 3)
                {
                    foreach (AetrInterval i in BePrestavky.Items)
                    {
                        i.MinuteLength = 15;
                    }

                    return;
                }

                if (BePrestavky.Items.Count == 2)
                {
                    // Two breaks: the surplus above 45 comes off the first after
                    // SortByLength(true), but never below 15, and the rest comes off the second.
                    // For example, with 20 then 40: surplus 15, first loses 5 to 15, second loses
                    // 10 to 30.
                    double zbyva = BePrestavky.MinuteLength - 45;

                    BePrestavky.SortByLength(true);

                    double nejdlePojde = BePrestavky.Items[0].MinuteLength - 15;

                    if (nejdlePojde >= zbyva)
                    {
                        BePrestavky.Items[0].MinuteLength -= zbyva;
                        return;
                    }

                    BePrestavky.Items[0].MinuteLength -= nejdlePojde;
                    zbyva = zbyva - nejdlePojde;

                    BePrestavky.Items[1].MinuteLength -= zbyva;
                }
            }

            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                // Each violation both counts locally and adds a message spanning the work block,
                // with its work sum and collected break minutes.
                VlymPorusenVDni++;

                norma.AddMessage(aetr, result, new n_TUR_msg_NedodrzeniPrestavkyVRizeni(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength));
            }
        }

        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            n_TUR_msg_TestDayBePrestavky prestavkyTest = new n_TUR_msg_TestDayBePrestavky();
            // The break check runs on every day before the rest and total-work checks.
            prestavkyTest.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, false);

            if (!day.Osadka)
            {
                // Non-Osadka day: the 24-hour sum of lcTUR_POHOT below 540 gives one message, and
                // 540–659 gives another. For example, 600 gives only the second.
                double doba = day.Sum24(sk_sk.lcTUR_POHOT);

                if (doba < 540)
                {
                    AddMessage(aetr, result, new n_TUR_msg_DobaOdpocinkuPod9Hodin(day.AetrStart, day.AetrStart.AddHours(24), doba));
                }

                if (doba >= 540 && doba < 660)
                {
                    AddMessage(aetr, result, new n_TUR_msg_DobaOdpocinkuPod11Hodin(day.AetrStart, day.AetrStart.AddHours(24), doba));
                }
            }

            if (day.Osadka)
            {
                // Osadka day: the sum over 30 hours is checked against 540 only, and then runs
                // inside the day are checked by TestDayTodOsadka.
                double doba = day.Sum30(sk_sk.lcTUR_POHOT);

                if (doba < 540)
                {
                    AddMessage(aetr, result, new n_TUR_msg_DobaOdpocinku30Pod8Hodin(day.AetrStart, day.AetrStart.AddHours(30), doba));
                }

                TestDayTodOsadka(aetr, result, day);
            }

            // Both limits are checked independently, so a total of 620 adds both the over-600 and
            // the over-540 message.
            double sumDDR = day.Sum(sk_sk.lcTUR_PRA);

            if (sumDDR > 600)
            {
                AddMessage(aetr, result, new n_TUR_msg_DobaRizeniDelsiJak10Hodin(day.AetrStart, day.AetrDODStart, sumDDR));
            }

            if (sumDDR > 540)
            {
                AddMessage(aetr, result, new n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin(day.AetrStart, day.AetrDODStart, sumDDR));
            }
        }

        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            // Weeks where AktivniNorma for this norm and group returns less than 2 × 60 × 60 are
            // not checked.
            if (aetr.NormyRidice.AktivniNorma(Group.Name, sk_sk.n_TUR, week.UTCKalendStart, week.UTCKalendEnd) < 2 * 60 * 60)
                return;

            if (week.WeekTOD == null)
            {
                AddMessage(aetr, result, new n_TUR_msg_NenalezenTydenniOdpocinek(week.UTCKalendStart, week.UTCKalendEnd));
            }

            AetrWeek prevWeek = result.Weeks.PrevWeek(week);

            // The sum of lcTUR_PRA and lcTUR_POHBPOHPRE in the week is limited to 60 × 56 = 3360.
            // The two-week sum, from the previous week's start to this week's end, is limited to
            // 90 × 60 = 5400.
            double doba = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd, new string[] { sk_sk.lcTUR_PRA, sk_sk.lcTUR_POHBPOHPRE }, string.Empty);

            if (doba > (60 * 56))
            {
                AddMessage(aetr, result, new n_TUR_msg_DobaRizeniVTydnuViceNez56Hodin(week.UTCKalendStart, week.UTCKalendEnd, doba));
            }

            if (prevWeek != null)
            {
                double prevDoba = result.Items.Sum(prevWeek.UTCKalendStart, week.UTCKalendEnd, new string[] { sk_sk.lcTUR_PRA, sk_sk.lcTUR_POHBPOHPRE }, string.Empty);

                if (prevDoba > (90 * 60))
                {
                    AddMessage(aetr, result, new n_TUR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin(prevWeek.UTCKalendStart, week.UTCKalendEnd, prevDoba));
                }
            }

            // Counts only messages already in result.Messages. Three or more over-540 day messages
            // inside the week add one more message.
            AetrMessages dlouhaOstraChyby = result.Messages.GetMessages(week.UTCKalendStart, week.UTCKalendEnd, typeof(n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin));

            if (dlouhaOstraChyby.Count > 2)
            {
                AddMessage(aetr, result, new n_TUR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu(week.UTCKalendStart, week.UTCKalendEnd, dlouhaOstraChyby));
            }

            foreach (AetrTOD tod in result.TODS.GetTODsInsideWeek(week))
            {
                // For each rest in the week, under-660 messages between the previous rest's end
                // and this rest's end are counted; more than three add a message.
                AetrMessages kratkyOdpocinek = result.Messages.GetMessages(tod.CAS_DO_Predchoziho(result), tod.CAS_DO, typeof(n_TUR_msg_DobaOdpocinkuPod11Hodin));

                if (kratkyOdpocinek.Count > 3)
                {
                    AddMessage(aetr, result, new n_TUR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x(tod.CAS_DO_Predchoziho(result), tod.CAS_OD, kratkyOdpocinek));
                }
            }
        }

        public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {
            // A compensation not fully covered reports where it was due, the latest allowed time
            // and the minutes still missing.
            if (!nahrada.NahrazenoVse)
            {
                AddMessage(aetr, result, new n_TUR_msg_NenalezenaNahradaOdpocinku(nahrada.CAS, nahrada.NahraditNejpozdejiDo, nahrada.ZbyvaNahradit));
            }
        }
    }

    /// <summary>
    /// Gives every n_TUR message the same Zakon and ZakonKod, so its subclasses set only their own
    /// text, class and severity.
    /// </summary>
    public abstract class n_TUR_message : AetrMessage
    {
        public override string Zakon => n_TUR_LNG.norma;

        public override string ZakonKod => sk_sk.n_TUR;
    }

    // Chybova zprava: nedodrzen pozadavek na bezpecnostni prestavku v rizeni
    public class n_TUR_msg_NedodrzeniPrestavkyVRizeni : n_TUR_message
    {
        /// <summary>
        /// Work minutes and collected break minutes of the block, as passed by VyhlasPoruseni.
        /// </summary>
        private double minutRizeni;
        private double prestavka;
        public override AetrMessageClass ErrorClass => AetrMessageClass.BezpecnostniPrestavky;

        public double MinutRizeni { get => minutRizeni; set => minutRizeni = value; }
        public double Prestavka { get => prestavka; set => prestavka = value; }

        public n_TUR_msg_NedodrzeniPrestavkyVRizeni()
        {

        }

        public n_TUR_msg_NedodrzeniPrestavkyVRizeni(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni, double Prestavka)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
            this.Prestavka = Prestavka;
            // The percentage is computed against a limit of 4.5 × 60 = 270 minutes.
            VypoctiProcenta(4.5 * 60, MinutRizeni);
        }

        public override double PlanKorekceRizeni
        {
            get
            {
                // Negative correction by the minutes over 270; for example, 300 gives −30.
                if (minutRizeni > 270)
                    return 270 - minutRizeni;
                else
                    return base.PlanKorekceRizeni;
            }
        }

        public override double PlanPozadavekPrestavky
        {
            get
            {
                // With no break collected, 45 minutes are asked for; with 15 collected, 30 more.
                // Other amounts fall back to the base value.
                if (prestavka == 0)
                    return 45;
                if (prestavka == 15)
                    return 30;

                return base.PlanPozadavekPrestavky;
            }
        }

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_TUR_LNG.n_TUR_msg_NedodrzeniPrestavkyVRizeni, AetrUtils.MinToHHMMStr(MinutRizeni));
            }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Severity rises at 300 and 360 minutes; for example, 330 is Zavazne.
                if (minutRizeni < 5 * 60)
                    return AetrMessageZavaznost.Mirne;
                else
                if (minutRizeni < 6 * 60)
                    return AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;

        public override string Clanek => sk_sk.n_TUR_msg_Par27;

        public override string Odstavec => sk_sk.n_TUR_msg_Odst3;
    }

    // Chybova zprava: provozovana delsi jak 10 hodin
    public class n_TUR_msg_DobaRizeniDelsiJak10Hodin : n_TUR_message
    {
        private double minutRizeni;
        public override AetrMessageClass ErrorClass => AetrMessageClass.DobaRizeniDenni;

        public double MinutRizeni { get => minutRizeni; set => minutRizeni = value; }

        public n_TUR_msg_DobaRizeniDelsiJak10Hodin()
        {

        }

        public n_TUR_msg_DobaRizeniDelsiJak10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
            // The percentage is computed against 600 minutes. The correction below is 600 minus
            // the total, so 650 gives −50.
            VypoctiProcenta(10 * 60, MinutRizeni);
        }

        public override double PlanKorekceRizeni
        {
            get
            {
                return 600 - minutRizeni;
            }
        }

        public override string Text
        {
            get
            {
                return AetrUtils.PrepareParams(n_TUR_LNG.n_TUR_msg_DobaRizeniDelsiJak10Hodin, AetrUtils.MinToHHMMStr(MinutRizeni));
            }
        }

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Severity rises at 660 and 720 minutes.
                if (minutRizeni < 11 * 60)
                    return AetrMessageZavaznost.Mirne;
                else
                if (minutRizeni < 12 * 60)
                    return AetrMessageZavaznost.Zavazne;
                else
                    return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Error;

        public override string Clanek => sk_sk.n_TUR_msg_Par27;

        public override string Odstavec => sk_sk.n_TUR_msg_Odst3;
    }

    // Chybova zprava: provozovana delsi jak 9 hodin
    public class n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin : n_TUR_message
    {
        private double minutRizeni;

        public double MinutRizeni { get => minutRizeni; set => minutRizeni = value; }

        public n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin()
        {

        }

        public n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
            // The percentage is computed against 540 minutes. This is a Warning, and
            // TestKalendWeek counts these per week.
            VypoctiProcenta(9 * 60, MinutRizeni);
        }

        public override string Text => AetrUtils.PrepareParams(n_TUR_LNG.n_TUR_msg_DobaRizeniProdlouzenaNad9Hodin, AetrUtils.MinToHHMMStr(MinutRizeni));

        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Severity rises at 600 and 660 minutes; for example, 590 is Mirne.
                if (minutRizeni < 10 * 60)
                    return (AetrMessageZavaznost.Mirne);
                else if (minutRizeni < 11 * 60)
                    return (AetrMessageZavaznost.Zavazne);
                else
                    return AetrMessageZavaznost.VelmiZavazne;
            }
        }

        public override AetrMessageType Type => AetrMessageType.Warning;

        public override string Clanek => sk_sk.n_TUR_msg_Par27;

        public override string Odstavec => sk_sk.n_TUR_msg_Odst3;
    }
}
