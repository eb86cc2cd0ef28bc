/*
 * Represents one column reference in generated SQL: an optional table or alias prefix plus the
 * field name. Both names pass through bbDBSQL.Name, so they are trimmed and upper-cased, and null
 * becomes empty.
 */
using System.Text;

namespace lornerex.DBII
{
	public class bbDBSQLField : IbbDBSQLScript
	{
		public string DefaultTableOrAlias
		{
			get { return this._DefaultTableOrAlias; }
		}
		public string TableOrAlias
		{
			get { return _TableOrAlias; }
		}
		public string FieldName
		{
			get { return _FieldName; }
		}
		private string _DefaultTableOrAlias = string.Empty;
		private string _TableOrAlias = string.Empty;
		private string _FieldName = string.Empty;

		public bbDBSQLField(string TableOrAlias, string FieldName)
		{
			_TableOrAlias = bbDBSQL.Name(TableOrAlias);
			_FieldName = bbDBSQL.Name(FieldName);
		}

		public bbDBSQLField(string FieldName)
		{
			_FieldName = bbDBSQL.Name(FieldName);
		}

		public void SetDefaultTableOrAlias(string defTableOrAlias)
		{
			this._DefaultTableOrAlias = bbDBSQL.Name(defTableOrAlias);
		}

		/// <summary>
		/// An explicit table or alias wins, and the default from SetDefaultTableOrAlias is used
		/// only when none was given. With neither, the bare field name is written; for example
		/// ("t","id") gives T, the dot constant, then ID.
		/// </summary>
		public virtual void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			if (_TableOrAlias != string.Empty)
			{
				bld.Append(_TableOrAlias + lornerex.Constants.STR_DOT);
			}
			else if (this._DefaultTableOrAlias != string.Empty)
			{
				bld.Append(this._DefaultTableOrAlias + lornerex.Constants.STR_DOT);
			}
			bld.Append(_FieldName);
		}
	}
}
