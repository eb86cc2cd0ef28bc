/*
 * Function calls that wrap other scriptable parts: the Max, Min, Avg and Sum classes take one
 * field, Count takes none, and Upper and Power take any field or value. Each ToScript writes an
 * opening text, lets the inner parts write themselves into the same builder and parameter list,
 * then closes with the right-bracket constant. Max, Min, Sum, Upper and Power pass
 * SetDefaultTableOrAlias down to their inner parts.
 */
using System.Text;

namespace lornerex.DBII
{
	/// <summary>
	/// Common base, so any function can stand wherever an IbbDBSQLScript is accepted, such as a
	/// select-list entry.
	/// </summary>
	public abstract class bbDBSQLFunction : IbbDBSQLScript
	{
		public abstract void SetDefaultTableOrAlias(string defTableOrAlias);
		public abstract void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect);

	}
	public class bbDBSQLFnMax : bbDBSQLFunction
	{
		public bbDBSQLField Field
		{
			get
			{
				return this._field;
			}
		}
		private bbDBSQLField _field;
		public bbDBSQLFnMax(bbDBSQLField field)
		{
			this._field = field;
		}
        /// <summary>
        /// Forwards the default so an unqualified field inside gets the same prefix as the rest of
        /// the query.
        /// </summary>
        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
            this._field.SetDefaultTableOrAlias(defTableOrAlias);
        }
        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			// The field is written between the opening constant and the right-bracket constant,
			// into the same builder.
			bld.Append(lornerex.Constants.SBSQL_MAX_LBRAC);
			this._field.ToScript(bld, plist, dialect);
			bld.Append(lornerex.Constants.STR_RBRAC);
		}
	}
	public class bbDBSQLFnMin : bbDBSQLFunction
	{
		public bbDBSQLField Field
		{
			get
			{
				return this._field;
			}
		}
		private bbDBSQLField _field;
		public bbDBSQLFnMin(bbDBSQLField field)
		{
			this._field = field;
		}
        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
            this._field.SetDefaultTableOrAlias(defTableOrAlias);
        }
        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			bld.Append(lornerex.Constants.SBSQL_MIN_LBRAC);
			this._field.ToScript(bld, plist, dialect);
			bld.Append(lornerex.Constants.STR_RBRAC);
		}
	}
	/// <summary>
	/// Writes one fixed constant and holds no field, so there is nothing to pass a default table
	/// to.
	/// </summary>
	public class bbDBSQLFnCount : bbDBSQLFunction
	{
        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
        }

        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			bld.Append(lornerex.Constants.SBSQL_COUNT_LBRAC_1_RBRAC);
		}
	}
	public class bbDBSQLFnAvg : bbDBSQLFunction
	{
		public bbDBSQLField Field
		{
			get
			{
				return this._field;
			}
		}
		private bbDBSQLField _field;
		public bbDBSQLFnAvg(bbDBSQLField field)
		{
			this._field = field;
		}
        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
        }

        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			bld.Append(lornerex.Constants.SBSQL_AVG_LBRAC);
			this._field.ToScript(bld, plist, dialect);
			bld.Append(lornerex.Constants.STR_RBRAC);
		}
	}
	public class bbDBSQLFnSum : bbDBSQLFunction
	{
		public bbDBSQLField Field
		{
			get
			{
				return this._field;
			}
		}
        private bbDBSQLField _field;
		public bbDBSQLFnSum(bbDBSQLField field)
		{
			this._field = field;
        }
        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
            this._field.SetDefaultTableOrAlias(defTableOrAlias);
        }

        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			bld.Append(lornerex.Constants.SBSQL_SUM_LBRAC);
			this._field.ToScript(bld, plist, dialect);
			bld.Append(lornerex.Constants.STR_RBRAC);
		}
	}
	/// <summary>
	/// Accepts any IbbDBSQLScript, so a bbDBSQLValue argument becomes a parameter, or a Firebird
	/// inline string, inside the call.
	/// </summary>
	public class bbDBSQLFnUpper : bbDBSQLFunction
	{
		public IbbDBSQLScript FieldOrValue
		{
			get
			{
				return this._FieldOrValue;
			}
		}
		private IbbDBSQLScript _FieldOrValue;
		public bbDBSQLFnUpper(IbbDBSQLScript fieldOrValue)
		{
			this._FieldOrValue = fieldOrValue;
		}
        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
            this._FieldOrValue.SetDefaultTableOrAlias(defTableOrAlias);
        }

        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			bld.Append(lornerex.Constants.SBSQL_UPPER_LBRAC);
			this._FieldOrValue.ToScript(bld, plist, dialect);
			bld.Append(lornerex.Constants.STR_RBRAC);
		}
	}
	/// <summary>
	/// The arguments are scripted base first, then exponent, so their parameters enter plist in
	/// that order. For example, a field and the value 2 give POWER(, the field, the comma constant,
	/// a parameter name and the right bracket.
	/// </summary>
	public class bbDBSQLFnPower : bbDBSQLFunction
	{
		public IbbDBSQLScript FieldOrValue
		{
			get
			{
				return this._FieldOrValue;
			}
		}
		private IbbDBSQLScript _FieldOrValue;
		private IbbDBSQLScript _Exponent;
		public bbDBSQLFnPower(IbbDBSQLScript fieldOrValue, IbbDBSQLScript exponent)
		{
			this._FieldOrValue = fieldOrValue;
			this._Exponent = exponent;
		}
        /// <summary>
        /// Both arguments get the default, since either one may be a field.
        /// </summary>
        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
            this._FieldOrValue.SetDefaultTableOrAlias(defTableOrAlias);
            this._Exponent.SetDefaultTableOrAlias(defTableOrAlias);
        }

        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
		{
			bld.Append("POWER(");
			this._FieldOrValue.ToScript(bld, plist, dialect);
			bld.Append(lornerex.Constants.STR_COMMA);
			this._Exponent.ToScript(bld, plist, dialect);
			bld.Append(lornerex.Constants.STR_RBRAC);
		}
	}
}
