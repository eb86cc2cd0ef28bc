/*
 * Evaluates driver activity records against a 2021 norm and reports violations as messages.
 * CopyItems first copies the items into the result and inserts a rest marker where two driving
 * items lie close together. FindDay then builds each working day from its first driving item and
 * chooses its daily rest. FindTods walks the days in order and turns long or final rests into
 * weekly rest intervals. The substitution overrides report rest deficits and free slots. TestDay,
 * TestKalendWeek and TestNahrad add messages, with help from a nested class that checks safety
 * breaks.
 */
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;
using System;

namespace lornerex.Welmerio.AetrIII.Normy
{
    #region LNG

    /// <summary>
    /// Localized texts for the norm and its messages. Each entry pairs a text key with a law
    /// version key.
    /// </summary>
    public static class n_462_MHD_2021_LNG
    {
        public static bbL norma = new bbL(l._v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text, l.API_3_0_1__Laws_SK);

        public static bbL n_462_MHD_2021_msg_NedodrzeniPrestavkyVRizeni = new bbL(l._010__I__Denne_ridici___nemeni__podm__KRIZOVA_Text_5__, l.API_3_0_1__Laws_SK);

        public static bbL n_462_MHD_2021_msg_DobaOdpocinkuPod11Hodin = new bbL(l._010__I__Denne_ridici___Zkraceny_odpocinek_In_min__5_bodu, l.API_3_0_1__Laws_SK);
        public static bbL n_462_MHD_2021_msg_DobaOdpocinkuPod6Hodin = new bbL(l._010__I__Denne_ridici___Odpocinek_pod_6_hodin__po_dve_denni_smeny, l.API_3_0_1__Laws_SK);

        public static bbL n_462_MHD_2021_msg_DobaRizeniDelsiJak10Hodin = new bbL(l._010__I__Denne_ridici___Doba_rizeni_za_den_delsi_10_hodin_In_min__KRIZOVA_Text_3, l.API_3_0_1__Laws_SK);
        public static bbL n_462_MHD_2021_msg_NenalezenTydenniOdpocinekV7Dnech = new bbL(l._010__II__Tydenni_ridici___7_Odpocinkory_I_Not_found_In_min, l.API_3_0_1__Laws_SK);
        public static bbL n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne = new bbL(l.n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne, l.API_3_0_1__Laws_SK);
        public static bbL n_462_MHD_2021_msg_DobaOdpocinkuPod11HodinVeDvouDnech = new bbL(l._010__I__Denne_ridici___Dva_ZkraceneOdpocinkory_INPUT_1, l.API_3_0_1__Laws_SK);
        public static bbL n_462_MHD_2021_msg_DobaRizeniVTydnuDelsiJak48Hodin = new bbL(l._020__II_Tydenni_rizeni___Doba_rizeni_za_tyden_delsi_48_hodin_In_min__C, l.API_3_0_1__Laws_SK);
        public static bbL n_462_MHD_2021_msg_NenalezenaNahradaOdpocinku = new bbL(l._010__III__Nahrady___Nenalezena_nahrada__KRIZOVA_Text_3__Minut, l.API_3_0_1__Laws_SK);
    }

    #endregion

    #region AetrAPI

    public class n_462_MHD_2021 : AetrNorma
    {
        public override string Name => l.n_462_MHD_2021;
        public override string LocCode => l.n_462_MHD_2021_LocCode;
        public override string Description => n_462_MHD_2021_LNG.norma;
        public override AetrNormaGroup Group { get => new AGPrace(); }

