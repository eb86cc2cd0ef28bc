/*
 * Builds a per-driver report that splits a chosen time range into intervals labelled by the data
 * source covering them: card readouts, vehicle downloads, periods from rXXX.GetUNK, manual records
 * and stored documents. MakeReport loads the driver and the driver's data once. UpdateReport then
 * rebuilds the whole page from that data, merging each source onto a starting interval over the
 * full range coded NormOK. PrepareSTR and TransfINT turn each interval's code into two text
 * columns. Clicking a rule-type cell opens AddManual to enter a document, and ActiveItemClicked
 * rebuilds afterwards unless FirstTime suppresses one rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
namespace lornerex.Welmerio.Reports
{
	public partial class r023DataLoad : milaBexReport
	{
		/// <summary>
		/// Driver record loaded in MakeReport; it supplies the ID, name and card number for the
		/// header and is passed to the document dialog.
		/// </summary>
		private bbRIDIC Ridic;
		private bbDBAppInfo AppInfo;
		/// <summary>
		/// One-shot flag passed by reference to rXXX.XSet; when it is true after a click,
		/// ActiveItemClicked skips the rebuild and clears it.
		/// </summary>
		private bool FirstTime = false;
		/// <summary>
		/// Set from the stored report parameter on every UpdateReport and passed to every date
		/// call, so all times on the page share one zone choice.
		/// </summary>
		private bool _UTC = false;
		private DateTime CAS_OD = DateTime.MinValue;
		private DateTime CAS_DO = DateTime.MinValue;
		/// <summary>
		/// Card readouts, vehicle downloads and manual records for the interval; filled only in
		/// MakeReport, so rebuilding the page does not reload them.
		/// </summary>
		private bbDataIVRidic RIDIC = new bbDataIVRidic();
		private ArrayList ObsahRow1 = new ArrayList();
		private ArrayList ObsahRow2 = new ArrayList();
		/// <summary>
		/// Per-row buffers filled by PrepareSTR: the first collects rule-type names, the second
		/// source descriptions; both are cleared before each row.
		/// </summary>
		private System.Text.StringBuilder sbTypEPodrobne1 = new System.Text.StringBuilder();
		private System.Text.StringBuilder sbTypEPodrobne2 = new System.Text.StringBuilder();

		public r023DataLoad()
		{
		}
		public r023DataLoad(bbLng lng)
		{
			LocalizeTemplate();
		}

        private void LocalizeTemplate()
        {
			Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(Templates.repdata);
			Template.Localize(GetType(), null);
		}

        public override string ReportID => Strings.r23ID;

        public override string ReportName => REPLNG.r023DataLoad;

        public override string ReportDescription => REPLNG.LOC_vykazy_ridice;

        public override milaBexReportGroupInfo ReportGroup => new grpErr();

		public override string[] WorkGroups => new string[]
		{
			Strings.Role_Admins,
			Strings.Role_Majitele,
			Strings.Role_Ridici
		};

        public override Image ReportIcon => Resources.report58;

        public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[]
				{
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Interval,
					milaBexReportParams.ReportParamType.Ridic,
					milaBexReportParams.ReportParamType.DataRidic
				};
			}
		}

		/// <summary>
		/// RIDIC.Load needs Ridic first because it uses Ridic.ID_RIDICI, and the commander is
		/// disposed before the page is built. The template is reloaded so UpdateReport starts from
		/// fresh localized blocks.
		/// </summary>
		public override void MakeReport(milaBexReportParams reppar)
		{
			AppInfo = reppar.Info;
			CAS_OD = reppar.CAS_OD;
			CAS_DO = reppar.CAS_DO;
			using (lornerex.DBII.bbDBCommander bbDBCommander = AppInfo.Database.CreateCommander())
			{
				Ridic = bbRIDIC.LoadByID(bbDBCommander, reppar.ID_RIDICI);
				RIDIC.Load(bbDBCommander, CAS_OD, CAS_DO, Ridic.ID_RIDICI, 0L);
			}
			LocalizeTemplate();
			UpdateReport();
		}

        public void UpdateReport()
        {
			Pages.ClearDocument();
			ObsahRow2.Clear();
			AddBlock(Strings.Reportheadline);
			rXXX.HeadService(this, AppInfo, LicenseInfo.MULTILICENSE);
			SetValue(Strings.Reportuser, Strings.Headlineout, AppInfo.Uzivatel.STR_UZIVATEL);
			// The UTC choice is read from REPParams each time, so a change made through the
			// Snapshotinitial click takes effect on the next rebuild.
			if (REPParams.GetParam(ReportID + Strings.UTCvarname) == Strings.UTCtrue)
			{
				_UTC = true;
				SetValue(Strings.Snapshotinitial, Strings.Headlineout, REPLNG.strUTCtime);
			}
			else
			{
				_UTC = false;
				SetValue(Strings.Snapshotinitial, Strings.Headlineout, REPLNG.strLOCALtime);
			}
			SetValue(Strings.Driversname, Strings.Headlineout, Ridic.STR_RIDIC);
			SetValue(Strings.Driverscardnumber, Strings.Headlineout, Ridic.CISLOKARTY);
			Fmt.SetReportInterval(this, CAS_OD, CAS_DO, _UTC);
			AddBlock(Strings.Reportfooter);
			rXXX.FootService(this, AppInfo);
			List<NormInterval> list;
			SetValue(Strings.Reportnumberofinsertpoints, Strings.Headlineout, REPSERVice.r026_GetNUM().ToString());
			//os cas
			list = new List<NormInterval>();
			// Every later source is merged onto this single whole-range NormOK interval, and rows
			// still coded NormOK at the end are drawn in red.
			list.Add(new NormInterval(CAS_OD, CAS_DO, Strings.NormOK));
			//CT
			List<NormInterval> sourceIntervals = new List<NormInterval>();
			foreach (bbDataIVImport bbDataIVImport in RIDIC.VycteniKaret.Items)
			{
				sourceIntervals.Add(new NormInterval(bbDataIVImport.CAS_OD, bbDataIVImport.CAS_DO, Strings.NormCT));
			}
			// Intervals are sorted before NIntervalPrepare, and the merge runs only when
			// preparation returns at least one interval; the vehicle, unknown and manual sources
			// follow the same pattern.
			sourceIntervals.Sort();
			List<NormInterval> cardIntervals = rXXX.NIntervalPrepare(CAS_OD, CAS_DO, sourceIntervals);
			if (cardIntervals.Count > 0)
			{
				list = rXXX.NIntervalMerge(CAS_OD, CAS_DO, list, cardIntervals);
			}
			//VU
			sourceIntervals.Clear();
			foreach (bbDigitachImportII bbDigitachImportII in RIDIC.VycteniVozidel)
			{
				sourceIntervals.Add(new NormInterval(bbDigitachImportII.DataRange.CAS_OD, bbDigitachImportII.DataRange.CAS_DO, Strings.NormVU));
			}
			sourceIntervals.Sort();
			List<NormInterval> vehicleIntervals = rXXX.NIntervalPrepare(CAS_OD, CAS_DO, sourceIntervals);
			if (vehicleIntervals.Count > 0)
			{
				list = rXXX.NIntervalMerge(CAS_OD, CAS_DO, list, vehicleIntervals);
			}
			//NEZNAMO
			sourceIntervals.Clear();
			// Unknown periods come from GetUNK, not from sourceIntervals.
			List<NormInterval> unknownIntervals = rXXX.NIntervalPrepare(CAS_OD, CAS_DO, rXXX.GetUNK(RIDIC, CAS_OD, CAS_DO));
			if (unknownIntervals.Count > 0)
			{
				list = rXXX.NIntervalMerge(CAS_OD, CAS_DO, list, unknownIntervals);
			}
			//RUCNI
			sourceIntervals.Clear();
			foreach (bbDataIVDatablockII bbDataIVDatablockII in RIDIC.DatablocksII.Kotoucky)
			{
				sourceIntervals.Add(new NormInterval(bbDataIVDatablockII.CAS_OD, bbDataIVDatablockII.CAS_DO, Strings.NormRUC));
			}
			List<NormInterval> manualIntervals = rXXX.NIntervalPrepare(CAS_OD, CAS_DO, sourceIntervals);
			if (manualIntervals.Count > 0)
			{
				list = rXXX.NIntervalMerge(CAS_OD, CAS_DO, list, manualIntervals);
			}
			//DOKLAD
			sourceIntervals.Clear();
			// Documents are read from the database on every rebuild, unlike the sources loaded in
			// MakeReport, so a document saved through AddManual shows in the next UpdateReport.
			using (bbDBCommander commander = AppInfo.Database.CreateCommander())
			{
				foreach (bbDOKLAD bbDOKLAD in bbDOKLAD.Load(commander, CAS_OD, CAS_DO, Ridic.ID_RIDICI, string.Empty, 0L, 0))
				{
					// Drops the three excluded types and any document not overlapping the range.
					// The test is strict: with a range starting at 10:00, a document from 08:00 to
					// 10:00 fails CAS_DO > CAS_OD and is dropped.
					if (bbDOKLAD.TYP != Strings.TYP_INFORMACE && bbDOKLAD.TYP != Strings.TYP_VLOZIT && bbDOKLAD.TYP != Strings.TYP_ZMENIT_STAV && bbDOKLAD.CAS_OD < CAS_DO && bbDOKLAD.CAS_DO > CAS_OD)
					{
						sourceIntervals.Add(new NormInterval(bbDOKLAD.CAS_OD, bbDOKLAD.CAS_DO, Strings.Manualcomments + bbDOKLAD.TYP));
					}
				}
			}
			// Each document is merged by its own NIntervalMerge call, without the prepare step
			// used for the other sources.
			foreach (NormInterval normInterval in sourceIntervals)
			{
				list = rXXX.NIntervalMerge(CAS_OD, CAS_DO, list, new List<NormInterval>
				{
					normInterval
				});
			}
			foreach (NormInterval normInterval in list)
			{
				sbTypEPodrobne1.Clear();
				sbTypEPodrobne2.Clear();
				AddBlock(Strings.Reportacknowledgeinterval);
				SetValue(Strings.Snapshotfrom, Strings.Headlineout, rXXX.DateFinal(normInterval.CAS_OD, _UTC).ToString());
				SetValue(Strings.Snapshotto, Strings.Headlineout, rXXX.DateFinal(normInterval.CAS_DO, _UTC).ToString());
				// Length is the TimeSpan text of the interval; 08:00 to 10:30 gives 02:30:00.
				SetValue(Strings.Reportrowlength, Strings.Headlineout, (normInterval.CAS_DO - normInterval.CAS_OD).ToString());
				PrepareSTR(normInterval.NormKod);
				SetValue(Strings.Manualcomment, Strings.Headlineout, sbTypEPodrobne2.ToString());
				SetValue(Strings.Reportruletype, Strings.Headlineout, sbTypEPodrobne1.ToString());
				// NormCardInserted rows get brown text and a white-on-black rule-type cell showing
				// REPLNG.vlozitdoklad, with the interval bounds in its tooltip.
				if (normInterval.NormKod == Strings.NormCardInserted)
				{
					SetValue(Strings.Snapshotfrom, Strings.HeadlineoutColor, Color.SaddleBrown);
					SetValue(Strings.Snapshotto, Strings.HeadlineoutColor, Color.SaddleBrown);
					SetValue(Strings.Reportrowlength, Strings.HeadlineoutColor, Color.SaddleBrown);
					SetValue(Strings.Manualcomment, Strings.HeadlineoutColor, Color.SaddleBrown);
					SetValue(Strings.Reportruletype, Strings.Headlineout, REPLNG.vlozitdoklad);
					SetValue(Strings.Reportruletype, Strings.Headlinebold, true);
					SetValue(Strings.Reportruletype, Strings.HeadlineoutColor, Color.White);
					SetValue(Strings.Reportruletype, Strings.Headlineoutbackcolor, Color.Black);
					SetValue(Strings.Reportruletype, Strings.Headlineouttoolstriptext, normInterval.CAS_OD.ToString(Strings.DateTimeFormat) + Strings.AddNewManualComment + normInterval.CAS_DO.ToString(Strings.DateTimeFormat));
				}
				if (normInterval.NormKod == Strings.NormOK)
				{
					SetValue(Strings.Snapshotfrom, Strings.HeadlineoutColor, Color.Red);
					SetValue(Strings.Snapshotto, Strings.HeadlineoutColor, Color.Red);
					SetValue(Strings.Reportrowlength, Strings.HeadlineoutColor, Color.Red);
					SetValue(Strings.Manualcomment, Strings.HeadlineoutColor, Color.Red);
				}
			}
		}

		/// <summary>
		/// Splits the code at Strings.Vlozka. A part starting with 'A' loses its first two
		/// characters and is named by bbDOKLAD.TYP_STR_KOD into the rule-type buffer. Any other
		/// part goes through TransfINT into the comment buffer. Entries in each buffer are joined
		/// with Strings.NormSeparator.
		/// </summary>
		public void PrepareSTR(string kod)
		{
			foreach (string text in r9XX.STR_LIST(kod, Strings.Vlozka))
			{
				if (text[0] == 'A')
				{
					if (sbTypEPodrobne1.Length > 0)
					{
						sbTypEPodrobne1.Append(Strings.NormSeparator + bbDOKLAD.TYP_STR_KOD(text.Substring(2)));
					}
					else
					{
						sbTypEPodrobne1.Append(bbDOKLAD.TYP_STR_KOD(text.Substring(2)));
					}
				}
				else if (sbTypEPodrobne2.Length > 0)
				{
					sbTypEPodrobne2.Append(Strings.NormSeparator + TransfINT(text));
				}
				else
				{
					sbTypEPodrobne2.Append(TransfINT(text));
				}
			}
		}

		/// <summary>
		/// Maps each known source code to its localized description; any other string comes back
		/// unchanged.
		/// </summary>
		private string TransfINT(string c)
		{
			if (c == Strings.NormOK)
			{
				return REPLNG.r941_zadnadata;
			}
			if (c == Strings.NormCT)
			{
				return REPLNG.r941_kartaridice;
			}
			if (c == Strings.NormVU)
			{
				return REPLNG.r941_datazvozidla;
			}
			if (c == Strings.NormCardInserted)
			{
				return REPLNG.r941_doba_neznama;
			}
			if (c == Strings.NormRUC)
			{
				return REPLNG.r941_kolecko;
			}
			if (c == Strings.ADOKLAD)
			{
				return REPLNG.r941_doklad;
			}
			return c;
		}

		public override Image GetImage(string name)
		{
			if (name == Strings.ItemBackground)
			{
				return Resources.logo;
			}
			return null;
		}

		/// <summary>
		/// Opens the document dialog for the interval taken from the clicked item's LockID and
		/// fills the chosen document for the driver. It inserts the document only when the user has
		/// edit rights and no matching document exists; each refusal shows a message instead. After
		/// an insert, REPSERVice settings decide whether a confirmation appears and whether the
		/// document is previewed as an r100Doklad report.
		/// </summary>
		private void AddManual(bbReportItem docl)
		{
			using (frmREPSelect frmREPSelect = new frmREPSelect(AppInfo, Strings.r026_OpenChoice, ReportTools.MakeDateFromId(docl.LockID), ReportTools.MakeDateToFromId(docl.LockID), Ridic))
			{
				if (frmREPSelect.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					bbDOKLAD bbDOKLAD = frmREPSelect.doklad;
					bbDOKLAD = ReportHelper.FillDocument(AppInfo, bbDOKLAD, Ridic);
                    using (bbDBCommander bbDBCommander = AppInfo.Database.CreateCommander())
                    {
                        if (bbPRAVA.PravoEditaceDokladu(AppInfo))
						{
							if (bbDOKLAD.AllreadyExists(bbDBCommander) == null)
							{
								bbDBCommander.Insert(bbDOKLAD, bbDBUpdateMode.MarkDatChange);
								if (REPSERVice.PostActionOpenMsgWindow())
								{
									TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.dokladinsert, r100DokladLNG.OK, null);
								}
								if (!REPSERVice.PostActionMakeReport())
								{
									return;
								}
								r100Doklad report = new r100Doklad(AppInfo, bbDOKLAD);
								using (frmbbReportPreview frmbbReportPreview = new frmbbReportPreview(report, bbStorage.TemporaryCSVFile))
								{
									frmbbReportPreview.ShowDialog();
									return;
								}
							}
							TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.dokladexist + Strings.Errordelimiter + Ridic.STR_RIDIC, r100DokladLNG.OK, null);
							return;
						}
						TG_MESSAGE.Show(r100DokladLNG.informace, r100DokladLNG.prava, r100DokladLNG.OK, null);
					}
				}
			}
		}

		/// <summary>
		/// Each handler is checked in turn; after any click the report is rebuilt, unless FirstTime
		/// was true, in which case only the flag is reset.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == Strings.companyname)
			{
				rXXX.XText(AppInfo, item.Name);
			}
			if (item.Name == Strings.Snapshotinitial)
			{
				r9XX.XComboUTC(AppInfo, ReportID);
			}
			if (item.Name == Strings.Reportshowoneline)
			{
				rXXX.XSet(new string[]
				{
					Strings.REPmenuShow1line
				}, ref FirstTime);
			}
			if (item.Name == Strings.Reportdescription)
			{
				rXXX.XSet(AppInfo, Strings.REPmenushowspeedsKEY, ref FirstTime);
			}
			if (item.Name == Strings.Reportruletype)
			{
				AddManual(item);
			}
			if (!FirstTime)
			{
				UpdateReport();
				return;
			}
			FirstTime = false;
		}
	}
}
