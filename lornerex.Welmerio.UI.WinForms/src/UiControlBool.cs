using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
/// Control pro zobrazení a editaci boolean hodnoty pomocí UiCheckBox.
/// Používá vlastní animovaný checkbox s možností změny barev.
/// </summary>
public class UiControlBool : UiControlBase
{
    /// <summary>
    /// Assigned from CreateEditControl during base construction, so it is non-null once the
    /// constructor finishes. The null checks cover calls made before that.
    /// </summary>
    private UiCheckBox? _checkBox;

    /// <summary>
    /// Hodnota boolean.
    /// </summary>
    [Category("Edit")]
    [Description("Hodnota boolean")]
    [DefaultValue(false)]
    public bool Value
    {
        // The fallback values below apply only before the checkbox exists.
        get => _checkBox?.Checked ?? false;
        set
        {
            if (_checkBox != null)
            {
                _checkBox.Checked = value;
            }
        }
    }

    /// <summary>
    /// Povolit animaci přechodu mezi stavy.
    /// </summary>
    [Category("Edit")]
    [Description("Povolit animaci přechodu mezi stavy")]
    [DefaultValue(true)]
    public bool AnimationEnabled
    {
        get => _checkBox?.AnimationEnabled ?? true;
        set
        {
            if (_checkBox != null)
            {
                _checkBox.AnimationEnabled = value;
            }
        }
    }

    /// <summary>
    /// Barva pro stav ON.
    /// </summary>
    [Category("Appearance")]
    [Description("Barva pro stav ON")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color ColorOn
    {
        get => _checkBox?.ColorOn ?? Color.FromArgb(76, 217, 100);
        set
        {
            if (_checkBox != null)
            {
                _checkBox.ColorOn = value;
            }
        }
    }

    /// <summary>
    /// Barva pro stav OFF.
    /// </summary>
    [Category("Appearance")]
    [Description("Barva pro stav OFF")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color ColorOff
    {
        get => _checkBox?.ColorOff ?? Color.FromArgb(229, 229, 234);
        set
        {
            if (_checkBox != null)
            {
                _checkBox.ColorOff = value;
            }
        }
    }

    /// <summary>
    /// Barva kolečka.
    /// </summary>
    [Category("Appearance")]
    [Description("Barva kolečka")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color ThumbColor
    {
        get => _checkBox?.ThumbColor ?? Color.White;
        set
        {
            if (_checkBox != null)
            {
                _checkBox.ThumbColor = value;
            }
        }
    }

    /// <summary>
    /// Vyvolá se při změně hodnoty.
    /// </summary>
    [Category("Action")]
    [Description("Vyvolá se při změně hodnoty")]
    public event EventHandler? ValueChanged
    {
        // Handlers go straight to CheckedChanged, so the sender they receive is the inner
        // UiCheckBox, not this control.
        add
        {
            if (_checkBox != null)
            {
                _checkBox.CheckedChanged += value;
            }
        }
        remove
        {
            if (_checkBox != null)
            {
                _checkBox.CheckedChanged -= value;
            }
        }
    }

    /// <summary>
    /// Inicializuje novou instanci UiControlBool.
    /// </summary>
    public UiControlBool()
    {
    }

    /// <summary>
    /// Vytvoří UiCheckBox control.
    /// </summary>
    protected override Control CreateEditControl()
    {
        _checkBox = new UiCheckBox();
        _checkBox.Width = 51;
        // LH here uses the font present during base construction. AdaptLineheight replaces both
        // sizes at the first layout.
        _checkBox.Height = LH;
        return _checkBox;
    }

    protected override void AdaptLineheight(int lineheight, int padding)
    {
        if (_checkBox != null)
        {
            _checkBox.Height = lineheight;
            // A width of 2.5 line heights, truncated: LH 31 gives 77. The base class then
            // overwrites Width with the computed edit width.
            _checkBox.Width = (int)(lineheight * 2.50f);
        }
    }

    /// <summary>
    /// Získá aktuální hodnotu z checkboxu.
    /// </summary>
    protected override object? GetControlValue()
    {
        // The value is returned as a boxed bool, and DataColumn receives it that way.
        return Value;
    }

    /// <summary>
    /// Nastaví hodnotu do checkboxu.
    /// </summary>
    protected override void SetControlValue(object? value)
    {
        // A null or DBNull from the data source shows as off.
        if (value == null || value == DBNull.Value)
        {
            Value = false;
            return;
        }

        if (value is bool boolValue)
        {
            Value = boolValue;
        }
        else if (value is sbyte or byte or short or ushort or int or uint or long or ulong or float or double or decimal)
        {
            Value = Convert.ToDouble(value) != 0d;
        }
        else if (bool.TryParse(value.ToString(), out bool parsedValue))
        {
            Value = parsedValue;
        }
        else
        {
            // Zkusíme konverzi - pokud není prázdné, je to true
            Value = !string.IsNullOrEmpty(value.ToString());
        }
    }

    /// <summary>
    /// Fluent API: Nastaví hodnotu editačního controlu.
    /// </summary>
    public UiControlBool WithValue(bool value)
    {
        Value = value;
        return this;
    }

    /// <summary>
    /// Fluent API: Zapne/vypne animaci při přechodu mezi stavy.
    /// </summary>
    public UiControlBool WithAnimation(bool enabled = true)
    {
        AnimationEnabled = enabled;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví barvu pro stav ON.
    /// </summary>
    public UiControlBool WithColorOn(Color color)
    {
        ColorOn = color;
        return this;
    }

    /// <summary>
    /// Fluent API: Nastaví barvu pro stav OFF.
    /// </summary>
    public UiControlBool WithColorOff(Color color)
    {
        ColorOff = color;
        return this;
    }
}
