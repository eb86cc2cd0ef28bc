namespace lornerex.DBII
{
    /// <summary>
    /// Firebird database. This build carries no Firebird client library, so the connection string
    /// is built but opening, creating or querying the database reports that the client is missing
    /// (the program's jobs use SQL Server, bbDBMS).
    /// </summary>
    public class bbDBFB : bbDB
    {
        private const string NoClient = "Firebird client library is not part of this build.";

        internal bbDBFB(bbDBSVersionInfo VersionInfo)
            : base(VersionInfo)
        {
        }

        public override bbDBSQLDialect Dialect => bbDBSQLDialect.Firebird;

        public override string GetConnectionString(bool HidePassword)
        {
            return "DataSource=" + Server + ";Port=" + Port + ";Database=" + DatabaseName + ";User=" + User
                + ";Password=" + (HidePassword ? "*****" : Password);
        }

        public override bbDBCommander CreateCommander()
        {
            throw new System.NotSupportedException(NoClient);
        }

        protected override string GetServerVersion()
        {
            throw new System.NotSupportedException(NoClient);
        }

        public static void CreateDatabase(string databasePath, string serverUser, string serverPassword, string port)
        {
            throw new System.NotSupportedException(NoClient);
        }
    }
}
