/*
 * Maps one WD_MESSAGES row: a watchdog message tied to a check type (ID_WD_TYPE), a user and a
 * source row (RADEK_ID). It carries text columns for display and two one-character flags,
 * ZNEPLATNENO and AKTIVNI. Every data setter except the identity raises Changed, but only when the
 * value really differs. The static Load overloads select by user and, optionally, by type or by
 * the flags. SetZNEPLATNENO saves the flag, and DeleteByType clears a type's messages;
 * bbWD_TYPE.Disable is one caller of DeleteByType.
 */
using lornerex.Libs.DataModel;
using lornerex.DBII;
using System.Drawing;

namespace lornerex.Welmerio.Objects
{
	[bbDBTable("WD_MESSAGES")]
	public class bbWD_MESSAGES : bbTABLE_BASE, IbbDBIIImportable
	{
		private string CLASSNAMEVal = string.Empty;
		
		
		/// <summary>
		/// Raised by the data setters on a real change of value. Nothing in this class sets it back
		/// to false, so it stays true from the first change on.
		/// </summary>
		public bool Changed;

		/// <summary>
		/// Import duplicate check: a message counts as existing when its type, user, source row and
		/// CLASSNAME all match. The method returns the first such row from SelectFirst.
		/// </summary>
		public object AllreadyExists(bbDBCommander cmd)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			prms.Condition.AndEqualsRef(a.cz.뉺뉰(), this.ID_WD_TYPE);
			prms.Condition.AndEqualsRef(a.cz.닌뉻(), this.ID_UZIVATEL);
			prms.Condition.AndEqualsRef(a.cz.뉺늖(), this.RADEK_ID);
			prms.Condition.AndEquals(a.cz.뉺늄(), CLASSNAME);
			return cmd.SelectFirst<bbWD_MESSAGES>(prms);
		}

		private long ID_WD_MESSAGESVal = 0;
		[bbDBFieldIdentity()]
		[System.ComponentModel.Category("ID")]
		public long ID_WD_MESSAGES
		{
			get { return this.ID_WD_MESSAGESVal; }
			// The identity setter does not raise Changed, so assigning the key after an insert
			// leaves the record looking unedited.
			set {  
					ID_WD_MESSAGESVal = value; 
					

			}
		}
		
		private long ID_WD_TYPEVal = 0;
		[bbDBFieldReference("WD_TYPE", "", "ID_WD_TYPE", "FK_WDMESSAGES_WDTYPE", lornerex.DBII.bbDBSQLJoinType.InnerJoin, true, bbDBCascadeDeleteMode.None)]
		public long ID_WD_TYPE
		{
			get { return ID_WD_TYPEVal; }
			set { 
				if(ID_WD_TYPEVal != value)
				{
					ID_WD_TYPEVal = value;
				 Changed = true;
				}
			}
		
		}
		
		private long ID_UZIVATELVal = 0;
		[bbDBFieldReference("UZIVATEL", "UZIVATEL_UZIVATEL", "ID_UZIVATEL", "FK_WDMESSAGE_UZIVATEL", lornerex.DBII.bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.None)]
		public long ID_UZIVATEL
		{
			get { return ID_UZIVATELVal; }
			set { 
				if(ID_UZIVATELVal != value)
				{
					ID_UZIVATELVal = value;
				 Changed = true;
				}
			}
		
		}
		
		/// <summary>
		/// The bbDMWD_TYPE_CLASS_Combo attribute attaches the check-kind list, so CLASSNAME holds
		/// one of its keys and STR_CLASSNAME turns that key back into a caption.
		/// </summary>
		[bbDBFieldValue(50, bbDBStringType.STRING, true)]
		[bbDMCaption("Druh kontroly")]
		[bbDMMeasureValue("Roční kontrola zdravotních prohlídek řidičů.")]
		[bbDMValueSizeAttibute(50)]
		[bbDMEnableNullAttribute(false)]
		[System.ComponentModel.Category("Main")]
		[bbDMWD_TYPE_CLASS_Combo()]
		public string CLASSNAME
		{
			get { return CLASSNAMEVal; }
			set { 
				if(CLASSNAMEVal != value)
				{
					CLASSNAMEVal = value;
				 Changed = true;
				}
			}
		
		}

		private long RADEK_IDVal = 0;
		[bbDBFieldValue(true)]
		public long RADEK_ID
		{
			get { return RADEK_IDVal; }
			set { 
				if(RADEK_IDVal != value)
				{
					RADEK_IDVal = value;
				 Changed = true;
				}
			}
		
		}

