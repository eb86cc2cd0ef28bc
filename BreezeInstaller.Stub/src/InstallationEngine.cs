using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace BreezeInstaller.Stub
{
    /// <summary>
    /// Main installation engine that handles all installation operations.
    /// </summary>
    public class InstallationEngine
    {
        private readonly InstallerConfig _config;
        private readonly KeptFolders _kept;

        /// <summary>Payload folder with Visual C++ Redistributables.</summary>
        public const string PrerequisitePayloadFolder = "#prerequisites#";

        // Native methods for Windows Shell integration
        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(int wEventId, int uFlags, IntPtr dwItem1, IntPtr dwItem2);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint Msg, int wParam, string lParam,
            uint fuFlags, uint uTimeout, out IntPtr lpdwResult);

        /// <summary>
        /// Broadcast handle: the message goes to every top-level window.
        /// </summary>
        internal static readonly IntPtr HWND_BROADCAST = new IntPtr(0xFFFF);

        internal const uint WM_SETTINGCHANGE = 0x001A;
        /// <summary>
        /// A hung window is skipped instead of blocking setup. Each send waits at most 5000 ms.
        /// </summary>
        internal const uint SMTO_ABORTIFHUNG = 0x0002;

        /// <summary>Install locations of removed MSI versions — kept data is adopted from them.</summary>
        private readonly System.Collections.Generic.List<string> _msiLocations =
            new System.Collections.Generic.List<string>();

        public event Action<int> ProgressChanged;
        public event Action<string> StatusChanged;
        public event Func<System.Collections.Generic.List<string>, bool> FilesLockedPrompt;
        public event Func<string, bool> MsiRemovalPrompt;

        /// <summary>Names of the Visual C++ redistributable versions that failed to install.</summary>
        public System.Collections.Generic.List<string> FailedPrerequisites { get; } =
            new System.Collections.Generic.List<string>();

        public InstallationEngine(InstallerConfig config)
        {
            _config = config;
            _kept = new KeptFolders(config);
        }

        /// <summary>
        /// Run the complete installation process.
        /// </summary>
        public async Task InstallAsync()
        {
            // Step 0: Check for locked files with retry loop
            StatusChanged?.Invoke(Texts.Get(T.StatusLocked));
            // Runs before anything is removed, so cancelling here leaves the existing installation
            // untouched.
            if (!await CheckLockedFilesWithRetry())
            {
                throw new OperationCanceledException("Installation cancelled - files are in use.");
            }
            ProgressChanged?.Invoke(5);

            // Step 1: Check and remove existing installation
            StatusChanged?.Invoke(Texts.Get(T.StatusExisting));
            // 1a. Legacy MSI installation.
            RemoveMsiInstallations();
            // 1b. Our own installation, found through its uninstall registry entry.
            await CheckExistingInstallation();
            // Runs only after both removals, because RemoveMsiInstallations fills _msiLocations.
            foreach (var location in _msiLocations) _kept.AdoptFrom(location);
            ProgressChanged?.Invoke(10);

            // Step 2: Create target folder
            StatusChanged?.Invoke(Texts.Get(T.StatusFolder));
            Directory.CreateDirectory(_config.TargetFolder);
            ProgressChanged?.Invoke(15);

            // Step 3: Extract payload
            StatusChanged?.Invoke(Texts.Get(T.StatusExtract));
            await ExtractPayloadAsync();
            // Runs only after every payload file is written, so extraction does not overwrite kept
            // files.
            _kept.Restore();
            ProgressChanged?.Invoke(70);

            // Step 4: Visual C++ Redistributables (only when elevated — they install systemwide)
            if (Elevation.IsElevated())
            {
                foreach (var prerequisite in _config.Prerequisites.Where(p => p.ShouldInstall))
                {
                    StatusChanged?.Invoke(Texts.Get(T.StatusPrerequisite, prerequisite.Name));
                    // Runs on the thread pool so the UI stays responsive. A failure is recorded
                    // and the installation continues.
                    if (!await Task.Run(() => Prerequisites.TryInstall(_config, prerequisite)))
                        FailedPrerequisites.Add(prerequisite.Name);
                }
            }

            // Step 5: Create desktop shortcut
            if (_config.DesktopShortcut)
            {
                StatusChanged?.Invoke(Texts.Get(T.StatusDesktop));
                // Unlike the Start Menu step, a failure here is not caught and stops the
                // installation.
                CreateShortcut(_config.GetDesktopShortcutPath(_config.AllUsers));
            }
            ProgressChanged?.Invoke(80);

            // Step 6: Create Start Menu shortcut
            if (_config.StartMenuShortcut)
            {
                StatusChanged?.Invoke(Texts.Get(T.StatusStartMenu));
                try
                {
                    string shortcutPath = _config.GetStartMenuShortcutPath(_config.AllUsers);
                    string dir = Path.GetDirectoryName(shortcutPath);
                    if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                    CreateShortcut(shortcutPath);
                }
                catch
                {
                    // Start Menu shortcut is optional; ignore failures.
                }
            }
            ProgressChanged?.Invoke(85);

            // Step 7: Register in Add/Remove Programs
            StatusChanged?.Invoke(Texts.Get(T.StatusRegister));
            // Runs after extraction and Restore, so EstimatedSize counts the payload and kept
            // files but not uninstall.exe, which step 10 writes.
            RegisterApplication();
            ProgressChanged?.Invoke(90);

            // Step 8: File associations
            if (_config.FileAssociations.Count > 0)
            {
                StatusChanged?.Invoke(Texts.Get(T.StatusAssoc));
                RegisterFileAssociations();
            }
            ProgressChanged?.Invoke(95);

            // Step 9: Add to PATH
            if (_config.AddToPath)
            {
                StatusChanged?.Invoke(Texts.Get(T.StatusPath));
                AddToPath();
            }
            ProgressChanged?.Invoke(98);

            // Step 10: Copy uninstaller
            StatusChanged?.Invoke(Texts.Get(T.StatusUninstaller));
            CopyUninstaller();

            // Step 11: Remove orphaned earlier installations (all-users installs only).
            if (_config.AllUsers)
                LegacyCleanup.RemoveOrphanedInstalls(_config);

            ProgressChanged?.Invoke(100);
            StatusChanged?.Invoke(Texts.Get(T.Completed));
        }

        /// <summary>
        /// Check for locked files and prompt user with retry option.
        /// </summary>
        private async Task<bool> CheckLockedFilesWithRetry()
        {
            // With no folder, nothing can be locked. An existing folder is only checked here, not
            // yet removed.
            if (!Directory.Exists(_config.TargetFolder))
                return true; // No existing installation

            while (true)
            {
                // The whole tree is rescanned on every retry, so files closed in the meantime drop
                // out of the list.
                var lockedFiles = GetLockedFiles(_config.TargetFolder);
                if (lockedFiles.Count == 0)
                    return true; // All files unlocked

                // Ask user to close applications
                if (FilesLockedPrompt == null)
                    return false; // No UI to show prompt

                // Returning true retries; returning false cancels the installation.
                if (!FilesLockedPrompt(lockedFiles))
                    return false; // User cancelled

                // Wait a bit before rechecking
                await Task.Delay(500);
            }
        }

        /// <summary>
        /// Get list of locked files in the directory.
        /// </summary>
        private System.Collections.Generic.List<string> GetLockedFiles(string folderPath)
        {
            var lockedFiles = new System.Collections.Generic.List<string>();

            try
            {
                // If enumeration throws, the list collected so far is returned. An empty list lets
                // the installation go on.
                var files = Directory.GetFiles(folderPath, "*", SearchOption.AllDirectories);

                foreach (var file in files)
                {
                    if (IsFileLocked(file))
                    {
                        lockedFiles.Add(file);
                    }
                }
            }
            catch
            {
                // If we can't enumerate files, assume no locks
            }

            return lockedFiles;
        }

        /// <summary>
        /// Check if a file is locked by another process.
        /// </summary>
        private bool IsFileLocked(string filePath)
        {
            // Exclusive read-write open. Any other open handle, or a read-only or access-denied
            // file, counts as locked.
            try
            {
                using FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                // File is not locked if we can open it exclusively
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return true;
            }
        }

        /// <summary>
        /// Uninstalls any MSI install of this product (same UpgradeCode). Legacy MSI
        /// can't be patched.
        /// </summary>
        private void RemoveMsiInstallations()
        {
            var products = MsiRelated.FindInstalled(_config.MsiUpgradeCode);
            if (products.Count == 0) return;

            // A product without a name is listed by its product code.
            string names = string.Join(", ", products.Select(p =>
                string.IsNullOrWhiteSpace(p.Name) ? p.ProductCode : (p.Name + " " + p.Version).Trim()));
            // With no prompt subscriber, the MSI versions are removed without asking.
            if (MsiRemovalPrompt != null && !MsiRemovalPrompt(names))
                throw new OperationCanceledException("Removal of the previous installation was declined.");

            // Remember the locations so kept user data can be adopted from them.
            _msiLocations.AddRange(products.Select(p => p.InstallLocation)
                                           .Where(l => !string.IsNullOrWhiteSpace(l)));

            // Locations were recorded above, before uninstalling, while the product data still
            // holds them.
            foreach (var product in products)
            {
                StatusChanged?.Invoke(
                    Texts.Get(T.StatusRemovingPrevious, (product.Name + " " + product.Version).Trim()));
                MsiRelated.Uninstall(product);
            }
        }

        /// <summary>
        /// Check if application is already installed and remove it.
        /// </summary>
        private async Task CheckExistingInstallation()
        {
            using RegistryKey root = InstallerConfig.OpenRegistryRoot(_config.AllUsers);
            using RegistryKey key = root.OpenSubKey(_config.GetUninstallRegistryKey());
            // Only the selected scope is checked. A version installed in the other scope is left
            // alone.
            if (key != null)
            {
                string currentVersion = key.GetValue("DisplayVersion") as string;
                string oldLocation = key.GetValue("InstallLocation") as string;

                // The old version's kept data is stashed before its folder is deleted.
                if (!string.IsNullOrWhiteSpace(oldLocation) && Directory.Exists(oldLocation))
                {
                    StatusChanged?.Invoke(
                        Texts.Get(T.StatusRemovingVersion, currentVersion));
                    // Stash must come before the delete below, or the kept data is lost.
                    _kept.Stash(oldLocation);
                    try
                    {
                        // A partial delete is tolerated. Leftover files stay, and extraction
                        // overwrites those with the same names.
                        Directory.Delete(oldLocation, true);
                    }
                    catch
                    {
                        // Ignore removal errors — extraction overwrites the remaining files.
                    }

                    // The folder moved — clean up the old publisher folder and Start Menu shortcut.
                    if (!SamePath(oldLocation, _config.TargetFolder))
                    {
                        // The trailing separator is removed first. Otherwise GetDirectoryName of
                        // "C:\P\Pub\App\" returns "C:\P\Pub\App" instead of the parent "C:\P\Pub".
                        string oldGroup = Path.GetDirectoryName(oldLocation.TrimEnd(Path.DirectorySeparatorChar)) ?? "";
                        string scopeRoot = InstallerConfig.GetScopeRootFolder(_config.AllUsers);
                        // Publisher folder name — empty if the old folder sat directly in the scope root.
                        string publisher = SamePath(oldGroup, scopeRoot) ? "" : Path.GetFileName(oldGroup);

                        // With publisher "", RemoveIfEmpty returns at once, so the scope root is
                        // never removed.
                        RemoveIfEmpty(oldGroup, publisher); // publisher folder, if it's empty
                        // The old publisher folder name is taken as the old Start Menu group.
                        RemoveOldStartMenuShortcut(publisher);
                    }

                    await Task.Delay(100);
                }
            }
        }

        /// <summary>
        /// Removes the previous version's Start Menu shortcut, unless the new version
        /// uses the same path (overwritten). The new shortcut is created afterwards.
        /// </summary>
        private void RemoveOldStartMenuShortcut(string oldGroup)
        {
            try
            {
                string oldPath = _config.GetStartMenuShortcutPath(_config.AllUsers, oldGroup);
                // The same path means step 6 overwrites this shortcut, so it is kept.
                if (SamePath(oldPath, _config.GetStartMenuShortcutPath(_config.AllUsers))) return;
                if (!File.Exists(oldPath)) return;
                File.Delete(oldPath);
                // An oldGroup of "" returns early in RemoveIfEmpty, so the Programs root is never
                // removed.
                RemoveIfEmpty(Path.GetDirectoryName(oldPath), oldGroup); // group folder, if it's empty
            }
            catch { /* an old shortcut left behind is not critical */ }
        }

        /// <summary>
        /// Removes an empty folder — but ONLY if the folder's name is what we
        /// expect (the publisher or group folder). Anything else is never deleted.
        /// </summary>
        internal static void RemoveIfEmpty(string folder, string expectedName)
        {
            try
            {
                if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(expectedName)) return;
                // The name check keeps folders such as the scope root or the Programs root from
                // being deleted, even when they are empty.
                if (!string.Equals(Path.GetFileName(folder), expectedName, StringComparison.OrdinalIgnoreCase)) return;
                // Non-recursive Delete throws if entries appeared in between; that exception is
                // swallowed.
                if (Directory.Exists(folder) && !Directory.EnumerateFileSystemEntries(folder).Any())
                    Directory.Delete(folder);
            }
            catch
            {
                // Best-effort; an empty folder left behind is just cruft.
            }
        }

        /// <summary>Compares two paths by full path, case-insensitively.</summary>
        private static bool SamePath(string a, string b)
        {
            try
            {
                // Trailing separators are ignored, so "C:\A\" and "C:\A" compare equal.
                return string.Equals(
                    Path.GetFullPath(a).TrimEnd(Path.DirectorySeparatorChar),
                    Path.GetFullPath(b).TrimEnd(Path.DirectorySeparatorChar),
                    StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // Paths that cannot be resolved count as different.
                return false;
            }
        }

        /// <summary>
        /// Extract embedded payload (ZIP archive).
        /// </summary>
        private async Task ExtractPayloadAsync()
        {
            // The whole payload is held in memory while the archive is read.
            byte[] payloadBytes = PayloadReader.GetPayload();

            if (payloadBytes == null || payloadBytes.Length == 0)
            {
                throw new InvalidOperationException("Payload not found in setup executable.");
            }

            using var payloadStream = new MemoryStream(payloadBytes);
            using ZipArchive archive = new ZipArchive(payloadStream);

            int totalEntries = archive.Entries.Count;
            int currentEntry = 0;

            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                currentEntry++;

                // The payload carries #prerequisites#/ — it belongs to the prerequisites installation, not to the application.
                if (entry.FullName.StartsWith(PrerequisitePayloadFolder + "/",
                    StringComparison.OrdinalIgnoreCase))
                    continue;

                // Directory entries have an empty Name because their FullName ends with "/".
                if (string.IsNullOrEmpty(entry.Name))
                {
                    // Directory entry
                    Directory.CreateDirectory(Path.Combine(_config.TargetFolder, entry.FullName));
                }
                else
                {
                    // File entry: ensure the parent directory exists
                    string destFile = Path.Combine(_config.TargetFolder, entry.FullName);
                    string dir = Path.GetDirectoryName (destFile);
                    if (!string.IsNullOrEmpty(dir))
                        Directory.CreateDirectory(dir);

                    // Overwrite replaces files left over from a partially deleted previous
                    // version.
                    entry.ExtractToFile(destFile, overwrite: true);
                }

                // Update progress (15% to 70% range of the overall progress bar)
                int progress = 15 + (int)((currentEntry / (float)totalEntries) * 55);
                // Example: entry 20 of 40 gives 15 + (int)(0.5 × 55) = 42, and the last entry
                // gives 70. An empty archive never enters the loop, so there is no division by
                // zero.
                ProgressChanged?.Invoke(progress);

                // Allow UI to update
                if (currentEntry % 10 == 0)
                {
                    // Yielding every 10 entries lets queued UI work, such as repainting progress,
                    // run.
                    await Task.Delay(1);
                }
            }
        }

        /// <summary>
        /// Create shortcut (.lnk file) via COM Shell Link API.
        /// </summary>
        private void CreateShortcut(string shortcutPath)
        {
            var shellLink = (IShellLink)new ShellLink();

            string exePath = _config.GetTargetExecutablePath();
            shellLink.SetPath(exePath);
            shellLink.SetWorkingDirectory(_config.TargetFolder);
            shellLink.SetDescription(_config.Description);

            // Set icon if specified
            if (!string.IsNullOrWhiteSpace(_config.Icon))
            {
                string iconPath = Path.Combine(_config.TargetFolder, _config.Icon);
                // If the configured icon file is missing, no icon location is set, and the shell
                // shows the target's own icon.
                if (File.Exists(iconPath))
                {
                    shellLink.SetIconLocation(iconPath, 0);
                }
            }
            else
            {
                // Use executable's embedded icon
                shellLink.SetIconLocation(exePath, 0);
            }

            ((System.Runtime.InteropServices.ComTypes.IPersistFile)shellLink).Save(shortcutPath, false);
        }

        /// <summary>
        /// Register application in Windows "Add/Remove Programs" (Programs and Features).
        /// </summary>
        private void RegisterApplication()
        {
            using RegistryKey root = InstallerConfig.OpenRegistryRoot(_config.AllUsers);
            using RegistryKey key = root.CreateSubKey(_config.GetUninstallRegistryKey());
            key.SetValue("DisplayName", _config.AppName);
            key.SetValue("DisplayVersion", _config.Version);
            key.SetValue("Publisher", _config.Publisher);
            key.SetValue("InstallLocation", _config.TargetFolder);
            // The path is quoted because the install folder can contain spaces, for example under
            // Program Files.
            key.SetValue("UninstallString", $"\"{Path.Combine(_config.TargetFolder, "uninstall.exe")}\"");
            key.SetValue("DisplayIcon", _config.GetTargetExecutablePath());
            // NoModify and NoRepair leave only Uninstall offered in Programs and Features.
            key.SetValue("NoModify", 1);
            key.SetValue("NoRepair", 1);

            // Estimated size in KB
            long sizeInBytes = GetDirectorySize(_config.TargetFolder);
            // The value is in KB and stored as a DWORD: 5,000,000 bytes gives 4882.
            key.SetValue("EstimatedSize", (int)(sizeInBytes / 1024), RegistryValueKind.DWord);
        }

        /// <summary>
        /// Register file associations (e.g., .breezepkg → app.exe).
        /// </summary>
        private void RegisterFileAssociations()
        {
            foreach (var assoc in _config.FileAssociations)
            {
                // Blank extensions are skipped instead of registering "SOFTWARE\Classes\.".
                if (string.IsNullOrWhiteSpace(assoc.Extension)) continue;
                RegisterSingleFileAssociation(assoc);
            }

            // Notify Windows Explorer about the associations.
            const int SHCNE_ASSOCCHANGED = 0x08000000;
            const int SHCNF_IDLIST = 0x0000;
            // One notification after all extensions so Explorer reloads associations and icons.
            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Register a single file association.
        /// </summary>
        private void RegisterSingleFileAssociation(FileAssociation assoc)
        {
            // Extension
            string extension = assoc.Extension;
            // "breezepkg" and ".breezepkg" both become ".breezepkg".
            if (!extension.StartsWith(".")) extension = "." + extension;

            // Unique ProgID: ProductId + extension without the dot, so several
            // extensions of the same product get separate ProgIDs.
            string productId = _config.ProductId + "." + extension.TrimStart ('.');
            // Example: ProductId "Breeze.App" with ".breezepkg" gives ProgID
            // "Breeze.App.breezepkg".
            string extKeyPath = $"SOFTWARE\\Classes\\{extension}";
            // Written under HKLM or HKCU according to the scope, so the association is
            // machine-wide or per-user.
            using (RegistryKey root = InstallerConfig.OpenRegistryRoot(_config.AllUsers))
            using (RegistryKey extKey = root.CreateSubKey(extKeyPath))
                extKey.SetValue("", productId);

            // Type definition under the ProgID.
            string typeKeyPath = $"SOFTWARE\\Classes\\{productId}";
            using (RegistryKey root = InstallerConfig.OpenRegistryRoot(_config.AllUsers))
            using (RegistryKey typeKey = root.CreateSubKey(typeKeyPath))
            {
                typeKey.SetValue("", assoc.TypeName);

                // Type icon
                using (RegistryKey iconKey = typeKey.CreateSubKey("DefaultIcon"))
                {
                    if (!string.IsNullOrWhiteSpace(assoc.TypeIcon))
                    {
                        iconKey.SetValue("", Path.Combine(_config.TargetFolder, assoc.TypeIcon));
                    }
                    else
                    {
                        // Use executable's embedded icon
                        iconKey.SetValue("", _config.GetTargetExecutablePath() + ",0");
                    }
                }

                // Shell open command
                using (RegistryKey commandKey = typeKey.CreateSubKey(@"shell\open\command"))
                {
                    // "%1" is quoted so a file path with spaces arrives as one argument.
                    commandKey.SetValue("", $"\"{_config.GetTargetExecutablePath()}\" \"%1\"");
                }
            }
        }

        /// <summary>
        /// Add installation directory to Windows PATH environment variable.
        /// </summary>
        private void AddToPath()
        {
            using RegistryKey root = InstallerConfig.OpenRegistryRoot(_config.AllUsers);
            using RegistryKey key = root.OpenSubKey(InstallerConfig.GetPathRegistryKey(_config.AllUsers), true);
            // Without the environment key, PATH is left unchanged.
            if (key == null) return;

            string currentPath = key.GetValue("Path", "", RegistryValueOptions.DoNotExpandEnvironmentNames) as string ?? "";
            var paths = currentPath.Split(';').ToList();

            // Entries are compared as whole strings, case-insensitively. A match means no write
            // and no broadcast.
            if (!paths.Contains(_config.TargetFolder, StringComparer.OrdinalIgnoreCase))
            {
                paths.Add(_config.TargetFolder);
                // ExpandString keeps %VAR% references in the other entries expandable.
                key.SetValue("Path", string.Join(";", paths), RegistryValueKind.ExpandString);

                // Notify system
                SendMessageTimeout(HWND_BROADCAST, WM_SETTINGCHANGE, 0, "Environment",
                    SMTO_ABORTIFHUNG, 5000, out _);
            }
        }

        /// <summary>
        /// Copy setup.exe into the install folder as the UNINSTALLER, without the payload.
        ///
        /// The uninstaller is the same executable as this setup process; copying it as-is would
        /// put the whole installation archive into uninstall.exe. So it is built here from the
        /// same stub and the same configuration, WITHOUT the payload.
        /// </summary>
        private void CopyUninstaller()
        {
            // The running setup executable is the source of both the stub and the configuration.
            string currentExe = PayloadReader.GetCurrentExePath();
            if (string.IsNullOrEmpty(currentExe)) return;

            string dest = Path.Combine(_config.TargetFolder, "uninstall.exe");

            try
            {
                // Any failure here, such as a missing footer, falls back to a full copy. If that
                // copy also throws, the installation fails.
                CreateLightweightUninstaller(currentExe, dest);
            }
            catch
            {
                // A plain copy is the last resort: a large uninstaller is
                // always better than none at all.
                File.Copy(currentExe, dest, true);
            }
        }

        /// <summary>
        /// Writes the uninstall copy of the setup exe: stub + configuration, no payload.
        /// </summary>
        /// <remarks>
        /// Repacks the layout read by PayloadReader:
        /// [stub][payload][config][footer][magic].
        /// The payload is skipped in the copy — it is never read into memory.
        /// </remarks>
        private void CreateLightweightUninstaller(string sourceExe, string outputPath)
        {
            // Marker that ends the setup file. FindFooterPosition locates the footer by it, so
            // these bytes must match the ones in the file.
            byte[] magicGuid = new byte[]
            {
                0x8A, 0x4F, 0x2E, 0x7B, 0x1D, 0x3C, 0x5F, 0x4E,
                0x9A, 0x6B, 0x8C, 0x7D, 0x0E, 0x1F, 0x2A, 0x3B
            };

            using FileStream inputStream = File.OpenRead(sourceExe);
            using var reader = new BinaryReader(inputStream);

            long footerPos = FindFooterPosition(inputStream, magicGuid);
            if (footerPos < 0)
                throw new InvalidOperationException("Footer not found");

            inputStream.Seek(footerPos, SeekOrigin.Begin);
            // Footer layout: [first long][second
            // long][configPos][configLen][footerPos][checksum][16-byte magic]. The first long is
            // used as the stub length.
            long payloadLen = reader.ReadInt64();
            // The second field is read and ignored. The copy writes 0 there.
            reader.ReadInt64();
            long configPos = reader.ReadInt64();
            long configLen = reader.ReadInt64();

            // Stub = everything BEFORE the payload.
            inputStream.Seek(0, SeekOrigin.Begin);
            // Stub is bytes 0 up to the first footer field. The payload that follows is never
            // read.
            byte[] stub = reader.ReadBytes((int)payloadLen);

            // The same configuration as the installation process uses — NOT the payload.
            inputStream.Seek(configPos, SeekOrigin.Begin);
            byte[] configBytes = reader.ReadBytes((int)configLen);

            using FileStream outStream = File.Create(outputPath);
            using var writer = new BinaryWriter(outStream);

            writer.Write(stub);

            // In the copy, the configuration directly follows the stub, so its new position is
            // taken from the output stream.
            long newConfigPos = outStream.Position;
            writer.Write(configBytes);

            long newFooterPos = outStream.Position;
            writer.Write(payloadLen);   // = stub length
            writer.Write(0L);           // no payload
            writer.Write(newConfigPos);
            writer.Write((long)configBytes.Length);
            // The footer records its own start. FindFooterPosition steps back 48 bytes from the
            // magic to reach it.
            writer.Write(newFooterPos);
            writer.Write(0L);           // checksum
            writer.Write(magicGuid);
        }

        /// <summary>
        /// Searches the last 128 KB backwards for the magic GUID and returns the footer start.
        /// </summary>
        private long FindFooterPosition(Stream stream, byte[] magicGuid)
        {
            // Only the last 131,072 bytes are read. A smaller file is read whole.
            long searchStart = Math.Max(0, stream.Length - (128 * 1024));
            int searchLength = (int)(stream.Length - searchStart);
            stream.Seek(searchStart, SeekOrigin.Begin);
            byte[] buffer = new byte[searchLength];
            stream.Read(buffer, 0, searchLength);

            // i starts at the last offset where 16 bytes fit and stops at 48, so the footer start
            // (i − 48) lies inside the buffer. The match nearest the end wins.
            for (int i = searchLength - 16; i >= 48; i--)
            {
                bool match = true;
                for (int j = 0; j < 16; j++)
                {
                    if (buffer[i + j] != magicGuid[j])
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                    return searchStart + i - 48; // = footer start (payloadLen comes first)
            }

            return -1;
        }

        /// <summary>
        /// Get total size of a directory in bytes.
        /// </summary>
        private long GetDirectorySize(string path)
        {
            if (!Directory.Exists(path)) return 0;
            // Counts files in every subfolder too.
            return Directory.GetFiles(path, "*", SearchOption.AllDirectories)
                .Select(f => new FileInfo(f).Length)
                .Sum();
        }
    }
}
