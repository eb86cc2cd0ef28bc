/*
 * Builds an editable test snapshot of a driver's data from an Aetr over a time window: activities,
 * documents, shifts and activity corrections. It can copy a window of it, paste activities at a
 * new start time, and write or read it as a key/value stream. The stream holds the two norm names,
 * then shift, document and activity sections, each led by a section key. Each sub-collection reads
 * its own section up to that section's end marker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lornerex.App;
using lornerex.IO;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Core.PCSCCards;
using static lornerex.Welmerio.Core.PCSCCards.AetrRecordConst01;

namespace lornerex.Welmerio.Data;

public class bbDataIVRidicTest
{
    public bbDataIVRidicTestSmeny Smeny = new bbDataIVRidicTestSmeny();
    public bbDataIVRidicTestDoklady Doklady = new bbDataIVRidicTestDoklady();
    public bbDataIVRidicTestAktivities Activities = new bbDataIVRidicTestAktivities();
    public List<AetrFix> OpravyAktivit = new List<AetrFix>();

    public AetrNormaInfo NormaPrace;
    public AetrNormaInfo NormaPracovniDoba;

    public static bbVersionText ver01 = new bbVersionText("<ivridictestdata.v001>", "<strídicí-control//AETR//dump-format//version=1.0>");

    /// <summary>
    /// Activities and shifts are kept when their time lies inside the window, both ends inclusive.
    /// Documents and corrections are kept when they overlap it. For example, a document from day 1
    /// to day 5 is kept for a window from day 4 to day 10, because it neither starts after the
    /// window nor ends before it.
    /// </summary>
    public static bbDataIVRidicTest FromAetr(Aetr aetr, DateTime CAS_OD, DateTime CAS_DO)
    {
        var result = new bbDataIVRidicTest();

        foreach (var item in aetr.ItemsFull)
            if (item.Time >= CAS_OD && item.Time <= CAS_DO)
                result.Activities.Add(item.Time, item.Typ, item.Osadka, false);
        result.Activities.Prepare();

        foreach (var item in aetr.Doklady)
            if (!(item.CAS_OD > CAS_DO || item.CAS_DO < CAS_OD))
                result.Doklady.Items.Add(new bbDataIVRidicTestDoklad(item.TYPE, item.CAS_OD, item.CAS_DO));

        foreach (var item in aetr.Smeny)
            if (item.Cas >= CAS_OD && item.Cas <= CAS_DO)
            {
                var smena = new bbDataIVRidicTestSmena();
                smena.Cas = item.Cas;
                smena.Typ = bbDataIVRidicTestSmena.TypSmeny.begin;
                // A shift is stored as end when the source flags End, otherwise as begin.
                if (item.End)
                    smena.Typ = bbDataIVRidicTestSmena.TypSmeny.end;
                smena.Stat = item.Stat;
                result.Smeny.Items.Add(smena);
            }

        foreach (var item in aetr.Fix)
            if (!(item.CAS_OD > CAS_DO || item.CAS_DO < CAS_OD))
                result.OpravyAktivit.Add(item);

        return result;
    }

    /// <summary>
    /// Both bounds come from the activities only. With no activities CAS_OD is DateTime.MaxValue
    /// and CAS_DO is DateTime.MinValue.
    /// </summary>
    public DateTime CAS_OD => Activities.CAS_OD;

    public DateTime CAS_DO => Activities.CAS_DO;

    /// <summary>
    /// Only activities, documents and shifts are copied. OpravyAktivit and the two norms stay unset
    /// in the result.
    /// </summary>
    public bbDataIVRidicTest Copy(DateTime CAS_OD, DateTime CAS_DO)
    {
        var result = new bbDataIVRidicTest();
        result.Activities = Activities.Copy(CAS_OD, CAS_DO);
        result.Doklady = Doklady.Copy(CAS_OD, CAS_DO);
        result.Smeny = Smeny.Copy(CAS_OD, CAS_DO);
        return result;
    }

    public void Paste(DateTime CAS_START, bbDataIVRidicTest data)
    {
        // An empty source would give CAS_OD MaxValue and CAS_DO MinValue, and shifting those
        // bounds would fall outside DateTime's range. Only activities are pasted; documents and
        // shifts in data are left out.
        if (data.Activities.Items.Count > 0)
            Activities.Paste(CAS_START, data.Activities);
    }

    public void Save(lornerex.IO.bbPropStreamFormatter fmt)
    {
        if (NormaPrace != null)
            fmt.WriteValue(NORMA_PRACE, NormaPrace.Name);
        if (NormaPracovniDoba != null)
            fmt.WriteValue(NORMA_PRACOVNI_DOBA, NormaPracovniDoba.Name);
        // Each section key is written with a null value only to mark where that section begins.
        // The section's own Save writes the items and the closing marker.
        fmt.WriteValue(CAS_SMENY, null);
        Smeny.Save(fmt);
        fmt.WriteValue(CAS_DOKLADY, null);
        Doklady.Save(fmt);
        fmt.WriteValue(CAS_ROW, null);
        Activities.Save(fmt);
    }

    public void SaveToStream(Stream stream)
    {
        using var writer = new bbPropStreamFormatter(stream);
        Save(writer);
    }

    /// <summary>
    /// The code reads keys until Eof and hands the stream to the matching section, which consumes
    /// it up to its end marker. Loaded items are appended to the existing lists, and unknown keys
    /// are skipped.
    /// </summary>
    public void Load(lornerex.IO.bbPropStreamFormatter fmt)
    {
        while (!fmt.Eof)
        {
            var pair = fmt.ReadKeyValue();
            if (pair.Key == NORMA_PRACE)
                NormaPrace = AetrManager.NormaInfoByName(pair.Value.AsString);
            if (pair.Key == NORMA_PRACOVNI_DOBA)
                NormaPracovniDoba = AetrManager.NormaInfoByName(pair.Value.AsString);
            if (pair.Key == CAS_ROW)
                Activities.Load(fmt);
            if (pair.Key == CAS_DOKLADY)
                Doklady.Load(fmt);
            if (pair.Key == CAS_SMENY)
                Smeny.Load(fmt);
        }
    }

    public void LoadFromStream(Stream stream)
    {
        using var reader = new bbPropStreamFormatter(stream);
        Load(reader);
    }

    /// <summary>
    /// Only the three lists are emptied. OpravyAktivit and the norms keep their values.
    /// </summary>
    public void Clear()
    {
        Activities.Items.Clear();
        Doklady.Items.Clear();
        Smeny.Items.Clear();
    }
}
