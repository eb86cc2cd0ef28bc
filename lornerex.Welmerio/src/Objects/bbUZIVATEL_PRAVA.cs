/*
 * Maps the UZIVATEL_PRAVA link table, where each row ties one user id to one right id, with static
 * helpers over it. Granting by code resolves the right through bbPRAVA.LoadByKod and then grants
 * by id, which checks AllreadyExists before Insert. MaPravo and Load return bbPRAVA records
 * through the same inner join, not link rows.
 */
using System;
using System.Linq;
using lornerex.DBII;
using bbDBII = lornerex.DBII;
using System.Windows.Forms;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("UZIVATEL_PRAVA")]
    [bbDBExportFullMarked()]
    public class bbUZIVATEL_PRAVA : bbDBII.bbTABLE_BASE, IbbDBIIImportable
    {
        private Int64 _idUzivatelPrava;
        private Int64 _idUzivatel;
        private Int64 _idPrava;

        /// <summary>
        /// Filters on both this instance's user id and right id; PridejPravo treats a null result
        /// as no stored row.
        /// </summary>
        public object AllreadyExists(bbDBCommander cmd)
        {
            bbDBII.bbDBSelectParams P = new bbDBII.bbDBSelectParams(false, false);
            P.Condition.AndEquals(a.cz.닌뉻(), ID_UZIVATEL);
            P.Condition.AndEquals(a.cz.늪닃(), ID_PRAVA);
            return cmd.SelectFirst<bbUZIVATEL_PRAVA>(P);
        }

        /// <summary>
        /// Identity key of the link row; lookups and deletes here filter on the user and right ids
        /// instead of this key.
        /// </summary>
        [bbDBFieldIdentity()]
        public Int64 ID_UZIVATEL_PRAVA
        {
            get => _idUzivatelPrava;
            set => _idUzivatelPrava = value;
        }

        /// <summary>
        /// Id uzivatele
        /// </summary>
        [bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_UPRAVA_UZIVATEL", bbDBSQLJoinType.InnerJoin)]
        public Int64 ID_UZIVATEL
        {
            get => 
                _idUzivatel;
            set => _idUzivatel = value;
        }

        /// <summary>
        /// Id prava
        /// </summary>
        [bbDBFieldReference("PRAVA", "", "ID_PRAVA", "FK_UPRAVA_PRAVA", bbDBSQLJoinType.InnerJoin)]
        public Int64 ID_PRAVA
        {
            get => _idPrava;
            set => _idPrava = value;
        }

        #region statics 
        /// <summary>
        /// Returns true when the joined select finds at least one bbPRAVA record matching both the
        /// user id and KOD, since the conditions are ANDed.
        /// </summary>
        public static bool MaPravo(bbDBII.bbDBCommander cmd, Int64 ID_UZIVATEL, string? KOD)
        {
            bbDBII.bbDBSelectParams P = new bbDBII.bbDBSelectParams(false, true);
            P.Joins.AddJoin(bbDBSQLJoinType.InnerJoin, a.cz.뉺늩(), a.cz.늍(),
                                a.cz.늪닃(), a.cz.늪닣(), a.cz.늪닃());

            P.Condition.AndEquals(a.cz.뉺늩(), a.cz.닌뉻(), ID_UZIVATEL);
            P.Condition.AndEquals(a.cz.닌늑(), KOD);
            return cmd.SelectFirst<bbPRAVA>(P) != null;
        }
        /// <summary>
        /// Skips the insert when the pair is already stored, so granting the same right twice
        /// leaves one row.
        /// </summary>
        public static void PridejPravo(bbDBII.bbDBCommander cmd, Int64 ID_UZIVATEL, Int64 ID_PRAVA)
        {
            bbUZIVATEL_PRAVA UP = new bbUZIVATEL_PRAVA();
            UP.ID_UZIVATEL = ID_UZIVATEL;
            UP.ID_PRAVA = ID_PRAVA;
            if (UP.AllreadyExists(cmd) == null)
            {
                cmd.Insert(UP);
            }
        }
        /// <summary>
        /// Throws for an unknown code, before anything is written.
        /// </summary>
        public static void PridejPravo(bbDBII.bbDBCommander cmd, Int64 ID_UZIVATEL, string kod_prava)
        {
            bbPRAVA prava = bbPRAVA.LoadByKod(cmd, kod_prava);
            if (prava is null) throw new Exception(a.cz.늪늀() + kod_prava + a.cz.늪늢()); 
            PridejPravo(cmd, ID_UZIVATEL, prava.ID_PRAVA);
        }
        /// <summary>
        /// Uses the same two-id condition as AllreadyExists, so it removes the row PridejPravo
        /// would add.
        /// </summary>
        public static void OdeberPravo(bbDBII.bbDBCommander cmd, Int64 ID_UZIVATEL, Int64 ID_PRAVA)
        {
            bbDBII.bbDBSQLCondition c = new bbDBSQLCondition();
            c.AndEquals(a.cz.닌뉻(), ID_UZIVATEL);
            c.AndEquals(a.cz.늪닃(), ID_PRAVA);
            cmd.Delete<bbUZIVATEL_PRAVA>( c );
        }
        /// <summary>
        /// Same join and user filter as MaPravo without the KOD condition, so it returns all of the
        /// user's rights.
        /// </summary>
        public static object[] Load(bbDBII.bbDBCommander cmd, Int64 ID_UZIVATEL)
        {
            bbDBII.bbDBSelectParams P = new bbDBII.bbDBSelectParams(false, true);
            P.Joins.AddJoin(bbDBSQLJoinType.InnerJoin, a.cz.뉺늩(), a.cz.늍(),
                                a.cz.늪닃(), a.cz.늪닣(), a.cz.늪닃());
             
            P.Condition.AndEquals(a.cz.뉺늩(), a.cz.닌뉻(), ID_UZIVATEL);
            return cmd.Select<bbPRAVA>(P, -1);
        }
        #endregion

    }
}
