/*
 * Reads a name as one code page byte and 35 text bytes, decodes the text with that code page and
 * keeps it with surrounding whitespace removed. ToString returns that trimmed text.
 */
using System;
using System.IO;
using lornerex.UI;

namespace lornerex.Welmerio.Digitach;


public class ValbevoName
{
    public byte    CodePage;
    public string  Name                = string.Empty;

    public void Assign(ValbevoName o)
    {
        CodePage = o.CodePage;
        Name     = o.Name;
    }

    public void LoadFromStream(Stream stream)
    {
        byte[] b;

        dtDigitachUtils.dtReadByte(stream, out CodePage);

        dtDigitachUtils.dtReadBytes(stream, out b, 35);
        // Trim runs after decoding, so padding anywhere in the fixed 35-byte field is dropped from
        // both ends and a fully padded field becomes an empty string.
        Name = dtDigitachUtils.dtStringFromArray(b, CodePage).Trim();
    }

    public override string ToString()
    {
        return Name;
    }
}
