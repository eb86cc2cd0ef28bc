/*
 * Builds this norm's driving-time evaluation from recorded activity items. It splits them into
 * days by locating each day's DOD interval and derives TOD intervals per day and then per calendar
 * week. It registers and places compensation (Nahrady) and raises messages for daily, weekly and
 * break limits. FindTods first builds per-day TODs through a running StavTOD, and only then
 * derives week TODs from them, merges touching ones and drops unused ones. TestDay runs the break
 * check through the nested Prestavky561 and adds daily messages that TestKalendWeek later counts.
 * TOD561 carries the Tod45/Tod90 flags that StavTOD sets and that the week and compensation code
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.AetrIII.Normy.Common;
using static lornerex.Welmerio.AetrIII.Normy.n_561_LNG;

namespace lornerex.Welmerio.AetrIII.Normy
{
  public class n_561 : AetrNorma
  {
    public override String Name { get { return n_561_Nariadenie; } }
    public override String LocCode { get { return n_561_Loc_Code; } }
    public override String Description { get { return n_561_LNG.norma; } }

    /// <summary>
    /// A new AGPrace instance is built on each read; its Name is the group key passed to
    /// NormyRidice in TestKalendWeek and RegistrujPozadavkyNaNahradyvTOD.
    /// </summary>
    public override AetrNormaGroup Group
    {
      get
      {
        return new AGPrace();
      }
    }

    /// <summary>
    /// Also a fresh list on each read, holding the single n_561_nepravidelna attribute.
    /// </summary>
    public override List<AetrNormaAttribute> Attributes
    {
      get
      {
        return new List<AetrNormaAttribute>() { new n_561_nepravidelna() };
      }
    }

    public override bool PlanEnable
    {
      get { return true; }
    }

    /// <summary>
    /// Intervals whose norm, ignoring its attribute, is n_165_NAZEV get ReplaceJIZ_PRA; every other
    /// interval keeps the base behaviour.
    /// </summary>
    protected override NormaIntervalChangeBehavior ModifyItemsNormBehavior(Aetr aetr, AetrResult result, AetrNormyZmenaInterval i)
    {
// ReSharper disable once StringLiteralTypo
      if (i.Norma.NameWithoutAttribute == n_165_NAZEV)
      {
        return NormaIntervalChangeBehavior.ReplaceJIZ_PRA;
      }
      return base.ModifyItemsNormBehavior(aetr, result, i);
    }

    protected override void PrepareTrajekt(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
    {
      Aetr561Common.PrepareTrajekt561Aetr_ver_01(aetr, result, CAS_OD, CAS_DO);
    }

    protected override void PrepareOut(Aetr aetr, AetrResult result, DateTime CAS_OD, DateTime CAS_DO)
    {
      // Items.Replace is called once per item type, typ_NocniVykonPrace and then typ_RoncPrace,
      // each with typ_Sluzba over the same CAS_OD–CAS_DO window.
      result.Items.Replace(typ_NocniVykonPrace, typ_Sluzba, CAS_OD, CAS_DO);
      result.Items.Replace(typ_RoncPrace, typ_Sluzba, CAS_OD, CAS_DO);
    }

    /// <summary>
    /// Tries four searches from debut in a fixed order and stops at the first one accepted. The
    /// first accepts a set whose NejdelsiCas reaches 660. The second trims the set, keeps the two
    /// longest parts, and needs 540 for the longest and 720 for DelkaVIntervalu. The third keeps
    /// the longest part of a search with 420, and the fourth is a plain search with 420. Each
    /// accepted set is stored on the day, and posledni moves to the item after its last part by
    /// time.
    /// </summary>
    private void NajdiDODBezOsadky(Aetr aetr, AetrResult result, AetrDay day, AetrItem debut, ref AetrItem posledni)
    {
      // The arguments are 24 and 180 (15 × 12); NejdelsiCas is compared below with minute counts
      // such as 660 = 11 × 60.
      var DODs = new AetrDayDODs(debut, 24, 15 * 12);
      if (DODs.NejdelsiCas >= 60 * 11)
      {
        DODs.PouzeNejdelsi(1);
        day.NastavDOD(DODs);
        posledni = DODs.PosledniPodleCasu.Next;
        return;
      }

      // Reached only when no part reached 660; what remains must pass both the 540 and the 720
      // test in the next check.
      DODs.OdstranPosledniNaKonciNejmene(60 * 9);
      DODs.PouzeNejdelsi(2);
      if (DODs.NejdelsiCas >= 60 * 9 && DODs.DelkaVIntervalu >= 60 * 12)
      {
        day.NastavDOD(DODs);
        posledni = DODs.PosledniPodleCasu.Next;
        return;
      }

      DODs = new AetrDayDODs(debut, 24, 60 * 7);
      if (!DODs.Empty)
      {
        DODs.PouzeNejdelsi(1);
        day.NastavDOD(DODs);
        posledni = DODs.PosledniPodleCasu.Next;
        return;
      }

      // As a last resort, the day gets this set even when it is empty; posledni then stays null,
      // so FindDay561 ends the day at result.Items.CAS_DO.
      DODs = new AetrDayDODs(debut, 60 * 7);
      day.NastavDOD(DODs);
      if (!DODs.Empty)
        posledni = DODs.PosledniPodleCasu.Next;
    }

    /// <summary>
    /// Same pattern as NajdiDODBezOsadky, with 30 instead of 24 and thresholds 540 then 420. The
    /// second search keeps the last part (PouzePoslednich) rather than the longest, and the final
    /// fallback may again leave posledni null.
    /// </summary>
    private void NajdiDODSOsadkou(Aetr aetr, AetrResult result, AetrDay day, AetrItem debut, ref AetrItem posledni)
    {
      var DODs = new AetrDayDODs(debut, 30, 60 * 9);
      if (!DODs.Empty)
      {
        DODs.PouzeNejdelsi(1);
        day.NastavDOD(DODs);
        posledni = DODs.PosledniPodleCasu.Next;
        return;
      }

      DODs = new AetrDayDODs(debut, 30, 60 * 7);
      if (!DODs.Empty)
      {
        DODs.PouzePoslednich(1);
        day.NastavDOD(DODs);
        posledni = DODs.PosledniPodleCasu.Next;
        return;
      }

      DODs = new AetrDayDODs(debut, 60 * 7);
      day.NastavDOD(DODs);
      if (!DODs.Empty)
        posledni = DODs.PosledniPodleCasu.Next;
    }

    /// <summary>
    /// Returns null when FindDDRStart finds no start from daystart. Osadka is decided at debut
    /// through NasledujeOsadka with 60 and 360, and that flag picks the DOD search. AetrEnd becomes
    /// the time of the item after the chosen DOD, or the end of all items when none was found.
    /// </summary>
    public AetrDay FindDay561(Aetr aetr, AetrResult result, DateTime daystart)
    {
      var debut = FindDDRStart(aetr, result, daystart);
      if (debut == null)
        return null;

      var day = new AetrDay(result, debut.Time) { Osadka = NasledujeOsadka(aetr, result, debut, 60, 60 * 6) };
      AetrItem posledni = null;

      if (day.Osadka)
      {
        NajdiDODSOsadkou(aetr, result, day, debut, ref posledni);
      }
      else
      {
        NajdiDODBezOsadky(aetr, result, day, debut, ref posledni);
      }

      if (posledni != null)
        day.AetrEnd = posledni.Time;
      else
        day.AetrEnd = result.Items.CAS_DO;

      return day;
    }

    public override AetrDay FindDay(Aetr aetr, AetrResult result, DateTime daystart)
    {
      return FindDay561(aetr, result, daystart);
    }

    /// <summary>
    /// Vyhledání minutových intervalů TOD.
    /// </summary>
    private void NajdiTODVeDni(Aetr aetr, AetrResult result, AetrDay day, StavTOD normaState)
    {
      // Any active minutes of n_165_NAZEV during the day send the bookkeeping below into the
      // irregular branch; without them, the held regular TOD is cleared first.
      var normaJIZ_PRA = NormaAktivni(aetr, n_165_NAZEV, day.AetrStart, day.AetrEnd) > 0;
      if (!normaJIZ_PRA)
        normaState.PrirazenoTOD = false;

      // A day that is not the last and whose main TOD is shorter than 1440 minutes adds no TOD and
      // leaves normaState untouched.
      if (!day.IsLastDay && day.MainTODLength < 1440)
        return;

// ReSharper disable once TooWideLocalVariableScope
      TOD561 tod = null;

      if (day.IsLastDay)
      {
        // Poslední den délka TOD nezáleží
        tod = new TOD561(day.AetrTODStart, day.AetrTODStart.AddMinutes(7 * 1440));
        // The TOD runs 7 × 1440 = 10080 minutes from AetrTODStart, whatever the recorded data
        // holds.
        result.TODS.Items.Add(tod);
      }
      else
      {
        var il = day.TODInterval;
        // A TOD that overlaps aetr.KonecUvnitr under n_561_END_TOD_ON_PRAVIDELNA is dropped before
        // any state update or gap check.
        if (aetr.KonecUvnitr.Prekryv(il.CAS_OD, il.CAS_DO, n_561_END_TOD_ON_PRAVIDELNA))
        {
          return;
        }

        tod = new TOD561(il);
        result.TODS.Items.Add(tod);
      }

      if (!normaJIZ_PRA)
      {
        // Norma Jiz pro rozhodování pravidelnosti nevyužita
        if (normaState.DistanceToTOD(day.AetrTODStart) > 60 * 144)
        {
          // Raised when more than 8640 minutes (144 × 60) separate LastTOD's end from this TOD's
          // start. For example, an end on Monday 06:00 and a start the next Monday 08:00 gives
          // 10200 minutes.
          AddMessage(aetr, result,
            new n_561_msg_PrekrocenaDobaMeziTOD(normaState.LastTOD.CAS_DO, day.AetrTODStart,
              normaState.DistanceToTOD(day.AetrTODStart)));
        }

        // Records this TOD as the last one and drops the regular one, so the Tod45/Tod90 pairing
        // in ZapisNepravidelne never carries over from this branch.
        normaState.ZapisPravidelne(tod);
      }
      else
      {
        // Norma Jiz pro rozhodování pravidelnosti využita
        if (normaState.LastPravidelneAtEnd(tod.CAS_OD) > 12 * 1440)
        {
          // A regular TOD that ended more than 17280 minutes (12 days) before this TOD's start is
          // forgotten, which re-enables the gap check below.
          normaState.PrirazenoTOD = false;
        }

        // While a regular TOD is still held, a gap over 144 hours is not reported here;
        // ZapisNepravidelne may instead turn it into a Tod45/Tod90 pair.
        if (!normaState.PrirazenoTOD)
        {
          if (normaState.DistanceToTOD(day.AetrTODStart) > 60 * 144)
          {
            AddMessage(aetr, result,
              new n_561_msg_PrekrocenaDobaMeziTOD(normaState.LastTOD.CAS_DO, day.AetrTODStart,
                normaState.DistanceToTOD(day.AetrTODStart)));
          }
        }

        normaState.ZapisNepravidelne(tod);
      }
    }

    /// <summary>
    /// Sestavení minutových intervalů TOD.
    /// </summary>
    private void NajdiMinutoveTOD(Aetr aetr, AetrResult result)
    {
      // With no days, no TOD is produced at all, not even the seed below.
      if (result.Days.Count == 0)
        return;

      // A 45-hour seed TOD ending at the first item time, so the first day's gap is measured from
      // there. Being 2700 minutes long, it also becomes the regular TOD in ZapisNepravidelne.
      var lastTod = new TOD561(result.Items.CAS_OD.AddHours(-24 - 21), result.Items.CAS_OD);
      result.TODS.Items.Add(lastTod);

      var normaState = new StavTOD();
      normaState.ZapisNepravidelne(lastTod);
      foreach (var day in result.Days)
      {
        NajdiTODVeDni(aetr, result, day, normaState);
      }
    }

    /// <summary>
    /// Extrakce hlavního TOD pro daný kalendářní týden se zkopírováním minutových TOD ze všech pracovních dnů, které jsou obsaženy v kalendářním týdnu.
    /// </summary>
    private void NajdiTydenniTOD(Aetr aetr, AetrWeek week, AetrResult result)
    {
      var kalendarTOD = new AetrIntervals();
      var kalendar = new AetrInterval(week.UTCKalendStart, week.UTCKalendEnd);
      // Only minute TODs touching the calendar week are used, each as a clone so the clamping
      // leaves the stored TOD unchanged. Tod90 clones are cut to at most 90 hours outside the week
      // on either side; the others to 45 hours.
      foreach (TOD561 tod in result.TODS.Items)
      {
        if (tod.IsWeekTOD || !kalendar.Intersects(tod.CAS_OD, tod.CAS_DO))
          continue;

        var btod = tod.Clone() as TOD561;
        Debug.Assert(btod != null, nameof(btod) + " != null");
        if (btod.Tod90)
        {
          if (btod.CAS_OD < kalendar.CAS_OD.AddHours(-90))
            btod.CAS_OD = kalendar.CAS_OD.AddHours(-90);
          if (btod.CAS_DO > kalendar.CAS_DO.AddHours(90))
            btod.CAS_DO = kalendar.CAS_DO.AddHours(90);
        }
        else
        {
          if (btod.CAS_OD < kalendar.CAS_OD.AddHours(-45))
            btod.CAS_OD = kalendar.CAS_OD.AddHours(-45);
          if (btod.CAS_DO > kalendar.CAS_DO.AddHours(45))
            btod.CAS_DO = kalendar.CAS_DO.AddHours(45);
        }

        kalendarTOD.AddInterval(btod);
      }

      // The first item after SortByLength(false) becomes the week TOD candidate; if it is shorter
      // than 1440 minutes, the week gets no WeekTOD.
      kalendarTOD.SortByLength(false);
      if (kalendarTOD.Items.Count <= 0)
        return;

      var wtod = kalendarTOD.Items[0] as TOD561;
      Debug.Assert(wtod != null, "wtod != null");
      if (wtod.MinuteLength < 24 * 60)
        return;

      // A Tod90 candidate is trimmed only once it reaches 5400 minutes; one between 1440 and 5400
      // stays as it is. If it starts at or before the week start, an end past the week end moves
      // to three days before the week end, and the length is then fixed from the end. If it starts
      // later, the length is fixed from the start.
      if (wtod.Tod90)
      {
        if (wtod.MinuteLength >= 90 * 60)
        {
          if (wtod.CAS_OD <= kalendar.CAS_OD)
          {
            if (wtod.CAS_DO > kalendar.CAS_DO)
            {
              wtod.CAS_DO = kalendar.CAS_DO.AddDays(-3);
            }

            wtod.MinuteLengthFromEnd = 90 * 60;
          }
          else
          {
            wtod.MinuteLength = 90 * 60;
          }
        }
      }
      else if (wtod.MinuteLength >= 45 * 60)
      {
        // Same trimming to 2700 minutes for other candidates. For example, a 60-hour TOD starting
        // inside the week keeps its start and is cut to 45 hours.
        if (wtod.CAS_OD <= kalendar.CAS_OD)
        {
          if (wtod.CAS_DO > kalendar.CAS_DO)
          {
            wtod.CAS_DO = kalendar.CAS_DO.AddDays(-3);
          }

          wtod.MinuteLengthFromEnd = 45 * 60;
        }
        else
        {
          wtod.MinuteLength = 45 * 60;
        }
      }

      // wtod is a clone, so this clears the flags on the stored minute TODs it overlaps, while
      // wtod keeps its own flags.
      if (wtod.JeSpecialni)
      {
        foreach (TOD561 tod in result.TODS.Items)
        {
          if (tod.Intersects(wtod)) // Stačí jednoduchý test, protože TOD nemohou být nikdy přes sebe, protože jsou vždy odděleny bp.
          {
            tod.Tod45 = false;
            tod.Tod90 = false;
          }
        }
      }

      week.WeekTOD = wtod;
      result.TODS.SetWeekTOD(wtod);
    }

    /// <summary>
    /// Optimalizace TOD.
    /// Navazuje-li týdenní TOD bezprostředně na minutový TOD, spojí se oba v jeden týdenní TOD.
    /// </summary>
    private void SpojTOD(Aetr aetr, AetrResult result)
    {
      // Adjacent items are merged when exactly one is a week TOD and the first ends exactly where
      // the second starts. The week TOD absorbs the other, and i is not advanced, so the enlarged
      // TOD is compared with its new neighbour. For example, a week TOD ending Monday 08:00
      // followed by a minute TOD from 08:00 to Tuesday 08:00 becomes one week TOD ending Tuesday
      // 08:00.
      result.TODS.SortByCAS_OD(true);
      var i = 0;
      while (i < result.TODS.Items.Count - 1)
      {
        var tod = result.TODS.Items[i] as AetrTOD;
        var nexTod = result.TODS.Items[i + 1] as AetrTOD;

        Debug.Assert(tod != null, nameof(tod) + " != null");
        Debug.Assert(nexTod != null, nameof(nexTod) + " != null");

        if (tod.IsWeekTOD != nexTod.IsWeekTOD && tod.CAS_DO == nexTod.CAS_OD)
        {
          if (tod.IsWeekTOD)
          {
            tod.CAS_DO = nexTod.CAS_DO;
            result.TODS.Items.Remove(nexTod);
          }
          else
          {
            nexTod.CAS_OD = tod.CAS_OD;
            result.TODS.Items.Remove(tod);
          }
        }
        else
        {
          i = i + 1;
        }
      }
    }

    private void ZpracujTydenniTOD(Aetr aetr, AetrResult result)
    {
      foreach (var week in result.Weeks)
      {
        NajdiTydenniTOD(aetr, week, result);
      }
      // Merging and removal run once after all weeks, so every week is derived from the unmerged
      // minute TODs.
      SpojTOD(aetr, result);
      Aetr561Common.RemoveUnusedTODS(aetr, result);
    }

    public override void FindTods(Aetr aetr, AetrResult result)
    {
      // Minute TODs must exist before ZpracujTydenniTOD, which derives the week TODs from them.
      NajdiMinutoveTOD(aetr, result);
      ZpracujTydenniTOD(aetr, result);
    }

    protected override Boolean VratIntervalNocniSmenyVLokalnimCase(DateTime localDayStart, out DateTime localCAS_OD, out DateTime localCAS_DO)
    {
      // From 2014-01-01, the night interval runs from 22:00 of the previous date to 06:00 of
      // localDayStart's date. For example, 2015-03-10 gives 2015-03-09 22:00 to 2015-03-10 06:00.
      // Earlier days use the base interval.
      if (localDayStart >= new DateTime(2014, 01, 01))
      {
        localCAS_OD = localDayStart.AddDays(-1);
        localCAS_OD = new DateTime(localCAS_OD.Year, localCAS_OD.Month, localCAS_OD.Day, 22, 0, 0);
        localCAS_DO = localDayStart;
        localCAS_DO = new DateTime(localCAS_DO.Year, localCAS_DO.Month, localCAS_DO.Day, 6, 0, 0);
        return true;
      }

      return base.VratIntervalNocniSmenyVLokalnimCase(localDayStart, out localCAS_OD, out localCAS_DO);
    }

    public override void NajdiMistoProNahraduVeDni(Aetr aetr, AetrResult result, AetrDay day)
    {
      // Only the part of the day's TOD beyond its first 660 minutes is added as free space. For
      // example, a 14-hour TOD from 20:00 yields 07:00–10:00.
      var itod = day.TODInterval;
      if (itod.MinuteLength > 11 * 60)
      {
        itod.CAS_OD = itod.CAS_OD.AddMinutes(11 * 60);
        result.Nahrady.VolnaMista.AddInterval(itod);
      }
    }

    /// <summary>
    /// Načítá všechny požadavky na nahrazení do výsledků AETR. Z výsledků se pak ony požadavky vyhodnotí.
    /// </summary>
    public override void RegistrujPozadavkyNaNahradyvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
    {
      // Only a week TOD whose week has this norm active for some time produces a request.
      if (!tod.IsWeekTOD)
        return;

      var week = result.Weeks.FindByTOD(tod);
      if (week == null)
        return;

      if (NormaAktivniWithoutAttribute(aetr, week.UTCKalendStart, week.UTCKalendEnd) == 0)
        return;

      // The shortfall to 5400 minutes (Tod90) or to 2700 minutes is requested at the TOD's end.
      // For example, a 36-hour week TOD gives 2700 − 2160 = 540 minutes. A Tod90 TOD never falls
      // through to the 45-hour test.
      var tod561 = tod as TOD561;
      if (tod561.Tod90)
      {
        if (tod.MinuteLength < 90 * 60)
        {
          result.Nahrady.Pozadavky.Add(new AetrNahrada(tod.CAS_DO, 3, 90 * 60 - tod.MinuteLength,
            aetr.NormyRidice.TimeZone(Group.Name, tod.CAS_DO)));
        }

        return;
      }

      if (tod.MinuteLength < 45 * 60)
      {
        result.Nahrady.Pozadavky.Add(new AetrNahrada(tod.CAS_DO, 3, 45 * 60 - tod.MinuteLength, aetr.NormyRidice.TimeZone(Group.Name, tod.CAS_DO)));
      }
    }

    /// <summary>
    /// Najde místo pro nahradu v TOD
    /// </summary>
    public override void NajdiMistoProNahraduvTOD(Aetr aetr, AetrResult result, AetrTOD tod)
    {
      // The checks run in the order Tod45, Tod90, week TOD, minute TOD, and the first kind that
      // matches decides. The part beyond 45, 90, 45 or 24 hours from the start is added; nothing
      // is added when the TOD is not longer than that.
      var tod561 = tod as TOD561;
      Debug.Assert(tod561 != null, nameof(tod561) + " != null");
      if (tod561.Tod45)
      {
        if (tod561.MinuteLength > 45 * 60)
        {
          result.Nahrady.VolnaMista.AddInterval(new AetrInterval(tod561.CAS_OD.AddHours(45), tod561.CAS_DO));
        }

        return;
      }

      if (tod561.Tod90)
      {
        if (tod561.MinuteLength > 90 * 60)
        {
          result.Nahrady.VolnaMista.AddInterval(new AetrInterval(tod561.CAS_OD.AddHours(90), tod561.CAS_DO));
        }

        return;
      }

      if (tod.IsWeekTOD)
      {
        if (tod.MinuteLength > 45 * 60)
        {
          result.Nahrady.VolnaMista.AddInterval(new AetrInterval(tod.CAS_OD.AddHours(45), tod.CAS_DO));
        }
      }
      else
      {
        if (tod.MinuteLength > 1440)
        {
          result.Nahrady.VolnaMista.AddInterval(new AetrInterval(tod.CAS_OD.AddHours(24), tod.CAS_DO));
        }
      }
    }

    /// <summary>
    /// Kontrola porušení osádky řízením během pracovní doby dne.
    /// </summary>
    private void TestOsadky(Aetr aetr, AetrResult result, AetrDay day)
    {
      // Days whose DDRStrictMinuteLength is at most 360 minutes are not checked.
      if (day.DDRStrictMinuteLength() <= 60 * 6)
        return;

      // The bounds are the items PrevItem returns for AetrStart plus one hour and for
      // AetrDODStart. The end item itself is not scanned, and a missing bound throws.
      var startDDR = result.Items.PrevItem(day.AetrStart.AddHours(1), true);
      var endDDR = result.Items.PrevItem(day.AetrDODStart, true);

      if (startDDR == null || endDDR == null)
        throw new Exception(n_561_CHYBA_ZACATEK_KONEC_PRACE_NENALEZEN);

      var idxSTART = result.Items.IndexOf(startDDR);
      var idxEND = result.Items.IndexOf(endDDR);

      var zacatekNezIntervalu = DateTime.MinValue;
      var nalezenMimoradneOsadka = false;

      // Consecutive items with Osadka false form a run that starts at its first item's time. A run
      // containing typ_NocniVykonPrace is reported when an Osadka item ends it, from the run start
      // to that item's time. Every Osadka item resets the run.
      for (var i = idxSTART; i < idxEND; i++)
      {
        var item = result.Items[i];
        if (item.Osadka == false)
        {
          if (zacatekNezIntervalu == DateTime.MinValue)
            zacatekNezIntervalu = item.Time;

          if (item.Typ == typ_NocniVykonPrace)
            nalezenMimoradneOsadka = true;
        }
        else
        {
          if (nalezenMimoradneOsadka)
            AddMessage(aetr, result, new n_561_msg_PorusenaOsadkaRizenim(zacatekNezIntervalu, item.Time));
          
          zacatekNezIntervalu = DateTime.MinValue;
          nalezenMimoradneOsadka = false;
        }
      }
      // A flagged run still open when the scan ends is reported up to AetrDODStart.
      if (nalezenMimoradneOsadka)
        AddMessage(aetr, result, new n_561_msg_PorusenaOsadkaRizenim(zacatekNezIntervalu, day.AetrDODStart));
    }

    public override void TestDay(Aetr aetr, AetrResult result, AetrDay day)
    {
      // The break check runs first for every day, with the activity of n_165_NAZEV as its flag.
      var normaJIZ_PRA = NormaAktivni(aetr, n_165_NAZEV, day.AetrStart, day.AetrEnd) != 0;
      new Prestavky561().TestDayBePrestavky(aetr, this, result, result.BePrestavky, day, normaJIZ_PRA);

      if (day.Osadka == false)
      {
        // Without Osadka, the rest sum over 24 hours decides: under 540 gives one message, and
        // from 540 up to under 660 the other. For example, 600 minutes raises only
        // DobaOdpocinkuPod11Hodin, which TestKalendWeek later counts.
        var odpocinek24 = day.Sum24(new[] { typ_DobaOdpo4inku });
        if (odpocinek24 < 60 * 9)
          AddMessage(aetr, result, new n_561_msg_DobaOdpocinkuPod9Hodin(day.AetrStart, day.AetrStart.AddHours(24), odpocinek24));

        if (odpocinek24 >= 60 * 9 && odpocinek24 < 60 * 11)
          AddMessage(aetr, result, new n_561_msg_DobaOdpocinkuPod11Hodin(day.AetrStart, day.AetrStart.AddHours(24), odpocinek24));
      }

      if (day.Osadka == true)
      {
        // With Osadka, a 30-hour window is used and only the 540 threshold applies; TestOsadky
        // then scans the day.
        var odpocinek30 = day.Sum30(new[] { typ_DobaOdpo4inku });
        if (odpocinek30 < 60 * 9)
          AddMessage(aetr, result, new n_561_msg_DobaOdpocinku30Pod9Hodin(day.AetrStart, day.AetrStart.AddHours(30), odpocinek30));
        TestOsadky(aetr, result, day);
      }

      // Both thresholds are tested independently, so 620 minutes raises both messages and 560
      // raises only the second. The second type is the one counted weekly.
      var sum = day.Sum(new[] { typ_NocniVykonPrace });
      if (sum > 60 * 10)
        AddMessage(aetr, result, new n_561_msg_DobaRizeniDelsiJak10Hodin(day.AetrStart, day.AetrDODStart, sum));
      if (sum > 60 * 9)
        AddMessage(aetr, result, new n_561_msg_DobaRizeniProdlouzenaNad9Hodin(day.AetrStart, day.AetrDODStart, sum));
    }

    public override void TestKalendWeek(Aetr aetr, AetrResult result, AetrWeek week)
    {
      // Weeks in which this norm is active for fewer than 7200 minutes (5 days) are skipped
      // entirely.
      if (aetr.NormyRidice.AktivniNorma(Group.Name, n_561_Nariadenie, week.UTCKalendStart, week.UTCKalendEnd) < 24 * 60 * 5)
        return;

      var prev = result.Weeks.PrevWeek(week);
      if (prev != null)
      {
        // Raised when this week and the previous week each have a WeekTOD shorter than 2700
        // minutes.
        if (week.WeekTOD != null && prev.WeekTOD != null && week.WeekTOD.MinuteLength < 45 * 60 && prev.WeekTOD.MinuteLength < 45 * 60)
          AddMessage(aetr, result, new n_561_msg_DvaZkraceneTOD(prev.UTCKalendStart, week.UTCKalendEnd, prev.WeekTOD,week.WeekTOD));
      }

      // Sums both item types over the week against 3360 minutes (56 hours), and, when there is a
      // previous week, over both weeks against 5400 minutes (90 hours).
      var suma = result.Items.Sum(week.UTCKalendStart, week.UTCKalendEnd, new[] { typ_NocniVykonPrace, typ_RoncPrace }, String.Empty);
      if (suma > 56 * 60)
        AddMessage(aetr, result, new n_561_msg_DobaRizeniVTydnuViceNez56Hodin(week.UTCKalendStart, week.UTCKalendEnd, suma));

      if (prev != null)
      {
        var sumaDvaTydny = result.Items.Sum(prev.UTCKalendStart, week.UTCKalendEnd, new[] { typ_NocniVykonPrace, typ_RoncPrace }, String.Empty);
        if (sumaDvaTydny > 90 * 60)
          AddMessage(aetr, result, new n_561_msg_DobaRizeniVeDvouTydnechViceNez90Hodin(prev.UTCKalendStart, week.UTCKalendEnd, sumaDvaTydny));
      }

      // Counts the over-9-hour messages that TestDay already added in this week; three or more
      // raise a message, so this check depends on the week's days having been tested before.
      var delsi10hodin = result.Messages.GetMessages(week.UTCKalendStart, week.UTCKalendEnd, typeof(n_561_msg_DobaRizeniProdlouzenaNad9Hodin));
      if (delsi10hodin.Count > 2)
        AddMessage(aetr, result, new n_561_msg_ProdlouzenaDobaRizeniViceNez2xVTydnu(week.UTCKalendStart, week.UTCKalendEnd, delsi10hodin));

      var tods = result.TODS.GetTODsInsideWeek(week);
      foreach (var tod in tods)
      {
        // For each TOD inside the week, DobaOdpocinkuPod11Hodin messages between the previous
        // TOD's end and this TOD's end are counted; four or more raise a message.
        var odpocinky9 = result.Messages.GetMessages(tod.CAS_DO_Predchoziho(result), tod.CAS_DO, typeof(n_561_msg_DobaOdpocinkuPod11Hodin));
        if (odpocinky9.Count > 3)
          AddMessage(aetr, result, new n_561_msg_DobaOdpocinkuPod11HodinMeziDvemaTODViceNez3x(tod.CAS_DO_Predchoziho(result), tod.CAS_OD, odpocinky9));
      }
    }

    public override void TestNahrad(Aetr aetr, AetrResult result, AetrNahrada nahrada)
    {
      // Raised for every request that could not be fully compensated, with the remaining minutes.
      if (nahrada.NahrazenoVse == false)
        AddMessage(aetr, result, new n_561_msg_NenalezenaNahradaOdpocinku(nahrada.CAS, nahrada.NahraditNejpozdejiDo, nahrada.ZbyvaNahradit));
    }

    public override void Test(Aetr aetr, AetrResult result, PlanInfo planInfo)
    {
      base.Test(aetr, result, planInfo);

      // After the base tests, each unknown period longer than 5 minutes adds its own message.
      foreach (var dobaNezn in aetr.DobyNezname.Items)
      {
        if (dobaNezn.MinuteLength > 5)
        {
          AddMessage(aetr, result, new n_165_msg_NedolozeneRezimyCinnostiRidice {CAS_OD = dobaNezn.CAS_OD, CAS_DO = dobaNezn.CAS_DO});
        }
      }
    }

    /// <summary>
    /// Lokální konstanta TOD.
    /// </summary>
    private class TOD561 : AetrTOD
    {
      /// <summary>
      /// 45 hodinový TOD.
      /// </summary>
      public Boolean Tod45 = false;

      /// <summary>
      /// 90 hodinový TOD.
      /// </summary>
      public Boolean Tod90 = false;

      /// <summary>
      /// When this is true, NajdiTydenniTOD clears both flags on the minute TODs that overlap the
      /// week TOD.
      /// </summary>
      public Boolean JeSpecialni => Tod45 || Tod90;

      public TOD561(AetrInterval il) : base(il.CAS_OD, il.CAS_DO)
      {
      }

      public TOD561(DateTime CAS_OD, DateTime CAS_DO) : base(CAS_OD, CAS_DO)
      {
      }

      /// <summary>
      /// Copies both flags along with the bounds, so a clone keeps its Tod45/Tod90 kind.
      /// </summary>
      public override AetrInterval Clone()
      {
        return new TOD561(CAS_OD, CAS_DO) { Tod45 = Tod45, Tod90 = Tod90 };
      }
    }

    /// <summary>
    /// Running state that NajdiTODVeDni carries from day to day: the last TOD written and, when one
    /// is held, the TOD treated as regular.
    /// </summary>
    private class StavTOD
    {
      private TOD561 posledniTOD;
      private TOD561 pravidelnyTOD;
      private AetrDay den;

      public TOD561 LastTOD
      {
        get { return posledniTOD; }
        set { posledniTOD = value; }
      }

      public TOD561 PravidelnyTOD
      {
        get { return pravidelnyTOD; }
        set { pravidelnyTOD = value; }
      }

      public AetrDay Den
      {
        get { return den; }
        set { den = value; }
      }

      /// <summary>
      /// True exactly when a regular TOD is held; the setter accepts only false, which drops it,
      /// and throws for true.
      /// </summary>
      public Boolean PrirazenoTOD
      {
        get
        {
          return pravidelnyTOD != null;
        }
        set
        {
          if (value == false)
          {
            pravidelnyTOD = null;
            return;
          }

          throw new Exception(n_561_NELZE_NASTAVIT_PRIRAZENI_TOD);
        }
      }

      /// <summary>
      /// Minutes from the last TOD's end to time, or 525600 (365 days) when none is recorded, which
      /// exceeds every gap limit used here.
      /// </summary>
      public double DistanceToTOD(DateTime time)
      {
        if (posledniTOD == null)
          return 365 * 1440;
        return (time - posledniTOD.CAS_DO).TotalMinutes;
      }

      /// <summary>
      /// Same measure taken against the end of the regular TOD.
      /// </summary>
      public double LastPravidelneAtEnd(DateTime time)
      {
        if (pravidelnyTOD == null)
          return 365 * 1440;
        return (time - pravidelnyTOD.CAS_DO).TotalMinutes;
      }

      public void ZapisPravidelne(TOD561 tod)
      {
        posledniTOD = tod;
        PrirazenoTOD = false;
      }

      /// <summary>
      /// Without a regular TOD, a TOD of at least 2700 minutes becomes regular, and the same holds
      /// while one is held and the gap is at most 8640 minutes. With a larger gap and a TOD of at
      /// least 4140 minutes, the held TOD is flagged Tod45, the new one Tod90, and the new one
      /// becomes regular. A shorter TOD after such a gap leaves the held one in place. Every call
      /// makes tod the last TOD.
      /// </summary>
      public void ZapisNepravidelne(TOD561 tod)
      {
        if (!PrirazenoTOD)
        {
          if (tod.MinuteLength >= 45 * 60)
          {
            pravidelnyTOD = tod;
          }
        }
        else if (DistanceToTOD(tod.CAS_OD) <= 60 * 144)
        {
          if (tod.MinuteLength >= 45 * 60)
          {
            pravidelnyTOD = tod;
          }
        }
        else if (tod.MinuteLength >= 69 * 60)
        {
          pravidelnyTOD.Tod45 = true;
          tod.Tod90 = true;
          pravidelnyTOD = tod;
        }

        posledniTOD = tod;
      }
    }

    /// <summary>
    /// Supplies the localized n_561_cmt_CistyStit text as a message comment.
    /// </summary>
    public class n_561_BePrestavkyCistyStitComment : AetrMessageComment
    {
      public override String Text
      {
        get
        {
          return n_561_cmt_CistyStit;
        }
      }
    }

    /// <summary>
    /// Break rules for this norm that report each violation through the norm and also keep it in
    /// Zpravy.
    /// </summary>
    private class Prestavky561 : AetrBezpecnostniPrestavky
    {
      public List<AetrMessage> Zpravy = new List<AetrMessage>();

      /// <summary>
      /// True only for an irregular, non-Osadka state that has collected night driving minutes and
      /// whose work did not start before 2014-01-01. A missing ZacatekPrace does not block it. It
      /// selects the 180-minute limit instead of 270.
      /// </summary>
      protected Boolean JE561NepravidelnaCR(AetrResult result, BePreState state)
      {
        if (state.ZacatekPrace != null && state.ZacatekPrace.Time < new DateTime(2014, 01, 01))
        {
          return false;
        }

        if (state.Nepravidelna == false)
          return false;

        if (state.Osadka == true)
          return false;

        return (state.MinutRizeniVNoci > 0);
      }

      /// <summary>
      /// Rest and Rezie items always count as breaks; MimoradnaOsadkaRizenie counts only when
      /// OSADKA is true.
      /// </summary>
      protected override Boolean JeToPrestavka(String TYP, Boolean OSADKA)
      {
        return TYP == typ_DobaOdpo4inku || TYP == typ_Rezie || (TYP == typ_MimoradnaOsadkaRizenie && OSADKA);
      }

      /// <summary>
      /// Only typ_NocniVykonPrace adds work minutes. Night minutes are added before the limit is
      /// chosen, so a night item can switch itself to the 180-minute limit. For example, SumPrace
      /// 240 plus a 40-minute item exceeds 270. Other items add nothing and report a violation only
      /// once work has started and SumPrace already exceeds the limit.
      /// </summary>
      protected override Double MinutPrace(AetrResult result, BePreState state, AetrItem item, out Boolean porusenaNorma)
      {
        if (item.Typ == typ_NocniVykonPrace)
        {
          var item_min_len = item.MinuteLength;
          if (state.Nepravidelna)
          {
            state.MinutRizeniVNoci += result.NocniSmeny.Sum(item.Time, item.TimeEnd);
          }

          if (!JE561NepravidelnaCR(result, state))
          {
            porusenaNorma = (state.SumPrace + item_min_len > 4.5 * 60);
          }
          else
          {
            porusenaNorma = (state.SumPrace + item_min_len > 3 * 60);
          }
          return item.MinuteLength;
        }

        if (state.ZacatekPrace != null)
        {
          if (!JE561NepravidelnaCR(result, state))
          {
            porusenaNorma = (state.SumPrace > 4.5 * 60);
          }
          else
          {
            porusenaNorma = (state.SumPrace > 3 * 60);
          }
        }
        else
        {
          porusenaNorma = false;
        }
        return 0;
      }

      /// <summary>
      /// Credits 45 minutes to the last item or to breaks of 45 or more, both closing the block.
      /// Breaks of 30–44 get 30 and close it only when state.BezpecnostniPrestavky.MinuteLength is
      /// already at least 15. Breaks of 15–29 get 15, and shorter ones 0. For example, a 20-minute
      /// break followed by a 35-minute break is credited 15 and 30, and the second closes the
      /// block.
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
          musiUzavritBlok = true;
          return 45;
        }

        if (minuteLenght >= 30)
        {
          muzeUzavritBlok = (state.BezpecnostniPrestavky.MinuteLength >= 15);
          musiUzavritBlok = muzeUzavritBlok;
          return 30;
        }

        if (minuteLenght >= 15)
        {
          muzeUzavritBlok = false;
          musiUzavritBlok = false;
          return 15;
        }

        muzeUzavritBlok = false;
        musiUzavritBlok = false;
        return 0;
      }

      /// <summary>
      /// With more than one break, after sorting by start, only the first is kept when it lasts 45
      /// minutes or more. Otherwise the first two are kept and the second is set to 15 minutes.
      /// </summary>
      protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
      {
        if (BePrestavky.Items.Count <= 1)
          return;

        BePrestavky.SortByCAS_OD(false);

        if (BePrestavky.Items[0].MinuteLength >= 45)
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
      /// The message type follows JE561NepravidelnaCR and covers work start to work end with the
      /// work and break minutes.
      /// </summary>
      protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
      {
        AetrMessage msg = null;
        if (!JE561NepravidelnaCR(result, state))
        {
          msg = new n_561_msg_NedodrzeniPrestavkyVRizeni(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength);
        }
        else
        {
          msg = new n_561_msg_NedodrzeniPrestavkyVRizeniNepravidelna(state.ZacatekPrace.Time, state.KonecPrace.TimeEnd, state.SumPrace, state.BezpecnostniPrestavky.MinuteLength);
        }

        norma.AddMessage(aetr, result, msg);
        Zpravy.Add(msg);
      }
    }

    /// <summary>
    /// Same work and break rules as Prestavky561, but no messages are issued; violations are only
    /// counted in PocetPoruseni.
    /// </summary>
    private class PrestavkyBezZprav : AetrBezpecnostniPrestavky
    {
      public Int32 PocetPoruseni = 0;

      protected Boolean JE561NepravidelnaCR(AetrResult result, BePreState state)
      {
        // Nepravidelná směna
        if (state.ZacatekPrace != null && state.ZacatekPrace.Time < new DateTime(2014, 01, 01))
        {
          return false;
        }

        if (state.Nepravidelna == false)
          return false;

        // Žádný osadka
        if (state.Osadka == true)
          return false;

        return (state.MinutRizeniVNoci > 0);
      }

      protected override Boolean JeToPrestavka(String TYP, Boolean OSADKA)
      {
        return TYP == typ_DobaOdpo4inku || TYP == typ_Rezie || (TYP == typ_MimoradnaOsadkaRizenie && OSADKA);
      }

      protected override Double MinutPrace(AetrResult result, BePreState state, AetrItem item, out Boolean porusenaNorma)
      {
        if (item.Typ == typ_NocniVykonPrace)
        {
          var item_min_len = item.MinuteLength;
          if (state.Nepravidelna)
          {
            state.MinutRizeniVNoci += result.NocniSmeny.Sum(item.Time, item.TimeEnd);
          }

          if (!JE561NepravidelnaCR(result, state))
          {
            porusenaNorma = (state.SumPrace + item_min_len > 4.5 * 60);
          }
          else
          {
            porusenaNorma = (state.SumPrace + item_min_len > 3 * 60);
          }
          return item.MinuteLength;
        }

        if (state.ZacatekPrace != null)
        {
          if (!JE561NepravidelnaCR(result, state))
          {
            porusenaNorma = (state.SumPrace > 4.5 * 60);
          }
          else
          {
            porusenaNorma = (state.SumPrace > 3 * 60);
          }
        }
        else
        {
          porusenaNorma = false;
        }
        return 0;
      }

      /// <summary>
      /// The only rule that differs from Prestavky561: apart from the last item, a break may close
      /// the block but never forces it closed.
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
          muzeUzavritBlok = (state.BezpecnostniPrestavky.MinuteLength >= 15);
          musiUzavritBlok = false;
          return 30;
        }

        if (minuteLenght >= 15)
        {
          muzeUzavritBlok = false;
          musiUzavritBlok = false;
          return 15;
        }

        muzeUzavritBlok = false;
        musiUzavritBlok = false;
        return 0;
      }

      protected override void OptimalizacePrestavek(AetrIntervals BePrestavky)
      {
        if (BePrestavky.Items.Count <= 1)
          return;

        BePrestavky.SortByCAS_OD(false);

        if (BePrestavky.Items[0].MinuteLength >= 45)
        {
          BePrestavky.PonechPouzePrvnich(1);
        }
        else
        {
          BePrestavky.PonechPouzePrvnich(2);
          BePrestavky.Items[1].MinuteLength = 15;
        }
      }

      protected override void VyhlasPoruseni(Aetr aetr, AetrNorma norma, AetrResult result, BePreState state)
      {
        // Each violation only increments the counter.
        PocetPoruseni++;
      }
    }

  }
}
