using lornerex.Welmerio.Core;
using lornerex.DBII;
using System;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// One row per import source, keyed by IMPORT_GUID under a unique index. It holds the start and
    /// end of the last whole import and the date of the last descriptor file.
    /// </summary>
    [bbDBTable(cz.IMPORT_INFO)]
    [bbDBIndex(cz.UQ_IMPORT_INFO_GUID, bbDBIndexType.uniqueIndex, cz.IMPORT_GUID)]
    public class bbIMPORT_INFO : bbTABLE_BASE, IbbDBIIImportable
    {
        private long _ID;

        [bbDBFieldIdentity()]
        public long ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }

        /// <summary>
        /// Unikátní identifikátor importního zdroje
        /// Musí zůstat nezměněn i když se uživatel přesune nebo změní název zdroje
        /// </summary>
        [bbDBFieldValue(36, bbDBStringType.STRING_ASCII)]
        public string IMPORT_GUID
        {
            get;
            set;
        }

        /// <summary>
        /// UTC datum posledního startu celého importu
        /// </summary>
        [bbDBFieldValue(true)]
        public DateTime LAST_IMPORT_START_UTC
        {
            get;
            set;
        }

        /// <summary>
        /// UTC datum posledního konce celého importu
        /// </summary>
        [bbDBFieldValue(true)]
        public DateTime LAST_IMPORT_END_UTC
        {
            get;
            set;
        }

        private DateTime _LAST_IMPORT_FILE_DATE_UTC = DateTime.MinValue;
        /// <summary>
        /// UTC datum posledního importu popisného souboru (nejde o datum importu)
        /// Slouží k rozpoznání, jestli je nový soubor nebo ne
        /// </summary>
        [bbDBFieldValue(true)]
        public DateTime LAST_IMPORT_FILE_DATE_UTC
        {
            get { return this._LAST_IMPORT_FILE_DATE_UTC; }
            set { this._LAST_IMPORT_FILE_DATE_UTC = value; }
        }  

        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams sel = new bbDBSelectParams(false, false);
            sel.Condition.AndEquals(cz.IMPORT_GUID, this.IMPORT_GUID);
            return cmd.SelectFirst<bbIMPORT_INFO>(sel);
        }

        #region Static helper methods

        /// <summary>
        /// Načte záznam podle GUID
        /// </summary>
        public static bbIMPORT_INFO LoadByGuid(bbDBCommander cmd, string GUID)
        {
            bbDBSelectParams sel = new bbDBSelectParams(false, true);
            sel.Condition.AndEquals(cz.IMPORT_GUID, GUID);
            return cmd.SelectFirst<bbIMPORT_INFO>(sel);
        }

        /// <summary>
        /// Načte záznam se zadaným názvem ZDROJE PRO IMPORT. Pokud takový záznam dosud neexistuje, je vytvořen.
        /// </summary>
        public static bbIMPORT_INFO Read(bbDBCommander cmd, string GUID)
        {
            bbIMPORT_INFO info = LoadByGuid(cmd, GUID);
            
            if (info == null)
            {
                info = new bbIMPORT_INFO();
                info.IMPORT_GUID = GUID;
                // A new source gets all three dates set two years before now, so the first run
                // compares against a past cutoff rather than DateTime.MinValue.
                info.LAST_IMPORT_START_UTC = DateTime.UtcNow.AddYears(-2);
                info.LAST_IMPORT_END_UTC = DateTime.UtcNow.AddYears(-2);
                info.LAST_IMPORT_FILE_DATE_UTC = DateTime.UtcNow.AddYears(-2);

                // The row is inserted before returning, so Write and WriteStart always have a
                // stored row to update.
                cmd.Insert(info);
            }
            return info;
        }

        /// <summary>
        /// Uloží záznam do databáze
        /// </summary>
        public static void Write(bbDBCommander cmd, bbIMPORT_INFO info)
        {  
            // This only updates, so info must come from Read or LoadByGuid for the row to exist.
            cmd.Update(info, true);
        }
        /// <summary>
        /// Nastaví start času importního procesu do databáze se zadaným časem
        /// </summary>
        public static void WriteStart(bbDBCommander cmd, string GUID, DateTime utcStart)
        {
            bbIMPORT_INFO info = Read(cmd, GUID);
            info.LAST_IMPORT_START_UTC = utcStart;
            // Passing the column name limits the write to the start time, and the end and file
            // dates keep their stored values.
            cmd.Update(info, cz.LAST_IMPORT_START_UTC);
        }
        #endregion
    }
}
