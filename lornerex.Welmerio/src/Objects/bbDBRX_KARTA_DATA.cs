/*
 * Maps the DBRX_KARTA_DATA table, where each row keeps a byte payload with its FILENAME and
 * DAT_DOWNLOAD time and points both to a DBRX_FIRMA row and to a DBRX_KARTA row. STR_FIRMA is
 * marked as a joined field, taken from NAME of the DBRX_FIRMA row. The class has no query or
 * insert helpers, so all reading and writing goes straight through bbDBCommander.
 */
using System;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DBRX_KARTA_DATA")]
    [bbDBExportFullMarked]
    
    public class bbDBRX_KARTA_DATA:bbTABLE_BASE
    {
        long _ID_DBRX_KARTA_DATA = 0;
        long _ID_DBRX_FIRMA = 0;
        long _ID_DBRX_KARTA = 0;
        /// <summary>
        /// The default is the UTC time when the object is constructed, so a row saved without
        /// setting DAT_DOWNLOAD records its creation moment in UTC, not local time.
        /// </summary>
        DateTime _DAT_DOWNLOAD = DateTime.UtcNow;
        byte[] _DATA = null;
        /// <summary>
        /// FILENAME and STR_FIRMA default to null, not String.Empty as in bbDBRX_KARTA.
        /// </summary>
        string _FILENAME = null;
        string _STR_FIRMA = null;

        [bbDBFieldIdentity()]
        public long ID_DBRX_KARTA_DATA
        {
            get { return _ID_DBRX_KARTA_DATA; }
            set { _ID_DBRX_KARTA_DATA = value; }
        }

        [bbDBFieldReference("DBRX_FIRMA", "", "ID_DBRX_FIRMA", "FK_DBRX_KARTA_DATA_FIRMA", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.RemoveRecord)]
        public long ID_DBRX_FIRMA
        {
            get { return _ID_DBRX_FIRMA; }
            set { _ID_DBRX_FIRMA = value; }
        }

        [bbDBFieldReference("DBRX_KARTA", "", "ID_DBRX_KARTA", "FK_DBRX_KARTA_DATA_KARTA", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.RemoveRecord)]
        public long ID_DBRX_KARTA
        {
            get { return _ID_DBRX_KARTA; }
            set { _ID_DBRX_KARTA = value; }
        }

        [bbDBFieldValue(true)]
        public DateTime DAT_DOWNLOAD
        {
            get { return _DAT_DOWNLOAD; }
            set { _DAT_DOWNLOAD = value; }
        }

        [bbDBFieldValue(true)]
        public byte[] DATA
        {
            get { return _DATA; }
            set { _DATA = value; }
        }

        [bbDBFieldValue(128, bbDBStringType.STRING, true)]
        public string FILENAME
        {
            get { return _FILENAME; }
            set { _FILENAME = value; }
        }

        [bbDBJoinedField("DBRX_FIRMA", "NAME")]
        public string STR_FIRMA
        {
            get { return _STR_FIRMA; }
            set { _STR_FIRMA = value; }
        }


    }
}
