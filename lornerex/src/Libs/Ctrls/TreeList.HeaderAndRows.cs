using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using lornerex.Libs.Utils;

/// <summary>
/// TreeList 控件的命名空间。
/// </summary>
namespace lornerex.Libs.Ctrls {
    /// <summary>
    /// TreeList 的样式定义类。
    /// </summary>
    public class TreeListFontStyle {
	/// <summary>
	/// 用于绘制内容模型的字体。
	/// </summary>
        private Font font = SystemFonts.DefaultFont;

        /// <summary>
        /// 获取或设置用于绘制内容模型的字体。
        /// </summary>
        /// <value>类型： <see cref="Font"/>。</value>
        public Font Font {
 			get { return font; }
			set { font = value; }
		}

		/// <summary>
		/// 样式的名称。
		/// </summary>
        private string styleName = d.dp.쿻퀏();

        /// <summary>
        /// 获取或设置样式的名称。
        /// </summary>
        /// <value>类型： <see cref="string"/>。</value>
        public string StyleName {
 			get { return styleName; }
			set { styleName = value; }
		}
    }

    /// <summary>
    /// TreeList 的标题类。
    /// </summary>
    public class TreeListHeader {
        /// <summary>
        /// 定义标题的列。
        /// </summary>
        private TreeListHeaderColumn[] columns;

        /// <summary>
        /// 获取或设置定义标题的列。
        /// </summary>
        /// <value>类型： <see cref="TreeListHeaderColumn[]"/>。</value>
        public TreeListHeaderColumn[] Columns {
            get { return columns; }
            set {
                columns = value;
                // Assigning the columns rebuilds both PreparedColumns and PreparedSort.
                PrepareColumns();
            }
        }

        /// <summary>
        /// 用于绘制的标题区域。
        /// </summary>
        public Rectangle DynamicPaintRect;

