/*
 * Reports whether the process seems to be running in a remote session. On Windows it asks
 * GetSystemMetrics with SM_REMOTESESSION. On Linux and macOS it checks several environment
 * variables, then whether stdin is a terminal, then whether a file exists while input is not
 * redirected. On any other platform it returns false.
 */
namespace lornerex.App.Licensing
{
	using System;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;
	using lornerex.App;

	static class SessionDetector
	{
		const int SM_REMOTESESSION = 4096;
		const int STDIN_FILENO = 0;

		[DllImport("libc", EntryPoint = "isatty", SetLastError = true)]
		static extern int IsATty(int fd);

		[DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
		private static extern int GetSystemMetrics(int nIndex);

		public static bool IsRemoteSession()
		{
			if(RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
				return SessionDetector.GetSystemMetrics(4096) != 0;

			if(RuntimeInformation.IsOSPlatform(OSPlatform.Linux) || RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
			{
				if(Environment.GetEnvironmentVariable(d.dp.퀯큐()) != null
					|| Environment.GetEnvironmentVariable(d.dp.퀯퀨()) != null
					|| Environment.GetEnvironmentVariable(d.dp.쿵쿽()) != null)
					return true;
				if(Environment.GetEnvironmentVariable(d.dp.쿵퀟()) != null
					|| Environment.GetEnvironmentVariable(d.dp.쿵퀔()) != null
					|| Environment.GetEnvironmentVariable(d.dp.쿵퀿()) != null)
					return true;
				// isatty returns nonzero when stdin is a terminal. Any exception, for example when
				// libc cannot be loaded, is swallowed so the last check can still run.
				try {if(IsATty(0) != 0) return true;} catch {}
				try {if(System.IO.File.Exists(d.dp.쿵큟()) && !System.Console.IsInputRedirected)
					return true;} catch {}
			}

			return false;
		}
	}
}
