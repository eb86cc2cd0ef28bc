/*
 * Builds and refreshes an interactive report document for one inspection record and its driver
 * entry, filling template blocks with firm, driver, co-driver, car, trailer, date and checkbox
 * values. MakeReport stores the incoming parameters, loads the related user, staff list and
 * vehicles through one database commander, runs a one-time first initialization keyed in the
 * driver entry's Params, and then calls UpdateReport. UpdateReport clears the pages and rebuilds
 * the document in a fixed order, choosing block variants by the gsp suffix. ActiveItemClicked
 * routes clicks on named items to helpers that edit stored values or set change flags, and then
 * rebuilds the report unless a helper set toggle.
 */
namespace lornerex.Welmerio.Reports
{

	/// <summary>
	/// Every loaded object lives in a field so that UpdateReport and ActiveItemClicked can run
	/// again without reloading; MakeReport must run first, because only it assigns the fields that
	/// those methods read.
	/// </summary>
	public class r979EVVINIA : milaBexReport
	{

		/// <summary>
		/// Application info taken from the parameters; its Database creates the commander in
		/// MakeReport, and it is passed to every helper that writes changes back.
		/// </summary>
		lornerex.Welmerio.Bussiness.bbDBAppInfo dbOne;
		/// <summary>
		/// Inspection record; its Params hold many of the free-text, combo and date values that
		/// clicks edit and that UpdateReport shows.
		/// </summary>
		lornerex.Welmerio.Objects.bbKONTROLA olOne;
		/// <summary>
		/// Driver entry of the inspection; its ID fields decide which co-driver, car and trailer
		/// should be shown, and its Params store most checkbox and note states.
		/// </summary>
		lornerex.Welmerio.Objects.bbKONTROLARIDICI DoOne;
		lornerex.Welmerio.Objects.bbKONTROLARIDICI coOne;
		lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA voOne;
		lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA voTwo;
		/// <summary>
		/// Driver data whose Aetr object supplies the messages filtered to the entry's
		/// CAS_OD..CAS_DO interval in UpdateReport.
		/// </summary>
		lornerex.Welmerio.Data.bbDataIVRidic tiTwo;
		milaBexReportParams pgOne;
		/// <summary>
		/// Staff list loaded for the inspection and its user; UpdateReport adds one block per
		/// element, so an empty array adds none, but the array itself must not be null.
		/// </summary>
		lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL[] usOne;
		lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL usTwo;
		lornerex.Welmerio.Objects.bbUZIVATEL usDea = new lornerex.Welmerio.Objects.bbUZIVATEL();

		/// <summary>
		/// Suffix appended to block names and used as a switch throughout: empty selects one set of
		/// blocks and checkboxes, non-empty selects the other.
		/// </summary>
		string gsp = string.Empty;
		/// <summary>
		/// Set through ref by the help and clear-all helpers; when it is true after a click, the
		/// rebuild is skipped once and the flag is reset.
		/// </summary>
		bool toggle;
		/// <summary>
		/// Set through ref by first initialization and by user text edits; when true, UpdateReport
		/// first reloads usTwo through UpdateUser.
		/// </summary>
		bool toggle2;

		/// <summary>
		/// IDs of the co-driver, car and trailer that were last loaded; UpdateReport compares them
		/// with the driver entry's current IDs to detect a change.
		/// </summary>
		long codid;
		long carid;
		long trailerid;
		/// <summary>
		/// Change flags raised by clicks on co-driver, car or trailer items, or through ref by the
		/// vehicle editing helpers; they force a reload on the next UpdateReport even when the ID
		/// is unchanged.
		/// </summary>
		bool codcng;
		bool carcng;
		bool trailercng;

		/// <summary>
		/// Norm results filled by reference in PrepareNorms on each UpdateReport.
		/// </summary>
		lornerex.Welmerio.AetrIII.Core.AetrResult resOne;
		lornerex.Welmerio.AetrIII.Core.AetrResults ResTwo = new lornerex.Welmerio.AetrIII.Core.AetrResults();


		/// <summary>
		/// Leaves Template unset; that is harmless because MakeReport calls InitializeInstance
		/// itself before building anything.
		/// </summary>
		public r979EVVINIA()
		{
		}

		/// <summary>
		/// Loads the template at once, so the report can be shown before MakeReport runs.
		/// </summary>
		public r979EVVINIA(lornerex.App.bbLng lng)
		{

			InitializeInstance();

		}

		/// <summary>
		/// Reassigns Template with a copy loaded from the embedded resource and localizes it for
		/// this type; MakeReport calls it on each run so that every build starts from a newly
		/// loaded template.
		/// </summary>
		void InitializeInstance()
		{

			Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Properties.Resources.r979EVVINIA);

			Template.Localize(GetType(), null);


		}

		// - [U] - Presets 
		// - Ident 

		public override string ReportID
		{
			get
			{
				return REPLNG.ID1_979_0;
			}
		}

		public override string ReportName
		{
			get
			{
				return REPLNG.InfoName1;
			}
		}

		public override string ReportDescription
		{
			get
			{
				return REPLNG.InfoDescription1;
			}
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get
			{
				return new grpExpired();
			}
		}

		public override string[] WorkGroups
		{
			get
			{
				return new string[] { lornerex.Welmerio.rNvy.GwksNovelli };
			}
		}

		public override System.Drawing.Image ReportIcon
		{
			get
			{
				return Properties.Resources.pDoSol;
			}
		}

		// - Locale 

		protected override bool LanguageEnabledCode(string language)
		{
			// The report is enabled only for a language string exactly equal to
			// REPLNG.Localization; string == compares ordinally and is case-sensitive.
			return language == REPLNG.Localization;
		}

		// -> ZPRACOVANI SESTAVY 

		// -------------------------------------------//
		// ------------ reportparams PART ------------//
		// -------------------------------------------//

