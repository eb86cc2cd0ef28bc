namespace lornerex.Libs.Tools
{
    /// <summary>
    /// SplitByBrakets, which rXXX.GetStrName calls (no part holds lornerex.Libs.Tools): the parts
    /// of a code between its separators, empty parts dropped.
    /// </summary>
    internal static class Gtut
    {
        public static string[] SplitByBrakets(string text, string separator)
        {
            return text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
