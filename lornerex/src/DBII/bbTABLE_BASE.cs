/*
 * Base class giving derived tables two shared columns: a change time tagged with
 * bbDBFieldDatChange, and an export mark tagged with bbDBFieldExportMark that starts as
 * EXPORT_NOT_EXPORTED.
 */
using System;

namespace lornerex.DBII
{
    public abstract class bbTABLE_BASE
    {
        private DateTime _SYS_CHANGED;
        private string _SYS_EXPORT = lornerex.Constants.EXPORT_NOT_EXPORTED;

        [bbDBFieldDatChange()]
        public DateTime SYS_CHANGED
        {
            get { return _SYS_CHANGED; }
            set { _SYS_CHANGED = value; }
        }
        [bbDBFieldExportMark()]
        public string SYS_EXPORT
        {
            get { return _SYS_EXPORT; }
            set { _SYS_EXPORT = value; }
        }
    }
}
