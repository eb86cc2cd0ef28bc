using lornerex.DBII;

namespace lornerex.Libs.DB
{
    /// <summary>
    /// SQL is 0, so a line type defaults to SQL unless it is set.
    /// </summary>
    public enum bbDBAdminParserLineType
    {
        SQL,

        /// <summary>
        /// External program call (CMD)
        /// </summary>
        EXT_CALL
    }
}
