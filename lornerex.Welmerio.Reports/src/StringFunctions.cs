namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// ExtractBrackets, which rXXX.MessFinalText923 calls: the detail of a message text, i.e. the
    /// text after the first 'open' up to the next 'close' (a blank 'close' skips the blanks after
    /// 'open' first); empty when the text has no 'open'.
    /// </summary>
    internal static class StringFunctions
    {
        public static string ExtractBrackets(string text, char open, char close)
        {
            int start = text.IndexOf(open);
            if (start < 0)
                return string.Empty;
            start++;
            if (char.IsWhiteSpace(close))
                while (start < text.Length && char.IsWhiteSpace(text[start]))
                    start++;
            int end = text.IndexOf(close, start);
            return (end < 0 ? text.Substring(start) : text.Substring(start, end - start)).Trim();
        }
    }
}
