/*
 * Builds a vehicle report that draws speed graphs over time intervals and tracks which sections
 * the user has toggled. MakeReport stores the parameters and vehicle data and loads the vehicle by
 * ID, then loads the template and calls UpdateReport. GraphInterval adds one graph block through
 * DoGraphInterval, which resets and labels the axes with PrepareGraph, plots every speed sample of
 * the given import inside the interval and renders the image. GraphInterval hides the shared wait
 * form whether or not drawing succeeds. The FindItem overloads and FindNormInterval are linear
 * searches by exact time match. ActiveItemClicked flips an item's LockID in the list for its
 * section and rebuilds the report.
 */
namespace lornerex.Welmerio.Reports
{
	public partial class r350CarDataLoad : milaBexReport
	{
		System.DateTime casOd;
		System.DateTime casDo;
		lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
		long vehicleId;
		lornerex.Welmerio.Objects.bbVOZIDLO vehicle;
		bool utc;
		/// <summary>
		/// Only ever incremented, before each speed-graph log call, so successive graphs report 1,
		/// 2, 3 and so on for the life of this report object.
		/// </summary>
		int logCounter;
		/// <summary>
		/// The new instance is replaced by reppar.DataCar in MakeReport.
		/// </summary>
		lornerex.Welmerio.Data.bbDataIVVozidlo carData = new lornerex.Welmerio.Data.bbDataIVVozidlo();
		lornerex.Welmerio.Forms.TG_WAIT waitForm = new lornerex.Welmerio.Forms.TG_WAIT();
		/// <summary>
		/// Each show list holds LockIDs of report items toggled on for one section;
		/// ActiveItemClicked adds an ID when absent and removes it when present, so no ID appears
		/// twice.
		/// </summary>
		System.Collections.Generic.List<string> showInfo1 = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showActivity = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showSpeed = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showRpm = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showSpeedEu = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showCoolTemp = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showDriver = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showCard = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showKatva = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showSpecial = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showEvdEu = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showEvnEu = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showEvn = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showEvd = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showEvaktEu = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showEvakt = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showExtra1 = new System.Collections.Generic.List<string>();
		System.Collections.Generic.List<string> showExtra2 = new System.Collections.Generic.List<string>();
		public r350CarDataLoad() { }
		/// <summary>
		/// Loads the template at once; the parameterless constructor leaves it unset until
		/// MakeReport runs.
		/// </summary>
		public r350CarDataLoad(lornerex.App.bbLng lng) { LoadTemplate(); }
		void LoadTemplate()
		{
			Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(global::ReportSupport.Templates.CarDataLoad() );
			Template.Localize(GetType());
		}
		public override string ReportID { get { return "Report350"; } }
		public override string ReportName {get { return (string)REPLNG.r350CarDataLoad; } }
		public override string ReportDescription { get { return "Report302Desc"; } }
		public override milaBexReportGroupInfo ReportGroup { get { return new grpCarDigi(); } }
		public override string[] WorkGroups { get { return new string[]{ "RepGroupPatnacky", "RepGroupNama"}; } }
		public override System.Drawing.Image ReportIcon { get { return global::ReportSupport.Images.CarDigiIcon(); } }
		public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval, milaBexReportParams.ReportParamType.Vozidlo, milaBexReportParams.ReportParamType.DataVozidlo }; } }
		public override void MakeReport(milaBexReportParams reppar)
		{
			appInfo = reppar.Info;
			casOd = reppar.CAS_OD;
			casDo = reppar.CAS_DO;
			vehicleId = reppar.ID_VOZIDLA;
			carData = reppar.DataCar;

			// load car
			using (lornerex.DBII.bbDBCommander c = appInfo.Database.CreateCommander())
				vehicle = lornerex.Welmerio.Objects.bbVOZIDLO.LoadByID(c, vehicleId);

			LoadTemplate();
			UpdateReport();
		}
		public void GraphInterval(System.DateTime CAS_OD, System.DateTime CAS_DO, int time, lornerex.Welmerio.Digitach.bbDigitachImportII import)
		{
			// The finally block hides the wait form even when DoGraphInterval throws, so a failed
			// graph does not leave it open.
			try 
			{
				DoGraphInterval(CAS_OD, CAS_DO, time, import);
			}
			finally
			{
				waitForm.Hide();
			}
		}
		public void DoGraphInterval(System.DateTime CAS_OD, System.DateTime CAS_DO, int time, lornerex.Welmerio.Digitach.bbDigitachImportII import)
		{
			// Gives the wait form 0, the number of speed samples in the import and the incremented
			// counter.
			waitForm.Log((string)REPLNG.GraphSpeed, 0, import.Rychlosti.Items.Count, ++logCounter);
			AddBlock("r350_1");

			// The as cast gives null when r350_graph is not a graph item, and the next line then
			// throws a NullReferenceException.
			lornerex.Libs.Report.bbReportItemGraph r = GetItem("r350_graph") as lornerex.Libs.Report.bbReportItemGraph;
			lornerex.Libs.Graphics.Graph g = r.Graph;
			SetValue("r350_GraphName", "dTag", Fmt.GrafName(time));
			Fmt.SetGrafReportInterval(this, CAS_OD, CAS_DO, utc);

			// PrepareGraph calls Reset, so it runs before any axis labels or points are added
			// below.
			PrepareGraph(g);

			foreach (lornerex.Welmerio.Digitach.bbDigitachSpeed s in import.Rychlosti.Items)
			{
				// Both bounds are inclusive; each sample in range adds one bottom-axis label and
				// one point, so a graph with 300 samples in range gets 300 labels.
				if (s.time >= CAS_OD && s.time <= CAS_DO)
				{
					g.BottomAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(s.time, rXXX.DateFinal(s.time, utc).ToString("R350_2")));
					g.AddValue("r350_Activity", s.time, s.value);
				}
			}

			// The image is created only after Prepare, once all values are in the graph.
			g.Prepare();
			r.CreateImage();
		}
		/// <summary>
		/// Returns the first entry whose CAS_OD equals cas exactly and whose NormKod equals kod, or
		/// null; a time one tick off does not match.
		/// </summary>
		NormInterval FindNormInterval(System.DateTime cas, string kod, System.Collections.Generic.List<NormInterval> seznam)
		{
			foreach (NormInterval i in seznam)
				if (cas == i.CAS_OD && kod == i.NormKod)
					return i;

			return null;
		}

		public void PrepareGraph(lornerex.Libs.Graphics.Graph graph)
		{
			graph.Reset();

			graph.LeftAxis.AxistWidth = 0.5f;
			// The left axis gets 13 labels at steps of 10 from 0 to 120, drawn in inverted
			// direction.
			graph.LeftAxis.Invert = true;
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(0, (string)REPLNG.r350GISOC));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(10, (string)REPLNG.r350GIS1));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(20, (string)REPLNG.r350GIS2));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(30, (string)REPLNG.r350GIS3));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(40, (string)REPLNG.r350GIS4));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(50, (string)REPLNG.r350GIS5));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(60, (string)REPLNG.r350GIS6));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(70, (string)REPLNG.r350GIS7));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(80, (string)REPLNG.r350GIS8));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(90, (string)REPLNG.r350GIS9));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(100, (string)REPLNG.r350GIS10));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(110, (string)REPLNG.r350GISND));
			graph.LeftAxis.Add(new lornerex.Libs.Graphics.GraphAxisValue(120, (string)REPLNG.r350GISNA));

			graph.BottomAxis.AxistWidth = 0.5f;
			// Bottom-axis labels are drawn vertically, which suits the one date label per sample
			// added in DoGraphInterval.
			graph.BottomAxis.VertText = true;
		}

		/// <summary>
		/// Linear search returning the first record whose EntryTime equals time exactly and whose
		/// SpecificConditionType text equals type, or null when none matches.
		/// </summary>
		public lornerex.Welmerio.Digitach.ValbevoSpecificConditionRecord FindItem(System.DateTime time, string type, System.Collections.Generic.List<lornerex.Welmerio.Digitach.ValbevoSpecificConditionRecord> speccon)
		{
			foreach(lornerex.Welmerio.Digitach.ValbevoSpecificConditionRecord sc in speccon)
			{
				if (time == sc.EntryTime.Value && type == sc.SpecificConditionType.ToString())
					return sc;
			}

			return null;
		}

		/// <summary>
		/// Matches only when both insertion and withdrawal times equal the given values exactly;
		/// the first such entry is returned, otherwise null.
		/// </summary>
		public lornerex.Welmerio.Digitach.bbDigitachKartaVeVozidle FindItem(System.DateTime casod, System.DateTime casdo, System.Collections.Generic.List<lornerex.Welmerio.Digitach.bbDigitachKartaVeVozidle> listik)
		{
			foreach (lornerex.Welmerio.Digitach.bbDigitachKartaVeVozidle kv in listik)
			{
				if (casod == kv.IWRecord.CardInsertionTime.Value && casdo == kv.IWRecord.CardWithdrawalTime.Value)
					return kv;
			}

			return null;
		}

		/// <summary>
		/// Builds a predicate for List.Find or Exists that captures cas and matches cards inserted
		/// at exactly that time.
		/// </summary>
		static System.Predicate<lornerex.Welmerio.Digitach.bbDigitachKartaVeVozidle> CardInsertedAt(System.DateTime cas)
		{
			return kv => kv.IWRecord.CardInsertionTime.Value == cas;
		}

		public override System.Drawing.Image GetImage(string name)
		{
			// Only r301_Radic gets an image; any other name returns null.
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

			// The key is the clicked item's LockID, so items sharing a name are toggled
			// separately, and two clicks on the same item return the list to its prior state.
			// Example: an empty showInfo1 and LockID A gives [A] after one click and [] after the
			// next.
			if (item.Name == "r350_showinfo1")
			{
				if (showInfo1.Contains(item.LockID))
					showInfo1.Remove(item.LockID);
				else
					showInfo1.Add(item.LockID);
			}
			if (item.Name == "r350_showactivity")
			{
				if (showActivity.Contains(item.LockID))
					showActivity.Remove(item.LockID);
				else
					showActivity.Add(item.LockID);
			}
			if (item.Name == "r350_showspeed")
			{
				if (showSpeed.Contains(item.LockID))
					showSpeed.Remove(item.LockID);
				else
					showSpeed.Add(item.LockID);
			}
			if (item.Name == "r350_showrpm")
			{
				if (showRpm.Contains(item.LockID))
					showRpm.Remove(item.LockID);
				else
					showRpm.Add(item.LockID);
			}
			if (item.Name == "r350_showcooltemp")
			{
				if (showCoolTemp.Contains(item.LockID))
					showCoolTemp.Remove(item.LockID);
				else
					showCoolTemp.Add(item.LockID);
			}
			if (item.Name == "r350_showdriver")
			{
				if (showDriver.Contains(item.LockID))
					showDriver.Remove(item.LockID);
				else
					showDriver.Add(item.LockID);
			}
			if (item.Name == "r350_showcard")
			{
				if (showCard.Contains(item.LockID))
					showCard.Remove(item.LockID);
				else
					showCard.Add(item.LockID);
			}
			if (item.Name == "r350_showspeed_eu")
			{
				if (showSpeedEu.Contains(item.LockID))
					showSpeedEu.Remove(item.LockID);
				else
					showSpeedEu.Add(item.LockID);
			}
			if (item.Name == "r350_showkatva")
			{
				if (showKatva.Contains(item.LockID))
					showKatva.Remove(item.LockID);
				else
					showKatva.Add(item.LockID);
			}
			if (item.Name == "r350_showspecail")
			{
				if (showSpecial.Contains(item.LockID))
					showSpecial.Remove(item.LockID);
				else
					showSpecial.Add(item.LockID);
			}
			if (item.Name == "r350_showevd_eu")
			{
				if (showEvdEu.Contains(item.LockID))
					showEvdEu.Remove(item.LockID);
				else
					showEvdEu.Add(item.LockID);
			}
			if (item.Name == "r350_showevd")
			{
				if (showEvd.Contains(item.LockID))
					showEvd.Remove(item.LockID);
				else
					showEvd.Add(item.LockID);
			}
			if (item.Name == "r350_showevn_eu")
			{
				if (showEvnEu.Contains(item.LockID))
					showEvnEu.Remove(item.LockID);
				else
					showEvnEu.Add(item.LockID);
			}
			if (item.Name == "r350_showevn")
			{
				if (showEvn.Contains(item.LockID))
					showEvn.Remove(item.LockID);
				else
					showEvn.Add(item.LockID);
			}
			if (item.Name == "r350_showevakt_eu")
			{
				if (showEvaktEu.Contains(item.LockID))
					showEvaktEu.Remove(item.LockID);
				else
					showEvaktEu.Add(item.LockID);
			}
			if (item.Name == "r350_showevakt")
			{
				if (showEvakt.Contains(item.LockID))
					showEvakt.Remove(item.LockID);
				else
					showEvakt.Add(item.LockID);
			}
			// These two names come from static members of the class rather than literals, but
			// toggle the same way.
			if (item.Name == r350CarDataLoad.ShowExtra1Item)
			{
				if (showExtra1.Contains(item.LockID))
					showExtra1.Remove(item.LockID);
				else
					showExtra1.Add(item.LockID);
			}
			if (item.Name == r350CarDataLoad.ShowExtra2Item)
			{
				if (showExtra2.Contains(item.LockID))
					showExtra2.Remove(item.LockID);
				else
					showExtra2.Add(item.LockID);
			}

			// The checks are independent ifs, and the report is rebuilt after any click, including
			// one whose name matches none of them.
			UpdateReport();
		}
	}
}
