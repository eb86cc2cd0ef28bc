using System.Collections.Generic;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;

namespace lornerex.Welmerio.Reports
{
    // Helpers r9XX's pieces name and nothing holds.
    public partial class r9XX
    {
        /// <summary>Codes compared with bbKONTROLA.TYP_SILNICE and bbKONTROLAVOZIDLA.TACHOGRAF (hidden: own names).</summary>
        private static class KONTROLA
        {
            internal static class T
            {
                public const string Silnice = nameof(Silnice);
                public const string Komunikace = nameof(Komunikace);
                public const string Historie = nameof(Historie);
                public const string Firma = nameof(Firma);
            }
        }

        private static class VOZIDLO
        {
            internal static class TTP
            {
                public const string Bez_TP = nameof(Bez_TP);
                public const string Zkraceny = nameof(Zkraceny);
            }
        }

        /// <summary>
        /// Breaks text into lines of at most width characters (at its own line breaks first) and
        /// puts the first lines lines into first, the rest into rest; both are empty when text is.
        /// Used to fill a frame of fixed size and send the overflow to a second frame.
        /// </summary>
        public static void WrapText(string text, ref string first, ref string rest, int lines, int width)
        {
            List<string> wrapped = new List<string>();
            foreach (string line in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                string part = line;
                while (part.Length > width)
                {
                    wrapped.Add(part.Substring(0, width));
                    part = part.Substring(width);
                }
                wrapped.Add(part);
            }
            if (text == null || text.Length == 0)
                wrapped.Clear();
            first = string.Join(Environment.NewLine, wrapped.GetRange(0, Math.Min(lines, wrapped.Count)));
            rest = wrapped.Count > lines ? string.Join(Environment.NewLine, wrapped.GetRange(lines, wrapped.Count - lines)) : string.Empty;
        }

        /// <summary>
        /// A list kept in one parameter as text: split at each separator (empty items dropped);
        /// an empty text gives an empty list.
        /// </summary>
        public static List<string> STR_LIST(string text, string separator)
        {
            List<string> items = new List<string>();
            if (!string.IsNullOrEmpty(text))
                items.AddRange(text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries));
            return items;
        }

        /// <summary>The items joined by the separator, the text STR_LIST reads back.</summary>
        public static string STR_LIST(List<string> items, string separator)
        {
            return string.Join(separator, items);
        }

        /// <summary>Appends the text, with the separator in front when something is there already.</summary>
        public static System.Text.StringBuilder STR_LISTAPP(System.Text.StringBuilder sb, string text, string separator)
        {
            if (sb.Length > 0)
                sb.Append(separator);
            return sb.Append(text);
        }

        /// <summary>The whole stretch from..to as one interval, where no night-shift windows apply.</summary>
        public static AetrIntervals NoNight(DateTime from, DateTime to)
        {
            AetrIntervals intervals = new AetrIntervals();
            intervals.AddInterval(new AetrInterval(from, to));
            return intervals;
        }
    }
}
