/*
 * Abstract base for a connection to one application database. Concrete server classes supply the
 * SQL dialect, the connection string, command creation and the server version query, while this
 * class holds the connection settings, the shared structure model and the administration helpers.
 * The static factory methods fill in the settings, can create a missing database, and then query
 * the server version. DatabaseInitialize runs after opening: it checks the stored version through
 * Administration, can update it, runs the version's object initialization, and maps the outcome to
 * State. The app credentials, the OS authentication flag and the final State assignment are all
 * guarded by a private lock.
 */
using lornerex.App;
using lornerex.DBII.MS;
using d;
using System.Runtime.CompilerServices;

namespace lornerex.DBII;

public abstract class bbDB
{
    /// <summary>
    /// Selects which steps DatabaseInitialize runs. The Update values allow a version update when
    /// the check reports an empty database or one needing an update. The InitializeObjects values
    /// run the version's InitializeDatabase once the version is ok. UpdateVersionOnly and
    /// CheckVersionOnly never initialize objects.
    /// </summary>
    public enum enInitializationType
    {
        CheckVersionAndInitializeObjects = 0,
        UpdateVersionAndInitializeObjects = 1,
        UpdateVersionOnly = 2,
        CheckVersionOnly = 3,
    }
    // .................................................

    public enum enState
    {
        /// <summary>
        /// Values 0 to 6 mirror the bbDBSVersionState of the same name one to one;
        /// DatabaseInitialize splits the ok version state into needInitialize or ok.
        /// </summary>
        unknown = 0,
        emptyDatabase = 1,
        unknownDatabase = 2,
        badDatabaseID = 3,
        lowerDatabaseVersion = 4,
        needUpdate = 5,
        needUpdateVersion = 6,
        /// <summary>
        /// The version is ok but InitializeDatabase did not run, e.g. after UpdateVersionOnly or
        /// CheckVersionOnly.
        /// </summary>
        needInitialize = 7,
        ok = 8
    }
    // .................................................

    private object _lock = new();    // USE FOR LOCKING PURPOSES
    // .................................................

    private static readonly bbAppProgress_ths _log = new bbAppProgress_ths(dp.퀪쿴(), null);
    /// <summary>
    /// A single static progress logger shared by every instance and subclass.
    /// </summary>
    public static bbAppProgress_ths LOG => _log;
    // .................................................

    private bbDBSVersionInfo _version; // POSTAVKE BAZE PODATAKA
    /// <summary>
    /// Reset to unknown at the start of each DatabaseInitialize, then replaced by the result of
    /// Administration.VersionCheck.
    /// </summary>
    private bbDBSVersionStateInfo _versionState = new bbDBSVersionStateInfo(bbDBSVersionState.unknown, null); // STANJE BAZE PODATAKA
    /// <summary>
    /// Set only after the version's InitializeDatabase completes; decides whether an ok version
    /// maps to needInitialize or ok.
    /// </summary>
    private bool _initialized = false; // TRUE AKO JE IZVRŠEN InitializeDatabase
    private enState _state = enState.unknown; // STANJE BAZE PODATAKA
    /// <summary>
    /// Taken from the bbDBS registry, so instances opened with the same DatabaseID and
    /// DatabaseVersion share one structure object.
    /// </summary>
    private bbDBSDatabase _structure; // bbDBS CONFIG BAZE PODATAKA
    private bbDBStatistics _statistics = new bbDBStatistics(); // STATISTIČKE VRIJEDNOSTI IZ BAZE PODATAKA
    private bbDBAdministration _administration; // ADMINISTRACIJA BAZE
    private bbgSYS_CONN_Monitor _connectionsMonitor; // MANIPULACIJA STANJIMA KONEKCIJA U BAZI PODATAKA
    private string _dbId = dp.퀎(); // DBID
    private string _serverVersion = dp.큦(); // DATABASE VERSION
    private string _server = string.Empty; // SERVER
    private string _databaseName = string.Empty; // DATABASE NAME / PATH
    private bool _pooling = true; // POOLING
    private string _user = dp.퀪퀤(); // DATABASE USER
    private string _password = dp.퀪퀲(); // DATABASE PASSWORD
    private string _port = dp.퀪퀷(); // SERVER PORT
    private string _staticConnectionString = dp.퀣(); // INITIAL CONNECTION STRING
    /// <summary>
    /// Only DatabaseOpenMSSQL sets this; the Firebird factory leaves it false.
    /// </summary>
    private bool _integratedSecurity = false; // "Integrated Security=SSPI;" - WINDOWS USER
    private bool _useOSAuthentication = false;
    private string _appUser = string.Empty; // APP UNIQUE USER
    private string _appPassword = string.Empty; // APP UNIQUE PASS

