/*
 * Keeps the application's license number, key and token in step with a licensing server and with
 * files in per-user and per-machine folders. Start loads the stored number and key, picks a
 * locally stored token, records this run in a run registry, releases seats left by dead runs, and
 * starts a heartbeat loop. Each heartbeat pass runs CheckAsync, then any requested version check,
 * then the disconnect check. Evaluate judges the current token and sets State, Message and
 * MessageCode. For shared offline tokens it first updates a SeatCounter that claims a seat through
 * named Windows mutexes and events. Shared fields are guarded by syncRoot, and the seat counter by
 * seatLock.
 */
using lornerex.App.Server.Licensing_02;
using lornerex.App.Server.Licensing_02.API;
using lornerex.App.Web;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using LegacyApi = lornerex.App.Server.Licensing.API;

namespace 큃
{
    /// <summary>
    /// Holds all license state for one application instance. Public members read it under syncRoot,
    /// while the heartbeat task and the user-facing calls (ActivateAsync, Deactivate,
    /// ImportOfflineTokens) change it.
    /// </summary>
    internal class bbLicensingClient_02
    {
        private const int HeartbeatInterval = 10000;  // Client-Server heartbeat interval (ms)
        private const int FastHeartbeatInterval = 3000;  // (ms)
        private const string LicenseFileName = "license_02";  // license file name
        private readonly bool offline = false; // true = offline
        private const string RunsFolderName = "runs";		// run ID registry folder name
        private readonly string runsFolder; // local app data folder \ runs
        private const string ShutdownFileName = "shutdown.dat";
        private const int ShutdownCallbackTimeout = 5000;  // (ms) = 5 s., wait for the shutdown callback
        private int disconnectTimeout = 0;  // seconds a disconnected session may last before shutdown, if > 0
        private Action shutdownCallback;
        /// <summary>
        /// First UTC time at which EnvironmentInfo.큤().큤() was seen true in an unbroken run of
        /// heartbeat passes. It is reset to null as soon as that value is false again.
        /// </summary>
        private DateTime? disconnectedSince = null;
        private const int SeatWaitTimeout = 1500; // (ms)
        private SeatCounter seatCounter = null;
        /// <summary>
        /// Written under seatLock by UpdateSeatCounter and read under syncRoot by EvaluateToken.
        /// Because the two paths hold different locks, the field is volatile.
        /// </summary>
        private volatile SeatState seatState = SeatState.None;
        private bool seatErrorInfo = false; // error info filled by the seat check
        private readonly string serverUrl; // licensing server URL
        private readonly string appId; // Application ID (license "Product")
        private readonly string accessKey; // License Access Key
        private readonly string appVersion; // App Version
        private readonly string localAppDataFolder; // LocalApplicationData folder
        private readonly string commonAppDataFolder; // CommonApplicationData folder
        private 큚 environment; // Environment info
        private readonly string dataFolder; // data folder in local app data
        private 큅 state;
        private bool deactivated = false; // license deactivated by the user
        private bool offlineToken = false; // token kind is offline
        private bool storedToken = false; // token loaded from / stored in a token file
        private Token_02 currentToken;
        private bbLicenseMessageCode messageCode;
        private ErrorLicenseInfo errorInfo;
        /// <summary>
        /// Created by StartHeartbeat and completed after the first heartbeat pass, whatever its
        /// outcome. It stays null before Start, so both WaitForFirstCheck overloads return false
        /// then.
        /// </summary>
        private TaskCompletionSource<bool> firstCheckCompletion;
        private readonly string licenseFile; // license file (per user)
        private readonly string registeredLicenseFile; // registered license file (per machine)
        private readonly string snapshotFile;
        private bool started = false;
        private const int asl = 3000;
        private const string OfflineTokenFileName = "offline_02"; // offline token file name
        private static readonly TimeSpan RunFileMaxAge = TimeSpan.FromDays(1); // how old a run file may be to still be checked
        private readonly string offlineTokensFolder; // offline tokens folder (common application data folder)
        private readonly string legacyOfflineTokenFile; // offline token file
        private string machineKey = null;
        private const string ProxyAuthMessage = "Proxy server vyžaduje přihlášení. Kontaktujte správce sítě.";
        /// <summary>
        /// Set by RequestCheckAsync, by the CheckRequested setter, or after the first heartbeat
        /// pass. RunRequestedCheckAsync consumes it. fastCheckPending only shortens the next
        /// heartbeat delay and is cleared by the loop.
        /// </summary>
        private bool checkRequested = false;
        private bool fastCheckPending = false;
        /// <summary>
        /// One completion is shared by every caller that requests a check before the heartbeat
        /// consumes the request. RunRequestedCheckAsync completes it and sets it back to null.
        /// </summary>
        private TaskCompletionSource<bool> checkCompletion;
        private Task heartbeatTask;
        /// <summary>
        /// syncRoot guards the license fields and heartbeat bookkeeping. seatLock guards only
        /// seatCounter, so a slow seat counter start or stop never holds the lock that property
        /// readers need.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly object seatLock = new object();
        private volatile string seatError = string.Empty;
        private string registrationParameter = string.Empty;
        /// <summary>
        /// Starts true and is cleared only when a server call succeeds. Calls that fail with a
        /// network error set it back to true.
        /// </summary>
        private bool serverUnreachable = true;
        private string licenseNumber = string.Empty;
        /// <summary>
        /// Stays -1 until EvaluateToken copies the version of a token that passed the license
        /// number and remote checks. CheckVersionAsync compares the server's version against this
        /// value.
        /// </summary>
        private int licenseVersion = -1;
        private string authKey = string.Empty;
        private DateTime utcCredit = DateTime.MinValue;
        private DateTime utcLicenseCredit = DateTime.MinValue;
        private string message = string.Empty;
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        /// <summary>
        /// License number the server refused with error 107. While it equals LicenseNumber,
        /// CheckAsync sets State to 큅.퀪 without any server call; it is compared again once the
        /// number changes.
        /// </summary>
        private string remoteRejectedLicense = string.Empty;
        private static readonly TimeSpan PendingLicenseValidity = TimeSpan.FromDays(7); // pending license number validity
        private static readonly TimeSpan MinRegisteredTokenCredit = TimeSpan.FromDays(3); // a token outside the tokens folder is used only while its credit lasts longer than this

        /// <summary>
        /// Builds a fresh 큚 from 큚.큌() and resolves the platform data folders for folderName. It
        /// passes offline as false, so EnvironmentInfo rebuilds its value on every read.
        /// </summary>
        internal bbLicensingClient_02(string appId, string accessKey, string folderName, string appVersion, string serverUrl) : this(appId, accessKey, appVersion, serverUrl, 큚.큌(), GetLocalDataFolder(folderName), GetCommonDataFolder(folderName), false) { }

        /// <summary>
        /// dataFolder must be assigned before the other paths, because they are built through the
        /// DataFolder property, which reads that field. With it still null, Path.Combine would
        /// throw.
        /// </summary>
        private bbLicensingClient_02(string appId, string accessKey, string appVersion, string serverUrl, 큚 environment, string localFolder, string commonFolder, bool offline) {
            this.appId = appId;
            this.accessKey = accessKey;
            this.appVersion = appVersion;
            this.serverUrl = serverUrl;
            this.environment = environment;
            this.offline = offline;
            localAppDataFolder = localFolder;
            commonAppDataFolder = commonFolder;
            dataFolder = Path.Combine(localFolder, d.dp.퀯퀘());
            licenseFile = Path.Combine(DataFolder, d.dp.퀯퀵());
            snapshotFile = Path.Combine(DataFolder, d.dp.퀯큋());
            // The registered license file sits under the common (per-machine) folder. The per-user
            // licenseFile uses the same sub-folder and file name segments under the local folder.
            registeredLicenseFile = Path.Combine(commonFolder, d.dp.퀯퀘(), d.dp.퀯퀵());
            offlineTokensFolder = Path.Combine(commonFolder, d.dp.퀯쿴());
            legacyOfflineTokenFile = Path.Combine(DataFolder, d.dp.퀯큙());
            runsFolder = Path.Combine(DataFolder, d.dp.퀯퀫());
        }


        // ======================================================================= //
        //  Run ID registry (per LocalAppData + AppID, enumerated by simultaneously
        //  running instances)
        // ======================================================================= //

        // One file per run ID: process ID, process start ticks, session ID

        private string RunFilePath(string runId) {
            // The file name is the run ID plus ".run". ReleaseStaleRunsAsync turns it back into a
            // run ID with GetFileNameWithoutExtension.
            return Path.Combine(runsFolder, runId + ".run");
        }

        /// <summary>
        /// Writes this run's file so other instances sharing the local data folder can tell whether
        /// it is still alive. Every failure is swallowed, so a read-only folder never stops Start.
        /// </summary>
        private void RegisterRun() {
            try {
                큚 a = EnvironmentInfo; // Environment info
                // Without a run ID there is no file name to use, so nothing is recorded.
                if (string.IsNullOrEmpty(a.큃())) {
                    return;
                }
                using Process process = Process.GetCurrentProcess();
                Directory.CreateDirectory(runsFolder);
                string path = RunFilePath(a.큃());
                // Stores three fields: process ID, process start time as UTC ticks, and the value
                // from EnvironmentInfo.큤().큃(). IsSameProcessAlive uses the first two, and the
                // release request uses the third as its SessionId.
                File.WriteAllText(path, $"{process.Id}{d.dp.퀯퀠()}{process.StartTime.ToUniversalTime().Ticks}{d.dp.퀯퀠()}{a.큤().큃()}");
            } catch {
            }
        }

        /// <summary>
        /// Removes this run's file on release. Errors are ignored, because ReleaseStaleRunsAsync
        /// deletes leftover files from dead or day-old runs anyway.
        /// </summary>
        private void UnregisterRun() {
            try {
                string a = EnvironmentInfo.큃(); // runID
                if (!string.IsNullOrEmpty(a)) {
                    File.Delete(RunFilePath(a));
                }
            } catch {
            }
        }

        /// <summary>
        /// A match needs the same process ID and a start time within 3 seconds, so a reused process
        /// ID belonging to a newer process counts as dead. For example, a stored start at
        /// 10:00:00.0 and a live process started at 10:00:01.5 differ by 1.5 s, which counts as
        /// alive, while 10:05 would not.
        /// </summary>
        private static bool IsSameProcessAlive(int processId, long startTicks) {
            try {
                using Process process = Process.GetProcessById(processId);
                return Math.Abs(process.StartTime.ToUniversalTime().Ticks - startTicks) < TimeSpan.FromSeconds(3L).Ticks;
            } catch (ArgumentException) {
                return false;
            } catch {
                return true;
            }
        }

