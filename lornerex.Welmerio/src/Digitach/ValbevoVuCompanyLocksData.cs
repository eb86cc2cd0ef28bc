/*
 * Reads a one-byte lock count, then that many company lock records one after another, so the count
 * is at most 255.
 */
using System.Collections.Generic;
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;


public class ValbevoVuCompanyLocksData
{
    public byte                             NoOfLocks;
    [bbTreezMember] public  List<ValbevoVuCompanyLocksRecord>   VuCompanyLocksRecords = new List<ValbevoVuCompanyLocksRecord>();

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out NoOfLocks);
        // A count of zero reads no records. Records are appended, so loading twice into one
        // instance keeps the earlier records.
        for (int i = 1; i <= NoOfLocks; i++)
        {
            ValbevoVuCompanyLocksRecord o = new ValbevoVuCompanyLocksRecord();
            o.LoadFromStream(stream);
            VuCompanyLocksRecords.Add(o);
        }
    }
}
