/*
 * Deletes copies of the app under Local\Programs in profile folders that no registered profile
 * owns. ReadProfiles gathers profile paths from the registry profile list, plus the current user's
 * profile, and returns the folder that holds the profiles. RemoveOrphanedInstalls walks that
 * folder's direct subfolders and passes each unlisted one to RemoveInstallIn. Paths are compared
 * after Normalize, and any error either stops the whole pass or skips one folder without
 * surfacing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace BreezeInstaller.Stub
{
    // Removes per-user installs left in profile folders that no registered profile owns, using the registry profile list.
    internal static class LegacyCleanup
    {
        private const string ProfileListKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList";

        public static void RemoveOrphanedInstalls(InstallerConfig config)
        {
            try
            {
                string profilesDir;
                // profilesDir is set even when the registry key is missing, falling back to the
                // parent of the current user's profile.
                HashSet<string> profiles = ReadProfiles(out profilesDir);
                if (string.IsNullOrWhiteSpace(profilesDir) || !Directory.Exists(profilesDir))
                {
                    return;
                }

                // Only direct profile folders that the registry does not list.
                foreach (string candidate in Directory.GetDirectories(profilesDir))
                {
                    try
                    {
                        // Both sides are normalized and the set ignores case, so a listed
                        // "C:\Users\Bob\" matches the folder "C:\Users\bob".
                        if (profiles.Contains(Normalize(candidate)))
                        {
                            continue;
                        }

                        // Reparse points are not followed.
                        if ((File.GetAttributes(candidate) & FileAttributes.ReparsePoint) != 0)
                        {
                            continue;
                        }

                        RemoveInstallIn(candidate, config);
                    }
                    catch
                    {
                        // Unreadable folders are skipped.
                    }
                }
            }
            catch
            {
            }
        }

        // Removes Local\Programs[\Publisher]\App when it holds the executable, then its empty parents.
        private static void RemoveInstallIn(string userDir, InstallerConfig config)
        {
            // With publisher "Acme" and install folder "App" under "C:\Users\old", the target is
            // "C:\Users\old\AppData\Local\Programs\Acme\App". An empty publisher drops that level.
            string root = Path.Combine(userDir, "AppData", "Local", "Programs");
            string publisher = config.GetPublisherFolderName();
            if (publisher != "")
            {
                root = Path.Combine(root, publisher);
            }

            string app = Path.Combine(root, config.GetInstallFolderName());
            // Requiring the executable inside keeps an unrelated folder that merely shares the
            // name from being deleted.
            if (!Directory.Exists(app) || !File.Exists(Path.Combine(app, config.ExecutableName)))
            {
                return;
            }

            Directory.Delete(app, true);

            // The climb removes each empty parent in turn, such as Acme, then Programs, Local and
            // AppData, and stops at the first parent with entries. The length bound keeps it from
            // rising above the profile folder, which is removed as well when it ends up empty.
            for (string parent = Path.GetDirectoryName(app);
                !string.IsNullOrEmpty(parent) && parent.Length >= userDir.Length && Directory.Exists(parent) && !Directory.EnumerateFileSystemEntries(parent).Any();
                parent = Path.GetDirectoryName(parent))
            {
                Directory.Delete(parent);
            }
        }

        // Default, Public, and one entry per profile.
        private static HashSet<string> ReadProfiles(out string profilesDir)
        {
            HashSet<string> profiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            profilesDir = "";

            using (RegistryKey root = InstallerConfig.OpenRegistryRoot(true))
            using (RegistryKey key = root.OpenSubKey(ProfileListKey))
            {
                if (key != null)
                {
                    profilesDir = key.GetValue("ProfilesDirectory") as string ?? "";

                    foreach (string name in new[] { "Default", "Public" })
                    {
                        string path = key.GetValue(name) as string;
                        if (!string.IsNullOrWhiteSpace(path))
                        {
                            profiles.Add(Normalize(path));
                        }
                    }

                    foreach (string subName in key.GetSubKeyNames())
                    {
                        using (RegistryKey sub = key.OpenSubKey(subName))
                        {
                            string path = sub?.GetValue("ProfileImagePath") as string;
                            if (!string.IsNullOrWhiteSpace(path))
                            {
                                profiles.Add(Normalize(path));
                            }
                        }
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(profilesDir))
            {
                profilesDir = Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)) ?? "";
            }

            // Adding the running user's own profile means it is never taken for an orphan, even
            // when the registry read found nothing.
            profiles.Add(Normalize(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)));

            return profiles;
        }

        private static string Normalize(string path)
        {
            // Environment variables are expanded first, so a stored "%SystemDrive%\Users\Bob"
            // equals its expanded form. The trailing separator is trimmed so both spellings of a
            // folder match.
            return Path.GetFullPath(Environment.ExpandEnvironmentVariables(path)).TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
