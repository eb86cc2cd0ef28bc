/*
 * Reads a database's version state and shows it in header labels and a details tab, runs the
 * structure upgrade, and exports the database to a .bak file. On load, BAL_Update reads
 * database.VersionState into the labels. The upgrade button runs BALInitializeAsync on a pool
 * thread and then reads the state again. While the upgrade runs, isBusy is set and FormClosing
 * checks it. Log messages are written into txtLog by BALstWriter, the writer handed to the log
 * listener.
 */
using lornerex.App;
using lornerex.DBII;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Shows the database identity and version state, runs the structure upgrade with a log, and
    /// can export the database to a file.
    /// </summary>
    public class TG_DBUPDATE : Form
    {
        public static bbVersionText v001 = new bbVersionText("23.4.2026 2026.042.23", "04.05; Přidán kontextový parametr {p} pro typ pole v {tx}.");

        public static bbL loc_CilovaDatabazeJePrazdna = new bbL("Cílová databáze je prázdná.", "");
        public static bbL loc_NeznamaDatabaze = new bbL("Neznámá databáze.", "");
        public static bbL loc_CiziDatabaze = new bbL("Jedná se o cizí databázi.", "");
        public static bbL loc_VyssiVerzeDatabaze = new bbL("Jedná se o vyšší verzi databáze.", "");
        public static bbL loc_NizsiVerzeDatabaze = new bbL("Jedná se o nižší verzi databáze.", "");
        public static bbL loc_AktualizaceStruktury = new bbL("Nutná aktualizace struktury databáze na verzi {0}.", "");
        public static bbL locIdentifikaceDatabaze = new bbL("Identifikace databáze: ", "");
        public static bbL locVerze = new bbL(" verze ", "");

        private bbDB database;
        bbAppLogUIListener logListener;
        bool isBusy = false;
        private IContainer components = null;
        System.Windows.Forms.TextBox txtLog;
        System.Windows.Forms.Button cmdUpdateDatabase;
        System.Windows.Forms.Button cmdClose;
        System.Windows.Forms.TextBox txtVersionState;
        System.Windows.Forms.Label lblIdentification;
        System.Windows.Forms.SaveFileDialog saveFileDialog;
        System.Windows.Forms.Panel pnlButtons;
        System.Windows.Forms.OpenFileDialog openFileDialog;
        System.Windows.Forms.Panel pnlMain;
        System.Windows.Forms.TabControl tabControl;
        System.Windows.Forms.TabPage tabLog;
        System.Windows.Forms.TabPage tabDetails;
        System.Windows.Forms.Panel pnlHeader;
        System.Windows.Forms.Panel pnlHeaderText;
        System.Windows.Forms.Label lblState;
        System.Windows.Forms.Label lblTitle;
        System.Windows.Forms.PictureBox picLogo;

        /// <summary>
        /// The form's ID is cast to ulong to create this progress object. The same instance is
        /// passed to DatabaseInitialize and also takes the error text from BALInitializeAsync.
        /// </summary>
        private readonly bbAppProgress_ths progress = new bbAppProgress_ths((ulong)STG_FormID.frm_DBUPDATE, null);
        public bbAppProgress_ths Progress { get { return progress; } }




        /// <summary>
        /// This constructor leaves database null, so Load skips the refresh and no log listener is
        /// created.
        /// </summary>
        public TG_DBUPDATE(bbLng lng)
        {
            InitializeComponent();

            // Called after InitializeComponent, so every control it is given already exists.
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }




        public TG_DBUPDATE(bbDB db)
        {
            database = db;
            InitializeComponent();

            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            // Created after InitializeComponent because the writer writes into txtLog.
            logListener = new bbAppLogUIListener(BALstWriter);
        }




        /// <summary>
        /// Maps a version state to its localized text. A state with no entry here, such as Same,
        /// yields "##NA##".
        /// </summary>
        public string STATE_STR(bbDBSVersionState state)
        {
            string res = "##NA##";
            // Each check runs on its own and the states differ, so at most one assignment applies.
            // State ok has no entry either, so after a clean upgrade lblState shows "##NA##".
            if (state == bbDBSVersionState.empty) { res = (string)loc_CilovaDatabazeJePrazdna; }
            if (state == bbDBSVersionState.unknownDatabase) { res = (string)loc_NeznamaDatabaze; }
            if (state == bbDBSVersionState.badDatabaseID) { res = (string)loc_CiziDatabaze; }
            if (state == bbDBSVersionState.lowerDatabaseVersion) { res = (string)loc_VyssiVerzeDatabaze; }
            if (state == bbDBSVersionState.needUpdateVersion) { res = (string)loc_NizsiVerzeDatabaze; }
            if (state == bbDBSVersionState.needUpdate) { res = (string)loc_AktualizaceStruktury; }

            return res;
        }




        private void Form1_Load(object? sender, EventArgs e)
        {
            // Without a database there is no VersionState to read, so the labels keep their
            // designer text.
            if (database == null) { return; }
            BAL_Update();
        }




        void BAL_Update()
        {
            // The Details tab shows the whole state object's ToString, while the header shows only
            // the mapped text.
            txtVersionState.Text = database.VersionState.ToString();

            lblState.Text = STATE_STR(database.VersionState.State);
            // The label reads the localized prefix, the database ID, the localized " verze " text,
            // a tab, then the version's text. The empty string adds nothing.
            lblIdentification.Text = (string)locIdentifikaceDatabaze + database.VersionState.DatabaseID + "" + (string)locVerze + "\t" + database.VersionState.DatabaseVersion.ToString();
        }




        void BALstWriter(bbAppLogMessage msg)
        {
            // Each line starts with a timestamp such as 14:03:07, then a tab, the message type's
            // text, a tab, the message and a line break.
            string ss = DateTime.Now.ToString("HH:mm:ss") + "\t" + msg.MessageType.ToString() + "\t" + msg.Message + Environment.NewLine;
            ss = ss + txtLog.Text;
            // The newest entry goes on top. Once the text passes 60000 characters the tail is cut,
            // so the oldest entries are dropped first.
            if (ss.Length > 60000) { ss = ss.Substring(0, 60000); }

            txtLog.Text = ss;
            // Refresh repaints the box at once instead of waiting for the next paint message.
            txtLog.Refresh();
        }




        async Task BALInitializeAsync()
        {
            try
            {
                isBusy = true;
                // The initialization type passed here asks DatabaseInitialize to update the
                // version and initialize objects.
                await database.DatabaseInitialize(Progress, bbDB.enInitializationType.UpdateVersionAndInitializeObjects);
            }
            catch (Exception ex)
            {
                // Only the message is logged; the exception type and stack trace are dropped.
                Progress.WriteError(ex.Message);
            }
            // Reached on success and on failure, so the form can be closed again. Errors go to the
            // progress log and never reach the click handler.
            isBusy = false;
        }




        private async void CmdUpdateDatabase_Click(object? sender, EventArgs e)
        {
            // Both buttons stay disabled until the upgrade ends, so it can't start twice or be
            // closed midway.
            cmdUpdateDatabase.Enabled = false;
            cmdClose.Enabled = false;

            // The upgrade runs on a pool thread, which keeps the window responsive while it works.
            await Task.Run(BALInitializeAsync);

            // The await resumes on the UI thread's synchronization context, so the labels can be
            // set here. Reading the state again shows the result of the upgrade.
            BAL_Update();

            cmdUpdateDatabase.Enabled = true;
            cmdClose.Enabled = true;

            // The dialog closes by itself with a Cancel result only when the upgrade left the
            // database current. Otherwise it stays open so the log can be read.
            if (database.VersionState.State == bbDBSVersionState.ok)
            {
                // The handler ignores both arguments, so passing nulls is enough.
                CmdClose_Click(null, null);
            }
        }




        private void CmdClose_Click(object? sender, EventArgs e)
        {
            // The result is Cancel on every path, so a caller can't tell a completed upgrade from
            // a plain close by the dialog result.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }




        private void CmdBackup_Click(object? sender, EventArgs e)
        {
            try
            {
                if (saveFileDialog.ShowDialog(this) != DialogResult.OK) { return; }

                // The export gets a fresh progress object instead of the form's Progress.
                bbAppProgress_ths bp = new bbAppProgress_ths("Tisk", null);

                // The usings are nested, so the file stream is closed before the commander is
                // disposed.
                using (var conn = database.CreateCommander())
                {
                    // CreateNew throws if the file already exists. The message box below then
                    // shows the error and nothing is written.
                    using (FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.CreateNew))
                    {
                        database.Administration.ExportDatabase_ver01(bp, conn, fs);
                    }
                }

                (bbApp.Properties)["DefaultImportExportPath"] = saveFileDialog.FileName;

                // The default path is stored only after a successful export. Any exception jumps
                // to the catch first.
                BAL_Update();
            }
            catch (Exception ex)
            {
                // A cancelled save dialog returned earlier, so only real failures reach this box.
                MessageBox.Show(ex.Message);
            }
        }




        private void CmdExit_Click(object? sender, EventArgs e)
        {

        }




        private void TG_DBUPDATE_FormClosing(object? sender, FormClosingEventArgs e)
        {
            // Closing is refused while the upgrade runs, whether the user or the code asks for it.
            if (isBusy == true) { e.Cancel = true; }
        }




        protected override void Dispose(bool disposing)
        {
            // Child controls sit in the Controls collection, and base.Dispose releases them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }




        /// <summary>
        /// Docking follows reverse z-order, so the last control added docks first. For the form,
        /// lblIdentification takes the bottom 26 pixels (y 484), pnlButtons sits above it at y 440,
        /// and pnlMain fills the remaining 440. In pnlButtons, cmdClose docks right first (x 708),
        /// and cmdUpdateDatabase lands to its left (x 508).
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TG_DBUPDATE));
            txtLog = new System.Windows.Forms.TextBox();
            cmdUpdateDatabase = new System.Windows.Forms.Button();
            cmdClose = new System.Windows.Forms.Button();
            txtVersionState = new System.Windows.Forms.TextBox();
            lblIdentification = new System.Windows.Forms.Label();
            saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            pnlButtons = new System.Windows.Forms.Panel();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            pnlMain = new System.Windows.Forms.Panel();
            tabControl = new System.Windows.Forms.TabControl();
            tabLog = new System.Windows.Forms.TabPage();
            tabDetails = new System.Windows.Forms.TabPage();
            picLogo = new System.Windows.Forms.PictureBox();
            pnlHeader = new System.Windows.Forms.Panel();
            pnlHeaderText = new System.Windows.Forms.Panel();
            lblTitle = new System.Windows.Forms.Label();
            lblState = new System.Windows.Forms.Label();
            pnlButtons.SuspendLayout();
            pnlMain.SuspendLayout();
            tabControl.SuspendLayout();
            tabLog.SuspendLayout();
            tabDetails.SuspendLayout();
            ((ISupportInitialize)picLogo).BeginInit();
            pnlHeader.SuspendLayout();
            pnlHeaderText.SuspendLayout();
            SuspendLayout();
            // 
            // txtLog
            // 
            txtLog.BackColor = Color.FromArgb(245, 247, 250);
            txtLog.BorderStyle = BorderStyle.None;
            txtLog.Dock = DockStyle.Fill;
            txtLog.Font = new Font("Consolas", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
            txtLog.Location = new Point(10, 10);
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.Size = new Size(870, 189);
            txtLog.TabIndex = 0;
            txtLog.WordWrap = false;
            // 
            // cmdUpdateDatabase
            // 
            cmdUpdateDatabase.Dock = DockStyle.Right;
            cmdUpdateDatabase.Location = new Point(508, 10);
            cmdUpdateDatabase.Name = "cmdUpdateDatabase";
            cmdUpdateDatabase.Size = new Size(200, 24);
            cmdUpdateDatabase.TabIndex = 2;
            cmdUpdateDatabase.Text = "Aktualizovat databázi";
            cmdUpdateDatabase.UseVisualStyleBackColor = true;
            cmdUpdateDatabase.Click += CmdUpdateDatabase_Click;
            // 
            // cmdClose
            // 
            cmdClose.Dock = DockStyle.Right;
            cmdClose.Location = new Point(708, 10);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(200, 24);
            cmdClose.TabIndex = 3;
            cmdClose.Text = "Zavřít";
            cmdClose.UseVisualStyleBackColor = true;
            cmdClose.Click += CmdClose_Click;
            // 
            // txtVersionState
            // 
            txtVersionState.BackColor = Color.FromArgb(245, 247, 250);
            txtVersionState.BorderStyle = BorderStyle.None;
            txtVersionState.Dock = DockStyle.Fill;
            txtVersionState.Font = new Font("Consolas", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
            txtVersionState.Location = new Point(10, 10);
            txtVersionState.Multiline = true;
            txtVersionState.Name = "txtVersionState";
            txtVersionState.ScrollBars = ScrollBars.Both;
            txtVersionState.Size = new Size(870, 312);
            txtVersionState.TabIndex = 1;
            txtVersionState.WordWrap = false;
            // 
            // lblIdentification
            // 
            lblIdentification.Dock = DockStyle.Bottom;
            lblIdentification.ForeColor = Color.RoyalBlue;
            lblIdentification.Location = new Point(0, 484);
            lblIdentification.Name = "lblIdentification";
            lblIdentification.Padding = new Padding(8, 0, 20, 0);
            lblIdentification.Size = new Size(918, 26);
            lblIdentification.TabIndex = 6;
            lblIdentification.Text = "Identifikace databáze: ";
            lblIdentification.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // saveFileDialog
            // 
            saveFileDialog.DefaultExt = "bak";
            saveFileDialog.Filter = "Záloha databáze|*.bak";
            // 
            // pnlButtons
            // 
            pnlButtons.Controls.Add(cmdUpdateDatabase);
            pnlButtons.Controls.Add(cmdClose);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Location = new Point(0, 440);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Padding = new Padding(10, 10, 10, 10);
            pnlButtons.Size = new Size(918, 44);
            pnlButtons.TabIndex = 8;
            // 
            // openFileDialog
            // 
            openFileDialog.DefaultExt = "bak";
            openFileDialog.Filter = "Záloha databáze|*.bak";
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(tabControl);
            pnlMain.Controls.Add(pnlHeader);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Padding = new Padding(10, 10, 10, 10);
            pnlMain.Size = new Size(918, 440);
            pnlMain.TabIndex = 12;
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabLog);
            tabControl.Controls.Add(tabDetails);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(10, 185);
            tabControl.Name = "tabControl";
            tabControl.Padding = new Point(8, 8);
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(898, 245);
            tabControl.TabIndex = 17;
            // 
            // tabLog
            // 
            tabLog.Controls.Add(txtLog);
            tabLog.Location = new Point(4, 32);
            tabLog.Name = "tabLog";
            tabLog.Padding = new Padding(10);
            tabLog.Size = new Size(890, 209);
            tabLog.TabIndex = 0;
            tabLog.Text = "Průběh";
            tabLog.UseVisualStyleBackColor = true;
            // 
            // tabDetails
            // 
            tabDetails.Controls.Add(txtVersionState);
            tabDetails.Location = new Point(4, 32);
            tabDetails.Name = "tabDetails";
            tabDetails.Padding = new Padding(10);
            tabDetails.Size = new Size(890, 332);
            tabDetails.TabIndex = 1;
            tabDetails.Text = "Podrobnosti";
            tabDetails.UseVisualStyleBackColor = true;
            // 
            // picLogo
            // 
            picLogo.Dock = DockStyle.Left;
            picLogo.Image = (Image)resources.GetObject("picLogo.Image");
            picLogo.Location = new Point(10, 10);
            picLogo.Margin = new Padding(2, 3, 2, 3);
            picLogo.Name = "picLogo";
            picLogo.Size = new Size(133, 155);
            picLogo.TabIndex = 18;
            picLogo.TabStop = false;
            // 
            // pnlHeader
            // 
            pnlHeader.Controls.Add(pnlHeaderText);
            pnlHeader.Controls.Add(picLogo);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new Point(10, 10);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Padding = new Padding(10);
            pnlHeader.Size = new Size(898, 175);
            pnlHeader.TabIndex = 19;
            // 
            // pnlHeaderText
            // 
            pnlHeaderText.Controls.Add(lblState);
            pnlHeaderText.Controls.Add(lblTitle);
            pnlHeaderText.Dock = DockStyle.Fill;
            pnlHeaderText.Location = new Point(143, 10);
            pnlHeaderText.Name = "pnlHeaderText";
            pnlHeaderText.Size = new Size(745, 155);
            pnlHeaderText.TabIndex = 19;
            // 
            // lblTitle
            // 
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Segoe UI", 16f, FontStyle.Regular, GraphicsUnit.Point, 238);
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(745, 33);
            lblTitle.TabIndex = 13;
            lblTitle.Text = "Aktualizace databáze";
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblState
            // 
            lblState.Dock = DockStyle.Top;
            lblState.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 238);
            lblState.ForeColor = Color.Orange;
            lblState.Location = new Point(0, 33);
            lblState.Name = "lblState";
            lblState.Size = new Size(745, 26);
            lblState.TabIndex = 14;
            lblState.Text = "-";
            lblState.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TG_DBUPDATE
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(918, 510);
            Controls.Add(pnlMain);
            Controls.Add(pnlButtons);
            Controls.Add(lblIdentification);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "TG_DBUPDATE";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Aktualizace databáze";
            FormClosing += TG_DBUPDATE_FormClosing;
            Load += Form1_Load;
            pnlButtons.ResumeLayout(false);
            pnlMain.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            tabLog.ResumeLayout(false);
            tabLog.PerformLayout();
            tabDetails.ResumeLayout(false);
            tabDetails.PerformLayout();
            ((ISupportInitialize)picLogo).EndInit();
            pnlHeader.ResumeLayout(false);
            pnlHeaderText.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
