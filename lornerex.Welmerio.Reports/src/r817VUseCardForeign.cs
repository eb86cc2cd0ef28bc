/*
 * Builds a report of the driver cards found in the control's vehicles whose numbers are not among
 * the control's registered drivers, with one row per card insertion. MakeReport loads the user,
 * the vehicles and the registered drivers, keeps the drivers' card numbers as a sorted list, runs
 * the one-time first-start step, then loads the template and calls UpdateReport. DoUpdateReport
 * clears the previous results, fills the header, scans each vehicle's card records over one shared
 * database commander and writes the collected intervals as rows. GetImage supplies the logo
 * picture for the template.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using lornerex.Libs;
using lornerex.Libs.Report;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Reports
{
	public partial class r817VUseCardForeign : milaBexReport
	{

		private bbKONTROLA m_Kontrola = null;
		private bbDBAppInfo m_Info = null;
		private bbKONTROLAUZIVATEL m_User = null;
		private bbKONTROLARIDICI[] m_ControlledDrivers = null;
		private object[] m_Vozidla = null;
		private bool m_DataReload = false;
		private bool m_DriversRefresh;
		private bool m_DriversLoaded2;
		private TG_WAIT m_Wait = new TG_WAIT();

		/// <summary>
		/// Card numbers of the control's registered drivers, sorted in MakeReport so DoUpdateReport
		/// can look them up with BinarySearch.
		/// </summary>
		private List<string> m_CardNumbers = new List<string>();

		private string m_DriverCard = string.Empty;
		private List<NormInterval> m_NormIntervals = new List<NormInterval>();
		/// <summary>
		/// Every card record judged foreign in the latest run; it is cleared at the start of each
		/// DoUpdateReport.
		/// </summary>
		private List<bbDigitachKartaVeVozidle> m_ForeignDriverCards = new List<bbDigitachKartaVeVozidle>();
		private string m_DriversCondition = string.Empty;
		private string m_GroupLookingFor = string.Empty;
		private DateTime m_CardDate = DateTime.MinValue;

		public r817VUseCardForeign()
		{

		}
		public r817VUseCardForeign(bbLng lng)
		{
			InitializeComponentLng();
		}
		private void InitializeComponentLng()
		{
			this.Template = bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Reports.Properties.Report.r817VUseCardForeign);
			this.Template.Localize(this.GetType(), null);
		}

		//BASIC
		public override string ReportID { get { return Application.k.r817(); } }
		public override string ReportName { get { return REPLNG.r817VUseCardForeign; } }
		public override string ReportDescription { get { return string.Empty; } }

		public override milaBexReportGroupInfo ReportGroup { get { return new grpKontrolaVsechVozidel(); } }
		public override string[] WorkGroups { get { return new string[] { Application.k.o() }; } }

		public override Image ReportIcon { get { return lornerex.Welmerio.Reports.Properties.Resources.folder_export; } }

		public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola }; } }


		//### MakeReport ###
		public override void MakeReport(milaBexReportParams reportparams)
		{
			// reportparams is dereferenced without a check, so it must not be null here.
			this.m_Info = reportparams.Info;
			this.m_Kontrola = reportparams.Kontrola;

			if (this.m_Kontrola == null)
				return;


			using (bbDBCommander dbc = m_Info.Database.CreateCommander())
			{
				m_User = r9XX.LoadUser(dbc, m_Kontrola);
				this.m_Vozidla = bbKONTROLAVOZIDLA.Load(dbc, m_Kontrola.ID_KONTROLA);

				m_ControlledDrivers = bbKONTROLARIDICI.Load(dbc, m_Kontrola.ID_KONTROLA);
				m_CardNumbers.Clear();

				foreach(bbKONTROLARIDICI controlleddriver in m_ControlledDrivers)
				{
					m_CardNumbers.Add(controlleddriver.CISLOKARTY);
				}
				// BinarySearch gives correct results only on a list sorted with the same default
				// string comparer, so this sort must follow every change to the list. Example:
				// registered numbers B2 and A1 become A1, B2; searching C3 returns a negative
				// value, and that card counts as foreign.
				m_CardNumbers.Sort();

				if (m_Kontrola.Params.GetString(ReportID + Application.k.первыйЗапуск()) == string.Empty)
				{
					r9XX.FirstInitText(m_Info, m_Kontrola, m_User, new string[] {Application.k.данныеАвтотранспорта()
							, Application.k.приготовлен()}, ref m_DataReload);
					this.m_Kontrola.Params.SetString(ReportID + Application.k.первыйЗапуск(), Application.k.при());
				}
			}

			this.InitializeComponentLng();
			this.UpdateReport();
		}
		//### UpdateReport ###
		public void UpdateReport()
		{
			try
			{
				this.DoUpdateReport();
			}
			finally
			{
				m_Wait.Hide();
			}
		}


		//### DoUpdateReport ###
		public void DoUpdateReport()
		{
			// Clearing both lists lets UpdateReport run again without carrying over rows from an
			// earlier run.
			this.Pages.ClearDocument();
			m_ForeignDriverCards.Clear();
			m_NormIntervals.Clear();
			// m_DataReload is passed by ref, so this call can change it as well as m_User.
			if (this.m_DataReload)
				r9XX.UpdateUser(m_Info, ref m_User, ref m_DataReload);
			// Cancellation is enabled before the vehicle loop, which checks STORNO.
			m_Wait.StornoEnable();
			this.AddBlock(Application.k.разделПаспорт());
			r9XX.SetValue(this, this.m_User, Application.k.приготовлен());
			this.SetValue(Application.k.зачетныйНомер(), Application.k.без(), this.m_Kontrola.CJ);

			r9XX.UserSet(this, m_User);
			this.SetValue(Application.k.название(), Application.k.без(), this.m_Kontrola.FRM_NAZEV);

			this.AddBlock(Application.k.собирания());
			rXXX.FootService(this, this.m_Info);

			// One commander serves the loads for all vehicles.
			using (bbDBCommander dbc = m_Info.Database.CreateCommander())
			{
				int i = 0;
				foreach (bbKONTROLAVOZIDLA vozidlo in m_Vozidla)
				{
					m_Wait.Log(vozidlo.SPZ, 0, m_Vozidla.Length, i++);
					// Rows are written only after the loop, so cancelling leaves just the header.
					if (this.m_Wait.STORNO)
						return;
					DateTime d_od = new DateTime();
					DateTime d_do = new DateTime();

					// Vehicle dates up to 1 January 1900, including an unset DateTime, fall back
					// to the control's range.
					if (vozidlo.CAS_OD > new DateTime(1900, 1, 1))
						d_od = vozidlo.CAS_OD;
					else
						d_od = m_Kontrola.CAS_OD;

					if (vozidlo.CAS_DO > new DateTime(1900, 1, 1))
						d_do = vozidlo.CAS_DO;
					else
						d_do = m_Kontrola.CAS_DO;

					bbDataIVVozidlo IVVozidlo = new bbDataIVVozidlo();
					IVVozidlo.Load(dbc, d_od, d_do, vozidlo.ID_VOZIDLA, m_Kontrola.ID_KONTROLA, false);

					foreach (bbDigitachImportII vozidloimportII in IVVozidlo.VycteniVozidel)
					{
						foreach (bbDigitachKartaVeVozidle kartaveozidle in vozidloimportII.Ridici.KartyVeVozidle)
						{
							// A negative BinarySearch result means the card number text is not
							// among the registered drivers. Duplicates are not filtered, so a card
							// inserted several times yields one row per insertion.
							if (m_CardNumbers.BinarySearch(kartaveozidle.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString()) < 0)
							{
								m_ForeignDriverCards.Add(kartaveozidle);
								// Each interval takes the insertion and withdrawal times, the
								// plate of the vehicle in the import, the card's driver
								// identification and the driver name recorded with the card.
								m_NormIntervals.Add(new NormInterval(kartaveozidle.IWRecord.CardInsertionTime.Value,
								kartaveozidle.IWRecord.CardWithdrawalTime.Value, vozidloimportII.Vozidlo.DBVozidlo.SPZ,
								kartaveozidle.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.DriverIdentification,
								kartaveozidle.Ridic.DBRidic.STR_RIDIC)
								);
							}
						}
					}
				}
			}

			// Rows follow discovery order (vehicle, then import, then card record) because this
			// list is never sorted.
			foreach (NormInterval normInterval in m_NormIntervals)
			{
				this.AddBlock(Application.k.разделСтроки());
				this.SetValue(Application.k.номерКарты(), Application.k.без(), normInterval.NormKod);
				this.SetValue(Application.k.имяВодителя(), Application.k.без(), normInterval.Note);
				this.SetValue(Application.k.день(), Application.k.без(), normInterval.CAS_OD.ToLocalTime().ToString());
				this.SetValue(Application.k.делиСя(), Application.k.без(), normInterval.CAS_DO.ToLocalTime().ToString());
				this.SetValue(Application.k.нормаМатериала(), Application.k.без(), normInterval.GROUP);
			}

		}

		//### GetImage ### 
		public override Image GetImage(string name)
		{
			// Only the logo key yields an image; every other name returns null.
			if (name == Application.k.логотип())
			{
				return lornerex.Welmerio.Reports.Properties.Resources.FaceWorkRed;
			}
			return null;
		}
	}
}
