/*
 * Keeps the application's localization table: groups of keys, each with a default text and
 * translations per loc code, plus the supported languages and server sync info. InitializeAndLoad
 * reads the global file and then the local file. It then scans every loadable type of the
 * application's assemblies, turning public static bbL-typed fields into keys and letting bbLng
 * attributes initialize themselves. Synchronize repeats that scan, also constructing types, and
 * drops keys no longer used. TranslateX and TranslateKey find a key by type full name and key
 * name. Edits call Autosave, which uses a one-second timer under its own lock to write the local
 * file after changes settle.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using lornerex.IO;
using lornerex.Reflection;
namespace lornerex.App;
/// <summary>
/// The loaders and Synchronize reach keys and the current culture through bbApp.Lng rather than
/// this, so they act on whichever instance that property returns.
/// </summary>
public class bbLng
{
    /// <summary>
    /// Version notes for the class; nothing in this class reads them.
    /// </summary>
    public static bbVersionText ver005 = new bbVersionText("bbLng", "2016-08-25 port from bb4core to bb5core");
    public static bbVersionText ver004 = new bbVersionText("bbLng", "2016-04-25 added ");
    public static bbVersionText ver003 = new bbVersionText("bbLng", "2016-04-04 support for manual setting contradictory to DefaultText");
    public static bbVersionText ver002 = new bbVersionText("bbLng", "2016-03-30 London Revision of Assembly lornerex.App, Folder Lng - Localization");
    public static bbVersionText ver001 = new bbVersionText("bbLng", "2016-03-19 Fundamental few classes bbLng, bbLngKey, bbLngGroup and appropriate attributes");
    ////////////////////////////////////////////////////////////////////////////////////    
    public static CultureInfo CultureInfoFromLocCode(string loc_code) { return new CultureInfo(loc_code); }
    /// <summary>
    /// Keeps the text before the first hyphen, so "cs-CZ" gives "cs" and "en-GB" gives "en"; a
    /// neutral name such as "de" comes back unchanged.
    /// </summary>
    public static string LocCodeFromCultureInfo(CultureInfo i) { string s = i.Name; if (s.IndexOf('-') != -1) { return s.Split('-')[0]; } return s; }
    // Culture names the reports switch on (fr00: keep the current culture) and the loc codes
    // (as LocCodeFromCultureInfo gives them) they map to.
    public const string fr00 = nameof(fr00), czcz = "cs-CZ", skSK = "sk-SK", deDE = "de-DE", enEN = "en-GB", huHU = "hu-HU", plPL = "pl-PL", ruRU = "ru-RU";
    /// <summary>
    /// Two-letter loc codes in the form LocCodeFromCultureInfo returns; CZ and LNG_CS hold the same
    /// value.
    /// </summary>
    public const string CZ = "cs", LNG_CS = "cs", LNG_SK = "sk", LNG_DE = "de", LNG_EN = "en", LNG_HU = "hu", LNG_PL = "pl", LNG_RU = "ru";
    // Font markers and the list separator of the report texts; each is its own name.
    public const string KICK = nameof(KICK), KICKL = nameof(KICKL), KENT = nameof(KENT);
    ////////////////////////////////////////////////////////////////////////////////////    
    private object _syncRoot = new object();
    private bool _initialized;
    private bool _debug;
    private bbLocWeb_Server _server = new bbLocWeb_Server();
    bbLngServerInfo _serverInfo = new bbLngServerInfo();
    /// <summary>
    /// The constructor overwrites this initial value with its argument.
    /// </summary>
    string _default_locCode = AppEnvironment.GG.Culture.LoCode;
    List<string> _languages = new List<string>();
    /// <summary>
    /// Prefixes of "Group.Key" names whose keys are given the EVER level; filled while scanning
    /// types and not cleared in this class.
    /// </summary>
    List<string> _synchronization_everMasks = new List<string>();
    List<bbLngGroup> groups = new List<bbLngGroup>();
    ////////////////////////////////////////////////////////////////////////////////////    
    /// <summary>        
    /// Inicialize bbLng with property DefaultCode
    /// </summary>
    internal bbLng(string defaultLocCode)
    {
        _default_locCode = defaultLocCode;
        // The list starts with the current culture's code, which may differ from defaultLocCode;
        // LoadGlobalFile replaces the list with the default code alone.
        _languages.Add(AppEnvironment.GG.Culture.LoCode);
    }
    /// <summary>
    /// Files load before the scan, so the scan compares code default texts against loaded ones and
    /// resets stale translations; autosave is switched on last, so neither loading nor scanning
    /// schedules a write.
    /// </summary>
    internal void InitializeAndLoad()
    {
        Load();
        _Initialize();
        AutosaveEnabled = true;
    }
    /// <summary>
    /// Returns a copy, so callers can iterate while languages are added or removed.
    /// </summary>
    public string[] LANGUAGES { get { lock (_syncRoot) { return _languages.ToArray(); } } }
    /// <summary>
    /// Exact, case-sensitive comparison, so "CS" does not match "cs".
    /// </summary>
    public bool LanguageSupported(string code)
    {
        lock (_syncRoot)
        {
            foreach (string s in _languages)
                if (s == code)
                    return true;
            return false;
        }
    }
    ////////////////////////////////////////////////////////////////////////////////    
    public void AddLanguage(string language)
    {
        lock (_syncRoot)
        {
            // Null, empty or whitespace-only names throw; an existing name is silently kept once.
            if (language == null || language.Trim() == "")
                throw new Exception("Can not add empty language !");
            if (_languages.IndexOf(language) == -1)
                _languages.Add(language);
        }
    }
    ////////////////////////////////////////////////////////////////////////////////////    
    public void RemoveLanguage(string language)
    {
        lock (_syncRoot)
        {
            // The current thread moves to the default culture before its language disappears; the
            // comparison uses the two-letter code.
            if (LOC_CODE_CURRENT == language)
                LOC_CODE_CURRENT = LOC_CODE_DEFAULT;
            // Every key drops its translation for that language before the code leaves the list.
            foreach (bbLngGroup g in groups)
                foreach (bbLngKey k in g.GetKeys())
                    k.ResetValue(language);
            _languages.Remove(language);
            Autosave();
        }
    }
    private void ResetLanguages()
    {
        lock (_syncRoot)
        {
            // Replaces the list with the default code only, discarding the current-culture code
            // added by the constructor.
            _languages = new List<string>();
            _languages.Add(LOC_CODE_DEFAULT);
        }
    }
    ////////////////////////////////////////////////////////////////////////////////////    
    public bool Initialized { get { lock (_syncRoot) { return _initialized; } } set { lock (_syncRoot) { _initialized = value; } } }
    public bool Debug { get { lock (_syncRoot) { return _debug; } } set { lock (_syncRoot) { _debug = value; } } }
    public bbLocWeb_Server SERVER { get { return _server; } }
    /// <summary>
    /// Setting the info schedules a save of the local file.
    /// </summary>
    public bbLngServerInfo SERVER_INFO { get { lock (_syncRoot) { return _serverInfo; } } set { lock (_syncRoot) { _serverInfo = value; Autosave(); } } }
    public string LOC_CODE_DEFAULT { get { return _default_locCode; } }
    public string LOC_CODE_CURRENT
    {
        // Reads the calling thread's UI culture, so each thread can report a different code.
        get { lock (_syncRoot) { return LocCodeFromCultureInfo(Thread.CurrentThread.CurrentUICulture); } }
        set
        {
            lock (_syncRoot)
            {
                if (LOC_CODE_CURRENT == value) { return; }
                // Builds a culture from the bare code, e.g. "en" gives the neutral English
                // culture; an unknown code makes the CultureInfo constructor throw. Only the
                // calling thread's UI and formatting cultures change.
                CultureInfo ci = bbLng.CultureInfoFromLocCode(value);
                Thread.CurrentThread.CurrentUICulture = ci;
                Thread.CurrentThread.CurrentCulture = ci;
            }
        }
    }
    internal void _ResetSync()
    {
        // GetGroups returns a copy, so this loop runs without holding _syncRoot.
        foreach (bbLngGroup g in GetGroups())
            g.ResetSync();
    }
    /// <summary>
    /// Marks keys as EVER when "Group.Key" starts with any non-empty mask. With group names being
    /// type full names, mask "lornerex.App" matches key "Bar" of type "lornerex.App.Foo", since
    /// "lornerex.App.Foo.Bar" starts with it. It only raises keys to EVER and never lowers them.
    /// </summary>
    void _SynchronizationConfigure()
    {
        foreach (bbLngGroup g in GetGroups())
            foreach (bbLngKey k in g.GetKeys())
            {
                string group_and_key = g.Name + "." + k.Name;
                foreach (string e in _synchronization_everMasks)
                    if (e != "" && group_and_key.StartsWith(e))
                        k.Level = bbLngKey.enLevel.EVER;
            }
    }
    private bool _synchronization;
    public bool Synchronization { get { lock (_syncRoot) { return _synchronization; } } set { lock (_syncRoot) { _synchronization = value; } } }
    /// <summary>
    /// Registers one type: adds its full name as an EVER mask when marked, optionally constructs
    /// it, turns its public static bbL fields into keys in the group named by the type's full name,
    /// and initializes bbLng attributes on its public members.
    /// </summary>
    void _InitializeType(Type t, bool performRecursiveTypeInit = false)
    {
        string className = t.Name; FieldInfo[] fs = t.GetFields();
        // L-EVER="" suppress synchronization for some keys        
        foreach (bbLngLevelEVERAttribute attr in t.GetCustomAttributes<bbLngLevelEVERAttribute>())
            _synchronization_everMasks.Add(t.FullName);
        // call class constructor so classes are initialized
        if (performRecursiveTypeInit == true)
        {
            // Only a public constructor taking exactly one bbLng qualifies; the first match is
            // invoked with this instance, and the object is disposed at once when it is
            // IDisposable.
            ConstructorInfo[] cs = t.GetConstructors();
            foreach (ConstructorInfo c in cs)
            {
                ParameterInfo[] ps = c.GetParameters();
                if (ps.Length == 1 && ps[0].ParameterType == typeof(bbLng)) // bbLng parameter - early bb5 sistem classes aka programe TLB
                {
                    try
                    {
                        object o = Activator.CreateInstance(t, new object[] { this });
                        if (o is IDisposable)
                            ((IDisposable)o).Dispose();
                    }
                    catch (Exception ex)
                    {
                        // A failing constructor ends the whole scan, with the type name and inner
                        // message kept.
                        throw new Exception("Unable to construct type '" + t.Name + "' due to " + ex.Message + ".");
                    }
                    break;
                }
            }
        }
        // seek fields of bbL... Lng (inherits bbL) that are public static and makes a key
        Type bbLType = typeof(bbL);
        // GetFields without flags returns public static and instance fields alike, so a bbL
        // instance field reaches the IsStatic check and throws.
        foreach (FieldInfo f in fs)
        {
            if (bbLType.IsAssignableFrom(f.FieldType))
            {
                if (!f.IsStatic)
                    throw new Exception("Field '" + t.ToString() + "." + f.Name);
                // The field must already hold a bbL object; a null value throws.
                bbL l = f.GetValue(null) as bbL;
                if (l == null)
                    throw new Exception("Field must equal to New bbLng(...)");
                // default text is defined by property of bbL type                                  
                l.Initialize(t);
                // The bbL object learns its declaring type and field name before its DefaultText
                // is read.
                l.Initialize(f.Name);
                // A field with empty default text creates no key.
                if (l.DefaultText != null && l.DefaultText != "")
                {
                    bbLngKey k = _FindOrCreateKey(t.FullName, f.Name, l.DefaultText, l.Description);
                    k.Used = true;
                    // A changed source text makes existing translations stale, so all of them are
                    // reset.
                    if (k.DefaultText != l.DefaultText)
                    {
                        k.DefaultText = l.DefaultText;
                        k.ResetAll();
                    }
                    // A changed description only updates the key and schedules a save;
                    // translations stay.
                    if (k.Description != l.Description)
                    {
                        k.Description = l.Description;
                        Autosave();
                    }
                }
            }
        }
        // Attributes are looked up with inherit true, so attributes declared on base members also
        // initialize.
        foreach (PropertyInfo p in t.GetProperties())
        {
            foreach (bbLngAttribute bbLngAttr in p.GetCustomAttributes<bbLngAttribute>(true))
                bbLngAttr.Initialize(p);
        }
        foreach (FieldInfo f in t.GetFields())
        {
            foreach (bbLngAttribute bbLngAttr in f.GetCustomAttributes<bbLngAttribute>(true))
                bbLngAttr.Initialize(f);
        }
    }
    /// <summary>
    /// For each assembly, namespace-level EVER masks are collected before its types are scanned.
    /// The masks are applied once at the end, after every group exists. Types are not constructed
    /// here.
    /// </summary>
    void _Initialize()
    {
        Assembly[] aa = bbApp.Assemblies.Get();
        foreach (Assembly a in aa)
        {
            // synchronization prohibited
            foreach (bbLngLevelEVERNamespaceAttribute eNSAttr in a.GetCustomAttributes<bbLngLevelEVERNamespaceAttribute>())
                _synchronization_everMasks.Add(eNSAttr.Mask);
            // set types
            IEnumerable<Type> tt = bbReflection.GetLoadableTypes(a);
            int secs = tt.Count();
            foreach (Type t in tt)
                _InitializeType(t);
        }
        _SynchronizationConfigure();
    }
    // Manual synchronization of sources        
    /// <summary>
    /// This method is able to write new keys into ALL applicatio sources.
    /// Best practice is to invole this method once a day with bbApp.EnvironmentType.Admin
    /// </summary>
    public void Synchronize(bbAppProgress_ths p = null)
    {
        try
        {
            // While the flag is set, TranslateX creates missing keys instead of only reading them.
            Synchronization = true;
            bbLocalizationWinForms.EnsureInitialized();
            // Translations wanted only in default language
            string currLocCode = bbApp.Lng.LOC_CODE_CURRENT;
            bbApp.Lng.LOC_CODE_CURRENT = bbApp.Lng.LOC_CODE_DEFAULT;
            // reset used of all keys
            foreach (bbLngGroup g in GetGroups())
                g.ResetUsed();
            Assembly[] aa = bbApp.Assemblies.Get();
            int i = 1;
            foreach (Assembly a in aa)
            {
                // Progress counts assemblies from 1 up to the array length.
                if (p != null)
                    p.WriteProgress("Discovering translations in assembly: " + a.FullName, 0, aa.Length, i++, ConsoleColor.DarkYellow);
                // Find all those public static fields in app default namespace
                IEnumerable<Type> tt = bbReflection.GetLoadableTypes(a);
                foreach (Type t in tt)
                    _InitializeType(t, true);
            }
            foreach (bbLngGroup g in GetGroups())
                g.RemoveUnused();
            _SynchronizationConfigure();
            bbApp.Lng.LOC_CODE_CURRENT = currLocCode;
        }
        finally
        {
            Synchronization = false;
        }
    }
    ////////////////////////////////////////////////////////////////////////////////////    
    public int KeysCount
    {
        get
        {
            // Adds up per-group counts under the lock, so the total reflects one moment.
            lock (_syncRoot)
            {
                int c = 0;
                foreach (bbLngGroup g in groups)
                    c += g.KeysCount;
                return c;
            }
        }
    }
    ////////////////////////////////////////////////////////////////////////////////////    
    private bbLngKey _FindKey(string groupName, string keyName)
    {
        lock (_syncRoot)
        {
            // Linear search by exact group name; null when either the group or the key is absent.
            bbLngGroup g = null; foreach (bbLngGroup g2 in groups) if (g2.Name == groupName) { g = g2; break; };
            if (g == null) return null;
            return g.FindKey(keyName);
        }
    }
    private bbLngKey _FindKey(Type t, string keyName)
    {
        return _FindKey(t.FullName, keyName);
    }
    ////////////////////////////////////////////////////////////////////////////////////        
    private bbLngKey _FindOrCreateKey(string groupName, string keyName, string defaultText, string description = "")
    {
        lock (_syncRoot)
        {
            bbLngGroup g = null; foreach (bbLngGroup g2 in groups) if (g2.Name == groupName) { g = g2; break; };
            // A new group is added and a save is scheduled; creating the key itself is left to the
            // group.
            if (g == null) { g = new bbLngGroup(groupName); groups.Add(g); Autosave(); }
            return g.FindOrCreateKey(keyName, defaultText, description);
        }
    }
    private bbLngKey _FindOrCreateKey(Type t, string keyName, string defaultText)
    {
        return _FindOrCreateKey(t.FullName, keyName, defaultText);
    }
    ////////////////////////////////////////////////////////////////////////////////////        
    public List<bbLngGroup> GetGroups()
    {
        lock (_syncRoot)
        {
            // A snapshot: groups added later do not appear, but the group objects are shared with
            // the table.
            List<bbLngGroup> gs = new List<bbLngGroup>();
            gs.AddRange(groups);
            return gs;
        }
    }
    ////////////////////////////////////////////////////////////////////////////////////    
    public void RemoveKey(string groupName, string keyName)
    {
        lock (_syncRoot)
        {
            bbLngGroup g = null; foreach (bbLngGroup g2 in groups) if (g2.Name == groupName) { g = g2; break; };
            // An unknown group is ignored, yet a save is still scheduled.
            if (null != g) g.RemoveKey(keyName);
            Autosave();
        }
    }
    ////////////////////////////////////////////////////////////////////////////////////            
    // Translate text according to type.keyname and globalLoc, if None return defaultText        
    /// <summary>
    /// method called from WinForms designer is the problem so it need not throw exceptions
    /// </summary>                        
    public string TranslateX(Type type, string keyName, string defaultText, string loc_code = null)
    {
        try
        {
            if (loc_code == null) loc_code = LOC_CODE_CURRENT;
            if (Synchronization)
            {
                // Empty or null default text creates no key during synchronization.
                if (defaultText == null || defaultText == "") return ("");
                bbLngKey k = _FindOrCreateKey(type, keyName, defaultText);
                if (k.Version <= bbApp.Version.Current.Version && k.DefaultText != defaultText)
                {
                    k.DefaultText = defaultText; // change when synchronize
                    k.ResetAll();
                }
                k.Version = bbApp.Version.Current.Version;
                k.Used = true;
                if (_debug)
                    return ("+" + k.GetValue(loc_code).Translation);
                else
                    return (k.GetValue(loc_code).Translation);
            }
            else
            {
                bbLngKey k = _FindKey(type, keyName);
                if (k != null)
                {
                    if (_debug)
                        return ("+" + k.GetValue(loc_code).Translation);
                    else
                        return (k.GetValue(loc_code).Translation);
                }
                if (defaultText == null || defaultText == "") return ("");
                if (_debug)
                    return ("+" + defaultText);
                else
                    return (defaultText);
            }
        }
        catch
        {
            return (defaultText);
            // any translation does not throw errors
        }
    }
    /// <summary>
    /// Unlike TranslateX, there is no default-text fallback and no catch: a missing key returns the
    /// marker text, and errors from the key propagate.
    /// </summary>
    public string TranslateKey(Type type, string keyName, string loc_code = null)
    {
        if (loc_code == null) loc_code = LOC_CODE_CURRENT;
        {
            bbLngKey k = _FindKey(type, keyName);
            if (k != null)
            {
                if (_debug)
                    return ("+" + k.GetValue(loc_code).Translation);
                else
                    return (k.GetValue(loc_code).Translation);
            }
            return ("#KEY_NOT_FOUND#");
        }
    }
    /// <summary>
    /// Applies a translation only when the key exists and its default text still matches, so a
    /// translation made for an older source text is dropped. It is marked manual, so SaveLocalFile
    /// writes it.
    /// </summary>
    internal void _setKeyTranslation(string groupName, string keyName, long version, string defaultText, string loc_code, string translation)
    {
        bbLngKey k = _FindKey(groupName, keyName);
        if (k != null && k.DefaultText == defaultText)
            k.SetValue(loc_code, translation, bbLngKeyTranslationSource.@manual);
    }
    ////////////////////////////////////////////////////////////////////////////////////    
    private bool _autosaveEnabled = false;
    public bool AutosaveEnabled { get { lock (guard) { return _autosaveEnabled; } } set { lock (guard) { _autosaveEnabled = value; } } }
    /// <summary>
    /// Separate from _syncRoot; the timer callback releases it before saving, so guard is never
    /// held while _syncRoot is taken.
    /// </summary>
    private object guard = new object();
    Timer timer;
    DateTime whenSave = DateTime.MaxValue;
    public void Autosave()
    {
        lock (guard)
        {
            if (!AutosaveEnabled) return;
            if (timer == null)
                timer = new System.Threading.Timer(new TimerCallback(_TimerCallback), null, 0, 1000);
            whenSave = DateTime.Now.AddSeconds(5.0);
        }
    }
    void _TimerCallback(object stateObj)
    {
        bool save = false;
        lock (guard)
        {
            // Save time passed: the timer is dropped so the next Autosave starts a fresh one.
            if (whenSave < DateTime.Now)
            {
                if (timer != null) { timer.Dispose(); timer = null; }
                save = true;
            }
        }
        // The save runs outside guard, so Autosave calls during the save do not block; failures
        // are swallowed.
        if (!save) return;
        try
        {
            SaveLocal(); // perform action on a timer
            return;
        }
        catch
        {
            return;
        }
    }
    ////////////////////////////////////////////////////////////////////////////////////    
    public void SaveGlobalFile(string filename)
    {
        // Writes everything to a ".tmp" file, then rotates files. The old ".prev" is deleted, the
        // current file becomes ".prev", and the temp file takes the final name. Each step's
        // failure is ignored, so a first save with no existing file still ends with the temp file
        // moved into place.
        string tmpPath = filename + ".tmp";
        string prevPath = filename + ".prev";
        int c = 0;
        using (FileStream f = new FileStream(tmpPath, FileMode.OpenOrCreate, FileAccess.Write))
        using (bbPropStreamFormatter pw = new bbPropStreamFormatter(f))
        {
            // OpenOrCreate keeps old bytes, so the stream is truncated before writing.
            f.SetLength(0); // file will be cleared                                                                
            // Record order matters to LoadGlobalFile: server info, LOC_CODE/date pairs, languages,
            // then per key its fields followed by LOC_CODE/TRANSLATION pairs.
            pw.WriteValue("server_info", SERVER_INFO.LastKeyChange);
            foreach (KeyValuePair<string, DateTime> kvp in SERVER_INFO.GetChanges())
            {
                pw.WriteValue("LOC_CODE", kvp.Key);
                pw.WriteValue("SERVER_INFO_LAST_UPDATE_DATETIME", kvp.Value);
            }
            foreach (string language in LANGUAGES)
                pw.WriteValue("LANGUAGES", language);
            foreach (bbLngGroup g in GetGroups())
            {
                foreach (bbLngKey k in g.GetKeys())
                {
                    // Keys without default text are not written.
                    if (k.DefaultText == null || k.DefaultText == "") continue;
                    {
                        pw.WriteValue("KEY_GROUP_NAME", g.Name);
                        pw.WriteValue("KEY_NAME", k.Name);
                        pw.WriteValue("KEY_DESCRIPTION", k.Description);
                        pw.WriteValue("KEY_VERSION", k.Version);
                        pw.WriteValue("KEY_DEFAULT_TEXT", k.DefaultText);
                        pw.WriteValue("KEY_SYNCTIME", k.SyncTime);
                        c++;
                        foreach (bbLngKeyTranslationInfo vv in k.GetTranslations())
                        {
                            pw.WriteValue("LOC_CODE", vv.Code);
                            pw.WriteValue("TRANSLATION", vv.Translation);
                        }
                    }
                }
            }
        }
        try
        {
            File.Delete(prevPath);
        }
        catch (Exception ex)
        {
        }
        try
        {
            File.Move(filename, prevPath);
        }
        catch (Exception ex)
        {
        }
        try
        {
            File.Move(tmpPath, filename);
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Reads a flat stream of key/value records. Each value is held in a local until the record
    /// that consumes it arrives. KEY_DEFAULT_TEXT creates the key from the latest group and name
    /// and sets its version. KEY_SYNCTIME and TRANSLATION apply to that last key. Translations are
    /// marked global.
    /// </summary>
    public void LoadGlobalFile(string filename)
    {
        lock (_syncRoot)
        {
            // Server info and languages are rebuilt entirely from the file, starting from the
            // default code alone.
            SERVER_INFO.Reset();
            ResetLanguages();
            string g = null, k = null, t = null;
            long version = 0;
            string l = null;
            string lc = null;
            string sd;
            bbLngKey ki = null;
            int c = 0;
            using (FileStream f = new FileStream(filename, FileMode.Open, FileAccess.Read))
            using (bbPropStreamFormatter pr = new bbPropStreamFormatter(f))
            {
                while (!pr.Eof)
                {
                    bbPropStreamFormatterKeyValue pv = pr.ReadKeyValue();
                    if (pv.Key == "server_info")
                        SERVER_INFO.LastKeyChange = pv.Value.AsDateTime;
                    // LOC_CODE feeds both l and lc, so one record type serves both the server-info
                    // pairs and the translation pairs.
                    if (pv.Key == "LOC_CODE")
                        l = pv.Value.AsString;
                    if (pv.Key == "SERVER_INFO_LAST_UPDATE_DATETIME")
                        SERVER_INFO.SetLocChange(l, pv.Value.AsDateTime);
                    if (pv.Key == "LANGUAGES")
                        AddLanguage(pv.Value.AsString);
                    if (pv.Key == "KEY_GROUP_NAME")
                        g = pv.Value.AsString;
                    if (pv.Key == "KEY_NAME")
                        k = pv.Value.AsString;
                    if (pv.Key == "KEY_DESCRIPTION")
                        sd = pv.Value.AsString;
                    if (pv.Key == "KEY_VERSION")
                        version = pv.Value.AsInt64;
                    if (pv.Key == "KEY_DEFAULT_TEXT")
                    {
                        t = pv.Value.AsString;
                        ki = bbApp.Lng._FindOrCreateKey(g, k, t);
                        ki.Version = version;
                        c++;
                    }
                    if (pv.Key == "KEY_SYNCTIME")
                        ki.SyncTime = pv.Value.AsDateTime;
                    if (pv.Key == "LOC_CODE")
                        lc = pv.Value.AsString;
                    if (pv.Key == "TRANSLATION")
                    {
                        // Every language that has a translation is added, even when it is absent
                        // from the LANGUAGES records.
                        AddLanguage(lc);
                        t = pv.Value.AsString;
                        ki.SetValue(lc, t, bbLngKeyTranslationSource.@global);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Writes only local and manual translations, one complete record per translation, so each can
    /// be read alone. It writes the file in place with no temp file, holding _syncRoot so keys
    /// cannot be added while it writes.
    /// </summary>
    public void SaveLocalFile(string filename)
    {
        lock (_syncRoot)
        {
            using (FileStream f = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Write))
            using (bbPropStreamFormatter pw = new bbPropStreamFormatter(f))
            {
                f.SetLength(0); // file will be cleared
                foreach (bbLngGroup g in GetGroups())
                {
                    foreach (bbLngKey k in g.GetKeys())
                    {
                        foreach (bbLngKeyTranslationInfo tr in k.GetTranslations())
                        {
                            if (tr.Source != bbLngKeyTranslationSource.local && tr.Source != bbLngKeyTranslationSource.@manual)
                                continue;
                            pw.WriteValue("KEY_GROUP_NAME", g.Name);
                            pw.WriteValue("KEY_NAME", k.Name);
                            pw.WriteValue("KEY_VERSION", k.Version);
                            pw.WriteValue("KEY_DEFAULT_TEXT", k.DefaultText);
                            pw.WriteValue("LOC_CODE", tr.Code);
                            pw.WriteValue("TRANSLATION", tr.Translation);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Values accumulate until a TRANSLATION record, which uses the latest group, key, version,
    /// default text and loc code. Unlike the global loader, it does not add the language to the
    /// supported list.
    /// </summary>
    public void LoadLocalFile(string filename)
    {
        lock (_syncRoot)
        {
            string g = null, k = null, l = null, t = null;
            long version = 0;
            string sz;
            using (FileStream f = new FileStream(filename, FileMode.Open, FileAccess.Read))
            using (bbPropStreamFormatter pr = new bbPropStreamFormatter(f))
            {
                while (!pr.Eof)
                {
                    bbPropStreamFormatterKeyValue pv = pr.ReadKeyValue();
                    if (pv.Key == "KEY_GROUP_NAME")
                        g = pv.Value.AsString;
                    if (pv.Key == "KEY_NAME")
                        k = pv.Value.AsString;
                    if (pv.Key == "KEY_VERSION")
                        version = pv.Value.AsInt64;
                    if (pv.Key == "KEY_DEFAULT_TEXT")
                        t = pv.Value.AsString;
                    if (pv.Key == "LOC_CODE")
                        l = pv.Value.AsString;
                    if (pv.Key == "TRANSLATION")
                    {
                        sz = pv.Value.AsString;
                        // Missing keys are created from the record. A translation applies only
                        // when the record's version is not lower than the key's, and it then
                        // raises the key's version. With the key at 3, a record at 4 applies and
                        // the key becomes 4; a record at 3 applies; a record at 2 is skipped.
                        bbLngKey ki = bbApp.Lng._FindOrCreateKey(g, k, t);
                        if (ki.Version <= version)
                        {
                            ki.Version = version;
                            ki.SetValue(l, sz, bbLngKeyTranslationSource.local);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Loads labeling from global and local file. Inicialization methos must precede.
    /// </summary>    
    public void Load()
    {
        // Global first, then local, so a local translation with a key version not lower overrides
        // the global one. Missing or unreadable files are ignored.
        LoadGlobal();
        LoadLocal();
    }
    /// <summary>
    /// Any exception, including a missing file, leaves the table as far as it was read.
    /// </summary>
    public void LoadGlobal()
    {
        try
        {
            LoadGlobalFile(bbApp.Environment.LanguageGlobalFileName);
        }
        catch (Exception ex)
        {
        }
    }
    public void LoadLocal()
    {
        try
        {
            LoadLocalFile(bbApp.Environment.LanguageLocalFileName);
        }
        catch (Exception ex)
        {
        }
    }
    public void SaveGlobal()
    {
        string fn = bbApp.Environment.LanguageGlobalFileName;
        SaveGlobalFile(fn);
    }
    /// <summary>
    /// The directory is created first; errors reach the caller, and the autosave timer swallows
    /// them.
    /// </summary>
    public void SaveLocal()
    {
        string fn = bbApp.Environment.LanguageLocalFileName;
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fn));
        SaveLocalFile(fn);
    }
    ////////////////////////////////////////////////////////////////////////////////////    
}
