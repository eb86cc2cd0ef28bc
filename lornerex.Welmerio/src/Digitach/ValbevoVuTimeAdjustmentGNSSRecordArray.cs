/*
 * Record array of GNSS time adjustment records, tagged with the VuTimeAdjustmentGNSSRecord record
 * type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuTimeAdjustmentGNSSRecordArray : ValbevoRecordArray<ValbevoVuTimeAdjustmentGNSSRecord>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuTimeAdjustmentGNSSRecord;
    }
}
