/*
 * Builds a report of the intervals a driver spent in each state over the chosen period. MakeReport
 * stores the parameters and loads the driver and the driver's data, then UpdateReport rebuilds the
 * whole document from those fields. It gathers place records from driver cards (G1 and G2 lists),
 * adds shift entries from vehicle downloads, sorts them, fills in missing plates from the Aetr
 * vehicle list, and joins runs of entries with the same state into intervals, one detail block
 * each. ActiveItemClicked reruns UpdateReport on the stored data after any click, so MakeReport
 * must have run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// Intervaly pobytu řidiče v jednotlivých státech
	/// </summary>
	public class r053StateTrip : milaBexReport
	{
		/// <summary>
		/// Aplikační informace o databázi a uživateli
		/// </summary>
		private lornerex.Welmerio.Bussiness.bbDBAppInfo 
			DBAI;
		/// <summary>
		/// Zpracovávaný řidič
		///	</summary>
		private lornerex.Welmerio.Objects.bbRIDIC 
			actRidic;
		/// <summary>
		/// Primární klíč řidiče
		/// </summary>
		private long 
			ID_RIDICI;
		/// <summary>
		/// Načtené údaje řidiče za období sestavy
		/// </summary>
		private lornerex.Welmerio.Data.bbDataIVRidic
			DataWork = new bbDataIVRidic();
		/// <summary>
		/// Čas počátku sestavy
		/// </summary>		
		private DateTime 
			CAS_OD = DateTime.MinValue;
		/// <summary>
		/// Čas konce sestavy
		/// </summary>		
		private DateTime 
			CAS_DO = DateTime.MinValue;
		/// <summary>
		/// Rastr pracovních časů
		/// </summary>
		private bool 
			fixRasterWorktimes = false;
		/// <summary>
		/// Úplné spojení záznamů
		/// </summary>
		private bool 
			fixMergeAll = false;
		/// <summary>
		/// Filrovaný jiný stav
		/// </summary>
		private string 
			filterOtherState = string.Empty;
		/// <summary>
		/// Seřazené záznamy o státech
		/// </summary>
		private List<StatePD>
			NormStates = new List<StatePD>();
		/// <summary>
		/// Seznam jednoduchých záznamů karty
		/// </summary>
		private List<ValbevoPlaceRecord>
			List1 = new List<ValbevoPlaceRecord>();
		/// <summary>
		/// Seznam G2 záznamů karty
		/// </summary>
		private List<ValbevoPlaceRecord_G2>
			List2 = new List<ValbevoPlaceRecord_G2>();
		/// <summary>
		/// Seznam normalizovaných intervalů
		/// </summary>
		private List<NormInterval>
			NormIntervars = new List<NormInterval>();

		/// <summary>
		/// Výchozí konstruktor pro řízení návrhu
		/// </summary>
		public r053StateTrip()
		{
		}

		/// <summary>
		/// Konstruktor sestavy
		/// </summary>
		/// <param name="lng">jazyk sestavy</param>
		public r053StateTrip(bbLng lng) : this()
		{
			// The lng argument is not read; only the template is loaded here.
			Initialize();
		}

		/// <summary>
		/// Načte šablonu sestavy
		/// </summary>
		private void Initialize()
		{
			// The template is loaded from a resource and localized for this type; MakeReport calls
			// this again, so each run starts from a fresh template.
			Template = bbReportItemDocument.LoadFromResource(REPC.Key_Report_r053_empComp);
			Template.Localize(this.GetType());
		}
		/// <summary>
		/// Identifikátor sestavy
		/// </summary>
		public override string ReportID
		{
			get { return REPID.Key_Report_r053_empComp; }
		}

		/// <summary>
		/// Jméno sestavy
		/// </summary>
		public override string ReportName
		{
			get { return REPLNG.r048StateTrip; }
		}

		/// <summary>
		/// Popis sestavy
		/// </summary>
		public override string ReportDescription
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Definuj skupinu sestav, ke které je sestava přiřazena
		/// </summary>
		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpErr(); }
		}

		/// <summary>
		/// Povolené pracovní skupiny pro sestavy
		/// </summary>
		public override string[] WorkGroups
		{
			get { return new string[] { GROUP.Key_Welmerio_Driver, GROUP.Key_Welmerio_Boss, GROUP.Key_Welmerio_Admin }; }
		}

		/// <summary>
		/// Obrázek v bussines rozhraní pro sestavu
		/// </summary>
		public override Image ReportIcon
		{
			get { return REPIMG.Dokumenty; }
		}

		/// <summary>
		/// Povinné parametry sestavy
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] {
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Interval, 
					milaBexReportParams.ReportParamType.Ridic
				};
			}
		}

		/// <summary>
		/// Zpracuj parametry
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			this.DBAI = reportparams.Info;
			this.CAS_OD = reportparams.CAS_OD;
			this.CAS_DO = reportparams.CAS_DO;
			this.ID_RIDICI = reportparams.ID_RIDICI;
			using (bbDBCommander Commander = reportparams.Info.Database.CreateCommander())
			{
				this.actRidic = bbRIDIC.LoadByID(Commander, reportparams.ID_RIDICI);
				// Driver data for the interval is loaded before the null check below, within the
				// same commander.
				this.DataWork.Load(Commander, CAS_OD, CAS_DO, ID_RIDICI, 0);
			}
			// With no driver found nothing is built, and the document keeps whatever it held
			// before.
			if (this.actRidic == null)
			{
				return;
			}
			// UpdateReport reads actRidic, DBAI and DataWork, so it may only run after these are
			// set.
			Initialize();
			UpdateReport();
		}
		/// <summary>
		/// Report
		/// </summary>
		public void UpdateReport()
		{
			// The interval list, the card lists and NormStates are rebuilt on each call. The
			// Contains and Exists checks hold back repeats within one call.
			NormIntervars.Clear();
			List1.Clear();
			List2.Clear();
			NormStates.Clear();

			Pages.ClearDocument();
			AddBlock(REPBLK.Key_Header);
			rXXX.HeadService(this, this.DBAI, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
			Fmt.SetReportInterval(this, CAS_OD, CAS_DO);
			this.SetValue(REPFLD.Key_zobrazeni_sestavy_od, REPVAL.Key_Header, DBAI.Uzivatel.STR_UZIVATEL);
			this.SetValue(REPFLD.Key_nazev_ridice, REPVAL.Key_Header, this.actRidic.STR_RIDIC);
			this.SetValue(REPFLD.Key_cislo_karty_ridice, REPVAL.Key_Header, this.actRidic.CISLOKARTY);

			this.AddBlock(REPBLK.Key_Headline_r053);

			rXXX.FootService(this, this.DBAI);

			foreach (bbDataIVImport Item in DataWork.VycteniKaret.Items)
			{
				bbDigitachImportII DI = Item.GetImport();
				DateTime START = DI.DataRange.CAS_OD;
				if (DI.Zdroj.DataKarty is dtCardII_DriverCard)
				{
					dtCardII_DriverCard CD = DI.Zdroj.DataKarty as dtCardII_DriverCard;
					if (CD.G1 != null)
					{
						foreach (ValbevoPlaceRecord PR in CD.G1.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
						{
							// Only records whose entry time falls inside the report interval are
							// kept, with both ends included; Contains keeps the same record from
							// being added twice when several downloads carry it.
							if ((PR.EntryTime.Value >= CAS_OD) && (PR.EntryTime.Value <= CAS_DO))
							{
								if (!List1.Contains(PR))
								{
									List1.Add(PR);
								}
							}
						}
					}
					if (CD.G2 != null)
					{
						foreach (ValbevoPlaceRecord_G2 PR in CD.G2.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
						{
							if ((PR.EntryTime.Value >= CAS_OD) && (PR.EntryTime.Value <= CAS_DO))
							{
								if (!List2.Contains(PR))
								{
									List2.Add(PR);
								}
							}
						}
					}
				}
			}
			
			if (List1.Count > 0)
			{
				foreach (ValbevoPlaceRecord R in List1)
				{
					if (!rXXX.Exists(R, NormStates))
					{
						// Card records have no vehicle yet, so Car starts as the not_conected
						// marker and the odometer as 0; the marker is what the plate lookup
						// further down searches for.
						NormStates.Add(
							new StatePD(
								R.EntryTime.Value,
								R.EntryTypeDailyWorkPeriod.ToString(),
								R.DailyWorkPeriodCountry.ToStateCode(),
								R.DailyWorkPeriodRegion.Value.ToString(),
								REPVAL.Key_STATE_not_conected,
								0,
								string.Empty,			
								string.Empty
							)
						);
					}
				}
			}
			if (List2.Count > 0)
			{
				foreach (ValbevoPlaceRecord_G2 R in List2)
				{
					if (!rXXX.Exists(R, NormStates))
					{
						NormStates.Add(
							new StatePD(
								R.EntryTime.Value,
								R.EntryTypeDailyWorkPeriod.Value.ToString(),
								R.DailyWorkPeriodCountry.ToStateCode(),
								R.DailyWorkPeriodRegion.Value.ToString(),
								REPVAL.Key_STATE_not_conected,
								0,
								string.Empty,
								string.Empty
							)
						);
					}
				}
			}
			// The shift step and the interval pass both walk NormStates in list order, so the
			// order given by StatePD's comparison decides which entries end up next to each other.
			NormStates.Sort();

			foreach (bbDigitachImportII DI in DataWork.VycteniVozidel)
			{
				foreach (bbDigitachSmena Smena in DI.Smeny.Items)
				{
					// Shifts are matched to this driver by the driver name string, not by the key.
					if (Smena.Ridic.DBRidic.STR_RIDIC == DataWork.Ridic.STR_RIDIC)
					{
						if ((Smena.Cas >= CAS_OD) && (Smena.Cas <= CAS_DO))
						{
							if (NormStates.Count > 0) 
							{
								// The first entry compared decides most cases: if its time differs
								// and rXXX.Exists finds no match for the shift, a new entry is
								// added at once; only when Exists finds one does the scan go on,
								// until an entry with the same time gets the shift's odometer and
								// plate.
								foreach (StatePD Z in NormStates)
								{
									if (Smena.Cas == Z.Time)
									{
										Z.Odo = Smena.Tachometr;
										Z.Car = DI.Vozidlo.DBVozidlo.SPZ;
										break;
									}
									else
									{
										if (!rXXX.Exists(Smena, NormStates))
										{
											NormStates.Add(
												new StatePD(
													Smena.Cas,
													Smena.Typ.ToString(),
													Smena.Stat.ToStateCode(),
													Smena.Region.ToRegionCode(),
													DI.Vozidlo.DBVozidlo.SPZ,
													Smena.Tachometr,
													REPVAL.Key_STATE_Dtk1B,
													string.Empty
												)
											);
											// The break right after Add is required, since adding
											// to a List while foreach enumerates it makes the next
											// step of the enumerator throw.
											break;
										}
									}
								}
							}
							else
							{
								// With an empty list there is nothing to compare, so each shift in
								// range is added directly.
								NormStates.Add(
									new StatePD(
										Smena.Cas,
										Smena.Typ.ToString(),
										Smena.Stat.ToStateCode(),
										Smena.Region.ToRegionCode(),
										DI.Vozidlo.DBVozidlo.SPZ,
										Smena.Tachometr,
										REPVAL.Key_STATE_Dtk1B,
										string.Empty
									)
								);
							}
						}
					}
				}
			}
			// Sorted again because shift entries were appended after the first sort.
			NormStates.Sort();
			foreach (StatePD Z in NormStates) 
			{
				if (Z.Car == REPVAL.Key_STATE_not_conected)
				{
					foreach (AetrVehicle Item in DataWork.Aetr.Vozidla)
					{
						// The vehicle's end time is widened by 59 seconds, so a vehicle ending at
						// 10:15:00 still matches an entry at 10:15:30; the first matching vehicle
						// wins.
						if ((Z.Time >= Item.CAS_OD) && (Z.Time <= Item.CAS_DO.AddSeconds(59)))
						{
							Z.Car = Item.RZ;
							break;
						}
					}
				}
			}

			// Example: states A at 8:00, A at 9:00, B at 12:00, B at 15:00 give the intervals A
			// 8:00–12:00 and B 12:00–15:00; each interval takes its car and region from the first
			// entry of its run.
			if (NormStates.Count > 0)
			{
				DateTime lastTime = NormStates[0].Time;
				string lastState = NormStates[0].State;
				string lastCar = NormStates[0].Car;
				string lastRegion = NormStates[0].Region;
				for (int i = 1; i < NormStates.Count; i++)
				{
					if ((NormStates[i].State != lastState))
					{
						NormIntervars.Add(new NormInterval(lastTime, NormStates[i].Time, lastState, lastCar, lastRegion));
						lastTime = NormStates[i].Time;
						lastState = NormStates[i].State;
						lastCar = NormStates[i].Car;
						lastRegion = NormStates[i].Region;
					}
				}
				// The last run ends at the time of the last entry, so a single entry yields an
				// interval of zero length.
				NormIntervars.Add(new NormInterval(lastTime, NormStates[NormStates.Count - 1].Time, lastState, lastCar, lastRegion));

			}

			List<bbSTAT> tempList = new List<bbSTAT>();
			foreach (bbSTAT i in bbSTAT.staty)
			{
				if (i.KOD_TACHO != REPVAL.Key_Monitor_Context)
				{
					tempList.Add(i);
				}
			}
			foreach (NormInterval I in NormIntervars)
			{
				AddBlock(REPBLK.Key_Detail_r053);
				// Times are shown in local time, and the duration is taken from the two local
				// times.
				this.SetValue(REPFLD.Key_r053_cas_od, REPVAL.Key_Header, I.CAS_OD.ToLocalTime().ToString());
				this.SetValue(REPFLD.Key_r053_cas_do, REPVAL.Key_Header, I.CAS_DO.ToLocalTime().ToString());
				this.SetValue(REPFLD.Key_r053_stav, REPVAL.Key_Header, bbSTAT.STR_STAT(I.GROUP));
				this.SetValue(REPFLD.Key_r053_norma, REPVAL.Key_Header, I.NormKod);
				this.SetValue(REPFLD.Key_r053_doba, REPVAL.Key_Header, Fmt.DateTimeToDdHhMmString(I.CAS_DO.ToLocalTime() - I.CAS_OD.ToLocalTime()));

			}
		}
		/// <summary>
		/// Vrátí obrázky pro importovaný dokument
		/// </summary>
		/// <param name="name">nazev obrazku/ikony</param>
		/// <returns>obrazek/ikona</returns>
		public override Image GetImage(string name)
		{
			if (name == REPIMG.REP_stamp_LOGO_DATA)
			{
				return lornerex.Welmerio.Reports.Properties.Resources.logo_data5;
			}
			return null;
		}

		/// <summary>
		/// Událost ActiveLinkClicked
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == REPFLD.Key_help_var_f01)
			{
				ReportHelper.EditTextParam(DBAI, item.Name);
			}
			if (item.Name == REPFLD.Key_Text_Timezones)
			{				
				r9XX.XComboUTC(DBAI, ReportID);
			}
			// Every click, whichever item was hit, rebuilds the report from the data already held,
			// without reloading from the database.
			UpdateReport();
		}

		
	}
}
