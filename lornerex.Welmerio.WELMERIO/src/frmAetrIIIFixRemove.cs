/*
 * Shows AetrFix records in a tree-list grid and deletes the one the user selects. The list
 * constructor keeps the database info and fills the grid from the given fixes. Remove passes the
 * selected fix's ID to DeleteFix, which deletes that record through a commander from the same
 * database, and then closes the dialog with OK. Cancel closes it without deleting anything.
 */
#region Usings declarations

using lornerex.Libs.FastII;
using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace lornerex.Welmerio.WELMERIO
{
  public class frmAetrIIIFixRemove : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Button btOK;
    private lornerex.Libs.FastII.FastIITreeList bb_fast_grid_tran1;
    private IContainer components;
    /// <summary>
    /// Set only by the list constructor and read by DeleteFix to reach the database.
    /// </summary>
    private lornerex.Welmerio.Bussiness.bbDBAppInfo _info;

    public frmAetrIIIFixRemove(lornerex.App.bbLng lng)
    {
      InitializeComponent();

      lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);
    }

    /// <summary>
    /// Stores info before InitializeComponent runs, so the grid can be filled from msgs straight
    /// after the controls exist.
    /// </summary>
    public frmAetrIIIFixRemove(lornerex.Welmerio.Bussiness.bbDBAppInfo info, System.Collections.Generic.List<lornerex.Welmerio.AetrIII.Core.AetrFix> msgs)
    {
      _info = info;
      InitializeComponent();

      lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);

      // Loads the list first; PrepareRows then builds the displayed rows from it.
      bb_fast_grid_tran1.FromObjects(msgs);
      bb_fast_grid_tran1.PrepareRows();
    }

    private void InitializeComponent()
    {
      var ctrlFastTreeListHeaderColumn1 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      var ctrlFastTreeListHeaderColumn3 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      var ctrlFastTreeListHeaderColumn2 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      var ctrlFastTreeListHeaderColumn4 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      var ctrlFastTreeListHeaderColumn5 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      var ctrlFastTreeListHeaderColumn6 = new lornerex.Libs.FastII.FastTreeListHeaderColumn();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAetrIIIFixRemove));
      btOK = new System.Windows.Forms.Button();
      btCancel = new System.Windows.Forms.Button();
      bb_fast_grid_tran1 = new lornerex.Libs.FastII.FastIITreeList();
      SuspendLayout();
      // 
      // btOK
      // 
      btOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      btOK.Location = new System.Drawing.Point(706, 259);
      btOK.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      btOK.Name = @"btOK";
      btOK.Size = new System.Drawing.Size(121, 23);
      btOK.TabIndex = 2;
      btOK.Text = @"Remove";
      btOK.UseVisualStyleBackColor = true;
      btOK.Click += new System.EventHandler(btOK_Click);
      // 
      // btCancel
      // 
      btCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      btCancel.Location = new System.Drawing.Point(579, 259);
      btCancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      btCancel.Name = @"btCancel";
      btCancel.Size = new System.Drawing.Size(121, 23);
      btCancel.TabIndex = 2;
      btCancel.Text = @"Cancel";
      btCancel.UseVisualStyleBackColor = true;
      btCancel.Click += new System.EventHandler(btCancel_Click);
      // 
      // bb_fast_grid_tran1
      // 
      bb_fast_grid_tran1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      bb_fast_grid_tran1.BackColor = System.Drawing.SystemColors.InactiveBorder;
      ctrlFastTreeListHeaderColumn1.Caption.Caption = @"Judgment Date";
      ctrlFastTreeListHeaderColumn1.Caption.Used = true;
      ctrlFastTreeListHeaderColumn1.DataConnection.FullTypeName = @"lornerex.Welmerio.AetrIII.Core.AetrFix";
      ctrlFastTreeListHeaderColumn1.DataConnection.PropertyName = @"JUDGMENT";
      ctrlFastTreeListHeaderColumn1.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ctrlFastTreeListHeaderColumn1.DateTimeToLocalTime = true;
      ctrlFastTreeListHeaderColumn1.Format.Format = @"#,##0;-#,##0;0";
      ctrlFastTreeListHeaderColumn1.Format.Used = true;
      ctrlFastTreeListHeaderColumn1.MeasureValue.MeasureValue = "1";
      ctrlFastTreeListHeaderColumn1.MeasureValue.Used = true;
      ctrlFastTreeListHeaderColumn3.Caption.Caption = @"Date";
      ctrlFastTreeListHeaderColumn3.Caption.Used = true;
      ctrlFastTreeListHeaderColumn3.DataConnection.FullTypeName = @"lornerex.Welmerio.AetrIII.Core.AetrFix";
      ctrlFastTreeListHeaderColumn3.DataConnection.PropertyName = @"DATE";
      ctrlFastTreeListHeaderColumn3.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ctrlFastTreeListHeaderColumn3.DateTimeToLocalTime = true;
      ctrlFastTreeListHeaderColumn3.Format.Format = @"#,##0;-#,##0;0";
      ctrlFastTreeListHeaderColumn3.Format.Used = true;
      ctrlFastTreeListHeaderColumn3.MeasureValue.MeasureValue = "1";
      ctrlFastTreeListHeaderColumn3.MeasureValue.Used = true;
      ctrlFastTreeListHeaderColumn2.Caption.Caption = @"Received Transport";
      ctrlFastTreeListHeaderColumn2.Caption.Used = true;
      ctrlFastTreeListHeaderColumn2.DataConnection.FullTypeName = @"lornerex.Welmerio.AetrIII.Core.AetrFix";
      ctrlFastTreeListHeaderColumn2.DataConnection.PropertyName = @"TransportInput";
      ctrlFastTreeListHeaderColumn2.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ctrlFastTreeListHeaderColumn2.MeasureValue.MeasureValue = "80";
      ctrlFastTreeListHeaderColumn2.MeasureValue.Used = true;
      ctrlFastTreeListHeaderColumn4.Caption.Caption = @"Transmit Transport";
      ctrlFastTreeListHeaderColumn4.Caption.Used = true;
      ctrlFastTreeListHeaderColumn4.DataConnection.FullTypeName = @"lornerex.Welmerio.AetrIII.Core.AetrFix";
      ctrlFastTreeListHeaderColumn4.DataConnection.PropertyName = @"TransportOutput";
      ctrlFastTreeListHeaderColumn4.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ctrlFastTreeListHeaderColumn4.MeasureValue.MeasureValue = "80";
      ctrlFastTreeListHeaderColumn4.MeasureValue.Used = true;
      ctrlFastTreeListHeaderColumn5.Caption.Caption = @"Flow csed";
      ctrlFastTreeListHeaderColumn5.Caption.Used = true;
      ctrlFastTreeListHeaderColumn5.DataConnection.FullTypeName = @"lornerex.Welmerio.AetrIII.Core.AetrFix";
      ctrlFastTreeListHeaderColumn5.DataConnection.PropertyName = @"Source";
      ctrlFastTreeListHeaderColumn5.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ctrlFastTreeListHeaderColumn5.MeasureValue.MeasureValue = "80";
      ctrlFastTreeListHeaderColumn5.MeasureValue.Used = true;
      ctrlFastTreeListHeaderColumn6.Autosize = true;
      ctrlFastTreeListHeaderColumn6.Caption.Caption = @"User";
      ctrlFastTreeListHeaderColumn6.Caption.Used = true;
      ctrlFastTreeListHeaderColumn6.DataConnection.FullTypeName = @"lornerex.Welmerio.AetrIII.Core.AetrFix";
      ctrlFastTreeListHeaderColumn6.DataConnection.PropertyName = @"DateTimeUserString";
      ctrlFastTreeListHeaderColumn6.DateTimeNull = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      ctrlFastTreeListHeaderColumn6.MeasureValue.MeasureValue = "100";
      ctrlFastTreeListHeaderColumn6.MeasureValue.Used = true;
      bb_fast_grid_tran1.Columns = new lornerex.Libs.FastII.FastTreeListHeaderColumn[] {             ctrlFastTreeListHeaderColumn1,             ctrlFastTreeListHeaderColumn3,             ctrlFastTreeListHeaderColumn2,             ctrlFastTreeListHeaderColumn4,             ctrlFastTreeListHeaderColumn5,             ctrlFastTreeListHeaderColumn6};
      bb_fast_grid_tran1.DoubleClickedRow = false;
      bb_fast_grid_tran1.Location = new System.Drawing.Point(12, 12);
      bb_fast_grid_tran1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      bb_fast_grid_tran1.Name = @"bb_fast_grid_tran1";
      bb_fast_grid_tran1.RowHeight = 16;
      bb_fast_grid_tran1.SelectedIndex = 0;
      bb_fast_grid_tran1.Size = new System.Drawing.Size(815, 241);
      bb_fast_grid_tran1.TabIndex = 4;
      bb_fast_grid_tran1.UseFilter = false;
      // 
      // frmSrvAetrIIIMsgList
      // 
      AcceptButton = btOK;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(839, 295);
      Controls.Add(bb_fast_grid_tran1);
      Controls.Add(btCancel);
      Controls.Add(btOK);
      Font = new System.Drawing.Font(@"Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
      Name = @"frmSrvAetrIIIMsgList";
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      Text = @"Remove Fix";
      ResumeLayout(false);

    }
    /// <summary>
    /// The commander is created from _info's database and disposed as soon as Delete returns.
    /// </summary>
    private void DeleteFix(long id)
    {
      // A bare object with only the key set, so the delete is keyed on ID alone.
      var obj = new lornerex.Welmerio.Objects.bbAETRFIX();
      obj.ID_AETRFIX = id;
      using (lornerex.DBII.bbDBCommander con = _info.Database.CreateCommander())
      {
        obj.Delete(con, true);
      }
    }

    private void btOK_Click(object sender, System.EventArgs e)
    {
      // With no selection, or a row not holding an AetrFix, the click does nothing and the dialog
      // stays open.
      if (bb_fast_grid_tran1.SelectedRow != null && (bb_fast_grid_tran1.SelectedRow.DataObject is lornerex.Welmerio.AetrIII.Core.AetrFix))
      {
        DeleteFix((bb_fast_grid_tran1.SelectedRow.DataObject as lornerex.Welmerio.AetrIII.Core.AetrFix).ID);

        // Closes the dialog only after DeleteFix returns.
        DialogResult = System.Windows.Forms.DialogResult.OK;
      }
    }

    private void btCancel_Click(object sender, System.EventArgs e)
    {
      // On a modal form, setting DialogResult closes it and hands Cancel back to the caller.
      DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
