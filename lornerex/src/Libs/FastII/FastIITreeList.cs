/*
 * Displays bound data objects as a grid whose rows can be grouped under collapsible group rows,
 * with sortable, filterable and resizable columns. Data goes into Rows through FromObjects or
 * AddRow, and PrepareRows or ResortRefilter then build the flat PreparedNodes list. Painting,
 * scrolling, mouse hit-testing and selection all index into PreparedNodes. SelectRow updates
 * selectedIndex and SelectedNodes and sets a flag, so the next UpdateScrolls, which runs at the
 * start of every paint, scrolls the current row into view. A text box laid over a column's filter
 * area edits that column's filter, refiltering on each keystroke or only when editing ends,
 * depending on DynamicFilter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections;

namespace lornerex.Libs.FastII
{
    using Graphics = System.Drawing.Graphics;
    [ToolboxBitmap("lornerex.Libs.FastII.FastIITreeList.bmp")]
    public partial class FastIITreeList : UserControl
    {
        /// <summary>
        /// Handlers may replace the frame, background and text colours and the font of one data row
        /// before it is drawn; they start as the grid-line colour, transparent, the control-text
        /// colour and the control's font.
        /// </summary>
        public delegate void PaintDataNodeDelegate(FastTreeGridNode node, bool selected, ref Color frameColor, ref Color backColor, ref Color textColor, ref Font font);
        /// <summary>
        /// Raised by SelectRow with the new index into PreparedNodes and that node's row.
        /// </summary>
        public delegate void TreeListOnSelectRow(int index, FastTreeGridRow row);
        /// <summary>
        /// Raised from _OnMouseDown for each column whose horizontal span contains a click in the
        /// rows area.
        /// </summary>
        public delegate void TreeListOnClickRowColumn(FastTreeListHeaderColumn c);

        public enum SelectionCommand
        {
            None,
            ClearSelection,
            AddInvertSelection,
            AddRange
        };

        #region [ Draw ]

        public event PaintDataNodeDelegate OnPaintDataNode;

        /// <summary>
        /// Draws one non-group row cell by cell over the prepared columns. Each cell is filled and
        /// framed unless that colour is transparent, then shows either a centred Image value or the
        /// formatted text on one line, trimmed with an ellipsis.
        /// </summary>
        public void PaintDataNode(Graphics g, int y, FastTreeGridNode node, bool selected)
        {
            Color FrameColor = FastIIColors.GridLine, BackColor = Color.Transparent, TextColor = SystemColors.ControlText;
            Font textfont = this.Font;
            // The colours are passed by ref, so the values left by the handlers apply to every
            // cell of this row.
            if (OnPaintDataNode != null) OnPaintDataNode(node, selected, ref FrameColor, ref BackColor, ref TextColor, ref textfont);
            foreach (FastTreeListHeaderColumn c in Header.PreparedColumns)
            {
                if (c.DynamicPaintVisible)
                {
                    // Group columns get no cell in data rows; PaintGroupNode draws the group rows.
                    if (!c.Group)
                    {
                        // Rectangle is a struct, so setting Y and Height changes only this local
                        // copy and not the column's stored rectangle.
                        Rectangle rect = c.DynamicPaintRect;
                        rect.Y = y;
                        rect.Height = RowHeight;
                        // clear
                        if (BackColor != Color.Transparent)
                        {
                            using (SolidBrush b = new SolidBrush(BackColor))
                            {
                                g.FillRectangle(b, rect);
                            }

                        }
                        if (FrameColor != Color.Transparent)
                        {
                            using (Pen b = new Pen(FrameColor))
                            {
                                g.DrawRectangle(b, rect);
                            }
                        }
                        object value = GetRowValue(node.Row, c);
                        if (value is Image)
                        {
                            Image ii = (value as Image);
                            if (ii != null) PaintImage(g, ii, rect);
                        }
                        else
                        {
                            string str = GetRowStrValue(node.Row, c);

                            using (StringFormat f = new StringFormat())
                            {
                                using (SolidBrush b = new SolidBrush(TextColor))
                                {
                                    f.LineAlignment = StringAlignment.Center;
                                    f.FormatFlags |= StringFormatFlags.NoWrap;
                                    f.Trimming = StringTrimming.EllipsisCharacter;
                                    // A NoClip column lets its text run on to the control's right
                                    // edge instead of stopping at the column width.
                                    if (c.NoClip) rect.Width = (this.Width - rect.Left);
                                    g.DrawString(str, textfont, b, rect, f);
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a group row. It starts at the group column's left edge and reaches the header's
        /// right edge. A square icon, as wide as the row is high, shows the opened or closed state,
        /// using the column's own image when set or else the FastIIGroupImages default. The group
        /// value text follows in the column's GroupValueColor.
        /// </summary>
        public void PaintGroupNode(Graphics g, int y, FastTreeGridNode node, bool selected)
        {
            FastTreeListHeaderColumn c = Header.PreparedColumns[node.ColumnIndex];
            Rectangle GroupRowRect = c.DynamicPaintRect;
            GroupRowRect.Y = y;
            GroupRowRect.Width = Header.DynamicPaintRect.Width - GroupRowRect.X;
            GroupRowRect.Height = RowHeight;
            string s = GetRowStrValue(node.Row, c);
            Rectangle ir = GroupRowRect;
            // The icon area is made square by setting its width to the row height.
            ir.Width = ir.Height;
            if (node.Opened)
            {
                Image ii = FastIIGroupImages.down;
                if (c.ImageOpenedGroup != null) ii = c.ImageOpenedGroup;
                PaintImage(g, ii, ir);
            }
            else
            {
                Image ii = FastIIGroupImages.right;
                if (c.ImageClosedGroup != null) ii = c.ImageClosedGroup;
                PaintImage(g, ii, ir);
            }
            // The text starts after the icon and loses the same width, so it ends at the same
            // right edge.
            GroupRowRect.X += ir.Height;
            GroupRowRect.Width -= ir.Height;
            // prepare group column
            using (StringFormat f = new StringFormat())
            {
                using (SolidBrush b = new SolidBrush(c.GroupValueColor))
                {
                    f.LineAlignment = StringAlignment.Center;
                    g.DrawString(s, this.Font, b, GroupRowRect, f);
                }
            }
        }

        /// <summary>
        /// Draws a row through the group or data painter. If the row is the current row or is in
        /// SelectedNodes, it then lays a selection colour with alpha 64 of 255 across it, so the
        /// row still shows through.
        /// </summary>
        private void PaintNode(Graphics g, int y, FastTreeGridNode node, bool selected)
        {
            // Without prepared columns there is no cell layout, so the row is left blank.
            if (Header.PreparedColumns == null) return;
            if (node.Group) PaintGroupNode(g, y, node, selected); else PaintDataNode(g, y, node, selected);
            // paint selections
            if (selected || SelectedNodes.IndexOf(node)!=-1)
            {
                // The overlay spans from x 0 to one pixel past the header's paint width.
                Rectangle sr = new Rectangle(0, y, Header.DynamicPaintRect.Width + 1, RowHeight);
                using (SolidBrush sb = new SolidBrush(Color.FromArgb(64, FastIIColors.GridSelection)))
                {
                    g.FillRectangle(sb, sr);
                }
            }
        }

        /// <summary>
        /// Centres the image in r at its natural size, moved one pixel right. For example, a 16×16
        /// image in a 20×20 rectangle gives x1 = y1 = 2 and is drawn at (r.X+3, r.Y+2). An image
        /// larger than r gets negative offsets and spills past r on both sides.
        /// </summary>
        public void PaintImage(Graphics g, Image i, Rectangle r)
        { // paint i onto r
            int x1 = (r.Width - i.Width) / 2;
            int y1 = (r.Height - i.Height) / 2;
            Rectangle rr = new Rectangle(r.X + x1 + 1, r.Y + y1, i.Width, i.Height);
            g.DrawImage(i, rr);
        }
        /// <summary>
        /// The order matters: UpdateScrolls runs first because it recomputes rowsRect,
        /// visibleRowCount and the scroll values used below. Then the header, the rows and the
        /// frame are drawn, and the filter box is placed last.
        /// </summary>
        private void _OnPaint(object sender, PaintEventArgs e)
        {
            UpdateScrolls();
            // header
            Header.Paint(this, e.Graphics, hScrollBar.Value, rowsRect.Width);
            // rows
            if (!preparing)
            {
                // The vertical scroll value is the index of the first visible row. For example,
                // value 10, 20 visible rows and 25 nodes draws nodes 10 to 24.
                int startindex = vScrollBar.Value;
                int endindex = startindex + visibleRowCount;
                if (endindex > PreparedNodes.Count) endindex = PreparedNodes.Count;
                for (int i = startindex; i < endindex; i++)
                {
                    // Row y is the header height plus the row's offset times RowHeight. With a 20
                    // px header and 18 px rows, the third visible row is at y = 56.
                    PaintNode(e.Graphics, Header.Height + ((i - startindex) * RowHeight), PreparedNodes[i], i == selectedIndex);
                }
            }
            else
            {
                // While PrepareRows is running, no rows are drawn and a text is centred in the
                // control instead.
                SizeF size = e.Graphics.MeasureString(d.dp.쿻큯(), this.Font);
                int x = (int)(this.Width - size.Width) / 2;
                int y = (int)(this.Height - size.Height) / 2;
                e.Graphics.DrawString(d.dp.쿻큯(), this.Font, Brushes.Blue, x, y);
            }
            // draw control frame
            Rectangle cr = ClientRectangle;
            // The frame is shrunk by one pixel, because DrawRectangle draws width+1 by height+1
            // pixels and would otherwise lose its right and bottom lines.
            cr.Width -= 1;
            cr.Height -= 1;
            using (Pen p = new Pen(FastIIColors.ControlFrame))
            {
                e.Graphics.DrawRectangle(p, cr);
            }
            // draw dynamic filter
            _DrawDynamicFilter(true);
        }

        #endregion

        #region [ Selection ]

        /// <summary>
        /// Setting this only stores the index and repaints. Unlike SelectRow, it leaves
        /// SelectedNodes, scrolling and OnSelectRow untouched.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public int SelectedIndex { get { return selectedIndex; } set { selectedIndex = value; this.Invalidate(); } }
        /// <summary>
        /// Index into PreparedNodes of the current row; SelectRow sets it to -1 when the list is
        /// empty.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Row of the current node, or null when the index is -1 or no nodes are prepared.
        /// </summary>
        public FastTreeGridRow SelectedRow
        {
            get
            {
                if (selectedIndex == -1) return null;
                if (PreparedNodes.Count == 0) return null;
                return PreparedNodes[selectedIndex].Row;
            }
        }

        /// <summary>
        /// Data object bound to the current row, or null when there is no current row.
        /// </summary>
        public object SelectedData
        {
            get
            {
                if (SelectedRow == null) return null;
                return SelectedRow.DataObject;
            }
        }

        public event TreeListOnSelectRow OnSelectRow;

        /// <summary>
        /// Together with lastClickIndex, lets _OnMouseDown treat a second click on the same row
        /// within 300 ms as a double click.
        /// </summary>
        private System.DateTime lastClickTime = System.DateTime.Now;
        private int lastClickIndex = -1;

        /// <summary>
        /// Clamps rowindex into PreparedNodes and applies the modifier keys: Ctrl toggles the node,
        /// Shift adds the range from the previous current row, and a plain call replaces the
        /// selection. It then stores the index, flags the row to be scrolled into view on the next
        /// paint, repaints and may raise OnSelectRow. With switchgroup set, it also toggles a group
        /// row and rebuilds the list.
        /// </summary>
        public void SelectRow(int rowindex, bool switchgroup, bool invokeevent)
        {
            // ModifierKeys is read when the call happens, so a call made from code while the user
            // holds Ctrl or Shift also takes those branches.
            if ((ModifierKeys & Keys.Control) != Keys.Control && (ModifierKeys & Keys.Shift) != Keys.Shift)
            {
                SelectedNodes.Clear();
            }
            // check
            if (rowindex < 0) rowindex = 0;
            // Examples: with 5 nodes, index 9 becomes 4 and -3 becomes 0. With no nodes the result
            // is -1, which is handled next.
            if (rowindex >= PreparedNodes.Count) rowindex = PreparedNodes.Count - 1;
            // With an empty list only the index is stored: no repaint and no event.
            if (rowindex == -1)
            {
                selectedIndex = rowindex;
                return;
            }
            FastTreeGridNode r = PreparedNodes[rowindex];
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (SelectedNodes.IndexOf(r) == -1)
                {
                    SelectedNodes.Add(r);
                }
                else
                {
                    // When a node is removed under Ctrl, the current row moves to the last node
                    // still in SelectedNodes.
                    if (SelectedNodes.Count > 1) // always leave one item selected
                    {
                        SelectedNodes.Remove(r);
                        rowindex = PreparedNodes.IndexOf(SelectedNodes[SelectedNodes.Count - 1]);
                    }
                }
            }
            else if ((ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                // The range runs between the previous current row and the new one, in either
                // order. For example, current 7 and a Shift-click on 3 adds nodes 3 to 7. The loop
                // checks bounds because selectedIndex may be -1.
                int mn = selectedIndex;
                int mx = rowindex;
                if (mn > mx)
                {
                    int ts = mn;
                    mn = mx;
                    mx = ts;
                }
                for (int inx = mn; inx <= mx; inx++)
                {
                    if (inx >= 0 && inx < PreparedNodes.Count)
                    {
                        if (SelectedNodes.IndexOf(PreparedNodes[inx]) == -1)
                        {
                            SelectedNodes.Add(PreparedNodes[inx]);
                        }
                    }
                }
            }
            else
            {
                if (SelectedNodes.IndexOf(r) == -1) SelectedNodes.Add(r);
            }
            selectedIndex = rowindex;
            // UpdateScrolls reads and clears this flag on the next paint.
            needScrollToSelected = true;
            this.Invalidate();
            // Under Ctrl the event reports the adjusted index, which may differ from the row
            // clicked.
            if (invokeevent) if (OnSelectRow != null) if (rowindex != -1) OnSelectRow(rowindex, PreparedNodes[rowindex].Row);
            // if group
            if (r.Group && switchgroup)
            {
                // ResortRefilter calls SelectRow again with switchgroup false, so the group is not
                // toggled a second time.
                r.Opened = !r.Opened;
                ResortRefilter();
            }
        }

        /// <summary>
        /// Closes any open filter editor, ends any column resize and takes focus. In the header,
        /// the first column hit wins among its resize grip, its filter area (when UseFilter) and
        /// its text area, which sorts. In the rows area, it works out the row from the y position,
        /// selects it and toggles it if it is a group, detects a double click and reports the
        /// columns under the point.
        /// </summary>
        private void _OnMouseDown(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            _EndTextFilter(); // need to close if opened
            resizingColumn = null;
            try
            {
                // Any exception from Focus is ignored, so the click still gets handled.
                this.Focus();
            }
            catch
            {
            }
            // header
            if (Header.DynamicPaintRect.Contains(p))
            {
                // Records whether the last press landed in the header (false) or in the rows
                // (true); it is read through DoubleClickedRow.
                doubleClickedRow = false;
                foreach (FastTreeListHeaderColumn c in Header.PreparedColumns)
                {
                    // if resizing header
                    if (c.DynamicResizeRect.Contains(p))
                    {
                        resizingColumn = c;
                        resizeStartX = e.X;
                        break;
                    }
                    // if clicked filter rect
                    if (Header.UseFilter)
                    {
                        if (c.DynamicFilterRect.Contains(p))
                        {
                            _BeginEditFilter(c);
                            break;
                        }
                    }

                    if (c.DynamicTextRect(Header.UseFilter).Contains(p))
                    {
                        // A new sort order needs the flat list rebuilt, which ResortRefilter does.
                        Header.SortBy(c, FastTreeListSortByCommand.Click);
                        ResortRefilter();
                        break;
                    }
                }
            }
            // rows
            if (rowsRect.Contains(p))
            {
                doubleClickedRow = true;
                // Example: 20 px header, 18 px rows, Y = 60 and scroll value 10 give 40/18 = 2,
                // plus 10, so row 12.
                int index = ((p.Y - Header.Height) / RowHeight) + vScrollBar.Value;
                // A click below the last row selects nothing, but OnClickRowColumn still fires
                // below.
                if (index < PreparedNodes.Count)
                {
                    SelectRow(index, true, true);
                    if (lastClickIndex == index)
                    {
                        // Each click, including both clicks of a double click, goes through
                        // SelectRow, so a double click on a group row toggles it twice.
                        if ((System.DateTime.Now - lastClickTime).TotalMilliseconds < 300)
                        {
                            if (OnDblClickRow != null) OnDblClickRow();
                        }
                    }
                    lastClickIndex = index;
                    lastClickTime = System.DateTime.Now;
                }
                if (OnClickRowColumn != null)
                {
                    foreach (FastTreeListHeaderColumn c in Header.PreparedColumns)
                    {
                        Rectangle r = c.DynamicPaintRect;
                        // The column's horizontal span is stretched over the full height of the
                        // rows area.
                        r.Y = rowsRect.Y;
                        r.Height = rowsRect.Height;
                        if (r.Contains(p))
                        {
                            OnClickRowColumn(c);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the cursor on each move and shows a split cursor over a resize grip. While
        /// resizingColumn is set, from a press on a grip until mouse up, it widens the column by
        /// the horizontal movement, with 8 px as the minimum width.
        /// </summary>
        private void _OnMouseMove(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            this.Cursor = Cursors.Arrow;
            if (Header.DynamicPaintRect.Contains(p))
            {
                foreach (FastTreeListHeaderColumn c in Header.PreparedColumns)
                {
                    // if resizing header
                    if (c.DynamicResizeRect.Contains(p))
                    {
                        this.Cursor = Cursors.VSplit;
                        break;
                    }
                }
            }
            if (resizingColumn != null)
            {
                // The delta is taken from the previous event, not from the press point. For
                // example, start at 100, then moves to 104 and 110 add 4 and then 6.
                int dg = e.X - resizeStartX;
                resizingColumn.ColumnWidth += dg;
                if (resizingColumn.ColumnWidth < 8) resizingColumn.ColumnWidth = 8;
                resizeStartX = e.X;
                this.Invalidate();
            }
        }

        private void _OnMouseUp(object sender, MouseEventArgs e)
        {
            // Ends any column resize started in _OnMouseDown.
            resizingColumn = null;
        }

        #endregion

        #region [ Filter Control ]

        /// <summary>
        /// Raised when Enter is pressed in the filter box, after the editor has closed.
        /// </summary>
        public event TreeListOnAcceptFilter OnAcceptFilter;
        public delegate void TreeListOnAcceptFilter();
        public delegate void TreeListOnDblClickRow();

        public event TreeListOnClickRowColumn OnClickRowColumn;
        public event TreeListOnDblClickRow OnDblClickRow;

        /// <summary>
        /// When true, each change in the filter box refilters at once. When false, changes are only
        /// marked and applied once when editing ends.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool DynamicFilter { get { return dynamicFilter; } set { dynamicFilter = value; } }
        private bool dynamicFilter = true;

        /// <summary>
        /// Opens the filter editor on the first prepared column bound to the named property; it
        /// does nothing if no column matches.
        /// </summary>
        public void BeginEditFilter(string PropName)
        {
            foreach (FastTreeListHeaderColumn c in Header.PreparedColumns)
            {
                if (c.DataConnection.PropertyName == PropName)
                {
                    _BeginEditFilter(c);
                    return;
                }
            }
        }

        /// <summary>
        /// Places the filter box over the filter rectangle of the column held in its Tag, inset one
        /// pixel on each side, and gives it focus if it is visible. When justdraw is true (the
        /// paint path), a hidden box is left alone.
        /// </summary>
        private void _DrawDynamicFilter(bool justdraw)
        {
            if (justdraw)
            {
                if (this.filterTextBox.Visible == false) return;
            }
            // Needs Tag to hold a column; _BeginEditFilter sets it before it first calls this
            // method.
            Rectangle r = (filterTextBox.Tag as FastTreeListHeaderColumn).DynamicFilterRect;
            filterTextBox.SetBounds(r.Left + 1, r.Top, r.Width - 2, r.Height);
            if (filterTextBox.Visible)
            {
                if (!filterTextBox.Focused) filterTextBox.Focus();
            }
        }

        /// <summary>
        /// Closes any open editor first so its pending change is applied. The flag stops
        /// TextChanged from refiltering while the box is loaded with the column's current filter
        /// text.
        /// </summary>
        private void _BeginEditFilter(FastTreeListHeaderColumn c)
        {
            updatingFilterText = true;
            try
            {
                if (filterTextBox.Visible == true) _EndTextFilter();
                filterTextBox.Tag = c;
                filterTextBox.Text = c.Filter;
                _DrawDynamicFilter(false);
                filterTextBox.Show();
                filterTextBox.Enabled = true;
                filterTextBox.Focus();
            }
            finally
            {
                updatingFilterText = false;
            }
        }

        private void _EndTextFilter()
        {
            // Hides and disables the box; in deferred mode only, a pending filter change is then
            // applied once.
            filterTextBox.Hide();
            filterTextBox.Enabled = false;
            if (!dynamicFilter)
            {
                if (filterChanged)
                {
                    filterChanged = false;
                    ResortRefilter();
                }
            }
        }

        private void _OnDynamicFilterKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) accepts the filter: it closes the editor, raises OnAcceptFilter
            // and marks the key handled so the box ignores it.
            if (e.KeyChar == Convert.ToChar(13))
            {
                _EndTextFilter();
                if (OnAcceptFilter != null) OnAcceptFilter();
                e.Handled = true;
            }
        }

        private void _OnDynamicFilterPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking every key as an input key lets arrow and page keys reach KeyDown instead of
            // moving focus away.
            e.IsInputKey = true;
        }

        private void _OnDynamicFilterKeyDown(object sender, KeyEventArgs e)
        {
            // Navigation keys go to the grid handler, so the current row moves while the filter is
            // being typed.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown)
            {
                _OnVGridKeyDown(sender, e);
            }
            if (filterTextBox.Visible == false && e.KeyCode == Keys.Enter)
            {
                _OnVGridKeyDown(sender, e);
            }
        }

        private void _OnDynamicFilterTextChanged(object sender, EventArgs e)
        {
            // Skips the TextChanged raised while _BeginEditFilter loads the text.
            if (updatingFilterText) return;
            (filterTextBox.Tag as FastTreeListHeaderColumn).Filter = filterTextBox.Text;
            if (dynamicFilter)
            {
                ResortRefilter();
            }
            else
            {
                filterChanged = true;
            }
        }

        /// <summary>
        /// Losing focus closes the editor like Enter does, but without raising OnAcceptFilter.
        /// </summary>
        private void _OnDynamicFilterLostFocus(object sender, EventArgs e)
        {
            _EndTextFilter();
        }

        #endregion

        #region [ Scrolls ]

        private int GetVirtualWidth()
        {
            return Header.Width;
        }

        /// <summary>
        /// Example: a 20 px header, 100 nodes and 18 px rows give 1820 px.
        /// </summary>
        private int GetVirtualHeight()
        {
            return Header.Height + PreparedNodes.Count * RowHeight;
        }

        /// <summary>
        /// Decides which scroll bars to show. Each bar that appears takes space from the other
        /// direction and may make the other bar needed too. It then sets rowsRect, visibleRowCount
        /// and the bar ranges, keeps the vertical value in range and scrolls the selected row into
        /// view if asked.
        /// </summary>
        public void UpdateScrolls()
        {
            int cw = this.ClientSize.Width;
            int ch = this.ClientSize.Height;
            bool usehbar = false;
            bool usevbar = false;
            bool waitingscrolls = true;
            // The loop stops after a pass that adds no bar, so at most three passes. Example:
            // client 400×300, virtual 390×500. Pass 1 adds the vertical bar, cw = 384. Pass 2
            // finds 384 < 390 and adds the horizontal bar. Pass 3 changes nothing.
            while (waitingscrolls)
            {
                waitingscrolls = false;
                if (cw < this.GetVirtualWidth() && !usehbar)
                {
                    usehbar = true;
                    ch -= hScrollBar.Height;
                    waitingscrolls = true;
                }
                if (ch < this.GetVirtualHeight() && !usevbar)
                {
                    usevbar = true;
                    cw -= vScrollBar.Width;
                    waitingscrolls = true;
                }
            }
            hScrollBar.Visible = usehbar;
            vScrollBar.Visible = usevbar;
            rowsRect = new Rectangle(0, Header.Height, cw, ch - Header.Height);
            if (rowsRect.Width < 0) rowsRect.Width = 0;
            if (rowsRect.Height < 0) rowsRect.Height = 0;
            // Only whole rows are counted. For example, a 100 px rows area with 18 px rows gives
            // 5.
            visibleRowCount = rowsRect.Height / RowHeight;
            // The horizontal bar counts columns: its range is 0 to NonFixedCount−1, and its value
            // is passed to Header.Paint in _OnPaint.
            if (hScrollBar.Visible && Header.NonFixedCount > 1)
            {
                hScrollBar.Minimum = 0;
                hScrollBar.LargeChange = 1;
                hScrollBar.Maximum = Header.NonFixedCount - 1;
            }
            else
            {
                hScrollBar.Value = 0;
            }
            if (!vScrollBar.Visible)
            {
                // Exceptions while resetting the hidden bar are ignored.
                try
                {
                    vScrollBar.Minimum = 0;
                    vScrollBar.Maximum = 0;
                    vScrollBar.Value = 0;
                }
                catch
                {
                }
            }
            else
            {
                vScrollBar.Minimum = 0;
                // With Maximum = Count−1 and LargeChange = visibleRowCount, WinForms lets the user
                // scroll only up to Count−visibleRowCount, so the last page is full.
                vScrollBar.Maximum = PreparedNodes.Count - 1;
                vScrollBar.LargeChange = visibleRowCount;
                vScrollBar.SmallChange = 1;
                // Example: 50 nodes, 20 visible rows and value 40 is pulled back to 30.
                if (vScrollBar.Value > (PreparedNodes.Count - visibleRowCount))
                {
                    vScrollBar.Value = (PreparedNodes.Count - visibleRowCount);
                }
            }
            // need scrolling
            if (needScrollToSelected)
            {
                needScrollToSelected = false;
                // scroll view up/down
                try
                {
                    // A row above the view becomes the first row. A row below it scrolls the view
                    // just enough to become the last row. Example: value 10, 20 visible rows,
                    // selected 35 gives 10 + (35−30) + 1 = 16, showing rows 16 to 35.
                    if (vScrollBar.Value > selectedIndex) vScrollBar.Value = selectedIndex;
                    if (selectedIndex >= (vScrollBar.Value + visibleRowCount))
                    {
                        vScrollBar.Value = vScrollBar.Value + ((selectedIndex - (vScrollBar.Value + visibleRowCount)) + 1);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Only a repaint is needed; _OnPaint reads the scroll values.
        /// </summary>
        private void _OnHScroll(object sender, ScrollEventArgs e)
        {
            this.Invalidate();
        }

        private void _OnVScroll(object sender, ScrollEventArgs e)
        {
           this.Invalidate();
        }

        #endregion

        #region [ General ]

        private bool doubleClickedRow = false;

        /// <summary>
        /// Keeps which groups are opened: FromObjects saves the states from the old rows, and
        /// PrepareRows restores them on the new ones.
        /// </summary>
        public FastTreeListGroupValuesStates GroupValuesStates = new FastTreeListGroupValuesStates();

        /// <summary>
        /// Created in the constructor; holds the columns, row height, sorting and filter settings.
        /// </summary>
        public FastTreeListHeader Header;

        /// <summary>
        /// FromObjects replaces it and AddRow adds to it; changes show only after PrepareRows or
        /// ResortRefilter.
        /// </summary>
        public FastTreeGridRows Rows = new FastTreeGridRows();

        /// <summary>
        /// Flat list of the rows currently shown, rebuilt by PrepareRows and ResortRefilter;
        /// selectedIndex, the vertical scroll value and the mouse row index all point into it.
        /// </summary>
        public List<FastTreeGridNode> PreparedNodes = new List<FastTreeGridNode>();

        /// <summary>
        /// Multi-selection by node object; ResortRefilter leaves it as it is.
        /// </summary>
        public List<FastTreeGridNode> SelectedNodes = new List<FastTreeGridNode>();

        /// <summary>
        /// Header is created after InitializeComponent, before anything can paint. Double buffering
        /// suits a control that draws all its rows in Paint. The wheel handler is hooked here
        /// rather than in InitializeComponent.
        /// </summary>
        public FastIITreeList()
        {
            InitializeComponent();
            Header = new FastTreeListHeader(this);
            this.DoubleBuffered = true;
            MouseWheel += new MouseEventHandler(this._OnMouseWheel);
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public FastTreeListHeaderColumn[] Columns
        {
            get
            {
                return Header.Columns;
            }
            set
            {
                Header.Columns = value;
                this.Invalidate();
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool DoubleClickedRow { get { return doubleClickedRow; } set { doubleClickedRow = value; } }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public int RowHeight
        {
            get { return Header.RowHeight; }
            set { Header.RowHeight = value; this.Invalidate(); }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool UseFilter
        {
            get { return Header.UseFilter; }
            set { Header.UseFilter = value; this.Invalidate(); }
        }

        /// <summary>
        /// Returns, in selection order, the data objects of selected nodes that are of type T; null
        /// and other objects are skipped.
        /// </summary>
        public System.Collections.Generic.List<T> GetSelectedObjects<T>()
        {
            System.Collections.Generic.List<T> res = new List<T>();
            foreach (FastTreeGridNode node in SelectedNodes)
            {
                if (node.Row.DataObject != null)
                {
                    if (node.Row.DataObject is T)
                    {
                        res.Add((T)node.Row.DataObject);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Returns each non-null data object of the shown rows once, in display order; repeats are
        /// found with IndexOf, so by Equals.
        /// </summary>
        public object[] GetObjects()
        {
            List<object> r = new List<object>();
            foreach (FastTreeGridNode i in PreparedNodes)
            {
                object o = i.Row.DataObject;
                if (o != null)
                {
                    if (r.IndexOf(o) == -1)
                    {
                        r.Add(o);
                    }
                }
            }
            return r.ToArray();
        }

        /// <summary>
        /// PrepareRows rebuilds the now empty list and sets the current index to -1.
        /// </summary>
        public void Clear()
        {
            SelectedNodes.Clear();
            Rows.Clear();
            PrepareRows();
        }

        #endregion

        #region [ Preparation ]

        public object GetRowValue(FastTreeGridRow row, string PropName)
        {
            // Finds the property's position in the header and reads the value at that position in
            // the row.
            int pi = Header.GetPropIndex(PropName);
            if (pi == -1) return d.dp.쿻퀊();
            return row.Values[pi];
        }

        /// <summary>
        /// A column not in the header's list is read straight from the row's object through its
        /// DataConnection. A position past the stored values returns a fixed value instead of
        /// throwing.
        /// </summary>
        public object GetRowValue(FastTreeGridRow row, FastTreeListHeaderColumn c)
        {
            int p = Header.GetColumnIndex(c);
            if (p == -1) return row.GetPropertyValue(c.DataConnection);
            if (p >= row.Values.Length) return d.dp.퀎();
            return row.Values[p];
        }

        /// <summary>
        /// A DateTime at or before the column's DateTimeNull gives a fixed result when
        /// DateTimeNullHide is set, and it may be converted to local time. IFormattable values use
        /// Format.FormatVALUE when that is not empty; other values use ToString, and null gives an
        /// empty string.
        /// </summary>
        public string GetRowStrValue(FastTreeGridRow row, FastTreeListHeaderColumn c)
        {
            object value = GetRowValue(row, c);
            if (value is DateTime && c.DateTimeNullHide && ((DateTime)value <= c.DateTimeNull)) return d.dp.퀣();
            if (value is DateTime && c.DateTimeToLocalTime) value = ((DateTime)value).ToLocalTime();
            string after = string.Empty;
            if (value != null)
            {
                if (c.Format.FormatVALUE != string.Empty)
                {
                    if (value is IFormattable)
                        after = ((IFormattable)value).ToString(c.Format.FormatVALUE, null);
                    else
                        after = value.ToString();
                }
                else
                {
                    after = value.ToString();
                }
            }
            return after;
        }

        /// <summary>
        /// Saves the group open states of the current rows, then builds new Rows, one per object,
        /// using the header's current data connections. A null sequence leaves Rows empty. The
        /// display changes only after PrepareRows, which also restores the saved states.
        /// </summary>
        public void FromObjects(IEnumerable e)
        {
            GroupValuesStates.SaveStates(Rows);
            Rows = new FastTreeGridRows();
            lornerex.Libs.DataModel.bbDataConnection[] props = Header.GetDataConnections();
            if (e != null)
            {
                foreach (object o in e)
                {
                    Rows.Add(new FastTreeGridRow(props, o));
                }
            }
        }

        /// <summary>
        /// Disables the control and sets preparing so the next paint shows the waiting text;
        /// DoEvents lets that paint happen before the work starts. The finally block re-enables the
        /// control and repaints even if preparation throws.
        /// </summary>
        public void PrepareRows()
        {
            this.Enabled = false;
            preparing = true;
            this.Invalidate();
            System.Windows.Forms.Application.DoEvents();
            try
            {
                Rows.PrepareRows(Header.GetTreeGridFilterHeaders());
                GroupValuesStates.LoadStates(Rows);
                PreparedNodes = Rows.GetRowList(Header.GetTreeGridFilterHeaders());
                // Clamps the index into the new list. For example, 12 with 5 nodes becomes 4; with
                // no nodes it becomes -1.
                if (selectedIndex < 0) selectedIndex = 0;
                if (selectedIndex >= PreparedNodes.Count) selectedIndex = PreparedNodes.Count - 1;
                SelectRow(selectedIndex, false, true);
            }
            finally
            {
                this.Enabled = true;
                preparing = false;
                this.Invalidate();
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Rebuilds the flat list from the already prepared Rows with the header's current sort and
        /// filters, skipping the preparation and state-restore steps. It reselects the same index,
        /// which may now hold a different node.
        /// </summary>
        public void ResortRefilter()
        {
            PreparedNodes = Rows.GetRowList(Header.GetTreeGridFilterHeaders());
            SelectRow(selectedIndex, false, true);
            this.Invalidate();
        }

        /// <summary>
        /// Sets the filter of the columns bound to the property and refilters the rows.
        /// </summary>
        /// <param name="propname"></param>
        /// <param name="filter"></param>
        public void Filter(string propname, string filter)
        {
            // Every prepared column bound to the property gets the filter, and then the list is
            // refiltered once.
            foreach (FastTreeListHeaderColumn c in Header.PreparedColumns)
            {
                if (c.DataConnection.PropertyName == propname) c.Filter = filter;
            }
            ResortRefilter();
        }

        #endregion

        #region [ Select by value ]

        /// <summary>
        /// Selects the first shown node whose property value matches. Both values must be
        /// IComparable; they match if CompareTo returns 0 or else if their ToString results are
        /// equal. A null value returns false.
        /// </summary>
        public bool SelectRow(string propname, object value)
        {
            if (value == null) return false;
            for (int i = 0; i < PreparedNodes.Count; i++)
            {
                FastTreeGridNode nd = PreparedNodes[i];
                object t = GetRowValue(nd.Row, propname);
                bool f = false;
                if (t != null)
                {
                    if (value is IComparable && t is IComparable)
                    {
                        try
                        {
                            // CompareTo throws ArgumentException for mismatched types such as int
                            // and long; the string check then still matches 5 and 5L as "5".
                            if ((value as IComparable).CompareTo(t) == 0) f = true;
                        }
                        catch (ArgumentException)
                        {
                        }
                        if (!f && value.ToString() == t.ToString()) f = true;
                    }
                    if (f == true)
                    {
                        SelectRow(i, false, true);
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region [ Adding ]

        public void AddRow(object DataObject)
        {
            // The new row is not shown until PrepareRows or ResortRefilter runs.
            Rows.Add(new FastTreeGridRow(Header.GetDataConnections(), DataObject));
        }

        public void UpdateRow(FastTreeGridRow row)
        {
            // Re-reads the row's values from its object's properties; this does not repaint.
            row.PrepareRowValuesFromProperties(Header.GetDataConnections());
        }

        public void UpdateRow()
        {
            if (SelectedRow != null)
            {
                UpdateRow(SelectedRow);
            }
        }

        public void AddRow(object DataObject1, object DataObject2)
        {
            Rows.Add(new FastTreeGridRow(Header.GetDataConnections(), DataObject1, DataObject2));
        }

        public void AddRow(object DataObject1, object DataObject2, object DataObject3)
        {
            Rows.Add(new FastTreeGridRow(Header.GetDataConnections(), DataObject1, DataObject2, DataObject3));
        }

        public void AddRowList(IList row)
        {
            // Builds the row from a list of values instead of from data connections.
            Rows.Add(new FastTreeGridRow(row));
        }

        #endregion

        /// <summary>
        /// Insets the client area by one pixel on each side; WinForms lays out docked children
        /// within DisplayRectangle, so the scroll bars stay inside the frame drawn in _OnPaint.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                r.X += 1; r.Y += 1; r.Width -= 2; r.Height -= 2;
                return r;
            }
        }

        #region [ Private declared variables ]

        /// <summary>
        /// Number of whole rows that fit in rowsRect; set by UpdateScrolls.
        /// </summary>
        private int visibleRowCount;
        /// <summary>
        /// Area below the header, not counting the visible scroll bars.
        /// </summary>
        private Rectangle rowsRect;
        private bool needScrollToSelected;
        /// <summary>
        /// True during PrepareRows; _OnPaint then draws the waiting text instead of rows.
        /// </summary>
        private bool preparing = false;
        /// <summary>
        /// Set while _BeginEditFilter loads the filter box, so TextChanged ignores that change.
        /// </summary>
        private bool updatingFilterText;
        /// <summary>
        /// Set in deferred mode when the filter text has changed but the rows have not yet been
        /// refiltered.
        /// </summary>
        private bool filterChanged;
        /// <summary>
        /// Column being resized; it is set on a press on a resize grip and cleared on mouse up or
        /// the next press.
        /// </summary>
        private FastTreeListHeaderColumn resizingColumn;
        /// <summary>
        /// X position of the last resize step.
        /// </summary>
        private int resizeStartX;

        #endregion
    }
}
