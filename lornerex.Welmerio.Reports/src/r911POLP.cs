/*
 * Builds and refreshes an editable report for one control record (kon) and its driver record (ri).
 * MakeReport takes the parameters, reloads the template, loads the user, co-users, vehicle and
 * trailer through a short-lived database commander, seeds first-run text, adds two blocks and
 * calls UpdateReport. UpdateReport reloads whichever user, vehicle or trailer data the change
 * flags or changed IDs point to, then writes every value into both blocks. ActiveItemClicked edits
 * kon, ri, uzi or voz according to the clicked item, sets those flags and runs UpdateReport again.
 * MakeReport must run first, because the other methods read the fields it fills.
 */
using System;
using lornerex.Libs.Report;
using D = 춧.췇;    // 11.911 - data
using M = lornerex.Welmerio.Reports.KontrolaReportValues;    // 11.911 - methods
using M9 = lornerex.Welmerio.Reports.r9XX;  // 11.9XX - methods
using MX = lornerex.Welmerio.Reports.rXXX;  // 11.4XX - methods
using var = a.bm;    // 11.9XX - values


namespace lornerex.Welmerio.Reports
{
	public class r911POLP : milaBexReport
	{
		/// <summary>
		/// Leaves Template unset; MakeReport loads it before any values are written.
		/// </summary>
		public r911POLP() { }
		public r911POLP(lornerex.App.bbLng lng)
		{
			// Loads the template at construction, unlike the parameterless constructor.
			LoadTemplate();
		}
		/// <summary>
		/// Replaces Template with a fresh copy from the resource and localizes it for this type, so
		/// every call discards values written into the previous template.
		/// </summary>
		private void LoadTemplate()
		{
			Template = Libs.Report.bbReportItemDocument.LoadFromResource(D.췧춢());		Template.Localize(GetType(), null);
		}

		public override string ReportID { get { return var.췑췣(); } }
		public override string ReportName { get { return (string)REPLNG.strpolicejnikontrola; } }
		public override string ReportDescription { get { return var.췷췈(); } }
		public override milaBexReportGroupInfo ReportGroup { get { return new grpExpired(); } }
		public override string[] WorkGroups { get { return new string[] { var.췉춰() }; } }
		public override System.Drawing.Image ReportIcon { get { return 춧.춌.춆(); } }
		/// <summary>
		/// Only the single language string from var.췳춟() is enabled.
		/// </summary>
		protected override bool LanguageEnabledCode(string language) { return language == var.췳춟(); }
		/// <summary>
		/// MakeReport reads Info, Kontrola, KontrolaRidici and DataDriver from the parameters it is
		/// given.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic }; } }

		#region báze MakeReport, UpdateReport
		lornerex.Welmerio.Bussiness.bbDBAppInfo db;
		lornerex.Welmerio.Objects.bbKONTROLA kon;
		lornerex.Welmerio.Objects.bbKONTROLARIDICI ri;
		lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA voz;
		/// <summary>
		/// voz and tah come from M9.LoadCar and M9.LoadTrailer and may be null, which UpdateReport
		/// checks before the flag-driven reloads.
		/// </summary>
		lornerex.Welmerio.Objects.bbKONTROLAVOZIDLA tah;
		lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL uzi;
		lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL[] uzis;

		/// <summary>
		/// Overwritten in MakeReport with reportparams.DataDriver, then passed to MX.PrepareNorms
		/// and to the r934UNKAct preview.
		/// </summary>
		private lornerex.Welmerio.Data.bbDataIVRidic datadriver = new lornerex.Welmerio.Data.bbDataIVRidic();     // enhanced IV report need data for TGO
		milaBexReportParams reportparams;		// used when changers data DriverID, VehicleID, TrailerID, ...

