/*
 * Implements a Windows Forms report designer that edits one document tree rooted in _rootItem,
 * drawn on the r2d canvas in world coordinates. A left click hit-tests the tree, then either
 * inserts a new or cloned item into the hit item, chosen by whichever tool button is checked, or
 * selects the item and arms a drag that MouseMove applies in grid-snapped steps until MouseUp. The
 * selection list feeds the property grid and the style combo. Style and text edits apply to every
 * selected item of a fitting type, but dragging and deleting touch only the first. New and Open
 * replace the root outright, and the status label doubles as the current file path. Styles and
 * images live in the document and are copied into a combo box and a list box, which are rebuilt
 * whenever they may be stale.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.Ctrls;

namespace lornerex.Libs.Report
{
    using Graphics = System.Drawing.Graphics;
    /// <summary>
    /// Every handler reads _rootItem afresh rather than caching it, so replacing the root through
    /// New or Open redirects all later edits, painting and zooming to the new document.
    /// </summary>
    public class frmbbReport : Form
    {
        #region Private

        /// <summary>
        /// Owns the components created with it in InitializeComponent, the tab image list and
        /// bbImages, so Dispose can release them together.
        /// </summary>
        IContainer _components = null;
        /// <summary>
        /// Drag state: set from TouchItem's report on a plain selecting click, reset to NONE on
        /// every MouseDown before branching and on MouseUp; MouseMove acts only while it is MOVE,
        /// RB or LT.
        /// </summary>
        bbReportTouchMode _actualMode = bbReportTouchMode.NONE;
        /// <summary>
        /// The initial page is 180 by 260 world units, the same size New creates.
        /// </summary>
        bbReportItemDocument _rootItem = new bbReportItemDocument(180, 260);
        /// <summary>
        /// Guard flag, true only while SetDropDownFontStyle refills the combo, so the selection
        /// changes it causes are not written to the selected items.
        /// </summary>
        bool _lockEvents = false;
        /// <summary>
        /// Ordered selection; index 0 is the item SelectedItem returns and the one dragged or
        /// deleted. Duplicates are possible when Ctrl-clicking.
        /// </summary>
        List<bbReportItem> _selItems = new List<bbReportItem>();
        /// <summary>
        /// Last grid-snapped pointer position in world coordinates; both the insertion point and
        /// the base for drag deltas.
        /// </summary>
        PointF _m = new PointF(0, 0);

        #endregion

        #region Controls

        ToolStrip tsMain;
        ToolStripButton tsbNewFile;
        ToolStripButton tsbOpen;
        ToolStripButton tsbSave;
        ToolStripSeparator tss1;
        ToolStripButton tsbSelect;
        ToolStripButton tsbGroup;
        ToolStripButton tsbDelete;
        ToolStripSeparator tss2;
        ToolStripButton tsbBlock;
        ToolStripButton tsbText;
        ToolStripButton tsbImage;
        ToolStripButton tsbGraph;
        ToolStripSeparator tss3;
        ToolStripComboBox tscbFontStyleItem;
        ToolStripButton tsbAddFontStyle;
        ToolStripButton tsbRemoveFontStyle;
        ToolStripButton tsbEditFontStyle;
        ToolStripSeparator tss4;
        ToolStripButton tsbEditText;
        ToolStripButton tsbPrintFile;
        ToolStripSeparator tss5;
        ToolStripButton tsbExportMode;
        OpenFileDialog odlgReportFile;
        SaveFileDialog sdlgReportFile;
        MenuStrip msMain;
        ToolStripMenuItem miFile;
        ToolStripMenuItem miFileNew;
        ToolStripSeparator miFileSep1;
        ToolStripMenuItem miFileOpen;
        ToolStripMenuItem miFileSave;
        ToolStripMenuItem miFileSaveAs;
        ToolStripMenuItem miEdit;
        ToolStripMenuItem miSelect;
        ToolStripMenuItem miGroup;
        ToolStripMenuItem miDelete;
        ToolStripSeparator miEditSep1;
        ToolStripMenuItem miBlock;
        ToolStripMenuItem miText;
        ToolStripMenuItem miImage;
        ToolStripMenuItem miStyles;
        ToolStripMenuItem miAddFontStyle;
        ToolStripMenuItem miRemoveFontStyle;
        ToolStripMenuItem miEditFontStyle;
        ToolStripMenuItem miTools;
        ToolStripMenuItem miParams;
        ToolStripMenuItem miPrint;
        ToolStripMenuItem miUniqueNames;
        ToolStripMenuItem miImages;
        ToolStripMenuItem miImportImage;
        ToolStripMenuItem miImageRenameItem;
        ToolStripMenuItem miImageRemoveItem;
        ImageList imlTabs;
        OpenFileDialog odlgImage;
        Panel pnlMain;
        TabControl tabC1;
        TabPage tpDesign;
        Panel pnlDesign;
        ToolStrip tsZoom;
        ToolStripButton tsbZoomNahled;
        ToolStripSeparator tssZoom;
        ToolStripButton tsbZoomPercent100;
        ToolStripButton tsbZoomPercent75;
        ToolStripButton tsbZoomPercent50;
        ToolStripButton tsbZoomPercent25;
        TabPage tpImages;
        Label lblPreview;
        PictureBox picSource;
        Label lblImages;
        ListBox lbImages;
        Splitter splitter1;
        TabControl tabC2;
        TabPage tpProperties;
        PropertyGrid pgrid1;
        StatusStrip ssMain;
        ToolStripStatusLabel tslFile;
        ToolStripStatusLabel tslItemPath;
        OpenFileDialog ofdImportImage;
        /// <summary>
        /// Canvas that converts between screen pixels and world coordinates and raises OnRenderView
        /// to paint.
        /// </summary>
        bb2DScreen r2d;
        public bbImageSource bbImages;

        #endregion

        #region Components

        /// <summary>
        /// Localizes with bbApp.Lng, as the parameterless constructor does, but skips the fit-page
        /// call, so the view starts at r2d's own initial scale.
        /// </summary>
        public frmbbReport(bbLng lng)
        {
            InitializeComponent();

            // Lokalizace
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        public frmbbReport()
        {
            InitializeComponent();

            // Lokalizace
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            // Must come after InitializeComponent so that r2d exists; it fits the empty page into
            // view.
            tsbZoomNahled_Click(null, null);
        }

        /// <summary>
        /// The component container is disposed before the base form, which disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
                _components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// If the write throws, the exception reaches the caller before tslFile changes, so the
        /// stored path keeps pointing at the last successful save.
        /// </summary>
        private void SaveToFile(string path)
        {
            _rootItem.SaveToFile(path, true);

            // The status label also serves as the current file path, which Save reads back.
            tslFile.Text = path;
        }


        /// <summary>
        /// Cancelling the dialog writes nothing and leaves the stored path as it was.
        /// </summary>
        private void tsbSaveAs_Click(object sender, EventArgs e)
        {
            if (sdlgReportFile.ShowDialog() == DialogResult.OK)
                SaveToFile(sdlgReportFile.FileName);
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            // An empty label or the placeholder title set by New means the report has no path yet,
            // so Save goes through Save As.
            if (tslFile.Text == string.Empty || tslFile.Text == bbRes.tDocument)
            {
                tsbSaveAs_Click(sender, e);
                return;
            }

            // A real path is overwritten without a prompt.
            SaveToFile(tslFile.Text);
        }

        /// <summary>
        /// Cancelling changes nothing. Because _rootItem is assigned only from the returned
        /// document, a load that throws leaves the current document and path in place.
        /// </summary>
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            if (odlgReportFile.ShowDialog() == DialogResult.OK)
            {
                // The loaded document replaces the root. The property grid is cleared and the view
                // is refit to the new page.
                _rootItem = bbReportItemDocument.LoadFromFile(odlgReportFile.FileName);
                tslFile.Text = odlgReportFile.FileName;

                pgrid1.SelectedObject = null;
                tsbZoomNahled_Click(null, null);

                // The image list box would otherwise still show the old document's images.
                RefreshImageList();

                r2d.Invalidate();
            }
        }

        /// <summary>
        /// Discards the current document without asking to save; the old root is simply replaced.
        /// </summary>
        private void tsbNewFile_Click(object sender, EventArgs e)
        {
            // Same page size as the field initializer.
            _rootItem = new bbReportItemDocument(180, 260);
            // Putting the placeholder here is what makes the next Save fall through to Save As.
            tslFile.Text = bbRes.tDocument;
            tsbZoomNahled_Click(null, null);

            RefreshImageList();

            r2d.Invalidate();
        }


        /// <summary>
        /// Forces both tab controls to repaint after each resize of the form.
        /// </summary>
        private void tsrFormPropeties_Click(object sender, EventArgs e)
        {
            // Wired to the form's Resize event.
            tabC2.Refresh();
            tabC1.Refresh();
        }

        /// <summary>
        /// An edit in the grid can change an item's position, size or look, so the whole canvas is
        /// redrawn.
        /// </summary>
        private void pgrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            r2d.Invalidate();
        }

        /// <summary>
        /// Paint order matters: origin axes first, then the document, then selection marks on top.
        /// </summary>
        private void r2d_OnRenderView(Graphics g)
        {
            // The visible area in world units; drawing the axes across it makes them reach the
            // canvas edges at any pan or zoom.
            RectangleF gr = r2d.WorldRect;

            // Draws axes through the world origin across the visible area. A pen of width 0 draws
            // one pixel wide at any zoom.
            using (Pen p = new Pen(Color.Orange, 0))
            {
                g.DrawLine(p, gr.Left, 0, gr.Right, 0);
                g.DrawLine(p, 0, gr.Top, 0, gr.Bottom);
            }

            // The designer always paints in edit mode with shadows; only ExportMode varies.
            bbReportPaintParams prms = new bbReportPaintParams();
            prms.EditMode = true;
            prms.PaintShadow = true;
            // Read on every paint. The Export button toggles itself with CheckOnClick, and its
            // click only triggers a repaint.
            prms.ExportMode = tsbExportMode.Checked;

            _rootItem.Paint(g, prms);

            // Drawn after the document so selection marks stay on top.
            foreach (bbReportItem ri in _selItems)
                ri.PaintSelection(g);
        }




        /// <summary>
        /// The first element of the selection list, or null when the list is empty.
        /// </summary>
        private bbReportItem SelectedItem
        {
            get
            {
                if (_selItems.Count > 0)
                    return _selItems[0];
                else
                    return null;
            }
            // Without Ctrl the selection is replaced; with Ctrl the value is appended, so the same
            // item clicked twice appears twice. Setting null clears the list unless Ctrl is held.
            // The property grid always shows the whole list.
            set
            {
                if ((ModifierKeys & Keys.Control) != Keys.Control)
                    _selItems.Clear();

                if (value != null)
                    _selItems.Add(value);

                // Only a text item pushes its style name into the combo; selecting anything else
                // leaves the combo showing whatever it showed before.
                if (value is bbReportItemText)
                    SetDropDownFontStyle((value as bbReportItemText).FontStyle);

                pgrid1.SelectedObjects = _selItems.ToArray();
            }
        }

        /// <summary>
        /// Handles the left button only. TouchItem hit-tests the world point, returns the item
        /// under it or null, and reports through tm which touch mode the click would start.
        /// </summary>
        private void r2d_MouseDown(object s, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            bbReportTouchMode tm = bbReportTouchMode.NONE;
            // Converting the pixel position to world coordinates makes the hit test independent of
            // the current zoom and pan.
            bbReportItem ri = _rootItem.TouchItem(r2d.ScreenToWorld(e.X, e.Y), ref tm);

            // The status bar shows the hit item's path, or is cleared when nothing was hit.
            if (ri != null) 
                tslItemPath.Text = ri.GetFullPath();
            else 
                tslItemPath.Text = string.Empty;

            // Reset before any branch so that inserting an item never starts a drag. Only the
            // plain selection path at the end takes the touch mode reported by TouchItem.
            _actualMode = bbReportTouchMode.NONE;
            // Insert-copy mode puts a clone of the first selected item into the item under the
            // pointer. The page itself can't be inserted this way.
            if (ri != null && tsbGroup.Checked && SelectedItem != null)
            {
                if (SelectedItem is bbReportItemDocument)
                {
                    MessageBox.Show(bbRes.tCantAddPageToBlock);
                }
                else
                {
                    bbReportItem r = SelectedItem.Clone() as bbReportItem;
                    // The copy goes in at _m, the last snapped pointer position, not at the
                    // unsnapped click point.
                    ri.AddItem(r, _m);
                }

                // Unlike the add tools, insert-copy stays active and leaves the selection
                // unchanged, so each later click inserts another copy of the same item.
                r2d.Invalidate();
                return;
            }
            else if (ri != null && tsbBlock.Checked)
            {
                bbReportItem r = new bbReportItemBlock();
                ri.AddItem(r, _m);

                // Selecting the new item shows it in the property grid; with Ctrl held it is
                // appended to the existing selection instead.
                SelectedItem = r;

                // Drops back to the select tool after a single insertion.
                tsbSelect_Click(tsbSelect, null);

                r2d.Invalidate();
                return;
            }
            else if (ri != null && tsbText.Checked)
            {
                bbReportItem r = new bbReportItemText();
                ri.AddItem(r, _m);

                SelectedItem = r;

                tsbSelect_Click(tsbSelect, null);

                r2d.Invalidate();
                return;
            }
            else if (ri != null && tsbImage.Checked)
            {
                bbReportItem r = new bbReportItemImage();
                ri.AddItem(r, _m);

                SelectedItem = r;

                tsbSelect_Click(tsbSelect, null);

                r2d.Invalidate();
                return;
            }
            else if (ri != null && tsbGraph.Checked)
            {
                // Works like the other add tools. The Edit menu has no graph entry, so this mode
                // can only be reached from the toolbar.
                bbReportItem r = new bbReportItemGraph();
                ri.AddItem(r, _m);

                SelectedItem = r;

                tsbSelect_Click(tsbSelect, null);

                r2d.Invalidate();
                return;
            }
            else
            {
                // When TouchItem finds nothing, the page itself is selected, so the grid shows the
                // document's own properties.
                if (ri != null)
                    SelectedItem = ri;
                else
                    SelectedItem = _rootItem;
            }

            // Only this path arms a drag, and only when TouchItem reported a mode other than NONE.
            _actualMode = tm;
            r2d.Invalidate();
        }

        /// <summary>
        /// Snaps a world coordinate to the nearest multiple of GridSize after scaling the grid to
        /// whole ten-thousandths. Example: GridSize 2.5 gives m = 25000, and x = 7.3 gives 73000 /
        /// 25000 = 2.92, rounded to 3, so the result is 7.5. GridSize must be at least 0.00005, or
        /// m rounds to 0 and the result is not a number. Math.Round sends exact halves to the even
        /// neighbour, so a point midway between two grid lines may go either way.
        /// </summary>
        float MidToGrid(float x)
        {
            // asi pres nejaky tisice se zaokrouhluje, jinak to koliduje s vykreslenim
            double m = Math.Round(_rootItem.GridSize * 10000);

            return (float)(Math.Round(x * 10000 / m) * m / 10000);
        }

        /// <summary>
        /// Each event applies only the increment since the previous one. Example with GridSize 2.5:
        /// _m is (10, 10) and the pointer snaps to (12.5, 10), so the item moves by (2.5, 0) and _m
        /// becomes (12.5, 10).
        /// </summary>
        private void r2d_MouseMove(object s, MouseEventArgs e)
        {
            PointF p = r2d.ScreenToWorld(e.X, e.Y);
            p.X = MidToGrid(p.X);
            p.Y = MidToGrid(p.Y);

            // Only the first selected item is moved or resized, even when more are selected.
            if (_actualMode == bbReportTouchMode.MOVE && SelectedItem != null)
            {
                SelectedItem.Move(p.X - _m.X, p.Y - _m.Y);
                r2d.Invalidate();
            }

            if (_actualMode == bbReportTouchMode.RB && SelectedItem != null)
            {
                SelectedItem.MoveRB(p.X - _m.X, p.Y - _m.Y);
                r2d.Invalidate();
            }

            if (_actualMode == bbReportTouchMode.LT && SelectedItem != null)
            {
                SelectedItem.MoveLT(p.X - _m.X, p.Y - _m.Y);
                r2d.Invalidate();
            }

            // _m is updated on every move, dragging or not, so it always holds the last snapped
            // pointer position. MouseDown inserts new items there rather than at the click point,
            // and drag deltas are differences of two snapped points, so they are whole grid steps.
            _m = p;
        }

        /// <summary>
        /// A release of any button ends the drag, since the button is not checked here.
        /// </summary>
        private void r2d_MouseUp(object sender, MouseEventArgs e)
        {
            _actualMode = bbReportTouchMode.NONE;
        }



        /// <summary>
        /// Only the first selected item is deleted.
        /// </summary>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            // The root page can't be deleted. Setting null afterwards empties the selection unless
            // Ctrl is held.
            if (SelectedItem != null && SelectedItem != _rootItem)
            {
                SelectedItem.Delete();
                SelectedItem = null;

                r2d.Invalidate();
            }
        }


        // nasledujici metody se stejnym obsahem mi umoznuji tlacitka spojit
        private void tsbSelect_Click(object sender, EventArgs e)
        {
            // Works like a radio group: only the button passed as sender ends up checked. The menu
            // handlers below therefore pass the matching button instead of their own sender.
            tsbSelect.Checked = sender == tsbSelect;
            tsbGroup.Checked = sender == tsbGroup;
            tsbBlock.Checked = sender == tsbBlock;
            tsbText.Checked = sender == tsbText;
            tsbImage.Checked = sender == tsbImage;
            tsbGraph.Checked = sender == tsbGraph;
        }

        /// <summary>
        /// Menu entries reuse the toolbar's radio logic by passing the matching button as sender;
        /// the event arguments are not read.
        /// </summary>
        private void miSelect_Click(object sender, EventArgs e)
        {
            tsbSelect_Click(tsbSelect, null);
        }

        private void miGroup_Click(object sender, EventArgs e)
        {
            tsbSelect_Click(tsbGroup, null);
        }

        private void miBlock_Click(object sender, EventArgs e)
        {
            tsbSelect_Click(tsbBlock, null);
        }

        private void miText_Click(object sender, EventArgs e)
        {
            tsbSelect_Click(tsbText, null);
        }

        private void miImage_Click(object sender, EventArgs e)
        {
            tsbSelect_Click(tsbImage, null);
        }

        /// <summary>
        /// Sets scale and offset so the whole page rectangle is visible; the document loaders and
        /// New call it after replacing the root.
        /// </summary>
        private void tsbZoomNahled_Click(object sender, EventArgs e)
        {
            r2d.ViewFitToRect(_rootItem.Left, _rootItem.Top, _rootItem.Width, _rootItem.Height, 5);
        }

        private void tsbZoomPercent100_Click(object sender, EventArgs e)
        {
            // Sets the scale first, then centres the page in the view.
            r2d.ViewScaleProc(100);
            r2d.ViewCenterObject(_rootItem.Left, _rootItem.Top, _rootItem.Width, _rootItem.Height);
        }

        /// <summary>
        /// Same steps as the 100% button, at 75%.
        /// </summary>
        private void tsbZoomPercent75_Click(object sender, EventArgs e)
        {
            r2d.ViewScaleProc(75);
            r2d.ViewCenterObject(_rootItem.Left, _rootItem.Top, _rootItem.Width, _rootItem.Height);
        }

        private void tsbZoomPercent50_Click(object sender, EventArgs e)
        {
            r2d.ViewScaleProc(50);
            r2d.ViewCenterObject(_rootItem.Left, _rootItem.Top, _rootItem.Width, _rootItem.Height);
        }

        private void tsbZoomPercent25_Click(object sender, EventArgs e)
        {
            r2d.ViewScaleProc(25);
            r2d.ViewCenterObject(_rootItem.Left, _rootItem.Top, _rootItem.Width, _rootItem.Height);
        }





        /// <summary>
        /// Clearing the items also drops the selection, so picking the style that was shown before
        /// still raises SelectedIndexChanged and reapplies it.
        /// </summary>
        private void tscbFontStyleItem_DropDown(object s, EventArgs e)
        {
            // The list is refilled each time it opens, so styles added or removed since the last
            // fill are shown.
            tscbFontStyleItem.Items.Clear();

            foreach (bbReportStyle st in _rootItem.Styles)
                tscbFontStyleItem.Items.Add(st);
        }

        /// <summary>
        /// Refills the list and selects the style called fontstyle. _lockEvents stops the resulting
        /// SelectedIndexChanged from writing the style back onto the selected items. With no match,
        /// for example an empty name, nothing is selected; if names repeat, the last match wins.
        /// </summary>
        void SetDropDownFontStyle(string fontstyle)
        {
            // BeginUpdate stops the combo repainting during the rebuild; the finally block
            // restores drawing and resets the guard flag even if filling throws.
            tscbFontStyleItem.BeginUpdate();
            try
            {
                _lockEvents = true;

                tscbFontStyleItem.Items.Clear();

                foreach (bbReportStyle st in _rootItem.Styles)
                    tscbFontStyleItem.Items.Add(st);

                foreach (bbReportStyle st in _rootItem.Styles)
                    if (st.Name == fontstyle) tscbFontStyleItem.SelectedItem = st;
            }
            finally
            {
                tscbFontStyleItem.EndUpdate();
                _lockEvents = false;
            }
        }

        /// <summary>
        /// Callers pass a non-null style: SelectedIndexChanged checks for null first, and Add
        /// passes a style it has just created. Selected items of other types are left as they are.
        /// </summary>
        void SetItemFontStyleName(bbReportStyle fs)
        {
            // Only text and graph items take a style, and they store its name, not the style
            // object.
            foreach (bbReportItem item in _selItems)
            {
                if (item is bbReportItemText) (item as bbReportItemText).FontStyle = fs.Name;
                if (item is bbReportItemGraph) (item as bbReportItemGraph).FontStyle = fs.Name;
            }

            r2d.Invalidate();
        }

        /// <summary>
        /// Fires both from user picks and from programmatic changes; only user picks reach
        /// SetItemFontStyleName.
        /// </summary>
        private void tscbFontStyleItem_SelectedIndexChanged(object s, EventArgs e)
        {
            if (_lockEvents) return;
            // Clearing the list, as the DropDown handler does, leaves no selected item; that
            // change is ignored here.
            if (tscbFontStyleItem.SelectedItem == null) return;

            bbReportStyle fontstyle = tscbFontStyleItem.SelectedItem as bbReportStyle;
            SetItemFontStyleName(fontstyle);
        }

        /// <summary>
        /// The style is created first and filled in by the dialog. On Cancel it is dropped and the
        /// document's style list is unchanged.
        /// </summary>
        private void tsbAddFontStyle_Click(object s, EventArgs e)
        {
            bbReportStyle fs = new bbReportStyle();
            using (frmbbReportStyle frm = new frmbbReportStyle(fs))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    _rootItem.AddStyle(fs);

                    // A newly added style is applied at once to the current selection.
                    SetItemFontStyleName(fs);
                }
            }
        }

        /// <summary>
        /// Rebuilding with an empty name leaves the combo with no selection, so the removed style
        /// is no longer shown as current.
        /// </summary>
        private void tsbRemoveFontStyle_Click(object s, EventArgs e)
        {
            if (tscbFontStyleItem.SelectedItem == null) return;
            bbReportStyle fs = tscbFontStyleItem.SelectedItem as bbReportStyle;

            _rootItem.RemoveStyle(fs);

            SetDropDownFontStyle(string.Empty);

            r2d.Invalidate();
        }

        private void tsbEditFontStyle_Click(object s, EventArgs e)
        {
            if (tscbFontStyleItem.SelectedItem == null) return;
            bbReportStyle fs = tscbFontStyleItem.SelectedItem as bbReportStyle;

            // The dialog edits fs in place. The list is rebuilt afterwards so a changed name shows
            // up.
            using (frmbbReportStyle frm = new frmbbReportStyle(fs))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Reselects by the possibly new name, so the combo keeps showing the edited
                    // style.
                    SetDropDownFontStyle(fs.Name);
                }
            }

            r2d.Invalidate();
        }

        /// <summary>
        /// Requires the first selected item to be a text item. Other selected items that are not
        /// text are skipped when the result is applied.
        /// </summary>
        private void tsbEditText_Click(object s, EventArgs e)
        {
            if ((SelectedItem == null) || !(SelectedItem is bbReportItemText)) return;

            // The dialog starts with the first selected item's text. On OK the result goes to
            // every selected text item.
            using (frmbbReportEditText frmt = new frmbbReportEditText((SelectedItem as bbReportItemText).Text))
            {
                if (frmt.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (bbReportItem item in _selItems)
                        if (item is bbReportItemText) (item as bbReportItemText).Text = frmt.TEXT;

                }
            }

            r2d.Invalidate();
        }




        /// <summary>
        /// Printing is done entirely by the document.
        /// </summary>
        private void tsbPrintFile_Click(object sender, EventArgs e)
        {
            _rootItem.Print();
        }

        private void tsbRePaintFile_Click(object sender, EventArgs e)
        {
            r2d.Invalidate();
        }

        /// <summary>
        /// Renaming is done by the document; the canvas is not repainted here.
        /// </summary>
        private void tsbUniqueNames_Click(object sender, EventArgs e)
        {
            _rootItem.SetUniqueNames();
        }

        /// <summary>
        /// Attached to the File menu header's Click.
        /// </summary>
        private void tsbParams_Click(object sender, EventArgs e)
        {

        }

        private void frmbbReport_Load(object sender, EventArgs e)
        {

        }



        private void miImportImage_Click(object sender, EventArgs e)
        {
            if (ofdImportImage.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Load errors are shown to the user instead of propagating. The list is
                    // refreshed whether or not a file was chosen.
                    _rootItem.Images.LoadImage(ofdImportImage.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            RefreshImageList();
        }

        /// <summary>
        /// The list items are the bbReportImage objects themselves, so ListBox shows each one by
        /// its ToString text, and a later rename needs a full rebuild to show.
        /// </summary>
        private void RefreshImageList()
        {
            lbImages.Items.Clear();
            lbImages.Items.AddRange(_rootItem.Images.ToArray());
        }

        /// <summary>
        /// Also runs when the list loses its selection, for example after a rebuild; the preview is
        /// then emptied.
        /// </summary>
        private void lbImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            bbReportImage ri = lbImages.SelectedItem as bbReportImage;
            if (ri == null)
            {
                picSource.Image = null;
                return;
            }

            // The preview is looked up by name in the document's image store.
            picSource.Image = _rootItem.Images.GetImage(ri.Name);
        }

        /// <summary>
        /// Both dialog fields start with the current name. Cancel leaves the name unchanged, but
        /// the list is rebuilt either way.
        /// </summary>
        private void miImageRenameItem_Click(object sender, EventArgs e)
        {
            bbReportImage ri = lbImages.SelectedItem as bbReportImage;
            if (ri == null) return;

            using (frmbbReportRename frm = new frmbbReportRename())
            {
                frm.ePuvodni.Text = ri.Name;
                frm.eNovy.Text = ri.Name;

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The list is rebuilt afterwards because ListBox does not update an item's
                    // text when its Name changes.
                    ri.Name = frm.eNovy.Text;
                }
            }

            RefreshImageList();
        }

        /// <summary>
        /// Removes the image object from the document's store, then rebuilds the list so the entry
        /// disappears.
        /// </summary>
        private void miImageRemoveItem_Click(object sender, EventArgs e)
        {
            bbReportImage ri = lbImages.SelectedItem as bbReportImage;
            if (ri == null) return;

            _rootItem.Images.Remove(ri);

            RefreshImageList();
        }

        #region Designer

        /// <summary>
        /// Creates the control tree and wires the events; r2d exists only after this runs, which is
        /// why the constructors call it first. Several entries share handlers: tsbGroup, tsbBlock,
        /// tsbText, tsbImage, tsbGraph and the separator tss2 all go to tsbSelect_Click, the form's
        /// Resize goes to tsrFormPropeties_Click, and the Export button's Click only repaints.
        /// Layout is suspended during the build and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            _components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmbbReport));
            tsMain = new ToolStrip();
            tsbNewFile = new ToolStripButton();
            tsbOpen = new ToolStripButton();
            tsbSave = new ToolStripButton();
            tss1 = new ToolStripSeparator();
            tsbSelect = new ToolStripButton();
            tsbGroup = new ToolStripButton();
            tsbDelete = new ToolStripButton();
            tss2 = new ToolStripSeparator();
            tsbBlock = new ToolStripButton();
            tsbText = new ToolStripButton();
            tsbImage = new ToolStripButton();
            tsbGraph = new ToolStripButton();
            tss3 = new ToolStripSeparator();
            tscbFontStyleItem = new ToolStripComboBox();
            tsbAddFontStyle = new ToolStripButton();
            tsbRemoveFontStyle = new ToolStripButton();
            tsbEditFontStyle = new ToolStripButton();
            tss4 = new ToolStripSeparator();
            tsbEditText = new ToolStripButton();
            tsbPrintFile = new ToolStripButton();
            tss5 = new ToolStripSeparator();
            tsbExportMode = new ToolStripButton();
            odlgReportFile = new OpenFileDialog();
            sdlgReportFile = new SaveFileDialog();
            msMain = new MenuStrip();
            miFile = new ToolStripMenuItem();
            miFileNew = new ToolStripMenuItem();
            miFileSep1 = new ToolStripSeparator();
            miFileOpen = new ToolStripMenuItem();
            miFileSave = new ToolStripMenuItem();
            miFileSaveAs = new ToolStripMenuItem();
            miEdit = new ToolStripMenuItem();
            miSelect = new ToolStripMenuItem();
            miGroup = new ToolStripMenuItem();
            miDelete = new ToolStripMenuItem();
            miEditSep1 = new ToolStripSeparator();
            miBlock = new ToolStripMenuItem();
            miText = new ToolStripMenuItem();
            miImage = new ToolStripMenuItem();
            miStyles = new ToolStripMenuItem();
            miAddFontStyle = new ToolStripMenuItem();
            miRemoveFontStyle = new ToolStripMenuItem();
            miEditFontStyle = new ToolStripMenuItem();
            miTools = new ToolStripMenuItem();
            miParams = new ToolStripMenuItem();
            miPrint = new ToolStripMenuItem();
            miUniqueNames = new ToolStripMenuItem();
            miImages = new ToolStripMenuItem();
            miImportImage = new ToolStripMenuItem();
            miImageRenameItem = new ToolStripMenuItem();
            miImageRemoveItem = new ToolStripMenuItem();
            imlTabs = new ImageList(_components);
            odlgImage = new OpenFileDialog();
            pnlMain = new Panel();
            tabC1 = new TabControl();
            tpDesign = new TabPage();
            pnlDesign = new Panel();
            tsZoom = new ToolStrip();
            tsbZoomNahled = new ToolStripButton();
            tssZoom = new ToolStripSeparator();
            tsbZoomPercent100 = new ToolStripButton();
            tsbZoomPercent75 = new ToolStripButton();
            tsbZoomPercent50 = new ToolStripButton();
            tsbZoomPercent25 = new ToolStripButton();
            tpImages = new TabPage();
            lblPreview = new Label();
            picSource = new PictureBox();
            lblImages = new Label();
            lbImages = new ListBox();
            splitter1 = new Splitter();
            tabC2 = new TabControl();
            tpProperties = new TabPage();
            pgrid1 = new PropertyGrid();
            ssMain = new StatusStrip();
            tslFile = new ToolStripStatusLabel();
            tslItemPath = new ToolStripStatusLabel();
            ofdImportImage = new OpenFileDialog();
            r2d = new bb2DScreen();
            bbImages = new bbImageSource(_components);
            tsMain.SuspendLayout();
            msMain.SuspendLayout();
            pnlMain.SuspendLayout();
            tabC1.SuspendLayout();
            tpDesign.SuspendLayout();
            pnlDesign.SuspendLayout();
            tsZoom.SuspendLayout();
            tpImages.SuspendLayout();
            ((ISupportInitialize)picSource).BeginInit();
            tabC2.SuspendLayout();
            tpProperties.SuspendLayout();
            ssMain.SuspendLayout();
            SuspendLayout();
            // 
            // tsMain
            // 
            tsMain.ImageScalingSize = new Size(24, 24);
            tsMain.Items.AddRange(new ToolStripItem[] {
                tsbNewFile, tsbOpen, tsbSave, tss1, tsbSelect, tsbGroup, tsbDelete, tss2,
                tsbBlock, tsbText, tsbImage, tsbGraph, tss3, tscbFontStyleItem, tsbAddFontStyle,
                tsbRemoveFontStyle, tsbEditFontStyle, tss4, tsbEditText, tsbPrintFile, tss5, tsbExportMode });
            tsMain.Location = new Point(0, 24);
            tsMain.Name = "tsMain";
            tsMain.RenderMode = ToolStripRenderMode.System;
            tsMain.Size = new Size(929, 31);
            tsMain.TabIndex = 1;
            tsMain.Text = "tsMain";
            // 
            // tsbNewFile
            // 
            tsbNewFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbNewFile.Image = (Image)resources.GetObject("tsbNewFile.Image");
            tsbNewFile.ImageTransparentColor = Color.Magenta;
            tsbNewFile.Name = "tsbNewFile";
            tsbNewFile.Size = new Size(28, 28);
            tsbNewFile.Text = "Button";
            tsbNewFile.ToolTipText = "New report";
            tsbNewFile.Click += new EventHandler(tsbNewFile_Click);
            // 
            // tsbOpen
            // 
            tsbOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbOpen.Image = (Image)resources.GetObject("tsbOpen.Image");
            tsbOpen.ImageTransparentColor = Color.Magenta;
            tsbOpen.Name = "tsbOpen";
            tsbOpen.Size = new Size(28, 28);
            tsbOpen.Text = "Open";
            tsbOpen.ToolTipText = "Open report";
            tsbOpen.Click += new EventHandler(tsbOpen_Click);
            // 
            // tsbSave
            // 
            tsbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSave.Image = (Image)resources.GetObject("tsbSave.Image");
            tsbSave.ImageTransparentColor = Color.Magenta;
            tsbSave.Name = "tsbSave";
            tsbSave.Size = new Size(28, 28);
            tsbSave.Text = "Save";
            tsbSave.ToolTipText = "Save report";
            tsbSave.Click += new EventHandler(tsbSave_Click);
            // 
            // tss1
            // 
            tss1.Name = "tss1";
            tss1.Size = new Size(6, 31);
            // 
            // tsbSelect
            // 
            tsbSelect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSelect.Image = (Image)resources.GetObject("tsbSelect.Image");
            tsbSelect.ImageTransparentColor = Color.Magenta;
            tsbSelect.Name = "tsbSelect";
            tsbSelect.Size = new Size(28, 28);
            tsbSelect.Text = "Button";
            tsbSelect.ToolTipText = "Select";
            tsbSelect.Click += new EventHandler(tsbSelect_Click);
            // 
            // tsbGroup
            // 
            tsbGroup.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbGroup.Image = (Image)resources.GetObject("tsbGroup.Image");
            tsbGroup.ImageTransparentColor = Color.Magenta;
            tsbGroup.Name = "tsbGroup";
            tsbGroup.Size = new Size(28, 28);
            tsbGroup.Text = "Button";
            tsbGroup.ToolTipText = "Insert copy of selection";
            tsbGroup.Click += new EventHandler(tsbSelect_Click);
            // 
            // tsbDelete
            // 
            tsbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbDelete.Image = (Image)resources.GetObject("tsbDelete.Image");
            tsbDelete.ImageTransparentColor = Color.Magenta;
            tsbDelete.Name = "tsbDelete";
            tsbDelete.Size = new Size(28, 28);
            tsbDelete.Text = "Delete";
            tsbDelete.ToolTipText = "Delete item";
            tsbDelete.Click += new EventHandler(tsbDelete_Click);
            // 
            // tss2
            // 
            tss2.Name = "tss2";
            tss2.Size = new Size(6, 31);
            tss2.Click += new EventHandler(tsbSelect_Click);
            // 
            // tsbBlock
            // 
            tsbBlock.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbBlock.Image = (Image)resources.GetObject("tsbBlock.Image");
            tsbBlock.ImageTransparentColor = Color.Magenta;
            tsbBlock.Name = "tsbBlock";
            tsbBlock.Size = new Size(28, 28);
            tsbBlock.Text = "Block";
            tsbBlock.ToolTipText = "Add block";
            tsbBlock.Click += new EventHandler(tsbSelect_Click);
            // 
            // tsbText
            // 
            tsbText.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbText.Image = (Image)resources.GetObject("tsbText.Image");
            tsbText.ImageTransparentColor = Color.Magenta;
            tsbText.Name = "tsbText";
            tsbText.Size = new Size(28, 28);
            tsbText.Text = "Text";
            tsbText.ToolTipText = "Add text";
            tsbText.Click += new EventHandler(tsbSelect_Click);
            // 
            // tsbImage
            // 
            tsbImage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbImage.Image = (Image)resources.GetObject("tsbImage.Image");
            tsbImage.ImageTransparentColor = Color.Magenta;
            tsbImage.Name = "tsbImage";
            tsbImage.Size = new Size(28, 28);
            tsbImage.Text = "Image";
            tsbImage.ToolTipText = "Add image";
            tsbImage.Click += new EventHandler(tsbSelect_Click);
            // 
            // tsbGraph
            // 
            tsbGraph.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbGraph.Image = (Image)resources.GetObject("tsbGraph.Image");
            tsbGraph.ImageTransparentColor = Color.Magenta;
            tsbGraph.Name = "tsbGraph";
            tsbGraph.Size = new Size(33, 28);
            tsbGraph.Text = "Graph";
            tsbGraph.Click += new EventHandler(tsbSelect_Click);
            // 
            // tss3
            // 
            tss3.Name = "tss3";
            tss3.Size = new Size(6, 31);
            // 
            // tscbFontStyleItem
            // 
            tscbFontStyleItem.DropDownStyle = ComboBoxStyle.DropDownList;
            tscbFontStyleItem.Name = "tscbFontStyleItem";
            tscbFontStyleItem.Size = new Size(180, 31);
            tscbFontStyleItem.SelectedIndexChanged += new EventHandler(tscbFontStyleItem_SelectedIndexChanged);
            tscbFontStyleItem.DropDown += new EventHandler(tscbFontStyleItem_DropDown);
            // 
            // tsbAddFontStyle
            // 
            tsbAddFontStyle.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbAddFontStyle.Image = (Image)resources.GetObject("tsbAddFontStyle.Image");
            tsbAddFontStyle.ImageTransparentColor = Color.Magenta;
            tsbAddFontStyle.Name = "tsbAddFontStyle";
            tsbAddFontStyle.Size = new Size(28, 28);
            tsbAddFontStyle.Text = "Button";
            tsbAddFontStyle.ToolTipText = "Add font style";
            tsbAddFontStyle.Click += new EventHandler(tsbAddFontStyle_Click);
            // 
            // tsbRemoveFontStyle
            // 
            tsbRemoveFontStyle.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbRemoveFontStyle.Image = (Image)resources.GetObject("tsbRemoveFontStyle.Image");
            tsbRemoveFontStyle.ImageTransparentColor = Color.Magenta;
            tsbRemoveFontStyle.Name = "tsbRemoveFontStyle";
            tsbRemoveFontStyle.Size = new Size(28, 28);
            tsbRemoveFontStyle.Text = "Button";
            tsbRemoveFontStyle.ToolTipText = "Remove font style";
            tsbRemoveFontStyle.Click += new EventHandler(tsbRemoveFontStyle_Click);
            // 
            // tsbEditFontStyle
            // 
            tsbEditFontStyle.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbEditFontStyle.Image = (Image)resources.GetObject("tsbEditFontStyle.Image");
            tsbEditFontStyle.ImageTransparentColor = Color.Magenta;
            tsbEditFontStyle.Name = "tsbEditFontStyle";
            tsbEditFontStyle.Size = new Size(28, 28);
            tsbEditFontStyle.Text = "Button";
            tsbEditFontStyle.ToolTipText = "Edit font style";
            tsbEditFontStyle.Click += new EventHandler(tsbEditFontStyle_Click);
            // 
            // tss4
            // 
            tss4.Name = "tss4";
            tss4.Size = new Size(6, 31);
            // 
            // tsbEditText
            // 
            tsbEditText.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbEditText.Image = (Image)resources.GetObject("tsbEditText.Image");
            tsbEditText.ImageTransparentColor = Color.Magenta;
            tsbEditText.Name = "tsbEditText";
            tsbEditText.Size = new Size(28, 28);
            tsbEditText.Text = "Button";
            tsbEditText.ToolTipText = "Edit text";
            tsbEditText.Click += new EventHandler(tsbEditText_Click);
            // 
            // tsbPrintFile
            // 
            tsbPrintFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPrintFile.Image = (Image)resources.GetObject("tsbPrintFile.Image");
            tsbPrintFile.ImageTransparentColor = Color.Magenta;
            tsbPrintFile.Name = "tsbPrintFile";
            tsbPrintFile.Size = new Size(28, 28);
            tsbPrintFile.Text = "Print";
            tsbPrintFile.Click += new EventHandler(tsbPrintFile_Click);
            // 
            // tss5
            // 
            tss5.Name = "tss5";
            tss5.Size = new Size(6, 31);
            // 
            // tsbExportMode
            // 
            tsbExportMode.CheckOnClick = true;
            tsbExportMode.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbExportMode.Image = (Image)resources.GetObject("tsbExportMode.Image");
            tsbExportMode.ImageTransparentColor = Color.Magenta;
            tsbExportMode.Name = "tsbExportMode";
            tsbExportMode.Size = new Size(44, 28);
            tsbExportMode.Text = "Export";
            tsbExportMode.Click += new EventHandler(tsbRePaintFile_Click);
            // 
            // odlgReportFile
            // 
            odlgReportFile.DefaultExt = "rpt";
            odlgReportFile.DereferenceLinks = false;
            odlgReportFile.Filter = "Report (*.rpt)|*.rpt|All files (*.*)|*.*";
            // 
            // sdlgReportFile
            // 
            sdlgReportFile.DefaultExt = "rpt";
            sdlgReportFile.Filter = "Report (*.rpt)|*.rpt|All files (*.*)|*.*";
            // 
            // msMain
            // 
            msMain.Items.AddRange(new ToolStripItem[] { miFile, miEdit, miStyles, miTools, miImages });
            msMain.Location = new Point(0, 0);
            msMain.Name = "msMain";
            msMain.RenderMode = ToolStripRenderMode.System;
            msMain.Size = new Size(929, 24);
            msMain.TabIndex = 6;
            msMain.Text = "msMain";
            // 
            // miFile
            // 
            miFile.DropDownItems.AddRange(new ToolStripItem[] { miFileNew, miFileSep1, miFileOpen, miFileSave, miFileSaveAs });
            miFile.Name = "miFile";
            miFile.Size = new Size(57, 20);
            miFile.Text = "File";
            miFile.Click += new EventHandler(tsbParams_Click);
            // 
            // miFileNew
            // 
            miFileNew.Image = (Image)resources.GetObject("miFileNew.Image");
            miFileNew.Name = "miFileNew";
            miFileNew.Size = new Size(129, 22);
            miFileNew.Text = "New";
            miFileNew.Click += new EventHandler(tsbNewFile_Click);
            // 
            // miFileSep1
            // 
            miFileSep1.Name = "miFileSep1";
            miFileSep1.Size = new Size(126, 6);
            // 
            // miFileOpen
            // 
            miFileOpen.Image = (Image)resources.GetObject("miFileOpen.Image");
            miFileOpen.Name = "miFileOpen";
            miFileOpen.Size = new Size(129, 22);
            miFileOpen.Text = "Open";
            miFileOpen.Click += new EventHandler(tsbOpen_Click);
            // 
            // miFileSave
            // 
            miFileSave.Image = (Image)resources.GetObject("miFileSave.Image");
            miFileSave.Name = "miFileSave";
            miFileSave.Size = new Size(129, 22);
            miFileSave.Text = "Save";
            miFileSave.Click += new EventHandler(tsbSave_Click);
            // 
            // miFileSaveAs
            // 
            miFileSaveAs.Name = "miFileSaveAs";
            miFileSaveAs.Size = new Size(129, 22);
            miFileSaveAs.Text = "Save as";
            miFileSaveAs.Click += new EventHandler(tsbSaveAs_Click);
            // 
            // miEdit
            // 
            miEdit.DropDownItems.AddRange(new ToolStripItem[] { miSelect, miGroup, miDelete, miEditSep1, miBlock, miText, miImage });
            miEdit.Name = "miEdit";
            miEdit.Size = new Size(57, 20);
            miEdit.Text = "Edit";
            // 
            // miSelect
            // 
            miSelect.Image = (Image)resources.GetObject("miSelect.Image");
            miSelect.Name = "miSelect";
            miSelect.Size = new Size(146, 22);
            miSelect.Text = "Select";
            miSelect.Click += new EventHandler(miSelect_Click);
            // 
            // miGroup
            // 
            miGroup.Image = (Image)resources.GetObject("miGroup.Image");
            miGroup.Name = "miGroup";
            miGroup.Size = new Size(146, 22);
            miGroup.Text = "Insert copy";
            miGroup.Click += new EventHandler(miGroup_Click);
            // 
            // miDelete
            // 
            miDelete.Image = (Image)resources.GetObject("miDelete.Image");
            miDelete.Name = "miDelete";
            miDelete.Size = new Size(146, 22);
            miDelete.Text = "Delete";
            miDelete.Click += new EventHandler(tsbDelete_Click);
            // 
            // miEditSep1
            // 
            miEditSep1.Name = "miEditSep1";
            miEditSep1.Size = new Size(143, 6);
            // 
            // miBlock
            // 
            miBlock.Image = (Image)resources.GetObject("miBlock.Image");
            miBlock.Name = "miBlock";
            miBlock.Size = new Size(146, 22);
            miBlock.Text = "Add block";
            miBlock.Click += new EventHandler(miBlock_Click);
            // 
            // miText
            // 
            miText.Image = (Image)resources.GetObject("miText.Image");
            miText.Name = "miText";
            miText.Size = new Size(146, 22);
            miText.Text = "Add text";
            miText.Click += new EventHandler(miText_Click);
            // 
            // miImage
            // 
            miImage.Image = (Image)resources.GetObject("miImage.Image");
            miImage.Name = "miImage";
            miImage.Size = new Size(146, 22);
            miImage.Text = "Add image";
            miImage.Click += new EventHandler(miImage_Click);
            // 
            // miStyles
            // 
            miStyles.DropDownItems.AddRange(new ToolStripItem[] { miAddFontStyle, miRemoveFontStyle, miEditFontStyle });
            miStyles.Name = "miStyles";
            miStyles.Size = new Size(44, 20);
            miStyles.Text = "Styles";
            // 
            // miAddFontStyle
            // 
            miAddFontStyle.Image = (Image)resources.GetObject("miAddFontStyle.Image");
            miAddFontStyle.Name = "miAddFontStyle";
            miAddFontStyle.Size = new Size(168, 22);
            miAddFontStyle.Text = "Add style";
            miAddFontStyle.Click += new EventHandler(tsbAddFontStyle_Click);
            // 
            // miRemoveFontStyle
            // 
            miRemoveFontStyle.Image = (Image)resources.GetObject("miRemoveFontStyle.Image");
            miRemoveFontStyle.Name = "miRemoveFontStyle";
            miRemoveFontStyle.Size = new Size(168, 22);
            miRemoveFontStyle.Text = "Remove style";
            miRemoveFontStyle.Click += new EventHandler(tsbRemoveFontStyle_Click);
            // 
            // miEditFontStyle
            // 
            miEditFontStyle.Image = (Image)resources.GetObject("miEditFontStyle.Image");
            miEditFontStyle.Name = "miEditFontStyle";
            miEditFontStyle.Size = new Size(168, 22);
            miEditFontStyle.Text = "Edit style";
            miEditFontStyle.Click += new EventHandler(tsbEditFontStyle_Click);
            // 
            // miTools
            // 
            miTools.DropDownItems.AddRange(new ToolStripItem[] { miParams, miPrint, miUniqueNames });
            miTools.Name = "miTools";
            miTools.Size = new Size(63, 20);
            miTools.Text = "Tools";
            // 
            // miParams
            // 
            miParams.Image = (Image)resources.GetObject("miParams.Image");
            miParams.Name = "miParams";
            miParams.Size = new Size(236, 22);
            miParams.Text = "Parameters";
            // 
            // miPrint
            // 
            miPrint.Image = (Image)resources.GetObject("miPrint.Image");
            miPrint.Name = "miPrint";
            miPrint.Size = new Size(236, 22);
            miPrint.Text = "Print";
            miPrint.Click += new EventHandler(tsbPrintFile_Click);
            // 
            // miUniqueNames
            // 
            miUniqueNames.Name = "miUniqueNames";
            miUniqueNames.Size = new Size(236, 22);
            miUniqueNames.Text = "Unique names";
            miUniqueNames.Click += new EventHandler(tsbUniqueNames_Click);
            // 
            // miImages
            // 
            miImages.DropDownItems.AddRange(new ToolStripItem[] { miImportImage, miImageRenameItem, miImageRemoveItem });
            miImages.Name = "miImages";
            miImages.Size = new Size(62, 20);
            miImages.Text = "Images";
            // 
            // miImportImage
            // 
            miImportImage.Name = "miImportImage";
            miImportImage.Size = new Size(152, 22);
            miImportImage.Text = "Import image";
            miImportImage.Click += new EventHandler(miImportImage_Click);
            // 
            // miImageRenameItem
            // 
            miImageRenameItem.Name = "miImageRenameItem";
            miImageRenameItem.Size = new Size(152, 22);
            miImageRenameItem.Text = "Rename";
            miImageRenameItem.Click += new EventHandler(miImageRenameItem_Click);
            // 
            // miImageRemoveItem
            // 
            miImageRemoveItem.Name = "miImageRemoveItem";
            miImageRemoveItem.Size = new Size(152, 22);
            miImageRemoveItem.Text = "Delete";
            miImageRemoveItem.Click += new EventHandler(miImageRemoveItem_Click);
            // 
            // imlTabs
            // 
            imlTabs.ImageStream = (ImageListStreamer)resources.GetObject("imlTabs.ImageStream");
            imlTabs.TransparentColor = Color.Transparent;
            imlTabs.Images.SetKeyName(0, "item0");
            imlTabs.Images.SetKeyName(1, "item1");
            // 
            // odlgImage
            // 
            odlgImage.DefaultExt = "png";
            odlgImage.Filter = "Images|*.png;*.jpg;*.bmp;*.gif|All files (*.*)|*.*";
            // 
            // pnlMain
            // 
            pnlMain.BackColor = Color.LightSteelBlue;
            pnlMain.Controls.Add(tabC1);
            pnlMain.Controls.Add(splitter1);
            pnlMain.Controls.Add(tabC2);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 55);
            pnlMain.Name = "pnlMain";
            pnlMain.Padding = new Padding(4);
            pnlMain.Size = new Size(929, 598);
            pnlMain.TabIndex = 7;
            // 
            // tabC1
            // 
            tabC1.Controls.Add(tpDesign);
            tabC1.Controls.Add(tpImages);
            tabC1.Dock = DockStyle.Fill;
            tabC1.ImageList = imlTabs;
            tabC1.Location = new Point(233, 4);
            tabC1.Margin = new Padding(0);
            tabC1.Name = "tabC1";
            tabC1.SelectedIndex = 0;
            tabC1.Size = new Size(692, 590);
            tabC1.TabIndex = 10;
            // 
            // tpDesign
            // 
            tpDesign.Controls.Add(pnlDesign);
            tpDesign.Location = new Point(4, 23);
            tpDesign.Name = "tpDesign";
            tpDesign.Padding = new Padding(3);
            tpDesign.Size = new Size(684, 563);
            tpDesign.TabIndex = 1;
            tpDesign.Text = "Design";
            tpDesign.UseVisualStyleBackColor = true;
            // 
            // pnlDesign
            // 
            pnlDesign.BorderStyle = BorderStyle.Fixed3D;
            pnlDesign.Controls.Add(r2d);
            pnlDesign.Controls.Add(tsZoom);
            pnlDesign.Dock = DockStyle.Fill;
            pnlDesign.Location = new Point(3, 3);
            pnlDesign.Name = "pnlDesign";
            pnlDesign.Size = new Size(678, 557);
            pnlDesign.TabIndex = 2;
            // 
            // tsZoom
            // 
            tsZoom.Dock = DockStyle.Left;
            tsZoom.GripMargin = new Padding(0);
            tsZoom.ImageScalingSize = new Size(24, 24);
            tsZoom.Items.AddRange(new ToolStripItem[] { tsbZoomNahled, tssZoom, tsbZoomPercent100, tsbZoomPercent75, tsbZoomPercent50, tsbZoomPercent25 });
            tsZoom.Location = new Point(0, 0);
            tsZoom.Name = "tsZoom";
            tsZoom.RenderMode = ToolStripRenderMode.System;
            tsZoom.Size = new Size(29, 553);
            tsZoom.TabIndex = 1;
            tsZoom.Text = "tsZoom";
            // 
            // tsbZoomNahled
            // 
            tsbZoomNahled.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbZoomNahled.Image = (Image)resources.GetObject("tsbZoomNahled.Image");
            tsbZoomNahled.ImageTransparentColor = Color.Magenta;
            tsbZoomNahled.Name = "tsbZoomNahled";
            tsbZoomNahled.Size = new Size(26, 28);
            tsbZoomNahled.Text = "Fit page";
            tsbZoomNahled.Click += new EventHandler(tsbZoomNahled_Click);
            // 
            // tssZoom
            // 
            tssZoom.Name = "tssZoom";
            tssZoom.Size = new Size(26, 6);
            // 
            // tsbZoomPercent100
            // 
            tsbZoomPercent100.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbZoomPercent100.Image = (Image)resources.GetObject("tsbZoomPercent100.Image");
            tsbZoomPercent100.ImageTransparentColor = Color.Magenta;
            tsbZoomPercent100.Name = "tsbZoomPercent100";
            tsbZoomPercent100.Size = new Size(26, 28);
            tsbZoomPercent100.Text = "100%";
            tsbZoomPercent100.Click += new EventHandler(tsbZoomPercent100_Click);
            // 
            // tsbZoomPercent75
            // 
            tsbZoomPercent75.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbZoomPercent75.Image = (Image)resources.GetObject("tsbZoomPercent75.Image");
            tsbZoomPercent75.ImageTransparentColor = Color.Magenta;
            tsbZoomPercent75.Name = "tsbZoomPercent75";
            tsbZoomPercent75.Size = new Size(26, 28);
            tsbZoomPercent75.Text = "75%";
            tsbZoomPercent75.Click += new EventHandler(tsbZoomPercent75_Click);
            // 
            // tsbZoomPercent50
            // 
            tsbZoomPercent50.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbZoomPercent50.Image = (Image)resources.GetObject("tsbZoomPercent50.Image");
            tsbZoomPercent50.ImageTransparentColor = Color.Magenta;
            tsbZoomPercent50.Name = "tsbZoomPercent50";
            tsbZoomPercent50.Size = new Size(26, 28);
            tsbZoomPercent50.Text = "50%";
            tsbZoomPercent50.Click += new EventHandler(tsbZoomPercent50_Click);
            // 
            // tsbZoomPercent25
            // 
            tsbZoomPercent25.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbZoomPercent25.Image = (Image)resources.GetObject("tsbZoomPercent25.Image");
            tsbZoomPercent25.ImageTransparentColor = Color.Magenta;
            tsbZoomPercent25.Name = "tsbZoomPercent25";
            tsbZoomPercent25.Size = new Size(26, 28);
            tsbZoomPercent25.Text = "25%";
            tsbZoomPercent25.Click += new EventHandler(tsbZoomPercent25_Click);
            // 
            // tpImages
            // 
            tpImages.Controls.Add(lblPreview);
            tpImages.Controls.Add(picSource);
            tpImages.Controls.Add(lblImages);
            tpImages.Controls.Add(lbImages);
            tpImages.Location = new Point(4, 23);
            tpImages.Name = "tpImages";
            tpImages.Padding = new Padding(3);
            tpImages.Size = new Size(684, 563);
            tpImages.TabIndex = 2;
            tpImages.Text = "Images";
            tpImages.UseVisualStyleBackColor = true;
            // 
            // lblPreview
            // 
            lblPreview.AutoSize = true;
            lblPreview.Location = new Point(225, 16);
            lblPreview.Name = "lblPreview";
            lblPreview.Size = new Size(41, 13);
            lblPreview.TabIndex = 3;
            lblPreview.Text = "Preview";
            // 
            // picSource
            // 
            picSource.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            picSource.BorderStyle = BorderStyle.Fixed3D;
            picSource.Location = new Point(228, 32);
            picSource.Name = "picSource";
            picSource.Size = new Size(450, 524);
            picSource.SizeMode = PictureBoxSizeMode.Zoom;
            picSource.TabIndex = 2;
            picSource.TabStop = false;
            // 
            // lblImages
            // 
            lblImages.AutoSize = true;
            lblImages.Location = new Point(6, 16);
            lblImages.Name = "lblImages";
            lblImages.Size = new Size(86, 13);
            lblImages.TabIndex = 1;
            lblImages.Text = "Image list";
            // 
            // lbImages
            // 
            lbImages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lbImages.FormattingEnabled = true;
            lbImages.Location = new Point(6, 32);
            lbImages.Name = "lbImages";
            lbImages.Size = new Size(216, 524);
            lbImages.TabIndex = 0;
            lbImages.SelectedIndexChanged += new EventHandler(lbImages_SelectedIndexChanged);
            // 
            // splitter1
            // 
            splitter1.Location = new Point(229, 4);
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(4, 590);
            splitter1.TabIndex = 11;
            splitter1.TabStop = false;
            // 
            // tabC2
            // 
            tabC2.Controls.Add(tpProperties);
            tabC2.Dock = DockStyle.Left;
            tabC2.Location = new Point(4, 4);
            tabC2.Name = "tabC2";
            tabC2.SelectedIndex = 0;
            tabC2.Size = new Size(225, 590);
            tabC2.TabIndex = 9;
            // 
            // tpProperties
            // 
            tpProperties.Controls.Add(pgrid1);
            tpProperties.ImageIndex = 0;
            tpProperties.Location = new Point(4, 22);
            tpProperties.Name = "tpProperties";
            tpProperties.Padding = new Padding(3);
            tpProperties.Size = new Size(217, 564);
            tpProperties.TabIndex = 0;
            tpProperties.Text = "Properties";
            tpProperties.UseVisualStyleBackColor = true;
            // 
            // pgrid1
            // 
            pgrid1.BackColor = Color.White;
            pgrid1.Dock = DockStyle.Fill;
            pgrid1.Location = new Point(3, 3);
            pgrid1.Name = "pgrid1";
            pgrid1.Size = new Size(211, 558);
            pgrid1.TabIndex = 3;
            pgrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(pgrid1_PropertyValueChanged);
            // 
            // ssMain
            // 
            ssMain.Items.AddRange(new ToolStripItem[] { tslFile, tslItemPath });
            ssMain.Location = new Point(0, 653);
            ssMain.Name = "ssMain";
            ssMain.Size = new Size(929, 22);
            ssMain.TabIndex = 8;
            ssMain.Text = "ssMain";
            // 
            // tslFile
            // 
            tslFile.Name = "tslFile";
            tslFile.Size = new Size(16, 17);
            tslFile.Text = bbRes.tDocument;
            // 
            // tslItemPath
            // 
            tslItemPath.Name = "tslItemPath";
            tslItemPath.Size = new Size(68, 17);
            tslItemPath.Text = "Item path";
            // 
            // ofdImportImage
            // 
            ofdImportImage.DefaultExt = "png";
            ofdImportImage.Filter = "Images|*.png;*.jpg;*.bmp;*.gif|All files (*.*)|*.*";
            // 
            // r2d
            // 
            r2d.BackColor = Color.FromArgb(247, 240, 213);
            r2d.Dock = DockStyle.Fill;
            r2d.Location = new Point(29, 0);
            r2d.Margin = new Padding(8);
            r2d.Name = "r2d";
            r2d.Padding = new Padding(3);
            r2d.Size = new Size(645, 553);
            r2d.TabIndex = 1;
            r2d.MouseMove += new MouseEventHandler(r2d_MouseMove);
            r2d.OnRenderView += new bb2DScreen.RenderView(r2d_OnRenderView);
            r2d.MouseDown += new MouseEventHandler(r2d_MouseDown);
            r2d.MouseUp += new MouseEventHandler(r2d_MouseUp);
            // 
            // bbImages
            // 
            bbImages.ImagesPath = "Images";
            // 
            // frmbbReport
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(929, 675);
            Controls.Add(pnlMain);
            Controls.Add(tsMain);
            Controls.Add(msMain);
            Controls.Add(ssMain);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = msMain;
            Name = "frmbbReport";
            Text = "Report designer";
            Load += new EventHandler(frmbbReport_Load);
            Resize += new EventHandler(tsrFormPropeties_Click);
            tsMain.ResumeLayout(false);
            tsMain.PerformLayout();
            msMain.ResumeLayout(false);
            msMain.PerformLayout();
            pnlMain.ResumeLayout(false);
            tabC1.ResumeLayout(false);
            tpDesign.ResumeLayout(false);
            pnlDesign.ResumeLayout(false);
            pnlDesign.PerformLayout();
            tsZoom.ResumeLayout(false);
            tsZoom.PerformLayout();
            tpImages.ResumeLayout(false);
            tpImages.PerformLayout();
            ((ISupportInitialize)picSource).EndInit();
            tabC2.ResumeLayout(false);
            tpProperties.ResumeLayout(false);
            ssMain.ResumeLayout(false);
            ssMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
