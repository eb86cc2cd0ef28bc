/*
 * Gives pixel access to a System.Drawing bitmap through a managed byte copy. The constructor locks
 * the whole bitmap as 24-bit RGB and copies its rows into _BmpData. The pixel getters and setters
 * only touch that array, so edits reach the locked memory only when UpdateBitmap copies the array
 * back, and Dispose releases the lock. The intensity helpers and the two black tests build on
 * GetPixelIntensity, and the center detection code calls them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace lornerex.Welmerio.ImageReading
{
    using lornerex.Libs;
    using lornerex.Welmerio.Objects;

    public class bbBitmapEditing : IDisposable
    {
        /// <summary>
        /// Start of the locked pixel memory (Scan0). It is valid only while the constructor's lock
        /// is held, so UpdateBitmap must run before Dispose.
        /// </summary>
        private IntPtr _hDIB = IntPtr.Zero;
        private BitmapData _bmpData;
        private Bitmap _bmp;
        private int _nBmpData;
        private byte[] _BmpData;
        private byte[] _BmpBackData;
        private bool _disposed = false;


        public bbBitmapEditing(Bitmap bmp, bool allocateBack)
        {
            _bmp = bmp;
            // Locks in Format24bppRgb whatever the source format is, so every pixel is three bytes
            // in B, G, R order and the offset math below holds.
            _bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
            ImageLockMode.ReadWrite,
            PixelFormat.Format24bppRgb);

            try
            {
                _hDIB = _bmpData.Scan0;
                _nBmpData = _bmpData.Stride * bmp.Height;
                _BmpData = new byte[_nBmpData];
                Marshal.Copy(_hDIB, _BmpData, 0, _nBmpData);

                if (allocateBack)
                {
                    _BmpBackData = new byte[_nBmpData];
                    Marshal.Copy(_hDIB, _BmpBackData, 0, _nBmpData);
                }
            }
            catch
            {
                // No valid image
                try
                {
                    // Undoes the lock when copying fails and then rethrows, so a failed
                    // constructor leaves the bitmap unlocked.
                    bmp.UnlockBits(_bmpData);
                }
                finally
                {
                    _bmpData = null;
                }

                throw;
            }
        }

        public void UpdateBitmap()
        {
            // Copies the whole edited buffer back over the locked memory. Without this call,
            // SetPixel changes stay only in the managed array.
            Marshal.Copy(_BmpData, 0, _hDIB, _nBmpData);
        }

        public int Width
        {
            get { return _bmpData.Width; }
        }

        public int Height
        {
            get { return _bmpData.Height; }
        }

        public void SetPixel(int x, int y, Color col)
        {                       
            // Rows are Stride bytes long, including padding. For example, x = 2, y = 1 and Stride
            // = 12 give offset 18, so blue is at 18, green at 19 and red at 20. There is no bounds
            // check here.
            long i1 = y * _bmpData.Stride + x * 3;            
            _BmpData[i1] = col.B;
            _BmpData[i1 + 1] = col.G;
            _BmpData[i1 + 2] = col.R;          
        }


        public Color GetPixel(int x, int y)
        {
            long i1 = y * _bmpData.Stride + x * 3;
            return (Color.FromArgb(_BmpData[i1 + 2], _BmpData[i1 + 1], _BmpData[i1]));
        }

        public void SetPixelSafe(int x, int y, Color col)
        {
            // Bounds-checked variant: writes outside the image are skipped without error.
            if ((x >= 0) && (x < _bmpData.Width) && (y >= 0) && (y < _bmpData.Height))
            {
                long i1 = y * _bmpData.Stride + x * 3;                 
                _BmpData[i1] = col.B;
                _BmpData[i1 + 1] = col.G;
                _BmpData[i1 + 2] = col.R;               
            }            
        }

        public void SetPixelSafe(PointF pt, Color col)
        {
            SetPixelSafe((int)Math.Round(pt.X), (int)Math.Round(pt.Y), col);
        }

        public void SetPixelSafe(double X, double Y, Color col)
        {
            SetPixelSafe((int)Math.Round(X), (int)Math.Round(Y), col);
        }

        public Color GetPixelSafe(int x, int y)
        {
            if ((x >= 0) && (x < _bmpData.Width) && (y >= 0) && (y < _bmpData.Height))
            {
                long i1 = y * _bmpData.Stride + x * 3;
                return (Color.FromArgb(_BmpData[i1 + 2], _BmpData[i1 + 1], _BmpData[i1]));
            }
            else
                return Color.Black;
        }

        /// <summary>
        /// Returns the sum of the three channels, from 0 to 765. Any coordinate outside the image
        /// yields 0, the same value as a black pixel.
        /// </summary>
        public int GetPixelIntensity(int x, int y)
        {
            if ((x < 0))
                return 0;
            if (y < 0)
                return 0;
            if ((x >= _bmpData.Width))
                return 0;
            if ((y >= _bmpData.Height))
                return 0;
            long i1 = y * _bmpData.Stride + x * 3;            
            return _BmpData[i1 + 2] + _BmpData[i1 + 1] + _BmpData[i1];
        }

        public int GetPixelIntensity(double x, double y)
        {
            return (GetPixelIntensity((int)Math.Round(x),(int)Math.Round(y)));
        }

        /// <summary>
        /// Returns true when the pixel itself, or the mean intensity of the window around it, is
        /// below intens * 3, which is an average of intens per channel. For example, intens 100
        /// tests against 300.
        /// </summary>
        public bool IsBlackArea(int x, int y, int intens, int area)
        {
            if (GetPixelIntensity(x, y) < intens * 3)
                return true;

            int x1 = x - area; if (x1 < 0) x1 = 0;
            int y1 = y - area; if (y1 < 0) y1 = 0;
            // The upper bounds are exclusive in the loops, so for area 2 at x = 10 the window
            // covers columns 8 to 11.
            int x2 = x + area; if (x2 > _bmpData.Width) x2 = _bmpData.Width;
            int y2 = y + area; if (y2 > _bmpData.Height) y2 = _bmpData.Height;

            long suma = 0;
            int count = 0;
            for (int i = x1; i < x2; i++)
                for (int j = y1; j < y2; j++)
                {
                    suma += GetPixelIntensity(i, j);
                    count++;
                }
            if (count == 0)
                return false;
            suma = suma / count;

            if (suma < intens * 3)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tests the point and the points half a step along and against the direction of angle. Any
        /// of the three below intens * 3 counts as black, including positions off the image, which
        /// read as 0.
        /// </summary>
        public bool IsBlackPoint(double x, double y, int intens, double angle)
        {
            if (GetPixelIntensity(x, y) < intens * 3)
                return true;

            PointF npt = Libs.Utils.bbMath2D. AngleVect(angle);

            // x+0.5, y+0.5
            if (GetPixelIntensity(x + 0.5 * npt.X, y + 0.5 * npt.Y) < intens * 3)
                return true;
            // x-0.5, y-0.5
            if (GetPixelIntensity(x - 0.5 * npt.X, y - 0.5 * npt.Y) < intens * 3)
                return true;

            return false;
        }
       

        #region IDisposable Members

        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        // If disposing equals true, managed resources are released too.
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this._disposed)
            {
                // Unlocks only while a lock is recorded. The finally clears the field even if
                // UnlockBits throws.
                if (_bmpData != null)
                {
                    try
                    {
                        _bmp.UnlockBits(_bmpData);
                    }
                    finally
                    {
                        _bmpData = null;
                    }
                }

                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    _bmp = null;
                    _BmpData = null;
                    _BmpBackData = null;
                }

                _disposed = true;
            }
        }        
    }
}
