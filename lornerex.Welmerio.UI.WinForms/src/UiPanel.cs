/*
 * A plain panel that carries flow-layout hints: a line break before or after it, filling the rest
 * of the row, alignment within the row and a default width. Each setter stores its value and asks
 * the parent, when there is one, to lay out again so a flow container reacts at once.
 */
using lornerex.App;

namespace lornerex.Welmerio.UI.WinForms;

using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// A Panel that can be used as an item inside a flow layout.
/// </summary>
public class UiPanel : Panel, UiFlowItemInterface
{
    // Flow flags
    private bool _isLineBegin;
    private bool _isLineEnd;
    private bool _isFillWidth;
    private UiFlowItemAlignment _itemAlignment = UiFlowItemAlignment.None;

    // Default width
    private int _defaultWidth = 100;

    /// <summary>
    /// Each setter calls Parent?.PerformLayout, so values set before the panel is added only take
    /// effect at the next layout.
    /// </summary>
    [Category("UiPanel")]
    [Description("Vynutí zalomení řádku PŘED tímto panelem")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsLineBegin
    {
        get => _isLineBegin;
        set { _isLineBegin = value; Parent?.PerformLayout(); }
    }

    [Category("UiPanel")]
    [Description("Vynutí zalomení řádku PO tomto panelu")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsLineEnd
    {
        get => _isLineEnd;
        set { _isLineEnd = value; Parent?.PerformLayout(); }
    }

    [Category("UiPanel")]
    [Description("Roztáhnout panel na zbývající šířku řádku (vyplnit volné místo)")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsFillWidth
    {
        get => _isFillWidth;
        set { _isFillWidth = value; Parent?.PerformLayout(); }
    }

    [Category("UiPanel")]
    [Description("Výchozí šířka panelu pro layout výpočty")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int DefaultWidth
    {
        // Returned exactly as stored; nothing is measured, unlike UiMenuButton, which measures its
        // text once its handle exists.
        get => _defaultWidth;
        set { _defaultWidth = value; Parent?.PerformLayout(); }
    }

    [Category("UiPanel")]
    [Description("Zarovnání panelu na řádku (None/Start/Center/End)")]
    [DefaultValue(UiFlowItemAlignment.None)]
    public UiFlowItemAlignment ItemAlignment
    {
        get => _itemAlignment;
        set { _itemAlignment = value; Parent?.PerformLayout(); }
    }

    public UiPanel()
    {
        // Replaces the initial 100 with the panel's actual width at construction, so DefaultWidth
        // matches the starting size until it is set.
        _defaultWidth = Width;
    }
}
