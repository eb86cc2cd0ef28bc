using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Win32;

namespace BreezeInstaller.Stub
{
    /// <summary>
    /// Root configuration class — complete schema.
    /// </summary>
    public class InstallerConfig
    {
        // Core properties
        public string AppName { get; set; } = "";
        public string ProductId { get; set; } = "";
        public string Description { get; set; } = "";
        public string Version { get; set; } = "";
        /// <summary>
        /// Legacy MSI UpgradeCode (optional).
        /// If the setup finds an MSI installation with this UpgradeCode, it removes the MSI installation first.
        /// </summary>
        public string MsiUpgradeCode { get; set; } = "";
        public string Publisher { get; set; } = "";
        public string ExecutableName { get; set; } = "";

        /// <summary>
        /// Installation folder name (default: AppName).
        /// </summary>
        public string InstallationFolder { get; set; } = "";

        /// <summary>
        /// Group folder name (default: the Publisher folder name).
        /// </summary>
        public string Group { get; set; } = "";

        // "Install scope":
        //   "user"    — default; current user's own programs folder, no UAC
        //   "machine" — Windows Program Files folder; UAC prompt; available to all users
        //   "ask"     — setup asks and the user chooses freely
        public string InstallScope { get; set; } = "user";

        /// <summary>
        /// Set only through SetScope, so AllUsers and TargetFolder always change together. It is
        /// not serialized.
        /// </summary>
        [JsonIgnore]
        public bool AllUsers { get; private set; }

        /// <summary>
        /// Choose the install scope and resolve the target folder for it.
        /// Called BEFORE installation.
        /// </summary>
        public void SetScope(bool allUsers)
        {
            AllUsers = allUsers;
            // Recomputes TargetFolder, replacing any folder set earlier.
            TargetFolder = ResolveTargetFolder(allUsers);
        }

        /// <summary>
        /// Whether the user is asked the install scope (InstallScope "ask").
        /// </summary>
        [JsonIgnore]
        public bool ScopeIsChoice => string.Equals(InstallScope, "ask", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Default value of the install scope — according to the InstallScope option.
        /// </summary>
        public bool GetDefaultAllUsers()
        {
            // "machine" in any letter case gives true. "user" and unknown values give false unless
            // the Remote Desktop rule below applies.
            if (string.Equals(InstallScope, "machine", StringComparison.OrdinalIgnoreCase))
                return true;
            // An "ask" scope running on a Remote Desktop session
            // defaults to all-users installation.
            if (ScopeIsChoice && System.Windows.Forms.SystemInformation.TerminalServerSession)
                return true;
            return false;
        }

        /// <summary>
        /// Install root folder path + the installation folder name specified. It does not check, if it already exists.
        /// </summary>
        public string ResolveTargetFolder(bool allUsers)
        {
            string root = GetScopeRootFolder(allUsers);

            // Folder path = [scope root folder]\<publisher>\<installation folder name>\
            // The 'group' overrides the publisher folder name and is optional.
            string group = GetGroupFolderName();
            // If both group and publisher are blank, the install folder sits directly in the scope
            // root.
            if (group != "") root = Path.Combine(root, group);

            // Example: per-user, Publisher "Pub", AppName "App" gives
            // %LOCALAPPDATA%\Programs\Pub\App.
            return Path.Combine(root, GetInstallFolderName());
        }

        /// <summary>
        /// The install root folder: "Programs" in local app data (current user) or Program Files (all users).
        /// </summary>
        public static string GetScopeRootFolder(bool allUsers)
        {
            // The per-user root is LocalAppData\Programs, which is writable without elevation.
            if (!allUsers)
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Programs");
            return GetProgramFilesFolder();
        }

        // The installation folder name, defaults to the application name.
        public string GetInstallFolderName()
        {
            string folder = CleanFolderName(InstallationFolder);
            // InstallationFolder wins. A blank one falls back to AppName.
            return folder != "" ? folder : CleanFolderName(AppName);
        }

        // The publisher folder name.
        public string GetPublisherFolderName() => CleanFolderName(Publisher);

        // The group folder name (defaults to the publisher folder name)
        public string GetGroupFolderName()
        {
            string group = CleanFolderName(Group);
            // A blank Group falls back to the publisher folder name.
            return group != "" ? group : GetPublisherFolderName();
        }

        private static string GetProgramFilesFolder()
        {
            // The stub is 32-bit: GetFolderPath resolves "ProgramFiles" to Program Files (x86).
            // (ProgramW6432 gives the real Program Files folder — it is only set on 64-bit Windows.)
            string programFiles64 = Environment.GetEnvironmentVariable("ProgramW6432");
            if (!string.IsNullOrWhiteSpace(programFiles64)) return programFiles64;
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        }

        private static string CleanFolderName(string name)
        {
            // Null becomes "". Trailing dots and spaces are removed because Windows drops them
            // from folder names: " Pub Inc. " becomes "Pub Inc".
            return (name ?? "").Trim().TrimEnd('.', ' ');
        }

        /// <summary>
        /// Registry root of the selected scope — for the installation process and the uninstallation.
        /// </summary>
        public static RegistryKey OpenRegistryRoot(bool allUsers)
        {
            if (!allUsers)
                return RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
            // On 64-bit Windows the 64-bit view is forced, so this 32-bit process writes the real
            // keys instead of WOW6432Node.
            return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Default);
        }

