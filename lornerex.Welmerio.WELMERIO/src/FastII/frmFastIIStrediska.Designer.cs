using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.FastII;

namespace lornerex.Welmerio.WELMERIO.FastII
{
  partial class frmFastIIStrediska
  {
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
      lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      lornerex.Libs.FastII.FastTreeListHeaderColumn fastTreeListHeaderColumn3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIIStrediska));
      fastIIDatagrid1 = new lornerex.Libs.FastII.FastIIDatagrid();
      fastIICollapsePanel2 = new lornerex.Libs.FastII.FastIICollapsePanel();
      ctrlFastIIText3 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText13 = new lornerex.Libs.FastII.ctrlFastIIText();
      fastIIGroup2 = new lornerex.Libs.FastII.ctrlFastIIGroup();
      ctrlFastIIText14 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText15 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText16 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIReference9 = new lornerex.Libs.FastII.ctrlFastIIReference();
      ctrlFastIIText23 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText24 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText18 = new lornerex.Libs.FastII.ctrlFastIIText();
      fastIICollapsePanel3 = new lornerex.Libs.FastII.FastIICollapsePanel();
      ctrlFastIIText7 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText12 = new lornerex.Libs.FastII.ctrlFastIIText();
      fastIIGroup1 = new lornerex.Libs.FastII.ctrlFastIIGroup();
      ctrlFastIIText11 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText21 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText22 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText27 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText28 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText17 = new lornerex.Libs.FastII.ctrlFastIIText();
      ctrlFastIIText26 = new lornerex.Libs.FastII.ctrlFastIIText();
      fastIIDatagrid1.EditPanel.SuspendLayout();
      fastIIDatagrid1.PreviewPanel.SuspendLayout();
      fastIIDatagrid1.SuspendLayout();
      fastIICollapsePanel2.Panel.SuspendLayout();
      fastIICollapsePanel2.SuspendLayout();
      fastIICollapsePanel3.Panel.SuspendLayout();
      fastIICollapsePanel3.SuspendLayout();
      SuspendLayout();
      // 
      // fastIIDatagrid1
      // 
      fastIIDatagrid1.BackColor = SystemColors.Window;
      fastIIDatagrid1.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
      fastIIDatagrid1.Dock = DockStyle.Fill;
      fastIIDatagrid1.DynamicSearch = true;
      // 
      // fastIIDatagrid1.EditPanel
      // 
      fastIIDatagrid1.EditPanel.AutoScroll = true;
      fastIIDatagrid1.EditPanel.Controls.Add(fastIICollapsePanel2);
      fastIIDatagrid1.EditPanel.Dock = DockStyle.Fill;
      fastIIDatagrid1.EditPanel.FastLayout = false;
      fastIIDatagrid1.EditPanel.Location = new Point(16, 73);
      fastIIDatagrid1.EditPanel.Name = "EditPanel";
      fastIIDatagrid1.EditPanel.Size = new Size(729, 449);
      fastIIDatagrid1.EditPanel.TabIndex = 6;
      fastIIDatagrid1.EditPanel.UpdateParentWindowClientHeight = false;
      fastIIDatagrid1.EditPanel.Visible = false;
      // 
      // fastIIDatagrid1.Filter
      // 
      fastIIDatagrid1.Filter.Dock = DockStyle.Top;
      fastIIDatagrid1.Filter.FastLayout = true;
      fastIIDatagrid1.Filter.Location = new Point(0, 52);
      fastIIDatagrid1.Filter.Name = "Filter";
      fastIIDatagrid1.Filter.Padding = new Padding(8);
      fastIIDatagrid1.Filter.Size = new Size(1094, 16);
      fastIIDatagrid1.Filter.TabIndex = 2;
      fastIIDatagrid1.Filter.UpdateParentWindowClientHeight = false;
      fastIIDatagrid1.Location = new Point(0, 0);
      fastIIDatagrid1.Margin = new Padding(6, 8, 6, 8);
      fastIIDatagrid1.MaxRowCout = 1000;
      fastIIDatagrid1.Name = "fastIIDatagrid1";
      fastIIDatagrid1.Padding = new Padding(24, 25, 24, 25);
      // 
      // fastIIDatagrid1.PreviewPanel
      // 
      fastIIDatagrid1.PreviewPanel.BackColor = SystemColors.Window;
      fastIIDatagrid1.PreviewPanel.Controls.Add(fastIICollapsePanel3);
      fastIIDatagrid1.PreviewPanel.Dock = DockStyle.Bottom;
      fastIIDatagrid1.PreviewPanel.FastLayout = false;
      fastIIDatagrid1.PreviewPanel.Location = new Point(24, 531);
      fastIIDatagrid1.PreviewPanel.Name = "PreviewPanel";
      fastIIDatagrid1.PreviewPanel.Size = new Size(1094, 298);
      fastIIDatagrid1.PreviewPanel.TabIndex = 5;
      fastIIDatagrid1.PreviewPanel.UpdateParentWindowClientHeight = false;
      fastIIDatagrid1.PrimaryFilterPropertyName = "VYROBA_STREDISKO";
      fastIIDatagrid1.PrimarySortPropertyName = "VYROBA_STREDISKO";
      fastIIDatagrid1.Size = new Size(1142, 903);
      fastIIDatagrid1.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
      fastIIDatagrid1.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
      fastIIDatagrid1.TabIndex = 0;
      // 
      // fastIIDatagrid1.Tools
      // 
      fastIIDatagrid1.Tools.Location = new Point(24, 25);
      fastIIDatagrid1.Tools.Name = "Tools";
      fastIIDatagrid1.Tools.Size = new Size(1094, 32);
      fastIIDatagrid1.Tools.TabIndex = 0;
      // 
      // fastIIDatagrid1.Tree
      // 
      fastIIDatagrid1.Tree.BackColor = SystemColors.InactiveBorder;
      fastTreeListHeaderColumn1.DataConnection.FullTypeName = "bbSTREDISKO";
      fastTreeListHeaderColumn1.DataConnection.PropertyName = "ID_WEBGROUP";
      fastTreeListHeaderColumn1.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
      fastTreeListHeaderColumn2.Autosize = true;
      fastTreeListHeaderColumn2.DataConnection.FullTypeName = "bbSTREDISKO";
      fastTreeListHeaderColumn2.DataConnection.PropertyName = "VYROBA_STREDISKO";
      fastTreeListHeaderColumn2.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
      fastTreeListHeaderColumn3.DataConnection.FullTypeName = "bbSTREDISKO";
      fastTreeListHeaderColumn3.DataConnection.PropertyName = "NEDELNI_STREDISKO";
      fastTreeListHeaderColumn3.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
      fastIIDatagrid1.Tree.Columns = new FastTreeListHeaderColumn[]
      {fastTreeListHeaderColumn1, fastTreeListHeaderColumn2, fastTreeListHeaderColumn3};
      fastIIDatagrid1.Tree.Dock = DockStyle.Fill;
      fastIIDatagrid1.Tree.DoubleClickedRow = false;
      fastIIDatagrid1.Tree.Location = new Point(24, 82);
      fastIIDatagrid1.Tree.Name = "Tree";
      fastIIDatagrid1.Tree.RowHeight = 16;
      fastIIDatagrid1.Tree.SelectedIndex = 0;
      fastIIDatagrid1.Tree.Size = new Size(1094, 378);
      fastIIDatagrid1.Tree.TabIndex = 8;
      fastIIDatagrid1.Tree.UseFilter = true;
      fastIIDatagrid1.OnLoadData += fastIIDatagrid1_OnLoadData;
      fastIIDatagrid1.OnCreateNewObject += fastIIDatagrid1_OnCreateNewObject;
      fastIIDatagrid1.OnInsertNewObject += fastIIDatagrid1_OnInsertNewObject;
      fastIIDatagrid1.OnUpdateObject += FastIIDatagrid2_OnUpdateObject;
      fastIIDatagrid1.OnDeleteObject += FastIIDatagrid2_OnDeleteObject;
      fastIIDatagrid1.OnActionInvoked += fastIIDatagrid2_OnActionInvoked;
      // 
      // fastIICollapsePanel2
      // 
      fastIICollapsePanel2.Dock = DockStyle.Top;
      fastIICollapsePanel2.Header.Font = new Font("Segoe UI", 9F);
      fastIICollapsePanel2.Header.Image = (System.Drawing.Image)resources.GetObject("resource.Image");
      fastIICollapsePanel2.Header.Name = "";
      fastIICollapsePanel2.Header.TabIndex = 0;
      fastIICollapsePanel2.Header.Text = "Záhlaví";
      fastIICollapsePanel2.Header.ValidationImage = (System.Drawing.Image)resources.GetObject("resource.ValidationImage");
      fastIICollapsePanel2.LastOpenedHeight = 200;
      fastIICollapsePanel2.Location = new Point(0, 0);
      fastIICollapsePanel2.Margin = new Padding(4, 5, 4, 5);
      fastIICollapsePanel2.Name = "fastIICollapsePanel2";
      fastIICollapsePanel2.Panel.Controls.Add(ctrlFastIIText3);
      fastIICollapsePanel2.Panel.Controls.Add(ctrlFastIIText13);
      fastIICollapsePanel2.Panel.Controls.Add(fastIIGroup2);
      fastIICollapsePanel2.Panel.Controls.Add(ctrlFastIIText14);
      fastIICollapsePanel2.Panel.Controls.Add(ctrlFastIIText15);
      fastIICollapsePanel2.Panel.Controls.Add(ctrlFastIIText16);
      fastIICollapsePanel2.Panel.Controls.Add(ctrlFastIIReference9);
      fastIICollapsePanel2.Panel.Controls.Add(ctrlFastIIText23);
      fastIICollapsePanel2.Panel.Controls.Add(ctrlFastIIText24);
      fastIICollapsePanel2.Panel.Controls.Add(ctrlFastIIText18);
      fastIICollapsePanel2.Panel.Dock = DockStyle.Top;
      fastIICollapsePanel2.Panel.FastLayout = true;
      fastIICollapsePanel2.Panel.Location = new Point(0, 52);
      fastIICollapsePanel2.Panel.Name = "Panel";
      fastIICollapsePanel2.Panel.Padding = new Padding(8);
      fastIICollapsePanel2.Panel.Size = new Size(729, 16);
      fastIICollapsePanel2.Panel.TabIndex = 2;
      fastIICollapsePanel2.Panel.UpdateParentWindowClientHeight = false;
      fastIICollapsePanel2.Size = new Size(729, 55);
      fastIICollapsePanel2.TabIndex = 0;
      // 
      // ctrlFastIIText3
      // 
      ctrlFastIIText3.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText3.DataConnection.PropertyName = "ID_WEBGROUP";
      ctrlFastIIText3.Location = new Point(2, 2);
      ctrlFastIIText3.Name = "ctrlFastIIText3";
      ctrlFastIIText3.Size = new Size(137, 47);
      ctrlFastIIText3.TabIndex = 0;
      ctrlFastIIText3.ValidationState = true;
      ctrlFastIIText3.Value = null;
      // 
      // ctrlFastIIText13
      // 
      ctrlFastIIText13.AutoWidth = true;
      ctrlFastIIText13.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText13.DataConnection.PropertyName = "VYROBA_STREDISKO";
      ctrlFastIIText13.LineEnd = true;
      ctrlFastIIText13.Location = new Point(2, 53);
      ctrlFastIIText13.Name = "ctrlFastIIText13";
      ctrlFastIIText13.Size = new Size(248, 47);
      ctrlFastIIText13.TabIndex = 1;
      ctrlFastIIText13.ValidationState = false;
      ctrlFastIIText13.Value = null;
      // 
      // fastIIGroup2
      // 
      fastIIGroup2.AutoWidth = true;
      fastIIGroup2.Caption.Caption = "Nedělní denní operace";
      fastIIGroup2.Caption.Used = true;
      fastIIGroup2.Font = new Font("Segoe UI", 9F);
      fastIIGroup2.LineEnd = true;
      fastIIGroup2.LineStart = true;
      fastIIGroup2.Location = new Point(2, 104);
      fastIIGroup2.Name = "fastIIGroup2";
      fastIIGroup2.Size = new Size(196, 41);
      fastIIGroup2.TabIndex = 2;
      fastIIGroup2.ValidationState = true;
      // 
      // ctrlFastIIText14
      // 
      ctrlFastIIText14.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText14.DataConnection.PropertyName = "NEDELNI_NAZEV";
      ctrlFastIIText14.Location = new Point(2, 149);
      ctrlFastIIText14.Name = "ctrlFastIIText14";
      ctrlFastIIText14.Size = new Size(208, 47);
      ctrlFastIIText14.TabIndex = 3;
      ctrlFastIIText14.ValidationState = true;
      ctrlFastIIText14.Value = null;
      // 
      // ctrlFastIIText15
      // 
      ctrlFastIIText15.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText15.DataConnection.PropertyName = "NEDELNI_SKUPINA";
      ctrlFastIIText15.Location = new Point(2, 200);
      ctrlFastIIText15.Name = "ctrlFastIIText15";
      ctrlFastIIText15.Size = new Size(218, 47);
      ctrlFastIIText15.TabIndex = 4;
      ctrlFastIIText15.ValidationState = true;
      ctrlFastIIText15.Value = null;
      // 
      // ctrlFastIIText16
      // 
      ctrlFastIIText16.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText16.DataConnection.PropertyName = "NEDELNI_POCET";
      ctrlFastIIText16.Location = new Point(2, 251);
      ctrlFastIIText16.Name = "ctrlFastIIText16";
      ctrlFastIIText16.Size = new Size(68, 47);
      ctrlFastIIText16.TabIndex = 10;
      ctrlFastIIText16.ValidationState = true;
      ctrlFastIIText16.Value = null;
      // 
      // ctrlFastIIReference9
      // 
      ctrlFastIIReference9.AutoWidth = true;
      ctrlFastIIReference9.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIReference9.DataConnection.PropertyName = "NEDELNI_NADSTREDSIKO";
      ctrlFastIIReference9.DataConnection.RefCaptionPropertyName = "VYROBA_STREDISKO";
      ctrlFastIIReference9.Key = 0L;
      ctrlFastIIReference9.LineEnd = true;
      ctrlFastIIReference9.Location = new Point(2, 302);
      ctrlFastIIReference9.Name = "ctrlFastIIReference9";
      ctrlFastIIReference9.Size = new Size(308, 47);
      ctrlFastIIReference9.TabIndex = 6;
      ctrlFastIIReference9.ValidationState = true;
      ctrlFastIIReference9.ValueLong = 0L;
      // 
      // ctrlFastIIText23
      // 
      ctrlFastIIText23.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText23.DataConnection.PropertyName = "NEDELNI_STREDISKO";
      ctrlFastIIText23.Location = new Point(2, 353);
      ctrlFastIIText23.Name = "ctrlFastIIText23";
      ctrlFastIIText23.Size = new Size(151, 47);
      ctrlFastIIText23.TabIndex = 7;
      ctrlFastIIText23.ValidationState = true;
      ctrlFastIIText23.Value = null;
      // 
      // ctrlFastIIText24
      // 
      ctrlFastIIText24.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText24.DataConnection.PropertyName = "NEDELNI_ZAKAZKA";
      ctrlFastIIText24.Location = new Point(2, 404);
      ctrlFastIIText24.Name = "ctrlFastIIText24";
      ctrlFastIIText24.Size = new Size(151, 47);
      ctrlFastIIText24.TabIndex = 8;
      ctrlFastIIText24.ValidationState = true;
      ctrlFastIIText24.Value = null;
      // 
      // ctrlFastIIText18
      // 
      ctrlFastIIText18.AutoWidth = true;
      ctrlFastIIText18.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText18.DataConnection.PropertyName = "NEDELNI_OPERACE";
      ctrlFastIIText18.Location = new Point(2, 455);
      ctrlFastIIText18.Name = "ctrlFastIIText18";
      ctrlFastIIText18.Size = new Size(196, 47);
      ctrlFastIIText18.TabIndex = 9;
      ctrlFastIIText18.ValidationState = true;
      ctrlFastIIText18.Value = null;
      // 
      // fastIICollapsePanel3
      // 
      fastIICollapsePanel3.Dock = DockStyle.Top;
      fastIICollapsePanel3.Header.Font = new Font("Segoe UI", 9F);
      fastIICollapsePanel3.Header.Image = (System.Drawing.Image)resources.GetObject("resource.Image1");
      fastIICollapsePanel3.Header.Name = "";
      fastIICollapsePanel3.Header.TabIndex = 0;
      fastIICollapsePanel3.Header.Text = "Náhled";
      fastIICollapsePanel3.Header.ValidationImage = (System.Drawing.Image)resources.GetObject("resource.ValidationImage1");
      fastIICollapsePanel3.LastOpenedHeight = 200;
      fastIICollapsePanel3.Location = new Point(0, 0);
      fastIICollapsePanel3.Margin = new Padding(4, 5, 4, 5);
      fastIICollapsePanel3.Name = "fastIICollapsePanel3";
      fastIICollapsePanel3.Panel.Controls.Add(ctrlFastIIText7);
      fastIICollapsePanel3.Panel.Controls.Add(ctrlFastIIText12);
      fastIICollapsePanel3.Panel.Controls.Add(fastIIGroup1);
      fastIICollapsePanel3.Panel.Controls.Add(ctrlFastIIText11);
      fastIICollapsePanel3.Panel.Controls.Add(ctrlFastIIText21);
      fastIICollapsePanel3.Panel.Controls.Add(ctrlFastIIText22);
      fastIICollapsePanel3.Panel.Controls.Add(ctrlFastIIText27);
      fastIICollapsePanel3.Panel.Controls.Add(ctrlFastIIText28);
      fastIICollapsePanel3.Panel.Controls.Add(ctrlFastIIText17);
      fastIICollapsePanel3.Panel.Controls.Add(ctrlFastIIText26);
      fastIICollapsePanel3.Panel.Dock = DockStyle.Top;
      fastIICollapsePanel3.Panel.FastLayout = true;
      fastIICollapsePanel3.Panel.Location = new Point(0, 52);
      fastIICollapsePanel3.Panel.Name = "Panel";
      fastIICollapsePanel3.Panel.Padding = new Padding(8);
      fastIICollapsePanel3.Panel.Size = new Size(1094, 214);
      fastIICollapsePanel3.Panel.TabIndex = 2;
      fastIICollapsePanel3.Panel.UpdateParentWindowClientHeight = false;
      fastIICollapsePanel3.Size = new Size(1094, 269);
      fastIICollapsePanel3.TabIndex = 0;
      fastIICollapsePanel3.UpdateParentSize = true;
      // 
      // ctrlFastIIText7
      // 
      ctrlFastIIText7.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText7.DataConnection.PropertyName = "ID_WEBGROUP";
      ctrlFastIIText7.Location = new Point(10, 10);
      ctrlFastIIText7.Name = "ctrlFastIIText7";
      ctrlFastIIText7.Size = new Size(137, 47);
      ctrlFastIIText7.TabIndex = 0;
      ctrlFastIIText7.ValidationState = true;
      ctrlFastIIText7.Value = null;
      // 
      // ctrlFastIIText12
      // 
      ctrlFastIIText12.AutoWidth = true;
      ctrlFastIIText12.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText12.DataConnection.PropertyName = "VYROBA_STREDISKO";
      ctrlFastIIText12.LineEnd = true;
      ctrlFastIIText12.Location = new Point(151, 10);
      ctrlFastIIText12.Name = "ctrlFastIIText12";
      ctrlFastIIText12.Size = new Size(933, 47);
      ctrlFastIIText12.TabIndex = 1;
      ctrlFastIIText12.ValidationState = false;
      ctrlFastIIText12.Value = null;
      // 
      // fastIIGroup1
      // 
      fastIIGroup1.AutoWidth = true;
      fastIIGroup1.Caption.Caption = "Nedělní denní operace";
      fastIIGroup1.Caption.Used = true;
      fastIIGroup1.Font = new Font("Segoe UI", 9F);
      fastIIGroup1.LineEnd = true;
      fastIIGroup1.LineStart = true;
      fastIIGroup1.Location = new Point(10, 61);
      fastIIGroup1.Name = "fastIIGroup1";
      fastIIGroup1.Size = new Size(1074, 41);
      fastIIGroup1.TabIndex = 2;
      fastIIGroup1.ValidationState = true;
      // 
      // ctrlFastIIText11
      // 
      ctrlFastIIText11.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText11.DataConnection.PropertyName = "NEDELNI_NAZEV";
      ctrlFastIIText11.Location = new Point(10, 106);
      ctrlFastIIText11.Name = "ctrlFastIIText11";
      ctrlFastIIText11.Size = new Size(208, 47);
      ctrlFastIIText11.TabIndex = 3;
      ctrlFastIIText11.ValidationState = true;
      ctrlFastIIText11.Value = null;
      // 
      // ctrlFastIIText21
      // 
      ctrlFastIIText21.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText21.DataConnection.PropertyName = "NEDELNI_SKUPINA";
      ctrlFastIIText21.Location = new Point(222, 106);
      ctrlFastIIText21.Name = "ctrlFastIIText21";
      ctrlFastIIText21.Size = new Size(218, 47);
      ctrlFastIIText21.TabIndex = 4;
      ctrlFastIIText21.ValidationState = true;
      ctrlFastIIText21.Value = null;
      // 
      // ctrlFastIIText22
      // 
      ctrlFastIIText22.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText22.DataConnection.PropertyName = "NEDELNI_POCET";
      ctrlFastIIText22.Location = new Point(444, 106);
      ctrlFastIIText22.Name = "ctrlFastIIText22";
      ctrlFastIIText22.Size = new Size(68, 47);
      ctrlFastIIText22.TabIndex = 5;
      ctrlFastIIText22.ValidationState = true;
      ctrlFastIIText22.Value = null;
      // 
      // ctrlFastIIText27
      // 
      ctrlFastIIText27.AutoWidth = true;
      ctrlFastIIText27.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText27.DataConnection.PropertyName = "NEDELNI_NADSTREDSIKO";
      ctrlFastIIText27.LineEnd = true;
      ctrlFastIIText27.Location = new Point(516, 106);
      ctrlFastIIText27.Name = "ctrlFastIIText27";
      ctrlFastIIText27.Size = new Size(568, 47);
      ctrlFastIIText27.TabIndex = 6;
      ctrlFastIIText27.ValidationState = true;
      ctrlFastIIText27.Value = null;
      // 
      // ctrlFastIIText28
      // 
      ctrlFastIIText28.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText28.DataConnection.PropertyName = "NEDELNI_STREDISKO";
      ctrlFastIIText28.Location = new Point(10, 157);
      ctrlFastIIText28.Name = "ctrlFastIIText28";
      ctrlFastIIText28.Size = new Size(151, 47);
      ctrlFastIIText28.TabIndex = 7;
      ctrlFastIIText28.ValidationState = true;
      ctrlFastIIText28.Value = null;
      // 
      // ctrlFastIIText17
      // 
      ctrlFastIIText17.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText17.DataConnection.PropertyName = "NEDELNI_ZAKAZKA";
      ctrlFastIIText17.Location = new Point(165, 157);
      ctrlFastIIText17.Name = "ctrlFastIIText17";
      ctrlFastIIText17.Size = new Size(151, 47);
      ctrlFastIIText17.TabIndex = 8;
      ctrlFastIIText17.ValidationState = true;
      ctrlFastIIText17.Value = null;
      // 
      // ctrlFastIIText26
      // 
      ctrlFastIIText26.AutoWidth = true;
      ctrlFastIIText26.DataConnection.FullTypeName = "bbSTREDISKO";
      ctrlFastIIText26.DataConnection.PropertyName = "NEDELNI_OPERACE";
      ctrlFastIIText26.Location = new Point(320, 157);
      ctrlFastIIText26.Name = "ctrlFastIIText26";
      ctrlFastIIText26.Size = new Size(764, 47);
      ctrlFastIIText26.TabIndex = 9;
      ctrlFastIIText26.ValidationState = true;
      ctrlFastIIText26.Value = null;
      // 
      // frmFastIIStrediska
      // 
      AutoScaleDimensions = new SizeF(9F, 20F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(1142, 903);
      Controls.Add(fastIIDatagrid1);
      Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
      Margin = new Padding(4, 5, 4, 5);
      Name = "frmFastIIStrediska";
      Text = "Střediska";
      fastIIDatagrid1.EditPanel.ResumeLayout(false);
      fastIIDatagrid1.PreviewPanel.ResumeLayout(false);
      fastIIDatagrid1.ResumeLayout(false);
      fastIIDatagrid1.PerformLayout();
      fastIICollapsePanel2.Panel.ResumeLayout(false);
      fastIICollapsePanel2.Panel.PerformLayout();
      fastIICollapsePanel2.ResumeLayout(false);
      fastIICollapsePanel3.Panel.ResumeLayout(false);
      fastIICollapsePanel3.Panel.PerformLayout();
      fastIICollapsePanel3.ResumeLayout(false);
      ResumeLayout(false);
    }

    #endregion

    private Libs.FastII.FastIIDatagrid fastIIDatagrid1;
    private Libs.FastII.FastIICollapsePanel fastIICollapsePanel2;
    private Libs.FastII.FastIICollapsePanel fastIICollapsePanel3;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText3;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText7;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText12;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText13;
    private Libs.FastII.ctrlFastIIGroup fastIIGroup2;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText14;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText15;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText21;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText22;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText16;
    private Libs.FastII.ctrlFastIIGroup fastIIGroup1;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText11;
    private Libs.FastII.ctrlFastIIReference ctrlFastIIReference9;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText23;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText27;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText24;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText18;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText28;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText17;
    private Libs.FastII.ctrlFastIIText ctrlFastIIText26;
  }
}
