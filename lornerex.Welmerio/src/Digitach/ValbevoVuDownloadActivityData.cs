/*
 * Reads one download record in stream order: a 4-byte downloading time, a full card number, then a
 * 36-byte trimmed company or workshop name.
 */
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;


public class ValbevoVuDownloadActivityData
{
    [bbTreezProperty] public    ValbevoTimeReal         DownloadingTime         =  new ValbevoTimeReal();
    [bbTreezMember]   public    ValbevoFullCardNumber   FullCardNumber          =  new ValbevoFullCardNumber();
    [bbTreezProperty] public    ValbevoName             CompanyOrWorkshopName   =  new ValbevoName();

    /// <summary>
    /// The three reads depend on this order because the stream has no separators between fields.
    /// </summary>
    public void LoadFromStream(Stream stream)
    {
        DownloadingTime.LoadFromStream(stream, 4);
        FullCardNumber.LoadFromStream(stream);
        CompanyOrWorkshopName.LoadFromStream(stream);
    }
}
