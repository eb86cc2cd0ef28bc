/*
 * Decides how the live database relates to the application's structure and brings it up to date.
 * bbDBSVersionStateInfo carries the outcome: a state, the difference script when one was built,
 * and the database ID, version and build read from SYS_INFO. EvaluateState uses SYS_INFO and the
 * structure comparison to pick the state. UpdateDatabaseVersion steps through newer entries of the
 * structure's Versions list with leave and enter hooks, then applies the final structure. Each
 * step goes through UpdateDatabaseToVersion, which syncs system tables first, then the rest, and
 * records the version in SYS_INFO.
 */
using lornerex.App;
using System;

namespace lornerex.DBII
{
    public class bbDBSVersionStateInfo
    {
        private bbDBSVersionState state;
        private bbDBSVersionScript script;

        public bbDBSVersionState State
        {
            get => state;
            set => state = value;
        }

        public bbDBSVersionScript Script
        {
            get { return script; }
            set { script = value; }
        }

        /// <summary>
        /// Defaults mark values that were not read: ID "UNKNOWN", version -1 and build
        /// DateTime.MinValue; the short constructor sets the same values.
        /// </summary>
        private string databaseID = "UNKNOWN";
        public string DatabaseID
        {
            get { return databaseID; }
            set { databaseID = value; }
        }
        private long databaseVersion = -1;
        public long DatabaseVersion
        {
            get { return databaseVersion; }
            set { databaseVersion = value; }
        }

        private DateTime databaseBuild = DateTime.MinValue;
        public DateTime DatabaseBuild
        {
            get { return databaseBuild; }
            set { databaseBuild = value; }
        }

        public bbDBSVersionStateInfo(bbDBSVersionState state, bbDBSVersionScript script = null)
        {
            this.state = state;
            this.script = script;
            this.databaseID = "UNKNOWN";
            this.databaseVersion = -1;
            this.databaseBuild = DateTime.MinValue;
        }

        public bbDBSVersionStateInfo(bbDBSVersionState state, bbDBSVersionScript script,
                                     string databaseID, long databaseVersion, DateTime build)
        {
            this.state = state;
            this.script = script;
            this.databaseID = databaseID;
            this.databaseVersion = databaseVersion;
            this.databaseBuild = build;
        }

        /// <summary>
        /// Maps each state to a display string; a state with no case keeps the default text.
        /// </summary>
        public string STATE_STR
        {
            get
            {
                string str = "バージョンが不明";
                if (state == bbDBSVersionState.ok)
                    str = "OK";
                if (state == bbDBSVersionState.empty)
                    str = "新規データベース";
                if (state == bbDBSVersionState.unknownDatabase)
                    str = "不明なシステムデータベース";
                if (state == bbDBSVersionState.badDatabaseID)
                    str = "不明なデータベースID";
                if (state == bbDBSVersionState.lowerDatabaseVersion)
                    str = "このアプリケーションバージョンは、データベースバージョンより低いです";
                if (state == bbDBSVersionState.needUpdateVersion)
                    str = "バージョンアップ／ダウングレードが必要";
                if (state == bbDBSVersionState.needUpdate)
                    str = "最新バージョンではありません";

                return str;
            }
        }

        /// <summary>
        /// Appends the script's change report below the state text when a script is attached; the
        /// empty state never has one.
        /// </summary>
        public override string ToString()
        {
            string str = STATE_STR;
            if(script != null)
                str = str + Environment.NewLine + Environment.NewLine + script.ToString();
            return str;
        }
    }

