/*
 * Reads an extended serial number in a fixed order: a 32-bit serial, a 16-bit month/year word, an
 * equipment type and a manufacturer code. The month/year word is then converted in place from
 * packed decimal digits to a plain number. The vehicle unit subclass reuses this layout without
 * changes.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoExtendedSerialNumber_G2
{
    public ValbevoExtendedSerialNumber_G2()
    {
    }

    public void LoadFromStream(Stream stream)
    {
        dtDigitachUtils.dtReadDWord(stream, out serialNumber);
        dtDigitachUtils.dtReadWord(stream, out monthYear);
        _type.LoadFromStream(stream);
        manufacturerCode.LoadFromStream(stream);
        // Each 4-bit nibble of the raw word is taken as one decimal digit, so raw 0x1224 becomes
        // 1224.
        var thousands = (monthYear & 0xF000) >> 12;
        var hundreds = (monthYear & 0xF00) >> 8;
        var tens = (monthYear & 0xF0) >> 4;
        var ones = (monthYear & 0xF) >> 0;
        monthYear = (ushort)(thousands * 1000 + hundreds * 100 + tens * 10 + ones);
    }
    [UI.bbTreezProperty]
    public uint serialNumber;
    [UI.bbTreezProperty]
    public ushort monthYear;
    [UI.bbTreezProperty]
    public ValbevoEquipmentType _type = new ValbevoEquipmentType();
    [UI.bbTreezProperty]
    public ValbevoManufacturerCode manufacturerCode = new ValbevoManufacturerCode();
}
public class ValbevoVuSerialNumber_G2 : ValbevoExtendedSerialNumber_G2
{
    public ValbevoVuSerialNumber_G2() { }
}
