/*
 * Holds a table name and an optional alias, both normalized through bbDBSQL.Name on every set, and
 * writes them into a statement.
 */
using System.Text;

namespace lornerex.DBII
{
    public class bbDBSQLTable
    {
        public string TableName
		{
			get
			{
				return tableName;
			}
			set
			{
				tableName = bbDBSQL.Name(value);
			}
		}
		public string TableAlias
		{
			get
			{
				return tableAlias;
            }
            set
            {
                tableAlias = bbDBSQL.Name(value);
            }
		}
		private string tableName = string.Empty;
		private string tableAlias = string.Empty;

		public bbDBSQLTable()
		{
		}
		public bbDBSQLTable(string Table, string Alias)
		{
			TableName = Table;
			TableAlias = Alias;
        }

		/// <summary>
		/// Returns the alias when one is set, otherwise the table name.
		/// </summary>
		public string TableOrAlias
		{
			get
			{
				if (tableAlias == string.Empty) return TableName;
				return tableAlias;
			}
		}

		/// <summary>
		/// Writes the STR_LJOIN constant before the name, between the name and the alias when an
		/// alias exists, and after the whole.
		/// </summary>
		public void ToScript(StringBuilder bld, bbDBSQLDialect dialect)
		{
			string contents = TableName;
			if (tableAlias != string.Empty)
			{
				contents += lornerex.Constants.STR_LJOIN + tableAlias;
			}
            bld.Append(lornerex.Constants.STR_LJOIN + contents + lornerex.Constants.STR_LJOIN);
        }
    }
}
