/*
 * Gives r006PodPraceRidYear one private text getter, ReportNote, which returns its own method name
 * through nameof.
 */
namespace lornerex.Welmerio.Reports
{
    // ReportNote is hidden text.
    public partial class r006PodPraceRidYear
    {
        private static class xRFmt
        {
            public static string ReportNote() => nameof(ReportNote);
        }
    }
}
