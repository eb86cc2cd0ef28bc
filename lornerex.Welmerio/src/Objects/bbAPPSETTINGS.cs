/*
 * Stores byte-array values per user under a string key, one row per ID_UZIVATEL and SKEY pair.
 * WriteValue creates the row on first use and then updates only the SVALUE column. ReadValue
 * fetches that column through a separate blob read. ResetValue deletes the pair, so a later
 * ReadValue returns null.
 */
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("APPSETTINGS")]
    [bbDBExportFullMarked]
    public class bbAPPSETTINGS : bbTABLE_BASE, IbbDBIIImportable
    {
        /// <summary>
        /// ID_UZIVATEL and SKEY together form the key that WriteValue and ReadValue look up through
        /// this method.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams p = new(false, true);
            p.Condition.AndEqualsRef(TableFields.APPSETTINGS.ID_UZIVATEL, this.ID_UZIVATEL);
            p.Condition.AndEquals(TableFields.APPSETTINGS.SKEY, this.SKEY);
            return cmd.SelectFirst<bbAPPSETTINGS>(p);
        }

        [bbDBFieldIdentity]
        public long ID_APPSETTINGS { get; set; }
        [bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_APPSETTINGS_UZIVATEL", bbDBSQLJoinType.InnerJoin, true)]
        public long ID_UZIVATEL { get; set; }
        [bbDBFieldValue(512, bbDBStringType.STRING_ASCII, false)]
        public string SKEY { get; set; } = string.Empty;
        [bbDBFieldValue(true)]
        public byte[] SVALUE { get; set; }

        public static bbAPPSETTINGS Find(bbDBCommander cmd, long ID_UZIVATEL, string VKEY)
        {
            bbDBSelectParams p = new(true, true);
            p.Condition.AndEqualsRef(TableFields.APPSETTINGS.ID_UZIVATEL, ID_UZIVATEL);
            p.Condition.AndEquals(TableFields.APPSETTINGS.SKEY, VKEY);
            return cmd.SelectFirst<bbAPPSETTINGS>(p);
        }

        public static void ResetValue(bbDBCommander cmd, long ID_UZIVATEL, string VKEY)
        {
            bbDBSQLCondition c = new();
            c.AndEqualsRef(TableFields.APPSETTINGS.ID_UZIVATEL, ID_UZIVATEL);
            c.AndEquals(TableFields.APPSETTINGS.SKEY, VKEY);
            cmd.Delete<bbAPPSETTINGS>(c);
        }

        /// <summary>
        /// A missing row is first inserted with SVALUE still unset, and then the same object is
        /// updated. Both paths end in the single-column update, so an existing row has only SVALUE
        /// rewritten.
        /// </summary>
        public static void WriteValue(bbDBCommander cmd, long ID_UZIVATEL, string VKEY, byte[] value)
        {
            bbAPPSETTINGS item = new()
            {
                ID_UZIVATEL = ID_UZIVATEL,
                SKEY = VKEY
            };
            bbAPPSETTINGS rec = item.AllreadyExists(cmd) as bbAPPSETTINGS;
            if (rec is null)
            {
                cmd.Insert(item);
                rec = item;
            }
            rec.SVALUE = value;
            cmd.Update(rec, TableFields.APPSETTINGS.SVALUE);
        }

        public static byte[] ReadValue(bbDBCommander cmd, long ID_UZIVATEL, string VKEY)
        {
            bbAPPSETTINGS item = new()
            {
                ID_UZIVATEL = ID_UZIVATEL,
                SKEY = VKEY
            };
            bbAPPSETTINGS rec = item.AllreadyExists(cmd) as bbAPPSETTINGS;
            // The value comes from a separate ReadBlob call on the found row, and a key with no
            // row yields null.
            if (rec is not null)
                return cmd.ReadBlob(rec, TableFields.APPSETTINGS.SVALUE);
            return null;
        }

    }
}
