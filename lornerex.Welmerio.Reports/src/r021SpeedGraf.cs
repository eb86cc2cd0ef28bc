/*
 * Builds a report that plots vehicle speed over a time window from a tachograph import. The
 * constructor stores its inputs and loads the control record. It builds the report only when an
 * import is given and the window is not empty. MakeReport clears the pages, reloads the template,
 * fills the header (firm, company, vehicle, driver) and the footer, then GraphInterval adds one
 * speed graph. Clicking the firm or company field edits a stored parameter and rebuilds the whole
 * report, so the new value flows into the header.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Graphics;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace lornerex.Welmerio.Reports
{
	public class r021SpeedGraf : bbReport
	{
		private bbDBAppInfo appInfo;

		private bbDigitachImportII digitachImport;

		private bbKONTROLA kontrola;

		private bool detailed;

		/// <summary>
		/// Incremented once per DoGraphInterval call and passed to the wait form as the graph
		/// number.
		/// </summary>
		private int graphCounter;

		private TG_WAIT waitForm = new TG_WAIT();

		private DateTime timeFrom = DateTime.Now;

		/// <summary>
		/// The default window runs backwards, ending an hour before it starts; the data constructor
		/// overwrites both values.
		/// </summary>
		private DateTime timeTo = DateTime.Now.AddHours(-1.0);

		private ValbevoDDPData ddpData;

		public r021SpeedGraf(bbDBAppInfo info, long id_kontrola, bbDigitachImportII import, DateTime casod, DateTime casdo, ValbevoDDPData data)
		{
			appInfo = info;
			digitachImport = import;
			timeFrom = casod;
			timeTo = casdo;
			ddpData = data;
			// With no info nothing is loaded. With no import, or with casod >= casdo (for example
			// two equal times), the control record is loaded but no pages are built.
			if (info == null)
			{
				return;
			}
			using (bbDBCommander d = info.Database.CreateCommander())
			{
				kontrola = bbKONTROLA.LoadByID(d, id_kontrola);
			}
			if (import == null)
			{
				return;
			}
			if (casod >= casdo)
			{
				return;
			}
			MakeReport();
		}

		/// <summary>
		/// Loads only the localized template; it sets no data and does not call MakeReport.
		/// </summary>
		public r021SpeedGraf(bbLng lng)
		{
			LoadTemplate();
		}

		private void LoadTemplate()
		{
			base.Template = bbReportItemDocument.LoadFromResource(ReportTemplates.SpeedGraf());
			base.Template.Localize(GetType(), null);
		}

		public void MakeReport()
		{
			// Clearing first lets MakeReport run again, for example after a click, without the
			// earlier blocks staying in the document.
			base.Pages.ClearDocument();
			LoadTemplate();
			bbVOZIDLO dBVozidlo = digitachImport.Vozidlo.DBVozidlo;
			// With no vehicles the method stops after loading the template, before any block is
			// added.
			if (digitachImport.Vozidla.Items.Count <= 0)
			{
				return;
			}

			base.AddBlock(ReportKeys.HeaderBlock());
			// A firm name the user entered takes precedence over the localized default.
			if (REPParams.GetParam(ReportKeys.UserFirmField())!= string.Empty)
			{
				base.SetValue(ReportKeys.UserFirmField(), ReportKeys.TextProperty(), REPParams.GetParam(ReportKeys.UserFirmField()));
			}else{
				base.SetValue(ReportKeys.UserFirmField(), ReportKeys.TextProperty(), (string)REPLNG.initFirmName);
			}
			// Export mode keeps the firm field and makes the header transparent. Other modes
			// deactivate the firm field and take the company name from the control record, left
			// empty when ID_FIRMY is 0.
			if (appInfo.Mode == milaBexMode.Export)
			{
				base.SetValue(ReportKeys.HeaderFrame(), ReportKeys.BackColorProperty(), Color.Transparent);
				base.SetValue(ReportKeys.CompanyField(), ReportKeys.BackColorProperty(), Color.Transparent);
			}
			else
			{
				base.SetValue(ReportKeys.UserFirmField(), ReportKeys.ActiveProperty(), false);
				base.SetValue(ReportKeys.UserFirmField(), ReportKeys.BackColorProperty(), Color.Transparent);
				if (kontrola.ID_FIRMY == 0)
				{
					base.SetValue(ReportKeys.CompanyField(), ReportKeys.TextProperty(), string.Empty);
				}
				else
				{
					base.SetValue(ReportKeys.CompanyField(), ReportKeys.TextProperty(), kontrola.FRM_NAZEV);
				}
			}
			// If the company field is still empty, the stored company parameter fills it.
			if (base.GetValue(ReportKeys.CompanyField(), ReportKeys.TextProperty())==string.Empty){
				base.SetValue(ReportKeys.CompanyField(), ReportKeys.TextProperty(), REPParams.GetParam(ReportKeys.CompanyField()));				
			}
			Fmt.SetGrafReportInterval(this, timeFrom, timeTo, detailed);
			base.SetValue(ReportKeys.PlateField(), ReportKeys.TextProperty(), dBVozidlo.SPZ);
			base.SetValue(ReportKeys.VinField(), ReportKeys.TextProperty(), dBVozidlo.VYRCISVIN);
			base.SetValue(ReportKeys.StateField(), ReportKeys.TextProperty(), dBVozidlo.STATEVID);
			string text = string.Empty;
			DateTime dt = DateTime.MinValue;
			if (ddpData.VuOverview.VuCompanyLocksData.VuCompanyLocksRecords.Count > 0)
			{
				foreach (ValbevoVuCompanyLocksRecord vuCompanyLocksRecord in ddpData.VuOverview.VuCompanyLocksData.VuCompanyLocksRecords)
				{
					// dt and text never change inside the loop. So in Load mode, with no company
					// parameter or field value, the first record with a lock time after MinValue
					// and a name fills the field. After that the field is no longer empty, so
					// every later record is skipped.
					if (appInfo.Mode == milaBexMode.Load && vuCompanyLocksRecord.LockInTime.Value > dt && vuCompanyLocksRecord.CompanyName.Name != text && REPParams.GetParam(ReportKeys.CompanyField()) == string.Empty && base.GetValue(ReportKeys.CompanyField(), ReportKeys.TextProperty())==string.Empty)
					{
						base.SetValue(ReportKeys.CompanyField(), ReportKeys.TextProperty(), vuCompanyLocksRecord.CompanyName.Name);
					}
				}
			}
			string referenceDriver = string.Empty;
			string driverText = string.Empty;
			bool searching = true;
			// Only data blocks that overlap the window count. The first non-null driver becomes
			// the reference. Blocks with a null driver leave the text unchanged. A different
			// non-null driver switches to the DifferentDrivers text and stops the search. For
			// example, A, null, A gives "A", while A, B gives DifferentDrivers.
			foreach (bbDigitachAktivityDatablock databloky in digitachImport.Aktivity.SlotRidice.Databloky)
			{
				if (!searching || databloky.CAS_DO < timeFrom || !(databloky.CAS_OD <= timeTo))
				{
					continue;
				}
				if (referenceDriver ==string.Empty && databloky.Ridic.DBRidic.STR_RIDIC!= null)
				{
					referenceDriver = databloky.Ridic.DBRidic.STR_RIDIC;
				}
				if (databloky.Ridic.DBRidic.STR_RIDIC != referenceDriver)
				{
					if (databloky.Ridic.DBRidic.STR_RIDIC!= null)
					{
						driverText = (string)REPLNG.DifferentDrivers;
						searching = false;
					}
				}
				else
				{
					driverText = referenceDriver;
				}
			}
			base.SetValue(ReportKeys.DriverField(), ReportKeys.TextProperty(), driverText);
			base.AddBlock(ReportKeys.FooterBlock());
			base.SetValue(ReportKeys.PrintDateField(), ReportKeys.TextProperty(), DateTime.Now.ToLongDateString());
			DateTime cAS_DO = digitachImport.Rychlosti.CAS_DO;
			GraphInterval(timeFrom, timeTo);
		}

		public void PrepareGraph(Graph graph)
		{
			graph.Reset();
			graph.LeftAxis.AxistWidth = 0.5f;
			graph.LeftAxis.Invert = true;
			// Fixed speed scale from 0 to 120 with a labelled mark every 10.
			graph.LeftAxis.Add(new GraphAxisValue(0, ReportKeys.SpeedLabel0()));
			graph.LeftAxis.Add(new GraphAxisValue(10, ReportKeys.SpeedLabel10()));
			graph.LeftAxis.Add(new GraphAxisValue(20, ReportKeys.SpeedLabel20()));
			graph.LeftAxis.Add(new GraphAxisValue(30, ReportKeys.SpeedLabel30()));
			graph.LeftAxis.Add(new GraphAxisValue(40, ReportKeys.SpeedLabel40()));
			graph.LeftAxis.Add(new GraphAxisValue(50, ReportKeys.SpeedLabel50()));
			graph.LeftAxis.Add(new GraphAxisValue(60, ReportKeys.SpeedLabel60()));
			graph.LeftAxis.Add(new GraphAxisValue(70, ReportKeys.SpeedLabel70()));
			graph.LeftAxis.Add(new GraphAxisValue(80, ReportKeys.SpeedLabel80()));
			graph.LeftAxis.Add(new GraphAxisValue(90, ReportKeys.SpeedLabel90()));
			graph.LeftAxis.Add(new GraphAxisValue(100, ReportKeys.SpeedLabel100()));
			graph.LeftAxis.Add(new GraphAxisValue(110, ReportKeys.SpeedLabel110()));
			graph.LeftAxis.Add(new GraphAxisValue(120, ReportKeys.SpeedLabel120()));
			graph.BottomAxis.AxistWidth = 0.5f;
			graph.BottomAxis.VertText = true;
		}

		public void GraphInterval(DateTime casod, DateTime casdo)
		{
			// The finally block hides the wait form even if building the graph throws.
			try
			{
				DoGraphInterval(casod, casdo);
			}
			finally
			{
				waitForm.Hide();
			}
		}

		public void DoGraphInterval(DateTime CAS_OD, DateTime CAS_DO)
		{
			string text = (string)REPLNG.GraphSpeed;
			int current = 0;
			int count = digitachImport.Rychlosti.Items.Count;
			int graphNumber = graphCounter + 1;
			graphCounter = graphNumber;
			waitForm.Log(text, current, count, graphNumber);
			// The graph item is looked up by the same key right after its block is added, and it
			// is reset before any values go in.
			base.AddBlock(ReportKeys.GraphItem());
			bbReportItemGraph bbReportItemGraph = base.GetItem(ReportKeys.GraphItem()) as bbReportItemGraph;
			Graph graph = bbReportItemGraph.Graph;
			PrepareGraph(graph);
			foreach (bbDigitachSpeed item in digitachImport.Rychlosti.Items)
			{
				// Both bounds are inclusive. Each sample in the window gets a time label on the
				// bottom axis and a point in the speed series.
				if (item.time >= CAS_OD && item.time <= CAS_DO)
				{
					graph.BottomAxis.Add(new GraphAxisValue(item.time, item.time.ToString(ReportKeys.TimeFormat())));
					graph.AddValue(ReportKeys.SpeedSeries(), item.time, item.value);
				}
			}
			// The graph is prepared before the image is created, so the image reflects the added
			// values.
			graph.Prepare();
			bbReportItemGraph.CreateImage();
		}

		public override Image GetImage(string name)
		{
			// Only the logo name returns an image; every other name gets null.
			if (name == ReportKeys.LogoImage())
			{
				return ReportImages.Logo();
			}
			return null;
		}

		/// <summary>
		/// Toggles the parameter between the checked value and an empty string.
		/// </summary>
		public void XCheck(string name)
		{
			if (REPParams.GetParam(name)==ReportKeys.CheckedValue())
			{
				REPParams.SetParam(name, string.Empty);
			}
			else
			{
				REPParams.SetParam(name, ReportKeys.CheckedValue());
			}
		}

		public void XText(string name)
		{
			using frmbbReportEditText frmbbReportEditText = new frmbbReportEditText(REPParams.GetParam(name));
			// If the dialog is cancelled, the stored parameter stays unchanged.
			if (frmbbReportEditText.ShowDialog() == DialogResult.OK)
			{
				REPParams.SetParam(name, frmbbReportEditText.TEXT);
			}
		}

		/// <summary>
		/// The report is rebuilt after every click, including clicks on items that are neither of
		/// the two editable fields.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == ReportKeys.UserFirmField())
			{
				XText(item.Name);
			}
			if (item.Name == ReportKeys.CompanyField())
			{
				XText(item.Name);
			}
			MakeReport();
		}
	}
}
