namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Values the objects share.
    /// </summary>
    public static class bbBASE
    {
        /// <summary>Date and time as written to the log.</summary>
        public const string SQL_DATETIME = "yyyy-MM-dd HH:mm:ss";
    }
}
