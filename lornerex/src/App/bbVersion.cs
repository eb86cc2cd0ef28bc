/*
 * Collects release records and dated change notes, found by reflection on static fields, into a
 * list of releases ordered newest first. Initialize first gathers and sorts every
 * bbVersionRelease, then attaches each bbVersionText to the earliest release dated on or after the
 * note. Notes newer than every release get a new release created for them. A separate static path
 * handles the version-info command-line request: it finds the newest release and packs its number
 * into an exit code.
 */
using System.Reflection;
using System.Transactions;

namespace lornerex.App
{
    /// <summary>
    /// Inherits from bbL, so Text is the localised wording; ordering by CompareTo is by date,
    /// newest first.
    /// </summary>
    public class bbVersionText : bbL, IComparable<bbVersionText>
    {
        DateTime _Date;
        public DateTime Date { get { return _Date; } set { this._Date = value; } }
        public string Text { get { return L; } }

        /// <summary>
        /// The date is parsed with the invariant culture, so "2026-03-12" reads the same on every
        /// machine. A date held by the hidden-string holders can't be read here: it stays DateTime.MinValue.
        /// </summary>
        string _ShortText;
        /// <summary>
        /// The first constructor argument as given (a date or a short label such as "001 ...").
        /// </summary>
        public string ShortText { get { return _ShortText; } }

        public bbVersionText(string dateYYYY_MM_DD, string text) : base(text, d.dp.퀣())
        {
            _ShortText = dateYYYY_MM_DD;
            // If the string does not parse, _Date stays DateTime.MinValue. Such a note sorts after
            // all dated ones and is attached to the earliest release.
            DateTime.TryParse(dateYYYY_MM_DD, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out this._Date);
        }

        /// <summary>
        /// Only a text: ShortText is the text and Date stays MinValue.
        /// </summary>
        public bbVersionText(string text) : base(text, d.dp.퀣())
        {
            _ShortText = text;
        }

        public bbVersionText(DateTime date, string text) : base(text, d.dp.퀣())
        {
            this._Date = date;
        }

        /// <summary>
        /// The negation reverses date order, so List.Sort puts the latest date at index 0, which is
        /// what Current relies on.
        /// </summary>
        public int CompareTo(bbVersionText other)
        {
            return -_Date.CompareTo(other._Date);
        }


    }

    public class bbVersionRelease : bbVersionText
    {
        List<bbVersionText> _Texts = new List<bbVersionText>();
        public List<bbVersionText> Texts { get { return _Texts; } }

        long _Version;
        public long Version { get { return _Version; } set { _Version = value; } }

        public bbVersionRelease(string dateYYYY_MM_DD, long version, string text = "") : base(dateYYYY_MM_DD, text)
        {
            _Version = version;
        }

        public bbVersionRelease(DateTime date, long version, string text) : base(date, text)
        {
            _Version = version;
        }
    }

    public class bbVersion
    {
        public const string VersionInfo_Param = "--appversioninfo";   // Parametr: --appversioninfo
        public const int VersionInfo_Mark = 0x56520000;               // Klíč = (VersionInfo_Mark | highVersion).

