/*
 * Supplies fixed parameter names as read-only instance properties, so a caller reads them as plain
 * strings from a DbParams object. Nothing is stored, and every getter produces its value again on
 * each read. Most properties return their own identifier, so renaming a property also changes the
 * string a caller receives. DBSPACE is the one exception.
 */
namespace lornerex.Welmerio.Reports
{
    // Hidden names r022 reads from a DbParams instance: each returns its own name.
    internal class DbParams
    {
        /// <summary>
        /// nameof is resolved at compile time, so BACKCOLOR returns the text "BACKCOLOR" with no
        /// reflection at run time. Renaming it with a refactoring tool silently changes that text.
        /// </summary>
        public string BACKCOLOR => nameof(BACKCOLOR);
        public string CASOVECLSLOT => nameof(CASOVECLSLOT);
        public string DATUM => nameof(DATUM);
        public string DBCOLOR => nameof(DBCOLOR);
        public string DBCOMB => nameof(DBCOMB);
        public string DBCONFIRM => nameof(DBCONFIRM);
        public string DBDATEE => nameof(DBDATEE);
        public string DBDAYSOFF => nameof(DBDAYSOFF);
        public string DBEMPTYITEMS => nameof(DBEMPTYITEMS);
        public string DBFINDLABEL => nameof(DBFINDLABEL);
        public string DBFINDRESULT => nameof(DBFINDRESULT);
        public string DBFINDTEXT => nameof(DBFINDTEXT);
        public string DBFIXER => nameof(DBFIXER);
        public string DBGROUPRESULT => nameof(DBGROUPRESULT);
        public string DBINSTRUCT => nameof(DBINSTRUCT);
        public string DBKONEC => nameof(DBKONEC);
        public string DBLOGDOWN => nameof(DBLOGDOWN);
        public string DBLTEXT => nameof(DBLTEXT);
        public string DBMATENI => nameof(DBMATENI);
        public string DBMIMOPRAC => nameof(DBMIMOPRAC);
        public string DBMSG => nameof(DBMSG);
        public string DBOPERATORS => nameof(DBOPERATORS);
        public string DBOPRAVIL => nameof(DBOPRAVIL);
        public string DBORDER => nameof(DBORDER);
        public string DBPOCATEK => nameof(DBPOCATEK);
        public string DBPT => nameof(DBPT);
        public string DBQUESTION => nameof(DBQUESTION);
        /// <summary>
        /// The underscore is part of the identifier, so the returned text is "DBREFRESH_B".
        /// </summary>
        public string DBREFRESH_B => nameof(DBREFRESH_B);
        public string DBROUNDING => nameof(DBROUNDING);
        public string DBSETPRN => nameof(DBSETPRN);
        public string DBSIMPLE => nameof(DBSIMPLE);
        public string DBSPAC => nameof(DBSPAC);
        /// <summary>
        /// Unlike its neighbours, DBSPACE returns a single space character rather than the text
        /// "DBSPACE". Code that assumes every property echoes its name would get " " here.
        /// </summary>
        public string DBSPACE => " ";
        public string DBSPC => nameof(DBSPC);
        public string DBSTR => nameof(DBSTR);
        public string DBSTREAL => nameof(DBSTREAL);
        public string DBSYSTEM => nameof(DBSYSTEM);
        public string DBTEXT => nameof(DBTEXT);
        public string DBTIMEZONE => nameof(DBTIMEZONE);
        public string DBTITLE => nameof(DBTITLE);
        public string DBTOTALSVIEW => nameof(DBTOTALSVIEW);
        public string DBTRUE => nameof(DBTRUE);
        public string DBTXTT => nameof(DBTXTT);
        public string DBUP => nameof(DBUP);
        public string DBUSER => nameof(DBUSER);
        public string DBVISIBLE => nameof(DBVISIBLE);
        public string HFILTER => nameof(HFILTER);
        public string KOD => nameof(KOD);
        public string NJM => nameof(NJM);
        public string NORMA => nameof(NORMA);
        public string PRAC1FIXER => nameof(PRAC1FIXER);
        public string PRAC2FIXER => nameof(PRAC2FIXER);
        public string PRCISLO => nameof(PRCISLO);
        public string SORTTIME => nameof(SORTTIME);
        public string TIMEZONEID => nameof(TIMEZONEID);
        public string TYPNEW => nameof(TYPNEW);
        /// <summary>
        /// TYPPRED and TYPPREDCOLOR return different strings, "TYPPRED" and "TYPPREDCOLOR". The
        /// first is a prefix of the second.
        /// </summary>
        public string TYPPRED => nameof(TYPPRED);
        public string TYPPREDCOLOR => nameof(TYPPREDCOLOR);
    }
}
