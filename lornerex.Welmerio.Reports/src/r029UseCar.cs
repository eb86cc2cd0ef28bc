/*
 * Builds three report documents on the bbReport framework, each by clearing its pages, loading a
 * resource template and then adding blocks and setting item values. r029UseCar walks the card
 * insertion and withdrawal records in the imported activity data for one vehicle within an
 * interval, merges repeated entries into an ArrayList of CarData, sorts them by insertion time and
 * prints one row per record, gap rows between odometer readings and a kilometre total.
 * r030Calibration lists bbCALIBRATION records loaded from the database for a driver, a vehicle and
 * an interval, in either a short or a full layout. r031EvidDkey lists bbDKEYDATA records for an
 * interval, filtered and titled by the kind chosen in its parameters. In each report, clicking an
 * active item edits a stored REPParams value through a dialog and then rebuilds the whole
 * document.
 */
using System;
using System.Collections.Generic;
using lornerex.Welmerio;
using System.Drawing;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Libs.Report;
using lornerex.App;
using lornerex.Libs.Utils;
using lornerex.DBII;

namespace lornerex.Welmerio.Reports
{
	//rozsireni zakladni tridy bbReport z MLibs
	public class r029UseCar : bbReport
	{
		/// <summary>
		/// CAS_OD and CAS_DO hold the interval used to filter records. MakeReport overwrites both,
		/// from the parameters or from the import's DataRange, before reading them.
		/// </summary>
		private System.DateTime CAS_OD = System.DateTime.Now;
		private System.DateTime CAS_DO = System.DateTime.Now;
		/// <summary>
		/// These start as a copy of CAS_OD and CAS_DO. They widen whenever a listed record begins
		/// earlier or ends later, so the header interval matches the span actually printed.
		/// </summary>
		private System.DateTime m_cas_od = System.DateTime.MinValue;
		private System.DateTime m_cas_do = System.DateTime.MinValue;

		// Inicializace
		private ValbevoDDPData prF_u_DDP;
		/// <summary>
		/// MakeReport reads the import without a null check, so it needs a non-null import.
		/// </summary>
		private bbDigitachImportII prF_u_ddp_import;
		bbDBAppInfo appInfo;
		/// <summary>
		/// Holds the withdrawal odometer of the previous slot-1 row while rows are written. A value
		/// of 0 means there is no such row yet, so no gap row comes before the first one.
		/// </summary>
		uint lastkmstate;
		/// <summary>
		/// Set in MakeReport from the CHBox2 parameter. It decides whether record times are printed
		/// as stored or passed through ToLocalTime.
		/// </summary>
		private bool m_utc;
		/// <summary>
		/// Stores the sources and builds the report at once. With a null import it returns before
		/// building and leaves an empty report.
		/// </summary>
		public r029UseCar(bbDBAppInfo info, bbDigitachImportII import, ValbevoDDPData data)
		{
			appInfo = info;
			prF_u_DDP = data;
			prF_u_ddp_import = import;
			if (import == null) { return; };
			MakeReport();
		}

