/*
 * Maps one stop of a transport order in ZAKAZKY_DATA: a loading or unloading event with its
 * destination, contact, planned and actual times, and odometer reading. A stop counts as done when
 * it has a positive STAV_KM and a CAS_SKUT after 1990-01-01, which is the same test the parent's
 * CheckState applies to each stop. Insert, Update and Delete each write the stop and then call
 * bbZAKAZKY.CheckStateByID, so the parent's KM and STAV follow the stop list. AllreadyExists lets
 * an import find a duplicate stop.
 */
using System;
using System.Linq;
using lornerex.Libs.DataModel;
using lornerex.DBII;
using lornerex.App;
using System.Drawing;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("ZAKAZKY_DATA")]
    public partial class bbZAKAZKY_DATA : bbTABLE_BASE, IbbDBIIImportable
    {
        /// <summary>
        /// Label pairs for the two type codes, read by TYP_STR_KOD and by the parent's
        /// GET_STR_STAV.
        /// </summary>
        public static bbL strNakladka = new bbL("NAKLADKA", "návoz");
        public static bbL strVykladka = new bbL("VYKLADKA", "odvoz");

        /// <summary>
        /// A stored stop with the same parent order, planned time and type counts as the existing
        /// copy, and the first such row is returned.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams sp = new bbDBSelectParams();
            sp.Condition.AndEqualsRef("ID_ZAKAZKY", this.ID_ZAKAZKY);
            sp.Condition.AndEquals("CAS_PLAN", this.CAS_PLAN);
            sp.Condition.AndEquals("TYP", this.TYP);
            return cmd.SelectFirst<bbZAKAZKY_DATA>(sp);
        }
        #region Constructor

        #endregion

        #region Identities properties
        [bbDBFieldIdentity()]
        [System.ComponentModel.Category("ID")]
        public long ID_ZAKAZKY_DATA { get; set; } = 0;

        [bbDBFieldReference("ZAKAZKY", "", "ID_ZAKAZKY", "FK_ZDATA_ZAKAZKY")]
        [bbDMReference(typeof(bbZAKAZKY), "ID_ZAKAZKY")]
        [bbDMCaption("Zakázka")]
        [System.ComponentModel.Category("ID")]
        public long ID_ZAKAZKY { get; set; } = 0;

        /// <summary>
        /// Left join, so a stop is still loaded when no destination row matches it.
        /// </summary>
        [bbDBFieldReference("DESTINACE", "", "ID_DESTINACE", "FK_ZDATA_DESTINACE", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [bbDMEnableNull(false)]
        [bbDMReference(typeof(bbDESTINACE), "ID_DESTINACE")]
        [bbDMCaption("Destinace")]
        [bbDMMeasureValue("Velká Díra u Nového Města na Moravě")]
        [System.ComponentModel.Category("ID")]
        public long ID_DESTINACE { get; set; } = 0;
        #endregion

        #region Fields
        /// <summary>
        /// One-character type code chosen through bbDMZakazky_DataTypCombo; any other value shows
        /// as bbEOL.NONE in TYP_STR.
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.CHAR)]
        [bbDMCaption("Typ")]
        [bbDMEnableNull(false)]
        [bbDMValueSizeAttibute(1)]
        [bbDMZakazky_DataTypCombo()]
        [System.ComponentModel.Category("Main")]
        public string TYP { get; set; } = string.Empty;


        [bbDBFieldValue(100, bbDBStringType.CHAR_ASCII)]
        [bbDMCaption("Kontakt")]
        [bbDMMeasureValue("ing.Josef Visarionovic Stalin ml. na hlavní vrátnici, tel. 123 456 789")]
        [bbDMValueSizeAttibute(100)]
        [System.ComponentModel.Category("Main")]
        public string KONTAKT { get; set; } = string.Empty;

        [bbDBFieldValue()]
        [bbDMCaption("Čas plánovaný")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(false, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("Main")]
        public DateTime CAS_PLAN { get; set; } = DateTime.MinValue;

        /// <summary>
        /// A value on or before 1990-01-01, including the DateTime.MinValue default, means the stop
        /// has not happened yet, both for STAV_IMG and for the parent's CheckState.
        /// </summary>
        [bbDBFieldValue()]
        [bbDMCaption("Čas skutečný")]
        [bbDMMeasureValue("dd.MM.yyyy HH:mm")]
        [bbDMFormat("dd.MM.yyyy HH:mm")]
        [bbDMEnableNull(true, "1990-01-01")]
        [bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
        [bbDMLocalizeDateTime(true)]
        [System.ComponentModel.Category("Main")]
        public DateTime CAS_SKUT { get; set; } = DateTime.MinValue;

        /// <summary>
        /// A reading of zero or below counts as missing; positive readings set the parent's KM
        /// span.
        /// </summary>
        [bbDBFieldValue()]
        [bbDMCaption("Stav km")]
        [bbDMMeasureValue("0123456789012")]
        [bbDMEnableNull(true, -1)]
        [System.ComponentModel.Category("Main")]
        public int STAV_KM { get; set; } = 0;

        [bbDBJoinedField("DESTINACE", "NAZEV")]
        public string DESTINACE_NAZEV { get; set; } = string.Empty;
        [bbDBJoinedField("DESTINACE", "POZNAMKA")]
        public string DESTINACE_POZNAMKA { get; set; } = string.Empty;

        [bbDMCaption("Destinace")]
        [bbDMMeasureValue("Sankt Peterbug (Nadrazni molo na ranveji )")]
        [System.ComponentModel.Category("Main")]
        public string STR_DESTINACE
        {
            get
            {
                // Joins name and note; for example, the name "Brno" with an empty note gives "Brno
                // ()".
                return this.DESTINACE_NAZEV + " (" + this.DESTINACE_POZNAMKA + ")";
            }
            set
            {
                // Only the name is set, so reading the property back appends the stored note
                // again.
                this.DESTINACE_NAZEV = value;
            }
        }

        public Image STAV_IMG
        {
            get
            {
                // Shows cancelledv2 for a done stop, with a positive reading and an actual time
                // after 1990-01-01, and checkmarkv2 otherwise.
                if ((this.STAV_KM > 0) && (this.CAS_SKUT > new DateTime(1990, 1, 1)))
                    return global::lornerex.Welmerio.Objects.Properties.bbZAKAZKY_IMG.cancelledv2;
                else
                    return global::lornerex.Welmerio.Objects.Properties.bbZAKAZKY_IMG.checkmarkv2;
            }
        }

        [bbDMCaption("Událost")]
        [bbDMMeasureValue("Nakládka")]
        [System.ComponentModel.Category("Main")]
        public string TYP_STR
        {
            get
            {
                return bbZAKAZKY_DATA.TYP_STR_KOD(this.TYP);
            }
        }

        /// <summary>
        /// The two known codes go through bbL's explicit string conversion; any other code,
        /// including null, gives bbEOL.NONE.
        /// </summary>
        public static string TYP_STR_KOD(string kod)
        {
            if (kod == TYP_NAKLADKA)
                return (string)strNakladka;
            else
            if (kod == TYP_VYKLADKA)
                return (string)strVykladka;
            else
                return bbEOL.NONE;
        }
        #endregion

        #region Helpers
        public static bbZAKAZKY_DATA LoadByID(bbDBCommander cmd, long ID_ZAKAZKY_DATA)
        {
            return cmd.SelectFirst<bbZAKAZKY_DATA>(ID_ZAKAZKY_DATA, true, true);
        }

        public static bbZAKAZKY_DATA[] Load(bbDBCommander cmd, long ID_ZAKAZKY)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            // Sorted by planned time; CheckState uses only the minimum and maximum readings, so
            // its result does not depend on this order.
            sp.Order.Add(new bbDBSQLOrderItem("CAS_PLAN", true, true));
            sp.Condition.AndEqualsRef("ID_ZAKAZKY", ID_ZAKAZKY);
            return cmd.Select<bbZAKAZKY_DATA>(sp);
        }

        public void Insert(bbDBCommander cmd)
        {
            cmd.Insert(this, bbDBUpdateMode.Ignore);

            // The parent check runs after the write so that its reload of the stops includes this
            // one.
            bbZAKAZKY.CheckStateByID(cmd, this.ID_ZAKAZKY);
        }

        public void Update(bbDBCommander cmd)
        {
            cmd.Update(this, true, bbDBUpdateMode.Ignore);

            bbZAKAZKY.CheckStateByID(cmd, this.ID_ZAKAZKY);
        }

        public void Delete(bbDBCommander cmd)
        {
            cmd.DeleteCascade(this);

            // ID_ZAKAZKY is still held on the object after the delete, so the parent can be
            // rechecked without this row.
            bbZAKAZKY.CheckStateByID(cmd, this.ID_ZAKAZKY);
        }
        #endregion
    }
}
