/*
 * Draws a scrollable table over a UiDataSource, taking the columns from its
 * Header.GetDisplayHeader() and the rows from its VisibleRows. Only the rows from FirstRow to one
 * past the page are painted. The scroll bars are child controls, and their values are the only
 * scroll state. OnPaint, RowAt, ColumnAt and the group-glyph hit test all use the same geometry
 * (ContentArea, RowHeight, HeaderHeight, GroupIndent), so they must change together. Clicks and
 * keys become calls on the data source (sort, group, expand, select), followed by a repaint and
 * SelectionChanged; a data refresh comes back through DataRefreshed, which is moved onto the UI
 * thread.
 */
using System.ComponentModel;

namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
/// Virtuální tabulka nad UiDataSource: hlavička (řazení klikem, Ctrl+klik grupuje), grupy
/// rozbalitelné klikem na šipku nebo dvojklikem, výběr řádků (Ctrl = přidat), posuvníky.
/// Vykresluje se jen viditelná část, takže zvládne i miliony řádků.
/// </summary>
public class UiTableView : UserControl
{
    /// <summary>
    /// Pixels per group level. It sets the indent of group glyphs and leaf text, and also the width
    /// of the clickable glyph area in OnMouseDown.
    /// </summary>
    private const int GroupIndent = 16;

    private UiDataSource? _dataSource;
    private readonly VScrollBar _vscroll;
    private readonly HScrollBar _hscroll;
    /// <summary>
    /// Position in Rows, not a row Id, with -1 meaning none. After a refresh it can point at a
    /// different row until the mouse moves again.
    /// </summary>
    private int _hoverIndex = -1;

    /// <summary>
    /// Raised after a click selection, a keyboard move and an expand or collapse. RefreshData and a
    /// DataSource change do not raise it.
    /// </summary>
    [Category("Behavior")]
    public event EventHandler? SelectionChanged;
    /// <summary>Před vykreslením buňky; handler může změnit zobrazovanou hodnotu (Value).</summary>
    [Category("Behavior")]
    public event EventHandler<GetCellValueEventArgs>? GetCellValue;
    [Category("Behavior")]
    public event EventHandler<DrawCellEventArgs>? DrawCell;
    [Category("Behavior")]
    public event EventHandler<DrawHeaderEventArgs>? DrawHeader;
    [Category("Behavior")]
    public event EventHandler<HeaderClickEventArgs>? HeaderClick;

    public UiTableView()
    {
        // All drawing happens in OnPaint into a back buffer, which prevents flicker. ResizeRedraw
        // repaints on every size change, and Selectable lets the control take focus for keyboard
        // navigation.
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
            | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        BackColor = Ui.GridEvenRowBackColor;
        Padding = new Padding(1);
        TabStop = true;

        _vscroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        _hscroll = new HScrollBar { Dock = DockStyle.Bottom, Visible = false };
        // OnPaint reads both offsets straight from the bars, so repainting is all a scroll needs.
        _vscroll.ValueChanged += (s, e) => Invalidate();
        _hscroll.ValueChanged += (s, e) => Invalidate();
        Controls.Add(_vscroll);
        Controls.Add(_hscroll);

        // Runs after the bars exist because the setter uses them; the control starts with an empty
        // source rather than null.
        DataSource = new UiDataSource();
    }

    /// <summary>Zobrazovaný zdroj dat; null vyprázdní tabulku.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UiDataSource? DataSource
    {
        get => _dataSource;
        set
        {
            // Detach from the old source first, so that source's refreshes no longer repaint this
            // control.
            if (_dataSource != null) _dataSource.DataRefreshed -= OnDataRefreshed;
            _dataSource = value;
            if (_dataSource != null) _dataSource.DataRefreshed += OnDataRefreshed;
            _hoverIndex = -1;
            // Offsets go back to zero before UpdateScrollBars recomputes the ranges for the new
            // rows and columns.
            _vscroll.Value = 0;
            _hscroll.Value = 0;
            UpdateScrollBars();
            Invalidate();
        }
    }

    /// <summary>Znovu zpracuje data zdroje (filtry, řazení, grupy) a překreslí tabulku.</summary>
    public void RefreshData()
    {
        // With a source present, the repaint does not happen here; it arrives via DataRefreshed
        // and OnDataRefreshed.
        if (_dataSource == null) { Invalidate(); return; }
        _dataSource.Refresh();
    }

