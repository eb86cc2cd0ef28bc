/*
 * Keeps a report's images as a list and nests their stream blocks inside one list block. The block
 * is a begin marker, then for each image a marker key followed by that image's own block on the
 * same stream, then an end marker. LoadFromStream mirrors this and hands the stream to a new
 * bbReportImage whenever it sees the marker followed by the image begin value. LoadImage adds an
 * image from a file, and GetImage looks one up by name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using lornerex.IO;

namespace lornerex.Libs.Report;

/// <summary>
/// Seznam obrázků reportu s uložením do streamu a načtením ze streamu
/// </summary>
public class bbReportImages : List<bbReportImage>
{
    /// <summary>
    /// Uloží do streamu.
    /// </summary>
    /// <param name="stream">cílový stream</param>
    public virtual void SaveToStream(Stream stream)
    {
        using (bbPropStreamFormatter sp = new bbPropStreamFormatter(stream))
        {
            sp.WriteValue(bbReportConsts.keyBegin, bbReportConsts.valueImages);
            foreach (bbReportImage img in this)
            {
                sp.WriteValue(bbReportConsts.keyImage, null);
                // The image writes through its own formatter on the shared stream, so its block
                // sits between this marker and the next pair written here.
                img.SaveToStream(stream);
            }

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
                if (key == bbReportConsts.keyImage)
                {
                    // Reads the image's begin pair. Only a block whose value equals the image
                    // begin value is loaded; otherwise that pair is consumed and nothing is added.
                    sp.ReadKey();
                    if (sp.ReadValue().AsString == bbReportConsts.valueImage)
                    {
                        bbReportImage img = new bbReportImage();
                        img.LoadFromStream(stream);
                        Add(img);
                    }
                }

                if (key == bbReportConsts.keyEnd)
                {
                    return;
                }
            }
        }
    }

    public void LoadImage(string FileName)
    {
        bbReportImage img = new bbReportImage();
        img.Name = Path.GetFileName(FileName);
        img.Data = File.ReadAllBytes(FileName);
        // The image is decoded before Add, so a file that cannot be read or decoded throws and is
        // never added to the list.
        img.img = Image.FromStream(new MemoryStream(img.Data));
        Add(img);
    }

    public Image GetImage(string name)
    {
        foreach (bbReportImage img in this)
        {
            // The first image with a matching name wins; the method returns null when none
            // matches.
            if (img.Name == name)
            {
                return img.GetImage();
            }
        }

        return null;
    }
}