		/// <summary>
		/// Set by M9.FirstInitText, MX.XTextDB and M9.ItemDeleteDB through ref; while true, the
		/// next UpdateReport calls M9.UpdateUser.
		/// </summary>
		bool editorUZIVATEL = false;
		/// <summary>
		/// Set through ref by MX.XHelp; when true, ActiveItemClicked skips one UpdateReport and
		/// resets it.
		/// </summary>
		bool willEXIT = false;
		/// <summary>
		/// Set on trailer tachograph clicks and passed by ref to M9.UpdateTrailer.
		/// </summary>
		bool loadedtrailer = false;
		/// <summary>
		/// Set on vehicle tachograph clicks and by MX.XTextDB on voz, and passed by ref to
		/// M9.UpdateCar.
		/// </summary>
		bool willEDITuser = false;
		/// <summary>
		/// IDs of the vehicle and trailer currently loaded; UpdateReport compares them with
		/// ri.ID_KVOZIDLO and ri.ID_KPRIVES to spot a changed selection.
		/// </summary>
		long vehiceKVOZIDLO;
		long trailerKPRIVES;

		/// <summary>
		/// selectedNorm may stay null; both fields are refilled by MX.PrepareNorms through ref on
		/// every UpdateReport.
		/// </summary>
		lornerex.Welmerio.AetrIII.Core.AetrResult selectedNorm;
		lornerex.Welmerio.AetrIII.Core.AetrResults norms = new lornerex.Welmerio.AetrIII.Core.AetrResults();

		public override void MakeReport(milaBexReportParams reportparams)
		{
			db = reportparams.Info; kon = reportparams.Kontrola; ri = reportparams.KontrolaRidici; datadriver = reportparams.DataDriver;
			this.reportparams = reportparams;
			// Reloading here gives each MakeReport a clean template even when the constructor
			// already loaded one.
			LoadTemplate();

			// The local db shadows the field, so this.db is needed to reach it; the commander is
			// disposed after loading, and later database work passes the field instead.
			using (lornerex.DBII.bbDBCommander db = this.db.Database.CreateCommander())
			{
				uzi = M9.LoadUser(db, kon);
				uzis = lornerex.Welmerio.Objects.bbKONTROLAUZIVATEL.Load(db, kon.ID_KONTROLA, kon.ID_UZIVATEL);
				voz = M9.LoadCar(db, ri, ref vehiceKVOZIDLO);
				tah = M9.LoadTrailer(db, ri, ref trailerKPRIVES);
			}

			// An empty value under ReportID plus the suffix key marks a first run for this ri; the
			// initial texts are seeded and the key is written before any values are shown.
			if (ri.Params.GetString(ReportID + var.춲췦()) == string.Empty)
			{
				M9.FirstInitText(this.db, kon, uzi, new string[] { var.췗춦(), var.췰축() }, ref editorUZIVATEL);
				ri.Params.SetString(ReportID + var.춲췦(), var.춐());
			}

			// UpdateReport selects these two blocks by the same names.
			AddBlock(var.췎춞());
			AddBlock(var.췎충());

			UpdateReport();
		}