    /// <summary>
    /// Text height plus padding. For example, a 15 px font gives 23 px rows and a 25 px header.
    /// </summary>
    private int RowHeight => Font.Height + 8;
    private int HeaderHeight => Font.Height + 10;
    /// <summary>
    /// Without a source this returns a new empty list, so callers can use Count and indexing
    /// without null checks.
    /// </summary>
    private List<UiDataSourceRow> Rows => _dataSource?.VisibleRows ?? new List<UiDataSourceRow>();

    private void OnDataRefreshed(object? sender, EventArgs e)
    {
        // DataRefreshed may fire on another thread, so the handler re-posts itself to the UI
        // thread before touching the scroll bars.
        if (InvokeRequired) { BeginInvoke(new Action(() => OnDataRefreshed(sender, e))); return; }
        UpdateScrollBars();
        Invalidate();
    }

    /// <summary>
    /// Used when expanding or collapsing changes how many rows are visible, which changes the
    /// vertical range.
    /// </summary>
    private void OnRowsChanged()
    {
        UpdateScrollBars();
        Invalidate();
        SelectionChanged?.Invoke(this, EventArgs.Empty);
    }

    #region Geometry

    private Rectangle ContentArea => new Rectangle(Padding.Left, Padding.Top,
        Math.Max(0, ClientSize.Width - Padding.Horizontal - (_vscroll.Visible ? _vscroll.Width : 0)),
        Math.Max(0, ClientSize.Height - Padding.Vertical - (_hscroll.Visible ? _hscroll.Height : 0)));

    /// <summary>
    /// At least one row. For example, a 200 px content height, 25 px header and 23 px rows give 175
    /// / 23 = 7.
    /// </summary>
    private int PageRows => Math.Max(1, (ContentArea.Height - HeaderHeight) / RowHeight);

    private List<UiColumn> Columns => _dataSource?.Header?.GetDisplayHeader() ?? new List<UiColumn>();

    /// <summary>Šířky sloupců; sloupce IsFillWidth si rovným dílem rozdělí volné místo.</summary>
    private int[] ColumnWidths(List<UiColumn> columns, int available)
    {
        // Extra space goes to the fill columns by integer division, so any remainder stays unused.
        // For example, 500 px available and widths 100 + 150 with two fill columns give 125 px
        // more to each. If the columns already overflow, the widths stay as declared.
        var widths = columns.Select(c => c.Width).ToArray();
        int fill = columns.Count(c => c.IsFillWidth);
        int extra = available - widths.Sum();
        if (fill > 0 && extra > 0)
            for (int i = 0; i < widths.Length; i++)
                if (columns[i].IsFillWidth) widths[i] += extra / fill;
        return widths;
    }

    private void UpdateScrollBars()
    {
        // Uses declared widths, not fill-expanded ones. Adding back the vertical bar's width
        // compares the total against the width as if there were no vertical bar.
        int total = Columns.Sum(c => c.Width);
        var area = ContentArea;
        bool h = total > area.Width + (_vscroll.Visible ? _vscroll.Width : 0);
        // Showing or hiding the horizontal bar changes the content height, so the area is read
        // again before PageRows is used below.
        if (_hscroll.Visible != h) { _hscroll.Visible = h; area = ContentArea; }
        if (h)
        {
            _hscroll.Maximum = total;
            _hscroll.LargeChange = Math.Max(1, area.Width);
            // The highest reachable value is Maximum - LargeChange + 1. With a total of 800 and an
            // area of 500, the offset is clamped to at most 301.
            _hscroll.Value = Math.Min(_hscroll.Value, Math.Max(0, total - _hscroll.LargeChange + 1));
        }
        else _hscroll.Value = 0;

        int count = Rows.Count;
        bool v = count > PageRows;
        _vscroll.Visible = v;
        if (v)
        {
            // With Maximum = count - 1 and LargeChange = PageRows, the top row reaches at most
            // count - PageRows. For example, 100 rows and 7 per page let the view go down to rows
            // 93–99.
            _vscroll.Maximum = count - 1;
            _vscroll.LargeChange = PageRows;
            _vscroll.SmallChange = 1;
            _vscroll.Value = Math.Min(_vscroll.Value, Math.Max(0, count - PageRows));
        }
        else _vscroll.Value = 0;
    }

    private int FirstRow => _vscroll.Visible ? _vscroll.Value : 0;

