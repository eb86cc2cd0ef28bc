/*
 * Reads and writes setting blobs in the database through bbAPPSETTINGS, and holds the program's
 * static storage state: the restart flag, the UI mode and the folders for errors, scans, cards,
 * vehicles and images. bbAppSettingsWelmerioDBIO turns a setting ID and an optional instance into
 * a row key and stores it under user 0 for shared values or under the logged-in user. In
 * bbStorage, SET_PathsToDB picks whether the folder choices come from APPLICATION settings or from
 * their DATA-context _DB twins. The *DataPath getters resolve the folder and try to create it on
 * each read.
 */
using System;
using System.Windows.Forms;
using static System.Environment;
using System.IO;
using lornerex.App;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;
using lornerex.DBII;

namespace lornerex.Welmerio.Bussiness
{
    /// <summary>
    /// Each override opens its own commander from DBAppInfo.Database and disposes it through using,
    /// so no connection outlives a single call. Admin variants address user 0, which acts as the
    /// shared row, and user variants address DBAppInfo.Uzivatel.ID_UZIVATEL.
    /// </summary>
    public class bbAppSettingsWelmerioDBIO : bbAppSettingsIO
    {
        /// <summary>
        /// Sada verzi loc.
        /// </summary>
        public static bbVersionText v00 = new bbVersionText(ext.STR_DB_LOCATION, ext.STR_DB_LOCATION_EN);

        /// <summary>
        /// Sada verzi db.
        /// </summary>
        public static bbVersionText v01 = new bbVersionText(ext.STR_DB_ONLY, ext.STR_DB_ONLY_EN);

        /// <summary>
        /// Every method dereferences DBAppInfo.Database, and most also dereference
        /// DBAppInfo.Uzivatel, with no null check, so the info passed to the constructor must
        /// already be connected and logged in.
        /// </summary>
        private bbDBAppInfo DBAppInfo = null;
        public bbAppSettingsWelmerioDBIO(bbDBAppInfo info) { DBAppInfo = info; }

        public override byte[] LoadSettingsDataAdmin(bbAppSetting value, string instanceID)
        {
            // The key is value.ID alone when there is no instance, otherwise value.ID + "\n" +
            // instanceID. This keeps per-instance rows apart from the base row. The same rule is
            // repeated in every method below.
            if (instanceID == null)
                instanceID = string.Empty;
            else
                instanceID = "\n" + instanceID;

            // The using statement disposes the commander even if ReadValue throws.
            using (bbDBCommander db = DBAppInfo.Database.CreateCommander())
                return bbAPPSETTINGS.ReadValue(db, 0, value.ID + instanceID);
        }

        /// <summary>
        /// Same key rule as the admin read. For example, setting ID "X" with instance "A" reads key
        /// "X\nA" for the current user, and with a null instance it reads key "X".
        /// </summary>
        public override byte[] LoadSettingsDataUser(bbAppSetting value, string instanceID)
        {
            if (instanceID == null)
                instanceID = string.Empty;
            else
                instanceID = "\n" + instanceID;

            using (bbDBCommander db = DBAppInfo.Database.CreateCommander())
                return bbAPPSETTINGS.ReadValue(db, DBAppInfo.Uzivatel.ID_UZIVATEL, value.ID + instanceID);
        }

        /// <summary>
        /// The existence check comes before the admin check on purpose, so a non-admin clearing a
        /// value that was never stored gets no error.
        /// </summary>
        public override void ResetSettingsDataAdmin(bbAppSetting value, string instanceID)
        {
            if (instanceID == null)
                instanceID = string.Empty;
            else
                instanceID = "\n" + instanceID;

            using (bbDBCommander commander = DBAppInfo.Database.CreateCommander())
            {
                // Returns silently when nothing is stored, so a non-admin gets the exception only
                // when an admin value exists.
                if (bbAPPSETTINGS.Find(commander, 0, value.ID + instanceID) == null)
                    return;

                // String != compares ordinally, so the login must match Strings.ADMIN exactly,
                // including case.
                if (DBAppInfo.Uzivatel.LOGIN != Strings.ADMIN)
                    throw new Exception(ext.STR_APP_SETTINGS_SET_FOR_ADMIN);

                bbAPPSETTINGS.ResetValue(commander, 0, value.ID + instanceID);
                return;
            }
        }

