/*
 * Builds a multi-block report from a control record, its driver entry, the driver's evaluation
 * data, and the loaded driver, user, car, trailer and five user images, and rebuilds it after each
 * change. MakeReport stores the parameters and loads the data inside one commander scope. It then
 * runs first-open setup once per driver entry, reads the images from the user record and calls
 * UpdateReport. UpdateReport clears the pages and reloads whatever the changed flags or ID
 * comparisons mark as stale. It then adds blocks and fills them through the Body methods in a
 * fixed order, including the chosen norm and the fault codes taken from error messages.
 * ActiveItemClicked routes clicks by item name to handlers that set those flags, and GetImage
 * returns the cached images by name.
 */
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using lornerex.App;
using lornerex.DBII;
using Fmt = lornerex.Welmerio.Reports.Fmt;
using Res = lornerex.Welmerio.Reports.RP;

namespace lornerex.Welmerio.Reports
{
	public class r928OZNDOP : milaBexReport
	{
		private bbDBAppInfo info;
		private bbKONTROLA kontrola;
		private bbKONTROLARIDICI kontrolaRidici;
	
		private bbKONTROLAVOZIDLA kontrolaVozidlo;
		private bbKONTROLAVOZIDLA kontrolaPrives;
		private bbKONTROLAUZIVATEL kontrolaUzivatel;
	
		private bool aboutOk;
	
		private bbRIDIC ridic;
		private milaBexReportParams reportParams;
		/// <summary>
		/// Set by clicks on driver-detail items; UpdateReport then reloads ridic by ID_RIDICI and
		/// clears the flag.
		/// </summary>
		private bool ridicChanged;
		/// <summary>
		/// Images read from the user record; null means none is stored, which Body2 and Body10 use
		/// to deactivate the matching item.
		/// </summary>
		private Image visitCard;
		private Image firmImg;
		private Image signature;
		private Image firmStamp;
		private Image fotoRidice;
	
	
		/// <summary>
		/// Set by first-open setup, uploads and deletes; while it is set, UpdateReport re-reads all
		/// five images from the user record.
		/// </summary>
		private bool imagesChanged;
		private bool vozidloChanged;
		private bool privesChanged;
		private bool uzivatelChanged;
		private long idVozidlo = 0;
		private long idPrives = 0;
	
		/// <summary>
		/// Stores only info and kontrola; MakeReport overwrites both from its parameters.
		/// </summary>
		public r928OZNDOP(bbDBAppInfo info, bbKONTROLA kontrola)
		{
			this.info = info;
			this.kontrola = kontrola;
		}
	
		/// <summary>
		/// Default instance, replaced by the DataDriver parameter in MakeReport; UpdateReport reads
		/// its Aetr results to choose the norm.
		/// </summary>
		private bbDataIVRidic dataRidic = new bbDataIVRidic();
	
		/// <summary>
		/// Results for the shown norm, replaced on each UpdateReport; when the evaluation has no
		/// results, the collection held here is passed to FinalResults.
		/// </summary>
		private AetrResults results = new AetrResults();
		/// <summary>
		/// Fault codes taken from the error messages, recomputed on every UpdateReport.
		/// </summary>
		private List<string> kodypropadu = new List<string>();
		// Parameterless constructor for designer
		public r928OZNDOP()
		{
		}
	
		public r928OZNDOP(bbLng lng)
		{
			IniReport();
		}
	
		private void IniReport()
		{
			Template = bbReportItemDocument.LoadFromResource(Properties.RP.s001);
			Template.Localize(GetType());
		}
	
	
		public override string ReportID
		{
			get { return rXXX.ID_REPORT_928_OZNAMENINA_DOP; }
		}
	
	
		public override string ReportName
		{
			get { return (string)REPLNG.str928oznameninausekudopravy; }
		}
	
		public override string ReportDescription
		{
			get { return rXXX.str_928_OZNDOP_DESCRIPTION; }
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
				return new string[] { rXXX.WORK_GROUP_ZENVORA_SRO };
			}
		}
	
		protected override bool LanguageEnabledCode(string language)
		{
			return (language == rXXX.LANG_LANGUAGE_CS_CZE);
		}
	
