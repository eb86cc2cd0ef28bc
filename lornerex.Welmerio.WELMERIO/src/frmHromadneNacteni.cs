/*
 * Lists the data files in a chosen folder, saves each one to the database through
 * bbDKEYDATA.SaveDataIV, and then backs up, renames or deletes the source file according to the
 * check boxes. The folder and options come from the static settings in SetControls, and the list
 * is rebuilt by MyInit whenever the path changes or Refresh is pressed. butNacist_Click walks the
 * tree nodes in order and passes each node's text, a full path, to LoadFile. LoadFile then calls
 * ManageFile with the storage folder that matches the saved type. A failure is recorded as a child
 * node under its file, and it shows the error button, whose handler renames every listed file to
 * .tmp.
 */
using lornerex.App;
using lornerex.Calc;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO;

public class frmHromadneNacteni : Form
{
    /// <summary>
    /// Supplies the database commander and the current user's ID to LoadFile.
    /// </summary>
    bbDBAppInfo appInfo;
    /// <summary>
    /// May be null, in which case LoadFile saves without a check ID or interval.
    /// </summary>
    bbKONTROLA currentKontrola;
    /// <summary>
    /// Makes the Shown handler start loading at once, and lets a fully successful run close the
    /// dialog.
    /// </summary>
    bool isAutorun;
    IContainer components;
    TabControl tabControl;
    TabPage tabLoad;
    Button butPath;
    TextBox txtPath;
    Label lblPath;
    FolderBrowserDialog folderBrowser;
    TreeView tvFiles;
    Label lblFiles;
    ImageList imageList;
    Panel toolStripDock;
    ToolStrip toolStrip;
    public ToolStripButton butAccept;
    public ToolStripButton butCancel;
    ToolStripSeparator toolStripSeparator1;
    ToolStripButton butNacist;
    CheckBox cbOdstranit;
    CheckBox cbZalohovat;
    CheckBox cbPrejmenovat;
    Button butRefresh;
    CheckBox cbAuto;
    ToolStripSeparator tssTlacitka;
    ToolStripButton tsbZobrazChybu;
    /// <summary>
    /// The dialog opens only when the per-machine auto setting is on.
    /// </summary>
    public static void Autorun(bbDBAppInfo info, bbKONTROLA kontrola, Form parent)
    {
        if (!SET_Auto.GetValue(false)) return;
        
        using (frmHromadneNacteni auto = new frmHromadneNacteni(info, kontrola, true))
        {
            auto.ShowDialog(parent);
        }
    }

