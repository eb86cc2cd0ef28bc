/*
 * Lays out and draws wrapped, aligned text, with matching overloads for GDI+ Graphics and PdfSharp
 * XGraphics, and also scales pixels by screen DPI and saves images with an encoder quality
 * setting. ReadWord hands out tokens that carry their leading spaces, WrapText joins them into
 * lines that fit a width, and MeasureText sizes those lines and derives the line height and
 * vertical offsets. DrawText runs these steps and draws line by line through DrawTextLine; with
 * autosize it first gets a smaller size from DetectFontSize and a font of that size from
 * ChangeFontSize. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using PdfSharp.Drawing;

namespace lornerex.Libs.Utils
{
	using Graphics = System.Drawing.Graphics;
	public static class bbGraphics
	{
		/// <summary>
		/// Logical pixels scaled by the screen's DPI: what Control.LogicalToDeviceUnits gives, which
		/// Mono's Windows Forms lacks.
		/// </summary>
		public static int LogicalToDeviceUnits(int value)
		{
			// The screen device context supplies the DPI against a 96 baseline: 10 at 144 DPI
			// gives 15, and Math.Round sends halves to even, so 10 at 120 DPI gives 12.
			using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
				return (int)Math.Round(value * g.DpiX / 96f);
		}

		public enum HAlignment { Left, Center, Right };
		public enum VAlignment { Top, Center, Bottom };

		/// <summary>
		/// Linear search of the installed encoders by exact MIME type; returns null when none
		/// matches.
		/// </summary>
		private static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			int index;
			ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
			for (index = 0; index < encoders.Length; index++)
			{
				if (encoders[index].MimeType == mimeType)
					return encoders[index];
			}

			return null;
		}

		/// <summary>
		/// lCompression is passed as the encoder Quality parameter, so a larger number keeps more
		/// quality.
		/// </summary>
		public static void SaveJPGWithCompressionSetting(Image image, Stream stream, long lCompression)
		{
			EncoderParameters EncoderParams = new EncoderParameters(1);
			EncoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, lCompression);
			ImageCodecInfo jpegCodec = GetEncoderInfo(d.dp.TYPE("208C13"));
			image.Save(stream, jpegCodec, EncoderParams);
		}

		/// <summary>
		/// Returns the next token and moves position past it. A token is any leading spaces plus
		/// the following run of characters up to a space or '\n', with each '\r' dropped, so
		/// WrapText can append it as is and keep the spacing. A '\n' yields an empty string with
		/// newline set, and the end yields an empty string with eof set; spaces read just before
		/// either are discarded. Example: "ab  cd" then '\n' gives "ab", "  cd", a newline, then
		/// eof.
		/// </summary>
		public static string ReadWord(string text, ref int position, ref bool newline, ref bool eof)
		{
			if (position >= text.Length)
			{
				newline = false;
				eof = true;
				return string.Empty;
			}

			if (text[position] == '\n')
			{
				position++;
				newline = true;
				eof = false;
				return string.Empty;
			}

			StringBuilder word = new StringBuilder();
			while (text[position] == ' ')
			{
				if (text[position] != '\r')
					word.Append(text[position++]);
				else
					position++;

				if (position >= text.Length)
				{
					newline = false;
					eof = true;
					return string.Empty;
				}
				
				if (text[position] == '\n')
				{
					position++;
					newline = true;
					eof = false;
					return string.Empty;
				}
			}

			while ((position < text.Length) && (text[position] != ' ') && (text[position] != '\n'))
				if (text[position] != '\r')
					word.Append(text[position++]);
				else
					position++;

			newline = false;
			eof = false;
			return word.ToString();
		}

		/// <summary>
		/// Greedy wrapping: each token is appended unless the measured width of line plus token
		/// exceeds width; then the line is closed and the token, trimmed, starts the next one, so a
		/// token wider than width still gets a line of its own. A '\n' closes the current line even
		/// when empty, keeping blank lines; at eof only a non-empty last line is kept. Example: if
		/// "ab cd" fits but "ab cd ef" does not, the result is "ab cd" and "ef".
		/// </summary>
		public static List<string> WrapText(Graphics g, System.Drawing.Font font, float width, string text)
		{
			int position;

			List<string> wrap;

			bool newline;
			bool eof;

			string line;

			wrap = new List<string>();
			position = 0;
			newline = false;
			eof = false;
			line = string.Empty;
			while (true)
			{
				string word = ReadWord(text, ref position, ref newline, ref eof);
				if (eof)
				{
					if (line != string.Empty)
						wrap.Add(line);

					break;
				}

				if (newline)
				{
					wrap.Add(line);
					line = string.Empty;
				}
				else
				{
					// The first token of a line is not trimmed, so spaces after a '\n' stay as
					// indentation.
					if (line == string.Empty)
						line = word;
					else
					{
						if (g.MeasureString(line + word, font).Width > width)
						{
							wrap.Add(line);
							line = word.Trim();
						}
						else
							line += word;
					}
				}
			}

			return wrap;
		}

		public static List<string> WrapText(XGraphics g, XFont font, float width, string text)
		{
			List<string> wrap;

			int position;
			bool newline;
			bool eof;

			string line;

			wrap = new List<string>();
			position = 0;
			newline = false;
			eof = false;
			line = string.Empty;

			while (true)
			{
				string word = ReadWord(text, ref position, ref newline, ref eof);

				if (eof)
				{
					if (line != string.Empty)
						wrap.Add(line);

					break;
				}

				if (newline)
				{
					wrap.Add(line);
					line = string.Empty;
				}
				else
				{
					if (line == string.Empty)
						line = word;
					else
					{
						if ((float)g.MeasureString(line + word, font).Width > width)
						{
							wrap.Add(line);
							line = word.Trim();
						}
						else
							line += word;
					}
				}
			}

			return wrap;
		}

		/// <summary>
		/// Right shifts the text by width minus its measured width, Center by half of that, Left
		/// not at all. Example: width 100 and text 40 wide give 60 and 30; text wider than width
		/// gets a negative shift and starts left of left.
		/// </summary>
		public static void DrawTextLine(Graphics g, System.Drawing.Font font, Brush b, float left, float top, float width, string text, HAlignment alignment)
		{
			float add = 0;

			if (alignment == HAlignment.Right)
				add = width - g.MeasureString(text, font).Width;

			if (alignment == HAlignment.Center)
				add = (width - g.MeasureString(text, font).Width) / 2;

			g.DrawString(text, font, b, left + add, top);
		}

		public static void DrawTextLine(XGraphics g, XFont font, XBrush b, float left, float top, float width, string text, HAlignment alignment)
		{
			float add = 0;

			if (alignment == HAlignment.Right)
				add = width - (float)g.MeasureString(text, font).Width;

			if (alignment == HAlignment.Center)
				add = (width - (float)g.MeasureString(text, font).Width) / 2;

			// Near/Near makes the given point the top-left corner of the text, the same anchor the
			// GDI+ overload gets from DrawString with a point.
			XStringFormat s = new XStringFormat();
			s.Alignment = XStringAlignment.Near;
			s.LineAlignment = XLineAlignment.Near;

			g.DrawString(text, font, b, (double)(left + add), (double)top, s);
		}

		/// <summary>
		/// Line height is the height of a reference string times fontheightproc percent; fhpadd is
		/// half the extra height, centering the glyphs in the taller line, and alignadd places the
		/// whole block in rect (0 for Top, negative when the block is taller). Width is the widest
		/// line, height is line count times line height. Example: reference height 20,
		/// fontheightproc 120, 3 lines, rect height 100, Bottom: lineheight 24, fhpadd 2, height
		/// 72, alignadd 28.
		/// </summary>
		public static SizeF MeasureText(List<string> wrapped, Graphics g, System.Drawing.Font f, RectangleF rect, float fontheightproc, HAlignment halignment, VAlignment valigment, out float lineheight, out float alignadd, out float fhpadd)	// computes full text size and returns line height, line height remainder and alignment adding
		{
			SizeF ret;

			float fullheight;

			float linewidth;
			SizeF s;

			ret = new SizeF(0, 0);

			lineheight = g.MeasureString(d.dp.TYPE("20790A"), f).Height * fontheightproc * 0.01f;
			fhpadd = (lineheight - g.MeasureString(d.dp.TYPE("20790A"), f).Height) / 2;

			fullheight = wrapped.Count * lineheight;

			alignadd = 0;
			if (valigment == VAlignment.Bottom)
				alignadd = rect.Height - fullheight;
			if (valigment == VAlignment.Center)
				alignadd = (rect.Height - fullheight) / 2;

			foreach (string line in wrapped)
			{
				s = g.MeasureString(line, f);
				linewidth = s.Width;

				if (linewidth > ret.Width)
					ret.Width = linewidth;
			}

			ret.Height = fullheight;

			return ret;
		}

		public static SizeF MeasureText(List<string> wrapped, XGraphics g, XFont f, RectangleF rect, float fontheightproc, HAlignment halignment, VAlignment valigment, out float lineheight, out float alignadd, out float fhpadd)	// computes full text size and returns line height, line height remainder and alignment adding
		{
			SizeF ret;

			float fullheight;

			float linewidth;
			XSize s;

			ret = new SizeF(0, 0);

			lineheight = (float)g.MeasureString(d.dp.TYPE("20790A"), f).Height * fontheightproc * 0.01f;
			fhpadd = (lineheight - (float)g.MeasureString(d.dp.TYPE("20790A"), f).Height) / 2;

			fullheight = wrapped.Count * lineheight;

			alignadd = 0;
			if (valigment == VAlignment.Bottom)
				alignadd = rect.Height - fullheight;
			if (valigment == VAlignment.Center)
				alignadd = (rect.Height - fullheight) / 2;

			foreach (string line in wrapped)
			{
				s = g.MeasureString(line, f);
				linewidth = (float)s.Width;

				if (linewidth > ret.Width)
					ret.Width = linewidth;
			}

			ret.Height = fullheight;

			return ret;
		}

		/// <summary>
		/// Wraps text at rect.Width and returns only the block size; the offsets are computed and
		/// dropped.
		/// </summary>
		public static SizeF MeasureText(Graphics g, System.Drawing.Font f, string text, RectangleF rect, float fontheightproc, HAlignment halignment, VAlignment valigment)	// computes full text size
		{
			List<string> wrapped;

			wrapped = WrapText(g, f, rect.Width, text);

			float lineheight;
			float alignadd;
			float fhpadd;

			return MeasureText(wrapped, g, f, rect, fontheightproc, halignment, valigment, out lineheight, out fhpadd, out alignadd);
		}

		public static SizeF MeasureText(XGraphics g, XFont f, string text, RectangleF rect, float fontheightproc, HAlignment halignment, VAlignment valigment)	// computes full text size
		{
			List<string> wrapped;

			wrapped = WrapText(g, f, rect.Width, text);

			float lineheight;
			float alignadd;
			float fhpadd;

			return MeasureText(wrapped, g, f, rect, fontheightproc, halignment, valigment, out lineheight, out fhpadd, out alignadd);
		}

		/// <summary>
		/// Each line is drawn at rect.Top plus the running line offset plus both block offsets;
		/// with lineheight 24, fhpadd 2 and alignadd 28 three lines start at rect.Top + 30, 54 and
		/// 78. When autosize is set and the block overflows rect, DetectFontSize picks a smaller
		/// size and overwrites linechange and both offsets for it, while the line breaks stay those
		/// found with the original font.
		/// </summary>
		public static void DrawText(Graphics g, System.Drawing.Font f, Brush b, string text, RectangleF rect, float fontheightproc, HAlignment halignment, VAlignment valigment, bool autosize)
		{
			List<string> wrapped;

			float add;
			float add2;

			float scale;

			float linechange;

			SizeF measured;

			wrapped = WrapText(g, f, rect.Width, text);

			measured = MeasureText(wrapped, g, f, rect, fontheightproc, halignment, valigment, out linechange, out add, out add2);

			if (autosize && ((measured.Width > rect.Width) || (measured.Height > rect.Height)))
			{
				// The reduced font is created here and disposed once its lines are drawn.
				using (System.Drawing.Font newfont = ChangeFontSize(f, DetectFontSize(g, f, text, rect, fontheightproc, halignment, valigment, out linechange, out add, out add2)))
				{
					scale = 0;
					foreach (string line in wrapped)
					{
						DrawTextLine(g, newfont, b, rect.Left, rect.Top + scale + add + add2, rect.Width, line, halignment);
						scale += linechange;
					}
				}
			}
			else
			{
				scale = 0;
				foreach (string line in wrapped)
				{
					DrawTextLine(g, f, b, rect.Left, rect.Top + scale + add + add2, rect.Width, line, halignment);
					scale += linechange;
				}
			}
		}

		public static void DrawText(XGraphics g, XFont f, XBrush b, string text, RectangleF rect, float fontheightproc, HAlignment halignment, VAlignment valigment, bool autosize)
		{
			List<string> wrapped;

			float add;
			float add2;

			float scale;

			float linechange;

			SizeF measured;
			XFont newfont;

			wrapped = WrapText(g, f, rect.Width, text);

			measured = MeasureText(wrapped, g, f, rect, fontheightproc, halignment, valigment, out linechange, out add, out add2);

			if (autosize && ((measured.Width > rect.Width) || (measured.Height > rect.Height)))
			{
				newfont = ChangeFontSize(f, DetectFontSize(g, f, text, rect, fontheightproc, halignment, valigment, out linechange, out add, out add2));

				scale = 0;
				foreach (string line in wrapped)
				{
					DrawTextLine(g, newfont, b, rect.Left, rect.Top + scale + add + add2, rect.Width, line, halignment);
					scale += linechange;
				}
			}
			else
			{
				scale = 0;
				foreach (string line in wrapped)
				{
					DrawTextLine(g, f, b, rect.Left, rect.Top + scale + add + add2, rect.Width, line, halignment);
					scale += linechange;
				}
			}
		}

		/// <summary>
		/// Returns a new font keeping family, style, unit, character set and vertical flag; the
		/// caller disposes it.
		/// </summary>
		public static System.Drawing.Font ChangeFontSize(System.Drawing.Font f, float newsize)
		{
			return new System.Drawing.Font(f.FontFamily, newsize, f.Style, f.Unit, f.GdiCharSet, f.GdiVerticalFont);
		}

		public static XFont ChangeFontSize(XFont f, float newsize)
		{
			return new XFont(f.FontFamily.Name, newsize, f.Style, f.PdfOptions);
		}

		/// <summary>
		/// Shrinks the size by 1% per step, re-measuring the lines wrapped once at f.Size, until
		/// width and height both fit rect; if they fit at once, f.Size is returned. Below a tenth
		/// of f.Size it returns that size unmeasured, leaving the out values of the previous step;
		/// from 12 this takes 230 steps and ends near 1.19.
		/// </summary>
		public static float DetectFontSize(Graphics g, System.Drawing.Font f, string text, RectangleF rect, float fontheightproc, HAlignment halignment, VAlignment valigment, out float lineheight, out float fhpadd, out float alignadd)
		{
			float size;
			List<string> wrapped;

			SizeF measured;

			size = f.Size;

			wrapped = WrapText(g, f, rect.Width, text);
			measured = MeasureText(wrapped, g, f, rect, fontheightproc, halignment, valigment, out lineheight, out alignadd, out fhpadd);

			while ((measured.Width > rect.Width) || (measured.Height > rect.Height))
			{
				size *= 0.99f;
				if (size < f.Size / 10)
					return size;

				using (System.Drawing.Font newfont = ChangeFontSize(f, size))
				{
					measured = MeasureText(wrapped, g, newfont, rect, fontheightproc, halignment, valigment, out lineheight, out alignadd, out fhpadd);
				}
			}

			return size;
		}

		public static float DetectFontSize(XGraphics g, XFont f, string text, RectangleF rect, float fontheightproc, HAlignment halignment, VAlignment valigment, out float lineheight, out float fhpadd, out float alignadd)
		{
			float size;
			List<string> wrapped;

			SizeF measured;

			size = (float)f.Size;

			wrapped = WrapText(g, f, rect.Width, text);
			measured = MeasureText(wrapped, g, f, rect, fontheightproc, halignment, valigment, out lineheight, out alignadd, out fhpadd);

			while ((measured.Width > rect.Width) || (measured.Height > rect.Height))
			{
				size *= 0.99f;
				if (size < f.Size / 10)
					return size;

				XFont newfont = ChangeFontSize(f, size);
				measured = MeasureText(wrapped, g, newfont, rect, fontheightproc, halignment, valigment, out lineheight, out alignadd, out fhpadd);
			}

			return size;
		}
	}
}
