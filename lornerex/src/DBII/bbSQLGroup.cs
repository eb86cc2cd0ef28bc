/*
 * Builds a grouping list in which each entry writes an optional table or alias prefix and a field
 * name. The list joins entries with the STR_COMMA_SPLIT constant.
 */
using System.Collections.Generic;
using System.Text;

namespace lornerex.DBII
{
	public class bbDBSQLGroupField : IbbDBSQLScript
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

		/// <summary>
		/// Unlike bbDBSQLField, these names are stored exactly as given, not trimmed or
		/// upper-cased. Only the default set later goes through bbDBSQL.Name.
		/// </summary>
		public bbDBSQLGroupField(string fieldName, string tableOrAlias)
		{
			_FieldName = fieldName;
			_TableOrAlias = tableOrAlias;
		}

		public void SetDefaultTableOrAlias(string defTableOrAlias)
		{
			this._DefaultTableOrAlias = bbDBSQL.Name(defTableOrAlias);
		}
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

	public class bbDBSQLGroups : List<bbDBSQLGroupField>, IbbDBSQLScript
	{
		/// <summary>
		/// The empty default table leaves the entry open to the prefix set through
		/// SetDefaultTableOrAlias.
		/// </summary>
		public void AddField(string fieldName, string tableName = "")
		{
			this.Add(new bbDBSQLGroupField(fieldName,tableName));
		}

		public void SetDefaultTableOrAlias(string defTableOrAlias)
		{
			foreach (bbDBSQLGroupField f in this)
			{
				f.SetDefaultTableOrAlias(defTableOrAlias);
			}
		}
		/// <summary>
		/// The separator goes before every entry except the first, and an empty list appends
		/// nothing.
		/// </summary>
		public virtual void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			bool didfield = false;
			foreach (bbDBSQLGroupField f in this)
			{
				if (didfield)
				{
					bld.Append(lornerex.Constants.STR_COMMA_SPLIT);
				}
				f.ToScript(bld, plist, dialect);
				didfield = true;
			}
		}
	}
}
