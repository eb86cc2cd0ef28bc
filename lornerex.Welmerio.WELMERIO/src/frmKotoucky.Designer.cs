namespace lornerex.Welmerio.WELMERIO
{
    partial class frmKotoucky
    {
        /// <summary> 
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip tlbMain;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TabControl tab01;
        private System.Windows.Forms.TabPage tab01_PAGE2;
        private lornerex.Welmerio.Design.DataIV.DataIVNormy diivMain;
        private System.Windows.Forms.TabPage tab01_PAGE1;
        private System.Windows.Forms.ToolStrip tool4;
        private System.Windows.Forms.ToolStripButton tbDisk_02;
        private System.Windows.Forms.ToolStripButton tbDisk_03;
        private System.Windows.Forms.ToolStripButton tbDisk_01;
        private System.Windows.Forms.ToolStripButton tbDisk_04;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbDisk_05;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tbDisk_06;
        private System.Windows.Forms.ToolStripButton tbDisk_07;
        private System.Windows.Forms.ToolStripButton tbDisk_08;
        private System.Windows.Forms.ToolStripButton tbDisk_09;
        private System.Windows.Forms.ToolStripButton tbDisk_10;
        private System.Windows.Forms.ToolStripButton tbDisk_02_01;
        private System.Windows.Forms.ToolStripButton tbDisk_02_02;
        private System.Windows.Forms.ToolStripButton tbDisk_02_03;
        private System.Windows.Forms.ToolStripButton tbDisk_02_04;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private lornerex.Libs.Ctrls.bb2DScreen ctrl2DViewer;
        private System.Windows.Forms.GroupBox group01;
        private System.Windows.Forms.GroupBox group03;
        private System.Windows.Forms.DateTimePicker diDatum;
        private System.Windows.Forms.Label labMission;
        private System.Windows.Forms.DateTimePicker diFrom;
        private System.Windows.Forms.DateTimePicker diTo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private lornerex.Libs.DB.Ctrls.bbDBRefBox dbRidic;
        private lornerex.Libs.DB.Ctrls.bbDBRefBox dbVozidlo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtTachometerStart;
        private System.Windows.Forms.TextBox txtTachometerEnd;
        private lornerex.Libs.Ctrls.TreeList tlTahList;
        private System.Windows.Forms.GroupBox group02_1;
        private System.Windows.Forms.TextBox txtKmTach;
        private System.Windows.Forms.TextBox txtKM;
        private System.Windows.Forms.Label labKM;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox chkRain;
        private System.Windows.Forms.CheckBox chkBezKod;
        private System.Windows.Forms.TextBox txtKmGr;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ToolStripButton tbNextDisk;
        private System.Windows.Forms.ToolStripLabel tslInfo;
        private System.Windows.Forms.ToolStripButton tbPrevDisk;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tbSetupEditor;
        private System.Windows.Forms.Panel panel01_1_1;
        private System.Windows.Forms.Panel panel01_1_2;
        private System.Windows.Forms.TextBox txtMaxSpeedValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtMinSpeedValue;
        private System.Windows.Forms.ToolStripButton btnSetMaxSpeed;
        private System.Windows.Forms.ToolStripButton btnSetMinSpeed;
        private System.Windows.Forms.Panel panel01_2_2;
        private lornerex.Libs.Ctrls.TreeList tlTahListOverspeed;
        private lornerex.Libs.Ctrls.TreeList tlTahListActivity;
        private System.Windows.Forms.TextBox txtKomentar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabKomentar;
        private System.Windows.Forms.Panel panel02_1_1;

        /// <summary> 
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        /// <param name="disposing">True, když by se měl spravovaný prostředek odstranit; jinak false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Metoda vyžadovaná pro Podporu Návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn12 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn13 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn14 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn15 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn16 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle5 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle6 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle7 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle8 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn7 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn8 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn9 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage1 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKotoucky));
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage2 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage3 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage4 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn10 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn11 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn23 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage11 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage12 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle1 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle2 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle3 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle4 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn17 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn18 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn20 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage7 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage8 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage9 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage10 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn21 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn22 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn19 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage13 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage14 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle9 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle10 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle11 = new Libs.Ctrls.TreeListDataRowStyle();
            Libs.Ctrls.TreeListDataRowStyle treeListDataRowStyle12 = new Libs.Ctrls.TreeListDataRowStyle();
            this.tab01 = new System.Windows.Forms.TabControl();
            this.tab01_PAGE1 = new System.Windows.Forms.TabPage();
            this.group02_1 = new System.Windows.Forms.GroupBox();
            this.panel01_1_1 = new System.Windows.Forms.Panel();
            this.chkRain = new System.Windows.Forms.CheckBox();
            this.diDatum = new System.Windows.Forms.DateTimePicker();
            this.chkBezKod = new System.Windows.Forms.CheckBox();
            this.labMission = new System.Windows.Forms.Label();
            this.txtKM = new System.Windows.Forms.TextBox();
            this.labKM = new System.Windows.Forms.Label();
            this.txtKmGr = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtKmTach = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtTachometerEnd = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTachometerStart = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.dbVozidlo = new Libs.DB.Ctrls.bbDBRefBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dbRidic = new Libs.DB.Ctrls.bbDBRefBox();
            this.diFrom = new System.Windows.Forms.DateTimePicker();
            this.diTo = new System.Windows.Forms.DateTimePicker();
            this.panel01_1_2 = new System.Windows.Forms.Panel();
            this.txtMinSpeedValue = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaxSpeedValue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.group03 = new System.Windows.Forms.GroupBox();
            this.panel01_2_2 = new System.Windows.Forms.Panel();
            this.tlTahListOverspeed = new Libs.Ctrls.TreeList();
            this.panel02_1_1 = new System.Windows.Forms.Panel();
            this.tlTahList = new Libs.Ctrls.TreeList();
            this.tlTahListActivity = new Libs.Ctrls.TreeList();
            this.group01 = new System.Windows.Forms.GroupBox();
            this.ctrl2DViewer = new Libs.Ctrls.bb2DScreen();
            this.tool4 = new System.Windows.Forms.ToolStrip();
            this.tbDisk_07 = new System.Windows.Forms.ToolStripButton();
            this.tbDisk_08 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDisk_02 = new System.Windows.Forms.ToolStripButton();
            this.tbDisk_01 = new System.Windows.Forms.ToolStripButton();
            this.tbDisk_03 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDisk_02_01 = new System.Windows.Forms.ToolStripButton();
            this.tbDisk_02_02 = new System.Windows.Forms.ToolStripButton();
            this.tbDisk_02_03 = new System.Windows.Forms.ToolStripButton();
            this.tbDisk_02_04 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDisk_04 = new System.Windows.Forms.ToolStripButton();
            this.tbDisk_05 = new System.Windows.Forms.ToolStripButton();
            this.btnSetMinSpeed = new System.Windows.Forms.ToolStripButton();
            this.btnSetMaxSpeed = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDisk_06 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbDisk_09 = new System.Windows.Forms.ToolStripButton();
            this.tbDisk_10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.tab01_PAGE2 = new System.Windows.Forms.TabPage();
            this.diivMain = new lornerex.Welmerio.Design.DataIV.DataIVNormy();
            this.tabKomentar = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.txtKomentar = new System.Windows.Forms.TextBox();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.tlbMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.tslInfo = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbPrevDisk = new System.Windows.Forms.ToolStripButton();
            this.tbNextDisk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tbSetupEditor = new System.Windows.Forms.ToolStripButton();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tab01.SuspendLayout();
            this.tab01_PAGE1.SuspendLayout();
            this.group02_1.SuspendLayout();
            this.panel01_1_1.SuspendLayout();
            this.panel01_1_2.SuspendLayout();
            this.group03.SuspendLayout();
            this.panel01_2_2.SuspendLayout();
            this.panel02_1_1.SuspendLayout();
            this.group01.SuspendLayout();
            this.tool4.SuspendLayout();
            this.tab01_PAGE2.SuspendLayout();
            this.tabKomentar.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.tlbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab01
            // 
            this.tab01.Controls.Add(this.tab01_PAGE1);
            this.tab01.Controls.Add(this.tab01_PAGE2);
            this.tab01.Controls.Add(this.tabKomentar);
            this.tab01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab01.Location = new System.Drawing.Point(4, 4);
            this.tab01.Name = "tab01";
            this.tab01.SelectedIndex = 0;
            this.tab01.Size = new System.Drawing.Size(999, 651);
            this.tab01.TabIndex = 2;
            // 
            // tab01_PAGE1
            // 
            this.tab01_PAGE1.Controls.Add(this.group02_1);
            this.tab01_PAGE1.Controls.Add(this.group03);
            this.tab01_PAGE1.Controls.Add(this.group01);
            this.tab01_PAGE1.Location = new System.Drawing.Point(4, 22);
            this.tab01_PAGE1.Name = "tab01_PAGE1";
            this.tab01_PAGE1.Padding = new System.Windows.Forms.Padding(3);
            this.tab01_PAGE1.Size = new System.Drawing.Size(991, 625);
            this.tab01_PAGE1.TabIndex = 0;
            this.tab01_PAGE1.Text = "Disk";
            this.tab01_PAGE1.UseVisualStyleBackColor = true;
            // 
            // group02_1
            // 
            this.group02_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.group02_1.Controls.Add(this.panel01_1_1);
            this.group02_1.Controls.Add(this.panel01_1_2);
            this.group02_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.group02_1.Location = new System.Drawing.Point(8, 343);
            this.group02_1.Name = "group02_1";
            this.group02_1.Size = new System.Drawing.Size(294, 274);
            this.group02_1.TabIndex = 6;
            this.group02_1.TabStop = false;
            this.group02_1.Text = "Make Disk";
            // 
            // panel01_1_1
            // 
            this.panel01_1_1.Controls.Add(this.chkRain);
            this.panel01_1_1.Controls.Add(this.diDatum);
            this.panel01_1_1.Controls.Add(this.chkBezKod);
            this.panel01_1_1.Controls.Add(this.labMission);
            this.panel01_1_1.Controls.Add(this.txtKM);
            this.panel01_1_1.Controls.Add(this.labKM);
            this.panel01_1_1.Controls.Add(this.txtKmGr);
            this.panel01_1_1.Controls.Add(this.label22);
            this.panel01_1_1.Controls.Add(this.txtKmTach);
            this.panel01_1_1.Controls.Add(this.label25);
            this.panel01_1_1.Controls.Add(this.txtTachometerEnd);
            this.panel01_1_1.Controls.Add(this.label7);
            this.panel01_1_1.Controls.Add(this.txtTachometerStart);
            this.panel01_1_1.Controls.Add(this.label11);
            this.panel01_1_1.Controls.Add(this.dbVozidlo);
            this.panel01_1_1.Controls.Add(this.label24);
            this.panel01_1_1.Controls.Add(this.label31);
            this.panel01_1_1.Controls.Add(this.label6);
            this.panel01_1_1.Controls.Add(this.dbRidic);
            this.panel01_1_1.Controls.Add(this.diFrom);
            this.panel01_1_1.Controls.Add(this.diTo);
            this.panel01_1_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel01_1_1.Location = new System.Drawing.Point(3, 16);
            this.panel01_1_1.Name = "panel01_1_1";
            this.panel01_1_1.Size = new System.Drawing.Size(288, 255);
            this.panel01_1_1.TabIndex = 8;
            // 
            // chkRain
            // 
            this.chkRain.AutoSize = true;
            this.chkRain.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.chkRain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkRain.Location = new System.Drawing.Point(15, 216);
            this.chkRain.Name = "chkRain";
            this.chkRain.Size = new System.Drawing.Size(149, 17);
            this.chkRain.TabIndex = 6;
            this.chkRain.Text = "Wet road";
            this.chkRain.UseVisualStyleBackColor = true;
            this.chkRain.CheckedChanged += new System.EventHandler(this.TEST_CHANGE);
            // 
            // diDatum
            // 
            this.diDatum.CustomFormat = "dd.MM.yyyy";
            this.diDatum.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.diDatum.Location = new System.Drawing.Point(15, 25);
            this.diDatum.Name = "diDatum";
            this.diDatum.Size = new System.Drawing.Size(97, 20);
            this.diDatum.TabIndex = 1;
            this.diDatum.ValueChanged += new System.EventHandler(this.diDatum_ValueChanged);
            // 
            // chkBezKod
            // 
            this.chkBezKod.AutoSize = true;
            this.chkBezKod.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.chkBezKod.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkBezKod.Location = new System.Drawing.Point(15, 193);
            this.chkBezKod.Name = "chkBezKod";
            this.chkBezKod.Size = new System.Drawing.Size(113, 17);
            this.chkBezKod.TabIndex = 6;
            this.chkBezKod.Text = "Without code";
            this.chkBezKod.UseVisualStyleBackColor = true;
            this.chkBezKod.CheckedChanged += new System.EventHandler(this.NEW_OSADKA);
            // 
            // labMission
            // 
            this.labMission.AutoSize = true;
            this.labMission.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labMission.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labMission.Location = new System.Drawing.Point(12, 9);
            this.labMission.Name = "labMission";
            this.labMission.Size = new System.Drawing.Size(43, 13);
            this.labMission.TabIndex = 0;
            this.labMission.Text = "Mission";
            // 
            // txtKM
            // 
            this.txtKM.Location = new System.Drawing.Point(183, 211);
            this.txtKM.Name = "txtKM";
            this.txtKM.ReadOnly = true;
            this.txtKM.Size = new System.Drawing.Size(43, 20);
            this.txtKM.TabIndex = 5;
            // 
            // labKM
            // 
            this.labKM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labKM.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labKM.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labKM.Location = new System.Drawing.Point(7, 84);
            this.labKM.Name = "labKM";
            this.labKM.Size = new System.Drawing.Size(72, 16);
            this.labKM.TabIndex = 0;
            this.labKM.Text = "Driver:";
            this.labKM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKmGr
            // 
            this.txtKmGr.Location = new System.Drawing.Point(183, 185);
            this.txtKmGr.Name = "txtKmGr";
            this.txtKmGr.ReadOnly = true;
            this.txtKmGr.Size = new System.Drawing.Size(43, 20);
            this.txtKmGr.TabIndex = 5;
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(7, 110);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(72, 16);
            this.label22.TabIndex = 0;
            this.label22.Text = "Vehicle:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtKmTach
            // 
            this.txtKmTach.Location = new System.Drawing.Point(183, 159);
            this.txtKmTach.Name = "txtKmTach";
            this.txtKmTach.ReadOnly = true;
            this.txtKmTach.Size = new System.Drawing.Size(43, 20);
            this.txtKmTach.TabIndex = 5;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label25.Location = new System.Drawing.Point(12, 143);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(131, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Length of injurnal";
            // 
            // txtTachometerEnd
            // 
            this.txtTachometerEnd.Location = new System.Drawing.Point(15, 159);
            this.txtTachometerEnd.Name = "txtTachometerEnd";
            this.txtTachometerEnd.Size = new System.Drawing.Size(78, 20);
            this.txtTachometerEnd.TabIndex = 5;
            this.txtTachometerEnd.TextChanged += new System.EventHandler(this.txtKMTo_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(126, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(19, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "to";
            // 
            // txtTachometerStart
            // 
            this.txtTachometerStart.Location = new System.Drawing.Point(99, 159);
            this.txtTachometerStart.Name = "txtTachometerStart";
            this.txtTachometerStart.Size = new System.Drawing.Size(78, 20);
            this.txtTachometerStart.TabIndex = 5;
            this.txtTachometerStart.TextChanged += new System.EventHandler(this.txtKMFrom_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(231, 162);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(42, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Length";
            // 
            // dbVozidlo
            // 
            this.dbVozidlo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dbVozidlo.DBValue = ((long)(0));
            this.dbVozidlo.EnabledClear = true;
            this.dbVozidlo.EnabledReference = true;
            this.dbVozidlo.Location = new System.Drawing.Point(85, 110);
            this.dbVozidlo.Name = "dbVozidlo";
            this.dbVozidlo.ReadOnly = true;
            this.dbVozidlo.Size = new System.Drawing.Size(142, 20);
            this.dbVozidlo.TabIndex = 2;
            this.dbVozidlo.RefButtonClick += new System.EventHandler(this.TG_DB_V_SELECT);
            this.dbVozidlo.ClearButtonClick += new System.EventHandler(this.TG_DB_V_CLEAR);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(231, 188);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(27, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Rec.";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label31.Location = new System.Drawing.Point(232, 214);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(38, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Extra:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(126, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "to";
            // 
            // dbRidic
            // 
            this.dbRidic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dbRidic.DBValue = ((long)(0));
            this.dbRidic.EnabledClear = true;
            this.dbRidic.EnabledReference = true;
            this.dbRidic.Location = new System.Drawing.Point(85, 84);
            this.dbRidic.Name = "dbRidic";
            this.dbRidic.ReadOnly = true;
            this.dbRidic.Size = new System.Drawing.Size(142, 20);
            this.dbRidic.TabIndex = 2;
            this.dbRidic.RefButtonClick += new System.EventHandler(this.TG_DB_SELECT);
            this.dbRidic.ClearButtonClick += new System.EventHandler(this.TG_DB_CLEAR);
            // 
            // diFrom
            // 
            this.diFrom.CustomFormat = "HH:mm";
            this.diFrom.Enabled = false;
            this.diFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.diFrom.Location = new System.Drawing.Point(151, 25);
            this.diFrom.Name = "diFrom";
            this.diFrom.Size = new System.Drawing.Size(122, 20);
            this.diFrom.TabIndex = 1;
            // 
            // diTo
            // 
            this.diTo.CustomFormat = "HH:mm";
            this.diTo.Enabled = false;
            this.diTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.diTo.Location = new System.Drawing.Point(151, 51);
            this.diTo.Name = "diTo";
            this.diTo.Size = new System.Drawing.Size(122, 20);
            this.diTo.TabIndex = 1;
            // 
            // panel01_1_2
            // 
            this.panel01_1_2.Controls.Add(this.txtMinSpeedValue);
            this.panel01_1_2.Controls.Add(this.label2);
            this.panel01_1_2.Controls.Add(this.txtMaxSpeedValue);
            this.panel01_1_2.Controls.Add(this.label3);
            this.panel01_1_2.Controls.Add(this.label4);
            this.panel01_1_2.Controls.Add(this.label5);
            this.panel01_1_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel01_1_2.Location = new System.Drawing.Point(3, 16);
            this.panel01_1_2.Name = "panel01_1_2";
            this.panel01_1_2.Size = new System.Drawing.Size(288, 255);
            this.panel01_1_2.TabIndex = 8;
            // 
            // txtMinSpeedValue
            // 
            this.txtMinSpeedValue.Location = new System.Drawing.Point(15, 25);
            this.txtMinSpeedValue.Name = "txtMinSpeedValue";
            this.txtMinSpeedValue.Size = new System.Drawing.Size(40, 20);
            this.txtMinSpeedValue.TabIndex = 7;
            this.txtMinSpeedValue.TextChanged += new System.EventHandler(this.TachMinus_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Maximum speed:";
            // 
            // txtMaxSpeedValue
            // 
            this.txtMaxSpeedValue.Location = new System.Drawing.Point(15, 64);
            this.txtMaxSpeedValue.Name = "txtMaxSpeedValue";
            this.txtMaxSpeedValue.Size = new System.Drawing.Size(40, 20);
            this.txtMaxSpeedValue.TabIndex = 7;
            this.txtMaxSpeedValue.TextChanged += new System.EventHandler(this.TachMinus_TextChanged_1);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Minimum speed:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(61, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "km/h";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(61, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "km/h";
            // 
            // group03
            // 
            this.group03.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.group03.Controls.Add(this.panel01_2_2);
            this.group03.Controls.Add(this.panel02_1_1);
            this.group03.Location = new System.Drawing.Point(8, 6);
            this.group03.Name = "group03";
            this.group03.Size = new System.Drawing.Size(294, 331);
            this.group03.TabIndex = 7;
            this.group03.TabStop = false;
            this.group03.Text = "Activities";
            // 
            // panel01_2_2
            // 
            this.panel01_2_2.Controls.Add(this.tlTahListOverspeed);
            this.panel01_2_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel01_2_2.Location = new System.Drawing.Point(3, 16);
            this.panel01_2_2.Name = "panel01_2_2";
            this.panel01_2_2.Size = new System.Drawing.Size(288, 312);
            this.panel01_2_2.TabIndex = 9;
            // 
            // tlTahListOverspeed
            // 
            this.tlTahListOverspeed.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlTahListOverspeed.BackColor = System.Drawing.SystemColors.InactiveBorder;
            treeListHeaderColumn12.Ascending = true;
            treeListHeaderColumn12.Autosize = false;
            treeListHeaderColumn12.DateTimeToLocalTime = false;
            treeListHeaderColumn12.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn12.FilterStyle = "Equal";
            treeListHeaderColumn12.Fixed = false;
            treeListHeaderColumn12.Group = false;
            treeListHeaderColumn12.GroupDisableClose = false;
            treeListHeaderColumn12.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn12.GUID = "km";
            treeListHeaderColumn12.ImageClosedGroup = null;
            treeListHeaderColumn12.ImageOpenedGroup = null;
            treeListHeaderColumn12.NoClip = false;
            treeListHeaderColumn12.PropName = "START";
            treeListHeaderColumn12.Text = "Start";
            treeListHeaderColumn12.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn12.ValueFormatString = "HH:mm";
            treeListHeaderColumn12.ValueImages = null;
            treeListHeaderColumn12.Visible = true;
            treeListHeaderColumn12.Width = 40;
            treeListHeaderColumn13.Ascending = true;
            treeListHeaderColumn13.Autosize = false;
            treeListHeaderColumn13.DateTimeToLocalTime = false;
            treeListHeaderColumn13.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn13.FilterStyle = "Equal";
            treeListHeaderColumn13.Fixed = false;
            treeListHeaderColumn13.Group = false;
            treeListHeaderColumn13.GroupDisableClose = false;
            treeListHeaderColumn13.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn13.GUID = "predmet";
            treeListHeaderColumn13.ImageClosedGroup = null;
            treeListHeaderColumn13.ImageOpenedGroup = null;
            treeListHeaderColumn13.NoClip = false;
            treeListHeaderColumn13.PropName = "END";
            treeListHeaderColumn13.Text = "End";
            treeListHeaderColumn13.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn13.ValueFormatString = "HH:mm";
            treeListHeaderColumn13.ValueImages = null;
            treeListHeaderColumn13.Visible = true;
            treeListHeaderColumn13.Width = 40;
            treeListHeaderColumn14.Ascending = true;
            treeListHeaderColumn14.Autosize = true;
            treeListHeaderColumn14.DateTimeToLocalTime = false;
            treeListHeaderColumn14.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn14.FilterStyle = "Equal";
            treeListHeaderColumn14.Fixed = false;
            treeListHeaderColumn14.Group = false;
            treeListHeaderColumn14.GroupDisableClose = false;
            treeListHeaderColumn14.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn14.GUID = "ten";
            treeListHeaderColumn14.ImageClosedGroup = null;
            treeListHeaderColumn14.ImageOpenedGroup = null;
            treeListHeaderColumn14.NoClip = false;
            treeListHeaderColumn14.PropName = "TYP";
            treeListHeaderColumn14.Text = "Type";
            treeListHeaderColumn14.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn14.ValueImages = new Libs.Ctrls.TreeListHeaderColumnValueImage[0];
            treeListHeaderColumn14.Visible = true;
            treeListHeaderColumn14.Width = 64;
            treeListHeaderColumn15.Ascending = true;
            treeListHeaderColumn15.Autosize = false;
            treeListHeaderColumn15.DateTimeToLocalTime = false;
            treeListHeaderColumn15.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn15.FilterStyle = "Equal";
            treeListHeaderColumn15.Fixed = false;
            treeListHeaderColumn15.Group = false;
            treeListHeaderColumn15.GroupDisableClose = false;
            treeListHeaderColumn15.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn15.GUID = "category";
            treeListHeaderColumn15.ImageClosedGroup = null;
            treeListHeaderColumn15.ImageOpenedGroup = null;
            treeListHeaderColumn15.NoClip = false;
            treeListHeaderColumn15.PropName = "DELKA";
            treeListHeaderColumn15.Text = "Duration";
            treeListHeaderColumn15.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn15.ValueFormatString = "HH:mm";
            treeListHeaderColumn15.ValueImages = null;
            treeListHeaderColumn15.Visible = true;
            treeListHeaderColumn15.Width = 48;
            treeListHeaderColumn16.Ascending = true;
            treeListHeaderColumn16.Autosize = false;
            treeListHeaderColumn16.DateTimeToLocalTime = false;
            treeListHeaderColumn16.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn16.FilterStyle = "Equal";
            treeListHeaderColumn16.Fixed = false;
            treeListHeaderColumn16.Group = false;
            treeListHeaderColumn16.GroupDisableClose = false;
            treeListHeaderColumn16.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn16.GUID = "subject";
            treeListHeaderColumn16.ImageClosedGroup = null;
            treeListHeaderColumn16.ImageOpenedGroup = null;
            treeListHeaderColumn16.NoClip = false;
            treeListHeaderColumn16.PropName = "KM";
            treeListHeaderColumn16.Text = "Km";
            treeListHeaderColumn16.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn16.ValueFormatString = "HH:mm";
            treeListHeaderColumn16.ValueImages = null;
            treeListHeaderColumn16.Visible = true;
            treeListHeaderColumn16.Width = 48;
            this.tlTahListOverspeed.Columns = new Libs.Ctrls.TreeListHeaderColumn[] {
        treeListHeaderColumn12,
        treeListHeaderColumn13,
        treeListHeaderColumn14,
        treeListHeaderColumn15,
        treeListHeaderColumn16};
            treeListDataRowStyle5.BackColor = System.Drawing.Color.White;
            treeListDataRowStyle5.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle5.PropName = "TYP";
            treeListDataRowStyle5.PropValue = "SPEED";
            treeListDataRowStyle5.TextColor = System.Drawing.SystemColors.ControlText;
            treeListDataRowStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            treeListDataRowStyle6.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle6.PropName = "TYP";
            treeListDataRowStyle6.PropValue = "MOVE";
            treeListDataRowStyle6.TextColor = System.Drawing.SystemColors.ControlText;
            treeListDataRowStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(188)))), ((int)(((byte)(136)))));
            treeListDataRowStyle7.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle7.PropName = "TYP";
            treeListDataRowStyle7.PropValue = "STOP";
            treeListDataRowStyle7.TextColor = System.Drawing.SystemColors.ControlText;
            treeListDataRowStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(220)))), ((int)(((byte)(164)))));
            treeListDataRowStyle8.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle8.PropName = "TYP";
            treeListDataRowStyle8.PropValue = "WORK";
            treeListDataRowStyle8.TextColor = System.Drawing.SystemColors.ControlText;
            this.tlTahListOverspeed.DataRowStyles = new Libs.Ctrls.TreeListDataRowStyle[] {
        treeListDataRowStyle5,
        treeListDataRowStyle6,
        treeListDataRowStyle7,
        treeListDataRowStyle8};
            this.tlTahListOverspeed.DynamicFilter = true;
            this.tlTahListOverspeed.FontStyles = null;
            this.tlTahListOverspeed.Location = new System.Drawing.Point(3, 3);
            this.tlTahListOverspeed.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tlTahListOverspeed.Name = "tlTahListOverspeed";
            this.tlTahListOverspeed.RowHeight = 16;
            this.tlTahListOverspeed.SelectedIndex = 0;
            this.tlTahListOverspeed.Size = new System.Drawing.Size(282, 306);
            this.tlTahListOverspeed.TabIndex = 5;
            this.tlTahListOverspeed.UseFilter = false;
            // 
            // panel02_1_1
            // 
            this.panel02_1_1.Controls.Add(this.tlTahList);
            this.panel02_1_1.Controls.Add(this.tlTahListActivity);
            this.panel02_1_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel02_1_1.Location = new System.Drawing.Point(3, 16);
            this.panel02_1_1.Name = "panel02_1_1";
            this.panel02_1_1.Size = new System.Drawing.Size(288, 312);
            this.panel02_1_1.TabIndex = 8;
            // 
            // tlTahList
            // 
            this.tlTahList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlTahList.BackColor = System.Drawing.SystemColors.InactiveBorder;
            treeListHeaderColumn7.Ascending = true;
            treeListHeaderColumn7.Autosize = false;
            treeListHeaderColumn7.DateTimeToLocalTime = false;
            treeListHeaderColumn7.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn7.FilterStyle = "Equal";
            treeListHeaderColumn7.Fixed = false;
            treeListHeaderColumn7.Group = false;
            treeListHeaderColumn7.GroupDisableClose = false;
            treeListHeaderColumn7.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn7.GUID = "km";
            treeListHeaderColumn7.ImageClosedGroup = null;
            treeListHeaderColumn7.ImageOpenedGroup = null;
            treeListHeaderColumn7.NoClip = false;
            treeListHeaderColumn7.PropName = "KM";
            treeListHeaderColumn7.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn7.ValueImages = null;
            treeListHeaderColumn7.Visible = true;
            treeListHeaderColumn7.Width = 40;
            treeListHeaderColumn8.Ascending = true;
            treeListHeaderColumn8.Autosize = false;
            treeListHeaderColumn8.DateTimeToLocalTime = false;
            treeListHeaderColumn8.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn8.FilterStyle = "Equal";
            treeListHeaderColumn8.Fixed = false;
            treeListHeaderColumn8.Group = false;
            treeListHeaderColumn8.GroupDisableClose = false;
            treeListHeaderColumn8.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn8.GUID = "predmet";
            treeListHeaderColumn8.ImageClosedGroup = null;
            treeListHeaderColumn8.ImageOpenedGroup = null;
            treeListHeaderColumn8.NoClip = false;
            treeListHeaderColumn8.PropName = "DELKA";
            treeListHeaderColumn8.Text = "Duration";
            treeListHeaderColumn8.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn8.ValueImages = null;
            treeListHeaderColumn8.Visible = true;
            treeListHeaderColumn8.Width = 48;
            treeListHeaderColumn9.Ascending = true;
            treeListHeaderColumn9.Autosize = false;
            treeListHeaderColumn9.DateTimeToLocalTime = false;
            treeListHeaderColumn9.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn9.FilterStyle = "Equal";
            treeListHeaderColumn9.Fixed = false;
            treeListHeaderColumn9.Group = false;
            treeListHeaderColumn9.GroupDisableClose = false;
            treeListHeaderColumn9.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn9.GUID = "ten";
            treeListHeaderColumn9.ImageClosedGroup = null;
            treeListHeaderColumn9.ImageOpenedGroup = null;
            treeListHeaderColumn9.NoClip = false;
            treeListHeaderColumn9.PropName = "TYP";
            treeListHeaderColumn9.Text = "-";
            treeListHeaderColumn9.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumnValueImage1.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage1.Image")));
            treeListHeaderColumnValueImage1.Value = "MOVE";
            treeListHeaderColumnValueImage2.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage2.Image")));
            treeListHeaderColumnValueImage2.Value = "WORK";
            treeListHeaderColumnValueImage3.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage3.Image")));
            treeListHeaderColumnValueImage3.Value = "SPEED";
            treeListHeaderColumnValueImage4.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage4.Image")));
            treeListHeaderColumnValueImage4.Value = "STOP";
            treeListHeaderColumn9.ValueImages = new Libs.Ctrls.TreeListHeaderColumnValueImage[] {
        treeListHeaderColumnValueImage1,
        treeListHeaderColumnValueImage2,
        treeListHeaderColumnValueImage3,
        treeListHeaderColumnValueImage4};
            treeListHeaderColumn9.Visible = true;
            treeListHeaderColumn9.Width = 16;
            treeListHeaderColumn10.Ascending = true;
            treeListHeaderColumn10.Autosize = true;
            treeListHeaderColumn10.DateTimeToLocalTime = false;
            treeListHeaderColumn10.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn10.FilterStyle = "Equal";
            treeListHeaderColumn10.Fixed = false;
            treeListHeaderColumn10.Group = false;
            treeListHeaderColumn10.GroupDisableClose = false;
            treeListHeaderColumn10.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn10.GUID = "category";
            treeListHeaderColumn10.ImageClosedGroup = null;
            treeListHeaderColumn10.ImageOpenedGroup = null;
            treeListHeaderColumn10.NoClip = false;
            treeListHeaderColumn10.PropName = "STR_RIDIC";
            treeListHeaderColumn10.Text = "Driver";
            treeListHeaderColumn10.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn10.ValueImages = null;
            treeListHeaderColumn10.Visible = true;
            treeListHeaderColumn10.Width = 64;
            treeListHeaderColumn11.Ascending = true;
            treeListHeaderColumn11.Autosize = false;
            treeListHeaderColumn11.DateTimeToLocalTime = false;
            treeListHeaderColumn11.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn11.FilterStyle = "Equal";
            treeListHeaderColumn11.Fixed = false;
            treeListHeaderColumn11.Group = false;
            treeListHeaderColumn11.GroupDisableClose = false;
            treeListHeaderColumn11.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn11.GUID = "subject";
            treeListHeaderColumn11.ImageClosedGroup = null;
            treeListHeaderColumn11.ImageOpenedGroup = null;
            treeListHeaderColumn11.NoClip = false;
            treeListHeaderColumn11.PropName = "STR_VOZIDLO";
            treeListHeaderColumn11.Text = "Vozidlo";
            treeListHeaderColumn11.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn11.ValueFormatString = "HH:mm";
            treeListHeaderColumn11.ValueImages = null;
            treeListHeaderColumn11.Visible = true;
            treeListHeaderColumn11.Width = 48;
            treeListHeaderColumn23.Ascending = true;
            treeListHeaderColumn23.Autosize = false;
            treeListHeaderColumn23.DateTimeToLocalTime = false;
            treeListHeaderColumn23.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn23.FilterStyle = "Equal";
            treeListHeaderColumn23.Fixed = false;
            treeListHeaderColumn23.Group = false;
            treeListHeaderColumn23.GroupDisableClose = false;
            treeListHeaderColumn23.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn23.GUID = "zastavky";
            treeListHeaderColumn23.ImageClosedGroup = null;
            treeListHeaderColumn23.ImageOpenedGroup = null;
            treeListHeaderColumn23.NoClip = false;
            treeListHeaderColumn23.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumnValueImage11.Image = null;
            treeListHeaderColumnValueImage11.Value = "SPEED";
            treeListHeaderColumnValueImage12.Image = null;
            treeListHeaderColumnValueImage12.Value = "-";
            treeListHeaderColumn23.ValueImages = new Libs.Ctrls.TreeListHeaderColumnValueImage[] {
        treeListHeaderColumnValueImage11,
        treeListHeaderColumnValueImage12};
            treeListHeaderColumn23.Visible = true;
            treeListHeaderColumn23.Width = 24;
            this.tlTahList.Columns = new Libs.Ctrls.TreeListHeaderColumn[] {
        treeListHeaderColumn7,
        treeListHeaderColumn8,
        treeListHeaderColumn9,
        treeListHeaderColumn10,
        treeListHeaderColumn11,
        treeListHeaderColumn23};
            treeListDataRowStyle1.BackColor = System.Drawing.Color.White;
            treeListDataRowStyle1.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle1.PropName = "TYP";
            treeListDataRowStyle1.PropValue = "SPEED";
            treeListDataRowStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            treeListDataRowStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            treeListDataRowStyle2.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle2.PropName = "TYP";
            treeListDataRowStyle2.PropValue = "MOVE";
            treeListDataRowStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            treeListDataRowStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(188)))), ((int)(((byte)(136)))));
            treeListDataRowStyle3.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle3.PropName = "TYP";
            treeListDataRowStyle3.PropValue = "STOP";
            treeListDataRowStyle3.TextColor = System.Drawing.SystemColors.ControlText;
            treeListDataRowStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(220)))), ((int)(((byte)(164)))));
            treeListDataRowStyle4.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle4.PropName = "TYP";
            treeListDataRowStyle4.PropValue = "WORK";
            treeListDataRowStyle4.TextColor = System.Drawing.SystemColors.ControlText;
            this.tlTahList.DataRowStyles = new Libs.Ctrls.TreeListDataRowStyle[] {
        treeListDataRowStyle1,
        treeListDataRowStyle2,
        treeListDataRowStyle3,
        treeListDataRowStyle4};
            this.tlTahList.DynamicFilter = true;
            this.tlTahList.FontStyles = null;
            this.tlTahList.Location = new System.Drawing.Point(3, 227);
            this.tlTahList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tlTahList.Name = "tlTahList";
            this.tlTahList.RowHeight = 16;
            this.tlTahList.SelectedIndex = 0;
            this.tlTahList.Size = new System.Drawing.Size(282, 82);
            this.tlTahList.TabIndex = 5;
            this.tlTahList.UseFilter = false;
            // 
            // tlTahListActivity
            // 
            this.tlTahListActivity.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlTahListActivity.BackColor = System.Drawing.SystemColors.InactiveBorder;
            treeListHeaderColumn17.Ascending = true;
            treeListHeaderColumn17.Autosize = false;
            treeListHeaderColumn17.DateTimeToLocalTime = true;
            treeListHeaderColumn17.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn17.FilterStyle = "Equal";
            treeListHeaderColumn17.Fixed = false;
            treeListHeaderColumn17.Group = false;
            treeListHeaderColumn17.GroupDisableClose = false;
            treeListHeaderColumn17.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn17.GUID = "km";
            treeListHeaderColumn17.ImageClosedGroup = null;
            treeListHeaderColumn17.ImageOpenedGroup = null;
            treeListHeaderColumn17.NoClip = false;
            treeListHeaderColumn17.PropName = "UHEL_ZACATEK";
            treeListHeaderColumn17.Text = "Angle";
            treeListHeaderColumn17.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn17.ValueFormatString = "HH:mm";
            treeListHeaderColumn17.ValueImages = null;
            treeListHeaderColumn17.Visible = true;
            treeListHeaderColumn17.Width = 40;
            treeListHeaderColumn18.Ascending = true;
            treeListHeaderColumn18.Autosize = false;
            treeListHeaderColumn18.DateTimeToLocalTime = false;
            treeListHeaderColumn18.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn18.FilterStyle = "Equal";
            treeListHeaderColumn18.Fixed = false;
            treeListHeaderColumn18.Group = false;
            treeListHeaderColumn18.GroupDisableClose = false;
            treeListHeaderColumn18.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn18.GUID = "predmet";
            treeListHeaderColumn18.ImageClosedGroup = null;
            treeListHeaderColumn18.ImageOpenedGroup = null;
            treeListHeaderColumn18.NoClip = false;
            treeListHeaderColumn18.PropName = "DELKA";
            treeListHeaderColumn18.Text = "Duration";
            treeListHeaderColumn18.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn18.ValueImages = null;
            treeListHeaderColumn18.Visible = true;
            treeListHeaderColumn18.Width = 48;
            treeListHeaderColumn20.Ascending = true;
            treeListHeaderColumn20.Autosize = false;
            treeListHeaderColumn20.DateTimeToLocalTime = false;
            treeListHeaderColumn20.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn20.FilterStyle = "Equal";
            treeListHeaderColumn20.Fixed = false;
            treeListHeaderColumn20.Group = false;
            treeListHeaderColumn20.GroupDisableClose = false;
            treeListHeaderColumn20.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn20.GUID = "category";
            treeListHeaderColumn20.ImageClosedGroup = null;
            treeListHeaderColumn20.ImageOpenedGroup = null;
            treeListHeaderColumn20.NoClip = false;
            treeListHeaderColumn20.PropName = "TYP";
            treeListHeaderColumn20.Text = "-";
            treeListHeaderColumn20.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumnValueImage7.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage7.Image")));
            treeListHeaderColumnValueImage7.Value = "MOVE";
            treeListHeaderColumnValueImage8.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage8.Image")));
            treeListHeaderColumnValueImage8.Value = "WORK";
            treeListHeaderColumnValueImage9.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage9.Image")));
            treeListHeaderColumnValueImage9.Value = "SPEED";
            treeListHeaderColumnValueImage10.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage10.Image")));
            treeListHeaderColumnValueImage10.Value = "STOP";
            treeListHeaderColumn20.ValueImages = new Libs.Ctrls.TreeListHeaderColumnValueImage[] {
        treeListHeaderColumnValueImage7,
        treeListHeaderColumnValueImage8,
        treeListHeaderColumnValueImage9,
        treeListHeaderColumnValueImage10};
            treeListHeaderColumn20.Visible = true;
            treeListHeaderColumn20.Width = 16;
            treeListHeaderColumn21.Ascending = true;
            treeListHeaderColumn21.Autosize = true;
            treeListHeaderColumn21.DateTimeToLocalTime = false;
            treeListHeaderColumn21.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn21.FilterStyle = "Equal";
            treeListHeaderColumn21.Fixed = false;
            treeListHeaderColumn21.Group = false;
            treeListHeaderColumn21.GroupDisableClose = false;
            treeListHeaderColumn21.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn21.GUID = "ten";
            treeListHeaderColumn21.ImageClosedGroup = null;
            treeListHeaderColumn21.ImageOpenedGroup = null;
            treeListHeaderColumn21.NoClip = false;
            treeListHeaderColumn21.PropName = "TYP";
            treeListHeaderColumn21.Text = "Type";
            treeListHeaderColumn21.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn21.ValueImages = null;
            treeListHeaderColumn21.Visible = true;
            treeListHeaderColumn21.Width = 64;
            treeListHeaderColumn22.Ascending = true;
            treeListHeaderColumn22.Autosize = false;
            treeListHeaderColumn22.DateTimeToLocalTime = false;
            treeListHeaderColumn22.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn22.FilterStyle = "Equal";
            treeListHeaderColumn22.Fixed = false;
            treeListHeaderColumn22.Group = false;
            treeListHeaderColumn22.GroupDisableClose = false;
            treeListHeaderColumn22.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn22.GUID = "predmet";
            treeListHeaderColumn22.ImageClosedGroup = null;
            treeListHeaderColumn22.ImageOpenedGroup = null;
            treeListHeaderColumn22.NoClip = false;
            treeListHeaderColumn22.PropName = "DELKA";
            treeListHeaderColumn22.Text = "Duration";
            treeListHeaderColumn22.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn22.ValueFormatString = "HH:mm";
            treeListHeaderColumn22.ValueImages = null;
            treeListHeaderColumn22.Visible = true;
            treeListHeaderColumn22.Width = 48;
            treeListHeaderColumn19.Ascending = true;
            treeListHeaderColumn19.Autosize = false;
            treeListHeaderColumn19.DateTimeToLocalTime = false;
            treeListHeaderColumn19.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn19.FilterStyle = "Equal";
            treeListHeaderColumn19.Fixed = false;
            treeListHeaderColumn19.Group = false;
            treeListHeaderColumn19.GroupDisableClose = false;
            treeListHeaderColumn19.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn19.GUID = a.h.밢믟();
            treeListHeaderColumn19.ImageClosedGroup = null;
            treeListHeaderColumn19.ImageOpenedGroup = null;
            treeListHeaderColumn19.NoClip = false;
            treeListHeaderColumn19.PropName = a.h.믪();
            treeListHeaderColumn19.Text = a.h.바뮩();
            treeListHeaderColumn19.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumnValueImage13.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage13.Image")));
            treeListHeaderColumnValueImage13.Value = "SPEED";
            treeListHeaderColumnValueImage14.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage14.Image")));
            treeListHeaderColumnValueImage14.Value = "-";
            treeListHeaderColumn19.ValueImages = new Libs.Ctrls.TreeListHeaderColumnValueImage[] {
        treeListHeaderColumnValueImage13,
        treeListHeaderColumnValueImage14};
            treeListHeaderColumn19.Visible = true;
            treeListHeaderColumn19.Width = 24;
            this.tlTahListActivity.Columns = new Libs.Ctrls.TreeListHeaderColumn[] {
        treeListHeaderColumn17,
        treeListHeaderColumn18,
        treeListHeaderColumn20,
        treeListHeaderColumn21,
        treeListHeaderColumn22,
        treeListHeaderColumn19};
            treeListDataRowStyle9.BackColor = System.Drawing.Color.White;
            treeListDataRowStyle9.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle9.PropName = "TYP";
            treeListDataRowStyle9.PropValue = "SPEED";
            treeListDataRowStyle9.TextColor = System.Drawing.SystemColors.ControlText;
            treeListDataRowStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            treeListDataRowStyle10.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle10.PropName = "TYP";
            treeListDataRowStyle10.PropValue = "MOVE";
            treeListDataRowStyle10.TextColor = System.Drawing.SystemColors.ControlText;
            treeListDataRowStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(188)))), ((int)(((byte)(136)))));
            treeListDataRowStyle11.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle11.PropName = "TYP";
            treeListDataRowStyle11.PropValue = "STOP";
            treeListDataRowStyle11.TextColor = System.Drawing.SystemColors.ControlText;
            treeListDataRowStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(220)))), ((int)(((byte)(164)))));
            treeListDataRowStyle12.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            treeListDataRowStyle12.PropName = "TYP";
            treeListDataRowStyle12.PropValue = "WORK";
            treeListDataRowStyle12.TextColor = System.Drawing.SystemColors.ControlText;
            this.tlTahListActivity.DataRowStyles = new Libs.Ctrls.TreeListDataRowStyle[] {
        treeListDataRowStyle9,
        treeListDataRowStyle10,
        treeListDataRowStyle11,
        treeListDataRowStyle12};
            this.tlTahListActivity.DynamicFilter = true;
            this.tlTahListActivity.FontStyles = null;
            this.tlTahListActivity.Location = new System.Drawing.Point(3, 3);
            this.tlTahListActivity.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tlTahListActivity.Name = "tlTahListActivity";
            this.tlTahListActivity.RowHeight = 16;
            this.tlTahListActivity.SelectedIndex = 0;
            this.tlTahListActivity.Size = new System.Drawing.Size(282, 221);
            this.tlTahListActivity.TabIndex = 5;
            this.tlTahListActivity.UseFilter = false;
            this.tlTahListActivity.OnSelectRow += new Libs.Ctrls.TreeList.TreeListOnSelectRow(this.treeControlAktivit_OnSelectRow);
            // 
            // group01
            // 
            this.group01.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.group01.Controls.Add(this.ctrl2DViewer);
            this.group01.Controls.Add(this.tool4);
            this.group01.Location = new System.Drawing.Point(310, 6);
            this.group01.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
            this.group01.Name = "group01";
            this.group01.Size = new System.Drawing.Size(673, 611);
            this.group01.TabIndex = 4;
            this.group01.TabStop = false;
            this.group01.Text = "Disk";
            // 
            // ctrl2DViewer
            // 
            this.ctrl2DViewer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ctrl2DViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrl2DViewer.Location = new System.Drawing.Point(121, 16);
            this.ctrl2DViewer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ctrl2DViewer.Name = "ctrl2DViewer";
            this.ctrl2DViewer.Size = new System.Drawing.Size(549, 592);
            this.ctrl2DViewer.TabIndex = 1;
            this.ctrl2DViewer.OnRenderView += new Libs.Ctrls.bb2DScreen.RenderView(this.ctrl2DViewer_OnRenderView);
            this.ctrl2DViewer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctrl2DViewer_KeyDown);
            this.ctrl2DViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrl2DViewer_MouseDown);
            this.ctrl2DViewer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrl2DViewer_MouseMove);
            this.ctrl2DViewer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrl2DViewer_MouseUp);
            this.ctrl2DViewer.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ctrl2DViewer_PreviewKeyDown);
            // 
            // tool4
            // 
            this.tool4.Dock = System.Windows.Forms.DockStyle.Left;
            this.tool4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tool4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tool4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbDisk_07,
            this.tbDisk_08,
            this.toolStripSeparator2,
            this.tbDisk_02,
            this.tbDisk_01,
            this.tbDisk_03,
            this.toolStripSeparator3,
            this.tbDisk_02_01,
            this.tbDisk_02_02,
            this.tbDisk_02_03,
            this.tbDisk_02_04,
            this.toolStripSeparator5,
            this.tbDisk_04,
            this.tbDisk_05,
            this.btnSetMinSpeed,
            this.btnSetMaxSpeed,
            this.toolStripSeparator7,
            this.tbDisk_06,
            this.toolStripSeparator4,
            this.tbDisk_09,
            this.tbDisk_10,
            this.toolStripSeparator8,
            this.toolStripButton13});
            this.tool4.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tool4.Location = new System.Drawing.Point(3, 16);
            this.tool4.Name = "tool4";
            this.tool4.Size = new System.Drawing.Size(118, 592);
            this.tool4.TabIndex = 3;
            this.tool4.Text = "toolStrip2";
            // 
            // tbDisk_07
            // 
            this.tbDisk_07.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbDisk_07.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_07.Image")));
            this.tbDisk_07.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_07.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_07.Name = "tbDisk_07";
            this.tbDisk_07.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_07.Text = "Undo";
            this.tbDisk_07.Click += new System.EventHandler(this.UNDO);
            // 
            // tbDisk_08
            // 
            this.tbDisk_08.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_08.Image")));
            this.tbDisk_08.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_08.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_08.Name = "tbDisk_08";
            this.tbDisk_08.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_08.Text = "redo";
            this.tbDisk_08.Click += new System.EventHandler(this.REDO);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(115, 6);
            // 
            // tbDisk_02
            // 
            this.tbDisk_02.Checked = true;
            this.tbDisk_02.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tbDisk_02.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_02.Image")));
            this.tbDisk_02.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_02.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_02.Name = "tbDisk_02";
            this.tbDisk_02.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_02.Text = "Activities";
            this.tbDisk_02.Click += new System.EventHandler(this.check01_Click);
            // 
            // tbDisk_01
            // 
            this.tbDisk_01.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_01.Image")));
            this.tbDisk_01.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_01.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_01.Name = "tbDisk_01";
            this.tbDisk_01.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_01.Text = "Graph";
            this.tbDisk_01.Click += new System.EventHandler(this.check02_Click);
            // 
            // tbDisk_03
            // 
            this.tbDisk_03.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_03.Image")));
            this.tbDisk_03.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_03.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_03.Name = "tbDisk_03";
            this.tbDisk_03.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_03.Text = "Speeds";
            this.tbDisk_03.Click += new System.EventHandler(this.check03_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(115, 6);
            // 
            // tbDisk_02_01
            // 
            this.tbDisk_02_01.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_02_01.Image")));
            this.tbDisk_02_01.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_02_01.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_02_01.Name = "tbDisk_02_01";
            this.tbDisk_02_01.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_02_01.Text = a.h.밢밥();
            this.tbDisk_02_01.Click += new System.EventHandler(this.ACT_TO_MOVE);
            // 
            // tbDisk_02_02
            // 
            this.tbDisk_02_02.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_02_02.Image")));
            this.tbDisk_02_02.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_02_02.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_02_02.Name = "tbDisk_02_02";
            this.tbDisk_02_02.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_02_02.Text = a.h.밢믰();
            this.tbDisk_02_02.Click += new System.EventHandler(this.ACT_TO_STOP);
            // 
            // tbDisk_02_03
            // 
            this.tbDisk_02_03.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_02_03.Image")));
            this.tbDisk_02_03.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_02_03.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_02_03.Name = "tbDisk_02_03";
            this.tbDisk_02_03.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_02_03.Text = a.h.밢밐();
            this.tbDisk_02_03.Click += new System.EventHandler(this.ACT_TO_WORK);
            // 
            // tbDisk_02_04
            // 
            this.tbDisk_02_04.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_02_04.Image")));
            this.tbDisk_02_04.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_02_04.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_02_04.Name = "tbDisk_02_04";
            this.tbDisk_02_04.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_02_04.Text = a.h.믉믂();
            this.tbDisk_02_04.Click += new System.EventHandler(this.ACT_TO_SPEED);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(115, 6);
            // 
            // tbDisk_04
            // 
            this.tbDisk_04.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_04.Image")));
            this.tbDisk_04.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_04.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_04.Name = "tbDisk_04";
            this.tbDisk_04.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_04.Text = "OverSpeeds";
            this.tbDisk_04.Click += new System.EventHandler(this.ADD_ACT);
            // 
            // tbDisk_05
            // 
            this.tbDisk_05.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_05.Image")));
            this.tbDisk_05.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_05.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_05.Name = "tbDisk_05";
            this.tbDisk_05.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_05.Text = "Aetr";
            this.tbDisk_05.Click += new System.EventHandler(this.REM_ACT);
            // 
            // btnSetMinSpeed
            // 
            this.btnSetMinSpeed.Image = ((System.Drawing.Image)(resources.GetObject("btnSetMinSpeed.Image")));
            this.btnSetMinSpeed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetMinSpeed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetMinSpeed.Name = "btnSetMinSpeed";
            this.btnSetMinSpeed.Size = new System.Drawing.Size(115, 20);
            this.btnSetMinSpeed.Text = "Min speed";
            this.btnSetMinSpeed.Click += new System.EventHandler(this.NASTAV_MIN);
            // 
            // btnSetMaxSpeed
            // 
            this.btnSetMaxSpeed.Image = ((System.Drawing.Image)(resources.GetObject("btnSetMaxSpeed.Image")));
            this.btnSetMaxSpeed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetMaxSpeed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetMaxSpeed.Name = "btnSetMaxSpeed";
            this.btnSetMaxSpeed.Size = new System.Drawing.Size(115, 20);
            this.btnSetMaxSpeed.Text = "Max speed";
            this.btnSetMaxSpeed.Click += new System.EventHandler(this.NASTAV_MAX);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(115, 6);
            // 
            // tbDisk_06
            // 
            this.tbDisk_06.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_06.Image")));
            this.tbDisk_06.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_06.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_06.Name = "tbDisk_06";
            this.tbDisk_06.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_06.Text = "Stop";
            this.tbDisk_06.Click += new System.EventHandler(this.NASTAV_PULNOC);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(115, 6);
            // 
            // tbDisk_09
            // 
            this.tbDisk_09.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_09.Image")));
            this.tbDisk_09.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_09.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_09.Name = "tbDisk_09";
            this.tbDisk_09.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_09.Text = a.h.믉뮶();
            this.tbDisk_09.Click += new System.EventHandler(this.OBOROVAT_START);
            // 
            // tbDisk_10
            // 
            this.tbDisk_10.Image = ((System.Drawing.Image)(resources.GetObject("tbDisk_10.Image")));
            this.tbDisk_10.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tbDisk_10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDisk_10.Name = "tbDisk_10";
            this.tbDisk_10.Size = new System.Drawing.Size(115, 20);
            this.tbDisk_10.Text = a.h.믉뮰();
            this.tbDisk_10.Click += new System.EventHandler(this.OBOROVAT_KONEC);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(115, 6);
            // 
            // toolStripButton13
            // 
            this.toolStripButton13.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton13.Image")));
            this.toolStripButton13.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButton13.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Size = new System.Drawing.Size(115, 20);
            this.toolStripButton13.Text = a.h.믉민();
            this.toolStripButton13.Click += new System.EventHandler(this.SAVE_IMAGE_Click);
            // 
            // tab01_PAGE2
            // 
            this.tab01_PAGE2.Controls.Add(this.diivMain);
            this.tab01_PAGE2.Location = new System.Drawing.Point(4, 22);
            this.tab01_PAGE2.Name = "tab01_PAGE2";
            this.tab01_PAGE2.Padding = new System.Windows.Forms.Padding(3);
            this.tab01_PAGE2.Size = new System.Drawing.Size(991, 625);
            this.tab01_PAGE2.TabIndex = 1;
            this.tab01_PAGE2.Text = "Graph";
            this.tab01_PAGE2.UseVisualStyleBackColor = true;
            // 
            // diivMain
            // 
            this.diivMain.BackColor = System.Drawing.SystemColors.Window;
            this.diivMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diivMain.Location = new System.Drawing.Point(3, 3);
            this.diivMain.Name = "diivMain";
            this.diivMain.Size = new System.Drawing.Size(985, 619);
            this.diivMain.SuspendGraphRangeChange = false;
            this.diivMain.TabIndex = 0;
            // 
            // tabKomentar
            // 
            this.tabKomentar.Controls.Add(this.label1);
            this.tabKomentar.Controls.Add(this.txtKomentar);
            this.tabKomentar.Location = new System.Drawing.Point(4, 22);
            this.tabKomentar.Name = "tabKomentar";
            this.tabKomentar.Padding = new System.Windows.Forms.Padding(3);
            this.tabKomentar.Size = new System.Drawing.Size(991, 625);
            this.tabKomentar.TabIndex = 2;
            this.tabKomentar.Text = "Komentář";
            this.tabKomentar.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Kotoučková poznámka:";
            // 
            // txtKomentar
            // 
            this.txtKomentar.Location = new System.Drawing.Point(16, 37);
            this.txtKomentar.MaxLength = 255;
            this.txtKomentar.Multiline = true;
            this.txtKomentar.Name = "txtKomentar";
            this.txtKomentar.Size = new System.Drawing.Size(450, 166);
            this.txtKomentar.TabIndex = 0;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.tab01);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(10, 35);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(4);
            this.pnlLeft.Size = new System.Drawing.Size(1007, 659);
            this.pnlLeft.TabIndex = 3;
            // 
            // tlbMain
            // 
            this.tlbMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tlbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.toolStripButton5,
            this.tslInfo,
            this.toolStripButton4,
            this.ToolStripSeparator1,
            this.tbPrevDisk,
            this.tbNextDisk,
            this.toolStripSeparator6,
            this.tbSetupEditor});
            this.tlbMain.Location = new System.Drawing.Point(10, 10);
            this.tlbMain.Name = "tlbMain";
            this.tlbMain.Size = new System.Drawing.Size(1007, 25);
            this.tlbMain.TabIndex = 1;
            this.tlbMain.Text = "toolStrip2";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(82, 22);
            this.toolStripButton1.Text = "Uložit";
            this.toolStripButton1.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(53, 22);
            this.toolStripButton2.Text = "Close";
            this.toolStripButton2.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton5.Text = "toolStripButton5";
            this.toolStripButton5.Click += new System.EventHandler(this.tbLeft_Click);
            // 
            // tslInfo
            // 
            this.tslInfo.Name = "tslInfo";
            this.tslInfo.Size = new System.Drawing.Size(24, 22);
            this.tslInfo.Text = "0/0";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "Další  kotouček";
            this.toolStripButton4.Click += new System.EventHandler(this.tbRight_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbPrevDisk
            // 
            this.tbPrevDisk.Image = ((System.Drawing.Image)(resources.GetObject("tbPrevDisk.Image")));
            this.tbPrevDisk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbPrevDisk.Name = "tbPrevDisk";
            this.tbPrevDisk.Size = new System.Drawing.Size(102, 22);
            this.tbPrevDisk.Text = "Prev. Chart";
            this.tbPrevDisk.Click += new System.EventHandler(this.REANALYZE);
            // 
            // tbNextDisk
            // 
            this.tbNextDisk.Image = ((System.Drawing.Image)(resources.GetObject("tbNextDisk.Image")));
            this.tbNextDisk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbNextDisk.Name = "tbNextDisk";
            this.tbNextDisk.Size = new System.Drawing.Size(105, 22);
            this.tbNextDisk.Text = "Last Chart";
            this.tbNextDisk.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tbSetupEditor
            // 
            this.tbSetupEditor.Image = ((System.Drawing.Image)(resources.GetObject("tbSetupEditor.Image")));
            this.tbSetupEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSetupEditor.Name = "tbSetupEditor";
            this.tbSetupEditor.Size = new System.Drawing.Size(47, 22);
            this.tbSetupEditor.Text = "Setup";
            this.tbSetupEditor.Click += new System.EventHandler(this.Export_Click);
            // 
            // SaveFileDialog1
            // 
            this.SaveFileDialog1.DefaultExt = "jpg";
            this.SaveFileDialog1.Filter = "JPG obrázky |*.jpg";
            // 
            // frmKotoucky
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1027, 704);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.tlbMain);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmKotoucky";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.Text = "Disk";
            this.tab01.ResumeLayout(false);
            this.tab01_PAGE1.ResumeLayout(false);
            this.group02_1.ResumeLayout(false);
            this.panel01_1_1.ResumeLayout(false);
            this.panel01_1_1.PerformLayout();
            this.panel01_1_2.ResumeLayout(false);
            this.panel01_1_2.PerformLayout();
            this.group03.ResumeLayout(false);
            this.panel01_2_2.ResumeLayout(false);
            this.panel02_1_1.ResumeLayout(false);
            this.group01.ResumeLayout(false);
            this.group01.PerformLayout();
            this.tool4.ResumeLayout(false);
            this.tool4.PerformLayout();
            this.tab01_PAGE2.ResumeLayout(false);
            this.tabKomentar.ResumeLayout(false);
            this.tabKomentar.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.tlbMain.ResumeLayout(false);
            this.tlbMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
