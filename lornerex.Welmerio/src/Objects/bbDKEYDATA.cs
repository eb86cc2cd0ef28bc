using System;
using System.ComponentModel;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Libs.DataModel;
using System.IO;
using lornerex.Welmerio.Digitach.CardII;
using System.Security.Cryptography;

namespace lornerex.Welmerio.Objects
{
	/// <summary>
	/// File containing a download data to database. It concerns driver's card or journey control record.
	/// </summary>
	[bbDBTable("DKEYDATA"), bbDBUpperExport]
	public partial class bbDKEYDATA : bbTABLE_BASE, IbbDBIIImportable, IbbDBIIIntervalExportable, IComparable<bbDKEYDATA>
	{
		public override string ToString()
		{
			// Gives "start–end, type" using the derived CAS_OD and CAS_DO, so a record without
			// stored bounds shows its download date window.
			return CAS_OD.ToShortDateString() + STR_INTERVAL_SEPARATOR + CAS_DO.ToShortDateString() + STR_SEPARATOR + TYP_STR;
		}

		/// <summary>
		/// Finds a record with the same hash in the same check and group
		/// </summary>
		public object AllreadyExists(bbDBCommander cmd)
		{
			// A duplicate means the same hash within the same check and the same group. The same
			// file imported under another check, or into another group, is not treated as
			// existing.
			bbDBSelectParams p = new bbDBSelectParams(false, true);
			p.Condition.AndEquals(HASH_FLD, HASH);
			p.Condition.AndEqualsRef(ID_KONTROLA_FLD, ID_KONTROLA);
			p.Condition.AndEqualsRef(ID_WEBGROUP_FLD, ID_WEBGROUP);
			return cmd.SelectFirst<bbDKEYDATA>(p);
		}

		/// <summary>
		/// Records for export from the interval, not bound to a check
		/// </summary>
		public object[] ExportSelectInterval(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData, int maxRows)
		{
			// The CAS_OD and CAS_DO parameters shadow the properties of the same name. The window
			// is open at the start and closed at the end, (CAS_OD, CAS_DO], and it applies to the
			// stored CAS_DO column. Only records not bound to a check (ID_KONTROLA = 0) are
			// exported.
			bbDBSelectParams p = new bbDBSelectParams(false, false);
			p.Condition.AndEqualsRef(ID_KONTROLA_FLD, 0);
			// Passing TYP_NULL as the mark disables the mark filter. Any other value skips records
			// that already carry that mark.
			if (EXPORTMARK != TYP_NULL)
			{
				p.Condition.AndNotEquals(EXPORTMARK_FLD, EXPORTMARK);
			}
			p.Condition.AndGreater(CAS_DO_FLD, CAS_OD);
			p.Condition.AndLowerEquals(CAS_DO_FLD, CAS_DO);
			return cmd.Select<bbDKEYDATA>(p, maxRows);
		}

		/// <summary>
		/// Count of records for export from the interval, not bound to a check
		/// </summary>
		public long GetCount(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData)
		{
			// These conditions must stay identical to ExportSelectInterval, or the count will not
			// match the rows exported.
			bbDBSQLCondition c = new bbDBSQLCondition();
			c.AndEqualsRef(ID_KONTROLA_FLD, 0);
			if (EXPORTMARK != TYP_NULL)
			{
				c.AndNotEquals(EXPORTMARK_FLD, EXPORTMARK);
			}
			c.AndGreater(CAS_DO_FLD, CAS_OD);
			c.AndLowerEquals(CAS_DO_FLD, CAS_DO);
			return cmd.SelectCount(this, c).AsLong;
		}

		long m_ID_DKEYDATA;
		/// <summary>
		/// ID for bbDKEYDATA
		/// </summary>
		[bbDBFieldIdentity]
		[Category("ID")]
		public long ID_DKEYDATA
		{
			get { return m_ID_DKEYDATA; }
			set { m_ID_DKEYDATA = value; }
		}

