/*
 * Download activity record made of a downloading time read as 4 bytes, a card number with
 * generation, and a company or workshop name, read in that order. FromG1 builds it from a
 * first-generation record and wraps that record's card number with generation 1.
 */
using lornerex.Welmerio.Digitach;
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.Digitach;
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public class ValbevoVuDownloadActivityData_G2 : ValbevoRecordArrayItem
{
    public static ValbevoVuDownloadActivityData_G2 FromG1(ValbevoVuDownloadActivityData g1)
    {
        return new ValbevoVuDownloadActivityData_G2()
        {
            DownloadingTime = g1.DownloadingTime,
            FullCardNumberAndGeneration = ValbevoFullCardNumberAndGeneration.FromG1(g1.FullCardNumber),
            CompanyOrWorkshopName = g1.CompanyOrWorkshopName
        };
    }

    [UI.bbTreezProperty]
    public ValbevoTimeReal DownloadingTime = new ValbevoTimeReal();
    [UI.bbTreezMember]
    public ValbevoFullCardNumberAndGeneration FullCardNumberAndGeneration = new ValbevoFullCardNumberAndGeneration();
    [UI.bbTreezProperty]
    public ValbevoName CompanyOrWorkshopName = new ValbevoName();

    /// <summary>
    /// The size argument is not used, so the record length comes only from the three field loaders.
    /// </summary>
    public override void LoadFromStream(Stream stream, int size)
    {
        DownloadingTime.LoadFromStream(stream, 4);
        FullCardNumberAndGeneration.LoadFromStream(stream);
        CompanyOrWorkshopName.LoadFromStream(stream);
    }
    /// <summary>
    /// Only the downloading time appears in the display string.
    /// </summary>
    public override string ToString()
    {
        return "DownloadingTime:" + DownloadingTime.ToString();
    }

}
