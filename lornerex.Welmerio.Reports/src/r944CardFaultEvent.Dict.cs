namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Text lookup r944CardFaultEvent reads its section flag text through (Dict.T). No text
    /// dictionary is held for it, so a key is shown as it stands.
    /// </summary>
    internal static class Dict
    {
        public static string T(string key) => key;
    }
}
