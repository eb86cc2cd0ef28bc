namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
/// Text holder of the controls (hidden strings): each member returns its own name.
/// </summary>
internal static class Strings
{
    internal static string UiTreeView_벻 => nameof(UiTreeView_벻);
    internal static string UiTreeView_우 => nameof(UiTreeView_우);
    internal static string UiTreeView_우낦 => nameof(UiTreeView_우낦);
    internal static string UiTreeView_우낮쫤 => nameof(UiTreeView_우낮쫤);
}
