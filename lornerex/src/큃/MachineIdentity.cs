/*
 * Builds a machine identity by gathering per-platform OS and hardware identifiers and then loading
 * or creating a persisted machine key. Windows uses SMBIOS and the registry, Linux reads files,
 * and macOS runs processes. Collect runs CreateSnapshot before LoadOrCreateKey because key
 * handling compares the stored anchor UUIDs with the ones just read. Keys are numbered files in a
 * machine-wide folder (Windows, macOS) or a per-user folder. A user key moves to the machine
 * folder when it can, and a new GUID is minted when no key reads back or the anchors no longer
 * match. Every write keeps a newest-first history, is checked by reading it back, and records
 * failures in Warning.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using d;

namespace 큃;

/// <summary>
/// Stable machine identity snapshot: hardware and OS identifiers plus a persisted machine key.
/// </summary>
internal class MachineIdentity
{
    // ─── Windows: SMBIOS firmware table ─────────────────────────────────────
    private const uint RsmbProviderSignature = 0x52534D42; // 'RSMB'

    // Used by RtlGetVersion product type to identify workstation installs.
    private const byte VerNtWorkstation = 1;

    // ─── Windows: registry access ───────────────────────────────────────────
    private const int KeyRead = 0x20019;
    /// <summary>
    /// Selects the 64-bit registry view, so a 32-bit process reads the same HKLM key as a 64-bit
    /// one.
    /// </summary>
    private const int KeyWow64_64Key = 0x0100;
    private const uint RegSz = 1;

    // ─── Key file format ────────────────────────────────────────────────────
    private const int KeyFormatVersion = 1;
    private const string FolderName = "drameria";
    private const int HistoryLimit = 20;

    // ─── Key sources ────────────────────────────────────────────────────────
    private const string SourceMachine = "machine";
    private const string SourceUser = "user";
    private const string SourceCreated = "created";
    private const string SourceAnchors = "anchors";
    private const string SourceUnreadable = "unreadable";
    private const string SourceMoved = "moved";
    private const string SourceUserFallback = "user";

    /// <summary>
    /// The predefined HKEY_LOCAL_MACHINE handle 0x80000002, written as a signed 32-bit value.
    /// </summary>
    private static readonly nint HKeyLocalMachine = new IntPtr(-2147483646);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern uint GetSystemFirmwareTable(uint providerSignature, uint tableId, byte[] buffer, uint bufferSize);

    [DllImport("ntdll.dll")]
    private static extern int RtlGetVersion(ref OsVersionInfoEx versionInfo);

    [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int RegOpenKeyEx(nint key, string subKey, int options, int desired, out nint result);

    [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int RegQueryValueEx(nint key, string valueName, nint reserved, out uint kind, byte[] data, ref uint dataSize);

    [DllImport("advapi32.dll")]
    private static extern int RegCloseKey(nint key);

    // -------------------------------------------------------------------------
    // Public properties
    // -------------------------------------------------------------------------
    public string MachineId { get; set; } = dp.퀣();
    /// <summary>
    /// Set only when a key in the user folder had a different ID from the machine key that was
    /// kept, just before the user copy is deleted.
    /// </summary>
    public string DiscardedId { get; set; } = dp.퀣();
    public DateTime CreatedUtc { get; set; }
    public string KeyPath { get; set; } = dp.퀣();
    /// <summary>
    /// The label passed to Apply, telling which folder or path produced the key now in use.
    /// </summary>
    public string Source { get; set; } = dp.퀣();
    /// <summary>
    /// Holds the latest read or write failure as location plus message, or the anchor-mismatch text
    /// when a key is re-minted.
    /// </summary>
    public string Warning { get; set; } = dp.퀣();

    /// <summary>
    /// The SystemUuid and HardwareUuid values stored with the key when it was minted, later
    /// compared against fresh readings.
    /// </summary>
    public JsonObject Anchors { get; set; }

    public JsonArray History { get; set; }

    /// <summary>
    /// Taken as the OS reports it; unlike HardwareUuid it does not go through NormalizeUuid.
    /// </summary>
    public string SystemUuid { get; set; } = dp.퀣();
    public string HardwareUuid { get; set; } = dp.퀣();
    public string Manufacturer { get; set; } = dp.퀣();
    public string Model { get; set; } = dp.퀣();
    public string MachineName { get; set; } = dp.퀣();
    public string Platform { get; set; } = dp.퀣();
    public string OsDescription { get; set; } = dp.퀣();
    public bool IsServer { get; set; }

    /// <summary>
    /// Enumerates platform hardware/system providers and returns a stable identity snapshot.
    /// </summary>
    public static MachineIdentity Collect()
    {
        // Hardware values must be filled in first, since LoadOrCreateKey compares stored anchors
        // against them and BuildAnchors copies them into new keys.
        MachineIdentity a = CreateSnapshot();
        a.LoadOrCreateKey();
        return a;
    }

    private static MachineIdentity CreateSnapshot()
    {
        MachineIdentity a = new MachineIdentity
        {
            SystemUuid = ReadSystemUuid(),
            MachineName = Environment.MachineName,
            OsDescription = RuntimeInformation.OSDescription
        };

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            // Each branch sets Platform and then fills Manufacturer, Model and HardwareUuid in its
            // own way; an unknown OS gets only a Platform label.
            a.Platform = dp.퀾큭();
            a.ReadWindowsHardware();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            a.Platform = dp.퀾큠();
            a.ReadLinuxHardware();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            a.Platform = dp.퀾퀥();
            a.ReadMacHardware();
        }
        else
        {
            a.Platform = dp.퀾큡();
        }

        return a;
    }

    private void ReadWindowsHardware()
    {
        try
        {
            // The first call with a null buffer returns the size needed; the second must return
            // exactly that size or the table is ignored.
            uint size = GetSystemFirmwareTable(RsmbProviderSignature, 0, null, 0);
            if (size > 0)
            {
                byte[] table = new byte[size];
                if (GetSystemFirmwareTable(RsmbProviderSignature, 0, table, size) == size)
                    ParseSmbios(table);
            }
        }
        catch { }

        // RtlGetVersion returns 0 on success; any product type other than workstation (domain
        // controller or server) counts as a server.
        try
        {
            OsVersionInfoEx info = new OsVersionInfoEx { Size = Marshal.SizeOf<OsVersionInfoEx>() };
            if (RtlGetVersion(ref info) == 0)
                IsServer = info.ProductType != VerNtWorkstation;
        }
        catch { }
    }

    /// <summary>Reads manufacturer, model and UUID from the SMBIOS system information structure.</summary>
    private void ParseSmbios(byte[] table)
    {
        if (table.Length < 8)
            return;

        // The raw data begins with an 8-byte header whose dword at offset 4 is the structure table
        // length, so parsing is limited to the header plus that length or the buffer end,
        // whichever is smaller.
        int end = Math.Min(table.Length, 8 + (int)BitConverter.ToUInt32(table, 4));
        int offset = 8;
        List<string> strings;

        // SMBIOS string fields are 1-based indexes into the structure's trailing string set; 0 or
        // an out-of-range index gives dp.퀣().
        string GetString(int index)
        {
            if (index < 1 || index > strings.Count) return dp.퀣();
            return strings[index - 1];
        }

        while (offset + 4 <= end)
        {
            byte type = table[offset];
            byte length = table[offset + 1];
            // A structure shorter than its own 4-byte header, or one that runs past the table,
            // stops the walk instead of reading out of bounds.
            if (length < 4 || offset + length > end)
                break;

            strings = new List<string>();
            int i = offset + length;
            // Strings follow the formatted area, each null-terminated, with the set closed by an
            // extra zero byte; the loop stops on that closing zero.
            while (i < end && table[i] != 0)
            {
                int start = i;
                while (i < end && table[i] != 0)
                    i++;
                strings.Add(Encoding.ASCII.GetString(table, start, i - start).Trim());
                i++;
            }

            // With no strings the set is just two zero bytes. Otherwise i rests on the closing
            // zero. Example: a 27-byte structure at offset 8 followed by "A\0B\0\0" leaves i at
            // 39, so the next structure starts at 40.
            int next = strings.Count == 0 ? offset + length + 2 : i + 1;

            // Type 1 is System Information; length 25 or more guarantees the manufacturer and
            // product string indexes at offsets 4 and 5 and the 16 UUID bytes at offsets 8 to 23.
            if (type == 1 && length >= 25)
            {
                Manufacturer = GetString(table[offset + 4]);
                Model = GetString(table[offset + 5]);
                byte[] uuid = new byte[16];
                Array.Copy(table, offset + 8, uuid, 0, 16);
                // The Guid byte-array constructor reads the first three fields little-endian,
                // matching the SMBIOS UUID byte order.
                HardwareUuid = NormalizeUuid(new Guid(uuid).ToString());
                return;
            }

            // Type 127 marks the end of the table.
            if (type == 127)
                break;

            offset = next;
        }
    }

    private void ReadLinuxHardware()
    {
        HardwareUuid = NormalizeUuid(ReadStringFile(dp.퀾큫()));
        Manufacturer = ReadStringFile(dp.퀯큃());
        Model = ReadStringFile(dp.퀯퀦());
    }

    private void ReadMacHardware()
    {
        Manufacturer = dp.퀯퀪();
        // On macOS Manufacturer is a fixed value and Model comes from a command's trimmed output.
        Model = RunProcess(dp.퀯큤(), dp.퀯큌());
    }

    private static string ReadStringFile(string path)
    {
        try
        {
            // A missing or unreadable file gives dp.퀣(), so callers never see exceptions or
            // untrimmed line endings.
            return File.Exists(path) ? File.ReadAllText(path).Trim() : dp.퀣();
        }
        catch
        {
            return dp.퀣();
        }
    }

    private static string RunProcess(string fileName, string arguments)
    {
        try
        {
            ProcessStartInfo info = new ProcessStartInfo
            {
                FileName = fileName,
                Arguments = arguments,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process process = Process.Start(info))
            {
                if (process == null)
                    return dp.퀣();
                // Standard output is read to the end before waiting, so a child that fills the
                // pipe cannot block; the 2-second wait only limits how long exit is awaited
                // afterwards.
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit(2000);
                return output;
            }
        }
        catch
        {
            return dp.퀣();
        }
    }

    /// <summary>
    /// Tries to get stable machine UUID from OS-level sources.
    /// </summary>
    static string ReadSystemUuid()
    {
        try
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return RegGetValue(dp.퀯큜(), dp.퀯퀾()) ?? dp.퀣();
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                // The candidate files are tried in order, and the first whose content is not
                // dp.퀣() wins.
                foreach (string candidate in new[] { dp.퀯퀯(), dp.퀯쿵() })
                {
                    string v = ReadStringFile(candidate);
                    if (v != dp.퀣()) return v;
                }

                return dp.퀣();
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                string output = RunProcess(dp.퀯퀳(), dp.퀯퀛());
                Match m = Regex.Match(output, dp.퀯큏());
                // Only the first capture group of the pattern is returned.
                return m.Success ? m.Groups[1].Value : dp.퀣();
            }
            return dp.퀣();
        }
        catch { return dp.퀣(); }
    }

    /// <summary>
    /// Query <paramref name="valueName"/> under <paramref name="subKey"/> (HKLM).
    /// </summary>
    private static string RegGetValue(string subKey, string valueName)
    {
        // RegOpenKeyEx returns 0 on success; any other code means the key could not be opened.
        if (RegOpenKeyEx(HKeyLocalMachine, subKey, 0, KeyRead | KeyWow64_64Key, out nint hKey) != 0)
            return null;
        try
        {
            uint cb = 0;
            // The first query only asks for the data size in bytes, including the terminating null
            // characters.
            if (RegQueryValueEx(hKey, valueName, IntPtr.Zero, out _, null, ref cb) != 0 || cb == 0) return null;
            byte[] buf = new byte[cb];
            // Only REG_SZ data is accepted, and the UTF-16 text has its trailing nulls stripped.
            if (RegQueryValueEx(hKey, valueName, IntPtr.Zero, out uint kind, buf, ref cb) != 0 || kind != RegSz) return null;
            return System.Text.Encoding.Unicode.GetString(buf).TrimEnd('\0');
        }
        finally { RegCloseKey(hKey); }
    }

    /// <summary>
    /// Loads the persisted machine key, moving or re-issuing it as needed.
    /// </summary>
    private void LoadOrCreateKey()
    {
        string machinePath = GetMachineFolder();
        string userPath       = GetUserFolder();
        bool   needsWarning    = false;

        if (machinePath != null)
        {
            bool unreadable;
            // The machine-wide key takes priority; a file that exists but fails to read sets
            // needsWarning so the later minting is labelled accordingly.
            KeyRecord existing = TryReadKey(machinePath, out unreadable);
            needsWarning |= unreadable;
            if (existing != null)
            {
                string recovered = FindAnchorMismatches(existing.Anchors);
                // If the stored anchors disagree with the current hardware, the old ID is kept as
                // the previous ID and the mismatch text as detail while a new key replaces it.
                if (recovered != null)
                {
                    MintKey(machinePath, userPath, dp.퀯큚(),
                        existing.Id, recovered, existing.History);
                    return;
                }

                Apply(existing, dp.퀯쿻());
                // A leftover user-folder key is removed once the machine key is in use, so the two
                // locations never both hold keys after this call.
                KeyRecord adopted = TryReadKey(userPath, out _);
                if (adopted != null)
                {
                    if (adopted.Id != existing.Id)
                        DiscardedId = adopted.Id;
                    new KeyFileSet(userPath).DeleteAll();
                }
                return;
            }
        }

        // Also try the key from the user profile.
        KeyRecord newStyle = TryReadKey(userPath, out bool userUnreadable);
        needsWarning |= userUnreadable;
        if (newStyle != null)
        {
            string recovered = FindAnchorMismatches(newStyle.Anchors);
            if (recovered != null)
            {
                MintKey(machinePath, userPath, dp.퀯큚(),
                    newStyle.Id, recovered, newStyle.History);
                return;
            }

            // A valid user key is copied into the machine folder with a history entry; the user
            // copies are deleted only after that write succeeds.
            if (machinePath != null)
            {
                JsonArray movedHistory = AppendHistory(newStyle.History, dp.퀯퀣(), newStyle.Id, dp.퀣(), userPath);
                KeyRecord moved = WriteKey(machinePath, true, newStyle.Id, newStyle.CreatedUtc, newStyle.Anchors, movedHistory);
                if (moved != null)
                {
                    Apply(moved, dp.퀯쿻());
                    new KeyFileSet(userPath).DeleteAll();
                    return;
                }
            }

            // If there is no machine folder or the move failed, the user key stays in use where it
            // is.
            Apply(newStyle, dp.퀯큅());
            return;
        }

        // No valid key found — mint a new one.
        MintKey(machinePath, userPath,
            needsWarning ? dp.퀯큧() : dp.퀯퀕(),
            dp.퀣(), needsWarning ? Warning : dp.퀣(), null);
    }

    /// <summary>Mint a fresh key and write it to machinePath (if set) or else userPath.</summary>
    private void MintKey(
        string machinePath,
        string userPath,
        string source,
        string previousMachineId,
        string detail,
        JsonArray oldHistory)
    {
        string newMachineId = Guid.NewGuid().ToString();
        DateTime ts        = DateTime.UtcNow;
        JsonObject newAnchors  = BuildAnchors();
        JsonArray newHistory = AppendHistory(
            oldHistory,
            source, newMachineId, previousMachineId, detail);

        // Only a re-mint caused by anchor mismatch puts the mismatch text into Warning.
        if (source == dp.퀯큚())
            Warning = dp.퀯퀗() + detail;

        KeyRecord machineResult;
        if (machinePath != null)
        {
            machineResult = WriteKey(
                machinePath, true,
                newMachineId, ts,
                newAnchors, newHistory);
            // WriteKey returns null on any failure, which leads to the user-folder fallback below.
            if (machineResult != null)
            {
                Apply(machineResult, dp.퀯쿻());
                new KeyFileSet(userPath).DeleteAll();
                return;
            }
        }

        // Fallback: write to user path only.
        JsonArray fallbackHistory = AppendHistory(newHistory, dp.퀯큅(), newMachineId, dp.퀣(), Warning);
        KeyRecord userResult = WriteKey(
            userPath, false,
            newMachineId, ts,
            newAnchors, fallbackHistory);
        if (userResult != null)
            Apply(userResult, dp.퀯큅());
    }

    /// <summary>Updates the key properties from a loaded key.</summary>
    private void Apply(KeyRecord c, string source)
    {
        MachineId  = c.Id;
        CreatedUtc = c.CreatedUtc;
        Anchors    = c.Anchors;
        History    = c.History;
        KeyPath    = c.FilePath;
        Source     = source;
    }

    /// <summary>
    /// Returns null when there is nothing to compare or no difference. Otherwise it returns one
    /// text per differing anchor (name, stored value, current value), joined together.
    /// </summary>
    private string FindAnchorMismatches(JsonObject anchors)
    {
        if (anchors == null)
            return null;

        var computed = new List<string>();

        void Compare(string key, string expected)
        {
            string actual = anchors[key]?.GetValue<string>() ?? dp.퀣();
            // An anchor is compared only when both the stored and the current values differ from
            // dp.퀣(), and case is ignored, so a missing reading on either side never causes a
            // re-mint.
            if (actual != dp.퀣() && expected != dp.퀣() &&
                !actual.Equals(expected, StringComparison.OrdinalIgnoreCase))
                computed.Add(key + dp.퀯큁() + actual + dp.큤크() + expected);
        }

        Compare(dp.퀯퀬(), SystemUuid);
        Compare(dp.퀯퀚(), HardwareUuid);

        return computed.Count > 0 ? string.Join(dp.퀽(), computed) : null;
    }

    private static JsonArray AppendHistory(
        JsonArray history,
        string source, string newMachineId, string previousMachineId, string detail)
    {
        // The new entry goes first, so the array is newest-first.
        JsonArray records = new JsonArray
        {
            new JsonObject
            {
                [dp.퀯큓()]        = DateTime.UtcNow.ToString(dp.퀯퀇(), CultureInfo.InvariantCulture),
                [dp.퀯큖()]      = source,
                [dp.큤퀓()]         = newMachineId,
                [dp.퀯퀄()]    = previousMachineId,
                [dp.퀯퀙()] = detail
            }
        };

        if (history != null)
        {
            // Taking 19 old entries plus the new one caps history at 20, dropping the oldest.
            // DeepClone is needed because a JsonNode can belong to only one parent.
            foreach (JsonNode entry in history.Take(19))
                records.Add(entry?.DeepClone());
        }
        return records;
    }

    private static string GetMachineFolder()
    {
        // Only Windows and macOS have a machine-wide folder; on other systems a null value makes
        // key handling use the user folder alone.
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), dp.퀯퀍());
        if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            return dp.퀯쿲();
        return null;
    }

    private static string GetUserFolder()
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), dp.퀯퀑(), dp.퀯큎(), dp.퀯퀍());
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), dp.퀯퀍());
    }

    private JsonObject BuildAnchors()
    {
        return new JsonObject
        {
            [dp.퀯퀬()] = SystemUuid,
            [dp.퀯퀚()] = HardwareUuid
        };
    }

    /// <summary>
    /// The string depends on the timestamp, so a key file's last-write time must stay as WriteKey
    /// set it for TryReadKey to pass the same string to 퀬.퀦.
    /// </summary>
    private static string DeriveFileKey(DateTime timestamp)
    {
        return timestamp.ToString(dp.퀯큕(), CultureInfo.InvariantCulture) + dp.퀯퀍();
    }

    private KeyRecord TryReadKey(string folder, out bool unreadable)
    {
        // unreadable stays false for a missing folder or no key file, and becomes true once a file
        // exists, so any failure while reading or parsing it is reported as unreadable.
        unreadable = false;
        string path = null;
        try
        {
            if (!Directory.Exists(folder))
                return null;

            path = new KeyFileSet(folder).GetLatestPath();
            if (path == null)
                return null;

            unreadable = true;
            string text = 퀬.퀦(File.ReadAllText(path, Encoding.UTF8), DeriveFileKey(File.GetLastWriteTimeUtc(path)));
            JsonObject json = JsonNode.Parse(text) as JsonObject;
            string id = json?[dp.큤퀓()]?.GetValue<string>() ?? dp.퀣();
            // An ID that is not a GUID is treated as a read failure, going through the catch so
            // Warning is set.
            if (!Guid.TryParse(id, out _))
                throw new Exception(dp.퀯퀩());

            KeyRecord record = new KeyRecord
            {
                Id = id,
                Anchors = json?[dp.퀯쿿()] as JsonObject,
                History = json?[dp.퀯큘()] as JsonArray,
                FilePath = path
            };
            // CreatedUtc stays at its default when the stored date is missing or does not parse.
            if (DateTime.TryParse(json?[dp.퀯큣()]?.GetValue<string>(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime created))
                record.CreatedUtc = created;

            unreadable = false;
            return record;
        }
        catch (Exception ex)
        {
            // Warning names the file if one was found, otherwise the folder.
            Warning = (path ?? folder) + dp.퀯큁() + ex.Message;
            return null;
        }
    }

    private KeyRecord WriteKey(string folder, bool shared, string id, DateTime created, JsonObject anchors, JsonArray history)
    {
        try
        {
            EnsureFolder(folder, shared);
            // GetNextPath first deletes the folder's existing key files, so a successful write
            // leaves this file as the latest.
            string path = new KeyFileSet(folder).GetNextPath();
            JsonObject json = new JsonObject
            {
                [dp.퀯큈()] = KeyFormatVersion,
                [dp.큤퀓()] = id,
                [dp.퀯큣()] = created.ToString(dp.퀯퀇(), CultureInfo.InvariantCulture),
                [dp.퀯쿿()] = anchors?.DeepClone(),
                [dp.퀯큘()] = history.DeepClone()
            };

            DateTime now = DateTime.UtcNow;
            // The time is cut to whole seconds and then set as the file's last-write time, so the
            // string derived at read time from that time matches the one used here.
            DateTime stamp = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, DateTimeKind.Utc);
            File.WriteAllText(path, 퀬.큃(json.ToJsonString(), DeriveFileKey(stamp)), Encoding.UTF8);
            File.SetLastWriteTimeUtc(path, stamp);

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                File.SetAttributes(path, FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.NotContentIndexed);
            else if (shared)
                Net48.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.GroupRead | UnixFileMode.OtherRead);

            // Reading the file back confirms the whole write and read path; a mismatch becomes an
            // exception so the caller sees null and Warning.
            KeyRecord written = TryReadKey(folder, out _);
            if (written == null || written.Id != id)
                throw new Exception(dp.퀯큀());
            return written;
        }
        catch (Exception ex)
        {
            Warning = folder + dp.퀯큁() + ex.Message;
            return null;
        }
    }

    private static void EnsureFolder(string folder, bool shared)
    {
        if (Directory.Exists(folder))
            return;

        Directory.CreateDirectory(folder);
        // Only a newly created shared folder gets mode 1777: any user may add files, but the
        // sticky bit stops users from deleting others' files. An existing folder keeps its mode.
        if (shared && !RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            Net48.SetUnixFileMode(folder,
                UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute |
                UnixFileMode.GroupRead | UnixFileMode.GroupWrite | UnixFileMode.GroupExecute |
                UnixFileMode.OtherRead | UnixFileMode.OtherWrite | UnixFileMode.OtherExecute |
                UnixFileMode.StickyBit);
        }
    }

    private static string NormalizeUuid(string value)
    {
        // Returns dp.퀣() for text that is not a GUID and for all-zero, all-f or one specific
        // placeholder value; otherwise it returns the standard hyphenated lower-case form.
        value = value.Trim().ToLowerInvariant();
        if (!Guid.TryParse(value, out Guid guid))
            return dp.퀣();

        string digits = guid.ToString(dp.퀪쿻());
        if (digits.All(c => c == '0') || digits.All(c => c == 'f') || guid.ToString() == dp.퀯퀓())
            return dp.퀣();

        return guid.ToString();
    }

    private class KeyRecord
    {
        public DateTime CreatedUtc;
        public JsonObject Anchors;
        public JsonArray History;
        public string Id = dp.퀣();
        public string FilePath = dp.퀣();
    }

    /// <summary>Numbered key files inside one folder.</summary>
    private class KeyFileSet
    {
        private const string FilePrefix = "mid";
        private const string FileExtension = "bbli";

        private readonly string folder;

        public KeyFileSet(string folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// The index is padded by format dp.큅큢(); ParseIndex expects exactly 5 digits between
        /// single-character separators.
        /// </summary>
        private string GetPath(int index)
        {
            return Path.Combine(folder, dp.큅퀧() + dp.큌쿿() + index.ToString(dp.큅큢()) + dp.퀪퀯() + dp.큅퀊());
        }

        private static int ParseIndex(string fileName)
        {
            fileName = fileName.ToLowerInvariant();
            // The name must be exactly prefix, one character, 5 digits, one character and
            // extension. Example: a 3-character prefix and 4-character extension give 14
            // characters, with the index at positions 4 to 8.
            if (fileName.Length != dp.큅퀧().Length + 1 + 5 + 1 + dp.큅퀊().Length)
                return -1;
            if (!fileName.StartsWith(dp.큅큯()) || !fileName.EndsWith(dp.큅퀒()))
                return -1;
            if (!int.TryParse(fileName.Substring(dp.큅퀧().Length + 1, 5), out int index))
                return -1;
            return index;
        }

        private IEnumerable<string> EnumerateFiles()
        {
            if (!Directory.Exists(folder))
                return Enumerable.Empty<string>();
            return Directory.GetFiles(folder, dp.큅쿶()).Where(f => ParseIndex(Path.GetFileName(f)) >= 0);
        }

        /// <summary>
        /// DefaultIfEmpty makes an empty folder give -1, so GetLatestPath returns null and
        /// GetNextPath starts at 0.
        /// </summary>
        private int GetHighestIndex()
        {
            return EnumerateFiles().Select(f => ParseIndex(Path.GetFileName(f))).DefaultIfEmpty(-1).Max();
        }

        public void DeleteAll()
        {
            // The list is taken before deleting. Per-file errors are ignored, so files that cannot
            // be removed stay behind.
            foreach (string file in EnumerateFiles().ToList())
            {
                try
                {
                    FileAttributes attributes = File.GetAttributes(file);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        File.SetAttributes(file, attributes & ~FileAttributes.ReadOnly);
                    File.Delete(file);
                }
                catch { }
            }
        }

        public string GetLatestPath()
        {
            int index = GetHighestIndex();
            if (index < 0)
                return null;
            return GetPath(index);
        }

        public string GetNextPath()
        {
            // The index is computed after deleting, so a file that could not be removed is never
            // overwritten; the new name goes one past it.
            DeleteAll();
            return GetPath(GetHighestIndex() + 1);
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct OsVersionInfoEx
    {
        public int Size;
        public int MajorVersion;
        public int MinorVersion;
        public int BuildNumber;
        public int PlatformId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string CsdVersion;
        public ushort ServicePackMajor;
        public ushort ServicePackMinor;
        public ushort SuiteMask;
        public byte ProductType;
        public byte Reserved;
    }
}
