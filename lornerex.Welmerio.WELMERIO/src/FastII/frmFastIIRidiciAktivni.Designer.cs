using lornerex.App;
using lornerex.Libs.FastII;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO.FastII
{
  partial class frmFastIIRidiciAktivni
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private FastIIDatagrid fastIIDatagridRidici;
    private ctrlFastIIBool ctrlAktivni;
    private ctrlFastIIBool ctrlJenSKomViDispozici;
    private ctrlFastIIBool ctrlPouzeNezavislizadaci;
    private ctrlFastIIDatetime ctrlCasOd;
    private ctrlFastIIDatetime ctrlCasDo;
    private ctrlFastIIBool ctrlWithDostupnostVozu1;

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
      FastTreeListHeaderColumn columnKod = new FastTreeListHeaderColumn();
      FastTreeListHeaderColumn columnFullName = new FastTreeListHeaderColumn();
      FastTreeListHeaderColumn columnPoznamka = new FastTreeListHeaderColumn();
      FastTreeListHeaderColumn columnText = new FastTreeListHeaderColumn();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastIIRidiciAktivni));
      fastIIDatagridRidici = new FastIIDatagrid();
      ctrlCasOd = new ctrlFastIIDatetime();
      ctrlCasDo = new ctrlFastIIDatetime();
      ctrlPouzeNezavislizadaci = new ctrlFastIIBool();
      ctrlJenSKomViDispozici = new ctrlFastIIBool();
      ctrlAktivni = new ctrlFastIIBool();
      ctrlWithDostupnostVozu1 = new ctrlFastIIBool();
      fastIIDatagridRidici.Filter.SuspendLayout();
      fastIIDatagridRidici.SuspendLayout();
      SuspendLayout();
      // 
      // fastIIDatagridRidici
      // 
      fastIIDatagridRidici.BackColor = SystemColors.Window;
      fastIIDatagridRidici.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
      fastIIDatagridRidici.Dock = DockStyle.Fill;
      fastIIDatagridRidici.DynamicSearch = true;
      fastIIDatagridRidici.EditPanel.AutoScroll = true;
      fastIIDatagridRidici.EditPanel.Dock = DockStyle.Fill;
      fastIIDatagridRidici.EditPanel.FastLayout = false;
      fastIIDatagridRidici.EditPanel.Location = new Point(16, 73);
      fastIIDatagridRidici.EditPanel.Name = "customPanel";
      fastIIDatagridRidici.EditPanel.Size = new Size(724, 519);
      fastIIDatagridRidici.EditPanel.TabIndex = 6;
      fastIIDatagridRidici.EditPanel.UpdateParentWindowClientHeight = false;
      fastIIDatagridRidici.EditPanel.Visible = false;
      // 
      // fastIIDatagridRidici.Filter
      // 
      fastIIDatagridRidici.Filter.Controls.Add(ctrlCasOd);
      fastIIDatagridRidici.Filter.Controls.Add(ctrlCasDo);
      fastIIDatagridRidici.Filter.Controls.Add(ctrlPouzeNezavislizadaci);
      fastIIDatagridRidici.Filter.Controls.Add(ctrlJenSKomViDispozici);
      fastIIDatagridRidici.Filter.Controls.Add(ctrlAktivni);
      fastIIDatagridRidici.Filter.Controls.Add(ctrlWithDostupnostVozu1);
      fastIIDatagridRidici.Filter.Dock = DockStyle.Top;
      fastIIDatagridRidici.Filter.FastLayout = true;
      fastIIDatagridRidici.Filter.Location = new Point(0, 52);
      fastIIDatagridRidici.Filter.Name = "fastiipanelWelmerioFilter";
      fastIIDatagridRidici.Filter.Padding = new Padding(8);
      fastIIDatagridRidici.Filter.Size = new Size(1086, 129);
      fastIIDatagridRidici.Filter.TabIndex = 2;
      fastIIDatagridRidici.Filter.UpdateParentWindowClientHeight = false;
      // 
      // fastIIDatagridRidici
      // 
      fastIIDatagridRidici.Location = new Point(0, 0);
      fastIIDatagridRidici.Margin = new Padding(6, 8, 6, 8);
      fastIIDatagridRidici.Name = "fastIIDatagridRidiciPlan";
      fastIIDatagridRidici.Padding = new Padding(24, 25, 24, 25);
      fastIIDatagridRidici.PreviewPanel.BackColor = SystemColors.Window;
      fastIIDatagridRidici.PreviewPanel.Dock = DockStyle.Bottom;
      fastIIDatagridRidici.PreviewPanel.FastLayout = false;
      fastIIDatagridRidici.PreviewPanel.Location = new Point(24, 693);
      fastIIDatagridRidici.PreviewPanel.Name = "fastiipreviewWelmerio";
      fastIIDatagridRidici.PreviewPanel.Size = new Size(1086, 244);
      fastIIDatagridRidici.PreviewPanel.TabIndex = 5;
      fastIIDatagridRidici.PreviewPanel.UpdateParentWindowClientHeight = false;
      fastIIDatagridRidici.PrimaryFilterPropertyName = "FULL_NAME";
      fastIIDatagridRidici.PrimarySortPropertyName = "FULL_NAME";
      fastIIDatagridRidici.ReadOnly = true;
      fastIIDatagridRidici.Size = new Size(1134, 1011);
      fastIIDatagridRidici.StartMode = FastIIDatagrid.FormStartMode.Look;
      fastIIDatagridRidici.State = FastIIDatagrid.FormWinState.Look;
      fastIIDatagridRidici.TabIndex = 0;
      // 
      // fastIIDatagridRidici.Tools
      // 
      fastIIDatagridRidici.Tools.Location = new Point(24, 25);
      fastIIDatagridRidici.Tools.Name = "fastiitoolsWelmerio";
      fastIIDatagridRidici.Tools.Size = new Size(1086, 32);
      fastIIDatagridRidici.Tools.TabIndex = 0;
      // 
      // fastIIDatagridRidici.Tree
      // 
      fastIIDatagridRidici.Tree.BackColor = SystemColors.InactiveBorder;
      columnKod.DataConnection.FullTypeName = "DBRIDIC";
      columnKod.DataConnection.PropertyName = "KOD_RIDICE";
      columnKod.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
      columnFullName.DataConnection.FullTypeName = "DBRIDIC";
      columnFullName.DataConnection.PropertyName = "FULL_NAME";
      columnFullName.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
      columnPoznamka.DataConnection.FullTypeName = "DBRIDIC";
      columnPoznamka.DataConnection.PropertyName = "POZNAMKA";
      columnPoznamka.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
      columnText.Autosize = true;
      columnText.DataConnection.FullTypeName = "DBRIDIC";
      columnText.DataConnection.PropertyName = "text";
      columnText.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
      fastIIDatagridRidici.Tree.Columns = new FastTreeListHeaderColumn[] { columnKod, columnFullName, columnPoznamka, columnText };
      fastIIDatagridRidici.Tree.Dock = DockStyle.Fill;
      fastIIDatagridRidici.Tree.DoubleClickedRow = false;
      fastIIDatagridRidici.Tree.Location = new Point(24, 82);
      fastIIDatagridRidici.Tree.Name = "fastiitreeWelmerio";
      fastIIDatagridRidici.Tree.RowHeight = 16;
      fastIIDatagridRidici.Tree.SelectedIndex = 0;
      fastIIDatagridRidici.Tree.Size = new Size(1086, 427);
      fastIIDatagridRidici.Tree.TabIndex = 8;
      fastIIDatagridRidici.Tree.UseFilter = true;
      fastIIDatagridRidici.OnLoadData += OnLoadData;
      // 
      // ctrlCasOd
      // 
      ctrlCasOd.Caption.Caption = "$tagralocalab1G154.CASOD";
      ctrlCasOd.Caption.Used = true;
      ctrlCasOd.EnableNull.Enabled = false;
      ctrlCasOd.EnableNull.Used = true;
      ctrlCasOd.Location = new Point(10, 10);
      ctrlCasOd.Name = "fastiidatetimeCasOd";
      ctrlCasOd.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
      ctrlCasOd.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
      ctrlCasOd.Size = new Size(218, 47);
      ctrlCasOd.TabIndex = 3;
      ctrlCasOd.ValidationState = false;
      ctrlCasOd.Value = new DateTime(1899, 12, 31, 23, 0, 0, 0);
      // 
      // ctrlCasDo
      // 
      ctrlCasDo.Caption.Caption = "$tagralocalab1G154.CASDO";
      ctrlCasDo.Caption.Used = true;
      ctrlCasDo.DataConnection.FullTypeName = "OBJECT.GLOPARAM";
      ctrlCasDo.DataConnection.PropertyName = "SCALE_NULL";
      ctrlCasDo.EnableNull.Enabled = false;
      ctrlCasDo.EnableNull.Used = true;
      ctrlCasDo.LineEnd = true;
      ctrlCasDo.Location = new Point(232, 10);
      ctrlCasDo.Name = "fastiidatetimeCasDo";
      ctrlCasDo.Range.MaxValue = new DateTime(2100, 1, 1, 0, 0, 0, 0);
      ctrlCasDo.Range.MinValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
      ctrlCasDo.Size = new Size(205, 47);
      ctrlCasDo.TabIndex = 4;
      ctrlCasDo.ValidationState = false;
      ctrlCasDo.Value = new DateTime(1989, 12, 31, 23, 0, 0, 0);
      // 
      // ctrlPouzeNezavislizadaci
      // 
      ctrlPouzeNezavislizadaci.Caption.Caption = "$tagralocalab1G154.HNEZALOZENYPLAN";
      ctrlPouzeNezavislizadaci.Caption.Used = true;
      ctrlPouzeNezavislizadaci.Enabled = false;
      ctrlPouzeNezavislizadaci.Location = new Point(10, 61);
      ctrlPouzeNezavislizadaci.Name = "fastiiboolPouzeNezavislizadaci";
      ctrlPouzeNezavislizadaci.Size = new Size(239, 58);
      ctrlPouzeNezavislizadaci.TabIndex = 2;
      ctrlPouzeNezavislizadaci.Text = "fastiiboolGenericaVals";
      ctrlPouzeNezavislizadaci.ValidationState = true;
      ctrlPouzeNezavislizadaci.Value = false;
      // 
      // ctrlJenSKomViDispozici
      // 
      ctrlJenSKomViDispozici.Caption.Caption = "$tagralocalab1G154.KOMVIDISPOZICI";
      ctrlJenSKomViDispozici.Caption.Used = true;
      ctrlJenSKomViDispozici.Location = new Point(253, 61);
      ctrlJenSKomViDispozici.Name = "fastiiboolJenSKomViDispozici";
      ctrlJenSKomViDispozici.Size = new Size(193, 58);
      ctrlJenSKomViDispozici.TabIndex = 1;
      ctrlJenSKomViDispozici.Text = "fastiiboolGenericaVals";
      ctrlJenSKomViDispozici.ValidationState = true;
      ctrlJenSKomViDispozici.Value = true;
      // 
      // ctrlAktivni
      // 
      ctrlAktivni.Caption.Caption = "$tagralocalab1G154.AKTIVNI";
      ctrlAktivni.Caption.Used = true;
      ctrlAktivni.Location = new Point(450, 61);
      ctrlAktivni.Name = "fastiiboolAktivni";
      ctrlAktivni.Size = new Size(232, 58);
      ctrlAktivni.TabIndex = 0;
      ctrlAktivni.Text = "fastiiboolGenericaVals";
      ctrlAktivni.ValidationState = true;
      ctrlAktivni.Value = true;
      // 
      // ctrlWithDostupnostVozu1
      // 
      ctrlWithDostupnostVozu1.Caption.Caption = "$tagralocalab1G154.WITHDOSTUPNOSTVOZU";
      ctrlWithDostupnostVozu1.Caption.Used = true;
      ctrlWithDostupnostVozu1.Location = new Point(686, 61);
      ctrlWithDostupnostVozu1.Name = "ctrlWithDostupnostVozu1";
      ctrlWithDostupnostVozu1.Size = new Size(181, 58);
      ctrlWithDostupnostVozu1.TabIndex = 5;
      ctrlWithDostupnostVozu1.Text = "fastiiboolGenericaVals";
      ctrlWithDostupnostVozu1.ValidationState = true;
      ctrlWithDostupnostVozu1.Value = false;
      // 
      // frmFastIIRidiciAktivni
      // 
      AutoScaleDimensions = new SizeF(9F, 20F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(1134, 1011);
      Controls.Add(fastIIDatagridRidici);
      Icon = ((Icon) (resources.GetObject("$this.Icon")));
      Margin = new Padding(4, 5, 4, 5);
      Name = "frmFastIIRidiciAktivni";
      StartPosition = FormStartPosition.CenterScreen;
      Text = "$tagralocalab1G154.TIT_AKTIVNI_RIDICI";
      fastIIDatagridRidici.Filter.ResumeLayout(false);
      fastIIDatagridRidici.Filter.PerformLayout();
      fastIIDatagridRidici.ResumeLayout(false);
      fastIIDatagridRidici.PerformLayout();
      ResumeLayout(false);
    }

    #endregion
  }
}
