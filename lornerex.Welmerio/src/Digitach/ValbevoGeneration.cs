/*
 * Holds a single generation byte read from the stream and printed as a decimal number.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoGeneration
{
    public byte Value;
    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadByte(stream, out Value);
    }
    public override string ToString()
    {
        return Value.ToString();
    }
}
