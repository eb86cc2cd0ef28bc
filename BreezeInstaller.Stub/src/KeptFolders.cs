/*
 * Preserves chosen subfolders of an install across a move by copying them into a stash folder
 * beside the target folder and later copying them back. Stash fills the stash from an old location
 * and replaces any earlier copy of each name. AdoptFrom adds only names the stash lacks and
 * deletes what it took. Restore copies the stash into the target folder and then deletes the
 * stash. Every method re-reads the filtered Keep list on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BreezeInstaller.Stub
{
    // Keeps the configured folders when the install folder is moved.
    internal sealed class KeptFolders
    {
        private readonly InstallerConfig _config;

        public KeptFolders(InstallerConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// Entries are trimmed of blanks and of leading and trailing slashes, so " Data/ " becomes
        /// "Data". Rooted, empty or dot-segment names are dropped, and case-insensitive duplicates
        /// collapse to one. A null Keep list yields no names.
        /// </summary>
        private List<string> Names
        {
            get
            {
                return (_config.Keep ?? new List<string>())
                    .Select(n => (n ?? "").Trim().Trim('\\', '/'))
                    .Where(IsSafeName)
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToList();
            }
        }

        private string StashRoot
        {
            // A target of "C:\Apps\Foo\" yields "C:\Apps\Foo.keep", a sibling path rather than a
            // subfolder of the target.
            get { return _config.TargetFolder.TrimEnd(Path.DirectorySeparatorChar) + ".keep"; }
        }

        // The old location itself is left untouched.
        public void Stash(string oldLocation)
        {
            foreach (string name in Names)
            {
                string source = Path.Combine(oldLocation, name);
                if (!Directory.Exists(source))
                {
                    continue;
                }

                string target = Path.Combine(StashRoot, name);
                // The previous copy is cleared first so that files no longer present at the old
                // location do not linger in the stash.
                if (Directory.Exists(target))
                {
                    Directory.Delete(target, true);
                }

                CopyDirectory(source, target);
            }
        }

        // Only folders that are not stashed yet are taken over.
        public void AdoptFrom(string folder)
        {
            if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder))
            {
                return;
            }

            foreach (string name in Names)
            {
                string source = Path.Combine(folder, name);
                string stashed = Path.Combine(StashRoot, name);
                if (!Directory.Exists(source) || Directory.Exists(stashed))
                {
                    continue;
                }

                // A failed copy throws out of the method before its source is deleted; only the
                // deletions below are best effort.
                CopyDirectory(source, stashed);

                // The source goes as well, so whatever is left behind is removed with the rest.
                try
                {
                    Directory.Delete(source, true);
                }
                catch
                {
                }
            }

            try
            {
                if (!Directory.EnumerateFileSystemEntries(folder).Any())
                {
                    Directory.Delete(folder);
                }
            }
            catch
            {
            }
        }

        // Once the folders are in place, the stash has done its job.
        public void Restore()
        {
            if (!Directory.Exists(StashRoot))
            {
                return;
            }

            foreach (string name in Names)
            {
                string source = Path.Combine(StashRoot, name);
                if (!Directory.Exists(source))
                {
                    continue;
                }

                CopyDirectory(source, Path.Combine(_config.TargetFolder, name));
            }

            try
            {
                // If this delete fails, the stash stays, and a later AdoptFrom skips every name
                // still in it.
                Directory.Delete(StashRoot, true);
            }
            catch
            {
            }
        }

        private static bool IsSafeName(string name)
        {
            if (string.IsNullOrEmpty(name) || Path.IsPathRooted(name))
            {
                return false;
            }

            if (name.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || name.IndexOfAny(new[] { ':', '*', '?' }) >= 0)
            {
                return false;
            }

            // Splitting on both separators rejects "a/../b" and "./x", and also "a//b" because it
            // yields an empty part.
            return !name.Split('\\', '/').Any(part => part == ".." || part == "." || part.Trim() == "");
        }

        private static void CopyDirectory(string source, string target)
        {
            // The target root is created even for an empty source, and the directory pass keeps
            // empty subfolders that the file pass would miss. Each relative part is cut off at the
            // source's length, so "C:\k\sub\x.txt" under source "C:\k" becomes "sub\x.txt".
            Directory.CreateDirectory(target);

            foreach (string directory in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(Path.Combine(target, directory.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar)));
            }

            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                File.Copy(file, Path.Combine(target, file.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar)), true);
            }
        }
    }
}
