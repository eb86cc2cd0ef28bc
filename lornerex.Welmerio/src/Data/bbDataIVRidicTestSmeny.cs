/*
 * Holds the list of test shift events. It copies the ones that fall in a time window and streams
 * each one behind a CAS_SMENA marker, with CAS_SMENY_END closing the section.
 */
using System;
using System.Collections.Generic;
using static lornerex.Welmerio.Core.PCSCCards.AetrRecordConst01;

namespace lornerex.Welmerio.Data;

public class bbDataIVRidicTestSmeny
{
    public List<bbDataIVRidicTestSmena> Items = new();

    /// <summary>
    /// Both window bounds are inclusive, and each copied event is a new instance.
    /// </summary>
    public bbDataIVRidicTestSmeny Copy(DateTime CAS_OD, DateTime CAS_DO)
    {
        var result = new bbDataIVRidicTestSmeny();

        foreach (var item in Items)
            if (item.Cas >= CAS_OD && item.Cas <= CAS_DO)
                result.Items.Add(item.Copy());
        return result;
    }

    public void Save(lornerex.IO.bbPropStreamFormatter fmt)
    {
        foreach (var item in Items)
        {
            fmt.WriteValue(CAS_SMENA, null);
            item.Save(fmt);
        }

        fmt.WriteValue(CAS_SMENY_END, null);
    }

    /// <summary>
    /// Each CAS_SMENA key passes the stream to a new event's Load, and the events are appended in
    /// stream order without sorting. Eof before CAS_SMENY_END throws.
    /// </summary>
    public void Load(lornerex.IO.bbPropStreamFormatter fmt)
    {
        while (!fmt.Eof)
        {
            var scan = fmt.ReadKeyValue();
            if (scan.Key == CAS_SMENA)
            {
                var item = new bbDataIVRidicTestSmena();
                item.Load(fmt);
                Items.Add(item);
            }

            if (scan.Key == CAS_SMENY_END)
                return;
        }


        throw new Exception("Neočekávaný konec souboru !!!");
    }
}
