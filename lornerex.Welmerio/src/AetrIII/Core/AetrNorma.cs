/*
 * Turns an Aetr's item timeline into an AetrResult under one norm. Build copies the items and
 * adjusts them for intervals where another norm of this norm's Group is active, applies the
 * documents, then builds days, TODs, calendar weeks, night shifts and compensation requests before
 * running the Test hooks. Most norm-specific work sits in virtual hooks that are empty here; for
 * example, FindDay returns null, so no days are built unless a subclass overrides it. Activity
 * queries go to aetr.NormyRidice using Group.Name. PlanItem adds one planned item to an existing
 * result under a single snapshot (BeginTranItem, then RollbackItem or CommitItem) and reruns the
 * build-and-test steps with PlanMode set, so AddMessage throws on error messages.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Extensions;
using System;
using System.Collections.Generic;

namespace lornerex.Welmerio.AetrIII.Core
{
    /// <summary>
    /// Instances sort by Group first and by Name within a group; see CompareTo.
    /// </summary>
    public abstract class AetrNorma : IComparable
    {
        public abstract string LocCode { get; }
        public abstract string Name { get; }
        public abstract string Description { get; }

        public override string ToString()
        {
            // The version is formatted as day.month.year without leading zeros, so a norm named
            // "N" prints as "N (d.M.yyyy)" filled in with its Version.
            return (Name + " ("+Version.ToString("d.M.yyyy")+")");
        }
        /// <summary>
        /// Subclasses override this to give their own version; the base returns a fixed constant.
        /// </summary>
        public virtual DateTime Version { get { return new DateTime(2000, 1, 1); } }
        /// <summary>
        /// Jmno normy bez atributu
        /// </summary>
        public string NameWithoutAttribute { get { return ParseJmenoNormy(Name); } }
        public abstract AetrNormaGroup Group { get; }
        /// <summary>
        /// Norma je pr. ponkud experimentln, je mono, e bude na produkci nutno deaktivovat vytren normy...
        /// </summary>
        public virtual bool BuildDisable { get { return false; } }
        /// <summary>
        /// Pdpor atribut norem.
        /// </summary>
        public virtual List<AetrNormaAttribute> Attributes { get { return new List<AetrNormaAttribute>(); } }
        /// <summary>
        /// Test na stejnou normu. Normy se chovaj stejn i kdy se li atributem.  
        /// </summary>
        /// <param name="JmenoNormy"></param>
        /// <returns></returns>
        public bool StejnaNorma(string JmenoNormy)
        {
            // Matches when JmenoNormy equals Name or is Name followed by a dot and an attribute.
            // With Name "N", both "N" and "N.X" match, but "NX" does not, because the dot is
            // required.
            return ((Name == JmenoNormy) || JmenoNormy.StartsWith(Name + '.'));
        }
        public static bool StejnaNorma(string Norma1, string Norma2)
        {
            // This is the symmetric form: either argument may carry the attribute. "N" vs "N.X" is
            // true in both orders, while "N.X" vs "N.Y" is false because neither is a prefix of
            // the other plus a dot.
            return (Norma1 == Norma2) || Norma1.StartsWith(Norma2 + '.') || Norma2.StartsWith(Norma1 + '.');
        }
        /// <summary>
        /// Oddli atribut for nzvu normy
        /// </summary>
        /// <param name="NormaOrAttribute"></param>
        /// <returns></returns>
        public static string ParseJmenoNormy(string NormaOrAttribute)
        {
            // Only the first dot splits the string, so "A.B.C" gives the name "A".
            int p = NormaOrAttribute.IndexOf('.');
            if (p == -1) return NormaOrAttribute;
            return NormaOrAttribute.Substring(0, p);
        }
        /// <summary>
        /// Oddel nzev normy od jejho atributu...
        /// </summary>
        /// <param name="NormaOrAttribute"></param>
        /// <returns></returns>
        public static string ParseJmenoAtributu(string NormaOrAttribute)
        {
            int p = NormaOrAttribute.IndexOf('.');
            // A name with no dot has an empty attribute.
            if (p == -1) return "";
            // The attribute is everything after the first dot: "A.B.C" gives "B.C", and "A." gives
            // "".
            return NormaOrAttribute.Substring(p + 1, NormaOrAttribute.Length - p - 1);
        }
        /// <summary>
        /// Porovnvn je  jinak normy pokud jsou od jednoho vrobce.  
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // obj must be an AetrNorma; any other object becomes null, and reading norma.Group
            // then throws NullReferenceException.
            AetrNorma norma = (obj as AetrNorma);
            // Norms in the same group are ordered by Name with string comparison; otherwise the
            // Group's own CompareTo decides.
            if (Group == norma.Group)
            {
                return Name.CompareTo(norma.Name);
            }
            return Group.CompareTo(norma.Group);
        }
        /// <summary>
        /// Test na aktivitu normy v danm okamiku.  Norma je testovna s atributem.
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="NormaName"></param>
        /// <param name="CAS"></param>
        /// <returns></returns>
        public bool NormaAktivni(Aetr aetr, string NormaName, DateTime CAS)
        {
            // The name passed in, attribute included, is what gets checked within this norm's
            // group; this norm's own Name plays no part here.
            return aetr.NormyRidice.AktivniNorma(Group.Name, NormaName, CAS);
        }
        /// <summary>
        /// Test na aktivitu normy v intervalu.    Norma je testovna s atributem.
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="NormaName"></param>
        /// <param name="CAS_OD"></param>
        /// <param name="CAS_DO"></param>
        /// <returns></returns>
        public double NormaAktivni(Aetr aetr, string NormaName, DateTime CAS_OD, DateTime CAS_DO)
        {
            // The double comes straight from NormyRidice for this group. AddMessage treats a
            // result of 0 as the norm not being active at all.
            return aetr.NormyRidice.AktivniNorma(Group.Name, NormaName, CAS_OD, CAS_DO);
        }
        /// <summary>
        /// Test jestli je norma aktivn cel interval CAS_OD a CAS_DO
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="NormaName">Jmno normy s atributem</param>
        /// <param name="CAS_OD"></param>
        /// <param name="CAS_DO"></param>
        /// <returns></returns>
        public bool NormaNonstopAktivni(Aetr aetr, string NormaName, DateTime CAS_OD, DateTime CAS_DO)
        {
            // Walks the norm-change intervals of this group across the range. Any interval whose
            // norm Name differs, attribute included, gives false. An empty sequence of intervals
            // yields true.
            foreach (AetrNormyZmenaInterval i in aetr.NormyRidice.ZmenyNorem(aetr, Group.Name, CAS_OD, CAS_DO))
            {
                if (i.Norma.Name != NormaName) return false; 
            }
            return true;
        }
        /// <summary>
        /// Test na aktivitu normy v danm okamiku Normu testuje jeden v jeden bez atributu
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="CAS"></param>
        /// <returns></returns>
        public bool NormaAktivniWithoutAttribute(Aetr aetr, DateTime CAS)
        {
            // Unlike the overloads above, this uses this norm's own base name, so any attribute
            // variant of it counts as active.
            return aetr.NormyRidice.AktivniNormaWithoutAttribute(Group.Name, NameWithoutAttribute, CAS);
        }
        /// <summary>
        /// Test na aktivitu normy v intervalu bez ohledu na atribut normy.
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="CAS_OD"></param>
        /// <param name="CAS_DO"></param>
        /// <returns></returns>
        public double NormaAktivniWithoutAttribute(Aetr aetr, DateTime CAS_OD, DateTime CAS_DO)
        {
            return aetr.NormyRidice.AktivniNormaWithoutAttribute(Group.Name, NameWithoutAttribute, CAS_OD, CAS_DO);
        }
        /// <summary>
        /// These are the two treatments for an interval in which a different norm of the group is
        /// active: retype JIZ items to PRA, or pass the interval to RemoveInterval with PRESTAVKA.
        /// </summary>
        public enum NormaIntervalChangeBehavior { RemoveInterval, ReplaceJIZ_PRA }
        /// <summary>
        /// Subclasses override this to choose a treatment per interval; the base always picks
        /// ReplaceJIZ_PRA.
        /// </summary>
        protected virtual NormaIntervalChangeBehavior ModifyItemsNormBehavior(Aetr aetr, AetrResult result, AetrNormyZmenaInterval i)
        {
            return NormaIntervalChangeBehavior.ReplaceJIZ_PRA;
        }
        protected virtual void ModifyItems(Aetr aetr, AetrResult result, AetrNormyZmenaInterval i)
        {
            // Intervals ruled by this same norm, or by a variant that differs only in attribute,
            // are left untouched.
            if (NameWithoutAttribute == i.Norma.NameWithoutAttribute)
                return;
            if (ModifyItemsNormBehavior(aetr, result, i) == NormaIntervalChangeBehavior.ReplaceJIZ_PRA)
            {
                // Within the interval, items of type JIZ are turned into PRA.
                result.Items.Replace(AetrItem.JIZ, AetrItem.PRA, i.CAS_OD, i.CAS_DO);
            }
            else
            {
                result.Items.RemoveInterval(AetrItem.PRESTAVKA, i.CAS_OD, i.CAS_DO);
            }
        }
        protected virtual void ModifyItems(Aetr aetr, AetrResult result)
        {
            // Splits the timeline into intervals, each with one norm of this group. Each interval
            // is then handled either by the null-norm branch or by the per-interval overload.
            AetrNormyZmenaInterval[] neco = aetr.NormyRidice.ZmenyNorem(aetr, Group.Name, false);
            foreach (AetrNormyZmenaInterval i in neco)
            {
                if (i.Norma == null)
                { // Norma je nic, normujem prestvkou
                    result.Items.RemoveInterval(AetrItem.PRESTAVKA, i.CAS_OD, i.CAS_DO);
                }
                else
                {
                    ModifyItems(aetr, result, i);
                }
            }
        }
        protected virtual void CopyItems(Aetr aetr, AetrResult result)
        {
            foreach (AetrItem i in aetr.Items)
            {
                // Each source item is cloned with result.Items as the target list. The
                // modifications that follow then act on result.Items and not on aetr.Items.
                result.Items.Add(i.Clone(result.Items));
            }
        }
        /// <summary>
        /// Zkoprovn itemy a jejich uprava podle zmen norem.
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        protected virtual void PrepareItems(Aetr aetr, AetrResult result)
        {
            // Order matters here: items must exist in result before ModifyItems can rewrite them,
            // and Prepare(true) runs after the rewrite.
            CopyItems(aetr, result);
            ModifyItems(aetr, result);
            result.Items.Prepare(true);
        }
        /// <summary>
        /// This is a hook for ferry (Trajekt) documents; it does nothing in the base.
        /// </summary>
        protected virtual void PrepareTrajekt(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {

        }
        /// <summary>
        /// This is a hook for RezimOut documents; it does nothing in the base.
        /// </summary>
        protected virtual void PrepareOut(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
        {

        }
        protected virtual void PripravDoklady(Aetr aetr, AetrResult result)
        {
            foreach (AetrDoklad d in aetr.Doklady)
            {
                if (d.TYPE == AetrDoklad.AetrDokladType.Trajekt)
                {
                    PrepareTrajekt(aetr, result, d.CAS_OD, d.CAS_DO);
                }
                // RezimOut documents marked ZmenaNormy are skipped, and only the others reach
                // PrepareOut.
                if ((d.TYPE == AetrDoklad.AetrDokladType.RezimOut) && (!d.ZmenaNormy))
                {
                    PrepareOut(aetr, result, d.CAS_OD, d.CAS_DO);
                }
            }
            // Items are prepared again because the document hooks may have changed them.
            result.Items.Prepare(true);
        }

        /// <summary>
        /// Od daystart (vetn) najde prvn item, kter nen prestavka ani trajekt.
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        /// <param name="daystart"></param>
        /// <returns></returns>
        public virtual AetrItem FindDDRStart(Aetr aetr, AetrResult result, DateTime daystart)
        {
            AetrItem FindStart = result.Items.NextItem(daystart, true);
            // Skips PRESTAVKA items, TRAJEKT items and items flagged IgnorujTrajekt. The result is
            // null when no other item follows daystart.
            while ((FindStart != null) && ((FindStart.Typ == AetrItem.PRESTAVKA) || (FindStart.Typ == AetrItem.TRAJEKT) || (FindStart.IgnorujTrajekt)))
            {
                FindStart = result.Items.NextItem(FindStart);
            }
            return FindStart;
        }
        /// <summary>
        /// Nasleduje PracovniPozice po FindStart do konce DoKolikaMinut.   Krom IgnorujPraciMinut od FindStart
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        /// <param name="FindStart"></param>
        /// <param name="DoKolikaMinut"></param>
        /// <param name="IgnorujPraciMinut"></param>
        /// <returns></returns>
        public virtual bool NasledujeOsadka(Aetr aetr, AetrResult result, AetrItem FindStart, double DoKolikaMinut, double IgnorujPraciMinut)
        {
            // The first loop moves forward from FindStart past items that are not Osadka, not JIZ,
            // and end by FindStart.Time plus IgnorujPraciMinut. The second loop searches from the
            // item where that stopped. Example with IgnorujPraciMinut 30 and DoKolikaMinut 60:
            // FindStart PRA 8:00–8:20 is skipped; the next item, JIZ 8:20–9:00, stops the skip, so
            // MaxTime is 9:20. An Osadka item at 9:10 gives true; one first appearing at 9:30
            // gives false.
            int index = result.Items.IndexOf(FindStart);
            // FindStart must be an element of result.Items; otherwise the answer is false.
            if (index == -1) return false;
            DateTime CAS_MENSI_NEZ = FindStart.Time.AddMinutes(IgnorujPraciMinut);
            AetrItem Item_ = result.Items[index];
            while (!Item_.Osadka && ((Item_.Typ != AetrItem.JIZ) && (Item_.TimeEnd <= CAS_MENSI_NEZ)))
            {
                index++;
                // If the skip runs past the last item, no Osadka can follow.
                if (index >= result.Items.Count) return false;
                Item_ = result.Items[index];
            }
            DateTime MaxTime = Item_.Time.AddMinutes(DoKolikaMinut);
            for (int i = index; i < result.Items.Count; i++)
            {
                AetrItem item = result.Items[i];
                // The scan stops at the first item starting after MaxTime; an Osadka item later
                // than that is never reached.
                if (item.Time > MaxTime) return false;
                if (item.Osadka) return true;
            }
            return false;
        }
        /// <summary>
        /// Najde den, ktery zacina v danym case daystart
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        /// <param name="daystart"></param>
        /// <returns></returns>
        public virtual AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
        {
            // The base builds no day, so the loop in BuildDays stops at once.
            return null;
        }
        public virtual void PrepareDayStatistics(Aetr aetr, AetrResult result, AetrDay day)
        {

        }
        /// <summary>
        /// Sestav result.Days.
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        /// <param name="planInfo"></param>
        public virtual void BuildDays(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            DateTime next;
            // In plan mode the last day is dropped, since the planned item may change it, and
            // building resumes at the end of the day before it. RebuildDayIndex records where the
            // rebuilt days start. Example: with 5 days, one is removed; next is Days[3].AetrEnd
            // and RebuildDayIndex is 4.
            if (planInfo != null)
            {
                if (result.Days.Count > 0)
                {
                    result.Days.RemoveAt(result.Days.Count - 1);
                }

                if (result.Days.Count > 0)
                {
                    next = result.Days[result.Days.Count - 1].AetrEnd;
                }
                else
                {
                    // When no day is left, the rebuild starts from the beginning of the timeline.
                    next = result.Items.CAS_OD;
                }
                planInfo.RebuildDayIndex = result.Days.Count;
            }
            else
            {
                // A full build throws away all days and starts from the timeline start.
                result.Days.Clear();
                next = result.Items.CAS_OD;
            }
            // Days are chained end to start until FindDay returns null or next reaches
            // DateTime.MinValue or DateTime.MaxValue.
            for (; (next != DateTime.MinValue) && (next != DateTime.MaxValue); )
            {
                AetrDay day = FindDay(aetr, result, next);
                if (day == null) break;
                result.Days.Add(day);
                next = day.AetrEnd;
            }
            // Statistics are recomputed for every day, including days kept from before a plan
            // rebuild.
            foreach (AetrDay day in result.Days)
            {
                PrepareDayStatistics(aetr, result, day);
            }
        }

        public TimeZoneInfo TimeZone(Aetr aetr, DateTime time)
        {
            return aetr.NormyRidice.TimeZone(Group.Name, time);
        }

        public virtual void FindTods(Aetr aetr, AetrResult result)
        {

        }

        /// <summary>
        /// First makes one week every 7 days from the week start 14 days before the timeline to the
        /// week start 14 days after it. Each start is then moved two days forward and passed to
        /// StartOfTheWeekLocal in the group's time zone at that moment. Each week's end is chained
        /// to the next week's start, and weeks that lie wholly outside the timeline are trimmed.
        /// </summary>
        private void BuildKalendWeeks(Aetr aetr, AetrResult result)
        {
            result.Weeks.Clear();
            // An empty timeline leaves no weeks at all.
            if (result.Items.Count == 0) return;
            DateTime Start = result.Items.CAS_OD.AddDays(-14).StartOfTheWeek();
            DateTime End = result.Items.CAS_DO.AddDays(14).StartOfTheWeek();
            while (Start < End)
            {
                AetrWeek week = new AetrWeek(Start);
                result.Weeks.Add(week);
                Start = Start.AddDays(7);
            }
            AetrWeek prev = null;
            foreach (AetrWeek aetrWeek in result.Weeks)
            {
                TimeZoneInfo zone = aetr.NormyRidice.TimeZone(Group.Name, aetrWeek.UTCKalendStart);
                DateTime start = aetrWeek.UTCKalendStart.AddDays(2).StartOfTheWeekLocal(zone);
                aetrWeek.UTCKalendStart = start;
                if (prev != null)
                {
                    // Each week ends where the next begins; the last week's UTCKalendEnd is not
                    // set by this loop.
                    prev.UTCKalendEnd = aetrWeek.UTCKalendStart;
                }
                prev = aetrWeek;
            }
            while (result.Weeks.Count > 0)
            {
                // Weeks at the front are dropped while they end before the timeline start.
                if (result.Weeks[0].UTCKalendEnd >= result.Items.CAS_OD) break;
                result.Weeks.RemoveAt(0);
            }
            while (result.Weeks.Count > 0)
            {
                // Weeks at the back are dropped while they start after the timeline end.
                if (result.Weeks[result.Weeks.Count - 1].UTCKalendStart <= result.Items.CAS_DO) break;
                result.Weeks.RemoveAt(result.Weeks.Count - 1);
            }
        }
        private void FindTods(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            // Weeks are rebuilt and TODS and Nahrady are cleared before the virtual hook runs, so
            // the hook always starts from empty lists.
            BuildKalendWeeks(aetr, result);
            result.TODS.Clear();
            result.Nahrady.Clear();
            FindTods(aetr, result);
        }
        /// <summary>
        /// Norma pokud je aktivn v tomto dni, vybral by si interval reprezentujc noc... Obecn zde mohou bt i dal optimalizace ale to je drobnost u D.
        /// </summary>
        /// <param name="localDayStart"></param>
        /// <param name="localCAS_OD"></param>
        /// <param name="localCAS_DO"></param>
        /// <returns></returns>
        protected virtual bool VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
        {
            // The base reports no night interval, so BuildNocniSmeny adds nothing.
            localCAS_OD = DateTime.MinValue;
            localCAS_DO = DateTime.MinValue;
            return false;
        }
        private void BuildNocniSmeny(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            // This check comes before Clear, so an empty timeline returns without clearing
            // NocniSmeny.
            if (result.Items.Count == 0) return;
            result.NocniSmeny.Clear();
            // Covers one week before the timeline through one week after it, one day at a time.
            // Each day's local start comes from the group's time zone in force at that day.
            for (DateTime day = result.Items.CAS_OD.AddDays(-7); day < result.Items.CAS_DO.AddDays(7); day = day.AddDays(1))
            {
                TimeZoneInfo zone = aetr.NormyRidice.TimeZone(Group.Name, day.StartOfTheDay());
                DateTime start = day.StartOfTheDayLocal(zone);
                DateTime localoc;
                DateTime localend;
                if (VratIntervalNocniSmenyVLokalnimCase(start, out localoc, out localend))
                {
                    // The hook works in local time, and its interval is converted to UTC in the
                    // same zone before it is stored.
                    DateTime utcoc = TimeZoneInfo.ConvertTimeToUtc(localoc, zone);
                    DateTime utcend = TimeZoneInfo.ConvertTimeToUtc(localend, zone);
                    result.NocniSmeny.AddInterval(new AetrInterval(utcoc, utcend));
                }
            }
        }
        public void AddMessage(Aetr aetr, AetrResult result, AetrMessage msg)
        {
            // A message is dropped when this norm, ignoring attribute, is not active at any point
            // in the message's interval.
            if (NormaAktivniWithoutAttribute(aetr, msg.CAS_OD, msg.CAS_DO) == 0) return;
            if (PlanMode)
            {
                // In plan mode duplicates are skipped. An error message is stored and then thrown,
                // which aborts BuildAndTestPlan and leaves it to the caller of PlanItem to roll
                // back.
                if (result.Messages.AllreadyExists(msg)) return;
                msg.PlanMode = true;
                result.Messages.Add(msg);
                if (msg.Error)
                {
                    //toto je specifikum planovn
                    throw new AetrNormaPlanException(msg);
                }
            }
            else
            {
                result.Messages.Add(msg);
            }
        }
        public virtual void TestDay(Aetr aetr, AetrResult result, AetrDay day)
        {

        }
        public virtual void TestTOD(Aetr aetr, AetrResult result, AetrInterval TOD)
        {

        }
        public virtual void TestTODWeek(Aetr aetr, AetrResult result, AetrDay[] days, AetrInterval TOD1, AetrInterval TOD2)
        {

        }
        public virtual void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
        {

        }
        public virtual void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
        {

        }
        /// <summary>
        /// Testuje vytvoen dny, TOD, tdny a nhrady.
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        /// <param name="planInfo"></param>
        public virtual void Test(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            // With planInfo, testing restarts one day before the first rebuilt day, and never
            // below 0; for example, RebuildDayIndex 4 retests from day 3. BePrestavky recorded
            // from that day's start until one year later are removed first so TestDay can record
            // them again.
            int rebuildDayIndex = 0;
            if (planInfo != null)
            {
                rebuildDayIndex = planInfo.RebuildDayIndex - 1;
                if (rebuildDayIndex < 0) rebuildDayIndex = 0;
            }
            if ((rebuildDayIndex <= result.Days.Count) && (result.Days.Count > 0))
            {
                DateTime start = result.Days[rebuildDayIndex].AetrStart;
                result.BePrestavky.RemoveAllInside(start, start.AddYears(1));
            }
            for (int i = rebuildDayIndex; i < result.Days.Count; i++)
            {
                TestDay(aetr, result, result.Days[i]);
            }

            // Each pair of consecutive TODs is tested together with the days lying between the end
            // of the first and the start of the second. N TODs give N-1 pairs.
            for (int i = 0; i < result.TODS.Items.Count - 1; i++)
            {
                AetrInterval TOD1 = result.TODS.Items[i];
                AetrInterval TOD2 = result.TODS.Items[i + 1];
                AetrDay[] days = result.Days.GetDays(TOD1.CAS_DO, TOD2.CAS_OD);
                TestTODWeek(aetr, result, days, TOD1, TOD2);
            }
            // TODs, calendar weeks and compensation requests are retested in full, even when days
            // are retested only from rebuildDayIndex.
            foreach (AetrInterval TOD in result.TODS.Items)
            {
                TestTOD(aetr, result, TOD);
            }
            foreach (AetrWeek week in result.Weeks)
            {
                TestKalendWeek(aetr, result, week);
            }
            foreach (AetrNahrada nahr in result.Nahrady.Pozadavky)
            {
                TestNahrad(aetr, result, nahr);
            }
        }
        public virtual void RegistrujPozadavkyNaNahradyVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {

        }
        public virtual void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
        {

        }
        public virtual void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {

        }
        public virtual void RegistrujPozadavkyNaNahradyvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
        {

        }


        /// <summary>
        /// Day-level compensation handling runs only for days without a TOD, while every TOD gets
        /// TOD-level handling. In each case requests are registered before a place is searched for.
        /// The callers then run Nahrady.UmistiPozadavky.
        /// </summary>
        public virtual void NajdiNahrady(Aetr aetr, AetrResult result, PlanInfo info)
        {
            foreach (AetrDay day in result.Days)
            {
                if (!day.HasTOD)
                {
                    RegistrujPozadavkyNaNahradyVeDni(aetr, result, day);
                    NajdiMistoProNahraduVeDni(aetr, result, day);
                }
            }
            foreach (AetrTOD tod in result.TODS.Items)
            {
                RegistrujPozadavkyNaNahradyvTOD(aetr, result, tod);
                NajdiMistoProNahraduvTOD(aetr, result, tod);
            }
        }
        /// <summary>
        /// Subclasses override this to report that the norm supports planning; the base returns
        /// false.
        /// </summary>
        public virtual bool PlanEnable { get { return false; } }
        /// <summary>
        /// RebuildDayIndex is written by BuildDays and read by Test to limit which days are rebuilt
        /// and retested.
        /// </summary>
        public class PlanInfo
        {
            public DateTime planTime = DateTime.MinValue;
            public int RebuildDayIndex = 0;
        }

        /// <summary>
        /// This snapshot holds the item and day counts, clones of the last two items, and a clone
        /// of the last day. WritePlanItem changes at most the last item in place and appends after
        /// it, so this is enough to undo a plan step.
        /// </summary>
        private class TranInfo
        {
            public int ItemsCount;
            public AetrItem ItemLast;
            public AetrItem ItemLast2;
            public int DaysCount;
            public AetrDay DayLastClone;
        }
        /// <summary>
        /// True only while PlanItem runs BuildAndTestPlan; the finally in PlanItem resets it.
        /// </summary>
        bool PlanMode = false;
        /// <summary>
        /// There is one snapshot at a time: BeginTranItem replaces it, CommitItem drops it, and
        /// RollbackItem does nothing without it.
        /// </summary>
        private TranInfo tran;
        protected virtual void BeginTranItem(Aetr aetr, AetrResult result)
        {
            tran = new TranInfo();
            tran.ItemsCount = result.Items.Count;
            if (result.Items.Count > 0)
            {
                // The clones are taken with result.Items as the owner so they can be put back into
                // the same list.
                tran.ItemLast = result.Items[result.Items.Count - 1].Clone(result.Items);

            }
            else
            {
                tran.ItemLast = null;
            }
            if (result.Items.Count > 1)
            {
                tran.ItemLast2 = result.Items[result.Items.Count - 2].Clone(result.Items);
            }
            else
            {
                tran.ItemLast2 = null;
            }
            tran.DaysCount = result.Days.Count;
            if (result.Days.Count > 0)
            {
                tran.DayLastClone = result.Days.LastDay.Clone(result);
            }
        }
        /// <summary>
        /// Trims or pads result.Items back to the saved count and puts the saved clones back as the
        /// last two items. It then trims the days and restores the last day's contents with Assign.
        /// Messages, TODs and weeks are not restored here. The snapshot stays in place after a
        /// rollback.
        /// </summary>
        public virtual void RollbackItem(Aetr aetr, AetrResult result)
        {
            if (tran == null) return;
            while (result.Items.Count > tran.ItemsCount)
            {
                result.Items.RemoveAt(result.Items.Count - 1);
            }
            while (result.Items.Count < tran.ItemsCount)
            {
                result.Items.Add(new AetrItem(result.Items));
            }
            if (result.Items.Count > 0)
            {
                result.Items[result.Items.Count - 1] = tran.ItemLast;
            }
            if (result.Items.Count > 1)
            {
                result.Items[result.Items.Count - 2] = tran.ItemLast2;
            }
            while (result.Days.Count > tran.DaysCount)
            {
                result.Days.RemoveAt(result.Days.Count - 1);
            }
            // The last day is restored only when the day count matches the snapshot exactly.
            if ((result.Days.Count == tran.DaysCount) && (result.Days.Count > 0))
            {
                result.Days.LastDay.Assign(tran.DayLastClone);
            }
        }
        public virtual void CommitItem(Aetr aetr, AetrResult result)
        {
            tran = null;
        }
        protected virtual void WritePlanItem(Aetr aetr, AetrResult result, DateTime planTime, string TYP, double minutelength, bool osadka)
        {
            // This start index, two items from the end and at least 0, is passed to Prepare along
            // with the flags.
            int planIndex = result.Items.Count - 2;
            if (planIndex < 0) planIndex = 0;
            // A plan can only extend the timeline: planTime before Items.CAS_DO throws.
            if (result.Items.CAS_DO > planTime) throw new Exception("Incorrect plan in TimeLine");
            // When planTime equals the timeline end, the last item is retyped to TYP and given the
            // Osadka flag, and a PRESTAVKA is appended at planTime plus minutelength. Example: end
            // 10:00, plan 30 minutes at 10:00 gives TYP from 10:00 and PRESTAVKA from 10:30.
            if (result.Items.CAS_DO == planTime)
            {
                result.Items.LastItem.Typ = TYP;
                result.Items.LastItem.Osadka = osadka;
                AetrItem pred = new AetrItem(result.Items);
                pred.Typ = AetrItem.PRESTAVKA;
                pred.Time = planTime.AddMinutes(minutelength);
                pred.Osadka = false;
                result.Items.Add(pred);
            }
            else
            {
                // When planTime is later than the end, a new TYP item starts at planTime and a
                // PRESTAVKA follows minutelength later; for example, 10:15 plus 30 minutes gives
                // PRESTAVKA at 10:45.
                AetrItem item = new AetrItem(result.Items);
                item.Typ = TYP;
                item.Time = planTime;
                item.Osadka = osadka;
                result.Items.Add(item);
                AetrItem pred = new AetrItem(result.Items);
                pred.Typ = AetrItem.PRESTAVKA;
                pred.Time = planTime.AddMinutes(minutelength);
                pred.Osadka = false;
                result.Items.Add(pred);
            }
            result.Items.Prepare( true, false, true, planIndex);
        }

        /// <summary>
        /// Runs the same order as Build but without PrepareItems, PripravDoklady and
        /// BuildNocniSmeny. planInfo lets BuildDays and Test restart near the end of the timeline.
        /// </summary>
        protected virtual void BuildAndTestPlan(Aetr aetr, AetrResult result, PlanInfo planInfo)
        {
            BuildDays(aetr, result, planInfo);
            FindTods(aetr, result, planInfo);
            NajdiNahrady(aetr, result, planInfo);
            result.Nahrady.UmistiPozadavky();
            Test(aetr, result, planInfo);
        }
        /// <summary>
        /// Prida novy item typu [prestavka, prace, trajekt] na cas o delce a osadka
        /// </summary>
        /// <param name="aetr"></param>
        /// <param name="result"></param>
        /// <param name="planTime"></param>
        /// <param name="TYP"></param>
        /// <param name="minutelength"></param>
        /// <param name="osadka"></param>
        public virtual void PlanItem(Aetr aetr, AetrResult result, DateTime planTime, string TYP, double minutelength, bool osadka)
        {
            // Snapshots the result, writes the planned item, and then builds and tests with
            // PlanMode on. An AetrNormaPlanException from AddMessage propagates to the caller. The
            // caller then calls RollbackItem or CommitItem, since the snapshot is still held.
            PlanInfo planInfo = new PlanInfo();
            planInfo.planTime = planTime;
            planInfo.RebuildDayIndex = 0;
            BeginTranItem(aetr, result);
            WritePlanItem(aetr, result, planTime, TYP, minutelength, osadka);
            PlanMode = true;
            try
            {
                BuildAndTestPlan(aetr, result, planInfo);
            }
            finally
            {
                PlanMode = false;
            }
        }
        /// <summary>
        /// Each call makes a new result. Items must be prepared before documents are applied, days
        /// built before TODs and weeks, and compensation requests placed before Test runs.
        /// </summary>
        public virtual AetrResult Build(Aetr aetr)
        {
            AetrResult result = new AetrResult(this);
            PrepareItems(aetr, result);
            PripravDoklady(aetr, result);

            BuildDays(aetr, result, null);
            FindTods(aetr, result, null);
            BuildNocniSmeny(aetr, result, null);
            NajdiNahrady(aetr, result, null);
            result.Nahrady.UmistiPozadavky();
            Test(aetr, result, null);
            return result;
        }
    }
}
