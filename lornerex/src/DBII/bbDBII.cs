/*
 * Keeps an ordered list of (table, primary-key value) pairs in which each pair appears at most
 * once. Add calls Find first, and Find scans the whole list, comparing table names and then ID
 * values. Entries stay in the order they were added, and each lookup is a linear scan.
 */
namespace lornerex.DBII
{
    public class bbDBIIExportListValue
    {
        public bbDBSTable Table;
        public object IDValue;

        /// <summary>
        /// Pairs a table description with the primary-key value of one of its rows.
        /// </summary>
        public bbDBIIExportListValue(bbDBSTable table, object IDValue)
        {
            this.Table = table;
            this.IDValue = IDValue;
        }
    }
    public class bbDBIIExportList
    {
        /// <summary>
        /// Returns true when the two IDs are equal. If both values are IComparable, CompareTo is
        /// used; otherwise their ToString texts are compared. Throws when either ID is null.
        /// </summary>
        private bool _compare(Object? value1, Object? value2)
        {
            if (value1 == null || value2 == null) throw new Exception("Compare of null value");

            if (value1 is IComparable && value2 is IComparable)
                return ((IComparable)value1).CompareTo(value2) == 0;

            return value1.ToString() == value2.ToString();
        }

        public bbDBIIExportListValue? Find(bbDBSTable table, Object? IDValue)
        {
            foreach (var item in Values)
            {
                // Table names are compared first, so _compare only runs on IDs from the same
                // table.
                if (item.Table.TableName == table.TableName && _compare(item.IDValue, IDValue))
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Returns true only when the pair was new and has been appended at the end of the list.
        /// </summary>
        public bool Add(bbDBSTable table, Object? IDValue)
        {
            if (null == Find(table, IDValue))
            {
                Values.Add(new bbDBIIExportListValue(table, IDValue));
                return true;
            }
            return false;
        }

        public List<bbDBIIExportListValue> Values = new List<bbDBIIExportListValue>();
    }
}
