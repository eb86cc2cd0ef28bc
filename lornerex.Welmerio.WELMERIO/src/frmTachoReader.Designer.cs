using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.WELMERIO;

partial class frmTachoReader
{
    private System.ComponentModel.IContainer? components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTachoReader));
        this.pnlMain = new System.Windows.Forms.Panel();
        this.gbData = new System.Windows.Forms.GroupBox();
        this.dtpAD = new System.Windows.Forms.DateTimePicker();
        this.dtpAO = new System.Windows.Forms.DateTimePicker();
        this.rbActinterval = new System.Windows.Forms.RadioButton();
        this.rbActLast = new System.Windows.Forms.RadioButton();
        this.rbActMonth = new System.Windows.Forms.RadioButton();
        this.rbActAll = new System.Windows.Forms.RadioButton();
        this.cbActivities = new System.Windows.Forms.CheckBox();
        this.cbChipcard = new System.Windows.Forms.CheckBox();
        this.cbTechdata = new System.Windows.Forms.CheckBox();
        this.cbSpeeds = new System.Windows.Forms.CheckBox();
        this.cbEvents = new System.Windows.Forms.CheckBox();
        this.gbCommunication = new System.Windows.Forms.GroupBox();
        this.cbBaud = new System.Windows.Forms.ComboBox();
        this.cbCOM = new System.Windows.Forms.ComboBox();
        this.lbBaud = new System.Windows.Forms.Label();
        this.lbCOM = new System.Windows.Forms.Label();
        this.lbInfo = new System.Windows.Forms.Label();
        this.gbFiles = new System.Windows.Forms.GroupBox();
        this.tbCardFileName = new System.Windows.Forms.TextBox();
        this.lbCardFileName = new System.Windows.Forms.Label();
        this.tbCardPath = new System.Windows.Forms.TextBox();
        this.tbVehiclePath = new System.Windows.Forms.TextBox();
        this.lbCardPath = new System.Windows.Forms.Label();
        this.lbVehiclePath = new System.Windows.Forms.Label();
        this.lbFileName = new System.Windows.Forms.Label();
        this.tbFileName = new System.Windows.Forms.TextBox();
        this.gbProgress = new System.Windows.Forms.GroupBox();
        this.pbSumProgress = new System.Windows.Forms.ProgressBar();
        this.lbStateCaption = new System.Windows.Forms.Label();
        this.lbState = new System.Windows.Forms.Label();
        this.lbFileDate = new System.Windows.Forms.Label();
        this.pbStateProgress = new System.Windows.Forms.ProgressBar();
        this.lbCasPocet = new System.Windows.Forms.Label();
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.btnOk = new System.Windows.Forms.ToolStripButton();
        this.btnClose = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.btnComunicate = new System.Windows.Forms.ToolStripButton();
        this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
        this.pnlMain.SuspendLayout();
        this.gbData.SuspendLayout();
        this.gbCommunication.SuspendLayout();
        this.gbFiles.SuspendLayout();
        this.gbProgress.SuspendLayout();
        this.toolStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlMain
        // 
        this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
        this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlMain.Controls.Add(this.gbData);
        this.pnlMain.Controls.Add(this.gbCommunication);
        this.pnlMain.Controls.Add(this.gbFiles);
        this.pnlMain.Controls.Add(this.gbProgress);
        this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlMain.Location = new System.Drawing.Point(10, 41);
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Size = new System.Drawing.Size(670, 621);
        this.pnlMain.TabIndex = 8;
        // 
        // gbData
        // 
        this.gbData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.gbData.Controls.Add(this.dtpAD);
        this.gbData.Controls.Add(this.dtpAO);
        this.gbData.Controls.Add(this.rbActinterval);
        this.gbData.Controls.Add(this.rbActLast);
        this.gbData.Controls.Add(this.rbActMonth);
        this.gbData.Controls.Add(this.rbActAll);
        this.gbData.Controls.Add(this.cbActivities);
        this.gbData.Controls.Add(this.cbChipcard);
        this.gbData.Controls.Add(this.cbTechdata);
        this.gbData.Controls.Add(this.cbSpeeds);
        this.gbData.Controls.Add(this.cbEvents);
        this.gbData.Location = new System.Drawing.Point(30, 18);
        this.gbData.Name = "gbData";
        this.gbData.Size = new System.Drawing.Size(601, 138);
        this.gbData.TabIndex = 12;
        this.gbData.TabStop = false;
        this.gbData.Text = "Stahovaná data";
        // 
        // dtpAD
        // 
        this.dtpAD.CustomFormat = "dd.MM.yyyy";
        this.dtpAD.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        this.dtpAD.Location = new System.Drawing.Point(455, 100);
        this.dtpAD.Name = "dtpAD";
        this.dtpAD.Size = new System.Drawing.Size(138, 20);
        this.dtpAD.TabIndex = 2;
        // 
        // dtpAO
        // 
        this.dtpAO.CustomFormat = "dd.MM.yyyy";
        this.dtpAO.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
        this.dtpAO.Location = new System.Drawing.Point(455, 77);
        this.dtpAO.Name = "dtpAO";
        this.dtpAO.Size = new System.Drawing.Size(138, 20);
        this.dtpAO.TabIndex = 2;
        // 
        // rbActinterval
        // 
        this.rbActinterval.AutoSize = true;
        this.rbActinterval.Location = new System.Drawing.Point(437, 54);
        this.rbActinterval.Name = "rbActinterval";
        this.rbActinterval.Size = new System.Drawing.Size(60, 17);
        this.rbActinterval.TabIndex = 1;
        this.rbActinterval.Text = "Interval";
        this.rbActinterval.UseVisualStyleBackColor = true;
        // 
        // rbActLast
        // 
        this.rbActLast.AutoSize = true;
        this.rbActLast.Location = new System.Drawing.Point(256, 77);
        this.rbActLast.Name = "rbActLast";
        this.rbActLast.Size = new System.Drawing.Size(133, 17);
        this.rbActLast.TabIndex = 1;
        this.rbActLast.Text = "Od posledního stažení";
        this.rbActLast.UseVisualStyleBackColor = true;
        // 
        // rbActMonth
        // 
        this.rbActMonth.AutoSize = true;
        this.rbActMonth.Checked = true;
        this.rbActMonth.Location = new System.Drawing.Point(256, 99);
        this.rbActMonth.Name = "rbActMonth";
        this.rbActMonth.Size = new System.Drawing.Size(99, 17);
        this.rbActMonth.TabIndex = 1;
        this.rbActMonth.TabStop = true;
        this.rbActMonth.Text = "Poslední měsíc";
        this.rbActMonth.UseVisualStyleBackColor = true;
        // 
        // rbActAll
        // 
        this.rbActAll.AutoSize = true;
        this.rbActAll.Location = new System.Drawing.Point(256, 54);
        this.rbActAll.Name = "rbActAll";
        this.rbActAll.Size = new System.Drawing.Size(79, 17);
        this.rbActAll.TabIndex = 1;
        this.rbActAll.Text = "Všechna data";
        this.rbActAll.UseVisualStyleBackColor = true;
        // 
        // cbActivities
        // 
        this.cbActivities.AutoSize = true;
        this.cbActivities.Checked = true;
        this.cbActivities.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbActivities.Location = new System.Drawing.Point(236, 31);
        this.cbActivities.Name = "cbActivities";
        this.cbActivities.Size = new System.Drawing.Size(89, 17);
        this.cbActivities.TabIndex = 0;
        this.cbActivities.Text = "Činnosti";
        this.cbActivities.UseVisualStyleBackColor = true;
        // 
        // cbChipcard
        // 
        this.cbChipcard.AutoSize = true;
        this.cbChipcard.Location = new System.Drawing.Point(20, 100);
        this.cbChipcard.Name = "cbChipcard";
        this.cbChipcard.Size = new System.Drawing.Size(121, 17);
        this.cbChipcard.TabIndex = 0;
        this.cbChipcard.Text = "Čipová karta";
        this.cbChipcard.UseVisualStyleBackColor = true;
        // 
        // cbTechdata
        // 
        this.cbTechdata.AutoSize = true;
        this.cbTechdata.Checked = true;
        this.cbTechdata.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbTechdata.Location = new System.Drawing.Point(20, 77);
        this.cbTechdata.Name = "cbTechdata";
        this.cbTechdata.Size = new System.Drawing.Size(126, 17);
        this.cbTechdata.TabIndex = 0;
        this.cbTechdata.Text = "Technická data";
        this.cbTechdata.UseVisualStyleBackColor = true;
        // 
        // cbSpeeds
        // 
        this.cbSpeeds.AutoSize = true;
        this.cbSpeeds.Checked = true;
        this.cbSpeeds.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbSpeeds.Location = new System.Drawing.Point(20, 54);
        this.cbSpeeds.Name = "cbSpeeds";
        this.cbSpeeds.Size = new System.Drawing.Size(87, 17);
        this.cbSpeeds.TabIndex = 0;
        this.cbSpeeds.Text = "Rychlost";
        this.cbSpeeds.UseVisualStyleBackColor = true;
        // 
        // cbEvents
        // 
        this.cbEvents.AutoSize = true;
        this.cbEvents.Checked = true;
        this.cbEvents.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbEvents.Location = new System.Drawing.Point(20, 31);
        this.cbEvents.Name = "cbEvents";
        this.cbEvents.Size = new System.Drawing.Size(145, 17);
        this.cbEvents.TabIndex = 0;
        this.cbEvents.Text = "Události a poruchy";
        this.cbEvents.UseVisualStyleBackColor = true;
        // 
        // gbCommunication
        // 
        this.gbCommunication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.gbCommunication.Controls.Add(this.cbBaud);
        this.gbCommunication.Controls.Add(this.cbCOM);
        this.gbCommunication.Controls.Add(this.lbBaud);
        this.gbCommunication.Controls.Add(this.lbCOM);
        this.gbCommunication.Controls.Add(this.lbInfo);
        this.gbCommunication.Location = new System.Drawing.Point(30, 162);
        this.gbCommunication.Name = "gbCommunication";
        this.gbCommunication.Size = new System.Drawing.Size(601, 94);
        this.gbCommunication.TabIndex = 11;
        this.gbCommunication.TabStop = false;
        this.gbCommunication.Text = "Komunikace";
        // 
        // cbBaud
        // 
        this.cbBaud.FormattingEnabled = true;
        this.cbBaud.Items.AddRange(new object[] {
        "9600",
        "19200",
        "38400",
        "57600",
        "115200"});
        this.cbBaud.Location = new System.Drawing.Point(153, 47);
        this.cbBaud.Name = "cbBaud";
        this.cbBaud.Size = new System.Drawing.Size(135, 21);
        this.cbBaud.TabIndex = 9;
        this.cbBaud.Text = "38400";
        // 
        // cbCOM
        // 
        this.cbCOM.FormattingEnabled = true;
        this.cbCOM.Items.AddRange(new object[] {
        "COM1",
        "COM2",
        "COM3",
        "COM4"});
        this.cbCOM.Location = new System.Drawing.Point(22, 47);
        this.cbCOM.Name = "cbCOM";
        this.cbCOM.Size = new System.Drawing.Size(121, 21);
        this.cbCOM.TabIndex = 9;
        this.cbCOM.Text = "COM4";
        // 
        // lbBaud
        // 
        this.lbBaud.AutoSize = true;
        this.lbBaud.Location = new System.Drawing.Point(150, 31);
        this.lbBaud.Name = "lbBaud";
        this.lbBaud.Size = new System.Drawing.Size(139, 13);
        this.lbBaud.TabIndex = 8;
        this.lbBaud.Text = "Rychlost komunikace (Bd)";
        // 
        // lbCOM
        // 
        this.lbCOM.AutoSize = true;
        this.lbCOM.Location = new System.Drawing.Point(21, 31);
        this.lbCOM.Name = "lbCOM";
        this.lbCOM.Size = new System.Drawing.Size(91, 13);
        this.lbCOM.TabIndex = 8;
        this.lbCOM.Text = "Sériový port";
        // 
        // lbInfo
        // 
        this.lbInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.lbInfo.ForeColor = System.Drawing.SystemColors.GrayText;
        this.lbInfo.Location = new System.Drawing.Point(21, 71);
        this.lbInfo.Name = "lbInfo";
        this.lbInfo.Size = new System.Drawing.Size(557, 18);
        this.lbInfo.TabIndex = 8;
        this.lbInfo.Text = bbEmptyDateText.DataText;
        this.lbInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // gbFiles
        // 
        this.gbFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.gbFiles.Controls.Add(this.tbCardFileName);
        this.gbFiles.Controls.Add(this.lbCardFileName);
        this.gbFiles.Controls.Add(this.tbCardPath);
        this.gbFiles.Controls.Add(this.tbVehiclePath);
        this.gbFiles.Controls.Add(this.lbCardPath);
        this.gbFiles.Controls.Add(this.lbVehiclePath);
        this.gbFiles.Controls.Add(this.lbFileName);
        this.gbFiles.Controls.Add(this.tbFileName);
        this.gbFiles.Location = new System.Drawing.Point(30, 398);
        this.gbFiles.Name = "gbFiles";
        this.gbFiles.Size = new System.Drawing.Size(601, 209);
        this.gbFiles.TabIndex = 11;
        this.gbFiles.TabStop = false;
        this.gbFiles.Text = "Soubory";
        // 
        // tbCardFileName
        // 
        this.tbCardFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.tbCardFileName.BackColor = System.Drawing.SystemColors.InactiveBorder;
        this.tbCardFileName.Enabled = false;
        this.tbCardFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        this.tbCardFileName.Location = new System.Drawing.Point(16, 165);
        this.tbCardFileName.Name = "tbCardFileName";
        this.tbCardFileName.ReadOnly = true;
        this.tbCardFileName.Size = new System.Drawing.Size(559, 21);
        this.tbCardFileName.TabIndex = 10;
        // 
        // lbCardFileName
        // 
        this.lbCardFileName.AutoSize = true;
        this.lbCardFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        this.lbCardFileName.Location = new System.Drawing.Point(17, 149);
        this.lbCardFileName.Name = "lbCardFileName";
        this.lbCardFileName.Size = new System.Drawing.Size(128, 13);
        this.lbCardFileName.TabIndex = 8;
        this.lbCardFileName.Text = "Soubor karty řidiče";
        // 
        // tbCardPath
        // 
        this.tbCardPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.tbCardPath.BackColor = System.Drawing.SystemColors.InactiveBorder;
        this.tbCardPath.Enabled = false;
        this.tbCardPath.Location = new System.Drawing.Point(16, 125);
        this.tbCardPath.Name = "tbCardPath";
        this.tbCardPath.ReadOnly = true;
        this.tbCardPath.Size = new System.Drawing.Size(559, 20);
        this.tbCardPath.TabIndex = 10;
        // 
        // tbVehiclePath
        // 
        this.tbVehiclePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.tbVehiclePath.BackColor = System.Drawing.SystemColors.InactiveBorder;
        this.tbVehiclePath.Enabled = false;
        this.tbVehiclePath.Location = new System.Drawing.Point(16, 45);
        this.tbVehiclePath.Name = "tbVehiclePath";
        this.tbVehiclePath.ReadOnly = true;
        this.tbVehiclePath.Size = new System.Drawing.Size(559, 20);
        this.tbVehiclePath.TabIndex = 10;
        // 
        // lbCardPath
        // 
        this.lbCardPath.AutoSize = true;
        this.lbCardPath.Location = new System.Drawing.Point(16, 109);
        this.lbCardPath.Name = "lbCardPath";
        this.lbCardPath.Size = new System.Drawing.Size(118, 13);
        this.lbCardPath.TabIndex = 8;
        this.lbCardPath.Text = "Adresář dat karet";
        // 
        // lbVehiclePath
        // 
        this.lbVehiclePath.AutoSize = true;
        this.lbVehiclePath.Location = new System.Drawing.Point(16, 29);
        this.lbVehiclePath.Name = "lbVehiclePath";
        this.lbVehiclePath.Size = new System.Drawing.Size(128, 13);
        this.lbVehiclePath.TabIndex = 8;
        this.lbVehiclePath.Text = "Adresář dat vozidel";
        // 
        // lbFileName
        // 
        this.lbFileName.AutoSize = true;
        this.lbFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        this.lbFileName.Location = new System.Drawing.Point(17, 69);
        this.lbFileName.Name = "lbFileName";
        this.lbFileName.Size = new System.Drawing.Size(137, 13);
        this.lbFileName.TabIndex = 8;
        this.lbFileName.Text = "Soubor vozidla";
        // 
        // tbFileName
        // 
        this.tbFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.tbFileName.BackColor = System.Drawing.SystemColors.InactiveBorder;
        this.tbFileName.Enabled = false;
        this.tbFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        this.tbFileName.Location = new System.Drawing.Point(16, 85);
        this.tbFileName.Name = "tbFileName";
        this.tbFileName.ReadOnly = true;
        this.tbFileName.Size = new System.Drawing.Size(559, 21);
        this.tbFileName.TabIndex = 10;
        // 
        // gbProgress
        // 
        this.gbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.gbProgress.Controls.Add(this.pbSumProgress);
        this.gbProgress.Controls.Add(this.lbStateCaption);
        this.gbProgress.Controls.Add(this.lbState);
        this.gbProgress.Controls.Add(this.lbFileDate);
        this.gbProgress.Controls.Add(this.pbStateProgress);
        this.gbProgress.Controls.Add(this.lbCasPocet);
        this.gbProgress.Location = new System.Drawing.Point(30, 262);
        this.gbProgress.Name = "gbProgress";
        this.gbProgress.Size = new System.Drawing.Size(601, 130);
        this.gbProgress.TabIndex = 11;
        this.gbProgress.TabStop = false;
        this.gbProgress.Text = "Průběh";
        // 
        // pbSumProgress
        // 
        this.pbSumProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.pbSumProgress.Location = new System.Drawing.Point(19, 46);
        this.pbSumProgress.Name = "pbSumProgress";
        this.pbSumProgress.Size = new System.Drawing.Size(559, 23);
        this.pbSumProgress.TabIndex = 9;
        // 
        // lbStateCaption
        // 
        this.lbStateCaption.AutoSize = true;
        this.lbStateCaption.Location = new System.Drawing.Point(16, 30);
        this.lbStateCaption.Name = "lbStateCaption";
        this.lbStateCaption.Size = new System.Drawing.Size(86, 13);
        this.lbStateCaption.TabIndex = 8;
        this.lbStateCaption.Text = "Stav stahování";
        // 
        // lbState
        // 
        this.lbState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lbState.ForeColor = System.Drawing.SystemColors.Highlight;
        this.lbState.Location = new System.Drawing.Point(347, 30);
        this.lbState.Name = "lbState";
        this.lbState.Size = new System.Drawing.Size(231, 13);
        this.lbState.TabIndex = 8;
        this.lbState.Text = bbEmptyDateText.DataText;
        this.lbState.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // lbFileDate
        // 
        this.lbFileDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lbFileDate.ForeColor = System.Drawing.SystemColors.Highlight;
        this.lbFileDate.Location = new System.Drawing.Point(347, 72);
        this.lbFileDate.Name = "lbFileDate";
        this.lbFileDate.Size = new System.Drawing.Size(231, 13);
        this.lbFileDate.TabIndex = 8;
        this.lbFileDate.Text = bbEmptyDateText.DataText;
        this.lbFileDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // pbStateProgress
        // 
        this.pbStateProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.pbStateProgress.Location = new System.Drawing.Point(19, 88);
        this.pbStateProgress.Name = "pbStateProgress";
        this.pbStateProgress.Size = new System.Drawing.Size(559, 16);
        this.pbStateProgress.TabIndex = 9;
        // 
        // lbCasPocet
        // 
        this.lbCasPocet.ForeColor = System.Drawing.SystemColors.Highlight;
        this.lbCasPocet.Location = new System.Drawing.Point(19, 72);
        this.lbCasPocet.Name = "lbCasPocet";
        this.lbCasPocet.Size = new System.Drawing.Size(231, 13);
        this.lbCasPocet.TabIndex = 8;
        this.lbCasPocet.Text = bbEmptyDateText.DataText;
        this.lbCasPocet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // toolStrip1
        // 
        this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.btnOk,
        this.btnClose,
        this.toolStripSeparator1,
        this.btnComunicate});
        this.toolStrip1.Location = new System.Drawing.Point(10, 10);
        this.toolStrip1.Name = "toolStrip1";
        this.toolStrip1.Size = new System.Drawing.Size(670, 31);
        this.toolStrip1.TabIndex = 7;
        this.toolStrip1.Text = "toolStrip1";
        // 
        // btnOk
        // 
        this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
        this.btnOk.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(61, 28);
        this.btnOk.Text = "Uložit";
        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
        // 
        // btnClose
        // 
        this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
        this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(61, 28);
        this.btnClose.Text = "Zavřít";
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
        // 
        // btnComunicate
        // 
        this.btnComunicate.Image = ((System.Drawing.Image)(resources.GetObject("btnComunicate.Image")));
        this.btnComunicate.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.btnComunicate.Name = "btnComunicate";
        this.btnComunicate.Size = new System.Drawing.Size(101, 28);
        this.btnComunicate.Text = "Komunikovat";
        this.btnComunicate.Click += new System.EventHandler(this.btnComunicate_Click);
        // 
        // backgroundWorker1
        // 
        this.backgroundWorker1.WorkerReportsProgress = true;
        this.backgroundWorker1.WorkerSupportsCancellation = true;
        // 
        // frmTachoReader
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.ClientSize = new System.Drawing.Size(690, 672);
        this.Controls.Add(this.pnlMain);
        this.Controls.Add(this.toolStrip1);
        this.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "frmTachoReader";
        this.Padding = new System.Windows.Forms.Padding(10);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Stahování dat z tachografu";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCardReader_FormClosed);
        this.pnlMain.ResumeLayout(false);
        this.gbData.ResumeLayout(false);
        this.gbData.PerformLayout();
        this.gbCommunication.ResumeLayout(false);
        this.gbCommunication.PerformLayout();
        this.gbFiles.ResumeLayout(false);
        this.gbFiles.PerformLayout();
        this.gbProgress.ResumeLayout(false);
        this.gbProgress.PerformLayout();
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.Panel pnlMain;
    private System.Windows.Forms.TextBox tbFileName;
    private System.Windows.Forms.TextBox tbVehiclePath;
    private System.Windows.Forms.Label lbFileName;
    private System.Windows.Forms.ProgressBar pbSumProgress;
    private System.Windows.Forms.Label lbVehiclePath;
    private System.Windows.Forms.Label lbInfo;
    private System.Windows.Forms.Label lbState;
    private System.Windows.Forms.Label lbStateCaption;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton btnOk;
    private System.Windows.Forms.ToolStripButton btnClose;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton btnComunicate;
    private System.ComponentModel.BackgroundWorker backgroundWorker1;
    private System.Windows.Forms.Label lbCasPocet;
    private System.Windows.Forms.ProgressBar pbStateProgress;
    private System.Windows.Forms.Label lbFileDate;
    private System.Windows.Forms.GroupBox gbData;
    private System.Windows.Forms.CheckBox cbSpeeds;
    private System.Windows.Forms.CheckBox cbEvents;
    private System.Windows.Forms.GroupBox gbProgress;
    private System.Windows.Forms.CheckBox cbActivities;
    private System.Windows.Forms.CheckBox cbChipcard;
    private System.Windows.Forms.CheckBox cbTechdata;
    private System.Windows.Forms.RadioButton rbActLast;
    private System.Windows.Forms.RadioButton rbActAll;
    private System.Windows.Forms.RadioButton rbActinterval;
    private System.Windows.Forms.DateTimePicker dtpAD;
    private System.Windows.Forms.DateTimePicker dtpAO;
    private System.Windows.Forms.RadioButton rbActMonth;
    private System.Windows.Forms.GroupBox gbCommunication;
    private System.Windows.Forms.TextBox tbCardPath;
    private System.Windows.Forms.Label lbCardPath;
    private System.Windows.Forms.Label lbCardFileName;
    private System.Windows.Forms.TextBox tbCardFileName;
    private System.Windows.Forms.GroupBox gbFiles;
    private System.Windows.Forms.ComboBox cbCOM;
    private System.Windows.Forms.Label lbCOM;
    private System.Windows.Forms.ComboBox cbBaud;
    private System.Windows.Forms.Label lbBaud;
}
