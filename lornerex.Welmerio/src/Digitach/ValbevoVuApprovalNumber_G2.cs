/*
 * Reads a fixed 16-byte field and converts it to a string through the shared utility. ToString
 * returns that string.
 */
using lornerex.Welmerio.Digitach;

namespace lornerex.Welmerio.Digitach;
public class ValbevoVuApprovalNumber_G2 // 16 Value
{
    public string Value = string.Empty;

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadBytes(stream, out var bytes, 16);
        Value = dtDigitachUtils.dtStringFromArray(bytes);
    }
    public override string ToString()
    {
        return Value;
    }
}
