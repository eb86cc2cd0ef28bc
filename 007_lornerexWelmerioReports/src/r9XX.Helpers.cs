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
    }
}
