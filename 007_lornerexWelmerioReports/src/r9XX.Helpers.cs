using lornerex.Welmerio.Objects;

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

        private static class ParamsHelper
        {
            /// <summary>Empties the driver's parameters under the given keys.</summary>
            public static void ClearStrings(bbKONTROLARIDICI selectdriver, string[] keys)
            {
                foreach (string key in keys)
                    selectdriver.Params.SetString(key, string.Empty);
            }
        }

        /// <summary>
        /// The universal form of an imported parameter name, the key the value is stored under:
        /// trimmed and upper-case, so "ridici_spz " and "RIDICI_SPZ" land on one key.
        /// </summary>
        private static string Universal(string paramName)
        {
            return (paramName ?? string.Empty).Trim().ToUpperInvariant();
        }
    }
}
