/*
 * Defines the common base for command objects that write themselves into a StringBuilder, and a
 * query command made of fields, a table, joins, a condition, groups and an order. Each command
 * takes a parameter list and a dialect from the caller and passes both down to its parts, so every
 * part adds to the same list. ToScript writes the parts in a fixed order: a leading fragment with
 * an optional row limit, then the fields, then the table, then joins, condition, groups and order.
 * Each of the last four is written only when it is non-null and has items.
 */
using System;
using System.Linq;
using System.Text;

namespace lornerex.DBII
{
    /// <summary>
    /// Every command appends to a StringBuilder the caller owns. Parameter placeholders come from
    /// plist, so one list can be shared across nested commands.
    /// </summary>
    public abstract class bbDBSQLCommand : IbbDBSQLScript
    {
        public abstract void SetDefaultTableOrAlias(string defTableOrAlias);
        public abstract void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect);
    }

    public class bbDBSQLSelect : bbDBSQLCommand
    {
        public override void SetDefaultTableOrAlias(string defTableOrAlias)
        {
           
        }
        /// <summary>
        /// Passes the current Table.TableOrAlias to the condition, order and groups. Each is
        /// null-checked because these public fields can be set to null. Joins are not touched.
        /// </summary>
        public void SetDefaultTableOrAliasToCondition()
        {
           if (Condition != null) Condition.SetDefaultTableOrAlias(Table.TableOrAlias);
           if (Order != null) Order.SetDefaultTableOrAlias(Table.TableOrAlias);
           if (Groups != null) Groups.SetDefaultTableOrAlias(Table.TableOrAlias);
        }
        /// <summary>
        /// Zero or a negative value means no limit; only a positive value writes a limit fragment.
        /// </summary>
        private int selectTop;
        public int SelectTop { get { return selectTop; } set { selectTop = value; } }

        public bbDBSQLSelectFields Fields = new bbDBSQLSelectFields();
        public bbDBSQLTable Table = new bbDBSQLTable();
        public bbDBSQLJoins Joins = new bbDBSQLJoins();
        public bbDBSQLCondition Condition = new bbDBSQLCondition();
        public bbDBSQLGroups Groups = new bbDBSQLGroups();
        public bbDBSQLOrder Order = new bbDBSQLOrder();

        public override void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            bld.Append(d.dp.큧퀾());
            // The limit fragment depends on the dialect. SQLITE uses one fragment, while MSSQL and
            // Oracle share another. Any other dialect writes no limit even when SelectTop is
            // positive. For example, SelectTop 10 with MSSQL appends the shared fragment followed
            // by "10".
            if (SelectTop > 0)
            {
                if (dialect == bbDBSQLDialect.SQLITE)
                {
                    bld.Append(d.dp.큧퀯() + SelectTop.ToString());
                }
                if (dialect == bbDBSQLDialect.MSSQL)
                {
                    bld.Append(d.dp.큧쿵() + SelectTop.ToString());
                }
                if (dialect == bbDBSQLDialect.Oracle)
                {
                    bld.Append(d.dp.큧쿵() + SelectTop.ToString());
                }
            }
            bld.Append(Environment.NewLine);
            Fields.ToScript(bld, plist, dialect);
            bld.Append(d.dp.큧퀳());
            Table.ToScript(bld, dialect);
            bld.Append(Environment.NewLine);
            // Optional parts are skipped when null or empty, so an empty Condition produces a
            // statement with no condition clause.
            if (Joins != null && Joins.Count > 0)
            {
                Joins.ToScript(bld, plist, dialect);
            }
            if (Condition != null && Condition.Count > 0)
            {
                bld.Append(d.dp.큧퀛());
                bld.Append(Environment.NewLine);
                Condition.ToScript(bld, plist, dialect);
                bld.Append(Environment.NewLine);
            }
            if (Groups != null && Groups.Count > 0)
            {
                bld.Append(d.dp.큧큏());
                bld.Append(Environment.NewLine);
                Groups.ToScript(bld, plist, dialect);
                bld.Append(Environment.NewLine);
            }
            if (Order != null && Order.Count > 0)
            {
                bld.Append(d.dp.큧큚());
                bld.Append(Environment.NewLine);
                Order.ToScript(bld, plist, dialect);
                bld.Append(Environment.NewLine);
            }
        }
    }

}
