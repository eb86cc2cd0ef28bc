/*
 * Holds a company record for the DBRX tables, keyed for lookups by a card serial number. Three
 * static loaders read one company by ID, all companies, or the company with a given serial number.
 */
using System;
using System.Linq;
using lornerex.DBII;
using lornerex.App.Datamodel;
namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DBRX_FIRMA")]
    [bbDBExportFullMarked]
    [bbDBIndex("UQ_DBRX_FIRMA_CARD_SN", bbDBIndexType.uniqueIndex, "CARD_SN")]
    public class bbDBRX_FIRMA : bbTABLE_BASE
    {
        private Int64 m_ID_DBRX_FIRMA = 0;
        [bbDBFieldIdentity]
        public Int64 ID_DBRX_FIRMA { get { return m_ID_DBRX_FIRMA; } set { m_ID_DBRX_FIRMA = value; } }

        /// <summary>
        /// NAME starts as null here, whereas bbDBRIII_FIRMA starts its NAME with placeholder text.
        /// </summary>
        private string m_NAME = null;
        [bbDBFieldValue(64, enableNull: true)]
        [bbDMCaption("Firma")]
        [bbDMMeasureText("Tohle je hodne dlouhy nazev firmy")]
        public string NAME { get { return m_NAME; } set { m_NAME = value; } }

        private string m_CARD_SN = "";
        [bbDBFieldValue(32, enableNull: true)]
        [bbDMCaption("Sériové číslo karty")]
        [bbDMMeasureText("01234567890123456789")]
        public string CARD_SN { get { return m_CARD_SN; } set { m_CARD_SN = value; } }

        public static bbDBRX_FIRMA LoadByID(bbDBCommander cmd, Int64 ID_DBRX_FIRMA)
        {
            return cmd.SelectFirst<bbDBRX_FIRMA>(ID_DBRX_FIRMA);
        }

        public static bbDBRX_FIRMA[] Load(bbDBCommander cmd)
        {
            bbDBSelectParams prms = new bbDBSelectParams();
            return cmd.Select<bbDBRX_FIRMA>(prms, -1);
        }

        /// <summary>
        /// Uses AndEquals on CARD_SN and returns the first match. Because of the unique index, at
        /// most one stored row can match a given sn.
        /// </summary>
        public static bbDBRX_FIRMA FindBySerialNumber(bbDBCommander cmd, string sn)
        {
            bbDBSelectParams prms = new bbDBSelectParams();
            prms.Condition.AndEquals("CARD_SN", sn);
            return cmd.SelectFirst<bbDBRX_FIRMA>(prms);
        }
    }
}
