/*
 * Builds an update command from a table name, a list of assignments and an optional condition.
 * Each assignment pairs a field name with a right side that is either a parameterised value or a
 * nested select. Assignments are written in order, with a separator before every one except the
 * first. The same parameter list goes through the assignments and then the condition, so
 * parameters are registered in the order they appear in the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lornerex.DBII
{
    /// <summary>
    /// Holds a value and its declared type so the value is sent as a parameter instead of being
    /// written into the text.
    /// </summary>
    public class bbDBSQLUpdateValue
    {
        public object Value { get { return this.value; } }
        public Type ValueType { get { return this.valueType; } }

        private object value;
        private Type valueType;

        public bbDBSQLUpdateValue(object value, Type valueType)
        {
            this.value = value;
            this.valueType = valueType;
        }

        public void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            bld.Append(plist.AddParam(this.value, this.valueType, dialect));
        }
    }

    public class bbDBSQLUpdateField
    {
        public string FieldName { get { return this.name; } }
        public object RightSide { get { return rightSide; } }

        private string name = string.Empty;
        /// <summary>
        /// The constructors only ever store a bbDBSQLUpdateValue or a bbDBSQLSelect here.
        /// </summary>
        private object rightSide;

        public bbDBSQLUpdateField(string fieldName, bbDBSQLUpdateValue value)
        {
            this.name = bbDBSQL.Name(fieldName);
            this.rightSide = value;
        }

        public bbDBSQLUpdateField(string fieldName, bbDBSQLSelect select)
        {
            this.name = bbDBSQL.Name(fieldName);
            this.rightSide = select;
        }

        /// <summary>
        /// Chooses by the runtime type of rightSide. A value becomes a parameter placeholder, and a
        /// select is written between an opening and a closing fragment. Any other type, including a
        /// null right side, throws when the command is written rather than when it is built.
        /// </summary>
        public void ToScript(StringBuilder bld, bool addSeparatorToFront, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            if (addSeparatorToFront) bld.Append(d.dp.퀦큆());
            bld.Append(this.name);
            bld.Append(d.dp.큤쿼());
            if (rightSide is bbDBSQLUpdateValue)
            {
                (rightSide as bbDBSQLUpdateValue).ToScript(bld, plist, dialect);
            }
            else
            if (rightSide is bbDBSQLSelect)
            {
                bld.Append(d.dp.퀪퀪());
                (rightSide as bbDBSQLSelect).ToScript(bld, plist, dialect);
                bld.Append(d.dp.큤퀸());
            }
            else
            {
                throw new Exception(d.dp.큤큡());
            }
        }
    }

    public class bbDBSQLUpdateFields : List<bbDBSQLUpdateField>
    {
        public void AddValue(string fieldName, bbDBSQLUpdateValue value)
        {
            this.Add(new bbDBSQLUpdateField(fieldName, value));
        }

        /// <summary>
        /// Use this overload when value may be null, because the type is given explicitly.
        /// </summary>
        public void AddValue(string fieldName, object value, Type valueType)
        {
            var val = new bbDBSQLUpdateValue(value, valueType);
            this.Add(new bbDBSQLUpdateField(fieldName, val));
        }
        
        /// <summary>
        /// Reads the type from value.GetType(), so value must not be null.
        /// </summary>
        public void AddValue(string fieldName, object value)
        {
            var val = new bbDBSQLUpdateValue(value, value.GetType());
            this.Add(new bbDBSQLUpdateField(fieldName, val));
        }

        /// <summary>
        /// The select shares the update's parameter list when written, so its parameters are
        /// numbered along with the assignments.
        /// </summary>
        public void AddSubSelect(string fieldName, bbDBSQLSelect select)
        {
            this.Add(new bbDBSQLUpdateField(fieldName, select));
        }

        /// <summary>
        /// With no fields, nothing is written.
        /// </summary>
        public void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            bool addSeparatorToFront = false;
            foreach (var item in this)
            {
                item.ToScript(bld, addSeparatorToFront, plist, dialect);
                addSeparatorToFront = true;
             }
        }
    }

    public class bbDBSQLUpdate : bbDBSQLCommand
    {
        public bbDBSQLTable Table = new bbDBSQLTable();
        public bbDBSQLUpdateFields Fields = new bbDBSQLUpdateFields();
        public bbDBSQLCondition Condition = new bbDBSQLCondition();

        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
         
        }

        /// <summary>
        /// The condition fragment and body are written only when Condition has items; otherwise the
        /// statement has no condition.
        /// </summary>
        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            bld.Append(d.dp.큧퀣());
            // Writes Table.TableName rather than an alias.
            bld.Append(Table.TableName);
            bld.Append(d.dp.큧큅());
            bld.Append(Environment.NewLine);
            Fields.ToScript(bld, plist, dialect);
            bld.Append(Environment.NewLine);
            if (Condition != null && Condition.Count > 0)
            {
                bld.Append(d.dp.큧퀛());
                Condition.ToScript(bld, plist, dialect);
            }
        }
    }
}
