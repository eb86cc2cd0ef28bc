/*
 * Holds one data period downloaded from a vehicle. It is linked to a company and a vehicle, and
 * carries the period number, the download and request times, the downloaded and ignore flags, an
 * error counter, the blob and a file name. Find picks a single row by vehicle and period. Load
 * returns a vehicle's rows from a given download time on. Both pass their blobs flag to
 * bbDBSelectParams. The company name comes through a joined field.
 */
using System;
using System.Linq;
using lornerex.DBII;
using lornerex.App.Datamodel;
namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DBRIII_VOZIDLO_DATA")]
    [bbDBExportFullMarked]
    // no index - we will allow data repeat e.g. at specific time
    public class bbDBRIII_VOZIDLO_DATA : bbTABLE_BASE
    {
        private Int64 m_ID_DBRIII_VOZIDLO_DATA = 0;
        [bbDBFieldIdentity]
        public Int64 ID_DBRIII_VOZIDLO_DATA { get { return m_ID_DBRIII_VOZIDLO_DATA; } set { m_ID_DBRIII_VOZIDLO_DATA = value; } }

        private Int64 m_ID_DBRIII_FIRMA = 0;
        [bbDBFieldReference("DBRIII_FIRMA", "", "ID_DBRIII_FIRMA", "FK_DBRIII_VOZIDLO_DATA_FIRMA", bbDBSQLJoinType.InnerJoin)]
        public Int64 ID_DBRIII_FIRMA { get { return m_ID_DBRIII_FIRMA; } set { m_ID_DBRIII_FIRMA = value; } }

        /// <summary>
        /// Vehicle ID & Period describe unique data for a vehicle, both automaticaly read from the vehicle
        /// </summary>
        private Int64 m_ID_DBRIII_VOZIDLO = 0;
        [bbDBFieldReference("DBRIII_VOZIDLO", "", "ID_DBRIII_VOZIDLO", "FK_DBRIII_VOZIDLO_DATA_VOZIDLO", bbDBSQLJoinType.InnerJoin)]
        public Int64 ID_DBRIII_VOZIDLO { get { return m_ID_DBRIII_VOZIDLO; } set { m_ID_DBRIII_VOZIDLO = value; } }

        /// <summary>
        /// This starts at DateTime.MinValue, unlike bbDBRIII_KARTA_DATA, which stamps the creation
        /// time. The timestamp must be assigned before a Load with a later lower bound will return
        /// this row.
        /// </summary>
        private DateTime m_DAT_DOWNLOAD = DateTime.MinValue;
        [bbDBFieldValue(true)]
        public DateTime DAT_DOWNLOAD { get { return m_DAT_DOWNLOAD; } set { m_DAT_DOWNLOAD = value; } }

        /// <summary>
        /// DOWNLOADED and IGNORE both start false, so a new period row is neither marked downloaded
        /// nor skipped.
        /// </summary>
        private bool m_DOWNLOADED = false;
        [bbDBFieldValue(true)]        
        public bool DOWNLOADED { get { return m_DOWNLOADED; } set { m_DOWNLOADED = value; } }

        private bool m_IGNORE = false;
        [bbDBFieldValue(true)]        
        public bool IGNORE { get { return m_IGNORE; } set { m_IGNORE = value; } }

        /// <summary>
        /// PERIOD starts at 0. Together with ID_DBRIII_VOZIDLO it is the pair Find searches on.
        /// </summary>
        private int m_PERIOD = 0;
        [bbDBFieldValue(true)]        
        public int PERIOD { get { return m_PERIOD; } set { m_PERIOD = value; } }

       
        /// <summary>
        ///  Kdy jsme nkde v DTC zadali zadost o precteni dat
        /// </summary>
        private DateTime m_DAT_REQUEST = DateTime.MinValue;
        [bbDBFieldValue(true)]        
        public DateTime DAT_REQUEST { get { return m_DAT_REQUEST; } set { m_DAT_REQUEST = value; } }

        /// <summary>
        /// How many timese we faield to read the data
        /// </summary>
        private int m_ERRORS = 0;
        [bbDBFieldValue(true)]        
        public int ERRORS { get { return m_ERRORS; } set { m_ERRORS = value; } }

        private byte[] m_DATA = null;
        [bbDBFieldValue(true)]
        public byte[] DATA { get { return m_DATA; } set { m_DATA = value; } }

        private string m_FILENAME = null;
        [bbDBFieldValue(128, enableNull: true)]
        public string FILENAME { get { return m_FILENAME; } set { m_FILENAME = value; } }

        private string m_STR_FIRMA = null;
        [bbDBJoinedField("DBRIII_FIRMA", "NAME")]
        public string STR_FIRMA { get { return m_STR_FIRMA; } set { m_STR_FIRMA = value; } }

        /// <summary>
        /// The table declares no unique index, so several rows can share a vehicle and a period. In
        /// that case Find returns only the row that SelectFirst yields, since no ordering is added
        /// to the params. Unlike KARTA_DATA.Load, blobs has no default here.
        /// </summary>
        public static bbDBRIII_VOZIDLO_DATA Find(bbDBCommander cmd, Int64 ID_DBRIII_VOZIDLO, int PERIOD, bool blobs)
        {
            bbDBSelectParams prms = new bbDBSelectParams(blobs);
            prms.Condition.AndEqualsRef("ID_DBRIII_VOZIDLO", ID_DBRIII_VOZIDLO);
            prms.Condition.AndEquals("PERIOD", PERIOD);
            return cmd.SelectFirst<bbDBRIII_VOZIDLO_DATA>(prms);
        }

        /// <summary>
        /// Matches one vehicle and every row whose DAT_DOWNLOAD is at or after MIN_DAT_DOWNLOAD.
        /// Rows still holding the default DateTime.MinValue match only when that same value is
        /// passed as the bound.
        /// </summary>
        public static bbDBRIII_VOZIDLO_DATA[] Load(bbDBCommander cmd, Int64 ID_DBRIII_VOZIDLO, DateTime MIN_DAT_DOWNLOAD, bool blobs)
        {
            bbDBSelectParams prms = new bbDBSelectParams(blobs);
            prms.Condition.AndEqualsRef("ID_DBRIII_VOZIDLO", ID_DBRIII_VOZIDLO);
            prms.Condition.AndGreaterEquals("DAT_DOWNLOAD", MIN_DAT_DOWNLOAD);
            return cmd.Select<bbDBRIII_VOZIDLO_DATA>(prms, -1);
        }
    }
}
