/*
 * Maps one row of table DBRX_VOZIDLO per vehicle: the owning company reference, the vehicle's ID
 * and PIN, an IMS flag, FTP connection fields, registration, VIN, a config ID and two
 * last-download times, plus the company name taken from a join. Attributes on each property set
 * the column length and string type for the data layer, and the caption and measure text for
 * display. The unique index on company plus DBR_ID lets the same ID recur under different
 * companies, but not within one. LoadByID fetches a single vehicle by identity, and Load lists the
 * vehicles of one company or of all companies. Both build a bbDBSelectParams condition and pass it
 * to bbDBCommander.
 */
using System;
using lornerex.DBII;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// The index lists ID_DBRX_FIRMA before DBR_ID, so the pair is unique and neither column is
    /// unique alone.
    /// </summary>
    [bbDBTable("DBRX_VOZIDLO")]
    [bbDBIndex("UQ_DBRX_VOZIDLO_FIRMA_ID", bbDBIndexType.uniqueIndex, "ID_DBRX_FIRMA", "DBR_ID")]
    [bbDBExportFullMarked]
    
    public class bbDBRX_VOZIDLO:bbTABLE_BASE
    {
        /// <summary>
        /// String fields start as String.Empty rather than null, so a new unsaved vehicle has no
        /// null text properties.
        /// </summary>
        long _ID_DBRX_VOZIDLO = 0;
        long _ID_DBRX_FIRMA = 0;
        string _DBR_ID = String.Empty;
        string _DBR_PIN = String.Empty;
        /// <summary>
        /// The column is one fixed ASCII character and the caption expects 0 or 1. Any value
        /// assigned here must fit that single character.
        /// </summary>
        string _DBR_IMS = bbDICT_BOOLEAN_LNG.Disabled;
        string _DBR_FTP_SERVER = String.Empty;
        string _DBR_FTP_USER = String.Empty;
        string _DBR_FTP_PASS = String.Empty;
        string _DBR_RZ = String.Empty;
        string _DBR_VIN = String.Empty;
        string _DBR_CFGID = String.Empty;
        /// <summary>
        /// Both download times start at DateTime.MinValue until a download sets them. Interval
        /// arithmetic on them must handle that value first.
        /// </summary>
        DateTime _DAT_LAST_DWL = DateTime.MinValue;
        DateTime _DAT_LAST_CARD_DWL = DateTime.MinValue;
        /// <summary>
        /// Unlike the other string fields, this one is filled only by the join and has no
        /// bbDBFieldValue column of its own.
        /// </summary>
        string _STR_FIRMA = String.Empty;

        [bbDBFieldIdentity()]
        public long ID_DBRX_VOZIDLO
        {
            get { return _ID_DBRX_VOZIDLO; }
            set { _ID_DBRX_VOZIDLO = value; }
        }

        /// <summary>
        /// The company reference is stored as a plain long. Zero is its default until assigned, and
        /// Load treats zero as "no company filter".
        /// </summary>
        [bbDBFieldReference("DBRX_FIRMA", "", "ID_DBRX_FIRMA", "FK_DBRX_VOZIDLO_FIRMA", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.RemoveRecord)]
        public long ID_DBRX_FIRMA
        {
            get { return _ID_DBRX_FIRMA; }
            set { _ID_DBRX_FIRMA = value; }
        }

        /// <summary>
        /// At most 12 characters. Together with the company it forms the unique key, so renaming it
        /// can collide with another vehicle of the same company.
        /// </summary>
        [bbDBFieldValue(12, bbDBStringType.STRING, true)]
        [lornerex.App.Datamodel.bbDMCaption("ID")]
        [lornerex.App.Datamodel.bbDMMeasureText("0123456789")]
        public string DBR_ID
        {
            get { return _DBR_ID; }
            set { _DBR_ID = value; }
        }

        /// <summary>
        /// Same 12-character limit as DBR_ID, but the PIN is not in the unique index, so two
        /// vehicles of one company may share a PIN.
        /// </summary>
        [bbDBFieldValue(12, bbDBStringType.STRING, true)]
        [lornerex.App.Datamodel.bbDMCaption("PIN")]
        [lornerex.App.Datamodel.bbDMMeasureText("0123456789")]
        public string DBR_PIN
        {
            get { return _DBR_PIN; }
            set { _DBR_PIN = value; }
        }

        [bbDBFieldValue(1, bbDBStringType.CHAR_ASCII, true)]
        [lornerex.App.Datamodel.bbDMCaption("IMS(0/1)")]
        [lornerex.App.Datamodel.bbDMMeasureText("01")]
        public string DBR_IMS
        {
            get { return _DBR_IMS; }
            set { _DBR_IMS = value; }
        }

        /// <summary>
        /// Server, user and password each allow at most 64 characters.
        /// </summary>
        [bbDBFieldValue(64, bbDBStringType.STRING, true)]
        [lornerex.App.Datamodel.bbDMCaption("FTP Server")]
        public string DBR_FTP_SERVER
        {
            get { return _DBR_FTP_SERVER; }
            set { _DBR_FTP_SERVER = value; }
        }

        [bbDBFieldValue(64, bbDBStringType.STRING, true)]
        [lornerex.App.Datamodel.bbDMCaption("FTP User")]
        public string DBR_FTP_USER
        {
            get { return _DBR_FTP_USER; }
            set { _DBR_FTP_USER = value; }
        }

        [bbDBFieldValue(64, bbDBStringType.STRING, true)]
        [lornerex.App.Datamodel.bbDMCaption("FTP Password")]
        public string DBR_FTP_PASS
        {
            get { return _DBR_FTP_PASS; }
            set { _DBR_FTP_PASS = value; }
        }

        /// <summary>
        /// RZ allows at most 16 characters and VIN at most 20. Neither is in the unique index, so
        /// duplicates are not rejected by this mapping.
        /// </summary>
        [bbDBFieldValue(16, bbDBStringType.STRING, true)]
        [lornerex.App.Datamodel.bbDMCaption("RZ")]
        public string DBR_RZ
        {
            get { return _DBR_RZ; }
            set { _DBR_RZ = value; }
        }

        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        [lornerex.App.Datamodel.bbDMCaption("VIN")]
        public string DBR_VIN
        {
            get { return _DBR_VIN; }
            set { _DBR_VIN = value; }
        }

        /// <summary>
        /// At most 8 characters. It has no caption attribute, unlike the other value fields of this
        /// class.
        /// </summary>
        [bbDBFieldValue(8, bbDBStringType.STRING, true)]
        public string DBR_CFGID
        {
            get { return _DBR_CFGID; }
            set { _DBR_CFGID = value; }
        }

        [bbDBFieldValue(true)]
        [lornerex.App.Datamodel.bbDMCaption("Poslední stažení")]
        public DateTime DAT_LAST_DWL
        {
            get { return _DAT_LAST_DWL; }
            set { _DAT_LAST_DWL = value; }
        }

        [bbDBFieldValue(true)]
        [lornerex.App.Datamodel.bbDMCaption("Poslední stažení karty")]
        public DateTime DAT_LAST_CARD_DWL
        {
            get { return _DAT_LAST_CARD_DWL; }
            set { _DAT_LAST_CARD_DWL = value; }
        }

        /// <summary>
        /// Read from the joined company NAME column. Setting it is not stored with the vehicle.
        /// </summary>
        [bbDBJoinedField("DBRX_FIRMA", "NAME")]
        [lornerex.App.Datamodel.bbDMCaption("Firma")]
        [lornerex.App.Datamodel.bbDMMeasureText("Tohle je hodne dlouhy nazev firmy")]
        public string STR_FIRMA
        {
            get { return _STR_FIRMA; }
            set { _STR_FIRMA = value; }
        }

        /// <summary>
        /// The filter uses only the identity column, so the vehicle is returned whatever company it
        /// belongs to. Callers that need company scoping must compare ID_DBRX_FIRMA themselves.
        /// </summary>
        public static bbDBRX_VOZIDLO LoadByID(bbDBCommander cmd, long ID_DBRX_VOZIDLO)
        {
            bbDBSelectParams Params = new bbDBSelectParams(false, true);
            Params.Condition.AndEqualsRef(lornerex.Welmerio.Datamodel.LanguageS.bbDBRX_VOZIDLO.LoadByID_WHERE.WHERE_DBRX_VOZIDLO_ID_DBRX_VOZIDLO, ID_DBRX_VOZIDLO);
            return cmd.SelectFirst<bbDBRX_VOZIDLO>(Params);
        }

        /// <summary>
        /// Builds the same kind of select params as LoadByID but returns an array, not a single
        /// record.
        /// </summary>
        public static bbDBRX_VOZIDLO[] Load(bbDBCommander cmd, long ID_DBRX_FIRMA)
        {
            bbDBSelectParams Params = new bbDBSelectParams(false, true);
            // A company ID of zero adds no filter and returns vehicles of all companies.
            if (ID_DBRX_FIRMA != 0) Params.Condition.AndEqualsRef(lornerex.Welmerio.Datamodel.LanguageS.bbDBRX_VOZIDLO.Load_WHERE.WHERE_DBRX_VOZIDLO_ID_DBRX_FIRMA, ID_DBRX_FIRMA);
            return cmd.Select<bbDBRX_VOZIDLO>(Params, -1);
        }

    }
}
