/*
 * Static front for a single licence client held in a static field. Open creates and starts it
 * once, and Close stops its heartbeat, releases it and clears the field. Read-only members give
 * fallbacks while no client is open: state Fail, empty strings, DateTime.MinValue, 1440 token
 * minutes and counts of 1. Action methods go through Client, which throws before Open.
 * ShutdownCleanup may be set before or after Open, because the stored delegate is passed on at
 * creation and on each later set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using lornerex.App;
using lornerex.App.Server.Licensing_02;
using lornerex.App.Server.Licensing_02.API;

namespace lornerex.Libs.License
{
    /// <summary>
    /// Licence state as LicenseInfo shows it.
    /// </summary>
    public enum bbLicenseManagerState
    {
        Deactivated,
        Valid,
        Fail,
        NoNet
    }

    /// <summary>
    /// The program's licence client (bbLicensingClient_02) behind LicenseInfo: opened once with the
    /// application's id, API key, folder and version, it checks the licence with the licence
    /// server and reports state, token and licence parameters. The licence server address is a
    /// setting: ServerUrl, or the environment variable WELMERIO_LICENSE_SERVER, by default a
    /// server on this machine. Nothing here grants a licence; only the server's token does.
    /// </summary>
    public static class bbLicenseManager
    {
        private static 큃.bbLicensingClient_02 client;
        private static string machineName;
        private static Action shutdownCleanup;

        /// <summary>
        /// The default is read once, when the type initializes. A changed value only reaches a
        /// client created by a later Open, because Open passes it to the constructor.
        /// </summary>
        public static string ServerUrl { get; set; } =
            Environment.GetEnvironmentVariable("WELMERIO_LICENSE_SERVER") ?? "http://127.0.0.1:8765/";

        /// <summary>
        /// Token length asked for; kept for the requests (the server decides the length).
        /// </summary>
        public static int TokenTimeMinutesPreferred { get; set; }

        public static bool IsOpen => client != null;

        public static bool IsInitialized => client != null;

        public static void Open()
        {
            // A second Open while a client exists returns at once and does not reread ServerUrl or
            // the bbApp settings, so Close must run first for new settings to apply.
            if (client != null)
                return;
            client = new 큃.bbLicensingClient_02(bbApp.Environment.AppID, bbApp.Server.ApiKey, bbApp.Environment.AppFolderName,
                bbApp.Version.Current.Version.ToString(), ServerUrl);
            // The callback is assigned before Start, so a delegate set before Open is already in
            // place when the client starts.
            client.ShutdownCallback = shutdownCleanup;
            client.Start();
        }

        public static async Task Close()
        {
            // A local copy keeps the check and the calls on one instance. The field is cleared
            // only after ReleaseAsync completes, so IsOpen stays true while the release runs, and
            // the field stays set if the release throws.
            var c = client;
            if (c == null)
                return;
            c.StopHeartbeat();
            await c.ReleaseAsync().ConfigureAwait(false);
            client = null;
        }

        public static Action ShutdownCleanup
        {
            get => shutdownCleanup;
            set
            {
                shutdownCleanup = value;
                if (client != null)
                    client.ShutdownCallback = value;
            }
        }

        public static string MachineName
        {
            // A name set through the setter wins. Otherwise the client's name is used, or null
            // when there is no client.
            get => machineName ?? client?.MachineName;
            set => machineName = value;
        }

        /// <summary>
        /// Returns false at once when no client is open, without waiting for the timeout.
        /// </summary>
        public static bool WaitForFirstCheck(int timeout) => client != null && client.WaitForFirstCheck(timeout);

        /// <summary>
        /// With no client open the task is already completed with false.
        /// </summary>
        public static Task<bool> RequestCheckLicense(bool wait) => client?.RequestCheckAsync() ?? Task.FromResult(false);

        public static bool IsValid => client != null && client.IsLicensed;

        /// <summary>
        /// The order of the checks decides the state. A valid licence wins over everything. A
        /// deactivated licence or a missing licence number is reported before an unreachable
        /// server, so a client with no licence number that cannot reach the server shows
        /// Deactivated rather than NoNet.
        /// </summary>
        public static bbLicenseManagerState State
        {
            get
            {
                if (client == null)
                    return bbLicenseManagerState.Fail;
                if (client.IsLicensed)
                    return bbLicenseManagerState.Valid;
                if (client.IsDeactivated || !client.HasLicenseNumber)
                    return bbLicenseManagerState.Deactivated;
                if (client.IsServerUnreachable)
                    return bbLicenseManagerState.NoNet;
                return bbLicenseManagerState.Fail;
            }
        }

        public static string Error => client?.Message;

        public static bbLicenseMessageCode MessageCode => client?.MessageCode ?? bbLicenseMessageCode.NoLicense;

        public static ErrorLicenseInfo ErrorInfo => client?.ErrorInfo;

        public static string LicenseNumber => client?.LicenseNumber ?? "";

        public static DateTime Expiration => client?.UtcLicenseCredit ?? DateTime.MinValue;

        public static DateTime TokenExpirationAttempt => client?.UtcCredit ?? DateTime.MinValue;

        /// <summary>
        /// The fallback of 1440 minutes is 24 hours.
        /// </summary>
        public static int TokenTimeMinutes => client?.TokenMinutes ?? 1440;

        public static int LicenseMachCount => client?.MaxMachines ?? 1;

        public static int LicenseConcurrentUsers => client?.MaxTokens ?? 1;

        public static string HWID => client?.MachineId ?? "";

        public static string MachineNumber => client?.TokenMachineId ?? StringLib.Instance.STR_Empty;

        public static bool IsOfflineToken => client != null && client.IsOfflineToken;

        /// <summary>
        /// Reads the same client flag as IsOfflineToken, so the two always agree.
        /// </summary>
        public static bool IsOfflineMode => client != null && client.IsOfflineToken;

        public static bool IsCommonToken => client != null && client.IsSharedOfflineLicense;

        /// <summary>
        /// Reads the same client flag as IsCommonToken.
        /// </summary>
        public static bool IsLocalSeats => client != null && client.IsSharedOfflineLicense;

        public static bool IsTerminalSession => client != null && client.IsRemoteSession;

        public static string Value(string name) => client?.GetLicenseParam(name) ?? "";

        public static Dictionary<string, string> LicenseParams() => client?.GetLicenseParams() ?? new Dictionary<string, string>();

        /// <summary>
        /// Throws InvalidOperationException when Open has not run or Close has cleared the client.
        /// Every action method below uses it, unlike the read-only members above.
        /// </summary>
        private static 큃.bbLicensingClient_02 Client => client ?? throw new InvalidOperationException("The licence manager is not open.");

        public static Task LicenseActivate(string licenseNumber, string authKey) => Client.ActivateAsync(licenseNumber, authKey);

        public static Task<bool> LicenseActivate(string licenseNumber, string authKey, bool forAllUsers) => Client.ActivateAsync(licenseNumber, authKey, forAllUsers);

        public static void LicenseDeactivate() => Client.Deactivate();

        /// <summary>
        /// Asks the server again for a token for this machine.
        /// </summary>
        public static Task<bool> LicenseMachineUse() => Client.RequestCheckAsync();

        public static void OfflineTokensLoad(string filename) => Client.ImportOfflineTokens(filename);

        public static Token_OfflineRequest OfflineTokenRequest(string workstation, int format) => Client.CreateOfflineRequest(workstation, format);

        public static void RequestTrialToken(string hwid) => Client.OpenTrialPage(hwid);

        /// <summary>
        /// Stores the licence number and key given by a distributor; the next check activates it.
        /// </summary>
        public static void RequestDistActivation(string licenseNumber, string authKey) => Client.SetLicense(licenseNumber, authKey);

        public static void RequestLicenseExtend(string licenseNumber) => Client.OpenLicensePage(licenseNumber);

        public static string RequestOfflineToken(string workstation, int format) => Client.OpenOfflineTokenPage(workstation, format);

        /// <summary>
        /// The outputs are preset first, so they hold default and MinValue whenever the method
        /// returns false, including when no client is open.
        /// </summary>
        public static bool TakeShutdownRequest(out bbLicenseShutdownReason reason, out DateTime utcTime)
        {
            reason = default;
            utcTime = DateTime.MinValue;
            return client != null && client.TryReadShutdown(out reason, out utcTime);
        }
    }
}
