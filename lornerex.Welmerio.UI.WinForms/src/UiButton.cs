using System.ComponentModel;

namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
/// Tlačítko jako prvek UiFlowPanel (zalomení, šířka, roztažení, zarovnání na řádku).
/// </summary>
public class UiButton : Button, UiFlowItemInterface
{
    private bool _isLineBegin;
    private bool _isLineEnd;
    private bool _isFillWidth;
    private int _defaultWidth = 75;
    private UiFlowItemAlignment _itemAlignment = UiFlowItemAlignment.None;

    [Category("UiFlowPanel"), DefaultValue(false)]
    public bool IsLineBegin { get => _isLineBegin; set { _isLineBegin = value; Parent?.PerformLayout(); } }

    [Category("UiFlowPanel"), DefaultValue(false)]
    public bool IsLineEnd { get => _isLineEnd; set { _isLineEnd = value; Parent?.PerformLayout(); } }

    [Category("UiFlowPanel"), DefaultValue(false)]
    public bool IsFillWidth { get => _isFillWidth; set { _isFillWidth = value; Parent?.PerformLayout(); } }

    [Category("UiFlowPanel"), DefaultValue(75)]
    public int DefaultWidth { get => _defaultWidth; set { _defaultWidth = value; Parent?.PerformLayout(); } }

    [Category("UiFlowPanel"), DefaultValue(UiFlowItemAlignment.None)]
    public UiFlowItemAlignment ItemAlignment { get => _itemAlignment; set { _itemAlignment = value; Parent?.PerformLayout(); } }
}