    private void ScrollTo(int first)
    {
        if (!_vscroll.Visible) return;
        // Clamped to the range 0..count - PageRows, the same limit as the bar itself; nothing
        // happens when all rows fit.
        _vscroll.Value = Math.Max(0, Math.Min(first, Math.Max(0, Rows.Count - PageRows)));
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // A new size changes ContentArea and PageRows; the ResizeRedraw style takes care of the
        // repaint.
        UpdateScrollBars();
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        // Row and header heights follow the font, so the page size and ranges change.
        UpdateScrollBars();
        Invalidate();
    }

    #endregion

    #region Painting

    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics;
        g.Clear(BackColor);
        var area = ContentArea;
        var columns = Columns;
        // Widths are computed once and shared by the header and the cells; ColumnAt computes them
        // the same way so clicks land on the painted columns.
        var widths = ColumnWidths(columns, area.Width);
        // Starts left of the area by the horizontal offset; the clip set below hides whatever
        // falls outside.
        int left = area.Left - (_hscroll.Visible ? _hscroll.Value : 0);
        // At least the area width, so backgrounds and lines span the full width even when the
        // columns are narrower.
        int rowWidth = Math.Max(area.Width, widths.Sum());
        g.SetClip(area);

        // Hlavička
        int x = left;
        var headerRect = new Rectangle(left, area.Top, rowWidth, HeaderHeight);
        using (var b = new SolidBrush(Ui.GridHeaderBackColor)) g.FillRectangle(b, headerRect);
        for (int i = 0; i < columns.Count; i++)
        {
            var rect = new Rectangle(x, area.Top, widths[i], HeaderHeight);
            PaintHeader(g, rect, columns[i], i);
            x += widths[i];
        }
        using (var pen = new Pen(Ui.GridBorderColor))
            g.DrawLine(pen, left, headerRect.Bottom - 1, left + rowWidth, headerRect.Bottom - 1);

        // Řádky (jen viditelné)
        var rows = Rows;
        int top = area.Top + HeaderHeight;
        // One row past the page, so a partly visible bottom row is drawn and clipped. With no
        // rows, last is -1 and the loop is skipped.
        int last = Math.Min(rows.Count - 1, FirstRow + PageRows);
        using var linePen = new Pen(Ui.GridLineColor);
        for (int r = FirstRow; r <= last; r++)
        {
            var row = rows[r];
            var rect = new Rectangle(left, top + (r - FirstRow) * RowHeight, rowWidth, RowHeight);
            bool selected = _dataSource!.IsSelected(row.Id);
            // Priority is selected, then group, then hover, then stripes. Stripes use the absolute
            // index r, so they stay with their rows while scrolling.
            Color back = selected ? Ui.GridSelectedBackColor
                : row.IsGroup ? Ui.GridGroupBackColor
                : r == _hoverIndex ? Ui.GridHoverBackColor
                : r % 2 == 0 ? Ui.GridEvenRowBackColor : Ui.GridOddRowBackColor;
            Color fore = selected ? Ui.GridSelectedForeColor : row.IsGroup ? Ui.GridGroupForeColor : Ui.GridNormalForeColor;
            using (var b = new SolidBrush(back)) g.FillRectangle(b, rect);

            // Group rows draw one caption across the whole row instead of cells.
            if (row.IsGroup)
                PaintGroupRow(g, rect, row, fore);
            else
            {
                x = left;
                for (int i = 0; i < columns.Count; i++)
                {
                    var cell = new Rectangle(x, rect.Top, widths[i], RowHeight);
                    PaintCell(g, cell, r, i, columns[i], row, selected, back, fore);
                    x += widths[i];
                }
            }
            g.DrawLine(linePen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
        }
        g.ResetClip();
    }

    private void PaintHeader(Graphics g, Rectangle rect, UiColumn column, int index)
    {
        var args = new DrawHeaderEventArgs
        {
            Graphics = g, Bounds = rect, Column = column, ColumnIndex = index, Value = column.Caption,
            DefaultBackColor = Ui.GridHeaderBackColor, DefaultForeColor = Ui.GridHeaderForeColor
        };
        // A handler may change Value or set Handled, which replaces the default text, arrow and
        // separator.
        DrawHeader?.Invoke(this, args);
        if (args.Handled) return;

        string text = args.Value?.ToString() ?? "";
        // The arrow is shown only when sorting is enabled or the column is grouped: ▼ for
        // descending, ▲ otherwise.
        if (column.SortDirection != null && (_dataSource!.IsSortingEnabled || column.IsGroup))
            text += column.SortDirection == UiSortDirection.Descending ? " \u25BC" : " \u25B2";
        // Only the bold copy is disposed; Font belongs to the control.
        var font = column.IsGroup ? new Font(Font, FontStyle.Bold) : Font;
        TextRenderer.DrawText(g, text, font, Rectangle.Inflate(rect, -4, 0), args.DefaultForeColor, Flags(column.Alignment));
        if (font != Font) font.Dispose();
        using var pen = new Pen(Ui.GridLineColor);
        g.DrawLine(pen, rect.Right - 1, rect.Top + 3, rect.Right - 1, rect.Bottom - 4);
    }

