/*
 * Defines two settings types for report items: bbReportItemFrame, a border with a colour, width
 * and visibility flag for each side, and bbReportPadding, four float margins. Both are ICloneable
 * and expandable in property grids. Both persist as flat key/value pairs through
 * bbPropStreamFormatter, ending with a closing key. The frame paints as one rectangle when all
 * sides match, and as separate side lines otherwise. It does this on screen in the Graphics'
 * units, and in PDF after passing the rectangle and widths through Pt.mm.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;

using lornerex.IO;

using lornerex.Libs.Utils;

namespace lornerex.Libs.Report
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class bbReportItemFrame : ICloneable
    {
        /// <summary>
        /// Each frame owns its colour, width and visibility objects. The read-only properties
        /// expose these instances for in-place editing, and Clone replaces them in the copy.
        /// </summary>
        private bbReportItemFrameColors _Colors = new bbReportItemFrameColors();

        private bbReportItemFrameWidths _Widths = new bbReportItemFrameWidths();

        private bbReportItemFrameVisibility _Visibility = new bbReportItemFrameVisibility();

        public bbReportItemFrameColors Colors => _Colors;

        public bbReportItemFrameWidths Widths => _Widths;

        public bbReportItemFrameVisibility Visibility => _Visibility;

        public object Clone()
        {
            // MemberwiseClone alone would leave the copy sharing the three side objects, so each
            // one is cloned separately.
            var temp = this.MemberwiseClone() as bbReportItemFrame;
            temp._Colors = this._Colors.Clone() as bbReportItemFrameColors;
            temp._Widths = this._Widths.Clone() as bbReportItemFrameWidths;
            temp._Visibility = this._Visibility.Clone() as bbReportItemFrameVisibility;
            return temp;
        }

        public void PaintToPdf(RectangleF rect, global::PdfSharp.Drawing.XGraphics g)
        {
            rect = Pt.mm(rect);

            // When every side is visible and all widths and all colours match, one rectangle is
            // drawn with the left side's colour and width.
            if (Visibility.AllVisible && Widths.AllSame && Colors.AllSame)
            {
                var pen = new global::PdfSharp.Drawing.XPen(Colors.Left.ToXColor(), Pt.mm(Widths.Left));
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            }
            else
            {
                if (Visibility.Left)
                {
                    var p1X = rect.X;
                    // The left and right lines run half the bottom and top widths beyond the
                    // rectangle so their ends cover the corners. Example: with a Top width of 2,
                    // the left line ends 1 above rect.Top.
                    var p1Y = rect.Bottom + Pt.mm(Widths.Bottom) / 2;

                    var p2X = rect.X;
                    var p2Y = rect.Top - Pt.mm(Widths.Top) / 2;

                    var pen = new global::PdfSharp.Drawing.XPen(Colors.Left.ToXColor(), Pt.mm(Widths.Left));
                    g.DrawLine(pen, p1X, p1Y, p2X, p2Y);
                }

                if (Visibility.Top)
                {
                    // The top line starts half the left width before rect.X and ends half the
                    // right width past rect.Right.
                    var p1X = rect.X - Pt.mm(Widths.Left) / 2;
                    var p1Y = rect.Top;

                    var p2X = rect.Right + Pt.mm(Widths.Right) / 2;
                    var p2Y = rect.Top;

                    var pen = new global::PdfSharp.Drawing.XPen(Colors.Top.ToXColor(), Pt.mm(Widths.Top));
                    g.DrawLine(pen, p1X, p1Y, p2X, p2Y);
                }

                if (Visibility.Right)
                {
                    var p1X = rect.Right;
                    var p1Y = rect.Top - Pt.mm(Widths.Top) / 2;

                    var p2X = rect.Right;
                    var p2Y = rect.Bottom + Pt.mm(Widths.Bottom) / 2;

                    var pen = new global::PdfSharp.Drawing.XPen(Colors.Right.ToXColor(), Pt.mm(Widths.Right));
                    g.DrawLine(pen, p1X, p1Y, p2X, p2Y);
                }

                if (Visibility.Bottom)
                {
                    var p1X = rect.Right + Pt.mm(Widths.Right) / 2;
                    var p1Y = rect.Bottom;

                    var p2X = rect.Left + Pt.mm(Widths.Left) / 2;
                    var p2Y = rect.Bottom;

                    var pen = new global::PdfSharp.Drawing.XPen(Colors.Bottom.ToXColor() , Pt.mm(Widths.Bottom));
                    g.DrawLine(pen, p1X, p1Y, p2X, p2Y);
                }
            }
        }

        public void Paint(RectangleF rect, System.Drawing.Graphics g)
        {
            // Same side rules as the PDF path, but the rectangle and widths are used in g's
            // current units without Pt.mm, and each pen is disposed after its single stroke.
            if (Visibility.AllVisible && Widths.AllSame && Colors.AllSame)
            {
                using (var pen = new Pen(Colors.Left, Widths.Left))
                {
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
            }
            else
            {
                if (Visibility.Left)
                {
                    var p1X = rect.X;
                    var p1Y = rect.Bottom + Widths.Bottom / 2;

                    var p2X = rect.X;
                    var p2Y = rect.Top - Widths.Top / 2;

                    using (var pen = new Pen(Colors.Left, Widths.Left))
                    {
                        g.DrawLine(pen, p1X, p1Y, p2X, p2Y);
                    }
                }

                if (Visibility.Top)
                {
                    var p1X = rect.X - Widths.Left / 2;
                    var p1Y = rect.Top;

                    var p2X = rect.Right + Widths.Right / 2;
                    var p2Y = rect.Top;

                    using (var pen = new Pen(Colors.Top, Widths.Top))
                    {
                        g.DrawLine(pen, p1X, p1Y, p2X, p2Y);
                    }
                }

                if (Visibility.Right)
                {
                    var p1X = rect.Right;
                    var p1Y = rect.Top - Widths.Top / 2;

                    var p2X = rect.Right;
                    var p2Y = rect.Bottom + Widths.Bottom / 2;

                    using (var pen = new Pen(Colors.Right, Widths.Right))
                    {
                        g.DrawLine(pen, p1X, p1Y, p2X, p2Y);
                    }
                }

                if (Visibility.Bottom)
                {
                    var p1X = rect.Right + Widths.Right / 2;
                    var p1Y = rect.Bottom;

                    var p2X = rect.Left + Widths.Left / 2;
                    var p2Y = rect.Bottom;

                    using (var pen = new Pen(Colors.Bottom, Widths.Bottom))
                    {
                        g.DrawLine(pen, p1X, p1Y, p2X, p2Y);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a class-constant pair, then the four colours, the four widths and the four
        /// visibility flags, then a closing key. The loader matches these same keys.
        /// </summary>
        public virtual void SaveToStream(Stream stream)
        {
            using (var f = new bbPropStreamFormatter(stream))
            {
                f.WriteValue(d.dp.퀳퀀(), d.dp.퀳퀻());
                f.WriteValue(d.dp.퀳퀁(), _Colors.Left);
                f.WriteValue(d.dp.퀳쿹(), _Colors.Top);
                f.WriteValue(d.dp.퀳큝(), _Colors.Right);
                f.WriteValue(d.dp.퀳퀰(), _Colors.Bottom);
                f.WriteValue(d.dp.퀳쿾(), _Widths.Left);
                f.WriteValue(d.dp.퀳퀡(), _Widths.Top);
                f.WriteValue(d.dp.퀳쿰(), _Widths.Right);
                f.WriteValue(d.dp.퀳큇(), _Widths.Bottom);
                f.WriteValue(d.dp.퀳퀭(), _Visibility.Left);
                f.WriteValue(d.dp.퀳퀺(), _Visibility.Top);
                f.WriteValue(d.dp.퀳퀱(), _Visibility.Right);
                f.WriteValue(d.dp.퀳퀖(), _Visibility.Bottom);
                f.WriteValue(d.dp.큤쿴(), null);
            }
        }

        /// <summary>
        /// Reads until the closing key or the end of the stream. Missing or unknown keys leave the
        /// current values. Colours are rebuilt from byte arrays by bbReport.Col, and widths must be
        /// boxed floats or the cast throws.
        /// </summary>
        public virtual void LoadFromStream(Stream stream)
        {
            using (var f = new bbPropStreamFormatter(stream))
            {
                while (!f.Eof)
                {
                    string key = f.ReadKey();
                    object value = f.ReadValue().Value;

                    if (key == d.dp.퀳퀁()) _Colors.Left = bbReport.Col((byte[])value);
                    if (key == d.dp.퀳쿹()) _Colors.Top = bbReport.Col((byte[])value);
                    if (key == d.dp.퀳큝()) _Colors.Right = bbReport.Col((byte[])value);
                    if (key == d.dp.퀳퀰()) _Colors.Bottom = bbReport.Col((byte[])value);
                    if (key == d.dp.퀳쿾()) _Widths.Left = (float)value;
                    if (key == d.dp.퀳퀡()) _Widths.Top = (float)value;
                    if (key == d.dp.퀳쿰()) _Widths.Right = (float)value;
                    if (key == d.dp.퀳큇()) _Widths.Bottom = (float)value;
                    if (key == d.dp.퀳퀭()) _Visibility.Left = (bool)value;
                    if (key == d.dp.퀳퀺()) _Visibility.Top = (bool)value;
                    if (key == d.dp.퀳퀱()) _Visibility.Right = (bool)value;
                    if (key == d.dp.퀳퀖()) _Visibility.Bottom = (bool)value;
                    if (key == d.dp.큤쿴())
                    {
                        break;
                    }
                }
            }
        }
    }

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class bbReportPadding : ICloneable
    {
        /// <summary>
        /// Four independent margins, with All as a shortcut over them.
        /// </summary>
        private float _Left;
        private float _Top;
        private float _Right;
        private float _Bottom;

        public float Left { get => _Left; set => _Left = value; }
        public float Top { get => _Top; set => _Top = value; }
        public float Right { get => _Right; set => _Right = value; }
        public float Bottom { get => _Bottom; set => _Bottom = value; }
        public float All
        {
            // Reading All returns only Left, so once the sides differ it does not reflect Top,
            // Right or Bottom.
            get => _Left;
            // Setting All overwrites all four margins with the same value.
            set
            {
                _Left = value;
                _Top = value;
                _Right = value;
                _Bottom = value;
            }
        }

        public object Clone()
        {
            // A shallow copy is a complete copy here because all state is held in float fields.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Writes a class-constant pair, the four margins, and a closing key with null.
        /// </summary>
        public virtual void SaveToStream(Stream stream)
        {
            using (var f = new bbPropStreamFormatter(stream))
            {
                f.WriteValue(d.dp.퀳퀀(), d.dp.퀳퀌());
                f.WriteValue(d.dp.퀳큥(), _Left);
                f.WriteValue(d.dp.퀳퀋(), _Top);
                f.WriteValue(d.dp.퀳퀃(), _Right);
                f.WriteValue(d.dp.퀳큗(), _Bottom);
                f.WriteValue(d.dp.큤쿴(), null);
            }
        }

        public virtual void LoadFromStream(Stream stream)
        {
            using (var f = new bbPropStreamFormatter(stream))
            {
                while (!f.Eof)
                {
                    string key = f.ReadKey();
                    object value = f.ReadValue().Value;

                    // Loads through the public setters. Each value must be a boxed float,
                    // otherwise the cast throws.
                    if (key == d.dp.퀳큥()) Left = (float)value;
                    if (key == d.dp.퀳퀋()) Top = (float)value;
                    if (key == d.dp.퀳퀃()) Right = (float)value;
                    if (key == d.dp.퀳큗()) Bottom = (float)value;
                    if (key == d.dp.큤쿴())
                    {
                        break;
                    }
                }
            }
        }
    }
}
