/*
 * Holds one downloaded card data blob, with its file name and download time, linked to both a
 * company and a card. Load reads the rows of one card whose download time is at or after a given
 * moment. Its blobs flag is passed to the bbDBSelectParams constructor. STR_FIRMA carries the
 * company name through a joined field instead of a stored one.
 */
using System;
using System.Linq;
using lornerex.DBII;
using lornerex.App.Datamodel;
namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DBRIII_KARTA_DATA")]
    [bbDBExportFullMarked]
    // no index - we will allow data repeat e.g. at specific time
    public class bbDBRIII_KARTA_DATA : bbTABLE_BASE
    {
        private Int64 m_ID_DBRIII_KARTA_DATA = 0;
        [bbDBFieldIdentity]
        public Int64 ID_DBRIII_KARTA_DATA { get { return m_ID_DBRIII_KARTA_DATA; } set { m_ID_DBRIII_KARTA_DATA = value; } }

        private Int64 m_ID_DBRIII_FIRMA = 0;
        [bbDBFieldReference("DBRIII_FIRMA", "", "ID_DBRIII_FIRMA", "FK_DBRIII_KARTA_DATA_FIRMA", bbDBSQLJoinType.InnerJoin)]
        public Int64 ID_DBRIII_FIRMA { get { return m_ID_DBRIII_FIRMA; } set { m_ID_DBRIII_FIRMA = value; } }

        private Int64 m_ID_DBRIII_KARTA = 0;
        [bbDBFieldReference("DBRIII_KARTA", "", "ID_DBRIII_KARTA", "FK_DBRIII_KARTA_DATA_KARTA", bbDBSQLJoinType.InnerJoin)]
        public Int64 ID_DBRIII_KARTA { get { return m_ID_DBRIII_KARTA; } set { m_ID_DBRIII_KARTA = value; } }

        /// <summary>
        /// The initializer runs when the object is constructed, so each new instance is stamped
        /// with the UTC time of its creation. By contrast, DAT_DOWNLOAD in bbDBRIII_VOZIDLO_DATA
        /// starts at DateTime.MinValue.
        /// </summary>
        private DateTime m_DAT_DOWNLOAD = DateTime.UtcNow;
        [bbDBFieldValue(true)]
        public DateTime DAT_DOWNLOAD { get { return m_DAT_DOWNLOAD; } set { m_DAT_DOWNLOAD = value; } }

        private byte[] m_DATA = null;
        [bbDBFieldValue(true)]
        public byte[] DATA { get { return m_DATA; } set { m_DATA = value; } }

        private string m_FILENAME = null;
        [bbDBFieldValue(128, enableNull: true)]
        public string FILENAME { get { return m_FILENAME; } set { m_FILENAME = value; } }

        /// <summary>
        /// Declared with bbDBJoinedField naming DBRIII_FIRMA and its NAME column, not with
        /// bbDBFieldValue like the stored fields.
        /// </summary>
        private string m_STR_FIRMA = null;
        [bbDBJoinedField("DBRIII_FIRMA", "NAME")]
        public string STR_FIRMA { get { return m_STR_FIRMA; } set { m_STR_FIRMA = value; } }
        
        /// <summary>
        /// The lower bound uses AndGreaterEquals, so it is inclusive: a row downloaded exactly at
        /// MIN_DAT_DOWNLOAD is returned. Here blobs defaults to true, while the VOZIDLO_DATA
        /// methods require callers to pass it.
        /// </summary>
        public static bbDBRIII_KARTA_DATA[] Load(bbDBCommander cmd, Int64 ID_DBRIII_KARTA, DateTime MIN_DAT_DOWNLOAD, bool blobs = true)
        {
            bbDBSelectParams prms = new bbDBSelectParams(blobs);
            prms.Condition.AndEqualsRef("ID_DBRIII_KARTA", ID_DBRIII_KARTA);
            prms.Condition.AndGreaterEquals("DAT_DOWNLOAD", MIN_DAT_DOWNLOAD);
            return cmd.Select<bbDBRIII_KARTA_DATA>(prms, -1);
        }
    }
}
