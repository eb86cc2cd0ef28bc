/*
 * Provides the localisation model: texts that translate themselves, keys with per-language
 * translations, key groups, and per-language change times. bbL and bbLngAttribute are bound to a
 * declaring type and a key, and ask bbApp.Lng.TranslateX for wording. They fall back to their
 * default text. bbLngKey stores one translation per language code and reports where each value
 * came from. bbLngGroup owns a list of keys, and bbLngServerInfo keeps a change time for each
 * language. Every class that holds a lock takes it on each read and write. Calls that change
 * stored translations or add keys also call bbApp.Lng.Autosave.
 */
using lornerex.LocWeb.Server.API;
using System.Reflection;
using System.Text.Json;
using System.Transactions;

namespace lornerex.App
{
    public class bbLngAttribute : Attribute
    {
        /// <summary>
        /// Null until Initialize binds the attribute to a member; while null, Value returns the raw
        /// text unchanged.
        /// </summary>
        MemberInfo? _Property;

        public string Value
        {
            get
            {
                // The lookup key is the member name, then the string from d.dp.퀪퀯(), then Key,
                // looked up under the member's declaring type; a null last argument leaves the
                // language to TranslateX.
                if (_Property != null) { return bbApp.Lng.TranslateX(_Property.DeclaringType, _Property.Name + d.dp.퀪퀯() + Key, _Value, null); }
                return _Value;
            }
        }

        string _Value;

        private string _Key = d.dp.큌퀭();
        public string Key { get { return _Key; } }
        public MemberInfo? Property { get { return _Property; } }

        public bbLngAttribute(string key, string value)
        {
            this._Key = key;
            this._Value= value;
        }

