/*
 * Maps one calibration record to the CALIBRATION table through bbDB attributes. Each private field
 * backs a public property, and the property's attribute tells the data layer its column, size and
 * any foreign key. Joined fields pull driver names from RIDICI and the vehicle's SPZ from VOZIDLA.
 * Read-only _STR properties turn stored numeric codes into text through the Digitach value types.
 * The static Load builds a select for one webgroup and kontrola, optionally narrowed by driver,
 * vehicle and a time window on OLD_TIME_VALUE, while AllreadyExists looks for a stored record
 * carrying the same identifying values.
 */
using lornerex;
using lornerex.DBII;
using System;
using System.Linq;

namespace lornerex.Welmerio.Objects
{
    /// <summary>
    /// Přepočítávací koeficienty
    /// </summary>
    [bbDBTable("CALIBRATION")]
    public class bbCALIBRATION : bbTABLE_BASE, IbbDBIIImportable
    {

        /// <summary>
        /// Starts at 0 on a new object; the bbDBFieldIdentity attribute marks ID_CALIBRATION as the
        /// table's identity column.
        /// </summary>
        private long _ID_CALIBRATION=0;

        /// <summary>
        /// Identita kalibrace.
        /// </summary>
        [bbDBFieldIdentity]
        public long ID_CALIBRATION
        {
            get { return _ID_CALIBRATION; }
            set { _ID_CALIBRATION = value; }
        }

        /// <summary>
        /// Load and AllreadyExists both add an equality condition on this reference
        /// unconditionally, so an object left at 0 matches only rows stored with 0.
        /// </summary>
        private long _ID_WEBGROUP = 0;

