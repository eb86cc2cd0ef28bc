using System;
using lornerex.Libs.FastII;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO;

public class frmDOKUMENTY : Form
{
    private IContainer components;
    private Panel FastIIAction;
    private ToolStrip toolStripAction;
    public ToolStripButton butAccept;
    public ToolStripButton butCancel;
    private ToolStripSeparator ToolStripSeparator1;
    private Panel FastIIActionArrow;
    private PictureBox FastIIActionArrowImg;
    private global::lornerex.Libs.FastII.FastIIPanel FastIIPanel1;
    private ctrlFastIIText txtName;
    private ctrlFastIIText txtDescription;
    private ctrlFastIIText txtMimeType;
    private OpenFileDialog dlgFileOpen;

    public static void AddDocument(global::lornerex.Welmerio.Bussiness.bbDBAppInfo info, IWin32Window parent, global::lornerex.Welmerio.Objects.bbDOKUMENTYTarget target, long targetID)
    {
        using frmDOKUMENTY form = new frmDOKUMENTY();
        if (form.ShowDialog(parent) == DialogResult.OK)
        {
            try
            {
                string name = Path.GetFileName(form.txtName.Value);
                byte[] buffer = File.ReadAllBytes(form.txtName.Value);
                using global::lornerex.DBII.bbDBCommander commander = info.Database.CreateCommander();
                global::lornerex.Welmerio.Objects.bbDOKUMENTY.AddDocument(commander, target, targetID, name, form.txtDescription.Value, form.txtMimeType.Value, buffer);
            }
            catch (Exception ex)
            {
                global::lornerex.Welmerio.Forms.TG_MESSAGE.Show("Vyskytla sa chyba", ex.Message, "Nepodarilo sa uložiť dokument", null);
            }
        }
    }

    public frmDOKUMENTY(global::lornerex.App.bbLng lng)
    {
        InitializeComponent();
        global::lornerex.App.bbLocalizationWinForms.Localize(global::lornerex.App.bbApp.Lng, this, null);
    }

    public frmDOKUMENTY()
    {
        InitializeComponent();
        global::lornerex.App.bbLocalizationWinForms.Localize(global::lornerex.App.bbApp.Lng, this, null);
    }

    private void txtName_OnActionInvoked(object sender, string actionID, object actionTag)
    {
        if (dlgFileOpen.ShowDialog(this) == DialogResult.OK)
        {
            txtName.Value = dlgFileOpen.FileName;
        }
    }

    private void butAccept_Click(object sender, EventArgs e)
    {
        if (FastIIPanel1.ValidateValue(true))
        {
            base.DialogResult = DialogResult.OK;
            Close();
        }
    }