        /// <summary>
        /// Determine the Uninstall registry key among the selected scope.
        /// </summary>
        public string GetUninstallRegistryKey()
        {
            // The key is named by ProductId, so the same ProductId finds the previous version.
            return $"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{ProductId}";
        }

        /// <summary>
        /// Determine the Windows PATH registry key among the selected scope.
        /// </summary>
        public static string GetPathRegistryKey(bool allUsers)
        {
            // Machine PATH is under HKLM Session Manager and user PATH under HKCU\Environment.
            // Open it under OpenRegistryRoot of the same scope.
            return allUsers
                ? @"SYSTEM\CurrentControlSet\Control\Session Manager\Environment"
                : "Environment";
        }

        /// <summary>
        /// Installation folder path defined in the registry if already installed.
        /// </summary>
        public string GetInstalledLocation(bool allUsers) => ReadUninstallValue(allUsers, "InstallLocation");

        public string GetInstalledVersion(bool allUsers) => ReadUninstallValue(allUsers, "DisplayVersion");

        public bool IsInstalled(bool allUsers)
        {
            try
            {
                using RegistryKey root = OpenRegistryRoot(allUsers);
                using RegistryKey key = root.OpenSubKey(GetUninstallRegistryKey());
                // The key's existence alone counts as installed.
                return key != null;
            }
            catch
            {
                return false;
            }
        }

