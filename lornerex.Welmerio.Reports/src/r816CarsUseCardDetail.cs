/*
 * Builds a report of the intervals during which one driver card, matched by its card number text,
 * was inserted in the vehicles of a control. MakeReport takes Info and Kontrola from the
 * parameters when they are given, loads the user and the control's vehicles, runs a one-time
 * first-start step keyed by ReportID, then loads the template and calls UpdateReport.
 * DoUpdateReport fills the header block, scans each vehicle's card records for the card, gathers
 * the intervals into m_NormIntervals and writes one row block per interval. m_Wait shows progress
 * and allows cancellation, and UpdateReport hides it once the build ends.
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
	public partial class r816CarsUseCardDetail : milaBexReport
	{
		/// <summary>
		/// Never assigned in the shown code, so the driver-card constructor passes null to
		/// MakeReport.
		/// </summary>
		private milaBexReportParams m_Params = null;
		private bbKONTROLA m_Kontrola = null;
		private bbDBAppInfo m_Info = null;
		private bbKONTROLAUZIVATEL m_User = null;
		/// <summary>
		/// Filled from the constructor's cars argument, then replaced by the vehicles MakeReport
		/// loads for the control.
		/// </summary>
		private object[] m_Vozidla = null;
		private object[] m_Ridici = null;
		private bool m_DataReload = false;
		private string m_DriverCard = string.Empty;
		/// <summary>
		/// Intervals found for the card across all vehicles; DoUpdateReport adds to it and re-sorts
		/// it.
		/// </summary>
		private List<NormInterval> m_NormIntervals = new List<NormInterval>();

		private TG_WAIT m_Wait = new TG_WAIT();

		public r816CarsUseCardDetail()
		{

		}
		/// <summary>
		/// Sets the fields directly and builds the report at once; because m_Params is null,
		/// MakeReport keeps this m_Info and m_Kontrola.
		/// </summary>
		public r816CarsUseCardDetail(string drivercard, bbKONTROLA kontrola, bbDBAppInfo info, bbKONTROLAUZIVATEL user, object[] cars)
		{
			m_Kontrola = kontrola;
			m_Info = info;
			m_User = user;

			m_Vozidla = cars;
			m_DriverCard = drivercard;
			MakeReport(m_Params);
		}
		public r816CarsUseCardDetail(bbLng lng)
		{
			InitializeComponentLng();
		}
		private void InitializeComponentLng()
		{
			this.Template = bbReportItemDocument.LoadFromResource(lornerex.Welmerio.Reports.Properties.Report.r816CarsUseCardDetail);
			this.Template.Localize(this.GetType(), null);
		}

		//BASIC
		public override string ReportID { get { return Application.k.r816(); } }
		public override string ReportName { get { return REPLNG.r816CarsUseCardDetail; } }
		public override string ReportDescription { get { return string.Empty; } }

		public override milaBexReportGroupInfo ReportGroup { get { return new grpKontrolaVsechVozidel(); } }
		public override string[] WorkGroups { get { return new string[] { Application.k.a() }; } }

		public override Image ReportIcon { get { return lornerex.Welmerio.Reports.Properties.Resources.folder_export; } }

		public override milaBexReportParams.ReportParamType[] RequiredParams { get { return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Kontrola }; } }


		//### MakeReport ###
		public override void MakeReport(milaBexReportParams reportparams)
		{
			// The constructor with a driver card sets the fields itself and passes no parameters.
			if (reportparams != null)
			{
				this.m_Info = reportparams.Info;
				this.m_Kontrola = reportparams.Kontrola;
			}
			// Covers the parameterless constructor path and parameters without a control: nothing
			// is loaded or drawn.
			if (this.m_Kontrola == null)
				return;

			using (bbDBCommander dbc = m_Info.Database.CreateCommander())
			{
				m_User = r9XX.LoadUser(dbc, m_Kontrola);
				this.m_Vozidla = bbKONTROLAVOZIDLA.Load(dbc, m_Kontrola.ID_KONTROLA);

				// An empty stored value under ReportID plus the key means the first-start step has
				// not run for this control; storing a value afterwards makes it run only once.
				if (m_Kontrola.Params.GetString(ReportID + Application.k.первыйЗапуск()) == string.Empty)
				{
					r9XX.FirstInitText(m_Info, m_Kontrola, m_User, new string[] {Application.k.данныеАвтотранспорта()
							, Application.k.приготовлен()}, ref m_DataReload);
					this.m_Kontrola.Params.SetString(ReportID + Application.k.первыйЗапуск(), Application.k.при());
				}
			}

			// The template is loaded only after the data, so an early return above leaves no
			// template.
			this.InitializeComponentLng();
			this.UpdateReport();
		}
		//### UpdateReport ###
		public void UpdateReport()
		{
			// The finally block hides the wait window whether the build completes, is cancelled or
			// throws.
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
			this.Pages.ClearDocument();
			this.AddBlock(Application.k.разделПаспорт());

			r9XX.UserSet(this, m_User);
			r9XX.SetValue(this, m_User, Application.k.приготовлен());
			this.SetValue(Application.k.зачетныйНомер(), Application.k.без(), this.m_Kontrola.CJ);

			r9XX.UserSet(this, m_User);
			this.SetValue(Application.k.название(), Application.k.без(), this.m_Kontrola.FRM_NAZEV);
			this.SetValue(Application.k.номерКарты(), Application.k.без(), this.m_DriverCard);
			this.AddBlock(Application.k.собирания());
			r9XX.FootService(this);

			int i = 0;

			// Each vehicle gets its own date range and database commander, and progress is logged
			// as i of the vehicle count before the vehicle is read.
			foreach (bbKONTROLAVOZIDLA vozidlo in m_Vozidla)
			{
				m_Wait.Log(vozidlo.SPZ, 0, m_Vozidla.Length, i++);
				// On cancellation the method returns with the header written but no interval rows.
				if (this.m_Wait.STORNO)
					return;

				DateTime d_od = new DateTime();
				DateTime d_do = new DateTime();

				// A vehicle date counts only when it is later than 1 January 1900; an unset
				// DateTime (year 1) falls back to the control's range, so a vehicle with CAS_OD
				// unset but CAS_DO set mixes both sources.
				if (vozidlo.CAS_OD > new DateTime(1900, 1, 1))
					d_od = vozidlo.CAS_OD;
				else
					d_od = m_Kontrola.CAS_OD;

				if (vozidlo.CAS_DO > new DateTime(1900, 1, 1))
					d_do = vozidlo.CAS_DO;
				else
					d_do = m_Kontrola.CAS_DO;

				using (bbDBCommander dbc = m_Info.Database.CreateCommander())
				{
					bbDataIVVozidlo IVVozidlo = new bbDataIVVozidlo();
					IVVozidlo.Load(dbc, d_od, d_do, vozidlo.ID_VOZIDLA, m_Kontrola.ID_KONTROLA, false);

					foreach (bbDigitachImportII vozidloimportII in IVVozidlo.VycteniVozidel)
					{
						foreach (bbDigitachKartaVeVozidle kartaveozidle in vozidloimportII.Ridici.KartyVeVozidle)
						{
							// The comparison is on the card number's ToString text, so
							// m_DriverCard must match that exact format.
							if (kartaveozidle.IWRecord.FullCardNumberAndGeneration.FullCardNumber.CardNumber.ToString() == m_DriverCard)
							{
								// Written on every match, so the name from the last matching
								// record is the one shown.
								this.SetValue(Application.k.разделПаспорт(), Application.k.имяВодителя(), Application.k.без(), kartaveozidle.Ridic.DBRidic.STR_RIDIC);

								NormInterval nI = new NormInterval(kartaveozidle.IWRecord.CardInsertionTime.Value,
									kartaveozidle.IWRecord.CardWithdrawalTime.Value, IVVozidlo.Vozidlo.SPZ);

								// Skips an interval when the predicate from rXXX.ExistsNI matches
								// an entry already in the list; the matching rule is set there.
								if (!m_NormIntervals.Exists(rXXX.ExistsNI(nI)))
									m_NormIntervals.Add(nI);
							}
						}
					}
					// Sorting after each vehicle keeps the list in NormInterval's own order before
					// any rows are written.
					m_NormIntervals.Sort();
				}
			}
			// One row block per interval; the times are converted to local time and formatted with
			// the current culture's default.
			foreach (NormInterval normInterval in m_NormIntervals)
			{
				this.AddBlock(Application.k.разделСтроки());
				this.SetValue(Application.k.день(), Application.k.без(), normInterval.CAS_OD.ToLocalTime().ToString());
				this.SetValue(Application.k.делиСя(), Application.k.без(), normInterval.CAS_DO.ToLocalTime().ToString());
				this.SetValue(Application.k.нормаМатериала(), Application.k.без(), normInterval.NormKod);
			}

			return;

		}

	}
}