		public void UpdateReport()
		{
			// Runs before any values are written.
			MX.TestExpiredGroup(this);

			#region 11.9xx aktualizace všech ËÈÆ
			if (editorUZIVATEL)
			{
				M9.UpdateUser(db, ref uzi, ref editorUZIVATEL);
			}
			// A changed vehicle ID triggers a reload; if willEDITuser is still true after that
			// call, the next check runs M9.UpdateCar a second time in the same pass.
			if (vehiceKVOZIDLO != ri.ID_KVOZIDLO)
			{
				M9.UpdateCar(db, ri, ref voz, ref vehiceKVOZIDLO, ref willEDITuser);
			}
			if (willEDITuser != false && voz != null)
			{
				M9.UpdateCar(db, ri, ref voz, ref vehiceKVOZIDLO, ref willEDITuser);
			}
			// The trailer follows the same two-step pattern as the vehicle, with loadedtrailer as
			// its flag.
			if (trailerKPRIVES != ri.ID_KPRIVES)
			{
				M9.UpdateTrailer(db, ri, ref tah, ref trailerKPRIVES, ref loadedtrailer);
			}
			if (loadedtrailer != false && tah != null)
			{
				M9.UpdateTrailer(db, ri, ref tah, ref trailerKPRIVES, ref loadedtrailer);
			}
			#endregion


			// The values below go to the first block; SetHeader runs again after the second block
			// is selected, so the header appears in both.
			SelectBlock(var.췎춞());
			#region XCheck
			// A non-empty stored value selects one check text and Black for the two items named
			// under the second block's key; empty selects the other text and White.
			if (kon.Params.GetString(var.췷췙()) != string.Empty)
			{
				SetValue(var.췷췙(), var.췥(), var.췷춸());
				SetValue(var.췎충(), var.췷춪(), var.춺췹(), System.Drawing.Color.Black);
				SetValue(var.췎충(), var.췷췃(), var.춺췹(), System.Drawing.Color.Black);
			}
			else
			{
				SetValue(var.췷췙(), var.췥(), var.췷취());
				SetValue(var.췎충(), var.췷춪(), var.춺췹(), System.Drawing.Color.White);
				SetValue(var.췎충(), var.췷췃(), var.춺췹(), System.Drawing.Color.White);
			}
			#endregion
			#region doprava

			M.SetCompany(this, kon);

			#endregion
			#region Pole
			
			M.SetDriver(this, ri, true);									// Pole
			M.SetVehicles(this, voz, tah, true);					// Síla soupravy
			M.SetHeader(this, kon, ri, voz, uzi);					// Výjimky

			// On turns the road-type code into display text; an unknown code shows an empty
			// string.
			SetValue(var.췷춉(), var.췥(), On(kon.TYP_SILNICE));	// Pozemní komunikace
			SetHeader();
			M.SetInterval(this, ri);										// Doba jízdy
			SetControlStart();
			M.SetDriverValues(this, ri);											// Doba přestávky
			M.SetTransportKind(this, kon);										// Rychlostní omezovač

			
			#region doplnky
			SetSupplements();
			#endregion doplnky

			SelectBlock(var.췎충());
			SetHeader();
			#endregion

			#region Norma pro 2010... uznavani
			
			// Reads uzi.Params directly, so uzi must not be null here.
			SetValue(var.췰축(), var.췥(), uzi.Params.GetString(var.췰축()));


			MX.PrepareNorms(this, datadriver, ri, ref selectedNorm, ref norms);

			// The flag is on when at least one norm exists, but it is switched off again below
			// when exactly one norm exists and none is selected.
			if (norms.Count > 0)
			{
				SetValue(var.췷췬(), var.췊(), true);
			}
			else
			{
				SetValue(var.췷췬(), var.췊(), false);
			}
			// Description choice: a selected norm shows its own; one norm and no selection shows
			// that norm; otherwise, including zero norms or three unselected ones,
			// MX.GetNormsDescription combines the list.
			if (selectedNorm != null)
			{
				SetValue(var.췷췬(), var.췥(), selectedNorm.Norma.Description);
			}
			else if (norms.Count == 1)
			{
				SetValue(var.췷췬(), var.췊(), false);
				SetValue(var.췷췬(), var.췥(), norms[0].Norma.Description);
			}
			else
			{
				SetValue(var.췷췬(), var.췥(), MX.GetNormsDescription(norms));
			}
			#endregion


			#region norms with calculation

			M.SetDriverVehicleValues(this, ri, voz);			// set SPECIAL combobox
			// These five item names are the ones ActiveItemClicked routes to M9.XCheckErr.
			M.SetAetrErrors(this, selectedNorm, norms, ri, new string[] { var.췑췛(), var.췱췑(), var.춎췧(), var.춎춧(), var.춎췓() });
			#endregion

			#region závěr protokolu

			SetProxy();




			M9.SetValue(this, ri, var.췱췯());						// Značka tachografu
			M9.SetValue(this, ri, var.춽췸());							// Jméno kontrolora

			// Pending text is moved once into the remarks: pending "A" and remarks "B" become "A",
			// separator, "B", and the pending key is cleared so a later pass does not add it
			// again.
			if (ri.Params.GetString(var.췱췁()) != string.Empty)
			{
				ri.Params.SetString(var.췱출(), ri.Params.GetString(var.췱췁()) + var.춽췚() + ri.Params.GetString(var.췱출()));
				ri.Params.SetString(var.췱췁(), string.Empty);
			}
			
			// When LoadErr returns non-blank text, the shown remarks are a prefix, a separator,
			// the error text, a separator and the stored remarks; the stored remarks themselves
			// are not changed.
			string sErr = bbUNKact.LoadErr(ri);
			if (sErr.Trim() != string.Empty)
			{
				SetValue(var.췱출(), var.췥(), 춧.췾.췱() + var.췧춾() + sErr + var.춽췚() + ri.Params.GetString(var.췱출()));
			}
			else
			{
				M9.SetValue(this, ri, var.췱출());						// Další poznámky
			}
			#endregion

			M9.UserSet(this, uzi);
			M9.CoUsersSet(this, kon, uzis, var.췷췄());


		}

