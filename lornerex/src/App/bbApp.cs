/*
 * Holds process-wide application state in the static bbApp class: assemblies registered for
 * reflection, a platform environment that resolves folders and language file paths, and the
 * settings, language, version, database, UI and an opaque context object. A host calls
 * InitializeDesktop or InitializeWeb once. That call moves State from none through initializing to
 * initialized. On the way it loads assemblies, initializes the version and passes its current
 * version number to the environment's Initialize, so language file names can include it. It then
 * connects settings and loads the language. The UI, DB and Context accessors throw until State is
 * initialized, and the three environment subclasses differ only in where the root and data folders
 * come from.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;

namespace lornerex.App
{
    /// <summary>
    /// Keeps a distinct, insertion-ordered list of assemblies; RegisterAssembly drops duplicates.
    /// </summary>
    public class bbAppAssemblies
    {
        private List<System.Reflection.Assembly> assemblies = new();

        /// <summary>
        /// Returns a snapshot array, so callers iterating it are not affected by later
        /// registrations.
        /// </summary>
        public System.Reflection.Assembly[] Get()
        {
            return assemblies.ToArray();
        }

        public void RegisterAssembly(System.Reflection.Assembly a)
        {
            // The lookup is linear in the list size, so two types from the same assembly passed to
            // Load add only one entry.
            if (assemblies.IndexOf(a) == -1)
            {
                assemblies.Add(a);
            }
        }

        /// <summary>
        /// A null array does nothing; each type contributes only its declaring assembly, not the
        /// type itself.
        /// </summary>
        public void Load(Type[] types)
        {
            if (types != null)
            {
                foreach (Type t in types)
                {
                    RegisterAssembly(t.Assembly);
                }
            }
        }

        /// <summary>
        /// Walks every type of every registered assembly in registration order; an exception from
        /// GetTypes or from the action is not caught here and stops the walk.
        /// </summary>
        public void ForeachType(Action<Type> action)
        {
            foreach (var a in Get())
            {
                foreach (var type in a.GetTypes())
                {
                    action(type);
                }
            }
        }
    }

    /// <summary>
    /// Subclass constructors set the identity values, and Initialize fills the folder and language
    /// file paths, so those paths keep their field defaults until Initialize runs.
    /// </summary>
    public abstract class bbAppEnvironment
    {
        protected System.Reflection.Assembly appAssembly;
        public abstract void Initialize(long appVersion);
        public System.Reflection.Assembly AppAssembly { get => appAssembly; }
        public string AppID { get => appID; }
        public string AppFolderName { get => appFolderName; }
        public string AppRootFolder { get => appRootFolder; }
        public string AppFileName { get => appFileName; }
        public string CommonApplicationDataFolder { get => commonApplicationDataFolder; }
        public string UserApplicationDataFolder { get => userApplicationDataFolder; }
        public string UserDocumentsFolder { get => userDocumentsFolder; }
        public virtual string LanguageDefault { get => languageDefault; }
        public virtual string LanguageLocalFileName { get => languageLocalFileName; }
        public virtual string LanguageGlobalFileName { get => languageGlobalFileName; }

        /// <summary>
        /// These defaults come from d.dp helper calls and are overwritten by subclass constructors
        /// and Initialize.
        /// </summary>
        protected string appID = d.dp.큌퀨();
        protected string appFolderName = d.dp.큌큐();
        protected string appRootFolder = d.dp.퀣();
        protected string appFileName = d.dp.퀣();
        protected string commonApplicationDataFolder = d.dp.퀣();
        protected string userApplicationDataFolder = d.dp.퀣();
        protected string userDocumentsFolder = d.dp.퀣();
        protected string languageDefault = d.dp.큌큒();
        protected string languageLocalFileName = d.dp.퀣();
        protected string languageGlobalFileName = d.dp.퀣();
    }

    public class bbAppEnvironmentWinForms : bbAppEnvironment
    {
        /// <summary>
        /// Uses the entry assembly, so its name becomes AppFileName.
        /// </summary>
        public bbAppEnvironmentWinForms(string AppID, string AppFolderName, string LanguageDefault)
        {
            appAssembly = System.Reflection.Assembly.GetEntryAssembly();
            appID = AppID;
            appFolderName = AppFolderName;
            // When BaseDirectory ends in a separator, GetDirectoryName yields that same directory
            // without the trailing separator.
            appRootFolder = System.IO.Path.GetDirectoryName(AppContext.BaseDirectory);
            appFileName = appAssembly.GetName().Name;
            languageDefault = LanguageDefault;
        }

        /// <summary>
        /// The machine-wide, per-user roaming and documents folders each get an AppFolderName
        /// subfolder. The local language file goes under the user data folder and embeds appVersion
        /// in its name, so each version gets its own file, while the global language file sits
        /// beside the executable. Initialize must follow the constructor because it reads
        /// AppFolderName, AppFileName and AppRootFolder.
        /// </summary>
        public override void Initialize(long appVersion)
        {
            commonApplicationDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppFolderName);
            userApplicationDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppFolderName);
            userDocumentsFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), AppFolderName);
            languageDefault = LanguageDefault;
            languageLocalFileName = System.IO.Path.Combine(UserApplicationDataFolder, AppFileName + d.dp.큅퀞() + appVersion.ToString() + d.dp.큅퀶());
            languageGlobalFileName = System.IO.Path.Combine(AppRootFolder, AppFileName + d.dp.큅큄());
        }
    }

    public class bbAppEnvironmentWebCore : bbAppEnvironment
    {
        public bbAppEnvironmentWebCore(string AppID, string AppFolderName, string LanguageDefault)
        {
            appAssembly = System.Reflection.Assembly.GetEntryAssembly();
            appID = AppID;
            appFolderName = AppFolderName;
            appRootFolder = System.IO.Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);
            appFileName = appAssembly.GetName().Name;
            languageDefault = LanguageDefault;
        }

        /// <summary>
        /// Unlike the desktop variant, all three data folders are subfolders of the application
        /// root, and both language files sit directly in that root.
        /// </summary>
        public override void Initialize(long appVersion)
        {
            commonApplicationDataFolder = System.IO.Path.Combine(appRootFolder, d.dp.퀳큨());
            userApplicationDataFolder = System.IO.Path.Combine(appRootFolder, d.dp.큅쿺());
            userDocumentsFolder = System.IO.Path.Combine(appRootFolder, d.dp.큅퀈());
            languageDefault = LanguageDefault;
            languageLocalFileName = System.IO.Path.Combine(appRootFolder, AppFileName + d.dp.큅퀞() + appVersion.ToString() + d.dp.큅퀶());
            languageGlobalFileName = System.IO.Path.Combine(appRootFolder, AppFileName + d.dp.큅큄());
        }
    }

    public class bbAppEnvironmentXamarin : bbAppEnvironment
    {
        /// <summary>
        /// Takes the assembly from the caller instead of the entry assembly; the root is the
        /// current working directory at the time of construction.
        /// </summary>
        public bbAppEnvironmentXamarin(System.Reflection.Assembly appAssembly, string AppID, string AppFolderName, string LanguageDefault)
        {
            this.appAssembly = appAssembly;
            appID = AppID;
            appFolderName = AppFolderName;
            appRootFolder = System.IO.Directory.GetCurrentDirectory();
            appFileName = appAssembly.GetName().Name;
            languageDefault = LanguageDefault;
        }

        /// <summary>
        /// The data folders match the desktop variant, but both language files go in the root
        /// folder rather than the user data folder.
        /// </summary>
        public override void Initialize(long appVersion)
        {
            commonApplicationDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppFolderName);
            userApplicationDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppFolderName);
            userDocumentsFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), AppFolderName);
            languageDefault = LanguageDefault;
            languageLocalFileName = System.IO.Path.Combine(appRootFolder, AppFileName + d.dp.큅퀞() + appVersion.ToString() + d.dp.큅퀶());
            languageGlobalFileName = System.IO.Path.Combine(appRootFolder, AppFileName + d.dp.큅큄());
        }
    }

    /// <summary>
    /// Each getter dereferences bbApp.Environment, so reading before an Initialize call has set the
    /// environment throws NullReferenceException; Name and ID both return AppID.
    /// </summary>
    public class bbAppInfo
    {

        public string Name { get => bbApp.Environment.AppID; }

        public string ID { get => bbApp.Environment.AppID; }

        public string FolderName { get => bbApp.Environment.AppFolderName; }
    }
}

namespace lornerex.App
{
    using System;
    using static d.dp;

    public static class bbApp
    {
        /// <summary>
        /// Makes each individual read or write of state atomic; a check followed by a set is two
        /// separately locked steps.
        /// </summary>
        private static object stateLock = new object();

        public enum enState
        {
            none,
            initializing,
            initialized,
        };

        private static enState state = enState.none;
        public static enState State {
            get
            {
                lock (stateLock)
                {
                    return state;
                }
            }
            set
            {
                lock (stateLock)
                {
                    state = value;
                }
            }
        }

        /// <summary>
        /// Both none and initializing count as not ready; placeInfo is appended to the message so
        /// the exception shows which accessor was reached.
        /// </summary>
        public static void CheckAppState(string placeInfo)
        {
            if (State != enState.initialized)
            {
                throw new Exception(큌쿱() + placeInfo);
            }
        }

        private static bbAppAssemblies assemblies = new();
        public static bbAppAssemblies Assemblies => assemblies;

        private static bbAppSettings settings = new();
        public static bbAppSettings Settings => settings;

        private static bbAppEnvironment appEnvironment = null;
        public static bbAppEnvironment Environment => appEnvironment;

        private static Uri baseUri;

        public static Uri BaseUri => baseUri;

        private static readonly bbCrypto crypto = new();
        public static bbCrypto Crypto => crypto;

        private static readonly bbAppInfo appInfo = new();
        public static bbAppInfo AppInfo => appInfo;

        private static readonly lornerex.App.Server.bbAppServer server = new();

        public static lornerex.App.Server.bbAppServer Server {
            get
            {
                return server;
            }
        }

        private static lornerex.UI.bbUI ui = null;

        public static lornerex.UI.bbUI UI {
            get
            {
                CheckAppState(큌큔());
                return ui;
            }
        }

        /// <summary>
        /// Created with a default language when the type loads, and replaced during initialization
        /// with one built from the environment's LanguageDefault.
        /// </summary>
        private static bbLng lng = new bbLng(큌큒());
        public static bbLng Lng => lng;

        private static bbVersion version = new bbVersion();
        public static bbVersion Version => version;

        static lornerex.DBII.bbDB db = null;

        public static lornerex.DBII.bbDB DB {
            get
            {
                CheckAppState(퀪쿴());
                return db;
            }
            set
            {
                CheckAppState(퀪쿴());
                db = value;
            }
        }

        static bbAppUpdater updater = new bbAppUpdater();
        public static bbAppUpdater Updater {
            get => updater;
        }

        static object context = null;
        /// <summary>
        /// Returns the context stored at initialization, cast to T. With exception false, a missing
        /// or differently typed context yields null instead of throwing; for example,
        /// Context&lt;Uri&gt;(false) returns null when the context is a string.
        /// </summary>
        public static T Context<T>(bool exception = true) where T : class
        {
            CheckAppState(큌퀉());
            T ret = context as T;
            if (ret == null && exception)
            {
                throw new System.Exception(큌쿽() + typeof(T).ToString());
            }
            return ret;
        }

        static ConcurrentDictionary<string, object> properties = new();
        /// <summary>
        /// The setter replaces the whole dictionary, so references obtained earlier keep pointing
        /// at the old one.
        /// </summary>
        public static ConcurrentDictionary<string, object> Properties {
            get
            {
                return properties;
            }
            set
            {
                properties = value;
            }
        }

        /// <summary>
        /// A call made while another is initializing throws. A repeat call after success only
        /// rebuilds the UI around the new window and skips every other step.
        /// </summary>
        public static void InitializeDesktop(bbAppEnvironment environment, lornerex.UI.IbbUIManager window, Type[] assembliesToLoad, object appContext, string[] args = null, string updateWebAddress = "")
        {
            if (State == enState.initializing)
            {
                throw new Exception(큌퀟());
            }
            if (State == enState.initialized)
            {
                ui = new lornerex.UI.bbUI(window);
                return;
            }
            // Order matters here. The version is initialized before the environment because
            // Current.Version feeds the language file names, and the environment is set before lng
            // because lng takes its LanguageDefault. Settings and language loading run last.
            State = enState.initializing;
            Assemblies.Load(assembliesToLoad);

            Version.Initialize();

            appEnvironment = environment;
            Environment.Initialize(Version.Current.Version);
            ui = new lornerex.UI.bbUI(window);
            lng = new bbLng(environment.LanguageDefault);

            context = appContext;

            Settings.Connected();
            lng.InitializeAndLoad();

            // If any earlier step throws, State stays initializing, and every later Initialize
            // call throws.
            State = enState.initialized;
        }

        /// <summary>
        /// A web host has no UI manager: ui is set to null, and a repeat call after success returns
        /// without any change.
        /// </summary>
        public static void InitializeWeb(bbAppEnvironment environment, Type[] assembliesToLoad, object appContext, string[] args = null)
        {
            if (State == enState.initializing)
            {
                throw new Exception(큌퀟());
            }
            if (State == enState.initialized)
            {
                return;
            }
            State = enState.initializing;
            Assemblies.Load(assembliesToLoad);

            Version.Initialize();

            appEnvironment = environment;
            Environment.Initialize(Version.Current.Version);
            // The UI getter then passes its state check and returns null.
            ui = null;
            lng = new bbLng(environment.LanguageDefault);

            context = appContext;

            Settings.Connected();
            lng.InitializeAndLoad();

            State = enState.initialized;
        }

        /// <summary>
        /// UseShellExecute true lets the OS open the file with its associated program, so filename
        /// can be a document or URL as well as an executable; the result can be null when no new
        /// process is started.
        /// </summary>
        public static Process StartProcess(string filename)
        {
            return Process.Start(new ProcessStartInfo { FileName = filename, UseShellExecute = true });
        }
    }
}
