/*
 * Reads a one-byte control count, then that many control activity records in sequence, which caps
 * the list at 255 entries.
 */
using System.Collections.Generic;
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;


public class ValbevoVuControlActivityData
{
    public byte                                     NoOfControls;
    [bbTreezMember] public  List<ValbevoVuControlActivityRecord>    VuControlActivityRecords = new List<ValbevoVuControlActivityRecord>();

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out NoOfControls);
        // With a count of zero the loop body never runs. Each call appends to the existing list
        // instead of replacing it.
        for (int i = 1; i <= NoOfControls; i++)
        {
            ValbevoVuControlActivityRecord o = new ValbevoVuControlActivityRecord();
            o.LoadFromStream(stream);
            VuControlActivityRecords.Add(o);
        }
    }
}
