/*
 * Maps the DBRX_VOZIDLO_DATA table in the same shape as DBRX_KARTA_DATA, but the payload row
 * points to a DBRX_VOZIDLO row instead of a card row, as well as to its DBRX_FIRMA. Each row holds
 * the raw DATA bytes, the FILENAME and the DAT_DOWNLOAD time, and STR_FIRMA is marked to come from
 * NAME of the joined DBRX_FIRMA row.
 */
using System;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DBRX_VOZIDLO_DATA")]
    [bbDBExportFullMarked]
    
    public class bbDBRX_VOZIDLO_DATA:bbTABLE_BASE
    {
        long _ID_DBRX_VOZIDLO_DATA = 0;
        long _ID_DBRX_FIRMA = 0;
        long _ID_DBRX_VOZIDLO = 0;
        /// <summary>
        /// Defaults to DateTime.UtcNow at construction, so an unset DAT_DOWNLOAD holds the object's
        /// creation time in UTC.
        /// </summary>
        DateTime _DAT_DOWNLOAD = DateTime.UtcNow;
        /// <summary>
        /// DATA holds whatever array the setter is given; the array is stored by reference and is
        /// not copied.
        /// </summary>
        byte[] _DATA = null;
        string _FILENAME = null;
        /// <summary>
        /// Null until a select fills it from the DBRX_FIRMA join.
        /// </summary>
        string _STR_FIRMA = null;

        [bbDBFieldIdentity()]
        public long ID_DBRX_VOZIDLO_DATA
        {
            get { return _ID_DBRX_VOZIDLO_DATA; }
            set { _ID_DBRX_VOZIDLO_DATA = value; }
        }

        [bbDBFieldReference("DBRX_FIRMA", "", "ID_DBRX_FIRMA", "FK_DBRX_VOZIDLO_DATA_FIRMA", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.RemoveRecord)]
        public long ID_DBRX_FIRMA
        {
            get { return _ID_DBRX_FIRMA; }
            set { _ID_DBRX_FIRMA = value; }
        }

        [bbDBFieldReference("DBRX_VOZIDLO", "", "ID_DBRX_VOZIDLO", "FK_DBRX_VOZIDLO_DATA_VOZIDLO", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.RemoveRecord)]
        public long ID_DBRX_VOZIDLO
        {
            get { return _ID_DBRX_VOZIDLO; }
            set { _ID_DBRX_VOZIDLO = value; }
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
