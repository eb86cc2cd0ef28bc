/*
 * Keeps setting values as byte files, encrypting them with bbAes when a password is set, and
 * registers every setting declared as a field across the application's assemblies. bbAppSettingsIO
 * defines load, save and reset for an admin copy and a user copy of each setting. The file version
 * puts admin copies under the application root folder and user copies under the user's application
 * data folder, naming each file from the setting ID and an optional instance ID. bbAppSettings
 * registers settings found by reflection and links each one back to itself, so settings reach
 * AppIO or DataIO according to their context.
 */
using lornerex.Reflection;
using lornerex.Core.Crypto;
using d;
using lornerex.Reflection;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace lornerex.App
{
    public abstract class bbAppSettingsIO
    {
        /// <summary>
        /// Guards only _Password. Setting the password does not mark any setting for a reload.
        /// </summary>
        private object objLock = new object();
        private string _Password = dp.퀣();
        public string Password
        {
            get
            {
                lock (objLock)
                {
                    return _Password;
                }
            }
            set
            {
                lock (objLock)
                {
                    _Password = value;
                }
            }
        }

        public abstract byte[] LoadSettingsDataAdmin(bbAppSetting value, string instanceID);
        public abstract byte[] LoadSettingsDataUser(bbAppSetting value, string instanceID);

        public abstract void SaveSettingsDataAdmin(bbAppSetting value, byte[] data, string instanceID);
        public abstract void SaveSettingsDataUser(bbAppSetting value, byte[] data, string instanceID);

        public abstract void ResetSettingsDataAdmin(bbAppSetting value, string instanceID);
        public abstract void ResetSettingsDataUser(bbAppSetting value, string instanceID);
    }

    public class bbAppSettingsIOFiles : bbAppSettingsIO
    {
        /// <summary>
        /// Returns a relative path, which the callers join onto the admin or user root. A null
        /// instanceID gives the shared file, and any other value gives a file of its own, so
        /// instances never overwrite each other's data.
        /// </summary>
        private string GetFile(string id, string instanceID)
        {
            if (instanceID != null)
                return Path.Combine(dp.큅퀢(), id + dp.큌쿿() + instanceID + dp.큅크());
            else
                return Path.Combine(dp.큅퀢(), id + dp.큅크());
        }

        /// <summary>
        /// The check is made per call, so changing Password later changes how new writes are
        /// stored. Files written under an earlier password are not converted.
        /// </summary>
        private byte[] Encrypt(byte[] data)
        {
            if (Password == null || Password == dp.퀣())
                return data;
            else
                return bbAes.Encrypt(data, Password);
        }

        private byte[] Decrypt(byte[] data)
        {
            if (Password == null || Password == dp.퀣())
                return data;
            else
                return bbAes.Decrypt(data, Password);
        }

        /// <summary>
        /// A missing file gives null rather than an exception. bbAppSetting.Load reads null as "no
        /// admin copy" and then falls back to the user copy.
        /// </summary>
        public override byte[] LoadSettingsDataAdmin(bbAppSetting value, string instanceID = null)
        {
            var DataFile = GetFile(value.ID, instanceID);
            var file = Path.Combine(bbApp.Environment.AppRootFolder, DataFile);
            if (File.Exists(file))
            {
                var data = File.ReadAllBytes(file);
                return Decrypt(data);
            }
            else
                return null;
        }

        public override byte[] LoadSettingsDataUser(bbAppSetting value, string instanceID = null)
        {
            var DataFile = GetFile(value.ID, instanceID);
            var file = Path.Combine(bbApp.Environment.UserApplicationDataFolder, DataFile);

            if (File.Exists(file))
            {
                var data = File.ReadAllBytes(file);
                return Decrypt(data);
            }
            else
                return null;
        }

        /// <summary>
        /// Deleting a file that does not exist is skipped, so a reset is harmless when nothing was
        /// saved.
        /// </summary>
        public override void ResetSettingsDataAdmin(bbAppSetting value, string instanceID = null)
        {
            var DataFile = GetFile(value.ID, instanceID);
            var file = Path.Combine(bbApp.Environment.AppRootFolder, DataFile);

            if (File.Exists(file))
                File.Delete(file);
        }

        public override void ResetSettingsDataUser(bbAppSetting value, string instanceID = null)
        {
            var DataFile = GetFile(value.ID, instanceID);
            var file = Path.Combine(bbApp.Environment.UserApplicationDataFolder, DataFile);

            if (File.Exists(file))
                File.Delete(file);
        }

        public override void SaveSettingsDataAdmin(bbAppSetting value, byte[] data, string instanceID = null)
        {
            var DataFile = GetFile(value.ID, instanceID);

            var file = Path.Combine(bbApp.Environment.AppRootFolder, DataFile);
            var folder = Path.GetDirectoryName(file);

            // File.WriteAllBytes fails when the folder is missing. CreateDirectory does nothing if
            // the folder already exists.
            Directory.CreateDirectory(folder);

            var encData = Encrypt(data);

            // Replaces the whole file in one write, so no bytes from an older, longer value are
            // left behind.
            File.WriteAllBytes(file, encData);
        }

        public override void SaveSettingsDataUser(bbAppSetting value, byte[] data, string instanceID = null)
        {
            var DataFile = GetFile(value.ID, instanceID);

            var file = Path.Combine(bbApp.Environment.UserApplicationDataFolder, DataFile);
            var folder = Path.GetDirectoryName(file);

            Directory.CreateDirectory(folder);

            var encData = Encrypt(data);

            File.WriteAllBytes(file, encData);
        }

    }

    public class bbAppSettings
    {
        private object objLock = new object();
        private List<bbAppSetting> _ItemList = new List<bbAppSetting>();

        private bbAppSettingsIO _AppIO = new bbAppSettingsIOFiles();
        private bbAppSettingsIO _DataIO = new bbAppSettingsIOFiles();

        /// <summary>
        /// Settings are registered first and the passwords are set afterwards. Any setting read
        /// before this call went through the stores with their previous password.
        /// </summary>
        internal void Connected()
        {
            Init();

            AppIO.Password = bbApp.Environment.AppID;
            DataIO.Password = bbApp.Environment.AppID;
        }

        public static bbVersionText ver00 = new bbVersionText(dp.큌퀘(), dp.큌퀵());

        /// <summary>
        /// Type.GetFields returns only public fields, so private setting fields are never
        /// registered. A public instance field of a setting type throws, because its value cannot
        /// be read with a null target.
        /// </summary>
        private void AddTypeSettings(Type type)
        {
            var typeName = type.Name;

            var Fields = type.GetFields();
            var T = typeof(bbAppSetting);

            foreach (var field in Fields)
            {
                var FieldType = field.FieldType;

                if (T.IsAssignableFrom(FieldType))
                {
                    if (!field.IsStatic)
                        throw new Exception(dp.큌쿺() + type.ToString() + dp.퀪퀯() + field.Name);

                    // The field is static, so a null target reads its value.
                    var value = field.GetValue(null) as bbAppSetting;

                    if (value == null)
                        throw new Exception(dp.큌퀈());

                    // ID is built from the declaring type and the field name. Both must be
                    // assigned before AddSettingIfArent, because until then ID is a fixed value
                    // that every new setting would share, and the duplicate check would throw.
                    value.DeclaringType = type;
                    value.FieldName = field.Name;

                    AddSettingIfArent(value);
                }
            }
        }

        /// <summary>
        /// Scans every loadable type, and each call to Init adds only settings that are not yet
        /// listed.
        /// </summary>
        private void Init()
        {
            var assemblies = bbApp.Assemblies.Get();

            foreach (var a in assemblies)
            {
                var types = a.GetLoadableTypes();
                var cnt = types.Count();

                foreach (var type in types)
                {
                    AddTypeSettings(type);
                }
            }
        }

        private bbAppSetting GetSettingByID(string id)
        {
            // The lock can be entered again on the same thread, so calling this from
            // AddSettingIfArent while it holds objLock does not block.
            lock (objLock)
            {
                foreach (var item in _ItemList)
                {
                    if (item.ID == id)
                        return item;
                }

                return null;
            }
        }

        private void AddSettingIfArent(bbAppSetting appValue)
        {
            lock (objLock)
            {
                // The same setting object found twice, for example through a second scan, is
                // skipped without error. A different object with an ID that is already taken
                // throws.
                if (_ItemList.IndexOf(appValue) != -1)
                    return;

                if (GetSettingByID(appValue.ID) != null)
                    throw new Exception(dp.큌퀀() + appValue.ID);

                // Gives the setting the reference it uses to reach AppIO and DataIO in Save, Load
                // and ResetValue.
                appValue.Kernel = this;
                _ItemList.Add(appValue);
            }
        }

        /// <summary>
        /// Application Setting file
        /// </summary>
        public bbAppSettingsIO AppIO
        {
            get
            {
                lock (objLock)
                {
                    return _AppIO;
                }
            }
            set
            {
                lock (objLock)
                {
                    // Replacing the store resets the loaded flags of every APPLICATION setting.
                    // Their next GetValue then reads from the new store instead of keeping values
                    // from the old one.
                    _AppIO = value;

                    foreach (var setting in _ItemList)
                    {
                        if (setting.Context == bbAppSettingsValueContext.APPLICATION)
                            setting.LoadSettingsData();
                    }
                }
            }
        }

        /// <summary>
        /// Data Setting file
        /// </summary>
        public bbAppSettingsIO DataIO
        {
            get
            {
                lock (objLock)
                {
                    return _DataIO;
                }
            }
            set
            {
                lock (objLock)
                {
                    // The same as AppIO, but only DATA settings are marked to be read again.
                    _DataIO = value;

                    foreach (var setting in _ItemList)
                    {
                        if (setting.Context == bbAppSettingsValueContext.DATA)
                            setting.LoadSettingsData();
                    }
                }
            }
        }
    }



}
