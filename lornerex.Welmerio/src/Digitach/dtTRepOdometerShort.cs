/*
 * Reads a 3-byte big-endian odometer value into a uint. The midnight odometer type reuses this
 * reading and formatting unchanged.
 */
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;


public class ValbevoOdometerShort : ValbevoRecordArrayItem
{
    public  uint Value;

    public  void Assign(ValbevoOdometerShort o)
    {
        Value = o.Value;
    }



    public override string ToString()
    {
        return Value.ToString();
    }

    public override void LoadFromStream(Stream stream, int size = 0)
    {
        byte b, c, d;

        dtDigitachUtils.dtReadByte(stream, out b);
        dtDigitachUtils.dtReadByte(stream, out c);
        dtDigitachUtils.dtReadByte(stream, out d);

        // The first byte is the most significant. For example, bytes 0x01 0x02 0x03 give 65536 +
        // 512 + 3 = 66051. The largest value is 16777215, and the size argument is ignored.
        Value = (uint) b << 16 | (uint) c << 8 | d;
    }
}

public class ValbevoOdometerValueMidnight : ValbevoOdometerShort
{}
