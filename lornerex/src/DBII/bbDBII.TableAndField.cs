/*
 * Builds an in-memory schema model from attributed .NET types. bbDBSTable reflects over a type's
 * public properties and turns each recognized attribute into a field object derived from the
 * abstract bbDBSField: value, identity, reference, joined, change-date, export-mark or target.
 * Construction only collects local fields. Initialize must run afterwards, once every table is
 * known to the database, so references and joined tables can find their targets by name and
 * register back-links in ReferencedBy. The field classes read and write property values through
 * reflection; subclasses adjust nullability, truncation, defaults and indirection through a joined
 * sub-object. bbDBSTableExportImportOrder then orders tables so that referenced tables come before
 * the tables referring to them, breaking reference cycles when no table is free.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace lornerex.DBII
{
	/// <summary>
	/// Schema of one table, built from its table attribute and the public properties of its CLR
	/// type.
	/// </summary>
	public class bbDBSTable
	{
		public bbDBSDatabase Database { get { return database; } }
		public string TableName { get { return tableName; } }

		public bool ExportUpper { get { return exportUpper; } set { exportUpper = value; } }
		public bool ExportFull { get { return exportFull; } }

		public Type TableType { get { return tableType; } set { tableType = value; } }
		public List<Type> InheritedTypes { get { return inheritedTypes; } }

		public bbDBSFieldPrimaryKey FieldPrimaryKey { get { return fieldPrimaryKey; } }
		/// <summary>
		/// Throws, naming the table, when no identity property was collected; LoadTableObject
		/// relies on it.
		/// </summary>
		public bbDBSFieldPrimaryKey FieldPrimaryKeyNotNull
		{
			get
			{
				if (fieldPrimaryKey == null) throw new Exception(bbDBI.Text._ExceptionTableHasNoPrimaryKeyField + tableName);
				return fieldPrimaryKey;
			}
		}
		public List<bbDBIndexAttribute> Indexes { get { return indexes; } }
		public List<bbDBSFieldReference> FieldReferences { get { return fieldReferences; } }
		public List<bbDBSField> FieldValues { get { return fieldValues; } }
		public List<bbDBSField> FieldTargets { get { return fieldTargets; } set { fieldTargets = value; } }
		public bbDBSFieldDatChange FieldDatChange { get { return fieldDatChange; } }
		public bbDBSFieldExportMark FieldExportMark { get { return fieldExportMark; } set { fieldExportMark = value; } }
		public bbDBSFieldExportMark FieldExportMarkNotNull { get { if (fieldExportMark == null) throw new Exception(bbDBI.Text._ExceptionTable + tableName + bbDBI.Text._ExceptionHasNoField_BBDBFieldExportMarkAttribute); return fieldExportMark; } }


		/// <summary>
		/// Holds identity, value, reference, change-date and export-mark fields; joined fields,
		/// joined tables and targets are kept in their own lists and are not part of it.
		/// </summary>
		public List<bbDBSField> FieldsAll { get { return fieldsAll; } }
		public List<bbDBSJoinedField> JoinedFields { get { return joinedFields; } }
		public List<bbDBSJoinedTable> JoinedTables { get { return joinedTables; } }
		/// <summary>
		/// Filled by other tables' references during their Initialize, so it is only complete after
		/// every table has been initialized.
		/// </summary>
		public List<bbDBSFieldReference> ReferencedBy { get { return referencedBy; } }

		private bbDBSDatabase database;
		private string tableName;
		private bool exportUpper;
		private bool exportFull;

		private Type tableType;
		private List<Type> inheritedTypes = new List<Type>();
		private bbDBSFieldPrimaryKey fieldPrimaryKey;
		private List<bbDBIndexAttribute> indexes = new List<bbDBIndexAttribute>();
		private List<bbDBSFieldReference> fieldReferences = new List<bbDBSFieldReference>();
		private List<bbDBSField> fieldValues = new List<bbDBSField>();
		private List<bbDBSField> fieldTargets = new List<bbDBSField>();
		private List<bbDBSField> fieldsAll = new List<bbDBSField>();
		private List<bbDBSJoinedField> joinedFields = new List<bbDBSJoinedField>();
		private List<bbDBSJoinedTable> joinedTables = new List<bbDBSJoinedTable>();
		private bbDBSFieldDatChange fieldDatChange;
		private bbDBSFieldExportMark fieldExportMark;
		private List<bbDBSFieldReference> referencedBy = new List<bbDBSFieldReference>();

		public bbDBSTable(bbDBSDatabase database, bbDBTableAttribute attribute, Type tableType)
		{
			this.database = database;
			tableName = attribute.TableName;
			this.tableType = tableType;

			// Both export flags depend only on whether the class-level attribute is present, not
			// on any value it carries.
			exportFull = (bbDBExportFullMarkedAttribute.GetFromType(tableType) != null);
			exportUpper = (bbDBUpperExportAttribute.GetFromType(tableType) != null);

			foreach (bbDBIndexAttribute index in System.Reflection.CustomAttributeExtensions.GetCustomAttributes<bbDBIndexAttribute>(tableType))
			{
				indexes.Add(index);
			}

			// Field collection needs only the CLR type, so it can run here; links to other tables
			// wait for Initialize.
			checkCollectFields();
		}

		public override string ToString()
		{
			return bbDBI.Text.Table + " " + TableName + ", " + fieldsAll.Count.ToString() + " " + bbDBI.Text.Fields + ", " + fieldReferences.Count.ToString() + " " + bbDBI.Text.References + ", " + referencedBy.Count.ToString() + " " + bbDBI.Text.ReferencedBy;
		}

		/// <summary>
		/// Resolves cross-table links by name with exceptions enabled, so it must run after all
		/// tables exist and fails on any unknown target. The parameter hides the database field.
		/// </summary>
		public void Initialize(bbDBSDatabase database)
		{
			foreach (bbDBSFieldReference r in fieldReferences)
			{
				r.Initialize(database);
			}

			foreach (bbDBSJoinedTable jt in joinedTables)
			{
				jt.Initialize(database);
			}
		}

		/// <summary>
		/// Nullability comes from the attribute; the field goes into both fieldValues and
		/// fieldsAll.
		/// </summary>
		private void collectField(PropertyInfo propertyInfo, bbDBFieldValueAttribute attribute)
		{
			bbDBSField f = new bbDBSFieldValue(this, propertyInfo, attribute.EnableNull);
			fieldValues.Add(f);
			fieldsAll.Add(f);
		}

		/// <summary>
		/// Target fields always allow null and live only in fieldTargets, so FindFieldByName
		/// reaches them last.
		/// </summary>
		private void collectField(PropertyInfo propertyInfo, bbDBFieldTargetAttribute attribute)
		{
			bbDBSField f = new bbDBSFieldValue(this, propertyInfo, true);
			fieldTargets.Add(f);
		}

		/// <summary>
		/// At most one identity property per table; a second one throws with that property's name.
		/// The key field itself never allows null.
		/// </summary>
		private void collectField(PropertyInfo propertyInfo, bbDBFieldIdentityAttribute attribute)
		{
			if (fieldPrimaryKey != null) throw new Exception(bbDBI.Text._ExceptionPropertyHasMoreThanOnePrimaryKeyField + propertyInfo.Name);
			fieldPrimaryKey = new bbDBSFieldPrimaryKey(this, propertyInfo);
			fieldsAll.Add(fieldPrimaryKey);
		}

		private void collectField(PropertyInfo propertyInfo, bbDBFieldReferenceAttribute attribute)
		{
			bbDBSFieldReference f = new bbDBSFieldReference(this, propertyInfo, attribute);
			fieldReferences.Add(f);
			fieldsAll.Add(f);
		}

		/// <summary>
		/// Joined fields stay out of fieldsAll and are only found by the second loop of
		/// FindFieldByName.
		/// </summary>
		private void collectField(PropertyInfo propertyInfo, bbDBJoinedFieldAttribute attribute)
		{
			bbDBSJoinedField f = new bbDBSJoinedField(this, propertyInfo, attribute.JoinedTableName, attribute.JoinedFieldName);
			joinedFields.Add(f);
		}

		/// <summary>
		/// At most one change-date property; its constructor also rejects any type other than
		/// DateTime.
		/// </summary>
		private void collectField(PropertyInfo propertyInfo, bbDBFieldDatChangeAttribute attribute)
		{
			if (fieldDatChange != null) throw new Exception(bbDBI.Text._ExceptionPropertyHasMoreThanOneDatChangeField + propertyInfo.Name);
			fieldDatChange = new bbDBSFieldDatChange(this, propertyInfo);
			fieldsAll.Add(fieldDatChange);
		}

		private void collectField(PropertyInfo propertyInfo, bbDBFieldExportMarkAttribute attribute)
		{
			if (fieldExportMark != null) throw new Exception(bbDBI.Text._ExceptionPropertyHasMoreThanOnePropertyWithAttribute_BBDBFieldExportMark + propertyInfo.Name);
			fieldExportMark = new bbDBSFieldExportMark(this, propertyInfo);
			fieldsAll.Add(fieldExportMark);
		}

		/// <summary>
		/// The joined table's field list stays empty until its Initialize runs.
		/// </summary>
		private void collectField(PropertyInfo propertyInfo, bbDBJoinedTableAttribute attribute)
		{
			bbDBSJoinedTable jt = new bbDBSJoinedTable(this, propertyInfo, attribute.JoinedTableName, attribute.JoinedTableAlias);
			joinedTables.Add(jt);
		}

		private void checkCollectFields()
		{
			foreach (PropertyInfo pi in TableType.GetProperties())
			{
				// Passing true includes attributes inherited from base property declarations.
				object[] atts = pi.GetCustomAttributes(true);

				if (atts != null)
				{
					foreach (object oAtt in atts)
					{
						// Each attribute object goes to the first matching overload and the loop
						// moves on, so a property carrying two recognized attributes is collected
						// once per attribute.
						if (oAtt is bbDBFieldValueAttribute) { collectField(pi, oAtt as bbDBFieldValueAttribute); continue; }
						if (oAtt is bbDBFieldIdentityAttribute) { collectField(pi, oAtt as bbDBFieldIdentityAttribute); continue; }
						if (oAtt is bbDBFieldReferenceAttribute) { collectField(pi, oAtt as bbDBFieldReferenceAttribute); continue; }
						if (oAtt is bbDBJoinedFieldAttribute) { collectField(pi, oAtt as bbDBJoinedFieldAttribute); continue; }
						if (oAtt is bbDBFieldDatChangeAttribute) { collectField(pi, oAtt as bbDBFieldDatChangeAttribute); continue; }
						if (oAtt is bbDBFieldExportMarkAttribute) { collectField(pi, oAtt as bbDBFieldExportMarkAttribute); continue; }
						if (oAtt is bbDBFieldTargetAttribute) { collectField(pi, oAtt as bbDBFieldTargetAttribute); continue; }
						if (oAtt is bbDBJoinedTableAttribute) { collectField(pi, oAtt as bbDBJoinedTableAttribute); continue; }
					}
				}
			}
		}

		/// <summary>
		/// Searches fieldsAll, then joined fields, then joined-table fields, then targets; the
		/// first match wins. Each stored name passes through bbDBSQL.Name, but fieldName is
		/// compared as given, so callers pass it already in that form. With no match it throws or
		/// returns null depending on exception.
		/// </summary>
		public bbDBSField FindFieldByName(string fieldName, bool exception)
		{
			foreach (bbDBSField f in fieldsAll)
			{
				if (bbDBSQL.Name(f.Name) == fieldName) return f;
			}

			foreach (bbDBSField f in joinedFields)
			{
				if (bbDBSQL.Name(f.Name) == fieldName) return f;
			}

			foreach (bbDBSJoinedTable jt in joinedTables)
			{
				foreach (bbDBSJoinedTableField jtf in jt.Fields)
				{
					// Joined-table fields match on their qualified alias, e.g. alias "c" and
					// property "Id" compare as the bbDBSQL.Name of "c.Id"; this list is filled
					// only by Initialize.
					if (bbDBSQL.Name(jtf.AliasForSelect) == fieldName) return jtf;
				}
			}

			foreach (bbDBSField f in fieldTargets)
			{
				if (bbDBSQL.Name(f.Name) == fieldName) return f;
			}

			if (exception) throw new Exception(bbDBI.Text._ExceptionTableHasNoField + bbDBSQL.Name(fieldName) + bbDBI.Text._ExceptionTable + tableName + bbDBI.Text._ExceptionPleaseCheck);

			return null;
		}

		/// <summary>
		/// Compares by object identity against ReferencedField, which is null until the reference's
		/// Initialize ran.
		/// </summary>
		public bbDBSFieldReference FindReference(bbDBSFieldPrimaryKey primaryKey)
		{
			foreach (bbDBSFieldReference r in fieldReferences)
			{
				if (r.ReferencedField == primaryKey) return r;
			}

			return null;
		}

		/// <summary>
		/// All three inputs are normalized with bbDBSQL.Name, and a reference matches only when
		/// table, target field and own name all agree.
		/// </summary>
		public bbDBSFieldReference FindReference(string targetTable, string targetField, string fieldName)
		{
			targetTable = bbDBSQL.Name(targetTable);
			targetField = bbDBSQL.Name(targetField);
			fieldName = bbDBSQL.Name(fieldName);

			foreach (bbDBSFieldReference r in fieldReferences)
			{
				if (bbDBSQL.Name(r.ReferencedField.Table.TableName) == targetTable && bbDBSQL.Name(r.ReferencedField.Name) == targetField && bbDBSQL.Name(r.Name) == fieldName)
				{
					return r;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first reference in declaration order; when a table refers to the same table
		/// twice, later references are never returned.
		/// </summary>
		public bbDBSFieldReference FindFirstReferenceToTable(bbDBSTable table)
		{
			foreach (bbDBSFieldReference r in fieldReferences)
			{
				if (r.ReferencedTable == table) return r;
			}
			return null;
		}

		/// <summary>
		/// Activator.CreateInstance needs a public parameterless constructor; typeRequest lets a
		/// caller build a subtype instead of the mapped type.
		/// </summary>
		public object CreateTableObject(Type typeRequest = null)
		{
			if (typeRequest == null) typeRequest = tableType;
			return Activator.CreateInstance(typeRequest);
		}

		/// <summary>
		/// Builds a select whose only condition is primary key equals id and returns the first row
		/// from the commander; a table without a key throws before any query.
		/// </summary>
		public object LoadTableObject(bbDBCommander cmd, object id, bool blobs)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			prms.Condition.AndEquals(FieldPrimaryKeyNotNull.Name, id);
			prms.ReadBlobs = blobs;
			return cmd.SelectFirst(this, prms);
		}

		/// <summary>
		/// Checks if the table blocking foreign key can be cleared when deleting a table
		/// </summary>
		public bool BlockMarkEnabled(bbDBSTable ignoredUpperTable)
		{
			// ignore foreign keys to upper table
			foreach (bbDBSFieldReference f in this.fieldReferences)
			{
				// With ignoredUpperTable null, every outgoing reference is checked; one target
				// that is not export-full is enough to return false.
				if (f.ReferencedTable != ignoredUpperTable && f.ReferencedTable.ExportFull == false) return false;
			}

			foreach (bbDBSFieldReference f in this.referencedBy)
			{
				// Incoming references are checked without the upper-table exemption, so every
				// referencing table must be export-full.
				if (f.Table.ExportFull == false) return false;
			}

			return true;
		}

		/// <summary>
		/// Tables without a change-date field return the ZERO constant; with one, read failures
		/// also give ZERO because the exception flag defaults to false.
		/// </summary>
		public DateTime GetDatChange(object obj)
		{
			if (fieldDatChange == null)
			{
				return bbDBSFieldDatChange.ZERO;
			}
			else
			{
				return fieldDatChange.GetDatChange(obj);
			}
		}
	}

	/// <summary>
	/// Wraps one PropertyInfo; all value access goes through reflection on the row object passed
	/// in.
	/// </summary>
	public abstract class bbDBSField
	{
		public bbDBSTable Table { get { return table; } }
		public PropertyInfo PropertyInfo { get { return propertyInfo; } }
		public Type ValueType { get { return propertyInfo.PropertyType; } }
		public virtual string Name { get { return propertyInfo.Name; } }
		public int Length { get { return length; } }
		public bool EnableNull { get { return enableNull; } }
		public bbDBStringType StringType { get { return stringType; } }
		public bool NoUpdate { get { return noUpdate; } }

		public bool IsReference { get { return this is bbDBSFieldReference; } }
		public bool IsExternValue { get { return this is bbDBSJoinedField; } }

		private bbDBSTable table;
		private PropertyInfo propertyInfo;
		protected int length;
		/// <summary>
		/// The initializer is always overwritten by the constructor argument.
		/// </summary>
		protected bool enableNull = true;
		protected bbDBStringType stringType;
		protected bool noUpdate;

		public bbDBSField(bbDBSTable table, PropertyInfo propertyInfo, bool enableNull)
		{
			this.table = table;
			this.propertyInfo = propertyInfo;
			this.enableNull = enableNull;
			// NoUpdate also counts the attribute when declared on an inherited property.
			noUpdate = Attribute.IsDefined(propertyInfo, typeof(bbDBFieldNoUpdateAttribute), true);

			// Length and StringType come from a value attribute on the property for every field
			// kind; without one, length stays 0. Subclass constructors may override them
			// afterwards.
			bbDBFieldValueAttribute attribute = bbDBFieldValueAttribute.GetFromProperty(propertyInfo);

			if (attribute != null)
			{
				length = attribute.Length;
				stringType = attribute.StringType;
			}
		}

		public override string ToString()
		{
			return Name + " " + propertyInfo.PropertyType.ToString() + ", " + bbDBI.Text.PropertyInfo;
		}

		/// <summary>
		/// Builds a fresh row object and reads this field from it, so the default is whatever the
		/// type's constructor and initializers set. References go through the zero-to-null
		/// conversion, and any exception, such as a missing parameterless constructor, yields null.
		/// </summary>
		public object GetDefaultValue()
		{
			try
			{
				object obj = Table.CreateTableObject();
				if (IsReference)
				{
					return GetReferenceValue(obj);
				}
				else
				{
					return GetValue(obj);
				}
			}
			catch
			{
				return null;
			}
		}

		public virtual object GetValue(object obj)
		{
			return PropertyInfo.GetValue(obj, null);
		}

		/// <summary>
		/// References pass through ConvertZeroToNull, and strings of any type other than TEXT and
		/// TEXT_ASCII are cut to length, e.g. length 10 turns "HelloWorld!!" into "HelloWorld".
		/// </summary>
		public virtual object GetInsertUpdateValue(object obj)
		{
			object v = PropertyInfo.GetValue(obj, null);

			if (IsReference)
			{
				bbDBConvert.ConvertZeroToNull(ref v);
			}

			if (v is string && stringType != bbDBStringType.TEXT && stringType != bbDBStringType.TEXT_ASCII && (v as string).Length > length)
			{
				return (v as string).Substring(0, length);
			}

			return v;
		}

		public virtual void SetValue(object obj, object value)
		{
			// A null value is replaced by 0 of the matching numeric type, DateTime.MinValue or
			// string.Empty; any other property type receives null unchanged.
			if (value == null)
			{
				if (PropertyInfo.PropertyType == typeof(byte)) value = Convert.ToByte(0);
				if (PropertyInfo.PropertyType == typeof(DateTime)) value = DateTime.MinValue;
				if (PropertyInfo.PropertyType == typeof(double)) value = Convert.ToDouble(0);
				if (PropertyInfo.PropertyType == typeof(float)) value = Convert.ToSingle(0);
				if (PropertyInfo.PropertyType == typeof(sbyte)) value = Convert.ToSByte(0);
				if (PropertyInfo.PropertyType == typeof(short)) value = Convert.ToInt16(0);
				if (PropertyInfo.PropertyType == typeof(int)) value = Convert.ToInt32(0);
				if (PropertyInfo.PropertyType == typeof(long)) value = Convert.ToInt64(0);
				if (PropertyInfo.PropertyType == typeof(string)) value = string.Empty;
			}
			PropertyInfo.SetValue(obj, value, null);
		}

		/// <summary>
		/// Gives the raw value after bbDBConvert.ConvertZeroToNull, without the string truncation
		/// of GetInsertUpdateValue.
		/// </summary>
		public virtual object GetReferenceValue(object obj)
		{
			object r = GetValue(obj);
			bbDBConvert.ConvertZeroToNull(ref r);
			return r;
		}

		public virtual string ValueAsString(object obj)
		{
			// Uses a cast, not ToString, so any non-string value comes back as null.
			return GetValue(obj) as string;
		}
	}

	public class bbDBSFieldPrimaryKey : bbDBSField
	{
		/// <summary>
		/// Primary keys are always created as non-nullable.
		/// </summary>
		public bbDBSFieldPrimaryKey(bbDBSTable table, PropertyInfo info) : base(table, info, false) { }
	}

	public class bbDBSFieldReference : bbDBSField
	{
		private bbDBFieldReferenceAttribute attribute;
		/// <summary>
		/// Holds the table this reference points to, returned by ReferencedTable; it and
		/// referencedTo stay null until Initialize.
		/// </summary>
		private bbDBSTable referencedBy;
		private bbDBSField referencedTo;

		public override string ToString()
		{
			string s = bbDBI.Text.ForeignKey;
			s += Table.TableName + "." + Name + "=";
			// Before Initialize the target is unknown, so the base description is used instead.
			if (referencedBy == null || referencedTo == null)
				s += base.ToString();
			else
			{
				s += referencedBy.TableName;
				if (ReferencedTableAlias != bbDBI.Text.ForeignKey) s += " AS " + ReferencedTableAlias + ", ";
				s += "." + referencedTo.Name;
			}
			return s;
		}

		public bbDBFieldReferenceAttribute Attribute { get { return attribute; } set { attribute = value; } }
		public bbDBSTable ReferencedTable { get { return referencedBy; } }
		public string ReferencedTableAlias { get { return attribute.ReferencedTableAlias; } }
		public bbDBSField ReferencedField { get { return referencedTo; } }
		public string ForeignKeyName { get { return attribute.ForeignKeyName; } }
		public bbDBCascadeDeleteMode CascadeDeleteMode { get { return attribute.CascadeDeleteMode; } }
		public bbDBSQLJoinType JoinType { get { return attribute.JoinType; } }

		public bbDBSFieldReference(bbDBSTable table, PropertyInfo info, bbDBFieldReferenceAttribute attribute) : base(table, info, attribute.EnableNull)
		{
			this.attribute = attribute;
		}

		/// <summary>
		/// Looks up the target table and field with exceptions enabled, then adds itself to the
		/// target's ReferencedBy; a second call would add it twice, so it runs once per reference.
		/// </summary>
		public void Initialize(bbDBSDatabase database)
		{
			referencedBy = database.FindTableByName(attribute.ReferencedTableName, true);
			referencedTo = referencedBy.FindFieldByName(attribute.ReferencedFieldName, true);

			referencedBy.ReferencedBy.Add(this);
		}

		/// <summary>
		/// Selects every row of this table whose reference column equals the referenced object's
		/// key value, with automatic joins off; the result is cast to object[].
		/// </summary>
		public object[] LoadByReferencedObject(bbDBCommander cmd, object referencedObject, bool blobs)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			prms.Condition.AndEqualsRef(Name, ReferencedField.GetValue(referencedObject));
			prms.ReadBlobs = blobs;
			prms.AutoJoins = false;
			return (object[])cmd.Select(Table, prms);
		}
	}

	public class bbDBSFieldValue : bbDBSField
	{
		public bbDBSFieldValue(bbDBSTable table, PropertyInfo propertyInfo, bool enableNull) : base(table, propertyInfo, enableNull) { }
	}

	/// <summary>
	/// Always nullable; the extern table and field names are only stored and exposed here.
	/// </summary>
	public class bbDBSJoinedField : bbDBSField
	{
		public string ExternTableName { get { return externTableName; } }
		public string ExternFieldName { get { return externFieldName; } }

		private string externTableName;
		private string externFieldName;

		public bbDBSJoinedField(bbDBSTable table, PropertyInfo propertyInfo, string externTableName, string externFieldName) : base(table, propertyInfo, true)
		{
			this.externTableName = externTableName;
			this.externFieldName = externFieldName;
		}
	}

	public class bbDBSFieldDatChange : bbDBSField
	{
		/// <summary>
		/// Fallback timestamp returned whenever no change date can be read.
		/// </summary>
		public static DateTime ZERO = new DateTime(1990, 1, 1);

		public bbDBSFieldDatChange(bbDBSTable table, PropertyInfo propertyInfo) : base(table, propertyInfo, true)
		{
			// Only exactly DateTime is accepted, so a nullable DateTime property also throws.
			if (propertyInfo.PropertyType != typeof(DateTime))
			{
				throw new Exception(bbDBI.Text._ExceptionDatChangePropertyMustBeDateTime);
			}
		}

		/// <summary>
		/// The unboxing cast fails on null or on a getter error; by default such failures give
		/// ZERO, and with exception true the original exception is rethrown.
		/// </summary>
		public DateTime GetDatChange(object obj, bool exception = false)
		{
			try
			{
				return (DateTime)GetValue(obj);
			}
			catch
			{
				if (exception) throw;
				return ZERO;
			}
		}
	}

	public class bbDBSFieldExportMark : bbDBSField
	{
		/// <summary>
		/// Fixes the mark as a single ASCII character, overriding anything the base constructor
		/// read from a value attribute.
		/// </summary>
		public bbDBSFieldExportMark(bbDBSTable table, PropertyInfo info) : base(table, info, true)
		{
			length = 1;
			stringType = bbDBStringType.CHAR_ASCII;
		}

		/// <summary>
		/// Uses ToString, so a char or enum mark is also returned as text; only null stays null.
		/// </summary>
		public string GetStringValue(object obj)
		{
			object value = GetValue(obj);
			if (value == null) return null;
			return value.ToString();
		}
	}

	public class bbDBSJoinedTableField : bbDBSField
	{
		private bbDBSJoinedTable parent;
		/// <summary>
		/// Qualified name used in selects, e.g. NameOrAlias "c" and field "Id" give "c.Id".
		/// </summary>
		public string AliasForSelect { get { return parent.NameOrAlias + "." + Name; } }

		/// <summary>
		/// The field's Table is the joined table, while values are reached through the parent
		/// property of the owning row.
		/// </summary>
		public bbDBSJoinedTableField(bbDBSJoinedTable parent, bbDBSTable joinedTable, PropertyInfo propertyInfo, bool enableNull) : base(joinedTable, propertyInfo, enableNull)
		{
			this.parent = parent;
		}

		public override void SetValue(object obj, object value)
		{
			// Reads the joined sub-object from the row first; it must already exist, since nothing
			// here creates it.
			object objTable = parent.GetValue(obj);
			base.SetValue(objTable, value);
		}

		public override object GetValue(object obj)
		{
			object objTable = parent.GetValue(obj);
			return base.GetValue(objTable);
		}
	}

	public class bbDBSJoinedTable : bbDBSField
	{
		public string JoinedTableName { get { return joinedTableName; } }
		public string JoinedTableAlias { get { return joinedTableAlias; } }
		/// <summary>
		/// The alias is used whenever it is non-null; otherwise the joined table's name.
		/// </summary>
		public string NameOrAlias { get { if (joinedTableAlias != null) return joinedTableAlias; else return joinedTableName; } }

		public List<bbDBSJoinedTableField> Fields { get { return fields; } }

		private string joinedTableName;
		private string joinedTableAlias;

		private List<bbDBSJoinedTableField> fields = new List<bbDBSJoinedTableField>();

		public bbDBSJoinedTable(bbDBSTable table, PropertyInfo propertyInfo, string joinedTableName, string joinedTableAlias) : base(table, propertyInfo, true)
		{
			this.joinedTableName = joinedTableName;
			this.joinedTableAlias = joinedTableAlias;
		}

		/// <summary>
		/// Finds the joined table by name, throwing if absent. When the property's type is that
		/// table's type or a subclass, the table's own PropertyInfos are reused; otherwise each
		/// field is matched by name on the property's type and skipped when missing. Fields are
		/// appended on every call.
		/// </summary>
		public void Initialize(bbDBSDatabase database)
		{
			bbDBSTable tableAuto = database.FindTableByName(joinedTableName, true);
			Type typeJoined;

			if (PropertyInfo.PropertyType == tableAuto.TableType || PropertyInfo.PropertyType.IsSubclassOf(tableAuto.TableType))
			{
				// if there are inherited types we have to use fields from parent type
				foreach (bbDBSField f in tableAuto.FieldsAll)
				{
					fields.Add(new bbDBSJoinedTableField(this, tableAuto, f.PropertyInfo, f.EnableNull));
				}
			}
			else
			{
				typeJoined = PropertyInfo.PropertyType;

				foreach (bbDBSField f in tableAuto.FieldsAll)
				{
					// GetProperty looks up public properties by exact, case-sensitive name.
					PropertyInfo pi = typeJoined.GetProperty(f.Name);
					if (pi != null)
					{
						bbDBSJoinedTableField jf = new bbDBSJoinedTableField(this, tableAuto, pi, f.EnableNull);
						fields.Add(jf);
					}
				}
			}
		}
	}

	/// <summary>
	/// Orders tables for export and import so that referenced tables come before the tables
	/// referring to them.
	/// </summary>
	public class bbDBSTableExportImportOrder
	{
		private class TableOrderItem : IComparable
		{
			public bbDBSTable Table { get; set; }
			public int CountForeignKeysOptional { get; set; }
			public int CountForeignKeysRequired { get; set; }
			public bool ForceCyclic { get; set; }

			/// <summary>
			/// Required keys weigh 1000 each, e.g. 1 required and 2 optional give 1002, and 0
			/// required with 5 optional give 5, so any required key outranks up to 999 optional
			/// ones.
			/// </summary>
			private int OrderCounter { get { return CountForeignKeysRequired * 1000 + CountForeignKeysOptional; } }

			/// <summary>
			/// Only items in allTables are compared. List.Sort is not stable, so equal counters may
			/// come out in any order.
			/// </summary>
			public int CompareTo(object obj)
			{
				return OrderCounter.CompareTo((obj as TableOrderItem).OrderCounter);
			}

			public TableOrderItem(bbDBSTable table)
			{
				Table = table;
			}

			public override string ToString()
			{
				return OrderCounter.ToString() + " " + Table.ToString();
			}
		}

		private List<TableOrderItem> allTables = new List<TableOrderItem>();
		private List<TableOrderItem> sortedList = new List<TableOrderItem>();

		public bbDBSTableExportImportOrder(List<bbDBSTable> tables)
		{
			foreach (bbDBSTable t in tables) allTables.Add(new TableOrderItem(t));
		}

		private bool isInSortedList(bbDBSTable table)
		{
			foreach (TableOrderItem item in sortedList)
			{
				if (item.Table == table) return true;
			}
			return false;
		}

		/// <summary>
		/// Depth-first walk from current through references to unsorted tables; true when some path
		/// leads back to table, so a table that references itself returns true at once. The path
		/// list stops revisits and endless loops.
		/// </summary>
		private bool hasUnsortedReference(bbDBSTable table, bbDBSTable current, List<bbDBSTable> path)
		{
			path.Add(current);

			foreach (bbDBSFieldReference r in current.FieldReferences)
			{
				if (r.ReferencedTable == table) return true;
				if (!isInSortedList(r.ReferencedTable) && path.IndexOf(r.ReferencedTable) == -1)
				{
					if (hasUnsortedReference(table, r.ReferencedTable, path)) return true;
				}
			}
			return false;
		}

		private bool hasUnsortedReference(bbDBSTable table)
		{
			return hasUnsortedReference(table, table, new List<bbDBSTable>());
		}

		/// <summary>
		/// Counts only references to tables not yet in sortedList, split by nullability; a
		/// self-reference counts as well.
		/// </summary>
		private void Sort(TableOrderItem item)
		{
			item.CountForeignKeysOptional = 0;
			item.CountForeignKeysRequired = 0;

			foreach (bbDBSFieldReference r in item.Table.FieldReferences)
			{
				if (!isInSortedList(r.ReferencedTable))
				{
					if (r.EnableNull) item.CountForeignKeysOptional++;
					else item.CountForeignKeysRequired++;
				}
			}

			item.ForceCyclic = hasUnsortedReference(item.Table);
		}

		private void sortAll()
		{
			foreach (TableOrderItem item in allTables) Sort(item);
			// Ascending counter order, so tables with the fewest pending required keys are tried
			// first.
			allTables.Sort();
		}

		/// <summary>
		/// Repeatedly recomputes counts and moves the first table with no pending references of
		/// either kind into sortedList. The break is needed because the list changes inside the
		/// foreach; the loop ends when no table qualifies.
		/// </summary>
		private bool FindWithNoRequiredForeignKey()
		{
			bool foundAny = false;
			bool found;
			do
			{
				sortAll();
				found = false;
				foreach (TableOrderItem item in allTables)
				{
					if (item.CountForeignKeysRequired == 0 && item.CountForeignKeysOptional == 0)
					{
						sortedList.Add(item);
						allTables.Remove(item);
						found = true;
						foundAny = true;
						break;
					}
				}
			} while (found == true);
			return foundAny;
		}

		/// <summary>
		/// Called when no table is free; moves the lowest-counter table that lies on a reference
		/// cycle, or returns false when none does.
		/// </summary>
		public bool AddCyclicTable()
		{
			sortAll();
			foreach (TableOrderItem item in allTables)
			{
				if (item.ForceCyclic)
				{
					sortedList.Add(item);
					allTables.Remove(item);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Alternates both steps until neither moves a table. For example, with A requiring B, B is
		/// moved first, then A's count drops to 0 and it follows, giving B, A.
		/// </summary>
		public List<bbDBSTable> Sort()
		{
			bool again;
			do
			{
				again = FindWithNoRequiredForeignKey();
				again |= AddCyclicTable();
			} while (again);

			// Tables remain when they reference a table outside the constructor's list: their
			// count never reaches 0 and no cycle leads back to them.
			if (allTables.Count > 0) throw new Exception(bbDBI.Text._ExceptionCannotResolvePrimaryAndForeignKeyDependencies);

			List<bbDBSTable> sorted = new List<bbDBSTable>();

			// Insertion order is the result, so referenced tables precede referencing ones except
			// where a cycle forced a choice.
			foreach (TableOrderItem item in sortedList) sorted.Add(item.Table);

			return sorted;
		}
	}
}
