/*
 * Record array of detailed speed blocks, tagged with the VuDetailedSpeedBlock record type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuDetailedSpeedBlockRecordArray : ValbevoRecordArray<ValbevoVuDetailedSpeedBlock>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.VuDetailedSpeedBlock;
    }
}