    public class bbDBSVersion
    { 
        private static bbDBSVersionStateInfo EvaluateState(bbDBCommander cmd, bbDBSVersionDatabase currentDatabase, bbDBSVersionDatabase newDatabase)
        {
            // An empty database needs no comparison, so no script is built and no SYS_INFO values
            // are read.
            if (currentDatabase.Empty)
            {
                return new bbDBSVersionStateInfo(bbDBSVersionState.empty);
            }

            // The script is built before the SYS_INFO check, so even an unknown database reports
            // its differences.
            bbDBSVersionScript script = new bbDBSVersionScript(currentDatabase, newDatabase);

            if (currentDatabase.FindTable("SYS_INFO") == null)
            {
                return new bbDBSVersionStateInfo(bbDBSVersionState.unknownDatabase, script);
            }

            // Missing SYS_INFO entries fall back to "UNKNOWN", 0 and DateTime.MinValue.
            string id = bbSYS_INFO.GetValue(cmd, "DATABASE_ID", "UNKNOWN");
            long ver = bbSYS_INFO.GetValueLong(cmd, "DATABASE_VERSION", 0);
            DateTime build = bbSYS_INFO.GetValueDateTime(cmd, "DATABASE_BUILD", DateTime.MinValue);

            // Checks run in a fixed order: ID mismatch first, then version number, then structural
            // differences.
            if (id != newDatabase.DatabaseID)
            {
                return new bbDBSVersionStateInfo(bbDBSVersionState.badDatabaseID, script, id, ver, build);
            }

            // Example: a stored version of 5 against an application version of 4 gives
            // lowerDatabaseVersion, and a stored 3 gives needUpdateVersion.
            if (ver > newDatabase.DatabaseVersion)
            {
                return new bbDBSVersionStateInfo(bbDBSVersionState.lowerDatabaseVersion, script, id, ver, build);
            }
            if (ver < newDatabase.DatabaseVersion)
            {
                return new bbDBSVersionStateInfo(bbDBSVersionState.needUpdateVersion, script, id, ver, build);
            }

            // Same version but a different structure: a stored build newer than the application's
            // build also counts as lowerDatabaseVersion, otherwise needUpdate.
            if (!script.Empty)
            {
                if (build > newDatabase.DatabaseBuild)
                {
                    return new bbDBSVersionStateInfo(bbDBSVersionState.lowerDatabaseVersion, script, id, ver, build);

                }
                else
                {
                    return new bbDBSVersionStateInfo(bbDBSVersionState.needUpdate, script, id, ver, build);
                }
            }
            return new bbDBSVersionStateInfo(bbDBSVersionState.ok, script, id, ver, build);
        }