        /// <summary>
        /// Binds the attribute to the member it decorates, so later Value reads are translated
        /// instead of returning the raw text.
        /// </summary>
        public void Initialize(MemberInfo property)
        {
            this._Property = property;
            // The return value of this TranslateX call is not used.
            bbApp.Lng.TranslateX(property.DeclaringType, property.Name + d.dp.퀪퀯() + Key, _Value, null);
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class bbLngLevelEVERAttribute : Attribute
    {
        public bbLngLevelEVERAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class bbLngLevelEVERNamespaceAttribute : Attribute
    {
        string _Mask = d.dp.퀣();
        public string Mask { get { return _Mask; } }
        public bbLngLevelEVERNamespaceAttribute(string mask) { _Mask = mask; }
    }

    public class bbL
    {
        /// <summary>
        /// Lets a bbL be used wherever a string is expected; the result is the translated L, and a
        /// null instance becomes a null string.
        /// </summary>
        public static implicit operator string(bbL? instance)
        {
            if (instance is null) return null!;
            return instance.L;
        }

        /// <summary>
        /// One lock per instance guards the cached language code and cached translation, so that L
        /// and C see a consistent pair.
        /// </summary>
        private object _Lock = new object();

        string _DefaultText;
        public string DefaultText { get { return _DefaultText; } }

        string _Description = d.dp.퀣();
        public string Description { get { return _Description; } }

        Type? _Type;
        string? _Key;

        /// <summary>
        /// Both Type and Key must be set, through these setters or the Initialize overloads, before
        /// L or C will translate.
        /// </summary>
        internal Type? Type { get { return _Type; } set { _Type = value; } }
        internal string? Key { get { return _Key; } set { _Key = value; } }
        /// <summary>
        /// Identifies the text: its key once set, else its default wording.
        /// </summary>
        public string ID { get { return _Key ?? _DefaultText; } }
        internal void Initialize(Type type) { _Type = type; }
        internal void Initialize(string key) { _Key = key; }

        public bbL(string defaultText, string description = "")
        {
            this._DefaultText = defaultText;
            this._Description = description;
        }

        /// <summary>
        /// _Loc_code records which language _Loc_cache was produced for; together they let L skip
        /// TranslateX while the current language is unchanged.
        /// </summary>
        string? _Loc_code;
        string? _Loc_cache;

        public string L
        {
            get
            {
                lock (_Lock)
                {
                    // While unbound, the default text is returned behind the prefix from d.dp.큌퀺()
                    // rather than translated.
                    if (_Type is null || _Key is null) { return d.dp.큌퀺() + _DefaultText; };

                    string currentLoc_code = bbApp.Lng.LOC_CODE_CURRENT;

                    // The cache is refreshed on first use and whenever the current language code
                    // differs from the cached one. For example, if the current code switches from
                    // "en" to "cs", the next read calls TranslateX again and stores the new
                    // result.
                    if (_Loc_cache == null || _Loc_code == null || _Loc_code != currentLoc_code)
                    {
                        _Loc_code = currentLoc_code;
                        _Loc_cache = bbApp.Lng.TranslateX(_Type, _Key, _DefaultText, null);
                    }

                    return _Loc_cache;
                }
            }
        }

        /// <summary>
        /// Translates into an explicit language code without touching the cache, so asking for
        /// another language never disturbs what L returns.
        /// </summary>
        public string C(string code)
        {
            lock (_Lock)
            {
                if (_Type is null || _Key is null) { return d.dp.큌퀺() + _DefaultText; };
                return bbApp.Lng.TranslateX(_Type, _Key, _DefaultText, code);
            }
        }

        /// <summary>
        /// Returning L means string interpolation and concatenation show the current-language text.
        /// </summary>
        public override string ToString()
        {
            return L;
        }
    }

    /// <summary>
    /// Mutable per-language entry held by bbLngKey; Source stays missing until SetValue assigns
    /// one.
    /// </summary>
    public class bbLngKeyTranslation
    {
        string _Code = d.dp.퀎();
        public string Code { get { return _Code; } set { _Code = value; } }

        string _Translation = d.dp.퀎();
        public string Translation { get { return _Translation; } set { _Translation = value; } }

        bbLngKeyTranslationSource _Source = bbLngKeyTranslationSource.missing;
        public bbLngKeyTranslationSource Source { get { return _Source; } set { _Source = value; } }

        public bbLngKeyTranslation() { }
    }

    /// <summary>
    /// Read-only snapshot handed out by bbLngKey, so callers never hold the key's internal entries.
    /// </summary>
    public class bbLngKeyTranslationInfo
    {
        bbLngKeyTranslationSource _Source = bbLngKeyTranslationSource.global;
        public bbLngKeyTranslationSource Source { get { return _Source; } }

        string _Code = d.dp.퀎();
        public string Code { get { return _Code; } }

        string _Translation = d.dp.퀎();
        public string Translation { get { return _Translation; } }

        public bbLngKeyTranslationInfo(bbLngKeyTranslationSource source, string code, string translation)
        {
            this._Source = source;
            this._Code = code;
            this._Translation = translation;
        }
    }

    public class bbLngKey
    {
        object _Lock = new object();

        /// <summary>
        /// At most one entry per language code, since entries are only created through
        /// _getTranslation, which reuses an existing code.
        /// </summary>
        List<bbLngKeyTranslation> _Translations = new List<bbLngKeyTranslation>();

        string _Name;
        public string Name { get { lock (_Lock) { return _Name; } } }

        long _Since = 0;
        /// <summary>
        /// Set by bbLngGroup.FindOrCreateKey to the version of the current release when the key is
        /// created.
        /// </summary>
        public long Version { get { lock (_Lock) { return _Since; } } set { lock (_Lock) { _Since = value; } } }

        public enum enLevel { EVER, USUALLY, NEVER }

        enLevel _Level = enLevel.USUALLY;
        public enLevel Level { get { lock (_Lock) { return _Level; } } set { lock (_Lock) { _Level = value; } } }

        string _DefaultText = null!;
        public string DefaultText { get { lock (_Lock) { return _DefaultText; } } set { lock (_Lock) { _DefaultText = value; } } }

        string _Description = d.dp.퀣();
        public string Description { get { lock (_Lock) { return _Description; } } set { lock (_Lock) { _Description = value; } } }

        bool _Used = false;
        public bool Used { get { lock (_Lock) { return _Used; } } set { lock (_Lock) { _Used = value; } } }

        DateTime _SyncTime = DateTime.MinValue;
        public DateTime SyncTime { get { lock (_Lock) { return _SyncTime; } } set { lock (_Lock) { _SyncTime = value; } } }

        public bbLngKey(string name)
        {
            this._Name = name;
        }

        /// <summary>
        /// Linear search by code; an unknown code gets an empty entry appended. Callers already
        /// hold _Lock, and taking it again is allowed because C# locks are re-entrant.
        /// </summary>
        bbLngKeyTranslation _getTranslation(string loc_code)
        {
            lock (_Lock)
            {
                foreach (bbLngKeyTranslation translation in _Translations)
                {
                    if (translation.Code == loc_code) { return translation; }
                }
                bbLngKeyTranslation newTranslation = new bbLngKeyTranslation();
                newTranslation.Code = loc_code;
                _Translations.Add(newTranslation);
                return newTranslation;
            }
        }

        /// <summary>
        /// Creates the entry if needed, then overwrites text and source; the sync time is left as
        /// it is, unlike ResetValue and ResetAll.
        /// </summary>
        public void SetValue(string loc_code, string translation, bbLngKeyTranslationSource source = bbLngKeyTranslationSource.manual)
        {
            lock (_Lock)
            {
                bbLngKeyTranslation tr = _getTranslation(loc_code);
                tr.Translation = translation;
                tr.Source = source;
                bbApp.Lng.Autosave();
            }
        }

        public void ResetSync()
        {
            SyncTime = DateTime.MinValue;
        }

        /// <summary>
        /// Removing inside the foreach is only possible because the method returns immediately
        /// after, before the enumerator moves again; an unknown code changes nothing and does not
        /// autosave.
        /// </summary>
        public void ResetValue(string loc_code)
        {
            lock (_Lock)
            {
                foreach (bbLngKeyTranslation tr in _Translations)
                {
                    if (tr.Code == loc_code) 
                    {
                        _Translations.Remove(tr);
                        ResetSync();
                        bbApp.Lng.Autosave();
                        return;
                    }
                }
            }
        }

        public void ResetAll()
        {
            lock (_Lock)
            {
                _Translations.Clear();
                ResetSync();
                bbApp.Lng.Autosave();
            }
        }

        /// <summary>
        /// A null code means the current language. Keys at level NEVER always report the default
        /// text with source disabled. Otherwise a stored entry wins, and the fallback is the
        /// default text with source missing.
        /// </summary>
        public bbLngKeyTranslationInfo GetValue(string? loc_code)
        {
            lock (_Lock)
            {
                if (loc_code == null) { loc_code = bbApp.Lng.LOC_CODE_CURRENT; }

                if (_Level == enLevel.NEVER) { return new bbLngKeyTranslationInfo(bbLngKeyTranslationSource.disabled, loc_code, _DefaultText); }

                foreach (bbLngKeyTranslation tr in _Translations)
                {
                    if (tr.Code == loc_code)
                    {
                        return new bbLngKeyTranslationInfo(tr.Source, loc_code, tr.Translation);
                    }
                }
                return new bbLngKeyTranslationInfo(bbLngKeyTranslationSource.missing, loc_code, _DefaultText);
            }
        }

        /// <summary>
        /// Copies every entry into new snapshots, in insertion order.
        /// </summary>
        public List<bbLngKeyTranslationInfo> GetTranslations()
        {
            lock (_Lock)
            {
                List<bbLngKeyTranslationInfo> list = new List<bbLngKeyTranslationInfo>();
                foreach (bbLngKeyTranslation tr in _Translations)
                {
                    list.Add(new bbLngKeyTranslationInfo(tr.Source, tr.Code, tr.Translation));
                }
                return list;
            }
        }
    }

    public class bbLngGroup
    {
        public string Name { get { lock (_Lock) { return _Name; } } set { lock (_Lock) { _Name = value; } } }

        object _Lock = new object();

        string _Name;

        List<bbLngKey> _Keys = new List<bbLngKey>();

        /// <summary>
        /// Groups built from a type are named by its lower-cased full name, so lookups by that name
        /// must also be lower case.
        /// </summary>
        public bbLngGroup(Type type) { _Name = type.FullName!.ToLowerInvariant(); }
        public bbLngGroup(string name) { _Name = name; }

        public int KeysCount { get { lock (_Lock) { return _Keys.Count; } } }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can iterate while other threads add or
        /// remove keys.
        /// </summary>
        public List<bbLngKey> GetKeys()
        {
            List<bbLngKey> keys = new List<bbLngKey>();
            lock (_Lock)
            {
                keys.AddRange(_Keys);
            }
            return keys;
        }

        public void ResetSync()
        {
            lock (_Lock)
            {
                foreach (bbLngKey key in _Keys)
                {
                    key.ResetSync();
                }
            }
        }

        public void SetSync(DateTime time)
        {
            lock (_Lock)
            {
                foreach (bbLngKey key in _Keys)
                {
                    key.SyncTime = time;
                }
            }
        }

        /// <summary>
        /// With RemoveUnused, forms a mark-and-sweep: clear every flag, set Used on keys still
        /// referenced, then sweep. Sweeping right after this without marking empties the group.
        /// </summary>
        public void ResetUsed()
        {
            lock (_Lock)
            {
                foreach (bbLngKey key in _Keys)
                {
                    key.Used = false;
                }
            }
        }

        public void RemoveUnused()
        {
            lock (_Lock)
            {
                // The index advances only when a key is kept, because RemoveAt shifts the next key
                // into position i.
                for (int i = 0; i < _Keys.Count;)
                {
                    if (_Keys[i].Used == false)
                    {
                        _Keys.RemoveAt(i);
                    }
                    else
                    {
                        ++i;
                    }
                }
            }
        }

        public bbLngKey? FindKey(string name)
        {
            lock (_Lock)
            {
                foreach (bbLngKey key in _Keys)
                {
                    if (key.Name == name) { return key; }
                }
                return null;
            }
        }

        /// <summary>
        /// Name lookup matches the first key only. A new key gets the default text, the description
        /// and the current release version, and is autosaved; an existing key keeps its old default
        /// text and description.
        /// </summary>
        public bbLngKey FindOrCreateKey(string name, string defaulttext, string description = "")
        {
            lock (_Lock)
            {
                foreach (bbLngKey key in _Keys)
                {
                    if (key.Name == name) { return key; }
                }

                bbLngKey newKey = new bbLngKey(name);
                newKey.DefaultText = defaulttext;
                newKey.Description = description;
                newKey.Version = bbApp.Version.Current.Version;
                _Keys.Add(newKey);
                bbApp.Lng.Autosave();
                return newKey;
            }
        }

        public void RemoveKey(string name)
        {
            lock (_Lock)
            {
                foreach (bbLngKey key in _Keys)
                {
                    // Returning right after Remove keeps the foreach from continuing over the
                    // modified list; an unknown name does nothing.
                    if (key.Name == name) { _Keys.Remove(key); return; }
                }
            }
        }
    }

    /// <summary>
    /// Keeps one change time per language code plus a separate overall key-change time; an absent
    /// code reads as DateTime.MinValue.
    /// </summary>
    public class bbLngServerInfo
    {
        object _Lock = new object();

        public DateTime LastKeyChange { get { lock (_Lock) { return _LastKeyChange; } } set { lock (_Lock) { _LastKeyChange = value; } } }

        DateTime _LastKeyChange = DateTime.MinValue;
        Dictionary<string, DateTime> _Changes = new Dictionary<string, DateTime>();

        public void Reset() 
        {
            lock (_Lock) 
            {
                _LastKeyChange = DateTime.MinValue;
                _Changes.Clear();               
            };
        }
        
        public void SetLocChange(string loc_code, DateTime dat_change)
        {
            lock (_Lock)
            {
                if (_Changes.ContainsKey(loc_code)) { _Changes[loc_code] = dat_change; return; }
                _Changes.Add(loc_code, dat_change);
            }
        }
        public DateTime GetLocChange(string loc_code)
        {
            lock (_Lock)
            {
                if (_Changes.ContainsKey(loc_code)) { return _Changes[loc_code]; }
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Returns a copy, so callers can read it without holding the lock.
        /// </summary>
        public Dictionary<string, DateTime> GetChanges()
        {
            lock (_Lock)
            {
                Dictionary<string, DateTime> changes = new Dictionary<string, DateTime>();
                foreach(KeyValuePair<string, DateTime> change in _Changes)
                {
                    changes.Add(change.Key, change.Value);
                }
                return changes;
            }
        }
        /// <summary>
        /// Returns DateTime.MinValue when no language has a recorded change.
        /// </summary>
        public DateTime GetMaxChangeTime()
        {
            lock (_Lock)
            {
                DateTime max = DateTime.MinValue;
                foreach (KeyValuePair<string, DateTime> change in _Changes)
                {
                    if (change.Value > max) { max = change.Value; }
                }
                return max;
            }
        }

        /// <summary>
        /// Replaces every stored time with the given list. Dictionary.Add throws on a repeated
        /// LOC_CODE, and the entries added before the repeat are kept.
        /// </summary>
        public void LoadChanges(List<TranslationChange> changes)
        {
            lock (_Lock)
            {
                _Changes.Clear();
                foreach (TranslationChange change in changes)
                {
                    _Changes.Add(change.LOC_CODE, change.CHANGED);
                }
            }
        }
    }
}
