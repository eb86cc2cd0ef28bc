namespace lornerex.Welmerio.Reports
{
    // BezPrace and TotalTitle are hidden text.
    public partial class r001PD
    {
        private static class PDHelper
        {
            public static string BezPrace() => nameof(BezPrace);
            public static string TotalTitle() => nameof(TotalTitle);
        }
    }
}