        public static void UpdateDatabaseToVersion(bbAppProgress_ths p, bbDBCommander cmdTarget, bbDBSVersionDatabase newDatabase)
        {
            // System tables are synchronised first and on their own, so SYS_INFO exists before the
            // full script runs and the version values are written.
            bbDBSVersionDatabase versionTarget = cmdTarget.DBSGetDatabaseVersion();

            bbDBSVersionDatabase vt1 = versionTarget.SystemTablesGet();
            bbDBSVersionDatabase vt2 = newDatabase.SystemTablesGet();

            bbDBSVersionScript querySys = new bbDBSVersionScript(vt1, vt2);
            if (!querySys.Empty)
            {
                // A target without system tables is initialised: a generator is created, the
                // system-table script runs, and SYS_INFO is seeded with the ID, version -1 and the
                // application build date.
                if (vt1.Empty)
                {
                    p.WriteMessage("INFORMATION: 準備中...", ConsoleColor.White);
                    p.WriteMessage("DB generator create", ConsoleColor.White);
                    cmdTarget.DBSCreateGenerator();
                    querySys.Execute(p, cmdTarget);

                    bbSYS_INFO.SetValue(cmdTarget, "DATABASE_ID", newDatabase.DatabaseID);
                    bbSYS_INFO.SetValueLong(cmdTarget, "DATABASE_VERSION", -1);
                    bbSYS_INFO.SetValueDateTime(cmdTarget, "DATABASE_BUILD", lornerex.App.bbApp.Version.Current.Date);
                }
                else
                    querySys.Execute(p, cmdTarget);
                // Reloaded so the full comparison below no longer sees the system tables as
                // missing.
                versionTarget = cmdTarget.DBSGetDatabaseVersion();
            }

            // Runs unconditionally; with no differences its phases have nothing queued beyond what
            // FinishStructure's second comparison finds.
            bbDBSVersionScript queryUpdate = new bbDBSVersionScript(versionTarget, newDatabase);
            queryUpdate.Execute(p, cmdTarget);

            // Version and build are written only after Execute returns; an exception from the
            // script leaves them unchanged.
            bbSYS_INFO.SetValueLong(cmdTarget, "DATABASE_VERSION", newDatabase.DatabaseVersion);
            bbSYS_INFO.SetValueDateTime(cmdTarget, "DATABASE_BUILD", lornerex.App.bbApp.Version.Current.Date);
        }
        /// <summary>
        /// Upgrade/downgrade database to current bbDBS version
        /// </summary>
        /// <param name="cmd">Database command</param>
        public static void UpdateDatabaseVersion(bbAppProgress_ths p, bbDBCommander cmd)
        {
            bbDBSDatabase dbs = cmd.DB.DatabaseStructure;
            bbDBSVersionDatabase currentDatabase = cmd.DBSGetDatabaseVersion();
            bbDBSVersionDatabase newDatabase = new bbDBSVersionDatabase(dbs);
            // The state is taken before any change because the empty check at the end decides
            // whether InitializeEmptyDatabase runs.
            bbDBSVersionStateInfo dbState = EvaluateState(cmd, currentDatabase, newDatabase);

            // Each Versions entry newer than the current database version is applied in list
            // order: the LeaveOldVersion hook, then that version's structure, then the
            // EnterVersion hook.
            foreach (bbDBSDatabase d in dbs.Versions)
            {
                if (d.Version.DatabaseVersion > currentDatabase.DatabaseVersion)
                {
                    try
                    {
                        d.Version.LeaveOldVersion(cmd, d.Version.DatabaseVersion);
                    }
                    catch
                    {
                        // If a hook throws, DATABASE_VERSION is set to one below the step's
                        // version before rethrowing; for example, a failing version 7 stores 6.
                        bbSYS_INFO.SetValueLong(cmd, "DATABASE_VERSION", d.Version.DatabaseVersion - 1);
                        throw;
                    }
                    bbDBSVersionDatabase ndb = new bbDBSVersionDatabase(d);
            
                    UpdateDatabaseToVersion(p, cmd, ndb);

                    try
                    {
                        d.Version.EnterVersion(cmd);
                    }
                    catch
                    {
                        bbSYS_INFO.SetValueLong(cmd, "DATABASE_VERSION", d.Version.DatabaseVersion - 1);
                        throw;
                    }
                    // The structure is re-read after each step, so the next entry is compared
                    // against the state this step produced.
                    currentDatabase = cmd.DBSGetDatabaseVersion();

                }
            }
            // Finally the application's current structure is applied, whether or not any version
            // step ran.
            UpdateDatabaseToVersion(p, cmd, newDatabase);

            if (dbState.State == bbDBSVersionState.empty)
            {
                dbs.Version.InitializeEmptyDatabase(cmd);
            }
        }

        public static bbDBSVersionStateInfo CompareDatabaseVersion(bbDBCommander cmd, bbDBSVersionDatabase newDatabase = null)
        { 
            // Evaluates the state against the given structure or, by default, the application's
            // own; no script is executed.
            bbDBSDatabase dbs = cmd.DB.DatabaseStructure;
            bbDBSVersionDatabase currentDatabase = cmd.DBSGetDatabaseVersion();
            if (newDatabase == null)
                newDatabase = new bbDBSVersionDatabase(dbs);

            return EvaluateState(cmd, currentDatabase, newDatabase);
        }
        
        public static bbVersionText v00 = new bbVersionText("DBII.bbDBSVersionScript.cs", "DB version compare");
    }

}
