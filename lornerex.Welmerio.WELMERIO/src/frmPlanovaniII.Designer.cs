using System;
using lornerex.App;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Data;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Libs.FastII;

namespace lornerex.Welmerio.WELMERIO
{
  partial class frmPlanovaniII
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlanovaniII));
      this.m_tabpage = new System.Windows.Forms.TabControl();
      this.m_tabGraph = new System.Windows.Forms.TabPage();
      this.m_Graph = new lornerex.Welmerio.Design.DataIV.DataIVTimeline();
      this.m_tabs = new System.Windows.Forms.TabControl();
      this.m_TabNavrh = new System.Windows.Forms.TabPage();
      this.m_ctlDatum = new lornerex.Libs.FastII.ctrlFastIIDatetime();
      this.m_ctlRidic = new lornerex.Libs.FastII.ctrlFastIIReference();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.m_ctlDoKonceTydne = new System.Windows.Forms.TextBox();
      this.label9 = new System.Windows.Forms.Label();
      this.m_ctlTeoretickaPrace = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.m_ctlRizeni8 = new System.Windows.Forms.TextBox();
      this.m_ctlRizenio24 = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.m_ctlPlanovanyCasVyjezdu = new System.Windows.Forms.TextBox();
      this.m_ctlOdpocinek = new System.Windows.Forms.TextBox();
      this.m_ctlOdpocinek24 = new System.Windows.Forms.TextBox();
      this.m_ctlOdpocinekVeTrechDnech = new System.Windows.Forms.TextBox();
      this.m_ctlRizeniTriDny = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.m_BAR = new System.Windows.Forms.ToolStrip();
      this.butAccept = new System.Windows.Forms.ToolStripButton();
      this.butCancel = new System.Windows.Forms.ToolStripButton();
      this.sepSearch = new System.Windows.Forms.ToolStripSeparator();
      this.m_FLOAD = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.m_FCPLAN = new System.Windows.Forms.ToolStripButton();
      this.m_ctlInsertPodlePravidel = new System.Windows.Forms.ToolStripButton();
      this.m_ctlAutoPlan = new System.Windows.Forms.ToolStripButton();
      this.m_YRESSET8 = new System.Windows.Forms.ToolStripButton();
      this.m_YRESSET3 = new System.Windows.Forms.ToolStripButton();
      this.m_InserTres = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.m_FLTISK = new System.Windows.Forms.ToolStripButton();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.m_tabpage.SuspendLayout();
      this.m_tabGraph.SuspendLayout();
      this.m_tabs.SuspendLayout();
      this.m_TabNavrh.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.m_BAR.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_tabpage
      // 
      this.m_tabpage.Controls.Add(this.m_tabGraph);
      this.m_tabpage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tabpage.Location = new System.Drawing.Point(8, 47);
      this.m_tabpage.Name = "m_tabpage";
      this.m_tabpage.SelectedIndex = 0;
      this.m_tabpage.Size = new System.Drawing.Size(854, 337);
      this.m_tabpage.TabIndex = 6;
      // 
      // m_tabGraph
      // 
      this.m_tabGraph.Controls.Add(this.m_Graph);
      this.m_tabGraph.Location = new System.Drawing.Point(4, 22);
      this.m_tabGraph.Name = "m_tabGraph";
      this.m_tabGraph.Padding = new System.Windows.Forms.Padding(3);
      this.m_tabGraph.Size = new System.Drawing.Size(846, 311);
      this.m_tabGraph.TabIndex = 0;
      this.m_tabGraph.Text = "Aktivity";
      this.m_tabGraph.UseVisualStyleBackColor = true;
      // 
      // m_Graph
      // 
      this.m_Graph.BackColor = System.Drawing.Color.LightSlateGray;
      this.m_Graph.Cursor = System.Windows.Forms.Cursors.Default;
      this.m_Graph.DayColor = System.Drawing.Color.Yellow;
      this.m_Graph.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_Graph.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.m_Graph.GraphTop = 0F;
      this.m_Graph.HourColor = System.Drawing.Color.White;
      this.m_Graph.Location = new System.Drawing.Point(3, 3);
      this.m_Graph.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.m_Graph.MonthColor = System.Drawing.Color.Lime;
      this.m_Graph.Name = "m_Graph";
      this.m_Graph.ScaleX = 7.575782881002087E+10;
      this.m_Graph.SelectionColor = System.Drawing.Color.White;
      this.m_Graph.SelectionLineColor = System.Drawing.Color.Lime;
      this.m_Graph.SelectionStartColor = System.Drawing.Color.Silver;
      this.m_Graph.Size = new System.Drawing.Size(840, 305);
      this.m_Graph.TabIndex = 0;
      this.m_Graph.Translate = 6.34839552E+17;
      this.m_Graph.ViewTranslate = -420;
      this.m_Graph.WeekColor = System.Drawing.Color.Lime;
      this.m_Graph.YearColor = System.Drawing.Color.Silver;
      // 
      // m_tabs
      // 
      this.m_tabs.Controls.Add(this.m_TabNavrh);
      this.m_tabs.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.m_tabs.Location = new System.Drawing.Point(8, 392);
      this.m_tabs.Name = "m_tabs";
      this.m_tabs.SelectedIndex = 0;
      this.m_tabs.Size = new System.Drawing.Size(854, 283);
      this.m_tabs.TabIndex = 5;
      // 
      // m_TabNavrh
      // 
      this.m_TabNavrh.Controls.Add(this.m_ctlDatum);
      this.m_TabNavrh.Controls.Add(this.m_ctlRidic);
      this.m_TabNavrh.Controls.Add(this.groupBox1);
      this.m_TabNavrh.Location = new System.Drawing.Point(4, 22);
      this.m_TabNavrh.Name = "m_TabNavrh";
      this.m_TabNavrh.Padding = new System.Windows.Forms.Padding(3);
      this.m_TabNavrh.Size = new System.Drawing.Size(846, 257);
      this.m_TabNavrh.TabIndex = 0;
      this.m_TabNavrh.Text = "Konfigurace";
      this.m_TabNavrh.UseVisualStyleBackColor = true;
      // 
      // m_ctlDatum
      // 
      this.m_ctlDatum.BackColor = System.Drawing.SystemColors.Window;
      this.m_ctlDatum.Caption.Caption = "Datum";
      this.m_ctlDatum.Caption.Used = true;
      this.m_ctlDatum.Location = new System.Drawing.Point(386, 26);
      this.m_ctlDatum.MeasureValue.MeasureValue = "";
      this.m_ctlDatum.MeasureValue.Used = true;
      this.m_ctlDatum.Name = "m_ctlDatum";
      this.m_ctlDatum.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
      this.m_ctlDatum.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      this.m_ctlDatum.Size = new System.Drawing.Size(162, 36);
      this.m_ctlDatum.TabIndex = 18;
      this.m_ctlDatum.Text = "m_ctlDatum";
      this.m_ctlDatum.ValidationState = true;
      this.m_ctlDatum.Value = new System.DateTime(1899, 12, 31, 23, 0, 0, 0);
      // 
      // m_ctlRidic
      // 
      this.m_ctlRidic.BackColor = System.Drawing.SystemColors.Window;
      this.m_ctlRidic.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbRIDIC";
      this.m_ctlRidic.DataConnection.PropertyName = "Key";
      this.m_ctlRidic.EnableNull.Enabled = false;
      this.m_ctlRidic.EnableNull.Used = true;
      this.m_ctlRidic.Key = ((long)(0));
      this.m_ctlRidic.Location = new System.Drawing.Point(48, 26);
      this.m_ctlRidic.Name = "m_ctlRidic";
      this.m_ctlRidic.Reference.Reference.FullTypeName = "lornerex.Welmerio.Objects.bbRIDIC";
      this.m_ctlRidic.Reference.Reference.PropertyName = "Key";
      this.m_ctlRidic.Reference.Used = true;
      this.m_ctlRidic.Size = new System.Drawing.Size(332, 36);
      this.m_ctlRidic.TabIndex = 17;
      this.m_ctlRidic.ValidationState = true;
      this.m_ctlRidic.ValueLong = ((long)(0));
      this.m_ctlRidic.OnValueChanged += new lornerex.Libs.FastII.FastIIValueChanged(this.m_ctlRidic_OnValueChanged);
      this.m_ctlRidic.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(this.plan_OnProgress);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.m_ctlDoKonceTydne);
      this.groupBox1.Controls.Add(this.label9);
      this.groupBox1.Controls.Add(this.m_ctlTeoretickaPrace);
      this.groupBox1.Controls.Add(this.label6);
      this.groupBox1.Controls.Add(this.m_ctlRizeni8);
      this.groupBox1.Controls.Add(this.m_ctlRizenio24);
      this.groupBox1.Controls.Add(this.label8);
      this.groupBox1.Controls.Add(this.label7);
      this.groupBox1.Controls.Add(this.m_ctlPlanovanyCasVyjezdu);
      this.groupBox1.Controls.Add(this.m_ctlOdpocinek);
      this.groupBox1.Controls.Add(this.m_ctlOdpocinek24);
      this.groupBox1.Controls.Add(this.m_ctlOdpocinekVeTrechDnech);
      this.groupBox1.Controls.Add(this.m_ctlRizeniTriDny);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.label4);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Location = new System.Drawing.Point(26, 68);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(794, 159);
      this.groupBox1.TabIndex = 15;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Vypočtené hodnoty";
      // 
      // m_ctlDoKonceTydne
      // 
      this.m_ctlDoKonceTydne.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_ctlDoKonceTydne.Location = new System.Drawing.Point(193, 125);
      this.m_ctlDoKonceTydne.Name = "m_ctlDoKonceTydne";
      this.m_ctlDoKonceTydne.ReadOnly = true;
      this.m_ctlDoKonceTydne.Size = new System.Drawing.Size(162, 20);
      this.m_ctlDoKonceTydne.TabIndex = 22;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label9.Location = new System.Drawing.Point(190, 109);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(117, 13);
      this.label9.TabIndex = 21;
      this.label9.Text = "Řízení do konce týdne";
      // 
      // m_ctlTeoretickaPrace
      // 
      this.m_ctlTeoretickaPrace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_ctlTeoretickaPrace.Location = new System.Drawing.Point(22, 47);
      this.m_ctlTeoretickaPrace.Name = "m_ctlTeoretickaPrace";
      this.m_ctlTeoretickaPrace.ReadOnly = true;
      this.m_ctlTeoretickaPrace.Size = new System.Drawing.Size(162, 20);
      this.m_ctlTeoretickaPrace.TabIndex = 20;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label6.Location = new System.Drawing.Point(22, 31);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(125, 13);
      this.label6.TabIndex = 19;
      this.label6.Text = "Teoretické maximum řízení";
      // 
      // m_ctlRizeni8
      // 
      this.m_ctlRizeni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_ctlRizeni8.Location = new System.Drawing.Point(192, 47);
      this.m_ctlRizeni8.Name = "m_ctlRizeni8";
      this.m_ctlRizeni8.ReadOnly = true;
      this.m_ctlRizeni8.Size = new System.Drawing.Size(162, 20);
      this.m_ctlRizeni8.TabIndex = 17;
      // 
      // m_ctlRizenio24
      // 
      this.m_ctlRizenio24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_ctlRizenio24.Location = new System.Drawing.Point(193, 86);
      this.m_ctlRizenio24.Name = "m_ctlRizenio24";
      this.m_ctlRizenio24.ReadOnly = true;
      this.m_ctlRizenio24.Size = new System.Drawing.Size(162, 20);
      this.m_ctlRizenio24.TabIndex = 18;
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label8.Location = new System.Drawing.Point(189, 31);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(151, 13);
      this.label8.TabIndex = 15;
      this.label8.Text = "Žádané řízení po dobu 8 hodin";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label7.Location = new System.Drawing.Point(190, 70);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(119, 13);
      this.label7.TabIndex = 16;
      this.label7.Text = "Plánovaný čas výjezdu";
      // 
      // m_ctlPlanovanyCasVyjezdu
      // 
      this.m_ctlPlanovanyCasVyjezdu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_ctlPlanovanyCasVyjezdu.Location = new System.Drawing.Point(22, 86);
      this.m_ctlPlanovanyCasVyjezdu.Name = "m_ctlPlanovanyCasVyjezdu";
      this.m_ctlPlanovanyCasVyjezdu.ReadOnly = true;
      this.m_ctlPlanovanyCasVyjezdu.Size = new System.Drawing.Size(162, 20);
      this.m_ctlPlanovanyCasVyjezdu.TabIndex = 14;
      // 
      // m_ctlOdpocinek
      // 
      this.m_ctlOdpocinek.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_ctlOdpocinek.Location = new System.Drawing.Point(528, 47);
      this.m_ctlOdpocinek.Name = "m_ctlOdpocinek";
      this.m_ctlOdpocinek.ReadOnly = true;
      this.m_ctlOdpocinek.Size = new System.Drawing.Size(162, 20);
      this.m_ctlOdpocinek.TabIndex = 14;
      // 
      // m_ctlOdpocinek24
      // 
      this.m_ctlOdpocinek24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_ctlOdpocinek24.Location = new System.Drawing.Point(360, 47);
      this.m_ctlOdpocinek24.Name = "m_ctlOdpocinek24";
      this.m_ctlOdpocinek24.ReadOnly = true;
      this.m_ctlOdpocinek24.Size = new System.Drawing.Size(162, 20);
      this.m_ctlOdpocinek24.TabIndex = 14;
      // 
      // m_ctlOdpocinekVeTrechDnech
      // 
      this.m_ctlOdpocinekVeTrechDnech.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_ctlOdpocinekVeTrechDnech.Location = new System.Drawing.Point(361, 86);
      this.m_ctlOdpocinekVeTrechDnech.Name = "m_ctlOdpocinekVeTrechDnech";
      this.m_ctlOdpocinekVeTrechDnech.ReadOnly = true;
      this.m_ctlOdpocinekVeTrechDnech.Size = new System.Drawing.Size(162, 20);
      this.m_ctlOdpocinekVeTrechDnech.TabIndex = 14;
      // 
      // m_ctlRizeniTriDny
      // 
      this.m_ctlRizeniTriDny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.m_ctlRizeniTriDny.Location = new System.Drawing.Point(528, 86);
      this.m_ctlRizeniTriDny.Name = "m_ctlRizeniTriDny";
      this.m_ctlRizeniTriDny.ReadOnly = true;
      this.m_ctlRizeniTriDny.Size = new System.Drawing.Size(162, 20);
      this.m_ctlRizeniTriDny.TabIndex = 14;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label1.Location = new System.Drawing.Point(22, 70);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(111, 13);
      this.label1.TabIndex = 13;
      this.label1.Text = "Povinný odpočinek";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label2.Location = new System.Drawing.Point(529, 31);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(142, 13);
      this.label2.TabIndex = 13;
      this.label2.Text = "Maximum řízení za 8 hodin";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label3.Location = new System.Drawing.Point(357, 31);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(157, 13);
      this.label3.TabIndex = 13;
      this.label3.Text = "Požadovaný odpočinek 24h";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label4.Location = new System.Drawing.Point(358, 70);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(125, 13);
      this.label4.TabIndex = 13;
      this.label4.Text = "Povinný odpočinek 3 dny";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label5.Location = new System.Drawing.Point(529, 70);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(98, 13);
      this.label5.TabIndex = 13;
      this.label5.Text = "Řízení za 3 dny";
      // 
      // m_BAR
      // 
      this.m_BAR.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butAccept,
            this.butCancel,
            this.sepSearch,
            this.m_FLOAD,
            this.toolStripSeparator1,
            this.m_FCPLAN,
            this.m_ctlInsertPodlePravidel,
            this.m_ctlAutoPlan,
            this.m_YRESSET8,
            this.m_YRESSET3,
            this.m_InserTres,
            this.toolStripSeparator3,
            this.m_FLTISK});
      this.m_BAR.Location = new System.Drawing.Point(8, 8);
      this.m_BAR.Name = "m_BAR";
      this.m_BAR.Size = new System.Drawing.Size(854, 31);
      this.m_BAR.TabIndex = 7;
      // 
      // butAccept
      // 
      this.butAccept.AutoToolTip = false;
      this.butAccept.Image = ((System.Drawing.Image)(resources.GetObject("m_FCOK.Image")));
      this.butAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.butAccept.Name = "m_FCOK";
      this.butAccept.Size = new System.Drawing.Size(95, 28);
      this.butAccept.Text = "Akceptovat";
      this.butAccept.Click += new System.EventHandler(this.butAccept_OnClick);
      // 
      // butCancel
      // 
      this.butCancel.AutoToolTip = false;
      this.butCancel.Image = ((System.Drawing.Image)(resources.GetObject("m_FCCLOSE.Image")));
      this.butCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.butCancel.Name = "m_FCCLOSE";
      this.butCancel.Size = new System.Drawing.Size(65, 28);
      this.butCancel.Text = "Zavřít";
      this.butCancel.Click += new System.EventHandler(this.m_FCCLOSE_OnClick);
      // 
      // sepSearch
      // 
      this.sepSearch.Name = "m_SEPS";
      this.sepSearch.Size = new System.Drawing.Size(6, 31);
      // 
      // m_FLOAD
      // 
      this.m_FLOAD.Image = ((System.Drawing.Image)(resources.GetObject("m_FLOAD.Image")));
      this.m_FLOAD.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_FLOAD.Name = "m_FLOAD";
      this.m_FLOAD.Size = new System.Drawing.Size(68, 28);
      this.m_FLOAD.Text = "Načíst";
      this.m_FLOAD.Click += new System.EventHandler(this.m_FLOAD_OnClick);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
      // 
      // m_FCPLAN
      // 
      this.m_FCPLAN.Image = ((System.Drawing.Image)(resources.GetObject("m_FCPLAN.Image")));
      this.m_FCPLAN.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_FCPLAN.Name = "m_FCPLAN";
      this.m_FCPLAN.Size = new System.Drawing.Size(96, 28);
      this.m_FCPLAN.Text = "Plánovat";
      this.m_FCPLAN.Click += new System.EventHandler(this.m_FCPLAN_OnClick);
      // 
      // m_ctlInsertPodlePravidel
      // 
      this.m_ctlInsertPodlePravidel.CheckOnClick = true;
      this.m_ctlInsertPodlePravidel.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_ctlInsertPodlePravidel.Name = "m_ctlInsertPodlePravidel";
      this.m_ctlInsertPodlePravidel.Size = new System.Drawing.Size(112, 28);
      this.m_ctlInsertPodlePravidel.Text = "Podle pravidel";
      // 
      // m_ctlAutoPlan
      // 
      this.m_ctlAutoPlan.CheckOnClick = true;
      this.m_ctlAutoPlan.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_ctlAutoPlan.Name = "m_ctlAutoPlan";
      this.m_ctlAutoPlan.Size = new System.Drawing.Size(50, 28);
      this.m_ctlAutoPlan.Text = "Auto";
      this.m_ctlAutoPlan.Visible = false;
      // 
      // m_YRESSET8
      // 
      this.m_YRESSET8.Image = ((System.Drawing.Image)(resources.GetObject("m_YRESSET8.Image")));
      this.m_YRESSET8.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_YRESSET8.Name = "m_YRESSET8";
      this.m_YRESSET8.Size = new System.Drawing.Size(85, 28);
      this.m_YRESSET8.Text = "8 hodin";
      this.m_YRESSET8.Visible = false;
      this.m_YRESSET8.Click += new System.EventHandler(this.m_InserTres_OnClick);
      // 
      // m_YRESSET3
      // 
      this.m_YRESSET3.Image = ((System.Drawing.Image)(resources.GetObject("m_YRESSET3.Image")));
      this.m_YRESSET3.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_YRESSET3.Name = "m_YRESSET3";
      this.m_YRESSET3.Size = new System.Drawing.Size(93, 28);
      this.m_YRESSET3.Text = "Týden";
      this.m_YRESSET3.Visible = false;
      this.m_YRESSET3.Click += new System.EventHandler(this.m_FRINC_OnClick);
      // 
      // m_InserTres
      // 
      this.m_InserTres.Image = ((System.Drawing.Image)(resources.GetObject("m_InserTres.Image")));
      this.m_InserTres.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_InserTres.Name = "m_InserTres";
      this.m_InserTres.Size = new System.Drawing.Size(73, 28);
      this.m_InserTres.Text = "+15min";
      this.m_InserTres.Visible = false;
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
      // 
      // m_FLTISK
      // 
      this.m_FLTISK.Image = ((System.Drawing.Image)(resources.GetObject("m_FLTISK.Image")));
      this.m_FLTISK.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_FLTISK.Name = "m_FLTISK";
      this.m_FLTISK.Size = new System.Drawing.Size(56, 28);
      this.m_FLTISK.Text = "Tisk";
      this.m_FLTISK.Click += new System.EventHandler(this.m_FLTISK_OnClick);
      // 
      // panel2
      // 
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(8, 39);
      this.panel2.Name = "panel2";
      this.panel2.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
      this.panel2.Size = new System.Drawing.Size(854, 8);
      this.panel2.TabIndex = 8;
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(8, 384);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
      this.panel1.Size = new System.Drawing.Size(854, 8);
      this.panel1.TabIndex = 9;
      // 
      // frmPlanovaniII
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ClientSize = new System.Drawing.Size(870, 683);
      this.Controls.Add(this.m_tabpage);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.m_BAR);
      this.Controls.Add(this.m_tabs);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmPlanovaniII";
      this.Padding = new System.Windows.Forms.Padding(8);
      this.ShowInTaskbar = false;
      this.Text = "Plánování dílenské práce";
      this.m_tabpage.ResumeLayout(false);
      this.m_tabGraph.ResumeLayout(false);
      this.m_tabs.ResumeLayout(false);
      this.m_TabNavrh.ResumeLayout(false);
      this.m_TabNavrh.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.m_BAR.ResumeLayout(false);
      this.m_BAR.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private lornerex.Welmerio.Design.DataIV.DataIVTimeline m_Graph;
    private System.Windows.Forms.TabControl m_tabpage;
    private System.Windows.Forms.TabPage m_tabGraph;
    private System.Windows.Forms.TabControl m_tabs;
    private System.Windows.Forms.TabPage m_TabNavrh;
    private System.Windows.Forms.ToolStrip m_BAR;
    public System.Windows.Forms.ToolStripButton butAccept;
    public System.Windows.Forms.ToolStripButton butCancel;
    public System.Windows.Forms.ToolStripSeparator sepSearch;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton m_FLTISK;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel1;
    private ctrlFastIIReference m_ctlRidic;
    private ctrlFastIIDatetime m_ctlDatum;
    private System.Windows.Forms.ToolStripButton m_FLOAD;
    public System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton m_FCPLAN;
    private System.Windows.Forms.TextBox m_ctlRizeni8;
    private System.Windows.Forms.TextBox m_ctlRizenio24;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox m_ctlPlanovanyCasVyjezdu;
    private System.Windows.Forms.TextBox m_ctlTeoretickaPrace;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ToolStripButton m_ctlAutoPlan;
    private System.Windows.Forms.ToolStripButton m_YRESSET8;
    private System.Windows.Forms.ToolStripButton m_YRESSET3;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TextBox m_ctlDoKonceTydne;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TextBox m_ctlOdpocinek;
    private System.Windows.Forms.TextBox m_ctlOdpocinek24;
    private System.Windows.Forms.TextBox m_ctlOdpocinekVeTrechDnech;
    private System.Windows.Forms.TextBox m_ctlRizeniTriDny;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.ToolStripButton m_InserTres;
    private System.Windows.Forms.ToolStripButton m_ctlInsertPodlePravidel;
  }
}
