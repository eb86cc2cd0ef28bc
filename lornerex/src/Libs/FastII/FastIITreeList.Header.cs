/*
 * Builds and paints the header of a tree-structured grid, and turns its columns into the row
 * values, filters, grouping tree and sort order the grid uses. Assigning Columns runs
 * PrepareColumns, which fills PreparedColumns (group columns, then fixed ones, then the rest) and
 * PreparedSort, the sort priority list; layout, painting and every index lookup read those two
 * lists. Rows cache one value per prepared column, so Values, GetDataConnections and
 * GetTreeGridFilterHeaders share one index. Leading group columns build a FastTreeGridNode tree
 * keyed by row values, and the other columns sort rows within each node through
 * FastTreeGridRowComparer. FastTreeListGroupValuesStates records which group nodes are open as
 * paths of group values, so that state can be restored after the tree is rebuilt.
 */
namespace lornerex.Libs.FastII;

public class FastTreeListFontStyle
{
    public System.Drawing.Font Font { get => font; set => font = value; }
    public string StyleName { get => styleName; set => styleName = value; }

    /// <summary>
    /// Starts as the system default font until a caller replaces it.
    /// </summary>
    private System.Drawing.Font font = System.Drawing.SystemFonts.DefaultFont;
    private string styleName = d.dp.쿻퀏();
}

public class FastTreeListHeader
{
    private FastIITreeList parent;
    /// <summary>
    /// Every defined column, hidden ones included; PreparedColumns holds only the visible ones, in
    /// display order.
    /// </summary>
    private FastTreeListHeaderColumn[] columns;
    private int rowHeight = 16;
    private bool useFilter;
    /// <summary>
    /// Rebuilt on each Paint: starts at zero width and grows by the width of each column actually
    /// painted.
    /// </summary>
    public System.Drawing.Rectangle DynamicPaintRect;
    public FastTreeListHeaderColumn[] PreparedColumns;
    /// <summary>
    /// Sort priority, with index 0 highest. PrepareColumns resets it to display order and SortBy
    /// reorders it.
    /// </summary>
    public System.Collections.Generic.List<FastTreeListHeaderColumn> PreparedSort = [];

    public FastTreeListHeader(FastIITreeList parent) => this.parent = parent;

    /// <summary>
    /// Only assigning a new array triggers PrepareColumns; changing Visible, Group or Fixed on an
    /// existing column has no effect until the array is assigned again.
    /// </summary>
    public FastTreeListHeaderColumn[] Columns { get => columns; set { columns=value; PrepareColumns(); } }

    /// <summary>
    /// Searches only visible columns and returns the first match, so a hidden column is not found.
    /// PreparedColumns must be non-null.
    /// </summary>
    private FastTreeListHeaderColumn FindPreparedByProp(string propName)
    {
        foreach(var c in PreparedColumns)
        {
            if (c.DataConnection.PropertyName==propName)
                return c;
        }

        return null;
    }

    public int RowHeight { get => rowHeight; set => rowHeight=value; }

    public bool UseFilter { get => useFilter; set => useFilter=value; }

    /// <summary>
    /// Sorts visible columns into three passes that keep the original order within each pass. For
    /// example, [A normal, B group, C fixed, D hidden] becomes [B, C, A].
    /// </summary>
    public void PrepareColumns()
    {
        if (columns==null)
        {
            PreparedColumns=null;

            return;
        }

        // Counting first sizes the array exactly, so the three passes fill every slot.
        var l = 0;

        foreach (var c in columns)
        {
            if (c.Visible)
                ++l;
        }

        PreparedColumns=new FastTreeListHeaderColumn[l];

        var q = 0;

        foreach (var c in columns)
        {
            if (c.Visible&&c.Group)
                PreparedColumns[q++]=c;
        }

        foreach (var c in columns)
        {
            if (c.Visible&&!c.Group&&c.Fixed)
                PreparedColumns[q++]=c;
        }

        foreach (var c in columns)
        {
            if (c.Visible&&!c.Group&&!c.Fixed)
                PreparedColumns[q++]=c;
        }

        // Any priority set earlier by SortBy is lost here, and PreparedSort goes back to plain
        // display order.
        PreparedSort.Clear();

        foreach (var c in PreparedColumns)
        {
            PreparedSort.Add(c);
        }

        // Widths are measured for every column, hidden ones included, using the parent control's
        // font. This needs the parent to be able to create a Graphics.
        using (var g = parent.CreateGraphics())
        {
            foreach (var c in columns)
            {
                c.InitializeSizes(g, parent.Font);
            }
        }
    }