        /// <summary>
        /// 根据属性名称查找标题列。
        /// </summary>
        /// <param name="Name">类型： <see cref="System.String"/>。属性名称。</param>
        /// <returns>找到的标题列，如果未找到则返回 <c>null</c>。类型： <see cref="TreeListHeaderColumn"/>。</returns>
        private TreeListHeaderColumn FindPreparedColumn(string Name) {
            foreach (var c in PreparedColumns) {
                if (c.PropName == Name) {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// 表示所有预处理过的列数组。
        /// </summary>
        public TreeListHeaderColumn[] PreparedColumns;

        /// <summary>
        /// 标题的行高。
        /// </summary>
        private int rowHeight = 16;

        /// <summary>
        /// 获取或设置数据列核心的行高。
        /// </summary>
        /// <value>类型： <see cref="System.int"/>。</value>
        public int RowHeight {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        /// <summary>
        /// 是否启用列过滤。
        /// </summary>
        private bool useFilter;

        /// <summary>
        /// 获取或设置是否启用列过滤。
        /// </summary>
        /// <value>类型： <see cref="System.Boolean"/>。</value>
        public bool UseFilter {
            get { return useFilter; }
            set { useFilter = value; }
        }

        /// <summary>
        /// 预备列排序。
        /// </summary>
        public List<TreeListHeaderColumn> PreparedSort = new List<TreeListHeaderColumn>();

        /// <summary>
        /// 对列重新排序，可视的首先，然后是用于分组的不可视的。
        /// </summary>
        public void PrepareColumns() {
            // With no columns, PreparedColumns becomes null. Paint then draws nothing, and Width
            // and NonFixedCount return 0.
            if (columns == null) {
                PreparedColumns = null;
                return;
            }

            int count = 0;

            // 计算列数
            foreach (var c in columns) {
                if (c.Visible) {
                    count++;
                }
            }

            // Hidden columns are dropped entirely. The array holds the visible columns in three
            // runs: group columns, then fixed columns, then the rest, each run keeping its order
            // from Columns.
            PreparedColumns = new TreeListHeaderColumn[count];

            int index = 0;

            foreach (var c in columns) {
                if (c.Visible && c.Group) {
                    PreparedColumns[index++] = c;
                }
            }

            foreach (var c in columns) {
                if ((c.Visible) && (!c.Group) && c.Fixed) {
                    PreparedColumns[index++] = c;
                }
            }

            foreach (var c in columns) {
                if (c.Visible && (!c.Group) && (!c.Fixed)) {
                    PreparedColumns[index++] = c;
                }
            }

            // The sort priority is reset to the prepared column order. Any order built up through
            // SortBy is lost whenever Columns is assigned or this method is called.
            PreparedSort.Clear();
            foreach (var h in PreparedColumns) {
                PreparedSort.Add(h);
            }
        }

        /// <summary>
        /// 此方法为可见区域准备布局信息。
        /// </summary>
        /// <param name="ScrollPosition">水平滚动条位置，以列为单位。</param>
        /// <param name="ScreenWidth">可用于绘制标题的宽度。</param>
        public void PreparePositionsAndVisibilities(int ScrollPosition, int ScreenWidth) {
            int x = 0;

            // 处理滚动的列（非固定列）
            foreach (var c in PreparedColumns) {
                // Visibility is decided by the column's left edge only. A column that starts
                // inside ScreenWidth counts as visible even if it runs past the right edge.
                c.DynamicPaintVisible = (x < ScreenWidth);
                c.DynamicPaintRect = new Rectangle(x, 0, c.Width, Height - 1);

                // 固定列或分组列
                if (c.Fixed || c.Group) {
                    x += c.Width;
                }
                        else {
                    if (ScrollPosition > 0) {
                        c.DynamicPaintVisible = false;
                        ScrollPosition--;
                    }
                            else {
                        x += c.Width;
                    }
                }
            }

            int
                autosizeCount = 0; // 可见的自动调整宽度列的数量
            int
                totalWidth = 0; // 可见列总宽度

            // 计算列总宽度和自动调整宽度的列数
            foreach (var c in PreparedColumns) {
                if (!c.DynamicPaintVisible) {
                    continue;
                }

                totalWidth += c.DynamicPaintRect.Width;
                        if (c.Autosize) {
                    autosizeCount++;
                }
            }

            // 如果有空闲空间且有自动调整宽度的列
            if (totalWidth >= ScreenWidth || autosizeCount <= 0) {
                return; 
            }

            // 计算每列的平均宽度
            int extra = (ScreenWidth - totalWidth - 1) / autosizeCount;

            // 处理自动调整宽度的列的位置和宽度
            int offset = 0;
            foreach (var c in PreparedColumns) {
                if (!c.DynamicPaintVisible) {
                    continue;
                }

                // Every visible column after a widened one is shifted right by the extra width
                // added so far, so the columns stay adjacent.
                c.DynamicPaintRect.X += offset;
                        if (c.Autosize) {
                    c.DynamicPaintRect.Width += extra;
                    offset += extra;
                }
            }
        }

        /// <summary>
        /// 绘制标题。
        /// </summary>
        /// <param name="list">引用的 TreeList。类型： <see cref="bb.Libs.Ctrls.TreeList"/>。</param>
        /// <param name="g">图形对象。类型： <see cref="System.Drawing.Graphics"/>。</param>
        /// <param name="ScrollPosition">水平滚动条位置，以列为单位。</param>
        /// <param name="ScreenWidth">可用于绘制标题的宽度。</param>
        public void Paint(TreeList list, System.Drawing.Graphics g, int ScrollPosition, int ScreenWidth) {
            if (PreparedColumns == null) {
                return;
            }

            // 获得排序中预处理过的可见（动态绘制）列。
            PreparePositionsAndVisibilities(ScrollPosition, ScreenWidth);

            // 设置标题尺寸
            DynamicPaintRect = new Rectangle(0, 0, 0, Height - 1);

            // 绘制每一列
            foreach (var c in PreparedColumns) {
                if (c.DynamicPaintVisible) {
                    // Group columns sit at the front of PreparedSort too, so they take the highest
                    // priorities. For example, with 2 group and 3 other columns, the first
                    // non-group column at index 2 gets (5 - 2) / 5 = 0.6, and the last gets 0.2.
                    int sortIndex = PreparedSort.IndexOf(c);
                    float sortKoef;
                    if (sortIndex == -1 || PreparedSort.Count == 0) {
                        sortKoef = 0;
                    }
                    else {
                        sortKoef = (float)(PreparedSort.Count - sortIndex) / PreparedSort.Count;
                    }

                    c.Paint(list, g, useFilter, sortKoef);
                    // The header width sums only the painted columns, including any Autosize
                    // extra.
                    DynamicPaintRect.Width += c.DynamicPaintRect.Width;
                }
            }
        }

        /// <summary>
        /// 根据属性名称查找列。
        /// </summary>
        /// <param name="propname">类型： <see cref="System.String"/>。属性名称。</param>
        /// <returns>找到的列，如果未找到则返回 <c>null</c>。类型： <see cref="TreeListHeaderColumn"/>。</returns>
        public TreeListHeaderColumn FindByProp(string propname) {
            // This searches all columns, including hidden ones, unlike FindPreparedColumn and
            // GetPropIndex.
            foreach (var c in columns) {
                if (c.PropName == propname) {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据属性名称获取属性索引。
        /// </summary>
        /// <param name="PropName">类型： <see cref="System.String"/>。属性名称。</param>
        /// <returns>属性索引，如果未找到则为 -1。类型： <see cref="System.int"/>。</returns>
        public int GetPropIndex(string PropName) {
            // The index is a position in PreparedColumns, which is also the position in a row's
            // Values and in the filter header array.
            for (int c = 0; c < PreparedColumns.Length; c++) {
                if (PreparedColumns[c].PropName == PropName) {
                    return c;
                }
            }

            return -1;
        }

        /// <summary>
        /// 获取指定列的索引。
        /// </summary>
        /// <param name="c">类型： <see cref="bb.Libs.Ctrls.TreeListHeaderColumn"/>。</param>
        /// <returns>索引，如果未找到则为 -1。类型： <see cref="System.Int32"/>。</returns>
        public int GetColumnIndex(TreeListHeaderColumn c) {
            for (int i = 0; i < PreparedColumns.Length; i++) {
                if (PreparedColumns[i] == c) {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 获取所有数据列的属性名称。
        /// </summary>
        /// <returns>属性名称数组。类型： <see cref="System.string[]"/>。</returns>
        public string[] GetPropertyNames() {
            string[] names = new string[PreparedColumns.Length];
            for (int i = 0; i < PreparedColumns.Length; i++) {
                names[i] = PreparedColumns[i].PropName;
            }

            return names;
        }

        /// <summary>
        /// 获取一组标题，用于过滤、排序和分组树状网格中的行。
        /// </summary>
        /// <returns>TreeGridRowHeaderColumn 数组。类型： <see cref="TreeGridRowHeaderColumn[]"/>。</returns>
        public TreeGridRowHeaderColumn[] GetTreeGridFilterHeaders() {
            TreeGridRowHeaderColumn[] headers = new TreeGridRowHeaderColumn[PreparedColumns.Length];
            for (int i = 0; i < headers.Length; i++) {
                // The entries are built in PreparedColumns order. SortOrder is the column's
                // position in PreparedSort, where 0 is the highest priority and -1 means not
                // listed.
                headers[i] = new TreeGridRowHeaderColumn(PreparedColumns[i].Ascending, PreparedSort.IndexOf(PreparedColumns[i]), PreparedColumns[i].Group, PreparedColumns[i].Filter);
            }

            return headers;
        }

        /// <summary>
        /// 非固定列的数量。
        /// </summary>
        /// <value>类型： <see cref="System.int"/>。</value>
        public int NonFixedCount {
            // This counts the columns that ScrollPosition can skip, meaning visible columns that
            // are neither group nor fixed.
            get {
                int count = 0;
                if (PreparedColumns != null) {
                    foreach (TreeListHeaderColumn to in PreparedColumns) {
                        if (!to.Group && !to.Fixed) {
                            count++;
                        }
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// 标题宽度。
        /// </summary>
        /// <value>类型： <see cref="System.int"/>。</value>
        public int Width {
            get {
                // This is the sum of the configured widths and does not include space added by
                // Autosize.
                int width = 0;
                if (PreparedColumns != null) {
                    foreach (TreeListHeaderColumn c in PreparedColumns) {
                        width += c.Width;
                    }
                }

                return width;
            }
        }

        /// <summary>
        /// 标题高度。
        /// </summary>
        /// <value>类型： <see cref="System.int"/>。</value>
        public int Height {
            get {
                // With a filter, the header holds two rows: the title and the filter text. For
                // example, RowHeight 16 gives 33, or 17 without a filter.
                if (useFilter) {
                    return RowHeight * 2 + 1;
                }
                        return RowHeight + 1;
            }
        }

        /// <summary>
        /// 通过指定命令对列进行排序。
        /// </summary>
        /// <param name="c">类型： <see cref="bb.Libs.Ctrls.TreeListHeaderColumn"/>。</param>
        /// <param name="cmd">类型： <see cref="bb.Libs.Ctrls.SortByCommand"/>。</param>
        public void SortBy(TreeListHeaderColumn c, SortByCommand cmd) {
            // Sorting a group column only flips its direction. Its priority does not change.
            if (c.Group) {
                c.Ascending = !c.Ascending;
                return;
            }

            int first; // 首个非分组列
            // This finds the first non-group entry in PreparedSort, which is the top priority slot
            // for sort columns, because group columns always stay in front of it.
            for (first = 0; first < PreparedSort.Count; first++) {
                if (!PreparedSort[first].Group) {
                    break;
                }
            }

            if (first == PreparedSort.Count) {
                return;
            }

            // For a column that is not yet first, Click sets ascending and Descend sets
            // descending. Other commands keep the current direction.
            if (cmd == SortByCommand.Click) {
                c.Ascending = true;
            }

            if (cmd == SortByCommand.Descend) {
                c.Ascending = false;
            }

            // A column already at top priority keeps its place. Here only Click changes its
            // direction.
            if (PreparedSort[first] == c) {
                if (cmd == SortByCommand.Click) {
                    c.Ascending = !c.Ascending;
                }

                return;
            }

            int index = PreparedSort.IndexOf(c);
            if (index == -1) {
                return;
            }

            // Removing and re-inserting at first gives c the top priority. The columns that were
            // ahead of it each move down one place, and their order is kept.
            PreparedSort.RemoveAt(index);
            PreparedSort.Insert(first, c);
        }

        /// <summary>
        /// 通过指定命令根据属性名称进行排序。
        /// </summary>
        /// <param name="propName">类型： <see cref="System.String"/>。属性名称。</param>
        /// <param name="cmd">类型： <see cref="bb.Libs.Ctrls.SortByCommand"/>。</param>
        public void SortBy(string propName, SortByCommand cmd) {
            // Only visible columns are searched, so a hidden column cannot be sorted by name.
            var column = FindPreparedColumn(propName);
            if (column != null) {
                SortBy(column, cmd);
            }
        }
    }

    /// <summary>
    /// 标题的列。
    /// </summary>
    public class TreeListHeaderColumn {
        /// <summary>
        /// 列的唯一标识符。
        /// </summary>
        private string guid = "";

        /// <summary>
        /// 获取或设置列的唯一标识符。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string GUID {
            get {
                // The GUID is created lazily on first read. Assigning an empty string makes the
                // next read create a new one.
                if (guid == String.Empty) {
                    guid = Guid.NewGuid().ToString();
                }

                return guid;
            }
            set { guid = value; }
        }

        /// <summary>
        /// 列宽（像素）。
        /// </summary>
        private int width = 64;

        /// <summary>
        /// 获取或设置列的宽度（像素）。
        /// </summary>
        /// <value>类型： <see cref="System.Int32"/>。</value>
        public int Width {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// 标识列是否绘制。
        /// </summary>
        private bool visible = true;

        /// <summary>
        /// 获取或设置标识列是否绘制。
        /// </summary>
        /// <value>类型： <see cref="System.Boolean"/>。</value>
        public bool Visible {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// 标识列是否为固定列。
        /// </summary>
        private bool isFixed;

        /// <summary>
        /// 获取或设置标识列是否为固定列。
        /// </summary>
        /// <value>类型： <see cref="System.Boolean"/>。</value>
        public bool Fixed {
            get { return isFixed; }
            set { isFixed = value; }
        }

        /// <summary>
        /// 属性名称。
        /// </summary>
        private string propName = String.Empty;

        /// <summary>
        /// 获取或设置属性名称。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string PropName {
            get { return propName; }
            set { propName = value; }
        }

        /// <summary>
        /// 过滤内容。
        /// </summary>
        private string filter = String.Empty;

        /// <summary>
        /// 获取或设置过滤内容。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string Filter {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// 指定标题列是否用于分组。
        /// </summary>
        private bool group;

        /// <summary>
        /// 获取或设置指定标题列是否用于分组。
        /// </summary>
        /// <value>类型： <see cref="System.bool"/>。</value>
        public bool Group {
            get { return group; }
            set { group = value; }
        }

        /// <summary>
        /// 标识未定义关闭行的组不能使用。
        /// </summary>
        private bool groupDisableClose;

        /// <summary>
        /// 获取或设置标识未定义关闭行的组不能使用。
        /// </summary>
        /// <value>类型： <see cref="System.Boolean"/>。</value>
        public bool GroupDisableClose {
            get { return groupDisableClose; }
            set { groupDisableClose = value; }
        }

        /// <summary>
        /// 列标题文本。
        /// </summary>
        private string text = String.Empty;

        /// <summary>
        /// 获取或设置列标题文本。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [Localizable(true)]
        [DefaultValue("")]
        public string Text {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// 文本颜色。
        /// </summary>
        private Color textColor = SystemColors.ControlText;

        /// <summary>
        /// 获取或设置文本颜色。
        /// </summary>
        /// <value>类型： <see cref="System.Drawing.Color"/>。</value>
        public Color TextColor {
            get { return textColor; }
            set { textColor = value; }
        }

        /// <summary>
        /// 列内容过滤标题颜色。
        /// </summary>
        private Color filterColor = Color.SkyBlue;

        /// <summary>
        /// 获取或设置列内容过滤文本颜色。
        /// </summary>
        /// <value>类型： <see cref="System.Drawing.Color"/>。</value>
        public Color FilterColor {
            get { return filterColor; }
            set { filterColor = value; }
        }

        /// <summary>
        /// 表示字体样式的文本。
        /// </summary>
        private string textStyle = d.dp.쿻큦();

        /// <summary>
        /// 获取或设置表示字体样式的文本。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("header")]
        public string TextStyle {
            get { return textStyle; }
            set { textStyle = value; }
        }

        /// <summary>
        /// 列内容过滤的字体样式。
        /// </summary>
        private string filterStyle = d.dp.쿻큑();

        /// <summary>
        /// 获取或设置列内容过滤的字体样式。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string FilterStyle {
            get { return filterStyle; }
            set { filterStyle = value; }
        }

        /// <summary>
        /// 升序/降序排序顺序。
        /// </summary>
        private bool ascending = true;

        /// <summary>
        /// 获取或设置升序/降序排序顺序。
        /// </summary>
        /// <value>类型： <see cref="System.Boolean"/>。</value>
        public bool Ascending {
            get { return ascending; }
            set { ascending = value; }
        }

        /// <summary>
        /// 列可以伸展以填充未使用的空间。
        /// </summary>
        private bool autosize;

        /// <summary>
        /// 获取或设置列可以伸展以填充未使用的空间。
        /// </summary>
        /// <value>类型： <see cref="System.Boolean"/>。</value>
        public bool Autosize {
            get { return autosize; }
            set { autosize = value; }
        }

        /// <summary>
        /// 标识该列用于绘制时没有裁剪。
        /// </summary>
        private bool noClip;

        /// <summary>
        /// 获取或设置标识该列用于绘制时没有裁剪。
        /// </summary>
        /// <value>类型： <see cref="System.Boolean"/>。</value>
        public bool NoClip {
            get { return noClip; }
            set { noClip = value; }
        }

        /// <summary>
        /// 标识列绘制分组打开图标。如果未绘制，则使用 TreeList.ImageOpenedGroup。
        /// </summary>
        private Image imageOpenedGroup;

        /// <summary>
        /// 获取或设置标识列绘制分组打开图标。如果未绘制，则使用 TreeList.ImageOpenedGroup。
        /// </summary>
        /// <value>类型： <see cref="System.Drawing.Image"/>。</value>
        public Image ImageOpenedGroup {
            get { return imageOpenedGroup; }
            set { imageOpenedGroup = value; }
        }

        /// <summary>
        /// 标识列绘制分组关闭图标。如果未绘制，则使用 TreeList.ImageClosedGroup。
        /// </summary>
        private Image imageClosedGroup;

        /// <summary>
        /// 获取或设置标识列绘制分组关闭图标。如果未绘制，则使用 TreeList.ImageClosedGroup。
        /// </summary>
        /// <value>类型： <see cref="System.Drawing.Image"/>。</value>
        public Image ImageClosedGroup {
            get { return imageClosedGroup; }
            set { imageClosedGroup = value; }
        }

        /// <summary>
        /// 绘制值图标的数组。如果未绘制，则使用 DataRowImages。
        /// </summary>
        private TreeListHeaderColumnValueImage[] valueImages;

        /// <summary>
        /// 获取或设置绘制值图标的数组。如果未绘制，则使用 DataRowImages。
        /// </summary>
        /// <value>类型： <see cref="bb.Libs.Ctrls.TreeListHeaderColumnValueImage[]"/>。</value>
        public TreeListHeaderColumnValueImage[] ValueImages {
            get { return valueImages; }
            set { valueImages = value; }
        }

        /// <summary>
        /// 定义分组值字体样式。
        /// </summary>
        private string groupValueStyle = String.Empty;

        /// <summary>
        /// 获取或设置定义分组值字体样式。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string GroupValueStyle {
            get { return groupValueStyle; }
            set { groupValueStyle = value; }
        }

        /// <summary>
        /// 定义分组值颜色。
        /// </summary>
        private Color groupValueColor = SystemColors.ControlText;

        /// <summary>
        /// 获取或设置定义分组值颜色。
        /// </summary>
        /// <value>类型： <see cref="System.Drawing.Color"/>。</value>
        public Color GroupValueColor {
            get { return groupValueColor; }
            set { groupValueColor = value; }
        }

        /// <summary>
        /// 列内容字符串格式。
        /// </summary>
        private string valueFormatString = String.Empty;

        /// <summary>
        /// 获取或设置列内容字符串格式。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string ValueFormatString {
            get { return valueFormatString; }
            set { valueFormatString = value; }
        }

        /// <summary>
        /// 标识在过滤器中使用本地时间而不是 UTC 时间
        /// </summary>
        private bool dateTimeToLocalTime;

        /// <summary>
        /// 获取或设置标识在过滤器中使用本地时间而不是 UTC 时间
        /// </summary>
        /// <value>类型： <see cref="System.Boolean"/>。</value>
        public bool DateTimeToLocalTime {
            get { return dateTimeToLocalTime; }
            set { dateTimeToLocalTime = value; }
        }

        /// <summary>
        /// 用于绘制的列区域。
        /// </summary>
        public Rectangle DynamicPaintRect;

        /// <summary>
        /// 标识列区域在正确的裁剪区域内并可绘制。
        /// </summary>
        public bool DynamicPaintVisible;

        /// <summary>
        /// 用于列调整大小的区域。
        /// </summary>
        /// <value>类型： <see cref="Rectangle"/>。</value>
        public Rectangle DynamicResizeRect {
            get {
                // This is a 4 pixel band centred on the column's right edge, from Right - 2 to
                // Right + 2.
                Rectangle r = DynamicPaintRect;
                r.X = r.Right - 2;
                r.Width = 4;
                return r;
            }
        }

        /// <summary>
        /// 列标题文本的区域。
        /// </summary>
        /// <param name="DrawFilter">标识是否绘制列内容过滤。</param>
        /// <value>类型： <see cref="Rectangle"/>。</value>
        public Rectangle DynamicTextRect(bool DrawFilter) {
            Rectangle r = DynamicPaintRect;
            // The text area is inset by 1 pixel on each side. With a filter, the title takes the
            // top half, using integer division. For example, an inner height of 31 gives 15.
            r.Inflate(-1, -1);
            if (!DrawFilter) {
                return new Rectangle(r.X, r.Y, r.Width, r.Height);
            }
            return new Rectangle(r.X, r.Y, r.Width, r.Height / 2);
        }

        /// <summary>
        /// 列内容过滤的区域。
        /// </summary>
        /// <value>类型： <see cref="Rectangle"/>。</value>
        public Rectangle DynamicFilterRect {
            get {
                var r = DynamicTextRect(true);
                // The filter area sits directly below the title half and has the same height. With
                // an odd inner height, the last pixel row is not used.
                r.Y += r.Height;
                return r;
            }
        }

        /// <summary>
        /// 绘制一列。
        /// </summary>
        /// <param name="list">引用的 TreeList。类型： <see cref="bb.Libs.Ctrls.TreeList"/>。</param>
        /// <param name="g">图形对象。类型： <see cref="System.Drawing.Graphics"/>。</param>
        /// <param name="DrawFilter">标识绘制列内容过滤器。</param>
        /// <param name="SortKoef">排序优先级 (0..1 = 排序, -1 = 未排序)。类型： <see cref="System.Single"/>。</param>
        public void Paint(TreeList list, System.Drawing.Graphics g, bool DrawFilter, float SortKoef) {
            Rectangle rect = DynamicPaintRect;

            // 列背景
            using (var brush = new LinearGradientBrush(rect, SystemColors.ControlLightLight, SystemColors.ControlLight, LinearGradientMode.Vertical)) {
                g.FillRectangle(brush, rect);
                g.DrawRectangle(SystemPens.WindowFrame, rect);
            }

            Rectangle textRect = DynamicTextRect(DrawFilter);
            Rectangle filterRect = DynamicFilterRect;

            // 列标题
            using (var s = new StringFormat()) {
                s.Alignment = StringAlignment.Near;
                s.LineAlignment = StringAlignment.Center;
                using (var a = new SolidBrush(TextColor)) {
                    g.DrawString(Text, list.FontStyle(TextStyle), a, textRect, s);
                }

                // 列内容过滤器
                if (DrawFilter) {
                    s.Alignment = StringAlignment.Far;
                    using (var q = new SolidBrush(FilterColor)) {
                        g.DrawString(Filter, list.FontStyle(FilterStyle), q, filterRect, s);
                    }
                }
            }

            // 排序优先级
            if (SortKoef <= 0) {
                return;
            }

            // The arrow sits in a square at the right end of the title area, with a side equal to
            // the title height.
            Rectangle arrowRect = textRect;
            arrowRect.X = arrowRect.X + arrowRect.Width - arrowRect.Height;
            arrowRect.Width = arrowRect.Height;
            float angle;
            if (ascending) {
                angle = 270;
            }
            else {
                angle = 90;
            }

            // For example, a title height of 15 and a priority of 0.6 give 15 / 2.2 * 0.6, about
            // 4.1 pixels.
            float size = arrowRect.Height / 2.2f * SortKoef;
            lornerex.Libs.Graphics.bbTriangle.Draw(g, Color.FromArgb(50, Color.Green), arrowRect, size, angle);
        }

        /// <summary>
        /// 如果存在则获取绘制列值的图标。
        /// </summary>
        /// <param name="value">列值。类型： <see cref="System.String"/>。</param>
        /// <returns>找到的图标。类型： <see cref="System.Drawing.Image"/>。</returns>
        public Image GetValueImage(string value) {
            // Entries are checked in array order. An entry with an empty Value matches any value,
            // so entries placed after it are never reached.
            foreach (var c in ValueImages) {
                if (c.Value == value) {
                    return c.Image;
                }
                if (c.Value == String.Empty) {
                    return c.Image;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取列值的文本或默认文本。
        /// </summary>
        /// <param name="value">列值。类型： <see cref="System.String"/>。</param>
        /// <param name="defText">默认文本。类型： <see cref="System.String"/>。</param>
        /// <returns>文本。类型： <see cref="System.String"/>。</returns>
        public string GetValueText(string value, string defText) {
            // The same matching rules apply as in GetValueImage. defText is returned only when no
            // entry matches and there is no catch-all entry.
            foreach (var c in ValueImages) {
                if (c.Value == value) {
                    return c.Text;
                }

                if (c.Value == String.Empty) {
                    return c.Text;
                }
            }

            return defText;
        }

        /// <summary>
        /// 以字符串形式返回对象。
        /// </summary>
        /// <returns>设计器用的在 Header.Columns 集合中显示项目。类型： <see cref="System.String"/>。</returns>
        public override string ToString() {
            return Text + d.dp.퀪퀃() + PropName + d.dp.쿻큮() + Group.ToString() + d.dp.쿻큪() + Fixed.ToString();
        }
    }

    /// <summary>
    /// TreeList 列中绘制值的图标定义。
    /// </summary>
    public class TreeListHeaderColumnValueImage {
        /// <summary>
        /// 值。
        /// </summary>
        private string value = string.Empty;

        /// <summary>
        /// 获取或设置值。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string Value {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// 图标。
        /// </summary>
        private Image image;

        /// <summary>
        /// 获取或设置图标。
        /// </summary>
        /// <value>类型： <see cref="System.Drawing.Image"/>。</value>
        public Image Image {
            get { return image; }
            set { image = value; }
        }

        /// <summary>
        /// 以字符串形式返回对象。
        /// </summary>
        /// <returns>设计器用的在 Header.Columns 集合中显示项目。类型： <see cref="System.String"/>。</returns>
        public override string ToString() {
            return d.dp.큅큜() + value;
        }

        /// <summary>
        /// 文本，显示在提示标签中。
        /// </summary>
        private string text = string.Empty;

        /// <summary>
        /// 获取或设置文本，显示在提示标签中。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [Localizable(true)]
        [DefaultValue("")]
        public string Text {
            get { return text; }
            set { text = value; }
        }
    }

    /// <summary>
    /// 表示分组值。
    /// </summary>
    public class TreeListGroupValue {
        /// <summary>
        /// 分组值。
        /// </summary>
        public object GroupValue;
    }

    /// <summary>
    /// 表示分组值的状态。
    /// </summary>
    public class TreeListGroupValueState {
        /// <summary>
        /// 标识分组值在所有行中使用（未过滤）。
        /// </summary>
        public bool Used;

        /// <summary>
        /// 标识分组值打开。
        /// </summary>
        public bool Opened;

        /// <summary>
        /// 组值。
        /// </summary>
        public TreeListGroupValue[] Values;
    }

    /// <summary>
    /// 分组值状态的集合。
    /// </summary>
    public class TreeListGroupValuesStates : List<TreeListGroupValueState> {
        /// <summary>
        /// 根据指定的值查找现有状态。
        /// </summary>
        /// <param name="values">类型： <see cref="bb.Libs.Ctrls.TreeListGroupValue[]"/>。</param>
        /// <returns>找到的状态，如果未找到则返回 null。类型： <see cref="bb.Libs.Ctrls.TreeListGroupValueState"/>。</returns>
        public TreeListGroupValueState FindState(TreeListGroupValue[] values) {
            foreach (var s in this) {
                // Two states match only if they have the same number of values and every position
                // compares equal by Comparing.CompareObjects.
                if (s.Values.Length != values.Length) {
                    continue;
                }

                bool same = true;
                for (int i = 0; i < s.Values.Length; i++) {
                    if (Comparing.CompareObjects(s.Values[i].GroupValue, values[i].GroupValue) != 0) {
                        same = false;
                    }
                }

                if (same) {
                    return s;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据指定的值获取现有状态，如果不存在则创建。
        /// </summary>
        /// <param name="values">类型： <see cref="bb.Libs.Ctrls.TreeListGroupValue[]"/>。</param>
        /// <returns>找到或创建的状态。类型： <see cref="bb.Libs.Ctrls.TreeListGroupValueState"/>。</returns>
        public TreeListGroupValueState State(TreeListGroupValue[] values) {
            var state = FindState(values);
            if (state != null) {
                return state;
            }

            // A state seen for the first time starts as used and opened.
            state = new TreeListGroupValueState();
            state.Values = values;
            state.Used = true;
            state.Opened = true;
            Add(state);
            return state;
        }
    }

    /// <summary>
    /// 绘制树状列表中数据行的定义样式。
    /// </summary>
    public class TreeListDataRowStyle {
        /// <summary>
        /// 用于绘制数据行边框的颜色。
        /// </summary>
        private Color frameColor = SystemColors.InactiveBorder;

        /// <summary>
        /// 获取或设置用于绘制数据行边框的颜色。
        /// </summary>
        /// <value>类型： <see cref="System.Drawing.Color"/>。</value>
        public Color FrameColor {
            get { return frameColor; }
            set { frameColor = value; }
        }

        /// <summary>
        /// 用于绘制数据行背景的颜色，可以是透明色。
        /// </summary>
        private Color backColor = Color.Transparent;

        /// <summary>
        /// 获取或设置用于绘制数据行背景的颜色，可以是透明色。
        /// </summary>
        /// <value>类型： <see cref="System.Drawing.Color"/>。</value>
        public Color BackColor {
            get { return backColor; }
            set { backColor = value; }
        }

        /// <summary>
        /// 用于绘制分配行文本在所有裁剪列上的颜色。
        /// </summary>
        private Color textColor = SystemColors.ControlText;

        /// <summary>
        /// 获取或设置用于绘制分配行文本在所有裁剪列上的颜色。
        /// </summary>
        /// <value>类型： <see cref="System.Drawing.Color"/>。</value>
        public Color TextColor {
            get { return textColor; }
            set { textColor = value; }
        }

        /// <summary>
        /// 包含集合样式定义的属性名称。
        /// </summary>
        private string propName = String.Empty;

        /// <summary>
        /// 获取或设置包含集合样式定义的属性名称。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string PropName {
            get { return propName; }
            set { propName = value; }
        }

        /// <summary>
        /// 属性的值。
        /// </summary>
        private string propValue = String.Empty;

        /// <summary>
        /// 获取或设置属性的值。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string PropValue {
            get { return propValue; }
            set { propValue = value; }
        }

        /// <summary>
        /// 用于绘制数据行文本的字体样式。
        /// </summary>
        private string fontStyle = String.Empty;

        /// <summary>
        /// 获取或设置用于绘制数据行文本的字体样式。
        /// </summary>
        /// <value>类型： <see cref="System.String"/>。</value>
        [DefaultValue("")]
        public string FontStyle {
            get { return fontStyle; }
            set { fontStyle = value; }
        }
    }

    /// <summary>
    /// 数据行标题列。
    /// </summary>
    public class TreeGridRowHeaderColumn : IComparable {
		#pragma warning disable 1591
        public bool Ascending;
        /// <summary>
        /// SortOrder is the position in PreparedSort, where 0 is the highest priority and -1 means
        /// not listed.
        /// </summary>
        public int SortOrder;
		#pragma warning restore 1591

        /// <summary>
        /// 标识要用于排序的组。
        /// </summary>
        public bool Group;

        /// <summary>
        /// 过滤器的值。
        /// </summary>
        public string Filter = d.dp.퀣();

        /// <summary>
        /// 默认构造函数
        /// </summary>
        /// <param name="Ascending">类型： <see cref="System.Boolean"/>。升 = 最小的主行，降 = 最大的主行。</param>
        /// <param name="SortOrder">类型： <see cref="System.Int32"/>。排序顺序，0 = 最高优先级。</param>
        /// <param name="Group">类型： <see cref="System.Boolean"/>。要用于排序的组。</param>
        /// <param name="Filter">类型： <see cref="System.String"/>。过滤器的值。</param>
        public TreeGridRowHeaderColumn(bool Ascending, int SortOrder, bool Group, string Filter) {
            this.Ascending = Ascending;
            this.SortOrder = SortOrder;
            this.Group = Group;
            this.Filter = Filter;
        }

        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="obj">类型： <see cref="System.Object"/>。要比较的对象。</param>
        /// <returns>比较结果。类型： <see cref="System.Int32"/>。</returns>
        public int CompareTo(object obj) {
            // Only SortOrder is compared. Ascending, Group and Filter have no effect on this
            // ordering.
            return SortOrder.CompareTo((obj as TreeGridRowHeaderColumn).SortOrder);
        }

#pragma warning disable 1591
        /// <summary>
        /// Index is set by the TreeGridRowComparer constructor to the column's position in the
        /// header array, and is used to pick the row value.
        /// </summary>
        internal int Index;

#pragma warning restore 1591
    }

    /// <summary>
    /// 属性网格中的组和数据行组规范
    /// </summary>
    public class TreeGridRow {
        /// <summary>
        /// A higher SortLevel places a row before rows with a lower level, whatever their column
        /// values.
        /// </summary>
        public int SortLevel;
        /// <summary>
        /// 标识行通过了过滤器。
        /// </summary>
        internal bool FilterVisible;
        /// <summary>
        /// 数据对象。
        /// </summary>
        public object[] DataObjects;
        /// <summary>
        /// 属性的值。
        /// </summary>
        public object[] Values;
        /// <summary>
        /// 第一个数据对象。
        /// </summary>
        public object DataObject => DataObjects[0];

        /// <summary>
        /// 从一组数据对象中获取指定类型的对象。
		/// Gets object of specified type from a set of data objects.
        /// </summary>
        /// <param name="t">类型： <see cref="System.Type"/>。</param>
        /// <returns>类型： <see cref="System.Object"/>。</returns>
        public object GetDataObject(Type t) {
            if (DataObjects == null) {
                return null;
            }
            foreach (var c in DataObjects) {
                // Only the exact runtime type matches. An object of a derived type is not returned
                // for its base type.
                if (c != null && c.GetType() == t) {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// 从对象获取指定属性的值
		/// Gets value of specified property from an object
        /// </summary>
        /// <param name="obj">类型： <see cref="System.Object"/>。</param>
        /// <param name="PropName">类型： <see cref="System.String"/>。</param>
        /// <param name="found">类型： <see cref="System.Boolean"/>。</param>
        /// <returns>类型： <see cref="System.Object"/>。</returns>
        public object GetObjectPropertyValue(object obj, string PropName, out bool found) {
            found = false;
            var property = obj.GetType().GetProperty(PropName);
            if (property == null) {
                return null;
            }
            found = true;
            return property.GetValue(obj, null);
        }

        /// <summary>
        /// 从数据对象获取指定属性的值。
        /// </summary>
        /// <param name="PropName">类型： <see cref="System.String"/>。</param>
        /// <returns>类型： <see cref="System.Object"/>。</returns>
        public object GetPropertyValue(string PropName) {
            bool found = false;
            // The first data object that has a public property with this name wins, even if its
            // value is null. Objects later in the array are not consulted for that name.
            foreach (object o in DataObjects) {
                object v = GetObjectPropertyValue(o, PropName, out found);
                if (found) {
                    return v;
                }
            }
            // When no object has the property, a text containing the property name is returned
            // instead of null. That text then takes part in filtering and sorting like a normal
            // value.
            return d.dp.퀎() + PropName + d.dp.퀎();
        }

        /// <summary>
        /// 从数据对象获取指定列的属性值。推荐用于许多行。
		/// Gets propery values of specified columns from data objects. Recommended for many rows.
        /// </summary>
        /// <param name="PropertyColumns">类型： <see cref="System.String"/>。</param>
        public void PrepareRowValuesFromProperties(string[] PropertyColumns) {
            // Values is reset first, so a null or empty column list leaves the row with Values
            // null rather than with stale values.
            Values = null;
            if (PropertyColumns == null) {
                return;
            }

            if (PropertyColumns.Length == 0) {
                return;
            }
            Values = new object[PropertyColumns.Length];
            for (int i = 0; i < PropertyColumns.Length; i++) {
                Values[i] = GetPropertyValue(PropertyColumns[i]);
            }
        }

        /// <summary>
        /// 带一个对象的构造函数。不推荐用于许多行。
		/// Contructor with one object. Not recomended for many rows.
        /// </summary>
        /// <param name="PropertyColumns">类型： <see cref="System.String"/>。</param>
        /// <param name="DataObject">类型： <see cref="System.Object"/>。</param>
        public TreeGridRow(string[] PropertyColumns, object DataObject) {
            DataObjects = new object[] { DataObject };
            PrepareRowValuesFromProperties(PropertyColumns);
        }

        /// <summary>
        /// 带两个对象的构造函数。不推荐用于许多行。
		/// Contructor with two objects. Not recomended for many rows.
        /// </summary>
        /// <param name="PropertyColumns">类型： <see cref="System.String"/>。</param>
        /// <param name="DataObject1">类型： <see cref="System.Object"/>。</param>
        /// <param name="DataObject2">类型： <see cref="System.Object"/>。</param>
        public TreeGridRow(string[] PropertyColumns, object DataObject1, object DataObject2) {
            DataObjects = new object[] { DataObject1, DataObject2 };
            PrepareRowValuesFromProperties(PropertyColumns);
        }

        /// <summary>
        /// 带三个对象的构造函数。不推荐用于许多行。
		/// Contructor with three objects. Not recomended for many rows.
        /// </summary>
        /// <param name="PropertyColumns">类型： <see cref="System.String"/>。</param>
        /// <param name="DataObject1">类型： <see cref="System.Object"/>。</param>
        /// <param name="DataObject2">类型： <see cref="System.Object"/>。</param>
        /// <param name="DataObject3">类型： <see cref="System.Object"/>。</param>
        public TreeGridRow(string[] PropertyColumns, object DataObject1, object DataObject2, object DataObject3) {
            DataObjects = new object[] { DataObject1, DataObject2, DataObject3 };
            PrepareRowValuesFromProperties(PropertyColumns);
        }

        /// <summary>
        /// 从包含所有行值的值类型（不是 POCO）构造数据行。
		/// Construct data row from value types (not POCOs) containing all row values.
        /// </summary>
        /// <param name="src">类型： <see cref="System.Collections.IList"/>。</param>
        public TreeGridRow(IList src) {
            // Values are taken by position and must already be in PreparedColumns order.
            // DataObjects is empty, so GetPropertyValue finds no property on these rows.
            Values = new object[src.Count];
            DataObjects = new object[0];
            for (int i = 0; i < src.Count; i++) {
                Values[i] = src[i];
            }
        }

        /// <summary>
        /// 执行字符串过滤。
		/// Perform string filtering.
        /// </summary>
        /// <param name="filter">类型： <see cref="System.String"/>。</param>
        /// <param name="value">类型： <see cref="System.Object"/>。</param>
        /// <returns>类型： <see cref="System.Boolean"/>。</returns>
        private bool IsFilteredOut(string filter, object value) {
            string v = d.dp.퀣();
            if (value != null) {
                v = value.ToString();
            }

            // This is a case-insensitive substring test under the current culture. For example,
            // the filter "an" keeps "Bank" and "ANT". A null value is tested as the text returned
            // by d.dp.퀣().
            if (v.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) == -1) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 筛选器行
		/// Filter rows
        /// </summary>
        /// <param name="FilterSortGroupHeader">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        /// <returns>类型： <see cref="System.Boolean"/>。</returns>
        public bool FilterRow(TreeGridRowHeaderColumn[] FilterSortGroupHeader) {
            // Header index i is assumed to match Values[i]. Values must therefore be built in the
            // PreparedColumns order used by GetTreeGridFilterHeaders, for example from
            // GetPropertyNames.
            for (int i = 0; i < FilterSortGroupHeader.Length; i++) {
                if (FilterSortGroupHeader[i].Filter != d.dp.퀣()) {
                    // The first filter that fails hides the row. Every non-empty filter must
                    // match, so filters on several columns combine as AND.
                    if (IsFilteredOut(FilterSortGroupHeader[i].Filter, Values[i])) {
                        FilterVisible = false;
                        return false;
                    }
                }
            }
            FilterVisible = true;
            return true;
        }
    }

    /// <summary>
    /// 数据行比较器
    /// </summary>
    public class TreeGridRowComparer : List<TreeGridRowHeaderColumn>, IComparer<TreeGridRow> {
        /// <summary>
        /// 引用的列标题。 Referenced column headers.
        /// </summary>
        /// <param name="Header">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        public TreeGridRowComparer(TreeGridRowHeaderColumn[] Header) {
            // This writes Index into the caller's header objects, and Compare later uses it to
            // pick the matching Values entry. Group columns are left out, because grouping already
            // separates their values.
            for (int i = 0; i < Header.Length; i++) {
                Header[i].Index = i;
                if (!Header[i].Group) {
                    Add(Header[i]);
                }
            }
            // List.Sort uses TreeGridRowHeaderColumn.CompareTo, which orders by SortOrder. A
            // column missing from PreparedSort has SortOrder -1 and lands in front.
            Sort();
        }

        /// <summary>
        /// 比较两个对象，如果不是call CompareTo，则返回 ToString 的结果。
		/// Compare two objects, if not not call CompareTo, return result of ToString.
        /// </summary>
        /// <param name="a">类型： <see cref="System.Object"/>。</param>
        /// <param name="b">类型： <see cref="System.Object"/>。</param>
        /// <returns>类型： <see cref="System.Int32"/>。</returns>
        public int CompareObjects(object a, object b) {
            // Null sorts before any value. Two values of the same IComparable type use their own
            // CompareTo. Anything else falls back to comparing ToString text, so int 10 and long 9
            // compare as "10" and "9" and 10 comes first.
            if (a == null && b == null) {
                return 0;
            }
            if (a == null) {
                return -1;
            }
            if (b == null) {
                return 1;
            }
            if (a.GetType() == b.GetType() && a is IComparable && b is IComparable) {
                return (a as IComparable).CompareTo(b);
            }
            string s1 = a.ToString();
            string s2 = b.ToString();
            return (s1.CompareTo(s2));
        }

        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="x">类型： <see cref="bb.Libs.Ctrls.TreeGridRow"/>。</param>
        /// <param name="y">类型： <see cref="bb.Libs.Ctrls.TreeGridRow"/>。</param>
        /// <returns>比较结果。类型： <see cref="System.Int32"/>。</returns>
        public int Compare(TreeGridRow x, TreeGridRow y) {
            // A higher SortLevel always comes first, ahead of any column value. Column comparisons
            // only break ties within the same level.
            if (x.SortLevel != y.SortLevel) {
                return -x.SortLevel.CompareTo(y.SortLevel);
            }
            // The columns are visited in ascending SortOrder, so an earlier position in
            // PreparedSort means higher priority. The first non-zero result decides, and Ascending
            // false reverses only that column's result.
            foreach (TreeGridRowHeaderColumn h in this) {
                int cmp = CompareObjects(x.Values[h.Index], y.Values[h.Index]);
                if (!h.Ascending) {
                    cmp = -cmp;
                }
                if (cmp != 0) {
                    return cmp;
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// 属性网格中的节点
	/// Node in property grid
    /// </summary>
    public class TreeGridNode : IComparer<TreeGridNode> {
        public object value;
        /// <summary>
        /// count holds the number of filtered rows in the subtree and is valid only after
        /// ApplyFilter.
        /// </summary>
        internal int count;
        /// <summary>
        /// rsbo is the direction for ordering child nodes. ApplySort sets it just before sorting.
        /// </summary>
        internal bool rsbo;
        /// <summary>
        /// ColumnIndex is the header index of the group column whose value this node holds, which
        /// equals its depth.
        /// </summary>
        public int ColumnIndex;
        public List<TreeGridNode> Nodes = new List<TreeGridNode>();
        public List<TreeGridRow> Rows = new List<TreeGridRow>();
        /// <summary>
        /// For a group node, Row is the row that created it. For a leaf wrapper from GetNodeRows,
        /// it is the displayed row.
        /// </summary>
        public TreeGridRow Row;
        /// <summary>
        /// 标识组。
        /// </summary>
        public bool Group = true;
        /// <summary>
        /// 标识组已打开。
        /// </summary>
        public bool Opened = true;

        /// <summary>
        /// 比较两个对象，如果不实现 IComparable，则返回 ToString 的结果。
		/// Compare two objects, if not not call CompareTo, return result of ToString.
        /// </summary>
        /// <param name="a">类型： <see cref="System.Object"/>。</param>
        /// <param name="b">类型： <see cref="System.Object"/>。</param>
        /// <returns>类型： <see cref="System.Int32"/>。</returns>
        public static int CompareObjects(object a, object b) {
            // This must stay identical in behaviour to the other CompareObjects copies. Otherwise
            // grouping, equality of group values and ordering could disagree.
            if (a == null && b == null) {
                return 0;
            }
            if (a == null) {
                return -1;
            }
            if (b == null) {
                return 1;
            }
            if (a.GetType() == b.GetType() && a is IComparable && b is IComparable) {
                return (a as IComparable).CompareTo(b);
            }

            string s1 = a.ToString();
            string s2 = b.ToString();
            return (s1.CompareTo(s2));
        }

        /// <summary>
        /// 找到节点的值，如果需要则创建一个节点。
		/// Find a node with value or create one if needed.
        /// </summary>
        /// <param name="value">类型： <see cref="System.Object"/>。值。</param>
        /// <param name="level">类型： <see cref="System.Int32"/>。</param>
        /// <param name="valueRow">类型： <see cref="bb.Libs.Ctrls.TreeGridRow"/>。节点旁边的行。</param>
        /// <returns></returns>
        public TreeGridNode FindOrCreateNode(object value, int level, TreeGridRow valueRow) {
            // This is a linear search over the siblings, where equal means CompareObjects returns
            // 0. New nodes are appended in discovery order, and ApplySort puts them in their final
            // order later.
            foreach (TreeGridNode r in Nodes) {
                if (CompareObjects(r.value, value) == 0) {
                    return r;
                }
            }
            var n = new TreeGridNode();
            n.value = value;
            n.Row = valueRow;
            n.ColumnIndex = level;
            Nodes.Add(n);
            return n;
        }

        /// <summary>
        /// 获取值按来自行的组分支，并为此数据行返回节点
		/// Get values in category branches from row and return node for that for data row
        /// </summary>
        /// <param name="header">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        /// <param name="row">类型： <see cref="bb.Libs.Ctrls.TreeGridRow"/>。要获取的值的行，按此行分组。</param>
        /// <returns>类型： <see cref="bb.Libs.Ctrls.TreeGridNode"/>。</returns>
        public TreeGridNode GetRowNode(TreeGridRowHeaderColumn[] header, TreeGridRow row) {
            // This walks down one level per leading group column and creates missing nodes along
            // the way. If the first column is not a group column, the root itself is returned, so
            // ungrouped rows hang directly on the root.
            TreeGridNode node = this;
            for (int i = 0; i < header.Length; i++) {
                if (!header[i].Group) {
                    return node;
                }
                // The row that first creates a node is stored as its Row, so each group node
                // carries a sample row with its group value.
                node = node.FindOrCreateNode(row.Values[i], i, row);
            }
            return node;
        }

        /// <summary>
        /// 查找筛选后的行数
		/// Find number of rows after filtering
        /// </summary>
        /// <param name="header">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        public void ApplyFilter(TreeGridRowHeaderColumn[] header) {
            // count is the number of rows that pass the filter anywhere in this subtree. For
            // example, 2 own matching rows plus child counts 3 and 0 give 5. GetNodeRows hides
            // nodes whose count is 0.
            count = 0;
            if (Rows.Count > 0) {
                foreach (var row in Rows) {
                    if (row.FilterRow(header)) {
                        count++;
                    }
                }
            }
            foreach (TreeGridNode node in Nodes) {
                node.ApplyFilter(header);
                count += node.count;
            }
        }

        /// <summary>
        /// 应用排序和组的顺序
		/// Apply order by sort and groups
        /// </summary>
        /// <param name="header">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        /// <param name="rowcomparer">类型： <see cref="bb.Libs.Ctrls.TreeGridRowComparer"/>。</param>
        public void ApplySort(TreeGridRowHeaderColumn[] header, TreeGridRowComparer rowcomparer) {
            // rsbo must be set before Nodes.Sort, because this node is the comparer for its own
            // children. All children share the same ColumnIndex, so Nodes[0] stands for all of
            // them.
            if (Nodes.Count > 0) {
                rsbo = header[Nodes[0].ColumnIndex].Ascending;
                Nodes.Sort(this);
            }
            foreach (TreeGridNode node in Nodes) {
                node.ApplySort(header, rowcomparer);
            }
            // Leaf rows are sorted only within their own node, so sort columns never move a row
            // across groups.
            Rows.Sort(rowcomparer);
        }

        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="x">类型： <see cref="bb.Libs.Ctrls.TreeGridNode"/>。</param>
        /// <param name="y">类型： <see cref="bb.Libs.Ctrls.TreeGridNode"/>。</param>
        /// <returns>比较结果。类型： <see cref="System.Int32"/>。</returns>
        public int Compare(TreeGridNode x, TreeGridNode y) {
            int cmp = CompareObjects(x.value, y.value);
            // When the group column's Ascending is false, sibling group nodes end up ordered by
            // descending value. Null values sort first before the negation, so they end up last.
            if (!rsbo) {
                cmp = -cmp;
            }
            return cmp;
        }
    }

    /// <summary>
    /// 树状网格中的行集合
	/// Row collection in tree grid
    /// </summary>
    public class TreeGridRows : List<TreeGridRow> {
        /// <summary>
        /// Nodes is the root of the group tree. PrepareRows rebuilds it, and it stays null until
        /// then.
        /// </summary>
        public TreeGridNode Nodes;

        /// <summary>
        /// 标识两行在用于排序和分组的一组列中的值相等
		/// Identify if two rows are equals in group of columns used for sorting and grouping
        /// </summary>
        /// <param name="SortGroupHeader">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        /// <param name="row1">类型： <see cref="bb.Libs.Ctrls.TreeGridRow"/>。行 1</param>
        /// <param name="row2">类型： <see cref="bb.Libs.Ctrls.TreeGridRow"/>。行 2</param>
        /// <returns>类型： <see cref="System.Boolean"/>。</returns>
        public bool SameGroups(TreeGridRowHeaderColumn[] SortGroupHeader, TreeGridRow row1, TreeGridRow row2) {
            if (row1 == null || row2 == null) {
                return (false);
            }
            // Only the leading group columns are compared. The loop stops at the first non-group
            // column, which relies on PrepareColumns putting group columns first, so the header
            // index i equals the grouping depth.
            for (int i = 0; i < SortGroupHeader.Length; i++) {
                if (!SortGroupHeader[i].Group) {
                    return (true);
                }
                if (CompareObjects(row1.Values[i], row2.Values[i]) != 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 比较两个对象，如果不是call CompareTo，则返回 ToString 的结果。
		/// Compare two objects, if not not call CompareTo, return result of ToString.
        /// </summary>
        /// <param name="a">类型： <see cref="System.Object"/>。</param>
        /// <param name="b">类型： <see cref="System.Object"/>。</param>
        /// <returns>类型： <see cref="System.Int32"/>。</returns>
        public int CompareObjects(object a, object b) {
            if (a == null && b == null) {
                return 0;
            }
            if (a == null) {
                return -1;
            }
            if (b == null) {
                return 1;
            }
            if (a.GetType() == b.GetType() && a is IComparable && b is IComparable) {
                return (a as IComparable).CompareTo(b);
            }
            string s1 = a.ToString();
            string s2 = b.ToString();
            return (s1.CompareTo(s2));
        }

        /// <summary>
        /// 准备一行
		/// Prepare a row
        /// </summary>
        /// <param name="SortGroupHeader">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        /// <param name="row">类型： <see cref="bb.Libs.Ctrls.TreeGridRow"/>。</param>
        /// <param name="lastRow">类型： <see cref="bb.Libs.Ctrls.TreeGridRow"/>。</param>
        /// <param name="lastNodeRow">类型： <see cref="bb.Libs.Ctrls.TreeGridNode"/>。</param>
        public void PrepareRow(TreeGridRowHeaderColumn[] SortGroupHeader, TreeGridRow row, ref TreeGridRow lastRow, ref TreeGridNode lastNodeRow) {
            // lastRow is the row that opened the current node, not the previous row. Every row in
            // a run is therefore compared against the run's first row.
            if ((lastNodeRow != null) && (SameGroups(SortGroupHeader, row, lastRow))) {
                lastNodeRow.Rows.Add(row);
            }
            else {
                lastNodeRow = Nodes.GetRowNode(SortGroupHeader, row);
                lastNodeRow.Rows.Add(row);
                lastRow = row;
            }
        }

        /// <summary>
        /// 以前序遍历获取 GroupNode 中的节点，只展开已打开的组
		/// Get nodes in a GroupNode in a prefix order traversal down, expanding opened groups only
        /// </summary>
        /// <param name="FilterSortGroupHeader">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        /// <param name="node">类型： <see cref="bb.Libs.Ctrls.TreeGridNode"/>。</param>
        /// <param name="rows">类型： <see cref="System.Collections.Generic.List`1"/>。</param>
        public void GetNodeRows(TreeGridRowHeaderColumn[] FilterSortGroupHeader, TreeGridNode node, List<TreeGridNode> rows) {
            foreach (var subnode in node.Nodes) {
                // A group with no matching rows is skipped together with its whole subtree. A
                // closed group is listed, but its children are not.
                if (subnode.count > 0) { 
                    rows.Add(subnode);
                    if (subnode.Opened) {
                        GetNodeRows(FilterSortGroupHeader, subnode, rows);
                    }
                }
            }

            // Own rows follow the sub-groups, so within one level groups always come before data
            // rows. Each call wraps every visible row in a new non-group node.
            foreach (var rownode in node.Rows) {
                if (rownode.FilterVisible) {
                    var subnode = new TreeGridNode();
                    subnode.Group = false;
                    subnode.Row = rownode;
                    rows.Add(subnode);
                }
            }
        }

        /// <summary>
        /// 将树转换为过滤、分类、排序的 TreeGridRow 列表
		/// Convert tree to list of filtered, tagged, sorted TreeGridRow
        /// </summary>
        /// <param name="FilterSortGroupHeader">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        /// <returns>类型： <see cref="System.Collections.Generic.List`1"/>。</returns>
        public List<TreeGridNode> GetRowList(TreeGridRowHeaderColumn[] FilterSortGroupHeader) {
            List<TreeGridNode> result = new List<TreeGridNode>();
            if (Nodes == null) {
                return result;
            }
            // The order of these steps matters. ApplyFilter sets each row's FilterVisible and each
            // node's count, and GetNodeRows reads both. ApplySort runs on every call, so header
            // changes take effect without rebuilding the tree.
            Nodes.ApplyFilter(FilterSortGroupHeader);
            Nodes.ApplySort(FilterSortGroupHeader, new TreeGridRowComparer(FilterSortGroupHeader));
            GetNodeRows(FilterSortGroupHeader, Nodes, result);
            return result;
        }

        /// <summary>
        /// 将排序和非排序的行排序为节点以实现快速访问。
		/// Sort sorted and nonsorted Rows to nodes for fast access.
        /// </summary>
        /// <param name="GroupHeader">类型： <see cref="bb.Libs.Ctrls.TreeGridRowHeaderColumn[]"/>。</param>
        public void PrepareRows(TreeGridRowHeaderColumn[] GroupHeader) {
            // The tree is rebuilt from scratch, so node Opened flags from an earlier tree are not
            // carried over.
            Nodes = new TreeGridNode();
            TreeGridNode lastNodeRow = null;
            TreeGridRow lastRow = null;
            // Rows are attached in list order, and a run of consecutive rows with equal group
            // values reuses the last node without searching the tree again. Sorting the list by
            // the group columns beforehand makes these runs longer, but any order gives the same
            // tree.
            foreach (var row in this) {
                PrepareRow(GroupHeader, row, ref lastRow, ref lastNodeRow);
            }
        }
    }
}
