/*
 * Builds an insert command from a table name, a list of field names, and either a list of
 * parameterised values or a nested select that supplies the data. Each field holds a name passed
 * through bbDBSQL.Name, a value and the value's declared type. The name list and the value list
 * walk the same fields in the same order, so names and values match by position. Values never go
 * into the text directly: each is handed to the parameter list, and whatever that returns is
 * appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lornerex.DBII
{
    public class bbDBSQLInsertField
    {
        public string FieldName { get { return name; } }
        public Type FieldValueType { get { return valueType; } }
        public object FieldValue { get { return value; } }

        private string name = string.Empty;
        private Type valueType;
        private object value;

        /// <summary>
        /// Leaves both the value and its type null; only the name is set.
        /// </summary>
        public bbDBSQLInsertField(string fieldName)
        {
            this.name = bbDBSQL.Name(fieldName);
        }

        public bbDBSQLInsertField(string fieldName, object fieldValue, Type fieldValueType)
        {
            this.name = bbDBSQL.Name(fieldName);
            this.value = fieldValue;
            this.valueType = fieldValueType;
        }

        /// <summary>
        /// addSeparatorToFront is false only for the first field, so the separator goes between
        /// names and never before the first one.
        /// </summary>
        public virtual void ToScript(StringBuilder bld, bool addSeparatorToFront, bbDBSQLDialect dialect)
        {
            if (addSeparatorToFront) bld.Append(d.dp.퀦큆());
            bld.Append(this.name);
        }

        /// <summary>
        /// The parameter is registered in prms at the same moment its placeholder is written, so
        /// the list order follows the text order.
        /// </summary>
        public virtual void ToScriptValue(StringBuilder bld, bool addSeparatorToFront, bbDBSQLParamList prms, bbDBSQLDialect dialect)
        {
            if (addSeparatorToFront) bld.Append(d.dp.퀦큆());
            bld.Append(prms.AddParam(value, valueType, dialect));
        }
    }

    public class bbDBSQLInsertFields : List<bbDBSQLInsertField>
    {
        /// <summary>
        /// The type comes from the value's runtime type, so Value must not be null. To pass null,
        /// use the overload that takes an explicit type.
        /// </summary>
        public virtual void AddField(string FieldName, object Value)
        {
            this.Add(new bbDBSQLInsertField(FieldName, Value, Value.GetType()));
        }

        public virtual void AddField(string FieldName, object Value, Type ValueType)
        {
            this.Add(new bbDBSQLInsertField(FieldName, Value, ValueType));
        }

        /// <summary>
        /// Wraps the names in an opening and a closing fragment; with no fields, only those two
        /// fragments are written.
        /// </summary>
        public virtual void ToScript(StringBuilder bld, bbDBSQLDialect dialect)
        {
            bld.Append(d.dp.퀪퀪());
            var addSeparatorToFront = false;
            foreach (var field in this)
            {
                field.ToScript(bld, addSeparatorToFront, dialect);
                addSeparatorToFront = true;
            }
            bld.Append(d.dp.큤퀸());
        }

        /// <summary>
        /// Uses the same opening and separator pattern as ToScript, so the nth value lines up with
        /// the nth name.
        /// </summary>
        public virtual void ToScriptValues(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            bld.Append(d.dp.큤퀥());
            var addSeparatorToFront = false;
            foreach (var field in this)
            {
                field.ToScriptValue(bld, addSeparatorToFront, plist, dialect);
                addSeparatorToFront = true;
            }
            bld.Append(d.dp.큤퀸());
        }
    }

    public class bbDBSQLInsert : bbDBSQLCommand
    {
        public bbDBSQLTable Table = new bbDBSQLTable();
        public bbDBSQLInsertFields Fields = new bbDBSQLInsertFields();
        public bbDBSQLSelect Select = null;

        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {

        }

        /// <summary>
        /// The field names are always written. When Select is set, the nested query follows them
        /// and ToScriptValues is never called, so any field values are ignored.
        /// </summary>
        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            bld.Append(d.dp.큧쿻());
            // Writes Table.TableName rather than an alias.
            bld.Append(Table.TableName);
            bld.Append(Environment.NewLine);
            Fields.ToScript(bld, dialect);
            bld.Append(Environment.NewLine);
            if (Select != null)
            {
                Select.ToScript(bld, plist, dialect);
            }else
            {
                Fields.ToScriptValues(bld, plist, dialect); 
            }
        }
    }
}
