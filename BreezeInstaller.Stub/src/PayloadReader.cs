/*
 * Reads data appended to the running executable: a zip payload, a JSON configuration and a splash
 * image, located through a 64-byte footer near the end of the file. Load finds the footer by its
 * magic bytes, reads each block's offset and size, and caches the blocks in static fields. The
 * getters call Load first, so they work in any order, and after a successful load the file is not
 * read again. The class also resolves the executable's own path and decides, from arguments or the
 * file name, whether to run as an uninstaller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace BreezeInstaller.Stub
{
    public static class PayloadReader
    {
        /// <summary>
        /// Closes the footer; FindFooterPosition searches for this sequence and Load checks it
        /// again.
        /// </summary>
        private static readonly byte[] MAGIC_GUID = { 0x8a, 0x4f, 0x2e, 0x7b, 0x1d, 0x3c, 0x5f, 0x4e, 0x9a, 0x6b, 0x8c, 0x7d, 0x0e, 0x1f, 0x2a, 0x3b };

        /// <summary>
        /// Six 8-byte Int64 fields, 48 bytes in all, followed by the 16 magic bytes.
        /// </summary>
        private const int FOOTER_SIZE = 64;

        private static byte[] _payload;
        private static byte[] _config;
        private static byte[] _splash;
        /// <summary>
        /// Set only after a full successful read, so a failed Load is retried on the next call.
        /// </summary>
        private static bool _loaded;

        internal static string GetCurrentExePath()
        {
            // Under Mono the main module is the runtime itself (mono-sgen); this program is the
            // entry assembly.
            if (Type.GetType("Mono.Runtime") != null)
            {
                return Assembly.GetEntryAssembly()?.Location ?? Assembly.GetExecutingAssembly().Location;
            }

            // Reading MainModule can throw, in which case the entry assembly's location serves
            // instead.
            try
            {
                return Process.GetCurrentProcess().MainModule.FileName;
            }
            catch
            {
                return Assembly.GetEntryAssembly()?.Location ?? Assembly.GetExecutingAssembly().Location;
            }
        }

        public static bool Load()
        {
            if (_loaded)
            {
                return _payload != null;
            }

            try
            {
                string exePath = GetCurrentExePath();
                if (string.IsNullOrEmpty(exePath) || !File.Exists(exePath))
                {
                    return false;
                }

                using (FileStream fs = File.OpenRead(exePath))
                using (BinaryReader reader = new BinaryReader(fs))
                {
                    // The 64 byte footer sits right behind the appended data, found by its magic GUID.
                    long footerPos = FindFooterPosition(fs);
                    if (footerPos < 0)
                    {
                        return false;
                    }

                    // Fields are read in the order payload, config, splash, each as start offset
                    // then size, little-endian as BinaryReader reads them.
                    fs.Seek(footerPos, SeekOrigin.Begin);
                    long payloadStart = reader.ReadInt64();
                    long payloadSize = reader.ReadInt64();
                    long configStart = reader.ReadInt64();
                    long configSize = reader.ReadInt64();
                    long splashStart = reader.ReadInt64();
                    long splashSize = reader.ReadInt64();

                    byte[] magic = reader.ReadBytes(16);
                    // Checking the magic again at its exact place confirms the offset the scan
                    // produced.
                    if (!magic.SequenceEqual(MAGIC_GUID))
                    {
                        return false;
                    }

                    // A zero size leaves that field null, which the getters turn into null or into
                    // the default splash.
                    if (payloadSize > 0)
                    {
                        fs.Seek(payloadStart, SeekOrigin.Begin);
                        _payload = reader.ReadBytes((int)payloadSize);
                    }

                    if (configSize > 0)
                    {
                        fs.Seek(configStart, SeekOrigin.Begin);
                        _config = reader.ReadBytes((int)configSize);
                    }

                    if (splashSize > 0)
                    {
                        fs.Seek(splashStart, SeekOrigin.Begin);
                        _splash = reader.ReadBytes((int)splashSize);
                    }
                }

                _loaded = true;
                return true;
            }
            catch
            {
                // Any read error, such as an offset beyond the file, reports failure and leaves
                // _loaded false.
                return false;
            }
        }

        private static long FindFooterPosition(Stream stream)
        {
            // Only the last 131072 bytes are searched, or the whole file when it is shorter.
            long searchStart = Math.Max(0, stream.Length - 65536 * 2);
            int searchLength = (int)(stream.Length - searchStart);
            stream.Seek(searchStart, SeekOrigin.Begin);
            byte[] searchBytes = new byte[searchLength];
            stream.Read(searchBytes, 0, searchLength);

            // Compare relative to footer start: footerPos = magicPos - (FOOTER_SIZE - 16)
            for (int i = searchLength - 16; i >= FOOTER_SIZE - 16; i--)
            {
                bool match = true;
                for (int j = 0; j < 16; j++)
                {
                    if (searchBytes[i + j] != MAGIC_GUID[j])
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    return searchStart + i - (FOOTER_SIZE - 16);
                }
            }

            return -1;
        }

        public static byte[] GetPayload()
        {
            Load();
            return _payload;
        }

        public static string GetConfigJson()
        {
            Load();
            // Config bytes are decoded as UTF-8; the result is null when no config block exists.
            return _config == null ? null : Encoding.UTF8.GetString(_config);
        }

        public static InstallerConfig GetConfig()
        {
            string json = GetConfigJson();
            // A missing config returns null, which Program treats as a stub without data.
            return json == null ? null : InstallerConfig.FromJson(json);
        }

        public static Image GetSplashImage()
        {
            Load();
            if (_splash != null && _splash.Length > 0)
            {
                try
                {
                    using (MemoryStream ms = new MemoryStream(_splash))
                    {
                        using (Image img = Image.FromStream(ms))
                        {
                            // Copying into a new Bitmap detaches the image from the stream, which
                            // GDI+ otherwise needs kept open, so the stream can be disposed here.
                            // A splash that does not decode falls through to the default.
                            return new Bitmap(img);
                        }
                    }
                }
                catch
                {
                }
            }

            return GetDefaultSplash();
        }

        private static Image GetDefaultSplash()
        {
            try
            {
                Assembly asm = typeof(PayloadReader).Assembly;
                // The embedded default splash is used here; a missing resource or a decode error
                // gives null.
                using (Stream s = asm.GetManifestResourceStream("BreezeInstaller.Stub.Resources.default_splash.png"))
                {
                    if (s == null)
                    {
                        return null;
                    }

                    using (Image img = Image.FromStream(s))
                    {
                        return new Bitmap(img);
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        public static bool IsUninstallMode()
        {
            // Either an uninstall switch on the command line or an uninstaller file name.
            if (Environment.GetCommandLineArgs().Any(a => a.Equals("/uninstall", StringComparison.OrdinalIgnoreCase)
                || a.Equals("-uninstall", StringComparison.OrdinalIgnoreCase)
                || a.Equals("--uninstall", StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }

            string exePath = GetCurrentExePath();
            // Any file name containing "uninstall", such as "uninstall.exe" or
            // "App-Uninstall.exe", selects uninstall mode.
            if (!string.IsNullOrEmpty(exePath) && Path.GetFileNameWithoutExtension(exePath).IndexOf("uninstall", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            return false;
        }
    }
}
