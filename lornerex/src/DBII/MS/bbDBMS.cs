/*
 * Describes a database on Microsoft SQL Server. It reports the MSSQL dialect and builds a
 * SqlClient connection string from the object's settings. It also hands out bbDBMSCommander
 * instances, and GetServerVersion uses one of them to run a query and read the server description.
 */
using Microsoft.Data.SqlClient;

namespace lornerex.DBII.MS
{
	public class bbDBMS : bbDB
	{
		internal bbDBMS( bbDBSVersionInfo VersionInfo )
			: base( VersionInfo )
		{
		}

		/// <summary>
		/// Серверная СУБД
		/// </summary>
		public override bbDBSQLDialect Dialect
		{
			get
			{
				return bbDBSQLDialect.MSSQL;
			}
		}

		/// <summary>
		/// Возвращает строку подключения на основании текущих параметров объекта
		/// </summary>
		public override string GetConnectionString( bool HidePassword )
		{
			// A preset connection string takes priority. When StaticConnectionString differs from
			// the dictionary value it is compared with, it is returned unchanged and none of the
			// settings below are used.
			if( StaticConnectionString != bbDBDictionary.dMSHelper_text() )
				return StaticConnectionString;

			string DB_Source = DatabaseName;
			if( Server != string.Empty )
				DB_Source = Server + bbDBDictionary.dDbmsCommander_TMS_Delim() + DB_Source;

			//2) Получаем пароль...
			string DB_Password = Password;
			// With HidePassword set, a fixed dictionary text replaces the password, so the real
			// password does not appear in the returned string.
			if( HidePassword )
				DB_Password = bbDBDictionary.dDbmsCommander_TMS_PasswordPrefix();

			//3) Создаем коннект...
			SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
			sb.Encrypt = false;
			sb.DataSource = Server;
			sb.InitialCatalog = DatabaseName;
			sb.Pooling = Pooling;
			sb.MultipleActiveResultSets = true;
			sb.IntegratedSecurity = IntegratedSecurity;

			// If the trimmed user name equals the same dictionary value used in the static-string
			// check, integrated security is forced on and no user ID or password is written.
			if( User.Trim() == bbDBDictionary.dMSHelper_text() )
				sb.IntegratedSecurity = true;

			if( !sb.IntegratedSecurity )
			{
				sb.UserID = User;
				sb.Password = DB_Password;
			}

			return sb.ConnectionString;
		}

		/// <summary>
		/// Возвращает версию и характеристики сервера COS
		/// </summary>
		protected override string GetServerVersion()
		{
			using( bbDBCommander cmd = CreateCommander() )
			{
				string sql = bbDBDictionary.dDbframe_v000_v26_10_2014();
				using( bbDBReader reader = cmd.ExecuteReader( sql, null ) )
				{
					bbDBSQLResultRow row = reader.Read();
					// Only the first row is read, and one named column is returned as text. The
					// using blocks dispose the reader and the commander after the value is taken.
					return row.AsString( bbDBDictionary.dDbmsCommander_MIDAS_ApiError_RPC_ERROR_IS_RECOVERABLE() );
				}
			}
		}

		/// <summary>
		/// Создает команду на выполнение запросов
		/// </summary>
		public override bbDBCommander CreateCommander()
		{
			return new bbDBMSCommander( this );
		}
	}
}
