/*
 * Builds a per-day report of a driver's work: driving work, waiting at the place, other work, no
 * activity, leave and sick days, plus weekend and holiday time. MakeReport takes the driver data
 * from the parameters, loads the driver and then calls UpdateReport. UpdateReport finds or builds
 * the AETR evaluation, walks the period day by day, writes one row for each day that has something
 * to show, and adds every day into running sums printed in a summary block. ActiveItemClicked
 * opens editors or help and then redraws, unless the called helper asks for the redraw to be
 * skipped.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using lornerex.App;
using lornerex.DBII;

using lornerex.Libs.Report;

using lornerex.Welmerio.Bussiness;

using lornerex.Welmerio.Objects;

using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Normy;
using lornerex.Welmerio.Data;
namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// Výkaz výkonu řidiče po dnech: práce, čekání, ostatní činnosti, dovolená a nemoc,
	/// se zvýrazněním víkendů a svátků a se souhrnem za zvolené období.
	/// </summary>
	public class r070VykonRidice : milaBexReport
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
		/// Údaje řidiče za období sestavy
		/// </summary>
		private lornerex.Welmerio.Data.bbDataIVRidic
			DataWork;
		/// <summary>
		/// Čas počátku a konce sestavy
		/// </summary>		
		private DateTime
			CAS_OD = DateTime.MinValue,
			CAS_DO = DateTime.MinValue;
		/// <summary>
		/// Aetr vyhodnocení
		/// </summary>
		private AetrResult
			result;
		/// <summary>
		/// Potlačení překreslení sestavy po kliknutí
		/// </summary>
		private bool
			fixSetOtherPlace = false;
		/// <summary>
		/// Souhrny za období
		/// </summary>
		private double
			sumDW = 0,
			sumAW = 0,
			sumAB = 0,
			sumAV = 0,
			// Souhrn
			sumCando = 0,
			sumCanod = 0,
			sumHether = 0,
			sumHoliday = 0,
			total = 0;
		/// <summary>
		/// Výchozí konstruktor pro řízení návrhu
		/// </summary>
		public r070VykonRidice()
		{
		}

		/// <summary>
		/// Konstruktor sestavy
		/// </summary>
		/// <param name="lng">jazyk sestavy</param>
		public r070VykonRidice(bbLng lng) : this()
		{
			// The lng argument is not read; only the template is loaded here.
			Initialize();
		}

		/// <summary>
		/// Načte šablonu sestavy
		/// </summary>
		private void Initialize()
		{
			Template = bbReportItemDocument.LoadFromResource(REPC.Key_Report_r070_empDriver);
			Template.Localize(this.GetType());
		}
		/// <summary>
		/// Identifikátor sestavy
		/// </summary>
		public override string ReportID
		{
			get { return REPID.Key_Report_r070_driver; }
		}

		/// <summary>
		/// Jméno sestavy
		/// </summary>
		public override string ReportName
		{
			get { return REPLNG.r070; }
		}

		/// <summary>
		/// Popis sestavy
		/// </summary>
		public override string ReportDescription
		{
			get { return REPLNG.LOC_vykazy_ridice; }
		}

		/// <summary>
		/// Definuj skupinu sestav, ke které je sestava přiřazena
		/// </summary>
		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpDriver(); }
		}

		/// <summary>
		/// Povolené pracovní skupiny pro sestavy
		/// </summary>
		public override string[] WorkGroups
		{
			get { return new string[] { GROUP.Key_Welmerio_Driver }; }
		}

		/// <summary>
		/// Obrázek v bussines rozhraní pro sestavu
		/// </summary>
		public override Image ReportIcon
		{
			get { return REPIMG.datum; }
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
					milaBexReportParams.ReportParamType.Ridic, 
					milaBexReportParams.ReportParamType.DataRidic
				};
			}
		}

		/// <summary>
		/// Zpracuj parametry
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			DBAI = reportparams.Info;
			// Unlike the state report, the driver data comes ready from the parameters and is not
			// loaded here.
			DataWork = reportparams.DataDriver;
			CAS_OD = reportparams.CAS_OD;
			CAS_DO = reportparams.CAS_DO;
			using (bbDBCommander dbc = reportparams.Info.Database.CreateCommander())
			{
				this.actRidic = bbRIDIC.LoadByID(dbc, reportparams.ID_RIDICI);
			}
			Initialize();
			UpdateReport();
		}
		/// <summary>
		/// Report
		/// </summary>
		public void UpdateReport()
		{
			double
				payTime_Back = 0;
			Pages.ClearDocument();
			// The sums are fields and UpdateReport runs again after clicks, so they must be zeroed
			// first or each redraw would add onto the previous totals.
			sumDW = sumAW = sumAB = sumAV = sumCando = sumCanod = sumHether = sumHoliday = total = 0;
			AddBlock(REPBLK.Key_Header);
			this.SetValue(REPFLD.Key_help_var_f01, REPVAL.Key_Header, REPParams.GetParam(REPFLD.Key_help_var_f01));
			Fmt.SetReportInterval(this, CAS_OD, CAS_DO);
			this.SetValue(REPFLD.Key_nazev_ridice, REPVAL.Key_Header, this.actRidic.STR_RIDIC);
			ReportHelper.SetParamValue(this, this.DBAI, REPLNG.LOC_driver_crew_head);

			
			this.SetValue(REPFLD.Key_r070_command, REPVAL.Key_Header, REPService.ViewByDays());
			rXXX.FootService(this);
			// Orientacni tabulka			
			foreach (AetrResult I in this.DataWork.Aetr.Results)
			{
				if (I.Norma.Name == REPLNG.n561)
				{
					result = I;
					break;
				}
			}
			// If no such result exists an n_561 norm is built on the data; because result is a
			// field, on later redraws the value from an earlier call is already there and is not
			// rebuilt.
			if (this.result == null) 
			{
				AetrNorma Norm = new n_561();
				result = Norm.Build(this.DataWork.Aetr);
			}
			
			// Days are taken from the data's own interval in local time, from the start of the
			// first day up to the day before the end: with a start of 1 March 00:00 and an end of
			// 1 April 00:00 the loop covers 1 to 31 March.
			DateTime 
				cas = bbDateTime.StartOfTheDay(this.DataWork.CAS_OD.ToLocalTime()),
				converted = this.DataWork.CAS_DO.ToLocalTime().AddDays(-1);

			foreach (AetrTimeLineItem N in result.Items)
			{
				AetrItem R = (AetrItem)N;
			}


			while (cas <= converted)
			{
				// Each activity sum covers one day, from cas to cas plus one day; the leave and
				// sick sums come from the documents over the same window.
				double				
					aetrDriverWorks = result.Items.SumLocal(cas, cas.AddDays(1), new string[] { REPLNG.STATE_driver_works }, REPLNG.ARRIVAL_in),
					aetrWaitsPlace	= result.Items.SumLocal(cas, cas.AddDays(1), new string[] { REPLNG.STATE_waits_place }, REPLNG.ARRIVAL_in),
					aetrWaitsShed = result.Items.SumLocal(cas, cas.AddDays(1), new string[] { REPLNG.STATE_works_other }, REPLNG.ARRIVAL_in),
					aetrOther = result.Items.SumLocal(cas, cas.AddDays(1), new string[] { REPLNG.STATE_no_activity }, REPLNG.ARRIVAL_in),
					aetrRest = result.Items.SumLocal(cas, converted.AddDays(1), new string[] { REPLNG.STATE_active_waiting }, REPLNG.ARRIVAL_in),
					canDayOffSum = 0,
					otherDayOffSum = 0,
					hetherDays = DataWork.Doklady.Sum(REPLNG.DOC_Dovolena, cas, cas.AddDays(1)),
					holidaySum = DataWork.Doklady.Sum(REPLNG.DOC_Marod, cas, cas.AddDays(1));

				// payTime_Back is declared once before the loop and passed by ref, so whatever
				// GetDuty leaves in it is what this day's row and the total use.
				bbReport.GetDuty(ref payTime_Back, 	aetrDriverWorks, aetrWaitsPlace, aetrWaitsShed, aetrOther);
				// A row is written when the day has any activity or documents, or when the crew
				// head parameter is not empty, in which case empty days are listed too.
				if ((aetrDriverWorks + aetrWaitsPlace + aetrWaitsShed + aetrOther) + hetherDays + holidaySum > 0 || REPParams.GetParam(REPLNG.LOC_driver_crew_head)!= string.Empty) 
				{
					AddBlock(REPBLK.Key_v_Headline);
					this.SetValue(REPFLD.Key_dayName, REPVAL.Key_Header, Fmt.ShortDayName(cas.DayOfWeek));
					this.SetValue(REPFLD.Key_dateDay, REPVAL.Key_Header, cas.Date.ToShortDateString());
					// Saturday is shown in bold on a sky blue background and its duty time counts
					// as weekend time.
					if (cas.DayOfWeek == DayOfWeek.Saturday)
					{
						this.SetValue(REPFLD.Key_dayName, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_dateDay, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_canSub_doj, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_sum_doj, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_dayName, REPLNG.LOC_bgColor, Color.SkyBlue);
						this.SetValue(REPFLD.Key_dateDay, REPLNG.LOC_bgColor, Color.SkyBlue);
						this.SetValue(REPFLD.Key_canSub_doj, REPLNG.LOC_bgColor, Color.SkyBlue);
						canDayOffSum = payTime_Back;
					}
					// Sunday gets the same bold font on an orange background.
					if (cas.DayOfWeek == DayOfWeek.Sunday)
					{
						this.SetValue(REPFLD.Key_dayName, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_dateDay, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_canSub_doj, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_sum_doj, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_dayName, REPLNG.LOC_bgColor, Color.Orange);
						this.SetValue(REPFLD.Key_dateDay, REPLNG.LOC_bgColor, Color.Orange);
						this.SetValue(REPFLD.Key_canSub_doj, REPLNG.LOC_bgColor, Color.Orange);
						canDayOffSum = payTime_Back;
					}
					// The holiday check runs after the weekend checks, so on a weekend holiday it
					// is the last to set the colour of the day name and date; its duty time counts
					// as holiday time.
					if (DataWork.Svatky.JeSvatek(cas))
					{
						this.SetValue(REPFLD.Key_dayName, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_dateDay, REPLNG.LOC_BOLD, bbValues.FONTBLD);

						this.SetValue(REPFLD.Key_arvSvatek, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_sum_doj, REPLNG.LOC_BOLD, bbValues.FONTBLD);
						this.SetValue(REPFLD.Key_dayName, REPLNG.LOC_bgColor, Color.Red);
						this.SetValue(REPFLD.Key_dateDay, REPLNG.LOC_bgColor, Color.Red);
						this.SetValue(REPFLD.Key_arvSvatek, REPLNG.LOC_bgColor, Color.Red);
						otherDayOffSum = payTime_Back;
					}
					this.SetValue(REPFLD.Key_timeDriverWork, REPVAL.Key_Header, bbReport.GetDatUnitHodMin(aetrDriverWorks));
					this.SetValue(REPFLD.Key_timeWaitsPlace, REPVAL.Key_Header, bbReport.GetDatUnitHodMin(aetrWaitsPlace));
					this.SetValue(REPFLD.Key_timeWaitsShed, REPVAL.Key_Header, bbReport.GetDatUnitHodMin(aetrWaitsShed));
					this.SetValue(REPFLD.Key_timeOther, REPVAL.Key_Header, bbReport.GetDatUnitHodMin(aetrOther));
					this.SetValue(REPFLD.Key_hetherDays, REPVAL.Key_Header, bbReport.GetDatUnitHodMin(hetherDays));
					this.SetValue(REPFLD.Key_holidayDays, REPVAL.Key_Header, bbReport.GetDatUnitHodMin(holidaySum));
					// On a day that is neither weekend nor holiday, both day-off values stay 0.
					this.SetValue(REPFLD.Key_canSub_doj, REPVAL.Key_Header, bbReport.GetDatUnitHodMin(canDayOffSum));
					this.SetValue(REPFLD.Key_arvSvatek, REPVAL.Key_Header, bbReport.GetDatUnitHodMin(otherDayOffSum));
					this.SetValue(REPFLD.Key_sum_doj, REPVAL.Key_Header, bbReport.GetDatUnitHodMin(payTime_Back));
				}
				// The sums are added for every day, also for days without a row, so the summary
				// covers the whole period; the day-off values are only set inside the row block,
				// so on a day without a row they add 0.
				sumDW += aetrDriverWorks;
				sumAW += aetrWaitsPlace;
				sumAB += aetrWaitsShed;
				sumAV += aetrOther;
				// Sum
				sumHoliday += holidaySum;
				sumHether += hetherDays;								
				sumCanod += canDayOffSum;
				sumCando += otherDayOffSum;
				total += payTime_Back;
				cas = cas.AddDays(1);
			}
			// The summary block follows the last day row and shows the period totals.
			AddBlock(REPBLK.Key_Summary);
			this.SetValue(REPFLD.Key_sumDriving, REPVAL.Key_Header, bbReport.GetSumUnitHodMin(sumDW));
			this.SetValue(REPFLD.Key_sumPlaceWaits, REPVAL.Key_Header, bbReport.GetSumUnitHodMin(sumAW));
			this.SetValue(REPFLD.Key_sumPlaceShed, REPVAL.Key_Header, bbReport.GetSumUnitHodMin(sumAB));
			this.SetValue(REPFLD.Key_sumOther, REPVAL.Key_Header, bbReport.GetSumUnitHodMin(sumAV));
			this.SetValue(REPFLD.Key_sumHoliday, REPVAL.Key_Header, bbReport.GetSumUnitHodMin(sumHoliday));
			this.SetValue(REPFLD.Key_sumHether, REPVAL.Key_Header, bbReport.GetSumUnitHodMin(sumHether));
			this.SetValue(REPFLD.Key_sumDayOff_can, REPVAL.Key_Header, bbReport.GetSumUnitHodMin(sumCanod));
			this.SetValue(REPFLD.Key_sumDayOff_ot, REPVAL.Key_Header, bbReport.GetSumUnitHodMin(sumCando));
			this.SetValue(REPFLD.Key_totalAktivity, REPVAL.Key_Header,bbReport.GetSumUnitHodMin(total));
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
				return lornerex.Welmerio.Reports.Properties.Resources.logo_data1;
			}
			return null;
		}

		/// <summary>
		/// Událost ActiveLinkClicked
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			// Editing the crew head parameter also changes which days get a row, since an empty
			// value hides days without activity.
			if (item.Name == REPLNG.LOC_driver_crew_head)
			{
				ReportHelper.EditTextParam(this.DBAI, item.Name);
			}
			if (item.Name == REPFLD.Key_help_var_f01)
			{
				ReportHelper.EditTextParam(this.DBAI, item.Name);

			}
			if (item.Name == REPFLD.Key_besides)
			{
				// XSet and XHelp take fixSetOtherPlace by ref and can set it to true.
				rXXX.XSet(new string[] { REPLNG.LOC_summary, REPLNG.LOC_work, REPLNG.LOC_graph_plus_work }, ref fixSetOtherPlace);
			}
			if (item.Name == REPFLD.Key_r070_hide_work)
			{
				rXXX.XHelp(REPLNG.LOC_r048_hedehide, ref fixSetOtherPlace);
			}
			if (item.Name == REPFLD.Key_r070_whats_this)
			{
				rXXX.XHelp(REPLNG.r070_desc, ref fixSetOtherPlace);
			}
			// When the flag was set, the redraw is skipped once and the flag is cleared, so the
			// next click redraws again.
			if (fixSetOtherPlace != true)
			{
				UpdateReport();
			}
			else
			{
				fixSetOtherPlace = false;
			}
		}
	}
}
