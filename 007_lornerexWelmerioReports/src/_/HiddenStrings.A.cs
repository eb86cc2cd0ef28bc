namespace lornerex.Welmerio.Reports
{
    // rCalc (r012, r401): hidden text.
    internal static class rCalc
    {
        public static string Version() => nameof(Version);
        public static string CerPO() => nameof(CerPO);
    }
}
