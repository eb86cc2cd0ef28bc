/*
 * Plans a driver's driving or other work forward in time against the checks done by DATA.Aetr,
 * then reports how much rest and driving the resulting timeline holds in windows after the start.
 * The constructor loads a month of data ending at NULLTIME into DATA, which MakePlan relies on.
 * MakePlan advances a cursor from StartTime to EndTime, and at each step NaplanujRizeni or
 * NaplanujPraci offers a block to DATA.Aetr.PlanItem. Both treat an AetrNormaPlanException as a
 * refusal, retrying with a smaller block or moving the cursor by the requested break. The sums at
 * the end read DATA.Aetr.Items after the loop, so they see whatever the planning steps left there.
 */
using lornerex.DBII;
using lornerex.Extensions;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System;

namespace lornerex.Welmerio.Data
{
    public class bbPlanIII
    {
        public DateTime PozadovanyCasVyjezdu { get; set; } = DateTime.MinValue;
        public DateTime CasVyjezdu { get; set; } = DateTime.MinValue;
        public double Odpocinek8hMin { get; set; }
        public double Odpocinek24hMin { get; set; }
        public double OdpocinekVeTrechDnechMin { get; set; }
        public double MaximalniRizeniPristich8HodinMin { get; set; }
        public double MaximalniRizeniPristich24HodinMin { get; set; }
        public double MaximalniRizeniVPristichTrechDnechMin { get; set; }
        public double RizeniDoKonceTydne { get; set; }
        public bbDataIVRidic DATA { get; set; }

        public delegate void ProgressEvent(string Action, DateTime CAS_OD, DateTime CAS_DO, DateTime ActTime);
        public event ProgressEvent OnProgress;
        public DateTime NullTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Loads from one month before NULLTIME up to NULLTIME for ID_RIDICI and ID_KONTROLA; the
        /// commander is disposed as soon as loading ends, so DATA must already hold everything
        /// planning needs.
        /// </summary>
        public bbPlanIII(bbDBAppInfo info, long ID_RIDICI, long ID_KONTROLA, DateTime NULLTIME)
        {
            long ridic = info.Uzivatel.ID_WEBGROUP;
            long kontrola = ID_KONTROLA;
            DATA = new bbDataIVRidic();
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                DATA.Load(cmd, NULLTIME.AddMonths(-1), NULLTIME, ID_RIDICI, kontrola);
            }
        }

        /// <summary>
        /// Tries a 270-minute driving block at actTime; on success it moves actTime to the block's
        /// end and stops. On refusal a negative PlanKorekceRizeni shrinks the block by that amount,
        /// e.g. 270 with -45 retries 225. Any other refusal retries with 10 minutes, and a refused
        /// block of 10 or less ends the attempt with count 0.
        /// </summary>
        public void NaplanujRizeni(ref DateTime actTime, bool osadka)
        {
            double count = 270;
            double Next = 0;
            DateTime DovolenaOd = DateTime.MinValue;
            while (count > 0)
            {
                try
                {
                    // Reset before every try, so after a success no break jump applies, and after
                    // giving up only the last refusal's values count.
                    Next = 0;
                    DovolenaOd = DateTime.MinValue;
                    DATA.Aetr.PlanItem(actTime, AE2.RIZENI(), count, osadka);
                    actTime = actTime.AddMinutes(count);
                }
                catch (AetrNormaPlanException e)
                {
                    Next = e.PlanMessage.PlanPozadavekPrestavky;
                    DovolenaOd = e.PlanMessage.PlanPozadavekKoncePrestavky;
                    if (e.PlanMessage.PlanKorekceRizeni < 0)
                    {
                        count += e.PlanMessage.PlanKorekceRizeni;
                    }
                    else
                    {
                        if (count <= 10)
                        {
                            count = 0;
                        }
                        else
                        {
                            count = 10;
                        }

                    }

                    // continue retries; the break below is reached only after PlanItem returned
                    // without throwing.
                    continue;
                }
                break;
            }
            // When the last attempt was refused with a break requirement, the cursor goes to
            // PlanLastPau() plus Next minutes instead of staying at actTime.
            if (Next > 0)
            {
                actTime = DATA.Aetr.PlanLastPau()
                        .AddMinutes(Next);
            }

            // DovolenaOd then acts as a lower bound, so the cursor is never left before it.
            if (actTime < DovolenaOd)
            {
                actTime = DovolenaOd;
            }
        }

