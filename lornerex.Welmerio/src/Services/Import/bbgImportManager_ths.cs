/*
 * Runs a background loop that keeps a list of import definitions and the UTC time each one last
 * ran, persists both as JSON in application settings, and runs due imports through one of three
 * importers chosen by the item's Type. Start must be called first: it stores the database info,
 * loads both settings and then calls Run, after which Work polls the list. One lock object guards
 * the list, the last-run dictionary, the manual request GUID and the cancel request, and public
 * readers get new lists instead of the shared one. Setting ManualRequestGUID makes the next loop
 * pass run only the import with that GUID, whatever its interval.
 */
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Services;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;

namespace lornerex.Welmerio.Services.Import
{
    public class bbgImportManager_ths : bbBackgroundTask_ths
    {
        /// <summary>
        /// Both settings are read through GetValue with the import key and written as JSON text
        /// through Value_USER.
        /// </summary>
        public static bbAppSetting<string> SET_ImportsConfig = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
        public static bbAppSetting<string> SET_LastImportRuns = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION);
        /// <summary>
        /// Set only by Start; ProcessImport uses it to create a commander and hands it to the
        /// importer, so the loop depends on Start having run.
        /// </summary>
        private bbDBAppInfo _dbAppInfo;
        private string _manualRequestGUID;
        private readonly object _secInfo = new object();
        /// <summary>
        /// Keys are import GUIDs and values are UTC times; LoadLastImportRuns replaces the whole
        /// dictionary rather than merging into it.
        /// </summary>
        private Dictionary<string, DateTime> _lastimportRun = new Dictionary<string, DateTime>();
        private List<bbImportItem> _list = new List<bbImportItem>();
        /// <summary>
        /// One instance is shared by all imports: ProcessImport resets it before each import, so a
        /// BreakProcessing call made between imports is cleared before it can take effect.
        /// </summary>
        private bbCancelRequest _cancelRequest = new bbCancelRequest();
        public bbgImportManager_ths() : base(Bussiness.thsStrings.USER_Imports, null) { }

        /// <summary>
        /// Settings are loaded before Run so the first loop pass already sees the stored imports
        /// and run times; a null info throws before any state changes.
        /// </summary>
        public void Start(bbDBAppInfo info)
        {
            if (info == null) throw new ArgumentNullException(Bussiness.thsStrings.DBAppInfo);
            
            _dbAppInfo = info;

            LoadImports();
            LoadLastImportRuns();
            Run();
        }

        private void LoadImports()
        {
            try
            {
                var data = SET_ImportsConfig.GetValue(thsStrings.Import_Key);
                if (!string.IsNullOrEmpty(data))
                {
                    // Each record is wrapped in a new bbImportItem; missing setting text leaves
                    // the current list as it is, and a parse error is logged without clearing it.
                    var records = JsonSerializer.Deserialize<List<bbImportItem>>(data);
                    if (records != null)
                    {
                        lock (_secInfo)
                        {
                            _list.Clear();
                            foreach (var i in records) _list.Add(new bbImportItem(i));
                        }
                    }
                }
                // This message is written even when no import data was stored.
                _ = Progress.WriteMessage(thsStrings.BGJ4001, ConsoleColor.White);

            } catch (Exception ex)
            {
                _ = Progress.WriteError(thsStrings.BGJ4002 + ex.Message + thsStrings.BGJ1001, null, ConsoleColor.Red);
            }
        }

        private void SaveImports()
        {
            try
            {
                // ImportSave and ImportDelete call this while already holding _secInfo, which
                // works because the lock is reentrant on the same thread.
                var records = GetImports_ths();
                var data = JsonSerializer.Serialize(records);
                SET_ImportsConfig.Value_USER = data;
            }catch (Exception ex)
            {
                _ = Progress.WriteError(thsStrings.BGJ1006 + ex.Message + thsStrings.BGJ1001, null, ConsoleColor.Red);
            }
        }

