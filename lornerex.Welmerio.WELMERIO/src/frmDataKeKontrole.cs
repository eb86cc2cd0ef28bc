/*
 * Provides a dialog for exporting data sets for compliance checks. The user picks a target folder,
 * a date range, two option flags and lists of drivers and vehicles. Both lists live in Infos
 * objects of RefInfo entries, which are bound to the list boxes and are rebuilt from or saved to
 * per-form settings through a key stream. The bbDBAppInfo constructor loads the settings after the
 * controls are built and saves them again when the form closes. Export hands every current choice
 * to a bbgExport task, which runs inside a wait dialog on a database commander that this form
 * creates and disposes.
 */
using lornerex.App;
using lornerex.DBII;
using lornerex.IO;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Services;
using lornerex.Welmerio.WELMERIO.FastII;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO
{
    public class frmDataKeKontrole : Form
    {
        public static bbL strExportDatProbehlUspesne = new bbL("Oper.Export.dat.Probehl.Uspesne", "Export dat.soubor· {SOUBOR} probÏhl ˙speönÏ.");
        public static bbVersionText v00 = new bbVersionText("2026-01-07", "Export datov˝ch sad pro kontroly soulad· v·ø_mÌch/vrativ˝ch·");
        public static bbVersionText v01 = new bbVersionText("2026-01-07", "Dat02Kontrola");
        /// <summary>
        /// Supplies the database for the export commander and the current user's web group, and is
        /// handed to both pick dialogs.
        /// </summary>
        private bbDBAppInfo id;

        private System.ComponentModel.IContainer components = null;
        private TextBox txtPath;
        private Label lblPath;
        private Button btnVyberSlozku;
        private DateTimePicker dteOd;
        private DateTimePicker dteDo;
        private Label lblDo;
        private Button btnExportuj;
        private Button btnZavrit;
        private FolderBrowserDialog dlgFolder;
        private Label lblOd;
        private ListBox lstRidici;
        private Panel pnlTop;
        private Panel pnlBottom;
        private TableLayoutPanel tlpSeznamy;
        private Panel pnlRidici;
        private Button btnRidiciPridat;
        private Button btnRidiciOdebrat;
        private Panel pnlRidiciTlacitka;
        private Button btnRidiciVsechny;
        private Label lblRidici;
        private Panel pnlVozidla;
        private ListBox lstVozidla;
        private Label lblVozidla;
        private Panel pnlVozidlaTlacitka;
        private Button btnVozidlaOdebrat;
        private Button btnVozidlaPridat;
        private Button btnVozidlaVsechny;
        private CheckBox chkCreateFolder;
        private CheckBox chkMergeData;

        /// <summary>
        /// This overload neither loads nor saves settings and does not set id.
        /// </summary>
        public frmDataKeKontrole(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        /// <summary>
        /// id must be set before any handler runs, because adding items and exporting read it.
        /// Settings are loaded only after InitializeComponent, once the controls exist.
        /// </summary>
        public frmDataKeKontrole(bbDBAppInfo info)
        {
            id = info;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
            // LoadSettings fills the list boxes through ShowRidici and ShowVozidla, so it must run
            // after InitializeComponent has built them.
            LoadSettings();
            // Only this constructor subscribes, so a form built through the bbLng overload never
            // saves its settings on close.
            FormClosing += MainForm_FormClosing;
        }
        /// <summary>
        /// Settings are saved on every close, including one through the Cancel button, so the last
        /// choices return even when no export ran.
        /// </summary>
        private void MainForm_FormClosing(object? sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }
        private void SaveSettings()
        {
            // The list settings below store the full ID and name pairs, so a reopened form shows
            // the names without querying the database.
            SET_PATH.Value_USER = txtPath.Text;
            SET_CREATE_FOLDER.Value_USER = chkCreateFolder.Checked;
            SET_MERGE_DATA.Value_USER = chkMergeData.Checked;
            SET_CAS_OD.Value_USER = dteOd.Value;
            SET_CAS_DO.Value_USER = dteDo.Value;
            SET_RIDICI_DATA.Value_USER = ridiInfos.ToBytes();
            SET_VOZIDLA_DATA.Value_USER = vozidloInfos.ToBytes();
        }

        /// <summary>
        /// Unset dates fall back to a range from twelve months before opening up to the moment of
        /// opening.
        /// </summary>
        private void LoadSettings()
        {
            txtPath.Text = SET_PATH.GetValue(bbConst.cEmpty);
            chkCreateFolder.Checked = SET_CREATE_FOLDER.Value;
            chkMergeData.Checked = SET_MERGE_DATA.Value;
            dteOd.Value = SET_CAS_OD.GetValue(DateTime.Now.AddMonths(-12));
            dteDo.Value = SET_CAS_DO.GetValue(DateTime.Now);
            // FromBytes clears the list first, so an empty or unreadable setting leaves an empty
            // list rather than stale entries.
            ridiInfos.FromBytes(SET_RIDICI_DATA.Value);
            vozidloInfos.FromBytes(SET_VOZIDLA_DATA.Value);
            ShowRidici();
            ShowVozidla();
        }
        private void btnVyberSlozku_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the typed path unchanged.
            if (dlgFolder.ShowDialog(this) == DialogResult.OK)
            {
                txtPath.Text = dlgFolder.SelectedPath;
            }
        }
        /// <summary>
        /// The list is sorted by Name first. Clearing DataSource before assigning the same List
        /// instance again makes the ListBox rebind and show the changed contents.
        /// </summary>
        private void ShowRidici()
        {
            // Sorting goes through RefInfo.CompareTo, so the order is by Name. It reorders the
            // stored list itself, which means ToBytes and GetIDs later see this sorted order too.
            ridiInfos.Items.Sort();

            lstRidici.DataSource = null;
            lstRidici.DataSource = ridiInfos.Items;

        }
        private void btnRidiciPridat_Click(object sender, EventArgs e)
        {
            // New drivers are merged only when the dialog returns OK. Infos.Add skips any IDENT
            // already in the list, so picking the same driver twice adds nothing.
            using (var frm = new frmFastIIRidici(id,false))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (bbRIDIC ridic in frm.Ridici)
                    {
                        // Drivers are keyed by IDENT, so two drivers with the same name both stay
                        // in the list.
                        var rp = new RefInfo() { ID = ridic.IDENT, Name = ridic.STR_RIDIC };
                        ridiInfos.Add(rp);
                    }
                }
            }
            // This runs even after a cancel, which only re-sorts and rebinds an unchanged list.
            ShowRidici();
        }

        /// <summary>
        /// This empties the list, leaving no IDs to pass to the export.
        /// </summary>
        private void btnRidiciVsechny_Click(object sender, EventArgs e)
        {
            ridiInfos.Items.Clear();
            ShowRidici();
        }

        private void btnRidiciOdebrat_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedItem is null, the pattern fails and nothing is
            // removed; the list is still rebound.
            if (lstRidici.SelectedItem is RefInfo rp)
            {
                ridiInfos.Rem(rp);
            }
            ShowRidici();
        }
        private void ShowVozidla()
        {
            vozidloInfos.Items.Sort();

            lstVozidla.DataSource = null;
            lstVozidla.DataSource = vozidloInfos.Items;

        }
        private void btnVozidlaPridat_Click(object sender, EventArgs e)
        {
            // Works like the driver picker: only an OK result adds vehicles, and any SPZ already
            // in the list is skipped.
            using (var frm = new frmFastIIVozidla(id, false))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (bbVOZIDLO vozidlo in frm.Vozidla)
                    {
                        // A vehicle uses its SPZ as both ID and name, so vehicles are deduplicated
                        // by SPZ.
                        var rp = new RefInfo() { ID = vozidlo.SPZ, Name = vozidlo.SPZ };
                        vozidloInfos.Add(rp);
                    }
                }
            }
            ShowVozidla();
        }

        private void btnVozidlaVsechny_Click(object sender, EventArgs e)
        {
            // As with drivers, clearing leaves an empty SPZ array for the export.
            vozidloInfos.Items.Clear();
            ShowVozidla();
        }

        private void btnVozidlaOdebrat_Click(object sender, EventArgs e)
        {
            if (lstVozidla.SelectedItem is RefInfo rp)
            {
                vozidloInfos.Rem(rp);
            }
            ShowVozidla();
        }

        /// <summary>
        /// The commander stays open until the wait dialog closes, so the export must finish inside
        /// ShowDialog. Empty ID arrays are passed as they are when a list has been cleared.
        /// </summary>
        private void btnExportuj_Click(object sender, EventArgs e)
        {
            // The using block disposes the commander only after the modal wait dialog returns, so
            // bbgExport can use it for the whole run.
            using (var cmd = id.Database.CreateCommander())
            {
                // The ID arrays are built at click time from the current list order, which
                // ShowRidici and ShowVozidla keep sorted by name. txtPath is passed exactly as
                // typed.
                using (var frm = new TG_WAITII(new bbgExport(cmd, id.Uzivatel.ID_WEBGROUP, txtPath.Text, chkCreateFolder.Checked, chkMergeData.Checked, dteOd.Value, dteDo.Value, ridiInfos.GetIDs(), vozidloInfos.GetIDs())))
                {
                    frm.ShowDialog();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top panel with the path, date range and two check boxes, a two-column table
        /// with the driver and vehicle lists, each with add, remove and all buttons, and a bottom
        /// panel with Export and Close. Close has no Click handler; it closes the form through its
        /// Cancel DialogResult, which raises FormClosing and so saves the settings. Handlers are
        /// wired here, so renaming one means updating its wiring.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataKeKontrole));
            this.txtPath = new TextBox();
            this.lblPath = new Label();
            this.btnVyberSlozku = new Button();
            this.dteOd = new DateTimePicker();
            this.dteDo = new DateTimePicker();
            this.lblDo = new Label();
            this.btnExportuj = new Button();
            this.btnZavrit = new Button();
            this.dlgFolder = new FolderBrowserDialog();
            this.lblOd = new Label();
            this.lstRidici = new ListBox();
            this.pnlTop = new Panel();
            this.chkMergeData = new CheckBox();
            this.chkCreateFolder = new CheckBox();
            this.pnlBottom = new Panel();
            this.tlpSeznamy = new TableLayoutPanel();
            this.pnlVozidla = new Panel();
            this.lstVozidla = new ListBox();
            this.lblVozidla = new Label();
            this.pnlVozidlaTlacitka = new Panel();
            this.btnVozidlaOdebrat = new Button();
            this.btnVozidlaPridat = new Button();
            this.btnVozidlaVsechny = new Button();
            this.pnlRidici = new Panel();
            this.lblRidici = new Label();
            this.pnlRidiciTlacitka = new Panel();
            this.btnRidiciVsechny = new Button();
            this.btnRidiciPridat = new Button();
            this.btnRidiciOdebrat = new Button();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.tlpSeznamy.SuspendLayout();
            this.pnlVozidla.SuspendLayout();
            this.pnlVozidlaTlacitka.SuspendLayout();
            this.pnlRidici.SuspendLayout();
            this.pnlRidiciTlacitka.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPath.Location = new Point(12, 25);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(481, 20);
            this.txtPath.TabIndex = 0;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new Point(12, 9);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(109, 13);
            this.lblPath.TabIndex = 1;
            this.lblPath.Text = "Cílová složka:";
            // 
            // btnVyberSlozku
            // 
            this.btnVyberSlozku.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnVyberSlozku.Location = new Point(499, 25);
            this.btnVyberSlozku.Name = "btnVyberSlozku";
            this.btnVyberSlozku.Size = new Size(36, 21);
            this.btnVyberSlozku.TabIndex = 2;
            this.btnVyberSlozku.Text = "...";
            this.btnVyberSlozku.UseVisualStyleBackColor = true;
            this.btnVyberSlozku.Click += new EventHandler(this.btnVyberSlozku_Click);
            // 
            // dteOd
            // 
            this.dteOd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dteOd.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.dteOd.Format = DateTimePickerFormat.Custom;
            this.dteOd.Location = new Point(541, 26);
            this.dteOd.Name = "dteOd";
            this.dteOd.Size = new Size(168, 20);
            this.dteOd.TabIndex = 3;
            // 
            // dteDo
            // 
            this.dteDo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dteDo.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.dteDo.Format = DateTimePickerFormat.Custom;
            this.dteDo.Location = new Point(715, 26);
            this.dteDo.Name = "dteDo";
            this.dteDo.Size = new Size(168, 20);
            this.dteDo.TabIndex = 3;
            // 
            // lblDo
            // 
            this.lblDo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblDo.AutoSize = true;
            this.lblDo.Location = new Point(715, 10);
            this.lblDo.Name = "lblDo";
            this.lblDo.Size = new Size(45, 13);
            this.lblDo.TabIndex = 1;
            this.lblDo.Text = "Do:";
            // 
            // btnExportuj
            // 
            this.btnExportuj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnExportuj.Location = new Point(671, 11);
            this.btnExportuj.Name = "btnExportuj";
            this.btnExportuj.Size = new Size(103, 23);
            this.btnExportuj.TabIndex = 8;
            this.btnExportuj.Text = "Exportuj";
            this.btnExportuj.UseVisualStyleBackColor = true;
            this.btnExportuj.Click += new EventHandler(this.btnExportuj_Click);
            // 
            // btnZavrit
            // 
            this.btnZavrit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnZavrit.DialogResult = DialogResult.Cancel;
            this.btnZavrit.Location = new Point(780, 11);
            this.btnZavrit.Name = "btnZavrit";
            this.btnZavrit.Size = new Size(103, 23);
            this.btnZavrit.TabIndex = 8;
            this.btnZavrit.Text = "Zavřít";
            this.btnZavrit.UseVisualStyleBackColor = true;
            // 
            // dlgFolder
            // 
            this.dlgFolder.Description = "Vyberte cílovou složku";
            // 
            // lblOd
            // 
            this.lblOd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblOd.AutoSize = true;
            this.lblOd.Location = new Point(541, 10);
            this.lblOd.Name = "lblOd";
            this.lblOd.Size = new Size(45, 13);
            this.lblOd.TabIndex = 1;
            this.lblOd.Text = "Od:";
            // 
            // lstRidici
            // 
            this.lstRidici.Dock = DockStyle.Fill;
            this.lstRidici.FormattingEnabled = true;
            this.lstRidici.ItemHeight = 13;
            this.lstRidici.Location = new Point(10, 43);
            this.lstRidici.Margin = new Padding(10);
            this.lstRidici.Name = "lstRidici";
            this.lstRidici.Size = new Size(416, 323);
            this.lstRidici.TabIndex = 9;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = SystemColors.MenuBar;
            this.pnlTop.Controls.Add(this.chkMergeData);
            this.pnlTop.Controls.Add(this.chkCreateFolder);
            this.pnlTop.Controls.Add(this.dteDo);
            this.pnlTop.Controls.Add(this.dteOd);
            this.pnlTop.Controls.Add(this.lblOd);
            this.pnlTop.Controls.Add(this.lblDo);
            this.pnlTop.Controls.Add(this.txtPath);
            this.pnlTop.Controls.Add(this.lblPath);
            this.pnlTop.Controls.Add(this.btnVyberSlozku);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(10, 10);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(895, 101);
            this.pnlTop.TabIndex = 10;
            // 
            // chkMergeData
            // 
            this.chkMergeData.AutoSize = true;
            this.chkMergeData.Location = new Point(18, 74);
            this.chkMergeData.Name = "chkMergeData";
            this.chkMergeData.Size = new Size(154, 17);
            this.chkMergeData.TabIndex = 4;
            this.chkMergeData.Text = "Sloučit data";
            this.chkMergeData.UseVisualStyleBackColor = true;
            // 
            // chkCreateFolder
            // 
            this.chkCreateFolder.AutoSize = true;
            this.chkCreateFolder.Location = new Point(18, 51);
            this.chkCreateFolder.Name = "chkCreateFolder";
            this.chkCreateFolder.Size = new Size(153, 17);
            this.chkCreateFolder.TabIndex = 4;
            this.chkCreateFolder.Text = "Vytvořit složku";
            this.chkCreateFolder.UseVisualStyleBackColor = true;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = SystemColors.MenuBar;
            this.pnlBottom.Controls.Add(this.btnZavrit);
            this.pnlBottom.Controls.Add(this.btnExportuj);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(10, 552);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(895, 47);
            this.pnlBottom.TabIndex = 11;
            // 
            // tlpSeznamy
            // 
            this.tlpSeznamy.ColumnCount = 2;
            this.tlpSeznamy.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpSeznamy.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpSeznamy.Controls.Add(this.pnlVozidla, 0, 0);
            this.tlpSeznamy.Controls.Add(this.pnlRidici, 0, 0);
            this.tlpSeznamy.Dock = DockStyle.Fill;
            this.tlpSeznamy.Location = new Point(10, 111);
            this.tlpSeznamy.Name = "tlpSeznamy";
            this.tlpSeznamy.Padding = new Padding(5);
            this.tlpSeznamy.RowCount = 1;
            this.tlpSeznamy.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlpSeznamy.Size = new Size(895, 441);
            this.tlpSeznamy.TabIndex = 13;
            // 
            // pnlVozidla
            // 
            this.pnlVozidla.BackColor = SystemColors.Window;
            this.pnlVozidla.Controls.Add(this.lstVozidla);
            this.pnlVozidla.Controls.Add(this.lblVozidla);
            this.pnlVozidla.Controls.Add(this.pnlVozidlaTlacitka);
            this.pnlVozidla.Dock = DockStyle.Fill;
            this.pnlVozidla.Location = new Point(450, 8);
            this.pnlVozidla.Name = "pnlVozidla";
            this.pnlVozidla.Padding = new Padding(10);
            this.pnlVozidla.Size = new Size(437, 425);
            this.pnlVozidla.TabIndex = 1;
            // 
            // lstVozidla
            // 
            this.lstVozidla.Dock = DockStyle.Fill;
            this.lstVozidla.FormattingEnabled = true;
            this.lstVozidla.ItemHeight = 13;
            this.lstVozidla.Location = new Point(10, 43);
            this.lstVozidla.Margin = new Padding(10);
            this.lstVozidla.Name = "lstVozidla";
            this.lstVozidla.Size = new Size(417, 323);
            this.lstVozidla.TabIndex = 9;
            // 
            // lblVozidla
            // 
            this.lblVozidla.AutoSize = true;
            this.lblVozidla.Dock = DockStyle.Top;
            this.lblVozidla.Location = new Point(10, 10);
            this.lblVozidla.Name = "lblVozidla";
            this.lblVozidla.Padding = new Padding(10);
            this.lblVozidla.Size = new Size(61, 33);
            this.lblVozidla.TabIndex = 12;
            this.lblVozidla.Text = "Vozidla";
            // 
            // pnlVozidlaTlacitka
            // 
            this.pnlVozidlaTlacitka.AutoSize = true;
            this.pnlVozidlaTlacitka.Controls.Add(this.btnVozidlaOdebrat);
            this.pnlVozidlaTlacitka.Controls.Add(this.btnVozidlaPridat);
            this.pnlVozidlaTlacitka.Controls.Add(this.btnVozidlaVsechny);
            this.pnlVozidlaTlacitka.Dock = DockStyle.Bottom;
            this.pnlVozidlaTlacitka.Location = new Point(10, 366);
            this.pnlVozidlaTlacitka.Name = "pnlVozidlaTlacitka";
            this.pnlVozidlaTlacitka.Padding = new Padding(10);
            this.pnlVozidlaTlacitka.Size = new Size(417, 49);
            this.pnlVozidlaTlacitka.TabIndex = 11;
            // 
            // btnVozidlaOdebrat
            // 
            this.btnVozidlaOdebrat.Location = new Point(122, 13);
            this.btnVozidlaOdebrat.Name = "btnVozidlaOdebrat";
            this.btnVozidlaOdebrat.Size = new Size(103, 23);
            this.btnVozidlaOdebrat.TabIndex = 10;
            this.btnVozidlaOdebrat.Text = "Odebrat";
            this.btnVozidlaOdebrat.UseVisualStyleBackColor = true;
            this.btnVozidlaOdebrat.Click += new EventHandler(this.btnVozidlaOdebrat_Click);
            // 
            // btnVozidlaPridat
            // 
            this.btnVozidlaPridat.Location = new Point(13, 13);
            this.btnVozidlaPridat.Name = "btnVozidlaPridat";
            this.btnVozidlaPridat.Size = new Size(103, 23);
            this.btnVozidlaPridat.TabIndex = 10;
            this.btnVozidlaPridat.Text = "Přidat";
            this.btnVozidlaPridat.UseVisualStyleBackColor = true;
            this.btnVozidlaPridat.Click += new EventHandler(this.btnVozidlaPridat_Click);
            // 
            // btnVozidlaVsechny
            // 
            this.btnVozidlaVsechny.Location = new Point(231, 13);
            this.btnVozidlaVsechny.Name = "btnVozidlaVsechny";
            this.btnVozidlaVsechny.Size = new Size(103, 23);
            this.btnVozidlaVsechny.TabIndex = 10;
            this.btnVozidlaVsechny.Text = "Všechny";
            this.btnVozidlaVsechny.UseVisualStyleBackColor = true;
            this.btnVozidlaVsechny.Click += new EventHandler(this.btnVozidlaVsechny_Click);
            // 
            // pnlRidici
            // 
            this.pnlRidici.BackColor = SystemColors.Window;
            this.pnlRidici.Controls.Add(this.lstRidici);
            this.pnlRidici.Controls.Add(this.lblRidici);
            this.pnlRidici.Controls.Add(this.pnlRidiciTlacitka);
            this.pnlRidici.Dock = DockStyle.Fill;
            this.pnlRidici.Location = new Point(8, 8);
            this.pnlRidici.Name = "pnlRidici";
            this.pnlRidici.Padding = new Padding(10);
            this.pnlRidici.Size = new Size(436, 425);
            this.pnlRidici.TabIndex = 0;
            // 
            // lblRidici
            // 
            this.lblRidici.AutoSize = true;
            this.lblRidici.Dock = DockStyle.Top;
            this.lblRidici.Location = new Point(10, 10);
            this.lblRidici.Name = "lblRidici";
            this.lblRidici.Padding = new Padding(10);
            this.lblRidici.Size = new Size(53, 33);
            this.lblRidici.TabIndex = 12;
            this.lblRidici.Text = "Řidiči";
            // 
            // pnlRidiciTlacitka
            // 
            this.pnlRidiciTlacitka.AutoSize = true;
            this.pnlRidiciTlacitka.Controls.Add(this.btnRidiciVsechny);
            this.pnlRidiciTlacitka.Controls.Add(this.btnRidiciPridat);
            this.pnlRidiciTlacitka.Controls.Add(this.btnRidiciOdebrat);
            this.pnlRidiciTlacitka.Dock = DockStyle.Bottom;
            this.pnlRidiciTlacitka.Location = new Point(10, 366);
            this.pnlRidiciTlacitka.Name = "pnlRidiciTlacitka";
            this.pnlRidiciTlacitka.Padding = new Padding(10);
            this.pnlRidiciTlacitka.Size = new Size(416, 49);
            this.pnlRidiciTlacitka.TabIndex = 11;
            // 
            // btnRidiciVsechny
            // 
            this.btnRidiciVsechny.Location = new Point(122, 13);
            this.btnRidiciVsechny.Name = "btnRidiciVsechny";
            this.btnRidiciVsechny.Size = new Size(103, 23);
            this.btnRidiciVsechny.TabIndex = 10;
            this.btnRidiciVsechny.Text = "Všechny";
            this.btnRidiciVsechny.UseVisualStyleBackColor = true;
            this.btnRidiciVsechny.Click += new EventHandler(this.btnRidiciVsechny_Click);
            // 
            // btnRidiciPridat
            // 
            this.btnRidiciPridat.Location = new Point(13, 13);
            this.btnRidiciPridat.Name = "btnRidiciPridat";
            this.btnRidiciPridat.Size = new Size(103, 23);
            this.btnRidiciPridat.TabIndex = 10;
            this.btnRidiciPridat.Text = "Přidat";
            this.btnRidiciPridat.UseVisualStyleBackColor = true;
            this.btnRidiciPridat.Click += new EventHandler(this.btnRidiciPridat_Click);
            // 
            // btnRidiciOdebrat
            // 
            this.btnRidiciOdebrat.Location = new Point(231, 13);
            this.btnRidiciOdebrat.Name = "btnRidiciOdebrat";
            this.btnRidiciOdebrat.Size = new Size(103, 23);
            this.btnRidiciOdebrat.TabIndex = 10;
            this.btnRidiciOdebrat.Text = "Odebrat";
            this.btnRidiciOdebrat.UseVisualStyleBackColor = true;
            this.btnRidiciOdebrat.Click += new EventHandler(this.btnRidiciOdebrat_Click);
            // 
            // frmDataKeKontrole
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(915, 609);
            this.Controls.Add(this.tlpSeznamy);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmDataKeKontrole";
            this.Padding = new Padding(10);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Data ke kontrole";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.tlpSeznamy.ResumeLayout(false);
            this.pnlVozidla.ResumeLayout(false);
            this.pnlVozidla.PerformLayout();
            this.pnlVozidlaTlacitka.ResumeLayout(false);
            this.pnlRidici.ResumeLayout(false);
            this.pnlRidici.PerformLayout();
            this.pnlRidiciTlacitka.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// All of these are stored per user.
        /// </summary>
        public static bbAppSetting<string> SET_PATH = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, null);
        /// <summary>
        /// The date settings default to new DateTime(); LoadSettings passes its own fallback
        /// through GetValue for when no value has been stored.
        /// </summary>
        public static bbAppSetting<DateTime> SET_CAS_OD = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION, new DateTime());
        public static bbAppSetting<DateTime> SET_CAS_DO = new bbAppSetting<DateTime>(bbAppSettingsValueContext.APPLICATION, new DateTime());
        public static bbAppSetting<bool> SET_CREATE_FOLDER = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
        public static bbAppSetting<bool> SET_MERGE_DATA = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
        /// <summary>
        /// Both byte settings hold the output of Infos.ToBytes. Their null default makes FromBytes
        /// fail inside its catch and leave an empty list.
        /// </summary>
        public static bbAppSetting<byte[]> SET_RIDICI_DATA = new bbAppSetting<byte[]>(bbAppSettingsValueContext.APPLICATION, null);
        public static bbAppSetting<byte[]> SET_VOZIDLA_DATA = new bbAppSetting<byte[]>(bbAppSettingsValueContext.APPLICATION, null);
        /// <summary>
        /// Each form owns its own pair of lists. The list boxes bind directly to their Items, so a
        /// change to the list stays hidden until the matching Show method rebinds it.
        /// </summary>
        private Infos ridiInfos = new Infos();
        private Infos vozidloInfos = new Infos();

        /// <summary>
        /// Holds the chosen drivers or vehicles, unique by ID, and persists them as a key stream.
        /// </summary>
        public class Infos
        {
            /// <summary>
            /// Items exposes this list itself, so the form's Sort, Clear and DataSource binding
            /// work on it directly without going through Add.
            /// </summary>
            List<RefInfo> items = new List<RefInfo>();
            public List<RefInfo> Items { get { return items; } }
            /// <summary>
            /// A linear search with ordinal string equality that returns the first match, or null
            /// when no entry has that ID.
            /// </summary>
            private RefInfo? GetItem(string id)
            {
                foreach (var item in items)
                {
                    if (item.ID == id)
                    {
                        return item;
                    }
                }
                return null;
            }
            /// <summary>
            /// Duplicates are matched by ID with exact string equality, so the first entry with a
            /// given ID wins and later names are ignored.
            /// </summary>
            public void Add(RefInfo info)
            {
                // For example, adding ID "7" named "A" and then ID "7" named "B" leaves one entry,
                // "A".
                if (GetItem(info.ID) == null)
                {
                    items.Add(info);
                }
            }
            /// <summary>
            /// Removal looks the item up by ID rather than by reference, so an equal copy also
            /// removes the stored entry.
            /// </summary>
            public void Rem(RefInfo info)
            {
                var i = GetItem(info.ID);
                if (i != null)
                {
                    // RefInfo does not override Equals, so List.Remove matches by reference. That
                    // works here because i is the stored instance that GetItem found.
                    items.Remove(i);
                }
            }
            public void Clear()
            {
                items.Clear();
            }
            /// <summary>
            /// The stream must hold "[list]", then "[file]"/"[filename]" pairs in the order ToBytes
            /// writes them. Reading stops at the first key other than "[file]", normally "[/list]".
            /// Null or broken data is swallowed, and any items read before the failure are kept.
            /// </summary>
            public void FromBytes(byte[]? data)
            {
                // The list is cleared before the try block, so a failure never mixes the old items
                // with newly read ones.
                items.Clear();
                try
                {
                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        bbKeyStream ks = new bbKeyStream(ms);
                        ks.Read("[list]", true);
                        // The first key after "[list]" is read before the loop starts. For an
                        // empty list it is "[/list]", so the loop body never runs.
                        var rec = ks.Read(true);
                        while (rec.Key == "[file]")
                        {
                            var val = ks.Read("[filename]", true);
                            RefInfo item = new RefInfo();
                            // The ID comes from the "[file]" value and the name from the
                            // "[filename]" value that follows it.
                            item.ID = rec.Value.AsString;
                            item.Name = val.AsString;
                            items.Add(item);
                            rec = ks.Read(true);
                        }
                    }
                }
                catch { }
            }
            /// <summary>
            /// Each item is written as an ID/name pair. FromBytes depends on "[filename]" directly
            /// following its "[file]", so keep this order.
            /// </summary>
            public byte[] ToBytes()
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    bbKeyStream ks = new bbKeyStream(ms);
                    // The marker keys carry no value; only "[file]" and "[filename]" hold data.
                    ks.Write("[list]", null);
                    foreach (var item in items)
                    {
                        ks.Write("[file]", item.ID);
                        ks.Write("[filename]", item.Name);
                    }
                    ks.Write("[/list]", null);
                    return ms.ToArray();
                }
            }
            /// <summary>
            /// Returns IDs in the current list order. An empty list gives an empty array, never
            /// null.
            /// </summary>
            public string[] GetIDs()
            {
                List<string> lst = new List<string>();
                foreach (var item in items)
                {
                    lst.Add(item.ID);
                }
                return lst.ToArray();
            }
        }

        /// <summary>
        /// One chosen driver or vehicle. No DisplayMember is set on the list boxes, so they show
        /// each entry through ToString.
        /// </summary>
        public class RefInfo : IComparable<RefInfo>
        {
            private string _ID = bbConst.cEmpty;
            private string _Name = bbConst.cEmpty;
            public string ID { get { return _ID; } set { _ID = value; } }
            public string Name { get { return _Name; } set { _Name = value; } }

            /// <summary>
            /// Sorting is by display name using culture-sensitive string comparison. The ID plays
            /// no part in the order.
            /// </summary>
            public int CompareTo(RefInfo? other)
            {
                return Name.CompareTo(other.Name);
            }
            public override string ToString()
            {
                return Name;
            }
        }
    }
}
