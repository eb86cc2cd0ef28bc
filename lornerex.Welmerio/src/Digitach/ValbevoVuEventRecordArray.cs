/*
 * Record array of G2 event records, tagged with the VuEventRecord record type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuEventRecordArray : ValbevoRecordArray<ValbevoVuEventRecord_G2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuEventRecord;
    }
}