    public abstract bbDBSQLDialect Dialect { get; }
    public abstract string GetConnectionString(bool HidePassword);
    public abstract bbDBCommander CreateCommander();
    /// <summary>
    /// The factories call this right after filling in the settings, so a bad server, path or
    /// credential usually surfaces here.
    /// </summary>
    protected abstract string GetServerVersion();
    // .................................................

    internal bbDB(bbDBSVersionInfo a)
    {
        // The version must be set before the structure lookup. Building the structure scans the
        // version's assembly by reflection, and bbDBS.GetDatabase does that only once per
        // DatabaseID and version.
        _version = a;
        _versionState = new bbDBSVersionStateInfo(bbDBSVersionState.unknown, null);
        _structure = bbDBS.GetDatabase(_version);
        _administration = new bbDBAdministration(this);
        _connectionsMonitor = new bbgSYS_CONN_Monitor(this);
    }
    /// <summary>
    /// The settings are assigned through an object initializer after the base constructor has run;
    /// only the server name is trimmed.
    /// </summary>
    public static bbDB DatabaseOpenFirebird(bbDBSVersionInfo version, string server = "", string serverUser = "sysdba", string serverPassword = "", string port = "3050", string databasePath = @"c:\DB\fbdatabase.fdb", bool createDatabaseIfNotExists = false)
    {
        bbDBFB fB = new bbDBFB(version)
        {
            _server = server.Trim(),
            _user = serverUser,
            _password = serverPassword,
            _port = port,
            _databaseName = databasePath
        };
        // The comparison uses the untrimmed server argument. When it matches, creation is allowed,
        // and no file exists at the path, the database file is created before the version query.
        if (server == dp.퀣() & createDatabaseIfNotExists && !File.Exists(databasePath))
        {
            bbDBFB.CreateDatabase(databasePath, serverUser, serverPassword, port);
        }
        // Any failure here propagates to the caller; the Firebird path has no retry.
        fB._serverVersion = fB.GetServerVersion();
        return fB;
    }
    // .................................................

    public static bbDB DatabaseOpenMSSQL(bbDBSVersionInfo version, string server, bool integratedSecurity = false, string serverUser = "sa", string serverPassword = "", string databaseName = "DATABASE", bool createDatabaseIfNotExists = false)
    {
        bbDBMS bbDBMS = new bbDBMS(version);
        bbDBMS._server = server;
        bbDBMS._user = serverUser;
        bbDBMS._password = serverPassword;
        bbDBMS._databaseName = databaseName;
        bbDBMS._integratedSecurity = integratedSecurity;
        // Built with the password hidden, before any change of the database name, so the error
        // message below shows the original target.
        string connectionString = bbDBMS.GetConnectionString(true);
        try
        {
            // A failure here is treated as a possibly missing database.
            bbDBMS._serverVersion = bbDBMS.GetServerVersion();
        }
        catch (Exception ex)
        {
            try
            {
                if (createDatabaseIfNotExists)
                {
                    // Temporarily switches to another database name so the commander can connect
                    // without the target database. It then runs a script built from a prefix plus
                    // the target name, restores the name and retries the version query.
                    bbDBMS._databaseName = dp.퀪퀽();
                    using (bbDBCommander bbDBCommander = bbDBMS.CreateCommander())
                    {
                        bbDBCommander.ExecuteScript(dp.퀪퀎() + databaseName);
                    }

                    bbDBMS._databaseName = databaseName;
                    bbDBMS._serverVersion = bbDBMS.GetServerVersion();
                }
            }
            catch (Exception ex2)
            {
                // The message combines the first error, the connection string with the password
                // hidden, and the second error; neither exception is attached as an inner
                // exception.
                throw new Exception(dp.퀪퀆() + ex.Message + dp.퀪퀂() + connectionString + dp.퀪큞() + ex2.Message);
            }
        }

        return bbDBMS;
    }
    // .................................................

    public bbDBSVersionInfo Version => _version;
    // .................................................

    public bbDBSVersionStateInfo VersionState => _versionState;
    // .................................................

    public enState State => _state;
    // .................................................

