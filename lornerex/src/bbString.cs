using System.Text;

namespace lornerex
{
    /// <summary>
    /// String clean-ups used by bbDBStringFormatAttribute and bbDMValue.
    /// </summary>
    public static class bbString
    {
        public const string Empty = "";

        /// <summary>
        /// Decodes bytes in the named code page (ISO 8859 parts, KOI8-R/U, ASCII).
        /// </summary>
        public static string Encode_from_8859_1(byte[] arr) { return Decode(28591, arr); }
        public static string Encode_from_8859_2(byte[] arr) { return Decode(28592, arr); }
        public static string Encode_from_8859_3(byte[] arr) { return Decode(28593, arr); }
        public static string Encode_from_8859_5(byte[] arr) { return Decode(28595, arr); }
        public static string Encode_from_8859_7(byte[] arr) { return Decode(28597, arr); }
        public static string Encode_from_8859_9(byte[] arr) { return Decode(28599, arr); }
        public static string Encode_from_8859_13(byte[] arr) { return Decode(28603, arr); }
        public static string Encode_from_8859_15(byte[] arr) { return Decode(28605, arr); }
        public static string Encode_from_KOI8_R(byte[] arr) { return Decode(20866, arr); }
        public static string Encode_from_KOI8_U(byte[] arr) { return Decode(21866, arr); }
        public static string Encode_from_ASCII(byte[] arr) { return Decode(20127, arr); }

        // ISO 8859-13 from 0xA0 on, for runtimes without code page 28603 (Mono).
        const string Iso8859_13High =
            "\u00A0\u201D\u00A2\u00A3\u00A4\u201E\u00A6\u00A7\u00D8\u00A9\u0156\u00AB\u00AC\u00AD\u00AE\u00C6" +
            "\u00B0\u00B1\u00B2\u00B3\u201C\u00B5\u00B6\u00B7\u00F8\u00B9\u0157\u00BB\u00BC\u00BD\u00BE\u00E6" +
            "\u0104\u012E\u0100\u0106\u00C4\u00C5\u0118\u0112\u010C\u00C9\u0179\u0116\u0122\u0136\u012A\u013B" +
            "\u0160\u0143\u0145\u00D3\u014C\u00D5\u00D6\u00D7\u0172\u0141\u015A\u016A\u00DC\u017B\u017D\u00DF" +
            "\u0105\u012F\u0101\u0107\u00E4\u00E5\u0119\u0113\u010D\u00E9\u017A\u0117\u0123\u0137\u012B\u013C" +
            "\u0161\u0144\u0146\u00F3\u014D\u00F5\u00F6\u00F7\u0173\u0142\u015B\u016B\u00FC\u017C\u017E\u2019";

        static string Decode(int codePage, byte[] arr)
        {
            try
            {
                return Encoding.GetEncoding(codePage).GetString(arr);
            }
            catch (System.NotSupportedException) when (codePage == 28603)
            {
                StringBuilder b = new StringBuilder(arr.Length);
                foreach (byte x in arr)
                    b.Append(x < 0xA0 ? (char)x : Iso8859_13High[x - 0xA0]);
                return b.ToString();
            }
        }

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
