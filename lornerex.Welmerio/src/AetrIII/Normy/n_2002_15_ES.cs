/*
 * Implements norm n_2002_15_ES on top of the results of the Prace-group norms. CopyItems rebuilds
 * this result's items from runs in the raw input, plus the non-DOD breaks of every AGPrace result.
 * BuildDays copies the day spans of those same results. TestDay and TestKalendWeek then sum item
 * minutes and raise messages for long night shifts, missing breaks and high weekly totals, so the
 * Prace results must already be built. Each message class keeps the minutes found and maps them to
 * a severity through fixed thresholds.
 */
using System;
using System.Linq;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.AetrIII.Normy
{
    public class n_2002_15_ES : AetrNorma
    {
        #region AetrNorma overrides

        public override string Name { get { return a.cz.늣닏(); } }

        public override string LocCode { get { return a.cz.늿뉬(); } }

        public override string Description { get { return n_2002_15_ES_LNG.norma; } }

        public override AetrNormaGroup Group { get { return new AGPracovniDoba(); } }

        protected override void CopyItems(Aetr aetr, AetrResult result)
        {
            // Collects closed runs from the input. A run opens at the first item whose Typ is
            // neither a.cz.닌닇() nor a.cz.닌닣(). It closes at the next item that is one of those
            // two, giving the interval from the opening item's Time to the closing item's Time.
            Libs.AetrIntervals li = new Libs.AetrIntervals();
            AetrItem pocatek = null;

            foreach (AetrItem item in aetr.Items)
            {
                if (pocatek == null && item.Typ != a.cz.닌닇() && item.Typ != a.cz.닌닣())
                {
                    pocatek = item;
                }

                if (pocatek != null)
                {
                    // This is never true for the item that just opened the run, because that item
                    // failed the same test. A run still open when the input ends is dropped and
                    // produces no interval.
                    if (item.Typ == a.cz.닌닇() || item.Typ == a.cz.닌닣())
                    {
                        li.AddInterval(new Libs.AetrInterval(pocatek.Time, item.Time));
                        pocatek = null;
                    }
                }
            }

            // Existing result items are discarded, so the output is built only from the runs and
            // breaks gathered here.
            result.Items.Clear();
            li.SortByCAS_OD(true);
            // Each run becomes a pair: an a.cz.닌늀() item at its start and an a.cz.닌닇() item at its
            // end, both passing CAS_OD as the second argument. Only the start item passes true as
            // the last argument. TestBalancPrestavek counts the 닌늀 items as work.
            foreach (Libs.AetrInterval i in li.Items)
            {
                result.Items.Add(i.CAS_OD, i.CAS_OD, a.cz.닌늀(), false, false, false, 0, true);
                result.Items.Add(i.CAS_DO, i.CAS_OD, a.cz.닌닇(), false, false, false, 0, false);
            }

            // Breaks come from the other results. For each result whose norm is in the AGPrace
            // group, every BePrestavka not flagged DOD adds an a.cz.늴늛() item at its start and an
            // a.cz.닌닇() item at its end. The last flag is the reverse of the work pair's. Results
            // in other groups, including this one, fail the "is" test and are skipped.
            foreach (AetrResult result_prace in aetr.Results)
            {
                if (result_prace.Norma.Group is AGPrace)
                {
                    foreach (AetrBePrestavka bp in result_prace.BePrestavky.Items)
                    {
                        if (!bp.DOD)
                        {
                            result.Items.Add(bp.CAS_OD, bp.CAS_OD, a.cz.늴늛(), false, false, false, 0, false);
                            result.Items.Add(bp.CAS_DO, bp.CAS_OD, a.cz.닌닇(), false, false, false, 0, true);
                        }
                    }
                }
            }

            // Runs after both passes, so it sees the run pairs and the break pairs together even
            // though they were appended in separate loops.
            result.Items.Prepare(true);
        }

        /// <summary>
        /// Mirrors the day spans of the AGPrace results. Every such day contributes its span from
        /// AetrStart to AetrDODStart, and each interval in li_prace becomes one day ending at
        /// CAS_DO with AetrEndIsDODStart set. If those results have no days yet, this result gets
        /// none either.
        /// </summary>
        public override void BuildDays(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            result.Days.Clear();
            Libs.AetrIntervals li_prace = new Libs.AetrIntervals();
            foreach (AetrResult result_prace in aetr.Results)
            {
                if (result_prace.Norma.Group is AGPrace)
                {
                    foreach (AetrDay day_prace in result_prace.Days)
                    {
                        li_prace.AddInterval(new Libs.AetrInterval(day_prace.AetrStart, day_prace.AetrDODStart));
                    }
                }
            }

            foreach (Libs.AetrInterval i in li_prace.Items)
            {
                AetrDay day = new AetrDay(result, i.CAS_OD);
                day.AetrEnd = i.CAS_DO;
                day.AetrEndIsDODStart = true;
                result.Days.Add(day);
            }
        }

        /// <summary>
        /// No TODs are produced for this norm; the body is empty.
        /// </summary>
        public override void FindTods(Aetr aetr, AetrResult result)
        {
        }

        /// <summary>
        /// Ignores the time of day in localDayStart and returns midnight to 07:00 of its calendar
        /// date. For example, a start at 22:30 still yields 00:00 to 07:00 of that same date, not
        /// of the following night. Always returns true.
        /// </summary>
        protected override bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
        {
            localCAS_OD = new DateTime(localDayStart.Year, localDayStart.Month, localDayStart.Day, 0, 0, 0);
            localCAS_DO = localDayStart;
            localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 7, 0, 0);
            return true;
        }

        /// <summary>
        /// Scans one day's items for work stretches longer than six hours that were not closed by
        /// enough counted rest. prestavkaLimitMinuty is the rest needed to close a stretch.
        /// zakazatSmenu only chooses which of the two messages is raised.
        /// </summary>
        void TestBalancPrestavek(Aetr aetr, AetrResult result, AetrDay day, double prestavkaLimitMinuty, bool zakazatSmenu)
        {
            double dobaPrace = 0;
            double rozsahNeprerusenePrestavky = 0;

            // Both bounds come from PrevItem. If either is null, the day is skipped and no message
            // is raised.
            AetrItem dayCAS_OD = result.Items.PrevItem(day.AetrStart, true);
            AetrItem dayCAS_DO = result.Items.PrevItem(day.AetrEnd, true);

            if (dayCAS_OD == null
                || dayCAS_DO == null)
            {
                return;
            }

            int dayCAS_OD_index = result.Items.IndexOf(dayCAS_OD);
            int dayCAS_DO_index = result.Items.IndexOf(dayCAS_DO);
            AetrItem item = null;
            bool predtim_bylaPrerusenaPrestavka = false;
            DateTime dobaPraceCAS_OD = DateTime.MinValue;
            DateTime dobaPraceCAS_DO = DateTime.MinValue;

            // The upper index is exclusive, so the item found for day.AetrEnd is never examined
            // itself.
            for (int i = dayCAS_OD_index; i < dayCAS_DO_index; i++)
            {
                item = result.Items[i];
                // For a work item, the first one of a stretch (while dobaPrace is still 0) fixes
                // the reported start. Each work item moves the reported end to its TimeEnd and
                // adds its minutes.
                if (item.Typ == a.cz.닌늀())
                {
                    if (dobaPrace == 0)
                    {
                        dobaPraceCAS_OD = item.Time;
                    }

                    dobaPraceCAS_DO = item.TimeEnd;
                    dobaPrace += item.MinuteLength;
                }

                // An a.cz.닌닇() item counts as rest only if it lasts 15 minutes or more, or if it
                // directly follows an a.cz.늴늛() item. A 10-minute one that follows work is
                // ignored.
                if (item.Typ == a.cz.닌닇())
                {
                    double L = item.MinuteLength;
                    if (predtim_bylaPrerusenaPrestavka || L >= 15)
                    {
                        rozsahNeprerusenePrestavky += L;
                    }
                }

                // An a.cz.늴늛() item always counts in full and lets the next item count too. Any
                // other type clears that flag.
                if (item.Typ == a.cz.늴늛())
                {
                    rozsahNeprerusenePrestavky += item.MinuteLength;
                    predtim_bylaPrerusenaPrestavka = true;
                }
                else
                {
                    predtim_bylaPrerusenaPrestavka = false;
                }

                // Enough rest closes the stretch. Example with a limit of 30: work 200, rest 20
                // (counted, but 20 < 30), then work 200 gives 400 minutes of work. A further rest
                // of 15 brings rest to 35 ≥ 30, and because 400 > 360, a message carrying 400
                // minutes is raised before the stretch resets.
                if (rozsahNeprerusenePrestavky >= Convert.ToDouble(prestavkaLimitMinuty))
                {
                    if (dobaPrace > 6 * 60)
                    {
                        if (zakazatSmenu)
                        {
                            result.Messages.Add(new n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(dobaPraceCAS_OD, dobaPraceCAS_DO, dobaPrace));
                        }
                        else
                        {
                            result.Messages.Add(new n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(dobaPraceCAS_OD, dobaPraceCAS_DO, dobaPrace));
                        }
                    }
                    // The stretch resets whether or not a message was raised.
                    dobaPrace = 0;
                }

                // While no work has been counted, rest is not kept. Rest taken before the first
                // work item of a stretch therefore never counts toward its limit.
                if (dobaPrace == 0)
                {
                    rozsahNeprerusenePrestavky = 0;
                }
            }

            // A stretch still open when the scan ends is checked once more against the same
            // six-hour bound.
            if (dobaPrace > 6 * 60)
            {
                if (zakazatSmenu)
                {
                    result.Messages.Add(new n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(dobaPraceCAS_OD, dobaPraceCAS_DO, dobaPrace));
                }
                else
                {
                    result.Messages.Add(new n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(dobaPraceCAS_OD, dobaPraceCAS_DO, dobaPrace));
                }
            }
        }

        /// <summary>
        /// Tests one day, from AetrStart to AetrDODStart. It first checks night-shift length, then
        /// runs the break check with a limit chosen by the day's activity.
        /// </summary>
        public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {
            // Test na nocni smenu
            double CASVNoci;
            double dobaCinnost;

            // Night-shift minutes inside the day span. Any positive value marks the day as
            // containing night work.
            CASVNoci = result.NocniSmeny.Sum(day.AetrStart
                , day.AetrDODStart);

            // Activity is the minutes of the three listed types. The fourth argument, a.cz.닌닇(),
            // is passed separately from that list.
            dobaCinnost = result.Items.Sum(day.AetrStart
                , day.AetrDODStart
                , new string[] { a.cz.닌늢(), a.cz.닌늀(), a.cz.늴늛() }
                , a.cz.닌닇());

            // Both conditions are needed. For example, 1 minute of night time with 601 activity
            // minutes raises the message, but 600 activity minutes does not.
            if (CASVNoci > 0
                && dobaCinnost > 10 * 60)
            {
                result.Messages.Add(new n_2002_15_ES_msg_DelkaNocniSmenyPrekracuje10Hodin(day.AetrStart
                    , day.AetrDODStart
                    , dobaCinnost));
            }

            // More than 540 activity minutes requires 45 minutes of counted rest and reports the
            // 9Hodin message. For example, 570 minutes takes this branch, while exactly 540 uses
            // the 30-minute limit and the Pod9Hodin message.
            if (dobaCinnost > 9 * 60)
            {
                TestBalancPrestavek(aetr, result, day, 45, true);
            }
            else
            {
                TestBalancPrestavek(aetr, result, day, 30, false);
            }
        }

        /// <summary>
        /// Sums work and 늴늛 minutes over the calendar week in UTC. The two checks are independent,
        /// so a total of 3700 minutes raises both the 48-hour warning and the 60-hour error.
        /// </summary>
        public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {
            double dobaPrace = result.Items.Sum(week.UTCKalendStart,
                    week.UTCKalendEnd,
                    new string[] { a.cz.닌늀(), a.cz.늴늛() },
                    String.Empty);

            if (dobaPrace > 48 * 60)
            {
                result.Messages.Add(new n_2002_15_ES_msg_PracDobaVTydnuViceNez48Hodin(week.UTCKalendStart, week.UTCKalendEnd, dobaPrace));
            }

            if (dobaPrace > 60 * 60)
            {
                result.Messages.Add(new n_2002_15_ES_msg_PracDobaVTydnuViceNez60Hodin(week.UTCKalendStart, week.UTCKalendEnd, dobaPrace));
            }
        }

        /// <summary>
        /// Replacements are not tested by this norm; the body is empty.
        /// </summary>
        public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {
        }

        #endregion
    }

    /// <summary>
    /// Shared base for this norm's messages, giving them the same description and code as
    /// n_2002_15_ES itself.
    /// </summary>
    public abstract class n_2002_15_ES_message : AetrMessage
    {
        #region AetrMessage overrides

        public override string Zakon { get { return n_2002_15_ES_LNG.norma; } }

        public override string ZakonKod { get { return a.cz.늣닏(); } }

        #endregion
    }

    /// <summary>
    /// Weekly total over 48 hours, raised by TestKalendWeek with the summed minutes.
    /// </summary>
    public class n_2002_15_ES_msg_PracDobaVTydnuViceNez48Hodin : n_2002_15_ES_message
    {
        #region Properties for XML Serialization

        private double _MinutPracovniDoby;

        #endregion

        #region AetrMessage overrides

        /// <summary>
        /// ErrorClass is None here, unlike the 60-hour message, which uses PracovniDobaTydenni.
        /// </summary>
        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.None; } }

        public double MinutPracovniDoby { get { return _MinutPracovniDoby; } set { _MinutPracovniDoby = value; } }

        /// <summary>
        /// The parameterless constructor and the public setter let the minutes be assigned after
        /// construction.
        /// </summary>
        public n_2002_15_ES_msg_PracDobaVTydnuViceNez48Hodin() { }

        public n_2002_15_ES_msg_PracDobaVTydnuViceNez48Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
            : this()
        {
            base.CAS_OD = CAS_OD;
            base.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }

        public override string Text { get { return Libs.AetrUtils.PrepareParams(n_2002_15_ES_LNG.n_2002_15_ES_msg_PracDobaVTydnuViceNez48Hodin, Libs.AetrUtils.MinToHHMMStr(MinutPracovniDoby)); } }

        /// <summary>
        /// TestKalendWeek raises this only above 2880 minutes. Mirne therefore covers 2881 to 2999,
        /// Zavazne 3000 to 3599, and VelmiZavazne 3600 and up, which is also the point where the
        /// 60-hour message appears.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutPracovniDoby < 3000)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                else if (MinutPracovniDoby < 3600)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                else
                {
                    return AetrMessageZavaznost.VelmiZavazne;
                }
            }
        }

        public override AetrMessage.AetrMessageType Type { get { return AetrMessageType.Warning; } }

        public override string Clanek { get { return a.cz.닒늃(); } }

        public override string Odstavec { get { return a.cz.늍(); } }

        #endregion
    }

    /// <summary>
    /// Weekly total over 60 hours, reported as an Error classed PracovniDobaTydenni.
    /// </summary>
    public class n_2002_15_ES_msg_PracDobaVTydnuViceNez60Hodin : n_2002_15_ES_message
    {
        #region Properties for XML Serialization

        private double _MinutPracovniDoby;

        #endregion

        #region AetrMessage overrides

        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.PracovniDobaTydenni; } }

        public double MinutPracovniDoby { get { return _MinutPracovniDoby; } set { _MinutPracovniDoby = value; } }

        public n_2002_15_ES_msg_PracDobaVTydnuViceNez60Hodin() { }

        public n_2002_15_ES_msg_PracDobaVTydnuViceNez60Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutPracovniDoby)
            : this()
        {
            base.CAS_OD = CAS_OD;
            base.CAS_DO = CAS_DO;
            this.MinutPracovniDoby = MinutPracovniDoby;
        }

        public override string Text { get { return Libs.AetrUtils.PrepareParams(n_2002_15_ES_LNG.n_2002_15_ES_msg_PracDobaVTydnuViceNez60Hodin, Libs.AetrUtils.MinToHHMMStr(MinutPracovniDoby)); } }

        /// <summary>
        /// Raised only above 3600 minutes. It is Mirne below 3660, Zavazne below 4200, and
        /// VelmiZavazne from 4200 up.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutPracovniDoby < 3660)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                else if (MinutPracovniDoby < 4200)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                else
                {
                    return AetrMessageZavaznost.VelmiZavazne;
                }
            }
        }

        public override AetrMessage.AetrMessageType Type { get { return AetrMessageType.Error; } }

        public override string Clanek { get { return a.cz.닒늃(); } }

        public override string Odstavec { get { return a.cz.늍(); } }

        #endregion
    }

    /// <summary>
    /// Night-shift activity over 10 hours, raised by TestDay. CAS_OD and CAS_DO are the day's
    /// AetrStart and AetrDODStart.
    /// </summary>
    public class n_2002_15_ES_msg_DelkaNocniSmenyPrekracuje10Hodin : n_2002_15_ES_message
    {
        #region Properties for XML Serialization

        private double _MinutDelkySmeny;

        #endregion

        #region AetrMessage overrides

        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.DelkaSmenyVNoci; } }

        public double MinutDelkySmeny { get { return _MinutDelkySmeny; } set { _MinutDelkySmeny = value; } }

        public n_2002_15_ES_msg_DelkaNocniSmenyPrekracuje10Hodin() { }

        public n_2002_15_ES_msg_DelkaNocniSmenyPrekracuje10Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
            : this()
        {
            base.CAS_OD = CAS_OD;
            base.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public override string Text { get { return Libs.AetrUtils.PrepareParams(n_2002_15_ES_LNG.n_2002_15_ES_msg_DelkaNocniSmenyPrekracuje10Hodin, Libs.AetrUtils.MinToHHMMStr(MinutDelkySmeny)); } }

        /// <summary>
        /// Raised only above 600 minutes. 601 to 629 is Mirne, 630 to 659 is Zavazne, and 660 and
        /// up is VelmiZavazne.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutDelkySmeny < 630)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                else if (MinutDelkySmeny < 660)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                else
                {
                    return AetrMessageZavaznost.VelmiZavazne;
                }
            }
        }

        public override AetrMessage.AetrMessageType Type { get { return AetrMessageType.Error; } }

        public override string Clanek { get { return a.cz.닒늙(); } }

        public override string Odstavec { get { return a.cz.늩다(); } }

        #endregion
    }

    /// <summary>
    /// Missing break on a day with more than nine hours of activity. MinutDelkySmeny receives the
    /// work minutes of the stretch, not the day's activity total.
    /// </summary>
    public class n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin : n_2002_15_ES_message
    {
        #region Properties for XML Serialization

        private double _MinutDelkySmeny;

        #endregion

        #region AetrMessage overrides

        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.PrestavkyVPraci; } }

        public double MinutDelkySmeny { get { return _MinutDelkySmeny; } set { _MinutDelkySmeny = value; } }

        public n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin() { }

        public n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
            : this()
        {
            base.CAS_OD = CAS_OD;
            base.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public override string Text { get { return Libs.AetrUtils.PrepareParams(n_2002_15_ES_LNG.n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmena9Hodin, Libs.AetrUtils.MinToHHMMStr(MinutDelkySmeny)); } }

        /// <summary>
        /// Raised only for stretches over 360 minutes. Mirne is therefore 361 to 389, Zavazne 390
        /// to 419, and VelmiZavazne 420 and up.
        /// </summary>
        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutDelkySmeny < 390)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                else if (MinutDelkySmeny < 420)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                else
                {
                    return AetrMessageZavaznost.VelmiZavazne;
                }
            }
        }

        public override AetrMessage.AetrMessageType Type { get { return AetrMessageType.Error; } }

        public override string Clanek { get { return a.cz.닒늷(); } }

        public override string Odstavec { get { return a.cz.늩다(); } }

        #endregion
    }

    /// <summary>
    /// Matches the 9Hodin message in ErrorClass, severity thresholds, Type and article references,
    /// and differs only in its text field. TestBalancPrestavek picks between the two from
    /// zakazatSmenu.
    /// </summary>
    public class n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin : n_2002_15_ES_message
    {
        #region Properties for XML Serialization

        private double _MinutDelkySmeny;

        #endregion

        #region AetrMessage overrides

        public override AetrMessage.AetrMessageClass ErrorClass { get { return AetrMessage.AetrMessageClass.PrestavkyVPraci; } }

        public double MinutDelkySmeny { get { return _MinutDelkySmeny; } set { _MinutDelkySmeny = value; } }

        public n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin() { }

        public n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin(DateTime CAS_OD, DateTime CAS_DO, double MinutDelkySmeny)
            : this()
        {
            base.CAS_OD = CAS_OD;
            base.CAS_DO = CAS_DO;
            this.MinutDelkySmeny = MinutDelkySmeny;
        }

        public override string Text { get { return Libs.AetrUtils.PrepareParams(n_2002_15_ES_LNG.n_2002_15_ES_msg_NeposkytnutiPrestavkyVPraciSmenaPod9Hodin, Libs.AetrUtils.MinToHHMMStr(MinutDelkySmeny)); } }

        public override AetrMessage.AetrMessageZavaznost Zavaznost
        {
            get
            {
                if (MinutDelkySmeny < 390)
                {
                    return AetrMessageZavaznost.Mirne;
                }
                else if (MinutDelkySmeny < 420)
                {
                    return AetrMessageZavaznost.Zavazne;
                }
                else
                {
                    return AetrMessageZavaznost.VelmiZavazne;
                }
            }
        }

        public override AetrMessage.AetrMessageType Type { get { return AetrMessageType.Error; } }

        public override string Clanek { get { return a.cz.닒늷(); } }

        public override string Odstavec { get { return a.cz.늩다(); } }

        #endregion
    }
}