    /// <summary>
    /// Of these localized texts, strProbihaNacitani prefixes each progress line and strTypSouboru
    /// prefixes the unknown-type exception message.
    /// </summary>
    public static bbL strInformace = new bbL("tgInformace", "fmTGHromadneNacteni");
    public static bbL strOK = new bbL("tgOperaceUspesnePrerusena", "fmTGHromadneNacteni");
    public static bbL strOperaceBylaPrerusena = new bbL("tgNastalACHYBA", "fmTGHromadneNacteni");
    public static bbL strProbihaNacitani = new bbL("tgProbihaNacitaniSouboru", "fmTGHromadneNacteni");
    public static bbL strTypSouboru = new bbL("tgNeznamyTypSouboru", "fmTGHromadneNacteni");
    /// <summary>
    /// SetControls reads these settings into the controls and ShareSettings writes them back.
    /// Autorun also reads SET_Auto statically, before any form exists.
    /// </summary>
    public static bbAppSetting<string> SET_Path = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
    public static bbAppSetting<bool> SET_Zalohovat = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
    public static bbAppSetting<bool> SET_Odstranit = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
    public static bbAppSetting<bool> SET_Prejmenovat = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
    public static bbAppSetting<bool> SET_Auto = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);

    /// <summary>
    /// Shared progress window for butNacist_Click, which enables cancelling, logs each file, polls
    /// STORNO and hides the window when done.
    /// </summary>
    lornerex.Welmerio.Forms.TG_WAIT wait = new lornerex.Welmerio.Forms.TG_WAIT();

    /// <summary>
    /// Leaves appInfo and currentKontrola unset and skips SetControls and MyInit, so the path box
    /// and file list start empty.
    /// </summary>
    public frmHromadneNacteni(bbLng lng)
    {
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
    }

    /// <summary>
    /// SetControls must run after InitializeComponent and before MyInit, because MyInit lists the
    /// folder from txtPath.Text.
    /// </summary>
    public frmHromadneNacteni(bbDBAppInfo info, bbKONTROLA kontrola, bool autorun = false)
    {
        appInfo = info;
        currentKontrola = kontrola;
        isAutorun = autorun;
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
        // The error button stays hidden until a load fails.
        this.tsbZobrazChybu.Visible = false;
        this.SetControls();
        this.MyInit();
    }

    /// <summary>
    /// An automatic load starts only once the dialog is shown and the license check has passed.
    /// </summary>
    void frmHromadneNacteni_Shown(object s, EventArgs e)
    {
        if (!bbLicense.CheckDigi())
        {
            this.Close();
            return;
        }

        if (this.isAutorun)
        {
            this.butNacist_Click(null, null);
        }
    }

    /// <summary>
    /// Settings are stored only on Accept, so Cancel drops any changes.
    /// </summary>
    void ShareSettings()
    {
        SET_Path.Value_USER = this.txtPath.Text;
        SET_Zalohovat.Value_USER = this.cbZalohovat.Checked;
        SET_Odstranit.Value_USER = this.cbOdstranit.Checked;
        SET_Prejmenovat.Value_USER = this.cbPrejmenovat.Checked;
        SET_Auto.Value_USER = this.cbAuto.Checked;
    }

    void SetControls()
    {
        // The defaults used when nothing is stored match the designer's check states. Handlers are
        // already wired, so if both stored flags were true, checking Prejmenovat last unchecks
        // Odstranit and rename wins.
        this.txtPath.Text = SET_Path.GetValue("fmTGHromadneNacteni");
        this.cbZalohovat.Checked = SET_Zalohovat.GetValue(true);
        this.cbOdstranit.Checked = SET_Odstranit.GetValue(false);
        this.cbPrejmenovat.Checked = SET_Prejmenovat.GetValue(true);
        this.cbAuto.Checked = SET_Auto.GetValue(false);
    }

    void butPath_Click(object s, EventArgs e)
    {
        // On Cancel, the path and the listed files are left unchanged.
        if (this.folderBrowser.ShowDialog(this) == DialogResult.OK)
        {
            this.txtPath.Text = this.folderBrowser.SelectedPath;
            this.MyInit();
        }
    }

    /// <summary>
    /// Only files directly in the folder are listed. The upper-cased extension includes the dot, so
    /// it matches only if the type extensions are stored the same way. If listing fails, the error
    /// message appears as a single node.
    /// </summary>
    void MyInit()
    {
        this.tvFiles.Nodes.Clear();
        try
        {
            // An empty or missing path makes GetFiles throw, and the catch below turns that into
            // the message node.
            foreach (string item in Directory.GetFiles(this.txtPath.Text))
            {
                string ext = Path.GetExtension(item).ToUpper();
                if (ext == bbDataType.bdtCard.Extension || ext == bbDataType.bdtDriver.Extension || ext == bbDataType.bdtVehicle.Extension || ext == bbDataType.bdtFim.Extension || ext == bbDataType.bdtMan.Extension || ext == bbDataType.bdtGov.Extension || ext == bbDataType.bdtFac.Extension || ext == bbDataType.bdtMine.Extension || ext == bbDataType.bdtDealer.Extension || ext == bbDataType.bdtLoc.Extension)
                {
                    // The node text is the full path, which LoadFile and Show_Click use directly
                    // as the file name.
                    TreeNode node = new TreeNode(item);
                    node.ImageKey = "PC Files";
                    node.SelectedImageKey = "PC Files";
                    this.tvFiles.Nodes.Add(node);
                }
            }
        }
        catch (Exception ex)
        {
            tvFiles.Nodes.Add(ex.Message);
        }
    }

    /// <summary>
    /// Backup runs first because the copy needs the original before a rename or delete. Each step
    /// swallows its own failure, so one failure never stops the next. An existing backup is not
    /// overwritten, since File.Copy is called without overwrite and its exception is swallowed.
    /// </summary>
    public void ManageFile(string FileName, string datapath)
    {
        if (FileName == string.Empty) return;
        try
        {
            string fn = Path.GetFileName(FileName);
            // The path is joined by plain concatenation, so datapath must already end with a
            // separator.
            string back = datapath + "backup\\" + fn;

            if (this.cbZalohovat.Checked)
            {
                // The copy goes to a "backup" subfolder of the type's storage path, e.g. card data
                // path + "backup\\a.xyz".
                try { File.Copy(FileName, back); } catch { }
            }

            if (this.cbPrejmenovat.Checked)
            {
                // Appending to the whole name turns "a.xyz" into "a.xyz~old", whose extension
                // ".XYZ~OLD" no longer matches, so the file drops out of the next listing.
                try { File.Move(FileName, FileName + "~old"); } catch { }
            }

            if (this.cbOdstranit.Checked)
            {
                try { File.Delete(FileName); } catch { }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// The throw for an unhandled type comes only after SaveDataIV has returned. Its message
    /// becomes the error node under the file in butNacist_Click.
    /// </summary>
    public void LoadFile(string FileName)
    {
                // The whole file is read into memory before any database work, so a read failure
                // stops the load before anything is saved.
                byte[] buff = File.ReadAllBytes(FileName);
                bbDkeyDataType type;                
                // The commander is disposed before ManageFile runs, so the source file is touched
                // only after the save call has returned.
                using (var db = this.appInfo.Database.CreateCommander())
                {
                    var saveInfo = new bbDkeyDataSaveInfo(this.appInfo, this.appInfo.Uzivatel.ID_UZIVATEL, FileName, buff);
                    // With no current check, the data is saved without a check ID or interval.
                    if (currentKontrola != null)
                    {
                        saveInfo.ID_KONTROLA = currentKontrola.ID_KONTROLA;
                        saveInfo.IntervalKontroly = new bbInterval(currentKontrola.CAS_OD, currentKontrola.CAS_DO);
                    }

                    type = bbDKEYDATA.SaveDataIV(db, saveInfo);
                }

                // Only Card and Vehicle results lead to ManageFile, and each picks its own storage
                // folder for the backup copy.
                if (type == bbDkeyDataType.Card)
                {
                    this.ManageFile(FileName, bbStorage.CardDataPath);
                }
                else if (type == bbDkeyDataType.Vehicle)
                {
                    this.ManageFile(FileName, bbStorage.VehicleDataPath);
                }
                else throw new Exception(strTypSouboru + FileName);
  }

    /// <summary>
    /// This applies to every listed node, not only failed ones. A file that cannot be renamed to
    /// .tmp (one of that name is there already) gets a .tmp name with the time added instead, then
    /// the list is rebuilt.
    /// </summary>
    void Show_Click(object s, EventArgs e)
    {
        foreach (TreeNode tn in tvFiles.Nodes)
        {
            try
            {
                File.Move(tn.Text, tn.Text + ".tmp");
            }
            catch
            {
                try
                {
                    // The tick count makes the name unique, e.g. "a.xyz.123456.tmp"; if this also
                    // fails, the file is left as it is.
                    File.Move(tn.Text, tn.Text + "." + DateTime.Now.Ticks + ".tmp");
                }
                catch
                {
                }
            }
        }

        // Renamed files now end in .tmp and no longer match, so the rebuilt list leaves them out.
        MyInit();
    }

    /// <summary>
    /// The cancel flag is read only after each file, so the file in progress always finishes.
    /// </summary>
    void butNacist_Click(object s, EventArgs e)
    {
        try
        {
            wait.StornoEnable();
            int i = 0;
            foreach (TreeNode x in this.tvFiles.Nodes)
            {
                try
                {
                    i++;
                    // i counts from 1, so the last file reports Count of Count.
                    wait.Log(frmHromadneNacteni.strProbihaNacitani + x.Text, 0, this.tvFiles.Nodes.Count, i);
                    // This icon stays on success and is replaced by "Remove" only if LoadFile
                    // throws.
                    x.ImageKey = "Async Message";
                    x.SelectedImageKey = "Async Message";

                    LoadFile(x.Text);
                }
                catch (Exception ex)
                {
                    // The exception text becomes a child of the failed file's node, so every other
                    // file keeps its own result.
                    TreeNode node = new TreeNode(ex.Message);
                    node.ImageKey = "Selected Node";
                    node.SelectedImageKey = "Selected Node";

                    x.ImageKey = "Remove";
                    x.SelectedImageKey = "Remove";
                    x.Nodes.Add(node);

                    // The visible error button doubles as the "some file failed" flag. Nothing
                    // here hides it again, so it stays set for later runs.
                    tsbZobrazChybu.Visible = true;
                }

                // Cancelling stops only the remaining files, and the ones already loaded stay
                // saved.
                if (wait.STORNO)
                {
                    break;
                }
            }

            // An automatic run closes the dialog only when every file loaded.
            if (isAutorun && !tsbZobrazChybu.Visible)
            {
                this.Close();
            }
        }
        finally
        {
            // Runs even if an exception escapes the loop, so the wait window never stays open.
            wait.Hide();
        }
    }
    
    void butCancel_Click(object s, EventArgs e)
    {
        // Setting DialogResult closes the modal form, and ShareSettings is not called, so stored
        // settings keep their old values.
        DialogResult = DialogResult.Cancel;
    }
    
    void butAccept_Click(object s, EventArgs e)
    {
        // Settings are written before the dialog closes with OK.
        ShareSettings();
        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Rename and delete exclude each other. Unchecking the other box runs its handler, which does
    /// nothing while unchecked.
    /// </summary>
    void cbOdstranit_CheckedChanged(object s, EventArgs e)
    {
        if (cbOdstranit.Checked) cbPrejmenovat.Checked = false;
    }

    /// <summary>
    /// Mirrors cbOdstranit_CheckedChanged, so at most one of rename and delete is checked at a
    /// time.
    /// </summary>
    void cbPrejmenovat_CheckedChanged(object s, EventArgs e)
    {
        if (cbPrejmenovat.Checked) cbOdstranit.Checked = false;
    }

    void butRefresh_Click(object s, EventArgs e)
    {
        MyInit();
    }

    /// <summary>
    /// The components container owns imageList, so disposing it releases the node icons.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Wires the Click, CheckedChanged and Shown handlers, and names the four image keys that
    /// MyInit and butNacist_Click assign to nodes. It must finish before SetControls so that
    /// setting the check boxes fires their handlers.
    /// </summary>
    void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHromadneNacteni));
        this.tabControl = new TabControl();
        this.tabLoad = new TabPage();
        this.cbAuto = new CheckBox();
        this.butRefresh = new Button();
        this.cbZalohovat = new CheckBox();
        this.cbPrejmenovat = new CheckBox();
        this.cbOdstranit = new CheckBox();
        this.tvFiles = new TreeView();
        this.imageList = new ImageList(this.components);
        this.butPath = new Button();
        this.txtPath = new TextBox();
        this.lblFiles = new Label();
        this.lblPath = new Label();
        this.folderBrowser = new FolderBrowserDialog();
        this.toolStripDock = new Panel();
        this.toolStrip = new ToolStrip();
        this.butAccept = new ToolStripButton();
        this.butCancel = new ToolStripButton();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.butNacist = new ToolStripButton();
        this.tssTlacitka = new ToolStripSeparator();
        this.tsbZobrazChybu = new ToolStripButton();
        this.tabControl.SuspendLayout();
        this.tabLoad.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.SuspendLayout();
        this.tabControl.Controls.Add(this.tabLoad);
        this.tabControl.Dock = DockStyle.Fill;
        this.tabControl.Location = new Point(10, 57);
        this.tabControl.Name = "tab_Control";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new Size(702, 562);
        this.tabControl.TabIndex = 0;
        this.tabLoad.Controls.Add(this.cbAuto);
        this.tabLoad.Controls.Add(this.butRefresh);
        this.tabLoad.Controls.Add(this.cbZalohovat);
        this.tabLoad.Controls.Add(this.cbPrejmenovat);
        this.tabLoad.Controls.Add(this.cbOdstranit);
        this.tabLoad.Controls.Add(this.tvFiles);
        this.tabLoad.Controls.Add(this.butPath);
        this.tabLoad.Controls.Add(this.txtPath);
        this.tabLoad.Controls.Add(this.lblFiles);
        this.tabLoad.Controls.Add(this.lblPath);
        this.tabLoad.Location = new Point(4, 22);
        this.tabLoad.Name = "tab_Load";
        this.tabLoad.Padding = new Padding(3);
        this.tabLoad.Size = new Size(694, 536);
        this.tabLoad.TabIndex = 0;
        this.tabLoad.Text = "tgPripravaHromadnehoNacitani";
        this.tabLoad.UseVisualStyleBackColor = true;
        this.cbAuto.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cbAuto.AutoSize = true;
        this.cbAuto.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.cbAuto.ImeMode = ImeMode.NoControl;
        this.cbAuto.Location = new Point(27, 502);
        this.cbAuto.Name = "cb_Auto";
        this.cbAuto.Size = new Size(223, 17);
        this.cbAuto.TabIndex = 8;
        this.cbAuto.Text = "tgAutomatickyNacitatSoubory";
        this.cbAuto.UseVisualStyleBackColor = true;
        this.butRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.butRefresh.Image = (Image)resources.GetObject("bt_Refresh.Image");
        this.butRefresh.ImeMode = ImeMode.NoControl;
        this.butRefresh.Location = new Point(635, 33);
        this.butRefresh.Name = "bt_Refresh";
        this.butRefresh.Size = new Size(24, 24);
        this.butRefresh.TabIndex = 7;
        this.butRefresh.UseVisualStyleBackColor = true;
        this.butRefresh.Click += butRefresh_Click;
        this.cbZalohovat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cbZalohovat.AutoSize = true;
        this.cbZalohovat.Checked = true;
        this.cbZalohovat.CheckState = CheckState.Checked;
        this.cbZalohovat.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.cbZalohovat.ImeMode = ImeMode.NoControl;
        this.cbZalohovat.Location = new Point(27, 482);
        this.cbZalohovat.Name = "cb_Zalohovat";
        this.cbZalohovat.Size = new Size(180, 17);
        this.cbZalohovat.TabIndex = 6;
        this.cbZalohovat.Text = "tgZalohovatNacitaneSoubory";
        this.cbZalohovat.UseVisualStyleBackColor = true;
        this.cbPrejmenovat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cbPrejmenovat.AutoSize = true;
        this.cbPrejmenovat.Checked = true;
        this.cbPrejmenovat.CheckState = CheckState.Checked;
        this.cbPrejmenovat.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.cbPrejmenovat.ImeMode = ImeMode.NoControl;
        this.cbPrejmenovat.Location = new Point(315, 502);
        this.cbPrejmenovat.Name = "cb_Prejmenovat";
        this.cbPrejmenovat.Size = new Size(202, 17);
        this.cbPrejmenovat.TabIndex = 5;
        this.cbPrejmenovat.Text = "tgPrejmenovatNacitaneSoubory";
        this.cbPrejmenovat.UseVisualStyleBackColor = true;
        this.cbPrejmenovat.CheckedChanged += cbPrejmenovat_CheckedChanged;
        this.cbOdstranit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cbOdstranit.AutoSize = true;
        this.cbOdstranit.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.cbOdstranit.ImeMode = ImeMode.NoControl;
        this.cbOdstranit.Location = new Point(315, 482);
        this.cbOdstranit.Name = "cb_Odstranit";
        this.cbOdstranit.Size = new Size(144, 17);
        this.cbOdstranit.TabIndex = 4;
        this.cbOdstranit.Text = "tgOdstranitNacitaneSoubory";
        this.cbOdstranit.UseVisualStyleBackColor = true;
        this.cbOdstranit.CheckedChanged += cbOdstranit_CheckedChanged;
        this.tvFiles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
        this.tvFiles.ImageIndex = 1;
        this.tvFiles.ImageList = this.imageList;
        this.tvFiles.Location = new Point(25, 75);
        this.tvFiles.Name = "lb_File";
        this.tvFiles.SelectedImageIndex = 0;
        this.tvFiles.Size = new Size(634, 397);
        this.tvFiles.TabIndex = 3;
        this.imageList.ImageStream = (ImageListStreamer)resources.GetObject("full_img.ImageStream");
        this.imageList.TransparentColor = Color.Transparent;
        this.imageList.Images.SetKeyName(0, "Async Message");
        this.imageList.Images.SetKeyName(1, "PC Files");
        this.imageList.Images.SetKeyName(2, "Remove");
        this.imageList.Images.SetKeyName(3, "Selected Node");
        this.butPath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.butPath.Image = (Image)resources.GetObject("bt_Path.Image");
        this.butPath.ImeMode = ImeMode.NoControl;
        this.butPath.Location = new Point(609, 33);
        this.butPath.Name = "bt_Path";
        this.butPath.Size = new Size(24, 24);
        this.butPath.TabIndex = 2;
        this.butPath.UseVisualStyleBackColor = true;
        this.butPath.Click += butPath_Click;
        this.txtPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.txtPath.Location = new Point(25, 36);
        this.txtPath.Name = "lb_Path";
        this.txtPath.Size = new Size(578, 20);
        this.txtPath.TabIndex = 1;
        this.lblFiles.AutoSize = true;
        this.lblFiles.ImeMode = ImeMode.NoControl;
        this.lblFiles.Location = new Point(22, 59);
        this.lblFiles.Name = "lb_File_l";
        this.lblFiles.Size = new Size(85, 13);
        this.lblFiles.TabIndex = 0;
        this.lblFiles.Text = "tgNalezeneSoubory";
        this.lblPath.AutoSize = true;
        this.lblPath.ImeMode = ImeMode.NoControl;
        this.lblPath.Location = new Point(22, 20);
        this.lblPath.Name = "lb_Path_l";
        this.lblPath.Size = new Size(82, 13);
        this.lblPath.TabIndex = 0;
        this.lblPath.Text = "tgAdresaStaniceAD";
        this.toolStripDock.Dock = DockStyle.Top;
        this.toolStripDock.Location = new Point(10, 41);
        this.toolStripDock.Name = "toolStripDock";
        this.toolStripDock.Padding = new Padding(0, 16, 0, 0);
        this.toolStripDock.Size = new Size(702, 16);
        this.toolStripDock.TabIndex = 13;
        this.toolStrip.Items.AddRange(new ToolStripItem[2] { this.butAccept, this.butCancel });
        this.toolStrip.Items.AddRange(new ToolStripItem[] { toolStripSeparator1, butNacist, tssTlacitka, tsbZobrazChybu});
        
        this.toolStrip.Location = new Point(10, 10);
        this.toolStrip.Name = "toolStrip";
        this.toolStrip.Size = new Size(702, 31);
        this.toolStrip.TabIndex = 12;
        this.butAccept.AutoToolTip = false;
        this.butAccept.Image = (Image)resources.GetObject("butAccept.Image");
        this.butAccept.ImageTransparentColor = Color.Magenta;
        this.butAccept.Name = "butAccept";
        this.butAccept.Size = new Size(95, 28);
        this.butAccept.Text = "00000814";
        this.butAccept.Click += butAccept_Click;
        this.butCancel.AutoToolTip = false;
        this.butCancel.Image = (Image)resources.GetObject("butCancel.Image");
        this.butCancel.ImageTransparentColor = Color.Magenta;
        this.butCancel.Name = "butCancel";
        this.butCancel.Size = new Size(65, 28);
        this.butCancel.Text = "cancel";
        this.butCancel.Click += butCancel_Click;
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new Size(6, 31);
        this.butNacist.Image = (Image)resources.GetObject("bt_Domypred.Image");
        this.butNacist.ImageTransparentColor = Color.Magenta;
        this.butNacist.Name = "bt_Domypred";
        this.butNacist.Size = new Size(68, 28);
        this.butNacist.Text = "tgNitacet";
        this.butNacist.Click += butNacist_Click;
        this.tssTlacitka.Name = "tss_Tlacitka";
        this.tssTlacitka.Size = new Size(6, 31);
        this.tsbZobrazChybu.Image = (Image)resources.GetObject("tsb_HejZobrazChybu.Image");
        this.tsbZobrazChybu.ImageTransparentColor = Color.Magenta;
        this.tsbZobrazChybu.Name = "tsb_HejZobrazChybu";
        this.tsbZobrazChybu.Size = new Size(178, 28);
        this.tsbZobrazChybu.Text = "tgZkontrolovatChybneSoubory";
        this.tsbZobrazChybu.Click += Show_Click;
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Window;
        this.ClientSize = new Size(722, 629);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.toolStripDock);
        this.Controls.Add(this.toolStrip);
        this.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.Name = "frmMan";
        this.Padding = new Padding(10);
        this.Text = "tgHromadneNacteni";
        this.Shown += new EventHandler(this.frmHromadneNacteni_Shown);
        this.tabControl.ResumeLayout(false);
        this.tabLoad.ResumeLayout(false);
        this.tabLoad.PerformLayout();
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
