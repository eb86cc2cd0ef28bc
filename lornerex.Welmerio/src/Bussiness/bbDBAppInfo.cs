/*
 * Prepares a database for the application and builds the session object for the signed-in user.
 * CreateDBInfoAndCheckDB initializes the database and then reacts to each reported state.
 * Depending on the state, it runs the version update script, offers a data import or shows the
 * update dialog, re-initializing where needed. It refuses to go on unless the state ends as ok.
 * Only then does it start the connection monitor and call the protected constructor, which logs
 * the user in, loads group and user rights and can install a settings store bound to the new
 * instance. bbDBAppInfoInitializationResult carries that instance back, with a flag telling
 * whether the import replaced the database.
 */
using System;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using lornerex.App;
using System.Transactions;
using lornerex.Welmerio.Forms;
using lornerex.Libs.DB;
using lornerex.DBII;
using lornerex.Libs;
using System.Threading.Tasks;
using System.Security.Principal;
using System.Windows.Forms;

namespace lornerex.Welmerio.Bussiness
{
    /// <summary>
    /// Message texts for this file, each built with an empty second argument.
    /// </summary>
    public static class bbDBAppInfoLNG
    {
        public static bbL strChybaOvereni = new bbL(
            "Nepodařilo se získat Uživatelská práva v databázi.", 
            string.Empty);
        public static bbL strNenalezenVychoziSoubor = new bbL(
            "Nepodařilo se iinicializovat databázi.",
            string.Empty);
        public static bbL strNepodariloSeOverit = new bbL(
            "Nepodařilo se ověřit totožnost uživatele databáze.",
            string.Empty);
        public static bbL strNepodariloSeOveritUzivatele = new bbL(
            "Nepodařilo se ověřit totožnost uživatele databáze.",
            string.Empty);
    }
    /// <summary>
    /// Returned by CreateDBInfoAndCheckDB; LoginChanged becomes true only when the import dialog is
    /// confirmed and supplies a new database object.
    /// </summary>
    public class bbDBAppInfoInitializationResult
    {
        private bool _LoginChanged;
        private bbDBAppInfo _Info;
        public bool LoginChanged
        {
            get { return _LoginChanged; }
            set { _LoginChanged = value; }
        }
        public bbDBAppInfo Info
        {
            get { return _Info; }
            set { _Info = value; }
        }
    }
    /// <summary>
    /// Holds the connected database, the logged-in user and the loaded rights; outside subclasses,
    /// instances come only from CreateDBInfoAndCheckDB, since the constructor is protected.
    /// </summary>
    public class bbDBAppInfo
    {
        private bbDB _Database;
        private bbUZIVATEL _Uzivatel;
        private bbPRAVA_SKUPINY _PravaxSkupiny;
        private bbPRAVA_UZIVATELE _PravaxUzivatele;
        private milaBexMode _mode;
        /// <summary>
        /// These initial values are always replaced by the constructor, which reads the versions
        /// and ID from the database it is given.
        /// </summary>
        private string _Version = BBVersion.Version.ApplicationVersionText;
        private string _DBVersion = BBVersion.Version.DollyVersionText;
        private string _DBVersionNumber = BBVersion.Version.DollyDatabaseDecVersion;
        private string _DBID = bbConstants.bbDatabase.WelmerioID;
        private string _DBFile = string.Empty;

        public bbDB Database
        {
            get { return _Database; }
        }
        public bbUZIVATEL Uzivatel
        {
            get { return _Uzivatel; }
            set { _Uzivatel = value; }
        }
        public bbPRAVA_SKUPINY PravaxSkupiny
        {
            get { return _PravaxSkupiny; }
            set { _PravaxSkupiny = value; }
        }
        public bbPRAVA_UZIVATELE PravaxUzivatele
        {
            get { return _PravaxUzivatele; }
            set { _PravaxUzivatele = value; }
        }
        /// <summary>
        /// Reads through the loaded group rights, so PravaxSkupiny must be set before this is used.
        /// </summary>
        public bbSKUPINA Skupina
        {
            get { return _PravaxSkupiny.Skupina; }
        }
        public String Version
        {
            get { return _Version; }
        }
        public String DBVersion
        {
            get { return _DBVersion; }
        }
        public String DBVersionNumber
        {
            get { return _DBVersionNumber; }
        }
        public String DBID
        {
            get { return _DBID; }
            set { _DBID = value; }
        }
        public String DBFile
        {
            get { return _DBFile; }
        }
        public milaBexMode Mode
        {
            get { return _mode; }
        }
        protected bbDBAppInfo(bbDB database, milaBexMode mode, string version, bool updateDataStorage)
        {
            _mode = mode;
            _Version = version;
            _DBID = database.DBID;
            _DBVersion = database.Version.ToString();
            _DBVersionNumber = database.Version.DatabaseVersion.ToString();
            // For example, server "srv" and database "welmerio" give "srv:welmerio".
            this._DBFile = database.Server + ":" + database.DatabaseName;
            using (bbDBCommander C = database.CreateCommander())
            {
                // With OS authentication and no application user, the current Windows account name
                // becomes the user. It is checked or created first, then stored in
                // database.AppUser so the Login call below uses it.
                if (database.UseOSAuthentication && String.IsNullOrEmpty(database.AppUser))
                {
                    string userName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                    bbUZIVATEL.CheckOrCreateOSUser(C, userName);
                    database.AppUser = userName;

                }
                // Login returning null means the credentials were not accepted; that case throws
                // below.
                bbUZIVATEL zizp = bbUZIVATEL.Login(C, database.AppUser, database.AppPassword);
                if (zizp != null)
                {
                    this._Database = database;
                    this._Uzivatel = zizp;
                    // Group inheritance is updated for the user's group before that group's rights
                    // are loaded.
                    bbSKUPINA.UpdateInheritence(C, zizp.ID_SKUPINA);
                    this._PravaxSkupiny = bbPRAVA_SKUPINY.Load(C, zizp.ID_SKUPINA);
                    this._PravaxUzivatele = bbPRAVA_UZIVATELE.Load(C, zizp.ID_UZIVATEL);
                    if (updateDataStorage)
                    {
                        // Replaces the global settings storage with one bound to this instance, so
                        // it happens only after login and rights loading have succeeded.
                        bbApp.Settings.DataIO = new bbAppSettingsWelmerioDBIO(this);
                    }
                }
                else
                {
                    throw new Exception(bbDBAppInfoLNG.strNepodariloSeOverit);
                }
            }
        }

