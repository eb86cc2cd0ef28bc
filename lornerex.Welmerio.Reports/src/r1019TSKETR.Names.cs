// Hidden names r1019TSKETR reads on its own class (the first commit holds none): each returns its own name.
namespace lornerex.Welmerio.Reports
{
    public partial class r1019TSKETR
    {
        static class Help
        {
            public const string PreOK = nameof(PreOK);
            public const string PreBad = nameof(PreBad);
            public const string PreBlockSend = nameof(PreBlockSend);
            public const string PreItems = nameof(PreItems);
        }
        static class ReportVehicle
        {
            public const string DRIVER = nameof(DRIVER);
        }
    }
}
