/*
 * Client for a translation web server. It keeps a user name, a password and a connected flag under
 * one lock, and writes those credentials into each request it forwards through a shared HTTP
 * client. Connect must succeed before Synchronize, which otherwise throws. Synchronize runs three
 * steps in order on a worker thread: it fetches per-locale change times, fills missing local
 * translations for keys synced before those changes, then pulls app-key translations changed since
 * the last recorded key change. Only after that does it replace the app's stored server info.
 * ImportTranslations pushes a translation file's non-blank entries to the server one at a time.
 */
using lornerex.App.Web;
using lornerex.LocWeb.Server.API;
using System.Data;
using lornerex.App;

namespace lornerex.App
{
    public class bbLocWeb_Server
    {
        /// <summary>
        /// Cleared at the start of each Connect and set to true only after the test translation
        /// returns, so a failed attempt leaves it false.
        /// </summary>
        private bool zy;
        public bool CONNECTED
        {
            get
            {
                lock (zx)
                {
                    return zy;
                }
            }
        }
        public string USER
        {
            get
            {
                lock (zx)
                {
                    return zz;
                }
            }
        }
        public string PASSWORD
        {
            get
            {
                lock (zx)
                {
                    return aaa;
                }
            }
        }
        /// <summary>
        /// Single lock guarding zy, zz and aaa; Connect and every property getter take it, so
        /// readers on other threads see a consistent value.
        /// </summary>
        private object zx = new();
        private string zz = "";
        private string aaa = "";
        /// <summary>
        /// The translation server's address is a setting: WELMERIO_LOCWEB_SERVER, by default this machine.
        /// </summary>
        private bbHttpSharedClient aab = new(Environment.GetEnvironmentVariable("WELMERIO_LOCWEB_SERVER") ?? "http://127.0.0.1:8766/");
        /// <summary>
        /// Stores the credentials and clears the flag before testing, then sends a test translation
        /// of a fixed text from the default locale through the app's language server. If that call
        /// throws, the exception propagates, the flag stays false and the new credentials remain
        /// stored.
        /// </summary>
        public async Task Connect(string user, string password)
        {
            lock (zx)
            {
                zz = user;
                aaa = password;
                zy = false;
            }
            Translate_Request _reqTest = new Translate_Request();
            _reqTest.SOURCE_LOC_CODE = bbApp.Lng.LOC_CODE_DEFAULT;
            _reqTest.SOURCE_TEXT = LocSRV.TEXT3;
            await bbApp.Lng.SERVER.Translate(_reqTest);
            lock (zx)
            {
                zy = true;
            }
        }
        /// <summary>
        /// Overwrites the caller's credential fields with the stored ones before sending, so the
        /// request object is changed in place; the methods below follow the same pattern.
        /// </summary>
        public async Task<Translate_Response> Translate(Translate_Request request)
        {
            request.USER_NAME = this.USER;
            request.USER_PASSWORD = this.PASSWORD;
            return await Controller_LocWeb.Translate.CallAsync(aab, request);
        }
        public async Task<TranslationUpdate_Response> TranslationUpdate(TranslationUpdate_Request request)
        {
            request.USER_NAME = this.USER;
            request.USER_PASSWORD = this.PASSWORD;
            return await Controller_LocWeb.TranslationUpdate.CallAsync(aab, request);
        }
        public async Task<TranslationDelete_Response> TranslationDelete(TranslationDelete_Request request)
        {
            request.USER_NAME = this.USER;
            request.USER_PASSWORD = this.PASSWORD;
            return await Controller_LocWeb.TranslationDelete.CallAsync(aab, request);
        }
        public async Task<TranslationChanges_Response> TranslationsChanges(TranslationChanges_Request request)
        {
            request.USER_NAME = this.USER;
            request.USER_PASSWORD = this.PASSWORD;
            return await Controller_LocWeb.TranslationChanges.CallAsync(aab, request);
        }
        public async Task<AppKeyTranslations_Response> AppKeyTranslations(AppKeyTranslations_Request request)
        {
            request.USER_NAME = this.USER;
            request.USER_PASSWORD = this.PASSWORD;
            return await Controller_LocWeb.AppKeyTranslations.CallAsync(aab, request);
        }
        /// <summary>
        /// This request type carries the password in USER_PASS rather than USER_PASSWORD.
        /// </summary>
        public async Task<SetUser_Response> SetUser(SetUser_Request request)
        {
            request.USER_NAME = this.USER;
            request.USER_PASS = this.PASSWORD;
            return await Controller_LocWeb.SetUser.CallAsync(aab, request);
        }
        /// <summary>
        /// Runs on a worker thread: it loads the file, then reads the source and target locales
        /// from the file's defaults and sends one update per key that has a target translation.
        /// </summary>
        public Task ImportTranslations(bbAppProgress_ths p, string filename)
        {
            return Task.Run(async () =>
            {
                bbTranFile _f = new bbTranFile(LocTRAN.LANG_CODE_FROM, LocTRAN.LANG_CODE_FROM);
                _f.LoadFromFile(filename);
                string srcLocCode = _f.DEFAULT_LOC_CODE;
                string tgtLocCode = _f.DEFAULT_TGT_LOC_CODE;
                // Reported positions run from 1 to the key count, because pos is incremented after
                // each report.
                int pos = 1;
                foreach (bbTranKey _k in _f.KEYS)
                {
                    p.WriteProgress(LocWEB.PROCESSING_TRANS, 0, _f.KEYS.Count, pos++, ConsoleColor.DarkYellow);
                    string st = _k.DEFAULT_TEXT;
                    string drt = _k.Translation(tgtLocCode)!;
                    // Keys with a null or whitespace-only target translation are skipped. Each
                    // update is awaited in turn, so a failing call ends the import with the
                    // earlier keys already sent.
                    if ((drt != null) && (drt.Trim() != ""))
                    {
                        TranslationUpdate_Request _req = new TranslationUpdate_Request();
                        _req.SOURCE_LOC_CODE = srcLocCode;
                        _req.SOURCE_TEXT = st;
                        _req.TARGET_LOC_CODE = tgtLocCode;
                        _req.TARGET_TEXT = drt;
                        await TranslationUpdate(_req);
                    }
                }
            });
        }
        /// <summary>
        /// Builds fresh server info that carries over the last key change time from the app's
        /// current server info, which must not be null. It then fills that info with the change
        /// list the server returns for a request with no fields set here.
        /// </summary>
        private async Task<bbLngServerInfo> PROCESSING_CHANGES(bbAppProgress_ths p)
        {
            p.WriteMessage(LocMsg.M2, ConsoleColor.White);
            bbLngServerInfo _si = new bbLngServerInfo();
            _si.LastKeyChange = bbApp.Lng.SERVER_INFO!.LastKeyChange;
            TranslationChanges_Request _req = new TranslationChanges_Request();
            TranslationChanges_Response _resp = await bbApp.Lng.SERVER.TranslationsChanges(_req);
            _si.LoadChanges(_resp.CHANGES);
            return _si;
        }
        /// <summary>
        /// Splits a key at the first separator; the name starts two characters after the
        /// separator's index. Example: a 12-character key with the separator at index 5 gives a
        /// group of characters 0 to 4 and a name of characters 7 to 11. A key without a separator
        /// throws.
        /// </summary>
        private void SPLIT_KEY(string app_key, out string app_string_group, out string app_string_name)
        {
            int _d = app_key.IndexOf(LocTRAN.SEP_KEY);
            if (_d == -1)
            {
                throw new Exception(LocErr.MEG_11 + app_key);
            }
            app_string_group = app_key.Substring(0, _d);
            app_string_name = app_key.Substring(_d + 2, app_key.Length - _d - 2);
        }
        /// <summary>
        /// For every group key with default text and every non-default language, asks the server
        /// for a translation only when the server reports locale changes newer than the key's sync
        /// time and the local value is still missing.
        /// </summary>
        private async Task PROCESSING_KEYS(bbAppProgress_ths p, bbLngServerInfo sinew)
        {
            int r = 0;
            string[] langs = bbApp.Lng.LANGUAGES;
            List<bbLngGroup> GRPS = bbApp.Lng.GetGroups();
            int glen = GRPS.Count;
            int k = 0;
            // ft limits the running request count message to about once per second.
            DateTime ft = DateTime.Now;
            foreach (bbLngGroup _g in GRPS)
            {
                p.WriteProgress(LocMsg.M7 + _g.Name, 0, glen, r, ConsoleColor.DarkYellow);
                foreach (bbLngKey _k in _g.GetKeys())
                {
                    // Keys with null or empty default text are skipped entirely, including the
                    // sync time update below.
                    if ((_k.DefaultText != null) && (_k.DefaultText != ""))
                    {
                        string _aks = _g.Name + LocTRAN.SEP_KEY + _k.Name;
                        foreach (string _l in langs)
                        {
                            if (_l != bbApp.Lng.LOC_CODE_DEFAULT)
                            {
                                DateTime chl = sinew.GetLocChange(_l);
                                // Only locales changed on the server after this key's last sync,
                                // and only translations still missing locally, lead to a server
                                // request.
                                if (_k.SyncTime < chl)
                                {
                                    if (_k.GetValue(_l).Source == bbLngKeyTranslationSource.missing)
                                    {
                                        Translate_Request _tra = new Translate_Request();
                                        _tra.SOURCE_LOC_CODE = bbApp.Lng.LOC_CODE_DEFAULT;
                                        _tra.SOURCE_TEXT = _k.DefaultText;
                                        _tra.TARGET_LOC_CODE = _l;
                                        _tra.TARGET_APP_NAME = bbApp.Environment.AppID;
                                        _tra.TARGET_APP_VERSION = bbApp.Version.Current.Version;
                                        _tra.TARGET_APP_KEY = _aks;
                                        Translate_Response _tre = await bbApp.Lng.SERVER.Translate(_tra);
                                        Translation? _bt = null;
                                        k++;
                                        if (ft.AddSeconds(1) < DateTime.Now)
                                        {
                                            ft = DateTime.Now;
                                            p.WriteMessage(LocMsg.M14 + k.ToString(), ConsoleColor.White);
                                        }
                                        // The response is searched in falling priority: exact app,
                                        // key and version; same app and key with the highest
                                        // version; same key, newest; same app, newest; then the
                                        // newest of all. Example: with current version 4 and
                                        // same-app matches at versions 3 and 5, the first pass
                                        // finds nothing and the second picks version 5.
                                        if (_bt == null)
                                        {
                                            foreach (Translation _t in _tre.TRANSLATIONS)
                                            {
                                                if ((_t.APP_NAME == bbApp.Environment.AppID) && (_t.APP_KEY == _aks) && (_t.APP_VERSION == bbApp.Version.Current.Version))
                                                {
                                                    _bt = _t;
                                                }
                                            }
                                        }
                                        // rst starts at -1, so any version of zero or more can win
                                        // this pass.
                                        long rst = -1;
                                        if (_bt == null)
                                        {
                                            foreach (Translation _t in _tre.TRANSLATIONS)
                                            {
                                                if ((_t.APP_NAME == bbApp.Environment.AppID) && (_t.APP_KEY == _aks) && (_t.APP_VERSION > rst))
                                                {
                                                    _bt = _t;
                                                    rst = _t.APP_VERSION;
                                                }
                                            }
                                        }
                                        // The time-based passes accept only entries whose CAS is
                                        // later than 2000-01-01, and rt is reset before each pass.
                                        DateTime rt = new DateTime(2000, 1, 1);
                                        if (_bt == null)
                                        {
                                            foreach (Translation _t in _tre.TRANSLATIONS)
                                            {
                                                if ((_t.APP_KEY == _aks) && (_t.CAS > rt))
                                                {
                                                    _bt = _t;
                                                    rt = _t.CAS;
                                                }
                                            }
                                        }
                                        rt = new DateTime(2000, 1, 1);
                                        if (_bt == null)
                                        {
                                            foreach (Translation _t in _tre.TRANSLATIONS)
                                            {
                                                if ((_t.APP_NAME == bbApp.Environment.AppID) && (_t.CAS > rt))
                                                {
                                                    _bt = _t;
                                                    rt = _t.CAS;
                                                }
                                            }
                                        }
                                        rt = new DateTime(2000, 1, 1);
                                        if (_bt == null)
                                        {
                                            foreach (Translation _t in _tre.TRANSLATIONS)
                                            {
                                                if (_t.CAS > rt)
                                                {
                                                    _bt = _t;
                                                    rt = _t.CAS;
                                                }
                                            }
                                        }
                                        if (_bt != null)
                                        {
                                            // Stored under the locale the server returned and
                                            // marked as manual.
                                            _k.SetValue(_bt.LOC_CODE, _bt.TEXT, bbLngKeyTranslationSource.manual);
                                            p.WriteMessage(LocMsg.M15 + _tra.SOURCE_TEXT + LocTRAN.SEP_KEY + _l + LocTRAN.SEP_KEY + _bt.TEXT, ConsoleColor.White);
                                        }
                                    }
                                }
                            }
                        }
                        // Every key with default text gets the newest change time whether or not a
                        // request was made, so it is not requested again until the server reports
                        // later changes.
                        _k.SyncTime = sinew.GetMaxChangeTime();
                    }
                }
                p.WriteProgress(LocMsg.M16, 0, glen, ++r, ConsoleColor.DarkYellow);
            }
            p.WriteMessage(LocMsg.M17, ConsoleColor.White);
        }
        /// <summary>
        /// Requests this app and version's key translations changed since LastKeyChange, writes
        /// each one into the local language store and moves LastKeyChange forward.
        /// </summary>
        private async Task PROCESSING_APP_KEYS(bbAppProgress_ths p, bbLngServerInfo sinew)
        {
            AppKeyTranslations_Request _req = new AppKeyTranslations_Request();
            _req.APP_NAME = bbApp.Environment.AppID;
            _req.APP_VERSION = bbApp.Version.Current.Version;
            _req.MIN_DAT_CHANGE = sinew.LastKeyChange;
            AppKeyTranslations_Response _resp = await AppKeyTranslations(_req);
            int pos = 0;
            p.WriteProgress(LocMsg.M3, 0, _resp.TRANSLATIONS.Count, pos, ConsoleColor.DarkYellow);
            foreach (Translation _t in _resp.TRANSLATIONS)
            {
                // Entries for other apps are skipped, but progress still advances, so the count
                // reaches the total.
                if (_t.APP_NAME != bbApp.Environment.AppID)
                {
                    p.WriteProgress(LocMsg.M3, 0, _resp.TRANSLATIONS.Count, ++pos, ConsoleColor.DarkYellow);
                    continue;
                }

                SPLIT_KEY(_t.APP_KEY, out string sg, out string sn);
                bbApp.Lng._setKeyTranslation(sg, sn, _t.APP_VERSION, _t.DEFAULT_TEXT, _t.LOC_CODE, _t.TEXT);
                p.WriteProgress(LocMsg.M3, 0, _resp.TRANSLATIONS.Count, ++pos, ConsoleColor.DarkYellow);
                // LastKeyChange rises to the newest CAS seen, so the next run's MIN_DAT_CHANGE
                // asks only for later changes.
                if (sinew.LastKeyChange < _t.CAS)
                {
                    sinew.LastKeyChange = _t.CAS;
                }
            }
        }
        /// <summary>
        /// The connected check runs on the calling thread, so it throws before any task starts;
        /// each step reports under its own child progress.
        /// </summary>
        public Task Synchronize(bbAppProgress_ths p)
        {
            if (!this.CONNECTED)
            {
                throw new Exception(LocErr.MEG_13);
            }
            return Task.Run(async () =>
            {
                bbAppProgress_ths pc = new bbAppProgress_ths(LocMsg.M4, p);
                bbLngServerInfo _sis = await PROCESSING_CHANGES(pc);

                pc = new bbAppProgress_ths(LocMsg.M5, p);
                await PROCESSING_KEYS(pc, _sis);

                pc = new bbAppProgress_ths(LocMsg.M6, p);
                await PROCESSING_APP_KEYS(pc, _sis);

                // Server info is replaced only after all three steps finish, so an exception in
                // any step leaves the earlier info in place.
                bbApp.Lng.SERVER_INFO = _sis!;
            });
        }
    }
}
