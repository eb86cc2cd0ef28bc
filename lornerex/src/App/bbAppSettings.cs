/*
 * Defines typed settings whose values are kept per instance ID and persisted as serialized bytes
 * through the owning bbAppSettings' AppIO or DataIO store, chosen by the setting's context. Each
 * store holds an admin copy and a user copy; loading prefers the admin copy and records which copy
 * supplied the value. Values are loaded lazily on the first GetValue or SetValue for an instance
 * and loaded again after ResetLoaded clears the loaded flags. Writing a value clears both stored
 * copies before saving under the requested access level, and a user write cannot replace an admin
 * value. All access to one setting goes through its lockObj.
 */
using lornerex.IO;

namespace lornerex.App
{
    public enum bbAppSettingsValueAccess
    {
        //USER - can set by normal user of aplication
        //ADMIN - can set by admin (manager)
        //IMPORTANT: dont change the order!

        USER,
        ADMIN,
    }

    public enum bbAppSettingsValueContext
    {
        //APPLICATION - value is specific for user of application
        //DATA - value is specific for opened data
        //IMPORTANT: dont change the order!

        APPLICATION,
        DATA,
    }

    public enum bbAppSettingsValueState
    {
        //NONE - does not exists settings data for value, it means default state
        //USER - value have set by user
        //ADMIN - value have set by administrator
        //IMPORTANT: dont change the order!

        NONE,
        USER,
        ADMIN

    }

    /// <summary>
    /// In-memory state of a setting for one instance ID. state defaults to NONE, the enum's first
    /// member, and loaded records that a load was attempted, even one that failed.
    /// </summary>
    public class bbAppSettingValue
    {
        internal string? instanceID;
        internal bbAppSettingsValueState state;
        internal bool loaded;
    }

    public class bbAppSettingValue<T> : bbAppSettingValue
    {
        internal T value;
    }

    /// <summary>
    /// One setting, kept per instance ID, where null counts as an instance of its own. APPLICATION
    /// values go through AppIO and DATA values through DataIO, each with an admin copy and a user
    /// copy.
    /// </summary>
    public abstract class bbAppSetting
    {
        /// <summary>
        /// Owning settings object whose AppIO and DataIO stores are used by Save, Load and
        /// ResetValue; it must be set before any value is read or written.
        /// </summary>
        internal bbAppSettings settings;
        internal Type ownerType;
        internal string? fieldName;

        private bbAppSettingsValueContext context;
        private string name = d.dp.퀣();
        private string description = d.dp.퀣();
        /// <summary>
        /// Returns the entry for instanceID, adding a fresh one on the first lookup.
        /// </summary>
        protected abstract bbAppSettingValue FindOrCreateValue(string? instanceID);

        public bbAppSetting(bbAppSettingsValueContext context)
        {
            this.name = d.dp.큌퀶();
            this.description = d.dp.큌큄();
            this.context = context;
        }
        public bbAppSettingsValueContext Context { get { return this.context; } }
        // Names used by bbAppSettings (bbAppSettings.Store.cs) for the fields above.
        internal Type DeclaringType { get { return this.ownerType; } set { this.ownerType = value; } }
        internal string? FieldName { get { return this.fieldName; } set { this.fieldName = value; } }
        internal bbAppSettings Kernel { get { return this.settings; } set { this.settings = value; } }
        /// <summary>
        /// The settings file changed: values are read again on their next use.
        /// </summary>
        internal void LoadSettingsData() { ResetLoaded(); }
        /// <summary>
        /// Joins the declaring type's full name and the field name with d.dp.퀪퀯() between them.
        /// d.dp.퀎() is returned while either one is unset.
        /// </summary>
        public string ID
        {
            get
            {
                if (this.ownerType == null || this.fieldName == null)
                    return d.dp.퀎();
                else
                    return this.ownerType.FullName + d.dp.퀪퀯() + this.fieldName;
            }
        }

        public string Name { get { return this.name; } }
        public string Description { get { return this.description; } }