        /// <summary>
        /// Identita webové skupiny nadřazeného předka
        /// </summary>
        [bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_CALIBRATION_WEBGROUP", bbDBSQLJoinType.InnerJoin,false,bbDBCascadeDeleteMode.None)]
        public long ID_WEBGROUP
        {
            get { return _ID_WEBGROUP; }
            set { _ID_WEBGROUP = value; }
        }

        /// <summary>
        /// Its attribute passes true where the WEBGROUP and DKEYDATA references pass false. Load
        /// filters on the driver only when the caller gives a nonzero id, but AllreadyExists always
        /// compares it.
        /// </summary>
        private long _ID_RIDICI = 0;

        /// <summary>
        /// Identita řidiče.
        /// </summary>
        [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_CALIBRATION_RIDICI", bbDBSQLJoinType.InnerJoin, true,bbDBCascadeDeleteMode.None)]
        public long ID_RIDICI
        {
            get { return _ID_RIDICI; }
            set { _ID_RIDICI = value; }
        }

        /// <summary>
        /// Load filters on the vehicle only when the caller gives a nonzero id. AllreadyExists does
        /// not use this id; it identifies the vehicle by VIN and registration number instead.
        /// </summary>
        private long _ID_VOZIDLA = 0;

        /// <summary>
        /// Identita vozidla.
        /// </summary>
        [bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_CALIBRATION_VOZIDLA", bbDBSQLJoinType.InnerJoin,true,bbDBCascadeDeleteMode.None)]
        public long ID_VOZIDLA
        {
            get { return _ID_VOZIDLA; }
            set { _ID_VOZIDLA = value; }
        }

        /// <summary>
        /// Neither query in this class filters on this reference; it is stored and loaded only.
        /// </summary>
        private long _ID_DKEYDATA=0;

        /// <summary>
        /// Identita DKeyDataRecord.
        /// </summary>
        [bbDBFieldReference("DKEYDATA", "", "ID_DKEYDATA", "FK_CALIBRATION_DKEYDATA", bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.None)]
        public long ID_DKEYDATA
        {
            get { return _ID_DKEYDATA; }
            set { _ID_DKEYDATA = value; }
        }

        /// <summary>
        /// Load always requires this id to match, while AllreadyExists ignores it, so a duplicate
        /// check spans all kontrola records of the webgroup.
        /// </summary>
        private long _ID_KONTROLA=0;

        /// <summary>
        /// Identita kontroly.
        /// </summary>
        [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_CALIBRATION_KONTROLA", bbDBSQLJoinType.InnerJoin, true, bbDBCascadeDeleteMode.None)]
        public long ID_KONTROLA
        {
            get { return _ID_KONTROLA; }
            set { _ID_KONTROLA = value; }
        }

        /// <summary>
        /// Typ (dump, download, kalibrace, ...)
        /// </summary>
        private string _TYP=Cz.DefaultText;

        /// <summary>
        /// Typ (dump, download, kalibrace, ...)
        /// </summary>
        [bbDBFieldValue(1, bbDBStringType.CHAR, false)]
        public string TYP
        {
            get { return _TYP; }
            set { _TYP = value; }
        }

        /// <summary>
        /// Za jakým cílem se kalibrace provádí. Druh kalibračního postupu.
        /// </summary>
        private int _CALIBRATION_PURPOSE = 0;

        /// <summary>
        /// Za jakým cílem se kalibrace provádí. Druh kalibračního postupu.
        /// </summary>
        [bbDBFieldValue(false)]
        public int CALIBRATION_PURPOSE
        {
            get { return _CALIBRATION_PURPOSE; }
            set { _CALIBRATION_PURPOSE = value; }
        }

        /// <summary>
        /// Jméno dílny
        /// </summary>
        string _WORKSHOP_NAME=Cz.DefaultText;

        /// <summary>
        /// Jméno dílny
        /// </summary>
        [bbDBFieldValue(35, bbDBStringType.STRING,true)]
        public string WORKSHOP_NAME
        {
            // New objects start with Cz.DefaultText rather than null, as do the other stored text
            // fields; the joined driver and vehicle fields start with string.Empty instead.
            get { return _WORKSHOP_NAME; }
            set { _WORKSHOP_NAME = value; }
        }

        /// <summary>
        /// Adresa dílny
        /// </summary>
        string _WORKSHOP_ADDRESS=Cz.DefaultText;

        /// <summary>
        /// Adresa dílny
        /// </summary>
        [bbDBFieldValue(35, bbDBStringType.STRING, true)]
        public string WORKSHOP_ADDRESS
        {
            get { return _WORKSHOP_ADDRESS; }
            set { _WORKSHOP_ADDRESS = value; }
        }

        /// <summary>
        /// Číslo karty dílny
        /// </summary>
        string _WORKSHOP_CARD_NUMBER=Cz.DefaultText;

        /// <summary>
        /// Číslo karty dílny
        /// </summary>
        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        public string WORKSHOP_CARD_NUMBER
        {
            get { return _WORKSHOP_CARD_NUMBER; }
            set { _WORKSHOP_CARD_NUMBER = value; }
        }

        /// <summary>
        /// Stát vydání karty dílny
        /// </summary>
        int _WORKSHOP_CARD_NATION=0;

        /// <summary>
        /// Stát vydání karty dílny
        /// </summary>
        [bbDBFieldValue(true)]
        public int WORKSHOP_CARD_NATION
        {
            // Decoded in WORKSHOP_CARD_NATION_STR through the same value type as
            // VEHICLE_REGISTRATION_NATION, narrowed to a byte first.
            get { return _WORKSHOP_CARD_NATION; }
            set { _WORKSHOP_CARD_NATION = value; }
        }

        /// <summary>
        /// Konec platnosti karty dílny
        /// </summary>
        DateTime _WORKSHOP_CARD_EXPIRY = DateTime.MinValue;

        /// <summary>
        /// Konec platnosti karty dílny
        /// </summary>
        [bbDBFieldValue(true)]
        public DateTime WORKSHOP_CARD_EXPIRY
        {
            // DateTime.MinValue is the default for every stored date here; Load uses the same
            // value to mean "no bound" for its time window.
            get { return _WORKSHOP_CARD_EXPIRY; }
            set { _WORKSHOP_CARD_EXPIRY = value; }
        }

        /// <summary>
        /// Identifikační číslo vozidla, VIN
        /// </summary>
        string _VEHICLE_IDENTIFICATION_NUMBER=Cz.DefaultText;

        /// <summary>
        /// Identifikační číslo vozidla, VIN
        /// </summary>
        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        public string VEHICLE_IDENTIFICATION_NUMBER
        {
            get { return _VEHICLE_IDENTIFICATION_NUMBER; }
            set { _VEHICLE_IDENTIFICATION_NUMBER = value; }
        }

        /// <summary>
        /// Stát registrace vozidla
        /// </summary>
        int _VEHICLE_REGISTRATION_NATION=0;

        /// <summary>
        /// Stát registrace vozidla
        /// </summary>
        [bbDBFieldValue(true)]
        public int VEHICLE_REGISTRATION_NATION
        {
            get { return _VEHICLE_REGISTRATION_NATION; }
            set { _VEHICLE_REGISTRATION_NATION = value; }
        }

        /// <summary>
        /// AllreadyExists compares this value and VEHICLE_IDENTIFICATION_NUMBER by exact equality,
        /// so any difference in spacing or case makes the record count as new.
        /// </summary>
        string _VEHICLE_REGISTRATION_NUMBER=Cz.DefaultText;

        /// <summary>
        /// Registrační číslo vozidla
        /// </summary>
        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        public string VEHICLE_REGISTRATION_NUMBER
        {
            get { return _VEHICLE_REGISTRATION_NUMBER; }
            set { _VEHICLE_REGISTRATION_NUMBER = value; }
        }

        /// <summary>
        /// W, K and L are independent stored integers; nothing in this class checks them against
        /// each other or recomputes one from another.
        /// </summary>
        int _W_VEHICLE_CONSTANT=0;

        /// <summary>
        /// Měřící koeficient vozidla ("W") [imp/km]
        /// </summary>
        [bbDBFieldValue(true)]
        public int W_VEHICLE_CONSTANT
        {
            get { return _W_VEHICLE_CONSTANT; }
            set { _W_VEHICLE_CONSTANT = value; }
        }

        int _K_EQUIPMENT_CONSTANT=0;

        /// <summary>
        /// Konstanta ovladače ("K") [imp/km]
        /// </summary>
        [bbDBFieldValue(true)]
        public int K_EQUIPMENT_CONSTANT
        {
            get { return _K_EQUIPMENT_CONSTANT; }
            set { _K_EQUIPMENT_CONSTANT = value; }
        }

        int _L_TYRE_CIRKUMFERENCE=0;

        /// <summary>
        /// Obvod pneumatiky ("L") [mm] (pro evropskou tachoplátničku je vypočítávána z velikosti pneumatiky)
        /// </summary>
        [bbDBFieldValue(true)]
        public int L_TYRE_CIRKUMFERENCE
        {
            get { return _L_TYRE_CIRKUMFERENCE; }
            set { _L_TYRE_CIRKUMFERENCE = value; }
        }

        /// <summary>
        /// Kept as free text beside L_TYRE_CIRKUMFERENCE; no code here derives the circumference
        /// from it.
        /// </summary>
        string _TYRE_SIZE=Cz.DefaultText;

        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        public string TYRE_SIZE
        {
            get { return _TYRE_SIZE; }
            set { _TYRE_SIZE = value; }
        }

        int _AUTHORIZED_SPEED=0;

        /// <summary>
        /// Povolená rychlost vozidla [km/h]
        /// </summary>
        [bbDBFieldValue(true)]
        public int AUTHORIZED_SPEED
        {
            get { return _AUTHORIZED_SPEED; }
            set { _AUTHORIZED_SPEED = value; }
        }

        /// <summary>
        /// The old and new odometer readings are stored separately; nothing here checks their order
        /// or computes a difference.
        /// </summary>
        long _OLD_ODOMETER_VALUE=0;

        /// <summary>
        /// Stav tachometru před kalibrací [km]
        /// </summary>
        [bbDBFieldValue(true)]
        public long OLD_ODOMETER_VALUE
        {
            get { return _OLD_ODOMETER_VALUE; }
            set { _OLD_ODOMETER_VALUE = value; }
        }

        long _NEW_ODOMETER_VALUE=0;

        /// <summary>
        /// Stav tachometru po kalibraci [km]
        /// </summary>
        [bbDBFieldValue(true)]
        public long NEW_ODOMETER_VALUE
        {
            get { return _NEW_ODOMETER_VALUE; }
            set { _NEW_ODOMETER_VALUE = value; }
        }
        /// <summary>
        /// This is the column that Load's CAS_OD and CAS_DO window and AllreadyExists's time match
        /// both compare against; NEW_TIME_VALUE is not queried here.
        /// </summary>
        DateTime _OLD_TIME_VALUE=DateTime.MinValue;

        /// <summary>
        /// Datum a čas před kalibrací
        /// </summary>
        [bbDBFieldValue(true)]
        public DateTime OLD_TIME_VALUE
        {
            get { return _OLD_TIME_VALUE; }
            set { _OLD_TIME_VALUE = value; }
        }

        DateTime _NEW_TIME_VALUE=DateTime.MinValue;

        /// <summary>
        /// Datum a čas po kalibraci
        /// </summary>
        [bbDBFieldValue(true)]
        public DateTime NEW_TIME_VALUE
        {
            get { return _NEW_TIME_VALUE; }
            set { _NEW_TIME_VALUE = value; }
        }

        DateTime _NEXT_CALIBRATION_DATE=DateTime.MinValue;

        /// <summary>
        /// Datum další kalibrace
        /// </summary>
        [bbDBFieldValue(true)]
        public DateTime NEXT_CALIBRATION_DATE
        {
            get { return _NEXT_CALIBRATION_DATE; }
            set { _NEXT_CALIBRATION_DATE = value; }
        }

        string _VU_PART_NUMBER=Cz.DefaultText;

        /// <summary>
        /// Jednoznačný identifikační znak tachografu
        /// </summary>
        [bbDBFieldValue(20, bbDBStringType.STRING, true)]
        public string VU_PART_NUMBER
        {
            get { return _VU_PART_NUMBER; }
            set { _VU_PART_NUMBER = value; }
        }

        /// <summary>
        /// Combined with the decoded manufacturer code in VU_SERIAL_NUMBER.
        /// </summary>
        long _VU_SN_SERIAL_NUMBER=0;

        /// <summary>
        /// Série / Sériové číslo výrobce
        /// </summary>
        [bbDBFieldValue(true)]
        public long VU_SN_SERIAL_NUMBER
        {
            get { return _VU_SN_SERIAL_NUMBER; }
            set { _VU_SN_SERIAL_NUMBER = value; }
        }

        /// <summary>
        /// Stored as a plain int; this class does not split it into month and year.
        /// </summary>
        int _VU_SN_MONTH_YEAR=0;

        /// <summary>
        /// Měsíc a rok výroby
        /// </summary>
        [bbDBFieldValue(true)]
        public int VU_SN_MONTH_YEAR
        {
            get { return _VU_SN_MONTH_YEAR; }
            set { _VU_SN_MONTH_YEAR = value; }
        }

        /// <summary>
        /// Unlike the manufacturer code, this type code has no _STR decoder here.
        /// </summary>
        int _VU_SN_TYPE=0;

        [bbDBFieldValue(true)]
        public int VU_SN_TYPE
        {
            get { return _VU_SN_TYPE; }
            set { _VU_SN_TYPE = value; }
        }

        int _VU_SN_MANUFACTURER_CODE=0;

        [bbDBFieldValue(true)]
        public int VU_SN_MANUFACTURER_CODE
        {
            get { return _VU_SN_MANUFACTURER_CODE; }
            set { _VU_SN_MANUFACTURER_CODE = value; }
        }

        /// <summary>
        /// The SE_SN_ fields repeat the VU_SN_ layout and feed SE_SERIAL_NUMBER in the same way as
        /// the VU_ fields feed VU_SERIAL_NUMBER.
        /// </summary>
        long _SE_SN_SERIAL_NUMBER=0;

        [bbDBFieldValue(true)]
        public long SE_SN_SERIAL_NUMBER
        {
            get { return _SE_SN_SERIAL_NUMBER; }
            set { _SE_SN_SERIAL_NUMBER = value; }
        }

        int _SE_SN_MONTH_YEAR=0;

        [bbDBFieldValue(true)]
        public int SE_SN_MONTH_YEAR
        {
            get { return _SE_SN_MONTH_YEAR; }
            set { _SE_SN_MONTH_YEAR = value; }
        }

        int _SE_SN_TYPE=0;

        [bbDBFieldValue(true)]
        public int SE_SN_TYPE
        {
            get { return _SE_SN_TYPE; }
            set { _SE_SN_TYPE = value; }
        }

        int _SE_SN_MANUFACTURER_CODE=0;

        [bbDBFieldValue(true)]
        public int SE_SN_MANUFACTURER_CODE
        {
            get { return _SE_SN_MANUFACTURER_CODE; }
            set { _SE_SN_MANUFACTURER_CODE = value; }
        }

        public string CALIBRATION_PURPOSE_STR
        {
            // The int is cast to byte before decoding; in C#'s default unchecked context only the
            // low 8 bits survive, so a stored 300 is decoded as 44.
            get { return new Welmerio.Digitach.ValbevoCalibrationPurpose() { Value = (byte)CALIBRATION_PURPOSE }.ToString(); }
        }

        public string VEHICLE_REGISTRATION_NATION_STR
        {
            // A new value object is built on every read, so the text always reflects the current
            // VEHICLE_REGISTRATION_NATION.
            get { return new Welmerio.Digitach.ValbevoVehicleRegistrationNation() { Value = (byte)VEHICLE_REGISTRATION_NATION }.ToString(); }
        }

        public string WORKSHOP_CARD_NATION_STR
        {
            // Uses the vehicle registration nation type for the workshop card's nation, with the
            // same byte narrowing.
            get { return new Welmerio.Digitach.ValbevoVehicleRegistrationNation() { Value = (byte)WORKSHOP_CARD_NATION }.ToString(); }
        }
        public string VU_SN_MANUFACTURER_CODE_STR
        {
            // VU_SN_MANUFACTURER_CODE and SE_SN_MANUFACTURER_CODE share ValbevoManufacturerCode,
            // each narrowed to a byte.
            get { return new Welmerio.Digitach.ValbevoManufacturerCode() { Value = (byte)VU_SN_MANUFACTURER_CODE }.ToString(); }
        }
        public string SE_SN_MANUFACTURER_CODE_STR
        {
            get { return new Welmerio.Digitach.ValbevoManufacturerCode() { Value = (byte)SE_SN_MANUFACTURER_CODE }.ToString(); }
        }
        public string VU_SERIAL_NUMBER
        {
            // The long serial is converted to its decimal text and joined to the decoded
            // manufacturer with Cz.str32. For serial 12345 the result is "12345", then Cz.str32,
            // then the manufacturer text.
            get { return VU_SN_SERIAL_NUMBER + Cz.str32 + VU_SN_MANUFACTURER_CODE_STR; }
        }

        public string SE_SERIAL_NUMBER
        {
            get { return SE_SN_SERIAL_NUMBER + Cz.str32 + SE_SN_MANUFACTURER_CODE_STR; }
        }

        string _RIDIC_JMENO = string.Empty;

        /// <summary>
        /// Filled from the JMENO column of the joined RIDICI row instead of a CALIBRATION column.
        /// </summary>
        [bbDBJoinedField("RIDICI","JMENO")]
        public string RIDIC_JMENO
        {
            get { return _RIDIC_JMENO; }
            set { _RIDIC_JMENO = value; }
        }

        string _RIDIC_PRIJMENI = string.Empty;

        [bbDBJoinedField("RIDICI","PRIJMENI")]
        public string RIDIC_PRIJMENI
        {
            get { return _RIDIC_PRIJMENI; }
            set { _RIDIC_PRIJMENI = value; }
        }

        string _RIDIC_PRIPIS = string.Empty;

        [bbDBJoinedField("RIDICI","PRIPIS")]
        public string RIDIC_PRIPIS
        {
            get { return _RIDIC_PRIPIS; }
            set { _RIDIC_PRIPIS = value; }
        }

        public string STR_RIDIC
        {
            // Builds surname, first name and PRIPIS in that order, each pair joined by Cz.str32;
            // empty parts still leave their separators.
            get { return _RIDIC_PRIJMENI + Cz.str32 + _RIDIC_JMENO+ Cz.str32 + _RIDIC_PRIPIS; }
            // Assigning replaces only the surname. Reading back then gives the new value followed
            // by the existing first name and PRIPIS.
            set { _RIDIC_PRIJMENI = value; }
        }

        string _STR_VOZIDLO = string.Empty;

        /// <summary>
        /// Read from the SPZ column of the joined VOZIDLA row; despite the STR_ prefix it has its
        /// own backing field, unlike STR_RIDIC.
        /// </summary>
        [bbDBJoinedField("VOZIDLA", "SPZ")]
        public string STR_VOZIDLO
        {
            get { return _STR_VOZIDLO; }
            set { _STR_VOZIDLO = value; }
        }
        

        public static bbCALIBRATION[] Load(bbDBCommander cmd, long ID_WEBGROUP, long ID_KONTROLA, long ID_RIDICI,long ID_VOZIDLA, DateTime CAS_OD, DateTime CAS_DO)
        {
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            // The webgroup and kontrola conditions are added even when 0 is passed, so 0 selects
            // rows stored with 0 and does not mean "any".
            p.Condition.AndEqualsRef(Cz.ID_WEBGROUP, ID_WEBGROUP);
            p.Condition.AndEqualsRef(Cz.ID_KONTROLA, ID_KONTROLA);
            // For driver and vehicle, 0 means "no filter": the condition is added only for a
            // nonzero id.
            if (ID_RIDICI != 0) p.Condition.AndEqualsRef(Cz.ID_RIDICI, ID_RIDICI);
            if (ID_VOZIDLA != 0) p.Condition.AndEqualsRef(Cz.ID_VOZIDLA, ID_VOZIDLA);
            // The window is half-open on OLD_TIME_VALUE: CAS_OD is inclusive and CAS_DO exclusive.
            // With CAS_OD 1 March and CAS_DO 1 April, a calibration exactly at 1 April 00:00 is
            // left out. DateTime.MinValue on either side drops that bound.
            if (CAS_OD != DateTime.MinValue) p.Condition.AndGreaterEquals(Cz.OLD_TIME_VALUE, CAS_OD);
            if (CAS_DO != DateTime.MinValue) p.Condition.AndLower(Cz.OLD_TIME_VALUE,CAS_DO);
            return cmd.Select<bbCALIBRATION>(p, -1);
        }

        public object AllreadyExists(bbDBCommander cmd)
        {
            // A stored record counts as the same calibration when webgroup, driver,
            // OLD_TIME_VALUE, VIN and registration number all match; the vehicle and kontrola ids
            // are not compared.
            bbDBSelectParams p = new bbDBSelectParams(false, true);
            p.Condition.AndEqualsRef(Cz.ID_WEBGROUP, ID_WEBGROUP);
            p.Condition.AndEqualsRef(Cz.ID_RIDICI, ID_RIDICI);
            p.Condition.AndEquals(Cz.OLD_TIME_VALUE, OLD_TIME_VALUE);
            p.Condition.AndEquals(Cz.VEHICLE_IDENTIFICATION_NUMBER, VEHICLE_IDENTIFICATION_NUMBER);
            p.Condition.AndEquals(Cz.VEHICLE_REGISTRATION_NUMBER, VEHICLE_REGISTRATION_NUMBER);
            // Returns the first matching row found by SelectFirst, typed as object.
            return cmd.SelectFirst<bbCALIBRATION>(p);
        }
    }

}