        public override void ResetSettingsDataUser(bbAppSetting value, string instanceID)
        {
            if (instanceID == null)
                instanceID = string.Empty;
            else
                instanceID = "\n" + instanceID;

            // No admin check here, so any user may clear their own row.
            using (bbDBCommander db = DBAppInfo.Database.CreateCommander())
                bbAPPSETTINGS.ResetValue(db, DBAppInfo.Uzivatel.ID_UZIVATEL, value.ID + instanceID);
        }

        /// <summary>
        /// Only the admin login may write user 0. Other users store their values through
        /// SaveSettingsDataUser.
        /// </summary>
        public override void SaveSettingsDataAdmin(bbAppSetting value, byte[] data, string instanceID)
        {
            // Checked before the key is built or the database is opened, so non-admins never write
            // the shared row.
            if (DBAppInfo.Uzivatel.LOGIN != Strings.ADMIN)
                throw new Exception(ext.STR_APP_SETTINGS_SET_FOR_ADMIN);

            if (instanceID == null)
                instanceID = string.Empty;
            else
                instanceID = "\n" + instanceID;

            // Written under user 0, so the value is shared with everyone who later reads it
            // through LoadSettingsDataAdmin.
            using (bbDBCommander db = DBAppInfo.Database.CreateCommander())
                bbAPPSETTINGS.WriteValue(db, 0, value.ID + instanceID, data);
        }

        public override void SaveSettingsDataUser(bbAppSetting value, byte[] data, string instanceID)
        {
            if (instanceID == null)
                instanceID = string.Empty;
            else
                instanceID = "\n" + instanceID;

            using (bbDBCommander db = DBAppInfo.Database.CreateCommander())
                bbAPPSETTINGS.WriteValue(db, DBAppInfo.Uzivatel.ID_UZIVATEL, value.ID + instanceID, data);
        }
    }

    /// <summary>
    /// Static, process-wide state with no locking. Every getter reads the current settings at call
    /// time and caches nothing itself.
    /// </summary>
    public static class bbStorage
    {
        public static bbVersionText v000 = new bbVersionText(ext.STR_APP_VERSION, ext.STR_APP_VERSION_EN);
        public static bbVersionText v001 = new bbVersionText(ext.STR_DB_VERSION, ext.STR_DB_VERSION_EN);

        /// <summary>
        /// True while the program runs a simulation (r155 then shows its simulation block). No form of the program sets it.
        /// </summary>
        public static bool INSIMULATION;

        /// <summary>
        /// Read-once flag: the first read after it is set returns true and clears it, and any later
        /// read returns false.
        /// </summary>
        public static bool APP_RESTART
        {
            get
            {
                if (app_restart)
                {
                    app_restart = false;
                    return true;
                }
                return false;
            }
            set
            {
                app_restart = value;
            }
        }

        /// <summary>
        /// APPLICATION-context setting whose empty default the UIMode getter treats as "not yet
        /// chosen".
        /// </summary>
        public static bbAppSetting<string> SET_UIMode = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, string.Empty);

        public static string UIMode
        {
            get
            {
                string value = SET_UIMode.Value;

                // An empty setting means no mode has been chosen yet. The default follows
                // bbLicense.TRUCKER and is stored so that later reads are stable.
                if (value == string.Empty)
                {
                    if (bbLicense.TRUCKER)
                        value = ext.UIMODE_TRUCK;
                    else
                        value = ext.UIMODE_STATION;
                    SET_UIMode.SetValue(value);
                }

                // Returns the stored value read back after SetValue, not the local variable.
                return SET_UIMode.Value;
            }
            set
            {
                SET_UIMode.SetValue(value);
            }
        }

