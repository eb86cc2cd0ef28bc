/*
 * Maps rows of the DBRX_KARTA table, each tied to a DBRX_FIRMA row through ID_DBRX_FIRMA, and
 * declares a unique index on the pair ID_DBRX_FIRMA plus CISLOKARTY. The static helpers build a
 * bbDBSelectParams condition and hand it to a bbDBCommander. LoadByID and LoadByCISLOKARTY take
 * the first match, and Load takes all matches. Add runs LoadByCISLOKARTY as a duplicate check
 * before it inserts, which matches the unique index.
 */
using System;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DBRX_KARTA")]
    [bbDBExportFullMarked]
    [bbDBIndex("UQ_DBRX_KARTA_FIRMA_CISLO", bbDBIndexType.uniqueIndex, "ID_DBRX_FIRMA", "CISLOKARTY")]
    
    public class bbDBRX_KARTA:bbTABLE_BASE
    {
        long _ID_DBRX_KARTA = 0;
        long _ID_DBRX_FIRMA = 0;
        /// <summary>
        /// The strings start as String.Empty rather than null, so a new object reports empty text
        /// until the properties are set.
        /// </summary>
        string _CISLOKARTY = String.Empty;
        string _RIDIC = String.Empty;

        [bbDBFieldIdentity()]
        public long ID_DBRX_KARTA
        {
            get { return _ID_DBRX_KARTA; }
            set { _ID_DBRX_KARTA = value; }
        }

        [bbDBFieldReference("DBRX_FIRMA", "", "ID_DBRX_FIRMA", "FK_DBRX_KARTA_FIRMA", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.RemoveRecord)]
        public long ID_DBRX_FIRMA
        {
            get { return _ID_DBRX_FIRMA; }
            set { _ID_DBRX_FIRMA = value; }
        }

        [bbDBFieldValue(32, bbDBStringType.STRING, true)]
        [lornerex.App.Datamodel.bbDMCaption("Číslo karty")]
        public string CISLOKARTY
        {
            get { return _CISLOKARTY; }
            set { _CISLOKARTY = value; }
        }

        [bbDBFieldValue(128, bbDBStringType.STRING, true)]
        [lornerex.App.Datamodel.bbDMCaption("Řidič")]
        public string RIDIC
        {
            get { return _RIDIC; }
            set { _RIDIC = value; }
        }

        public static bbDBRX_KARTA LoadByID(bbDBCommander cmd, long ID_DBRX_KARTA)
        {
            bbDBSelectParams Params = new bbDBSelectParams(false, true);
            Params.Condition.AndEqualsRef(lornerex.Welmerio.Datamodel.LanguageS.bbDBRX_KARTA.LoadByID_WHERE.WHERE_DBRX_KARTA_ID_DBRX_KARTA, ID_DBRX_KARTA);
            return cmd.SelectFirst<bbDBRX_KARTA>(Params);
        }

        public static bbDBRX_KARTA LoadByCISLOKARTY(bbDBCommander cmd, long ID_DBRX_FIRMA, string CISLOKARTY)
        {
            bbDBSelectParams Params = new bbDBSelectParams(false, true);
            Params.Condition.AndEqualsRef(lornerex.Welmerio.Datamodel.LanguageS.bbDBRX_KARTA.LoadByCISLOKARTY_WHERE.WHERE_DBRX_KARTA_ID_DBRX_FIRMA, ID_DBRX_FIRMA);
            Params.Condition.AndEquals(lornerex.Welmerio.Datamodel.LanguageS.bbDBRX_KARTA.LoadByCISLOKARTY_WHERE.WHERE_DBRX_KARTA_CISLOKARTY, CISLOKARTY);
            return cmd.SelectFirst<bbDBRX_KARTA>(Params);
        }

        public static bbDBRX_KARTA[] Load(bbDBCommander cmd, long ID_DBRX_FIRMA)
        {
            bbDBSelectParams Params = new bbDBSelectParams(false, true);
            // An ID_DBRX_FIRMA of 0 adds no condition at all, so Load(cmd, 0) returns the rows of
            // every firm instead of none.
            if (ID_DBRX_FIRMA != 0) Params.Condition.AndEqualsRef(lornerex.Welmerio.Datamodel.LanguageS.bbDBRX_KARTA.Load_WHERE.WHERE_DBRX_KARTA_ID_DBRX_FIRMA, ID_DBRX_FIRMA);
            return cmd.Select<bbDBRX_KARTA>(Params, -1);
        }

        public static bbDBRX_KARTA Add(bbDBCommander cmd, long ID_DBRX_FIRMA, string CISLOKARTY)
        {
            // A duplicate gives null, not the existing row, so a caller cannot tell a duplicate
            // from a new row except by this null.
            if (bbDBRX_KARTA.LoadByCISLOKARTY(cmd, ID_DBRX_FIRMA, CISLOKARTY) != null) return null;
            bbDBRX_KARTA NEW = new bbDBRX_KARTA();
            NEW.ID_DBRX_FIRMA = ID_DBRX_FIRMA;
            NEW.CISLOKARTY = CISLOKARTY;
            // Only ID_DBRX_FIRMA and CISLOKARTY are set before the insert; RIDIC keeps its
            // String.Empty default, and the identity ID_DBRX_KARTA is still 0 here.
            cmd.Insert(NEW);
            return NEW;
        }


    }
}
