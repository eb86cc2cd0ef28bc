/*
 * A clickable tile built from a panel that holds a picture box and a label: clicks on any of the
 * three inner controls are re-raised as this control's own Click, and their mouse events drive the
 * hover and pressed flags that, together with IsChecked, pick the panel and text colours. Style
 * and ImageSize run updateLayout, which docks the image on the left or on top. The FlowUI
 * properties only store values for UiFlowItemInterface and ask the parent to lay out again.
 */
using System.ComponentModel;

namespace lornerex.Welmerio.UI.WinForms
{
    /// <summary>
    /// Jednoduché tlačítko, které může mít zobrazen uvnitř obrázek a text.
    /// Obrázek a text mohou být rozmístěny vertikálně či horizontálně.
    /// </summary>
    [DefaultEvent("Click")]
    public partial class UiImageButton : UserControl, UiFlowItemInterface
    {
        /// <summary>
        /// State read by updateColors; isHover and isPressed are set only by the mouse handlers,
        /// and isChecked only through IsChecked.
        /// </summary>
        private UiImageButtonStyle              style = default;
        private bool                            isHover = default;
        private bool                            isChecked = default;
        private bool                            isPressed = default;
        private Size                            imageSize = new(32, 32);
        private bool                            isLineBegin = default;
        private bool                            isLineEnd = default;
        private bool                            isFillWidth = default;
        private UiFlowItemAlignment             itemAlignment = default;
        /// <summary>
        /// Replaced in the constructor by the width that InitializeComponent gives the control, so
        /// the 100 here does not survive construction.
        /// </summary>
        private int                             defaultWidth = 100;

