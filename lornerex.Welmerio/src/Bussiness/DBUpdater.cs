namespace lornerex.Welmerio.Bussiness
{
    /// <summary>
    /// Update scripts of the database structure per SQL dialect. The first commit holds none, so
    /// both are empty: the structure itself is created and brought up to date by the DBII version
    /// scripts (Objects._VERSION).
    /// </summary>
    public static class DBUpdater
    {
        public static string UpdateScript25() => string.Empty;
        public static string UpdateScript2012() => string.Empty;
    }
}
