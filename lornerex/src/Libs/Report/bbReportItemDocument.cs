/*
 * Represents one report page that is also the root item. It carries paper size, drawing unit,
 * scale and grid settings, a list of text styles and its own image list, and it links to an owning
 * bbReport for page count and fallback images. Paint and PrepareSizes first measure the edit
 * button size from the current transform and prepare the style fonts, then defer to the base item.
 * Save and load use nested key/value blocks on one stream, where marker keys hand the stream to
 * the base item, each style and the image list in turn. Print centres the page on the printable
 * area and paints it in print mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;

namespace lornerex.Libs.Report;
using Graphics = System.Drawing.Graphics;

/// <summary>
/// ReportItem který reprezentuje Document.
/// </summary>
[Serializable]
public class bbReportItemDocument : bbReportItem
{
    private bbReport _report;
    [NonSerialized]
    private object _tag;
    [NonSerialized]
    private int _pageNumber;
    /// <summary>
    /// Print area defaults. In edit mode, Paint outlines a rectangle of this size at Left, Top.
    /// </summary>
    private float _printWidth = 180f;
    private float _printHeight = 270f;
    /// <summary>
    /// Starts at 2 and is replaced by PrepareGraphics on every Paint, PrepareSizes and Calc call.
    /// It is left out of serialized data, though SaveToStream still writes it to the stream format.
    /// </summary>
    [NonSerialized]
    protected float editButtonSize = 2f;
    /// <summary>
    /// OptionalField lets older serialized data without this field load. Because no initializer
    /// runs during deserialization, the field then holds 0, which is GraphicsUnit.World; the getter
    /// maps that to Millimeter.
    /// </summary>
    [System.Runtime.Serialization.OptionalField]
    private GraphicsUnit _graphicsUnit = GraphicsUnit.Millimeter;
    /// <summary>
    /// A missing value likewise deserializes as 0, and the Scale getter turns that into 1.
    /// </summary>
    [System.Runtime.Serialization.OptionalField]
    private float _scale = 1f;
    [System.Runtime.Serialization.OptionalField]
    private double _gridSize = 1.0;
    /// <summary>
    /// obrázky ze kterých budu čerpat v reportu
    /// </summary>
    public bbReportImages Images = new bbReportImages();
    /// <summary>
    /// An empty list gets a default style in PrepareFontsAndStyles, so GetStyleFont can rely on
    /// index 0 after any painting or sizing.
    /// </summary>
    private List<bbReportStyle> _styles = new List<bbReportStyle>();

    /// <summary>
    /// Konstruktor ReportItemDocument
    /// </summary>
    public bbReportItemDocument()
    {
        // Only this constructor sets a white fill; the sized constructor below leaves FillColor at
        // its default.
        this.Align = bbReportItemAlign.Top;
        this.FillColor = Color.White;
    }

    /// <summary>
    /// Aktuálně nastavený Report ke kterému je  vazba na ReportItemDocument
    /// </summary>
    public bbReport Report
    {
        set { _report = value; }
        get { return _report; }
    }

    /// <summary>
    /// Šířka papíru v mm
    /// </summary>
    public float PrintWidth
    {
        get { return _printWidth; }
        set { _printWidth = value; }
    }

    /// <summary>
    /// výška papíru v mm
    /// </summary>
    public float PrintHeight
    {
        get { return _printHeight; }
        set { _printHeight = value; }
    }

    public override void CloneReferences(object obj, bool clonesubitems)
    {
        base.CloneReferences(obj, clonesubitems);
    }

    public object Tag
    {
        set { _tag = value; }
        get { return _tag; }
    }

    public int PageNumber
    {
        set { _pageNumber = value; }
        get { return _pageNumber; }
    }

    public int PagesCount
    {
        get
        {
            // Zero when the document is not linked to a report.
            if (this.Report != null)
            {
                return this.Report.Pages.Count;
            }
            return 0;
        }
    }

    /// <summary>
    /// Width of the edit button in world units, as last measured by PrepareGraphics.
    /// </summary>
    public float EditButtonSize => this.editButtonSize;

    /// <summary>
    /// jednotky pro kreslení
    /// </summary>
    public GraphicsUnit GraphicsUnit
    {
        get
        {
            // The replacement is stored, so later reads and SaveToStream see Millimeter.
            if (_graphicsUnit == GraphicsUnit.World)
            {
                _graphicsUnit = GraphicsUnit.Millimeter;
            }
            return _graphicsUnit;
        }
        set { _graphicsUnit = value; }
    }

    /// <summary>
    /// měřítko pro kreslení
    /// </summary>
    public float Scale
    {
        get
        {
            // A zero or negative scale is stored back as 1.
            if (_scale <= 0) { _scale = 1.0f; }
            return _scale;
        }
        set { _scale = value; }
    }

    public double GridSize
    {
        get { return _gridSize; }
        set { _gridSize = value; }
    }

    public bbReportItemDocument(float Width, float Height)
    {
        this.Align = bbReportItemAlign.Top;
        mPosition.Width = Width;
        mPosition.Height = Height;
    }

    public void PrepareGraphics(bbReportGraphics g)
    {
        // Two device points 6 pixels apart are converted to world space, and subtracting them
        // cancels any translation, leaving 6 pixels expressed in world units. Example: at 3 device
        // pixels per world unit, 6 pixels become 2 units. If g.G is null the points keep their
        // device values and the size becomes 6.
        PointF[] pts = new PointF[2] { new PointF(0, 0), new PointF(6, 0) };
        if (g.G != null)
        {
            g.G.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
        }
        this.editButtonSize = pts[1].X - pts[0].X;
    }

    public override void Paint(Graphics g, bbReportPaintParams par)
    {
        // Done before any drawing, so this pass uses the current transform and freshly prepared
        // style fonts.
        this.PrepareGraphics(new bbReportGraphics(g)); 
        this.PrepareFontsAndStyles();
        // Fast mode only fills the client rectangle with the shadow gradient and paints none of
        // the items.
        if (par.FastDrawPage)
        {
            RectangleF r = this.GetClientRect();
            using (LinearGradientBrush blur =
                   new LinearGradientBrush(r, par.Shadow, par.ShadowEnd, LinearGradientMode.ForwardDiagonal))
            {
                g.FillRectangle(blur, r);
            }
        }
        else
        {
            RectangleF sPos = mPosition;
            // On screen a transparent page still gets a white backdrop; printing leaves it
            // transparent.
            if (FillColor == Color.Transparent && !par.PrintMode)
            {
                g.FillRectangle(Brushes.White, sPos);
            }
            base.Paint(g, par);
            if (par.PaintShadow)
            {
                // The shadow is offset down and right by 2.5% of the page width, e.g. 4.5 for a
                // width of 180.
                float b = sPos.Width * 0.025f;
                sPos.X += b;
                sPos.Y += b;
                using (LinearGradientBrush blur =
                       new LinearGradientBrush(sPos, par.Shadow, par.ShadowEnd, LinearGradientMode.ForwardDiagonal))
                {
                    // Excluding the page rectangle limits the shadow to outside the page. The
                    // union afterwards adds the page area back to the clip so later drawing there
                    // is not cut off.
                    g.SetClip(mPosition, CombineMode.Exclude);
                    g.FillRectangle(blur, sPos);
                    g.SetClip(mPosition, CombineMode.Union);
                }
            }
            if (par.EditMode)
            {
                using (Pen pen = new Pen(Color.SteelBlue, 0f))
                {
                    // A pen width of 0 draws the print area outline one device pixel wide at any
                    // scale.
                    g.DrawRectangle(pen, Left, Top, _printWidth, _printHeight);
                }
            }
        }
    }

    public override void PrepareSizes(bbReportGraphics g)
    {
        // Uses the same preparation as Paint, so sizes are computed with the current edit button
        // size and fonts.
        this.PrepareGraphics(g); 
        this.PrepareFontsAndStyles();
        base.PrepareSizes(g);
    }

    /// <summary>
    /// Vytvoří jednu stránku typu ReportItemDocument z embedded resource
    /// </summary>
    /// <param name="res"></param>
    /// <returns></returns>
    public static bbReportItemDocument LoadFromResource(Byte[] res)
    {
        using (MemoryStream ms = new MemoryStream(res))
        {
            var element = new bbReportItemDocument();
            element.LoadFromStream(ms);
            return element;
        }
    }

    /// <summary>
    /// Vytvoří jednu stránku typu ReportItemDocument ze souboru
    /// </summary>
    /// <param name="filename"></param>
    /// <returns></returns>
    public static bbReportItemDocument LoadFromFile(string filename)
    {
        using (var fs = new FileStream(filename, FileMode.Open))
        {
            var element = new bbReportItemDocument();
            element.LoadFromStream(fs);
            return element;
        }
    }

    public void SaveToFile(string filename, bool dirUpLevel)
    {
        // FileMode.Create replaces any existing file of that name.
        using (FileStream fs = new FileStream(filename, FileMode.Create))
        {
            SaveToStream(fs);
            fs.Close();
        }
    }

    public PointF CalcPixelSize(Graphics g)
    {
        // Like the other Calc methods, this also refreshes editButtonSize as a side effect of
        // PrepareGraphics.
        PrepareGraphics(new bbReportGraphics(g));
        PointF[] pt = new[] { new PointF(this.Width, this.Height) };
        // Takes Width and Height as a page-space point and converts it to device pixels.
        g.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, pt);
        return pt[0];
    }

    public PointF CalcPixelToUnit(Graphics g, float X, float Y)
    {
        PrepareGraphics(new bbReportGraphics(g));
        PointF[] pt = new[] { new PointF(X, Y) };
        // Converts device pixels to page units; CalcUnitToPixel below does the reverse.
        g.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, pt);
        return pt[0];
    }

    public PointF CalcUnitToPixel(Graphics g, float X, float Y)
    {
        PrepareGraphics(new bbReportGraphics(g));
        PointF[] pt = new[] { new PointF(X, Y) };
        g.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, pt);
        return pt[0];
    }

    public void Print()
    {
        using (PrintDocument pd = new PrintDocument())
        {
            // Each PrintPage event paints this one document and never sets HasMorePages, so a
            // single page is printed.
            pd.PrintPage += (a, b) => Print(a, b);
            pd.Print();
        }
    }

    public void Print(object printDocument, PrintPageEventArgs e)
    {
        // The page unit is fixed to millimetres before the clip bounds are read, so the centring
        // below is computed in millimetres.
        e.Graphics.PageUnit = GraphicsUnit.Millimeter;
        RectangleF clip = e.Graphics.VisibleClipBounds;
        // Moves the document's centre onto the centre of the visible area. Example: a clip 210
        // wide from 0 gives X1 = 105, and a document at Left 0 with Width 180 gives X0 = 90, so TX
        // = 15.
        float X1 = clip.Left + clip.Width / 2;
        float Y1 = clip.Top + clip.Height / 2;
        float X0 = Left + Width / 2;
        float Y0 = Top + Height / 2;
        float TX = X1 - X0;
        float TY = Y1 - Y0;
        // Drops any earlier transform, so only the centring translation applies.
        e.Graphics.ResetTransform();
        e.Graphics.TranslateTransform(TX, TY);
        bbReportPaintParams par = new bbReportPaintParams();
        par.PaintShadow = false;
        par.PrintMode = true;
        Paint(e.Graphics, par);
    }

    public override void SaveToStream(Stream stream)
    {
        using (lornerex.IO.bbPropStreamFormatter sp = new lornerex.IO.bbPropStreamFormatter(stream))
        {
            // Block layout: begin marker, then a class marker followed by the base item's own
            // block, then the document fields, then each style behind a style marker, then an
            // images marker followed by the image list block, and finally an end marker.
            // LoadFromStream relies on these markers to hand the stream to nested readers.
            sp.WriteValue(bbReportConsts.keyBegin, bbReportConsts.valueDoc);
            sp.WriteValue(bbReportConsts.keyClass, null);
            base.SaveToStream(stream);
            sp.WriteValue(bbReportConsts.keyEditButtonSize, this.editButtonSize);
            sp.WriteValue(bbReportConsts.keyPrintWidth, _printWidth);
            sp.WriteValue(bbReportConsts.keyPrintHeight, _printHeight);
            sp.WriteValue(bbReportConsts.keyGridSize, _gridSize);
            // The unit is stored by enum name and parsed back with Enum.Parse, which throws on an
            // unknown name.
            sp.WriteValue(bbReportConsts.keyGraphicsUnit, _graphicsUnit.ToString());
            sp.WriteValue(bbReportConsts.keyPrintScale, _scale);
            foreach (bbReportStyle st in _styles)
            {
                sp.WriteValue(bbReportConsts.keyStyle, null);
                st.SaveToStream(stream);
            }
            sp.WriteValue(bbReportConsts.keyImages, null);
            Images.SaveToStream(stream);
            sp.WriteValue(bbReportConsts.keyEnd, null);
        }
    }

    public override void LoadFromStream(Stream stream)
    {
        // Styles are cleared first, so loaded styles replace the existing ones. A block without
        // styles leaves the list empty until PrepareFontsAndStyles adds a default.
        _styles.Clear();
        using (lornerex.IO.bbPropStreamFormatter sp = new lornerex.IO.bbPropStreamFormatter(stream))
        {
            while (!sp.Eof)
            {
                string key = sp.ReadKey();
                // A value is read for every key. Marker keys carry null and are followed by a
                // nested block read from the same stream.
                object pvalue = sp.ReadValue().Value;
                if (key == bbReportConsts.keyClass)
                {
                    base.LoadFromStream(stream);
                }

                if (key == bbReportConsts.keyPrintWidth)
                {
                    // The casts expect the types SaveToStream writes: float for sizes, scale and
                    // button size, and double for grid size. Any other stored type throws
                    // InvalidCastException.
                    _printWidth = (float)pvalue;
                }

                if (key == bbReportConsts.keyPrintHeight)
                {
                    _printHeight = (float)pvalue;
                }

                if (key == bbReportConsts.keyEditButtonSize)
                {
                    editButtonSize = (float)pvalue;
                }

                if (key == bbReportConsts.keyGridSize)
                {
                    _gridSize = (double)pvalue;
                }

                if (key == bbReportConsts.keyGraphicsUnit)
                {
                    _graphicsUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), (string)pvalue);
                }

                if (key == bbReportConsts.keyPrintScale)
                {
                    _scale = (float)pvalue;
                }

                if (key == bbReportConsts.keyStyle)
                {
                    bbReportStyle sts = new bbReportStyle();
                    sts.LoadFromStream(stream);
                    this.AddStyle(sts);
                }

                if (key == bbReportConsts.keyImages)
                {
                    // Images are appended to whatever the list already holds; the list is not
                    // cleared first.
                    this.Images.LoadFromStream(stream);
                }

                // Reading stops at this block's end marker. Keys not handled above are skipped.
                if (key == bbReportConsts.keyEnd)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Získání obrázku podle jména
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public Image GetImage(string name)
    {
        // Document images take precedence over report images with the same name. The result is
        // null when neither has the name, or when no report is linked and the document lacks it.
        Image pp = this.Images.GetImage(name);
        if (pp != null)
        {
            return pp;
        }
        // pokud není v dokumentu, zkusí se najít v reportu
        if (this.Report != null)
        {
            pp = this.Report.GetImage(name);
        }

        return pp;
    }

    /// <summary>
    /// zajistí existenci alespoň jednoho (výchozího) stylu
    /// a připraví fonty všech stylů
    /// </summary>
    private void PrepareFontsAndStyles()
    {
        if (_styles.Count == 0)
        {
            ClearStyles();
        }

        foreach (var style in _styles)
        {
            // Each call disposes and recreates every style's prepared font, so fonts taken from
            // GetStyleFont earlier are disposed by the next Paint or PrepareSizes.
            style.PrepareFont(this);
        }
    }


    #region Styly

    /// <summary>
    /// styly dokumentu
    /// </summary>
    public List<bbReportStyle> Styles => this._styles;

    /// <summary>
    /// smaže všechny styly a přidá jeden výchozí styl
    /// </summary>
    public void ClearStyles()
    {
        // Leaves exactly one style, with the default name and font.
        _styles.Clear();
        _styles.Add(new bbReportStyle());
    }

    /// <summary>
    /// přidá styl do seznamu
    /// </summary>
    public void AddStyle(bbReportStyle s)
    {
        _styles.Add(s);
    }

    /// <summary>
    /// odebere styl ze seznamu
    /// </summary>
    public void RemoveStyle(bbReportStyle s)
    {
        _styles.Remove(s);
    }

    /// <summary>
    /// dodá font pro dané jméno stylu
    /// </summary>
    public Font GetStyleFont(string name)
    {
        // vrati font pro dany styl
        foreach (bbReportStyle s in this._styles)
        {
            // The first style with the name wins. Unknown names fall back to the first style,
            // which requires a non-empty list.
            if (s.Name == name)
            {
                // This is the cached font the style disposes on its next PrepareFont; it is null
                // until PrepareFont has run.
                return s.PreparedFont;
            }
        }

        // pokud styl neni nalezen, vrati defaultni font
        return this._styles[0].PreparedFont;

    }

    public Font CreateStyleFont(string name)
    {
        // vrati font pro dany styl
        foreach (bbReportStyle s in this._styles)
        {
            if (s.Name == name)
            {
                // Unlike GetStyleFont, this calls GetFont on every call instead of returning the
                // cached PreparedFont, so PrepareFont does not dispose the result.
                return s.Font.GetFont();
            }
        }

        // pokud styl neni nalezen, vrati defaultni font
        return this._styles[0].Font.GetFont();
    }
    #endregion

    /// <summary>
    /// Přeloží report.
    /// Je to nutné provést předtím, než začne design.
    /// </summary>
    /// <param name="reportType">typ reportu</param>
    /// <param name="code">kód použitého jazyka</param>
    public void Localize(Type reportType, string code = null)
    {
        this.LocalizeItems(reportType, code);
    }
}
