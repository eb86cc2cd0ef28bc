/*
 * Keeps a list of test activity change points, each with a time, a type and a flag, that form a
 * timeline. Every change point holds until the next one. Prepare restores the list's shape by
 * sorting it and dropping a point that repeats its predecessor's type and flag. Add, range Add,
 * Remove and Paste edit the timeline through these points, and Save / Load stream them between row
 * markers.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Core.PCSCCards;
using static lornerex.Welmerio.Core.PCSCCards.AetrRecordConst01;

namespace lornerex.Welmerio.Data;

public class bbDataIVRidicTestAktivities
{
    public List<bbDataIVRidicTestActivity> Items = new();

    /// <summary>
    /// Returns the earliest time, or DateTime.MaxValue when the list is empty.
    /// </summary>
    public DateTime CAS_OD
    {
        get
        {
            DateTime result = DateTime.MaxValue;
            foreach (var item in Items)
                if (result > item.CAS)
                    result = item.CAS;
            return result;
        }
    }

    /// <summary>
    /// Returns the latest time, or DateTime.MinValue when the list is empty.
    /// </summary>
    public DateTime CAS_DO
    {
        get
        {
            DateTime result = DateTime.MinValue;
            foreach (var item in Items)
                if (result < item.CAS)
                    result = item.CAS;
            return result;
        }
    }

    public bbDataIVRidicTestActivity FindByTime(DateTime time)
    {
        foreach (var item in Items)
            if (item.CAS == time)
                return item;
        return null;
    }

    /// <summary>
    /// Returns the last item in list order whose time is at or before the given time. That is the
    /// item in effect at that time only when Items is sorted.
    /// </summary>
    public bbDataIVRidicTestActivity PrevItem(DateTime time)
    {
        bbDataIVRidicTestActivity result = null;
        foreach (var item in Items)
            if (item.CAS <= time)
                result = item;
        return result;
    }

    public void Prepare()
    {
        // Sort first so that neighbours are consecutive in time. TYP and OSADKA are compared: of two
        // adjacent items with the same type and flag, the earlier one stays.
        Items.Sort();
        var index = 0;
        // The index does not advance after a removal, so a run of equal points collapses into its
        // first one. For example, 8:00 A, 9:00 A, 10:00 B becomes 8:00 A, 10:00 B.
        while (index < Items.Count - 1)
        {
            var test1 = Items[index];
            var test2 = Items[index + 1];
            if (test1.TYP == test2.TYP && test1.OSADKA == test2.OSADKA)
                Items.Remove(test2);
            else
                index++;
        }
    }

    public void Remove(DateTime cas_od, DateTime cas_do)
    {
        var index = 0;
        // The index does not advance after a removal, because the next item has moved into the
        // same slot. Both bounds are inclusive.
        while (index < Items.Count)
        {
            var item = Items[index];
            if (item.CAS >= cas_od && item.CAS <= cas_do)
                Items.Remove(item);
            else
                index++;
        }
    }

    public void Add(DateTime cas, string typ, bool osadka, bool prepare = true)
    {
        // An existing point at the same time is overwritten instead of duplicated.
        var item = FindByTime(cas);
        if (item == null)
        {
            item = new bbDataIVRidicTestActivity();
            Items.Add(item);
        }

        item.CAS = cas;
        item.TYP = typ;
        item.OSADKA = osadka;
        if (prepare)
            Prepare();
    }

    /// <summary>
    /// Sets the activity for a time range and restores, at cas_do, the state that held there
    /// before. With 8:00 A and 12:00 B, Add(9:00, 10:00, C) yields 8:00 A, 9:00 C, 10:00 A, 12:00
    /// B. When nothing precedes cas_do, the restored state is type PO with the given flag.
    /// </summary>
    public void Add(DateTime cas_od, DateTime cas_do, string typ, bool osadka, bool prepare = true)
    {
        // The previous state is read before Remove. A point lying inside the range still supplies
        // its type and flag after it has left the list.
        var temp = PrevItem(cas_do);
        if (temp == null)
        {
            temp = new bbDataIVRidicTestActivity();
            temp.CAS = cas_do;
            temp.TYP = AetrDoklad.AetrDokladType.PO.ToString();
            temp.OSADKA = osadka;
        }

        Remove(cas_od, cas_do);
        Add(cas_od, typ, osadka, false);
        Add(cas_do, temp.TYP, temp.OSADKA, false);
        if (prepare)
            Prepare();
    }

    public bbDataIVRidicTestAktivities Copy(DateTime CAS_OD, DateTime CAS_DO)
    {
        var result = new bbDataIVRidicTestAktivities();
        foreach (var item in Items)
            if (item.CAS >= CAS_OD && item.CAS <= CAS_DO)
                result.Items.Add(item.Copy());
        return result;
    }

    public void Paste(DateTime CAS_START, bbDataIVRidicTestAktivities activities)
    {
        // The shift is the gap between the target start and the source's first point. For example,
        // a source starting 8:00 pasted at 14:00 moves every point by 6 hours. The shifted source
        // span is cleared first, so the pasted points replace what was there.
        var hold_time = CAS_START - activities.CAS_OD;

        Remove(activities.CAS_OD + hold_time, activities.CAS_DO + hold_time);
        foreach (var item in activities.Items)
            Add(item.CAS + hold_time, item.TYP, item.OSADKA, false);
        Prepare();
    }

    /// <summary>
    /// Each item is preceded by an "AETR.ROW" marker. END_AETR_ROW closes the section, and Load
    /// relies on that marker.
    /// </summary>
    public void Save(lornerex.IO.bbPropStreamFormatter fmt)
    {
        foreach (var item in Items)
        {
            fmt.WriteValue("AETR.ROW", null);
            item.Save(fmt);
        }

        fmt.WriteValue(END_AETR_ROW, null);
    }

    /// <summary>
    /// Rows are appended and Prepare runs once the end marker is reached. Reaching Eof before that
    /// marker throws.
    /// </summary>
    public void Load(lornerex.IO.bbPropStreamFormatter fmt)
    {
        while (!fmt.Eof)
        {
            var pair = fmt.ReadKeyValue();
            if (pair.Key == "AETR.ROW")
            {
                var item = new bbDataIVRidicTestActivity();
                item.Load(fmt);
                Items.Add(item);
            }

            if (pair.Key == END_AETR_ROW)
            {
                Prepare();
                return;
            }
        }


        throw new Exception("Neočekávaný konec souboru !!!");
    }

    /// <summary>
    /// The flag of every point in the inclusive range is inverted, not set. Running it twice over
    /// the same range restores the original flags.
    /// </summary>
    public void Osadka(DateTime CAS_OD, DateTime CAS_DO)
    {
        foreach (var item in Items)
            if (item.CAS >= CAS_OD && item.CAS <= CAS_DO)
                item.OSADKA = !item.OSADKA;
    }
}