		// - Presets - default Values properties 

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				// These four parameter types match the four members that MakeReport reads: Info,
				// Kontrola, KontrolaRidici and DataDriver.
				return new milaBexReportParams.ReportParamType[] {
					 milaBexReportParams.ReportParamType.AppInfo,
					 milaBexReportParams.ReportParamType.Kontrola,
					 milaBexReportParams.ReportParamType.KontrolaRidici,
					 milaBexReportParams.ReportParamType.DataRidic
				 };
			}
		}

		public override void MakeReport(milaBexReportParams reportparams)
		{

			// - params 

			dbOne = reportparams.Info;
			// The parameters are copied into fields before any loading, because the helpers below
			// and every later UpdateReport read only the fields.
			olOne = reportparams.Kontrola;
			tiTwo = reportparams.DataDriver;
			DoOne = reportparams.KontrolaRidici;
			pgOne = reportparams;

			// - check users refresh report 

			InitializeInstance();

			// - preset params 

			using (var cmdrTWO = dbOne.Database.CreateCommander())
			{
				// One commander serves all six loads and is disposed when the using block ends.
				// The ref arguments let the helpers record the loaded co-driver, car and trailer
				// IDs in codid, carid and trailerid, which UpdateReport later compares with the
				// driver entry.
				usDea = lornerex.Welmerio.Objects.bbUZIVATEL.LoadByID(cmdrTWO, olOne.ID_UZIVATEL);
				usTwo = r9XX.LoadUser(cmdrTWO, olOne);
				usOne = lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL.Load(cmdrTWO, olOne.ID_KONTROLA, olOne.ID_UZIVATEL);
				coOne = r9XX.LoadCoDriver(cmdrTWO, DoOne, ref codid);
				voOne = r9XX.LoadCar(cmdrTWO, DoOne, ref carid);
				voTwo = r9XX.LoadTrailer(cmdrTWO, DoOne, ref trailerid);
			};

			// First-run guard. The key is ReportID concatenated with the parameter name, so the
			// marker belongs to this report. While the stored string is empty, FirstInitText runs
			// and may set toggle2, and then the marker is written so later MakeReport calls skip
			// this step.
			if (DoOne.Params.GetString(ReportID + REPLNG.paramInitKon974) == string.Empty)
			{
				r9XX.FirstInitText(dbOne, olOne, usTwo, new string[] { REPLNG.FRM_KONTROLA, REPLNG.FRM_PLATNOST }, ref toggle2);

				// - Check reportParams first load 

				DoOne.Params.SetString(ReportID + REPLNG.paramInitKon974, REPLNG.paramInitKon974I);
			};

			// - update and show report 

			UpdateReport();

		}

		/// <summary>
		/// Rebuilds the whole document from the fields. It refreshes stale related objects, clears
		/// the pages, appends blocks in a fixed order and fills each one from the inspection,
		/// driver entry, user and vehicles. The click handler calls it again after each click that
		/// does not set toggle.
		/// </summary>
		public void UpdateReport()
		{

			// - inits 

			if (toggle2)
			{
				// A pending user change from first initialization or a user text edit is applied
				// before any block reads usTwo.
				r9XX.UpdateUser(dbOne, ref usTwo, ref toggle2);
			};
			// Each related object has two triggers: an ID that no longer matches the driver entry,
			// or a click flag with a loaded object. For example, codid 5 and ID_KSPOLUJEZDEC 7
			// calls UpdateCoDriver. If that call leaves codcng set and coOne non-null, the next
			// check calls it again.
			if (codid != DoOne.ID_KSPOLUJEZDEC)
			{
				r9XX.UpdateCoDriver(dbOne, DoOne, ref coOne, ref codid, ref codcng);
			};
			if (codcng && coOne != null)
			{
				r9XX.UpdateCoDriver(dbOne, DoOne, ref coOne, ref codid, ref codcng);
			};
			if (carid != DoOne.ID_KVOZIDLO)
			{
				r9XX.UpdateCar(dbOne, DoOne, ref voOne, ref carid, ref carcng);
			};
			if (carcng && voOne != null)
			{
				r9XX.UpdateCar(dbOne, DoOne, ref voOne, ref carid, ref carcng);
			};
			if (trailerid != DoOne.ID_KPRIVES)
			{
				r9XX.UpdateTrailer(dbOne, DoOne, ref voTwo, ref trailerid, ref trailercng);
			};
			if (trailercng && voTwo != null)
			{
				r9XX.UpdateTrailer(dbOne, DoOne, ref voTwo, ref trailerid, ref trailercng);
			};
			// Without this clear, each repeated UpdateReport would append its blocks after the
			// ones already there.
			Pages.ClearDocument();

			// - type trafic, firm, driver, codriver text 

			if (olOne.FIR_OSOBY_BOOL == true)
			{
				// Non-empty suffix selects the variant blocks.
				gsp = REPLNG.FIR_ZBOZI_YES;
			}
			else
			{
				gsp = string.Empty;
			};
			// FIR_ZBOZI_BOOL overrides the suffix. Traced: OSOBY true and ZBOZI false gives the
			// suffix; both true gives empty; OSOBY false gives empty whatever ZBOZI is.
			if (olOne.FIR_ZBOZI_BOOL == true)
			{
				gsp = string.Empty;
			};

			// - new report add 

			AddBlock(REPLNG.BLK_KONTROLA + gsp);
			// These fill methods run after the first block is added and before the second, in this
			// order.
			UpdateTraffic();
			UpdateFirm();
			UpdateDriver();
			UpdateCoDriver();
			UpdateKon();
			UpdateCar();
			UpdateTrailer();

			// The keys are prefixed with ReportID, like the first-run marker, so they are stored
			// per report in the driver entry.
			rXXX.SetValue(this, DoOne, ReportID + REPLNG.paramRail);
			rXXX.SetValue(this, DoOne, ReportID + REPLNG.paramChkbx);

			// The norm results come back through the ref fields. Two message sets are taken for
			// the CAS_OD..CAS_DO interval, one from the Aetr messages and one through the Aetr
			// object, and each drives checkbox updates with the current suffix.
			rXXX.PrepareNorms(this, tiTwo, DoOne, ref resOne, ref ResTwo);
			lornerex.Welmerio.AetrIII.Core.AetrMessages msgOne = rXXX.GetMessOnce(tiTwo.Aetr.Messages, DoOne.CAS_OD, DoOne.CAS_DO);
			lornerex.Welmerio.AetrIII.Core.AetrMessages msgUser = rXXX.GetMessOnceUser(tiTwo.Aetr, DoOne.CAS_OD, DoOne.CAS_DO);

			r9XX.UpdateCheckboxs(this, msgOne, DoOne, gsp);

			r9XX.UpdateCbxByMessUser(this, msgUser, DoOne, gsp);

			// - check 

			UpdateCheckPG1();

			// - Administrator 

			if (gsp == string.Empty)
			{
				// Empty-suffix branch: administrator text, then UpdateTrailer and the checkbox
				// groups of this variant. The other branch fills three inspection texts, and the
				// partner text only when one is stored.
				SetValue(REPLNG.FRM_ADMINTEXT, REPLNG.textbox, olOne.Params.GetString(REPLNG.FRM_ADMINTEXT));


				UpdateTrailer();

				r9XX.SetValue(this, DoOne, new string[] {
					 REPLNG.paramCbx6,
					 REPLNG.paramCbx7,
					 REPLNG.paramCbx8
				 });

				r9XX.SetValue(this, DoOne, new string[] {
					 REPLNG.paramCbx27
				 });
			}
			else
			{
				r9XX.SetValue(this, olOne, new string[] {
					 REPLNG.FIR_SPEDICE,
					 REPLNG.FIR_PREVOZMEZI,
					 REPLNG.FIR_NAKLADKYVYKLADKY
				 });

				if (olOne.Params.GetString(REPLNG.DOP_Partner) != string.Empty)
				{
					SetValue(REPLNG.DOP_Partner, REPLNG.textbox, olOne.Params.GetString(REPLNG.DOP_Partner));
				};
			};

			// - check  

			AddBlock(REPLNG.BLK_TRAFFIC + gsp);

			// These ten checkbox states are shown for both variants; four more are added only when
			// the suffix is non-empty.
			r9XX.SetValue(this, DoOne, new string[] {
				 REPLNG.paramCbx9,
				 REPLNG.paramCbx10,
				 REPLNG.paramCbx11,
				 REPLNG.paramCbx12,
				 REPLNG.paramCbx13,
				 REPLNG.paramCbx14,
				 REPLNG.paramCbx15,
				 REPLNG.paramCbx16,
				 REPLNG.paramCbx17,
				 REPLNG.paramCbx18
			 });

			if (gsp != string.Empty)
			{
				r9XX.SetValue(this, DoOne, new string[] {
					 REPLNG.paramCbx27,
					 REPLNG.paramCbx28,
					 REPLNG.paramCbx29,
					 REPLNG.paramCbx30
				 });
			};

			// - update report form pgOne.2 

			UpdateCheckPG2();

			// The shown-data text and the user's name and personal number come after the second
			// checkbox page.
			SetValue(REPLNG.FRM_DATSHOWN, REPLNG.textbox, olOne.Params.GetString(REPLNG.FRM_DATSHOWN));

			r9XX.UserSet(this, usTwo);
			r9XX.UserPersNumberSet(this, usTwo);

			// DateTime.MinValue means that no date is stored. In that case the inspection time CAS
			// is shown in local time and the checkbox is cleared; otherwise the stored date is
			// shown and the checkbox is ticked. Clicking paramDatum clears the stored date again.
			if (olOne.Params.GetDateTime(REPLNG.paramDate) == DateTime.MinValue)
			{
				SetValue(REPLNG.paramDate, REPLNG.textbox, olOne.CAS.ToLocalTime().ToShortDateString());
				SetValue(REPLNG.paramDatum, REPLNG.checkbox, false);
			}
			else
			{
				SetValue(REPLNG.paramDate, REPLNG.textbox, olOne.Params.GetDateTime(REPLNG.paramDate).ToShortDateString());
				SetValue(REPLNG.paramDatum, REPLNG.checkbox, true);
			};

			// - Putovni lists, other staff 

			if (usOne.Length != 0)
			{
				// One block per staff entry. Each block sets the same two item names, one for the
				// entry's text and one for its personal number.
				foreach (lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL xOne in usOne)
				{
					AddBlock(REPLNG.paramJX);

					SetValue(REPLNG.paramJXR, REPLNG.textbox, xOne.STR_KONTROLAKONTROLAUZIVATEL);
					SetValue(REPLNG.paramJXC, REPLNG.textbox, xOne.OSOBNICISLO);
				}
			};

			// - < only one - End 

			AddBlock(REPLNG.paramJZ);
			// The closing blocks come after the staff list, so the end block is always last.
			AddBlock(REPLNG.FRM_END);

			// The object text is written only when it is stored, so an empty value leaves the
			// template's default text.
			if (DoOne.Params.GetString(REPLNG.paramObject) != string.Empty)
			{
				SetValue(REPLNG.paramObject, REPLNG.textbox, DoOne.Params.GetString(REPLNG.paramObject));
			};

		} // --End UpdateReport

		/// <summary>
		/// Chooses the texts for two pairs of flags. Because == binds tighter than &amp;, the
		/// expression "A &amp; B == false" means A and not B. Both domestic and international
		/// flags, or neither, give the same text; for own and foreign, both or neither give the
		/// combined text joined by sl18. The four cases in each pair exclude one another, so
		/// exactly one assignment runs per pair.
		/// </summary>
		public void UpdateTraffic()
		{

			// - Text variant 															

			if (olOne.FIR_VNITROSTATNI_BOOL & olOne.FIR_MEZINARODNI_BOOL)
			{
				SetValue(REPLNG.FIR_DRUHPRP, REPLNG.textbox, REPLNG.di_d077_868);
			};
			if (olOne.FIR_VNITROSTATNI_BOOL & olOne.FIR_MEZINARODNI_BOOL == false)
			{
				SetValue(REPLNG.FIR_DRUHPRP, REPLNG.textbox, REPLNG.DopVnitrostatni);
			};
			if (olOne.FIR_VNITROSTATNI_BOOL == false & olOne.FIR_MEZINARODNI_BOOL)
			{
				SetValue(REPLNG.FIR_DRUHPRP, REPLNG.textbox, REPLNG.DopMezinarodni);
			};
			if (olOne.FIR_VNITROSTATNI_BOOL == false & olOne.FIR_MEZINARODNI_BOOL == false)
			{
				SetValue(REPLNG.FIR_DRUHPRP, REPLNG.textbox, REPLNG.di_d077_868);
			};
			if (olOne.FIR_VLASTNI_BOOL & olOne.FIR_CIZI_BOOL)
			{
				SetValue(REPLNG.FIR_VLASCIZ, REPLNG.textbox, REPLNG.DopVlastni + REPLNG.sl18 + REPLNG.DopCizi);
			};
			if (olOne.FIR_VLASTNI_BOOL & olOne.FIR_CIZI_BOOL == false)
			{
				SetValue(REPLNG.FIR_VLASCIZ, REPLNG.textbox, REPLNG.DopVlastni);
			};
			if (olOne.FIR_VLASTNI_BOOL == false & olOne.FIR_CIZI_BOOL)
			{
				SetValue(REPLNG.FIR_VLASCIZ, REPLNG.textbox, REPLNG.DopCizi);
			};
			if (olOne.FIR_VLASTNI_BOOL == false & olOne.FIR_CIZI_BOOL == false)
			{
				SetValue(REPLNG.FIR_VLASCIZ, REPLNG.textbox, REPLNG.DopVlastni + REPLNG.sl18 + REPLNG.DopCizi);
			};

			// Written only when stored, so an empty stored value keeps the template text.
			if (olOne.Params.GetString(REPLNG.FIR_PRUHCAS2) != string.Empty)
			{
				SetValue(REPLNG.FIR_PRUHCAS2, REPLNG.textbox, olOne.Params.GetString(REPLNG.FIR_PRUHCAS2));
			};

		}

		public void UpdateFirm()
		{

			// Firm data comes straight from the inspection record: the name as text, and the
			// address parts (street, city, postcode) as a table.
			SetValue(REPLNG.FRM_NAZEV, REPLNG.textbox, olOne.FRM_NAZEV);
			r9XX.SetValueTable(this, REPLNG.FRM_ADRESA, new string[] {
				 olOne.FRM_ULICE,
				 olOne.FRM_MESTO,
				 olOne.FRM_PSC
			 });
			r9XX.SetValueTable(this, REPLNG.FRM_ICO, olOne.FRM_ICO_NOGUID);
			r9XX.SetValueTable(this, REPLNG.FIR_ZEMES, olOne.FRM_STAT_STR);

		}

		public void UpdateDriver()
		{

			// The name is built as JMENO + sl1 + PRIJMENI + sl1 + PRIPIS, so an empty PRIPIS still
			// leaves a trailing separator. Without a driver entry, every driver item is blanked.
			if (DoOne != null)
			{
				SetValue(REPLNG.FRM_DRIVER, REPLNG.textbox, DoOne.JMENO + REPLNG.sl1 + DoOne.PRIJMENI + REPLNG.sl1 + DoOne.PRIPIS);

				r9XX.SetValueTable(this, REPLNG.FRM_ADRESASHORT, new string[] {
					 DoOne.ULICE,
					 DoOne.MESTO,
					 DoOne.PSC
				 });

				r9XX.SetValueTable(this, REPLNG.FRM_ADRESASHORTPLUS, DoOne.STR_STAT);

				r9XX.SetValueTable(this, REPLNG.FRM_DRIVERRP, DoOne.CISLO_RP);

				r9XX.SetValueTable(this, REPLNG.FRM_DATNAROZ, DoOne.DATNAROZ);
			}
			else
			{
				SetValue(REPLNG.FRM_DRIVER, REPLNG.textbox, string.Empty);

				r9XX.SetValueEmpty(this, new string[] {
					 REPLNG.FRM_ADRESASHORT,
					 REPLNG.FRM_ADRESASHORTPLUS,
					 REPLNG.FRM_DRIVERRP
				 });

				SetValue(REPLNG.FRM_DATNAROZ, REPLNG.textbox, string.Empty);
			};

		}

		public void UpdateCoDriver()
		{

			// Mirrors UpdateDriver, using the co-driver loaded in MakeReport or UpdateReport; a
			// null coOne blanks all five co-driver items.
			if (coOne != null)
			{
				SetValue(REPLNG.FRM_CODRIVER, REPLNG.textbox, coOne.JMENO + REPLNG.sl1 + coOne.PRIJMENI + REPLNG.sl1 + coOne.PRIPIS);

				r9XX.SetValueTable(this, REPLNG.FRM_ADRESACODRIVERSHORT, new string[] {
					 coOne.ULICE,
					 coOne.MESTO,
					 coOne.PSC
				 });

				r9XX.SetValueTable(this, REPLNG.FRM_ADRESACODRIVERSHORTPLUS, coOne.STR_STAT);

				r9XX.SetValueTable(this, REPLNG.FRM_CODRIVERRP, coOne.CISLO_RP);

				r9XX.SetValueTable(this, REPLNG.FRM_DATNAROZCODRIVER, coOne.DATNAROZ);
			}
			else
			{
				SetValue(REPLNG.FRM_CODRIVER, REPLNG.textbox, string.Empty);

				r9XX.SetValueEmpty(this, new string[] {
					 REPLNG.FRM_ADRESACODRIVERSHORT,
					 REPLNG.FRM_ADRESACODRIVERSHORTPLUS,
					 REPLNG.FRM_CODRIVERRP
				 });

				SetValue(REPLNG.FRM_DATNAROZCODRIVER, REPLNG.textbox, string.Empty);
			};

		}

		public void UpdateKon()
		{

			// The validity text is read from the user's Params and not from the inspection record.
			SetValue(REPLNG.FRM_PLATNOST, REPLNG.textbox, usTwo.Params.GetString(REPLNG.FRM_PLATNOST));
			SetValue(REPLNG.FIR_KONTROLHS, REPLNG.textbox, olOne.CJ);
			SetValue(REPLNG.FRM_MISTO, REPLNG.textbox, olOne.Params.GetString(REPLNG.FRM_MISTO));
			SetValue(REPLNG.FRM_MISTA, REPLNG.textbox, olOne.Params.GetString(REPLNG.FRM_MISTA));

			// Same unset-date rule as paramDate: MinValue shows CAS in local time with formats
			// dtf7 and dtf5 and clears paramJXDClr; a stored date shows itself and ticks it.
			if (olOne.Params.GetDateTime(REPLNG.paramJXD) == DateTime.MinValue)
			{
				SetValue(REPLNG.paramJXT, REPLNG.textbox, olOne.CAS.ToLocalTime().ToString(REPLNG.dtf7));
				SetValue(REPLNG.paramJXD, REPLNG.textbox, olOne.CAS.ToLocalTime().ToString(REPLNG.dtf5));
				SetValue(REPLNG.paramJXDClr, REPLNG.checkbox, false);
			}
			else
			{
				SetValue(REPLNG.paramJXT, REPLNG.textbox, olOne.Params.GetDateTime(REPLNG.paramJXD).ToString(REPLNG.dtf7));
				SetValue(REPLNG.paramJXD, REPLNG.textbox, olOne.Params.GetDateTime(REPLNG.paramJXD).ToString(REPLNG.dtf5));
				SetValue(REPLNG.paramJXDClr, REPLNG.checkbox, true);
			};

			SetValue(REPLNG.FRM_KONTROLAPLACE, REPLNG.textbox, olOne.MISTO_KONTROLY);
			// The check interval is CAS_OD formatted with dtf8, then the sl10 separator, then the
			// end time passed through Fmt.GetCheckTo; DoOne must be non-null here.
			SetValue(REPLNG.FRM_KONTROLACAS, REPLNG.textbox, DoOne.CAS_OD.ToLocalTime().ToString(REPLNG.dtf8) + REPLNG.sl10 + Fmt.GetCheckTo(DoOne.CAS_DO.ToLocalTime()));

		}

		public void UpdateCar()
		{

			// With a car loaded, the registration item shows the production year ROKVYR while no
			// paramDate2 is stored, and the stored date once one exists; paramHOV mirrors which
			// case applies.
			if (voOne != null)
			{
				SetValue(REPLNG.FRM_CAR, REPLNG.textbox, voOne.SPZ);

				r9XX.SetValueTable(this, REPLNG.FRM_CARDETAIL, new string[] {
					 voOne.ZNACKA,
					 voOne.TYP
				 });

				r9XX.SetValueTable(this, REPLNG.FRM_CARSTAT, lornerex.Welmerio.Objects.bbSTAT.STR_STAT(voOne.STATEVID));

				if (voOne.Params.GetDateTime(REPLNG.paramDate2) == DateTime.MinValue)
				{
					SetValue(REPLNG.FRM_CARREG, REPLNG.textbox, voOne.ROKVYR.ToString());
					SetValue(REPLNG.paramHOV, REPLNG.checkbox, false);
				}
				else
				{
					SetValue(REPLNG.FRM_CARREG, REPLNG.textbox, voOne.Params.GetDateTime(REPLNG.paramDate2).ToShortDateString());
					SetValue(REPLNG.paramHOV, REPLNG.checkbox, true);
				};

				r9XX.SetValueTable(this, REPLNG.FRM_CARWEIGHT, voOne.HMOTNOST);
				r9XX.SetValueTable(this, REPLNG.FRM_CARTACHO, voOne.STR_TACHOGRAF);

				// The tachograph description and its checkbox belong to the variant blocks only,
				// so they are written only when the suffix is non-empty.
				if (string.IsNullOrEmpty(gsp) == false)
				{
					SetValue(REPLNG.FRM_TYPETACHO, REPLNG.textbox, voOne.Params.GetString(REPLNG.FIR_TACHOPOPIS).ToString());
					SetValue(REPLNG.FRM_TYPETACHO, REPLNG.checkbox, true);
				};
			}
			else
			{
				// Without a car, every car item is blanked and both checkboxes are cleared; the
				// tachograph items are touched only in the non-empty-suffix variant, as in the
				// loaded case.
				SetValue(REPLNG.FRM_CAR, REPLNG.textbox, string.Empty);

				r9XX.SetValueEmpty(this, new string[] {
					 REPLNG.FRM_CARDETAIL,
					 REPLNG.FRM_CARSTAT,
					 REPLNG.FRM_CARREG,
					 REPLNG.FRM_CARWEIGHT
				 });

				r9XX.SetValueEmpty(this, REPLNG.FRM_CARTACHO);

				SetValue(REPLNG.FRM_CARREG, REPLNG.checkbox, false);
				SetValue(REPLNG.paramHOV, REPLNG.checkbox, false);

				if (string.IsNullOrEmpty(gsp) == false)
				{
					SetValue(REPLNG.FRM_TYPETACHO, REPLNG.textbox, string.Empty);
					SetValue(REPLNG.FRM_TYPETACHO, REPLNG.checkbox, false);
				};
			};

		}

		public void UpdateTrailer()
		{

			// The trailer uses its own state text property STATEVID_STR, while the car converts
			// STATEVID through bbSTAT.STR_STAT.
			if (voTwo != null)
			{
				SetValue(REPLNG.FRM_TRAILER, REPLNG.textbox, voTwo.SPZ);

				r9XX.SetValueTable(this, REPLNG.FRM_TRAILERSTAT, voTwo.STATEVID_STR);
				r9XX.SetValueTable(this, REPLNG.FRM_TRAILERWEIGHT, voTwo.HMOTNOST);
			}
			else
			{
				SetValue(REPLNG.FRM_TRAILER, REPLNG.textbox, string.Empty);

				r9XX.SetValueEmpty(this, new string[] {
					 REPLNG.FRM_TRAILERSTAT,
					 REPLNG.FRM_TRAILERWEIGHT
				 });
			}

		} // --End UpdateTrailer

		public void UpdateCheckPG1()
		{

			// Pushes the checkbox states stored in the driver entry onto the first check page,
			// group by group; the last group depends on the suffix variant.
			r9XX.SetValue(this, DoOne, new string[] {
				 REPLNG.paramCbx2,
				 REPLNG.paramCbx3,
				 REPLNG.paramCbx4
			 });

			r9XX.SetValue(this, DoOne, new string[] {
				 REPLNG.paramCbx1,
				 REPLNG.paramCbx5
			 });

			r9XX.SetValue(this, DoOne, new string[] {
				 REPLNG.paramCbx19,
				 REPLNG.paramCbx20,
				 REPLNG.paramCbx6
			 });

			r9XX.SetValue(this, DoOne, new string[] {
				 REPLNG.paramCbx22,
				 REPLNG.paramCbx23,
				 REPLNG.paramCbx24,
				 REPLNG.paramCbx25,
				 REPLNG.paramCbx26,
				 REPLNG.paramCbx31,
				 REPLNG.paramCbx32
			 });

			r9XX.SetValue(this, DoOne, new string[] {
				 REPLNG.paramCbx22,
				 REPLNG.paramCbx23,
				 REPLNG.paramCbx24,
				 REPLNG.paramCbx25,
				 REPLNG.paramCbx26,
				 REPLNG.paramCbx31,
				 REPLNG.paramCbx32
			 });

			// The empty-suffix groups here include the same list that UpdateCheckPG2 shows in the
			// non-empty case, so each variant shows that list once.
			if (gsp == string.Empty)
			{
				r9XX.SetValue(this, DoOne, new string[] {
					 REPLNG.paramCbx7,
					 REPLNG.paramCbx21,
					 REPLNG.paramCbx8
				 });

				r9XX.SetValue(this, DoOne, new string[] {
					 REPLNG.paramCbx49,
					 REPLNG.paramCbx27,
					 REPLNG.paramCbx56,
					 REPLNG.paramCbx57,
					 REPLNG.paramCbx58,
					 REPLNG.paramCbx59,
					 REPLNG.paramCbx60,
					 REPLNG.paramCbx61,
					 REPLNG.paramCbx62,
					 REPLNG.paramCbx63,
					 REPLNG.paramCbx64,
					 REPLNG.paramCbx65,
					 REPLNG.paramCbx66,
					 REPLNG.paramCbx67,
					 REPLNG.paramCbx68,
					 REPLNG.paramCbx69
				 });
			}
			else
			{
				r9XX.SetValue(this, DoOne, new string[] {
					 REPLNG.paramCbx33
				 });

				r9XX.SetValue(this, DoOne, new string[] {
					 REPLNG.paramCbx34,
					 REPLNG.paramCbx35,
					 REPLNG.paramCbx36,
					 REPLNG.paramCbx37,
					 REPLNG.paramCbx38,
					 REPLNG.paramCbx39,
					 REPLNG.paramCbx40,
					 REPLNG.paramCbx41,
					 REPLNG.paramCbx42,
					 REPLNG.paramCbx43,
					 REPLNG.paramCbx44,
					 REPLNG.paramCbx45,
					 REPLNG.paramCbx46,
					 REPLNG.paramCbx47,
					 REPLNG.paramCbx48
				 });
			};

		}

		public void UpdateCheckPG2()
		{

			// Second check page: three checkboxes, two note texts and a final group chosen by
			// suffix.
			r9XX.SetValue(this, DoOne, new string[] {
				 REPLNG.paramCbx50,
				 REPLNG.paramCbx51,
				 REPLNG.paramCbx52
			 });

			string msgErr = bbUNKact.LoadErr(DoOne);
			// When LoadErr returns text that is not blank after trimming, the note becomes the
			// resource prefix + sl1 + error text + sl19 + stored note. Otherwise the stored note
			// alone is shown if one exists.
			if (msgErr.Trim() != string.Empty)
			{
				SetValue(REPLNG.paramCbx53, REPLNG.textbox, global::Main.Resources.r962UNKact.chk392cx + REPLNG.sl1 + msgErr + REPLNG.sl19 + DoOne.Params.GetString(REPLNG.paramCbx53));
			}
			else if (DoOne.Params.GetString(REPLNG.paramCbx53) != string.Empty)
			{
				SetValue(REPLNG.paramCbx53, REPLNG.textbox, DoOne.Params.GetString(REPLNG.paramCbx53));
			};
			if (DoOne.Params.GetString(REPLNG.paramCbx54) != string.Empty)
			{
				SetValue(REPLNG.paramCbx54, REPLNG.textbox, DoOne.Params.GetString(REPLNG.paramCbx54));
			};

			// Empty suffix shows only paramCbx55; the other variant shows the group that
			// UpdateCheckPG1 covers for the empty suffix.
			if (gsp == string.Empty)
			{
				r9XX.SetValue(this, DoOne, new string[] {
					 REPLNG.paramCbx55
				 });
			}
			else
			{
				r9XX.SetValue(this, DoOne, new string[] {
					 REPLNG.paramCbx49,
					 REPLNG.paramCbx27,
					 REPLNG.paramCbx56,
					 REPLNG.paramCbx57,
					 REPLNG.paramCbx58,
					 REPLNG.paramCbx59,
					 REPLNG.paramCbx60,
					 REPLNG.paramCbx61,
					 REPLNG.paramCbx62,
					 REPLNG.paramCbx63,
					 REPLNG.paramCbx64,
					 REPLNG.paramCbx65,
					 REPLNG.paramCbx66,
					 REPLNG.paramCbx67,
					 REPLNG.paramCbx68,
					 REPLNG.paramCbx69
				 });
			};

		}

		/// <summary>
		/// Every test below runs in sequence with no else, so the handlers of all matching names
		/// run. The | operator evaluates every comparison, which has no other effect with plain
		/// bools. Any click, even on an unmatched item, ends in a rebuild unless toggle was set.
		/// </summary>
		public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
		{

			// - clicked items 

			// - Click 

			if (item.Name == REPLNG.FRM_NAZEV | item.Name == REPLNG.FRM_ADRESA)
			{
				// Raises a report event for firm items; what the event does happens outside this
				// method.
				DoReportEvent(REPLNG.FIR_CLICKED, null);
			};

			// Any of the five driver items raises the same driver event.
			if (item.Name == REPLNG.FRM_DRIVER | item.Name == REPLNG.FRM_DRIVERRP | item.Name == REPLNG.FRM_ADRESASHORTPLUS | item.Name == REPLNG.FRM_ADRESASHORT | item.Name == REPLNG.FRM_DATNAROZ)
			{
				DoReportEvent(REPLNG.FRM_DRIVERCLICKED, null);
			};

			if (item.Name == REPLNG.FRM_CODRIVER | item.Name == REPLNG.FRM_CODRIVERRP | item.Name == REPLNG.FRM_ADRESACODRIVERSHORTPLUS | item.Name == REPLNG.FRM_ADRESACODRIVERSHORT | item.Name == REPLNG.FRM_DATNAROZCODRIVER)
			{
				DoReportEvent(REPLNG.FRM_CODRIVERCLICKED, null);
				// The flag makes the next UpdateReport reload the co-driver even when its ID did
				// not change.
				codcng = true;
			};

			// Car items raise the car event and force a car reload on rebuild; trailer items do
			// the same below.
			if (item.Name == REPLNG.FRM_CAR | item.Name == REPLNG.FRM_CARSTAT | item.Name == REPLNG.FRM_CARWEIGHT | item.Name == REPLNG.FRM_CARTACHO | item.Name == REPLNG.FRM_CARDETAIL)
			{
				DoReportEvent(REPLNG.FRM_CARCLICKED, null);
				carcng = true;
			};

			if (item.Name == REPLNG.FRM_TRAILER | item.Name == REPLNG.FRM_TRAILERSTAT | item.Name == REPLNG.FRM_TRAILERWEIGHT)
			{
				DoReportEvent(REPLNG.FRM_TRAILERCLICKED, null);
				trailercng = true;
			};

			if (item.Name == REPLNG.FRM_KONTROLAPLACE)
			{
				DoReportEvent(REPLNG.FRM_MISTOCLICKED, null);
			};

			if (item.Name == REPLNG.FIR_KONTROLHS)
			{
				DoReportEvent(REPLNG.FRM_OFFICER, null);
			};

			// Stores the current local time as the inspection date and time, which UpdateKon then
			// shows instead of CAS.
			if (item.Name == REPLNG.paramClrDate)
			{
				olOne.Params.SetDateTime(REPLNG.paramJXD, DateTime.Now);
			};
			// Matched on LockID rather than Name, so every item that shares this lock ID opens the
			// date editor.
			if (item.LockID == REPLNG.paramJXD)
			{
				r9XX.XDate(olOne, item.LockID, REPLNG.StandardFormatSP);
			};
			if (item.Name == REPLNG.paramJXDClr)
			{
				r9XX.XDateClear(olOne, REPLNG.paramJXD);
			};

			// User-level text is written through the database, and toggle2 makes the next rebuild
			// reload usTwo.
			if (item.Name == REPLNG.FRM_PLATNOST)
			{
				rXXX.XTextDB(dbOne, usTwo, item.Name, ref toggle2);
			};
			if (item.Name == REPLNG.DOP_Objekt2)
			{
				rXXX.XText(DoOne, item.Name);
			};
			if (item.Name == REPLNG.DOP_Objekt3)
			{
				rXXX.XText(DoOne, item.Name);
			};

			// The car date is saved through the database with carcng by ref, so the car can be
			// reloaded on rebuild; paramHOV clears it again.
			if (item.Name == REPLNG.FRM_CARREG)
			{
				rXXX.XDateDB(dbOne, voOne, REPLNG.paramDate2, ref carcng);
			};
			if (item.Name == REPLNG.paramHOV)
			{
				rXXX.XDateDBClear(dbOne, voOne, REPLNG.paramDate2, ref carcng);
			};

			if (item.Name == REPLNG.FRM_MISTA)
			{
				rXXX.XText(olOne, item.Name);
			};
			if (item.Name == REPLNG.FRM_ADMINTEXT)
			{
				rXXX.XText(olOne, item.Name);
			};
			if (item.Name == REPLNG.FRM_MISTO)
			{
				rXXX.XText(olOne, item.Name);
			};

			if (item.Name == REPLNG.FIR_SPEDICE)
			{
				rXXX.XText(olOne, item.Name);
			};
			if (item.Name == REPLNG.FIR_PREVOZMEZI)
			{
				rXXX.XText(olOne, item.Name);
			};
			if (item.Name == REPLNG.FIR_NAKLADKYVYKLADKY)
			{
				rXXX.XText(olOne, item.Name);
			};

			// The tachograph description is stored on the car through the database, like the car
			// date.
			if (item.Name == REPLNG.FRM_TYPETACHO)
			{
				rXXX.XTextDB(dbOne, voOne, REPLNG.FIR_TACHOPOPIS, ref carcng);
			};

			if (item.Name == REPLNG.paramTxt1)
			{
				rXXX.XText(olOne, item.Name);
			};
			if (item.Name == REPLNG.paramTxt2)
			{
				rXXX.XText(olOne, item.Name);
			};
			if (item.Name == REPLNG.paramTxt3)
			{
				rXXX.XText(olOne, item.Name);
			};
			if (item.Name == REPLNG.paramTxt4)
			{
				rXXX.XText(olOne, item.Name);
			};

			// These two clicks keep the goods and persons flags opposite to each other; the next
			// UpdateReport derives gsp from them, so the block variant switches.
			if (item.Name == REPLNG.FIR_ZBOZI)
			{
				olOne.FIR_ZBOZI_BOOL = true;
				olOne.FIR_OSOBY_BOOL = false;
			};
			if (item.Name == REPLNG.FIR_OSOBY)
			{
				olOne.FIR_OSOBY_BOOL = true;
				olOne.FIR_ZBOZI_BOOL = false;
			};

			if (item.Name == REPLNG.FIR_DRUHPRP)
			{
				r9XX.XCombo(olOne, item.Name, new string[] {
					 REPLNG.DopVnitrostatni,
					 REPLNG.DopMezinarodni
				 });
				// After the combo stores its choice, an exact match with DopVnitrostatni sets
				// domestic; any other value, including empty, sets international.
				if (olOne.Params.GetString(REPLNG.FIR_DRUHPRP) == REPLNG.DopVnitrostatni)
				{
					olOne.FIR_VNITROSTATNI_BOOL = true;
					olOne.FIR_MEZINARODNI_BOOL = false;
				}
				else
				{
					olOne.FIR_MEZINARODNI_BOOL = true;
					olOne.FIR_VNITROSTATNI_BOOL = false;
				};
			};

			if (item.Name == REPLNG.FIR_VLASCIZ)
			{
				r9XX.XCombo(olOne, item.Name, new string[] {
					 REPLNG.DopVlastni,
					 REPLNG.DopCizi
				 });
				// Assigns the string fields FIR_VLASTNI and FIR_CIZI, not the _BOOL properties.
				// Any stored value other than DopVlastni, including empty, takes the else branch.
				if (olOne.Params.GetString(REPLNG.FIR_VLASCIZ) == REPLNG.DopVlastni)
				{
					olOne.FIR_VLASTNI = REPLNG.FIR_PRIPUSTPOZ_spravne;
					olOne.FIR_CIZI = REPLNG.FRM_NUM3;
				}
				else
				{
					olOne.FIR_VLASTNI = REPLNG.FRM_NUM3;
					olOne.FIR_CIZI = REPLNG.FIR_PRIPUSTPOZ_spravne;
				};
			};

			// The partner choice is kept only in the inspection's Params and is shown by
			// UpdateReport when it is non-empty.
			if (item.Name == REPLNG.DOP_Partner)
			{
				r9XX.XCombo(olOne, item.Name, new string[] {
					 REPLNG.DOP_Partner1,
					 REPLNG.DOP_Partner2,
					 REPLNG.DOP_Partner3,
					 REPLNG.FIR_VALCHECK
				 });
			};
			if (item.Name == REPLNG.FIR_PRUHCAS2)
			{
				r9XX.XCombo(olOne, item.Name, new string[] {
					 REPLNG.FIR_PRUHCAS2A,
					 REPLNG.FIR_PRUHCAS2B
				 });
			};

			// Each checkbox item toggles its own state, stored in the driver entry under the
			// item's name, which UpdateCheckPG1 and UpdateCheckPG2 read back.
			if (item.Name == REPLNG.paramCbx2)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx3)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx4)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx33)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx70)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx1)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx5)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx19)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx20)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx6)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx7)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx21)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx8)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx71)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx22)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx23)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx24)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx25)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx26)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx31)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx32)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx49)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx27)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx56)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx57)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx58)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx59)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx60)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx61)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx62)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx63)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx64)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx65)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx66)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx67)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx68)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx69)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx52)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx72)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx9)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx10)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx11)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx12)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx28)
			{
				rXXX.XCheck(DoOne, item.Name);
			};

			// These four checkboxes go through XCheckErr instead of XCheck.
			if (item.Name == REPLNG.paramCbx13)
			{
				r9XX.XCheckErr(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx14)
			{
				r9XX.XCheckErr(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx29)
			{
				r9XX.XCheckErr(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx73)
			{
				r9XX.XCheckErr(DoOne, item.Name);
			};

			if (item.Name == REPLNG.paramCbx15)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx16)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx17)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx18)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx30)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx74)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx34)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx35)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx36)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx37)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx38)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx75)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx39)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx40)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx41)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx42)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx43)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx44)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx45)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx46)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx47)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx48)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx50)
			{
				rXXX.XCheck(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx51)
			{
				rXXX.XCheck(DoOne, item.Name);
			};

			// The note and object texts are stored in the driver entry, not in the inspection
			// record.
			if (item.Name == REPLNG.paramCbx53)
			{
				rXXX.XText(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramCbx54)
			{
				rXXX.XText(DoOne, item.Name);
			};
			if (item.Name == REPLNG.paramObject)
			{
				rXXX.XText(DoOne, item.Name);
			};

			if (item.Name == REPLNG.paramCbx55)
			{
				rXXX.XCheck(DoOne, item.Name);
			};

			if (item.Name == REPLNG.FRM_DATSHOWN)
			{
				rXXX.XText(olOne, item.Name);
			};

			// Edits and deletes the FRM_KONTROLA text of the user; toggle2 makes the rebuild
			// reload usTwo.
			if (item.Name == REPLNG.FRM_KONTROLAEDIT)
			{
				rXXX.XTextDB(dbOne, usTwo, REPLNG.FRM_KONTROLA, ref toggle2);
			};
			if (item.Name == REPLNG.FRM_KONTROLADEL)
			{
				r9XX.ItemDeleteDB(dbOne, usTwo, REPLNG.FRM_KONTROLA, ref toggle2);
			};

			// Edits and deletes a second user-level text in the same way as FRM_KONTROLA.
			if (item.Name == REPLNG.paramCbx5loString)
			{
				rXXX.XTextDB(dbOne, usTwo, item.Name, ref toggle2);
			};
			if (item.Name == REPLNG.FIR_7)
			{
				r9XX.ItemDeleteDB(dbOne, usTwo, REPLNG.paramCbx5loString, ref toggle2);
			};

			// Sets or clears paramDate, which UpdateReport shows against CAS.
			if (item.Name == REPLNG.paramDate)
			{
				rXXX.XDate(olOne, item.Name);
			};
			if (item.Name == REPLNG.paramDatum)
			{
				r9XX.XDateClear(olOne, REPLNG.paramDate);
			};

			if (item.Name == REPLNG.DOP_382)
			{
				// Opens a modal preview of another report built from the same objects and the
				// temporary CSV path; the using block disposes the form once it closes, and the
				// rebuild runs afterwards.
				using (var form382 = new lornerex.Libs.Report.frmbbReportPreview(new r934UNKAct(dbOne, olOne, DoOne, tiTwo), lornerex.Welmerio.Bussiness.bbStorage.TemporaryCSVFile))
					form382.ShowDialog();
			};

			// These helpers take toggle by ref; when they set it, the rebuild below is skipped for
			// this click.
			if (item.Name == REPLNG.paramClrAll)
			{
				rXXX.XSet(new string[] {
					 REPLNG.PrefixBoolyTextItem
				 }, ref toggle);
			};

			if (item.Name == REPLNG.FIR_ModifyButton)
			{
				rXXX.XHelp(REPLNG.PrefixFIR_ButtonItem, ref toggle);
			};

			if (item.Name == REPLNG.paramHelpS1)
			{
				rXXX.XHelp(REPLNG.FIR_Note, ref toggle);
			};

			if (item.Name == REPLNG.FIR_noClick)
			{
				rXXX.XHelp(REPLNG.PrefixFirItem, ref toggle);
			};

			if (item.Name == REPLNG.paramHelpS2)
			{
				rXXX.XHelp(REPLNG.PrefixHelpItem, ref toggle);
			};

			// Matched on LockID, so any item in that lock group passes its own lock ID to the help
			// helper.
			if (item.LockID == REPLNG.PrefixFIR_ObalItem)
			{
				rXXX.XHelp(item.LockID, ref toggle);
			};

			// - reprint, and more 

			if (toggle == false)
			{
				// A false toggle rebuilds the report. A true one is consumed by resetting it, so
				// the next click rebuilds again.
				UpdateReport();
			}
			else
			{
				toggle = false;
			};

		}

	}

}
