/*
 * Record array of current date and time items, tagged with the CurrentDateTime record type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoCurrentDateTimeRecordArray : ValbevoRecordArray<ValbevoCurrentDateTime>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.CurrentDateTime;
    }
}
