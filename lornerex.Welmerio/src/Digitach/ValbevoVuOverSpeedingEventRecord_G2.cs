/*
 * Overspeeding event record read as event type, record purpose, 4-byte begin and end times,
 * maximum speed, average speed, one card number with generation for the driver slot at begin, and
 * a similar events count. Unlike the G2 event record, it has only one card slot and no
 * manufacturer-specific data.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ValbevoVuOverSpeedingEventRecord_G2 : ValbevoRecordArrayItem
{
    [UI.bbTreezProperty]
    public ValbevoEventFaultType EventType = new ValbevoEventFaultType();
    [UI.bbTreezProperty]
    public ValbevoEventFaultRecordPurpose EventRecordPurpose = new ValbevoEventFaultRecordPurpose();
    [UI.bbTreezProperty]
    public ValbevoTimeReal EventBeginTime = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoTimeReal EventEndTime = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoSpeedMax MaxSpeedValue = new ValbevoSpeedMax();
    [UI.bbTreezProperty]
    public ValbevoSpeedAverage AverageSpeedValue = new ValbevoSpeedAverage();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CardNumberAndGenDriverSlotBegin = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezProperty]
    public ValbevoSimilarEventsNumber SimilarEventsNumber = new ValbevoSimilarEventsNumber();
    /// <summary>
    /// expectedLength is not checked; the speed values are read between the end time and the card
    /// number.
    /// </summary>
    public override void LoadFromStream(Stream stream, int expectedLength)
    {
        EventType.LoadFromStream(stream);
        EventRecordPurpose.LoadFromStream(stream);
        EventBeginTime.LoadFromStream(stream, 4);
        EventEndTime.LoadFromStream(stream, 4);
        MaxSpeedValue.LoadFromStream(stream);
        AverageSpeedValue.LoadFromStream(stream);
        CardNumberAndGenDriverSlotBegin.LoadFromStream(stream);
        SimilarEventsNumber.LoadFromStream(stream);
    }
    public override string ToString()
    {
        // The display string is a fixed label with a trailing space and no field values.
        return "Digitach.VuOverSpeedingEventRecord_G2: ";
    }
}
