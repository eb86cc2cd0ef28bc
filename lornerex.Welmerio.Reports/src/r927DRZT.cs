/*
 * Builds a single-block report from a control record, its driver entry and the loaded user, car
 * and trailer, and keeps it in step with user clicks. MakeReport stores the parameters and loads
 * the user, car and trailer inside one commander scope. It then runs first-open text setup once
 * per driver entry, reloads the template, adds the block and calls UpdateReport, which refreshes
 * stale data and writes the field values. ActiveItemClicked routes each clicked item by name to a
 * combo, text, database text, delete, help or report-event handler, and then always calls
 * UpdateReport. The changed flags and the cached car and trailer IDs are the shared state that
 * decides what UpdateReport reloads.
 */
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using System;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII;
using lornerex.Libs.Report;
using System.Drawing;
using lornerex.App;
using lornerex.DBII;

namespace lornerex.Welmerio.Reports
{
	public class r927DRZT : milaBexReport
	{
		private bbDBAppInfo info;
		private bbKONTROLA kontrola;
		private bbKONTROLARIDICI kontrolaRidici;
		private bbKONTROLAVOZIDLA kontrolaVozidlo;
		private bbKONTROLAVOZIDLA kontrolaPrives;
		private bbKONTROLAUZIVATEL kontrolaUzivatel;
	
		private milaBexReportParams reportParams;
		/// <summary>
		/// Set when a click raises the car add event, so the next UpdateReport refreshes the car
		/// even if its ID has not changed.
		/// </summary>
		private bool vozidloChanged;
		private bool privesChanged;
		private bool aboutOk;
		/// <summary>
		/// ID of the car now held in kontrolaVozidlo, written by ref in LoadCar and UpdateCar;
		/// UpdateReport compares it with the driver entry's ID_KVOZIDLO to detect a switch, and it
		/// stays 0 until MakeReport runs.
		/// </summary>
		private long idVozidlo = 0;
		private long idPrives = 0;
	
		/// <summary>
		/// Set by first-open text setup and by database-backed text edits or deletes; while it is
		/// set, UpdateReport reloads the user record.
		/// </summary>
		private bool uzivatelChanged;
		// Parameterless constructor for designer
		public r927DRZT()
		{
		}
	
		/// <summary>
		/// Loads the template at construction, so a template exists before MakeReport is called.
		/// </summary>
		public r927DRZT(bbLng lng)
		{
			IniReport();
		}
	
		/// <summary>
		/// Loads the report template from the embedded resource and localizes it for this type;
		/// MakeReport calls it again so each build starts from a freshly loaded template.
		/// </summary>
		private void IniReport()
		{
			Template = bbReportItemDocument.LoadFromResource(Properties.RP.s002);
			Template.Localize(GetType());
		}
	
	
		public override string ReportID
		{
			get { return rXXX.ID_REPORT_927_DRZT; }
		}
	
	
		public override string ReportName
		{
			get { return (string)REPLNG.str927potvrzeniozadrzenidokladu; }
		}
	
		public override string ReportDescription
		{
			get { return rXXX.str_927_DRZT_DESCRIPTION; }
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
	
		/// <summary>
		/// MakeReport reads exactly these three inputs: Info, Kontrola and KontrolaRidici.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola, milaBexReportParams.ReportParamType.KontrolaRidici }; }
		}
	
	
		public override void MakeReport(milaBexReportParams reportparams)
		{
			info = reportparams.Info;
			kontrola = reportparams.Kontrola;
			kontrolaRidici = reportparams.KontrolaRidici;
			
			reportParams = reportparams;
	
			// One commander serves all three loads and is disposed when the block ends; the car
			// and trailer loaders also record the loaded IDs into idVozidlo and idPrives.
			using (bbDBCommander cmdr = info.Database.CreateCommander())
			{
				kontrolaUzivatel = r9XX.LoadUser(cmdr, kontrola);
				kontrolaVozidlo = r9XX.LoadCar(cmdr, kontrolaRidici, ref idVozidlo);
				kontrolaPrives = r9XX.LoadTrailer(cmdr, kontrolaRidici, ref idPrives);
			}
	
			// The marker key is ReportID plus a suffix, stored in the driver entry's Params; while
			// it reads empty, this is the first opening for that entry, so the user texts are
			// initialised and the marker is set, and later openings skip this step.
			if(kontrolaRidici.Params.GetString(ReportID + rXXX.REPORT_ALREADY_OPENED) == string.Empty)
			{
				r9XX.FirstInitText(info, kontrola, kontrolaUzivatel, new string[] { rXXX.id_034_talon, rXXX.sys_id_033 }, ref uzivatelChanged);
				kontrolaRidici.Params.SetString(ReportID + rXXX.REPORT_ALREADY_OPENED, rXXX.makeVal.str_1_YES);
			}
	
			// The block is added to a freshly loaded template; UpdateReport only fills values and
			// adds no blocks.
			IniReport();
	
			AddBlock(rXXX.b927001);
	
			UpdateReport();
		}
	
