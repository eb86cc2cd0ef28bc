namespace lornerex.Welmerio.WELMERIO
{
    partial class frmScanPreview
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScanPreview));
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.panelView = new System.Windows.Forms.Panel();
            this.view = new lornerex.Libs.Ctrls.bb2DScreen();
            this.panelEdit = new System.Windows.Forms.Panel();
            this.gpFiles = new lornerex.Libs.Ctrls.bbGroupPanel();
            this.checkAutoRemove = new System.Windows.Forms.CheckBox();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.btnRemoveScan = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.btnSaveScanSource = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.btnUploadScan = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.etFile = new System.Windows.Forms.TextBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.gpImage = new lornerex.Libs.Ctrls.bbGroupPanel();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.lblContrast = new System.Windows.Forms.Label();
            this.trbBrightness = new System.Windows.Forms.HScrollBar();
            this.trbContrast = new System.Windows.Forms.HScrollBar();
            this.gpDates = new lornerex.Libs.Ctrls.bbGroupPanel();
            this.btnClearAll = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.btnSetAll = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.rbSetDate = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.sortBottomUp = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.sortRightToLeft = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.sortTopDown = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.sortLeftToRight = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.gpEdit = new lornerex.Libs.Ctrls.bbGroupPanel();
            this.rbRemoveCenter = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.rbMoveCenter = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.rbAddCenter = new lornerex.Libs.Ctrls.bbGroupPanelImageButton();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.m_Btn_OK = new System.Windows.Forms.ToolStripButton();
            this.m_Btn_Cancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnScan = new System.Windows.Forms.ToolStripButton();
            this.btnOpenImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnChoiseScanner = new System.Windows.Forms.ToolStripButton();
            this.m_Btn_EditSetup = new System.Windows.Forms.ToolStripButton();
            this.checkSpeed = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSaveImage = new System.Windows.Forms.ToolStripButton();
            this.panelView.SuspendLayout();
            this.panelEdit.SuspendLayout();
            this.gpFiles.SuspendLayout();
            this.gpImage.SuspendLayout();
            this.gpDates.SuspendLayout();
            this.gpEdit.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ofd
            // 
            this.ofd.Filter = "JPEG files (*.jpg)|*.jpg";
            // 
            // panelView
            // 
            this.panelView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelView.Controls.Add(this.view);
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(282, 35);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(662, 731);
            this.panelView.TabIndex = 3;
            // 
            // view
            // 
            this.view.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.view.Location = new System.Drawing.Point(0, 0);
            this.view.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.view.Name = "view";
            this.view.Size = new System.Drawing.Size(658, 727);
            this.view.TabIndex = 0;
            this.view.OnRenderView += new lornerex.Libs.Ctrls.bb2DScreen.RenderView(this.OnView);
            this.view.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.view.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.view.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            // 
            // panelEdit
            // 
            this.panelEdit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelEdit.Controls.Add(this.gpFiles);
            this.panelEdit.Controls.Add(this.gpImage);
            this.panelEdit.Controls.Add(this.gpDates);
            this.panelEdit.Controls.Add(this.gpEdit);
            this.panelEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEdit.Location = new System.Drawing.Point(10, 35);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelEdit.Size = new System.Drawing.Size(272, 731);
            this.panelEdit.TabIndex = 4;
            // 
            // gpFiles
            // 
            this.gpFiles.AllowDrop = true;
            this.gpFiles.BackColor = System.Drawing.SystemColors.Window;
            this.gpFiles.BorderIn = 4;
            this.gpFiles.BorderOut = 4;
            this.gpFiles.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.gpFiles.Closed = false;
            this.gpFiles.ColorBorder = System.Drawing.SystemColors.Control;
            this.gpFiles.ColorCaption = System.Drawing.Color.White;
            this.gpFiles.ColorFrame = System.Drawing.Color.FromArgb(146, 172, 200);
            this.gpFiles.Controls.Add(this.checkAutoRemove);
            this.gpFiles.Controls.Add(this.lstFiles);
            this.gpFiles.Controls.Add(this.btnRemoveScan);
            this.gpFiles.Controls.Add(this.btnSaveScanSource);
            this.gpFiles.Controls.Add(this.btnUploadScan);
            this.gpFiles.Controls.Add(this.etFile);
            this.gpFiles.Controls.Add(this.lblFile);
            this.gpFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gpFiles.Location = new System.Drawing.Point(3, 229);
            this.gpFiles.Name = "gpFiles";
            this.gpFiles.OpenedHeight = 326;
            this.gpFiles.Padding = new System.Windows.Forms.Padding(10, 20, 30, 40);
            this.gpFiles.Size = new System.Drawing.Size(262, 343);
            this.gpFiles.TabIndex = 12;
            this.gpFiles.TabText = "Archiv skenů";
            // 
            // checkAutoRemove
            // 
            this.checkAutoRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkAutoRemove.AutoSize = true;
            this.checkAutoRemove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkAutoRemove.Location = new System.Drawing.Point(15, 246);
            this.checkAutoRemove.Name = "checkAutoRemove";
            this.checkAutoRemove.Size = new System.Drawing.Size(177, 17);
            this.checkAutoRemove.TabIndex = 9;
            this.checkAutoRemove.Text = "Mazat skeny starší než 7 dnů";
            this.checkAutoRemove.UseVisualStyleBackColor = true;
            // 
            // lstFiles
            // 
            this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFiles.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lstFiles.FormattingEnabled = true;
            this.lstFiles.IntegralHeight = false;
            this.lstFiles.ItemHeight = 12;
            this.lstFiles.Location = new System.Drawing.Point(14, 113);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(236, 127);
            this.lstFiles.Sorted = true;
            this.lstFiles.TabIndex = 1;
            this.lstFiles.DoubleClick += new System.EventHandler(this.OnUploadScan);
            // 
            // btnRemoveScan
            // 
            this.btnRemoveScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveScan.Autocheck = false;
            this.btnRemoveScan.ButtonText = "Smazat sken";
            this.btnRemoveScan.Checked = false;
            this.btnRemoveScan.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveScan.Image")));
            this.btnRemoveScan.Location = new System.Drawing.Point(14, 305);
            this.btnRemoveScan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnRemoveScan.Name = "btnRemoveScan";
            this.btnRemoveScan.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnRemoveScan.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.btnRemoveScan.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.btnRemoveScan.Size = new System.Drawing.Size(236, 22);
            this.btnRemoveScan.TabIndex = 8;
            this.btnRemoveScan.Click += new System.EventHandler(this.OnRemoveScan);
            // 
            // btnSaveScanSource
            // 
            this.btnSaveScanSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveScanSource.Autocheck = false;
            this.btnSaveScanSource.ButtonText = "Uložit sken do archivu";
            this.btnSaveScanSource.Checked = false;
            this.btnSaveScanSource.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveScanSource.Image")));
            this.btnSaveScanSource.Location = new System.Drawing.Point(14, 85);
            this.btnSaveScanSource.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSaveScanSource.Name = "btnSaveScanSource";
            this.btnSaveScanSource.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnSaveScanSource.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.btnSaveScanSource.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.btnSaveScanSource.Size = new System.Drawing.Size(236, 22);
            this.btnSaveScanSource.TabIndex = 8;
            this.btnSaveScanSource.Click += new System.EventHandler(this.OnSaveScanSource);
            // 
            // btnUploadScan
            // 
            this.btnUploadScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUploadScan.Autocheck = false;
            this.btnUploadScan.ButtonText = "Načíst sken z archivu";
            this.btnUploadScan.Checked = false;
            this.btnUploadScan.Image = ((System.Drawing.Image)(resources.GetObject("btnUploadScan.Image")));
            this.btnUploadScan.Location = new System.Drawing.Point(14, 277);
            this.btnUploadScan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnUploadScan.Name = "btnUploadScan";
            this.btnUploadScan.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnUploadScan.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.btnUploadScan.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.btnUploadScan.Size = new System.Drawing.Size(236, 22);
            this.btnUploadScan.TabIndex = 8;
            this.btnUploadScan.Click += new System.EventHandler(this.OnReadItemFromFiles);
            // 
            // etFile
            // 
            this.etFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.etFile.Location = new System.Drawing.Point(14, 58);
            this.etFile.Name = "etFile";
            this.etFile.Size = new System.Drawing.Size(236, 20);
            this.etFile.TabIndex = 1;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblFile.Location = new System.Drawing.Point(11, 42);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(56, 13);
            this.lblFile.TabIndex = 1;
            this.lblFile.Text = "Popisek:";
            // 
            // gpImage
            // 
            this.gpImage.AllowDrop = true;
            this.gpImage.BackColor = System.Drawing.SystemColors.Window;
            this.gpImage.BorderIn = 4;
            this.gpImage.BorderOut = 4;
            this.gpImage.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.gpImage.Closed = false;
            this.gpImage.ColorBorder = System.Drawing.SystemColors.Control;
            this.gpImage.ColorCaption = System.Drawing.Color.White;
            this.gpImage.ColorFrame = System.Drawing.Color.FromArgb(146, 172, 200);
            this.gpImage.Controls.Add(this.lblBrightness);
            this.gpImage.Controls.Add(this.lblContrast);
            this.gpImage.Controls.Add(this.trbBrightness);
            this.gpImage.Controls.Add(this.trbContrast);
            this.gpImage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gpImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gpImage.Location = new System.Drawing.Point(3, 572);
            this.gpImage.Name = "gpImage";
            this.gpImage.OpenedHeight = 280;
            this.gpImage.Padding = new System.Windows.Forms.Padding(10, 20, 30, 40);
            this.gpImage.Size = new System.Drawing.Size(262, 151);
            this.gpImage.TabIndex = 14;
            this.gpImage.TabText = "Skener";
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblBrightness.Location = new System.Drawing.Point(22, 93);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(45, 13);
            this.lblBrightness.TabIndex = 9;
            this.lblBrightness.Text = "Jas:";
            // 
            // lblContrast
            // 
            this.lblContrast.AutoSize = true;
            this.lblContrast.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblContrast.Location = new System.Drawing.Point(23, 50);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new System.Drawing.Size(46, 13);
            this.lblContrast.TabIndex = 10;
            this.lblContrast.Text = "Kontrast:";
            // 
            // trbBrightness
            // 
            this.trbBrightness.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trbBrightness.Location = new System.Drawing.Point(22, 109);
            this.trbBrightness.Minimum = -100;
            this.trbBrightness.Name = "trbBrightness";
            this.trbBrightness.Size = new System.Drawing.Size(213, 17);
            this.trbBrightness.TabIndex = 7;
            // 
            // trbContrast
            // 
            this.trbContrast.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trbContrast.Location = new System.Drawing.Point(22, 66);
            this.trbContrast.Minimum = -100;
            this.trbContrast.Name = "trbContrast";
            this.trbContrast.Size = new System.Drawing.Size(213, 17);
            this.trbContrast.TabIndex = 8;
            // 
            // gpDates
            // 
            this.gpDates.AllowDrop = true;
            this.gpDates.BackColor = System.Drawing.SystemColors.Window;
            this.gpDates.BorderIn = 4;
            this.gpDates.BorderOut = 4;
            this.gpDates.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.gpDates.Closed = false;
            this.gpDates.ColorBorder = System.Drawing.SystemColors.Control;
            this.gpDates.ColorCaption = System.Drawing.Color.White;
            this.gpDates.ColorFrame = System.Drawing.Color.FromArgb(146, 172, 200);
            this.gpDates.Controls.Add(this.btnClearAll);
            this.gpDates.Controls.Add(this.btnSetAll);
            this.gpDates.Controls.Add(this.rbSetDate);
            this.gpDates.Controls.Add(this.dtpDate);
            this.gpDates.Controls.Add(this.sortBottomUp);
            this.gpDates.Controls.Add(this.sortRightToLeft);
            this.gpDates.Controls.Add(this.sortTopDown);
            this.gpDates.Controls.Add(this.sortLeftToRight);
            this.gpDates.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gpDates.Location = new System.Drawing.Point(3, 39);
            this.gpDates.Name = "gpDates";
            this.gpDates.OpenedHeight = 190;
            this.gpDates.Padding = new System.Windows.Forms.Padding(10, 20, 30, 40);
            this.gpDates.Size = new System.Drawing.Size(262, 190);
            this.gpDates.TabIndex = 11;
            this.gpDates.TabText = "Datumy";
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearAll.Autocheck = false;
            this.btnClearAll.ButtonText = "Vynulovat datumy";
            this.btnClearAll.Checked = false;
            this.btnClearAll.Image = ((System.Drawing.Image)(resources.GetObject("btnClearAll.Image")));
            this.btnClearAll.Location = new System.Drawing.Point(14, 151);
            this.btnClearAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnClearAll.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.btnClearAll.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.btnClearAll.Size = new System.Drawing.Size(236, 22);
            this.btnClearAll.TabIndex = 8;
            this.btnClearAll.Click += new System.EventHandler(this.OnClearAll);
            // 
            // btnSetAll
            // 
            this.btnSetAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetAll.Autocheck = false;
            this.btnSetAll.ButtonText = "Nastavit všem datum";
            this.btnSetAll.Checked = false;
            this.btnSetAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSetAll.Image")));
            this.btnSetAll.Location = new System.Drawing.Point(14, 123);
            this.btnSetAll.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSetAll.Name = "btnSetAll";
            this.btnSetAll.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnSetAll.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.btnSetAll.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.btnSetAll.Size = new System.Drawing.Size(236, 22);
            this.btnSetAll.TabIndex = 8;
            this.btnSetAll.Click += new System.EventHandler(this.OnSetAll);
            // 
            // rbSetDate
            // 
            this.rbSetDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rbSetDate.Autocheck = true;
            this.rbSetDate.ButtonText = "Nastavit datum";
            this.rbSetDate.Checked = false;
            this.rbSetDate.Image = ((System.Drawing.Image)(resources.GetObject("rbSetDate.Image")));
            this.rbSetDate.Location = new System.Drawing.Point(14, 95);
            this.rbSetDate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbSetDate.Name = "rbSetDate";
            this.rbSetDate.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbSetDate.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.rbSetDate.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.rbSetDate.Size = new System.Drawing.Size(236, 22);
            this.rbSetDate.TabIndex = 8;
            // 
            // dtpDate
            // 
            this.dtpDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDate.CustomFormat = "dd.MM.yyyy";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(14, 68);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(236, 20);
            this.dtpDate.TabIndex = 1;
            this.dtpDate.ValueChanged += new System.EventHandler(this.OnDateChanged);
            // 
            // sortBottomUp
            // 
            this.sortBottomUp.Autocheck = true;
            this.sortBottomUp.ButtonText = string.Empty;
            this.sortBottomUp.Checked = false;
            this.sortBottomUp.Image = ((System.Drawing.Image)(resources.GetObject("sortBottomUp.Image")));
            this.sortBottomUp.Location = new System.Drawing.Point(33, 43);
            this.sortBottomUp.Margin = new System.Windows.Forms.Padding(0);
            this.sortBottomUp.Name = "sortBottomUp";
            this.sortBottomUp.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sortBottomUp.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.sortBottomUp.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.sortBottomUp.Size = new System.Drawing.Size(20, 22);
            this.sortBottomUp.TabIndex = 8;
            this.sortBottomUp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnSortBottomUp);
            // 
            // sortRightToLeft
            // 
            this.sortRightToLeft.Autocheck = true;
            this.sortRightToLeft.ButtonText = string.Empty;
            this.sortRightToLeft.Checked = false;
            this.sortRightToLeft.Image = ((System.Drawing.Image)(resources.GetObject("sortRightToLeft.Image")));
            this.sortRightToLeft.Location = new System.Drawing.Point(74, 43);
            this.sortRightToLeft.Margin = new System.Windows.Forms.Padding(0);
            this.sortRightToLeft.Name = "sortRightToLeft";
            this.sortRightToLeft.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sortRightToLeft.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.sortRightToLeft.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.sortRightToLeft.Size = new System.Drawing.Size(20, 22);
            this.sortRightToLeft.TabIndex = 8;
            this.sortRightToLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnSortRightToLeft);
            // 
            // sortTopDown
            // 
            this.sortTopDown.Autocheck = true;
            this.sortTopDown.ButtonText = string.Empty;
            this.sortTopDown.Checked = false;
            this.sortTopDown.Image = ((System.Drawing.Image)(resources.GetObject("sortTopDown.Image")));
            this.sortTopDown.Location = new System.Drawing.Point(14, 43);
            this.sortTopDown.Margin = new System.Windows.Forms.Padding(0);
            this.sortTopDown.Name = "sortTopDown";
            this.sortTopDown.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sortTopDown.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.sortTopDown.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.sortTopDown.Size = new System.Drawing.Size(20, 22);
            this.sortTopDown.TabIndex = 8;
            this.sortTopDown.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnSortTopDown);
            // 
            // sortLeftToRight
            // 
            this.sortLeftToRight.Autocheck = true;
            this.sortLeftToRight.ButtonText = string.Empty;
            this.sortLeftToRight.Checked = false;
            this.sortLeftToRight.Image = ((System.Drawing.Image)(resources.GetObject("sortLeftToRight.Image")));
            this.sortLeftToRight.Location = new System.Drawing.Point(53, 43);
            this.sortLeftToRight.Margin = new System.Windows.Forms.Padding(0);
            this.sortLeftToRight.Name = "sortLeftToRight";
            this.sortLeftToRight.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.sortLeftToRight.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.sortLeftToRight.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.sortLeftToRight.Size = new System.Drawing.Size(21, 22);
            this.sortLeftToRight.TabIndex = 8;
            this.sortLeftToRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnSortLeftToRight);
            // 
            // gpEdit
            // 
            this.gpEdit.AllowDrop = true;
            this.gpEdit.BackColor = System.Drawing.SystemColors.Window;
            this.gpEdit.BorderIn = 4;
            this.gpEdit.BorderOut = 4;
            this.gpEdit.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.gpEdit.Closed = true;
            this.gpEdit.ColorBorder = System.Drawing.SystemColors.Control;
            this.gpEdit.ColorCaption = System.Drawing.Color.White;
            this.gpEdit.ColorFrame = System.Drawing.Color.FromArgb(146, 172, 200);
            this.gpEdit.Controls.Add(this.rbRemoveCenter);
            this.gpEdit.Controls.Add(this.rbMoveCenter);
            this.gpEdit.Controls.Add(this.rbAddCenter);
            this.gpEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gpEdit.Location = new System.Drawing.Point(3, 4);
            this.gpEdit.Name = "gpEdit";
            this.gpEdit.OpenedHeight = 130;
            this.gpEdit.Padding = new System.Windows.Forms.Padding(10, 20, 30, 40);
            this.gpEdit.Size = new System.Drawing.Size(262, 35);
            this.gpEdit.TabIndex = 10;
            this.gpEdit.TabText = "Středy";
            // 
            // rbRemoveCenter
            // 
            this.rbRemoveCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rbRemoveCenter.Autocheck = true;
            this.rbRemoveCenter.ButtonText = "Odebrat střed";
            this.rbRemoveCenter.Checked = false;
            this.rbRemoveCenter.Image = ((System.Drawing.Image)(resources.GetObject("rbRemoveCenter.Image")));
            this.rbRemoveCenter.Location = new System.Drawing.Point(14, 90);
            this.rbRemoveCenter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbRemoveCenter.Name = "rbRemoveCenter";
            this.rbRemoveCenter.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbRemoveCenter.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.rbRemoveCenter.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.rbRemoveCenter.Size = new System.Drawing.Size(236, 22);
            this.rbRemoveCenter.TabIndex = 8;
            this.rbRemoveCenter.Click += new System.EventHandler(this.OnRemoveCenterClick);
            // 
            // rbMoveCenter
            // 
            this.rbMoveCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rbMoveCenter.Autocheck = true;
            this.rbMoveCenter.ButtonText = "Posunout střed";
            this.rbMoveCenter.Checked = false;
            this.rbMoveCenter.Image = ((System.Drawing.Image)(resources.GetObject("rbMoveCenter.Image")));
            this.rbMoveCenter.Location = new System.Drawing.Point(14, 66);
            this.rbMoveCenter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbMoveCenter.Name = "rbMoveCenter";
            this.rbMoveCenter.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbMoveCenter.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.rbMoveCenter.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.rbMoveCenter.Size = new System.Drawing.Size(236, 22);
            this.rbMoveCenter.TabIndex = 8;
            this.rbMoveCenter.Click += new System.EventHandler(this.OnMoveCenterClick);
            // 
            // rbAddCenter
            // 
            this.rbAddCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rbAddCenter.Autocheck = true;
            this.rbAddCenter.ButtonText = "Přidat střed";
            this.rbAddCenter.Checked = false;
            this.rbAddCenter.Image = ((System.Drawing.Image)(resources.GetObject("rbAddCenter.Image")));
            this.rbAddCenter.Location = new System.Drawing.Point(14, 42);
            this.rbAddCenter.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbAddCenter.Name = "rbAddCenter";
            this.rbAddCenter.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rbAddCenter.SelColor = System.Drawing.Color.FromArgb(146, 172, 200);
            this.rbAddCenter.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.rbAddCenter.Size = new System.Drawing.Size(236, 22);
            this.rbAddCenter.TabIndex = 8;
            this.rbAddCenter.Click += new System.EventHandler(this.OnAddCenterClick);
            // 
            // sfd
            // 
            this.sfd.DefaultExt = "jpg";
            this.sfd.Filter = "JPEG files (*.jpg)|*.jpg";
            // 
            // toolStrip
            // 
            this.toolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_Btn_OK,
            this.m_Btn_Cancel,
            this.toolStripSeparator1,
            this.btnScan,
            this.btnOpenImage,
            this.toolStripSeparator2,
            this.btnChoiseScanner,
            this.m_Btn_EditSetup,
            this.checkSpeed,
            this.toolStripSeparator3,
            this.btnSaveImage});
            this.toolStrip.Location = new System.Drawing.Point(10, 10);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(934, 25);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip";
            // 
            // m_Btn_OK
            // 
            this.m_Btn_OK.AutoToolTip = false;
            this.m_Btn_OK.Image = ((System.Drawing.Image)(resources.GetObject("m_Btn_OK.Image")));
            this.m_Btn_OK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_Btn_OK.Name = "m_Btn_OK";
            this.m_Btn_OK.Size = new System.Drawing.Size(76, 22);
            this.m_Btn_OK.Text = "Potvrdit";
            this.m_Btn_OK.Click += new System.EventHandler(this.m_Btn_OK_Click);
            // 
            // m_Btn_Cancel
            // 
            this.m_Btn_Cancel.AutoToolTip = false;
            this.m_Btn_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("m_Btn_Cancel.Image")));
            this.m_Btn_Cancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_Btn_Cancel.Name = "m_Btn_Cancel";
            this.m_Btn_Cancel.Size = new System.Drawing.Size(53, 22);
            this.m_Btn_Cancel.Text = "Storno";
            this.m_Btn_Cancel.Click += new System.EventHandler(this.m_Btn_Cancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnScan
            // 
            this.btnScan.AutoToolTip = false;
            this.btnScan.Image = ((System.Drawing.Image)(resources.GetObject("btnScan.Image")));
            this.btnScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(85, 22);
            this.btnScan.Text = "Skenovat";
            this.btnScan.Click += new System.EventHandler(this.OnLoadFromScanner);
            // 
            // btnOpenImage
            // 
            this.btnOpenImage.AutoToolTip = false;
            this.btnOpenImage.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenImage.Image")));
            this.btnOpenImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenImage.Name = "btnOpenImage";
            this.btnOpenImage.Size = new System.Drawing.Size(114, 22);
            this.btnOpenImage.Text = "Otevřít soubor";
            this.btnOpenImage.Click += new System.EventHandler(this.OnOpenImage);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnChoiseScanner
            // 
            this.btnChoiseScanner.AutoToolTip = false;
            this.btnChoiseScanner.Image = ((System.Drawing.Image)(resources.GetObject("btnChoiseScanner.Image")));
            this.btnChoiseScanner.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChoiseScanner.Name = "btnChoiseScanner";
            this.btnChoiseScanner.Size = new System.Drawing.Size(100, 22);
            this.btnChoiseScanner.Text = "Vybrat skener";
            this.btnChoiseScanner.Click += new System.EventHandler(this.OnChoiseScanner);
            // 
            // m_Btn_EditSetup
            // 
            this.m_Btn_EditSetup.Image = ((System.Drawing.Image)(resources.GetObject("m_Btn_EditSetup.Image")));
            this.m_Btn_EditSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_Btn_EditSetup.Name = "m_Btn_EditSetup";
            this.m_Btn_EditSetup.Size = new System.Drawing.Size(105, 22);
            this.m_Btn_EditSetup.Text = "Nastavení";
            this.m_Btn_EditSetup.Click += new System.EventHandler(this.m_Btn_EditSetup_Click);
            // 
            // checkSpeed
            // 
            this.checkSpeed.CheckOnClick = true;
            this.checkSpeed.Image = ((System.Drawing.Image)(resources.GetObject("checkSpeed.Image")));
            this.checkSpeed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.checkSpeed.Name = "checkSpeed";
            this.checkSpeed.Size = new System.Drawing.Size(114, 22);
            this.checkSpeed.Text = "Velký kotouček";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSaveImage
            // 
            this.btnSaveImage.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveImage.Image")));
            this.btnSaveImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveImage.Name = "btnSaveImage";
            this.btnSaveImage.Size = new System.Drawing.Size(94, 22);
            this.btnSaveImage.Text = "Uložit obrázek";
            this.btnSaveImage.Click += new System.EventHandler(this.OnSaveImage);
            // 
            // frmScanPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(954, 776);
            this.Controls.Add(this.panelView);
            this.Controls.Add(this.panelEdit);
            this.Controls.Add(this.toolStrip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmScanPreview";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Náhled skenu";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmScanPreview_FormClosed);
            this.Shown += new System.EventHandler(this.frmScanPreview_Load);
            this.panelView.ResumeLayout(false);
            this.panelEdit.ResumeLayout(false);
            this.gpFiles.ResumeLayout(false);
            this.gpFiles.PerformLayout();
            this.gpImage.ResumeLayout(false);
            this.gpImage.PerformLayout();
            this.gpDates.ResumeLayout(false);
            this.gpEdit.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Panel panelView;
        private lornerex.Libs.Ctrls.bb2DScreen view;
        private System.Windows.Forms.Panel panelEdit;
        private lornerex.Libs.Ctrls.bbGroupPanel gpFiles;
        private System.Windows.Forms.CheckBox checkAutoRemove;
        private System.Windows.Forms.ListBox lstFiles;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton btnRemoveScan;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton btnSaveScanSource;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton btnUploadScan;
        private System.Windows.Forms.TextBox etFile;
        private System.Windows.Forms.Label lblFile;
        private lornerex.Libs.Ctrls.bbGroupPanel gpImage;
        private System.Windows.Forms.Label lblBrightness;
        private System.Windows.Forms.Label lblContrast;
        private System.Windows.Forms.HScrollBar trbBrightness;
        private System.Windows.Forms.HScrollBar trbContrast;
        private lornerex.Libs.Ctrls.bbGroupPanel gpDates;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton btnClearAll;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton btnSetAll;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton rbSetDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton sortBottomUp;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton sortRightToLeft;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton sortTopDown;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton sortLeftToRight;
        private lornerex.Libs.Ctrls.bbGroupPanel gpEdit;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton rbRemoveCenter;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton rbMoveCenter;
        private lornerex.Libs.Ctrls.bbGroupPanelImageButton rbAddCenter;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton m_Btn_OK;
        private System.Windows.Forms.ToolStripButton m_Btn_Cancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnScan;
        private System.Windows.Forms.ToolStripButton btnOpenImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnChoiseScanner;
        private System.Windows.Forms.ToolStripButton m_Btn_EditSetup;
        private System.Windows.Forms.ToolStripButton checkSpeed;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnSaveImage;
    }
}
