/*
 * Edits a bbWD_MESSAGES record in a modal dialog. CreateNew builds a new record and UpdateRecord
 * takes an existing one; each copies the record into pTop and loads the end date and the
 * eConfPripomenout count, from CONFIG through bbWDParams or from defaults. On OK, pTop writes its
 * bound fields back, both values are stored into CONFIG, and the record is inserted or updated
 * with MarkDatChange. Any other dialog result writes nothing. The two toolbar buttons only set
 * DialogResult and close, so the result of ShowDialog decides which path runs.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Core;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.WatchDog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO.Ctrls
{
public class frmMessage : Form
{
	private IContainer components = null;

	private Panel pBottom;

	private PictureBox picFastII;

	private Label lblLocalizationInformation;

	private FastIIPanel pTop;

	private ctrlFastIIText eIdSender;

	private ctrlFastIIText eIdSubjekt;

	private ctrlFastIIText eSubjekt;

	private ctrlFastIIGroup eZpravaDescription;

	private ctrlFastIIDatetime eDatumKonce;

	private ctrlFastIINum eConfPripomenout;

	private ToolStrip toolStrip1;

	public ToolStripButton butAccept;

	public ToolStripButton butCancel;

	public frmMessage(bbLng lng)
	{
		// Localize runs after InitializeComponent because it works on the controls that call
		// creates.
		this.InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
	}

	public frmMessage()
	{
		this.InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
	}

	/// <summary>
	/// Opens the dialog for a new message owned by the current user. Returns true only after the
	/// row is inserted; cancelling writes nothing.
	/// </summary>
	public static bool CreateNew(bbDBAppInfo info)
	{
		// The record is filled in before the dialog opens so that pTop.UpdateValues has the owner
		// and the flags to show.
		bbWD_MESSAGES msg = new bbWD_MESSAGES();
		msg.ID_WD_TYPE = 0;
		msg.ID_UZIVATEL = info.Uzivatel.ID_UZIVATEL;
		msg.CLASSNAME = "";
		msg.AKTIVNI = cRidici.VISIBLE_Y;
		msg.ZNEPLATNENO = cRidici.VISIBLE_N;
		using (frmMessage form = new frmMessage())
		{
			// Parameters are parsed before the dialog opens and are written back to CONFIG only on
			// OK.
			bbWDParams wdParams = new bbWDParams(msg.CONFIG);
			form.pTop.UpdateValues(msg);
			// Defaults are today at midnight plus 14 days, and 3 in eConfPripomenout.
			form.eDatumKonce.Value = DateTime.Now.Date.AddDays(14);
			form.eConfPripomenout.Value = 3;
			if (form.ShowDialog() == DialogResult.OK)
			{
				// The commander is opened only after OK and is disposed when the using block
				// exits, including through the return inside it.
				using (bbDBCommander commander = info.Database.CreateCommander())
				{
					// SetValues copies the three bound text fields back into msg; the date and
					// count are not stored this way and are written into CONFIG next.
					form.pTop.SetValues(msg);
					// The date is kept under DATUM_UVODNI. UpdateRecord reads the same key, so
					// both must change together.
					wdParams.SetDate("DATUM_UVODNI", form.eDatumKonce.Value);
					// Value is a double, and Convert.ToInt32 rounds half to even, so 2.5 gives 2
					// and 3.5 gives 4.
					wdParams.SetInt("PRIPOMENOUT", Convert.ToInt32(form.eConfPripomenout.Value));
					msg.CONFIG = wdParams.SaveToString();
					commander.Insert(msg, bbDBUpdateMode.MarkDatChange);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Edits msg in place: on OK the same object is changed and saved with Update, and on any other
	/// result it is left as it was.
	/// </summary>
	public static bool UpdateRecord(bbDBAppInfo info, bbWD_MESSAGES msg)
	{
		using (frmMessage form = new frmMessage())
		{
			bbWDParams wdParams = new bbWDParams(msg.CONFIG);
			form.pTop.UpdateValues(msg);
			// Same defaults as CreateNew when CONFIG lacks a key.
			form.eDatumKonce.Value = wdParams.GetDate("DATUM_UVODNI", DateTime.Now.Date.AddDays(14));
			form.eConfPripomenout.Value = wdParams.GetInt("PRIPOMENOUT", 3);
			if (form.ShowDialog() == DialogResult.OK)
			{
				using (bbDBCommander commander = info.Database.CreateCommander())
				{
					form.pTop.SetValues(msg);
					wdParams.SetDate("DATUM_UVODNI", form.eDatumKonce.Value);
					wdParams.SetInt("PRIPOMENOUT", Convert.ToInt32(form.eConfPripomenout.Value));
					msg.CONFIG = wdParams.SaveToString();
					commander.Update(msg, true, bbDBUpdateMode.MarkDatChange);
					return true;
				}
			}
		}
		return false;
	}

	private void butAccept_Click(object sender, EventArgs e)
	{
		// Set before Close so ShowDialog returns OK.
		base.DialogResult = System.Windows.Forms.DialogResult.OK;
		Close();
	}

	private void butCancel_Click(object sender, EventArgs e)
	{
		// Closing the window another way also yields Cancel, so callers treat anything but OK as
		// no change.
		base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The toolbar, pTop with the six inputs, and pBottom are laid out here, and the two button
	/// handlers are wired. eDatumKonce accepts dates from 1900 to 2100 and no null.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmMessage));
		pBottom = new System.Windows.Forms.Panel();
		picFastII = new System.Windows.Forms.PictureBox();
		lblLocalizationInformation = new System.Windows.Forms.Label();
		pTop = new lornerex.Libs.FastII.FastIIPanel();
		eIdSender = new lornerex.Libs.FastII.ctrlFastIIText();
		eIdSubjekt = new lornerex.Libs.FastII.ctrlFastIIText();
		eSubjekt = new lornerex.Libs.FastII.ctrlFastIIText();
		eZpravaDescription = new lornerex.Libs.FastII.ctrlFastIIGroup();
		eDatumKonce = new lornerex.Libs.FastII.ctrlFastIIDatetime();
		eConfPripomenout = new lornerex.Libs.FastII.ctrlFastIINum();
		toolStrip1 = new System.Windows.Forms.ToolStrip();
		butAccept = new System.Windows.Forms.ToolStripButton();
		butCancel = new System.Windows.Forms.ToolStripButton();
		pBottom.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)picFastII).BeginInit();
		pTop.SuspendLayout();
		toolStrip1.SuspendLayout();
		base.SuspendLayout();
		pBottom.Controls.Add(picFastII);
		pBottom.Controls.Add(lblLocalizationInformation);
		pBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		pBottom.Location = new System.Drawing.Point(16, 243);
		pBottom.Name = "pBOTTOM";
		pBottom.Size = new System.Drawing.Size(630, 32);
		pBottom.TabIndex = 8;
		picFastII.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		picFastII.Image = (System.Drawing.Image)componentResourceManager.GetObject("picFastII.Image");
		picFastII.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		picFastII.Location = new System.Drawing.Point(560, 10);
		picFastII.Name = "picFastII";
		picFastII.Size = new System.Drawing.Size(68, 22);
		picFastII.TabIndex = 1;
		picFastII.TabStop = false;
		lblLocalizationInformation.AutoSize = true;
		lblLocalizationInformation.ForeColor = System.Drawing.SystemColors.GrayText;
		lblLocalizationInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		lblLocalizationInformation.Location = new System.Drawing.Point(3, 15);
		lblLocalizationInformation.Name = "lblLOCALIZATION_INFORMAITION";
		lblLocalizationInformation.Size = new System.Drawing.Size(184, 13);
		lblLocalizationInformation.TabIndex = 0;
		lblLocalizationInformation.Text = "#LOCALIZED_LOCALIZATION_INFORMAITION#";
		pTop.Controls.Add(eIdSender);
		pTop.Controls.Add(eIdSubjekt);
		pTop.Controls.Add(eSubjekt);
		pTop.Controls.Add(eZpravaDescription);
		pTop.Controls.Add(eDatumKonce);
		pTop.Controls.Add(eConfPripomenout);
		pTop.Dock = System.Windows.Forms.DockStyle.Top;
		pTop.FastLayout = true;
		pTop.Location = new System.Drawing.Point(16, 47);
		pTop.Name = "pTOP";
		pTop.Padding = new System.Windows.Forms.Padding(8, 16, 8, 8);
		pTop.Size = new System.Drawing.Size(630, 170);
		pTop.TabIndex = 9;
		pTop.UpdateParentWindowClientHeight = false;
		eIdSender.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbWD_MESSAGES";
		eIdSender.DataConnection.PropertyName = "ID_SENDER";
		eIdSender.Location = new System.Drawing.Point(10, 18);
		eIdSender.Name = "eID_SENDER";
		eIdSender.Size = new System.Drawing.Size(72, 34);
		eIdSender.TabIndex = 0;
		eIdSender.ValidationState = true;
		eIdSender.Value = "";
		eIdSubjekt.AutoWidth = true;
		eIdSubjekt.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbWD_MESSAGES";
		eIdSubjekt.DataConnection.PropertyName = "ID_SUBJEKT";
		eIdSubjekt.LineEnd = true;
		eIdSubjekt.Location = new System.Drawing.Point(86, 18);
		eIdSubjekt.Name = "eID_SUBJEKT";
		eIdSubjekt.Size = new System.Drawing.Size(534, 34);
		eIdSubjekt.TabIndex = 1;
		eIdSubjekt.ValidationState = true;
		eIdSubjekt.Value = "";
		eSubjekt.AutoWidth = true;
		eSubjekt.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbWD_MESSAGES";
		eSubjekt.DataConnection.PropertyName = "SUBJEKT";
		eSubjekt.LineEnd = true;
		eSubjekt.LineStart = true;
		eSubjekt.Location = new System.Drawing.Point(10, 56);
		eSubjekt.Name = "eSUBJEKT";
		eSubjekt.Size = new System.Drawing.Size(610, 34);
		eSubjekt.TabIndex = 2;
		eSubjekt.ValidationState = true;
		eSubjekt.Value = "";
		eZpravaDescription.AutoWidth = true;
		eZpravaDescription.Caption.Caption = "#LOCALIZED_eZPRAVA_DESCRIPTION#";
		eZpravaDescription.Caption.Used = true;
		eZpravaDescription.Font = new System.Drawing.Font("Segoe UI", 9f);
		eZpravaDescription.LineEnd = true;
		eZpravaDescription.LineStart = true;
		eZpravaDescription.Location = new System.Drawing.Point(10, 94);
		eZpravaDescription.Name = "eZPRAVA_DESCRIPTION";
		eZpravaDescription.Size = new System.Drawing.Size(610, 26);
		eZpravaDescription.TabIndex = 3;
		eZpravaDescription.ValidationState = true;
		eDatumKonce.Caption.Caption = "#LOCALIZED_LBL_DATUM_KONCE#";
		eDatumKonce.Caption.Used = true;
		eDatumKonce.DataConnection.FullTypeName = "lornerex.Welmerio.WatchDog.bbWDParams.<>c";
		eDatumKonce.DataConnection.PropertyName = "<>9__11_4";
		eDatumKonce.EnableNull.Enabled = false;
		eDatumKonce.EnableNull.Used = true;
		eDatumKonce.Format.Format = "";
		eDatumKonce.Format.Used = true;
		eDatumKonce.Location = new System.Drawing.Point(10, 124);
		eDatumKonce.MeasureValue.MeasureValue = "";
		eDatumKonce.MeasureValue.Used = true;
		eDatumKonce.Name = "eDATUM_KONCE";
		eDatumKonce.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
		eDatumKonce.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
		eDatumKonce.Size = new System.Drawing.Size(97, 36);
		eDatumKonce.TabIndex = 4;
		eDatumKonce.ValidationState = false;
		eDatumKonce.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
		eConfPripomenout.Caption.Caption = "#LOCALIZED_eCONF_PRIPOMENOUT#";
		eConfPripomenout.Caption.Used = true;
		eConfPripomenout.DataConnection.FullTypeName = "lornerex.Welmerio.WatchDog.bbWDParams.<>c";
		eConfPripomenout.DataConnection.PropertyName = "<>9__11_4";
		eConfPripomenout.Location = new System.Drawing.Point(111, 124);
		eConfPripomenout.Name = "eCONF_PRIPOMENOUT";
		eConfPripomenout.Size = new System.Drawing.Size(136, 34);
		eConfPripomenout.TabIndex = 5;
		eConfPripomenout.Units.Units = "#LOCALIZED_PRIP_DNY#";
		eConfPripomenout.Units.Used = true;
		eConfPripomenout.ValidationState = true;
		eConfPripomenout.Value = 0.0;
		toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[2] { butAccept, butCancel });
		toolStrip1.Location = new System.Drawing.Point(16, 16);
		toolStrip1.Name = "toolStrip1";
		toolStrip1.Size = new System.Drawing.Size(630, 31);
		toolStrip1.TabIndex = 10;
		butAccept.AutoToolTip = false;
		butAccept.Image = (System.Drawing.Image)componentResourceManager.GetObject("butAccept.Image");
		butAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
		butAccept.Name = "butAccept";
		butAccept.Size = new System.Drawing.Size(95, 28);
		butAccept.Text = "#WINDOWS_BTNRUN#";
		butAccept.Click += new System.EventHandler(butAccept_Click);
		butCancel.AutoToolTip = false;
		butCancel.Image = (System.Drawing.Image)componentResourceManager.GetObject("butCancel.Image");
		butCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
		butCancel.Name = "butCancel";
		butCancel.Size = new System.Drawing.Size(65, 28);
		butCancel.Text = "#MSGCANCEL#";
		butCancel.Click += new System.EventHandler(butCancel_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.Window;
		base.ClientSize = new System.Drawing.Size(662, 291);
		base.Controls.Add(pTop);
		base.Controls.Add(pBottom);
		base.Controls.Add(toolStrip1);
		base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
		base.Name = "frmMessage";
		base.Padding = new System.Windows.Forms.Padding(16);
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "#LOCALIZED_WD_MESSAGE#";
		pBottom.ResumeLayout(false);
		pBottom.PerformLayout();
		((System.ComponentModel.ISupportInitialize)picFastII).EndInit();
		pTop.ResumeLayout(false);
		pTop.PerformLayout();
		toolStrip1.ResumeLayout(false);
		toolStrip1.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
}
