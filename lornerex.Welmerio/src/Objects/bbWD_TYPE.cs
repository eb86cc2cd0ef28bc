/*
 * Maps one WD_TYPE row: a per-user on/off switch for one kind of watchdog check, named by
 * CLASSNAME. The class builds the matching bbWD checker subclass on demand and caches it. Changing
 * CLASSNAME drops both that cache and the stored CONFIG. InitializeTypes seeds one row per combo
 * key for the current user, and Disable removes the type's messages before saving the type as off.
 */
using lornerex.DBII;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.WatchDog;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace lornerex.Welmerio.Objects
{
	[bbDBTable("WD_TYPE")]
	[bbDBExportFullMarked()]
	public class bbWD_TYPE : bbTABLE_BASE, IbbDBIIImportable
	{
		private string CLASSNAMEVal = string.Empty;

		/// <summary>
		/// Created lazily by WDObject. It is reset to null whenever CLASSNAME changes, so the next
		/// read builds the subclass for the new name.
		/// </summary>
		private WatchDog.bbWD wdObjectVal = null;

		/// <summary>
		/// Duplicate test by user and CLASSNAME only. InsertType inserts a new row only when this
		/// returns null.
		/// </summary>
		public object AllreadyExists(bbDBCommander cmd)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, false);
			prms.Condition.AndEqualsRef(a.cz.닌뉻(), ID_UZIVATEL);
			prms.Condition.AndEquals(a.cz.뉺늄(), CLASSNAME);
			return cmd.SelectFirst<bbWD_TYPE>(prms);
		}
		
		private long ID_WD_TYPEVal = 0;
		[bbDBFieldIdentity()]
		[System.ComponentModel.Category("ID")]
		public long ID_WD_TYPE
		{
			get { return ID_WD_TYPEVal; }
			set {  
					ID_WD_TYPEVal = value; 
					

			}
		}


		private long ID_UZIVATELVal = 0;
		[bbDBFieldReference("UZIVATEL", "", "ID_UZIVATEL", "FK_WDTYPE_UZIVATEL", lornerex.DBII.bbDBSQLJoinType.InnerJoin, false, bbDBCascadeDeleteMode.None)]
		public long ID_UZIVATEL
		{
			get { return ID_UZIVATELVal; }
			set { 
				
				ID_UZIVATELVal = value;
				 
			}
		
		}
		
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
			// A changed CLASSNAME clears CONFIG, so on a new object CLASSNAME must be set before
			// CONFIG or the configuration is lost. Assigning the same name again keeps both CONFIG
			// and the cached checker.
			set { 
				if(CLASSNAMEVal != value)
				{
					CLASSNAMEVal = value;
					CONFIGVal = a.cz.늍();
					wdObjectVal = null;
				}
			}
		
		}
		
		private string CONFIGVal = a.cz.늍();
		[bbDBFieldValue(2000, bbDBStringType.STRING, true)]
		public string CONFIG
		{
			get { return CONFIGVal; }
			set
			{
				CONFIGVal = value;

			}
		
		}
		private string ENABLEDVal = a.cz.늰늉();
		[bbDBFieldValue(1, bbDBStringType.CHAR_ASCII, true)]
		public string ENABLED
		{
			get { return ENABLEDVal; }
			set { ENABLEDVal = value; }
		
		}
		
		[bbDMCaption("Zapnuto")]
		public bool Enabled
		{
			// Only the a.cz.늰늉() value counts as enabled. Any other stored text, including the
			// a.cz.뉷() value the setter writes for false, reads as false.
			get { return (this.ENABLED == a.cz.늰늉()); }
			set
			{
				if (value == true) this.ENABLED = a.cz.늰늉();
				else this.ENABLED = a.cz.뉷();
			}
		}

		[bbDMCaption("Druh kontroly")]
		public string STR_CLASSNAME
		{
			get { return bbDM.GetComboValueString(typeof(bbDMWD_TYPE_CLASS_Combo), CLASSNAME); }
			
		}
		
		[bbDMCaption("Zapnuto")]
		[bbDMMeasureValue("Zapnuto")]
		public Image ENABLED_IMG
		{
			get
			{
				if (this.ENABLED == a.cz.늰늉()) return global::늍.늌.닌();
				return global::늍.늌.늩();
			}
			
		}

		public static bbWD_TYPE[] Load(bbDBCommander cmd, long ID_UZIVATEL)
		{
			bbDBSelectParams prms = new bbDBSelectParams(false, true);
			prms.Condition.AndEqualsRef(a.cz.닌뉻(), ID_UZIVATEL);
			return cmd.Select<bbWD_TYPE>(prms,-1);
		}

		public void Enable(bbDBCommander cmd)
		{
			this.Enabled = true;
			cmd.Update(this, true);
		}

		/// <summary>
		/// The messages are deleted before the type is saved as off, so a disabled type keeps none
		/// for any user. Enable does not bring them back.
		/// </summary>
		public void Disable(bbDBCommander cmd)
		{
			bbWD_MESSAGES.DeleteByType(cmd, this.ID_WD_TYPE);
			this.Enabled = false;
			cmd.Update(this, true);
		}
		

		/// <summary>
		/// Compares CLASSNAME against each combo key in turn. A name with no branch throws an
		/// Exception whose message includes that name.
		/// </summary>
		private bbWD CreateWDObject()
		{
			if (CLASSNAME == a.cz.뉺뉦())
				return new bbWDUSER();
			if (CLASSNAME == a.cz.뉺늤())
				return new bbWDVycteniKarty();
			if (CLASSNAME == a.cz.뉺늇())
				return new bbWDVycteniVozidla();
			if (CLASSNAME == a.cz.뉺뉹())
				return new bbWDRidicDAT_OBNOVY();
			if (CLASSNAME == a.cz.뉺늦())
				return new bbWDRidicPLAT_OP_DO();
			if (CLASSNAME == a.cz.뉺뉭())
				return new bbWDRidicPLAT_ADR_DO();
			if (CLASSNAME == a.cz.뉺닖())
				return new bbWDRidicPLAT_RP_DO();
			if (CLASSNAME == a.cz.뉺늬())
				return new bbWDRidicPLAT_PASU_DO();
			if (CLASSNAME == a.cz.뉺는())
				return new bbWDRidicPLAT_PP_DO();
			if (CLASSNAME == a.cz.뉺닔())
				return new bbWDVozidloPLAT_STK_DO();
			if (CLASSNAME == a.cz.뉺닁())
				return new bbWDVozidloPLAT_SME_DO();
			if (CLASSNAME == a.cz.뉺늭())
				return new bbWDVozidloDAT_KALIBRACE();
			if (CLASSNAME == a.cz.뉺닕())
				return new bbWDVozidloSERVIS();
			if (CLASSNAME == a.cz.뉺늫())
				return new bbWDVozidloTacho();
			throw new Exception(a.cz.뉺뉴() + CLASSNAME + a.cz.뉺닗());
		}
		
		public WatchDog.bbWD WDObject
		{
			get
			{
				if (wdObjectVal == null)
				{
					wdObjectVal = CreateWDObject();
				}
				return wdObjectVal;
			}
		}

		public void Update(bbDBCommander cmd)
		{
			cmd.Update(this, true);
		}
		/* Vytvori zaznam v db pokud je typ kontroly odpovidajici classname jeste takovy neexistuje */
		public static void InsertType(string classname, bbDBAppInfo info)
		{
			try
			{
				bbWD_TYPE wd = new bbWD_TYPE();
				wd.ENABLED = a.cz.늰늉();
				wd.CLASSNAME = classname;
				wd.ID_UZIVATEL = info.Uzivatel.ID_UZIVATEL;
				// The commander exists only for this one check and insert, and using disposes it
				// even when the insert throws.
				using (bbDBCommander cmd = info.Database.CreateCommander())
				{
					if (wd.AllreadyExists(cmd) == null) cmd.Insert(wd);
				}
			}
			catch
			{
				//chyba pri pripojeni, SQL dotaz nebo uz objekt existuje - tak strasit na to po pouziti programu nebudeme, sem bychom se mohli dostat v nejakych krajnich pripadech, napr. chvilkove vypadla db nebo tak neco
			}
			
		}

		/* Projde vsechny typy kontrol a pokud jeste v databazi neexistuji tak je ulozi */
		public static void InitializeTypes(bbDBAppInfo info)
		{
			// Keys come from the same list the combo shows and are converted with ToString. Each
			// key gets its own InsertType call and its own commander, and InsertType catches its
			// own errors, so a failure on one key does not stop the rest.
			List<bbDMComboValue> values = bbDM.GetComboValues(typeof(bbDMWD_TYPE_CLASS_Combo));
			if (values == null) return;
			foreach (bbDMComboValue value in values)
			{
				InsertType(value.Key.ToString(),info);
			}
		}

	}
}
