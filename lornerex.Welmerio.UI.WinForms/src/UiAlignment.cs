/*
 * Declares the shared layout, sorting and number-kind options for the WinForms UI, plus two
 * contracts: one for items placed in a flow layout (line breaks, fill width, default width,
 * alignment) and one for controls bound to a UiColumn that load and save values through objects.
 */
namespace lornerex.Welmerio.UI.WinForms;

public enum UiFlowPanelStyle
{
    None,
    Background,
    Group
}

public enum UiSortDirection
{
    Ascending,
    Descending
}

public enum UiAlignment
{
    Start,
    Center,
    End
}

public enum UiFlowAlignment
{
    Top,
    Middle,
    Bottom
}

public enum UiControlCaptionPosition
{
    Top,Left
}

public enum UiFlowItemAlignment
{
    /// <summary>
    /// None is a separate member from Start, so an item can report no alignment of its own.
    /// </summary>
    None,
    Start,
    Center,
    End
}

public enum UiControlButtonsOrientation
{
    Horizontal,
    Vertical
}

public enum UiNumberType
{
    Integer,Decimal
}

public enum UiImageButtonStyle
{
    Horizontal,Vertical
}

//*** HELPER INTEFACES ***/

public interface UiFlowItemInterface
{
    bool IsLineBegin { get; }
    bool IsLineEnd { get; }
    bool IsFillWidth { get; }
    int DefaultWidth { get; }
    UiFlowItemAlignment ItemAlignment { get; }
}

public interface UiDataControlInterface
{
    UiColumn DataColumn { get; set; }
    void LoadValue(object sourceObject);
    void SaveValue(object targetObject);
}
