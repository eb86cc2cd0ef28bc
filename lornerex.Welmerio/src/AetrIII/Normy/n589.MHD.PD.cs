/*
 * Implements a working-time norm that works from the results of those norms in aetr.Results whose
 * group is AGPrace. CopyItems rebuilds result.Items from the item stream plus those results'
 * breaks. BuildDays turns those results' days into this norm's days. TestDay and TestKalendWeek
 * then sum the rebuilt items per day and per UTC calendar week and add n_589_MHD_PD_msg_* messages
 * through AddMessage. The tests read only result.Items, so they see only what CopyItems placed
 * there.
 */
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_589_MHD_PD : AetrNorma
    {
        public override string Name
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_024(); }
        }

        public override string LocCode
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_010(); }
        }

        public override string Description
        {
            get { return (string)n_589_MHD_PD_LNG.norma; }
        }

        public override AetrNormaGroup Group
        {
            // A new AGPracovniDoba instance is created on every read.
            get { return new AGPracovniDoba(); }
        }

        protected override void CopyItems(Aetr aetr, AetrResult result)
        {
            // Scans aetr.Items in order and joins each run of items, up to the next closing item
            // (either cls_002 type), into one interval. For example, items at A, B and C followed
            // by a closing item at T give a single interval from A to T. Closing items with no
            // open interval are ignored, and an interval still open when the items run out is
            // dropped.
            AetrIntervals sakPray = new AetrIntervals();
            AetrItem sakPrayStart = null;
            foreach (AetrItem item in aetr.Items)
            {
                if (sakPrayStart == null &&
                    item.Typ != n_589_MHD_cls.n_589_MHD_cls_002() && item.Typ != n_589_MHD_cls.n_589_MOD_cls_002())
                    sakPrayStart = item;
                if (sakPrayStart != null)
                {
                    if (item.Typ == n_589_MHD_cls.n_589_MHD_cls_002() || item.Typ == n_589_MHD_cls.n_589_MOD_cls_002())
                    {
                        sakPray.AddInterval(
                            new AetrInterval(sakPrayStart.Time, item.Time));
                        sakPrayStart = null;
                    }
                }
            }

            // The clear runs only after the scan, which reads aetr.Items, and before the rebuilt
            // pairs are added.
            result.Items.Clear();
            sakPray.SortByCAS_OD(true);
            foreach (AetrInterval paItem in sakPray.Items)
            {
                // Each interval becomes a start item of type n_589_MHS_cls_001 at CAS_OD and a
                // closing item of type n_589_MHD_cls_002 at CAS_DO. The closing item passes CAS_OD
                // as its second argument and true as its last, unlike the start item.
                result.Items.Add(paItem.CAS_OD, paItem.CAS_OD, n_589_MHD_cls.n_589_MHS_cls_001(), false, false, false, 0, false);
                result.Items.Add(paItem.CAS_DO, paItem.CAS_OD, n_589_MHD_cls.n_589_MHD_cls_002(), false, false, false, 0, true);
            }

            foreach (AetrResult ares in aetr.Results)
            {
                if (ares.Norma.Group is AGPrace)
                {
                    // Breaks from each AGPrace result are added as their own start and closing
                    // pairs of type n_589_MHD_cls_006. Breaks whose DOD is true are skipped.
                    foreach (AetrBePrestavka be in ares.BePrestavky.Items)
                    {
                        if (be.DOD == false)
                        {
                            result.Items.Add(be.CAS_OD, be.CAS_OD, n_589_MHD_cls.n_589_MHD_cls_006(), false, false, false, 0, false);
                            result.Items.Add(be.CAS_DO, be.CAS_OD, n_589_MHD_cls.n_589_MHD_cls_002(), false, false, false, 0, true);
                        }
                    }
                }
            }

            // Runs once after both loops, so the interval pairs and the break pairs, added in
            // separate passes, are prepared together.
            result.Items.Prepare(true);
        }


        public override void BuildDays(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            // Days from any earlier call are removed first, so each call rebuilds the list from
            // scratch.
            result.Days.Clear();

            AetrIntervals sakPray = new AetrIntervals();
            foreach (AetrResult ares in aetr.Results)
            {
                if (ares.Norma.Group is AGPrace)
                {
                    foreach (AetrDay day in ares.Days)
                    {
                        // Each day of each AGPrace result contributes its span from AetrStart to
                        // AetrDODStart. planInfo is not read.
                        sakPray.AddInterval(new AetrInterval(day.AetrStart,
                                day.AetrDODStart));
                    }
                }
            }

            foreach (AetrInterval item in sakPray.Items)
            {
                // Creates one day per interval in sakPray.Items, ending at CAS_DO with
                // AetrEndIsDODStart set.
                AetrDay day = new AetrDay(result, item.CAS_OD);
                day.AetrEnd = item.CAS_DO;
                day.AetrEndIsDODStart = true;
                result.Days.Add(day);
            }
        }


        public override void FindTods(Aetr aetr, AetrResult result)
        {
        }


        protected override bool VratIntervalNocniSmenyVLokalnimCase(
            DateTime localDayStart,
            out DateTime localCAS_OD,
            out DateTime localCAS_DO)
        {
            // Ignores the time part of localDayStart. For a day starting on day D at any hour, the
            // window runs from 22:00 on day D-1 to 06:00 on day D, and the method always returns
            // true. The values are rebuilt with the DateTime constructor, so they carry
            // DateTimeKind.Unspecified.
            localCAS_OD = localDayStart.AddDays(-1);
            localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 0 + 22, 0, 0);

            localCAS_DO = localDayStart;
            localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 0 + 6, 0, 0);
            return true;
        }


        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            // Sums the three work item types from AetrStart to AetrDODStart, each closed by an
            // n_589_MHD_cls_002 item. The result is in minutes, as the comparisons with 13 * 60
            // and 10 * 60 show.
            double prace = result.Items.Sum(day.AetrStart, day.AetrDODStart,
                new string[] { n_589_MHD_cls.n_589_MOD_cls_007(), n_589_MHD_cls.n_589_MHS_cls_001(), 
                n_589_MHD_cls.n_589_MHD_cls_006() },
                n_589_MHD_cls.n_589_MHD_cls_002());

            // prace2 counts only the part of the same items that lies inside the night-shift
            // intervals cut to the day's span. Any positive value sends the day to the night
            // check.
            AetrIntervals sakNoci = result.NocniSmeny.VyrizniInterval(day.AetrStart, day.AetrDODStart);

            double prace2 = result.Items.Sum(sakNoci,
                new string[] { n_589_MHD_cls.n_589_MOD_cls_007(), n_589_MHD_cls.n_589_MHS_cls_001(), n_589_MHD_cls.n_589_MHD_cls_006() },
                n_589_MHD_cls.n_589_MHD_cls_002());


            // The two checks exclude each other through prace2, so a day gets at most one of these
            // messages. Both messages carry the full day total prace. For example, a 660-minute
            // day with 30 minutes at night gets the night message (660 > 600), while the same day
            // with no night work stays under 780 and gets none.
            if (prace2 == 0 && prace > 13 * 60)
                this.AddMessage(aetr, result,
                    new n_589_MHD_PD_msg_DelkaSmenyDelsiNez13Hodin(day.AetrStart, day.AetrDODStart, prace));

            if (prace2 > 0 && prace > (10 * 60))
            {
                    this.AddMessage(aetr, result,
                    new n_589_MHD_PD_msg_DelkaSmenyVNociDelsiNez10Hodin(day.AetrStart, day.AetrDODStart, prace));
            }
        }


        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            // Sums the same three item types as TestDay, but over the UTC calendar week.
            double sum = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd,
                new string[] { n_589_MHD_cls.n_589_MOD_cls_007(), n_589_MHD_cls.n_589_MHS_cls_001(), n_589_MHD_cls.n_589_MHD_cls_006() },
                n_589_MHD_cls.n_589_MHD_cls_002());

            // The test is 40 * 60 = 2400 minutes, strictly greater. Exactly 2400 raises nothing,
            // while 2460 raises a message that its class grades as Zavazne.
            if (sum > 40 * 60)
            {
                this.AddMessage(aetr, result,
                    new n_589_MHD_PD_msg_PracovniDobaVTydnuDelsiJak40Hodin(week.UTCKalendStart, week.UTCKalendEnd, sum));
            }

        }

        public override void Test(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            // Adds nothing to the base behaviour.
            base.Test(aetr, result, planInfo);
        }
    }

    /// <summary>
    /// Shared base of the three PD messages. Its ZakonKod comes from the same call that gives
    /// n_589_MHD_PD.Name, so the messages and the norm carry the same code.
    /// </summary>
    public abstract class n_589_MHD_PD_message : AetrMessage
    {
        public override string Zakon
        {
            get { return (string)n_589_MHD_PD_LNG.norma; }
        }

        public override string ZakonKod
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_024(); }
        }

        public override string ZakonHtmlID
        {
            get { return n_589_MHD_cls.n_589_MHD_cls_024f(); }
        }
    }





}