        /// <summary>
        /// Rebuilds result.Items from aetr.Items, cloning every item that the loop visits. If a DDR
        /// item is followed by the next DDR less than 10 minutes after it ends, an ODPP item is
        /// added at that end time. The loop then jumps straight to that next DDR, so items lying
        /// between the two are not copied. For example, a DDR ending at 8:00 with the next DDR at
        /// 8:05 gives a 5-minute gap, so ODPP is inserted at 8:00. With a gap of 10 minutes or more
        /// nothing is added.
        /// </summary>
        protected override void CopyItems(Aetr aetr, AetrResult result)
        {
            result.Items.Clear();

            int a = 0;
            while (a < aetr.Items.Count)
            {
                AetrItem item = aetr.Items[a];

                result.Items.Add(item.Clone(result.Items));

                // přidání odpočinkového intervalu mezi DDR
                if (item.Typ == _002_MHD_LNG.DDR)
                {
                    AetrItem next = item.NextType(_002_MHD_LNG.DDR);
                    DateTime todStart = item.TimeEnd;
                    if (next != null)
                    {
                        if ((next.Time - todStart).TotalMinutes < 10)
                        {
                            AetrItem newItem = new AetrItem(result.Items, todStart, item.OrderTime, _002_MHD_LNG.ODPP, item.Osadka, false, false, 0);
                            result.Items.Add(newItem);
                            // Sets the index to the next DDR and continues without a++, so that
                            // DDR is the next item cloned.
                            a = aetr.Items.IndexOf(next);
                            continue;
                        }
                    }
                }

                a++;
            }
        }

        /// <summary>
        /// Chooses the daily rest in the 24 hours after OdpStart by trying stricter rules first. It
        /// tries one rest of at least 660 minutes, then up to three rests whose longest is at least
        /// 480 minutes and whose total is at least 720, then one rest of at least 360 minutes. As a
        /// last resort it uses whatever the two-argument set finds. Example: rests of 9h, 3h and 1h
        /// fail the first rule, but 540 is at least 480 and the total of 780 is at least 720, so
        /// the split rest is kept. nextOdp becomes the item after the chronologically last chosen
        /// rest.
        /// </summary>
        private void DNSeriesDays(Aetr Aetr, AetrResult result, AetrDay day, AetrItem OdpStart, ref AetrItem nextOdp)
        {
            AetrDayDODs dods = new AetrDayDODs(OdpStart, 24, 15);
            // pokud nalezen 1 odpočinek v délce alespoň 11 hodin
            if (dods.NejdelsiCas >= 660)
            {
                dods.PouzeNejdelsi(1);
                day.NastavDOD(dods);
                nextOdp = dods.PosledniPodleCasu.Next;
                return;
            }

            // Ponechány nejvýše tři nejdelší odpočinky
            dods.PouzeNejdelsi(3);
            // nejdelší alespoň 8 hodin a celkem alespoň 12 hodin
            if (dods.NejdelsiCas >= 480 && dods.DelkaVIntervalu >= 720)
            {
                day.NastavDOD(dods);
                nextOdp = dods.PosledniPodleCasu.Next;
                return;
            }

            // Pokud se našel odpočinek alespoň 6 hodin v intervalu 24 hodin
            dods = new AetrDayDODs(OdpStart, 24, 6 * 60);
            if (!dods.Empty)
            {
                dods.PouzeNejdelsi(1);
                day.NastavDOD(dods);
                nextOdp = dods.PosledniPodleCasu.Next;
                return;
            }

            // Fallback set. It is passed to the day even when empty, but nextOdp is only updated
            // when the set has content, so the caller sees null otherwise.
            dods = new AetrDayDODs(OdpStart, 6 * 60);
            day.NastavDOD(dods);
            if (!dods.Empty)
                nextOdp = dods.PosledniPodleCasu.Next;
        }

        /// <summary>
        /// Najde pracovní den v rámci hledání rizení v režimu Norma.
        /// </summary>
        public AetrDay FindDay462(Aetr aetr, AetrResult result, DateTime daystart)
        {
            // A day exists only if there is a driving start from daystart on. Without one, null
            // tells the caller no further day was found.
            AetrItem prvniDDRvDni = FindDDRStart(aetr, result, daystart);
            if (prvniDDRvDni == null) return null;

            AetrDay day = new AetrDay(result, prvniDDRvDni.Time);
            day.Osadka = false;
            
            AetrItem nextOdp = null;
            // nextOdp stays null unless a rest was chosen. In that case the day runs to the end of
            // the data, CAS_DO.
            DNSeriesDays(aetr, result, day, prvniDDRvDni, ref nextOdp);

            // AetrEnd
            if (nextOdp != null)
                day.AetrEnd = nextOdp.Time;
            else
                day.AetrEnd = result.Items.CAS_DO;


            return day;
        }

        public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            return FindDay462(aetr, result, daystart);
        }


        #region TOD

        #region HIDDEN METHODS