        private void LoadLastImportRuns()
        {
            try
            {
                var data = SET_LastImportRuns.GetValue(thsStrings.Import_Key);
                // Missing or empty data keeps the empty dictionary created with the instance.
                if (string.IsNullOrEmpty(data)) return;

                var records = JsonSerializer.Deserialize<Dictionary<string, DateTime>>(data);
                if (records == null) return;

                lock (_secInfo)
                {
                    _lastimportRun = records;
                }
            } catch (Exception ex)
            {
                _ = Progress.WriteError(thsStrings.BGJ4003 + ex.Message + thsStrings.BGJ1001, null, ConsoleColor.Red);
            }
        }
        private void SaveLastImportRuns()
        {
            try
            {
                Dictionary<string, DateTime> data; lock (_secInfo)
                {
                    // The dictionary is copied under the lock so serialization and the settings
                    // write run without holding it.
                    data = new Dictionary<string, DateTime>(_lastimportRun);
                }

                var p = JsonSerializer.Serialize(data);
                SET_LastImportRuns.Value_USER = p;
            }catch (Exception ex)
            {
                _ = Progress.WriteError(thsStrings.BGJ1005 + ex.Message + thsStrings.BGJ1001, null, ConsoleColor.Red);
            }
        }

        public DateTime ReadLastImportTime_ths(string guid)
        {
            lock (_secInfo)
            {
                if(_lastimportRun.TryGetValue(guid, out DateTime result))
                {
                    return result;
                }
                // An unknown GUID returns MinValue, so ProcessImport treats that import as due at
                // once, because MinValue plus any positive interval lies in the past.
                return DateTime.MinValue;
            }
        }

        public void WriteLastImportTime_ths(string guid, bool saveSettings = true)
        {
            lock( _secInfo)
            {
                _lastimportRun[guid] = DateTime.UtcNow;
            }
            // The time is updated in memory even when saving is skipped, so a later save also
            // writes it.
            if(saveSettings) SaveLastImportRuns();
        }


        public List<bbImportItem> GetImports_ths()
        {
            lock (_secInfo)
            {
                var r = new List<bbImportItem>();
                // New bbImportItem instances are built from each item, so callers get a list they
                // can change without touching _list.
                foreach(var item in _list) r.Add(new bbImportItem(item));
                return r;
            }
        }

        public void ImportSave(bbImportItem itemInfo)
        {
            // Items are matched by GUID: a match is updated in place through Assign, otherwise a
            // new instance built from itemInfo is added, and in both cases the whole list is
            // saved.
            if (itemInfo == null) throw new ArgumentNullException(thsStrings.ImportItems);

            lock (_secInfo)
            {
                bbImportItem? existingItem = null;
                foreach(var item in _list)
                {
                    if (item.GUID == itemInfo.GUID)
                    {
                        existingItem = item;
                        break;
                    }
                }

                if(existingItem != null)
                {
                    existingItem.Assign(itemInfo);
                    _ = Progress.WriteMessage(thsStrings.BGJ1007 + itemInfo.Name, ConsoleColor.White);
                } else
                {
                    _list.Add(new bbImportItem(itemInfo));
                    _ = Progress.WriteMessage(thsStrings.BGJ4000 + itemInfo.Name, ConsoleColor.White);
                }


                SaveImports();
            }

        }

        public void ImportDelete(string guid)
        {
            lock (_secInfo)
            {
                // The loop walks backwards and returns at the first match, so with duplicate GUIDs
                // only the last one is removed; the warning below is reached only when nothing
                // matched.
                for(int i=_list.Count-1; i>-1; i--)
                {
                    var item = _list[i];
                    if (item.GUID == guid)
                    {
                        var name = item.Name;
                        _list.RemoveAt(i);
                        _ = Progress.WriteMessage(thsStrings.BGJ4005 + name, ConsoleColor.White);
                        SaveImports();
                        return;
                    }
                }
            }
            _ = Progress.WriteWarning(thsStrings.BGJ4004 + guid, ConsoleColor.Yellow);
        }

        public void BreakProcessing()
        {
            lock(_secInfo)
            {
                _cancelRequest.Cancel();
            }
        }

        public string? ManualRequestGUID
        {
            get
            {
                lock(_secInfo)
                {
                    return _manualRequestGUID;
                }
            }
            // Setting null writes a different message than setting a GUID; Work sets it to null as
            // soon as it takes a request.
            set
            {
                lock(_secInfo)
                {
                    _manualRequestGUID = value;
                }

                if (_manualRequestGUID != null)
                {
                    _ = Progress.WriteMessage(thsStrings.BGJ2000 + _manualRequestGUID, ConsoleColor.White);
                }
                else
                {
                    _ = Progress.WriteMessage(thsStrings.BGJ2003, ConsoleColor.White);
                }
            }
        }


