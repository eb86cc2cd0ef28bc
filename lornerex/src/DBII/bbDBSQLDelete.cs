/*
 * Builds a delete command from a table name and an optional condition. The condition's leading
 * fragment and body are written only when the condition is non-null and has items, so an empty
 * condition produces a statement with no condition.
 */
using System;
using System.Linq;
using System.Text;

namespace lornerex.DBII
{
    public class bbDBSQLDelete : bbDBSQLCommand
    {
        public bbDBSQLTable Table = new bbDBSQLTable();
        public bbDBSQLCondition Condition = new bbDBSQLCondition();

        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
         
        }

        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            bld.Append(d.dp.큧퀕());
            bld.Append(Table.TableName);
            bld.Append(Environment.NewLine);
            if (Condition != null && Condition.Count>0)
            {
                bld.Append(d.dp.큧퀛());
                Condition.ToScript(bld, plist, dialect);
            }
        }
    }
}