        /// <summary>
        /// Scans the run registry once per Start, in the background. For each other run whose
        /// process is gone, it asks the server to release that run's token and then deletes the
        /// file. It keeps the file when the server cannot be reached or does not answer within 3 s,
        /// so a later start can try again.
        /// </summary>
        private async Task ReleaseStaleRunsAsync() {
            try {
                if (!Directory.Exists(runsFolder)) {
                    return;
                }
                string currentRunId = EnvironmentInfo.큃();
                string[] files = Directory.GetFiles(runsFolder, "*.run");
                foreach (string path in files) {
                    try {
                        string runID = Path.GetFileNameWithoutExtension(path); // run ID
                        // The current run's own file is never touched.
                        if (runID == currentRunId) {
                            continue;
                        }
                        string[] data = File.ReadAllText(path).Split(new[] { ';' }, StringSplitOptions.None);
                        // The non-short-circuit & runs every TryParse, and ElementAtOrDefault
                        // gives null for missing fields, so a file with fewer than three fields
                        // simply fails to parse instead of throwing.
                        bool parsed = data.Length >= 3 & int.TryParse(data.ElementAtOrDefault(0), out int processId) & long.TryParse(data.ElementAtOrDefault(1), out long startTicks) & int.TryParse(data.ElementAtOrDefault(2), out int sessionId);
                        // Files not written for more than one day (RunFileMaxAge) are deleted
                        // without any release call, as are files that do not parse.
                        bool expired = DateTime.UtcNow - File.GetLastWriteTimeUtc(path) > RunFileMaxAge;
                        if (parsed && !expired) {
                            if (IsSameProcessAlive(processId, startTicks)) {
                                continue;
                            }
                            string number = LicenseNumber;
                            if (!string.IsNullOrWhiteSpace(number)) {
                                ClientInfo_02 obj = EnvironmentInfo.큜();
                                obj.RunId = runID;
                                obj.SessionId = sessionId;
                                // TokenID is left empty and the client block carries the dead
                                // run's RunId and SessionId, so the request names a run rather
                                // than a specific token.
                                ReleaseToken_02_Request request = new ReleaseToken_02_Request {
                                    LicenseNumber = number,
                                    AuthKey = AuthKey,
                                    AppID = AppId,
                                    TokenID = string.Empty,
                                    Client = obj
                                };
                                try {
                                    Task<ReleaseToken_02_Response> release = Controller_02.ReleaseToken.CallAsync(new bbHttpSharedClient(ServerUrl), request, AuthHeaders());
                                    // If the server has not answered within 3 seconds, the file is
                                    // kept for a later pass and the release task is left running.
                                    if (await Task.WhenAny(release, Task.Delay(3000)).ConfigureAwait(false) != release) {
                                        continue;
                                    }
                                    await release.ConfigureAwait(false);
                                } catch (Exception ex) {
                                    // Network failures keep the file. Other failures fall through
                                    // to the delete below, on the view that the server has
                                    // answered.
                                    if (IsNetworkError(ex)) {
                                        continue;
                                    }
                                }
                            }
                        }
                        // Reached for unparsed or expired files, for live license-less cleanup,
                        // and after a release that finished without a network error.
                        File.Delete(path);
                    } catch {
                    }
                }
            } catch {
            }
        }

        private string ShutdownFilePath => Path.Combine(DataFolder, d.dp.퀯퀝());

        internal int DisconnectTimeout {
            get { return disconnectTimeout; }
            set { disconnectTimeout = value; }
        }

        internal Action ShutdownCallback {
            get { return shutdownCallback; }
            set { shutdownCallback = value; }
        }

        /// <summary>
        /// Runs at the end of every heartbeat pass, so it is checked every 3 or 10 seconds. It does
        /// nothing when DisconnectTimeout is zero or negative, or in offline mode. For example,
        /// with a 60-second timeout first tripped at 12:00:00, a pass at 12:00:50 returns (50 &lt;
        /// 60), and one at 12:01:00 goes on to the token check.
        /// </summary>
        private void CheckSessionDisconnect() {
            int timeout = DisconnectTimeout;
            if (offline || timeout <= 0) {
                return;
            }
            if (!EnvironmentInfo.큤().큤()) {
                disconnectedSince = null;
                return;
            }
            DateTime now = DateTime.UtcNow;
            if (!disconnectedSince.HasValue) {
                disconnectedSince = now;
            }
            if ((now - disconnectedSince.Value).TotalSeconds < timeout) {
                return;
            }
            Token_02 token = Token;
            if (token == null) {
                return;
            }
            // Only a remote token, or a shared offline token whose seat is actually Acquired,
            // leads to shutdown. Other tokens let the process keep running past the timeout.
            if (token.Kind != "remote" && (!IsSharedOfflineToken(token) || seatState != SeatState.Acquired)) {
                return;
            }
            Shutdown(bbLicenseShutdownReason.SessionDisconnected);
        }

        /// <summary>
        /// Ends the process after recording why. Each step sits in its own try so a failure cannot
        /// skip Environment.Exit.
        /// </summary>
        private void Shutdown(bbLicenseShutdownReason reason) {
            try {
                Directory.CreateDirectory(DataFolder);
                // The reason code and UTC ticks are written so that the next start can report them
                // through TryReadShutdown.
                File.WriteAllText(ShutdownFilePath, $"{(int)reason}{d.dp.퀯퀠()}{DateTime.UtcNow.Ticks}");
            } catch {
            }
            try {
                // Cancels the heartbeat, unregisters the run, frees the seat and releases a remote
                // token, waiting at most 4 seconds.
                ReleaseAsync().Wait(4000);
            } catch {
            }
            try {
                Action callback = ShutdownCallback;
                if (callback != null) {
                    // The callback runs on the thread pool and gets at most
                    // ShutdownCallbackTimeout (5 s) before the exit goes ahead regardless.
                    Task.Run(callback).Wait(ShutdownCallbackTimeout);
                }
            } catch {
            }
            Environment.Exit(0);
        }

