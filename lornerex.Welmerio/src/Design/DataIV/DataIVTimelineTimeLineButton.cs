/*
 * Image toggle buttons that a timeline group draws in its header row, plus the collection that
 * lays them out from the left and right edges and forwards clicks to them. Each button's Paint
 * stores where it was drawn in DynamicRect, and MouseClick hit-tests against that rectangle, so a
 * click only works after at least one paint and uses the last painted position. Buttons never flip
 * Checked themselves; the Click delegate given at creation decides what a click does.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace lornerex.Welmerio.Design.DataIV
{
    public class DataIVTimeLineButton
    {
        public string ID = "";
        public bool Visible = true;

        public Image ImageChecked;
        public Image ImageUnchecked;
        public bool Checked;
        public delegate void ClickedDelegate(DataIVTimeLineButton button);
        public ClickedDelegate Click;

        /// <summary>
        /// Screen rectangle from the most recent Paint; it stays empty until the button is first
        /// painted.
        /// </summary>
        public Rectangle DynamicRect;

        public DataIVTimeLineButton(Image imgChecked, Image imgUnchecked, string ID, bool Checked, ClickedDelegate Click) { ImageChecked = imgChecked; ImageUnchecked = imgUnchecked; this.Checked = Checked; this.ID = ID; this.Click = Click; }

        /// <summary>
        /// Both size properties read the checked image only; the unchecked image is drawn into the
        /// same rectangle without scaling.
        /// </summary>
        public int Width { get { return (ImageChecked.Width); } }
        public int Height { get { return (ImageChecked.Height); } }

        public void Paint(DataIVTimeLineDynamicContext ctx, int X, int top, int height, bool alignRight)
        {
            // Centres the image vertically in the row, one pixel higher; for example, a row height
            // of 20 and an image height of 16 give dy = 1.
            int dy = ((height - this.Height) / 2) - 1;
            // For right alignment, X is the button's right edge, so the image is placed to the
            // left of it.
            if (alignRight) DynamicRect.X = X - this.Width;
            else DynamicRect.X = X;
            DynamicRect.Y = top + dy;
            DynamicRect.Width = Width;
            DynamicRect.Height = Height;
            if (Checked) ctx.G.DrawImageUnscaled(ImageChecked, DynamicRect);
            else ctx.G.DrawImageUnscaled(ImageUnchecked, DynamicRect);
        }

        public void MouseClick(DataIVTimeline graph, int x, int y, DateTime xTime)
        {
            Point mouse = new Point(x, y);
            // Clicks outside the last painted rectangle are ignored; a button that was never
            // painted has an empty rectangle and never fires.
            if (!DynamicRect.Contains(mouse)) return;
            if (this.Click != null) this.Click(this);
        }
    }

    public class DataIVTimeLineButtons
    {
        protected List<DataIVTimeLineButton> LeftButtons = new List<DataIVTimeLineButton>();
        protected List<DataIVTimeLineButton> RightButtons = new List<DataIVTimeLineButton>();

        /// <summary>
        /// Sum of the left button widths; the group uses it to place its caption just after the
        /// buttons.
        /// </summary>
        public int LeftWidth
        {
            get
            {
                int w = 0;
                foreach (DataIVTimeLineButton button in LeftButtons) w += button.Width;
                return (w);
            }
        }

        public int RightWidth
        {
            get
            {
                int w = 0;
                foreach (DataIVTimeLineButton button in RightButtons) w += button.Width;
                return (w);
            }
        }

        /// <summary>
        /// Linear search, left list first; the first button whose ID matches is returned.
        /// </summary>
        protected DataIVTimeLineButton FindButton(string ID)
        {
            foreach (DataIVTimeLineButton button in LeftButtons) if (button.ID == ID) return (button);
            foreach (DataIVTimeLineButton button in RightButtons) if (button.ID == ID) return (button);
            return (null);
        }

        /// <summary>
        /// If the ID already exists, the existing button is returned unchanged, and the new images,
        /// Checked value, alignment and delegate are ignored.
        /// </summary>
        public DataIVTimeLineButton AddButton(string ID, Image imgChecked, Image imgUnchecked, bool Checked, bool rightAlign, DataIVTimeLineButton.ClickedDelegate Click)
        {
            DataIVTimeLineButton button = FindButton(ID);
            if (button != null) return (button);
            button = new DataIVTimeLineButton(imgChecked, imgUnchecked, ID, Checked, Click);
            if (rightAlign) RightButtons.Add(button);
            else LeftButtons.Add(button);
            return (button);
        }

        /// <summary>
        /// Left buttons are packed rightward from left in the order added. Right buttons are packed
        /// leftward from right, so the first one added is outermost; for example, with right = 800
        /// and two 16 px buttons, the first covers 784–800 and the second 768–784. top is passed on
        /// and not changed.
        /// </summary>
        public void Paint(DataIVTimeLineDynamicContext ctx, int left, int right, int height, ref int top)
        {
            int x = left;
            foreach (DataIVTimeLineButton button in LeftButtons)
            {
                button.Paint(ctx, x, top, height, false);
                x += button.Width;
            }

            x = right;
            foreach (DataIVTimeLineButton button in RightButtons)
            {
                button.Paint(ctx, x, top, height, true);
                x -= button.Width;
            }
        }

        /// <summary>
        /// Every button gets the click and does its own hit test, so any buttons whose rectangles
        /// overlap the point all fire.
        /// </summary>
        public void MouseClick(DataIVTimeline graph, int x, int y, DateTime xTime)
        {
            Point mouse = new Point(x, y);
            foreach (DataIVTimeLineButton button in LeftButtons) button.MouseClick(graph, x, y, xTime);
            foreach (DataIVTimeLineButton button in RightButtons) button.MouseClick(graph, x, y, xTime);
        }
    }
}
