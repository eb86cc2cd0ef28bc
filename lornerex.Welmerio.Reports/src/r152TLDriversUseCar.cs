/*
 * Builds a report that lists each printable driver from the supplied data set, with the vehicles
 * whose use overlaps the chosen interval, their start and end times, odometer readings and
 * distance. MakeReport stores the app info, interval and driver data in fields, loads the template
 * and calls UpdateReport. UpdateReport clears the pages and rebuilds the whole document from those
 * fields. ActiveItemClicked edits a setting and calls UpdateReport again, so MakeReport must have
 * run first to set CBO and the data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using lornerex.Libs.License;
using lornerex.Libs.Report;
using lornerex.Welmerio.AetrIII.Core;
using lornerex.Welmerio.AetrIII.Libs;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.App;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// Reports  -> Drivers
	///  
	/// </summary>
	public class r152TLDriversUseCar : milaBexReport
	{
		public r152TLDriversUseCar() { }
		/// <summary>
		/// Only this overload loads the template here; the parameterless one leaves that to
		/// MakeReport.
		/// </summary>
		public r152TLDriversUseCar(bbLng lng) { this.InicializeComponents(); }

		private lornerex.Welmerio.Bussiness.bbDBAppInfo CBO;
		private bool OLD_shiftpression = false;
		private TG_WAIT wait = new TG_WAIT();
		/// <summary>
		/// Set from the stored UTC option in UpdateReport and passed to DateFinal and
		/// SetReportInterval, so the overlap test and every printed time use the same conversion.
		/// </summary>
		private bool localTime = false;

		private DateTime dateFrom = DateTime.Today;
		private DateTime dateTo = DateTime.Today;
		private bbDataIV DRV = new bbDataIV();
		/// <summary>
		/// Shared buffer: cleared at the start of each driver and filled with that driver's
		/// overlapping vehicles before any vehicle row is printed.
		/// </summary>
		private List<AetrVehicle> selectedVehicles = new List<AetrVehicle>();
		private void InicializeComponents()
		{
			this.Template = lornerex.Libs.Report.bbReportItemDocument.LoadFromResource(p74_report_149_header.ResourceManager);
			this.Template.Localize(this.GetType());                   // lokalizovat vse co je tam v  { }
		}

		// ID reportu
		public override string ReportID { get { return (string)REPLNG.r152TLDriversUseCar; } }

		// Jmeno reportu
		public override string ReportName { get { return (string)REPLNG.r028DriverUseCar; } }

		// Popis reportu
		public override string ReportDescription { get { return string.Empty; } }

		// Skupina reportu
		public override milaBexReportGroupInfo ReportGroup { get { return new grpDrivers(); } }

		// Pracovni skupiny 
		public override string[] WorkGroups { get { return new string[] { (string)REPLNG.WKG_ADMINS }; } }

		// Ikona reportu
		public override Image ReportIcon { get { return p75_report_149_image.r152TLDriversUseCar; } }

		// Potrebne parametry
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[]
							{
					milaBexReportParams.ReportParamType.AppInfo,
					milaBexReportParams.ReportParamType.Interval,
					milaBexReportParams.ReportParamType.DATA
							};
			}
		}

		// Vyxtupni body reportu
		public override void MakeReport(milaBexReportParams reportparams)
		{
			CBO = reportparams.Info;                                                // Load params
			dateFrom = reportparams.CAS_OD;
			dateTo = reportparams.CAS_DO;
			DRV = reportparams.DATA;

			this.InicializeComponents();                                            // Load components

			UpdateReport();
		}

		// aktualizace reportu
		public void UpdateReport()
		{
			wait.StornoEnable();
			Pages.ClearDocument();

			AddBlock(REPLNM.Header);                                                // Header
			rXXX.HeadService(this, CBO, LicenseInfo.MULTILICENSE);

			SetValue(REPLNM.informer, REPLNM.strValue, CBO.Uzivatel.STR_UZIVATEL);  // date insert

			// The option is stored under the report ID plus the UTC suffix; only the exact
			// chk_checked value selects the first branch.
			string intval = REPParams.GetParam(ReportID + REPLNM.UTC);
			if (intval == REPLNM.chk_checked)
			{
				localTime = true;
				SetValue(REPLNM.sign, REPLNM.strValue, (string)REPLNG.strUTCtime);
			}
			else
			{
				localTime = false;
				SetValue(REPLNM.sign, REPLNM.strValue, (string)REPLNG.strLOCALtime);
			}

			Fmt.SetReportInterval(this, dateFrom, dateTo, localTime);       // Interval

			rXXX.FootService(this, CBO);                                    // insert bottom

			// A missing data set and a data set without drivers both end with a single NoDrver
			// block, placed after the header and footer are already set.
			if (DRV == null)
			{
				AddBlock(REPLNM.NoDrver);
				return;
			}
			if (DRV.Ridici.Count == 0)
			{
				AddBlock(REPLNM.NoDrver);
				return;
			}

			foreach (bbDataIVRidic i in DRV.Ridici)
			{
				// Drivers not marked Printable add nothing, not even a name block.
				if (i.Printable)
				{
					selectedVehicles.Clear();                                               // inic

					AddBlock(REPLNM.DriverName);                                            // -------------------- driver
					SetValue(REPLNM.DriverName, REPLNM.strValue, i.Ridic.STR_RIDIC);
					SetValue(REPLNM.DriverCARDNO, REPLNM.strValue, i.Ridic.CISLOKARTY);
					SetValue(REPLNM.DriverBORN, REPLNM.strValue, i.Ridic.DATNAROZ.ToShortDateString());

					foreach (AetrVehicle item in i.Aetr.Vozidla)
					{
						// Keeps a vehicle only if its use starts before the interval end and ends
						// after the interval start, both converted by DateFinal; touching ends do
						// not count, e.g. a use ending at 10:00 against an interval starting at
						// 10:00 is dropped.
						if (rXXX.DateFinal(item.CAS_OD, localTime) < rXXX.DateFinal(dateTo, localTime)
							&& rXXX.DateFinal(item.CAS_DO, localTime) > rXXX.DateFinal(dateFrom, localTime))
						{
							selectedVehicles.Add(item);
						}
					}
					if (selectedVehicles.Count > 0)
					{
						AddBlock(REPLNM.VEHICLES);
						foreach (AetrVehicle item in selectedVehicles)
						{
							AddBlock(REPLNM.BlkVehicle);                                            // --------------------- vozidlo
							SetValue(REPLNM.DATESTART, REPLNM.strValue, rXXX.DateFinal(item.CAS_OD, localTime).ToString());
							SetValue(REPLNM.DATEEND, REPLNM.strValue, rXXX.DateFinal(item.CAS_DO, localTime).ToString());

							SetValue(REPLNM.TachometerOd, REPLNM.strValue, item.TACHOSTART.ToString());
							SetValue(REPLNM.TachometerDo, REPLNM.strValue, item.TACHOEND.ToString());
							// Distance is printed only with a start reading above -1 and an end
							// reading above zero, e.g. 1200 and 1350 print 150 followed by the km
							// label; otherwise the nomarker text is shown.
							if (item.TACHOSTART > -1 && item.TACHOEND > 0)
							{
								SetValue(REPLNM.TachometerVzdalenost, REPLNM.strValue,
									(item.TACHOEND - item.TACHOSTART).ToString() + REPLNM.mis + (string)REPLNG.km);
							}
							else
							{
								SetValue(REPLNM.TachometerVzdalenost, REPLNM.strValue, REPLNM.nomarker);
							}

							SetValue(REPLNM.VehicleName, REPLNM.strValue, item.RZ);

						}
					}
					else
					{
						// A printable driver with no overlapping vehicle gets the NoDrver block
						// under the name block.
						AddBlock(REPLNM.NoDrver);
					}

				}
			}
		}

		// Geter image 
		public override Image GetImage(string name)
		{
			if (name == REPLNM.prt_pic) return p75_report_149_image.prt_pic;
			return null;
		}

		// active click
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == REPLNM.head_pic) rXXX.XText(CBO, item.Name);           // Insert text
			if (item.Name == REPLNM.sign) r9XX.XComboUTC(CBO, ReportID);            // UTC time

			// molzni zmenu parametru
			if (!OLD_shiftpression)
			{
				// A false flag rebuilds the whole report so the edited header text or UTC choice
				// shows; a set flag skips one rebuild and is reset.
				this.UpdateReport();
			}
			else
			{
				OLD_shiftpression = false;
			}
		}
	} // class
} // mm
