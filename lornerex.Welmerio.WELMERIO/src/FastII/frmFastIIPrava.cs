/*
 * Shows the access rights from the database in a read-only, single-column grid for picking. The
 * grid raises OnLoadData, which LoadRights handles by loading bbPRAVA records through a commander
 * from info. Callers then read the picked rows from SelectedObjects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.WELMERIO.FastII;

/// <summary>
/// Read-only list of access rights; callers read the chosen ones through SelectedObjects.
/// </summary>
public class frmFastIIPrava : Form
{
    public bbDBAppInfo info;

    private IContainer components;

    private FastIIDatagrid fastIIForm;

    /// <summary>
    /// Reads the grid's selection on each access.
    /// </summary>
    public List<bbPRAVA> SelectedObjects => fastIIForm.GetSelectedObjects<bbPRAVA>();

    public frmFastIIPrava(bbLng lng)
    {
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
    }

    public frmFastIIPrava(bbDBAppInfo info)
    {
        // Set before InitializeComponent wires LoadRights, which reads info.
        this.info = info;
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
        fastIIForm.StartMode = FastIIDatagrid.FormStartMode.Look;
        fastIIForm.State = FastIIDatagrid.FormWinState.Look;
        // Called after StartMode and State are set, so the grid starts in look mode.
        fastIIForm.Initialize();
    }

    /// <summary>
    /// OnLoadData handler; each load opens its own commander, disposed when the method returns.
    /// </summary>
    private void LoadRights(out object[] data)
    {
        using bbDBCommander commander = info.Database.CreateCommander();
        // The loaded array goes to the grid as it is, and the grid is set to the LoadFull data
        // mode.
        data = bbPRAVA.Load(commander);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The only column shows each right's NAZEV property. ReadOnly and the hidden edit panel keep
    /// the grid to browsing.
    /// </summary>
    private void InitializeComponent()
    {
        FastTreeListHeaderColumn fastTreeListHeaderColumn = new FastTreeListHeaderColumn();
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmFastIIPrava));
        fastIIForm = new FastIIDatagrid();
        fastIIForm.SuspendLayout();
        base.SuspendLayout();
        fastIIForm.BackColor = SystemColors.Window;
        fastIIForm.DataMode = FastIIDatagrid.FormDataMode.LoadFull;
        fastIIForm.Dock = DockStyle.Fill;
        fastIIForm.DynamicSearch = true;
        fastIIForm.EditPanel.AutoScroll = true;
        fastIIForm.EditPanel.Dock = DockStyle.Right;
        fastIIForm.EditPanel.FastLayout = false;
        fastIIForm.EditPanel.Location = new Point(12, 171);
        fastIIForm.EditPanel.Name = "editPanel";
        fastIIForm.EditPanel.Size = new Size(368, 337);
        fastIIForm.EditPanel.TabIndex = 6;
        fastIIForm.EditPanel.UpdateParentWindowClientHeight = false;
        fastIIForm.EditPanel.Visible = false;
        fastIIForm.Filter.Dock = DockStyle.Top;
        fastIIForm.Filter.FastLayout = true;
        fastIIForm.Filter.Location = new Point(12, 140);
        fastIIForm.Filter.Name = "filterPanel";
        fastIIForm.Filter.Padding = new Padding(4);
        fastIIForm.Filter.Size = new Size(368, 23);
        fastIIForm.Filter.TabIndex = 2;
        fastIIForm.Filter.UpdateParentWindowClientHeight = false;
        fastIIForm.Location = new Point(0, 0);
        fastIIForm.Margin = new Padding(3, 4, 3, 4);
        fastIIForm.Name = "fastIIForm";
        fastIIForm.Padding = new Padding(12, 10, 12, 10);
        fastIIForm.PreviewPanel.BackColor = SystemColors.Window;
        fastIIForm.PreviewPanel.Dock = DockStyle.Bottom;
        fastIIForm.PreviewPanel.FastLayout = false;
        fastIIForm.PreviewPanel.Location = new Point(12, 508);
        fastIIForm.PreviewPanel.Name = "previewPanel";
        fastIIForm.PreviewPanel.Size = new Size(368, 0);
        fastIIForm.PreviewPanel.TabIndex = 5;
        fastIIForm.PreviewPanel.UpdateParentWindowClientHeight = false;
        fastIIForm.PrimaryFilterPropertyName = "";
        fastIIForm.ReadOnly = true;
        fastIIForm.ReadOnlyEnableDetails = false;
        fastIIForm.Size = new Size(392, 516);
        fastIIForm.StartMode = FastIIDatagrid.FormStartMode.Look;
        fastIIForm.State = FastIIDatagrid.FormWinState.Look;
        fastIIForm.TabIndex = 0;
        fastIIForm.Tools.Location = new Point(12, 12);
        fastIIForm.Tools.Name = "toolsPanel";
        fastIIForm.Tools.Size = new Size(368, 23);
        fastIIForm.Tools.TabIndex = 0;
        fastIIForm.Tree.BackColor = SystemColors.InactiveBorder;
        fastTreeListHeaderColumn.Autosize = true;
        fastTreeListHeaderColumn.DataConnection.FullTypeName = "lornerex.Welmerio.Objects.bbPRAVA";
        fastTreeListHeaderColumn.DataConnection.PropertyName = "NAZEV";
        fastTreeListHeaderColumn.DateTimeNull = new DateTime(1990, 1, 1, 0, 0, 0, 0);
        fastIIForm.Tree.Columns = new FastTreeListHeaderColumn[1] { fastTreeListHeaderColumn };
        fastIIForm.Tree.Dock = DockStyle.Fill;
        fastIIForm.Tree.DoubleClickedRow = false;
        fastIIForm.Tree.Location = new Point(12, 163);
        fastIIForm.Tree.Name = "tree";
        fastIIForm.Tree.RowHeight = 16;
        fastIIForm.Tree.SelectedIndex = 0;
        fastIIForm.Tree.Size = new Size(368, 345);
        fastIIForm.Tree.TabIndex = 8;
        fastIIForm.Tree.UseFilter = true;
        fastIIForm.OnLoadData += LoadRights;
        base.AutoScaleDimensions = new SizeF(8f, 16f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(392, 516);
        base.Controls.Add(fastIIForm);
        base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        base.Margin = new Padding(3, 4, 3, 4);
        base.Name = "frmFastIIPrava";
        base.StartPosition = FormStartPosition.CenterParent;
        Text = "Práva";
        fastIIForm.ResumeLayout(performLayout: false);
        fastIIForm.PerformLayout();
        ResumeLayout(performLayout: false);
    }
}
