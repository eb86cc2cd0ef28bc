/*
 * Builds a list of driver card insertions and withdrawals for one vehicle from a downloaded
 * vehicle-unit file. The constructor stores the database info, import and parsed data, and calls
 * MakeReport only when an import is given. MakeReport fills the header from the import's vehicle,
 * then adds one block per card record. Clicking the company name or owner edits that stored
 * parameter, and every click rebuilds the report.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Objects;
using System;
using System.Drawing;
namespace lornerex.Welmerio.Reports
{
	public partial class r024InsertCardCar : bbReport
	{
		private ValbevoDDPData valbevoDDPData;
		private bbDigitachImportII bbDigitachImport;
		private bbDBAppInfo AppInfo;

		public r024InsertCardCar(bbDBAppInfo info, bbDigitachImportII import, ValbevoDDPData data)
		{
			AppInfo = info;
			valbevoDDPData = data;
			bbDigitachImport = import;
			if (import == null)
			{
				return;
			}
			MakeReport();
		}

		public r024InsertCardCar(bbLng lng)
		{
			LocalizeTemplate();
		}

        private void LocalizeTemplate()
        {
			Template = bbReportItemDocument.LoadFromResource(Templates.insertact);
			Template.Localize(base.GetType(), null);
		}

		/// <summary>
		/// The document is cleared and the template reloaded first; if the import has no database
		/// vehicle, the method stops there and the report stays empty.
		/// </summary>
		public void MakeReport()
		{
			Pages.ClearDocument();
			LocalizeTemplate();
			bbVOZIDLO DBVozidlo = bbDigitachImport.Vozidlo.DBVozidlo;
			if (DBVozidlo == null)
			{
				return;
			}
			AddBlock(Strings.Reportheadline);
			// An empty stored company name falls back to REPLNG.initFirmName.
			if (REPParams.GetParam(Strings.companyname) == string.Empty)
			{
				SetValue(Strings.companyname, Strings.Headlineout, REPLNG.initFirmName);
			}
			else
			{
				SetValue(Strings.companyname, Strings.Headlineout, REPParams.GetParam(Strings.companyname));
			}
			// In DEMO mode the header image and owner are drawn transparent; otherwise the company
			// name is hidden and the owner is shown bold.
			if (AppInfo.Mode == milaBexMode.DEMO)
			{
				SetValue(Strings.headerimage, Strings.HeadlineoutColor, Color.Transparent);
				SetValue(Strings.Reportowner, Strings.HeadlineoutColor, Color.Transparent);
			}
			else
			{
				SetValue(Strings.companyname, Strings.Headlinebold, false);
				SetValue(Strings.companyname, Strings.HeadlineoutColor, Color.Transparent);
				SetValue(Strings.Reportowner, Strings.Headlinebold, true);
			}
			SetValue(Strings.Reportowner, Strings.Headlineout, REPParams.GetParam(Strings.Reportowner));
			Fmt.SetReportInterval(this, bbDigitachImport.DataRange.CAS_OD, bbDigitachImport.DataRange.CAS_DO);
			SetValue(Strings.UnitNumberPlate, Strings.Headlineout, DBVozidlo.SPZ);
			SetValue(Strings.UnitVIN, Strings.Headlineout, DBVozidlo.VYRCISVIN);
			SetValue(Strings.UnitState, Strings.Headlineout, DBVozidlo.STATEVID);
			rXXX.FootService(this, AppInfo);
			string lastSurname = string.Empty;
			string lastFirstName = string.Empty;
			DateTime lastInsertionTime = DateTime.MinValue;
			DateTime lastWithdrawalTime = DateTime.MinValue;
			double lastInsertionOdometer = 0.0;
			double lastWithdrawalOdometer = 0.0;
			// Only VuActivities entries of type ValbevoDDP_030_VuActivities are read; other
			// entries are skipped.
			for (int i = 0; i < valbevoDDPData.VuActivities.Count; i++)
			{
				object maybe = valbevoDDPData.VuActivities[i];
				if (maybe is ValbevoDDP_030_VuActivities)
				{
					foreach (ValbevoVuCardIWRecord valbevoVuCardIWRecord in (maybe as ValbevoDDP_030_VuActivities).VuCardIWData.VuCardIWRecords)
					{
						// A record is printed only when one of its six fields differs from the
						// last printed record, so only adjacent repeats are dropped: records A, A,
						// B, A print as A, B, A. The starting values are empty names,
						// DateTime.MinValue and zero odometers.
						if (lastSurname != valbevoVuCardIWRecord.CardHolderName.HolderSurname.Name || lastFirstName != valbevoVuCardIWRecord.CardHolderName.HolderFirstName.Name || lastInsertionTime != valbevoVuCardIWRecord.CardInsertionTime.Value || lastWithdrawalTime != valbevoVuCardIWRecord.CardWithdrawalTime.Value || lastInsertionOdometer != valbevoVuCardIWRecord.VehicleOdometerValueAtInsertion.Value || lastWithdrawalOdometer != valbevoVuCardIWRecord.VehicleOdometerValueAtWithDrawal.Value)
						{
							AddBlock(Strings.headerpart);
							SetValue(Strings.Reportdrivername, Strings.Headlineout, valbevoVuCardIWRecord.CardHolderName.HolderSurname.Name + Strings.Errordelimiter + valbevoVuCardIWRecord.CardHolderName.HolderFirstName.Name);
							SetValue(Strings.Reportinsertiontime, Strings.Headlineout, valbevoVuCardIWRecord.CardInsertionTime.Value.ToString(Strings.DateTimeFormat));
							SetValue(Strings.Reportodometerinit, Strings.Headlineout, valbevoVuCardIWRecord.VehicleOdometerValueAtInsertion.Value.ToString());
							SetValue(Strings.Reportwithdrawaltime, Strings.Headlineout, valbevoVuCardIWRecord.CardWithdrawalTime.Value.ToString(Strings.DateTimeFormat));
							SetValue(Strings.Reportodometerfinal, Strings.Headlineout, valbevoVuCardIWRecord.VehicleOdometerValueAtWithDrawal.Value.ToString());
							// For the driver slot, distance is the withdrawal odometer minus the
							// insertion odometer, so 125430 minus 125100 gives 330. The co-driver
							// slot shows Strings.OdometerValueCodriversname as its distance. Any
							// other slot writes that text into the slot cell and sets no distance.
							if (valbevoVuCardIWRecord.CardSlotNumber.Value == ValbevoCardSlotNumberValue.DriversSlotNumber)
							{
								SetValue(Strings.Odometerdistance, Strings.Headlineout, (valbevoVuCardIWRecord.VehicleOdometerValueAtWithDrawal.Value - valbevoVuCardIWRecord.VehicleOdometerValueAtInsertion.Value).ToString());
								SetValue(Strings.Reportslot, Strings.Headlineout, Strings.clSlotNumberValueDrivers);
							}
							if (valbevoVuCardIWRecord.CardSlotNumber.Value == ValbevoCardSlotNumberValue.Co_DriversSlotNumber)
							{
								SetValue(Strings.Odometerdistance, Strings.Headlineout, Strings.OdometerValueCodriversname);
								SetValue(Strings.Reportslot, Strings.Headlineout, Strings.clSlotNumberValueCodriver);
							}
							if (valbevoVuCardIWRecord.CardSlotNumber.Value != ValbevoCardSlotNumberValue.DriversSlotNumber && valbevoVuCardIWRecord.CardSlotNumber.Value != ValbevoCardSlotNumberValue.Co_DriversSlotNumber)
							{
								SetValue(Strings.Reportslot, Strings.Headlineout, Strings.OdometerValueCodriversname);
							}
							// Driving time is the TimeSpan from insertion to withdrawal in its
							// default text form.
							SetValue(Strings.Reportdrivingtime, Strings.Headlineout, (valbevoVuCardIWRecord.CardWithdrawalTime.Value - valbevoVuCardIWRecord.CardInsertionTime.Value).ToString());
							lastSurname = valbevoVuCardIWRecord.CardHolderName.HolderSurname.Name;
							lastFirstName = valbevoVuCardIWRecord.CardHolderName.HolderFirstName.Name;
							lastInsertionTime = valbevoVuCardIWRecord.CardInsertionTime.Value;
							lastWithdrawalTime = valbevoVuCardIWRecord.CardWithdrawalTime.Value;
							lastInsertionOdometer = valbevoVuCardIWRecord.VehicleOdometerValueAtInsertion.Value;
							lastWithdrawalOdometer = valbevoVuCardIWRecord.VehicleOdometerValueAtWithDrawal.Value;
						}
					}
				}
			}
		}

		public override Image GetImage(string name)
		{
			if (name == Strings.ItemBackground)
			{
				return Resources.logo_report;
			}
			return null;
		}

		/// <summary>
		/// Shows the editor with the stored value of the named parameter and saves it back only on
		/// OK.
		/// </summary>
		public void XText(string name)
		{
			using (frmbbReportEditText frmbbReportEditText = new frmbbReportEditText(REPParams.GetParam(name)))
			{
				if (frmbbReportEditText.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					REPParams.SetParam(name, frmbbReportEditText.TEXT);
				}
			}
		}

		/// <summary>
		/// MakeReport runs after every click, so an edited parameter shows at once and other clicks
		/// just redraw.
		/// </summary>
		public override void ActiveItemClicked(bbReportItem item, object userParams)
		{
			if (item.Name == Strings.companyname)
			{
				XText(item.Name);
			}
			if (item.Name == Strings.Reportowner)
			{
				XText(item.Name);
			}
			MakeReport();
		}
	}
}
