/*
 * Describes one named text style as a bbFont description plus a System.Drawing.Font built from it
 * and cached. Its stream block is a begin marker, a font marker followed by the font's own block
 * on the same stream, the name and an end marker. LoadFromStream reads into the existing bbFont.
 * PrepareFont rebuilds the cached font and disposes the previous one.
 */
using System.Drawing;
using System.IO;
using lornerex.IO;

namespace lornerex.Libs.Report;

public class bbReportStyle
{
    private bbFont _font = new();
    private string _name = bbReportConsts.styleConsts.DEFAULT.ToString();
    private Font _preparedFont;

    public bbFont Font
    {
        set { _font = value; }
        get { return _font; }
    }

    public string Name
    {
        set { _name = value; }
        get { return _name; }
    }

    public override string ToString()
    {
        // Gives the name, font name and size separated by single spaces.
        return _name + ' ' + _font.Name + ' ' + _font.Size.ToString();
    }


    /// <summary>
    /// Uloží do streamu.
    /// </summary>
    /// <param name="stream">cílový stream</param>
    public void SaveToStream(Stream stream)
    {
        using (bbPropStreamFormatter sp = new bbPropStreamFormatter(stream))
        {
            sp.WriteValue(bbReportConsts.keyBegin, bbReportConsts.valueStyle);
            sp.WriteValue(bbReportConsts.keyFont, null);
            // The font writes its own block directly between the font marker and the name pair,
            // which is the order LoadFromStream expects.
            _font.SaveToStream(stream);
            sp.WriteValue(bbReportConsts.keyStyleName, _name);
            sp.WriteValue(bbReportConsts.keyEnd, null);
        }
    }

    /// <summary>
    /// Nahraje ze streamu.
    /// </summary>
    /// <param name="stream">zdrojový stream</param>
    public void LoadFromStream(Stream stream)
    {
        using (bbPropStreamFormatter sp = new bbPropStreamFormatter(stream))
        {
            while (!sp.Eof)
            {
                string key = sp.ReadKey();
                object pvalue = sp.ReadValue().Value;
                if (key == bbReportConsts.keyFont)
                {
                    // Loads into the current bbFont instance rather than a new one.
                    _font.LoadFromStream(stream);
                }

                if (key == bbReportConsts.keyStyleName)
                {
                    _name = (string)pvalue;
                }

                if (key == bbReportConsts.keyEnd)
                {
                    return;
                }
            }
        }
    }

    public Font PreparedFont => _preparedFont;

    public void PrepareFont(bbReportItemDocument doc)
    {
        if (_preparedFont != null)
        {
            // Disposing the old font invalidates any reference handed out through PreparedFont
            // before this call.
            _preparedFont.Dispose();
        }
        _preparedFont = this._font.GetFont();
    }
}
