/*
 * Builds a driver report listing the entries of driverData.Smeny whose Cas falls in the chosen
 * interval, each shown as a begin or end row according to its Begin flag, with activity, Stat and
 * Region values. MakeReport copies the parameters into fields and loads the driver by ID; only
 * after that does it load the template and call UpdateReport. UpdateReport clears the pages and
 * rebuilds the whole document from those fields. This lets ActiveItemClicked call it again after a
 * click changes a stored setting such as UTC or local time.
 */
namespace lornerex.Welmerio.Reports
{
	public class r301CardPlace : milaBexReport
	{
		System.DateTime casOd;
		System.DateTime casDo;
		lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
		long driverId;
		lornerex.Welmerio.Data.bbDataIVRidic driverData;
		lornerex.Welmerio.Objects.bbRIDIC driver;
		bool utc;
		System.Collections.Generic.List<WorkPeriod> workPeriods = new System.Collections.Generic.List<WorkPeriod>();
		public r301CardPlace() { }
		/// <summary>
		/// Loads the template at once; the parameterless constructor leaves Template unset until
		/// MakeReport runs.
		/// </summary>
		public r301CardPlace(lornerex.App.bbLng lng) { LoadTemplate(); }
		void LoadTemplate()
		{
			Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::ReportSupport.Templates.CardPlace() );
			Template.Localize(GetType());
		}
		public override string ReportID { get { return "Report301"; } }
		public override string ReportName {get { return (string)REPLNG.r943; } }
		public override string ReportDescription { get { return "Report301Desc"; } }
		public override milaBexReportGroupInfo ReportGroup { get { return new grpDriverDigi(); } }
		public override string[] WorkGroups { get { return new string[]{}; } }
		public override System.Drawing.Image ReportIcon { get { return global::ReportSupport.Images.DriverDigiIcon(); } }
		public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Ridic, milaBexReportParams.ReportParamType.DataRidic }; } }
		public override void MakeReport(milaBexReportParams reppar)
		{
			appInfo = reppar.Info;
			casOd = reppar.CAS_OD;
			casDo = reppar.CAS_DO;
			driverId = reppar.ID_RIDICI;
			driverData = reppar.DataDriver;

			using (lornerex.DBII.bbDBCommander c = appInfo.Database.CreateCommander())
				driver = lornerex.Welmerio.Objects.bbRIDIC.LoadByID(c, driverId);
			// When no driver matches driverId, the method returns before loading the template, so
			// nothing is rendered.
			if (driver == null)
				return;

			LoadTemplate();
			UpdateReport();
		}
		public void UpdateReport()
		{
			// Clearing first makes each call a full rebuild, so repeated calls from
			// ActiveItemClicked do not append a second copy of the document.
			Pages.ClearDocument();

			workPeriods.Clear();

			// zakladni texty
			AddBlock("r301_ALL");

			// zahlavi reportu
			rXXX.HeadService(this, appInfo, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
			SetValue("r301_GeneratedBy", "dTag", appInfo.Uzivatel.STR_UZIVATEL);
			// The key is ReportID plus a suffix, here Report301_UTCRef; any value other than "1",
			// including a missing one, selects local time.
			if (REPParams.GetParam(ReportID + "_UTCRef") == "1")
			{
				utc = true;
				SetValue("r301_UTCtime", "dTag", (string)REPLNG.strUTCtime);
			}
			else
			{
				utc = false;
				SetValue("r301_UTCtime", "dTag", (string)REPLNG.strLOCALtime);
			}

			// intervaly
			Fmt.SetReportInterval(this, casOd, casDo, utc);
			SetValue("r301_Driver", "dTag", driver.STR_RIDIC);
			SetValue("r301_CardNumber", "dTag", driver.CISLOKARTY);

			AddBlock("r301_15");

			ReportHelper.AddHeader(this);

			foreach (lornerex.Welmerio.AetrIII.Core.AetrSmena s in driverData.Smeny.Items)
			{
				// Both interval ends are inclusive, so an entry stamped exactly at casDo is still
				// listed.
				if (s.Cas >= casOd && s.Cas <= casDo)
				{
					if (s.Begin)
						AddBlock("r301_15_0");
					else
						AddBlock("r301_15_1");

					ReportHelper.SetDateValue(this, "r301_NameTitle12", s.Cas, utc);
					SetValue("r301_Activity", "dTag", rXXX.WorkPeriodGetText(s.Typ));
					SetValue("r301_IdentTachocard", "dTag", lornerex.Welmerio.Objects.bbSTAT.STR_STAT(s.Stat));
					SetValue("r301_Location", "dTag", s.Region);
				}
			}
		}

		public override System.Drawing.Image GetImage(string name)
		{
			if (name == "r301_Radic")
				return global::ReportSupport.Images.CardPlaceImage();

			return null;
		}
		public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
		{
			if (item.Name == "r801_Tisk")
				ReportHelper.ToggleParam(appInfo, item.Name);
			if (item.Name == "r301_UTCtime")
				r9XX.XComboUTC(appInfo, ReportID);

			// The report is rebuilt after every click, even for item names that match neither
			// check.
			UpdateReport();
		}
	}
}