		private string CONFIGVal = a.cz.늍();
		[bbDBFieldValue(2000, bbDBStringType.STRING, true)]
		public string CONFIG
		{
			get { return CONFIGVal; }
			set { 
				if(CONFIGVal != value)
				{
					CONFIGVal = value;
				 Changed = true;
				}
			}
		
		}
		
		private string LAST_STATEVal = a.cz.늍();
		[bbDBFieldValue(2000, bbDBStringType.STRING, true)]
		public string LAST_STATE
		{
			get { return LAST_STATEVal; }
			set { 
				if(LAST_STATEVal != value)
				{
					LAST_STATEVal = value;
				 Changed = true;
				}
			}
		
		}

		private string IDENTIFIKACEVal = a.cz.늍();
		[bbDMCaption("Identifikace / Nadpis")]
		[bbDMMeasureValue("Ridic josef Visarionovic Stalin")]
		[bbDBFieldValue(255, bbDBStringType.STRING, true)]
		public string IDENTIFIKACE
		{
			get { return IDENTIFIKACEVal; }
			set { 
				if(IDENTIFIKACEVal != value)
				{
					IDENTIFIKACEVal = value;
				 Changed = true;
				}
			}
		
		}
		
		private string TERMINVal = a.cz.늍();
		[bbDMCaption("Termín")]
		[bbDMMeasureValue("Do 25.5.2005 nebo 458645 tachometru")]
		[bbDBFieldValue(255, bbDBStringType.STRING, true)]
		public string TERMIN
		{
			get { return TERMINVal; }
			set { 
				if(TERMINVal != value)
				{
					TERMINVal = value;
				 Changed = true;
				}
			}
		
		}
		
		private string ZPRAVAVal = a.cz.늍();
		[bbDMCaption("Zpráva")]
		[bbDBFieldValue(512, bbDBStringType.STRING, true)]
		public string ZPRAVA
		{
			get { return ZPRAVAVal; }
			set { 
				if(ZPRAVAVal != value)
				{
					ZPRAVAVal = value;
				 Changed = true;
				}
			}
		
		}
		
		private string POZNAMKAVal = a.cz.늍();
		[bbDMCaption("Poznámka")]
		[bbDBFieldValue(512, bbDBStringType.STRING, true)]
		public string POZNAMKA
		{
			get { return POZNAMKAVal; }
			set { 
				if(POZNAMKAVal != value)
				{
					POZNAMKAVal = value;
				 Changed = true;
				}
			}
		
		}
		/// <summary>
		/// A new message starts with ZNEPLATNENO equal to tagnbbZNEPLATNENO_ACTIVE and AKTIVNI
		/// equal to a.cz.늰늉(). Those are exactly the values the flag filters in Load keep, so a
		/// fresh message passes both filters.
		/// </summary>
		private string ZNEPLATNENOVal = a.cz.뉷();

		/// <summary>The two ZNEPLATNENO values: still active, and invalidated (SetZNEPLATNENO).</summary>
		public static readonly string tagnbbZNEPLATNENO_ACTIVE = a.cz.뉷();
		public static readonly string tagnbbZNEPLATNENO_INVALID = a.cz.늰늉();
		[bbDBFieldValue(1, bbDBStringType.CHAR_ASCII, true)]
		
		public string ZNEPLATNENO
		{
			get { return ZNEPLATNENOVal; }
			set { 
				if(ZNEPLATNENOVal != value)
				{
					ZNEPLATNENOVal = value;
				 Changed = true;
				}
			}
		
		}
		private string AKTIVNIVal = a.cz.늰늉();
		[bbDBFieldValue(1, bbDBStringType.CHAR_ASCII, true)]
		public string AKTIVNI
		{
			get { return AKTIVNIVal; }
			set { 
				if(AKTIVNIVal != value)
				{
					AKTIVNIVal = value;
				 Changed = true;
				}
			}
		
		}
		

