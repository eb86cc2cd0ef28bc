/*
 * Starts the desktop application. A version-info request is answered and the process exits;
 * otherwise WinForms and some library statics are set, an optional file path is taken from the
 * first argument, and startup stops if another copy is already running outside a terminal server
 * session. bbApp is then initialised through frmWELMERIO_RUN.Run, the online licence session is
 * opened, bbLicense.CONFIG is filled and the licence is checked. After a successful login it
 * registers shutdown cleanup, initialises FRM, starts services and runs the main form until it
 * closes. ConfigureLicense reads bbApp.Version, so it works only after bbApp is initialised; Main
 * calls it before the licence check and again after login.
 */
using System;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Libs.FastII;
using lornerex.Libs.License;
using lornerex.Libs.Utils;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Services;
using lornerex.Welmerio.WELMERIO;
using lornerex.Welmerio.UI;
using lornerex.Welmerio.UI.WinForms;
using lornerex.Welmerio.UI.WinForms.Licensing;
using WELMERIO.NET;
using lornerex.UI;

namespace WELMERIO.NET
{
    /// <summary>
    /// Static holder for the release list and the startup code. Its type object, not an instance,
    /// is what Main passes to bbVersion for the version-info request and lists among the types
    /// given to bbApp.InitializeDesktop.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Release records as public static fields, each a bbVersionRelease built from a date
        /// string and a build number. Static initialisers run in textual order, and the build
        /// numbers fall strictly from the top field to the bottom one, so a new release goes at the
        /// top with a number above the current highest. Two neighbouring pairs, r372/r371 and
        /// r005/r004, share a date string, so only the build number tells them apart. Main reads
        /// none of these fields by name.
        /// </summary>
        public static bbVersionRelease r372 = new bbVersionRelease("2026-11-30", 372);
        public static bbVersionRelease r371 = new bbVersionRelease("2026-11-30", 371);
        public static bbVersionRelease r370 = new bbVersionRelease("2026-11-25", 370);
        public static bbVersionRelease r369 = new bbVersionRelease("2026-11-20", 369);
        public static bbVersionRelease r368 = new bbVersionRelease("2026-11-10", 368);
        public static bbVersionRelease r365 = new bbVersionRelease("2026-11-05", 365);
        public static bbVersionRelease r364 = new bbVersionRelease("2026-09-24", 364);
        public static bbVersionRelease r362 = new bbVersionRelease("2026-07-07", 362);
        public static bbVersionRelease r361 = new bbVersionRelease("2026-06-22", 361);
        public static bbVersionRelease r358 = new bbVersionRelease("2026-06-08", 358);
        public static bbVersionRelease r357 = new bbVersionRelease("2026-06-02", 357);
        public static bbVersionRelease r356 = new bbVersionRelease("2026-05-29", 356);
        public static bbVersionRelease r352 = new bbVersionRelease("2026-05-14", 352);
        public static bbVersionRelease r351 = new bbVersionRelease("2026-04-20", 351);
        public static bbVersionRelease r346 = new bbVersionRelease("2026-03-16", 346);
        public static bbVersionRelease r345 = new bbVersionRelease("2026-02-24", 345);
        public static bbVersionRelease r343 = new bbVersionRelease("2026-02-19", 343);
        public static bbVersionRelease r338 = new bbVersionRelease("2026-01-21", 338);
        public static bbVersionRelease r336 = new bbVersionRelease("2025-12-18", 336);
        public static bbVersionRelease r334 = new bbVersionRelease("2025-11-14", 334);
        public static bbVersionRelease r333 = new bbVersionRelease("2025-11-04", 333);
        /// <summary>
        /// A third constructor argument attaches a note text; only this entry and the ones built
        /// with 250, 178 and 174 pass one.
        /// </summary>
        public static bbVersionRelease r330 = new bbVersionRelease("2025-10-10", 330, "Nové UI, Import dat");
        public static bbVersionRelease r326 = new bbVersionRelease("2025-09-16", 326);
        public static bbVersionRelease r325 = new bbVersionRelease("2025-08-20", 325);
        public static bbVersionRelease r324 = new bbVersionRelease("2025-08-08", 324);
        public static bbVersionRelease r323 = new bbVersionRelease("2025-07-11", 323);
        public static bbVersionRelease r322 = new bbVersionRelease("2025-06-20", 322);
        public static bbVersionRelease r320 = new bbVersionRelease("2025-06-11", 320);
        public static bbVersionRelease r319 = new bbVersionRelease("2025-06-02", 319);
        public static bbVersionRelease r318 = new bbVersionRelease("2025-05-26", 318);
        public static bbVersionRelease r316 = new bbVersionRelease("2025-05-19", 316);
        public static bbVersionRelease r315 = new bbVersionRelease("2025-04-23", 315);
        public static bbVersionRelease r314 = new bbVersionRelease("2025-04-15", 314);
        public static bbVersionRelease r312 = new bbVersionRelease("2025-04-03", 312);
        public static bbVersionRelease r311 = new bbVersionRelease("2025-03-28", 311);
        public static bbVersionRelease r310 = new bbVersionRelease("2025-03-18", 310);
        public static bbVersionRelease r309 = new bbVersionRelease("2025-03-07", 309);
        public static bbVersionRelease r308 = new bbVersionRelease("2025-02-04", 308);
        public static bbVersionRelease r301 = new bbVersionRelease("2025-01-16", 301);
        public static bbVersionRelease r300 = new bbVersionRelease("2025-01-08", 300);
        public static bbVersionRelease r298 = new bbVersionRelease("2024-12-19", 298);
        public static bbVersionRelease r297 = new bbVersionRelease("2024-12-06", 297);
        public static bbVersionRelease r296 = new bbVersionRelease("2024-11-14", 296);
        public static bbVersionRelease r295 = new bbVersionRelease("2024-10-15", 295);
        public static bbVersionRelease r294 = new bbVersionRelease("2024-10-02", 294);
        public static bbVersionRelease r293 = new bbVersionRelease("2024-09-19", 293);
        public static bbVersionRelease r291 = new bbVersionRelease("2024-09-04", 291);
        public static bbVersionRelease r290 = new bbVersionRelease("2024-08-20", 290);
        public static bbVersionRelease r289 = new bbVersionRelease("2024-07-12", 289);
        public static bbVersionRelease r288 = new bbVersionRelease("2024-06-21", 288);
        public static bbVersionRelease r286 = new bbVersionRelease("2024-05-29", 286);
        public static bbVersionRelease r281 = new bbVersionRelease("2024-04-30", 281);
        public static bbVersionRelease r280 = new bbVersionRelease("2024-03-26", 280);
        public static bbVersionRelease r279 = new bbVersionRelease("2024-03-13", 279);
        public static bbVersionRelease r278 = new bbVersionRelease("2024-02-26", 278);
        public static bbVersionRelease r277 = new bbVersionRelease("2024-02-07", 277);
        public static bbVersionRelease r276 = new bbVersionRelease("2024-01-23", 276);
        public static bbVersionRelease r275 = new bbVersionRelease("2023-12-15", 275);
        public static bbVersionRelease r274 = new bbVersionRelease("2023-12-06", 274);
        public static bbVersionRelease r273 = new bbVersionRelease("2023-11-29", 273);
        public static bbVersionRelease r272 = new bbVersionRelease("2023-11-10", 272);
        public static bbVersionRelease r267 = new bbVersionRelease("2023-10-03", 267);
        public static bbVersionRelease r266 = new bbVersionRelease("2023-09-20", 266);
        public static bbVersionRelease r265 = new bbVersionRelease("2023-09-05", 265);
        public static bbVersionRelease r264 = new bbVersionRelease("2023-08-28", 264);
        public static bbVersionRelease r263 = new bbVersionRelease("2023-08-11", 263);
        public static bbVersionRelease r262 = new bbVersionRelease("2023-08-01", 262);
        public static bbVersionRelease r261 = new bbVersionRelease("2023-07-21", 261);
        public static bbVersionRelease r260 = new bbVersionRelease("2023-07-12", 260);
        public static bbVersionRelease r252 = new bbVersionRelease("2023-05-25", 252);
        public static bbVersionRelease r251 = new bbVersionRelease("2023-05-10", 251);
        public static bbVersionRelease r250 = new bbVersionRelease("2023-05-02", 250, "NET6");
        public static bbVersionRelease r244 = new bbVersionRelease("2023-02-25", 244);
        public static bbVersionRelease r243 = new bbVersionRelease("2023-02-13", 243);
        public static bbVersionRelease r242 = new bbVersionRelease("2023-02-06", 242);
        public static bbVersionRelease r241 = new bbVersionRelease("2023-01-25", 241);
        public static bbVersionRelease r240 = new bbVersionRelease("2023-01-17", 240);
        public static bbVersionRelease r239 = new bbVersionRelease("2022-11-30", 239);
        public static bbVersionRelease r235 = new bbVersionRelease("2022-10-18", 235);
        public static bbVersionRelease r234 = new bbVersionRelease("2022-10-10", 234);
        public static bbVersionRelease r233 = new bbVersionRelease("2022-09-23", 233);
        public static bbVersionRelease r232 = new bbVersionRelease("2022-09-09", 232);
        public static bbVersionRelease r231 = new bbVersionRelease("2022-08-23", 231);
        public static bbVersionRelease r230 = new bbVersionRelease("2022-07-17", 230);
        public static bbVersionRelease r229 = new bbVersionRelease("2022-06-29", 229);
        public static bbVersionRelease r228 = new bbVersionRelease("2022-06-17", 228);
        public static bbVersionRelease r227 = new bbVersionRelease("2022-05-24", 227);
        public static bbVersionRelease r226 = new bbVersionRelease("2022-05-04", 226);
        public static bbVersionRelease r225 = new bbVersionRelease("2022-04-30", 225);
        public static bbVersionRelease r222 = new bbVersionRelease("2022-04-04", 222);
        public static bbVersionRelease r221 = new bbVersionRelease("2022-03-21", 221);
        public static bbVersionRelease r220 = new bbVersionRelease("2022-03-14", 220);
        public static bbVersionRelease r218 = new bbVersionRelease("2022-02-15", 218);
        public static bbVersionRelease r217 = new bbVersionRelease("2022-02-07", 217);
        public static bbVersionRelease r216 = new bbVersionRelease("2022-01-28", 216);
        public static bbVersionRelease r215 = new bbVersionRelease("2022-01-13", 215);
        public static bbVersionRelease r214 = new bbVersionRelease("2021-12-10", 214);
        public static bbVersionRelease r213 = new bbVersionRelease("2021-11-18", 213);
        public static bbVersionRelease r211 = new bbVersionRelease("2021-11-04", 211);
        public static bbVersionRelease r209 = new bbVersionRelease("2021-10-18", 209);
        public static bbVersionRelease r207 = new bbVersionRelease("2021-10-05", 207);
        public static bbVersionRelease r206 = new bbVersionRelease("2021-09-23", 206);
        public static bbVersionRelease r202 = new bbVersionRelease("2021-08-27", 202);
        public static bbVersionRelease r201 = new bbVersionRelease("2021-07-16", 201);
        public static bbVersionRelease r200 = new bbVersionRelease("2021-07-10", 200);
        public static bbVersionRelease r197 = new bbVersionRelease("2021-06-23", 197);
        public static bbVersionRelease r196 = new bbVersionRelease("2021-06-10", 196);
        public static bbVersionRelease r194 = new bbVersionRelease("2021-05-27", 194);
        public static bbVersionRelease r191 = new bbVersionRelease("2021-05-11", 191);
        public static bbVersionRelease r189 = new bbVersionRelease("2021-05-04", 189);
        public static bbVersionRelease r187 = new bbVersionRelease("2021-04-27", 187);
        public static bbVersionRelease r183 = new bbVersionRelease("2021-03-31", 183);
        public static bbVersionRelease r181 = new bbVersionRelease("2021-03-05", 181);
        public static bbVersionRelease r180 = new bbVersionRelease("2021-03-02", 180);
        public static bbVersionRelease r178 = new bbVersionRelease("2021-02-22", 178, "Aktualizace znění nařízení 561 pr cs, de, hu, en, sk");
        public static bbVersionRelease r177 = new bbVersionRelease("2021-02-05", 177);
        public static bbVersionRelease r176 = new bbVersionRelease("2021-01-19", 176);
        public static bbVersionRelease r175 = new bbVersionRelease("2021-01-10", 175);
        public static bbVersionRelease r174 = new bbVersionRelease("2021-01-06", 174, "Doplněny certifikáty. Upraveny žádosti o licence. Upravena online licence.");
        public static bbVersionRelease r173 = new bbVersionRelease("2020-12-18", 173);
        public static bbVersionRelease r170 = new bbVersionRelease("2020-11-30", 170);
        public static bbVersionRelease r162 = new bbVersionRelease("2020-11-24", 162);
        public static bbVersionRelease r161 = new bbVersionRelease("2020-11-19", 161);
        public static bbVersionRelease r160 = new bbVersionRelease("2020-11-11", 160);
        public static bbVersionRelease r159 = new bbVersionRelease("2020-10-29", 159);
        public static bbVersionRelease r158 = new bbVersionRelease("2020-10-16", 158);
        public static bbVersionRelease r157 = new bbVersionRelease("2020-10-12", 157);
        public static bbVersionRelease r156 = new bbVersionRelease("2020-10-06", 156);
        public static bbVersionRelease r155 = new bbVersionRelease("2020-09-28", 155);
        public static bbVersionRelease r154 = new bbVersionRelease("2020-09-21", 154);
        public static bbVersionRelease r153 = new bbVersionRelease("2020-09-11", 153);
        public static bbVersionRelease r149 = new bbVersionRelease("2020-09-02", 149);
        public static bbVersionRelease r147 = new bbVersionRelease("2020-08-26", 147);
        public static bbVersionRelease r146 = new bbVersionRelease("2020-08-21", 146);
        public static bbVersionRelease r143 = new bbVersionRelease("2020-05-27", 143);
        public static bbVersionRelease r142 = new bbVersionRelease("2020-01-31", 142);
        public static bbVersionRelease r140 = new bbVersionRelease("2020-01-24", 140);
        public static bbVersionRelease r138 = new bbVersionRelease("2020-01-20", 138);
        public static bbVersionRelease r136 = new bbVersionRelease("2020-01-14", 136);
        public static bbVersionRelease r135 = new bbVersionRelease("2019-12-16", 135);
        public static bbVersionRelease r134 = new bbVersionRelease("2019-11-29", 134);
        public static bbVersionRelease r132 = new bbVersionRelease("2019-10-31", 132);
        public static bbVersionRelease r131 = new bbVersionRelease("2019-10-18", 131);
        public static bbVersionRelease r130 = new bbVersionRelease("2019-10-09", 130);
        public static bbVersionRelease r128 = new bbVersionRelease("2019-09-24", 128);
        public static bbVersionRelease r127 = new bbVersionRelease("2019-09-10", 127);
        public static bbVersionRelease r126 = new bbVersionRelease("2019-09-02", 126);
        public static bbVersionRelease r124 = new bbVersionRelease("2019-08-28", 124);
        public static bbVersionRelease r123 = new bbVersionRelease("2019-08-19", 123);
        public static bbVersionRelease r120 = new bbVersionRelease("2019-08-01", 120);
        public static bbVersionRelease r119 = new bbVersionRelease("2019-07-31", 119);
        public static bbVersionRelease r117 = new bbVersionRelease("2019-07-12", 117);
        public static bbVersionRelease r116 = new bbVersionRelease("2019-07-11", 116);
        public static bbVersionRelease r110 = new bbVersionRelease("2019-06-05", 110);
        public static bbVersionRelease r109 = new bbVersionRelease("2019-05-27", 109);
        public static bbVersionRelease r103 = new bbVersionRelease("2019-05-07", 103);
        public static bbVersionRelease r102 = new bbVersionRelease("2019-05-02", 102);
        public static bbVersionRelease r100 = new bbVersionRelease("2019-04-12", 100);
        public static bbVersionRelease r097 = new bbVersionRelease("2019-04-08", 97);
        public static bbVersionRelease r095 = new bbVersionRelease("2019-04-03", 95);
        public static bbVersionRelease r093 = new bbVersionRelease("2019-04-02", 93);
        public static bbVersionRelease r092 = new bbVersionRelease("2019-03-22", 92);
        public static bbVersionRelease r088 = new bbVersionRelease("2019-03-07", 88);
        public static bbVersionRelease r087 = new bbVersionRelease("2019-02-20", 87);
        public static bbVersionRelease r086 = new bbVersionRelease("2019-02-15", 86);
        public static bbVersionRelease r085 = new bbVersionRelease("2019-02-13", 85);
        public static bbVersionRelease r082 = new bbVersionRelease("2019-02-06", 82);
        public static bbVersionRelease r081 = new bbVersionRelease("2019-02-04", 81);
        public static bbVersionRelease r080 = new bbVersionRelease("2019-02-01", 80);
        public static bbVersionRelease r074 = new bbVersionRelease("2019-01-23", 74);
        public static bbVersionRelease r068 = new bbVersionRelease("2019-01-09", 68);
        public static bbVersionRelease r067 = new bbVersionRelease("2019-01-07", 67);
        /// <summary>
        /// From this field down the suffix no longer matches the number passed: r025 is built with
        /// 64 and r000 with 26. To find a build, search by the constructor argument, not by the
        /// field name.
        /// </summary>
        public static bbVersionRelease r025 = new bbVersionRelease("2019-01-04", 64);
        public static bbVersionRelease r024 = new bbVersionRelease("2018-12-02", 63);
        public static bbVersionRelease r022 = new bbVersionRelease("2018-11-26", 59);
        public static bbVersionRelease r021 = new bbVersionRelease("2018-11-20", 58);
        public static bbVersionRelease r020 = new bbVersionRelease("2018-11-14", 57);
        public static bbVersionRelease r019 = new bbVersionRelease("2018-11-08", 55);
        public static bbVersionRelease r018 = new bbVersionRelease("2018-11-06", 54);
        public static bbVersionRelease r017 = new bbVersionRelease("2018-10-24", 53);
        public static bbVersionRelease r016 = new bbVersionRelease("2018-10-16", 50);
        public static bbVersionRelease r015 = new bbVersionRelease("2018-10-11", 49);
        public static bbVersionRelease r014 = new bbVersionRelease("2018-10-09", 48);
        public static bbVersionRelease r013 = new bbVersionRelease("2018-10-05", 46);
        public static bbVersionRelease r012 = new bbVersionRelease("2018-10-02", 45);
        public static bbVersionRelease r011 = new bbVersionRelease("2018-09-27", 44);
        public static bbVersionRelease r010 = new bbVersionRelease("2018-09-25", 42);
        public static bbVersionRelease r009 = new bbVersionRelease("2018-09-21", 41);
        public static bbVersionRelease r008 = new bbVersionRelease("2018-09-12", 40);
        public static bbVersionRelease r007 = new bbVersionRelease("2018-09-06", 38);
        public static bbVersionRelease r006 = new bbVersionRelease("2018-08-31", 32);
        public static bbVersionRelease r005 = new bbVersionRelease("2018-08-28", 31);
        public static bbVersionRelease r004 = new bbVersionRelease("2018-08-28", 30);
        public static bbVersionRelease r003 = new bbVersionRelease("2018-08-13", 29);
        public static bbVersionRelease r002 = new bbVersionRelease("2018-08-06", 28);
        public static bbVersionRelease r001 = new bbVersionRelease("2018-07-30", 27);
        public static bbVersionRelease r000 = new bbVersionRelease("2018-07-16", 26);