		private void SetHeader()
		{
			SetValue(var.춺췕(), var.췥(), kon.CJ);					// Číslo jednací
			M9.SetValue(this, kon, var.췷춬());							// Provozovatel silniční dopravy

			// The first call stores kon.CAS in local time into ri.Params, so later passes and user
			// edits keep the stored date instead of the default.
			if (ri.Params.GetDateTime(var.췷춰()) == DateTime.MinValue)
			{ ri.Params.SetDateTime(var.췷춰(), kon.CAS.ToLocalTime()); }
			M9.SetValueDateTime(this, ri, var.췷춰());							// Datum kontroly
		}
		private void SetControlStart()
		{
			M9.SetValue(this, ri, new string[] { var.췱춟(), var.췱췞() });	// Začátek kontroly
		}

		private void SetProxy()
		{
			M9.SetValue(this, ri, var.췷췤());							// Zmocněnec
			M9.SetValue(this, ri, new string[] { var.췏춲(), var.췏춯(), var.췏췉() });	// tis, oðk, vykn
		}

		/// <summary>
		/// With no stored choice, all three supplement options are shown joined by a separator.
		/// </summary>
		private void SetSupplements()                         // doplňky
		{
			if (kon.Params.GetString(var.췷춗()) != string.Empty)
			{
				M9.SetValue(this, kon, var.췷춗());
			}
			else
			{
				SetValue(var.췷춗(), var.췥(), REPLNG.DopEU + var.춫춫() + REPLNG.DopmimoEU + var.춫춫() + REPLNG.Dop478);
			}
		}

		/// <summary>
		/// Four codes map to three texts; two different codes both map to typjina.
		/// </summary>
		private string On(string m)
		{
			if (m == var.췖췽()) return REPLNG.typdalnice;
			if (m == var.췓춱()) return REPLNG.typ1trida;
			if (m == var.췓췕()) return REPLNG.typjina;
			if (m == var.췓췵()) return REPLNG.typjina;
			return string.Empty;
		}
		#endregion

		/// <summary>
		/// Every test is an independent if, so one click may match several branches, both by Name
		/// and by LockID, before the closing UpdateReport.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			#region Přesnost záznamu

			if (item.Name == var.췏() || item.Name == var.췰춯() || item.Name == var.췆췚() || item.Name == var.췰춱()) { DoReportEvent(var.춯충(), null); }
			if (item.Name == var.축() || item.Name == var.췆춸() || item.Name == var.췆춪() || item.Name == var.췰췵()) { DoReportEvent(var.춯췐(), null); }

			#endregion

			#region TAHOgraf vozidla

			// Besides raising the event, this marks the vehicle for the reload in the next
			// UpdateReport.
			if (item.Name == var.췗() || item.Name == var.췆췿() || item.Name == var.췆췸() || item.Name == var.췆춉() || item.Name == var.췆췃()
				|| item.Name == var.췆취() || item.Name == var.췆춥()) { DoReportEvent(var.춤췸(), null); willEDITuser = true; }

			#endregion

