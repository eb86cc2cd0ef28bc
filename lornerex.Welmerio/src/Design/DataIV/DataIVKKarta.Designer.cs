using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.DataModel;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Digitach;
using lornerex.Welmerio.Digitach.CardII;

namespace lornerex.Welmerio.Design.DataIV;

public class DataIVKKarta : System.Windows.Forms.UserControl
{
    private dtCardII? cardData;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TabControl tabControl;

    private System.Windows.Forms.TabPage tabPageInfo;

    private System.Windows.Forms.TabPage tabPageTree;

    private System.Windows.Forms.ImageList imageList;

    private lornerex.Libs.FastII.FastIIPanel panelInfo;

    private lornerex.Libs.FastII.ctrlFastIIGroup groupRange;

    private lornerex.Libs.FastII.ctrlFastIIText textFrom;

    private lornerex.Libs.FastII.ctrlFastIIText textTo;

    private System.Windows.Forms.TreeView treeCard;

    public DataIVKKarta()
    {
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
    }

    public DataIVKKarta(bbLng lng)
    {
        InitializeComponent();
        bbLocalizationWinForms.Localize(bbApp.Lng, this);
    }

    public void SetData(bbDigitachImportII data)
    {
        if (data.Zdroj.DataKarty == null)
        {
            return;
        }

        textFrom.Value = data.DataRange.CAS_OD.ToString(lornerex.Libs.DataModel.a.EG);
        textTo.Value = data.DataRange.CAS_DO.ToString(lornerex.Libs.DataModel.a.EG);
        if (ReferenceEquals(cardData, data.Zdroj.DataKarty))
        {
            return;
        }

        cardData = data.Zdroj.DataKarty;
        try
        {
            treeCard.BeginUpdate();
            treeCard.Nodes.Clear();
            treeCard.Nodes.Add(data.CHIPID);
        }
        finally
        {
            treeCard.EndUpdate();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lornerex.Welmerio.Design.DataIV.DataIVKKarta));
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPageInfo = new System.Windows.Forms.TabPage();
        this.panelInfo = new lornerex.Libs.FastII.FastIIPanel();
        this.groupRange = new lornerex.Libs.FastII.ctrlFastIIGroup();
        this.textFrom = new lornerex.Libs.FastII.ctrlFastIIText();
        this.textTo = new lornerex.Libs.FastII.ctrlFastIIText();
        this.tabPageTree = new System.Windows.Forms.TabPage();
        this.treeCard = new System.Windows.Forms.TreeView();
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.tabControl.SuspendLayout();
        this.tabPageInfo.SuspendLayout();
        this.panelInfo.SuspendLayout();
        this.tabPageTree.SuspendLayout();
        this.SuspendLayout();
        // 
        // FastIITab
        // 
        this.tabControl.Controls.Add(this.tabPageInfo);
        this.tabControl.Controls.Add(this.tabPageTree);
        resources.ApplyResources(this.tabControl, "FastIITab");
        this.tabControl.ImageList = this.imageList;
        this.tabControl.Name = "FastIITab";
        this.tabControl.SelectedIndex = 0;
        // 
        // FastIITabPage
        // 
        resources.ApplyResources(this.tabPageInfo, "FastIITabPage");
        this.tabPageInfo.BackColor = System.Drawing.SystemColors.Window;
        this.tabPageInfo.Controls.Add(this.panelInfo);
        this.tabPageInfo.Name = "FastIITabPage";
        // 
        // FastIIPanel1
        // 
        this.panelInfo.Controls.Add(this.groupRange);
        this.panelInfo.Controls.Add(this.textFrom);
        this.panelInfo.Controls.Add(this.textTo);
        resources.ApplyResources(this.panelInfo, "FastIIPanel1");
        this.panelInfo.FastLayout = true;
        this.panelInfo.Name = "FastIIPanel1";
        // 
        // Vyder
        // 
        this.groupRange.AutoWidth = true;
        this.groupRange.Caption.Caption = resources.GetString("FastIITab");
        this.groupRange.Caption.Used = true;
        resources.ApplyResources(this.groupRange, "Vyder");
        this.groupRange.LineEnd = true;
        this.groupRange.LineStart = true;
        this.groupRange.MeasureValue.MeasureValue = resources.GetString("추추FastIIPanel1");
        this.groupRange.MeasureValue.Used = true;
        this.groupRange.Name = "Vyder";
        this.groupRange.ValidationState = true;
        // 
        // ctrlFastIIText1
        // 
        this.textFrom.Caption.Caption = resources.GetString("추추FastIITabPage");
        this.textFrom.Caption.Used = true;
        resources.ApplyResources(this.textFrom, "추추ctrlFastIIText1");
        this.textFrom.MeasureValue.MeasureValue = resources.GetString("추추추ctrlFastIIGroup");
        this.textFrom.MeasureValue.Used = true;
        this.textFrom.Name = "추추ctrlFastIIText1";
        this.textFrom.ValidationState = true;
        this.textFrom.Value = "devacca31c1";
        // 
        // ctrlFastIIText2
        // 
        this.textTo.Caption.Caption = resources.GetString("추추FastIITabPage1");
        this.textTo.Caption.Used = true;
        resources.ApplyResources(this.textTo, "추추ctrlFastIIText2");
        this.textTo.MeasureValue.MeasureValue = resources.GetString("추추FastIITabPage");
        this.textTo.MeasureValue.Used = true;
        this.textTo.Name = "추추ctrlFastIIText2";
        this.textTo.ValidationState = true;
        this.textTo.Value = "devacca31c1";
        // 
        // FastIITabPage1
        // 
        this.tabPageTree.BackColor = System.Drawing.SystemColors.Window;
        this.tabPageTree.Controls.Add(this.treeCard);
        resources.ApplyResources(this.tabPageTree, "FastIITabPage1");
        this.tabPageTree.Name = "FastIITabPage1";
        // 
        // dvDataIV
        // 
        resources.ApplyResources(this.treeCard, "dvDataIV");
        this.treeCard.Name = "dvDataIV";
        // 
        // ImageList
        // 
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FastIITabPage2")));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList.Images.SetKeyName(0, "Digitacni_valid.ico");
        this.imageList.Images.SetKeyName(1, "Digitacni_lock_done.ico");
        // 
        // DataIVKKarta
        // 
        resources.ApplyResources(this, "추FastIIPanel1");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.tabControl);
        this.Name = "DataIVGraphs";
        this.tabControl.ResumeLayout(false);
        this.tabPageInfo.ResumeLayout(false);
        this.panelInfo.ResumeLayout(false);
        this.panelInfo.PerformLayout();
        this.tabPageTree.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
