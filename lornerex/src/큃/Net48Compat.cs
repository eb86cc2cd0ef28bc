using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Threading;

namespace 큃
{
    /// <summary>
    /// .NET Framework 4.8 / Mono forms of the newer platform APIs the licence client calls
    /// (OperatingSystem.IsX, MutexAcl, EventWaitHandleAcl, UnixFileMode, HttpRequestException
    /// status), with the same meaning.
    /// </summary>
    internal static class OperatingSystem
    {
        public static bool IsWindows() => RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        public static bool IsLinux() => RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
        public static bool IsMacOS() => RuntimeInformation.IsOSPlatform(OSPlatform.OSX);
    }

    internal static class MutexAcl
    {
        public static bool TryOpenExisting(string name, MutexRights rights, out Mutex result) => Mutex.TryOpenExisting(name, rights, out result);

        public static Mutex Create(bool initiallyOwned, string name, out bool createdNew, MutexSecurity security) => new Mutex(initiallyOwned, name, out createdNew, security);
    }

    internal static class EventWaitHandleAcl
    {
        public static bool TryOpenExisting(string name, EventWaitHandleRights rights, out EventWaitHandle result) => EventWaitHandle.TryOpenExisting(name, rights, out result);

        public static EventWaitHandle Create(bool initialState, EventResetMode mode, string name, out bool createdNew, EventWaitHandleSecurity security) => new EventWaitHandle(initialState, mode, name, out createdNew, security);
    }

    [Flags]
    internal enum UnixFileMode
    {
        None = 0,
        OtherExecute = 1, OtherWrite = 2, OtherRead = 4,
        GroupExecute = 8, GroupWrite = 16, GroupRead = 32,
        UserExecute = 64, UserWrite = 128, UserRead = 256,
        StickyBit = 512, SetGroup = 1024, SetUser = 2048
    }

    internal static class Net48
    {
        /// <summary>
        /// Task.WaitAsync(CancellationToken): the task's result, or OperationCanceledException
        /// when the token fires first.
        /// </summary>
        public static async System.Threading.Tasks.Task<T> WaitAsync<T>(System.Threading.Tasks.Task<T> task, CancellationToken token)
        {
            var cancel = new System.Threading.Tasks.TaskCompletionSource<T>();
            using (token.Register(() => cancel.TrySetCanceled(token)))
                return await await System.Threading.Tasks.Task.WhenAny(task, cancel.Task).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets Unix permission bits with chmod (the framework has no API for it).
        /// </summary>
        public static void SetUnixFileMode(string path, UnixFileMode mode)
        {
            using (var p = Process.Start(new ProcessStartInfo("chmod", Convert.ToString((int)mode, 8) + " \"" + path + "\"") { UseShellExecute = false, CreateNoWindow = true }))
                p.WaitForExit();
        }

        /// <summary>
        /// The HTTP status behind a failed request (the framework keeps it in the inner
        /// WebException's response), or null.
        /// </summary>
        public static HttpStatusCode? StatusCode(HttpRequestException ex)
        {
            return ((ex.InnerException as WebException)?.Response as HttpWebResponse)?.StatusCode;
        }

        /// <summary>
        /// The request failed while tunnelling through a proxy.
        /// </summary>
        public static bool IsProxyTunnelError(HttpRequestException ex)
        {
            return (ex.InnerException as WebException)?.Status == WebExceptionStatus.ProxyNameResolutionFailure;
        }
    }
}
