/*
 * Builds an interactive inspection report form and rebuilds it after every edit. MakeReport copies
 * the inspection, driver-inspection and driver data from the parameters and loads the user,
 * vehicle and trailer records inside one database command scope. It seeds default texts once per
 * driver inspection and then calls UpdateReport. UpdateReport clears the pages, refreshes the
 * vehicle, trailer and user records when they have changed, and adds every block again from stored
 * values and driving-time norm results. ActiveItemClicked changes stored values or raises report
 * events, then rebuilds unless a help action asked to skip. All state lives in the private fields,
 * so MakeReport must run before UpdateReport or ActiveItemClicked.
 */
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.Report;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
	public class r926POLT : milaBexReport
	{
		#region Locals

		private milaBexReportParams reportParams;
		private bbDBAppInfo appInfo;
		private bbKONTROLA kontrola;
		private bbKONTROLARIDICI kontrolaRidici;
		/// <summary>
		/// Vehicle record cached for the driver inspection. UpdateReport reloads it through
		/// r9XX.UpdateCar when the inspection points to another vehicle id or a click has set
		/// vozidloChanged.
		/// </summary>
		private bbKONTROLAVOZIDLA vozidlo;
		private bbKONTROLAVOZIDLA prives;
		/// <summary>
		/// User record that holds per-user texts such as nl, cpjfunkce and chkReason. Edits to it
		/// go through the *DB helpers, which raise uzivatelChanged.
		/// </summary>
		private bbKONTROLAUZIVATEL uzivatel;
		private bbKONTROLAUZIVATEL[] uzivatele;
		/// <summary>
		/// Id of the vehicle currently held in vozidlo, filled by reference in r9XX.LoadCar.
		/// UpdateReport compares it with kontrolaRidici.ID_KVOZIDLO to detect a switch; for
		/// example, a cached 5 against a stored 7 triggers a reload.
		/// </summary>
		private long vozidloId;
		/// <summary>
		/// Trailer counterpart of vozidloId, compared with kontrolaRidici.ID_KPRIVES.
		/// </summary>
		private long privesId;
		private bbDataIVRidic dataRidic = new bbDataIVRidic();
		/// <summary>
		/// Single norm evaluation result, filled by reference in rXXX.PrepareNorms. When it is
		/// non-null, UpdateReport uses it in preference to normResults.
		/// </summary>
		private AetrIII.Core.AetrResult normResult;
		/// <summary>
		/// Collection of norm results, also filled by PrepareNorms. Its count drives the status and
		/// description of txtNormErrors.
		/// </summary>
		private AetrIII.Core.AetrResults normResults = new AetrIII.Core.AetrResults();
		/// <summary>
		/// Dirty flags raised by click handlers and passed by reference to the matching Update* or
		/// *DB helper during the next rebuild.
		/// </summary>
		private bool vozidloChanged;
		private bool privesChanged;
		private bool uzivatelChanged;
		/// <summary>
		/// Set by reference in rXXX.XHelp so that the click which opened help does not rebuild the
		/// report. ActiveItemClicked resets it afterwards.
		/// </summary>
		private bool skipUpdate;
		/// <summary>
		/// Suffix appended to the UNK block names, so the template must contain one block variant
		/// per value. UpdateTransportChecks overwrites it only when goods or persons is ticked. It
		/// keeps its value between rebuilds and falls back to bbUNK.spoosby only while it is still
		/// empty.
		/// </summary>
		private string transportType = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Does not load a template; MakeReport loads one itself before building.
		/// </summary>
		public r926POLT()
		{

		}

		/// <summary>
		/// Loads the template so the instance has a localized layout before MakeReport runs.
		/// </summary>
		public r926POLT(App.bbLng lng)
		{
			LoadTemplate();
		}

		/// <summary>
		/// Reads the embedded JSON layout and localizes it for this type. MakeReport calls it on
		/// every run, so each build starts from a fresh template.
		/// </summary>
		private void LoadTemplate()
		{
			Template = bbReportItemDocument.LoadFromResource(Properties.Resources.bb_Welmerio_Reports_926POLT_v2_4_0_json);
			Template.Localize(GetType(),null);
		}

		#endregion

		#region Props

		/// <summary>
		/// Also serves as the prefix of the parameter key that marks first-time initialization in
		/// MakeReport.
		/// </summary>
		public override string ReportID
		{
			get { return ProtPrrir.r926ID; }
		}

		public override string ReportName
		{
			get { return REPLNG.str926protokolovysledcichkontroly; }
		}

		public override string ReportDescription
		{
			get { return ProtPrrir.r926desc; }
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpExpired(); }
		}

		public override string[] WorkGroups
		{
			get { return new string[] { milaBexGroups.Policie }; }
		}

		public override System.Drawing.Image ReportIcon
		{
			get { return lornerex.Welmerio.Reports.Resx.Properties.Resources.report_rp926; }
		}

		/// <summary>
		/// The report is enabled only for the ProtPrrir.lngCs language.
		/// </summary>
		protected override bool LanguageEnabledCode(string language)
		{
			return (language == ProtPrrir.lngCs);
		}

		/// <summary>
		/// These are exactly the four inputs MakeReport reads: Info, Kontrola, KontrolaRidici and
		/// DataDriver.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[]
				{
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Kontrola,
					milaBexReportParams.ReportParamType.KontrolaRidici,
					milaBexReportParams.ReportParamType.DataRidic
				};
			}
		}

		#endregion

		/// <summary>
		/// Stores the inputs in fields, loads the related records, seeds defaults on first use and
		/// builds the pages. Later clicks reuse these fields rather than rereading the parameters.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportsparam)
		{
			appInfo = reportsparam.Info;
			kontrola = reportsparam.Kontrola;
			kontrolaRidici = reportsparam.KontrolaRidici;
			dataRidic = reportsparam.DataDriver;
			reportParams = reportsparam;
			LoadTemplate();

			// The commander is disposed as soon as the four loads finish. Later reloads in
			// UpdateReport go through appInfo instead.
			using (var commander = appInfo.Database.CreateCommander())
			{
				uzivatel = r9XX.LoadUser(commander, kontrola);
				uzivatele = bbKONTROLAUZIVATEL.Load(commander, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
				// The vehicle and trailer ids are written back by reference, which gives
				// UpdateReport its baseline for change detection.
				vozidlo = r9XX.LoadCar(commander, kontrolaRidici, ref vozidloId);
				prives = r9XX.LoadTrailer(commander, kontrolaRidici, ref privesId);
			}

			// An empty value under ReportID + cInit means the defaults were never seeded for this
			// driver inspection. Storing "-" afterwards ensures the next MakeReport skips seeding
			// and keeps any edits the user made.
			if (kontrolaRidici.Params.GetString(ReportID + RPT926.cInit) == string.Empty)
			{
                // Seeds the user-level texts and may raise uzivatelChanged by reference, so the
                // first UpdateReport writes them back through r9XX.UpdateUser. The next call seeds
                // the inspection-level texts.
                r9XX.FirstInitText(appInfo, kontrola, uzivatel, [RPT926.nl, RPT926.cpjmeno, RPT926.cpjfunkce, RPT926.ncprmeno, RPT926.ncprfunkce], ref uzivatelChanged);
                r9XX.FirstInitText(appInfo, kontrola,[RPT926.ismeno, RPT926.isfunkce, RPT926.osfunkce, RPT926.osmeno, RPT926.sjmeno]);
                kontrolaRidici.Params.SetString(ReportID + RPT926.cInit, "-");
			}

			UpdateReport();
		}

		/// <summary>
		/// Rebuilds the whole form from scratch, and the order of steps matters. Records are
		/// refreshed before any values are written, and transportType is settled before the UNK
		/// block names are built from it.
		/// </summary>
		public void UpdateReport()
		{
            rXXX.TestExpiredGroup(this);

            // Without clearing, every rebuild would append a second copy of each block.
            Pages.ClearDocument();

			// The id check handles a vehicle or trailer switch, and the flag check handles edits
			// to the current record. The flag path is skipped when no record is loaded.
			if (uzivatelChanged) { r9XX.UpdateUser(appInfo, ref uzivatel, ref uzivatelChanged); }
			if (vozidloId != kontrolaRidici.ID_KVOZIDLO) { r9XX.UpdateCar(appInfo, kontrolaRidici, ref vozidlo, ref vozidloId, ref vozidloChanged); }
			if (vozidloChanged && vozidlo != null) { r9XX.UpdateCar(appInfo, kontrolaRidici, ref vozidlo, ref vozidloId, ref vozidloChanged); }
			if (privesId != kontrolaRidici.ID_KPRIVES) { r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref prives, ref privesId, ref privesChanged); }
			if (privesChanged && prives != null) { r9XX.UpdateTrailer(appInfo, kontrolaRidici, ref prives, ref privesId, ref privesChanged); }

			AddBlock(RPT926.Header);
			AddBlock(RPT926.Form);
			// Must run before the UNK blocks below, because it sets transportType and ticks the
			// transport checkboxes.
			UpdateTransportChecks();

            if (transportType == string.Empty) { transportType = bbUNK.spoosby; }

            KontrolaReportValues.SetCompany(this, kontrola);
            KontrolaReportValues.SetDriver(this, kontrolaRidici, true);
			KontrolaReportValues.SetVehicles(this, vozidlo, prives, true);
			KontrolaReportValues.SetHeader(this, kontrola, kontrolaRidici, vozidlo, uzivatel);
			SetInspectors();
			KontrolaReportValues.SetDriverValues(this, kontrolaRidici);

			// Block name is a header constant plus transportType, so goods and persons inspections
			// get different layouts. SetUnkOsoby and SetUnkText fill item sets that match each
			// variant.
			AddBlock(RPT926.UNKHeaderOsoby + transportType);
			SetUnkOsoby();
			AddBlock(RPT926.UNKHeaderText + transportType);
			SetUnkText();
			AddBlock(RPT926.SD_header);
			SetSD();
			AddBlock(RPT926.SD2_header);
			// Fills normResult and normResults by reference. Everything from here down to
			// SetAetrErrors reads those fields.
			rXXX.PrepareNorms(this, dataRidic, kontrolaRidici, ref normResult, ref normResults);
			new AetrIII.Core.AetrMessages();

			// The status is true whenever the collection is non-empty. The single-result branch
			// below can overwrite it with false.
			if (normResults.Count > 0) 
			{ SetValue(RPT926.txtNormErrors, RPT926.cStatus, true); } 
			else 
			{ SetValue(RPT926.txtNormErrors, RPT926.cStatus, false); }
            
			// The order of the branches decides the description. A direct result wins; otherwise
			// exactly one collected result supplies its own norm description. In every other case,
			// zero included, rXXX.GetNormsDescription builds the text.
			if (normResult != null)
			{
				SetValue(RPT926.txtNormErrors, "DESC", normResult.Norma.Description);
				rXXX.GetMessOnce(normResult.Messages, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO);
			}
			else if (normResults.Count == 1)
			{
				SetValue(RPT926.txtNormErrors, RPT926.cStatus, false);
				SetValue(RPT926.txtNormErrors, "DESC", normResults[0].Norma.Description);
			}
			else
			{
				SetValue(RPT926.txtNormErrors, "DESC", rXXX.GetNormsDescription(normResults));
			}

			// The five error item names passed here are the same ones ActiveItemClicked routes to
			// r9XX.XCheckErr.
			KontrolaReportValues.SetAetrErrors(this, normResult, normResults, kontrolaRidici,[RPT926.err912, RPT926.err920, RPT926.err930, RPT926.err931, RPT926.err932]);
			r9XX.SetValue(this, kontrolaRidici, RPT926.chkND);
			SetND();

			// Pending text in txtNDAdd is merged once in front of txtND and then cleared. For
			// example, an add of "A" and a stored "B" become "A\nB", and the add becomes empty.
			if (kontrolaRidici.Params.GetString(RPT926.txtNDAdd) != string.Empty)
			{
				kontrolaRidici.Params.SetString(RPT926.txtND, kontrolaRidici.Params.GetString(RPT926.txtNDAdd) + "\n" + kontrolaRidici.Params.GetString(RPT926.txtND));
				kontrolaRidici.Params.SetString(RPT926.txtNDAdd, string.Empty);
			}
	
            // A non-blank error text from bbUNKact.LoadErr is shown ahead of the stored txtND
            // under a heading. This combined text is only displayed and is not written back to the
            // parameters.
            string notErrors = bbUNKact.LoadErr(kontrolaRidici);
			if (notErrors.Trim() != string.Empty)
			{
                SetValue(RPT926.txtND, "DESC", milaBexLNG.lgStrKzavadeChyby + "\n" + notErrors + "\n" + kontrolaRidici.Params.GetString(RPT926.txtND));
			}
			else 
			{ 
				r9XX.SetValue(this, kontrolaRidici, RPT926.txtND); 
			}
                       
            r9XX.SetValue(this, kontrolaRidici, RPT926.txtNOTE);
            r9XX.SetValue(this, kontrolaRidici, [RPT926.ovypr, RPT926.ovszr, RPT926.ovtchr, RPT926.ovtsjr, RPT926.ovvvlr]);

			// The user's chkReason value "-" selects the help text, and any other value selects
			// the message text. "-" is the same tick marker UpdateTransportChecks writes.
			if (uzivatel.Params.GetString(RPT926.chkReason) == "-")
			{
				SetValue(RPT926.chkReason, "DESC", UNK926.repHlp);
			}
			else
			{
				SetValue(RPT926.chkReason, "DESC", UNK926.repMsg);
			}

            // The raw chkReason value is used as the block suffix, for example cPropis + "-", so
            // the template needs a block for each value stored there.
            AddBlock(RPT926.cPropis + uzivatel.Params.GetString(RPT926.chkReason));
            r9XX.UserSet(this, uzivatel);
            r9XX.UserPersNumberSet(this, uzivatel);
            r9XX.SetValue(this, uzivatel,[RPT926.ncprfunkce, RPT926.ncprmeno]);
		}

		/// <summary>
		/// Copies the stored ND checkbox and text values from the driver inspection into their
		/// report items.
		/// </summary>
		private void SetND()
		{
			r9XX.SetValue(this, kontrolaRidici,[RPT926.chkND_0_1, RPT926.chkND_N_1, RPT926.chkND_0_2, RPT926.chkND_N_2, RPT926.chkND_0_3]);
			r9XX.SetValue(this, kontrolaRidici, [RPT926.txtND_1, RPT926.txtND_2]);
			r9XX.SetValue(this, kontrolaRidici, [RPT926.txtND_3, RPT926.txtND_4, RPT926.txtND_5]);
			r9XX.SetValue(this, kontrolaRidici, [RPT926.txtND_0_6, RPT926.txtND_0_7, RPT926.txtND_0_8]);
		}

		/// <summary>
		/// Copies the seven stored SD values into their items.
		/// </summary>
		private void SetSD()
		{
            r9XX.SetValue(this, kontrolaRidici,[RPT926.txtSD_0_1, RPT926.txtSD_0_2, RPT926.txtSD_0_3, RPT926.txtSD_0_4, RPT926.txtSD_0_5, RPT926.txtSD_0_6, RPT926.txtSD_0_7]);
		}

		/// <summary>
		/// The persons variant fills all seventeen UNK_1 items. Every other variant fills fourteen,
		/// leaving out txtUNK_1_5, 1_10 and 1_11.
		/// </summary>
		private void SetUnkText()
		{
			if (transportType == bbUNK.spoosby)
            { r9XX.SetValue(this, kontrolaRidici, [RPT926.txtUNK_1_1, RPT926.txtUNK_1_2, RPT926.txtUNK_1_3, RPT926.txtUNK_1_4, RPT926.txtUNK_1_5, RPT926.txtUNK_1_6, RPT926.txtUNK_1_7,
						RPT926.txtUNK_1_8, RPT926.txtUNK_1_9, RPT926.txtUNK_1_10, RPT926.txtUNK_1_11, RPT926.txtUNK_1_12, RPT926.txtUNK_1_13, RPT926.txtUNK_1_14, RPT926.txtUNK_1_15, RPT926.txtUNK_1_16, RPT926.txtUNK_1_17]); }
            else
            { r9XX.SetValue(this, kontrolaRidici,[RPT926.txtUNK_1_1, RPT926.txtUNK_1_2, RPT926.txtUNK_1_3, RPT926.txtUNK_1_4, RPT926.txtUNK_1_6, RPT926.txtUNK_1_7,
						RPT926.txtUNK_1_8, RPT926.txtUNK_1_9, RPT926.txtUNK_1_12, RPT926.txtUNK_1_13, RPT926.txtUNK_1_14, RPT926.txtUNK_1_15, RPT926.txtUNK_1_16, RPT926.txtUNK_1_17]); }
		}

		/// <summary>
		/// The persons variant fills nine UNK_0 items, and every other variant fills only the first
		/// four.
		/// </summary>
		private void SetUnkOsoby()
		{
			if (transportType == bbUNK.spoosby)
			{
                r9XX.SetValue(this, kontrolaRidici, [RPT926.txtUNK_0_1, RPT926.txtUNK_0_2, RPT926.txtUNK_0_3, RPT926.txtUNK_0_4, RPT926.txtUNK_0_5, RPT926.txtUNK_0_6, RPT926.txtUNK_0_7, RPT926.txtUNK_0_8, RPT926.txtUNK_0_9]);
			}
			else
			{
                r9XX.SetValue(this, kontrolaRidici,[RPT926.txtUNK_0_1, RPT926.txtUNK_0_2, RPT926.txtUNK_0_3, RPT926.txtUNK_0_4]);
			}
		}

		/// <summary>
		/// Mirrors the six transport flags of the inspection as "-" for ticked and empty for
		/// unticked. Persons is tested after goods, so if both flags were true, transportType would
		/// end as persons. The click handlers keep each pair exclusive.
		/// </summary>
		private void UpdateTransportChecks()
		{
			if (kontrola.FIR_VNITROSTATNI_BOOL)
			{
				SetValue(RPT926.chkVNIT, "DESC", "-");
			}
			else
			{
				SetValue(RPT926.chkVNIT, "DESC", string.Empty);
			}

			if (kontrola.FIR_MEZINARODNI_BOOL)
			{
				SetValue(RPT926.chkMEZ, "DESC", "-");
			}
			else
			{
				SetValue(RPT926.chkMEZ, "DESC", string.Empty);
			}

			if (kontrola.FIR_ZBOZI_BOOL)
			{
				SetValue(RPT926.chkZBOZI, "DESC", "-");
				transportType = bbUNK.spzbozi;
			}
			else
			{
				SetValue(RPT926.chkZBOZI, "DESC", string.Empty);
			}

			if (kontrola.FIR_OSOBY_BOOL)
			{
				SetValue(RPT926.chkOSOBY, "DESC", "-");
				transportType = bbUNK.spoosby;
			}
			else
			{
				SetValue(RPT926.chkOSOBY, "DESC", string.Empty);
			}

			if (kontrola.FIR_VLASTNI_BOOL)
			{
				SetValue(RPT926.chkV, "DESC", "-");
			}
			else
			{
				SetValue(RPT926.chkV, "DESC", string.Empty);
			}

			if (kontrola.FIR_CIZI_BOOL)
			{
				SetValue(RPT926.chkC, "DESC", "-");
			}
			else
			{				
				SetValue(RPT926.chkC, "DESC", string.Empty);
			}
		}

		/// <summary>
		/// Shows four of the inspection-level texts seeded in MakeReport. Their clicks are handled
		/// by rXXX.XText.
		/// </summary>
		private void SetInspectors()
		{
            r9XX.SetValue(this, kontrola, [RPT926.ismeno, RPT926.isfunkce, RPT926.osfunkce, RPT926.osmeno]);
		}

		#region Events

		/// <summary>
		/// Every test below is an independent if rather than else-if, so each matching branch runs.
		/// The method ends with a single rebuild that reflects all the changes.
		/// </summary>
		public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
		{
			if (item.Name == RPT926.ALL)
			{
				DoReportEvent(ProtPrrir.dpALLprint, null);
			}

			if (item.Name == 
				RPT926.NORM || 
				item.Name == RPT926.UNKND || 
				item.Name == RPT926.dNA1 || 
				item.Name == RPT926.cND)
			{
				DoReportEvent(ProtPrrir.dpNORMLprint, null);
			}

			// Vehicle-related items raise the vehicle event and mark the vehicle dirty, so the
			// next rebuild calls r9XX.UpdateCar even if the id is unchanged.
			if (item.Name == RPT926.cZastVozidla || 
				item.Name == RPT926.DriverType ||
				item.Name == RPT926.druhStroje ||
				item.Name == RPT926.UNKVehOwner ||
				item.Name == RPT926.UNKVehType ||
				item.Name == RPT926.VName ||
				item.Name == RPT926.TextSPZ)
			{
				DoReportEvent(ProtPrrir.dpVEHprint, null);
				vozidloChanged = true;
			}

			// Trailer-related items raise the trailer event and set privesChanged, which triggers
			// r9XX.UpdateTrailer on the rebuild.
			if (item.Name == RPT926.ispz ||
				item.Name == RPT926.device ||
				item.Name == RPT926.cSPZP ||
				item.Name == RPT926.cJmenoPrives ||
				item.Name == RPT926.cJmenoTFirmy ||
				item.Name == RPT926.trp)
			{
				DoReportEvent(ProtPrrir.dpTRPprint, null);
				privesChanged = true;
			}

			if (item.Name == RPT926.cJedinecneCislo )
			{
				DoReportEvent(ProtPrrir.dpPOCTIprint, null);
			}

			if (item.Name == RPT926.UNKOsoby)
			{
				DoReportEvent(ProtPrrir.dpHELPprint, null);
			}

			// This test compares LockID rather than Name, so any item locked to DStart opens the
			// date selection.
			if (item.LockID == RPT926.DStart)
			{
				r9XX.XDate(kontrola, item.LockID, milaBexLNG.lgStrSelect);
			}

			if (item.Name == RPT926.DClear) { r9XX.XDateClear(kontrola, RPT926.DStart); }

			if (item.Name == RPT926.cpjmeno)
			{
                rXXX.XTextDB(appInfo, uzivatel, item.Name, ref uzivatelChanged);
			}

			if (item.Name == RPT926.ECV) { rXXX.XTextDB(appInfo, vozidlo, item.Name, ref vozidloChanged); }

			if (item.Name == RPT926.vyr) { rXXX.XTextDB(appInfo, vozidlo, item.Name, ref vozidloChanged); }

			if (item.Name == RPT926.sjmeno) { rXXX.XText(kontrola, item.Name); }

			if (item.Name == RPT926.vrobce) { rXXX.XTextDB(appInfo, vozidlo, item.Name, ref vozidloChanged); }

			if (item.Name == RPT926.ismeno) { rXXX.XText(kontrola, item.Name); }
			if (item.Name == RPT926.isfunkce) { rXXX.XText(kontrola, item.Name); }
			if (item.Name == RPT926.osfunkce) { rXXX.XText(kontrola, item.Name); }
			if (item.Name == RPT926.osmeno) { rXXX.XText(kontrola, item.Name); }

			// The transport flags come in exclusive pairs: goods/persons, domestic/international
			// and own/foreign. Ticking one clears its partner, and unticking leaves both false.
			// For example, with goods set, a click on persons sets persons and clears goods.
			if (item.Name == RPT926.chkZBOZI)
			{
				if (kontrola.FIR_ZBOZI_BOOL)
				{ kontrola.FIR_ZBOZI_BOOL = false; }
				else
				{ kontrola.FIR_ZBOZI_BOOL = true; kontrola.FIR_OSOBY_BOOL = false; }
			}
			if (item.Name == RPT926.chkOSOBY)
			{
				if (kontrola.FIR_OSOBY_BOOL)
				{ kontrola.FIR_OSOBY_BOOL = false; }
				else
				{ kontrola.FIR_OSOBY_BOOL = true; kontrola.FIR_ZBOZI_BOOL = false; }
			}

			if (item.Name == RPT926.chkVNIT)
			{
				if (kontrola.FIR_VNITROSTATNI_BOOL)
				{ kontrola.FIR_VNITROSTATNI_BOOL = false; }
				else
				{ kontrola.FIR_VNITROSTATNI_BOOL = true; kontrola.FIR_MEZINARODNI_BOOL = false; }
			}

			if (item.Name == RPT926.chkMEZ)
			{
				if (kontrola.FIR_MEZINARODNI_BOOL)
				{ kontrola.FIR_MEZINARODNI_BOOL = false; }
				else
				{ kontrola.FIR_MEZINARODNI_BOOL = true; kontrola.FIR_VNITROSTATNI_BOOL = false; }
			}

			if (item.Name == RPT926.chkV)
			{
				if (kontrola.FIR_VLASTNI_BOOL)
				{ kontrola.FIR_VLASTNI_BOOL = false; }
				else
				{ kontrola.FIR_VLASTNI_BOOL = true; kontrola.FIR_CIZI_BOOL = false; }
			}

			if (item.Name == RPT926.chkC)
			{
				if (kontrola.FIR_CIZI_BOOL)
				{ kontrola.FIR_CIZI_BOOL = false; }
				else
				{ kontrola.FIR_CIZI_BOOL = true; kontrola.FIR_VLASTNI_BOOL = false; }
			}

            // Checklist clicks pass the item name to rXXX.XCheck with the driver-inspection
            // record. SetUnkOsoby, SetUnkText, SetSD and SetND read the same names back from that
            // record when rebuilding.
            if (item.Name == RPT926.txtUNK_0_1) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_0_2) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_0_3) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_0_4) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_0_5) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_0_6) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_0_7) { rXXX.XCheck(kontrolaRidici, item.Name); }
			if (item.Name == RPT926.txtUNK_0_8) { rXXX.XCheck(kontrolaRidici, item.Name); }
			if (item.Name == RPT926.txtUNK_0_9) { rXXX.XCheck(kontrolaRidici, item.Name); }

            if (item.Name == RPT926.txtUNK_1_1) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_2) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_3) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_4) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_5) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_6) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_7) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_8) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_9) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_10) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_11) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_12) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_13) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_14) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_15) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_16) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtUNK_1_17) { rXXX.XCheck(kontrolaRidici, item.Name); }

            if (item.Name == RPT926.txtSD_0_1) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtSD_0_2) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtSD_0_3) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtSD_0_4) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtSD_0_5) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtSD_0_6) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtSD_0_7) { rXXX.XCheck(kontrolaRidici, item.Name); }

            if (item.Name == RPT926.chkND_0_1) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.chkND_N_1) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.chkND_0_2) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.chkND_N_2) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.chkND_0_3) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtND_1) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtND_2) { rXXX.XCheck(kontrolaRidici, item.Name); }

			// Uses normResult as it stood after the last rebuild, which is also the value
			// SetAetrErrors used for these items.
			if (item.Name == RPT926.err912) { r9XX.XCheckErr(normResult, kontrolaRidici, item.Name); }
			if (item.Name == RPT926.err931) { r9XX.XCheckErr(normResult, kontrolaRidici, item.Name); }
			if (item.Name == RPT926.err920) { r9XX.XCheckErr(normResult, kontrolaRidici, item.Name); }
			if (item.Name == RPT926.err930) { r9XX.XCheckErr(normResult, kontrolaRidici, item.Name); }
			if (item.Name == RPT926.err932) { r9XX.XCheckErr(normResult, kontrolaRidici, item.Name); }

            if (item.Name == RPT926.chkND) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtND_3) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtND_4) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtND_5) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtND_0_6) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtND_0_7) { rXXX.XCheck(kontrolaRidici, item.Name); }
            if (item.Name == RPT926.txtND_0_8) { rXXX.XCheck(kontrolaRidici, item.Name); }

			if (item.Name == RPT926.txtNOTE) { rXXX.XText(kontrolaRidici, item.Name); }
			if (item.Name == RPT926.txtND) { rXXX.XText(kontrolaRidici, item.Name); }

			// Builds the choice list from the current norm results and stores the selection on the
			// driver inspection under RPT926.txt871193.
			if (item.Name == RPT926.txtNormErrors)
			{ r9XX.XCombo(kontrolaRidici, RPT926.txt871193, rXXX.GetNormsList(ReportID, normResult, normResults)); }

			// Opens a modal preview of another report built from the same inspection data. The
			// form is disposed when the dialog closes.
			if (item.Name == RPT926.dbgVar)
			{
                using (frmbbReportPreview frmDBG = new frmbbReportPreview(new r934UNKAct(appInfo, kontrola, kontrolaRidici, dataRidic), bbStorage.TemporaryCSVFile))
				{ frmDBG.ShowDialog(); }
			}

			if (item.Name == RPT926.ovypr) { rXXX.XCheck(kontrolaRidici, item.Name); }
			if (item.Name == RPT926.ovszr) { rXXX.XCheck(kontrolaRidici, item.Name); }
			if (item.Name == RPT926.ovtchr) { rXXX.XCheck(kontrolaRidici, item.Name); }
			if (item.Name == RPT926.ovtsjr) { rXXX.XCheck(kontrolaRidici, item.Name); }
			if (item.Name == RPT926.ovvvlr) { rXXX.XCheck(kontrolaRidici, item.Name); }

			// The reason checkbox is stored on the user record. The changed flag then makes the
			// rebuild write the user back.
			if (item.Name == RPT926.chkReason) { r9XX.XCheckDB(appInfo, uzivatel, item.Name, ref uzivatelChanged); }
			if (item.Name == RPT926.txtAPP_PARAMS_TXT) { rXXX.XText(kontrola, item.Name); }

			// Two items act on the user's nl value: one edits it through XTextDB, the other
			// removes it through ItemDeleteDB.
			if (item.Name == RPT926.Global_VehNameClear) { rXXX.XTextDB(appInfo, uzivatel, RPT926.nl, ref uzivatelChanged); }
			if (item.Name == RPT926.Global_DelezvladPRI)
			{ r9XX.ItemDeleteDB(appInfo, uzivatel, RPT926.nl, ref uzivatelChanged); }
			if (item.Name == RPT926.cpjfunkce) { rXXX.XTextDB(appInfo, uzivatel, item.Name, ref uzivatelChanged); }
			if (item.Name == RPT926.Global_DelezvladPZI)
			{ r9XX.ItemDeleteDB(appInfo, uzivatel, RPT926.cpjfunkce, ref uzivatelChanged); }
			if (item.Name == RPT926.ncprfunkce) { rXXX.XTextDB(appInfo, uzivatel, item.Name, ref uzivatelChanged); }
			if (item.Name == RPT926.ncprmeno) { rXXX.XTextDB(appInfo, uzivatel, item.Name, ref uzivatelChanged); }

			// Help items set skipUpdate by reference, which suppresses the rebuild at the end of
			// this method.
			if (item.Name == RPT926.btnHelpND) { rXXX.XHelp(RPT926.DUTY_DRIVER_HELP, ref skipUpdate); }
			if (item.Name == RPT926.Global_DelezvladPRI_Help) { rXXX.XHelp(RPT926.TACHO_DRIVER_HELP, ref skipUpdate); }
			if (item.Name == RPT926.O_F) { rXXX.XHelp(RPT926.NAME_HELP, ref skipUpdate); }
			if (item.Name == RPT926.Global_DelezvladZZI_Help) { rXXX.XHelp(RPT926.CLICK_DRIVER_HELP, ref skipUpdate); }
			if (item.LockID == RPT926.mark_err_help) { rXXX.XHelp(item.LockID, ref skipUpdate); }

			// The reset ensures that only the click which opened help skips the rebuild, and the
			// next click rebuilds normally.
			if (!skipUpdate) { UpdateReport(); } else { skipUpdate = false; }
		}
		#endregion
	}
}
