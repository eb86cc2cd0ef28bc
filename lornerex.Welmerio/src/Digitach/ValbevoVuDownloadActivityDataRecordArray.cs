/*
 * Record array of G2 download activity records, tagged with the VuDownloadActivityData record
 * type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuDownloadActivityDataRecordArray : ValbevoRecordArray<ValbevoVuDownloadActivityData_G2>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuDownloadActivityData;
    }
}
