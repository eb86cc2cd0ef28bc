/*
 * Builds report 1052, which is enabled only for language "CZ" and only for work group "3300", from
 * a check record, its driver-check record and the driver data. MakeReport copies the passed
 * parameters into fields, reloads the template and loads the user, driver, car and trailer through
 * one database commander. It runs a one-time text setup guarded by a "FIRST" key in the
 * driver-check params, then calls UpdateReport. UpdateReport refreshes user, car and trailer when
 * the tracked IDs or flags call for it, then rebuilds the HEADSID, ZAKLADNI, PODPIS and ZASTUPCE
 * blocks from the current params. ActiveItemClicked sends a clicked item to an edit helper or a
 * report event and redraws, so MakeReport must have run before either of the other two.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

using lornerex.Welmerio;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Libs.Report;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports {
	
	/// <summary>Report c. 1052</summary>
	public partial class r1052OZNPRSTTSK : milaBexReport {

		/// <summary>Konstruktor</summary>
		public r1052OZNPRSTTSK () : base() {
		}
		/// <summary>Konstruktor s predanim jazyka</summary>
		/// <param name="lng">Jazyk</param>
		public r1052OZNPRSTTSK (lornerex.App.bbLng lng) : base() {

			// The language-taking constructor loads the localized template at once; MakeReport
			// loads it again before filling in any data.
			this.height();
		}

		/// <summary>
		/// Loads the template from the embedded resource and localizes it against this report type;
		/// each call assigns a new Template object.
		/// </summary>
		private void height () {
			this.Template = bbReportItemDocument.LoadFromResource (lornerex.Properties.Resources.r1052OZNPRSTTSK);
			this.Template.Localize (this.GetType(), null);
		}

		/// <summary>Implementace vlastnosti, ktera vraci identifikacni cislo
		/// reportu</summary><remarks>1052</remarks>
		public override string ReportID {
			// The same value builds the "1052FIRST" params key in MakeReport and is passed to
			// STK.GetCaption for the defect lookup, so changing it affects both.
			get {return "1052";}
		}

		/// <summary>Implementace vlastnosti, ktera vraci jmeno reportu</summary>
		public override string ReportName {
			get {return REPLNG.r1052OZNPRSTTSK;}
		}

		/// <summary>Implementace vlastnosti, ktera vraci popis reportu</summary>
		public override string ReportDescription {
			get {return string.Empty;}
		}

		/// <summary>Implementace vlastnosti, ktera vraci skupinu reportu</summary>
		public override milaBexReportGroupInfo ReportGroup {
			get {return new grpPCR();}
		}
		
		/// <summary>Implementace vlastnosti, ktera vraci cislo skupiny,
		/// ve ktere muze byt report spousten</summary>
		public override string[] WorkGroups {
			get { return new string[] {"3300"}; }
		}
		
		/// <summary>Implementace vlastnosti, ktera vraci ikonu reportu nebo null</summary>
		public override Image ReportIcon {
			get {return lornerex.Properties.Resources.pcr;}
		}

		/// <summary>Vraci, zda je report povolen pro dany jazyk</summary>
		/// <param name="language">Jazyk dotazu</param>
		protected override bool LanguageEnabledCode(string language) {

			// String equality here is ordinal and case-sensitive, so "cz" or "CZ " disables the
			// report.
			return language == "CZ";
		}

		/// <summary>Metoda, ktera vraci pole pozadavku reportu na prenos dat</summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams {
			// MakeReport reads Info, Kontrola, DataDriver and KontrolaRidici from the parameters,
			// so each of these types must be requested.
			get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo,
				milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici,
				milaBexReportParams.ReportParamType.DataRidic}; }
		}

		bbDBAppInfo dbAppInfo;
		bbKONTROLA kontrola;
		bbKONTROLARIDICI kontroladriver;
		bbRIDIC ridic;
		bool boolRidic = false;
		bbKONTROLAVOZIDLA carC;
		bbKONTROLAVOZIDLA carL;
		bbDataIVRidic bbdata;
		milaBexReportParams reportparams;
		bbKONTROLAUZIVATEL[] kontrolauser;
		bbKONTROLAUZIVATEL currentuser;
		bbUZIVATEL user = new bbUZIVATEL ();
		// Stare hodnoty zavazne pro aktualizaci informaci o kontrole
		long oldCar;
		/// <summary>
		/// oldCar and oldTrailer are passed by ref to the load and update helpers, and UpdateReport
		/// compares them with ID_KVOZIDLO and ID_KPRIVES to decide whether the vehicle or trailer
		/// must be reloaded.
		/// </summary>
		long oldTrailer;
		bool OldBool;
		/// <summary>
		/// Set through ref by FirstInitText, XTextDB and ItemDeleteDB; while true, UpdateReport
		/// calls UpdateUser, which also gets the flag by ref.
		/// </summary>
		bool PrepiUser;
		/// <summary>
		/// Set by a click on the vehicle or trailer plate item; the next UpdateReport then calls
		/// the matching update helper even when the ID has not changed, provided the object is not
		/// null.
		/// </summary>
		bool tempCar;
		bool tempTrailer;
		AetrResult aetrResult;
		AetrResults aetrResults = new AetrResults ();
		string okres = string.Empty;
		/// <summary>
		/// Set through ref by rXXX.XHelp; when true, the click handler skips one redraw and resets
		/// it.
		/// </summary>
		bool Help;

		/// <summary>
		/// Fills the report for one check: the fields set here are the shared state that
		/// UpdateReport and ActiveItemClicked use later.
		/// </summary>
		public override void MakeReport (milaBexReportParams reportparams) {
			
			dbAppInfo = reportparams.Info;
			kontrola = reportparams.Kontrola;
			bbdata = reportparams.DataDriver;
			kontroladriver = reportparams.KontrolaRidici;
			this.reportparams = reportparams;
			// Reloads the template so each MakeReport call starts from the resource layout, not
			// from a previously filled document.
			this.height();
			
			// The commander is disposed when the using block ends; later updates work through
			// dbAppInfo rather than this commander.
			using (bbDBCommander c = dbAppInfo.Database.CreateCommander()) {
				user = bbUZIVATEL.LoadByID (c, kontrola.ID_UZIVATEL);
				currentuser = r9XX.LoadUser (c, kontrola);
				kontrolauser = bbKONTROLAUZIVATEL.Load (c, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
				// The driver is loaded when the field is still null or holds another driver than
				// the check record, so a later MakeReport for another record loads its driver.
				if (ridic is null || ridic.ID_RIDICI != kontroladriver.ID_RIDICI) {
					// The driver is loaded when the field is still null or holds a different
					// driver than the check record, so calling MakeReport for another record loads
					// that record's driver.
					ridic = bbRIDIC.LoadByID (c, kontroladriver.ID_RIDICI);
				}
				// oldCar and oldTrailer go by ref so the load helpers can set the baseline that
				// UpdateReport later compares against the driver-check IDs.
				carC = r9XX.LoadCar (c, kontroladriver, ref oldCar);
				carL = r9XX.LoadTrailer (c, kontroladriver, ref oldTrailer);
			}
			
			// An empty "1052FIRST" param marks a record this report has not yet set up; after
			// FirstInitText the key is set to "ANO", so later calls skip this step, and PrepiUser
			// may come back true so UpdateReport writes the user.
			if (kontroladriver.Params.GetString (this.ReportID + "FIRST") == string.Empty) {
				
				r9XX.FirstInitText (dbAppInfo, kontrola, currentuser, new string[] { "XZAPSAL", "XUZIVATEL" }, ref PrepiUser);
				kontroladriver.Params.SetString (this.ReportID + "FIRST", "ANO");
			}
			
			UpdateReport ();
		}

		/// <summary>
		/// Rebuilds the whole document from the fields and the driver-check params; it runs at the
		/// end of MakeReport and after every click that is not the help item.
		/// </summary>
		public void UpdateReport () {
			
			if (PrepiUser == true) {
				r9XX.UpdateUser (dbAppInfo, ref currentuser, ref PrepiUser);
			}
			// Example: oldCar 10 while ID_KVOZIDLO is 12 means another vehicle was chosen, so
			// UpdateCar runs with carC, oldCar and tempCar by ref.
			if (oldCar != kontroladriver.ID_KVOZIDLO) {
				r9XX.UpdateCar (dbAppInfo, kontroladriver, ref carC, ref oldCar, ref tempCar);
			}
			if (tempCar == true && carC != null) {
				r9XX.UpdateCar (dbAppInfo, kontroladriver, ref carC, ref oldCar, ref tempCar);
			}
			if (oldTrailer != kontroladriver.ID_KPRIVES) {
				r9XX.UpdateTrailer (dbAppInfo, kontroladriver, ref carL, ref oldTrailer, ref tempTrailer);
			}
			if (tempTrailer == true && carL != null) {
				r9XX.UpdateTrailer (dbAppInfo, kontroladriver, ref carL, ref oldTrailer, ref tempTrailer);
			}
			
			// The pages are cleared before the blocks are added again, so each redraw starts from
			// an empty document.
			this.Pages.ClearDocument();
			
			base.AddBlock ("HEADSID");
			
			// Fills the header values right after the HEADSID block is added.
			X_SID ();
			
			//** START DOPIS
			
			base.AddBlock("ZAKLADNI");
			// An empty XADRESNEN param sets neither field; "NEN" uses the XADRESNEN label and
			// XADRESJE with suffix "1"; any other value uses the XADRESJE label and suffix "2".
			if (kontroladriver.Params.GetString(Ident.app.XADRESNEN) != string.Empty) {
				if (kontroladriver.Params.GetString (Ident.app.XADRESNEN) == "NEN") {
					base.SetValue (Ident.app.XADRESNEN, Ident.app.SOURCE, Ident.app.XADRESNEN);
					base.SetValue (Ident.app.XADRESJE, Ident.app.SOURCE, Ident.app.XADRESJE + "1");
				} else {
					base.SetValue (Ident.app.XADRESNEN, Ident.app.SOURCE, Ident.app.XADRESJE);
					base.SetValue (Ident.app.XADRESJE, Ident.app.SOURCE, Ident.app.XADRESJE + "2");
				}
			}
			base.SetValue (Ident.app.XMISTO, Ident.app.SOURCE, kontrola.MISTO_KONTROLY);
			// CAS is converted to local time before it is formatted with DATUMPOP.
			base.SetValue (Ident.app.XDATUMKONTROLY, Ident.app.SOURCE, kontrola.CAS.ToLocalTime().ToString(Ident.app.DATUMPOP));
			
			if (carC != (null)) {
				
				base.SetValue (Ident.app.XVOZIDOSPZ, Ident.app.SOURCE, carC.SPZ);
				r9XX.SetValueTable (this, Ident.app.XVOZIDOJAKE, carC.DRUH);
				
				StringBuilder minorDefects = new StringBuilder ();
				StringBuilder seriousDefects = new StringBuilder ();
				StringBuilder dangerousDefects = new StringBuilder ();
				
				// Defect fields and XCASTREPARACETSK are set only when DoneTSK reports
				// "TECHSILNICE" for the vehicle; otherwise they keep their template values.
				if (rXXX.DoneTSK (carC, "TECHSILNICE") == true) {
					
					// The stored list is split on FOLDSPLIT; each code is looked up with the
					// report ID and sorted by Relevance "1", "2" or "3", and any other relevance
					// is left out.
					List<string> items = r9XX.STR_LIST (carC.Params.GetString (Ident.app.XVOZIDOPRISLUSE), Ident.app.FOLDSPLIT);
					
					if (items.Count > 0) {
						foreach (var item in items) {
							STKErr CSV_item = STK.GetCaption(this.ReportID, item);
							if (CSV_item.Relevance == "1") {
								// Each code is followed by FOLDSPLIT15, so every list ends with a
								// separator; example: A (relevance 1), B (3), C (1) gives minor
								// "A", sep, "C", sep and dangerous "B", sep.
								minorDefects.Append(CSV_item.Kod + Ident.app.FOLDSPLIT15);
							}
							if (CSV_item.Relevance == "2") {
								seriousDefects.Append(CSV_item.Kod + Ident.app.FOLDSPLIT15);
							}
							if (CSV_item.Relevance == "3") {
								dangerousDefects.Append(CSV_item.Kod + Ident.app.FOLDSPLIT15);
							}
						}
						if (minorDefects.Length > 0) {
							base.SetValue (Ident.app.XTECHSILNICECLSLOZ, Ident.app.SOURCE, minorDefects.ToString());
						}
						if (seriousDefects.Length > 0) {
							base.SetValue (Ident.app.XTECHSILNICECLOPERA, Ident.app.SOURCE, seriousDefects.ToString());
						}
						if (dangerousDefects.Length > 0) {
							base.SetValue(Ident.app.XTECHSILNICECLISTE, Ident.app.SOURCE, dangerousDefects.ToString());
						}
					}
					
					// Any serious or dangerous code gives ANO, only minor codes give NE, and none
					// gives "NEURCENO"; example: zero serious and one dangerous gives ANO.
					if (seriousDefects.Length > 0 | dangerousDefects.Length > 0) {
						base.SetValue(Ident.app.XCASTREPARACETSK, Ident.app.SOURCE, Ident.app.ANO);
					} else if (minorDefects.Length > 0) {
						base.SetValue(Ident.app.XCASTREPARACETSK, Ident.app.SOURCE, Ident.app.NE);
					} else {
						base.SetValue(Ident.app.XCASTREPARACETSK, Ident.app.SOURCE, "NEURCENO");
					}
				}
			} else {
				// Without a vehicle the plate is blanked and the type field is cleared, so a
				// vehicle removed since the last redraw leaves no old values.
				base.SetValue(Ident.app.XVOZIDOSPZ, Ident.app.SOURCE, string.Empty);
				r9XX.SetValueEmpty (this, new string[] { "XVOZIDOJAKE" });
			}
			
			// The trailer section follows the vehicle one but writes the PR fields, and it reads
			// the same XVOZIDOPRISLUSE key from the trailer's own Params.
			if (carL != (null)) {
				base.SetValue(Ident.app.XPRIVESSPZ, Ident.app.SOURCE, carL.SPZ);
				r9XX.SetValueTable (this, Ident.app.XPRIVESJAKY, carL.DRUH);
				
				StringBuilder minorDefects = new StringBuilder ();
				StringBuilder seriousDefects = new StringBuilder ();
				StringBuilder dangerousDefects = new StringBuilder ();
				
				if (rXXX.DoneTSK (carL, "TECHSILNICE") == true) {
					
					List<string> items = r9XX.STR_LIST (carL.Params.GetString (Ident.app.XVOZIDOPRISLUSE), Ident.app.FOLDSPLIT);
					
					if (items.Count > 0) {
						foreach (var item in items) {
							STKErr CSV_item = STK.GetCaption(this.ReportID, item);
							if (CSV_item.Relevance == "1") {
								minorDefects.Append(CSV_item.Kod + Ident.app.FOLDSPLIT15);
							}
							if (CSV_item.Relevance == "2") {
								seriousDefects.Append(CSV_item.Kod + Ident.app.FOLDSPLIT15);
							}
							if (CSV_item.Relevance == "3") {
								dangerousDefects.Append(CSV_item.Kod + Ident.app.FOLDSPLIT15);
							}
						}
						if (minorDefects.Length > 0) {
							base.SetValue(Ident.app.XTECHSILNICEPRSLOZ, Ident.app.SOURCE, minorDefects.ToString());
						}
						if (seriousDefects.Length > 0) {
							base.SetValue(Ident.app.XTECHSILNICEPROPERA, Ident.app.SOURCE, seriousDefects.ToString());
						}
						if (dangerousDefects.Length > 0) {
							base.SetValue(Ident.app.XTECHSILNICEPRISTE, Ident.app.SOURCE, dangerousDefects.ToString());
						}
					}
					
					if (seriousDefects.Length > 0 | dangerousDefects.Length > 0) {
						base.SetValue(Ident.app.XCASTREPARACEPRTSK, Ident.app.SOURCE, Ident.app.ANO);
					} else if (minorDefects.Length > 0) {
						base.SetValue(Ident.app.XCASTREPARACEPRTSK, Ident.app.SOURCE, Ident.app.NE);
					} else {
						base.SetValue(Ident.app.XCASTREPARACEPRTSK, Ident.app.SOURCE, "NEURCENO");
					}
				}
			} else {
				base.SetValue(Ident.app.XPRIVESSPZ, Ident.app.SOURCE, string.Empty);
				r9XX.SetValueEmpty(this, new string[] { Ident.app.XPRIVESJAKY });
			}
			
			// The driver row is filled inside the letter part, before the PODPIS block is added.
			X_RIDIT();
			
			//** END DOPIS
			
			base.AddBlock("PODPIS");
			
			// These four values are copied from the driver-check params; they are toggled through
			// rXXX.XCheck in the click handler.
			rXXX.SetValue(this, kontroladriver, Ident.app.XRIDIT);
			rXXX.SetValue(this, kontroladriver, Ident.app.XRIDITZAST);
			rXXX.SetValue(this, kontroladriver, Ident.app.XRIDITART);
			rXXX.SetValue(this, kontroladriver, Ident.app.XRIDITMISTO);
			
			// The certificate box is ticked only when XOSVEDCENY equals ANO, and its text is
			// replaced only when the params hold a non-empty value.
			if (kontroladriver.Params.GetString (Ident.app.XOSVEDCENY) == Ident.app.ANO) {
				base.SetValue (Ident.app.XCHECKOSVEDCENI2, Ident.app.BOOL, true);
				if (kontroladriver.Params.GetString (Ident.app.XCHECKOSVEDCENI2) != string.Empty) {
					base.SetValue (Ident.app.XCHECKOSVEDCENI2, Ident.app.SOURCE, kontroladriver.Params.GetString (Ident.app.XCHECKOSVEDCENI2));
				}
			} else {
				base.SetValue(Ident.app.XCHECKOSVEDCENI2, Ident.app.BOOL, false);
			}
			rXXX.SetValue(this, kontroladriver, Ident.app.XOSVEDCENY);
			if (kontroladriver.Params.GetString (Ident.app.XPOSTOJIATSTVIZAST) != string.Empty) {
				base.SetValue (Ident.app.XPOSTOJIATSTVIZAST, Ident.app.SOURCE, kontroladriver.Params.GetString (Ident.app.XPOSTOJIATSTVIZAST));
			}
			// When the param is empty, the field shows XPOZNAMKANE instead.
			if (kontroladriver.Params.GetString (Ident.app.XJINEPSO) != string.Empty) {
				rXXX.SetValue(this, kontroladriver, Ident.app.XJINEPSO);
			} else {
				base.SetValue (Ident.app.XJINEPSO, Ident.app.SOURCE, Ident.app.XPOZNAMKANE);
			}
			
			// Three cases: empty gives XPOZNAMKANE; "ROVNEZ" ticks the box and takes its text from
			// the params or XNEUVEDENO; any other value gives XVSECH with the box unticked and its
			// text empty.
			if (kontroladriver.Params.GetString (Ident.app.XDOKOLIKODSTRANEN) == string.Empty) {
				base.SetValue (Ident.app.XDOKOLIKODSTRANEN, Ident.app.SOURCE, Ident.app.XPOZNAMKANE);
			} else if (kontroladriver.Params.GetString (Ident.app.XDOKOLIKODSTRANEN) == "ROVNEZ") {
				base.SetValue (Ident.app.XDOKOLIKODSTRANEN, Ident.app.SOURCE, "ROVNEZ");
				base.SetValue (Ident.app.XCHECKDOKOLIKODSTRANEN, Ident.app.BOOL, true);
				if (kontroladriver.Params.GetString (Ident.app.XCHECKDOKOLIKODSTRANEN) != string.Empty) {
					rXXX.SetValue(this, kontroladriver, Ident.app.XCHECKDOKOLIKODSTRANEN);
				} else {
					base.SetValue (Ident.app.XCHECKDOKOLIKODSTRANEN, Ident.app.SOURCE, Ident.app.XNEUVEDENO);
				}
			} else {
				base.SetValue (Ident.app.XDOKOLIKODSTRANEN, Ident.app.SOURCE, Ident.app.XVSECH);
				base.SetValue (Ident.app.XCHECKDOKOLIKODSTRANEN, Ident.app.BOOL, false);
				base.SetValue (Ident.app.XCHECKDOKOLIKODSTRANEN, Ident.app.SOURCE, string.Empty);
			}
			
			if (kontroladriver.Params.GetString (Ident.app.XDOPLNOVATOK) != string.Empty) {
				rXXX.SetValue(this, kontroladriver, Ident.app.XDOPLNOVATOK);
			} else {
				base.SetValue (Ident.app.XDOPLNOVATOK, Ident.app.SOURCE, Ident.app.XPOZNAMKANE);
			}
			if (kontroladriver.Params.GetString (Ident.app.XNEUSKUTECN) != string.Empty) {
				base.SetValue (Ident.app.XNEUSKUTECN, Ident.app.SOURCE, kontroladriver.Params.GetString (Ident.app.XNEUSKUTECN));
			}
			if (kontroladriver.Params.GetString (Ident.app.XPOTVRPBYLSIJSEM) != string.Empty) {
				base.SetValue (Ident.app.XPOTVRPBYLSIJSEM, Ident.app.SOURCE, kontroladriver.Params.GetString (Ident.app.XPOTVRPBYLSIJSEM));
			}
			if (kontroladriver.Params.GetString (Ident.app.XUCRDOPIS) != string.Empty) {
				base.SetValue (Ident.app.XUCRDOPIS, Ident.app.SOURCE, kontroladriver.Params.GetString (Ident.app.XUCRDOPIS));
			}
			
			rXXX.SetValue(this, kontroladriver, Ident.app.XUCELDOPISU);
			
			// Zastupce
			base.AddBlock("ZASTUPCE");
			// The ZASTUPCE block is filled from currentuser, including its XSID value.
			r9XX.UserSet(this, currentuser);
			r9XX.SetValue(this, currentuser, new string[] { Ident.app.XSID });
		}
		
		/// <summary>
		/// Nastavi hodnoty hlavicky
		/// </summary>
		private void X_SID () {
			
			// The header comes from the current user, the check's CJ, and the name and short birth
			// date held in the driver-check params.
			r9XX.SetValue(this, currentuser, "XUZIVATEL");
			base.SetValue (Ident.app.XNAZEVSTANICE, Ident.app.SOURCE, kontrola.CJ);
			rXXX.SetValue (this, kontroladriver, Ident.app.XJMENO);
			rXXX.SetValueDateShort (this, kontroladriver, Ident.app.XDATNAROZ);
		}
		
		/// <summary>
		/// Nastavi hodnoty na radek s ridicem
		/// </summary>
		private void X_RIDIT () {
			
			// Uses the ridic field loaded in MakeReport, so this runs only after MakeReport has
			// loaded a driver.
			base.SetValue(Ident.app.XRIDITJMENO, Ident.app.SOURCE, kontroladriver.JMENO);
			base.SetValue(Ident.app.XRIDITPRIJMENI, Ident.app.SOURCE, kontroladriver.PRIJMENI);
			
			// The birth number comes from the loaded driver when it is non-empty; otherwise
			// DATNAROZ from the driver-check record, passed through Fmt.NearStartOfTheDay, is
			// shown.
			if (ridic.RODNECISLO != string.Empty) {
				r9XX.SetValueTable(this, Ident.app.XRIDITRODNE, ridic.RODNECISLO);
			} else {
				r9XX.SetValueTable (this, Ident.app.XRIDITRODNE, Fmt.NearStartOfTheDay(kontroladriver.DATNAROZ));
			}
			r9XX.SetValueTable(this, Ident.app.XRIDITSTAT, kontroladriver.STR_STAT);
			// The address item gets ULICE, MESTO and PSC in that order.
			r9XX.SetValueTable(this, Ident.app.XRIDITADRESA, new string [] { kontroladriver.ULICE, kontroladriver.MESTO, kontroladriver.PSC});
			r9XX.SetValueTable(this, Ident.app.XRIDITOP, kontroladriver.CISLO_OP);
			r9XX.SetValueTable(this, Ident.app.XRIDITRP, kontroladriver.CISLO_RP);
			r9XX.SetValueTable(this, Ident.app.XRIDITTEL, kontroladriver.TELEFON);
			r9XX.SetValue(this, kontroladriver, new string[] { "XRIDITNAROD", "XRIDITHUSAR", "XRIDITOSTATNI" });
			
		}
		
		/// <summary>
		/// Each if checks item.Name on its own, so one click runs every branch whose name matches;
		/// most branches edit driver-check params or raise a report event, and the redraw at the
		/// end shows the change.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			// Any driver-row item raises the USERS event and sets boolRidic.
			if (item.Name == Ident.app.XRIDITJMENO || item.Name == Ident.app.XRIDITPRIJMENI || item.Name == Ident.app.XRIDITSTAT || item.Name == Ident.app.XRIDITADRESA
			    || item.Name == Ident.app.XRIDITOP || item.Name == Ident.app.XRIDITRP || item.Name == Ident.app.XRIDITRODNE || item.Name == Ident.app.XRIDITTEL) {
				base.DoReportEvent (USERS, null);
				this.boolRidic = true;
			}
			if (item.Name == Ident.app.XVOZIDOSPZ) {
				base.DoReportEvent (SPZVOZIDEL, null);
				// tempCar makes the redraw at the end of this method call UpdateCar even if the
				// vehicle ID is unchanged.
				this.tempCar = true;
			}
			if (item.Name == Ident.app.XPRIVESSPZ) {
				base.DoReportEvent (SPZPRIVESU, null);
				this.tempTrailer = true;
			}
			if (item.Name == Ident.app.XMISTO) {
				base.DoReportEvent (Ident.app.SUDRAVNICK, null);
			}
			if (item.Name == Ident.app.XNAZEVSTANICE) {
				base.DoReportEvent (Ident.app.ZACATLET, null);
			}
			if (item.Name == "XUZIVATEL") {
				// The user text is edited through the database helper; PrepiUser comes back by ref
				// and controls whether UpdateReport calls UpdateUser.
				rXXX.XTextDB(dbAppInfo, currentuser, item.Name, ref PrepiUser);
			}
			if (item.Name == Ident.app.XDATUM) {
				r9XX.XDate (kontroladriver, Ident.app.XDATUM, Ident.app.PRIHLSDAIT);
			}
			if (item.Name == Ident.app.XDATUMN) {
				// XDATUMN stores the current local time under XDATUM, and XDATUMZ clears that same
				// key.
				kontroladriver.Params.SetDateTime(Ident.app.XDATUM, DateTime.Now);
			}
			if (item.Name == Ident.app.XDATUMZ) {
				r9XX.XDateClear (kontroladriver, Ident.app.XDATUM);
			}
			
			if (item.Name == Ident.app.XADRESNEN) {
				r9XX.XCombo(kontroladriver, Ident.app.XADRESNEN);
			}
			if (item.Name == Ident.app.XOKRESNISO) {
				// The district combo offers ADRESJE and ADRESNEN; the repair items offer
				// COMBOANONE and the note items offer COMBOPOZNAMKA.
				rXXX.XCombo (kontroladriver, item.Name, new List <string>() { Ident.app.ADRESJE, Ident.app.ADRESNEN });
			}
			if (item.Name == Ident.app.XCASTREPARACETSK) {
				rXXX.XCombo (kontroladriver, item.Name, Ident.app.COMBOANONE);
			}
			if (item.Name == Ident.app.XCASTREPARACEPRTSK) {
				rXXX.XCombo (kontroladriver, item.Name, Ident.app.COMBOANONE);
			}
			if (item.Name == Ident.app.XJINEPSO) {
				rXXX.XCombo (kontroladriver, item.Name, Ident.app.COMBOPOZNAMKA);
			}
			if (item.Name == Ident.app.XDOKOLIKODSTRANEN) {
				rXXX.XCombo (kontroladriver, item.Name, Ident.app.COMBOPOZNAMKA);
			}
			if (item.Name == Ident.app.XCHECKDOKOLIKODSTRANEN) {
				rXXX.XCombo (kontroladriver, item.Name, Ident.app.COMBODOKOLIK);
			}
			if (item.Name == Ident.app.XDOPLNOVATOK) {
				rXXX.XCombo (kontroladriver, item.Name, Ident.app.COMBOPOZNAMKA);
			}
			if (item.Name == Ident.app.XCHECKOSVEDCENI2) {
				rXXX.XCombo(kontroladriver, Ident.app.XCHECKOSVEDCENI2);
			}
			
			if (item.Name == Ident.app.XJMENO) {
				rXXX.XText (kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XDATNAROZ) {
				r9XX.XDate (kontroladriver, item.Name);
			}
			if (item.Name == "XRIDITHUSAR") {
				rXXX.XText (kontroladriver, item.Name);
			}
			if (item.Name == "XRIDITNAROD") {
				rXXX.XText (kontroladriver, item.Name);
			}
			if (item.Name == "XRIDITOSTATNI") {
				rXXX.XText (kontroladriver, item.Name);
			}
			
			if (item.Name == Ident.app.XRIDIT) {
				rXXX.XCheck (kontroladriver, Ident.app.XRIDIT);
			}
			if (item.Name == Ident.app.XRIDITZAST) {
				rXXX.XCheck (kontroladriver, Ident.app.XRIDITZAST);
			}
			if (item.Name == Ident.app.XRIDITART) {
				rXXX.XCheck (kontroladriver, Ident.app.XRIDITART);
			}
			if (item.Name == Ident.app.XRIDITMISTO) {
				rXXX.XCheck (kontroladriver, Ident.app.XRIDITMISTO);
			}
			if (item.Name == Ident.app.XOSVEDCENY) {
				rXXX.XCheck(kontroladriver, Ident.app.XOSVEDCENY);
			}
			
			if (item.Name == Ident.app.XRIDITVYRPOL) {
				rXXX.XText(kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XRIDITKATEGORIE) {
				rXXX.XText(kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XRIDITKODOMEZ) {
				rXXX.XText(kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XRIDITVYHIDIC) {
				rXXX.XText(kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XRIDITDALSI) {
				rXXX.XText(kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XPOZNAMKA) {
				rXXX.XText(kontroladriver, item.Name);
			}
			
			if (item.Name == Ident.app.XPOSTOJIATSTVIZAST) {
				rXXX.XText(kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XNEUSKUTECN) {
				rXXX.XText (kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XPOTVRPBYLSIJSEM) {
				rXXX.XText (kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XUCRDOPIS) {
				rXXX.XText (kontroladriver, item.Name);
			}
			if (item.Name == Ident.app.XUCELDOPISU) {
				rXXX.XText(kontroladriver, item.Name);
			}
			
			// Accept and cancel are matched by the localized REPLNG labels and write or delete
			// XZAPSAL for the current user.
			if (item.Name == REPLNG.ACCEPTLBLUSER) {
				rXXX.XTextDB (dbAppInfo, currentuser, Ident.app.XZAPSAL, ref PrepiUser);
			}
			if (item.Name == REPLNG.CANCELLBLUSER) {
				r9XX.ItemDeleteDB (dbAppInfo, currentuser, Ident.app.XZAPSAL, ref PrepiUser);
			}
			if (item.Name == Ident.app.XSID) {
				rXXX.XTextDB (dbAppInfo, currentuser, item.Name, ref PrepiUser);
			}

			if (item.Name == "XHELPREPORT") {
				rXXX.XHelp (REPLNG.ReportHelp, ref Help);
			}

			// Example: a click on XHELPREPORT that sets Help true skips this redraw and resets
			// Help, so the next click redraws again.
			if (Help == false) {
				UpdateReport();
			} else {
				Help = false;
			}
		}
	}
}