		[bbDMCaption("Druh kontroly")]
		public string STR_CLASSNAME
		{
			// Looks the stored key up in the combo list for display. It has no setter and depends
			// only on CLASSNAME.
			get { return bbDM.GetComboValueString(typeof(bbDMWD_TYPE_CLASS_Combo), CLASSNAME); }
			
			
		}
		[bbDMCaption("Uschovat")]
		[bbDMMeasureValue("Uschovat")]
		public Image ZNEPLATNENO_IMG
		{
			get
			{
				// Any ZNEPLATNENO value other than the active tag shows the invalidated image, not
				// only the invalid tag itself.
				if (ZNEPLATNENO == a.cz.뉷()) return bbWD_MESSAGES_IMG.NotInvalidatedImage;
				return bbWD_MESSAGES_IMG.InvalidatedImage;
			}
			
		}
		[bbDMCaption("Aktivní")]
		[bbDMMeasureValue("Aktivní")]
		public Image AKTIVNI_IMG
		{
			get
			{
				// AKTIVNI reads its flags the other way round from ZNEPLATNENO. The a.cz.뉷() value
				// means inactive, and every other value, the default included, shows as active.
				if (AKTIVNI == a.cz.뉷()) return bbWD_MESSAGES_IMG.InactiveImage;
				return bbWD_MESSAGES_IMG.ActiveImage;
			}
			
		}
	

		public static bbWD_MESSAGES[] Load(bbDBCommander cmd, long ID_UZIVATEL)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			prms.Condition.AndEqualsRef(a.cz.닌뉻(), ID_UZIVATEL);
			return cmd.Select<bbWD_MESSAGES>(prms,-1);
		}

		public static bbWD_MESSAGES[] Load(bbDBCommander cmd, long ID_UZIVATEL, long ID_WD_TYPE)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			prms.Condition.AndEqualsRef(a.cz.닌뉻(), ID_UZIVATEL);
			prms.Condition.AndEqualsRef(a.cz.뉺뉰(), ID_WD_TYPE);
			return cmd.Select<bbWD_MESSAGES>(prms, -1);
		}
		/// <summary>
		/// Each flag passed as false adds one filter. ZNEPLATNENE false keeps only rows still at
		/// the active tag, and NEAKTIVNI false keeps only rows whose AKTIVNI holds a.cz.늰늉().
		/// Passing true for both returns all of the user's messages, just like the one-argument
		/// overload.
		/// </summary>
		public static bbWD_MESSAGES[] Load(bbDBCommander cmd, long ID_UZIVATEL, bool ZNEPLATNENE, bool NEAKTIVNI)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			prms.Condition.AndEqualsRef(a.cz.닌뉻(), ID_UZIVATEL);
			if(ZNEPLATNENE == false)
				prms.Condition.AndEquals(a.cz.뉺닆(), a.cz.뉷());
			if(NEAKTIVNI == false)
				prms.Condition.AndEquals(a.cz.뉺늡(), a.cz.늰늉());
			return cmd.Select<bbWD_MESSAGES>(prms, -1);
		}
		/// <summary>
		/// Argument order here is type, then source row, then user, which differs from the other
		/// overloads. All three are long, so swapped arguments still compile. The method returns
		/// the first match when several rows fit.
		/// </summary>
		public static bbWD_MESSAGES Load(bbDBCommander cmd, long ID_WD_TYPE, long RADEK_ID, long ID_UZIVATEL)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			prms.Condition.AndEqualsRef(a.cz.뉺뉰(), ID_WD_TYPE);
			prms.Condition.AndEqualsRef(a.cz.닌뉻(), ID_UZIVATEL);
			prms.Condition.AndEquals(a.cz.뉺늖(), RADEK_ID);
			return cmd.SelectFirst<bbWD_MESSAGES>(prms);
		}
		/// <summary>
		/// Both branches set the flag in memory first and then call Update with the same column key
		/// that Load filters ZNEPLATNENO by. True writes the invalid tag, and false restores the
		/// active tag.
		/// </summary>
		public void SetZNEPLATNENO(bbDBCommander cmd, bool zneplatnit)
		{
			if (zneplatnit == true)
			{
				
				this.ZNEPLATNENO = a.cz.늰늉();
				cmd.Update(this, a.cz.뉺닆());
			}
			else
			{
				this.ZNEPLATNENO = a.cz.뉷();
				cmd.Update(this, a.cz.뉺닆());
			}
		}

		/// <summary>
		/// The condition tests only ID_WD_TYPE, so this removes that type's messages for every
		/// user.
		/// </summary>
		public static void DeleteByType(bbDBCommander cmd, long ID_WD_TYPE)
		{
			bbDBSQLCondition cnd = new bbDBSQLCondition();
			cnd.AndEqualsRef(a.cz.뉺뉰(), ID_WD_TYPE);
			cmd.Delete<bbWD_MESSAGES>(cnd);
		}
	
		
	}
}