    /// <summary>
    /// ScrollPosition counts scrollable columns to skip, not pixels. Group and fixed columns stay
    /// pinned and always advance the x position. A column counts as visible when its left edge lies
    /// before ScreenWidth. Skipped columns keep a rect at the current x but do not advance it.
    /// </summary>
    public void PreparePositionsAndVisibilities(int ScrollPosition, int ScreenWidth)
    {
        var l = 0;
        var q = 0;
        var u = 0;

        foreach (var c in PreparedColumns)
        {
            c.DynamicPaintVisible=l<ScreenWidth;
            // The rect is one pixel shorter than Height, which leaves the bottom line out.
            c.DynamicPaintRect=new System.Drawing.Rectangle(l, 0, c.ColumnWidth, Height-1);

            if (c.Fixed||c.Group)
            {
                l+=c.ColumnWidth;
            }
            else
            {
                // ScrollPosition is a local copy, so decrementing it only consumes skips within
                // this pass.
                if (ScrollPosition>0)
                {
                    c.DynamicPaintVisible=false;
                    --ScrollPosition;
                }
                else
                    l+=c.ColumnWidth;
            }

            if (c.DynamicPaintVisible)
            {
                // u adds the full width of a column that starts on screen even when it runs past
                // the right edge.
                u+=c.DynamicPaintRect.Width;

                if (c.Autosize)
                    ++q;
            }
        }

        // Leftover width is spread only over visible autosize columns, and columns are never
        // shrunk. For example, ScreenWidth 300, u = 200 and two autosize columns give v =
        // (300-200-1)/2 = 49. Each autosize column widens by 49, and every column after one is
        // shifted right by the total added so far. Pixels lost to integer division stay empty at
        // the right.
        if (u<ScreenWidth&&q>0)
        {
            var v = (ScreenWidth-u-1)/q;
            var z = 0;

            foreach (var c in PreparedColumns)
            {
                if (c.DynamicPaintVisible)
                {
                    // This works in place only because DynamicPaintRect is a field; a struct
                    // returned by a property could not be changed this way.
                    c.DynamicPaintRect.X+=z;

                    if (c.Autosize)
                    {
                        c.DynamicPaintRect.Width+=v;
                        z+=v;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike FindPreparedByProp, this also finds hidden columns.
    /// </summary>
    public FastTreeListHeaderColumn FindByProp(string propname)
    {
        foreach (var c in columns)
        {
            if (c.DataConnection.PropertyName==propname)
                return c;
        }

        return null;
    }

    /// <summary>
    /// The returned index is a position in PreparedColumns, which is also the position of that
    /// column's value in each row's Values array.
    /// </summary>
    public int GetPropIndex(string PropName)
    {
        for (var l = 0; l<PreparedColumns.Length; ++l)
            if (PreparedColumns[l].DataConnection.PropertyName==PropName)
                return l;

        return -1;
    }

    public int GetColumnIndex(FastTreeListHeaderColumn c)
    {
        for (var l = 0; l<PreparedColumns.Length; ++l)
            if (PreparedColumns[l]==c)
                return l;

        return -1;
    }

    /// <summary>
    /// Connections come out in PreparedColumns order, so a row's Values array built from them lines
    /// up index for index with the header.
    /// </summary>
    public lornerex.Libs.DataModel.bbDataConnection[] GetDataConnections()
    {
        var l = new lornerex.Libs.DataModel.bbDataConnection[PreparedColumns.Length];

        for (var q = 0; q<PreparedColumns.Length; ++q)
            l[q]=PreparedColumns[q].DataConnection;

        return l;
    }

    /// <summary>
    /// Each column gets a snapshot whose SortOrder is its position in PreparedSort, or -1 if it is
    /// absent. Because group columns come first in PreparedColumns, the group prefix that
    /// GetRowNode walks comes first here too.
    /// </summary>
    public FastTreeGridRowHeaderColumn[] GetTreeGridFilterHeaders()
    {
        var l = new FastTreeGridRowHeaderColumn[PreparedColumns.Length];

        for (var q = 0; q<l.Length; ++q)
        {
            l[q]=new FastTreeGridRowHeaderColumn(PreparedColumns[q].Ascending, PreparedSort.IndexOf(PreparedColumns[q]), PreparedColumns[q].Group, PreparedColumns[q].Filter);
        }

        return l;
    }

    /// <summary>
    /// Counts the columns that scroll, meaning those that are neither group nor fixed. This is the
    /// number of skips ScrollPosition can make.
    /// </summary>
    public int NonFixedCount
    {
        get
        {
            var l = 0;

            if (PreparedColumns!=null)
            {
                foreach (var c in PreparedColumns)
                {
                    if (!c.Group&&!c.Fixed)
                        ++l;
                }
            }

            return l;
        }
    }

    /// <summary>
    /// Adds up the stored widths only; autosize growth from layout is not included.
    /// </summary>
    public int Width
    {
        get
        {
            var l = 0;

            if (PreparedColumns!=null)
            {
                foreach (var c in PreparedColumns)
                {
                    l+=c.ColumnWidth;
                }
            }

            return l;
        }
    }

    /// <summary>
    /// One caption row, or two rows when the filter line is shown, plus one line. With RowHeight 16
    /// this gives 17 or 33.
    /// </summary>
    public int Height => UseFilter ? (RowHeight*2)+1 : RowHeight+1;

    /// <summary>
    /// Group columns only flip direction and keep their priority. Another column is moved to the
    /// first slot after the leading group columns in PreparedSort. Ascend and Descend set the
    /// direction whether or not the column moves. Click flips the direction only when the column
    /// already holds that top slot.
    /// </summary>
    public void SortBy(FastTreeListHeaderColumn c, FastTreeListSortByCommand cmd)
    {
        if (c.Group)
        {
            c.Ascending=!c.Ascending;

            return;
        }

        var l = 0;

        // l ends at the count of group columns at the head of PreparedSort, which is the top slot
        // for ordinary sorting.
        while (l<PreparedSort.Count&&PreparedSort[l].Group)
            ++l;

        // If every column in PreparedSort is a group column, there is nothing to reorder.
        if (l==PreparedSort.Count)
            return;

        if (cmd==FastTreeListSortByCommand.Ascend)
            c.Ascending=true;

        if (cmd==FastTreeListSortByCommand.Descend)
            c.Ascending=false;

        if (PreparedSort[l]==c)
        {
            if (cmd==FastTreeListSortByCommand.Click)
                c.Ascending=!c.Ascending;

            return;
        }

        // A hidden column is not in PreparedSort and stays unmoved, though Ascend or Descend has
        // already set its direction.
        var q = PreparedSort.IndexOf(c);

        if (q==-1)
            return;

        // For example, [G, A, B, C] with C clicked becomes [G, C, A, B], and C keeps its
        // direction.
        PreparedSort.RemoveAt(q);
        PreparedSort.Insert(l, c);
    }

    public void SortBy(string propName, FastTreeListSortByCommand cmd)
    {
        var c = FindPreparedByProp(propName);

        if (c!=null)
            SortBy(c, cmd);
    }

    /// <summary>
    /// Runs layout and then paints each visible column.
    /// </summary>
    public void Paint(FastIITreeList list, System.Drawing.Graphics g, int ScrollPosition, int ScreenWidth)
    {
        if (PreparedColumns==null)
            return;

        PreparePositionsAndVisibilities(ScrollPosition, ScreenWidth);

        DynamicPaintRect=new System.Drawing.Rectangle(0, 0, 0, Height-1);

        foreach (var c in PreparedColumns)
        {
            if (c.DynamicPaintVisible)
            {
                var l = PreparedSort.IndexOf(c);
                float q;

                // Sort weight comes from priority: (Count - index) / Count. With four entries,
                // indices 0 to 3 give 1, 0.75, 0.5 and 0.25. After PrepareColumns every prepared
                // column is in PreparedSort, so each visible column gets a triangle, larger for
                // higher priority.
                if (l==-1||PreparedSort.Count==0)
                    q=0;
                else
                    q=(float)(PreparedSort.Count-l)/PreparedSort.Count;

                c.Paint(list, g, UseFilter, q);

                DynamicPaintRect.Width+=c.DynamicPaintRect.Width;
            }
        }
    }
}


public class FastTreeListHeaderColumn
{
    /// <summary>
    /// Links the column to a property of the row objects; GetDataConnections and the property
    /// lookups below use it.
    /// </summary>
    private lornerex.Libs.DataModel.bbDataConnection dataConnection = new lornerex.Libs.DataModel.bbDataConnection();
    private lornerex.Libs.DataModel.DMCaptionProperty caption;
    private lornerex.Libs.DataModel.DMMeasureValueProperty measureValue;
    private lornerex.Libs.DataModel.DMFormatProperty format;
    private bool dateTimeNullHide;
    private System.DateTime dateTimeNull = new System.DateTime(1990, 1, 1);
    private int columnWidth = 64;
    private bool visible = true;
    private string filter = string.Empty;
    private System.Drawing.Color textColor = System.Drawing.SystemColors.ControlText;
    private string textStyle = d.dp.쿻큦();
    private string filterStyle = d.dp.쿻큑();
    private bool ascending = true;
    private bool isFixed;
    private string groupValueStyle = string.Empty;
    private System.Drawing.Color groupValueColor = System.Drawing.SystemColors.ControlText;
    private bool group;
    private bool groupDisableClose;
    private bool autosize;
    private bool noClip;
    private System.Drawing.Image imageOpenedGroup;
    private System.Drawing.Image imageClosedGroup;
    private bool dateTimeToLocalTime;

    /// <summary>
    /// The caption, measure and format objects get GetPropertyInfo as a delegate, so they resolve
    /// through whatever DataConnection holds when they are read.
    /// </summary>
    public FastTreeListHeaderColumn()
    {
        this.InitializeProperties();
    }

    /// <summary>
    /// Written by FastTreeListHeader during layout. It is a field so the header can change X and
    /// Width in place.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public System.Drawing.Rectangle DynamicPaintRect;
    [System.ComponentModel.Browsable(false)]
    public bool DynamicPaintVisible;

    [System.ComponentModel.Browsable(false)]
    public System.Drawing.Rectangle DynamicResizeRect
    {
        get
        {
            var l = DynamicPaintRect;
            l.X=l.Right-2;
            l.Width=4;

            return l;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public System.Drawing.Rectangle DynamicTextRect(bool DrawFilter)
    {
        var l = DynamicPaintRect;
        l.Inflate(-1, -1);

        if (!DrawFilter)
            return new System.Drawing.Rectangle(l.X, l.Y, l.Width, l.Height);
        else
            return new System.Drawing.Rectangle(l.X, l.Y, l.Width, l.Height/2);
    }

    [System.ComponentModel.Browsable(false)]
    public System.Drawing.Rectangle DynamicFilterRect
    {
        get
        {
            var l = DynamicTextRect(true);
            l.Y+=l.Height;

            return l;
        }
    }

    private void OnValueChanged(object value)
    {
    }

    public System.Reflection.PropertyInfo GetPropertyInfo()
    {
        return DataConnection.GetPropertyInfo();
    }

    private void InitializeProperties()
    {
        caption=new lornerex.Libs.DataModel.DMCaptionProperty(new lornerex.Libs.DataModel.DMGetPropertyInfo(GetPropertyInfo), OnValueChanged);
        measureValue=new lornerex.Libs.DataModel.DMMeasureValueProperty(new lornerex.Libs.DataModel.DMGetPropertyInfo(GetPropertyInfo), OnValueChanged);
        format=new lornerex.Libs.DataModel.DMFormatProperty(new lornerex.Libs.DataModel.DMGetPropertyInfo(GetPropertyInfo), OnValueChanged);
    }

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    [System.ComponentModel.TypeConverter(typeof(lornerex.Libs.DataModel.DataConnectionConverter))]
    [System.ComponentModel.Category("Data")]
    [System.ComponentModel.Editor(typeof(lornerex.Libs.DataModel.UIDataConnectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public lornerex.Libs.DataModel.bbDataConnection DataConnection { get => dataConnection; set => dataConnection=value; }

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.ComponentModel.Category("DataModel")]
    public lornerex.Libs.DataModel.DMCaptionProperty Caption => caption;

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.ComponentModel.Category("DataModel")]
    public lornerex.Libs.DataModel.DMMeasureValueProperty MeasureValue => measureValue;

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    [System.ComponentModel.Category("DataModel")]
    public lornerex.Libs.DataModel.DMFormatProperty Format => format;

    [System.ComponentModel.DefaultValue(false)]
    public bool DateTimeNullHide { get => dateTimeNullHide; set => dateTimeNullHide=value; }

    [System.ComponentModel.DefaultValue("1990-01-01")]
    public System.DateTime DateTimeNull { get => dateTimeNull; set => dateTimeNull=value; }

    /// <summary>
    /// Hidden from the designer. InitializeSizes recomputes it on every PrepareColumns, so a value
    /// set by hand only lasts until the next prepare.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    internal int ColumnWidth { get => columnWidth; set => columnWidth=value; }

    [System.ComponentModel.DefaultValue(true)]
    public bool Visible { get => visible; set => visible=value; }

    [System.ComponentModel.DefaultValue(false)]
    public bool Fixed { get => isFixed; set => isFixed=value; }

    [System.ComponentModel.DefaultValue("")]
    public string Filter { get => filter; set => filter=value; }

    [System.ComponentModel.DefaultValue(false)]
    public bool Group { get => group; set => group=value; }


    [System.ComponentModel.DefaultValue(false)]
    public bool GroupDisableClose { get => groupDisableClose; set => groupDisableClose=value; }

    [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlText")]
    public System.Drawing.Color TextColor { get => textColor; set => textColor=value; }

    [System.ComponentModel.DefaultValue("header")]
    public string TextStyle { get => textStyle; set => textStyle=value; }

    [System.ComponentModel.DefaultValue("filter")]
    public string FilterStyle { get => filterStyle; set => filterStyle=value; }

    [System.ComponentModel.DefaultValue(true)]
    public bool Ascending { get => ascending; set => ascending=value; }

    [System.ComponentModel.DefaultValue(false)]
    public bool Autosize { get => autosize; set => autosize=value; }

    [System.ComponentModel.DefaultValue(false)]
    public bool NoClip { get => noClip; set => noClip=value; }

    [System.ComponentModel.DefaultValue(null)]
    public System.Drawing.Image ImageOpenedGroup { get => imageOpenedGroup; set => imageOpenedGroup=value; }

    [System.ComponentModel.DefaultValue(null)]
    public System.Drawing.Image ImageClosedGroup { get => imageClosedGroup;  set => imageClosedGroup=value; }

    [System.ComponentModel.DefaultValue("")]
    public string GroupValueStyle { get => groupValueStyle; set => groupValueStyle=value; }

    [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlText")]
    public System.Drawing.Color GroupValueColor { get => groupValueColor; set => groupValueColor=value; }

    [System.ComponentModel.DefaultValue(false)]
    public bool DateTimeToLocalTime { get => dateTimeToLocalTime; set => dateTimeToLocalTime=value; }

    /// <summary>
    /// Width comes from the measured width of the sample text MeasureValueVALUE plus a fixed
    /// suffix. Without sample text the width falls back to 64, and it is kept at 16 or more.
    /// </summary>
    public void InitializeSizes(System.Drawing.Graphics g, System.Drawing.Font font)
    {
        var l = MeasureValue.MeasureValueVALUE;

        if (l==null)
        {
            columnWidth=64;

            return;
        }

        columnWidth=(int)g.MeasureString(l+d.dp.퀁(), font).Width;

        if (columnWidth<16)
            columnWidth=16;
    }

    /// <summary>
    /// Places three vertices 120 degrees apart on a circle of the given radius around the rect
    /// center, which gives an equilateral triangle. The center uses integer halving of the rect
    /// size.
    /// </summary>
    public static void DrawTriangle(System.Drawing.Graphics g, System.Drawing.Color col, System.Drawing.Rectangle rect, float radius, float angle)
    {
        var q = rect.Left+(rect.Width/2);
        var u = rect.Top+(rect.Height/2);

        System.Drawing.PointF k;
        var p = new System.Drawing.PointF[3];

        k=bbMath2D.AngleVect(angle);
        p[0].X=q+(k.X*radius);
        p[0].Y=u+(k.Y*radius);

        k=bbMath2D.AngleVect(angle+120);
        p[1].X=q+(k.X*radius);
        p[1].Y=u+(k.Y*radius);

        k=bbMath2D.AngleVect(angle+240);
        p[2].X=q+(k.X*radius);
        p[2].Y=u+(k.Y*radius);

        using (var z = new System.Drawing.SolidBrush(col))
        {
            g.FillPolygon(z, p);
        }
    }

    public void Paint(FastIITreeList list, System.Drawing.Graphics g, bool DrawFilter, float SortKoef)
    {
        var rect = DynamicPaintRect;
        System.Drawing.Rectangle textRect;
        System.Drawing.Rectangle filterRect;

        // Starting one pixel in leaves the column's left pixel unpainted, so it shows as a
        // separator between columns.
        using (var brz = new System.Drawing.SolidBrush(FastIIColors.GridCaptionColor))
        {
            g.FillRectangle(brz, rect.X+1, rect.Y, rect.Width-1, rect.Height);
        }

        textRect=DynamicTextRect(DrawFilter);
        filterRect=DynamicFilterRect;

        using (var f = new System.Drawing.StringFormat())
        {
            f.Alignment=System.Drawing.StringAlignment.Near;
            f.LineAlignment=System.Drawing.StringAlignment.Center;

            using (var brz = new System.Drawing.SolidBrush(FastIIColors.GridCaptionTextColor))
            {
                // The caption is left-aligned and vertically centered in the text rect; the filter
                // text below is horizontally centered.
                g.DrawString(Caption.CaptionVALUE, list.Font, brz, textRect, f);
            }

            if (DrawFilter)
            {
                f.Alignment=System.Drawing.StringAlignment.Center;

                using (var brz = new System.Drawing.SolidBrush(FastIIColors.GridFilterColor))
                {
                    g.DrawString(Filter, list.Font, brz, filterRect, f);
                }
            }
        }

        // The triangle sits in a square at the right end of the text rect. Its radius is the
        // square's height / 2.2 times SortKoef, so a 15-pixel height gives about 6.8 at weight 1
        // and 3.4 at weight 0.5. It is drawn half-transparent in the caption text color.
        if (SortKoef>0)
        {
            var triangleRect = textRect;

            triangleRect.X=triangleRect.X+triangleRect.Width-triangleRect.Height;
            triangleRect.Width=triangleRect.Height;

            float angle;

            // Ascending picks 270 and descending picks 90; the direction each one points depends
            // on bbMath2D.AngleVect.
            if (Ascending)
                angle=270;
            else
                angle=90;

            var radius = (triangleRect.Height/2.2f)*SortKoef;

            DrawTriangle(g, System.Drawing.Color.FromArgb(128, FastIIColors.GridCaptionTextColor), triangleRect, radius, angle);
        }
    }

    /// <summary>
    /// Joins caption, property name, group flag and fixed flag with fixed separator strings.
    /// </summary>
    public override string ToString() => Caption.CaptionVALUE+d.dp.퀪퀃()+dataConnection.PropertyName+d.dp.쿻큮()+Group.ToString()+d.dp.쿻큪()+Fixed.ToString();
}

/// <summary>
/// Holds the path of group values from a top-level node down to one group node, plus whether that
/// node was open. During recursion it works as a stack.
/// </summary>
public class FastTreeListGroupValueState
{
    public bool Opened;
    public System.Collections.Generic.List<object> Values = [];

    public FastTreeListGroupValueState Clone()
    {
        // Copies the list so the stored snapshot is unaffected by later pushes and pops; the
        // values themselves are shared.
        var l = new FastTreeListGroupValueState
        {
            Opened=Opened,
        };

        l.Values.AddRange(Values);

        return l;
    }

    public void PushValue(object value)
    {
        Values.Add(value);
    }

    public void PopValue()
    {
        // Popping an empty path does nothing.
        if (Values.Count>0)
            Values.RemoveAt(Values.Count-1);
    }

    /// <summary>
    /// Null sorts before any value. Two values of the same IComparable type use their own
    /// comparison, and anything else compares by ToString. For example, int 5 and long 5 differ in
    /// type, so both become "5" and compare equal.
    /// </summary>
    public static int CompareObjects(object a, object b)
    {
        if (a==null&&b==null)
            return 0;
        else if (a==null)
            return -1;
        else if (b==null)
            return 1;

        if (a.GetType()==b.GetType()&&a is System.IComparable&&b is System.IComparable)
            return (a as System.IComparable).CompareTo(b);

        var aS = a.ToString();
        var bS = b.ToString();

        return aS.CompareTo(bS);
    }

    /// <summary>
    /// Paths match only when they have equal length and every level compares equal.
    /// </summary>
    public bool SameValuesAs(FastTreeListGroupValueState state)
    {
        if (Values.Count!=state.Values.Count)
            return false;

        for (var l = 0; l<Values.Count; ++l)
        {
            if (CompareObjects(Values[l], state.Values[l])!=0)
                return false;
        }

        return true;
    }
}

/// <summary>
/// Saves which group nodes are open, keyed by their value path, before the tree is rebuilt, and
/// reapplies it afterwards.
/// </summary>
public class FastTreeListGroupValuesStates
{
    private System.Collections.Generic.List<FastTreeListGroupValueState> states = [];

    /// <summary>
    /// State is one path shared by the whole recursion. Each group node pushes its value, stores a
    /// clone, visits its children and pops, so siblings see their parent's path. Recursion stops at
    /// the first node that is not a group.
    /// </summary>
    public void SaveNodeState(FastTreeListGroupValueState State, FastTreeGridNode node)
    {
        if (!node.Group)
            return;

        State.PushValue(node.GroupValue);
        State.Opened=node.Opened;

        this.states.Add(State.Clone());

        foreach (var q in node.Nodes)
        {
            SaveNodeState(State, q);
        }

        State.PopValue();
    }

    public void SaveStates(FastTreeGridRows Rows)
    {
        // Clearing first means the saved set reflects only the latest tree, and it stays empty
        // when there are no rows.
        this.states.Clear();

        if (Rows==null)
            return;

        if (Rows.Nodes==null)
            return;

        if (Rows.Nodes.Nodes==null)
            return;

        foreach (var c in Rows.Nodes.Nodes)
        {
            var s = new FastTreeListGroupValueState();

            SaveNodeState(s, c);
        }
    }

    /// <summary>
    /// Linear search that returns the first saved path equal to State.
    /// </summary>
    public FastTreeListGroupValueState FindSameValueState(FastTreeListGroupValueState State)
    {
        foreach (var c in this.states)
        {
            if (c.SameValuesAs(State))
                return c;
        }

        return null;
    }

    /// <summary>
    /// A node whose path was not saved keeps the Opened value it was built with, and its
    /// descendants are not visited. The pop on each exit keeps the shared path balanced.
    /// </summary>
    public void LoadNodeState(FastTreeListGroupValueState State, FastTreeGridNode node)
    {
        if (!node.Group)
            return;

        State.PushValue(node.GroupValue);

        var q = FindSameValueState(State);

        if (q==null)
        {
            State.PopValue();

            return;
        }

        node.Opened=q.Opened;

        foreach (var l in node.Nodes)
        {
            LoadNodeState(State, l);
        }

        State.PopValue();
    }

    public void LoadStates(FastTreeGridRows Rows)
    {
        if (Rows==null)
            return;

        if (Rows.Nodes==null)
            return;

        if (Rows.Nodes.Nodes==null)
            return;

        foreach (var c in Rows.Nodes.Nodes)
        {
            var s = new FastTreeListGroupValueState();

            LoadNodeState(s, c);
        }

        // Saved states are dropped after one restore, so each SaveStates serves one LoadStates.
        // The early returns above leave them in place.
        this.states.Clear();
    }
}

/// <summary>
/// Per-column snapshot taken from the header for one filter and sort pass.
/// </summary>
public class FastTreeGridRowHeaderColumn: System.IComparable
{
    /// <summary>
    /// Set by FastTreeGridRowComparer to the column's position in the header array, which is also
    /// the index into row Values.
    /// </summary>
    internal int HeaderIndex;
    public bool Ascending;
    public bool Group;
    public string Filter = d.dp.퀣();
    public int SortOrder;

    public FastTreeGridRowHeaderColumn(bool Ascending, int SortOrder, bool Group, string Filter)
    {
        this.Ascending=Ascending;
        this.SortOrder=SortOrder;
        this.Group=Group;
        this.Filter=Filter;
    }

    /// <summary>
    /// Orders snapshots by SortOrder, which the comparer uses to put its columns in priority order.
    /// </summary>
    public int CompareTo(object obj) => SortOrder.CompareTo((obj as FastTreeGridRowHeaderColumn).SortOrder);
}

public class FastTreeGridRow
{
    /// <summary>
    /// Compared before any column value; a higher SortLevel sorts first.
    /// </summary>
    public int SortLevel;
    /// <summary>
    /// One to three source objects for a row built from data connections; a row built from a list
    /// gets an empty array.
    /// </summary>
    public object[] DataObjects;
    public object[] Values;
    internal bool PassedFilter;

    public object DataObject => DataObjects[0];

    /// <summary>
    /// Matches the exact runtime type only, so a derived type does not match.
    /// </summary>
    public object GetDataObject(System.Type t)
    {
        if (DataObjects==null)
            return null;

        foreach (var c in DataObjects)
        {
            if (c!=null&&c.GetType()==t)
                return c;
        }

        return null;
    }

    /// <summary>
    /// Tries each data object in order and returns the first value the connection reports it could
    /// read. Any exception ends the search, and then the connection's text wrapped in marker
    /// strings is returned instead.
    /// </summary>
    public object GetPropertyValue(lornerex.Libs.DataModel.bbDataConnection connection)
    {
        try
        {
            object o;

            foreach (var c in DataObjects)
            {
                if (connection.GetObjectValue(c, out o))
                    return o;
            }
        }
        catch
        {
        }

        return d.dp.퀎()+connection.ToString()+d.dp.퀎();
    }

    public void PrepareRowValuesFromProperties(lornerex.Libs.DataModel.bbDataConnection[] dataConnections)
    {
        // Values stays null when there are no connections; otherwise it gets one entry per
        // connection, in connection order.
        Values=null;

        if (dataConnections==null)
            return;

        if (dataConnections.Length==0)
            return;

        Values=new object[dataConnections.Length];

        for (var l = 0; l<dataConnections.Length; ++l)
        {
            Values[l]=GetPropertyValue(dataConnections[l]);
        }
    }

    public FastTreeGridRow(lornerex.Libs.DataModel.bbDataConnection[] dataConnections, object DataObject)
    {
        DataObjects=new object[]
        {
            DataObject,
        };

        PrepareRowValuesFromProperties(dataConnections);
    }

    public FastTreeGridRow(lornerex.Libs.DataModel.bbDataConnection[] dataConnections, object DataObject1, object DataObject2)
    {
        DataObjects=new object[]
        {
            DataObject1,
            DataObject2,
        };

        PrepareRowValuesFromProperties(dataConnections);
    }

    public FastTreeGridRow(lornerex.Libs.DataModel.bbDataConnection[] dataConnections, object DataObject1, object DataObject2, object DataObject3)
    {
        DataObjects=new object[]
        {
            DataObject1,
            DataObject2,
            DataObject3,
        };

        PrepareRowValuesFromProperties(dataConnections);
    }

    /// <summary>
    /// Takes values directly from the list, so the list must follow the header's column order.
    /// </summary>
    public FastTreeGridRow(System.Collections.IList src)
    {
        Values=new object[src.Count];
        DataObjects=new object[0];

        for (var l = 0; l<src.Count; ++l)
        {
            Values[l]=src[l];
        }
    }

    /// <summary>
    /// A null value is replaced by the same string FilterRow treats as "no filter". The test is a
    /// case-insensitive substring search under the current culture.
    /// </summary>
    private bool DoesNotContain(string filter, object value)
    {
        var bS = d.dp.퀣();

        if (value!=null)
            bS=value.ToString();

        return bS.IndexOf(filter, System.StringComparison.CurrentCultureIgnoreCase)==-1;
    }

    /// <summary>
    /// A row passes only when every column with a filter finds its filter text in that column's
    /// value. The first failure stops the loop. The result is also cached in PassedFilter.
    /// </summary>
    public bool FilterRow(FastTreeGridRowHeaderColumn[] FilterSortGroupHeader)
    {
        for (var l = 0; l<FilterSortGroupHeader.Length; ++l)
        {
            if (FilterSortGroupHeader[l].Filter!=d.dp.퀣()&&this.DoesNotContain(FilterSortGroupHeader[l].Filter, Values[l]))
            {
                PassedFilter=false;

                return false;
            }
        }

        PassedFilter=true;

        return true;
    }
}

/// <summary>
/// Keeps the non-group columns ordered by SortOrder and compares rows column by column in that
/// order.
/// </summary>
public class FastTreeGridRowComparer: System.Collections.Generic.List<FastTreeGridRowHeaderColumn>, System.Collections.Generic.IComparer<FastTreeGridRow>
{
    public FastTreeGridRowComparer(FastTreeGridRowHeaderColumn[] Header)
    {
        for (var l = 0; l<Header.Length; ++l)
        {
            // HeaderIndex is set on every column, group ones included, so each snapshot knows its
            // position in Values.
            Header[l].HeaderIndex=l;

            if (!Header[l].Group)
                this.Add(Header[l]);
        }

        this.Sort();
    }

    public int CompareObjects(object a, object b)
    {
        if (a==null&&b==null)
            return 0;
        else if (a==null)
            return -1;
        else if (b==null)
            return 1;

        if (a.GetType()==b.GetType()&&a is System.IComparable&&b is System.IComparable)
            return (a as System.IComparable).CompareTo(b);

        var aS = a.ToString();
        var bS = b.ToString();

        return aS.CompareTo(bS);
    }

    /// <summary>
    /// Higher SortLevel comes first through the negated comparison. After that, the first column in
    /// priority order whose values differ decides, reversed for descending columns. For example,
    /// with A (ascending) ahead of B (descending), rows {A=1, B=5} and {A=1, B=7} tie on A. B gives
    /// -1, which is negated to 1, so the second row comes first.
    /// </summary>
    public int Compare(FastTreeGridRow x, FastTreeGridRow y)
    {
        if (x.SortLevel!=y.SortLevel)
            return -x.SortLevel.CompareTo(y.SortLevel);

        foreach (var c in this)
        {
            var q = this.CompareObjects(x.Values[c.HeaderIndex], y.Values[c.HeaderIndex]);

            if (!c.Ascending)
                q=-q;

            if (q!=0)
                return q;
        }

        return 0;
    }
}

/// <summary>
/// A grouping tree node. Child Nodes hold the next group level, and Rows holds the rows that end at
/// this node. The node also serves as the comparer for its own children.
/// </summary>
public class FastTreeGridNode: System.Collections.Generic.IComparer<FastTreeGridNode>
{
    public object GroupValue;
    internal int FilteredCount;
    internal bool GroupAscending;
    public int ColumnIndex;
    public bool Group = true;
    public System.Collections.Generic.List<FastTreeGridNode> Nodes = [];
    public bool Opened = true;
    public FastTreeGridRow Row;
    public System.Collections.Generic.List<FastTreeGridRow> Rows = [];

    public static int CompareObjects(object a, object b)
    {
        if (a==null&&b==null)
            return 0;
        else if (a==null)
            return -1;
        else if (b==null)
            return 1;

        if (a.GetType()==b.GetType()&&a is System.IComparable&&b is System.IComparable)
            return (a as System.IComparable).CompareTo(b);

        var aS = a.ToString();
        var bS = b.ToString();

        return aS.CompareTo(bS);
    }

    /// <summary>
    /// Linear search for a child with an equal group value. A new child records the first row that
    /// created it and its header level.
    /// </summary>
    public FastTreeGridNode FindOrCreateNode(object value, int level, FastTreeGridRow valueRow)
    {
        foreach (var c in Nodes)
        {
            if (CompareObjects(c.GroupValue, value)==0)
                return c;
        }

        var c2 = new FastTreeGridNode();

        c2.GroupValue=value;
        c2.Row=valueRow;
        c2.ColumnIndex=level;

        Nodes.Add(c2);

        return c2;
    }

    /// <summary>
    /// Walks down one level per leading group column, creating nodes as needed, and stops at the
    /// first non-group column. For example, with header [G1, G2, A] and row values ["x", "y", ...],
    /// the walk goes root, then "x", then "y". Group columns must lead the header for this to work.
    /// </summary>
    public FastTreeGridNode GetRowNode(FastTreeGridRowHeaderColumn[] header, FastTreeGridRow row)
    {
        var l = this;

        for (var q = 0; q<header.Length; ++q)
        {
            if (!header[q].Group)
                return l;

            l=l.FindOrCreateNode(row.Values[q], q, row);
        }

        return l;
    }

    /// <summary>
    /// Post-order count: this node's passing rows plus the counts of all its children, which also
    /// caches PassedFilter on every row.
    /// </summary>
    public void ApplyFilter(FastTreeGridRowHeaderColumn[] header)
    {
        this.FilteredCount=0;

        if (Rows.Count>0)
        {
            foreach (var c in Rows)
            {
                if (c.FilterRow(header))
                    ++this.FilteredCount;
            }
        }

        foreach (var c in Nodes)
        {
            c.ApplyFilter(header);

            this.FilteredCount+=c.FilteredCount;
        }
    }

    /// <summary>
    /// Takes the direction from the header column of the first child. This is one setting for all
    /// children, which fits because every child of a node was created at the same level. Children
    /// are sorted, then each subtree, then this node's rows.
    /// </summary>
    public void ApplySort(FastTreeGridRowHeaderColumn[] header, FastTreeGridRowComparer rowcomparer)
    {
        if (Nodes.Count>0)
        {
            GroupAscending=header[Nodes[0].ColumnIndex].Ascending;

            Nodes.Sort(this);
        }

        foreach (var c in Nodes)
        {
            c.ApplySort(header, rowcomparer);
        }

        Rows.Sort(rowcomparer);
    }

    /// <summary>
    /// Reads GroupAscending from the node whose children are being sorted, so sorting has to go
    /// through that parent node, as Nodes.Sort(this) does.
    /// </summary>
    public int Compare(FastTreeGridNode x, FastTreeGridNode y)
    {
        var q = CompareObjects(x.GroupValue, y.GroupValue);

        if (!this.GroupAscending)
            q=-q;

        return q;
    }
}
