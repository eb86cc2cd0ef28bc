using System.Text;

namespace lornerex
{
    /// <summary>
    /// String clean-ups used by bbDBStringFormatAttribute and bbDMValue.
    /// </summary>
    public static class bbString
    {
        /// <summary>
        /// Removes white space anywhere in the text: " AB 12 C " gives "AB12C".
        /// </summary>
        public static string TrimAnywhere(string text)
        {
            if (text == null)
                return null;
            StringBuilder b = new StringBuilder(text.Length);
            foreach (char c in text)
                if (!char.IsWhiteSpace(c))
                    b.Append(c);
            return b.ToString();
        }

        /// <summary>
        /// The text with every character not allowed in a file name replaced by '_'.
        /// </summary>
        public static string GetSafeFilename(string text)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                text = text.Replace(c, '_');
            return text;
        }

        /// <summary>
        /// Trims the start; the first letter becomes upper case and the rest lower case:
        /// "  nOVÁK" gives "Novák".
        /// </summary>
        public static string FirstUpperOnlyTrimStart(string text)
        {
            if (text == null)
                return null;
            text = text.TrimStart();
            if (text.Length == 0)
                return text;
            return char.ToUpper(text[0]) + text.Substring(1).ToLower();
        }
    }
}
