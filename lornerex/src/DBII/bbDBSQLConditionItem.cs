/*
 * Holds one condition of a composed SQL condition: a connecting operator, a left side, a
 * comparison type and a right side, all set once in the constructor. ToScript appends the
 * condition to a StringBuilder shared with the caller, and passes the same parameter list and
 * dialect down to each side's own ToScript. EXISTS-style tests write only the wrapped right side.
 * A nested condition on the left is written wrapped, and its comparison and right side are
 * dropped. Otherwise the output is left side, comparison, right side. A null value on the right
 * turns equality tests into null tests.
 */
using System;
using System.Linq;
using System.Text;

namespace lornerex.DBII
{
    /// <summary>
    /// Vnitřní položka vnořeného podmínkového výrazu SQL 
    /// </summary>
    public class bbDBSQLConditionItem
    {
        private bbDBSQLOperator sqlOperator;
        private IbbDBSQLScript leftSide;
        private bbDBSQLComparisonType cType;
        private IbbDBSQLScript rightSide;

        /// <summary>
        /// SQL operátor s předcházející vazbou 
        /// </summary>
        public bbDBSQLOperator SQLOperator { get { return this.sqlOperator; } }

        /// <summary>
        /// Levá strana výrazu
        /// </summary>
        public IbbDBSQLScript LeftSide { get { return this.leftSide; } }

        /// <summary>
        /// Typ porovnání nebo API
        /// </summary>
        public bbDBSQLComparisonType ComparisionType { get { return this.cType; } }

        /// <summary>
        /// Pravá strana výrazu
        /// </summary>
        public IbbDBSQLScript RightSide { get { return rightSide; } }

        /// <summary>
        /// Vytvoří novou položku do seznamu pro generování příkazu
        /// </summary>
        public bbDBSQLConditionItem(bbDBSQLOperator oper, IbbDBSQLScript LeftSide, bbDBSQLComparisonType ctype, IbbDBSQLScript RightSide )
        {
            this.sqlOperator = oper;
            this.leftSide = LeftSide;
            this.cType = ctype;
            this.rightSide = RightSide;
        }


        /// <summary>
        /// Vygeneruje část příkazu do bloku
        /// </summary>
        private void putSide(StringBuilder bld, IbbDBSQLScript value, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            // A bbDBSQLSelect side is written between two fixed fragments, so a subquery stays
            // delimited inside the surrounding expression. Every other script is appended as it
            // stands.
            if (value is bbDBSQLSelect)
            {
                bld.Append(d.dp.퀪퀪());
                value.ToScript(bld, plist, dialect);
                bld.Append(d.dp.큤퀸());
            }
            else
                value.ToScript(bld, plist, dialect);
        }

        /// <summary>
        /// Vrátí operátor v textové podobě pro SQL dotazy
        /// </summary>
        private void putComparisionType(StringBuilder bld, bbDBSQLComparisonType cType, bbDBSQLDialect dialect)
        {
            // Maps each of the thirteen handled comparison types to its own text fragment. Any
            // other enum value falls through to the final else and throws, so a newly added
            // comparison type must also get a branch here.
            if (cType == bbDBSQLComparisonType.Equals)
                bld.Append(d.dp.큤쿼());
            else
            if (cType == bbDBSQLComparisonType.Greater)
                bld.Append(d.dp.큤퀧());
            else
            if (cType == bbDBSQLComparisonType.GreaterEquals)
                bld.Append(d.dp.큤큢());
            else
            if ( cType == bbDBSQLComparisonType.IsNotNull)
                bld.Append(d.dp.큤퀊());
            else
            if (cType == bbDBSQLComparisonType.IsNull)
                bld.Append(d.dp.큤큯());
            else
            if (cType == bbDBSQLComparisonType.Lower)
                bld.Append(d.dp.큤퀒());
            else
            if (cType == bbDBSQLComparisonType.LowerEquals)
                bld.Append(d.dp.큤쿶());
            else
            if (cType == bbDBSQLComparisonType.NotEquals)
                bld.Append(d.dp.큤큂());
            else
            if (cType == bbDBSQLComparisonType.In)
                bld.Append(d.dp.큤퀅());
            else
            if (cType == bbDBSQLComparisonType.NotIn)
                bld.Append(d.dp.큤퀏());
            else
            if (cType == bbDBSQLComparisonType.Like)
                bld.Append(d.dp.큤큦());
            else
            if (cType == bbDBSQLComparisonType.Exists)
                bld.Append(d.dp.큤큑());
            else
            if (cType == bbDBSQLComparisonType.NotExists)
                bld.Append(d.dp.큤큮());
            else
                throw new Exception(d.dp.큤큪());
        }


        /// <summary>
        /// Vygeneruje položku výrazu podmínky
        /// </summary>
        public void ToScript(StringBuilder bld, bool first, bbDBSQLParamList plist, bbDBSQLDialect dialect)
        {
            // The first item of a sequence is written with first set to true, so no connector
            // comes before it. Later items are prefixed with the AND or OR fragment. Any other
            // operator value adds no connector.
            if (first==false)
            {
                if (this.sqlOperator == bbDBSQLOperator.AND)
                    bld.Append(d.dp.큤큭());
                if ( this.sqlOperator == bbDBSQLOperator.OR)
                    bld.Append(d.dp.큤큠());
            }

            // EXISTS and NOT EXISTS never write the left side. The right side is wrapped in the
            // same pair of fragments that putSide uses for a subquery.
            if (cType == bbDBSQLComparisonType.Exists || cType == bbDBSQLComparisonType.NotExists)
            {
                putComparisionType(bld, this.cType, dialect);

                bld.Append(d.dp.퀪퀪());
                RightSide.ToScript(bld, plist, dialect);
                bld.Append(d.dp.큤퀸());

            }
            else
            { 
                // When the left side is itself a condition group, only that group is written,
                // wrapped. cType and rightSide are ignored in this branch.
                if (leftSide is bbDBSQLCondition)
                {
                    bld.Append(d.dp.퀪퀪());
                    (leftSide as bbDBSQLCondition).ToScript(bld, plist, dialect);
                    bld.Append(d.dp.큤퀸());
                }
                else
                {
                    // použitá hodnota NULL
                    if (rightSide is bbDBSQLValue && (rightSide as bbDBSQLValue).IsNull)
                    {
                        // This assigns to the field, not to a local. After the first call,
                        // ComparisionType reports IsNull or IsNotNull. For example, an Equals item
                        // with a null bbDBSQLValue on the right is written as a null test on this
                        // call and on every later one.
                        if (cType == bbDBSQLComparisonType.Equals)
                            cType = bbDBSQLComparisonType.IsNull;

                        if (cType == bbDBSQLComparisonType.NotEquals)
                            cType = bbDBSQLComparisonType.IsNotNull;
                    }

                    // porovnání parametru nebo pole

                    putSide(bld, leftSide, plist, dialect);
                    putComparisionType(bld, cType, dialect);

                    // Null tests take no right operand, so the right side is left out even though
                    // it is set.
                    if (cType == bbDBSQLComparisonType.IsNotNull || cType == bbDBSQLComparisonType.IsNull)
                    {
                        // neřeším hodnotu napravo
                    }
                    else
                        putSide(bld, rightSide, plist, dialect);
                }
            }

        }




    }
}
