/*
 * UiControlText hosts a UiTextBox, made in CreateEditControl, and exposes its inner TextBox as
 * designer-visible editing properties, forwarded events and helper methods. Every member reaches
 * the box through _textBoxControl. Before CreateEditControl has run, getters return fixed
 * defaults, and setters and event subscriptions are silently dropped. GetControlValue and
 * SetControlValue both route through Value, so the generic value path and the typed property share
 * one store. AdaptLineheight replaces the padding and height set at creation.
 */
using System.ComponentModel;

namespace lornerex.Welmerio.UI.WinForms
{
    /// <summary>
    /// Textový ovládací prvek - celý wrapper kolem TextBox
    /// </summary>
    public class UiControlText : UiControlBase
    {
        /// <summary>
        /// Assigned only in CreateEditControl and null until then; every member below checks it,
        /// except AdaptLineheight.
        /// </summary>
        private UiTextBox? _textBoxControl;

        #region Properties

        [Category("Edit")]
        [Description("Hodnota v editačním poli")]
        [DefaultValue("")]
        public string Value
        {
            // Falls back to an empty string when the box is not created yet, so callers never
            // receive null.
            get => _textBoxControl?.TextBox.Text ?? string.Empty;
            set
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.Text = value;
                }
            }
        }

        [Category("Edit")]
        [Description("Maximální počet znaků")]
        [DefaultValue(32767)]
        public int MaxLength
        {
            // 32767 is the fallback before the box exists and matches the DefaultValue attribute,
            // so the designer treats an uncreated control as unchanged.
            get => _textBoxControl?.TextBox.MaxLength ?? 32767;
            set
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.MaxLength = value;
                }
            }
        }

        [Category("Edit")]
        [Description("Znak pro maskování hesla")]
        [DefaultValue('\0')]
        public char PasswordChar
        {
            // '\0' means no masking character in a WinForms TextBox, so text is shown as typed.
            get => _textBoxControl?.TextBox.PasswordChar ?? '\0';
            set
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.PasswordChar = value;
                }
            }
        }

        [Category("Edit")]
        [Description("Víceřádkový režim")]
        [DefaultValue(false)]
        public bool Multiline
        {
            get => _textBoxControl?.TextBox.Multiline ?? false;
            set
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.Multiline = value;
                    // Switching multiline on also adds a vertical scrollbar; switching it off
                    // leaves ScrollBars as it was.
                    if (value)
                    {
                        _textBoxControl.TextBox.ScrollBars = ScrollBars.Vertical;
                    }

                    // ApplyLayout runs again because switching between single-line and multiline
                    // mode changes how the box sizes itself.
                    ApplyLayout();
                }
            }
        }

        [Category("Edit")]
        [Description("Pouze pro čtení")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => _textBoxControl?.TextBox.ReadOnly ?? false;
            set
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.ReadOnly = value;
                    // Background colour follows the read-only flag, taking
                    // Ui.ControlReadOnlyBackColor or Ui.ControlNormalBackColor, so the two states
                    // look different.
                    _textBoxControl.TextBox.BackColor = value ? Ui.ControlReadOnlyBackColor : Ui.ControlNormalBackColor;
                }
            }
        }

        [Category("Edit")]
        [Description("Zarovnání textu")]
        [DefaultValue(HorizontalAlignment.Left)]
        public HorizontalAlignment TextAlign
        {
            // Unlike the other properties, alignment is read from and written to the UiTextBox
            // wrapper itself, not its inner TextBox.
            get => _textBoxControl?.TextAlign ?? HorizontalAlignment.Left;
            set
            {
                if (_textBoxControl != null)
                {
                    _textBoxControl.TextAlign = value;
                }
            }
        }

        #endregion

        #region HighlightColor

        [Category("Appearance")]
        [Description("Barva zvýraznění (border/padding kolem textboxu). Null = žádné zvýraznění.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color? HighlightColor
        {
            // Also returns null while the box is not created, which reads the same as having no
            // highlight.
            get => _textBoxControl?.HighlightColor;
            set
            {
                if (_textBoxControl != null)
                {
                    _textBoxControl.HighlightColor = value;
                }
            }
        }

        #endregion

        #region Events (Wrappers)
        [Category("Action")]
        [Description("Vyvolá se při změně textu")]
        public event EventHandler? TextChanged
        {
            // A handler is attached straight to the inner TextBox and is not stored here. One
            // added before CreateEditControl runs is lost, so subscribe after the edit control
            // exists.
            add
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.TextChanged += value;
                }
            }
            remove
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.TextChanged -= value;
                }
            }
        }

        /// <summary>
        /// The new modifier hides Control.KeyDown. Code that holds this instance as a plain Control
        /// subscribes to the outer control's event, not the inner TextBox's. KeyUp, KeyPress, Enter
        /// and Leave follow the same rule.
        /// </summary>
        [Category("Key")]
        [Description("Vyvolá se při stisknutí klávesy")]
        public new event KeyEventHandler? KeyDown
        {
            add
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.KeyDown += value;
                }
            }
            remove
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.KeyDown -= value;
                }
            }
        }

        [Category("Key")]
        [Description("Vyvolá se při uvolnění klávesy")]
        public new event KeyEventHandler? KeyUp
        {
            add
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.KeyUp += value;
                }
            }
            remove
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.KeyUp -= value;
                }
            }
        }

        [Category("Key")]
        [Description("Vyvolá se při stisku klávesy (pro znaky)")]
        public new event KeyPressEventHandler? KeyPress
        {
            add
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.KeyPress += value;
                }
            }
            remove
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.KeyPress -= value;
                }
            }
        }

        [Category("Focus")]
        [Description("Vyvolá se při získání fokusu")]
        public new event EventHandler? Enter
        {
            add
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.Enter += value;
                }
            }
            remove
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.Enter -= value;
                }
            }
        }

        [Category("Focus")]
        [Description("Vyvolá se při ztrátě fokusu")]
        public new event EventHandler? Leave
        {
            add
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.Leave += value;
                }
            }
            remove
            {
                if (_textBoxControl?.TextBox != null)
                {
                    _textBoxControl.TextBox.Leave -= value;
                }
            }
        }

        #endregion

        #region Base Class Methods

        // Implementace CreateEditControl - vytvoř a vrať edit control
        protected override Control CreateEditControl()
        {
            // Stores the wrapper in the field before returning it, which makes every property and
            // event usable from then on.
            _textBoxControl = new UiTextBox();
            // Padding starts uniform on all sides using PD. AdaptLineheight later replaces it with
            // left and right padding only.
            _textBoxControl.Padding = new Padding(PD);
            return _textBoxControl;
        }

        protected override void AdaptLineheight(int lineheight, int padding)
        {
            // Has no null check, so it must only run after CreateEditControl has created the box.
            _textBoxControl.Padding = new Padding(padding, 0, padding, 0);
            _textBoxControl.Height = lineheight;
        }

        protected override object? GetControlValue()
        {
            return Value;
        }

        protected override void SetControlValue(object? value)
        {
            // Null becomes an empty string and other values go through ToString; for example the
            // integer 42 is stored as "42".
            Value = value?.ToString() ?? string.Empty;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Vybere veškerý text
        /// </summary>
        public void SelectAll()
        {
            // Does nothing when the box has not been created yet.
            _textBoxControl?.TextBox.SelectAll();
        }

        /// <summary>
        /// Vymaže text
        /// </summary>
        public void Clear()
        {
            if (_textBoxControl?.TextBox != null)
            {
                // Going through Text raises the inner TextBox's TextChanged when the text was not
                // empty, so forwarded TextChanged subscribers are notified.
                _textBoxControl.TextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Nastaví fokus na editační pole
        /// </summary>
        public new void Focus()
        {
            // Hides Control.Focus and returns nothing. Called through a Control reference, the
            // base method runs instead and focuses the outer control.
            _textBoxControl?.TextBox.Focus();
        }

        /// <summary>
        /// Přidá text na konec
        /// </summary>
        public void AppendText(string text)
        {
            // Adds the text after the existing content instead of replacing it. Does nothing
            // before the box exists.
            _textBoxControl?.TextBox.AppendText(text);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor does no setup; the edit control comes from the CreateEditControl
        /// override.
        /// </summary>
        public UiControlText()
        {
        }

        #endregion
    }
}
