/*
 * Creates the named parameters that generated SQL refers to, each holding its value and type. It
 * collects them in a list that every ToScript call shares.
 */
using System;
using System.Collections.Generic;
using lornerex.App;

namespace lornerex.DBII
{
	public class bbDBSQLParam
	{
        static readonly object _lock = new object();
        /// <summary>
        /// Process-wide counter shared by all parameters; it is read and changed only under _lock,
        /// so concurrent builders get distinct numbers.
        /// </summary>
        static long _cnt = 0;

		private static long CountParam()
		{
            lock (_lock)
            {
                _cnt++;
                // Counts from 1 to 1000000, then starts again at 1.
                if (_cnt > 1000000)
                {
                    _cnt = 1;
                }
                return _cnt;
            }
		}

		public string ParamName
		{
			get
			{
				return _ParamName;
			}
		}
		private string _ParamName = string.Empty;
		/// <summary>
		/// Firebird and MSSQL names start with ":p" and Oracle names with "?p", followed by the
		/// next counter value, e.g. ":p17". Any other dialect leaves the name empty and takes no
		/// number.
		/// </summary>
		public bbDBSQLParam(object value, Type paramType, bbDBSQLDialect dialect)
		{
			if (dialect == bbDBSQLDialect.Firebird) { _ParamName = ":p" + CountParam().ToString(); }
			if (dialect == bbDBSQLDialect.Oracle) { _ParamName = "?p" + CountParam().ToString(); }
			if (dialect == bbDBSQLDialect.MSSQL) { _ParamName = ":p" + CountParam().ToString(); }
            _paramValue = value;
            _paramType = paramType;
		}
		public Type ParamValueType
		{
			get
			{
				return _paramType;
			}
		}
		private Type _paramType;
		public object ParamValue
		{
			get
			{
				return _paramValue;
			}
		}
		private object _paramValue;
	}
	public class bbDBSQLParamList : List<bbDBSQLParam>
	{
		/// <summary>
		/// Returns the new name so the caller writes it into the SQL text where the value belongs.
		/// </summary>
		public string AddParam(object paramValue, Type paramType, bbDBSQLDialect dialect)
		{
			bbDBSQLParam prm = new bbDBSQLParam(paramValue, paramType, dialect);
			this.Add(prm);
			return prm.ParamName;
		}
	}
}