        /// <summary>
        /// Any value other than the station mode, including an unknown one, switches to station.
        /// Only the station mode switches to truck.
        /// </summary>
        public static void SwitchUIMode()
        {
            if (UIMode == ext.UIMODE_STATION)
                UIMode = ext.UIMODE_TRUCK;
            else
                UIMode = ext.UIMODE_STATION;

            // A mode change takes effect only after a restart, so the flag is raised for whoever
            // reads APP_RESTART.
            APP_RESTART = true;
        }

        public static string ErrorsPath
        {
            get
            {
                // STR_ERRORS is appended directly, with no separator added by this code.
                string path = GetFolderPath(SpecialFolder.MyDocuments) + ext.STR_SLASH + lornerex.App.bbApp.Environment.AppFolderName + ext.STR_ERRORS;
                try
                {
                    // Creation errors are swallowed and the path is returned even if the folder
                    // could not be made.
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                }
                catch { }
                return path;
            }
        }

        public static string SignaturesPath
        {
            get
            {
                // Path.Combine returns the second part alone if it is rooted, so these folders sit
                // under AppRootFolder only while the ext values are relative.
                return Path.Combine(bbApp.Environment.AppRootFolder, ext.STR_PATH_SIGNATURES);
            }
        }

        public static string HelpPath
        {
            get
            {
                return Path.Combine(bbApp.Environment.AppRootFolder, ext.STR_PATH_HELP);
            }
        }

        public static string PluginsPath
        {
            get
            {
                return Path.Combine(bbApp.Environment.AppRootFolder, ext.STR_PATH_PLUGINS);
            }
        }

        public static string DocPath
        {
            get
            {
                return Path.Combine(bbApp.Environment.AppRootFolder, ext.STR_PATH_DOC);
            }
        }

        public static string TemporaryCSVFile
        {
            get
            {
                // Every call returns the same fixed name in the temp folder, so each write
                // replaces the previous file.
                return Path.Combine(Path.GetTempPath(), ext.STR_LAST_OPERATIONS_CSV);
            }
        }

