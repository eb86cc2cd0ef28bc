/*
 * Builds a detached snapshot of a database schema (tables, their columns, indexes and foreign
 * keys), writes it to an XML string, reads it back, and compares its parts. A snapshot built from
 * live schema objects flows from bbDBSVersionDatabase.LoadTables into the bbDBSVersionTable
 * constructor. That constructor creates one bbDBSVersionField per live field, then registers the
 * primary-key index, the declared indexes and the foreign keys through AddIndex and AddForeignKey,
 * which enforce name and primary-key rules. Loading from XML creates empty objects that hold only
 * their parent table and fills each through its LoadFromXml, adding them straight to the lists so
 * those rules are not applied. Every field, index and foreign key keeps a reference to its parent
 * table, whose name takes part in their Equals and Compare results.
 */
using lornerex.App;
using lornerex.XML;
using d;
using System;
using System.Collections.Generic;


namespace lornerex.DBII
{
    //-----------------------------------------------------------------------------
    // bbDBSVersionGenerator
    //-----------------------------------------------------------------------------
    public class bbDBSVersionGenerator
    {
        /// <summary>
        /// The class stores only this name. The constructor sets it, and the Name setter can
        /// replace it later.
        /// </summary>
        private string m_name;

        //-----------------------------------------------------------------------------
        // bbDBSVersionGenerator - Имя Generator
        //-----------------------------------------------------------------------------
        public string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionGenerator.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionGenerator(string name)
        {
            this.m_name = name;
        }


    }

	/// <summary>
	/// One column of a snapshot. It is built from a live bbDBSField (which keeps the link for
	/// default values), from explicit values, or empty and then filled by LoadFromXml.
	/// </summary>
	public class bbDBSVersionField
    {
        /// <summary>
        /// Every constructor sets this. Compare reads its Name, so two columns with the same name
        /// in differently named tables count as changed.
        /// </summary>
        private bbDBSVersionTable m_parentTable;

        /// <summary>
        /// Set only by the constructor that takes a bbDBSField. Fields built from explicit values
        /// or loaded from XML keep null here, so GetDefaultValue returns null for them.
        /// </summary>
        private bbDBSField? m_dbsField;

        /// <summary>
        /// The explicit-values constructor passes the name through bbDBS.up. The live-field
        /// constructor upper-cases and trims it. LoadFromXml takes the attribute exactly as stored.
        /// </summary>
        private string m_name;
        /// <summary>
        /// When the XML has no type attribute, this is UNKNOWN, and ConvertVersionTypeToType and
        /// DataTypeType then throw for the field.
        /// </summary>
        private bbDBSVersionFieldType m_type;

        /// <summary>
        /// The PrimaryKey setter can change this after construction. Compare does not look at it,
        /// so two fields that differ only here are Equal.
        /// </summary>
        private bool m_primaryKey;
        /// <summary>
        /// LoadFromXml reads false when the attribute is absent.
        /// </summary>
        private bool m_enableNull;
        /// <summary>
        /// -1 means no length is recorded. LoadFromXml falls back to the same value when the
        /// attribute is absent.
        /// </summary>
        private int m_length = -1;

        public bbDBSVersionTable ParentTable { get { return this.m_parentTable; } }
        public bbDBSField? DBSField { get { return this.m_dbsField; } }

        public string Name { get { return this.m_name; } }
        public bbDBSVersionFieldType DataType { get { return this.m_type; } }
        /// <summary>
        /// This is derived from the stored version type, not from the live field. A bool, byte or
        /// enum column therefore reports Int16 or Int32 here, not its own CLR type. For a field
        /// loaded with type UNKNOWN this getter throws.
        /// </summary>
        public Type DataTypeType { get { return bbDBSVersionField.ConvertVersionTypeToType(this.m_type); } }

        /// <summary>
        /// This is the only public setter on the field. Changing it affects SaveToXml and
        /// PrimaryKeyFieldOrNull, but not Compare.
        /// </summary>
        public bool PrimaryKey { get { return this.m_primaryKey; } set { this.m_primaryKey = value; } }
        public bool EnableNull { get { return this.m_enableNull; } }

        public int Length { get { return this.m_length; } }

        /// <summary>
        /// True for the three integer version types. Since bool, byte and enum values are mapped to
        /// INT16 or INT32, columns of those types count as numeric too.
        /// </summary>
        public bool IsNumericIdentity
        {
            get
            {
                return this.m_type == bbDBSVersionFieldType.INT16 || this.m_type == bbDBSVersionFieldType.INT32 || this.m_type == bbDBSVersionFieldType.INT64;
            }
        }

        /// <summary>
        /// Only a field created from a live bbDBSField has a default. A snapshot read from XML
        /// stores none.
        /// </summary>
        public object? GetDefaultValue()
        {
            if (this.DBSField == null)
                return null;

            // This delegates to the live field captured by the bbDBSField constructor. The null
            // check above is needed because the other two constructors leave that link empty.
            return this.DBSField.GetDefaultValue();
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionField.FieldsCompareResult
        //-----------------------------------------------------------------------------
        public class FieldsCompareResult
        {
                /// <summary>
                /// Each flag starts false and is set only by Compare, which compares this field
                /// against one other field.
                /// </summary>
                public bool TableNameChanged;
                public bool FieldNameChanged;
                public bool EnableNullChanged;
                public bool DataTypeChanged;
                /// <summary>
                /// This stays false unless the field on which Compare is called is one of the CHAR
                /// or STRING kinds, whatever the other field's type is.
                /// </summary>
                public bool DataLengthChanged;