        /// <summary>
        /// Picks the update script by SQL dialect: Firebird and MSSQL each have one, and any other
        /// dialect throws.
        /// </summary>
        public static String GetDatabaseUpdateScript(bbDB database)
        {
            if (database.Dialect == bbDBSQLDialect.Firebird)
            {
                return DBUpdater.UpdateScript25();
            }
            else if (database.Dialect == bbDBSQLDialect.MSSQL)
            {
                return DBUpdater.UpdateScript2012();
            }
            else
            {
                throw new Exception("Unknown Database dialect");
            }
        }
        /// <summary>
        /// Parses the dialect's update script and hands the parsed result to a modal dialog; the
        /// method returns when the dialog closes.
        /// </summary>
        private static void performDatabaseUpdate(bbDB database)
        {
            bbDBAdminParser _parser;
            _parser = new bbDBAdminParser();
            _parser.Parse(bbDBAppInfo.GetDatabaseUpdateScript(database));
            using (frmDBUpdateVersion frm = new frmDBUpdateVersion(database, _parser))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Its short text labels the progress reporter used during initialization.
        /// </summary>
        public static bbVersionText v001 = new bbVersionText("Inicializace", "");

        public static async Task<bbDBAppInfoInitializationResult> CreateDBInfoAndCheckDB(bbDB database, milaBexMode mode, string version, bool updateDataStorage, bool integrityCheck)
        {
            bbDBAppInfoInitializationResult result = new bbDBAppInfoInitializationResult();
            // One progress reporter is reused by every DatabaseInitialize call below.
            bbAppProgress_ths progress = new bbAppProgress_ths(
                bbDBAppInfo.v001.ShortText, null);

            await database.DatabaseInitialize(progress, bbDB.enInitializationType.CheckVersionAndInitializeObjects, integrityCheck);

            if (database.State == bbDB.enState.unknownDatabase)
            {
                // After the update dialog the database is initialized again, so the state checks
                // below see the new state.
                performDatabaseUpdate(database);
                await database.DatabaseInitialize(progress, bbDB.enInitializationType.CheckVersionAndInitializeObjects, integrityCheck);
            }

            if (database.State == bbDB.enState.badDatabaseID)
            {
                // Only a database whose stored ID equals DollyID may be replaced by an import; any
                // other ID throws before the dialog opens.
                if (database.VersionState.DatabaseID != bbConstants.bbDatabase.DollyID)
                {
                    throw new Exception("Nelze načíst demodata do jiné databáze");
                }
                using (TG_DBIMPORT frm = new TG_DBIMPORT(database))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The imported database replaces the local variable, so every later step
                        // and the returned Info use it.
                        database = frm.DBNew;
                        result.LoginChanged = true;
                    }
                }
                // Runs whether or not the import was confirmed.
                await database.DatabaseInitialize(progress, bbDB.enInitializationType.CheckVersionAndInitializeObjects, integrityCheck);
            }
            // These three states only show the update dialog with no re-initialization after it,
            // so the check below sees the state as the dialog leaves it.
            if ((database.State == bbDB.enState.emptyDatabase) || (database.State == bbDB.enState.needUpdate) || (database.State == bbDB.enState.needUpdateVersion))
            {
                using (TG_DBUPDATE frm = new TG_DBUPDATE(database))
                {
                    frm.ShowDialog();
                }
            }
            // Any state other than ok ends here with an exception, and no monitor is started and
            // no info is created.
            if (database.State != bbDB.enState.ok)
            {
                throw new Exception("Nelze spustit databázi ve stavu " + database.State.ToString() + ".\nZkontrolujte spojení k databázovému serveru.");
            }
            // The monitor starts before login, so it is already running if the constructor then
            // throws.
            database.ConnectionsMonitor.Run();

            result.Info = new bbDBAppInfo(database, mode, version, updateDataStorage);

            return result;
        }
    }
}
