/*
 * Vehicle unit fault record with the same field order as the G2 event record, except that it has
 * no similar events count. It is read as type, purpose, 4-byte begin and end times, four card
 * numbers with generation, then manufacturer-specific data. The fields are read one after another
 * with no length checks.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoVuFaultRecord_G2 : ValbevoRecordArrayItem
{
    [UI.bbTreezProperty]
    public ValbevoEventFaultType FaultType = new ValbevoEventFaultType();
    [UI.bbTreezProperty]
    public ValbevoEventFaultRecordPurpose FaultRecordPurpose = new ValbevoEventFaultRecordPurpose();
    [UI.bbTreezProperty]
    public ValbevoTimeReal FaultBeginTime = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoTimeReal FaultEndTime = new ValbevoTimeReal();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CardNumberAndGenDriverSlotBegin = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CardNumberAndGenCodriverSlotBegin = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CardNumberAndGenDriverSlotEnd = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration CardNumberAndGenCodriverSlotEnd = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezMember]
    public ValbevoManufacturerSpecificEventFaultData ManufacturerSpecificEventFaultData = new ValbevoManufacturerSpecificEventFaultData();
    /// <summary>
    /// The size argument is not used; the manufacturer-specific data follows directly after the
    /// last card number.
    /// </summary>
    public override void LoadFromStream(Stream stream, int size)
    {
        FaultType.LoadFromStream(stream);
        FaultRecordPurpose.LoadFromStream(stream);
        FaultBeginTime.LoadFromStream(stream, 4);
        FaultEndTime.LoadFromStream(stream, 4);
        // Card slot order is driver at begin, codriver at begin, driver at end, codriver at end.
        CardNumberAndGenDriverSlotBegin.LoadFromStream(stream);
        CardNumberAndGenCodriverSlotBegin.LoadFromStream(stream);
        CardNumberAndGenDriverSlotEnd.LoadFromStream(stream);
        CardNumberAndGenCodriverSlotEnd.LoadFromStream(stream);
        ManufacturerSpecificEventFaultData.LoadFromStream(stream);
    }
    public override string ToString()
    {
        // Shows the fault begin time and the fault type; a null type adds nothing.
        return "Digitach.VuFaultRecord_G2:" + FaultBeginTime.ToString() + ", v:" + FaultType?.ToString();
    }
}
