/*
 * Holds one ability byte read from the stream, which ToString prints as a decimal number.
 */
namespace lornerex.Welmerio.Digitach;
// 1 Value 
public class ValbevoVuAbility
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
