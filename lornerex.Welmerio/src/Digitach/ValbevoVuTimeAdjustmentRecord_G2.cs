/*
 * Time adjustment record made of the old and new times, each read as 4 bytes, then the workshop
 * name, workshop address, and workshop card number with generation, read in that order. Unlike the
 * GNSS variant, it also identifies the workshop.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoVuTimeAdjustmentRecord_G2 : ValbevoRecordArrayItem
{
    [UI.bbTreezProperty]
    public ValbevoTimeReal oldTimeValue = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoTimeReal newTimeValue = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoName workshopName = new ValbevoName();
    [UI.bbTreezProperty]
    public ValbevoAddress workshopAddress = new ValbevoAddress();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration workshopCardNumberAndGeneration = new ValbevoFullCardNumberAndGeneration();
    /// <summary>
    /// The size argument is not used. Its -1 default applies only when the call is made through
    /// this type, because C# takes default values from the type the method is called through.
    /// </summary>
    public override void LoadFromStream(Stream stream, int size = -1)
    {
        oldTimeValue.LoadFromStream(stream, 4);
        newTimeValue.LoadFromStream(stream, 4);
        workshopName.LoadFromStream(stream);
        workshopAddress.LoadFromStream(stream);
        workshopCardNumberAndGeneration.LoadFromStream(stream);
    }
    public override string ToString()
    {
        // Fixed label with no field values.
        return "Digitach.ValbevoVuTimeAdjustmentRecord_G2";
    }
}
