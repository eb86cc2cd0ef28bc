/*
 * Builds a select list in which each entry wraps a field, a function or a nested bbDBSQLSelect,
 * with an optional output alias. bbDBSQLSelectFields writes the entries separated by the comma
 * constant and ends with a newline. Its helper methods create the field objects, so callers pass
 * only names.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lornerex.DBII
{
	public class bbDBSQLSelectField : IbbDBSQLScript
	{
		public string FieldAlias
		{
			get { return _FieldAlias; }
		}
		public IbbDBSQLScript FieldValue
		{
			get { return _FieldValue; }
		}
		private string _FieldAlias = string.Empty;
		private IbbDBSQLScript _FieldValue;

		/// <summary>
		/// The alias goes through bbDBSQL.Name, so it is trimmed and upper-cased; an empty alias
		/// means none is written.
		/// </summary>
		public bbDBSQLSelectField(string FieldAlias, IbbDBSQLScript FieldValue)
		{
			this._FieldAlias = bbDBSQL.Name(FieldAlias);
			this._FieldValue = FieldValue;
        }

		public void SetDefaultTableOrAlias(string defTableOrAlias)
		{
			FieldValue.SetDefaultTableOrAlias(defTableOrAlias);
		}

		public virtual void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			// An entry with no value writes nothing, not even its alias.
			if (_FieldValue == null) return;
			// A nested select is bracketed so that it can stand as a single column value.
			if (_FieldValue is bbDBSQLSelect)
			{
				bld.Append(lornerex.Constants.STR_LBRAC);
				FieldValue.ToScript(bld, plist, dialect);
				bld.Append(lornerex.Constants.STR_RBRAC);
			}
			else
			{
				_FieldValue.ToScript(bld, plist, dialect);
			}
			if (_FieldAlias != string.Empty)
			{
				bld.Append(lornerex.Constants.STR_AS + this._FieldAlias);
			}
		}
	}

	public class bbDBSQLSelectFields : List<bbDBSQLSelectField>, IbbDBSQLScript
	{
		public void AddField(string FieldName)
		{
			bbDBSQLField field = new bbDBSQLField(FieldName);
			this.Add(new bbDBSQLSelectField(string.Empty, field));
		}
		public void AddField(string FieldName, string FieldAlias)
		{
			bbDBSQLField field = new bbDBSQLField(FieldName);
			this.Add(new bbDBSQLSelectField(FieldAlias, field));
		}
		/// <summary>
		/// With three strings the order is table, field, alias; the two-string overload takes
		/// field, then alias.
		/// </summary>
		public void AddField(string TableOrAlias, string FieldName, string FieldAlias)
		{
			bbDBSQLField field = new bbDBSQLField(TableOrAlias, FieldName);
			this.Add(new bbDBSQLSelectField(FieldAlias, field));
		}
		public void AddFunction(bbDBSQLFunction fn, string FieldAlias)
		{
			this.Add(new bbDBSQLSelectField(FieldAlias, fn));
		}
		public void AddSelect(bbDBSQLSelect sel, string FieldAlias)
		{
			this.Add(new bbDBSQLSelectField(FieldAlias, sel));
		}
		public void SetDefaultTableOrAlias(string defTableOrAlias)
		{
			foreach (bbDBSQLSelectField f in this)
			{
				f.SetDefaultTableOrAlias(defTableOrAlias);
            }
		}
		public virtual void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			bool didfield = false;
			foreach (bbDBSQLSelectField f in this)
			{
				if (didfield)
				{
					bld.Append(lornerex.Constants.STR_COMMA);
				}
				f.ToScript(bld, plist, dialect);
				didfield = true;
			}
			// The newline is added even when the list is empty.
			bld.Append(Environment.NewLine);
		}
	}
}
