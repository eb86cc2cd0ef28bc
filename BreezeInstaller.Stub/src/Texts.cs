/*
 * Looks up the installer's user-facing messages in one language, chosen once per process, with
 * English as the fallback. On first use of the class, the static constructor asks DetectLanguage
 * for a code (from a --lang= argument, otherwise from the UI culture). It passes that code to
 * GetTranslation, which builds a new table with one of the per-language methods, and stores the
 * result in Current and Language. An unknown code or any failure leaves English in place. Callers
 * read text through Get(id), which falls back to English for a missing or empty entry, or through
 * Get(id, args), which fills placeholders and retries with the English template if the chosen one
 * cannot be formatted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BreezeInstaller.Stub
{
    // Every message is a plain string with {0} / {1} placeholders. A missing,
    // empty or malformed translation falls back to the English text.
    internal static class Texts
    {
        /// <summary>
        /// Prefix of the command-line argument that forces a language, such as --lang=fr.
        /// DetectLanguage matches it ignoring case and takes the rest of the argument as the code,
        /// so this value and that parsing must stay in step. Because it is a const, its text is
        /// copied into any code that reads it when that code is compiled. Reading it does not
        /// trigger the static constructor.
        /// </summary>
        public const string ArgLanguage = "--lang=";

        /// <summary>
        /// The reference table. Every lookup that finds nothing usable in Current ends here, and
        /// Current points to this same instance when no translation is chosen. Entries are
        /// composite format strings whose {n} placeholders take the n-th argument given to Get(id,
        /// args); translations may move placeholders but should keep the same indices. Get(id,
        /// args) reads English[id] directly on its fallback path, so each id passed there needs an
        /// entry here. The compiler joins the two literals of PreviousRemove into one string. As a
        /// static field initializer, this table is filled before the static constructor body runs
        /// and reads it.
        /// </summary>
        private static readonly Dictionary<T, string> English = new Dictionary<T, string>
        {
            [T.WindowTitle] = "Install {0}",
            [T.Install] = "Install {0} v{1}",
            [T.Upgrade] = "Upgrade {0} to v{1}",
            [T.Uninstall] = "Uninstall {0}",
            [T.Cancel] = "Cancel",
            [T.Exit] = "Exit",
            [T.Run] = "Run {0}",
            [T.AllUsers] = "Install for all users of this computer (administrator required)",
            [T.Error] = "Error",
            [T.InstallFailed] = "Installation failed:",
            [T.UninstallFailed] = "Uninstall failed:",
            [T.Completed] = "Installation completed!",
            [T.WaitingForAdmin] = "Waiting for administrator approval...",
            [T.FilesInUseTitle] = "Files in use",
            [T.FilesInUse] = "The following files are in use:",
            [T.AndMore] = "... and {0} more",
            [T.CloseAndRetry] = "Please close {0} and try again.",
            [T.PreviousTitle] = "Previous installation",
            [T.PreviousFound] = "A previous installation was found:",
            [T.PreviousRemove] = "It will be removed before {0} v{1} is installed. " +
                "Your data is not affected. Administrator approval may be required.",
            [T.UninstallTitle] = "Uninstall",
            [T.UninstallConfirm] = "Do you want to uninstall {0}?",
            [T.Uninstalling] = "Uninstalling...",
            [T.UninstallDone] = "{0} has been uninstalled.",
            [T.CompleteTitle] = "Complete",
            [T.StatusLocked] = "Checking for locked files...",
            [T.StatusExisting] = "Checking for existing installation...",
            [T.StatusFolder] = "Creating installation folder...",
            [T.StatusExtract] = "Extracting files...",
            [T.StatusDesktop] = "Creating desktop shortcut...",
            [T.StatusStartMenu] = "Creating Start menu shortcut...",
            [T.StatusRegister] = "Registering application...",
            [T.StatusAssoc] = "Registering file associations...",
            [T.StatusPath] = "Adding to PATH...",
            [T.StatusUninstaller] = "Creating uninstaller...",
            [T.StatusRemovingPrevious] = "Removing previous installation {0}...",
            [T.StatusRemovingVersion] = "Removing previous version {0}...",
            [T.ErrRemovalFailed] = "The previous installation ({0}) could not be removed (code {1}).",
            [T.ErrUninstallerNotFinished] = "The uninstaller did not finish.",
            [T.ErrNoConfig] = "Cannot uninstall - configuration not found.",
            [T.AlsoInstall] = "Also install: {0} (administrator required)",
            [T.StatusPrerequisite] = "Installing: {0}...",
            [T.PrerequisiteFailed] = "These components could not be installed:",
            [T.PrerequisiteManual] = "{0} may not work correctly until they are installed."
        };

        /// <summary>
        /// The table in effect for the whole process, assigned exactly once by the static
        /// constructor. It is either the English instance itself or a table just built by one of
        /// the per-language methods. Nothing in this class adds to or changes it afterwards. When
        /// it is English, the first and second lookups in Get(id) hit the same table.
        /// </summary>
        private static readonly Dictionary<T, string> Current;

        /// <summary>
        /// Codes that have a translation table, in alphabetical order. It lists the same codes that
        /// GetTranslation's switch accepts, so adding or removing a language means changing both
        /// places and writing or deleting the table method. English is absent because it is built
        /// in rather than looked up. Codes are bare lower-case language names with no region part,
        /// matching what DetectLanguage produces from the UI culture.
        /// </summary>
        internal static readonly string[] TranslatedLanguages =
        {
            "bg", "cs", "da", "de", "el", "es", "et", "fi", "fr", "ga", "hr", "hu",
            "it", "lt", "lv", "mt", "nl", "pl", "pt", "ro", "sk", "sl", "sv"
        };

        /// <summary>
        /// The code actually in effect, not merely the one detected. It equals the detected code
        /// only when a table was found for it, and is "en" otherwise. For example, a Japanese UI
        /// culture makes DetectLanguage return "ja"; GetTranslation then returns null and Language
        /// becomes "en". As a getter-only auto-property, it can be set only in the static
        /// constructor.
        /// </summary>
        public static string Language { get; }

        /// <summary>
        /// Runs once, before the first access to any non-const member of Texts, and fixes the
        /// language for the rest of the process; later changes to the culture or arguments have no
        /// effect. The English initializer has already run by this point, so English can be used
        /// here. The steps pick a code, try to build its table, then set Language and Current from
        /// the same result so the two always agree.
        /// </summary>
        static Texts()
        {
            // The result can be any string. It may be a code from --lang= (already trimmed and
            // lower-cased), a two-letter culture name, "en" from the catch path, or an empty
            // string when --lang= is followed only by spaces. Nothing here checks it against the
            // supported list; that happens through GetTranslation.
            var language = DetectLanguage();
            // English needs no lookup, so "en" skips GetTranslation and translation stays null.
            // Any other code goes through the switch, which returns null for codes it does not
            // know. For example, "de" yields the table built by De(), while "de-at" (from
            // --lang=de-AT) matches no case and yields null. This is the only call that builds a
            // table in this class, so at most one translation is created per process.
            var translation = language == "en" ? null : GetTranslation(language);
            // Both this assignment and the next depend only on translation, so they cannot
            // disagree. A non-null table is paired with its own code, and null is paired with "en"
            // and the English table. A code such as "ja" or "de-at" is therefore never reported as
            // the current language.
            Language = translation != null ? language : "en";
            // The null-coalescing operator picks the English instance itself when no translation
            // exists. Current is never null after this line, so Get can call TryGetValue on it
            // without a null check.
            Current = translation ?? English;
        }

        // A --lang= argument wins; otherwise the UI culture decides.
        private static string DetectLanguage()
        {
            // Any exception while reading the command line or the UI culture is caught below and
            // turned into English. Detection therefore cannot make the static constructor throw,
            // which would leave Texts unusable through a TypeInitializationException for the rest
            // of the process.
            try
            {
                // The returned array begins with the program's own file name, followed by the real
                // arguments. The loop scans that first entry as well, but it can only match if it
                // starts with --lang= itself.
                var args = Environment.GetCommandLineArgs();
                // Scans in order and returns on the first usable match, so with --lang=fr
                // --lang=de the result is "fr" and later duplicates are ignored. If the loop
                // finishes without a match, detection falls through to the UI culture below.
                for (var i = 0; i < args.Length; i++)
                {
                    // Matches the prefix ignoring case, so "--LANG=Fr" counts, and requires at
                    // least one character after it, so a bare "--lang=" is skipped and scanning
                    // continues. The value is trimmed and lower-cased with the invariant culture;
                    // "--lang= FR" gives "fr". The value is returned without checking it against
                    // the supported codes. An unsupported one such as "ja" or "pt-br" leads to
                    // English; it does not fall back to the UI culture.
                    if (args[i].StartsWith(ArgLanguage, StringComparison.OrdinalIgnoreCase) &&
                        args[i].Length > ArgLanguage.Length)
                        return args[i].Substring(ArgLanguage.Length).Trim().ToLowerInvariant();
                }
                // Without a usable --lang= argument, the UI culture's two-letter ISO name decides,
                // lower-cased for the exact-match switch. Regional variants collapse to their
                // language here: de-AT and de-CH both give "de", and pt-BR and pt-PT both give
                // "pt". A culture with no table, such as English or Japanese, ends in English text
                // through the constructor.
                return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLowerInvariant();
            }
            catch
            {
                // Fallback for any failure above. Returning "en" makes the constructor skip the
                // table lookup entirely and set Language to "en".
                return "en";
            }
        }

        /// <summary>
        /// Returns a raw template without filling placeholders, so text read this way still
        /// contains {0} if the entry has one; the params overload is needed for those entries. A
        /// call with only an id binds to this overload rather than the params one, because C#
        /// prefers the candidate that needs no expanded params array.
        /// </summary>
        public static string Get(T id)
        {
            // The translation wins only if the table has the id and its text is non-empty; an
            // empty string in a table counts as untranslated. For example, if a table mapped
            // Cancel to "", this check fails and the English "Cancel" is returned instead.
            if (Current.TryGetValue(id, out var text) && !string.IsNullOrEmpty(text)) return text;
            // Second tier: the English entry, returned even if it is empty, since no emptiness
            // test is made here. If English lacks the id too, the result is id.ToString(), so a
            // missing entry appears as that text and does not raise an exception. When Current is
            // English, this line repeats the same lookup on the same table.
            return English.TryGetValue(id, out text) ? text : id.ToString();
        }

        /// <summary>
        /// Fills a template with string.Format. Arguments are positional: {0} takes args[0] and {1}
        /// takes args[1] wherever they appear in the translation. For example, with the German
        /// table Get(T.Install, "Foo", "2.1") gives "Foo v2.1 installieren", while English gives
        /// "Install Foo v2.1".
        /// </summary>
        public static string Get(T id, params object[] args)
        {
            // Uses the same tiered lookup as Get(id), so the template may come from Current, from
            // English, or be id.ToString().
            var template = Get(id);
            // A format error from the chosen template is caught here so the caller still receives
            // text, rebuilt from the English template for the same id.
            try
            {
                // string.Format without a provider uses the current culture, so numeric arguments
                // such as the code in ErrRemovalFailed follow the user's culture even when the
                // text is English. Arguments beyond the highest placeholder are ignored. A stray
                // brace, as in "Install {0", throws FormatException, and so does a placeholder
                // index with no matching argument.
                return string.Format(template, args);
            }
            catch (FormatException)
            {
                // Retries with the English entry for the same id, so a translation with a broken
                // brace still produces the message in English. English[id] uses the indexer, not
                // TryGetValue, so unlike Get(id) this path depends on the id being in the English
                // table. Because the retry sits outside the try, a format exception raised here
                // reaches the caller.
                return string.Format(English[id], args);
            }
        }

        /// <summary>
        /// Maps an exact lower-case code to a newly built table, or to null when there is none;
        /// DetectLanguage lower-cases codes before they get here. Each per-language method creates
        /// a new dictionary on every call, so only the table for the requested language is ever
        /// built, and in this class only once, from the static constructor.
        /// </summary>
        private static Dictionary<T, string> GetTranslation(string code)
        {
            // A plain string switch: ordinal and case-sensitive, with no trimming or region
            // handling, so "DE" and "de-at" both fall through to default. Its case list must match
            // TranslatedLanguages.
            switch (code)
            {
                // Bulgarian table. Its PreviousRemove is a single literal where English joins two,
                // which yields the same kind of string. StatusStartMenu wraps the menu name in the
                // typographic quotes „ and “, which need no escaping in a C# literal, unlike a
                // plain double quote.
                case "bg": return Bg();
                // Czech table. AndMore places the count in parentheses, "... a další ({0})", so
                // Get(T.AndMore, 3) yields "... a další (3)". The position of {0} differs from
                // English, but the index is the same, which is all string.Format needs.
                case "cs": return Cs();
                // Danish table. PreviousRemove keeps both placeholders in the English order, {0}
                // then v{1}, in mid-sentence. CloseAndRetry puts a comma after {0}, which
                // string.Format treats as plain text.
                case "da": return Da();
                // German table. Here the placeholders lead the sentence, as in WindowTitle "{0}
                // installieren" and Upgrade "{0} auf v{1} aktualisieren"; Get(T.Upgrade, "Foo",
                // "3.0") yields "Foo auf v3.0 aktualisieren". Letters such as ß and umlauts are
                // stored in the literals as they are.
                case "de": return De();
                // Greek table, written in Greek script. string.Format interprets only the {0} and
                // {1} markers, so the script has no effect on formatting. PrerequisiteManual
                // starts with "{0}:", so the name heads the sentence.
                case "el": return El();
                // Spanish table. UninstallConfirm and Completed open with the inverted marks ¿ and
                // ¡. ErrNoConfig separates its two parts with a colon where English uses " - ".
                // None of this touches the placeholders, which keep the English indices.
                case "es": return Es();
                // Estonian table. WindowTitle puts the name first, "{0} installimine", while
                // Install and Upgrade keep the English order of {0} before v{1}.
                case "et": return Et();
                // Finnish table. PreviousRemove places both placeholders in mid-sentence, "ennen
                // kuin {0} v{1} asennetaan", and Get fills them by index exactly as for English.
                case "fi": return Fi();
                // French table. It puts a space before colons and exclamation marks, as in "Échec
                // de l'installation :" and "Installation terminée !". Its apostrophes are plain
                // single quotes, which need no escaping inside a C# double-quoted string.
                case "fr": return Fr();
                // Irish table. Apostrophes such as those in "D'fhéadfadh" and "B'fhéidir" are
                // ordinary characters in the literals. AndMore places the count before the final
                // word, "... agus {0} eile".
                case "ga": return Ga();
                // Croatian table. AndMore puts the count last, "... i još {0}", so Get(T.AndMore,
                // 5) gives "... i još 5".
                case "hr": return Hr();
                // Hungarian table. Several entries put a placeholder after a colon, such as
                // Upgrade "{0} frissítése erre: v{1}" and ErrRemovalFailed "(kód: {1})". For
                // example, Get(T.ErrRemovalFailed, "Foo", 2) gives "A korábbi telepítést (Foo) nem
                // sikerült eltávolítani (kód: 2)."
                case "hu": return Hu();
                // Italian table. UninstallConfirm is the short form "Disinstallare {0}?" and
                // AndMore reads "... e altri {0}". Apostrophes, as in "dell'amministratore", need
                // no escaping.
                case "it": return It();
                // Lithuanian table. Like the Bulgarian one, StatusStartMenu quotes the menu name
                // with „ and “. WindowTitle puts the name first, "{0} diegimas".
                case "lt": return Lt();
                // Latvian table. WindowTitle puts the name first, "{0} instalēšana", while
                // PreviousRemove keeps {0} before v{1} as in English.
                case "lv": return Lv();
                // Maltese table. Apostrophes such as those in "ta'" and "erġa'" are ordinary
                // characters in the literals. AndMore reads "... u {0} oħra".
                case "mt": return Mt();
                // Dutch table. WindowTitle, Install and Run lead with the name, as in "{0} v{1}
                // installeren". UninstallDone keeps the English shape, "{0} is verwijderd."
                case "nl": return Nl();
                // Polish table. AndMore reads "... i {0} więcej", so Get(T.AndMore, 12) gives "...
                // i 12 więcej".
                case "pl": return Pl();
                // Portuguese table, reached by every culture whose two-letter name is pt, so pt-BR
                // and pt-PT users see the same wording. A --lang=pt-br argument does not reach it,
                // because the switch matches only the bare code; that argument falls back to
                // English.
                case "pt": return Pt();
                // Romanian table. PrerequisiteManual places the name in mid-sentence, "Este
                // posibil ca {0} să nu funcționeze...", and string.Format fills it by index
                // wherever it sits.
                case "ro": return Ro();
                // Slovak table. As in the Czech table, AndMore puts the count in parentheses, "...
                // a ďalšie ({0})".
                case "sk": return Sk();
                // Slovenian table. AndMore reads "... in še {0}", and ErrRemovalFailed ends with
                // "(koda {1})", keeping the English argument indices.
                case "sl": return Sl();
                // Swedish table, the last entry in both the switch and TranslatedLanguages.
                // UninstallDone keeps the English shape, "{0} har avinstallerats.", and AndMore
                // reads "... och {0} till".
                case "sv": return Sv();
                // Any other code yields null, which the constructor turns into the English table
                // with Language set to "en". This covers "en" (which the constructor filters out
                // first), an empty string, a regional code such as "pt-br", and any unsupported
                // language.
                default: return null;
            }
        }

        // Bulgarian.
        private static Dictionary<T, string> Bg() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Инсталиране на {0}",
            [T.Install] = "Инсталиране на {0} v{1}",
            [T.Upgrade] = "Обновяване на {0} до v{1}",
            [T.Uninstall] = "Деинсталиране на {0}",
            [T.Cancel] = "Отказ",
            [T.Exit] = "Изход",
            [T.Run] = "Стартиране на {0}",
            [T.AllUsers] = "Инсталиране за всички потребители на този компютър (изисква администратор)",
            [T.Error] = "Грешка",
            [T.InstallFailed] = "Инсталирането е неуспешно:",
            [T.UninstallFailed] = "Деинсталирането е неуспешно:",
            [T.Completed] = "Инсталирането завърши!",
            [T.WaitingForAdmin] = "Изчакване на одобрение от администратор...",
            [T.FilesInUseTitle] = "Файловете се използват",
            [T.FilesInUse] = "Следните файлове се използват:",
            [T.AndMore] = "... и още {0}",
            [T.CloseAndRetry] = "Моля, затворете {0} и опитайте отново.",
            [T.PreviousTitle] = "Предишна инсталация",
            [T.PreviousFound] = "Открита е предишна инсталация:",
            [T.PreviousRemove] = "Тя ще бъде премахната преди инсталирането на {0} v{1}. Вашите данни няма да бъдат засегнати. Може да е необходимо одобрение от администратор.",
            [T.UninstallTitle] = "Деинсталиране",
            [T.UninstallConfirm] = "Искате ли да деинсталирате {0}?",
            [T.Uninstalling] = "Деинсталиране...",
            [T.UninstallDone] = "{0}: деинсталирането завърши.",
            [T.CompleteTitle] = "Готово",
            [T.StatusLocked] = "Проверка за заключени файлове...",
            [T.StatusExisting] = "Проверка за съществуваща инсталация...",
            [T.StatusFolder] = "Създаване на папка за инсталиране...",
            [T.StatusExtract] = "Извличане на файлове...",
            [T.StatusDesktop] = "Създаване на пряк път на работния плот...",
            [T.StatusStartMenu] = "Създаване на пряк път в менюто „Старт“...",
            [T.StatusRegister] = "Регистриране на приложението...",
            [T.StatusAssoc] = "Регистриране на файлови асоциации...",
            [T.StatusPath] = "Добавяне към PATH...",
            [T.StatusUninstaller] = "Създаване на програма за деинсталиране...",
            [T.StatusRemovingPrevious] = "Премахване на предишната инсталация {0}...",
            [T.StatusRemovingVersion] = "Премахване на предишната версия {0}...",
            [T.ErrRemovalFailed] = "Предишната инсталация ({0}) не можа да бъде премахната (код {1}).",
            [T.ErrUninstallerNotFinished] = "Деинсталирането не завърши.",
            [T.ErrNoConfig] = "Деинсталирането не е възможно - конфигурацията не е намерена.",
            [T.AlsoInstall] = "Инсталиране също на: {0} (изисква администратор)",
            [T.StatusPrerequisite] = "Инсталиране: {0}...",
            [T.PrerequisiteFailed] = "Следните компоненти не можаха да бъдат инсталирани:",
            [T.PrerequisiteManual] = "{0} може да не работи правилно, докато не бъдат инсталирани."
        };

        // Czech.
        private static Dictionary<T, string> Cs() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Instalace {0}",
            [T.Install] = "Instalovat {0} v{1}",
            [T.Upgrade] = "Aktualizovat {0} na v{1}",
            [T.Uninstall] = "Odinstalovat {0}",
            [T.Cancel] = "Zrušit",
            [T.Exit] = "Konec",
            [T.Run] = "Spustit {0}",
            [T.AllUsers] = "Instalovat pro všechny uživatele tohoto počítače (vyžaduje správce)",
            [T.Error] = "Chyba",
            [T.InstallFailed] = "Instalace se nezdařila:",
            [T.UninstallFailed] = "Odinstalace se nezdařila:",
            [T.Completed] = "Instalace dokončena!",
            [T.WaitingForAdmin] = "Čeká se na schválení správcem...",
            [T.FilesInUseTitle] = "Soubory se používají",
            [T.FilesInUse] = "Tyto soubory se právě používají:",
            [T.AndMore] = "... a další ({0})",
            [T.CloseAndRetry] = "Zavřete prosím {0} a zkuste to znovu.",
            [T.PreviousTitle] = "Předchozí instalace",
            [T.PreviousFound] = "Byla nalezena předchozí instalace:",
            [T.PreviousRemove] = "Před instalací {0} v{1} bude odebrána. Vašich dat se to nedotkne. Může být potřeba schválení správcem.",
            [T.UninstallTitle] = "Odinstalace",
            [T.UninstallConfirm] = "Chcete odinstalovat {0}?",
            [T.Uninstalling] = "Odinstalace...",
            [T.UninstallDone] = "{0}: odinstalace dokončena.",
            [T.CompleteTitle] = "Hotovo",
            [T.StatusLocked] = "Kontrola zamčených souborů...",
            [T.StatusExisting] = "Kontrola stávající instalace...",
            [T.StatusFolder] = "Vytváření instalační složky...",
            [T.StatusExtract] = "Rozbalování souborů...",
            [T.StatusDesktop] = "Vytváření zástupce na ploše...",
            [T.StatusStartMenu] = "Vytváření zástupce v nabídce Start...",
            [T.StatusRegister] = "Registrace aplikace...",
            [T.StatusAssoc] = "Registrace přípon souborů...",
            [T.StatusPath] = "Přidávání do PATH...",
            [T.StatusUninstaller] = "Vytváření odinstalátoru...",
            [T.StatusRemovingPrevious] = "Odebírání předchozí instalace {0}...",
            [T.StatusRemovingVersion] = "Odebírání předchozí verze {0}...",
            [T.ErrRemovalFailed] = "Předchozí instalaci ({0}) se nepodařilo odebrat (kód {1}).",
            [T.ErrUninstallerNotFinished] = "Odinstalace nebyla dokončena.",
            [T.ErrNoConfig] = "Nelze odinstalovat - konfigurace nebyla nalezena.",
            [T.AlsoInstall] = "Nainstalovat také: {0} (vyžaduje správce)",
            [T.StatusPrerequisite] = "Instaluje se: {0}...",
            [T.PrerequisiteFailed] = "Tyto součásti se nepodařilo nainstalovat:",
            [T.PrerequisiteManual] = "{0} nemusí pracovat správně, dokud nebudou nainstalovány."
        };

        // Danish.
        private static Dictionary<T, string> Da() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Installer {0}",
            [T.Install] = "Installer {0} v{1}",
            [T.Upgrade] = "Opgrader {0} til v{1}",
            [T.Uninstall] = "Afinstaller {0}",
            [T.Cancel] = "Annuller",
            [T.Exit] = "Afslut",
            [T.Run] = "Start {0}",
            [T.AllUsers] = "Installer for alle brugere af denne computer (kræver administrator)",
            [T.Error] = "Fejl",
            [T.InstallFailed] = "Installationen mislykkedes:",
            [T.UninstallFailed] = "Afinstallationen mislykkedes:",
            [T.Completed] = "Installationen er fuldført!",
            [T.WaitingForAdmin] = "Venter på godkendelse fra administrator...",
            [T.FilesInUseTitle] = "Filer i brug",
            [T.FilesInUse] = "Følgende filer er i brug:",
            [T.AndMore] = "... og {0} mere",
            [T.CloseAndRetry] = "Luk {0}, og prøv igen.",
            [T.PreviousTitle] = "Tidligere installation",
            [T.PreviousFound] = "Der blev fundet en tidligere installation:",
            [T.PreviousRemove] = "Den fjernes, før {0} v{1} installeres. Dine data påvirkes ikke. Godkendelse fra administrator kan være nødvendig.",
            [T.UninstallTitle] = "Afinstaller",
            [T.UninstallConfirm] = "Vil du afinstallere {0}?",
            [T.Uninstalling] = "Afinstallerer...",
            [T.UninstallDone] = "{0} er blevet afinstalleret.",
            [T.CompleteTitle] = "Fuldført",
            [T.StatusLocked] = "Kontrollerer låste filer...",
            [T.StatusExisting] = "Kontrollerer eksisterende installation...",
            [T.StatusFolder] = "Opretter installationsmappe...",
            [T.StatusExtract] = "Udpakker filer...",
            [T.StatusDesktop] = "Opretter genvej på skrivebordet...",
            [T.StatusStartMenu] = "Opretter genvej i menuen Start...",
            [T.StatusRegister] = "Registrerer programmet...",
            [T.StatusAssoc] = "Registrerer filtilknytninger...",
            [T.StatusPath] = "Føjer til PATH...",
            [T.StatusUninstaller] = "Opretter afinstallationsprogram...",
            [T.StatusRemovingPrevious] = "Fjerner tidligere installation {0}...",
            [T.StatusRemovingVersion] = "Fjerner tidligere version {0}...",
            [T.ErrRemovalFailed] = "Den tidligere installation ({0}) kunne ikke fjernes (kode {1}).",
            [T.ErrUninstallerNotFinished] = "Afinstallationen blev ikke fuldført.",
            [T.ErrNoConfig] = "Kan ikke afinstallere - konfigurationen blev ikke fundet.",
            [T.AlsoInstall] = "Installer også: {0} (kræver administrator)",
            [T.StatusPrerequisite] = "Installerer: {0}...",
            [T.PrerequisiteFailed] = "Følgende komponenter kunne ikke installeres:",
            [T.PrerequisiteManual] = "{0} fungerer muligvis ikke korrekt, før de er installeret."
        };

        // German.
        private static Dictionary<T, string> De() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "{0} installieren",
            [T.Install] = "{0} v{1} installieren",
            [T.Upgrade] = "{0} auf v{1} aktualisieren",
            [T.Uninstall] = "{0} deinstallieren",
            [T.Cancel] = "Abbrechen",
            [T.Exit] = "Beenden",
            [T.Run] = "{0} starten",
            [T.AllUsers] = "Für alle Benutzer dieses Computers installieren (Administrator erforderlich)",
            [T.Error] = "Fehler",
            [T.InstallFailed] = "Installation fehlgeschlagen:",
            [T.UninstallFailed] = "Deinstallation fehlgeschlagen:",
            [T.Completed] = "Installation abgeschlossen!",
            [T.WaitingForAdmin] = "Warten auf Zustimmung des Administrators...",
            [T.FilesInUseTitle] = "Dateien in Verwendung",
            [T.FilesInUse] = "Die folgenden Dateien werden gerade verwendet:",
            [T.AndMore] = "... und {0} weitere",
            [T.CloseAndRetry] = "Bitte schließen Sie {0} und versuchen Sie es erneut.",
            [T.PreviousTitle] = "Vorherige Installation",
            [T.PreviousFound] = "Eine vorherige Installation wurde gefunden:",
            [T.PreviousRemove] = "Sie wird entfernt, bevor {0} v{1} installiert wird. Ihre Daten bleiben erhalten. Möglicherweise ist die Zustimmung des Administrators erforderlich.",
            [T.UninstallTitle] = "Deinstallieren",
            [T.UninstallConfirm] = "Möchten Sie {0} deinstallieren?",
            [T.Uninstalling] = "Deinstallation läuft...",
            [T.UninstallDone] = "{0} wurde deinstalliert.",
            [T.CompleteTitle] = "Fertig",
            [T.StatusLocked] = "Gesperrte Dateien werden geprüft...",
            [T.StatusExisting] = "Vorhandene Installation wird geprüft...",
            [T.StatusFolder] = "Installationsordner wird erstellt...",
            [T.StatusExtract] = "Dateien werden entpackt...",
            [T.StatusDesktop] = "Desktopverknüpfung wird erstellt...",
            [T.StatusStartMenu] = "Verknüpfung im Startmenü wird erstellt...",
            [T.StatusRegister] = "Anwendung wird registriert...",
            [T.StatusAssoc] = "Dateizuordnungen werden registriert...",
            [T.StatusPath] = "Zu PATH wird hinzugefügt...",
            [T.StatusUninstaller] = "Deinstallationsprogramm wird erstellt...",
            [T.StatusRemovingPrevious] = "Vorherige Installation {0} wird entfernt...",
            [T.StatusRemovingVersion] = "Vorherige Version {0} wird entfernt...",
            [T.ErrRemovalFailed] = "Die vorherige Installation ({0}) konnte nicht entfernt werden (Code {1}).",
            [T.ErrUninstallerNotFinished] = "Die Deinstallation wurde nicht abgeschlossen.",
            [T.ErrNoConfig] = "Deinstallation nicht möglich - Konfiguration nicht gefunden.",
            [T.AlsoInstall] = "Auch installieren: {0} (Administrator erforderlich)",
            [T.StatusPrerequisite] = "Installation: {0}...",
            [T.PrerequisiteFailed] = "Die folgenden Komponenten konnten nicht installiert werden:",
            [T.PrerequisiteManual] = "{0} funktioniert möglicherweise nicht richtig, bis sie installiert sind."
        };

        // Greek.
        private static Dictionary<T, string> El() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Εγκατάσταση {0}",
            [T.Install] = "Εγκατάσταση {0} v{1}",
            [T.Upgrade] = "Αναβάθμιση {0} σε v{1}",
            [T.Uninstall] = "Απεγκατάσταση {0}",
            [T.Cancel] = "Άκυρο",
            [T.Exit] = "Έξοδος",
            [T.Run] = "Εκκίνηση {0}",
            [T.AllUsers] = "Εγκατάσταση για όλους τους χρήστες αυτού του υπολογιστή (απαιτείται διαχειριστής)",
            [T.Error] = "Σφάλμα",
            [T.InstallFailed] = "Η εγκατάσταση απέτυχε:",
            [T.UninstallFailed] = "Η απεγκατάσταση απέτυχε:",
            [T.Completed] = "Η εγκατάσταση ολοκληρώθηκε!",
            [T.WaitingForAdmin] = "Αναμονή για έγκριση διαχειριστή...",
            [T.FilesInUseTitle] = "Αρχεία σε χρήση",
            [T.FilesInUse] = "Τα παρακάτω αρχεία χρησιμοποιούνται:",
            [T.AndMore] = "... και {0} ακόμη",
            [T.CloseAndRetry] = "Κλείστε το {0} και δοκιμάστε ξανά.",
            [T.PreviousTitle] = "Προηγούμενη εγκατάσταση",
            [T.PreviousFound] = "Βρέθηκε προηγούμενη εγκατάσταση:",
            [T.PreviousRemove] = "Θα καταργηθεί πριν από την εγκατάσταση του {0} v{1}. Τα δεδομένα σας δεν επηρεάζονται. Ενδέχεται να απαιτείται έγκριση διαχειριστή.",
            [T.UninstallTitle] = "Απεγκατάσταση",
            [T.UninstallConfirm] = "Θέλετε να απεγκαταστήσετε το {0};",
            [T.Uninstalling] = "Απεγκατάσταση...",
            [T.UninstallDone] = "{0}: η απεγκατάσταση ολοκληρώθηκε.",
            [T.CompleteTitle] = "Ολοκληρώθηκε",
            [T.StatusLocked] = "Έλεγχος για κλειδωμένα αρχεία...",
            [T.StatusExisting] = "Έλεγχος για υπάρχουσα εγκατάσταση...",
            [T.StatusFolder] = "Δημιουργία φακέλου εγκατάστασης...",
            [T.StatusExtract] = "Εξαγωγή αρχείων...",
            [T.StatusDesktop] = "Δημιουργία συντόμευσης στην επιφάνεια εργασίας...",
            [T.StatusStartMenu] = "Δημιουργία συντόμευσης στο μενού Έναρξη...",
            [T.StatusRegister] = "Καταχώριση εφαρμογής...",
            [T.StatusAssoc] = "Καταχώριση συσχετίσεων αρχείων...",
            [T.StatusPath] = "Προσθήκη στο PATH...",
            [T.StatusUninstaller] = "Δημιουργία προγράμματος απεγκατάστασης...",
            [T.StatusRemovingPrevious] = "Κατάργηση προηγούμενης εγκατάστασης {0}...",
            [T.StatusRemovingVersion] = "Κατάργηση προηγούμενης έκδοσης {0}...",
            [T.ErrRemovalFailed] = "Δεν ήταν δυνατή η κατάργηση της προηγούμενης εγκατάστασης ({0}) (κωδικός {1}).",
            [T.ErrUninstallerNotFinished] = "Η απεγκατάσταση δεν ολοκληρώθηκε.",
            [T.ErrNoConfig] = "Δεν είναι δυνατή η απεγκατάσταση - η ρύθμιση παραμέτρων δεν βρέθηκε.",
            [T.AlsoInstall] = "Εγκατάσταση επίσης: {0} (απαιτείται διαχειριστής)",
            [T.StatusPrerequisite] = "Εγκατάσταση: {0}...",
            [T.PrerequisiteFailed] = "Δεν ήταν δυνατή η εγκατάσταση των παρακάτω στοιχείων:",
            [T.PrerequisiteManual] = "{0}: ενδέχεται να μη λειτουργεί σωστά μέχρι να εγκατασταθούν."
        };

        // Spanish.
        private static Dictionary<T, string> Es() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Instalar {0}",
            [T.Install] = "Instalar {0} v{1}",
            [T.Upgrade] = "Actualizar {0} a v{1}",
            [T.Uninstall] = "Desinstalar {0}",
            [T.Cancel] = "Cancelar",
            [T.Exit] = "Salir",
            [T.Run] = "Iniciar {0}",
            [T.AllUsers] = "Instalar para todos los usuarios de este equipo (requiere administrador)",
            [T.Error] = "Error",
            [T.InstallFailed] = "Error en la instalación:",
            [T.UninstallFailed] = "Error en la desinstalación:",
            [T.Completed] = "¡Instalación completada!",
            [T.WaitingForAdmin] = "Esperando la aprobación del administrador...",
            [T.FilesInUseTitle] = "Archivos en uso",
            [T.FilesInUse] = "Los siguientes archivos están en uso:",
            [T.AndMore] = "... y {0} más",
            [T.CloseAndRetry] = "Cierre {0} e inténtelo de nuevo.",
            [T.PreviousTitle] = "Instalación anterior",
            [T.PreviousFound] = "Se ha encontrado una instalación anterior:",
            [T.PreviousRemove] = "Se quitará antes de instalar {0} v{1}. Sus datos no se verán afectados. Puede ser necesaria la aprobación del administrador.",
            [T.UninstallTitle] = "Desinstalar",
            [T.UninstallConfirm] = "¿Desea desinstalar {0}?",
            [T.Uninstalling] = "Desinstalando...",
            [T.UninstallDone] = "{0}: desinstalación completada.",
            [T.CompleteTitle] = "Completado",
            [T.StatusLocked] = "Comprobando archivos bloqueados...",
            [T.StatusExisting] = "Comprobando la instalación existente...",
            [T.StatusFolder] = "Creando la carpeta de instalación...",
            [T.StatusExtract] = "Extrayendo archivos...",
            [T.StatusDesktop] = "Creando acceso directo en el escritorio...",
            [T.StatusStartMenu] = "Creando acceso directo en el menú Inicio...",
            [T.StatusRegister] = "Registrando la aplicación...",
            [T.StatusAssoc] = "Registrando asociaciones de archivos...",
            [T.StatusPath] = "Agregando a PATH...",
            [T.StatusUninstaller] = "Creando el desinstalador...",
            [T.StatusRemovingPrevious] = "Quitando la instalación anterior {0}...",
            [T.StatusRemovingVersion] = "Quitando la versión anterior {0}...",
            [T.ErrRemovalFailed] = "No se pudo quitar la instalación anterior ({0}) (código {1}).",
            [T.ErrUninstallerNotFinished] = "La desinstalación no ha finalizado.",
            [T.ErrNoConfig] = "No se puede desinstalar: no se encontró la configuración.",
            [T.AlsoInstall] = "Instalar también: {0} (requiere administrador)",
            [T.StatusPrerequisite] = "Instalando: {0}...",
            [T.PrerequisiteFailed] = "No se pudieron instalar los siguientes componentes:",
            [T.PrerequisiteManual] = "Es posible que {0} no funcione correctamente hasta que se instalen."
        };

        // Estonian.
        private static Dictionary<T, string> Et() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "{0} installimine",
            [T.Install] = "Installi {0} v{1}",
            [T.Upgrade] = "Uuenda {0} versioonile v{1}",
            [T.Uninstall] = "Desinstalli {0}",
            [T.Cancel] = "Loobu",
            [T.Exit] = "Välju",
            [T.Run] = "Käivita {0}",
            [T.AllUsers] = "Installi kõigile selle arvuti kasutajatele (vajalik administraator)",
            [T.Error] = "Tõrge",
            [T.InstallFailed] = "Installimine nurjus:",
            [T.UninstallFailed] = "Desinstallimine nurjus:",
            [T.Completed] = "Installimine on lõpule viidud!",
            [T.WaitingForAdmin] = "Administraatori kinnituse ootamine...",
            [T.FilesInUseTitle] = "Failid on kasutusel",
            [T.FilesInUse] = "Järgmised failid on kasutusel:",
            [T.AndMore] = "... ja veel {0}",
            [T.CloseAndRetry] = "Sulgege {0} ja proovige uuesti.",
            [T.PreviousTitle] = "Varasem install",
            [T.PreviousFound] = "Leiti varasem install:",
            [T.PreviousRemove] = "See eemaldatakse enne {0} v{1} installimist. Teie andmeid see ei mõjuta. Vajalik võib olla administraatori kinnitus.",
            [T.UninstallTitle] = "Desinstallimine",
            [T.UninstallConfirm] = "Kas soovite desinstallida {0}?",
            [T.Uninstalling] = "Desinstallimine...",
            [T.UninstallDone] = "{0}: desinstallimine on lõpule viidud.",
            [T.CompleteTitle] = "Valmis",
            [T.StatusLocked] = "Lukustatud failide kontrollimine...",
            [T.StatusExisting] = "Olemasoleva installi kontrollimine...",
            [T.StatusFolder] = "Installikausta loomine...",
            [T.StatusExtract] = "Failide lahtipakkimine...",
            [T.StatusDesktop] = "Töölaua otsetee loomine...",
            [T.StatusStartMenu] = "Menüü Start otsetee loomine...",
            [T.StatusRegister] = "Rakenduse registreerimine...",
            [T.StatusAssoc] = "Failiseoste registreerimine...",
            [T.StatusPath] = "Lisamine muutujasse PATH...",
            [T.StatusUninstaller] = "Desinstalliprogrammi loomine...",
            [T.StatusRemovingPrevious] = "Varasema installi {0} eemaldamine...",
            [T.StatusRemovingVersion] = "Varasema versiooni {0} eemaldamine...",
            [T.ErrRemovalFailed] = "Varasemat installi ({0}) ei õnnestunud eemaldada (kood {1}).",
            [T.ErrUninstallerNotFinished] = "Desinstallimist ei viidud lõpule.",
            [T.ErrNoConfig] = "Desinstallimine pole võimalik - konfiguratsiooni ei leitud.",
            [T.AlsoInstall] = "Paigalda ka: {0} (vajalik administraator)",
            [T.StatusPrerequisite] = "Paigaldamine: {0}...",
            [T.PrerequisiteFailed] = "Järgmisi komponente ei õnnestunud paigaldada:",
            [T.PrerequisiteManual] = "{0} ei pruugi korralikult töötada enne, kui need on paigaldatud."
        };

        // Finnish.
        private static Dictionary<T, string> Fi() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Asenna {0}",
            [T.Install] = "Asenna {0} v{1}",
            [T.Upgrade] = "Päivitä {0} versioon v{1}",
            [T.Uninstall] = "Poista {0}",
            [T.Cancel] = "Peruuta",
            [T.Exit] = "Lopeta",
            [T.Run] = "Käynnistä {0}",
            [T.AllUsers] = "Asenna kaikille tämän tietokoneen käyttäjille (vaatii järjestelmänvalvojan)",
            [T.Error] = "Virhe",
            [T.InstallFailed] = "Asennus epäonnistui:",
            [T.UninstallFailed] = "Asennuksen poisto epäonnistui:",
            [T.Completed] = "Asennus on valmis!",
            [T.WaitingForAdmin] = "Odotetaan järjestelmänvalvojan hyväksyntää...",
            [T.FilesInUseTitle] = "Tiedostot käytössä",
            [T.FilesInUse] = "Seuraavat tiedostot ovat käytössä:",
            [T.AndMore] = "... ja {0} muuta",
            [T.CloseAndRetry] = "Sulje {0} ja yritä uudelleen.",
            [T.PreviousTitle] = "Aiempi asennus",
            [T.PreviousFound] = "Aiempi asennus löytyi:",
            [T.PreviousRemove] = "Se poistetaan ennen kuin {0} v{1} asennetaan. Tietoihisi ei kosketa. Järjestelmänvalvojan hyväksyntä voi olla tarpeen.",
            [T.UninstallTitle] = "Asennuksen poisto",
            [T.UninstallConfirm] = "Haluatko poistaa sovelluksen {0}?",
            [T.Uninstalling] = "Poistetaan asennusta...",
            [T.UninstallDone] = "{0}: asennus on poistettu.",
            [T.CompleteTitle] = "Valmis",
            [T.StatusLocked] = "Tarkistetaan lukittuja tiedostoja...",
            [T.StatusExisting] = "Tarkistetaan aiempaa asennusta...",
            [T.StatusFolder] = "Luodaan asennuskansiota...",
            [T.StatusExtract] = "Puretaan tiedostoja...",
            [T.StatusDesktop] = "Luodaan työpöydän pikakuvaketta...",
            [T.StatusStartMenu] = "Luodaan Käynnistä-valikon pikakuvaketta...",
            [T.StatusRegister] = "Rekisteröidään sovellusta...",
            [T.StatusAssoc] = "Rekisteröidään tiedostokytkentöjä...",
            [T.StatusPath] = "Lisätään PATH-muuttujaan...",
            [T.StatusUninstaller] = "Luodaan asennuksen poisto-ohjelmaa...",
            [T.StatusRemovingPrevious] = "Poistetaan aiempaa asennusta {0}...",
            [T.StatusRemovingVersion] = "Poistetaan aiempaa versiota {0}...",
            [T.ErrRemovalFailed] = "Aiempaa asennusta ({0}) ei voitu poistaa (koodi {1}).",
            [T.ErrUninstallerNotFinished] = "Asennuksen poisto ei valmistunut.",
            [T.ErrNoConfig] = "Asennusta ei voi poistaa - määrityksiä ei löytynyt.",
            [T.AlsoInstall] = "Asenna myös: {0} (vaatii järjestelmänvalvojan)",
            [T.StatusPrerequisite] = "Asennetaan: {0}...",
            [T.PrerequisiteFailed] = "Seuraavia osia ei voitu asentaa:",
            [T.PrerequisiteManual] = "{0} ei ehkä toimi oikein, ennen kuin ne on asennettu."
        };

        // French.
        private static Dictionary<T, string> Fr() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Installer {0}",
            [T.Install] = "Installer {0} v{1}",
            [T.Upgrade] = "Mettre à jour {0} vers v{1}",
            [T.Uninstall] = "Désinstaller {0}",
            [T.Cancel] = "Annuler",
            [T.Exit] = "Quitter",
            [T.Run] = "Lancer {0}",
            [T.AllUsers] = "Installer pour tous les utilisateurs de cet ordinateur (administrateur requis)",
            [T.Error] = "Erreur",
            [T.InstallFailed] = "Échec de l'installation :",
            [T.UninstallFailed] = "Échec de la désinstallation :",
            [T.Completed] = "Installation terminée !",
            [T.WaitingForAdmin] = "En attente de l'approbation de l'administrateur...",
            [T.FilesInUseTitle] = "Fichiers en cours d'utilisation",
            [T.FilesInUse] = "Les fichiers suivants sont en cours d'utilisation :",
            [T.AndMore] = "... et {0} de plus",
            [T.CloseAndRetry] = "Veuillez fermer {0} et réessayer.",
            [T.PreviousTitle] = "Installation précédente",
            [T.PreviousFound] = "Une installation précédente a été trouvée :",
            [T.PreviousRemove] = "Elle sera supprimée avant l'installation de {0} v{1}. Vos données ne sont pas concernées. L'approbation de l'administrateur peut être nécessaire.",
            [T.UninstallTitle] = "Désinstaller",
            [T.UninstallConfirm] = "Voulez-vous désinstaller {0} ?",
            [T.Uninstalling] = "Désinstallation...",
            [T.UninstallDone] = "{0} : désinstallation terminée.",
            [T.CompleteTitle] = "Terminé",
            [T.StatusLocked] = "Recherche de fichiers verrouillés...",
            [T.StatusExisting] = "Recherche d'une installation existante...",
            [T.StatusFolder] = "Création du dossier d'installation...",
            [T.StatusExtract] = "Extraction des fichiers...",
            [T.StatusDesktop] = "Création du raccourci sur le bureau...",
            [T.StatusStartMenu] = "Création du raccourci dans le menu Démarrer...",
            [T.StatusRegister] = "Enregistrement de l'application...",
            [T.StatusAssoc] = "Enregistrement des associations de fichiers...",
            [T.StatusPath] = "Ajout à PATH...",
            [T.StatusUninstaller] = "Création du programme de désinstallation...",
            [T.StatusRemovingPrevious] = "Suppression de l'installation précédente {0}...",
            [T.StatusRemovingVersion] = "Suppression de la version précédente {0}...",
            [T.ErrRemovalFailed] = "Impossible de supprimer l'installation précédente ({0}) (code {1}).",
            [T.ErrUninstallerNotFinished] = "La désinstallation ne s'est pas terminée.",
            [T.ErrNoConfig] = "Désinstallation impossible : configuration introuvable.",
            [T.AlsoInstall] = "Installer aussi : {0} (administrateur requis)",
            [T.StatusPrerequisite] = "Installation : {0}...",
            [T.PrerequisiteFailed] = "Les composants suivants n'ont pas pu être installés :",
            [T.PrerequisiteManual] = "{0} risque de ne pas fonctionner correctement tant qu'ils ne sont pas installés."
        };

        // Irish.
        private static Dictionary<T, string> Ga() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Suiteáil {0}",
            [T.Install] = "Suiteáil {0} v{1}",
            [T.Upgrade] = "Uasghrádaigh {0} go v{1}",
            [T.Uninstall] = "Díshuiteáil {0}",
            [T.Cancel] = "Cealaigh",
            [T.Exit] = "Scoir",
            [T.Run] = "Rith {0}",
            [T.AllUsers] = "Suiteáil do gach úsáideoir ar an ríomhaire seo (riarthóir de dhíth)",
            [T.Error] = "Earráid",
            [T.InstallFailed] = "Theip ar an tsuiteáil:",
            [T.UninstallFailed] = "Theip ar an díshuiteáil:",
            [T.Completed] = "Tá an tsuiteáil críochnaithe!",
            [T.WaitingForAdmin] = "Ag fanacht le cead ón riarthóir...",
            [T.FilesInUseTitle] = "Comhaid in úsáid",
            [T.FilesInUse] = "Tá na comhaid seo a leanas in úsáid:",
            [T.AndMore] = "... agus {0} eile",
            [T.CloseAndRetry] = "Dún {0} agus bain triail eile as.",
            [T.PreviousTitle] = "Suiteáil roimhe seo",
            [T.PreviousFound] = "Fuarthas suiteáil roimhe seo:",
            [T.PreviousRemove] = "Bainfear í sula suiteálfar {0} v{1}. Ní dhéanfar difear do do chuid sonraí. D'fhéadfadh cead ón riarthóir a bheith de dhíth.",
            [T.UninstallTitle] = "Díshuiteáil",
            [T.UninstallConfirm] = "Ar mhaith leat {0} a dhíshuiteáil?",
            [T.Uninstalling] = "Á dhíshuiteáil...",
            [T.UninstallDone] = "{0}: tá an díshuiteáil críochnaithe.",
            [T.CompleteTitle] = "Críochnaithe",
            [T.StatusLocked] = "Comhaid faoi ghlas á seiceáil...",
            [T.StatusExisting] = "Suiteáil atá ann cheana á seiceáil...",
            [T.StatusFolder] = "Fillteán suiteála á chruthú...",
            [T.StatusExtract] = "Comhaid á n-asbhaint...",
            [T.StatusDesktop] = "Aicearra deisce á chruthú...",
            [T.StatusStartMenu] = "Aicearra sa roghchlár Tosaigh á chruthú...",
            [T.StatusRegister] = "Feidhmchlár á chlárú...",
            [T.StatusAssoc] = "Comhcheangail chomhaid á gclárú...",
            [T.StatusPath] = "Á chur le PATH...",
            [T.StatusUninstaller] = "Díshuiteálaí á chruthú...",
            [T.StatusRemovingPrevious] = "Suiteáil roimhe seo {0} á baint...",
            [T.StatusRemovingVersion] = "Leagan roimhe seo {0} á bhaint...",
            [T.ErrRemovalFailed] = "Níorbh fhéidir an tsuiteáil roimhe seo ({0}) a bhaint (cód {1}).",
            [T.ErrUninstallerNotFinished] = "Níor chríochnaigh an díshuiteáil.",
            [T.ErrNoConfig] = "Ní féidir díshuiteáil - níor aimsíodh an chumraíocht.",
            [T.AlsoInstall] = "Suiteáil freisin: {0} (riarthóir de dhíth)",
            [T.StatusPrerequisite] = "Á shuiteáil: {0}...",
            [T.PrerequisiteFailed] = "Níorbh fhéidir na comhpháirteanna seo a shuiteáil:",
            [T.PrerequisiteManual] = "B'fhéidir nach n-oibreoidh {0} i gceart go dtí go suiteálfar iad."
        };

        // Croatian.
        private static Dictionary<T, string> Hr() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Instalacija {0}",
            [T.Install] = "Instaliraj {0} v{1}",
            [T.Upgrade] = "Nadogradi {0} na v{1}",
            [T.Uninstall] = "Deinstaliraj {0}",
            [T.Cancel] = "Odustani",
            [T.Exit] = "Izlaz",
            [T.Run] = "Pokreni {0}",
            [T.AllUsers] = "Instaliraj za sve korisnike ovog računala (potreban administrator)",
            [T.Error] = "Pogreška",
            [T.InstallFailed] = "Instalacija nije uspjela:",
            [T.UninstallFailed] = "Deinstalacija nije uspjela:",
            [T.Completed] = "Instalacija je dovršena!",
            [T.WaitingForAdmin] = "Čeka se odobrenje administratora...",
            [T.FilesInUseTitle] = "Datoteke se koriste",
            [T.FilesInUse] = "Sljedeće datoteke se koriste:",
            [T.AndMore] = "... i još {0}",
            [T.CloseAndRetry] = "Zatvorite {0} i pokušajte ponovno.",
            [T.PreviousTitle] = "Prethodna instalacija",
            [T.PreviousFound] = "Pronađena je prethodna instalacija:",
            [T.PreviousRemove] = "Bit će uklonjena prije instalacije {0} v{1}. Vaši podaci ostaju netaknuti. Možda će biti potrebno odobrenje administratora.",
            [T.UninstallTitle] = "Deinstalacija",
            [T.UninstallConfirm] = "Želite li deinstalirati {0}?",
            [T.Uninstalling] = "Deinstalacija...",
            [T.UninstallDone] = "{0}: deinstalacija je dovršena.",
            [T.CompleteTitle] = "Dovršeno",
            [T.StatusLocked] = "Provjera zaključanih datoteka...",
            [T.StatusExisting] = "Provjera postojeće instalacije...",
            [T.StatusFolder] = "Stvaranje instalacijske mape...",
            [T.StatusExtract] = "Raspakiravanje datoteka...",
            [T.StatusDesktop] = "Stvaranje prečaca na radnoj površini...",
            [T.StatusStartMenu] = "Stvaranje prečaca u izborniku Start...",
            [T.StatusRegister] = "Registracija aplikacije...",
            [T.StatusAssoc] = "Registracija pridruživanja datoteka...",
            [T.StatusPath] = "Dodavanje u PATH...",
            [T.StatusUninstaller] = "Stvaranje programa za deinstalaciju...",
            [T.StatusRemovingPrevious] = "Uklanjanje prethodne instalacije {0}...",
            [T.StatusRemovingVersion] = "Uklanjanje prethodne verzije {0}...",
            [T.ErrRemovalFailed] = "Prethodnu instalaciju ({0}) nije bilo moguće ukloniti (kod {1}).",
            [T.ErrUninstallerNotFinished] = "Deinstalacija nije dovršena.",
            [T.ErrNoConfig] = "Deinstalacija nije moguća - konfiguracija nije pronađena.",
            [T.AlsoInstall] = "Instaliraj i: {0} (potreban administrator)",
            [T.StatusPrerequisite] = "Instalacija: {0}...",
            [T.PrerequisiteFailed] = "Sljedeće komponente nije bilo moguće instalirati:",
            [T.PrerequisiteManual] = "{0} možda neće ispravno raditi dok se ne instaliraju."
        };

        // Hungarian.
        private static Dictionary<T, string> Hu() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "{0} telepítése",
            [T.Install] = "{0} v{1} telepítése",
            [T.Upgrade] = "{0} frissítése erre: v{1}",
            [T.Uninstall] = "{0} eltávolítása",
            [T.Cancel] = "Mégse",
            [T.Exit] = "Kilépés",
            [T.Run] = "{0} indítása",
            [T.AllUsers] = "Telepítés a számítógép összes felhasználója számára (rendszergazda szükséges)",
            [T.Error] = "Hiba",
            [T.InstallFailed] = "A telepítés nem sikerült:",
            [T.UninstallFailed] = "Az eltávolítás nem sikerült:",
            [T.Completed] = "A telepítés befejeződött!",
            [T.WaitingForAdmin] = "Várakozás a rendszergazda jóváhagyására...",
            [T.FilesInUseTitle] = "Használatban lévő fájlok",
            [T.FilesInUse] = "A következő fájlok használatban vannak:",
            [T.AndMore] = "... és még {0}",
            [T.CloseAndRetry] = "Zárja be a(z) {0} alkalmazást, és próbálja újra.",
            [T.PreviousTitle] = "Korábbi telepítés",
            [T.PreviousFound] = "Korábbi telepítés található:",
            [T.PreviousRemove] = "A(z) {0} v{1} telepítése előtt el lesz távolítva. Az adatait ez nem érinti. Szükség lehet a rendszergazda jóváhagyására.",
            [T.UninstallTitle] = "Eltávolítás",
            [T.UninstallConfirm] = "Eltávolítja a(z) {0} alkalmazást?",
            [T.Uninstalling] = "Eltávolítás...",
            [T.UninstallDone] = "{0}: az eltávolítás befejeződött.",
            [T.CompleteTitle] = "Kész",
            [T.StatusLocked] = "Zárolt fájlok keresése...",
            [T.StatusExisting] = "Meglévő telepítés keresése...",
            [T.StatusFolder] = "Telepítési mappa létrehozása...",
            [T.StatusExtract] = "Fájlok kicsomagolása...",
            [T.StatusDesktop] = "Asztali parancsikon létrehozása...",
            [T.StatusStartMenu] = "Start menü parancsikon létrehozása...",
            [T.StatusRegister] = "Alkalmazás regisztrálása...",
            [T.StatusAssoc] = "Fájltársítások regisztrálása...",
            [T.StatusPath] = "Hozzáadás a PATH változóhoz...",
            [T.StatusUninstaller] = "Eltávolító létrehozása...",
            [T.StatusRemovingPrevious] = "Korábbi telepítés eltávolítása: {0}...",
            [T.StatusRemovingVersion] = "Korábbi verzió eltávolítása: {0}...",
            [T.ErrRemovalFailed] = "A korábbi telepítést ({0}) nem sikerült eltávolítani (kód: {1}).",
            [T.ErrUninstallerNotFinished] = "Az eltávolítás nem fejeződött be.",
            [T.ErrNoConfig] = "Az eltávolítás nem lehetséges - a konfiguráció nem található.",
            [T.AlsoInstall] = "Telepítse ezt is: {0} (rendszergazda szükséges)",
            [T.StatusPrerequisite] = "Telepítés: {0}...",
            [T.PrerequisiteFailed] = "A következő összetevőket nem sikerült telepíteni:",
            [T.PrerequisiteManual] = "{0}: előfordulhat, hogy nem működik megfelelően, amíg nincsenek telepítve."
        };

        // Italian.
        private static Dictionary<T, string> It() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Installa {0}",
            [T.Install] = "Installa {0} v{1}",
            [T.Upgrade] = "Aggiorna {0} a v{1}",
            [T.Uninstall] = "Disinstalla {0}",
            [T.Cancel] = "Annulla",
            [T.Exit] = "Esci",
            [T.Run] = "Avvia {0}",
            [T.AllUsers] = "Installa per tutti gli utenti di questo computer (richiede l'amministratore)",
            [T.Error] = "Errore",
            [T.InstallFailed] = "Installazione non riuscita:",
            [T.UninstallFailed] = "Disinstallazione non riuscita:",
            [T.Completed] = "Installazione completata!",
            [T.WaitingForAdmin] = "In attesa dell'approvazione dell'amministratore...",
            [T.FilesInUseTitle] = "File in uso",
            [T.FilesInUse] = "I seguenti file sono in uso:",
            [T.AndMore] = "... e altri {0}",
            [T.CloseAndRetry] = "Chiudere {0} e riprovare.",
            [T.PreviousTitle] = "Installazione precedente",
            [T.PreviousFound] = "È stata trovata un'installazione precedente:",
            [T.PreviousRemove] = "Verrà rimossa prima dell'installazione di {0} v{1}. I dati non vengono modificati. Potrebbe essere necessaria l'approvazione dell'amministratore.",
            [T.UninstallTitle] = "Disinstalla",
            [T.UninstallConfirm] = "Disinstallare {0}?",
            [T.Uninstalling] = "Disinstallazione in corso...",
            [T.UninstallDone] = "{0}: disinstallazione completata.",
            [T.CompleteTitle] = "Completato",
            [T.StatusLocked] = "Controllo dei file bloccati...",
            [T.StatusExisting] = "Controllo dell'installazione esistente...",
            [T.StatusFolder] = "Creazione della cartella di installazione...",
            [T.StatusExtract] = "Estrazione dei file...",
            [T.StatusDesktop] = "Creazione del collegamento sul desktop...",
            [T.StatusStartMenu] = "Creazione del collegamento nel menu Start...",
            [T.StatusRegister] = "Registrazione dell'applicazione...",
            [T.StatusAssoc] = "Registrazione delle associazioni di file...",
            [T.StatusPath] = "Aggiunta a PATH...",
            [T.StatusUninstaller] = "Creazione del programma di disinstallazione...",
            [T.StatusRemovingPrevious] = "Rimozione dell'installazione precedente {0}...",
            [T.StatusRemovingVersion] = "Rimozione della versione precedente {0}...",
            [T.ErrRemovalFailed] = "Impossibile rimuovere l'installazione precedente ({0}) (codice {1}).",
            [T.ErrUninstallerNotFinished] = "La disinstallazione non è stata completata.",
            [T.ErrNoConfig] = "Impossibile disinstallare: configurazione non trovata.",
            [T.AlsoInstall] = "Installa anche: {0} (richiede amministratore)",
            [T.StatusPrerequisite] = "Installazione: {0}...",
            [T.PrerequisiteFailed] = "Non è stato possibile installare i seguenti componenti:",
            [T.PrerequisiteManual] = "{0} potrebbe non funzionare correttamente finché non vengono installati."
        };

        // Lithuanian.
        private static Dictionary<T, string> Lt() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "{0} diegimas",
            [T.Install] = "Diegti {0} v{1}",
            [T.Upgrade] = "Atnaujinti {0} iki v{1}",
            [T.Uninstall] = "Pašalinti {0}",
            [T.Cancel] = "Atšaukti",
            [T.Exit] = "Išeiti",
            [T.Run] = "Paleisti {0}",
            [T.AllUsers] = "Diegti visiems šio kompiuterio naudotojams (reikalingas administratorius)",
            [T.Error] = "Klaida",
            [T.InstallFailed] = "Įdiegti nepavyko:",
            [T.UninstallFailed] = "Pašalinti nepavyko:",
            [T.Completed] = "Diegimas baigtas!",
            [T.WaitingForAdmin] = "Laukiama administratoriaus patvirtinimo...",
            [T.FilesInUseTitle] = "Failai naudojami",
            [T.FilesInUse] = "Šie failai yra naudojami:",
            [T.AndMore] = "... ir dar {0}",
            [T.CloseAndRetry] = "Uždarykite {0} ir bandykite dar kartą.",
            [T.PreviousTitle] = "Ankstesnis diegimas",
            [T.PreviousFound] = "Rastas ankstesnis diegimas:",
            [T.PreviousRemove] = "Jis bus pašalintas prieš diegiant {0} v{1}. Jūsų duomenys nebus paliesti. Gali prireikti administratoriaus patvirtinimo.",
            [T.UninstallTitle] = "Šalinimas",
            [T.UninstallConfirm] = "Ar norite pašalinti {0}?",
            [T.Uninstalling] = "Šalinama...",
            [T.UninstallDone] = "{0}: šalinimas baigtas.",
            [T.CompleteTitle] = "Baigta",
            [T.StatusLocked] = "Tikrinami užrakinti failai...",
            [T.StatusExisting] = "Tikrinamas esamas diegimas...",
            [T.StatusFolder] = "Kuriamas diegimo aplankas...",
            [T.StatusExtract] = "Išskleidžiami failai...",
            [T.StatusDesktop] = "Kuriama darbalaukio nuoroda...",
            [T.StatusStartMenu] = "Kuriama meniu „Pradžia“ nuoroda...",
            [T.StatusRegister] = "Registruojama programa...",
            [T.StatusAssoc] = "Registruojamos failų sąsajos...",
            [T.StatusPath] = "Įtraukiama į PATH...",
            [T.StatusUninstaller] = "Kuriama šalinimo programa...",
            [T.StatusRemovingPrevious] = "Šalinamas ankstesnis diegimas {0}...",
            [T.StatusRemovingVersion] = "Šalinama ankstesnė versija {0}...",
            [T.ErrRemovalFailed] = "Ankstesnio diegimo ({0}) pašalinti nepavyko (kodas {1}).",
            [T.ErrUninstallerNotFinished] = "Šalinimas nebaigtas.",
            [T.ErrNoConfig] = "Pašalinti negalima - konfigūracija nerasta.",
            [T.AlsoInstall] = "Įdiegti ir: {0} (reikia administratoriaus)",
            [T.StatusPrerequisite] = "Diegiama: {0}...",
            [T.PrerequisiteFailed] = "Nepavyko įdiegti šių komponentų:",
            [T.PrerequisiteManual] = "{0} gali veikti netinkamai, kol jie nebus įdiegti."
        };

        // Latvian.
        private static Dictionary<T, string> Lv() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "{0} instalēšana",
            [T.Install] = "Instalēt {0} v{1}",
            [T.Upgrade] = "Jaunināt {0} uz v{1}",
            [T.Uninstall] = "Atinstalēt {0}",
            [T.Cancel] = "Atcelt",
            [T.Exit] = "Iziet",
            [T.Run] = "Palaist {0}",
            [T.AllUsers] = "Instalēt visiem šī datora lietotājiem (nepieciešams administrators)",
            [T.Error] = "Kļūda",
            [T.InstallFailed] = "Instalēšana neizdevās:",
            [T.UninstallFailed] = "Atinstalēšana neizdevās:",
            [T.Completed] = "Instalēšana pabeigta!",
            [T.WaitingForAdmin] = "Gaida administratora apstiprinājumu...",
            [T.FilesInUseTitle] = "Faili tiek lietoti",
            [T.FilesInUse] = "Tiek lietoti šādi faili:",
            [T.AndMore] = "... un vēl {0}",
            [T.CloseAndRetry] = "Aizveriet {0} un mēģiniet vēlreiz.",
            [T.PreviousTitle] = "Iepriekšējā instalācija",
            [T.PreviousFound] = "Atrasta iepriekšējā instalācija:",
            [T.PreviousRemove] = "Tā tiks noņemta pirms {0} v{1} instalēšanas. Jūsu dati netiks skarti. Var būt nepieciešams administratora apstiprinājums.",
            [T.UninstallTitle] = "Atinstalēšana",
            [T.UninstallConfirm] = "Vai vēlaties atinstalēt {0}?",
            [T.Uninstalling] = "Notiek atinstalēšana...",
            [T.UninstallDone] = "{0}: atinstalēšana pabeigta.",
            [T.CompleteTitle] = "Pabeigts",
            [T.StatusLocked] = "Pārbauda bloķētos failus...",
            [T.StatusExisting] = "Pārbauda esošo instalāciju...",
            [T.StatusFolder] = "Izveido instalācijas mapi...",
            [T.StatusExtract] = "Izvelk failus...",
            [T.StatusDesktop] = "Izveido darbvirsmas saīsni...",
            [T.StatusStartMenu] = "Izveido izvēlnes Sākt saīsni...",
            [T.StatusRegister] = "Reģistrē lietojumprogrammu...",
            [T.StatusAssoc] = "Reģistrē failu saistījumus...",
            [T.StatusPath] = "Pievieno mainīgajam PATH...",
            [T.StatusUninstaller] = "Izveido atinstalēšanas programmu...",
            [T.StatusRemovingPrevious] = "Noņem iepriekšējo instalāciju {0}...",
            [T.StatusRemovingVersion] = "Noņem iepriekšējo versiju {0}...",
            [T.ErrRemovalFailed] = "Iepriekšējo instalāciju ({0}) neizdevās noņemt (kods {1}).",
            [T.ErrUninstallerNotFinished] = "Atinstalēšana netika pabeigta.",
            [T.ErrNoConfig] = "Nevar atinstalēt - konfigurācija nav atrasta.",
            [T.AlsoInstall] = "Instalēt arī: {0} (nepieciešams administrators)",
            [T.StatusPrerequisite] = "Instalē: {0}...",
            [T.PrerequisiteFailed] = "Neizdevās instalēt šādus komponentus:",
            [T.PrerequisiteManual] = "{0} var nedarboties pareizi, kamēr tie nav instalēti."
        };

        // Maltese.
        private static Dictionary<T, string> Mt() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Installa {0}",
            [T.Install] = "Installa {0} v{1}",
            [T.Upgrade] = "Aġġorna {0} għal v{1}",
            [T.Uninstall] = "Iddiżinstalla {0}",
            [T.Cancel] = "Ikkanċella",
            [T.Exit] = "Oħroġ",
            [T.Run] = "Ħaddem {0}",
            [T.AllUsers] = "Installa għall-utenti kollha ta' dan il-kompjuter (jeħtieġ amministratur)",
            [T.Error] = "Żball",
            [T.InstallFailed] = "L-installazzjoni falliet:",
            [T.UninstallFailed] = "Id-diżinstallazzjoni falliet:",
            [T.Completed] = "L-installazzjoni tlestiet!",
            [T.WaitingForAdmin] = "Qed nistennew l-approvazzjoni tal-amministratur...",
            [T.FilesInUseTitle] = "Fajls qed jintużaw",
            [T.FilesInUse] = "Dawn il-fajls qed jintużaw:",
            [T.AndMore] = "... u {0} oħra",
            [T.CloseAndRetry] = "Jekk jogħġbok agħlaq {0} u erġa' pprova.",
            [T.PreviousTitle] = "Installazzjoni preċedenti",
            [T.PreviousFound] = "Instabet installazzjoni preċedenti:",
            [T.PreviousRemove] = "Se titneħħa qabel ma jiġi installat {0} v{1}. Id-data tiegħek mhijiex affettwata. Tista' tkun meħtieġa l-approvazzjoni tal-amministratur.",
            [T.UninstallTitle] = "Iddiżinstalla",
            [T.UninstallConfirm] = "Trid tiddiżinstalla {0}?",
            [T.Uninstalling] = "Qed jiġi ddiżinstallat...",
            [T.UninstallDone] = "{0}: id-diżinstallazzjoni tlestiet.",
            [T.CompleteTitle] = "Lest",
            [T.StatusLocked] = "Qed jiġu ċċekkjati l-fajls imsakkra...",
            [T.StatusExisting] = "Qed tiġi ċċekkjata l-installazzjoni eżistenti...",
            [T.StatusFolder] = "Qed jinħoloq il-folder tal-installazzjoni...",
            [T.StatusExtract] = "Qed jiġu estratti l-fajls...",
            [T.StatusDesktop] = "Qed tinħoloq shortcut fuq id-desktop...",
            [T.StatusStartMenu] = "Qed tinħoloq shortcut fil-menu Start...",
            [T.StatusRegister] = "Qed tiġi rreġistrata l-applikazzjoni...",
            [T.StatusAssoc] = "Qed jiġu rreġistrati l-assoċjazzjonijiet tal-fajls...",
            [T.StatusPath] = "Qed jiżdied mal-PATH...",
            [T.StatusUninstaller] = "Qed jinħoloq il-programm tad-diżinstallazzjoni...",
            [T.StatusRemovingPrevious] = "Qed titneħħa l-installazzjoni preċedenti {0}...",
            [T.StatusRemovingVersion] = "Qed titneħħa l-verżjoni preċedenti {0}...",
            [T.ErrRemovalFailed] = "L-installazzjoni preċedenti ({0}) ma setgħetx titneħħa (kodiċi {1}).",
            [T.ErrUninstallerNotFinished] = "Id-diżinstallazzjoni ma tlestietx.",
            [T.ErrNoConfig] = "Ma tistax tiddiżinstalla - il-konfigurazzjoni ma nstabitx.",
            [T.AlsoInstall] = "Installa wkoll: {0} (jeħtieġ amministratur)",
            [T.StatusPrerequisite] = "Qed jiġi installat: {0}...",
            [T.PrerequisiteFailed] = "Dawn il-komponenti ma setgħux jiġu installati:",
            [T.PrerequisiteManual] = "{0} jista' ma jaħdimx sew sakemm jiġu installati."
        };

        // Dutch.
        private static Dictionary<T, string> Nl() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "{0} installeren",
            [T.Install] = "{0} v{1} installeren",
            [T.Upgrade] = "{0} bijwerken naar v{1}",
            [T.Uninstall] = "{0} verwijderen",
            [T.Cancel] = "Annuleren",
            [T.Exit] = "Afsluiten",
            [T.Run] = "{0} starten",
            [T.AllUsers] = "Installeren voor alle gebruikers van deze computer (beheerder vereist)",
            [T.Error] = "Fout",
            [T.InstallFailed] = "Installatie mislukt:",
            [T.UninstallFailed] = "Verwijderen mislukt:",
            [T.Completed] = "Installatie voltooid!",
            [T.WaitingForAdmin] = "Wachten op goedkeuring van de beheerder...",
            [T.FilesInUseTitle] = "Bestanden in gebruik",
            [T.FilesInUse] = "De volgende bestanden zijn in gebruik:",
            [T.AndMore] = "... en nog {0}",
            [T.CloseAndRetry] = "Sluit {0} en probeer het opnieuw.",
            [T.PreviousTitle] = "Vorige installatie",
            [T.PreviousFound] = "Er is een vorige installatie gevonden:",
            [T.PreviousRemove] = "Deze wordt verwijderd voordat {0} v{1} wordt geïnstalleerd. Uw gegevens blijven behouden. Mogelijk is goedkeuring van de beheerder nodig.",
            [T.UninstallTitle] = "Verwijderen",
            [T.UninstallConfirm] = "Wilt u {0} verwijderen?",
            [T.Uninstalling] = "Bezig met verwijderen...",
            [T.UninstallDone] = "{0} is verwijderd.",
            [T.CompleteTitle] = "Voltooid",
            [T.StatusLocked] = "Vergrendelde bestanden controleren...",
            [T.StatusExisting] = "Bestaande installatie controleren...",
            [T.StatusFolder] = "Installatiemap maken...",
            [T.StatusExtract] = "Bestanden uitpakken...",
            [T.StatusDesktop] = "Snelkoppeling op het bureaublad maken...",
            [T.StatusStartMenu] = "Snelkoppeling in het menu Start maken...",
            [T.StatusRegister] = "Toepassing registreren...",
            [T.StatusAssoc] = "Bestandskoppelingen registreren...",
            [T.StatusPath] = "Toevoegen aan PATH...",
            [T.StatusUninstaller] = "Verwijderprogramma maken...",
            [T.StatusRemovingPrevious] = "Vorige installatie {0} verwijderen...",
            [T.StatusRemovingVersion] = "Vorige versie {0} verwijderen...",
            [T.ErrRemovalFailed] = "De vorige installatie ({0}) kan niet worden verwijderd (code {1}).",
            [T.ErrUninstallerNotFinished] = "Het verwijderen is niet voltooid.",
            [T.ErrNoConfig] = "Kan niet verwijderen - configuratie niet gevonden.",
            [T.AlsoInstall] = "Ook installeren: {0} (beheerder vereist)",
            [T.StatusPrerequisite] = "Installeren: {0}...",
            [T.PrerequisiteFailed] = "De volgende onderdelen konden niet worden geïnstalleerd:",
            [T.PrerequisiteManual] = "{0} werkt mogelijk niet goed totdat ze zijn geïnstalleerd."
        };

        // Polish.
        private static Dictionary<T, string> Pl() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Instalacja {0}",
            [T.Install] = "Zainstaluj {0} v{1}",
            [T.Upgrade] = "Zaktualizuj {0} do v{1}",
            [T.Uninstall] = "Odinstaluj {0}",
            [T.Cancel] = "Anuluj",
            [T.Exit] = "Zakończ",
            [T.Run] = "Uruchom {0}",
            [T.AllUsers] = "Zainstaluj dla wszystkich użytkowników tego komputera (wymaga administratora)",
            [T.Error] = "Błąd",
            [T.InstallFailed] = "Instalacja nie powiodła się:",
            [T.UninstallFailed] = "Odinstalowanie nie powiodło się:",
            [T.Completed] = "Instalacja zakończona!",
            [T.WaitingForAdmin] = "Oczekiwanie na zgodę administratora...",
            [T.FilesInUseTitle] = "Pliki w użyciu",
            [T.FilesInUse] = "Następujące pliki są w użyciu:",
            [T.AndMore] = "... i {0} więcej",
            [T.CloseAndRetry] = "Zamknij {0} i spróbuj ponownie.",
            [T.PreviousTitle] = "Poprzednia instalacja",
            [T.PreviousFound] = "Znaleziono poprzednią instalację:",
            [T.PreviousRemove] = "Zostanie usunięta przed instalacją {0} v{1}. Twoje dane pozostaną nienaruszone. Może być wymagana zgoda administratora.",
            [T.UninstallTitle] = "Odinstalowywanie",
            [T.UninstallConfirm] = "Czy chcesz odinstalować {0}?",
            [T.Uninstalling] = "Odinstalowywanie...",
            [T.UninstallDone] = "{0}: odinstalowywanie zakończone.",
            [T.CompleteTitle] = "Zakończono",
            [T.StatusLocked] = "Sprawdzanie zablokowanych plików...",
            [T.StatusExisting] = "Sprawdzanie istniejącej instalacji...",
            [T.StatusFolder] = "Tworzenie folderu instalacji...",
            [T.StatusExtract] = "Wyodrębnianie plików...",
            [T.StatusDesktop] = "Tworzenie skrótu na pulpicie...",
            [T.StatusStartMenu] = "Tworzenie skrótu w menu Start...",
            [T.StatusRegister] = "Rejestrowanie aplikacji...",
            [T.StatusAssoc] = "Rejestrowanie skojarzeń plików...",
            [T.StatusPath] = "Dodawanie do PATH...",
            [T.StatusUninstaller] = "Tworzenie dezinstalatora...",
            [T.StatusRemovingPrevious] = "Usuwanie poprzedniej instalacji {0}...",
            [T.StatusRemovingVersion] = "Usuwanie poprzedniej wersji {0}...",
            [T.ErrRemovalFailed] = "Nie można usunąć poprzedniej instalacji ({0}) (kod {1}).",
            [T.ErrUninstallerNotFinished] = "Odinstalowywanie nie zostało zakończone.",
            [T.ErrNoConfig] = "Nie można odinstalować - nie znaleziono konfiguracji.",
            [T.AlsoInstall] = "Zainstaluj także: {0} (wymaga administratora)",
            [T.StatusPrerequisite] = "Instalowanie: {0}...",
            [T.PrerequisiteFailed] = "Nie udało się zainstalować następujących składników:",
            [T.PrerequisiteManual] = "{0} może nie działać poprawnie, dopóki nie zostaną zainstalowane."
        };

        // Portuguese.
        private static Dictionary<T, string> Pt() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Instalar {0}",
            [T.Install] = "Instalar {0} v{1}",
            [T.Upgrade] = "Atualizar {0} para v{1}",
            [T.Uninstall] = "Desinstalar {0}",
            [T.Cancel] = "Cancelar",
            [T.Exit] = "Sair",
            [T.Run] = "Iniciar {0}",
            [T.AllUsers] = "Instalar para todos os utilizadores deste computador (requer administrador)",
            [T.Error] = "Erro",
            [T.InstallFailed] = "A instalação falhou:",
            [T.UninstallFailed] = "A desinstalação falhou:",
            [T.Completed] = "Instalação concluída!",
            [T.WaitingForAdmin] = "A aguardar a aprovação do administrador...",
            [T.FilesInUseTitle] = "Ficheiros em utilização",
            [T.FilesInUse] = "Os seguintes ficheiros estão em utilização:",
            [T.AndMore] = "... e mais {0}",
            [T.CloseAndRetry] = "Feche {0} e tente novamente.",
            [T.PreviousTitle] = "Instalação anterior",
            [T.PreviousFound] = "Foi encontrada uma instalação anterior:",
            [T.PreviousRemove] = "Será removida antes da instalação de {0} v{1}. Os seus dados não são afetados. Pode ser necessária a aprovação do administrador.",
            [T.UninstallTitle] = "Desinstalar",
            [T.UninstallConfirm] = "Pretende desinstalar {0}?",
            [T.Uninstalling] = "A desinstalar...",
            [T.UninstallDone] = "{0}: desinstalação concluída.",
            [T.CompleteTitle] = "Concluído",
            [T.StatusLocked] = "A verificar ficheiros bloqueados...",
            [T.StatusExisting] = "A verificar a instalação existente...",
            [T.StatusFolder] = "A criar a pasta de instalação...",
            [T.StatusExtract] = "A extrair ficheiros...",
            [T.StatusDesktop] = "A criar atalho no ambiente de trabalho...",
            [T.StatusStartMenu] = "A criar atalho no menu Iniciar...",
            [T.StatusRegister] = "A registar a aplicação...",
            [T.StatusAssoc] = "A registar associações de ficheiros...",
            [T.StatusPath] = "A adicionar a PATH...",
            [T.StatusUninstaller] = "A criar o desinstalador...",
            [T.StatusRemovingPrevious] = "A remover a instalação anterior {0}...",
            [T.StatusRemovingVersion] = "A remover a versão anterior {0}...",
            [T.ErrRemovalFailed] = "Não foi possível remover a instalação anterior ({0}) (código {1}).",
            [T.ErrUninstallerNotFinished] = "A desinstalação não foi concluída.",
            [T.ErrNoConfig] = "Não é possível desinstalar - configuração não encontrada.",
            [T.AlsoInstall] = "Instalar também: {0} (requer administrador)",
            [T.StatusPrerequisite] = "A instalar: {0}...",
            [T.PrerequisiteFailed] = "Não foi possível instalar os seguintes componentes:",
            [T.PrerequisiteManual] = "{0} pode não funcionar corretamente até serem instalados."
        };

        // Romanian.
        private static Dictionary<T, string> Ro() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Instalare {0}",
            [T.Install] = "Instalați {0} v{1}",
            [T.Upgrade] = "Actualizați {0} la v{1}",
            [T.Uninstall] = "Dezinstalați {0}",
            [T.Cancel] = "Anulare",
            [T.Exit] = "Ieșire",
            [T.Run] = "Porniți {0}",
            [T.AllUsers] = "Instalați pentru toți utilizatorii acestui computer (necesită administrator)",
            [T.Error] = "Eroare",
            [T.InstallFailed] = "Instalarea nu a reușit:",
            [T.UninstallFailed] = "Dezinstalarea nu a reușit:",
            [T.Completed] = "Instalare finalizată!",
            [T.WaitingForAdmin] = "Se așteaptă aprobarea administratorului...",
            [T.FilesInUseTitle] = "Fișiere în uz",
            [T.FilesInUse] = "Următoarele fișiere sunt în uz:",
            [T.AndMore] = "... și încă {0}",
            [T.CloseAndRetry] = "Închideți {0} și încercați din nou.",
            [T.PreviousTitle] = "Instalare anterioară",
            [T.PreviousFound] = "A fost găsită o instalare anterioară:",
            [T.PreviousRemove] = "Aceasta va fi eliminată înainte de instalarea {0} v{1}. Datele dvs. nu sunt afectate. Poate fi necesară aprobarea administratorului.",
            [T.UninstallTitle] = "Dezinstalare",
            [T.UninstallConfirm] = "Doriți să dezinstalați {0}?",
            [T.Uninstalling] = "Se dezinstalează...",
            [T.UninstallDone] = "{0}: dezinstalare finalizată.",
            [T.CompleteTitle] = "Finalizat",
            [T.StatusLocked] = "Se verifică fișierele blocate...",
            [T.StatusExisting] = "Se verifică instalarea existentă...",
            [T.StatusFolder] = "Se creează folderul de instalare...",
            [T.StatusExtract] = "Se extrag fișierele...",
            [T.StatusDesktop] = "Se creează comanda rapidă pe desktop...",
            [T.StatusStartMenu] = "Se creează comanda rapidă în meniul Start...",
            [T.StatusRegister] = "Se înregistrează aplicația...",
            [T.StatusAssoc] = "Se înregistrează asocierile de fișiere...",
            [T.StatusPath] = "Se adaugă la PATH...",
            [T.StatusUninstaller] = "Se creează programul de dezinstalare...",
            [T.StatusRemovingPrevious] = "Se elimină instalarea anterioară {0}...",
            [T.StatusRemovingVersion] = "Se elimină versiunea anterioară {0}...",
            [T.ErrRemovalFailed] = "Instalarea anterioară ({0}) nu a putut fi eliminată (cod {1}).",
            [T.ErrUninstallerNotFinished] = "Dezinstalarea nu s-a finalizat.",
            [T.ErrNoConfig] = "Dezinstalarea nu este posibilă - configurația nu a fost găsită.",
            [T.AlsoInstall] = "Instalează și: {0} (necesită administrator)",
            [T.StatusPrerequisite] = "Se instalează: {0}...",
            [T.PrerequisiteFailed] = "Următoarele componente nu au putut fi instalate:",
            [T.PrerequisiteManual] = "Este posibil ca {0} să nu funcționeze corect până când nu sunt instalate."
        };

        // Slovak.
        private static Dictionary<T, string> Sk() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Inštalácia {0}",
            [T.Install] = "Inštalovať {0} v{1}",
            [T.Upgrade] = "Aktualizovať {0} na v{1}",
            [T.Uninstall] = "Odinštalovať {0}",
            [T.Cancel] = "Zrušiť",
            [T.Exit] = "Koniec",
            [T.Run] = "Spustiť {0}",
            [T.AllUsers] = "Inštalovať pre všetkých používateľov tohto počítača (vyžaduje správcu)",
            [T.Error] = "Chyba",
            [T.InstallFailed] = "Inštalácia zlyhala:",
            [T.UninstallFailed] = "Odinštalovanie zlyhalo:",
            [T.Completed] = "Inštalácia dokončená!",
            [T.WaitingForAdmin] = "Čaká sa na schválenie správcom...",
            [T.FilesInUseTitle] = "Súbory sa používajú",
            [T.FilesInUse] = "Tieto súbory sa práve používajú:",
            [T.AndMore] = "... a ďalšie ({0})",
            [T.CloseAndRetry] = "Zatvorte prosím {0} a skúste to znova.",
            [T.PreviousTitle] = "Predchádzajúca inštalácia",
            [T.PreviousFound] = "Našla sa predchádzajúca inštalácia:",
            [T.PreviousRemove] = "Pred inštaláciou {0} v{1} bude odstránená. Vašich údajov sa to nedotkne. Môže byť potrebné schválenie správcom.",
            [T.UninstallTitle] = "Odinštalovanie",
            [T.UninstallConfirm] = "Chcete odinštalovať {0}?",
            [T.Uninstalling] = "Odinštalovanie...",
            [T.UninstallDone] = "{0}: odinštalovanie dokončené.",
            [T.CompleteTitle] = "Hotovo",
            [T.StatusLocked] = "Kontrola zamknutých súborov...",
            [T.StatusExisting] = "Kontrola existujúcej inštalácie...",
            [T.StatusFolder] = "Vytváranie inštalačného priečinka...",
            [T.StatusExtract] = "Rozbaľovanie súborov...",
            [T.StatusDesktop] = "Vytváranie odkazu na pracovnej ploche...",
            [T.StatusStartMenu] = "Vytváranie odkazu v ponuke Štart...",
            [T.StatusRegister] = "Registrácia aplikácie...",
            [T.StatusAssoc] = "Registrácia prípon súborov...",
            [T.StatusPath] = "Pridávanie do PATH...",
            [T.StatusUninstaller] = "Vytváranie odinštalátora...",
            [T.StatusRemovingPrevious] = "Odstraňovanie predchádzajúcej inštalácie {0}...",
            [T.StatusRemovingVersion] = "Odstraňovanie predchádzajúcej verzie {0}...",
            [T.ErrRemovalFailed] = "Predchádzajúcu inštaláciu ({0}) sa nepodarilo odstrániť (kód {1}).",
            [T.ErrUninstallerNotFinished] = "Odinštalovanie sa nedokončilo.",
            [T.ErrNoConfig] = "Nedá sa odinštalovať - konfigurácia sa nenašla.",
            [T.AlsoInstall] = "Nainštalovať aj: {0} (vyžaduje správcu)",
            [T.StatusPrerequisite] = "Inštaluje sa: {0}...",
            [T.PrerequisiteFailed] = "Tieto súčasti sa nepodarilo nainštalovať:",
            [T.PrerequisiteManual] = "{0} nemusí pracovať správne, kým nebudú nainštalované."
        };

        // Slovenian.
        private static Dictionary<T, string> Sl() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Namestitev {0}",
            [T.Install] = "Namesti {0} v{1}",
            [T.Upgrade] = "Nadgradi {0} na v{1}",
            [T.Uninstall] = "Odstrani {0}",
            [T.Cancel] = "Prekliči",
            [T.Exit] = "Izhod",
            [T.Run] = "Zaženi {0}",
            [T.AllUsers] = "Namesti za vse uporabnike tega računalnika (potreben je skrbnik)",
            [T.Error] = "Napaka",
            [T.InstallFailed] = "Namestitev ni uspela:",
            [T.UninstallFailed] = "Odstranitev ni uspela:",
            [T.Completed] = "Namestitev je končana!",
            [T.WaitingForAdmin] = "Čakanje na odobritev skrbnika...",
            [T.FilesInUseTitle] = "Datoteke so v uporabi",
            [T.FilesInUse] = "Te datoteke so v uporabi:",
            [T.AndMore] = "... in še {0}",
            [T.CloseAndRetry] = "Zaprite {0} in poskusite znova.",
            [T.PreviousTitle] = "Prejšnja namestitev",
            [T.PreviousFound] = "Najdena je bila prejšnja namestitev:",
            [T.PreviousRemove] = "Odstranjena bo pred namestitvijo {0} v{1}. Vaši podatki ostanejo nedotaknjeni. Morda bo potrebna odobritev skrbnika.",
            [T.UninstallTitle] = "Odstranitev",
            [T.UninstallConfirm] = "Ali želite odstraniti {0}?",
            [T.Uninstalling] = "Odstranjevanje...",
            [T.UninstallDone] = "{0}: odstranitev je končana.",
            [T.CompleteTitle] = "Končano",
            [T.StatusLocked] = "Preverjanje zaklenjenih datotek...",
            [T.StatusExisting] = "Preverjanje obstoječe namestitve...",
            [T.StatusFolder] = "Ustvarjanje namestitvene mape...",
            [T.StatusExtract] = "Razširjanje datotek...",
            [T.StatusDesktop] = "Ustvarjanje bližnjice na namizju...",
            [T.StatusStartMenu] = "Ustvarjanje bližnjice v meniju Start...",
            [T.StatusRegister] = "Registracija aplikacije...",
            [T.StatusAssoc] = "Registracija povezav datotek...",
            [T.StatusPath] = "Dodajanje v PATH...",
            [T.StatusUninstaller] = "Ustvarjanje programa za odstranitev...",
            [T.StatusRemovingPrevious] = "Odstranjevanje prejšnje namestitve {0}...",
            [T.StatusRemovingVersion] = "Odstranjevanje prejšnje različice {0}...",
            [T.ErrRemovalFailed] = "Prejšnje namestitve ({0}) ni bilo mogoče odstraniti (koda {1}).",
            [T.ErrUninstallerNotFinished] = "Odstranitev se ni dokončala.",
            [T.ErrNoConfig] = "Odstranitev ni mogoča - konfiguracije ni bilo mogoče najti.",
            [T.AlsoInstall] = "Namesti tudi: {0} (potreben skrbnik)",
            [T.StatusPrerequisite] = "Nameščanje: {0}...",
            [T.PrerequisiteFailed] = "Naslednjih komponent ni bilo mogoče namestiti:",
            [T.PrerequisiteManual] = "{0} morda ne bo deloval pravilno, dokler ne bodo nameščene."
        };

        // Swedish.
        private static Dictionary<T, string> Sv() => new Dictionary<T, string>
        {
            [T.WindowTitle] = "Installera {0}",
            [T.Install] = "Installera {0} v{1}",
            [T.Upgrade] = "Uppgradera {0} till v{1}",
            [T.Uninstall] = "Avinstallera {0}",
            [T.Cancel] = "Avbryt",
            [T.Exit] = "Avsluta",
            [T.Run] = "Starta {0}",
            [T.AllUsers] = "Installera för alla användare på den här datorn (administratör krävs)",
            [T.Error] = "Fel",
            [T.InstallFailed] = "Installationen misslyckades:",
            [T.UninstallFailed] = "Avinstallationen misslyckades:",
            [T.Completed] = "Installationen är klar!",
            [T.WaitingForAdmin] = "Väntar på godkännande från administratören...",
            [T.FilesInUseTitle] = "Filer används",
            [T.FilesInUse] = "Följande filer används:",
            [T.AndMore] = "... och {0} till",
            [T.CloseAndRetry] = "Stäng {0} och försök igen.",
            [T.PreviousTitle] = "Tidigare installation",
            [T.PreviousFound] = "En tidigare installation hittades:",
            [T.PreviousRemove] = "Den tas bort innan {0} v{1} installeras. Dina data påverkas inte. Godkännande från administratören kan krävas.",
            [T.UninstallTitle] = "Avinstallera",
            [T.UninstallConfirm] = "Vill du avinstallera {0}?",
            [T.Uninstalling] = "Avinstallerar...",
            [T.UninstallDone] = "{0} har avinstallerats.",
            [T.CompleteTitle] = "Klart",
            [T.StatusLocked] = "Söker efter låsta filer...",
            [T.StatusExisting] = "Söker efter befintlig installation...",
            [T.StatusFolder] = "Skapar installationsmapp...",
            [T.StatusExtract] = "Packar upp filer...",
            [T.StatusDesktop] = "Skapar genväg på skrivbordet...",
            [T.StatusStartMenu] = "Skapar genväg på Start-menyn...",
            [T.StatusRegister] = "Registrerar programmet...",
            [T.StatusAssoc] = "Registrerar filassociationer...",
            [T.StatusPath] = "Lägger till i PATH...",
            [T.StatusUninstaller] = "Skapar avinstallationsprogram...",
            [T.StatusRemovingPrevious] = "Tar bort tidigare installation {0}...",
            [T.StatusRemovingVersion] = "Tar bort tidigare version {0}...",
            [T.ErrRemovalFailed] = "Den tidigare installationen ({0}) kunde inte tas bort (kod {1}).",
            [T.ErrUninstallerNotFinished] = "Avinstallationen slutfördes inte.",
            [T.ErrNoConfig] = "Det går inte att avinstallera - konfigurationen hittades inte.",
            [T.AlsoInstall] = "Installera även: {0} (kräver administratör)",
            [T.StatusPrerequisite] = "Installerar: {0}...",
            [T.PrerequisiteFailed] = "Följande komponenter kunde inte installeras:",
            [T.PrerequisiteManual] = "{0} fungerar kanske inte korrekt förrän de har installerats."
        };
    }
}
