/*
 * Applies an AETR working-time norm on top of AetrNorma. It splits a driver's activity items into
 * days and finds the daily rest (DOD) of each day, searching a 24-hour or a 30-hour window
 * depending on whether an Osadka follows the day start. FindTods seeds a rest before the records
 * begin, then walks every day through one shared WeekTODState, picks one weekly TOD per calendar
 * week and finally merges weekly and daily TODs that touch. TestDay, TestKalendWeek and TestNahrad
 * turn the days, weeks and replacement requests into messages, and TestKalendWeek counts messages
 * that TestDay must already have added.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lornerex.Welmerio.AetrIII.Normy
{
    /// <summary>
    /// Norm class whose overrides plug into the AetrNorma pipeline. Group and Attributes build new
    /// objects on every read, so callers never share one instance between reads.
    /// </summary>
    public class n_AETR : AetrNorma
    {
        public override string Name => n_AETR_LNG.code;
        public override string LocCode => n_AETR_LNG.LocCode;
        public override string Description => n_AETR_LNG.norma;
        public override AetrNormaGroup Group => new AGPrace();
        public override List<AetrNormaAttribute> Attributes => new List<AetrNormaAttribute>() { new n_AETR_nepravidelna() };
        public override bool PlanEnable => true;

        #region Modifikace normy Jízd
        /// <summary>
        /// Any interval whose norm, without its attribute, equals OdjezdPrace is handled with
        /// ReplaceJIZ_PRA. Every other interval falls back to the base behaviour.
        /// </summary>
        protected override NormaIntervalChangeBehavior ModifyItemsNormBehavior(Aetr aetr, AetrResult result, AetrNormyZmenaInterval i)
        {
            if (i.Norma.NameWithoutAttribute == n_AETR_LNG.OdjezdPrace)
            {
                return NormaIntervalChangeBehavior.ReplaceJIZ_PRA;
            }
            return base.ModifyItemsNormBehavior(aetr, result, i);
        }
        #endregion

        #region Príprava trajektorie
        protected override void PrepareTrajekt(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {
            // Trajectory preparation is delegated entirely to the shared 561 helper, version 01,
            // over the same window.
            Common.Aetr561Common.PrepareTrajekt561Aetr_ver_01(aetr, result, CAS_OD, CAS_DO);
        }
        #endregion

        #region Príprava "Out"

        protected override void PrepareOut(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {
            // Two type replacements run over the output window, the ridici pair first and the
            // Padacka pair second, each limited to CAS_OD..CAS_DO.
            result.Items.Replace(n_AETR_LNG.ridici, n_AETR_LNG.PadackaMeziD, CAS_OD, CAS_DO);
            result.Items.Replace(n_AETR_LNG.Padacka, n_AETR_LNG.PracPo, CAS_OD, CAS_DO);
        }
        #endregion

        #region Hledání Dnu

        /// <summary>
        /// Chooses the DOD for a day without Osadka from rest blocks in a 24-hour window, trying
        /// stricter rules first. One block of at least 660 minutes wins outright. Otherwise it
        /// keeps the two longest blocks and accepts them when one is at least 540 and together they
        /// reach 720. Example: blocks of 600 and 180 give 780, so both are accepted. Next it tries
        /// a single block of at least 420 inside 24 hours, and last it uses whatever the
        /// window-less 420 search finds.
        /// </summary>
        private void FindDayAETR_NoOsadka(Aetr aetr, AetrResult result, AetrDay day, AetrItem padacka, ref AetrItem nastupDoPrace)
        {
            // The arguments 24 and 180 are read as a window of 24 hours and a minimum block length
            // of 180 minutes. The 660, 540 and 720 thresholds below are minutes compared with
            // NejdelsiCas and DelkaVIntervalu.
            AetrDayDODs DODs = new AetrDayDODs(padacka, 24, 180);

            if (DODs.NejdelsiCas >= 660)
            {
                //Pokud nejdelsi blok minut je vetsi jak 11 je to urcite DOD bez osadky
                DODs.PouzeNejdelsi(1);
                day.NastavDOD(DODs);
                // Work restarts at the item that follows the last DOD block by time. FindDayAETR
                // uses that item's time as the end of the day.
                nastupDoPrace = DODs.PosledniPodleCasu.Next;
                return;
            }

            // A trailing block shorter than 540 minutes is dropped before the two longest are
            // kept, so a short rest at the very end of the window cannot count toward the
            // 720-minute sum.
            DODs.OdstranPosledniNaKonciNejmene(540); //9h hodin

            DODs.PouzeNejdelsi(2);

            if (DODs.NejdelsiCas >= 540 && DODs.DelkaVIntervalu >= 720) // 9h alespon v jednom bloky a soucet bloku min 12 hodin
            {
                day.NastavDOD(DODs);
                nastupDoPrace = DODs.PosledniPodleCasu.Next;
                return;
            }

            DODs = new AetrDayDODs(padacka, 24, 420);

            if (!DODs.Empty)
            {
                DODs.PouzeNejdelsi(1);
                day.NastavDOD(DODs);
                nastupDoPrace = DODs.PosledniPodleCasu.Next;
                return;
            }

            // Last resort with no 24-hour limit. The DOD is set even when nothing is found, and
            // nastupDoPrace then stays null, which makes the caller run the day to the end of the
            // data.
            DODs = new AetrDayDODs(padacka, 420);
            day.NastavDOD(DODs);
            if (!DODs.Empty)
                nastupDoPrace = DODs.PosledniPodleCasu.Next;
        }

        /// <summary>
        /// Variant for a day with an Osadka, which uses a 30-hour window. It prefers the latest
        /// block of at least 540 minutes, then the longest block of at least 420 minutes within 30
        /// hours, then the unlimited 420-minute search. Unlike the variant without Osadka, the
        /// first rule takes the last block by order, not the longest.
        /// </summary>
        private void FindDayAETR_Osadka(Aetr aetr, AetrResult result, AetrDay day, AetrItem padacka, ref AetrItem nastupDoPrace)
        {
            AetrDayDODs DODs = new AetrDayDODs(padacka, 30, 540);

            if (!DODs.Empty)
            {
                DODs.PouzePoslednich(1);
                day.NastavDOD(DODs);
                nastupDoPrace = DODs.PosledniPodleCasu.Next;
                return;
            }


            DODs = new AetrDayDODs(padacka, 30, 420);

            if (!DODs.Empty)
            {
                DODs.PouzeNejdelsi(1); //Nejdelsi podle casu
                day.NastavDOD(DODs);
                nastupDoPrace = DODs.PosledniPodleCasu.Next;
                return;
            }


            DODs = new AetrDayDODs(padacka, 420);
            day.NastavDOD(DODs);
            if (!DODs.Empty)
                nastupDoPrace = DODs.PosledniPodleCasu.Next;
        }



        /// <summary>
        /// Builds one day starting at the DDR start found from daystart, or returns null when none
        /// is found. The Osadka flag, found from what follows the start using the arguments 60 and
        /// 360, decides which DOD search runs. The end of the day is the time of the item after the
        /// DOD. When the search yields no such item, the end is the end of all items.
        /// </summary>
        public AetrDay FindDayAETR(Aetr aetr, AetrResult result, DateTime daystart)
        {

            //Musí zacit ve stejný den
            AetrItem padacka = FindDDRStart(aetr, result, daystart);

            if (padacka == null) return null;


            AetrDay day = new AetrDay(result, padacka.Time);

            //Zjisti zda-li se následně po padance nachází osadka

            day.Osadka = NasledujeOsadka(aetr, result, padacka, 60, 360);



            AetrItem nastupDoPrace = null;

            if (day.Osadka)
            {
                FindDayAETR_Osadka(aetr, result, day, padacka, ref nastupDoPrace);
            }
            else
            {
                FindDayAETR_NoOsadka(aetr, result, day, padacka, ref nastupDoPrace);
            }

            if (nastupDoPrace != null)
            {
                day.AetrEnd = nastupDoPrace.Time;
            }
            else
            {
                day.AetrEnd = result.Items.CAS_DO;   // Výpocet do DO
            }

            return day;
        }

        /// <summary>
        /// The base day-finding entry point, routed to the AETR-specific search.
        /// </summary>
        public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            return FindDayAETR(aetr, result, daystart);
        }

        #endregion

        #region Hledání TODS

        /// <summary>
        /// TOD that also carries two flags set by WeekTODState. Siet32H marks an earlier weekly
        /// rest that a later long rest has paired with, and Siet24H marks that later rest. Every
        /// item in result.TODS is cast to this type, so every TOD in the list must be a TODBlock.
        /// </summary>
        private class TODBlock : AetrTOD
        {
            public bool Siet32H;
            public bool Siet24H;
            public bool IsSiet24H_32H => Siet32H || Siet24H;

            public TODBlock(AetrInterval interval) : base(interval.CAS_OD, interval.CAS_DO)
            {
            }

            public TODBlock(DateTime CAS_OD, DateTime CAS_DO) : base(CAS_OD, CAS_DO)
            {

            }

            /// <summary>
            /// Copies the flags as well as the bounds, so the clones clipped in
            /// FindTods_StartOrMiddleWeek keep their Siet24H and Siet32H marks.
            /// </summary>
            public override AetrInterval Clone()
            {
                return new TODBlock(CAS_OD, CAS_DO)
                {
                    Siet32H = Siet32H,
                    Siet24H = Siet24H,
                };
            }
        }

        /// <summary>
        /// State carried from day to day during FindTods. parrentTod is the last TOD seen of any
        /// kind and is exposed as PreviusDayTOD. previusTod is the last TOD long enough to be
        /// treated as weekly and is exposed as PreviusTOD.
        /// </summary>
        private class WeekTODState
        {
            private TODBlock parrentTod;
            private TODBlock previusTod;
            private AetrDay lastCheckedDay;

            public TODBlock PreviusDayTOD
            {
                get { return parrentTod; }
                set { parrentTod = value; }
            }

            public TODBlock PreviusTOD
            {
                get { return previusTod; }
                set { previusTod = value; }
            }

            public AetrDay LastCheckedDay
            {
                get { return lastCheckedDay; }
                set { lastCheckedDay = value; }
            }

            /// <summary>
            /// Can only be cleared. Setting it to true throws, because a weekly TOD can only be
            /// recorded through AddTOD.
            /// </summary>
            public bool PreviusTODExists
            {
                get { return previusTod != null; }
                set
                {
                    if (!value)
                    {
                        previusTod = null;
                    }
                    else
                    {
                        throw new Exception("Nelze nastavit týdenní TOD");
                    }
                }
            }

            public double MinutesFromPreviusDayTOD(DateTime time)
            {
                // With no TOD yet, it returns one year in minutes (525600), so every later 6-day
                // or 12-day check counts as exceeded.
                if (parrentTod == null)
                {
                    return 60 * 24 * 365;
                }
                else
                {
                    return (time - parrentTod.CAS_DO).TotalMinutes;
                }
            }

            public double MinutesFromTOD(DateTime time)
            {
                if (previusTod == null)
                {
                    return 60 * 24 * 365;
                }
                else
                {
                    return (time - previusTod.CAS_DO).TotalMinutes;
                }
            }

            /// <summary>
            /// Starts a new week from the given TOD and forgets the previous weekly TOD.
            /// </summary>
            public void NewWeek(TODBlock previusDayTOD)
            {
                parrentTod = previusDayTOD;
                PreviusTODExists = false;
            }

            /// <summary>
            /// With no weekly TOD recorded, a TOD of at least 2700 minutes (45 h) becomes the
            /// weekly one. When the last TOD ended at most 6 days (8640 minutes) before this one
            /// starts, a 2700-minute TOD replaces the weekly one. Otherwise only a TOD of at least
            /// 4140 minutes (69 h) counts: the old weekly TOD is flagged Siet32H, the new one
            /// Siet24H, and the new one becomes current. In every case the TOD becomes the last one
            /// seen.
            /// </summary>
            public void AddTOD(TODBlock tod)
            {
                if (!PreviusTODExists)
                {
                    if (tod.MinuteLength >= 2700)
                    {
                        previusTod = tod;
                    }
                }
                else if (MinutesFromPreviusDayTOD(tod.CAS_OD) <= 60 * 24 * 6)
                {
                    if (tod.MinuteLength >= 2700)
                    {
                        previusTod = tod;
                    }
                }
                else if (tod.MinuteLength >= 4140)
                {
                    previusTod.Siet32H = true;

                    tod.Siet24H = true;
                    previusTod = tod;
                }

                parrentTod = tod;
            }
        }

        private void FindTODS_Day(Aetr aetr, AetrResult result, AetrDay day, WeekTODState weekTODState)
        {
            // The Nepravidelnost norm counts as active when any of it is active within the day.
            // Without it, weekly tracking is reset every day.
            bool NormaNepravidelnost = NormaAktivni(aetr, n_AETR_LNG.Nepravidelnost, day.AetrStart, day.AetrEnd) > 0;

            if (!NormaNepravidelnost)
            {
                weekTODState.PreviusTODExists = false;
            }

            // Only the last day, or a day whose main TOD lasts at least 1440 minutes, produces a
            // TOD. Shorter daily rests leave the state unchanged.
            if (day.IsLastDay || day.MainTODLength >= 1440)
            {
                TODBlock tod = null;

                if (day.IsLastDay)
                {
                    // The last day gets a rest of 10080 minutes (7 days) from its TOD start.
                    tod = new TODBlock(day.AetrTODStart, day.AetrTODStart.AddMinutes(10080));
                    result.TODS.Items.Add(tod);
                }
                else
                {
                    AetrInterval interval = day.TODInterval;

                    // A TOD that overlaps an absence (Nepritomnost) is neither stored nor fed to
                    // the week state.
                    if (aetr.Nepritomnosti().Prekryv(interval.CAS_OD, interval.CAS_DO, n_AETR_LNG.Nepritomnost))
                    {
                        return;
                    }

                    tod = new TODBlock(interval);
                    result.TODS.Items.Add(tod);
                }

                // Without Nepravidelnost, every qualifying TOD starts a new week. A gap of more
                // than 6 days since the previous TOD adds a PrekrocenaDobaMeziTOD message first.
                // PreviusDayTOD is never null here, because FindTods_StartDay seeds it before any
                // day.
                if (!NormaNepravidelnost)
                {
                    if (weekTODState.MinutesFromPreviusDayTOD(day.AetrTODStart) > 60 * 24 * 6)
                    {
                        AddMessage(aetr, result, new n_AETR_msg_PrekrocenaDobaMeziTOD(weekTODState.PreviusDayTOD.CAS_DO, day.AetrTODStart, weekTODState.MinutesFromPreviusDayTOD(day.AetrTODStart)));
                    }
                    weekTODState.NewWeek(tod);
                    return;
                }

                // More than 12 days (17280 minutes) after the end of the last weekly TOD, that TOD
                // is dropped, and the 6-day check below applies as if no weekly TOD existed.
                if (weekTODState.MinutesFromTOD(tod.CAS_OD) > 60 * 24 * 12)
                {
                    weekTODState.PreviusTODExists = false;
                }

                if (!weekTODState.PreviusTODExists)
                {
                    if (weekTODState.MinutesFromPreviusDayTOD(day.AetrTODStart) > 60 * 24 * 6)
                    {
                        AddMessage(aetr, result, new n_AETR_msg_PrekrocenaDobaMeziTOD(weekTODState.PreviusDayTOD.CAS_DO, day.AetrTODStart, weekTODState.MinutesFromPreviusDayTOD(day.AetrTODStart)));
                    }
                    weekTODState.AddTOD(tod);
                    return;
                }

                weekTODState.AddTOD(tod);
            }
        }

        /// <summary>
        /// Seeds a 45-hour TOD ending where the items begin. Because it is exactly 2700 minutes,
        /// AddTOD also records it as the weekly TOD, and the first day's gap checks measure from
        /// the start of the data. Nothing happens when there are no days.
        /// </summary>
        void FindTods_StartDay(Aetr aetr, AetrResult result)
        {
            if (result.Days.Count == 0) return;

            TODBlock dayTOD = new TODBlock(result.Items.CAS_OD.AddHours(-45), result.Items.CAS_OD);
            result.TODS.Items.Add(dayTOD);

            WeekTODState weekTODState = new WeekTODState();
            weekTODState.AddTOD(dayTOD);

            foreach (var day in result.Days)
            {
                FindTODS_Day(aetr, result, day, weekTODState);
            }
        }

        /// <summary>
        /// Picks the weekly TOD of one calendar week. Each non-weekly TOD that intersects the week
        /// is cloned and clipped to 90 hours beyond each week edge when it is flagged Siet24H, and
        /// to 45 hours otherwise. The clones are sorted by length with the false flag, and the
        /// first one is taken. It becomes the weekly TOD only when it lasts at least 1440 minutes.
        /// The originals in result.TODS keep their bounds.
        /// </summary>
        private void FindTods_StartOrMiddleWeek(Aetr aetr, AetrWeek week, AetrResult result)
        {
            AetrIntervals s = new AetrIntervals();

            AetrInterval KalWeekInterval = new AetrInterval(week.UTCKalendStart, week.UTCKalendEnd);

            foreach (TODBlock NormalToD in result.TODS.Items)
            {
                if (!NormalToD.IsWeekTOD && KalWeekInterval.Intersects(NormalToD.CAS_OD, NormalToD.CAS_DO))
                {
                    TODBlock NormalToDCopy = NormalToD.Clone() as TODBlock;

                    if (NormalToDCopy.Siet24H)
                    {
                        // The limit is 90 hours for Siet24H, for example a week starting Monday
                        // 00:00 clips an earlier start to the preceding Thursday 06:00.
                        if (NormalToDCopy.CAS_OD < KalWeekInterval.CAS_OD.AddHours(-90))
                        {
                            NormalToDCopy.CAS_OD = KalWeekInterval.CAS_OD.AddHours(-90);
                        }

                        if (NormalToDCopy.CAS_DO > KalWeekInterval.CAS_DO.AddHours(90))
                        {
                            NormalToDCopy.CAS_DO = KalWeekInterval.CAS_DO.AddHours(90);
                        }
                    }
                    else
                    {
                        if (NormalToDCopy.CAS_OD < KalWeekInterval.CAS_OD.AddHours(-45))
                        {
                            NormalToDCopy.CAS_OD = KalWeekInterval.CAS_OD.AddHours(-45);
                        }

                        if (NormalToDCopy.CAS_DO > KalWeekInterval.CAS_DO.AddHours(45))
                        {
                            NormalToDCopy.CAS_DO = KalWeekInterval.CAS_DO.AddHours(45);
                        }
                    }

                    s.AddInterval(NormalToDCopy);
                }
            }

            s.SortByLength(false);

            if (s.Items.Count > 0)
            {
                // Najdelsi
                TODBlock Longest = s.Items[0] as TODBlock;

                if (Longest.MinuteLength >= 1440)
                {
                    if (Longest.Siet24H)
                    {
                        // A Siet24H TOD of 5400 minutes (90 h) or more is cut to 5400. When it
                        // starts at or before the week start, its end is first pulled back to
                        // three days before the week end if it ran past the week, and then
                        // MinuteLengthFromEnd is set. Otherwise MinuteLength is set.
                        if (Longest.MinuteLength >= 5400)
                        {
                            //Cele na konci->
                            if (Longest.CAS_OD <= KalWeekInterval.CAS_OD)
                            {
                                if (Longest.CAS_DO > KalWeekInterval.CAS_DO)
                                {
                                    Longest.CAS_DO = KalWeekInterval.CAS_DO.AddDays(-3);
                                }
                                Longest.MinuteLengthFromEnd = 5400;
                            }
                            else
                            {
                                Longest.MinuteLength = 5400;
                            }
                        }
                    }
                    else
                    {
                        // Same trimming for an ordinary TOD, using 2700 minutes (45 h).
                        if (Longest.MinuteLength >= 2700)
                        {
                            //Cele na konci->
                            if (Longest.CAS_OD <= KalWeekInterval.CAS_OD)
                            {
                                if (Longest.CAS_DO > KalWeekInterval.CAS_DO)
                                {
                                    Longest.CAS_DO = KalWeekInterval.CAS_DO.AddDays(-3);
                                }
                                Longest.MinuteLengthFromEnd = 2700;
                            }
                            else
                            {
                                Longest.MinuteLength = 2700;
                            }
                        }
                    }

                    // When the chosen TOD is flagged, the flags are cleared on every stored TOD
                    // that intersects it, so replacement handling no longer treats those as paired
                    // rests.
                    if (Longest.IsSiet24H_32H)
                    {
                        foreach (TODBlock item in result.TODS.Items)
                        {
                            if (item.Intersects(Longest))
                            {
                                item.Siet32H = false;
                                item.Siet24H = false;
                            }
                        }
                    }

                    week.WeekTOD = Longest;
                    result.TODS.SetWeekTOD(Longest);
                }
            }
        }

        /// <summary>
        /// Merges a weekly and a non-weekly TOD when one ends exactly where the next starts. The
        /// weekly one always survives and takes the combined span. The sort by start must run
        /// first, because only neighbours are compared. The index does not advance after a merge,
        /// so the merged TOD is compared again with the next one, and chains of touching TODs
        /// collapse into one.
        /// </summary>
        void FindTods_MoveOverlappingTODS(Aetr aetr, AetrResult result)
        {
            result.TODS.SortByCAS_OD(true);

            int i = 0;

            while (i < result.TODS.Items.Count - 1)
            {
                AetrTOD aetrTOD1 = result.TODS.Items[i] as AetrTOD;
                AetrTOD aetrTOD2 = result.TODS.Items[i + 1] as AetrTOD;

                if (aetrTOD1.IsWeekTOD != aetrTOD2.IsWeekTOD && aetrTOD1.CAS_DO == aetrTOD2.CAS_OD)
                {
                    if (aetrTOD1.IsWeekTOD)
                    {
                        aetrTOD1.CAS_DO = aetrTOD2.CAS_DO;
                        result.TODS.Items.Remove(aetrTOD2);
                    }
                    else
                    {
                        aetrTOD2.CAS_OD = aetrTOD1.CAS_OD;
                        result.TODS.Items.Remove(aetrTOD1);
                    }
                }
                else
                {
                    i = i + 1;
                }
            }
        }

        void FindTods_Intervals(Aetr aetr, AetrResult result)
        {
            foreach (AetrWeek week in result.Weeks)
            {
                FindTods_StartOrMiddleWeek(aetr, week, result);
            }
        }

        /// <summary>
        /// The order matters. Daily TODs and their flags must exist before weekly TODs are chosen.
        /// Merging needs the weekly flags. The unused-TOD cleanup runs last.
        /// </summary>
        public override void FindTods(Aetr aetr, AetrResult result)
        {
            FindTods_StartDay(aetr, result);
            FindTods_Intervals(aetr, result);
            FindTods_MoveOverlappingTODS(aetr, result);
            Aetr561Common.RemoveUnusedTODS(aetr, result);
        }

        #endregion

        #region Den
        /// <summary>
        /// From the cutoff date in the code onward, the night shift for a local day runs from 22:00
        /// on the previous day to 06:00 on that day. For example, a day starting on the 10th gives
        /// 9th 22:00 to 10th 06:00. Earlier days use the base rule.
        /// </summary>
        protected override bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
        {
            if (localDayStart >= new DateTime(2014, 1, 1))
            {
                localCAS_OD = localDayStart.AddDays(-1);
                localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);
                localCAS_DO = localDayStart;
                localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 6, 0, 0);
                return true;
            }

            return base.VratIntervalNocniSmenyVLokalnimCase(localDayStart, out localCAS_OD, out localCAS_DO);
        }
        #endregion

        #region AetrHome
        /// <summary>
        /// Offers the part of a daily TOD beyond its first 11 hours as room for replacement rest.
        /// For example, a 15-hour TOD offers its last 4 hours. The start of the interval returned
        /// by day.TODInterval is moved in place before it is added.
        /// </summary>
        public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
            AetrInterval Work = day.TODInterval;

            //Pro každý Tod
            if (Work.MinuteLength > 11 * 60) //Pokud je Tod delší jak 11 Hodin
            {
                Work.CAS_OD = Work.CAS_OD.AddMinutes(11 * 60);

                result.Nahrady.VolnaMista.AddInterval(Work);
            }
        }

        /// <summary>
        /// Requests replacement only for a weekly TOD whose calendar week is found and in which
        /// this norm is active. The missing amount is 45 hours minus the length, or 90 hours minus
        /// the length for a Siet24H TOD. For example, a 40-hour TOD asks for 300 minutes. The value
        /// 3 and the time zone of the group at the TOD end are passed to the request.
        /// </summary>
        public override void RegistrujPozadavkyNaNahradyvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {
            if (!tod.IsWeekTOD) return;

            AetrWeek Week = result.Weeks.FindByTOD(tod);

            if (Week == null) return; // na kraji casu

            if (NormaAktivniWithoutAttribute(aetr, Week.UTCKalendStart, Week.UTCKalendEnd) == 0) return;

            if (!(tod as TODBlock).Siet24H)
            {
                if (tod.MinuteLength < 45 * 60)
                {
                    result.Nahrady.Pozadavky.Add(new AetrNahrada(tod.CAS_DO, 3, 45 * 60 - tod.MinuteLength, aetr.NormyRidice.TimeZone(Group.Name, tod.CAS_DO)));
                    return;
                }
            }
            else
            {
                if (tod.MinuteLength < 90 * 60)
                {
                    result.Nahrady.Pozadavky.Add(new AetrNahrada(tod.CAS_DO, 3, 90 * 60 - tod.MinuteLength, aetr.NormyRidice.TimeZone(Group.Name, tod.CAS_DO)));
                }
            }
        }

        /// <summary>
        /// The checks run in order Siet32H, Siet24H, weekly, then daily, and the first match
        /// decides. The free place is what lies beyond 45, 90, 45 or 24 hours from the TOD start. A
        /// TOD no longer than its limit offers nothing.
        /// </summary>
        public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {
            var r = tod as TODBlock;

            if (r.Siet32H)
            {
                if (r.MinuteLength > 45 * 60)
                {
                    result.Nahrady.VolnaMista.AddInterval(new AetrInterval(r.CAS_OD.AddHours(45), r.CAS_DO));
                }
                return;
            }

            if (r.Siet24H)
            {
                if (r.MinuteLength > 90 * 60)
                {
                    result.Nahrady.VolnaMista.AddInterval(new AetrInterval(r.CAS_OD.AddHours(90), r.CAS_DO));
                }
                return;
            }

            if (tod.IsWeekTOD)
            {
                if (tod.MinuteLength > 45 * 60)
                {
                    result.Nahrady.VolnaMista.AddInterval(new AetrInterval(tod.CAS_OD.AddHours(45), tod.CAS_DO));
                }
                return;
            }
            else
            {
                if (tod.MinuteLength > 24 * 60)
                {
                    result.Nahrady.VolnaMista.AddInterval(new AetrInterval(tod.CAS_OD.AddHours(24), tod.CAS_DO));
                }
                return;
            }
        }
        #endregion

        #region AetrHomeTests
        /// <summary>
        /// Reports stretches without Osadka that contain driving inside a day with an Osadka. Days
        /// whose strict DDR length is at most 360 minutes are skipped. The scan runs from the item
        /// preceding the time one hour after the day start up to, but not including, the item
        /// preceding the DOD start. If either item is missing, it throws.
        /// </summary>
        private void TestOsadkaRizeni(Aetr aetr, AetrResult result, AetrDay day)
        {
            double HalfDayMinutes = day.DDRStrictMinuteLength();
            if (HalfDayMinutes <= 360)
            {
                return;
            }

            AetrItem firstItem = result.Items.PrevItem(day.AetrStart.AddHours(1), true);

            AetrItem lastItem = result.Items.PrevItem(day.AetrDODStart, true);

            if (firstItem == null || lastItem == null)
            {
                throw new Exception("Trochu smula, jsou blbe pozice pro nalezeni Osadky v rizeni");
            }


            int FirstItemIndex = result.Items.IndexOf(firstItem);
            int LastItemIndex = result.Items.IndexOf(lastItem);

            var start = DateTime.MinValue;
            bool ok = false;

            for (int i = FirstItemIndex; i < LastItemIndex; i++)
            {
                var item = result.Items[i];

                // Consecutive items without Osadka form a run that starts at the first of them.
                // The run becomes reportable once any of its items is ridici.
                if (!item.Osadka)
                {
                    if (start == DateTime.MinValue)
                    {
                        start = item.Time;
                    }

                    if (item.Typ == n_AETR_LNG.ridici)
                    {
                        ok = true;
                    }
                }
                else
                {
                    // An Osadka item closes the run. A reportable run is reported from its start
                    // to this item's time, and the run state is reset.
                    if (ok)
                    {
                        AddMessage(aetr, result, new n_AETR_msg_PorusenaOsadkaRizenim(start, item.Time));
                    }
                    start = DateTime.MinValue;
                    ok = false;
                }
            }

            // A run still open at the end of the scan is reported up to the DOD start.
            if (ok)
            {
                AddMessage(aetr, result, new n_AETR_msg_PorusenaOsadkaRizenim(start, day.AetrDODStart));
            }
        }


        /// <summary>
        /// Test dni, zda se vejde doba trvání do jedné směny
        /// Musi byt za poslední prestávkou
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        /// <param name="day"></param>
        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            // Checks the breaks between driving first, with the stricter break rule depending on
            // whether Nepravidelnost is active in the day. It then checks rest and driving per
            // day. Rest is summed over 24 hours without Osadka and over 30 hours with it. For
            // example, 600 minutes of rest in 24 hours gives only the under-11-hours message.
            // Driving above 600 minutes raises both driving messages, because it is also above
            // 540.
            bool NormaNepravidelnost = NormaAktivni(aetr, n_AETR_LNG.Nepravidelnost, day.AetrStart, day.AetrEnd) != 0;

            BePrestavkyCISTY_STIT BePrest = new BePrestavkyCISTY_STIT();
            BePrest.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, NormaNepravidelnost);

            if (!day.Osadka)
            {
                var minuty = day.Sum24(new string[] { n_AETR_LNG.Odpoci });

                if (minuty < 9 * 60)
                {
                    AddMessage(aetr, result, new n_AETR_msg_DobaOdpocinkuPod9Hodin(day.AetrStart, day.AetrStart.AddHours(24), minuty));
                }

                //Legislativa stanovuje 11 hodin v noci, ale co ma potom udelat člověk, když je v práci celou noc
                if (minuty >= 9 * 60 && minuty < 11 * 60)
                {
                    AddMessage(aetr, result, new n_AETR_msg_DobaOdpocinkuPod11Hodin(day.AetrStart, day.AetrStart.AddHours(24), minuty));
                }

            }

            if (day.Osadka)
            {
                var minuty = day.Sum30(new string[] { n_AETR_LNG.Odpoci });

                if (minuty < 9 * 60)
                {
                    AddMessage(aetr, result, new n_AETR_msg_DobaOdpocinku30Pod9Hodin(day.AetrStart, day.AetrStart.AddHours(30), minuty));
                }

                TestOsadkaRizeni(aetr, result, day);
            }

            //Nová změna 6.2 a 27.1
            var rizeni = day.Sum(new string[] { n_AETR_LNG.ridici });

            if (rizeni > 10 * 60)
            {
                AddMessage(aetr, result, new n_AETR_msg_DobaRizeniDelsiJak10Hodin(day.AetrStart, day.AetrDODStart, rizeni));
            }

            if (rizeni > 9 * 60)
            {
                AddMessage(aetr, result, new n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin(day.AetrStart, day.AetrDODStart, rizeni));
            }
        }

        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            // Weeks in which the norm is active for less than 7200 minutes (120 h) are not
            // checked.
            if (aetr.NormyRidice.AktivniNorma(Group.Name, n_AETR_LNG.code, week.UTCKalendStart, week.UTCKalendEnd) < 60 * 120)
            {
                return; //zde to nemá logiku kontrolu provádět
            }

            AetrWeek PrevWeek = result.Weeks.PrevWeek(week);

            //Kontrola Dvou zkrácených TODS vedle sebe
            if (PrevWeek != null)
            {
                if (week.WeekTOD != null && PrevWeek.WeekTOD != null)
                {
                    // Two consecutive weeks whose weekly TODs are both shorter than 2700 minutes
                    // (45 h) are reported together.
                    if (week.WeekTOD.MinuteLength < 2700 && PrevWeek.WeekTOD.MinuteLength < 2700)
                    {
                        AddMessage(aetr, result, new n_AETR_msg_DvaZkraceneTOD(PrevWeek.UTCKalendStart, week.UTCKalendEnd, PrevWeek.WeekTOD, week.WeekTOD));
                    }
                }
            }


            // Weekly driving counts both ridici and Padacka items. The limit is 3360 minutes (56
            // h) for one week and 5400 minutes (90 h) for this week plus the previous one.
            var Rizeni = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd, new string[] { n_AETR_LNG.ridici, n_AETR_LNG.Padacka }, string.Empty);

            if (Rizeni > 56 * 60)
            {
                AddMessage(aetr, result, new n_AETR_msg_DobaRizeniVTydnuViceNez56Hodin(week.UTCKalendStart, week.UTCKalendEnd, Rizeni));

            }

            if (PrevWeek != null)
            {
                var Rizeni2Tyden = result.Items.Sum(PrevWeek.UTCKalendStart, week.UTCKalendEnd, new string[] { n_AETR_LNG.ridici, n_AETR_LNG.Padacka }, string.Empty);

                if (Rizeni2Tyden > 90 * 60)
                {
                    AddMessage(aetr, result, new n_AETR_msg_DobaRizeniVeDvouTydnechViceNez90Hodin(PrevWeek.UTCKalendStart, week.UTCKalendEnd, Rizeni2Tyden));
                }

            }

            //Rizeni 
            var zpravy = result.Messages.GetMessages(week.UTCKalendStart, week.UTCKalendEnd, typeof(n_AETR_msg_DobaRizeniProdlouzenaNad9Hodin));
            // Relies on the extended-driving messages that TestDay adds. A third one inside the
            // same calendar week triggers the message.
            if (zpravy.Count > 2)
            {
                AddMessage(aetr, result, new n_AETR_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu(week.UTCKalendStart, week.UTCKalendEnd, zpravy));
            }

            foreach (AetrTOD Tod in result.TODS.GetTODsInsideWeek(week))
            {
                // Counts the under-11-hours rest messages between the end of the previous TOD and
                // the end of this one. A fourth one triggers the message.
                var zpravyPod11 = result.Messages.GetMessages(Tod.CAS_DO_Predchoziho(result), Tod.CAS_DO, typeof(n_AETR_msg_DobaOdpocinkuPod11Hodin));
                if (zpravyPod11.Count > 3)
                {
                    AddMessage(aetr, result, new n_AETR_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x(Tod.CAS_DO_Predchoziho(result), Tod.CAS_OD, zpravyPod11));
                }

            }
        }

        public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {
            // A request whose whole shortfall could not be placed is reported with the remaining
            // minutes.
            if (!nahrada.NahrazenoVse)
            {
                AddMessage(aetr, result, new n_AETR_msg_NenalezenaNahradaOdpocinku(nahrada.CAS, nahrada.NahraditNejpozdejiDo, nahrada.ZbyvaNahradit));
            }
        }

        // Mediánový and Bezpečnostní Pauzy
        private class BePrestavkyCISTY_STIT : AetrBezpecnostniPrestavky
        {
            /// <summary>
            /// Counts the violations reported by this instance.
            /// </summary>
            public int PocetPorus = 0;

            // tohle vraci zda je pravidelna nebo nepravidelna a častost prestavek
            protected bool PravidelnaNorma(AetrResult result, BePreState state)
            {
                // Returns true only when the stricter 180-minute driving limit applies. That
                // requires work that did not start before the cutoff date, the Nepravidelna flag,
                // no Osadka, and some driving already counted in night shifts.
                if (state.ZacatekPrace != null && state.ZacatekPrace.Time < new DateTime(2014, 1, 1))
                {
                    return false;
                }

                if (!state.Nepravidelna)
                {
                    return false;
                }

                if (state.Osadka) return false;

                return state.MinutRizeniVNoci > 0;
            }

            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                // Rest and Prestavka items always count as a break. Pripravna items count only
                // with an Osadka.
                return TYP == n_AETR_LNG.Odpoci || TYP == n_AETR_LNG.Prestavka || (TYP == n_AETR_LNG.Pripravna && OSADKA);
            }

            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                // A driving item counts its full length. Night-shift minutes inside it are added
                // to the state only under Nepravidelna. It violates the norm when the work already
                // summed plus this item exceeds 270 minutes, or 180 under the stricter rule. For
                // example, 240 already plus 40 gives 280 and is a violation.
                if (item.Typ == n_AETR_LNG.ridici)
                {
                    double min = item.MinuteLength;

                    if (state.Nepravidelna) // Pravidelna posnena následovne
                    {
                        state.MinutRizeniVNoci += result.NocniSmeny.Sum(item.Time, item.TimeEnd);
                    }

                    if (!PravidelnaNorma(result, state))
                    {
                        porusenaNorma = state.SumPrace + min > 4.5 * 60; // 270
                    }
                    else
                    {
                        porusenaNorma = state.SumPrace + min > 3 * 60; // 180
                    }
                    return item.MinuteLength;
                }
                else
                {
                    // Other items add no work. Once a work block has started, they report a
                    // violation when the sum already exceeds the limit.
                    if (state.ZacatekPrace != null)
                    {
                        if (!PravidelnaNorma(result, state))
                        {
                            porusenaNorma = state.SumPrace > 270;
                        }
                        else
                        {
                            porusenaNorma = state.SumPrace > 180;
                        }
                    }
                    else
                    {
                        porusenaNorma = false;
                    }

                    return 0;
                }
            }

            // min prestavky
            protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                // The last item always may and must close the block, credited as 45 minutes.
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 45;
                }

                // In this variant, a break of 45 minutes or more may close the block but does not
                // force it.
                if (minuteLenght >= 45)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = false;
                    return 45;
                }

                // A break of 30 to 44 minutes counts as 30 and may close the block only after at
                // least 15 minutes of break have already been recorded. For example, 20 minutes
                // and then 35 minutes close it.
                if (minuteLenght >= 30)
                {
                    muzeUzavritBlok = (state.BezpecnostniPrestavky.MinuteLength >= 15) ? true : false;
                    musiUzavritBlok = false;
                    return 30;
                }

                // A break of 15 to 29 minutes counts as 15 and never closes the block. Shorter
                // ones count for nothing.
                if (minuteLenght >= 15)
                {
                    muzeUzavritBlok = false;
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
                // Keeps at most two breaks after sorting by start with the false flag. If the
                // first one lasts at least 45 minutes, only it is kept. Otherwise the first two
                // are kept, and the second is set to 15 minutes.
                if (BePrestavky.Items.Count <= 1) return;

                BePrestavky.SortByCAS_OD(false);

                if (BePrestavky.Items[0].MinuteLength >= 45)
                {
                    BePrestavky.PonechPouzePrvnich(1);
                    return;
                }

                BePrestavky.PonechPouzePrvnich(2);
                BePrestavky.Items[1].MinuteLength = 15;
            }

            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                // ZacatekPrace and KonecPrace must be set when a violation is reported, because
                // the message uses their times.
                PocetPorus++;
                norma.AddMessage(aetr, result, new n_AETR_msg_NedodrzeniPrestavkyVRizeni(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength));

            }

        }

        public class n_AETR_BePrestavkyCistyStitComment : AetrMessageComment
        {
            /// <summary>
            /// Comment text attached to messages, taken from the localisation constant.
            /// </summary>
            public override string Text => n_AETR_LNG.n_AETR_cmt_CistyStit;
        }

        // Mediánový and Bezpečnostní Pauzy
        private class BePrestavkyT : AetrBezpecnostniPrestavky
        {
            /// <summary>
            /// Collects every message this instance reports, in addition to passing each one to the
            /// norm.
            /// </summary>
            public List<AetrMessage> Messages = new List<AetrMessage>();

            // tohle vraci zda je pravidelna nebo nepravidelna a častost prestavek
            protected bool PravidelnaNorma(AetrResult result, BePreState state)
            {
                if (state.ZacatekPrace != null && state.ZacatekPrace.Time < new DateTime(2014, 1, 1))
                {
                    return false;
                }

                if (!state.Nepravidelna)
                {
                    return false;
                }

                if (state.Osadka) return false;

                return state.MinutRizeniVNoci > 0;
            }

            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                return TYP == n_AETR_LNG.Odpoci || TYP == n_AETR_LNG.Prestavka || (TYP == n_AETR_LNG.Pripravna && OSADKA);
            }

            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == n_AETR_LNG.ridici)
                {
                    double min = item.MinuteLength;

                    if (state.Nepravidelna) // Pravidelna posnena následovne
                    {
                        state.MinutRizeniVNoci += result.NocniSmeny.Sum(item.Time, item.TimeEnd);
                    }

                    if (!PravidelnaNorma(result, state))
                    {
                        porusenaNorma = state.SumPrace + min > 4.5 * 60; // 270
                    }
                    else
                    {
                        porusenaNorma = state.SumPrace + min > 3 * 60; // 180
                    }
                    return item.MinuteLength;
                }
                else
                {
                    if (state.ZacatekPrace != null)
                    {
                        if (!PravidelnaNorma(result, state))
                        {
                            porusenaNorma = state.SumPrace > 270;
                        }
                        else
                        {
                            porusenaNorma = state.SumPrace > 180;
                        }
                    }
                    else
                    {
                        porusenaNorma = false;
                    }

                    return 0;
                }
            }


            // min prestavky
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
                    // Unlike BePrestavkyCISTY_STIT, a break of 45 minutes or more here must close
                    // the block.
                    musiUzavritBlok = true;

                    return 45;
                }

                if (minuteLenght >= 30)
                {
                    muzeUzavritBlok = (state.BezpecnostniPrestavky.MinuteLength >= 15) ? true : false;
                    // A 30-minute break must close the block whenever it may, that is after at
                    // least 15 minutes of break.
                    musiUzavritBlok = muzeUzavritBlok;
                    
                    return 30;
                }

                if (minuteLenght >= 15)
                {
                    muzeUzavritBlok = false;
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

                if (BePrestavky.Items[0].MinuteLength >= 45)
                {
                    BePrestavky.PonechPouzePrvnich(1); return;
                }

                BePrestavky.PonechPouzePrvnich(2);
                BePrestavky.Items[1].MinuteLength = 15;
            }

            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                AetrMessage message = null;
                // The message type follows the rule that applied. The stricter rule gives the
                // Nepravidelna variant.
                if (!PravidelnaNorma(result, state))
                {
                    message = new n_AETR_msg_NedodrzeniPrestavkyVRizeni(state.ZacatekPrace.Time,
                                                    state.KonecPrace.TimeEnd, state.SumPrace,
                                                    state.BezpecnostniPrestavky.MinuteLength);
                }
                else
                {
                    message = new n_AETR_msg_NedodrzeniPrestavkyVRizeniNepravidelna(state.ZacatekPrace.Time,
                                                    state.KonecPrace.TimeEnd, state.SumPrace,
                                                    state.BezpecnostniPrestavky.MinuteLength);
                }
                norma.AddMessage(aetr, result, message);
                Messages.Add(message);
            }



            }

        #endregion
    }
}
