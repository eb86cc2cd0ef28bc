/*
 * Builds a report of the countries in which a checked driver began and ended daily work periods
 * within the checked time range. MakeReport stores the parameters, loads the database user, seeds
 * the default texts once and then calls UpdateReport, which ActiveItemClicked calls again after
 * each edit. UpdateReport collects place records from the driver's G1 and G2 card data and shift
 * records from the vehicle downloads into one sorted list. Records without a known vehicle take
 * one from the AETR vehicle intervals. Consecutive records with the same state are then merged
 * into intervals, and each interval is written as one record block.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.AetrIII;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// Status trip
	/// </summary>
	public class r1030StateTrip : milaBexReport
	{
		/// <summary>
		/// Control.
		/// </summary>
		bbKONTROLA kontrola;
		/// <summary>
		/// Application info.
		/// </summary>
		bbDBAppInfo dbInfo;
		/// <summary>
		/// Control related driver info.
		/// </summary>
		bbKONTROLARIDICI kontRidici;
		/// <summary>
		/// Driver all data.
		/// </summary>
		bbDataIVRidic dataRidice;
		/// <summary>
		/// DataBase user author.
		/// </summary>
		bbKONTROLAUZIVATEL dbUser;
		/// <summary>
		/// User update from DB flag.
		/// </summary>
		bool dbUserUpdateFromDatabase = false;
		/// <summary>
		/// Pause shown flag.
		/// </summary>
		bool pauzePrint = false;

		/// <summary>
		/// Holds no value that UpdateReport reads; only string.Empty is assigned.
		/// </summary>
		string carLast = string.Empty;

		/// <summary>
		/// Working lists for UpdateReport, cleared at the start of each update.
		/// </summary>
		List<StatePD> statePD = new List<StatePD>();
		/// <summary>
		/// Place records from G1 card data whose entry time lies in the checked range, deduplicated
		/// with Contains.
		/// </summary>
		List<ValbevoPlaceRecord> cardG1Places = new List<ValbevoPlaceRecord>();
		/// <summary>
		/// Same as cardG1Places but for G2 card data.
		/// </summary>
		List<ValbevoPlaceRecord_G2> cardG2Places = new List<ValbevoPlaceRecord_G2>();
		/// <summary>
		/// Runs of consecutive records with the same state, built from the sorted statePD list.
		/// </summary>
		List<NormInterval> normIntervals = new List<NormInterval>();

		/// <summary>
		/// Constructor.
		/// </summary>
		public r1030StateTrip()
		{
		}
		/// <summary>
		/// Constructor, creates the instance and loads the report template.
		/// </summary>
		public r1030StateTrip(bbLng lng)
		{
			// The parameterless constructor loads no template, so MakeReport loads it again before
			// drawing.
			InitializeComponent();
		}
		/// <summary>
		/// Inicializuje komponentu a nastaví grafické zdroje.
		/// </summary>
		private void InitializeComponent()
		{
			Template = bbReportItemDocument.LoadFromResource(global::Welmerio.Reports.Report1030.Report);
			Template.Localize(GetType());
		}

		#region Report properties
		/// <summary>
		/// Report ID.
		/// </summary>
		public override string ReportID { get => STR.IDReport1030StateTrip; }
		/// <summary>
		/// Report name.
		/// </summary>
		public override string ReportName { get => REPLNG.r048StateTrip; }
		/// <summary>
		/// Report description.
		/// </summary>
		public override string ReportDescription { get => string.Empty; }
		/// <summary>
		/// Report group.
		/// </summary>
		public override milaBexReportGroupInfo ReportGroup { get => new grpOther(); }
		/// <summary>
		/// Work groups list for this report.
		/// </summary>
		public override string[] WorkGroups { get => new string[] { STR.WorkGroupWELMERIO }; }
		/// <summary>
		/// Report icon.
		/// </summary>
		public override Image ReportIcon
		{
			get => Resources.report_empty;
		}
		/// <summary>
		/// Required parametres info.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get => new milaBexReportParams.ReportParamType[] {
				   milaBexReportParams.ReportParamType.AppInfo,
				   milaBexReportParams.ReportParamType.Kontrola,
				   milaBexReportParams.ReportParamType.KontrolaRidici,
				   milaBexReportParams.ReportParamType.DataRidic,
			   };
		}
		#endregion

		#region Base methods
		/// <summary>
		/// Make report.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			dbInfo = reportparams.Info;
			kontrola = reportparams.Kontrola;
			kontRidici = reportparams.KontrolaRidici;
			dataRidice = reportparams.DataDriver;

			// The commander is disposed as soon as the user is loaded.
			using (bbDBCommander dbc = dbInfo.Database.CreateCommander())
				dbUser = r9XX.LoadUser(dbc, kontrola);

			// The flag is stored in the driver's params under ReportID plus the init suffix, so
			// the default texts are seeded only the first time this report runs for that params
			// set.
			if (kontRidici.Params.GetString(ReportID + STR.ReportSTR_TXTINIT) == string.Empty)
			{
				r9XX.FirstInitText(dbInfo, kontrola, dbUser, new string[] { STR.ReportSTR_TXT1, STR.ReportSTR_TXT4 }, ref dbUserUpdateFromDatabase);
				kontRidici.Params.SetString(ReportID + STR.ReportSTR_TXTINIT, STR.VALUETRUE);
			}

			// Reloads the template, so the report still has one when it was built with the
			// parameterless constructor.
			InitializeComponent();

			UpdateReport();
		}
		/// <summary>
		/// Update actual report data display.
		/// </summary>
		public void UpdateReport()
		{
			// The lists are fields that survive between calls, so they are cleared here to keep
			// repeated updates from ActiveItemClicked from piling up records.
			normIntervals.Clear();
			statePD.Clear();
			cardG1Places.Clear();
			cardG2Places.Clear();

			Pages.ClearDocument();
			// The flag is raised by the text edit helpers through ref, and the user is reread so
			// that edited texts appear.
			if (dbUserUpdateFromDatabase)
				r9XX.UpdateUser(dbInfo, ref dbUser, ref dbUserUpdateFromDatabase);

			AddBlock(STR.ItemHEADER);
			SetValue(STR.ReportConstaCK, STR.ItemTEXT, kontrola.CJ);
			r9XX.SetValue(this, dbUser, STR.ReportSTR_TXT4);
			r9XX.UserSet(this, dbUser);
			SetValue(STR.ReportSTR_PLACE, STR.ItemTEXT, kontrola.FRM_NAZEV);

			if (kontRidici != null)
			{
				SetValue(STR.ReportNAME, STR.ItemTEXT, kontRidici.STR_RIDIC);
				SetValue(STR.ReportCISLOKARTY, STR.ItemTEXT, kontRidici.CISLOKARTY);
			}
			else
				r9XX.SetValueEmpty(this, new string[] { STR.ReportNAME, STR.ReportCISLOKARTY, });

			Fmt.SetReportInterval(this, kontRidici.CAS_OD, kontRidici.CAS_DO, pauzePrint);

			AddBlock(STR.ItemFOOTER);
			rXXX.FootService(this, dbInfo);

			foreach (bbDataIVImport import in dataRidice.VycteniKaret.Items)
			{
				bbDigitachImportII digitach = import.GetImport();
				DateTime timeFrom = digitach.DataRange.CAS_OD;
				if (digitach.Zdroj.DataKarty is dtCardII_DriverCard)
				{
					dtCardII_DriverCard cardDriver = digitach.Zdroj.DataKarty as dtCardII_DriverCard;
					if (cardDriver.G1 != null)
						foreach (ValbevoPlaceRecord t in cardDriver.G1.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
						{
							// Both range ends are inclusive; the Contains check drops a record
							// that several card downloads hold again, using the record type's
							// equality.
							if (t.EntryTime.Value >= kontRidici.CAS_OD && t.EntryTime.Value <= kontRidici.CAS_DO)
								if (!cardG1Places.Contains(t))
									cardG1Places.Add(t);
						}
					if (cardDriver.G2 != null)
						foreach (ValbevoPlaceRecord_G2 t in cardDriver.G2.EF_Places.CardPlaceDailyWorkPeriod.PlaceRecords)
						{
							if (t.EntryTime.Value >= kontRidici.CAS_OD && t.EntryTime.Value <= kontRidici.CAS_DO)
								if (!cardG2Places.Contains(t))
									cardG2Places.Add(t);
						}
				}
			}

			if (cardG1Places.Count > 0)
				foreach (ValbevoPlaceRecord item in cardG1Places)
				{
					// Card records have no vehicle or odometer, so they get CAR_UNKNOWN and 0, and
					// the AETR pass may fill the vehicle in later.
					if (!rXXX.Exists(item, statePD))
						statePD.Add(new StatePD(item.EntryTime.Value, item.EntryTypeDailyWorkPeriod.ToString(), item.DailyWorkPeriodCountry.ToStateCode(), item.DailyWorkPeriodRegion.Value.ToString(), STR.CAR_UNKNOWN, 0, string.Empty, string.Empty));
				}
			if (cardG2Places.Count > 0)
				foreach (ValbevoPlaceRecord_G2 item in cardG2Places)
				{
					if (!rXXX.Exists(item, statePD))
						statePD.Add(new StatePD(item.EntryTime.Value, item.EntryTypeDailyWorkPeriod.Value.ToString(), item.DailyWorkPeriodCountry.ToStateCode(), item.DailyWorkPeriodRegion.Value.ToString(), STR.CAR_UNKNOWN, 0, string.Empty, string.Empty));
				}

			// Sorts with StatePD's own comparison before the shift records are merged in.
			statePD.Sort();

			foreach (bbDigitachImportII dig in dataRidice.VycteniVozidel)
				foreach (bbDigitachSmena smena in dig.Smeny.Items)
				{
					// Only shifts of this driver that fall inside the checked range, with both
					// ends inclusive, are taken.
					if (smena.Ridic.DBRidic.STR_RIDIC == dataRidice.Ridic.STR_RIDIC)
						if (smena.Cas >= kontRidici.CAS_OD && smena.Cas <= kontRidici.CAS_DO)
							if (statePD.Count > 0)
								foreach (StatePD item in statePD)
								{
									// A shift at the same time as a record fills in that record's
									// odometer and vehicle plate and ends the search. When the
									// times differ and rXXX.Exists finds no match for the shift,
									// the shift is added as a new record. Otherwise the loop moves
									// on to the next record.
									if (smena.Cas == item.Time)
									{
										item.Odo = smena.Tachometr;
										item.Car = dig.Vozidlo.DBVozidlo.SPZ;
										break;
									}
									else
										if (!rXXX.Exists(smena, statePD))
									{
										statePD.Add(new StatePD(smena.Cas, smena.Typ.ToString(), smena.Stat.ToStateCode(), smena.Region.ToRegionCode(), dig.Vozidlo.DBVozidlo.SPZ, smena.Tachometr, STR.PDSTATUS_NORMAL, string.Empty));
										// This break is required: adding to statePD while the
										// foreach is still running would throw on the next step of
										// the enumerator.
										break;
									}
								}
							else
							{
								// With an empty list there is nothing to match against, so each
								// shift is added directly.
								statePD.Add(new StatePD(smena.Cas, smena.Typ.ToString(), smena.Stat.ToStateCode(), smena.Region.ToRegionCode(), dig.Vozidlo.DBVozidlo.SPZ, smena.Tachometr, STR.PDSTATUS_NORMAL, string.Empty));
							}
				}
			// Sorts again because the shift records were appended at the end.
			statePD.Sort();

			foreach (StatePD state in statePD)
			{
				if (state.Car == STR.CAR_UNKNOWN)
					foreach (AetrVehicle aetr in dataRidice.Aetr.Vozidla)
					{
						// The end of the vehicle interval is widened by 59 seconds, so a record at
						// 10:00:30 still matches an interval that ends at 10:00:00. The first
						// matching vehicle wins.
						if (state.Time >= aetr.CAS_OD && state.Time <= aetr.CAS_DO.AddSeconds(59))
						{
							state.Car = aetr.RZ;
							break;
						}
					}
			}

			if (statePD.Count > 0)
			{
				// Example: records 08:00 A, 09:00 A, 12:00 B, 15:00 B give A from 08:00 to 12:00
				// and B from 12:00 to 15:00. The vehicle and region of each run come from its
				// first record.
				DateTime timeFrom = statePD[0].Time;
				String norm = statePD[0].State;
				String car = statePD[0].Car;
				String region = statePD[0].Region;
				for (int i = 1; i < statePD.Count; i++)
				{
					if (statePD[i].State != norm)
					{
						normIntervals.Add(new NormInterval(timeFrom, statePD[i].Time, norm, car, region));
						timeFrom = statePD[i].Time;
						norm = statePD[i].State;
						car = statePD[i].Car;
						region = statePD[i].Region;
					}
				}
				// The last run ends at the time of the last record, so a run with one record gets
				// a zero length.
				normIntervals.Add(new NormInterval(timeFrom, statePD[statePD.Count - 1].Time, norm, car, region));
			}

			List<bbSTAT> states = new List<bbSTAT>();
			foreach (bbSTAT stat in bbSTAT.staty)
				if (stat.KOD_TACHO != STR.IDstatUnknow)
					states.Add(stat);

			foreach (NormInterval ni in normIntervals)
			{
				AddBlock(STR.ItemRECORD);
				// Times are converted to local time for display.
				SetValue(STR.ReportDATETIMEOD, STR.ItemTEXT, ni.CAS_OD.ToLocalTime().ToString());
				SetValue(STR.ReportDATETIMEDO, STR.ItemTEXT, ni.CAS_DO.ToLocalTime().ToString());
				SetValue(STR.ReportCAR, STR.ItemTEXT, bbSTAT.STR_STAT(ni.GROUP));
				SetValue(STR.ReportSTATE, STR.ItemTEXT, ni.NormKod);
				// The duration is the difference of the two local times.
				SetValue(STR.ReportDURATION, STR.ItemTEXT, Fmt.DateTimeToDdHhMmString(ni.CAS_DO.ToLocalTime()-ni.CAS_OD.ToLocalTime()));
			}
		}

		/// <summary>
		/// Give report image.
		/// </summary>
		public override Image GetImage(string name)
		{
			// Any other name returns null.
			if (name == ReExp.bbReEvent_CK.GetReportImage)
				return Resources.CK;
			return null;
		}
		/// <summary>
		/// Active item clicked.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == STR.ReportSTR_TXT4)
				rXXX.XTextDB(dbInfo, dbUser, STR.ReportSTR_TXT4, ref dbUserUpdateFromDatabase);
			if (item.Name == REPLNG.rEditDefText)
				rXXX.XTextDB(dbInfo, dbUser, STR.ReportSTR_TXT1, ref dbUserUpdateFromDatabase);
			if (item.Name == REPLNG.rEditReDefText)
				r9XX.ItemDeleteDB(dbInfo, dbUser, STR.ReportSTR_TXT1, ref dbUserUpdateFromDatabase);

			// Redraws after each click so that changed texts appear.
			UpdateReport();
		}
		#endregion
	}
}
