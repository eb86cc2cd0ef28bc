/*
 * Builds a driver report of card load and unload operations taken from the G2 part of driver card
 * data in the driver's card downloads. MakeReport stores the parameters and loads the driver, then
 * calls UpdateReport. UpdateReport writes the header and merges the downloads in
 * driverData.VycteniKaret into one list without matches. It then orders that list and gathers each
 * load/unload record stamped inside the interval. Each gathered record becomes one block with its
 * time, operation, odometer reading and GNSS position; when none are found, a single no-records
 * block is written instead. ActiveItemClicked updates stored settings and calls UpdateReport
 * again.
 */
namespace lornerex.Welmerio.Reports
{
	public partial class r302CardLoad : milaBexReport
	{
		System.DateTime casOd;
		System.DateTime casDo;
		lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
		long driverId;
		lornerex.Welmerio.Data.bbDataIVRidic driverData;
		lornerex.Welmerio.Objects.bbRIDIC driver;
		bool utc;
		bool flag;
		System.Collections.Generic.List<lornerex.Welmerio.Digitach.ValbevoCardLoadUnloadRecord_G2> records = new System.Collections.Generic.List<lornerex.Welmerio.Digitach.ValbevoCardLoadUnloadRecord_G2>();
		public r302CardLoad() { }
		public r302CardLoad(lornerex.App.bbLng lng) { LoadTemplate(); }
		void LoadTemplate()
		{
			Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::ReportSupport.Templates.CardLoad() );
			Template.Localize(GetType());
		}
		public override string ReportID { get { return "Report302"; } }
		public override string ReportName {get { return (string)REPLNG.r1066CardLoadUnload; } }
		public override string ReportDescription { get { return "Report302Desc"; } }
		public override milaBexReportGroupInfo ReportGroup { get { return new grpDriverDigi(); } }
		public override string[] WorkGroups { get { return new string[]{ "RepGroupPatnacky", "RepGroupNama"}; } }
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
			if (driver == null)
				return;

			LoadTemplate();
			UpdateReport();
		}
		public void UpdateReport()
		{
			Pages.ClearDocument();

			// zahlavi reportu
			AddBlock("r301_ALL");
			rXXX.HeadService(this, appInfo, lornerex.Libs.License.LicenseInfo.MULTILICENSE);
			SetValue("r301_GeneratedBy", "dTag", appInfo.Uzivatel.STR_UZIVATEL);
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

			rXXX.FootService(this, appInfo);

			// spojit vsechny telsegm a najit jen ty validni
			System.Collections.Generic.List<lornerex.Welmerio.Digitach.bbDigitachImportII> imports = new System.Collections.Generic.List<lornerex.Welmerio.Digitach.bbDigitachImportII>();
			System.Collections.Generic.List<lornerex.Welmerio.Digitach.bbDigitachImportII> allImports = new System.Collections.Generic.List<lornerex.Welmerio.Digitach.bbDigitachImportII>();

			foreach (lornerex.Welmerio.Data.bbDataIVImport h in driverData.VycteniKaret.Items)
				allImports.Add(h.GetImport());

			foreach (lornerex.Welmerio.Digitach.bbDigitachImportII i in allImports)
			{
				// rXXX.ImportII(i) supplies the match test; an import is kept only when nothing
				// already kept matches it, so among matching imports the first in VycteniKaret
				// order wins.
				if (!imports.Exists(rXXX.ImportII(i)))
					imports.Add(i);
			}

			//triseni
			imports.Sort((c, d) => c.DataRange.CAS_OD.CompareTo(d.DataRange.CAS_OD));
			// Only this last sort decides the final order, by DataRange.CAS_DO; List.Sort is not
			// stable, so imports with equal CAS_DO end in no fixed order.
			imports.Sort((c, d) => c.DataRange.CAS_DO.CompareTo(d.DataRange.CAS_DO));

			foreach (lornerex.Welmerio.Digitach.bbDigitachImportII i in imports)
			{
				// The as cast yields null for card data of any other type, and such imports, like
				// those with a null G2, contribute no records.
				lornerex.Welmerio.Digitach.CardII.dtCardII_DriverCard c = (i.Zdroj.DataKarty as lornerex.Welmerio.Digitach.CardII.dtCardII_DriverCard);

				if (c != null && c.G2 != null)
				{
					lornerex.Welmerio.Digitach.CardII.dtCardII_DriverCard_G2 c2 = c.G2;

					if (c2.EF_Load_Unload_Operations.CardLoadUnloadOperations.Count > 0)
					{
						for (int j = 0; j < c2.EF_Load_Unload_Operations.CardLoadUnloadOperations.Count; j++)
						{
							lornerex.Welmerio.Digitach.ValbevoCardLoadUnloadRecord_G2 r = c2.EF_Load_Unload_Operations.CardLoadUnloadOperations[j];
							// Only timestamps strictly after 1970-01-01 00:00 and within the report
							// interval are kept; a record stamped exactly at 1970-01-01 00:00 is skipped.
							if (r.timeStamp.Value > new System.DateTime(1970, 01, 01) && r.timeStamp.Value >= casOd && r.timeStamp.Value <= casDo && !records.Contains(r))
								records.Add(r);
						}
					}
				}
			}
			// With no records, the method returns before the r301_15 block, so the page holds only
			// the header, the footer and the no-records block.
			if (records.Count == 0)
			{
				AddBlock(r302CardLoad.NoRecordsBlock);
				return;
			}

			AddBlock("r301_15");

			foreach (lornerex.Welmerio.Digitach.ValbevoCardLoadUnloadRecord_G2 s in records)
			{
				// Prejeti/Odevzdni karty
				AddBlock(r302CardLoad.RecordBlock);
				// Both times pass through rXXX.DateFinal with the utc flag chosen above, so every
				// row follows the same UTC or local setting as the header interval.
				SetValue(r302CardLoad.RecordTimeItem, "dTag", rXXX.DateFinal(s.timeStamp.Value, utc).ToString());
				SetValue(r302CardLoad.OperationItem, "dTag", Fmt.GetLoadUnload(s.operationType.Value.ToString()));
				// The km text is appended directly after the number with nothing between them.
				SetValue(r302CardLoad.OdometerItem, "dTag", s.vehicleOdometerValue.Value.ToString() + (string)REPLNG.km);
				SetValue(r302CardLoad.LatitudeItem, "dTag", s.gnssPlaceAuthRecord.geoCoordinates.Latitude.ToString(r302CardLoad.CoordinateFormat));
				SetValue(r302CardLoad.LongitudeItem, "dTag", s.gnssPlaceAuthRecord.geoCoordinates.Longitude.ToString(r302CardLoad.CoordinateFormat));
				// This is the GNSS record's own timestamp, kept separate from the operation time
				// shown above.
				SetValue(r302CardLoad.PositionTimeItem, "dTag", rXXX.DateFinal(s.gnssPlaceAuthRecord.timeStamp.Value, utc).ToString());
			}
		}

		public override System.Drawing.Image GetImage(string name)
		{
			if (name == "r301_Radic")
				return global::ReportSupport.Images.DriverImage();

			return null;
		}
		public override void ActiveItemClicked(lornerex.Libs.Report.bbReportItem item, object userParams)
		{
			if (item.Name == "r801_Tisk")
				ReportHelper.ToggleParam(appInfo, item.Name);
			if (item.Name == "r301_UTCtime")
				r9XX.XComboUTC(appInfo, ReportID);

			// Each check above is independent, and the report is rebuilt after any click.
			UpdateReport();
		}
	}
}
