/*
 * Maps one row of the DKEYDATA_RIDICI table, which links a DKEYDATA record to a RIDICI record over
 * a span from CAS_OD to CAS_DO. Write builds a row from its arguments and calls AllreadyExists to
 * look for a stored row with the same pair of IDs. It then either inserts the new row or updates
 * the stored one, so the ID pair acts as the lookup key and ID_DKEYDATA_RIDICI is the database
 * identity.
 */
using lornerex.DBII;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DKEYDATA_RIDICI")]
    public class bbDKEYDATA_RIDICI : IbbDBIIImportable
    {
        private long idDkeydataRidici;

        [bbDBFieldIdentity]
        public long ID_DKEYDATA_RIDICI
        {
            get
            {
                return idDkeydataRidici;
            }
            set
            {
                 idDkeydataRidici = value;
            }
        }

        private long idRidici;

        [bbDBFieldReferenceAttribute("RIDICI", "", "ID_RIDICI", "FK_DKEYR_RIDICI", bbDBSQLJoinType.LeftJoin, false)]
        public long ID_RIDICI
        {
            get
            {
                return idRidici;
            }
            set
            {
                 idRidici = value;
            }
        }

        /// <summary>
        /// Both times start as DateTime.MinValue, so a row built without a time carries that value
        /// instead of a null.
        /// </summary>
        private System.DateTime casOd = System.DateTime.MinValue;

        [bbDBFieldValue(true)]
        public System.DateTime CAS_OD
        {
            get
            {
                return casOd;
            }
            set
            {
                casOd = value;
            }
        }

        private System.DateTime casDo = System.DateTime.MinValue;

        [bbDBFieldValue(true)]
        public System.DateTime CAS_DO
        {
            get
            {
                return casDo;
            }
            set
            {
                casDo = value;
            }
        }

        private long idDkeydata;

        [bbDBFieldReferenceAttribute("DKEYDATA", "", "ID_DKEYDATA", "FK_DKEYR_DKEYDATA", bbDBSQLJoinType.LeftJoin, false)]
        public long ID_DKEYDATA
        {
            get
            {
                return idDkeydata;
            }
            set
            {
                 idDkeydata = value;
            }
        }

        /// <summary>
        /// Upserts by ID pair. Suppose ID_DKEYDATA 5 and ID_RIDICI 7 are already stored under
        /// identity 42: the new object takes 42, and Update rewrites that row's CAS_OD and CAS_DO.
        /// With no match, Insert adds a new row.
        /// </summary>
        public static void Write(bbDBCommander cmd, long ID_DKEYDATA, long ID_RIDICI, System.DateTime CAS_OD, System.DateTime CAS_DO)
        {
            var dkeyd = new bbDKEYDATA_RIDICI();
            dkeyd.ID_DKEYDATA = ID_DKEYDATA;
            dkeyd.ID_RIDICI = ID_RIDICI;
            dkeyd.CAS_OD = CAS_OD;
            dkeyd.CAS_DO = CAS_DO;

            var db = dkeyd.AllreadyExists(cmd) as bbDKEYDATA_RIDICI;
            if (db == null) cmd.Insert(dkeyd);
            else
            {
                dkeyd.ID_DKEYDATA_RIDICI = db.ID_DKEYDATA_RIDICI;
                cmd.Update(dkeyd);
            }
        }

        /// <summary>
        /// Selects the first stored row whose key columns equal this object's ID_DKEYDATA and
        /// ID_RIDICI; the time span plays no part in the match.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            var sel = new bbDBSelectParams(false, false);
            sel.Condition.AndEquals(a.cz.늩늴(), ID_DKEYDATA);
            sel.Condition.AndEquals(a.cz.닌늋(), ID_RIDICI);

            return cmd.SelectFirst<bbDKEYDATA_RIDICI>(sel);
        }
    }
}