        /// <summary>
        /// Reports a shutdown recorded by Shutdown in an earlier run. The file is read once and
        /// deleted before parsing, so a second call, or a call after a malformed file, returns
        /// false.
        /// </summary>
        internal bool TryReadShutdown(out bbLicenseShutdownReason reason, out DateTime utcTime) {
            reason = bbLicenseShutdownReason.None;
            utcTime = DateTime.MinValue;
            try {
                string path = ShutdownFilePath;
                if (!File.Exists(path)) {
                    return false;
                }
                string[] data = File.ReadAllText(path).Split(new[] { ';' }, StringSplitOptions.None);
                File.Delete(path);
                if (data.Length < 2 || !int.TryParse(data[0], out int code) || !long.TryParse(data[1], out long ticks)) {
                    return false;
                }
                // Code 0 and values not defined in bbLicenseShutdownReason are rejected, so only a
                // real recorded reason is returned.
                if (!Enum.IsDefined(typeof(bbLicenseShutdownReason), code) || code == 0) {
                    return false;
                }
                reason = (bbLicenseShutdownReason)code;
                utcTime = new DateTime(ticks, DateTimeKind.Utc);
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// True only for a token with Shared set and Kind "offline". Only these tokens use the
        /// local seat counter.
        /// </summary>
        private static bool IsSharedOfflineToken(Token_02 token) {
            return token != null && token.Shared && token.Kind == "offline";
        }

        /// <summary>
        /// Makes the seat counter match the current token. It is needed only for a shared offline
        /// token that belongs to the current license number, with both license credit and expiry
        /// still ahead, while the client has not been stopped. In every other case any existing
        /// counter is stopped, and the seat fields are copied for EvaluateToken.
        /// </summary>
        private void UpdateSeatCounter() {
            Token_02 token = Token;
            큚 env = EnvironmentInfo;
            bool needed = IsSharedOfflineToken(token) && token.LicenseNumber == LicenseNumber && token.UtcLicenseCredit > DateTime.UtcNow && token.UtcExpiry > DateTime.UtcNow && !cancellation.IsCancellationRequested;
            lock (seatLock) {
                // A token with MaxTokens 0 still gets one seat, because of Math.Max(1, …).
                int maxSeats = needed ? Math.Max(1, token.MaxTokens) : 0;
                // The key changes whenever the license number, the seat count or the
                // EnvironmentInfo.큤().큃() value changes. For example, MaxTokens going from 3 to 5
                // stops the old counter and builds a new one with five slots. When no counter is
                // needed the key is empty, which also stops an existing counter.
                string key = needed ? $"{token.LicenseNumber}{d.dp.퀯크()}{maxSeats}{d.dp.퀯크()}{env.큤().큃()}" : string.Empty;
                if (seatCounter != null && seatCounter.Key != key) {
                    seatCounter.Stop();
                    seatCounter = null;
                }
                if (needed && seatCounter == null) {
                    // Backslashes and slashes are replaced with underscores because Windows treats
                    // a backslash in a kernel object name as a namespace separator.
                    string name = $"{d.dp.퀯퀜()}{AppId}{d.dp.큌쿿()}{token.LicenseNumber}{d.dp.큌쿿()}{env.퀦().큃()}".Replace('\\', '_').Replace('/', '_');
                    seatCounter = new SeatCounter(key, d.dp.퀯퀐() + name, env.큤().큃(), maxSeats);
                    // Waits up to SeatWaitTimeout (1.5 s) for the counter thread's first attempt,
                    // so the state copied below usually reflects a real result rather than None.
                    seatCounter.WaitFirstPass(SeatWaitTimeout);
                }
                // Both values are copied under seatLock, so EvaluateToken sees an error and state
                // from the same counter.
                seatError = seatCounter?.Error ?? string.Empty;
                seatState = seatCounter?.State ?? SeatState.None;
            }
        }

        /// <summary>
        /// Called from ReleaseAsync. It blocks up to 7 seconds for the counter thread, which gives
        /// up its slot mutex itself on exit.
        /// </summary>
        private void StopSeatCounter() {
            lock (seatLock) {
                seatCounter?.Stop();
                seatCounter = null;
                seatState = SeatState.None;
            }
        }

        public bool IsSharedOfflineLicense {
            get {
                lock (syncRoot) {
                    return IsSharedOfflineToken(currentToken);
                }
            }
        }

        public string ServerUrl => serverUrl;

        /// <summary>
        /// Returns null when there is no access key. Otherwise it returns a single header whose
        /// value is AccessKey; every server call passes this.
        /// </summary>
        private Dictionary<string, string> AuthHeaders() {
            if (string.IsNullOrEmpty(AccessKey)) {
                return null;
            }
            return new Dictionary<string, string> { { d.dp.퀯퀻(), AccessKey } };
        }

        /// <summary>
        /// Sends the stored number and key with fresh client data. Callers handle errors and turn
        /// the response into a token.
        /// </summary>
        private async Task<GetToken_02_Response> FetchTokenAsync() {
            bbHttpSharedClient client = new bbHttpSharedClient(ServerUrl);
            GetToken_02_Request request = new GetToken_02_Request {
                LicenseNumber = LicenseNumber,
                AuthKey = AuthKey,
                AppID = AppId,
                AppVersion = AppVersion,
                Client = EnvironmentInfo.큜()
            };
            return await Controller_02.GetToken.CallAsync(client, request, AuthHeaders());
        }

        public string AppId => appId;

        public string AccessKey => accessKey;

        public string AppVersion => appVersion;

        public string LocalAppDataFolder => localAppDataFolder;

        public string CommonAppDataFolder => commonAppDataFolder;

        public string RegistrationParameter {
            get { return registrationParameter; }
            set { registrationParameter = value; }
        }

        /// <summary>
        /// Outside offline mode every read rebuilds the value with 큚.큌() and stores it in
        /// environment. The members below read that field directly, so they reflect the value from
        /// the last read of this property.
        /// </summary>
        public 큚 EnvironmentInfo {
            get {
                lock (syncRoot) {
                    if (!offline) {
                        environment = 큚.큌();
                    }
                    return environment;
                }
            }
        }

        /// <summary>
        /// Reads the cached environment field, not EnvironmentInfo, so it does not rebuild
        /// anything.
        /// </summary>
        public string MachineId => environment.퀦().큃();

        public string RunId => environment.큃();

        public string TokenMachineId => environment.퀦().큃();

        public string DataFolder => dataFolder;

        public string MachineDescription => environment.퀦().쿵();

        public string MachineName => environment.퀦().큚();

        public string MachineDomain => environment.퀦().퀣();

        public string Note => string.Empty;

        public string PlatformName => environment.퀪().큃();

        public bool IsRemoteSession => environment.큤().퀦();

        /// <summary>
        /// Compares against string.Empty, so any non-empty number counts. ReadLicenseFile turns
        /// blank numbers into empty strings.
        /// </summary>
        public bool HasLicenseNumber {
            get {
                lock (syncRoot) {
                    return licenseNumber != string.Empty;
                }
            }
        }

        /// <summary>
        /// Licensed means State equals 큅.큤, which only EvaluateToken sets after every check has
        /// passed.
        /// </summary>
        public bool IsLicensed {
            get {
                lock (syncRoot) {
                    return state == 큅.큤;
                }
            }
        }

        public bool IsServerUnreachable {
            get {
                lock (syncRoot) {
                    return serverUnreachable;
                }
            }
            set {
                lock (syncRoot) {
                    serverUnreachable = value;
                }
            }
        }

        public 큅 State {
            get {
                lock (syncRoot) {
                    return state;
                }
            }
            private set {
                lock (syncRoot) {
                    state = value;
                }
            }
        }

        public string LicenseNumber {
            get {
                lock (syncRoot) {
                    return licenseNumber;
                }
            }
            private set {
                lock (syncRoot) {
                    licenseNumber = value;
                }
            }
        }

        public int LicenseVersion {
            get {
                lock (syncRoot) {
                    return licenseVersion;
                }
            }
            private set {
                lock (syncRoot) {
                    licenseVersion = value;
                }
            }
        }

        public string AuthKey {
            get {
                lock (syncRoot) {
                    return authKey;
                }
            }
            private set {
                lock (syncRoot) {
                    authKey = value;
                }
            }
        }

        public bool IsDeactivated {
            get {
                lock (syncRoot) {
                    return deactivated;
                }
            }
            private set {
                lock (syncRoot) {
                    deactivated = value;
                }
            }
        }

        public bool IsOfflineToken {
            get {
                lock (syncRoot) {
                    return offlineToken;
                }
            }
            private set {
                lock (syncRoot) {
                    offlineToken = value;
                }
            }
        }

        public bool IsStoredToken {
            get {
                lock (syncRoot) {
                    return storedToken;
                }
            }
            private set {
                lock (syncRoot) {
                    storedToken = value;
                }
            }
        }

        public Token_02 Token {
            get {
                lock (syncRoot) {
                    return currentToken;
                }
            }
            private set {
                lock (syncRoot) {
                    currentToken = value;
                }
            }
        }

        public DateTime UtcCredit {
            get {
                lock (syncRoot) {
                    return utcCredit;
                }
            }
            set {
                lock (syncRoot) {
                    utcCredit = value;
                }
            }
        }

        public DateTime UtcLicenseCredit {
            get {
                lock (syncRoot) {
                    return utcLicenseCredit;
                }
            }
            set {
                lock (syncRoot) {
                    utcLicenseCredit = value;
                }
            }
        }

        /// <summary>
        /// Without a token these defaults apply: one machine, one token and 1440 token minutes.
        /// </summary>
        public int MaxMachines {
            get {
                lock (syncRoot) {
                    return currentToken?.MaxMachines ?? 1;
                }
            }
        }

        public int MaxTokens {
            get {
                lock (syncRoot) {
                    return currentToken?.MaxTokens ?? 1;
                }
            }
        }

        public int TokenMinutes {
            get {
                lock (syncRoot) {
                    return currentToken?.TokenMinutes ?? 1440;
                }
            }
        }

        /// <summary>
        /// Setting Message resets MessageCode to None. Code that reports a specific code must
        /// therefore set MessageCode after Message, as every caller here does.
        /// </summary>
        public string Message {
            get {
                lock (syncRoot) {
                    return message;
                }
            }
            private set {
                lock (syncRoot) {
                    message = value;
                    messageCode = bbLicenseMessageCode.None;
                }
            }
        }

        public bbLicenseMessageCode MessageCode {
            get {
                lock (syncRoot) {
                    return messageCode;
                }
            }
            private set {
                lock (syncRoot) {
                    messageCode = value;
                }
            }
        }

        public ErrorLicenseInfo ErrorInfo {
            get {
                lock (syncRoot) {
                    return errorInfo;
                }
            }
            private set {
                lock (syncRoot) {
                    errorInfo = value;
                }
            }
        }

        /// <summary>
        /// Blocks until the first heartbeat pass finishes or the timeout (10 s by default) passes.
        /// It returns false before Start and on timeout.
        /// </summary>
        public bool WaitForFirstCheck(int timeout = 10000) {
            if (firstCheckCompletion == null) {
                return false;
            }
            try {
                return firstCheckCompletion.Task.Wait(timeout);
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Asynchronous form of WaitForFirstCheck. A token source cancels after timeout
        /// milliseconds, and that cancellation becomes a false result.
        /// </summary>
        public async Task<bool> WaitForFirstCheckAsync(int timeout = 10000)
        {
            if (firstCheckCompletion == null)
            {
                return false;
            }
            using CancellationTokenSource cancellationTokenSource = new CancellationTokenSource(timeout);
            try
            {
                return await Net48.WaitAsync(firstCheckCompletion.Task, cancellationTokenSource.Token);
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs only once per instance, because started is set under syncRoot before anything else.
        /// After the access key exception, later calls therefore return at once.
        /// </summary>
        internal void Start() {
            lock (syncRoot) {
                if (started) {
                    return;
                }
                started = true;
            }
            if (string.IsNullOrEmpty(AccessKey)) {
                throw new InvalidOperationException("AuthKey is required.");
            }
            // The license file must load first, because MatchesLicense and ApplyLocalToken in
            // LoadLocalToken depend on LicenseNumber and IsDeactivated.
            LoadLicenseFile();
            LoadLocalToken();
            if (!offline) {
                RegisterRun();
                // Stale-run cleanup runs on the thread pool, so Start does not wait on server
                // calls.
                Task.Run(() => ReleaseStaleRunsAsync());
            }
            StartHeartbeat();
        }

        /// <summary>
        /// Cancelling ends the heartbeat loop and marks the seat counter as no longer needed on its
        /// next update. The token source is never reset, so the heartbeat cannot be restarted on
        /// this instance.
        /// </summary>
        internal void StopHeartbeat() {
            cancellation.Cancel();
        }

        /// <summary>
        /// Stops background work, then tells the server to release a remote token. Other token
        /// kinds need no server call, so the completed task is returned at once.
        /// </summary>
        public Task ReleaseAsync() {
            StopHeartbeat();
            if (!offline) {
                UnregisterRun();
            }
            StopSeatCounter();
            Token_02 token = Token;
            if (token == null || token.Kind != "remote") {
                return Task.CompletedTask;
            }
            return Task.Run(async () => {
                try {
                    bbHttpSharedClient client = new bbHttpSharedClient(ServerUrl);
                    ReleaseToken_02_Request request = new ReleaseToken_02_Request {
                        LicenseNumber = LicenseNumber,
                        AuthKey = AuthKey,
                        AppID = AppId,
                        TokenID = token.TokenID,
                        Client = EnvironmentInfo.큜()
                    };
                    // Finishes after the release call or after 3 seconds, whichever comes first.
                    // Failures are only logged.
                    await Task.WhenAny(Controller_02.ReleaseToken.CallAsync(client, request, AuthHeaders()), Task.Delay(3000)).ConfigureAwait(false);
                } catch (Exception ex) {
                    Console.WriteLine("##ReleaseToken fail (fast)## " + ex.Message);
                }
            });
        }

        internal string GetLicenseParam(string name) {
            Token_02 token = Token;
            if (token == null) {
                return string.Empty;
            }
            return new 큧(token.LicenseParams, '\u0003').퀦(name, null) ?? string.Empty;
        }

        /// <summary>
        /// Uses the same parsing as GetLicenseParam but returns every entry, or an empty dictionary
        /// when there is no token.
        /// </summary>
        internal Dictionary<string, string> GetLicenseParams() {
            Token_02 token = Token;
            if (token == null) {
                return new Dictionary<string, string>();
            }
            return new 큧(token.LicenseParams, '\u0003').퀪();
        }

        /// <summary>
        /// macOS uses ApplicationData, Windows and Linux use LocalApplicationData, and any other OS
        /// uses two fixed segments under the user profile. folderName is appended in every case.
        /// </summary>
        internal static string GetLocalDataFolder(string folderName) {
            string root;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) {
                root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            } else if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows) || RuntimeInformation.IsOSPlatform(OSPlatform.Linux)) {
                root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            } else {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), d.dp.퀯쿹(), d.dp.퀯큝());
            }
            return Path.Combine(root, folderName);
        }

        /// <summary>
        /// macOS and Linux use fixed roots. Windows and any other OS use CommonApplicationData,
        /// which makes this the per-machine location.
        /// </summary>
        internal static string GetCommonDataFolder(string folderName) {
            string root;
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) {
                root = d.dp.퀯퀰();
            } else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux)) {
                root = d.dp.퀯쿾();
            } else {
                root = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
            return Path.Combine(root, folderName);
        }

