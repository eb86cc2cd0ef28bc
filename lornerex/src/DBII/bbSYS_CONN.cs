/*
 * Keeps one table row per client connection as a heartbeat record. Each process identifies itself
 * by domain/user and process/session ID and regularly stores its state with a UTC timestamp. A row
 * counts as online or exclusive only while that timestamp is within two minutes either side of
 * now. Clean deletes rows more than 10 minutes old or more than 2 minutes in the future, and a
 * stale row with the same name may be reused. bbgSYS_CONN_Monitor cleans once at start and then
 * refreshes the row every minute, and Update records this connection as blocked while another one
 * holds a fresh exclusive state.
 */
using System.Diagnostics;
using System.Threading.Tasks;

using lornerex.App;

namespace lornerex.DBII
{
    /// <summary>
    /// Maps to the SYS_CONN table, with an identity key.
    /// </summary>
    [bbDBTable("SYS_CONN")]
    public class bbSYS_CONN
    {
        private long id_sys_conn;
        [bbDBFieldIdentity]
        public long ID_SYS_CONN { get { return id_sys_conn; } set { id_sys_conn = value; } }

        private string conn_name = "";
        [bbDBFieldValue(1024, bbDBStringType.STRING, true)]
        public string CONN_NAME { get { return conn_name; } set { conn_name = value; } }

        private string conn_id = "";
        [bbDBFieldValue(64, bbDBStringType.STRING, true)]
        public string CONN_ID { get { return conn_id; } set { conn_id = value; } }

        private DateTime last_time = DateTime.MinValue;
        [bbDBFieldValue(true)]
        public DateTime LAST_TIME { get { return last_time; } set { last_time = value; } }

        /// <summary>
        /// The state value is stored in the row. blocked is set by Update when another connection
        /// is exclusive.
        /// </summary>
        public enum enSTATE
        {
            offline = 0,
            online = 1,
            exclusive = 2,
            blocked = 3
        }
        private enSTATE state = enSTATE.offline;
        [bbDBFieldValue(true)]
        public enSTATE STATE { get { return state; } set { state = value; } }

