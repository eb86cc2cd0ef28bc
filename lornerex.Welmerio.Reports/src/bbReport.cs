/*
 * Loads report settings from REPParams into static fields and serves them to report code, together
 * with helpers that turn those settings into sums, time strings, column captions, night intervals
 * and error selections. Settings are grouped, and each group has a get* flag and a private
 * prv_get_* loader. Every public getter checks its flag, runs the loader on first use, and then
 * returns the cached fields. clearSettings lowers the flags so that the next getter in each group
 * reads REPParams again. Several groups share one loader, so loading one getter also fills the
 * values used by its neighbours.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using lornerex.Welmerio.Core;
using lornerex.Libs.DataModel;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.AetrIII.Core;

namespace lornerex.Welmerio.Reports
{
	public partial class bbReport : Libs.Report.bbReport
	{
		#region Method

		/// <summary>
		/// Lowers all twenty get* load flags declared in the Fields region without touching the
		/// cached values. The next getter in each group reloads from REPParams, so call this after
		/// settings change or stale values keep being returned.
		/// </summary>
		public static void clearSettings()
		{
			getduty = false;
			getunitext = false;
			getsum = false;
			getworkday = false;
			getnight = false;
			geterrset = false;
			getsigns = false;
			getpointure = false;
			getkm = false;
			getbadloadpoint = false;
			getContainsProblems = false;
			getaetrunk = false;
			getaccel = false;
			getErrDn = false;
			gettask = false;
			getetrnote = false;
			getetr = false;
			getetrhelp = false;
			getHPCR = false;
			getUpdate = false;
		}


		/// <summary>
		/// Loads the duty-group checkboxes. The argument to each GetValue is its fallback: three of
		/// the eight default to false and the rest to true. Setting getduty last marks the group
		/// loaded.
		/// </summary>
		private static void prv_get_duty()
		{
			cbduty_GET = REPParams.REPSET_Duty_jiz.GetValue(true);
			cbduty_GETpr = REPParams.REPSET_Duty_pra.GetValue(true);
			cbduty_GETsl = REPParams.REPSET_Duty_slu.GetValue(false);
			cbduty_BPGET = REPParams.REPSET_Duty_bp.GetValue(true);
			cbduty_BPGETall = REPParams.REPSET_Duty_bpall.GetValue(false);
            cbduty_GETprOUT = REPParams.REPSET_Duty_praOUT.GetValue(true);
            cbduty_GETprCNN = REPParams.REPSET_Duty_praCNN.GetValue(true);
            cbduty_GETslPOH = REPParams.REPSET_Duty_sluPOH.GetValue(false);

			getduty = true;
		}


		/// <summary>
		/// Builds a new list of localized captions for the enabled duty parts. The order is GET,
		/// BP, practice, service, practiceOUT, practiceCNN, serviceSUM, which differs from the
		/// order used by the GetDuty sums. When no flag is set, the list is empty.
		/// </summary>
		public static List<string> GetGETName()
		{
			List<string> duty = new List<string>();

			if (!getduty)
			{
				prv_get_duty();
			}

			if (cbduty_GET) duty.Add(lornerex.Welmerio.Reports.REPLNG.duty);
			if (cbduty_BPGET) duty.Add(lornerex.Welmerio.Reports.REPLNG.bp);
			if (cbduty_GETpr) duty.Add(lornerex.Welmerio.Reports.REPLNG.practice);
			if (cbduty_GETsl) duty.Add(lornerex.Welmerio.Reports.REPLNG.service);
            if (cbduty_GETprOUT) duty.Add(lornerex.Welmerio.Reports.REPLNG.practiceOUT);
            if (cbduty_GETprCNN) duty.Add(lornerex.Welmerio.Reports.REPLNG.practiceCNN);
            if (cbduty_GETslPOH) duty.Add(lornerex.Welmerio.Reports.REPLNG.serviceSUM);
			return duty;
		}


		/// <summary>
		/// Zeroes cas, then adds each input whose flag is on. With the fallback flags (GET, pr and
		/// BP on, sl off) and dlclspol=100, pra=20, slu=5, bp=10, cas ends at 100+20+10=130. Any
		/// earlier value in cas is discarded.
		/// </summary>
		public static void GetDuty(ref double cas, double dlclspol, double pra, double slu, double bp)
		{
			cas = 0;
			if (!getduty)
			{
				prv_get_duty();
			}
			if (cbduty_GET)
			{
				cas = cas + dlclspol;
			}
			if (cbduty_GETpr)
			{
				cas = cas + pra;
			}
			if (cbduty_GETsl)
			{
				cas = cas + slu;
			}
			if (cbduty_BPGET)
			{
				cas = cas + bp;
			}
		}


        /// <summary>
        /// Same as the five-argument overload, minus the dlclspol term, so cbduty_GET has no effect
        /// here. With the same inputs and fallback flags, cas = 20+10 = 30.
        /// </summary>
        public static void GetDuty(ref double cas, double pra, double slu, double bp)
        {
            cas = 0;
            if (!getduty)
                prv_get_duty();

            if (cbduty_GETpr)          
                cas = cas + pra;          
            if (cbduty_GETsl)           
                cas = cas + slu;            
            if (cbduty_BPGET)           
                cas = cas + bp;
        }


        /// <summary>
        /// Makes sure the duty group is loaded, then delegates the whole sum to
        /// dlclspol.BePrestavky.SumBezDOD over daction. No duty flag alters the result in this
        /// method.
        /// </summary>
        public static double GetBP(AetrResult dlclspol, AetrIntervals daction)
		{
			if (!getduty)
			{
				prv_get_duty();
			}

			return dlclspol.BePrestavky.SumBezDOD(daction);
		}


		/// <summary>
		/// Copies the list items one by one into a new AetrIntervals and reuses the AetrIntervals
		/// overload. An empty list produces an empty interval set, which is passed on unchanged.
		/// </summary>
		public static double GetBP(AetrResult dlclspol, List<AetrInterval> daction)
		{
			AetrIntervals intervals = new AetrIntervals();
			foreach (AetrInterval interval in daction)
			{
				intervals.AddInterval(interval);
			}
			return GetBP(dlclspol, intervals);
		}

		#region ETR55
		
		/// <summary>
		/// Sums driver documents of the praOUT and praCNN kinds between datOD and datDO. Each kind
		/// is included only when its flag is set, so with both flags off the result is 0.
		/// </summary>
		public static double GetPra( bbDataIVRidic ridic, DateTime datOD, DateTime datDO)
		{
			double vysl = 0;
            if (!getduty)
                prv_get_duty();

			if (cbduty_GETprOUT)
				vysl = vysl + ridic.Doklady.Sum(lornerex.Welmerio.Reports.REPLNG.praOUT, datOD, datDO);
			if (cbduty_GETprCNN)
				vysl = vysl + ridic.Doklady.Sum(lornerex.Welmerio.Reports.REPLNG.praCNN,datOD, datDO);
			
			return vysl;
		}

        /// <summary>
        /// Sums only sluzbaPOH documents in the range, and only when cbduty_GETslPOH is set.
        /// Otherwise it returns 0.
        /// </summary>
        public static double GetSluzba(bbDataIVRidic ridic, DateTime datOD, DateTime datDO)
        {
            double vysl = 0;
            if (!getduty)
                prv_get_duty();

            if (cbduty_GETslPOH)
                vysl = vysl + ridic.Doklady.Sum(lornerex.Welmerio.Reports.REPLNG.sluzbaPOH, datOD, datDO);

            return vysl;
        }

        /// <summary>
        /// Interval version of GetPra. For each enabled kind it adds the document sum of every
        /// interval's CAS_OD–CAS_DO range, so the loops over daction.Items run once per enabled
        /// flag.
        /// </summary>
        public static double GetPra(bbDataIVRidic ridic, AetrIntervals daction)
		{
			double vysl = 0;
			if (!getduty)
				prv_get_duty();
			if (cbduty_GETprOUT)
				foreach (AetrInterval item in daction.Items)
				{
					vysl += ridic.Doklady.Sum(lornerex.Welmerio.Reports.REPLNG.praOUT, item.CAS_OD, item.CAS_DO);
                }
            if (cbduty_GETprCNN)
                foreach (AetrInterval item in daction.Items)
                {
                    vysl += ridic.Doklady.Sum(lornerex.Welmerio.Reports.REPLNG.praCNN, item.CAS_OD, item.CAS_DO);
                }

            return vysl;		
		}

        /// <summary>
        /// Interval version of GetSluzba. It adds the sluzbaPOH sum of each interval in daction, or
        /// returns 0 when the flag is off.
        /// </summary>
        public static double GetSluzba(bbDataIVRidic ridic, AetrIntervals daction)
        {
            double vysl = 0;
            if (!getduty)
                prv_get_duty();
            if (cbduty_GETslPOH)
                foreach (AetrInterval item in daction.Items)
                {
                    vysl += ridic.Doklady.Sum(lornerex.Welmerio.Reports.REPLNG.sluzbaPOH, item.CAS_OD, item.CAS_DO);
                }

            return vysl;
        }


        #endregion
        #endregion

        #region jednotky formatu času v reportu
        /// <summary>
        /// Loads the four detail-time format flags, each with a false fallback. When none is set,
        /// the formatters below use their final default branch.
        /// </summary>
        private static void prv_Get_UnitText()
		{
			chbUnitHoursDots = REPParams.REPSET_Unit_dathhmm.GetValue(false);
			chbUnitHoursDot = REPParams.REPSET_Unit_dathm.GetValue(false);
			chbUnitMinuty = REPParams.REPSET_Unit_datmin.GetValue(false);
			chbUnitDouble = REPParams.REPSET_Unit_dathod.GetValue(false);

			getunitext = true;

		}
		#endregion
		#region součtové jednottky
		/// <summary>
		/// Loads the six sum-format flags. chbSumHours falls back to true, so with no stored
		/// settings the first branch of GetSumUnitHodMin is taken.
		/// </summary>
		private static void prv_get_sum()
		{
            chbSumHours = REPParams.REPSET_Unit_sumhodmin.GetValue(true);
			chbSumHoursDots = REPParams.REPSET_Unit_sumhhmm.GetValue(false);
			chbSumHHmm = REPParams.REPSET_Unit_sumHHmm.GetValue(false);
			chbSumHoursPoint = REPParams.REPSET_Unit_sumhm.GetValue(false);
			chbSumMinuty = REPParams.REPSET_Unit_summin.GetValue(false);
			chbSumDouble = REPParams.REPSET_Unit_sumhod.GetValue(false);
			getsum = true;
		}


		/// <summary>
		/// generuje formátovaný jednosouborv hodiny a minuty pro report TIMESPANS 
		/// </summary>
		public static string GetSumUnitHodMin(TimeSpan cas)
        {
            // The sum-format checks run in a fixed order, and the first flag that is set decides
            // the format, even when several are set.
            if (!getsum)
                prv_get_sum();

            // Whole hours come from casting TotalHours to int, and minutes from cas.Minutes. For
            // 125 minutes the hour part is 2 and the minute part is 5, and both are formatted with
            // REPLNG.fminutes between the hod and min captions.
            if (chbSumHours)	
				return ((int)cas.TotalHours).ToString(lornerex.Welmerio.Reports.REPLNG.fminutes) + lornerex.Welmerio.Reports.REPLNG.hod + "." + cas.Minutes.ToString(lornerex.Welmerio.Reports.REPLNG.fminutes) + lornerex.Welmerio.Reports.REPLNG.min;
            if (chbSumHoursDots)				
				return ((int)cas.TotalHours).ToString(lornerex.Welmerio.Reports.REPLNG.fminutes) + lornerex.Welmerio.Reports.REPLNG.h + "." + cas.Minutes.ToString(lornerex.Welmerio.Reports.REPLNG.fminutes) + lornerex.Welmerio.Reports.REPLNG.m;
			if (chbSumHHmm)				
				return ((int)cas.TotalHours).ToString(lornerex.Welmerio.Reports.REPLNG.fminutes) + ":" + cas.Minutes.ToString(lornerex.Welmerio.Reports.REPLNG.fminutes);
			// Math.Floor and the int cast agree for positive spans but differ for negative ones:
			// at -1.5 h the cast gives -1 and Floor gives -2.
			if (chbSumHoursPoint)
				return  Math.Floor(cas.TotalHours).ToString()  + ":" + cas.Minutes.ToString(lornerex.Welmerio.Reports.REPLNG.fminutes);
			// TotalMinutes is a double, so a span carrying seconds prints a fraction. Spans built
			// by the double overload always hold whole minutes.
			if (chbSumMinuty)
				return cas.TotalMinutes.ToString();
            // Decimal hours: 125 minutes gives 125/60 ≈ 2.083, formatted with REPLNG.fminutes.
            if (chbSumDouble)
                return (cas.TotalMinutes / 60).ToString(lornerex.Welmerio.Reports.REPLNG.fminutes); 
			// Reached only when no sum flag is set. Minutes are printed without formatting, so 125
			// minutes gives "2", hod, ".", "5", min.
			return Math.Floor(cas.TotalHours).ToString() + lornerex.Welmerio.Reports.REPLNG.hod + "." + cas.Minutes.ToString()+ lornerex.Welmerio.Reports.REPLNG.min;
		}


		/// <summary>
		/// Casts cas to int minutes, which truncates the fraction: 90.7 becomes 90, a span of 1 h
		/// 30 min.
		/// </summary>
		public static string GetSumUnitHodMin(double cas)
		{
			return GetSumUnitHodMin(new TimeSpan(0, 0,(int) cas ,0 ));
		}

        #endregion

        #region jednotky formatu času v reportu

		/// <summary>
		/// generuje formátovaný jednosouborv hodiny a minuty pro report TIMESPANS 
		/// </summary>
		public static string  GetDatUnitHodMin(TimeSpan cas)
		{
            // Detail formats are tried in order, and the first flag that is set wins, as in the
            // sum formatter.
            if (!getunitext)
                prv_Get_UnitText(); 
            
            if (chbUnitHoursDots) 
				return ((int)cas.TotalHours).ToString(lornerex.Welmerio.Reports.REPLNG.fminutes) + "." + cas.Minutes.ToString(lornerex.Welmerio.Reports.REPLNG.fminutes);
			if (chbUnitHoursDot)
				return Math.Floor(cas.TotalHours).ToString() + "." + cas.Minutes.ToString(lornerex.Welmerio.Reports.REPLNG.fminutes);
			if (chbUnitMinuty)
				return cas.TotalMinutes.ToString();
            if (chbUnitDouble)
                return (cas.TotalMinutes / 60).ToString(lornerex.Welmerio.Reports.REPLNG.fminutes);
			// The default branch produces the same text as the chbUnitHoursDot branch. For 125
			// minutes that is "2." followed by 5 formatted with fminutes.
			return Math.Floor(cas.TotalHours).ToString() + "." + cas.Minutes.ToString(lornerex.Welmerio.Reports.REPLNG.fminutes);

		}


		/// <summary>
		/// Truncates cas to whole minutes before formatting, just like the sum overload.
		/// </summary>
		public static string GetDatUnitHodMin(double cas)
		{
			return GetDatUnitHodMin(new TimeSpan(0, 0, (int)cas, 0));
		}



        /// <summary>
        /// vrací název sloupce měření času
        /// </summary>
        public static string GetDatUnitText()
		{
            // Returns the column caption that goes with GetDatUnitHodMin. Its branch order mirrors
            // that method, so a format added there needs a matching caption here in the same
            // position.
            if (!getunitext)
                prv_Get_UnitText();

            if (chbUnitHoursDots)
                return lornerex.Welmerio.Reports.REPLNG.heading + lornerex.Welmerio.Reports.REPLNG.hod + "." + lornerex.Welmerio.Reports.REPLNG.min;
            if (chbUnitHoursDot)
                return lornerex.Welmerio.Reports.REPLNG.hod + "." + lornerex.Welmerio.Reports.REPLNG.min;
			if (chbUnitMinuty)
				return lornerex.Welmerio.Reports.REPLNG.minuty;
            if (chbUnitDouble)
                return lornerex.Welmerio.Reports.REPLNG.hodiny;
            return lornerex.Welmerio.Reports.REPLNG.poznamka;
        }

		/// <summary>
		/// Caption counterpart of GetSumUnitHodMin, checked in the same order. Only the chbSumHHmm
		/// caption carries the heading prefix.
		/// </summary>
		public static string GetSumUnitText()
		{
            if (!getsum)
                prv_get_sum();

            if (chbSumHours)    
				return lornerex.Welmerio.Reports.REPLNG.hod + "." + lornerex.Welmerio.Reports.REPLNG.min;
            if (chbSumHoursDots)          
			    return lornerex.Welmerio.Reports.REPLNG.hod + "." + lornerex.Welmerio.Reports.REPLNG.min;
            if (chbSumHHmm)            
                return lornerex.Welmerio.Reports.REPLNG.heading + lornerex.Welmerio.Reports.REPLNG.hod + "." + lornerex.Welmerio.Reports.REPLNG.min;
            if (chbSumHoursPoint)
                return lornerex.Welmerio.Reports.REPLNG.hod + "." + lornerex.Welmerio.Reports.REPLNG.min;
            if (chbSumMinuty)
                return lornerex.Welmerio.Reports.REPLNG.minuty;
            if (chbSumDouble)
                return lornerex.Welmerio.Reports.REPLNG.hodiny;
			return lornerex.Welmerio.Reports.REPLNG.poznamka;
		}
		#endregion Unit

		#region WorkDayDiff
		/// <summary>
		/// Loads the work-day flags and thresholds. Convert.ToUInt16 rounds the stored doubles to
		/// the nearest whole number and throws OverflowException for values below 0 or above 65535.
		/// </summary>
		private static void prv_get_WorkDay()
		{			
			chbWorkDayWeek = REPParams.REPSET_WorkDay_week.GetValue(false);
			chbWorkDayWkend = REPParams.REPSET_WorkDay_wknd.GetValue(false);
			chbWorkDayHld = REPParams.REPSET_WorkDay_hld.GetValue(false);

			mWDWeekHour = Convert.ToUInt16(REPParams.REPSET_WorkDay_weekhour.GetValue(0.0));
			mWDWeekMin = Convert.ToUInt16(REPParams.REPSET_WorkDay_weekmin.GetValue(0.0));
			mWDWkendHour = Convert.ToUInt16(REPParams.REPSET_WorkDay_wkndhour.GetValue(0.0));
			mWDWkendMin = Convert.ToUInt16(REPParams.REPSET_WorkDay_wkndmin.GetValue(0.0));
			mWDHldHour = Convert.ToUInt16(REPParams.REPSET_WorkDay_hldhour.GetValue(0.0));
			mWDHldMin = Convert.ToUInt16(REPParams.REPSET_WorkDay_hldmin.GetValue(0.0));
			getworkday = true;
		}



		/// <summary>
		/// Decides whether cas, compared in minutes, counts as a work day. The holiday threshold
		/// wins when holndade and chbWorkDayHld are both set, then the weekday threshold, and
		/// otherwise any positive cas counts. The comparison is strict: with 4 h 30 min, 270 gives
		/// false and 271 gives true.
		/// </summary>
		public static bool GetWorkDay(double cas, bool holndade)
		{
            if (!getworkday)
                prv_get_WorkDay();
			if (holndade && chbWorkDayHld)
			{
				if (cas > (mWDHldHour * 60) + mWDHldMin)
					return true;
				else
					return false;
			}
			if (chbWorkDayWeek)
			{
				if (cas > (mWDWeekHour * 60) + mWDWeekMin)
					return true;
				else
					return false;
			}

			if (cas > 0)
				return true;
			return false;


		}


		/// <summary>
		/// Weekend variant of GetWorkDay. It uses the weekend threshold instead of the weekday one
		/// and compares with &gt;=, so with 4 h 30 min, cas=270 already gives true. The fallback
		/// still requires cas &gt; 0.
		/// </summary>
		public static bool GetWorkDayNed(double cas, bool holndade)
		{
			if (!getworkday)
				prv_get_WorkDay();

			if (holndade && chbWorkDayHld)
			{
				if (cas >= (mWDHldHour * 60) + mWDHldMin)
					return true;
				else
					return false;
			}
			if (chbWorkDayWkend)
			{
				if (cas >= (mWDWkendHour * 60) + mWDWkendMin)
					return true;
				else
					return false;
			}


			if (cas > 0)
				return true;
			return false;


		}
		#endregion

		#region NoczJednostka

		private static void prv_Get_Night()
		{
			// datDateVal is set to yesterday relative to today here, so this start lies on the day
			// before the end below.
			datDateVal = DateTime.Today.AddDays(-1);
			// The fallbacks are 22:00 yesterday and 06:00 today, so with no stored settings the
			// night lasts eight hours.
			datNightStart = REPParams.REPSET_Night_start.GetValue(new DateTime(datDateVal.Year, datDateVal.Month, datDateVal.Day, 22, 0, 0));
			datNightEnd = REPParams.REPSET_Night_end.GetValue(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 6, 0, 0));
			// tsSpan is the night length, and both interval builders use it to step back from a
			// night end to its start. It holds the difference of the full stored DateTimes, so
			// stored values on other days change it.
			tsSpan = datNightEnd - datNightStart;
			getnight = true;
		}



		/// <summary>
		/// Builds consecutive nightly intervals. The first ends at the night-end clock time,
		/// converted to UTC, on DateS's calendar day, and starts tsSpan earlier. The list is never
		/// empty: it holds at least that first night even when DateE is earlier.
		/// </summary>
		public static List<AetrInterval> GetNightInterval(DateTime DateS, DateTime DateE)
		{
            if (!getnight)
				prv_Get_Night();

			List<AetrInterval> diffDate = new List<AetrInterval>();


			//naplnění začátku první jednotky
			DateTime datenightSTART = new DateTime(DateS.Year, DateS.Month, DateS.Day, datNightEnd.ToUniversalTime().Hour, datNightEnd.ToUniversalTime().Minute, datNightEnd.ToUniversalTime().Second);
			DateTime datenightSTARTOld = datenightSTART - tsSpan;


			diffDate.Add(new AetrInterval(datenightSTARTOld, datenightSTART));

			// Each new interval is the previous one shifted by one day. The loop stops once an
			// interval ends at or after DateE, so the last one can reach past DateE.
			while (diffDate[diffDate.Count - 1].CAS_DO < DateE)
			{
				diffDate.Add(new AetrInterval(diffDate[diffDate.Count - 1].CAS_OD.AddDays(1), diffDate[diffDate.Count - 1].CAS_DO.AddDays(1)));
			}
			return diffDate;
		}



		/// <summary>
		/// Like GetNightInterval, but it only keeps nights that overlap the DateS–DateE range, and
		/// each kept night is passed through rXXX.GetHighDate with DateS and rXXX.GetLowDate with
		/// DateE. The result is empty when DateE is not later than the first night's start.
		/// </summary>
		public static AetrIntervals GetNightIntervals(DateTime DateS, DateTime DateE)
		{
			if (!getnight)
				prv_Get_Night();

			AetrIntervals result = new AetrIntervals();
			// Only the hour and minute of datNightEnd are used; its seconds are dropped here.
			DateTime datenightEND = new DateTime(DateS.Year, DateS.Month, DateS.Day, datNightEnd.Hour, datNightEnd.Minute, 0);
			// The end is built from local clock fields and then converted, unlike
			// GetNightInterval, which converts datNightEnd before taking its fields.
			datenightEND = datenightEND.ToUniversalTime();
			DateTime datenightSTART = datenightEND - tsSpan;


			while (datenightSTART < DateE)
			{
				// Nights that end at or before DateS are skipped, but the loop still advances them
				// day by day.
				if (datenightEND > DateS)
				{

					result.Items.Add(new AetrInterval(rXXX.GetHighDate(DateS, datenightSTART), rXXX.GetLowDate(DateE, datenightEND)));
				}
				datenightSTART = datenightSTART.AddDays(1);
				datenightEND = datenightEND.AddDays(1);
			}
			return result;
		}

		/// <summary>
		/// Joins the configured start and end, formatted with fTimeSeconds, using
		/// LinesLng.PomSeparator.
		/// </summary>
		public static string GetNightintervaltext()
		{
            if (!getnight)
                prv_Get_Night();

            return datNightStart.ToString(lornerex.Welmerio.Reports.REPLNG.fTimeSeconds) + LinesLng.PomSeparator + datNightEnd.ToString(lornerex.Welmerio.Reports.REPLNG.fTimeSeconds);

		}
		#endregion
		#region ChybyDoklady

		/// <summary>
		/// vrací seznam textů pro combobox chyby v dokladech
		/// </summary>
		/// <returns>Seznam textu ve formě List< string ></returns>
		public static List<string> GetErrorSet()
		{
			// Not cached: REPParams is read on every call. The first nine entries are always
			// present in fixed order, so their positions never shift. Up to nine optional entries
			// follow, in three groups of three.
			List<string> result = new List<string>();
			result.Add(MasterLng.err_allerr);
			result.Add(MasterLng.err_outpra);
			result.Add(MasterLng.err_casdokl);
			result.Add(MasterLng.err_praexc);
			result.Add(MasterLng.err_bp);
			result.Add(MasterLng.err_overtime);
			result.Add(MasterLng.err_rel);
			result.Add(MasterLng.err_7);
			result.Add(MasterLng.err_8);
			
			if (REPParams.REPSET_DKLErr_outjiz.GetValue(false)) result.Add(MasterLng.err_OUT); 
			if (REPParams.REPSET_DKLErr_outpra.GetValue(false)) result.Add(MasterLng.err_outpr); 
			if (REPParams.REPSET_DKLErr_outslu.GetValue(false)) result.Add(MasterLng.err_outsl); 			
			
			if (REPParams.REPSET_DKLErr_cnnjiz.GetValue(false)) result.Add(MasterLng.err_CNN); 
			if (REPParams.REPSET_DKLErr_cnnpra.GetValue(false)) result.Add(MasterLng.err_CNNpr); 
			if (REPParams.REPSET_DKLErr_cnnslu.GetValue(false)) result.Add(MasterLng.err_CNNsl);
			
			if (REPParams.REPSET_DKLErr_slujiz.GetValue(false)) result.Add(MasterLng.err_itinery);  
			if (REPParams.REPSET_DKLErr_slupra.GetValue(false)) result.Add(MasterLng.err_excess); 
			if (REPParams.REPSET_DKLErr_sluslu.GetValue(false)) result.Add(MasterLng.err_service);
			return result;
		}
		#endregion
		#region DKLFILL
		/// <summary>
		/// Loads the five document-fill flags behind a single getsigns flag. Any of the five
		/// getters below fills all of them.
		/// </summary>
		private static void prv_get_dklfill()
		{
			chbWorkSave = REPParams.REPSET_DKLFill_save.GetValue(false); 
			chbWorkMplace = REPParams.REPSET_DKLFill_makeplace.GetValue(false);
			chbWorkMdate = REPParams.REPSET_DKLFill_makedate.GetValue(false);  
			chbSignMplace = REPParams.REPSET_DKLFill_signplace.GetValue(false);
			chbSignMdate = REPParams.REPSET_DKLFill_signdate.GetValue(false);
			getsigns = true;
		}


		public static bool GetchbWorkSave()
		{
            if (!getsigns)
                prv_get_dklfill();
			return chbWorkSave;
		}

		public static bool GetchbWorkMplace()
		{
            if (!getsigns)
                prv_get_dklfill();
			return chbWorkMplace;
		}

		public static bool GetchbWorkMdate()
		{
			if (!getsigns)
				prv_get_dklfill();
			return chbWorkMdate;
		}


		public static bool GetchbSignMplace()
		{
            if (!getsigns)
                prv_get_dklfill();
			return chbSignMplace;
		}
		public static bool GetchbSignMdate()
		{
			if (!getsigns)
				prv_get_dklfill();
			return chbSignMdate;
		}
		#endregion

		#region UnidentifyUnit
		/// <summary>
		/// Loads the unidentified-unit settings as one group under getpointure.
		/// </summary>
		private static void prv_Get_UKN()
		{
			chbUKNprint = REPParams.REPSET_UNK_print.GetValue(true);
			mtUKNInsert = REPParams.REPSET_UNK_infoinsert.GetValue(true);
			// REPSET_UNK_irrelevant is also read into chbUnk_Unidclass by prv_get_load. The two
			// copies sit behind separate flags, so each reloads on its own.
			ntUKNIdTrain = REPParams.REPSET_UNK_irrelevant.GetValue(0L);
			chbUKNTrainErr = REPParams.REPSET_UNK_inserr.GetValue(false);
			txUKNText = REPParams.REPSET_UNK_usertext.GetValue(string.Empty);

			getpointure = true;
		}

		public static bool GetchbUKNprint()
		{
			if (!getpointure)
				prv_Get_UKN();
			return chbUKNprint;
		}


        public static bool GetmtUKNInsert()
        {
            if (!getpointure)
                prv_Get_UKN();
            return mtUKNInsert;
        }

        public static long GetntUKNIdTrain()
        {
            if (!getpointure)
                prv_Get_UKN();
            return ntUKNIdTrain;
        }

        public static bool GetchbUKNTrainErr()
        {
            if (!getpointure)
                prv_Get_UKN();
            return chbUKNTrainErr;
        }

        public static string GetchbUKNTrainErrText()
        {
            if (!getpointure)
                prv_Get_UKN();
            return txUKNText;
        }
        #endregion


        #region ERRORSearch
        /// <summary>
        /// Loads the error-search settings. chb165343 falls back to true, while the other rule
        /// flags fall back to false.
        /// </summary>
        private static void prv_get_aetrerror()
		{
			chbOnlyMinor = REPParams.REPSET_UNK_minor.GetValue(1L);
			chbOnlyErrAetr = REPParams.REPSET_UNK_ErrInt.GetValue(false);
			chbOnlyErrAuto = REPParams.REPSET_UNK_ErrAut.GetValue(true);
			chb1652332 = REPParams.REPSET_UNK_165_33_2.GetValue(false);
			chb16533321 = REPParams.REPSET_UNK_165_33_21.GetValue(false);
			chb165343 = REPParams.REPSET_UNK_165_34_3.GetValue(true);
			chb165361 = REPParams.REPSET_UNK_165_36_1.GetValue(false);
			chb165362 = REPParams.REPSET_UNK_165_36_2.GetValue(false);
			chbAetr1222 = REPParams.REPSET_UNK_AETR_12_2.GetValue(false);
			getaetrunk = true;
		}

		public static long GetOnlyMinor()
		{
			if (!getaetrunk)
				prv_get_aetrerror();
			return chbOnlyMinor;
		}

		public static bool GetOnlyErrAetr()
		{
			if (!getaetrunk)
				prv_get_aetrerror();
			return chbOnlyErrAetr;
		}

		public static bool GetOnlyErrAuto()
		{
			if (!getaetrunk)
				prv_get_aetrerror();
			return chbOnlyErrAuto;
		}

		/// <summary>
		/// Returns the message for the first enabled rule flag in the fixed order shown, or null
		/// when none is set. With no stored settings, the fallbacks make it return the dlcls65_343
		/// message.
		/// </summary>
		public static AetrMessage GetERROR()
		{
			if (!getaetrunk)
				prv_get_aetrerror();

			if (chb1652332)
				return rXXX.GetUMsg(REPLNG.dlcls652_332);
			if (chb16533321)
				return rXXX.GetUMsg(REPLNG.dlcls6533_3321);
			if (chb165343)
				return rXXX.GetUMsg(REPLNG.dlcls65_343);
			if (chb165361)
				return rXXX.GetUMsg(REPLNG.dlcls653_361);
			if (chb165362)
				return rXXX.GetUMsg(REPLNG.dlcls653_362);
			if (chbAetr1222)
				return rXXX.GetUMsg(REPLNG.dlclts122);
			return null;
		}
		#endregion


		#region DATALOADKM
		/// <summary>
		/// Single-value group: loads the km graph flag once under getkm.
		/// </summary>
		private static void prv_get_kmload()
		{
			_KMgraf = REPParams.REPSET_KM_graf.GetValue(false);
			getkm = true;
		}

		public static bool GetKMgraff()
		{
			if (!getkm)
				prv_get_kmload();
			return _KMgraf;
		}
		#endregion

		#region NASTAVENÍVALUTY
		/// <summary>
		/// Public, unlike the other loaders. Calling it directly reloads the home currency key and
		/// marks the group loaded.
		/// </summary>
		public static void prv_get_valut()
		{
            _VALUThome = REPParams.REPSET_VALUT_home.GetValue(string.Empty);
			getetr = true;
		}

        /// <summary>
        /// Returns null when no home currency key is stored. Otherwise it fetches a fresh list of
        /// currency combo values on every call and returns the first entry whose key, as a string,
        /// equals the stored value, or null when none matches.
        /// </summary>
        public static bbDMComboValue GetVALUThome()
        {
            if (!getetr)
                prv_get_valut();
            if (_VALUThome == string.Empty)
                return null;
            List<bbDMComboValue> valut = new List<bbDMComboValue>();
            new Welmerio.Objects.bbDM_MENA_COMBO().GetComboValues(valut);

            foreach (bbDMComboValue vvv in valut)
            {
                if (vvv.Key.ToString() == _VALUThome)
                    return vvv;
            }
            return null;
        }
        #endregion

		#region decelerace
		private static void prv_get_decel()
		{
			// The fallback is 10.0 when no value is stored.
			_Accel = REPParams.REPSET_Accel.GetValue(10.0);
			getaccel = true;
		}

		public static double GetAccel()
		{
            if (!getaccel)
                prv_get_decel();
			return _Accel;
		}
		#endregion

		#region CHYBYDN
		/// <summary>
		/// Loads the 24-hour check flag under getContainsProblems, and GetContainsProblems returns
		/// it.
		/// </summary>
		private static void prv_get_chybydn()
		{
			chbc24last = REPParams.REPSET_CHECKTO_24.GetValue(false);
			getContainsProblems = true;
		}


		public static bool GetContainsProblems()
		{
			if (!getContainsProblems)
				prv_get_chybydn();
			return chbc24last;
		}
		#endregion CHYBYDN

		#region NAVIGATOR

		/// <summary>
		/// Loads the navigator settings for unidentified entries, five values behind
		/// getbadloadpoint, which the five Get_Unk* getters share.
		/// </summary>
		private static void prv_get_load()
		{
			chbUnk_Unidclass = REPParams.REPSET_UNK_irrelevant.GetValue(0L);
			chbLoad_UnkStand = REPParams.REPSET_DATALOAD_usrunk.GetValue(false);
			txbLoad_UnkStand = REPParams.REPSET_DATALOAD_unktext.GetValue(string.Empty);
			chbLoadwH_UnkStand = REPParams.REPSET_DATALOAD_usrhand.GetValue(false);
			txbLoadwH_UnkStand = REPParams.REPSET_DATALOAD_handtext.GetValue(string.Empty);
			getbadloadpoint = true;
		}

		public static long Get_UnkUnidType()
		{
			if (!getbadloadpoint)
				prv_get_load();
			return chbUnk_Unidclass;
		}

		public static bool Get_UnkText()
		{
			if (!getbadloadpoint)
				prv_get_load();
			return chbLoad_UnkStand;
		}

		public static string Get_UnkInsert()
		{
			if (!getbadloadpoint)
				prv_get_load();
			return txbLoad_UnkStand;
		}

		public static bool Get_UnkTextH()
		{
			if (!getbadloadpoint)
				prv_get_load();
			return chbLoadwH_UnkStand;
		}

		public static string Get_UnkInsertH()
		{
			if (!getbadloadpoint)
				prv_get_load();
			return txbLoadwH_UnkStand;
		}
		#endregion

		#region DataNC
		/// <summary>
		/// Loads the km value under geterrset. The time value below has its own flag, getErrDn, so
		/// each loads separately.
		/// </summary>
		private static void prv_get_DataNc()
		{
			_DN_km = REPParams.REPSET_DNC_km.GetValue(1L);
			geterrset = true;
		}


		public static long GetDN_Km()
		{
            if (!geterrset)
                prv_get_DataNc();

			return _DN_km;
		}

		private static void prv_get_DataNcTime()
		{
			_DN_time = REPParams.REPSET_DNC_time.GetValue(1L);
			getErrDn = true;
		}

		public static long GetDN_Time()
		{

			if (!getErrDn)
				prv_get_DataNcTime();
			return _DN_time;
		}
		#endregion

		#region TSKSet

		/// <summary>
		/// Loads the automatic task note flag. Its field starts as true, but it is replaced by the
		/// stored value or the true fallback on load.
		/// </summary>
		private static void prv_get_tsk()
		{
			chbTsknoteAut = REPParams.REPSET_TSK_autcheck.GetValue(true);
			gettask = true;
		}

		public static bool GetTSKautchecknote()
		{
			if (!gettask)
				prv_get_tsk();
			return chbTsknoteAut;
		}

		private static void prv_get_tskETR()
		{
			chbTskETRnote = REPParams.REPSET_TSK_auttextnote.GetValue(true);
			getetrnote = true;
		}

		public static bool GetTSKautETRnote()
		{
			if (!getetrnote)
				prv_get_tskETR();
			return chbTskETRnote;
		}
		#endregion


		#region ETRDialSet

		/// <summary>
		/// Loads the four ETR dial settings under getetrhelp. Only two of them are exposed by the
		/// getters shown here.
		/// </summary>
		private static void prv_get_etr_dlid()
		{
			chbDialDefault = REPParams.REPSET_ETR_DialDefault.GetValue(true);
			txbDialUserPath = REPParams.REPSET_ETR_DialUserPath.GetValue(string.Empty);
			txTSKfiledials = REPParams.REPSET_TSKETR_filedials.GetValue(string.Empty);
			txTSKcedials = REPParams.REPSET_TSKETR_center.GetValue(string.Empty);
			getetrhelp = true;
		}

		public static bool GetETRDialDefault()
		{
			if (!getetrhelp)
				prv_get_etr_dlid();
			return chbDialDefault;
		}

		public static string GetETRDialPath()
		{
			if (!getetrhelp)
				prv_get_etr_dlid();
			return txbDialUserPath;
		}

		/// <summary>
		/// When the default location is selected, returns its localized text. Otherwise it returns
		/// the stored path plus the file's creation date, read through FileInfo.
		/// </summary>
		public static string GetETRDialview()
		{
			if (!getetrhelp)
				prv_get_etr_dlid();

			StringBuilder sb = new StringBuilder();
			if (chbDialDefault)
				return MasterLng.sDown_deflocation;
			string pathjini = GetETRDialPath();
			// An empty stored path makes the FileInfo constructor throw ArgumentException.
			FileInfo fi = new FileInfo(pathjini);
			sb.Append(pathjini + MasterLng.spaFile);
			sb.AppendLine(MasterLng.s_datcreate + fi.CreationTime.ToShortDateString());
			return sb.ToString();
		}

		public static string GetETRTCperView()
		{
			if (!getetrhelp)
				prv_get_etr_dlid();

			return txTSKcedials;
		}
		#endregion

		#region UPDATESET
		/// <summary>
		/// Loads the automatic update check flag under getUpdate.
		/// </summary>
		private static void prv_get_Update()
		{
			chbUpdateAutCheck = REPParams.REPSET_Update.GetValue(false);
            getUpdate = true;
		}

		public static bool GetUpdateAutCheck()
		{
            if (!getUpdate)
                prv_get_Update();
			return chbUpdateAutCheck;
		}
        #endregion


        #region Hlavičky
        /// <summary>
        /// Loads the always-print-header flag under getHPCR.
        /// </summary>
        private static void prv_get_HeaderPcr()
        {
            chbAlwaysHeader= Welmerio.Reports.REPParams.REPSET_HeadPCR.GetValue(false);
            getHPCR = true;
        }


        public static bool GetHeaderPcr()
        {
            if (!getHPCR)
                prv_get_HeaderPcr();
            return chbAlwaysHeader;
        }
        #endregion


		#region Fields
		/// <summary>
		/// Each group starts with its get* load flag, followed by the values that group's loader
		/// fills. The initial values here are used only by code that reads a field directly before
		/// its loader has run.
		/// </summary>
		private static bool getduty = false;
		private static bool cbduty_GET = false;
		private static bool cbduty_GETpr = false;
		private static bool cbduty_GETsl = false;
		private static bool cbduty_BPGET = false;
		private static bool cbduty_BPGETall = false;
		private static bool cbduty_GETprOUT = false;
		private static bool cbduty_GETprCNN = false;
		private static bool cbduty_GETslPOH = false;

		/// <summary>
		/// getunitext and getsum are public, so outside code can lower them to force a reload of
		/// just the formatting groups.
		/// </summary>
		public static bool getunitext = false;
		private static bool chbUnitHoursDots = false;
		private static bool chbUnitHoursDot = false;
		private static bool chbUnitMinuty = false;
		private static bool chbUnitDouble = false;

		public static bool getsum = false;
		private static bool chbSumHours = false;
		private static bool chbSumHoursDots = false;
		private static bool chbSumHHmm = false;
		private static bool chbSumHoursPoint = false;
		private static bool chbSumMinuty = false;
		private static bool chbSumDouble = false;

		private static bool getworkday = false;
		private static bool chbWorkDayWeek = false;
		private static bool chbWorkDayWkend = false;
		private static bool chbWorkDayHld = false;
		private static ushort mWDWeekHour = 0;
		private static ushort mWDWeekMin = 0;
		private static ushort mWDWkendHour = 0;
		private static ushort mWDWkendMin = 0;
		private static ushort mWDHldHour = 0;
		private static ushort mWDHldMin = 0;

		private static bool getnight = false;
		/// <summary>
		/// These are placeholders until prv_Get_Night runs. datDateVal, set below, is recomputed
		/// each time the night group loads.
		/// </summary>
		private static DateTime datNightStart = DateTime.Today;
		private static DateTime datNightEnd = DateTime.Today;
		private static TimeSpan tsSpan = default(TimeSpan);
		private static DateTime datDateVal = DateTime.Today.AddDays(-1);

		private static bool getsigns = false;
		private static bool chbWorkSave = false;
		private static bool chbWorkMplace = false;
		private static bool chbWorkMdate = false;
		private static bool chbSignMplace = false;
		private static bool chbSignMdate = false;

		private static bool getpointure = false;
		private static bool chbUKNprint = false;
		private static bool mtUKNInsert = false;
		private static long ntUKNIdTrain = 0L;
		private static bool chbUKNTrainErr = false;
		private static string txUKNText = string.Empty;

		private static bool getaetrunk = false;
		private static long chbOnlyMinor = 0L;
		private static bool chbOnlyErrAetr = false;
		private static bool chbOnlyErrAuto = false;
		private static bool chb1652332 = false;
		private static bool chb16533321 = false;
		private static bool chb165343 = false;
		private static bool chb165361 = false;
		private static bool chb165362 = false;
		private static bool chbAetr1222 = false;

		private static bool getkm = false;
		private static bool _KMgraf = false;

		private static bool getetr = false;
		private static string _VALUThome = string.Empty;

		private static bool getaccel = false;
		private static double _Accel = 0;

		private static bool getContainsProblems = false;
		private static bool chbc24last = false;

		private static bool getbadloadpoint = false;
		private static long chbUnk_Unidclass = 0L;
		private static bool chbLoad_UnkStand = false;
		private static string txbLoad_UnkStand = string.Empty;
		private static bool chbLoadwH_UnkStand = false;
		private static string txbLoadwH_UnkStand = string.Empty;

		private static bool geterrset = false;
		private static long _DN_km = 0L;

		private static bool getErrDn = false;
		private static long _DN_time = 0L;

		private static bool gettask = false;
		private static bool chbTsknoteAut = true;
		private static bool getetrnote = false;
		private static bool chbTskETRnote = true;

		private static bool getetrhelp = false;
		private static bool chbDialDefault = true;
		private static string txbDialUserPath = string.Empty;
		private static string txTSKfiledials = string.Empty;
		private static string txTSKcedials = string.Empty;

		private static bool getUpdate = false;
		private static bool chbUpdateAutCheck = false;

		private static bool getHPCR = false;
		private static bool chbAlwaysHeader = false;
		#endregion
    }
}
