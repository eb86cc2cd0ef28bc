/*
 * Edits one hand-entered block of timed activity records for a driver. The form creates or loads a
 * bbDATABLOCK, lets the user add, change and remove records and set the driver, vehicle, odometer
 * readings and a note, and then saves the block. Every handler writes into the shared dataBlock
 * field and then calls RefreshView. RefreshView recomputes speeds, per-activity totals, the
 * block's span, the norm evaluation in dataIVRidic and the fault, error and overlap messages, then
 * rewrites every control. The updating flag it sets makes the change handlers ignore the events
 * raised by its own writes. Saving checks for faults and for overlapping stored blocks before it
 * inserts or updates, and a clash can open the other block in its own editor with the overlap
 * marked through SetPrekryv.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.Ctrls;
using lornerex.Libs.DB.Ctrls;
using static lornerex.Welmerio.Design.Text;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Data;

namespace lornerex.Welmerio.WELMERIO
{
	/// <summary>
	/// Shown modally: SaveData opens another frmRucne with ShowDialog when a clashing block has TYP
	/// dah.bnt.
	/// </summary>
	public class frmRucne : Form
	{
		/// <summary>
		/// Message texts are static bbL values built from caf keys with ab.aem. The last four are
		/// the activity names, added to cmbAktivita in the same order as its Values.
		/// </summary>
		public static bbL strDataFaultButton = new bbL(caf.azu, ab.aem);
		public static bbL strDataFaultCaption = new bbL(caf.adb, ab.aem);
		public static bbL strDataKotouckuSePrekryvaji = new bbL(caf.cdg, ab.aem);
		public static bbL strPolozkaAktivitaMusiBytVyplnena = new bbL(caf.bij, ab.aem);
		public static bbL strPrekryvDat = new bbL(caf.adt, ab.aem);
		public static bbL strTimeFaultButton1 = new bbL(caf.bid, ab.aem);
		public static bbL strTimeFaultButton2 = new bbL(caf.bic, ab.aem);
		public static bbL strTimeFaultCaption = new bbL(caf.afy, ab.aem);
		public static bbL strTimeFaultText = new bbL(caf.bgq, ab.aem);
		public static bbL strRizeni = new bbL(caf.afp, ab.aem);
		public static bbL strJinaPrace = new bbL(caf.cxa, ab.aem);
		public static bbL strPohotovost = new bbL(caf.afr, ab.aem);
		public static bbL strPrestavka = new bbL(caf.bei, ab.aem);
		private bbDBAppInfo appInfo;
		/// <summary>
		/// The block being edited. Handlers write into it, and RefreshView derives everything shown
		/// from it.
		/// </summary>
		private bbDATABLOCK dataBlock;
		/// <summary>
		/// Norm evaluation for the block's driver. It is reloaded on each RefreshView and drawn in
		/// dataIVNormy, and its first error goes to txtError.
		/// </summary>
		private bbDataIVRidic dataIVRidic;
		/// <summary>
		/// 0 when the form belongs to no control. SaveData then registers the day with bbARCHIVACE
		/// instead of refreshing the control's driver record.
		/// </summary>
		private long idKontrola;
		/// <summary>
		/// Driver filled into a new block, and passed on when a conflicting block is opened in
		/// another frmRucne; 0 leaves a new block without a driver.
		/// </summary>
		private long idRidici;
		/// <summary>
		/// True only while RefreshView runs. Each change handler returns at once while it is set.
		/// </summary>
		private bool updating;
		/// <summary>
		/// Marked overlap range, compared directly with the block's CAS values. Both ends at
		/// MinValue mean no mark.
		/// </summary>
		private DateTime prekryvOd;
		private DateTime prekryvDo;
		private System.ComponentModel.IContainer components;
		private ToolStrip toolStripMain;
		private ToolStripButton btnSave;
		private ToolStripButton btnCancel;
		private ToolStripSeparator separatorMain;
		private TabControl tabControl;
		private TabPage tabPageData;
		private GroupBox grpDataBlock;
		private CheckBox chkOsadka;
		private TextBox txtKm;
		private TextBox txtTachKonec;
		private TextBox txtTachStart;
		private bbDBRefBox refVozidlo;
		private bbDBRefBox refRidic;
		private DateTimePicker dtpCasDo;
		private DateTimePicker dtpCasOd;
		private Label lblCasDo;
		private Label lblKm;
		private Label lblCasOd;
		private Label lblTachometr;
		private GroupBox grpData;
		private TreeList treeSum;
		private TreeList treeData;
		private TabPage tabPageGraph;
		private Label lblRidic;
		private Label lblVozidlo;
		private ToolStrip toolStripData;
		private ToolStripButton btnAdd;
		private ToolStripButton btnDelete;
		private Panel pnlEdit;
		private Label lblAktivita;
		private Label lblCas;
		private DateTimePicker dtpCas;
		private ToolStripButton btnModify;
		private bbDBComboBox cmbAktivita;
		private Panel pnlMain;
		private GroupBox grpMessages;
		private TextBox txtPoznamka;
		private Label lblPoznamka;
		private TextBox txtFault;
		private TextBox txtPrekryv;
		private TextBox txtError;
		private TextBox txtInfo;
		private PictureBox picFault;
		private PictureBox picPrekryv;
		private PictureBox picError;
		private lornerex.Welmerio.Design.DataIV.DataIVNormy dataIVNormy;
		public frmRucne(bbLng lng)
		{
			this.dataIVRidic = new bbDataIVRidic();
			this.prekryvOd = DateTime.MinValue;
			this.prekryvDo = DateTime.MinValue;
			this.InitializeComponent();
			lornerex.App.bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
		}
		/// <summary>
		/// An ID_DATABLOCK of 0 starts a new block; any other value loads that block with its
		/// records.
		/// </summary>
		public frmRucne(bbDBAppInfo info, long ID_KONTROLA, long ID_RIDICI, long ID_DATABLOCK, bool ReadOnly)
		{
			this.dataIVRidic = new bbDataIVRidic();
			this.prekryvOd = DateTime.MinValue;
			this.prekryvDo = DateTime.MinValue;
			this.appInfo = info;
			this.idKontrola = ID_KONTROLA;
			this.idRidici = ID_RIDICI;
			this.InitializeComponent();
			lornerex.App.bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
			// The norm cache is reset before any data is loaded, so results held for an earlier
			// driver are not reused.
			this.dataIVRidic.Normy.AetrNormyResetCasch();
			// The combo items are replaced with localized texts. Their order must match the four
			// values in cmbAktivita.Values.
			this.cmbAktivita.Items.Clear();
			this.cmbAktivita.Items.Add(frmRucne.strRizeni);
			this.cmbAktivita.Items.Add(frmRucne.strJinaPrace);
			this.cmbAktivita.Items.Add(frmRucne.strPohotovost);
			this.cmbAktivita.Items.Add(frmRucne.strPrestavka);
			if (ID_DATABLOCK != 0L)
			{
				this.LoadDataBlock(ID_DATABLOCK);
				// Returning here keeps NewDataBlock from replacing the loaded block.
				return;
			}
			this.NewDataBlock();
		}
		/// <summary>
		/// Marks a time range that clashes with another record and redraws, so the overlap message
		/// shows.
		/// </summary>
		public void SetPrekryv(DateTime CAS_OD, DateTime CAS_DO)
		{
			this.prekryvOd = CAS_OD;
			this.prekryvDo = CAS_DO;
			this.RefreshView();
		}
		/// <summary>
		/// Returns the marked overlap clipped to the block's span, or MinValue for both ends when
		/// they do not intersect. Touching ends count as no overlap. For example, a block from
		/// 08:00 to 16:00 with a mark from 06:00 to 10:00 gives 08:00 to 10:00, and a mark ending
		/// exactly at 08:00 gives MinValue.
		/// </summary>
		public void GetPrekryv(out DateTime CAS_OD, out DateTime CAS_DO)
		{
			CAS_OD = this.prekryvOd;
			CAS_DO = this.prekryvDo;
			// Needs dataBlock to be set. RefreshView recomputes the block's span before it calls
			// here. An unset mark has CAS_DO at MinValue, which is never after the block's start,
			// so it always lands in this branch.
			if (CAS_DO <= this.dataBlock.CAS_OD || CAS_OD >= this.dataBlock.CAS_DO)
			{
				CAS_OD = DateTime.MinValue;
				CAS_DO = DateTime.MinValue;
				return;
			}
			if (CAS_OD < this.dataBlock.CAS_OD)
			{
				CAS_OD = this.dataBlock.CAS_OD;
			}
			if (CAS_DO > this.dataBlock.CAS_DO)
			{
				CAS_DO = this.dataBlock.CAS_DO;
			}
		}
		private void NewDataBlock()
		{
			// A fresh block gets TYP dah.bnt, the type SaveData opens in this form when it
			// clashes.
			this.dataBlock = new bbDATABLOCK();
			this.dataBlock.TYP = dah.bnt;
			this.dataBlock.ID_KONTROLA = this.idKontrola;
			// When the form is opened for a known driver, that driver is filled in on the new
			// block.
			if (this.idRidici != 0L)
			{
				bbRIDIC ridic = null;
				// idRidici must name a stored driver, since the loaded row's fields are read
				// without a check. Only its ID and name are copied to the block.
				using (bbDBCommander commander = this.appInfo.Database.CreateCommander())
				{
					ridic = bbRIDIC.LoadByID(commander, this.idRidici);
				}
				this.dataBlock.ID_RIDICI = ridic.ID_RIDICI;
				this.dataBlock.STR_RIDIC = ridic.STR_RIDIC;
			}
			this.RefreshView();
		}
		private void LoadDataBlock(long ID_DATABLOCK)
		{
			using (bbDBCommander commander = this.appInfo.Database.CreateCommander())
			{
				// Records are loaded on the same commander. RefreshView takes the span from the
				// first and last record, so the loaded order decides it.
				this.dataBlock = bbDATABLOCK.Load(commander, ID_DATABLOCK);
				this.dataBlock.Data.Load(commander);
			}
			this.RefreshView();
		}
		/// <summary>
		/// Rewrites every control from the data block. The updating flag stays set until the
		/// finally block, so the change handlers that call back in here return early and cannot
		/// recurse.
		/// </summary>
		private void RefreshView()
		{
			try
			{
				this.updating = true;
				// An odometer box that has focus keeps its text, so typing is not overwritten on
				// each keystroke when its own TextChanged handler calls back in here.
				if (!this.txtTachStart.Focused)
				{
					this.txtTachStart.Text = this.dataBlock.TACHSTART.ToString();
				}
				if (!this.txtTachKonec.Focused)
				{
					this.txtTachKonec.Text = this.dataBlock.TACHKONEC.ToString();
				}
				this.chkOsadka.Checked = this.dataBlock.OSADKA_BOOL;
				this.txtKm.Text = this.dataBlock.KM.ToString();
				// The block's OSADKA_BOOL is copied onto every record before speeds are computed,
				// so ticking the box recomputes all rows.
				foreach (bbDATA item in this.dataBlock.Data)
				{
					item.OSADKA_BOOL = this.dataBlock.OSADKA_BOOL;
				}
				// Speeds are recomputed from the whole record list on every refresh, after the
				// OSADKA copy above.
				this.dataBlock.CalculateSpeeds();
				this.treeData.FromObjects(this.dataBlock.Data);
				this.treeData.PrepareRows();
				// One totals row for each of the four activity types in cmbAktivita.Values. Delka
				// comes from Sum and KM from SumKm for that TYP, and the array order sets the row
				// order in treeSum.
				SUM_ITEM[] sums = new SUM_ITEM[4];
				sums[0] = new SUM_ITEM();
				sums[0].Empty = dah.bnq;
				sums[0].TYP = dah.bnu;
				sums[0].TYP_STR = lornerex.Welmerio.Design.Text.ActivityToString(dah.bnu);
				sums[0].Delka = this.dataBlock.Data.Sum(dah.bnu);
				sums[0].KM = this.dataBlock.Data.SumKm(dah.bnu);
				sums[1] = new SUM_ITEM();
				sums[1].Empty = dah.bnr;
				sums[1].TYP = dah.bnv;
				sums[1].TYP_STR = lornerex.Welmerio.Design.Text.ActivityToString(dah.bnv);
				sums[1].Delka = this.dataBlock.Data.Sum(dah.bnv);
				sums[1].KM = this.dataBlock.Data.SumKm(dah.bnv);
				sums[2] = new SUM_ITEM();
				sums[2].Empty = dah.bns;
				sums[2].TYP = dah.bnw;
				sums[2].TYP_STR = lornerex.Welmerio.Design.Text.ActivityToString(dah.bnw);
				sums[2].Delka = this.dataBlock.Data.Sum(dah.bnw);
				sums[2].KM = this.dataBlock.Data.SumKm(dah.bnw);
				sums[3] = new SUM_ITEM();
				sums[3].TYP = dah.bnx;
				sums[3].Empty = dah.bnt;
				sums[3].TYP_STR = lornerex.Welmerio.Design.Text.ActivityToString(dah.bnx);
				sums[3].Delka = this.dataBlock.Data.Sum(dah.bnx);
				sums[3].KM = this.dataBlock.Data.SumKm(dah.bnx);
				this.treeSum.FromObjects(sums);
				this.treeSum.PrepareRows();
				// The block's span is taken from the first and last record, so Data must be sorted
				// by CAS. With no records it defaults to the past 24 hours, ending at the start of
				// the current hour. For example, at 14:37 it runs from yesterday 14:00 to today
				// 14:00.
				if (this.dataBlock.Data.Count == 0)
				{
					this.dataBlock.CAS_OD = bbDateTime.StartOfTheHour(DateTime.Now.AddDays(-1.0));
					this.dataBlock.CAS_DO = bbDateTime.StartOfTheHour(DateTime.Now);
				}
				else
				{
					this.dataBlock.CAS_OD = this.dataBlock.Data[0].CAS;
					this.dataBlock.CAS_DO = this.dataBlock.Data[this.dataBlock.Data.Count - 1].CAS;
				}
				// CAS values are kept in UTC and converted to local time only for display.
				this.dtpCasOd.Value = this.dataBlock.CAS_OD.ToLocalTime();
				this.dtpCasDo.Value = this.dataBlock.CAS_DO.ToLocalTime();
				this.refRidic.DBValue = this.dataBlock.ID_RIDICI;
				this.refRidic.Text = this.dataBlock.STR_RIDIC;
				this.refVozidlo.DBValue = this.dataBlock.ID_VOZIDLA;
				this.refVozidlo.Text = this.dataBlock.STR_VOZIDLO;
				this.txtPoznamka.Text = this.dataBlock.POZNAMKA;
				// The evaluation uses the driver just written to refRidic from the block, plus the
				// control ID. dataIVNormy is cleared and refilled so only this driver is drawn.
				this.dataIVRidic.Load(this.appInfo, this.dataBlock, this.refRidic.DBValue, this.idKontrola);
				this.dataIVNormy.RemoveAll();
				this.dataIVNormy.DataAdd(this.dataIVRidic, true);
				// The graph's timeline is fitted to the block's span in local time, then expanded
				// to the driver's data.
				this.dataIVNormy.Timeline.SetRange(this.dataBlock.CAS_OD.ToLocalTime(), this.dataBlock.CAS_DO.ToLocalTime(), 30);
				this.dataIVNormy.Timeline.Data.Expand(this.dataIVRidic);
				// Uses the same check that SaveData refuses to save on.
				this.txtFault.Text = this.GetFault();
				// Only the evaluation's first error is shown; with none the box is cleared.
				if (this.dataIVRidic.Aetr.Messages.FirstError != null)
				{
					this.txtError.Text = this.dataIVRidic.Aetr.Messages.FirstError.ToString();
				}
				else
				{
					this.txtError.Text = string.Empty;
				}
				DateTime casOd;
				DateTime casDo;
				// An overlap that does not intersect the block's span comes back as MinValue and
				// clears the message.
				this.GetPrekryv(out casOd, out casDo);
				if (casOd != DateTime.MinValue)
				{
					this.txtPrekryv.Text = (string)frmRucne.strPrekryvDat + bnz.cyi + casOd.ToString(bnz.cyk) + bnz.czc + casDo.ToString(bnz.cyk);
				}
				else
				{
					this.txtPrekryv.Text = string.Empty;
				}
			}
			finally
			{
				this.updating = false;
			}
		}
		private void chkOsadka_CheckedChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			this.dataBlock.OSADKA_BOOL = this.chkOsadka.Checked;
			this.RefreshView();
		}
		private void dtpCasOd_ValueChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// The picker shows local time, so its value is converted back to UTC for the block.
			this.dataBlock.CAS_OD = this.dtpCasOd.Value.ToUniversalTime();
			if (this.dataBlock.Data.Count == 0)
			{
				this.dtpCas.Value = this.dataBlock.CAS_OD;
			}
			this.RefreshView();
		}
		/// <summary>
		/// The driver sets which norms apply, so the cache is reset before the choice is made,
		/// including when the dialog is cancelled.
		/// </summary>
		private void refRidic_RefButtonClick(object sender, EventArgs e)
		{
			this.dataIVRidic.Normy.AetrNormyResetCasch();
			bbRIDIC ridic = FRM.GetRidic(this.appInfo, true, 0L, this);
			if (ridic != null)
			{
				// The ID and name are copied into the block. RefreshView then reloads the norm
				// evaluation for this driver.
				this.dataBlock.ID_RIDICI = ridic.ID_RIDICI;
				this.dataBlock.STR_RIDIC = ridic.STR_RIDIC;
				this.RefreshView();
			}
		}
		private void refRidic_ClearButtonClick(object sender, EventArgs e)
		{
			this.dataIVRidic.Normy.AetrNormyResetCasch();
			// With ID 0, GetFault reports the missing driver, so the block cannot be saved until a
			// driver is chosen.
			this.dataBlock.ID_RIDICI = 0L;
			this.dataBlock.STR_RIDIC = string.Empty;
			this.RefreshView();
		}
		private void refVozidlo_ClearButtonClick(object sender, EventArgs e)
		{
			// The vehicle is optional: GetFault does not check it.
			this.dataBlock.ID_VOZIDLA = 0L;
			this.dataBlock.STR_VOZIDLO = string.Empty;
			this.RefreshView();
		}
		private void refVozidlo_RefButtonClick(object sender, EventArgs e)
		{
			bbVOZIDLO vozidlo = FRM.GetVozidlo(this.appInfo, true, 0L, this);
			if (vozidlo != null)
			{
				this.dataBlock.ID_VOZIDLA = vozidlo.ID_VOZIDLA;
				// The vehicle's SPZ is kept as its display text in refVozidlo.
				this.dataBlock.STR_VOZIDLO = vozidlo.SPZ;
				this.RefreshView();
			}
		}
		private void txtTachStart_TextChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			try
			{
				// Empty or non-numeric text stores 0, without a message.
				this.dataBlock.TACHSTART = Convert.ToInt32(this.txtTachStart.Text);
			}
			catch
			{
				this.dataBlock.TACHSTART = 0;
			}
			this.RefreshView();
		}
		private void txtTachKonec_TextChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			try
			{
				// Same rule as the start reading: empty or unparsable text stores 0. Values
				// outside the Int32 range also end in the catch and store 0.
				this.dataBlock.TACHKONEC = Convert.ToInt32(this.txtTachKonec.Text);
			}
			catch
			{
				this.dataBlock.TACHKONEC = 0;
			}
			this.RefreshView();
		}
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Entered times are cut to the whole minute and stored in UTC.
			DateTime cas = bbDateTime.StartOfTheMinute(this.dtpCas.Value.ToUniversalTime());
			string typ = this.cmbAktivita.DBValue;
			// An empty activity is refused before anything is added.
			if (typ == string.Empty)
			{
				MessageBox.Show(frmRucne.strPolozkaAktivitaMusiBytVyplnena);
				return;
			}
			// Adds a new record at that minute with the chosen type; the remaining arguments are
			// fixed values. RefreshView then recomputes speeds, totals and the span.
			this.dataBlock.Data.Add(cas, typ, 0f, 0f, false, true, false);
			this.RefreshView();
		}
		private void treeData_OnSelectRow(int index, TreeGridRow row)
		{
			// Rows that carry no bbDATA are ignored.
			if (row == null)
			{
				return;
			}
			if (row.DataObject == null)
			{
				return;
			}
			// The pickers are loaded from the selected record, so Modify starts from its values.
			// The stored UTC time is shown as local time.
			bbDATA item = row.DataObject as bbDATA;
			this.dtpCas.Value = item.CAS.ToLocalTime();
			this.cmbAktivita.SetDBValue(item.TYP);
		}
		private void btnModify_Click(object sender, EventArgs e)
		{
			// Changes the selected record in place, taking its time and type from the same pickers
			// that Add uses.
			if (this.treeData.SelectedRow == null)
			{
				return;
			}
			if (this.treeData.SelectedRow.DataObject == null)
			{
				return;
			}
			bbDATA item = this.treeData.SelectedRow.DataObject as bbDATA;
			DateTime cas = bbDateTime.StartOfTheMinute(this.dtpCas.Value.ToUniversalTime());
			string typ = this.cmbAktivita.DBValue;
			if (typ == string.Empty)
			{
				MessageBox.Show(cxh.bfi);
				return;
			}
			// Changing a record's time can move it in the order, so the list is sorted again. The
			// block's start and end are read from the first and last records.
			item.CAS = cas;
			item.TYP = typ;
			this.dataBlock.Data.Sort();
			this.RefreshView();
		}
		private void btnDelete_Click(object sender, EventArgs e)
		{
			// With no selection, or a row without data, the block stays unchanged.
			if (this.treeData.SelectedRow == null)
			{
				return;
			}
			if (this.treeData.SelectedRow.DataObject == null)
			{
				return;
			}
			bbDATA item = this.treeData.SelectedRow.DataObject as bbDATA;
			this.dataBlock.Data.Remove(item);
			this.dataBlock.Data.Sort();
			this.RefreshView();
		}
		/// <summary>
		/// Returns the first blocking fault, or an empty string: no driver set, or any record whose
		/// TYP is dah.bnz.
		/// </summary>
		private string GetFault()
		{
			// The driver check comes first. A block with no driver and with unknown records
			// reports only the missing driver.
			if (this.dataBlock.ID_RIDICI == 0L)
			{
				return frmKotoucky.strFaultDriver;
			}
			foreach (bbDATA item in this.dataBlock.Data)
			{
				if (item.TYP == dah.bnz)
				{
					return frmKotoucky.strFaultUNK;
				}
			}
			return string.Empty;
		}
		/// <summary>
		/// Returns true only when the block was written. It stops first on a fault, then on an
		/// overlap with another stored block of the same driver, group and control.
		/// </summary>
		private bool SaveData()
		{
			bool result;
			using (bbDBCommander commander = this.appInfo.Database.CreateCommander())
			{
				// User, web group and control are stamped on the block before the checks, so they
				// stay set even when saving stops.
				this.dataBlock.ID_UZIVATEL = this.appInfo.Uzivatel.ID_UZIVATEL;
				this.dataBlock.ID_WEBGROUP = this.appInfo.Uzivatel.ID_WEBGROUP;
				this.dataBlock.ID_KONTROLA = this.idKontrola;
				string fault = this.GetFault();
				if (fault != string.Empty)
				{
					TG_MESSAGE.Show(frmRucne.strDataFaultCaption, fault, frmRucne.strDataFaultButton, null);
					result = false;
					return result;
				}
				// Passes the block's own ID, driver, group, control and UTC span. A clashing
				// stored block comes back, or null when there is none.
				bbDATABLOCK conflicting = bbDATABLOCK.PrekryvDat(commander, this.dataBlock.ID_DATABLOCK, this.dataBlock.ID_RIDICI, this.dataBlock.ID_WEBGROUP, this.dataBlock.ID_KONTROLA, this.dataBlock.CAS_OD, this.dataBlock.CAS_DO);
				if (conflicting != null)
				{
					// Blocks of these two types only get a message. For the other types the user
					// may open the conflicting block in its own editor, with the overlap marked.
					if (conflicting.TYP == dah.baf || conflicting.TYP == dah.bad)
					{
						TG_MESSAGE.Show(frmRucne.strTimeFaultCaption, frmRucne.strDataKotouckuSePrekryvaji, frmRucne.strTimeFaultButton1, null);
					}
					else if (TG_MESSAGE.Show(frmRucne.strTimeFaultCaption, frmRucne.strTimeFaultText, frmRucne.strTimeFaultButton1, frmRucne.strTimeFaultButton2, null) == TG_MESSAGE.TG_MESSAGE_RESULT.ANO)
					{
						if (conflicting.TYP == dah.bag)
						{
							// The other editor opens modally over this one with this block's span
							// marked, so the conflicting block can be changed first.
							using (frmKotoucky form = new frmKotoucky(this.appInfo, this.idKontrola, conflicting.ID_DATABLOCK, false))
							{
								form.Kotoucek.EDIT.SetPrekryv(this.dataBlock.CAS_OD, this.dataBlock.CAS_DO);
								form.ShowDialog(this);
							}
						}
						if (conflicting.TYP == dah.bnt)
						{
							// Built with this form's control and driver IDs. Because the block ID
							// is not 0, it loads the conflicting block instead of starting a new
							// one.
							using (frmRucne form = new frmRucne(this.appInfo, this.idKontrola, this.idRidici, conflicting.ID_DATABLOCK, false))
							{
								form.SetPrekryv(this.dataBlock.CAS_OD, this.dataBlock.CAS_DO);
								form.ShowDialog(this);
							}
						}
					}
					// Whatever the choice, the clash is marked in this form and nothing is saved.
					this.SetPrekryv(conflicting.CAS_OD, conflicting.CAS_DO);
					result = false;
				}
				else
				{
					// An ID of 0 means the block was never stored, so it is inserted; otherwise
					// the existing row is updated. A log entry is written for each.
					if (this.dataBlock.ID_DATABLOCK == 0L)
					{
						// Save inserts the block. The log text joins the start time, formatted
						// with bnz.cxc, and the driver name.
						this.dataBlock.Save(commander);
						bbLOG.Write(this.appInfo, bbLOG.K_UlozeniRucnichDat, this.dataBlock.CAS_OD.ToString(bnz.cxc) + bnz.wp + this.dataBlock.STR_RIDIC);
					}
					else
					{
						this.dataBlock.Update(commander);
						bbLOG.Write(this.appInfo, bbLOG.K_OpravaRucnichDat, this.dataBlock.CAS_OD.ToString(bnz.cxc) + bnz.wp + this.dataBlock.STR_RIDIC);
					}
					// The control's driver record is refreshed only when the form belongs to a
					// control. The day is registered with bbARCHIVACE only when it does not.
					if (this.idKontrola != 0L)
					{
						// Runs on the same commander as the block save.
						bbKONTROLARIDICI.ZapisAktualizujRidice(commander, this.idKontrola, this.dataBlock.ID_RIDICI, null);
					}
					if (this.idKontrola == 0L)
					{
						bbARCHIVACE.SetDay(commander, this.appInfo.Uzivatel.ID_WEBGROUP, this.dataBlock.CAS_OD, bnz.byy);
					}
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// The dialog closes with OK only after a successful save; otherwise it stays open so the
		/// fault or overlap can be corrected.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			if (!this.SaveData())
			{
				return;
			}
			base.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Nothing is written; only the dialog result is set.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
		}
		private void txtPoznamka_TextChanged(object sender, EventArgs e)
		{
			if (this.updating)
			{
				return;
			}
			// Each keystroke stores the note and redraws the whole view. The box limits the note
			// to 64 characters.
			this.dataBlock.POZNAMKA = this.txtPoznamka.Text;
			this.RefreshView();
		}
		protected override void Dispose(bool disposing)
		{
			// components owns designer-created parts such as cmbAktivita, which is constructed
			// with it.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Lays out two tabs. The data tab holds the record list, the totals, the block details and
		/// the messages, and the graph tab holds dataIVNormy. cmbAktivita's Values set here must
		/// keep the order of the four items the second constructor adds. The start and end pickers
		/// are created disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmRucne));
			TreeListHeaderColumn treeListHeaderColumn = new TreeListHeaderColumn();
			TreeListHeaderColumn treeListHeaderColumn2 = new TreeListHeaderColumn();
			TreeListHeaderColumn treeListHeaderColumn3 = new TreeListHeaderColumn();
			TreeListHeaderColumnValueImage valueImage1 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumnValueImage valueImage2 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumnValueImage valueImage3 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumnValueImage valueImage4 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumn treeListHeaderColumn4 = new TreeListHeaderColumn();
			TreeListHeaderColumn treeListHeaderColumn5 = new TreeListHeaderColumn();
			TreeListHeaderColumn treeListHeaderColumn6 = new TreeListHeaderColumn();
			TreeListHeaderColumnValueImage valueImage5 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumnValueImage valueImage6 = new TreeListHeaderColumnValueImage();
			TreeListDataRowStyle rowStyle1 = new TreeListDataRowStyle();
			TreeListDataRowStyle rowStyle2 = new TreeListDataRowStyle();
			TreeListDataRowStyle rowStyle3 = new TreeListDataRowStyle();
			TreeListDataRowStyle rowStyle4 = new TreeListDataRowStyle();
			TreeListHeaderColumn treeListHeaderColumn7 = new TreeListHeaderColumn();
			TreeListHeaderColumn treeListHeaderColumn8 = new TreeListHeaderColumn();
			TreeListHeaderColumn treeListHeaderColumn9 = new TreeListHeaderColumn();
			TreeListHeaderColumnValueImage valueImage7 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumnValueImage valueImage8 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumnValueImage valueImage9 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumnValueImage valueImage10 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumn treeListHeaderColumn10 = new TreeListHeaderColumn();
			TreeListHeaderColumn treeListHeaderColumn11 = new TreeListHeaderColumn();
			TreeListHeaderColumn treeListHeaderColumn12 = new TreeListHeaderColumn();
			TreeListHeaderColumnValueImage valueImage11 = new TreeListHeaderColumnValueImage();
			TreeListHeaderColumnValueImage valueImage12 = new TreeListHeaderColumnValueImage();
			TreeListDataRowStyle rowStyle5 = new TreeListDataRowStyle();
			TreeListDataRowStyle rowStyle6 = new TreeListDataRowStyle();
			TreeListDataRowStyle rowStyle7 = new TreeListDataRowStyle();
			TreeListDataRowStyle rowStyle8 = new TreeListDataRowStyle();
			this.tabControl = new TabControl();
			this.tabPageData = new TabPage();
			this.grpMessages = new GroupBox();
			this.picPrekryv = new PictureBox();
			this.picError = new PictureBox();
			this.picFault = new PictureBox();
			this.txtPrekryv = new TextBox();
			this.txtError = new TextBox();
			this.txtInfo = new TextBox();
			this.txtFault = new TextBox();
			this.grpDataBlock = new GroupBox();
			this.chkOsadka = new CheckBox();
			this.txtKm = new TextBox();
			this.txtPoznamka = new TextBox();
			this.txtTachKonec = new TextBox();
			this.txtTachStart = new TextBox();
			this.refVozidlo = new bbDBRefBox();
			this.refRidic = new bbDBRefBox();
			this.dtpCasDo = new DateTimePicker();
			this.dtpCasOd = new DateTimePicker();
			this.lblCasDo = new Label();
			this.lblPoznamka = new Label();
			this.lblKm = new Label();
			this.lblCasOd = new Label();
			this.lblTachometr = new Label();
			this.lblVozidlo = new Label();
			this.lblRidic = new Label();
			this.grpData = new GroupBox();
			this.pnlEdit = new Panel();
			this.cmbAktivita = new bbDBComboBox(this.components);
			this.lblAktivita = new Label();
			this.lblCas = new Label();
			this.dtpCas = new DateTimePicker();
			this.toolStripData = new ToolStrip();
			this.btnAdd = new ToolStripButton();
			this.btnModify = new ToolStripButton();
			this.btnDelete = new ToolStripButton();
			this.treeSum = new TreeList();
			this.treeData = new TreeList();
			this.tabPageGraph = new TabPage();
			this.dataIVNormy = new lornerex.Welmerio.Design.DataIV.DataIVNormy();
			this.pnlMain = new Panel();
			this.toolStripMain = new ToolStrip();
			this.btnSave = new ToolStripButton();
			this.btnCancel = new ToolStripButton();
			this.separatorMain = new ToolStripSeparator();
			this.tabControl.SuspendLayout();
			this.tabPageData.SuspendLayout();
			this.grpMessages.SuspendLayout();
			((ISupportInitialize)this.picPrekryv).BeginInit();
			((ISupportInitialize)this.picError).BeginInit();
			((ISupportInitialize)this.picFault).BeginInit();
			this.grpDataBlock.SuspendLayout();
			this.grpData.SuspendLayout();
			this.pnlEdit.SuspendLayout();
			this.toolStripData.SuspendLayout();
			this.tabPageGraph.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.toolStripMain.SuspendLayout();
			base.SuspendLayout();
			this.tabControl.Controls.Add(this.tabPageData);
			this.tabControl.Controls.Add(this.tabPageGraph);
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Location = new Point(4, 4);
			this.tabControl.Name = caf.ajd;
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new Size(825, 596);
			this.tabControl.TabIndex = 3;
			this.tabPageData.Controls.Add(this.grpMessages);
			this.tabPageData.Controls.Add(this.grpDataBlock);
			this.tabPageData.Controls.Add(this.grpData);
			this.tabPageData.Location = new Point(4, 22);
			this.tabPageData.Name = caf.aji;
			this.tabPageData.Padding = new Padding(3);
			this.tabPageData.Size = new Size(817, 570);
			this.tabPageData.TabIndex = 0;
			this.tabPageData.Text = caf.byz;
			this.tabPageData.UseVisualStyleBackColor = true;
			this.grpMessages.Anchor = (AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom);
			this.grpMessages.Controls.Add(this.picPrekryv);
			this.grpMessages.Controls.Add(this.picError);
			this.grpMessages.Controls.Add(this.picFault);
			this.grpMessages.Controls.Add(this.txtPrekryv);
			this.grpMessages.Controls.Add(this.txtError);
			this.grpMessages.Controls.Add(this.txtInfo);
			this.grpMessages.Controls.Add(this.txtFault);
			this.grpMessages.FlatStyle = FlatStyle.Flat;
			this.grpMessages.Location = new Point(407, 379);
			this.grpMessages.Name = caf.cjl;
			this.grpMessages.Size = new Size(402, 183);
			this.grpMessages.TabIndex = 6;
			this.grpMessages.TabStop = false;
			this.grpMessages.Text = caf.bru;
			this.picPrekryv.Image = (Image)componentResourceManager.GetObject(caf.bzz);
			this.picPrekryv.ImeMode = ImeMode.NoControl;
			this.picPrekryv.Location = new Point(11, 118);
			this.picPrekryv.Name = caf.cdc;
			this.picPrekryv.Size = new Size(19, 19);
			this.picPrekryv.TabIndex = 6;
			this.picPrekryv.TabStop = false;
			this.picError.Image = (Image)componentResourceManager.GetObject(caf.bzs);
			this.picError.ImeMode = ImeMode.NoControl;
			this.picError.Location = new Point(11, 76);
			this.picError.Name = caf.bzr;
			this.picError.Size = new Size(19, 19);
			this.picError.TabIndex = 6;
			this.picError.TabStop = false;
			this.picFault.Image = (Image)componentResourceManager.GetObject(caf.bsg);
			this.picFault.Location = new Point(11, 32);
			this.picFault.Name = caf.bsi;
			this.picFault.Size = new Size(19, 19);
			this.picFault.TabIndex = 6;
			this.picFault.TabStop = false;
			this.txtPrekryv.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtPrekryv.BackColor = SystemColors.Window;
			this.txtPrekryv.BorderStyle = BorderStyle.None;
			this.txtPrekryv.Font = new Font(caf.bxk, 11f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtPrekryv.ForeColor = Color.Blue;
			this.txtPrekryv.Location = new Point(36, 121);
			this.txtPrekryv.Multiline = true;
			this.txtPrekryv.Name = caf.cch;
			this.txtPrekryv.ReadOnly = true;
			this.txtPrekryv.Size = new Size(340, 39);
			this.txtPrekryv.TabIndex = 5;
			this.txtError.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtError.BackColor = SystemColors.Window;
			this.txtError.BorderStyle = BorderStyle.None;
			this.txtError.Font = new Font(caf.bxk, 11f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtError.ForeColor = Color.Red;
			this.txtError.Location = new Point(36, 76);
			this.txtError.Multiline = true;
			this.txtError.Name = caf.cbw;
			this.txtError.ReadOnly = true;
			this.txtError.Size = new Size(340, 39);
			this.txtError.TabIndex = 5;
			this.txtInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.txtInfo.BackColor = SystemColors.Info;
			this.txtInfo.Location = new Point(36, 76);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = caf.bsu;
			this.txtInfo.Size = new Size(340, 18);
			this.txtInfo.TabIndex = 5;
			this.txtInfo.TextChanged += new EventHandler(this.txtTachKonec_TextChanged);
			this.txtFault.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.txtFault.BackColor = SystemColors.Window;
			this.txtFault.BorderStyle = BorderStyle.None;
			this.txtFault.Font = new Font(caf.bxk, 11f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.txtFault.ForeColor = Color.FromArgb(255, 128, 0);
			this.txtFault.Location = new Point(36, 31);
			this.txtFault.Multiline = true;
			this.txtFault.Name = caf.bsj;
			this.txtFault.ReadOnly = true;
			this.txtFault.Size = new Size(340, 39);
			this.txtFault.TabIndex = 5;
			this.grpDataBlock.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left);
			this.grpDataBlock.Controls.Add(this.chkOsadka);
			this.grpDataBlock.Controls.Add(this.txtKm);
			this.grpDataBlock.Controls.Add(this.txtPoznamka);
			this.grpDataBlock.Controls.Add(this.txtTachKonec);
			this.grpDataBlock.Controls.Add(this.txtTachStart);
			this.grpDataBlock.Controls.Add(this.refVozidlo);
			this.grpDataBlock.Controls.Add(this.refRidic);
			this.grpDataBlock.Controls.Add(this.dtpCasDo);
			this.grpDataBlock.Controls.Add(this.dtpCasOd);
			this.grpDataBlock.Controls.Add(this.lblCasDo);
			this.grpDataBlock.Controls.Add(this.lblPoznamka);
			this.grpDataBlock.Controls.Add(this.lblKm);
			this.grpDataBlock.Controls.Add(this.lblCasOd);
			this.grpDataBlock.Controls.Add(this.lblTachometr);
			this.grpDataBlock.Controls.Add(this.lblVozidlo);
			this.grpDataBlock.Controls.Add(this.lblRidic);
			this.grpDataBlock.FlatStyle = FlatStyle.Flat;
			this.grpDataBlock.Location = new Point(407, 4);
			this.grpDataBlock.Name = caf.cjk;
			this.grpDataBlock.Size = new Size(402, 369);
			this.grpDataBlock.TabIndex = 6;
			this.grpDataBlock.TabStop = false;
			this.grpDataBlock.Text = caf.aik;
			this.chkOsadka.AutoSize = true;
			this.chkOsadka.Font = new Font(caf.bxk, 11f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.chkOsadka.ImeMode = ImeMode.NoControl;
			this.chkOsadka.Location = new Point(18, 219);
			this.chkOsadka.Name = caf.bwi;
			this.chkOsadka.Size = new Size(113, 17);
			this.chkOsadka.TabIndex = 6;
			this.chkOsadka.Text = caf.bru;
			this.chkOsadka.UseVisualStyleBackColor = true;
			this.chkOsadka.CheckedChanged += new EventHandler(this.chkOsadka_CheckedChanged);
			this.txtKm.Location = new Point(186, 185);
			this.txtKm.Name = caf.cjh;
			this.txtKm.ReadOnly = true;
			this.txtKm.Size = new Size(43, 20);
			this.txtKm.TabIndex = 5;
			this.txtPoznamka.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.txtPoznamka.Location = new Point(18, 271);
			this.txtPoznamka.MaxLength = 64;
			this.txtPoznamka.Multiline = true;
			this.txtPoznamka.Name = caf.cde;
			this.txtPoznamka.Size = new Size(364, 78);
			this.txtPoznamka.TabIndex = 5;
			this.txtPoznamka.TextChanged += new EventHandler(this.txtPoznamka_TextChanged);
			this.txtTachKonec.Location = new Point(18, 185);
			this.txtTachKonec.Name = caf.bsh;
			this.txtTachKonec.Size = new Size(78, 20);
			this.txtTachKonec.TabIndex = 5;
			this.txtTachKonec.TextChanged += new EventHandler(this.txtTachKonec_TextChanged);
			this.txtTachStart.Location = new Point(102, 185);
			this.txtTachStart.Name = caf.bti;
			this.txtTachStart.Size = new Size(78, 20);
			this.txtTachStart.TabIndex = 5;
			this.txtTachStart.TextChanged += new EventHandler(this.txtTachStart_TextChanged);
			this.refVozidlo.DBValue = 0L;
			this.refVozidlo.EnabledClear = true;
			this.refVozidlo.EnabledReference = true;
			this.refVozidlo.Location = new Point(18, 129);
			this.refVozidlo.Name = caf.aah;
			this.refVozidlo.ReadOnly = true;
			this.refVozidlo.Size = new Size(247, 20);
			this.refVozidlo.TabIndex = 2;
			this.refVozidlo.RefButtonClick += new EventHandler(this.refVozidlo_RefButtonClick);
			this.refVozidlo.ClearButtonClick += new EventHandler(this.refVozidlo_ClearButtonClick);
			this.refRidic.DBValue = 0L;
			this.refRidic.EnabledClear = true;
			this.refRidic.EnabledReference = true;
			this.refRidic.Location = new Point(18, 90);
			this.refRidic.Name = caf.bul;
			this.refRidic.ReadOnly = true;
			this.refRidic.Size = new Size(247, 20);
			this.refRidic.TabIndex = 2;
			this.refRidic.RefButtonClick += new EventHandler(this.refRidic_RefButtonClick);
			this.refRidic.ClearButtonClick += new EventHandler(this.refRidic_ClearButtonClick);
			this.dtpCasDo.CustomFormat = bnz.bsd;
			this.dtpCasDo.Enabled = false;
			this.dtpCasDo.Format = DateTimePickerFormat.Custom;
			this.dtpCasDo.Location = new Point(143, 40);
			this.dtpCasDo.Name = caf.agp;
			this.dtpCasDo.Size = new Size(122, 20);
			this.dtpCasDo.TabIndex = 1;
			this.dtpCasOd.CustomFormat = bnz.bsd;
			this.dtpCasOd.Enabled = false;
			this.dtpCasOd.Format = DateTimePickerFormat.Custom;
			this.dtpCasOd.Location = new Point(18, 40);
			this.dtpCasOd.Name = caf.bsv;
			this.dtpCasOd.Size = new Size(122, 20);
			this.dtpCasOd.TabIndex = 1;
			this.dtpCasOd.ValueChanged += new EventHandler(this.dtpCasOd_ValueChanged);
			this.lblCasDo.AutoSize = true;
			this.lblCasDo.ImeMode = ImeMode.NoControl;
			this.lblCasDo.Location = new Point(140, 24);
			this.lblCasDo.Name = caf.ahe;
			this.lblCasDo.Size = new Size(19, 13);
			this.lblCasDo.TabIndex = 0;
			this.lblCasDo.Text = caf.byj;
			this.lblPoznamka.AutoSize = true;
			this.lblPoznamka.ImeMode = ImeMode.NoControl;
			this.lblPoznamka.Location = new Point(15, 255);
			this.lblPoznamka.Name = caf.bfo;
			this.lblPoznamka.Size = new Size(57, 13);
			this.lblPoznamka.TabIndex = 0;
			this.lblPoznamka.Text = caf.bws;
			this.lblKm.AutoSize = true;
			this.lblKm.ImeMode = ImeMode.NoControl;
			this.lblKm.Location = new Point(183, 169);
			this.lblKm.Name = caf.bzf;
			this.lblKm.Size = new Size(42, 13);
			this.lblKm.TabIndex = 0;
			this.lblKm.Text = caf.byw;
			this.lblCasOd.AutoSize = true;
			this.lblCasOd.ImeMode = ImeMode.NoControl;
			this.lblCasOd.Location = new Point(15, 24);
			this.lblCasOd.Name = caf.byi;
			this.lblCasOd.Size = new Size(40, 13);
			this.lblCasOd.TabIndex = 0;
			this.lblCasOd.Text = caf.afm;
			this.lblTachometr.AutoSize = true;
			this.lblTachometr.Font = new Font(caf.bxk, 11f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblTachometr.ImeMode = ImeMode.NoControl;
			this.lblTachometr.Location = new Point(15, 169);
			this.lblTachometr.Name = caf.ceo;
			this.lblTachometr.Size = new Size(131, 13);
			this.lblTachometr.TabIndex = 0;
			this.lblTachometr.Text = caf.bzg;
			this.lblVozidlo.AutoSize = true;
			this.lblVozidlo.Font = new Font(caf.bxk, 11f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblVozidlo.ImeMode = ImeMode.NoControl;
			this.lblVozidlo.Location = new Point(15, 113);
			this.lblVozidlo.Name = caf.cen;
			this.lblVozidlo.Size = new Size(48, 13);
			this.lblVozidlo.TabIndex = 0;
			this.lblVozidlo.Text = caf.bul;
			this.lblRidic.AutoSize = true;
			this.lblRidic.Font = new Font(caf.bxk, 11f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblRidic.ImeMode = ImeMode.NoControl;
			this.lblRidic.Location = new Point(15, 74);
			this.lblRidic.Name = caf.dfw;
			this.lblRidic.Size = new Size(36, 13);
			this.lblRidic.TabIndex = 0;
			this.lblRidic.Text = caf.afg;
			this.grpData.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			this.grpData.Controls.Add(this.pnlEdit);
			this.grpData.Controls.Add(this.treeSum);
			this.grpData.Controls.Add(this.treeData);
			this.grpData.Location = new Point(8, 4);
			this.grpData.Name = caf.cav;
			this.grpData.Size = new Size(393, 558);
			this.grpData.TabIndex = 7;
			this.grpData.TabStop = false;
			this.grpData.Text = caf.cjc;
			this.pnlEdit.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.pnlEdit.Controls.Add(this.cmbAktivita);
			this.pnlEdit.Controls.Add(this.lblAktivita);
			this.pnlEdit.Controls.Add(this.lblCas);
			this.pnlEdit.Controls.Add(this.dtpCas);
			this.pnlEdit.Controls.Add(this.toolStripData);
			this.pnlEdit.Location = new Point(10, 463);
			this.pnlEdit.Name = caf.biw;
			this.pnlEdit.Size = new Size(372, 85);
			this.pnlEdit.TabIndex = 7;
			this.cmbAktivita.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbAktivita.FormattingEnabled = true;
			this.cmbAktivita.Items.AddRange(new object[]
			{
				caf.bus,
				caf.buq,
				caf.bux,
				caf.bwa
			});
			this.cmbAktivita.Location = new Point(131, 51);
			this.cmbAktivita.Name = caf.bsw;
			this.cmbAktivita.Size = new Size(167, 21);
			this.cmbAktivita.TabIndex = 9;
			this.cmbAktivita.Values = new string[]
			{
				dah.bnu,
				dah.bnv,
				dah.bnw,
				dah.bnx
			};
			this.lblAktivita.AutoSize = true;
			this.lblAktivita.ImeMode = ImeMode.NoControl;
			this.lblAktivita.Location = new Point(128, 36);
			this.lblAktivita.Name = caf.bis;
			this.lblAktivita.Size = new Size(42, 13);
			this.lblAktivita.TabIndex = 8;
			this.lblAktivita.Text = caf.bfc;
			this.lblCas.AutoSize = true;
			this.lblCas.ImeMode = ImeMode.NoControl;
			this.lblCas.Location = new Point(0, 36);
			this.lblCas.Name = caf.bvm;
			this.lblCas.Size = new Size(25, 13);
			this.lblCas.TabIndex = 8;
			this.lblCas.Text = caf.bsr;
			this.dtpCas.CustomFormat = bnz.bsd;
			this.dtpCas.Format = DateTimePickerFormat.Custom;
			this.dtpCas.Location = new Point(3, 52);
			this.dtpCas.Name = caf.bsy;
			this.dtpCas.Size = new Size(122, 20);
			this.dtpCas.TabIndex = 7;
			this.toolStripData.Font = new Font(caf.bxk, 11f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.toolStripData.Items.AddRange(new ToolStripItem[]
			{
				this.btnAdd,
				this.btnModify,
				this.btnDelete
			});
			this.toolStripData.Location = new Point(0, 0);
			this.toolStripData.Name = caf.bqw;
			this.toolStripData.Size = new Size(372, 25);
			this.toolStripData.TabIndex = 6;
			this.toolStripData.Text = caf.cfi;
			this.btnAdd.Image = (Image)componentResourceManager.GetObject(caf.btu);
			this.btnAdd.ImageTransparentColor = Color.Magenta;
			this.btnAdd.Name = caf.btv;
			this.btnAdd.Size = new Size(52, 22);
			this.btnAdd.Text = caf.bhw;
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			this.btnModify.Image = (Image)componentResourceManager.GetObject(caf.cfa);
			this.btnModify.ImageTransparentColor = Color.Magenta;
			this.btnModify.Name = caf.cfb;
			this.btnModify.Size = new Size(61, 22);
			this.btnModify.Text = caf.bbi;
			this.btnModify.Click += new EventHandler(this.btnModify_Click);
			this.btnDelete.Image = (Image)componentResourceManager.GetObject(caf.btt);
			this.btnDelete.ImageTransparentColor = Color.Magenta;
			this.btnDelete.Name = caf.btw;
			this.btnDelete.Size = new Size(69, 22);
			this.btnDelete.Text = caf.adt;
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			this.treeSum.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.treeSum.BackColor = SystemColors.InactiveBorder;
			treeListHeaderColumn.Ascending = true;
			treeListHeaderColumn.Autosize = false;
			treeListHeaderColumn.DateTimeToLocalTime = false;
			treeListHeaderColumn.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn.FilterStyle = bnz.bpb;
			treeListHeaderColumn.Fixed = false;
			treeListHeaderColumn.Group = false;
			treeListHeaderColumn.GroupDisableClose = false;
			treeListHeaderColumn.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn.GUID = caf.bir;
			treeListHeaderColumn.ImageClosedGroup = null;
			treeListHeaderColumn.ImageOpenedGroup = null;
			treeListHeaderColumn.NoClip = false;
			treeListHeaderColumn.PropName = caf.add;
			treeListHeaderColumn.TextColor = SystemColors.ControlText;
			treeListHeaderColumn.ValueImages = null;
			treeListHeaderColumn.Visible = true;
			treeListHeaderColumn.Width = 92;
			treeListHeaderColumn2.Ascending = true;
			treeListHeaderColumn2.Autosize = false;
			treeListHeaderColumn2.DateTimeToLocalTime = false;
			treeListHeaderColumn2.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn2.FilterStyle = bnz.bpb;
			treeListHeaderColumn2.Fixed = false;
			treeListHeaderColumn2.Group = false;
			treeListHeaderColumn2.GroupDisableClose = false;
			treeListHeaderColumn2.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn2.GUID = caf.bix;
			treeListHeaderColumn2.ImageClosedGroup = null;
			treeListHeaderColumn2.ImageOpenedGroup = null;
			treeListHeaderColumn2.NoClip = false;
			treeListHeaderColumn2.PropName = caf.cgd;
			treeListHeaderColumn2.Text = caf.cex;
			treeListHeaderColumn2.TextColor = SystemColors.ControlText;
			treeListHeaderColumn2.ValueImages = null;
			treeListHeaderColumn2.Visible = true;
			treeListHeaderColumn2.Width = 48;
			treeListHeaderColumn3.Ascending = true;
			treeListHeaderColumn3.Autosize = false;
			treeListHeaderColumn3.DateTimeToLocalTime = false;
			treeListHeaderColumn3.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn3.FilterStyle = bnz.bpb;
			treeListHeaderColumn3.Fixed = false;
			treeListHeaderColumn3.Group = false;
			treeListHeaderColumn3.GroupDisableClose = false;
			treeListHeaderColumn3.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn3.GUID = caf.bip;
			treeListHeaderColumn3.ImageClosedGroup = null;
			treeListHeaderColumn3.ImageOpenedGroup = null;
			treeListHeaderColumn3.NoClip = false;
			treeListHeaderColumn3.PropName = caf.cim;
			treeListHeaderColumn3.Text = caf.bxq;
			treeListHeaderColumn3.TextColor = SystemColors.ControlText;
			valueImage1.Image = (Image)componentResourceManager.GetObject(caf.bxr);
			valueImage1.Value = dah.bnu;
			valueImage2.Image = (Image)componentResourceManager.GetObject(caf.bxs);
			valueImage2.Value = dah.bnw;
			valueImage3.Image = (Image)componentResourceManager.GetObject(caf.bxx);
			valueImage3.Value = dah.bnx;
			valueImage4.Image = (Image)componentResourceManager.GetObject(caf.bys);
			valueImage4.Value = dah.bnv;
			treeListHeaderColumn3.ValueImages = new TreeListHeaderColumnValueImage[]
			{
				valueImage1,
				valueImage2,
				valueImage3,
				valueImage4
			};
			treeListHeaderColumn3.Visible = true;
			treeListHeaderColumn3.Width = 16;
			treeListHeaderColumn4.Ascending = true;
			treeListHeaderColumn4.Autosize = true;
			treeListHeaderColumn4.DateTimeToLocalTime = false;
			treeListHeaderColumn4.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn4.FilterStyle = bnz.bpb;
			treeListHeaderColumn4.Fixed = false;
			treeListHeaderColumn4.Group = false;
			treeListHeaderColumn4.GroupDisableClose = false;
			treeListHeaderColumn4.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn4.GUID = caf.biz;
			treeListHeaderColumn4.ImageClosedGroup = null;
			treeListHeaderColumn4.ImageOpenedGroup = null;
			treeListHeaderColumn4.NoClip = false;
			treeListHeaderColumn4.PropName = caf.btb;
			treeListHeaderColumn4.Text = caf.bfc;
			treeListHeaderColumn4.TextColor = SystemColors.ControlText;
			treeListHeaderColumn4.ValueImages = null;
			treeListHeaderColumn4.Visible = true;
			treeListHeaderColumn4.Width = 64;
			treeListHeaderColumn5.Ascending = true;
			treeListHeaderColumn5.Autosize = false;
			treeListHeaderColumn5.DateTimeToLocalTime = false;
			treeListHeaderColumn5.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn5.FilterStyle = bnz.bpb;
			treeListHeaderColumn5.Fixed = false;
			treeListHeaderColumn5.Group = false;
			treeListHeaderColumn5.GroupDisableClose = false;
			treeListHeaderColumn5.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn5.GUID = caf.biu;
			treeListHeaderColumn5.ImageClosedGroup = null;
			treeListHeaderColumn5.ImageOpenedGroup = null;
			treeListHeaderColumn5.NoClip = false;
			treeListHeaderColumn5.PropName = caf.bql;
			treeListHeaderColumn5.Text = caf.bfv;
			treeListHeaderColumn5.TextColor = SystemColors.ControlText;
			treeListHeaderColumn5.ValueFormatString = caf.bfu;
			treeListHeaderColumn5.ValueImages = null;
			treeListHeaderColumn5.Visible = true;
			treeListHeaderColumn5.Width = 48;
			treeListHeaderColumn6.Ascending = true;
			treeListHeaderColumn6.Autosize = false;
			treeListHeaderColumn6.DateTimeToLocalTime = false;
			treeListHeaderColumn6.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn6.FilterStyle = bnz.bpb;
			treeListHeaderColumn6.Fixed = false;
			treeListHeaderColumn6.Group = false;
			treeListHeaderColumn6.GroupDisableClose = false;
			treeListHeaderColumn6.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn6.GUID = caf.bia;
			treeListHeaderColumn6.ImageClosedGroup = null;
			treeListHeaderColumn6.ImageOpenedGroup = null;
			treeListHeaderColumn6.NoClip = false;
			treeListHeaderColumn6.TextColor = SystemColors.ControlText;
			valueImage5.Image = null;
			valueImage5.Value = dah.bny;
			valueImage6.Image = null;
			valueImage6.Value = dah.bnz;
			treeListHeaderColumn6.ValueImages = new TreeListHeaderColumnValueImage[]
			{
				valueImage5,
				valueImage6
			};
			treeListHeaderColumn6.Visible = true;
			treeListHeaderColumn6.Width = 24;
			this.treeSum.Columns = new TreeListHeaderColumn[]
			{
				treeListHeaderColumn,
				treeListHeaderColumn2,
				treeListHeaderColumn3,
				treeListHeaderColumn4,
				treeListHeaderColumn5,
				treeListHeaderColumn6
			};
			rowStyle1.BackColor = Color.White;
			rowStyle1.FrameColor = Color.FromArgb(209, 224, 224);
			rowStyle1.PropName = caf.cim;
			rowStyle1.PropValue = dah.bnx;
			rowStyle1.TextColor = SystemColors.ControlText;
			rowStyle2.BackColor = Color.FromArgb(255, 128, 128);
			rowStyle2.FrameColor = Color.FromArgb(209, 224, 224);
			rowStyle2.PropName = caf.cim;
			rowStyle2.PropValue = dah.bnu;
			rowStyle2.TextColor = SystemColors.ControlText;
			rowStyle3.BackColor = Color.FromArgb(236, 188, 136);
			rowStyle3.FrameColor = Color.FromArgb(209, 224, 224);
			rowStyle3.PropName = caf.cim;
			rowStyle3.PropValue = dah.bnv;
			rowStyle3.TextColor = SystemColors.ControlText;
			rowStyle4.BackColor = Color.FromArgb(247, 220, 164);
			rowStyle4.FrameColor = Color.FromArgb(209, 224, 224);
			rowStyle4.PropName = caf.cim;
			rowStyle4.PropValue = dah.bnw;
			rowStyle4.TextColor = SystemColors.ControlText;
			this.treeSum.DataRowStyles = new TreeListDataRowStyle[]
			{
				rowStyle1,
				rowStyle2,
				rowStyle3,
				rowStyle4
			};
			this.treeSum.DynamicFilter = true;
			this.treeSum.FontStyles = null;
			this.treeSum.Location = new Point(10, 375);
			this.treeSum.Margin = new Padding(4, 5, 4, 5);
			this.treeSum.Name = caf.bgb;
			this.treeSum.RowHeight = 16;
			this.treeSum.SelectedIndex = 0;
			this.treeSum.Size = new Size(372, 82);
			this.treeSum.TabIndex = 5;
			this.treeSum.UseFilter = false;
			this.treeData.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left);
			this.treeData.BackColor = SystemColors.InactiveBorder;
			treeListHeaderColumn7.Ascending = true;
			treeListHeaderColumn7.Autosize = false;
			treeListHeaderColumn7.DateTimeToLocalTime = true;
			treeListHeaderColumn7.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn7.FilterStyle = bnz.bpb;
			treeListHeaderColumn7.Fixed = false;
			treeListHeaderColumn7.Group = false;
			treeListHeaderColumn7.GroupDisableClose = false;
			treeListHeaderColumn7.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn7.GUID = caf.bie;
			treeListHeaderColumn7.ImageClosedGroup = null;
			treeListHeaderColumn7.ImageOpenedGroup = null;
			treeListHeaderColumn7.NoClip = false;
			treeListHeaderColumn7.PropName = caf.bzb;
			treeListHeaderColumn7.Text = caf.bsr;
			treeListHeaderColumn7.TextColor = SystemColors.ControlText;
			treeListHeaderColumn7.ValueFormatString = caf.bpw;
			treeListHeaderColumn7.ValueImages = null;
			treeListHeaderColumn7.Visible = true;
			treeListHeaderColumn7.Width = 92;
			treeListHeaderColumn8.Ascending = true;
			treeListHeaderColumn8.Autosize = false;
			treeListHeaderColumn8.DateTimeToLocalTime = false;
			treeListHeaderColumn8.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn8.FilterStyle = bnz.bpb;
			treeListHeaderColumn8.Fixed = false;
			treeListHeaderColumn8.Group = false;
			treeListHeaderColumn8.GroupDisableClose = false;
			treeListHeaderColumn8.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn8.GUID = caf.bid;
			treeListHeaderColumn8.ImageClosedGroup = null;
			treeListHeaderColumn8.ImageOpenedGroup = null;
			treeListHeaderColumn8.NoClip = false;
			treeListHeaderColumn8.PropName = caf.cgd;
			treeListHeaderColumn8.Text = caf.cex;
			treeListHeaderColumn8.TextColor = SystemColors.ControlText;
			treeListHeaderColumn8.ValueImages = null;
			treeListHeaderColumn8.Visible = true;
			treeListHeaderColumn8.Width = 48;
			treeListHeaderColumn9.Ascending = true;
			treeListHeaderColumn9.Autosize = false;
			treeListHeaderColumn9.DateTimeToLocalTime = false;
			treeListHeaderColumn9.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn9.FilterStyle = bnz.bpb;
			treeListHeaderColumn9.Fixed = false;
			treeListHeaderColumn9.Group = false;
			treeListHeaderColumn9.GroupDisableClose = false;
			treeListHeaderColumn9.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn9.GUID = caf.bhx;
			treeListHeaderColumn9.ImageClosedGroup = null;
			treeListHeaderColumn9.ImageOpenedGroup = null;
			treeListHeaderColumn9.NoClip = false;
			treeListHeaderColumn9.PropName = caf.cim;
			treeListHeaderColumn9.Text = caf.bxq;
			treeListHeaderColumn9.TextColor = SystemColors.ControlText;
			valueImage7.Image = (Image)componentResourceManager.GetObject(caf.bts);
			valueImage7.Value = dah.bnu;
			valueImage8.Image = (Image)componentResourceManager.GetObject(caf.btz);
			valueImage8.Value = dah.bnw;
			valueImage9.Image = (Image)componentResourceManager.GetObject(caf.bve);
			valueImage9.Value = dah.bnx;
			valueImage10.Image = (Image)componentResourceManager.GetObject(caf.bxt);
			valueImage10.Value = dah.bnv;
			treeListHeaderColumn9.ValueImages = new TreeListHeaderColumnValueImage[]
			{
				valueImage7,
				valueImage8,
				valueImage9,
				valueImage10
			};
			treeListHeaderColumn9.Visible = true;
			treeListHeaderColumn9.Width = 16;
			treeListHeaderColumn10.Ascending = true;
			treeListHeaderColumn10.Autosize = true;
			treeListHeaderColumn10.DateTimeToLocalTime = false;
			treeListHeaderColumn10.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn10.FilterStyle = bnz.bpb;
			treeListHeaderColumn10.Fixed = false;
			treeListHeaderColumn10.Group = false;
			treeListHeaderColumn10.GroupDisableClose = false;
			treeListHeaderColumn10.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn10.GUID = caf.bhr;
			treeListHeaderColumn10.ImageClosedGroup = null;
			treeListHeaderColumn10.ImageOpenedGroup = null;
			treeListHeaderColumn10.NoClip = false;
			treeListHeaderColumn10.PropName = caf.btb;
			treeListHeaderColumn10.Text = caf.bfc;
			treeListHeaderColumn10.TextColor = SystemColors.ControlText;
			treeListHeaderColumn10.ValueImages = null;
			treeListHeaderColumn10.Visible = true;
			treeListHeaderColumn10.Width = 64;
			treeListHeaderColumn11.Ascending = true;
			treeListHeaderColumn11.Autosize = false;
			treeListHeaderColumn11.DateTimeToLocalTime = false;
			treeListHeaderColumn11.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn11.FilterStyle = bnz.bpb;
			treeListHeaderColumn11.Fixed = false;
			treeListHeaderColumn11.Group = false;
			treeListHeaderColumn11.GroupDisableClose = false;
			treeListHeaderColumn11.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn11.GUID = caf.bhv;
			treeListHeaderColumn11.ImageClosedGroup = null;
			treeListHeaderColumn11.ImageOpenedGroup = null;
			treeListHeaderColumn11.NoClip = false;
			treeListHeaderColumn11.PropName = caf.bql;
			treeListHeaderColumn11.Text = caf.bfv;
			treeListHeaderColumn11.TextColor = SystemColors.ControlText;
			treeListHeaderColumn11.ValueFormatString = caf.bfu;
			treeListHeaderColumn11.ValueImages = null;
			treeListHeaderColumn11.Visible = true;
			treeListHeaderColumn11.Width = 48;
			treeListHeaderColumn12.Ascending = true;
			treeListHeaderColumn12.Autosize = false;
			treeListHeaderColumn12.DateTimeToLocalTime = false;
			treeListHeaderColumn12.FilterColor = SystemColors.InactiveCaptionText;
			treeListHeaderColumn12.FilterStyle = bnz.bpb;
			treeListHeaderColumn12.Fixed = false;
			treeListHeaderColumn12.Group = false;
			treeListHeaderColumn12.GroupDisableClose = false;
			treeListHeaderColumn12.GroupValueColor = SystemColors.ControlText;
			treeListHeaderColumn12.GUID = caf.bin;
			treeListHeaderColumn12.ImageClosedGroup = null;
			treeListHeaderColumn12.ImageOpenedGroup = null;
			treeListHeaderColumn12.NoClip = false;
			treeListHeaderColumn12.PropName = caf.cij;
			treeListHeaderColumn12.Text = caf.bhz;
			treeListHeaderColumn12.TextColor = SystemColors.ControlText;
			valueImage11.Image = (Image)componentResourceManager.GetObject(caf.bhy);
			valueImage11.Value = dah.bny;
			valueImage12.Image = (Image)componentResourceManager.GetObject(caf.btr);
			valueImage12.Value = dah.bnz;
			treeListHeaderColumn12.ValueImages = new TreeListHeaderColumnValueImage[]
			{
				valueImage11,
				valueImage12
			};
			treeListHeaderColumn12.Visible = true;
			treeListHeaderColumn12.Width = 24;
			this.treeData.Columns = new TreeListHeaderColumn[]
			{
				treeListHeaderColumn7,
				treeListHeaderColumn8,
				treeListHeaderColumn9,
				treeListHeaderColumn10,
				treeListHeaderColumn11,
				treeListHeaderColumn12
			};
			rowStyle5.BackColor = Color.White;
			rowStyle5.FrameColor = Color.FromArgb(209, 224, 224);
			rowStyle5.PropName = caf.cim;
			rowStyle5.PropValue = dah.bnx;
			rowStyle5.TextColor = SystemColors.ControlText;
			rowStyle6.BackColor = Color.FromArgb(255, 128, 128);
			rowStyle6.FrameColor = Color.FromArgb(209, 224, 224);
			rowStyle6.PropName = caf.cim;
			rowStyle6.PropValue = dah.bnu;
			rowStyle6.TextColor = SystemColors.ControlText;
			rowStyle7.BackColor = Color.FromArgb(236, 188, 136);
			rowStyle7.FrameColor = Color.FromArgb(209, 224, 224);
			rowStyle7.PropName = caf.cim;
			rowStyle7.PropValue = dah.bnv;
			rowStyle7.TextColor = SystemColors.ControlText;
			rowStyle8.BackColor = Color.FromArgb(247, 220, 164);
			rowStyle8.FrameColor = Color.FromArgb(209, 224, 224);
			rowStyle8.PropName = caf.cim;
			rowStyle8.PropValue = dah.bnw;
			rowStyle8.TextColor = SystemColors.ControlText;
			this.treeData.DataRowStyles = new TreeListDataRowStyle[]
			{
				rowStyle5,
				rowStyle6,
				rowStyle7,
				rowStyle8
			};
			this.treeData.DynamicFilter = true;
			this.treeData.FontStyles = null;
			this.treeData.Location = new Point(10, 20);
			this.treeData.Margin = new Padding(4, 5, 4, 5);
			this.treeData.Name = caf.bio;
			this.treeData.RowHeight = 16;
			this.treeData.SelectedIndex = 0;
			this.treeData.Size = new Size(372, 349);
			this.treeData.TabIndex = 5;
			this.treeData.UseFilter = false;
			this.treeData.OnSelectRow += new TreeList.TreeListOnSelectRow(this.treeData_OnSelectRow);
			this.tabPageGraph.Controls.Add(this.dataIVNormy);
			this.tabPageGraph.Location = new Point(4, 22);
			this.tabPageGraph.Name = caf.bfd;
			this.tabPageGraph.Padding = new Padding(3);
			this.tabPageGraph.Size = new Size(817, 570);
			this.tabPageGraph.TabIndex = 1;
			this.tabPageGraph.Text = caf.bly;
			this.tabPageGraph.UseVisualStyleBackColor = true;
			this.dataIVNormy.BackColor = SystemColors.Window;
			this.dataIVNormy.Dock = DockStyle.Fill;
			this.dataIVNormy.Location = new Point(3, 3);
			this.dataIVNormy.Name = caf.cgc;
			this.dataIVNormy.Size = new Size(811, 564);
			this.dataIVNormy.SuspendGraphRangeChange = false;
			this.dataIVNormy.TabIndex = 0;
			this.pnlMain.Controls.Add(this.tabControl);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Location = new Point(10, 35);
			this.pnlMain.Name = caf.dca;
			this.pnlMain.Padding = new Padding(4);
			this.pnlMain.Size = new Size(833, 604);
			this.pnlMain.TabIndex = 4;
			this.toolStripMain.Font = new Font(caf.bxk, 11f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.toolStripMain.Items.AddRange(new ToolStripItem[]
			{
				this.btnSave,
				this.btnCancel,
				this.separatorMain
			});
			this.toolStripMain.Location = new Point(10, 10);
			this.toolStripMain.Name = caf.cbb;
			this.toolStripMain.Size = new Size(833, 25);
			this.toolStripMain.TabIndex = 2;
			this.toolStripMain.Text = caf.cfi;
			this.btnSave.Image = (Image)componentResourceManager.GetObject(caf.btx);
			this.btnSave.ImageTransparentColor = Color.Magenta;
			this.btnSave.Name = caf.btp;
			this.btnSave.Size = new Size(82, 22);
			this.btnSave.Text = caf.buu;
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnCancel.Image = (Image)componentResourceManager.GetObject(caf.bsk);
			this.btnCancel.ImageTransparentColor = Color.Magenta;
			this.btnCancel.Name = caf.cby;
			this.btnCancel.Size = new Size(53, 22);
			this.btnCancel.Text = caf.beb;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.separatorMain.Name = caf.cgg;
			this.separatorMain.Size = new Size(6, 25);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			base.ClientSize = new Size(853, 649);
			base.Controls.Add(this.pnlMain);
			base.Controls.Add(this.toolStripMain);
			this.Font = new Font(caf.bxk, 11f, FontStyle.Regular, GraphicsUnit.Pixel);
			base.Icon = (Icon)componentResourceManager.GetObject(caf.aep);
			base.Name = caf.cuo;
			base.Padding = new Padding(10);
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = caf.btn;
			this.tabControl.ResumeLayout(false);
			this.tabPageData.ResumeLayout(false);
			this.grpMessages.ResumeLayout(false);
			this.grpMessages.PerformLayout();
			((ISupportInitialize)this.picPrekryv).EndInit();
			((ISupportInitialize)this.picError).EndInit();
			((ISupportInitialize)this.picFault).EndInit();
			this.grpDataBlock.ResumeLayout(false);
			this.grpDataBlock.PerformLayout();
			this.grpData.ResumeLayout(false);
			this.pnlEdit.ResumeLayout(false);
			this.pnlEdit.PerformLayout();
			this.toolStripData.ResumeLayout(false);
			this.toolStripData.PerformLayout();
			this.tabPageGraph.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.toolStripMain.ResumeLayout(false);
			this.toolStripMain.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