			#region TACHOgraf tahou kola

			// Marks the trailer for the reload in the next UpdateReport.
			if (item.Name == var.췱() || item.Name == var.췆췁() || item.Name == var.췆췯()
				|| item.Name == var.췆췬() || item.Name == var.췆춬() || item.Name == var.췆출()) { DoReportEvent(var.춯춿(), null); loadedtrailer = true; }
			#endregion

			#region doplňky

			if (item.Name == var.췆췙()) { DoReportEvent(var.춯춋(), null); }

			#endregion

			#region Firma

			if (item.Name == var.춺췕()) { DoReportEvent(var.춯췀(), null); }

			#endregion

			#region Začátek kontroly
			if (item.LockID == var.춺()) { M9.XDate(kon, item.LockID, var.췧췅()); }
			if (item.Name == var.춻()) { M9.XDateClear(kon, var.춺()); }
			if (item.Name == var.췷추()) { MX.XCheck(ri, item.Name); }				// Podrobný režim
			#endregion
			#region doprava
			// Any stored value other than DopOsobni, including empty, takes the else branch.
			if (item.Name == var.췆췩()) { M9.XCombo(kon, item.Name, new string[] { REPLNG.DopOsobni, REPLNG.DopNakladni });
				if (kon.Params.GetString(var.췆췩()) == REPLNG.DopOsobni)
				{ kon.FIR_OSOBY = var.췎춿(); kon.FIR_ZBOZI = var.췖춦(); }
				else
				{ kon.FIR_ZBOZI = var.췎춿(); kon.FIR_OSOBY = var.췖춦(); }
			}
			#endregion

			#region doplňky
			// Exactly one of the three keys receives the var.췓춱() value and the other two are
			// cleared; if the stored choice matches none of the options, all three keys stay as
			// they were.
			if (item.Name == var.췷춗()) { M9.XCombo(kon, item.Name, new string[] { REPLNG.DopEU, REPLNG.DopmimoEU, REPLNG.Dop478 });
				if (kon.Params.GetString(var.췷춗()) == REPLNG.DopEU)
				{
					kon.Params.SetString(var.축축(), var.췓춱()); kon.Params.SetString(var.축췔(), string.Empty); kon.Params.SetString(var.축춽(), string.Empty);
				}
				if (kon.Params.GetString(var.췷춗()) == REPLNG.DopmimoEU)
				{
					kon.Params.SetString(var.축축(), string.Empty); kon.Params.SetString(var.축췔(), var.췓춱()); kon.Params.SetString(var.축춽(), string.Empty);
				}
				if (kon.Params.GetString(var.췷춗()) == REPLNG.Dop478)
				{
					kon.Params.SetString(var.축축(), string.Empty); kon.Params.SetString(var.축췔(), string.Empty); kon.Params.SetString(var.축춽(), var.췓춱());
				}	
			}
			#endregion
			#region plnomocenstvi za firmu
			// As with the transport kind, any value other than DopVlastni falls to the else
			// branch.
			if (item.Name == var.췆췴()) { M9.XCombo(kon, item.Name, new string[] { REPLNG.DopVlastni, REPLNG.DopCizi });
				if (kon.Params.GetString(var.췆췴()) == REPLNG.DopVlastni)
				{ kon.FIR_VLASTNI = var.췎춿(); kon.FIR_CIZI = var.췖춦(); }
				else
				{ kon.FIR_VLASTNI = var.췖춦(); kon.FIR_CIZI = var.췎춿(); }
			}
			#endregion