        /// <summary>
        /// Same scheme for work with a 240-minute first block, but any refused block above 10
        /// minutes is retried as 10. Only a refused block of 10 or less records
        /// PlanPozadavekPrestavky and stops; e.g. 240 refused, 10 refused, then the cursor jumps by
        /// that requirement.
        /// </summary>
        public void NaplanujPraci(ref DateTime actTime)
        {
            double count = 240;
            double Next = 0;
            while (count > 0)
            {
                try
                {
                    Next = 0;
                    DATA.Aetr.PlanItem(actTime, AE2.PRACE(), count, false);
                    actTime = actTime.AddMinutes(count);
                }
                catch (AetrNormaPlanException e)
                {
                    if (count <= 10)
                    {
                        Next = e.PlanMessage.PlanPozadavekPrestavky;
                        count = 0;
                    }
                    else
                    {
                        count = 10;
                        continue;
                    }

                }
                break;
            }
            if (Next > 0)
            {
                actTime = DATA.Aetr.PlanLastPau()
                        .AddMinutes(Next);
            }
        }

        public void MakePlan(DateTime StartTime, DateTime EndTime, bool osadka, bool planovatPraci)
        {
            // PozadovanyCasVyjezdu keeps the starting point before the cursor moves.
            DateTime PlanTime = StartTime.StartOfTheMinute();
            PozadovanyCasVyjezdu = PlanTime;
            AetrItem zacatek;
            while (PlanTime < EndTime)
            {
                if (OnProgress != null)
                {
                    OnProgress(AE2.PLAN(), StartTime, EndTime, PlanTime);
                }

                DateTime actTime = PlanTime;
                if (planovatPraci)
                {
                    NaplanujPraci(ref actTime);
                }
                else
                {
                    NaplanujRizeni(ref actTime, osadka);
                }

                // If a step did not move the cursor forward, it advances 10 minutes so the loop
                // always reaches EndTime.
                if (PlanTime < actTime)
                {
                    PlanTime = actTime;
                }
                else
                {
                    PlanTime = PlanTime.AddMinutes(10);
                }
            }
            // The departure time comes from the item NextItem returns for StartTime: that item's
            // end if it is an AE2.PRENOS() item, otherwise its start. With no item it falls back
            // to StartTime.
            zacatek = DATA.Aetr.Items.NextItem(StartTime, true);
            if (zacatek != null)
            {
                if (zacatek.Typ == AE2.PRENOS())
                {
                    CasVyjezdu = zacatek.TimeEnd;
                }
                else
                {
                    CasVyjezdu = zacatek.Time;
                }
            }
            else
            {
                CasVyjezdu = StartTime;
            }
            // Sums over windows that start at StartTime and last 8 hours, 1 day or 3 days, or for
            // RizeniDoKonceTydne run to the local end of the week; the three Odpocinek values sum
            // AE2.PRENOS() items and the others AE2.RIZENI() items.
            Odpocinek8hMin = DATA.Aetr.Items.Sum(StartTime, StartTime.AddHours(8), new string[] { AE2.PRENOS() }, AE2.PRENOS());
            Odpocinek24hMin = DATA.Aetr.Items.Sum(StartTime, StartTime.AddDays(1), new string[] { AE2.PRENOS() }, AE2.PRENOS());
            OdpocinekVeTrechDnechMin = DATA.Aetr.Items.Sum(StartTime, StartTime.AddDays(3), new string[] { AE2.PRENOS() }, AE2.PRENOS());
            MaximalniRizeniPristich8HodinMin = DATA.Aetr.Items.Sum(StartTime, StartTime.AddHours(8), new string[] { AE2.RIZENI() }, AE2.PRENOS());
            MaximalniRizeniPristich24HodinMin = DATA.Aetr.Items.Sum(StartTime, StartTime.AddDays(1), new string[] { AE2.RIZENI() }, AE2.PRENOS());
            MaximalniRizeniVPristichTrechDnechMin = DATA.Aetr.Items.Sum(StartTime, StartTime.AddDays(3), new string[] { AE2.RIZENI() }, AE2.PRENOS());
            RizeniDoKonceTydne = DATA.Aetr.Items.Sum(StartTime, AetrUtils.EndOfTheWeekLocal(StartTime, TimeZoneInfo.Local), new string[] { AE2.RIZENI() }, AE2.PRENOS());

        }
    }
}
