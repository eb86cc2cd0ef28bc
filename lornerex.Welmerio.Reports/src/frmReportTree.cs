/*
 * A dialog that lets the user pick codes from a tree by double-clicking its leaves. The
 * three-argument constructor stores the caller's list and report ID, then fills the tree
 * breadth-first from a caption root, using STK or r997ORV helpers to add children. Each
 * double-click on an STK-typed node adds or removes that node's Kod in acterror, then recolours
 * every leaf's icon. Select returns OK and Cancel returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using lornerex.App;


namespace lornerex.Welmerio.Reports;

public class frmReportTree : Form
{
  private IContainer components;
  /// <summary>
  /// The three-argument constructor replaces this with the caller's own list instance, so toggles
  /// are visible to the caller whichever button closes the dialog.
  /// </summary>
  public List<string> acterror = new();
  private TreeView tvwWork;
  private Button btnSelect;
  private ImageList imageList1;
  private Button btnDefault;
  private TextBox txtHelp;
  private string CurrentReport = string.Empty;
  private String KOD;

  #region A. Konstruktory
  public frmReportTree(bbLng lng)
  {
    InitializeComponent();

    bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
  }

  /// <summary>
  /// Builds a fixed tree without consulting acterror. Its extra node is tagged with a string, not
  /// an STKErr, so double-clicking it toggles nothing.
  /// </summary>
  public frmReportTree()
  {
    InitializeComponent();

    this.tvwWork.Nodes.Clear();
    this.tvwWork.Nodes.Add(Report.NS.Nothing());
    this.tvwWork.Nodes[0].Nodes.Add(new TreeNode(Report.Display.All(), 2, 1));

    TreeNode tmpNode = new TreeNode(Report.GroupName.Selected(), 2, 2);
    tmpNode.Tag = Report.ButtonName.Selected();
    this.tvwWork.Nodes[0].Nodes.Add(new TreeNode(Report.GroupName.Unselected(), 1, 1));
    this.tvwWork.Nodes.Add(tmpNode);
  }

  public frmReportTree(string kod, List<string> acterror, string ReportID)
  {
    InitializeComponent();
    this.KOD = kod;
    this.acterror = acterror;
    this.CurrentReport = ReportID;

    this.STKStringRound(ReportID, kod, acterror);
  }
  #endregion

  #region B. Zaplneni
  /// <summary>
  /// REPORTDESIGNER receives the report ID and PROJECT receives the code. Each dequeued node first
  /// gets its children from the filler, and then only children whose type is not STK are queued.
  /// STK nodes therefore stay leaves and are never expanded.
  /// </summary>
  private void STKStringRound(string REPORTDESIGNER, string PROJECT, List<string> acterror)
  {
    this.tvwWork.Nodes.Clear();
    STKErr caption = default(STKErr);
    // The calendar report uses a fixed caption, and below it is filled by r997ORV rather than STK.
    if (CurrentReport == Report.NS.OrgUnitsCalendar())
    {
      caption = new STKErr((string)REPLNG.RepCal, Report.NS.Nothing());
    }
    else
    {
      caption = STK.GetCaption(CurrentReport, PROJECT);
    }
    this.tvwWork.Nodes.Add(STK.GetTreeNode(caption, acterror)); //vytvoreni kostry TreeView
    Queue<TreeNode> myAllNodesQ = new Queue<TreeNode>(); //fronta
    myAllNodesQ.Enqueue(this.tvwWork.Nodes[0]);
    while (myAllNodesQ.Count > 0)
    {
      TreeNode aNode = myAllNodesQ.Dequeue();
      if (CurrentReport == Report.NS.OrgUnitsCalendar())
      {
        r997ORV.TreeNodeAdds(aNode, acterror);
      }
      else
      {
        STK.TreeNodeAdds(REPORTDESIGNER, aNode, acterror);
      }

      for (int i = 0; ((i) < aNode.Nodes.Count); i++)
      {
        //vloz i-ty childnode do fronty a to i rekurzivne
        TreeNode destNode = aNode.Nodes[i];
        // Every child added by the filler must carry an STKErr tag, otherwise this cast throws.
        if (((STKErr)destNode.Tag).Type != Report.NS.STK())
          myAllNodesQ.Enqueue(destNode); //rekurze
      }
    }
  }
  #endregion

  #region C. Ovladani
  /// <summary>
  /// Walks the whole tree from the root. Nodes that are not STK, including nodes with non-STKErr
  /// tags, are only descended into. Each STK leaf shows Navigate8 when its Kod is in acterror and
  /// Navigate7 otherwise, so this must run after every change to the list.
  /// </summary>
  private void UpdateImageIndexForCHECKEDNodes()
  {
    TreeNode thisNode = this.tvwWork.Nodes[0];
    Queue<TreeNode> myAllNodesQ = new Queue<TreeNode>();
    myAllNodesQ.Enqueue(thisNode);
    while (myAllNodesQ.Count > 0)
    {
      TreeNode aNode = myAllNodesQ.Dequeue();
      for (int i = 0; ((i) < aNode.Nodes.Count); i++)
      {
        TreeNode destNode;
        destNode = aNode.Nodes[i];
        if (destNode.Tag is not STKErr destTag || destTag.Type != Report.NS.STK())
        {
          myAllNodesQ.Enqueue(aNode.Nodes[i]); //rekurze
          continue;
        }

        if (acterror.Contains(destTag.Kod))
        {
          destNode.ImageKey = Report.NS.Navigate8();
          destNode.SelectedImageKey = Report.NS.Navigate8();
        }
        else
        {
          destNode.ImageKey = Report.NS.Navigate7();
          destNode.SelectedImageKey = Report.NS.Navigate7();
        }
      }
    }
  }
  #endregion

  #region B. Udalosti
  private void btnSelect_Click(object sender, EventArgs e)
  {
    this.DialogResult = System.Windows.Forms.DialogResult.OK;
  }

  private void OnNodeMouseDoubleClick(object sender, MouseEventArgs e)
  {
    // Only STK-typed nodes toggle. Sorting after each add keeps the list ordered for the caller.
    if ((sender as TreeView).SelectedNode.Tag is STKErr stkErr)
    {
      if (stkErr.Type == Report.NS.STK())
      {
        if (acterror.Contains(stkErr.Kod))
          acterror.Remove(stkErr.Kod);
        else
        {
          acterror.Add(stkErr.Kod);
          acterror.Sort();
        }
      }
    }

    // Runs even when nothing was toggled, and it needs a root node at index 0.
    UpdateImageIndexForCHECKEDNodes();
  }

  private void btnDefault_Click(object sender, EventArgs e)
  {
    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.Close();
  }

  private void tvwWork_AfterSelect(object sender, TreeViewEventArgs e)
  {
    // Echoes the full node text into the read-only box, so long labels can be read there.
    this.txtHelp.Text = e.Node.Text;
  }
  #endregion

  protected override void Dispose(bool disposing)
  {
    if (disposing && (this.components != null))
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    TreeNode treeNode1 = new System.Windows.Forms.TreeNode("STKbb", 2, 2);
    TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Nalezene");
    TreeNode treeNode3 = new System.Windows.Forms.TreeNode("jeden",
    new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportTree));
    this.tvwWork = new System.Windows.Forms.TreeView();
    this.imageList1 = new System.Windows.Forms.ImageList(this.components);
    this.btnSelect = new System.Windows.Forms.Button();
    this.btnDefault = new System.Windows.Forms.Button();
    this.txtHelp = new System.Windows.Forms.TextBox();
    this.SuspendLayout();
    // 
    // tvwWork
    // 
    this.tvwWork.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
    this.tvwWork.FullRowSelect = true;
    this.tvwWork.ImageIndex = 0;
    this.tvwWork.ImageList = this.imageList1;
    this.tvwWork.Location = new System.Drawing.Point(13, 13);
    this.tvwWork.Name = "tvwWork";
    treeNode1.ImageIndex = 2;
    treeNode1.Name = "STKbb";
    treeNode1.SelectedImageIndex = 2;
    treeNode1.Tag = "cmdFST_STKbb";
    treeNode1.Text = "STKbb";
    treeNode2.Name = "Nalezene";
    treeNode2.Text = "Nalezene";
    treeNode3.Name = "jeden";
    treeNode3.SelectedImageIndex = -2;
    treeNode3.Text = "jeden";
    this.tvwWork.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3});
    this.tvwWork.SelectedImageIndex = 0;
    this.tvwWork.Size = new System.Drawing.Size(937, 414);
    this.tvwWork.TabIndex = 0;
    this.tvwWork.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwWork_AfterSelect);
    this.tvwWork.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnNodeMouseDoubleClick);
    // 
    // imageList1
    // 
    this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
    this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
    this.imageList1.Images.SetKeyName(0, "auncheck.bmp");
    this.imageList1.Images.SetKeyName(1, "ac_unchk.bmp");
    this.imageList1.Images.SetKeyName(2, "ac_chk.bmp");
    // 
    // btnSelect
    // 
    this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    this.btnSelect.Location = new System.Drawing.Point(814, 499);
    this.btnSelect.Name = "btnSelect";
    this.btnSelect.Size = new System.Drawing.Size(136, 23);
    this.btnSelect.TabIndex = 1;
    this.btnSelect.Text = Report.NS.Select();
    this.btnSelect.UseVisualStyleBackColor = true;
    this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
    // 
    // btnDefault
    // 
    this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
    this.btnDefault.Location = new System.Drawing.Point(645, 499);
    this.btnDefault.Name = "btnDefault";
    this.btnDefault.Size = new System.Drawing.Size(136, 23);
    this.btnDefault.TabIndex = 2;
    this.btnDefault.Text = Report.NS.Cancel();
    this.btnDefault.UseVisualStyleBackColor = true;
    this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
    // 
    // txtHelp
    // 
    this.txtHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
    this.txtHelp.BackColor = System.Drawing.SystemColors.InactiveBorder;
    this.txtHelp.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
    this.txtHelp.ForeColor = System.Drawing.Color.Maroon;
    this.txtHelp.Location = new System.Drawing.Point(13, 433);
    this.txtHelp.Multiline = true;
    this.txtHelp.Name = "txtHelp";
    this.txtHelp.ReadOnly = true;
    this.txtHelp.Size = new System.Drawing.Size(938, 60);
    this.txtHelp.TabIndex = 3;
    // 
    // frmReportTree
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(962, 534);
    this.Controls.Add(this.txtHelp);
    this.Controls.Add(this.btnDefault);
    this.Controls.Add(this.btnSelect);
    this.Controls.Add(this.tvwWork);
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.Name = "frmReportTree";
    this.ResumeLayout(false);
    this.PerformLayout();

  }
}
