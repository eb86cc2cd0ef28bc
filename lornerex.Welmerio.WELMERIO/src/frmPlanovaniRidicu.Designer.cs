namespace lornerex.Welmerio.WELMERIO
{
    partial class frmPlanovaniRidicu
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlanovaniRidicu));
            lornerex.Welmerio.Data.bbDataIV dataIV1 = new lornerex.Welmerio.Data.bbDataIV();
            this.leftStrip = new lornerex.Libs.FastII.FastIILeftTabs();
            this.panReports = new lornerex.Libs.FastII.FastIITabsPanel();
            this.panReports_List = new lornerex.Libs.FastII.FastIITabsPanel();
            this.reportsList = new lornerex.Welmerio.WELMERIO.Ctrls.frmReportsList();
            this.topToolStrip = new System.Windows.Forms.ToolStrip();
            this.butAccept = new System.Windows.Forms.ToolStripButton();
            this.butCancel = new System.Windows.Forms.ToolStripButton();
            this.sepSearch = new System.Windows.Forms.ToolStripSeparator();
            this.toolGrf = new System.Windows.Forms.ToolStripButton();
            this.sepSettings = new System.Windows.Forms.ToolStripSeparator();
            this.WI = new System.Windows.Forms.ToolStripSeparator();
            this.butRidiciVozidla = new System.Windows.Forms.ToolStripSplitButton();
            this.butLoadKarty = new System.Windows.Forms.ToolStripMenuItem();
            this.butKarty = new System.Windows.Forms.ToolStripSeparator();
            this.butNewDriver = new System.Windows.Forms.ToolStripMenuItem();
            this.butNewVehicle = new System.Windows.Forms.ToolStripMenuItem();
            this.x4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.butRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.butNormy = new System.Windows.Forms.ToolStripSplitButton();
            this.normsMenu_Restrict = new System.Windows.Forms.ToolStripMenuItem();
            this.normsMenu_Extend = new System.Windows.Forms.ToolStripMenuItem();
            this.normsMenu_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.sepFilters = new System.Windows.Forms.ToolStripSeparator();
            this.compatibleFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compatibleFiltersEmptyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normsMenuAetrFix = new System.Windows.Forms.ToolStripSplitButton();
            this.normsMenu_AetrFixAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.normsMenu_AetrFixRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.normsReports = new System.Windows.Forms.ToolStripSplitButton();
            this.normsReports_Doklad = new System.Windows.Forms.ToolStripMenuItem();
            this.x1 = new System.Windows.Forms.ToolStripSeparator();
            this.normsMenuAetrMsg = new System.Windows.Forms.ToolStripSplitButton();
            this.normsMenu_AetrMsgAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.normsMenu_AetrMsgRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.x2 = new System.Windows.Forms.ToolStripSeparator();
            this.normsMenu_ExportTesty = new System.Windows.Forms.ToolStripMenuItem();
            this.normsMenu_ExportZDA = new System.Windows.Forms.ToolStripMenuItem();
            this.normsTGMenu_Replace = new System.Windows.Forms.ToolStripMenuItem();
            this.dataScreen = new lornerex.Welmerio.Design.DataIV.DataIVScreen();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolGrfMore = new System.Windows.Forms.ToolStripDropDownButton();
            this.zachovatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.intervalUchovatNastavenýIntervalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panReports.SuspendLayout();
            this.panReports_List.SuspendLayout();
            this.topToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftStrip.CommonPanel
            // 
            this.leftStrip.CommonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftStrip.CommonPanel.Location = new System.Drawing.Point(0, 96);
            this.leftStrip.CommonPanel.Name = "CommonPanel";
            this.leftStrip.CommonPanel.Padding = new System.Windows.Forms.Padding(8);
            this.leftStrip.CommonPanel.Size = new System.Drawing.Size(48, 511);
            this.leftStrip.CommonPanel.TabIndex = 0;
            this.leftStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftStrip.Location = new System.Drawing.Point(10, 43);
            this.leftStrip.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.leftStrip.Name = "leftStrip";
            this.leftStrip.Panels.Add(this.panReports);
            this.leftStrip.Panels.Add(this.panReports_List);
            this.leftStrip.Size = new System.Drawing.Size(1095, 607);
            this.leftStrip.TabIndex = 11;
            this.leftStrip.TabsWidth = 48;
            // 
            // panReports
            // 
            this.panReports.BackColor = System.Drawing.SystemColors.Window;
            this.panReports.Caption = "";
            this.panReports.Controls.Add(this.dataScreen);
            this.panReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panReports.FastLayout = false;
            this.panReports.Hidden = false;
            this.panReports.Image = ((System.Drawing.Image)(resources.GetObject("panReports.Image")));
            this.panReports.Location = new System.Drawing.Point(0, 0);
            this.panReports.Name = "panReports";
            this.panReports.Padding = new System.Windows.Forms.Padding(10);
            this.panReports.Size = new System.Drawing.Size(1017, 577);
            this.panReports.TabIndex = 0;
            this.panReports.UpdateParentWindowClientHeight = false;
            // 
            // panReports_List
            // 
            this.panReports_List.BackColor = System.Drawing.SystemColors.Window;
            this.panReports_List.Caption = "";
            this.panReports_List.Controls.Add(this.reportsList);
            this.panReports_List.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panReports_List.FastLayout = false;
            this.panReports_List.Hidden = false;
            this.panReports_List.Image = ((System.Drawing.Image)(resources.GetObject("panReports_List.Image")));
            this.panReports_List.Location = new System.Drawing.Point(0, 0);
            this.panReports_List.Name = "panReports_List";
            this.panReports_List.Padding = new System.Windows.Forms.Padding(10);
            this.panReports_List.Size = new System.Drawing.Size(1017, 577);
            this.panReports_List.TabIndex = 1;
            this.panReports_List.UpdateParentWindowClientHeight = false;
            // 
            // reportsList
            // 
            this.reportsList.AutoSaveConfig = true;
            this.reportsList.BackColor = System.Drawing.SystemColors.Window;
            this.reportsList.ConfigString = "";
            this.reportsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportsList.EnableConfigure = true;
            this.reportsList.Location = new System.Drawing.Point(10, 10);
            this.reportsList.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.reportsList.Name = "wo";
            this.reportsList.ReportsGroupName = "REPORT_BYDLICI";
            this.reportsList.ShowGroups = true;
            this.reportsList.ShowReportOnClick = true;
            this.reportsList.Size = new System.Drawing.Size(997, 557);
            this.reportsList.TabIndex = 0;
            this.reportsList.OnUpdateReportParams += new lornerex.Welmerio.WELMERIO.Ctrls.frmReportsList.UpdateReportParamsDelegate(this.reportsList_OnUpdateReportParams);
            // 
            // topToolStrip
            // 
            this.topToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butAccept,
            this.butCancel,
            this.sepSearch,
            this.toolGrf,
            this.sepSettings,
            this.toolGrfMore,
            this.WI,
            this.butRidiciVozidla,
            this.butNormy,
            this.normsMenuAetrMsg,
            this.normsMenuAetrFix,
            this.normsReports});
            this.topToolStrip.Location = new System.Drawing.Point(10, 10);
            this.topToolStrip.Name = "topToolStrip";
            this.topToolStrip.Size = new System.Drawing.Size(1095, 25);
            this.topToolStrip.TabIndex = 8;
            // 
            // butAccept
            // 
            this.butAccept.AutoToolTip = false;
            this.butAccept.Image = ((System.Drawing.Image)(resources.GetObject("butAccept.Image")));
            this.butAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butAccept.Name = "butAccept";
            this.butAccept.Size = new System.Drawing.Size(87, 22);
            this.butAccept.Text = "POUŽIT";
            this.butAccept.Click += new System.EventHandler(this.butAccept_Click);
            // 
            // butCancel
            // 
            this.butCancel.AutoToolTip = false;
            this.butCancel.Image = ((System.Drawing.Image)(resources.GetObject("butCancel.Image")));
            this.butCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(57, 22);
            this.butCancel.Text = "ZRUŠIT";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // sepSearch
            // 
            this.sepSearch.Name = "sepSearch";
            this.sepSearch.Size = new System.Drawing.Size(6, 25);
            // 
            // toolGrf
            // 
            this.toolGrf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolGrf.Image = ((System.Drawing.Image)(resources.GetObject("toolGrf.Image")));
            this.toolGrf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolGrf.Name = "toolGrf";
            this.toolGrf.Size = new System.Drawing.Size(106, 22);
            this.toolGrf.Text = "___ ___ ___";
            this.toolGrf.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.toolGrf.Click += new System.EventHandler(this.btnIntervalOpen_Click);
            // 
            // WI
            // 
            this.WI.Name = "WI";
            this.WI.Size = new System.Drawing.Size(6, 25);
            // 
            // butRidiciVozidla
            // 
            this.butRidiciVozidla.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butLoadKarty,
            this.butKarty,
            this.butNewDriver,
            this.butNewVehicle,
            this.x4,
            this.btnRemove,
            this.butRemoveAll});
            this.butRidiciVozidla.Image = ((System.Drawing.Image)(resources.GetObject("butRidiciVozidla.Image")));
            this.butRidiciVozidla.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butRidiciVozidla.Name = "butRidiciVozidla";
            this.butRidiciVozidla.Size = new System.Drawing.Size(117, 22);
            this.butRidiciVozidla.Text = "ŘIDIČE VOZIDLA";
            // 
            // butLoadKarty
            // 
            this.butLoadKarty.Image = ((System.Drawing.Image)(resources.GetObject("butLoadKarty.Image")));
            this.butLoadKarty.Name = "butLoadKarty";
            this.butLoadKarty.Size = new System.Drawing.Size(206, 22);
            this.butLoadKarty.Text = "..  Načíst z karty";
            this.butLoadKarty.Click += new System.EventHandler(this.butLoad_Click);
            // 
            // butKarty
            // 
            this.butKarty.Name = "butKarty";
            this.butKarty.Size = new System.Drawing.Size(203, 6);
            // 
            // butNewDriver
            // 
            this.butNewDriver.Image = ((System.Drawing.Image)(resources.GetObject("butNewDriver.Image")));
            this.butNewDriver.Name = "butNewDriver";
            this.butNewDriver.Size = new System.Drawing.Size(206, 22);
            this.butNewDriver.Text = "+ Přidat řidiče";
            this.butNewDriver.Click += new System.EventHandler(this.butNewDriver_Click);
            // 
            // butNewVehicle
            // 
            this.butNewVehicle.Image = ((System.Drawing.Image)(resources.GetObject("butNewVehicle.Image")));
            this.butNewVehicle.Name = "butNewVehicle";
            this.butNewVehicle.Size = new System.Drawing.Size(206, 22);
            this.butNewVehicle.Text = "+ Přidat vozidlo";
            this.butNewVehicle.Click += new System.EventHandler(this.butNewVehicle_Click);
            // 
            // x4
            // 
            this.x4.Name = "x4";
            this.x4.Size = new System.Drawing.Size(203, 6);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(206, 22);
            this.btnRemove.Text = "Odstranit";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // butRemoveAll
            // 
            this.butRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("butRemoveAll.Image")));
            this.butRemoveAll.Name = "butRemoveAll";
            this.butRemoveAll.Size = new System.Drawing.Size(206, 22);
            this.butRemoveAll.Text = "Odstranit vše";
            this.butRemoveAll.Click += new System.EventHandler(this.butRemoveAll_Click);
            // 
            // butNormy
            // 
            this.butNormy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normsMenu_Restrict,
            this.normsMenu_Extend,
            this.x1,
            this.normsMenu_ExportZDA,
            this.normsMenu_Clear,
            this.sepFilters,
            this.compatibleFiltersToolStripMenuItem});
            this.butNormy.Image = ((System.Drawing.Image)(resources.GetObject("butNormy.Image")));
            this.butNormy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butNormy.Name = "butNormy";
            this.butNormy.Size = new System.Drawing.Size(141, 22);
            this.butNormy.Text = "NORMY";
            // 
            // normsMenu_Restrict
            // 
            this.normsMenu_Restrict.Image = ((System.Drawing.Image)(resources.GetObject("normsMenu_Restrict.Image")));
            this.normsMenu_Restrict.Name = "normsMenu_Restrict";
            this.normsMenu_Restrict.Size = new System.Drawing.Size(323, 22);
            this.normsMenu_Restrict.Text = "Omezení";
            this.normsMenu_Restrict.Click += new System.EventHandler(this.norms_RestrictClick);
            // 
            // normsMenu_Extend
            // 
            this.normsMenu_Extend.Image = ((System.Drawing.Image)(resources.GetObject("normsMenu_Extend.Image")));
            this.normsMenu_Extend.Name = "normsMenu_Extend";
            this.normsMenu_Extend.Size = new System.Drawing.Size(323, 22);
            this.normsMenu_Extend.Text = "Prodloužení";
            this.normsMenu_Extend.Click += new System.EventHandler(this.norms_ExtendClick);
            // 
            // normsMenu_Clear
            // 
            this.normsMenu_Clear.Image = ((System.Drawing.Image)(resources.GetObject("normsMenu_Clear.Image")));
            this.normsMenu_Clear.Name = "normsMenu_Clear";
            this.normsMenu_Clear.Size = new System.Drawing.Size(323, 22);
            this.normsMenu_Clear.Text = "Odstranit";
            this.normsMenu_Clear.Click += new System.EventHandler(this.norms_ClearClick);
            // 
            // sepFilters
            // 
            this.sepFilters.Name = "sepFilters";
            this.sepFilters.Size = new System.Drawing.Size(320, 6);
            // 
            // compatibleFiltersToolStripMenuItem
            // 
            this.compatibleFiltersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.compatibleFiltersEmptyMenuItem});
            this.compatibleFiltersToolStripMenuItem.Name = "compatibleFiltersToolStripMenuItem";
            this.compatibleFiltersToolStripMenuItem.Size = new System.Drawing.Size(323, 22);
            this.compatibleFiltersToolStripMenuItem.Text = "Brát v úvahu filtr ...";
            // 
            // compatibleFiltersEmptyMenuItem
            // 
            this.compatibleFiltersEmptyMenuItem.Name = "compatibleFiltersEmptyMenuItem";
            this.compatibleFiltersEmptyMenuItem.Size = new System.Drawing.Size(83, 22);
            this.compatibleFiltersEmptyMenuItem.Text = "...";
            // 
            // normsMenuAetrFix
            // 
            this.normsMenuAetrFix.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normsMenu_AetrFixAdd,
            this.normsMenu_AetrFixRemove,
            this.x2,
            this.normsMenu_ExportTesty});
            this.normsMenuAetrFix.Image = ((System.Drawing.Image)(resources.GetObject("normsMenuAetrFix.Image")));
            this.normsMenuAetrFix.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.normsMenuAetrFix.Name = "normsMenuAetrFix";
            this.normsMenuAetrFix.Size = new System.Drawing.Size(148, 22);
            this.normsMenuAetrFix.Text = "AETR - OPRAVA";
            // 
            // normsMenu_AetrFixAdd
            // 
            this.normsMenu_AetrFixAdd.Image = ((System.Drawing.Image)(resources.GetObject("normsMenu_AetrFixAdd.Image")));
            this.normsMenu_AetrFixAdd.Name = "normsMenu_AetrFixAdd";
            this.normsMenu_AetrFixAdd.Size = new System.Drawing.Size(292, 22);
            this.normsMenu_AetrFixAdd.Text = "+ Přidat opravu";
            this.normsMenu_AetrFixAdd.Click += new System.EventHandler(this.Aetr_AddClick);
            // 
            // normsMenu_AetrFixRemove
            // 
            this.normsMenu_AetrFixRemove.Image = ((System.Drawing.Image)(resources.GetObject("normsMenu_AetrFixRemove.Image")));
            this.normsMenu_AetrFixRemove.Name = "normsMenu_AetrFixRemove";
            this.normsMenu_AetrFixRemove.Size = new System.Drawing.Size(292, 22);
            this.normsMenu_AetrFixRemove.Text = "- Odebrat opravu";
            this.normsMenu_AetrFixRemove.Click += new System.EventHandler(this.Aetr_RemoveClick);
            // 
            // normsReports
            // 
            this.normsReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normsTGMenu_Replace,
            this.normsReports_Doklad});
            this.normsReports.Image = ((System.Drawing.Image)(resources.GetObject("normsReports.Image")));
            this.normsReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.normsReports.Name = "normsReports";
            this.normsReports.Size = new System.Drawing.Size(82, 22);
            this.normsReports.Text = "VÝPISY";
            // 
            // normsReports_Doklad
            // 
            this.normsReports_Doklad.Image = ((System.Drawing.Image)(resources.GetObject("normsReports_Doklad.Image")));
            this.normsReports_Doklad.Name = "normsReports_Doklad";
            this.normsReports_Doklad.Size = new System.Drawing.Size(243, 22);
            this.normsReports_Doklad.Text = "Doklad z kontroly";
            this.normsReports_Doklad.Click += new System.EventHandler(this.Aetr_ReportClick);
            // 
            // x1
            // 
            this.x1.Name = "x1";
            this.x1.Size = new System.Drawing.Size(320, 6);
            // 
            // normsMenuAetrMsg
            // 
            this.normsMenuAetrMsg.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normsMenu_AetrMsgAdd,
            this.normsMenu_AetrMsgRemove});
            this.normsMenuAetrMsg.Image = ((System.Drawing.Image)(resources.GetObject("normsMenuAetrMsg.Image")));
            this.normsMenuAetrMsg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.normsMenuAetrMsg.Name = "normsMenuAetrMsg";
            this.normsMenuAetrMsg.Size = new System.Drawing.Size(85, 22);
            this.normsMenuAetrMsg.Text = "DOPLNIT";
            // 
            // normsMenu_AetrMsgAdd
            // 
            this.normsMenu_AetrMsgAdd.Image = ((System.Drawing.Image)(resources.GetObject("normsMenu_AetrMsgAdd.Image")));
            this.normsMenu_AetrMsgAdd.Name = "normsMenu_AetrMsgAdd";
            this.normsMenu_AetrMsgAdd.Size = new System.Drawing.Size(172, 22);
            this.normsMenu_AetrMsgAdd.Text = "+ Přidat záznam";
            this.normsMenu_AetrMsgAdd.Click += new System.EventHandler(this.Msg_AddClick);
            // 
            // normsMenu_AetrMsgRemove
            // 
            this.normsMenu_AetrMsgRemove.Image = ((System.Drawing.Image)(resources.GetObject("normsMenu_AetrMsgRemove.Image")));
            this.normsMenu_AetrMsgRemove.Name = "normsMenu_AetrMsgRemove";
            this.normsMenu_AetrMsgRemove.Size = new System.Drawing.Size(172, 22);
            this.normsMenu_AetrMsgRemove.Text = "- Odebrat záznam";
            this.normsMenu_AetrMsgRemove.Click += new System.EventHandler(this.Msg_RemoveClick);
            // 
            // x2
            // 
            this.x2.Name = "x2";
            this.x2.Size = new System.Drawing.Size(289, 6);
            // 
            // normsMenu_ExportTesty
            // 
            this.normsMenu_ExportTesty.Name = "normsMenu_ExportTesty";
            this.normsMenu_ExportTesty.Size = new System.Drawing.Size(292, 22);
            this.normsMenu_ExportTesty.Text = "Exportovat testy do karty...";
            this.normsMenu_ExportTesty.Click += new System.EventHandler(this.norms_ExportTestyClick);
            // 
            // normsMenu_ExportZDA
            // 
            this.normsMenu_ExportZDA.Image = ((System.Drawing.Image)(resources.GetObject("normsMenu_ExportZDA.Image")));
            this.normsMenu_ExportZDA.Name = "normsMenu_ExportZDA";
            this.normsMenu_ExportZDA.Size = new System.Drawing.Size(323, 22);
            this.normsMenu_ExportZDA.Text = "Ruční editace ZDA";
            this.normsMenu_ExportZDA.Click += new System.EventHandler(this.norms_ExportZDAClick);
            // 
            // normsTGMenu_Replace
            // 
            this.normsTGMenu_Replace.Image = ((System.Drawing.Image)(resources.GetObject("normsTGMenu_Replace.Image")));
            this.normsTGMenu_Replace.Name = "normsTGMenu_Replace";
            this.normsTGMenu_Replace.Size = new System.Drawing.Size(243, 22);
            this.normsTGMenu_Replace.Text = "Rychlý editor doby práce";
            this.normsTGMenu_Replace.Click += new System.EventHandler(this.Aetr_ReplaceClick);
            // 
            // dataScreen
            // 
            this.dataScreen.BackColor = System.Drawing.SystemColors.Window;
            this.dataScreen.Data = dataIV1;
            this.dataScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataScreen.Location = new System.Drawing.Point(10, 10);
            this.dataScreen.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.dataScreen.Name = "wc";
            this.dataScreen.Size = new System.Drawing.Size(997, 557);
            this.dataScreen.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(10, 35);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.panel2.Size = new System.Drawing.Size(1095, 8);
            this.panel2.TabIndex = 9;
            // 
            // toolGrfMore
            // 
            this.toolGrfMore.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zachovatToolStripMenuItem,
            this.intervalUchovatNastavenýIntervalMenuItem});
            this.toolGrfMore.Image = ((System.Drawing.Image)(resources.GetObject("toolGrfMore.Image")));
            this.toolGrfMore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolGrfMore.Name = "toolGrfMore";
            this.toolGrfMore.Size = new System.Drawing.Size(88, 22);
            this.toolGrfMore.Text = "NASTAVENÍ";
            this.toolGrfMore.ToolTipText = "NASTAVENÍ";
            // 
            // zachovatToolStripMenuItem
            // 
            this.zachovatToolStripMenuItem.CheckOnClick = true;
            this.zachovatToolStripMenuItem.Name = "zachovatToolStripMenuItem";
            this.zachovatToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            this.zachovatToolStripMenuItem.Text = "ŘIDIČE/VOZIDLA - ucho&vat při výstupu";
            // 
            // intervalUchovatNastavenýIntervalMenuItem
            // 
            this.intervalUchovatNastavenýIntervalMenuItem.CheckOnClick = true;
            this.intervalUchovatNastavenýIntervalMenuItem.Name = "intervalUchovatNastavenýIntervalMenuItem";
            this.intervalUchovatNastavenýIntervalMenuItem.Size = new System.Drawing.Size(256, 22);
            this.intervalUchovatNastavenýIntervalMenuItem.Text = "INTERVAL - uchovat nastavený interval";
            // 
            // sepSettings
            // 
            this.sepSettings.Name = "sepSettings";
            this.sepSettings.Size = new System.Drawing.Size(6, 25);
            // 
            // frmPlanovaniRidicu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1115, 660);
            this.Controls.Add(this.leftStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.topToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPlanovaniRidicu";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WELMERIO - Srovnání aktivit řidičů";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panReports.ResumeLayout(false);
            this.panReports_List.ResumeLayout(false);
            this.topToolStrip.ResumeLayout(false);
            this.topToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private lornerex.Libs.FastII.FastIILeftTabs leftStrip;
        private lornerex.Libs.FastII.FastIITabsPanel panReports;
        private lornerex.Welmerio.Design.DataIV.DataIVScreen dataScreen;
        private System.Windows.Forms.ToolStrip topToolStrip;
        public System.Windows.Forms.ToolStripButton butAccept;
        public System.Windows.Forms.ToolStripButton butCancel;
        public System.Windows.Forms.ToolStripSeparator sepSearch;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripSeparator WI;
        private System.Windows.Forms.ToolStripButton toolGrf;
        private System.Windows.Forms.ToolStripSplitButton butRidiciVozidla;
        private System.Windows.Forms.ToolStripMenuItem butNewDriver;
        private System.Windows.Forms.ToolStripMenuItem butNewVehicle;
        private System.Windows.Forms.ToolStripSeparator x4;
        private System.Windows.Forms.ToolStripMenuItem btnRemove;
        private System.Windows.Forms.ToolStripSplitButton butNormy;
        private System.Windows.Forms.ToolStripMenuItem normsMenu_Extend;
        private System.Windows.Forms.ToolStripSeparator butKarty;
        private System.Windows.Forms.ToolStripMenuItem butLoadKarty;
        private lornerex.Libs.FastII.FastIITabsPanel panReports_List;
        private lornerex.Welmerio.WELMERIO.Ctrls.frmReportsList reportsList;
        private System.Windows.Forms.ToolStripSplitButton normsMenuAetrFix;
        private System.Windows.Forms.ToolStripMenuItem normsMenu_AetrFixRemove;
        private System.Windows.Forms.ToolStripMenuItem normsMenu_AetrFixAdd;
        private System.Windows.Forms.ToolStripMenuItem normsMenu_Restrict;
        private System.Windows.Forms.ToolStripMenuItem normsMenu_Clear;
        private System.Windows.Forms.ToolStripSplitButton normsReports;
        private System.Windows.Forms.ToolStripMenuItem normsReports_Doklad;
        private System.Windows.Forms.ToolStripSplitButton normsMenuAetrMsg;
        private System.Windows.Forms.ToolStripMenuItem normsMenu_AetrMsgAdd;
        private System.Windows.Forms.ToolStripMenuItem normsMenu_AetrMsgRemove;
        private System.Windows.Forms.ToolStripSeparator x2;
        private System.Windows.Forms.ToolStripMenuItem normsMenu_ExportTesty;
        private System.Windows.Forms.ToolStripMenuItem normsTGMenu_Replace;
        private System.Windows.Forms.ToolStripMenuItem normsMenu_ExportZDA;
        private System.Windows.Forms.ToolStripMenuItem butRemoveAll;
        private System.Windows.Forms.ToolStripSeparator x1;
        private System.Windows.Forms.ToolStripSeparator sepFilters;
        private System.Windows.Forms.ToolStripDropDownButton toolGrfMore;
        private System.Windows.Forms.ToolStripMenuItem zachovatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem intervalUchovatNastavenýIntervalMenuItem;
        private System.Windows.Forms.ToolStripSeparator sepSettings;
        private System.Windows.Forms.ToolStripMenuItem compatibleFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compatibleFiltersEmptyMenuItem;
    }
}
