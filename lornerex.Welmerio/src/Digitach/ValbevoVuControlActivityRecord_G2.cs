/*
 * Control activity record made of a control type, a control time, the control card number with
 * generation, and the begin and end times of the download period, read in that order. Each of the
 * three times is read as 4 bytes. FromG1 converts a first-generation record; only the card number
 * changes form.
 */
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoVuControlActivityRecord_G2 : ValbevoRecordArrayItem
{
    /// <summary>
    /// The card number is wrapped with generation 1, and all other fields are taken over from the
    /// G1 record as they are.
    /// </summary>
    public static ValbevoVuControlActivityRecord_G2 FromG1(ValbevoVuControlActivityRecord g1)
    {
        return new ValbevoVuControlActivityRecord_G2()
        {
            ControlType = g1.ControlType,
            ControlTime = g1.ControlTime,
            ControlCardNumberAndGeneration = ValbevoFullCardNumberAndGeneration.FromG1(g1.ControlCardNumber),
            DownloadPeriodBeginTime = g1.DownloadPeriodBeginTime,
            DownloadPeriodEndTime = g1.DownloadPeriodEndTime
        };
    }

    [UI.bbTreezProperty]
    public ValbevoControlType ControlType = new ValbevoControlType();
    [UI.bbTreezProperty]
    public ValbevoTimeReal ControlTime = new ValbevoTimeReal();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration ControlCardNumberAndGeneration = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezProperty]
    public ValbevoTimeReal DownloadPeriodBeginTime = new ValbevoTimeReal();
    [UI.bbTreezProperty]
    public ValbevoTimeReal DownloadPeriodEndTime = new ValbevoTimeReal();
    /// <summary>
    /// The size argument is not used; the stream position advances only by what the field loaders
    /// read.
    /// </summary>
    public override void LoadFromStream(Stream stream, int size)
    {
        ControlType.LoadFromStream(stream);
        ControlTime.LoadFromStream(stream, 4);
        ControlCardNumberAndGeneration.LoadFromStream(stream);
        DownloadPeriodBeginTime.LoadFromStream(stream, 4);
        DownloadPeriodEndTime.LoadFromStream(stream, 4);
    }
    /// <summary>
    /// Only the control time appears in the display string.
    /// </summary>
    public override string ToString()
    {
        return "ControlTime:" + ControlTime.ToString();
    }
}
