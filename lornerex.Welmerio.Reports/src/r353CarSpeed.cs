/*
 * Builds a speed report for one vehicle from tachograph data the caller has already loaded, either
 * as a chart or as a listing with one row per minute and one cell per second. MakeReport keeps the
 * full parameter object and captures the interval, the data and the vehicle record. It builds the
 * document only when the vehicle is found. UpdateReport reads stored per-report parameters (graph
 * mode, UTC and an optional sub-interval) and works out the range Od..Do. It then either hands
 * that range to rXXX.GraphInterval or walks the speed samples. ActiveItemClicked toggles
 * parameters or opens the interval dialog, then rebuilds.
 */
using System;
using System.Drawing;

using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Forms;
using lornerex.Libs.Report;
using lornerex.Welmerio.Digitach;
using lornerex.DBII;

using lornerex.Libs.License;

namespace lornerex.Welmerio.Reports
{
	public partial class r353CarSpeed : milaBexReport
	{
		#region DataMembers

		/// <summary>
		/// Kept only so that ActiveItemClicked can pass the original parameter object to
		/// rXXX.XUserInterval.
		/// </summary>
		milaBexReportParams REPParams_;

		bbDBAppInfo app;
		long DB_ID_VOZ;
		bbDataIVVozidlo matDataVozidla;
		bbVOZIDLO objVozidlo;

		/// <summary>
		/// Set on every rebuild. Here any non-empty stored value turns it on, not just CHECKED.
		/// </summary>
		bool utcTime;
		bool graph;

		/// <summary>
		/// Replaced in MakeReport. These hold the full report interval, while Od and Do hold the
		/// range actually shown.
		/// </summary>
		DateTime CAS_OD = DateTime.Now;
		DateTime CAS_DO = DateTime.Now;

		/// <summary>
		/// The range actually listed or charted. It is recomputed on every rebuild from either the
		/// stored sub-interval or the report interval.
		/// </summary>
		DateTime Od = DateTime.MinValue;
		DateTime Do = DateTime.MaxValue;

		/// <summary>
		/// A wait form created with the report and passed to rXXX.GraphInterval in chart mode.
		/// </summary>
		TG_WAIT frmWait = new TG_WAIT();
		#endregion DataMembers

		#region Constructors
		public r353CarSpeed() : base()
		{
		}

		public r353CarSpeed(bbLng lng)
		{
			LoadTemplate();
		}
		void LoadTemplate()
		{
			Template = bbReportItemDocument.LoadFromResource(welmerio.reports.Properties.Resources.r353CarSpeed);
			Template.Localize(this.GetType());
		}
		#endregion Constructors

		#region Properties

