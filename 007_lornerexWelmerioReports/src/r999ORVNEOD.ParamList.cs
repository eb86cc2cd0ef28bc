using System.Collections.Generic;

namespace lornerex.Welmerio.Reports;

public partial class r999ORVNEOD
{
    /// <summary>
    /// The tree selection r999 keeps in one vehicle parameter, joined by a separator.
    /// </summary>
    private static class ParamList
    {
        /// <summary>Splits the stored text at each separator; an empty text gives an empty list.</summary>
        public static List<string> ToList(string text, string separator)
        {
            List<string> items = new List<string>();
            if (!string.IsNullOrEmpty(text))
                items.AddRange(text.Split(new[] { separator }, System.StringSplitOptions.RemoveEmptyEntries));
            return items;
        }

        /// <summary>Joins the items with the separator, the form ToList reads back.</summary>
        public static string ToText(List<string> items, string separator) => string.Join(separator, items);
    }
}
