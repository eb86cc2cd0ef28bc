/*
 * Rule set that cuts recorded items into days, each ending at a daily rest. It marks weekly rests
 * and checks days, calendar weeks and replacement requests against fixed minute limits, adding a
 * message for each breach. FindDay builds every day through NajdiDenniOdpocinek. FindTods then
 * walks result.Days in order with one shared PosledniOdpocinek that carries the last weekly rest
 * forward from day to day. Replacement needs are registered per day and set against free slots
 * found in days and weekly rests. The nested BezpecnostniPrestavky589 supplies the break rules
 * that TestDay uses.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD : AetrNorma
    {
        public override string Name => a.cz.늂늭();
        public override string LocCode => a.cz.늌닂();
        public override string Description => (string)n_589_MHD_LNG.norma;
        public override AetrNormaGroup Group => new AGPrace();

        /// <summary>
        /// Tries weaker rules in turn and stops at the first that fits. First, a single rest of at
        /// least 660 minutes. Next, up to three rests, once any long trailing part is dropped,
        /// whose longest part reaches 480 while DelkaVIntervalu reaches 720. Next, the longest rest
        /// found with the 420 threshold within the 24 window. Last, a search without that window.
        /// On success, next becomes the item after the chronologically last chosen rest.
        /// </summary>
        private void NajdiDenniOdpocinek(Aetr aetr, AetrResult result, AetrDay day, AetrItem start, ref AetrItem next)
        {
            AetrDayDODs dods = new AetrDayDODs(start, 24, 10d);
            // For example, a longest rest of 700 minutes is taken alone, while a longest rest of
            // 600 falls through to the split-rest test.
            if (dods.NejdelsiCas >= 660)
            {
                dods.PouzeNejdelsi(1);
                day.NastavDOD(dods);
                next = dods.PosledniPodleCasu.Next;
                return;
            }
            dods.OdstranPosledniNaKonciNejmene(480d);
            dods.PouzeNejdelsi(3);
            // A longest part of 500 passes only if DelkaVIntervalu is also 720 or more; otherwise
            // the 420 search follows.
            if (dods.NejdelsiCas >= 480 && dods.DelkaVIntervalu >= 720)
            {
                day.NastavDOD(dods);
                next = dods.PosledniPodleCasu.Next;
                return;
            }
            dods = new AetrDayDODs(start, 24, 420d);
            if (!dods.Empty)
            {
                dods.PouzeNejdelsi(1);
                day.NastavDOD(dods);
                next = dods.PosledniPodleCasu.Next;
                return;
            }
            // NastavDOD runs even when this search is empty. In that case next stays null and
            // FindDay589 ends the day at result.Items.CAS_DO.
            dods = new AetrDayDODs(start, 420d);
            day.NastavDOD(dods);
            if (!dods.Empty)
                next = dods.PosledniPodleCasu.Next;
        }

        /// <summary>
        /// Returns null when FindDDRStart yields no start. Otherwise the day runs from the start
        /// item's time to the item that follows the chosen daily rest, or to the end of the data.
        /// </summary>
        public AetrDay FindDay589(Aetr aetr, AetrResult result, DateTime daystart)
        {
            AetrItem start = FindDDRStart(aetr, result, daystart);
            if (start == null)
                return null;
            AetrDay day = new AetrDay(result, start.Time);
            day.Osadka = false;
            AetrItem next = null;
            NajdiDenniOdpocinek(aetr, result, day, start, ref next);
            if (next != null)
                day.AetrEnd = next.Time;
            else
                day.AetrEnd = result.Items.CAS_DO;
            return day;
        }

        public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            return FindDay589(aetr, result, daystart);
        }

        /// <summary>
        /// A day counts as holding a weekly rest only if it is the last day or its main rest
        /// reaches 1440 minutes. A gap of more than 8640 minutes (six days) since the previous
        /// weekly rest is flagged. For the last day, a 10080-minute rest from AetrTODStart is
        /// assumed. Afterwards, posledni moves to the day's end.
        /// </summary>
        private void TestTydenniOdpocinek(Aetr aetr, AetrResult result, AetrDay day, PosledniOdpocinek posledni)
        {
            if (day.IsLastDay || day.MainTODLength >= 1440)
            {
                double minutOdOdpocinku = posledni.MinutOd(day.AetrTODStart);
                if (minutOdOdpocinku > 8640)
                    AddMessage(aetr, result, new n_589_MHD_msg_NenalezenTydenniOdpocinekV7Dnech(posledni.Cas, day.AetrTODStart, minutOdOdpocinku));
                if (day.IsLastDay)
                    result.TODS.Items.Add(new AetrTOD(day.AetrTODStart, day.AetrTODStart.AddMinutes(10080)));
                else
                    result.TODS.Items.Add(new AetrTOD(day.TODInterval));
                posledni.Nastav(day.AetrEnd, day.MainTODLength);
            }
        }

        private void NajdiTydenniOdpocinky(Aetr aetr, AetrResult result)
        {
            if (result.Days.Count == 0)
                return;
            // Seeds a 135-hour rest that ends at the data start. It counts in the three-week sums
            // of TestKalendWeek, and posledni measures the first gap from CAS_OD.
            AetrTOD predchozi = new AetrTOD(result.Items.CAS_OD.AddHours(-135), result.Items.CAS_OD);
            result.TODS.Items.Add(predchozi);
            PosledniOdpocinek posledni = new PosledniOdpocinek();
            posledni.Nastav(result.Items.CAS_OD, 27000);
            // Days must be visited in order, because posledni is updated in place and each day is
            // measured against the latest weekly rest before it.
            for (int i = 0; i < result.Days.Count; i++)
                TestTydenniOdpocinek(aetr, result, result.Days[i], posledni);
        }

        public override void FindTods(Aetr aetr, AetrResult result)
        {
            NajdiTydenniOdpocinky(aetr, result);
        }

        public override void RegistrujPozadavkyNaNahradyVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
            // A daily rest that is not split and is shorter than 660 minutes asks for the missing
            // minutes at the day end. For example, a 600-minute rest requests 60 minutes.
            if (!day.DenniOdpocinek.Deleny && day.MainTODLength < 660)
                result.Nahrady.Pozadavky.Add(new AetrNahrada(day.AetrEnd, 1, 660 - day.MainTODLength, aetr.NormyRidice.TimeZone(Group.Name, day.AetrEnd)));
            base.RegistrujPozadavkyNaNahradyVeDni(aetr, result, day);
        }

        public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
            // For the last day, the free slot is the seven days after the rest's end. Otherwise it
            // is the part of the rest beyond its first 660 minutes, so a 720-minute rest frees its
            // last 60.
            AetrInterval interval = day.TODInterval;
            if (day.IsLastDay)
            {
                interval.CAS_OD = interval.CAS_DO;
                interval.CAS_DO = interval.CAS_OD.AddDays(7);
                result.Nahrady.VolnaMista.AddInterval(interval);
                return;
            }
            if (interval.MinuteLength > 660)
            {
                interval.CAS_OD = interval.CAS_OD.AddMinutes(660);
                result.Nahrady.VolnaMista.AddInterval(interval);
            }
        }

        public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {
            // Only weekly rests longer than 1560 minutes offer space, namely the part after the
            // first 1560. For example, a 2000-minute rest offers 440 minutes.
            if (tod.MinuteLength > 1560)
            {
                AetrInterval interval = new AetrInterval(tod.CAS_OD.AddMinutes(1560), tod.CAS_DO);
                result.Nahrady.VolnaMista.AddInterval(interval);
            }
        }

        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            BezpecnostniPrestavky589 prestavky = new BezpecnostniPrestavky589();
            prestavky.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, false);
            // Sums one item type from the day start to AetrEndOr24Hours and flags totals under
            // 660. A second sum, taken from the day start up to the daily-rest start, is flagged
            // when it exceeds 600.
            double minutOdpocinku = result.Items.Sum(day.AetrStart, day.AetrEndOr24Hours, new[] { a.cz.늴늞() }, a.cz.늴늞());
            if (minutOdpocinku < 660)
                AddMessage(aetr, result, new n_589_MHD_msg_DobaOdpocinkuPod11Hodin(day.AetrStart, day.AetrEndOr24Hours, minutOdpocinku));
            double minutRizeni = result.Items.Sum(day.AetrStart, day.AetrDODStart, new[] { a.cz.닌늢() }, a.cz.닌닇());
            if (minutRizeni > 600)
                AddMessage(aetr, result, new n_589_MHD_msg_DobaRizeniDelsiJak10Hodin(day.AetrStart, day.AetrDODStart, minutRizeni));
        }

        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            // Both the two-week sum (flagged above 6000) and the three-week rest sum (flagged
            // below 6300) need earlier weeks, so the first weeks of the data skip them.
            AetrWeek predchozi = result.Weeks.PrevWeek(week);
            if (predchozi != null)
            {
                double minutRizeni = result.Items.Sum(predchozi.UTCKalendStart, week.UTCKalendEnd, new[] { a.cz.닌늢() }, a.cz.닌닇());
                if (minutRizeni > 6000)
                    AddMessage(aetr, result, new n_589_MHD_msg_DobaRizeniVeDvouTydnechDelsiJak100Hodin(predchozi.UTCKalendStart, week.UTCKalendEnd, minutRizeni));
                AetrWeek predPredchozi = result.Weeks.PrevWeek(predchozi);
                if (predPredchozi != null)
                {
                    double minutOdpocinku = result.TODS.Sum(predPredchozi.UTCKalendStart, week.UTCKalendEnd);
                    if (minutOdpocinku < 6300)
                        AddMessage(aetr, result, new n_589_MHD_msg_DobaTODVeTrechTydnechMeneNez105Hodin(predPredchozi.UTCKalendStart, week.UTCKalendEnd, minutOdpocinku));
                }
            }
            // Counts only DobaOdpocinkuPod11Hodin messages already added inside this week, so
            // TestDay has to run for the week's days first. Four or more of them raise a further
            // message.
            AetrMessages zkracene = result.Messages.GetMessages(week.UTCKalendStart, week.UTCKalendEnd, typeof(n_589_MHD_msg_DobaOdpocinkuPod11Hodin));
            if (zkracene.Count > 3)
                AddMessage(aetr, result, new n_589_MHD_msg_ZkracenyDenniOdpocinekViceNez3xTydne(week.UTCKalendStart, week.UTCKalendEnd, zkracene));
        }

        public override void Test(Aetr aetr, AetrResult result, AetrNorma.PlanInfo planInfo)
        {
            base.Test(aetr, result, planInfo);
        }

        public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {
            // Any request that is not fully covered yields a message carrying the minutes still
            // left to replace.
            if (!nahrada.NahrazenoVse)
                AddMessage(aetr, result, new n_589_MHD_msg_NenalezenaNahradaOdpocinku(nahrada.CAS, nahrada.NahraditNejpozdejiDo, nahrada.ZbyvaNahradit));
        }

        /// <summary>
        /// Mutable record of the last weekly rest's end and length, shared across the loop. Cas
        /// stays DateTime.MinValue until Nastav is called, and MinutOd is negative for earlier
        /// times.
        /// </summary>
        private class PosledniOdpocinek
        {
            public DateTime Cas { get; set; } = DateTime.MinValue;
            public double Delka { get; set; }

            public double MinutOd(DateTime cas)
            {
                return (cas - Cas).TotalMinutes;
            }

            public void Nastav(DateTime cas, double delka)
            {
                Cas = cas;
                Delka = delka;
            }
        }

        private class BezpecnostniPrestavky589 : AetrBezpecnostniPrestavky
        {
            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                // Items of three types count as breaks; the OSADKA argument is not used.
                return TYP == a.cz.늴닄() || TYP == a.cz.늴늞() || TYP == a.cz.닌닇();
            }

            /// <summary>
            /// Only items of one type add work minutes. For example, 200 minutes already summed
            /// plus a 50-minute item makes 250, which is over 240 and sets porusenaNorma. Other
            /// items add 0 and only report whether the sum already exceeds 240.
            /// </summary>
            protected override double MinutPrace(AetrResult result, AetrBezpecnostniPrestavky.BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == a.cz.닌늢())
                {
                    double delka = item.MinuteLength;
                    porusenaNorma = state.SumPrace + delka > 240;
                    return item.MinuteLength;
                }
                porusenaNorma = state.SumPrace > 240;
                return 0;
            }

            /// <summary>
            /// The final item always counts as a full 30-minute break and closes the block. Gaps of
            /// 10 minutes or more count in full and allow closing once the block's breaks reach 30,
            /// for example 15 after 15. Shorter gaps count as zero.
            /// </summary>
            protected override double MinutPrestavky(AetrBezpecnostniPrestavky.BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 30;
                }
                if (minuteLenght >= 10)
                {
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength + minuteLenght >= 30;
                    musiUzavritBlok = false;
                    return minuteLenght;
                }
                muzeUzavritBlok = false;
                musiUzavritBlok = false;
                return 0;
            }

            /// <summary>
            /// After SortByCAS_OD(false), keeps the shortest prefix of breaks that reaches 30
            /// minutes and drops the rest. It then takes the surplus off the kept breaks in order,
            /// never cutting one below 10. For example, breaks of 20 and 25 give a surplus of 15.
            /// The 20 can only shrink to 10, leaving 5 to remove, so the 25 becomes 20 and the
            /// total is 30.
            /// </summary>
            protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
            {
                double suma = 0;
                BePrestavky.SortByCAS_OD(false);
                for (int i = 0; i < BePrestavky.Items.Count; i++)
                {
                    AetrInterval prestavka = BePrestavky.Items[i];
                    suma += prestavka.MinuteLength;
                    if (suma >= 30)
                    {
                        while (BePrestavky.Items.Count > i + 1)
                            BePrestavky.Items.RemoveAt(BePrestavky.Items.Count - 1);
                        break;
                    }
                }
                double prebytek = BePrestavky.MinuteLength - 30;
                for (int i = 0; i < BePrestavky.Items.Count; i++)
                {
                    AetrInterval prestavka = BePrestavky.Items[i];
                    if (prestavka.MinuteLength - prebytek >= 10)
                    {
                        prestavka.MinuteLength = prestavka.MinuteLength - prebytek;
                        prebytek = 0;
                    }
                    else
                    {
                        prebytek -= prestavka.MinuteLength - 10;
                        prestavka.MinuteLength = 10;
                    }
                    if (prebytek <= 0)
                        break;
                }
            }

            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, AetrBezpecnostniPrestavky.BePreState state)
            {
                // Reports the span from the work start item to the end of the work end item, with
                // the summed work minutes and the break minutes collected so far.
                norma.AddMessage(aetr, result, new n_589_MHD_msg_NedodrzeniPrestavkyVRizeni(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength));
            }
        }
    }
}