    public async Task DatabaseInitialize(bbAppProgress_ths prg, enInitializationType initializationType, bool integrityCheck = false)
    {
        // If any later step throws, the instance is left with State unknown and not initialized.
        _initialized = false;
        _versionState = new bbDBSVersionStateInfo(bbDBSVersionState.unknown, null);
        _state = enState.unknown;
        _versionState = Administration.VersionCheck();
        if (initializationType == enInitializationType.UpdateVersionOnly || initializationType == enInitializationType.UpdateVersionAndInitializeObjects)
        {
            // Only these three states are updated. unknownDatabase, badDatabaseID and
            // lowerDatabaseVersion are left untouched and reported as they are. The check is
            // repeated so the later steps see the state after the update.
            if (_versionState.State == bbDBSVersionState.empty || _versionState.State == bbDBSVersionState.needUpdate || _versionState.State == bbDBSVersionState.needUpdateVersion)
            {
                Administration.VersionUpdate(prg);
                _versionState = Administration.VersionCheck();
            }
        }
        // Example: UpdateVersionOnly on an empty database updates it, the re-check gives ok,
        // InitializeDatabase is skipped, and State ends as needInitialize.
        if ((initializationType == enInitializationType.CheckVersionAndInitializeObjects || initializationType == enInitializationType.UpdateVersionAndInitializeObjects) && _versionState.State == bbDBSVersionState.ok)
        {
            using bbDBCommander cmd = CreateCommander();
            await _version.InitializeDatabase(cmd);
            _initialized = true;
        }
        // Runs for any ok version, whether or not objects were initialized.
        if (_versionState.State == bbDBSVersionState.ok & integrityCheck)
        {
            Administration.IntegrityCheck();
        }
        // Each version state maps to one State. A version state not listed here leaves the unknown
        // set at the start.
        lock (_lock)
        {
            if (_versionState.State == bbDBSVersionState.unknown)
            {
                _state = enState.unknown;
            }
            if (_versionState.State == bbDBSVersionState.empty)
            {
                _state = enState.emptyDatabase;
            }
            if (_versionState.State == bbDBSVersionState.unknownDatabase)
            {
                _state = enState.unknownDatabase;
            }
            if (_versionState.State == bbDBSVersionState.badDatabaseID)
            {
                _state = enState.badDatabaseID;
            }
            if (_versionState.State == bbDBSVersionState.lowerDatabaseVersion)
            {
                _state = enState.lowerDatabaseVersion;
            }
            if (_versionState.State == bbDBSVersionState.needUpdate)
            {
                _state = enState.needUpdate;
            }
            if (_versionState.State == bbDBSVersionState.needUpdateVersion)
            {
                _state = enState.needUpdateVersion;
            }
            if (_versionState.State == bbDBSVersionState.ok)
            {
                if (!_initialized)
                {
                    _state = enState.needInitialize;
                }
                else
                {
                    _state = enState.ok;
                }
            }
        }
    }
    // .................................................

    private static bool _DEBUG = false;
    public static bool DEBUG
    {
        get
        {
            return _DEBUG;
        }
        set
        {
        }
    }
    // .................................................

    private static bool _QuerySTATISTICS = false;
    /// <summary>
    /// A static flag, so it applies to every database instance at once.
    /// </summary>
    public static bool QuerySTATISTICS
    {
        get
        {
            return _QuerySTATISTICS;
        }
        set
        {
            _QuerySTATISTICS = value;
        }
    }
    // .................................................

    private static bool _SQLErrorDebug = false;
    public static bool SQLErrorDebug
    {
        get
        {
            return _SQLErrorDebug;
        }
        set
        {
            _SQLErrorDebug = value;
        }
    }
    // .................................................

    public bbDBSDatabase DatabaseStructure => _structure;
    // .................................................

    public bbDBStatistics Statistics => _statistics;
    // .................................................

    public bbDBAdministration Administration => _administration;
    // .................................................

    public bbgSYS_CONN_Monitor ConnectionsMonitor => _connectionsMonitor;
    // .................................................

    public string DBID => _dbId;
    // .................................................

    public string ServerVersion => _serverVersion;
    // .................................................

    public string Server => _server;
    // .................................................

    public string DatabaseName => _databaseName;
    // .................................................

    public bool Pooling => _pooling;
    // .................................................

    public string User => _user;
    // .................................................

    public string Password => _password;
    // .................................................

    public string Port => _port;
    // .................................................

    public string StaticConnectionString => _staticConnectionString;
    // .................................................

    public bool IntegratedSecurity => _integratedSecurity;
    // .................................................

    public bool UseOSAuthentication
    {
        // Read and written under _lock, like AppUser and AppPassword.
        get
        {
            lock (_lock)
            {
                return _useOSAuthentication;
            }
        }
        set
        {
            lock (_lock)
            {
                _useOSAuthentication = value;
            }
        }
    }
    public string AppUser
    {
        get
        {
            lock (_lock)
            {
                return _appUser;
            }
        }
        set
        {
            lock (_lock)
            {
                _appUser = value;
            }
        }
    }
    // .................................................

    public string AppPassword
    {
        get
        {
            lock (_lock)
            {
                return _appPassword;
            }
        }
        set
        {
            lock (_lock)
            {
                _appPassword = value;
            }
        }
    }
    // .................................................

    public static bbVersionText v01 = new bbVersionText(dp.퀪쿳(), dp.퀪퀞());
    public static bbVersionText v02 = new bbVersionText(dp.퀪퀶(), dp.퀪큄());
    public static bbVersionText v03 = new bbVersionText(dp.퀪쿺(), dp.퀪퀈());
    public static bbVersionText v04 = new bbVersionText(dp.퀪퀀(), dp.퀪퀘());
    public static bbVersionText v05 = new bbVersionText(dp.퀪퀵(), dp.퀪큋());
    // .................................................
}
