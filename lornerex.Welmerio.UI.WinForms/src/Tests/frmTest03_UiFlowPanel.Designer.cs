using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms.Tests;

partial class frmTest03_UiFlowPanel
{
    private System.ComponentModel.IContainer components = null;
    private UiFlowPanel panelMain;
    private UiControlText flowControlText1;
    private UiControlText flowControlText2;
    private UiControlText flowControlText3;
    private UiFlowPanel panelGroup1;
    private UiControlText flowControlText4;
    private UiControlDateTime flowControlDateTime2;
    private UiControlDateTime flowControlDateTime3;
    private UiControlBool flowControlBool5;
    private UiControlNumber flowControlNumber6;
    private UiFlowPanel panelGroup2;
    private UiControlNumber flowControlNumber7;
    private UiControlBool flowControlBool8;
    private UiControlDateTime flowControlDateTime9;
    private UiControlDateTime flowControlDateTime10;
    private UiControlText flowControlText11;
    private UiControlText flowControlText12;
    private UiControlText flowControlText13;
    private UiFlowCaption flowCaption1;
    private UiFlowCaption flowCaption2;
    private UiFlowCaption flowCaption3;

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
        panelMain = new UiFlowPanel();
        panelGroup2 = new UiFlowPanel();
        flowControlNumber7 = new UiControlNumber();
        flowControlBool8 = new UiControlBool();
        flowControlDateTime9 = new UiControlDateTime();
        flowControlDateTime10 = new UiControlDateTime();
        flowControlText11 = new UiControlText();
        flowControlText12 = new UiControlText();
        flowControlText13 = new UiControlText();
        flowCaption1 = new UiFlowCaption();
        panelGroup1 = new UiFlowPanel();
        flowControlNumber6 = new UiControlNumber();
        flowControlBool5 = new UiControlBool();
        flowControlDateTime3 = new UiControlDateTime();
        flowControlDateTime2 = new UiControlDateTime();
        flowControlText4 = new UiControlText();
        flowCaption2 = new UiFlowCaption();
        flowControlText1 = new UiControlText();
        flowControlText2 = new UiControlText();
        flowControlText3 = new UiControlText();
        flowCaption3 = new UiFlowCaption();
        panelMain.SuspendLayout();
        panelGroup2.SuspendLayout();
        panelGroup1.SuspendLayout();
        SuspendLayout();
        // 
        // panelMain
        // 
        panelMain.AutoScroll = true;
        panelMain.AutoScrollMinSize = new System.Drawing.Size(0, 513);
        panelMain.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
        panelMain.Controls.Add(panelGroup2);
        panelMain.Controls.Add(flowCaption1);
        panelMain.Controls.Add(panelGroup1);
        panelMain.Controls.Add(flowCaption2);
        panelMain.Controls.Add(flowControlText1);
        panelMain.Controls.Add(flowControlText2);
        panelMain.Controls.Add(flowControlText3);
        panelMain.DefaultWidth = 783;
        panelMain.DisplayStyle = UiFlowPanelStyle.Background;
        panelMain.Dock = DockStyle.Fill;
        panelMain.Location = new System.Drawing.Point(0, 0);
        panelMain.Name = "panelMain";
        panelMain.Padding = new Padding(10);
        panelMain.Size = new System.Drawing.Size(717, 727);
        panelMain.TabIndex = 0;
        // 
        // panelGroup2
        // 
        panelGroup2.AutoScrollMinSize = new System.Drawing.Size(0, 359);
        panelGroup2.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
        panelGroup2.Controls.Add(flowCaption3);
        panelGroup2.Controls.Add(flowControlNumber7);
        panelGroup2.Controls.Add(flowControlBool8);
        panelGroup2.Controls.Add(flowControlDateTime9);
        panelGroup2.Controls.Add(flowControlDateTime10);
        panelGroup2.Controls.Add(flowControlText11);
        panelGroup2.Controls.Add(flowControlText12);
        panelGroup2.Controls.Add(flowControlText13);
        panelGroup2.DefaultWidth = 400;
        panelGroup2.DisplayStyle = UiFlowPanelStyle.Group;
        panelGroup2.IsAutoHeight = true;
        panelGroup2.IsFillWidth = true;
        panelGroup2.Location = new System.Drawing.Point(10, 10);
        panelGroup2.Name = "panelGroup2";
        panelGroup2.Padding = new Padding(10);
        panelGroup2.Size = new System.Drawing.Size(697, 206);
        panelGroup2.TabIndex = 5;
        // 
        // flowControlNumber7
        // 
        flowControlNumber7.CaptionText = "Number Control (Normal)";
        flowControlNumber7.DataColumn = null;
        flowControlNumber7.DescriptionText = "Description Text";
        flowControlNumber7.Location = new System.Drawing.Point(10, 45);
        flowControlNumber7.MaxValue = 0m;
        flowControlNumber7.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlNumber7.MinValue = 65535m;
        flowControlNumber7.Name = "flowControlNumber7";
        flowControlNumber7.NumberType = UiNumberType.Integer;
        flowControlNumber7.PaddingKoef = 0.25F;
        flowControlNumber7.Size = new System.Drawing.Size(200, 47);
        flowControlNumber7.TabIndex = 9;
        flowControlNumber7.Value = 10m;
        // 
        // flowControlBool8
        // 
        flowControlBool8.CaptionText = "Bool Control (Normal)";
        flowControlBool8.ColorOff = System.Drawing.Color.FromArgb(229, 229, 234);
        flowControlBool8.ColorOn = System.Drawing.Color.FromArgb(76, 217, 100);
        flowControlBool8.DataColumn = null;
        flowControlBool8.Location = new System.Drawing.Point(215, 45);
        flowControlBool8.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlBool8.Name = "flowControlBool8";
        flowControlBool8.PaddingKoef = 0.25F;
        flowControlBool8.Size = new System.Drawing.Size(200, 47);
        flowControlBool8.TabIndex = 8;
        flowControlBool8.ThumbColor = System.Drawing.Color.White;
        // 
        // flowControlDateTime9
        // 
        flowControlDateTime9.CaptionText = "DateTime Control (DateTime)";
        flowControlDateTime9.DataColumn = null;
        flowControlDateTime9.Location = new System.Drawing.Point(420, 45);
        flowControlDateTime9.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlDateTime9.Name = "flowControlDateTime9";
        flowControlDateTime9.PaddingKoef = 0.25F;
        flowControlDateTime9.ShowTime = false;
        flowControlDateTime9.Size = new System.Drawing.Size(200, 47);
        flowControlDateTime9.TabIndex = 7;
        flowControlDateTime9.Value = new System.DateTime(2025, 01, 01);
        // 
        // flowControlDateTime10
        // 
        flowControlDateTime10.CaptionText = "DateTime Control (DateTime)";
        flowControlDateTime10.DataColumn = null;
        flowControlDateTime10.Location = new System.Drawing.Point(10, 97);
        flowControlDateTime10.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlDateTime10.Name = "flowControlDateTime10";
        flowControlDateTime10.PaddingKoef = 0.25F;
        flowControlDateTime10.Size = new System.Drawing.Size(200, 47);
        flowControlDateTime10.TabIndex = 6;
        // 
        // flowControlText11
        // 
        flowControlText11.CaptionText = "Text Control (Normal)";
        flowControlText11.DataColumn = null;
        flowControlText11.DescriptionText = "Description Text";
        flowControlText11.Location = new System.Drawing.Point(215, 97);
        flowControlText11.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlText11.Name = "flowControlText11";
        flowControlText11.PaddingKoef = 0.25F;
        flowControlText11.Size = new System.Drawing.Size(200, 47);
        flowControlText11.TabIndex = 5;
        // 
        // flowControlText12
        // 
        flowControlText12.CaptionText = "Text Control (Normal)";
        flowControlText12.DataColumn = null;
        flowControlText12.DescriptionText = "Description Text";
        flowControlText12.IsFillWidth = true;
        flowControlText12.Location = new System.Drawing.Point(420, 97);
        flowControlText12.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlText12.Name = "flowControlText12";
        flowControlText12.PaddingKoef = 0.25F;
        flowControlText12.Size = new System.Drawing.Size(267, 47);
        flowControlText12.TabIndex = 4;
        // 
        // flowControlText13
        // 
        flowControlText13.CaptionText = "Text Control (Normal)";
        flowControlText13.DataColumn = null;
        flowControlText13.DescriptionText = "Description Text";
        flowControlText13.IsLineEnd = true;
        flowControlText13.Location = new System.Drawing.Point(10, 149);
        flowControlText13.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlText13.Name = "flowControlText13";
        flowControlText13.PaddingKoef = 0.25F;
        flowControlText13.Size = new System.Drawing.Size(200, 47);
        flowControlText13.TabIndex = 3;
        // 
        // flowCaption1
        // 
        flowCaption1.Caption = "Group Title";
        flowCaption1.CaptionColor = System.Drawing.Color.Black;
        flowCaption1.CaptionFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
        flowCaption1.DefaultWidth = 200;
        flowCaption1.IsFillWidth = true;
        flowCaption1.IsLineBegin = true;
        flowCaption1.IsLineEnd = true;
        flowCaption1.LineColor = System.Drawing.Color.Gray;
        flowCaption1.LineThickness = 1;
        flowCaption1.Location = new System.Drawing.Point(10, 221);
        flowCaption1.Name = "flowCaption1";
        flowCaption1.ShowLine = true;
        flowCaption1.Size = new System.Drawing.Size(697, 30);
        flowCaption1.TabIndex = 6;
        // 
        // panelGroup1
        // 
        panelGroup1.AutoScrollMinSize = new System.Drawing.Size(0, 151);
        panelGroup1.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
        panelGroup1.Controls.Add(flowControlNumber6);
        panelGroup1.Controls.Add(flowControlBool5);
        panelGroup1.Controls.Add(flowControlDateTime3);
        panelGroup1.Controls.Add(flowControlDateTime2);
        panelGroup1.Controls.Add(flowControlText4);
        panelGroup1.DefaultWidth = 400;
        panelGroup1.DisplayStyle = UiFlowPanelStyle.Group;
        panelGroup1.IsAutoHeight = true;
        panelGroup1.IsFillWidth = true;
        panelGroup1.Location = new System.Drawing.Point(10, 256);
        panelGroup1.Name = "panelGroup1";
        panelGroup1.Padding = new Padding(10);
        panelGroup1.Size = new System.Drawing.Size(697, 160);
        panelGroup1.TabIndex = 3;
        // 
        // flowControlNumber6
        // 
        flowControlNumber6.CaptionPosition = UiControlCaptionPosition.Left;
        flowControlNumber6.CaptionText = "Number Control (NumberType)";
        flowControlNumber6.CaptionTextAlign = HorizontalAlignment.Right;
        flowControlNumber6.CaptionWidth = 200;
        flowControlNumber6.DataColumn = null;
        flowControlNumber6.DescriptionText = "Description Text";
        flowControlNumber6.IsFillWidth = true;
        flowControlNumber6.IsLineEnd = true;
        flowControlNumber6.Location = new System.Drawing.Point(10, 10);
        flowControlNumber6.MaxValue = 32m;
        flowControlNumber6.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlNumber6.MinValue = 0m;
        flowControlNumber6.Name = "flowControlNumber6";
        flowControlNumber6.NumberType = UiNumberType.Integer;
        flowControlNumber6.PaddingKoef = 0.25F;
        flowControlNumber6.RightWidth = 100;
        flowControlNumber6.Size = new System.Drawing.Size(677, 24);
        flowControlNumber6.TabIndex = 9;
        flowControlNumber6.TextAlign = HorizontalAlignment.Left;
        flowControlNumber6.Value = 10m;
        // 
        // flowControlBool5
        // 
        flowControlBool5.CaptionPosition = UiControlCaptionPosition.Left;
        flowControlBool5.CaptionText = "Bool Control (Normal)";
        flowControlBool5.CaptionTextAlign = HorizontalAlignment.Right;
        flowControlBool5.CaptionWidth = 200;
        flowControlBool5.ColorOff = System.Drawing.Color.FromArgb(229, 229, 234);
        flowControlBool5.ColorOn = System.Drawing.Color.FromArgb(76, 217, 100);
        flowControlBool5.DataColumn = null;
        flowControlBool5.IsFillWidth = true;
        flowControlBool5.IsLineEnd = true;
        flowControlBool5.Location = new System.Drawing.Point(10, 39);
        flowControlBool5.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlBool5.Name = "flowControlBool5";
        flowControlBool5.PaddingKoef = 0.25F;
        flowControlBool5.RightWidth = 100;
        flowControlBool5.Size = new System.Drawing.Size(677, 24);
        flowControlBool5.TabIndex = 8;
        flowControlBool5.ThumbColor = System.Drawing.Color.White;
        // 
        // flowControlDateTime3
        // 
        flowControlDateTime3.CaptionPosition = UiControlCaptionPosition.Left;
        flowControlDateTime3.CaptionText = "DateTime Control (Left)";
        flowControlDateTime3.CaptionTextAlign = HorizontalAlignment.Right;
        flowControlDateTime3.CaptionWidth = 200;
        flowControlDateTime3.DataColumn = null;
        flowControlDateTime3.IsFillWidth = true;
        flowControlDateTime3.IsLineEnd = true;
        flowControlDateTime3.Location = new System.Drawing.Point(10, 68);
        flowControlDateTime3.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlDateTime3.Name = "flowControlDateTime3";
        flowControlDateTime3.PaddingKoef = 0.25F;
        flowControlDateTime3.RightWidth = 100;
        flowControlDateTime3.ShowTime = false;
        flowControlDateTime3.Size = new System.Drawing.Size(677, 24);
        flowControlDateTime3.TabIndex = 7;
        flowControlDateTime3.Value = new System.DateTime(2025, 01, 01);
        // 
        // flowControlDateTime2
        // 
        flowControlDateTime2.CaptionPosition = UiControlCaptionPosition.Left;
        flowControlDateTime2.CaptionTextAlign = HorizontalAlignment.Right;
        flowControlDateTime2.CaptionWidth = 200;
        flowControlDateTime2.DataColumn = null;
        flowControlDateTime2.IsFillWidth = true;
        flowControlDateTime2.IsLineEnd = true;
        flowControlDateTime2.Location = new System.Drawing.Point(10, 97);
        flowControlDateTime2.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlDateTime2.Name = "flowControlDateTime2";
        flowControlDateTime2.PaddingKoef = 0.25F;
        flowControlDateTime2.RightWidth = 100;
        flowControlDateTime2.Size = new System.Drawing.Size(677, 24);
        flowControlDateTime2.TabIndex = 6;
        // 
        // flowControlText4
        // 
        flowControlText4.CaptionPosition = UiControlCaptionPosition.Left;
        flowControlText4.CaptionText = "Text Control (Normal)";
        flowControlText4.CaptionTextAlign = HorizontalAlignment.Right;
        flowControlText4.CaptionWidth = 200;
        flowControlText4.DataColumn = null;
        flowControlText4.DescriptionText = "Description Text";
        flowControlText4.IsFillWidth = true;
        flowControlText4.IsLineEnd = true;
        flowControlText4.Location = new System.Drawing.Point(10, 126);
        flowControlText4.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlText4.Name = "flowControlText4";
        flowControlText4.PaddingKoef = 0.25F;
        flowControlText4.RightWidth = 100;
        flowControlText4.Size = new System.Drawing.Size(677, 24);
        flowControlText4.TabIndex = 5;
        // 
        // flowCaption2
        // 
        flowCaption2.Caption = "Group Title";
        flowCaption2.CaptionColor = System.Drawing.Color.Black;
        flowCaption2.CaptionFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
        flowCaption2.DefaultWidth = 200;
        flowCaption2.IsFillWidth = true;
        flowCaption2.IsLineBegin = true;
        flowCaption2.IsLineEnd = true;
        flowCaption2.LineColor = System.Drawing.Color.Gray;
        flowCaption2.LineThickness = 1;
        flowCaption2.Location = new System.Drawing.Point(10, 421);
        flowCaption2.Name = "flowCaption2";
        flowCaption2.ShowLine = true;
        flowCaption2.Size = new System.Drawing.Size(697, 30);
        flowCaption2.TabIndex = 7;
        // 
        // flowControlText1
        // 
        flowControlText1.CaptionText = "Text Control (Normal)";
        flowControlText1.DataColumn = null;
        flowControlText1.DescriptionText = "Description Text";
        flowControlText1.Location = new System.Drawing.Point(10, 456);
        flowControlText1.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlText1.Name = "flowControlText1";
        flowControlText1.PaddingKoef = 0.25F;
        flowControlText1.Size = new System.Drawing.Size(200, 47);
        flowControlText1.TabIndex = 2;
        // 
        // flowControlText2
        // 
        flowControlText2.CaptionText = "Text Control (Normal)";
        flowControlText2.DataColumn = null;
        flowControlText2.DescriptionText = "Description Text";
        flowControlText2.IsFillWidth = true;
        flowControlText2.Location = new System.Drawing.Point(215, 456);
        flowControlText2.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlText2.Name = "flowControlText2";
        flowControlText2.PaddingKoef = 0.25F;
        flowControlText2.Size = new System.Drawing.Size(287, 47);
        flowControlText2.TabIndex = 1;
        // 
        // flowControlText3
        // 
        flowControlText3.CaptionText = "Text Control (Normal)";
        flowControlText3.DataColumn = null;
        flowControlText3.DescriptionText = "Description Text";
        flowControlText3.IsLineEnd = true;
        flowControlText3.Location = new System.Drawing.Point(507, 456);
        flowControlText3.MinimumSize = new System.Drawing.Size(16, 16);
        flowControlText3.Name = "flowControlText3";
        flowControlText3.PaddingKoef = 0.25F;
        flowControlText3.Size = new System.Drawing.Size(200, 47);
        flowControlText3.TabIndex = 0;
        // 
        // flowCaption3
        // 
        flowCaption3.Caption = "Group Title";
        flowCaption3.CaptionColor = System.Drawing.Color.Black;
        flowCaption3.CaptionFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
        flowCaption3.Collapsible = true;
        flowCaption3.DefaultWidth = 200;
        flowCaption3.IsFillWidth = true;
        flowCaption3.IsLineBegin = false;
        flowCaption3.IsLineEnd = true;
        flowCaption3.LineColor = System.Drawing.Color.Gray;
        flowCaption3.LineThickness = 1;
        flowCaption3.Location = new System.Drawing.Point(10, 10);
        flowCaption3.Name = "flowCaption3";
        flowCaption3.ShowLine = true;
        flowCaption3.Size = new System.Drawing.Size(677, 30);
        flowCaption3.TabIndex = 10;
        // 
        // frmTest03_UiFlowPanel
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(717, 727);
        Controls.Add(panelMain);
        Name = "frmTest03_UiFlowPanel";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "frmTest03_UiFlowPanel";
        panelMain.ResumeLayout(false);
        panelGroup2.ResumeLayout(false);
        panelGroup1.ResumeLayout(false);
        ResumeLayout(false);
    }
}
