using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;

/// <summary>
/// Same 36-byte layout as ValbevoName: one code page byte and 35 text bytes. Here the decoded text is
/// kept as it is, with no trim.
/// </summary>
public class ValbevoAddress
{
    public  byte    CodePage;
    public  string  Adresa      =  string.Empty;

    public void Assign(ValbevoAddress o)
    {
        CodePage = o.CodePage;
        Adresa   = o.Adresa;
    }

    public void LoadFromStream(Stream stream)
    {
        byte[] b;

        dtDigitachUtils.dtReadByte(stream, out CodePage);

        dtDigitachUtils.dtReadBytes(stream, out b, 35);
        Adresa = dtDigitachUtils.dtStringFromArray(b, CodePage);
    }

    public override string ToString()
    {
        return Adresa;
    }
}
