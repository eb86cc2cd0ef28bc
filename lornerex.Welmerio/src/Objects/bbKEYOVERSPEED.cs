/*
 * Maps rows of the overspeed table to objects and reads them back with filters. Each
 * bbKEYOVERSPEED references a vehicle, a key-data record, a user, a single driver, a check and a
 * web group, and holds type, reason, source code, times, speeds and a repeat count. AllreadyExists
 * finds a stored row with the same key values, and Load returns the rows that pass its filters.
 * Display properties are derived from joined driver and plate columns. bbKeyoverspeedsList adds a
 * typed indexer and removal of entries by their ZDROJ value.
 */
using lornerex.Welmerio.Core;
using lornerex.DBII;
using lornerex.Welmerio.Digitach;
using System;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable(cz.KEYOVERSPEEDS)]
    public class bbKEYOVERSPEED : bbTABLE_BASE, IbbDBIIImportable
    {
        private long _ID_KEYOVERSPEEDS;

        /// <summary>
        /// Compares vehicle, driver, check, start time, type, reason, repeat count and web group.
        /// CAS_DO, ZDROJ and the speeds are not compared, so rows that differ only in those are
        /// treated as the same.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams sel = new bbDBSelectParams(false, false);
            sel.Condition.AndEqualsRef(cz.ID_VOZIDLA, this.ID_VOZIDLA);
            sel.Condition.AndEqualsRef(cz.ID_RIDICI, this.ID_RIDICI);
            sel.Condition.AndEqualsRef(cz.ID_KONTROLA, this.ID_KONTROLA);
            sel.Condition.AndEquals(cz.CAS_OD, this.CAS_OD);
            sel.Condition.AndEquals(cz.TYP, this.TYP);
            sel.Condition.AndEquals(cz.DUVOD, this.DUVOD);
            sel.Condition.AndEquals(cz.STEJNYCH, this.STEJNYCH);
            sel.Condition.AndEqualsRef(cz.ID_WEBGROUP, this.ID_WEBGROUP);
            return cmd.SelectFirst<bbKEYOVERSPEED>(sel);
        }
        #region popis fieldu

        [bbDBFieldIdentity()]
            public long ID_KEYOVERSPEEDS
            {
                get { return this._ID_KEYOVERSPEEDS; }
                set { this._ID_KEYOVERSPEEDS = value; }
            }

            [bbDBFieldReference(cz.VOZIDLA, cz.empty, cz.ID_VOZIDLA, cz.FK_KEYOS_VOZIDLA, bbDBSQLJoinType.InnerJoin, false)]
            public long ID_VOZIDLA
            {
                get;
                set;
            }
            [bbDBFieldReference(cz.DKEYDATA, cz.empty, cz.ID_DKEYDATA, cz.FK_KEYOS_DKEYDATA, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_DKEYDATA
            {
                get;
                set;
            }
            [bbDBFieldReference(cz.UZIVATEL, cz.empty, cz.ID_UZIVATEL, cz.FK_KEYOS_UZIVATEL, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_UZIVATEL
            {
                get;
                set;
            }
            [bbDBFieldReference(cz.RIDICI, cz.empty, cz.ID_RIDICI, cz.FK_KEYOS_RIDICI, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_RIDICI
            {
                get;
                set;
            }
            [bbDBFieldReference(cz.KONTROLA, cz.empty, cz.ID_KONTROLA, cz.FK_KEYOS_KONTROLA, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_KONTROLA
            {
                get;
                set;
            }

            [bbDBFieldReference(cz.WEBGROUP, cz.empty, cz.ID_WEBGROUP, cz.FK_KEYOS_WEBGROUP, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_WEBGROUP
            {
                get;
                set;
            }


            [bbDBFieldValue(true)]
            public int TYP { get; set; }

            /// <summary>
            /// A one-character ASCII column that defaults to empty.
            /// bbKeyoverspeedsList.RemoveBySource matches on this value.
            /// </summary>
            [bbDBFieldValue(1, bbDBStringType.STRING_ASCII, true)]
            public string ZDROJ { get; set; } = string.Empty;

            [bbDBFieldValue(true)]
            public int DUVOD { get; set; }
            [bbDBFieldValue(true)]
            public DateTime CAS_OD { get; set; } = DateTime.MinValue;
            [bbDBFieldValue(true)]
            public DateTime CAS_DO { get; set; } = DateTime.MinValue;
            [bbDBFieldValue(true)]
            public int MAX_SPEED { get; set; }

            [bbDBFieldValue(true)]
            public int AVERAGE_SPEED { get; set; }
            [bbDBFieldValue(true)]
            public int STEJNYCH { get; set; }

            [bbDBJoinedField(cz.VOZIDLA, cz.SPZ)]
            public string STR_VOZIDLO
            {
                get;
                set;
            } = string.Empty;

            /// <summary>
            /// Unlike key events, overspeeds have a single driver reference, so these fields come
            /// from one unaliased RIDICI join.
            /// </summary>
            [bbDBJoinedField(cz.RIDICI, cz.PRIJMENI)]
            public string RIDIC_PRIJMENI
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.RIDICI, cz.JMENO)]
            public string RIDIC_JMENO
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.RIDICI, cz.PRIPIS)]
            public string RIDIC_PRIPIS
            {
                get;
                set;
            } = string.Empty;
            /// <summary>
            /// Joins surname, first name and PRIPIS with cz.slash. For example, "A", "B" and an
            /// empty PRIPIS give "A" + cz.slash + "B" + cz.slash. The setter writes only the
            /// surname.
            /// </summary>
            public string STR_RIDIC { get { return RIDIC_PRIJMENI + cz.slash + RIDIC_JMENO + cz.slash + RIDIC_PRIPIS; } set { RIDIC_PRIJMENI = value; } }

            /// <summary>
            /// TYP and DUVOD are cast to byte before formatting, so values from 0 to 255 are the
            /// meaningful range.
            /// </summary>
            public string STR_DUVOD { get { return new ValbevoEventFaultRecordPurpose() { Value = (byte)this.DUVOD }.ToString(); } }
            public string STR_TYP_CLASS { get { return new ValbevoEventFaultType() { Value = (byte)this.TYP }.ToClassString(); } } // typ stručně
            public string STR_TYP_DETAIL { get { return new ValbevoEventFaultType() { Value = (byte)this.TYP }.ToDetailString(); } } // typ detailní

            /// <summary>
            /// Zero while both times are MinValue; negative if CAS_DO precedes CAS_OD.
            /// </summary>
            public TimeSpan DELKA { get { return this.CAS_DO - this.CAS_OD; } }
        #endregion

            /// <summary>
            /// nacte zaznamy o prejeti skupiny vozidel pro kontrolu KONTROLA v dane casove periode
            /// </summary>
            public static object[] Load(bbDBCommander cmd, long ID_WEBGROUP, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI, long ID_VOZIDLA, long ID_KONTROLA)

            {
                bbDBSelectParams withs = new bbDBSelectParams(false, true);

                withs.Condition.AndEqualsRef(cz.ID_WEBGROUP, ID_WEBGROUP); // jen ve skupin

                withs.Condition.AndEqualsRef(cz.ID_KONTROLA, ID_KONTROLA); // jen dané kontroly !!!!!!!!
                // A single driver column is filtered here, not the four-way role match used for
                // key events.
                if (ID_RIDICI > 0)
                {
                    withs.Condition.AndEqualsRef(cz.ID_RIDICI, ID_RIDICI);
                }
                if (ID_VOZIDLA > 0)
                {
                    withs.Condition.AndEqualsRef(cz.ID_VOZIDLA, ID_VOZIDLA);
                }
                // The interval is added only when CAS_OD is later than MinValue. In that case
                // CAS_DO is passed on as given.
                if (CAS_OD  > DateTime.MinValue)
                {
                    withs.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(cz.CAS_OD, CAS_OD, cz.CAS_DO, CAS_DO));
                }

                object[] ret = cmd.Select<bbKEYOVERSPEED>(withs);
                return ret;
            }
    }


    /// <summary>
    /// The typed indexer yields null for elements that are not a bbKEYOVERSPEED.
    /// </summary>
    public class bbKeyoverspeedsList : System.Collections.ArrayList
    {
        public bbKEYOVERSPEED this[int index] { get { return base[index] as bbKEYOVERSPEED; } set { base[index] = value; } }
    
        /// <summary>
        /// Removes every entry whose ZDROJ equals source, compared as ordinal strings, and keeps
        /// the rest in order. Every element must be a bbKEYOVERSPEED, because reading ZDROJ through
        /// a null from the indexer throws. For example, sources A, B, A, A with source A end as
        /// just B.
        /// </summary>
        public void RemoveBySource(string source)
        {
            int index = 0;

            while (index<this.Count)
            {
                if (this[index].ZDROJ == source)
                {
                    this.RemoveAt(index);
                    // After RemoveAt the next element shifts into the same index, so the index is
                    // not advanced. Advancing it would skip the element that follows each removed
                    // one, such as the second of two adjacent matches.
                    continue;
                }
                index++;
            }
        }
    }
}
