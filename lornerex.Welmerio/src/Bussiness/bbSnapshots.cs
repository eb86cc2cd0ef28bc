/*
 * Keeps a short in-memory history of screen captures. CreateSnapshot stamps each bitmap with the
 * current time and a description, then encodes it as JPEG at the shared COMPRESSION quality. The
 * result goes into the static Items list, newest first. GetImage decodes the stored bytes back
 * into an image when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace lornerex.Welmerio.Bussiness
{
    public class bbSnapshot
    {
        private DateTime _Cas = DateTime.MinValue;
        public DateTime Cas
        {
            get { return _Cas; }
            set { _Cas = value; }
        }
        private string _Popis = string.Empty;
        public string Popis
        {
            get { return _Popis; }
            set { _Popis = value; }
        }
        private byte[] _ImageData;
        public byte[] ImageData
        {
            get { return _ImageData; }
            set { _ImageData = value; }
        }

        private static ImageCodecInfo GetEncoder(string mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                // Linear search by MIME type; returns null when no installed encoder matches.
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        internal void SaveJpeg(Bitmap bitmap)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                EncoderParameters encoderParams = new EncoderParameters(1);
                // COMPRESSION (25) is the JPEG quality on the 0–100 scale, where lower values give
                // smaller, lossier data.
                encoderParams.Param[0] = new EncoderParameter(
                    System.Drawing.Imaging.Encoder.Quality, bbSnapshots.COMPRESSION);

                ImageCodecInfo jgpEncoder = GetEncoder("image/jpeg");
                bitmap.Save(ms, jgpEncoder, encoderParams);
                // Only the encoded bytes are kept, so the caller's bitmap is not referenced after
                // this.
                this.ImageData = ms.ToArray();
            }
        }

        public Image GetImage()
        {
            try
            {
                // Image.FromStream needs its stream open for the image's lifetime, so ms is not
                // disposed; null or invalid ImageData throws and yields null.
                MemoryStream ms = new MemoryStream(this.ImageData);
                return Image.FromStream(ms) as Bitmap;
            }
            catch
            { return null; }
        }
    }

    public static class bbSnapshots
    {
        public static int COMPANY_MAX = 5;
        public static int COMPRESSION = 25;
        public static List<bbSnapshot> Items = new List<bbSnapshot>();

        public static void CreateSnapshot(string Popis, Bitmap bitmap)
        {
            bbSnapshot snap = new bbSnapshot();
            snap.Cas = DateTime.Now;
            snap.Popis = Popis;
            snap.SaveJpeg(bitmap);

            // Newest first: with five items, inserting a sixth pushes the count to 6, and the
            // oldest entry at the end is removed, leaving five.
            Items.Insert(0, snap);

            if (Items.Count > 5)
                Items.RemoveAt(Items.Count - 1);
        }
    }
}
