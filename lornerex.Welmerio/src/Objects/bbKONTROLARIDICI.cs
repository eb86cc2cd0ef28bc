using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using lornerex.Calc;

namespace lornerex.Welmerio.Objects
{
	[bbDBTable("KONTROLARIDICI")]
	[bbDBUpperExport]
	public partial class bbKONTROLARIDICI : bbTABLE_BASE, IbbDBIIImportable
	{
		public object AllreadyExists(bbDBCommander cmd)
		{
			bbDBSelectParams p = new bbDBSelectParams(false, false);
			p.Condition.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_RIDICI(), ID_RIDICI);
			p.Condition.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_KONTROLA(), ID_KONTROLA);
			return cmd.SelectFirst<bbKONTROLARIDICI>(p);
		}

		public bbKONTROLARIDICI()
		{

		}

		// Identifikační sloupec
		private Int64 _ID_KONTROLARIDICI = new Int64();
		[bbDBFieldIdentity]
		public Int64 ID_KONTROLARIDICI
		{
			get { return _ID_KONTROLARIDICI; }
			set { _ID_KONTROLARIDICI = value; }
		}

		// Identifikace řidiče
		private Int64 _ID_RIDICI = new Int64();
		[bbDBFieldReferenceAttribute("RIDICI", "", "ID_RIDICI", "FK_KRIDICI_RIDICI", DBII.bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
		public Int64 ID_RIDICI
		{
			get { return _ID_RIDICI; }
			set { _ID_RIDICI = value; }
		}

		// ID kontroly
		private Int64 _ID_KONTROLA = new Int64();
		[bbDBFieldReferenceAttribute("KONTROLA", "", "ID_KONTROLA", "FK_KRIDICI_KONTROLA", DBII.bbDBSQLJoinType.LeftJoin, false, bbDBCascadeDeleteMode.None)]
		public Int64 ID_KONTROLA
		{
			get { return _ID_KONTROLA; }
			set { _ID_KONTROLA = value; }
		}

		// OID spolujezdce
		private Int64 _ID_KSPOLUJEZDEC = new Int64();
		[bbDBFieldReferenceAttribute("KONTROLARIDICI", "KSPOLUJEZDEC", "ID_KONTROLARIDICI", "FK_KRIDICI_S_KRIDICI", DBII.bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.SetNull)]
		public Int64 ID_KSPOLUJEZDEC
		{
			get { return _ID_KSPOLUJEZDEC; }
			set { _ID_KSPOLUJEZDEC = value; }
		}

		// OID
		private Int64 _ID_KVOZIDLO = new Int64();
		[bbDBFieldReferenceAttribute("KONTROLAVOZIDLA", "KVOZIDLO", "ID_KONTROLAVOZIDLA", "FK_KRIDICI_KVOZIDLA", DBII.bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.SetNull)]
		public Int64 ID_KVOZIDLO
		{
			get { return _ID_KVOZIDLO; }
			set { _ID_KVOZIDLO = value; }
		}

		// OID
		private Int64 _ID_KPRIVES = new Int64();		
		[bbDBFieldReferenceAttribute("KONTROLAVOZIDLA", "KPRIVES", "ID_KONTROLAVOZIDLA", "FK_KRIDICI_KVOZIDLA_P", DBII.bbDBSQLJoinType.LeftJoin, true, bbDBCascadeDeleteMode.SetNull)]
		public Int64 ID_KPRIVES
		{
			get { return _ID_KPRIVES; }
			set { _ID_KPRIVES = value; }
		}

		private int _POC_POR = new int();
		[bbDBFieldValue(true)]
		[bbDMCaption("Pořadové číslo")]
		public int POC_POR
		{
			get { return _POC_POR; }
			set { _POC_POR = value; }
		}

		private int _ERR_1 = new int();
		[bbDBFieldValue(true)]
		public int ERR_1
		{
			get { return _ERR_1; }
			set { _ERR_1 = value; }
		}

		private int _ERR_2 = new int();
		[bbDBFieldValue(true)]
		public int ERR_2
		{
			get { return _ERR_2; }
			set { _ERR_2 = value; }
		}

		private int _ERR_3 = new int();
		[bbDBFieldValue(true)]
		public int ERR_3
		{
			get { return _ERR_3; }
			set { _ERR_3 = value; }
		}

		private int _ERR_4 = new int();
		[bbDBFieldValue(true)]
		public int ERR_4
		{
			get { return _ERR_4; }
			set { _ERR_4 = value; }
		}

		private int _ERR_5 = new int();
		[bbDBFieldValue(true)]
		public int ERR_5
		{
			get { return _ERR_5; }
			set { _ERR_5 = value; }
		}

		private int _ERR_6 = new int();
		[bbDBFieldValue(true)]
		public int ERR_6
		{
			get { return _ERR_6; }
			set { _ERR_6 = value; }
		}

		private int _ERR_7 = new int();
		[bbDBFieldValue(true)]
		public int ERR_7
		{
			get { return _ERR_7; }
			set { _ERR_7 = value; }
		}

		private int _ZKONTROL_DNU = new int();
		[bbDBFieldValue(true)]
		[bbDMCaption("Počet zkontrolovaných dnů")]
		public int ZKONTROL_DNU
		{
			get { return _ZKONTROL_DNU; }
			set { _ZKONTROL_DNU = value; }
		}

		// Zda se má pro tuto kontrolu ohraniči data jen na tento interval
		private string _TRIM_CONTROL_DATA = bbTRIM_CONTROL_DATAS.PRESNE;
		[bbDBFieldValue(1, DBII.bbDBStringType.STRING_ASCII, true)]
		[Category("Main")]
		public string TRIM_CONTROL_DATA
		{
			get { return _TRIM_CONTROL_DATA; }
			set { _TRIM_CONTROL_DATA = value; }
		}

		private DateTime _CAS = DateTime.MinValue;
		[bbDBFieldValue(true)]
		[bbDMCaption("Čas založení")]
		[bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
		[bbDMEnableNull(false, "1990-01-01")]
		[bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
		[bbDMLocalizeDateTime(true)]
		[Category("Main")]
		public DateTime CAS
		{
			get { return _CAS; }
			set { _CAS = value; }
		}
		private DateTime _CAS_OD = DateTime.MinValue;
		[bbDBFieldValue(true)]
		[bbDMCaption("Čas od")]
		[bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
		[bbDMEnableNull(false, "1990-01-01")]
		[bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
		[bbDMLocalizeDateTime(true)]
		[Category("Main")]
		public DateTime CAS_OD
		{
			get { return _CAS_OD; }
			set { _CAS_OD = value; }
		}

		private DateTime _CAS_DO = DateTime.MinValue;
		[bbDBFieldValue(true)]
		[bbDMCaption("Čas do")]
		[bbDMMeasureValue("dd.MM.yyyy HH:mm")]
		[bbDMFormat("dd.MM.yyyy HH:mm")]
		[bbDMEnableNull(false, "1990-01-01")]
		[bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01", false)]
		[bbDMLocalizeDateTime(true)]
		[Category("Main")]
		public DateTime CAS_DO
		{
			get { return _CAS_DO; }
			set { _CAS_DO = value; }
		}

		// Číslo karty
		private string _CISLOKARTY = "";
		[bbDBFieldValue(32, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Číslo karty(celé)")]
		[bbDMMeasureValue("1234567890123456")]
		[bbDMValueSizeAttibute(32)]
		[Category("Main")]
		public string CISLOKARTY
		{
			get { return _CISLOKARTY; }
			set { _CISLOKARTY = value; }
		}

		// Příjmení fyzické osoby - dokument
		private string _PRIJMENI = "";
		[bbDBFieldValue(35, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Příjmení")]
		[bbDMMeasureValue("Hodnedlouheprijmeni")]
		[bbDMValueSizeAttibute(35)]
		[bbDMEnableNull(false)]
		[Category("Contact")]
		public string PRIJMENI
		{
			get { return _PRIJMENI; }
			set { _PRIJMENI = value; }
		}

		// Jméno fyzické osoby - dokument
		private string _JMENO = "";
		[bbDBFieldValue(35, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Jméno")]
		[bbDMMeasureValue("Dlouhejmeno")]
		[bbDMValueSizeAttibute(35)]
		[Category("Contact")]
		public string JMENO
		{
			get { return _JMENO; }
			set { _JMENO = value; }
		}

		// Přípis před jménem titul
		private string _PRIPIS = "";
		[bbDBFieldValue(10, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Přípis(ml.,st.)")]
		[bbDMMeasureValue("senior")]
		[bbDMValueSizeAttibute(10)]
		[Category("Contact")]
		public string PRIPIS
		{
			get { return _PRIPIS; }
			set { _PRIPIS = value; }
		}

		// Datum narození fyzické osoby - dokument
		private DateTime _DATNAROZ = DateTime.MinValue;
		[bbDBFieldValue(true)]
		[bbDMCaption("Datum narození")]
		[bbDMFormat("dd.MM.yyyy")]
		[bbDMMeasureValue("dd.MM.yyyy")]
		[bbDMEnableNull(true, "1900-01-01")]
		[bbDMDateTimeRangeAttibute("1900-01-01", "2099-01-01", false)]
		[bbDMLocalizeDateTime(false)]
		[Category("Contact")]
		public DateTime DATNAROZ
		{
			get { return _DATNAROZ; }
			set { _DATNAROZ = value; }
		}

		// PSČ ulice - dokument
		private string _PSC = "";
		[bbDBFieldValue(6, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("PSČ")]
		[bbDMMeasureValue("530 09")]
		[bbDMValueSizeAttibute(6)]
		[Category("Contact")]
		public string PSC
		{
			get { return _PSC; }
			set { _PSC = value; }
		}

		// Město ulice - dokument
		private string _MESTO = "";
		[bbDBFieldValue(50, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Město")]
		[bbDMMeasureValue("Kostomlaty pod Milesovkou")]
		[bbDMValueSizeAttibute(50)]
		[Category("Contact")]
		public string MESTO
		{
			get { return _MESTO; }
			set { _MESTO = value; }
		}

		// Ulice fyzické osoby - dokument
		private string _ULICE = "";
		[bbDBFieldValue(50, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Ulice")]
		[bbDMMeasureValue("Pod parou a pesinou 239")]
		[bbDMValueSizeAttibute(50)]
		[Category("Contact")]
		public string ULICE
		{
			get { return _ULICE; }
			set { _ULICE = value; }
		}

		// Stát fyzické osoby - dokument
		private string _STAT = "";
		[bbDBFieldValue(3, DBII.bbDBStringType.STRING_ASCII, true)]
		[bbDMCaption("Stát")]
		[bbDMMeasureValue("Afganska demokraticka republika")]
		[bbDMReference(typeof(bbSTAT), "KOD")]
		[Category("Contact")]
		public string STAT
		{
			get { return _STAT; }
			set { _STAT = value; }
		}

		// Číslo pasu
		private string _CISLOPASU = "";
		[bbDBFieldValue(48, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Číslo pasu")]
		[bbDMMeasureValue("1234567890123456789")]
		[bbDMValueSizeAttibute(48)]
		[Category("Privat")]
		public string CISLOPASU
		{
			get { return _CISLOPASU; }
			set { _CISLOPASU = value; }
		}

		// Číslo OP
		private string _CISLO_OP = "";
		[bbDBFieldValue(20, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Číslo občanského průkazu")]
		[bbDMMeasureValue("123456789012")]
		[bbDMValueSizeAttibute(20)]
		[Category("Privat")]
		public string CISLO_OP
		{
			get { return _CISLO_OP; }
			set { _CISLO_OP = value; }
		}

		// Číslo PP
		private string _CISLO_PP = "";
		[bbDBFieldValue(40, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Číslo profesního průkazu")]
		[bbDMMeasureValue("123456789012")]
		[bbDMValueSizeAttibute(40)]
		[Category("Privat")]
		public string CISLO_PP
		{
			get { return _CISLO_PP; }
			set { _CISLO_PP = value; }
		}

		// Číslo ŘP
		private string _CISLO_RP = "";
		[bbDBFieldValue(20, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Číslo řidičského průkazu")]
		[bbDMMeasureValue("123456789012")]
		[bbDMValueSizeAttibute(20)]
		[Category("Privat")]
		public string CISLO_RP
		{
			get { return _CISLO_RP; }
			set { _CISLO_RP = value; }
		}

		// Kontaktní telefon
		private string _TELEFON = "";
		[bbDBFieldValue(30, DBII.bbDBStringType.STRING, true)]
		[bbDMCaption("Telefon")]
		[bbDMMeasureValue("+420 123 456 789")]
		[bbDMValueSizeAttibute(30)]
		[Category("Main")]
		public string TELEFON
		{
			get { return _TELEFON; }
			set { _TELEFON = value; }
		}

		[bbDMCaption("Řidič")]
		[bbDMMeasureValue("Josef Emanuel Zapotocky ml.")]
		[Category("Main")]
		public string STR_RIDIC
		{
			get
			{
				return (PRIJMENI + " " + JMENO + " " + PRIPIS).Trim();
			}
		}

		[bbDMCaption("Stát")]
		[bbDMMeasureValue("Afganska demokraticka republika")]
		[Category("Contact")]
		public string STR_STAT
		{
			get
			{
				return bbSTAT.STR_STAT(STAT);
			}
		}

		[bbDMCaption("Adresa")]
		[bbDMMeasureValue("Leninova 333, Salnihovo hrdinne mesto 5446, Afganska demokraticka republika")]
		[Category("Contact")]
		public string STR_ADRESA
		{
			get
			{
				return ULICE + ", " + MESTO + " " + PSC + ", " + STR_STAT;
			}
		}

		[bbDMCaption("Přestupků")]
		[bbDMMeasureValue("####")]
		[Category("Main")]
		public int PRESTUPKU
		{
			get
			{
				return POC_POR;
			}
			set
			{
				POC_POR = value;
			}
		}

		public Image IMG16x16
		{
			get
			{
				return IMG.A1();
			}
		}

		[bbDMCaption("Přesné ohraničení dat kontroly")]
		[Category("Main")]
		public bool TRIM_CONTROL_DATA_BOOL
		{
			get
			{
				return TRIM_CONTROL_DATA == bbTRIM_CONTROL_DATAS.PRESNE;
			}
			set
			{
				if(Conv.ToBool(value))
				{
					TRIM_CONTROL_DATA = bbTRIM_CONTROL_DATAS.PRESNE;
				}
				else
				{
					TRIM_CONTROL_DATA = bbTRIM_CONTROL_DATAS.SERVER_LAYER;
				}
			}
		}

		public bbKONTROLARIDICI_PARS Params = new bbKONTROLARIDICI_PARS();
		public void ParamsLoad(bbDBCommander cmd)
		{
			Params = new bbKONTROLARIDICI_PARS(cmd, ID_KONTROLARIDICI);
		}

		public void ParamsSave(bbDBCommander cmd)
		{
			if(Params != null)
			{
				Params.Save(cmd, ID_KONTROLARIDICI);
			}
		}

		public static bbKONTROLARIDICI LoadByID(bbDBCommander cmd, Int64 ID_KONTROLARIDICI)
		{
			return cmd.SelectFirst<bbKONTROLARIDICI>(ID_KONTROLARIDICI, true, true);
		}

		public static bbKONTROLARIDICI LoadByRidic(bbDBCommander cmd, Int64 ID_KONTROLA, Int64 ID_RIDICI)
		{
			bbDBSelectParams sp = new bbDBSelectParams(false, true);
			sp.Condition.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_KONTROLA(), ID_KONTROLA);
			sp.Condition.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_RIDICI(), ID_RIDICI);
			return cmd.SelectFirst<bbKONTROLARIDICI>(sp);
		}

		public static bbKONTROLARIDICI[] Load(bbDBCommander cmd, Int64 ID_KONTROLA)
		{
			bbDBSelectParams sp = new bbDBSelectParams(false, true);
			sp.Condition.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_KONTROLA(), ID_KONTROLA);
			return cmd.Select<bbKONTROLARIDICI>(sp, -1);
		}

		public static void SetCAS(bbDBCommander cmd, Int64 ID_KONTROLA, DateTime cas)
		{
			bbDBSQLCondition c = new bbDBSQLCondition();
			c.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_KONTROLA(), ID_KONTROLA);
			cmd.Update<bbKONTROLARIDICI>(c, bbKONTROLARIDICI_TAB.CAS(), cas, DBII.bbDBUpdateMode.MarkDatChange);
		}

		public void Insert(bbDBCommander cmd)
		{
			if(AllreadyExists(cmd) != null)
			{
				return;
			}

			cmd.Insert(this, DBII.bbDBUpdateMode.MarkDatChange);
		}

		public void UpdateWithParams(bbDBCommander cmd)
		{
			cmd.Update(this, true, DBII.bbDBUpdateMode.MarkDatChange);
			ParamsSave(cmd);
		}

		public void InsertOrUpdate(bbDBCommander cmd)
		{
			bbKONTROLARIDICI k = AllreadyExists(cmd) as bbKONTROLARIDICI;
			if(k != null)
			{
				ID_KONTROLARIDICI = k.ID_KONTROLARIDICI;
				UpdateWithParams(cmd);
			}
			else
			{
				Insert(cmd);
			}
		}

		public static int Sum(bbDBCommander cmd, Int64 ID_KONTROLA, string fieldName)
		{
			bbDBSQLCondition c = new bbDBSQLCondition();
			c.AndEquals(bbKONTROLARIDICI_TAB.ID_KONTROLA(), ID_KONTROLA);
			return Convert.ToInt32(cmd.SelectSum(new bbKONTROLARIDICI() { }, fieldName, c));
		}

		public void Delete(bbDBCommander cmd)
		{
			bbDBSelectParams sp = new bbDBSelectParams(false, false);
			sp.Condition.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_KONTROLA(), ID_KONTROLA);
			sp.Condition.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_RIDICI(), ID_RIDICI);

			foreach(bbDBSTable t in cmd.DB.DatabaseStructure.Tables)
			{
				if(t.FindReference(bbKONTROLA_TAB.TABLE_NAME, bbKONTROLARIDICI_TAB.ID_KONTROLA(), bbKONTROLARIDICI_TAB.ID_KONTROLA()) != null)
				{
					if(t.FindReference(bbRIDIC_TAB.TABLE_NAME, bbKONTROLARIDICI_TAB.ID_RIDICI(), bbKONTROLARIDICI_TAB.ID_RIDICI()) != null)
					{
						cmd.DeleteCascade(t, sp);
					}
				}
			}
		}

		public void UpdateRidicInfo(bbDBCommander cmd)
		{
			bbRIDIC ridic = bbRIDIC.LoadByID(cmd, ID_RIDICI);
			if(ridic == null)
			{
				throw new Exception(Translations.RIDIC_NEEXISTUJE);
			}
			CISLOKARTY = ridic.CISLOKARTY;
			CISLOPASU = ridic.CISLOPASU;
			CISLO_OP = ridic.CISLO_OP;
			CISLO_PP = ridic.CISLO_PP;
			CISLO_RP = ridic.CISLO_RP;
			JMENO = ridic.JMENO;
			PRIJMENI = ridic.PRIJMENI;
			PRIPIS = ridic.PRIPIS;
			ULICE = ridic.ULICE;
			MESTO = ridic.MESTO;
			PSC = ridic.PSC;
			STAT = ridic.STAT;
			DATNAROZ = ridic.DATNAROZ;
			TELEFON = ridic.TELEFON;

			cmd.Update(this, true, DBII.bbDBUpdateMode.MarkDatChange);
		}

		public static bbKONTROLARIDICI PosledniKontrolaRidice(bbDBCommander cmd, Int64 ID_KONTROLA, Int64 NOT_ID_KONTROLARIDICI, Int64 ID_UZIVATEL, string TYP_KONTROLY)
		{
			bbDBSelectParams ps = new bbDBSelectParams(false, true);

			//join kontrola
			bbDBSQLJoin j = new bbDBSQLJoin();
			j.JoinType = DBII.bbDBSQLJoinType.InnerJoin;
			j.TableName = bbKONTROLA_TAB.TABLE_NAME;
			j.Predicate.AndEqualsRef(bbKONTROLARIDICI_TAB.TABLE_NAME, bbKONTROLARIDICI_TAB.ID_KONTROLA(), bbKONTROLA_TAB.TABLE_NAME, bbKONTROLA_TAB.ID_KONTROLA());
			j.Predicate.AndEquals(bbKONTROLA_TAB.TABLE_NAME, bbKONTROLA_TAB.TYP(), TYP_KONTROLY);
			j.Predicate.AndEquals(bbKONTROLA_TAB.TABLE_NAME, bbKONTROLA_TAB.ID_UZIVATEL(), ID_UZIVATEL);
			if(ID_KONTROLA > 0)
			{
				j.Predicate.AndEqualsRef(bbKONTROLA_TAB.TABLE_NAME, bbKONTROLA_TAB.ID_KONTROLA(), ID_KONTROLA);
			}

			//join
			ps.Joins.Add(j);

			if(NOT_ID_KONTROLARIDICI > 0)
			{
				ps.Condition.AndNotEqualsRef(bbKONTROLARIDICI_TAB.ID_KONTROLARIDICI(), NOT_ID_KONTROLARIDICI);
			}
			bbDBSQLOrderItem oi = new bbDBSQLOrderItem(bbKONTROLARIDICI_TAB.TABLE_NAME, bbKONTROLARIDICI_TAB.CAS(), false, true);
			ps.Order.Add(oi);

			return cmd.SelectFirst<bbKONTROLARIDICI>(ps);
		}

		public static bbKONTROLARIDICI PosledniKontrolaRidicePrednostKontrola(bbDBCommander cmd, Int64 ID_KONTROLA, Int64 NOT_ID_KONTROLARIDICI, Int64 ID_UZIVATEL, string TYP_KONTROLY)
		{
			//nejdřiv chceme z této kontroly
			bbKONTROLARIDICI pk = PosledniKontrolaRidice(cmd, ID_KONTROLA, NOT_ID_KONTROLARIDICI, ID_UZIVATEL, TYP_KONTROLY);
			if(pk != null)
			{
				return pk;
			}

			//není poslední v téhle, tak v ostatnících
			return PosledniKontrolaRidice(cmd, 0, NOT_ID_KONTROLARIDICI, ID_UZIVATEL, TYP_KONTROLY);
		}

		public static void InicializujHodnotyNoveKontrolyRidice(bbDBCommander cmd, bbKONTROLARIDICI kInicializaci, Int64 ID_KONTROLA, bbInterval intervalKontroly = null)
		{
			kInicializaci.CAS = DateTime.Now.ToUniversalTime();

			bbKONTROLA kontrola = bbKONTROLA.LoadByID(cmd, ID_KONTROLA);
			if(kontrola == null)
			{
				return;
			}

			bbKONTROLARIDICI kPosledni = PosledniKontrolaRidicePrednostKontrola(cmd, kontrola.ID_KONTROLA, 0, kontrola.ID_UZIVATEL, kontrola.TYP);
			if(kPosledni == null)
			{
				kInicializaci.CAS_OD = kontrola.CAS_OD;
				kInicializaci.CAS_DO = kontrola.CAS_DO;
				if(intervalKontroly != null)
				{
					kInicializaci.CAS_OD = intervalKontroly.CAS_OD;
					kInicializaci.CAS_DO = intervalKontroly.CAS_DO;
				}
				return;
			}

			//řidiče a časové rozmezí
			if(kontrola.TYP == bbKONTROLA_TYPY.MESICNI)
			{
				kInicializaci.CAS_OD = kPosledni.CAS_OD;
				kInicializaci.CAS_DO = kPosledni.CAS_DO;
			}
			else
			{
				kInicializaci.CAS_OD = kontrola.CAS_OD;
				kInicializaci.CAS_DO = kontrola.CAS_DO;
			}


			//pro každou kontrolu přepisuju interval podle pevně daného
			if(intervalKontroly != null)
			{
				kInicializaci.CAS_OD = intervalKontroly.CAS_OD;
				kInicializaci.CAS_DO = intervalKontroly.CAS_DO;
			}

			//každou kontrolu
			kInicializaci.TRIM_CONTROL_DATA_BOOL = kPosledni.TRIM_CONTROL_DATA_BOOL;

			//spolujezdec
			kPosledni.ParamsLoad(cmd);
			kInicializaci.Params.SetString(bbKONTROLARIDICI_PARS.KSPOLUJEZDEC_SMAZAT_PRI_ZMENE, kPosledni.Params.GetString(bbKONTROLARIDICI_PARS.KSPOLUJEZDEC_SMAZAT_PRI_ZMENE));

			//vozidlo
			kInicializaci.Params.SetString(bbKONTROLARIDICI_PARS.KVOZIDLO_SMAZAT_PRI_ZMENE, kPosledni.Params.GetString(bbKONTROLARIDICI_PARS.KVOZIDLO_SMAZAT_PRI_ZMENE));
		}

		public static bbKONTROLARIDICI ZapisAktualizujRidice(bbDBCommander cmd, Int64 ID_KONTROLA, Int64 ID_RIDICI, bbInterval intervalKontroly = null)
		{
			bbKONTROLARIDICI k = new bbKONTROLARIDICI();
			k.ID_KONTROLA = ID_KONTROLA;
			k.ID_RIDICI = ID_RIDICI;

			bbKONTROLARIDICI existuje = k.AllreadyExists(cmd) as bbKONTROLARIDICI;
			if(existuje == null)//jinak update
			{
				InicializujHodnotyNoveKontrolyRidice(cmd, k, ID_KONTROLA, intervalKontroly);

				k.Insert(cmd);
				k.UpdateRidicInfo(cmd);

				k.ParamsSave(cmd);
				return k;
			}
			else
			{
				cmd.Update(existuje, true, DBII.bbDBUpdateMode.MarkDatChange);

				//update zak. info
				existuje.UpdateRidicInfo(cmd);
				return existuje;
			}
		}

		public static void OdstranRidice(bbDBCommander cmd, Int64 ID_KONTROLA, Int64 ID_RIDICI)
		{
			bbDBSQLCondition c = new bbDBSQLCondition();
			c.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_KONTROLA(), ID_KONTROLA);
			c.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_RIDICI(), ID_RIDICI);
			cmd.Delete<bbKONTROLARIDICI>(c);
		}

		public static void OdstranRidice(bbDBCommander cmd, Int64 ID_KONTROLA)
		{
			bbDBSQLCondition c = new bbDBSQLCondition();
			c.AndEqualsRef(bbKONTROLARIDICI_TAB.ID_KONTROLA(), ID_KONTROLA);
			cmd.Delete<bbKONTROLARIDICI>(c);
		}

		public Int64 Get_ID_VOZIDLA(bbDBAppInfo info)
		{
			if(ID_KVOZIDLO == 0)
			{
				return 0;
			}

			using(bbDBCommander cmd = info.Database.CreateCommander())
			{
				bbKONTROLAVOZIDLA v = bbKONTROLAVOZIDLA.LoadByID(cmd, ID_KVOZIDLO);

				if(v != null)
				{
					return v.ID_VOZIDLA;
				}

				return 0;
			}
		}

	}
}

namespace lornerex.Welmerio
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[DebuggerNonUserCode]
	internal class IMG
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal IMG()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if(resourceMan == null)
				{
					resourceMan = new ResourceManager("bb.Welmerio.bb.Welmerio.Objects.bbKONTROLARIDICI_IMG", typeof(IMG).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static Bitmap A1()
		{
			return (Bitmap)ResourceManager.GetObject("A1", resourceCulture);
		}

		// Hidden image, not in the first commit's resources: null.
		internal static class IMG16_WHEEL
		{
			internal static Bitmap IMAGE16 => null;
		}
	}
}
