using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace lornerex.Welmerio.WELMERIO
{
    public partial class frmDKeyData : Form
    {
        #region Designer Code

        /// <summary>
        /// Designer code
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDKeyData));
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn1 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage1 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumnValueImage treeListHeaderColumnValueImage2 = new Libs.Ctrls.TreeListHeaderColumnValueImage();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn2 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn3 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn4 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn5 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn6 = new Libs.Ctrls.TreeListHeaderColumn();
            Libs.Ctrls.TreeListHeaderColumn treeListHeaderColumn7 = new Libs.Ctrls.TreeListHeaderColumn();
            this.ToolStrip_Ovladani = new System.Windows.Forms.ToolStrip();
            this.tbOk = new System.Windows.Forms.ToolStripButton();
            this.tbBrowse = new System.Windows.Forms.ToolStripButton();
            this.tbSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbInsert = new System.Windows.Forms.ToolStripButton();
            this.tbDelete = new System.Windows.Forms.ToolStripButton();
            this.tbSearch = new System.Windows.Forms.ToolStripButton();
            this.tbClear = new System.Windows.Forms.ToolStripButton();
            this.tbSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbView = new System.Windows.Forms.ToolStripButton();
            this.tbExport = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.treeList1 = new lornerex.Libs.Ctrls.TreeList();
            this.groupSearch = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbType = new lornerex.Libs.DB.Ctrls.bbDBComboBox(this.components);
            this.rdcRidic = new lornerex.Libs.DB.Ctrls.bbDBRefBox();
            this.dpiTo = new System.Windows.Forms.DateTimePicker();
            this.dpiFrom = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.bbDBTextBox1 = new lornerex.Libs.DB.Ctrls.bbDBTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.bbDBTextBox2 = new lornerex.Libs.DB.Ctrls.bbDBTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.bbDBTextBox3 = new lornerex.Libs.DB.Ctrls.bbDBTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.bbDBTextBox4 = new lornerex.Libs.DB.Ctrls.bbDBTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.bbDBTextBox5 = new lornerex.Libs.DB.Ctrls.bbDBTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.bbDBTextBox6 = new lornerex.Libs.DB.Ctrls.bbDBTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TBIHmotnost = new lornerex.Libs.DB.Ctrls.bbDBTextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ToolStrip_Ovladani.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupSearch.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolStrip_Ovladani
            // 
            this.ToolStrip_Ovladani.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ToolStrip_Ovladani.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbOk,
				this.tbBrowse,
				this.tbSeparator1,
				this.tbInsert,
				this.tbDelete,
				this.tbSearch,
				this.tbClear,
				this.tbSeparator2,
				this.tbView,
				this.tbExport});
            this.ToolStrip_Ovladani.Location = new System.Drawing.Point(10, 10);
            this.ToolStrip_Ovladani.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ToolStrip_Ovladani.Name = "ToolStrip_Ovladani";
            this.ToolStrip_Ovladani.Size = new System.Drawing.Size(844, 31);
            this.ToolStrip_Ovladani.TabIndex = 0;
            this.ToolStrip_Ovladani.Text = "ToolStrip_Ovladani";
            // 
            // tbOk
            // 
            this.tbOk.AutoToolTip = false;
            this.tbOk.Image = ((System.Drawing.Image)(resources.GetObject("tbOk.Image")));
            this.tbOk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbOk.Name = "tbOk";
            this.tbOk.Size = new System.Drawing.Size(90, 28);
            this.tbOk.Text = "OK";
            this.tbOk.Click += new System.EventHandler(this.SelectOk);
            // 
            // tbBrowse
            // 
            this.tbBrowse.AutoToolTip = false;
            this.tbBrowse.Image = ((System.Drawing.Image)(resources.GetObject("tbBrowse.Image")));
            this.tbBrowse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbBrowse.Name = "tbBrowse";
            this.tbBrowse.Size = new System.Drawing.Size(61, 28);
            this.tbBrowse.Text = "Storno";
            this.tbBrowse.Click += new System.EventHandler(this.SelectCancel);
            // 
            // tbSeparator1
            // 
            this.tbSeparator1.Name = "tbSeparator1";
            this.tbSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tbInsert
            // 
            this.tbInsert.AutoToolTip = false;
            this.tbInsert.Image = ((System.Drawing.Image)(resources.GetObject("tbInsert.Image")));
            this.tbInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbInsert.Name = "tbInsert";
            this.tbInsert.Size = new System.Drawing.Size(76, 28);
            this.tbInsert.Text = "Insert";
            this.tbInsert.Click += new System.EventHandler(this.tbSearch_Click);
            // 
            // tbDelete
            // 
            this.tbDelete.AutoToolTip = false;
            this.tbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbDelete.Image")));
            this.tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Size = new System.Drawing.Size(77, 28);
            this.tbDelete.Text = "Delete";
            this.tbDelete.Click += new System.EventHandler(this.RemoveSelected);
            // 
            // tbSearch
            // 
            this.tbSearch.AutoToolTip = false;
            this.tbSearch.Image = ((System.Drawing.Image)(resources.GetObject("tbSearch.Image")));
            this.tbSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(121, 28);
            this.tbSearch.Text = "Search...";
            this.tbSearch.Click += new System.EventHandler(this.tbClear_Click);
            // 
            // tbClear
            // 
            this.tbClear.AutoToolTip = false;
            this.tbClear.Image = ((System.Drawing.Image)(resources.GetObject("tbClear.Image")));
            this.tbClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbClear.Name = "tbClear";
            this.tbClear.Size = new System.Drawing.Size(57, 28);
            this.tbClear.Text = "Clear";
            this.tbClear.Click += new System.EventHandler(this.ClearSelect);
            // 
            // tbSeparator2
            // 
            this.tbSeparator2.Name = "tbSeparator2";
            this.tbSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tbView
            // 
            this.tbView.AutoToolTip = false;
            this.tbView.Image = ((System.Drawing.Image)(resources.GetObject("tbView.Image")));
            this.tbView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbView.Name = "tbView";
            this.tbView.Size = new System.Drawing.Size(101, 28);
            this.tbView.Text = "Detaily";
            this.tbView.Click += new System.EventHandler(this.linkLabel1_LinkClicked);
            // 
            // tbExport
            // 
            this.tbExport.AutoToolTip = false;
            this.tbExport.Image = ((System.Drawing.Image)(resources.GetObject("tbExport.Image")));
            this.tbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbExport.Name = "tbExport";
            this.tbExport.Size = new System.Drawing.Size(96, 28);
            this.tbExport.Text = "Export...";
            this.tbExport.Click += new System.EventHandler(this.bbToolStripButton2_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 4);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(838, 502);
            this.tabControl1.TabIndex = 10;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.treeList1);
            this.tabPage1.Controls.Add(this.groupSearch);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(830, 476);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Seznam";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // treeList1
            // 
            this.treeList1.BackColor = System.Drawing.SystemColors.Window;
            treeListHeaderColumn1.Ascending = true;
            treeListHeaderColumn1.Autosize = false;
            treeListHeaderColumn1.DateTimeToLocalTime = false;
            treeListHeaderColumn1.FilterColor = System.Drawing.Color.Blue;
            treeListHeaderColumn1.FilterStyle = "IN";
            treeListHeaderColumn1.Fixed = false;
            treeListHeaderColumn1.Group = false;
            treeListHeaderColumn1.GroupDisableClose = false;
            treeListHeaderColumn1.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn1.GUID = "2";
            treeListHeaderColumn1.ImageClosedGroup = null;
            treeListHeaderColumn1.ImageOpenedGroup = null;
            treeListHeaderColumn1.NoClip = false;
            treeListHeaderColumn1.PropName = "TYP";
            treeListHeaderColumn1.Text = "Typ";
            treeListHeaderColumn1.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumnValueImage1.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage1.Image")));
            treeListHeaderColumnValueImage1.Value = "V_G1B";
            treeListHeaderColumnValueImage2.Image = ((System.Drawing.Image)(resources.GetObject("treeListHeaderColumnValueImage2.Image")));
            treeListHeaderColumnValueImage2.Value = "F_G1B";
            treeListHeaderColumn1.ValueImages = new lornerex.Libs.Ctrls.TreeListHeaderColumnValueImage[] {
        treeListHeaderColumnValueImage1,
        treeListHeaderColumnValueImage2};
            treeListHeaderColumn1.Visible = true;
            treeListHeaderColumn1.Width = 32;
            treeListHeaderColumn2.Ascending = true;
            treeListHeaderColumn2.Autosize = false;
            treeListHeaderColumn2.DateTimeToLocalTime = true;
            treeListHeaderColumn2.FilterColor = System.Drawing.Color.SkyBlue;
            treeListHeaderColumn2.FilterStyle = "IN";
            treeListHeaderColumn2.Fixed = false;
            treeListHeaderColumn2.Group = false;
            treeListHeaderColumn2.GroupDisableClose = false;
            treeListHeaderColumn2.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn2.GUID = "7";
            treeListHeaderColumn2.ImageClosedGroup = null;
            treeListHeaderColumn2.ImageOpenedGroup = null;
            treeListHeaderColumn2.NoClip = false;
            treeListHeaderColumn2.PropName = "DT_CTECKY";
            treeListHeaderColumn2.Text = "Čteno";
            treeListHeaderColumn2.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn2.ValueFormatString = "dd.MM.yyyy HH:mm";
            treeListHeaderColumn2.ValueImages = null;
            treeListHeaderColumn2.Visible = true;
            treeListHeaderColumn2.Width = 64;
            treeListHeaderColumn3.Ascending = false;
            treeListHeaderColumn3.Autosize = false;
            treeListHeaderColumn3.DateTimeToLocalTime = true;
            treeListHeaderColumn3.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn3.FilterStyle = "IN";
            treeListHeaderColumn3.Fixed = false;
            treeListHeaderColumn3.Group = false;
            treeListHeaderColumn3.GroupDisableClose = false;
            treeListHeaderColumn3.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn3.GUID = "8";
            treeListHeaderColumn3.ImageClosedGroup = null;
            treeListHeaderColumn3.ImageOpenedGroup = null;
            treeListHeaderColumn3.NoClip = false;
            treeListHeaderColumn3.PropName = "DT_OD";
            treeListHeaderColumn3.Text = "Od";
            treeListHeaderColumn3.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn3.ValueFormatString = "dd.MM.yyyy HH:mm";
            treeListHeaderColumn3.ValueImages = null;
            treeListHeaderColumn3.Visible = true;
            treeListHeaderColumn3.Width = 112;
            treeListHeaderColumn4.Ascending = false;
            treeListHeaderColumn4.Autosize = false;
            treeListHeaderColumn4.DateTimeToLocalTime = true;
            treeListHeaderColumn4.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn4.FilterStyle = "IN";
            treeListHeaderColumn4.Fixed = false;
            treeListHeaderColumn4.Group = false;
            treeListHeaderColumn4.GroupDisableClose = false;
            treeListHeaderColumn4.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn4.GUID = "9";
            treeListHeaderColumn4.ImageClosedGroup = null;
            treeListHeaderColumn4.ImageOpenedGroup = null;
            treeListHeaderColumn4.NoClip = false;
            treeListHeaderColumn4.PropName = "DT_DO";
            treeListHeaderColumn4.Text = "Do";
            treeListHeaderColumn4.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn4.ValueFormatString = "dd.MM.yyyy HH:mm";
            treeListHeaderColumn4.ValueImages = null;
            treeListHeaderColumn4.Visible = true;
            treeListHeaderColumn4.Width = 112;
            treeListHeaderColumn5.Ascending = true;
            treeListHeaderColumn5.Autosize = false;
            treeListHeaderColumn5.DateTimeToLocalTime = false;
            treeListHeaderColumn5.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn5.FilterStyle = "IN";
            treeListHeaderColumn5.Fixed = false;
            treeListHeaderColumn5.Group = false;
            treeListHeaderColumn5.GroupDisableClose = false;
            treeListHeaderColumn5.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn5.GUID = "10";
            treeListHeaderColumn5.ImageClosedGroup = null;
            treeListHeaderColumn5.ImageOpenedGroup = null;
            treeListHeaderColumn5.NoClip = false;
            treeListHeaderColumn5.PropName = "U_PRIJMENI";
            treeListHeaderColumn5.Text = "Jméno";
            treeListHeaderColumn5.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn5.ValueImages = null;
            treeListHeaderColumn5.Visible = true;
            treeListHeaderColumn5.Width = 128;
            treeListHeaderColumn6.Ascending = true;
            treeListHeaderColumn6.Autosize = false;
            treeListHeaderColumn6.DateTimeToLocalTime = false;
            treeListHeaderColumn6.FilterColor = System.Drawing.SystemColors.InactiveCaptionText;
            treeListHeaderColumn6.FilterStyle = "IN";
            treeListHeaderColumn6.Fixed = false;
            treeListHeaderColumn6.Group = false;
            treeListHeaderColumn6.GroupDisableClose = false;
            treeListHeaderColumn6.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn6.GUID = "11";
            treeListHeaderColumn6.ImageClosedGroup = null;
            treeListHeaderColumn6.ImageOpenedGroup = null;
            treeListHeaderColumn6.NoClip = false;
            treeListHeaderColumn6.PropName = "U_JMENO";
            treeListHeaderColumn6.Text = "Firma";
            treeListHeaderColumn6.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn6.ValueImages = null;
            treeListHeaderColumn6.Visible = true;
            treeListHeaderColumn6.Width = 92;
            treeListHeaderColumn7.Ascending = true;
            treeListHeaderColumn7.Autosize = true;
            treeListHeaderColumn7.DateTimeToLocalTime = false;
            treeListHeaderColumn7.FilterColor = System.Drawing.Color.SkyBlue;
            treeListHeaderColumn7.FilterStyle = "IN";
            treeListHeaderColumn7.Fixed = false;
            treeListHeaderColumn7.Group = false;
            treeListHeaderColumn7.GroupDisableClose = false;
            treeListHeaderColumn7.GroupValueColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn7.GUID = "12";
            treeListHeaderColumn7.ImageClosedGroup = null;
            treeListHeaderColumn7.ImageOpenedGroup = null;
            treeListHeaderColumn7.NoClip = false;
            treeListHeaderColumn7.PropName = "SPZ";
            treeListHeaderColumn7.Text = "SPZ";
            treeListHeaderColumn7.TextColor = System.Drawing.SystemColors.ControlText;
            treeListHeaderColumn7.ValueImages = null;
            treeListHeaderColumn7.Visible = true;
            treeListHeaderColumn7.Width = 64;
            this.treeList1.Columns = new lornerex.Libs.Ctrls.TreeListHeaderColumn[] {
        treeListHeaderColumn1,
        treeListHeaderColumn2,
        treeListHeaderColumn3,
        treeListHeaderColumn4,
        treeListHeaderColumn5,
        treeListHeaderColumn6,
        treeListHeaderColumn7};
            this.treeList1.DataRowStyles = null;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.DynamicFilter = true;
            this.treeList1.FontStyles = null;
            this.treeList1.Location = new System.Drawing.Point(3, 3);
            this.treeList1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.treeList1.Name = "treeList1";
            this.treeList1.RowHeight = 16;
            this.treeList1.SelectedIndex = 0;
            this.treeList1.Size = new System.Drawing.Size(824, 399);
            this.treeList1.TabIndex = 1;
            this.treeList1.UseFilter = true;
            this.treeList1.OnSelectRow += new lornerex.Libs.Ctrls.TreeList.TreeListOnSelectRow(this.treeList1_OnSelectRow);
            this.treeList1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDoubleClick);
            // 
            // groupSearch
            // 
            this.groupSearch.BackColor = System.Drawing.Color.Transparent;
            this.groupSearch.Controls.Add(this.label11);
            this.groupSearch.Controls.Add(this.cmbType);
            this.groupSearch.Controls.Add(this.rdcRidic);
            this.groupSearch.Controls.Add(this.dpiTo);
            this.groupSearch.Controls.Add(this.dpiFrom);
            this.groupSearch.Controls.Add(this.label2);
            this.groupSearch.Controls.Add(this.label5);
            this.groupSearch.Controls.Add(this.label4);
            this.groupSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupSearch.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupSearch.Location = new System.Drawing.Point(3, 402);
            this.groupSearch.Name = "groupSearch";
            this.groupSearch.Size = new System.Drawing.Size(824, 71);
            this.groupSearch.TabIndex = 0;
            this.groupSearch.TabStop = false;
            this.groupSearch.Text = "Vyhledávání";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label11.Location = new System.Drawing.Point(574, 17);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(21, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "Typ:";
            // 
            // cmbType
            // 
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
				"(vše)",
				"F_G1B",
				"V_G1B"});
            this.cmbType.Location = new System.Drawing.Point(577, 33);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(154, 21);
            this.cmbType.TabIndex = 6;
            this.cmbType.Values = new string[] {
        "",
        "F_G1B",
        "V_G1B"};
            // 
            // rdcRidic
            // 
            this.rdcRidic.DBValue = ((long)(0));
            this.rdcRidic.EnabledClear = true;
            this.rdcRidic.EnabledReference = true;
            this.rdcRidic.Location = new System.Drawing.Point(308, 33);
            this.rdcRidic.Name = "rdcRidic";
            this.rdcRidic.ReadOnly = true;
            this.rdcRidic.Size = new System.Drawing.Size(219, 20);
            this.rdcRidic.TabIndex = 3;
            this.rdcRidic.RefButtonClick += new System.EventHandler(this.rdcRidic_RefButtonClick);
            // 
            // dpiTo
            // 
            this.dpiTo.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dpiTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpiTo.Location = new System.Drawing.Point(158, 33);
            this.dpiTo.Name = "dpiTo";
            this.dpiTo.Size = new System.Drawing.Size(145, 20);
            this.dpiTo.TabIndex = 2;
            // 
            // dpiFrom
            // 
            this.dpiFrom.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dpiFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpiFrom.Location = new System.Drawing.Point(8, 33);
            this.dpiFrom.Name = "dpiFrom";
            this.dpiFrom.Size = new System.Drawing.Size(145, 20);
            this.dpiFrom.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label2.Location = new System.Drawing.Point(305, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Do:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label5.Location = new System.Drawing.Point(155, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Datum";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label4.Location = new System.Drawing.Point(5, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Datum";
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.tabPage5);
            this.tabControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl3.Location = new System.Drawing.Point(3, 506);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.Size = new System.Drawing.Size(838, 148);
            this.tabControl3.TabIndex = 11;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label3);
            this.tabPage5.Controls.Add(this.bbDBTextBox1);
            this.tabPage5.Controls.Add(this.label6);
            this.tabPage5.Controls.Add(this.bbDBTextBox2);
            this.tabPage5.Controls.Add(this.label7);
            this.tabPage5.Controls.Add(this.bbDBTextBox3);
            this.tabPage5.Controls.Add(this.label8);
            this.tabPage5.Controls.Add(this.bbDBTextBox4);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.bbDBTextBox5);
            this.tabPage5.Controls.Add(this.label10);
            this.tabPage5.Controls.Add(this.bbDBTextBox6);
            this.tabPage5.Controls.Add(this.label1);
            this.tabPage5.Controls.Add(this.TBIHmotnost);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(830, 122);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "Karta";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label3.Location = new System.Drawing.Point(316, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Typ akt. zámezi:";
            // 
            // bbDBTextBox1
            // 
            this.bbDBTextBox1.DateTimeToLocalTime = false;
            this.bbDBTextBox1.DBProperty = "DT_CTECKY";
            this.bbDBTextBox1.Location = new System.Drawing.Point(319, 77);
            this.bbDBTextBox1.Name = "bbDBTextBox1";
            this.bbDBTextBox1.NeedValue = false;
            this.bbDBTextBox1.Size = new System.Drawing.Size(124, 20);
            this.bbDBTextBox1.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label6.Location = new System.Drawing.Point(8, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Kat. vlastník CPD:";
            // 
            // bbDBTextBox2
            // 
            this.bbDBTextBox2.DateTimeToLocalTime = false;
            this.bbDBTextBox2.DBProperty = "SPZ";
            this.bbDBTextBox2.Location = new System.Drawing.Point(10, 77);
            this.bbDBTextBox2.Name = "bbDBTextBox2";
            this.bbDBTextBox2.NeedValue = false;
            this.bbDBTextBox2.Size = new System.Drawing.Size(301, 20);
            this.bbDBTextBox2.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label7.Location = new System.Drawing.Point(494, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Od";
            // 
            // bbDBTextBox3
            // 
            this.bbDBTextBox3.DateTimeToLocalTime = true;
            this.bbDBTextBox3.DBProperty = "DT_OD";
            this.bbDBTextBox3.Location = new System.Drawing.Point(496, 26);
            this.bbDBTextBox3.Name = "bbDBTextBox3";
            this.bbDBTextBox3.NeedValue = false;
            this.bbDBTextBox3.Size = new System.Drawing.Size(124, 20);
            this.bbDBTextBox3.TabIndex = 11;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label8.Location = new System.Drawing.Point(365, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Do";
            // 
            // bbDBTextBox4
            // 
            this.bbDBTextBox4.DateTimeToLocalTime = true;
            this.bbDBTextBox4.DBProperty = "DT_DO";
            this.bbDBTextBox4.Location = new System.Drawing.Point(368, 26);
            this.bbDBTextBox4.Name = "bbDBTextBox4";
            this.bbDBTextBox4.NeedValue = false;
            this.bbDBTextBox4.Size = new System.Drawing.Size(124, 20);
            this.bbDBTextBox4.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label9.Location = new System.Drawing.Point(316, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Typ";
            // 
            // bbDBTextBox5
            // 
            this.bbDBTextBox5.DateTimeToLocalTime = false;
            this.bbDBTextBox5.DBProperty = "TYP";
            this.bbDBTextBox5.Location = new System.Drawing.Point(319, 26);
            this.bbDBTextBox5.Name = "bbDBTextBox5";
            this.bbDBTextBox5.NeedValue = false;
            this.bbDBTextBox5.Size = new System.Drawing.Size(44, 20);
            this.bbDBTextBox5.TabIndex = 7;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label10.Location = new System.Drawing.Point(214, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Firma";
            // 
            // bbDBTextBox6
            // 
            this.bbDBTextBox6.DateTimeToLocalTime = false;
            this.bbDBTextBox6.DBProperty = "U_JMENO";
            this.bbDBTextBox6.Location = new System.Drawing.Point(217, 26);
            this.bbDBTextBox6.Name = "bbDBTextBox6";
            this.bbDBTextBox6.NeedValue = false;
            this.bbDBTextBox6.Size = new System.Drawing.Size(95, 20);
            this.bbDBTextBox6.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Jméno";
            // 
            // TBIHmotnost
            // 
            this.TBIHmotnost.DateTimeToLocalTime = false;
            this.TBIHmotnost.DBProperty = "U_PRIJMENI";
            this.TBIHmotnost.Location = new System.Drawing.Point(10, 26);
            this.TBIHmotnost.Name = "TBIHmotnost";
            this.TBIHmotnost.NeedValue = false;
            this.TBIHmotnost.Size = new System.Drawing.Size(200, 20);
            this.TBIHmotnost.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(10, 699);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(844, 3);
            this.splitter1.TabIndex = 12;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Controls.Add(this.tabControl3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(10, 41);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Size = new System.Drawing.Size(844, 658);
            this.panel1.TabIndex = 13;
            // 
            // frmDKeyData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(864, 712);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.ToolStrip_Ovladani);
            this.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmDKeyData";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.Text = "Karty";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmDKeyData_KeyUp);
            this.ToolStrip_Ovladani.ResumeLayout(false);
            this.ToolStrip_Ovladani.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupSearch.ResumeLayout(false);
            this.groupSearch.PerformLayout();
            this.tabControl3.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

        #region Localize strings from XML

        /// <summary>
        /// strError and strRemoveFault are placed before the exception message.
        /// </summary>
        public static lornerex.App.bbL strError = new lornerex.App.bbL("strError", "");
        public static lornerex.App.bbL strRemoveCaption = new lornerex.App.bbL("strRemoveCaption", "");
        public static lornerex.App.bbL strRemoveText = new lornerex.App.bbL("strRemoveText", "");
        public static lornerex.App.bbL strRemoveFault = new lornerex.App.bbL("strRemoveFault", "");
        public static lornerex.App.bbL strRefString = new lornerex.App.bbL("strRefString", "");
        /// <summary>
        /// Shown when a double-clicked record's TYP is neither F_G1B nor V_G1B.
        /// </summary>
        public static lornerex.App.bbL strUnknowtype = new lornerex.App.bbL("strUnknowtype", "");

        #endregion Localize strings from XML
    }
}
