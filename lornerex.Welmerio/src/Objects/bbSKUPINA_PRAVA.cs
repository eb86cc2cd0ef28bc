/*
 * Maps groups to rights (PRAVA) through link rows that hold a group ID and a right ID, with static
 * helpers that grant, revoke, test and list rights through a bbDBCommander. Granting goes through
 * AllreadyExists, so one call inserts a given pair at most once. The overload that takes a code
 * first resolves it to an ID with bbPRAVA.LoadByKod. MaPravo and Load both inner-join the link
 * table to PRAVA and filter on the group ID, so they return rights data rather than link rows.
 */
using System;
using lornerex.DBII;
namespace lornerex.Welmerio.Objects
{
	[bbDBTable("SKUPINA_PRAVA")]
	[bbDBExportFullMarked]
	public class bbSKUPINA_PRAVA : bbTABLE_BASE, IbbDBIIImportable
    {
        /// <summary>
        /// for DB import/export
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public object AllreadyExists(bbDBCommander cmd)
        {
            // Matches on both the group and the right ID and returns whatever SelectFirst returns;
            // PridejPravo takes null to mean the link does not exist yet.
            bbDBSelectParams prm = new bbDBSelectParams(false, false);
            prm.Condition.AndEquals(_bbSKUPINA_PRAVA._ID_SKUPINA, ID_SKUPINA);
            prm.Condition.AndEquals(_bbSKUPINA_PRAVA._ID_PRAVA, ID_PRAVA);
            return cmd.SelectFirst<bbSKUPINA_PRAVA>(prm);
        }
        private long _ID_SKUPINA_PRAVA;
        /// <summary>
        /// ID opravneni
        /// </summary>
        [bbDBFieldIdentity()]
        public long ID_SKUPINA_PRAVA
        {
            get { return _ID_SKUPINA_PRAVA; }
            set { _ID_SKUPINA_PRAVA = value; }
        }
        private long _ID_SKUPINA;

        [bbDBFieldReference(_bbSKUPINA._TABLE, "", _bbSKUPINA._ID_SKUPINA, "FK_SPRAVA_SKUPINA")]
        public long ID_SKUPINA
        {
            get { return _ID_SKUPINA; }
            set { _ID_SKUPINA = value; }
        }
        private long _ID_PRAVA;

        [bbDBFieldReference(bbPRAVA._TABLE, "", bbPRAVA._ID_PRAVA, "FK_SPRAVA_PRAVA")]
        public long ID_PRAVA
        {
            get { return _ID_PRAVA; }
            set { _ID_PRAVA = value; }
        }
        /// <summary>
        /// vrati, je-li skupine pridelen urcity prvek
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="ID_SKUPINA"></param>
        /// <param name="KOD"></param>
        /// <returns></returns>
        public static bool MaPravo(bbDBCommander cmd,
            long ID_SKUPINA,
            string KOD)
        {
            bbDBSelectParams prm = new bbDBSelectParams(false, false);
            // The inner join keeps only link rows whose ID_PRAVA points at a PRAVA row, so the
            // result is true only when the group has a link row and the linked right carries the
            // given code.
            prm.Joins.AddJoin(bbDBSQLJoinType.InnerJoin,
                _bbSKUPINA_PRAVA._TABLE,
                "",
                _bbSKUPINA_PRAVA._ID_PRAVA,
                bbPRAVA._TABLE,
                bbPRAVA._ID_PRAVA);
            // The group column is qualified with the link table name, so the filter applies to the
            // link table's ID_SKUPINA within the joined query.
            prm.Condition.AndEquals(_bbSKUPINA_PRAVA._TABLE, _bbSKUPINA_PRAVA._ID_SKUPINA, ID_SKUPINA);
            prm.Condition.AndEquals(bbPRAVA._KOD, KOD);
            return cmd.SelectFirst<bbPRAVA>(prm)!=null;

        }
        public static void PridejPravo(bbDBCommander cmd,
            long ID_SKUPINA,
            long ID_PRAVA)
        {
            bbSKUPINA_PRAVA oopr = new bbSKUPINA_PRAVA();
            oopr.ID_SKUPINA = ID_SKUPINA;
            oopr.ID_PRAVA = ID_PRAVA;
            // Checking first stops repeated calls for the same group and right from inserting a
            // second link row.
            if (oopr.AllreadyExists(cmd) == null)
            {
                cmd.Insert(oopr);
            }
			

        }
        public static void PridejPravo(bbDBCommander cmd,
            long ID_SKUPINA,
            string kod_prava)
        {
            bbPRAVA pravo = bbPRAVA.LoadByKod(cmd, kod_prava);
            // An unknown code raises an exception before anything is written, so no link row is
            // created.
            if (pravo == null)
            {
                throw new Exception("Prvek '" + kod_prava + "' neexistuje.");
            }
            PridejPravo(cmd,
                ID_SKUPINA,
                pravo.ID_PRAVA);
        }
        public static void OdeberPravo(bbDBCommander cmd,
            long ID_SKUPINA,
            long ID_PRAVA)
        {
            // Deletes every link row for the pair; if none exists, nothing is removed and no error
            // is raised.
            bbDBSQLCondition dbc = new bbDBSQLCondition();
			dbc.AndEquals(_bbSKUPINA_PRAVA._ID_SKUPINA, ID_SKUPINA);
			dbc.AndEquals(_bbSKUPINA_PRAVA._ID_PRAVA, ID_PRAVA);
			cmd.Delete<bbSKUPINA_PRAVA>(dbc);

        }
        /// <summary>
        /// Vrati objekty PRAVA pro skupinu, vc.zdedenych
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="ID_SKUPINA"></param>
        /// <returns></returns>
        public static object[] Load(bbDBCommander cmd,
            long ID_SKUPINA)
        {
            bbDBSelectParams prm = new bbDBSelectParams(false, true);
            prm.Joins.AddJoin(bbDBSQLJoinType.InnerJoin,
                _bbSKUPINA_PRAVA._TABLE,
                "",
                _bbSKUPINA_PRAVA._ID_PRAVA,
                bbPRAVA._TABLE,
                bbPRAVA._ID_PRAVA);
			prm.Condition.AndEquals(_bbSKUPINA_PRAVA._TABLE, _bbSKUPINA_PRAVA._ID_SKUPINA, ID_SKUPINA);
			// Rows are read as bbPRAVA objects, so callers get the rights themselves, typed as
			// object[], not the link rows.
			return cmd.Select<bbPRAVA>(prm, -1);

        }
    }
}
