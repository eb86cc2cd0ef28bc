/*
 * Holds a driver card that belongs to one DBRIII_FIRMA company: the card number, the driver name,
 * the last and next download times and an ignore flag. The loaders filter by card ID, by company
 * and card number together, or by company alone. The company link is a reference field declared
 * with an inner join. Rows of bbDBRIII_KARTA_DATA point back to a card through ID_DBRIII_KARTA.
 */
using System;
using System.Linq;
using lornerex.DBII;
using lornerex.App.Datamodel;
namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DBRIII_KARTA")]
    [bbDBExportFullMarked]
    [bbDBIndex("UQ_DBRIII_KARTA_FIRMA_CISLO", bbDBIndexType.uniqueIndex, "ID_DBRIII_FIRMA", "CISLOKARTY")]
    public class bbDBRIII_KARTA : bbTABLE_BASE
    {
        #region DB fields
        private Int64 m_ID_DBRIII_KARTA = 0;
        [bbDBFieldIdentity]
        public Int64 ID_DBRIII_KARTA { get { return m_ID_DBRIII_KARTA; } set { m_ID_DBRIII_KARTA = value; } }

        private Int64 m_ID_DBRIII_FIRMA = 0;
        [bbDBFieldReference("DBRIII_FIRMA", "", "ID_DBRIII_FIRMA", "FK_DBRIII_KARTA_FIRMA", bbDBSQLJoinType.InnerJoin)]
        public Int64 ID_DBRIII_FIRMA { get { return m_ID_DBRIII_FIRMA; } set { m_ID_DBRIII_FIRMA = value; } }

        private string m_CISLOKARTY = "";
        [bbDBFieldValue(32, enableNull: true)]
        [bbDMCaption("Číslo karty")]
        public string CISLOKARTY { get { return m_CISLOKARTY; } set { m_CISLOKARTY = value; } }

        private string m_RIDIC = "";
        [bbDBFieldValue(128, enableNull: true)]
        [bbDMCaption("Řidič")]
        public string RIDIC { get { return m_RIDIC; } set { m_RIDIC = value; } }

        /// <summary>
        /// Both download times start at DateTime.MinValue. A new card carries that value until a
        /// real time is assigned.
        /// </summary>
        private DateTime m_LAST_CARD_DOWNLOAD = DateTime.MinValue;
        [bbDBFieldValue(true)]
        [bbDMCaption("Poslední stažení karty")]
        public DateTime LAST_CARD_DOWNLOAD { get { return m_LAST_CARD_DOWNLOAD; } set { m_LAST_CARD_DOWNLOAD = value; } }

        private DateTime m_NEXT_CARD_DOWNLOAD = DateTime.MinValue;
        [bbDBFieldValue(true)]
        [bbDMCaption("Pristi stažení karty")]
        public DateTime NEXT_CARD_DOWNLOAD { get { return m_NEXT_CARD_DOWNLOAD; } set { m_NEXT_CARD_DOWNLOAD = value; } }

        private bool m_IGNORE = false;
        [bbDBFieldValue(true)]
        public bool IGNORE { get { return m_IGNORE; } set { m_IGNORE = value; } }
        #endregion       

        /// <summary>
        /// Builds an equality condition on the identity column and returns the first match from
        /// SelectFirst.
        /// </summary>
        public static bbDBRIII_KARTA LoadByID(bbDBCommander cmd, Int64 ID_DBRIII_KARTA)
        {
            bbDBSelectParams prms = new bbDBSelectParams();
            prms.Condition.AndEqualsRef("ID_DBRIII_KARTA", ID_DBRIII_KARTA);
            return cmd.SelectFirst<bbDBRIII_KARTA>(prms);
        }

        /// <summary>
        /// The two conditions are joined with And, so a row must match both the company and the
        /// card number. The reference column goes through AndEqualsRef and the string column
        /// through AndEquals. Because of the unique index on this pair, at most one stored row can
        /// match.
        /// </summary>
        public static bbDBRIII_KARTA LoadByCISLOKARTY(bbDBCommander cmd, Int64 ID_DBRIII_FIRMA, string CISLOKARTY)
        {
            bbDBSelectParams prms = new bbDBSelectParams();
            prms.Condition.AndEqualsRef("ID_DBRIII_FIRMA", ID_DBRIII_FIRMA);
            prms.Condition.AndEquals("CISLOKARTY", CISLOKARTY);
            return cmd.SelectFirst<bbDBRIII_KARTA>(prms);
        }

        /// <summary>
        /// If ID_DBRIII_FIRMA is 0, no condition is added and cards of every company are returned.
        /// With 5, only cards whose ID_DBRIII_FIRMA equals 5 are returned.
        /// </summary>
        public static bbDBRIII_KARTA[] Load(bbDBCommander cmd, Int64 ID_DBRIII_FIRMA)
        {
            bbDBSelectParams prms = new bbDBSelectParams();
            if (ID_DBRIII_FIRMA != 0) prms.Condition.AndEqualsRef("ID_DBRIII_FIRMA", ID_DBRIII_FIRMA);
            return cmd.Select<bbDBRIII_KARTA>(prms, -1);
        }
    }
}