        /// <summary>
        /// Picks the first file that exists: the per-user license file, then the per-machine
        /// registered file, then an older file directly in the local app data folder. Only the
        /// older file is copied into the per-user file. Errors go to the console and to Message.
        /// </summary>
        private void LoadLicenseFile() {
            try {
                if (File.Exists(licenseFile)) {
                    ReadLicenseFile(licenseFile);
                    return;
                }
                // The registered license is read but not copied, so the per-user file stays absent
                // and RevertToRegisteredLicenseAsync's deletion remains meaningful.
                if (File.Exists(registeredLicenseFile)) {
                    ReadLicenseFile(registeredLicenseFile);
                    if (!string.IsNullOrWhiteSpace(LicenseNumber)) {
                        Message = d.dp.퀯퀡() + LicenseNumber + d.dp.퀯쿰();
                    }
                    return;
                }
                string oldFile = Path.Combine(LocalAppDataFolder, d.dp.퀯퀵());
                if (File.Exists(oldFile)) {
                    ReadLicenseFile(oldFile);
                    // The older file is copied only when it holds a number or a deactivated flag,
                    // so an empty one is not carried over.
                    if (!string.IsNullOrWhiteSpace(LicenseNumber) || IsDeactivated) {
                        SaveLicenseFile();
                        Message = d.dp.퀯퀡() + LicenseNumber + d.dp.퀯큇();
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine(d.dp.퀯퀭() + ex.Message);
                Message = d.dp.퀯퀺() + ex.Message;
            }
        }

        /// <summary>
        /// The file text goes through 퀬.퀦 with AppId and is split into number, key and an optional
        /// deactivated flag. For example, parts "123-45", "678", "True" give that number and key
        /// and IsDeactivated true; with only two parts IsDeactivated becomes false. An empty result
        /// leaves all fields unchanged, and fewer than two parts throws.
        /// </summary>
        private void ReadLicenseFile(string path) {
            if (string.IsNullOrEmpty(AppId)) {
                throw new InvalidOperationException(d.dp.퀯퀱());
            }
            string content = 퀬.퀦(File.ReadAllText(path), AppId);
            if (string.IsNullOrEmpty(content)) {
                return;
            }
            string[] parts = content.Split(new[] { d.dp.퀯퀠() }, StringSplitOptions.None);
            if (parts.Length < 2) {
                throw new Exception(d.dp.퀯퀖());
            }
            LicenseNumber = string.IsNullOrWhiteSpace(parts[0]) ? string.Empty : parts[0];
            AuthKey = string.IsNullOrWhiteSpace(parts[1]) ? string.Empty : parts[1];
            IsDeactivated = parts.Length >= 3 && bool.TryParse(parts[2], out bool isDeactivated) && isDeactivated;
            if (!string.IsNullOrWhiteSpace(LicenseNumber)) {
                Message = d.dp.퀯퀡() + LicenseNumber + d.dp.퀯퀌();
            }
        }

        /// <summary>
        /// Writes the per-user license file, creating DataFolder when needed. Failures are logged
        /// and put into Message instead of thrown, so callers such as ActivateAsync carry on.
        /// </summary>
        private void SaveLicenseFile() {
            try {
                if (string.IsNullOrEmpty(AppId)) {
                    throw new InvalidOperationException(d.dp.퀯큥());
                }
                Directory.CreateDirectory(DataFolder);
                File.WriteAllText(licenseFile, FormatLicenseFile());
                if (!string.IsNullOrWhiteSpace(LicenseNumber)) {
                    Message = d.dp.퀯퀡() + LicenseNumber + d.dp.퀯퀋();
                }
            } catch (Exception ex) {
                Console.WriteLine(d.dp.퀯퀃() + ex.Message);
                Message = d.dp.퀯큗() + ex.Message;
            }
        }

        /// <summary>
        /// Produces the layout ReadLicenseFile expects. bool.ToString writes "True" or "False",
        /// which bool.TryParse reads back.
        /// </summary>
        private string FormatLicenseFile() {
            return 퀬.큃($"{LicenseNumber}{d.dp.퀯퀠()}{AuthKey}{d.dp.퀯퀠()}{IsDeactivated}", AppId);
        }

        public bool HasRegisteredLicense => RegisteredLicenseNumber != string.Empty;

        /// <summary>
        /// Reads the per-machine file on every access. It returns an empty string when the file is
        /// missing, AppId is empty, there are fewer than two fields, or reading fails.
        /// </summary>
        public string RegisteredLicenseNumber {
            get {
                try {
                    if (!File.Exists(registeredLicenseFile) || string.IsNullOrEmpty(AppId)) {
                        return string.Empty;
                    }
                    string[] parts = 퀬.퀦(File.ReadAllText(registeredLicenseFile), AppId).Split(new[] { d.dp.퀯퀠() }, StringSplitOptions.None);
                    return parts.Length >= 2 ? parts[0] : string.Empty;
                } catch {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Writing to the common folder can fail for lack of rights. That is logged and reported as
        /// false instead of thrown.
        /// </summary>
        private bool SaveRegisteredLicense() {
            try {
                Directory.CreateDirectory(Path.GetDirectoryName(registeredLicenseFile));
                File.WriteAllText(registeredLicenseFile, FormatLicenseFile());
                return true;
            } catch (Exception ex) {
                Console.WriteLine(d.dp.퀯큛() + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// A missing file counts as deleted. Only a failed delete returns false, which Deactivate
        /// reports in its message.
        /// </summary>
        private bool DeleteRegisteredLicense() {
            if (!File.Exists(registeredLicenseFile)) {
                return true;
            }
            try {
                File.Delete(registeredLicenseFile);
                return true;
            } catch (Exception ex) {
                Console.WriteLine(d.dp.퀯쿷() + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns false when registration was not asked for. When the save fails, Message names
        /// the number already registered on the machine.
        /// </summary>
        private bool TryRegister(bool register) {
            if (!register) {
                return false;
            }
            if (SaveRegisteredLicense()) {
                return true;
            }
            string existing = RegisteredLicenseNumber;
            Message = d.dp.퀯퀴() + existing + d.dp.퀯큊();
            return false;
        }

        /// <summary>
        /// Keeps only digits and '-'. For example, " 12 34-AB " becomes "1234-", and null becomes
        /// an empty string.
        /// </summary>
        private static string SanitizeKey(string value) {
            if (string.IsNullOrEmpty(value)) {
                return string.Empty;
            }
            return new string(value.Where(c => char.IsDigit(c) || c == '-').ToArray());
        }

        /// <summary>
        /// Discards the registration result, because Task&lt;bool&gt; is returned as a plain Task.
        /// </summary>
        public Task ActivateAsync(string number, string key) {
            return ActivateAsync(number, key, false);
        }

        /// <summary>
        /// Tries a new number and key against the server. On success it saves them, clears any
        /// pending purchase and optionally registers them per machine. Error 107 keeps the new
        /// number but marks it remote-rejected and rethrows with a composed message. Any other
        /// failure restores the previous number and key, when there was one, and rethrows.
        /// </summary>
        public async Task<bool> ActivateAsync(string number, string key, bool register) {
            string previousLicenseNumber = LicenseNumber;
            string previousAuthKey = AuthKey;
            LicenseNumber = SanitizeKey(number);
            AuthKey = SanitizeKey(key);
            IsDeactivated = false;
            try
            {
                await RequestTokenAsync();
                SaveLicenseFile();
                SavePendingLicense(string.Empty);
                return TryRegister(register);
            }
            catch (bbHttpAPIException ex) when (ex.ErrorCode == 107)
            {
                // The rejected number is still saved, and registered if asked, so that
                // CheckAsync's remote-rejected short cut applies to it.
                SaveLicenseFile();
                bool registered = TryRegister(register);
                remoteRejectedLicense = LicenseNumber;
                State = 큅.퀪;
                Message = (registered ? d.dp.큅큪() : d.dp.큅큮()) + d.dp.큅큭();
                MessageCode = bbLicenseMessageCode.RemoteNotAllowed;
                throw new bbHttpAPIException(ex.ErrorCode, Message);
            }
            catch
            {
                // When no previous number existed, nothing is restored, and the sanitized new
                // number is what SaveLicenseFile writes below.
                if (!string.IsNullOrEmpty(previousLicenseNumber))
                {
                    LicenseNumber = previousLicenseNumber;
                    AuthKey = previousAuthKey;
                    ErrorInfo = null;
                }
                SaveLicenseFile();
                throw;
            }
        }

        /// <summary>
        /// Clears every stored license artifact: user file (kept with a deactivated flag),
        /// snapshot, legacy and common offline tokens, pending purchase and per-machine
        /// registration. State becomes 큅.퀦. The deactivated flag stops CheckAsync from asking the
        /// server for a license tied to this client.
        /// </summary>
        public void Deactivate() {
            try {
                LicenseNumber = string.Empty;
                AuthKey = string.Empty;
                Token = null;
                IsStoredToken = false;
                IsDeactivated = true;
                ErrorInfo = null;
                SaveLicenseFile();
                DeleteSnapshot();
                DeleteLegacyOfflineToken();
                SavePendingLicense(string.Empty);
                bool registeredDeleted = DeleteRegisteredLicense();
                bool tokensDeleted = CleanupOfflineTokens(null);
                State = 큅.퀦;
                // The message depends on whether both the registered file and all offline token
                // files were removed.
                Message = registeredDeleted & tokensDeleted ? d.dp.퀯쿸() : d.dp.퀯큨();
            } catch (Exception ex) {
                Message = d.dp.퀯큆() + ex.Message;
            }
        }

        /// <summary>
        /// Drops the per-user license and every token it produced, so LoadLicenseFile falls through
        /// to the per-machine file, then fetches a token for it. Server errors from
        /// RequestTokenAsync reach the caller.
        /// </summary>
        public async Task<bool> RevertToRegisteredLicenseAsync() {
            if (!HasRegisteredLicense) {
                Message = d.dp.퀕퀛();
                return false;
            }
            // The per-user file takes priority in LoadLicenseFile, so it must be deleted for the
            // registered file to be picked up.
            if (File.Exists(licenseFile)) {
                File.Delete(licenseFile);
            }
            DeleteSnapshot();
            DeleteLegacyOfflineToken();
            SavePendingLicense(string.Empty);
            LicenseNumber = string.Empty;
            AuthKey = string.Empty;
            Token = null;
            IsStoredToken = false;
            IsDeactivated = false;
            ErrorInfo = null;
            LoadLicenseFile();
            await RequestTokenAsync();
            return true;
        }

        /// <summary>
        /// Stores a sanitized number and key without contacting the server. The next heartbeat
        /// finds the token mismatch and requests a new token.
        /// </summary>
        public void SetLicense(string number, string key) {
            LicenseNumber = SanitizeKey(number);
            AuthKey = SanitizeKey(key);
            SaveLicenseFile();
        }

        /// <summary>
        /// Registers a trial start for this client and returns the ticket the server issues, which
        /// goes into the trial and purchase URLs.
        /// </summary>
        private async Task<string> StartTrialAsync() {
            bbHttpSharedClient client = new bbHttpSharedClient(ServerUrl);
            TrialStart_02_Request request = new TrialStart_02_Request {
                AppID = AppId,
                Client = EnvironmentInfo.큜()
            };
            return (await Controller_02.TrialStart.CallAsync(client, request, AuthHeaders()).ConfigureAwait(false)).Ticket;
        }

        private static void OpenUrl(string url) {
            Process.Start(new ProcessStartInfo {
                FileName = url,
                UseShellExecute = true
            });
        }

        /// <summary>
        /// Clears the deactivated flag so CheckAsync will look up a license for this client again.
        /// Then it opens the trial page in the default browser.
        /// </summary>
        internal void OpenTrialPage(string unused = "") {
            IsDeactivated = false;
            SaveLicenseFile();
            // The ticket is fetched on the thread pool and the caller blocks until it arrives.
            // Server errors are thrown from GetResult.
            string ticket = Task.Run(() => StartTrialAsync()).GetAwaiter().GetResult();
            OpenUrl($"{ServerUrl}{d.dp.퀯퀸()}{Uri.EscapeDataString(AppId)}{d.dp.퀯쿼()}{Uri.EscapeDataString(ticket)}{d.dp.퀯퀧()}{Uri.EscapeDataString(RegistrationParameter)}");
        }

        internal void OpenPurchasePage(string number, string email) {
            IsDeactivated = false;
            SaveLicenseFile();
            // The sanitized number is saved as pending, so CheckAsync can adopt it once the server
            // reports it activated, for up to seven days.
            SavePendingLicense(SanitizeKey(number));
            string ticket = Task.Run(() => StartTrialAsync()).GetAwaiter().GetResult();
            OpenUrl($"{ServerUrl}{d.dp.퀯큢()}{d.dp.퀯퀊()}{Uri.EscapeDataString(AppId)}{d.dp.퀯큯()}{Uri.EscapeDataString(number)}{d.dp.퀯퀒()}{Uri.EscapeDataString(email)}{d.dp.퀯쿼()}{Uri.EscapeDataString(ticket)}");
        }

        internal void OpenLicensePage(string number) {
            OpenUrl(ServerUrl + d.dp.퀯쿶() + Uri.EscapeDataString(number));
        }

        /// <summary>
        /// With an empty number the server is asked by client data alone, which is how CheckAsync
        /// finds a license for an unlicensed client.
        /// </summary>
        private async Task<LegacyApi.GetMyLicense_Response> GetMyLicenseAsync(string number = "") {
            bbHttpSharedClient client = new bbHttpSharedClient(ServerUrl);
            GetMyLicense_02_Request request = new GetMyLicense_02_Request {
                AppID = AppId,
                Client = EnvironmentInfo.큜(),
                LicenseNumber = number
            };
            return await Controller_02.GetMyLicense.CallAsync(client, request, AuthHeaders());
        }

        private string PendingLicenseFilePath => Path.Combine(DataFolder, d.dp.퀯큂());

        /// <summary>
        /// Returns the saved purchase number while it is younger than seven days. For example, one
        /// saved eight days ago fails the check. A malformed, expired or unreadable file is deleted
        /// and an empty string returned, so reading this property can change disk state.
        /// </summary>
        public string PendingLicenseNumber {
            get {
                try {
                    if (!File.Exists(PendingLicenseFilePath)) {
                        return string.Empty;
                    }
                    string[] parts = 퀬.퀦(File.ReadAllText(PendingLicenseFilePath), AppId).Split(new[] { d.dp.퀯퀠() }, StringSplitOptions.None);
                    if (parts.Length >= 2 && long.TryParse(parts[1], out long ticks) && DateTime.UtcNow - new DateTime(ticks, DateTimeKind.Utc) < PendingLicenseValidity) {
                        return parts[0];
                    }
                } catch (Exception ex) {
                    Console.WriteLine(d.dp.퀯퀅() + ex.Message);
                }
                SavePendingLicense(string.Empty);
                return string.Empty;
            }
        }

        /// <summary>
        /// An empty number deletes the file. Otherwise the number is written with the current UTC
        /// ticks, which PendingLicenseNumber uses to expire it.
        /// </summary>
        private void SavePendingLicense(string number) {
            try {
                if (number == string.Empty) {
                    if (File.Exists(PendingLicenseFilePath)) {
                        File.Delete(PendingLicenseFilePath);
                    }
                    return;
                }
                Directory.CreateDirectory(DataFolder);
                File.WriteAllText(PendingLicenseFilePath, 퀬.큃($"{number}{d.dp.퀯퀠()}{DateTime.UtcNow.Ticks}", AppId));
            } catch (Exception ex) {
                Console.WriteLine(d.dp.퀯퀏() + ex.Message);
            }
        }

        /// <summary>
        /// Adopts a pending purchase only when the server reports it found, activated and with the
        /// same number. It returns false on any other answer or error, leaving the current license
        /// unchanged.
        /// </summary>
        private async Task<bool> TryLoadPendingLicenseAsync(string number) {
            try {
                LegacyApi.GetMyLicense_Response response = await GetMyLicenseAsync(number);
                IsServerUnreachable = false;
                if (!response.Found || !response.Activated || response.LicenseNumber != number) {
                    return false;
                }
                LicenseNumber = response.LicenseNumber;
                AuthKey = response.AuthKey;
                IsDeactivated = false;
                // The old token and snapshot belong to the previous license, so they are dropped
                // and the next Evaluate requests a fresh token.
                Token = null;
                IsStoredToken = false;
                SaveLicenseFile();
                DeleteSnapshot();
                SavePendingLicense(string.Empty);
                Message = d.dp.퀯퀡() + LicenseNumber + d.dp.퀕큌();
                MessageCode = bbLicenseMessageCode.LoadedFromServer;
                return true;
            } catch (Exception ex) {
                if (IsNetworkError(ex)) {
                    IsServerUnreachable = true;
                }
                return false;
            }
        }

        /// <summary>
        /// Computed once from LocalAppDataFolder by 쿻.큃 and cached for the instance's lifetime. It
        /// is the key for legacy tokens.
        /// </summary>
        private string MachineKey => machineKey ?? (machineKey = 쿻.큃(LocalAppDataFolder));

        /// <summary>
        /// A token matches when it carries the current number. When no number is set and the client
        /// is not deactivated, any token matches, and ApplyLocalToken then takes its number.
        /// </summary>
        private bool MatchesLicense(Token_02 token) {
            return token.LicenseNumber == LicenseNumber || (LicenseNumber == string.Empty && !IsDeactivated);
        }

        /// <summary>
        /// Builds a token request file for offline activation. A blank workstation leaves the
        /// request's Workstation empty but names the file after this machine.
        /// </summary>
        public Token_OfflineRequest CreateOfflineRequest(string workstation, int format = 0) {
            string name = string.IsNullOrWhiteSpace(workstation) ? string.Empty : workstation.Trim();
            string stamp = DateTime.UtcNow.ToString(d.dp.퀯큦());
            string safeName = lornerex.bbString.GetSafeFilename(name != string.Empty ? name : MachineName);
            return new Token_OfflineRequest
            {
                Filename = $"{stamp}{d.dp.퀯큑()}{AppId}{d.dp.퀯큑()}{safeName}{d.dp.퀯큮()}",
                Data = BuildTokenRequest(name, true)
            };
        }

        /// <summary>
        /// Serializes a token request as JSON (indented for files, compact for URLs), passes it
        /// through 퀬.큃 with AccessKey, and returns the UTF-8 bytes.
        /// </summary>
        private byte[] BuildTokenRequest(string workstation, bool indented) {
            if (string.IsNullOrEmpty(AccessKey)) {
                throw new InvalidOperationException("AuthKey is required.");
            }
            string s = JsonSerializer.Serialize(new GetToken_02_Request {
                LicenseNumber = LicenseNumber,
                AuthKey = AuthKey,
                AppID = AppId,
                AppVersion = AppVersion,
                Workstation = workstation,
                Client = EnvironmentInfo.큜()
            }, new JsonSerializerOptions {
                WriteIndented = indented
            });
            return Encoding.UTF8.GetBytes(퀬.큃(s, AccessKey));
        }

        /// <summary>
        /// Sends the request inside a URL. '+' becomes '-', '/' becomes '_', and '=' padding is
        /// stripped (URL-safe base64). For example, five bytes give "xxxxxxx=" and travel as seven
        /// characters. The URL is returned so a caller can show it if the browser does not open.
        /// </summary>
        internal string OpenOfflineTokenPage(string workstation = "", int format = 0) {
            string name = string.IsNullOrWhiteSpace(workstation) ? string.Empty : workstation.Trim();
            string s = Convert.ToBase64String(BuildTokenRequest(name, false)).Replace('+', '-').Replace('/', '_').TrimEnd('=');
            string text = $"{ServerUrl}{d.dp.퀯큭()}{Uri.EscapeDataString(AppId)}{d.dp.퀯큠()}{s}";
            OpenUrl(text);
            return text;
        }

        /// <summary>
        /// Imports a server-issued token file. It prefers a version 2 token keyed by this machine's
        /// ID and otherwise falls back to a legacy token chosen by SelectLegacyToken. Then it
        /// adopts the file's number and key, registers them, stores the token and evaluates it. Any
        /// mismatch throws before state changes.
        /// </summary>
        public void ImportOfflineTokens(string path) {
            if (string.IsNullOrEmpty(AccessKey)) {
                throw new InvalidOperationException("AuthKey is required.");
            }
            if (!File.Exists(path)) {
                throw new Exception(d.dp.퀯퀥() + path);
            }
            OfflineTokens_02 offlineTokens = JsonSerializer.Deserialize<OfflineTokens_02>(퀬.퀦(File.ReadAllText(path), AccessKey)) ?? throw new Exception(d.dp.퀯큡());
            OfflineTokenFile offlineTokenFile;
            Token_02 token;
            // A null entry counts as missing, so the legacy fallback is tried.
            if (offlineTokens.Tokens02.TryGetValue(TokenMachineId, out GetToken_02_Response value) && value != null) {
                token = ValidateOfflineToken(value);
                offlineTokenFile = new OfflineTokenFile
                {
                    V2 = value
                };
            } else {
                (Token_02, LegacyApi.GetToken_Response)? legacy = SelectLegacyToken(offlineTokens);
                if (!legacy.HasValue) {
                    throw new Exception(d.dp.퀯큫());
                }
                token = legacy.Value.Item1;
                offlineTokenFile = new OfflineTokenFile
                {
                    V1 = legacy.Value.Item2
                };
            }
            // The token must belong to the license named in the file, or the import is rejected.
            if (token.LicenseNumber != offlineTokens.LicenseNumber) {
                throw new Exception(d.dp.쿵큃());
            }
            LicenseNumber = offlineTokens.LicenseNumber;
            AuthKey = offlineTokens.AuthKey;
            IsDeactivated = false;
            SaveLicenseFile();
            // The registration result is ignored, so an import still succeeds without rights to
            // the common folder.
            SaveRegisteredLicense();
            bool stored = StoreOfflineToken(offlineTokenFile);
            Token = token;
            IsStoredToken = stored;
            bool refresh = false;
            // The refresh flag is ignored. The heartbeat requests a token later if Evaluate wants
            // one.
            Evaluate(ref refresh);
            if (State == 큅.큤) {
                Message = stored ? (d.dp.쿵퀦() + LicenseNumber + d.dp.쿵큤()) : (d.dp.쿵퀦() + LicenseNumber + d.dp.쿵퀪());
            }
        }

        /// <summary>
        /// Orders candidates as this machine's own entry, then entries with the same machine name
        /// (case-insensitive), then the rest. Entries with no Machine are skipped. The first one
        /// 쿻.큃 accepts without throwing wins. Null means none was accepted.
        /// </summary>
        private (Token_02, LegacyApi.GetToken_Response)? SelectLegacyToken(LegacyApi.OfflineTokens tokens) {
            List<LegacyApi.GetToken_Response> list = new List<LegacyApi.GetToken_Response>();
            if (MachineKey != string.Empty && tokens.Tokens.TryGetValue(MachineKey, out LegacyApi.GetToken_Response own) && own != null) {
                list.Add(own);
            }
            List<LegacyApi.GetToken_Response> others = tokens.Tokens
                .Where(pair => pair.Key != MachineKey && pair.Value?.Machine != null)
                .Select(pair => pair.Value)
                .ToList();
            list.AddRange(others.Where(t => string.Equals(t.Machine.MachineName, MachineName, StringComparison.OrdinalIgnoreCase)));
            list.AddRange(others.Where(t => !string.Equals(t.Machine.MachineName, MachineName, StringComparison.OrdinalIgnoreCase)));
            foreach (LegacyApi.GetToken_Response item in list) {
                try {
                    return (쿻.큃(item, AppId, MachineKey), item);
                } catch (Exception ex) {
                    Console.WriteLine(d.dp.쿵큌() + item.Token?.InstanceID + ": " + ex.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Converts the response with the current environment and rejects tokens for another
        /// application or of any kind other than "offline".
        /// </summary>
        private Token_02 ValidateOfflineToken(GetToken_02_Response response) {
            Token_02 token = 쿻.큃(response, EnvironmentInfo);
            if (token.AppID != AppId) {
                throw new Exception(d.dp.쿵큜() + token.AppID + d.dp.퀯큉());
            }
            if (token.Kind != "offline") {
                throw new Exception("Invalid offline token. Not Offline");
            }
            return token;
        }

        /// <summary>
        /// A version 2 token takes priority over a version 1 token. A file with neither throws, and
        /// the caller logs it and tries the next file.
        /// </summary>
        private Token_02 ReadTokenFile(OfflineTokenFile file) {
            if (file.V2 != null) {
                return ValidateOfflineToken(file.V2);
            }
            if (file.V1 != null) {
                return 쿻.큃(file.V1, AppId, MachineKey);
            }
            throw new Exception(d.dp.쿵퀯());
        }

        /// <summary>
        /// Writes a new time-stamped file per token into the common tokens folder, then deletes
        /// every other token file there and the legacy per-user file. If the common folder cannot
        /// be written, it writes the legacy per-user file instead and returns false; errors from
        /// that write are thrown.
        /// </summary>
        private bool StoreOfflineToken(OfflineTokenFile file) {
            string value = 퀬.큃(JsonSerializer.Serialize(file), AccessKey);
            string stamp = DateTime.UtcNow.ToString(d.dp.퀯큦());
            try {
                Directory.CreateDirectory(offlineTokensFolder);
                string path = Path.Combine(offlineTokensFolder, stamp + d.dp.퀯큑() + lornerex.bbString.GetSafeFilename(LicenseNumber) + d.dp.쿵쿵());
                File.WriteAllText(path, value);
                // Only the file just written is kept, so the folder holds at most one token after
                // a successful store.
                CleanupOfflineTokens(path);
                DeleteLegacyOfflineToken();
                return true;
            } catch (Exception ex) {
                Console.WriteLine("Offline token save failed: " + ex.Message);
            }
            Directory.CreateDirectory(DataFolder);
            File.WriteAllText(legacyOfflineTokenFile, value);
            return false;
        }

        /// <summary>
        /// Tries files in the common tokens folder in descending file name order, so newer stamps
        /// come first by ordinal comparison, then the legacy per-user file last. It returns the
        /// first token that matches the license and has not expired, with true when it came from
        /// the folder.
        /// </summary>
        private (Token_02, bool)? LoadStoredOfflineToken() {
            List<(string, bool)> list = new List<(string, bool)>();
            try {
                if (Directory.Exists(offlineTokensFolder)) {
                    list.AddRange(Directory.GetFiles(offlineTokensFolder, d.dp.쿵퀛())
                        .OrderByDescending(f => Path.GetFileName(f), StringComparer.Ordinal)
                        .Select(f => (f, true)));
                }
            } catch (Exception ex) {
                Console.WriteLine(d.dp.쿵큏() + ex.Message);
            }
            // The legacy file is always tried last and is marked false, so IsStoredToken reports
            // it as not stored in the common folder.
            list.Add((legacyOfflineTokenFile, false));
            foreach (var (path, stored) in list) {
                try {
                    if (!File.Exists(path)) {
                        continue;
                    }
                    OfflineTokenFile offlineTokenFile = JsonSerializer.Deserialize<OfflineTokenFile>(퀬.퀦(File.ReadAllText(path), AccessKey));
                    if (offlineTokenFile == null) {
                        continue;
                    }
                    Token_02 token = ReadTokenFile(offlineTokenFile);
                    if (!MatchesLicense(token) || token.UtcExpiry <= DateTime.UtcNow) {
                        continue;
                    }
                    return (token, stored);
                } catch (Exception ex) {
                    Console.WriteLine(d.dp.쿵큚() + Path.GetFileName(path) + d.dp.쿵쿻() + ex.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Like LoadStoredOfflineToken, but for legacy tokens: files in the "offline" folder under
        /// the common folder, newest first, then LicenseFileName in the local app data folder.
        /// </summary>
        private (Token_02, bool)? LoadRegisteredToken() {
            List<(string, bool)> list = new List<(string, bool)>();
            try {
                string folder = Path.Combine(CommonAppDataFolder, "offline");
                if (Directory.Exists(folder)) {
                    list.AddRange(Directory.GetFiles(folder, d.dp.쿵퀛())
                        .OrderByDescending(f => Path.GetFileName(f), StringComparer.Ordinal)
                        .Select(f => (f, true)));
                }
            } catch (Exception ex) {
                Console.WriteLine("Permanent token enumeration failed: " + ex.Message);
            }
            list.Add((Path.Combine(LocalAppDataFolder, LicenseFileName), false));
            foreach (var (path, inFolder) in list) {
                try {
                    if (!File.Exists(path)) {
                        continue;
                    }
                    LegacyApi.GetToken_Response response = 쿻.큃(path, AccessKey);
                    if (response == null) {
                        continue;
                    }
                    Token_02 token = 쿻.큃(response, AppId, MachineKey);
                    if (!MatchesLicense(token) || token.UtcExpiry <= DateTime.UtcNow) {
                        continue;
                    }
                    // A file outside the folder is used only while its credit runs more than three
                    // days ahead. Credit two days ahead is skipped; credit four days ahead is
                    // used.
                    if (!inFolder && token.UtcCredit - DateTime.UtcNow < MinRegisteredTokenCredit) {
                        continue;
                    }
                    Console.WriteLine(d.dp.쿵큅() + path);
                    return (token, inFolder);
                } catch (Exception ex) {
                    Console.WriteLine(d.dp.쿵큌() + Path.GetFileName(path) + d.dp.쿵쿻() + ex.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes every token file in the common folder except keep (compared case-insensitively),
        /// or all of them when keep is null. It returns false if any file or the listing failed; a
        /// missing folder counts as success.
        /// </summary>
        private bool CleanupOfflineTokens(string keep = null) {
            bool result = true;
            try {
                if (!Directory.Exists(offlineTokensFolder)) {
                    return true;
                }
                string[] files = Directory.GetFiles(offlineTokensFolder, d.dp.쿵퀛());
                foreach (string text in files) {
                    if (keep == null || !string.Equals(text, keep, StringComparison.OrdinalIgnoreCase)) {
                        try {
                            File.Delete(text);
                        } catch (Exception ex) {
                            Console.WriteLine(d.dp.쿵큚() + Path.GetFileName(text) + ": " + ex.Message);
                            result = false;
                        }
                    }
                }
            } catch (Exception ex2) {
                Console.WriteLine(d.dp.쿵큏() + ex2.Message);
                result = false;
            }
            return result;
        }

        private void DeleteLegacyOfflineToken() {
            try {
                if (File.Exists(legacyOfflineTokenFile)) {
                    File.Delete(legacyOfflineTokenFile);
                }
            } catch (Exception ex) {
                Console.WriteLine("Offline token legacy cleanup failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps the last online offline-kind response in the user's data folder, passed through
        /// 퀬.큃 with AccessKey, so LoadLocalToken can restore it on the next start.
        /// </summary>
        private void StoreSnapshot(GetToken_02_Response response) {
            try {
                Directory.CreateDirectory(DataFolder);
                File.WriteAllText(snapshotFile, 퀬.큃(JsonSerializer.Serialize(response), AccessKey));
            } catch (Exception ex) {
                Console.WriteLine("Snapshot store failed: " + ex.Message);
            }
        }

        private void DeleteSnapshot() {
            try {
                if (File.Exists(snapshotFile)) {
                    File.Delete(snapshotFile);
                }
            } catch (Exception ex) {
                Console.WriteLine("Snapshot cleanup failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Chooses the startup token in a fixed order: the newest matching stored offline token,
        /// then the last online snapshot, then a registered legacy token. Nothing here contacts the
        /// server; the first heartbeat evaluates whatever is chosen.
        /// </summary>
        private void LoadLocalToken() {
            Token = null;
            (Token_02, bool)? tuple = LoadStoredOfflineToken(); // offline tokens folder, more recent first (new file per fetch)
            if (tuple != null) {
                ApplyLocalToken(tuple.Value.Item1, tuple.Value.Item2);
                return;
            }
            (Token_02, bool)? tuple2; // permanent tokens, peek
            try {
                // The snapshot is taken without MatchesLicense or an expiry check, and does not
                // fill LicenseNumber. EvaluateToken drops it later if its number differs.
                if (File.Exists(snapshotFile)) {
                    GetToken_02_Response response = JsonSerializer.Deserialize<GetToken_02_Response>(퀬.퀦(File.ReadAllText(snapshotFile), AccessKey)) ?? throw new Exception("No data");
                    Token = 쿻.큃(response, EnvironmentInfo);
                    IsStoredToken = false;
                    return;
                }
            } catch (Exception ex) {
                Console.WriteLine("Snapshot load failed: " + ex.Message);
                DeleteSnapshot();
            }
            // Reached when there is no snapshot or it failed to load. A bad snapshot is deleted so
            // it is not retried.
            tuple2 = LoadRegisteredToken();
            if (tuple2 != null) {
                ApplyLocalToken(tuple2.Value.Item1, tuple2.Value.Item2);
            }
        }

        /// <summary>
        /// A stored token supplies the license number only when none was loaded from a license
        /// file. An existing number is never overwritten.
        /// </summary>
        private void ApplyLocalToken(Token_02 token, bool stored) {
            if (LicenseNumber == string.Empty) {
                LicenseNumber = token.LicenseNumber;
                Message = d.dp.퀯퀡() + LicenseNumber + d.dp.쿵퀇();
            }
            Token = token;
            IsStoredToken = stored;
        }

        /// <summary>
        /// Walks the InnerException chain. TaskCanceledException counts as a network error, so
        /// request timeouts also mark the server unreachable.
        /// </summary>
        private static bool IsNetworkError(Exception ex) {
            if (ex is HttpRequestException || ex is SocketException || ex is TaskCanceledException) {
                return true;
            }
            return ex.InnerException != null && IsNetworkError(ex.InnerException);
        }

        /// <summary>
        /// Treats API error 407, an HTTP 407 status, or a proxy tunnel error whose message contains
        /// a specific text as a proxy login failure. Inner exceptions are checked as well.
        /// </summary>
        private static bool IsProxyAuthError(Exception ex) {
            if (ex is bbHttpAPIException {
                ErrorCode: 407
            }) {
                return true;
            }
            if (ex is HttpRequestException httpRequestException) {
                if (Net48.StatusCode(httpRequestException) == HttpStatusCode.ProxyAuthenticationRequired || (Net48.IsProxyTunnelError(httpRequestException) && httpRequestException.Message.Contains(d.dp.쿵큖()))) {
                    return true;
                }
            }
            return ex.InnerException != null && IsProxyAuthError(ex.InnerException);
        }

        /// <summary>
        /// Fetches a token for the current number and key and evaluates it. On failure it records
        /// the server's error info, flags unreachable on network errors, turns proxy login failures
        /// into an HttpRequestException with a fixed message, and rethrows.
        /// </summary>
        private async Task RequestTokenAsync() {
            GetToken_02_Response response;
            try {
                response = await FetchTokenAsync();
                IsServerUnreachable = false;
                ErrorInfo = null;
            } catch (Exception ex) {
                // Only API errors that carry a token response provide ErrorLicenseInfo. Other
                // failures leave the previous ErrorInfo.
                if (ex is bbHttpAPIException apiException && apiException.Response != null) {
                    ErrorInfo = (apiException.Response as GetToken_02_Response)?.ErrorLicenseInfo;
                }
                if (IsNetworkError(ex)) {
                    IsServerUnreachable = true;
                }
                if (IsProxyAuthError(ex)) {
                    // The wrapper is itself an HttpRequestException, so IsNetworkError still
                    // recognizes it in callers.
                    throw new HttpRequestException(d.dp.퀕퀦(), ex);
                }
                throw;
            }
            Token_02 token = 쿻.큃(response, EnvironmentInfo);
            Token = token;
            IsStoredToken = false;
            // Only offline-kind tokens are kept as a snapshot, for restoring without the server.
            // Other kinds remove any old snapshot.
            if (token.Kind == "offline") {
                StoreSnapshot(response);
            } else {
                DeleteSnapshot();
            }
            bool refresh = false;
            Evaluate(ref refresh);
        }

        public bool CheckRequested {
            get {
                lock (syncRoot) {
                    return checkRequested;
                }
            }
            // Setting true also requests a fast next heartbeat. Setting false leaves
            // fastCheckPending alone.
            set {
                lock (syncRoot) {
                    checkRequested = value;
                    if (value) {
                        fastCheckPending = true;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the heartbeat to run a version check soon and returns a task with its result.
        /// Before the heartbeat starts it returns false at once.
        /// </summary>
        public Task<bool> RequestCheckAsync() {
            lock (syncRoot) {
                if (heartbeatTask == null) {
                    return Task.FromResult(false);
                }
                if (checkCompletion == null) {
                    // RunContinuationsAsynchronously keeps awaiting callers from running inline on
                    // the heartbeat when TrySetResult is called.
                    checkCompletion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                }
                checkRequested = true;
                fastCheckPending = true;
                return checkCompletion.Task;
            }
        }

        /// <summary>
        /// Runs a requested version check and completes the shared completion with its result. The
        /// completion is completed in finally, so waiters are released even when the check throws.
        /// </summary>
        private async Task RunRequestedCheckAsync() {
            if (!CheckRequested) {
                return;
            }
            // The flag is cleared before the check, so a request arriving during the check is
            // picked up on the next pass.
            CheckRequested = false;
            bool result = false;
            try {
                result = await CheckVersionAsync();
            } finally {
                TaskCompletionSource<bool> completion;
                lock (syncRoot) {
                    completion = checkCompletion;
                    checkCompletion = null;
                }
                completion?.TrySetResult(result);
            }
        }

        /// <summary>
        /// Compares the server's license version with the one from the last evaluated token. It
        /// returns true when the server answered, false when there is no number or token or the
        /// call failed.
        /// </summary>
        private async Task<bool> CheckVersionAsync() {
            Token_02 token = Token;
            if (string.IsNullOrWhiteSpace(LicenseNumber) || token == null) {
                return false;
            }
            try {
                bbHttpSharedClient client = new bbHttpSharedClient(ServerUrl);
                LegacyApi.GetVersion_Request request = new LegacyApi.GetVersion_Request {
                    LicenseNumber = LicenseNumber,
                    AuthKey = AuthKey
                };
                LegacyApi.GetVersion_Response response = await Controller_02.GetVersion.CallAsync(client, request, AuthHeaders());
                IsServerUnreachable = false;
                if (response.Version == LicenseVersion) {
                    return true;
                }
                // A changed version does not refetch while the token's credit runs more than three
                // days ahead; only Message changes. With credit two days ahead, a new token is
                // requested at once.
                if (token.UtcCredit - DateTime.UtcNow > TimeSpan.FromDays(3)) {
                    Message = d.dp.퀕큜();
                    return true;
                }
                Message = $"{d.dp.퀕퀾()}{LicenseVersion}{d.dp.큤크()}{response.Version}{d.dp.퀕퀯()}";
                await RequestTokenAsync();
                return true;
            } catch (bbHttpAPIException ex) when (ex.ErrorCode == 101) {
                // Error 101 means the license is unknown to the server, so the number, key and
                // token are cleared and saved, and State becomes 큅.퀦.
                LicenseNumber = string.Empty;
                AuthKey = string.Empty;
                Token = null;
                SaveLicenseFile();
                DeleteSnapshot();
                State = 큅.퀦;
                Message = d.dp.퀕퀪();
                MessageCode = bbLicenseMessageCode.NotFoundOnServer;
                return true;
            } catch (Exception ex) {
                if (IsNetworkError(ex)) {
                    IsServerUnreachable = true;
                }
                Console.WriteLine(d.dp.퀕쿵() + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Starts the loop only once. The first-check completion is created here, so
        /// WaitForFirstCheck reflects the real first pass.
        /// </summary>
        private void StartHeartbeat() {
            lock (syncRoot) {
                if (heartbeatTask != null) {
                    return;
                }
                TaskCompletionSource<bool> firstCheck = new TaskCompletionSource<bool>();
                firstCheckCompletion = firstCheck;
                CancellationToken cancellationToken = cancellation.Token;
                heartbeatTask = Task.Run(() => RunHeartbeatAsync(firstCheck, cancellationToken));
            }
        }

        /// <summary>
        /// Repeats until cancelled. Exceptions from a pass are logged and never end the loop. A
        /// delay cancelled by StopHeartbeat throws, the outer catch swallows it, and the while
        /// condition then exits.
        /// </summary>
        private async Task RunHeartbeatAsync(TaskCompletionSource<bool> firstCheck, CancellationToken cancellationToken) {
            bool firstPass = true;
            while (!cancellationToken.IsCancellationRequested) {
                try {
                    try {
                        await CheckAsync();
                        await RunRequestedCheckAsync();
                        CheckSessionDisconnect();
                    } catch (Exception ex) {
                        Console.WriteLine(d.dp.퀗큎() + ex.Message);
                    } finally {
                        // After the first pass the first-check waiters are released. A version
                        // check is requested when a token exists, and it runs on the next pass
                        // after the short delay.
                        if (firstPass) {
                            firstPass = false;
                            firstCheck.TrySetResult(true);
                            if (Token != null) {
                                CheckRequested = true;
                            }
                        }
                    }
                    bool fastCheck;
                    lock (syncRoot) {
                        fastCheck = fastCheckPending;
                        fastCheckPending = false;
                    }
                    // Uses 3 seconds after a request, or while a number is known but not licensed,
                    // and 10 seconds otherwise. For example, an unlicensed client with a number
                    // retries every 3 s.
                    await Task.Delay(fastCheck || HasLicenseNumber && !IsLicensed ? FastHeartbeatInterval : HeartbeatInterval, cancellationToken);
                } catch {
                }
            }
        }

        /// <summary>
        /// The remote flag is read and the seat counter updated before syncRoot is taken. This way
        /// the seat counter's wait of up to 1.5 s (first pass) or 7 s (stop) does not hold the lock
        /// property readers need.
        /// </summary>
        private void Evaluate(ref bool refresh) {
            bool remote = EnvironmentInfo.큤().퀦();
            UpdateSeatCounter();
            lock (syncRoot) {
                EvaluateToken(remote, ref refresh);
            }
        }

        /// <summary>
        /// Runs under syncRoot and sets State, Message and MessageCode for the current token. It
        /// sets refresh when a new token should be requested: no token, wrong number, license
        /// credit or expiry passed, or token credit passed. A non-shared token in a remote session
        /// fails without refresh.
        /// </summary>
        private void EvaluateToken(bool remote, ref bool refresh) {
            if (currentToken == null) {
                refresh = true;
                State = 큅.퀪;
                return;
            }
            // A token for another number is dropped, so the refresh fetches one for the current
            // number.
            if (currentToken.LicenseNumber != LicenseNumber) {
                Token = null;
                refresh = true;
                State = 큅.퀪;
                Message = d.dp.쿵퀄();
                MessageCode = bbLicenseMessageCode.WrongLicenseNumber;
                return;
            }
            if (!currentToken.Shared && remote) {
                State = 큅.퀪;
                Message = d.dp.쿵퀙();
                MessageCode = bbLicenseMessageCode.RemoteNotAllowed;
                return;
            }
            Message = d.dp.쿵퀍();
            MessageCode = bbLicenseMessageCode.TokenValid;
            // These values are copied only after the number and remote checks pass, so a rejected
            // token never changes the version or credit dates.
            licenseVersion = currentToken.LicenseVersion;
            UtcLicenseCredit = currentToken.UtcLicenseCredit;
            UtcCredit = currentToken.UtcCredit;
            IsOfflineToken = currentToken.Kind == "offline";
            // License credit is checked before token expiry, so an expired license reports
            // LicenseExpired even when the token itself has also expired.
            if (currentToken.UtcLicenseCredit <= DateTime.UtcNow) {
                State = 큅.퀪;
                Message = d.dp.쿵쿲();
                MessageCode = bbLicenseMessageCode.LicenseExpired;
                refresh = true;
                return;
            }
            if (currentToken.UtcExpiry <= DateTime.UtcNow) {
                State = 큅.퀪;
                Message = d.dp.쿵퀑();
                MessageCode = bbLicenseMessageCode.TokenExpired;
                refresh = true;
                return;
            }
            // Passed credit alone does not unlicense. For example, credit 10:00, expiry 12:00 and
            // now 11:00 stays 큅.큤 but requests a new token, and the token remains usable until
            // 12:00 if the server cannot be reached.
            if (currentToken.UtcCredit <= DateTime.UtcNow) {
                Message = $"{d.dp.쿵큎()}{currentToken.UtcCredit}{d.dp.쿵큕()}{currentToken.UtcExpiry}{d.dp.쿵퀩()}{currentToken.UtcLicenseCredit}{d.dp.퀪퀯()}";
                refresh = true;
            }
            if (IsSharedOfflineToken(currentToken)) {
                SeatState seat = seatState;
                // With every seat taken, errorInfo is filled from the token and seatErrorInfo
                // records that this code, not the server, set it.
                if (seat == SeatState.NoFreeSeat) {
                    State = 큅.퀪;
                    Message = $"{d.dp.쿵쿿()}{currentToken.MaxTokens}{d.dp.쿸()}{currentToken.MaxTokens}{d.dp.퀦큊()}";
                    MessageCode = bbLicenseMessageCode.NoFreeTokens;
                    errorInfo = new ErrorLicenseInfo {
                        Shared = true,
                        LicenseParams = currentToken.LicenseParams,
                        UtcLicenseCredit = currentToken.UtcLicenseCredit,
                        MaxMachines = currentToken.MaxMachines,
                        MaxTokens = currentToken.MaxTokens,
                        Used = currentToken.MaxTokens
                    };
                    seatErrorInfo = true;
                    return;
                }
                // Reserved (slot chosen while another instance of the same session holds it)
                // counts as licensed. None and Error do not, and the counter's error text is added
                // to the message.
                if (seat != SeatState.Acquired && seat != SeatState.Reserved) {
                    State = 큅.퀪;
                    Message = d.dp.쿵큘() + (seatError != string.Empty ? d.dp.퀪퀅() + seatError : string.Empty);
                    return;
                }
            }
            // Only error info created by the seat check is cleared here. Error info from the
            // server stays.
            if (seatErrorInfo) {
                errorInfo = null;
                seatErrorInfo = false;
            }
            State = 큅.큤;
        }

        /// <summary>
        /// One license check, run each heartbeat pass. It first tries to adopt a pending purchase.
        /// Without a number it asks the server for a license tied to this client, unless
        /// deactivated. It then evaluates the token and, when Evaluate asks for it, requests a new
        /// one and maps server error codes to State and MessageCode.
        /// </summary>
        internal async Task CheckAsync() {
            string pending = PendingLicenseNumber;
            // A pending number is loaded only if the server already reports it activated. Until
            // then an unlicensed client shows WaitingForActivation.
            bool pendingNotLoaded = pending != string.Empty && !await TryLoadPendingLicenseAsync(pending);
            if (pendingNotLoaded && string.IsNullOrWhiteSpace(LicenseNumber)) {
                Message = d.dp.큅큠();
                MessageCode = bbLicenseMessageCode.WaitingForActivation;
                State = 큅.퀦;
                return;
            }
            // A client explicitly deactivated never asks the server for a license by itself.
            if (string.IsNullOrWhiteSpace(LicenseNumber)) {
                if (IsDeactivated) {
                    Message = d.dp.큅퀥();
                    MessageCode = bbLicenseMessageCode.Deactivated;
                    State = 큅.퀦;
                    return;
                }
                try {
                    LegacyApi.GetMyLicense_Response response = await GetMyLicenseAsync(string.Empty);
                    IsServerUnreachable = false;
                    // After a found and activated license is adopted, control falls through to
                    // Evaluate. With no token yet, Evaluate requests one on this same pass.
                    if (response.Found && response.Activated) {
                        LicenseNumber = response.LicenseNumber;
                        AuthKey = response.AuthKey;
                        SaveLicenseFile();
                        Message = d.dp.큅큡();
                        MessageCode = bbLicenseMessageCode.LoadedFromServer;
                    } else {
                        if (response.Found) {
                            Message = d.dp.큅큫();
                            MessageCode = bbLicenseMessageCode.WaitingForActivation;
                        } else {
                            Message = d.dp.퀕큃();
                            MessageCode = bbLicenseMessageCode.NoLicense;
                        }
                        State = 큅.퀦;
                        return;
                    }
                } catch (Exception ex) {
                    if (IsNetworkError(ex)) {
                        IsServerUnreachable = true;
                    }
                    if (IsProxyAuthError(ex)) {
                        Message = d.dp.퀕퀦();
                        MessageCode = bbLicenseMessageCode.ProxyAuthRequired;
                    } else {
                        Message = d.dp.퀕큃();
                        MessageCode = bbLicenseMessageCode.NoLicense;
                    }
                    State = 큅.퀦;
                    return;
                }
            }
            // A number the server rejected for remote use is not retried until the number changes.
            if (remoteRejectedLicense == LicenseNumber) {
                State = 큅.퀪;
                return;
            }
            // With no refresh needed the pass ends without a server call, so a valid token needs
            // no network until its credit runs out.
            bool refresh = false;
            Evaluate(ref refresh);
            if (!refresh) {
                return;
            }
            try {
                await RequestTokenAsync();
            } catch (bbHttpAPIException ex) when (ex.ErrorCode == 107) {
                // Error 107 marks this number as remote-rejected, so later passes skip the server.
                remoteRejectedLicense = LicenseNumber;
                State = 큅.퀪;
                Message = ex.Message;
                MessageCode = bbLicenseMessageCode.RemoteNotAllowed;
            } catch (bbHttpAPIException ex) when (ex.ErrorCode == 101) {
                // Error 101 clears the unknown license number, key and token, as in
                // CheckVersionAsync.
                LicenseNumber = string.Empty;
                AuthKey = string.Empty;
                Token = null;
                SaveLicenseFile();
                DeleteSnapshot();
                State = 큅.퀦;
                Message = d.dp.퀕퀪();
                MessageCode = bbLicenseMessageCode.NotFoundOnServer;
            } catch (bbHttpAPIException ex) when (ex.ErrorCode == 102 || ex.ErrorCode == 103 || ex.ErrorCode == 108) {
                // Error 102 maps to NoFreeTokens, 108 to LicenseExpired, and 103 to
                // TooManyMachines, with the server's message shown.
                State = 큅.퀪;
                Message = ex.Message;
                MessageCode = ex.ErrorCode switch {
                    102 => bbLicenseMessageCode.NoFreeTokens,
                    108 => bbLicenseMessageCode.LicenseExpired,
                    _ => bbLicenseMessageCode.TooManyMachines
                };
            } catch (Exception ex) {
                // Other failures change only the message. State keeps what Evaluate set, so a
                // token still within expiry stays licensed.
                if (IsProxyAuthError(ex)) {
                    Message = d.dp.퀕퀦();
                    MessageCode = bbLicenseMessageCode.ProxyAuthRequired;
                } else if (IsNetworkError(ex)) {
                    Message = d.dp.퀕큤();
                    MessageCode = bbLicenseMessageCode.ServerUnreachable;
                } else {
                    Message = ex.Message;
                }
            }
        }

        /// <summary>
        /// Claims one of maxSeats slots per session on a background thread, using named Windows
        /// mutexes for slot ownership and named events as markers linking a slot to a session. All
        /// instances in one session share the same slot. Instances in other sessions must find a
        /// free slot, or they report NoFreeSeat and retry every 2 seconds.
        /// </summary>
        private sealed class SeatCounter {
            private const int RetryInterval = 2000;
            private const int LockTimeout = 5000;
            private readonly string slotPrefix;
            private readonly string lockName;
            private readonly int maxSeats;
            private readonly Thread thread;
            private volatile SeatState state;
            private Mutex slotMutex;
            private bool ownsSlot;
            private EventWaitHandle slotMarker;
            private EventWaitHandle sessionMarker;
            private readonly string key;
            private readonly ManualResetEventSlim stopEvent = new ManualResetEventSlim(false);
            private readonly ManualResetEventSlim firstPassDone = new ManualResetEventSlim(false);
            private volatile string error = string.Empty;

            public string Key => key;

            public SeatState State => state;

            public string Error => error;

            /// <summary>
            /// The thread starts at once, so construction begins the first claim attempt.
            /// WaitFirstPass lets the creator wait for its result.
            /// </summary>
            public SeatCounter(string key, string namePrefix, int sessionId, int maxSeats) {
                this.key = key;
                slotPrefix = namePrefix + d.dp.큅큂();
                // The session lock name includes the session ID, so only instances in the same
                // session serialize their slot choice.
                lockName = namePrefix + d.dp.큅퀅() + sessionId.ToString();
                this.maxSeats = maxSeats;
                thread = new Thread(Run) {
                    IsBackground = true,
                    Name = d.dp.큅퀏()
                };
                thread.Start();
            }

            public void WaitFirstPass(int timeout) {
                firstPassDone.Wait(timeout);
            }

            /// <summary>
            /// Wakes the thread and waits up to 7 seconds for it to release its handles. Release
            /// runs on the counter thread, because Windows mutex ownership belongs to the thread
            /// that acquired it.
            /// </summary>
            public void Stop() {
                stopEvent.Set();
                thread.Join(7000);
            }

            /// <summary>
            /// Only Windows is supported; elsewhere the state becomes Error at once. While a slot
            /// is owned, the thread just waits for Stop. Otherwise it retries every RetryInterval.
            /// </summary>
            private void Run() {
                try {
                    if (!OperatingSystem.IsWindows()) {
                        error = d.dp.큅큦();
                        state = SeatState.Error;
                        return;
                    }
                    while (!stopEvent.IsSet) {
                        try {
                            Update();
                        } catch (Exception ex) {
                            error = ex.Message;
                            // An error while a slot is owned keeps Acquired, since the seat is
                            // still held.
                            if (!ownsSlot) {
                                state = SeatState.Error;
                            }
                        }
                        firstPassDone.Set();
                        if (ownsSlot) {
                            stopEvent.Wait();
                        } else {
                            stopEvent.Wait(RetryInterval);
                        }
                    }
                } finally {
                    firstPassDone.Set();
                    Release();
                }
            }

            /// <summary>
            /// Without a chosen slot, takes the session lock (up to 5 s) and picks one. With a slot
            /// chosen but not owned, it tries to own that slot without waiting. A lock timeout
            /// returns early and leaves the previous state. Otherwise the state becomes NoFreeSeat
            /// (no slot), Acquired (owned) or Reserved (chosen but held by another instance of this
            /// session).
            /// </summary>
            [SupportedOSPlatform("windows")]
            private void Update() {
                if (slotMutex == null) {
                    using (Mutex sessionLock = OpenOrCreateMutex(lockName)) {
                        if (!TryWait(sessionLock, LockTimeout)) {
                            return;
                        }
                        try {
                            AcquireSlot();
                        } finally {
                            sessionLock.ReleaseMutex();
                        }
                    }
                } else if (!ownsSlot) {
                    ownsSlot = TryWait(slotMutex, 0);
                }
                error = string.Empty;
                state = slotMutex == null ? SeatState.NoFreeSeat : ownsSlot ? SeatState.Acquired : SeatState.Reserved;
            }

            [SupportedOSPlatform("windows")]
            private void AcquireSlot() {
                // First looks for a slot this session already claimed: both the session's marker
                // and the slot's marker exist. It joins that slot and tries to own its mutex. A
                // second instance in the same session therefore ends up Reserved on the first
                // instance's slot instead of taking a new seat.
                for (int i = 1; i <= maxSeats; i++) {
                    if (TryOpenEvent(lockName + d.dp.큅큂() + i.ToString(), out EventWaitHandle sessionMark)) {
                        if (!TryOpenEvent(slotPrefix + i.ToString() + d.dp.큅큑(), out EventWaitHandle slotMark)) {
                            sessionMark.Dispose();
                        } else {
                            sessionMarker = sessionMark;
                            slotMarker = slotMark;
                            slotMutex = OpenOrCreateMutex(slotPrefix + i.ToString());
                            ownsSlot = TryWait(slotMutex, 0);
                            return;
                        }
                    }
                }
                // Otherwise takes the first slot whose mutex is free and whose slot marker does
                // not exist. For example, with two seats, session A takes slot 1, session B finds
                // slot 1 held and takes slot 2, and session C gets NoFreeSeat.
                for (int i = 1; i <= maxSeats; i++) {
                    Mutex mutex = OpenOrCreateMutex(slotPrefix + i.ToString());
                    if (!TryWait(mutex, 0)) {
                        mutex.Dispose();
                        continue;
                    }
                    // A free mutex with a live slot marker still belongs to another session (its
                    // Reserved instance keeps the marker open), so the mutex is given back and the
                    // slot is skipped.
                    if (TryOpenEvent(slotPrefix + i.ToString() + d.dp.큅큑(), out EventWaitHandle existing)) {
                        existing.Dispose();
                        mutex.ReleaseMutex();
                        mutex.Dispose();
                        continue;
                    }
                    try {
                        // Both markers stay open for the life of this counter. Windows named
                        // events exist only while some handle is open, which ties the slot's claim
                        // to this process.
                        slotMarker = CreateEvent(slotPrefix + i.ToString() + d.dp.큅큑());
                        sessionMarker = CreateEvent(lockName + d.dp.큅큂() + i.ToString());
                    } catch {
                        slotMarker?.Dispose();
                        slotMarker = null;
                        mutex.ReleaseMutex();
                        mutex.Dispose();
                        throw;
                    }
                    slotMutex = mutex;
                    ownsSlot = true;
                    return;
                }
            }

            /// <summary>
            /// Gives up the mutex only if owned, then closes every handle. Once the last handle to
            /// the markers closes, the slot is free for other sessions.
            /// </summary>
            private void Release() {
                try {
                    if (ownsSlot) {
                        slotMutex?.ReleaseMutex();
                    }
                } catch {
                }
                ownsSlot = false;
                slotMutex?.Dispose();
                slotMutex = null;
                slotMarker?.Dispose();
                slotMarker = null;
                sessionMarker?.Dispose();
                sessionMarker = null;
            }

            /// <summary>
            /// An AbandonedMutexException still grants ownership, since its previous owner ended
            /// without releasing it, so it counts as acquired.
            /// </summary>
            private static bool TryWait(Mutex mutex, int timeout) {
                try {
                    return mutex.WaitOne(timeout);
                } catch (AbandonedMutexException) {
                    return true;
                }
            }

            /// <summary>
            /// Opens the mutex if it exists, otherwise creates it with a rule granting Everyone
            /// Modify and Synchronize so processes under other accounts can open it. An
            /// UnauthorizedAccessException while creating leads to another attempt up to three
            /// times; the fourth is thrown.
            /// </summary>
            [SupportedOSPlatform("windows")]
            private static Mutex OpenOrCreateMutex(string name) {
                int attempts = 0;
                while (true) {
                    if (MutexAcl.TryOpenExisting(name, MutexRights.Modify | MutexRights.Synchronize, out Mutex existing) && existing != null) {
                        return existing;
                    }
                    try {
                        SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                        MutexSecurity mutexSecurity = new MutexSecurity();
                        mutexSecurity.AddAccessRule(new MutexAccessRule(everyone, MutexRights.Modify | MutexRights.Synchronize, AccessControlType.Allow));
                        return MutexAcl.Create(false, name, out _, mutexSecurity);
                    } catch (UnauthorizedAccessException) when (attempts < 3) {
                        attempts++;
                    }
                }
            }

            [SupportedOSPlatform("windows")]
            private static bool TryOpenEvent(string name, out EventWaitHandle mark) {
                return EventWaitHandleAcl.TryOpenExisting(name, EventWaitHandleRights.Synchronize, out mark) && mark != null;
            }

            /// <summary>
            /// Manual-reset event that Everyone may open for Synchronize, matching the rights
            /// TryOpenEvent asks for. It only marks a claim; it is never set or waited on.
            /// </summary>
            [SupportedOSPlatform("windows")]
            private static EventWaitHandle CreateEvent(string name) {
                SecurityIdentifier identity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                EventWaitHandleSecurity eventWaitHandleSecurity = new EventWaitHandleSecurity();
                eventWaitHandleSecurity.AddAccessRule(new EventWaitHandleAccessRule(identity, EventWaitHandleRights.Synchronize, AccessControlType.Allow));
                return EventWaitHandleAcl.Create(false, EventResetMode.ManualReset, name, out _, eventWaitHandleSecurity);
            }
        }

        /// <summary>
        /// Stored token file body. V2 holds a version 2 response and V1 a legacy one. ReadTokenFile
        /// prefers V2.
        /// </summary>
        private class OfflineTokenFile {
            public GetToken_02_Response V2 { get; set; }

            public LegacyApi.GetToken_Response V1 { get; set; }
        }

        /// <summary>
        /// Seat result that EvaluateToken reads. Acquired and Reserved allow a shared offline
        /// token; None, NoFreeSeat and Error do not.
        /// </summary>
        private enum SeatState {
            None = 0,
            Acquired = 1,
            Reserved = 2,
            NoFreeSeat = 3,
            Error = 4,
        }
    }
}
