/*
 * Maps one row of the STREDISKA table: a code, a name, address and contact fields, tied to a web
 * group. AllreadyExists looks a row up by KOD alone, across all web groups, and Insert and Update
 * use it to keep KOD unique; Update accepts a match only when it is this same row. Static loaders
 * fetch one row by ID, every row of a web group, or rows changed after a given time, and Delete
 * hands the row to the commander's cascading delete.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.DataModel;
using System;
using System.ComponentModel;

namespace lornerex.Welmerio.Objects
{
    [bbDBExportFullMarked]
    [bbDBTable("STREDISKA")]
    public partial class bbSTREDISKO : bbTABLE_BASE, IbbDBIIImportable
    {
        #region Constants
        /// <summary>
        /// Message of the exception Insert and Update throw when another row already uses this KOD.
        /// </summary>
        public static bbL strStrediskoJizExistuje = new bbL(
            "<<STREDISKO_0_9>>Возврат, поскольку Центр уже существует",
            bbNetContext.DIN
            );
        #endregion

        /// <summary>
        /// Matches on KOD only, so rows in different web groups with the same code still clash.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, false);
            p.Condition.AndEquals("KOD", KOD);

            return cmd.SelectFirst<bbSTREDISKO>(p);
        }

        #region Datove prvky
        private long ff_ID_STREDISKA;
        [bbDBFieldIdentity]
        [Category("ID")]
        public long ID_STREDISKA
        {
            get { return ff_ID_STREDISKA; }
            set { ff_ID_STREDISKA = value; }
        }

        private long ff_ID_WEBGROUP;
        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_STREDISKA_WEBGROUP ", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
        [Category("ID")]
        public long ID_WEBGROUP
        {
            get { return ff_ID_WEBGROUP; }
            set { ff_ID_WEBGROUP = value; }
        }

        private string ff_KOD = string.Empty;
        /// <summary>
        /// Up to 24 characters; the value AllreadyExists checks for uniqueness.
        /// </summary>
        [bbDBFieldValue(24)]
        [bbDMCaption("Kód střediska")]
        [bbDMMeasureValue("OR_HKNA_D11")]
        [bbDMValueSizeAttibute(24)]
        [Category("Main")]
        public string KOD
        {
            get { return ff_KOD; }
            set { ff_KOD = value; }
        }

        private string ff_NAZEV = string.Empty;
        [bbDBFieldValue(128)]
        [bbDMCaption("Název")]
        [bbDMMeasureValue("Tohle je dlouhý název střediska")]
        [bbDMValueSizeAttibute(128)]
        [bbDMEnableNull(false)]
        [Category("Main")]
        public string NAZEV
        {
            get { return ff_NAZEV; }
            set { ff_NAZEV = value; }
        }

        private string ff_PSC = string.Empty;
        [bbDBFieldValue(10)]
        [bbDMCaption("PSČ")]
        [bbDMMeasureValue("530 09")]
        [bbDMValueSizeAttibute(10)]
        [Category("Address")]
        public string PSC
        {
            get { return ff_PSC; }
            set { ff_PSC = value; }
        }

        private string ff_MESTO = string.Empty;
        [bbDBFieldValue(50)]
        [bbDMCaption("Město")]
        [bbDMMeasureValue("Kostomlaty pod Milesovkou")]
        [bbDMValueSizeAttibute(50)]
        [Category("Address")]
        public string MESTO
        {
            get { return ff_MESTO; }
            set { ff_MESTO = value; }
        }

        private string ff_ULICE = string.Empty;
        [bbDBFieldValue(50)]
        [bbDMCaption("Ulice")]
        [bbDMMeasureValue("Pod parou a perinou 2392")]
        [bbDMValueSizeAttibute(50)]
        [Category("Address")]
        public string ULICE
        {
            get { return ff_ULICE; }
            set { ff_ULICE = value; }
        }

        private string ff_STAT = string.Empty;
        /// <summary>
        /// Three characters stored as CHAR, referencing KOD of bbSTAT; STR_STAT passes it to
        /// bbSTAT.STR_STAT for display.
        /// </summary>
        [bbDBFieldValue(3, bbDBStringType.CHAR)]
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [bbDMReference(typeof(bbSTAT), "KOD")]
        [Category("Address")]
        public string STAT
        {
            get { return ff_STAT; }
            set { ff_STAT = value; }
        }


        private string ff_TELEFON = string.Empty;
        [bbDBFieldValue(20)]
        [bbDMCaption("Telefon")]
        [bbDMMeasureValue("+420 123 456 789")]
        [bbDMValueSizeAttibute(20)]
        [Category("Contact")]
        public string TELEFON
        {
            get { return ff_TELEFON; }
            set { ff_TELEFON = value; }
        }

        private string ff_FAX = string.Empty;
        [bbDBFieldValue(20)]
        [bbDMCaption("Fax")]
        [bbDMMeasureValue("+420 123 456 789")]
        [bbDMValueSizeAttibute(20)]
        [Category("Contact")]
        public string FAX
        {
            get { return ff_FAX; }
            set { ff_FAX = value; }
        }

        private string ff_EMAIL = string.Empty;
        [bbDBFieldValue(48)]
        [bbDMCaption("Email")]
        [bbDMMeasureValue("kontakt@firma.example")]
        [bbDMValueSizeAttibute(48)]
        [Category("Contact")]
        public string EMAIL
        {
            get { return ff_EMAIL; }
            set { ff_EMAIL = value; }
        }
        #endregion


        /// <summary>
        /// Computed from STAT on every read and carries no database field attribute, so nothing is
        /// stored for it.
        /// </summary>
        [bbDMCaption("Stát")]
        [bbDMMeasureValue("Afganska demokraticka republika")]
        [Category("Address")]
        public string STR_STAT
        {
            get
            {
                return bbSTAT.STR_STAT(STAT);
            }
        }

        public static bbSTREDISKO LoadByID(bbDBCommander cmd, long ID_STREDISKA)
        {
            return cmd.SelectFirst<bbSTREDISKO>(ID_STREDISKA, true, true);
        }

        /// <summary>
        /// Returns every row of the given web group, with no further filter.
        /// </summary>
        public static object[] Load(bbDBCommander cmd, long ID_WEBGROUP)
        {
            bbDBSelectParams p = new bbDBSelectParams(
                        false,
                        true);
            p.Condition.AndEqualsRef("ID_WEBGROUP", ID_WEBGROUP);

            return cmd.Select<bbSTREDISKO>(p, -1);
        }

        /// <summary>
        /// The comparison is strictly greater, so a row changed exactly at the given time is not
        /// returned; no web-group filter applies, so rows of all groups come back.
        /// </summary>
        public static bbSTREDISKO[] LoadBySYS_CHANGED(bbDBCommander cmd, DateTime SYS_CHANGED)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndGreater("SYS_CHANGED", SYS_CHANGED);

            return cmd.Select<bbSTREDISKO>(p, -1);
        }

        public void Insert(bbDBCommander cmd)
        {
            // Any row with the same KOD, in any web group, blocks the insert, including this
            // object if it was already saved.
            if (AllreadyExists(cmd) != null)
            {
                throw new Exception(strStrediskoJizExistuje);
            }
            cmd.Insert(this, bbDBUpdateMode.Ignore);
        }

        public void Update(bbDBCommander cmd)
        {
            object o = AllreadyExists(cmd);
            bbSTREDISKO t = o as bbSTREDISKO;
            // Same KOD with the same ID_STREDISKA is this row itself; only a different ID means
            // the code is taken, so changing row 3's KOD to the one held by row 7 throws.
            if (t != null && t.ID_STREDISKA != ID_STREDISKA)
            {
                throw new Exception(strStrediskoJizExistuje);
            }
            cmd.Update(this, true, bbDBUpdateMode.Ignore);
        }

        public void Delete(bbDBCommander cmd)
        {
            // What is removed along with this row is decided inside DeleteCascade.
            cmd.DeleteCascade(this);
        }
    }
}
