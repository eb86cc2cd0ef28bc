using a;
using lornerex.Libs.Ctrls;
using lornerex.Libs.FastII;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace lornerex.Welmerio.Design.DataIV
{
    public partial class DataIVNormy : UserControl
    {
        private System.ComponentModel.IContainer components = null;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataIVNormy));
            FastTreeListHeaderColumn normyColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn3 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn4 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn5 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn6 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn7 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn8 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn9 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn10 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn normyColumn11 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn detailColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn detailColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn detailColumn3 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn detailColumn4 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn detailColumn5 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn detailColumn6 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn detailColumn7 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn detailColumn8 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn polohyColumn1 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn polohyColumn2 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn polohyColumn3 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn polohyColumn4 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn polohyColumn5 = new FastTreeListHeaderColumn();
            FastTreeListHeaderColumn polohyColumn6 = new FastTreeListHeaderColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.Tabs = new System.Windows.Forms.TabControl();
            this.tpTachoscopeOS = new System.Windows.Forms.TabPage();
            this.trvNormy = new lornerex.Libs.FastII.FastIITreeList();
            this.pnDokumenty = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.chkErrors = new System.Windows.Forms.ToolStripButton();
            this.chkWarnings = new System.Windows.Forms.ToolStripButton();
            this.chkInfo = new System.Windows.Forms.ToolStripButton();
            this.tpDigitachOS = new System.Windows.Forms.TabPage();
            this.webApp = new System.Windows.Forms.WebBrowser();
            this.lbMessageDescription = new System.Windows.Forms.Label();
            this.splMessageHTML = new System.Windows.Forms.Splitter();
            this.trvMessageDetail = new lornerex.Libs.FastII.FastIITreeList();
            this.lbMessageDetail = new System.Windows.Forms.Label();
            this.pnMessageCAS = new System.Windows.Forms.Panel();
            this.txtPoruseni = new System.Windows.Forms.TextBox();
            this.txtCAS_OD = new System.Windows.Forms.TextBox();
            this.txtCAS_DO = new System.Windows.Forms.TextBox();
            this.tpCounter = new System.Windows.Forms.TabPage();
            this.gpStaty = new System.Windows.Forms.GroupBox();
            this.listStat = new System.Windows.Forms.ListBox();
            this.gpDojezdy = new System.Windows.Forms.GroupBox();
            this.txtDojezdy2 = new System.Windows.Forms.TextBox();
            this.txtDojezdy1 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.gbCounterExtended = new System.Windows.Forms.GroupBox();
            this.txtJizSluKmh = new System.Windows.Forms.TextBox();
            this.txtJizSluKm = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.gbCounterSluKm = new System.Windows.Forms.GroupBox();
            this.txtSluKmh = new System.Windows.Forms.TextBox();
            this.txtSluKm = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.gbCounterKm = new System.Windows.Forms.GroupBox();
            this.txtJizKmh = new System.Windows.Forms.TextBox();
            this.txtJizKm = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.gpRozsah = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRozsah_OD = new System.Windows.Forms.TextBox();
            this.txtRozsah_DO = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gpCounter = new System.Windows.Forms.GroupBox();
            this.txtPSR = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtManuals = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDobyNezname = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.gpPSR = new System.Windows.Forms.GroupBox();
            this.txtPreruseni = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDepto = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPSRPrestavky = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPrace = new System.Windows.Forms.TextBox();
            this.txtRizeni = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtJizSluCas = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtPrestavky = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtTODS = new System.Windows.Forms.TextBox();
            this.txtDojezdy = new System.Windows.Forms.TextBox();
            this.tpMessages = new System.Windows.Forms.TabPage();
            this.trvMessages = new System.Windows.Forms.TreeView();
            this.iListTachoscopeDigitach = new System.Windows.Forms.ImageList(this.components);
            this.tpMaps = new System.Windows.Forms.TabPage();
            this.trvPolohy = new lornerex.Libs.FastII.FastIITreeList();
            this.panel5 = new System.Windows.Forms.Panel();
            this.barShowHoursFrom = new System.Windows.Forms.TrackBar();
            this.label6 = new System.Windows.Forms.Label();
            this.lbShowHoursFrom = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.barShowHoursTo = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.lbShowHoursTo = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSnapshot = new System.Windows.Forms.Button();
            this.tabPageMessages = new System.Windows.Forms.TabControl();
            this.tpAnalyza = new System.Windows.Forms.TabPage();
            this.Timeline = new DataIVTimeline();
            this.tpMapa2 = new System.Windows.Forms.TabPage();
            this.lbMote = new System.Windows.Forms.Label();
            this.mapMain = new lornerex.Libs.Ctrls.bbMapControl();
            this.Tabs.SuspendLayout();
            this.tpTachoscopeOS.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tpDigitachOS.SuspendLayout();
            this.pnMessageCAS.SuspendLayout();
            this.tpCounter.SuspendLayout();
            this.gpStaty.SuspendLayout();
            this.gpDojezdy.SuspendLayout();
            this.gbCounterExtended.SuspendLayout();
            this.gbCounterSluKm.SuspendLayout();
            this.gbCounterKm.SuspendLayout();
            this.gpRozsah.SuspendLayout();
            this.gpCounter.SuspendLayout();
            this.tpMessages.SuspendLayout();
            this.tpMaps.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barShowHoursFrom)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barShowHoursTo)).BeginInit();
            this.tabPageMessages.SuspendLayout();
            this.tpAnalyza.SuspendLayout();
            this.tpMapa2.SuspendLayout();
            this.SuspendLayout();
            //
            // splitter1
            //
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            //
            // Tabs
            //
            this.Tabs.Controls.Add(this.tpTachoscopeOS);
            this.Tabs.Controls.Add(this.tpDigitachOS);
            this.Tabs.Controls.Add(this.tpCounter);
            this.Tabs.Controls.Add(this.tpMessages);
            this.Tabs.Controls.Add(this.tpMaps);
            resources.ApplyResources(this.Tabs, "Tabs");
            this.Tabs.ImageList = this.iListTachoscopeDigitach;
            this.Tabs.Name = "Tabs";
            this.Tabs.SelectedIndex = 0;
            //
            // tpTachoscopeOS
            //
            this.tpTachoscopeOS.Controls.Add(this.trvNormy);
            this.tpTachoscopeOS.Controls.Add(this.pnDokumenty);
            this.tpTachoscopeOS.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.tpTachoscopeOS, "tpTachoscopeOS");
            this.tpTachoscopeOS.Name = "tpTachoscopeOS";
            this.tpTachoscopeOS.UseVisualStyleBackColor = true;
            //
            // trvNormy
            //
            this.trvNormy.BackColor = System.Drawing.SystemColors.InactiveBorder;
            normyColumn1.Caption.Used = true;
            normyColumn1.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn1.DataConnection.PropertyName = "Name";
            normyColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn1.Group = true;
            normyColumn1.MeasureValue.MeasureValue = resources.GetString("normyColumn1.MeasureValue");
            normyColumn1.MeasureValue.Used = true;
            normyColumn2.Caption.Used = true;
            normyColumn2.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn2.DataConnection.PropertyName = "CAS_OD";
            normyColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn2.Group = true;
            normyColumn2.MeasureValue.MeasureValue = resources.GetString("normyColumn2.MeasureValue");
            normyColumn2.MeasureValue.Used = true;
            normyColumn3.Caption.Caption = resources.GetString("normyColumn3.Caption");
            normyColumn3.Caption.Used = true;
            normyColumn3.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn3.DataConnection.PropertyName = "CaptionOD";
            normyColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn3.DateTimeToLocalTime = true;
            normyColumn3.Format.Format = resources.GetString("normyColumn3.Format");
            normyColumn3.Format.Used = true;
            normyColumn3.MeasureValue.MeasureValue = resources.GetString("normyColumn3.MeasureValue");
            normyColumn3.MeasureValue.Used = true;
            normyColumn4.Caption.Caption = resources.GetString("normyColumn4.Caption");
            normyColumn4.Caption.Used = true;
            normyColumn4.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn4.DataConnection.PropertyName = "CaptionDO";
            normyColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn4.DateTimeToLocalTime = true;
            normyColumn4.Format.Format = resources.GetString("normyColumn4.Format");
            normyColumn4.Format.Used = true;
            normyColumn4.MeasureValue.MeasureValue = resources.GetString("normyColumn4.MeasureValue");
            normyColumn4.MeasureValue.Used = true;
            normyColumn5.Caption.Used = true;
            normyColumn5.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn5.DataConnection.PropertyName = "Anotator";
            normyColumn5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn5.MeasureValue.MeasureValue = resources.GetString("normyColumn5.MeasureValue");
            normyColumn5.MeasureValue.Used = true;
            normyColumn6.Caption.Used = true;
            normyColumn6.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn6.DataConnection.PropertyName = "Stat5Call";
            normyColumn6.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn6.MeasureValue.MeasureValue = resources.GetString("normyColumn6.MeasureValue");
            normyColumn6.MeasureValue.Used = true;
            normyColumn7.Caption.Caption = resources.GetString("normyColumn7.Caption");
            normyColumn7.Caption.Used = true;
            normyColumn7.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn7.DataConnection.PropertyName = "PriorityCount";
            normyColumn7.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn7.MeasureValue.MeasureValue = resources.GetString("normyColumn7.MeasureValue");
            normyColumn7.MeasureValue.Used = true;
            normyColumn8.Caption.Used = true;
            normyColumn8.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn8.DataConnection.PropertyName = "TDD_DATE";
            normyColumn8.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn8.MeasureValue.MeasureValue = resources.GetString("normyColumn8.MeasureValue");
            normyColumn8.MeasureValue.Used = true;
            normyColumn9.Caption.Used = true;
            normyColumn9.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn9.DataConnection.PropertyName = "TDP_DATE";
            normyColumn9.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn9.MeasureValue.MeasureValue = resources.GetString("normyColumn9.MeasureValue");
            normyColumn9.MeasureValue.Used = true;
            normyColumn10.Caption.Caption = resources.GetString("normyColumn10.Caption");
            normyColumn10.Caption.Used = true;
            normyColumn10.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn10.DataConnection.PropertyName = "TDD_TDP_DATE";
            normyColumn10.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn10.MeasureValue.MeasureValue = resources.GetString("normyColumn10.MeasureValue");
            normyColumn10.MeasureValue.Used = true;
            normyColumn11.Autosize = true;
            normyColumn11.Caption.Caption = resources.GetString("normyColumn11.Caption");
            normyColumn11.Caption.Used = true;
            normyColumn11.DataConnection.FullTypeName = "lornerex.Welmerio.Normy.bbNormySouvislaJizdaOperace, den, 1.7.2017 6:00:00";
            normyColumn11.DataConnection.PropertyName = "Caption";
            normyColumn11.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            normyColumn11.MeasureValue.MeasureValue = resources.GetString("normyColumn11.MeasureValue");
            normyColumn11.MeasureValue.Used = true;
            this.trvNormy.Columns = new FastTreeListHeaderColumn[] {
        normyColumn1,
        normyColumn2,
        normyColumn3,
        normyColumn4,
        normyColumn5,
        normyColumn6,
        normyColumn7,
        normyColumn8,
        normyColumn9,
        normyColumn10,
        normyColumn11};
            resources.ApplyResources(this.trvNormy, "trvNormy");
            this.trvNormy.DoubleClickedRow = false;
            this.trvNormy.Name = "trvNormy";
            this.trvNormy.RowHeight = 16;
            this.trvNormy.SelectedIndex = 0;
            this.trvNormy.UseFilter = false;
            this.trvNormy.OnPaintDataNode += new FastIITreeList.PaintDataNodeDelegate(this.trvNormy_OnPaintDataNode);
            this.trvNormy.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(this.trvNormy_OnSelectRow);
            this.trvNormy.OnClickRowColumn += new FastIITreeList.TreeListOnClickRowColumn(this.trvNormy_OnClickRowColumn);
            //
            // pnDokumenty
            //
            resources.ApplyResources(this.pnDokumenty, "pnDokumenty");
            this.pnDokumenty.Name = "pnDokumenty";
            //
            // toolStrip1
            //
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkErrors,
            this.chkWarnings,
            this.chkInfo});
            this.toolStrip1.Name = "toolStrip1";
            //
            // chkErrors
            //
            this.chkErrors.Checked = true;
            this.chkErrors.CheckOnClick = true;
            this.chkErrors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkErrors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.chkErrors, "chkErrors");
            this.chkErrors.Name = "chkErrors";
            this.chkErrors.Click += new System.EventHandler(this.CasFilter_Changed);
            //
            // chkWarnings
            //
            this.chkWarnings.CheckOnClick = true;
            this.chkWarnings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.chkWarnings, "chkWarnings");
            this.chkWarnings.Name = "chkWarnings";
            this.chkWarnings.Click += new System.EventHandler(this.CasFilter_Changed);
            //
            // chkInfo
            //
            this.chkInfo.CheckOnClick = true;
            this.chkInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.chkInfo, "chkInfo");
            this.chkInfo.Name = "chkInfo";
            this.chkInfo.Click += new System.EventHandler(this.CasFilter_Changed);
            //
            // tpDigitachOS
            //
            this.tpDigitachOS.Controls.Add(this.webApp);
            this.tpDigitachOS.Controls.Add(this.lbMessageDescription);
            this.tpDigitachOS.Controls.Add(this.splMessageHTML);
            this.tpDigitachOS.Controls.Add(this.trvMessageDetail);
            this.tpDigitachOS.Controls.Add(this.lbMessageDetail);
            this.tpDigitachOS.Controls.Add(this.pnMessageCAS);
            resources.ApplyResources(this.tpDigitachOS, "tpDigitachOS");
            this.tpDigitachOS.Name = "tpDigitachOS";
            this.tpDigitachOS.UseVisualStyleBackColor = true;
            //
            // webApp
            //
            resources.ApplyResources(this.webApp, "webApp");
            this.webApp.Name = "webApp";
            //
            // lbMessageDescription
            //
            resources.ApplyResources(this.lbMessageDescription, "lbMessageDescription");
            this.lbMessageDescription.Name = "lbMessageDescription";
            //
            // splMessageHTML
            //
            resources.ApplyResources(this.splMessageHTML, "splMessageHTML");
            this.splMessageHTML.Name = "splMessageHTML";
            this.splMessageHTML.TabStop = false;
            //
            // trvMessageDetail
            //
            this.trvMessageDetail.BackColor = System.Drawing.SystemColors.InactiveBorder;
            detailColumn1.Caption.Caption = resources.GetString("detailColumn1.Caption");
            detailColumn1.Caption.Used = true;
            detailColumn1.DataConnection.FullTypeName = cz.MessageDetailTypeName;
            detailColumn1.DataConnection.PropertyName = "CaptionOD";
            detailColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            detailColumn1.DateTimeToLocalTime = true;
            detailColumn1.Format.Format = resources.GetString("detailColumn1.Format");
            detailColumn1.Format.Used = true;
            detailColumn1.MeasureValue.MeasureValue = resources.GetString("detailColumn1.MeasureValue");
            detailColumn1.MeasureValue.Used = true;
            detailColumn2.Caption.Caption = resources.GetString("detailColumn2.Caption");
            detailColumn2.Caption.Used = true;
            detailColumn2.DataConnection.FullTypeName = cz.MessageDetailTypeName;
            detailColumn2.DataConnection.PropertyName = "CaptionDO";
            detailColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            detailColumn2.DateTimeToLocalTime = true;
            detailColumn2.Format.Format = resources.GetString("detailColumn2.Format");
            detailColumn2.Format.Used = true;
            detailColumn2.MeasureValue.MeasureValue = resources.GetString("detailColumn2.MeasureValue");
            detailColumn2.MeasureValue.Used = true;
            detailColumn3.Caption.Used = true;
            detailColumn3.DataConnection.FullTypeName = cz.MessageDetailTypeName;
            detailColumn3.DataConnection.PropertyName = "Anotator";
            detailColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            detailColumn3.MeasureValue.MeasureValue = resources.GetString("detailColumn3.MeasureValue");
            detailColumn3.MeasureValue.Used = true;
            detailColumn4.Caption.Used = true;
            detailColumn4.DataConnection.FullTypeName = cz.MessageDetailTypeName;
            detailColumn4.DataConnection.PropertyName = cz.MessageDetailColumn4;
            detailColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            detailColumn4.MeasureValue.MeasureValue = resources.GetString("detailColumn4.MeasureValue");
            detailColumn4.MeasureValue.Used = true;
            detailColumn5.Caption.Caption = resources.GetString("detailColumn5.Caption");
            detailColumn5.Caption.Used = true;
            detailColumn5.DataConnection.FullTypeName = cz.MessageDetailTypeName;
            detailColumn5.DataConnection.PropertyName = cz.MessageDetailColumn5;
            detailColumn5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            detailColumn5.MeasureValue.MeasureValue = resources.GetString("detailColumn5.MeasureValue");
            detailColumn5.MeasureValue.Used = true;
            detailColumn6.Caption.Used = true;
            detailColumn6.DataConnection.FullTypeName = cz.MessageDetailTypeName;
            detailColumn6.DataConnection.PropertyName = "TDD_DATE";
            detailColumn6.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            detailColumn6.MeasureValue.MeasureValue = resources.GetString("detailColumn6.MeasureValue");
            detailColumn6.MeasureValue.Used = true;
            detailColumn7.Caption.Caption = resources.GetString("detailColumn7.Caption");
            detailColumn7.Caption.Used = true;
            detailColumn7.DataConnection.FullTypeName = cz.MessageDetailTypeName;
            detailColumn7.DataConnection.PropertyName = cz.MessageDetailColumn7;
            detailColumn7.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            detailColumn7.MeasureValue.MeasureValue = resources.GetString("detailColumn7.MeasureValue");
            detailColumn7.MeasureValue.Used = true;
            detailColumn8.Autosize = true;
            detailColumn8.Caption.Caption = resources.GetString("detailColumn8.Caption");
            detailColumn8.Caption.Used = true;
            detailColumn8.DataConnection.FullTypeName = cz.MessageDetailTypeName;
            detailColumn8.DataConnection.PropertyName = cz.MessageDetailColumn8;
            detailColumn8.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            detailColumn8.MeasureValue.MeasureValue = resources.GetString("detailColumn8.MeasureValue");
            detailColumn8.MeasureValue.Used = true;
            this.trvMessageDetail.Columns = new FastTreeListHeaderColumn[] {
        detailColumn1,
        detailColumn2,
        detailColumn3,
        detailColumn4,
        detailColumn5,
        detailColumn6,
        detailColumn7,
        detailColumn8};
            resources.ApplyResources(this.trvMessageDetail, "trvMessageDetail");
            this.trvMessageDetail.DoubleClickedRow = false;
            this.trvMessageDetail.Name = "trvMessageDetail";
            this.trvMessageDetail.RowHeight = 16;
            this.trvMessageDetail.SelectedIndex = 0;
            this.trvMessageDetail.UseFilter = false;
            this.trvMessageDetail.OnSelectRow += new FastIITreeList.TreeListOnSelectRow(this.trvMessageDetail_OnSelectRow);
            //
            // lbMessageDetail
            //
            resources.ApplyResources(this.lbMessageDetail, "lbMessageDetail");
            this.lbMessageDetail.Name = "lbMessageDetail";
            //
            // pnMessageCAS
            //
            this.pnMessageCAS.Controls.Add(this.txtPoruseni);
            this.pnMessageCAS.Controls.Add(this.txtCAS_OD);
            this.pnMessageCAS.Controls.Add(this.txtCAS_DO);
            resources.ApplyResources(this.pnMessageCAS, "pnMessageCAS");
            this.pnMessageCAS.Name = "pnMessageCAS";
            //
            // txtPoruseni
            //
            resources.ApplyResources(this.txtPoruseni, "txtPoruseni");
            this.txtPoruseni.ForeColor = System.Drawing.Color.Red;
            this.txtPoruseni.Name = "txtPoruseni";
            this.txtPoruseni.ReadOnly = true;
            //
            // txtCAS_OD
            //
            resources.ApplyResources(this.txtCAS_OD, "txtCAS_OD");
            this.txtCAS_OD.Name = "txtCAS_OD";
            this.txtCAS_OD.ReadOnly = true;
            //
            // txtCAS_DO
            //
            resources.ApplyResources(this.txtCAS_DO, "txtCAS_DO");
            this.txtCAS_DO.Name = "txtCAS_DO";
            this.txtCAS_DO.ReadOnly = true;
            //
            // tpCounter
            //
            this.tpCounter.Controls.Add(this.gpStaty);
            this.tpCounter.Controls.Add(this.gpDojezdy);
            this.tpCounter.Controls.Add(this.gbCounterExtended);
            this.tpCounter.Controls.Add(this.gbCounterSluKm);
            this.tpCounter.Controls.Add(this.gbCounterKm);
            this.tpCounter.Controls.Add(this.gpRozsah);
            this.tpCounter.Controls.Add(this.gpCounter);
            resources.ApplyResources(this.tpCounter, "tpCounter");
            this.tpCounter.Name = "tpCounter";
            this.tpCounter.UseVisualStyleBackColor = true;
            //
            // gpStaty
            //
            this.gpStaty.Controls.Add(this.listStat);
            resources.ApplyResources(this.gpStaty, "gpStaty");
            this.gpStaty.Name = "gpStaty";
            this.gpStaty.TabStop = false;
            //
            // listStat
            //
            resources.ApplyResources(this.listStat, "listStat");
            this.listStat.FormattingEnabled = true;
            this.listStat.Name = "listStat";
            //
            // gpDojezdy
            //
            this.gpDojezdy.Controls.Add(this.txtDojezdy2);
            this.gpDojezdy.Controls.Add(this.txtDojezdy1);
            this.gpDojezdy.Controls.Add(this.label17);
            this.gpDojezdy.Controls.Add(this.label16);
            resources.ApplyResources(this.gpDojezdy, "gpDojezdy");
            this.gpDojezdy.Name = "gpDojezdy";
            this.gpDojezdy.TabStop = false;
            //
            // txtDojezdy2
            //
            this.txtDojezdy2.BackColor = System.Drawing.Color.IndianRed;
            this.txtDojezdy2.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtDojezdy2, "txtDojezdy2");
            this.txtDojezdy2.Name = "txtDojezdy2";
            //
            // txtDojezdy1
            //
            this.txtDojezdy1.BackColor = System.Drawing.Color.OrangeRed;
            this.txtDojezdy1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtDojezdy1, "txtDojezdy1");
            this.txtDojezdy1.Name = "txtDojezdy1";
            //
            // label17
            //
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            //
            // label16
            //
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            //
            // gbCounterExtended
            //
            this.gbCounterExtended.Controls.Add(this.txtJizSluKmh);
            this.gbCounterExtended.Controls.Add(this.txtJizSluKm);
            this.gbCounterExtended.Controls.Add(this.label19);
            this.gbCounterExtended.Controls.Add(this.label20);
            resources.ApplyResources(this.gbCounterExtended, "gbCounterExtended");
            this.gbCounterExtended.Name = "gbCounterExtended";
            this.gbCounterExtended.TabStop = false;
            //
            // txtJizSluKmh
            //
            this.txtJizSluKmh.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtJizSluKmh.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtJizSluKmh, "txtJizSluKmh");
            this.txtJizSluKmh.Name = "txtJizSluKmh";
            //
            // txtJizSluKm
            //
            this.txtJizSluKm.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtJizSluKm.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtJizSluKm, "txtJizSluKm");
            this.txtJizSluKm.Name = "txtJizSluKm";
            //
            // label19
            //
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            //
            // label20
            //
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            //
            // gbCounterSluKm
            //
            this.gbCounterSluKm.Controls.Add(this.txtSluKmh);
            this.gbCounterSluKm.Controls.Add(this.txtSluKm);
            this.gbCounterSluKm.Controls.Add(this.label21);
            this.gbCounterSluKm.Controls.Add(this.label22);
            resources.ApplyResources(this.gbCounterSluKm, "gbCounterSluKm");
            this.gbCounterSluKm.Name = "gbCounterSluKm";
            this.gbCounterSluKm.TabStop = false;
            //
            // txtSluKmh
            //
            this.txtSluKmh.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtSluKmh.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtSluKmh, "txtSluKmh");
            this.txtSluKmh.Name = "txtSluKmh";
            //
            // txtSluKm
            //
            this.txtSluKm.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtSluKm.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtSluKm, "txtSluKm");
            this.txtSluKm.Name = "txtSluKm";
            //
            // label21
            //
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            //
            // label22
            //
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            //
            // gbCounterKm
            //
            this.gbCounterKm.Controls.Add(this.txtJizKmh);
            this.gbCounterKm.Controls.Add(this.txtJizKm);
            this.gbCounterKm.Controls.Add(this.label23);
            this.gbCounterKm.Controls.Add(this.label24);
            resources.ApplyResources(this.gbCounterKm, "gbCounterKm");
            this.gbCounterKm.Name = "gbCounterKm";
            this.gbCounterKm.TabStop = false;
            //
            // txtJizKmh
            //
            this.txtJizKmh.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtJizKmh.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtJizKmh, "txtJizKmh");
            this.txtJizKmh.Name = "txtJizKmh";
            //
            // txtJizKm
            //
            this.txtJizKm.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txtJizKm.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtJizKm, "txtJizKm");
            this.txtJizKm.Name = "txtJizKm";
            //
            // label23
            //
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            //
            // label24
            //
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            //
            // gpRozsah
            //
            this.gpRozsah.Controls.Add(this.label1);
            this.gpRozsah.Controls.Add(this.txtRozsah_OD);
            this.gpRozsah.Controls.Add(this.txtRozsah_DO);
            this.gpRozsah.Controls.Add(this.label2);
            resources.ApplyResources(this.gpRozsah, "gpRozsah");
            this.gpRozsah.Name = "gpRozsah";
            this.gpRozsah.TabStop = false;
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // txtRozsah_OD
            //
            this.txtRozsah_OD.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.txtRozsah_OD, "txtRozsah_OD");
            this.txtRozsah_OD.Name = "txtRozsah_OD";
            //
            // txtRozsah_DO
            //
            this.txtRozsah_DO.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.txtRozsah_DO, "txtRozsah_DO");
            this.txtRozsah_DO.Name = "txtRozsah_DO";
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            //
            // gpCounter
            //
            this.gpCounter.Controls.Add(this.txtPSR);
            this.gpCounter.Controls.Add(this.label3);
            this.gpCounter.Controls.Add(this.txtManuals);
            this.gpCounter.Controls.Add(this.label4);
            this.gpCounter.Controls.Add(this.txtDobyNezname);
            this.gpCounter.Controls.Add(this.label7);
            this.gpCounter.Controls.Add(this.gpPSR);
            this.gpCounter.Controls.Add(this.txtPreruseni);
            this.gpCounter.Controls.Add(this.label8);
            this.gpCounter.Controls.Add(this.txtDepto);
            this.gpCounter.Controls.Add(this.label9);
            this.gpCounter.Controls.Add(this.txtPSRPrestavky);
            this.gpCounter.Controls.Add(this.label10);
            this.gpCounter.Controls.Add(this.txtPrace);
            this.gpCounter.Controls.Add(this.txtRizeni);
            this.gpCounter.Controls.Add(this.label11);
            this.gpCounter.Controls.Add(this.label12);
            this.gpCounter.Controls.Add(this.label13);
            this.gpCounter.Controls.Add(this.txtJizSluCas);
            this.gpCounter.Controls.Add(this.label14);
            this.gpCounter.Controls.Add(this.txtPrestavky);
            this.gpCounter.Controls.Add(this.label15);
            this.gpCounter.Controls.Add(this.label18);
            this.gpCounter.Controls.Add(this.txtTODS);
            this.gpCounter.Controls.Add(this.txtDojezdy);
            resources.ApplyResources(this.gpCounter, "gpCounter");
            this.gpCounter.Name = "gpCounter";
            this.gpCounter.TabStop = false;
            //
            // txtPSR
            //
            this.txtPSR.BackColor = System.Drawing.Color.RosyBrown;
            this.txtPSR.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtPSR, "txtPSR");
            this.txtPSR.Name = "txtPSR";
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            //
            // txtManuals
            //
            this.txtManuals.BackColor = System.Drawing.Color.White;
            this.txtManuals.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtManuals, "txtManuals");
            this.txtManuals.Name = "txtManuals";
            //
            // label4
            //
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            //
            // txtDobyNezname
            //
            this.txtDobyNezname.BackColor = System.Drawing.Color.White;
            this.txtDobyNezname.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtDobyNezname, "txtDobyNezname");
            this.txtDobyNezname.Name = "txtDobyNezname";
            //
            // label7
            //
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            //
            // gpPSR
            //
            resources.ApplyResources(this.gpPSR, "gpPSR");
            this.gpPSR.Name = "gpPSR";
            this.gpPSR.TabStop = false;
            //
            // txtPreruseni
            //
            this.txtPreruseni.BackColor = System.Drawing.Color.Maroon;
            this.txtPreruseni.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtPreruseni, "txtPreruseni");
            this.txtPreruseni.Name = "txtPreruseni";
            //
            // label8
            //
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            //
            // txtDepto
            //
            this.txtDepto.BackColor = System.Drawing.Color.DarkGreen;
            this.txtDepto.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtDepto, "txtDepto");
            this.txtDepto.Name = "txtDepto";
            //
            // label9
            //
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            //
            // txtPSRPrestavky
            //
            this.txtPSRPrestavky.BackColor = System.Drawing.Color.Green;
            this.txtPSRPrestavky.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtPSRPrestavky, "txtPSRPrestavky");
            this.txtPSRPrestavky.Name = "txtPSRPrestavky";
            //
            // label10
            //
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            //
            // txtPrace
            //
            this.txtPrace.BackColor = System.Drawing.Color.White;
            this.txtPrace.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtPrace, "txtPrace");
            this.txtPrace.Name = "txtPrace";
            //
            // txtRizeni
            //
            this.txtRizeni.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.txtRizeni.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtRizeni, "txtRizeni");
            this.txtRizeni.Name = "txtRizeni";
            //
            // label11
            //
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            //
            // label12
            //
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            //
            // label13
            //
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            //
            // txtJizSluCas
            //
            this.txtJizSluCas.BackColor = System.Drawing.Color.Silver;
            this.txtJizSluCas.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtJizSluCas, "txtJizSluCas");
            this.txtJizSluCas.Name = "txtJizSluCas";
            //
            // label14
            //
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            //
            // txtPrestavky
            //
            this.txtPrestavky.BackColor = System.Drawing.Color.FromArgb(236, 188, 136);
            this.txtPrestavky.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtPrestavky, "txtPrestavky");
            this.txtPrestavky.Name = "txtPrestavky";
            //
            // label15
            //
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            //
            // label18
            //
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            //
            // txtTODS
            //
            this.txtTODS.BackColor = System.Drawing.Color.Blue;
            this.txtTODS.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtTODS, "txtTODS");
            this.txtTODS.Name = "txtTODS";
            //
            // txtDojezdy
            //
            this.txtDojezdy.BackColor = System.Drawing.Color.FromArgb(247, 220, 164);
            this.txtDojezdy.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtDojezdy, "txtDojezdy");
            this.txtDojezdy.Name = "txtDojezdy";
            //
            // tpMessages
            //
            this.tpMessages.Controls.Add(this.trvMessages);
            this.tpMessages.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.tpMessages, "tpMessages");
            this.tpMessages.Name = "tpMessages";
            this.tpMessages.UseVisualStyleBackColor = true;
            //
            // trvMessages
            //
            resources.ApplyResources(this.trvMessages, "trvMessages");
            this.trvMessages.ImageList = this.iListTachoscopeDigitach;
            this.trvMessages.Name = "trvMessages";
            this.trvMessages.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvMessages_AfterSelect);
            //
            // iListTachoscopeDigitach
            //
            this.iListTachoscopeDigitach.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iListTachoscopeDigitach.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iListTachoscopeDigitach.ImageStream")));
            this.iListTachoscopeDigitach.TransparentColor = System.Drawing.Color.Transparent;
            this.iListTachoscopeDigitach.Images.SetKeyName(0, "analyza_normy");
            this.iListTachoscopeDigitach.Images.SetKeyName(1, "vozidlo_png");
            this.iListTachoscopeDigitach.Images.SetKeyName(2, "vozidlo_v");
            this.iListTachoscopeDigitach.Images.SetKeyName(3, "vozidlo_dd");
            this.iListTachoscopeDigitach.Images.SetKeyName(4, "datamessage");
            this.iListTachoscopeDigitach.Images.SetKeyName(5, "warning");
            this.iListTachoscopeDigitach.Images.SetKeyName(6, "information");
            this.iListTachoscopeDigitach.Images.SetKeyName(7, "ridici_ridic");
            this.iListTachoscopeDigitach.Images.SetKeyName(8, "vozidlo");
            this.iListTachoscopeDigitach.Images.SetKeyName(9, "tick_png");
            this.iListTachoscopeDigitach.Images.SetKeyName(10, "kk_karta2_png");
            this.iListTachoscopeDigitach.Images.SetKeyName(11, "error");
            this.iListTachoscopeDigitach.Images.SetKeyName(12, "digitach-vozidlo");
            //
            // tpMaps
            //
            this.tpMaps.Controls.Add(this.trvPolohy);
            this.tpMaps.Controls.Add(this.panel5);
            this.tpMaps.Controls.Add(this.panel3);
            resources.ApplyResources(this.tpMaps, "tpMaps");
            this.tpMaps.Name = "tpMaps";
            this.tpMaps.UseVisualStyleBackColor = true;
            //
            // trvPolohy
            //
            this.trvPolohy.BackColor = System.Drawing.SystemColors.InactiveBorder;
            polohyColumn1.Caption.Caption = resources.GetString("polohyColumn1.Caption");
            polohyColumn1.DataConnection.FullTypeName = "lornerex.Welmerio.Design.DataIV.PolohaInfo";
            polohyColumn1.DataConnection.PropertyName = "Cas";
            polohyColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            polohyColumn1.DateTimeToLocalTime = true;
            polohyColumn1.Format.Format = resources.GetString("polohyColumn1.Format");
            polohyColumn1.MeasureValue.MeasureValue = resources.GetString("polohyColumn1.MeasureValue");
            polohyColumn2.DataConnection.FullTypeName = "lornerex.Welmerio.Design.DataIV.PolohaInfo";
            polohyColumn2.DataConnection.PropertyName = "Ridic";
            polohyColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            polohyColumn2.MeasureValue.MeasureValue = resources.GetString("polohyColumn2.MeasureValue");
            polohyColumn3.Autosize = true;
            polohyColumn3.DataConnection.FullTypeName = "lornerex.Welmerio.Design.DataIV.PolohaInfo";
            polohyColumn3.DataConnection.PropertyName = "Name";
            polohyColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            polohyColumn3.MeasureValue.MeasureValue = resources.GetString("polohyColumn3.MeasureValue");
            polohyColumn4.DataConnection.FullTypeName = "lornerex.Welmerio.Design.DataIV.PolohaInfo";
            polohyColumn4.DataConnection.PropertyName = "CisloKarty";
            polohyColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            polohyColumn5.DataConnection.FullTypeName = "lornerex.Welmerio.Design.DataIV.PolohaInfo";
            polohyColumn5.DataConnection.PropertyName = "KM";
            polohyColumn5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            polohyColumn6.DataConnection.FullTypeName = "lornerex.Welmerio.Design.DataIV.PolohaInfo";
            polohyColumn6.DataConnection.PropertyName = "LON_GPS";
            polohyColumn6.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.trvPolohy.Columns = new FastTreeListHeaderColumn[] {
        polohyColumn1,
        polohyColumn2,
        polohyColumn3,
        polohyColumn4,
        polohyColumn5,
        polohyColumn6};
            resources.ApplyResources(this.trvPolohy, "trvPolohy");
            this.trvPolohy.DoubleClickedRow = false;
            this.trvPolohy.Name = "trvPolohy";
            this.trvPolohy.RowHeight = 16;
            this.trvPolohy.SelectedIndex = 0;
            this.trvPolohy.UseFilter = false;
            this.trvPolohy.OnClickRowColumn += new FastIITreeList.TreeListOnClickRowColumn(this.trvPolohy_OnClickRowColumn);
            //
            // panel5
            //
            this.panel5.Controls.Add(this.barShowHoursFrom);
            this.panel5.Controls.Add(this.label6);
            this.panel5.Controls.Add(this.lbShowHoursFrom);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            //
            // barShowHoursFrom
            //
            resources.ApplyResources(this.barShowHoursFrom, "barShowHoursFrom");
            this.barShowHoursFrom.Maximum = 168;
            this.barShowHoursFrom.Name = "barShowHoursFrom";
            this.barShowHoursFrom.Value = 72;
            this.barShowHoursFrom.ValueChanged += new System.EventHandler(this.barShowHoursFrom_ValueChanged);
            //
            // label6
            //
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            //
            // lbShowHoursFrom
            //
            resources.ApplyResources(this.lbShowHoursFrom, "lbShowHoursFrom");
            this.lbShowHoursFrom.Name = "lbShowHoursFrom";
            //
            // panel3
            //
            this.panel3.Controls.Add(this.barShowHoursTo);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.lbShowHoursTo);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            //
            // barShowHoursTo
            //
            resources.ApplyResources(this.barShowHoursTo, "barShowHoursTo");
            this.barShowHoursTo.Maximum = 168;
            this.barShowHoursTo.Name = "barShowHoursTo";
            this.barShowHoursTo.Value = 1;
            this.barShowHoursTo.ValueChanged += new System.EventHandler(this.barShowHoursFrom_ValueChanged);
            //
            // label5
            //
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            //
            // lbShowHoursTo
            //
            resources.ApplyResources(this.lbShowHoursTo, "lbShowHoursTo");
            this.lbShowHoursTo.Name = "lbShowHoursTo";
            //
            // btnSnapshot
            //
            resources.ApplyResources(this.btnSnapshot, "btnSnapshot");
            this.btnSnapshot.Name = "btnSnapshot";
            this.toolTip1.SetToolTip(this.btnSnapshot, resources.GetString("btnSnapshot.ToolTip"));
            this.btnSnapshot.UseVisualStyleBackColor = true;
            this.btnSnapshot.Click += new System.EventHandler(this.RaiseOnSnapshot);
            //
            // tabPageMessages
            //
            resources.ApplyResources(this.tabPageMessages, "tabPageMessages");
            this.tabPageMessages.Controls.Add(this.tpAnalyza);
            this.tabPageMessages.Controls.Add(this.tpMapa2);
            this.tabPageMessages.Multiline = true;
            this.tabPageMessages.Name = "tabPageMessages";
            this.tabPageMessages.SelectedIndex = 0;
            //
            // tpAnalyza
            //
            this.tpAnalyza.Controls.Add(this.btnSnapshot);
            this.tpAnalyza.Controls.Add(this.Timeline);
            resources.ApplyResources(this.tpAnalyza, "tpAnalyza");
            this.tpAnalyza.Name = "tpAnalyza";
            this.tpAnalyza.UseVisualStyleBackColor = true;
            //
            // Timeline
            //
            this.Timeline.BackColor = System.Drawing.Color.LightSlateGray;
            this.Timeline.DayColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(this.Timeline, "Timeline");
            this.Timeline.GraphTop = 0F;
            this.Timeline.HourColor = System.Drawing.Color.White;
            this.Timeline.MonthColor = System.Drawing.Color.Lime;
            this.Timeline.Name = "Timeline";
            this.Timeline.ScaleX = 78283089770.3549D;
            this.Timeline.SelectionColor = System.Drawing.Color.White;
            this.Timeline.SelectionLineColor = System.Drawing.Color.Lime;
            this.Timeline.SelectionStartColor = System.Drawing.Color.Silver;
            this.Timeline.Translate = 6.34810608E+17;
            this.Timeline.ViewTranslate = -555D;
            this.Timeline.WeekColor = System.Drawing.Color.Lime;
            this.Timeline.YearColor = System.Drawing.Color.Silver;
            this.Timeline.OnSelectionChange += new System.EventHandler(this.btnOkAll_Click);
            this.Timeline.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataIVNormy_KeyDown);
            //
            // tpMapa2
            //
            this.tpMapa2.BackColor = System.Drawing.SystemColors.Control;
            this.tpMapa2.Controls.Add(this.lbMote);
            this.tpMapa2.Controls.Add(this.mapMain);
            resources.ApplyResources(this.tpMapa2, "tpMapa2");
            this.tpMapa2.Name = "tpMapa2";
            //
            // lbMote
            //
            resources.ApplyResources(this.lbMote, "lbMote");
            this.lbMote.Name = "lbMote";
            //
            // mapMain
            //
            this.mapMain.BackColor = System.Drawing.Color.LemonChiffon;
            resources.ApplyResources(this.mapMain, "mapMain");
            this.mapMain.IsMapChanged = false;
            this.mapMain.Name = "mapMain";
            this.mapMain.PaintToGraphics += new lornerex.Libs.Ctrls.bbMapControl.OnPaintToGraphics(this.mapMain_PaintToGraphics);
            this.mapMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mapMain_MouseMove);
            //
            // DataIVNormy
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tabPageMessages);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.Tabs);
            this.Name = "DataIVNormy";
            resources.ApplyResources(this, "$this");
            this.Tabs.ResumeLayout(false);
            this.tpTachoscopeOS.ResumeLayout(false);
            this.tpTachoscopeOS.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tpDigitachOS.ResumeLayout(false);
            this.tpDigitachOS.PerformLayout();
            this.pnMessageCAS.ResumeLayout(false);
            this.pnMessageCAS.PerformLayout();
            this.tpCounter.ResumeLayout(false);
            this.gpStaty.ResumeLayout(false);
            this.gpDojezdy.ResumeLayout(false);
            this.gpDojezdy.PerformLayout();
            this.gbCounterExtended.ResumeLayout(false);
            this.gbCounterExtended.PerformLayout();
            this.gbCounterSluKm.ResumeLayout(false);
            this.gbCounterSluKm.PerformLayout();
            this.gbCounterKm.ResumeLayout(false);
            this.gbCounterKm.PerformLayout();
            this.gpRozsah.ResumeLayout(false);
            this.gpRozsah.PerformLayout();
            this.gpCounter.ResumeLayout(false);
            this.gpCounter.PerformLayout();
            this.tpMessages.ResumeLayout(false);
            this.tpMaps.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barShowHoursFrom)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barShowHoursTo)).EndInit();
            this.tabPageMessages.ResumeLayout(false);
            this.tpAnalyza.ResumeLayout(false);
            this.tpMapa2.ResumeLayout(false);
            this.tpMapa2.PerformLayout();
            this.ResumeLayout(false);
        }

        #region Windows Form Designer generated code

        private Splitter splitter1;
        private TabControl Tabs;
        private TabPage tpTachoscopeOS;
        private Panel pnDokumenty;
        private ToolStrip toolStrip1;
        private ToolStripButton chkErrors;
        private ToolStripButton chkWarnings;
        private ToolStripButton chkInfo;
        private ImageList iListTachoscopeDigitach;
        private FastIITreeList trvNormy;
        public DataIVTimeline Timeline;
        private TabPage tpCounter;
        private GroupBox gpRozsah;
        private Label label1;
        private TextBox txtRozsah_OD;
        private TextBox txtRozsah_DO;
        private Label label2;
        private GroupBox gpCounter;
        private TextBox txtManuals;
        private Label label4;
        private TextBox txtDobyNezname;
        private Label label7;
        private GroupBox gpPSR;
        private TextBox txtPreruseni;
        private Label label8;
        private TextBox txtDepto;
        private Label label9;
        private TextBox txtPSRPrestavky;
        private Label label10;
        private TextBox txtPrace;
        private TextBox txtRizeni;
        private Label label11;
        private Label label12;
        private Label label13;
        private TextBox txtJizSluCas;
        private Label label14;
        private TextBox txtPrestavky;
        private Label label15;
        private Label label18;
        private TextBox txtTODS;
        private TextBox txtDojezdy;
        private GroupBox gbCounterExtended;
        private TextBox txtJizSluKmh;
        private TextBox txtJizSluKm;
        private Label label19;
        private Label label20;
        private GroupBox gbCounterSluKm;
        private TextBox txtSluKmh;
        private TextBox txtSluKm;
        private Label label21;
        private Label label22;
        private GroupBox gbCounterKm;
        private TextBox txtJizKmh;
        private TextBox txtJizKm;
        private Label label23;
        private Label label24;
        private TabPage tpDigitachOS;
        private TextBox txtCAS_DO;
        private TextBox txtCAS_OD;
        private TextBox txtPoruseni;
        private Label lbMessageDescription;
        private Label lbMessageDetail;
        private WebBrowser webApp;
        private FastIITreeList trvMessageDetail;
        private Button btnSnapshot;
        private ToolTip toolTip1;
        private TabPage tpMessages;
        private TabControl tabPageMessages;
        private TabPage tpAnalyza;
        private TabPage tpMapa2;
        private bbMapControl mapMain;
        private TreeView trvMessages;
        private TextBox txtPSR;
        private Label label3;
        private TabPage tpMaps;
        private FastIITreeList trvPolohy;
        private Panel panel5;
        private TrackBar barShowHoursFrom;
        private Label label6;
        private Label lbShowHoursFrom;
        private Panel panel3;
        private TrackBar barShowHoursTo;
        private Label label5;
        private Label lbShowHoursTo;
        private Label lbMote;
        private GroupBox gpDojezdy;
        private TextBox txtDojezdy2;
        private TextBox txtDojezdy1;
        private Label label17;
        private Label label16;
        private GroupBox gpStaty;
        private ListBox listStat;
        private Panel pnMessageCAS;
        private Splitter splMessageHTML;
        #endregion
    }
}
