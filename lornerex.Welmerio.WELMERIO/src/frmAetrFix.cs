/*
 * Shows a bbAETRFIX record in a modal dialog, where controls bound by property name let the user
 * edit it, and saves it on OK. The second constructor loads the record into the panel. The OK
 * handler copies the control values back into the same object and inserts it through a database
 * commander. OK needs the second constructor, because it uses _info and _aetrFix.
 */
#region Usings declarations

using lornerex.Libs.FastII;
using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace lornerex.Welmerio.WELMERIO
{
  public class frmAetrFix : System.Windows.Forms.Form
  {
    private lornerex.Libs.FastII.ctrlFastIIGroup ctrlFastIIGroup6;
    private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlFastIIDatetime9;
    private lornerex.Libs.FastII.ctrlFastIICombo cmbUserGMT;
    private lornerex.Libs.FastII.ctrlFastIIGroup ctrlFastIIGroup5;
    private lornerex.Libs.FastII.ctrlFastIICombo cmbUserGMT3;
    private lornerex.Libs.FastII.FastIIPanel ctrlFastIIPanel4;
    private lornerex.Libs.FastII.ctrlFastIIDatetime ctrlFastIIDatetime8;
    private lornerex.Libs.FastII.ctrlFastIICombo cmbUserGMT2;
    private lornerex.Libs.FastII.ctrlFastIIReference ctrlFastIIReference2;
    private IContainer components;
    private lornerex.Welmerio.Bussiness.bbDBAppInfo _info;
    private lornerex.Welmerio.Objects.bbAETRFIX _aetrFix;
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Button btOK;

    public frmAetrFix(lornerex.App.bbLng lng)
    {
      InitializeComponent();

      lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);
    }

    public frmAetrFix(lornerex.Welmerio.Bussiness.bbDBAppInfo info, lornerex.Welmerio.Objects.bbAETRFIX aetrfix)
    {
      InitializeComponent();

      lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);

      _info = info;
      _aetrFix = aetrfix;
      // Fills the panel's bound controls from the record so the dialog opens showing its current
      // values.
      ctrlFastIIPanel4.UpdateValues(aetrfix);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAetrFix));
      btOK = new System.Windows.Forms.Button();
      btCancel = new System.Windows.Forms.Button();
      ctrlFastIIDatetime9 = new lornerex.Libs.FastII.ctrlFastIIDatetime();
      ctrlFastIIDatetime8 = new lornerex.Libs.FastII.ctrlFastIIDatetime();
      ctrlFastIIReference2 = new lornerex.Libs.FastII.ctrlFastIIReference();
      ctrlFastIIGroup6 = new lornerex.Libs.FastII.ctrlFastIIGroup();
      cmbUserGMT = new lornerex.Libs.FastII.ctrlFastIICombo();
      cmbUserGMT2 = new lornerex.Libs.FastII.ctrlFastIICombo();
      ctrlFastIIPanel4 = new lornerex.Libs.FastII.FastIIPanel();
      ctrlFastIIGroup5 = new lornerex.Libs.FastII.ctrlFastIIGroup();
      cmbUserGMT3 = new lornerex.Libs.FastII.ctrlFastIICombo();
      ctrlFastIIPanel4.SuspendLayout();
      SuspendLayout();
      // 
      // btOK
      // 
      btOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      btOK.Location = new System.Drawing.Point(270, 273);
      btOK.Name = @"btOK";
      btOK.Size = new System.Drawing.Size(91, 23);
      btOK.TabIndex = 29;
      btOK.Text = @"OK";
      btOK.UseVisualStyleBackColor = true;
      btOK.Click += new System.EventHandler(btOK_Click);
      // 
      // btCancel
      // 
      btCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      btCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      btCancel.Location = new System.Drawing.Point(173, 273);
      btCancel.Name = @"btCancel";
      btCancel.Size = new System.Drawing.Size(91, 23);
      btCancel.TabIndex = 29;
      btCancel.Text = @"Cancel";
      btCancel.UseVisualStyleBackColor = true;
      btCancel.Click += new System.EventHandler(btCancel_Click);
      // 
      // ctrlFastIIReference2
      // 
      ctrlFastIIReference2.Caption.Caption = @"Bytes";
      ctrlFastIIReference2.DataConnection.FullTypeName = @"lornerex.Welmerio.Objects.bbAETRFIX";
      ctrlFastIIReference2.DataConnection.PropertyName = @"Bytes";
      ctrlFastIIReference2.DataConnection.RefCaptionPropertyName = @"BytesAsString";
      ctrlFastIIReference2.Key = (long)(0);
      ctrlFastIIReference2.LineEnd = true;
      ctrlFastIIReference2.Location = new System.Drawing.Point(2, 2);
      ctrlFastIIReference2.Name = @"ctrlFastIIReference2";
      ctrlFastIIReference2.ReadOnly = true;
      ctrlFastIIReference2.Size = new System.Drawing.Size(202, 36);
      ctrlFastIIReference2.TabIndex = 33;
      ctrlFastIIReference2.ValidationState = true;
      ctrlFastIIReference2.ValueLong = 0L;
      // 
      // ctrlFastIIDatetime9
      // 
      ctrlFastIIDatetime9.Caption.Caption = @"Judgment Date";
      ctrlFastIIDatetime9.DataConnection.FullTypeName = @"lornerex.Welmerio.Objects.bbAETRFIX";
      ctrlFastIIDatetime9.DataConnection.PropertyName = @"JUDGMENT";
      ctrlFastIIDatetime9.Location = new System.Drawing.Point(2, 42);
      ctrlFastIIDatetime9.Name = @"ctrlFastIIDatetime9";
      ctrlFastIIDatetime9.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
      ctrlFastIIDatetime9.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      ctrlFastIIDatetime9.Size = new System.Drawing.Size(125, 36);
      ctrlFastIIDatetime9.TabIndex = 31;
      ctrlFastIIDatetime9.Text = "ctrlFastIIDatetime9";
      ctrlFastIIDatetime9.ValidationState = true;
      ctrlFastIIDatetime9.Value = new System.DateTime(1899, 12, 31, 23, 0, 0, 0);
      // 
      // ctrlFastIIDatetime8
      // 
      ctrlFastIIDatetime8.Caption.Caption = @"Date";
      ctrlFastIIDatetime8.Caption.Used = true;
      ctrlFastIIDatetime8.DataConnection.FullTypeName = @"lornerex.Welmerio.Objects.bbAETRFIX";
      ctrlFastIIDatetime8.DataConnection.PropertyName = @"DATE";
      ctrlFastIIDatetime8.Location = new System.Drawing.Point(131, 42);
      ctrlFastIIDatetime8.Name = @"ctrlFastIIDatetime8";
      ctrlFastIIDatetime8.Range.MaxValue = new System.DateTime(2100, 1, 1, 0, 0, 0, 0);
      ctrlFastIIDatetime8.Range.MinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      ctrlFastIIDatetime8.Size = new System.Drawing.Size(125, 36);
      ctrlFastIIDatetime8.TabIndex = 32;
      ctrlFastIIDatetime8.Text = "ctrlFastIIDatetime8";
      ctrlFastIIDatetime8.ValidationState = true;
      ctrlFastIIDatetime8.Value = new System.DateTime(1899, 12, 31, 23, 0, 0, 0);
      // 
      // ctrlFastIIGroup6
      // 
      ctrlFastIIGroup6.AutoWidth = true;
      ctrlFastIIGroup6.Caption.Caption = @"Source";
      ctrlFastIIGroup6.Caption.Used = true;
      ctrlFastIIGroup6.Font = new System.Drawing.Font(@"Segoe UI", 9F);
      ctrlFastIIGroup6.LineEnd = true;
      ctrlFastIIGroup6.LineStart = true;
      ctrlFastIIGroup6.Location = new System.Drawing.Point(2, 82);
      ctrlFastIIGroup6.Name = @"ctrlFastIIGroup6";
      ctrlFastIIGroup6.Size = new System.Drawing.Size(350, 26);
      ctrlFastIIGroup6.TabIndex = 34;
      ctrlFastIIGroup6.Text = "ctrlFastIIGroup6";
      ctrlFastIIGroup6.ValidationState = true;
      // 
      // cmbUserGMT
      // 
      cmbUserGMT.AutoWidth = true;
      cmbUserGMT.Caption.Caption = @"Received Trasport Type";
      cmbUserGMT.Caption.Used = true;
      cmbUserGMT.DataConnection.FullTypeName = @"lornerex.Welmerio.Objects.bbAETRFIX";
      cmbUserGMT.DataConnection.PropertyName = @"TRASPORTINPUT";
      cmbUserGMT.Location = new System.Drawing.Point(2, 112);
      cmbUserGMT.Name = @"cmbUserGMT";
      cmbUserGMT.Size = new System.Drawing.Size(173, 35);
      cmbUserGMT.TabIndex = 35;
      cmbUserGMT.Text = "cmbUserGMT";
      cmbUserGMT.ValidationState = true;
      // 
      // cmbUserGMT2
      // 
      cmbUserGMT2.AutoWidth = true;
      cmbUserGMT2.Caption.Caption = @"Transmit Trasport Type";
      cmbUserGMT2.Caption.Used = true;
      cmbUserGMT2.DataConnection.FullTypeName = @"lornerex.Welmerio.Objects.bbAETRFIX";
      cmbUserGMT2.DataConnection.PropertyName = @"TRASPORTOUTPUT";
      cmbUserGMT2.Location = new System.Drawing.Point(179, 112);
      cmbUserGMT2.Name = @"cmbUserGMT2";
      cmbUserGMT2.Size = new System.Drawing.Size(173, 35);
      cmbUserGMT2.TabIndex = 36;
      cmbUserGMT2.Text = "cmbUserGMT2";
      cmbUserGMT2.ValidationState = true;
      // 
      // ctrlFastIIPanel4
      // 
      ctrlFastIIPanel4.Controls.Add(ctrlFastIIReference2);
      ctrlFastIIPanel4.Controls.Add(ctrlFastIIDatetime9);
      ctrlFastIIPanel4.Controls.Add(ctrlFastIIDatetime8);
      ctrlFastIIPanel4.Controls.Add(ctrlFastIIGroup6);
      ctrlFastIIPanel4.Controls.Add(cmbUserGMT);
      ctrlFastIIPanel4.Controls.Add(cmbUserGMT2);
      ctrlFastIIPanel4.Controls.Add(ctrlFastIIGroup5);
      ctrlFastIIPanel4.Controls.Add(cmbUserGMT3);
      ctrlFastIIPanel4.Dock = System.Windows.Forms.DockStyle.Top;
      ctrlFastIIPanel4.FastLayout = true;
      ctrlFastIIPanel4.Location = new System.Drawing.Point(10, 10);
      ctrlFastIIPanel4.Name = @"ctrlFastIIPanel4";
      ctrlFastIIPanel4.Size = new System.Drawing.Size(354, 218);
      ctrlFastIIPanel4.TabIndex = 37;
      ctrlFastIIPanel4.UpdateParentWindowClientHeight = false;
      // 
      // ctrlFastIIGroup5
      // 
      ctrlFastIIGroup5.AutoWidth = true;
      ctrlFastIIGroup5.Caption.Caption = @"Flow csed";
      ctrlFastIIGroup5.Caption.Used = true;
      ctrlFastIIGroup5.Font = new System.Drawing.Font(@"Segoe UI", 9F);
      ctrlFastIIGroup5.LineEnd = true;
      ctrlFastIIGroup5.LineStart = true;
      ctrlFastIIGroup5.Location = new System.Drawing.Point(2, 151);
      ctrlFastIIGroup5.Name = @"ctrlFastIIGroup5";
      ctrlFastIIGroup5.Size = new System.Drawing.Size(350, 26);
      ctrlFastIIGroup5.TabIndex = 37;
      ctrlFastIIGroup5.ValidationState = true;
      // 
      // cmbUserGMT3
      // 
      cmbUserGMT3.AutoWidth = true;
      cmbUserGMT3.DataConnection.FullTypeName = @"lornerex.Welmerio.Objects.bbAETRFIX";
      cmbUserGMT3.DataConnection.PropertyName = @"FLOWCASE";
      cmbUserGMT3.Location = new System.Drawing.Point(2, 181);
      cmbUserGMT3.Name = @"cmbUserGMT3";
      cmbUserGMT3.Size = new System.Drawing.Size(350, 35);
      cmbUserGMT3.TabIndex = 38;
      cmbUserGMT3.ValidationState = true;
      // 
      // frmAetrFix
      // 
      AcceptButton = btOK;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      BackColor = System.Drawing.SystemColors.Window;
      CancelButton = btCancel;
      ClientSize = new System.Drawing.Size(374, 309);
      Controls.Add(ctrlFastIIPanel4);
      Controls.Add(btCancel);
      Controls.Add(btOK);
      Font = new System.Drawing.Font(@"Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      Name = @"frmSendMessage";
      Padding = new System.Windows.Forms.Padding(10);
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      Text = @"Receive Message";
      ctrlFastIIPanel4.ResumeLayout(false);
      ctrlFastIIPanel4.PerformLayout();
      ResumeLayout(false);

    }
    public static lornerex.App.bbVersionText v00 = new lornerex.App.bbVersionText("2.6.4.0", "2018-06-25");

    private void btCancel_Click(object sender, System.EventArgs e)
    {
      DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    private void btOK_Click(object sender, System.EventArgs e)
    {
      // The edited values must be copied into _aetrFix before Insert, or the stored row would miss
      // the user's changes. If Insert throws, DialogResult is never set to OK.
      ctrlFastIIPanel4.SetValues(_aetrFix);
      using (lornerex.DBII.bbDBCommander con = _info.Database.CreateCommander())
      {
        _aetrFix.Insert(con);
      }
      DialogResult = System.Windows.Forms.DialogResult.OK;
    }
    /// <summary>
    /// The designer container is released only on an explicit Dispose, not during finalization.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }

}
