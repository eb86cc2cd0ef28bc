/*
 * Record array of G2 fault records, tagged with the VuFaultRecord record type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuFaultRecordArray : ValbevoRecordArray<ValbevoVuFaultRecord_G2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuFaultRecord;
    }
}
