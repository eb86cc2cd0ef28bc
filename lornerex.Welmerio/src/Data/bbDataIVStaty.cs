/*
 * Builds a timeline of which state a driver or vehicle was in. It merges the state codes of shift
 * records with those of positions, sorted by time, into intervals of the base interval set. Each
 * value is the state, stored as the interval's brush. Minutes spent per state can then be summed
 * over a window, for one state or for every state present.
 */
using System;
using System.Collections.Generic;
using lornerex.Calc;
using lornerex.Welmerio.Digitach;

namespace lornerex.Welmerio.Data;

public class bbDataIVStaty : bbDataIntervals<DateTime, string>
{
    /// <summary>
    /// A single state observation at a time. Comparison uses the time only, so List.Sort orders
    /// observations chronologically.
    /// </summary>
    class StatCas : IComparable<StatCas>
    {
        string _stat;
        public string Stat { get => _stat; set => _stat = value; }

        DateTime _cas;
        public DateTime Cas { get => _cas; set => _cas = value; }

        public int CompareTo(StatCas other)
        {
            return Cas.CompareTo(other.Cas);
        }

        public StatCas(DateTime cas, string stat)
        {
            Cas = cas;
            Stat = stat;
        }

        public override string ToString()
        {
            return $"čas={Cas}, stav={Stat}";
        }
    }

    public class StatMinuty
    {
        string _stat = bbDataString.Empty;
        public string Stat { get => _stat; set => _stat = value; }
        double _minuty;
        public double Minuty { get => _minuty; set => _minuty = value; }
    }
    /// <summary>
    /// The interval set covers the whole DateTime range, so any observed time can be added.
    /// </summary>
    public bbDataIVStaty() : base(DateTime.MinValue, DateTime.MaxValue)
    { 
    }

    /// <summary>
    /// Shift states are taken as they are. Position states are taken only when they are not blank.
    /// List.Sort is not stable, so observations with equal times may end up in any order among
    /// themselves.
    /// </summary>
    public void Load(bbDataIVRidicSmeny smeny, bbDigitachPolohyRidice polohy)
    {
        var list = new List<StatCas>();

        foreach (var item in smeny.Items)
            list.Add(new StatCas(item.Cas, item.Stat));

        foreach (var item in polohy.Items)
            if (!string.IsNullOrWhiteSpace(item.Stat)) 
                list.Add(new StatCas(item.Cas, item.Stat));

        list.Sort();

        // projdi pokud je stav ruzny pridej interval
        StatCas prev = null;
        for (int i = 0; i < list.Count; i++)
        {
            var test = list[i];
            if (prev != null)
            {
                // Only a change of state closes an interval, and prev stays at the first
                // observation of a run. With 8:00 CZ, 10:00 CZ and 12:00 DE, one interval runs
                // from 8:00 to 12:00 as CZ.
                if (prev.Stat != test.Stat)
                {
                    Add(prev.Cas, test.Cas, prev.Stat);
                    prev = test;
                }
            }
            else
                prev = test;
        }

        // The last state stays open until the current UTC time. In the example above, DE runs from
        // 12:00 to now.
        if (prev != null)
            Add(prev.Cas, DateTime.UtcNow, prev.Stat);
    }

    /// <summary>
    /// Works the same way as the driver-position overload, but the positions come from the vehicle
    /// record.
    /// </summary>
    public void Load(bbDataIVRidicSmeny smeny, bbDigitachPolohyVozidla polohy)
    {
        var list = new List<StatCas>();

        foreach (var item in smeny.Items)
            list.Add(new StatCas(item.Cas, item.Stat));

        foreach (var item in polohy.Items)
            if (!string.IsNullOrWhiteSpace(item.Stat))
                list.Add(new StatCas(item.Cas, item.Stat));

        list.Sort();

        // projdi pokud je stav ruzny pridej interval
        StatCas prev = null;
        for (int i = 0; i < list.Count; i++)
        {
            var test = list[i];
            if (prev != null)
            {
                if (prev.Stat != test.Stat)
                {
                    Add(prev.Cas, test.Cas, prev.Stat);
                    prev = test;
                }
            }
            else
                prev = test;
        }

        if (prev != null)
            Add(prev.Cas, DateTime.UtcNow, prev.Stat);
    }

    /// <summary>
    /// The code adds the length in minutes of each interval returned by Select for the window whose
    /// brush equals the requested state.
    /// </summary>
    public double SumMinutes(DateTime cas_od, DateTime cas_do, string stat)
    {
        double result = 0;
        foreach (var item in Select(cas_od, cas_do))
        {
            if (item.Brush == stat)
                result += (item.End - item.Begin).TotalMinutes;
        }

        return result;
    }

    /// <summary>
    /// Each state found by SelectBrushes in the window gets one entry. SumMinutes runs once per
    /// state, so the intervals are scanned again for every state.
    /// </summary>
    public List<StatMinuty> GroupStatyMinuty(DateTime cas_od, DateTime cas_do)
    {
        var result = new List<StatMinuty>();

        foreach (var item in SelectBrushes(cas_od, cas_do))
            result.Add(new StatMinuty { Stat = item, Minuty = SumMinutes(cas_od, cas_do, item) });

        return result;
    }
}
