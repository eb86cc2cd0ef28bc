/*
 * Holds one named report image as its raw encoded bytes plus a System.Drawing.Image that is
 * decoded only when first needed. It writes and reads itself as a key/value block through
 * bbPropStreamFormatter. SaveToStream emits a begin marker, the name, the bytes and an end marker.
 * LoadFromStream reads pairs until it meets that end marker, so the same stream can go on with the
 * next block. GetImage decodes Data on first use and keeps the result in img.
 */
using System.Drawing;
using System.IO;
using lornerex.IO;

namespace lornerex.Libs.Report;

/// <summary>
/// Jednotlivý obrázek
/// </summary>
public class bbReportImage
{
    
    /// <summary>
    /// jméno
    /// </summary>
    private string _name = bbReportConsts.imageConsts.DEFAULT.ToString();
    /// <summary>
    /// data (serializovaný obrázek)
    /// </summary>
    private byte[] _imageData;
    /// <summary>
    /// obrázek
    /// </summary>
    public Image img;

    public string Name
    {
        set { _name = value; }
        get { return _name; }
    }

    public byte[] Data
    {
        set { _imageData = value; }
        get { return _imageData; }
    }

    /// <summary>
    /// Uloží do streamu.
    /// </summary>
    /// <param name="stream">cílový stream</param>
    public virtual void SaveToStream(Stream stream)
    {
        using (bbPropStreamFormatter sp = new bbPropStreamFormatter(stream))
        {
            // The image begin value is what the list loader checks before handing the stream to
            // LoadFromStream.
            sp.WriteValue(bbReportConsts.keyBegin, bbReportConsts.valueImage);
            sp.WriteValue(bbReportConsts.keyName, Name);
            sp.WriteValue(bbReportConsts.keyImageData, Data);
            sp.WriteValue(bbReportConsts.keyEnd, null);
        }
    }

    /// <summary>
    /// Nahraje ze streamu.
    /// </summary>
    /// <param name="stream">zdrojový stream</param>
    public virtual void LoadFromStream(Stream stream)
    {
        using (bbPropStreamFormatter sp = new bbPropStreamFormatter(stream))
        {
            while (!sp.Eof)
            {
                string key = sp.ReadKey();
                object pvalue = sp.ReadValue().Value;
                // Keys other than name, data and end, including the begin marker, are read and
                // ignored.
                if (key == bbReportConsts.keyName)
                {
                    Name = (string)pvalue;
                }

                if (key == bbReportConsts.keyImageData)
                {
                    Data = (byte[])pvalue;
                }

                if (key == bbReportConsts.keyEnd)
                {
                    return;
                }
            }
        }
    }

    public override string ToString()
    {
        return this.Name;
    }

    public Image GetImage()
    {
        // Decoding is cached: setting Data afterwards leaves an already decoded img unchanged.
        if (this.img == null)
        {
            this.img = Image.FromStream(new MemoryStream(this._imageData));
        }

        return img;
    }
}
