/*
 * Holds the list of test documents. It copies the ones that overlap a window and streams each one
 * behind a CAS_DOKLAD marker, with CAS_DOKLADY_END closing the section.
 */
using System;
using System.Collections.Generic;
using static lornerex.Welmerio.Core.PCSCCards.AetrRecordConst01;

namespace lornerex.Welmerio.Data;

public class bbDataIVRidicTestDoklady
{
    public List<bbDataIVRidicTestDoklad> Items = new();

    /// <summary>
    /// A document is kept unless it starts after the window or ends before it, so touching counts.
    /// A document ending exactly at CAS_OD is copied.
    /// </summary>
    public bbDataIVRidicTestDoklady Copy(DateTime CAS_OD, DateTime CAS_DO)
    {
        var result = new bbDataIVRidicTestDoklady();
        foreach (var item in Items)
            if (!(item.CAS_OD > CAS_DO || item.CAS_DO < CAS_OD))
                result.Items.Add(item.Copy());
        return result;
    }

    public void Save(lornerex.IO.bbPropStreamFormatter fmt)
    {
        foreach (var item in Items)
        {
            fmt.WriteValue(CAS_DOKLAD, null);
            item.Save(fmt);
        }

        fmt.WriteValue(CAS_DOKLADY_END, null);
    }

    /// <summary>
    /// Each CAS_DOKLAD key hands the stream to a new document's Load, which reads up to that
    /// document's own end marker. Eof before CAS_DOKLADY_END throws.
    /// </summary>
    public void Load(lornerex.IO.bbPropStreamFormatter fmt)
    {
        while (!fmt.Eof)
        {
            var item = fmt.ReadKeyValue();
            if (item.Key == CAS_DOKLAD)
            {
                var data = new bbDataIVRidicTestDoklad();
                data.Load(fmt);
                Items.Add(data);
            }

            if (item.Key == CAS_DOKLADY_END)
                return;
        }


        throw new Exception("Neočekávaný konec souboru !!!");
    }
}
