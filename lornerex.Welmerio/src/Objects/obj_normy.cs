/*
 * Stores, looks up and rewrites which norm applies to a driver within a check, and provides
 * display labels for norms and user rights. bbNORMA copies the norms listed by AetrManager into
 * flat objects for display, optionally keeping one group. bbNORMY_RIDICU maps rows of the
 * NORMY_RIDICU table; each row says that, from time CAS on, a norm code and time zone apply to one
 * driver, check, group and norm group. Its static helpers first clamp times into
 * AetrNormyRidice.MIN_TIME..MAX_TIME, then delete rows in a two-minute window or a half-open
 * interval and insert replacements. InsertInterval chains these helpers so that a norm set for an
 * interval is followed by the norm that was in force before it. The import and export interface
 * methods find duplicates and pick unexported rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.DBII;
using lornerex.App;

namespace lornerex.Welmerio.Objects
{
	using lornerex.Libs.DataModel;
	
  /// <summary>
  /// Display copy of one AetrNormaInfo; the bbDM attributes give each property a caption and a
  /// measure value for the data-model layer.
  /// </summary>
  public class bbNORMA
  {		
    [bbDMCaption("ID normy")]
    [bbDMMeasureValue("5694578")]    
		public string Name {get {return this.N;} set {this.N = value;}}
    
    [bbDMCaption("Platnost")]
    [bbDMMeasureValue("CZ")]    
			public string LocCode {get {return L;} set {L = value;}}
    
    [bbDMCaption("Název normy")]
    [bbDMMeasureValue("579/200366  hdshada k dkajswhd dhsjk")]    
			public string Description {get {return D;} set {D = value;}}

    [bbDMCaption("Skupina")]
    [bbDMMeasureValue("Skupina norem")]    
			public string Group {get {return S;} set {S = value;}}

    /// <summary>
    /// The only constructor assigns all four fields, so these initial values are replaced on every
    /// instance.
    /// </summary>
    private string N = language.cz._(); private string L = language.cz._();
    private string D = language.cz._(); private string S = language.cz._();
    
    /// <summary>
    /// Group takes the group's Description rather than its Name, so it holds display text and is
    /// not the value that Load compares.
    /// </summary>
    public bbNORMA(AetrNormaInfo zNormy)
		{
			Name = zNormy.Name;
			LocCode = zNormy.LocCode;
			Description = zNormy.Description;
			Group = zNormy.Group.Description;
		}

    /// <summary>
    /// Walks AetrManager.NormySeznam(atributy) and keeps a norm when group is null or when its
    /// group Name equals group.Name. Groups are matched by name, not by reference. When nothing
    /// matches, the result is an empty array rather than null.
    /// </summary>
    public static bbNORMA[] Load(bool atributy, AetrNormaGroup group)
    {
      List<bbNORMA> holder = new List<bbNORMA>();

      foreach(AetrNormaInfo NORMA in AetrManager.NormySeznam(atributy))
      {
        if(group == null || group.Name == NORMA.Group.Name)
          holder.Add(new bbNORMA(NORMA));
      }

      return holder.ToArray();
    }
  }

	/// <summary>
	/// Supplies the two choices for the SKUPINA combo, in the order _m() then _0(). Each choice
	/// pairs the raw code with the label that SKUPINA_STR_KOD gives for it.
	/// </summary>
	public class bbDMNormyRidicuSkupinaCombo : bbDMComboValuesAttribute
	{
		public override void GetComboValues(List<bbDMComboValue> Values)
		{
			Values.Add(new bbDMComboValue((object)language.cz._m(), bbNORMY_RIDICU.SKUPINA_STR_KOD(language.cz._m())));
			Values.Add(new bbDMComboValue((object)language.cz._0(), bbNORMY_RIDICU.SKUPINA_STR_KOD(language.cz._0())));
		}
	}
	
  /// <summary>
  /// Normy ridicu
  /// </summary>
	[bbDBTable("NORMY_RIDICU")]
  public class bbNORMY_RIDICU : bbTABLE_BASE, IbbDBIIImportable, IbbDBIIIntervalExportable
  {
    // Group code the evaluation offers for a reduced 8-hour daily rest; like the other hidden codes, its own name.
    public const string N_RD_8HD_RST = nameof(N_RD_8HD_RST);
    /// <summary>
    /// Duplicate check for import: a row counts as existing when CAS, driver, check, norm code and
    /// time zone all match. SKUPINA and SKUPINA_NOREM are not part of the match. The first match
    /// found, or SelectFirst's result for no match, is returned.
    /// </summary>
    public object AllreadyExists(bbDBCommander cmd)
		{
			bbDBSelectParams p = new bbDBSelectParams(false,false);
			p.Condition.AndEquals(language.cz.CAS(), CAS);
			p.Condition.AndEqualsRef(language.cz.ID_RIDICI(), ID_RIDICI);
			p.Condition.AndEqualsRef(language.cz.ID_KONTROLA(), ID_KONTROLA);
			p.Condition.AndEquals(language.cz.KOD_NORMY(), KOD_NORMY);
			p.Condition.AndEquals(language.cz.CASOVE_PASMO(), CASOVE_PASMO);

			return(cmd.SelectFirst<bbNORMY_RIDICU>(p));
		}
		
		/// <summary>
		/// Picks rows for export: rows whose EXPORTMARK differs from the given mark (no mark filter
		/// when the mark equals language.cz._()), with CAS from AetrNormyRidice.MIN_TIME up to
		/// CAS_DO inclusive and ID_KONTROLA equal to 0, capped at maxRows.
		/// </summary>
		public object[] ExportSelectInterval(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData, int maxRows)
		{
			bbDBSelectParams p = new bbDBSelectParams(false, false);
			if(EXPORTMARK != language.cz._())
				p.Condition.AndNotEquals(language.cz.EXPORTMARK(), EXPORTMARK);			
			p.Condition.AndGreaterEquals(language.cz.CAS(), AetrNormyRidice.MIN_TIME);
			p.Condition.AndLowerEquals(language.cz.CAS(), CAS_DO);		
			p.Condition.AndEqualsRef(language.cz.ID_KONTROLA(), 0);			
			object[] result = cmd.Select<bbNORMY_RIDICU>(p, maxRows);
			return(result);
		}
		
		/// <summary>
		/// Builds the same conditions as ExportSelectInterval, so the count matches the rows it
		/// would return before the maxRows cap; change the two together.
		/// </summary>
		public long GetCount(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, string EXPORTMARK, object SpecificConditionData)
		{
		  bbDBSQLCondition c = new bbDBSQLCondition();
			if(EXPORTMARK != language.cz._())
				c.AndNotEquals(language.cz.EXPORTMARK(), EXPORTMARK);			
			c.AndGreaterEquals(language.cz.CAS(), AetrNormyRidice.MIN_TIME);			
			c.AndLowerEquals(language.cz.CAS(), CAS_DO);		
			c.AndEqualsRef(language.cz.ID_KONTROLA(), 0);			
			return(cmd.SelectCount(this, c).AsLong);
		}
	
		#region DBFields
    /// <summary>
    /// Identity key of the row.
    /// </summary>
    [bbDMEnableNull(false)]
    [bbDBFieldIdentity]
    [CategoryAttribute("ID")]
		public long ID_NORMY_RIDICU { get { return _ID_NORMY_RIDICU; } set { _ID_NORMY_RIDICU = value; } }
		
    /// <summary>
    /// Required driver reference; the inner join on RIDICI is what fills RIDIC_JMENO,
    /// RIDIC_PRIJMENI and RIDIC_PRIPIS.
    /// </summary>
    [bbDMEnableNull(false)]
    [bbDMCaption("Řidič")]
    [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]    
    [bbDBFieldReference("RIDICI", "", "ID_RIDICI", "FK_NORMYR_RIDICI", bbDBSQLJoinType.InnerJoin, false)]
    [bbDMReference(typeof(bbRIDIC), "ID_RIDICI")]
    [CategoryAttribute("ID")]
		public long ID_RIDICI { get { return _ID_RIDICI; } set { _ID_RIDICI = value; } }
    
    /// <summary>
    /// Check the row belongs to; the export methods select only rows where this is 0.
    /// </summary>
    [bbDMCaption("Kontrola")]    
    [bbDBFieldReference("KONTROLA", "", "ID_KONTROLA", "FK_NORMYR_KONTROLA", bbDBSQLJoinType.InnerJoin, true)]
		[CategoryAttribute("ID")]
		public long ID_KONTROLA { get { return _ID_KONTROLA; } set { _ID_KONTROLA = value; } }

    /// <summary>
    /// Group code, at most 32 ASCII characters, chosen through bbDMNormyRidicuSkupinaCombo and
    /// shown as text by SKUPINA_STR.
    /// </summary>
    [bbDMCaption("Zdroj dat")]
    [bbDMMeasureValue("Dlouhy Režim OUT")]    
    [bbDMValueSizeAttibute(32), bbDMEnableNull(false)]        
    [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true)]
    [bbDMNormyRidicuSkupinaCombo]
    [CategoryAttribute("Main")]
    public string SKUPINA {get { return S; } set { S = value;}}
    
    /// <summary>
    /// Norm code; KOD_NORMY_STR and NORMA_SKUPINA turn it into text through AetrManager.
    /// </summary>
    [bbDMCaption("Kód normy")]
    [bbDMMeasureValue("Norma 563 česká")]    
    [bbDMValueSizeAttibute(32), bbDMEnableNull(false)]        
    [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true)]
    [CategoryAttribute("Main")]
    public string KOD_NORMY {get { return K; } set { K = value;}}

    /// <summary>
    /// Norm group name; InsertInterval resolves it with AetrManager.GroupByName and throws when no
    /// group has this name.
    /// </summary>
    [bbDMCaption("Skupina norem")]
    [bbDMMeasureValue("Skupina norem")]    
    [bbDMValueSizeAttibute(32), bbDMEnableNull(false)]        
    [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true)]        
    [CategoryAttribute("Main")]
    public string SKUPINA_NOREM {get { return SG; } set { SG = value;}}

    /// <summary>
    /// Time from which the row applies; InsertTime truncates it to the start of the minute before
    /// inserting.
    /// </summary>
    [bbDMCaption("Čas")]
    [bbDMMeasureValue("dd.MM.yyyy HH:mm")]    
    [bbDBFieldValue(true)]
    [bbDMFormat("dd.MM.yyyy HH:mm"), bbDMDateTimeRangeAttibute("1990-01-01", "2099-01-01"), bbDMEnableNull(false, "1990-01-01")]        
    [CategoryAttribute("Main")]
    public DateTime CAS {get { return C; } set { C = value;}}

    /// <summary>
    /// Time zone id; CASOVE_PASMO_STR turns it into a display name through the system time zones.
    /// </summary>
    [bbDMCaption("Časové pásmo")]
    [bbDMMeasureValue("UTC +12 : Stredoevropsky podivny cas mnoho prapodivnych mest")]    
    [bbDMTimeZoneCombo]
    [bbDBFieldValue(32, bbDBStringType.STRING_ASCII, true), bbDMEnableNull(false)]        
    [CategoryAttribute("Main")]
    public string CASOVE_PASMO {get { return CPZ; } set { CPZ = value;}}

    /// <summary>
    /// Joined from RIDICI on read; not a column of NORMY_RIDICU.
    /// </summary>
    [bbDBJoinedField("RIDICI", "JMENO")]
    public string RIDIC_JMENO { get { return _RIDIC_JMENO; } set { _RIDIC_JMENO = value; } }

    [bbDBJoinedField("RIDICI", "PRIJMENI")]
    public string RIDIC_PRIJMENI { get { return _RIDIC_PRIJMENI; } set { _RIDIC_PRIJMENI = value; } }
	
    [bbDBJoinedField("RIDICI", "PRIPIS")]
    public string RIDIC_PRIPIS { get {return _RIDIC_PRIPIS; } set { _RIDIC_PRIPIS = value; } }
	
		/// <summary>
		/// Display text built as surname, first name and RIDIC_PRIPIS, joined with
		/// language.cz.Separator().
		/// </summary>
		[bbDMCaption("Řidič")]
    [bbDMMeasureValue("Josef Visarionovic Stalin ml.")]    
    [CategoryAttribute("ID")]
    public string RIDIC_STR { get { return RIDIC_PRIJMENI+language.cz.Separator()+RIDIC_JMENO+language.cz.Separator()+RIDIC_PRIPIS; } set { RIDIC_PRIJMENI = value;}}

		[bbDMCaption("Kód normy")]
    [bbDMMeasureValue("CZE 478/2000(čl. 13) XXX nepravidelna doprava")]    
		[CategoryAttribute("Main")]
    public string KOD_NORMY_STR { get {return AetrManager.NormaDescription(K);} }

		[bbDMCaption("Skupina norem")]
    [bbDMMeasureValue("Práce ridice v praveku")]    
		[CategoryAttribute("Main")]
    public string NORMA_SKUPINA { get {return AetrManager.NormaGroupDescription(K);} }

		/// <summary>
		/// Scans all system time zones on every call and returns the display name of the first one
		/// whose Id equals id exactly. If no Id matches, including when id is null, it returns
		/// language.cz.UnknownTimeZone().
		/// </summary>
		public static string CASOVE_PASMO_STR_STAT(string id)
		{
			foreach(TimeZoneInfo o in TimeZoneInfo.GetSystemTimeZones())
			{
				if(o.Id == id)
					return(o.DisplayName);
			}

			return(language.cz.UnknownTimeZone());
		}

		[bbDMCaption("Časové pásmo")]
    [bbDMMeasureValue("UTC +12 : Stredoevropsky podivny cas mnoho prapodivnych mest")]    
    [CategoryAttribute("Main")]
    public string CASOVE_PASMO_STR { get {return(CASOVE_PASMO_STR_STAT(CASOVE_PASMO));} }
    
    /// <summary>
    /// Shared labels for the two known group codes, cast to string by SKUPINA_STR_KOD.
    /// </summary>
    public static bbL skupinaMain = new bbL(language.cz.SkupinaMain(), language.cz._());
    public static bbL skupinaOut = new bbL(language.cz.SkupinaOut(), language.cz._());
		/// <summary>
		/// Maps _m() to the main label and _0() to the out label. Any other code comes back
		/// wrapped, for example code X gives _2() + "X" + _2().
		/// </summary>
		public static string SKUPINA_STR_KOD(string kod)    
		{
			if(kod == language.cz._m())
				return((string)skupinaMain);

			if(kod == language.cz._0())
				return((string)skupinaOut);

			return(language.cz._2()+kod+language.cz._2());		
		}
		
    [bbDMCaption("Zdroj dat")]
    [bbDMMeasureValue("Dlouhy Režim OUT")]    
    [CategoryAttribute("Main")]
    public string SKUPINA_STR { get {return(SKUPINA_STR_KOD(S));} }
    #endregion
    
    /// <summary>
    /// Backing fields for the mapped and joined properties.
    /// </summary>
    private long _ID_NORMY_RIDICU, _ID_RIDICI, _ID_KONTROLA;
    private string S = string.Empty;
    private string K = string.Empty;
    private string SG = string.Empty;
    private DateTime C = DateTime.MinValue;
    private string CPZ = language.cz._();
    private string _RIDIC_JMENO=string.Empty, _RIDIC_PRIJMENI=string.Empty, _RIDIC_PRIPIS=string.Empty;
		
    /// <summary>
    /// Finds a row for the driver and check with CAS at or before the given time, which is first
    /// raised to MIN_TIME if earlier, and returns the first row in the order set on CAS. A skupina
    /// or skupina_norem equal to language.cz._() drops that filter. InsertInterval uses this to
    /// find the norm in force at the end of an interval.
    /// </summary>
    public static bbNORMY_RIDICU LoadFirstBefore(bbDBCommander cmd, DateTime CAS, 
							long ID_RIDICI, 
							long ID_KONTROLA, 
							string skupina, 
							string skupina_norem)
		{
	     bbDBSelectParams p = new bbDBSelectParams(false, true);
			 if(CAS < AetrNormyRidice.MIN_TIME)
			 {
			   CAS = AetrNormyRidice.MIN_TIME;
			 }

			 p.Condition.AndEqualsRef(language.cz.ID_RIDICI(), ID_RIDICI);
			 p.Condition.AndEqualsRef(language.cz.ID_KONTROLA(), ID_KONTROLA);
			 if(skupina != language.cz._())			 
			  p.Condition.AndEquals(language.cz.SKUPINA(), skupina);
			 if(skupina_norem != language.cz._())			 
				p.Condition.AndEquals(language.cz.SKUPINA_NOREM(), skupina_norem);
			 p.Condition.AndLowerEquals(language.cz.CAS(), CAS);
			 p.Order.Add(new bbDBSQLOrderItem(language.cz.NORMY_RIDICU(),language.cz.CAS(), false, true));
	     return(cmd.SelectFirst<bbNORMY_RIDICU>(p));
		}
		
    /// <summary>
    /// Finds a row within two minutes either side of CAS, inclusive, after clamping to MIN_TIME.
    /// For example, CAS 10:00 matches rows from 9:58 through 10:02. DeleteTime uses the same
    /// window, so a row this finds is one InsertTime would replace.
    /// </summary>
    public static bbNORMY_RIDICU LoadTime(bbDBCommander cmd, DateTime CAS, 
							long ID_RIDICI, 
							long ID_KONTROLA, 
							string skupina, string skupina_norem)
		{
	     bbDBSelectParams p = new bbDBSelectParams(false, true);
			 if(CAS < AetrNormyRidice.MIN_TIME)
			 {
			   CAS = AetrNormyRidice.MIN_TIME;
			 }

			 p.Condition.AndEqualsRef(language.cz.ID_RIDICI(), ID_RIDICI);
			 p.Condition.AndEqualsRef(language.cz.ID_KONTROLA(), ID_KONTROLA);
			 if(skupina != language.cz._())
				p.Condition.AndEquals(language.cz.SKUPINA(), skupina);
				if(skupina_norem != language.cz._())
				p.Condition.AndEquals(language.cz.SKUPINA_NOREM(), skupina_norem);
			 p.Condition.AndGreaterEquals(language.cz.CAS(), CAS.AddMinutes(-2));
			 p.Condition.AndLowerEquals(language.cz.CAS(), CAS.AddMinutes(2));
			 p.Order.Add(new bbDBSQLOrderItem(language.cz.NORMY_RIDICU(),language.cz.CAS(), false, true));
	     return(cmd.SelectFirst<bbNORMY_RIDICU>(p));
		}

    /// <summary>
    /// Looks up the row that InsertDefault writes at MIN_TIME.
    /// </summary>
    public static bbNORMY_RIDICU LoadDefault(bbDBCommander cmd, long ID_RIDICI,
      long ID_KONTROLA, string skupina, string skupina_norem)
    {
      return(LoadTime(cmd, AetrNormyRidice.MIN_TIME, ID_RIDICI, ID_KONTROLA, skupina, skupina_norem));
    }
    
		/// <summary>
		/// Clamps CAS into MIN_TIME..MAX_TIME and deletes every matching row within two minutes of
		/// it. It then inserts a new row only when both kod_normy and casove_pasmo are non-null and
		/// differ from language.cz._(); otherwise it returns null, so the call acts as a plain
		/// delete at that time. The stored CAS is cut to the start of the minute.
		/// </summary>
		public static bbNORMY_RIDICU InsertTime(bbDBCommander cmd, 
			DateTime CAS, 
			long ID_RIDICI, 
			long ID_KONTROLA, 
			string kod_normy,
			string skupina,
			string skupina_norem,
			string casove_pasmo)
		{
			if(CAS < AetrNormyRidice.MIN_TIME)
			{
			  CAS = AetrNormyRidice.MIN_TIME;
			}
			
			if(CAS > AetrNormyRidice.MAX_TIME)
			{
			  CAS = AetrNormyRidice.MAX_TIME;
			}
			
			DeleteTime(cmd, CAS, ID_RIDICI, ID_KONTROLA, skupina, skupina_norem);

			if(kod_normy != null && kod_normy != language.cz._()
			 && casove_pasmo != null && casove_pasmo != language.cz._()
			 )
			{
	      bbNORMY_RIDICU rec = new bbNORMY_RIDICU();
				rec.CAS = AetrIII.Libs.AetrUtils.StartOfTheMinute(CAS);
	      rec.ID_KONTROLA = ID_KONTROLA;
        rec.ID_RIDICI = ID_RIDICI;
        rec.SKUPINA = skupina;
        rec.KOD_NORMY = kod_normy;
        rec.CASOVE_PASMO = casove_pasmo;
				rec.SKUPINA_NOREM = skupina_norem;
	      cmd.Insert(rec);
				return(rec);
			}
			else
			{
				return(null);
			}
		}

    /// <summary>
    /// Sets kod_normy for the half-open interval [CAS, CAS_DO) and restores the earlier norm after
    /// it. The start is clamped, and an empty or reversed interval returns before the group check.
    /// The norm in force at CAS_DO is read before the interval is cleared, so the lookup still sees
    /// rows the delete would remove. For example, with norm A at MIN_TIME, setting B for 8:00 to
    /// 12:00 leaves rows A at MIN_TIME, B at 8:00 and A at 12:00.
    /// </summary>
    public static void InsertInterval(bbDBCommander cmd,
				DateTime CAS,
				DateTime CAS_DO,
				long ID_RIDICI,
				long ID_KONTROLA,
				string kod_normy,
				string skupina,
				string skupina_norem,
				string casove_pasmo)
		{
			if(CAS < AetrNormyRidice.MIN_TIME)
			{
			  CAS = AetrNormyRidice.MIN_TIME;
			}

      if(CAS >= CAS_DO)
        return;

			if(CAS_DO > AetrNormyRidice.MAX_TIME)
			{
			  CAS_DO = AetrNormyRidice.MAX_TIME;
			}

			AetrNormaGroup group = AetrManager.GroupByName(skupina_norem);
			if(group == null)
				throw(new Exception(language.cz.UnknownNormaGroup()+skupina_norem));
			
      bbNORMY_RIDICU def = LoadFirstBefore(cmd, CAS_DO, ID_RIDICI, ID_KONTROLA, skupina, skupina_norem);
      
      // With no earlier row, the group's default norm is written at MIN_TIME in the local time
      // zone and becomes the norm restored at CAS_DO.
      if(def == null)
        def = InsertDefault(cmd, ID_RIDICI, ID_KONTROLA, group.DefaultNormaName, skupina, skupina_norem, TimeZoneInfo.Local.Id);
      
			DeleteInterval(cmd, CAS, CAS_DO, ID_RIDICI, ID_KONTROLA, skupina, skupina_norem);

			// InsertTime also clears two minutes on each side of its time, so rows just before CAS
			// and just after CAS_DO are removed as well.
			InsertTime(cmd, CAS, ID_RIDICI, ID_KONTROLA, kod_normy, skupina, skupina_norem, casove_pasmo);

			// def stays null when InsertDefault inserted nothing, for example when the group's
			// default norm name fails InsertTime's checks; then nothing is restored at CAS_DO.
			if(def != null)
				InsertTime(cmd, CAS_DO, ID_RIDICI, ID_KONTROLA, def.KOD_NORMY, skupina, def.SKUPINA_NOREM, def.CASOVE_PASMO);
		}
    
    /// <summary>
    /// Writes the norm that applies from the earliest allowed time, through InsertTime at MIN_TIME.
    /// </summary>
    public static bbNORMY_RIDICU InsertDefault(bbDBCommander cmd, 
        long ID_RIDICI,
        long ID_KONTROLA,
        string kod_normy,
				string skupina, 
				string skupina_norem,
				string casove_pasmo)
    {
			return(InsertTime(cmd, AetrNormyRidice.MIN_TIME, ID_RIDICI, ID_KONTROLA, kod_normy, skupina, skupina_norem, casove_pasmo));
    }

		/// <summary>
		/// Clamps CAS into MIN_TIME..MAX_TIME and deletes matching rows within two minutes of it,
		/// inclusive on both ends.
		/// </summary>
		public static void DeleteTime(bbDBCommander cmd, DateTime CAS, long ID_RIDICI, long ID_KONTROLA, string skupina, string skupina_norem)
		{
			if(CAS < AetrNormyRidice.MIN_TIME)
			{
			  CAS = AetrNormyRidice.MIN_TIME;
			}
			
			if(CAS > AetrNormyRidice.MAX_TIME)
			{
			  CAS = AetrNormyRidice.MAX_TIME;
			}

			bbDBSQLCondition u = new bbDBSQLCondition();
			u.AndEqualsRef(language.cz.ID_RIDICI(), ID_RIDICI);
			u.AndEqualsRef(language.cz.ID_KONTROLA(), ID_KONTROLA);
			if(skupina != language.cz._())
				u.AndEquals(language.cz.SKUPINA(), skupina);
			if(skupina_norem != language.cz._())
				u.AndEquals(language.cz.SKUPINA_NOREM(), skupina_norem);
			u.AndGreaterEquals(language.cz.CAS(), CAS.AddMinutes(-2));
			u.AndLowerEquals(language.cz.CAS(), CAS.AddMinutes(2));
			cmd.Delete<bbNORMY_RIDICU>(u);
		}
		
    /// <summary>
    /// Deletes matching rows with CAS_OD &lt;= CAS &lt; CAS_DO after clamping both ends. A row
    /// exactly at CAS_DO is kept, which is why InsertInterval restores the prior norm with a
    /// separate InsertTime.
    /// </summary>
    public static void DeleteInterval(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI, long ID_KONTROLA, string skupina, string skupina_norem)
    {
			if(CAS_OD < AetrNormyRidice.MIN_TIME)
			{
			  CAS_OD = AetrNormyRidice.MIN_TIME;
			}
			
			if(CAS_DO > AetrNormyRidice.MAX_TIME)
			{
			  CAS_DO = AetrNormyRidice.MAX_TIME;
			}
			
      bbDBSQLCondition u = new bbDBSQLCondition();
			u.AndGreaterEquals(language.cz.CAS(), CAS_OD);
			u.AndLower(language.cz.CAS(), CAS_DO);
			u.AndEqualsRef(language.cz.ID_RIDICI(), ID_RIDICI);
			u.AndEqualsRef(language.cz.ID_KONTROLA(), ID_KONTROLA);
			if(skupina != language.cz._())
				u.AndEquals(language.cz.SKUPINA(), skupina);
			if(skupina_norem != language.cz._())
				u.AndEquals(language.cz.SKUPINA_NOREM(), skupina_norem);
			cmd.Delete<bbNORMY_RIDICU>(u);
    }

    /// <summary>The norms of a driver in a check, of every group.</summary>
    public static bbNORMY_RIDICU[] Load(bbDBCommander cmd, long ID_RIDICI, long ID_KONTROLA)
    {
      // Passing language.cz._() for both filters is what turns them off in the overload below.
      return Load(cmd, ID_RIDICI, ID_KONTROLA, language.cz._(), language.cz._());
    }

    /// <summary>
    /// All rows for the driver and check with no time limit, optionally narrowed by group and norm
    /// group.
    /// </summary>
    public static bbNORMY_RIDICU[] Load(bbDBCommander cmd,
        long ID_RIDICI, 
        long ID_KONTROLA, 
				string skupina,
				string skupina_norem)
    {
      bbDBSelectParams u = new bbDBSelectParams(false, true);
      u.Condition.AndEqualsRef(language.cz.ID_RIDICI(), ID_RIDICI);
      u.Condition.AndEqualsRef(language.cz.ID_KONTROLA(), ID_KONTROLA);
			if(skupina != language.cz._())
				u.Condition.AndEquals(language.cz.SKUPINA(), skupina);
			if(skupina_norem != language.cz._())
				u.Condition.AndEquals(language.cz.SKUPINA_NOREM(), skupina_norem);
      return(cmd.Select<bbNORMY_RIDICU>(u));
    }

    /// <summary>All groups and norm groups.</summary>
    public static bbNORMY_RIDICU[] LoadInterval(bbDBCommander cmd, DateTime CAS_OD, DateTime CAS_DO, long ID_RIDICI, long ID_KONTROLA)
    {
      return LoadInterval(cmd, CAS_OD, CAS_DO, ID_RIDICI, ID_KONTROLA, language.cz._(), language.cz._());
    }

    /// <summary>
    /// Rows in the half-open range [CAS_OD, CAS_DO); unlike the Delete helpers, no clamping to
    /// MIN_TIME or MAX_TIME is done here.
    /// </summary>
    public static bbNORMY_RIDICU[] LoadInterval(bbDBCommander cmd,
				DateTime CAS_OD, 
				DateTime CAS_DO, 
				long ID_RIDICI, 
				long ID_KONTROLA,
				string skupina,
				string skupina_norem)
    {
      bbDBSelectParams u = new bbDBSelectParams(false, true);
			u.Condition.AndGreaterEquals(language.cz.CAS(), CAS_OD);
			u.Condition.AndLower(language.cz.CAS(), CAS_DO);
			u.Condition.AndEqualsRef(language.cz.ID_RIDICI(), ID_RIDICI);
			u.Condition.AndEqualsRef(language.cz.ID_KONTROLA(), ID_KONTROLA);
			if(skupina != language.cz._())
				u.Condition.AndEquals(language.cz.SKUPINA(), skupina);
			if(skupina_norem != language.cz._())
				u.Condition.AndEquals(language.cz.SKUPINA_NOREM(), skupina_norem);
      return(cmd.Select<bbNORMY_RIDICU>(u));
    }

    /// <summary>
    /// Same half-open delete as DeleteInterval but without clamping, so the caller's bounds are
    /// used as given.
    /// </summary>
    public static void ClearInterval(bbDBCommander cmd,
				DateTime CAS_OD, 
				DateTime CAS_DO, 
				long ID_RIDICI, 
				long ID_KONTROLA,
				string skupina,
				string skupina_norem)
    {
      bbDBSQLCondition u = new bbDBSQLCondition();
			u.AndGreaterEquals(language.cz.CAS(), CAS_OD);
			u.AndLower(language.cz.CAS(), CAS_DO);
			u.AndEqualsRef(language.cz.ID_RIDICI(), ID_RIDICI);
			u.AndEqualsRef(language.cz.ID_KONTROLA(), ID_KONTROLA);
			if(skupina != language.cz._())
				u.AndEquals(language.cz.SKUPINA(), skupina);
			if(skupina_norem != language.cz._())
				u.AndEquals(language.cz.SKUPINA_NOREM(), skupina_norem);
      cmd.Delete<bbNORMY_RIDICU>(u);
    }

    /// <summary>
    /// Copies one driver's rows in [CAS_OD, CAS_DO) to another driver in the same check. The source
    /// is loaded before the target range is cleared, so when both driver ids are equal the loaded
    /// rows are still reinserted after the clear.
    /// </summary>
    public static void CopyInterval(bbDBCommander cmd,
				DateTime CAS_OD, 
				DateTime CAS_DO, 
				long ID_RIDICI,
				long ID_RIDICI_TO,
				long ID_KONTROLA,				
				string skupina,
				string skupina_norem)
    {
			bbNORMY_RIDICU[] recs = LoadInterval(cmd, CAS_OD, CAS_DO, ID_RIDICI, ID_KONTROLA, skupina, skupina_norem);
			ClearInterval(cmd, CAS_OD, CAS_DO, ID_RIDICI_TO, ID_KONTROLA, skupina, skupina_norem);
			foreach(bbNORMY_RIDICU rec in recs)
			{
				rec.ID_RIDICI = ID_RIDICI_TO;
				cmd.Insert(rec);
			}
    }

    /// <summary>
    /// Used by InsertTime and the database layer; fields keep their initializer values until set.
    /// </summary>
    public bbNORMY_RIDICU()
    {
    }
  }

  /// <summary>
  /// Localized labels for user rights, each built from a language.cz text; most editing areas
  /// appear twice, once as permission (Povoleni) and once as ban (Zakaz).
  /// </summary>
  public static class bbPRAVA_LNG
  {
         public static bbL strAdministratorskaPrava = new bbL(language.cz.AdministratorskaPrava(), language.cz._());
         public static bbL strOchranaOsobnichUdaju = new bbL(language.cz.OchranaOsobnichUdaju(), language.cz._());
         public static bbL strPovoleniEditaceDigitalnichDat = new bbL(language.cz.PovoleniEditaceDigitalnichDat(), language.cz._());
         public static bbL strPovoleniEditaceDokladu = new bbL(language.cz.PovoleniEditaceDokladu(), language.cz._());
         public static bbL strPovoleniEditaceFirem = new bbL(language.cz.PovoleniEditaceFirem(), language.cz._());
         public static bbL strPovoleniEditaceKotoucku = new bbL(language.cz.PovoleniEditaceKotoucku(), language.cz._());
         public static bbL strPovoleniEditaceRidicu = new bbL(language.cz.PovoleniEditaceRidicu(), language.cz._());
         public static bbL strPovoleniEditaceSvatku = new bbL(language.cz.PovoleniEditaceSvatku(), language.cz._());
         public static bbL strPovoleniEditaceVozidel = new bbL(language.cz.PovoleniEditaceVozidel(), language.cz._());
         public static bbL strPravoNaVsechnaVozidla = new bbL(language.cz.PravoNaVsechnaVozidla(), language.cz._());
         public static bbL strPravoNaVsechnyRidice = new bbL(language.cz.PravoNaVsechnyRidice(), language.cz._());
         public static bbL strPravoPorizovatKontroly = new bbL(language.cz.PravoPorizovatKontroly(), language.cz._());
         public static bbL strProhlizeniKontrolStrediska = new bbL(language.cz.ProhlizeniKontrolStrediska(), language.cz._());
         public static bbL strProhlizeniVsechKontrol = new bbL(language.cz.ProhlizeniVsechKontrol(), language.cz._());
         public static bbL strWebPravoAdministraceWebu = new bbL(language.cz.WebPravoAdministraceWebu(), language.cz._());
         public static bbL strWebPravoKontrolovatFiremniData = new bbL(language.cz.WebPravoKontrolovatFiremniData(), language.cz._());
         public static bbL strWebPravoUkladatFiremniData = new bbL(language.cz.WebPravoUkladatFiremniData(), language.cz._());
         public static bbL strZakazEditaceDigitalnichDat = new bbL(language.cz.ZakazEditaceDigitalnichDat(), language.cz._());
         public static bbL strZakazEditaceDokladu = new bbL(language.cz.ZakazEditaceDokladu(), language.cz._());
         public static bbL strZakazEditaceFirem = new bbL(language.cz.ZakazEditaceFirem(), language.cz._());
         public static bbL strZakazEditaceKotoucku = new bbL(language.cz.ZakazEditaceKotoucku(), language.cz._());
         public static bbL strZakazEditaceRidicu = new bbL(language.cz.ZakazEditaceRidicu(), language.cz._());
         public static bbL strZakazEditaceSvatku = new bbL(language.cz.ZakazEditaceSvatku(), language.cz._());
         public static bbL strZakazEditaceVozidel = new bbL(language.cz.ZakazEditaceVozidel(), language.cz._());
         public static bbL strZakazUpravyAPorizovaniDat = new bbL(language.cz.ZakazUpravyAPorizovaniDat(), language.cz._());
	}
}
