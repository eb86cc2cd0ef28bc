/*
 * Builds an interactive report from the kontrola record, its ridici record, the user tied to the
 * kontrola, and the car and trailer records with their vehicle rows. MakeReport must run first: it
 * reads the three parameters, loads all records through one database commander, seeds default text
 * the first time a ridici record is opened, then loads the template and calls UpdateReport.
 * UpdateReport clears the pages, reloads the user, car or trailer when a change flag is set or the
 * selected id on ridici differs from the loaded one, and then adds and fills the blocks in a fixed
 * order. ActiveItemClicked matches the clicked item by name, raises report events, edits texts or
 * clears the other items of a check group, and then rebuilds the report unless a help page was
 * just shown. The fields are the state these methods share between clicks.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports.Properties;
using System.Text;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// The report accepts one language code and one work group, and needs the AppInfo, Kontrola and
	/// KontrolaRidici parameters, which MakeReport reads.
	/// </summary>
	public class r902ADR : milaBexReport
	{

		/// <summary>
		/// Set in MakeReport. UpdateReport and UpdateADRVoz read it, so neither may run before
		/// MakeReport.
		/// </summary>
		bbKONTROLA kontrola;
		bbDBAppInfo info;
		/// <summary>
		/// Each stays null when its loader finds no record. A null trailerKont drops the trailer
		/// block from the layout in UpdateReport.
		/// </summary>
		bbKONTROLAVOZIDLA carKont; bbKONTROLAVOZIDLA trailerKont;
		bbKONTROLARIDICI ridici; bbKONTROLAUZIVATEL user;
		/// <summary>
		/// Vehicle rows loaded by the ID_VOZIDLA of carKont and trailerKont. They must be reloaded
		/// whenever those records are replaced, or SetAdr gets a mismatched pair.
		/// </summary>
		bbVOZIDLO autoVoz; bbVOZIDLO privesVoz;

		/// <summary>
		/// carId and trailerId hold the ids last loaded and are compared with ridici.ID_KVOZIDLO
		/// and ridici.ID_KPRIVES to spot a new selection. The change flags are set by clicks and
		/// passed by ref to the update helpers. helpShown skips the next rebuild once.
		/// </summary>
		bool carChanged, userChanged; long carId; bool trailerChanged; long trailerId; bool helpShown = false;


		/// <summary>
		/// Loads no template. MakeReport calls ReportInit itself, so reports built this way still
		/// get one.
		/// </summary>
		public r902ADR() { }
		/// <summary>
		/// Loads the template at construction. The lng argument is not read here.
		/// </summary>
		public r902ADR(bbLng lng) { ReportInit(); }
		/// <summary>
		/// Each call replaces Template with a fresh copy from the embedded resource and localizes
		/// it for this type, which drops any earlier content.
		/// </summary>
		void ReportInit() { Template = bbReportItemDocument.LoadFromResource(Resources.Report902ADR_defx()); Template.Localize(GetType(), null); }

		/// <summary>
		/// Besides naming the report, this value prefixes the key MakeReport stores in
		/// ridici.Params.
		/// </summary>
		public override string ReportID { get { return rM.xXXX_900MAIN(); } }
		public override string ReportName { get { return (string)REPLNG.str902adr; } }
		public override string ReportDescription { get { return rM.xXXX_910MORE(); } }

		public override milaBexReportGroupInfo ReportGroup { get { return new grpPCR(); } }
		public override string[] WorkGroups { get { return new[] { rM.xXXX_811SHORT() }; } }

		public override System.Drawing.Image ReportIcon { get { return Resources._02_XXK_01p_png(); } }
		/// <summary>
		/// Only an exact match of this one code returns true. Every other language is refused.
		/// </summary>
		protected override bool LanguageEnabledCode(string language) { return language == rM.xXXX_LANG_CS(); }

		/// <summary>
		/// MakeReport reads Info, Kontrola and KontrolaRidici from exactly these three entries.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici }; } }

		//===============================================================================

		public override void MakeReport(milaBexReportParams reportparams)
		{
			//0 Source
			info = reportparams.Info; kontrola = reportparams.Kontrola; ridici = reportparams.KontrolaRidici;

			//1 Data
			using (var c = info.Database.CreateCommander())
			{
				// All three loads share the commander c, which is disposed when the using block
				// ends.
				user = r9XX.LoadUser(c, kontrola);
				// carId and trailerId go by ref so the loaders can record which ids they used.
				// UpdateReport compares those ids later.
				carKont = r9XX.LoadCar(c, ridici, ref carId);
				trailerKont = r9XX.LoadTrailer(c, ridici, ref trailerId);

				// The vehicle rows load only when the matching record was found. Otherwise autoVoz
				// and privesVoz keep their current value, which is null on a first run.
				if (carKont != null) { autoVoz = bbVOZIDLO.LoadByID(c, carKont.ID_VOZIDLA); }
				if (trailerKont != null) { privesVoz = bbVOZIDLO.LoadByID(c, trailerKont.ID_VOZIDLA); }
			}

			//5 Begin
			if (ridici.Params.GetString(ReportID + rM.xXXX_221CLICKED()) == string.Empty)
			{
				// An empty value under ReportID plus the suffix marks the first MakeReport for
				// this ridici record. After seeding the default texts, the yes value is stored
				// under the same key, so later calls skip this branch. userChanged may be set by
				// ref here and is handled in UpdateReport.
				r9XX.FirstInitText(info, kontrola, user, new[] { rM.xXXX_TEXT_DEFAULT(), rM.xXXX_232BODY_TEXT() }, ref userChanged); ridici.Params.SetString(ReportID + rM.xXXX_221CLICKED(), rM.xXXX_YES());
			}


			//6 Repair
			ReportInit(); UpdateReport();
		}

		/// <summary>
		/// Rebuilds the whole page from scratch on each call, which ActiveItemClicked does after
		/// every click. It relies on the fields set in MakeReport.
		/// </summary>
		public void UpdateReport()
		{
			//7 Reset
			rXXX.TestExpiredGroup(this);
			// Without this clear, each rebuild would add the blocks again below the old ones.
			Pages.ClearDocument();

			// Runs only when a text edit or the first-run seeding set userChanged, so untouched
			// users are not reloaded.
			if (userChanged) { r9XX.UpdateUser(info, ref user, ref userChanged); }

			if (carId != ridici.ID_KVOZIDLO) { r9XX.UpdateCar(info, ridici, ref carKont, ref carId, ref carChanged); }
			// Set by the edit-car link or a car text edit. The car record is refreshed, then its
			// vehicle row is reloaded so autoVoz matches the new carKont.
			if (carChanged && carKont != null) { r9XX.UpdateCar(info, ridici, ref carKont, ref carId, ref carChanged); using (var c = info.Database.CreateCommander()) { autoVoz = bbVOZIDLO.LoadByID(c, carKont.ID_VOZIDLA); } }

			// The trailer may have been removed, so privesVoz becomes null when trailerKont comes
			// back null. Example: ID_KPRIVES changes from 5 to 0 and the loader returns null, so
			// the report then shows the tractor block alone.
			if (trailerId != ridici.ID_KPRIVES) { r9XX.UpdateTrailer(info, ridici, ref trailerKont, ref trailerId, ref trailerChanged); using (var d = info.Database.CreateCommander()) { privesVoz = trailerKont != null ? bbVOZIDLO.LoadByID(d, trailerKont.ID_VOZIDLA) : null; } }
			if (trailerChanged && trailerKont != null) { r9XX.UpdateTrailer(info, ridici, ref trailerKont, ref trailerId, ref trailerChanged); using (var e = info.Database.CreateCommander()) { privesVoz = bbVOZIDLO.LoadByID(e, trailerKont.ID_VOZIDLA); } }


			//8 Active
			AddBlock(rM.xXXX_205ACTIVE_BLOCK());
			// The header, user, car, trailer, police and driver values follow right after the
			// active block is added, in this order.
			rPOLB.SetHeader(this, kontrola, user, ridici, carKont);
			r9XX.UserSet(this, user);
			rPOLB.SetCar(this, carKont);
			rPOLB.SetTrailer(this, trailerKont);
			rPOLB.SetPolice(this, kontrola);
			// Fills the value with the kontrola's FRM_ICO_NOGUID directly, with no helper call.
			SetValue(rM.xXXX_514AFTERBODY_LAB(), rM.xXXX_AKTIVNI(), kontrola.FRM_ICO_NOGUID);
			rPOLB.SetDriver(this, ridici);
			rPOLB.SetDriverItems(this, ridici);
			AddBlock(rM.xXXX_801PAGE_STATIC());
			// The alert block and the chosen value come before the ADR vehicle blocks, so they
			// appear above them.
			AddBlock(rM.xXXX_243ADR_ALERT());
			r9XX.SetValue(this, ridici, rM.xXXX_500CHOOSE_LAB());
			// With a trailer, the trailer's ADR block comes before the tractor's, and each SetAdr
			// runs right after the AddBlock for its vehicle. Without a trailer, only the tractor
			// block is added.
			if (trailerKont != null) { AddBlock(rM.xXXX_202ADR_TRAILER_BLOCK()); rPOLB.SetAdr(this, trailerKont, privesVoz); AddBlock(rM.xXXX_203ADR_TRACTOR_BLOCK()); rPOLB.SetAdr(this, carKont, autoVoz); }
			else { AddBlock(rM.xXXX_203ADR_TRACTOR_BLOCK()); rPOLB.SetAdr(this, carKont, autoVoz); }
		}

		/// <summary>
		/// Reads the trailer from kontrola.Prives instead of trailerKont and does nothing when
		/// kontrola.ID_PRIVES is 0.
		/// </summary>
		public void UpdateADRVoz()
		{
			if (kontrola.ID_PRIVES != 0)
			{
				//8 Active
				SelectBlock(rM.xXXX_202ADR_TRAILER_BLOCK());
				SetValue(rM.xXXX_SPZ_SMALL(), rM.xXXX_AKTIVNI(), kontrola.Prives.SPZ);
				// Joins the make and the VIN with the localized vin label between them.
				SetValue(rM.xXXX_PRIVESVOZ_LAB(), rM.xXXX_AKTIVNI(), kontrola.Prives.ZNACKA + (string)REPLNG.vin + kontrola.Prives.VYRCISVIN);
				SetValue(rM.xXXX_ADR_NUMBER_LAB(), rM.xXXX_AKTIVNI(), kontrola.Prives.ADR_CISLO);
				// Converts the stored validity to local time, then formats it as a short date in
				// the current culture.
				SetValue(rM.xXXX_ADR_VALID_LAB(), rM.xXXX_AKTIVNI(), kontrola.Prives.ADR_PLATNOST.ToLocalTime().ToShortDateString());

				// Each ADR flag counts as set only when it equals exactly 1. For example, ADR_EX2
				// = 1 shows the yes text, while 0 or 2 leave the cell empty.
				if (kontrola.Prives.ADR_EX2 == 1) { SetValue(rM.xXXX_ADR_TYP2_LAB(), rM.xXXX_AKTIVNI(), rM.xXXX_YES()); } else { SetValue(rM.xXXX_ADR_TYP2_LAB(), rM.xXXX_AKTIVNI(), string.Empty); }
				if (kontrola.Prives.ADR_EX3 == 1) { SetValue(rM.xXXX_ADR_TYP3_LAB(), rM.xXXX_AKTIVNI(), rM.xXXX_YES()); } else { SetValue(rM.xXXX_ADR_TYP3_LAB(), rM.xXXX_AKTIVNI(), string.Empty); }
				if (kontrola.Prives.ADR_FL == 1) { SetValue(rM.xXXX_ADR_TYP_FL_LAB(), rM.xXXX_AKTIVNI(), rM.xXXX_YES()); } else { SetValue(rM.xXXX_ADR_TYP_FL_LAB(), rM.xXXX_AKTIVNI(), string.Empty); }
				if (kontrola.Prives.ADR_OX == 1) { SetValue(rM.xXXX_ADR_TYP_OX_LAB(), rM.xXXX_AKTIVNI(), rM.xXXX_YES()); } else { SetValue(rM.xXXX_ADR_TYP_OX_LAB(), rM.xXXX_AKTIVNI(), string.Empty); }
				if (kontrola.Prives.ADR_AT == 1) { SetValue(rM.xXXX_ADR_TYP_AT_LAB(), rM.xXXX_AKTIVNI(), rM.xXXX_YES()); } else { SetValue(rM.xXXX_ADR_TYP_AT_LAB(), rM.xXXX_AKTIVNI(), string.Empty); }
			}
		}

		//===============================================================================
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			//9 Events
			if (item.Name == rM.xXXX_700GO_BTN()) { DoReportEvent(rM.xXXX_212LOAD_900QUERY(), null); }
			// These buttons only raise a named query through DoReportEvent. The rebuild at the end
			// of this method still runs.
			if (item.Name == rM.xXXX_ADRSAVEONLY_BTN()) { DoReportEvent(rM.xXXX_215SAVE_205QUERY(), null); }
			// After the edit query, carChanged makes the next UpdateReport reload the car and its
			// vehicle row.
			if (item.Name == rM.xXXX_EDITCAR_HL()) { DoReportEvent(rM.xXXX_216EDIT_901QUERY(), null); carChanged = true; }
			if (item.Name == rM.xXXX_EDITTRAILER_HL()) { DoReportEvent(rM.xXXX_217EDIT_902QUERY(), null); trailerChanged = true; }
			if (item.Name == rM.xXXX_EDITRIDICI_BTN()) { DoReportEvent(rM.xXXX_218EDIT_900QUERY(), null); }

			// Body text belongs to the user record and sets userChanged by ref. The two car texts
			// below go to carKont and set carChanged.
			if (item.Name == rM.xXXX_232BODY_TEXT()) { rXXX.XTextDB(info, user, item.Name, ref userChanged); }
			if (item.Name == rM.xXXX_250TEXT_ADD_LAB()) { rXXX.XTextDB(info, carKont, item.Name, ref carChanged); }
			if (item.Name == rM.xXXX_254TEXTTRC_ADD_LAB()) { rXXX.XTextDB(info, carKont, item.Name, ref carChanged); }
			// These driver texts go to ridici through XText and set no change flag, so
			// UpdateReport reloads nothing for them.
			if (item.Name == rM.xXXX_TEXT_RIDICI1_LAB()) { rXXX.XText(ridici, item.Name); }
			if (item.Name == rM.xXXX_TEXT_RIDICI2_LAB()) { rXXX.XText(ridici, item.Name); }
			if (item.Name == rM.xXXX_500CHOOSE_LAB()) { rXXX.XText(ridici, item.Name); }

			if (item.Name == rM.xXXX_TEXT_DEFAULT_LAB()) { rXXX.XTextDB(info, user, rM.xXXX_TEXT_DEFAULT(), ref userChanged); }
			// Removes the default item from the user's stored texts. Like the text edit above, it
			// reports through userChanged.
			if (item.Name == rM.xXXX_ITEM_DEFAULT()) { r9XX.ItemDeleteDB(info, user, rM.xXXX_TEXT_DEFAULT(), ref userChanged); }

			// A two-item group: each item passes the other as the one to clear.
			if (item.Name == rM.xXXX_400ADR_SELECT()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_600ADR_NO()); }
			if (item.Name == rM.xXXX_600ADR_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_400ADR_SELECT()); }

			// Three-item groups: each item passes both other members, so the YES, NO and CO items
			// of a group always list the rest of that group.
			if (item.Name == rM.xXXX_401ADR_11_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_406ADR_111_NO(), rM.xXXX_411ADR_11_CO() }); }
			if (item.Name == rM.xXXX_406ADR_111_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_401ADR_11_YES(), rM.xXXX_411ADR_11_CO() }); }
			if (item.Name == rM.xXXX_411ADR_11_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_401ADR_11_YES(), rM.xXXX_406ADR_111_NO() }); }

			if (item.Name == rM.xXXX_420ADR_12P_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_425ADR_12P_NO(), rM.xXXX_417ADR_12_CO() }); }
			if (item.Name == rM.xXXX_425ADR_12P_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_420ADR_12P_YES(), rM.xXXX_417ADR_12_CO() }); }
			if (item.Name == rM.xXXX_417ADR_12_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_425ADR_12P_NO(), rM.xXXX_420ADR_12P_YES() }); }

			if (item.Name == rM.xXXX_432ADR_21_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_437ADR_21_NO(), rM.xXXX_439ADR_21_CO() }); }
			if (item.Name == rM.xXXX_437ADR_21_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_432ADR_21_YES(), rM.xXXX_439ADR_21_CO() }); }
			if (item.Name == rM.xXXX_439ADR_21_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_437ADR_21_NO(), rM.xXXX_432ADR_21_YES() }); }

			if (item.Name == rM.xXXX_442ADR_22P_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_446ADR_22P_NO(), rM.xXXX_444ADR_22_CO() }); }
			if (item.Name == rM.xXXX_446ADR_22P_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_442ADR_22P_YES(), rM.xXXX_444ADR_22_CO() }); }
			if (item.Name == rM.xXXX_444ADR_22_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_446ADR_22P_NO(), rM.xXXX_442ADR_22P_YES() }); }

			if (item.Name == rM.xXXX_449ADR_SPOD_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_454ADR_SPOD_NO(), rM.xXXX_452ADR_SPOD_CO() }); }
			if (item.Name == rM.xXXX_454ADR_SPOD_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_449ADR_SPOD_YES(), rM.xXXX_452ADR_SPOD_CO() }); }
			if (item.Name == rM.xXXX_452ADR_SPOD_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_454ADR_SPOD_NO(), rM.xXXX_449ADR_SPOD_YES() }); }

			if (item.Name == rM.xXXX_457ADR_SVRSEK_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_459ADR_SVRSEK_NO(), rM.xXXX_462ADR_SVRSEK_CO() }); }
			if (item.Name == rM.xXXX_459ADR_SVRSEK_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_457ADR_SVRSEK_YES(), rM.xXXX_462ADR_SVRSEK_CO() }); }
			if (item.Name == rM.xXXX_462ADR_SVRSEK_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_459ADR_SVRSEK_NO(), rM.xXXX_457ADR_SVRSEK_YES() }); }

			if (item.Name == rM.xXXX_464ADR_SPOJ_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_467ADR_SPOJ_NO(), rM.xXXX_469ADR_SPOJ_CO() }); }
			if (item.Name == rM.xXXX_467ADR_SPOJ_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_464ADR_SPOJ_YES(), rM.xXXX_469ADR_SPOJ_CO() }); }
			if (item.Name == rM.xXXX_469ADR_SPOJ_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_467ADR_SPOJ_NO(), rM.xXXX_464ADR_SPOJ_YES() }); }

			if (item.Name == rM.xXXX_472ADR_OXA_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_475ADR_OXA_NO(), rM.xXXX_480ADR_OXA_CO() }); }
			if (item.Name == rM.xXXX_475ADR_OXA_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_472ADR_OXA_YES(), rM.xXXX_480ADR_OXA_CO() }); }
			if (item.Name == rM.xXXX_480ADR_OXA_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_475ADR_OXA_NO(), rM.xXXX_472ADR_OXA_YES() }); }

			if (item.Name == rM.xXXX_485ADR_OXAP_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_488ADR_OXAP_NO(), rM.xXXX_490ADR_OXAP_CO() }); }
			if (item.Name == rM.xXXX_488ADR_OXAP_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_485ADR_OXAP_YES(), rM.xXXX_490ADR_OXAP_CO() }); }
			if (item.Name == rM.xXXX_490ADR_OXAP_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_488ADR_OXAP_NO(), rM.xXXX_485ADR_OXAP_YES() }); }

			if (item.Name == rM.xXXX_493ADR_OXAT_YES()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_496ADR_OXAT_NO(), rM.xXXX_498ADR_OXAT_CO() }); }
			if (item.Name == rM.xXXX_496ADR_OXAT_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_493ADR_OXAT_YES(), rM.xXXX_498ADR_OXAT_CO() }); }
			if (item.Name == rM.xXXX_498ADR_OXAT_CO()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_496ADR_OXAT_NO(), rM.xXXX_493ADR_OXAT_YES() }); }

			if (item.Name == rM.xXXX_423ADR_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_428ADR_12P_NO_LQ(), rM.xXXX_430ADR_12P_NO_GQ() }); }
			// In these ANY / NO / NO_GQ groups the middle item passes only the NO_GQ item. The ANY
			// and NO_GQ items each pass both others. For example, clicking 428 passes just 430,
			// not 423.
			if (item.Name == rM.xXXX_428ADR_12P_NO_LQ()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_430ADR_12P_NO_GQ()); }
			if (item.Name == rM.xXXX_430ADR_12P_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_428ADR_12P_NO_LQ(), rM.xXXX_423ADR_ANY() }); }

			if (item.Name == rM.xXXX_408ADR_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_413ADR_11_NO(), rM.xXXX_416ADR_11_NO_GQ() }); }
			if (item.Name == rM.xXXX_413ADR_11_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_416ADR_11_NO_GQ()); }
			if (item.Name == rM.xXXX_416ADR_11_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_413ADR_11_NO(), rM.xXXX_408ADR_ANY() }); }

			if (item.Name == rM.xXXX_445ADR_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_448ADR_22_NQ(), rM.xXXX_450ADR_22_NO_GQ() }); }
			if (item.Name == rM.xXXX_448ADR_22_NQ()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_450ADR_22_NO_GQ()); }
			if (item.Name == rM.xXXX_450ADR_22_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_448ADR_22_NQ(), rM.xXXX_445ADR_ANY() }); }

			// This group uses two different items that both start with 440: the NQ item and the
			// NO_GQ item.
			if (item.Name == rM.xXXX_435ADR_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_440ADR_21_NQ(), rM.xXXX_440ADR_21_NO_GQ() }); }
			if (item.Name == rM.xXXX_440ADR_21_NQ()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_440ADR_21_NO_GQ()); }
			if (item.Name == rM.xXXX_440ADR_21_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_440ADR_21_NQ(), rM.xXXX_435ADR_ANY() }); }


			if (item.Name == rM.xXXX_452ADR_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_456ADR_SFC_NO(), rM.xXXX_458ADR_SFC_NO_GQ() }); }
			if (item.Name == rM.xXXX_456ADR_SFC_NO()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_458ADR_SFC_NO_GQ()); }
			if (item.Name == rM.xXXX_458ADR_SFC_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_456ADR_SFC_NO(), rM.xXXX_452ADR_ANY() }); }

			if (item.Name == rM.xXXX_469ADR_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_471ADR_OXA_NQ(), rM.xXXX_474ADR_OXA_NO_GQ() }); }
			if (item.Name == rM.xXXX_471ADR_OXA_NQ()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_474ADR_OXA_NO_GQ()); }
			if (item.Name == rM.xXXX_474ADR_OXA_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_471ADR_OXA_NQ(), rM.xXXX_469ADR_ANY() }); }

			if (item.Name == rM.xXXX_488ADR_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_492ADR_OXAP_NQ(), rM.xXXX_496ADR_OXAP_NO_GQ() }); }
			if (item.Name == rM.xXXX_492ADR_OXAP_NQ()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_496ADR_OXAP_NO_GQ()); }
			if (item.Name == rM.xXXX_496ADR_OXAP_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_492ADR_OXAP_NQ(), rM.xXXX_488ADR_ANY() }); }

			if (item.Name == rM.xXXX_ADR_SVRSEK_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_ADR_SVRSEK_NQ(), rM.xXXX_ADR_SVRSEK_NO_GQ() }); }
			if (item.Name == rM.xXXX_ADR_SVRSEK_NQ()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_ADR_SVRSEK_NO_GQ()); }
			if (item.Name == rM.xXXX_ADR_SVRSEK_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_ADR_SVRSEK_NQ(), rM.xXXX_ADR_SVRSEK_ANY() }); }

			if (item.Name == rM.xXXX_ADR_SPOJ_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_ADR_SPOJ_NQ(), rM.xXXX_ADR_SPOJ_NO_GQ() }); }
			if (item.Name == rM.xXXX_ADR_SPOJ_NQ()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_ADR_SPOJ_NO_GQ()); }
			if (item.Name == rM.xXXX_ADR_SPOJ_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_ADR_SPOJ_NQ(), rM.xXXX_ADR_SPOJ_ANY() }); }

			if (item.Name == rM.xXXX_ADR_OXAT_ANY()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_ADR_OXAT_NQ(), rM.xXXX_ADR_OXAT_NO_GQ() }); }
			if (item.Name == rM.xXXX_ADR_OXAT_NQ()) { r9XX.XCheckOtherClear(ridici, item.Name, rM.xXXX_ADR_OXAT_NO_GQ()); }
			if (item.Name == rM.xXXX_ADR_OXAT_NO_GQ()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_ADR_OXAT_NQ(), rM.xXXX_ADR_OXAT_ANY() }); }

			// The three CHOICE items form one group, and each passes the other two.
			if (item.Name == rM.xXXX_ADR_CHOICE1()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_ADR_CHOICE2(), rM.xXXX_ADR_CHOICE3() }); }
			if (item.Name == rM.xXXX_ADR_CHOICE2()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_ADR_CHOICE1(), rM.xXXX_ADR_CHOICE3() }); }
			if (item.Name == rM.xXXX_ADR_CHOICE3()) { r9XX.XCheckOtherClear(ridici, item.Name, new[] { rM.xXXX_ADR_CHOICE1(), rM.xXXX_ADR_CHOICE2() }); }

			// The help buttons pass helpShown by ref, and the flag decides below whether the
			// report is rebuilt.
			if (item.Name == rM.xXXX_UPDATE_BTN()) { rXXX.XHelp(rM.xXXX_OBECNI_URL(), ref helpShown); }
			if (item.Name == rM.xXXX_237HELPPAGE()) { rXXX.XHelp(rM.xXXX_002VOZIDLO_URL(), ref helpShown); }

			// Every click rebuilds the report, including clicks that match no name above. The one
			// exception is a click that showed help: it skips the rebuild and resets the flag, so
			// the next click rebuilds again.
			if (!helpShown) { UpdateReport(); } else { helpShown = false; }
		}
	}
}
