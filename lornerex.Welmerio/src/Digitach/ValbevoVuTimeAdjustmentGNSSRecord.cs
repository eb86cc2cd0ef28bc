/*
 * GNSS time adjustment record made of an old time and a new time, each read as 4 bytes in that
 * order. The length argument is not used, and ToString prints only a fixed label.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoVuTimeAdjustmentGNSSRecord : ValbevoRecordArrayItem
{
    [UI.bbTreezProperty]
    public ValbevoTimeReal oldTimeValue = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoTimeReal newTimeValue = new ValbevoTimeReal();
    public override void LoadFromStream(Stream stream, int expectedLength)
    {
        oldTimeValue.LoadFromStream(stream, 4);
        newTimeValue.LoadFromStream(stream, 4);
    }
    public override string ToString()
    {
        return "oldTimeValue: ";
    }
}
