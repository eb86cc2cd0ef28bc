/*
 * Builds an ordering list in which each item writes an optional table or alias prefix, the field
 * name and an ascending or descending constant. bbDBSQLOrder joins the items with the comma
 * constant, and all names are normalized through bbDBSQL.Name.
 */
using System.Collections.Generic;
using System.Text;

namespace lornerex.DBII
{
    public class bbDBSQLOrderItem : IbbDBSQLScript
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
		public bool Ascending
		{
			get { return _Ascending; }
		}
		/// <summary>
		/// When false, no prefix is written at all, even if a table or a default was set.
		/// </summary>
		public bool UseTableOrAlias
		{
			get { return _UseTableOrAlias; }
			set { _UseTableOrAlias = value; }
		}
		private string _DefaultTableOrAlias = string.Empty;
		private string _TableOrAlias = string.Empty;
		private string _FieldName = string.Empty;
		private bool _Ascending = true;
		private bool _UseTableOrAlias = true;

		public bbDBSQLOrderItem(string TableOrAlias, string FieldName, bool Ascending, bool useTableOrAlias = true)
		{
			_TableOrAlias = bbDBSQL.Name(TableOrAlias);
			_FieldName = bbDBSQL.Name(FieldName);
			_Ascending = Ascending;
			_UseTableOrAlias = useTableOrAlias;
		}
        /// <summary>
        /// Leaves the table empty so that a default given later supplies the prefix.
        /// </summary>
        public bbDBSQLOrderItem(string FieldName, bool Ascending, bool useTableOrAlias = true)
        {
            _TableOrAlias = string.Empty;
            _FieldName = bbDBSQL.Name(FieldName);
            _Ascending = Ascending;
            _UseTableOrAlias = useTableOrAlias;
        }

		public void SetDefaultTableOrAlias(string defTableOrAlias)
		{
			this._DefaultTableOrAlias = bbDBSQL.Name(defTableOrAlias);
		}

		/// <summary>
		/// For example, ("o","id",false) writes O, the dot constant, ID, then STR_DESC. With
		/// UseTableOrAlias set to false it writes only ID and STR_DESC.
		/// </summary>
		public void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
			if (_UseTableOrAlias)
			{
				if (_TableOrAlias != string.Empty)
				{
                    bld.Append(_TableOrAlias + lornerex.Constants.STR_DOT);
                }
                else if (_DefaultTableOrAlias != string.Empty)
                {
                    bld.Append(_DefaultTableOrAlias + lornerex.Constants.STR_DOT);
                }
            }
            bld.Append(_FieldName);
            if (_Ascending)
			{
				bld.Append(lornerex.Constants.STR_ASC);
			}
			else
			{
				bld.Append(lornerex.Constants.STR_DESC);
			}
		}
	}
	public class bbDBSQLOrder : List<bbDBSQLOrderItem>,IbbDBSQLScript
	{
		public void SetDefaultTableOrAlias(string defTableOrAlias)
		{
			foreach (bbDBSQLOrderItem i in this)
			{
				i.SetDefaultTableOrAlias(defTableOrAlias);
			}
		}

		/// <summary>
		/// Items are written in list order, which sets the sort priority; an empty list appends
		/// nothing.
		/// </summary>
		public void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			bool didfield = false;
			foreach (bbDBSQLOrderItem i in this)
			{
				if (didfield)
				{
					bld.Append(lornerex.Constants.STR_COMMA);
                }
				i.ToScript(bld, plist, dialect);
				didfield = true;
			}
		}
	}
}
