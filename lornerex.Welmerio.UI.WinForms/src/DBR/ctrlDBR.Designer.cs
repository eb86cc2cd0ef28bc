namespace lornerex.Welmerio.UI.WinForms.DBR
{
    partial class ctrlDBR
    {
        #region Member

        #region strings

        public static lornerex.App.bbVersionText v001 = new(
            "ctrlDBR",
            "12/10/2017"
            );
        public static lornerex.App.bbVersionText v002 = new(
            "WinForms UI / WinForms.DBR",
            "02/15/2019"
            );

        public static lornerex.App.bbL strAddCompany = new(
            "Add",
            "");
        public static lornerex.App.bbL strEditCompany = new(
            "Edit",
            "");
        public static lornerex.App.bbL strRemove = new(
            "Remove",
            "");
        public static lornerex.App.bbL strIgnoreWatch = new(
            "Toggle watch",
            "");
        public static lornerex.App.bbL strDownload = new(
            "Download",
            "");
        public static lornerex.App.bbL strExport = new(
            "Data export",
            "");


        public static lornerex.App.bbL strCardReaders = new(
            "Card readers",
            "");
        public static lornerex.App.bbL strDownloadBoxRemote = new(
            "Download-box remote",
            "");
        public static lornerex.App.bbL strDownloadingState = new(
            "Downloading: ",
            "");
        public static lornerex.App.bbL strVehicles = new(
            "Vehicles",
            "");
        public static lornerex.App.bbL strCards = new(
            "Cards",
            "");

        public static lornerex.App.bbL strLast = new(
            "Last: ",
            "");
        public static lornerex.App.bbL strNext = new(
            "Next: ",
            "");
        public static lornerex.App.bbL strPaused = new(
            "Paused",
            "");

        public static lornerex.App.bbL strErrorTitle = new(
            "Error",
            "");
        public static lornerex.App.bbL strConfirmTitle = new(
            "Confirm",
            "");
        public static lornerex.App.bbL strInfoTitle = new(
            "Information",
            "");
        public static lornerex.App.bbL strExportCompleted = new(
            "Export is completed",
            "");

        public static lornerex.App.bbL strNewCompanyProperties = new(
            "New company properties",
            "");
        public static lornerex.App.bbL strEditCompanyProperties = new(
            "Edit company properties",
            "");
        public static lornerex.App.bbL strConfirmRemoveCompany = new(
            "Remove this company from tachograph database?\nAll downloaded data will be also removed.",
            "");

        public static lornerex.App.bbL strExportNotSupported = new(
            "Selected object doesn't support data export.",
            "");
        public static lornerex.App.bbL strFilesExported = new(
            "Exported ",
            "");
        public static lornerex.App.bbL strFilesExportedSuffix = new(
            " files.",
            "");

        public static lornerex.App.bbL strExportAllData = new(
            "Export all data",
            "");
        public static lornerex.App.bbL strExportCompanyData = new(
            "Export data for selected company ",
            "");
        public static lornerex.App.bbL strExportVehicleData = new(
            "Export data for selected vehicle ",
            "");
        public static lornerex.App.bbL strExportFileData = new(
            "Export selected file ",
            "");
        public static lornerex.App.bbL strExportCardData = new(
            "Export data for selected card ",
            "");

        public static lornerex.App.bbL strExportProgress = new(
            "Exporting: ",
            "");

        #endregion

        #endregion

        #region Event handling

        private void OnClickAdd(object s, System.EventArgs e) { Command_Add(); }
        private void OnClickEdit(object s, System.EventArgs e) { Command_Edit(); }
        private void OnClickRemove(object s, System.EventArgs e) { Command_Remove(); }
        private void OnClickToggleWatch(object s, System.EventArgs e) { Command_ToggleWatch(); }
        private void OnClickSetupVehicle(object s, System.EventArgs e) { Command_SetupVehicle(); }
        private void OnClickExport(object s, System.EventArgs e) { Command_Export(); }

        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.Splitter splitter;
        private UiLogView logView;
        private UiTreeView treeView;
        private UiFlowPanel menuPanel;
        private System.Windows.Forms.Panel readOnlyPanel;
        private System.Windows.Forms.Label readOnlyLabel;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.PictureBox logoPicture;
        private System.Windows.Forms.Panel headerLine;


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDBR));

            treeView = new UiTreeView();
            splitter = new System.Windows.Forms.Splitter();
            logView = new UiLogView();
            menuPanel = new UiFlowPanel();
            readOnlyPanel = new System.Windows.Forms.Panel();
            readOnlyLabel = new System.Windows.Forms.Label();
            headerPanel = new System.Windows.Forms.Panel();
            logoPicture = new System.Windows.Forms.PictureBox();
            headerLine = new System.Windows.Forms.Panel();
            readOnlyPanel.SuspendLayout();
            headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) logoPicture).BeginInit();
            SuspendLayout();
            // 
            // treeView
            // 
            treeView.BackColor = System.Drawing.Color.White;
            treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            treeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            treeView.Location = new System.Drawing.Point(0, 83);
            treeView.Name = "uy";
            treeView.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            treeView.RowHeight = 22;
            treeView.Size = new System.Drawing.Size(898, 452);
            treeView.TabIndex = 0;
            // 
            // splitter
            // 
            splitter.BackColor = System.Drawing.Color.White;
            splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            splitter.Location = new System.Drawing.Point(0, 535);
            splitter.Name = "uw";
            splitter.Size = new System.Drawing.Size(898, 10);
            splitter.TabIndex = 2;
            splitter.TabStop = false;
            // 
            // logView
            // 
            logView.BackColor = System.Drawing.Color.White;
            logView.Dock = System.Windows.Forms.DockStyle.Bottom;
            logView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            logView.Location = new System.Drawing.Point(0, 545);
            logView.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            logView.Name = "ux";
            logView.Size = new System.Drawing.Size(898, 155);
            logView.TabIndex = 0;
            // 
            // menuPanel
            // 
            menuPanel.BackColor = System.Drawing.Color.White;
            menuPanel.Dock = System.Windows.Forms.DockStyle.Top;
            menuPanel.IsAutoHeight = true;
            menuPanel.Location = new System.Drawing.Point(0, 0);
            menuPanel.Name = "uz";
            menuPanel.Padding = new System.Windows.Forms.Padding(5);
            menuPanel.Size = new System.Drawing.Size(738, 10);
            menuPanel.TabIndex = 1;
            // 
            // readOnlyPanel
            // 
            readOnlyPanel.AutoSize = true;
            readOnlyPanel.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            readOnlyPanel.Controls.Add(readOnlyLabel);
            readOnlyPanel.Dock = System.Windows.Forms.DockStyle.Top;
            readOnlyPanel.Location = new System.Drawing.Point(0, 48);
            readOnlyPanel.Name = "va";
            readOnlyPanel.Padding = new System.Windows.Forms.Padding(10);
            readOnlyPanel.Size = new System.Drawing.Size(898, 35);
            readOnlyPanel.TabIndex = 2;
            readOnlyPanel.Visible = false;
            // 
            // readOnlyLabel
            // 
            readOnlyLabel.AutoSize = true;
            readOnlyLabel.Dock = System.Windows.Forms.DockStyle.Top;
            readOnlyLabel.Location = new System.Drawing.Point(10, 10);
            readOnlyLabel.Name = "vb";
            readOnlyLabel.Size = new System.Drawing.Size(472, 15);
            readOnlyLabel.TabIndex = 0;
            readOnlyLabel.Text = "Software pouze pro čtení; ke správě není připojena čtečka firemní karty.";
            // 
            // headerPanel
            // 
            headerPanel.AutoSize = true;
            headerPanel.BackColor = System.Drawing.Color.White;
            headerPanel.Controls.Add(menuPanel);
            headerPanel.Controls.Add(logoPicture);
            headerPanel.Controls.Add(headerLine);
            headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            headerPanel.Location = new System.Drawing.Point(0, 0);
            headerPanel.MinimumSize = new System.Drawing.Size(0, 48);
            headerPanel.Name = "vc";
            headerPanel.Size = new System.Drawing.Size(898, 48);
            headerPanel.TabIndex = 3;
            // 
            // logoPicture
            // 
            logoPicture.Dock = System.Windows.Forms.DockStyle.Right;
            logoPicture.Image = (System.Drawing.Image) resources.GetObject("logo_menu_small.Image");
            logoPicture.Location = new System.Drawing.Point(738, 0);
            logoPicture.MaximumSize = new System.Drawing.Size(160, 36);
            logoPicture.MinimumSize = new System.Drawing.Size(160, 36);
            logoPicture.Name = "vd";
            logoPicture.Size = new System.Drawing.Size(160, 36);
            logoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            logoPicture.TabIndex = 0;
            logoPicture.TabStop = false;
            // 
            // headerLine
            // 
            headerLine.BackColor = System.Drawing.Color.YellowGreen;
            headerLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            headerLine.Location = new System.Drawing.Point(0, 44);
            headerLine.Name = "ve";
            headerLine.Size = new System.Drawing.Size(898, 4);
            headerLine.TabIndex = 2;
            // 
            // ctrlDBR
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(treeView);
            Controls.Add(splitter);
            Controls.Add(logView);
            Controls.Add(readOnlyPanel);
            Controls.Add(headerPanel);
            Name = "ctrlDBR";
            Size = new System.Drawing.Size(898, 700);
            readOnlyPanel.ResumeLayout(false);
            readOnlyPanel.PerformLayout();
            headerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) logoPicture).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