        /// <summary>
        /// Matches the parameter anywhere in the arguments, ignoring case; a null array counts as
        /// no request.
        /// </summary>
        public static bool IsVersionInfoRequest(string[] args)
        {
            if (args == null) { return false; }
            foreach (string arg in args)
            {
                if (string.Equals(arg, VersionInfo_Param, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike Initialize, this scans public and non-public static fields of just the two given
        /// types. The newest release is the one with the highest Version, not the latest date.
        /// </summary>
        public static int GetVersionInfoExitCode(Type releases, Type notes)
        {
            bbVersionRelease? current = null;

            foreach (FieldInfo fi in releases.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (fi.FieldType != typeof(bbVersionRelease)) { continue; }
                bbVersionRelease? r = fi.GetValue(null) as bbVersionRelease;
                if (r is null) { continue; }
                if (current is null || r.Version > current.Version) { current = r; }
            }

            // The bare mark, with a zero low half, signals that no usable version was found: no
            // release, a note dated after the newest release, or a version out of range.
            if (current is null) { return VersionInfo_Mark; }

            foreach (FieldInfo fi in notes.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (fi.FieldType != typeof(bbVersionText)) { continue; }
                bbVersionText? n = fi.GetValue(null) as bbVersionText;
                if (n is null) { continue; }
                if (n.Date > current.Date) { return VersionInfo_Mark; }
            }

            // The range check keeps the number inside the low 16 bits, so the OR cannot alter the
            // mark's high half; a negative version would otherwise set every high bit.
            if (current.Version < 0 || current.Version > 0xFFFF) { return VersionInfo_Mark; }
            // For example, version 3 gives 0x56520003.
            return VersionInfo_Mark | (int)current.Version;
        }

        public static bbVersionText ver001 = new bbVersionText("2026-03-12", "Duplicate LOC_CODE using differs name - fixed");
        public static bbVersionText ver000 = new bbVersionText("2026-03-11", "Project renamed: BBTrans -> bbLoc");

        List<bbVersionRelease> _Releases = new List<bbVersionRelease>();

        /// <summary>
        /// With no releases, each read builds a fresh, unstored release dated now with version
        /// long.MaxValue.
        /// </summary>
        public bbVersionRelease Current { get { return _Releases.Count > 0 ? _Releases[0] : new bbVersionRelease(DateTime.UtcNow, long.MaxValue, d.dp.큌퀻()); } }
        public List<bbVersionRelease> Releases { get { return _Releases; } }

        /// <summary>
        /// Picks the release with the earliest date not before the given date. For example, with
        /// releases on day 10 (v1) and day 20 (v2), a note from day 15 goes to v2. A note from day
        /// 25 creates v3 dated now, which is added and re-sorted.
        /// </summary>
        private bbVersionRelease _findOrCreateRelease(DateTime date)
        {
            bbVersionRelease? closest = null;
            long maxVersion = -1;

            for (int i = 0; i < _Releases.Count; i++)
            {
                bbVersionRelease release = _Releases[i];
                if (release.Date >= date)
                {
                    if (closest is null || closest.Date > release.Date) { closest = release; }
                }

                // The maximum is taken over all releases, so a created release always numbers one
                // above every existing one.
                if (release.Version > maxVersion) { maxVersion = release.Version; }
            }
             
            if (closest is null)
            {
                closest = new bbVersionRelease(DateTime.UtcNow, maxVersion + 1, d.dp.큌퀻());
                _Releases.Add(closest);
                _Releases.Sort();
            }

            return closest;
        }

        /// <summary>
        /// GetFields with no flags returns public fields only, so non-public releases are ignored
        /// here.
        /// </summary>
        void _initTree(Type type)
        {
            string t = type.Name;

            FieldInfo[] texts = type.GetFields();
            foreach (FieldInfo text in texts)
            {
                if (text.FieldType != typeof(bbVersionRelease)) { continue; }

                // Only static fields can be read with GetValue(null); an instance field of this
                // type is rejected.
                if (!text.IsStatic) { throw new Exception(d.dp.큌퀁() + type.ToString() + d.dp.퀪퀯() + text.Name); }

                // check value
                bbVersionRelease? value = text.GetValue(null) as bbVersionRelease;
                if (value == null) { throw new Exception(d.dp.큌쿹()); }

                // IndexOf skips an object that is already listed, so a release reachable from
                // several fields is added once.
                if (_Releases.IndexOf(value) == -1) { _Releases.Add(value); }
            }
        }

        void _initTexts(Type type)
        {
            string t = type.Name;

            FieldInfo[] texts = type.GetFields();
            foreach (FieldInfo text in texts)
            {
                if (text.FieldType != typeof(bbVersionText)) { continue; }

                if (!text.IsStatic) { throw new Exception(d.dp.큌큝() + type.ToString() + d.dp.퀪퀯() + text.Name); }

                // check value
                bbVersionText? value = text.GetValue(null) as bbVersionText;
                if (value == null) { throw new Exception(d.dp.큌퀰()); }

                // Needs _Releases filled and sorted beforehand; if called with an empty list,
                // every note would create its own new release.
                bbVersionRelease release = _findOrCreateRelease(value.Date);

                // check uniqueness of translation object
                if (release.Texts.IndexOf(value) == -1) { release.Texts.Add(value); }
            }
        }

        void _initTree(Assembly assambly)
        {
            Type[] classes = assambly.GetTypes();
            foreach (Type type in classes)
            {
                _initTree(type);
            }               
        }

        void _initTexts(Assembly assambly)
        {
            Type[] classes = assambly.GetTypes();
            foreach (Type type in classes)
            {
                _initTexts(type);
            }
        }

        /// <summary>
        /// The order matters: releases are collected and sorted before any note is attached, so
        /// notes find existing releases instead of creating extra ones.
        /// </summary>
        public void Initialize()
        {
            Assembly[] assemblies = bbApp.Assemblies.Get();
            foreach (Assembly assembly in assemblies)
            {
                _initTree(assembly);                
            }           
            
            _Releases.Sort();

            foreach (Assembly assembly in assemblies)
            {
                _initTexts(assembly);
            }            
        }
    }
}
