/*
 * Wraps a literal value and its declared type so it can be written into SQL, usually as a named
 * parameter added to the shared parameter list. An optional step turns zero-like values into null.
 */
using System;
using System.Text;

namespace lornerex.DBII
{
	public class bbDBSQLValue : IbbDBSQLScript
	{
		private object _value;
		private Type _type;
		public object Value
		{
			get
			{
				return _value;
			}
		}
		public Type ValueType
		{
			get
			{
				return _type;
			}
		}
		/// <summary>
		/// The type is read from the value itself, so value must not be null here; use the other
		/// overloads for null.
		/// </summary>
		public bbDBSQLValue(object value)
		{
			_value = value;
			_type = value.GetType();
		}
		public bbDBSQLValue(object value, Type valueType)
		{
            _value = value;
            _type = valueType;
        }
		public bbDBSQLValue(object value, Type valueType,bool ZeroToNull)
		{
            _value = value;
            _type = valueType;
            if (ZeroToNull)
            {
                this.ConvertReferenceNullValue();
            }
        }
        public bool IsNull
        {
            get
            {
                return _value == null;
            }
        }
        /// <summary>
        /// Each check unboxes _value as _type, so for a listed type the stored object must be
        /// non-null and of exactly that type. The first match on zero, an empty string or
        /// DateTime.MinValue becomes null; for example Int32 0 turns null, while decimal and bool
        /// are never changed.
        /// </summary>
        public void ConvertReferenceNullValue()
        {
            if (_type == typeof(byte) && ((byte)_value) == 0) { _value = null; return; }
            if (_type == typeof(DateTime) && ((DateTime)_value) == DateTime.MinValue) { _value = null; return; }
            if (_type == typeof(double) && ((double)_value) == 0) { _value = null; return; }
            if (_type == typeof(float) && ((float)_value) == 0) { _value = null; return; }
            if (_type == typeof(SByte) && ((SByte)_value) == 0) { _value = null; return; }
            if (_type == typeof(Int16) && ((Int16)_value) == 0) { _value = null; return; }
            if (_type == typeof(Int32) && ((Int32)_value) == 0) { _value = null; return; }
            if (_type == typeof(Int64) && ((Int64)_value) == 0) { _value = null; return; }
            if (_type == typeof(string) && ((string)_value) == string.Empty) { _value = null; return; }
        }
        public void SetDefaultTableOrAlias(string defTableOrAlias)
		{
			// no need
		}
		/// <summary>
		/// Only a non-null string under the Firebird dialect is written inline, wrapped in the
		/// apostrophe constant with each inner apostrophe constant doubled. Every other case, null
		/// included, goes into plist, and the returned name is written instead.
		/// </summary>
		public void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
            if (dialect == bbDBSQLDialect.Firebird && _type == typeof(string) && _value != null)
            {
                bld.Append(lornerex.Constants.STR_APOSTROPHE);
                bld.Append((_value as string).Replace(lornerex.Constants.STR_APOSTROPHE, lornerex.Constants.STR_2APOSTROPHES));
                bld.Append(lornerex.Constants.STR_APOSTROPHE);
            }
            else
            {
                bld.Append(plist.AddParam(_value, _type, dialect));
            }
		}
	}
}
