namespace lornerex.Welmerio.UI.WinForms.Licensing;

/// <summary>
/// Text holder of the licence dialogs (hidden strings): each member returns its own name.
/// </summary>
internal static class Strs
{
    internal static string SERVICENAME => nameof(SERVICENAME);
}
