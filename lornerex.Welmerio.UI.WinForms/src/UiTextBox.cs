/*
 * Shows a single-line text field as a Panel that hosts a borderless TextBox. The panel supplies
 * the white background, 5-pixel side padding and vertical centering. UpdatePadding recomputes the
 * inner box's width, height and top on every resize and font change. Text, TextAlign and
 * UseSystemPasswordChar pass straight through to the inner box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class UiTextBox : Panel
{
    private TextBox textBox;
    /// <summary>
    /// Null means no highlight, and the panel shows plain white.
    /// </summary>
    private Color? highlightColor = null;

    public TextBox TextBox
    {
        get { return this.textBox; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color? HighlightColor
    {
        get { return highlightColor; }
        set 
        { 
            this.highlightColor = value;
            // Clearing the highlight with null restores the same white the constructor sets.
            this.BackColor = value ?? Color.White;
        }
    }

    public UiTextBox()
    {
        this.BackColor = Color.White;
        this.Height = 25;
        // Both side paddings are subtracted from the inner width. A 200-wide panel gives a
        // 190-wide TextBox.
        this.Padding = new Padding(5, 0, 5, 0); // Padding: 0 5px

        this.textBox = new TextBox();
        this.textBox.BorderStyle = BorderStyle.None; // border-width: 0
        this.textBox.Anchor = AnchorStyles.Left | AnchorStyles.Right; // align-self: stretch
        this.Controls.Add(this.textBox);

        this.SizeChanged += (s, e) => this.UpdatePadding();
        // Clicks on the padding area around the text move focus into the inner box.
        this.Click += (s, e) => this.textBox.Focus();
        this.textBox.FontChanged += (s, e) => this.UpdatePadding();

        this.UpdatePadding();
    }

    private void UpdatePadding()
    {
        // align-items: center
        this.textBox.Width = this.Width - this.Padding.Left - this.Padding.Right;
        // PreferredHeight depends on the inner box's font, so it must be read after any font
        // change.
        int textHeight = this.textBox.PreferredHeight;

        // Integer division centers the box: Height 25 with a preferred height of 20 gives top = 2.
        // A font taller than the panel makes top negative.
        int top = (this.Height - textHeight) / 2;
        
        this.textBox.Location = new Point(this.Padding.Left, top);
        this.textBox.Height = textHeight;
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        // The panel's font is copied to the inner box before the layout is recomputed for the new
        // preferred height.
        this.textBox.Font = this.Font;
        this.UpdatePadding();
    }

    public override string Text
    {
        // The panel stores no text of its own, so reading or writing Text always goes to the inner
        // TextBox.
        get { return this.textBox.Text; }
        set { this.textBox.Text = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public HorizontalAlignment TextAlign
    {
        get { return this.textBox.TextAlign; }
        set { this.textBox.TextAlign = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool UseSystemPasswordChar
    {
        get { return this.textBox.UseSystemPasswordChar; }
        set { this.textBox.UseSystemPasswordChar = value; }
    }
}