		public void UpdateReport()
		{
			rXXX.TestExpiredGroup(this);
	
			if (uzivatelChanged)
			{
				r9XX.UpdateUser(info, ref kontrolaUzivatel, ref uzivatelChanged);
			}
	
			// A differing ID means the driver entry now points at another car, e.g. idVozidlo 0
			// against ID_KVOZIDLO 12, so the car is reloaded and idVozidlo is updated by ref.
			if (idVozidlo != kontrolaRidici.ID_KVOZIDLO)
			{
				r9XX.UpdateCar(info, kontrolaRidici, ref kontrolaVozidlo, ref idVozidlo, ref vozidloChanged);
			}
			// A click on the car add item sets vozidloChanged; the car is then refreshed again,
			// but only when one is loaded.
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
	
			// Values are written only after all reloads, so the fields show the refreshed control,
			// driver, user, car and trailer data.
			r914DRZP_ReportEvents.SetReportValues(this, kontrola);
			r914DRZP_ReportEvents.SetReportValues(this, kontrolaRidici);
			r914DRZP_ReportEvents.SetReportValues(this, kontrolaRidici, kontrola, kontrolaUzivatel);
			r914DRZP_ReportEvents.SetReportValues(this, kontrolaVozidlo, kontrolaPrives);
			r914DRZP_ReportEvents.SetDriverValues(this, kontrolaRidici);
	
			r9XX.UserPersNumberSet(this, kontrolaUzivatel);
		}
	
		/// <summary>
		/// Each if tests the item name on its own, so every branch whose constant matches runs;
		/// combo items also pass the names of the items that depend on them, e.g. v927001 passes
		/// v927003 and v927004.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, Object userParams)
		{
			if (item.Name == rXXX.v927001)
			{
				r9XX.XCombo(kontrolaRidici, item.Name, new string[] { rXXX.v927003, rXXX.v927004 });
			}
			if (item.Name == rXXX.v927012)
			{
				r9XX.XCombo(kontrolaRidici, item.Name, new string[] { rXXX.v927005 });
			}
			if (item.Name == rXXX.v927007)
			{
				r9XX.XCombo(kontrolaRidici, item.Name, new string[] { rXXX.v927006, rXXX.v927009 });
			}
			if (item.Name == rXXX.v927008)
			{
				r9XX.XCombo(kontrolaRidici, item.Name, new string[] { rXXX.v927010 });
			}
			if (item.Name == rXXX.sys_id_033)
			{
				rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref uzivatelChanged);
			}
			if (item.Name == rXXX.id_034_text)
			{
				// The text item edits the value stored under id_034_talon rather than under its
				// own name, the same key that the delete item clears.
				rXXX.XTextDB(info, kontrolaUzivatel, rXXX.id_034_talon, ref uzivatelChanged);
			}
			if (item.Name == rXXX.id_034_item_del)
			{
				r9XX.ItemDeleteDB(info, kontrolaUzivatel, rXXX.id_034_talon, ref uzivatelChanged);
			}
			if (item.Name == rXXX.id_036_talon)
			{
				rXXX.XTextDB(info, kontrolaUzivatel, item.Name, ref uzivatelChanged);
			}
			if (item.Name == rXXX.id_036_item_del)
			{
				r9XX.ItemDeleteDB(info, kontrolaUzivatel, rXXX.id_036_talon, ref uzivatelChanged);
			}
			if (item.Name == rXXX.v927003)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v927004)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v927005)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v927006)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v927009)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			if (item.Name == rXXX.v927010)
			{
				rXXX.XText(kontrolaRidici, item.Name);
			}
			// Raising the car add event hands control to the host; the flag makes the next
			// UpdateReport reload the car.
			if (item.Name == rXXX.v927)
			{
				DoReportEvent(rXXX.DoCarAdd, null);
				vozidloChanged = true;
			}
			if (item.Name == rXXX.v927011)
			{
				DoReportEvent(rXXX.DoTrailerAdd, null);
				privesChanged = true;
			}
			if (item.Name == rXXX.v927002)
			{
				DoReportEvent(rXXX.DoChangeDT, null);
			}
			if (item.Name == rXXX.v927040)
			{
				DoReportEvent(rXXX.DoKontrolaChange, null);
			}
			// Marking the personal number sets v927007 to the yes value and copies the driver's
			// card number and driver string into the v927006 and v927009 params; this is skipped
			// when kontrolaRidici is null.
			if (item.Name == rXXX.sys_f_USER_PERS_NUMBER_MARK && kontrolaRidici != null)
			{
				kontrolaRidici.Params.SetString(rXXX.v927007, rXXX.makeVal.str_1_YES);
				kontrolaRidici.Params.SetString(rXXX.v927006, kontrolaRidici.CISLOKARTY);
				kontrolaRidici.Params.SetString(rXXX.v927009, kontrolaRidici.STR_RIDIC);
			}
	
			if (item.Name == rXXX.v927013)
			{
				rXXX.XText(kontrola, item.Name);
			}
			if (item.Name == rXXX.sys_f_HELP)
			{
				rXXX.XHelp(rXXX.str_REPLNG_NV_927_DRZT, ref aboutOk);
			}
			if (item.Name == rXXX.id_034_help)
			{
				rXXX.XHelp(rXXX.str_REPLNG_TALON, ref aboutOk);
			}
			// Runs after every click, matched or not, so the fields reflect whatever the handlers
			// above changed.
			UpdateReport();
		}
	
	}
}
