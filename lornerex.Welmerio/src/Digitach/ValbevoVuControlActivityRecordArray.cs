/*
 * Record array of G2 control activity records, tagged with the VuControlActivityRecord record
 * type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuControlActivityRecordArray : ValbevoRecordArray<ValbevoVuControlActivityRecord_G2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuControlActivityRecord;
    }
}
