/*
 * Provides an assistant helper that records the application's type, version and language and keeps
 * a background window alive on its own thread. Start and Allow both call Inicializuj and then
 * Pokyn. Inicializuj overwrites the shared static fields, and Pokyn starts the single STA thread
 * with its message loop only once. Allow also tracks shown forms by window handle so that
 * IsAllowed can answer per window. Dodej reads the shared fields, the license values and the OS
 * description to build a query URL, and Stop ends the loop by marshalling onto that thread.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.License;
using lornerex.App;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Localized texts that Inicializuj reads through an explicit string cast on every call, so a
    /// language switch is picked up the next time Start or Allow runs.
    /// </summary>
    public static class bbAsistentLNG
    {
        public static bbL strPoradit = new bbL("cs:Poradit", "");
        public static bbL strTitulek = new bbL("cs:Titulek", "");
    }

    public static class bbAsistent
    {
        /// <summary>Base URL of the application (not localized).</summary>
        public const string URL = "https://helpdesk.example/asistent/";

        /// <summary>
        /// Set once by Pokyn and never cleared, so the thread is started at most once per process.
        /// </summary>
        private static System.Threading.Thread? vlakno = null;
        private static System.Windows.Forms.ApplicationContext? kontext = null;
        /// <summary>
        /// Created and used only on the thread that vlakno runs; Stop reaches it through
        /// BeginInvoke rather than calling it directly.
        /// </summary>
        private static global::늍.닊? okno = null;



        #region Proměnné

        internal static string typAplikace = "";
        internal static string verzeAplikace = "";
        internal static string jazyk = "";
        internal static string textPoradit = "";
        internal static string textTitulek = "";
        internal static string slozkaDat = "";
        /// <summary>
        /// Incremented only when the localized label text differs from the previous value, so a
        /// reader can compare it with a count it saw earlier to detect a new text.
        /// </summary>
        internal static int zmenaPoradit = 0;

        /// <summary>
        /// Keys are window handles added on Shown and removed on FormClosed; IsAllowed checks only
        /// that a key is present and ignores the bool value.
        /// </summary>
        private static ConcurrentDictionary<nint, bool> povoleneFormulare = new ConcurrentDictionary<nint, bool>();
        /// <summary>
        /// Keeps the Stop handler from being attached to the main form more than once when Start is
        /// called repeatedly.
        /// </summary>
        private static bool zavreniPripojeno = false;

        #endregion



        #region IKONA

        private static System.Drawing.Image? ikona = null;
        private static bool ikonaNactena = false;
        /// <summary>
        /// Loads lazily; the flag is set before the try, so a missing resource or a failed decode
        /// is not retried and every later call returns null.
        /// </summary>
        internal static Image Obrazek()
        {
            if (!ikonaNactena)
            {
                ikonaNactena = true;
                try
                {
                    using (var stream = typeof(bbAsistent).Assembly.GetManifestResourceStream(bbAsistentTexty.IkonaZdroj))
                    {
                        if (stream != null)
                        {
                            // Copying into a new Bitmap detaches the image from the stream, which
                            // GDI+ otherwise needs to stay open for as long as the image is alive.
                            ikona = new Bitmap(Image.FromStream(stream));
                        }
                    }
                }
                catch { ikona = null; }
            }
            return ikona;
        }

        #endregion


        #region Start - Zaregistrování a spuštění

        public static void Start(Form mainForm, enApp app, string version)
        {
            try
            {
                // The type is the enum member's name, so enApp.driver gives "driver".
                Inicializuj(app.ToString(), version);
                Pokyn();

                if (!zavreniPripojeno)
                {
                    zavreniPripojeno = true;
                    mainForm.FormClosed += (s, e) => Stop();
                }
            }
            catch (Exception ex) { }
        }

        public static void Allow(Form form)
        {
            try
            {
                if (form == null) return;

                string appId = bbApp.Environment.AppID ?? "";
                // The first suffix is checked first. A null AppID is treated as an empty string
                // and falls through the same checks.
                string appType = appId.EndsWith(bbAsistentTexty.AppIdPripona1)
                                   ? bbAsistentTexty.AppTyp1
                                   : appId.EndsWith(bbAsistentTexty.AppIdPripona2)
                                       ? bbAsistentTexty.AppTyp2
                                       : bbAsistentTexty.AppTypOstatni;

                Inicializuj(appType, bbLicense.CONFIG.ApplicationVersion);
                Pokyn();

                // The handle is read when the event fires, so IsAllowed stays false for this form
                // until the form is first shown.
                form.Shown += (s, e) => povoleneFormulare[form.Handle] = true;
                form.FormClosed += (s, e) => povoleneFormulare.TryRemove(form.Handle, out _);
            }
            catch (Exception ex) { }
        }

        internal static bool IsAllowed(nint handle) => povoleneFormulare.ContainsKey(handle);

        #endregion

        #region Inicializace

        /// <summary>
        /// Every call overwrites all fields, so the last caller's values win. The version is capped
        /// at 20 characters, and the lowercased language code at 5, after removing pattern matches.
        /// </summary>
        private static void Inicializuj(string type, string version)
        {
            typAplikace = type;
            verzeAplikace = Odrizni(version, bbAsistentTexty.VerzeVzor, 20);
            jazyk = Odrizni(bbApp.Lng.LOC_CODE_CURRENT.ToLowerInvariant(), bbAsistentTexty.JazykVzor, 5);

            string poradit = (string)bbAsistentLNG.strPoradit;
            if (poradit != textPoradit)
            {
                textPoradit = poradit;
                // Interlocked keeps the count correct if Start and Allow run on different threads.
                Interlocked.Increment(ref zmenaPoradit);
            }
            textTitulek = (string)bbAsistentLNG.strTitulek;

            // Only the path is built here; the folder is not created.
            slozkaDat = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), bbApp.Environment.AppFolderName, bbAsistentTexty.SlozkaDat);
        }

        private static void Pokyn()
        {
            // Later calls return at once, so the window and its loop are created only by the first
            // caller.
            if (vlakno != null) return;
            vlakno = new System.Threading.Thread(() =>
            {
                try
                {
                    kontext = new System.Windows.Forms.ApplicationContext();
                    okno = new global::늍.닊();
                    okno.늰();
                    // Blocks this thread until ExitThread is called on the context. STA is
                    // required for Windows Forms, and IsBackground keeps the thread from holding
                    // the process open.
                    System.Windows.Forms.Application.Run(kontext);
                }
                catch (Exception ex) { }
            });
            vlakno.Name = bbAsistentTexty.NazevVlakna;
            vlakno.IsBackground = true;
            vlakno.SetApartmentState(System.Threading.ApartmentState.STA);
            vlakno.Start();
        }

        #endregion




        /// <summary>
        /// Adds 72 logical units of right padding, scaled to the screen's DPI: 144 px at 200%.
        /// Each call adds the space again.
        /// </summary>
        public static void ReserveSpace(System.Windows.Forms.Control control)
        {
            if (control == null) return;
            var p = control.Padding;
            control.Padding = new System.Windows.Forms.Padding(p.Left, p.Top,
                                p.Right + lornerex.Libs.Utils.bbGraphics.LogicalToDeviceUnits(72), p.Bottom);
        }


        public static void Stop()
        {
            try
            {
                // The field is read once into a local variable so that the check and the
                // BeginInvoke use the same instance.
                var c = okno;
                // BeginInvoke needs a created handle; without one, Stop does nothing.
                if (c != null && c.IsHandleCreated)
                {
                    // Runs on the window's own thread. ExitThread ends Application.Run, which lets
                    // the thread finish.
                    c.BeginInvoke(new Action(() =>
                    {
                        c.닌();
                        kontext?.ExitThread();
                    }));
                }
            }
            catch { }
        }


        #region Build URL




        /// <summary>
        /// Type and system are always appended; the other parameters are appended only when they
        /// are non-empty after cleanup. Each value except the type is URL-escaped. If reading the
        /// license throws, both license values stay empty and the URL is still built.
        /// </summary>
        internal static string Dodej(string checkUrl = "")
        {
            string cisloLicence = "";
            string licence = "";
            try
            {
                // Both license values are capped at 32 characters after removing pattern matches.
                cisloLicence = Odrizni(LicenseInfo.LICENSE_NUMBER, bbAsistentTexty.CisloLicenceVzor, 32);
                licence = Odrizni(LicenseInfo.LICENSE, bbAsistentTexty.LicenceVzor, 32);
            }
            catch { }

            var sb = new StringBuilder(bbAsistentTexty.UrlZacatek);
            sb.Append(bbAsistentTexty.ParamTyp).Append(typAplikace);
            if (verzeAplikace != "") sb.Append(bbAsistentTexty.ParamVerze).Append(Uri.EscapeDataString(verzeAplikace));
            if (jazyk != "") sb.Append(bbAsistentTexty.ParamJazyk).Append(Uri.EscapeDataString(jazyk));
            if (cisloLicence != "") sb.Append(bbAsistentTexty.ParamCisloLicence).Append(Uri.EscapeDataString(cisloLicence));
            if (licence != "") sb.Append(bbAsistentTexty.ParamLicence).Append(Uri.EscapeDataString(licence));
            sb.Append(bbAsistentTexty.ParamSystem).Append(Uri.EscapeDataString(DetekujSistem()));
            checkUrl = Odstranuj(checkUrl);
            if (checkUrl != "") sb.Append(bbAsistentTexty.ParamKontrola).Append(Uri.EscapeDataString(checkUrl));
            return sb.ToString();
        }

        #endregion


        #region Spustí zadanou URL ve výchozím prohlížeči uživatele (HTTPS).


        internal static void Prohlizec(string url)
        {
            try
            {
                // UseShellExecute must be true for a URL to open in the default handler, because
                // .NET Core defaults it to false.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception ex) { }
        }


        internal static bool IsWebView2Runtime()
        {
            try
            {
                // Returns a version string if the runtime (EvergreenRuntime or FixedVersion) is installed; otherwise throws/returns null.
                return !string.IsNullOrEmpty(Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString());
            }
            catch
            {
                // Any failure while probing counts as "not installed".
                return false;
            }
        }














        #endregion

        #region Helpers


        /// <summary>
        /// Windows 10 and 11 both report major version 10, so build 22000 separates them. For
        /// example, 10.0.22631 gives the Windows 11 text plus "22631" between the build markers. A
        /// 6.1 system gives SystemWindows + "6" + Tecka + "1".
        /// </summary>
        internal static string DetekujSistem()
        {
            Version v = Environment.OSVersion.Version;
            string os = v.Major == 10
                             ? (v.Build >= 22000 ? bbAsistentTexty.SystemWindows11 : bbAsistentTexty.SystemWindows10)
                             : bbAsistentTexty.SystemWindows + v.Major.ToString() + bbAsistentTexty.Tecka + v.Minor.ToString();
            return os + bbAsistentTexty.SestaveniZacatek + v.Build.ToString() + bbAsistentTexty.SestaveniKonec;
        }


        internal static string Odstranuj(string d)
        {
            // Limits the check URL to 100 characters after removing matches of KontrolaVzor.
            return Odrizni(d, bbAsistentTexty.KontrolaVzor, 100);
        }

        /// <summary>
        /// Null becomes "". Otherwise the input is trimmed, every regex match is removed, and the
        /// result is truncated. With maxLen 5, "  abcdefg " (nothing matched) becomes "abcde".
        /// </summary>
        private static string Odrizni(string? input, string odstranuj, int maxLen)
        {
            if (input == null) return "";
            input = Regex.Replace(input.Trim(), odstranuj, "");
            return input.Length <= maxLen ? input : input.Substring(0, maxLen);
        }


        #endregion



        public static bbVersionText v000 = new bbVersionText("2022", "Produkt dlja kravkontrolja po stanam");
        public static bbVersionText v001 = new bbVersionText("2024", "Kontrol&eacuteldlja po stanam");
        public static bbVersionText v002 = new bbVersionText("2025", "Управление мобильными пользователями");






        /// <summary>
        /// Member names are sent as the type parameter through ToString in Start.
        /// </summary>
        public enum enApp { company, control, driver }
    }
}
