/*
 * Record array of G2 time adjustment records, tagged VuTimeAdjustmentRecord.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuTimeAdjustmentRecordArray : ValbevoRecordArray<ValbevoVuTimeAdjustmentRecord_G2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuTimeAdjustmentRecord;
    }
}