        private async Task ProcessImport(bbImportItem info, bool runAnyway)
        {
            var lastImportDT = ReadLastImportTime_ths(info.GUID);
            // Scheduled runs skip an import whose interval is zero or negative, and one whose last
            // run plus the interval is still ahead; for example, a last run at 10:00:00 with a 600
            // s interval is skipped until 10:10:00.
            if(!runAnyway)
            {
                if(info.ImportIntervalSec <= 0)
                {
                    return;
                }
                if (lastImportDT.AddSeconds(info.ImportIntervalSec) > DateTime.UtcNow)
                {
                    return;
                }
            }

            _ = Progress.WriteEnd(thsStrings.BGJ3000 + info.Name, ConsoleColor.DarkMagenta);
            try
            {
                _cancelRequest.Reset();
                // The commander is disposed in the finally whether the importer finishes or
                // throws; a Type that matches none of the checks runs nothing but still gets a run
                // time recorded.
                var dbCommander = _dbAppInfo.Database.CreateCommander();
                try
                {
                    if (info.Type == bbImportType.FileSystem)
                    {
                        await new bbImporter_FS(info).Process(dbCommander, Progress, _dbAppInfo, _cancelRequest);
                    }
                    if(info.Type == bbImportType.SFTP)
                    {
                        await new bbImporter_SFTP(info).Process(dbCommander, Progress, _dbAppInfo, _cancelRequest);
                    }

                    if(info.Type == bbImportType.Sherlog)
                    {
                        await new bbImporter_Sherlog(info).Process(dbCommander, Progress, _dbAppInfo, _cancelRequest);
                    }

                }
                finally
                {
                    dbCommander?.Dispose();
                }
                

            }
            catch (Exception ex)
            {
                // A failure is only logged, and the run time below is still written, so a failing
                // import waits a full interval before it is tried again.
                _ = Progress.WriteError(thsStrings.BGJ3001 + info.Name + thsStrings.BGJ3002 + ex.Message, null, ConsoleColor.Red);
            }

            // The in-memory time is always updated, but it is saved to settings only when at least
            // one hour has passed since the previous recorded time; for example, a first run
            // against MinValue always saves.
            bool writeImportTime = (DateTime.UtcNow - lastImportDT).TotalHours >= 1;
            WriteLastImportTime_ths(info.GUID, writeImportTime);

            _ = Progress.WriteEnd(thsStrings.BGJ2001 + info.Name, ConsoleColor.DarkMagenta);
        }

        protected override async Task Work()
        {
            _ = Progress.WriteMessage(thsStrings.BGJ2004, ConsoleColor.White);
            // Waits 10 seconds before the first pass of the loop.
            await Task.Delay(10000).ConfigureAwait(false);
            _ = Progress.WriteBegin(thsStrings.BGJ2002, ConsoleColor.DarkMagenta);

            // The loop ends only when Progress.CancelRequest is set; each pass works on the copied
            // list from GetImports_ths.
            while(!Progress.CancelRequest)
            {
                int progressNext = 0;
                object? progressValue = null;

                try
                {
                    var data = GetImports_ths();

                    string? manualGUID = ManualRequestGUID;
                    if (manualGUID != null)
                    {
                        // The request is cleared before processing, so a new request set during
                        // this run is kept for a later pass.
                        ManualRequestGUID = null;

                        foreach(var item in data)
                        {
                            if(item.GUID == manualGUID)
                            {
                                await ProcessImport(item, true);
                            }
                        }
                        // continue skips both the scheduled pass and the 3 second delay, so the
                        // loop goes straight back to polling.
                        continue;
                    }

                    foreach(var item in data)
                    {
                        await ProcessImport(item, false);
                    }
                    
                    // Pause between scheduled passes over all imports.
                    await Task.Delay(3000);
                }catch (Exception ex)
                {
                    progressValue = ex;
                    progressNext = 1;
                }

                // An exception from a pass is kept in progressValue and handled here, after the
                // catch block, where it is logged followed by a 5 second pause before the loop
                // goes on.
                if(progressNext == 1)
                {
                    Exception exception = (Exception)progressValue!;
                    _ = Progress.WriteError(thsStrings.BGJ5000 + exception.Message, null, ConsoleColor.Red);
                    await Task.Delay(5000); //Log의 창에 한번에 지나치는 일이 없도록 커버
                }
            }

            _ = Progress.WriteEnd(thsStrings.EndBGJ, ConsoleColor.DarkMagenta);
        }
    }
}
