/*
 * Checks recorded working time against fixed limits on shifts, safety breaks and rest. CopyItems
 * replaces the result's items with work intervals. Each interval runs from the first item of an
 * ordinary type to the next item of one of two closing types. Safety breaks taken from
 * AGPrace-group results are added to the same list. FindDay cuts days at their daily rest (DOD),
 * and FindTods turns qualifying days into rest periods (TODs). TestDay and Test then sum minutes
 * over daily, 7-day, 168-hour and 336-hour windows and add a message for each breach. Every sum
 * reads result.Items, so the checks depend on what CopyItems wrote.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;
using System;
using System.Linq;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public partial class n_CZ13_PD : AetrNorma
    {
        public override string Name { get => a.cz.늂닓(); }
        public override string LocCode { get => a.cz.늌닂(); }
        public override string Description { get => n_CZ13_PD_LNG.norma; }
        public override AetrNormaGroup Group { get => new AGPracovniDoba(); }


        /// <summary>
        /// Builds the intervals in one pass over aetr.Items. For example, items of types X(6:00),
        /// W(7:00), W(9:00), X(15:00) give one interval 7:00–15:00, where X is either closing type.
        /// Closing items that arrive while no run is open are ignored. A run still open at the end
        /// of the record yields no interval.
        /// </summary>
        protected override void CopyItems(Aetr aetr, AetrResult result)
        {
            AetrIntervals mezery = new AetrIntervals();

            // Holds the item that opened the current run; null means no run is open.
            AetrItem prvniPrice = null;
            foreach (AetrItem iOrig in aetr.Items)
            {
                if (prvniPrice == null)
                {
                    if (iOrig.Typ != a.cz.닌닇() &&
                        iOrig.Typ != a.cz.닌닣())
                    {
                        prvniPrice = iOrig;
                    }
                }

                if (prvniPrice != null)
                {
                    if (iOrig.Typ == a.cz.닌닇() ||
                        iOrig.Typ == a.cz.닌닣())
                    {
                        mezery.AddInterval(new AetrInterval(prvniPrice.Time, iOrig.Time));
                        prvniPrice = null;
                    }
                }
            }

            // The original items are dropped, so from here on result.Items holds only the
            // synthetic pairs written below.
            result.Items.Clear();
            mezery.SortByCAS_OD(true);
            foreach (AetrInterval i in mezery.Items)
            {
                // Each interval becomes a pair: an item of the work type at its start and an item
                // of the closing type at its end. Both carry the interval start, and only the end
                // item passes true as its last flag.
                result.Items.Add(i.CAS_OD, i.CAS_OD, a.cz.닌늀(), false, false, false, 0.0, false);
                result.Items.Add(i.CAS_DO, i.CAS_OD, a.cz.닌닇(), false, false, false, 0.0, true);
            }

            // Breaks come from other norms' results already in aetr.Results. Breaks flagged DOD
            // are skipped. Each kept break is written as a pair shaped like the work pairs.
            foreach (AetrResult ires in aetr.Results)
            {
                if (ires.Norma.Group is AGPrace)
                {
                    foreach (AetrBePrestavka ibep in ires.BePrestavky.Items)
                    {
                        if (!ibep.DOD)
                        {
                            result.Items.Add(ibep.CAS_OD, ibep.CAS_OD, a.cz.늴늛(), false, false, false, 0.0, false);
                            result.Items.Add(ibep.CAS_DO, ibep.CAS_OD, a.cz.닌닇(), false, false, false, 0.0, true);
                        }
                    }
                }
            }

            result.Items.Prepare(true);
        }

        /// <summary>
        /// First builds the DOD set with the arguments 24 and 480. If its longest entry reaches 480
        /// minutes, only that entry is kept. Otherwise the set is rebuilt without the 24 argument.
        /// posledni becomes the item after the chronologically last DOD. It stays unchanged when
        /// the fallback set is empty.
        /// </summary>
        void NastavATestujDOSDny(Aetr aetr, AetrResult result, AetrDay day, AetrItem iStart, ref AetrItem posledni)
        {
            AetrDayDODs dods = new AetrDayDODs(iStart, 24, 480.0);
            if (dods.NejdelsiCas >= 480.0)
            {
                // test na zacatek nepretrizate 16 hodinove doby pocinajici DOD a trvajici 8 hodin
                dods.PouzeNejdelsi(1);
                day.NastavDOD(dods);
                posledni = dods.PosledniPodleCasu.Next;
            }
            else
            {
                dods = new AetrDayDODs(iStart, 480.0);
                day.NastavDOD(dods);
                if (!dods.Empty)
                    posledni = dods.PosledniPodleCasu.Next;
            }

        }

        /// <summary>
        /// Returns null when FindDDRStart finds no further start, which ends the day search. When
        /// no DOD gives an end item, the day runs to the end of all items, so a final open day
        /// stretches to the record end.
        /// </summary>
        public AetrDay FindDay13(Aetr aetr, AetrResult result, DateTime daystart)
        {
            // najdu prvni vhodny den
            AetrItem iStart = FindDDRStart(aetr, result, daystart);
            if (iStart == null)
            {
                return null;
            }
            AetrDay day = new AetrDay(result, iStart.Time);
            day.Osadka = false;

            // day si dopocita DOD v 24-hodinovem podokne od začátku dne (zde prvního položky)

            AetrItem posledni = null;
            NastavATestujDOSDny(aetr, result, day, iStart, ref posledni);

            if (posledni != null)
            {
                day.AetrEnd = posledni.Time;
            }
            else
            {
                day.AetrEnd = result.Items.CAS_DO;
            }

            return day;
        }

        public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            return FindDay13(aetr, result, daystart);
        }

        /// <summary>
        /// Tracks a position and a minute count between days. CalcMin returns the minutes from pos
        /// to the given time, e.g. pos 06:00 and time 14:30 give 510.
        /// </summary>
        private class OdpocinekPozice
        {
            DateTime _pos = DateTime.MinValue;
            double _min;

            public DateTime pos { get => _pos; set => _pos = value; }
            public double min { get => _min; set => _min = value; }

            public double CalcMin(DateTime time)
            {
                return (time - pos).TotalMinutes;
            }

            public void Init(DateTime pos, double min)
            {
                this.pos = pos;
                this.min = min;
            }

        }


        /// <summary>
        /// Only the last day, or a day whose main TOD is at least 1440 minutes (24 h), adds a TOD
        /// and moves the tracker. Shorter rests in the middle of the record add nothing.
        /// </summary>
        private void HlidejOdpocinkyDenni(Aetr aetr, AetrResult result, AetrDay day, OdpocinekPozice denniOdpocinek)
        {
            if (day.IsLastDay || day.MainTODLength >= 1440)
            {
                denniOdpocinek.CalcMin(day.AetrTODStart);

                if (day.IsLastDay)
                {
                    // The last day gets a span of 10080 minutes (7 days) from its TOD start,
                    // whatever its real length.
                    result.TODS.Items.Add(new AetrTOD(day.AetrTODStart, day.AetrTODStart.AddMinutes(10080)));
                }
                else
                {
                    result.TODS.Items.Add(new AetrTOD(day.TODInterval));
                }

                denniOdpocinek.Init(day.AetrEnd, day.MainTODLength);
            }
        }

        /// <summary>
        /// Does nothing when no days were found. It seeds TODS with a 105-hour span and then walks
        /// the days in order, so the TODs are appended in day order.
        /// </summary>
        private void HlidejOdpocinky(Aetr aetr, AetrResult result)
        {
            if (result.Days.Count == 0)
            {
                return;
            }
            // The seeded TOD ends at the first item's time. Test opens its 168- and 336-hour
            // windows at each TOD end, so one pair of windows starts exactly at the record start.
            AetrTOD TOD = new AetrTOD(result.Items.CAS_OD.AddHours(-105), result.Items.CAS_OD);

            result.TODS.Items.Add(TOD);

            OdpocinekPozice denniOdpocinek = new OdpocinekPozice();
            denniOdpocinek.Init(result.Items.CAS_OD, 21000);
            for (int i = 0; i < result.Days.Count; i++)
            {
                HlidejOdpocinkyDenni(aetr, result, result.Days[i], denniOdpocinek);
            }
        }

        private void HlidejOdpocinkyTydenni(Aetr aetr, AetrResult result)
        {
        }

        public override void FindTods(Aetr aetr, AetrResult result)
        {
            HlidejOdpocinky(aetr, result);

            HlidejOdpocinkyTydenni(aetr, result);
        }

        /// <summary>
        /// Any time of day in localDayStart is discarded. For a local day D, the night window is
        /// 22:00 on D−1 to 06:00 on D. The method always returns true.
        /// </summary>
        protected override bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
        {
            localCAS_OD = localDayStart.AddDays(-1.0);
            localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);
            localCAS_DO = localDayStart;
            localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 6, 0, 0);
            return true;
        }


        /// <summary>
        /// Break rules for this norm, plugged into AetrBezpecnostniPrestavky through its overrides.
        /// </summary>
        private class BezpecnostniPrestavkyPD : AetrBezpecnostniPrestavky
        {
            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                // OSADKA is ignored. The closing type that CopyItems writes at each interval end
                // also counts as a break.
                return TYP == a.cz.늴늞() ||
                       TYP == a.cz.닌닇() ||
                       TYP == a.cz.늴늛();
            }

            /// <summary>
            /// Only items of the work type written by CopyItems count, each with its full length.
            /// The norm is breached once the running sum would pass 360. E.g. SumPrace 300 plus an
            /// 85-minute item gives 385 &gt; 360, so the flag is set and 85 is returned.
            /// </summary>
            protected override double MinutPrace

                (AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == a.cz.닌늀())
                {
                    double len = item.MinuteLength;
                    porusenaNorma = state.SumPrace + len > 360;
                    return item.MinuteLength;
                }
                else
                {
                    porusenaNorma = state.SumPrace > 360;
                    return 0;
                }

            }


            /// <summary>
            /// The last item always yields 30 and must close the block. A piece of 30 minutes or
            /// more yields 30 and may close it. A piece of 15–29 minutes yields 15 and may close
            /// only if 15 break minutes are already counted, e.g. two 20-minute pieces. Shorter
            /// pieces yield nothing.
            /// </summary>
            protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 30L;
                }

                if (minuteLenght >= 30)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = false;
                    return 30;
                }
                if (minuteLenght >= 15)
                {
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
                    musiUzavritBlok = false;
                    return 15;
                }
                muzeUzavritBlok = false;
                musiUzavritBlok = false;

                return 0;

            }

            /// <summary>
            /// Sorts with SortByCAS_OD(false). If the first break lasts at least 30 minutes, only
            /// it is kept. Otherwise the first two are kept and the second is cut to 15. The early
            /// return guarantees Items[1] exists.
            /// </summary>
            protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
            {
                if (BePrestavky.Items.Count <= 1)
                {
                    return;
                }

                BePrestavky.SortByCAS_OD(false);
                if (BePrestavky.Items[0].MinuteLength >= 30)
                {
                    BePrestavky.PonechPouzePrvnich(1);
                }
                else
                {
                    BePrestavky.PonechPouzePrvnich(2);
                    BePrestavky.Items[1].MinuteLength = 15;
                }
            }

            /// <summary>
            /// The message spans from the start of the first work item to the end of the last one
            /// and carries the summed work minutes.
            /// </summary>
            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                norma.AddMessage(aetr, result, new n_CZ13_PD_msg_NeposkytnutiPrestavkyVPraci(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace));
            }
        }

        /// <summary>
        /// Runs the break check and then the daily checks. Each check adds its own message, so one
        /// day can produce several.
        /// </summary>
        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {

            // kontrola chybějících přestávek
            BezpecnostniPrestavkyPD prestavky = new BezpecnostniPrestavkyPD();
            prestavky.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, false);

            // test na nepretrizity odpocinek mezi smenami 8h v 24-hodinovem podokne od začátku směny
            double nepretrzityOdpocinek = result.Items.Sum(day.AetrStart, day.AetrEndOr24Hours, new string[] { a.cz.늴늞() }, a.cz.늴늞());
            // Rest is the minutes of the rest type between the day start and AetrEndOr24Hours.
            if (nepretrzityOdpocinek < 480)
            {
                AddMessage(aetr, result, new n_5CZ13_PD_msg_NepretrzityOdpocinekMeziSmenamiMeneNez8H(day.AetrStart, day.AetrEndOr24Hours, nepretrzityOdpocinek));
            }

            // test na nahrazeni zkraceneho odpocinku v nasledujicim dni
            if (nepretrzityOdpocinek < 12 * 60 && day.NextDay != null)
            {
                // The next day must make up the shortfall below 720. E.g. rest 600 allows 720 +
                // 120 = 840. If the next day then rests 780, the message reports 60 missing
                // minutes. A rest under 480 produces both this check and the one above.
                double povolenyKratkyOdpocinek = 12 * 60 + (12 * 60 - nepretrzityOdpocinek);


                AetrDay irDay = day.NextDay;
                double nepretrzityOdpocinekDenDopredu = result.Items.Sum(irDay.AetrStart, irDay.AetrEndOr24Hours, new string[] { a.cz.늴늞() }, a.cz.늴늞());
                if (nepretrzityOdpocinekDenDopredu < povolenyKratkyOdpocinek)
                {
                    AddMessage(aetr, result, new n_5CZ13_PD_msg_NenahrazenZkracenyOdpocinek(irDay.AetrStart, irDay.AetrEndOr24Hours, povolenyKratkyOdpocinek - nepretrzityOdpocinekDenDopredu));
                }

            }

            // The 7-day window starts at each day start, so the windows of consecutive days
            // overlap and one overload can be reported on several days.
            double delkaTydne = result.Items.Sum(day.AetrStart, day.AetrStart.AddDays(7), new string[] { a.cz.닌늢(), a.cz.닌늀(), a.cz.늴늛() }, a.cz.닌닇());
            if (delkaTydne > 40 * 60)
            {
                AddMessage(aetr, result, new n_CZ13_PD_msg_PracovniDobaVTydnuViceNez40h(day.AetrStart, day.AetrStart.AddDays(7), delkaTydne));
            }

            double delkaSmeny = result.Items.Sum(day.AetrStart, day.AetrEnd, new string[] { a.cz.닌늢(), a.cz.닌늀(), a.cz.늴늛() }, a.cz.닌닇());
            if (delkaSmeny > 12 * 60)
            {
                AddMessage(aetr, result, new n_CZ13_PD_msg_DelkaSmenyDelsiNez12Hodin(day.AetrStart, day.AetrEnd, delkaSmeny));
            }

            // Applies only when more than 180 night-shift minutes fall before the day's DOD start
            // and the shift exceeds 600 minutes.
            if (result.NocniSmeny.Sum(day.AetrStart, day.AetrDODStart) > 3 * 60 && delkaSmeny > 10 * 60)
            {
                AddMessage(aetr, result, new n_CZ13_PD_msg_DelkaNocniSmenyDelsiNez10Hodin(day.AetrStart, day.AetrDODStart, delkaSmeny));
            }

        }

        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            // 5 dnu je nahrazeno delkou 7 dnu, neni potreba nic kalendarne testovat
        }

        /// <summary>
        /// Runs the base tests first and then checks rest over the TOD list.
        /// </summary>
        public override void Test(Aetr aetr, AetrResult result, AetrNorma.PlanInfo planInfo)
        {
            base.Test(aetr, result, planInfo);


            // The final TOD is skipped. When FindTods filled the list, that is the 7-day span of
            // the last day.
            foreach (AetrTOD todOrig in result.TODS.Items)
            {
                // pokud to neni posledni, provedu test na 24 hodin v 168 hodinach
                if (todOrig != result.TODS.Items.Last())
                {
                    // Sums all TOD minutes in the 168 hours after this TOD ends. Under 1440
                    // minutes (24 h) is a breach.
                    double soucet168 = result.TODS.Sum(todOrig.CAS_DO, todOrig.CAS_DO.AddHours(168));

                    if (soucet168 < 24 * 60)
                    {
                        AddMessage(aetr, result, new n_5CZ13_PD_msg_NepretrzityOdpocinekVTydnuMeneNez24(todOrig.CAS_DO, todOrig.CAS_DO.AddHours(168), soucet168));
                    }

                    // Same scan over 336 hours, with a limit of 4200 minutes (70 h).
                    double soucet336 = result.TODS.Sum(todOrig.CAS_DO, todOrig.CAS_DO.AddHours(336));

                    if (soucet336 < 70 * 60)
                    {
                        AddMessage(aetr, result, new n_5CZ13_PD_msg_NepretrzityOdpocinekVe14MeneNez70(todOrig.CAS_DO, todOrig.CAS_DO.AddHours(336), soucet336));
                    }
                }
            }
        }

        public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {
        }
    }
}
