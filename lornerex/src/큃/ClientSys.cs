/*
 * Gathers a snapshot of the running client and turns it into the ClientInfo_02 contract sent to
 * the licensing server: machine data, the current account, the current session and a per-process
 * run ID. Create builds an instance from static values. The run ID, machine data and user data are
 * computed once per process and shared by every instance, while session data is queried again on
 * each call. The user and session lookups swallow exceptions, so a failing platform call leaves
 * default values instead of aborting. ToClientInfo only reads the getters, so it needs an instance
 * built by Create; on a bare new ClientSys() the machine, user and session fields are null.
 */
using lornerex.App.Server.Licensing_02.API;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace 큃
{
    /// <summary>
    /// 라이선스 서버에 보고하는 클라이언트 정보(기계·사용자·세션·실행 ID).
    /// </summary>
    internal class ClientSys

    {
        // WTSQuerySessionInformation 으로 조회하는 정보 종류와 값
        private const int WtsConnectState = 8;
        private const int WtsDisconnected = 4;
        private const int WtsClientName = 10;
        private const int WtsClientProtocolType = 16;
        private const ushort WtsProtocolConsole = 0;
        /// <summary>
        /// -1 as the session ID tells WTSQuerySessionInformation to query the session the calling
        /// process runs in.
        /// </summary>
        private const int WtsCurrentSession = -1;
        /// <summary>
        /// 0xFFFFFFFF is what WTSGetActiveConsoleSessionId returns when no session is attached to
        /// the physical console; CreateSession then skips the console comparison.
        /// </summary>
        private const uint NoConsoleSession = 4294967295u;

        /// <summary>
        /// Only CreateUser's Linux and macOS branch calls this, so on Windows the libc binding is
        /// never resolved.
        /// </summary>
        [DllImport("libc", EntryPoint = "geteuid")]
        private static extern uint GetEffectiveUserId();

        /// <summary>
        /// Each successful call returns a buffer owned by the caller; every QuerySession helper
        /// releases it with WTSFreeMemory in a finally block.
        /// </summary>
        [DllImport("wtsapi32.dll", EntryPoint = "WTSQuerySessionInformation", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool WTSQuerySessionInformation(nint server, int sessionId, int infoClass, out nint buffer, out int bytesReturned);

        [DllImport("wtsapi32.dll", EntryPoint = "WTSFreeMemory")]
        private static extern void WTSFreeMemory(nint memory);

        [DllImport("kernel32.dll", EntryPoint = "WTSGetActiveConsoleSessionId")]
        private static extern uint WTSGetActiveConsoleSessionId();


        /// <summary>
        /// Starts at the fallback string; Create replaces it with the process-wide runId.
        /// </summary>
        private string app = d.dp.퀣();

        #region public 속성값
        public string GetRunId()
        {
            return app; 
        }
        private void SetRunId(string
            a)
        {
            app = a;
        }


        /// <summary>
        /// machine, user and session are written only by Create through private setters, so a
        /// snapshot cannot be altered from outside once built.
        /// </summary>
        private 큏 machine;

        public 큏 GetMachine()
        {
            return machine;
        }
        private void SetMachine(큏
            a)
        {
            machine = a;
        }

        private ClientSys.UserInfo user;

        public ClientSys.UserInfo GetUser()
        {
            return user;
        }
        private void SetUser(ClientSys.UserInfo
            a)
        {
            user = a;
        }

        private ClientSys.SessionInfo session;

        public ClientSys.SessionInfo GetSession()
        {
            return session;
        }
        private void SetSession(ClientSys.SessionInfo
            a)
        {
            session = a;
        }
        #endregion


        #region 생성자 <<Create>> ToClientInfo
        /// <summary>
        /// Two calls return different ClientSys objects that share the same run ID string and the
        /// same machine and user objects, because these come from the Lazy fields. Each call gets
        /// its own SessionInfo, so session data reflects the moment of the call.
        /// </summary>
        public static ClientSys Create()
        {
            ClientSys a = new();
            a.SetRunId(runId);
            a.SetMachine(machineInfo.Value);
            a.SetUser(userInfo.Value);
            a.SetSession(CreateSession());

            return a;
        }

        /// <summary>API 계약용 스냅샷 — 서버에 보고해 토큰 바인딩에 비교된다.</summary>
        public ClientInfo_02 ToClientInfo()
        {
            큏 di = this.GetMachine();
            // When c_ is null, c_?.Count yields null and null > 0 is false, so de stays null just
            // as for an empty list; MachineLastEvent is then sent as null rather than as an object
            // filled with fallback strings.
            JsonNode de = di.c_?.Count > 0 ? di.c_[0] : null;
            // Any key missing from de becomes the fallback string from d.dp.퀣() instead of null.
            return new ClientInfo_02
            {
                MachineGuid = di.큃(),
                PreviousMachineGuid = di.퀦(),
                MachineScope = di.큌(),
                OsMachineId = di.쿵(),
                SmbiosUuid = di.퀳(),
                Manufacturer = di.퀛(),
                Model = di.aos(),
                MachineName = di.큚(),
                OsPlatform = di.쿻(),
                OsVersion = di.퀣(),
                OsServer = di.큅(),
                MachineError = di.큜(),
                MachineLastEvent = de == null ? null : new ClientMachineEvent_02
                {
                    Time = de[d.dp.퀯큓()]?.ToString() ?? d.dp.퀣(),
                    Event = de[d.dp.퀯큖()]?.ToString() ?? d.dp.퀣(),
                    ID = de[d.dp.큤퀓()]?.ToString() ?? d.dp.퀣(),
                    PreviousID = de[d.dp.퀯퀄()]?.ToString() ?? d.dp.퀣(),
                    Detail = de[d.dp.퀯퀙()]?.ToString() ?? d.dp.퀣(),
                },
                UserName = this.GetUser().GetUserName(),
                UserDomain = this.GetUser().GetUserDomain(),
                UserKey = this.GetUser().GetUserKey(),
                SessionId = this.GetSession().GetSessionId(),
                IsRemote = this.GetSession().GetIsRemote(),
                ClientName = this.GetSession().GetClientName(),
                RunId = this.GetRunId(),
            };
        }

        #endregion //< 생성자 <<Create>> ToClientInfo
        #region internal 사용자 정보

        /// <summary>
        /// 사용자 정보.
        /// 계정명과 도메인을 그대로 들고, 사용자 키는 계정 식별자(SID 또는 uid)를 해시한 값(HEX32)이다.
        /// </summary>
        internal class UserInfo
        {
            /// <summary>
            /// All three fields start at the same fallback string and keep it for any value
            /// CreateUser could not fill in.
            /// </summary>
            private string userName = d.dp.퀣();

            public string GetUserName()
            {
                return userName;
            }
            public void SetUserName(string
                a)
            {
                userName = a;
            }
            private string userDomain = d.dp.퀣();

            public string GetUserDomain()
            {
                return userDomain;
            }
            public void SetUserDomain(string
                a)
            {
                userDomain = a;
            }
            /// <summary>
            /// Left at the fallback on platforms other than Windows, Linux and macOS, when the SID
            /// comes back empty, or when the lookup throws.
            /// </summary>
            private string userKey = d.dp.퀣();

            public string GetUserKey()
            {
                return userKey;
            }
            public void SetUserKey(string
                a)
            {
                userKey = a;
            }
        }

        #endregion
        #region internal 세션 정보
        /// <summary>
        /// 세션 정보 — 세션 ID, 원격 여부, 원격 클라이언트 이름, 연결 끊김 여부.
        /// </summary>
        internal class SessionInfo
        {
            /// <summary>
            /// Stays -1 if the process session cannot be read; CreateSession's `&gt;= 0` test then
            /// keeps it out of the console comparison.
            /// </summary>
            private int sessionId = -1;

            public int GetSessionId()
            {
                return sessionId;
            }
            public void SetSessionId(int
                a)
            {
                sessionId = a;
            }
            private bool isRemote = false;

            public bool GetIsRemote()
            {
                return isRemote;
            }
            public void SetIsRemote(bool
                a)
            {
                isRemote = a;
            }
            private string clientName = d.dp.퀣();

            public string GetClientName()
            {
                return clientName;
            }
            public void SetClientName(string
                a)
            {
                clientName = a;
            }
            /// <summary>
            /// Set only on Windows, and ToClientInfo does not copy it into the server contract.
            /// </summary>
            private bool isDisconnected = false;

            public bool GetIsDisconnected()
            {
                return isDisconnected;
            }
            public void SetIsDisconnected(bool
                a)
            {
                isDisconnected = a;
            }
        }

        #endregion
        #region private 실행 ID

        // 이 실행을 구분하는 ID — 실행마다 새로 만든다.
        private static readonly string runId = System.Guid.NewGuid().ToString();

        #endregion


        #region private 함수 용 Obj


        // 한 실행에서 여러 번 쓰여도 결과는 같으니 한 번만 계산해 둔다.
        private static readonly Lazy<큏> machineInfo = new(() => 큏.퀕(), isThreadSafe: true);
        /// <summary>
        /// isThreadSafe makes concurrent first calls to Create run CreateUser only once, with all
        /// callers receiving the same object.
        /// </summary>
        private static readonly Lazy<ClientSys.UserInfo> userInfo = new(new Func<UserInfo>(ClientSys.CreateUser), isThreadSafe: true);


        private static ClientSys.UserInfo CreateUser()
        {
            ClientSys.UserInfo a = new ClientSys.UserInfo();
            // Set before the try, so the account name survives even if the platform-specific
            // lookups below throw.
            a.SetUserName(Environment.UserName);

            try
            {
                if (OperatingSystem.IsWindows())
                {
                    a.SetUserDomain(Environment.UserDomainName);
                    // User can be null, and str is then null, so the key keeps its default.
                    string str = System.Security.Principal.WindowsIdentity.GetCurrent().User?.Value;
                    if (!string.IsNullOrEmpty(str))
                    {
                        // A prefix from d.dp is joined to the SID first, and HashUserKey adds its
                        // own common prefix on top before hashing.
                        a.SetUserKey(HashUserKey(d.dp.퀯큩() + str)); // SID
                    }
                }
                else if (OperatingSystem.IsLinux() || OperatingSystem.IsMacOS())
                {
                    a.SetUserKey(HashUserKey(d.dp.퀯퀹() + GetEffectiveUserId().ToString())); // uid
                }
            }
            catch { }

            return a;
        }
        /// <summary>
        /// 계정 식별자를 사용자 키로 바꾼다.
        /// 고정 접두어를 붙여 SHA256 으로 해시하고 앞 16바이트를 소문자 HEX32 로 돌려준다.
        /// </summary>
        private static string HashUserKey(string a)
        {
            // This prefix is applied to every account identifier, on each platform.
            string str = string.Concat(d.dp.퀯큍(), a);
            byte[] array = lornerex.App.bbCryptoCompat.Sha256(System.Text.Encoding.UTF8.GetBytes(str));

            return lornerex.App.bbCryptoCompat.ToHex(array).Substring(0, 32).ToLowerInvariant();
        }

        /// <summary>
        /// 세션 정보를 구한다.
        /// Windows 는 WTS API 로, 그 밖의 환경은 환경 변수로 원격 여부와 클라이언트 이름을 정한다.
        /// </summary>
        private static ClientSys.SessionInfo CreateSession()
        {
            ClientSys.SessionInfo a = new ClientSys.SessionInfo();

            // Kept in its own try so that failing to read the session ID still lets the remote
            // check run, with the ID left at -1.
            try
            {
                using Process obj = Process.GetCurrentProcess();
                a.SetSessionId(obj.SessionId);
            }
            catch { }

            // 환경에 따라 원격 여부를 구한다.
            try
            {
                if (OperatingSystem.IsWindows())
                {
                    // 콘솔이 아닌 프로토콜이거나, 활성 콘솔 세션과 다른 세션이면 원격이다.
                    ushort num = QuerySessionUShort(WtsClientProtocolType);
                    uint hPtr = WTSGetActiveConsoleSessionId();
                    // Example: protocol 0 (console), active console session 1, own session 2 gives
                    // remote = true. If the protocol query fails it returns 0, so in that case
                    // only the session mismatch can mark the session remote. When no console
                    // session exists, only the protocol decides.
                    a.SetIsRemote(num != WtsProtocolConsole || (hPtr != NoConsoleSession && a.GetSessionId() >= 0 && a.GetSessionId() != (int)hPtr));
                    if (num != WtsProtocolConsole)
                    {
                        // Console sessions keep the default client name; the name is queried only
                        // for non-console protocols.
                        a.SetClientName(QuerySessionString(WtsClientName));
                    }

                    // 세션의 연결 상태가 끊김인지 본다.
                    a.SetIsDisconnected(QuerySessionInt(WtsConnectState, -1) == WtsDisconnected);
                }
                else
                {
                    string str = Environment.GetEnvironmentVariable(d.dp.퀯퀨()) ?? d.dp.퀣();
                    // Remote if either environment variable is non-empty. A value of only spaces
                    // still counts as remote because its Length is above 0.
                    a.SetIsRemote(str.Length > 0 || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable(d.dp.퀯큐())));
                    // Takes the first space-separated token, so "a b c" gives "a". A value of only
                    // spaces splits into nothing, and FirstOrDefault's null falls back to
                    // d.dp.퀣().
                    a.SetClientName(Enumerable.FirstOrDefault<string>(str.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) ?? d.dp.퀣());
                }
            }
            catch { }
            return a;
        }

        /// <summary>
        /// WTSQuerySessionInformation 으로 정수값 하나를 구한다.(없으면 기본값)
        /// </summary>
        private static int QuerySessionInt(int a, int b)
        {
            // On failure the buffer is neither read nor freed. The size check keeps a reply
            // shorter than 4 bytes from being read as an int.
            if (!WTSQuerySessionInformation(IntPtr.Zero, WtsCurrentSession, a, out nint pp, out int num)) { return b; }
            try
            {
                return num >= 4 ? Marshal.ReadInt32(pp) : b;
            }
            finally
            {
                WTSFreeMemory(pp);
            }
        }
        /// <summary>
        /// WTSQuerySessionInformation 으로 16비트 값 하나를 구한다.(없으면 0)
        /// </summary>
        private static ushort QuerySessionUShort(int a)
        {
            if (!WTSQuerySessionInformation(IntPtr.Zero, WtsCurrentSession, a, out nint pp, out int num)) { return 0; }
            try
            {
                // Reads only the low 16 bits and reinterprets them as unsigned; a reply under 2
                // bytes gives 0.
                return num >= 2 ? (ushort)Marshal.ReadInt16(pp) : (ushort)0;
            }
            finally
            {
                WTSFreeMemory(pp);
            }
        }
        /// <summary>
        /// WTSQuerySessionInformation 으로 문자열 하나를 구한다.(없으면 "")
        /// </summary>
        private static string QuerySessionString(int a)
        {
            if (!WTSQuerySessionInformation(IntPtr.Zero, WtsCurrentSession, a, out nint pp, out int _)) { return d.dp.퀣(); }
            try
            {
                // Ignores the returned byte count and reads up to the first null character in the
                // buffer.
                return Marshal.PtrToStringUni(pp) ?? d.dp.퀣();
            }
            finally
            {
                WTSFreeMemory(pp);
            }
        }

        #endregion


    }

}