		/// <summary>
		/// Only loads the template. The bbLng argument is not used, and no data sources are set.
		/// </summary>
		public r029UseCar(bbLng lng)
        {
			Init();
		}
		/// <summary>
		/// Loads the layout from resources and localizes it for this type. MakeReport calls it
		/// after ClearDocument, so each rebuild starts from a fresh template.
		/// </summary>
		private void Init()
		{
			this.Template = bbReportItemDocument.LoadFromResource(Rxxxtto.r029UseCar);
			this.Template.Localize(this.GetType(), null);
		}
		/// <summary>
		/// Rebuilds the document in this order: header values from the parameters and the vehicle,
		/// then the interval, then collecting matching card records into data, then sorted rows and
		/// the total. km adds the driven distance of each slot-1 record that is kept and subtracts
		/// it when that record is replaced.
		/// </summary>
		public void MakeReport()
		{
			uint km;
			km = 0;
			lastkmstate = 0;


			this.Pages.ClearDocument();
			Init();

			bbVOZIDLO vehicle;

			vehicle = prF_u_ddp_import.Vozidlo.DBVozidlo;

			// With no vehicle, the method stops after loading the template, so the document stays
			// without blocks.
			if (vehicle == null) { return; }

			AddBlock(ReportItems.Blok1);

			// An empty TXT1 parameter falls back to REPLNG.initFirmName.
			if (REPParams.GetParam(ReportItems.TXT1) == string.Empty) { this.SetValue(ReportItems.TXT1, ReportItemType.Text, REPLNG.initFirmName); } else { SetValue(ReportItems.TXT1, ReportItemType.Text, REPParams.GetParam(ReportItems.TXT1)); };

			// In Cesky mode, CheckBox1 and TXT38 get transparent backgrounds. In every other mode
			// TXT1 is hidden and TXT38 is made visible.
			if (this.appInfo.Mode == milaBexMode.Cesky)
			{
				SetValue(ReportItems.CheckBox1, ReportItemType.ResourceBackColor, Color.Transparent);
				SetValue(ReportItems.TXT38, ReportItemType.ResourceBackColor, Color.Transparent);
			}
			else
			{
				SetValue(ReportItems.TXT1, ReportItemType.ResourceVisible, false);
				SetValue(ReportItems.TXT1, ReportItemType.ResourceBackColor, Color.Transparent);

				SetValue(ReportItems.TXT38, ReportItemType.ResourceVisible, true);
			};

			// Only the exact CHECKBOXREPPARAMS value selects UTC. Any other value, including an
			// empty one, selects local time.
			if (REPParams.GetParam(ReportItems.CHBox2) == rReportParams.CHECKBOXREPPARAMS)
			{
				// Checkbox Time stamp
				m_utc = true;
				SetValue(ReportItems.TXT40, ReportItemType.Text, REPLNG.strUTCtime);
			}
			else
			{
				m_utc = false;
				SetValue(ReportItems.TXT40, ReportItemType.Text, REPLNG.strLOCALtime);
			}

			SetValue(ReportItems.TXT38, ReportItemType.Text, REPParams.GetParam(ReportItems.TXT38));

			//For Vozidlo
			SetValue(ReportItems.TXT9, ReportItemType.Text, vehicle.SPZ);
			SetValue(ReportItems.TXT42, ReportItemType.Text, vehicle.VYRCISVIN);
			SetValue(ReportItems.TXT34, ReportItemType.Text, vehicle.STATEVID);

			// When CHBox3 is checked, the interval comes from the TXT10 and TXT12 date parameters,
			// and those fields are shown.
			if (REPParams.GetParam(ReportItems.CHBox3) == rReportParams.CHECKBOXREPPARAMS)
			{
				SetValue(ReportItems.CHBox3, ReportItemType.Text, ReportItems.strOnVehicles);
				SetValue(ReportItems.TXT10, ReportItemType.ResourceVisible, true);
				SetValue(ReportItems.TXT10, ReportItemType.ResourceBackColor, Color.Black);
				SetValue(ReportItems.TXT12, ReportItemType.ResourceVisible, true);
				SetValue(ReportItems.TXT12, ReportItemType.ResourceBackColor, Color.Black);

				// Empty date parameters are seeded from the import's range and written back to
				// REPParams, so the date dialogs in ActiveItemClicked open on these values.
				if (REPParams.GetParam(ReportItems.TXT10) == string.Empty) { REPParams.SetParam(ReportItems.TXT10, this.prF_u_ddp_import.DataRange.CAS_OD.ToShortDateString()); }
				if (REPParams.GetParam(ReportItems.TXT12) == string.Empty) { REPParams.SetParam(ReportItems.TXT12, prF_u_ddp_import.DataRange.CAS_DO.ToShortDateString()); }

				// Convert.ToDateTime parses with the current culture and throws FormatException if
				// the stored text cannot be parsed.
				this.CAS_OD = Convert.ToDateTime(REPParams.GetParam(ReportItems.TXT10));
				this.CAS_DO = Convert.ToDateTime(REPParams.GetParam(ReportItems.TXT12));

				// A start outside the import range falls back to the range start.
				if (this.CAS_OD < prF_u_ddp_import.DataRange.CAS_OD || this.CAS_OD > prF_u_ddp_import.DataRange.CAS_DO)
				{ this.CAS_OD = prF_u_ddp_import.DataRange.CAS_OD; }

				// A parsed date is midnight, so adding one day moves the end to midnight after the
				// chosen day and includes that whole day. If the result lies beyond the import
				// range, the range end is used instead.
				this.CAS_DO = this.CAS_DO.AddDays(1);
				if (CAS_DO > prF_u_ddp_import.DataRange.CAS_DO || CAS_DO < prF_u_ddp_import.DataRange.CAS_OD)
				{ this.CAS_DO = prF_u_ddp_import.DataRange.CAS_DO; }
			}
			else
			{
				SetValue(ReportItems.CHBox3, ReportItemType.Text, string.Empty);
				SetValue(ReportItems.TXT10, ReportItemType.ResourceVisible, false);
				SetValue(ReportItems.TXT10, ReportItemType.ResourceBackColor, Color.Gray);
				SetValue(ReportItems.TXT12, ReportItemType.ResourceVisible, false);
				SetValue(ReportItems.TXT12, ReportItemType.ResourceBackColor, Color.Gray);
				// When unchecked, the full import range is used and the date fields are hidden.
				this.CAS_OD = prF_u_ddp_import.DataRange.CAS_OD;
				this.CAS_DO = prF_u_ddp_import.DataRange.CAS_DO;
			}
			// Because of the added day, TXT12 shows the day after the chosen end date unless
			// clamping replaced it.
			SetValue(ReportItems.TXT10, ReportItemType.Text, CAS_OD.ToShortDateString());
			SetValue(ReportItems.TXT12, ReportItemType.Text, CAS_DO.ToShortDateString());

			if (m_utc == true)
			{ Fmt.SetReportIntervalUTC(this, CAS_OD, CAS_DO); }
			else
			{ Fmt.SetReportInterval(this, CAS_OD, CAS_DO); };

			// Seeds the widening copies that the record loop compares against.
			m_cas_od = CAS_OD;
			m_cas_do = CAS_DO;

			rXXX.FootService(this, appInfo);
			// obsah

			int carnumber = 0;
			// Decides whether the current tempcar is added to data. Every path below assigns it
			// before it is read.
			bool breakinsert = false;
			System.Collections.ArrayList data = new System.Collections.ArrayList();
			// The loop starts at 0, so every entry of VuActivities is examined.
			for (int pocitadlon = 0; pocitadlon < prF_u_DDP.VuActivities.Count; pocitadlon++)
			{
				object o = prF_u_DDP.VuActivities[pocitadlon];

				if (o is ValbevoDDP_030_VuActivities)
				{

					ValbevoDDP_030_VuActivities dt = o as ValbevoDDP_030_VuActivities;
					// Only activity records whose TimeReal falls inside the inclusive interval
					// have their card records examined.
					if ((dt.TimeReal.Value >= CAS_OD) && (dt.TimeReal.Value <= CAS_DO))
					{
						foreach (ValbevoVuCardIWRecord temprecord in dt.VuCardIWData.VuCardIWRecords)
						{
							if ((temprecord.CardInsertionTime.Value <= CAS_OD) && (temprecord.CardWithdrawalTime.Value <= CAS_DO.AddMinutes(1)) ||
								(temprecord.CardInsertionTime.Value >= CAS_OD) && (temprecord.CardWithdrawalTime.Value <= CAS_DO.AddMinutes(1)) ||
								(temprecord.CardInsertionTime.Value >= CAS_OD) && (temprecord.CardWithdrawalTime.Value >= CAS_DO.AddMinutes(1)) ||
								(temprecord.CardInsertionTime.Value <= CAS_OD) && (temprecord.CardWithdrawalTime.Value >= CAS_DO)
								)
							{
								uint km_out;
								// If the withdrawal reading is above 16,000,000, the insertion
								// reading is used as km_out. For example, insertion 5000 with
								// withdrawal 16,500,000 gives 5000 to 5000, so the row shows and
								// adds 0 km.
								if (temprecord.VehicleOdometerValueAtWithDrawal.Value > (16 * 1000000))
								{
									km_out = temprecord.VehicleOdometerValueAtInsertion.Value;
								}
								else
								{
									km_out = temprecord.VehicleOdometerValueAtWithDrawal.Value;
								}
								// ConvertSlotNumber turns CardSlot0 into 1 and every other slot
								// into 0. The driver text is the surname, a space and the first
								// name.
								CarData tempcar = new CarData(
									this.ConvertSlotNumber(temprecord.CardSlotNumber.Value),
									temprecord.CardInsertionTime.Value,
									temprecord.CardWithdrawalTime.Value,
									temprecord.VehicleOdometerValueAtInsertion.Value,
									km_out,
									temprecord.CardHolderName.HolderSurname.Name + @" " + temprecord.CardHolderName.HolderFirstName.Name,
									temprecord.FullCardNumber.CardNumber.DriverIdentification
									);
								//vypocet obsahu
								if (data.Count > 0)
								{

									// Entries are compared on driver, slot, insertion time and
									// insertion odometer. Any non-matching entry sets breakinsert
									// to true, so a record with no match anywhere is appended
									// after the loop.
									for (int i = 0; i < data.Count; i++)
									{
										CarData d = data[i] as CarData;
										//anti dual
										if ((tempcar.Driver == d.Driver) && (tempcar.Slot == d.Slot) && (tempcar.Time_in == d.Time_in) && (tempcar.Km_in == d.Km_in))
										{
											breakinsert = false;
											// On a match, the existing entry is kept and the new
											// one is dropped if the new one ends at the same or a
											// lower odometer and at the same or a later time.
											if (tempcar.Km_out <= d.Km_out && tempcar.Time_out >= d.Time_out) { break; }
											//je to tam
											if (d.Slot == 1)
											{ km -= (d.Km_out - d.Km_in); };
											// Before removal, the older entry's slot-1 distance
											// was taken off km. For example, 1000 to 1120 had
											// added 120; a replacement 1000 to 1150 takes off 120
											// and adds 150, leaving 150.
											data.Remove(data[i]);
											breakinsert = true;
											break;
										}
										else { breakinsert = true; }
									};
								}
								else
								{
									// The first record collected is always added.
									breakinsert = true;
								}

								if (breakinsert == true)
								{
									data.Add(tempcar);

									// A record starting before the displayed start rewrites the
									// interval on Blok1 with that insertion time. The record
									// ending after the displayed end does the same for the end
									// below.
									if (tempcar.Time_in < m_cas_od)
									{
										this.SelectBlock(ReportItems.Blok1);
										if (m_utc == true)
										{ Fmt.SetReportIntervalUTC(this, tempcar.Time_in, m_cas_do); }
										else
										{ Fmt.SetReportInterval(this, tempcar.Time_in, m_cas_do); };
										m_cas_od = tempcar.Time_in;
									}

									if (tempcar.Time_out > m_cas_do)
									{
										this.SelectBlock(ReportItems.Blok1);
										if (m_utc == true)
										{ Fmt.SetReportIntervalUTC(this, m_cas_od, tempcar.Time_out); }
										else
										{ Fmt.SetReportInterval(this, m_cas_od, tempcar.Time_out); };
										m_cas_do = tempcar.Time_out;
									}

									// Only slot-1 records add to km, matching the rows that print
									// a distance.
									if (tempcar.Slot == 1)
									{
										km += (tempcar.Km_out - tempcar.Km_in);
									}
								}
							}
						}
					}
				}
			}
			#region data

			// Rows are written only when something was collected. The total block below is written
			// either way.
			if (data.Count > 0)
			{
				// A blank CarData serves as the comparer, ordering by insertion time.
				// ArrayList.Sort does not keep the original order of equal insertion times.
				data.Sort(new CarData());
				object[] novadata = new object[data.Count];
				data.CopyTo(novadata);
				foreach (CarData item in novadata)
				{
					if (item.Slot == 1)
					{
						// A slot-1 row whose start reading differs from the previous slot-1 end
						// reading gets a gap row first. For example, a previous end of 1500 and a
						// start of 1520 give a row of 20 km.
						if ((item.Km_in != lastkmstate) && (lastkmstate != 0))
						{
							AddBlock(ReportItems.TXT4L);
							SetValue(ReportItems.TXT5L, ReportItemType.Text, (item.Km_in - lastkmstate).ToString() + @" " + REPLNG.km);
						}

						// The distance is end reading minus start reading. lastkmstate then
						// becomes this end reading for the next comparison.
						AddBlock(ReportItems.TXT4);

						SetValue(ReportItems.TXT88, ReportItemType.Text, (item.Km_out - item.Km_in).ToString() + @" " + REPLNG.km);
						lastkmstate = item.Km_out;
					}
					else
					{
						// Rows from other slots get the error-data block and text instead of a
						// distance. They leave lastkmstate unchanged.
						AddBlock(ReportItems.TXTErrorData);
						SetValue(ReportItems.TXT88, ReportItemType.Text, ReportItems.strErrorDataData);
					}

					SetValue(ReportItems.TXT0, ReportItemType.Text, Fmt.GetDOW(item.Time_in));

					// In UTC mode the stored times are printed unchanged. Otherwise both times go
					// through ToLocalTime first.
					if (m_utc == true)
					{
						SetValue(ReportItems.TXT10, ReportItemType.Text, item.Time_in.ToShortDateString() + ReportItems.hyphen + item.Time_in.ToShortTimeString());
						SetValue(ReportItems.TXT12, ReportItemType.Text, item.Time_out.ToShortDateString() + ReportItems.hyphen + item.Time_out.ToShortTimeString());
					}
					else
					{
						SetValue(ReportItems.TXT10, ReportItemType.Text, item.Time_in.ToLocalTime().ToShortDateString() + ReportItems.hyphen + item.Time_in.ToLocalTime().ToShortTimeString());
						SetValue(ReportItems.TXT12, ReportItemType.Text, item.Time_out.ToLocalTime().ToShortDateString() + ReportItems.hyphen + item.Time_out.ToLocalTime().ToShortTimeString());
					}
					SetValue(ReportItems.TXT14, ReportItemType.Text, item.Driver);
					SetValue(ReportItems.TXT15, ReportItemType.Text, item.Cardnumber);
					SetValue(ReportItems.TXT58, ReportItemType.Text, item.Km_in.ToString());
					SetValue(ReportItems.TXT64, ReportItemType.Text, item.Km_out.ToString());
					// The duration is the TimeSpan from insertion to withdrawal, in its default
					// string form.
					SetValue(ReportItems.TXT66, ReportItemType.Text, (item.Time_out - item.Time_in).ToString());
				}
			};
			#endregion
			// Always appended. If nothing matched, it shows 0 km.
			AddBlock(ReportItems.TXTTotalKMofCar);
			SetValue(ReportItems.TXT82, ReportItemType.Text, km.ToString() + @" " + REPLNG.km);
		}
		/// <summary>
		/// Maps CardSlot0 to 1 and every other value to 0. Distances and gaps are computed only for
		/// rows mapped to 1.
		/// </summary>
		private int ConvertSlotNumber(ValbevoCardSlotNumberValue c)
		{
			int res = 1;
			if (c == ValbevoCardSlotNumberValue.CardSlot0) { res = 1; } else { res = 0; };
			return res;
		}
		//Obrazek do zahlavi
		public override System.Drawing.Image GetImage(string name)
		{
			// Supplies the header picture for the item named picSmallLogo. Any other name gets
			// null.
			if (name == "picSmallLogo")
			{ return Rxxxtto.Warn16x16; }
			return null;
		}
		/// <summary>
		/// Toggles a parameter between CHECKBOXREPPARAMS and an empty string.
		/// </summary>
		public void XCheck(string name)
		{
			if (REPParams.GetParam(name) == rReportParams.CHECKBOXREPPARAMS)
			{
				REPParams.SetParam(name, string.Empty);
			}
			else
			{
				REPParams.SetParam(name, rReportParams.CHECKBOXREPPARAMS);
			}
		}
		/// <summary>
		/// Opens a text editor on the stored value and writes it back only when the dialog returns
		/// OK.
		/// </summary>
		private void XText(string c)
		{
			using (frmbbReportEditText frm = new frmbbReportEditText(REPParams.GetParam(c))) { if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) { REPParams.SetParam(c, frm.TEXT); } }
		}
		/// <summary>
		/// Stores frm.DATE only when the dialog returns OK. The int is passed to frmReportDate
		/// unchanged.
		/// </summary>
		private void XDate(string c, System.DateTime d, int e)
		{
			using (frmReportDate frm = new frmReportDate(d, e)) { if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) { REPParams.SetParam(c, frm.DATE); } }
		}
		private void XCombo(string c, string[] d)
		{
			using (frmReportCombo frm = new frmReportCombo(c, d)) { if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) { REPParams.SetParam(c, frm.NUM); } }
		}
		/// <summary>
		/// Each matching item opens its editor. MakeReport runs after every click, including
		/// cancelled dialogs and items that match nothing.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == ReportItems.TXT1)
			{ XText(item.Name); }
			if (item.Name == ReportItems.TXT38)
			{ XText(item.Name); }
			if (item.Name == ReportItems.CHBox3)
			{ XCheck(item.Name); }

			// Clicking TXT40 edits the CHBox2 parameter, which MakeReport compares with
			// CHECKBOXREPPARAMS to choose UTC or local time.
			if (item.Name == ReportItems.TXT40)
			{ XCombo(ReportItems.CHBox2, new string[] { REPLNG.strvykazvlocalcase, REPLNG.strvykazvutccase }); }
			// The date dialogs open on the stored date, or on the current time when the parameter
			// is empty.
			if (item.Name == ReportItems.TXT10)
			{
				if (REPParams.GetParam(ReportItems.TXT10) == string.Empty)
				{ XDate(item.Name, DateTime.Now, 0); }
				else { XDate(item.Name, Convert.ToDateTime(REPParams.GetParam(item.Name)), 0); };
			}
			if (item.Name == ReportItems.TXT12)
			{
				if (REPParams.GetParam(ReportItems.TXT12) == string.Empty)
				{ XDate(item.Name, DateTime.Now, 1); }
				else { XDate(item.Name, Convert.ToDateTime(REPParams.GetParam(item.Name)), 1); };
			}
			MakeReport();
		}
	}

	/// <summary>
	/// Holds one card record for r029UseCar. It also acts as the IComparer that sorts these records
	/// by insertion time.
	/// </summary>
	public class CarData : System.Collections.IComparer
	{
		private int m_Slot = 0;
		private DateTime m_in = System.DateTime.MinValue;
		private DateTime m_out = System.DateTime.MinValue;
		private uint m_km_in = 0;
		private uint m_km_out = 0;
		private string m_driver = string.Empty;
		private string m_Cardnumber = null;


		public int Slot
		{
			get { return m_Slot; }
			set { m_Slot = value; }
		}
		public System.DateTime Time_in
		{
			get { return m_in; }
			set { m_in = value; }
		}
		public System.DateTime Time_out
		{
			get { return m_out; }
			set { m_out = value; }
		}
		public uint Km_in
		{
			get { return m_km_in; }
			set { m_km_in = value; }
		}
		public uint Km_out
		{
			get { return m_km_out; }
			set { m_km_out = value; }
		}
		public string Driver
		{
			get { return m_driver; }
			set { m_driver = value; }
		}
		public string Cardnumber
		{
			get { return m_Cardnumber; }
			set { m_Cardnumber = value; }
		}

		/// <summary>
		/// Stores the values as given. Km_out is the value chosen by the caller, which may be the
		/// insertion reading.
		/// </summary>
		public CarData(int slot, DateTime cas_od, DateTime cas_do, uint km_od, uint km_do, string driver, string cardnumber)
		{
			this.m_Slot = slot;
			this.m_in = cas_od;
			this.m_out = cas_do;
			this.m_km_in = km_od;
			this.m_km_out = km_do;
			this.m_driver = driver;
			this.Cardnumber = cardnumber;
		}
		/// <summary>
		/// Used only to get a comparer instance for sorting.
		/// </summary>
		public CarData()
        {
        }

		/// <summary>
		/// Both arguments must be CarData. Earlier insertion times sort first, and equal times
		/// compare as 0.
		/// </summary>
		public int Compare(object x, object y)
		{
			DateTime dtx = (x as CarData).m_in;
			DateTime dty = (y as CarData).m_in;

			if (dtx > dty) { return 1; }
			if (dtx < dty) { return -1; }
			return 0;
		}
	}

	/// <summary>
	/// Lists calibration records in one of two layouts. The layout is chosen by stand_konstant,
	/// which defaults to false.
	/// </summary>
	public class r030Calibration : bbReport
	{
		//rozsireni zakladni tridy bbReport z MLibs
		private System.DateTime m_cas_od = System.DateTime.MinValue;
		private System.DateTime m_cas_do = System.DateTime.MinValue;

		// Inicializace
		bbDBAppInfo appInfo;
		/// <summary>
		/// An ID of 0 leaves the driver or vehicle field blank. stand_konstant selects the full
		/// layout when true.
		/// </summary>
		int id_ridici; int id_vozidla; bool stand_konstant;
		/// <summary>
		/// Stores the interval and IDs and builds the report at once.
		/// </summary>
		public r030Calibration(bbDBAppInfo info, System.DateTime casod, System.DateTime casdo, int id_ridici, int id_vozidla)
		{
			appInfo = info;
			m_cas_od = casod;
			m_cas_do = casdo;
			this.id_ridici = id_ridici; this.id_vozidla = id_vozidla;
			MakeReport();
		}

		/// <summary>
		/// Only loads the template, without setting appInfo or an interval.
		/// </summary>
		public r030Calibration(bbLng lng)
        {
			Init();
		}

		private void Init()
		{
			this.Template = bbReportItemDocument.LoadFromResource(Rxxxtto.r030Calibration);
			this.Template.Localize(this.GetType(), null);
		}

		/// <summary>
		/// Rebuilds the report inside one commander, which the using block disposes after the
		/// record loop.
		/// </summary>
		public void MakeReport()
		{
			this.Pages.ClearDocument();
			Init();

			// zakladni nastaveni sestavy
			using (bbDBCommander cmd = appInfo.Database.CreateCommander())
			{

				// Blok1 heads the short layout and Blok2 heads the full one. The row block chosen
				// below must match this choice.
				if (!this.stand_konstant) { AddBlock(ReportItems.Blok1); } else { AddBlock(ReportItems.Blok2); };

				if (REPParams.GetParam(ReportItems.TXT1) == string.Empty) { this.SetValue(ReportItems.TXT1, ReportItemType.Text, REPLNG.initFirmName); } else { SetValue(ReportItems.TXT1, ReportItemType.Text, REPParams.GetParam(ReportItems.TXT1)); };

				Fmt.SetReportInterval(this, m_cas_od, m_cas_do);

				// The driver and vehicle are loaded by ID only when the ID is non-zero.
				bbRIDIC ridic; if (this.id_ridici != 0) { ridic = bbRIDIC.LoadByID(cmd, id_ridici); SetValue(ReportItems.TXT14, ReportItemType.Text, ridic.STR_RIDIC); } else { SetValue(ReportItems.TXT14, ReportItemType.Text, string.Empty); }
				bbVOZIDLO voz; if (this.id_vozidla != 0) { voz = bbVOZIDLO.LoadByID(cmd, id_vozidla); SetValue(ReportItems.TXT9, ReportItemType.Text, voz.SPZ + @" " + voz.ZNACKA); } else { SetValue(ReportItems.TXT9, ReportItemType.Text, string.Empty); };


				rXXX.FootService(this, appInfo);

				// obsah
				object[] allrecords = bbCALIBRATION.Load(cmd, appInfo.Uzivatel.ID_WEBGROUP, 0, id_ridici, id_vozidla, m_cas_od, m_cas_do);

				// Adds one block per loaded record.
				foreach (bbCALIBRATION record in allrecords)
				{
					// The short layout shows the old time value, vehicle identity, purpose and
					// next calibration date. The full layout adds tyre, speed, constants, odometer
					// and unit details.
					if (!this.stand_konstant)
					{
						AddBlock(ReportItems.TXT43);
						SetValue(ReportItems.TXT44, ReportItemType.Text, record.OLD_TIME_VALUE.ToString());
						SetValue(ReportItems.TXT9, ReportItemType.Text, record.VEHICLE_REGISTRATION_NUMBER);
						SetValue(ReportItems.TXT46, ReportItemType.Text, record.VEHICLE_REGISTRATION_NATION_STR);
						SetValue(ReportItems.TXT48, ReportItemType.Text, record.VEHICLE_IDENTIFICATION_NUMBER);
						SetValue(ReportItems.TXT50, ReportItemType.Text, record.CALIBRATION_PURPOSE_STR);
						SetValue(ReportItems.TXT52, ReportItemType.Text, record.NEXT_CALIBRATION_DATE.ToShortDateString());
					}
					else
					{
						AddBlock(ReportItems.TXT65);
						SetValue(ReportItems.TXT50, ReportItemType.Text, record.CALIBRATION_PURPOSE_STR);
						SetValue(ReportItems.TXT52, ReportItemType.Text, record.NEXT_CALIBRATION_DATE.ToShortDateString());
						SetValue(ReportItems.TXT9, ReportItemType.Text, record.VEHICLE_REGISTRATION_NUMBER);
						SetValue(ReportItems.TXT46, ReportItemType.Text, record.VEHICLE_REGISTRATION_NATION_STR);
						SetValue(ReportItems.TXT48, ReportItemType.Text, record.VEHICLE_IDENTIFICATION_NUMBER);
						SetValue(ReportItems.TXT54, ReportItemType.Text, record.TYRE_SIZE);
						SetValue(ReportItems.TXT56, ReportItemType.Text, record.AUTHORIZED_SPEED + @" " + REPLNG.kmh);
						SetValue(ReportItems.TXT58, ReportItemType.Text, record.L_TYRE_CIRKUMFERENCE.ToString());
						SetValue(ReportItems.TXT44, ReportItemType.Text, record.OLD_TIME_VALUE.ToString());
						SetValue(ReportItems.TXT60, ReportItemType.Text, record.NEW_TIME_VALUE.ToString());
						SetValue(ReportItems.TXT62, ReportItemType.Text, record.OLD_ODOMETER_VALUE + @" " + REPLNG.km);
						SetValue(ReportItems.TXT64, ReportItemType.Text, record.NEW_ODOMETER_VALUE + @" " + REPLNG.km);
						SetValue(ReportItems.TXT66, ReportItemType.Text, record.K_EQUIPMENT_CONSTANT.ToString());
						SetValue(ReportItems.TXT68, ReportItemType.Text, record.W_VEHICLE_CONSTANT.ToString());
						SetValue(ReportItems.TXT70, ReportItemType.Text, record.VU_PART_NUMBER);
						SetValue(ReportItems.TXT72, ReportItemType.Text, record.VU_SERIAL_NUMBER + @" " + record.VU_SN_MANUFACTURER_CODE_STR);
						SetValue(ReportItems.TXT74, ReportItemType.Text, record.SE_SERIAL_NUMBER + @" " + record.SE_SN_MANUFACTURER_CODE_STR);

					};
				}
			}
		}
		//Obrazek do zahlavi
		public override System.Drawing.Image GetImage(string name)
		{
			if (name == ReportItems.picSmallLogo)
			{ return Rxxxtto.Warn16x16; }
			return null;
		}
		private void XText(string c)
		{
			using (frmbbReportEditText frm = new frmbbReportEditText(REPParams.GetParam(c))) { if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) { REPParams.SetParam(c, frm.TEXT); } }
		}
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == ReportItems.TXT1) { XText(item.Name); }
			// CMDCONST and CMDCAL switch between the full and short layouts. Every click then
			// rebuilds.
			if (item.Name == ReportItems.CMDCONST) { stand_konstant = true; }
			if (item.Name == ReportItems.CMDCAL) { stand_konstant = false; }
			MakeReport();
		}
	}
	/// <summary>
	/// Report with registration metadata. It lists bbDKEYDATA records for an interval, filtered by
	/// the CBOXREPORTEVID choice.
	/// </summary>
	public class r031EvidDkey : milaBexReport
	{
		private bbDBAppInfo appInfo;
		private object[] olddata;
		private System.DateTime m_cas_od = System.DateTime.MinValue;
		private System.DateTime m_cas_do = System.DateTime.MinValue;

		// Povinne informace o Reportu
		public override string ReportID
		{
			get
			{
				return ReportItems.R031_ID;
			}
		}
		public override string ReportName
		{
			get
			{
				return REPLNG.r031;
			}
		}
		public override string ReportDescription
		{
			get
			{
				return REPLNG.GRP_Summary;
			}
		}
		public override milaBexReportGroupInfo ReportGroup
		{
			get { return new Reports.grpSummary(); }
		}
		/// <summary>
		/// Lists the default grid and driver groups that the report belongs to.
		/// </summary>
		public override string[] WorkGroups
		{
			get
			{
				return new string[] { bbReportsDefinition.Group_DefaultGroups.cons_Group_Grid, bbReportsDefinition.Group_DefaultGroups.cons_Group_Driver };
			}
		}

		public override Image ReportIcon
		{
			get
			{
				return Rxxxtto.zest16;
			}
		}

		/// <summary>
		/// Declares that MakeReport needs the AppInfo and Interval values from the parameters.
		/// </summary>
		public override milaBexReportParams.ReportParamType[] RequiredParams
		{
			get
			{
				return new milaBexReportParams.ReportParamType[] { milaBexReportParams.ReportParamType.AppInfo, milaBexReportParams.ReportParamType.Interval };
			}
		}

		/// <summary>
		/// Takes appInfo and the interval from the parameters, loads the template and then fills
		/// it.
		/// </summary>
		public override void MakeReport(milaBexReportParams reportparams)
		{
			appInfo = reportparams.Info;
			m_cas_od = reportparams.CAS_OD;
			m_cas_do = reportparams.CAS_DO;
			Init();
			UpdateReport();
		}

		/// <summary>
		/// Stores the sources without loading the template. UpdateReport does not load it, so Init
		/// must run first, through MakeReport or the bbLng constructor.
		/// </summary>
		public r031EvidDkey(bbDBAppInfo info, DateTime casod, DateTime casdo)
		{
			appInfo = info;
			m_cas_od = casod;
			m_cas_do = casdo;
		}
		public r031EvidDkey()
        {
        }
        public r031EvidDkey(bbLng lng)
        {
			Init();
		}

		private void Init()
		{
			this.Template = bbReportItemDocument.LoadFromResource(Rxxxtto.r031EvidDkey);
			this.Template.Localize(this.GetType(), null);
		}

		/// <summary>
		/// Clears the pages, writes the header and footer, then adds one row block per loaded
		/// record in sorted order.
		/// </summary>
		public void UpdateReport()
		{
			this.Pages.ClearDocument();
			AddBlock(ReportItems.Blok1);

			rXXX.HeadService(this, appInfo, Libs.License.LicenseInfo.MULTILICENSE);


			// The header text follows the CBOXREPORTEVID choice, with unknown values treated as
			// the all-records title.
			SetValue(ReportItems.TXT4, ReportItemType.Text, this.SetHeaderTextValue(REPParams.GetParam(ReportItems.CBOXREPORTEVID)));

			rXXX.FootService(this, appInfo);

			using (bbDBCommander cmd = appInfo.Database.CreateCommander())
			{
				// The same choice becomes the filter string passed to bbDKEYDATA.Load. The loaded
				// array is kept in olddata.
				olddata = bbDKEYDATA.Load(cmd, appInfo, appInfo.Uzivatel.ID_WEBGROUP, m_cas_od, m_cas_do, 0, 0, 0, SetPrriznakDefaultValue(REPParams.GetParam(ReportItems.CBOXREPORTEVID)), true);

				// Sorts the records with bbPropertyComparer, keyed on the REPLNG.strprezkidat
				// value.
				Libs.Utils.bbPropertyComparer sorter = new Libs.Utils.bbPropertyComparer(REPLNG.strprezkidat, true);
				this.olddata = sorter.SortArray(this.olddata);

				foreach (bbDKEYDATA record in olddata)
				{
					AddBlock(ReportItems.TXT2);
					SetValue(ReportItems.TXT1, ReportItemType.Text, record.CAS_DO.ToString());
					SetValue(ReportItems.TXT0, ReportItemType.Text, record.CAS_OD.ToString());
					SetValue(ReportItems.TXT14, ReportItemType.Text, record.STR_RIDIC);
					SetValue(ReportItems.TXT9, ReportItemType.Text, record.VOZ_SPZ);
					SetValue(ReportItems.TXT3, ReportItemType.Text, record.DOWNLOADDATE.ToShortDateString());
				}

			}
		}

		public override Image GetImage(string name)
		{
			if (name == "picSmallLogo")
			{ return Rxxxtto.Warn16x16; }
			return null;
		}
		/// <summary>
		/// Maps the three known CBOXREPORTEVID values to titles. Any other value, including an
		/// empty one, falls back to the all-records title.
		/// </summary>
		private string SetHeaderTextValue(string c)
		{
			switch (c)
			{
				case rReportParams.CBOXREPORTEVIDALLDKEYDATA: { return REPLNG.strevidencevyctenikaretavozidel; }
				case rReportParams.CBOXREPORTEVIDCARDS: { return REPLNG.strevidencevyctenikaret; }
				case rReportParams.CBOXREPORTEVIDVEHICLES: { return REPLNG.strevidencevyctenivozidel; }
			}
			return REPLNG.strevidencevyctenikaretavozidel;
		}

		/// <summary>
		/// Maps the cards and vehicles choices to their DKEY_TYPY values. The all-records choice
		/// and any unknown value give an empty string.
		/// </summary>
		private string SetPrriznakDefaultValue(string c)
		{
			switch (c)
			{
				case rReportParams.CBOXREPORTEVIDALLDKEYDATA: { return string.Empty; }
				case rReportParams.CBOXREPORTEVIDCARDS: { return bbDefinitions.DKEY_TYPY.prCARD; }
				case rReportParams.CBOXREPORTEVIDVEHICLES: { return bbDefinitions.DKEY_TYPY.prVOZIDLO; }
			}
			return string.Empty;
		}

		/// <summary>
		/// Toggles a parameter between CHECKBOXREPPARAMS and an empty string.
		/// </summary>
		private void XCheck(string c)
		{
			if (REPParams.GetParam(c) == rReportParams.CHECKBOXREPPARAMS)
			{
				REPParams.SetParam(c, string.Empty);
			}
			else
			{
				REPParams.SetParam(c, rReportParams.CHECKBOXREPPARAMS);
			}
		}
		public void XText(string name)
		{
			using (frmbbReportEditText frm = new frmbbReportEditText(REPParams.GetParam(name))) { if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) { REPParams.SetParam(name, frm.TEXT); } }
		}
		private void XCombo(string c, string[] d)
		{
			using (frmReportCombo frm = new frmReportCombo(c, d)) { if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) { REPParams.SetParam(c, frm.NUM); } }
		}
		/// <summary>
		/// TXT1 edits the firm text and CMD2 picks the record kind. UpdateReport runs after every
		/// click, even when a dialog is cancelled.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == ReportItems.TXT1)
			{ XText(item.Name); }
			if (item.Name == ReportItems.CMD2)
			{ XCombo(ReportItems.CBOXREPORTEVID, new string[] { REPLNG.strR031zobrazitvse, REPLNG.strR031zobrazitkarty, REPLNG.strR031zobrazitvozidla }); }

			UpdateReport();
		}
	}
}
