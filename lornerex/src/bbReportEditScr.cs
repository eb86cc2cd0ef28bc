/*
 * Report-template editor control. A left click hit-tests the template, selects the item it lands
 * on, or adds a new block, text, image or clone there. A left drag then moves or resizes that
 * item, a right drag pans the whole template, and the wheel zooms around the cursor. MouseDown
 * records TouchedItem and TouchMode, which later MouseMove calls use until MouseUp resets
 * TouchMode. LastMousePoint, kept in grid-snapped template units, is both the gold crosshair
 * position and the insertion point for new items. Props, when set, always shows the current
 * Selection.
 */
using dp=d.dp;using System;using System.Collections;using System.Drawing;using System.ComponentModel;using System.Windows.Forms;namespace lornerex.Libs.Report{public class bbReportEditScr:UserControl{public enum ReportClickMode{Edit,CloneItem,AddPage,AddText,AddImage};public bbReportItem TouchedItem;public void SaveToFile(String filename){ReportTemplate.SaveToFile(filename,true);}
public void LoadFromFile(String filename){ReportTemplate=bbReportItemDocument.LoadFromFile(filename);}
/// <summary>
/// The template starts at offset 2,2 with size 210 by 290 in template units; double buffering
/// matters because every mouse move calls Refresh.
/// </summary>
public bbReportItemDocument ReportTemplate=new bbReportItemDocument();public PropertyGrid Props;public ArrayList Selection=new ArrayList();public PointF LastMousePoint=new PointF(0,0);public bbReportTouchMode TouchMode;public Point LastMousePointPix;public ReportClickMode ClickMode;public bbReportEditScr(){InitializeComponent();DoubleBuffered=true;MouseWheel+=EditScr_MouseWheel;ReportTemplate.Left=2;ReportTemplate.Top=2;ReportTemplate.Width=210;ReportTemplate.Height=290;}
/// <summary>
/// Each conversion builds a Graphics from the window handle and depends on the template's current
/// Scale and offset, so results change after any pan or zoom.
/// </summary>
PointF PixelToUnit(int a,int b){using(var gr=System.Drawing.Graphics.FromHwnd(Handle)){return ReportTemplate.CalcPixelToUnit(gr,a,b);}}
PointF UnitToPixel(float a,float b){using(var gr=System.Drawing.Graphics.FromHwnd(Handle)){return ReportTemplate.CalcUnitToPixel(gr,a,b);}}
/// <summary>
/// The window corners are converted to units so the crosshair lines span the whole visible area; a
/// zero-width pen draws one pixel wide at any scale.
/// </summary>
void EditScr_Paint(Object sender,PaintEventArgs e){var prms=new bbReportPaintParams();prms.EditMode=true;ReportTemplate.Paint(e.Graphics,prms);var A=PixelToUnit(0,0);var B=PixelToUnit(Width,Height);using(var pen=new Pen(Color.Gold,0)){e.Graphics.DrawLine(pen,LastMousePoint.X,A.Y,LastMousePoint.X,B.Y);e.Graphics.DrawLine(pen,A.X,LastMousePoint.Y,B.X,LastMousePoint.Y);}
foreach(bbReportItem item in Selection){item.PaintSelection(e.Graphics);}}
/// <summary>
/// Only TouchedItem is deleted, even when Selection holds several items; Selection is then cleared
/// and the grid emptied.
/// </summary>
public void RemoveSelection(){if(TouchedItem!=null){TouchedItem.Delete();TouchedItem=null;Selection.Clear();if(Props!=null){Props.SelectedObjects=null;}
Invalidate();}}
/// <summary>
/// When the hit test finds nothing, the document itself becomes the target, so TouchedItem is never
/// null after a click and new items go to the root.
/// </summary>
void EditScr_MouseDown(Object sender,MouseEventArgs e){TouchMode=bbReportTouchMode.NONE;var item=ReportTemplate.TouchItem(PixelToUnit(e.X,e.Y),ref TouchMode);if(item==null){item=ReportTemplate;}
if(e.Button==MouseButtons.Right){Cursor=Cursors.NoMove2D;}
else{Cursor=Cursors.Cross;}
// Clone mode copies the item touched by the previous click into the item under the cursor; cloning
// the whole document is refused with a message.
if(ClickMode==ReportClickMode.CloneItem){if(TouchedItem!=null){if(TouchedItem is bbReportItemDocument){MessageBox.Show(dp.thta());}
else{var clone=TouchedItem.Clone() as bbReportItem;item.AddItem(clone,LastMousePoint);}}}
if(ClickMode==ReportClickMode.AddPage){var page=new bbReportItemBlock();item.AddItem(page,LastMousePoint);}
if(ClickMode==ReportClickMode.AddText){var txt=new bbReportItemText();item.AddItem(txt,LastMousePoint);}
if(ClickMode==ReportClickMode.AddImage){var img=new bbReportItemImage();item.AddItem(img,LastMousePoint);}
// Any click ends an add or clone mode. Holding Alt keeps the existing selection and appends to it,
// and IndexOf keeps duplicates out.
ClickMode=ReportClickMode.Edit;TouchedItem=item;if((ModifierKeys&Keys.Alt)!=Keys.Alt){Selection.Clear();}
if(TouchedItem!=null){if(Selection.IndexOf(TouchedItem)==-1){Selection.Add(TouchedItem);}}
if(Props!=null){Props.SelectedObjects=Selection.ToArray();}
Invalidate();}
void EditScr_MouseUp(Object sender,MouseEventArgs e){TouchMode=bbReportTouchMode.NONE;}
/// <summary>
/// The grid is scaled by 10000 so rounding works in whole steps. For example, GridSize 0.5 gives
/// g=5000; V=1.3 gives 13000/5000=2.6, which rounds to 3, and 15000/10000=1.5.
/// </summary>
float SnapToGrid(float V){var g=Math.Round(ReportTemplate.GridSize*10000);return(float)(Math.Round(V*10000.0F/g)*g/10000.0f);}
void EditScr_MouseMove(Object sender,MouseEventArgs e){var p=PixelToUnit(e.X,e.Y);p.X=SnapToGrid(p.X);p.Y=SnapToGrid(p.Y);if(e.Button==MouseButtons.Right){Cursor=Cursors.NoMove2D;}
else{Cursor=Cursors.Cross;}
// The deltas come from two snapped points, so drags move in whole grid steps. RB resize also
// applies to the document, but the exact type check lets only other item types move or resize from
// LT.
var dx=p.X-LastMousePoint.X;var dy=p.Y-LastMousePoint.Y;if(TouchedItem!=null){if(e.Button==MouseButtons.Left){if(TouchMode==bbReportTouchMode.RB){TouchedItem.MoveRB(dx,dy);}
if(TouchedItem.GetType()!=typeof(bbReportItemDocument)){if(TouchMode==bbReportTouchMode.MOVE){TouchedItem.Move(dx,dy);}
if(TouchMode==bbReportTouchMode.LT){TouchedItem.MoveLT(dx,dy);}}}}
// A right drag pans by shifting the template's own offset.
if(e.Button==MouseButtons.Right){ReportTemplate.Move(dx,dy);}
LastMousePoint=p;LastMousePointPix=new Point(e.X,e.Y);this.Refresh();}
/// <summary>
/// Zoom keeps the unit point under the last cursor pixel fixed by moving the template by how far
/// that point shifted. The factors 1.2 and 0.8 are not inverses, so one notch in and one out leaves
/// 0.96 of the scale.
/// </summary>
void EditScr_MouseWheel(Object sender,MouseEventArgs e){var OLD=PixelToUnit(LastMousePointPix.X,LastMousePointPix.Y);if(e.Delta>0){ReportTemplate.Scale*=1.2F;}
else
{ReportTemplate.Scale*=0.8F;}
var NEW=PixelToUnit(LastMousePointPix.X,LastMousePointPix.Y);ReportTemplate.Move(NEW.X-OLD.X,NEW.Y-OLD.Y);

// Snapping the offset after zooming can nudge the view slightly off the cursor-anchored position.
ReportTemplate.Left=SnapToGrid(ReportTemplate.Left);ReportTemplate.Top=SnapToGrid(ReportTemplate.Top);LastMousePoint.X=SnapToGrid(NEW.X);LastMousePoint.Y=SnapToGrid(NEW.Y);this.Refresh();}
protected override void Dispose(bool disposing){if(disposing&&(components!=null)){components.Dispose();}
base.Dispose(disposing);}
/// <summary>
/// MouseWheel is wired in the constructor instead of here.
/// </summary>
IContainer components=null;void InitializeComponent(){SuspendLayout();AutoScaleMode=System.Windows.Forms.AutoScaleMode.None;Cursor=Cursors.Cross;Margin=new System.Windows.Forms.Padding(0);Name=dp.thtg();Size=new System.Drawing.Size(302,287);MouseDown+=new System.Windows.Forms.MouseEventHandler(EditScr_MouseDown);MouseMove+=new System.Windows.Forms.MouseEventHandler(EditScr_MouseMove);Paint+=new System.Windows.Forms.PaintEventHandler(EditScr_Paint);MouseUp+=new System.Windows.Forms.MouseEventHandler(EditScr_MouseUp);ResumeLayout(false);}}
}
