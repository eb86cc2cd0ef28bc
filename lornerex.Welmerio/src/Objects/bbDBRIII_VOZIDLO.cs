/*
 * Holds one vehicle of a DBRIII_FIRMA company. It stores the vehicle's index number, registration
 * and VIN, the last download time, an error counter and several flags. LoadByID reads a single
 * vehicle, and Load reads the vehicles of one company, or of all companies when given 0.
 * Downloaded periods for a vehicle are kept in bbDBRIII_VOZIDLO_DATA rows, which point back
 * through ID_DBRIII_VOZIDLO.
 */
using System;
using System.Linq;
using lornerex.DBII;
using lornerex.App.Datamodel;
namespace lornerex.Welmerio.Objects
{
    [bbDBTable("DBRIII_VOZIDLO")]
    [bbDBIndex("UQ_DBRII_VOZIDLO_FIRMA_ID", bbDBIndexType.uniqueIndex, "ID_DBRIII_FIRMA", "DBR_INDEX")]
    [bbDBExportFullMarked]
    public class bbDBRIII_VOZIDLO : bbTABLE_BASE
    {
        private Int64 m_ID_DBRIII_VOZIDLO = 0;
        [bbDBFieldIdentity]
        public Int64 ID_DBRIII_VOZIDLO { get { return m_ID_DBRIII_VOZIDLO; } set { m_ID_DBRIII_VOZIDLO = value; } }

        private Int64 m_ID_DBRIII_FIRMA = 0;
        [bbDBFieldReference("DBRIII_FIRMA", "", "ID_DBRIII_FIRMA", "FK_DBRIII_VOZIDLO_FIRMA", bbDBSQLJoinType.InnerJoin)]
        public Int64 ID_DBRIII_FIRMA { get { return m_ID_DBRIII_FIRMA; } set { m_ID_DBRIII_FIRMA = value; } }

        /// <summary>
        /// Unique ID of the vehicle in the card, is used in the constructions
        /// </summary>
        private int m_DBR_INDEX = 0;
        /// <summary>
        /// DBR_INDEX starts at 0. It is unique only together with the company reference, not across
        /// the whole table.
        /// </summary>
        [bbDBFieldValue(true)]
        [bbDMCaption("ID")]
        [bbDMMeasureText("0123456789")]
        public int DBR_INDEX { get { return m_DBR_INDEX; } set { m_DBR_INDEX = value; } }

        /// <summary>
        /// The registration and VIN start as empty strings, not null. Their declared lengths are 16
        /// and 20.
        /// </summary>
        private string m_DBR_RZ = "";
        [bbDBFieldValue(16, enableNull: true)]
        [bbDMCaption("RZ")]
        public string DBR_RZ { get { return m_DBR_RZ; } set { m_DBR_RZ = value; } }

        private string m_DBR_VIN = "";
        [bbDBFieldValue(20, enableNull: true)]
        [bbDMCaption("VIN")]
        public string DBR_VIN { get { return m_DBR_VIN; } set { m_DBR_VIN = value; } }

        // last completed period
        private DateTime m_DAT_LAST_DWL = DateTime.MinValue;
        [bbDBFieldValue(true)]
        [bbDMCaption("Poslední stažení")]
        public DateTime DAT_LAST_DWL { get { return m_DAT_LAST_DWL; } set { m_DAT_LAST_DWL = value; } }

        /// <summary>
        /// How many timese we faield to read the data
        /// </summary>
        private int m_ERRORS = 0;
        [bbDBFieldValue(true)]        
        public int ERRORS { get { return m_ERRORS; } set { m_ERRORS = value; } }

        /// <summary>
        /// Ignore the data request for this vehicle
        /// </summary>
        private bool m_IGNORE = false;
        [bbDBFieldValue(true)]
        public bool IGNORE { get { return m_IGNORE; } set { m_IGNORE = value; } }

        /// <summary>
        /// PROTOCOL_T0_T1 starts at 1, while every other integer field in these classes starts at
        /// 0.
        /// </summary>
        private int m_PROTOCOL_T0_T1 = 1;
        [bbDBFieldValue(true)]                
        public int PROTOCOL_T0_T1 { get { return m_PROTOCOL_T0_T1; } set { m_PROTOCOL_T0_T1 = value; } }

        /// <summary>
        /// A separate flag from IGNORE. Both start false and are stored independently.
        /// </summary>
        private bool m_DRIVERCARD_IGNORE = false;
        [bbDBFieldValue(true)]        
        public bool DRIVERCARD_IGNORE { get { return m_DRIVERCARD_IGNORE; } set { m_DRIVERCARD_IGNORE = value; } }


        /// <summary>
        /// Builds an AndEqualsRef condition on the identity column and returns the first match from
        /// SelectFirst.
        /// </summary>
        public static bbDBRIII_VOZIDLO LoadByID(bbDBCommander cmd, Int64 ID_DBRIII_VOZIDLO)
        {
            bbDBSelectParams prms = new bbDBSelectParams();
            prms.Condition.AndEqualsRef("ID_DBRIII_VOZIDLO", ID_DBRIII_VOZIDLO);
            return cmd.SelectFirst<bbDBRIII_VOZIDLO>(prms);
        }

        /// <summary>
        /// If ID_DBRIII_FIRMA is 0, no condition is added and vehicles of every company are
        /// returned. Any other value limits the result to that company.
        /// </summary>
        public static bbDBRIII_VOZIDLO[] Load(bbDBCommander cmd, Int64 ID_DBRIII_FIRMA)
        {
            bbDBSelectParams prms = new bbDBSelectParams();
            if (ID_DBRIII_FIRMA != 0) prms.Condition.AndEqualsRef("ID_DBRIII_FIRMA", ID_DBRIII_FIRMA);
            return cmd.Select<bbDBRIII_VOZIDLO>(prms, -1);
        }
    }
}
