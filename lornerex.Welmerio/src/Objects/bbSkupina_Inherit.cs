/*
 * Stores one row per link between two groups, ID_SKUPINA and ID_SKUPINA_IN, and offers lookup,
 * add, remove and listing by ID_SKUPINA. PridejSkupinu adds a link only when the pair is new, and
 * OdeberSkupinu deletes by the pair. Load supplies the groups that bbSKUPINA.InheritUp walks.
 */
namespace lornerex.Welmerio.Objects
{
    using System;
    using System.ComponentModel;
    using lornerex.DBII;
    using lornerex.Libs.DataModel;

    /// <summary>
    /// Vztahy mezi teto a ostatnimi skupinami. Typicke je aby skupina obsahovala dalsi skupiny.
    /// </summary>
    [bbDBTable("SKUPINA_INHERIT")]
    [bbDBExportFullMarked()]
    public class bbSKUPINA_INHERIT : bbTABLE_BASE, IbbDBIIImportable
    {
        private Int64 _ID_SKUPINA_INHERIT = 0;
        private Int64 _ID_SKUPINA_IN = 0;
        private Int64 _ID_SKUPINA = 0;

        /// <summary>
        /// Uses the same pair test as Find, so a link counts as existing only when both IDs match
        /// in the same roles.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            var p = new bbDBSelectParams();
            p.Condition.AndEqualsRef(bbSKUPINA_LNG.ID_SKUPINA, ID_SKUPINA);
            p.Condition.AndEqualsRef(bbSKUPINA_LNG.ID_SKUPINA_IN, ID_SKUPINA_IN);
            return cmd.SelectFirst<bbSKUPINA_INHERIT>(p);
        }

        [bbDBFieldIdentity]
        [Category("ID")]
        public Int64 ID_SKUPINA_INHERIT
        {
            get { return _ID_SKUPINA_INHERIT; }
            set { _ID_SKUPINA_INHERIT = value; }
        }

        [bbDBFieldReference("SKUPINA", "SKUPINA_IN", "ID_SKUPINA", "FK_SKUPINAIN_IN", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Skupina")]
        [Category("ID")]
        public Int64 ID_SKUPINA_IN
        {
            get { return _ID_SKUPINA_IN; }
            set { _ID_SKUPINA_IN = value; }
        }

        [bbDBFieldReference("SKUPINA", "", "ID_SKUPINA", "FK_SKUPINAIN_SKUPINA", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.None)]
        [Category("Main")]
        public Int64 ID_SKUPINA
        {
            get { return _ID_SKUPINA; }
            set { _ID_SKUPINA = value; }
        }

        /// <summary>
        /// Nalezne v tabulce SKUPINA_INHERIT
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="ID_SKUPINA"></param>
        /// <param name="ID_SKUPINA_IN"></param>
        /// <returns></returns>
        public static bbSKUPINA_INHERIT Find(bbDBCommander cmd, Int64 ID_SKUPINA, Int64 ID_SKUPINA_IN)
        {
            var p = new bbDBSelectParams();
            p.Condition.AndEqualsRef(bbSKUPINA_LNG.ID_SKUPINA, ID_SKUPINA);
            p.Condition.AndEqualsRef(bbSKUPINA_LNG.ID_SKUPINA_IN, ID_SKUPINA_IN);
            return cmd.SelectFirst<bbSKUPINA_INHERIT>(p);
        }

        public static void PridejSkupinu(bbDBCommander cmd, Int64 ID_SKUPINA, Int64 ID_SKUPINA_IN)
        {
            // Only a direct self-link is refused here; a loop through two or more groups can still
            // be stored, and the done list in InheritUp is what stops the walk from repeating. The
            // pair is inserted only when Find returns nothing, so calling this twice leaves one
            // row.
            if (ID_SKUPINA == ID_SKUPINA_IN) return;
            var x = Find(cmd, ID_SKUPINA, ID_SKUPINA_IN);
            if (x == null)
            {
                x = new bbSKUPINA_INHERIT();
                x.ID_SKUPINA = ID_SKUPINA;
                x.ID_SKUPINA_IN = ID_SKUPINA_IN;
                cmd.Insert(x);
            }
        }

        public static void OdeberSkupinu(bbDBCommander cmd, Int64 ID_SKUPINA, Int64 ID_SKUPINA_IN)
        {
            // Deletes by condition rather than by a loaded row, so every row with this pair is
            // removed and nothing is read first.
            var cnd = new bbDBSQLCondition();
            cnd.AndEquals(bbSKUPINA_LNG.ID_SKUPINA, ID_SKUPINA);
            cnd.AndEquals(bbSKUPINA_LNG.ID_SKUPINA_IN, ID_SKUPINA_IN);
            cmd.Delete<bbSKUPINA_INHERIT>(cnd);
        }

        /// <summary>
        /// Hides a base member named Load. Filters on SKUPINA_INHERIT.ID_SKUPINA and returns the
        /// joined SKUPINA rows rather than link rows, and InheritUp treats these as the groups to
        /// descend into.
        /// </summary>
        public new static bbSKUPINA[] Load(bbDBCommander cmd, long ID_SKUPINA)
        {
            var p = new bbDBSelectParams(false, true);
            p.Joins.AddJoin(bbDBSQLJoinType.InnerJoin, bbSKUPINA_LNG._TABNAME_, String.Empty,
                bbSKUPINA_INHERIT_LNG.ID_SKUPINA_IN, bbSKUPINA_INHERIT_LNG._TABNAME_, bbSKUPINA_INHERIT_LNG.ID_SKUPINA);
            p.Condition.AndEquals(bbSKUPINA_LNG._TABNAME_, bbSKUPINA_INHERIT_LNG.ID_SKUPINA, ID_SKUPINA);
            return cmd.Select<bbSKUPINA>(p);
        }
    }
}