		public override Image ReportIcon
		{
			get { return Properties.Resources.print_164_16x16_72; }
		}
	
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			// Adds DataRidic to the three inputs the simpler reports need, because the norm and
			// fault-code logic reads the driver's evaluation results.
			get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici, milaBexReportParams.ReportParamType.DataRidic }; }
		}
	
	
		public override void MakeReport(milaBexReportParams reportparams)
		{
			info = reportparams.Info;
			kontrola = reportparams.Kontrola;
			kontrolaRidici = reportparams.KontrolaRidici;
			dataRidic = reportparams.DataDriver;
			reportParams = reportparams;
	
			using (bbDBCommander cmdr = info.Database.CreateCommander())
			{
				kontrolaUzivatel = r9XX.LoadUser(cmdr, kontrola);
				// The driver is loaded only when none is held yet, so a repeated MakeReport keeps
				// the earlier one; a reload is forced through ridicChanged in UpdateReport.
				if (ridic == null)
				{
					ridic = bbRIDIC.LoadByID(cmdr, kontrolaRidici.ID_RIDICI);
				}//if (ridic == null)
				kontrolaVozidlo = r9XX.LoadCar(cmdr, kontrolaRidici, ref idVozidlo);
				kontrolaPrives = r9XX.LoadTrailer(cmdr, kontrolaRidici, ref idPrives);
			}
	
			// While the marker under ReportID plus the suffix is empty, this is the first opening
			// for the driver entry: the four image items get their texts and images set up, and
			// the marker is written so later openings skip this.
			if(kontrolaRidici.Params.GetString(ReportID + rXXX.REPORT_ALREADY_OPENED) == string.Empty)
			{
				r9XX.FirstInit(info, kontrola, kontrolaUzivatel, new string[] { rXXX.id_037_firm_img, rXXX.id_037_firm_stamp, rXXX.id_037_signature, rXXX.id_037_visitcard }, new string[] { rXXX.sys_id_037_firm_img, rXXX.sys_id_037_firm_stamp, rXXX.sys_id_037_signature, rXXX.sys_id_037_visitcard }, ref uzivatelChanged, ref imagesChanged);
				kontrolaRidici.Params.SetString(ReportID + rXXX.REPORT_ALREADY_OPENED, rXXX.makeVal.str_1_YES);
				// The cc032 date is seeded from the control time in local time only when no date
				// is stored, so a date the user already entered survives.
				if (kontrolaRidici.Params.GetDateTime(rXXX.cc032) == DateTime.MinValue)
				{
					kontrolaRidici.Params.SetDateTime(rXXX.cc032, kontrola.CAS.ToLocalTime());
				}//if (kontrolaRidici.Params.GetDateTime(rXXX.cc032) == DateTime.MinValue)
			}
			// The images are read after first-open setup, so the reads see the user record as that
			// setup left it.
			firmImg = r9XX.GetImageBlob(kontrolaUzivatel,
				rXXX.sys_id_037_firm_img, ref imagesChanged);
			firmStamp = r9XX.GetImageBlob(kontrolaUzivatel,
				rXXX.sys_id_037_firm_stamp, ref imagesChanged);
			signature = r9XX.GetImageBlob(kontrolaUzivatel,
				rXXX.sys_id_037_signature, ref imagesChanged);
			visitCard = r9XX.GetImageBlob(kontrolaUzivatel,
				rXXX.sys_id_037_visitcard, ref imagesChanged);
			fotoRidice = r9XX.GetImageBlob(kontrolaUzivatel,
				rXXX.sys_031c_022fotoridice, ref imagesChanged);
	
			IniReport();
	
			UpdateReport();
		}
	
		/// <summary>
		/// Rebuilds the whole document: reloads stale data, then adds blocks in the order shown and
		/// fills each through its Body method.
		/// </summary>
		public void UpdateReport()
		{
			rXXX.TestExpiredGroup(this);
			// Clearing first lets each call add the full block sequence below from scratch.
			Pages.ClearDocument();
	
			// Reloads the driver in its own short commander scope after a driver-detail edit, then
			// clears the flag so later updates skip the query.
			if(ridicChanged)
			{
				using (bbDBCommander cmdr = info.Database.CreateCommander())
				{
					ridic = bbRIDIC.LoadByID(cmdr, kontrolaRidici.ID_RIDICI);
				}
				ridicChanged = false;
			}
			if (uzivatelChanged)
			{
				r9XX.UpdateUser(info, ref kontrolaUzivatel, ref uzivatelChanged);
			}
			// All five images are re-read together, even if only one changed.
			if (imagesChanged)
			{
				firmImg = r9XX.GetImageBlob(kontrolaUzivatel,
					rXXX.sys_id_037_firm_img, ref imagesChanged);
				firmStamp = r9XX.GetImageBlob(kontrolaUzivatel,
					rXXX.sys_id_037_firm_stamp, ref imagesChanged);
				signature = r9XX.GetImageBlob(kontrolaUzivatel,
					rXXX.sys_id_037_signature, ref imagesChanged);
				visitCard = r9XX.GetImageBlob(kontrolaUzivatel,
					rXXX.sys_id_037_visitcard, ref imagesChanged);
				fotoRidice = r9XX.GetImageBlob(kontrolaUzivatel,
					rXXX.sys_031c_022fotoridice, ref imagesChanged);
			}
	
			// A differing ID means the driver entry now points at another car, e.g. idVozidlo 0
			// against ID_KVOZIDLO 7, so the car is reloaded and the ID is stored by ref.
			if (idVozidlo != kontrolaRidici.ID_KVOZIDLO)
			{
				r9XX.UpdateCar(info, kontrolaRidici, ref kontrolaVozidlo, ref idVozidlo, ref vozidloChanged);
			}
			if (vozidloChanged && kontrolaVozidlo != null)
			{
				r9XX.UpdateCar(info, kontrolaRidici, ref kontrolaVozidlo, ref idVozidlo, ref vozidloChanged);
			}
	
			if (idPrives != kontrolaRidici.ID_KPRIVES)
			{
				r9XX.UpdateTrailer(info, kontrolaRidici, ref kontrolaPrives, ref idPrives, ref privesChanged);
			}
			if (privesChanged && kontrolaPrives != null)
			{
				r9XX.UpdateTrailer(info, kontrolaRidici, ref kontrolaPrives, ref idPrives, ref privesChanged);
			}
	
			AddBlock(rXXX.b928001);
			Body2();
			AddBlock(rXXX.b927001);
			Body3();
			Body4();
			Body5();
			Body6();
			// With several results, e.g. three norms, the selected norm is taken from the driver
			// entry and the combo is filled; with exactly one, that result is used; with none, the
			// held collection is passed to FinalResults. In both of the last two cases the combo
			// is deactivated and the first result's norm description is shown.
			if (dataRidic.Aetr.Results.Count > 1)
			{
				results = r9XX.GetSelectNorm(ReportID, dataRidic.Aetr.Results, kontrolaRidici);
				r9XX.SetNormComboList(this, results, rXXX.v928017, rXXX.v928019);
			}//if (dataRidic.Aetr.Results.Count > 1)
			else
			{
				if (dataRidic.Aetr.Results.Count == 0)
				{
					r9XX.FinalResults(results);
				}//if (dataRidic.Aetr.Results.Count == 0)
				else
				{
					results = new AetrResults();
					results.Add(dataRidic.Aetr.Results[0]);
				}
				SetValue(rXXX.v928017, rXXX.sys_f_ACTIVE, false);
				SetValue(rXXX.v928019, rXXX.sys_f_VALUE, results[0].Norma.Description);
			}
			AetrMessages errorMessages = new AetrMessages();
			foreach (AetrResult ar in results)
			{
				// Only messages inside the driver entry's CAS_OD to CAS_DO window are checked, and
				// only those flagged Error are kept.
				foreach (AetrMessage am in ar.Messages.GetMessages(kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO))
				{
					if (am.Error)
					{
						errorMessages.Add(am);
					}//if (am.Error)
				}//foreach (AetrMessage am in ar.Messages)
			}//foreach (AetrResult ar in results)
	
			// The fault block and its value are added only when codes exist; codes are joined with
			// the separator placed only between items, e.g. A, B, C become A, sep, B, sep, C, with
			// none before A.
			kodypropadu = r9XX.GetFaultKods(kontrola, errorMessages);
			if (kodypropadu.Count > 0)
			{
				StringBuilder sb = new StringBuilder();
				AddBlock(rXXX.b928024);
				foreach (String s in kodypropadu)
				{
					if (sb.Length > 0)
					{
						sb.Append(rXXX.makeVal.str_2_BLANK_2);
					}//if (sb.Length > 0)
					sb.Append(s);
				}//foreach (string s in kodypropadu)
				SetValue(rXXX.v928021, rXXX.sys_f_VALUE, sb.ToString());
			}//if (kodypropadu.Count > 0)
	
			AddBlock(rXXX.b928039);
			Body7();
			AddBlock(rXXX.b928014);
			Body10();
		}
	
		/// <summary>
		/// Fills the user texts for the three image items, then makes each image item active only
		/// when its image was loaded.
		/// </summary>
		private void Body2()
		{
			r9XX.SetValue(this, kontrolaUzivatel, rXXX.id_037_firm_img, rXXX.id_037_firm_stamp, rXXX.id_037_signature);
			if (firmImg == null)
			{
				SetValue(rXXX.b929018_id_037_firm_img, rXXX.sys_f_ACTIVE, false);
			}//if (firmImg == null)
			else
			{
				SetValue(rXXX.b929018_id_037_firm_img, rXXX.sys_f_ACTIVE, true);
			}
			if (firmStamp == null)
			{
				SetValue(rXXX.b929023_id_930013_firm_stamp, rXXX.sys_f_ACTIVE, false);
			}//if (firmStamp == null)
			else
			{
				SetValue(rXXX.b929023_id_930013_firm_stamp, rXXX.sys_f_ACTIVE, true);
			}
			if (signature == null)
			{
				SetValue(rXXX.b929021_id_037_signature, rXXX.sys_f_ACTIVE, false);
			}//if (signature == null)
			else
			{
				SetValue(rXXX.b929021_id_037_signature, rXXX.sys_f_ACTIVE, true);
			}
		}
	
		/// <summary>
		/// Fills the header: the control number, driver-entry dates and texts, the birth number,
		/// and the v928007 date with its clear item.
		/// </summary>
		private void Body3()
		{
			SetValue(rXXX.v928001, rXXX.sys_f_VALUE, kontrola.CJ);
	
			// Seeds cc032 from the control time again in case no date is stored when the page is
			// built.
			if(kontrolaRidici.Params.GetDateTime(rXXX.cc032) == DateTime.MinValue)
			{
				kontrolaRidici.Params.SetDateTime(rXXX.cc032, kontrola.CAS.ToLocalTime());
			}
	
			r9XX.SetValueDateTime(this, kontrolaRidici, rXXX.cc032);
			r9XX.SetValue(this, kontrolaRidici, rXXX.v928012, rXXX.v928016);
			r9XX.SetValue(this, kontrolaRidici, rXXX.v928028, rXXX.v928029, rXXX.v928030, rXXX.v928031, rXXX.v928032, rXXX.v928033);
			// If reading the birth number throws, e.g. because no driver was loaded and ridic is
			// null, the item is deactivated instead of the report failing.
			try
			{
				r9XX.SetValueTable(this, rXXX.b929002_id_929006_rodnecislo, ridic.RODNECISLO);
			}
			catch
			{
				r9XX.SetValueDeActive(this, rXXX.b929002_id_929006_rodnecislo);
			}
			r9XX.SetValueDateTime(this, kontrolaRidici, rXXX.v928013);
	
			// With no date stored under v928007 in the control params, the control time is shown
			// as date and time and the clear item v928008 is hidden; otherwise the stored value is
			// shown and the clear item is active.
			if (kontrola.Params.GetDateTime(rXXX.v928007) == DateTime.MinValue)
			{
				SetValue(rXXX.v928009, rXXX.sys_f_VALUE, kontrola.CAS.ToLocalTime().ToString(rXXX.makeVal.str_3_DF_D));
				SetValue(rXXX.v928007, rXXX.sys_f_VALUE, kontrola.CAS.ToLocalTime().ToString(rXXX.makeVal.str_4_DF_T));
				SetValue(rXXX.v928008, rXXX.sys_f_ACTIVE, false);
			}//if (kontrola.Params.GetDateTime(rXXX.v928007) == DateTime.MinValue)
			else
			{
				SetValue(rXXX.v928009, rXXX.sys_f_VALUE, kontrola.Params.GetDateTime(rXXX.v928007).ToString(rXXX.makeVal.str_3_DF_D));
				SetValue(rXXX.v928007, rXXX.sys_f_VALUE, kontrola.Params.GetDateTime(rXXX.v928007).ToString(rXXX.makeVal.str_4_DF_T));
				SetValue(rXXX.v928008, rXXX.sys_f_ACTIVE, true);
			}
			SetValue(rXXX.v927040, rXXX.sys_f_VALUE, kontrola.MISTO_KONTROLY);
		}
	
		/// <summary>
		/// Writes the driver's identity data from the driver entry; the birth date goes through
		/// Fmt.NearStartOfTheDay, and the address is passed as street, city and postcode.
		/// </summary>
		private void Body4()
		{
			r9XX.SetValueTable(this, rXXX.v928005, kontrolaRidici.JMENO);
			SetValue(rXXX.v928022, rXXX.sys_f_VALUE, kontrolaRidici.PRIJMENI);
			r9XX.SetValueTable(this, rXXX.b929014_v928020_datum, Fmt.NearStartOfTheDay(kontrolaRidici.DATNAROZ));
			r9XX.SetValueTable(this, rXXX.b929015_v929027_noaddress, new string[] { kontrolaRidici.ULICE, kontrolaRidici.MESTO, kontrolaRidici.PSC });
			r9XX.SetValueTable(this, rXXX.v928002, kontrolaRidici.CISLO_OP);
			r9XX.SetValueTable(this, rXXX.v928004, kontrolaRidici.CISLO_RP);
			SetValue(rXXX.v927002, rXXX.sys_f_VALUE, kontrolaRidici.STR_RIDIC);
		}
	
		/// <summary>
		/// Shows the plate and make with type of the loaded car, or empties both items when there
		/// is none.
		/// </summary>
		private void Body5()
		{
			if (kontrolaVozidlo != null)
			{
				SetValue(rXXX.v928003, rXXX.sys_f_VALUE, kontrolaVozidlo.SPZ);
				r9XX.SetValueTable(this, rXXX.v928018, new string[] { kontrolaVozidlo.ZNACKA, kontrolaVozidlo.TYP });
	
			}//if (kontrolaVozidlo != null)
			else
			{
				r9XX.SetValueEmpty(this, new string[] { rXXX.v928003, rXXX.v928018 });
			}//if (kontrolaVozidlo == null)
		}
	
		/// <summary>
		/// For a loaded trailer, shows the plate, make with type and its state item; without one,
		/// those items are emptied and the state item is also deactivated.
		/// </summary>
		private void Body6()
		{
			if (kontrolaPrives != null)
			{
				SetValue(rXXX.v928010, rXXX.sys_f_VALUE, kontrolaPrives.SPZ);
				r9XX.SetValueTable(this, rXXX.v928027, new string[] { kontrolaPrives.ZNACKA, kontrolaPrives.TYP });
				r9XX.SetValueActive(this, kontrolaPrives, rXXX.sys_f_STATE_NASR);
			}//if (kontrolaPrives != null)
			else
			{
				r9XX.SetValueEmpty(this, new string[] { rXXX.v928010, rXXX.v928027, rXXX.sys_f_STATE_NASR });
				r9XX.SetValueDeActive(this, rXXX.sys_f_STATE_NASR);
			}//if (kontrolaPrives == null)
		}
	
		/// <summary>
		/// Fills the signature section from the user record and the driver entry; p910FC2 shows the
		/// driver string, or is emptied when kontrolaRidici is null.
		/// </summary>
		private void Body7()
		{
			r9XX.SetValue(this, kontrolaUzivatel, rXXX.de027P10_letiste, rXXX.de027P10_jmeno_uzivatele);
	
			r9XX.SetValue(this, kontrolaRidici, rXXX.sys_f_LAST_LOGIN, rXXX.p910E09B_datum_cas, rXXX.p921EB5_podpisdne, rXXX.p910ED8_podpisv, rXXX.p92194F_cisloop, rXXX.p910C03_pruvodce, rXXX.p910F1D_tel, rXXX.p910F3F_fax);
	
	
			r9XX.UserSet(this, kontrolaUzivatel);
			if (kontrolaRidici != null)
			{
				SetValue(rXXX.p910FC2_strridic, rXXX.sys_f_VALUE, kontrolaRidici.STR_RIDIC);
			}//if (kontrolaRidici != null)
			else
			{
				r9XX.SetValueEmpty(this, rXXX.p910FC2_strridic);
			}//if (kontrolaRidici == null)
			r9XX.SetValue(this, kontrolaRidici, rXXX.v928015);
		}
	
		/// <summary>
		/// Fills the visit card text, then activates the logo and photo items only when their
		/// images are loaded.
		/// </summary>
		private void Body10()
		{
			r9XX.SetValue(this, kontrolaUzivatel, rXXX.id_037_visitcard);
			if (visitCard == null)
			{
				SetValue(rXXX.b929012_929013_BAF473customlogo, rXXX.sys_f_ACTIVE, false);
			}//if (visitCard == null)
			else
			{
				SetValue(rXXX.b929012_929013_BAF473customlogo, rXXX.sys_f_ACTIVE, true);
			}
			if (fotoRidice == null)
			{
				SetValue(rXXX.b929006_929007_c32E1Assignfoto, rXXX.sys_f_ACTIVE, false);
			}//if (fotoRidice == null)
			else
			{
				SetValue(rXXX.b929006_929007_c32E1Assignfoto, rXXX.sys_f_ACTIVE, true);
			}
		}
	
		/// <summary>
		/// Maps each sys image key to its cached field and returns null for any other name, or when
		/// that image is not loaded.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == rXXX.sys_id_037_firm_img)
			{
				return firmImg;
			}
			if (name == rXXX.sys_id_037_firm_stamp)
			{
				return firmStamp;
			}
			if (name == rXXX.sys_id_037_signature)
			{
				return signature;
			}
			if (name == rXXX.sys_id_037_visitcard)
			{
				return visitCard;
			}
			if (name == rXXX.sys_031c_022fotoridice)
			{
				return fotoRidice;
			}
	
			return null;
		}
		/// <summary>
		/// Each if tests the item on its own, so every matching branch runs. Most branches write to
		/// the driver entry, the control or the user record and set a changed flag that the rebuild
		/// at the end acts on.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, Object userParams)
		{
			// Any driver-detail item raises the change event and marks the driver for reload on
			// the next update.
			if (item.Name == rXXX.v928005 ||
				item.Name == rXXX.v928022 ||
				item.Name == rXXX.b929014_v928020_datum ||
				item.Name == rXXX.b929015_v929027_noaddress ||
				item.Name == rXXX.v928002 ||
				item.Name == rXXX.v928023 ||
				item.Name == rXXX.b929002_id_929006_rodnecislo)
			{
				DoReportEvent(rXXX.DoChangeDT, null);
				ridicChanged = true;
			}
			if (item.Name == rXXX.v928018 ||
				item.Name == rXXX.v928003)
			{
				DoReportEvent(rXXX.DoCarAdd, null);
				vozidloChanged = true;
			}
			if (item.Name == rXXX.v928027 ||
				item.Name == rXXX.v928010)
			{
				DoReportEvent(rXXX.DoTrailerAdd, null);
				privesChanged = true;
			}
			if (item.Name == rXXX.v927040)
			{
				DoReportEvent(rXXX.DoKontrolaChange, null);
			}
			// The norm combo is edited under v928026 in the driver entry, with the list of norms
			// built from the evaluation results.
			if (item.Name == rXXX.v928017)
			{
				r9XX.XCombo(kontrolaRidici, rXXX.v928026, r9XX.GetListNorm(ReportID, dataRidic.Aetr.Results));
			}
			// Uploads pass the cached image by ref together with both flags, so the image and the
			// user record are refreshed on the rebuild.
			if (item.Name == rXXX.sys_id_037_firm_img)
			{
				r9XX.XFileDB(info, kontrolaUzivatel, item.Name, ref firmImg, ref uzivatelChanged, ref imagesChanged);
			}
			if (item.Name == rXXX.sys_id_037_firm_stamp)
			{
				r9XX.XFileDB(info, kontrolaUzivatel, item.Name, ref firmStamp, ref uzivatelChanged, ref imagesChanged);
			}
			if (item.Name == rXXX.sys_id_037_signature)
			{
				r9XX.XFileDB(info, kontrolaUzivatel, item.Name, ref signature, ref uzivatelChanged, ref imagesChanged);
			}
			if (item.Name == rXXX.sys_id_037_visitcard)
			{
				r9XX.XFileDB(info, kontrolaUzivatel, item.Name, ref visitCard, ref uzivatelChanged, ref imagesChanged);
			}
			if (item.Name == rXXX.sys_031c_022fotoridice)
			{
				r9XX.XFileDB(info, kontrolaUzivatel, item.Name, ref fotoRidice, ref uzivatelChanged, ref imagesChanged);
			}
			// Delete items are named after the blocks but remove the images stored under the
			// matching sys keys.
			if (item.Name == rXXX.b929018_id_037_firm_img)
			{
				r9XX.XFileDel(info, kontrolaUzivatel, rXXX.sys_id_037_firm_img, ref imagesChanged, ref uzivatelChanged);
			}
			if (item.Name == rXXX.b929023_id_930013_firm_stamp)
			{
				r9XX.XFileDel(info, kontrolaUzivatel, rXXX.sys_id_037_firm_stamp, ref imagesChanged, ref uzivatelChanged);
			}
			if (item.Name == rXXX.b929021_id_037_signature)
			{
				r9XX.XFileDel(info, kontrolaUzivatel, rXXX.sys_id_037_signature, ref imagesChanged, ref uzivatelChanged);
			}
			if (item.Name == rXXX.b929012_929013_BAF473customlogo)
			{
				r9XX.XFileDel(info, kontrolaUzivatel, rXXX.sys_id_037_visitcard, ref imagesChanged, ref uzivatelChanged);
			}
			if (item.Name == rXXX.b929006_929007_c32E1Assignfoto)
			{
				r9XX.XFileDel(info, kontrolaUzivatel, rXXX.sys_031c_022fotoridice, ref imagesChanged, ref uzivatelChanged);
			}
	
	
			if (item.Name == rXXX.id_037_firm_img)
			{
				rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref uzivatelChanged);
			}
			if (item.Name == rXXX.id_037_firm_stamp)
			{
				rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref uzivatelChanged);
			}
			if (item.Name == rXXX.id_037_signature)
			{
				rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref uzivatelChanged);
			}
			if (item.Name == rXXX.id_037_visitcard)
			{
				rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref uzivatelChanged);
			}
			if (item.Name == rXXX.v928012)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v928016)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.cc032)
			{
				r9XX.XDate(kontrolaRidici, item.Name);
			}
			// Stamps the current local time as the v928007 date, which Body3 then shows with the
			// clear item active.
			if (item.Name == rXXX.v928024)
			{
				kontrola.Params.SetDateTime(rXXX.v928007, DateTime.Now);
			}
			// This branch matches on LockID rather than Name, so any item locked to v928007 opens
			// the date editor, with v928025 also passed.
			if (item.LockID == rXXX.v928007)
			{
				r9XX.XDate(kontrola, item.LockID, rXXX.v928025);
			}
			// Clears the v928007 date, so Body3 falls back to showing the control time.
			if (item.Name == rXXX.v928008)
			{
				r9XX.XDateClear(kontrola, rXXX.v928007);
			}
			if (item.Name == rXXX.v928028)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v928029)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v928013)
			{
				r9XX.XDate(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v928030)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.sys_f_STATE_NASR)
			{
				r9XX.XComboDB(info, kontrolaPrives, item.Name, ref privesChanged);
			}
			if (item.Name == rXXX.v928015)
			{
				r9XX.XCombo(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v928031)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v928032)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v928033)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.p910E09B_datum_cas)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.p92194F_cisloop)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.p910C03_pruvodce)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.p910F1D_tel)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.p910F3F_fax)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.p921EB5_podpisdne)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.p910ED8_podpisv)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.sys_f_LAST_LOGIN)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.id_034_text)
			{
				rXXX.XTextDB(info, kontrolaUzivatel, rXXX.id_034_talon, ref uzivatelChanged);
			}
			if (item.Name == rXXX.id_034_item_del)
			{
				r9XX.ItemDeleteDB(info, kontrolaUzivatel, rXXX.id_034_talon, ref uzivatelChanged);
			}
			if (item.Name == rXXX.de027P10_letiste)
			{
				rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref uzivatelChanged);
			}
			if (item.Name == rXXX.de027P10_jmeno_uzivatele)
			{
				rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref uzivatelChanged);
			}
			if (item.Name == rXXX.id_034_help)
			{
				rXXX.XHelp(rXXX.str_REPLNG_TALON, ref aboutOk);
			}
			// When a help call has set aboutOk, the rebuild is skipped once and the flag is reset;
			// every other click rebuilds the report.
			if (!aboutOk)
			{
				UpdateReport();
			}//if (aboutOk == false)
			else
			{
				aboutOk = false;
			}
		}
	}
}
