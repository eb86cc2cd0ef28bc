/*
 * Holds a driver's shift records as a flat list, searched linearly by time. Add ignores a second
 * record with the same time and the same begin/end flag.
 */
using System;
using System.Collections.Generic;
using lornerex.App;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Core.PCSCCards;
using static lornerex.Welmerio.Core.PCSCCards.AetrRecordConst01;

namespace lornerex.Welmerio.Data;

public class bbDataIVRidicSmeny
{
    public List<AetrSmena> Items = new List<AetrSmena>();
    
    public static bbVersionText v001 = new bbVersionText("<ivridicsmeny.v001>", STATECONTROL_VERSION_ID);

    public AetrSmena Find(DateTime CAS)
    {
        foreach (var item in Items)
            if (item.Cas == CAS)
                return item;
        return null;
    }

    public AetrSmena Find(DateTime CAS, bool begin)
    {
        foreach (var item in Items)
            if (item.Cas == CAS && item.Begin == begin)
                return item;
        return null;
    }

    /// <summary>
    /// The new AetrSmena gets NULL_CARDID. Its Begin flag, which AetrSmena derives, decides the
    /// duplicate check. A begin and an end at the same time can both exist.
    /// </summary>
    public void Add(DateTime CAS, string TYP, string STATECODE)
    {
        var item = new AetrSmena(CAS, TYP, STATECODE, NULL_CARDID);
        if (Find(CAS, item.Begin) != null)
            return;
        Items.Add(item);
    }
}
