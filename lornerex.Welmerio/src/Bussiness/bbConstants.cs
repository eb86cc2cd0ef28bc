namespace lornerex.Welmerio
{
    /// <summary>Identifiers shared by the parts: the databases and the default group of the texts.</summary>
    public static class bbConstants
    {
        public const string DefaultLNGID = nameof(DefaultLNGID);

        public static class bbDatabase
        {
            /// <summary>The database this program creates (Objects._VERSION).</summary>
            public const string WelmerioID = "BB_SYSTEMS";
            /// <summary>The database that holds the demonstration data.</summary>
            public const string DollyID = nameof(DollyID);
        }
    }
}
