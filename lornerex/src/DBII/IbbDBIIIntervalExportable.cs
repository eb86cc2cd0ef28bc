using System;

namespace lornerex.DBII
{
    /// <summary>
    /// Interval export allows database row export into one of finite set of recordable entities.
    /// Interval export cas OD is included, cas DO excluded (from-to date interval)
    /// </summary>
    public interface IbbDBIIIntervalExportable
    {
        /// <summary>
        /// Count of exportable records in an interval.
        /// </summary>
        long GetCount(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData);
        /// <summary>
        /// Single page data
        /// </summary>
        object[] ExportSelectInterval(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData, int maxRows);
    }
}
