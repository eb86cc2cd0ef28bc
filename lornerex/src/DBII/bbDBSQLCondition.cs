/*
 * Builds a query condition as an ordered list of items. Each item holds a connective (AND or OR),
 * a left operand, a comparison type and a right operand. The builder methods differ only in which
 * operands they supply: a qualified column, a typed value, a subquery select, or a whole nested
 * condition list. Callers add items in the order they should be rendered. They may then push a
 * table qualifier into every operand through SetDefaultTableOrAlias, and finally call ToScript,
 * which tells each item whether it comes first. Two static helpers nest four such lists to express
 * date-interval overlap tests.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace lornerex.DBII
{
/// <summary>
/// Because the class is a List, items can also be inserted, removed or reordered directly, and
/// ToScript renders whatever the list holds in list order.
/// </summary>
public class bbDBSQLCondition : List<bbDBSQLConditionItem>, IbbDBSQLScript
{


  //conditions
  public void AndCondition(bbDBSQLCondition condition)
  {
    // Adds another whole condition list as one item of this list, so all of its items sit under a
    // single AND connective. The Equals comparison type and the null right operand are fixed here
    // and not chosen by the caller.
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND, condition,
    bbDBSQLComparisonType.Equals, null));
  }
  public void OrCondition(bbDBSQLCondition condition)
  {
    // OR counterpart of AndCondition; the interval helpers at the end use it to join their four
    // groups.
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR, condition,
    bbDBSQLComparisonType.Equals, null));
  }





  public void AndExists(bbDBSQLSelect select)
  {
    // EXISTS items pass null as the left operand because only the subquery is tested, which is why
    // SetDefaultTableOrAlias checks each side for null.
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND, null,
    bbDBSQLComparisonType.Exists, select));
  }



  public void AndNotExists(bbDBSQLSelect select)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND, null,
    bbDBSQLComparisonType.NotExists, select));
  }


  /// <summary>
  /// The OR forms of EXISTS and NOT EXISTS follow the same pattern, with a null left operand and
  /// the select on the right.
  /// </summary>
  public void OrExists(bbDBSQLSelect select)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR, null,
    bbDBSQLComparisonType.Exists, select));
  }



  public void OrNotExists(bbDBSQLSelect select)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR, null,
    bbDBSQLComparisonType.NotExists, select));
  }





  public void AndIn(string LeftTableOrAlias, string LeftFieldName,
  bbDBSQLSelect select)
  {
    // IN and NOT IN put the qualified column on the left and the subquery select on the right,
    // with AND and OR forms of each.
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.In, select));
  }

  public void OrIn(string LeftTableOrAlias, string LeftFieldName,
  bbDBSQLSelect select)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.In, select));
  }

  public void AndNotIn(string LeftTableOrAlias, string LeftFieldName,
  bbDBSQLSelect select)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.NotIn, select));
  }

  public void OrNotIn(string LeftTableOrAlias, string LeftFieldName,
  bbDBSQLSelect select)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.NotIn, select));
  }


  // Equals

  public void AndEquals(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    // The four-string form compares two columns, each qualified by its own table or alias, and no
    // value object is built.
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }

  /// <summary>
  /// The explicit-type form never calls GetType on RightValue, so it is the overload to use when
  /// the value may be null.
  /// </summary>
  public void AndEquals(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }

  /// <summary>
  /// GetType is called on RightValue, so a null value throws NullReferenceException here. The type
  /// comes from the runtime value: a boxed int gives typeof(int) and a DateTime gives
  /// typeof(DateTime).
  /// </summary>
  public void AndEquals(string LeftTableOrAlias, string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }


  /// <summary>
  /// Overloads without a table argument qualify the column with bbDBSQL.DefaultTableAlias instead
  /// of a caller-given table or alias.
  /// </summary>
  public void AndEquals(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void AndEquals(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }


  /// <summary>
  /// Compares a column with a subquery under Equals rather than In, with the select passed directly
  /// as the right operand.
  /// </summary>
  public void AndEquals(string LeftTableOrAlias, string LeftFieldName,
  bbDBSQLSelect select)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    select));
  }

  /// <summary>
  /// The OrEquals overloads mirror the AndEquals ones with the OR connective, but there is no OR
  /// form taking a subquery select.
  /// </summary>
  public void OrEquals(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }

  public void OrEquals(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }




  public void OrEquals(string LeftFieldName, object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void OrEquals(string LeftFieldName, object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }




  /// <summary>
  /// Each Ref overload builds the same item as the matching AndEquals overload, except that the
  /// value is constructed with true as a third argument.
  /// </summary>
  public void AndEqualsRef(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValueType, true)));
  }

  /// <summary>
  /// Requires a non-null RightValue, since its type is taken with GetType.
  /// </summary>
  public void AndEqualsRef(string LeftTableOrAlias, string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValue.GetType(), true)));
  }




  public void AndEqualsRef(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValueType, true)));
  }


  public void AndEqualsRef(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValue.GetType(), true)));
  }

  /// <summary>
  /// This field-to-field Ref form passes no extra flag, so it adds exactly the item that the
  /// four-string AndEquals adds.
  /// </summary>
  public void AndEqualsRef(string LeftTableOrAlias, string LeftFieldName,
   string RightTableOrAlias, string RightFieldName)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }




  /// <summary>
  /// OR versions of the Ref overloads follow the same choice as OrEquals: a caller-given table or
  /// alias, or DefaultTableAlias when none is passed.
  /// </summary>
  public void OrEqualsRef(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValueType, true)));
  }

  public void OrEqualsRef(string LeftTableOrAlias, string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValue.GetType(), true)));
  }




  public void OrEqualsRef(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValueType, true)));
  }


  public void OrEqualsRef(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Equals,
    new bbDBSQLValue(RightValue, RightValue.GetType(), true)));
  }



  // Not Equals


  public void AndNotEquals(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    // Not-equals builders exist only with the AND connective. To OR a not-equals test, build it in
    // its own list and add that list with OrCondition.
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.NotEquals,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }

  public void AndNotEquals(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.NotEquals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }



  public void AndNotEquals(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.NotEquals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void AndNotEquals(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.NotEquals,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }


  /// <summary>
  /// The Ref forms of NotEquals add true as the value's third constructor argument, and there is no
  /// field-to-field Ref variant.
  /// </summary>
  public void AndNotEqualsRef(string LeftTableOrAlias, string LeftFieldName,
   object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.NotEquals,
    new bbDBSQLValue(RightValue, RightValueType, true)));
  }


  public void AndNotEqualsRef(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.NotEquals,
    new bbDBSQLValue(RightValue, RightValueType, true)));
  }

  public void AndNotEqualsRef(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.NotEquals,
    new bbDBSQLValue(RightValue, RightValue.GetType(), true)));
  }



  // Greater

  public void AndGreater(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    // Greater, GreaterEquals and LowerEquals have only AND builders, while Lower and Like have
    // both AND and OR builders.
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Greater,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }

  public void AndGreater(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Greater,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void AndGreater(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Greater,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void AndGreater(string LeftFieldName,
  object RightValue)
  {
    // The interval helpers reach this two-argument form by passing a DateTime. It is boxed to
    // object, and GetType yields typeof(DateTime).
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Greater,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }

  // Greater or Equals

  public void AndGreaterEquals(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.GreaterEquals,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }

  public void AndGreaterEquals(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.GreaterEquals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void AndGreaterEquals(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.GreaterEquals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void AndGreaterEquals(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.GreaterEquals,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }



  // Lower

  public void AndLower(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Lower,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }

  public void AndLower(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Lower,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void AndLower(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Lower,
    new bbDBSQLValue(RightValue, RightValueType)));
  }

  public void AndLower(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Lower,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }



  /// <summary>
  /// OR forms of Lower, with the same four operand shapes as the AND forms.
  /// </summary>
  public void OrLower(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Lower,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }

  public void OrLower(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Lower,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void OrLower(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Lower,
    new bbDBSQLValue(RightValue, RightValueType)));
  }

  public void OrLower(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Lower,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }



  // Lower Equals

  public void AndLowerEquals(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.LowerEquals,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }

  public void AndLowerEquals(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.LowerEquals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void AndLowerEquals(string LeftFieldName, object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.LowerEquals,
    new bbDBSQLValue(RightValue, RightValueType)));
  }



  public void AndLowerEquals(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.LowerEquals,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }


  // like

  public void AndLike(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    // The pattern is the right operand, and this method passes it through unchanged, so any
    // wildcard characters must already be in RightValue.
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Like,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }


  public void AndLike(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Like,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void AndLike(string LeftFieldName, object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Like,
    new bbDBSQLValue(RightValue, RightValueType)));
  }

  public void AndLike(string LeftFieldName, object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Like,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }




  public void OrLike(string LeftTableOrAlias, string LeftFieldName,
  string RightTableOrAlias, string RightFieldName)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Like,
    new bbDBSQLField(RightTableOrAlias, RightFieldName)));
  }


  public void OrLike(string LeftTableOrAlias, string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName),
    bbDBSQLComparisonType.Like,
    new bbDBSQLValue(RightValue, RightValueType)));
  }


  public void OrLike(string LeftFieldName,
  object RightValue, Type RightValueType)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Like,
    new bbDBSQLValue(RightValue, RightValueType)));
  }

  public void OrLike(string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName),
    bbDBSQLComparisonType.Like,
    new bbDBSQLValue(RightValue, RightValue.GetType())));
  }


  public void AndLikeUpper(string LeftTableOrAlias, string LeftFieldName,
  object RightValue)
  {
    // Wraps both the column and the value in bbDBSQLFnUpper, the same wrapper on each side of the
    // Like. Only untyped-value overloads exist, so RightValue must be non-null.
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLFnUpper(
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName)),
    bbDBSQLComparisonType.Like,
    new bbDBSQLFnUpper(
    new bbDBSQLValue(RightValue, RightValue.GetType()))));
  }



  public void AndLikeUpper(string LeftFieldName, object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.AND,
    new bbDBSQLFnUpper(
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName)),
    bbDBSQLComparisonType.Like,
    new bbDBSQLFnUpper(
    new bbDBSQLValue(RightValue, RightValue.GetType()))));
  }

  public void OrLikeUpper(string LeftTableOrAlias, string LeftFieldName,
  object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLFnUpper(
    new bbDBSQLField(LeftTableOrAlias, LeftFieldName)),
    bbDBSQLComparisonType.Like,
    new bbDBSQLFnUpper(
    new bbDBSQLValue(RightValue, RightValue.GetType()))));
  }



  public void OrLikeUpper(string LeftFieldName, object RightValue)
  {
    Add(new bbDBSQLConditionItem(bbDBSQLOperator.OR,
    new bbDBSQLFnUpper(
    new bbDBSQLField(bbDBSQL.DefaultTableAlias, LeftFieldName)),
    bbDBSQLComparisonType.Like,
    new bbDBSQLFnUpper(
    new bbDBSQLValue(RightValue, RightValue.GetType()))));
  }


  //end like

  public void SetDefaultTableOrAlias(string defTableOrAlias)
  {
    // Pushes the qualifier into the operands of every item already in the list. Items added
    // afterwards are not affected, so call this after the builders.
    foreach (bbDBSQLConditionItem conditionItem in this)
    {
      // Either side can be null: the EXISTS builders pass a null left operand, and AndCondition
      // and OrCondition pass a null right operand.
      if (conditionItem.LeftSide != null)
      {
        conditionItem.LeftSide.SetDefaultTableOrAlias(defTableOrAlias);
      }
      if (conditionItem.RightSide != null)
      {
        conditionItem.RightSide.SetDefaultTableOrAlias(defTableOrAlias);
      }
    }
  }





  /// <summary>
  /// An empty list appends nothing to bld.
  /// </summary>
  public void ToScript(StringBuilder bld, bbDBSQLParamList plist, bbDBSQLDialect dialect)
  {
    // The flag is true only for the first item, so each item can tell whether a connective
    // precedes it.
    bool first = true;
    foreach (bbDBSQLConditionItem conditionItem in this)
    {
      conditionItem.ToScript(bld, first, plist, dialect);
      first = false;
    }
  }

  /// <summary>
  /// Matches rows whose stored span, from field fldCAS_OD to field fldCAS_DO on the default alias,
  /// overlaps the query span CAS_OD..CAS_DO. The test is four OR-joined groups of two AND-ed
  /// comparisons each. Spans that only touch do not match. For example, query 10..12 against stored
  /// 8..10 fails one comparison in every group: 8 &gt;= 10, 10 &gt; 10, 10 &gt; 10 and 10 &gt;= 12
  /// are all false.
  /// </summary>
  public static bbDBSQLCondition CreateIntervalCondition(string fldCAS_OD, DateTime CAS_OD,
      string fldCAS_DO, DateTime CAS_DO)
  {
    // rtC holds only the four nested groups, each added with OR, so it is satisfied when any
    // single group is satisfied.
    bbDBSQLCondition rtC = new bbDBSQLCondition();

    bbDBSQLCondition c1 = new bbDBSQLCondition();
    // Group 1 holds when the stored start lies in [CAS_OD, CAS_DO).
    c1.AndGreaterEquals(fldCAS_OD, CAS_OD);
    c1.AndLower(fldCAS_OD, CAS_DO);
    rtC.OrCondition(c1);

    bbDBSQLCondition c2 = new bbDBSQLCondition();
    // Group 2 holds when the stored end lies in (CAS_OD, CAS_DO]. Stored 9..11 against query
    // 10..12 matches here, since 10 < 11 <= 12.
    c2.AndGreater(fldCAS_DO, CAS_OD);
    c2.AndLowerEquals(fldCAS_DO, CAS_DO);
    rtC.OrCondition(c2);

    bbDBSQLCondition c3 = new bbDBSQLCondition();
    // Group 3 holds when the stored span starts at or before the query start and ends after it.
    // Stored 8..15 against 10..12 matches, since 8 <= 10 and 15 > 10.
    c3.AndLowerEquals(fldCAS_OD, CAS_OD);
    c3.AndGreater(fldCAS_DO, CAS_OD);
    rtC.OrCondition(c3);

    bbDBSQLCondition c4 = new bbDBSQLCondition();
    // Group 4 holds when the stored span starts before the query end and ends at or after it.
    c4.AndLower(fldCAS_OD, CAS_DO);
    c4.AndGreaterEquals(fldCAS_DO, CAS_DO);
    rtC.OrCondition(c4);

    return rtC;
  }


  /// <summary>
  /// These are the same four cases with the strict and inclusive bounds swapped, except that the
  /// third group is inclusive at both bounds, so spans that touch or are equal do match. A query
  /// of 10..12 against stored 8..10 passes the second group (10 &lt;= 10
  /// &lt; 12), and stored 12..14 passes the first (10 &lt; 12 &lt;= 12).
  /// </summary>
  public static bbDBSQLCondition CreateIntervalConditionVcetneNaKonci(string fldCAS_OD, DateTime CAS_OD,
      string fldCAS_DO, DateTime CAS_DO)
  {
    // Built the same way as CreateIntervalCondition, with four nested groups each added with OR.
    bbDBSQLCondition rtC = new bbDBSQLCondition();

    bbDBSQLCondition c1 = new bbDBSQLCondition();
    // Group 1 here holds when the stored start lies in (CAS_OD, CAS_DO].
    c1.AndGreater(fldCAS_OD, CAS_OD);
    c1.AndLowerEquals(fldCAS_OD, CAS_DO);
    rtC.OrCondition(c1);

    bbDBSQLCondition c2 = new bbDBSQLCondition();
    // Group 2 holds when the stored end lies in [CAS_OD, CAS_DO).
    c2.AndGreaterEquals(fldCAS_DO, CAS_OD);
    c2.AndLower(fldCAS_DO, CAS_DO);
    rtC.OrCondition(c2);

    bbDBSQLCondition c3 = new bbDBSQLCondition();
    // Group 3 is inclusive at both tests. A zero-length stored span 10..10 against query 10..12
    // matches here, since 10 <= 10 and 10 >= 10.
    c3.AndLowerEquals(fldCAS_OD, CAS_OD);
    c3.AndGreaterEquals(fldCAS_DO, CAS_OD);
    rtC.OrCondition(c3);

    bbDBSQLCondition c4 = new bbDBSQLCondition();
    // Group 4 holds when the stored start is at or before CAS_DO and the stored end is after it.
    c4.AndLowerEquals(fldCAS_OD, CAS_DO);
    c4.AndGreater(fldCAS_DO, CAS_DO);
    rtC.OrCondition(c4);

    return rtC;
  }

}
}
