/*
 * Reads and writes a one-byte type tag followed by a date.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoDataTransferRequestDay
{
    public byte Typ;
    public ValbevoTimeReal Date = new ValbevoTimeReal();
    public void LoadFromStream(Stream s)
    {
        dtDigitachUtils.dtReadByte(s, out Typ);
        // Only tags 1, 2 and 3 are accepted; any other tag throws before the date is read.
        if (Typ == 1 || Typ == 2 || Typ == 3)
        {
            // The date is read as a 4-byte value.
            Date.LoadFromStream(s, 4);
        }
        else
        {
            throw new Exception("Wrong field ValbevoDataTransferRequestDay.Typ #147!");
        }
    }
    public void SaveToStream(Stream s)
    {
        dtDigitachUtils.dtByteToStream(s, Typ);
        Date.SaveToStream(s);
    }
}