        /// <summary>
        /// Tracks the start of the current weekly plan period. MohuOdJineho returns how many
        /// minutes have passed since that start.
        /// </summary>
        private class PlanInfo
        {
            // Datum začátku plánování
            public DateTime Zacatek { get; set; } = DateTime.MinValue;
            // Délka plánu
            public double Konec { get; set; }

            public double MohuOdJineho(DateTime dt)
            {
                return (dt - Zacatek).TotalMinutes;
            }

            public void Set(DateTime cas_od, double delkaPlanu)
            {
                Zacatek = cas_od;
                Konec = delkaPlanu;
            }
        }

        /// <summary>
        /// Only the last day, or a day whose main rest is at least 2100 minutes (35h), counts as a
        /// weekly rest. The minutes from the plan start to this day's rest are checked against
        /// 10080 - 2100 = 7980. For example, a plan starting Monday 00:00 and a rest starting
        /// Sunday 14:00 gives 9480 minutes, which raises the message. The plan then restarts at the
        /// day's end.
        /// </summary>
        private void FindTodsInDenniOdpocinky(Aetr Aetr, AetrResult result, AetrDay day, PlanInfo planInfo)
        {
            if (day.IsLastDay || day.MainTODLength >= 35 * 60)
            {
                double odCas = planInfo.MohuOdJineho(day.AetrDODStart);
                if (odCas > 7 * 24 * 60 - 35 * 60)
                {
                    AddMessage(Aetr, result, new n_462_MHD_msg_NenalezenTydenniOdpocinekV7Dnech(planInfo.Zacatek, day.AetrTODStart, odCas));
                }

                if (day.IsLastDay)
                {
                    // The last day has no closing rest in the data, so its weekly rest is taken as
                    // open for seven days from its start.
                    result.TODS.Items.Add(new AetrTOD(day.AetrTODStart, day.AetrTODStart.AddMinutes(7 * 24 * 60)));
                }
                else
                {
                    result.TODS.Items.Add(new AetrTOD(day.TODInterval));
                }

                planInfo.Set(day.AetrEnd, day.MainTODLength);
            }
        }

        /// <summary>
        /// Adds an assumed weekly rest that ends at the start of the data and begins 135 hours
        /// (5*24+15) earlier. It then starts the plan at CAS_OD. The days must be passed in order,
        /// because each call may move planInfo forward for the next one.
        /// </summary>
        private void FindTods1_7(Aetr Aetr, AetrResult result)
        {
            if (result.Days.Count == 0) return;

            AetrTOD tod_NC_TOD = new AetrTOD(result.Items.CAS_OD.AddHours(-24 * 5 - 15), result.Items.CAS_OD);
            result.TODS.Items.Add(tod_NC_TOD);

            PlanInfo planInfo = new PlanInfo();
            planInfo.Set(result.Items.CAS_OD, 13500 * 2);

            for (int a = 0; a < result.Days.Count; a++)
            {
                AetrDay day = result.Days[a];
                FindTodsInDenniOdpocinky(Aetr, result, day, planInfo);
            }
        }

        #endregion

        #region FindTods

        private void FindTods1_7max3x(Aetr Aetr, AetrResult result)
        {

        }


        /// <summary>
        /// Weekly rests are found by FindTods1_7 and then FindTods1_7max3x, in that order.
        /// </summary>
        public override void FindTods(Aetr aetr, AetrResult result)
        {
            FindTods1_7(aetr, result);
            FindTods1_7max3x(aetr, result);
        }

        #endregion

        #endregion

        #region Nahrady

        /// <summary>
        /// An unsplit daily rest shorter than 660 minutes asks for the missing minutes to be
        /// substituted, counted from the day's end. A 540-minute rest, for example, asks for 120.
        /// The base registration runs afterwards in every case.
        /// </summary>
        public override void RegistrujPozadavkyNaNahradyVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
            if (!day.DenniOdpocinek.Deleny && day.MainTODLength < 11 * 60)
            {
                result.Nahrady.Pozadavky.Add(new AetrNahrada(day.AetrEnd, 1, 11 * 60 - day.MainTODLength, aetr.NormyRidice.TimeZone(Group.Name, day.AetrEnd)));
            }

