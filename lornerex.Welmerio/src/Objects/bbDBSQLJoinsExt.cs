using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Join of a table to the selected (main) table: the main table's field is taken with the default
    /// alias, as the single-table conditions do.
    /// </summary>
    public static class bbDBSQLJoinsExt
    {
        public static void AddJoin(this bbDBSQLJoins joins, bbDBSQLJoinType joinType, string JoinedTableName,
            string JoinedTableAlias, string TableField, string JoinedTableField)
        {
            joins.AddJoin(joinType, JoinedTableName, JoinedTableAlias, JoinedTableField, bbDBSQL.DefaultTableAlias, TableField);
        }
    }
}
