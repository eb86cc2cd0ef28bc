/*
 * A header control for one FastIITabsPanel, docked to the top, with a height computed from its
 * font and the tab's image. It paints the tab's image and caption in active or inactive colours.
 * Hovering shows it as active until the mouse leaves. A click finds the enclosing FastIILeftTabs
 * and asks it to show this button's tab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.FastII;
using Graphics = System.Drawing.Graphics;

[ToolboxItem(false)]
public class FastIITabsPanelButton: Control
{
    public delegate void OnClosedChanged(object sender, bool closed);

    private FastIITabsPanel FParentTab;

    private bool FMouseOver;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FastIITabsPanel ParentTab
    {
        get
        {
            return FParentTab;
        }
        set
        {
            FParentTab = value;
        }
    }

    public FastIITabsPanelButton(FastIITabsPanel ParentTab)
    {
        // ParentTab must be set before FBoundsChanged runs, because sizing reads the tab's image
        // and the Font copied from it; a null tab throws at the Font line.
        this.ParentTab = ParentTab;
        base.Dock = DockStyle.Top;
        base.BackColor = SystemColors.InactiveCaption;
        base.Font = FParentTab.Font;
        FBoundsChanged();
        SetStyle(ControlStyles.ResizeRedraw, value: true);
        SetStyle(ControlStyles.UserPaint, value: true);
    }

    /// <summary>
    /// Height is the larger of one text line and the image, plus another text line and 3 pixels;
    /// e.g. a 15 pixel line and a 24 pixel image give 24 + 15 + 3 = 42.
    /// </summary>
    internal void FBoundsChanged()
    {
        using Graphics graphics = CreateGraphics();
        int lineHeight = (int)graphics.MeasureString(" ", Font).Height;
        int height = lineHeight;
        if (ParentTab.Image != null && height < ParentTab.Image.Height)
        {
            height = ParentTab.Image.Height;
        }
        height += lineHeight;
        height += 3;
        if (base.Height != height)
        {
            base.Height = height;
            Invalidate();
        }
    }

    protected override void OnFontChanged(EventArgs e)
    {
        FBoundsChanged();
        base.OnFontChanged(e);
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // Each resize recomputes the height, so the height follows the content while Dock.Top sets
        // the width.
        FBoundsChanged();
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Hover and a visible tab both select the active colours.
        if (FMouseOver || FParentTab.Visible)
        {
            BackColor = FastIIColors.ActiveTabColor;
            ForeColor = FastIIColors.ActiveTabTextColor;
        }
        else
        {
            BackColor = FastIIColors.InactiveTabColor;
            ForeColor = FastIIColors.InactiveTabTextColor;
        }
        using (SolidBrush brush = new SolidBrush(BackColor))
        {
            e.Graphics.FillRectangle(brush, base.DisplayRectangle);
        }
        int textHeight = (int)e.Graphics.MeasureString("Wg", Font).Height;
        // Half a text height serves as the left margin and as the gap after the image; e.g. a 16
        // pixel text height puts a 24 pixel image at x 8 and the caption at x 40.
        int margin = textHeight / 2;
        int x = margin;
        int y = 0;
        if (ParentTab.Image != null)
        {
            y = (base.Height - ParentTab.Image.Height) / 2;
            e.Graphics.DrawImageUnscaled(ParentTab.Image, x, y, ParentTab.Image.Width, ParentTab.Image.Height);
            x += ParentTab.Image.Width + margin;
        }
        y = (base.Height - textHeight) / 2;
        using (SolidBrush brush2 = new SolidBrush(ForeColor))
        {
            e.Graphics.DrawString(ParentTab.Caption, Font, brush2, x, y);
        }
        // The two lines sit at Height - 3 and Height - 1, inside the 3 extra pixels FBoundsChanged
        // adds.
        e.Graphics.DrawLine(SystemPens.Control, 0, base.Height - 3, base.Width, base.Height - 3);
        e.Graphics.DrawLine(SystemPens.Control, 0, base.Height - 1, base.Width, base.Height - 1);
    }

    protected Color InactiveColor
    {
        get
        {
            if (ParentTab.Visible)
            {
                return FastIIColors.ActiveCaptionColor(FastIIColors.Style.NormalOne);
            }
            return FastIIColors.InactiveCaptionColor(FastIIColors.Style.NormalOne);
        }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        FMouseOver = true;
        Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        FMouseOver = false;
        Invalidate();
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        // If no FastIILeftTabs is found, the click does nothing.
        FastIILeftTabs fastIILeftTabs = FastIILeftTabs.FindTabsParent(this);
        if (fastIILeftTabs != null)
        {
            fastIILeftTabs.ShowTab(FParentTab);
        }
    }
}