            base.RegistrujPozadavkyNaNahradyVeDni(aetr, result, day);
        }

        /// <summary>
        /// Offers the part of the daily rest beyond its first 660 minutes as room for
        /// substitutions. A 13h rest gives its last two hours, and a rest of 11h or less gives
        /// nothing. The last day instead offers seven days from the end of its rest interval.
        /// </summary>
        public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {
            AetrInterval mojeVolnaMista = day.TODInterval;

            if (day.IsLastDay)
            {
                mojeVolnaMista.CAS_OD = mojeVolnaMista.CAS_DO;
                mojeVolnaMista.CAS_DO = mojeVolnaMista.CAS_OD.AddDays(7);

                result.Nahrady.VolnaMista.AddInterval(mojeVolnaMista);

                return;
            }

            if (mojeVolnaMista.MinuteLength > 11 * 60)
            {
                mojeVolnaMista.CAS_OD = mojeVolnaMista.CAS_OD.AddMinutes(11 * 60);
                result.Nahrady.VolnaMista.AddInterval(mojeVolnaMista);
                return;
            }
        }

        /// <summary>
        /// Only the part of a weekly rest beyond its first 2100 minutes (35h) can take
        /// substitutions.
        /// </summary>
        public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {
            if (tod.MinuteLength > 35 * 60)
            {
                AetrInterval mojeVolnaMista = new AetrInterval(tod.CAS_OD.AddMinutes(35 * 60), tod.CAS_DO);
                result.Nahrady.VolnaMista.AddInterval(mojeVolnaMista);
            }
        }


        #endregion

        #region Testy

        #region TestDay

        /// <summary>
        /// Runs the safety-break test first. It then sums driving (DDR and DDRP) from the day start
        /// to the daily rest, and more than 600 minutes raises a message. Rest (ODP) is summed up
        /// to the day end or 24 hours. Below 660 minutes the day is flagged Zkraceny, except on the
        /// last day. Below 360 minutes a separate message is added, on the last day too.
        /// </summary>
        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            n_462_MHD_2021_BezpecnostniPrestavky test = new n_462_MHD_2021_BezpecnostniPrestavky();
            test.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, false);

            double doba = result.Items.Sum(day.AetrStart, day.AetrDODStart, new string[] { _002_MHD_LNG.DDR, _002_MHD_LNG.DDRP }, _002_MHD_LNG.DDRNormal);

            // Obecně nesmí být jediná směna delší než 10 hodin
            if (doba > 10 * 60)
            {
                AddMessage(aetr, result, new n_462_MHD_2021_msg_DobaRizeniDelsiJak10Hodin(day.AetrStart, day.AetrDODStart, doba));
            }

            double delkaODP = result.Items.Sum(day.AetrStart, day.AetrEndOr24Hours, new string[] { _002_MHD_LNG.ODP }, _002_MHD_LNG.ODP);
            


            // Zkrácený denní odpočinek
            if (!day.IsLastDay && delkaODP < 11*60)
            {
                AddMessage(aetr, result, new n_462_MHD_2021_msg_DobaOdpocinkuPod11Hodin(day.AetrStart, day.AetrEndOr24Hours, delkaODP));
                day.Zkraceny = true;
            }
            else
            {
                day.Zkraceny = false;
            }

            // Nikdy nesmí být ani odpočinek denní/v dopravě kratší než 6 hodin.
            if (delkaODP < 6 * 60)
            {
                AddMessage(aetr, result, new n_462_MHD_2021_msg_DobaOdpocinkuPod6Hodin(day.AetrStart, day.AetrEndOr24Hours, delkaODP));
            }

            // Kontroluji dva zkrácené odpočinky po sobě
            AetrDay prevDay = result.Days.Prev(day);
            // The previous day's Zkraceny flag is whatever its own TestDay set, so the days must
            // be tested before their successors for this check to see real values.
            if (prevDay != null)
            {
                if (day.Zkraceny && prevDay.Zkraceny)
                {
                    AddMessage(aetr, result, new n_462_MHD_2021_msg_DobaOdpocinkuPod11HodinVeDvouDnech(prevDay.AetrStart, day.AetrEndOr24Hours));
                }
            }
        }

        #endregion

        #region TestKalendWeek

        /// <summary>
        /// Sums driving over the calendar week, and more than 2880 minutes (48h) raises a message.
        /// It also counts the shortened-rest messages already added for the week, so TestDay must
        /// have run for those days before this.
        /// </summary>
        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            double rizeniTydne = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd, new string[] { _002_MHD_LNG.DDR, _002_MHD_LNG.DDRP }, _002_MHD_LNG.DDRNormal);

            // Obecně nesmí rizení přesáhnout 48 hodin v jednom týdnu.
            if (rizeniTydne > 48 * 60)
            {
                AddMessage(aetr, result, new n_462_MHD_2021_msg_DobaRizeniVTydnuDelsiJak48Hodin(week.UTCKalendStart, week.UTCKalendEnd, rizeniTydne));
            }

            AetrMessages msgs = result.Messages.GetMessages(week.UTCKalendStart, week.UTCKalendEnd, typeof(n_462_MHD_2021_msg_DobaOdpocinkuPod11Hodin));
            // Zkrácené denní odpočinky nejvýše 3x v kalendářním týdnu
            if (msgs.Count > 3)
            {
                AddMessage(aetr, result, new n_462_MHD_2021_msg_ZkracenyDenniOdpocinekViceNez3xTydne(week.UTCKalendStart, week.UTCKalendEnd, msgs));
            }

        }

        #endregion

        public override void Test(Aetr aetr, AetrResult result, AetrNorma.PlanInfo planInfo)
        {
            base.Test(aetr, result, planInfo);
        }

        #region TestNahrad

        /// <summary>
        /// Any substitution still owed reports its remaining minutes, from its time to its latest
        /// allowed date.
        /// </summary>
        public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {
            if (!nahrada.NahrazenoVse)
            {
                AddMessage(aetr, result, new n_462_MHD_2021_msg_NenalezenaNahradaOdpocinku(nahrada.CAS, nahrada.NahraditNejpozdejiDo, nahrada.ZbyvaNahradit));
            }
        }

        #endregion

        #region TestBreaks        
        /// <summary>
        /// Safety-break rules. NPR, ODP and DDRNormal items count as breaks, and driving is checked
        /// in blocks of up to 240 minutes.
        /// </summary>
        class n_462_MHD_2021_BezpecnostniPrestavky : AetrBezpecnostniPrestavky
        {
            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                return TYP == _020_LNG.NPR || TYP == _002_MHD_LNG.ODP || TYP == _002_MHD_LNG.DDRNormal;
            }

            /// <summary>
            /// A DDR item adds its full length to work, and the block is violated if the sum so far
            /// plus this item exceeds 240. For example, 200 plus 50 gives 250, which is a
            /// violation. Any other item adds no work and only reports a violation if 240 is
            /// already exceeded.
            /// </summary>
            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == _002_MHD_LNG.DDR)
                {
                    double praceNext = item.MinuteLength;
                    porusenaNorma = state.SumPrace + praceNext > 4 * 60;

                    return item.MinuteLength;
                }
                else
                {
                    porusenaNorma = state.SumPrace > 4 * 60;
                    return 0;
                }
            }

            /// <summary>
            /// The last item counts as a full 30-minute break and forces the block to close. A
            /// piece of 15 minutes or more counts in full and lets the block close once the breaks
            /// reach 30 minutes. Shorter pieces count as zero.
            /// </summary>
            protected override double MinutPrestavky(BePreState state, double minuteLenght, bool lastItem, out bool muzeUzavritBlok, out bool musiUzavritBlok)
            {
                if (lastItem)
                {
                    muzeUzavritBlok = true;
                    musiUzavritBlok = true;
                    return 30;
                }

                if (minuteLenght >= 15)
                {
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength + minuteLenght >= 30;
                    musiUzavritBlok = false;
                    return minuteLenght;
                }
                else
                {
                    muzeUzavritBlok = false;
                    musiUzavritBlok = false;
                    return 0;
                }
            }

            /// <summary>
            /// After sorting by start time, a first break of 30 minutes or more is cut to 30 and
            /// kept alone. Otherwise up to two breaks are kept and each is set to 15 minutes.
            /// </summary>
            protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
            {
                if (BePrestavky.Items.Count <= 0) return;

                BePrestavky.SortByCAS_OD(false);
                if (BePrestavky.Items[0].MinuteLength >= 30)
                {
                    BePrestavky.Items[0].MinuteLength = 30;
                    BePrestavky.PonechPouzePrvnich(1);
                }
                else
                {
                    BePrestavky.PonechPouzePrvnich(2);
                    BePrestavky.Items[0].MinuteLength = 15;
                    if (BePrestavky.Items.Count > 1)
                        BePrestavky.Items[1].MinuteLength = 15;
                }
            }

            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                // The message spans from the start of the first work item to the end of the last
                // one, with the summed work and break minutes.
                norma.AddMessage(aetr, result, new n_462_MHD_2021_msg_NedodrzeniPrestavkyVRizeni(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength));
            }

        }

        #endregion
        #endregion

        public n_462_MHD_2021() : base() { }

        /// <summary>
        /// Version texts, each pairing a law version key with its description text.
        /// </summary>
        public static bbVersionText v000 = new bbVersionText(l.API_3_0_0__Laws_SK, l.v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___Text);
        public static bbVersionText v001 = new bbVersionText(l.API_4_0_1__Laws_SK, l.v03_SK_nizke_rocni_odpocinek___nizke_v_rizeni___2___Text);
    }
    #endregion 

    #region MESSAGES

    /// <summary>
    /// Common base supplying the law name and code for this norm's messages.
    /// </summary>
    public abstract class n_462_MHD_2021_message : AetrMessage
    {
        public override string Zakon { get => n_462_MHD_2021_LNG.norma; }
        public override string ZakonKod { get => l.n_462_MHD_2021; }

        protected n_462_MHD_2021_message() : base() { }
    }

    public class n_462_MHD_2021_msg_NedodrzeniPrestavkyVRizeni : n_462_MHD_message
    {
        public override AetrMessageClass ErrorClass => AetrMessageClass.BezpecnostniPrestavky;

        double minutRizeni;
        double prestavka;

        public double MinutRizeni { get => minutRizeni; set => minutRizeni = value; }
        public double Prestavka { get => prestavka; set => prestavka = value; }

        public n_462_MHD_2021_msg_NedodrzeniPrestavkyVRizeni() : base() { }
        public n_462_MHD_2021_msg_NedodrzeniPrestavkyVRizeni(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni, double Prestavka)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;

            this.MinutRizeni = MinutRizeni;
            this.Prestavka = Prestavka;
        }

        /// <summary>
        /// A negative correction equal to the driving over 240 minutes, so 270 minutes gives -30.
        /// </summary>
        public override double PlanKorekceRizeni
        {
            get 
            {
                if (minutRizeni > 4 * 60)
                    return 4 * 60 - minutRizeni;

                return base.PlanKorekceRizeni; 
            }
        }

        /// <summary>
        /// The break minutes still missing from 30, so a 15-minute break taken gives 15.
        /// </summary>
        public override double PlanPozadavekPrestavky
        {
            get
            { 
                if (prestavka == 0) return 30;
                return 30 - Prestavka; 
            }
        }

        public override string Text { get => AetrUtils.PrepareParams(n_462_MHD_2021_LNG.n_462_MHD_2021_msg_NedodrzeniPrestavkyVRizeni, AetrUtils.MinToHHMMStr(MinutRizeni)); }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Below 270 minutes the message is Mirne, below 300 it is Zavazne, and from 300 it
                // is VelmiZavazne.
                if (MinutRizeni < 4 * 60 + 30)
                    return AetrMessageZavaznost.Mirne;

                if (MinutRizeni < 5 * 60)
                    return AetrMessageZavaznost.Zavazne;

                return AetrMessageZavaznost.VelmiZavazne;

            }
        }
        public override AetrMessageType Type => AetrMessageType.Error;

        public override string Clanek => l.n__010__I__Denna_prac___prestavka;
        public override string Odstavec => l.n__010__I__Denna_prac___uplat_generalno__Zrusenie;
    }


    public class n_462_MHD_2021_msg_DobaRizeniDelsiJak10Hodin : n_462_MHD_message
    {
        public override AetrMessageClass ErrorClass => AetrMessageClass.DobaRizeniDenni;

        private double minut;

        public double MinutRizeni { get => minut; set => minut = value; }

        public n_462_MHD_2021_msg_DobaRizeniDelsiJak10Hodin() : base() { }
        public n_462_MHD_2021_msg_DobaRizeniDelsiJak10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
        }

        public override double PlanKorekceRizeni
        {
            // A negative correction for driving over 600 minutes, so 660 minutes gives -60.
            get { return (10 * 60) - minut; }
        }

        public override string Text { get => AetrUtils.PrepareParams(n_462_MHD_2021_LNG.n_462_MHD_2021_msg_DobaRizeniDelsiJak10Hodin, AetrUtils.MinToHHMMStr(MinutRizeni)); }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Driving of 630 minutes is Mirne. From 660 it is Zavazne, and from 720 it is
                // VelmiZavazne.
                if (MinutRizeni < 11 * 60)
                    return AetrMessageZavaznost.Mirne;

                if (MinutRizeni < 12 * 60)
                    return AetrMessageZavaznost.Zavazne;

                return AetrMessageZavaznost.VelmiZavazne;

            }
        }
        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => l.n__010__I__Denna_prac___uplat_generalno;
        public override string Odstavec => l.n__010__I__Denna_prac___uplat_generalno__Zrusenie;
    }

    public class n_462_MHD_2021_msg_DobaRizeniVTydnuDelsiJak48Hodin : n_462_MHD_message
    {
        public override AetrMessageClass ErrorClass => AetrMessageClass.DobaRizeniTydenni;

        private double minut;

        public double MinutRizeni { get => minut; set => minut = value; }

        public n_462_MHD_2021_msg_DobaRizeniVTydnuDelsiJak48Hodin() : base() { }
        public n_462_MHD_2021_msg_DobaRizeniVTydnuDelsiJak48Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutRizeni)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;
            this.MinutRizeni = MinutRizeni;
        }

        public override double PlanKorekceRizeni
        {
            // A negative correction for weekly driving over 2880 minutes, so 3000 minutes gives
            // -120.
            get { return (48 * 60) - minut; }
        }

        public override string Text { get => AetrUtils.PrepareParams(n_462_MHD_2021_LNG.n_462_MHD_2021_msg_DobaRizeniVTydnuDelsiJak48Hodin, AetrUtils.MinToHHMMStr(MinutRizeni)); }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Below 3000 minutes (50h) the message is Mirne, below 3300 (55h) it is Zavazne,
                // and beyond that it is VelmiZavazne.
                if (MinutRizeni < 50 * 60)
                    return AetrMessageZavaznost.Mirne;

                if (MinutRizeni < 55 * 60)
                    return AetrMessageZavaznost.Zavazne;

                return AetrMessageZavaznost.VelmiZavazne;

            }
        }
        public override AetrMessageType Type => AetrMessageType.Error;
        public override string Clanek => l.n__010__I__Denna_prac___uplat_generalno;
        public override string Odstavec => l.n__010__I__Denna_prac___uplat_generalno__Tyzdenna_pracovna_doba;
    }

    /// <summary>
    /// Shortened daily rest. It is reported as a Warning, and TestKalendWeek counts these per week.
    /// </summary>
    public class n_462_MHD_2021_msg_DobaOdpocinkuPod11Hodin : n_462_MHD_message
    {
        private double minut;

        public double MinutOdpocinku { get => minut; set => minut = value; }

        public n_462_MHD_2021_msg_DobaOdpocinkuPod11Hodin() : base() { }
        public n_462_MHD_2021_msg_DobaOdpocinkuPod11Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutOdpocinku)
        {
            this.CAS_OD = CAS_OD;
            this.CAS_DO = CAS_DO;

            this.MinutOdpocinku = MinutOdpocinku;
        }

        public override string Text { get => AetrUtils.PrepareParams(n_462_MHD_2021_LNG.n_462_MHD_2021_msg_DobaOdpocinkuPod11Hodin, AetrUtils.MinToHHMMStr(MinutOdpocinku)); }
        public override AetrMessageZavaznost Zavaznost
        {
            get
            {
                // Grading runs the other way here: a longer rest is milder. Over 600 minutes is
                // Mirne, over 510 is Zavazne, and anything else is VelmiZavazne, so a 540-minute
                // rest is Zavazne.
                if (minut > 10 * 60)
                    return AetrMessageZavaznost.Mirne;

                if (minut > 8 * 60 + 30)
                    return AetrMessageZavaznost.Zavazne;

                return AetrMessageZavaznost.VelmiZavazne;
            }
        }
        public override AetrMessageType Type => AetrMessageType.Warning;
        public override string Clanek => l.n__010__I__Denna_prac___denny_odpocinok;
        public override string Odstavec => l.API_3_0_1__Laws_SK;
    }
    #endregion
}
