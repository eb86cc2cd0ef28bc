/*
 * Modal dialog for one vehicle object. Two buttons toggle the vehicle's protocol and
 * driver-card-ignore settings, and the request panel builds a manual download request from a day
 * count and five switches, then assigns it to the vehicle's Request. Each toggle handler calls a
 * method on the vehicle and then ShowProtocol, which relabels both buttons from the vehicle's
 * current state. An exception in any handler is shown in an error box, and the dialog stays open.
 * The static Show helper creates, shows and disposes the dialog.
 */
using System;
using System.Windows.Forms;
using lornerex.App;
using lornerex.WelmerioIII.Core.Services.DBRIII;

namespace lornerex.Welmerio.UI.WinForms.DBR
{
	public partial class DlgVehicleSetup : Form
	{
		public static bbL strErrorTitle = new bbL(STRINGS.STR_ERROR, STRINGS.STR_CATEGORY_BB_WELMERIO_PORTABLE);
		public static bbL strInfoTitle = new bbL(STRINGS.STR_INFO, STRINGS.STR_CATEGORY_BB_WELMERIO_PORTABLE);

		public static bbL strVehicleProperties = new bbL(STRINGS.STR_VEHICLE_PROPERTIES, STRINGS.STR_CATEGORY_BB_WELMERIO_PORTABLE);
		public static bbL strSwitchToT1 = new bbL(STRINGS.STR_SWITCH_TO_T1, STRINGS.STR_CATEGORY_BB_WELMERIO_PORTABLE);
		public static bbL strSwitchToT0 = new bbL(STRINGS.STR_SWITCH_TO_T0, STRINGS.STR_CATEGORY_BB_WELMERIO_PORTABLE);
		public static bbL strAllowWithoutCard = new bbL(STRINGS.STR_ALLOW_WITHOUT_CARD, STRINGS.STR_CATEGORY_BB_WELMERIO_PORTABLE);
		public static bbL strDisallowWithoutCard = new bbL(STRINGS.STR_DISALLOW_WITHOUT_CARD, STRINGS.STR_CATEGORY_BB_WELMERIO_PORTABLE);
		public static bbL strRequestSent = new bbL(STRINGS.STR_REQUEST_SENT_TO_VEHICLE, STRINGS.STR_CATEGORY_BB_WELMERIO_PORTABLE);

		private bbDBRIIIVozidlo_ths vehicle = null;

		public DlgVehicleSetup(bbLng lng) : base()
		{
			InitializeComponent();
			bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
		}

		/// <summary>
		/// Unlike the other constructor, this one runs no localization pass. The title is the
		/// vehicle-properties text followed by the vehicle's RZ value, and every request input
		/// starts at zero or off.
		/// </summary>
		public DlgVehicleSetup(bbDBRIIIVozidlo_ths vozidlo) : base()
		{
			InitializeComponent();
			vehicle  = vozidlo;
			Text = strVehicleProperties + vozidlo.RZ;

			ShowProtocol();

			numDays.Value = 0;
			chkEventsAndFaults.Value = false;
			chkTechnicalData.Value = false;
			chkDetailedSpeed.Value = false;
			chkCardSlot1.Value = false;
			chkCardSlot2.Value = false;
		}

		public static void Show(IWin32Window owner, bbDBRIIIVozidlo_ths vozidlo)
		{
			using (var dlg = new DlgVehicleSetup(vozidlo))
				dlg.ShowDialog(owner);
		}

		/// <summary>
		/// Each label names the action a click performs next, so it is the opposite of the
		/// vehicle's current state.
		/// </summary>
		private void ShowProtocol()
		{
			// A value of 0 offers switching to T1; any other value offers switching to T0.
			if (vehicle.PROTOCOL_T0_T1 == 0)
				btnSwitchProtocol.Text = strSwitchToT1;
			else
				btnSwitchProtocol.Text = strSwitchToT0;
			
			if (vehicle.DRIVERCARD_IGNORE == false)
				btnDrivercardIgnore.Text = strAllowWithoutCard;
			else
				btnDrivercardIgnore.Text = strDisallowWithoutCard;
		}

		private void btnSwitchProtocol_Click(object sender, EventArgs e)
		{
			try
			{
				vehicle.SwitchProtocol();
				ShowProtocol();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, strErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnDrivercardIgnore_Click(object sender, EventArgs e)
		{
			try
			{
				vehicle.SwitchDrivercardIgnore();
				ShowProtocol();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, strErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnSendRequest_Click(object sender, EventArgs e)
		{
			try
			{
				// The day count is clamped to 0..365, the same range the designer sets on numDays.
				int days = (int) numDays.Value;
				if (days < 0)
					days = 0;
				if (days > 365)
					days = 365;

				bbDBRIIIManualDownloadRequest request = new bbDBRIIIManualDownloadRequest();
				// With days = 7, DayEnd is the start of tomorrow in UTC and DayStart is seven days
				// earlier. The range then covers today and the six days before it. With days = 0,
				// neither date is set on the request.
				if (days > 0)
				{
					request.DayStart = bbDateTime.StartOfTheDay(DateTime.UtcNow.AddDays(1)).AddDays(-days);
					request.DayEnd = bbDateTime.StartOfTheDay(DateTime.UtcNow.AddDays(1));
				}
				request.EventsAndFaults = chkEventsAndFaults.Value;
				request.TechnicalData = chkTechnicalData.Value;
				request.DetailedSpeed = chkDetailedSpeed.Value;
				request.CardSlot1 = chkCardSlot1.Value;
				request.CardSlot2 = chkCardSlot2.Value;

				// Storing the request on the vehicle is the only sending step here. Setting
				// DialogResult afterwards closes the modal dialog.
				vehicle.Request.ManualRequest = request;

				MessageBox.Show(strRequestSent, strInfoTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, strErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				components?.Dispose();
			base.Dispose(disposing);
		}
	}
}
