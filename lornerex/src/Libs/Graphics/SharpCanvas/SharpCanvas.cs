/*
 * Provides a millimetre-based drawing surface over a GDI+ Graphics. Coordinates, pen widths and
 * font sizes are given in millimetres, scaled by Zoom and turned into whole pixels with the
 * Graphics' horizontal DPI. SharpCanvas owns one pen, one brush and one font wrapper; each builds
 * its GDI+ object lazily in GetPen, GetBrush or GetFont, reuses it while no rebuild is flagged,
 * and disposes it in EndPaint. Drawing calls must come between BeginPaint and EndPaint, because
 * unit conversion reads the stored Graphics.
 */
using System.Drawing;

//*************************************************************************
namespace lornerex.Libs.Graphics.SharpCanvas
    //*************************************************************************
{
    public class SharpCanvasPen
    {
        /// <summary>
        /// Back reference used to convert the pen width from millimetres.
        /// </summary>
        SharpCanvas Canvas;
        Pen myPen;
        /// <summary>
        /// Set by any property change; while it is true, every GetPen call disposes the current pen
        /// and builds a new one.
        /// </summary>
        bool RenewPen;

        //***************************************************
        public Color Color
            //***************************************************
        {
            get { return myColor; }
            set
            {
                myColor = value;
                RenewPen = true;
            }
        }
        Color myColor = Color.Black;

        //***************************************************
        public double WidthMM
            //***************************************************
        {
            get { return myWidth; }
            set
            {
                myWidth = value;
                RenewPen = true;
            }
        }
        /// <summary>
        /// Pen width in millimetres; it is 0 until WidthMM is set.
        /// </summary>
        double myWidth;

        //***************************************************
        public SharpCanvasPen(SharpCanvas scref)
            //***************************************************
        {
            Canvas = scref;
        }

        //***************************************************
        public Pen GetPen()
            //***************************************************
        {
            // The stored pen is reused only when no rebuild is flagged and one already exists, so
            // the first call always creates it.
            if ((!RenewPen) && (myPen != null))
            {
                return myPen;
            }

            if (myPen != null)
            {
                // The old pen is disposed before it is replaced, so a pen returned earlier must
                // not be used after a later GetPen rebuilds it.
                myPen.Dispose();
                myPen = null;
            }

            // The width goes through Canvas.MMtoPIX, which needs the canvas to be between
            // BeginPaint and EndPaint.
            myPen = new Pen(myColor, Canvas.MMtoPIX(myWidth));

            return myPen;
        }

        //***************************************************
        public void EndPaint()
            //***************************************************
        {
            // Releases the GDI+ pen; the next GetPen creates a fresh one.
            if (myPen != null)
            {
                myPen.Dispose();
                myPen = null;
            }
        }
    }

    public class SharpCanvasBrush
    {
        SharpCanvas Canvas;
        Brush myBrush;
        bool RenewBrush;

        //***************************************************
        public Color Color
            //***************************************************
        {
            get { return myColor; }
            set
            {
                myColor = value;
                RenewBrush = true;
            }
        }
        Color myColor = Color.Black;

        //***************************************************
        public SharpCanvasBrush(SharpCanvas scref)
            //***************************************************
        {
            Canvas = scref;
        }

        //***************************************************
        public Brush GetBrush()
            //***************************************************
        {
            // Same reuse rule as the pen: the stored brush is reused when no rebuild is flagged
            // and one exists.
            if ((!RenewBrush) && (myBrush != null))
            {
                return myBrush;
            }

            if (myBrush != null)
            {
                myBrush.Dispose();
                myBrush = null;
            }

            // A brush needs no unit conversion, so this also works outside a paint.
            myBrush = new SolidBrush(myColor);
            return myBrush;
        }

        //***************************************************
        public void EndPaint()
            //***************************************************
        {
            if (myBrush != null)
            {
                myBrush.Dispose();
                myBrush = null;
            }
        }
    }

    public class SharpCanvasFont
    {
        SharpCanvas Canvas;
        Font myFont;
        bool RenewFont;

        //***************************************************
        public string Name
            //***************************************************
        {
            get { return myName; }
            set
            {
                myName = value;
                RenewFont = true;
            }
        }
        /// <summary>
        /// Default font is Arial at 5 mm.
        /// </summary>
        string myName = "Arial";

        //***************************************************
        public double SizeMM
            //***************************************************
        {
            get { return mySize; }
            set
            {
                mySize = value;
                RenewFont = true;
            }
        }
        double mySize = 5;

        //***************************************************
        public SharpCanvasFont(SharpCanvas scref)
            //***************************************************
        {
            Canvas = scref;
        }

        //***************************************************
        public Font GetFont()
            //***************************************************
        {
            if ((!RenewFont) && (myFont != null))
            {
                return myFont;
            }

            if (myFont != null)
            {
                myFont.Dispose();
                myFont = null;
            }

            // The size is converted to pixels and the font is built with GraphicsUnit.Pixel, so
            // its height follows DPI and Zoom; for example, at zoom 2, 5 mm is passed on as 10 mm.
            myFont = new Font(myName, Canvas.MMtoPIX(mySize), GraphicsUnit.Pixel);
            return myFont;
        }

        //***************************************************
        public void EndPaint()
            //***************************************************
        {
            if (myFont != null)
            {
                myFont.Dispose();
                myFont = null;
            }
        }
    }

    public class SharpCanvas
    {
        //****************************************************
        System.Drawing.Graphics Graphics;
        //****************************************************

        //****************************************************
        public SharpCanvasPen Pen;
        //****************************************************

        //****************************************************
        public SharpCanvasBrush Brush;
        //****************************************************

        //****************************************************
        public SharpCanvasFont Font;
        //****************************************************

        //***************************************************
        public double Zoom
            //***************************************************
        {
            get
            {
                return myZoom;
            }
            set
            {
                // Zero and negative values are ignored, so PIXtoMM never divides by zero.
                if (value > 0)
                {
                    myZoom = value;
                }
            }
        }
        double myZoom = 1;

        //***************************************************
        public SharpCanvas()
        //***************************************************
        {
            Graphics = null;
            Pen = new SharpCanvasPen(this);
            Brush = new SharpCanvasBrush(this);
            Font = new SharpCanvasFont(this);
        }

        //***************************************************
        public void BeginPaint(System.Drawing.Graphics graphics)
        //***************************************************
        {
            // The stored Graphics is the one every later conversion and drawing call uses.
            Graphics = graphics;
            Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        }

        //***************************************************
        public void EndPaint()
        //***************************************************
        {
            // Drops the Graphics reference and disposes the pen, brush and font, so each is
            // rebuilt on the next paint; the Graphics itself is not disposed here.
            Graphics = null;
            Pen.EndPaint();
            Brush.EndPaint();
            Font.EndPaint();
        }

        //***************************************************
        public int MMtoPIX(double mm)
        //***************************************************
        {
            // Zoom is applied before the DPI conversion; for example, 3 mm at zoom 1.5 becomes 4.5
            // mm and is then converted with DpiX to whole pixels.
            mm *= myZoom;
            return bbConvert.MMtoPXbyDPI(mm, Graphics.DpiX);
        }

        //***************************************************
        public double PIXtoMM(int pix)
        //***************************************************
        {
            // Reverse direction: converts pixels to millimetres at DpiX, then divides by Zoom.
            return bbConvert.PXtoMMbyDPI(pix, Graphics.DpiX) / myZoom;
        }

        //***************************************************
        public void DrawRectangle(double xmm, double ymm, double widthmm, double heightmm)
        //***************************************************
        {
            // Each of the four values is converted to an int on its own, so the far edge can be a
            // pixel off compared with converting x plus width together.
            Graphics.DrawRectangle(Pen.GetPen(), MMtoPIX(xmm), MMtoPIX(ymm), MMtoPIX(widthmm), MMtoPIX(heightmm));
        }

        //***************************************************
        public void FillRectangle(double xmm, double ymm, double widthmm, double heightmm)
        //***************************************************
        {
            Graphics.FillRectangle(Brush.GetBrush(), MMtoPIX(xmm), MMtoPIX(ymm), MMtoPIX(widthmm), MMtoPIX(heightmm));
        }

        //***************************************************
        public void DrawText(double xmm, double ymm, string text)
        //***************************************************
        {
            // Text uses the current brush colour and the font wrapper; the point given is the
            // top-left of the text.
            Graphics.DrawString(text, Font.GetFont(), Brush.GetBrush(), MMtoPIX(xmm), MMtoPIX(ymm));
        }

    }
}
