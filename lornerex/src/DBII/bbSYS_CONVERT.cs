/*
 * Stores single values as invariant-culture text, keyed by a date ID, a table name, a column name
 * and a row ID. WriteValue converts the value to a string and inserts a new row. ReadValue finds
 * the first row matching all four keys and converts its text back to the requested type. Using the
 * invariant culture in both directions means, for example, that 1.5 is stored as "1.5" whatever
 * the machine's locale.
 */
using System.Globalization;

namespace lornerex.DBII
{
    [bbDBTable("SYS_CONVERT")]
    public class bbSYS_CONVERT
    {
        private long id_id;
        [bbDBFieldIdentity]
        public long ID_SYS_CONVERT { get { return id_id; } set { id_id = value; } }

        private DateTime date_id = DateTime.MinValue;
        [bbDBFieldValue(true)]
        public DateTime DATE_ID { get { return date_id; } set { date_id = value; } }

        private string tableName = "";
        [bbDBFieldValue(128, bbDBStringType.STRING, false)]
        public string TABLE_NAME { get { return tableName; } set { tableName = value; } }

        private string colName = "";
        [bbDBFieldValue(128, bbDBStringType.STRING, false)]
        public string COL_NAME { get { return colName; } set { colName = value; } }

        private long id;
        [bbDBFieldValue(true)]
        public long ID { get { return id; } set { id = value; } }

        private string data = "";
        [bbDBFieldValue(0, bbDBStringType.TEXT, true)]
        public string DATA { get { return data; } set { data = value; } }

        /// <summary>
        /// Each call inserts a new row and never updates an existing one.
        /// </summary>
        public static void WriteValue(bbDBCommander cmd, DateTime date_id, string tableName, string colName, long id, object value)
        {
            bbConvert.ConvertValueParams p = new bbConvert.ConvertValueParams();
            p.Culture = CultureInfo.InvariantCulture;

            bbSYS_CONVERT result = new bbSYS_CONVERT();
            result.DATE_ID = date_id;
            result.TABLE_NAME = tableName;
            result.COL_NAME = colName;
            result.ID = id;
            result.DATA = bbConvert.ConvertValue(typeof(string), value, p) as string;
            cmd.Insert(result, bbDBUpdateMode.MarkDatChange);
        }

        /// <summary>
        /// Returns null when no row matches all four keys.
        /// </summary>
        public static object? ReadValue(bbDBCommander cmd, DateTime date_id, Type targetType, string tablename, string colName, long id)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, true);

            sp.Condition.AndEquals("DATE_ID", date_id);
            sp.Condition.AndEquals("TABLE_NAME", tablename);
            sp.Condition.AndEquals("COL_NAME", colName);
            sp.Condition.AndEquals("ID", id);

            var result = cmd.SelectFirst<bbSYS_CONVERT>(sp);

            if (result == null) return null;

            bbConvert.ConvertValueParams p = new bbConvert.ConvertValueParams();
            p.Culture = CultureInfo.InvariantCulture;

            return bbConvert.ConvertValue(targetType, result.DATA, p);
        }
    }
}
