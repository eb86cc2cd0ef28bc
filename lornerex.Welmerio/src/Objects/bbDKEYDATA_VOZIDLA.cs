/*
 * Maps one row of DKEYDATA_VOZIDLA, which ties a DKEYDATA record to a VOZIDLA record for the
 * period CAS_OD to CAS_DO; the class also derives from bbTABLE_BASE. Write fills a fresh object
 * and asks AllreadyExists for a stored row with the same DKEYDATA and VOZIDLA IDs. It inserts when
 * there is none and otherwise updates the match with the new times.
 */
using lornerex.DBII;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DKEYDATA_VOZIDLA")]
    public class bbDKEYDATA_VOZIDLA : bbTABLE_BASE, IbbDBIIImportable
    {
        private long idDkeydataVozidla;

        [bbDBFieldIdentity]
        public long ID_DKEYDATA_VOZIDLA
        {
            get
            {
                return idDkeydataVozidla;
            }
            set
            {
                 idDkeydataVozidla = value;
            }
        }

        private long idVozidla;

        [bbDBFieldReferenceAttribute("VOZIDLA", "", "ID_VOZIDLA", "FK_DKEYV_VOZIDLA", bbDBSQLJoinType.LeftJoin, false)]
        public long ID_VOZIDLA
        {
            get
            {
                return idVozidla;
            }
            set
            {
                 idVozidla = value;
            }
        }

        private long idDkeydata;

        [bbDBFieldReferenceAttribute("DKEYDATA", "", "ID_DKEYDATA", "FK_DKEYV_DKEYDATA", bbDBSQLJoinType.LeftJoin, false)]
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
        /// Unset times hold DateTime.MinValue rather than a null.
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

        public static void Write(bbDBCommander cmd, long ID_DKEYDATA, long ID_VOZIDLA, System.DateTime CAS_OD, System.DateTime CAS_DO)
        {
            var dkeyd = new bbDKEYDATA_VOZIDLA();
            dkeyd.ID_DKEYDATA = ID_DKEYDATA;
            dkeyd.ID_VOZIDLA = ID_VOZIDLA;
            dkeyd.CAS_OD = CAS_OD;
            dkeyd.CAS_DO = CAS_DO;

            var db = dkeyd.AllreadyExists(cmd) as bbDKEYDATA_VOZIDLA;
            if (db == null) cmd.Insert(dkeyd);
            else
            {
                // The stored identity is copied onto the new object before Update, so the update
                // is aimed at the matched row. For example, a match with ID_DKEYDATA_VOZIDLA 9
                // gives an update of row 9 that carries the passed CAS_OD and CAS_DO.
                dkeyd.ID_DKEYDATA_VOZIDLA = db.ID_DKEYDATA_VOZIDLA;
                cmd.Update(dkeyd);
            }
        }

        public object AllreadyExists(bbDBCommander cmd)
        {
            // The filter uses ID_DKEYDATA and ID_VOZIDLA only, and the time span is ignored. The
            // second constructor flag here differs from the one DKEYDATA_RIDICI passes.
            var sel = new bbDBSelectParams(false, true);
            sel.Condition.AndEquals(a.cz.늩늴(), ID_DKEYDATA);
            sel.Condition.AndEquals(a.cz.닌닏(), ID_VOZIDLA);

            return cmd.SelectFirst<bbDKEYDATA_VOZIDLA>(sel);
        }
    }
}
