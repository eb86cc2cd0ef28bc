/*
 * Holds query results in memory: a result is a list of rows, a row is an ordered list of named
 * values, and each value has typed getters that call bbDBConvert. A result is filled by calling
 * AddRow and then AddValue; AddValue always goes to the last row. Rows can be read by indexing
 * Rows, by taking FirstRow, or by calling BeginRead and then ReadRow until it returns null. Names
 * pass through bbDBSQL.Name both when stored and when looked up, so lookups match on that form.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lornerex.DBII
{
    public class bbDBSQLResultValue
    {
        private string name;
        private object value;

        public string Name { get { return this.name; } }
        public object Value { get { return value; } }

        public bbDBSQLResultValue(string name, object value)
        {
            this.name = bbDBSQL.Name(name);

            // DBNull is turned into null here, so every getter and ToString see a plain null for a
            // database null.
            if (value == System.DBNull.Value) value = null;
            this.value = value;
        }

        /// <summary>
        /// Starts from the name, or from a fixed fragment when the name is null. A non-null value
        /// adds the value and its runtime type between fixed fragments; a null value adds a
        /// different fixed fragment.
        /// </summary>
        public override string ToString()
        {
            string res = d.dp.큤큫();
            if (this.name != null) res = this.name;
            if (value != null)
            {
                res += d.dp.퀷() + value.ToString() + d.dp.퀪퀃() + value.GetType()?.ToString() + d.dp.퀦큊();
            }
            else
            {
                res += d.dp.큌큃();
            }
            return res;
        }

        /// <summary>
        /// The cast unboxes whatever ConvertToType returns. If that result is null, the cast throws
        /// for value types such as int, long, float, double and DateTime.
        /// </summary>
        public int AsInt
        {
            get
            {
                return (int)bbDBConvert.ConvertToType(typeof(int), Value);
            }
        }
        public long AsLong
        {
            get
            {
                return (long)bbDBConvert.ConvertToType(typeof(long), Value);
            }
        }
        /// <summary>
        /// Replaces a null conversion result with a fixed string from d.dp, so this getter does not
        /// return null.
        /// </summary>
        public string AsStringNotNull
        {
            get
            {
                string rr = (string)bbDBConvert.ConvertToType(typeof(string), Value);
                if (rr == null) return d.dp.퀣();
                return rr;
            }
        }
        public string AsString
        {
            get
            {
                return (string)bbDBConvert.ConvertToType(typeof(string), Value); ;
            }
        }
        public string AsStringTrimEnd
        {
            get
            {
                return this.AsString.TrimEnd();
            }
        }
        /// <summary>
        /// Passes both the string value and the column name to bbDBS.Name.
        /// </summary>
        public string AsObjectName
        {
            get
            {
                return bbDBS.Name(this.AsString, this.name);
            }
        }
        public float AsFloat
        {
            get
            {
                return (float)bbDBConvert.ConvertToType(typeof(float), Value); ;
            }
        }
        public double AsDouble
        {
            get
            {
                return (double)bbDBConvert.ConvertToType(typeof(double), Value);
            }
        }
        public DateTime AsDateTime
        {
            get
            {
                return (DateTime)bbDBConvert.ConvertToType(typeof(DateTime), Value); ;
            }
        }
        public byte[] AsByteArray
        {
            get
            {
                return (byte[])bbDBConvert.ConvertToType(typeof(byte[]), Value);
            }
        }
        public object AsObject
        {
            get
            {
                return Value;
            }
        }
    }

    public class bbDBSQLResultRow
    {
        public List<bbDBSQLResultValue> Values { get { return values; } }

        private List<bbDBSQLResultValue> values = new List<bbDBSQLResultValue>();

        public void AddValue(string name, object value)
        {
            this.values.Add(new bbDBSQLResultValue(name, value));
        }

        /// <summary>
        /// Searches the values in the order they were added, so with duplicate names the first
        /// match wins. A missing name throws when exception is true and returns null when it is
        /// false.
        /// </summary>
        public bbDBSQLResultValue ByName(string name, bool exception = true)
        {
            name = bbDBSQL.Name(name);
            foreach (var v in this.values)
            {
                if (v.Name == name)
                {
                    return v;
                }

            }
            if (exception) throw new Exception(d.dp.큌퀦() + name + d.dp.큌퀪());
            return null;
        }

        /// <summary>
        /// Every typed helper looks up with exception set to true, so a missing column throws
        /// instead of returning null.
        /// </summary>
        public string AsStringTrimEnd(string name)
        {
            return ByName(name, true).AsStringTrimEnd;
        }
        public string AsObjectName(string name)
        {
            return ByName(name, true).AsObjectName;
        }
        public int AsInt(string name)
        {
            return ByName(name, true).AsInt;
        }
        public long AsLong(string name)
        {
            return ByName(name, true).AsLong;
        }
        public string AsString(string name)
        {
            return ByName(name, true).AsString;
        }
        public float AsFloat(string name)
        {
            return ByName(name, true).AsFloat;
        }
        public double AsDouble(string name)
        {
            return ByName(name, true).AsDouble;
        }
        public DateTime AsDateTime(string name)
        {
            return ByName(name, true).AsDateTime;
        }

        public object AsObject(string name)
        {
            return ByName(name, true).AsObject;
        }
        public byte[] AsByteArray(string name)
        {
            return ByName(name, true).AsByteArray;
        }

    }

    public class bbDBSQLResult
    {
        /// <summary>
        /// Position of the next row for ReadRow. It starts at 0, and BeginRead resets it to 0.
        /// </summary>
        private int readIndex;
        public List<bbDBSQLResultRow> Rows { get { return rows; } }
        private List<bbDBSQLResultRow> rows = new List<bbDBSQLResultRow>();

        public void AddRow()
        {
            this.rows.Add(new bbDBSQLResultRow());
        }

        /// <summary>
        /// Creates the first row if none exists, so values can be added without calling AddRow
        /// first. Otherwise the value goes into the last row, so AddRow must be called before the
        /// values of each new row.
        /// </summary>
        public void AddValue(string name, object value)
        {
            if (this.rows.Count == 0)
            {
                AddRow();
            }
           this.rows[this.rows.Count - 1].AddValue(name, value);
        }

        /// <summary>
        /// Returns null when the result has no rows.
        /// </summary>
        public bbDBSQLResultRow FirstRow {  get {
                if (this.rows.Count > 0)
                    return this.rows[0];
                return null;
        } }

        public void BeginRead()
        {
            readIndex = 0;
        }
        /// <summary>
        /// Returns the rows in order and advances the position. After the last row it keeps
        /// returning null until BeginRead is called. For example, with two rows the calls return
        /// row 0, row 1, then null.
        /// </summary>
        public bbDBSQLResultRow ReadRow()
        {
            if (readIndex < this.rows.Count)
            {
                return this.rows[readIndex++];
            }
            else
            {
                return null;
            }
        }

    }
}
