/*
 * Reads a manufacturer code followed by exactly three bytes of manufacturer-specific error code.
 * The read assigns a new array to the error code field, replacing the preallocated one.
 */
namespace lornerex.Welmerio.Digitach;

public class ValbevoManufacturerSpecificEventFaultData
{
    [UI.bbTreezProperty]
    public ValbevoManufacturerCode manufacturerCode = new ValbevoManufacturerCode();
    [UI.bbTreezProperty]
    public byte[] manufacturerSpecificErrorCode = new byte[3]; // size = 3 

    public void LoadFromStream(Stream stream)
    {
        manufacturerCode.LoadFromStream(stream);
        dtDigitachUtils.dtReadBytes(stream, out manufacturerSpecificErrorCode, 3);
    }
}
