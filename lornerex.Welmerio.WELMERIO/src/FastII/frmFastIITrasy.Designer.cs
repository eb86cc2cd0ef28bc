using System;
using System.ComponentModel;
using System.Drawing;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Bussiness;
using lornerex.Libs.FastII;
using lornerex.DBII;
using lornerex.App;

namespace lornerex.Welmerio.WELMERIO.FastII
{
  public partial class frmFastIITrasy
  {
    private System.ComponentModel.IContainer components;
    private lornerex.Libs.FastII.FastIIDatagrid fastIIDatagrid1;
    private lornerex.Libs.FastII.FastIICollapsePanel fastII_HCP1;
    private lornerex.Libs.FastII.FastIICollapsePanel fastII_HCP2;
    private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText_ID;
    private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText_NAME;
    private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText_TRASA;
    private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText_KOJE;
    private lornerex.Libs.FastII.ctrlFastIIReference fastII_Reference_ID_TYPTRASY;
    private lornerex.Libs.FastII.ctrlFastIIReference fastII_Reference_OD_DESTINACE;
    private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText_ORDER;
    private lornerex.Libs.FastII.ctrlFastIIText ctrlFastIIText_KOMENTAR;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    // Required method for designer support - do not modify
    // the contents of this method with the code editor.
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIITrasy));
      this.fastIIDatagrid1 = new lornerex.Libs.FastII.FastIIDatagrid();
      this.fastII_HCP2 = new lornerex.Libs.FastII.FastIICollapsePanel();
      this.fastII_Reference_ID_TYPTRASY = new lornerex.Libs.FastII.ctrlFastIIReference();
      this.fastII_Reference_OD_DESTINACE = new lornerex.Libs.FastII.ctrlFastIIReference();
      this.ctrlFastIIText_ORDER = new lornerex.Libs.FastII.ctrlFastIIText();
      this.ctrlFastIIText_KOMENTAR = new lornerex.Libs.FastII.ctrlFastIIText();
      this.fastII_HCP1 = new lornerex.Libs.FastII.FastIICollapsePanel();
      this.ctrlFastIIText_ID = new lornerex.Libs.FastII.ctrlFastIIText();
      this.ctrlFastIIText_NAME = new lornerex.Libs.FastII.ctrlFastIIText();
      this.ctrlFastIIText_TRASA = new lornerex.Libs.FastII.ctrlFastIIText();
      this.ctrlFastIIText_KOJE = new lornerex.Libs.FastII.ctrlFastIIText();
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.EditPanel).SuspendLayout();
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.PreviewPanel).SuspendLayout();
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).SuspendLayout();
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).SuspendLayout();
      ((System.Windows.Forms.Control)this.fastII_HCP2).SuspendLayout();
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).SuspendLayout();
      ((System.Windows.Forms.Control)this.fastII_HCP1).SuspendLayout();
      this.SuspendLayout();
      // 
      // fastIIDatagrid1
      // 
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).BackColor = System.Drawing.SystemColors.Window;
      this.fastIIDatagrid1.DataMode = lornerex.Libs.FastII.FastIIDatagrid.FormDataMode.LoadFull;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).Dock = System.Windows.Forms.DockStyle.Fill;
      this.fastIIDatagrid1.DynamicSearch = true;
      // 
      // fastIIDatagrid1.EditPanel
      // 
      ((System.Windows.Forms.ScrollableControl)this.fastIIDatagrid1.EditPanel).AutoScroll = true;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.EditPanel).Controls.Add((System.Windows.Forms.Control)this.fastII_HCP2);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.EditPanel).Dock = System.Windows.Forms.DockStyle.Fill;
      this.fastIIDatagrid1.EditPanel.FastLayout = false;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.EditPanel).Location = new System.Drawing.Point(16, 73);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.EditPanel).Name = "EditPanel";
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.EditPanel).Size = new System.Drawing.Size(925, 449);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.EditPanel).TabIndex = 6;
      this.fastIIDatagrid1.EditPanel.UpdateParentWindowClientHeight = false;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.EditPanel).Visible = false;
      // 
      // fastIIDatagrid1.Filter
      // 
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Filter).Dock = System.Windows.Forms.DockStyle.Top;
      this.fastIIDatagrid1.Filter.FastLayout = true;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Filter).Location = new System.Drawing.Point(0, 52);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Filter).Name = "Filter";
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Filter).Padding = new System.Windows.Forms.Padding(8);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Filter).Size = new System.Drawing.Size(1388, 16);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Filter).TabIndex = 2;
      this.fastIIDatagrid1.Filter.UpdateParentWindowClientHeight = false;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).Location = new System.Drawing.Point(0, 0);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
      this.fastIIDatagrid1.MaxRowCout = 0;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).Name = "fastIIDatagrid1";
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).Padding = new System.Windows.Forms.Padding(24, 25, 24, 25);
      // 
      // fastIIDatagrid1.PreviewPanel
      // 
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.PreviewPanel).BackColor = System.Drawing.SystemColors.Window;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.PreviewPanel).Controls.Add((System.Windows.Forms.Control)this.fastII_HCP1);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.PreviewPanel).Dock = System.Windows.Forms.DockStyle.Bottom;
      this.fastIIDatagrid1.PreviewPanel.FastLayout = false;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.PreviewPanel).Location = new System.Drawing.Point(24, 531);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.PreviewPanel).Name = "PreviewPanel";
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.PreviewPanel).Size = new System.Drawing.Size(1388, 298);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.PreviewPanel).TabIndex = 5;
      this.fastIIDatagrid1.PreviewPanel.UpdateParentWindowClientHeight = false;
      this.fastIIDatagrid1.PrimaryFilterPropertyName = "NAME";
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).Size = new System.Drawing.Size(1436, 903);
      this.fastIIDatagrid1.StartMode = lornerex.Libs.FastII.FastIIDatagrid.FormStartMode.Look;
      this.fastIIDatagrid1.State = lornerex.Libs.FastII.FastIIDatagrid.FormWinState.Look;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).TabIndex = 0;
      // 
      // fastIIDatagrid1.Tools
      // 
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tools).Location = new System.Drawing.Point(24, 25);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tools).Name = "Tools";
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tools).Size = new System.Drawing.Size(1388, 32);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tools).TabIndex = 0;
      // 
      // fastIIDatagrid1.Tree
      // 
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tree).BackColor = System.Drawing.SystemColors.InactiveBorder;
      FastTreeListHeaderColumn treeListHeaderColumn1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      treeListHeaderColumn1.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      treeListHeaderColumn1.DataConnection.PropertyName = "NAME";
      treeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      FastTreeListHeaderColumn treeListHeaderColumn2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      treeListHeaderColumn2.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      treeListHeaderColumn2.DataConnection.PropertyName = "TRASA";
      treeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      FastTreeListHeaderColumn treeListHeaderColumn3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      treeListHeaderColumn3.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      treeListHeaderColumn3.DataConnection.PropertyName = "KOJE";
      treeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      FastTreeListHeaderColumn treeListHeaderColumn4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      treeListHeaderColumn4.Autosize = true;
      treeListHeaderColumn4.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      treeListHeaderColumn4.DataConnection.PropertyName = "KOMENTAR";
      treeListHeaderColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      this.fastIIDatagrid1.Tree.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {
        treeListHeaderColumn1,
        treeListHeaderColumn2,
        treeListHeaderColumn3,
        treeListHeaderColumn4};
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tree).Dock = System.Windows.Forms.DockStyle.Fill;
      this.fastIIDatagrid1.Tree.DoubleClickedRow = false;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tree).Location = new System.Drawing.Point(24, 82);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tree).Name = "Tree";
      this.fastIIDatagrid1.Tree.RowHeight = 16;
      this.fastIIDatagrid1.Tree.SelectedIndex = 0;
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tree).Size = new System.Drawing.Size(1388, 378);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.Tree).TabIndex = 8;
      this.fastIIDatagrid1.Tree.UseFilter = true;
      this.fastIIDatagrid1.OnLoadData += new lornerex.Libs.FastII.FastIIDatagrid.LoadData(this.LoadData);
      this.fastIIDatagrid1.OnCreateNewObject += new lornerex.Libs.FastII.FastIIDatagrid.CreateNewObject(this.CreateNewObject);
      this.fastIIDatagrid1.OnInsertNewObject += new lornerex.Libs.FastII.FastIIDatagrid.InsertNewObject(this.InsertNewObject);
      this.fastIIDatagrid1.OnUpdateObject += new lornerex.Libs.FastII.FastIIDatagrid.UpdateObject(this.UpdateObject);
      this.fastIIDatagrid1.OnDeleteObject += new lornerex.Libs.FastII.FastIIDatagrid.DeleteObject(this.DeleteObject);
      this.fastIIDatagrid1.OnActionInvoked += new lornerex.Libs.FastII.FastIIActionInvoked(this.OnActionInvoked);
      // 
      // fastII_HCP2
      // 
      ((System.Windows.Forms.Control)this.fastII_HCP2).Dock = System.Windows.Forms.DockStyle.Top;
      ((System.Windows.Forms.Control)this.fastII_HCP2.Header).Font = new Font("Segoe UI", 9F);
      this.fastII_HCP2.Header.Image = ((Image)(resources.GetObject("fastII_HCP2.Header.Image")));
      ((System.Windows.Forms.Control)this.fastII_HCP2.Header).Name = "Header";
      ((System.Windows.Forms.Control)this.fastII_HCP2.Header).TabIndex = 0;
      ((System.Windows.Forms.Control)this.fastII_HCP2.Header).Text = "Atributy :";
      this.fastII_HCP2.Header.ValidationImage = ((Image)(resources.GetObject("fastII_HCP2.Header.ValidationImage")));
      this.fastII_HCP2.LastOpenedHeight = 200;
      ((System.Windows.Forms.Control)this.fastII_HCP2).Location = new System.Drawing.Point(0, 0);
      ((System.Windows.Forms.Control)this.fastII_HCP2).Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      ((System.Windows.Forms.Control)this.fastII_HCP2).Name = "fastII_HCP2";
      // 
      // fastII_HCP2.Panel
      // 
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).Controls.Add((System.Windows.Forms.Control)this.fastII_Reference_ID_TYPTRASY);
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).Controls.Add((System.Windows.Forms.Control)this.fastII_Reference_OD_DESTINACE);
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).Controls.Add((System.Windows.Forms.Control)this.ctrlFastIIText_ORDER);
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).Controls.Add((System.Windows.Forms.Control)this.ctrlFastIIText_KOMENTAR);
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).Dock = System.Windows.Forms.DockStyle.Top;
      this.fastII_HCP2.Panel.FastLayout = true;
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).Location = new System.Drawing.Point(0, 52);
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).Name = "Panel";
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).Padding = new System.Windows.Forms.Padding(8);
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).Size = new System.Drawing.Size(925, 16);
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).TabIndex = 2;
      this.fastII_HCP2.Panel.UpdateParentWindowClientHeight = false;
      ((System.Windows.Forms.Control)this.fastII_HCP2).Size = new System.Drawing.Size(925, 55);
      ((System.Windows.Forms.Control)this.fastII_HCP2).TabIndex = 0;
      // 
      // fastII_Reference_ID_TYPTRASY
      // 
      this.fastII_Reference_ID_TYPTRASY.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      this.fastII_Reference_ID_TYPTRASY.DataConnection.PropertyName = "ID_TYPTRASY";
      this.fastII_Reference_ID_TYPTRASY.DataConnection.RefCaptionPropertyName = "NAME";
      this.fastII_Reference_ID_TYPTRASY.Key = null;
      ((System.Windows.Forms.Control)this.fastII_Reference_ID_TYPTRASY).Location = new System.Drawing.Point(10, 10);
      ((System.Windows.Forms.Control)this.fastII_Reference_ID_TYPTRASY).Name = "fastII_Reference_ID_TYPTRASY";
      ((System.Windows.Forms.Control)this.fastII_Reference_ID_TYPTRASY).Size = new System.Drawing.Size(219, 47);
      ((System.Windows.Forms.Control)this.fastII_Reference_ID_TYPTRASY).TabIndex = 0;
      this.fastII_Reference_ID_TYPTRASY.ValidationState = true;
      this.fastII_Reference_ID_TYPTRASY.ValueLong = ((long)(0));
      // 
      // fastII_Reference_OD_DESTINACE
      // 
      this.fastII_Reference_OD_DESTINACE.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      this.fastII_Reference_OD_DESTINACE.DataConnection.PropertyName = "OD_DESTINACE";
      this.fastII_Reference_OD_DESTINACE.DataConnection.RefCaptionPropertyName = "TRASA";
      this.fastII_Reference_OD_DESTINACE.Key = null;
      ((System.Windows.Forms.Control)this.fastII_Reference_OD_DESTINACE).Location = new System.Drawing.Point(233, 10);
      ((System.Windows.Forms.Control)this.fastII_Reference_OD_DESTINACE).Name = "fastII_Reference_OD_DESTINACE";
      ((System.Windows.Forms.Control)this.fastII_Reference_OD_DESTINACE).Size = new System.Drawing.Size(219, 47);
      ((System.Windows.Forms.Control)this.fastII_Reference_OD_DESTINACE).TabIndex = 1;
      this.fastII_Reference_OD_DESTINACE.ValidationState = true;
      this.fastII_Reference_OD_DESTINACE.ValueLong = ((long)(0));
      // 
      // ctrlFastIIText_ORDER
      // 
      this.ctrlFastIIText_ORDER.AutoWidth = true;
      this.ctrlFastIIText_ORDER.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      this.ctrlFastIIText_ORDER.DataConnection.PropertyName = "KOJE";
      this.ctrlFastIIText_ORDER.LineEnd = true;
      ((System.Windows.Forms.Control)this.ctrlFastIIText_ORDER).Location = new System.Drawing.Point(456, 10);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_ORDER).Name = "ctrlFastIIText_ORDER";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_ORDER).Size = new System.Drawing.Size(263, 47);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_ORDER).TabIndex = 2;
      this.ctrlFastIIText_ORDER.ValidationState = true;
      this.ctrlFastIIText_ORDER.Value = "0";
      // 
      // ctrlFastIIText_KOMENTAR
      // 
      this.ctrlFastIIText_KOMENTAR.AutoWidth = true;
      this.ctrlFastIIText_KOMENTAR.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      this.ctrlFastIIText_KOMENTAR.DataConnection.PropertyName = "KOMENTAR";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_KOMENTAR).Location = new System.Drawing.Point(10, 50);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_KOMENTAR).Name = "ctrlFastIIText_KOMENTAR";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_KOMENTAR).Size = new System.Drawing.Size(709, 47);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_KOMENTAR).TabIndex = 3;
      this.ctrlFastIIText_KOMENTAR.ValidationState = true;
      this.ctrlFastIIText_KOMENTAR.Value = "0";
      // 
      // fastII_HCP1
      // 
      ((System.Windows.Forms.Control)this.fastII_HCP1).Dock = System.Windows.Forms.DockStyle.Top;
      ((System.Windows.Forms.Control)this.fastII_HCP1.Header).Font = new Font("Segoe UI", 9F);
      this.fastII_HCP1.Header.Image = ((Image)(resources.GetObject("fastII_HCP1.Header.Image")));
      ((System.Windows.Forms.Control)this.fastII_HCP1.Header).Name = "Header";
      ((System.Windows.Forms.Control)this.fastII_HCP1.Header).TabIndex = 0;
      ((System.Windows.Forms.Control)this.fastII_HCP1.Header).Text = "Přehled :";
      this.fastII_HCP1.Header.ValidationImage = ((Image)(resources.GetObject("fastII_HCP1.Header.ValidationImage")));
      this.fastII_HCP1.LastOpenedHeight = 200;
      ((System.Windows.Forms.Control)this.fastII_HCP1).Location = new System.Drawing.Point(0, 0);
      ((System.Windows.Forms.Control)this.fastII_HCP1).Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      ((System.Windows.Forms.Control)this.fastII_HCP1).Name = "fastII_HCP1";
      // 
      // fastII_HCP1.Panel
      // 
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).Controls.Add((System.Windows.Forms.Control)this.ctrlFastIIText_ID);
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).Controls.Add((System.Windows.Forms.Control)this.ctrlFastIIText_NAME);
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).Controls.Add((System.Windows.Forms.Control)this.ctrlFastIIText_TRASA);
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).Controls.Add((System.Windows.Forms.Control)this.ctrlFastIIText_KOJE);
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).Dock = System.Windows.Forms.DockStyle.Top;
      this.fastII_HCP1.Panel.FastLayout = true;
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).Location = new System.Drawing.Point(0, 52);
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).Name = "Panel";
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).Padding = new System.Windows.Forms.Padding(8);
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).Size = new System.Drawing.Size(1388, 118);
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).TabIndex = 2;
      this.fastII_HCP1.Panel.UpdateParentWindowClientHeight = false;
      ((System.Windows.Forms.Control)this.fastII_HCP1).Size = new System.Drawing.Size(1388, 173);
      ((System.Windows.Forms.Control)this.fastII_HCP1).TabIndex = 0;
      this.fastII_HCP1.UpdateParentSize = true;
      // 
      // ctrlFastIIText_ID
      // 
      this.ctrlFastIIText_ID.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      this.ctrlFastIIText_ID.DataConnection.PropertyName = "NAME";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_ID).Location = new System.Drawing.Point(10, 10);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_ID).Name = "ctrlFastIIText_ID";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_ID).Size = new System.Drawing.Size(248, 47);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_ID).TabIndex = 4;
      this.ctrlFastIIText_ID.ValidationState = true;
      this.ctrlFastIIText_ID.Value = "0";
      // 
      // ctrlFastIIText_NAME
      // 
      this.ctrlFastIIText_NAME.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      this.ctrlFastIIText_NAME.DataConnection.PropertyName = "TRASA";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_NAME).Location = new System.Drawing.Point(262, 10);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_NAME).Name = "ctrlFastIIText_NAME";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_NAME).Size = new System.Drawing.Size(248, 47);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_NAME).TabIndex = 1;
      this.ctrlFastIIText_NAME.ValidationState = true;
      this.ctrlFastIIText_NAME.Value = "0";
      // 
      // ctrlFastIIText_TRASA
      // 
      this.ctrlFastIIText_TRASA.AutoWidth = true;
      this.ctrlFastIIText_TRASA.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      this.ctrlFastIIText_TRASA.DataConnection.PropertyName = "KOJE";
      this.ctrlFastIIText_TRASA.LineEnd = true;
      ((System.Windows.Forms.Control)this.ctrlFastIIText_TRASA).Location = new System.Drawing.Point(514, 10);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_TRASA).Name = "ctrlFastIIText_TRASA";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_TRASA).Size = new System.Drawing.Size(864, 47);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_TRASA).TabIndex = 2;
      this.ctrlFastIIText_TRASA.ValidationState = true;
      this.ctrlFastIIText_TRASA.Value = "0";
      // 
      // ctrlFastIIText_KOJE
      // 
      this.ctrlFastIIText_KOJE.AutoWidth = true;
      this.ctrlFastIIText_KOJE.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbTRASY";
      this.ctrlFastIIText_KOJE.DataConnection.PropertyName = "KOMENTAR";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_KOJE).Location = new System.Drawing.Point(10, 61);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_KOJE).Name = "ctrlFastIIText_KOJE";
      ((System.Windows.Forms.Control)this.ctrlFastIIText_KOJE).Size = new System.Drawing.Size(1368, 47);
      ((System.Windows.Forms.Control)this.ctrlFastIIText_KOJE).TabIndex = 3;
      this.ctrlFastIIText_KOJE.ValidationState = true;
      this.ctrlFastIIText_KOJE.Value = "0";
      // 
      // frmFastIITrasy
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1436, 903);
      this.Controls.Add((System.Windows.Forms.Control)this.fastIIDatagrid1);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.Name = "frmFastIITrasy";
      this.Text = "Trasy";
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.EditPanel).ResumeLayout(false);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1.PreviewPanel).ResumeLayout(false);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).ResumeLayout(false);
      ((System.Windows.Forms.Control)this.fastIIDatagrid1).PerformLayout();
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).ResumeLayout(false);
      ((System.Windows.Forms.Control)this.fastII_HCP2.Panel).PerformLayout();
      ((System.Windows.Forms.Control)this.fastII_HCP2).ResumeLayout(false);
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).ResumeLayout(false);
      ((System.Windows.Forms.Control)this.fastII_HCP1.Panel).PerformLayout();
      ((System.Windows.Forms.Control)this.fastII_HCP1).ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
