using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Principal;

namespace BreezeInstaller.Stub
{
    /// <summary>
    /// Helpers for the UAC restart needed for an installation into Program Files (per-user installs don't need it).
    /// The process re-launches itself elevated with --allusers.
    /// </summary>
    internal static class Elevation
    {
        /// <summary>
        /// HasArgument matches switches whole, so "--skipprereq=" with a value after the equals
        /// sign is never found that way.
        /// </summary>
        public const string ArgAllUsers = "--allusers";
        public const string ArgAutoInstall = "--autoinstall";
        public const string ArgNoConfirm = "--noconfirm";
        public const string ArgPrerequisites = "--prerequisites";
        public const string ArgSkipPrerequisites = "--skipprereq=";

        public const int ExitOk = 0;
        public const int ExitFailed = 1;
        public const int ExitCancelled = 2;

        /// <summary>
        /// Win32 code for a declined UAC prompt. Any other launch failure still throws.
        /// </summary>
        private const int ERROR_CANCELLED = 1223;

        /// <summary>True when the process already holds an elevated (administrator) token.</summary>
        public static bool IsElevated()
        {
            try
            {
                using var identity = WindowsIdentity.GetCurrent();
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch
            {
                // A failed token query counts as not elevated, so the elevated-only steps are
                // skipped.
                return false;
            }
        }

        /// <summary>
        /// Starts elevated self-child with given arguments.
        /// Returns null if the user cancels the UAC prompt (ERROR_CANCELLED).
        /// </summary>
        /// <remarks>
        /// Passes --lang to the child process:
        /// UAC elevation doesn't keep the current user's UI language.
        /// </remarks>
        public static Process StartSelfElevated(string arguments)
        {
            try
            {
                // Verb "runas" only takes effect with UseShellExecute set to true.
                return Process.Start(new ProcessStartInfo
                {
                    FileName = PayloadReader.GetCurrentExePath(),
                    Arguments = arguments + " --lang=" + Texts.Language,
                    UseShellExecute = true,
                    Verb = "runas"
                });
            }
            catch (Win32Exception ex) when (ex.NativeErrorCode == ERROR_CANCELLED)
            {
                return null;
            }
        }

        /// <summary>Exact, case-insensitive match of a command-line switch.</summary>
        public static bool HasArgument(string name)
        {
            // The first element is the executable path, and it is compared as well.
            foreach (var arg in Environment.GetCommandLineArgs())
            {
                if (arg.Equals(name, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }
    }
}
