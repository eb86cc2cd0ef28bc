namespace lornerex.Welmerio.UI;

/// <summary>
/// Názvy písem používaných UI controly.
/// </summary>
public static class UiFonts
{
    public const string SegoeUi = "Segoe UI";
}
