namespace lornerex.Welmerio.Reports
{
    public partial class r1019TSKETR
    {
        // Hidden codes and labels r1019 compares with (the "other" state and mark, the item labels):
        // each returns its own name.
        private static class OTHER
        {
            public const string TNE = nameof(TNE);
            public const string CZ = nameof(CZ);
            public const string EN = nameof(EN);

            internal static class DEFAULT
            {
                public const string UID = nameof(UID);
                public const string STR_STAT = nameof(STR_STAT);
            }
        }

        // Hidden date formats and the separator of r1019's export file names: each returns its own name.
        private static class Time
        {
            public const string Date2 = nameof(Date2);
            public const string Date3 = nameof(Date3);
            public const string Sep = nameof(Sep);
        }
    }
}
