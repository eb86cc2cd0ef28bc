/*
 * Shows the current user's watch-dog messages in a grouped tree grid and lets the user run a
 * background check, filter, edit, mark, delete and print them. RefreshData stores the app info and
 * starts one bbWDProcess worker at a time. When the worker completes, its handler calls
 * RefreshMessages, which loads messages with the two toggle filters and rebuilds the tree. Every
 * toolbar handler reads the appInfo field stored by the last RefreshData or RefreshMessages call.
 * Selection changes call UpdateStates, which enables the buttons that fit the focused message.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Libs.Report;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Reports;
using lornerex.Welmerio.WatchDog;

namespace lornerex.Welmerio.WELMERIO.Ctrls
{
    /// <summary>
    /// Control to browse and manage watch-dog messages.
    /// </summary>
    public class wdMessages : UserControl
    {
        /// <summary>
        /// Shared labels for the refresh button. The first is put before the progress percentage,
        /// the second is restored when the check ends, and the third is shown while it runs. Each
        /// is cast to string where it is assigned.
        /// </summary>
        public static bbL strAktualizace = new bbL("$E de5", "");
        public static bbL strAktualizovat = new bbL("$E be6", "");
        public static bbL strProbihaAktualizace = new bbL("$E ec5", "");
        /// <summary>
        /// constructor
        /// </summary>
        public wdMessages(bbLng lng)
        {
            InitializeComponent();
            // Localization runs after InitializeComponent because it walks the controls that call
            // creates.
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);
        }


        /// <summary>
        /// default constructor
        /// </summary>
        public wdMessages()
        {
            // Same steps as the other constructor, in the same order.
            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);
        }

        /// <summary>
        /// return selected message
        /// </summary>
        public bbWD_MESSAGES Msg
        {
            get
            {
                // Null when nothing is selected or the row's object is not a bbWD_MESSAGES.
                if (fiTreeList.SelectedRow == null)
                {
                    return null;
                }
                else
                {
                    return fiTreeList.SelectedRow.DataObject as bbWD_MESSAGES;
                }
            }
        }

        /// <summary>
        /// upudate status of the buttons
        /// </summary>
        public void UpdateStates()
        {
            // Only PARTIE messages can be edited. Handle and DontHandle apply only to other
            // classes, and the ZNEPLATNENO value picks which of the two is enabled.
            this.tsbModify.Enabled = (Msg != null && Msg.CLASSNAME == bbMSG_CLASS.tagstrMSG_CLASS_PARTIE);
            // Delete is enabled by the focused row alone, but its handler acts on the whole
            // selection.
            this.tsbDelete.Enabled = (Msg != null);
            // For example, a PARTIE message enables Modify and Delete but neither Handle nor
            // DontHandle. A message of another class enables Handle or DontHandle, depending on
            // whether its ZNEPLATNENO is the active or the invalid value.
            this.tsbHandle.Enabled = (Msg != null && Msg.CLASSNAME != bbMSG_CLASS.tagstrMSG_CLASS_PARTIE && Msg.ZNEPLATNENO == bbWD_MESSAGES.tagnbbZNEPLATNENO_ACTIVE);
            this.tsbDontHandle.Enabled = (Msg != null && Msg.CLASSNAME != bbMSG_CLASS.tagstrMSG_CLASS_PARTIE && Msg.ZNEPLATNENO == bbWD_MESSAGES.tagnbbZNEPLATNENO_INVALID);
        }

        /// <summary>
        /// refresh messages structure to treelist
        /// </summary>
        public void RefreshMessages(bbDBAppInfo info)
        {
            // A null info leaves both the stored appInfo and the current tree contents unchanged.
            if (info == null)
            {
                return;
            }
            // Storing the info here is what the toolbar handlers rely on, because they all read
            // appInfo.
            appInfo = info;
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                // The filters come from the two toggle buttons. With CheckOnClick, Checked is
                // already flipped when their Click handlers call this.
                bbWD_MESSAGES[] msgs = lornerex.Welmerio.Objects.bbWD_MESSAGES.Load(cmd, info.Uzivatel.ID_UZIVATEL, this.tsbExpand.Checked, this.tsbProcessed.Checked);
                // The loaded array is handed to the tree first, and PrepareRows runs afterwards on
                // the newly loaded objects, all inside the commander's lifetime.
                this.fiTreeList.FromObjects(msgs);
                this.fiTreeList.PrepareRows();
            }
        }

        /// <summary>
        /// Holds the last non-null info passed to RefreshData or RefreshMessages. It is null until
        /// one of them is called.
        /// </summary>
        bbDBAppInfo appInfo;

        /// <summary>
        /// Busy flag and current worker. It is set in RefreshData and cleared only in the
        /// completion handler, so it is non-null exactly while a check is running.
        /// </summary>
        bbWDProcess watchdogBGWorker;

        /// <summary>
        /// actualize watch dog structure and refreh treelist
        /// </summary>
        public void RefreshData(bbDBAppInfo info)
        {
            if (info == null)
            {
                return;
            }
            appInfo = info;
            // The info is stored before the busy check, so a call made while a check is running
            // still changes the data that the completion handler reloads.
            if (watchdogBGWorker != null)
            {
                // Only one background check runs at a time. A second request is dropped, not
                // queued.
                return;
            }
            // Types are initialized on the UI thread before the worker starts.
            bbWD_TYPE.InitializeTypes(info);
            // The button stays disabled until RunWorkerCompleted re-enables it.
            tsbAktualizace.Enabled = false;
            tsbAktualizace.Text = (string)strProbihaAktualizace;
            // The worker gets the info together with the UI thread's current culture.
            watchdogBGWorker = new bbWDProcess(info, System.Threading.Thread.CurrentThread.CurrentCulture);

            // A new worker is created for each check, so these handlers attach to a fresh object
            // rather than piling up. They are attached before RunWorkerAsync so that no events are
            // missed.
            this.watchdogBGWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(watchdogBGWorker_RunWorkerCompleted);
            this.watchdogBGWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(watchdogBGWorker_ProgressChanged);
            // Returns at once. The tree is reloaded later, by the completion handler, not here.
            this.watchdogBGWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Updates only the button text. The tree is not touched until completion.
        /// </summary>
        void watchdogBGWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Builds text like "<label> 45 %". Any exception here is swallowed, so progress
                // display never stops the worker.
                tsbAktualizace.Text = (string)strAktualizace + " " + e.ProgressPercentage.ToString() + " %";
            }
            catch
            {
            }
        }

        /// <summary>
        /// The result, error and cancel state in e are not read, so the button is reset and the
        /// tree reloaded in every case.
        /// </summary>
        void watchdogBGWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Clearing the field is what lets the next RefreshData start a new worker. If this is
            // skipped, every later refresh returns early.
            watchdogBGWorker = null;
            tsbAktualizace.Enabled = true;
            tsbAktualizace.Text = (string)strAktualizovat;
            // Reloads with the latest stored appInfo, which may be newer than the one the worker
            // started with.
            this.RefreshMessages(appInfo);
        }

        /// <summary>
        /// Wired to tsbAktualizace. While a check runs, the button is disabled, and RefreshData
        /// drops repeat calls in any case.
        /// </summary>
        void tsbRefresh_Click(object sender, System.EventArgs e)
        {
            this.RefreshData(appInfo);
        }

        void tsbTypyHlášení_Click(object sender, System.EventArgs e)
        {
            // The check is rerun after the types dialog whatever its result, since types may have
            // changed.
            FRM.GetWD_TYPE(appInfo, null);
            this.RefreshData(appInfo);
        }

        /// <summary>
        /// Toggling a filter only reloads messages from the database. The watch-dog check is not
        /// run again.
        /// </summary>
        void tsbExpand_Click(object sender, System.EventArgs e)
        {
            this.RefreshMessages(appInfo);
        }

        void tsbProcessed_Click(object sender, System.EventArgs e)
        {
            this.RefreshMessages(appInfo);
        }

        /// <summary>
        /// This handler is wired to tsbHandle. Group nodes and non-message rows in the selection
        /// are skipped.
        /// </summary>
        void toolStripButton1_Click(object sender, System.EventArgs e)
        {
            foreach (FastTreeGridNode fn in this.fiTreeList.SelectedNodes)
            {
                if (!fn.Group)
                {
                    bbWD_MESSAGES msg = fn.Row.DataObject as bbWD_MESSAGES;
                    if (msg != null)
                    {
                        // Each message gets its own commander. The tree is reloaded once, after
                        // the whole selection is processed.
                        using (bbDBCommander cmd = appInfo.Database.CreateCommander())
                        {
                            // true is passed here and false in tsbDontHandle_Click. What each
                            // value stores is decided inside SetZNEPLATNENO.
                            msg.SetZNEPLATNENO(cmd, true);
                        }
                    }
                }
            }
            // The reload runs even when no selected node was a message, which also resets the
            // tree's rows.
            this.RefreshMessages(appInfo);
        }

        /// <summary>
        /// Mirrors the tsbHandle handler, but passes false to SetZNEPLATNENO for every selected
        /// message.
        /// </summary>
        void tsbDontHandle_Click(object sender, System.EventArgs e)
        {
            foreach (FastTreeGridNode fn in this.fiTreeList.SelectedNodes)
            {
                if (!fn.Group)
                {
                    bbWD_MESSAGES msg = fn.Row.DataObject as bbWD_MESSAGES;
                    if (msg != null)
                    {
                        using (bbDBCommander cmd = appInfo.Database.CreateCommander())
                        {
                            msg.SetZNEPLATNENO(cmd, false);
                        }
                    }
                }
            }
            this.RefreshMessages(appInfo);
        }

        void tsbDelete_Click(object sender, System.EventArgs e)
        {
            foreach (FastTreeGridNode fn in this.fiTreeList.SelectedNodes)
            {
                if (!fn.Group)
                {
                    bbWD_MESSAGES msg = fn.Row.DataObject as bbWD_MESSAGES;
                    if (msg != null)
                    {
                        using (bbDBCommander cmd = appInfo.Database.CreateCommander())
                        {
                            // Deletes every selected message, not just the focused row that
                            // enables the button.
                            cmd.Delete(msg);
                        }
                    }
                }
            }
            this.RefreshMessages(appInfo);
        }

        /// <summary>
        /// CreateNew reports whether a record was saved. On false, neither the tree nor the
        /// watch-dog state is refreshed.
        /// </summary>
        void tsbNew_Click(object sender, System.EventArgs e)
        {
            // The watch-dog check is rerun only when the dialog reports a saved record.
            if (frmMessage.CreateNew(appInfo))
            {
                this.RefreshData(appInfo);
            }
        }

        /// <summary>
        /// Returns quietly when no row is focused or its object is not a message. A saved edit is
        /// followed by RefreshData rather than RefreshMessages, so the watch-dog check runs again
        /// before the reload.
        /// </summary>
        void tsbModify_Click(object sender, System.EventArgs e)
        {
            if (fiTreeList.SelectedRow == null)
            {
                return;
            }

            bbWD_MESSAGES msg = fiTreeList.SelectedRow.DataObject as bbWD_MESSAGES;
            if (msg == null)
            {
                return;
            }

            if (frmMessage.UpdateRecord(appInfo, msg))
            {
                this.RefreshData(appInfo);
            }
        }

        /// <summary>
        /// on select row update states of the buttons
        /// </summary>
        void fiTreeList_OnSelectRow(int iRow, FastTreeGridRow r)
        {
            // Button states follow each selection change. Between changes, they keep whatever the
            // last call set.
            UpdateStates();
        }

        void tsbObhlášky_Click(object sender, EventArgs e)
        {
            // The messages are loaded again instead of being read from the tree. The commander
            // stays open until the modal preview closes.
            using (bbDBCommander cmd = appInfo.Database.CreateCommander())
            {
                // Uses the same filters as the tree, so the report matches what is listed. A null
                // result shows no preview.
                lornerex.Welmerio.Objects.bbWD_MESSAGES[] messages = bbWD_MESSAGES.Load(cmd, appInfo.Uzivatel.ID_UZIVATEL, this.tsbExpand.Checked, this.tsbProcessed.Checked);
                if (messages == null)
                {
                    return;
                }
                // The preview is modal and disposed when closed.
                using (frmbbReportPreview p = new frmbbReportPreview(new r032EvidTask(appInfo, messages), bbStorage.TemporaryCSVFile))
                {
                    p.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// clean used components
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it exists. base.Dispose then
            // releases the control and its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(wdMessages));
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn5 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn6 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAktualizace = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExpand = new System.Windows.Forms.ToolStripButton();
            this.tsbProcessed = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbModify = new System.Windows.Forms.ToolStripButton();
            this.tsbHandle = new System.Windows.Forms.ToolStripButton();
            this.tsbDontHandle = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTypyHlášení = new System.Windows.Forms.ToolStripButton();
            this.tsbObhlášky = new System.Windows.Forms.ToolStripButton();
            this.fiTreeList = new FastIITreeList();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Window;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAktualizace,
            this.toolStripSeparator1,
            this.tsbExpand,
            this.tsbProcessed,
            this.toolStripSeparator2,
            this.tsbNew,
            this.tsbModify,
            this.tsbHandle,
            this.tsbDontHandle,
            this.tsbDelete,
            this.toolStripSeparator4,
            this.tsbTypyHlášení,
            this.tsbObhlášky});
            this.toolStrip1.Location = new System.Drawing.Point(0, 397);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(777, 31);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAktualizace
            // 
            this.tsbAktualizace.Image = ((System.Drawing.Image)(resources.GetObject("tsbAktualizace.Image")));
            this.tsbAktualizace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAktualizace.Name = "tsbAktualizace";
            this.tsbAktualizace.Size = new System.Drawing.Size(100, 28);
            this.tsbAktualizace.Text = "$T De3";
            this.tsbAktualizace.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbExpand
            // 
            this.tsbExpand.CheckOnClick = true;
            this.tsbExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbExpand.Name = "tsbExpand";
            this.tsbExpand.Size = new System.Drawing.Size(69, 28);
            this.tsbExpand.Text = "$T beE34";
            this.tsbExpand.Click += new System.EventHandler(this.tsbExpand_Click);
            // 
            // tsbProcessed
            // 
            this.tsbProcessed.CheckOnClick = true;
            this.tsbProcessed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbProcessed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbProcessed.Name = "tsbProcessed";
            this.tsbProcessed.Size = new System.Drawing.Size(61, 28);
            this.tsbProcessed.Text = "$T de9d";
            this.tsbProcessed.Click += new System.EventHandler(this.tsbProcessed_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(28, 28);
            this.tsbNew.Text = "$T bed2";
            this.tsbNew.ToolTipText = "$T be107";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbModify
            // 
            this.tsbModify.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbModify.Image = ((System.Drawing.Image)(resources.GetObject("tsbModify.Image")));
            this.tsbModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbModify.Name = "tsbModify";
            this.tsbModify.Size = new System.Drawing.Size(28, 28);
            this.tsbModify.Text = "$T bed2";
            this.tsbModify.ToolTipText = "$T be108";
            this.tsbModify.Click += new System.EventHandler(this.tsbModify_Click);
            // 
            // tsbHandle
            // 
            this.tsbHandle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHandle.Image = ((System.Drawing.Image)(resources.GetObject("tsbHandle.Image")));
            this.tsbHandle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHandle.Name = "tsbHandle";
            this.tsbHandle.Size = new System.Drawing.Size(28, 28);
            this.tsbHandle.Text = "$T be35";
            this.tsbHandle.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // tsbDontHandle
            // 
            this.tsbDontHandle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDontHandle.Image = ((System.Drawing.Image)(resources.GetObject("tsbDontHandle.Image")));
            this.tsbDontHandle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDontHandle.Name = "tsbDontHandle";
            this.tsbDontHandle.Size = new System.Drawing.Size(28, 28);
            this.tsbDontHandle.Text = "$T be36";
            this.tsbDontHandle.Click += new System.EventHandler(this.tsbDontHandle_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelete.Image")));
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(28, 28);
            this.tsbDelete.Text = "$T bed1";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbTypyHlášení
            // 
            this.tsbTypyHlášení.Image = ((System.Drawing.Image)(resources.GetObject("tsbTypyHlášení.Image")));
            this.tsbTypyHlášení.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTypyHlášení.Name = "tsbTypyHlášení";
            this.tsbTypyHlášení.Size = new System.Drawing.Size(87, 28);
            this.tsbTypyHlášení.Text = "$T ba12";
            this.tsbTypyHlášení.Click += new System.EventHandler(this.tsbTypyHlášení_Click);
            // 
            // tsbObhlášky
            // 
            this.tsbObhlášky.Image = ((System.Drawing.Image)(resources.GetObject("tsbObhlášky.Image")));
            this.tsbObhlášky.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbObhlášky.Name = "tsbObhlášky";
            this.tsbObhlášky.Size = new System.Drawing.Size(56, 28);
            this.tsbObhlášky.Text = "$T be52";
            this.tsbObhlášky.Click += new System.EventHandler(this.tsbObhlášky_Click);
            // 
            // fiTreeList
            // 
            this.fiTreeList.BackColor = System.Drawing.SystemColors.Window;
            fastTreeListHeaderColumn1.Caption.Caption = "$T be100";
            fastTreeListHeaderColumn1.Caption.Used = true;
            fastTreeListHeaderColumn1.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn1.DataConnection.PropertyName = "CAPTION";
            fastTreeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn1.Group = true;
            fastTreeListHeaderColumn1.GroupValueColor = System.Drawing.SystemColors.HotTrack;
            fastTreeListHeaderColumn1.GroupValueStyle = nameof(System.Drawing.FontStyle.Bold);
            fastTreeListHeaderColumn1.ImageClosedGroup = ((System.Drawing.Image)(resources.GetObject("fastTreeListHeaderColumn1.ImageClosedGroup")));
            fastTreeListHeaderColumn1.ImageOpenedGroup = ((System.Drawing.Image)(resources.GetObject("fastTreeListHeaderColumn1.ImageOpenedGroup")));
            fastTreeListHeaderColumn1.MeasureValue.MeasureValue = "$T be100";
            fastTreeListHeaderColumn1.MeasureValue.Used = true;
            fastTreeListHeaderColumn1.TextColor = System.Drawing.SystemColors.WindowText;
            fastTreeListHeaderColumn2.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn2.DataConnection.PropertyName = "EXPIRATION_DATE";
            fastTreeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn3.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn3.DataConnection.PropertyName = "RESULT";
            fastTreeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn4.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn4.DataConnection.PropertyName = "CONTENT";
            fastTreeListHeaderColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn5.Autosize = true;
            fastTreeListHeaderColumn5.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn5.DataConnection.PropertyName = "ZNEPLATNENO";
            fastTreeListHeaderColumn5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            fastTreeListHeaderColumn6.DataConnection.FullTypeName = "";
            fastTreeListHeaderColumn6.DataConnection.PropertyName = "ACTION_REQUIRED";
            fastTreeListHeaderColumn6.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.fiTreeList.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
        fastTreeListHeaderColumn1,
        fastTreeListHeaderColumn2,
        fastTreeListHeaderColumn3,
        fastTreeListHeaderColumn4,
        fastTreeListHeaderColumn5,
        fastTreeListHeaderColumn6};
            this.fiTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fiTreeList.DoubleClickedRow = false;
            this.fiTreeList.Location = new System.Drawing.Point(0, 0);
            this.fiTreeList.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fiTreeList.Name = "fiTreeList";
            this.fiTreeList.RowHeight = 16;
            this.fiTreeList.SelectedIndex = 0;
            this.fiTreeList.Size = new System.Drawing.Size(777, 397);
            this.fiTreeList.TabIndex = 1;
            this.fiTreeList.UseFilter = true;
            this.fiTreeList.OnSelectRow += new lornerex.Libs.FastII.FastIITreeList.TreeListOnSelectRow(this.fiTreeList_OnSelectRow);
            // 
            // wdMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fiTreeList);
            this.Controls.Add(this.toolStrip1);
            this.Name = "$T be106";
            this.Size = new System.Drawing.Size(777, 428);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private IContainer components;
        private ToolStrip toolStrip1;
        /// <summary>
        /// The first column groups rows by CAPTION, so the group nodes are headers, and the action
        /// handlers skip them.
        /// </summary>
        private FastIITreeList fiTreeList;
        /// <summary>
        /// This button also shows progress. Its text changes during a check, and it stays disabled
        /// until completion.
        /// </summary>
        private ToolStripButton tsbAktualizace;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// tsbExpand and tsbProcessed are check buttons. Their Checked values are the two flags
        /// passed to bbWD_MESSAGES.Load, both for the tree and for the report.
        /// </summary>
        private ToolStripButton tsbExpand;
        private ToolStripButton tsbProcessed;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbModify;
        /// <summary>
        /// tsbHandle is wired to toolStripButton1_Click.
        /// </summary>
        private ToolStripButton tsbHandle;
        private ToolStripButton tsbDontHandle;
        private ToolStripButton tsbDelete;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbTypyHlášení;
        private ToolStripButton tsbObhlášky;
        #endregion
    }
}
