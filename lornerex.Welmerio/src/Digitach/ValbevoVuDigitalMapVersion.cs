/*
 * Reads a fixed 12-byte field into a string through the shared utility and returns it from
 * ToString.
 */
namespace lornerex.Welmerio.Digitach;
public class ValbevoVuDigitalMapVersion // 12 Value
{
    public string Value = string.Empty;

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadBytes(stream, out var bytes, 12);
        Value = dtDigitachUtils.dtStringFromArray(bytes);
    }
    public override string ToString()
    {
        return Value;
    }
}
