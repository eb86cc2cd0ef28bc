/*
 * Maps rows of the key-event table to objects and reads them back with filters. Each bbKEYEVENT
 * holds references to a vehicle, a key-data record, a user, a check, a web group and four driver
 * roles: driver and co-driver, each at the start and at the end. Selects fill the name and plate
 * fields from joins to the referenced tables, and the STR_, DELKA and DELSIJAKHODINA properties
 * derive display text and timing from the loaded values. AllreadyExists, required by
 * IbbDBIIImportable, looks for a stored row with the same key values. Load builds one filtered
 * select. bbKeyEventsList is an ArrayList with a typed indexer.
 */
using lornerex.Welmerio.Core;
using lornerex.DBII;
using lornerex.Welmerio.Digitach;
using System;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable(cz.KEYEVENTS)]
    public class bbKEYEVENT : bbTABLE_BASE, IbbDBIIImportable
    {
        private long _ID_KEYEVENTS;

        /// <summary>
        /// Returns the first stored event whose vehicle, starting driver, start time, type, reason,
        /// repeat count and check equal this object's values, or what SelectFirst gives when
        /// nothing matches. CAS_DO, the end driver, both co-driver roles and the web group are not
        /// compared, so two events that differ only in those count as the same row.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams sel = new bbDBSelectParams(false, false);
            sel.Condition.AndEqualsRef(cz.ID_VOZIDLA, this.ID_VOZIDLA);
            sel.Condition.AndEqualsRef(cz.ID_RIDIC_BEGIN, this.ID_RIDIC_BEGIN); // může být jen jeden ...
            sel.Condition.AndEquals(cz.CAS_OD, this.CAS_OD);
            sel.Condition.AndEquals(cz.TYP, this.TYP);
            sel.Condition.AndEquals(cz.DUVOD, this.DUVOD);
            sel.Condition.AndEquals(cz.STEJNYCH, this.STEJNYCH);
            sel.Condition.AndEqualsRef(cz.ID_KONTROLA, this.ID_KONTROLA);
            sel.Condition.AndEqualsRef(cz.ID_KONTROLA, this.ID_KONTROLA);
            return cmd.SelectFirst<bbKEYEVENT>(sel);
        }

        #region popis fieldu
        [bbDBFieldIdentity()]
            public long ID_KEYEVENTS
            {
                get { return this._ID_KEYEVENTS; }
                set { this._ID_KEYEVENTS = value; }
            }
            /// <summary>
            /// Of the references in this class, only the vehicle reference is declared with
            /// bbDBCascadeDeleteMode.RemoveRecord.
            /// </summary>
            [bbDBFieldReference(cz.VOZIDLA, cz.empty, cz.ID_VOZIDLA, cz.FK_KEYEVENT_VOZIDLA, bbDBSQLJoinType.InnerJoin, true, bbDBCascadeDeleteMode.RemoveRecord)]
            public long ID_VOZIDLA
            {
                get;
                set;
            }
            [bbDBFieldReference(cz.DKEYDATA, cz.empty, cz.ID_DKEYDATA, cz.FK_KEYEVENT_DKEYDATA, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_DKEYDATA
            {
                get;
                set;
            }
            [bbDBFieldReference(cz.UZIVATEL, cz.empty, cz.ID_UZIVATEL, cz.FK_KEYEVENT_UZIVATEL, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_UZIVATEL
            {
                get;
                set;
            }

            [bbDBFieldValue(true)]
            public int TYP { get; set; }
            [bbDBFieldValue(true)]
            public int DUVOD { get; set; }
            [bbDBFieldValue(true)]
            public DateTime CAS_OD { get; set; } = DateTime.MinValue;
            [bbDBFieldValue(true)]
            public DateTime CAS_DO { get; set; } = DateTime.MinValue;

            /// <summary>
            /// All four driver-role references point at the same RIDICI table, each under its own
            /// alias. The joined name fields below name those aliases, so every role gets its own
            /// names.
            /// </summary>
            [bbDBFieldReference(cz.RIDICI, cz.RIDICI_BEGIN, cz.ID_RIDICI, cz.FK_KEYEVENTS_RIDICI_BEG, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_RIDIC_BEGIN
            {
                get;
                set;
            }
            [bbDBFieldReference(cz.RIDICI, cz.RIDICI_END, cz.ID_RIDICI, cz.FK_KEYEVENTS_RIDICI_END, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_RIDIC_END
            {
                get;
                set;
            }
            [bbDBFieldReference(cz.RIDICI, cz.SPOLU_BEGIN, cz.ID_RIDICI, cz.FK_KEYEVENTS_RIDICI_SBEG, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_SPOLU_BEGIN
            {
                get;
                set;
            }
            [bbDBFieldReference(cz.RIDICI, cz.SPOLU_END, cz.ID_RIDICI, cz.FK_KEYEVENTS_RIDICI_SEND, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_SPOLU_END
            {
                get;
                set;
            }

            [bbDBFieldValue(true)]
            public int STEJNYCH { get; set; }

            [bbDBFieldReference(cz.KONTROLA, cz.empty, cz.ID_KONTROLA, cz.FK_KEYEVENTS_KONTROLA, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_KONTROLA
            {
                get;
                set;
            }

            [bbDBFieldReference(cz.WEBGROUP, cz.empty, cz.ID_WEBGROUP, cz.FK_KEYEVENTS_WEBGROUP, bbDBSQLJoinType.InnerJoin, true)]
            public long ID_WEBGROUP
            {
                get;
                set;
            }

            /// <summary>
            /// The joined fields are filled from the aliased joins when rows are selected. They
            /// default to empty so the STR_ properties never concatenate null.
            /// </summary>
            [bbDBJoinedField(cz.RIDICI_BEGIN, cz.PRIJMENI)]
            public string RIDIC_BEGIN_PRIJMENI
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.RIDICI_BEGIN, cz.JMENO)]
            public string RIDIC_BEGIN_JMENO
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.RIDICI_END, cz.PRIJMENI)]
            public string RIDIC_END_PRIJMENI
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.RIDICI_END, cz.JMENO)]
            public string RIDIC_END_JMENO
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.SPOLU_BEGIN, cz.PRIJMENI)]
            public string SPOLU_BEGIN_PRIJMENI
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.SPOLU_BEGIN, cz.JMENO)]
            public string SPOLU_BEGIN_JMENO
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.SPOLU_END, cz.PRIJMENI)]
            public string SPOLU_END_PRIJMENI
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.SPOLU_END, cz.JMENO)]
            public string SPOLU_END_JMENO
            {
                get;
                set;
            } = string.Empty;
            [bbDBJoinedField(cz.VOZIDLA, cz.SPZ)]
            public string STR_VOZIDLO
            {
                get;
                set;
            } = string.Empty;
            /// <summary>
            /// Each getter joins surname, cz.slash and first name, so surname "A" and first name
            /// "B" give "A" + cz.slash + "B". With no joined data the result is cz.slash alone. The
            /// setter stores the whole value in the surname and leaves the first name as it was, so
            /// reading it back still appends cz.slash and the old first name.
            /// </summary>
            public string STR_RIDIC_BEGIN { get { return RIDIC_BEGIN_PRIJMENI + cz.slash + RIDIC_BEGIN_JMENO; } set { RIDIC_BEGIN_PRIJMENI = value; } }
            public string STR_RIDIC_END { get { return RIDIC_END_PRIJMENI + cz.slash + RIDIC_END_JMENO; } set { RIDIC_END_PRIJMENI = value; } }            
            public string STR_SPOLU_BEGIN { get { return SPOLU_BEGIN_PRIJMENI + cz.slash + SPOLU_BEGIN_JMENO; } set { SPOLU_BEGIN_PRIJMENI = value; } }                        
            public string STR_SPOLU_END { get { return SPOLU_END_PRIJMENI + cz.slash + SPOLU_END_JMENO; } set { SPOLU_END_PRIJMENI = value; } }
 
            /// <summary>
            /// Zero when both times are still MinValue; negative when CAS_DO lies before CAS_OD.
            /// </summary>
            public TimeSpan DELKA { get { return this.CAS_DO - this.CAS_OD; } }

            /// <summary>
            /// DUVOD and TYP are cast to byte before the Digitach value types format them, so only
            /// values from 0 to 255 carry meaning here.
            /// </summary>
            public string STR_DUVOD { get { return new ValbevoEventFaultRecordPurpose() {Value = (byte)this.DUVOD }.ToString(); } } 
            public string STR_TYP_CLASS { get { return new ValbevoEventFaultType() {Value = (byte)this.TYP }.ToClassString(); } } // typ stručně
            public string STR_TYP_DETAIL { get { return new ValbevoEventFaultType() {Value = (byte)this.TYP }.ToDetailString(); } } // typ detailní
            /// <summary>
            /// Strictly more than one hour: 10:00 to 11:00 is exactly 1.0 hours and gives false,
            /// while 10:00 to 11:00:01 gives true.
            /// </summary>
            public bool DELSIJAKHODINA { get { if ((CAS_DO - CAS_OD).TotalHours > 1)  return true; else return false; } }
        #endregion

            /// <summary>
            /// Returns every matching bbKEYEVENT as an object array. Group and check filters are
            /// always applied. The driver, vehicle and time filters are added only when their
            /// arguments are set.
            /// </summary>
            public static object[] Load(bbDBCommander cmd, long ID_WEBGROUP, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI, long ID_VOZIDLA, long ID_KONTROLA)

            {
                bbDBSelectParams withs = new bbDBSelectParams(false, true);

                // The group and check conditions are added even for zero, unlike the optional
                // filters below that are skipped at zero.
                withs.Condition.AndEqualsRef(cz.ID_WEBGROUP, ID_WEBGROUP); // jen ve skupin

                withs.Condition.AndEqualsRef(cz.ID_KONTROLA, ID_KONTROLA); // jen dané kontroly !!!!!!!!

                // The four role conditions are ORed together and then ANDed onto the select. For
                // example, driver 7 matches events where 7 was driver or co-driver at either the
                // start or the end.
                if (ID_RIDICI > 0)
                {
                    bbDBSQLCondition driverCondition = new bbDBSQLCondition();
                    driverCondition.OrEqualsRef(cz.ID_RIDIC_BEGIN, ID_RIDICI);
                    driverCondition.OrEqualsRef(cz.ID_RIDIC_END, ID_RIDICI);

                    driverCondition.OrEqualsRef(cz.ID_SPOLU_BEGIN, ID_RIDICI);
                    driverCondition.OrEqualsRef(cz.ID_SPOLU_END, ID_RIDICI);
                    withs.Condition.AndCondition(driverCondition);
                }
                if (ID_VOZIDLA > 0)
                {
                    withs.Condition.AndEqualsRef(cz.ID_VOZIDLA, ID_VOZIDLA);
                }
                
                // Only CAS_OD decides whether the interval is used. With CAS_OD left at MinValue,
                // CAS_DO is ignored too. CreateIntervalCondition receives both column names and
                // both bounds.
                if (CAS_OD > DateTime.MinValue)
                {
                    withs.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(cz.CAS_OD, CAS_OD, cz.CAS_DO, CAS_DO));
                }

                object[] ret = cmd.Select<bbKEYEVENT>(withs);
                return ret;
            }
    }

    /// <summary>
    /// The typed indexer returns null for any element that is not a bbKEYEVENT.
    /// </summary>
    public class bbKeyEventsList : System.Collections.ArrayList
    {
        public bbKEYEVENT this[int index] { get { return base[index] as bbKEYEVENT; } set { base[index] = value; } }
    }
}
