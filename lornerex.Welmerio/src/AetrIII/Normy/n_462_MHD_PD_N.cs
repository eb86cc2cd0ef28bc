/*
 * Implements the n_462_MHD_PD norm on top of the results of norms whose group is AGPrace.
 * CopyItems rebuilds this result's items from their working stretches (PDP) and their non-DOD
 * safety breaks (BEP), and BuildDays copies their day spans; TestDay and TestKalendWeek then read
 * those items. TestDay picks one of two nested AetrBezpecnostniPrestavky calculators by shift
 * length, and each calculator reports through VyhlasPoruseni, while TestKalendWeek raises the
 * weekly 48-hour and 60-hour warnings.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy.Common;
using System;
using System.Linq;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_462_MHD_PD : AetrNorma
    {

        public override string Name
        {
            get { return "526"; }
        }


        public override string LocCode
        {
            get { return "n_462_MHD_PD"; }
        }

        public override string Description
        {
            get { return n_462_MHD_PD_LNG.norma; }
        }

        public override AetrNormaGroup Group
        {
            get
            {
                return new AGPracovniDoba();
            }
        }

        /// <summary>
        /// Rebuilds result.Items from the AGPrace results in two passes, working stretches first
        /// and then breaks.
        /// </summary>
        protected override void CopyItems(Aetr aetr, AetrResult result)
        {
            // Despite its name this gathers working stretches. Each runs from the first item that
            // is not INT, KON or VNT to the next item that is, so ZAC 08:00, VNP 10:00, INT 12:00
            // give one stretch from 08:00 to 12:00.
            AetrIntervals prestavky = new AetrIntervals();


            //nalezneme prestavky 
            foreach (var ImpRes in aetr.Results)
            {
                if (ImpRes.Norma.Group is AGPrace)
                {
                    AetrItem ZacItem = null;
                    foreach (var it in ImpRes.Items)
                    {
                        if (ZacItem == null && it.Typ != AetrItem.TypINT && it.Typ != AetrItem.TypKON && it.Typ != AetrItem.TypVNT)
                            ZacItem = it;

                        // Closing records the stretch and resets ZacItem; a stretch still open
                        // when the items run out is dropped.
                        if (ZacItem != null)
                            if (it.Typ == AetrItem.TypINT || it.Typ == AetrItem.TypKON || it.Typ == AetrItem.TypVNT)
                            {
                                prestavky.AddInterval(new AetrInterval(ZacItem.Time, it.Time));
                                ZacItem = null;
                            }
                    }
                }
            }

            // Anything previously in Items is discarded; only the derived stretches and breaks
            // remain.
            result.Items.Clear();
            prestavky.SortByCAS_OD(true);
            foreach (var pr in prestavky.Items)
            {
                // Each stretch becomes a PDP item at its start, closed by an INT item at its end;
                // both pass the stretch start as the second argument.
                result.Items.Add(pr.CAS_OD, pr.CAS_OD, AetrItem.TypPDP, false, false, false, 0, false);
                result.Items.Add(pr.CAS_DO, pr.CAS_OD, AetrItem.TypINT, false, false, false, 0, true);
            }

            //nyni pridame osvedcene BePrestavky od vsech vyroku
            foreach (var ImpRes in aetr.Results)
                if (ImpRes.Norma.Group is AGPrace)
                    foreach (var osv in ImpRes.BePrestavky.Items)
                        if (!osv.DOD)
                        {
                            // Only breaks not marked DOD are copied, as BEP items in the same
                            // start-and-INT pattern.
                            result.Items.Add(osv.CAS_OD, osv.CAS_OD, AetrItem.TypBEP, false, false, false, 0, false);
                            result.Items.Add(osv.CAS_DO, osv.CAS_OD, AetrItem.TypINT, false, false, false, 0, true);
                        }

            result.Items.Prepare(true); // aby byly ule itemy serazene
        }



        /// <summary>
        /// Replaces result.Days with one day for each AetrStart to AetrDODStart span found in the
        /// AGPrace results' days.
        /// </summary>
        public override void BuildDays(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            result.Days.Clear();

            AetrIntervals prestavky = new AetrIntervals();

            foreach (var ImpRes in aetr.Results)
                if (ImpRes.Norma.Group is AGPrace)
                {
                    foreach (var day in ImpRes.Days)
                    {
                        prestavky.AddInterval(new AetrInterval(day.AetrStart, day.AetrDODStart));
                    }
                }

            foreach (var p in prestavky.Items)
            {
                var d = new AetrDay(result, p.CAS_OD);
                d.AetrEnd = p.CAS_DO;
                d.AetrEndIsDODStart = true;
                result.Days.Add(d);
            }
        }

        public override void FindTods(Aetr aetr, AetrResult result)
        {
            // TOD neexistuji
        }


        /// <summary>
        /// For day start D, the night window runs from 22:00 on D-1 to 06:00 on D when D is after
        /// the cutoff in the comparison, and to 05:00 otherwise. The time of day in localDayStart
        /// is ignored and both branches return true, so a later day gives an 8-hour window and an
        /// earlier one 7 hours.
        /// </summary>
        protected override bool VratIntervalNocniSmenyVLokalnimCase(System.DateTime localDayStart, out System.DateTime localCAS_OD, out System.DateTime localCAS_DO)
        {
            if (localDayStart > new DateTime(2013, 1, 1))
            {
                localCAS_OD = localDayStart.AddDays(-1);
                localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);

                localCAS_DO = localDayStart;
                localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 6, 0, 0);

                return true;
            }
            else
            {
                localCAS_OD = localDayStart.AddDays(-1);
                localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);

                localCAS_DO = localDayStart;
                localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 5, 0, 0);

                return true;
            }
        }




        /// <summary>
        /// Sums ZAC, PDP and VNP minutes from AetrStart to AetrDODStart. A total of 540 or less
        /// uses the 30-minute calculator and more uses the 45-minute one, so exactly 9 hours still
        /// takes the 30-minute rule.
        /// </summary>
        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            double Minuty9hod = result.Items.Sum(day.AetrStart, day.AetrDODStart, new string[] { AetrItem.TypZAC, AetrItem.TypPDP, AetrItem.TypVNP }, AetrItem.TypINT);

            AetrBezpecnostniPrestavky ald = null;
            if (Minuty9hod <= 9 * 60)
            {
                ald = new CalcBePrest_SmenaVcetnePrestavek();
            }
            else
            {
                ald = new CalcBePrest_SmenaDelsiJak9Hodin();
            }


            ald.TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, false);


        }

        class CalcBePrest_SmenaVcetnePrestavek : AetrBezpecnostniPrestavky
        {
            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                return TYP == AetrItem.TypVNT || TYP == AetrItem.TypINT || TYP == AetrItem.TypBEP;
            }

            /// <summary>
            /// Counts ZAC, PDP and VNP items as work and flags once the running total passes 360
            /// minutes; for example, SumPrace 300 plus a 90-minute item gives 390. Other items add
            /// 0 and flag only if the total is already over 360.
            /// </summary>
            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == AetrItem.TypZAC || item.Typ == AetrItem.TypPDP || item.Typ == AetrItem.TypVNP)
                {
                    double length = item.MinuteLength;
                    porusenaNorma = state.SumPrace + length > 6 * 60;
                    return item.MinuteLength;
                }
                else
                {
                    porusenaNorma = state.SumPrace > 6 * 60;
                    return 0;
                }
            }
            /// <summary>
            /// Credit is capped at 30. The last item credits 30 and forces closing; 30 minutes or
            /// more credits 30 and may close; 15 to 29 credits 15 and may close only if
            /// state.BezpecnostniPrestavky already holds 15 or more; anything shorter credits
            /// nothing. A 50-minute break thus credits 30.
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
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
                    musiUzavritBlok = false;
                    return 15;
                }
                muzeUzavritBlok = false;
                musiUzavritBlok = false;
                return 0;
            }

            /// <summary>
            /// With one break or none nothing changes. After sorting, a first break of 30 or more
            /// stands alone; otherwise the first two are kept and the second is cut to 15.
            /// </summary>
            protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
            {
                if (BePrestavky.Items.Count <= 1)
                    return;

                BePrestavky.SortByCAS_OD(false);
                if (BePrestavky.Items[0].MinuteLength >= 30)
                {
                    BePrestavky.PonechPouzePrvnich(1);
                    return;
                }

                BePrestavky.PonechPouzePrvnich(2);
                BePrestavky.Items[1].MinuteLength = 15;
                return;

            }

            /// <summary>
            /// Passes the work start, the end of the last work item and the work minutes counted.
            /// </summary>
            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                norma.AddMessage(aetr, result, new n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace));
            }

        }


        /// <summary>
        /// Uses the same work counting as the shorter-shift rule, but breaks must add up to 45
        /// minutes from parts of at least 15.
        /// </summary>
        class CalcBePrest_SmenaDelsiJak9Hodin : AetrBezpecnostniPrestavky
        {
            protected override bool JeToPrestavka(string TYP, bool OSADKA)
            {
                return TYP == AetrItem.TypVNT || TYP == AetrItem.TypINT || TYP == AetrItem.TypBEP;
            }

            protected override double MinutPrace(AetrResult result, BePreState state, AetrItem item, out bool porusenaNorma)
            {
                if (item.Typ == AetrItem.TypZAC || item.Typ == AetrItem.TypPDP || item.Typ == AetrItem.TypVNP)
                {
                    double length = item.MinuteLength;
                    porusenaNorma = state.SumPrace + length > 6 * 60;
                    return item.MinuteLength;
                }
                else
                {
                    porusenaNorma = state.SumPrace > 6 * 60;
                    return 0;
                }
            }

            /// <summary>
            /// Credit is capped at 45. A break of 30 to 44 may close with 15 already collected, and
            /// 15 to 29 may close with 30 already collected, so 30+15, 15+30 and 15+15+15 each
            /// close a block; the last item credits 45 and forces closing.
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
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 15;
                    musiUzavritBlok = false;
                    return 30;
                }

                if (minuteLenght >= 15)
                {
                    muzeUzavritBlok = state.BezpecnostniPrestavky.MinuteLength >= 30;
                    musiUzavritBlok = false;
                    return 15;
                }

                muzeUzavritBlok = false;
                musiUzavritBlok = false;
                return 0;
            }

            /// <summary>
            /// One break of 45 or more stands alone. Two breaks totalling 45 or more are both kept,
            /// with the second cut to 15 when the first is at least 30; otherwise up to three are
            /// kept and each is cut to 15. For example, 30 and 20 become 30 and 15, while 20 and 20
            /// total 40 and both become 15.
            /// </summary>
            protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
            {
                if (BePrestavky.Items.Count <= 1)
                    return;

                BePrestavky.SortByCAS_OD(false);
                if (BePrestavky.Items[0].MinuteLength >= 45)
                {
                    BePrestavky.PonechPouzePrvnich(1);
                    return;
                }

                if (BePrestavky.Items[0].MinuteLength + BePrestavky.Items[1].MinuteLength >= 45)
                {
                    BePrestavky.PonechPouzePrvnich(2);
                    if (BePrestavky.Items[0].MinuteLength >= 30)
                        BePrestavky.Items[1].MinuteLength = 15;
                    return;
                }

                BePrestavky.PonechPouzePrvnich(3);

                BePrestavky.Items[0].MinuteLength = 15;
                BePrestavky.Items[1].MinuteLength = 15;
                // Only two items may remain after keeping three, hence the count check before the
                // third.
                if (BePrestavky.Items.Count > 2)
                    BePrestavky.Items[2].MinuteLength = 15;



            }

            protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
            {
                norma.AddMessage(aetr, result, new n_462_MHD_PD_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace));
            }
        }

        /// <summary>
        /// Sums ZAC, PDP and BEP minutes over the UTC calendar week, so copied breaks count as
        /// working time while VNP items do not. Over 2880 adds the 48-hour warning and over 3600
        /// adds the 60-hour one as well; 62 hours (3720) yields both.
        /// </summary>
        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            double v = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd, new string[] { AetrItem.TypZAC, AetrItem.TypPDP, AetrItem.TypBEP }, AetrItem.TypINT);

            if (v > 48 * 60)
                AddMessage(aetr, result,
                   new n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak48Hodin(week.UTCKalendStart, week.UTCKalendEnd, v));

            if (v > 60 * 60)
                AddMessage(aetr, result,
                   new n_462_MHD_PD_msg_PracovniDobaVTydnuDelsiJak60Hodin(week.UTCKalendStart, week.UTCKalendEnd, v));

        }

        public override void Test(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            base.Test(aetr, result, planInfo);

        }

    }

    /// <summary>
    /// Shared base for this norm's messages; ZakonHtmlID matches the norm's LocCode.
    /// </summary>
    public abstract class n_462_MHD_PD_message : AetrMessage
    {
        public override string Zakon
        {
            get { return n_462_MHD_PD_LNG.norma; }
        }

        public override string ZakonKod
        {
            get
            {
                return "t462i";
            }
        }

        public override string ZakonHtmlID
        {
            get
            {
                return "n_462_MHD_PD";
            }
        }
    }

}
