/*
 * Builds a clickable menu button as a user control: an icon and a text label sit inside a padded
 * panel, and the panel's background and the text colour show whether the button is pressed,
 * hovered, checked or normal. Mouse handlers on the control and on each child only set shared
 * flags and call UpdateVisualState. Clicks on any child are re-raised as this control's Click. The
 * FlowUI properties store hints for a parent flow layout and ask the parent to lay out again on
 * each change. Once the window handle exists, DefaultWidth reports a measured content width.
 */
using lornerex.App;

namespace lornerex.Welmerio.UI.WinForms;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// DefaultEvent makes Click the event whose handler the designer creates on double-click.
/// </summary>
[DefaultEvent("Click")]
public class UiMenuButton : UserControl, UiFlowItemInterface
{
    /// <summary>
    /// Fallback width returned by DefaultWidth before a handle exists; the constructor overwrites
    /// this 150 with the width produced by InitializeComponent.
    /// </summary>
    private int _defaultWidth = 150;

    private const int DefaultIconSize = 16;
    /// <summary>
    /// Padding on every side of borderPanel, which insets the icon and label from the panel edge.
    /// </summary>
    private const int BorderWidth = 3;

    /// <summary>
    /// Hover and pressed flags are shared by the handlers of the control and all its children;
    /// together with IsChecked they decide the colours.
    /// </summary>
    private bool _isHovered;
    private bool _isPressed;
    private bool _isChecked;

    private bool _isLineBegin;
    private bool _isLineEnd;
    private bool _isFillWidth;
    private UiFlowItemAlignment _itemAlignment = UiFlowItemAlignment.None;

    private IContainer? components = null;
    private PictureBox pictureBox;
    private Panel borderPanel;
    private Label label1;

