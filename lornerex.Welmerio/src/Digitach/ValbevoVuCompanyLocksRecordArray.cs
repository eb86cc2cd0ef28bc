/*
 * Record array of G2 company lock records, tagged with the VuCompanyLocksRecord record type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuCompanyLocksRecordArray : ValbevoRecordArray<ValbevoVuCompanyLocksRecord_G2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuCompanyLocksRecord;
    }
}
