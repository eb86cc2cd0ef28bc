/*
 * Maps rows of table TRASY to a route object through attributes, which the database layer uses to
 * read and write its fields. Both ends point into DESTINACE, and two aliased left joins let one
 * select also fill the names of the start and the goal. AllreadyExists looks for a route with the
 * same start and goal, and Load lists the routes of the current user's web group. AllreadyExists
 * ignores ID_WEBGROUP while Load filters on it, so a route in another group can count as a
 * duplicate even though Load never shows it.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;
using System.ComponentModel;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Route between two destinations, with an approximate time in hours and a distance in km.
    /// </summary>
    [bbDBExportFullMarked]
    [bbDBTable("TRASY")]
    public class bbTRASY : bbTABLE_BASE, IbbDBIIImportable
    {
        /// <summary>
        /// A duplicate is a route with the same start and the same goal. Direction counts, so A to
        /// B and B to A are different routes. The match does not filter by web group.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, false);
            // Both conditions must hold. For a route with ID_START 5 and ID_CIL 9, a stored 9 to 5
            // row does not match, but a 5 to 9 row in any web group does.
            p.Condition.AndEqualsRef("ID_START", ID_START);
            p.Condition.AndEqualsRef("ID_CIL", ID_CIL);

            return cmd.SelectFirst<bbTRASY>(p);
        }

        #region Datove prvky
        private long ff_ID_TRASY;
        [bbDBFieldIdentity]
        [Category("ID")]
        public long ID_TRASY
        {
            get { return ff_ID_TRASY; }
            set { ff_ID_TRASY = value; }
        }

        private long ff_ID_WEBGROUP;
        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_TRASY_WEBGROUP", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [Category("ID")]
        public long ID_WEBGROUP
        {
            get { return ff_ID_WEBGROUP; }
            set { ff_ID_WEBGROUP = value; }
        }

        private long ff_ID_START;
        /// <summary>
        /// Both ends join the DESTINACE table. The aliases DEST_START and DEST_CIL keep the two
        /// joins apart, and START_NAZEV and CIL_NAZEV read their names through them.
        /// </summary>
        [bbDBFieldReference("DESTINACE", "DEST_START", "ID_DESTINACE", "FK_TRASY_DESTINACE", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Počáteční destinace")]
        [bbDMMeasureValue("Velka mezimetuje nad moravou")]
        [bbDMReference(typeof(bbDESTINACE), "ID_DESTINACE")]
        [Category("Main")]
        public long ID_START
        {
            get { return ff_ID_START; }
            set { ff_ID_START = value; }
        }

        private long ff_ID_CIL;
        /// <summary>
        /// This constraint name differs from the one on ID_START, so each end keeps its own foreign
        /// key to DESTINACE.
        /// </summary>
        [bbDBFieldReference("DESTINACE", "DEST_CIL", "ID_DESTINACE", "FK_TRASY_DETSIBNACE_CIL", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
        [bbDMCaption("Cílová destinace")]
        [bbDMMeasureValue("Velka mezimetuje nad moravou")]
        [bbDMReference(typeof(bbDESTINACE), "ID_DESTINACE")]
        [Category("Main")]
        public long ID_CIL
        {
            get { return ff_ID_CIL; }
            set { ff_ID_CIL = value; }
        }

        /// <summary>
        /// This defaults to bbNetContext.DIN, not to an empty string like the other text fields of
        /// this class.
        /// </summary>
        private string ff_NAZEV = bbNetContext.DIN;
        [bbDBFieldValue(100)]
        [bbDMCaption("Název")]
        [bbDMMeasureValue("Tohle jsou pardubice, hlavni trida 123")]
        [bbDMValueSizeAttibute(100)]
        [Category("Main")]
        public string NAZEV
        {
            get { return ff_NAZEV; }
            set { ff_NAZEV = value; }
        }

        private double ff_CAS;
        /// <summary>
        /// The data-model range limits the time to 0 through 999.99 hours. VZDALENOST below has no
        /// range attribute, so only its display format shapes it.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("Orientační čas")]
        [bbDMNumberRangeAttibute(0, 999.99, false)]
        [bbDMMeasureValue("####,##")]
        [bbDMUnits("Hod")]
        [Category("Main")]
        public double CAS
        {
            get { return ff_CAS; }
            set { ff_CAS = value; }
        }

        private double ff_VZDALENOST;
        [bbDBFieldValue(true)]
        [bbDMCaption("Vzdálenost")]
        [bbDMMeasureValue("#####,#")]
        [bbDMUnits("km")]
        [Category("Main")]
        public double VZDALENOST
        {
            get { return ff_VZDALENOST; }
            set { ff_VZDALENOST = value; }
        }

        private string ff_POZNAMKA = string.Empty;
        [bbDBFieldValue(100)]
        [bbDMCaption("Poznámka")]
        [bbDMMeasureValue("nejaka akorat dlouha uplne bezpredmetna poznamcicka u dokladu")]
        [bbDMValueSizeAttibute(100)]
        [Category("Main")]
        public string POZNAMKA
        {
            get { return ff_POZNAMKA; }
            set { ff_POZNAMKA = value; }
        }
        #endregion

        #region Joine data
        /// <summary>
        /// Because both destination joins are left joins, a route whose destination row is absent
        /// is still selected.
        /// </summary>
        private string ff_START_NAZEV = string.Empty;
        [bbDBJoinedField("DEST_START", "NAZEV")]
        [bbDMCaption("Počáteční destinace")]
        [bbDMMeasureValue("Velka mezimetuje nad moravou")]
        [Category("Main")]
        public string START_NAZEV
        {
            get { return ff_START_NAZEV; }
            set { ff_START_NAZEV = value; }
        }

        private string ff_CIL_NAZEV = string.Empty;
        [bbDBJoinedField("DEST_CIL", "NAZEV")]
        [bbDMCaption("Cílová destinace")]
        [bbDMMeasureValue("Velka mezimetuje nad moravou")]
        [Category("Main")]
        public string CIL_NAZEV
        {
            get { return ff_CIL_NAZEV; }
            set { ff_CIL_NAZEV = value; }
        }                
        #endregion

        public static object[] Load(bbDBCommander cmd, bbDBAppInfo info)
        {
            // The web group comes from the logged-in user, not from a route, so every user of one
            // group gets the same list.
            bbDBSelectParams p = new bbDBSelectParams(
                        false,
                        true);
            // Returns only the routes of the web group of the user in info, so info.Uzivatel must
            // be set.
            p.Condition.AndEqualsRef("ID_WEBGROUP", info.Uzivatel.ID_WEBGROUP);

            return cmd.Select<bbTRASY>(p, -1);
        }
    }
}
