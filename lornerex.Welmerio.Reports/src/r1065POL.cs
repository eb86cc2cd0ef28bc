/*
 * Builds and maintains an interactive check form that is filled from a check record (kontrola),
 * its driver entry (kontrolaridic), the linked co-driver, vehicle and trailer records, the user
 * who ran the check and the driver data (datarid). MakeReport caches the parameters and loads the
 * related records through one database commander. It then runs a one-time text initialization and
 * calls UpdateReport, which clears the page and rebuilds every block and value from that cached
 * state. The podmW suffix, derived from the passenger and goods flags, selects between two block
 * variants and decides which checkbox groups and texts are written. ActiveItemClicked turns a
 * click on a form item into an edit of a stored record, a report event or a reload flag. It then
 * rebuilds the form through UpdateReport unless _okcheck was raised.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// The page is rebuilt from scratch on every UpdateReport, so the fields below are the only
	/// state kept between clicks. A click handler changes a record or sets a flag, and the next
	/// rebuild reads it.
	/// </summary>
	public class r1065POL : milaBexReport
	{
		/// <summary>
		/// Set from the parameter object in MakeReport and read by every Update method, so
		/// MakeReport must run before UpdateReport or any click is handled.
		/// </summary>
		private bbDBAppInfo appinfo;
		private bbKONTROLA kontrola;
		private bbKONTROLARIDICI kontrolaridic;
		/// <summary>
		/// Co-driver, vehicle and trailer records are looked up from kontrolaridic in MakeReport
		/// and may be null. UpdateCoDriver, UpdateCar and UpdateTrailer check for null and blank
		/// their fields in that case.
		/// </summary>
		private bbKONTROLARIDICI kontrolaridic_spolujezdec;
		private bbKONTROLAVOZIDLA kontrolavozidlo_vozidlo;
		private bbKONTROLAVOZIDLA kontrolavozidlo_privesu;
		private bbDataIVRidic datarid;
		/// <summary>
		/// Leaves Template unset; MakeReport loads one before anything is drawn.
		/// </summary>
		public r1065POL() { }
		private milaBexReportParams reportparams;
		/// <summary>
		/// Loads the template at construction, so the instance has a document even before
		/// MakeReport is called.
		/// </summary>
		public r1065POL(bbLng lng)
		{
			LoadTemplate();			
		}
		private void LoadTemplate()
		{
			// Builds a fresh, unfilled template document from the embedded resource and localizes
			// it for this report type. MakeReport calls this again, so each run starts from an
			// empty template rather than the previous fill.
			this.Template = bbReportItemDocument.LoadFromResource(global::RbGenereatePodezrelyReport.r1065POL.ResourceInstance());
			this.Template.Localize(GetType(), null);
		}
		/// <summary>
		/// Besides identifying the report, this value prefixes the first-run marker key in
		/// MakeReport, giving "r1065POLParametr1".
		/// </summary>
		public override String ReportID
		{
			get { return "r1065POL"; }
		}
		public override String ReportName
		{
			get { return REPLNG.strpolicejnikontrola; }
		}
		public override String ReportDescription
		{
			get { return "Kontrolní formulář Policie ČR"; }
		}
		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpPCR(); }
		}
		public override String[] WorkGroups
		{
			get { return new String[] { "PCR" }; }
		}
		public override Image ReportIcon
		{
			get { return global::RbGenereatePodezrelyReport.ReportIcons.Image(); }
		}
		/// <summary>
		/// Only the exact code "CZ" enables the report; any other code, including "cz", returns
		/// false.
		/// </summary>
		protected override bool LanguageEnabledCode(String language)
		{			
			return (language == "CZ");
		}
		/// <summary>
		/// The four kinds listed here match the members MakeReport reads: Info, Kontrola,
		/// KontrolaRidici and DataDriver.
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
		public override void MakeReport(milaBexReportParams reportparams)
		{
			// Each parameter is copied into a field because UpdateReport and the click handlers
			// run later without access to the parameter object.
			appinfo = reportparams.Info;
			kontrola = reportparams.Kontrola;
			datarid = reportparams.DataDriver;
			kontrolaridic = reportparams.KontrolaRidici;
			this.reportparams = reportparams;
			LoadTemplate();

			// A single commander serves all six loads and is disposed when the block ends. Later
			// reloads in UpdateReport go through appinfo instead.
			using (bbDBCommander cmd = appinfo.Database.CreateCommander())
			{
				_kon_uzivatel = bbUZIVATEL.LoadByID(cmd, kontrola.ID_UZIVATEL);
				_user = r9XX.LoadUser(cmd, kontrola);
				_userControl = bbKONTROLAUZIVATEL.Load(cmd, kontrola.ID_KONTROLA, kontrola.ID_UZIVATEL);
				// The ref numbers receive the IDs of the records actually loaded. UpdateReport
				// compares them with the IDs on kontrolaridic to detect a changed link.
				kontrolaridic_spolujezdec = r9XX.LoadCoDriver(cmd, kontrolaridic, ref _coDriverNumber);
				kontrolavozidlo_vozidlo = r9XX.LoadCar(cmd, kontrolaridic, ref _carNumber);
				kontrolavozidlo_privesu = r9XX.LoadTrailer(cmd, kontrolaridic, ref _trailerNumber);
			}

			// The empty marker means this driver entry has not been initialized for this report.
			// The initial user texts are then filled once, and the marker is set to "Text" so that
			// later MakeReport calls on the same entry skip this step.
			if (kontrolaridic.Params.GetString(ReportID + "Parametr1") == String.Empty)
			{
				r9XX.FirstInitText(appinfo, kontrola, _user, new String[] { "Welmerio.Periodical", "SpolKonJmeno" }, ref _usercheck);

				kontrolaridic.Params.SetString(ReportID + "Parametr1", "Text");
			}

			UpdateReport();
		}
		/// <summary>
		/// Rebuilds the whole form. It first refreshes any records flagged or relinked since the
		/// last build, then clears the document and adds blocks and values in a fixed top-to-bottom
		/// order. It is called at the end of MakeReport and after each click that does not raise
		/// _okcheck.
		/// </summary>
		public void UpdateReport()
		{
			// _usercheck is set by the user text edits in ActiveItemClicked, so the user record is
			// reloaded before it is drawn.
			if (_usercheck)
			{
				r9XX.UpdateUser(appinfo, ref _user, ref _usercheck);
			}
			// A changed link is detected by ID. For example, if co-driver 12 was loaded but
			// kontrolaridic.ID_KSPOLUJEZDEC is now 15, the co-driver is reloaded and the ref
			// arguments are updated.
			if (_coDriverNumber != kontrolaridic.ID_KSPOLUJEZDEC)
			{
				r9XX.UpdateCoDriver(appinfo, kontrolaridic, ref kontrolaridic_spolujezdec, ref _coDriverNumber, ref _spolcheck);

			}
			// A second reload runs when a co-driver field was clicked (_spolcheck), so edits to
			// the same record are picked up. The car and trailer follow the same two-step pattern
			// below.
			if (_spolcheck && (kontrolaridic_spolujezdec != null))
			{
				r9XX.UpdateCoDriver(appinfo, kontrolaridic, ref kontrolaridic_spolujezdec, ref _coDriverNumber, ref _spolcheck);
			}
			if (_carNumber != kontrolaridic.ID_KVOZIDLO)
			{
				r9XX.UpdateCar(appinfo, kontrolaridic, ref kontrolavozidlo_vozidlo, ref _carNumber, ref _carcheck);
			}
			if (_carcheck && (kontrolavozidlo_vozidlo != null))
			{
				r9XX.UpdateCar(appinfo, kontrolaridic, ref kontrolavozidlo_vozidlo, ref _carNumber, ref _carcheck);
			}
			if (_trailerNumber != kontrolaridic.ID_KPRIVES)
			{
				r9XX.UpdateTrailer(appinfo, kontrolaridic, ref kontrolavozidlo_privesu, ref _trailerNumber, ref _trailercheck);
			}
			if (_trailercheck && (kontrolavozidlo_privesu != null))
			{
				r9XX.UpdateTrailer(appinfo, kontrolaridic, ref kontrolavozidlo_privesu, ref _trailerNumber, ref _trailercheck);
			}
			// Everything added before this line is dropped, so every block and value below must be
			// written again on each call.
			Pages.ClearDocument();
			// podmW is "1" only when the passenger flag is set and the goods flag is not; goods
			// overrides passengers. For example, passengers true and goods true yields "", which
			// selects block "v_reportlessdata" rather than "v_reportlessdata1".
			if (kontrola.FIR_OSOBY_BOOL)
			{
				podmW = "1";
			}
			else
			{
				podmW = "";
			}
			if (kontrola.FIR_ZBOZI_BOOL)
			{
				podmW = "";
			}
			AddBlock("v_reportlessdata" + podmW);
			// The section fillers run after the first block is added and before
			// "v_reportlessdata2", so their fields are written in that order relative to the
			// blocks.
			UpdateTraffic();
			UpdateFirm();
			UpdateDriver();
			UpdateCoDriver();
			UpdateKon();
			UpdateCar();
			UpdateTrailer();
			// Fills _aetrResult and _aetrResults from the driver data for this driver entry. Both
			// stay cached in the fields after the call.
			rXXX.PrepareNorms(this, datarid, kontrolaridic, ref _aetrResult, ref _aetrResults);
			// The message sets are limited to the check interval, from CAS_OD to CAS_DO, and are
			// then used to tick checkboxes in the podmW variant.
			AetrMessages messonce = rXXX.GetMessOnce(datarid.Aetr.Messages, kontrolaridic.CAS_OD, kontrolaridic.CAS_DO);
			AetrMessages messonceuser = rXXX.GetMessOnceUser(datarid.Aetr, kontrolaridic.CAS_OD, kontrolaridic.CAS_DO);
			r9XX.UpdateCheckboxs(this, messonce, kontrolaridic, podmW);
			r9XX.UpdateCbxByMessUser(this, messonceuser, kontrolaridic, podmW);
			UpdateCheckPG1();
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_noISO" });
			// In the podmW-empty variant these two checkboxes are written into the first part. In
			// the "1" variant they are written after "v_reportlessdata2" instead, further down.
			if (podmW == String.Empty)
			{
				r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_ncompv", "USER1004isViol_vd44" });
			}

			// The ZMisto text and a second trailer fill belong only to the empty variant. The "1"
			// variant writes the alternative firm fields, plus Mistnakontrole only when it has a
			// value.
			if (podmW == String.Empty)
			{
				SetValue("ZMisto", "CASI", kontrola.Params.GetString("ZMisto"));
				UpdateTrailer();
			}
			else
			{
				r9XX.SetValue(this, kontrola, new String[] {  "FRM_NAZEV2", "FRM_ULICE2", "FRM_PSC2" });
				if (kontrola.Params.GetString("Mistnakontrole") != String.Empty)
				{
					SetValue("Mistnakontrole", "CASI", kontrola.Params.GetString("Mistnakontrole"));
				}
			}
			// The second part uses the same podmW suffix, so both halves of the form always come
			// from the same variant.
			AddBlock("v_reportlessdata2" + podmW);
			r9XX.SetValue(this, kontrolaridic, new String[] { "SoulSouladPravidyCR", "SoulSouladNarizeni", "NeslSpravaVozGpsNebo", "NeslMini3MesDat", "ProvadenaZasDatZaMin90Dni", "UdrzujeStahujPrav12qMesDat", "ZneplatnenaPrMin90Dni", "ProvozVozVymen25Pou", "ProvozVozVymen25PouPrukazky", "SledovaciZarNeni" });
			if (podmW != String.Empty)
			{
				r9XX.SetValue(this, kontrolaridic, new string[] { "USER1004isViol_ncompv", "USER1004isViol_vd44", "ZneplatnenaPrMin90DniKatB", "ProvozVozVymen25PouKatB" });
			}
			UpdateCheckPG2();
			SetValue("Odmenaaneboodmenymisto", "CASI", kontrola.Params.GetString("Odmenaaneboodmenymisto"));

			r9XX.UserSet(this, _user);
			r9XX.UserPersNumberSet(this,_user);
			// An unset signature date (DateTime.MinValue) falls back to the check time shown as a
			// local short date, with the rgb flag false. A stored date is shown as is, with the
			// flag true. The flag tells the form whether a user date exists.
			if (kontrola.Params.GetDateTime("USER1003DatumPodepsaniUzivatel") == DateTime.MinValue)
			{
				base.SetValue("USER1003DatumPodepsaniUzivatel", "CASI", kontrola.CAS.ToLocalTime().ToShortDateString());
				base.SetValue("rgbUSER1003DatumPodepsaniUzivatel", "YESNO", false);
			}
			else
			{
				base.SetValue("USER1003DatumPodepsaniUzivatel", "CASI", kontrola.Params.GetDateTime("USER1003DatumPodepsaniUzivatel").ToShortDateString());
				base.SetValue("rgbUSER1003DatumPodepsaniUzivatel", "YESNO", true);
			}
			// One "UserLoop" block is added per entry in _userControl, and each block receives
			// that entry's name and personal number right after it is added.
			if (_userControl.Length != 0)
			{
				bbKONTROLAUZIVATEL[] users = _userControl;
				for (int i = 0; i < users.Length; i++)
				{
					bbKONTROLAUZIVATEL userControl = users[i];
					this.AddBlock("UserLoop");
					base.SetValue("v_KontrolaKontrolaUzivatel", "CASI", userControl.STR_KONTROLAKONTROLAUZIVATEL);
					base.SetValue("USER1003OsCisloUzivatel", "CASI", userControl.OSOBNICISLO);
				}
			}
			// The closing blocks come last. Odbornystupendne is written only when it has a value,
			// after those blocks.
			this.AddBlock("v_reportend");
			this.AddBlock("UserVyzadujeOvereniLabel");
			if (kontrolaridic.Params.GetString("Odbornystupendne") != String.Empty)
			{
				base.SetValue("Odbornystupendne", "CASI", kontrolaridic.Params.GetString("Odbornystupendne"));
			}
		}
		/// <summary>
		/// Fills the transport type texts from the flags on kontrola, falling back to stored combo
		/// text when no flag decides the value.
		/// </summary>
		public void UpdateTraffic()
		{
			// The four flag combinations are mutually exclusive, so exactly one branch writes
			// TypDopravyVnitrMez. When neither flag is set, the text chosen in the combo (for
			// example "Nelze odpovědět") is shown, and the fixed either-or text is shown only if
			// nothing was chosen.
			if (kontrola.FIR_VNITROSTATNI_BOOL && kontrola.FIR_MEZINARODNI_BOOL) 
			{ 
				base.SetValue("TypDopravyVnitrMez", "CASI", "vnitrostátní nebo mezinárodní"); 
			}
			if (kontrola.FIR_VNITROSTATNI_BOOL && !kontrola.FIR_MEZINARODNI_BOOL) 
			{ 
				base.SetValue("TypDopravyVnitrMez", "CASI", REPLNG.DopVnitrostatni); 
			}
			if (!kontrola.FIR_VNITROSTATNI_BOOL && kontrola.FIR_MEZINARODNI_BOOL)
			{
				base.SetValue("TypDopravyVnitrMez", "CASI", REPLNG.DopMezinarodni);
			}
			if (!kontrola.FIR_VNITROSTATNI_BOOL && !kontrola.FIR_MEZINARODNI_BOOL)
			{
				if (kontrola.Params.GetString("TypDopravyVnitrMez") == String.Empty)
				{
					base.SetValue("TypDopravyVnitrMez", "CASI", "vnitrostátní nebo mezinárodní");
				}
				else
				{
					base.SetValue("TypDopravyVnitrMez", "CASI", kontrola.Params.GetString("TypDopravyVnitrMez"));
				}
			}

			// When exactly one of own or other transport is set, its label is written directly.
			// The remaining two combinations depend on podmW below.
			if (kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
			{
				base.SetValue("TypDopravyVlastniCizi", "CASI", REPLNG.DopVlastni); 
			}
			if (!kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
			{
				base.SetValue("TypDopravyVlastniCizi", "CASI", REPLNG.DopCizi);  
			}

			// In the empty variant, "neither" shows the stored choice or the either-or prompt, and
			// "both" shows whatever is stored, even an empty string. The "1" variant shows the
			// either-or text without the prompt in both cases.
			if (podmW == String.Empty)
			{
				if (!kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
				{
					if (kontrola.Params.GetString("TypDopravyVlastniCizi") == String.Empty)
					{
						base.SetValue("TypDopravyVlastniCizi", "CASI", REPLNG.DopVlastni + " nebo " + REPLNG.DopCizi + " (nehodící se škrtněte)");
					}
					else
					{
						base.SetValue("TypDopravyVlastniCizi", "CASI", kontrola.Params.GetString("TypDopravyVlastniCizi"));
					}
				}
				if (kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
				{
					base.SetValue("TypDopravyVlastniCizi", "CASI", kontrola.Params.GetString("TypDopravyVlastniCizi")); 
				}
			}
			else  
			{
				if (!kontrola.FIR_VLASTNI_BOOL && !kontrola.FIR_CIZI_BOOL)
				{
					base.SetValue("TypDopravyVlastniCizi", "CASI", REPLNG.DopVlastni + " nebo " + REPLNG.DopCizi);
				}
				if (kontrola.FIR_VLASTNI_BOOL && kontrola.FIR_CIZI_BOOL)
				{
					base.SetValue("TypDopravyVlastniCizi", "CASI", REPLNG.DopVlastni + " nebo " + REPLNG.DopCizi); 
				}
			}
			// These two values are written only when a choice was stored through their combos in
			// ActiveItemClicked.
			if (kontrola.Params.GetString("DatumZnameni") != String.Empty)
			{
				base.SetValue("DatumZnameni", "CASI", kontrola.Params.GetString("DatumZnameni"));  
			}
			if (kontrola.Params.GetString("DatumDo") != String.Empty)
			{
				base.SetValue("DatumDo", "CASI", kontrola.Params.GetString("DatumDo"));   
			}
		}
		/// <summary>
		/// Fills the firm section. Address parts go into a table item as an array of street, city
		/// and postcode.
		/// </summary>
		public void UpdateFirm()
		{
			base.SetValue("Nazevordu2", "CASI", kontrola.FRM_NAZEV);   
			r9XX.SetValueTable(this, "FirMeStr", new String[] { kontrola.FRM_ULICE, kontrola.FRM_MESTO, kontrola.FRM_PSC });   
			// Only a firm whose state code is exactly "CZ" shows the IČO label and number. Every
			// other value, including an empty one, shows the licence label and number.
			if (kontrola.FRM_STAT == "CZ")
			{
				base.SetValue("chbFIRICOBY", "CASI", "IČO");   
				r9XX.SetValueTable(this, "FIRICOEURO", kontrola.FRM_ICO_NOGUID);   
			}
			else
			{
				base.SetValue("chbFIRICOBY", "CASI", "Licence");   
				r9XX.SetValueTable(this, "FIRICOEURO", kontrola.FRM_EUROLICENCE);   
			}
			r9XX.SetValueTable(this, "FirMestatestRegSpz", kontrola.FRM_STAT_STR);   
		}
		/// <summary>
		/// Writes the driver identity and address, or blanks the same items when there is no driver
		/// entry.
		/// </summary>
		public void UpdateDriver()
		{
			if (kontrolaridic != null)
			{
				// The displayed name joins first name, surname and the extra name part with single
				// spaces, so an empty part leaves a double or trailing space.
				base.SetValue("VyzadujOverIdvozitel", "CASI", kontrolaridic.JMENO + " " + kontrolaridic.PRIJMENI + " " + kontrolaridic.PRIPIS);  
				r9XX.SetValueTable(this, "VyzadujOverAdresa", new String[] { kontrolaridic.ULICE, kontrolaridic.MESTO, kontrolaridic.PSC }); 
				r9XX.SetValueTable(this, "MeSEVyzadujPrust", kontrolaridic.STR_STAT); 
				r9XX.SetValueTable(this, "VyzadujUreceni", kontrolaridic.CISLO_RP); 
				r9XX.SetValueTable(this, "TIDatumNarozeni", kontrolaridic.DATNAROZ);
			}
			else
			{
				this.SetValue("VyzadujOverIdvozitel", "CASI", string.Empty);
				r9XX.SetValueEmpty(this, new String[] { "VyzadujOverAdresa", "MeSEVyzadujPrust", "VyzadujUreceni" });
				this.SetValue("TIDatumNarozeni", "CASI", string.Empty);
			}
		}
		/// <summary>
		/// Same layout as UpdateDriver, using the Spol-prefixed items for the co-driver record.
		/// </summary>
		public void UpdateCoDriver()
		{
			if (kontrolaridic_spolujezdec != null)
			{
				base.SetValue("SpolVyzadujOverIdvozitel", "CASI", kontrolaridic_spolujezdec.JMENO + " " + kontrolaridic_spolujezdec.PRIJMENI + " " + kontrolaridic_spolujezdec.PRIPIS);
				r9XX.SetValueTable(this, "SpolVyzadujOverAdresa", new string[] { kontrolaridic_spolujezdec.ULICE, kontrolaridic_spolujezdec.MESTO, kontrolaridic_spolujezdec.PSC });
				r9XX.SetValueTable(this, "SpolMeSEVyzadujPrust", kontrolaridic_spolujezdec.STR_STAT);
				r9XX.SetValueTable(this, "SpolVyzadujUreceni", kontrolaridic_spolujezdec.CISLO_RP);
				r9XX.SetValueTable(this, "SpolTIDatumNarozeni", kontrolaridic_spolujezdec.DATNAROZ);
			}
			else
			{
				this.SetValue("SpolVyzadujOverIdvozitel", "CASI", string.Empty);
				r9XX.SetValueEmpty(this, new String[] { "SpolVyzadujOverAdresa", "SpolMeSEVyzadujPrust", "SpolVyzadujUreceni" });
				this.SetValue("SpolTIDatumNarozeni", "CASI", string.Empty);
			}
		}
		/// <summary>
		/// Fills the inspector and time fields. SpolKonJmeno comes from the user's params, which
		/// FirstInitText may have filled on the first run.
		/// </summary>
		public void UpdateKon()
		{
			base.SetValue("SpolKonJmeno", "CASI", _user.Params.GetString("SpolKonJmeno"));
			base.SetValue("KontrolniJeDvaFakt", "CASI", kontrola.CJ);
			base.SetValue("KontrolaKontrolor", "CASI", kontrola.Params.GetString("KontrolaKontrolor"));
			base.SetValue("KontrolaZastoupeny", "CASI", kontrola.Params.GetString("KontrolaZastoupeny"));
			// When no CasDo is stored, the date and time come from the check time converted to
			// local time, and the flag is false. A stored CasDo is formatted as is, without a
			// local conversion, and the flag is true.
			if (kontrola.Params.GetDateTime("CasDo") == DateTime.MinValue)
			{
				base.SetValue("Datum", "CASI", kontrola.CAS.ToLocalTime().ToString("dd.MM.yyyy"));
				base.SetValue("CasDo", "CASI", kontrola.CAS.ToLocalTime().ToString("HH:mm:ss"));
				base.SetValue("rgbDatumUlozeniPodpisu", "YESNO", false);
			}
			else
			{
				base.SetValue("Datum", "CASI", kontrola.Params.GetDateTime("CasDo").ToString("dd.MM.yyyy"));
				base.SetValue("CasDo", "CASI", kontrola.Params.GetDateTime("CasDo").ToString("HH:mm:ss"));
				base.SetValue("rgbDatumUlozeniPodpisu", "YESNO", true);   
			}
			base.SetValue("MistoKontroly", "CASI", kontrola.MISTO_KONTROLY);   
			// The time range is CAS_OD as local HH:mm:ss, then " - ", then whatever Fmt.GetCheckTo
			// returns for the local CAS_DO.
			base.SetValue("KontrolniBod", "CASI", kontrolaridic.CAS_OD.ToLocalTime().ToString("HH:mm:ss") + " - " + Fmt.GetCheckTo(kontrolaridic.CAS_DO.ToLocalTime()));  
		}
		/// <summary>
		/// Fills the vehicle section, or blanks it when no vehicle is linked.
		/// </summary>
		public void UpdateCar()
		{
			if (kontrolavozidlo_vozidlo != null)
			{
				base.SetValue("SpolVyzadZnackaTypSpz", "CASI", kontrolavozidlo_vozidlo.SPZ);
				r9XX.SetValueTable(this, "SpolVyzadZnackaTypVozidla", kontrolavozidlo_vozidlo.ZNACKA + " " + kontrolavozidlo_vozidlo.TYP);
				r9XX.SetValueTable(this, "SpolVyzadStat", kontrolavozidlo_vozidlo.STATEVID_STR);
				// A date stored under ATRIBUT_ROZHRANI_SLOUPEC42 replaces the production year. The
				// rgb flag records which of the two is shown, and clicking the rgb item clears
				// that date.
				if (kontrolavozidlo_vozidlo.Params.GetDateTime("ATRIBUT_ROZHRANI_SLOUPEC42") == DateTime.MinValue)
				{
					base.SetValue("SpolVyzadRokVyroby", "CASI", kontrolavozidlo_vozidlo.ROKVYR.ToString());
					base.SetValue("rgbSpolVyzadRokVyroby", "YESNO", false);
				}
				else
				{
					base.SetValue("SpolVyzadRokVyroby", "CASI", kontrolavozidlo_vozidlo.Params.GetDateTime("ATRIBUT_ROZHRANI_SLOUPEC42").ToShortDateString());
					base.SetValue("rgbSpolVyzadRokVyroby", "YESNO", true);
				}
				r9XX.SetValueTable(this, "SpolVyzadHmotnost", kontrolavozidlo_vozidlo.HMOTNOST);
				r9XX.SetValueTable(this, "SpolVyzadStrTachograf", kontrolavozidlo_vozidlo.STR_TACHOGRAF);
				// In the "1" variant the manual plate item is filled and the method returns early.
				// In the empty variant the item is left untouched.
				if (podmW != "")
				{
					base.SetValue("Man_vozidlo_c_SPZ", "CASI", kontrolavozidlo_vozidlo.Params.GetString("c_SPZ").ToString());
					base.SetValue("Man_vozidlo_c_SPZ", "YESNO", true);
					return;
				}
			}
			else
			{
				base.SetValue("SpolVyzadZnackaTypSpz", "CASI", String.Empty);
				r9XX.SetValueEmpty(this, new String[] { "SpolVyzadZnackaTypVozidla", "SpolVyzadStat", "SpolVyzadRokVyroby", "SpolVyzadHmotnost" });
				r9XX.SetValueEmpty(this, "SpolVyzadStrTachograf");
				base.SetValue("SpolVyzadRokVyroby", "YESNO", false);
				base.SetValue("rgbSpolVyzadRokVyroby", "YESNO", false);
				if (podmW != "")
				{
					base.SetValue("Man_vozidlo_c_SPZ", "CASI", String.Empty);
					base.SetValue("Man_vozidlo_c_SPZ", "YESNO", false);
				}
			}
		}
		/// <summary>
		/// Fills the trailer section, or blanks it when no trailer is linked.
		/// </summary>
		public void UpdateTrailer()
		{
			if (kontrolavozidlo_privesu != null)
			{
				base.SetValue("VyzadZnackaTypSpzNav", "CASI", kontrolavozidlo_privesu.SPZ); 
				r9XX.SetValueTable(this, "VyzStatPriv", kontrolavozidlo_privesu.STATEVID_STR);
				r9XX.SetValueTable(this, "VyzadHmotnostPriv", kontrolavozidlo_privesu.HMOTNOST);
				// Unlike the vehicle, make and type are passed as separate parts with a " "
				// separator through rXXX rather than pre-joined.
				rXXX.SetValueTable(this, "VyzadZnackaTypVozNav", new string[] { kontrolavozidlo_privesu.ZNACKA, kontrolavozidlo_privesu.TYP }, " ");
				// The first-registration date for the trailer is read from the vehicle record, not
				// the trailer record, matching where the NavVyzadRokVyroby click stores it.
				// Without a vehicle, or without that date, the trailer's production year is shown
				// with the flag false.
				if (kontrolavozidlo_vozidlo == null || kontrolavozidlo_vozidlo.Params.GetDateTime("NavDatumPrvniRegistrace") == DateTime.MinValue)
				{
					base.SetValue("NavVyzadRokVyroby", "CASI", kontrolavozidlo_privesu.ROKVYR.ToString());
					base.SetValue("rgbNavVyzadRokVyroby", "YESNO", false);
					return;
				}
				base.SetValue("NavVyzadRokVyroby", "CASI", kontrolavozidlo_vozidlo.Params.GetDateTime("NavDatumPrvniRegistrace").ToShortDateString());
				base.SetValue("rgbNavVyzadRokVyroby", "YESNO", true);
				return;
			}
			base.SetValue("VyzadZnackaTypSpzNav", "CASI", string.Empty);
			r9XX.SetValueEmpty(this, new String[] { "VyzStatPriv", "VyzadHmotnostPriv", "VyzadZnackaTypVozNav", "NavVyzadRokVyroby" });
			base.SetValue("NavVyzadRokVyroby", "YESNO", false);
			base.SetValue("rgbNavVyzadRokVyroby", "YESNO", false);
		}
		/// <summary>
		/// Ticks the first-page checkboxes from kontrolaridic. The common groups are always
		/// written, then either the plain group (empty variant, with an early return) or the "_man"
		/// group ("1" variant).
		/// </summary>
		public void UpdateCheckPG1()
		{
			r9XX.SetValue(this, kontrolaridic, new String[] { "torole4","torole6"});
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_inventDok", "FIR_MISTA_TACH_TEXT12", "FIR_MISTA_TACH_TEXT13" });
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_zplnomOCao", "USER1004isViol_zCD123", "USER1004isViol_zCDRCD45", "USER1004isViol_zCD78",
														           "USER1004isViol_vMA789", "USER1004isViol_vMD101112", "USER1004isViol_upoj" });
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_tachVozMM", "USER1004isViol_LicBrn", "USER1004isViol_zcisVOPId", "USER1004isViol_zpochodDok" });
			r9XX.SetValue(this, kontrolaridic, new String[] { "FIR_VYP_DOLOZ_Y60", "FIR_VYP_DOLOZ_Y61", "USER1004isViol_legTrans"  });
			if (podmW == String.Empty)
			{
				r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_vd31", "USER1004isViol_vd32", "USER1004isViol_vd43" });
				r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_vozToher1", "USER1004isViol_doklToher2", "USER1004isViol_isNevyrZozn3", "USER1004isViol_vd81", "USER1004isViol_provSchOvNeplaty4",
															           "USER1004isViol_provSchOvNeplat5", "USER1004isViol_vd107", "USER1004isViol_vd108", "USER1004isViol_vd109", "USER1004isViol_vd1010",
															           "USER1004isViol_vd1011", "USER1004isViol_vd1012", "USER1004isViol_vd1013", "USER1004isViol_vd1014", "USER1004isViol_vd1015",
															           "USER1004isViol_vd1016", "USER1004isViol_zaTiiOdmitBrn", "USER1004isViol_vd12", "USER1004isViol_vd44" });
				return;
			}
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_vd1010_man", "USER1004isViol_tachVozMM" });
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_isNevyrZozn3_man", "USER1004isViol_doklToher2_man", "USER1004isViol_vozToher1_man", "USER1004isViol_vd81_man", "USER1004isViol_provSchOvNeplatyZam5_man",
														           "USER1004isViol_provSchOvNeplatyZam4_man", "USER1004isViol_vd131_man", "USER1004isViol_zaTiiOdmitBrn_man", "USER1004isViol_vd12_man", "USER1004isViol_vd108_man",
														           "USER1004isViol_vd107_man", "USER1004isViol_vd109_man", "USER1004isViol_vd1011_man", "USER1004isViol_vd1012_man", "USER1004isViol_vd32_man" });
		}
		/// <summary>
		/// Ticks the second-page checkboxes. MeskKateg and MeskPov are written only when they hold
		/// text.
		/// </summary>
		public void UpdateCheckPG2()
		{
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_Z_WRG_VOZ", "USER1004isViol_O_rravd2" });
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_Z_TACHO_P03", "USER1004isViol_Z_TACHO_P04" });
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_Z_NEB" });
			if (kontrolaridic.Params.GetString("MeskKateg") != String.Empty)
			{
				base.SetValue("MeskKateg", "CASI", kontrolaridic.Params.GetString("MeskKateg"));
			}
			if (kontrolaridic.Params.GetString("MeskPov") != String.Empty)
			{
				base.SetValue("MeskPov", "CASI", kontrolaridic.Params.GetString("MeskPov"));
			}
			r9XX.SetValue(this, kontrolaridic, new String[] { "FIR_VYP_DOLOZ_P01", "FIR_VYP_DOLOZ_P02", "FIR_VYP_DOLOZ_P03", "USER1004isViol_Iodmitl" });
			// The empty variant writes a short group and returns. The "1" variant writes the long
			// group, which includes names that UpdateCheckPG1 writes only in the empty variant,
			// plus rbDopSpolSobOdmitl.
			if (podmW == String.Empty)
			{
				r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_O_dlisprav6", "USER1004isViol_O_man" });
				r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_O_odChognl" });
				r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_O_preprav8", "USER1004isViol_O_ridop10" });
				r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_isNevyrZozn3_man", "USER1004isViol_Z_VOZNEOMAP8974", "USER1004isViol_doklToher2_man", "USER1004isViol_vozToher1_man", "USER1004isViol_vd81_man" });
				return;
			}
			r9XX.SetValue(this, kontrolaridic, new String[] { "USER1004isViol_vozToher1", "USER1004isViol_doklToher2", "USER1004isViol_isNevyrZozn3", "USER1004isViol_vd81", "USER1004isViol_provSchOvNeplaty4",
														           "USER1004isViol_provSchOvNeplat5", "USER1004isViol_vd107", "USER1004isViol_vd108", "USER1004isViol_vd109", "USER1004isViol_O_dlisprav6",
														           "USER1004isViol_O_man", "USER1004isViol_vd1010", "USER1004isViol_vd1011", "USER1004isViol_vd1012", "USER1004isViol_vd1013",
														           "USER1004isViol_vd1014", "USER1004isViol_vd1015", "USER1004isViol_vd1016", "USER1004isViol_zaTiiOdmitBrn", "USER1004isViol_vd12",
														           "USER1004isViol_vd44" });
			r9XX.SetValue(this, kontrolaridic, new String[] { "rbDopSpolSobOdmitl" });
		}
		/// <summary>
		/// Every test below is a separate if, so after the matching handlers run, control always
		/// reaches the refresh decision at the end. Two of the tests check LockID instead of Name,
		/// so they can fire alongside a Name match on the same item.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			// Clicks on display-only fields raise a named report event for the host to handle, and
			// do not change data here.
			if (item.Name == "Nazevordu2" || item.Name == "FirMeStr")
			{
				base.DoReportEvent("ChatestovaciStanice", null);
			}
			if (item.Name == "VyzadujOverIdvozitel" || item.Name == "VyzadujUreceni" || item.Name == "MeSEVyzadujPrust" || item.Name == "VyzadujOverAdresa" || item.Name == "TIDatumNarozeni")
			{
				base.DoReportEvent("idRidic", null);
			}
			// Besides raising the event, setting _spolcheck makes the next UpdateReport reload the
			// co-driver record. The vehicle and trailer branches below do the same with _carcheck
			// and _trailercheck.
			if (item.Name == "SpolVyzadujOverIdvozitel" || item.Name == "SpolVyzadujUreceni" || item.Name == "SpolMeSEVyzadujPrust" || item.Name == "SpolVyzadujOverAdresa" || item.Name == "SpolTIDatumNarozeni")
			{
				base.DoReportEvent("idSpoluJezdec", null);
				this._spolcheck = true;
			}
			if (item.Name == "SpolVyzadZnackaTypSpz" || item.Name == "SpolVyzadStat" || item.Name == "SpolVyzadHmotnost" || item.Name == "SpolVyzadStrTachograf" || item.Name == "SpolVyzadZnackaTypVozidla")
			{
				base.DoReportEvent("idVozidla", null);
				this._carcheck = true;
			}
			if (item.Name == "VyzadZnackaTypSpzNav" || item.Name == "VyzStatPriv" || item.Name == "VyzadHmotnostPriv" || item.Name == "VyzadZnackaTypVozNav")
			{
				base.DoReportEvent("idNavesu", null);
				this._trailercheck = true;
			}
			if (item.Name == "MistoKontroly")
			{
				base.DoReportEvent("oKontrole", null);
			}
			if (item.Name == "KontrolniJeDvaFakt")
			{
				base.DoReportEvent("oKontrolniPracovnici", null);
			}
			// Stores the current local time as CasDo, which UpdateKon then shows instead of the
			// check time.
			if (item.Name == "RozmezniOsoby")
			{
				kontrola.Params.SetDateTime("CasDo", System.DateTime.Now);
			}
			if (item.LockID == "CasDo")
			{
				r9XX.XDate(kontrola, item.LockID, "Kontrola kontroly - výjezd");
			}
			// This rgb item is the flag that UpdateKon sets when CasDo is stored. Clicking it
			// calls XDateClear on that key.
			if (item.Name == "rgbDatumUlozeniPodpisu")
			{
				r9XX.XDateClear(kontrola, "CasDo");
			}
			if (item.Name == "SpolKonJmeno")
			{
				rXXX.XTextDB(appinfo, _user, item.Name, ref _usercheck);
			}
			// Both date edits and both clears below act on the vehicle record and raise _carcheck,
			// so the next rebuild reloads the vehicle before drawing it. The trailer date lives on
			// the vehicle as well.
			if (item.Name == "SpolVyzadRokVyroby")
			{
				rXXX.XDateDB(appinfo, kontrolavozidlo_vozidlo, "ATRIBUT_ROZHRANI_SLOUPEC42", ref _carcheck);
			}
			if (item.Name == "NavVyzadRokVyroby")
			{
				rXXX.XDateDB(appinfo, kontrolavozidlo_vozidlo, "NavDatumPrvniRegistrace", ref _carcheck);
			}
			if (item.Name == "rgbSpolVyzadRokVyroby")
			{
				rXXX.XDateDBClear(appinfo, kontrolavozidlo_vozidlo, "ATRIBUT_ROZHRANI_SLOUPEC42", ref _carcheck);
			}
			if (item.Name == "rgbNavVyzadRokVyroby")
			{
				rXXX.XDateDBClear(appinfo, kontrolavozidlo_vozidlo, "NavDatumPrvniRegistrace", ref _carcheck);
			}
			if (item.Name == "KontrolaZastoupeny")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "ZMisto")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "KontrolaKontrolor")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "FRM_NAZEV2")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "FRM_ULICE2")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "FRM_PSC2")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "Man_vozidlo_c_SPZ")
			{
				rXXX.XTextDB(appinfo, kontrolavozidlo_vozidlo, "c_SPZ", ref _carcheck);
			}
			if (item.Name == "FI_rBezVlivu")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "FI_rNaNared")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "FI_rPosun")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "FI_rJinyDuvod")
			{
				rXXX.XText(kontrola, item.Name);
			}
			// The goods and passenger choices set the two flags as opposites, so the next
			// UpdateReport derives podmW "" for goods or "1" for passengers.
			if (item.Name == "FIRzbozi")
			{
				kontrola.FIR_ZBOZI_BOOL = true;
				kontrola.FIR_OSOBY_BOOL = false;
			}
			if (item.Name == "FIRosobou")
			{
				kontrola.FIR_OSOBY_BOOL = true;
				kontrola.FIR_ZBOZI_BOOL = false;
			}
			// The combo offers three choices, and the stored text is mapped back to the flags
			// UpdateTraffic reads. For example, choosing "Nelze odpovědět" clears both flags, so
			// UpdateTraffic shows the stored text "Nelze odpovědět".
			if (item.Name == "TypDopravyVnitrMez")
			{
				r9XX.XCombo(kontrola, item.Name, new String[] { REPLNG.DopVnitrostatni, REPLNG.DopMezinarodni,"Nelze odpovědět" });
				if (kontrola.Params.GetString("TypDopravyVnitrMez") == REPLNG.DopVnitrostatni)
				{
					kontrola.FIR_VNITROSTATNI_BOOL = true;
					kontrola.FIR_MEZINARODNI_BOOL = false;
				}
				if (kontrola.Params.GetString("TypDopravyVnitrMez") == REPLNG.DopMezinarodni)
				{
					kontrola.FIR_MEZINARODNI_BOOL = true;
					kontrola.FIR_VNITROSTATNI_BOOL = false;
				}
				if (kontrola.Params.GetString("TypDopravyVnitrMez") != REPLNG.DopVnitrostatni && kontrola.Params.GetString("TypDopravyVnitrMez") != REPLNG.DopMezinarodni)
				{
					kontrola.FIR_MEZINARODNI_BOOL = false;
					kontrola.FIR_VNITROSTATNI_BOOL = false;
				}
			}
			// The third choice is offered only in the empty variant. The result is written to the
			// FIR_VLASTNI and FIR_CIZI string fields as "ANO" or "NE", with anything other than
			// the two labels setting both to "NE".
			if (item.Name == "TypDopravyVlastniCizi")
			{
				if (podmW == String.Empty)
				{
					r9XX.XCombo(kontrola, item.Name, new String[] { REPLNG.DopVlastni, REPLNG.DopCizi, "Nelze odpovědět" });
				}
				else
				{
					r9XX.XCombo(kontrola, item.Name, new String[] { REPLNG.DopVlastni, REPLNG.DopCizi });
				}
				if (kontrola.Params.GetString("TypDopravyVlastniCizi") == REPLNG.DopVlastni)
				{
					kontrola.FIR_VLASTNI = "ANO";
					kontrola.FIR_CIZI = "NE";
				}
				if (kontrola.Params.GetString("TypDopravyVlastniCizi") == REPLNG.DopCizi)
				{
					kontrola.FIR_VLASTNI = "NE";
					kontrola.FIR_CIZI = "ANO";
				}
				if (kontrola.Params.GetString("TypDopravyVlastniCizi") != REPLNG.DopCizi && kontrola.Params.GetString("TypDopravyVlastniCizi") != REPLNG.DopVlastni)
				{
					kontrola.FIR_VLASTNI = "NE";
					kontrola.FIR_CIZI = "NE";
				}
			}
			if (item.Name == "Mistnakontrole")
			{
				r9XX.XCombo(kontrola, item.Name, new String[] { "Možnost 1", "Možnost 2", "Možnost 3", "Možnost 4" });
			}
			if (item.Name == "DatumZnameni")
			{
				r9XX.XCombo(kontrola, item.Name, new String[] { "Písemně", "Internetem" });
			}
			if (item.Name == "DatumDo")
			{
				r9XX.XCombo(kontrola, item.Name, new String[] { "Písemně", "Internetem" });
			}
			// Each checkbox item toggles the value stored under its own name on the driver entry.
			// These are the same names the UpdateCheckPG methods and UpdateReport read back.
			if (item.Name == "Man_vozidlo_Nazev_firmy")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "Man_vozidlo_Ulice_firmy")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "Man_vozidlo_Psc_firmy")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1010_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "Man_vozidlo_Mesto_firmy")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "torole4")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "torole6")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_inventDok")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "FIR_MISTA_TACH_TEXT12")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "FIR_MISTA_TACH_TEXT13")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd31")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "FIR_MISTA_TACH_TEXT14")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd32")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd43")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_zplnomOCao")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_zCD123")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_zCDRCD45")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_zCD78")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vMA789")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vMD101112")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_upoj")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "FIR_VYP_DOLOZ_Y60")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "FIR_VYP_DOLOZ_Y61")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_legTrans")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_tachVozMM")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_noISO")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_LicBrn")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_zcisVOPId")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_zpochodDok")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vozToher1")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_doklToher2")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_isNevyrZozn3")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd81")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_provSchOvNeplaty4")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_provSchOvNeplat5")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd107")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd108")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd109")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_ncompv")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_O_dlisprav6")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_O_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1010")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1011")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1012")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1013")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1014")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1015")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1016")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_zaTiiOdmitBrn")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd12")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd44")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "SoulSouladPravidyCR")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "SoulSouladNarizeni")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "NeslSpravaVozGpsNebo")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "NeslMini3MesDat")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "ZneplatnenaPrMin90DniKatB")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "FIR_VYP_DOLOZ_P01")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "FIR_VYP_DOLOZ_P02")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "FIR_VYP_DOLOZ_P03")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			// These four names use the r9XX error variant of the checkbox toggle instead of
			// rXXX.XCheck.
			if (item.Name == "ProvadenaZasDatZaMin90Dni")
			{
				r9XX.XCheckErr(kontrolaridic, item.Name);
			}
			if (item.Name == "rbDopSpolSobOdmitl")
			{
				r9XX.XCheckErr(kontrolaridic, item.Name);
			}
			if (item.Name == "UdrzujeStahujPrav12qMesDat")
			{
				r9XX.XCheckErr(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd131")
			{
				r9XX.XCheckErr(kontrolaridic, item.Name);
			}
			if (item.Name == "ZneplatnenaPrMin90Dni")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "ProvozVozVymen25Pou")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "ProvozVozVymen25PouPrukazky")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "SledovaciZarNeni")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "ProvozVozVymen25PouKatB")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_Iodmitl")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_O_preprav8")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_O_ridop10")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_isNevyrZozn3_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_Z_VOZNEOMAP8974")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_doklToher2_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vozToher1_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd81_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "NeslSpravaVozGpsNeboKatB")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_provSchOvNeplatyZam5_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_provSchOvNeplatyZam4_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd131_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_zaTiiOdmitBrn_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd12_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd108_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd107_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd109_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1011_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd1012_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_vd32_man")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_Z_WRG_VOZ")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_O_rravd2")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "NeslMini3MesDatKatB")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_Z_TACHO_P03")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_Z_TACHO_P04")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_Z_NEB")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			// Free texts on the driver entry, written back by UpdateCheckPG2 and UpdateReport only
			// when non-empty.
			if (item.Name == "MeskKateg")
			{
				rXXX.XText(kontrolaridic, item.Name);
			}
			if (item.Name == "MeskPov")
			{
				rXXX.XText(kontrolaridic, item.Name);
			}
			if (item.Name == "Odbornystupendne")
			{
				rXXX.XText(kontrolaridic, item.Name);
			}
			if (item.Name == "USER1004isViol_O_odChognl")
			{
				rXXX.XCheck(kontrolaridic, item.Name);
			}
			if (item.Name == "Odmenaaneboodmenymisto")
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == "priPriehText")
			{
				rXXX.XTextDB(appinfo, _user, "Welmerio.Periodical", ref _usercheck);
			}
			// Clicking this item deletes the user value under "Welmerio.Periodical", which
			// priPriehText edits.
			if (item.Name == "USER1003JmnoUzivatel")
			{
				r9XX.ItemDeleteDB(appinfo, _user, "Welmerio.Periodical", ref _usercheck);
			}
			if (item.Name == "USER1003DatumNarozeniUzivatel")
			{
				rXXX.XTextDB(appinfo, _user, item.Name, ref _usercheck);
			}
			// Follows the same pairing as the existing comment above: this item deletes the value
			// that the USER1003DatumNarozeniUzivatel click edits.
			if (item.Name == "USER1003TelUzivatel")
			{
				r9XX.ItemDeleteDB(appinfo, _user, "USER1003DatumNarozeniUzivatel", ref _usercheck);
			}
			if (item.Name == "USER1003DatumPodepsaniUzivatel")
			{
				rXXX.XDate(kontrola, item.Name);
			}
			if (item.Name == "rgbUSER1003DatumPodepsaniUzivatel")
			{
				r9XX.XDateClear(kontrola, "USER1003DatumPodepsaniUzivatel");
			}
			// Opens a modal preview of a second report built from the same check, driver entry and
			// driver data. The dialog is disposed when it closes.
			if (item.Name == "ZobrazPodep"){
				using (frmbbReportPreview dlg = new frmbbReportPreview(new r934UNKAct(appinfo, kontrola, kontrolaridic, datarid), bbStorage.TemporaryCSVFile))
				{
					dlg.ShowDialog();
				}
			}
			// The settings and help handlers receive _okcheck by reference, so each of them can
			// decide whether this click rebuilds the form.
			if (item.Name == "ok")
			{
				rXXX.XSet(new String[] { "Nastaveni" }, ref _okcheck);
			}
			if (item.Name == "bbFRMEditFHformFirmyOsoba")
			{
				rXXX.XHelp("r1003PCLDOB9.chm", ref _okcheck);
			}
			if (item.Name == "bbFRMEditFirma")
			{
				rXXX.XHelp("r1003PCLDOB9.chm", ref _okcheck);
			}
			if (item.Name == "OK")
			{
				rXXX.XHelp("r1003PCLDOB9.chm", ref _okcheck);
			}
			if (item.Name == "bbFRMEditFGotoRisk")
			{
				rXXX.XHelp("r1003PCLDOB9.chm", ref _okcheck);
			}
			if (item.LockID == "bbFRMEditFISet")
			{
				rXXX.XHelp(item.LockID, ref _okcheck);
			}
			if (item.Name == "bbFRMEditKvozidlo")
			{
				rXXX.XHelp(item.Name, ref _okcheck);
			}
			// If no handler raised _okcheck, the form is rebuilt. Otherwise the rebuild is skipped
			// once and the flag is reset, so the next click rebuilds normally.
			if (this._okcheck == false)
			{
				UpdateReport();
				return;
			}
			this._okcheck = false;
		}
		/// <summary>
		/// One-click flag that suppresses the rebuild at the end of ActiveItemClicked. It is reset
		/// there after use.
		/// </summary>
		private bool _okcheck;
		/// <summary>
		/// Raised by user text edits and consumed by UpdateReport, which reloads _user through
		/// r9XX.UpdateUser.
		/// </summary>
		private bool _usercheck;
		/// <summary>
		/// IDs of the co-driver, vehicle and trailer records currently loaded. UpdateReport
		/// compares them with the IDs on kontrolaridic to detect relinks.
		/// </summary>
		private long _coDriverNumber;
		private long _carNumber;
		private long _trailerNumber;
		/// <summary>
		/// Raised by clicks on the matching section and passed by reference to the reload helpers
		/// in UpdateReport, which decide when they are cleared.
		/// </summary>
		private bool _spolcheck;
		private bool _carcheck;
		private bool _trailercheck;
		/// <summary>
		/// Outputs of rXXX.PrepareNorms, refilled on every UpdateReport.
		/// </summary>
		private AetrResult _aetrResult;
		private bbUZIVATEL _kon_uzivatel = new bbUZIVATEL();
		private AetrResults _aetrResults = new AetrResults();
		/// <summary>
		/// Either "" or "1". It is appended to block names and decides which fields and checkbox
		/// groups are written. It is recomputed at the start of every UpdateReport from the
		/// passenger and goods flags.
		/// </summary>
		private string podmW = string.Empty;
		/// <summary>
		/// Per-user rows loaded in MakeReport for this check. UpdateReport adds one "UserLoop"
		/// block for each row.
		/// </summary>
		private bbKONTROLAUZIVATEL[] _userControl;
		/// <summary>
		/// The user record that holds the user texts read by UpdateKon and edited through the
		/// XTextDB and ItemDeleteDB clicks.
		/// </summary>
		private bbKONTROLAUZIVATEL _user;
	
	}
	
}
