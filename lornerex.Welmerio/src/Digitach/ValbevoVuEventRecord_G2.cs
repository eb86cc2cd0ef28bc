/*
 * Vehicle unit event record read field by field: event type, record purpose, begin and end times,
 * four card numbers with generation, a similar events count, and manufacturer-specific data. There
 * is no FromG1 converter, so instances are only filled by loading from a stream. The reads follow
 * one another with no length checks, so a change in field order or size shifts every field after
 * it.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoVuEventRecord_G2 : ValbevoRecordArrayItem
{
    [UI.bbTreezProperty]
    public ValbevoEventFaultType EventType = new ValbevoEventFaultType();
    [UI.bbTreezProperty]
    public ValbevoEventFaultRecordPurpose EventRecordPurpose = new ValbevoEventFaultRecordPurpose();
    [UI.bbTreezProperty]
    public ValbevoTimeReal EventBeginTime = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoTimeReal EventEndTime = new ValbevoTimeReal();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CardNumberAndGenDriverSlotBegin = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CardNumberAndGenCodriverSlotBegin = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CardNumberAndGenDriverSlotEnd = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CardNumberAndGenCodriverSlotEnd = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezProperty]
    public ValbevoSimilarEventsNumber SimilarEventsNumber = new ValbevoSimilarEventsNumber();
    [UI.bbTreezMember]
    public ValbevoManufacturerSpecificEventFaultData ManufacturerSpecificEventFaultData = new ValbevoManufacturerSpecificEventFaultData();
    /// <summary>
    /// expectedLength is not checked, and the sequence below alone decides how many bytes are
    /// consumed.
    /// </summary>
    public override void LoadFromStream(Stream stream, int expectedLength)
    {
        EventType.LoadFromStream(stream);
        EventRecordPurpose.LoadFromStream(stream);
        EventBeginTime.LoadFromStream(stream, 4);
        EventEndTime.LoadFromStream(stream, 4);
        // The four card slots are read in a fixed order: driver at begin, codriver at begin,
        // driver at end, codriver at end.
        CardNumberAndGenDriverSlotBegin.LoadFromStream(stream);
        CardNumberAndGenCodriverSlotBegin.LoadFromStream(stream);
        CardNumberAndGenDriverSlotEnd.LoadFromStream(stream);
        CardNumberAndGenCodriverSlotEnd.LoadFromStream(stream);
        // The similar events count comes after the card numbers and before the manufacturer code
        // and its three error bytes.
        SimilarEventsNumber.LoadFromStream(stream);
        ManufacturerSpecificEventFaultData.LoadFromStream(stream);
    }
    public override string ToString()
    {
        // Shows the begin time and the event type; a null event type adds nothing to the string.
        return "VuEventRecord_G2:" + EventBeginTime.ToString() + ", v:" + EventType?.ToString();
    }
}
