/*
 * Models the join part of a query. A bbDBSQLJoin holds a join type, a table, an alias and a
 * predicate condition list, and renders itself as the join keyword, table, alias, "on" and the
 * predicate. bbDBSQLJoins keeps joins in order and can add a join from one column equality or
 * replace joins with the same table and alias. It can also report whether a table or alias is
 * already joined, and it writes each join on its own line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace lornerex.DBII
{
public class bbDBSQLJoin : IbbDBSQLScript
{
  string tableName = string.Empty;
  string tableAlias = string.Empty;
  bbDBSQLJoinType joinType = bbDBSQLJoinType.Join;
  bbDBSQLCondition predicate = new bbDBSQLCondition();

  public string TableName
  {
    get { return tableName; }
    // Stores whatever bbDBSQL.Name returns, so the getters and the comparisons in RemoveJoinFor
    // and IsJoined see that result rather than the raw assigned string.
    set { tableName = bbDBSQL.Name(value); }
  }


  public string TableAlias
  {
    get { return tableAlias; }
    set { tableAlias = bbDBSQL.Name(value); }
  }

  public bbDBSQLJoinType JoinType
  {
    get { return joinType; }
    set { joinType = value; }
  }

  public bbDBSQLCondition Predicate
  {
    get { return predicate; }
    set { predicate = value; }
  }
  //TableOrAlias
  public string TableOrAlias
  {
    // Returns the alias unless it equals bbDBSQL.DefaultTableAlias, in which case the table name
    // identifies the join.
    get
    {
      if (TableAlias != bbDBSQL.DefaultTableAlias)
      {
        return tableAlias;
      }
      else
      {
        return tableName;
      }
    }
  }

  public bbDBSQLJoin()
  {
  }

  public bbDBSQLJoin(string tableName, string tableAlias, bbDBSQLJoinType joinType, bbDBSQLCondition condition)
  {
    TableName = tableName;
    TableAlias = tableAlias;
    JoinType = joinType;
    Predicate = condition;
  }


  public bbDBSQLJoin(string tableName, string tableAlias, string tableFieldName, string fieldName, bbDBSQLJoinType joinType)
  {
    TableName = tableName;
    TableAlias = tableAlias;
    JoinType = joinType;
    bbDBSQLCondition condition = new bbDBSQLCondition();
    // With two string arguments this binds to AndEqualsRef(string, object). fieldName is qualified
    // with DefaultTableAlias, and tableFieldName becomes a value built with the true flag.
    condition.AndEqualsRef(fieldName, tableFieldName);
    Predicate = condition;
  }


  /// <summary>
  /// Does nothing, so a join's predicate keeps its own qualifiers when bbDBSQLJoins forwards a
  /// default alias.
  /// </summary>
  public void SetDefaultTableOrAlias(string defTableOrAlias)
  {
  }

  public void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
  {
    bool supported = false;
    if (joinType == bbDBSQLJoinType.Join)
    {
      bld.Append("join ");
      supported = true;
    }
    if (joinType == bbDBSQLJoinType.InnerJoin)
    {
      bld.Append("inner join ");
      supported = true;
    }
    if (joinType == bbDBSQLJoinType.LeftJoin)
    {
      bld.Append("left join ");
      supported = true;
    }
    if (joinType == bbDBSQLJoinType.RightJoin)
    {
      bld.Append("right join ");
      supported = true;
    }


    // At most one branch above matches, so an unknown join type throws before anything is
    // appended.
    if (!supported)
    {
      throw new Exception("Not supported join type : " + joinType.ToString());
    }

    bld.Append(tableName + " ");
    // Only a null alias is skipped; an empty alias still appends a trailing space.
    if (tableAlias != null)
    {
      bld.Append(tableAlias + " ");
    }
    //Predicates
    bld.Append("on ");
    predicate.ToScript(bld, plist, dialect);
  }
}

public class bbDBSQLJoins : List<bbDBSQLJoin>, IbbDBSQLScript
{
  public void AddJoin(bbDBSQLJoinType joinType, string JoinedTableName,
      string JoinedTableAlias, string JoinedTableField, string TableOrAlias, string TableNameField)
  {
    bbDBSQLJoin join = new bbDBSQLJoin();
    join.JoinType = joinType;
    join.TableName = JoinedTableName;
    join.TableAlias = JoinedTableAlias;

    // The joined column is qualified by the alias when one is given, otherwise by the table name.
    // For example, table Orders with alias o, field CustId, TableOrAlias c and TableNameField Id
    // compares c.Id with o.CustId.
    string JoinedTableOrAlias = JoinedTableName;
    if (JoinedTableAlias != string.Empty)
    {
      JoinedTableOrAlias = JoinedTableAlias;
    }

    join.Predicate.AndEquals(TableOrAlias, TableNameField, JoinedTableOrAlias, JoinedTableField);
    this.Add(join);
  }

  public void RemoveJoinFor(string tableName, string tableAlias)
  {
    foreach (bbDBSQLJoin join in this)
    {
      if ((join.TableName == tableName) && (join.TableAlias == tableAlias))
      {
        // Returning immediately after Remove keeps the foreach valid, because continuing to
        // enumerate a modified List throws InvalidOperationException. Only the first match is
        // removed.
        this.Remove(join);
        return;
      }
    }
  }

  public void AddJoins(bbDBSQLJoins joins)
  {
    if (joins == null)
    {
      return;
    }

    // Every replacement is removed before any is added, so joins from the same batch never remove
    // one another.
    foreach (bbDBSQLJoin join in joins)
    {
      RemoveJoinFor(join.TableName, join.TableAlias);
    }

    foreach (bbDBSQLJoin join in joins)
    {
      this.Add(join);
    }
  }

  public void SetDefaultTableOrAlias(string defTableOrAlias)
  {
    foreach (bbDBSQLJoin join in this)
    {
      join.SetDefaultTableOrAlias(defTableOrAlias);
    }
  }




  public void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
  {
    foreach (bbDBSQLJoin join in this)
    {
      join.ToScript(bld, plist, dialect);
      bld.Append(Environment.NewLine);
    }
  }

  public bool IsJoined(string tableOrAlias)
  {
    foreach (bbDBSQLJoin join in this)
    {
      // Matches on the alias, or on the table name when the alias is the default.
      if (join.TableOrAlias == tableOrAlias)
      {
        return true;
      }
    }
    return false;
  }

}
}
