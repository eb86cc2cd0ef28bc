/*
 * Builds a login panel with one tab for a Firebird database and one for an MS SQL database, and
 * opens a bbDB from whichever tab is selected. The visible text boxes hold the server, database,
 * application user and password. The engine-level user, password, port and Windows-auth flag are
 * kept in private fields and can be changed only through dlgDBFirebird and dlgDBMSSQL.
 * GetDatabase, SetFocus and SetPassword act on the active tab only. SaveSettings and LoadSettings
 * act on both tabs, through static bbAppSetting fields keyed by an instance ID, with SET_DB
 * recording which tab was active.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;

namespace lornerex.Libs.DB.Ctrls
{
    public class bbDBLOGIN : UserControl, IbbLocalizeAction
    {
        public static bbVersionText v00 = new bbVersionText(d.dp.퀕쿷(), d.dp.퀕퀴());
        /// <summary>
        /// These three bbL values become button tooltips in Localize; SetToolTip takes a string, so
        /// each bbL is converted to a string there.
        /// </summary>
        public static bbL locVytvoreniNoveDatabaze = new bbL(d.dp.퀕큊(), d.dp.퀣());
        public static bbL locVybratExistujiciSouborDatabaze = new bbL(d.dp.퀕큨(), d.dp.퀣());
        public static bbL locNastaveniPripojeniKDatabazi = new bbL(d.dp.퀕쿸(), d.dp.퀣());
        /// <summary>
        /// Passed to DatabaseOpenMSSQL together with msDBUser and msDBPassword; changed only by the
        /// MS SQL settings dialog or by LoadMSSettings.
        /// </summary>
        private bool msWindowsAuth = false;
        private IContainer components = null;
        private TabControl tabControl;
        private TabPage tabFirebird;
        private ImageList imageList;
        private OpenFileDialog openFileDialog;
        private TabPage tabMSSQL;
        private Button btnFBSettings;
        private Button btnOpenDatabase;
        private Button btnNewDatabase;
        private Label labelFB1;
        private Label labelFB4;
        private ToolTip toolTip;
        private TextBox eFBPassword;
        private TextBox eFBUser;
        private Label labelFB2;
        private Label labelFB3;
        public TextBox eFBDatabase;
        public TextBox eFBServer;
        private Button btnMSSettings;
        public TextBox eMSServer;
        private TextBox eMSPassword;
        private TextBox eMSUser;
        private Label labelMS1;
        private Label labelMS3;
        private Label labelMS4;
        private SaveFileDialog saveFileDialog;
        private Label labelMS2;
        private ComboBox eMSDatabase;
        /// <summary>
        /// These start values hold until LoadFBSettings, LoadMSSettings or a settings dialog
        /// replaces them. Each Load method passes the same d.dp call as its first argument that the
        /// initializer here uses.
        /// </summary>
        private string appUser = d.dp.퀎();
        private string appPassword = d.dp.퀎();
        private string fbPort = d.dp.퀪퀷();
        private string fbDBUser = d.dp.퀪퀤();
        private string fbDBPassword = d.dp.퀪퀲();
        private string msDBUser = d.dp.퀕퀵();
        private string msDBPassword = d.dp.퀕퀵();
        /// <summary>
        /// The settings are static, so every instance of the control shares these objects; each
        /// read or write is kept apart by the instanceID argument. SET_DB stores which tab was
        /// active when SaveSettings last ran.
        /// </summary>
        public static bbAppSetting<string> SET_DB = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_FBServer = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_FBPort = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_FBDatabase = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_FBUser = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_FBPassword = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_FBDBUser = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_FBDBPassword = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_MSServer = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_MSDatabase = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_MSUser = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_MSPassword = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_MSDBUser = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<string> SET_MSDBPassword = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<bool> SET_MSDBWindowsAuth = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);

        /// <summary>
        /// The lng argument is not read; both constructors build the controls first and then
        /// localize with bbApp.Lng, because Localize needs the controls to exist.
        /// </summary>
        public bbDBLOGIN(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        /// <summary>
        /// Overwrites the tooltips that InitializeComponent set from resources on the same four
        /// buttons; the two settings buttons share one text.
        /// </summary>
        public void Localize()
        {
            toolTip.SetToolTip(btnNewDatabase, locVytvoreniNoveDatabaze);
            toolTip.SetToolTip(btnOpenDatabase, locVybratExistujiciSouborDatabaze);
            toolTip.SetToolTip(btnFBSettings, locNastaveniPripojeniKDatabazi);
            toolTip.SetToolTip(btnMSSettings, locNastaveniPripojeniKDatabazi);
        }

        public bbDBLOGIN()
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string AppUser
        {
            get => appUser;
            set => appUser = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string AppPassword
        {
            get => appPassword;
            set => appPassword = value;
        }

        /// <summary>
        /// Resets only the two database boxes; the server, user and password boxes keep their
        /// values.
        /// </summary>
        public void ClearDatabases()
        {
            eFBDatabase.Text = d.dp.퀣();
            eMSDatabase.Text = d.dp.퀣();
        }

        /// <summary>
        /// The selected tab decides the engine. The tab's user and password are first copied into
        /// AppUser and AppPassword, then copied onto the returned bbDB. The hidden connection
        /// fields are passed as they stand. If neither tab is selected, an exception is thrown.
        /// </summary>
        public bbDB GetDatabase(bbDBSVersionInfo version)
        {
            if (ReferenceEquals(tabControl.SelectedTab, tabFirebird))
            {
                AppUser = eFBUser.Text;
                AppPassword = eFBPassword.Text;
                bbDB db = bbDB.DatabaseOpenFirebird(version, eFBServer.Text, fbDBUser, fbDBPassword, fbPort, eFBDatabase.Text, true);
                db.AppUser = AppUser;
                db.AppPassword = AppPassword;
                return db;
            }
            
            if (ReferenceEquals(tabControl.SelectedTab, tabMSSQL))
            {
                AppUser = eMSUser.Text;
                AppPassword = eMSPassword.Text;
                bbDB db = bbDB.DatabaseOpenMSSQL(version, eMSServer.Text, msWindowsAuth, msDBUser, msDBPassword, eMSDatabase.Text, true);
                db.AppUser = AppUser;
                db.AppPassword = AppPassword;
                return db;
            }

            throw new Exception(d.dp.퀕큋());
        }

        /// <summary>
        /// SET_DB records only the active tab, but the settings of both tabs are then written. A
        /// tab that was filled in earlier is therefore kept even while the other tab is in use.
        /// </summary>
        public void SaveSettings(string instanceID, bool savePassword)
        {
            if (ReferenceEquals(tabControl.SelectedTab, tabFirebird))
            {
                SET_DB.SetValue(d.dp.퀕쿴(), instanceID, bbAppSettingsValueAccess.USER, null);
            }

            if (ReferenceEquals(tabControl.SelectedTab, tabMSSQL))
            {
                SET_DB.SetValue(d.dp.퀕큙(), instanceID, bbAppSettingsValueAccess.USER, null);
            }

            SaveFBSettings(instanceID, savePassword);
            SaveMSSettings(instanceID, savePassword);
        }

        /// <summary>
        /// The first argument to GetValue is the same value SaveSettings writes for the Firebird
        /// tab. A stored value that matches neither tab leaves the selection unchanged. Both tabs
        /// are loaded in either case.
        /// </summary>
        public void LoadSettings(string instanceID)
        {
            string db = SET_DB.GetValue(d.dp.퀕쿴(), instanceID, null);

            if (db == d.dp.퀕쿴())
            {
                tabControl.SelectedTab = tabFirebird;
            }

            if (db == d.dp.퀕큙())
            {
                tabControl.SelectedTab = tabMSSQL;
            }

            LoadFBSettings(instanceID);
            LoadMSSettings(instanceID);
        }

        /// <summary>
        /// Focuses the password box of the active tab, and any exception thrown by Focus is caught
        /// and dropped.
        /// </summary>
        public void SetFocus()
        {
            try
            {
                if (ReferenceEquals(tabControl.SelectedTab, tabFirebird))
                {
                    eFBPassword.Focus();
                }
                if (ReferenceEquals(tabControl.SelectedTab, tabMSSQL))
                {
                    eMSPassword.Focus();
                }
            }
            catch{}
        }

        /// <summary>
        /// Only the active tab's password box receives the text; the other tab's box keeps its
        /// value.
        /// </summary>
        public void SetPassword(string pass)
        {
            if (ReferenceEquals(tabControl.SelectedTab, tabFirebird))
            {
                eFBPassword.Text = pass;
            }
            if (ReferenceEquals(tabControl.SelectedTab, tabMSSQL))
            {
                eMSPassword.Text = pass;
            }
        }

        /// <summary>
        /// Wired to btnNewDatabase. A save dialog is used here so that a path to a file that does
        /// not yet exist can be chosen, with fdb as the default extension. The box changes only
        /// when the user clicks OK.
        /// </summary>
        private void ButtonBrowseClick(object a, EventArgs b)
        {
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                eFBDatabase.Text = this.saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Starts the dialog at the current path; on cancel, eFBDatabase keeps its text.
        /// </summary>
        private void ButtonOpenClick(object a, EventArgs b)
        {
            openFileDialog.FileName = eFBDatabase.Text;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                eFBDatabase.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// The engine user, password and port are always written. With savePassword false, the
        /// application password is overwritten with the value from d.dp.퀣(), so any previously
        /// stored one is replaced rather than left in place.
        /// </summary>
        public void SaveFBSettings(string instanceID, bool savePassword)
        {
            SET_FBServer.SetValue(eFBServer.Text, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_FBPort.SetValue(fbPort, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_FBDatabase.SetValue(eFBDatabase.Text, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_FBUser.SetValue(eFBUser.Text, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_FBDBUser.SetValue(fbDBUser, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_FBDBPassword.SetValue(fbDBPassword, instanceID, bbAppSettingsValueAccess.USER, null);

            if (savePassword)
            {
                SET_FBPassword.SetValue(eFBPassword.Text, instanceID, bbAppSettingsValueAccess.USER, null);
            }
            else
            {
                SET_FBPassword.SetValue(d.dp.퀣(), instanceID, bbAppSettingsValueAccess.USER, null);
            }
        }

        /// <summary>
        /// Fills the visible boxes and the hidden fields of the Firebird tab. The default passed
        /// for each hidden field matches its field initializer.
        /// </summary>
        public void LoadFBSettings(string instanceID)
        {
            eFBServer.Text = SET_FBServer.GetValue(d.dp.퀣(), instanceID, null);
            fbPort = SET_FBPort.GetValue(d.dp.퀪퀷(), instanceID, null);
            eFBDatabase.Text = SET_FBDatabase.GetValue(d.dp.퀣(), instanceID, null);
            eFBUser.Text = SET_FBUser.GetValue(d.dp.큜퀎(), instanceID, null);
            eFBPassword.Text = SET_FBPassword.GetValue(d.dp.퀣(), instanceID, null);
            fbDBUser = SET_FBDBUser.GetValue(d.dp.퀪퀤(), instanceID, null);
            fbDBPassword = SET_FBDBPassword.GetValue(d.dp.퀪퀲(), instanceID, null);
        }

        /// <summary>
        /// Changes made in the dialog reach only the private fields. They are stored only when
        /// SaveFBSettings runs later, and Cancel discards them.
        /// </summary>
        private void ButtonFBSettingsClick(object a, EventArgs b)
        {
            using (dlgDBFirebird dlg = new dlgDBFirebird())
            {
                dlg.eUser.Text = fbDBUser;
                dlg.ePassword.Text = fbDBPassword;
                dlg.ePort.Text = fbPort;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    fbDBUser = dlg.eUser.Text;
                    fbDBPassword = dlg.ePassword.Text;
                    fbPort = dlg.ePort.Text;
                }
            }
        }


        /// <summary>
        /// Works like SaveFBSettings, plus the Windows-auth flag. Nothing here depends on which tab
        /// is active.
        /// </summary>
        public void SaveMSSettings(string instanceID, bool savePassword)
        {
            SET_MSServer.SetValue(eMSServer.Text, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_MSDatabase.SetValue(eMSDatabase.Text, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_MSUser.SetValue(eMSUser.Text, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_MSDBUser.SetValue(msDBUser, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_MSDBPassword.SetValue(msDBPassword, instanceID, bbAppSettingsValueAccess.USER, null);
            SET_MSDBWindowsAuth.SetValue(msWindowsAuth, instanceID, bbAppSettingsValueAccess.USER, null);

            if (savePassword)
            {
                SET_MSPassword.SetValue(eMSPassword.Text, instanceID, bbAppSettingsValueAccess.USER, null);
            }
            else
            {
                SET_MSPassword.SetValue(d.dp.퀣(), instanceID, bbAppSettingsValueAccess.USER, null);
            }
        }

        public void LoadMSSettings(string instanceID)
        {
            eMSServer.Text = SET_MSServer.GetValue(d.dp.퀣(), instanceID, null);
            eMSDatabase.Text = SET_MSDatabase.GetValue(d.dp.퀣(), instanceID, null);

            // The loaded database name is added as a combo item so that it appears in the list.
            // Items is not cleared first, so each call appends another entry.
            if (eMSDatabase.Text.Trim() != d.dp.퀣())
            {
                eMSDatabase.Items.Add(eMSDatabase.Text);
            }

            eMSUser.Text = SET_MSUser.GetValue(d.dp.큜퀎(), instanceID, null);
            eMSPassword.Text = SET_MSPassword.GetValue(d.dp.퀣(), instanceID, null);
            msDBUser = SET_MSDBUser.GetValue(d.dp.퀕퀵(), instanceID, null);
            msDBPassword = SET_MSDBPassword.GetValue(d.dp.퀕퀵(), instanceID, null);
            msWindowsAuth = SET_MSDBWindowsAuth.GetValue(false, instanceID, null);

        }

        /// <summary>
        /// On OK, copies the dialog's user, password and Windows-auth state into the fields that
        /// GetDatabase and SaveMSSettings read; Cancel leaves them unchanged.
        /// </summary>
        private void ButtonMSSettingsClick(object a, EventArgs b)
        {
            using (dlgDBMSSQL dlg = new dlgDBMSSQL())
            {
                dlg.eUser.Text = msDBUser;
                dlg.ePassword.Text = msDBPassword;
                dlg.eWindowsAuth.Checked = msWindowsAuth;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    msDBUser = dlg.eUser.Text;
                    msDBPassword = dlg.ePassword.Text;
                    msWindowsAuth = dlg.eWindowsAuth.Checked;
                }
            }
        }

        /// <summary>
        /// imageList and toolTip are created with components as their container, so disposing
        /// components disposes both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, text and images come from the control's resources through ApplyResources. The
        /// click handlers for the three Firebird buttons and the MS SQL settings button are
        /// attached here. Layout is suspended while the two tabs are filled and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(bbDBLOGIN));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabFirebird = new System.Windows.Forms.TabPage();
            this.btnFBSettings = new System.Windows.Forms.Button();
            this.btnOpenDatabase = new System.Windows.Forms.Button();
            this.btnNewDatabase = new System.Windows.Forms.Button();
            this.eFBDatabase = new System.Windows.Forms.TextBox();
            this.eFBPassword = new System.Windows.Forms.TextBox();
            this.eFBUser = new System.Windows.Forms.TextBox();
            this.eFBServer = new System.Windows.Forms.TextBox();
            this.labelFB1 = new System.Windows.Forms.Label();
            this.labelFB2 = new System.Windows.Forms.Label();
            this.labelFB3 = new System.Windows.Forms.Label();
            this.labelFB4 = new System.Windows.Forms.Label();
            this.tabMSSQL = new System.Windows.Forms.TabPage();
            this.eMSDatabase = new System.Windows.Forms.ComboBox();
            this.btnMSSettings = new System.Windows.Forms.Button();
            this.eMSServer = new System.Windows.Forms.TextBox();
            this.eMSPassword = new System.Windows.Forms.TextBox();
            this.eMSUser = new System.Windows.Forms.TextBox();
            this.labelMS1 = new System.Windows.Forms.Label();
            this.labelMS2 = new System.Windows.Forms.Label();
            this.labelMS3 = new System.Windows.Forms.Label();
            this.labelMS4 = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tabControl.SuspendLayout();
            this.tabFirebird.SuspendLayout();
            this.tabMSSQL.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabFirebird);
            this.tabControl.Controls.Add(this.tabMSSQL);
            componentResourceManager.ApplyResources(this.tabControl, "cby");
            this.tabControl.ImageList = this.imageList;
            this.tabControl.Name = "cby";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabFirebird
            // 
            this.tabFirebird.Controls.Add(this.btnFBSettings);
            this.tabFirebird.Controls.Add(this.btnOpenDatabase);
            this.tabFirebird.Controls.Add(this.btnNewDatabase);
            this.tabFirebird.Controls.Add(this.eFBDatabase);
            this.tabFirebird.Controls.Add(this.eFBPassword);
            this.tabFirebird.Controls.Add(this.eFBUser);
            this.tabFirebird.Controls.Add(this.eFBServer);
            this.tabFirebird.Controls.Add(this.labelFB1);
            this.tabFirebird.Controls.Add(this.labelFB2);
            this.tabFirebird.Controls.Add(this.labelFB3);
            this.tabFirebird.Controls.Add(this.labelFB4);
            componentResourceManager.ApplyResources(this.tabFirebird, "cbz");
            this.tabFirebird.Name = "cbz";
            this.tabFirebird.UseVisualStyleBackColor = true;
            // 
            // btnFBSettings
            // 
            componentResourceManager.ApplyResources(this.btnFBSettings, "ccd");
            this.btnFBSettings.Name = "ccd";
            this.toolTip.SetToolTip(this.btnFBSettings, componentResourceManager.GetString("ccd.ToolTip"));
            this.btnFBSettings.UseVisualStyleBackColor = true;
            this.btnFBSettings.Click += new System.EventHandler(this.ButtonFBSettingsClick);
            // 
            // btnOpenDatabase
            // 
            componentResourceManager.ApplyResources(this.btnOpenDatabase, "cce");
            this.btnOpenDatabase.Name = "cce";
            this.toolTip.SetToolTip(this.btnOpenDatabase, componentResourceManager.GetString("cce.ToolTip"));
            this.btnOpenDatabase.UseVisualStyleBackColor = true;
            this.btnOpenDatabase.Click += new System.EventHandler(this.ButtonOpenClick);
            // 
            // btnNewDatabase
            // 
            componentResourceManager.ApplyResources(this.btnNewDatabase, "ccf");
            this.btnNewDatabase.Name = "ccf";
            this.toolTip.SetToolTip(this.btnNewDatabase, componentResourceManager.GetString("ccf.ToolTip"));
            this.btnNewDatabase.UseVisualStyleBackColor = true;
            this.btnNewDatabase.Click += new System.EventHandler(this.ButtonBrowseClick);
            // 
            // eFBDatabase
            // 
            componentResourceManager.ApplyResources(this.eFBDatabase, "eFBDatabase");
            this.eFBDatabase.Name = "eFBDatabase";
            // 
            // eFBPassword
            // 
            componentResourceManager.ApplyResources(this.eFBPassword, "ccj");
            this.eFBPassword.Name = "ccj";
            // 
            // eFBUser
            // 
            componentResourceManager.ApplyResources(this.eFBUser, "cck");
            this.eFBUser.Name = "cck";
            // 
            // eFBServer
            // 
            componentResourceManager.ApplyResources(this.eFBServer, "eFBServer");
            this.eFBServer.Name = "eFBServer";
            // 
            // labelFB1
            // 
            componentResourceManager.ApplyResources(this.labelFB1, "ccg");
            this.labelFB1.Name = "ccg";
            // 
            // labelFB2
            // 
            componentResourceManager.ApplyResources(this.labelFB2, "ccl");
            this.labelFB2.Name = "ccl";
            // 
            // labelFB3
            // 
            componentResourceManager.ApplyResources(this.labelFB3, "ccm");
            this.labelFB3.Name = "ccm";
            // 
            // labelFB4
            // 
            componentResourceManager.ApplyResources(this.labelFB4, "cch");
            this.labelFB4.Name = "cch";
            // 
            // tabMSSQL
            // 
            this.tabMSSQL.Controls.Add(this.eMSDatabase);
            this.tabMSSQL.Controls.Add(this.btnMSSettings);
            this.tabMSSQL.Controls.Add(this.eMSServer);
            this.tabMSSQL.Controls.Add(this.eMSPassword);
            this.tabMSSQL.Controls.Add(this.eMSUser);
            this.tabMSSQL.Controls.Add(this.labelMS1);
            this.tabMSSQL.Controls.Add(this.labelMS2);
            this.tabMSSQL.Controls.Add(this.labelMS3);
            this.tabMSSQL.Controls.Add(this.labelMS4);
            componentResourceManager.ApplyResources(this.tabMSSQL, "ccc");
            this.tabMSSQL.Name = "ccc";
            this.tabMSSQL.UseVisualStyleBackColor = true;
            // 
            // eMSDatabase
            // 
            this.eMSDatabase.FormattingEnabled = true;
            componentResourceManager.ApplyResources(this.eMSDatabase, "ccu");
            this.eMSDatabase.Name = "ccu";
            // 
            // btnMSSettings
            // 
            componentResourceManager.ApplyResources(this.btnMSSettings, "ccn");
            this.btnMSSettings.Name = "ccn";
            this.toolTip.SetToolTip(this.btnMSSettings, componentResourceManager.GetString("ccn.ToolTip"));
            this.btnMSSettings.UseVisualStyleBackColor = true;
            this.btnMSSettings.Click += new System.EventHandler(this.ButtonMSSettingsClick);
            // 
            // eMSServer
            // 
            componentResourceManager.ApplyResources(this.eMSServer, "eMSServer");
            this.eMSServer.Name = "eMSServer";
            // 
            // eMSPassword
            // 
            componentResourceManager.ApplyResources(this.eMSPassword, "cco");
            this.eMSPassword.Name = "cco";
            // 
            // eMSUser
            // 
            componentResourceManager.ApplyResources(this.eMSUser, "ccp");
            this.eMSUser.Name = "ccp";
            // 
            // labelMS1
            // 
            componentResourceManager.ApplyResources(this.labelMS1, "ccq");
            this.labelMS1.Name = "ccq";
            // 
            // labelMS2
            // 
            componentResourceManager.ApplyResources(this.labelMS2, "퀯");
            this.labelMS2.Name = "퀯";
            // 
            // labelMS3
            // 
            componentResourceManager.ApplyResources(this.labelMS3, "ccr");
            this.labelMS3.Name = "ccr";
            // 
            // labelMS4
            // 
            componentResourceManager.ApplyResources(this.labelMS4, "ccs");
            this.labelMS4.Name = "ccs";
            // 
            // imageList
            // 
            this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)(componentResourceManager.GetObject("cca.ImageStream"));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "hdd");
            this.imageList.Images.SetKeyName(1, "table");
            this.imageList.Images.SetKeyName(2, "table_multiple");
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            componentResourceManager.ApplyResources(this.openFileDialog, "ccb");
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "fdb";
            componentResourceManager.ApplyResources(this.saveFileDialog, "cct");
            // 
            // bbDBLOGIN
            // 
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "bbDBLOGIN";
            this.tabControl.ResumeLayout(false);
            this.tabFirebird.ResumeLayout(false);
            this.tabFirebird.PerformLayout();
            this.tabMSSQL.ResumeLayout(false);
            this.tabMSSQL.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