		public override string ReportID
		{
			get { return lornerex.Welmerio.Reports.r353CarSpeed.LNG.REPID; }
		}
		public override string ReportName
		{
			get { return REPLNG.r353CarSpeed; }
		}
		public override string ReportDescription
		{
			get { return lornerex.Welmerio.Reports.r353CarSpeed.LNG.REPDESCRIPTION; }
		}
		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new grpCarDigi(); }
		}
		public override string[] WorkGroups
		{
			get { return new string[] { lornerex.Welmerio.Reports.r353CarSpeed.LNG.FAULTS, lornerex.Welmerio.Reports.r353CarSpeed.LNG.EVENT }; }
		}
		public override Image ReportIcon
		{
			get { return welmerio.reports.Properties.Resources.Logo32; }
		}
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Vozidlo, milaBexReportParams.ReportParamType.DataVozidlo }; }
		}

		#endregion Properties

		public override void MakeReport(milaBexReportParams reppar)
		{
			REPParams_ = reppar;

			app = reppar.Info;
			CAS_OD = reppar.CAS_OD;
			CAS_DO = reppar.CAS_DO;
			DB_ID_VOZ = reppar.ID_VOZIDLA;
			matDataVozidla = reppar.DataCar;

			using (bbDBCommander cmd = app.Database.CreateCommander())
			{
				objVozidlo = bbVOZIDLO.LoadByID(cmd, DB_ID_VOZ);
			}

			// With no vehicle record, the method returns before the template is loaded, so no
			// document is built.
			if (objVozidlo == null) { return; }

			LoadTemplate();
			UpdateReport();
		}

		public void UpdateReport()
		{
			Pages.ClearDocument();

			AddBlock(lornerex.Welmerio.Reports.r353CarSpeed.LNG.HEAD);

			rXXX.HeadService(this, app, LicenseInfo.MULTILICENSE);

			// Graph mode is on whenever the PNG parameter holds any non-empty value.
			if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.PNG) == string.Empty) { graph = false; }
			else { graph = true; }

			if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.UTC) == string.Empty)
			{
				utcTime = false;
				SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.TIME, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, REPLNG.strLOCALtime);
			}
			else
			{
				utcTime = true;
				SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.TIME, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, REPLNG.strUTCtime);
			}

			if (graph) { SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.TYPE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, REPLNG.strVYPIS); }
			else { SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.TYPE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, REPLNG.strgraph); }

			SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.INTER, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, objVozidlo.SPZ);
			SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.INTER_I, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, objVozidlo.VYRCISVIN + lornerex.Welmerio.Reports.r353CarSpeed.LNG.ENDL + objVozidlo.STATEVID);

			// On first use, the stored sub-interval is seeded with the report bounds.
			// DateTime.ToString here and Convert.ToDateTime below both use the current culture.
			if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y1_Date) == string.Empty)
			{
				REPParams.SetParam(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y1_Date, CAS_OD.ToString());
			}
			if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y2_Date) == string.Empty)
			{
				REPParams.SetParam(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y2_Date, CAS_DO.ToString());
			}

			// With the CHART option checked, the stored sub-interval dates are shown in black and
			// used. Otherwise they are hidden and greyed, and the full report interval is used.
			if (REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.CHART) == lornerex.Welmerio.Reports.r353CarSpeed.LNG.CHECKED)
			{
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.CHART, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.CHECKED);
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y1_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VISIBLE, true);
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y1_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.COLORFORE, Color.Black);
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y2_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VISIBLE, true);
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y2_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.COLORFORE, Color.Black);

				Od = Convert.ToDateTime(REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y1_Date));
				Do = Convert.ToDateTime(REPParams.GetParam(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y2_Date));

				// Each stored bound is then combined with the matching report bound through
				// rXXX.GetHighDate and rXXX.GetLowDate.
				Od = rXXX.GetHighDate(CAS_OD, Od);
				Do = rXXX.GetLowDate(CAS_DO, Do);
			}
			else
			{
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.CHART, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, string.Empty);
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y1_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VISIBLE, false);
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y1_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.COLORFORE, Color.Gray);
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y2_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VISIBLE, false);
				SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y2_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.COLORFORE, Color.Gray);

				Od = CAS_OD;
				Do = CAS_DO;
			}

			// Displayed bounds go through DateFinal, so they follow the UTC/local choice. The
			// sample filter below compares the raw Od and Do.
			SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y1_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, rXXX.DateFinal(Od, utcTime).ToString(lornerex.Welmerio.Reports.r353CarSpeed.LNG.FORMATFULLDATETIME));
			SetValue(ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.Y2_DATE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, rXXX.DateFinal(Do, utcTime).ToString(lornerex.Welmerio.Reports.r353CarSpeed.LNG.FORMATFULLDATETIME));

			Fmt.SetReportInterval(this, CAS_OD, CAS_DO, utcTime);

			SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.USER, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, app.Uzivatel.STR_UZIVATEL);

			rXXX.FootService(this, app);

			#region zpracovani

			if (graph)
			{
				// Chart mode ends here, and no per-second listing is produced.
				rXXX.GraphInterval(this, Od, Do, matDataVozidla, frmWait, utcTime);
				return;
			}

			AddBlock(lornerex.Welmerio.Reports.r353CarSpeed.LNG.BLANK_I);

			// A starting minute that no real sample is likely to share, so the first in-range
			// sample opens a new row unless it falls in that exact minute of 2000-01-01.
			DateTime NowTime = new DateTime(2000, 1, 1, 0, 0, 0);
			// Using 999 as the previous value makes the first sample print its number, unless its
			// integer value is itself 999.
			int PreValue = 999;
			//Speed Vehicle
			foreach (bbDigitachSpeed speed in matDataVozidla.Rychlosti.Items)
			{
				if (speed.time >= Od && speed.time <= Do)
				{
					// A new row block starts whenever the date, hour or minute differs from the
					// sample that opened the current row. For example, samples at 10:15:58,
					// 10:15:59 and 10:16:00 give two rows, and the second row starts at second 0.
					if (NowTime.Date != speed.time.Date || NowTime.Hour != speed.time.Hour || NowTime.Minute != speed.time.Minute)
					{
						AddBlock(lornerex.Welmerio.Reports.r353CarSpeed.LNG.TIME_I);
						SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.DATETIME, lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, rXXX.DateFinal(speed.time, utcTime).ToString(lornerex.Welmerio.Reports.r353CarSpeed.LNG.FORMATFULLDATETIME));
						NowTime = speed.time;
					}
					// Repeat detection uses the integer conversion and is not reset at row breaks.
					// Values 50, 50, 52 print 50, MULTI, 52, even when the second 50 falls in a
					// new minute.
					if (Convert.ToInt32(speed.value) != PreValue)
					{
						PreValue = Convert.ToInt32(speed.value);
						// The cell name is SP plus the sample's second (0–59), so each sample
						// fills its own column in the current row. The text shown is the raw
						// value, not the converted integer.
						SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.SP + speed.time.Second.ToString(), lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, speed.value.ToString());
					}
					else
					{
						SetValue(lornerex.Welmerio.Reports.r353CarSpeed.LNG.SP + speed.time.Second.ToString(), lornerex.Welmerio.Reports.r353CarSpeed.LNG.VALUE, lornerex.Welmerio.Reports.r353CarSpeed.LNG.MULTI);
					}
				}
			}
			#endregion zpracovani
		}

		public override Image GetImage(string name)
		{
			if (name == lornerex.Welmerio.Reports.r353CarSpeed.LNG.LOGO) { return welmerio.reports.Properties.Resources.Logo64; }
			return null;
		}

		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == lornerex.Welmerio.Reports.r353CarSpeed.LNG.FORM) { ReportHelper.EditTextParam(app, item.Name); }
			if (item.Name == lornerex.Welmerio.Reports.r353CarSpeed.LNG.TIME) { r9XX.XComboUTC(app, ReportID); }
			if (item.Name == ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.PNG) { rXXX.XCheck(app, ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.PNG); }
			// The CHART toggle uses the item's own name as the parameter key, which is ReportID
			// plus CHART.
			if (item.Name == ReportID + lornerex.Welmerio.Reports.r353CarSpeed.LNG.CHART) { rXXX.XCheck(app, item.Name); }
			// Matched by LockID rather than by Name. It opens the interval dialog with the
			// parameters saved in MakeReport, and the rebuild below then picks up whatever it
			// stored.
			if (item.LockID == lornerex.Welmerio.Reports.r353CarSpeed.LNG.XINTE) { rXXX.XUserInterval(app, app, REPParams_, ReportID, true); }

			UpdateReport();
		}
	}
}
