/*
 * Default hooks that steer export and import; subclasses override them to change the behaviour. By
 * default every object is exported, every referencing relation is followed, and the Before* hooks
 * do nothing.
 */
using lornerex.App;

namespace lornerex.DBII
{
    public class bbDBIIExportImportController
    {
        public virtual bool ExportRefrencedBy(bbDBCommander cmd, bbAppProgress_ths log, bbDBSTable table, bbDBSFieldReference reference, Object obj)
        {
            return true;
        }

        public virtual void BeforeSaveObject(bbDBCommander cmd, bbAppProgress_ths log, bbDBSTable table, Object obj)
        { }

        public virtual void BeforeInsertObject(bbDBCommander cmd, bbAppProgress_ths log, bbDBSTable table, Object obj)
        { }

        /// <summary>
        /// writeChanges arrives true only when the imported row's change date is later than the
        /// existing row's; setting it decides whether the update is written.
        /// </summary>
        public virtual void BeforeUpdateObject(bbDBCommander cmd, bbAppProgress_ths log, bbDBSTable table, Object obj, Object existing, ref bool writeChanges)
        { }

        /// <summary>
        /// Returning false leaves the object out of the export list, and the exporter will not ask
        /// about it again.
        /// </summary>
        public virtual bool WantToExportObject(bbDBCommander cmd, bbAppProgress_ths log, bbDBSTable table, Object obj)
        {
            return true;
        }
    }
}