			if (item.Name == var.췷췙()) { MX.XCheck(kon, item.Name); }				// Přestupek na místě
			if (item.Name == var.췷춬()) { MX.XText(kon, item.Name); }					// Provozovatel dopravy
			#region Doba jízdy
			if (item.Name == var.췷춰()) { M9.XDate(ri, item.Name); }					// Datum
			#endregion
			#region Důvod kontroly
			if (item.Name == var.췰축()) { MX.XTextDB(db, uzi, item.Name, ref editorUZIVATEL); }
			#endregion
			// The ref flag makes the next UpdateReport reload the vehicle after this edit.
			if (item.Name == var.췆췅()) { MX.XTextDB(db, voz, item.Name, ref willEDITuser); }
			if (item.Name == var.췆췺()) { MX.XTextDB(db, voz, item.Name, ref willEDITuser); }
			if (item.Name == var.췆췋()) { MX.XText(kon, item.Name); }
			if (item.Name == var.췆춓()) { MX.XTextDB(db, voz, item.Name, ref willEDITuser); }
			if (item.Name == var.췆춰()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췆췤()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췆춗()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췆추()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췆츁()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췆췪()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췆춭()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췆춙()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췆췛()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춧()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췧()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췓()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췜()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췾()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췍()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췳()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춫()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗츅()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춌()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췥()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춺()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췖()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췰()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췎()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췱춟()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췱췞()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춻()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췊()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춳()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췇()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춴()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췆()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췗()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췱()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췏()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗축()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췔()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췷췤()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춽()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗췭()) { MX.XCheck(ri, item.Name); }
			// Uses the selectedNorm from the last UpdateReport.
			if (item.Name == var.췑췛()) { M9.XCheckErr(selectedNorm, ri, item.Name); }
			if (item.Name == var.춎춧()) { M9.XCheckErr(selectedNorm, ri, item.Name); }
			if (item.Name == var.췱췑()) { M9.XCheckErr(selectedNorm, ri, item.Name); }
			if (item.Name == var.춎췧()) { M9.XCheckErr(selectedNorm, ri, item.Name); }
			if (item.Name == var.춎췓()) { M9.XCheckErr(selectedNorm, ri, item.Name); }
			if (item.Name == var.췱췯()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췏춲()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췏춯()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췏췉()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춶()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춣()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.췗춤()) { MX.XCheck(ri, item.Name); }
			if (item.Name == var.춽췸()) { MX.XText(ri, item.Name); }
			if (item.Name == var.췱출()) { MX.XText(ri, item.Name); }

			// The options are built from the current norms, and the choice is stored under the
			// var.췷췪() key, not under the item name.
			if (item.Name == var.췷췬()) { M9.XCombo(ri, var.췷췪(), MX.GetNormsList(ReportID, selectedNorm, norms)); }		// Norma

			// The preview is modal and disposed by the using; UpdateReport still runs after it
			// closes unless willEXIT was set.
			if (item.Name == var.췷춚()) { using (frmbbReportPreview frm = new frmbbReportPreview(new r934UNKAct(this.db, kon, ri, datadriver), Welmerio.Bussiness.bbStorage.TemporaryCSVFile)) { frm.ShowDialog(); } }

			if (item.Name == var.췰췕()) { MX.XTextDB(db, uzi, var.췗춦(), ref editorUZIVATEL); }
			if (item.Name == var.췱춻()) { M9.ItemDeleteDB(db, uzi, var.췗춦(), ref editorUZIVATEL); }

			
			if (item.Name == var.췷췄()) { M9.XTextPreFill(kon, var.췱췗(), M9.GetSTRCoUsers(uzis)); }
			if (item.Name == var.춽춇()) { M9.CoUsersClear(this, kon); }

			// MX.XHelp may set willEXIT through ref, which suppresses the refresh below.
			if (item.Name == var.춠췓()) { MX.XHelp(var.췥춢(), ref willEXIT); }
			if (item.Name == var.춯춲()) { MX.XHelp(var.췥췐(), ref willEXIT); }
			if (item.Name == var.췰춬()) { MX.XHelp(var.췥췉(), ref willEXIT); }
			if (item.Name == var.춯춯()) { MX.XHelp(var.췥츃(), ref willEXIT); }
			if (item.LockID == var.췥춘()) { MX.XHelp(item.LockID, ref willEXIT); }

			// Resetting here means only the click that set willEXIT skips the refresh.
			if (willEXIT == false) { UpdateReport(); }
			else
			{
				willEXIT = false;
			}
		}
	}
}
