using System.Collections.Generic;
using System.Text;

namespace lornerex.Welmerio.Reports
{
    public partial class r1038TSKETR
    {
        /// <summary>
        /// The list of ADR check codes r1038 keeps in one vehicle parameter, joined by a separator.
        /// </summary>
        private static class ListText
        {
            /// <summary>Splits the stored text at each separator; an empty text gives an empty list.</summary>
            public static List<string> MKs(string text, string separator)
            {
                List<string> items = new List<string>();
                if (string.IsNullOrEmpty(text))
                    return items;
                items.AddRange(text.Split(new[] { separator }, System.StringSplitOptions.RemoveEmptyEntries));
                return items;
            }

            /// <summary>Joins the items with the separator, the form MKs reads back.</summary>
            public static string MKs(List<string> items, string separator)
            {
                return string.Join(separator, items);
            }

            /// <summary>Appends the text, with the separator in front when something is there already.</summary>
            public static StringBuilder AppendWithString(StringBuilder sb, string text, string separator)
            {
                if (sb.Length > 0)
                    sb.Append(separator);
                return sb.Append(text);
            }
        }
    }
}
