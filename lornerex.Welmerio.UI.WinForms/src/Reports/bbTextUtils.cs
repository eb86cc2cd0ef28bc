namespace lornerex.Welmerio.UI.WinForms.Reports
{
    /// <summary>
    /// BLANK, the empty text ctrlReportsList starts its report group name with (no part holds
    /// bbTextUtils).
    /// </summary>
    internal static class bbTextUtils
    {
        public const string BLANK = "";
    }
}
