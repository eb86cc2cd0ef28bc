/*
 * Shows calibration records as a selection dialog, filtered by a date range, a driver and a
 * vehicle. The form switches between two states: in Look the list is enabled and the filter is
 * locked, and in Search the reverse holds. UpdateStates applies the state each time the State
 * setter runs. The main constructor restores the saved filter, loads the list and enters Look.
 * Starting a search reloads the list, saves the filter and returns to Look. Selecting a row fills
 * the read-only detail boxes, and confirming copies that row into Calibration with DialogResult
 * OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO
{
	// Přehled kalibrací
	public partial class frmCalibration : Form
	{
		// Editovaný stav
		public enum EditState { Look, Search };
		
		// Chybové hlášení
		public static App.bbL strError = new App.bbL("Chyba: ", "");
		// Uložené nastavení filtru
		public static App.bbAppSetting<DateTime> SET_CAS_OD = new App.bbAppSetting<DateTime>(App.bbAppSettingsValueContext.APPLICATION, default(DateTime));
		/// <summary>
		/// Each setting uses the APPLICATION context. LoadSettings passes its own fallback to
		/// GetValue and does not use the default given here.
		/// </summary>
		public static App.bbAppSetting<DateTime> SET_CAS_DO = new App.bbAppSetting<DateTime>(App.bbAppSettingsValueContext.APPLICATION, default(DateTime));
		public static App.bbAppSetting<long> SET_RIDIC_ID = new App.bbAppSetting<long>(App.bbAppSettingsValueContext.APPLICATION, 0L);
		public static App.bbAppSetting<string> SET_RIDIC_TEXT = new App.bbAppSetting<string>(App.bbAppSettingsValueContext.APPLICATION, null);
		public static App.bbAppSetting<long> SET_VOZIDLO_ID = new App.bbAppSetting<long>(App.bbAppSettingsValueContext.APPLICATION, 0L);
		public static App.bbAppSetting<string> SET_VOZIDLO_TEXT = new App.bbAppSetting<string>(App.bbAppSettingsValueContext.APPLICATION, null);

		// Databáze
		Bussiness.bbDBAppInfo Setting;
		// Vybraný záznam kalibrace
		Objects.bbCALIBRATION _Calibration = null;
		// Vrací záznam
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Objects.bbCALIBRATION Calibration
		{
			get { return _Calibration; }
			set { _Calibration = value; }
		}
		                 
		// Upravuje vstupní stav
		EditState _State;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditState State
		{
			set
			{
				this._State = value;
				// The property has no getter, so code in this class reads _State directly.
				UpdateStates();
			}
		}

		// Konstruktor pro lokalizaci
		public frmCalibration(App.bbLng lng)
		{
			// This constructor only builds and localizes the controls. It leaves Setting
			// unassigned and does not load any data.
			InitializeComponent();
			App.bbLocalizationWinForms.Localize(App.bbApp.Lng, this, null);
		}
		// Konstruktor
		public frmCalibration(Bussiness.bbDBAppInfo Info)
		{
			Setting = Info;
			InitializeComponent();
			// The filter controls must be filled before DBLOAD, because DBLOAD reads them. Setting
			// State last makes the toolbar match the Look state.
			LoadSettings();
			DBLOAD(true);
			State = EditState.Look;
		}

		// Načte kalibrace
		public void DBLOAD(bool UpdateLayout)
		{
			// Načtení kalibrací podle filtru
			using (var Com = Setting.Database.CreateCommander())
			{
				// Driver and vehicle are passed as their DBValue, which is 0L when the box holds
				// no choice. The commander is disposed once the list is filled.
				tlList.FromObjects(Objects.bbCALIBRATION.Load(Com, Setting.Uzivatel.ID_WEBGROUP, 0,
					reRidic.DBValue, reCar.DBValue, dtmOd.Value, dtmTo.Value));
				// The list is ordered newest first before PrepareRows builds the visible rows.
				tlList.Header.SortBy("UTC_DATUM", Libs.Ctrls.SortByCommand.Descend);
				tlList.PrepareRows();
			}
		}
		// Nastaví stav editoru
		public void SetStateAndFocus(EditState _State, bool _SetFocus)
		{
			this.State = _State;
			if (_SetFocus)
			{ // Potřebují vizuální kontrolu
				try
				{
					// Focus moves only when returning to Look. Search mode has no focus target
					// here.
					if (_State == EditState.Look) tlList.Focus();  // Pokud se vrací k prohlížení, pak nastavím focus do prohlížeče
				}
				catch (Exception ex)
				{
					MessageBox.Show(strError + ex.Message);
				}
			}
		}
		// Upraví stavy
		public void UpdateStates()
		{
			// TOOLBAR
			tsbView.Visible = (_State == EditState.Look);
			// View, Cancel and Search appear only in Look, and Start and End appear only in
			// Search. The list and the filter group are never enabled at the same time.
			tsbCancel.Visible = (_State == EditState.Look);
			tsbSep1.Visible = (_State == EditState.Look);
			tsbSearch.Visible = (_State == EditState.Look);
			tsbSearchStart.Visible = (_State == EditState.Search);
			tsbSearchEnd.Visible = (_State == EditState.Search);
			tlList.Enabled = (this._State == EditState.Look);
			gbFilter.Enabled = (this._State == EditState.Search);
		}

		// Výsledek dialogu OK - vybraná položka ze seznamu
		void bt_Click(object sender, EventArgs e)
		{
			// With no row selected, _Calibration keeps its earlier value, null at first, yet the
			// result is still OK.
			if (tlList.SelectedRow != null) _Calibration = tlList.SelectedRow.DataObject as Objects.bbCALIBRATION;
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		// Výsledek dialogu - zrušeno
		void btCancel_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		// Návrat k prohlížení
		void frmArticles_Load(object sender, EventArgs e)
		{
			// Handles the Search End button and Escape in Search. It returns to Look without
			// reloading the list or saving the filter.
			SetStateAndFocus(EditState.Look, true);
		}

		// Reakce na klávesu
		void frmCalibration_KeyUp(object sender, KeyEventArgs e)
		{
			// Keys pressed together with Ctrl are ignored. Escape cancels the dialog in Look and
			// leaves the search in Search, and Enter confirms only in Look.
			if (!e.Control)
			{
				if (e.KeyCode == Keys.Escape)
				{
					if (_State == EditState.Look) { btCancel_Click(null, null); e.Handled = true; } // Zrušit
					else
					{ this.frmArticles_Load(null, null); e.Handled = true; }
				}
				if (e.KeyCode == Keys.Enter)
				{
					if (_State == EditState.Look) bt_Click(null, null);
				}
			}
		}

		// Vybrat řidiče
		void reRidic_RefButtonClick(object sender, EventArgs e)
		{
			// A null result leaves the driver box unchanged.
			var uRidic = FRM.GetRidic(Setting, false, 0, this);
			if (uRidic != null)
			{
				reRidic.DBValue = uRidic.ID_RIDICI;
				reRidic.Text = uRidic.STR_RIDIC;
			}
		}

		// Vybrat vozidlo
		void reCar_RefButtonClick(object sender, EventArgs e)
		{
			// A null result leaves the vehicle box unchanged.
			var uVozidlo = FRM.GetVozidlo(Setting, false, 0, this);
			if (uVozidlo != null)
			{
				reCar.DBValue = uVozidlo.ID_VOZIDLA;
				reCar.Text = uVozidlo.SPZ;
			}
		}

		// Kliknutí tlačítkem hledání
		void tsbSearch_Click(object sender, EventArgs e)
		{
			State = EditState.Search;
		}

		// Kliknutí tlačítkem hledání - Provedení
		void tsbSearchStart_Click(object sender, EventArgs e)
		{
			// The list is reloaded before the filter is saved. Switching to Look then locks the
			// filter again.
			DBLOAD(false);                // Naplnění seznamu s filtrací
			SaveSettings();               // Uložení filtru
			State = EditState.Look;
		}

		// Načtení náhledu
		void tlList_OnSelectRow(int Index, Libs.Ctrls.TreeGridRow Row)
		{
			// Rows whose DataObject is not a bbCALIBRATION leave the detail boxes as they were.
			Objects.bbCALIBRATION rQ = Row.DataObject as Objects.bbCALIBRATION;
			if (rQ == null) return;
			txtPrp.Text = rQ.CALIBRATION_PURPOSE_STR;
			txtVIN.Text = rQ.VEHICLE_IDENTIFICATION_NUMBER;
			txtRegNum.Text = rQ.VEHICLE_REGISTRATION_NUMBER;
			txtRegNat.Text = rQ.VEHICLE_REGISTRATION_NATION_STR;
			// Numbers and dates are shown through ToString, so they follow the current culture.
			txtW.Text = rQ.W_VEHICLE_CONSTANT.ToString();
			txtK.Text = rQ.K_EQUIPMENT_CONSTANT.ToString();
			txtSpd.Text = rQ.AUTHORIZED_SPEED.ToString();
			txtOb.Text = rQ.L_TYRE_CIRKUMFERENCE.ToString();
			txtPlaštěSize.Text = rQ.TYRE_SIZE;
			txtOldDate.Text = rQ.OLD_TIME_VALUE.ToString();
			txtCasoveNov.Text = rQ.NEW_TIME_VALUE.ToString();
			txtOldOdom.Text = rQ.OLD_ODOMETER_VALUE.ToString();
			txtNewOdom.Text = rQ.NEW_ODOMETER_VALUE.ToString();
			txtVuPN.Text = rQ.VU_PART_NUMBER;
			txtVuSN.Text = rQ.VU_SERIAL_NUMBER;
			txtSeSN.Text = rQ.SE_SERIAL_NUMBER;
			txtWorkName.Text = rQ.WORKSHOP_NAME;
			txtWorkAddress.Text = rQ.WORKSHOP_ADDRESS;
			txtWorkCardNum.Text = rQ.WORKSHOP_CARD_NUMBER;
			txtWorkCardExpire.Text = rQ.WORKSHOP_CARD_EXPIRY.ToString();
			txtWorkCardNat.Text = rQ.WORKSHOP_CARD_NATION_STR;
		}

		// Uloží nastavení editoru
		void SaveSettings()
		{
			// Nastavení kalibrací
			SET_CAS_OD.Value_USER = dtmOd.Value;
			// The text of each reference box is saved with its ID, so LoadSettings can restore the
			// shown label without a lookup.
			SET_CAS_DO.Value_USER = dtmTo.Value;
			SET_RIDIC_ID.Value_USER = reRidic.DBValue;
			SET_RIDIC_TEXT.Value_USER = reRidic.Text;
			SET_VOZIDLO_ID.Value_USER = reCar.DBValue;
			SET_VOZIDLO_TEXT.Value_USER = reCar.Text;
		}

		// Načte nastavení editoru
		void LoadSettings()
		{
			// Nastavení kalibrací
			dtmOd.Value = SET_CAS_OD.GetValue(DateTime.Now.AddMonths(-6));
			// With nothing saved, the range is the six months ending at the moment the form opens.
			dtmTo.Value = SET_CAS_DO.GetValue(DateTime.Now);
			reRidic.DBValue = SET_RIDIC_ID.GetValue(0L);
			reRidic.Text = SET_RIDIC_TEXT.GetValue("");
			reCar.DBValue = SET_VOZIDLO_ID.GetValue(0L);
			reCar.Text = SET_VOZIDLO_TEXT.GetValue("");
		}

		// Náhled sestavy
		void tsbExcel_Click(object sender, EventArgs e)
		{
			// The report reads the filter controls as they are now, casting the IDs from long to
			// int. The preview is disposed after its dialog closes.
			using (var frmPrew = new Libs.Report.frmbbReportPreview(new Welmerio.Reports.r030Calibration(Setting, dtmOd.Value, dtmTo.Value,
				(int)reRidic.DBValue, (int)reCar.DBValue), Bussiness.bbStorage.TemporaryCSVFile))
				frmPrew.ShowDialog();
		}

	}
}
