/*
 * Carries out database work on Microsoft SQL Server for a bbDB. It opens SqlClient connections and
 * commands, normalizes parameter values, generates IDs, reads the schema into a
 * bbDBSVersionDatabase, and issues statements that create or drop tables, fields, indexes and
 * foreign keys. Each SQL text is assembled by joining bbDBDictionary fragments with object names,
 * then run through ExecuteSelect, ExecuteReader or ExecuteScript. Schema reading goes from
 * DBSGetDatabaseVersion to DBSGetTables to DBSGetTableVersion, which fills each table with foreign
 * keys, then indexes, then fields. DBSInitializeIdentity uses that description to move the ID
 * generator past the largest existing key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.Data.SqlClient;
using lornerex.App;

namespace lornerex.DBII.MS
{
	public class bbDBMSCommander : bbDBCoreCommander
	{
		public bbDBMSCommander( bbDB db )
			: base( db )
		{
		}

		/// <summary>
		/// Возвращает объектный идентификатор текущей СУБД
		/// </summary>
		public override bbDBSQLDialect Dialect
		{
			get
			{
				return bbDBSQLDialect.MSSQL;
			}
		}

		/// <summary>
		/// Создает коннект для заданной БД и строки подключения
		/// </summary>
		public override IDbConnection CreateConnection( string ConnectionString )
		{
			return new SqlConnection( ConnectionString );
		}

		/// <summary>
		/// Открывает комманду поза коннекта и транзакции
		/// </summary>
		public override IDbCommand OpenCommand( string sql )
		{
			// The command joins the commander's current connection and transaction. Each as-cast
			// yields null when the object is not of the SqlClient type.
			return new SqlCommand( sql, Connection as SqlConnection, Transaction as SqlTransaction );
		}

		/// <summary>
		/// Выполняет препроцессинг значения входного параметра SQL
		/// </summary>
		public override object CheckInputParamValue( Type paramAppType, object paramValue )
		{
			// DateTime values are clamped to the range from 1 Jan 1800 to 1 Jan 9999. Anything
			// earlier becomes null and so DBNull below; for example, DateTime.MinValue is written
			// as NULL.
			if( paramValue != null && paramAppType == typeof( DateTime ) && (DateTime)paramValue < new DateTime( 1800, 1, 1 ) )
				paramValue = null;

			// Dates after 1 Jan 9999 are capped at exactly that date, so 31 Dec 9999 becomes 1 Jan
			// 9999. Values of other application types pass through unchanged.
			if( paramValue != null && paramAppType == typeof( DateTime ) && (DateTime)paramValue > new DateTime( 9999, 1, 1 ) )
				paramValue = new DateTime( 9999, 1, 1 );

			// Null, including a date dropped above, is sent as DBNull.Value, which is how ADO.NET
			// parameters carry SQL NULL.
			if( paramValue == null )
				return DBNull.Value;
			return paramValue;
		}

		/// <summary>
		/// Создает системный параметр запроса
		/// </summary>
		public override IDataParameter CreateDbParameter( Type fieldType )
		{
			// Only DbType is set, mapped from the application field type by ConvertToDbType. The
			// caller fills in name, value and the rest.
			return
				new SqlParameter()
				{
					DbType = ConvertToDbType( fieldType )
				};
		}

		/// <summary>
		/// Создает генератор для текущей БД
		/// </summary>
		public override void DBSCreateGenerator()
		{
			// Runs the dictionary script that sets up the generator that DBSGenerateID reads from.
			ExecuteScript( bbDBDictionary.dDbmsCommander_TMS_DBSCreateGenerator() );
		}

		/// <summary>
		/// Генерирует новый уникальный идентификатор
		/// </summary>
		public override object DBSGenerateID()
		{
			// Runs the generator query and reads the first row's key column as a long. The value
			// is returned boxed as object.
			return ExecuteSelect( bbDBDictionary.dDbmsCommander_TMS_DBSGenerateID(), null, -1 ).FirstRow.AsLong( bbDBDictionary.dSQL_PrimaryKeyWord() );
		}

		/// <summary>
		/// Проверяет БД и все таблицы с первичным ключом INT64(Identity) и корректирует счетчик, 
		///  если есть записи с ИД превышающими текущее значение
		/// </summary>
		public override void DBSInitializeIdentity( bool ifNeedeedOnly )
		{
			// The full schema description is loaded first, which costs one query per table each
			// for foreign keys, indexes and fields before the maximum search starts.
			bbDBSVersionDatabase db = DBSGetDatabaseVersion();

			//Ищем максимальное значение, в таблицах, имеющих ЙУНИ с автоинкрементом...
			long MaxValue = 0;
			// Only tables whose primary key is flagged as numeric identity take part. For each
			// one, a query reads that column's maximum under a fixed result column name.
			foreach( bbDBSVersionTable table in db.Tables )
				if( table.PrimaryKeyFieldOrNull != null && table.PrimaryKeyField.IsNumericIdentity )
				{
					string sql = bbDBDictionary.dDbmsCommander_TMS_DBSInitializeIdentity() + table.PrimaryKeyField.Name + bbDBDictionary.dCorePrefix_from() + table.Name;
					long TempMax = ExecuteSelect( sql, null, 0 ).FirstRow.AsLong( bbDBDictionary.dCommander_Max() );
					// MaxValue starts at 0, so with no qualifying tables the generator is later
					// set to 1000.
					if( TempMax > MaxValue )
						MaxValue = TempMax;
				}

			//Обновляем генератор...
			if( !ifNeedeedOnly )
			{
				// Unconditional mode always resets the generator to the largest found key plus
				// 1000; a maximum of 5230 gives 6230.
				MaxValue += 1000;
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSInitializeIdentity2() + MaxValue.ToString();
				ExecuteScript( sql );
			}
			else
				if( (long)bbDBConvert.ConvertToType( typeof( long ), DBSGenerateID() ) <= MaxValue )
				{
					MaxValue += 1000;
					string sql = bbDBDictionary.dDbmsCommander_TMS_DBSInitializeIdentity2() + MaxValue.ToString();
					ExecuteScript( sql );
				}
		}

		/// <summary>
		/// Возвращает массив имен всех таблиц БД
		/// </summary>
		public override string[] DBSGetTables()
		{
			List<string> list = new List<string>();
			string sql = bbDBDictionary.dDbmsCommander_DBSGetTables();
			// Each result row adds one table name, read as an object name, in the order the query
			// returns them.
			foreach( bbDBSQLResultRow Row in ExecuteSelect( sql, null, 0 ).Rows )
			{
				string TableName = Row.AsObjectName( bbDBDictionary.dCommander_TableName() );
				list.Add( TableName );
			}
			return list.ToArray();
		}

		/// <summary>
		/// Обрабатывает описание таблицы по внешним ключам...
		/// </summary>
		private void DBSGetTableVersionForeignKeys( bbDBSVersionTable table )
		{
			// The query is scoped by database name and table name. Each row yields four object
			// names (key name, referenced table and two field names), passed to AddForeignKey in
			// that order.
			string sql = bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersion() + DB.DatabaseName + bbDBDictionary.dCorePrefix_table_name() + table.Name + bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersion2();
			foreach( bbDBSQLResultRow Row in ExecuteSelect( sql, null, 0 ).Rows )
			{
				string FK_Name = Row.AsObjectName( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersion_KEY_NAME() );
				string FK_RefTable = Row.AsObjectName( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersion_TABLE_NAME() );
				string FK_RefField = Row.AsObjectName( bbDBDictionary.dCommander_FieldName() );
				string FK_RefParentField = Row.AsObjectName( bbDBDictionary.dDbmsCommander_DBSGetTables_InfoSchemaName() );
				table.AddForeignKey( FK_Name, FK_RefTable, FK_RefField, FK_RefParentField );
			}
		}

		/// <summary>
		/// Обрабатывает описание таблицы по описаниям индексов..
		/// </summary>
		private void DBSGetTableVersionIndexes( bbDBSVersionTable table )
		{
			// Index rows are selected by table name only. Each row describes one index, and its
			// key list comes as a single string that goes straight to AddIndex.
			string sql = bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionIndexes() + table.Name + bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionIndexes2();

			foreach( bbDBSQLResultRow Row in ExecuteSelect( sql, null, 0 ).Rows )
			{
				string Info_IndexName = Row.AsObjectName( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionIndexes_IndexName() );
				Row.AsInt( bbDBDictionary.dCorePrefix_unique() );
				string Info_IndexDesc = Row.AsString( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionIndexes_IndexDescription() );
				string Info_IndexKeys = Row.AsObjectName( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionIndexes_IndexKeys() );
				int Info_primary_key = Row.AsInt( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionIndexes_primary_key() );
				int Info_unique = Row.AsInt( bbDBDictionary.dCorePrefix_unique() );
				int Info_UniqueConstraint = Row.AsInt( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionIndexes_unique_key() );

				//1) Определяем тип индекса...
				bbDBSVersionIndexType IndexType = bbDBSVersionIndexType.Index;
				if( Info_unique == 1 ) IndexType = bbDBSVersionIndexType.UniqueIndex;
				if( Info_UniqueConstraint == 1 ) IndexType = bbDBSVersionIndexType.UniqueConstraint;
				if( Info_primary_key == 1 ) IndexType = bbDBSVersionIndexType.PrimaryKey;

				//2) Индекса АСЦ определить нельзя...
				bool Info_Acs = true;

				//3) Имя индекса...
				string IndexName = Info_IndexName;
				// While any object in the table already has this name, the dictionary prefix is
				// prepended again, so a second clash yields the prefix twice. This keeps index
				// names distinct within the table description.
				while( table.FindObject( IndexName, false, false, true ) != null )
					IndexName = bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionIndexes3() + IndexName;

				//4) Добавляем описание индекса...
				table.AddIndex( IndexName, IndexType, Info_Acs, Info_IndexKeys, null );
			}
		}

		/// <summary>
		/// Обрабатывает описание таблицы по полям...
		/// </summary>
		private void DBSGetTableVersionFields( bbDBSVersionTable table )
		{
			string sql = bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields() + DB.DatabaseName + bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields2() + table.Name + bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields3();
			foreach( bbDBSQLResultRow Row in ExecuteSelect( sql, null, 0 ).Rows )
			{
				// The name, type name and nullability text are trimmed, so padded catalog values
				// still match the dictionary strings they are compared with.
				string Field_FIELD_NAME = Row.AsString( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_FIELD_NAME() ).Trim();
				string Field_TYPE_NAME = Row.AsString( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME() ).Trim();
				string Field_IS_NULLABLE = Row.AsString( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_IS_NULLABLE() ).Trim();
				int Field_CHARACTER_MAXIMUM_LENGTH = Row.AsInt( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_CHARACTER_MAXIMUM_LENGTH() );
				int Field_ID = Row.AsInt( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_ID() );
				int Field_PK = Row.AsInt( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_PK() );

				// The type starts as UNKNOWN, and the checks below are separate ifs rather than
				// else-ifs, so if two dictionary names matched, the later assignment would win.
				bbDBSVersionFieldType FieldType = bbDBSVersionFieldType.UNKNOWN;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name1() )
					FieldType = bbDBSVersionFieldType.DOUBLE;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name2() )
					FieldType = bbDBSVersionFieldType.DOUBLE;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name3() )
					FieldType = bbDBSVersionFieldType.FLOAT;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name4() )
					FieldType = bbDBSVersionFieldType.INT64;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name5() )
					FieldType = bbDBSVersionFieldType.INT32;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name6() )
					FieldType = bbDBSVersionFieldType.INT16;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name7() )
					FieldType = bbDBSVersionFieldType.INT16;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name8() )
					FieldType = bbDBSVersionFieldType.DATETIME;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name9() || Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name10() )
					FieldType = bbDBSVersionFieldType.BLOB;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name11() )
					FieldType = bbDBSVersionFieldType.CHAR_ASCII;

				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name12() )
					FieldType = bbDBSVersionFieldType.CHAR;

				// For this variable-length type, the length chooses between bounded and text
				// forms: -1 or more than 4000 gives TEXT_ASCII. For example, 255 gives
				// STRING_ASCII and -1 gives TEXT_ASCII.
				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name13() )
				{
					if( Field_CHARACTER_MAXIMUM_LENGTH == -1 || Field_CHARACTER_MAXIMUM_LENGTH > 4000 )
						FieldType = bbDBSVersionFieldType.TEXT_ASCII;
					else
						FieldType = bbDBSVersionFieldType.STRING_ASCII;
				}

				// The same length rule applies here: 4000 stays STRING, while 4001 or -1 becomes
				// TEXT.
				if( Field_TYPE_NAME == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name14() )
				{
					if( Field_CHARACTER_MAXIMUM_LENGTH == -1 || Field_CHARACTER_MAXIMUM_LENGTH > 4000 )
						FieldType = bbDBSVersionFieldType.TEXT;
					else
						FieldType = bbDBSVersionFieldType.STRING;
				}

				// A type still at the enum's zero value stops the whole read with an exception
				// naming the field and its type name. No column is added in that case.
				if( FieldType == 0 )
					throw new Exception( bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Except() + Field_FIELD_NAME + bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Except2() + Field_TYPE_NAME.ToString() );

				// Primary-key status is asked of the table description, which already holds the
				// indexes read before the fields. The nullability argument is IS_NULLABLE compared
				// with the dictionary value for NO, and the length is stored as read.
				table.Fields.Add( new bbDBSVersionField( table, Field_FIELD_NAME, FieldType, table.IsPrimaryKeyField( Field_FIELD_NAME ), Field_IS_NULLABLE == bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_IS_NULLABLE_NO(), Field_CHARACTER_MAXIMUM_LENGTH ) );
			}
		}

		/// <summary>
		/// Обрабатывает описание таблицы...
		/// </summary>
		private void DBSGetTableVersion( bbDBSVersionTable table )
		{
			// Indexes are put on the table before fields are added, so the per-field primary-key
			// question and the index name clash check both run against a table that already has
			// its indexes and no fields yet.
			DBSGetTableVersionForeignKeys( table );
			DBSGetTableVersionIndexes( table );
			DBSGetTableVersionFields( table );
		}

		/// <summary>
		/// Возвращает описание БД
		/// </summary>
		public override bbDBSVersionDatabase DBSGetDatabaseVersion()
		{
			//1) Заносим в описание все обнаруженные таблицы...
			bbDBSVersionDatabase result = new bbDBSVersionDatabase();

			//1) Получаем имена таблиц...
			string[] tables = DBSGetTables();
			// All table entries are created first, then each is filled by DBSGetTableVersion with
			// its own queries.
			foreach( string TableName in tables )
				result.Tables.Add( new bbDBSVersionTable( TableName ) );

			//2) Получаем версии для каждой таблицы...
			foreach( bbDBSVersionTable tableDescr in result.Tables )
				DBSGetTableVersion( tableDescr );

			//3) Считываем информацию о версии самой БД...
			try
			{
				// The database ID and schema version (default -1) come from system info. Any
				// exception is swallowed, so a database without that info still returns a
				// description with these properties left as initialized.
				result.DatabaseID = bbSYS_INFO.GetValue( this, bbDBDictionary.dSQL_PrimaryKeyWord(), bbDBDictionary.dDbmsCommander_TMS_DBSGetDatabaseVersion_default() );
				result.DatabaseVersion = bbSYS_INFO.GetValueLong( this, bbDBDictionary.dCorePrefix_SYS_DBVERSION(), -1 );
			}
			catch
			{
			}

			//5) Возвращаем результат...
			return result;
		}

		/// <summary>
		/// Преобразует описание поля в его определение соответствующее типу
		/// </summary>
		public string DBSFieldTypeToScript( bbDBSVersionField field )
		{
			// Bounded character types need a length from 1 to 4000, which is placed between a type
			// prefix and a closing fragment. CHAR with length 10 yields prefix, "10", suffix; a
			// length of 0, a negative length or 4001 throws with the field's text.
			if( field.DataType == bbDBSVersionFieldType.CHAR_ASCII )
			{
				if( field.Length <= 0 || field.Length > 4000 )
					throw new Exception( bbDBDictionary.dCommander_ERR_FIELD_LENGTH() + field.ToString() );
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_CHAR_ASCII() + field.Length.ToString() + bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name14_2();
			}

			if( field.DataType == bbDBSVersionFieldType.CHAR )
			{
				if( field.Length <= 0 || field.Length > 4000 )
					throw new Exception( bbDBDictionary.dCommander_ERR_FIELD_LENGTH() + field.ToString() );
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_CHAR() + field.Length.ToString() + bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name14_2();
			}

			if( field.DataType == bbDBSVersionFieldType.STRING_ASCII )
			{
				if( field.Length <= 0 || field.Length > 4000 )
					throw new Exception( bbDBDictionary.dCommander_ERR_FIELD_LENGTH2() + field.ToString() );
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_STRING_ASCII1() + field.Length.ToString() + bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name14_2();
			}

			if( field.DataType == bbDBSVersionFieldType.STRING )
			{
				if( field.Length <= 0 || field.Length > 4000 )
					throw new Exception( bbDBDictionary.dCommander_ERR_FIELD_LENGTH2() + field.ToString() );
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_STRING() + field.Length.ToString() + bbDBDictionary.dDbmsCommander_TMS_DBSGetTableVersionFields_Field_TYPE_NAME_Name14_2();
			}

			// Text, numeric, date and blob types map to a fixed fragment with no length. A
			// DataType that matches none of the branches reaches the throw at the end.
			if( field.DataType == bbDBSVersionFieldType.TEXT_ASCII )
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_TEXT_ASCII();

			if( field.DataType == bbDBSVersionFieldType.TEXT )
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_TEXT();

			if( field.DataType == bbDBSVersionFieldType.INT16 )
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_INT16();

			if( field.DataType == bbDBSVersionFieldType.INT32 )
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_INT32();

			if( field.DataType == bbDBSVersionFieldType.INT64 )
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_INT64();

			if( field.DataType == bbDBSVersionFieldType.FLOAT )
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_FLOAT();

			if( field.DataType == bbDBSVersionFieldType.DOUBLE )
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_DOUBLE();

			if( field.DataType == bbDBSVersionFieldType.DATETIME )
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_DATETIME();

			if( field.DataType == bbDBSVersionFieldType.BLOB )
				return bbDBDictionary.dDbmsCommander_TMS_DBSFieldTypeToScript_BLOB();

			throw new Exception( bbDBDictionary.dCommander_TOWN() + field.DataType.ToString() );
		}

		/// <summary>
		/// Возвращает скрипт, для установки признака обязательности заполнения поля
		/// </summary>
		public string DBSFieldNullToScript( bbDBSVersionField field )
		{
			// EnableNull picks one of two dictionary fragments. The result is appended directly
			// after the type fragment in create and alter statements.
			if( field.EnableNull )
				return bbDBDictionary.dMSHelper_text();
			else
				return bbDBDictionary.dMSHelper_t();
		}

		/// <summary>
		/// Создает новую таблицу по ее описанию...
		/// </summary>
		public override void DBSCreateTable( bbDBSVersionTable table )
		{
			StringBuilder sb = new StringBuilder();
			// The statement is a header with the table name, then each field as name, separator,
			// type fragment and null fragment, then a closing fragment.
			sb.Append( bbDBDictionary.dDbmsCommander_TMS_DBSCreateTable() + table.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateTable2() );

			bool FirstField = true;
			foreach( bbDBSVersionField field in table.Fields )
			{
				// The separator goes before every field except the first, so three fields produce
				// exactly two separators.
				if( FirstField )
					FirstField = false;
				else
					sb.Append( bbDBDictionary.dMSHelper_x0020() );
				sb.Append( field.Name + bbDBDictionary.dMSHelper_x0020original() );
				sb.Append( DBSFieldTypeToScript( field ) );
				sb.Append( DBSFieldNullToScript( field ) );
			}
			sb.Append( bbDBDictionary.dDbmsCommander_TMS_DBSCreateTable3() );

			string sql = sb.ToString();
			ExecuteScript( sql );
		}

		/// <summary>
		/// Удаляет заданную таблицу...
		/// </summary>
		public override void DBSDropTable( bbDBSVersionTable table )
		{
			string sql = bbDBDictionary.dDbmsCommander_DBSDropTable() + table.Name;
			ExecuteScript( sql );
		}


		/// <summary>
		/// Возвращает список полей, целиком разделенных запятыми: json_list может быть пустым 
		/// и тогда функция вернет empty string.
		/// </summary>
		private string DBSGetListOfFields( List<string> json_list )
		{
			// Starts from a dictionary value and adds a separator only between names, so [A, B, C]
			// becomes A, separator, B, separator, C.
			string result = bbDBDictionary.dMSHelper_text();
			bool EnableComma = false;
			foreach( string FieldName in json_list )
			{
				if( EnableComma )
					result += bbDBDictionary.dMSHelper_x0020();

				result += FieldName;

				EnableComma = true;
			}
			return result;
		}

		/// <summary>
		/// Создает индекс в БД
		/// </summary>
		public override void DBSCreateIndex( bbDBSVersionIndex index )
		{
			// PrimaryKey and UniqueConstraint are built as statements that start from the table
			// name. UniqueIndex and Index start from the index name and name the table afterwards.
			// All four end with the closing fragment that DBSCreateTable uses.
			if( index.IndexType == bbDBSVersionIndexType.PrimaryKey )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + index.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex2() + index.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex3() + DBSGetListOfFields( index.Fields ) + bbDBDictionary.dDbmsCommander_TMS_DBSCreateTable3();
				ExecuteScript( sql );
				return;
			}

			if( index.IndexType == bbDBSVersionIndexType.UniqueConstraint )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + index.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex4() + index.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex5() + DBSGetListOfFields( index.Fields ) + bbDBDictionary.dDbmsCommander_TMS_DBSCreateTable3();
				ExecuteScript( sql );
				return;
			}

			if( index.IndexType == bbDBSVersionIndexType.UniqueIndex )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex6() + index.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex7() + index.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex10() + DBSGetListOfFields( index.Fields ) + bbDBDictionary.dDbmsCommander_TMS_DBSCreateTable3();
				ExecuteScript( sql );
				return;
			}

			if( index.IndexType == bbDBSVersionIndexType.Index )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex8() + index.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex7() + index.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex10() + DBSGetListOfFields( index.Fields ) + bbDBDictionary.dDbmsCommander_TMS_DBSCreateTable3();
				ExecuteScript( sql );
				return;
			}

			// Any other index type throws, and nothing is executed.
			throw new Exception( bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex9() + index.IndexType.ToString() );
		}

		/// <summary>
		/// Удаляет индекс из БД
		/// </summary>
		public override void DBSDropIndex( bbDBSVersionIndex index )
		{
			// Dropping mirrors creation: the two constraint kinds are removed by name through a
			// table-based statement. UniqueIndex and Index share one statement that names the
			// index and then the table.
			if( index.IndexType == bbDBSVersionIndexType.PrimaryKey )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + index.ParentTable.Name + bbDBDictionary.dMSHelper_DROP() + index.Name;
				ExecuteScript( sql );
				return;
			}

			if( index.IndexType == bbDBSVersionIndexType.UniqueConstraint )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + index.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSDropIndex() + index.Name;
				ExecuteScript( sql );
				return;
			}

			if( index.IndexType == bbDBSVersionIndexType.UniqueIndex )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSDropIndex2() + index.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex7() + index.ParentTable.Name;
				ExecuteScript( sql );
				return;
			}

			if( index.IndexType == bbDBSVersionIndexType.Index )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSDropIndex2() + index.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex7() + index.ParentTable.Name;
				ExecuteScript( sql );
				return;
			}

			throw new Exception( bbDBDictionary.dCommander_TMS_DBSDropIndexErr() + index.IndexType.ToString() );
		}

		/// <summary>
		/// Создает внешний ключ по заданному описанию
		/// </summary>
		public override void DBSCreateForeignKey( bbDBSVersionForeignKey fk )
		{
			// Builds a single-column foreign key from the local field, referenced table and
			// referenced field. It reuses DBSCreateIndex's leading fragment and closing fragment.
			string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + fk.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex2() + fk.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateForeignKey() + fk.FieldName + bbDBDictionary.dDbmsCommander_TMS_DBSUpdateDatabase_table_table_name_v() + fk.ForeignTableName + bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex10() + fk.ForeignTableFieldName + bbDBDictionary.dDbmsCommander_TMS_DBSCreateTable3();
			ExecuteScript( sql );
		}

		/// <summary>
		/// Удаляет внешний ключ
		/// </summary>
		public override void DBSDropForeignKey( bbDBSVersionForeignKey fk )
		{
			// Uses the same drop fragment as the primary-key branch of DBSDropIndex and removes
			// the constraint by name.
			string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + fk.ParentTable.Name + bbDBDictionary.dMSHelper_DROP() + fk.Name;
			ExecuteScript( sql );
		}

		/// <summary>
		/// Создает новое поле в конце таблицы
		/// </summary>
		public override void DBSCreateField( bbDBSVersionField field, bool createNOT_NULL )
		{
			// With createNOT_NULL false, the column is added with its type only and no null
			// fragment; DBSSetNOT_NULL can apply nullability afterwards.
			if( createNOT_NULL )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + field.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateField() + field.Name + bbDBDictionary.dMSHelper_x0020original() + DBSFieldTypeToScript( field ) + DBSFieldNullToScript( field );
				ExecuteScript( sql );
			}
			else
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + field.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSCreateField() + field.Name + bbDBDictionary.dMSHelper_x0020original() + DBSFieldTypeToScript( field );
				ExecuteScript( sql );
			}
		}

		/// <summary>
		/// Обновляет описание существующего поля с учетом NOT_NULL признака...
		/// </summary>
		public override void DBSSetNOT_NULL( bbDBSVersionField field )
		{
			// Before a field is made non-nullable, a count query runs. A positive count throws an
			// exception naming the field and the table, and the column is left unaltered.
			if( !field.EnableNull )
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSSetNOT_NULL() + field.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSSetNOT_NULL2() + field.Name + bbDBDictionary.dDbmsCommander_TMS_DBSSetNOT_NULL3();
				using( bbDBReader reader = ExecuteReader( sql, null ) )
				{
					if( reader.Read().AsLong( bbDBDictionary.dCommander_RecordsCount() ) > 0 )
						throw new Exception( bbDBDictionary.dCommander_TMS_DBSSetNOT_NULL4() + field.Name + bbDBDictionary.dCommander_TMS_DBSSetNOT_NULL5() + field.ParentTable.Name + bbDBDictionary.dCommander_TMS_DBSSetNOT_NULL6() );
				}

				// Only after the check passes is the column altered with both its type and null
				// fragment. The else branch alters it with the type alone.
				sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + field.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSSetNOT_NULL6() + field.Name + bbDBDictionary.dMSHelper_x0020original() + DBSFieldTypeToScript( field ) + DBSFieldNullToScript( field );
				ExecuteScript( sql );
			}
			else
			{
				string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + field.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSSetNOT_NULL6() + field.Name + bbDBDictionary.dMSHelper_x0020original() + DBSFieldTypeToScript( field );
				ExecuteScript( sql );
			}
		}

		/// <summary>
		/// Удаляет поле из таблицы
		/// </summary>
		public override void DBSDropField( bbDBSVersionField field )
		{
			string sql = bbDBDictionary.dDbmsCommander_TMS_DBSCreateIndex() + field.ParentTable.Name + bbDBDictionary.dDbmsCommander_TMS_DBSDropField() + field.Name;
			ExecuteScript( sql );
		}

		/// <summary>
		/// Static version text built from two dictionary values.
		/// </summary>
		public static bbVersionText v000 = new bbVersionText(bbDBDictionary.dDbmsCommander_v000_2024_07_08(), bbDBDictionary.dDbmsCommander_v000_v1980_13_09());
	}
}
