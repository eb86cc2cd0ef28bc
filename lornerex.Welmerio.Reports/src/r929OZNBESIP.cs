/*
 * Builds a fillable report from the Kontrola and KontrolaRidici records, a driver record and a
 * per-user record, and keeps it in step as fields are clicked. MakeReport loads the user, driver,
 * vehicle and trailer through one commander, seeds the record on first use, reads five images from
 * the user record, then calls UpdateReport to lay out the document. ActiveItemClicked hands each
 * clicked item to an r9XX or rXXX helper, which edits a record and may raise a dirty flag. The
 * UpdateReport call that follows reloads only what those flags mark and rebuilds the pages.
 * MakeReport must run before UpdateReport or any click, because both read doy, dpa and dpf without
 * null checks.
 */
using System;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.App;

namespace lornerex.Welmerio.Reports;

	/// <summary>
	/// The fields hold three kinds of state: records loaded from the database, dirty flags that
	/// helpers raise through ref arguments, and the vehicle and trailer IDs that were last loaded.
	/// </summary>
	public class r929OZNBESIP : milaBexReport
	{
		// **********
		bbDBAppInfo doy;
		/// <summary>
		/// Kontrola record taken from the parameters; its CJ fills a table cell and its CAS seeds
		/// the default date.
		/// </summary>
		bbKONTROLA doz;
		/// <summary>
		/// KontrolaRidici record whose Params bag stores most entered values; its driver, vehicle
		/// and trailer IDs decide what gets loaded.
		/// </summary>
		bbKONTROLARIDICI dpa;
		/// <summary>
		/// Driver record; when it is null, the birth-number cell is deactivated instead of filled.
		/// </summary>
		bbRIDIC dpb = null;
		/// <summary>
		/// Set by a click on any driver field; while true, every UpdateReport reads the driver
		/// again.
		/// </summary>
		bool dpc = false;
		/// <summary>
		/// Vehicle record; null when none is loaded, which empties its fields.
		/// </summary>
		bbKONTROLAVOZIDLA dpd;
		bbKONTROLAVOZIDLA dpe;
		/// <summary>
		/// Per-user record that holds the shared text items, the image blobs and the flag that
		/// picks the optional block.
		/// </summary>
		bbKONTROLAUZIVATEL dpf;
		// **********
		System.Drawing.Image dpg, dph, dpi, dpj, dpk;
		/// <summary>
		/// Raised by the file helpers when the cached images must be read again from dpf.
		/// </summary>
		bool dpl = false;
		/// <summary>
		/// Set by the help helper so that the click that opened help skips its rebuild.
		/// </summary>
		bool dpm = false;
		/// <summary>
		/// Vehicle dirty flag, raised by vehicle field clicks and cleared through UpdateCar.
		/// </summary>
		bool dpn = false;
		/// <summary>
		/// Trailer dirty flag, raised by trailer field clicks or by the trailer option combo.
		/// </summary>
		bool dpo = false;
		/// <summary>
		/// User-record dirty flag; while true, UpdateReport refreshes dpf before it reads the
		/// images.
		/// </summary>
		bool dpp = false;		
		/// <summary>
		/// Vehicle and trailer IDs written by the load helpers through ref, and compared against
		/// the record on every update.
		/// </summary>
		long dpq, dpr;
		// **********
		public r929OZNBESIP()
		{			
		}
		/// <summary>
		/// MakeReport calls InitializeReport itself, so the parameterless constructor also ends up
		/// with a loaded template.
		/// </summary>
		public r929OZNBESIP(bbLng lng)
		{
			InitializeReport();
		}
		// **********
		// private methods
		private void InitializeReport()
		{
			// The template is rebuilt from the embedded resource on every call, so values set on
			// an earlier template do not carry over.
			Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::춧.췇.췧춰());
			Template.Localize(GetType(), null);
		}
		// **********
		// **********
		public override string ReportID
		{
			// Also serves as the prefix for marker keys in both Params bags, so a changed value
			// makes existing records look unset and FirstInit runs on them again.
			get { return a.bm.췮췣(); }
		}
		public override string ReportName
		{
			get { return REPLNG.str929oznameniprestupku; }
		}
		public override string ReportDescription
		{
			get { return a.bm.췉춴(); }
		}
		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpExpired(); }
		}
		public override string[] WorkGroups
		{
			get { return new string[] { a.bm.췉춰() }; }
		}
		public override System.Drawing.Image ReportIcon
		{
			get { return global::춧.춌.춆(); }
		}
		protected override bool LanguageEnabledCode(string language)
		{
			// Only the one language code matched here is enabled.
			return (language == a.bm.췳춟());
		}
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			// MakeReport reads exactly these three parameters from reportparams.
			get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici }; }
		}
		
		// **********
		// **********
		public override void MakeReport(milaBexReportParams reportparams)
		{
			// The parameters are read without null checks, as RequiredParams declares all three.
			doz = reportparams.Kontrola;
			doy = reportparams.Info;
			dpa = reportparams.KontrolaRidici;

			// The four loads share one commander, which the using block disposes.
			using (lornerex.DBII.bbDBCommander c = doy.Database.CreateCommander())
			{				
				dpf = r9XX.LoadUser(c, doz);
				// The driver is loaded once here and later only reloaded when dpc is set by a
				// click on a driver field; a dpb already present is kept.
				if (dpb == null) { dpb = bbRIDIC.LoadByID(c, dpa.ID_RIDICI); }
				// LoadCar writes the vehicle ID into dpq, and UpdateReport later compares it with
				// the record.
				dpd = r9XX.LoadCar(c, dpa, ref dpq);
				dpe = r9XX.LoadTrailer(c, dpa, ref dpr);				
			}

			// An empty marker under ReportID plus this suffix means the record has never been set
			// up for this report. FirstInit runs once, and the marker is then written, so later
			// calls skip this block.
			if (dpa.Params.GetString(ReportID + a.bm.춲췦()) == string.Empty)
			{
				// The second key array names the same four image keys that are read just below and
				// served by GetImage, so the two lists must stay in step.
				r9XX.FirstInit(doy, doz, dpf, new string[] { a.bm.췱축(), a.bm.췱췔(), a.bm.췱춽(), a.bm.췱췭() },
					new string[] { a.bm.췱춶(), a.bm.췱춣(), a.bm.췱춤(), a.bm.췱춆() }, ref dpp, ref dpl);
				dpa.Params.SetString(ReportID + a.bm.춲췦(), a.bm.춐());
				// The date is only defaulted, from the inspection time converted to local time,
				// while it is still unset (DateTime.MinValue), so a date already entered survives.
				if (dpa.Params.GetDateTime(a.bm.췉췤()) == DateTime.MinValue) { dpa.Params.SetDateTime(a.bm.췉췤(), doz.CAS.ToLocalTime()); }
				
			}
			// ***** ****** ******
			dpg = r9XX.GetImageBlob(dpf, a.bm.췱춶(), ref dpl);
			// These reads run on every MakeReport, whatever dpl holds, and each call may change
			// dpl.
			dph = r9XX.GetImageBlob(dpf, a.bm.췱춣(), ref dpl);
			dpi = r9XX.GetImageBlob(dpf, a.bm.췱춤(), ref dpl);
			dpj = r9XX.GetImageBlob(dpf, a.bm.췱춆(), ref dpl);
			dpk = r9XX.GetImageBlob(dpf, a.bm.췉췗(), ref dpl);
			// **********
			InitializeReport();			
			// The template has just been loaded again, so this first layout starts from the
			// resource and not from an earlier document.
			UpdateReport();
		}
		// **********
		// **********
		public override System.Drawing.Image GetImage(string name)
		{
			// Each name matches a key used with GetImageBlob; any other name gives null, which the
			// template treats as no image.
			if (name == a.bm.췱춶()) { return dpg; }
			if (name == a.bm.췱춣()) { return dph; }
			if (name == a.bm.췱춤()) { return dpi; }
			if (name == a.bm.췱춆()) { return dpj; }
			if (name == a.bm.췉췗()) { return dpk; }
			return null;
		}
		// **********
		public void UpdateReport()
		{
			rXXX.TestExpiredGroup(this);

			// The reload uses its own short-lived commander, since the one from MakeReport is
			// already disposed.
			if (dpc == true) { using (lornerex.DBII.bbDBCommander c = doy.Database.CreateCommander()) { dpb = bbRIDIC.LoadByID(c, dpa.ID_RIDICI); } }

			// The user record is refreshed before the images, because the images are read from
			// dpf.
			if (dpp == true) { r9XX.UpdateUser(doy, ref dpf, ref dpp); }
			// The images are read again only after dpf may have changed, so a click that does not
			// touch a file reuses the cached images.
			if (dpl == true)
			{
				dpg = r9XX.GetImageBlob(dpf, a.bm.췱춶(), ref dpl);
				dph = r9XX.GetImageBlob(dpf, a.bm.췱춣(), ref dpl);
				dpi = r9XX.GetImageBlob(dpf, a.bm.췱춤(), ref dpl);
				dpj = r9XX.GetImageBlob(dpf, a.bm.췱춆(), ref dpl);
				dpk = r9XX.GetImageBlob(dpf, a.bm.췉췗(), ref dpl);
			}

			// dpq holds the ID of the vehicle last loaded; a different ID on the record forces a
			// reload.
			if (dpq != dpa.ID_KVOZIDLO) { r9XX.UpdateCar(doy, dpa, ref dpd, ref dpq, ref dpn); }			
			// dpn is set when a vehicle field is clicked, so the edited vehicle is read again.
			if (dpn == true && dpd != null) { r9XX.UpdateCar(doy, dpa, ref dpd, ref dpq, ref dpn); }

			// The trailer follows the same rule as the vehicle, using dpr and dpo.
			if (dpr != dpa.ID_KPRIVES) { r9XX.UpdateTrailer(doy, dpa, ref dpe, ref dpr, ref dpo); }			
			// For example, with dpr at 5 and the record's trailer ID at 7, the first UpdateTrailer
			// reloads it and writes 7 into dpr, so later updates skip it until the ID changes
			// again.
			if (dpo == true && dpe != null) { r9XX.UpdateTrailer(doy, dpa, ref dpe, ref dpr, ref dpo); }
			// ***** ****** ******
			Pages.ClearDocument();
			// **********
			AddBlock(a.bm.춺춹());
			TextBoxesF();
			AddBlock(a.bm.췎춞());
			TableBoxesF();
			DriverF();
			CarF();
			TrailerF();
			// **********
			if (dpf.Params.GetString(ReportID + a.bm.췮췩()) == a.bm.춐())
			{
				// Taken when the user record's flag under ReportID plus its suffix equals the same
				// value that the first-init marker stores; only then is the extra block added.
				SetValue(a.bm.췉춗(), a.bm.췥(), a.bm.췉추());
				AddBlock(a.bm.췝춉());
				// The stored value replaces the template text only when it is non-empty, so an
				// unset entry keeps the default.
				if (dpa.Params.GetString(a.bm.췏춗()) != string.Empty) { SetValue(a.bm.췏춗(), a.bm.췥(), dpa.Params.GetString(a.bm.췏춗())); }
				if (dpa != null) { SetValue(a.bm.췉츁(), a.bm.췥(), dpa.STR_RIDIC); } else { r9XX.SetValueEmpty(this, a.bm.췉츁()); }
			}
			else
			{
				// Without the flag, the item gets the other fixed text and the extra block is left
				// out.
				SetValue(a.bm.췉춗(), a.bm.췥(), a.bm.췉췪());
			}
			// **********
			AddBlock(a.bm.췖췬());			
			r9XX.SetValue(this, dpa, a.bm.췏췙());
			r9XX.SetValue(this, dpa, a.bm.췏춸(), a.bm.춫췗());
			// UserSet fills the items that come from the user record, between the values taken
			// from dpa.
			r9XX.UserSet(this, dpf);
			r9XX.SetValue(this, dpf, a.bm.췉춝(), a.bm.췉춢());
			// **********
			AddBlock(a.bm.춺춣());
			// **********
			IndicatesF();
			// **********
		}
		// **********
		// **********
		private void TextBoxesF()
		{
			// **********
			r9XX.SetValue(this, dpf, a.bm.췱축(), a.bm.췱췔(), a.bm.췱춽());
			// **********
			if (dpg == null) { SetValue(a.bm.췟츂(), a.bm.췊(), false); } else { SetValue(a.bm.췟츂(), a.bm.췊(), true); }
			// Each delete control gets true only when its image is loaded, so a missing image
			// gives an inactive delete control.
			if (dph == null) { SetValue(a.bm.췟췒(), a.bm.췊(), false); } else { SetValue(a.bm.췟췒(), a.bm.췊(), true); }
			if (dpi == null) { SetValue(a.bm.췟춊(), a.bm.췊(), false); } else { SetValue(a.bm.췟춊(), a.bm.췊(), true); }
			// **********
		}
		/// <summary>
		/// Fills the table block from doz, dpa and dpb; entries that are empty in dpa.Params mostly
		/// leave the template text in place.
		/// </summary>
		private void TableBoxesF()
		{
			// **********
			SetValue(a.bm.췗췁(), a.bm.췥(), doz.CJ);
			// **********
			r9XX.SetValueDateTime(this, dpa, a.bm.췉췤());
			dpa.Params.GetDateTime(a.bm.췉췤());
			// **********
			if (dpa.Params.GetString(a.bm.춫췭()) != string.Empty)
			{
				r9XX.SetValue(this, dpa, a.bm.춫췭());
				// One fixed combo value selects the first text and any other non-empty value
				// selects the second; an empty combo leaves the item unchanged.
				if (dpa.Params.GetString(a.bm.춫췭()) == a.bm.춫츄())
				{ SetValue(a.bm.췉춭(), a.bm.췥(), a.bm.췮췴()); } else { SetValue(a.bm.췉춭(), a.bm.췥(), a.bm.췮췫()); }
			}
			// **********			
			if (dpa.Params.GetString(a.bm.췏췤()) != string.Empty) {
				// A non-empty entry clears the item's background and appends the entry, wrapped in
				// two fixed strings, to the item's current text.
				SetValue(a.bm.췻췾(), a.bm.춺췹(), System.Drawing.Color.Transparent);
				SetValue(a.bm.췻췍(), a.bm.췥(), GetValue(a.bm.췻췍(), a.bm.췥()) + a.bm.췧춾() + dpa.Params.GetString(a.bm.췏췤()) + a.bm.췻췳()); }
			// **********
			// Kontrola
			r9XX.SetValue(this, dpa, a.bm.췏츃(), a.bm.췻춫());
			// **********
			// *****
			r9XX.SetValue(this, dpa, a.bm.췏췃(), a.bm.췏췦(), a.bm.춽춻(), a.bm.췏춢(), a.bm.췏췣(), a.bm.췏춪(), a.bm.췏춉(), a.bm.췏췬(), a.bm.췏춬(), a.bm.췏춰());
			// **********
			if (dpa.Params.GetString(a.bm.췏취()) != string.Empty) { SetValue(a.bm.췏취(), a.bm.췥(), dpa.Params.GetString(a.bm.췏취())); }
			// **********
			r9XX.SetValueDateTime(this, dpa, a.bm.췏춍());
			// **********
			try { r9XX.SetValueTable(this, a.bm.춽춻(), dpb.RODNECISLO); }
			catch { r9XX.SetValueDeActive(this, a.bm.춽춻()); }
		}
		/// <summary>
		/// Every value here comes from dpa; dpb only supplies the birth number in TableBoxesF,
		/// where a null dpb throws and is caught.
		/// </summary>
		private void DriverF()
		{
			// **********
			r9XX.SetValueTable(this, a.bm.췻츅(), dpa.JMENO);
			SetValue(a.bm.췻춌(), a.bm.췥(), dpa.PRIJMENI);
			r9XX.SetValueTable(this, a.bm.췰췵(), Fmt.NearStartOfTheDay(dpa.DATNAROZ));
			r9XX.SetValueTable(this, a.bm.췆춪(), dpa.ULICE, dpa.MESTO, dpa.PSC);
			r9XX.SetValueTable(this, a.bm.췻췥(), dpa.CISLO_OP);
			r9XX.SetValueTable(this, a.bm.췻춺(), dpa.CISLO_RP);
			// The driver string set here is the same value the optional block writes.
			SetValue(a.bm.축(), a.bm.췥(), dpa.STR_RIDIC);
			// **********
		}
		private void CarF()
		{
			// Without a vehicle, its fields are emptied so nothing is left from an earlier update.
			if (dpd != null)
			{
				SetValue(a.bm.췻췖(), a.bm.췥(), dpd.SPZ);
				r9XX.SetValueTable(this, a.bm.췆취(), dpd.ZNACKA, dpd.TYP);
			} else { r9XX.SetValueEmpty(this, a.bm.췻췖(), a.bm.췆취()); }
		}
		/// <summary>
		/// Fills the trailer fields; without a trailer, it empties them and deactivates the trailer
		/// option so nothing stale remains.
		/// </summary>
		private void TrailerF()
		{
			if (dpe != null)
			{
				SetValue(a.bm.췻췰(), a.bm.췥(), dpe.SPZ);
				r9XX.SetValueTable(this, a.bm.췆춬(), dpe.ZNACKA, dpe.TYP);
				// The trailer option is only active when a trailer exists.
				r9XX.SetValueActive(this, dpe, a.bm.춫췎());
			}
			else
			{
				r9XX.SetValueEmpty(this, a.bm.췻췰(), a.bm.췆춬());
				r9XX.SetValueDeActive(this, a.bm.춫췎());
			}
		}
		// **********
		// **********
		private void IndicatesF()
		{
			// Applies the delete-control rule from TextBoxesF to the last two images.
			r9XX.SetValue(this, dpf, a.bm.췱췭());
			if (dpj == null)
				SetValue(a.bm.췉춍(), a.bm.췊(), false);
			else
				SetValue(a.bm.췉춍(), a.bm.췊(), true);
			if (dpk == null)
				SetValue(a.bm.췉췣(), a.bm.췊(), false);
			else
				SetValue(a.bm.췉췣(), a.bm.췊(), true);
		}
		// **********
		// **********
		// Reports events
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			/// **********
			if (item.Name == a.bm.췻츅() || item.Name == a.bm.췻춌() || item.Name == a.bm.췰췵() || item.Name == a.bm.췆춪() || item.Name == a.bm.췻췥() || item.Name == a.bm.췻춺() || item.Name == a.bm.춽춻()) { DoReportEvent(a.bm.춯췐(), null); dpc = true; }
			// Every check below runs on its own, without else, so one name could trigger more than
			// one handler.
			if (item.Name == a.bm.췆취() || item.Name == a.bm.췻췖() ) { DoReportEvent(a.bm.춤췸(), null); dpn = true; }
			// A trailer field click raises dpo, so the next update reads the trailer again even
			// though its ID has not changed.
			if (item.Name == a.bm.췆춬() || item.Name == a.bm.췻췰()) { DoReportEvent(a.bm.춯춿(), null); dpo = true; }
			/// **********
			if (item.Name == a.bm.췆췙()) { DoReportEvent(a.bm.춯춋(), null); }
			// **********
			if (item.Name == a.bm.춫췭()) { r9XX.XCombo(dpa, item.Name); }
			// **********
			if (item.Name == a.bm.췱춶()) { r9XX.XFileDB(doy, dpf, item.Name, ref dpg, ref dpp, ref dpl); }
			// XFileDB gets the matching image field by ref, so a new file can land straight in the
			// cache, and it also gets both dirty flags.
			if (item.Name == a.bm.췱춣()) { r9XX.XFileDB(doy, dpf, item.Name, ref dph, ref dpp, ref dpl); }
			if (item.Name == a.bm.췱춤()) { r9XX.XFileDB(doy, dpf, item.Name, ref dpi, ref dpp, ref dpl); }
			if (item.Name == a.bm.췱춆()) { r9XX.XFileDB(doy, dpf, item.Name, ref dpj, ref dpp, ref dpl); }
			if (item.Name == a.bm.췉췗()) { r9XX.XFileDB(doy, dpf, item.Name, ref dpk, ref dpp, ref dpl); }
			// **********
			if (item.Name == a.bm.췟츂()) { r9XX.XFileDel(doy, dpf, a.bm.췱춶(), ref dpl, ref dpp); }
			// Delete controls pass the image's key rather than the clicked name, because the blob
			// is stored under the image key.
			if (item.Name == a.bm.췟췒()) { r9XX.XFileDel(doy, dpf, a.bm.췱춣(), ref dpl, ref dpp); }
			if (item.Name == a.bm.췟춊()) { r9XX.XFileDel(doy, dpf, a.bm.췱춤(), ref dpl, ref dpp); }
			if (item.Name == a.bm.췉춍()) { r9XX.XFileDel(doy, dpf, a.bm.췱춆(), ref dpl, ref dpp); }
			if (item.Name == a.bm.췉췣()) { r9XX.XFileDel(doy, dpf, a.bm.췉췗(), ref dpl, ref dpp); }
			// **********
			if (item.Name == a.bm.췱축()) { rXXX.XTextDB(doy, dpf, item.Name, ref dpp); }
			// These helpers write into dpf and raise dpp, so the user record is refreshed before
			// the next layout.
			if (item.Name == a.bm.췱췔()) { rXXX.XTextDB(doy, dpf, item.Name, ref dpp); }
			if (item.Name == a.bm.췱춽()) { rXXX.XTextDB(doy, dpf, item.Name, ref dpp); }
			if (item.Name == a.bm.췱췭()) { rXXX.XTextDB(doy, dpf, item.Name, ref dpp); }			
			// **********
			// Report
			if (item.Name == a.bm.췏츃()) { rXXX.XText(dpa, item.Name); }			
			// Edits to dpa need no dirty flag, because UpdateReport reads dpa.Params directly each
			// time.
			if (item.Name == a.bm.췻춫()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췉췤()) { r9XX.XDate(dpa, item.Name); }
			if (item.Name == a.bm.췏췃()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏춪()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏췦()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏춢()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏춍()) { r9XX.XDate(dpa, item.Name); }
			if (item.Name == a.bm.췏췣()) { rXXX.XText(dpa, item.Name); }
			// The trailer combo writes to dpe and raises dpo, which makes UpdateReport reload the
			// trailer.
			if (item.Name == a.bm.춫췎()) { r9XX.XComboDB(doy, dpe, item.Name, ref dpo); }			
			if (item.Name == a.bm.췏취()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏춉()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏췬()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏춬()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏춰()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏췤()) { rXXX.XText(dpa, item.Name); }
			// The check toggled here sits on the same item whose text UpdateReport picks from the
			// user record's flag.
			if (item.Name == a.bm.췉춗()) { r9XX.XCheckDB(doy, dpf, item.Name, ref dpp); }
			if (item.Name == a.bm.췏춗()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏췙()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.췏춸()) { rXXX.XText(dpa, item.Name); }
			if (item.Name == a.bm.춫췗()) { r9XX.XCombo(dpa, item.Name); }			
			// **********
			if (item.Name == a.bm.췰췕()) { rXXX.XTextDB(doy, dpf, a.bm.췗춦(), ref dpp); }
			// Both items act on the same key: one edits its text and the other deletes it.
			if (item.Name == a.bm.췱춻()) { r9XX.ItemDeleteDB(doy, dpf, a.bm.췗춦(), ref dpp); }
			// **********
			if (item.Name == a.bm.췉춝()) { rXXX.XTextDB(doy, dpf, item.Name, ref dpp); }
			// After these checks the report is rebuilt unless the help helper set dpm; dpm is then
			// reset, so one help click skips exactly one rebuild.
			if (item.Name == a.bm.췉춢()) { rXXX.XTextDB(doy, dpf, item.Name, ref dpp); }
			// **********
			if (item.Name == a.bm.췰춬()) { rXXX.XHelp(a.bm.췥췉(), ref dpm); }
			// **********			
			if (dpm == false) { UpdateReport(); } else { dpm = false; }
		}
}