        /// <summary>
        /// The switch itself is an APPLICATION setting, while the values it selects between live in
        /// APPLICATION and DATA contexts.
        /// </summary>
        public static bbAppSetting<bool> SET_PathsToDB = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);

        public static bbAppSetting<bool> SET_ScanDefaultPath = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, true);

        public static bbAppSetting<string> SET_ScanUserPath = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, string.Empty);

        /// <summary>
        /// SET_PathsToDB selects where the path settings live: local settings or the database. The
        /// getter and setter must use the same branch, so that a value written here is read back.
        /// </summary>
        public static bool ScanDefaultPath
        {
            get
            {
                if (!SET_PathsToDB.Value)
                    return SET_ScanDefaultPath.Value;
                else
                    return SET_ScanDefaultPath_DB.Value;
            }
            set
            {
                if (!SET_PathsToDB.Value)
                    SET_ScanDefaultPath.Value_USER = value;
                else
                    SET_ScanDefaultPath_DB.Value_USER = value;
            }
        }

        public static string ScanUserPath
        {
            get
            {
                if (!SET_PathsToDB.Value)
                    return SET_ScanUserPath.Value;
                else
                    return SET_ScanUserPath_DB.GetValue(SET_ScanUserPath.Value);
            }
            set
            {
                if (!SET_PathsToDB.Value)
                    SET_ScanUserPath.Value_USER = value;
                else
                    SET_ScanUserPath_DB.Value_USER = value;
            }
        }

        public static string ScanDataPath
        {
            get
            {
                string path;

                // Reading ScanDefaultPath may go through the DATA-context setting when
                // SET_PathsToDB is on.
                if (ScanDefaultPath)
                    path = GetFolderPath(SpecialFolder.MyDocuments) + ext.STR_SLASH + bbApp.Environment.AppFolderName + ext.STR_SCAN;
                else
                    path = ScanUserPath;

                // As in ErrorsPath, a failed creation is ignored and the path is still returned.
                try
                {
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                }
                catch { }
                return path;
            }
        }

        /// <summary>
        /// Images are grouped into subfolders by ID / 1000. Example: 123456 goes to folder "123" as
        /// "123456" plus the jpg extension, and IDs 0 to 999 share folder "0".
        /// </summary>
        public static string ImageFileName(long ID_DATABLOCK)
        {
            // Integer division truncates toward zero, so for example -1500 gives "-1", and -999 to
            // 999 all give "0".
            string hash = (ID_DATABLOCK / 1000).ToString();

            // With ImagesUserPath still empty, the folder becomes just STR_SLASH followed by the
            // hash.
            string _pth = ImagesUserPath + ext.STR_SLASH + hash;
            try
            {
                if (!Directory.Exists(_pth))
                    Directory.CreateDirectory(_pth);
            }
            catch { }

            // Directory creation runs on every call, so asking for a file name may create its
            // folder as a side effect.
            return _pth + ext.STR_SLASH + ID_DATABLOCK.ToString() + ext.STR_JPG;
        }

        /// <summary>
        /// Plain static fields with no setting behind them. Their values hold only for the running
        /// process.
        /// </summary>
        public static bool ImagesToDatabase = false;
        public static string ImagesUserPath = string.Empty;

        /// <summary>
        /// Unlike the other *DataPath getters, this one never creates a folder.
        /// </summary>
        public static string ImagesDataPath
        {
            get
            {
                string path;

                // When images are kept in the database, this returns a display text and not a
                // usable folder.
                if (ImagesToDatabase)
                    path = ext.STR_IN_DATABASE;
                else
                    path = ImagesUserPath;

                return path;
            }
        }

        /// <summary>
        /// Local card settings: the default-folder flag starts true and the user path starts empty.
        /// </summary>
        public static bbAppSetting<bool> SET_CardDefaultPath = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, true);

        public static bbAppSetting<string> SET_CardUserPath = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, string.Empty);

        /// <summary>
        /// Local vehicle settings with the same defaults as the card pair.
        /// </summary>
        public static bbAppSetting<bool> SET_VehicleDefaultPath = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, true);

        public static bbAppSetting<string> SET_VehicleUserPath = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, string.Empty);

        /// <summary>
        /// Same branch rule as ScanDefaultPath: getter and setter both follow SET_PathsToDB.
        /// </summary>
        public static bool CardDefaultPath
        {
            get
            {
                if (!SET_PathsToDB.Value)
                    return SET_CardDefaultPath.Value;
                else
                    return SET_CardDefaultPath_DB.Value;
            }
            set
            {
                if (!SET_PathsToDB.Value)
                    SET_CardDefaultPath.Value_USER = value;
                else
                    SET_CardDefaultPath_DB.Value_USER = value;
            }
        }

        /// <summary>
        /// In DATA mode the getter reads the _DB setting and the setter writes the _DB setting, so
        /// a value written while in one mode is not seen in the other.
        /// </summary>
        public static string CardUserPath
        {
            get
            {
                if (!SET_PathsToDB.Value)
                    return SET_CardUserPath.Value;
                else
                    return SET_CardUserPath_DB.GetValue(SET_CardUserPath.Value);
            }
            set
            {
                if (!SET_PathsToDB.Value)
                    SET_CardUserPath.Value_USER = value;
                else
                    SET_CardUserPath_DB.Value_USER = value;
            }
        }

        /// <summary>
        /// If CardDefaultPath is false and CardUserPath is empty, the empty string is passed to
        /// Directory.Exists and returned as the path.
        /// </summary>
        public static string CardDataPath
        {
            get
            {
                string path;

                // Same layout as ScanDataPath: the default folder sits under My Documents in the
                // application folder, otherwise the user path is used.
                if (CardDefaultPath)
                    path = GetFolderPath(SpecialFolder.MyDocuments) + ext.STR_SLASH + bbApp.Environment.AppFolderName + ext.STR_CARD;
                else
                    path = CardUserPath;

                try
                {
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                }
                catch { }
                return path;
            }
        }

        /// <summary>
        /// Mirrors CardDefaultPath for vehicle data.
        /// </summary>
        public static bool VehicleDefaultPath
        {
            get
            {
                if (!SET_PathsToDB.Value)
                    return SET_VehicleDefaultPath.Value;
                else
                    return SET_VehicleDefaultPath_DB.Value;
            }
            set
            {
                if (!SET_PathsToDB.Value)
                    SET_VehicleDefaultPath.Value_USER = value;
                else
                    SET_VehicleDefaultPath_DB.Value_USER = value;
            }
        }

        public static string VehicleUserPath
        {
            get
            {
                if (!SET_PathsToDB.Value)
                    return SET_VehicleUserPath.Value;
                else
                    return SET_VehicleUserPath_DB.GetValue(SET_VehicleUserPath.Value);
            }
            set
            {
                if (!SET_PathsToDB.Value)
                    SET_VehicleUserPath.Value_USER = value;
                else
                    SET_VehicleUserPath_DB.Value_USER = value;
            }
        }

        /// <summary>
        /// Same layout as CardDataPath, with the STR_VEHICLE suffix.
        /// </summary>
        public static string VehicleDataPath
        {
            get
            {
                string path;

                // The choice is re-evaluated on every read, so changing VehicleDefaultPath or
                // SET_PathsToDB takes effect at the next call.
                if (VehicleDefaultPath)
                    path = GetFolderPath(SpecialFolder.MyDocuments) + ext.STR_SLASH + bbApp.Environment.AppFolderName + ext.STR_VEHICLE;
                else
                    path = VehicleUserPath;

                try
                {
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                }
                catch { }
                return path;
            }
        }

        /// <summary>
        /// These _DB counterparts have the same defaults as the local settings, so switching
        /// SET_PathsToDB on without stored values keeps default folders.
        /// </summary>
        public static bbAppSetting<bool> SET_ScanDefaultPath_DB = new bbAppSetting<bool>(bbAppSettingsValueContext.DATA, true);

        /// <summary>
        /// DATA-context twin of SET_ScanUserPath, read through GetValue with the local user path as
        /// its argument.
        /// </summary>
        public static bbAppSetting<string> SET_ScanUserPath_DB = new bbAppSetting<string>(bbAppSettingsValueContext.DATA, string.Empty);

        /// <summary>
        /// DATA-context twin of SET_CardDefaultPath, used while SET_PathsToDB is true.
        /// </summary>
        public static bbAppSetting<bool> SET_CardDefaultPath_DB = new bbAppSetting<bool>(bbAppSettingsValueContext.DATA, true);

        public static bbAppSetting<string> SET_CardUserPath_DB = new bbAppSetting<string>(bbAppSettingsValueContext.DATA, string.Empty);

        /// <summary>
        /// DATA-context twin of SET_VehicleDefaultPath, used while SET_PathsToDB is true.
        /// </summary>
        public static bbAppSetting<bool> SET_VehicleDefaultPath_DB = new bbAppSetting<bool>(bbAppSettingsValueContext.DATA, true);

        public static bbAppSetting<string> SET_VehicleUserPath_DB = new bbAppSetting<string>(bbAppSettingsValueContext.DATA, string.Empty);

        /// <summary>
        /// Backing field for APP_RESTART. Read it only through that property, because the property
        /// clears the flag after the first true read.
        /// </summary>
        private static bool app_restart = false;
    }
}
