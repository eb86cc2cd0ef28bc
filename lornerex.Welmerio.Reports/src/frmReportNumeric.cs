/*
 * A modal dialog for entering one number. A constructor seeds the spinner with an old value and
 * step, chooses the decimal places and caption from a report code, and opens the window next to
 * the mouse pointer. The user confirms with the OK button, or with Enter while the spinner has
 * focus. Confirming copies the value into TIMESPAN and sets DialogResult to OK. Escape and Cancel
 * close the dialog without touching TIMESPAN, so callers should read it only after an OK result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using lornerex.App;

namespace lornerex.Welmerio.Reports;

public class frmReportNumeric : Form
{
  /// <summary>
  /// Written only by btnOk_Click; until then it keeps its default of 0.0.
  /// </summary>
  public double TIMESPAN;
  IContainer components = null;
  NumericUpDown numNumeric;
  Button btnOk;
  Button btnCancel;

  #region A. Konstruktory
  public frmReportNumeric(bbLng lng)
  {
    InitializeComponent();
    bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
  }

  public frmReportNumeric(Double oldvalue, double increment, string kod)
  {
    InitializeComponent();
    try
    {
      // Either conversion can throw, and so can the Value setter for a number outside the
      // Minimum/Maximum set in InitializeComponent. The empty catch then keeps the designer
      // values. Because the assignments run in order, a failing Value also skips Increment:
      // oldvalue -1 leaves both Value and Increment at their designer defaults.
      numNumeric.Value = Convert.ToDecimal(oldvalue);
      numNumeric.Increment = Convert.ToDecimal(increment);
    }
    catch { }

    // These are independent ifs, and a later match overwrites Text. A code matching none of them
    // keeps the designer's single decimal place and the title from the resources.
    if (kod == Report.NS.TimeSpan())
    {
      numNumeric.DecimalPlaces = 0;
    }
    if (kod == Report.NS.Celkem())
    {
      numNumeric.DecimalPlaces = 2;
      this.Text = (string)REPLNG.numericcaptioncastka;
    }

    if (kod == Report.NS.KontrolaRidici())
    {
      numNumeric.DecimalPlaces = 1;
      this.Text = (string)REPLNG.numericcaptiontime;
    }

    int x, y;
    // The 50-pixel offset places the pointer inside the dialog. Only the left and top edges are
    // clamped: a pointer at (30, 200) puts the dialog at (0, 150).
    x = MousePosition.X - 50;
    y = MousePosition.Y - 50;
    if (x < 0) x = 0;
    if (y < 0) y = 0;
    SetDesktopLocation(x, y);
  }

  public frmReportNumeric(Double oldvalue, double increment, string kod, string Caption)
  {
    InitializeComponent();
    try
    {
      numNumeric.Value = Convert.ToDecimal(oldvalue);
      numNumeric.Increment = Convert.ToDecimal(increment);
    }
    catch { }

    // Caption is set before the code checks, so the Celkem and KontrolaRidici codes replace it
    // with their own title.
    this.Text = Caption;
    if (kod == Report.NS.TimeSpan())
    {
      numNumeric.DecimalPlaces = 0;
    }
    if (kod == Report.NS.Celkem())
    {
      numNumeric.DecimalPlaces = 2;
      this.Text = (string)REPLNG.numericcaptioncastka;
    }

    if (kod == Report.NS.KontrolaRidici())
    {
      numNumeric.DecimalPlaces = 1;
      this.Text = (string)REPLNG.numericcaptiontime;
    }

    int x, y;
    x = MousePosition.X - 50;
    y = MousePosition.Y - 50;
    if (x < 0) x = 0;
    if (y < 0) y = 0;
    SetDesktopLocation(x, y);
  }
  #endregion

  #region B. Udalosti
  private void FormKeyUp(object sender, KeyEventArgs e)
  {
    if (e.KeyCode == System.Windows.Forms.Keys.Escape)
      Close();
  }

  /// <summary>
  /// A box the user has emptied yields 0 instead of Value. Setting DialogResult is what ends
  /// ShowDialog.
  /// </summary>
  private void btnOk_Click()
  {
    if (numNumeric.Text != string.Empty)
      TIMESPAN = Convert.ToDouble(numNumeric.Value);
    else TIMESPAN = 0;
    DialogResult = System.Windows.Forms.DialogResult.OK;
  }

  private void numNumeric_KeyDown(object sender, KeyEventArgs e)
  {
    if (e.KeyCode == System.Windows.Forms.Keys.Enter)
      this.btnOk_Click();
  }

  private void btnOk_Click(object sender, EventArgs e)
  {
    this.btnOk_Click();
  }

  private void btnCancel_Click(object sender, EventArgs e)
  {
    Close();
  }
  #endregion

  #region D. Handlers
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }
  #endregion

  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportNumeric));
    this.numNumeric = new System.Windows.Forms.NumericUpDown();
    this.btnOk = new System.Windows.Forms.Button();
    this.btnCancel = new System.Windows.Forms.Button();
    ((System.ComponentModel.ISupportInitialize)(this.numNumeric)).BeginInit();
    this.SuspendLayout();
    // 
    // numNumeric
    // 
    this.numNumeric.DecimalPlaces = 1;
    resources.ApplyResources(this.numNumeric, "numNumeric");
    this.numNumeric.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
    this.numNumeric.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
    this.numNumeric.Name = "numNumeric";
    this.numNumeric.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numNumeric_KeyDown);
    // 
    // btnOk
    // 
    resources.ApplyResources(this.btnOk, "btnOk");
    this.btnOk.Name = "btnOk";
    this.btnOk.UseVisualStyleBackColor = true;
    this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
    // 
    // btnCancel
    // 
    this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    resources.ApplyResources(this.btnCancel, "btnCancel");
    this.btnCancel.Name = "btnCancel";
    this.btnCancel.UseVisualStyleBackColor = true;
    this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
    // 
    // frmReportNumeric
    // 
    this.AcceptButton = this.btnOk;
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CancelButton = this.btnCancel;
    this.ControlBox = false;
    this.Controls.Add(this.btnCancel);
    this.Controls.Add(this.btnOk);
    this.Controls.Add(this.numNumeric);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
    this.KeyPreview = true;
    this.Name = "frmReportNumeric";
    this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKeyUp);
    ((System.ComponentModel.ISupportInitialize)(this.numNumeric)).EndInit();
    this.ResumeLayout(false);

  }
}
