/*
 * Scrollable, zoomable preview of a report's pages. The first paint after Prepared is cleared
 * prepares the pages with a Graphics, fits the active page to the window, and sets Prepared. Every
 * paint then places the pages, draws gradient side shadows, the pages, a two-line frame around the
 * active page and the paint time in milliseconds. Panning, zooming and page stepping all move or
 * scale FirstPage, whose conversions map every pixel to units. The active page is the one whose
 * centre is nearest the window centre, and OnPageNumberChanged reports its 1-based number.
 */
using System.Windows.Forms;using dp=d.dp;using System;using System.Drawing;using System.ComponentModel;using System.Drawing.Drawing2D;namespace lornerex.Libs.Report{public class bbReportPreviewScr:UserControl{public bbReport Report;public delegate void PageNumberChanged(int PageNumber);public event PageNumberChanged OnPageNumberChanged;Color fBackShadowColor=Color.Gray;[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]public Color BackShadowColor{get{return fBackShadowColor;}
set{fBackShadowColor=value;Invalidate();}}
/// <summary>
/// Setting Prepared back to false makes the next paint prepare and fit the pages again.
/// </summary>
public bool Prepared=false;PointF LastMousePoint;Point ActiveMouseDownPoint;int LastActivePageNumber=-1;public bbReportPreviewScr(){InitializeComponent();MouseWheel+=PreviewScr_MouseWheel;}
/// <summary>
/// The paint start time is taken first so the figure drawn at the end covers the whole pass; a null
/// Report leaves only the background.
/// </summary>
void PreviewScr_Paint(Object sender,PaintEventArgs e){var st=DateTime.Now;e.Graphics.SmoothingMode=SmoothingMode.HighQuality;e.Graphics.TextRenderingHint=System.Drawing.Text.TextRenderingHint.AntiAlias;if(Report==null){return;}
// Preparation needs a Graphics, so it runs lazily inside the first paint.
if(!Prepared){Report.Pages.Prepare(new bbReportGraphics(e.Graphics));FitToScreen();Prepared=true;}
// The left third fades from the shadow colour to BackColor, and the right third mirrors it.
Report.Pages.PlacePagesForPreview();NotifyPageNumber();{var r=new Rectangle(0,0,Width/3,Height);using(var brush=new LinearGradientBrush(r,fBackShadowColor,BackColor,LinearGradientMode.Horizontal)){e.Graphics.FillRectangle(brush,r);}
r=new Rectangle(Width-Width/3,0,Width/3,Height);using(var brush=new LinearGradientBrush(r,BackColor,fBackShadowColor,LinearGradientMode.Horizontal)){r.X++;e.Graphics.FillRectangle(brush,r);}}
// The active page gets a lime frame 3 units out and a green frame 1 unit out.
var prms=new bbReportPaintParams();prms.ActivePageNumber=ActivePageNumber;prms.Shadow=Color.Gray;prms.ShadowEnd=BackColor;Report.Pages.Paint(e.Graphics,prms);if(ActivePage!=null){bbReportItemDocument page=ActivePage;e.Graphics.DrawRectangle(Pens.Lime,page.Left-3,page.Top-3,page.Width+6,page.Height+6);e.Graphics.DrawRectangle(Pens.Green,page.Left-1,page.Top-1,page.Width+2,page.Height+2);}
e.Graphics.DrawString((DateTime.Now-st).TotalMilliseconds.ToString(),this.Font,Brushes.Blue,4,4);}
/// <summary>
/// The event fires on every call, even when the number has not changed.
/// </summary>
void NotifyPageNumber(){int page_number=ActivePageNumber;LastActivePageNumber=page_number;if(OnPageNumberChanged!=null){OnPageNumberChanged(page_number);}}
/// <summary>
/// With no pages, both conversions return (0,0).
/// </summary>
PointF PixelToUnit(int a,int b){using(var gr=System.Drawing.Graphics.FromHwnd(Handle)){if(Report.Pages.FirstPage==null){return new PointF();}
return Report.Pages.FirstPage.CalcPixelToUnit(gr,a,b);}}
PointF UnitToPixel(float a,float b){using(var gr=System.Drawing.Graphics.FromHwnd(Handle)){if(Report.Pages.FirstPage==null){return new PointF();}
return Report.Pages.FirstPage.CalcUnitToPixel(gr,a,b);}}
void PreviewScr_MouseMove(object sender,MouseEventArgs e){if(Report==null){return;}
var p=PixelToUnit(e.X,e.Y);var dx=p.X-LastMousePoint.X;var dy=p.Y-LastMousePoint.Y;if(e.Button==MouseButtons.Right){Cursor=Cursors.NoMove2D;}
else{Cursor=Cursors.Cross;}
if(e.Button==MouseButtons.Right&&Report.Pages.FirstPage!=null){Report.Pages.FirstPage.Move(dx,dy);NotifyPageNumber();Refresh();}
// Despite its name, ActiveMouseDownPoint tracks every move, so wheel zoom anchors on the last
// cursor position.
LastMousePoint=p;ActiveMouseDownPoint=new Point(e.X,e.Y);}
void PreviewScr_MouseWheel(Object sender,MouseEventArgs e){if(Report==null){return;}
if(Report.Pages.FirstPage==null){return;}
// Zoom works as in the editor: scale FirstPage, then move it so the unit point under the cursor
// stays put.
var OLD=PixelToUnit(ActiveMouseDownPoint.X,ActiveMouseDownPoint.Y);if(e.Delta>0){Report.Pages.FirstPage.Scale*=1.2F;}
else
{Report.Pages.FirstPage.Scale*=0.8F;}
var NEW=PixelToUnit(ActiveMouseDownPoint.X,ActiveMouseDownPoint.Y);Report.Pages.FirstPage.Move(NEW.X-OLD.X,NEW.Y-OLD.Y);LastMousePoint=PixelToUnit(ActiveMouseDownPoint.X,ActiveMouseDownPoint.Y);NotifyPageNumber();Refresh();}
/// <summary>
/// X is taken at the horizontal centre and Y at the vertical centre. On equal distances the earlier
/// page wins, and an empty page list gives null.
/// </summary>
public bbReportItemDocument ActivePage{get{var X=PixelToUnit(Width/2,0).X;var Y=PixelToUnit(0,Height/2).Y;var nearest=null as bbReportItemDocument;var L=float.MaxValue;foreach(bbReportItemDocument page in Report.Pages){var vX=page.Left+page.Width/2-X;var vY=page.Top+page.Height/2-Y;var vR=(float)Math.Sqrt(vX*vX+vY*vY);if(vR<L){nearest=page;L=vR;}}
return nearest;}}
/// <summary>
/// Numbers are 1-based; 0 means there is no page.
/// </summary>
public int ActivePageNumber{get{var p=ActivePage;if(p==null){return 0;}
return Report.Pages.IndexOf(p)+1;}}
/// <summary>
/// Moving FirstPage by minus the offset from the active page to the next one puts the next page
/// where the active one was; on the last page nothing happens.
/// </summary>
public void NextPage(){var page_index=ActivePageNumber;if(page_index==0){return;}
if(page_index>=Report.Pages.Count){return;}
var A=Report.Pages[page_index-1];var B=Report.Pages[page_index];Report.Pages.FirstPage.Move(-(B.Left-A.Left),-(B.Top-A.Top));Refresh();}
/// <summary>
/// This mirrors NextPage, and does nothing on page 1 or with no pages.
/// </summary>
public void PrevPage(){var page_index=ActivePageNumber;if(page_index<=1){return;}
var A=Report.Pages[page_index-1];var B=Report.Pages[page_index-2];Report.Pages.FirstPage.Move(-(B.Left-A.Left),-(B.Top-A.Top));Refresh();}
public void FitToScreen(){var page=ActivePage;if(page==null){page=Report.Pages.FirstPage;}
if(page==null){return;}
// s is the unit Y at the window's bottom edge over 1.1 times the page height; for example,
// 319/(290*1.1)=1.0.
var s=PixelToUnit(0,Height).Y/(page.Height*1.1f);Report.Pages.FirstPage.Scale*=s;CenterPage();}
public void CenterPage(){var page=ActivePage;if(page==null){page=Report.Pages.FirstPage;}
if(page==null){return;}
// FirstPage is shifted by the gap between the page centre C2 and the window centre C1, which drags
// every placed page along with it.
var C1=PixelToUnit(Width/2,Height/2);var C2=new PointF(page.Left+page.Width/2,page.Top+page.Height/2);Report.Pages.FirstPage.Move(-(C2.X-C1.X),-(C2.Y-C1.Y));NotifyPageNumber();Invalidate();}
/// <summary>
/// Resizing only repaints; the scale is kept, so the fit is not redone.
/// </summary>
void PreviewScr_Resize(object sender,EventArgs e){Invalidate();}
protected override void Dispose(bool disposing){if(disposing&&(components!=null)){components.Dispose();}
base.Dispose(disposing);}
IContainer components=null;void InitializeComponent(){SuspendLayout();AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;BackColor=System.Drawing.Color.LemonChiffon;DoubleBuffered=true;Name=dp.thth();Size=new System.Drawing.Size(517,410);MouseMove+=new System.Windows.Forms.MouseEventHandler(PreviewScr_MouseMove);Resize+=new EventHandler(PreviewScr_Resize);Paint+=new System.Windows.Forms.PaintEventHandler(PreviewScr_Paint);ResumeLayout(false);}}
}
