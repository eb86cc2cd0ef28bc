/*
 * Record array of G2 overspeeding event records, tagged VuOverSpeedingEventRecord.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuOverspeedingEventRecordArray : ValbevoRecordArray<ValbevoVuOverSpeedingEventRecord_G2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuOverSpeedingEventRecord;
    }
}