		long m_ID_VOZIDLA;
		/// <summary>
		/// ID for vehicle
		/// </summary>
		[bbDBFieldReference("VOZIDLA", "", "ID_VOZIDLA", "FK_DKEYDATA_VOZIDLA", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
		[bbDMCaption("Vozidlo")]
		[bbDMMeasureValue("0123456789012345")]
		[bbDMReference(typeof(bbVOZIDLO), "ID_VOZIDLA")]
		[Category("ID")]
		public long ID_VOZIDLA
		{
			get { return m_ID_VOZIDLA; }
			set { m_ID_VOZIDLA = value; }
		}

		long m_ID_UZIVATEL;
		/// <summary>
		/// ID for user
		/// </summary>
		[bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_DKEYDATA_UZIVATEL", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
		[Category("ID")]
		public long ID_UZIVATEL
		{
			get { return m_ID_UZIVATEL; }
			set { m_ID_UZIVATEL = value; }
		}

		long m_ID_KONTROLA;
		/// <summary>
		/// ID for <see cref="bbKONTROLA"/>
		/// </summary>
		[bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_DKEYDATA_KONTROLA", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
		[Category("ID")]
		public long ID_KONTROLA
		{
			get { return m_ID_KONTROLA; }
			set { m_ID_KONTROLA = value; }
		}

		long m_ID_KKARTY;
		/// <summary>
		/// ID for <see cref="bbKKARTY"/>
		/// </summary>
		[bbDBFieldReference("KKARTY", "", "ID_KKARTY", "FK_DKEYDATA_KKARTY", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
		[Category("ID")]
		public long ID_KKARTY
		{
			get { return m_ID_KKARTY; }
			set { m_ID_KKARTY = value; }
		}

		long m_ID_RIDICI;
		/// <summary>
		/// ID for <see cref="bbRIDIC"/>
		/// </summary>
		[bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_DKEYDATA_RIDICI", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.None)]
		[bbDMCaption("Řidič")]
		[bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
		[bbDMReference(typeof(bbRIDIC), "ID_RIDICI")]
		[Category("ID")]
		public long ID_RIDICI
		{
			get { return m_ID_RIDICI; }
			set { m_ID_RIDICI = value; }
		}

		long m_ID_FIRMY;
		/// <summary>
		/// ID for <see cref="bbFIRMA"/>
		/// </summary>
		[bbDMCaption("Firma")]
		[bbDMReference(typeof(bbFIRMA), "ID_FIRMY")]
		[bbDMMeasureValue("Tohle je velmi dlouhy nazev firmy")]
		[bbDBFieldReference("FIRMY", "", "ID_FIRMY", "FK_DKEYDATA_FIRMY", bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.RemoveRecord)]
		[Category("ID")]
		public long ID_FIRMY
		{
			get { return m_ID_FIRMY; }
			set { m_ID_FIRMY = value; }
		}

		long m_ID_WEBGROUP;
		/// <summary>
		/// ID for <see cref="bbWEBGROUP"/>
		/// </summary>
		[bbDBFieldReference("WEBGROUP", "", "ID_WEBGROUP", "FK_DKEYDATA_WEBGROUP", bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
		[Category("ID")]
		[bbDMEnableNull(false)]
		public long ID_WEBGROUP
		{
			get { return m_ID_WEBGROUP; }
			set { m_ID_WEBGROUP = value; }
		}

		DateTime m_CAS = DateTime.MinValue;
		/// <summary>
		///Card download datetime
		/// </summary>
		[bbDBFieldValue(true)]
		[bbDMCaption("Čas")]
		[bbDMMeasureValue("11.1.1978 15:20")]
		[bbDMFormat("dd.MM.yy HH:mm")]
		[bbDMLocalizeDateTime(true)]
		[Category("Main")]
		public DateTime CAS
		{
			get { return m_CAS; }
			set { m_CAS = value; }
		}

		string m_FILENAME = string.Empty;
		/// <summary>
		/// Data file name
		/// </summary>
		[bbDBFieldValue(128, bbDBStringType.STRING, true)]
		[bbDMCaption("Datový soubor")]
		[bbDMMeasureValue("C_20110505_1823_a_Dvorsky_0000000000I3E0.DDD")]
		[bbDMValueSizeAttibute(128)]
		[Category("Main")]
		public string FILENAME
		{
			get { return m_FILENAME; }
			set { m_FILENAME = value; }
		}

		DateTime m_DOWNLOADDATE = DateTime.MinValue;
		/// <summary>
		/// Download to Welmerio datetime
		/// </summary>
		[bbDBFieldValue(true)]
		[bbDMCaption("Čas staženi")]
		[bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
		[bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
		[bbDMLocalizeDateTime(true)]
		[Category("Main")]
		public DateTime DOWNLOADDATE
		{
			get { return m_DOWNLOADDATE; }
			set { m_DOWNLOADDATE = value; }
		}

		DateTime m_CAS_OD = DateTime.MinValue;
		/// <summary>
		/// Date time start of time interval
		/// </summary>
		[bbDBFieldValue(true)]
		[bbDMCaption("Čas od")]
		[bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
		[bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
		[bbDMLocalizeDateTime(true)]
		[Category("Main")]
		public DateTime CAS_OD
		{
			get
			{
				// With no start stored, the interval is derived from DOWNLOADDATE. A download made
				// on day D reports D − 20 here and D + 1 from CAS_DO, a 21-day window. With
				// neither value set, the result stays DateTime.MinValue.
				if (m_CAS_OD == DateTime.MinValue)
				{
					if (DOWNLOADDATE != DateTime.MinValue)
					{
						return DOWNLOADDATE.AddDays(-20);
					}
					else
						return DateTime.MinValue;
				}
				else
					return m_CAS_OD;
			}
			set { m_CAS_OD = value; }
		}

		DateTime m_CAS_DO = DateTime.MinValue;
		/// <summary>
		/// Date time close of time interval
		/// </summary>
		[bbDBFieldValue(true)]
		[bbDMCaption("Čas do")]
		[bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
		[bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
		[bbDMLocalizeDateTime(true)]
		[Category("Main")]
		public DateTime CAS_DO
		{
			get
			{
				// The counterpart of the CAS_OD fallback: the stored value wins, and otherwise the
				// result is DOWNLOADDATE + 1 day. Queries on CAS_DO_FLD read the stored column,
				// not this derived value.
				if (m_CAS_DO == DateTime.MinValue)
				{
					if (DOWNLOADDATE != DateTime.MinValue)
					{
						return DOWNLOADDATE.AddDays(1);
					}
					else
						return DateTime.MinValue;
				}
				else
					return m_CAS_DO;
			}
			set { m_CAS_DO = value; }
		}

		byte[] m_DATA;
		/// <summary>
		/// Compressed datafile <br/>
		/// This file contains original downloaded binnary data from the card
		/// </summary>
		[bbDBFieldValue(true)]
		[Category("Main")]
		public byte[] FILEDATA
		{
			get { return m_DATA; }
			set { m_DATA = value; }
		}

		string m_TYP = string.Empty;
		/// <summary>
		/// Datafile type, see <see cref="TYP_STR_STAT"/>
		/// </summary>
		[bbDBFieldValue(1, bbDBStringType.CHAR_ASCII, false)]
		[bbDMDKeyDataTypCombo]
		[Category("Main")]
		public string TYP
		{
			get { return m_TYP; }
			set { m_TYP = value; }
		}

		string m_PACKED = STAV_NKONTROLOVANO;
		/// <summary>
		/// Indicates if the data  (<see cref="bbDKEYDATA.FILEDATA"/>) is compressed
		/// </summary>
		[bbDBFieldValue(1, bbDBStringType.CHAR_ASCII, true)]
		[Category("Main")]
		public string PACKED
		{
			get { return m_PACKED; }
			set { m_PACKED = value; }
		}

		double m_ERR_KOEF;
		/// <summary>
		/// Error rate of driver's activities
		/// </summary>
		[bbDBFieldValue(true)]
		[Category("Main")]
		[bbDMCaption("Koeficient chyby")]
		[bbDMMeasureValue("0000000")]
		public double ERR_KOEF
		{
			get { return m_ERR_KOEF; }
			set { m_ERR_KOEF = value; }
		}

		int m_DAY;
		/// <summary>
		/// Count of activities (days)
		/// </summary>
		[bbDBFieldValue(true)]
		[Category("Main")]
		[bbDMCaption("Zkontrolovaných dní")]
		[bbDMMeasureValue("0000000")]
		public int ZDNI
		{
			get { return m_DAY; }
			set { m_DAY = value; }
		}

		int m_ERR_POC;
		/// <summary>
		/// Count of wrong activities
		/// </summary>
		[bbDBFieldValue(true)]
		[Category("Main")]
		[bbDMCaption("Počet porušení")]
		[bbDMMeasureValue("0000000")]
		public int POCPOR
		{
			get { return m_ERR_POC; }
			set { m_ERR_POC = value; }
		}

		string m_STAV_KONTROLY = STAV_NKONTROLOVANO;
		/// <summary>
		/// State of check: not checked, check in progress or checked
		/// </summary>
		[bbDBFieldValue(1, bbDBStringType.CHAR_ASCII, true)]
		[Category("Main")]
		[bbDMCaption("Stav kontroly")]
		[bbDMMeasureValue("Nekontrolovano")]
		public string STAV_KONTROLY
		{
			get { return m_STAV_KONTROLY; }
			set { m_STAV_KONTROLY = value; }
		}

		string m_HASH = STR_NONE;
		/// <summary>
		/// Hash of binnary data
		/// </summary>
		[bbDBFieldValue(32, bbDBStringType.STRING, true)]
		[Category("Main")]
		public string HASH
		{
			get { return m_HASH; }
			set { m_HASH = value; }
		}

		string m_DSID = STR_NONE;
		/// <summary>
		/// Identifikátor datového souboru
		/// </summary>
		[bbDBFieldValue(20, bbDBStringType.STRING_ASCII, true)]
		[Category("Main")]
		public string DSID
		{
			get { return m_DSID; }
			set { m_DSID = value; }
		}

		/// <summary>
		/// Strings representation of TYP
		/// </summary>
		public static string TYP_STR_STAT(string value)
		{
			// An unknown type code gives ERROR_REZ instead of throwing, so the list always
			// displays something.
			if (value == TYP_KEY)
				return bbDKEYDATA_LNG.strTypCard;
			if (value == TYP_OZ)
				return bbDKEYDATA_LNG.strTypDownLoadKey;
			if (value == TYP_TACHO)
				return bbDKEYDATA_LNG.strTypKKarta;

			return ERROR_REZ;
		}

		/// <summary>
		/// Strings representation of TYP
		/// </summary>
		[Category("Main")]
		[bbDMCaption("Typ")]
		[bbDMMeasureValue("Staženo pomocí klíče")]
		public string TYP_STR
		{
			get { return TYP_STR_STAT(TYP); }
		}

		/// <summary>
		/// Image of the data type (<see cref="bbDKEYDATA.TYP"/>)
		/// </summary>
		public System.Drawing.Image TYP_ICO
		{
			get
			{
				if (TYP == bbDKEYDATA.TYP_KEY)
				{
					return lornerex.Welmerio.Objects.Properties.Resources.IcoDataOZ;
				}
				else if (TYP == bbDKEYDATA.TYP_OZ)
				{
					return lornerex.Welmerio.Objects.Properties.Resources.IcoDataKey;
				}
				return null;
			}
		}

		/// <summary>
		/// Strings representation of STAV_KONTROLY
		/// </summary>
		public static string STR_STAV_KONTROLY_STAT(string value)
		{
			// Unknown states map to ERROR_REZ, the same as unknown types.
			if (value == STAV_NKONTROLOVANO)
				return bbDKEYDATA_LNG.strNekontrolovano;
			if (value == STAV_KONTROLA_PROBIHA)
				return bbDKEYDATA_LNG.strRozpracovano;
			if (value == STAV_KONTROLOVANO)
				return bbDKEYDATA_LNG.strZkontrolovano;
			return ERROR_REZ;
		}

		/// <summary>
		/// Strings representation of STAV_KONTROLY
		/// </summary>
		[Category("Main")]
		[bbDMCaption("Stav kontroly")]
		[bbDMMeasureValue("Nekontrolovano")]
		public string STR_STAV_KONTROLY
		{
			get { return STR_STAV_KONTROLY_STAT(STAV_KONTROLY); }
		}

		/// <summary>
		/// Description of file,  it could be driver's name or vehicle registration number as the TYP indicates.
		/// </summary>
		[Category("Main")]
		[bbDMCaption("Popis")]
		[bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
		public string STR_DKEYDATA
		{
			get
			{
				// Card downloads show the driver and vehicle downloads show the registration. Any
				// other type gives null, so display code must accept null.
				if (this.TYP == bbDKEYDATA.TYP_KEY)
					return STR_RIDIC;
				else if (this.TYP == bbDKEYDATA.TYP_OZ)
					return VOZ_SPZ;
				else
					return null;
			}
		}


		string m_STR_FIRMA = string.Empty;
		/// <summary>
		/// Name of <see cref="bbVOZIDLO"/> 's <see cref="bbFIRMA"/>
		/// </summary>
		[bbDBJoinedField("FIRMY", "NAZEV")]
		[bbDMCaption("Firma")]
		[bbDMMeasureValue("Hubertova prvni dopravni s.r.o.")]
		[Category("ID")]
		public string STR_FIRMA
		{
			get { return m_STR_FIRMA; }
			set { m_STR_FIRMA = value; }
		}

		string m_RIDIC_JMENO = string.Empty;
		[bbDBJoinedField("RIDICI", "JMENO")]
		public string RIDIC_JMENO
		{
			get { return m_RIDIC_JMENO; }
			set { m_RIDIC_JMENO = value; }
		}

		string m_RIDIC_PRIJMENI = string.Empty;
		[bbDBJoinedField("RIDICI", "PRIJMENI")]
		public string RIDIC_PRIJMENI
		{
			get { return m_RIDIC_PRIJMENI; }
			set { m_RIDIC_PRIJMENI = value; }
		}

		string m_RIDIC_PRIPIS = string.Empty;
		[bbDBJoinedField("RIDICI", "PRIPIS")]
		public string RIDIC_PRIPIS
		{
			get { return m_RIDIC_PRIPIS; }
			set { m_RIDIC_PRIPIS = value; }
		}

		/// <summary>
		/// Name of <see cref="bbRIDIC"/> a <see cref="bbKKARTY"/>
		/// </summary>
		[bbDMCaption("Řidič")]
		[bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
		[Category("Main")]
		public string STR_RIDIC
		{
			// Built from the joined RIDICI columns, so it is filled only when the record was
			// loaded with joins.
			get { return this.m_RIDIC_PRIJMENI + STR_SEPARATOR + this.m_RIDIC_JMENO + STR_SEPARATOR + this.m_RIDIC_PRIPIS; }
			set { m_RIDIC_PRIJMENI = value; }
		}

		string m_UZIVATEL_JMENO = string.Empty;
		[bbDBJoinedField("UZIVATEL", "JMENO")]
		public string UZIVATEL_JMENO
		{
			get { return m_UZIVATEL_JMENO; }
			set { m_UZIVATEL_JMENO = value; }
		}

		string m_UZIVATEL_PRIJMENI = string.Empty;
		[bbDBJoinedField("UZIVATEL", "PRIJMENI")]
		public string UZIVATEL_PRIJMENI
		{
			get { return m_UZIVATEL_PRIJMENI; }
			set { m_UZIVATEL_PRIJMENI = value; }
		}

		string m_UZIVATEL_PRIPIS = string.Empty;
		[bbDBJoinedField("UZIVATEL", "PRIPIS")]
		public string UZIVATEL_PRIPIS
		{
			get { return m_UZIVATEL_PRIPIS; }
			set { m_UZIVATEL_PRIPIS = value; }
		}

		/// <summary>
		/// Name of <see cref="bbVOZIDLO"/>'s <see cref="bbUZIVATEL"/>
		/// </summary>
		[bbDMCaption("Uživatel")]
		[bbDMMeasureValue("Josef Visarionovic Stalin ml.")]
		[Category("Main")]
		public string STR_UZIVATEL
		{
			// Built from the joined UZIVATEL columns, like STR_RIDIC.
			get { return this.m_UZIVATEL_PRIJMENI + STR_SEPARATOR + this.m_UZIVATEL_JMENO + STR_SEPARATOR + this.m_UZIVATEL_PRIPIS; }
			set { m_UZIVATEL_PRIJMENI = value; }
		}

		string m_VOZ_SPZ = string.Empty;
		string m_STR_VOZIDLO = string.Empty;
		/// <summary>
		/// <see cref="bbVOZIDLO.SPZ"/>
		/// </summary>
		[bbDMCaption("RZ")]
		[bbDMMeasureValue("0123456789012345")]
		[bbDBJoinedField("VOZIDLA", "SPZ")]
		[Category("Vozidlo")]
		public string STR_VOZIDLO
		{
			get { return m_STR_VOZIDLO; }
			set { m_STR_VOZIDLO = value; }
		}

		/// <summary>
		/// <see cref="bbVOZIDLO.SPZ"/>
		/// </summary>
		[bbDMCaption("RZ")]
		[bbDMMeasureValue("0123456789012345")]
		[bbDBJoinedField("VOZIDLA", "SPZ")]
		[Category("Vozidlo")]
		public string VOZ_SPZ
		{
			// Joined from the same VOZIDLA.SPZ column as STR_VOZIDLO. STR_DKEYDATA reads this one.
			get { return m_VOZ_SPZ; }
			set { m_VOZ_SPZ = value; }
		}

		string m_VOZ_DRUH = string.Empty;
		/// <summary>
		/// <see cref="bbVOZIDLO.DRUH"/>
		/// </summary>
		[bbDMCaption("Druh")]
		[bbDMMeasureValue("0123456")]
		[bbDBJoinedField("VOZIDLA", "DRUH")]
		[Category("Vozidlo")]
		public string VOZ_DRUH
		{
			get { return m_VOZ_DRUH; }
			set { m_VOZ_DRUH = value; }
		}

		string m_VOZ_TYP = string.Empty;
		/// <summary>
		/// <see cref="bbVOZIDLO.TYP"/>
		/// </summary>
		[bbDMCaption("Typ")]
		[bbDMMeasureValue("typ vozidla 3456")]
		[bbDBJoinedField("VOZIDLA", "TYP")]
		[Category("Vozidlo")]
		public string VOZ_TYP
		{
			get { return m_VOZ_TYP; }
			set { m_VOZ_TYP = value; }
		}

		int m_VOZ_ROKVYR;
		/// <summary>
		/// <see cref="bbVOZIDLO.ROKVYR"/>
		/// </summary>
		[bbDMCaption("Rok výroby")]
		[bbDMMeasureValue("#####")]
		[bbDBJoinedField("VOZIDLA", "ROKVYR")]
		[Category("Vozidlo")]
		public int VOZ_ROKVYR
		{
			get { return m_VOZ_ROKVYR; }
			set { m_VOZ_ROKVYR = value; }
		}

		int m_VOZ_HMOTNOST;
		/// <summary>
		/// <see cref="bbVOZIDLO.HMOTNOST"/>
		/// </summary>
		[bbDMCaption("Hmotnost")]
		[bbDMMeasureValue("#####")]
		[bbDMUnits("kg")]
		[bbDBJoinedField("VOZIDLA", "HMOTNOST")]
		[Category("Vozidlo")]
		public int VOZ_HMOTNOST
		{
			get { return m_VOZ_HMOTNOST; }
			set { m_VOZ_HMOTNOST = value; }
		}

		/// <summary>
		/// Get max id
		/// </summary>
		internal static long GetMaxId(bbDBCommander cmd)
		{
			try
			{
				// An empty table, a null maximum or any database error all give 0. A result of 0
				// therefore does not prove the table is empty.
				return System.Convert.ToInt64(cmd.SelectMax(new bbDKEYDATA(), bbDKEYDATA.ID_FLD, null));
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Instance of the class <see cref="bbDKEYDATA"/> after loading data from database.
		/// </summary>
		public static bbDKEYDATA LoadByID(bbDBCommander cmd, long ID_DKEYDATA, bool blobs)
		{
			bbDBSelectParams p = new bbDBSelectParams(blobs, true);
			p.Condition.AndEqualsRef(ID_FLD, ID_DKEYDATA);
			object obj = cmd.SelectFirst<bbDKEYDATA>(p);
			return (bbDKEYDATA)obj;
		}

		/// <summary>
		/// Load of class <see cref="bbDKEYDATA"/> instances from database
		/// </summary>
		/// <param name="info"><see cref="bbDBAppInfo"/></param>
		/// <param name="ID_WEBGROUP">Search the data downloaded by connected group</param>
		/// <param name="CAS_OD">Search the data downloaded from the interval <see cref="CAS_OD"/> .. <see cref="CAS_DO"/></param>
		/// <param name="CAS_DO">Search the data downloaded from the interval <see cref="CAS_OD"/> .. <see cref="CAS_DO"/></param>
		/// <param name="ID_RIDICI">Search the data with driver</param>
		/// <param name="ID_VOZIDLA">Search the data downloaded from vehicle</param>
		/// <param name="ID_KONTROLA">Search the data downloaded throw the check</param>
		/// <param name="TYP">Search the downloaded data by type</param>
		/// <param name="VsechnyKontroly">If true then the <paramref name="ID_KONTROLA"/> is used only if is larger then 0</param>
		public static bbDKEYDATA[] Load(bbDBCommander cmd, bbDBAppInfo info, long ID_WEBGROUP, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI, long ID_VOZIDLA, long ID_KONTROLA, string TYP, bool VsechnyKontroly)
		{
			bbDBSelectParams p = new bbDBSelectParams(false, true);
			p.Condition.AndEqualsRef(ID_WEBGROUP_FLD, ID_WEBGROUP);
			// When VsechnyKontroly is true, an ID_KONTROLA of 0 or less means any check. When it
			// is false, the value is always applied, so 0 returns only records not bound to a
			// check.
			if (VsechnyKontroly)
			{
				if (ID_KONTROLA > 0)
				{
					p.Condition.AndEqualsRef(ID_KONTROLA_FLD, ID_KONTROLA);
				}
			}
			else
			{
				p.Condition.AndEqualsRef(ID_KONTROLA_FLD, ID_KONTROLA);
			}
			if (ID_RIDICI > 0)
			{
				p.Condition.AndEqualsRef(ID_RIDICI_FLD, ID_RIDICI);
			}
			if (ID_VOZIDLA > 0)
			{
				p.Condition.AndEqualsRef(ID_VOZIDLA_FLD, ID_VOZIDLA);
			}
			// Only CAS_OD decides whether the interval applies; CAS_DO is passed as given. The
			// overload below requires both bounds to be set.
			if (CAS_OD > DateTime.MinValue)
			{
				p.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(CAS_OD_FLD, CAS_OD, CAS_DO_FLD, CAS_DO));
			}
			// An empty TYP means all types.
			if (TYP != string.Empty)
			{
				p.Condition.AndEquals(TYP_FLD, TYP);
			}
			// Without the right to all drivers, a record is visible only if it has no driver
			// (ID_RIDICI = 0) or its driver belongs to the user's group. The vehicle rule below
			// works the same way, and the two restrictions combine with AND.
			if (!bbPRAVA.PravoNaVsechnyRidice(info))
			{
				bbDBSQLCondition c = new bbDBSQLCondition();
				c.AndEqualsRef(TableName, ID_RIDICI_FLD, 0);
				c.OrIn(TableName, ID_RIDICI_FLD, bbSKUPINA_RIDICI.SubselectID_RIDICI(info.Skupina.ID_SKUPINA));
				p.Condition.AndCondition(c);
			}
			if (!bbPRAVA.PravoNaVsechnaVozidla(info))
			{
				bbDBSQLCondition c = new bbDBSQLCondition();
				c.AndEqualsRef(TableName, ID_VOZIDLA_FLD, 0);
				c.OrIn(TableName, ID_VOZIDLA_FLD, bbSKUPINA_VOZIDLA.SubselectID_VOZIDLA(info.Skupina.ID_SKUPINA));
				p.Condition.AndCondition(c);
			}
			return cmd.Select<bbDKEYDATA>(p, -1);
		}

		/// <summary>
		/// Load of class <see cref="bbDKEYDATA"/> instances from database
		/// </summary>
		/// <param name="ID_WEBGROUP">Search the data downloaded by connected group</param>
		/// <param name="CAS_OD">Search the data downloaded from the interval <see cref="CAS_OD"/> .. <see cref="CAS_DO"/></param>
		/// <param name="CAS_DO">Search the data downloaded from the interval <see cref="CAS_OD"/> .. <see cref="CAS_DO"/></param>
		/// <param name="ID_RIDICI">Search the data with driver</param>
		/// <param name="ID_VOZIDLA">Search the data downloaded from vehicle</param>
		/// <param name="TYP">Search the downloaded data by type</param>
		/// <param name="maxrows">Maximum count of loaded rows</param>
		public static bbDKEYDATA[] Load(bbDBCommander cmd, long ID_WEBGROUP, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI, long ID_VOZIDLA, string TYP, int maxrows)
		{
			bbDBSelectParams p = new bbDBSelectParams(false, true);
			p.Condition.AndEqualsRef(ID_WEBGROUP_FLD, ID_WEBGROUP);
			if (ID_RIDICI > 0)
			{
				p.Condition.AndEqualsRef(ID_RIDICI_FLD, ID_RIDICI);
			}
			if (ID_VOZIDLA > 0)
			{
				p.Condition.AndEqualsRef(ID_VOZIDLA_FLD, ID_VOZIDLA);
			}
			if (CAS_OD > DateTime.MinValue && CAS_DO > DateTime.MinValue)
			{
				p.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(CAS_OD_FLD, CAS_OD, CAS_DO_FLD, CAS_DO));
			}
			if (TYP != string.Empty)
			{
				p.Condition.AndEquals(TYP_FLD, TYP);
			}
			p.Order.Add(new bbDBSQLOrderItem(CAS_FLD, false, true));
			return cmd.Select<bbDKEYDATA>(p, maxrows);
		}

		/// <summary>
		/// Load of class <see cref="bbDKEYDATA"/> for export
		/// </summary>
		/// <param name="ID_WEBGROUP">Search the data downloaded by group</param>
		/// <param name="CAS_OD">primary search direction</param>
		/// <param name="CAS_DO">primary search direction</param>
		public static bbDKEYDATA[] LoadExport(bbDBCommander cmd, long ID_WEBGROUP, DateTime CAS_OD, DateTime CAS_DO)
		{
			// Unlike ExportSelectInterval, this filters on DOWNLOADDATE with a window closed at
			// the start and open at the end, [CAS_OD, CAS_DO). It is also limited to one group and
			// to records not bound to a check.
			bbDBSelectParams p = new bbDBSelectParams(false, true);
			p.Condition.AndEqualsRef(ID_WEBGROUP_FLD, ID_WEBGROUP);
			p.Condition.AndEqualsRef(ID_KONTROLA_FLD, 0);
			p.Condition.AndGreaterEquals(DOWNLOADDATE_FLD, CAS_OD);
			p.Condition.AndLower(DOWNLOADDATE_FLD, CAS_DO);
			return cmd.Select<bbDKEYDATA>(p, -1);
		}


		/// <summary>
		/// Physical delete of the record from database <br />
		/// No file delete
		/// </summary>
		public virtual void Delete(bbDBCommander cmd, bool Cascade)
		{
			cmd.DeleteCascade(this);
		}

		/// <summary>
		/// Update binary data. Update record by <see cref="bbDKEYDATA.ID_DKEYDATA"/>
		/// </summary>
		/// <param name="data">Compressed binary data, save to <see cref="bbDKEYDATA.FILEDATA"/></param>
		public void SetDataFile(bbDBCommander cmd, byte[] data)
		{
			// Writes only the FILEDATA column of the row with this ID. The FILEDATA property of
			// this instance keeps its old bytes, so CalculateHash and GetImportII() do not see the
			// new data.
			cmd.Update<bbDKEYDATA>(this.ID_DKEYDATA, FILEDATA_FLD, data, bbDBUpdateMode.Ignore);
		}

		/// <summary>
		/// Get compressed binary data from database
		/// </summary>
		/// <returns>Binary data</returns>
		public byte[] GetDataFile(bbDBCommander cmd)
		{
			// Always reads from the database, whatever this instance holds in FILEDATA.
			var o = cmd.SelectField<bbDKEYDATA>(this.ID_DKEYDATA, FILEDATA_FLD);
			return o.AsByteArray;
		}

		/// <summary>
		/// Hashcode according to the data  
		/// </summary>
		/// <returns>Hashcode</returns>
		public string CalculateHash()
		{
			// A missing or empty file gives the HASH_CANCEL marker, and a hashing failure gives
			// HASH_NAN. Neither case throws, so callers must compare against these markers rather
			// than catch.
			if (FILEDATA == null || FILEDATA.Length == 0)
				return HASH_CANCEL;

			try
			{
				// HASH is 32 wide. A SHA-1 digest is 20 bytes, and Base64 turns that into 28
				// characters (4 × ceil(20/3)), so it fits. The hash covers the bytes held in
				// FILEDATA, so those bytes must be loaded before calling.
				using (var csp = new SHA1CryptoServiceProvider())
				{
					return Convert.ToBase64String(csp.ComputeHash(FILEDATA));
				}
			}
			catch
			{
				return HASH_NAN;
			}
		}

		/// <summary>
		/// Calculate error rate and save to <see cref="bbDKEYDATA.ERR_KOEF"/> and <see cref="bbDKEYDATA.POCPOR"/>
		/// </summary>
		/// <remarks>File must be imported.</remarks>
		public void UpdateCardDataRating(bbDBCommander cmd)
		{
			bbDataIVRidic d = new bbDataIVRidic();
			// This parses the FILEDATA held in this instance through GetImportII(), so the blob
			// must already be in memory. The rating is evaluated in the scope of this record's
			// check and group.
			d.Load(cmd, GetImportII(), ID_KONTROLA, ID_WEBGROUP);

			this.POCPOR = d.Aetr.ErrorCount();
			this.ZDNI = d.Aetr.DaysTested;
			this.ERR_KOEF = d.Aetr.ErrorKoef;

			// Writes the whole record, not only the three rating fields.
			cmd.Update(this, true, bbDBUpdateMode.Ignore);
		}

		/// <summary>
		/// Calculate and reload vehicle data <see cref="bbDKEYDATA.POCPOR"/>
		/// </summary>
		public static void UpdateCardDataRating(bbDBCommander cmd, long ID_DKEYDATA)
		{
			bbDKEYDATA crd = LoadByID(cmd, ID_DKEYDATA, true);

			// Throws when no record has this ID, instead of returning silently.
			if (crd == null)
				throw new Exception(ERR_RECOERR_LOAD);

			crd.UpdateCardDataRating(cmd);
		}

		/// <summary>
		/// Get vehicle ID from file, save ID to record and to database
		/// </summary>
		/// <returns>ID of vehicle</returns>
		public string GetOrUpdateDSID(bbDBCommander cmd = null)
		{
			if (DSID != null && DSID.Trim() != string.Empty && DSID != STR_NONE)
				return this.DSID;

			bbDigitachImportII d = null;
			// The in-memory file is preferred. Without it, the blob is read from the database
			// through cmd. With neither, the ERR_FLDATA marker is returned in place of an ID.
			if (FILEDATA != null)
				d = GetImportII();
			else if (cmd != null)
				d = GetImportII(cmd);
			else
				return ERR_FLDATA;

			DSID = d.Zdroj.GetDSID();

			// The value is written to the database only when it is real (not null, not TYP_NULL)
			// and a commander was given. Otherwise it stays on this instance only.
			if (DSID != null && DSID != TYP_NULL && cmd != null)
				cmd.Update(this, DSID_FLD, bbDBUpdateMode.Ignore);
			return DSID;
		}

		#region Load

		/// <summary>
		/// Vrátí všechna stahování řidičské karty daného řidiče z daného intervalu v rámci kontroly.
		/// Načítají se pouze datové soubory určené typem TYP_KEY.<br />
		/// </summary>
		public static bbDKEYDATA[] LoadRidicKarty(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA, DateTime CAS_OD, DateTime CAS_DO)
		{
			// Blobs are loaded, so the results can be parsed without another trip to the database.
			bbDBSelectParams cond = new bbDBSelectParams(true, true);
			cond.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(CAS_OD_FLD, CAS_OD, CAS_DO_FLD, CAS_DO));
			cond.Condition.AndEqualsRef(ID_KONTROLA_FLD, ID_KONTROLA);
			cond.Condition.AndEqualsRef(ID_RIDICI_FLD, ID_RIDICI);
			cond.Condition.AndEquals(TYP_FLD, TYP_KEY);
			return cmd.Select<bbDKEYDATA>(cond, -1);
		}

		#endregion

		#region extended methods

		public static long PocetVycteniKaretRidice(bbDBCommander cmd, long ID_RIDICI)
		{
			// Counts card downloads across all checks and groups.
			bbDBSQLCondition c = new bbDBSQLCondition();
			c.AndEqualsRef(ID_RIDICI_FLD, ID_RIDICI);
			c.AndEquals(TYP_FLD, TYP_KEY);
			var o = cmd.SelectCount(new bbDKEYDATA(), c);
			return o.AsLong;
		}

		public static long PocetVycteniVozidla(bbDBCommander cmd, long ID_VOZIDLA)
		{
			// Counts vehicle unit downloads across all checks and groups.
			bbDBSQLCondition c = new bbDBSQLCondition();
			c.AndEqualsRef(ID_VOZIDLA_FLD, ID_VOZIDLA);
			c.AndEquals(TYP_FLD, TYP_OZ);
			var o = cmd.SelectCount(new bbDKEYDATA(), c);
			return o.AsLong;
		}

		public static bbDKEYDATA[] LoadRidicVozidla(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA, DateTime CAS_OD, DateTime CAS_DO)
		{
			bbDBSQLSelect s = new bbDBSQLSelect();
			s.Table.TableName = bbDKEYDATA.VOZIDLA_RIDICI_TABLE;
			s.Table.TableAlias = bbDKEYDATA.SUBSELECT_ALIAS;
			s.Fields.AddField(bbDKEYDATA.VOZIDLA_RIDICI_FIELD);
			s.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(bbDKEYDATA.CAS_OD_FLD, CAS_OD, bbDKEYDATA.CAS_DO_FLD, CAS_DO));
			// A correlated subselect: the linked row must belong to the outer download (same ID
			// under DATA_ALIAS) and name this driver. The interval is applied both here and on the
			// outer query, so only vehicle unit downloads whose driver link falls in the window
			// match.
			s.Condition.AndEqualsRef(bbDKEYDATA.TYP_NULL, bbDKEYDATA.ID_FLD, bbDKEYDATA.DATA_ALIAS, bbDKEYDATA.ID_FLD);
			s.Condition.AndEqualsRef(bbDKEYDATA.TYP_NULL, bbDKEYDATA.ID_RIDICI_FLD, ID_RIDICI);

			bbDBSelectParams cond = new bbDBSelectParams(true, true);
			cond.TableAlias = bbDKEYDATA.DATA_ALIAS;
			cond.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(bbDKEYDATA.CAS_OD_FLD, CAS_OD, bbDKEYDATA.CAS_DO_FLD, CAS_DO));
			cond.Condition.AndExists(s);
			cond.Condition.AndEqualsRef(bbDKEYDATA.ID_KONTROLA_FLD, ID_KONTROLA);
			cond.Condition.AndEquals(bbDKEYDATA.TYP_FLD, bbDKEYDATA.TYP_OZ);
			return cmd.Select<bbDKEYDATA>(cond, -1);
		}
		public static bbDKEYDATA[] LoadVozidla(bbDBCommander cmd, long ID_VOZIDLA, long ID_KONTROLA, DateTime CAS_OD, DateTime CAS_DO)
		{
			bbDBSelectParams cond = new bbDBSelectParams(true, true);
			cond.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(CAS_OD_FLD, CAS_OD, bbDKEYDATA.CAS_DO_FLD, CAS_DO));
			cond.Condition.AndEqualsRef(ID_KONTROLA_FLD, ID_KONTROLA);
			cond.Condition.AndEqualsRef(ID_VOZIDLA_FLD, ID_VOZIDLA);
			cond.Condition.AndEquals(TYP_FLD, TYP_OZ);
			return cmd.Select<bbDKEYDATA>(cond, -1);
		}

		public static bbDKEYDATA[] LoadVozidlaNaKartach(bbDBCommander cmd, long ID_VOZIDLA, long ID_KONTROLA, DateTime CAS_OD, DateTime CAS_DO)
		{
			bbDBSQLSelect s = new bbDBSQLSelect();
			s.Table.TableName = bbDKEYDATA.RIDICI_VOZIDLA_TABLE;
			s.Table.TableAlias = bbDKEYDATA.SUBSELECT_ALIAS;
			s.Fields.AddField(bbDKEYDATA.RIDICI_VOZIDLA_FIELD);
			s.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(bbDKEYDATA.CAS_OD_FLD, CAS_OD, bbDKEYDATA.CAS_DO_FLD, CAS_DO));
			// Mirror of LoadRidicVozidla: card downloads (TYP_KEY) whose linked vehicle row names
			// this vehicle within the interval.
			s.Condition.AndEqualsRef(bbDKEYDATA.TYP_NULL, bbDKEYDATA.ID_FLD, bbDKEYDATA.DATA_ALIAS, bbDKEYDATA.ID_FLD);
			s.Condition.AndEqualsRef(bbDKEYDATA.TYP_NULL, bbDKEYDATA.ID_VOZIDLA_FLD, ID_VOZIDLA);

			bbDBSelectParams cond = new bbDBSelectParams(true, true);
			cond.TableAlias = bbDKEYDATA.DATA_ALIAS;
			cond.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(bbDKEYDATA.CAS_OD_FLD, CAS_OD, bbDKEYDATA.CAS_DO_FLD, CAS_DO));
			cond.Condition.AndExists(s);
			cond.Condition.AndEqualsRef(bbDKEYDATA.ID_KONTROLA_FLD, ID_KONTROLA);
			cond.Condition.AndEquals(bbDKEYDATA.TYP_FLD, bbDKEYDATA.TYP_KEY);
			return cmd.Select<bbDKEYDATA>(cond, -1);
		}

		/// <summary>
		/// Not limited to a check or a group; only the card ID, the interval and TYP_TACHO apply.
		/// </summary>
		public static bbDKEYDATA[] LoadKKarty(bbDBCommander cmd, long ID_KKARTY, DateTime CAS_OD, DateTime CAS_DO)
		{
			bbDBSelectParams cond = new bbDBSelectParams(true, true);
			cond.Condition.AndCondition(bbDBSQLCondition.CreateIntervalCondition(CAS_OD_FLD, CAS_OD, bbDKEYDATA.CAS_DO_FLD, CAS_DO));
			cond.Condition.AndEqualsRef(ID_KKARTY_FLD, ID_KKARTY);
			cond.Condition.AndEquals(TYP_FLD, TYP_TACHO);
			return cmd.Select<bbDKEYDATA>(cond, -1);
		}

		#endregion

		/// <summary>
		/// Get importer class according to downloaded file
		/// </summary>
		public bbDigitachImportII GetImportII()
		{
			bbDigitachImportII t = new bbDigitachImportII();

			// Only TYP_OZ is parsed as vehicle unit data. Every other type, including TYP_TACHO
			// and an empty TYP, goes through the card parser.
			if (this.TYP == TYP_OZ)
				return bbDigitachImportII.FromVehicleData(this.FILEDATA, this.FILENAME);
			else
				return bbDigitachImportII.FromCardData(this.FILEDATA, this.FILENAME);
		}

		/// <summary>
		/// Get importer class according to the file loaded from database
		/// </summary>
		public bbDigitachImportII GetImportII(bbDBCommander cmd)
		{
			byte[] d = GetDataFile(cmd);
			bbDigitachImportII t = new bbDigitachImportII();

			if (this.TYP == TYP_OZ)
				return bbDigitachImportII.FromVehicleData(d, this.FILENAME);
			else
				return bbDigitachImportII.FromCardData(d, this.FILENAME);
		}

		/// <summary>
		/// Save the driver card data<br />
		/// Save the record to the databased according to the downloaded file, 
		/// update errors if necessary<br />
		/// Update information about control and about driver
		/// </summary>
		public static void SaveCardDataIV(bbDBCommander cmd, bbDkeyDataSaveInfo info)
		{
			dtCardII cii;

			// The stream is disposed once parsing ends, so the whole file is parsed here, before
			// the import starts.
			using (MemoryStream ms = new MemoryStream(info.Data))
			{
				cii = dtCardII.LoadFromStream(ms);
			}

			bbDigitachImportII imp = new bbDigitachImportII();
			imp.Load(cii, info.FileName);
			// The record must be saved before the steps below, because the rating reads the stored
			// record and its check.
			bbDKEYDATA card = imp.Save(info.Info, cmd, info.ID_KONTROLA, info.ID_UZIVATEL);
			// Handed back through info so the caller can see which driver the file was matched to.
			info.Ridic = imp.Ridic;

			// An ID_KONTROLA of 0 means the file is not imported under a check, so no driver is
			// linked. Linking is also skipped when the file yields no driver.
			if (info.ID_KONTROLA != 0 && imp.Ridic != null)
			{
				bbKONTROLARIDICI.ZapisAktualizujRidice(cmd, info.ID_KONTROLA, imp.Ridic.DBRidic.ID_RIDICI, info.IntervalKontroly);
				
			}

			if (info.CalculateRating)
			{
				card.UpdateCardDataRating(cmd);
			}
		}

		/// <summary>
		/// Save the vehicle unit data and update information about control and about vehicle
		/// </summary>
		public static void SaveVozidloDataIV(bbDBCommander cmd, bbDkeyDataSaveInfo info)
		{
			ValbevoDDPData d = new ValbevoDDPData();

			using (MemoryStream ms = new MemoryStream(info.Data))
			{
				d.LoadFromStream(ms);
			}

			bbDigitachImportII imp = new bbDigitachImportII();
			imp.Load(d, info.FileName);
			imp.Save(info.Info, cmd, info.ID_KONTROLA, info.ID_UZIVATEL);
			info.Vozidlo = imp.Vozidlo;

			// As with cards, a vehicle is linked only for a real check and a recognised vehicle.
			// No rating is calculated for vehicle unit files.
			if (info.ID_KONTROLA != 0 && imp.Vozidlo != null)
			{
				bbKONTROLAVOZIDLA.ZapisAktualizujVozidlo(cmd, info.ID_KONTROLA, imp.Vozidlo.DBVozidlo.ID_VOZIDLA, info.IntervalKontroly);
			}
		}


		/// <summary>
		/// Save the downloaded file according to its type (card or vehicle).
		/// Throws if the user does not exist or the file type is not recognized.
		/// </summary>
		public static bbDkeyDataType SaveDataIV(bbDBCommander cmd, bbDkeyDataSaveInfo info)
		{
			// The user is checked before the file is parsed, so an unknown user fails without
			// writing anything.
			bbUZIVATEL u = bbUZIVATEL.LoadByID(cmd, info.ID_UZIVATEL);
			if (u == null)
				throw new Exception(ERR_USER);

			dtTachoFileType t;
			t = dtTachoFile.DetectFileType(info.Data);

			if (t == dtTachoFileType.Card)
			{
				SaveCardDataIV(cmd, info);
				return bbDkeyDataType.card;
			}

			if (t == dtTachoFileType.Vehicle)
			{
				SaveVozidloDataIV(cmd, info);
				return bbDkeyDataType.vehicle;
			}

			// Any type other than Card or Vehicle is rejected with ERR_FILE. The returned enum
			// tells the caller which save path ran.
			throw new Exception(ERR_FILE);
		}


		#region IComparable<bbDKEYDATA> Members

		public int CompareTo(bbDKEYDATA other)
		{
			// Negated to sort in descending order: the record whose interval ends latest comes
			// first. Another record ending one day later sorts before this one. other must not be
			// null, because its CAS_DO is read directly.
			return -1 * this.CAS_DO.CompareTo(other.CAS_DO);
		}

		#endregion


	}
}
