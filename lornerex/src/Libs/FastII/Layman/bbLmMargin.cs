/*
 * Holds the four margin sides of a layout item. Width and Height give the total horizontal and
 * vertical margin that item sizing adds to Position and removes for AbsolutePosition.
 */
namespace lornerex.Libs.FastII.Layman
{
    public class bbLmMargin
    {
        private int left;
        private int right;
        private int top;
        private int bottom;

        public int Left
        {
            get
            {
                return this.left;
            }
            set
            {
                this.left = value;
            }
        }

        public int Top
        {
            get
            {
                return this.top;
            }
            set
            {
                this.top = value;
            }
        }

        public int Right
        {
            get
            {
                return this.right;
            }
            set
            {
                this.right = value;
            }
        }

        public int Bottom
        {
            get
            {
                return this.bottom;
            }
            set
            {
                this.bottom = value;
            }
        }

        /// <summary>
        /// Left plus right: margins of 3 and 5 give 8.
        /// </summary>
        public int Width
        {
            get
            {
                return this.left + this.right;
            }
        }

        /// <summary>
        /// Top plus bottom, added to the designed height and taken off for the absolute box.
        /// </summary>
        public int Height
        {
            get
            {
                return this.top + this.bottom;
            }
        }

        /// <summary>
        /// Write-only shortcut that sets all four sides; All = 2 makes Width and Height 4 each.
        /// </summary>
        public int All
        {
            set
            {
                this.left = value;
                this.top = value;
                this.right = value;
                this.bottom = value;
            }
        }
    }
}
