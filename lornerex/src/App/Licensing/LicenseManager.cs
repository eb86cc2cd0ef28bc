/*
 * A static front for a single licensing client object that is created on first use. Before
 * Initialize runs, the setters for ServerURL, CreditMinutes and NotificationAction only store
 * their values in static fields. Initialize then copies those values into a new Client_02 before
 * starting it, and from that point each setter updates both the field and the client. Read-only
 * getters return the client's value, or a fixed default while no client exists. Operations that
 * cannot work without a client go through _bbLicensingClient02, which throws until Initialize has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.ComponentModel;
using lornerex.App;

namespace lornerex.App.Licensing
{
	static class LicenseManager
	{
		const string DefaultServerURL = "https://licensing.example/";

		internal static void Initialize()
		{
			// Calls after the first one do nothing. Settings changed later have to go through the
			// property setters, not through another Initialize.
			if(_client != null)
				return;

			// A server API key equal to the d.dp.퀣() value is refused, so the client is never
			// built without a key.
			if(lornerex.App.bbApp.Server.ApiKey == d.dp.퀣())
				throw new InvalidOperationException(d.dp.쿵큣());

			// If Version or Current is null, the version string falls back to the d.dp.퀣() value
			// and construction still goes ahead.
			var appVersion = bbApp.Version?.Current?.Version.ToString() ?? d.dp.퀣();

			var client = new lornerex.App.Licensing.Client_02
			(
				bbApp.AppInfo.ID,
				bbApp.Server.ApiKey,
				bbApp.AppInfo.FolderName,
				appVersion,
				d.dp.쿵큁()
			);

			// All stored settings are copied before _client is assigned and Start is called. The
			// client therefore starts with them, and no getter can see a client that is only half
			// configured.
			client.ServerURL = _serverURL;
			client.CreditMinutes = _creditMinutes;
			client.NotificationAction = _notificationAction;
			_client = client;
			_client.Start();
		}

		public static int CreditMinutes
		{
			// Example: set the value to 30 before Initialize and it reads 30 from _creditMinutes.
			// After Initialize, the client's own value is returned, and it starts out as that same
			// 30.
			get{return _client == null ? _creditMinutes : _client.CreditMinutes;}
			set
			{
				_creditMinutes = value;

				if(_client != null)
					_client.CreditMinutes = value;
			}
		}

		public static Action NotificationAction
		{
			get{return _client?.NotificationAction ?? _notificationAction;}
			set
			{
				_notificationAction = value;

				if(_client != null)
					_client.NotificationAction = value;
			}
		}

        /// <summary>
        /// The out values are preset so that a caller with no client gets None and
        /// DateTime.MinValue, together with false. Once a client exists, its own call assigns both
        /// out values and supplies the result.
        /// </summary>
        public static bool GetShutdownState(out lornerex.App.Server.Licensing_02.bbLicenseShutdownReason reason, out DateTime until)
        {
            reason = lornerex.App.Server.Licensing_02.bbLicenseShutdownReason.None;
            until = DateTime.MinValue;
            return _client != null && _client.GetShutdownState(out reason, out until);
        }

		public static string ServerKey
		{get{return bbApp.Server.ApiKey;}}

		public static string ID
		{get{return bbApp.AppInfo.ID;}}

		public static string ServerURL
		{
			get{return _client?.ServerURL ?? _serverURL;}
			set
			{
				_serverURL = value;

				if(_client != null)
					_client.ServerURL = value;
			}
		}

		public static string ErrorMessage
		{get{return _client?.ErrorMessage ?? d.dp.퀣();}}

		public static string ErrorDetails
		{get{return _client?.ErrorDetails ?? d.dp.퀣();}}

		public static string LicenseName
		{get{return _client?.LicenseName ?? d.dp.퀣();}}

		public static string LicenseNumber
		{get{return _client?.LicenseNumber ?? d.dp.퀣();}}

		public static string ErrorScreenMessage
		{get{return _client?.ErrorScreenMessage ?? d.dp.퀣();}}

		public static string ErrorScreenLink
		{get{return _client?.ErrorScreenLink ?? d.dp.퀣();}}

		public static string LicenseOwner
		{get{return _client?.LicenseOwner ?? d.dp.퀣();}}

		public static string LicenseValidity
		{get{return _client?.LicenseValidity ?? d.dp.퀣();}}

		public static string LicenseDescription
		{get{return _client?.LicenseDescription ?? d.dp.퀣();}}

		/// <summary>
		/// This default is true while no client exists, unlike the other flags here, which default
		/// to false.
		/// </summary>
		public static bool UsesPortableSecurity
		{get{return _client == null ? true : _client.UsesPortableSecurity;}}

		public static bool SupportPageLoaded
		{get{return _client == null ? false : _client.SupportPageLoaded;}}

		public static bool SupportPageLoadExecuted
		{get{return _client == null ? false : _client.SupportPageLoadExecuted;}}

		public static bool CheckingServerIsPingingToCheckLicenseHolder
		{
			get{return _client == null ? false : _client.CheckingServerIsPingingToCheckLicenseHolder;}
		}

		public static lornerex.App.Licensing.CheckType LastAccessCheckType
		{get{return _client == null ? lornerex.App.Licensing.CheckType.Creditwise : _client.LastAccessCheckType;}}

		public static string LastServerMessage
		{get{return _client?.LastServerMessage ?? d.dp.퀣();}}

		public static string LastServerLink
		{get{return _client?.LastServerLink ?? d.dp.퀣();}}

		/// <summary>
		/// With no client this returns -1, which keeps it apart from any real seat count the client
		/// reports.
		/// </summary>
		public static int LicenseMaxSeats
		{get{return _client == null ? -1 : _client.LicenseMaxSeats;}}

		public static string LicenseParams
		{get{return _client?.LicenseParams ?? d.dp.퀣();}}

		public static bool LoggingEnabled
		{get{return _client == null ? false : _client.LoggingEnabled;}}

		public static bool DebugMode
		{get{return _client == null ? false : _client.DebugMode;}}

		public static bool DebugModeToServer
		{get{return _client == null ? false : _client.DebugModeToServer;}}

		public static DateTime SupportBlockedTime
		{get{return _client == null ? DateTime.MinValue : _client.SupportBlockedTime;}}

		public static DateTime WarnInvalidatedToServer
		{get{return _client == null ? DateTime.MinValue : _client.WarnInvalidatedToServer;}}

		/// <summary>
		/// With no client, WarnReloadSeconds and WarnCriticalSeconds default to 1 and WarnSeconds
		/// defaults to 1440.
		/// </summary>
		public static int WarnReloadSeconds
		{get{return _client == null ? 1 : _client.WarnReloadSeconds;}}

		public static int WarnCriticalSeconds
		{get{return _client == null ? 1 : _client.WarnCriticalSeconds;}}

		public static int WarnSeconds
		{get{return _client == null ? 1440 : _client.WarnSeconds;}}

		public static bool TrialLicense
		{get{return _client == null ? false : _client.TrialLicense;}}

		public static lornerex.App.Server.Licensing_02.bbLicenseMessageCode LastMessageCode
		{get{return _client == null ? lornerex.App.Server.Licensing_02.bbLicenseMessageCode.None : _client.LastMessageCode;}}

		public static lornerex.App.Server.Licensing_02.API.ErrorLicenseInfo LicenseError
		{get{return _client == null ? null : _client.LicenseError;}}

		public static bool CheckOffline
		{get{return _client == null ? false : _client.CheckOffline;}}

		/// <summary>
		/// Unlike the other setters, this value is not kept in a field. A call made before
		/// Initialize is lost and never reaches the client that is created later.
		/// </summary>
		public static void SetCheckOffline_(bool value)
		{
			if(_client != null)
				_client.CheckOffline = value;
		}

        /// <summary>
        /// With no client this returns an already completed task whose result is false, so awaiting
        /// it never throws for lack of initialization.
        /// </summary>
        public static Task<bool> CheckAccess()
        {
            return _client?.CheckAccess() ?? Task.FromResult(false);
        }

        public static bool AccessCheckAsyncStart(int timeOutMs = 10000)
        {
            return _client == null ? false : _client.AccessCheckAsyncStart(timeOutMs);
        }

        public static Task<bool> AccessCheckAsyncStartTask(int timeOutMs = 10000)
        {
            return _client?.AccessCheckAsyncStartTask(timeOutMs) ?? Task.FromResult(false);
        }

        internal static string GetServerMessage(string code)
        {
            return _client?.GetServerMessage(code) ?? d.dp.퀣();
        }

        internal static Dictionary<string,string> GetServerMessages()
        {
            return _client?.GetServerMessages() ?? new Dictionary<string, string>();
        }

        public static Task UpdateAccessData()
        {
            return _client?.UpdateAccessData() ?? Task.CompletedTask;
        }

        /// <summary>
        /// This and the following operations use _bbLicensingClient02, so calling them before
        /// Initialize throws InvalidOperationException rather than returning a default.
        /// </summary>
        public static Task SetLicenseInformation(string clientName, string clientData)
        {
            return _bbLicensingClient02().SetLicenseInformation(clientName, clientData);
        }

        internal static void SetLicenseParams(string licenseParams = "")
        {
            _bbLicensingClient02().SetLicenseParams(licenseParams);
        }

        internal static void SetLicenseType(string licenseParamName, string licenseParamValue)
        {
            _bbLicensingClient02().SetLicenseParam(licenseParamName, licenseParamValue);
        }

        internal static void DefineLicenseParam(string licenseParamName)
        {
            _bbLicensingClient02().DefineLicenseParam(licenseParamName);
        }

        public static Task<bool> SetLicenseInformation(string clientName, string clientData, bool blockIfNotLoggedIn)
        {
            return _bbLicensingClient02().SetLicenseInformation(clientName, clientData, blockIfNotLoggedIn);
        }

        public static bool IsAccessCheckInProgress
        {get{return _client == null ? false : _client.IsAccessCheckInProgress;}}

		public static string GetSMBiosUUID
		{get{return _client?.GetSMBiosUUID ?? d.dp.퀣();}}

		public static string GetMachineGuid
		{get{return _client?.GetMachineGuid ?? d.dp.퀣();}}

		public static void GetClientInfo()
		{
			_bbLicensingClient02().GetClientInfo();
		}

		public static Task<bool> RequestMyLicense()
		{
			return _bbLicensingClient02().RequestMyLicense();
		}

		public static void SetClientValue(string name, string value)
		{
			_bbLicensingClient02().SetClientValue(name, value);
		}

		public static lornerex.App.Server.Licensing_02.API.Token_OfflineRequest GetGetToken_02_Request(string workstation, int tickledMaxSeconds = 0)
		{
			return _bbLicensingClient02().CreateGetTokenRequest(workstation, tickledMaxSeconds);
		}

		public static void GetReleaseToken_02_Request(string tokenID)
		{
			_bbLicensingClient02().CreateReleaseTokenRequest(tokenID);
		}

		internal static void SetApiKey(string apikey = "", int creditMinutes = 0)
		{
			_bbLicensingClient02().SetApiKey(apikey, creditMinutes);
		}

		/// <summary>
		/// This is the single guard for operations that need the client. It returns _client, or
		/// throws with the d.dp.쿵큈() message while _client is still null.
		/// </summary>
		static lornerex.App.Licensing.Client_02 _bbLicensingClient02()
		{return _client ?? throw new InvalidOperationException(d.dp.쿵큈());}

		/// <summary>
		/// _client stays null until Initialize assigns it. The three fields after it hold the
		/// settings made before that, and the getters' fallbacks read them.
		/// </summary>
		static lornerex.App.Licensing.Client_02 _client = null;
		static string _serverURL = d.dp.퀣();
		static int _creditMinutes = 0;
		static Action _notificationAction = null;
	}
}