    private void PaintGroupRow(Graphics g, Rectangle rect, UiDataSourceRow row, Color fore)
    {
        // Glyph position is the left edge + 4 + level × GroupIndent; OnMouseDown computes the same
        // glyphLeft for its hit test.
        int indent = rect.Left + 4 + row.GroupLevel * GroupIndent;
        string glyph = _dataSource!.IsExpanded(row.Id) ? "\u25BE" : "\u25B8";
        TextRenderer.DrawText(g, glyph, Font, new Rectangle(indent, rect.Top, GroupIndent, rect.Height), fore,
            TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        var column = row.GroupColumn!;
        // Caption, group value and child count, with a null Children list shown as 0.
        string text = $"{column.Caption}: {column.GetValue(row.Data)} ({row.Children?.Count ?? 0})";
        using var bold = new Font(Font, FontStyle.Bold);
        TextRenderer.DrawText(g, text, bold, new Rectangle(indent + GroupIndent, rect.Top, rect.Right - indent - GroupIndent, rect.Height),
            fore, Flags(UiAlignment.Start));
    }

    private void PaintCell(Graphics g, Rectangle cell, int rowIndex, int columnIndex, UiColumn column,
        UiDataSourceRow row, bool selected, Color back, Color fore)
    {
        // GetCellValue runs first and may replace the text; DrawCell then receives that result as
        // its Value.
        object? original = column.GetValue(row.Data);
        var value = new GetCellValueEventArgs
        {
            RowIndex = rowIndex, ColumnIndex = columnIndex, Column = column, Row = row,
            OriginalValue = original, Value = original?.ToString() ?? ""
        };
        GetCellValue?.Invoke(this, value);

        var args = new DrawCellEventArgs
        {
            Graphics = g, Bounds = cell, RowIndex = rowIndex, ColumnIndex = columnIndex, Column = column, Row = row,
            Value = value.Value, IsSelected = selected, DefaultBackColor = back, DefaultForeColor = fore
        };
        DrawCell?.Invoke(this, args);
        if (args.Handled) return;

        var textRect = Rectangle.Inflate(cell, -4, 0);
        // Listy pod grupami odsadit jako v první buňce jejich grupy.
        if (columnIndex == 0 && row.GroupLevel > 0)
        {
            // For example, a level-2 leaf shifts 32 px right and loses 32 px of width.
            textRect.X += row.GroupLevel * GroupIndent;
            textRect.Width -= row.GroupLevel * GroupIndent;
        }
        TextRenderer.DrawText(g, args.Value?.ToString() ?? "", Font, textRect, fore, Flags(column.Alignment));
    }

    private static TextFormatFlags Flags(UiAlignment alignment)
    {
        // NoPrefix prints "&" literally, and EndEllipsis cuts long text with "…". Start and any
        // unknown alignment draw left-aligned.
        var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
        return alignment switch
        {
            UiAlignment.Center => flags | TextFormatFlags.HorizontalCenter,
            UiAlignment.End => flags | TextFormatFlags.Right,
            _ => flags | TextFormatFlags.Left
        };
    }

    #endregion

    #region Mouse & keyboard

    private int RowAt(int y)
    {
        int top = ContentArea.Top + HeaderHeight;
        if (y < top) return -1;
        // For example, y = 100, top 26, row height 23 and FirstRow 10 give 10 + 74 / 23 = 13.
        int index = FirstRow + (y - top) / RowHeight;
        return index < Rows.Count ? index : -1;
    }

    private int ColumnAt(int x, List<UiColumn> columns)
    {
        var area = ContentArea;
        var widths = ColumnWidths(columns, area.Width);
        int left = area.Left - (_hscroll.Visible ? _hscroll.Value : 0);
        for (int i = 0; i < widths.Length; i++)
        {
            // Walks the same scrolled layout as OnPaint; returns -1 right of the last column.
            if (x >= left && x < left + widths[i]) return i;
            left += widths[i];
        }
        return -1;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Takes focus so keyboard navigation continues from the click.
        Focus();
        if (_dataSource == null || e.Button != MouseButtons.Left) return;
        bool ctrl = (ModifierKeys & Keys.Control) != 0;

        if (e.Y >= ContentArea.Top && e.Y < ContentArea.Top + HeaderHeight)
        {
            var columns = Columns;
            int index = ColumnAt(e.X, columns);
            if (index < 0) return;
            var args = new HeaderClickEventArgs { Column = columns[index], ColumnIndex = index, IsCtrlPressed = ctrl };
            HeaderClick?.Invoke(this, args);
            if (args.Handled) return;
            // Ctrl toggles grouping. Otherwise sorting toggles only when allowed or the column is
            // grouped; if not, it returns without refreshing.
            if (ctrl)
                _dataSource.Header.ToggleGroup(columns[index].Id);
            else if (_dataSource.IsSortingEnabled || columns[index].IsGroup)
                _dataSource.Header.ToggleSort(columns[index].Id);
            else
                return;
            // The repaint for this refresh arrives through DataRefreshed.
            _dataSource.Refresh();
            return;
        }

        int r = RowAt(e.Y);
        if (r < 0) return;
        var row = Rows[r];
        // Mirrors PaintGroupRow's glyph position, including the horizontal offset, so only the
        // arrow area expands or collapses; the rest of the row selects.
        int glyphLeft = ContentArea.Left - (_hscroll.Visible ? _hscroll.Value : 0) + 4 + row.GroupLevel * GroupIndent;
        if (row.IsGroup && e.X >= glyphLeft && e.X < glyphLeft + GroupIndent)
        {
            _dataSource.ToggleExpand(row.Id);
            OnRowsChanged();
            return;
        }
        // The second argument is whether Ctrl is held.
        _dataSource.Select(row.Id, ctrl);
        Invalidate();
        SelectionChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        base.OnMouseDoubleClick(e);
        int r = RowAt(e.Y);
        if (r >= 0 && Rows[r].IsGroup)
        {
            _dataSource!.ToggleExpand(Rows[r].Id);
            OnRowsChanged();
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        int r = RowAt(e.Y);
        // Repaints only when the hovered row index actually changes.
        if (r != _hoverIndex) { _hoverIndex = r; Invalidate(); }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        if (_hoverIndex != -1) { _hoverIndex = -1; Invalidate(); }
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        // Math.Sign turns each wheel event into one step of the system's lines-per-notch; a
        // positive Delta scrolls up.
        ScrollTo(FirstRow - Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines);
    }

    protected override bool IsInputKey(Keys keyData)
    {
        // Without this, arrows and paging keys would move focus between controls instead of
        // reaching OnKeyDown.
        switch (keyData & Keys.KeyCode)
        {
            case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
            case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
                return true;
        }
        return base.IsInputKey(keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        var rows = Rows;
        if (_dataSource == null || rows.Count == 0) return;
        var current = _dataSource.SelectedRow;
        // -1 when nothing is selected or the selected row is not visible (for example inside a
        // collapsed group). Down then goes to row 0, and Up is clamped to 0.
        int index = current == null ? -1 : rows.FindIndex(x => x.Id == current.Id);

        // On a non-group row, Left and Right fall through to the switch, give int.MinValue and are
        // ignored.
        if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) && index >= 0 && rows[index].IsGroup)
        {
            if (e.KeyCode == Keys.Right) _dataSource.Expand(rows[index].Id);
            else _dataSource.Collapse(rows[index].Id);
            OnRowsChanged();
            return;
        }

        int target = e.KeyCode switch
        {
            Keys.Up => index - 1,
            Keys.Down => index + 1,
            Keys.PageUp => index - PageRows,
            Keys.PageDown => index + PageRows,
            Keys.Home => 0,
            Keys.End => rows.Count - 1,
            _ => int.MinValue
        };
        if (target == int.MinValue) return;
        // For example, index 5 with PageUp and 7 rows per page gives -2, which is clamped to 0.
        target = Math.Max(0, Math.Min(rows.Count - 1, target));
        // Shift is passed as the second argument of Select.
        _dataSource.Select(rows[target].Id, e.Shift);
        // Scrolls only as far as needed: a target above the view becomes the top row, and one
        // below becomes the bottom row.
        if (target < FirstRow) ScrollTo(target);
        else if (target >= FirstRow + PageRows) ScrollTo(target - PageRows + 1);
        Invalidate();
        SelectionChanged?.Invoke(this, EventArgs.Empty);
        // Marks the key as consumed only after a navigation actually happened.
        e.Handled = true;
    }

    #endregion
}
