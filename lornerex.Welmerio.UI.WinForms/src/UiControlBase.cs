using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using lornerex.App;
using lornerex.Welmerio.Core;

namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
/// Bázová třída pro všechny UI controly.
/// Implementuje layout logiku s popisky, tlačítky a editačním prostorem.
/// </summary>
public abstract class UiControlBase : UserControl, UiFlowItemInterface, UiDataControlInterface
{
    private bool _isLineBegin = false;
    private bool _isLineEnd = false;
    private bool _isFillWidth = false;
    private int _defaultWidth;
    private bool _isAutoHeight = true;
    private UiFlowItemAlignment _itemAlignment = UiFlowItemAlignment.None;
    private UiControlCaptionPosition _captionPosition = UiControlCaptionPosition.Top;
    private string _captionText = "";
    private int _captionWidth = 0;
    private HorizontalAlignment _captionTextAlign = HorizontalAlignment.Left;
    private int _rightWidth = 0;
    private string _descriptionText = "";
    private UiControlButtonsOrientation _buttonsOrientation = UiControlButtonsOrientation.Horizontal;
    private int _lastLayoutWidth;
    private List<Button> _primaryButtons = new List<Button>();
    private List<Button> _secondaryButtons = new List<Button>();
    private float _spacingKoef;
    private float _paddingKoef;
    private UiColumn? _dataColumn;

    protected Label labelCaption;
    protected Label labelDescription;
    protected Control editControl;

    /// <summary>
    /// Vytvoří editační control specifický pro implementaci.
    /// </summary>
    protected abstract Control CreateEditControl();

    /// <summary>
    /// Adaptuje lineheight na editační control.
    /// </summary>
    protected abstract void AdaptLineheight(int lineheight, int padding);

    /// <summary>
    /// Načte hodnotu z sourceObject pomocí DataColumn a nastaví ji do controlu.
    /// </summary>
    public void LoadValue(object? sourceObject)
    {
        // With no DataColumn or a null source this is a no-op, so the control keeps whatever value
        // it showed before rather than being reset.
        if (DataColumn == null || sourceObject == null)
            return;

        // The catch also covers exceptions thrown by the derived SetControlValue, so a value that
        // cannot be converted leaves the previous display in place.
        try
        {
            SetControlValue(DataColumn.GetValue(sourceObject));
        }
        catch
        {
            // Pokud se nepodaří načíst hodnotu, ponecháme control nezměněn
        }
    }

    /// <summary>
    /// Načte hodnotu z controlu a uloží ji do targetObject pomocí DataColumn.
    /// </summary>
    public void SaveValue(object? targetObject)
    {
        // With no DataColumn or a null target nothing is written, and the target keeps its current
        // value.
        if (DataColumn == null || targetObject == null)
            return;

        try
        {
            DataColumn.SetValue(targetObject, GetControlValue());
        }
        catch
        {
            // Pokud se nepodaří uložit hodnotu, chybu předáme volajícímu
            throw;
        }
    }

    /// <summary>
    /// Získá aktuální hodnotu z editačního controlu.
    /// MUSÍ být implementováno v odvozených třídách.
    /// </summary>
    protected abstract object? GetControlValue();

    /// <summary>
    /// Nastaví hodnotu do editačního controlu.
    /// MUSÍ být implementováno v odvozených třídách.
    /// </summary>
    protected abstract void SetControlValue(object? value);

    /// <summary>
    /// Konstruktor UiControlBase.
    /// </summary>
    public UiControlBase()
    {
        // Inicializace layout properties
        _defaultWidth = Ui.ControlDefaultWidth;
        // CreateControls runs from this base constructor, so the derived CreateEditControl
        // executes before the derived constructor body. Overrides must not rely on state that body
        // sets.
        _captionWidth = 0;
        _rightWidth = 0;

        // Inicializace koeficientů z centrální třídy
        _spacingKoef = Ui.ControlSpacingKoef;
        _paddingKoef = Ui.ControlPaddingKoef;

        // Create controls
        CreateControls();

        // Width will be set by parent via LayoutEngine (default = _defaultWidth)
        Width = _defaultWidth;

        // Set minimum size to avoid clipping and double border
        MinimumSize = new Size(16, 16);

        // Width is already DefaultWidth here, so the first layout sizes the edit area against that
        // width until the parent's layout engine assigns another.
        ApplyLayout();
    }

