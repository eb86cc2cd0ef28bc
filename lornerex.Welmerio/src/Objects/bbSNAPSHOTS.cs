/*
 * Stores images as PNG bytes in the SNAPSHOTS table, together with a user, control, driver and
 * vehicle reference, a time, a GUID, a description and a note. CreateSnapshot fills a new row,
 * encodes the given image to PNG and inserts it. When that row has a zero control reference,
 * CreateSnapshot first trims the user's existing rows through CheckCount, which reads them via
 * Load. GetImage reads the PNG column back from the database and decodes it. AllreadyExists,
 * ExportSelectInterval and GetCount serve the import and interval-export interfaces: duplicates
 * are matched by GUID, and export covers only rows whose control reference equals zero.
 */
using System;
using System.ComponentModel;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("SNAPSHOTS")]
    public partial class bbSNAPSHOTS : bbTABLE_BASE, IbbDBIIImportable, IbbDBIIIntervalExportable
    {
        private long ID_SNAPSHOTS_VALUE;
        private long ID_UZIVATEL_VALUE;
        private long ID_KONTROLA_VALUE;
        private long ID_RIDICI_VALUE;
        private long ID_VOZIDLA_VALUE;
        /// <summary>
        /// CAS starts at DateTime.MinValue, which lies outside the 1990–2099 range declared on the
        /// CAS property.
        /// </summary>
        private DateTime CAS_VALUE = DateTime.MinValue;
        private string GUID_VALUE = milaBex.NullString;
        private string POPIS_VALUE = milaBex.NullString;
        private string POZNAMKA_VALUE = milaBex.NullString;
        private byte[] PNG_VALUE;

        /// <summary>
        /// Matches an imported row against stored ones by GUID alone and returns whatever
        /// SelectFirst gives for the first row with that GUID.
        /// </summary>
        public object AllreadyExists(lornerex.DBII.bbDBCommander cmd)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, false);
            p.Condition.AndEquals(bbSNAPSHOTS.ColumnNames.GUID, GUID);
            return cmd.SelectFirst<bbSNAPSHOTS>(p);
        }

        /// <summary>
        /// Selects rows with a zero control reference whose CAS lies in the half-open range
        /// (CAS_OD, CAS_DO], capped at maxRows. The lower bound is exclusive and the upper bound
        /// inclusive, so back-to-back intervals that share a boundary never pick the same row
        /// twice. For example, a row at exactly 12:00 falls into the interval ending at 12:00, not
        /// the one starting there.
        /// </summary>
        public object[] ExportSelectInterval(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData, int maxRows)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(bbSNAPSHOTS.ColumnNames.ID_KONTROLA, 0);
            // When a mark is given, rows whose SYS_EXPORT already equals that mark are left out,
            // so rows marked by an earlier export with the same mark are skipped.
            if (EXPORTMARK != milaBex.NullString)
            {
                p.Condition.AndNotEquals(nameof(bbTABLE_BASE.SYS_EXPORT), EXPORTMARK);
            }

            p.Condition.AndGreater(bbSNAPSHOTS.ColumnNames.CAS, CAS_OD);
            p.Condition.AndLowerEquals(bbSNAPSHOTS.ColumnNames.CAS, CAS_DO);
            return cmd.Select<bbSNAPSHOTS>(p, maxRows);
        }

        /// <summary>
        /// Counts rows with the same conditions as ExportSelectInterval, but builds them
        /// separately. The two must be changed together, or the count will not match the rows that
        /// are exported.
        /// </summary>
        public long GetCount(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData)
        {
            bbDBSQLCondition condition = new bbDBSQLCondition();
            condition.AndEqualsRef(bbSNAPSHOTS.ColumnNames.ID_KONTROLA, 0);
            if (EXPORTMARK != milaBex.NullString)
            {
                condition.AndNotEquals(nameof(bbTABLE_BASE.SYS_EXPORT), EXPORTMARK);
            }
            condition.AndGreater(bbSNAPSHOTS.ColumnNames.CAS, CAS_OD);
            condition.AndLowerEquals(bbSNAPSHOTS.ColumnNames.CAS, CAS_DO);

            return cmd.SelectCount(this, condition).AsLong;
        }


        [bbDBFieldIdentity]
        [Category("ID")]
        public Int64 ID_SNAPSHOTS
        {
            get { return ID_SNAPSHOTS_VALUE; }
            set { ID_SNAPSHOTS_VALUE = value; }
        }

        [bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_SNAPSHOTS_UZIVATEL", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Uživatel")]
        [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
        [bbDMReference(typeof(bbUZIVATEL), "ID_UZIVATEL")]
        [bbDMEnableNull(false)]
        [Category("ID")]
        public Int64 ID_UZIVATEL
        {
            get { return ID_UZIVATEL_VALUE; }
            set { ID_UZIVATEL_VALUE = value; }
        }

        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_SNAPSHOTS_KONTROLA", bbDBSQLJoinType.InnerJoin, true, bbDBCascadeDeleteMode.None)]
        [Category("ID")]
        public Int64 ID_KONTROLA
        {
            get { return ID_KONTROLA_VALUE; }
            set { ID_KONTROLA_VALUE = value; }
        }

        [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_SNAPSHOTS_RIDICI", bbDBSQLJoinType.InnerJoin, true, bbDBCascadeDeleteMode.None)]

        [Category("ID")]
        public Int64 ID_RIDICI
        {
            get { return ID_RIDICI_VALUE; }
            set { ID_RIDICI_VALUE = value; }
        }

        [bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_SNAPSHOTS_VOZIDLA", bbDBSQLJoinType.InnerJoin, true, bbDBCascadeDeleteMode.None)]
        [Category("ID")]
        public Int64 ID_VOZIDLA
        {
            get { return ID_VOZIDLA_VALUE; }
            set { ID_VOZIDLA_VALUE = value; }
        }

        [bbDBFieldValue(true)]
        [bbDMCaption("Čas")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [Category("Main")]
        public DateTime CAS
        {
            get { return CAS_VALUE; }
            set { CAS_VALUE = value; }
        }

        [bbDBFieldValue(64, bbDBStringType.STRING_ASCII, true)]
        [bbDMValueSizeAttibute(64)]
        [Category("Main")]
        public string GUID
        {
            get { return GUID_VALUE; }
            set { GUID_VALUE = value; }
        }

        [bbDBFieldValue(100, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Popis")]
        [bbDMMeasureValue("Tohle jsou pardubice, hlavni trida 123")]
        [bbDMValueSizeAttibute(100)]
        [Category("Main")]
        public string POPIS
        {
            get { return POPIS_VALUE; }
            set { POPIS_VALUE = value; }
        }

        [bbDBFieldValue(256, bbDBStringType.STRING_ASCII, true)]
        [bbDMCaption("Poznámka")]
        [bbDMMeasureValue("Tohle jsou pardubice, hlavni trida 123")]
        [bbDMValueSizeAttibute(256)]
        [Category("Main")]
        public string POZNAMKA
        {
            get { return POZNAMKA_VALUE; }
            set { POZNAMKA_VALUE = value; }
        }

        [bbDBFieldValue(true)]
        public byte[] PNG
        {
            get { return PNG_VALUE; }
            set { PNG_VALUE = value; }
        }


        /// <summary>
        /// Loads a single row by its identity value.
        /// </summary>
        public static bbSNAPSHOTS LoadByID(bbDBCommander cmd, long ID_SNAPSHOTS)
        {
            return cmd.SelectFirst<bbSNAPSHOTS>(ID_SNAPSHOTS, true, true);
        }

        /// <summary>
        /// Performs the same GUID lookup as AllreadyExists, but returns a typed result and uses
        /// different select parameters.
        /// </summary>
        public static bbSNAPSHOTS LoadByGUID(bbDBCommander cmd, string GUID)
        {
            bbDBSelectParams p = new bbDBSelectParams(true, true);
            p.Condition.AndEquals(bbSNAPSHOTS.ColumnNames.GUID, GUID);
            return cmd.SelectFirst<bbSNAPSHOTS>(p);
        }
        
        /// <summary>
        /// Filters by user, driver and vehicle only when the value is greater than zero, so zero or
        /// a negative value means no filter on that column. The control reference is always
        /// filtered, so passing 0 restricts the result to rows whose control reference equals zero.
        /// Rows are ordered by CAS.
        /// </summary>
        public static bbSNAPSHOTS[] Load(bbDBCommander cmd, long ID_UZIVATEL, long ID_KONTROLA, long ID_RIDICI, long ID_VOZIDLA)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            if (ID_UZIVATEL > 0)
            {
                p.Condition.AndEqualsRef(bbSNAPSHOTS.ColumnNames.ID_UZIVATEL, ID_UZIVATEL);
            }
            if (ID_RIDICI > 0)
            {
                p.Condition.AndEqualsRef(bbSNAPSHOTS.ColumnNames.ID_RIDICI, ID_RIDICI);
            }

            if (ID_VOZIDLA > 0)
            {
                p.Condition.AndEqualsRef(bbSNAPSHOTS.ColumnNames.ID_VOZIDLA, ID_VOZIDLA);
            }

            p.Condition.AndEqualsRef(bbSNAPSHOTS.ColumnNames.ID_KONTROLA, ID_KONTROLA);
            p.Order.Add(new bbDBSQLOrderItem(bbSNAPSHOTS.ColumnNames.CAS, false, true));

            return cmd.Select<bbSNAPSHOTS>(p, -1);
        }

        public static void CheckCount(bbDBCommander cmd, long ID_UZIVATEL, int count)
        {
            // Loads the user's rows with a zero control reference and any driver or vehicle. With
            // ID_UZIVATEL zero there is no user filter, so rows of all users are counted.
            bbSNAPSHOTS[] MINI = Load(cmd, ID_UZIVATEL, 0, 0, 0);
            // Deletes from the end of the CAS-ordered array until only count rows remain. With 13
            // rows and count 10, it deletes indices 12, 11 and 10 and keeps the first ten. With
            // count or fewer rows, nothing is deleted.
            for (int i = MINI.Length; i > count; i--)
            {
                cmd.Delete(MINI[i - 1]);
            }
        }

        public static void CreateSnapshot(bbDBCommander cmd, long ID_UZIVATEL, long ID_KONTROLA, long ID_RIDICI, long ID_VOZIDLA, string name, string poznamka, Image image)
        {
            bbSNAPSHOTS snapshot = new bbSNAPSHOTS();
            snapshot.ID_UZIVATEL = ID_UZIVATEL;
            snapshot.ID_KONTROLA = ID_KONTROLA;
            snapshot.ID_RIDICI = ID_RIDICI;
            snapshot.ID_VOZIDLA = ID_VOZIDLA;
            snapshot.GUID = Guid.NewGuid().ToString();
            snapshot.CAS = DateTime.Now;
            snapshot.POPIS = name;
            snapshot.POZNAMKA = poznamka;
            // Only snapshots without a control reference are limited. The trimming runs before the
            // insert, so the new row is not among the rows counted.
            if (ID_KONTROLA == 0)
            { // snapshot z prohlizece
                CheckCount(cmd, ID_UZIVATEL, 10);
            }
            // The image is stored as PNG whatever its original format.
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Png);
            snapshot.PNG = ms.ToArray();
            cmd.Insert(snapshot);

        }

        /// <summary>
        /// Reads the PNG column straight from the database through cmd rather than using the PNG
        /// property, then decodes it. The MemoryStream is left open because an Image created by
        /// Image.FromStream needs its stream for as long as the image is used.
        /// </summary>
        public Image GetImage(bbDBCommander cmd)
        {
            return Image.FromStream(new MemoryStream(cmd.ReadBlob(this, bbSNAPSHOTS.ColumnNames.PNG)));
        }

    }

}