                public bool Changed
                {
                    get
                    {
                        // This is true when any flag is set. Equals returns its negation.
                        return this.TableNameChanged || this.FieldNameChanged || this.EnableNullChanged || this.DataTypeChanged || this.DataLengthChanged;
                    }
                }

        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionField.Compare
        //-----------------------------------------------------------------------------
        public FieldsCompareResult Compare(bbDBSVersionField other)
        {
            // The comparison is one-sided in one respect: only this field's type decides whether
            // length is checked. For example, TEXT(5000) against TEXT(8000) reports no change,
            // because TEXT is not among the four kinds.
            FieldsCompareResult r = new FieldsCompareResult();

            // This reads other's parent table directly, so other must have been built with a
            // parent. A null other makes this line throw.
            r.TableNameChanged = this.m_parentTable.Name != other.m_parentTable.Name;
            r.FieldNameChanged = this.Name != other.Name;
            r.EnableNullChanged = !(this.m_enableNull == other.m_enableNull);
            r.DataTypeChanged = !(this.m_type == other.m_type);

            // Length counts only for the four CHAR and STRING kinds of this field. For example,
            // STRING(50) against STRING(100) sets DataLengthChanged, while INT32 columns with
            // different lengths do not.
            if(this.m_type == bbDBSVersionFieldType.CHAR || this.m_type == bbDBSVersionFieldType.CHAR_ASCII || this.m_type == bbDBSVersionFieldType.STRING || this.m_type == bbDBSVersionFieldType.STRING_ASCII)
               r.DataLengthChanged = !(this.m_length == other.m_length);

           return r;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionField.Equals
        //-----------------------------------------------------------------------------
        public bool Equals(bbDBSVersionField other)
        {
            // This is an overload taking bbDBSVersionField, not an override of object.Equals. Code
            // that compares through object or a default equality comparer therefore still sees
            // reference equality.
            return !this.Compare(other).Changed;
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionField.ConvertTypeToVersionType
        //-----------------------------------------------------------------------------
        public static bbDBSVersionFieldType ConvertTypeToVersionType(bbDBSField field)
        {
            // The mapping is one-way and loses detail. bool and byte both become INT16 and every
            // enum becomes INT32, so ConvertVersionTypeToType cannot restore the original CLR
            // type.
            Type t = field.ValueType;
            // The enum check must come first. An enum type never equals typeof(Int32), so it would
            // otherwise fall through to the exception.
            if (t.IsEnum)
                return bbDBSVersionFieldType.INT32;

            // bool is stored as INT16, so a snapshot cannot tell a bool column from a genuine
            // Int16 column.
            if (t == typeof(bool))
                return bbDBSVersionFieldType.INT16;

            if (t == typeof(byte))
                return bbDBSVersionFieldType.INT16;

            if (t == typeof(Int16))
                return bbDBSVersionFieldType.INT16;

            if (t == typeof(Int16))
                return bbDBSVersionFieldType.INT16;

            if (t == typeof(Int32))
                return bbDBSVersionFieldType.INT32;

            if (t == typeof(Int32))
                return bbDBSVersionFieldType.INT32;

            if (t == typeof(Int64))
                return bbDBSVersionFieldType.INT64;

            if (t == typeof(Int64))
                return bbDBSVersionFieldType.INT64;

            // float and double map to separate version types. Compare therefore reports
            // DataTypeChanged when a column switches between them.
            if (t == typeof(float))
                return bbDBSVersionFieldType.FLOAT;

            if (t == typeof(double))
                return bbDBSVersionFieldType.DOUBLE;

            if(t == typeof(DateTime))
                return bbDBSVersionFieldType.DATETIME;

            if (t == typeof(byte[]))
                return bbDBSVersionFieldType.BLOB;

            // For strings, the version type comes from field.StringType rather than from the CLR
            // type. A string field whose StringType matches none of the six kinds leaves this
            // block and reaches the throw below.
            if (t == typeof(string))
            {
                if (field.StringType == bbDBStringType.STRING)
                    return bbDBSVersionFieldType.STRING;

                if (field.StringType == bbDBStringType.STRING_ASCII)
                    return bbDBSVersionFieldType.STRING_ASCII;

                if (field.StringType == bbDBStringType.CHAR)
                    return bbDBSVersionFieldType.CHAR;

                if (field.StringType == bbDBStringType.CHAR_ASCII)
                    return bbDBSVersionFieldType.CHAR_ASCII;

                if (field.StringType == bbDBStringType.TEXT_ASCII)
                    return bbDBSVersionFieldType.TEXT_ASCII;

                if (field.StringType == bbDBStringType.TEXT)
                    return bbDBSVersionFieldType.TEXT;
           }

           // This is reached for any other CLR type. For example, decimal or a ValueType of
           // Nullable<Int32> matches none of the exact type checks above. The message joins pps.q0
           // with the type's name.
           throw new Exception(pps.q0 + t.ToString());
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionField.ConvertVersionTypeToType
        //-----------------------------------------------------------------------------
        public static Type ConvertVersionTypeToType(bbDBSVersionFieldType t)
        {
            // Every string kind, from CHAR to TEXT_ASCII, maps back to string, and BLOB maps to
            // byte[]. The INT16 and INT32 results come back as Int16 and Int32 even when the
            // column started as bool, byte or an enum.
            if (t == bbDBSVersionFieldType.INT16)
                return typeof(Int16);

            if (t == bbDBSVersionFieldType.INT32)
                return typeof(Int32);

            if (t == bbDBSVersionFieldType.INT64)
                return typeof(Int64);

            if (t == bbDBSVersionFieldType.FLOAT)
                return typeof(float);

            if (t == bbDBSVersionFieldType.DOUBLE)
                return typeof(double);

            if (t == bbDBSVersionFieldType.DATETIME)
                return typeof(DateTime);

            if (t == bbDBSVersionFieldType.CHAR_ASCII)
                return typeof(string);

            if (t == bbDBSVersionFieldType.CHAR)
               return typeof(string);

            if (t == bbDBSVersionFieldType.STRING_ASCII)
                return typeof(string);

            if (t == bbDBSVersionFieldType.STRING)
                return typeof(string);

            if (t == bbDBSVersionFieldType.TEXT)
                return typeof(string);

            if (t == bbDBSVersionFieldType.TEXT_ASCII)
                return typeof(string);

            if (t == bbDBSVersionFieldType.BLOB)
                return typeof(byte[]);

            // UNKNOWN, the default that LoadFromXml uses for a missing type attribute, ends up
            // here, as does any value not listed above.
            throw new Exception(pps.q1 + t.ToString());
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionField.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionField(bbDBSVersionTable parentTable, string name, bbDBSVersionFieldType dataType, bool primaryKey, bool enableNull, int length)
        {
            // This constructor leaves m_dbsField null, so GetDefaultValue returns null for fields
            // built this way.
            this.m_parentTable = parentTable;

            // The name is normalized through bbDBS.up, while the live-field constructor
            // upper-cases and trims instead. Code that compares names from both sources depends on
            // the two forms matching.
            this.m_name = bbDBS.up(name, pps.q2);
            this.m_type = dataType;
            this.m_primaryKey = primaryKey;
            this.m_enableNull = enableNull;
            // The length is stored whatever the type is. Only Compare decides whether it matters.
            this.m_length = length;
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionField.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionField(bbDBSVersionTable parentTable, bbDBSField field)
        {
            this.m_parentTable = parentTable;

            // Keeping this link is what lets GetDefaultValue reach the live field's default later.
            this.m_dbsField = field;
            
            this.m_name = field.Name.ToUpper().Trim();
            // This throws for an unsupported ValueType or StringType, so a single such field stops
            // the whole bbDBSVersionTable constructor.
            this.m_type = bbDBSVersionField.ConvertTypeToVersionType(field);
            // The primary-key flag follows the runtime class of the field, not an index.
            this.m_primaryKey = field is bbDBSFieldPrimaryKey;
            this.m_enableNull = field.EnableNull;
            // The length is copied for every type. Compare only uses it for the CHAR and STRING
            // kinds, and Corrections only for STRING.
            this.m_length = field.Length;
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionField.Конструктор - Загрузка из XML
        //-----------------------------------------------------------------------------
        public bbDBSVersionField(bbDBSVersionTable parentTable)
        {
            // Only the parent is set here. The name stays null and the length stays -1 until
            // LoadFromXml fills them, so the object is not usable for Compare or ToString before
            // that call.
            this.m_parentTable = parentTable;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionField.ToString
        //-----------------------------------------------------------------------------
        public override string ToString()
        {
            // This joins the parent table name, column name, key flag, type, length and null flag,
            // with pps separators between them. It reads the parent's Name, so the parent must be
            // set.
            return this.m_parentTable.Name + pps.q6 + this.m_name +
                   pps.q7 + this.m_primaryKey.ToString() +
                   pps.q8 + this.m_type.ToString() +
                   pps.qo + this.m_length.ToString() +
                   pps.q3 + this.m_enableNull.ToString();
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionField.SaveToXml
        //-----------------------------------------------------------------------------
        public void SaveToXml(System.Xml.XmlNode field)
        {
            // The caller creates the node and passes it in, as bbDBSVersionTable.SaveToXml does.
            // The attribute keys here must stay in step with those read by LoadFromXml.
            bbXml.SetA(field, pps.q9, this.Name);
            bbXml.SetAEnum(field, pps.ql, this.DataType);
            bbXml.SetABool(field, pps.qm, this.PrimaryKey);
            bbXml.SetABool(field, pps.qn, this.EnableNull);
            bbXml.SetA(field, pps.q4, this.Length);
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionField.LoadFromXml
        //-----------------------------------------------------------------------------
        public void LoadFromXml(System.Xml.XmlNode fieldNode)
        {
            // This reads the same attribute keys that SaveToXml writes. A missing type gives
            // UNKNOWN, missing flags give false, and a missing length gives -1. The name is not
            // normalized, and the live-field link stays null.
            this.m_name = bbXml.AStr(fieldNode, pps.q9);
            this.m_type = bbXml.AEnum<bbDBSVersionFieldType>(fieldNode, pps.ql, bbDBSVersionFieldType.UNKNOWN);
            this.m_primaryKey = bbXml.ABool(fieldNode, pps.qm, false);
            this.m_enableNull = bbXml.ABool(fieldNode, pps.qn, false);
            this.m_length = bbXml.AInt(fieldNode, pps.q4, -1);
        }


        /// <summary>
        /// A STRING column longer than 4000 becomes TEXT and keeps its length. For example,
        /// STRING(4000) stays as it is, while STRING(4001) turns into TEXT and writes a message.
        /// STRING_ASCII and CHAR columns are left alone. After this change, Compare against the
        /// uncorrected field reports DataTypeChanged.
        /// </summary>
        public void Corrections(bbAppProgress_ths p)
        {
            if(this.DataType == bbDBSVersionFieldType.STRING)
            { 
                // The limit is strict: 4000 itself is kept and 4001 converts. Only the type
                // changes, so the TEXT column keeps its original length value.
                if(this.m_length > 4000)
                {
                    this.m_type = bbDBSVersionFieldType.TEXT;
                    // The message shows the column length between two pps text parts. It goes to
                    // the progress object p, which must not be null when a conversion happens.
                    p.WriteMessage(pps.q5 + this.m_length.ToString() + pps.qy, ConsoleColor.White);
                }
            }
        }
    }

	/// <summary>
	/// A named index with an ordered list of column names. The order of the columns is significant
	/// for Equals.
	/// </summary>
	public class bbDBSVersionIndex
    {
        /// <summary>
        /// Every constructor sets this. Equals compares the parent table's Name.
        /// </summary>
        private bbDBSVersionTable m_parentTable;

        private string m_name;
        /// <summary>
        /// This starts true. LoadFromXml keeps the current value when the attribute is missing, so
        /// indexes loaded from XML default to ascending.
        /// </summary>
        private bool m_ascending = true;
        /// <summary>
        /// LoadFromXml falls back to Index when the type attribute is missing.
        /// </summary>
        private bbDBSVersionIndexType m_indexType;
        /// <summary>
        /// Fields returns this same list, so callers can change it directly and skip AddField's
        /// normalization and duplicate check.
        /// </summary>
        private List<string> m_fields = new List<string>();

        public bbDBSVersionTable ParentTable { get { return this.m_parentTable; } }

        public string Name { get { return this.m_name; } }
        public bool Ascending { get { return this.m_ascending; } }

        public bbDBSVersionIndexType IndexType { get { return this.m_indexType; } }

        public List<string> Fields { get { return this.m_fields; } }

        /// <summary>
        /// Throws when the column is already present. The duplicate check uses the value returned
        /// by bbDBS.up, and the list stores the upper-cased form.
        /// </summary>
        public void AddField(string fieldName)
        {
            // The name is normalized before the duplicate lookup, so two spellings that bbDBS.up
            // maps to the same value count as duplicates.
            fieldName = bbDBS.up(fieldName, pps.qa);

            // List.IndexOf compares strings ordinally and case-sensitively, so this check matches
            // only exact stored values.
            if (this.m_fields.IndexOf(fieldName) != -1)
                throw new Exception(pps.qb + fieldName);

            this.m_fields.Add(fieldName.ToUpper());
        }

        /// <summary>
        /// Columns are compared position by position, so (A, B) differs from (B, A). Table name,
        /// index name, direction and type must also match. IndexExists relies on this method.
        /// </summary>
        public bool Equals(bbDBSVersionIndex other)
        {
            // A count mismatch ends the comparison early. For example, (A) against (A, B) returns
            // false before any name is compared.
            if (this.m_fields.Count != other.m_fields.Count)
                return false;

            for(int i = 0; i < this.m_fields.Count; i++)
            {
                // The names are compared ordinally and case-sensitively at the same position. For
                // example, (A, B) against (A, C) fails at position 1.
                if(this.m_fields[i] != other.m_fields[i])
                   return false;
            }
                    
           // All of these must match as well. Two indexes with identical columns but different
           // names are therefore not Equal, and IndexExists will not find one from the other.
           return this.m_parentTable.Name == other.m_parentTable.Name && this.m_name == other.m_name && this.m_ascending == other.m_ascending && this.IndexType == other.m_indexType;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionIndex.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionIndex(bbDBSVersionTable parentTable, string name, bbDBSVersionIndexType indexType, bool ascending = true, string? field1Name = null, string? field2Name = null, string? field3Name = null)
        {
            // Up to three columns are added in argument order. Each one is checked on its own, so
            // passing null for field1Name and "X" for field2Name gives an index with X as its only
            // column.
            this.m_parentTable = parentTable;

            // The index name is normalized here, and FindIndex normalizes its argument the same
            // way, so lookups by name line up with names set by this constructor.
            this.m_name = bbDBS.up(name, pps.qc);
            this.m_indexType = indexType;
            this.m_ascending = ascending;

            // Each column goes through AddField, so its normalization and duplicate check apply.
            if (field1Name != null)
               this.AddField(field1Name);

            if (field2Name != null)
               this.AddField(field2Name);

            if (field3Name != null)
               this.AddField(field3Name);
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionIndex.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionIndex(bbDBSVersionTable parentTable)
        {
            // Only the parent is set here. The name is null, the direction is true and the column
            // list is empty until LoadFromXml runs.
            this.m_parentTable = parentTable;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionIndex.ToString
        //-----------------------------------------------------------------------------
        public override string ToString()
        {
            // The string holds the name and type, followed by each column with a pps.qf separator
            // after it, including the last column.
            string text = this.m_name + pps.qd + this.m_indexType.ToString() + pps.qe;

            foreach (string field in this.m_fields)
                text += field + pps.qf;
            
            return text;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionIndex.SaveToXml
        //-----------------------------------------------------------------------------
        public void SaveToXml(System.Xml.XmlNode index)
        {
            // Attributes go on the node the caller creates. The column name uses the same pps.q9
            // key that fields and foreign keys use for their names.
            bbXml.SetA(index, pps.q9, this.Name);
            bbXml.SetABool(index, pps.qg, this.Ascending);
            bbXml.SetAEnum(index, pps.ql, this.IndexType);

            // Column nodes are appended directly under the index node itself. This is where
            // LoadFromXml looks for them among ChildNodes.
            System.Xml.XmlNode indexFields = index;

            foreach (String field in this.Fields)
            {
                // Each column becomes a child node tagged pps.qh, carrying its name in the pps.q9
                // attribute.
                System.Xml.XmlNode indexField = bbXml.CreateNode(indexFields, pps.qh);
                bbXml.SetA(indexField, pps.q9, field);
            }

        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionIndex.LoadFromXml
        //-----------------------------------------------------------------------------
        public void LoadFromXml(System.Xml.XmlNode indexNode)
        {
            // The stored name is taken as written, without bbDBS.up, so FindIndex only finds it
            // when the stored form matches the normalized lookup key.
            this.m_name = bbXml.AStr(indexNode, pps.q9);
            this.m_ascending = bbXml.ABool(indexNode, pps.qg, this.m_ascending);
            this.m_indexType = bbXml.AEnum<bbDBSVersionIndexType>(indexNode, pps.ql, bbDBSVersionIndexType.Index);

            // Columns are appended without clearing the list and without AddField, so no
            // upper-casing or duplicate check happens. Calling this twice on one object lists
            // every column twice. Child nodes with other tags are skipped.
            foreach (System.Xml.XmlNode node in indexNode.ChildNodes)
            {
                if (node.Name == pps.qh)
                    this.m_fields.Add(bbXml.AStr(node, pps.q9));
            }

        }
    }

	/// <summary>
	/// One column of this table referencing one column of another table. The constructor passes all
	/// names through bbDBS.up.
	/// </summary>
	public class bbDBSVersionForeignKey
    {
        /// <summary>
        /// Every constructor sets this. Equals compares its Name.
        /// </summary>
        private bbDBSVersionTable m_parentTable;

        private string m_name;
        private string m_fieldName;
        /// <summary>
        /// This holds only the referenced table's name, not an object. GetForeignKeys callers must
        /// resolve it, for example through FindTable.
        /// </summary>
        private string m_foreignTableName;
        private string m_foreignTableFieldName;

        public bbDBSVersionTable ParentTable { get { return this.m_parentTable; } }

        public string Name { get { return this.m_name; } }

        public string FieldName { get { return this.m_fieldName; } }
        public string ForeignTableName { get { return this.m_foreignTableName; } }
        public string ForeignTableFieldName { get { return this.m_foreignTableFieldName; } }

        /// <summary>
        /// All four names and the parent table's name must match exactly.
        /// </summary>
        public bool Equals(bbDBSVersionForeignKey other)
        {
           // All five strings are compared ordinally and case-sensitively. A key loaded from XML
           // with names stored in a different case is therefore not Equal to one built by the
           // constructor.
           return this.m_parentTable.Name == other.m_parentTable.Name && this.m_name == other.m_name && 
                  this.m_fieldName == other.m_fieldName && this.m_foreignTableName == other.m_foreignTableName && 
                  this.m_foreignTableFieldName == other.m_foreignTableFieldName;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionForeignKey.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionForeignKey(bbDBSVersionTable parentTable, string name, string fieldName, string foreignTableName, string foreignTableFieldName)
        {
            this.m_parentTable = parentTable;

            // Each of the four names is normalized separately, each with its own pps argument.
            this.m_name = bbDBS.up(name, pps.qi);
            this.m_fieldName = bbDBS.up(fieldName, pps.qj);
            this.m_foreignTableName = bbDBS.up(foreignTableName, pps.qk);
            this.m_foreignTableFieldName = bbDBS.up(foreignTableFieldName, pps.p0);
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionForeignKey.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionForeignKey(bbDBSVersionTable parentTable)
        {
            // Only the parent is set here. All four names stay null until LoadFromXml runs.
            this.m_parentTable = parentTable;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionForeignKey.ToString
        //-----------------------------------------------------------------------------
        public override string ToString()
        {
            // The result joins the key name, local column, referenced table and referenced column
            // with pps separators.
            return this.m_name + pps.p1 + this.m_fieldName + pps.p2 + this.m_foreignTableName + pps.p3 + this.m_foreignTableFieldName;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionForeignKey.SaveToXml
        //-----------------------------------------------------------------------------
        public void SaveToXml(System.Xml.XmlNode field)
        {
            // The caller creates the node. These four attribute keys must match the ones
            // LoadFromXml reads.
            bbXml.SetA(field, pps.q9, this.Name);
            bbXml.SetA(field, pps.p4, this.FieldName);
            bbXml.SetA(field, pps.p5, this.ForeignTableName);
            bbXml.SetA(field, pps.p6, this.ForeignTableFieldName);
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionForeignKey.LoadFromXml
        //-----------------------------------------------------------------------------
        public void LoadFromXml(System.Xml.XmlNode fkNode)
        {
            // The names are stored as read, without bbDBS.up.
            this.m_name = bbXml.AStr(fkNode, pps.q9);
            this.m_fieldName = bbXml.AStr(fkNode, pps.p4);
            this.m_foreignTableName = bbXml.AStr(fkNode, pps.p5);
            this.m_foreignTableFieldName = bbXml.AStr(fkNode, pps.p6);
        }
    }

	/// <summary>
	/// One table of the snapshot, holding its columns, indexes and foreign keys.
	/// </summary>
	public class bbDBSVersionTable
    {
        /// <summary>
        /// The string constructor upper-cases and trims the name, the bbDBSTable constructor passes
        /// it through bbDBS.up, and LoadFromXml takes it as stored. The parameterless constructor
        /// leaves it null until LoadFromXml runs.
        /// </summary>
        private string m_name;

        public string Name { get { return this.m_name; } }

        /// <summary>
        /// A table is a system table by its name prefix alone. The name is upper-cased first, so
        /// the case of the stored name does not matter.
        /// </summary>
        public bool IsSystemTable
        {
           get
           {
                // This calls ToUpperInvariant on the name, so it throws for a table created with
                // the parameterless constructor that has not been loaded yet.
                return this.m_name.ToUpperInvariant().StartsWith(pps.p7);
           }
        }

        /// <summary>
        /// The three lists are exposed as they are. Adding to them directly skips the checks in
        /// AddIndex and AddForeignKey.
        /// </summary>
        private List<bbDBSVersionField> m_fields = new List<bbDBSVersionField>();
        public List<bbDBSVersionField> Fields { get { return this.m_fields; } }

        private List<bbDBSVersionIndex> m_indices = new List<bbDBSVersionIndex>();
        public List<bbDBSVersionIndex> Indices { get { return this.m_indices; } }

        private List<bbDBSVersionForeignKey> m_foreignKeys = new List<bbDBSVersionForeignKey>();
        public List<bbDBSVersionForeignKey> ForeignKeys { get { return this.m_foreignKeys; } }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.PrimaryKeyIndex
        //-----------------------------------------------------------------------------
        public bbDBSVersionIndex? PrimaryKeyIndex
        {
            get
            {
                // The first PrimaryKey index is returned. AddIndex refuses a second one, but
                // LoadFromXml adds indexes without that check.
                foreach (bbDBSVersionIndex index in this.m_indices)
                {
                    if (index.IndexType == bbDBSVersionIndexType.PrimaryKey)
                        return index;
                }
                return null;
            }
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.IsPrimaryKeyField
        //-----------------------------------------------------------------------------
        public bool IsPrimaryKeyField(string fieldName)
        {
            // The answer comes from the primary-key index's column list, not from the fields'
            // PrimaryKey flags, which PrimaryKeyFieldOrNull uses instead.
            bbDBSVersionIndex? primaryKeyIndex = this.PrimaryKeyIndex;
            if (primaryKeyIndex == null)
               return false;

            // The match is exact and case-sensitive. AddField stores upper-cased names, so asking
            // for "id" does not match a stored "ID".
            return primaryKeyIndex.Fields.IndexOf(fieldName) != -1;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.FindField
        //-----------------------------------------------------------------------------
        public bbDBSVersionField? FindField(string name)
        {
            // The name is not normalized here, unlike FindIndex, so the caller must pass the
            // stored form. The first match wins.
            foreach (bbDBSVersionField field in this.m_fields)
            {
                if (field.Name == name)
                    return field;
            }

            return null;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.FindObject
        //-----------------------------------------------------------------------------
        public object? FindObject(string name, bool fields = true, bool indices = true, bool foreignKeys = true)
        {
            // The flags choose which lists are searched, in the order fields, indexes, foreign
            // keys. If a field and an index share a name, the field is returned. The name is not
            // normalized.
            if (fields)
            {
                foreach (bbDBSVersionField field in this.m_fields)
                {
                    if (field.Name == name)
                        return field;
                }
            }

            if (indices)
            {
                foreach (bbDBSVersionIndex index in this.m_indices)
                {
                    if (index.Name == name)
                        return index;
                }
            }

            if (foreignKeys)
            {
                foreach (bbDBSVersionForeignKey foreignKey in this.m_foreignKeys)
                {
                    if (foreignKey.Name == name)
                        return foreignKey;
                }
            }

            return null;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.IndexExists
        //-----------------------------------------------------------------------------
        public bool IndexExists(bbDBSVersionIndex other)
        {
            // This uses the full bbDBSVersionIndex.Equals. An index with the same name but
            // different columns or direction is not found.
            foreach (bbDBSVersionIndex index in this.m_indices)
            {
                if (index.Equals(other))
                   return true;
            }

            return false;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.ForeignKeyExists
        //-----------------------------------------------------------------------------
        public bool ForeignKeyExists(bbDBSVersionForeignKey other)
        {
            // This uses the full foreign-key Equals, so every name, including the parent table's,
            // must match exactly.
            foreach (bbDBSVersionForeignKey index in this.m_foreignKeys)
            {
                if (index.Equals(other))
                    return true;
            }

            return false;
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.FindIndex
        //-----------------------------------------------------------------------------
        private bbDBSVersionIndex? FindIndex(string indexName)
        {
            // Normalizing first lets AddIndex find an index whatever spelling the caller uses, as
            // long as bbDBS.up maps it to the stored name.
            indexName = bbDBS.up(indexName, pps.p8);

            foreach (bbDBSVersionIndex index in this.m_indices)
            {
                if (index.Name == indexName)
                    return index;
            }

            return null;
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.FindForeignKey
        //-----------------------------------------------------------------------------
        private bbDBSVersionForeignKey? FindForeignKey(string keyName)
        {
            // The name is normalized the same way the foreign-key constructor normalizes it, so
            // AddForeignKey's duplicate check lines up with stored names.
            keyName = bbDBS.up(keyName, pps.p9);

            foreach (bbDBSVersionForeignKey index in this.m_foreignKeys)
            {
                if (index.Name == keyName)
                    return index;
            }

            return null;
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.AddIndex
        //-----------------------------------------------------------------------------
        public void AddIndex(
                              string indexName, bbDBSVersionIndexType type, bool ascending,
                              string fieldName, string? fieldName1 = null
                            )
        {
           // Calls with the same index name build up its columns. The first call creates the index
           // from fieldName and fieldName1, and each later call adds only fieldName. For example,
           // ("IX", Index, "A") followed by ("IX", Index, "B") gives IX(A, B). On later calls,
           // ascending and fieldName1 are not used.
           if (type == bbDBSVersionIndexType.PrimaryKey)
           {
              bbDBSVersionIndex? index = this.FindIndex(indexName);

              if (index != null)
              {
                   // An existing name can be extended as a primary key only if it already is one.
                   if (index.IndexType != bbDBSVersionIndexType.PrimaryKey)
                      throw new Exception(pps.pa + indexName + pps.pb + fieldName);

                   // AddField throws when this column is already part of the key.
                   index.AddField(fieldName);
                   return;
              }
              else
              {
                  // A second primary key under a different name is rejected.
                  foreach (bbDBSVersionIndex oindex in this.m_indices)
                  {
                     // At this point no index has this name. Any existing primary-key index,
                     // whatever its name, means the table already has its key.
                     if (oindex.IndexType == bbDBSVersionIndexType.PrimaryKey)
                         throw new Exception(pps.pc + oindex.Name + pps.pd + indexName + pps.pu);
                  }

                  index = new bbDBSVersionIndex(this, indexName, bbDBSVersionIndexType.PrimaryKey, ascending, fieldName, fieldName1);

                  this.m_indices.Add(index);
              }
           }
           else
           {
               bbDBSVersionIndex? index = this.FindIndex(indexName);

               if(index != null)
               {
                  // A name that already belongs to another type of index is refused. For example,
                  // adding to a UniqueIndex through a call that says Index throws.
                  if(index.IndexType != type)
                     throw new Exception(pps.pe + indexName + pps.qd + index.IndexType.ToString() + pps.pg + type.ToString());

                  index.AddField(fieldName);
                  return;
               }

                index = new bbDBSVersionIndex(this, indexName, type, ascending, fieldName, fieldName1);
                this.m_indices.Add(index);
           }
        }
         //-----------------------------------------------------------------------------
         // bbDBSVersionTable.AddForeignKey
         //-----------------------------------------------------------------------------
         public void AddForeignKey(string keyName, string fieldName,
                                  string foreignTableName, string foreignTableFieldName)
         {
             // The duplicate check compares normalized names. A second key that differs from the
             // first only in a way bbDBS.up removes also throws.
             bbDBSVersionForeignKey? foreignKey= this.FindForeignKey(keyName);

             if (foreignKey != null)
                throw new Exception(pps.ph + keyName + pps.pu);
          
             foreignKey = new bbDBSVersionForeignKey(this, keyName, fieldName, foreignTableName, foreignTableFieldName);

             this.m_foreignKeys.Add(foreignKey);
         }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.PrimaryKeyFieldOrNull
        //-----------------------------------------------------------------------------
        public bbDBSVersionField? PrimaryKeyFieldOrNull
        {
            // This uses the fields' PrimaryKey flags, not the primary-key index. With several
            // flagged fields, only the first in list order is returned.
            get
            {
                foreach (bbDBSVersionField @field in this.m_fields)
                {
                    if (@field.PrimaryKey)
                        return @field;
                }

                return null;
            }
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.PrimaryKeyField
        //-----------------------------------------------------------------------------
        public bbDBSVersionField PrimaryKeyField
        {
            get
            {
                // This is a variant of PrimaryKeyFieldOrNull that throws, with a message naming
                // the table, when no field is flagged.
                bbDBSVersionField? @field = this.PrimaryKeyFieldOrNull;

                if (@field == null)
                    throw new Exception(pps.pi + this.m_name);

                return @field;
            }
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionTable()
        {
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionTable(string name)
        {
            // The name is upper-cased and trimmed directly rather than passed through bbDBS.up.
            this.m_name = name.ToUpper().Trim();
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.Конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionTable(bbDBSTable table)
        {        
            this.m_name = bbDBS.up(table.TableName, pps.pj);

            // Fields are created first, and any one of them can throw from
            // ConvertTypeToVersionType, which aborts the whole snapshot of this table.
            foreach (bbDBSField field in table.FieldsAll)
            {
                this.m_fields.Add(new bbDBSVersionField(this, field));
            }

            // The key index gets a name made from the pps.pk prefix and the table name, with the
            // single primary-key field as its column.
            if(table.FieldPrimaryKey != null)
                this.AddIndex(pps.pk + this.m_name, bbDBSVersionIndexType.PrimaryKey, true, table.FieldPrimaryKey.Name);
            
            foreach (bbDBIndexAttribute index in table.Indexes)
            {
                // Any declared index type other than the two unique kinds becomes a plain Index.
                bbDBSVersionIndexType type = bbDBSVersionIndexType.Index;
                
                if(index.IndexType == bbDBIndexType.uniqueConstraint)
                    type = bbDBSVersionIndexType.UniqueConstraint;
                
                if(index.IndexType == bbDBIndexType.uniqueIndex)
                    type = bbDBSVersionIndexType.UniqueIndex;

                // When a declared index reuses a name seen earlier, AddIndex extends that index
                // with Field1, and Field2 is used only when the index is created.
                this.AddIndex(index.Name, type, index.Ascending, index.Field1, index.Field2);
            }

            foreach (bbDBSFieldReference fieldReference in table.FieldReferences)
            {
                // Raw names are passed here, and the foreign-key constructor normalizes them.
                this.AddForeignKey(fieldReference.ForeignKeyName, fieldReference.Name, fieldReference.ReferencedTable.TableName, fieldReference.ReferencedField.Name);
            }

        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.ToString
        //-----------------------------------------------------------------------------
        public override string ToString()
        {
            return this.m_name + pps.pl + this.m_fields.Count.ToString() + pps.pu;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.SaveToXml
        //-----------------------------------------------------------------------------
        public void SaveToXml(System.Xml.XmlNode parentNode)
        {
            // The table node gets separate group nodes for fields, foreign keys and indexes, in
            // that order. Each group is written even when empty, and LoadFromXml finds the groups
            // by these same pps names.
            System.Xml.XmlNode tableNode = bbXml.CreateNode(parentNode, pps.pm);

            bbXml.SetA(tableNode, pps.q9, this.Name);

            System.Xml.XmlNode fieldsNode = bbXml.CreateNode(tableNode, pps.pn);

            foreach (bbDBSVersionField field in this.Fields)
            {
                // Field nodes use the tag pps.qh, the same tag that index column nodes use inside
                // their own group.
                System.Xml.XmlNode fieldNode = bbXml.CreateNode(fieldsNode, pps.qh);
                field.SaveToXml(fieldNode);
            }
            
            System.Xml.XmlNode foreignKeysNode = bbXml.CreateNode(tableNode, pps.po);

            foreach(bbDBSVersionForeignKey fk in this.ForeignKeys)
            {
                System.Xml.XmlNode fkNode = bbXml.CreateNode(foreignKeysNode, pps.pv);
                fk.SaveToXml(fkNode);
            }

            System.Xml.XmlNode indicesNode = bbXml.CreateNode(tableNode, pps.pw);

            foreach (bbDBSVersionIndex index in this.Indices)
            {
                System.Xml.XmlNode indexNode = bbXml.CreateNode(indicesNode, pps.pp);
                index.SaveToXml(indexNode);
            }

        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.LoadFromXml
        //-----------------------------------------------------------------------------
        public void LoadFromXml(System.Xml.XmlNode tableNode)
        {
            // Loading appends to the existing lists without clearing them. A missing group node
            // simply leaves that list as it is.
            this.m_name = bbXml.AStr(tableNode, pps.q9);
            
            // SelectSingleNode returns the first node that matches the expression, or null. Only
            // the first group of each kind is read.
            System.Xml.XmlNode? fieldsNode = tableNode.SelectSingleNode(pps.pn);

            if (fieldsNode != null)
            {
                foreach (System.Xml.XmlNode node in fieldsNode.ChildNodes)
                {
                    if (node.Name == pps.qh)
                    {
                        // Each new object gets this table as its parent before loading, because
                        // Compare, Equals and ToString read the parent's Name.
                        bbDBSVersionField field = new bbDBSVersionField(this);
                        field.LoadFromXml(node);

                        this.Fields.Add(field);
                    }
                }
            }

            System.Xml.XmlNode? foreignKeysNode = tableNode.SelectSingleNode(pps.po);

            if (foreignKeysNode != null)
            {
                foreach (System.Xml.XmlNode node in foreignKeysNode.ChildNodes)
                {
                    if (node.Name == pps.pv)
                    {
                        bbDBSVersionForeignKey foreignKey = new bbDBSVersionForeignKey(this);
                        foreignKey.LoadFromXml(node);

                        this.ForeignKeys.Add(foreignKey);
                    }
                }
            }

            System.Xml.XmlNode? indicesNode = tableNode.SelectSingleNode(pps.pw);

            if (indicesNode != null)
            {
                foreach (System.Xml.XmlNode node in indicesNode.ChildNodes)
                {
                    if (node.Name == pps.pp)
                    {
                        // Indexes are added directly to the list, so the duplicate and
                        // single-primary-key checks in AddIndex do not apply to loaded data.
                        bbDBSVersionIndex index = new bbDBSVersionIndex(this);
                        index.LoadFromXml(node);

                        this.Indices.Add(index);
                    }
                }
            }
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionTable.Corrections
        //-----------------------------------------------------------------------------
        public void Corrections(bbAppProgress_ths p)
        {
            // Each field decides on its own whether to convert. Tables with no STRING column
            // longer than 4000 are left unchanged.
            foreach(bbDBSVersionField field in this.m_fields)
            {
                field.Corrections(p);
            }
        }
    }

	/// <summary>
	/// A whole snapshot: identifier, version, build time and tables. Version -1 and
	/// DateTime.MinValue mean no value has been set.
	/// </summary>
	public class bbDBSVersionDatabase
    {
        /// <summary>
        /// The ID starts as pps.pq. It is replaced by the live database's value, by LoadFromXml, or
        /// through the setter.
        /// </summary>
        private string m_databaseID = pps.pq;
        private long m_databaseVersion = -1;
        /// <summary>
        /// DatabaseBuild is copied from the live database but never written by SaveToXml, so a
        /// snapshot read back from XML keeps MinValue here.
        /// </summary>
        private DateTime m_databaseBuild = DateTime.MinValue;

        public string DatabaseID { get { return this.m_databaseID; } set { this.m_databaseID = value; } }

        public long DatabaseVersion { get { return this.m_databaseVersion; } set { this.m_databaseVersion = value; } }

        public DateTime DatabaseBuild { get { return this.m_databaseBuild; } set { this.m_databaseBuild = value; } }

        /// <summary>
        /// The list is exposed as it is. LoadTables, LoadFromXml and SystemTablesGet all append to
        /// it.
        /// </summary>
        private List<bbDBSVersionTable> m_tables = new List<bbDBSVersionTable>();
        public List<bbDBSVersionTable> Tables { get { return this.m_tables; } }


        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionDatabase()
        {
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.конструктор
        //-----------------------------------------------------------------------------
        public bbDBSVersionDatabase(bbDBSDatabase database)
        {
           // The version information is copied before the tables. LoadTables then appends one
           // snapshot table per live table, and any of them can throw for an unsupported field
           // type.
           this.DatabaseID = database.Version.DatabaseID;
           this.DatabaseVersion = database.Version.DatabaseVersion;
           this.DatabaseBuild = database.Version.DatabaseBuild;

           this.LoadTables(database);
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.SaveToXml
        //-----------------------------------------------------------------------------
        public string SaveToXml()
        {
            // The document gets one root node carrying the ID and version, followed by one node
            // per table, each written by the table itself.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

            System.Xml.XmlNode databaseNode = bbXml.CreateNode(doc, pps.pr);

            bbXml.SetA(databaseNode, pps.ps, this.DatabaseID);
            bbXml.SetA(databaseNode, pps.pt, this.DatabaseVersion);
            
            foreach (bbDBSVersionTable table in this.m_tables)
            {
                table.SaveToXml(databaseNode);
            }

            // The result is the document's markup as a string, which the static LoadFromXml can
            // parse again.
            return doc.InnerXml;
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.LoadFromXml
        //-----------------------------------------------------------------------------
        public void LoadFromXml(System.Xml.XmlNode node)
        {
            // A missing version attribute gives -1, the same value used for "not set". Tables are
            // appended to any tables already present.
            this.DatabaseID = bbXml.AStr(node, pps.ps);
            this.DatabaseVersion = bbXml.ALong(node, pps.pt, -1);

            // Only direct children with the table tag become tables, and other nodes are ignored.
            foreach (System.Xml.XmlNode tableNode in node.ChildNodes)
            {
                if (tableNode.Name == pps.pm)
                {
                    bbDBSVersionTable table = new bbDBSVersionTable();
                    table.LoadFromXml(tableNode);

                    this.Tables.Add(table);
                }
            }

        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.LoadFromXml - статическая
        //-----------------------------------------------------------------------------
        public static bbDBSVersionDatabase LoadFromXml(string xml)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

            // LoadXml throws on malformed input before any snapshot object is created.
            doc.LoadXml(xml);

            bbDBSVersionDatabase r = new bbDBSVersionDatabase();

            // The root element is passed as the database node, matching what SaveToXml writes.
            r.LoadFromXml(doc.DocumentElement!);

            return r;
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.SystemTablesRemove
        //-----------------------------------------------------------------------------
        public void SystemTablesRemove()
        {
            // The index moves forward only when nothing was removed, because RemoveAt shifts the
            // next table into slot i. For example, with [S1, S2, U], S1 and S2 are both removed at
            // i = 0, and then U is kept.
            int i = 0;

            while(i < this.m_tables.Count)
            {
                if(this.m_tables[i].IsSystemTable)
                   this.m_tables.RemoveAt(i);
                else
                   i++;
            }
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.SystemTablesUpdate
        //-----------------------------------------------------------------------------
        public void SystemTablesUpdate()
        {
            // Removal comes first so that the tables appended from bbDBS.SystemDatabase do not sit
            // next to older copies of themselves.
            this.SystemTablesRemove();
                        
            this.LoadTables(bbDBS.SystemDatabase);
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.SystemTablesGet
        //-----------------------------------------------------------------------------
        public bbDBSVersionDatabase SystemTablesGet()
        {
            // The returned snapshot shares the same table objects rather than copies of them. Its
            // ID and version keep their initial values, pps.pq and -1.
            bbDBSVersionDatabase r = new bbDBSVersionDatabase();

            foreach (bbDBSVersionTable table in this.m_tables)
            {
                if (table.IsSystemTable)
                    r.Tables.Add(table);
            }

            return r;
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.Empty
        //-----------------------------------------------------------------------------
        public bool Empty
        {
            get
            {
                // Only the table count is checked, so a snapshot whose tables all have no fields
                // is still not Empty.
                return this.m_tables.Count <= 0;
            }
        }
        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.LoadTables
        //-----------------------------------------------------------------------------
        public void LoadTables(bbDBSDatabase database)
        {
            // Tables are appended with no check for existing names, so calling this twice lists
            // each table twice.
            foreach (bbDBSTable table in database.Tables)
                this.m_tables.Add(new bbDBSVersionTable(table));
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.FindTable
        //-----------------------------------------------------------------------------
        public bbDBSVersionTable? FindTable(string name)
        {
            // The name comparison is exact and case-sensitive, with no normalization. The first
            // table with that name is returned.
            foreach (bbDBSVersionTable table in this.m_tables)
            {
                if (table.Name == name)
                    return table;
            }

            return null;
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.GetForeignKeys
        //-----------------------------------------------------------------------------
        public bbDBSVersionForeignKey[] GetForeignKeys()
        {
            // Foreign keys of system tables are left out. The rest are collected table by table in
            // list order, and within each table in its own key order.
            List<bbDBSVersionForeignKey> r = new List<bbDBSVersionForeignKey>();

            foreach (bbDBSVersionTable table in this.m_tables)
            {
                if (!table.IsSystemTable)
                {
                    foreach (bbDBSVersionForeignKey foreignKey in table.ForeignKeys)
                        r.Add(foreignKey);
                }
            }

            return r.ToArray();
        }

        //-----------------------------------------------------------------------------
        // bbDBSVersionDatabase.Corrections
        //-----------------------------------------------------------------------------
        public void Corrections(bbAppProgress_ths p)
        {
            // Corrections changes the snapshot in place. Comparing against an uncorrected snapshot
            // afterwards reports DataTypeChanged for every STRING column that was converted to
            // TEXT.
            foreach (bbDBSVersionTable table in this.m_tables)
            {
                table.Corrections(p);
            }
        }
    }

}