        [Category("Appearance")]
        [Description("Styl rozložení tlačítka - Horizontal nebo Vertical")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public UiImageButtonStyle               Style                 { get => style;         set { style = value;                                                   this.updateLayout(); } }

        [Category("Appearance")]
        [Description("Velikost oblasti pro obrázek")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Size                             ImageSize             { get => imageSize;     set { imageSize = value;                                               this.updateLayout(); } }

        [Category("Behavior")]
        [Description("Určuje, zda je tlačítko ve stavu Checked")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool                             IsChecked             { get => isChecked;     set { isChecked = value; updateColors();                               } }

        [Category("Appearance")]
        [Description("Text zobrazený na tlačítku")]
        [lornerex.App.bbLocalize(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string                           ButtonText            { get => label.Text;    set { label.Text = value;                                              } }

        [Category("Appearance")]
        [Description("Obrázek zobrazený na tlačítku")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image?                           ButtonImage           { get => pbImage.Image; set { pbImage.Image = value;                                           } }

        [Category("Layout")]
        [Description("Odsazení okraje tlačítka (border)")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Padding                          BorderPadding         { get => panel.Padding; set { panel.Padding = value;                                           } }

        [Category("Layout")]
        [Description("Odsazení textu")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Padding                          TextPadding           { get => label.Padding; set { label.Padding = value;                                           } }

        [Category("FlowUI")]
        [Description("Vynutí zalomení řádku PŘED tímto tlačítkem")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool                             IsLineBegin           { get => isLineBegin;   set { isLineBegin = value; Parent?.PerformLayout();                    } }

        [Category("FlowUI")]
        [Description("Vynutí zalomení řádku PO tomto tlačítku")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool                             IsLineEnd             { get => isLineEnd;     set { isLineEnd = value; Parent?.PerformLayout();                      } }

        [Category("FlowUI")]
        [Description("Roztáhnout tlačítko na zbývající šířku řádku (vyplnit volné místo)")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool                             IsFillWidth           { get => isFillWidth;   set { isFillWidth = value; Parent?.PerformLayout();                    } }

        [Category("FlowUI")]
        [Description("Výchozí šířka tlačítka pro layout výpočty")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int                              DefaultWidth          { get => defaultWidth;  set { defaultWidth = value; Parent?.PerformLayout();                   } }


        
        [Category("FlowUI")]
        [Description("Zarovnání tlačítka na řádku (None/Start/Center/End)")]
        [DefaultValue(UiFlowItemAlignment.None)]
        public UiFlowItemAlignment              ItemAlignment         { get => itemAlignment; set { itemAlignment = value; Parent?.PerformLayout();                  } }

        /// <summary>
        /// Builds the child controls, wires every child to the same handlers and applies the
        /// starting layout.
        /// </summary>
        public UiImageButton()
        {
            InitializeComponent();
            // After InitializeComponent the width comes from the designer Size of 356 by 98, so
            // DefaultWidth starts at 356.
            defaultWidth = Width;

            // Eventhandler
            panel.Click             += clicked_handler;
            // Clicks land on whichever child is under the mouse, so each child forwards to the
            // same handler, which raises this control's Click.
            pbImage.Click           += clicked_handler;
            label.Click             += clicked_handler;
            MouseEnter              += mouseEnter_handler;
            MouseLeave              += mouseLeave_handler;
            // Every child shares the one isHover flag, so hovering over any part of the button
            // counts as hovering over the button.
            panel.MouseEnter        += mouseEnter_handler;
            panel.MouseLeave        += mouseLeave_handler;
            pbImage.MouseEnter      += mouseEnter_handler;
            pbImage.MouseLeave      += mouseLeave_handler;
            label.MouseEnter        += mouseEnter_handler;
            label.MouseLeave        += mouseLeave_handler;
            // Pressing and releasing are wired on every child as well; isPressed is cleared only
            // by a MouseUp.
            MouseDown               += (s, e) => press();
            MouseUp                 += mouseUp_handler;
            panel.MouseDown         += (s, e) => press();
            panel.MouseUp           += mouseUp_handler;
            pbImage.MouseDown       += (s, e) => press();
            pbImage.MouseUp         += mouseUp_handler;
            label.MouseDown         += (s, e) => press();
            label.MouseUp           += mouseUp_handler;

            // Sets the hand cursor on the control and on each child.
            Cursor                  = Cursors.Hand;
            panel.Cursor            = Cursors.Hand;
            pbImage.Cursor          = Cursors.Hand;
            label.Cursor            = Cursors.Hand;
            // Overrides the designer's AutoSize image mode and the label padding with the values
            // for the default style.
            updateLayout();
        }

        /// <summary>
        /// Docks the image to one edge and lets the label fill the rest, with its 10-pixel gap on
        /// the side that faces the image.
        /// </summary>
        private void updateLayout()
        {
            if (style == UiImageButtonStyle.Horizontal)
            {
                pbImage.Dock            = DockStyle.Left;
                // Zoom scales the image to fit its docked area while keeping its proportions.
                pbImage.SizeMode        = PictureBoxSizeMode.Zoom;
                pbImage.Width           = imageSize.Width;
                label.TextAlign         = ContentAlignment.MiddleLeft;
                label.Padding           = new Padding(10, 0, 0, 0);
            }
            else
            {
                pbImage.Dock            = DockStyle.Top;
                pbImage.SizeMode        = PictureBoxSizeMode.Zoom;
                pbImage.Height          = imageSize.Height;
                label.TextAlign         = ContentAlignment.TopCenter;
                label.Padding           = new Padding(0, 10, 0, 0);
            }
        }
        
        private void updateColors()
        {
            // Checked in priority order pressed, hover, checked, normal. For example, a checked
            // button under the mouse shows the hover colours, and after the mouse leaves it shows
            // the checked colours again.
            if (isPressed)
            {
                panel.BackColor         = Ui.ButtonPressedColor;
                label.ForeColor         = Ui.ButtonPressedForeColor;
            }
            else if (isHover)
            {
                panel.BackColor         = Ui.ButtonHoverColor;
                label.ForeColor         = Ui.ButtonHoverForeColor;
            }
            else if (isChecked)
            {
                panel.BackColor         = Ui.ButtonCheckedColor;
                label.ForeColor         = Ui.ButtonCheckedForeColor;
            }
            else
            {
                panel.BackColor         = Ui.ButtonNormalColor;
                label.ForeColor         = Ui.ButtonNormalForeColor;
            }
        }

        /// <summary>
        /// Lets subscribers to the control's Click hear clicks that reach any child.
        /// </summary>
        private void clicked_handler(object? s, EventArgs e) => OnClick(e);
        private void mouseEnter_handler(object? s, EventArgs e) { isHover = true; updateColors(); }
        private void mouseLeave_handler(object? s, EventArgs e) { isHover = false; updateColors(); }
        private void press() { isPressed = true; updateColors(); }
        /// <summary>
        /// Clears the pressed state for any mouse button; the colour then falls back to hover if
        /// the mouse is still over the control.
        /// </summary>
        private void mouseUp_handler(object? s, MouseEventArgs e) { isPressed = false; updateColors(); }        

    }
}