    /// <summary>
    /// Datový sloupec pro navázání controlu na data.
    /// Pokud je nastaven, control se automaticky naváže na odpovídající property/field.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public UiColumn? DataColumn
    {
        get { return _dataColumn; }
        set { _dataColumn = value; }
    }

    /// <summary>
    /// Vytvoří základní strukturu controls.
    /// Může být overridnuto v odvozených třídách pro přidání dalších controls.
    /// </summary>
    protected virtual void CreateControls()
    {
        // Vytvoření editačního controlu
        editControl = CreateEditControl();
        // Every layout and value path assumes editControl exists, so a null is rejected at
        // construction.
        if (editControl == null)
        { throw new InvalidOperationException("CreateEditControl must return a non-null control"); }

        // Vytvoření popisků
        labelCaption = new Label { AutoSize = true, Visible = false };
        // Both labels start hidden. ApplyLayout decides visibility from the caption and
        // description text, not from these defaults.
        labelDescription = new Label { AutoSize = true, Visible = false };

        // Přidání controls
        Controls.Add(labelCaption);
        Controls.Add(editControl);
        Controls.Add(labelDescription);
    }

    /// <summary>
    /// Vytvoří tlačítko s ikonou a/nebo textem.
    /// Pokud je obrázek, tak vždy bez textu.
    /// </summary>
    /// <param name="image">Ikona tlačítka</param>
    /// <param name="buttonCaption">Text tlačítka</param>
    /// <param name="onClick">Akce po kliknutí na tlačítko</param>
    /// <param name="tooltipText">Text zobrazený po najetí myši na tlačítko</param>
    private Button CreateButton(Image? image, string? buttonCaption, Action onClick, string? tooltipText = null)
    {
        // An image takes precedence. The caption is then not shown, but it still serves as the
        // tooltip when no tooltipText is given.
        Button btn = new Button();
        bool isImage = image is not null;
        bool isText = !string.IsNullOrEmpty(buttonCaption);

        if (isImage)
        {
            btn.Image = image;
            btn.ImageAlign = ContentAlignment.MiddleCenter;
            btn.Text = "";
        }
        else
        {
            if (isText)
            {
                btn.Image = null;
                btn.Text = buttonCaption;
                btn.TextAlign = ContentAlignment.MiddleCenter;
            }
            else
            {
                // Neither an image nor text gives a visible "?" placeholder, so the button is
                // never blank.
                btn.Text = "?";
                btn.TextAlign = ContentAlignment.MiddleCenter;
            }
        }

        // Tooltip
        string? tip = tooltipText ?? buttonCaption;
        if (!string.IsNullOrEmpty(tip))
        { new ToolTip().SetToolTip(btn, tip); }

        // Styl tlačítka
        btn.FlatStyle = FlatStyle.Standard;

        // Click handler
        if (onClick != null)
        { btn.Click += (s, e) => onClick(); }

        return btn;
    }

    /// <summary>
    /// Přidá primární tlačítko (před editačním polem)
    /// </summary>
    public UiControlBase WithActionPrimary(Image? icon, string? caption, Action onClick, string? tooltipText = null)
    {
        // The list order, not the order in Controls, decides where the button is placed. It must
        // be in the list before ApplyLayout runs.
        Button button = CreateButton(icon, caption, onClick, tooltipText);
        _primaryButtons.Add(button);
        Controls.Add(button);
        ApplyLayout();
        // Returns UiControlBase, so derived fluent methods such as WithValue must come earlier in
        // a chain.
        return this;
    }

    /// <summary>
    /// Přidá sekundární tlačítko (za editačním polem)
    /// </summary>
    public UiControlBase WithActionSecondary(Image? icon, string? caption, Action onClick, string? tooltipText = null)
    {
        Button button = CreateButton(icon, caption, onClick, tooltipText);
        _secondaryButtons.Add(button);
        Controls.Add(button);
        ApplyLayout();
        return this;
    }

    /// <summary>
    /// Vymaže všechny primární tlačítka
    /// </summary>
    public void ClearPrimaryButtons()
    {
        foreach (var button in _primaryButtons)
        { Controls.Remove(button); }
        _primaryButtons.Clear();
        ApplyLayout();
    }