        internal abstract void ResetLoaded();
        /// <summary>
        /// Reports the in-memory state without loading, so an instance not yet read or written
        /// reports NONE.
        /// </summary>
        public bbAppSettingsValueState GetState(string? instanceID = null)
        {
            lock (this.lockObj)
            {
                return FindOrCreateValue(instanceID).state;
            }
        }

        /// <summary>
        /// Guards the value list and every load, save and reset. Monitor locks are reentrant, so
        /// the nested locking between these methods on one thread does not deadlock.
        /// </summary>
        protected object lockObj = new object();



        protected abstract void Deserialize(byte[] data, string? instanceID);
        protected abstract byte[] Serialize(string? instanceID);


        /// <summary>
        /// Context picks the store and access picks the admin or user copy. Serialize takes the
        /// current in-memory value for instanceID, so that value must be set before this call.
        /// </summary>
        protected void Save(bbAppSettingsValueAccess access, string? instanceID)
        {
            lock (this.lockObj)
            {
                if (this.Context == bbAppSettingsValueContext.APPLICATION)
                {
                    if (access == bbAppSettingsValueAccess.ADMIN) settings.AppIO.SaveSettingsDataAdmin(this, Serialize(instanceID), instanceID);
                    if (access == bbAppSettingsValueAccess.USER) settings.AppIO.SaveSettingsDataUser(this, Serialize(instanceID), instanceID);
                }
                if (this.Context == bbAppSettingsValueContext.DATA)
                {
                    if (access == bbAppSettingsValueAccess.ADMIN) settings.DataIO.SaveSettingsDataAdmin(this, Serialize(instanceID), instanceID);
                    if (access == bbAppSettingsValueAccess.USER) settings.DataIO.SaveSettingsDataUser(this, Serialize(instanceID), instanceID);
                }
            }
        }
        /// <summary>
        /// Sets state to NONE first, then tries the admin copy before the user copy, so an admin
        /// value always wins. If neither copy exists or a store throws, the state stays NONE and
        /// the in-memory value is left as it was.
        /// </summary>
        protected void Load(string? instanceID)
        {
            lock (this.lockObj)
            {
                bbAppSettingValue val = FindOrCreateValue(instanceID);
                val.state = bbAppSettingsValueState.NONE;

                byte[]? data;
                if (this.Context == bbAppSettingsValueContext.APPLICATION)
                {
                    data = settings.AppIO.LoadSettingsDataAdmin(this, instanceID);
                    if (data != null)
                    {
                        Deserialize(data, instanceID);
                        val.state = bbAppSettingsValueState.ADMIN;
                        return;
                    }
                    data = settings.AppIO.LoadSettingsDataUser(this, instanceID);
                    if (data != null)
                    {
                        Deserialize(data, instanceID);
                        val.state = bbAppSettingsValueState.USER;
                        return;
                    }
                }
                if (this.Context == bbAppSettingsValueContext.DATA)
                {
                    data = settings.DataIO.LoadSettingsDataAdmin(this, instanceID);
                    if (data != null)
                    {
                        Deserialize(data, instanceID);
                        val.state = bbAppSettingsValueState.ADMIN;
                        return;
                    }
                    data = settings.DataIO.LoadSettingsDataUser(this, instanceID);
                    if (data != null)
                    {
                        Deserialize(data, instanceID);
                        val.state = bbAppSettingsValueState.USER;
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Typed setting; values holds one entry for each instance ID seen so far.
    /// </summary>
    public class bbAppSetting<T> : bbAppSetting
    {
        internal T defaultValue;
        private List<bbAppSettingValue<T>> values;

        public bbAppSetting(bbAppSettingsValueContext context, T defaultValue = default(T)) : base(context)
        {
            this.values = new List<bbAppSettingValue<T>>();
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Linear search using string equality, where null matches only null. The list grows by one
        /// entry for each distinct ID looked up, including lookups from GetState.
        /// </summary>
        protected override bbAppSettingValue FindOrCreateValue(string? instanceID)
        {
            lock (this.lockObj)
            {
                foreach (bbAppSettingValue<T> v in this.values)
                {
                    if (v.instanceID == instanceID) return v;
                }
                bbAppSettingValue<T> val = new bbAppSettingValue<T>();
                val.instanceID = instanceID;
                this.values.Add(val);
                return val;
            }
        }

        /// <summary>
        /// Clears both stored copies independently, so a failure on one still attempts the other,
        /// and each failure adds its message to errorMessages. The in-memory entry returns to NONE
        /// and the default value only when both resets succeed.
        /// </summary>
        public void ResetValue(string? instanceID, List<string>? errorMessages = null)
        {
            lock (this.lockObj)
            {
                bool error = false;

                if (this.Context == bbAppSettingsValueContext.APPLICATION)
                {
                    try
                    {
                        settings.AppIO.ResetSettingsDataAdmin(this, instanceID);
                    }
                    catch (Exception ex)
                    {
                        if (errorMessages != null)
                            errorMessages.Add(ex.Message);
                        error = true;

                    }
                    try
                    {
                        settings.AppIO.ResetSettingsDataUser(this, instanceID);
                    }
                    catch (Exception ex)
                    {
                        if (errorMessages != null)
                            errorMessages.Add(ex.Message);
                        error = true;
                    }
                }
                if (this.Context == bbAppSettingsValueContext.DATA)
                {
                    try
                    {
                        settings.DataIO.ResetSettingsDataAdmin(this, instanceID);
                    }
                    catch (Exception ex)
                    {
                        if (errorMessages != null)
                            errorMessages.Add(ex.Message);
                        error = true;
                    }
                    try
                    {
                        settings.DataIO.ResetSettingsDataUser(this, instanceID);
                    }
                    catch (Exception ex)
                    {
                        if (errorMessages != null)
                            errorMessages.Add(ex.Message);
                        error = true;
                    }
                }
                if (!error)
                {
                    bbAppSettingValue<T> val = (FindOrCreateValue(instanceID) as bbAppSettingValue<T>)!;
                    val.state = bbAppSettingsValueState.NONE;
                    val.value = this.defaultValue;
                }
            }
        }
        public void ResetValue()
        {
            this.ResetValue(null, null);
        }

        /// <summary>
        /// Returns without saving when state and access already match and the value is unchanged.
        /// Load errors are only reported, so the write goes ahead on whatever state is in memory.
        /// </summary>
        public void SetValue(T newvalue, string? instanceID, bbAppSettingsValueAccess access = bbAppSettingsValueAccess.USER, List<string>? errorMessages = null)
        {
            lock (this.lockObj)
            {
                bbAppSettingValue<T> val = (FindOrCreateValue(instanceID) as bbAppSettingValue<T>)!;

                if (val.loaded == false)
                {
                    try { Load(instanceID); }
                    catch (Exception ex) { if (errorMessages != null) errorMessages.Add(ex.Message); }

                    val.loaded = true;
                }

                //check if need to change

                bool change = false;

                // A NONE state, or a state from the other access level, forces a write. For
                // example, a USER value written with ADMIN access is always saved, even when the
                // value is equal.
                if (!change && val.state == bbAppSettingsValueState.NONE) change = true;
                if (!change && val.state == bbAppSettingsValueState.ADMIN && access != bbAppSettingsValueAccess.ADMIN) change = true;
                if (!change && val.state == bbAppSettingsValueState.USER && access != bbAppSettingsValueAccess.USER) change = true;
                if (!change && !bbConvert.SameValue(val.value, newvalue, true)) change = true;

                if (!change) return;


                //change

                T oldvalue = val.value;
                bbAppSettingsValueState oldstate = val.state;

                // Any exception, including the refusal of a user write over an admin value,
                // restores the previous in-memory value and state and is reported through
                // errorMessages.
                try
                {
                    //check if source

                    if (val.state == bbAppSettingsValueState.ADMIN && access == bbAppSettingsValueAccess.USER)
                        throw new Exception(d.dp.큅퀝());

                    //reset old data

                    var m = new List<string>();
                    // Clearing both stored copies also resets the in-memory entry to the default,
                    // so on failure the old value and state are put back before returning.
                    this.ResetValue(instanceID, m);
                    if (m.Count > 0)
                    {
                        if (errorMessages != null)
                            errorMessages.AddRange(m);
                        val.value = oldvalue;
                        val.state = oldstate;
                        return;
                    }

                    //set value 

                    val.value = newvalue;

                    //serialize and save data

                    this.Save(access, instanceID);
                    if (access == bbAppSettingsValueAccess.ADMIN) val.state = bbAppSettingsValueState.ADMIN;
                    if (access == bbAppSettingsValueAccess.USER) val.state = bbAppSettingsValueState.USER;
                }
                catch (Exception ex)
                {
                    if (errorMessages != null)
                        errorMessages.Add(ex.Message);
                    val.value = oldvalue;
                    val.state = oldstate;
                }
            }
        }
        public void SetValue(T newvalue, bbAppSettingsValueAccess access = bbAppSettingsValueAccess.USER)
        {
            this.SetValue(newvalue, null, access);
        }

        /// <summary>
        /// Loads the instance on first use, then returns the defaultValue argument when no stored
        /// copy supplied a value. The argument also replaces the setting's stored default, which
        /// ResetValue and Value_DEFAULT use from then on.
        /// </summary>
        public T GetValue(T defaultValue, string? instanceID, List<string>? errorMessages = null)
        {
            lock (this.lockObj)
            {
                bbAppSettingValue<T> val = (FindOrCreateValue(instanceID) as bbAppSettingValue<T>)!;

                if (val.loaded == false)
                {
                    try { Load(instanceID); }
                    catch (Exception ex) { if (errorMessages != null) errorMessages.Add(ex.Message); }

                    val.loaded = true;
                }

                this.defaultValue = defaultValue;
                if (val.state == bbAppSettingsValueState.NONE)
                {
                    return this.defaultValue;
                }
                else
                {
                    return val.value;
                }

            }
        }
        public T GetValue(T defaultValue)
        {
            return this.GetValue(defaultValue, null, null);
        }


        /// <summary>
        /// Reads the null instance using the current default; errors are discarded.
        /// </summary>
        public T Value => this.GetValue(this.Value_DEFAULT);
        /// <summary>
        /// Write-only, and errors are discarded; a USER write over an ADMIN value leaves the value
        /// unchanged.
        /// </summary>
        public T Value_USER { set => this.SetValue(value, bbAppSettingsValueAccess.USER); }
        public T Value_ADMIN { set => this.SetValue(value, bbAppSettingsValueAccess.ADMIN); }
        public T Value_DEFAULT
        {
            get { lock (this.lockObj) { return this.defaultValue; } }
            set { lock (this.lockObj) { this.defaultValue = value; } }
        }

        /// <summary>
        /// Only clears the flags. The values stay in memory until the next GetValue or SetValue for
        /// an instance loads them again.
        /// </summary>
        internal override void ResetLoaded()
        {
            lock (this.lockObj)
            {
                foreach (bbAppSettingValue<T> val in this.values)
                {
                    val.loaded = false;
                }
            }
        }

        /// <summary>
        /// Writes the single value under the key d.dp.큤큩(). Deserialize reads the same key, so the
        /// two must stay in step for stored data to round-trip.
        /// </summary>
        protected override byte[] Serialize(string? instanceID)
        {
            lock (this.lockObj)
            {
                using (var ms = new MemoryStream())
                {
                    using (var pfmt = new bbPropStreamFormatter(ms))
                    {
                        bbAppSettingValue<T> val = (FindOrCreateValue(instanceID) as bbAppSettingValue<T>)!;
                        pfmt.WriteValue(d.dp.큤큩(), val.value);

                        return ms.ToArray();
                    }
                }
            }
        }
        /// <summary>
        /// Converts the stored entry to T with As&lt;T&gt;. It sets only the value; Load sets the
        /// state afterwards.
        /// </summary>
        protected override void Deserialize(byte[] data, string? instanceID)
        {
            lock (this.lockObj)
            {
                using (var ms = new MemoryStream(data))
                {
                    using (var pfmt = new bbPropStreamFormatter(ms))
                    {
                        bbPropStreamFormatterValue v = pfmt.ReadKeyValue(d.dp.큤큩());
                        bbAppSettingValue<T> val = (FindOrCreateValue(instanceID) as bbAppSettingValue<T>)!;

                        val.value = v.As<T>();
                    }
                }
            }
        }
    }
}