        public static bool RUN_APP = true;

        #region Implementační metody, strukturu měnícím změnám nepodléhá
        /// <summary>
        /// Registers the licence-info dialog and copies branding, version data and web addresses
        /// into the static bbLicense.CONFIG. It reads bbApp.Version.Current, so it belongs after
        /// bbApp.InitializeDesktop. Each call assigns the same sources again, which is why Main can
        /// repeat it after login.
        /// </summary>
        private static void ConfigureLicense()
        {
            DlgLicenseInfo.Register();

            #region Konfigurace licence
            // The logo and the default licence name are fixed resource and literal values; only
            // the two version lines below depend on bbApp state.
            bbLicense.CONFIG.LogoImage = Properties.Resources.welmerio_company;
            bbLicense.CONFIG.DefaultLicenseName = "Welmerio MAX";
            bbLicense.CONFIG.ApplicationVersion = bbApp.Version.Current.Version.ToString();
            // The as-cast needs bbApp.Version.Current to be a bbVersionText. For any other type
            // the cast yields null, reading Date throws NullReferenceException, and startup stops
            // there.
            bbLicense.CONFIG.ApplicationBuildDate = (bbApp.Version.Current as bbVersionText).Date;
            // Both of these web addresses come from project resources, so they can change without
            // touching this code. The purchase address on the following line is a literal instead.
            bbLicense.CONFIG.DeactivateLicenseAddress = Properties.Resources.WWW_DeactivateLicenseAddress;
            bbLicense.CONFIG.ReactivateLicenseAddress = Properties.Resources.WWW_ReactivateLicenseAddress;
            bbLicense.CONFIG.BuyLicenseAddress = "http://www.licensing.example/license/";
            #endregion
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Test na požadavek na informace o verzi
            if (bbVersion.IsVersionInfoRequest(args))
            {
                // Zobraz info o verzi a konči
                Environment.Exit(bbVersion.GetVersionInfoExitCode(typeof(Program), typeof(VersionInfo)));
                return;
            }

            // Both WinForms calls must come before any window exists, because
            // SetCompatibleTextRenderingDefault throws InvalidOperationException once the first
            // window has been created. Code that may open a form and then carry on, such as the
            // licence or login steps, must stay below them.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            #region Konfigurace databáze
            // These static library switches are set before bbApp is initialised, so they are
            // already in place when the desktop, database and storage code first run.
            bbDB.SQLErrorDebug = true;
            #endregion

            // The FastII logo is set here, before any FastII window can be created. It uses a
            // different image resource from the one given to the licence configuration and the
            // login.
            FastIIColors.LogoImage128x32 = Properties.Resources.TAGRAEU_128x32;

            #region Konfigurace nastavení aplikace
            bbStorage.ImagesToDatabase = true;
            #endregion

            #region Zpracování spuštění s parametry a test predchozí instance
            // parFile stays empty unless the first argument names an existing file. For example,
            // args {"report.ddd"} with that file present gives "report.ddd". A missing file or any
            // later argument is ignored, and a null or empty args array leaves it empty. The empty
            // string is the "no file" marker tested below and passed on to the main form.
            string parFile = String.Empty;
            if (args != null && args.Length > 0 && System.IO.File.Exists(args[0]))
            {
                parFile = args[0];
            }

            // Single-instance test: outside a terminal server session, a non-null result from
            // PriorProcess means another copy is running, and this one quits before any bbApp,
            // licence or login work starts. In a terminal server session the test is skipped, so
            // each session can start its own copy.
            if (!System.Windows.Forms.SystemInformation.TerminalServerSession && bbSystem.PriorProcess() != null)
            {
                // Pokud je predan parametr
                if (parFile != String.Empty)
                {
                    // The path is left on the clipboard under the custom format TG_OPEN_FILE,
                    // replacing whatever the clipboard held; this process sends nothing else to
                    // the running copy. Clipboard access needs the single-threaded apartment that
                    // [STAThread] gives Main.
                    Clipboard.SetData("TG_OPEN_FILE", parFile);
                }

                // Konec
                return;
            }
            #endregion

            // bbApp is initialised inside this delegate with application id "TAGRAII", folder
            // "WELMERIO.eu" and default language "cs". The language assignment, the licence server
            // and ConfigureLicense below all read bbApp state, so they must stay after this call.
            frmWELMERIO_RUN.Run(() =>
            {
                // Zahajeni aplikace

                bbApp.InitializeDesktop(
                    new bbAppEnvironmentWinForms("TAGRAII", "WELMERIO.eu", "cs"),
                    null,
                    new Type[]
                    {
                        #region Knihovny a formuláře aplikace
                        typeof(bbApp), // bb6App
                        typeof(bbDM), // Objektový model
                        typeof(FastII), // FastII knihovna
                        typeof(_VERSION), // Objekty
                        typeof(milaBexReport), // Reporty
                        typeof(Ui), // WELMERIO gui
                        typeof(FRM), //UI bussiness pravidla
                        typeof(Program) //Main
                        #endregion
                    },
                    null,
                    args,
                    "");
            });

            // Nastavím jazyk programu podle toho, jaký individuální jazyk u uživatele je uložen v tabulce SET_Language
            bbApp.Lng.LOC_CODE_CURRENT = TG_LOGIN.SET_Language.GetValue("cs");

            #region Server licencí
            // Opens the online licence session with the application id and folder name held by
            // bbApp.Environment, which comes from the environment object created in the delegate
            // above, so this call must stay after it. From here on each normal way out of Main
            // passes through OnlineLicenseClose: a failed check, a failed login and the end of the
            // session.
            LicenseInfo.OnlineLicenseStart(bbApp.Environment.AppID, bbApp.Environment.AppFolderName, "YOUR_LICENSE_SERVER_KEY", "WELMERIO MAX");
            #endregion

            #region Ověření licence podle údajů v konfiguračním souboru
            // Konfigurace licenčního systému
            ConfigureLicense();
            #endregion

            // Kontrola licence
            if (!bbLicense.CHECK_LICENSE(true))
            {
                // Ukončím
                LicenseInfo.OnlineLicenseClose();
                // A failed check ends Main here, after the online session is closed and before any
                // login or database connection is attempted.
                return;
            }

            // If Login returns null, this stays null. Cleanup registration, services and the main
            // form are then skipped, and Main goes straight to closing the licence session.
            bbDBAppInfo dBAppInfo;

            #region Login do Tagry
            // Login receives the program mode and a logo resource. Its result is the database
            // context later handed to cleanup, services and the main form. ConfigureLicense then
            // runs again, so bbLicense.CONFIG is refilled from bbApp state as it stands after
            // login.
            dBAppInfo = TG_LOGIN.Login(milaBexMode.WELMERIO_MAX, Properties.Resources.welmerio_company);

            // Konfigurace licenčního systému
            ConfigureLicense();

            // Po uspesnem prihlaseni
            if (dBAppInfo != null)
            {
                #region Shutdown cleanup
                // Hlášení do databáze o ukončení
                bbLicense.SHUTDOWN_CLEANUP(() =>
                {
                    // Ukončení spojení
                    dBAppInfo.Database.ConnectionsMonitor.Offline();
                });

                // The cleanup delegate registered just above captures dBAppInfo and makes the same
                // ConnectionsMonitor.Offline call that the normal path makes after
                // Application.Run. It is registered before this call and before any service
                // starts.
                bbLicense.SHOW_LAST_SHUTDOWN();
                #endregion

                // Inicializace FRM pro aplikaci
                FRM.Initialize();

                // Spuštění služeb
                bbgServices.StartAll(dBAppInfo);

                // Application.Run blocks until the main form closes. frmMainII gets the database
                // context and parFile, which is empty when no existing file was passed. The
                // connections are taken offline only after the form closes, so anything placed
                // after this line runs at shutdown, not at startup, and FRM.Initialize and
                // bbgServices.StartAll must stay above it.
                Application.Run(new frmMainII(dBAppInfo, parFile));

                // Ukončení spojení
                dBAppInfo.Database.ConnectionsMonitor.Offline();
            }
            #endregion

            #region Ukončení serveru licencí
            // Ukončení serveru licencí
            LicenseInfo.OnlineLicenseClose();
            #endregion
        }
        #endregion
    }
}
