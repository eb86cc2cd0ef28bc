/*
 * Record array of downloadable period items, tagged with the VuDownloadablePeriod record type.
 */
namespace lornerex.Welmerio.Digitach;
public class ValbevoVuDownloadablePeriodRecordArray : ValbevoRecordArray<ValbevoVuDownloadablePeriod>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuDownloadablePeriod;
    }
}