    private void butCancel_Click(object sender, EventArgs e)
    {
        base.DialogResult = DialogResult.Cancel;
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDOKUMENTY));
        global::lornerex.Libs.FastII.ctrlFastActionItem ctrlFastActionItem = new global::lornerex.Libs.FastII.ctrlFastActionItem();
        FastIIAction = new System.Windows.Forms.Panel();
        toolStripAction = new System.Windows.Forms.ToolStrip();
        butAccept = new System.Windows.Forms.ToolStripButton();
        butCancel = new System.Windows.Forms.ToolStripButton();
        ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        FastIIActionArrow = new System.Windows.Forms.Panel();
        FastIIActionArrowImg = new System.Windows.Forms.PictureBox();
        FastIIPanel1 = new global::lornerex.Libs.FastII.FastIIPanel();
        txtName = new global::lornerex.Libs.FastII.ctrlFastIIText();
        txtDescription = new global::lornerex.Libs.FastII.ctrlFastIIText();
        txtMimeType = new global::lornerex.Libs.FastII.ctrlFastIIText();
        dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
        toolStripAction.SuspendLayout();
        FastIIActionArrow.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)FastIIActionArrowImg).BeginInit();
        FastIIPanel1.SuspendLayout();
        SuspendLayout();

        FastIIAction.Dock = System.Windows.Forms.DockStyle.Top;
        FastIIAction.Location = new System.Drawing.Point(10, 41);
        FastIIAction.Name = "FastIIAction";
        FastIIAction.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
        FastIIAction.Size = new System.Drawing.Size(582, 16);
        FastIIAction.TabIndex = 9;

        toolStripAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { butAccept, butCancel, ToolStripSeparator1 });
        toolStripAction.Location = new System.Drawing.Point(10, 10);
        toolStripAction.Name = "toolStripAction";
        toolStripAction.Size = new System.Drawing.Size(582, 31);
        toolStripAction.TabIndex = 8;

        butAccept.AutoToolTip = false;
        butAccept.Image = (System.Drawing.Image)resources.GetObject("butAccept.Image");
        butAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
        butAccept.Name = "butAccept";
        butAccept.Size = new System.Drawing.Size(95, 28);
        butAccept.Text = "&Ukončiť";
        butAccept.Click += new System.EventHandler(butAccept_Click);

        butCancel.AutoToolTip = false;
        butCancel.Image = (System.Drawing.Image)resources.GetObject("butCancel.Image");
        butCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
        butCancel.Name = "butCancel";
        butCancel.Size = new System.Drawing.Size(65, 28);
        butCancel.Text = "Zrušiť";
        butCancel.Click += new System.EventHandler(butCancel_Click);

        ToolStripSeparator1.Name = "ToolStripSeparator1";
        ToolStripSeparator1.Size = new System.Drawing.Size(6, 31);

        FastIIActionArrow.Controls.Add(FastIIActionArrowImg);
        FastIIActionArrow.Dock = System.Windows.Forms.DockStyle.Bottom;
        FastIIActionArrow.Location = new System.Drawing.Point(10, 184);
        FastIIActionArrow.Name = "FastIIActionArrow";
        FastIIActionArrow.Size = new System.Drawing.Size(582, 32);
        FastIIActionArrow.TabIndex = 10;

        FastIIActionArrowImg.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        FastIIActionArrowImg.Image = (System.Drawing.Image)resources.GetObject("FastIIActionArrowImg.Image");
        FastIIActionArrowImg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        FastIIActionArrowImg.Location = new System.Drawing.Point(512, 10);
        FastIIActionArrowImg.Name = "FastIIActionArrowImg";
        FastIIActionArrowImg.Size = new System.Drawing.Size(68, 22);
        FastIIActionArrowImg.TabIndex = 1;
        FastIIActionArrowImg.TabStop = false;

        FastIIPanel1.Controls.Add(txtName);
        FastIIPanel1.Controls.Add(txtDescription);
        FastIIPanel1.Controls.Add(txtMimeType);
        FastIIPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        FastIIPanel1.FastLayout = true;
        FastIIPanel1.Location = new System.Drawing.Point(10, 57);
        FastIIPanel1.Name = "FastIIPanel1";
        FastIIPanel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
        FastIIPanel1.Size = new System.Drawing.Size(582, 127);
        FastIIPanel1.TabIndex = 11;
        FastIIPanel1.UpdateParentWindowClientHeight = false;

        ctrlFastActionItem.Caption = "Vybrať dokument";
        ctrlFastActionItem.ID = "FileOpen";
        ctrlFastActionItem.Image = (System.Drawing.Image)resources.GetObject("txtName_.ctrlFastActionItem1.Image");
        ctrlFastActionItem.Visible = true;
        txtName.Actions.Add(ctrlFastActionItem);
        txtName.AutoWidth = true;
        txtName.Caption.Caption = "Dokument";
        ((global::lornerex.Libs.DataModel.DMProperty)txtName.Caption).Used = true;
        txtName.EnableNull.Enabled = false;
        ((global::lornerex.Libs.DataModel.DMProperty)txtName.EnableNull).Used = true;
        txtName.LineEnd = true;
        txtName.Location = new System.Drawing.Point(12, 12);
        txtName.Name = "txtName";
        txtName.ReadOnly = true;
        txtName.Size = new System.Drawing.Size(558, 36);
        txtName.TabIndex = 0;
        txtName.ValidationState = false;
        txtName.Value = null;
        txtName.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(txtName_OnActionInvoked);

        txtDescription.Caption.Caption = "Popis";
        ((global::lornerex.Libs.DataModel.DMProperty)txtDescription.Caption).Used = true;
        txtDescription.EnableNull.Enabled = false;
        ((global::lornerex.Libs.DataModel.DMProperty)txtDescription.EnableNull).Used = true;
        txtDescription.Location = new System.Drawing.Point(12, 52);
        txtDescription.MeasureValue.MeasureValue = null;
        ((global::lornerex.Libs.DataModel.DMProperty)txtDescription.MeasureValue).Used = true;
        txtDescription.Name = "txtDescription";
        txtDescription.Size = new System.Drawing.Size(102, 34);
        txtDescription.TabIndex = 2;
        txtDescription.Text = "0";
        txtDescription.ValidationState = false;
        txtDescription.Value = null;

        txtMimeType.AutoWidth = true;
        txtMimeType.Caption.Caption = "Typ súboru";
        ((global::lornerex.Libs.DataModel.DMProperty)txtMimeType.Caption).Used = true;
        txtMimeType.Location = new System.Drawing.Point(118, 52);
        txtMimeType.Name = "txtMimeType";
        txtMimeType.Size = new System.Drawing.Size(452, 34);
        txtMimeType.TabIndex = 1;
        txtMimeType.Text = "200";
        txtMimeType.ValidationState = true;
        txtMimeType.Value = null;

        dlgFileOpen.DefaultExt = ".docx";
        dlgFileOpen.FileName = "dlgFileOpen";
        dlgFileOpen.Filter = "Word files|*.docx;*.doc";

        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Window;
        base.ClientSize = new System.Drawing.Size(602, 226);
        base.Controls.Add(FastIIPanel1);
        base.Controls.Add(FastIIAction);
        base.Controls.Add(toolStripAction);
        base.Controls.Add(FastIIActionArrow);
        base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        base.Name = "frmDOKUMENTY";
        base.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
        base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Pridať dokument";
        toolStripAction.ResumeLayout(false);
        toolStripAction.PerformLayout();
        FastIIActionArrow.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)FastIIActionArrowImg).EndInit();
        FastIIPanel1.ResumeLayout(false);
        FastIIPanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
