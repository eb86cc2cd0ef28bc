/*
 * Record array of card slot status items, tagged with the CardSlotsStatus record type.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoCardSlotsStatusRecordArray : ValbevoRecordArray<ValbevoCardSlotsStatus>
{
    public override ValbevoRecordType GetRecordType()
    {
        return ValbevoRecordType.CardSlotsStatus;
    }
}
