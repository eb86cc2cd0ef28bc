using System.Drawing;
using System.Windows.Forms;
using lornerex.Welmerio.WELMERIO.Ctrls;
using lornerex.Welmerio.UI.WinForms;
using lornerex.Welmerio.UI.WinForms.DBR;
using lornerex.Welmerio.UI.WinForms.Reports;

namespace WELMERIO.NET
{
    partial class frmMainII
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainII));
            this.panMenuBorder = new Panel();
            this.tabAdministration = new UiImageButton();
            this.tabImport = new UiImageButton();
            this.tabDBRII = new UiImageButton();
            this.tabPrintII = new UiImageButton();
            this.tabEvents = new UiImageButton();
            this.tabWorkspace = new UiImageButton();
            this.uiAdvertise = new UiAdvertise();
            this.panWorkBorder = new Panel();
            this.panWork = new Panel();
            this.panAdministration = new UiFlowPanel();
            this.uiFlowCaption4 = new UiFlowCaption();
            this.butUsers = new UiImageButton();
            this.butGroups = new UiImageButton();
            this.butDepartments = new UiImageButton();
            this.butAdminRights = new UiImageButton();
            this.butChangePassword = new UiImageButton();
            this.uiFlowCaption5 = new UiFlowCaption();
            this.butSetup = new UiImageButton();
            this.butEvents = new UiImageButton();
            this.butTachoChart = new UiImageButton();
            this.butEvaluationTest = new UiImageButton();
            this.butDBExport = new UiImageButton();
            this.butLocalize = new UiImageButton();
            this.uiFlowCaption6 = new UiFlowCaption();
            this.butLicense = new UiImageButton();
            this.panWorkspace = new UiFlowPanel();
            this.uiFlowCaption1 = new UiFlowCaption();
            this.butDataLoading = new UiImageButton();
            this.butBulkImport = new UiImageButton();
            this.butScanImages = new UiImageButton();
            this.butManualInput = new UiImageButton();
            this.uiFlowCaption2 = new UiFlowCaption();
            this.butDocuments = new UiImageButton();
            this.butDrivers = new UiImageButton();
            this.butVehicles = new UiImageButton();
            this.butCompanies = new UiImageButton();
            this.butHolidays = new UiImageButton();
            this.uiFlowCaption3 = new UiFlowCaption();
            this.butEvaluation = new UiImageButton();
            this.butCardAndVehicleDownloads = new UiImageButton();
            this.butDataExport = new UiImageButton();
            this.butHelp = new UiImageButton();
            this.panPrintII = new ctrlReportsList();
            this.panDBRII = new ctrlDBR();
            this.panImport = new Panel();
            this.wdImports = new wdImports();
            this.panEvents = new Panel();
            this.ctrlEvents = new wdMessages();
            this.panStatus = new Panel();
            this.noloc_labInfo = new Label();
            this.noloc_labUpdateVersion = new LinkLabel();
            this.openFileTimer = new System.Windows.Forms.Timer(this.components);
            this.panMenuBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiAdvertise)).BeginInit();
            this.panWorkBorder.SuspendLayout();
            this.panWork.SuspendLayout();
            this.panAdministration.SuspendLayout();
            this.panWorkspace.SuspendLayout();
            this.panImport.SuspendLayout();
            this.panEvents.SuspendLayout();
            this.panStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMenuBorder
            // 
            this.panMenuBorder.BackColor = Color.OliveDrab;
            this.panMenuBorder.Controls.Add(this.tabAdministration);
            this.panMenuBorder.Controls.Add(this.tabImport);
            this.panMenuBorder.Controls.Add(this.tabDBRII);
            this.panMenuBorder.Controls.Add(this.tabPrintII);
            this.panMenuBorder.Controls.Add(this.tabEvents);
            this.panMenuBorder.Controls.Add(this.tabWorkspace);
            this.panMenuBorder.Controls.Add(this.uiAdvertise);
            this.panMenuBorder.Dock = DockStyle.Left;
            this.panMenuBorder.Location = new Point(10, 10);
            this.panMenuBorder.Name = "panMenuBorder";
            this.panMenuBorder.Padding = new Padding(10);
            this.panMenuBorder.Size = new Size(220, 638);
            this.panMenuBorder.TabIndex = 0;
            // 
            // tabAdministration
            // 
            this.tabAdministration.BackColor = Color.Transparent;
            this.tabAdministration.BorderPadding = new Padding(10);
            this.tabAdministration.ButtonImage = (Image)resources.GetObject("tabAdministration.ButtonImage");
            this.tabAdministration.ButtonText = "Administrace";
            this.tabAdministration.DefaultWidth = 200;
            this.tabAdministration.Dock = DockStyle.Top;
            this.tabAdministration.ImageSize = new Size(32, 32);
            this.tabAdministration.IsChecked = false;
            this.tabAdministration.IsFillWidth = false;
            this.tabAdministration.IsLineBegin = false;
            this.tabAdministration.IsLineEnd = false;
            this.tabAdministration.Location = new Point(10, 295);
            this.tabAdministration.Name = "tabAdministration";
            this.tabAdministration.Padding = new Padding(1);
            this.tabAdministration.Size = new Size(200, 57);
            this.tabAdministration.Style = UiImageButtonStyle.Horizontal;
            this.tabAdministration.TabIndex = 4;
            this.tabAdministration.TextPadding = new Padding(10);
            this.tabAdministration.Click += new System.EventHandler(this.TAB_Click);
            // 
            // tabImport
            // 
            this.tabImport.BackColor = Color.Transparent;
            this.tabImport.BorderPadding = new Padding(10);
            this.tabImport.ButtonImage = (Image)resources.GetObject("tabImport.ButtonImage");
            this.tabImport.ButtonText = "Import dat";
            this.tabImport.DefaultWidth = 200;
            this.tabImport.Dock = DockStyle.Top;
            this.tabImport.ImageSize = new Size(32, 32);
            this.tabImport.IsChecked = false;
            this.tabImport.IsFillWidth = false;
            this.tabImport.IsLineBegin = false;
            this.tabImport.IsLineEnd = false;
            this.tabImport.Location = new Point(10, 238);
            this.tabImport.Name = "tabImport";
            this.tabImport.Padding = new Padding(1);
            this.tabImport.Size = new Size(200, 57);
            this.tabImport.Style = UiImageButtonStyle.Horizontal;
            this.tabImport.TabIndex = 6;
            this.tabImport.TextPadding = new Padding(10);
            this.tabImport.Click += new System.EventHandler(this.TAB_Click);
            // 
            // tabDBRII
            // 
            this.tabDBRII.BackColor = Color.Transparent;
            this.tabDBRII.BorderPadding = new Padding(10);
            this.tabDBRII.ButtonImage = (Image)resources.GetObject("tabDBRII.ButtonImage");
            this.tabDBRII.ButtonText = "Dálkové stahování";
            this.tabDBRII.DefaultWidth = 200;
            this.tabDBRII.Dock = DockStyle.Top;
            this.tabDBRII.ImageSize = new Size(32, 32);
            this.tabDBRII.IsChecked = false;
            this.tabDBRII.IsFillWidth = false;
            this.tabDBRII.IsLineBegin = false;
            this.tabDBRII.IsLineEnd = false;
            this.tabDBRII.Location = new Point(10, 181);
            this.tabDBRII.Name = "tabDBRII";
            this.tabDBRII.Padding = new Padding(1);
            this.tabDBRII.Size = new Size(200, 57);
            this.tabDBRII.Style = UiImageButtonStyle.Horizontal;
            this.tabDBRII.TabIndex = 8;
            this.tabDBRII.TextPadding = new Padding(10);
            this.tabDBRII.Click += new System.EventHandler(this.TAB_Click);
            // 
            // tabPrintII
            // 
            this.tabPrintII.BackColor = Color.Transparent;
            this.tabPrintII.BorderPadding = new Padding(10);
            this.tabPrintII.ButtonImage = (Image)resources.GetObject("tabPrintII.ButtonImage");
            this.tabPrintII.ButtonText = "Tisk";
            this.tabPrintII.DefaultWidth = 200;
            this.tabPrintII.Dock = DockStyle.Top;
            this.tabPrintII.ImageSize = new Size(32, 32);
            this.tabPrintII.IsChecked = false;
            this.tabPrintII.IsFillWidth = false;
            this.tabPrintII.IsLineBegin = false;
            this.tabPrintII.IsLineEnd = false;
            this.tabPrintII.Location = new Point(10, 124);
            this.tabPrintII.Name = "tabPrintII";
            this.tabPrintII.Padding = new Padding(1);
            this.tabPrintII.Size = new Size(200, 57);
            this.tabPrintII.Style = UiImageButtonStyle.Horizontal;
            this.tabPrintII.TabIndex = 9;
            this.tabPrintII.TextPadding = new Padding(10);
            this.tabPrintII.Click += new System.EventHandler(this.TAB_Click);
            // 
            // tabEvents
            // 
            this.tabEvents.BackColor = Color.Transparent;
            this.tabEvents.BorderPadding = new Padding(10);
            this.tabEvents.ButtonImage = (Image)resources.GetObject("tabEvents.ButtonImage");
            this.tabEvents.ButtonText = "Plánování a události";
            this.tabEvents.DefaultWidth = 200;
            this.tabEvents.Dock = DockStyle.Top;
            this.tabEvents.ImageSize = new Size(32, 32);
            this.tabEvents.IsChecked = false;
            this.tabEvents.IsFillWidth = false;
            this.tabEvents.IsLineBegin = false;
            this.tabEvents.IsLineEnd = false;
            this.tabEvents.Location = new Point(10, 67);
            this.tabEvents.Name = "tabEvents";
            this.tabEvents.Padding = new Padding(1);
            this.tabEvents.Size = new Size(200, 57);
            this.tabEvents.Style = UiImageButtonStyle.Horizontal;
            this.tabEvents.TabIndex = 2;
            this.tabEvents.TextPadding = new Padding(10);
            this.tabEvents.Click += new System.EventHandler(this.TAB_Click);
            // 
            // tabWorkspace
            // 
            this.tabWorkspace.BackColor = Color.Transparent;
            this.tabWorkspace.BorderPadding = new Padding(10);
            this.tabWorkspace.ButtonImage = (Image)resources.GetObject("tabWorkspace.ButtonImage");
            this.tabWorkspace.ButtonText = "Pracovní plocha";
            this.tabWorkspace.DefaultWidth = 200;
            this.tabWorkspace.Dock = DockStyle.Top;
            this.tabWorkspace.ImageSize = new Size(32, 32);
            this.tabWorkspace.IsChecked = false;
            this.tabWorkspace.IsFillWidth = false;
            this.tabWorkspace.IsLineBegin = false;
            this.tabWorkspace.IsLineEnd = false;
            this.tabWorkspace.Location = new Point(10, 10);
            this.tabWorkspace.Name = "tabWorkspace";
            this.tabWorkspace.Padding = new Padding(1);
            this.tabWorkspace.Size = new Size(200, 57);
            this.tabWorkspace.Style = UiImageButtonStyle.Horizontal;
            this.tabWorkspace.TabIndex = 0;
            this.tabWorkspace.TextPadding = new Padding(10);
            this.tabWorkspace.Click += new System.EventHandler(this.TAB_Click);
            // 
            // uiAdvertise
            // 
            this.uiAdvertise.BackColor = Color.Transparent;
            this.uiAdvertise.Cursor = Cursors.Hand;
            this.uiAdvertise.Dock = DockStyle.Bottom;
            this.uiAdvertise.ErrorImage = (Image)resources.GetObject("uiAdvertise.ErrorImage");
            this.uiAdvertise.Image = (Image)resources.GetObject("uiAdvertise.Image");
            this.uiAdvertise.InitialImage = (Image)resources.GetObject("uiAdvertise.InitialImage");
            this.uiAdvertise.Location = new Point(10, 428);
            this.uiAdvertise.Name = "uiAdvertise";
            this.uiAdvertise.ShowInitialImageOnError = true;
            this.uiAdvertise.Size = new Size(200, 200);
            this.uiAdvertise.SizeMode = PictureBoxSizeMode.Zoom;
            this.uiAdvertise.TabIndex = 7;
            this.uiAdvertise.TabStop = false;
            // 
            // panWorkBorder
            // 
            this.panWorkBorder.BackColor = Color.YellowGreen;
            this.panWorkBorder.Controls.Add(this.panWork);
            this.panWorkBorder.Dock = DockStyle.Fill;
            this.panWorkBorder.Location = new Point(230, 10);
            this.panWorkBorder.Name = "panWorkBorder";
            this.panWorkBorder.Padding = new Padding(10);
            this.panWorkBorder.Size = new Size(785, 638);
            this.panWorkBorder.TabIndex = 1;
            // 
            // panWork
            // 
            this.panWork.BackColor = Color.White;
            this.panWork.Controls.Add(this.panAdministration);
            this.panWork.Controls.Add(this.panWorkspace);
            this.panWork.Controls.Add(this.panPrintII);
            this.panWork.Controls.Add(this.panDBRII);
            this.panWork.Controls.Add(this.panImport);
            this.panWork.Controls.Add(this.panEvents);
            this.panWork.Dock = DockStyle.Fill;
            this.panWork.Location = new Point(10, 10);
            this.panWork.Name = "panWork";
            this.panWork.Padding = new Padding(10);
            this.panWork.Size = new Size(765, 618);
            this.panWork.TabIndex = 2;
            // 
            // panAdministration
            // 
            this.panAdministration.AutoScroll = true;
            this.panAdministration.AutoScrollMinSize = new Size(0, 520);
            this.panAdministration.BackColor = Color.White;
            this.panAdministration.Controls.Add(this.uiFlowCaption4);
            this.panAdministration.Controls.Add(this.butUsers);
            this.panAdministration.Controls.Add(this.butGroups);
            this.panAdministration.Controls.Add(this.butDepartments);
            this.panAdministration.Controls.Add(this.butAdminRights);
            this.panAdministration.Controls.Add(this.butChangePassword);
            this.panAdministration.Controls.Add(this.uiFlowCaption5);
            this.panAdministration.Controls.Add(this.butSetup);
            this.panAdministration.Controls.Add(this.butEvents);
            this.panAdministration.Controls.Add(this.butTachoChart);
            this.panAdministration.Controls.Add(this.butEvaluationTest);
            this.panAdministration.Controls.Add(this.butDBExport);
            this.panAdministration.Controls.Add(this.butLocalize);
            this.panAdministration.Controls.Add(this.uiFlowCaption6);
            this.panAdministration.Controls.Add(this.butLicense);
            this.panAdministration.DisplayStyle = UiFlowPanelStyle.Background;
            this.panAdministration.Dock = DockStyle.Fill;
            this.panAdministration.HorizontalSpacing = 10;
            this.panAdministration.Location = new Point(10, 10);
            this.panAdministration.Name = "panAdministration";
            this.panAdministration.Padding = new Padding(10);
            this.panAdministration.Size = new Size(745, 598);
            this.panAdministration.TabIndex = 1;
            this.panAdministration.VerticalSpacing = 10;
            // 
            // uiFlowCaption4
            // 
            this.uiFlowCaption4.Caption = "Oprávnění";
            this.uiFlowCaption4.CaptionColor = Color.Black;
            this.uiFlowCaption4.CaptionFont = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.uiFlowCaption4.DefaultWidth = 200;
            this.uiFlowCaption4.IsFillWidth = true;
            this.uiFlowCaption4.IsLineBegin = true;
            this.uiFlowCaption4.IsLineEnd = true;
            this.uiFlowCaption4.LineColor = Color.Gray;
            this.uiFlowCaption4.LineThickness = 1;
            this.uiFlowCaption4.Location = new Point(10, 10);
            this.uiFlowCaption4.Name = "uiFlowCaption4";
            this.uiFlowCaption4.ShowLine = true;
            this.uiFlowCaption4.Size = new Size(725, 30);
            this.uiFlowCaption4.TabIndex = 13;
            // 
            // butUsers
            // 
            this.butUsers.BackColor = Color.Transparent;
            this.butUsers.BorderPadding = new Padding(5);
            this.butUsers.ButtonImage = (Image)resources.GetObject("butUsers.ButtonImage");
            this.butUsers.ButtonText = "Správa uživatelů";
            this.butUsers.DefaultWidth = 100;
            this.butUsers.ImageSize = new Size(48, 48);
            this.butUsers.IsChecked = false;
            this.butUsers.IsFillWidth = false;
            this.butUsers.IsLineBegin = false;
            this.butUsers.IsLineEnd = false;
            this.butUsers.Location = new Point(10, 50);
            this.butUsers.Margin = new Padding(5);
            this.butUsers.Name = "butUsers";
            this.butUsers.Padding = new Padding(1);
            this.butUsers.Size = new Size(100, 120);
            this.butUsers.Style = UiImageButtonStyle.Vertical;
            this.butUsers.TabIndex = 2;
            this.butUsers.TextPadding = new Padding(0, 10, 0, 10);
            this.butUsers.Click += new System.EventHandler(this.butUsers_Click);
            // 
            // butGroups
            // 
            this.butGroups.BackColor = Color.Transparent;
            this.butGroups.BorderPadding = new Padding(5);
            this.butGroups.ButtonImage = (Image)resources.GetObject("butGroups.ButtonImage");
            this.butGroups.ButtonText = "Skupiny uživatelů";
            this.butGroups.DefaultWidth = 100;
            this.butGroups.ImageSize = new Size(48, 48);
            this.butGroups.IsChecked = false;
            this.butGroups.IsFillWidth = false;
            this.butGroups.IsLineBegin = false;
            this.butGroups.IsLineEnd = false;
            this.butGroups.Location = new Point(120, 50);
            this.butGroups.Margin = new Padding(5);
            this.butGroups.Name = "butGroups";
            this.butGroups.Padding = new Padding(1);
            this.butGroups.Size = new Size(100, 120);
            this.butGroups.Style = UiImageButtonStyle.Vertical;
            this.butGroups.TabIndex = 3;
            this.butGroups.TextPadding = new Padding(0, 10, 0, 10);
            this.butGroups.Click += new System.EventHandler(this.butGroups_Click);
            // 
            // butDepartments
            // 
            this.butDepartments.BackColor = Color.Transparent;
            this.butDepartments.BorderPadding = new Padding(5);
            this.butDepartments.ButtonImage = (Image)resources.GetObject("butDepartments.ButtonImage");
            this.butDepartments.ButtonText = "Střediska";
            this.butDepartments.DefaultWidth = 100;
            this.butDepartments.ImageSize = new Size(48, 48);
            this.butDepartments.IsChecked = false;
            this.butDepartments.IsFillWidth = false;
            this.butDepartments.IsLineBegin = false;
            this.butDepartments.IsLineEnd = false;
            this.butDepartments.Location = new Point(230, 50);
            this.butDepartments.Margin = new Padding(5);
            this.butDepartments.Name = "butDepartments";
            this.butDepartments.Padding = new Padding(1);
            this.butDepartments.Size = new Size(100, 120);
            this.butDepartments.Style = UiImageButtonStyle.Vertical;
            this.butDepartments.TabIndex = 18;
            this.butDepartments.TextPadding = new Padding(0, 10, 0, 10);
            this.butDepartments.Click += new System.EventHandler(this.butDepartments_Click);
            // 
            // butAdminRights
            // 
            this.butAdminRights.BackColor = Color.Transparent;
            this.butAdminRights.BorderPadding = new Padding(5);
            this.butAdminRights.ButtonImage = (Image)resources.GetObject("butAdminRights.ButtonImage");
            this.butAdminRights.ButtonText = "Administrátorská práva";
            this.butAdminRights.DefaultWidth = 100;
            this.butAdminRights.ImageSize = new Size(48, 48);
            this.butAdminRights.IsChecked = false;
            this.butAdminRights.IsFillWidth = false;
            this.butAdminRights.IsLineBegin = false;
            this.butAdminRights.IsLineEnd = false;
            this.butAdminRights.Location = new Point(340, 50);
            this.butAdminRights.Margin = new Padding(5);
            this.butAdminRights.Name = "butAdminRights";
            this.butAdminRights.Padding = new Padding(1);
            this.butAdminRights.Size = new Size(100, 120);
            this.butAdminRights.Style = UiImageButtonStyle.Vertical;
            this.butAdminRights.TabIndex = 16;
            this.butAdminRights.TextPadding = new Padding(0, 10, 0, 10);
            this.butAdminRights.Click += new System.EventHandler(this.butAdminRights_Click);
            // 
            // butChangePassword
            // 
            this.butChangePassword.BackColor = Color.Transparent;
            this.butChangePassword.BorderPadding = new Padding(5);
            this.butChangePassword.ButtonImage = (Image)resources.GetObject("butChangePassword.ButtonImage");
            this.butChangePassword.ButtonText = "Změna hesla";
            this.butChangePassword.DefaultWidth = 100;
            this.butChangePassword.ImageSize = new Size(48, 48);
            this.butChangePassword.IsChecked = false;
            this.butChangePassword.IsFillWidth = false;
            this.butChangePassword.IsLineBegin = false;
            this.butChangePassword.IsLineEnd = false;
            this.butChangePassword.Location = new Point(450, 50);
            this.butChangePassword.Margin = new Padding(5);
            this.butChangePassword.Name = "butChangePassword";
            this.butChangePassword.Padding = new Padding(1);
            this.butChangePassword.Size = new Size(100, 120);
            this.butChangePassword.Style = UiImageButtonStyle.Vertical;
            this.butChangePassword.TabIndex = 1;
            this.butChangePassword.TextPadding = new Padding(0, 10, 0, 10);
            this.butChangePassword.Click += new System.EventHandler(this.butChangePassword_Click);
            // 
            // uiFlowCaption5
            // 
            this.uiFlowCaption5.Caption = "Nástroje a údržba";
            this.uiFlowCaption5.CaptionColor = Color.Black;
            this.uiFlowCaption5.CaptionFont = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.uiFlowCaption5.DefaultWidth = 200;
            this.uiFlowCaption5.IsFillWidth = true;
            this.uiFlowCaption5.IsLineBegin = true;
            this.uiFlowCaption5.IsLineEnd = true;
            this.uiFlowCaption5.LineColor = Color.Gray;
            this.uiFlowCaption5.LineThickness = 1;
            this.uiFlowCaption5.Location = new Point(10, 180);
            this.uiFlowCaption5.Name = "uiFlowCaption5";
            this.uiFlowCaption5.ShowLine = true;
            this.uiFlowCaption5.Size = new Size(725, 30);
            this.uiFlowCaption5.TabIndex = 14;
            // 
            // butSetup
            // 
            this.butSetup.BackColor = Color.Transparent;
            this.butSetup.BorderPadding = new Padding(5);
            this.butSetup.ButtonImage = (Image)resources.GetObject("butSetup.ButtonImage");
            this.butSetup.ButtonText = "Nastavení";
            this.butSetup.DefaultWidth = 100;
            this.butSetup.ImageSize = new Size(48, 48);
            this.butSetup.IsChecked = false;
            this.butSetup.IsFillWidth = false;
            this.butSetup.IsLineBegin = false;
            this.butSetup.IsLineEnd = false;
            this.butSetup.Location = new Point(10, 220);
            this.butSetup.Margin = new Padding(5);
            this.butSetup.Name = "butSetup";
            this.butSetup.Padding = new Padding(1);
            this.butSetup.Size = new Size(100, 120);
            this.butSetup.Style = UiImageButtonStyle.Vertical;
            this.butSetup.TabIndex = 6;
            this.butSetup.TextPadding = new Padding(0, 10, 0, 10);
            this.butSetup.Click += new System.EventHandler(this.butSetup_Click);
            // 
            // butEvents
            // 
            this.butEvents.BackColor = Color.Transparent;
            this.butEvents.BorderPadding = new Padding(5);
            this.butEvents.ButtonImage = (Image)resources.GetObject("butEvents.ButtonImage");
            this.butEvents.ButtonText = "Události";
            this.butEvents.DefaultWidth = 100;
            this.butEvents.ImageSize = new Size(48, 48);
            this.butEvents.IsChecked = false;
            this.butEvents.IsFillWidth = false;
            this.butEvents.IsLineBegin = false;
            this.butEvents.IsLineEnd = false;
            this.butEvents.Location = new Point(120, 220);
            this.butEvents.Margin = new Padding(5);
            this.butEvents.Name = "butEvents";
            this.butEvents.Padding = new Padding(1);
            this.butEvents.Size = new Size(100, 120);
            this.butEvents.Style = UiImageButtonStyle.Vertical;
            this.butEvents.TabIndex = 5;
            this.butEvents.TextPadding = new Padding(0, 10, 0, 10);
            this.butEvents.Click += new System.EventHandler(this.butEvents_Click);
            // 
            // butTachoChart
            // 
            this.butTachoChart.BackColor = Color.Transparent;
            this.butTachoChart.BorderPadding = new Padding(5);
            this.butTachoChart.ButtonImage = (Image)resources.GetObject("butTachoChart.ButtonImage");
            this.butTachoChart.ButtonText = "Kotoučky";
            this.butTachoChart.DefaultWidth = 100;
            this.butTachoChart.ImageSize = new Size(48, 48);
            this.butTachoChart.IsChecked = false;
            this.butTachoChart.IsFillWidth = false;
            this.butTachoChart.IsLineBegin = false;
            this.butTachoChart.IsLineEnd = false;
            this.butTachoChart.Location = new Point(230, 220);
            this.butTachoChart.Margin = new Padding(5);
            this.butTachoChart.Name = "butTachoChart";
            this.butTachoChart.Padding = new Padding(1);
            this.butTachoChart.Size = new Size(100, 120);
            this.butTachoChart.Style = UiImageButtonStyle.Vertical;
            this.butTachoChart.TabIndex = 17;
            this.butTachoChart.TextPadding = new Padding(0, 10, 0, 10);
            this.butTachoChart.Click += new System.EventHandler(this.butTachoChart_Click);
            // 
            // butEvaluationTest
            // 
            this.butEvaluationTest.BackColor = Color.Transparent;
            this.butEvaluationTest.BorderPadding = new Padding(5);
            this.butEvaluationTest.ButtonImage = (Image)resources.GetObject("butEvaluationTest.ButtonImage");
            this.butEvaluationTest.ButtonText = "Test vyhodnocení";
            this.butEvaluationTest.DefaultWidth = 100;
            this.butEvaluationTest.ImageSize = new Size(48, 48);
            this.butEvaluationTest.IsChecked = false;
            this.butEvaluationTest.IsFillWidth = false;
            this.butEvaluationTest.IsLineBegin = false;
            this.butEvaluationTest.IsLineEnd = false;
            this.butEvaluationTest.Location = new Point(340, 220);
            this.butEvaluationTest.Margin = new Padding(5);
            this.butEvaluationTest.Name = "butEvaluationTest";
            this.butEvaluationTest.Padding = new Padding(1);
            this.butEvaluationTest.Size = new Size(100, 120);
            this.butEvaluationTest.Style = UiImageButtonStyle.Vertical;
            this.butEvaluationTest.TabIndex = 7;
            this.butEvaluationTest.TextPadding = new Padding(0, 10, 0, 10);
            this.butEvaluationTest.Click += new System.EventHandler(this.butEvaluationTest_Click);
            // 
            // butDBExport
            // 
            this.butDBExport.BackColor = Color.Transparent;
            this.butDBExport.BorderPadding = new Padding(5);
            this.butDBExport.ButtonImage = (Image)resources.GetObject("butDBExport.ButtonImage");
            this.butDBExport.ButtonText = "Export databáze";
            this.butDBExport.DefaultWidth = 100;
            this.butDBExport.ImageSize = new Size(48, 48);
            this.butDBExport.IsChecked = false;
            this.butDBExport.IsFillWidth = false;
            this.butDBExport.IsLineBegin = false;
            this.butDBExport.IsLineEnd = false;
            this.butDBExport.Location = new Point(450, 220);
            this.butDBExport.Margin = new Padding(5);
            this.butDBExport.Name = "butDBExport";
            this.butDBExport.Padding = new Padding(1);
            this.butDBExport.Size = new Size(100, 120);
            this.butDBExport.Style = UiImageButtonStyle.Vertical;
            this.butDBExport.TabIndex = 4;
            this.butDBExport.TextPadding = new Padding(0, 10, 0, 10);
            this.butDBExport.Click += new System.EventHandler(this.butDBExport_Click);
            // 
            // butLocalize
            // 
            this.butLocalize.BackColor = Color.Transparent;
            this.butLocalize.BorderPadding = new Padding(5);
            this.butLocalize.ButtonImage = (Image)resources.GetObject("butLocalize.ButtonImage");
            this.butLocalize.ButtonText = "Lokalizace";
            this.butLocalize.DefaultWidth = 100;
            this.butLocalize.ImageSize = new Size(48, 48);
            this.butLocalize.IsChecked = false;
            this.butLocalize.IsFillWidth = false;
            this.butLocalize.IsLineBegin = false;
            this.butLocalize.IsLineEnd = false;
            this.butLocalize.Location = new Point(560, 220);
            this.butLocalize.Margin = new Padding(5);
            this.butLocalize.Name = "butLocalize";
            this.butLocalize.Padding = new Padding(1);
            this.butLocalize.Size = new Size(100, 120);
            this.butLocalize.Style = UiImageButtonStyle.Vertical;
            this.butLocalize.TabIndex = 19;
            this.butLocalize.TextPadding = new Padding(0, 10, 0, 10);
            this.butLocalize.Click += new System.EventHandler(this.butLocalize_Click);
            // 
            // uiFlowCaption6
            // 
            this.uiFlowCaption6.Caption = "Licence";
            this.uiFlowCaption6.CaptionColor = Color.Black;
            this.uiFlowCaption6.CaptionFont = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.uiFlowCaption6.DefaultWidth = 200;
            this.uiFlowCaption6.IsFillWidth = true;
            this.uiFlowCaption6.IsLineBegin = true;
            this.uiFlowCaption6.IsLineEnd = true;
            this.uiFlowCaption6.LineColor = Color.Gray;
            this.uiFlowCaption6.LineThickness = 1;
            this.uiFlowCaption6.Location = new Point(10, 350);
            this.uiFlowCaption6.Name = "uiFlowCaption6";
            this.uiFlowCaption6.ShowLine = true;
            this.uiFlowCaption6.Size = new Size(725, 30);
            this.uiFlowCaption6.TabIndex = 15;
            // 
            // butLicense
            // 
            this.butLicense.BackColor = Color.Transparent;
            this.butLicense.BorderPadding = new Padding(5);
            this.butLicense.ButtonImage = (Image)resources.GetObject("butLicense.ButtonImage");
            this.butLicense.ButtonText = "Informace o licenci";
            this.butLicense.DefaultWidth = 100;
            this.butLicense.ImageSize = new Size(48, 48);
            this.butLicense.IsChecked = false;
            this.butLicense.IsFillWidth = false;
            this.butLicense.IsLineBegin = false;
            this.butLicense.IsLineEnd = false;
            this.butLicense.Location = new Point(10, 390);
            this.butLicense.Margin = new Padding(5);
            this.butLicense.Name = "butLicense";
            this.butLicense.Padding = new Padding(1);
            this.butLicense.Size = new Size(100, 120);
            this.butLicense.Style = UiImageButtonStyle.Vertical;
            this.butLicense.TabIndex = 10;
            this.butLicense.TextPadding = new Padding(0, 10, 0, 10);
            this.butLicense.Click += new System.EventHandler(this.butLicense_Click);
            // 
            // panWorkspace
            // 
            this.panWorkspace.AutoScroll = true;
            this.panWorkspace.AutoScrollMinSize = new Size(0, 520);
            this.panWorkspace.BackColor = Color.White;
            this.panWorkspace.Controls.Add(this.uiFlowCaption1);
            this.panWorkspace.Controls.Add(this.butDataLoading);
            this.panWorkspace.Controls.Add(this.butBulkImport);
            this.panWorkspace.Controls.Add(this.butScanImages);
            this.panWorkspace.Controls.Add(this.butManualInput);
            this.panWorkspace.Controls.Add(this.uiFlowCaption2);
            this.panWorkspace.Controls.Add(this.butDocuments);
            this.panWorkspace.Controls.Add(this.butDrivers);
            this.panWorkspace.Controls.Add(this.butVehicles);
            this.panWorkspace.Controls.Add(this.butCompanies);
            this.panWorkspace.Controls.Add(this.butHolidays);
            this.panWorkspace.Controls.Add(this.uiFlowCaption3);
            this.panWorkspace.Controls.Add(this.butEvaluation);
            this.panWorkspace.Controls.Add(this.butCardAndVehicleDownloads);
            this.panWorkspace.Controls.Add(this.butDataExport);
            this.panWorkspace.Controls.Add(this.butHelp);
            this.panWorkspace.DisplayStyle = UiFlowPanelStyle.Background;
            this.panWorkspace.Dock = DockStyle.Fill;
            this.panWorkspace.HorizontalSpacing = 10;
            this.panWorkspace.Location = new Point(10, 10);
            this.panWorkspace.Name = "panWorkspace";
            this.panWorkspace.Padding = new Padding(10);
            this.panWorkspace.Size = new Size(745, 598);
            this.panWorkspace.TabIndex = 0;
            this.panWorkspace.VerticalSpacing = 10;
            this.panWorkspace.Visible = false;
            // 
            // uiFlowCaption1
            // 
            this.uiFlowCaption1.Caption = "Načítání dat";
            this.uiFlowCaption1.CaptionColor = Color.Black;
            this.uiFlowCaption1.CaptionFont = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.uiFlowCaption1.DefaultWidth = 200;
            this.uiFlowCaption1.IsFillWidth = true;
            this.uiFlowCaption1.IsLineBegin = true;
            this.uiFlowCaption1.IsLineEnd = true;
            this.uiFlowCaption1.LineColor = Color.Gray;
            this.uiFlowCaption1.LineThickness = 1;
            this.uiFlowCaption1.Location = new Point(10, 10);
            this.uiFlowCaption1.Name = "uiFlowCaption1";
            this.uiFlowCaption1.ShowLine = true;
            this.uiFlowCaption1.Size = new Size(725, 30);
            this.uiFlowCaption1.TabIndex = 13;
            // 
            // butDataLoading
            // 
            this.butDataLoading.BackColor = Color.Transparent;
            this.butDataLoading.BorderPadding = new Padding(5);
            this.butDataLoading.ButtonImage = (Image)resources.GetObject("butDataLoading.ButtonImage");
            this.butDataLoading.ButtonText = "Načítání dat";
            this.butDataLoading.DefaultWidth = 100;
            this.butDataLoading.ImageSize = new Size(48, 48);
            this.butDataLoading.IsChecked = false;
            this.butDataLoading.IsFillWidth = false;
            this.butDataLoading.IsLineBegin = false;
            this.butDataLoading.IsLineEnd = false;
            this.butDataLoading.Location = new Point(10, 50);
            this.butDataLoading.Margin = new Padding(5);
            this.butDataLoading.Name = "butDataLoading";
            this.butDataLoading.Padding = new Padding(1);
            this.butDataLoading.Size = new Size(100, 120);
            this.butDataLoading.Style = UiImageButtonStyle.Vertical;
            this.butDataLoading.TabIndex = 1;
            this.butDataLoading.TextPadding = new Padding(0, 10, 0, 10);
            this.butDataLoading.Click += new System.EventHandler(this.butDataLoading_Click);
            // 
            // butBulkImport
            // 
            this.butBulkImport.BackColor = Color.Transparent;
            this.butBulkImport.BorderPadding = new Padding(5);
            this.butBulkImport.ButtonImage = (Image)resources.GetObject("butBulkImport.ButtonImage");
            this.butBulkImport.ButtonText = "Hromadné načtení";
            this.butBulkImport.DefaultWidth = 100;
            this.butBulkImport.ImageSize = new Size(48, 48);
            this.butBulkImport.IsChecked = false;
            this.butBulkImport.IsFillWidth = false;
            this.butBulkImport.IsLineBegin = false;
            this.butBulkImport.IsLineEnd = false;
            this.butBulkImport.Location = new Point(120, 50);
            this.butBulkImport.Margin = new Padding(5);
            this.butBulkImport.Name = "butBulkImport";
            this.butBulkImport.Padding = new Padding(1);
            this.butBulkImport.Size = new Size(100, 120);
            this.butBulkImport.Style = UiImageButtonStyle.Vertical;
            this.butBulkImport.TabIndex = 16;
            this.butBulkImport.TextPadding = new Padding(0, 10, 0, 10);
            this.butBulkImport.Click += new System.EventHandler(this.butBulkImport_Click);
            // 
            // butScanImages
            // 
            this.butScanImages.BackColor = Color.Transparent;
            this.butScanImages.BorderPadding = new Padding(5);
            this.butScanImages.ButtonImage = (Image)resources.GetObject("butScanImages.ButtonImage");
            this.butScanImages.ButtonText = "Naskenovat kotoučky";
            this.butScanImages.DefaultWidth = 100;
            this.butScanImages.ImageSize = new Size(48, 48);
            this.butScanImages.IsChecked = false;
            this.butScanImages.IsFillWidth = false;
            this.butScanImages.IsLineBegin = false;
            this.butScanImages.IsLineEnd = false;
            this.butScanImages.Location = new Point(230, 50);
            this.butScanImages.Margin = new Padding(5);
            this.butScanImages.Name = "butScanImages";
            this.butScanImages.Padding = new Padding(1);
            this.butScanImages.Size = new Size(100, 120);
            this.butScanImages.Style = UiImageButtonStyle.Vertical;
            this.butScanImages.TabIndex = 2;
            this.butScanImages.TextPadding = new Padding(0, 10, 0, 10);
            this.butScanImages.Click += new System.EventHandler(this.butScanImages_Click);
            // 
            // butManualInput
            // 
            this.butManualInput.BackColor = Color.Transparent;
            this.butManualInput.BorderPadding = new Padding(5);
            this.butManualInput.ButtonImage = (Image)resources.GetObject("butManualInput.ButtonImage");
            this.butManualInput.ButtonText = "Ruční zápis";
            this.butManualInput.DefaultWidth = 100;
            this.butManualInput.ImageSize = new Size(48, 48);
            this.butManualInput.IsChecked = false;
            this.butManualInput.IsFillWidth = false;
            this.butManualInput.IsLineBegin = false;
            this.butManualInput.IsLineEnd = false;
            this.butManualInput.Location = new Point(340, 50);
            this.butManualInput.Margin = new Padding(5);
            this.butManualInput.Name = "butManualInput";
            this.butManualInput.Padding = new Padding(1);
            this.butManualInput.Size = new Size(100, 120);
            this.butManualInput.Style = UiImageButtonStyle.Vertical;
            this.butManualInput.TabIndex = 3;
            this.butManualInput.TextPadding = new Padding(0, 10, 0, 10);
            this.butManualInput.Click += new System.EventHandler(this.butManualInput_Click);
            // 
            // uiFlowCaption2
            // 
            this.uiFlowCaption2.Caption = "Evidence";
            this.uiFlowCaption2.CaptionColor = Color.Black;
            this.uiFlowCaption2.CaptionFont = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.uiFlowCaption2.DefaultWidth = 200;
            this.uiFlowCaption2.IsFillWidth = true;
            this.uiFlowCaption2.IsLineBegin = true;
            this.uiFlowCaption2.IsLineEnd = true;
            this.uiFlowCaption2.LineColor = Color.Gray;
            this.uiFlowCaption2.LineThickness = 1;
            this.uiFlowCaption2.Location = new Point(10, 180);
            this.uiFlowCaption2.Name = "uiFlowCaption2";
            this.uiFlowCaption2.ShowLine = true;
            this.uiFlowCaption2.Size = new Size(725, 30);
            this.uiFlowCaption2.TabIndex = 14;
            // 
            // butDocuments
            // 
            this.butDocuments.BackColor = Color.Transparent;
            this.butDocuments.BorderPadding = new Padding(5);
            this.butDocuments.ButtonImage = (Image)resources.GetObject("butDocuments.ButtonImage");
            this.butDocuments.ButtonText = "Doklady";
            this.butDocuments.DefaultWidth = 100;
            this.butDocuments.ImageSize = new Size(48, 48);
            this.butDocuments.IsChecked = false;
            this.butDocuments.IsFillWidth = false;
            this.butDocuments.IsLineBegin = false;
            this.butDocuments.IsLineEnd = false;
            this.butDocuments.Location = new Point(10, 220);
            this.butDocuments.Margin = new Padding(5);
            this.butDocuments.Name = "butDocuments";
            this.butDocuments.Padding = new Padding(1);
            this.butDocuments.Size = new Size(100, 120);
            this.butDocuments.Style = UiImageButtonStyle.Vertical;
            this.butDocuments.TabIndex = 18;
            this.butDocuments.TextPadding = new Padding(0, 10, 0, 10);
            this.butDocuments.Click += new System.EventHandler(this.butDocuments_Click);
            // 
            // butDrivers
            // 
            this.butDrivers.BackColor = Color.Transparent;
            this.butDrivers.BorderPadding = new Padding(5);
            this.butDrivers.ButtonImage = (Image)resources.GetObject("butDrivers.ButtonImage");
            this.butDrivers.ButtonText = "Řidiči";
            this.butDrivers.DefaultWidth = 100;
            this.butDrivers.ImageSize = new Size(48, 48);
            this.butDrivers.IsChecked = false;
            this.butDrivers.IsFillWidth = false;
            this.butDrivers.IsLineBegin = false;
            this.butDrivers.IsLineEnd = false;
            this.butDrivers.Location = new Point(120, 220);
            this.butDrivers.Margin = new Padding(5);
            this.butDrivers.Name = "butDrivers";
            this.butDrivers.Padding = new Padding(1);
            this.butDrivers.Size = new Size(100, 120);
            this.butDrivers.Style = UiImageButtonStyle.Vertical;
            this.butDrivers.TabIndex = 5;
            this.butDrivers.TextPadding = new Padding(0, 10, 0, 10);
            this.butDrivers.Click += new System.EventHandler(this.butDrivers_Click);
            // 
            // butVehicles
            // 
            this.butVehicles.BackColor = Color.Transparent;
            this.butVehicles.BorderPadding = new Padding(5);
            this.butVehicles.ButtonImage = (Image)resources.GetObject("butVehicles.ButtonImage");
            this.butVehicles.ButtonText = "Vozidla";
            this.butVehicles.DefaultWidth = 100;
            this.butVehicles.ImageSize = new Size(48, 48);
            this.butVehicles.IsChecked = false;
            this.butVehicles.IsFillWidth = false;
            this.butVehicles.IsLineBegin = false;
            this.butVehicles.IsLineEnd = false;
            this.butVehicles.Location = new Point(230, 220);
            this.butVehicles.Margin = new Padding(5);
            this.butVehicles.Name = "butVehicles";
            this.butVehicles.Padding = new Padding(1);
            this.butVehicles.Size = new Size(100, 120);
            this.butVehicles.Style = UiImageButtonStyle.Vertical;
            this.butVehicles.TabIndex = 4;
            this.butVehicles.TextPadding = new Padding(0, 10, 0, 10);
            this.butVehicles.Click += new System.EventHandler(this.butVehicles_Click);
            // 
            // butCompanies
            // 
            this.butCompanies.BackColor = Color.Transparent;
            this.butCompanies.BorderPadding = new Padding(5);
            this.butCompanies.ButtonImage = (Image)resources.GetObject("butCompanies.ButtonImage");
            this.butCompanies.ButtonText = "Firmy";
            this.butCompanies.DefaultWidth = 100;
            this.butCompanies.ImageSize = new Size(48, 48);
            this.butCompanies.IsChecked = false;
            this.butCompanies.IsFillWidth = false;
            this.butCompanies.IsLineBegin = false;
            this.butCompanies.IsLineEnd = false;
            this.butCompanies.Location = new Point(340, 220);
            this.butCompanies.Margin = new Padding(5);
            this.butCompanies.Name = "butCompanies";
            this.butCompanies.Padding = new Padding(1);
            this.butCompanies.Size = new Size(100, 120);
            this.butCompanies.Style = UiImageButtonStyle.Vertical;
            this.butCompanies.TabIndex = 6;
            this.butCompanies.TextPadding = new Padding(0, 10, 0, 10);
            this.butCompanies.Click += new System.EventHandler(this.butCompanies_Click);
            // 
            // butHolidays
            // 
            this.butHolidays.BackColor = Color.Transparent;
            this.butHolidays.BorderPadding = new Padding(5);
            this.butHolidays.ButtonImage = (Image)resources.GetObject("butHolidays.ButtonImage");
            this.butHolidays.ButtonText = "Svátky";
            this.butHolidays.DefaultWidth = 100;
            this.butHolidays.ImageSize = new Size(48, 48);
            this.butHolidays.IsChecked = false;
            this.butHolidays.IsFillWidth = false;
            this.butHolidays.IsLineBegin = false;
            this.butHolidays.IsLineEnd = false;
            this.butHolidays.Location = new Point(450, 220);
            this.butHolidays.Margin = new Padding(5);
            this.butHolidays.Name = "butHolidays";
            this.butHolidays.Padding = new Padding(1);
            this.butHolidays.Size = new Size(100, 120);
            this.butHolidays.Style = UiImageButtonStyle.Vertical;
            this.butHolidays.TabIndex = 8;
            this.butHolidays.TextPadding = new Padding(0, 10, 0, 10);
            this.butHolidays.Click += new System.EventHandler(this.butHolidays_Click);
            // 
            // uiFlowCaption3
            // 
            this.uiFlowCaption3.Caption = "Data a vyhodnocení";
            this.uiFlowCaption3.CaptionColor = Color.Black;
            this.uiFlowCaption3.CaptionFont = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.uiFlowCaption3.DefaultWidth = 200;
            this.uiFlowCaption3.IsFillWidth = true;
            this.uiFlowCaption3.IsLineBegin = true;
            this.uiFlowCaption3.IsLineEnd = true;
            this.uiFlowCaption3.LineColor = Color.Gray;
            this.uiFlowCaption3.LineThickness = 1;
            this.uiFlowCaption3.Location = new Point(10, 350);
            this.uiFlowCaption3.Name = "uiFlowCaption3";
            this.uiFlowCaption3.ShowLine = true;
            this.uiFlowCaption3.Size = new Size(725, 30);
            this.uiFlowCaption3.TabIndex = 15;
            // 
            // butEvaluation
            // 
            this.butEvaluation.BackColor = Color.Transparent;
            this.butEvaluation.BorderPadding = new Padding(5);
            this.butEvaluation.ButtonImage = (Image)resources.GetObject("butEvaluation.ButtonImage");
            this.butEvaluation.ButtonText = "Vyhodnocení";
            this.butEvaluation.DefaultWidth = 100;
            this.butEvaluation.ImageSize = new Size(48, 48);
            this.butEvaluation.IsChecked = false;
            this.butEvaluation.IsFillWidth = false;
            this.butEvaluation.IsLineBegin = false;
            this.butEvaluation.IsLineEnd = false;
            this.butEvaluation.Location = new Point(10, 390);
            this.butEvaluation.Margin = new Padding(5);
            this.butEvaluation.Name = "butEvaluation";
            this.butEvaluation.Padding = new Padding(1);
            this.butEvaluation.Size = new Size(100, 120);
            this.butEvaluation.Style = UiImageButtonStyle.Vertical;
            this.butEvaluation.TabIndex = 19;
            this.butEvaluation.TextPadding = new Padding(0, 10, 0, 10);
            this.butEvaluation.Click += new System.EventHandler(this.butEvaluation_Click);
            // 
            // butCardAndVehicleDownloads
            // 
            this.butCardAndVehicleDownloads.BackColor = Color.Transparent;
            this.butCardAndVehicleDownloads.BorderPadding = new Padding(5);
            this.butCardAndVehicleDownloads.ButtonImage = (Image)resources.GetObject("butCardAndVehicleDownloads.ButtonImage");
            this.butCardAndVehicleDownloads.ButtonText = "Vyčtené karty a vozidla";
            this.butCardAndVehicleDownloads.DefaultWidth = 100;
            this.butCardAndVehicleDownloads.ImageSize = new Size(48, 48);
            this.butCardAndVehicleDownloads.IsChecked = false;
            this.butCardAndVehicleDownloads.IsFillWidth = false;
            this.butCardAndVehicleDownloads.IsLineBegin = false;
            this.butCardAndVehicleDownloads.IsLineEnd = false;
            this.butCardAndVehicleDownloads.Location = new Point(120, 390);
            this.butCardAndVehicleDownloads.Margin = new Padding(5);
            this.butCardAndVehicleDownloads.Name = "butCardAndVehicleDownloads";
            this.butCardAndVehicleDownloads.Padding = new Padding(1);
            this.butCardAndVehicleDownloads.Size = new Size(100, 120);
            this.butCardAndVehicleDownloads.Style = UiImageButtonStyle.Vertical;
            this.butCardAndVehicleDownloads.TabIndex = 17;
            this.butCardAndVehicleDownloads.TextPadding = new Padding(0, 10, 0, 10);
            this.butCardAndVehicleDownloads.Click += new System.EventHandler(this.butCardAndVehicleDownloads_Click);
            // 
            // butDataExport
            // 
            this.butDataExport.BackColor = Color.Transparent;
            this.butDataExport.BorderPadding = new Padding(5);
            this.butDataExport.ButtonImage = (Image)resources.GetObject("butDataExport.ButtonImage");
            this.butDataExport.ButtonText = "Export dat";
            this.butDataExport.DefaultWidth = 100;
            this.butDataExport.ImageSize = new Size(48, 48);
            this.butDataExport.IsChecked = false;
            this.butDataExport.IsFillWidth = false;
            this.butDataExport.IsLineBegin = false;
            this.butDataExport.IsLineEnd = false;
            this.butDataExport.Location = new Point(230, 390);
            this.butDataExport.Margin = new Padding(5);
            this.butDataExport.Name = "butDataExport";
            this.butDataExport.Padding = new Padding(1);
            this.butDataExport.Size = new Size(100, 120);
            this.butDataExport.Style = UiImageButtonStyle.Vertical;
            this.butDataExport.TabIndex = 20;
            this.butDataExport.TextPadding = new Padding(0, 10, 0, 10);
            this.butDataExport.Click += new System.EventHandler(this.butDataExport_Click);
            // 
            // butHelp
            // 
            this.butHelp.BackColor = Color.Transparent;
            this.butHelp.BorderPadding = new Padding(5);
            this.butHelp.ButtonImage = (Image)resources.GetObject("butHelp.ButtonImage");
            this.butHelp.ButtonText = "Nápověda";
            this.butHelp.DefaultWidth = 100;
            this.butHelp.ImageSize = new Size(48, 48);
            this.butHelp.IsChecked = false;
            this.butHelp.IsFillWidth = false;
            this.butHelp.IsLineBegin = false;
            this.butHelp.IsLineEnd = false;
            this.butHelp.Location = new Point(340, 390);
            this.butHelp.Margin = new Padding(5);
            this.butHelp.Name = "butHelp";
            this.butHelp.Padding = new Padding(1);
            this.butHelp.Size = new Size(100, 120);
            this.butHelp.Style = UiImageButtonStyle.Vertical;
            this.butHelp.TabIndex = 21;
            this.butHelp.TextPadding = new Padding(0, 10, 0, 10);
            this.butHelp.Click += new System.EventHandler(this.butHelp_Click);
            // 
            // panPrintII
            // 
            this.panPrintII.BackColor = SystemColors.Window;
            this.panPrintII.ConfigString = "";
            this.panPrintII.Dock = DockStyle.Fill;
            this.panPrintII.Location = new Point(10, 10);
            this.panPrintII.Margin = new Padding(4, 3, 4, 3);
            this.panPrintII.Name = "panPrintII";
            this.panPrintII.ReportsGroupName = "COMPANY_MAIN";
            this.panPrintII.Size = new Size(745, 598);
            this.panPrintII.TabIndex = 7;
            // 
            // panDBRII
            // 
            this.panDBRII.Dock = DockStyle.Fill;
            this.panDBRII.Location = new Point(10, 10);
            this.panDBRII.Name = "panDBRII";
            this.panDBRII.Size = new Size(745, 598);
            this.panDBRII.TabIndex = 6;
            // 
            // panImport
            // 
            this.panImport.Controls.Add(this.wdImports);
            this.panImport.Dock = DockStyle.Fill;
            this.panImport.Location = new Point(10, 10);
            this.panImport.Name = "panImport";
            this.panImport.Size = new Size(745, 598);
            this.panImport.TabIndex = 5;
            // 
            // wdImports
            // 
            this.wdImports.Dock = DockStyle.Fill;
            this.wdImports.Location = new Point(0, 0);
            this.wdImports.Margin = new Padding(4, 3, 4, 3);
            this.wdImports.Name = "wdImports";
            this.wdImports.Size = new Size(745, 598);
            this.wdImports.TabIndex = 0;
            // 
            // panEvents
            // 
            this.panEvents.Controls.Add(this.ctrlEvents);
            this.panEvents.Dock = DockStyle.Fill;
            this.panEvents.Location = new Point(10, 10);
            this.panEvents.Name = "panEvents";
            this.panEvents.Size = new Size(745, 598);
            this.panEvents.TabIndex = 3;
            // 
            // ctrlEvents
            // 
            this.ctrlEvents.Dock = DockStyle.Fill;
            this.ctrlEvents.Location = new Point(0, 0);
            this.ctrlEvents.Margin = new Padding(4, 3, 4, 3);
            this.ctrlEvents.Name = "ctrlEvents";
            this.ctrlEvents.Size = new Size(745, 598);
            this.ctrlEvents.TabIndex = 0;
            // 
            // panStatus
            // 
            this.panStatus.Controls.Add(this.noloc_labInfo);
            this.panStatus.Controls.Add(this.noloc_labUpdateVersion);
            this.panStatus.Dock = DockStyle.Bottom;
            this.panStatus.Location = new Point(10, 648);
            this.panStatus.Name = "panStatus";
            this.panStatus.Padding = new Padding(5);
            this.panStatus.Size = new Size(1005, 29);
            this.panStatus.TabIndex = 21;
            // 
            // noloc_labInfo
            // 
            this.noloc_labInfo.Dock = DockStyle.Fill;
            this.noloc_labInfo.ForeColor = SystemColors.HotTrack;
            this.noloc_labInfo.Location = new Point(374, 5);
            this.noloc_labInfo.Name = "noloc_labInfo";
            this.noloc_labInfo.Size = new Size(626, 19);
            this.noloc_labInfo.TabIndex = 0;
            this.noloc_labInfo.Text = "....";
            this.noloc_labInfo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // noloc_labUpdateVersion
            // 
            this.noloc_labUpdateVersion.Dock = DockStyle.Left;
            this.noloc_labUpdateVersion.Location = new Point(5, 5);
            this.noloc_labUpdateVersion.Name = "noloc_labUpdateVersion";
            this.noloc_labUpdateVersion.Size = new Size(369, 19);
            this.noloc_labUpdateVersion.TabIndex = 2;
            this.noloc_labUpdateVersion.TabStop = true;
            this.noloc_labUpdateVersion.Text = "...";
            this.noloc_labUpdateVersion.TextAlign = ContentAlignment.MiddleLeft;
            this.noloc_labUpdateVersion.LinkClicked += new LinkLabelLinkClickedEventHandler(this.labUpdateVersion_LinkClicked);
            // 
            // openFileTimer
            // 
            this.openFileTimer.Enabled = true;
            this.openFileTimer.Interval = 1000;
            this.openFileTimer.Tick += new System.EventHandler(this.openFileAndLicenseTimer_Tick);
            // 
            // frmMainII
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1025, 687);
            this.Controls.Add(this.panWorkBorder);
            this.Controls.Add(this.panMenuBorder);
            this.Controls.Add(this.panStatus);
            this.ForeColor = SystemColors.ControlDarkDark;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmMainII";
            this.Padding = new Padding(10);
            this.Text = "WELMERIO";
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.Load += new System.EventHandler(this.frmMainII_Load);
            this.Shown += new System.EventHandler(this.frmMainII_Shown);
            this.panMenuBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiAdvertise)).EndInit();
            this.panWorkBorder.ResumeLayout(false);
            this.panWork.ResumeLayout(false);
            this.panAdministration.ResumeLayout(false);
            this.panWorkspace.ResumeLayout(false);
            this.panImport.ResumeLayout(false);
            this.panEvents.ResumeLayout(false);
            this.panStatus.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Panel panMenuBorder;
        private Panel panWorkBorder;
        private Panel panWork;
        private UiImageButton tabWorkspace;
        private UiImageButton tabEvents;
        private UiFlowPanel panWorkspace;
        private UiImageButton butDataLoading;
        private UiImageButton butScanImages;
        private UiImageButton butManualInput;
        private UiImageButton butVehicles;
        private UiImageButton butDrivers;
        private UiImageButton butCompanies;
        private UiImageButton butHolidays;
        private UiFlowCaption uiFlowCaption1;
        private UiFlowCaption uiFlowCaption2;
        private UiFlowCaption uiFlowCaption3;
        private UiImageButton butBulkImport;
        private UiImageButton butCardAndVehicleDownloads;
        private UiImageButton butDocuments;
        private UiImageButton butEvaluation;
        private UiImageButton butDataExport;
        private UiImageButton tabAdministration;
        private UiFlowPanel panAdministration;
        private UiFlowCaption uiFlowCaption4;
        private UiImageButton butChangePassword;
        private UiImageButton butUsers;
        private UiImageButton butGroups;
        private UiImageButton butAdminRights;
        private UiFlowCaption uiFlowCaption5;
        private UiImageButton butDBExport;
        private UiImageButton butEvents;
        private UiImageButton butSetup;
        private UiImageButton butEvaluationTest;
        private UiFlowCaption uiFlowCaption6;
        private UiImageButton butLicense;
        private Panel panEvents;
        private wdMessages ctrlEvents;
        private Panel panStatus;
        private Label noloc_labInfo;
        private LinkLabel noloc_labUpdateVersion;
        private System.Windows.Forms.Timer openFileTimer;
        private UiImageButton tabImport;
        private UiImageButton butTachoChart;
        private UiImageButton butDepartments;
        private UiImageButton butHelp;
        private Panel panImport;
        private wdImports wdImports;
        private UiAdvertise uiAdvertise;
        private ctrlDBR panDBRII;
        private UiImageButton tabDBRII;
        private UiImageButton butLocalize;
        private ctrlReportsList panPrintII;
        private UiImageButton tabPrintII;
    }
}
