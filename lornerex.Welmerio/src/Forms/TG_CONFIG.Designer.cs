namespace lornerex.Welmerio.Forms
{
    partial class TG_CONFIG
    {
        /// <summary>
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        /// <param name="disposing">hodnota true, když by se měl spravovaný prostředek odstranit; jinak false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TG_CONFIG));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabCardStorage = new System.Windows.Forms.TabPage();
            this.chkPathsToDB = new System.Windows.Forms.CheckBox();
            this.scanPathGroupBox = new System.Windows.Forms.GroupBox();
            this.cstScanDefaultPath = new System.Windows.Forms.Label();
            this.cstScanUserPath_Browse = new System.Windows.Forms.Button();
            this.cstScanUserPath_INPUT = new System.Windows.Forms.Button();
            this.cstScanUserPath = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cstScanUSER = new System.Windows.Forms.RadioButton();
            this.cstScanDEFAULT = new System.Windows.Forms.RadioButton();
            this.vehiclePathGroupBox = new System.Windows.Forms.GroupBox();
            this.cstVehicleDefaultPath = new System.Windows.Forms.Label();
            this.VehicleUserPath1 = new System.Windows.Forms.Button();
            this.cstVehicleUserPath_INPUT = new System.Windows.Forms.Button();
            this.cstVehicleUserPath = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cstVehicleUSER = new System.Windows.Forms.RadioButton();
            this.cstVehicleDEFAULT = new System.Windows.Forms.RadioButton();
            this.cardPathGroupBox = new System.Windows.Forms.GroupBox();
            this.lblCardDefaultPath = new System.Windows.Forms.Label();
            this.cstCardUserPath_Browse1 = new System.Windows.Forms.Button();
            this.cstCardUserPath_Browse = new System.Windows.Forms.Button();
            this.cstCardUserPath = new System.Windows.Forms.TextBox();
            this.dataPathLabel = new System.Windows.Forms.Label();
            this.cstCardUSER = new System.Windows.Forms.RadioButton();
            this.cstCardDEFAULT = new System.Windows.Forms.RadioButton();
            this.tabUpdater = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.optUADisabled = new System.Windows.Forms.RadioButton();
            this.optUAFreq = new System.Windows.Forms.RadioButton();
            this.optUALess = new System.Windows.Forms.RadioButton();
            this.tabLogin = new System.Windows.Forms.TabPage();
            this.chkOsAuth = new System.Windows.Forms.CheckBox();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.toolMenu = new System.Windows.Forms.ToolStrip();
            this.cmdOK = new System.Windows.Forms.ToolStripButton();
            this.Separč = new System.Windows.Forms.ToolStripSeparator();
            this.FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlContent.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabCardStorage.SuspendLayout();
            this.scanPathGroupBox.SuspendLayout();
            this.vehiclePathGroupBox.SuspendLayout();
            this.cardPathGroupBox.SuspendLayout();
            this.tabUpdater.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabLogin.SuspendLayout();
            this.toolMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.tabControl);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(10, 35);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(4);
            this.pnlContent.Size = new System.Drawing.Size(730, 588);
            this.pnlContent.TabIndex = 2;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabCardStorage);
            this.tabControl.Controls.Add(this.tabUpdater);
            this.tabControl.Controls.Add(this.tabLogin);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImageList = this.ImageList;
            this.tabControl.Location = new System.Drawing.Point(4, 4);
            this.tabControl.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(722, 580);
            this.tabControl.TabIndex = 0;
            // 
            // tabCardStorage
            // 
            this.tabCardStorage.Controls.Add(this.chkPathsToDB);
            this.tabCardStorage.Controls.Add(this.scanPathGroupBox);
            this.tabCardStorage.Controls.Add(this.vehiclePathGroupBox);
            this.tabCardStorage.Controls.Add(this.cardPathGroupBox);
            this.tabCardStorage.ImageKey = "save.jpg";
            this.tabCardStorage.Location = new System.Drawing.Point(4, 23);
            this.tabCardStorage.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabCardStorage.Name = "tabCardStorage";
            this.tabCardStorage.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tabCardStorage.Size = new System.Drawing.Size(714, 553);
            this.tabCardStorage.TabIndex = 0;
            this.tabCardStorage.Text = "Storage";
            this.tabCardStorage.UseVisualStyleBackColor = true;
            // 
            // chkPathsToDB
            // 
            this.chkPathsToDB.ForeColor = System.Drawing.Color.DarkOrange;
            this.chkPathsToDB.Location = new System.Drawing.Point(42, 498);
            this.chkPathsToDB.Name = "chkPathsToDB";
            this.chkPathsToDB.Size = new System.Drawing.Size(627, 42);
            this.chkPathsToDB.TabIndex = 2;
            this.chkPathsToDB.Text = "Save paths to Data Base";
            this.chkPathsToDB.UseVisualStyleBackColor = true;
            this.chkPathsToDB.CheckedChanged += new System.EventHandler(this.chkPathsToDB_CheckedChanged);
            // 
            // scanPathGroupBox
            // 
            this.scanPathGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scanPathGroupBox.Controls.Add(this.cstScanDefaultPath);
            this.scanPathGroupBox.Controls.Add(this.cstScanUserPath_Browse);
            this.scanPathGroupBox.Controls.Add(this.cstScanUserPath_INPUT);
            this.scanPathGroupBox.Controls.Add(this.cstScanUserPath);
            this.scanPathGroupBox.Controls.Add(this.label17);
            this.scanPathGroupBox.Controls.Add(this.cstScanUSER);
            this.scanPathGroupBox.Controls.Add(this.cstScanDEFAULT);
            this.scanPathGroupBox.Location = new System.Drawing.Point(14, 337);
            this.scanPathGroupBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.scanPathGroupBox.Name = "scanPathGroupBox";
            this.scanPathGroupBox.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.scanPathGroupBox.Size = new System.Drawing.Size(682, 155);
            this.scanPathGroupBox.TabIndex = 1;
            this.scanPathGroupBox.TabStop = false;
            this.scanPathGroupBox.Text = "Scanned input dot";
            // 
            // cstScanDefaultPath
            // 
            this.cstScanDefaultPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cstScanDefaultPath.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cstScanDefaultPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cstScanDefaultPath.Location = new System.Drawing.Point(28, 124);
            this.cstScanDefaultPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cstScanDefaultPath.Name = "cstScanDefaultPath";
            this.cstScanDefaultPath.Size = new System.Drawing.Size(605, 23);
            this.cstScanDefaultPath.TabIndex = 5;
            this.cstScanDefaultPath.Text = "cstScanUserPath";
            this.cstScanDefaultPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cstScanUserPath_Browse
            // 
            this.cstScanUserPath_Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cstScanUserPath_Browse.Image = ((System.Drawing.Image)(resources.GetObject("cstScanUserPath_Browse.Image")));
            this.cstScanUserPath_Browse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cstScanUserPath_Browse.Location = new System.Drawing.Point(613, 100);
            this.cstScanUserPath_Browse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstScanUserPath_Browse.Name = "cstScanUserPath_Browse";
            this.cstScanUserPath_Browse.Size = new System.Drawing.Size(20, 22);
            this.cstScanUserPath_Browse.TabIndex = 3;
            this.cstScanUserPath_Browse.UseVisualStyleBackColor = true;
            this.cstScanUserPath_Browse.Click += new System.EventHandler(this.cmdCstScanUserPath_INPUT_Click);
            // 
            // cstScanUserPath_INPUT
            // 
            this.cstScanUserPath_INPUT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cstScanUserPath_INPUT.Image = ((System.Drawing.Image)(resources.GetObject("cstScanUserPath_INPUT.Image")));
            this.cstScanUserPath_INPUT.Location = new System.Drawing.Point(635, 100);
            this.cstScanUserPath_INPUT.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstScanUserPath_INPUT.Name = "cstScanUserPath_INPUT";
            this.cstScanUserPath_INPUT.Size = new System.Drawing.Size(20, 22);
            this.cstScanUserPath_INPUT.TabIndex = 4;
            this.cstScanUserPath_INPUT.UseVisualStyleBackColor = true;
            this.cstScanUserPath_INPUT.Click += new System.EventHandler(this.cmdCstScanUserPath_Browse_Click);
            // 
            // cstScanUserPath
            // 
            this.cstScanUserPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cstScanUserPath.Location = new System.Drawing.Point(28, 101);
            this.cstScanUserPath.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstScanUserPath.Name = "cstScanUserPath";
            this.cstScanUserPath.ReadOnly = true;
            this.cstScanUserPath.Size = new System.Drawing.Size(581, 20);
            this.cstScanUserPath.TabIndex = 2;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(25, 85);
            this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(143, 13);
            this.label17.TabIndex = 1;
            this.label17.Text = "User defined data paths:";
            // 
            // cstScanUSER
            // 
            this.cstScanUSER.AutoSize = true;
            this.cstScanUSER.Location = new System.Drawing.Point(28, 55);
            this.cstScanUSER.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstScanUSER.Name = "cstScanUSER";
            this.cstScanUSER.Size = new System.Drawing.Size(131, 17);
            this.cstScanUSER.TabIndex = 0;
            this.cstScanUSER.TabStop = true;
            this.cstScanUSER.Text = "User defined paths:";
            this.cstScanUSER.UseVisualStyleBackColor = true;
            this.cstScanUSER.CheckedChanged += new System.EventHandler(this.cmdScanUserPath_CheckedChanged);
            // 
            // cstScanDEFAULT
            // 
            this.cstScanDEFAULT.AutoSize = true;
            this.cstScanDEFAULT.Location = new System.Drawing.Point(28, 32);
            this.cstScanDEFAULT.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstScanDEFAULT.Name = "cstScanDEFAULT";
            this.cstScanDEFAULT.Size = new System.Drawing.Size(115, 17);
            this.cstScanDEFAULT.TabIndex = 0;
            this.cstScanDEFAULT.TabStop = true;
            this.cstScanDEFAULT.Text = "Default paths:";
            this.cstScanDEFAULT.UseVisualStyleBackColor = true;
            this.cstScanDEFAULT.CheckedChanged += new System.EventHandler(this.cmdScanDefaultPath_CheckedChanged);
            // 
            // vehiclePathGroupBox
            // 
            this.vehiclePathGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vehiclePathGroupBox.Controls.Add(this.cstVehicleDefaultPath);
            this.vehiclePathGroupBox.Controls.Add(this.VehicleUserPath1);
            this.vehiclePathGroupBox.Controls.Add(this.cstVehicleUserPath_INPUT);
            this.vehiclePathGroupBox.Controls.Add(this.cstVehicleUserPath);
            this.vehiclePathGroupBox.Controls.Add(this.label10);
            this.vehiclePathGroupBox.Controls.Add(this.cstVehicleUSER);
            this.vehiclePathGroupBox.Controls.Add(this.cstVehicleDEFAULT);
            this.vehiclePathGroupBox.Location = new System.Drawing.Point(14, 178);
            this.vehiclePathGroupBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.vehiclePathGroupBox.Name = "vehiclePathGroupBox";
            this.vehiclePathGroupBox.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.vehiclePathGroupBox.Size = new System.Drawing.Size(682, 153);
            this.vehiclePathGroupBox.TabIndex = 0;
            this.vehiclePathGroupBox.TabStop = false;
            this.vehiclePathGroupBox.Text = "Vehicle records";
            // 
            // cstVehicleDefaultPath
            // 
            this.cstVehicleDefaultPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cstVehicleDefaultPath.ForeColor = System.Drawing.SystemColors.GrayText;
            this.cstVehicleDefaultPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cstVehicleDefaultPath.Location = new System.Drawing.Point(28, 124);
            this.cstVehicleDefaultPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cstVehicleDefaultPath.Name = "cstVehicleDefaultPath";
            this.cstVehicleDefaultPath.Size = new System.Drawing.Size(605, 23);
            this.cstVehicleDefaultPath.TabIndex = 5;
            this.cstVehicleDefaultPath.Text = "cstVehicleUserPath";
            this.cstVehicleDefaultPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // VehicleUserPath1
            // 
            this.VehicleUserPath1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.VehicleUserPath1.Image = ((System.Drawing.Image)(resources.GetObject("VehicleUserPath1.Image")));
            this.VehicleUserPath1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.VehicleUserPath1.Location = new System.Drawing.Point(613, 100);
            this.VehicleUserPath1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.VehicleUserPath1.Name = "VehicleUserPath1";
            this.VehicleUserPath1.Size = new System.Drawing.Size(20, 22);
            this.VehicleUserPath1.TabIndex = 3;
            this.VehicleUserPath1.UseVisualStyleBackColor = true;
            this.VehicleUserPath1.Click += new System.EventHandler(this.cmdCstVehicleUserPath_INPUT_Click);
            // 
            // cstVehicleUserPath_INPUT
            // 
            this.cstVehicleUserPath_INPUT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cstVehicleUserPath_INPUT.Image = ((System.Drawing.Image)(resources.GetObject("cstVehicleUserPath_INPUT.Image")));
            this.cstVehicleUserPath_INPUT.Location = new System.Drawing.Point(635, 100);
            this.cstVehicleUserPath_INPUT.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstVehicleUserPath_INPUT.Name = "cstVehicleUserPath_INPUT";
            this.cstVehicleUserPath_INPUT.Size = new System.Drawing.Size(20, 22);
            this.cstVehicleUserPath_INPUT.TabIndex = 4;
            this.cstVehicleUserPath_INPUT.UseVisualStyleBackColor = true;
            this.cstVehicleUserPath_INPUT.Click += new System.EventHandler(this.cmdCstVehicleUserPath_Browse_Click);
            // 
            // cstVehicleUserPath
            // 
            this.cstVehicleUserPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cstVehicleUserPath.Location = new System.Drawing.Point(28, 101);
            this.cstVehicleUserPath.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstVehicleUserPath.Name = "cstVehicleUserPath";
            this.cstVehicleUserPath.ReadOnly = true;
            this.cstVehicleUserPath.Size = new System.Drawing.Size(581, 20);
            this.cstVehicleUserPath.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(25, 85);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(179, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "User defined data vehicle paths:";
            // 
            // cstVehicleUSER
            // 
            this.cstVehicleUSER.AutoSize = true;
            this.cstVehicleUSER.Location = new System.Drawing.Point(28, 55);
            this.cstVehicleUSER.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstVehicleUSER.Name = "cstVehicleUSER";
            this.cstVehicleUSER.Size = new System.Drawing.Size(131, 17);
            this.cstVehicleUSER.TabIndex = 0;
            this.cstVehicleUSER.TabStop = true;
            this.cstVehicleUSER.Text = "User defined paths:";
            this.cstVehicleUSER.UseVisualStyleBackColor = true;
            this.cstVehicleUSER.CheckedChanged += new System.EventHandler(this.cmdCstVehicleUSER_CheckedChanged);
            // 
            // cstVehicleDEFAULT
            // 
            this.cstVehicleDEFAULT.AutoSize = true;
            this.cstVehicleDEFAULT.Location = new System.Drawing.Point(28, 32);
            this.cstVehicleDEFAULT.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstVehicleDEFAULT.Name = "cstVehicleDEFAULT";
            this.cstVehicleDEFAULT.Size = new System.Drawing.Size(115, 17);
            this.cstVehicleDEFAULT.TabIndex = 0;
            this.cstVehicleDEFAULT.TabStop = true;
            this.cstVehicleDEFAULT.Text = "Default paths:";
            this.cstVehicleDEFAULT.UseVisualStyleBackColor = true;
            this.cstVehicleDEFAULT.CheckedChanged += new System.EventHandler(this.cmdCstVehicleDEFAULT_CheckedChanged);
            // 
            // cardPathGroupBox
            // 
            this.cardPathGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cardPathGroupBox.Controls.Add(this.lblCardDefaultPath);
            this.cardPathGroupBox.Controls.Add(this.cstCardUserPath_Browse1);
            this.cardPathGroupBox.Controls.Add(this.cstCardUserPath_Browse);
            this.cardPathGroupBox.Controls.Add(this.cstCardUserPath);
            this.cardPathGroupBox.Controls.Add(this.dataPathLabel);
            this.cardPathGroupBox.Controls.Add(this.cstCardUSER);
            this.cardPathGroupBox.Controls.Add(this.cstCardDEFAULT);
            this.cardPathGroupBox.Location = new System.Drawing.Point(14, 17);
            this.cardPathGroupBox.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cardPathGroupBox.Name = "cardPathGroupBox";
            this.cardPathGroupBox.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cardPathGroupBox.Size = new System.Drawing.Size(682, 153);
            this.cardPathGroupBox.TabIndex = 0;
            this.cardPathGroupBox.TabStop = false;
            this.cardPathGroupBox.Text = "Card data";
            // 
            // lblCardDefaultPath
            // 
            this.lblCardDefaultPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCardDefaultPath.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblCardDefaultPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCardDefaultPath.Location = new System.Drawing.Point(28, 124);
            this.lblCardDefaultPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCardDefaultPath.Name = "lblCardDefaultPath";
            this.lblCardDefaultPath.Size = new System.Drawing.Size(605, 23);
            this.lblCardDefaultPath.TabIndex = 5;
            this.lblCardDefaultPath.Text = "cstCardUserPath";
            this.lblCardDefaultPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cstCardUserPath_Browse1
            // 
            this.cstCardUserPath_Browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cstCardUserPath_Browse1.Image = ((System.Drawing.Image)(resources.GetObject("cstCardUserPath_Browse1.Image")));
            this.cstCardUserPath_Browse1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cstCardUserPath_Browse1.Location = new System.Drawing.Point(613, 100);
            this.cstCardUserPath_Browse1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstCardUserPath_Browse1.Name = "cstCardUserPath_Browse1";
            this.cstCardUserPath_Browse1.Size = new System.Drawing.Size(20, 22);
            this.cstCardUserPath_Browse1.TabIndex = 3;
            this.cstCardUserPath_Browse1.UseVisualStyleBackColor = true;
            this.cstCardUserPath_Browse1.Click += new System.EventHandler(this.cmdCstCardUserPath_INPUT_Click);
            // 
            // cstCardUserPath_Browse
            // 
            this.cstCardUserPath_Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cstCardUserPath_Browse.Image = ((System.Drawing.Image)(resources.GetObject("cstCardUserPath_Browse.Image")));
            this.cstCardUserPath_Browse.Location = new System.Drawing.Point(635, 100);
            this.cstCardUserPath_Browse.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstCardUserPath_Browse.Name = "cstCardUserPath_Browse";
            this.cstCardUserPath_Browse.Size = new System.Drawing.Size(20, 22);
            this.cstCardUserPath_Browse.TabIndex = 3;
            this.cstCardUserPath_Browse.UseVisualStyleBackColor = true;
            this.cstCardUserPath_Browse.Click += new System.EventHandler(this.cmdCstCardUserPath_Browse_Click);
            // 
            // cstCardUserPath
            // 
            this.cstCardUserPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cstCardUserPath.Location = new System.Drawing.Point(28, 101);
            this.cstCardUserPath.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstCardUserPath.Name = "cstCardUserPath";
            this.cstCardUserPath.ReadOnly = true;
            this.cstCardUserPath.Size = new System.Drawing.Size(581, 20);
            this.cstCardUserPath.TabIndex = 2;
            // 
            // dataPathLabel
            // 
            this.dataPathLabel.AutoSize = true;
            this.dataPathLabel.Location = new System.Drawing.Point(25, 85);
            this.dataPathLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.dataPathLabel.Name = "dataPathLabel";
            this.dataPathLabel.Size = new System.Drawing.Size(169, 13);
            this.dataPathLabel.TabIndex = 1;
            this.dataPathLabel.Text = "User defined data card paths:";
            // 
            // cstCardUSER
            // 
            this.cstCardUSER.AutoSize = true;
            this.cstCardUSER.Location = new System.Drawing.Point(28, 55);
            this.cstCardUSER.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstCardUSER.Name = "cstCardUSER";
            this.cstCardUSER.Size = new System.Drawing.Size(131, 17);
            this.cstCardUSER.TabIndex = 0;
            this.cstCardUSER.TabStop = true;
            this.cstCardUSER.Text = "User defined paths:";
            this.cstCardUSER.UseVisualStyleBackColor = true;
            this.cstCardUSER.CheckedChanged += new System.EventHandler(this.cmdCstCardUSER_CheckedChanged);
            // 
            // cstCardDEFAULT
            // 
            this.cstCardDEFAULT.AutoSize = true;
            this.cstCardDEFAULT.Location = new System.Drawing.Point(28, 32);
            this.cstCardDEFAULT.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cstCardDEFAULT.Name = "cstCardDEFAULT";
            this.cstCardDEFAULT.Size = new System.Drawing.Size(115, 17);
            this.cstCardDEFAULT.TabIndex = 0;
            this.cstCardDEFAULT.TabStop = true;
            this.cstCardDEFAULT.Text = "Default paths:";
            this.cstCardDEFAULT.UseVisualStyleBackColor = true;
            this.cstCardDEFAULT.CheckedChanged += new System.EventHandler(this.cmdCstCardDEFAULT_CheckedChanged);
            // 
            // tabUpdater
            // 
            this.tabUpdater.Controls.Add(this.label9);
            this.tabUpdater.Controls.Add(this.groupBox4);
            this.tabUpdater.ImageKey = "zak.png";
            this.tabUpdater.Location = new System.Drawing.Point(4, 24);
            this.tabUpdater.Name = "tabUpdater";
            this.tabUpdater.Padding = new System.Windows.Forms.Padding(3);
            this.tabUpdater.Size = new System.Drawing.Size(714, 552);
            this.tabUpdater.TabIndex = 2;
            this.tabUpdater.Text = "Updater";
            this.tabUpdater.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.ForeColor = System.Drawing.Color.DarkOrange;
            this.label9.Location = new System.Drawing.Point(49, 334);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(619, 95);
            this.label9.TabIndex = 3;
            this.label9.Text = "Updates will be downloaded automatically in the background; after the update is d" +
    "ownloaded you will be asked whether you want to install the updates or not.";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.optUADisabled);
            this.groupBox4.Controls.Add(this.optUAFreq);
            this.groupBox4.Controls.Add(this.optUALess);
            this.groupBox4.Location = new System.Drawing.Point(14, 17);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox4.Size = new System.Drawing.Size(682, 301);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Updater";
            // 
            // optUADisabled
            // 
            this.optUADisabled.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.optUADisabled.Location = new System.Drawing.Point(22, 171);
            this.optUADisabled.Name = "optUADisabled";
            this.optUADisabled.Size = new System.Drawing.Size(598, 65);
            this.optUADisabled.TabIndex = 3;
            this.optUADisabled.TabStop = true;
            this.optUADisabled.Text = "Disabled";
            this.optUADisabled.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.optUADisabled.UseVisualStyleBackColor = true;
            this.optUADisabled.CheckedChanged += new System.EventHandler(this.optUADisabled_CheckedChanged);
            // 
            // optUAFreq
            // 
            this.optUAFreq.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.optUAFreq.Location = new System.Drawing.Point(22, 31);
            this.optUAFreq.Name = "optUAFreq";
            this.optUAFreq.Size = new System.Drawing.Size(598, 64);
            this.optUAFreq.TabIndex = 2;
            this.optUAFreq.TabStop = true;
            this.optUAFreq.Text = "Frequent (always the latest version)";
            this.optUAFreq.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.optUAFreq.UseVisualStyleBackColor = true;
            this.optUAFreq.CheckedChanged += new System.EventHandler(this.optUAFreq_CheckedChanged);
            // 
            // optUALess
            // 
            this.optUALess.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.optUALess.Location = new System.Drawing.Point(22, 101);
            this.optUALess.Name = "optUALess";
            this.optUALess.Size = new System.Drawing.Size(598, 64);
            this.optUALess.TabIndex = 1;
            this.optUALess.TabStop = true;
            this.optUALess.Text = "Less frequent (once a day or if not checking for updates after a week)";
            this.optUALess.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.optUALess.UseVisualStyleBackColor = true;
            this.optUALess.CheckedChanged += new System.EventHandler(this.optUALess_CheckedChanged);
            // 
            // tabLogin
            // 
            this.tabLogin.Controls.Add(this.chkOsAuth);
            this.tabLogin.ImageKey = "update.png";
            this.tabLogin.Location = new System.Drawing.Point(4, 23);
            this.tabLogin.Name = "tabLogin";
            this.tabLogin.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogin.Size = new System.Drawing.Size(714, 553);
            this.tabLogin.TabIndex = 3;
            this.tabLogin.Text = "Login";
            this.tabLogin.UseVisualStyleBackColor = true;
            // 
            // chkOsAuth
            // 
            this.chkOsAuth.ForeColor = System.Drawing.Color.DarkOrange;
            this.chkOsAuth.Location = new System.Drawing.Point(21, 23);
            this.chkOsAuth.Name = "chkOsAuth";
            this.chkOsAuth.Size = new System.Drawing.Size(627, 42);
            this.chkOsAuth.TabIndex = 3;
            this.chkOsAuth.Text = "Operating system login authentication when starting";
            this.chkOsAuth.UseVisualStyleBackColor = true;
            this.chkOsAuth.CheckedChanged += new System.EventHandler(this.chkOsAuth_CheckedChanged);
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList.Images.SetKeyName(0, "save.jpg");
            this.ImageList.Images.SetKeyName(1, "update.png");
            this.ImageList.Images.SetKeyName(2, "tg.png");
            this.ImageList.Images.SetKeyName(3, "zak.png");
            // 
            // toolMenu
            // 
            this.toolMenu.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdOK,
            this.Separč});
            this.toolMenu.Location = new System.Drawing.Point(10, 10);
            this.toolMenu.Name = "toolMenu";
            this.toolMenu.Size = new System.Drawing.Size(730, 25);
            this.toolMenu.TabIndex = 1;
            this.toolMenu.Text = "toolMenu";
            // 
            // cmdOK
            // 
            this.cmdOK.Image = ((System.Drawing.Image)(resources.GetObject("cmdOK.Image")));
            this.cmdOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(82, 22);
            this.cmdOK.Text = "Accept";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // Separč
            // 
            this.Separč.Name = "Separč";
            this.Separč.Size = new System.Drawing.Size(6, 25);
            // 
            // FolderBrowserDialog
            // 
            this.FolderBrowserDialog.Description = "Select the folder";
            // 
            // TG_CONFIG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(750, 633);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.toolMenu);
            this.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "TG_CONFIG";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welmerio settings";
            this.pnlContent.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabCardStorage.ResumeLayout(false);
            this.scanPathGroupBox.ResumeLayout(false);
            this.scanPathGroupBox.PerformLayout();
            this.vehiclePathGroupBox.ResumeLayout(false);
            this.vehiclePathGroupBox.PerformLayout();
            this.cardPathGroupBox.ResumeLayout(false);
            this.cardPathGroupBox.PerformLayout();
            this.tabUpdater.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tabLogin.ResumeLayout(false);
            this.toolMenu.ResumeLayout(false);
            this.toolMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolMenu;
        private System.Windows.Forms.ToolStripButton cmdOK;
        private System.Windows.Forms.ToolStripSeparator Separč;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabCardStorage;
        private System.Windows.Forms.GroupBox scanPathGroupBox;
        private System.Windows.Forms.TextBox cstScanUserPath;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RadioButton cstScanUSER;
        private System.Windows.Forms.RadioButton cstScanDEFAULT;
        private System.Windows.Forms.GroupBox vehiclePathGroupBox;
        private System.Windows.Forms.Label cstVehicleDefaultPath;
        private System.Windows.Forms.Button VehicleUserPath1;
        private System.Windows.Forms.Button cstVehicleUserPath_INPUT;
        private System.Windows.Forms.TextBox cstVehicleUserPath;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton cstVehicleUSER;
        private System.Windows.Forms.RadioButton cstVehicleDEFAULT;
        private System.Windows.Forms.GroupBox cardPathGroupBox;
        private System.Windows.Forms.Label lblCardDefaultPath;
        private System.Windows.Forms.Button cstCardUserPath_Browse1;
        private System.Windows.Forms.Button cstCardUserPath_Browse;
        private System.Windows.Forms.TextBox cstCardUserPath;
        private System.Windows.Forms.Label dataPathLabel;
        private System.Windows.Forms.RadioButton cstCardUSER;
        private System.Windows.Forms.RadioButton cstCardDEFAULT;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog;
        private System.Windows.Forms.ImageList ImageList;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button cstScanUserPath_Browse;
        private System.Windows.Forms.Button cstScanUserPath_INPUT;
        private System.Windows.Forms.CheckBox chkPathsToDB;
        private System.Windows.Forms.TabPage tabUpdater;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton optUALess;
        private System.Windows.Forms.RadioButton optUADisabled;
        private System.Windows.Forms.RadioButton optUAFreq;
        private System.Windows.Forms.TabPage tabLogin;
        private System.Windows.Forms.CheckBox chkOsAuth;
        private System.Windows.Forms.Label cstScanDefaultPath;
    }
}
