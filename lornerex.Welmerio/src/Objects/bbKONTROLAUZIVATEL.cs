using System;
using System.ComponentModel;
using lornerex.Libs.DataModel;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// A user taking part in an inspection besides the one who made it, with the user's name and
    /// number joined from UZIVATEL and the parameters stored per code (bbKONTROLAUZIVATEL_PARS).
    /// </summary>
    [bbDBTable("KONTROLAUZIVATEL")]
    public class bbKONTROLAUZIVATEL : bbTABLE_BASE, IbbDBIIImportable
    {
        public bbKONTROLAUZIVATEL_PARS Params;

        /// <summary>
        /// Matches on inspection and user only, ignoring this row's own ID; returns the first such
        /// row or null.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBSelectParams pars = new bbDBSelectParams(false, false);
            pars.Condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
            pars.Condition.AndEqualsRef(nameof(ID_UZIVATEL), ID_UZIVATEL);
            return cmd.SelectFirst<bbKONTROLAUZIVATEL>(pars);
        }

        [bbDBFieldIdentity]
        [Category("ID")]
        public long ID_KONTROLAUZIVATEL { get; set; }

        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_KUZIVATEL_KONTROLA", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.SetNull)]
        [Category("ID")]
        public long ID_KONTROLA { get; set; }

        [bbDBFieldReference("UZIVATEL", "UZIVATEL_KU", "ID_UZIVATEL", "FK_KUZIVATEL_UZIVATEL", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.SetNull)]
        [bbDMCaption("Uživatel"), bbDMReference(typeof(bbUZIVATEL), "ID_UZIVATEL")]
        [Category("ID")]
        public long ID_UZIVATEL { get; set; }

        [bbDBJoinedField("UZIVATEL_KU", "OSOBNICISLO")]
        [bbDMCaption("Osobní číslo")]
        public string OSOBNICISLO { get; set; } = string.Empty;

        [bbDBJoinedField("UZIVATEL_KU", "JMENO")]
        [bbDMCaption("Jméno")]
        public string JMENO { get; set; } = string.Empty;

        [bbDBJoinedField("UZIVATEL_KU", "PRIJMENI")]
        [bbDMCaption("Příjmení")]
        public string PRIJMENI { get; set; } = string.Empty;

        [bbDBJoinedField("UZIVATEL_KU", "PRIPIS")]
        public string PRIPIS { get; set; } = string.Empty;

        [bbDBJoinedField("UZIVATEL_KU", "POZICE")]
        [bbDMCaption("Pozice")]
        public string POZICE { get; set; } = string.Empty;

        /// <summary>The user's full name, as the inspection shows its own user (bbKONTROLA.STR_UZIVATEL).</summary>
        [bbDMCaption("Uživatel")]
        [Category("Main")]
        public string STR_KONTROLAKONTROLAUZIVATEL
        {
            get { return $"{JMENO} {PRIJMENI} {PRIPIS}".Trim(); }
        }

        public void ParamsLoad(bbDBCommander cmd)
        {
            this.Params = new bbKONTROLAUZIVATEL_PARS(cmd, ID_KONTROLAUZIVATEL);
        }

        public void ParamsSave(bbDBCommander cmd)
        {
            if (Params != null)
            {
                Params.Save(cmd, ID_KONTROLAUZIVATEL);
            }
        }

        public static bbKONTROLAUZIVATEL LoadByID(bbDBCommander cmd, long ID_KONTROLAUZIVATEL)
        {
            return cmd.SelectFirst<bbKONTROLAUZIVATEL>(ID_KONTROLAUZIVATEL, true, true);
        }

        /// <summary>The row of the given user in the inspection, or null.</summary>
        public static bbKONTROLAUZIVATEL LoadByKontrolaUzivatel(bbDBCommander cmd, long ID_KONTROLA, long ID_UZIVATEL)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
            sp.Condition.AndEqualsRef(nameof(ID_UZIVATEL), ID_UZIVATEL);
            return cmd.SelectFirst<bbKONTROLAUZIVATEL>(sp);
        }

        /// <summary>
        /// The other users of the inspection: every row of ID_KONTROLA except that of ID_UZIVATEL,
        /// the user who made it. Empty when there are none.
        /// </summary>
        public static bbKONTROLAUZIVATEL[] Load(bbDBCommander cmd, long ID_KONTROLA, long ID_UZIVATEL)
        {
            bbDBSelectParams sp = new bbDBSelectParams(false, true);
            sp.Condition.AndEqualsRef(nameof(ID_KONTROLA), ID_KONTROLA);
            sp.Condition.AndNotEqualsRef(nameof(ID_UZIVATEL), ID_UZIVATEL);
            return cmd.Select<bbKONTROLAUZIVATEL>(sp);
        }
    }
}
