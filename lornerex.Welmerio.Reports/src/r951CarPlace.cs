/*
 * Builds two printable reports from a resource template. The first lists per-shift entries (time,
 * driver, type, state, region, odometer) taken from downloaded vehicle data. The second lists the
 * vehicles a driver used within the control interval, with odometer distance. Each report's
 * MakeReport stores the parameters, loads the user record, marks first-time text setup in the
 * control's Params, reloads the template and calls UpdateReport. UpdateReport clears the document
 * and rebuilds it from the stored fields, and ActiveItemClicked calls it again after every click.
 * VehiclesUsed is an interval record ordered by start time, and the two IComparer classes order
 * card records by calendar day.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.Reports
{
	/// <summary>
	/// Report that turns each downloaded vehicle's shift entries into one row, collected in
	/// _workPeriods between the conversion and writing steps of UpdateReport.
	/// </summary>
	public class r951CarPlace : milaBexReport
	{
		#region Variables

		/// <summary>
		/// Opens the commander in MakeReport and is passed on to the footer and text-editing
		/// helpers.
		/// </summary>
		private bbDBAppInfo data;
		private bbKONTROLA kontrola;
		private bbKONTROLAVOZIDLA kontrola_vozidla;
		private bbDataIVVozidlo data_vozidlo;
		private bbKONTROLAUZIVATEL user_kontrola;

		/// <summary>
		/// Changed by ref in FirstInitText and the click handlers; when true, UpdateReport reloads
		/// user_kontrola before drawing.
		/// </summary>
		private bool first_read_text;
		/// <summary>
		/// Recomputed on every UpdateReport from the stored parameter and passed to DateFinal and
		/// SetReportInterval, so all printed times follow the same mode.
		/// </summary>
		private bool blnUTC;
		/// <summary>
		/// Starts false and is flipped by clicking lx9; when true, entries outside the control
		/// interval are also listed, greyed out.
		/// </summary>
		private bool allTags;

		List<string> _printArray = new List<string>();
		/// <summary>
		/// Cleared at the start of every UpdateReport so repeated clicks do not pile up rows from
		/// earlier runs.
		/// </summary>
		List<WorkPeriod> _workPeriods = new List<WorkPeriod>(); 

		#endregion

		#region Constructors

		public r951CarPlace()
		{
		}

		/// <summary>
		/// Loads the template at once, while the parameterless constructor leaves Template unset
		/// until MakeReport calls Init.
		/// </summary>
		public r951CarPlace(bbLng lng)
		{
			this.Init();
		}

		/// <summary>
		/// Reloads the template from the resource and localizes it for this type, so each call
		/// starts from an empty document layout.
		/// </summary>
		private void Init()
		{
			this.Template = bbReportItemDocument.LoadFromResource(bbResReport.CarPlace());
			this.Template.Localize(this.GetType(), null);
		}

		public override string ReportID
		{
			get
			{
				return r959.r951;
			}
		}

		public override string ReportName
		{
			get
			{
				return REPLNG.r943;
			}
		}

		public override string ReportDescription
		{
			get
			{
				return r950.r9511;
			}
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get
			{
				return new grpVUData();
			}
		}

		public override string[] WorkGroups
		{
			get
			{
				return new string[] { r950.rvu1 };
			}
		}

		public override Image ReportIcon
		{
			get
			{
				return Resources.bbResBmp._bbRS1();
			}
		}

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[]{ 		milaBexReportParams.ReportParamType.AppInfo, 
																		milaBexReportParams.ReportParamType.Kontrola, 
																		milaBexReportParams.ReportParamType.KontrolaVozidla,
																		milaBexReportParams.ReportParamType.DataVozidlo};
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Order matters here: the parameter fields must be set before the commander work and
		/// before UpdateReport, which reads all of them.
		/// </summary>
		public override void MakeReport(milaBexReportParams reppar)
		{

			this.data = reppar.Info;
			this.kontrola = reppar.Kontrola;
			this.kontrola_vozidla = reppar.KontrolaVozidla;
			this.data_vozidlo = reppar.DataCar;

			using (bbDBCommander c = data.Database.CreateCommander())
			{
				this.user_kontrola = r9XX.LoadUser(c, this.kontrola);
				// Loads data blocks for the vehicle over the control interval and web group on the
				// same commander, before the using block disposes it.
				bbDATABLOCK.Load(
					c, 
					data, 
					kontrola.ID_WEBGROUP,
					kontrola_vozidla.CAS_OD, 
					kontrola_vozidla.CAS_DO, 
					0, 
					kontrola_vozidla.ID_VOZIDLA,
					kontrola.ID_KONTROLA
					, string.Empty);
			}
			

			#region  First Init

			// An empty flag under ReportID + lxc1 marks that this report has not yet been set up
			// for this vehicle control; storing PID afterwards makes the setup run once.
			if(kontrola_vozidla.Params.GetString(ReportID + r950.lxc1) == string.Empty)
			{
				r9XX.FirstInitText(
					this.data, this.kontrola, this.user_kontrola,
					new string[] {  r950.lxc3, r950.lxc2},
					ref this.first_read_text);

				kontrola_vozidla.Params.SetString(ReportID + r950.lxc1, r950.PID );
			}

			#endregion

			this.Init();
			this.UpdateReport();
		}

		/// <summary>
		/// Rebuilds the whole document from the fields and is called both from MakeReport and after
		/// every click.
		/// </summary>
		public void UpdateReport()
		{
			this.Pages.ClearDocument();
			_workPeriods.Clear();



			if (first_read_text)
			{
				r9XX.UpdateUser(this.data, ref this.user_kontrola, ref this.first_read_text);
			}

			this.AddBlock(r950.lc1);
			this.SetValue(r950.ln1, r950.lxc4, kontrola.CJ);

			r9XX.UserSet(this, this.user_kontrola);
			r9XX.SetValue(this, this.user_kontrola, r950.lxc2);

			this.SetValue(r950.lx3, r950.lxc4, kontrola.FRM_NAZEV);
			this.SetValue(r950.lx2, r950.lxc4, kontrola_vozidla.SPZ);
			this.SetValue(r950.lx5, r950.lxc4, kontrola_vozidla.STATEVID_STR);

			#region check period

			// A stored value equal to PID under ReportID + lxc5 selects UTC; any other value,
			// including empty, selects local time.
			if (kontrola_vozidla.Params.GetString(ReportID + r950.lxc5) == r950.PID)
			{
				this.blnUTC = true;
				this.SetValue(r950.lx7, r950.lxc4, REPLNG.strUTCtime);
			}
			else
			{
				this.blnUTC = false;
				this.SetValue(r950.lx7, r950.lxc4, REPLNG.strLOCALtime);
			}

			Fmt.SetReportInterval(this, kontrola_vozidla.CAS_OD, kontrola_vozidla.CAS_DO, this.blnUTC);
			if (this.allTags)
			{
				this.SetValue(r950.lx9, r950.lxc4, r950.Prw_all);
			}
			else
			{
				this.SetValue(r950.lx9, r950.lxc4, r950.Prw_interval);
			}
			#endregion

			#region Foot

			// The footer block is added right after the header, before any data rows.
			this.AddBlock(r950.rf1);
			
			rXXX.FootService(this, data);

			#endregion


			// With no downloads at all, only the empty-result block is added.
			if (data_vozidlo.VycteniVozidel.Count > 0) 
			{
				#region conversion

				foreach (bbDigitachImportII vozidlo in data_vozidlo.VycteniVozidel) 
				{
					foreach (bbDigitachSmena smena in vozidlo.Smeny.Items) {
						// && binds tighter than ||, so this reads as (inside the interval) ||
						// allTags, with both bounds inclusive; for an interval of 08:00–16:00, an
						// entry at 16:00 is kept, and one at 16:01 is kept only when allTags is
						// on.
						if (smena.Cas >= kontrola_vozidla.CAS_OD && smena.Cas <= kontrola_vozidla.CAS_DO || allTags) {
							WorkPeriod wp = new WorkPeriod(smena.Cas, smena.Typ_STR, smena.Stat.ToStateCode(), smena.Region.ToString(), smena.Ridic.DBRidic.STR_RIDIC, vozidlo.Vozidlo.DBVozidlo.SPZ, smena.Tachometr);

							// When WorkPeriodFindItem reports a matching entry, it is replaced by
							// the newer one, so a later download wins; the position change does
							// not matter because the list is sorted next.
							WorkPeriod tmp = rXXX.WorkPeriodFindItem(wp,_workPeriods);
							if (tmp == null)
								_workPeriods.Add(wp);
							else
							{
								_workPeriods.Remove(tmp);
								_workPeriods.Add(wp);
							}
						}
					}
				}
				#endregion

				// Order comes from WorkPeriod's own comparison.
				_workPeriods.Sort();
				#region writting
				if (_workPeriods.Count > 0) 
				{
					foreach (WorkPeriod wp in _workPeriods) 
					{
						// Begin picks which of the two row blocks is used for the entry.
						if (wp.Begin)
							this.AddBlock(r950.rc1);
						else
							this.AddBlock(r950.rc2);
						this.SetValue(r950.rch1, r950.lxc4, rXXX.DateFinal(wp.Cas, blnUTC).ToString());
						this.SetValue(r950.rch2, r950.lxc4, wp.Driver);
						this.SetValue(r950.rch3, r950.lxc4, rXXX.WorkPeriodGetText(wp.Typ));
						this.SetValue(r950.rch4, r950.lxc4, bbSTAT.STR_STAT(wp.Stat));
						this.SetValue(r950.rch5, r950.lxc4, wp.Region);
						this.SetValue(r950.rch6, r950.lxc4, wp.Odo.ToString());
						// Only possible when allTags is on; the strict comparisons mirror the
						// inclusive filter, so boundary times stay in normal colour.
						if (wp.Cas < kontrola_vozidla.CAS_OD || wp.Cas > kontrola_vozidla.CAS_DO) 
						{
							this.SetValue(r950.rch1, r950.lc3, Color.Silver);
							this.SetValue(r950.rch2, r950.lc3, Color.Silver);
							this.SetValue(r950.rch3, r950.lc3, Color.Silver);
							this.SetValue(r950.rch4, r950.lc3, Color.Silver);
							this.SetValue(r950.rch5, r950.lc3, Color.Silver);
							this.SetValue(r950.rch6, r950.lc3, Color.Silver);
						}
					}
				}
				else 
				{
					// No entry passed the filter, so the empty-result block is shown instead of
					// rows.
					this.AddBlock(r950.re1);
					return;
				}
			#endregion
			}
			else
			{
				this.AddBlock(r950.re1);
			}

			
			
		}

		/// <summary>
		/// Only the name r950.x1 yields an image; any other name returns null.
		/// </summary>
		public override Image GetImage(string name)
		{
			if (name == r950.x1)
			{
				return bbResBmp.bbRatemeter();
			}

			return null;
		}

		/// <summary>
		/// Every if is checked on its own rather than as else-if, and UpdateReport runs even when
		/// no name matched.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams) 
		{
			#region Active items

			if (item.Name == r950.lx3)
			{
				this.DoReportEvent(milaBexReport.WelmerioMenu, null);
			}

			if (item.Name == r950.ln1)
			{
				this.DoReportEvent(milaBexReport.WelmerioCaption, null);
			}

			if (item.Name == r950.lxc2)
			{
				// The text helpers set first_read_text by ref so that the following UpdateReport
				// reloads the user record.
				rXXX.XTextDB(this.data, this.user_kontrola, r950.lxc2, ref this.first_read_text);
			}

			if (item.Name == r950.lxE3)
			{
				rXXX.XTextDB(this.data, this.user_kontrola, r950.lxc3, ref this.first_read_text);
			}

			if (item.Name == r950.lxX3)
			{
				r9XX.ItemDeleteDB(this.data, this.user_kontrola, r950.lxc3, ref this.first_read_text);
			}

			// Changes the stored UTC parameter that UpdateReport reads on the redraw below.
			if (item.Name == r950.lx7)
			{
				r9XX.XComboUTC(kontrola_vozidla, this.ReportID);
			}

			if (item.Name == r950.lx9)
			{
				allTags = !allTags;
			}
			#endregion

			this.UpdateReport();
		}

		#endregion
	}

	/// <summary>
	/// Report listing the vehicles recorded in a driver's data whose use overlaps the control
	/// interval, with start and end odometer and distance.
	/// </summary>
	public class r952DVehiclesUsed : milaBexReport
	{
		#region Variables

		private bbDBAppInfo data;
		private bbKONTROLA kontrola;
		private bbKONTROLARIDICI kontrolaRidici;
		private bbDataIVRidic data_ridic;
		private bbKONTROLAUZIVATEL user_kontrola;

		private bool first_read_text;
		private bool blnUTC;

		/// <summary>
		/// Vehicles that pass the overlap test, cleared at the start of every UpdateReport.
		/// </summary>
		List<Welmerio.AetrIII.Core.AetrVehicle> _printArray = new List<Welmerio.AetrIII.Core.AetrVehicle>();
		ArrayList _printDriverDay = new ArrayList();
		/// <summary>
		/// Searched by the single-argument FindItemInArray overload.
		/// </summary>
		ArrayList _printVehicle = new ArrayList();

		#endregion

		#region Constructors

		public r952DVehiclesUsed()
		{
		}

		public r952DVehiclesUsed(bbLng lng)
		{
			this.Init();
		}

		private void Init()
		{
			this.Template = bbReportItemDocument.LoadFromResource(bbResReport.DVehiclesUsed());
			this.Template.Localize(this.GetType(), null);
		}

		public override string ReportID
		{
			get
			{
				return r959.r952;
			}
		}

		public override string ReportName
		{
			get
			{
				return REPLNG.r952DVehiclesUsed;
			}
		}

		public override string ReportDescription
		{
			get
			{
				return r950.r9511;
			}
		}

		public override milaBexReportGroupInfo ReportGroup
		{
			get
			{
				return new grpOther();
			}
		}

		public override string[] WorkGroups
		{
			get
			{
				return new string[] { r950.rvu2 };
			}
		}

		public override Image ReportIcon
		{
			get
			{
				return Resources.bbResBmp._bbRS1();
			}
		}

		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[]{ 		milaBexReportParams.ReportParamType.AppInfo, 
																		milaBexReportParams.ReportParamType.Kontrola, 
																		milaBexReportParams.ReportParamType.KontrolaRidici,
																		milaBexReportParams.ReportParamType.DataRidic};
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Unlike the vehicle report, this one loads only the user record; the vehicle list comes
		/// in through reppar.DataDriver.
		/// </summary>
		public override void MakeReport(milaBexReportParams reppar)
		{
			
			this.data = reppar.Info;
			this.kontrola = reppar.Kontrola;
			this.kontrolaRidici = reppar.KontrolaRidici;
			this.data_ridic = reppar.DataDriver;

			using (bbDBCommander c = data.Database.CreateCommander())
			{
				this.user_kontrola = r9XX.LoadUser(c, this.kontrola);
			}
			

			#region  First Init

			// Same one-time setup flag as the vehicle report, stored in the driver control's
			// Params.
			if(kontrolaRidici.Params.GetString(ReportID + r950.lxc1) == string.Empty)
			{
				r9XX.FirstInitText(
					this.data, this.kontrola, this.user_kontrola,
					new string[] {  r950.lxc3, r950.lxc2},
					ref this.first_read_text);

				kontrolaRidici.Params.SetString(ReportID + r950.lxc1, r950.PID );
			}

			#endregion

			this.Init();
			this.UpdateReport();
		}

		public void UpdateReport()
		{
			this.Pages.ClearDocument();
			_printArray.Clear();

			if (first_read_text)
			{
				r9XX.UpdateUser(this.data, ref this.user_kontrola, ref this.first_read_text);
			}

			this.AddBlock(r950.lc1);
			this.SetValue(r950.ln1, r950.lxc4, kontrola.CJ);

			r9XX.UserSet(this, this.user_kontrola);
			r9XX.SetValue(this, this.user_kontrola, r950.lxc2);

			this.SetValue(r950.lx3, r950.lxc4, kontrola.FRM_NAZEV);

			if (kontrolaRidici.Params.GetString(ReportID + r950.lxc5) == r950.PID)
			{
				this.blnUTC = true;
				this.SetValue(r950.lx7, r950.lxc4, REPLNG.strUTCtime);
			}
			else
			{
				this.blnUTC = false;
				this.SetValue(r950.lx7, r950.lxc4, REPLNG.strLOCALtime);
			}
			// Driver name and card number go into the header block added above.
			this.SetValue(r950.rh7, r950.lxc4, kontrolaRidici.STR_RIDIC);
			this.SetValue(r950.rh8, r950.lxc4, kontrolaRidici.CISLOKARTY);

			Fmt.SetReportInterval(this, kontrolaRidici.CAS_OD, kontrolaRidici.CAS_DO, this.blnUTC);

			#region Foot

			this.AddBlock(r950.rf1);

			rXXX.FootService(this, data);

			#endregion
            

			#region conversion

			foreach (Welmerio.AetrIII.Core.AetrVehicle av in data_ridic.Aetr.Vozidla) 
			{
				// Overlap test with strict bounds, so a use that only touches the interval is left
				// out: for an interval of 08:00–16:00, a use from 06:00 to 08:00 fails av.CAS_DO >
				// CAS_OD, while 06:00 to 08:01 passes. The start side compares both values after
				// DateFinal, and the end side compares raw values.
				if(rXXX.DateFinal(av.CAS_OD,blnUTC) < rXXX.DateFinal(kontrolaRidici.CAS_DO,blnUTC) && av.CAS_DO > kontrolaRidici.CAS_OD)
				{
					_printArray.Add(av);
				}
			}
			#endregion

			if (_printArray.Count > 0) 
			{
				this.AddBlock(r950.rh1);

				#region writting

				foreach (Welmerio.AetrIII.Core.AetrVehicle VU in _printArray) 
				{
					this.AddBlock(r950.rd1);
					this.SetValue(r950.rhd1, r950.lxc4, rXXX.DateFinal(VU.CAS_OD, blnUTC).ToString());
					this.SetValue(r950.rhd2, r950.lxc4, rXXX.DateFinal(VU.CAS_DO, blnUTC).ToString());

					this.SetValue(r950.rhd3, r950.lxc4, VU.TACHOSTART.ToString());
					this.SetValue(r950.rhd4, r950.lxc4, VU.TACHOEND.ToString());

					// A distance is written only when TACHOSTART > -1 and TACHOEND > 0, e.g. 1200
					// and 1350 give "150 km"; otherwise the cell shows XError in red.
					if (VU.TACHOSTART > -1 && VU.TACHOEND > 0) 
					{
						this.SetValue(r950.rhd5, r950.lxc4, (VU.TACHOEND - VU.TACHOSTART).ToString() + " " + REPLNG.km);
					}
					else 
					{
						this.SetValue(r950.rhd5, r950.lxc4, r950.XError);
						this.SetValue(r950.rhd5, r950.lc3, Color.Red);
					}

					// When the end reading is below the start reading, the computed difference is
					// still printed, but the cell is coloured red.
					if (VU.TACHOEND < VU.TACHOSTART) 
					{
						this.SetValue(r950.rhd5, r950.lc3, Color.Red);
					}

					this.SetValue(r950.rhd6, r950.lxc4, VU.RZ);
				}
				#endregion
			}
			else 
			{
				this.AddBlock(r950.re1);
			}
		}

		public override Image GetImage(string name)
		{
			if (name == r950.x1)
			{
				return bbResBmp.bbRatemeter();
			}

			return null;
		}

		/// <summary>
		/// Linear search that returns the first list element with the same VehicleFirstUse value,
		/// or null.
		/// </summary>
		private bbDigitachVozidloNaKarte FindItemInArray(bbDigitachVozidloNaKarte itm, List<bbDigitachVozidloNaKarte> printAr)
		{
			foreach (bbDigitachVozidloNaKarte item in printAr)
			{
				if (item.Data.VehicleFirstUse.Value == itm.Data.VehicleFirstUse.Value)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Matches on both first and last use; on a match it returns the itm passed in, and null
		/// when nothing matches.
		/// </summary>
		private bbDigitachVozidloNaKarte FindExactlyItemInArray(bbDigitachVozidloNaKarte itm, List<bbDigitachVozidloNaKarte> printAr)
		{
			foreach (bbDigitachVozidloNaKarte item in printAr)
			{
				if (item.Data.VehicleFirstUse.Value == itm.Data.VehicleFirstUse.Value && item.Data.VehicleLastUse.Value == itm.Data.VehicleLastUse.Value)
				{
					return itm;
				}
			}
			return null;
		}

		/// <summary>
		/// Searches _printVehicle for a record with the same insertion and withdrawal times,
		/// returning that element or null.
		/// </summary>
		private bbDigitachKartaVeVozidle FindItemInArray(bbDigitachKartaVeVozidle itm)
		{
			foreach (bbDigitachKartaVeVozidle item in _printVehicle)
			{
				if (item.IWRecord.CardInsertionTime.Value == itm.IWRecord.CardInsertionTime.Value && item.IWRecord.CardWithdrawalTime.Value == itm.IWRecord.CardWithdrawalTime.Value)
				{
					return item;
				}
			}
			return null;
		}

		public override void ActiveItemClicked(bbReportItem item, object userParams) 
		{
			#region Active items

			if (item.Name == r950.lx3)
			{
				this.DoReportEvent(milaBexReport.WelmerioMenu, null);
			}

			if (item.Name == r950.ln1)
			{
				this.DoReportEvent(milaBexReport.WelmerioCaption, null);
			}

			if (item.Name == r950.lxc2)
			{
				rXXX.XTextDB(this.data, this.user_kontrola, r950.lxc2, ref this.first_read_text);
			}

			if (item.Name == r950.lxE3)
			{
				rXXX.XTextDB(this.data, this.user_kontrola, r950.lxc3, ref this.first_read_text);
			}

			if (item.Name == r950.lxX3)
			{
				r9XX.ItemDeleteDB(this.data, this.user_kontrola, r950.lxc3, ref this.first_read_text);
			}

			// Changes the stored UTC parameter on the driver control, which UpdateReport reads on
			// the redraw below.
			if (item.Name == r950.lx7)
			{
				r9XX.XComboUTC(kontrolaRidici, this.ReportID);
			}
			#endregion

			this.UpdateReport();
		}

		#endregion
	}
	
	/// <summary>
	/// Interní trida, která udrzuje záznam o jednotlivých vozidlech ridice
	/// </summary>
	public class VehiclesUsed : Welmerio.AetrIII.Libs.AetrInterval, IComparable<VehiclesUsed>
	{
		#region Variables

		/// <summary>
		/// Odometer readings are unsigned and default to 0 in the parameterless constructor.
		/// </summary>
		uint odoBegin;
		uint odoEnd;
		string driver;
		string spz;
		string slot;
		/// <summary>
		/// Only the two constructors that take a Source set it; the parameterless one leaves it
		/// null.
		/// </summary>
		string source;

		#endregion

		#region Properties
		
		/// <summary>
		/// Poèáteèní odometr
		/// </summary>
		public uint OdoBegin
		{
			get { return this.odoBegin; }
			set { this.odoBegin = value; }
		}

		/// <summary>
		/// Koneèný odometr
		/// </summary>
		public uint OdoEnd
		{
			get { return this.odoEnd; }
			set { this.odoEnd = value; }
		}

		/// <summary>
		/// Jméno øidièe
		/// </summary>
		public string Driver
		{
			get { return this.driver; }
			set { this.driver = value; }
		}

		/// <summary>
		/// SPZ vozidla
		/// </summary>
		public string SPZ
		{
			get { return this.spz; }
			set { this.spz = value; }
		}

		/// <summary>
		/// Název slotu
		/// </summary>
		public string Slot
		{
			get { return this.slot; }
			set { this.slot = value; }
		}

		/// <summary>
		/// Data vozidla
		/// </summary>
		public string Source
		{
			get { return this.source; }
			set { this.source = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Konstruktor
		/// </summary>
		public VehiclesUsed():base(DateTime.MinValue, DateTime.MinValue)
		{
			// The base call sets both interval ends to DateTime.MinValue; Driver, SPZ and Slot
			// become empty strings, while Source stays null.
			this.OdoBegin = 0;
			this.OdoEnd = 0;
			this.Driver = string.Empty;
			this.SPZ = string.Empty;
			this.Slot = string.Empty;
		}

		/// <summary>
		/// Slot is set to empty here and Driver is not assigned, so it stays null.
		/// </summary>
		public VehiclesUsed(DateTime casod, DateTime casdo, uint OdoBegin, uint OdoEnd, string SPZ, string Source):base(casod, casdo)
		{
			this.OdoBegin = OdoBegin;
			this.OdoEnd = OdoEnd;
			this.SPZ = SPZ;
			this.Source = Source;
			this.Slot = string.Empty;
		}

		public VehiclesUsed(DateTime casod, DateTime casdo, uint OdoBegin, uint OdoEnd, string SPZ, string Source, string Slot)
			: base(casod, casdo)
		{
			this.OdoBegin = OdoBegin;
			this.OdoEnd = OdoEnd;
			this.SPZ = SPZ;
			this.Source = Source;
			this.Slot = Slot;
		}
		#endregion

		#region Implementace IComparable

		/// <summary>
		/// Orders by interval start only, so two records with the same CAS_OD compare as 0; passing
		/// null throws a NullReferenceException.
		/// </summary>
		public int CompareTo(VehiclesUsed v)
		{
			return this.CAS_OD.CompareTo(v.CAS_OD);
		}

		#endregion
	}
	
	/// <summary>
	/// IComparer for untyped collections of bbDigitachVozidloNaKarte, ordered by VehicleFirstUse;
	/// any other element type fails the cast with an InvalidCastException.
	/// </summary>
	public class ComVehicleFirstUse : System.Collections.IComparer
	{
		public int Compare(object x, object y)
		{
			// Compares year first and then day of year, ignoring the time of day; two uses on day
			// 61 of the same year give 0, and day 61 against day 62 gives -1.
			if (((bbDigitachVozidloNaKarte)x).Data.VehicleFirstUse.Value.Year != ((bbDigitachVozidloNaKarte)y).Data.VehicleFirstUse.Value.Year)
			{
				return ((bbDigitachVozidloNaKarte)x).Data.VehicleFirstUse.Value.Year - ((bbDigitachVozidloNaKarte)y).Data.VehicleFirstUse.Value.Year;
			}
			else
			{
				return ((bbDigitachVozidloNaKarte)x).Data.VehicleFirstUse.Value.DayOfYear - ((bbDigitachVozidloNaKarte)y).Data.VehicleFirstUse.Value.DayOfYear;
			}
		}

		public ComVehicleFirstUse()
		{
		}
	}

	/// <summary>
	/// IComparer for untyped collections of bbDigitachKartaVeVozidle, ordered by the card insertion
	/// time.
	/// </summary>
	public class ComVehicleInsertionTime : System.Collections.IComparer
	{
		public int Compare(object x, object y)
		{
			// Same year-then-day-of-year rule as ComVehicleFirstUse, so insertions on the same
			// calendar day compare as equal whatever their hours.
			if (((bbDigitachKartaVeVozidle)x).IWRecord.CardInsertionTime.Value.Year != ((bbDigitachKartaVeVozidle)y).IWRecord.CardInsertionTime.Value.Year)
			{
				return ((bbDigitachKartaVeVozidle)x).IWRecord.CardInsertionTime.Value.Year - ((bbDigitachKartaVeVozidle)y).IWRecord.CardInsertionTime.Value.Year;
			}
			else
			{
				return ((bbDigitachKartaVeVozidle)x).IWRecord.CardInsertionTime.Value.DayOfYear - ((bbDigitachKartaVeVozidle)y).IWRecord.CardInsertionTime.Value.DayOfYear;
			}
		}

		public ComVehicleInsertionTime()
		{
		}
	}
}
