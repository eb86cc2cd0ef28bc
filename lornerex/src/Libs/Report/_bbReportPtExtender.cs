/*
 * Extension methods turn System.Drawing colors, rectangles, images, brushes, font styles and fonts
 * into their PdfSharp counterparts, and Pt converts report millimetres into PDF points.
 */
using System.Drawing;
using lornerex.Libs.Utils;
using PdfSharp;
using System.IO;
using PdfSharp.Drawing;
using System.Drawing.Imaging;

namespace lornerex.Libs.Report
{
	public static class Extensions
	{
		public static XColor ToXColor(this Color c)
		{
			return XColor.FromArgb(c.A, c.R, c.G, c.B);
		}

		public static XRect ToXRect(this RectangleF r)
		{
			return new XRect(r.X, r.Y, r.Width, r.Height);
		}

		public static XImage ToXImage(this Image image)
		{
			MemoryStream stm = new MemoryStream();
			image.Save(stm, ImageFormat.Png);
			// Rewinding is needed because Save leaves the stream position at the end, where XImage
			// would find no data to read.
			stm.Position = 0;
			return XImage.FromStream(stm);
		}

		public static XBrush ToXBrush(this Brush b)
		{
			// Only solid brushes keep their color; any other brush type becomes a default
			// XSolidBrush.
			SolidBrush sb = b as SolidBrush;
			if(sb != null)
				return new XSolidBrush(sb.Color.ToXColor());
			else 
				return new XSolidBrush();
		}

		public static XFontStyleEx ToXFontStyle(this FontStyle s)
		{
			// The cast converts by numeric flag value, with no per-flag mapping.
			return (XFontStyleEx)s;
		}

		public static XFont ToXFont(this Font f)
		{
			return new XFont(f.FontFamily.Name, f.Size, f.Style.ToXFontStyle());
		}
	}

	/// <summary>
	///  extender for convert mm to pt, because unit is mm in report
	/// </summary>
	public static class Pt
	{ 
		/// <summary>
		///  convert milimeters to point, 1 inch = 72 points
		/// </summary>
		/// <returns></returns>
		public static float mm(float val)
		{
			// For example, 210 mm gives 210 * 72 / 25.4, about 595.3 points.
			return (float)(val * 72f / 25.4);
		}

		public static RectangleF mm(RectangleF rect)
		{
			return new RectangleF(mm(rect.X), mm(rect.Y), mm(rect.Width), mm(rect.Height));
		}
	}
}
