/*
 * Shows every code of one group as a checked list and hands the user's choice back as ';'-joined
 * strings. The group constructor builds the codes from the group prefix, sizes the column and form
 * to the widest item text, and ticks the codes STK reports as checked in the incoming list. Select
 * sets ACTUALLIST to the ticked codes and CHECKLIST to those codes merged with the incoming ones
 * that survive the group filter. btnDefault also returns OK but leaves CHECKLIST as it came in.
 * Callers read both public fields after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using lornerex.App;
using lornerex.Welmerio.Core;


namespace lornerex.Welmerio.Reports;

/// <summary>
/// Checked list of column codes for one group. On OK, ACTUALLIST holds the codes ticked here and
/// CHECKLIST the merged list. Both are joined with ';'.
/// </summary>
public class frmSTK : Form
{
  private IContainer components = null;
  private ColumnHeader chUNCHK;
  private List<string> list = new();
  private Button btnSelect;
  private Button btnDefault;
  private ListView listView_STK;
  /// <summary>
  /// Both fields stay empty until btnSelect or btnDefault sets them, so closing the form any other
  /// way returns empty strings.
  /// </summary>
  public string CHECKLIST = string.Empty;
  public string ACTUALLIST = string.Empty;
  private string GroupID = string.Empty;
  /// <summary>
  /// The incoming ';'-joined list is kept unchanged so either button handler can rebuild the
  /// results from it.
  /// </summary>
  private string CheckedList = string.Empty;

  #region A. Konstruktory
  public frmSTK(bbLng lng)
  {
    InitializeComponent();

    bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
  }

  public frmSTK(string group, string checkedlist)
  {
    InitializeComponent();
    GroupID = group;
    CheckedList = checkedlist;

    this.STKStringRound(group, checkedlist);
  }
  #endregion

  #region B. Zaplneni
  private void STKStringRound(string GroupID, string CHECKLIST)
  {
    this.listView_STK.Items.Clear();
    // An unknown group gives no items, a measured width of 0, a 5 px column and a 60 px form.
    list = this.SetSTKGROUPS(GroupID);

    // Column width is the widest item text plus 5 px, and the form width is that text width plus
    // 60. For example, a widest text of 200 px gives a 205 px column and a 260 px form.
    int kw = this.GetColumnWidths(list);
    this.chUNCHK.Width = kw + 5;
    Width = kw + 60;

    //A. UpDate ListView  
    this.listView_STK.BeginUpdate();
    // Items are ticked by exact, case-sensitive match against the codes STK reports as checked for
    // this group.
    List<string> liChecked = STK.GetChecked(GroupID, CHECKLIST);
    // The finally keeps EndUpdate paired with BeginUpdate when a lookup inside the loop throws.
    try
    {
      this.chUNCHK.Text = (string)REPLNG.chSTKTotal + STK.GetTitle(GroupID);
      foreach (string kod in list)
      {
        ListViewItem listItem = new ListViewItem(STK.GetTextOld(kod));
        // Name carries the code, which GetCheckedSTK reads back. The item text is only for
        // display.
        listItem.Name = kod;
        listItem.Checked = this.Checked(kod, liChecked);
        this.listView_STK.Items.Add(listItem);
      }
    }
    finally { this.listView_STK.EndUpdate(); }
  }

  private int GetColumnWidths(List<string> liKody)
  {
    int maxWidth = 0;
    // Measuring with the list view's own font makes the width match the text as the list draws it.
    System.Drawing.Graphics g = this.listView_STK.CreateGraphics();
    System.Drawing.Font font = this.listView_STK.Font;
    foreach (string kod in liKody)
    {
      int width = (int)g.MeasureString(STK.GetTextOld(kod), font).Width;
      if (width > maxWidth) maxWidth = width;
    }
    return maxWidth;
  }

  /// <summary>
  /// Codes are the group prefix plus a two-digit index starting at 01. Counts per group: TIMESPAN
  /// 40, Summary 4, Err 15, Mass 52, DrivCET 16, Car 21, Cars 56, CarCET 2, DrCET 2,
  /// OrgUnitsCalendar 5. An unknown group gives an empty list.
  /// </summary>
  private List<string> SetSTKGROUPS(string INSING)
  {
    if (INSING == Report.NS.TIMESPAN())
    {
      List<string> liTS = new();
      // The loop yields the prefix followed by 01 through 40. Every other branch follows the same
      // pattern with its own upper bound.
      for (int i = 1; i < 41; i++)
      {
        liTS.Add(Report.NS.TIMESPAN() + i.ToString("00"));
      }
      return liTS;
    }
    else if (INSING == Report.NS.Summary())
    {
      List<string> liCT = new();
      for (int i = 1; i < 5; i++)
      {
        liCT.Add(Report.NS.Summary() + i.ToString("00"));
      };
      return liCT;
    }
    else if (INSING == Report.NS.Err())
    {
      List<string> liErr = new();
      for (int i = 1; i < 16; i++)
      {
        liErr.Add(Report.NS.Err() + i.ToString("00"));
      }
      return liErr;
    }
    else if (INSING == Report.NS.Mass())
    {
      List<string> liMass = new();
      for (int i = 1; i < 53; i++)
      {
        liMass.Add(Report.NS.Mass() + i.ToString("00"));
      }
      return liMass;
    }
    else if (INSING == Report.NS.DrivCET())
    {
      List<string> liDriv = new();
      for (int i = 1; i < 17; i++)
      {
        liDriv.Add(Report.NS.DrivCET() + i.ToString("00"));
      }
      return liDriv;
    }
    else if (INSING == Report.NS.Car())
    {
      List<string> liCar = new();
      for (int i = 1; i < 22; i++)
      {
        liCar.Add(Report.NS.Car() + i.ToString("00"));
      }
      return liCar;
    }
    else if (INSING == Report.NS.Cars())
    {
      List<string> liCars = new();
      for (int i = 1; i < 57; i++)
      {
        liCars.Add(Report.NS.Cars() + i.ToString("00"));
      }
      return liCars;
    }
    else if (INSING == Report.NS.CarCET())
    {
      List<string> liCarCET = new();
      for (int i = 1; i < 3; i++)
      {
        liCarCET.Add(Report.NS.CarCET() + i.ToString("00"));
      }
      return liCarCET;
    }
    else if (INSING == Report.NS.DrCET())
    {
      List<string> liDrCET = new();
      for (int i = 1; i < 3; i++)
      {
        liDrCET.Add(Report.NS.DrCET() + i.ToString("00"));
      }
      return liDrCET;
    }
    else if (INSING == Report.NS.OrgUnitsCalendar())
    {
      List<string> liOUCalendarDays = new();
      for (int i = 1; i < 6; i++)
      {
        liOUCalendarDays.Add(Report.NS.OrgUnitsCalendar() + i.ToString("00"));
      }
      return liOUCalendarDays;
    }
    else return new List<string>();
  }

  /// <summary>
  /// Linear, exact and case-sensitive comparison against each checked code.
  /// </summary>
  private bool Checked(string kod, List<string> liChecked)
  {
    foreach (string item in liChecked)
    {
      if (item == kod) return true;
    }
    return false;
  }

  /// <summary>
  /// Splits on ';' and skips empty pieces. A piece is dropped only when its first character, as a
  /// one-character string, equals INSING. For example, "A01;;B02" with INSING "A" gives [B02].
  /// </summary>
  private List<string> TransformString(string INSING, string testString)
  {
    string tmpKOD = string.Empty;
    List<string> Transformed = new();

    foreach (char a in testString)
    {
      if (a == ';')
      {
        tmpKOD.Trim();
        // The empty test must come first because Remove(1) on an empty string throws. Remove(1)
        // keeps only the first character.
        if (tmpKOD != string.Empty && tmpKOD.Remove(1) != INSING)
          Transformed.Add(tmpKOD);
        tmpKOD = string.Empty;
      }
      else
      {
        tmpKOD += a;
      }
    }
    // The last piece has no trailing ';', so it is handled after the loop.
    tmpKOD.Trim();
    if (tmpKOD != string.Empty && tmpKOD.Remove(1) != INSING)
      Transformed.Add(tmpKOD);

    return Transformed;
  }

  /// <summary>
  /// Joins with ';' and no trailing separator. An empty list gives an empty string.
  /// </summary>
  private string TransformGroup(List<string> liGroup)
  {
    string STR = string.Empty;
    foreach (string item in liGroup)
    {
      if (STR != string.Empty)
        STR += ";";
      STR += item;
    }
    return STR;
  }
  #endregion

  #region C. Ovladani
  private void btnSelect_Click(object sender, EventArgs e)
  {
    // TransformSTK runs before DialogResult is set so the fields are ready when ShowDialog
    // returns.
    this.TransformSTK();
    this.DialogResult = System.Windows.Forms.DialogResult.OK;
  }

  /// <summary>
  /// The merged list is the codes ticked now plus the filtered incoming codes, sorted as a whole.
  /// </summary>
  private void TransformSTK()
  {
    // For example, GroupID "A", CheckedList "A01;B02" and A03 ticked give origSTK [B02] and tmpSTK
    // [A03, B02], so ACTUALLIST is "A03" and CHECKLIST is "A03;B02". A GroupID longer than one
    // character never equals a first character, so nothing is filtered out.
    List<string> origSTK = TransformString(GroupID, CheckedList);
    List<string> gridSTK = this.GetCheckedSTK();
    List<string> tmpSTK = new List<string>();

    foreach (string kod in gridSTK)
      tmpSTK.Add(kod);
    foreach (string kod in origSTK)
      tmpSTK.Add(kod);
    tmpSTK.Sort();

    ACTUALLIST = this.TransformGroup(gridSTK);
    CHECKLIST = this.TransformGroup(tmpSTK);
  }

  private List<string> GetCheckedSTK()
  {
    List<string> checkedItems = new();
    foreach (ListViewItem item in this.listView_STK.Items)
    {
      if (item.Checked == true)
        checkedItems.Add(item.Name);
    }
    return checkedItems;
  }
  #endregion

  #region E. Udalosti
  /// <summary>
  /// This button also returns OK. CHECKLIST keeps the incoming list unchanged, and ACTUALLIST is
  /// rebuilt from it for this group only.
  /// </summary>
  private void btnDefault_Click(object sender, EventArgs e)
  {
    // btnDefault is the form's CancelButton, so pressing Escape also runs this handler and returns
    // OK.
    this.CHECKLIST = CheckedList;
    this.ACTUALLIST = STK.GetString(STK.GetChecked(GroupID, CheckedList));
    this.DialogResult = System.Windows.Forms.DialogResult.OK;
  }

  #endregion

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// The sample "STK_01" item is removed by Items.Clear when the group constructor fills the list.
  /// The bbLng constructor keeps it.
  /// </summary>
  private void InitializeComponent()
  {
    ListViewItem listViewItem15 = new ListViewItem(new string[] {
            "STK_01"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSTK));
    this.listView_STK = new System.Windows.Forms.ListView();
    this.chUNCHK = new System.Windows.Forms.ColumnHeader();
    this.btnSelect = new System.Windows.Forms.Button();
    this.btnDefault = new System.Windows.Forms.Button();
    this.SuspendLayout();
    // 
    // listView_STK
    // 
    this.listView_STK.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
    this.listView_STK.CheckBoxes = true;
    this.listView_STK.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chUNCHK});
    this.listView_STK.GridLines = true;
    this.listView_STK.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
    listViewItem15.StateImageIndex = 0;
    this.listView_STK.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem15});
    this.listView_STK.Location = new System.Drawing.Point(13, 13);
    this.listView_STK.MaximumSize = new System.Drawing.Size(2000, 500);
    this.listView_STK.Name = "listView_STK";
    this.listView_STK.ShowGroups = false;
    this.listView_STK.Size = new System.Drawing.Size(285, 240);
    this.listView_STK.TabIndex = 2;
    this.listView_STK.UseCompatibleStateImageBehavior = false;
    this.listView_STK.View = System.Windows.Forms.View.Details;
    // 
    // chUNCHK
    // 
    this.chUNCHK.Text = "text";
    this.chUNCHK.Width = 275;
    // 
    // btnSelect
    // 
    this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    this.btnSelect.Location = new System.Drawing.Point(223, 271);
    this.btnSelect.Name = "btnOk";
    this.btnSelect.Size = new System.Drawing.Size(75, 23);
    this.btnSelect.TabIndex = 3;
    this.btnSelect.Text = Report.NS.Select();
    this.btnSelect.UseVisualStyleBackColor = true;
    this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
    // 
    // btnDefault
    // 
    this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    this.btnDefault.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.btnDefault.Location = new System.Drawing.Point(142, 271);
    this.btnDefault.Name = "btnCancel";
    this.btnDefault.Size = new System.Drawing.Size(75, 23);
    this.btnDefault.TabIndex = 4;
    this.btnDefault.Text = Report.NS.Cancel();
    this.btnDefault.UseVisualStyleBackColor = true;
    this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
    // 
    // frmSTK
    // 
    this.AcceptButton = this.btnSelect;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CancelButton = this.btnDefault;
    this.ClientSize = new System.Drawing.Size(310, 306);
    this.Controls.Add(this.btnDefault);
    this.Controls.Add(this.btnSelect);
    this.Controls.Add(this.listView_STK);
    this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.Name = "frmSTK";
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "text";
    this.ResumeLayout(false);

  }
}
