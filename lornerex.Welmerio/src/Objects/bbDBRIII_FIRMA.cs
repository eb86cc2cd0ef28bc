/*
 * Holds one company record for the DBRIII tables: a display name, a monitoring switch, server
 * connection values, a company card number and a vehicle PIN. Two static loaders read it through a
 * bbDBCommander. Storage is described by attributes on the class and on each property, and the
 * backing fields give the values a new object starts with. The KARTA, KARTA_DATA, VOZIDLO and
 * VOZIDLO_DATA classes point back to a company through their ID_DBRIII_FIRMA reference fields.
 */
using System;
using System.Linq;
using lornerex.DBII;
using lornerex.App.Datamodel;
namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DBRIII_FIRMA")]
    [bbDBExportFullMarked]
    [bbDBIndex("UQ_DBRIII_FIRMA_USER", bbDBIndexType.uniqueIndex, "SERVER_USER")]
    public class bbDBRIII_FIRMA : bbTABLE_BASE
    {
        /// <summary>
        /// Stays 0 on a new object until a value is assigned to it.
        /// </summary>
        private Int64 m_ID_DBRIII_FIRMA = 0;
        [bbDBFieldIdentity]
        public Int64 ID_DBRIII_FIRMA { get { return m_ID_DBRIII_FIRMA; } set { m_ID_DBRIII_FIRMA = value; } }

        /// <summary>
        /// A new object starts with the literal text NAME, not null or an empty string.
        /// SERVER_ADDRESS and SERVER_USER also start with placeholder words, so a check for empty
        /// values will not treat these as unset.
        /// </summary>
        private string m_NAME = "NAME";
        [bbDBFieldValue(64, enableNull: true)]
        [bbDMCaption("Firma")]
        [bbDMMeasureText("Tohle je hodne dlouhy nazev firmy")]
        public string NAME { get { return m_NAME; } set { m_NAME = value; } }
        
        /// <summary>
        /// Monitoring is off for a new company until ENABLED is set to true.
        /// </summary>
        private bool m_ENABLED = false;
        [bbDBFieldValue(true)]
        [bbDMCaption("Monitoring enabled")]        
        public bool ENABLED { get { return m_ENABLED; } set { m_ENABLED = value; } }

        private string m_SERVER_ADDRESS = "server address";
        [bbDBFieldValue(255, enableNull: true)]
        [bbDMCaption("Server address")]
        [bbDMMeasureText("Tohle je hodne dlouhy nazev firmy")]
        public string SERVER_ADDRESS { get { return m_SERVER_ADDRESS; } set { m_SERVER_ADDRESS = value; } }

        private string m_SERVER_USER = "server user";
        [bbDBFieldValue(255, enableNull: true)]
        [bbDMCaption("Server user")]
        [bbDMMeasureText("Tohle je hodne dlouhy nazev firmy")]
        public string SERVER_USER { get { return m_SERVER_USER; } set { m_SERVER_USER = value; } }

        private string m_SERVER_PASSWORD = "";
        [bbDBFieldValue(64, enableNull: true)]
        [bbDMCaption("Server password")]
        [bbDMMeasureText("Tohle je hodne dlouhy nazev firmy")]
        public string SERVER_PASSWORD { get { return m_SERVER_PASSWORD; } set { m_SERVER_PASSWORD = value; } }

        /// <summary>
        /// Firemni karta
        /// </summary>
        private string m_COMPANY_CARD_NUMBER = "";
        [bbDBFieldValue(64, enableNull: true)]
        [bbDMCaption("Číslo karty firmy")]
        [bbDMMeasureText("01234567890123456789")]
        public string COMPANY_CARD_NUMBER { get { return m_COMPANY_CARD_NUMBER; } set { m_COMPANY_CARD_NUMBER = value; } }
        
        private string m_VEHICLE_PIN = "";
        [bbDBFieldValue(16, enableNull: true)]
        [bbDMCaption("PIN vozidel firmy")]
        [bbDMMeasureText("01234567890123456789")]
        public string VEHICLE_PIN { get { return m_VEHICLE_PIN; } set { m_VEHICLE_PIN = value; } }

        /// <summary>
        /// Passes the ID straight to the SelectFirst overload, while the LoadByID methods of the
        /// other DBRIII classes build an AndEqualsRef condition instead.
        /// </summary>
        public static bbDBRIII_FIRMA LoadByID(bbDBCommander cmd, Int64 ID_DBRIII_FIRMA)
        {
            return cmd.SelectFirst<bbDBRIII_FIRMA>(ID_DBRIII_FIRMA);
        }

        /// <summary>
        /// No condition is added, so the select has no filter and covers every company row. The
        /// second argument, -1, is the value every Select call in these classes passes.
        /// </summary>
        public static bbDBRIII_FIRMA[] Load(bbDBCommander cmd)
        {
            bbDBSelectParams prms = new bbDBSelectParams();
            return cmd.Select<bbDBRIII_FIRMA>(prms, -1);
        }
    }
}
