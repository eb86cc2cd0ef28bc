/*
 * A modal dialog that edits one bbImportItem in place. The item constructor copies the task's
 * values into the controls through ShowValues, and the OK button writes them back through
 * SaveValues before closing with DialogResult.OK. Cancel closes without touching the task. The
 * selected import type decides which controls are enabled and what the server caption reads;
 * UpdateControls applies that both after loading and on every type change. The bbLng constructor
 * assigns no task and does not call ShowValues.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Services.Import;

namespace lornerex.Welmerio.WELMERIO.Ctrls
{
    /// <summary>
    /// Dialog for configuring an import task.
    /// </summary>
    public class frmImportItem : Form
    {
        //****************************************************************************
        // Fields:
        /// <summary>
        /// The import task being configured in this dialog.
        /// </summary>
        //--------------------------------------------------------------------------------
        bbImportItem bai;
        /// <summary>
        /// The current version text for this dialog.
        /// </summary>
        //--------------------------------------------------------------------------------
        public static bbVersionText v001 = new bbVersionText(
            "v001",
            "Fixed the dialog layout for the import task editor.");
        /// <summary>
        /// Standard designer container.
        /// </summary>
        //--------------------------------------------------------------------------------
        private IContainer components;
        /// <summary>
        /// Control for editing the task name.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIText cctName;
        /// <summary>
        /// Control for editing the import path.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIText cctPath;
        /// <summary>
        /// Accept button of the dialog.
        /// </summary>
        //--------------------------------------------------------------------------------
        private System.Windows.Forms.Button cmdOK;
        /// <summary>
        /// Cancel button of the dialog.
        /// </summary>
        //--------------------------------------------------------------------------------
        private System.Windows.Forms.Button cmdCn;
        /// <summary>
        /// Folder browser dialog used to pick import paths.
        /// </summary>
        //--------------------------------------------------------------------------------
        private FolderBrowserDialog fbd;
        /// <summary>
        /// Localized caption of the server field for SFTP imports.
        /// </summary>
        //--------------------------------------------------------------------------------
        public static bbL strSftpServer = new bbL("Server", "");
        /// <summary>
        /// Localized caption of the server field for web service imports.
        /// </summary>
        //--------------------------------------------------------------------------------
        public static bbL strServiceUrl = new bbL("Service URL", "");
        /// <summary>
        /// Panel hosting the dialog controls.
        /// </summary>
        //--------------------------------------------------------------------------------
        private FastIIPanel cpaA;
        /// <summary>
        /// Control for editing the server address.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIText cctServer;
        /// <summary>
        /// Control for editing the SFTP port.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIText cctPort;
        /// <summary>
        /// Control for editing the user name.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIText cctUserName;
        /// <summary>
        /// Control for editing the password.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIText cctPassword;
        /// <summary>
        /// Separator panel above the server settings.
        /// </summary>
        //--------------------------------------------------------------------------------
        private Panel pnlSeparatorRemote;
        /// <summary>
        /// Control for selecting the import type.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIICombo cctType;
        /// <summary>
        /// Control for editing the import interval.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIText cctInterval;
        /// <summary>
        /// Control for editing the maximum history.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIText cctMaxHistory;
        /// <summary>
        /// Control for editing the safety overlap.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIText cctSafetyOverlap;
        /// <summary>
        /// Control for selecting recursive search.
        /// </summary>
        //--------------------------------------------------------------------------------
        private ctrlFastIIBool cctRecursive;
        /// <summary>
        /// Separator panel above the timing settings.
        /// </summary>
        //--------------------------------------------------------------------------------
        private Panel pnlSeparatorTiming;

        //****************************************************************************
        // Constructor:
        /// <summary>
        /// Constructor for <seealso cref="frmImportItem"/> taking
        /// parameters<br></br>
        /// </summary>
        /// <param name="lng">The language for translating labels in this form.</param>
        //--------------------------------------------------------------------------------
        public frmImportItem(bbLng lng)
        {
            // Creates the controls and wires their events; everything below depends on these
            // controls existing.
            InitializeComponent();
            // Translates the designer captions with bbApp.Lng; this must follow
            // InitializeComponent so there are controls to translate.
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }
        /// <summary>
        /// Constructor for <seealso cref="frmImportItem"/> taking
        /// parameters<br></br>
        /// </summary>
        /// <param name="item">The import task to edit in this dialog.</param>
        //--------------------------------------------------------------------------------
        public frmImportItem(bbImportItem item)
        {
            // Stores the task first so ShowValues can read it; the dialog writes its edits
            // straight into this same object.
            bai = item;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            // Runs after localization, so the server caption that UpdateControls picks is set
            // after Localize has run.
            ShowValues();
        }

        //****************************************************************************
        // Properties:
        /// <summary>
        /// Gets the selected import type from the combo control.
        /// </summary>
        //--------------------------------------------------------------------------------
        private bbImportType SelectedType
        {
            get
            {
                // Reads the combo's current value, which is not guaranteed to be a bbImportType.
                object type = cctType.Value;
                // Anything that is not a bbImportType, such as null before a selection, is treated
                // as FileSystem; in that case the remote fields are disabled.
                return (type is bbImportType value) ? value : bbImportType.FileSystem;
            }
        }

        //****************************************************************************
        // Methods:
        /// <summary>
        /// Populates the controls with the current import-task values.
        /// </summary>
        //--------------------------------------------------------------------------------
        private void ShowValues()
        {
            cctName.Value = bai.Name;
            cctPath.Value = bai.ImportPath;
            cctRecursive.Value = bai.RecursiveSearch;

            // The three durations are stored as whole seconds on the task and shown as SecondSpan
            // text in fields whose units are d h m s.
            SecondSpan ss = new SecondSpan(bai.ImportIntervalSec);
            cctInterval.Value = ss.ToString();

            SecondSpan hs = new SecondSpan(bai.MaximumHistorySec);
            cctMaxHistory.Value = hs.ToString();

            SecondSpan fs = new SecondSpan(bai.SafetyOverlapSec);
            cctSafetyOverlap.Value = fs.ToString();

            // The numeric port is turned into text here; SaveValues parses it back and
            // range-checks it.
            cctPort.Value = bai.SftpPort.ToString();
            cctServer.Value = bai.SftpServer;
            cctUserName.Value = bai.SftpUserName;
            cctPassword.Value = bai.SftpPassword;
            // Selects the task's type in the combo, bound through its DataConnection to
            // bbImportItem.Type.
            cctType.SetControlValue(bai.Type, null, bai, false);
            // Called explicitly so the enabled states and server caption match the loaded type,
            // whether or not SetControlValue raises OnValueChanged.
            UpdateControls();
        }
        /// <summary>
        /// Copies the current dialog values into the edited import task.
        /// </summary>
        //--------------------------------------------------------------------------------
        private void SaveValues()
        {
            bai.Name = cctName.Value;
            bai.ImportPath = cctPath.Value;
            bai.RecursiveSearch = cctRecursive.Value;

            SecondSpan interval = new SecondSpan();
            // Text that Parse accepts sets Seconds. Each duration passes its own second argument
            // to Parse: 0 here, 2592000 for history and 1 for overlap.
            interval.Parse(cctInterval.Value, 0);
            bai.ImportIntervalSec = interval.Seconds;

            SecondSpan history = new SecondSpan();
            history.Parse(cctMaxHistory.Value, 2592000);
            bai.MaximumHistorySec = history.Seconds;

            SecondSpan safety = new SecondSpan();
            safety.Parse(cctSafetyOverlap.Value, 1);
            bai.SafetyOverlapSec = safety.Seconds;

            // Uses the same fallback as SelectedType, so an empty combo saves FileSystem.
            bai.Type = SelectedType;
            // Server, user name and password are saved even when the selected type disables those
            // fields. Values typed for SFTP therefore stay on the task after switching to
            // FileSystem.
            bai.SftpServer = cctServer.Value;
            bai.SftpUserName = cctUserName.Value;
            bai.SftpPassword = cctPassword.Value;
            // Accepts only a whole number from 1 to 65535. For example, "2222" is stored as is,
            // while "70000", "0", "abc" or an empty field all fall through to the else branch.
            if (int.TryParse(cctPort.Value, out int port) && port > 0 && port <= 65535)
            {
                bai.SftpPort = port;
            }
            else
            {
                // Falls back to 22, the standard SSH port that SFTP uses.
                bai.SftpPort = 22;
            }
        }
        /// <summary>
        /// Updates the enabled state and labels of the type-dependent controls.
        /// </summary>
        //--------------------------------------------------------------------------------
        private void UpdateControls()
        {
            bbImportType type = SelectedType;
            // Splits into three cases: SFTP, Sherlog (the service case), and every other type,
            // which leaves all remote fields disabled.
            bool sftp = type == bbImportType.SFTP;
            bool service = type == bbImportType.Sherlog;
            // The path and the recursive flag apply to every type except the service one; the
            // folder browser stays reachable only through the enabled path control.
            cctPath.Enabled = !service;
            cctRecursive.Enabled = !service;
            // The same text control holds either an SFTP server name or a service address; only
            // its localized caption changes.
            cctServer.Caption.Caption = service ? (string)strServiceUrl : (string)strSftpServer;
            // The server, user name and password are shared by SFTP and the service, but the port
            // applies only to SFTP.
            cctServer.Enabled = sftp || service;
            cctPort.Enabled = sftp;
            cctUserName.Enabled = sftp || service;
            cctPassword.Enabled = sftp || service;
            // History and overlap are disabled for the service type. SaveValues still parses and
            // stores whatever these fields contain.
            cctMaxHistory.Enabled = !service;
            cctSafetyOverlap.Enabled = !service;
        }
        /// <summary>
        /// Stores the values and closes the dialog with OK.
        /// </summary>
        //--------------------------------------------------------------------------------
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Writes the edits into the task before closing, so the caller reads the new values
            // from the object it passed in.
            SaveValues();
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Closes the dialog without storing the values.
        /// </summary>
        //--------------------------------------------------------------------------------
        private void cmdCn_Click(object sender, System.EventArgs e)
        {
            // Leaves the task unchanged. The button also carries DialogResult.Cancel and is the
            // form's CancelButton, so Escape cancels as well.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Lets the user pick the import folder.
        /// </summary>
        //--------------------------------------------------------------------------------
        private void cctPath_OnActionInvoked(object sender, string actionID, object userData)
        {
            // Owned by this form so the browser opens modally over it. If the browser is
            // dismissed, the path text stays as it was.
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                // Replaces any typed path with the chosen folder. The recursive flag is left
                // unchanged.
                cctPath.Value = fbd.SelectedPath;
            }
        }
        /// <summary>
        /// Reacts to a change of the import type.
        /// </summary>
        //--------------------------------------------------------------------------------
        private void cctType_OnValueChanged(object sender, object value)
        {
            // Prefills a default service address only when the server field is blank, so a value
            // the user has already typed is kept. Switching away from the service type does not
            // clear it.
            if (SelectedType == bbImportType.Sherlog && string.IsNullOrWhiteSpace(cctServer.Value))
            {
                cctServer.Value = "https://import.example/service";
            }
            // Refreshes the enabled states and caption for the newly chosen type.
            UpdateControls();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        //--------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only for an explicit Dispose call, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Lets the base Form release its own handle and child controls.
            base.Dispose(disposing);
        }
        /// <summary>
        /// This method is required for Windows Forms designer support.<br></br>
        /// </summary>
        //--------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportItem));
            ctrlFastActionItem ctrlFastActionItem1 = new ctrlFastActionItem();
            cmdOK = new Button();
            cmdCn = new Button();
            fbd = new FolderBrowserDialog();
            cctPath = new ctrlFastIIText();
            cctName = new ctrlFastIIText();
            cpaA = new FastIIPanel();
            cctRecursive = new ctrlFastIIBool();
            pnlSeparatorTiming = new Panel();
            cctInterval = new ctrlFastIIText();
            cctMaxHistory = new ctrlFastIIText();
            cctSafetyOverlap = new ctrlFastIIText();
            pnlSeparatorRemote = new Panel();
            cctType = new ctrlFastIICombo();
            cctServer = new ctrlFastIIText();
            cctPort = new ctrlFastIIText();
            cctUserName = new ctrlFastIIText();
            cctPassword = new ctrlFastIIText();
            cpaA.SuspendLayout();
            SuspendLayout();
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdOK.Location = new System.Drawing.Point(414, 569);
            cmdOK.Margin = new Padding(3, 4, 3, 4);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(87, 26);
            cmdOK.TabIndex = 5;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += cmdOK_Click;
            cmdCn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdCn.DialogResult = DialogResult.Cancel;
            cmdCn.Location = new System.Drawing.Point(319, 569);
            cmdCn.Margin = new Padding(3, 4, 3, 4);
            cmdCn.Name = "cmdCn";
            cmdCn.Size = new System.Drawing.Size(87, 26);
            cmdCn.TabIndex = 6;
            cmdCn.Text = "Cancel";
            cmdCn.UseVisualStyleBackColor = true;
            cmdCn.Click += cmdCn_Click;
            ctrlFastActionItem1.Caption = "";
            ctrlFastActionItem1.ID = "browse";
            ctrlFastActionItem1.Image = (Image)resources.GetObject("ctrlFastActionItem1.Image");
            ctrlFastActionItem1.Visible = true;
            cctPath.Actions.Add(ctrlFastActionItem1);
            cctPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cctPath.AutoWidth = true;
            cctPath.Caption.Caption = "Import path";
            cctPath.Caption.Used = true;
            cctPath.LineEnd = true;
            cctPath.LineStart = true;
            cctPath.Location = new System.Drawing.Point(14, 56);
            cctPath.Margin = new Padding(2);
            cctPath.Name = "cctPath";
            cctPath.Size = new System.Drawing.Size(475, 40);
            cctPath.TabIndex = 1;
            cctPath.Text = "";
            cctPath.ValidationState = true;
            cctPath.Value = "";
            cctPath.OnActionInvoked += cctPath_OnActionInvoked;
            cctName.Caption.Caption = "Name";
            cctName.Caption.Used = true;
            cctName.Location = new System.Drawing.Point(14, 13);
            cctName.Margin = new Padding(2);
            cctName.MeasureValue.MeasureValue = "XXXXXXXXXXXXXXX";
            cctName.MeasureValue.Used = true;
            cctName.Name = "cctName";
            cctName.Size = new System.Drawing.Size(173, 39);
            cctName.TabIndex = 0;
            cctName.Text = "";
            cctName.ValidationState = true;
            cctName.Value = "";
            cpaA.Controls.Add(cctName);
            cpaA.Controls.Add(cctType);
            cpaA.Controls.Add(cctPath);
            cpaA.Controls.Add(cctRecursive);
            cpaA.Controls.Add(pnlSeparatorTiming);
            cpaA.Controls.Add(cctInterval);
            cpaA.Controls.Add(cctMaxHistory);
            cpaA.Controls.Add(cctSafetyOverlap);
            cpaA.Controls.Add(pnlSeparatorRemote);
            cpaA.Controls.Add(cctServer);
            cpaA.Controls.Add(cctPort);
            cpaA.Controls.Add(cctUserName);
            cpaA.Controls.Add(cctPassword);
            cpaA.Dock = DockStyle.Top;
            cpaA.FastLayout = true;
            cpaA.Location = new System.Drawing.Point(12, 11);
            cpaA.Margin = new Padding(3, 4, 3, 4);
            cpaA.Name = "cpaA";
            cpaA.Padding = new Padding(12, 11, 12, 11);
            cpaA.Size = new System.Drawing.Size(503, 521);
            cpaA.TabIndex = 10;
            cpaA.UpdateParentWindowClientHeight = false;
            cctRecursive.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cctRecursive.Caption.Caption = "Recursive search";
            cctRecursive.Caption.Used = true;
            cctRecursive.LineEnd = true;
            cctRecursive.LineStart = true;
            cctRecursive.Location = new System.Drawing.Point(14, 100);
            cctRecursive.Margin = new Padding(2);
            cctRecursive.Name = "cctRecursive";
            cctRecursive.Size = new System.Drawing.Size(98, 40);
            cctRecursive.TabIndex = 21;
            cctRecursive.ValidationState = true;
            cctRecursive.Value = false;
            pnlSeparatorTiming.Location = new System.Drawing.Point(14, 144);
            pnlSeparatorTiming.Name = "pnlSeparatorTiming";
            pnlSeparatorTiming.Size = new System.Drawing.Size(68, 29);
            pnlSeparatorTiming.TabIndex = 20;
            cctInterval.Caption.Caption = "Import interval";
            cctInterval.Caption.Used = true;
            cctInterval.LineEnd = true;
            cctInterval.LineStart = true;
            cctInterval.Location = new System.Drawing.Point(14, 177);
            cctInterval.MeasureValue.MeasureValue = "XXXXXXXXXXXX";
            cctInterval.MeasureValue.Used = true;
            cctInterval.Name = "cctInterval";
            cctInterval.Size = new System.Drawing.Size(325, 39);
            cctInterval.TabIndex = 19;
            cctInterval.Text = "";
            cctInterval.Units.Units = "d h m s";
            cctInterval.Units.Used = true;
            cctInterval.ValidationState = true;
            cctInterval.Value = "";
            cctMaxHistory.Caption.Caption = "Maximum history";
            cctMaxHistory.Caption.Used = true;
            cctMaxHistory.LineEnd = true;
            cctMaxHistory.Location = new System.Drawing.Point(14, 220);
            cctMaxHistory.MeasureValue.MeasureValue = "XXXXXXXXXXXX";
            cctMaxHistory.MeasureValue.Used = true;
            cctMaxHistory.Name = "cctMaxHistory";
            cctMaxHistory.Size = new System.Drawing.Size(325, 39);
            cctMaxHistory.TabIndex = 18;
            cctMaxHistory.Text = "";
            cctMaxHistory.Units.Units = "d h m s";
            cctMaxHistory.Units.Used = true;
            cctMaxHistory.ValidationState = true;
            cctMaxHistory.Value = "";
            cctSafetyOverlap.Caption.Caption = "Safety overlap";
            cctSafetyOverlap.Caption.Used = true;
            cctSafetyOverlap.LineEnd = true;
            cctSafetyOverlap.Location = new System.Drawing.Point(14, 263);
            cctSafetyOverlap.MeasureValue.MeasureValue = "XXXXXXXXXXXX";
            cctSafetyOverlap.MeasureValue.Used = true;
            cctSafetyOverlap.Name = "cctSafetyOverlap";
            cctSafetyOverlap.Size = new System.Drawing.Size(325, 39);
            cctSafetyOverlap.TabIndex = 17;
            cctSafetyOverlap.Text = "";
            cctSafetyOverlap.Units.Units = "d h m s";
            cctSafetyOverlap.Units.Used = true;
            cctSafetyOverlap.ValidationState = true;
            cctSafetyOverlap.Value = "";
            pnlSeparatorRemote.Location = new System.Drawing.Point(14, 306);
            pnlSeparatorRemote.Name = "pnlSeparatorRemote";
            pnlSeparatorRemote.Size = new System.Drawing.Size(68, 29);
            pnlSeparatorRemote.TabIndex = 16;
            cctType.Caption.Caption = "Import type";
            cctType.Caption.Used = true;
            cctType.DataConnection.FullTypeName = "lornerex.Welmerio.Services.Import.bbImportItem";
            cctType.DataConnection.PropertyName = "Type";
            cctType.EnableNull.Enabled = false;
            cctType.EnableNull.Used = true;
            cctType.LineEnd = true;
            cctType.Location = new System.Drawing.Point(191, 13);
            cctType.Margin = new Padding(2);
            cctType.MeasureValue.MeasureValue = "XXXXXXXXXXXXXXXXX";
            cctType.MeasureValue.Used = true;
            cctType.Name = "cctType";
            cctType.Size = new System.Drawing.Size(200, 39);
            cctType.TabIndex = 15;
            cctType.ValidationState = true;
            cctType.OnValueChanged += cctType_OnValueChanged;
            cctServer.AutoWidth = true;
            cctServer.Caption.Caption = "Server";
            cctServer.Caption.Used = true;
            cctServer.LineStart = true;
            cctServer.Location = new System.Drawing.Point(14, 383);
            cctServer.Name = "cctServer";
            cctServer.Size = new System.Drawing.Size(382, 39);
            cctServer.TabIndex = 10;
            cctServer.Text = "";
            cctServer.ValidationState = true;
            cctServer.Value = "";
            cctPort.Caption.Caption = "Port";
            cctPort.Caption.Used = true;
            cctPort.LineEnd = true;
            cctPort.Location = new System.Drawing.Point(400, 383);
            cctPort.MeasureValue.MeasureValue = "XXXXX";
            cctPort.Name = "cctPort";
            cctPort.Size = new System.Drawing.Size(89, 39);
            cctPort.TabIndex = 13;
            cctPort.Text = "";
            cctPort.ValidationState = true;
            cctPort.Value = "";
            cctUserName.AutoWidth = true;
            cctUserName.Caption.Caption = "User name";
            cctUserName.Caption.Used = true;
            cctUserName.LineEnd = true;
            cctUserName.Location = new System.Drawing.Point(14, 426);
            cctUserName.Name = "cctUserName";
            cctUserName.Size = new System.Drawing.Size(475, 39);
            cctUserName.TabIndex = 11;
            cctUserName.Text = "";
            cctUserName.ValidationState = true;
            cctUserName.Value = "";
            cctPassword.AutoWidth = true;
            cctPassword.Caption.Caption = "Password";
            cctPassword.Caption.Used = true;
            cctPassword.LineEnd = true;
            cctPassword.Location = new System.Drawing.Point(14, 469);
            cctPassword.Name = "cctPassword";
            cctPassword.PasswordChar = '*';
            cctPassword.Size = new System.Drawing.Size(475, 39);
            cctPassword.TabIndex = 12;
            cctPassword.Text = "";
            cctPassword.ValidationState = true;
            cctPassword.Value = "";
            AcceptButton = cmdOK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            CancelButton = cmdCn;
            ClientSize = new System.Drawing.Size(527, 621);
            Controls.Add(cpaA);
            Controls.Add(cmdCn);
            Controls.Add(cmdOK);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 4, 3, 4);
            Name = "frmImportItem";
            Padding = new Padding(12, 11, 12, 11);
            Text = "Import task";
            cpaA.ResumeLayout(false);
            cpaA.PerformLayout();
            ResumeLayout(false);
        }
    }
}
