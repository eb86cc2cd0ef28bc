/*
 * Decides which bundled prerequisite installers a setup still needs, and runs them. Detect marks
 * each prerequisite Pending when none of its detect rules matches; a rule checks a service, a
 * registry key or value, or a file. The user's choices on optional items pass to another run as a
 * --skipprereq index list, which GetSkipArgument builds and ApplySkipArgument reads back.
 * TryInstall extracts one installer from the zip payload into a folder under the target folder,
 * runs it, judges its exit code and removes what it created.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json.Serialization;
using Microsoft.Win32;

namespace BreezeInstaller.Stub
{
    // A bundled installer that the setup runs when its detect checks find nothing.
    public class Prerequisite
    {
        /// <summary>
        /// Pending, Selected, IsOptional and ShouldInstall are runtime state and are left out of
        /// the JSON.
        /// </summary>
        [JsonIgnore]
        public bool Pending { get; set; }

        [JsonIgnore]
        public bool Selected { get; set; } = true;

        /// <summary>
        /// Any Mode other than "required", in any casing, counts as optional, including an empty or
        /// misspelt one.
        /// </summary>
        [JsonIgnore]
        public bool IsOptional { get { return !string.Equals(Mode, "required", StringComparison.OrdinalIgnoreCase); } }

        /// <summary>
        /// A required prerequisite installs whenever it is pending, even with Selected cleared; an
        /// optional one also needs Selected.
        /// </summary>
        [JsonIgnore]
        public bool ShouldInstall { get { return Pending && (Selected || !IsOptional); } }

        public string Name { get; set; } = "";
        public string File { get; set; } = "";
        public string Arguments { get; set; } = "";
        public List<string> Detect { get; set; } = new List<string>();
        /// <summary>
        /// TryInstall treats a null or empty list as just 0.
        /// </summary>
        public List<int> SuccessCodes { get; set; } = new List<int> { 0 };
        public string Mode { get; set; } = "optional";
    }

    internal static class Prerequisites
    {
        public const string PayloadFolder = "#prerequisites#";

        /// <summary>
        /// Pending is reset for every prerequisite on each call, so a repeated call reflects what
        /// is installed now.
        /// </summary>
        public static void Detect(InstallerConfig config)
        {
            foreach (Prerequisite pre in config.Prerequisites)
            {
                pre.Pending = !IsPresent(pre);
            }
        }

        public static bool IsPresent(Prerequisite pre)
        {
            // Any of the listed checks counts, a broken one does not.
            foreach (string detect in pre.Detect)
            {
                try
                {
                    if (Matches(detect))
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        // service:Name or service:Prefix*, registry:HKLM\...|Value, file:%ProgramFiles%\....
        private static bool Matches(string detect)
        {
            // A null rule, a missing colon or a colon at index zero is rejected. Only the first
            // colon splits, so "file:C:\Tools\x.exe" keeps "C:\Tools\x.exe" as the value.
            int colon = (detect ?? "").IndexOf(':');
            if (colon <= 0)
            {
                return false;
            }

            string kind = detect.Substring(0, colon).Trim().ToLowerInvariant();
            string value = detect.Substring(colon + 1).Trim();
            if (value == "")
            {
                return false;
            }

            switch (kind)
            {
                case "service":
                    return MatchesService(value);
                case "registry":
                    return MatchesRegistry(value);
                case "file":
                    // Variables such as %ProgramFiles% are expanded before the check.
                    return File.Exists(Environment.ExpandEnvironmentVariables(value));
            }

            return false;
        }

        private static bool MatchesService(string pattern)
        {
            using (RegistryKey services = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services"))
            {
                if (services == null)
                {
                    return false;
                }

                // Without a trailing asterisk the name must be an exact subkey of the services
                // key. With one, "Foo*" matches any service whose name starts with "Foo", ignoring
                // case, and a lone "*" matches any service.
                if (!pattern.EndsWith("*"))
                {
                    using (RegistryKey service = services.OpenSubKey(pattern))
                    {
                        return service != null;
                    }
                }

                string prefix = pattern.TrimEnd('*');
                return services.GetSubKeyNames().Any(n => n.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
            }
        }

        private static bool MatchesRegistry(string value)
        {
            string valueName = null;
            // "HKLM\SOFTWARE\Vendor|Version" splits into path "SOFTWARE\Vendor" and value name
            // "Version". Without a bar, only the key has to exist.
            int bar = value.IndexOf('|');
            if (bar >= 0)
            {
                valueName = value.Substring(bar + 1).Trim();
                value = value.Substring(0, bar).Trim();
            }

            int slash = value.IndexOf('\\');
            if (slash <= 0)
            {
                return false;
            }

            // Only the short hive names HKCU and HKLM are understood; anything else, such as
            // HKEY_LOCAL_MACHINE, fails the rule.
            string hive = value.Substring(0, slash).ToUpperInvariant();
            string path = value.Substring(slash + 1);

            if (hive == "HKCU")
            {
                return RegistryHas(RegistryHive.CurrentUser, RegistryView.Default, path, valueName);
            }

            if (hive != "HKLM")
            {
                return false;
            }

            // A machine scoped runtime can live in either view.
            if (RegistryHas(RegistryHive.LocalMachine, RegistryView.Registry32, path, valueName))
            {
                return true;
            }

            // The 64-bit view is tried only on a 64-bit OS, after the 32-bit view failed.
            return Environment.Is64BitOperatingSystem && RegistryHas(RegistryHive.LocalMachine, RegistryView.Registry64, path, valueName);
        }

        private static bool RegistryHas(RegistryHive hive, RegistryView view, string path, string valueName)
        {
            using (RegistryKey root = RegistryKey.OpenBaseKey(hive, view))
            using (RegistryKey key = root.OpenSubKey(path))
            {
                if (key == null)
                {
                    return false;
                }

                // An empty value name, as left by "key|", also means the key alone suffices.
                return string.IsNullOrEmpty(valueName) || key.GetValue(valueName) != null;
            }
        }

        // Lists the declined optional prerequisites by index.
        public static string GetSkipArgument(InstallerConfig config)
        {
            List<string> skipped = new List<string>();
            for (int i = 0; i < config.Prerequisites.Count; i++)
            {
                Prerequisite pre = config.Prerequisites[i];
                if (pre.IsOptional && !pre.Selected)
                {
                    skipped.Add(i.ToString());
                }
            }

            // The leading space lets callers append the result to other arguments. With a required
            // item at index 0 and declined optional items at 1 and 2, the result is "
            // --skipprereq=1,2"; with none declined it is empty.
            return skipped.Count == 0 ? "" : " --skipprereq=" + string.Join(",", skipped);
        }

        /// <summary>
        /// Unparsable or out-of-range indexes are ignored, and only Selected is cleared, so a
        /// required entry still installs through ShouldInstall. The indexes assume both runs list
        /// the prerequisites in the same order.
        /// </summary>
        public static void ApplySkipArgument(InstallerConfig config)
        {
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                if (!arg.StartsWith("--skipprereq=", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                foreach (string text in arg.Substring("--skipprereq=".Length).Split(','))
                {
                    int index;
                    if (int.TryParse(text, out index) && index >= 0 && index < config.Prerequisites.Count)
                    {
                        config.Prerequisites[index].Selected = false;
                    }
                }
            }
        }

        // Extracts the file below the target folder, runs it with its arguments and removes it again.
        public static bool TryInstall(InstallerConfig config, Prerequisite pre)
        {
            // The folder lies under whatever ResolveTargetFolder(true) returns. Only the file name
            // part of File is kept, so any folders in it are dropped.
            string folder = Path.Combine(config.ResolveTargetFolder(true), PayloadFolder);
            List<string> created = new List<string>();
            string filePath = Path.Combine(folder, Path.GetFileName(pre.File));

            try
            {
                CreateFolder(folder, created);

                if (!ExtractFile(pre, filePath))
                {
                    return false;
                }

                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = filePath,
                    Arguments = pre.Arguments ?? "",
                    WorkingDirectory = folder,
                    UseShellExecute = false
                };

                using (Process process = Process.Start(psi))
                {
                    if (process == null)
                    {
                        return false;
                    }

                    process.WaitForExit();
                    // The exit code must appear in SuccessCodes; with [0, 3010], an exit of 3010
                    // counts as success.
                    return (pre.SuccessCodes == null || pre.SuccessCodes.Count == 0 ? new List<int> { 0 } : pre.SuccessCodes).Contains(process.ExitCode);
                }
            }
            catch
            {
                // Any error, from folder creation to a process that cannot start, gives false.
                return false;
            }
            finally
            {
                // Only the folders created here are removed, and only when empty.
                try
                {
                    // The finally block also runs on the early returns above, so the extracted
                    // file is deleted even after a failed run; delete errors are ignored.
                    File.Delete(filePath);
                }
                catch
                {
                }

                // Removal runs in reverse, deepest folder first, and is non-recursive, so a folder
                // that still has entries stays.
                for (int i = created.Count - 1; i >= 0; i--)
                {
                    try
                    {
                        Directory.Delete(created[i], false);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private static void CreateFolder(string folder, List<string> created)
        {
            List<string> missing = new List<string>();
            // The walk climbs until it reaches an existing ancestor. For
            // "C:\P\App\#prerequisites#" with only "C:\P" present, missing holds the prerequisites
            // folder, then App.
            for (string cur = folder; !string.IsNullOrEmpty(cur) && !Directory.Exists(cur); cur = Path.GetDirectoryName(cur))
            {
                missing.Add(cur);
            }

            // Folders are created from the shallowest down and recorded one by one, so created
            // lists only folders this call made, even if a later CreateDirectory throws.
            for (int i = missing.Count - 1; i >= 0; i--)
            {
                Directory.CreateDirectory(missing[i]);
                created.Add(missing[i]);
            }
        }

        private static bool ExtractFile(Prerequisite pre, string filePath)
        {
            byte[] payload = PayloadReader.GetPayload();
            if (payload == null || payload.Length == 0)
            {
                return false;
            }

            // Entry names use forward slashes, so backslashes in stored names are converted before
            // the case-insensitive comparison.
            string entryName = PayloadFolder + "/" + Path.GetFileName(pre.File);
            using (MemoryStream archiveStream = new MemoryStream(payload))
            using (ZipArchive archive = new ZipArchive(archiveStream, ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = archive.Entries.FirstOrDefault(e => string.Equals(e.FullName.Replace('\\', '/'), entryName, StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                {
                    return false;
                }

                // An existing file of the same name is overwritten.
                entry.ExtractToFile(filePath, true);
                return true;
            }
        }
    }
}
