/*
 * Holds one image button for the composite control: an ID that tells clicks apart, the image drawn
 * while enabled, a grayscale copy drawn while disabled, and a hover flag. Assigning Image rebuilds
 * the grayscale copy immediately.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;

namespace lornerex.Libs.DB.Ctrls
{
    using Graphics = System.Drawing.Graphics;
    public class bbDBUniButton
    {
        #region ATTRIBUTES
        String m_ID = String.Empty;
        public String ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        Image m_Image = null;
        public Image disabledImage;
        public Image Image
        {
            get { return m_Image; }
            set
            {
                this.m_Image = value;
                // Releases the previous grayscale copy before it is replaced; assigning null
                // leaves both images null.
                if (disabledImage != null)
                {
                    this.disabledImage.Dispose();
                    this.disabledImage = null;
                }
                if (m_Image == null)
                    return;
                this.disabledImage = new Bitmap(this.m_Image.Width, this.m_Image.Height, PixelFormat.Format32bppArgb);
                using (Graphics graphics = Graphics.FromImage(this.disabledImage))
                {
                    // The first three rows set each output channel to 0.3 R + 0.59 G + 0.11 B, the
                    // usual luminance weights, so every pixel turns gray.
                    ColorMatrix matrix = new ColorMatrix(new Single[][]{
					new Single[]{0.3f,0.3f,0.3f,0f,0f},
					new Single[]{0.59f,0.59f,0.59f,0f,0f},
					new Single[]{0.11f,0.11f,0.11f,0f,0f},
					new Single[]{0f,0f,0f,1f,0f,0f},
					new Single[]{0f,0f,0f,0f,1f,0f},
					new Single[]{0f,0f,0f,0f,0f,1f}});
                    ImageAttributes imageAttr = new ImageAttributes();
                    imageAttr.SetColorMatrix(matrix);
                    graphics.DrawImage(value, new Rectangle(0, 0, value.Width, value.Height), 0, 0, value.Width,
                                       value.Height, GraphicsUnit.Pixel, imageAttr);
                }
            }
        }

        /// <summary>
        /// Written by the owning control's hover tracking and read when painting.
        /// </summary>
        public Boolean Focused = false;
        #endregion
    }
}
