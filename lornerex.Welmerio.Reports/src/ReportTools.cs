namespace lornerex.Welmerio.Reports
{
    // Steps the reports name ReportTools that stand nowhere under another name (partial: further
    // members may stand next to the reports that call them).
    internal static partial class ReportTools
    {
        /// <summary>
        /// The start of the interval a row's LockID carries ("from - to", as r1018UNK reads it):
        /// the text before the first '-'.
        /// </summary>
        public static DateTime MakeDateFromId(string lockId) => Fmt.ConvertStringToDate(lockId.Remove(lockId.IndexOf('-')));

        /// <summary>The end of the interval a row's LockID carries: the text after the first '-'.</summary>
        public static DateTime MakeDateToFromId(string lockId) => Fmt.ConvertStringToDate(lockId.Remove(0, lockId.IndexOf('-') + 1));
    }
}