        private string ReadUninstallValue(bool allUsers, string name)
        {
            try
            {
                using RegistryKey root = OpenRegistryRoot(allUsers);
                using RegistryKey key = root.OpenSubKey(GetUninstallRegistryKey());
                // A missing key, a missing value and a non-string value all read as "".
                return key?.GetValue(name) as string ?? "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Full path required to start the installed application.
        /// </summary>
        public string GetTargetExecutablePath()
        {
            // ExecutableName is relative to TargetFolder, so the result depends on SetScope having
            // run.
            return Path.Combine(TargetFolder, ExecutableName);
        }

        /// <summary>
        /// Desktop shortcut path (all users profile or current user).
        /// </summary>
        public string GetDesktopShortcutPath(bool allUsers)
        {
            var specialFolder = allUsers
                ? Environment.SpecialFolder.CommonDesktopDirectory
                : Environment.SpecialFolder.DesktopDirectory;

            // AppName is used unchanged as the file name.
            return Path.Combine(Environment.GetFolderPath(specialFolder), $"{AppName}.lnk");
        }

        /// <summary>
        /// Start Menu shortcut path (in the group folder).
        /// </summary>
        public string GetStartMenuShortcutPath(bool allUsers)
        {
            return GetStartMenuShortcutPath(allUsers, GetGroupFolderName());
        }

        /// <summary>
        /// Start Menu shortcut path for a given group folder. Used when the folder changes in an update,
        /// so the old shortcut can be removed from its own folder.
        /// </summary>
        public string GetStartMenuShortcutPath(bool allUsers, string group)
        {
            var specialFolder = allUsers
                ? Environment.SpecialFolder.CommonPrograms
                : Environment.SpecialFolder.Programs;
            string root = Environment.GetFolderPath(specialFolder);
            // An empty group puts the shortcut directly in the Programs folder.
            if (!string.IsNullOrEmpty(group)) root = Path.Combine(root, group);
            return Path.Combine(root, $"{AppName}.lnk");
        }

        // Single-association shorthand: type name of the first file association
        public string TypeName
        {
            get
            {
                if (FileAssociations.Count > 0)
                    return FileAssociations[0].TypeName;
                return "";
            }
            set
            {
                // Shorthand rule, shared by all three: empty values are ignored and never create
                // an entry. A non-empty value creates the first association if the list is empty.
                if (!string.IsNullOrEmpty(value))
                {
                    if (FileAssociations.Count == 0)
                        FileAssociations.Add(new FileAssociation());
                    FileAssociations[0].TypeName = value;
                }
            }
        }

        // Resolved installation folder path (set by SetScope)
        [JsonIgnore]
        public string TargetFolder { get; set; } = "";

        // Add the installation folder to the PATH environment variable
        public bool AddToPath { get; set; }

        // Single-association shorthand: extension of the first file association
        public string Extension
        {
            get
            {
                if (FileAssociations.Count > 0)
                    return FileAssociations[0].Extension;
                return "";
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (FileAssociations.Count == 0)
                        FileAssociations.Add(new FileAssociation());
                    FileAssociations[0].Extension = value;
                }
            }
        }

        // Single-association shorthand: icon of the first file association
        public string TypeIcon
        {
            get
            {
                if (FileAssociations.Count > 0)
                    return FileAssociations[0].TypeIcon;
                return "";
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (FileAssociations.Count == 0)
                        FileAssociations.Add(new FileAssociation());
                    FileAssociations[0].TypeIcon = value;
                }
            }
        }

        // Optional application icon file name (default: the executable's embedded icon)
        public string Icon { get; set; } = "";

        // Create desktop shortcut
        public bool DesktopShortcut { get; set; } = true;

        // Create Start Menu shortcut
        public bool StartMenuShortcut { get; set; } = true;

        // File type associations
        public List<FileAssociation> FileAssociations { get; set; } = new List<FileAssociation>();

        // Paths to keep across the installation, relative to the installation folder.
        // They are restored after the payload is extracted.
        public List<string> Keep { get; set; } = new List<string>();

        // Visual C++ redistributables to be installed after extraction.
        // Only installed if the installation process is elevated.
        public List<Prerequisite> Prerequisites { get; set; } = new List<Prerequisite>();

        /// <summary>
        /// Deserialize configuration from JSON using System.Text.Json.
        /// </summary>
        public static InstallerConfig FromJson(string json)
        {
            // The JSON literal "null" yields defaults. Deserialization replaces the
            // FileAssociations list, so if that list comes after a shorthand in the JSON, the
            // shorthand's entry is dropped.
            var config = JsonSerializer.Deserialize<InstallerConfig>(json) ?? new InstallerConfig();
            // Ensures TargetFolder and the paths derived from it are never empty before the real
            // scope is chosen.
            config.SetScope(false); // the real folder is determined later (installed version or scope selection)
            return config;
        }
    }

    /// <summary>
    /// Single file type association definition.
    /// </summary>
    public class FileAssociation
    {
        /// <summary>
        /// Accepted with or without the leading dot.
        /// </summary>
        public string Extension { get; set; } = "";
        public string TypeName { get; set; } = ""; // Human-friendly type name (e.g., "Project file")
        public string TypeIcon { get; set; } = ""; // Optional icon file name for the extension (default: the executable's embedded icon)
    }
}
