/*
 * Defines four report items (a text field, an image field, a chart field and a block), each
 * extending bbReportItem with screen painting through System.Drawing, PDF painting through
 * PdfSharp XGraphics, and key/value persistence through bbPropStreamFormatter. During sizing, a
 * text item with DynamicResizeBlock set measures its text. If the text needs more height than its
 * client rectangle, the item asks its parent block to grow through ResizeBlock, which moves or
 * stretches the block's items. Every SaveToStream writes a leading pair whose value is a per-class
 * constant, then a marker key after which the base class writes its own data into the same stream,
 * then the item's own properties, then a closing key. Every LoadFromStream reads pairs until that
 * closing key or the end of the stream.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using lornerex.IO;

using lornerex.Libs.Utils;
using lornerex.Libs.Graphics;

namespace lornerex.Libs.Report
{
    // Текстовое поле отчета.
    [Serializable]
    public class bbReportItemText : bbReportItem, IbbReportLocalizable
    {
        // Динамическое изменение размеров колонок по содержимому.
        private bool _DynamicResizeBlock;
        // Доступна ли локализация текста.
        private bool _Localizable;

        /// <summary>
        /// Supplies HeightProc, both alignments and Autosize to measuring, screen painting and PDF
        /// painting. CloneReferences gives each copy its own clone of this object so copies do not
        /// share it.
        /// </summary>
        private bbStringFormat _StringFormat = new bbStringFormat();
        private string _FontStyle = string.Empty;
        private string _Text = d.dp.퀕큘();
        private Color _Color = Color.Blue;

        /// <summary>
        /// Gives the copy its own text, font style name and string format before the base class
        /// copies its references. obj must be a bbReportItemText, otherwise the `as` cast yields
        /// null and the first assignment throws NullReferenceException.
        /// </summary>
        public override void CloneReferences(object obj, bool clonesubitems)
        {
            (obj as bbReportItemText)._Text = this._Text.Clone() as string;
            (obj as bbReportItemText)._FontStyle = this._FontStyle.Clone() as string;
            (obj as bbReportItemText)._StringFormat = this._StringFormat.Clone() as bbStringFormat;
            base.CloneReferences(obj, clonesubitems);
        }

        // Определяет параметры ориентации текста.
        public bbStringFormat StringFormat
        {
            get =>     this._StringFormat;
            set =>     this._StringFormat = value;
        }
        // Задает стиль шрифта текста.
        public string FontStyle
        {
            get => _FontStyle;
            set => _FontStyle = value;
        }
        // Задает текст для печати.
        public string Text
        {
            // Returns the stored text with every occurrence of two placeholder strings replaced by
            // the document's current PageNumber and PagesCount, so the result depends on the page
            // being printed when it is read. The raw value stays in _Text, and that raw value is
            // what gets saved, cloned and passed to translation.
            get => _Text.Replace(d.dp.퀕큖(), this.GetDocument().PageNumber.ToString()).Replace(d.dp.퀕퀄(), this.GetDocument().PagesCount.ToString());
            set
            {
                // A null assignment is ignored, which keeps _Text non-null for the Replace calls
                // in the getter and the Clone call in CloneReferences.
                if (value != null)
                {
                    _Text = value;
                }
            }
        }
        // Включает/отключает динамическую установку размеров блока на время выполнения от размеров текста.
        public bool DynamicResizeBlock
        {
            get => _DynamicResizeBlock;
            set => _DynamicResizeBlock = value;
        }
        // Задает цвет текста.
        public Color Color
        {
            get => _Color;
            set => _Color = value;
        }

        // Дает возможность локализации данного поля отчета
        // согласно файлу локализации присоединенному к data-форме для которой применяется отчет.
        public bool Localizable
        {
            get => _Localizable;
            set => _Localizable = value;
        }

        // Изменяем размеры блоков в зависимости от размера текста при печати.
        public override void PrepareSizes(bbReportGraphics g)
        {
            // Base sizing always runs, even when the checks below leave this item's size
            // unchanged.
            base.PrepareSizes(g);

            // Если не определено динамическое изменение размеров блока, то выходим без изменений размеров.
            if (!DynamicResizeBlock) return;

            // Если в параметрах указано автоматическое определение размеров
            // текстого поля по размеру текста, то выходим без изменения размеров.
            if (this._StringFormat.Autosize) return;

            var rect = GetClientRect();
            using (var brush = new SolidBrush(_Color))
            {
                var font = GetDocument().GetStyleFont(_FontStyle);
                var srcSize = new SizeF(rect.Width, rect.Height);

                SizeF tstSize;
                // Measures with the GDI+ Graphics when one is present, otherwise with the PdfSharp
                // XGraphics and the style font passed through ToXFont. The same resize logic
                // therefore serves both screen and PDF preparation.
                if (g.G != null)
                {
                    tstSize = bbGraphics.MeasureText(g.G, font, Text, rect, this._StringFormat.HeightProc, this._StringFormat.HAlignment, this._StringFormat.VAlignment);
                }
                else
                {
                    tstSize = bbGraphics.MeasureText(g.XG, font.ToXFont(), Text, rect, this._StringFormat.HeightProc, this._StringFormat.HAlignment, this._StringFormat.VAlignment);
                }

                // Если высота измерянного требуемого текста больше высоты отведенного для него поля,
                // то нужно высоту блока определить по требуемой высоте печатаемого текста.
                if (tstSize.Height > (rect.Height))
                {
                    // Example: a client height of 10 and a measured height of 14 give a diff of 4.
                    // The parent block then grows by 4 at rect.Bottom: items whose Top is at or
                    // below that edge move down 4, and items whose span contains it get 4 taller.
                    // Nothing happens if the parent is not a block.
                    var diff = tstSize.Height - rect.Height;
                    // При этом блок может содержать в себе геометрические элементы,
                    // которые так же могуть смещаться при изменении высоты блока,
                    // а следовательно и при изменении относительного положения рабочего поля попавшего в блок.
                    // resize emptySpace
                    if (this.Parent is bbReportItemBlock)
                    {
                        (this.Parent as bbReportItemBlock).ResizeBlock(rect.Right, rect.Bottom, 0, diff);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Unicode-encoded XFont from the style font's name and its size passed through
        /// Pt.mm, with the style fixed at Regular whatever the style font is. The client rectangle
        /// goes through Pt.mm the same way before DrawText, which receives the page-substituted
        /// Text.
        /// </summary>
        public override void PaintToPdf(global::PdfSharp.Drawing.XGraphics g)
        {
            base.PaintToPdf(g);

            var rect = GetClientRect();

            var brush = new global::PdfSharp.Drawing.XSolidBrush(_Color.ToXColor());
            var options = new global::PdfSharp.Drawing.XPdfFontOptions(global::PdfSharp.Pdf.PdfFontEncoding.Unicode);
            var font = GetDocument().GetStyleFont(_FontStyle);
            var xFont = new global::PdfSharp.Drawing.XFont(font.Name, Pt.mm(font.Size), global::PdfSharp.Drawing.XFontStyleEx.Regular, options);
            bbGraphics.DrawText(g, xFont, brush, Text, Pt.mm(rect), this._StringFormat.HeightProc, this._StringFormat.HAlignment, this._StringFormat.VAlignment, this._StringFormat.Autosize);
        }
        // Выполнить печать рабочего поля из заданного графического интерфейса.
        public override void Paint(System.Drawing.Graphics g, bbReportPaintParams par)
        {
            // Base painting runs first so the text lands over it, and PaintDesignTime runs last so
            // design-time drawing lands over both. The brush is disposed as soon as the text is
            // drawn.
            base.Paint(g, par);

            var rect = GetClientRect();
            {
                using (Brush brush = new SolidBrush(_Color))
                {
                    bbGraphics.DrawText(g, GetDocument().GetStyleFont(_FontStyle), brush, Text, rect, this._StringFormat.HeightProc, this._StringFormat.HAlignment, this._StringFormat.VAlignment, this._StringFormat.Autosize);
                }
            }

            // Рисуем дизайн
            PaintDesignTime(g, par);
        }

        /// <summary>
        /// When ExportEnabled is set, writes the page-substituted Text to the table through
        /// SetOffsetValue at ExportX/ExportY, then lets the base export run whether or not this
        /// item exported.
        /// </summary>
        public override void Export(bbReportExportTable table)
        {
            if (ExportEnabled)
            {
                table.SetOffsetValue(ExportX, ExportY, Text);
            }

            base.Export(table);
        }

        /// <summary>
        /// Layout: a class-constant pair; a marker key with null, after which the base writes its
        /// data straight into the stream; colour and font style; a second marker, after which the
        /// string format writes its own data; then the text, DynamicResizeBlock, Localizable and a
        /// closing key with null. The loader needs each marker to come right before its nested
        /// data.
        /// </summary>
        public override void SaveToStream(Stream stream)
        {
            using (var f = new bbPropStreamFormatter(stream))
            {
                f.WriteValue(d.dp.퀳퀀(), d.dp.퀛큤());
                f.WriteValue(d.dp.퀕퀙(), null);
                base.SaveToStream(stream);
                f.WriteValue(d.dp.퀕퀍(), _Color);
                f.WriteValue(d.dp.퀕쿲(), _FontStyle);
                f.WriteValue(d.dp.퀕퀑(), null);
                this._StringFormat.SaveToStream(stream);
                f.WriteValue(d.dp.퀕큎(), _Text);
                f.WriteValue(d.dp.퀕큕(), _DynamicResizeBlock);
                f.WriteValue(d.dp.퀕퀩(), _Localizable);
                f.WriteValue(d.dp.큤쿴(), null);
            }
        }


        /// <summary>
        /// Reads key/value pairs until the closing key or the end of the stream. On a marker key it
        /// hands the stream to the base or string-format loader, which consumes the nested data
        /// before the loop reads the next key. Unknown keys are skipped, a missing key leaves the
        /// current value, and a value of the wrong boxed type makes its cast throw.
        /// </summary>
        public override void LoadFromStream(Stream stream)
        {
            var f1 = new bbFont();
            using (var f = new bbPropStreamFormatter(stream))
            {
                while (!f.Eof)
                {
                    string key = f.ReadKey();
                    object value = f.ReadValue().Value;

                    if (key == d.dp.퀕퀙()) base.LoadFromStream(stream);
                    // Colours are stored as byte arrays and rebuilt through bbReport.Col.
                    if (key == d.dp.퀕퀍()) _Color = bbReport.Col((byte[])value);
                    if (key == d.dp.퀕쿿()) f1.LoadFromStream(stream);
                    if (key == d.dp.퀕쿲()) _FontStyle = (string)value;
                    if (key == d.dp.퀕퀑()) this._StringFormat.LoadFromStream(stream);
                    if (key == d.dp.퀕큎()) _Text = (string)value;
                    if (key == d.dp.퀕큕()) _DynamicResizeBlock = (bool)value;
                    if (key == d.dp.퀕퀩()) _Localizable = (bool)value;
                    if (key == d.dp.큤쿴())
                    {
                        break;
                    }
                }
            }
        }


        #region Функции для локализации

        // Загрузить локализованные значения.
        public void LoadLocValues(System.Resources.ResourceManager resMan, System.Globalization.CultureInfo info)
        {
        }

        // Локализовать GUI.
        public void Localize(Type parentType, string code)
        {
            // Does nothing unless Localizable is set.
            if (!_Localizable) return;

            // Builds the lookup path from the item's full path, with each occurrence of one
            // separator string replaced by another.
            var path = GetFullPath().Replace(d.dp.퀪퀯(), d.dp.큙());

            // Passes the raw _Text, not the page-substituted Text, to TranslateX and stores the
            // result through the setter, so a null translation leaves the current text in place.
            Text = lornerex.App.bbApp.Lng.TranslateX(parentType, path, _Text, code);
        }

        #endregion
    }

    // Графическое поле отчета
    [Serializable]
    public class bbReportItemImage : bbReportItem
    {
        /// <summary>
        /// Empty means no image: both paint methods skip the document lookup in that case.
        /// </summary>
        private string _ImageName = string.Empty;

        public override void CloneReferences(object obj, bool clonesubitems)
        {
            (obj as bbReportItemImage)._ImageName = this._ImageName.Clone() as string;
            base.CloneReferences(obj, clonesubitems);
        }

        // Задает имя ресурса графического изображения для печати в графическом поле рабочего поля отчета. 
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageName
        {
            get => _ImageName;
            set => _ImageName = value;
        }

        #region Функции вывода информации объекта.

        // Нарисовать графическое поле в PDF формате
        public override void PaintToPdf(global::PdfSharp.Drawing.XGraphics g)
        {
            base.PaintToPdf(g);

            System.Drawing.Image picture = null;

            // Graphic image
            if (_ImageName != string.Empty)
                picture = GetDocument().GetImage(_ImageName);

            // Nothing is drawn if the name is empty or the document returns no image for it.
            if (picture == null)
                return;

            // The converted XImage is disposed after drawing. The client rectangle goes through
            // Pt.mm before ToXRect.
            using (var image = picture.ToXImage())
            {
                var rect = Pt.mm(GetClientRect());
                g.DrawImage(image, rect.ToXRect());
            }
        }

        // Выполнить печать рабочего поля из заданного графического интерфейса.
        public override void Paint(System.Drawing.Graphics g, bbReportPaintParams par)
        {
            base.Paint(g, par);

            System.Drawing.Image picture = null;
            if (_ImageName != string.Empty)
                picture = GetDocument().GetImage(_ImageName);

            if (picture != null)
            {
                // Screen painting of the image uses the pixel client rectangle, not GetClientRect.
                var rect = GetPixelClientRect();
                g.DrawImage(picture, rect);
            }
        }

        #endregion

        #region Функции для реализации механизмов работы с потоками и файлами при записи/чтении объекта.

        // Сохранить в поток
        public override void SaveToStream(Stream stream)
        {
            // Same layout as the text item: a class-constant pair, a base marker followed by the
            // base data, the image name, and a closing key.
            using (var f = new bbPropStreamFormatter(stream))
            {
                f.WriteValue(d.dp.퀳퀀(), d.dp.퀛퀪());
                f.WriteValue(d.dp.퀕퀙(), null);
                base.SaveToStream(stream);
                f.WriteValue(d.dp.퀕큣(), _ImageName);
                f.WriteValue(d.dp.큤쿴(), null);
            }
        }

        // Загрузить из потока
        public override void LoadFromStream(Stream stream)
        {
            using (var f = new bbPropStreamFormatter(stream))
            {
                while (!f.Eof)
                {
                    string key = f.ReadKey();
                    object value = f.ReadValue().Value;

                    if (key == d.dp.퀕퀙()) base.LoadFromStream(stream);
                    // The image name is stored as written. Whether an image exists for it is only
                    // checked at paint time.
                    if (key == d.dp.퀕큣()) _ImageName = (string)value;
                    if (key == d.dp.큤쿴())
                    {
                        break;
                    }
                }
            }
        }

        #endregion
    }

    // Поле вывода графика
    [Serializable]
    public class bbReportItemGraph : bbReportItem
    {
        /// <summary>
        /// Chart model that is drawn live on screen by Paint, or rendered into _Bitmap by
        /// CreateImage.
        /// </summary>
        private lornerex.Libs.Graphics.Graph _Graph = new lornerex.Libs.Graphics.Graph();

        private string _FontStyle = string.Empty;

        /// <summary>
        /// Null until CreateImage runs. Once set, Paint and PaintToPdf draw this bitmap instead of
        /// the live chart.
        /// </summary>
        private Bitmap _Bitmap;

        public override void CloneReferences(object obj, bool clonesubitems)
        {
            (obj as bbReportItemGraph)._FontStyle = this._FontStyle.Clone() as string;
            base.CloneReferences(obj, clonesubitems);
        }

        // График, подлежащий печати.
        public Libs.Graphics.Graph Graph => this._Graph;

        // Стиль шрифта
        public string FontStyle
        {
            get => _FontStyle;
            set => _FontStyle = value;
        }

        #region Функции вывода информации объекта.

        // Нарисовать поле графика в PDF формате
        public override void PaintToPdf(global::PdfSharp.Drawing.XGraphics g)
        {
            base.PaintToPdf(g);

            // Without a bitmap from CreateImage the PDF gets no chart, so CreateImage has to run
            // before PDF output.
            if (_Bitmap == null) return;

            var rect = GetClientRect();

            using (var image = _Bitmap.ToXImage())
            {
                g.DrawImage(image, Pt.mm(rect).ToXRect());
            }
        }

        // Выполнить печать рабочего поля из заданного графического интерфейса.
        public override void Paint(System.Drawing.Graphics g, bbReportPaintParams par)
        {
            base.Paint(g, par);

            var rect = GetClientRect();

            // A prepared bitmap takes precedence over live drawing, so the screen shows the state
            // the chart had when CreateImage last ran.
            if (_Bitmap != null)
            {
                var pixRect = GetPixelClientRect();
                g.DrawImage(_Bitmap, pixRect);
                return;
            }

            // Печатаем печать для экрана
            Graph.Paint(g, GetDocument().GetStyleFont(_FontStyle), rect);
        }

        /// <summary>
        /// Renders the chart into a new 300 DPI bitmap sized from the client rectangle's width and
        /// height. Each call replaces any earlier bitmap.
        /// </summary>
        public void CreateImage()
        {
            var rect = GetClientRect();

            _Bitmap = new Bitmap(bbConvert.MMtoPXbyDPI(rect.Width, 300), bbConvert.MMtoPXbyDPI(rect.Height, 300));
            _Bitmap.SetResolution(300, 300);

            using (var g = System.Drawing.Graphics.FromImage(_Bitmap))
            {
                // Millimetre page units let Graph.Paint draw into a rectangle with the client
                // rectangle's millimetre size, placed at the bitmap's origin.
                g.PageUnit = GraphicsUnit.Millimeter;
                g.SmoothingMode = SmoothingMode.HighQuality;

                // The font comes from CreateStyleFont and is disposed when drawing ends.
                using (var font = GetDocument().CreateStyleFont(_FontStyle))
                {
                    // Печатаем печать для принтера
                    Graph.Paint(g, font, new RectangleF(0, 0, rect.Width, rect.Height));
                }
            }
        }

        #endregion

        #region Функции для реализации механизмов работы с потоками и файлами при записи/чтении объекта.

        // Сохранить в поток
        public override void SaveToStream(Stream stream)
        {
            // Only FontStyle is written after the base data. The chart model and the bitmap are
            // not part of the saved form.
            using (var f = new bbPropStreamFormatter(stream))
            {
                f.WriteValue(d.dp.퀳퀀(), d.dp.퀛큌());
                f.WriteValue(d.dp.퀕퀙(), null);
                base.SaveToStream(stream);
                f.WriteValue(d.dp.퀕쿲(), _FontStyle);
                f.WriteValue(d.dp.큤쿴(), null);
            }
        }

        // Загрузить из потока
        public override void LoadFromStream(Stream stream)
        {
            using (var f = new bbPropStreamFormatter(stream))
            {
                while (!f.Eof)
                {
                    string key = f.ReadKey();
                    object value = f.ReadValue().Value;

                    if (key == d.dp.퀕퀙()) base.LoadFromStream(stream);
                    if (key == d.dp.퀕쿲()) _FontStyle = (string)value;
                    if (key == d.dp.큤쿴())
                    {
                        break;
                    }
                }
            }
        }

        #endregion
    }

    // Блок
    [Serializable]
    public class bbReportItemBlock : bbReportItem
    {
        /// <summary>
        /// New blocks are aligned to the top.
        /// </summary>
        public bbReportItemBlock()
        {
            this.Align = bbReportItem.bbReportItemAlign.Top;
        }

        // Количество строк экспорта данного блока.
        private int _ExportRows = 1;

        public override void CloneReferences(object obj, bool clonesubitems)
        {
            base.CloneReferences(obj, clonesubitems);
        }

        // Перерисовывает геометрию блока в случае его вытягивания на время печати.
        public void ResizeBlock(float AtX, float AtY, float AddX, float AddY)
        {
            // Grows the prepared size by AddX and AddY, then moves or stretches each child
            // according to where AtY falls.
            mPreparedSizes.Width += AddX;
            mPreparedSizes.Height += AddY;

            // Изменим координаты объектов внутри бока в случае его вытягивания по элементам,
            // собержащимся в нем.
            foreach (bbReportItem item in mItems)
            {
                // Example with AtY 50 and AddY 10: an item at Top 60 moves to 70; an item at Top
                // 40 with Height 20 spans the edge and grows to Height 30; an item at Top 10 with
                // Height 20 stays unchanged.
                if (AtY <= item.Top)
                {
                    item.Top += AddY;
                }
                else if (AtY > item.Top && AtY <= (item.Top + item.Height))
                {
                    item.Height += AddY;
                }
            }
        }

        // Количество строк экспорта данного блока.
        public int ExportRows
        {
            get => _ExportRows;
            set => _ExportRows = value;
        }

        /// <summary>
        /// Base export runs first, then the table offset is advanced with AddOffset by ExportRows.
        /// </summary>
        public override void Export(bbReportExportTable table)
        {
            base.Export(table);

            table.AddOffset(_ExportRows);
        }

        // Сохранить в поток
        public override void SaveToStream(Stream stream)
        {
            using (var f = new bbPropStreamFormatter(stream))
            {
                // Same layout as the other items: a class-constant pair, a base marker followed by
                // the base data, ExportRows, and a closing key.
                f.WriteValue(d.dp.퀳퀀(), d.dp.퀛퀦());
                f.WriteValue(d.dp.퀕퀙(), null);
                base.SaveToStream(stream);
                f.WriteValue(d.dp.퀕큁(), _ExportRows);
                f.WriteValue(d.dp.큤쿴(), null);
            }
        }

        // Загрузить из потока
        public override void LoadFromStream(Stream stream)
        {
            using (var f = new bbPropStreamFormatter(stream))
            {
                while (!f.Eof)
                {
                    string key = f.ReadKey();
                    object value = f.ReadValue().Value;

                    if (key == d.dp.퀕퀙()) base.LoadFromStream(stream);
                    // The value must be a boxed int, otherwise the cast throws.
                    if (key == d.dp.퀕큁()) _ExportRows = (int)value;
                    if (key == d.dp.큤쿴())
                    {
                        break;
                    }
                }
            }
        }
    }
}