    /// <summary>
    /// Setting this repaints at once, but the checked colours only appear while the button is
    /// neither pressed nor hovered.
    /// </summary>
    [Category("Behavior")]
    [Description("Určuje, zda je tlačítko ve stavu Checked")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            _isChecked = value;
            UpdateVisualState();
        }
    }


    [Category("Appearance")]
    [Description("Text zobrazený na tlačítku")]
    [bbLocalize(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ButtonText
    {
        get => label1.Text;
        set => label1.Text = value;
    }


    /// <summary>
    /// A null image collapses and hides the icon slot so the text starts at the left edge. Any
    /// non-null image resets the slot width to 16, replacing a width given earlier through
    /// IconSize, so set IconSize after ButtonImage.
    /// </summary>
    [Category("Appearance")]
    [Description("Ikona zobrazená na tlačítku (16x16)")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Image? ButtonImage
    {
        get => pictureBox.Image;
        set
        {
            pictureBox.Image = value;
            switch (value)
            {
                case null:
                    pictureBox.Width = 0;
                    pictureBox.Visible = false;
                    break;
                default:
                    pictureBox.Width = DefaultIconSize;
                    pictureBox.Visible = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Sets width and height together but leaves visibility alone; DefaultWidth counts this width
    /// only while an image makes the icon visible.
    /// </summary>
    [Category("Appearance")]
    [Description("Velikost ikony")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int IconSize
    {
        get => pictureBox.Width;
        set
        {
            pictureBox.Width = value;
            pictureBox.Height = value;
        }
    }

    [Category("Layout")]
    [Description("Odsazení okraje tlačítka (border)")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Padding BorderPadding
    {
        get => borderPanel.Padding;
        set => borderPanel.Padding = value;
    }

    [Category("Layout")]
    [Description("Odsazení textu od ikony")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Padding TextPadding
    {
        get => label1.Padding;
        set => label1.Padding = value;
    }


    [Category("Appearance")]
    [Description("Zarovnání textu")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public ContentAlignment TextAlign
    {
        get => label1.TextAlign;
        set => label1.TextAlign = value;
    }

    /// <summary>
    /// Each FlowUI setter stores its flag and asks the parent, if any, to lay out again so the flow
    /// container picks up the change. With no parent the value waits for the next layout.
    /// </summary>
    [Category("FlowUI")]
    [Description("Vynutí zalomení řádku PŘED tímto tlačítkem")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsLineBegin
    {
        get => _isLineBegin;
        set { _isLineBegin = value; Parent?.PerformLayout(); }
    }

    [Category("FlowUI")]
    [Description("Vynutí zalomení řádku PO tomto tlačítku")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsLineEnd
    {
        get => _isLineEnd;
        set { _isLineEnd = value; Parent?.PerformLayout(); }
    }

    [Category("FlowUI")]
    [Description("Roztáhnout tlačítko na zbývající šířku řádku (vyplnit volné místo)")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsFillWidth
    {
        get => _isFillWidth;
        set { _isFillWidth = value; Parent?.PerformLayout(); }
    }

    [Category("FlowUI")]
    [Description("Výchozí šířka tlačítka pro layout výpočty")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int DefaultWidth
    {
        // Before the handle exists the stored value is returned; afterwards it is ignored. The
        // width is then summed from outer padding, border padding, the visible icon, label padding
        // and the measured text rounded up. Example: 1+1 outer, 3+3 border, 16 icon, 3+0 label and
        // text measuring 40.2 (rounded to 41) give 68.
        get
        {
            if (label1 == null || !IsHandleCreated)
                return _defaultWidth;

            var textWidth = 0;
            if (!string.IsNullOrEmpty(label1.Text))
            {
                // Measuring needs a Graphics from the label's handle, which is why the getter
                // waits for IsHandleCreated; empty text skips this and counts as 0.
                using var g = label1.CreateGraphics();
                textWidth = (int)Math.Ceiling(g.MeasureString(label1.Text, label1.Font).Width);
            }

            return Padding.Horizontal +
                   borderPanel.Padding.Horizontal +
                   (pictureBox.Visible ? pictureBox.Width : 0) +
                   label1.Padding.Horizontal +
                   textWidth;
        }
        set
        {
            // The stored value only matters while no handle exists, since the getter measures once
            // one does.
            _defaultWidth = value;
            Parent?.PerformLayout();
        }
    }

    [Category("FlowUI")]
    [Description("Zarovnání tlačítka na řádku (None/Start/Center/End)")]
    [DefaultValue(UiFlowItemAlignment.None)]
    public UiFlowItemAlignment ItemAlignment
    {
        get => _itemAlignment;
        set { _itemAlignment = value; Parent?.PerformLayout(); }
    }

    public UiMenuButton()
    {
        InitializeComponent();

        // Captures the width produced by InitializeComponent as the fallback for DefaultWidth.
        _defaultWidth = Width;

        // Child controls receive their own mouse events, so each one forwards its clicks to
        // OnClick and Click fires whichever part is hit.
        borderPanel.Click += label1_Click;
        pictureBox.Click += label1_Click;
        label1.Click += label1_Click;

        // Enter and leave on the control and on every child all drive the single hover flag.
        MouseEnter += label1_MouseEnter;
        MouseLeave += label1_MouseLeave;
        borderPanel.MouseEnter += label1_MouseEnter;
        borderPanel.MouseLeave += label1_MouseLeave;
        pictureBox.MouseEnter += label1_MouseEnter;
        pictureBox.MouseLeave += label1_MouseLeave;
        label1.MouseEnter += label1_MouseEnter;
        label1.MouseLeave += label1_MouseLeave;

        // Press and release on any part toggle the pressed colours.
        MouseDown += UiMenuButton_MouseDown;
        MouseUp += label1_MouseUp;
        borderPanel.MouseDown += UiMenuButton_MouseDown;
        borderPanel.MouseUp += label1_MouseUp;
        pictureBox.MouseDown += UiMenuButton_MouseDown;
        pictureBox.MouseUp += label1_MouseUp;
        label1.MouseDown += UiMenuButton_MouseDown;
        label1.MouseUp += label1_MouseUp;

        Cursor = Cursors.Hand;
        borderPanel.Cursor = Cursors.Hand;
        pictureBox.Cursor = Cursors.Hand;
        label1.Cursor = Cursors.Hand;
        // The icon starts docked left and collapsed to width 0 until ButtonImage assigns an image;
        // the label fills the rest.
        pictureBox.Dock = DockStyle.Left;
        pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
        pictureBox.Width = 0;
        pictureBox.Visible = false;


        label1.TextAlign = ContentAlignment.MiddleLeft;
        label1.Dock = DockStyle.Fill;
        label1.AutoSize = true;

        // An outer padding of 1 leaves a transparent margin around the coloured panel, and
        // GrowAndShrink lets the control follow its content size.
        borderPanel.Padding = new Padding(BorderWidth);
        Padding = new Padding(1);
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;

        // Applies the normal colours right away, replacing the grey text colour set in
        // InitializeComponent.
        UpdateVisualState();
    }

    /// <summary>
    /// Chooses colours by priority: the first true flag among pressed, hovered and checked wins,
    /// otherwise normal. `switch (true)` with `{ }` patterns always matches, so only the `when`
    /// guards decide.
    /// </summary>
    private void UpdateVisualState()
    {
        switch (true)
        {
            case { } when _isPressed:
                borderPanel.BackColor = Ui.MenuButtonPressedColor;
                label1.ForeColor = Ui.MenuButtonPressedForeColor;
                break;
            case { } when _isHovered:
                borderPanel.BackColor = Ui.MenuButtonHoverColor;
                label1.ForeColor = Ui.MenuButtonHoverForeColor;
                break;
            case { } when _isChecked:
                borderPanel.BackColor = Ui.MenuButtonCheckedColor;
                label1.ForeColor = Ui.MenuButtonCheckedForeColor;
                break;
            default: // Normal state
                borderPanel.BackColor = Ui.MenuButtonNormalColor;
                label1.ForeColor = Ui.MenuButtonNormalForeColor;
                break;
        }
    }


    /// <summary>
    /// Re-raises a child click as this control's Click with the same event arguments.
    /// </summary>
    private void label1_Click(object sender, EventArgs e)
    {
        OnClick(e);
    }

    private void label1_MouseEnter(object sender, EventArgs e)
    {
        _isHovered = true;
        UpdateVisualState();
    }

    private void label1_MouseLeave(object sender, EventArgs e)
    {
        _isHovered = false;
        UpdateVisualState();
    }

    /// <summary>
    /// Sets the pressed flag, which stays set until a MouseUp arrives on one of the wired controls.
    /// </summary>
    private void UiMenuButton_MouseDown(object sender, MouseEventArgs e)
    {
        _isPressed = true;
        UpdateVisualState();
    }

    private void label1_MouseUp(object sender, MouseEventArgs e)
    {
        _isPressed = false;
        UpdateVisualState();
    }

    /// <summary>
    /// Disposes the component container if one exists, then lets the base control dispose itself
    /// and its children.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the icon, border panel and label, nests the label and icon inside the panel and the
    /// panel inside the control. Layout stays suspended until all properties are set.
    /// </summary>
    private void InitializeComponent()
    {
        pictureBox = new PictureBox();
        borderPanel = new Panel();
        label1 = new Label();
        ((ISupportInitialize)pictureBox).BeginInit();
        borderPanel.SuspendLayout();
        SuspendLayout();
        // 
        // pictureBox
        // 
        pictureBox.Dock = DockStyle.Left;
        pictureBox.Location = new Point(3, 3);
        pictureBox.Name = "ımageLoad";
        pictureBox.Size = new Size(0, 18);
        pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
        pictureBox.TabIndex = 0;
        pictureBox.TabStop = false;
        pictureBox.Visible = false;
        // 
        // borderPanel
        // 
        borderPanel.AutoSize = true;
        borderPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        borderPanel.BackColor = Color.Transparent;
        borderPanel.Controls.Add(label1);
        borderPanel.Controls.Add(pictureBox);
        borderPanel.Dock = DockStyle.Fill;
        borderPanel.Location = new Point(1, 1);
        borderPanel.Name = "borderPane";
        borderPanel.Padding = new Padding(3);
        borderPanel.Size = new Size(148, 24);
        borderPanel.TabIndex = 1;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Dock = DockStyle.Fill;
        label1.ForeColor = Color.FromArgb(50, 50, 50);
        label1.Location = new Point(19, 3);
        label1.Name = "label1";
        label1.Padding = new Padding(3, 0, 0, 0);
        label1.Size = new Size(126, 18);
        label1.TabIndex = 1;
        label1.Text = "ıButton";
        label1.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // UiMenuButton
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        BackColor = Color.Transparent;
        Controls.Add(borderPanel);
        Name = "UiMenuButton";
        Padding = new Padding(1);
        Size = new Size(150, 26);
        ((ISupportInitialize)pictureBox).EndInit();
        borderPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