    /// <summary>
    /// Vymaže všechny sekundární tlačítka
    /// </summary>
    public void ClearSecondaryButtons()
    {
        foreach (var button in _secondaryButtons)
        { Controls.Remove(button); }
        _secondaryButtons.Clear();
        ApplyLayout();
    }

    /// <summary>
    /// Vymaže všechny tlačítka
    /// </summary>
    public void ClearAllButtons()
    {
        // Each clear runs its own ApplyLayout, so this triggers two layout passes.
        ClearPrimaryButtons();
        ClearSecondaryButtons();
    }

    #region Fluent API Pattern (with*)

    /// <summary>
    /// Fluent API: Nastaví text popisku (caption).
    /// </summary>
    public UiControlBase WithCaption(string caption)
    {
        // The base fluent methods all return UiControlBase. Call derived With* methods first.
        this.CaptionText = caption;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví pozici popisku.
    /// </summary>
    public UiControlBase WithCaptionPosition(UiControlCaptionPosition position)
    {
        this.CaptionPosition = position;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví šířku popisku.
    /// </summary>
    public UiControlBase WithCaptionWidth(int width)
    {
        this.CaptionWidth = width;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví zarovnání textu popisku.
    /// </summary>
    public UiControlBase WithCaptionTextAlign(HorizontalAlignment align)
    {
        this.CaptionTextAlign = align;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví šířku pravé části (description + buttons).
    /// </summary>
    public UiControlBase WithRightWidth(int width)
    {
        this.RightWidth = width;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví popisný text za editačním prvkem.
    /// </summary>
    public UiControlBase WithDescription(string description)
    {
        this.DescriptionText = description;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví výchozí šířku controlu.
    /// </summary>
    public UiControlBase WithDefaultWidth(int width)
    {
        this.DefaultWidth = width;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví zda se má roztáhnout na šířku dostupného prostoru.
    /// </summary>
    public UiControlBase WithFillWidth(bool value = true)
    {
        this.IsFillWidth = value;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví zda se má zalomit flow před tímto prvkem.
    /// </summary>
    public UiControlBase WithLineBegin(bool value = true)
    {
        this.IsLineBegin = value;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví zda se má zalomit flow po tomto prvku.
    /// </summary>
    public UiControlBase WithLineEnd(bool value = true)
    {
        this.IsLineEnd = value;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví zda se má výška controlu automaticky přizpůsobit obsahu.
    /// </summary>
    public UiControlBase WithAutoHeight(bool value = true)
    {
        this.IsAutoHeight = value;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví orientaci tlačítek.
    /// </summary>
    public UiControlBase WithButtonsOrientation(UiControlButtonsOrientation orientation)
    {
        this.ButtonsOrientation = orientation;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví koeficient pro spacing mezi prvky (násobek výšky fontu).
    /// </summary>
    public UiControlBase WithSpacing(float koef)
    {
        this.SpacingKoef = koef;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví koeficient pro padding prvků (násobek výšky fontu).
    /// </summary>
    public UiControlBase WithPadding(float koef)
    {
        this.PaddingKoef = koef;
        return this;
    }

    #endregion Fluent API Pattern (with*)

    #region Layout Properties

    /// <summary>
    /// Koeficient pro spacing mezi prvky (násobek výšky fontu).
    /// </summary>
    [Category("UiControl")]
    [Description("Koeficient pro spacing mezi prvky (násobek výšky fontu)")]
    [DefaultValue(0f)]
    public float SpacingKoef
    {
        get { return _spacingKoef; }
        set
        {
            _spacingKoef = value;
            ApplyLayout();
        }
    }

    /// <summary>
    /// Koeficient pro padding prvků (násobek výšky fontu).
    /// </summary>
    [Category("UiControl")]
    [Description("Koeficient pro padding prvků (násobek výšky fontu)")]
    [DefaultValue(0.5f)]
    public float PaddingKoef
    {
        get { return _paddingKoef; }
        set
        {
            _paddingKoef = value;
            ApplyLayout();
        }
    }

    #region Calculated Properties
    // Tyto properties se přepočítávají při každém přístupu, aby se
    // při změně DPI nebo reskalování okna automaticky aktualizovaly.

    protected int FH => Font.Height;

    /// <summary>
    /// Math.Round uses round-half-to-even. With FH 15 and koef 0.5, 7.5 gives 8, and with FH 13,
    /// 6.5 gives 6.
    /// </summary>
    protected int SP => (int)Math.Round(SpacingKoef * FH);

    protected int PD => (int)Math.Round(PaddingKoef * FH);

    /// <summary>
    /// Line height is one font height plus padding on both sides. With FH 15 and PD 8, LH = 31,
    /// which is also the side of every button.
    /// </summary>
    protected int LH => FH + (2 * PD);
    #endregion

    /// <summary>
    /// Aplikuje layout na všechny controls.
    /// </summary>
    protected virtual void ApplyLayout()
    {
        // OnLayout and OnFontChanged can fire during base construction, before CreateControls has
        // assigned these fields. Layout is skipped until all three exist.
        if (labelCaption == null || editControl == null || labelDescription == null)
            return;

        // All child moves happen under one suspended layout and are applied together by
        // ResumeLayout(true) at the end.
        this.SuspendLayout();

        int currentX = 0;
        int currentY = 0;
        int maxHeight = 0;

        // === LEVÁ ČÁST: CAPTION ===
        if (_captionPosition == UiControlCaptionPosition.Left && _captionWidth > 0)
        {
            // Caption vlevo s WIDTH
            if (!string.IsNullOrEmpty(_captionText))
            {
                labelCaption.Visible = true;
                labelCaption.Left = currentX;
                labelCaption.Top = currentY;
                labelCaption.Padding = new Padding(PD);
                labelCaption.AutoSize = false;
                labelCaption.AutoEllipsis = true;
                labelCaption.Width = _captionWidth;
                labelCaption.TextAlign = _captionTextAlign switch
                {
                    HorizontalAlignment.Left => ContentAlignment.MiddleLeft,
                    HorizontalAlignment.Center => ContentAlignment.MiddleCenter,
                    HorizontalAlignment.Right => ContentAlignment.MiddleRight,
                    _ => ContentAlignment.MiddleLeft
                };

                maxHeight = Math.Max(maxHeight, labelCaption.Top + labelCaption.Height);
            }
            else
            {
                labelCaption.Visible = false;
            }

            // Advances by the fixed width, not by the label's measured size, so long text is cut
            // with an ellipsis instead of pushing the edit area.
            currentX += _captionWidth;
        }
        else if (!string.IsNullOrEmpty(_captionText))
        {
            // Caption nahoře nebo bez caption width
            labelCaption.Visible = true;
            labelCaption.Left = currentX;
            labelCaption.Top = currentY;
            labelCaption.Padding = new Padding(PD);

            // Nastavení Width a AutoSize
            if (_captionPosition == UiControlCaptionPosition.Top)
            {
                // Caption nahoře - fixní šířka s AutoEllipsis
                labelCaption.AutoSize = false;
                labelCaption.AutoEllipsis = true;
                // A top caption spans the whole control width, and longer text is shortened with
                // an ellipsis.
                labelCaption.Width = Width;
                labelCaption.TextAlign = _captionTextAlign switch
                {
                    HorizontalAlignment.Left => ContentAlignment.MiddleLeft,
                    HorizontalAlignment.Center => ContentAlignment.MiddleCenter,
                    HorizontalAlignment.Right => ContentAlignment.MiddleRight,
                    _ => ContentAlignment.MiddleLeft
                };
            }
            else
            {
                // Caption vlevo bez width - AutoSize
                labelCaption.AutoSize = true;
                labelCaption.AutoEllipsis = false;
                labelCaption.TextAlign = ContentAlignment.MiddleLeft;
            }

            if (_captionPosition == UiControlCaptionPosition.Left)
            {
                // AutoSize is on here, so Width is the measured text plus padding.
                currentX += labelCaption.Width;
            }
            if (_captionPosition == UiControlCaptionPosition.Top)
            {
                // The edit row, buttons and description all start below the caption.
                currentY += labelCaption.Height;
            }

            maxHeight = Math.Max(maxHeight, labelCaption.Top + labelCaption.Height);
        }
        else
        {
            labelCaption.Visible = false;
        }

        // === PRAVÁ ČÁST: BUTTONS + DESCRIPTION ===

        // 1. Vypočítat šířku description
        int descriptionWidth = 0;
        if (!string.IsNullOrEmpty(_descriptionText))
        {
            // Measured with the control's Font plus PD on both sides. With text 60 px wide and PD
            // 8 this gives 76.
            var descSize = TextRenderer.MeasureText(_descriptionText, this.Font);
            descriptionWidth = descSize.Width + (2 * PD);
        }

        // 2. Vypočítat šířku buttons
        int primaryButtonsWidth = 0;
        int secondaryButtonsWidth = 0;

        if (_primaryButtons.Count > 0)
        {
            if (_buttonsOrientation == UiControlButtonsOrientation.Horizontal)
            {
                // Horizontální - všechny vedle sebe
                primaryButtonsWidth = _primaryButtons.Count * LH;
            }
            else
            {
                // Vertikální - všechny pod sebou (šířka = 1×LH)
                primaryButtonsWidth = LH;
            }
        }

        if (_secondaryButtons.Count > 0)
        {
            if (_buttonsOrientation == UiControlButtonsOrientation.Horizontal)
            {
                // Horizontální - všechny vedle sebe
                secondaryButtonsWidth = _secondaryButtons.Count * LH;
            }
            else
            {
                // Vertikální - všechny pod sebou (šířka = 1×LH)
                secondaryButtonsWidth = LH;
            }
        }

        // 3. Vypočítat flexibilní EditWidth
        // EditWidth = Width - caption - description - buttons
        // RightWidth = maximum - pokud je nastaveno, ignoruje description + buttons
        int editControlWidth;
        // When RightWidth is set, the measured description and button widths are not subtracted,
        // but both are still placed after the edit area at their own sizes.
        if (_rightWidth > 0)
        {
            // RightWidth nastaveno: EditWidth = Width - caption - RightWidth
            editControlWidth = Width - currentX - _rightWidth;
        }
        else
        {
            // AutoSize: odečíst description + buttons
            editControlWidth = Width - currentX - primaryButtonsWidth - descriptionWidth - secondaryButtonsWidth;
        }

        // Nastavit editační control s vypočítanou šířkou
        editControl.Visible = true;
        editControl.Left = currentX;
        editControl.Top = currentY;
        // Runs before the width is assigned and before Height is read. A derived control can then
        // resize itself to the line height, and that height counts toward maxHeight.
        AdaptLineheight(FH + (PD * 2), PD);
        // Set after AdaptLineheight, so it overrides any width the derived class chose there. Zero
        // or negative results are clamped to 1 px.
        editControl.Width = Math.Max(1, editControlWidth);
        // Order from left to right: caption, edit area, primary buttons, description, secondary
        // buttons.
        currentX += editControl.Width;
        maxHeight = Math.Max(maxHeight, editControl.Top + editControl.Height);

        // Umístit primary buttons
        foreach (var button in _primaryButtons)
        {
            // In vertical mode currentX does not advance. The description and secondary buttons
            // then start at the same X, below the last primary button.
            button.SetBounds(currentX, currentY, LH, LH);
            if (_buttonsOrientation == UiControlButtonsOrientation.Horizontal)
            {
                // Horizontální - za sebou v řádku
                currentX += button.Width;
            }
            else
            {
                // Vertikální - pod sebou ve sloupci
                currentY += button.Height;
            }
            maxHeight = Math.Max(maxHeight, button.Top + button.Height);
        }

        // Umístit description label
        if (!string.IsNullOrEmpty(_descriptionText))
        {
            labelDescription.Visible = true;
            labelDescription.Left = currentX;
            labelDescription.Top = currentY;
            labelDescription.Padding = new Padding(PD);

            // The label is AutoSize, so its Width already includes the padding set above.
            currentX += labelDescription.Width;
            maxHeight = Math.Max(maxHeight, labelDescription.Top + labelDescription.Height);
        }
        else
        {
            labelDescription.Visible = false;
        }

        // Umístit secondary buttons
        foreach (var button in _secondaryButtons)
        {
            button.SetBounds(currentX, currentY, LH, LH);
            if (_buttonsOrientation == UiControlButtonsOrientation.Horizontal)
            {
                // Horizontální - za sebou v řádku
                currentX += button.Width;
            }
            else
            {
                // Vertikální - pod sebou ve sloupci
                currentY += button.Height;
            }
            maxHeight = Math.Max(maxHeight, button.Top + button.Height);
        }

        // Nastavit výšku controlu podle obsahu
        if (_isAutoHeight && maxHeight > 0)
        {
            // When IsAutoHeight is false, the height stays as set from outside, even if content
            // extends beyond it.
            Height = maxHeight;
        }

        // The true argument performs the layout held back since SuspendLayout.
        this.ResumeLayout(true);
    }

    /// <summary>
    /// Jestli se má zalomit flow před tímto prvkem.
    /// Pokud je true, prvek vždycky začne na nejlevější možné pozici nového řádku.
    /// </summary>
    [Category("UiControl")]
    [Description("Jestli se má zalomit flow před tímto prvkem")]
    [DefaultValue(false)]
    public bool IsLineBegin
    {
        get { return _isLineBegin; }
        set
        {
            _isLineBegin = value;
            // Flow flags only affect how the parent arranges its items. Without a parent the value
            // is just stored.
            Parent?.PerformLayout();
        }
    }

    /// <summary>
    /// Jestli se má zalomit flow po tomto prvku.
    /// Pokud je true, další prvek se umístí na nový řádek.
    /// </summary>
    [Category("UiControl")]
    [Description("Jestli se má zalomit flow po tomto prvku")]
    [DefaultValue(false)]
    public bool IsLineEnd
    {
        get { return _isLineEnd; }
        set
        {
            _isLineEnd = value;
            Parent?.PerformLayout();
        }
    }

    /// <summary>
    /// Jestli se má prvek roztáhnout na šířku dostupného prostoru (vyplnit volné místo).
    /// Pokud je true, šířka se automaticky rozšiřuje do dostupného prostoru v flow panelu.
    /// Lze nastavit současně s IsLineEnd pro "blok na blok" layout - prvek se rozšíří a zalomí se.
    /// </summary>
    [Category("UiControl")]
    [Description("Jestli se má prvek roztáhnout na šířku dostupného prostoru (vyplnit volné místo)")]
    [DefaultValue(false)]
    public bool IsFillWidth
    {
        get { return _isFillWidth; }
        set
        {
            _isFillWidth = value;
            Parent?.PerformLayout();
        }
    }

    /// <summary>
    /// Výchozí šířka controlu pro layout výpočty.
    /// </summary>
    [Category("UiControl")]
    [Description("Výchozí šířka controlu pro layout výpočty")]
    [DefaultValue(200)]
    public int DefaultWidth
    {
        get { return _defaultWidth; }
        set 
        { 
            // The new value does not change Width directly. It takes effect through the parent's
            // layout and through MinWidth, which returns it.
            _defaultWidth = value;
            Parent?.PerformLayout();
        }
    }

    /// <summary>
    /// Jestli se má výška controlu automaticky přizpůsobit obsahu.
    /// Pokud je false, control zachová svou uživatelem nastavenou výšku.
    /// </summary>
    [Category("UiControl")]
    [Description("Jestli se má výška controlu automaticky přizpůsobit obsahu")]
    [DefaultValue(true)]
    public bool IsAutoHeight
    {
        get { return _isAutoHeight; }
        set 
        { 
            _isAutoHeight = value;
            
            // Pokud se zapne auto-height, trigger layout
            if (_isAutoHeight)
            {
                // Recalculates Height right away. Switching auto-height off does not relayout, and
                // the current height is kept.
                PerformLayout();
            }
            
            Parent?.PerformLayout();
        }
    }

    /// <summary>
    /// Minimální šířka pro tento prvek.
    /// </summary>
    [Browsable(false)]
    public int MinWidth => CalculateMinimumWidth();

    /// <summary>
    /// Zarovnání prvku na řádku (None/Start/Center/End).
    /// Pokud je nastaven a existuje VariableCol, prvek bude zarovnán v rámci VariableCol.
    /// </summary>
    [Category("UiControl")]
    [Description("Zarovnání prvku na řádku (None/Start/Center/End)")]
    [DefaultValue(UiFlowItemAlignment.None)]
    public UiFlowItemAlignment ItemAlignment
    {
        get { return _itemAlignment; }
        set
        {
            _itemAlignment = value;
            Parent?.PerformLayout();
        }
    }

    #region Caption Properties

    /// <summary>
    /// Pozice popisku (Top, Left, Right, Bottom).
    /// </summary>
    [Category("UiControl")]
    [Description("Pozice popisku")]
    [DefaultValue(UiControlCaptionPosition.Top)]
    public UiControlCaptionPosition CaptionPosition
    {
        get { return _captionPosition; }
        set
        {
            _captionPosition = value;
            ApplyLayout();
        }
    }

    /// <summary>
    /// Text popisku.
    /// </summary>
    [Category("UiControl")]
    [Description("Text popisku")]
    [DefaultValue("")]
    [bbLocalize(false)]
    public string CaptionText
    {
        get { return _captionText; }
        set
        {
            _captionText = value;
            // The layout tests use IsNullOrEmpty, so a null caption is handled like an empty one
            // and hides the label.
            labelCaption.Text = value;
            ApplyLayout();
        }
    }

    /// <summary>
    /// Šířka popisku (pouze pokud CaptionPosition = Left).
    /// Pokud je 0, použije se AutoSize.
    /// </summary>
    [Category("UiControl")]
    [Description("Šířka popisku (pro pozici Left). Pokud je 0, použije se AutoSize.")]
    [DefaultValue(0)]
    public int CaptionWidth
    {
        get { return _captionWidth; }
        set
        {
            _captionWidth = value;
            ApplyLayout();
        }
    }

    /// <summary>
    /// Zarovnání textu popisku (Left, Right, Center).
    /// </summary>
    [Category("UiControl")]
    [Description("Zarovnání textu popisku (Left/Right/Center)")]
    [DefaultValue(HorizontalAlignment.Left)]
    public HorizontalAlignment CaptionTextAlign
    {
        get { return _captionTextAlign; }
        set
        {
            _captionTextAlign = value;
            ApplyLayout();
        }
    }

    /// <summary>
    /// Šířka pravé části (description + buttons).
    /// Pokud je 0, použije se AutoSize.
    /// Pokud je nastaveno, ignorují se description a buttons a jen se vyplní EditControl.
    /// </summary>
    [Category("UiControl")]
    [Description("Šířka pravé části (description + buttons). Pokud je 0, použije se AutoSize.")]
    [DefaultValue(0)]
    public int RightWidth
    {
        get { return _rightWidth; }
        set
        {
            _rightWidth = value;
            ApplyLayout();
        }
    }

    /// <summary>
    /// Popisný text, který se zobrazí za editačním prvkem.
    /// </summary>
    [Category("UiControl")]
    [Description("Popisný text za editačním prvkem")]
    [DefaultValue("")]
    [bbLocalize(false)]
    public string DescriptionText
    {
        get { return _descriptionText; }
        set
        {
            _descriptionText = value;
            labelDescription.Text = value;
            ApplyLayout();
        }
    }

    /// <summary>
    /// Orientace tlačítek (vertikální nebo horizontální).
    /// Vertikální = šířka 1×LH, výška podle počtu tlačítek.
    /// Horizontální = výška 1×LH, šířka podle počtu tlačítek.
    /// </summary>
    [Category("UiControl")]
    [Description("Orientace tlačítek")]
    [DefaultValue(UiControlButtonsOrientation.Horizontal)]
    public UiControlButtonsOrientation ButtonsOrientation
    {
        get { return _buttonsOrientation; }
        set
        {
            _buttonsOrientation = value;
            ApplyLayout();
        }
    }

    /// <summary>
    /// Primární tlačítka umístěná před editačním polem
    /// </summary>
    [Browsable(false)]
    public List<Button> PrimaryButtons => _primaryButtons;

    /// <summary>
    /// Sekundární tlačítka umístěná za editačním polem
    /// </summary>
    [Browsable(false)]
    public List<Button> SecondaryButtons => _secondaryButtons;

    #endregion

    /// <summary>
    /// Vypočítá minimální požadovanou výšku editačního prvku.
    /// Může být overridnuto v odvozených třídách.
    /// </summary>
    protected virtual int CalculateMinEditHeight()
    {
        // A fixed pixel value that does not scale with the font, unlike the sizes used in
        // ApplyLayout.
        return 24;
    }

    /// <summary>
    /// Vypočítá minimální požadovanou výšku controlu pro aktuální layout.
    /// </summary>
    protected virtual int CalculateMinimumHeight()
    {
        int minHeight = 0;

        // Výška captionu (pokud je nahoře)
        if (_captionPosition == UiControlCaptionPosition.Top && !string.IsNullOrEmpty(_captionText))
        {
            // A fixed allowance for the top caption, also independent of the font.
            minHeight += 20;
        }

        // Výška editačního prvku
        int editHeight = CalculateMinEditHeight();

        // Pokud jsou tlačítka vertikální, může to výšku zvětšit
        if (_buttonsOrientation == UiControlButtonsOrientation.Vertical)
        {
            if (_primaryButtons.Count > 0)
            {
                int primaryButtonsHeight = 0;
                foreach (var button in _primaryButtons)
                {
                    // Vertical stacks compare their full height, margins included, with the edit
                    // height. The larger one wins.
                    primaryButtonsHeight += button.Height + button.Margin.Vertical;
                }
                if (primaryButtonsHeight > editHeight)
                {
                    editHeight = primaryButtonsHeight;
                }
            }

            if (_secondaryButtons.Count > 0)
            {
                int secondaryButtonsHeight = 0;
                foreach (var button in _secondaryButtons)
                {
                    secondaryButtonsHeight += button.Height + button.Margin.Vertical;
                }
                if (secondaryButtonsHeight > editHeight)
                {
                    editHeight = secondaryButtonsHeight;
                }
            }
        }

        minHeight += editHeight;

        // Přidat padding
        minHeight += base.Padding.Vertical;

        // The floor of 16 matches the MinimumSize set in the constructor.
        return Math.Max(minHeight, 16); // Absolutní minimum 16px
    }

    /// <summary>
    /// Vypočítá minimální požadovanou šířku controlu pro aktuální layout.
    /// MinWidth = velikost bez prostoru pro vstup (nejužší místo).
    /// </summary>
    protected virtual int CalculateMinimumWidth()
    {
        // Returns DefaultWidth, so MinWidth follows that setting, not the current content.
        return _defaultWidth; // Základní minimální šířka
    }

    /// <summary>
    /// Získá šířku description labelu s paddingem.
    /// </summary>
    protected int GetDescriptionWidth()
    {
        if (string.IsNullOrEmpty(_descriptionText))
        {
            return 0;
        }

        // Změříme text s aktuálním fontem
        return TextRenderer.MeasureText(_descriptionText, labelDescription.Font).Width + labelDescription.Padding.Horizontal;
    }

    /// <summary>
    /// Získá celkovou šířku všech tlačítek s marginy.
    /// </summary>
    protected int GetButtonsWidth()
    {
        if (_primaryButtons.Count == 0 && _secondaryButtons.Count == 0)
        {
            return 0;
        }

        int totalWidth = 0;

        // Uses the buttons' actual widths and margins, not the Count × LH that ApplyLayout
        // reserves.
        if (_buttonsOrientation == UiControlButtonsOrientation.Horizontal)
        {
            // Horizontální - součet všech šířek + marginy
            foreach (var button in _primaryButtons)
            {
                totalWidth += button.Width + button.Margin.Horizontal;
            }

            foreach (var button in _secondaryButtons)
            {
                totalWidth += button.Width + button.Margin.Horizontal;
            }
        }
        else
        {
            // Vertikální - maximální šířka + marginy
            int maxButtonWidth = 0;
            foreach (var button in _primaryButtons)
            {
                int width = button.Width + button.Margin.Horizontal;
                if (width > maxButtonWidth)
                {
                    maxButtonWidth = width;
                }
            }

            foreach (var button in _secondaryButtons)
            {
                int width = button.Width + button.Margin.Horizontal;
                if (width > maxButtonWidth)
                {
                    maxButtonWidth = width;
                }
            }

            totalWidth += maxButtonWidth;
        }

        return totalWidth;
    }

    #endregion

    /// <summary>
    /// Handler pro změnu velikosti controlu.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
        base.OnLayout(e);
        // Every layout pass, including one caused by the parent's engine changing Width, also lays
        // out the children again.
        ApplyLayout();
    }

    /// <summary>
    /// Handler pro změnu fontu – přepočítá knoflíky a layout.
    /// </summary>
    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        ApplyLayout();
    }

    /// <summary>
    /// Podchytí resize zvenku (parent, anchoring, layout engine) a udělá layout.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // ApplyLayout() se volá sám při programové změně Width → OnLayout().
        // Resize ze zvenku (z parenta) dorazí sem a tahle metoda zajistí,
        // že každá ui je vykreslená tak jak má.
        if (!DesignMode && Width != _lastLayoutWidth)
        {
            ApplyLayout();
        }
    }
}