        /// <summary>
        /// Both bounds are strict. Example: at 12:00 UTC, a LAST_TIME of 11:59 counts, while 11:57
        /// or 12:03 does not.
        /// </summary>
        public bool IsExclusive
        {
            get
            {
                if (STATE == enSTATE.exclusive)
                {
                    if (LAST_TIME > DateTime.UtcNow.AddMinutes(-2))
                        if (LAST_TIME < DateTime.UtcNow.AddMinutes(2))
                            return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Both the name and the ID must match exactly.
        /// </summary>
        public bool IsMe(string conn_name, string conn_id)
        {
            if (this.conn_name != conn_name) return false;
            if (this.conn_id != conn_id) return false;

            return true;
        }

        public bool IsOnline
        {
            get
            {
                if (STATE == enSTATE.online)
                {
                    if (LAST_TIME > DateTime.UtcNow.AddMinutes(-2))
                        if (LAST_TIME < DateTime.UtcNow.AddMinutes(2))
                            return true;
                }

                return false;
            }
        }

        public string CONN_NAME_ID
        {
            get
            {
                return CONN_NAME + "#" + CONN_ID;
            }
        }

        //static members

        public static bbSYS_CONN? AllreadyExists(bbDBCommander cmd, string conn_name, string conn_id)
        {
            // Looks for an exact name-and-ID match first. Failing that, it returns any row with
            // the same name whose heartbeat is more than 10 minutes old, so a restarted process
            // reuses a stale row instead of adding a new one.
            bbDBSelectParams sp = new bbDBSelectParams(false, true);

            sp.Condition.AndEquals("CONN_NAME", conn_name);
            sp.Condition.AndEquals("CONN_ID", conn_id);
            var result = cmd.SelectFirst<bbSYS_CONN>(sp);
            if (result != null)
                return result;

            sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEquals("CONN_NAME", conn_name);
            sp.Condition.AndLower("LAST_TIME", DateTime.UtcNow.AddMinutes(-10));
            return cmd.SelectFirst<bbSYS_CONN>(sp);
        }

        /// <summary>
        /// Produces "domain/user".
        /// </summary>
        public static string Current_CONN_NAME
        {
            get
            {
                return Environment.UserDomainName + '/' + Environment.UserName;
            }
        }

        /// <summary>
        /// Produces "processId/sessionId", which differs for every process.
        /// </summary>
        public static string Current_CONN_ID
        {
            get
            {
                var proc = Process.GetCurrentProcess();
                return proc.Id + "/" + proc.SessionId;
            }
        }

        /// <summary>
        /// Returns true only when some other connection holds an exclusive state that is still
        /// within the time window.
        /// </summary>
        public static bool IsBlocked(bbDBCommander cmd)
        {
            string conn_name = bbSYS_CONN.Current_CONN_NAME;
            string conn_id = bbSYS_CONN.Current_CONN_ID;

            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEquals("STATE", bbSYS_CONN.enSTATE.exclusive);

            var loads = cmd.Select<bbSYS_CONN>(sp);
            foreach (bbSYS_CONN load in loads)
            {
                if (load.IsExclusive && !load.IsMe(conn_name, conn_id))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Any requested state other than offline becomes blocked while another connection is
        /// exclusive. For example, asking for exclusive while another process wrote exclusive 30
        /// seconds ago stores blocked.
        /// </summary>
        public static void Update(bbDBCommander cmd, enSTATE state = enSTATE.online)
        {
            if (IsBlocked(cmd) && state != enSTATE.offline) state = enSTATE.blocked;

            string conn_name = bbSYS_CONN.Current_CONN_NAME;
            string conn_id = bbSYS_CONN.Current_CONN_ID;

            bbSYS_CONN? conn = bbSYS_CONN.AllreadyExists(cmd, conn_name, conn_id);

            if (conn == null)
            {
                conn = new bbSYS_CONN();
                conn.CONN_NAME = conn_name;
                conn.CONN_ID = conn_id;
                conn.LAST_TIME = DateTime.UtcNow;
                conn.STATE = state;

                cmd.Insert(conn, bbDBUpdateMode.MarkDatChange);
                return;
            }

            conn.LAST_TIME = DateTime.UtcNow;
            conn.STATE = state;
            // The ID differs only when a stale row was reused; in that case CONN_ID is rewritten
            // as well.
            if (conn.CONN_ID != conn_id)
            {
                conn.CONN_ID = conn_id;

                cmd.Update(conn, new string[] { "LAST_TIME", "CONN_ID", "STATE" }, bbDBUpdateMode.Ignore);
            }
            else
            {
                cmd.Update(conn, new string[] { "LAST_TIME", "STATE" }, bbDBUpdateMode.Ignore);
            }
        }

        public static bbSYS_CONN[] Load(bbDBCommander cmd)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            return cmd.Select<bbSYS_CONN>(sp);
        }

        /// <summary>
        /// The two cut-offs match the 10-minute reuse rule and the 2-minute future bound of the
        /// online window.
        /// </summary>
        public static void Clean(bbDBCommander cmd)
        {
            // smaž staré
            var cond = new bbDBSQLCondition();

            cond.AndLower("LAST_TIME", DateTime.UtcNow.AddMinutes(-10));
            cmd.Delete<bbSYS_CONN>(cond);

            // smaž budoucí
            cond = new bbDBSQLCondition();

            cond.AndGreater("LAST_TIME", DateTime.UtcNow.AddMinutes(2));
            cmd.Delete<bbSYS_CONN>(cond);
        }

        /// <summary>
        /// Counts only rows in the online state within the time window; exclusive and blocked rows
        /// are not counted.
        /// </summary>
        public static int ActiveUsersCount(bbDBCommander cmd)
        {
            int result = 0;

            foreach (bbSYS_CONN item in bbSYS_CONN.Load(cmd))
            {
                if (item.IsOnline) result++;
            }

            return result;
        }
    }

    /// <summary>
    /// Background task that keeps this process's connection row current.
    /// </summary>
    public class bbgSYS_CONN_Monitor : bbBackgroundTask_ths
    {
        private bbDB db;

        public bbgSYS_CONN_Monitor(bbDB db) : base("Conn monitor", null)
        {
            this.db = db;
        }

        /// <summary>
        /// Skips the heartbeat when the database is not in the ok state. Each tick opens and
        /// disposes its own commander.
        /// </summary>
        private void _run()
        {
            if (db.State != bbDB.enState.ok)
            {
                Progress.WriteError("Nelze spustit  sledování připojení databáze ve stavu: " + db.State.ToString());
                return;
            }

            using (var cmd = db.CreateCommander())
            {
                bbSYS_CONN.Update(cmd, bbSYS_CONN.enSTATE.online);
            }
        }

        /// <summary>
        /// A failed initial clean is only logged. Errors inside the loop are logged and the loop
        /// keeps going. The 60-second delay keeps the timestamp well inside the two-minute window,
        /// and termination is checked only between ticks.
        /// </summary>
        protected async override Task Work()
        {
            try
            {
                using (var cmd = db.CreateCommander())
                {
                    bbSYS_CONN.Clean(cmd);
                }
            }
            catch (Exception ex)
            {
                Progress.WriteMessage("Ignoring conn clean: " + ex.Message);
            }

            while (!IsTerminated)
            {
                try
                {
                    Progress.WriteMessage("Update connection stats: " + bbSYS_CONN.Current_CONN_NAME);
                    _run();
                }
                catch (Exception ex)
                {
                    Progress.WriteError(ex.Message);
                }

                await Task.Delay(60 * 1000); //každou minutu
            }
        }

        /// <summary>
        /// Every exception is swallowed, so going offline never throws.
        /// </summary>
        public void Offline()
        {
            try
            {
                using (var cmd = db.CreateCommander())
                {
                    bbSYS_CONN.Update(cmd, bbSYS_CONN.enSTATE.offline);
                }
            }
            catch
            {

            }
        }
    }
}
