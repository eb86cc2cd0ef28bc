/*
 * A Windows Forms user control that draws a scrollable, sortable and filterable grid whose rows
 * can be gathered under group nodes that open and close. Data enters as objects through
 * FromObjects or AddRow, which build rows in Rows from the header's property names. PrepareRows,
 * or ResortRefilter after a sort, filter or group toggle, flattens Rows into PreparedNodes.
 * Painting, selection, scrolling and mouse hit tests all index into that flat list. Each paint
 * recomputes the scroll bars and data area, then draws the header and the slice of PreparedNodes
 * that starts at the vertical scroll value. A single hidden text box is moved over a column's
 * filter area to edit that column's filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lornerex.Libs.Ctrls
{
    using Graphics = System.Drawing.Graphics;
  public class TreeList : UserControl
  {
    /// <summary>
    /// Holds the columns, row height and filter switch, plus the layout rectangles it computes
    /// while painting; several properties below only forward to it.
    /// </summary>
    public TreeListHeader Header = new TreeListHeader();
    public TreeListGroupValuesStates GroupValuesStates = new TreeListGroupValuesStates();
    /// <summary>
    /// Named fonts, looked up by name in FontStyle.
    /// </summary>
    private TreeListFontStyle[] fontStyles;
    /// <summary>
    /// Conditional row styles, scanned in array order by DataRowStyle.
    /// </summary>
    private TreeListDataRowStyle[] dataRowStyles;
    /// <summary>
    /// When true, each keystroke in the filter editor refilters at once; when false, the change
    /// waits until editing ends.
    /// </summary>
    private bool dynamicFilter = true;

    public TreeList()
    {
      InitializeComponent();
      // The whole control is redrawn on every scroll, selection change and resize, so drawing goes
      // through a back buffer.
      DoubleBuffered = true;
      // The wheel moves the selection, not the scroll position, through TreeList_MouseWheel.
      MouseWheel += new MouseEventHandler(TreeList_MouseWheel);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool DynamicFilter { get => dynamicFilter; set => dynamicFilter = value; }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public TreeListHeaderColumn[] Columns
    {
      get
      {
        return Header.Columns;
      }
      set
      {
        Header.Columns = value;
        Invalidate();
      }
    }

    public TreeGridRows Rows = new TreeGridRows();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public TreeListFontStyle[] FontStyles { get => fontStyles; set { fontStyles = value; Invalidate(); } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public TreeListDataRowStyle[] DataRowStyles { get => dataRowStyles; set => dataRowStyles = value; }

    /// <summary>
    /// Returns the font of the first style whose StyleName equals name, and the control's own Font
    /// when there are no styles or nothing matches.
    /// </summary>
    public Font FontStyle(string name)
    {
      if (FontStyles != null)
        foreach (var item in FontStyles)
          if (item.StyleName == name)
            return item.Font;
      return Font;
    }

    /// <summary>
    /// The first matching style wins. A style with an empty PropValue matches every row, so any
    /// style placed after it is never reached. Otherwise the row's value for PropName is compared
    /// as a string, e.g. PropName "State" and PropValue "1" match a row whose State value is the
    /// integer 1. With no match, a default style is returned.
    /// </summary>
    public TreeListDataRowStyle DataRowStyle(TreeGridNode node)
    {
      if (dataRowStyles != null)
        foreach (var item in dataRowStyles)
          if ((item.PropValue == string.Empty) || (item.PropValue == GetRowValue(node.Row, item.PropName)?.ToString()))
            return item;
      return new TreeListDataRowStyle();
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int RowHeight
    {
      get
      {
        return Header.RowHeight;
      }
      set
      {
        Header.RowHeight = value;
        Invalidate();
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool UseFilter
    {
      get
      {
        return Header.UseFilter;
      }
      set
      {
        Header.UseFilter = value;
        Invalidate();
      }
    }
    /// <summary>
    /// Returns the header's total width, which UpdateScrolls compares with the client width to
    /// decide on the horizontal bar.
    /// </summary>
    private int uiMaxScrollHeight { get { return Header.Width; } }
    /// <summary>
    /// Full content height, e.g. a 20 px header plus 50 nodes at 16 px gives 820.
    /// </summary>
    private int uiMaxClientHeight { get { return Header.Height + PreparedNodes.Count * RowHeight; } }

    /// <summary>
    /// Area below the header where rows are drawn, recomputed by every UpdateScrolls call.
    /// </summary>
    Rectangle dataRect;
    /// <summary>
    /// Set by SelectRow and consumed once by the next UpdateScrolls, which scrolls the selection
    /// into view.
    /// </summary>
    bool ensureSelectedVisible;
    /// <summary>
    /// Number of whole rows that fit in dataRect.
    /// </summary>
    int visibleRowCount;
    /// <summary>
    /// While true, painting shows a message instead of rows.
    /// </summary>
    bool preparing;
    /// <summary>
    /// Index into PreparedNodes; -1 when the list is empty.
    /// </summary>
    int selectedIndex;
    /// <summary>
    /// Loops because showing one bar takes space that can make the other one necessary. Each bar
    /// can switch on only once, so the loop ends. Example: a 400x300 client with a 390 px wide
    /// header and 500 px of content turns on the vertical bar in the first pass, leaving 384 px of
    /// width. The second pass then turns on the horizontal bar, and the third pass changes nothing.
    /// </summary>
    public void UpdateScrolls()
    {
      int usableWidth = ClientSize.Width;
      int usableHeight = ClientSize.Height;
      bool horizontalVisible = false;
      bool verticalVisible = false;
      bool cycle = true;
      while (cycle)
      {
        cycle = false;
        if ((usableWidth < uiMaxScrollHeight) && (!horizontalVisible))
        {
          horizontalVisible = true;
          usableHeight -= hScrollBar.Height;
          cycle = true;
        }
        if ((usableHeight < uiMaxClientHeight) && (!verticalVisible))
        {
          verticalVisible = true;
          usableWidth -= vScrollBar.Width;
          cycle = true;
        }
      }
      hScrollBar.Visible = horizontalVisible;
      vScrollBar.Visible = verticalVisible;
      dataRect = new Rectangle(0, Header.Height, usableWidth, usableHeight - Header.Height);
      if (dataRect.Width < 0)
        dataRect.Width = 0;
      if (dataRect.Height < 0)
        dataRect.Height = 0;
      // Integer division drops a partly visible last row, e.g. 100 / 16 gives 6.
      visibleRowCount = dataRect.Height / RowHeight;
      // The horizontal bar steps through whole non-fixed columns, and its value is the column
      // offset passed to Header.Paint. With one or no non-fixed column, the offset is reset to 0.
      if (hScrollBar.Visible && (Header.NonFixedCount > 1))
      {
        hScrollBar.Minimum = 0;
        hScrollBar.LargeChange = 1;
        hScrollBar.Maximum = Header.NonFixedCount - 1;
      }
      else
        hScrollBar.Value = 0;
      if (vScrollBar.Visible)
      {
        vScrollBar.Minimum = 0;
        // With Maximum at Count - 1 and LargeChange at the visible row count, the thumb covers the
        // visible rows. The clamp below keeps the top row at or below Count - visibleRowCount, so
        // shrinking the list leaves no blank space at the bottom.
        vScrollBar.Maximum = PreparedNodes.Count - 1;
        vScrollBar.LargeChange = visibleRowCount;
        vScrollBar.SmallChange = 1;
        if (vScrollBar.Value > (PreparedNodes.Count - visibleRowCount))
          vScrollBar.Value = PreparedNodes.Count - visibleRowCount;
      }
      else
        try
        {
          // A hidden bar is reset so drawing starts at the first node; any exception the scroll
          // bar raises here is ignored.
          vScrollBar.Minimum = 0;
          vScrollBar.Maximum = 0;
          vScrollBar.Value = 0;
        }
        catch
        {
        }
      // Scrolls by the least amount. A selection above the top becomes the top row. One below the
      // last visible row becomes the last row, e.g. value 10, 6 visible and selected 18: 18 >= 16,
      // so value = 10 + 2 + 1 = 13, showing rows 13 to 18.
      if (ensureSelectedVisible)
      {
        ensureSelectedVisible = false;
        try
        {
          if (vScrollBar.Value > selectedIndex)
            vScrollBar.Value = selectedIndex;
          if (selectedIndex >= (vScrollBar.Value + visibleRowCount))
            vScrollBar.Value = vScrollBar.Value + ((selectedIndex - (vScrollBar.Value + visibleRowCount)) + 1);
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Collects the data objects of the prepared nodes in display order, skipping nulls and
    /// dropping repeats found with IndexOf, which uses Equals.
    /// </summary>
    public object[] GetObjects()
    {
      List<object> res = new List<object>();
      foreach (var item in PreparedNodes)
      {
        var obj = item.Row.DataObject;
        if ((obj != null) && (res.IndexOf(obj) == -1))
          res.Add(obj);
      }
      return res.ToArray();
    }



    /// <summary>
    /// Rebuilds PreparedNodes right away, so the grid shows empty.
    /// </summary>
    public void Clear()
    {
      Rows.Clear();
      PrepareRows();
    }

    /// <summary>
    /// A name that maps to a header column reads the row's stored value. Any other name reads the
    /// property from the row's data object, so row styles and lookups can test properties that have
    /// no column.
    /// </summary>
    public object GetRowValue(TreeGridRow row, string PropName)
    {
      int index = Header.GetPropIndex(PropName);
      if (index == -1)
        return row.GetPropertyValue(PropName);
      else
        return row.Values[index];
    }

    /// <summary>
    /// An index past the end of the row's stored values returns a separate fallback value instead
    /// of raising an index error.
    /// </summary>
    public object GetRowValue(TreeGridRow row, TreeListHeaderColumn c)
    {
      int index = Header.GetColumnIndex(c);
      if (index == -1)
        return row.GetPropertyValue(c.PropName);
      else if (index < row.Values.Length)
        return row.Values[index];
      else
        return d.dp.퀎();
    }

    /// <summary>
    /// Turns a DateTime into local time when the column asks for it. A format string is applied
    /// only to IFormattable values, with a null provider, so the current culture applies (e.g.
    /// 3.14159 with "F2" gives "3.14"). A null value gives an empty string.
    /// </summary>
    public string GetRowStrValue(TreeGridRow row, TreeListHeaderColumn c)
    {
      object val = GetRowValue(row, c);
      if ((val is DateTime) && (c.DateTimeToLocalTime))
        val = ((DateTime)val).ToLocalTime();
      string res = string.Empty;
      if (val != null)
        if ((c.ValueFormatString != string.Empty) && (val is IFormattable))
          res = (val as IFormattable).ToString(c.ValueFormatString, null);
        else
          res = val.ToString();
      return res;
    }

    /// <summary>
    /// Replaces Rows with a new collection, reading each object's values for the header's current
    /// property names. PreparedNodes is not rebuilt, so PrepareRows must follow. A null argument
    /// leaves Rows empty.
    /// </summary>
    public void FromObjects(IEnumerable e)
    {
      Rows = new TreeGridRows();
      var Props = Header.GetPropertyNames();
      if (e != null)
        foreach (object Object in e)
          Rows.Add(new TreeGridRow(Props, Object));
    }

    /// <summary>
    /// The flattened, sorted and filtered node list that is shown; every row index in this control
    /// refers to it.
    /// </summary>
    public List<TreeGridNode> PreparedNodes = new List<TreeGridNode>();

    /// <summary>
    /// Disables the control and sets preparing, then pumps messages so the busy text is drawn
    /// before the rebuild starts. The finally block restores the control even if the rebuild
    /// throws. The selected index is then clamped into the new list.
    /// </summary>
    public void PrepareRows()
    {
      Enabled = false;
      preparing = true;
      Invalidate();
      Application.DoEvents();
      try
      {
        Rows.PrepareRows(Header.GetTreeGridFilterHeaders());
        PreparedNodes = Rows.GetRowList(Header.GetTreeGridFilterHeaders());
        // On an empty list the first clamp sets 0 and the second sets -1, which SelectRow treats
        // as no selection.
        if (selectedIndex < 0)
          selectedIndex = 0;
        if (selectedIndex >= PreparedNodes.Count)
          selectedIndex = PreparedNodes.Count - 1;
        SelectRow(selectedIndex, false, true);
      }
      finally
      {
        Enabled = true;
        preparing = false;
        Invalidate();
        Application.DoEvents();
      }
    }
    /// <summary>
    /// Rebuilds only the flat list from the already prepared Rows, using the current sort, filters
    /// and open states, without the busy display. The selection is kept by position, so after a
    /// filter change the same index may point at another row.
    /// </summary>
    public void ResortRefilter()
    {

      PreparedNodes = Rows.GetRowList(Header.GetTreeGridFilterHeaders());
      SelectRow(selectedIndex, false, true);
      Invalidate();
    }

    /// <summary>
    /// Sets the filter on every prepared column with that property name; an unknown name still
    /// triggers a refilter.
    /// </summary>
    public void Filter(string propname, string filter)
    {
      foreach (var item in Header.PreparedColumns)
      {
        if (item.PropName == propname)
        {
          item.Filter = filter;
        }
      }
      ResortRefilter();
    }

    /// <summary>
    /// Selects the first node in display order whose value matches and returns true. A match needs
    /// both values to be IComparable, and either the same type with CompareTo zero or equal
    /// ToString text. For example, int 5 and long 5 match through "5". A null value never matches.
    /// </summary>
    public bool SelectRow(string propname, object value)
    {
      if (value == null)
        return false;
      for (int i = 0; i < PreparedNodes.Count; i++)
      {
        TreeGridNode n = PreparedNodes[i];
        object prvalue = GetRowValue(n.Row, propname);
        bool equal = false;
        if (prvalue != null)
        {
          if ((value is IComparable) && (prvalue is IComparable))
          {
            if ((value.GetType() == prvalue.GetType()) && ((value as IComparable).CompareTo(prvalue) == 0))
              equal = true;
            else
              if (value.ToString() == prvalue.ToString())
              equal = true;
          }
          if (equal)
          {
            SelectRow(i, false, true);
            return true;
          }
        }
      }
      return false;
    }
    /// <summary>
    /// Only appends to Rows; the row is not shown until PrepareRows runs.
    /// </summary>
    public void AddRow(object DataObject)
    {
      Rows.Add(new TreeGridRow(Header.GetPropertyNames(), DataObject));
    }

    /// <summary>
    /// Re-reads the row's values from its data objects. Sort and filter are not reapplied, and no
    /// repaint is requested here.
    /// </summary>
    public void UpdateRow(TreeGridRow row)
    {
      row.PrepareRowValuesFromProperties(Header.GetPropertyNames());
    }

    public void UpdateRow()
    {
      if (SelectedRow != null)
        UpdateRow(SelectedRow);
    }

    public void AddRow(object DataObject1, object DataObject2)
    {
      Rows.Add(new TreeGridRow(Header.GetPropertyNames(), DataObject1, DataObject2));
    }

    public void AddRow(object DataObject1, object DataObject2, object DataObject3)
    {
      Rows.Add(new TreeGridRow(Header.GetPropertyNames(), DataObject1, DataObject2, DataObject3));
    }

    /// <summary>
    /// Builds the row from the listed values rather than from a data object's properties.
    /// </summary>
    public void AddRowList(IList row)
    {
      Rows.Add(new TreeGridRow(row));
    }


    /// <summary>
    /// The client area inset by one pixel on each side, inside the frame that the paint handler
    /// draws.
    /// </summary>
    public override Rectangle DisplayRectangle
    {
      get
      {
        Rectangle r = ClientRectangle;
        r.X += 1;
        r.Y += 1;
        r.Width -= 2;
        r.Height -= 2;
        return r;
      }
    }

    /// <summary>
    /// Centres the image at its own size without scaling, e.g. a 16 px image in a 20 px cell is
    /// offset by 2. A larger image gets negative offsets and spills outside r.
    /// </summary>
    public void PaintImage(Graphics g, Image i, Rectangle r)
    {
      if (i == null)
        return;
      int w2 = (r.Width - i.Width) / 2;
      int h2 = (r.Height - i.Height) / 2;
      Rectangle rr = new Rectangle(r.X + w2, r.Y + h2, i.Width, i.Height);
      g.DrawImage(i, rr);
    }

    /// <summary>
    /// Picks the row style and font once, then draws each column that the header layout marked
    /// visible, skipping group columns. A column with ValueImages shows the image mapped from the
    /// text value. An Image value is drawn directly. Anything else is drawn as single-line text,
    /// centred vertically and cut with an ellipsis.
    /// </summary>
    public void PaintDataNode(Graphics g, int y, TreeGridNode node, bool selected)
    {
      TreeListDataRowStyle DataRowStyle = this.DataRowStyle(node);
      Font font = FontStyle(DataRowStyle.FontStyle);
      foreach (var hi in Header.PreparedColumns)
      {
        if (hi.DynamicPaintVisible && (!hi.Group))
        {
          Rectangle r = hi.DynamicPaintRect;
          r.Y = y;
          r.Height = RowHeight;
          if (DataRowStyle.BackColor != Color.Transparent)
            using (SolidBrush sb = new SolidBrush(DataRowStyle.BackColor))
              g.FillRectangle(sb, r);
          if (DataRowStyle.FrameColor != Color.Transparent)
            using (Pen p = new Pen(DataRowStyle.FrameColor))
              g.DrawRectangle(p, r);
          if (hi.ValueImages != null && hi.ValueImages.Length > 0)
          {
            string value = GetRowStrValue(node.Row, hi);
            Image valueImage = hi.GetValueImage(value);
            if (valueImage != null)
              PaintImage(g, valueImage, r);
          }
          else
          {
            object value = GetRowValue(node.Row, hi);
            if (value is Image)
            {
              var bm = value as Image;
              if (bm != null)
                PaintImage(g, bm, r);
            }
            else
            {
              string strValue = GetRowStrValue(node.Row, hi);
              using (StringFormat sf = new StringFormat())
              using (SolidBrush sb = new SolidBrush(DataRowStyle.TextColor))
              {
                sf.LineAlignment = StringAlignment.Center;
                sf.FormatFlags |= StringFormatFlags.NoWrap;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                // Widens the cell to the control's right edge so the text can run over the columns
                // that follow.
                if (hi.NoClip)
                  r.Width = Width - r.Left;
                g.DrawString(strValue, font, sb, r, sf);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// A group row spans from its group column's left edge to the right edge of the header area. A
    /// square of RowHeight at its left holds the open or closed image. The column's own images
    /// replace the built-in ones, and ValueImages replaces both the image and the shown text
    /// according to the group value.
    /// </summary>
    public void PaintGroupNode(Graphics g, int y, TreeGridNode node, bool selected)
    {
      var col_node = Header.PreparedColumns[node.ColumnIndex];
      Rectangle r = col_node.DynamicPaintRect;
      r.Y = y;
      r.Width = Header.DynamicPaintRect.Width - r.X;
      r.Height = RowHeight;
      string strValue = GetRowStrValue(node.Row, col_node);
      Rectangle r1 = r;
      r1.Width = r1.Height;
      if (node.Opened)
      {
        Image im = Resources.opened;
        if (col_node.ImageOpenedGroup != null)
          im = col_node.ImageOpenedGroup;
        if (col_node.ValueImages != null && col_node.ValueImages.Length > 0)
        {
          im = col_node.GetValueImage(strValue);
          strValue = col_node.GetValueText(strValue, strValue);
        }
        PaintImage(g, im, r1);
      }
      else
      {
        Image im = Resources.closed;
        if (col_node.ImageClosedGroup != null)
          im = col_node.ImageClosedGroup;
        if (col_node.ValueImages != null && col_node.ValueImages.Length > 0)
        {
          im = col_node.GetValueImage(strValue);
          strValue = col_node.GetValueText(strValue, strValue);
        }
        PaintImage(g, im, r1);
      }
      // The text starts after the square image cell.
      r.X += r1.Height;
      r.Width -= r1.Height;
      using (StringFormat sf = new StringFormat())
      using (SolidBrush sb = new SolidBrush(col_node.GroupValueColor))
      {
        var fnt = FontStyle(col_node.GroupValueStyle);
        sf.LineAlignment = StringAlignment.Center;
        g.DrawString(strValue, fnt, sb, r, sf);
      }
    }

    /// <summary>
    /// The selection is drawn after the content as a translucent blue layer over the full row
    /// width.
    /// </summary>
    private void PaintNode(Graphics g, int y, TreeGridNode node, bool selected)
    {

      if (Header.PreparedColumns == null)
        return;
      if (node.Group)
        PaintGroupNode(g, y, node, selected);
      else
        PaintDataNode(g, y, node, selected);
      if (selected)
      {
        Rectangle r = new Rectangle(0, y, Header.DynamicPaintRect.Width + 1, RowHeight + 1);
        using (SolidBrush sb = new SolidBrush(Color.FromArgb(50, Color.Blue)))
          g.FillRectangle(sb, r);
      }
    }

    /// <summary>
    /// UpdateScrolls runs on every paint, so the layout follows size and list changes. The header
    /// must paint before the nodes, because its Paint sets the Dynamic rectangles that node drawing
    /// and mouse hit tests read. Any exception is drawn as text on black instead of escaping the
    /// handler.
    /// </summary>
    private void TreeList_Paint(object sender, PaintEventArgs e)
    {
      try
      {
        UpdateScrolls();

        Header.Paint(this, e.Graphics, hScrollBar.Value, dataRect.Width);

        if (!preparing)
        {
          // The first drawn node is the scroll value, and each following one is RowHeight lower,
          // e.g. scroll 30, header 20, row height 16: node 32 is drawn at y = 20 + 2 * 16 = 52.
          int ynum = vScrollBar.Value;
          int ynum_max = ynum + visibleRowCount;
          if (ynum_max > PreparedNodes.Count)
            ynum_max = PreparedNodes.Count;
          for (int y = ynum; y < ynum_max; y++)
            PaintNode(e.Graphics, Header.Height + (y - ynum) * RowHeight, PreparedNodes[y], (y == selectedIndex));
        }
        else
        {
          // While preparing, a text message is centred in the control instead of rows.
          int w = (int)(Width - e.Graphics.MeasureString(d.dp.쿻큯(), this.Font).Width) / 2;
          int h = (int)(Height - e.Graphics.MeasureString(d.dp.쿻큯(), this.Font).Height) / 2;
          e.Graphics.DrawString(d.dp.쿻큯(), this.Font, Brushes.Blue, w, h);
        }
        Rectangle rForFill = ClientRectangle;
        rForFill.Width -= 1;
        rForFill.Height -= 1;
        e.Graphics.DrawRectangle(SystemPens.WindowFrame, rForFill);
        // Keeps an open filter editor over its column's filter area as columns move with scrolling
        // or resizing.
        PlaceFilterEditor(true);
      }
      catch (Exception ee)
      {
        e.Graphics.FillRectangle(Brushes.Black, ClientRectangle);
        e.Graphics.DrawString(ee.Message, this.Font, Brushes.Yellow, 16f, 16f);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int SelectedIndex { get => selectedIndex; set { selectedIndex = value; Invalidate(); } }
    /// <summary>
    /// Null when there is no selection or the list is empty.
    /// </summary>
    public TreeGridRow SelectedRow
    {
      get
      {
        if (SelectedIndex == -1)
          return null;
        else
        {
          if (PreparedNodes.Count == 0)
            return null;
          else
            return PreparedNodes[SelectedIndex].Row;
        }
      }
    }

    public event TreeListOnSelectRow OnSelectRow;

    public delegate void TreeListOnSelectRow(int index, TreeGridRow row);

    /// <summary>
    /// Clamps rowindex into the list; an empty list sets -1 and returns with no event. A changed
    /// index repaints and scrolls into view. The event fires whenever invokeevent is set, even if
    /// the index is unchanged, and before any group toggle. With switchgroup, a group node is
    /// opened or closed and the list is rebuilt.
    /// </summary>
    public void SelectRow(int rowindex, bool switchgroup, bool invokeevent)
    {
      if (rowindex < 0)
        rowindex = 0;
      if (rowindex >= PreparedNodes.Count)
        rowindex = PreparedNodes.Count - 1;
      if (rowindex == -1)
      {
        selectedIndex = rowindex;
        return;
      }
      var node = PreparedNodes[rowindex];
      if (rowindex != selectedIndex)
      {
        selectedIndex = rowindex;
        ensureSelectedVisible = true;
        Invalidate();
      }
      if ((invokeevent) && (OnSelectRow != null) && (rowindex != -1))
        OnSelectRow(rowindex, PreparedNodes[rowindex].Row);
      if (node.Group && switchgroup)
      {
        node.Opened = !node.Opened;
        ResortRefilter();
      }
    }
    public event TreeListOnAcceptFilter OnAcceptFilter;
    public delegate void TreeListOnAcceptFilter();
    /// <summary>
    /// Opens the editor on the first prepared column with that property name; nothing happens if
    /// none matches.
    /// </summary>
    public void BeginEditFilter(string PropName)
    {
      foreach (var item in Header.PreparedColumns)
      {
        if (item.PropName == PropName)
        {
          StartFilterEdit(item);
          break;
        }
      }
    }

    /// <summary>
    /// With Rebound true, as called from paint, only an editor that is already visible is moved.
    /// The column is read from Tag, so StartFilterEdit sets Tag before calling this.
    /// </summary>
    void PlaceFilterEditor(bool Rebound)
    {
      if (Rebound)
        if (!filterTextBox.Visible)
          return;
      var r = ((TreeListHeaderColumn)filterTextBox.Tag).DynamicFilterRect;
      filterTextBox.SetBounds(r.Left + 1, r.Top, r.Width - 2, r.Height);
      if (filterTextBox.Visible && (!filterTextBox.Focused))
        filterTextBox.Focus();
    }

    /// <summary>
    /// filterEditStarting stops TextChanged from treating the loading of the existing filter text
    /// as a user edit. An editor already open is closed first, which applies any pending change.
    /// </summary>
    private void StartFilterEdit(TreeListHeaderColumn c)
    {
      filterEditStarting = true;
      try
      {
        if (filterTextBox.Visible)
          EndFilterEdit();
        filterTextBox.Tag = c;
        filterTextBox.Text = c.Filter;
        PlaceFilterEditor(false);
        filterTextBox.Show();
        filterTextBox.Enabled = true;
        filterTextBox.Focus();
      }
      finally
      {
        filterEditStarting = false;
      }
    }

    bool filterEditStarting;
    /// <summary>
    /// Marks a filter edit made while DynamicFilter is off and not yet applied.
    /// </summary>
    bool filterChanged;
    /// <summary>
    /// Called on mouse down, on Enter and when focus leaves; in deferred mode it applies a pending
    /// filter once.
    /// </summary>
    private void EndFilterEdit()
    {
      filterTextBox.Hide();
      filterTextBox.Enabled = false;
      if ((!dynamicFilter) && filterChanged)
      {
        filterChanged = false;
        ResortRefilter();
      }
    }


    /// <summary>
    /// Enter closes the editor, raises OnAcceptFilter and marks the key as handled.
    /// </summary>
    private void filterTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == Convert.ToChar(13))
      {
        EndFilterEdit();
        if (OnAcceptFilter != null)
          OnAcceptFilter();
        e.Handled = true;
      }
    }

    private void filterTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Makes the arrow and page keys reach KeyDown instead of moving focus.
      e.IsInputKey = true;
    }

    private void filterTextBox_KeyDown(object sender, KeyEventArgs e)
    {
      // Lets the selection move while the user types a filter.
      if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.PageUp) || (e.KeyCode == Keys.PageDown))
        TreeList_KeyDown(sender, e);
      if ((!filterTextBox.Visible) && (e.KeyCode == Keys.Enter))
        TreeList_KeyDown(sender, e);
    }

    /// <summary>
    /// Writes the text into the filter of the column held in Tag, then refilters now or marks the
    /// change pending, according to DynamicFilter.
    /// </summary>
    private void filterTextBox_TextChanged(object sender, EventArgs e)
    {
      if (filterEditStarting) return;
      ((TreeListHeaderColumn)filterTextBox.Tag).Filter = filterTextBox.Text;
      if (dynamicFilter)
        ResortRefilter();
      else
        filterChanged = true;
    }

    private void filterTextBox_Leave(object sender, EventArgs e)
    {
      EndFilterEdit();
    }

    public event TreeListOnClickRowColumn OnClickRowColumn;
    public delegate void TreeListOnClickRowColumn(TreeListHeaderColumn c);
    /// <summary>
    /// Set when a mouse press lands on a column's resize grip and cleared on mouse up; resizeStartX
    /// holds the last mouse x.
    /// </summary>
    TreeListHeaderColumn resizingColumn = null;
    int resizeStartX = 0;
    /// <summary>
    /// Closes any filter editor first. In the header, each column is tested for its resize grip,
    /// then its filter area when filters are on, then its text area, which sorts; the first hit
    /// ends the search. In the data area, e.g. header 20, row 16, y 60 and scroll 5 select row (40
    /// / 16) + 5 = 7, and clicking a group toggles it.
    /// </summary>
    private void TreeList_MouseDown(object sender, MouseEventArgs e)
    {
      var p = new Point(e.X, e.Y);
      EndFilterEdit();
      resizingColumn = null;
      if (Header.DynamicPaintRect.Contains(p))
        foreach (var hi in Header.PreparedColumns)
        {
          if (hi.DynamicResizeRect.Contains(p))
          {
            resizingColumn = hi;
            resizeStartX = e.X;
            break;
          }
          if (Header.UseFilter)
          {
            if (hi.DynamicFilterRect.Contains(p))
            {
              StartFilterEdit(hi);
              break;
            }
          }
          if (hi.DynamicTextRect(Header.UseFilter).Contains(p))
          {
            Header.SortBy(hi, SortByCommand.Click);
            ResortRefilter();
            break;
          }
        }
      if (dataRect.Contains(p))
      {
        int rowindex = ((p.Y - Header.Height) / RowHeight) + (vScrollBar.Value);
        // Clicks below the last row select nothing.
        if (rowindex < PreparedNodes.Count)
          SelectRow(rowindex, true, true);
        if (OnClickRowColumn != null)
          foreach (var hi in Header.PreparedColumns)
          {
            var r = hi.DynamicPaintRect;
            r.Y = dataRect.Y;
            r.Height = dataRect.Height;
            if (r.Contains(p))
              OnClickRowColumn(hi);
          }
      }
    }

    /// <summary>
    /// The cursor shows a splitter over resize grips. While dragging, the width changes by the
    /// movement since the last event and never drops below 8 px.
    /// </summary>
    private void TreeList_MouseMove(object sender, MouseEventArgs e)
    {
      Point p = new Point(e.X, e.Y);
      Cursor = Cursors.Arrow;
      if (Header.DynamicPaintRect.Contains(p))
        foreach (var hi in Header.PreparedColumns)
        {
          if (hi.DynamicResizeRect.Contains(p))
          {
            Cursor = Cursors.VSplit;
            break;
          }
        }
      if (resizingColumn != null)
      {
        int delta = e.X - resizeStartX;
        resizingColumn.Width = resizingColumn.Width + delta;
        if (resizingColumn.Width < 8)
          resizingColumn.Width = 8;
        resizeStartX = e.X;
        this.Invalidate();
      }
    }

    private void TreeList_MouseUp(object sender, MouseEventArgs e)
    {
      resizingColumn = null;
    }



    private void TreeList_Resize(object sender, EventArgs e)
    {
      Invalidate();
    }



    private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
      Invalidate();
    }

    private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
      Invalidate();
    }

    /// <summary>
    /// Each wheel event moves the selection one row, whatever the delta size; SelectRow clamps at
    /// the ends.
    /// </summary>
    private void TreeList_MouseWheel(object sender, MouseEventArgs e)
    {
      if (e.Delta > 0)
        SelectRow(selectedIndex - 1, false, true);
      if (e.Delta < 0)
        SelectRow(selectedIndex + 1, false, true);
    }

    private void TreeList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      e.IsInputKey = true;
    }

    private void TreeList_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    /// <summary>
    /// Page keys move by LargeChange, which UpdateScrolls sets to the visible row count while the
    /// vertical bar is shown.
    /// </summary>
    private void TreeList_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Up)
        SelectRow(selectedIndex - 1, false, true);
      if (e.KeyCode == Keys.Down)
        SelectRow(selectedIndex + 1, false, true);
      if (e.KeyCode == Keys.PageUp)
        SelectRow(selectedIndex - vScrollBar.LargeChange, false, true);
      if (e.KeyCode == Keys.PageDown)
        SelectRow(selectedIndex + vScrollBar.LargeChange, false, true);
    }

    private void TreeList_Leave(object sender, EventArgs e)
    {
      EndFilterEdit();
    }

    /// <summary>
    /// Walks the node tree under Rows.Nodes rather than the flat PreparedNodes list.
    /// </summary>
    public string ExportToCSV()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      ExportNode(Rows.Nodes, builder);
      return builder.ToString();
    }

    /// <summary>
    /// Writes child nodes first, depth first, then this node's own rows. Each visible column's text
    /// is placed between a fixed prefix and suffix string, and every row ends with CR LF.
    /// </summary>
    public void ExportNode(TreeGridNode node, System.Text.StringBuilder bld)
    {
      foreach (var n in node.Nodes)
      {
        ExportNode(n, bld);
      }
      foreach (var row in node.Rows)
      {
        foreach (var hi in Header.PreparedColumns)
          if (hi.Visible)
          {
            string v = GetRowStrValue(row, hi);
            bld.Append(d.dp.퀦큓());
            bld.Append(v);
            bld.Append(d.dp.퀛쿵());
          }
        bld.Append('\r');
        bld.Append('\n');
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

    private System.ComponentModel.IContainer components = null;

    private HScrollBar hScrollBar;
    private VScrollBar vScrollBar;
    private TextBox filterTextBox;

    /// <summary>
    /// Creates the two scroll bars, docked bottom and right, and the hidden, borderless filter
    /// editor, then wires every handler except the mouse wheel. The sizes and ranges set here are
    /// only starting values, which UpdateScrolls replaces on the first paint.
    /// </summary>
    private void InitializeComponent()
    {
      this.hScrollBar = new System.Windows.Forms.HScrollBar();
      this.vScrollBar = new System.Windows.Forms.VScrollBar();
      this.filterTextBox = new System.Windows.Forms.TextBox();
      SuspendLayout();
      //
      // hScrollBar
      //
      this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.hScrollBar.LargeChange = 1;
      this.hScrollBar.Location = new System.Drawing.Point(0, 439);
      this.hScrollBar.Name = d.dp.쿻퀒();
      this.hScrollBar.Size = new System.Drawing.Size(458, 16);
      this.hScrollBar.TabIndex = 2;
      this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
      //
      // vScrollBar
      //
      this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
      this.vScrollBar.LargeChange = 4;
      this.vScrollBar.Location = new System.Drawing.Point(442, 0);
      this.vScrollBar.Maximum = 11;
      this.vScrollBar.Name = d.dp.쿻쿶();
      this.vScrollBar.Size = new System.Drawing.Size(16, 439);
      this.vScrollBar.TabIndex = 3;
      this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
      //
      // filterTextBox
      //
      this.filterTextBox.BackColor = System.Drawing.Color.LightSteelBlue;
      this.filterTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.filterTextBox.Location = new System.Drawing.Point(17, 3);
      this.filterTextBox.Name = d.dp.쿻큂();
      this.filterTextBox.Size = new System.Drawing.Size(100, 13);
      this.filterTextBox.TabIndex = 4;
      this.filterTextBox.Visible = false;
      this.filterTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.filterTextBox_PreviewKeyDown);
      this.filterTextBox.Leave += new System.EventHandler(this.filterTextBox_Leave);
      this.filterTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.filterTextBox_KeyPress);
      this.filterTextBox.TextChanged += new System.EventHandler(this.filterTextBox_TextChanged);
      this.filterTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.filterTextBox_KeyDown);
      //
      // TreeList
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.filterTextBox);
      this.Controls.Add(this.vScrollBar);
      this.Controls.Add(this.hScrollBar);
      this.Name = d.dp.큅큌();
      this.Size = new System.Drawing.Size(458, 455);
      this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TreeList_PreviewKeyDown);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseDown);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseMove);
      this.Leave += new System.EventHandler(this.TreeList_Leave);
      this.Resize += new System.EventHandler(this.TreeList_Resize);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TreeList_KeyPress);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.TreeList_Paint);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseUp);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeList_KeyDown);
      ResumeLayout(false);
      PerformLayout();
    }

  }
}
