/*
 * Builds installer packages for the tests: it reads the built stub exe, appends a zip of the given
 * files, the serialised InstallerConfig JSON and optional splash bytes, then a footer of offsets
 * and sizes closed by a fixed marker. MarkerExe compiles a tiny program that serves as both the
 * app and the prerequisite's installer. Try puts these together into a demo package with a drawn
 * PNG splash. Write needs the stub exe to exist at StubExe.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.Json;
using BreezeInstaller.Stub;
using Microsoft.CSharp;

namespace WELMERIO.Tests.BreezeInstallerStubTests
{
    /// <summary>
    /// Test helper standing in for the package builder: a copy of the stub exe followed by
    /// [zip payload][config JSON][splash][footer: six Int64 starts/sizes + 16-byte magic], the layout PayloadReader reads.
    /// A try package: csharp -r:tests/bin/Debug/net48/WELMERIO.Tests.dll -e 'WELMERIO.Tests.BreezeInstallerStubTests.Package.Try("BreezeInstaller.Stub/bin/Debug/net48/Setup.exe");'
    /// </summary>
    public static class Package
    {
        /// <summary>
        /// Written after the six footer numbers, so every package Write produces ends with these 16
        /// bytes.
        /// </summary>
        static readonly byte[] Magic = { 0x8a, 0x4f, 0x2e, 0x7b, 0x1d, 0x3c, 0x5f, 0x4e, 0x9a, 0x6b, 0x8c, 0x7d, 0x0e, 0x1f, 0x2a, 0x3b };

        public static string StubExe => new System.Uri(typeof(PayloadReader).Assembly.CodeBase).LocalPath; // not the runner's shadow copy

        public static void Write(string outExe, InstallerConfig config, IDictionary<string, byte[]> files, byte[] splash = null)
        {
            // leaveOpen is true so this stream survives the archive's disposal, and the archive
            // must be disposed first so its central directory is written before ToArray reads the
            // bytes.
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                foreach (var f in files)
                    using (var s = archive.CreateEntry(f.Key).Open()) s.Write(f.Value, 0, f.Value.Length);
            // The config JSON is encoded as UTF-8 with no byte-order mark, because GetBytes never
            // emits one.
            byte[] stub = File.ReadAllBytes(StubExe), payload = zip.ToArray(), json = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(config));
            // A missing splash becomes an empty part, so its footer size is 0 and the footer
            // layout never changes.
            splash = splash ?? new byte[0];
            using (var w = new BinaryWriter(File.Create(outExe)))
            {
                w.Write(stub); w.Write(payload); w.Write(json); w.Write(splash);
                // Offsets count from the start of the file: with a 1000-byte stub, a 200-byte zip
                // and 50 bytes of JSON, the payload starts at 1000, the config at 1200 and the
                // splash at 1250.
                long p = stub.Length, c = p + payload.Length, s = c + json.Length;
                // BinaryWriter writes each value as 8 little-endian bytes, as start and size pairs
                // for payload, config and splash, giving 48 bytes before the 16-byte marker.
                foreach (long v in new[] { p, payload.Length, c, json.Length, s, splash.Length }) w.Write(v);
                w.Write(Magic);
            }
        }

        /// <summary>A small exe that writes the file named by its first argument and exits with 0 (the prerequisite's installer).</summary>
        public static byte[] MarkerExe(string dir)
        {
            string path = Path.Combine(dir, "marker.exe");
            // CodeDom compiles the source into marker.exe inside dir, replacing any earlier file
            // there. The program writes "installed" to the path in its first argument and returns
            // 0.
            var r = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = path },
                "class P { static int Main(string[] a) { System.IO.File.WriteAllText(a[0], \"installed\"); return 0; } }");
            // Only the first compiler error is reported.
            if (r.Errors.HasErrors) throw new IOException(r.Errors[0].ToString());
            return File.ReadAllBytes(path);
        }

        /// <summary>The try package: App.exe, readme.txt, data/settings.ini, a splash and one optional prerequisite writing ~/prereq-installed.txt.</summary>
        public static void Try(string outExe)
        {
            string marker = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "prereq-installed.txt");
            // The same compiled bytes serve as App.exe and as the prerequisite's installer.
            byte[] exe = MarkerExe(Path.GetTempPath());
            var splash = new MemoryStream();
            using (var bmp = new System.Drawing.Bitmap(480, 120))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                g.Clear(System.Drawing.Color.SteelBlue);
                g.DrawString("Demo App 1.0", new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 24), System.Drawing.Brushes.White, 20, 40);
                // The PNG is saved into the stream before the bitmap and graphics are disposed,
                // and its bytes become the splash part.
                bmp.Save(splash, System.Drawing.Imaging.ImageFormat.Png);
            }
            // Arguments and Detect both name the marker file, so the prerequisite's installer
            // writes exactly the file its detect rule points at.
            var config = new InstallerConfig
            {
                AppName = "Demo App", ProductId = "DemoApp", Version = "1.0", Publisher = "Demo Pub", ExecutableName = "App.exe", InstallScope = "ask",
                Description = "A demo package made by tests/BreezeInstallerStubTests/Package.cs", DesktopShortcut = false, Keep = { "data" },
                Prerequisites = { new Prerequisite { Name = "Demo runtime", File = "vc_redist.exe", Arguments = "\"" + marker + "\"", Detect = { "file:" + marker } } },
            };
            // The prerequisite's bytes go under #prerequisites# with the same name as its File
            // value, vc_redist.exe.
            Write(outExe, config,
                new Dictionary<string, byte[]>
                {
                    ["App.exe"] = exe,
                    ["readme.txt"] = Encoding.UTF8.GetBytes("Demo App\n"),
                    ["data/settings.ini"] = Encoding.UTF8.GetBytes("[demo]\n"),
                    ["#prerequisites#/vc_redist.exe"] = exe,
                }, splash.ToArray());
        }
    }
}
