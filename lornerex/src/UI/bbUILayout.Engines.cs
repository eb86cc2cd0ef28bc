/*
 * Lays out a sequence of controls inside a client area and reports the size that the layout needs.
 * Update keeps only the controls that implement IbbUILayoutItem and wraps each one in a
 * LayoutItem. It then picks an engine from Settings.Mode, runs Arrange and copies the engine's
 * Width and Height into Size; the four query methods call Update without placing and pass MAX_SIZE
 * for the unbounded side. The flow engine packs items into lines, lines into columns (pages) and
 * columns into rows, summing sizes at each level and spreading spare height over children that may
 * stretch. The dock engine takes strips of a shrinking free rectangle in item order, and fill
 * items get whatever remains.
 */
namespace lornerex.UI;

using System;
using System.Collections;
using System.Collections.Generic;

public class bbUILayout
{
    /// <summary>
    /// Sentinel for "unbounded": the engines switch a dimension to automatic sizing whenever the
    /// client width or height passed in is at or above this value.
    /// </summary>
    public const float MAX_SIZE = 1000000.0f;

    /// <summary>
    /// Overwritten by each Update with the engine's width and height; the query methods below read
    /// it right after their Update call.
    /// </summary>
    private bbUISize	       size;       // aktuální velikost součástí layoutu
    private bbUILayoutSettings settings;   // nastavení layoutu
    private bbUILayoutPosition position;   // pozice layoutu

    public bbUISize        Size       { get { return size; } set { size = value; } } 
    /// <summary>
    /// Read fresh by every Update (Mode, ReverseControlsOrder, Flow), so a change takes effect on
    /// the next pass.
    /// </summary>
    public bbUILayoutSettings Settings { get { return settings; } set { settings = value; } }
    public bbUILayoutPosition Position { get { return position; } set { position = value; } }

    /// <summary>
    /// Runs a full pass that places nothing, with the width capped at maxWidth and the height
    /// unbounded, then returns the width. As a side effect Size holds the result of whichever query
    /// ran last.
    /// </summary>
    public float LayoutGetOptimalWidth  (IEnumerable controlItems, float maxWidth)
    {
        this.Update(controlItems, false, maxWidth, MAX_SIZE);
        return this.size.Width;
    }
    /// <summary>
    /// Makes the same Update call as LayoutCalculateWidth (width unbounded, height given); this one
    /// returns the height of that pass.
    /// </summary>
    public float LayoutGetOptimalHeight (IEnumerable controlItems, float maxHeight)
    {
        this.Update(controlItems, false, MAX_SIZE, maxHeight);
        return this.size.Height;
    }

    /// <summary>
    /// The given height becomes the client height and the width is left unbounded. The result is
    /// the width the engine reports for that pass.
    /// </summary>
    public float LayoutCalculateWidth   (IEnumerable controlItems, float height)
    {
        this.Update(controlItems, false, MAX_SIZE, height);
        return this.size.Width;
    }
    /// <summary>
    /// Makes the same Update call as LayoutGetOptimalWidth with width as the limit; this one
    /// returns the height of that pass.
    /// </summary>
    public float LayoutCalculateHeight  (IEnumerable controlItems, float width)
    {
        this.Update(controlItems, false, width, MAX_SIZE);
        return this.size.Height;
    }

    /// <summary>
    /// Objects that do not implement IbbUILayoutItem are skipped without notice. Reversing happens
    /// after this filtering, so it changes the order of the flow and the order in which dock items
    /// take the free space.
    /// </summary>
    private List<LayoutItem> CreateItems(IEnumerable controlItems, bool reverse) { 
        List<LayoutItem> items = new List<LayoutItem>(); 
        foreach (object control in controlItems) { 
            if (control is IbbUILayoutItem) { 
                LayoutItem item = new LayoutItem(control as IbbUILayoutItem); 
                items.Add(item);
            }
        }
        if (reverse) {
            items.Reverse();
        }
        return items; 
    }
    /// <summary>
    /// Any mode other than horizontalLeftFlow and dock gets the base engine, whose Arrange only
    /// zeroes its size, so Update then reports 0 x 0 and places nothing.
    /// </summary>
    private LayoutEngine CreateEngine() {
        if (this.Settings.Mode == bbUILayoutMode.horizontalLeftFlow) { 
            return new FlowLayoutEngine();
        }
        if (this.Settings.Mode == bbUILayoutMode.dock) {
            return new DockLayoutEngine();
        }
        return new LayoutEngine();
    }

    /// <summary>
    /// Přebudování layoutu
    /// </summary>
    /// <param name="controlItems">objekty podléhající layoutu</param>
    /// <param name="placeItems">true: objekty budou umístěny do vypočítanových souřadnic; false: budou pouze aktualizovány jejich LayoutPosition</param>
    /// <param name="clientWidth">maximální šířka layoutu (MAX_SIZE pro automatickou šířku - pak nemusí být nutně nejširší)</param>
    /// <param name="clientHeight">maximální výška layoutu (MAX_SIZE pro automatickou výšku - pak nemusí být nutně nejvyšší)</param>
    public void Update (IEnumerable controlItems, bool placeItems, float clientWidth, float clientHeight) {
        // A new engine and new LayoutItem wrappers are built on every call, so no measured box
        // carries over from one pass to the next.
        LayoutEngine engine = CreateEngine();
        List<LayoutItem> items = CreateItems(controlItems, this.Settings.ReverseControlsOrder);
        engine.Arrange(this.Settings, items, clientWidth, clientHeight, placeItems);

        // Only the engine's total size survives the call; the item boxes are dropped with the
        // local list.
        size.Width = engine.Width;
        size.Height = engine.Height;
    }

    /// <summary>
    /// Settings and Position start as default instances, so Update can read Settings.Mode and
    /// ReverseControlsOrder right after construction.
    /// </summary>
    public bbUILayout ( ) {
        Settings = new bbUILayoutSettings();
        Position = new bbUILayoutPosition();
    }

    /// <summary>
    /// Working rectangle shared by items, lines, columns and rows. All four values start at zero,
    /// which the flow containers rely on when their Add methods add to Width and Height.
    /// </summary>
    private class LayoutBox
    {
        private float x;
        private float y;
        private float width;
        private float height;
        public float X { get { return this.x; } set { this.x = value; } }
        public float Y { get { return this.y; } set { this.y = value; } }
        public float Width { get { return this.width; } set { this.width = value; } }
        public float Height { get { return this.height; } set { this.height = value; } }
        public LayoutBox() {
            this.X = 0f;
            this.Y = 0f;
            this.Width = 0f;
            this.Height = 0f;
        }
    }
    /// <summary>
    /// Scratch box for one control. The engines write X, Y, Width and Height here while measuring,
    /// and the control sees them only through Place.
    /// </summary>
    private class LayoutItem : LayoutBox {
        private IbbUILayoutItem item;
        public IbbUILayoutItem Item { get { return this.item; } }

        /// <summary>
        /// A custom width mode returns the fixed Size and ignores maxWidth. Otherwise the limit
        /// passes through MinMaxCorrection first, the control measures itself within it, and the
        /// answer is corrected again. This keeps the control's own figure inside its min/max range.
        /// </summary>
        public float GetOptimalWidth(float maxWidth) {
            if (this.item.LayoutPosition.Width.Mode == bbUILayoutSizeMode.custom) {
                return this.item.LayoutPosition.Width.Size;
            }
            else {
                maxWidth = this.item.LayoutPosition.Width.MinMaxCorrection(maxWidth);

                float width = this.item.LayoutGetOptimalWidth(maxWidth);

                return this.item.LayoutPosition.Width.MinMaxCorrection(width);
            }
        }
        /// <summary>
        /// Same steps on the height side: a custom mode returns the fixed Size; otherwise maxHeight
        /// is corrected, the control measures, and the result is corrected again.
        /// </summary>
        public float GetOptimalHeight(float maxHeight) {
            if (this.item.LayoutPosition.Height.Mode == bbUILayoutSizeMode.custom) {
                return this.item.LayoutPosition.Height.Size;
            }
            else {
                maxHeight = this.item.LayoutPosition.Height.MinMaxCorrection(maxHeight);

                float height = this.item.LayoutGetOptimalHeight(maxHeight);

                return this.item.LayoutPosition.Height.MinMaxCorrection(height);
            }
        }
        /// <summary>
        /// Gets a width from a known height. Unlike GetOptimalWidth, the input goes to the control
        /// uncorrected and only the output is passed through MinMaxCorrection; a custom mode still
        /// returns the fixed Size.
        /// </summary>
        public float CalculateWidth(float height) {
            if (this.item.LayoutPosition.Width.Mode == bbUILayoutSizeMode.custom) {
                return this.item.LayoutPosition.Width.Size;
            }
            else {
                float width = this.item.LayoutCalculateWidth(height);
                return this.item.LayoutPosition.Width.MinMaxCorrection(width);
            }
        }
        /// <summary>
        /// Used by UpdateHeight, by the flow lines after their widths are final, and by the dock
        /// engine to measure the natural height of left and right items.
        /// </summary>
        public float CalculateHeight(float width) {
            if (this.item.LayoutPosition.Height.Mode == bbUILayoutSizeMode.custom) {
                return this.item.LayoutPosition.Height.Size;
            }
            else {
                float height = this.item.LayoutCalculateHeight(width);
                return this.item.LayoutPosition.Height.MinMaxCorrection(height);
            }
        }

        public void SetOptimalWidth(float maxWidth) {
            this.Width = this.GetOptimalWidth(maxWidth);
        }
        public void SetOptimalHeight(float maxHeight) {
            this.Height = this.GetOptimalHeight(maxHeight);
        }

        /// <summary>
        /// Reads the box's current Height, so callers must set Height first; the dock engine
        /// assigns the free height and then calls this for left and right items.
        /// </summary>
        public void UpdateWidth() {
            this.Width = this.CalculateWidth(this.Height);
        }
        /// <summary>
        /// Reads the box's current Width; the flow lines call it only after StretchWidth has
        /// settled the widths.
        /// </summary>
        public void UpdateHeight() {
            this.Height = this.CalculateHeight(this.Width);
        }

        public LayoutItem(IbbUILayoutItem item) : base() {
            this.item = item;
        }

        /// <summary>
        /// The only point where the control receives coordinates. The box's current Width and
        /// Height go with them, so any stretching done to the box earlier reaches the control here.
        /// </summary>
        public void Place(float x, float y) {
            this.Item.LayoutPlace(x, y, this.Width, this.Height);
        }
    }

    // virtuální
    private class LayoutEngine {
        /// <summary>
        /// Result size of the last Arrange, read by Update straight afterwards.
        /// </summary>
        private float width;
        private float height;
        public float Width { get { return this.width; } set { this.width = value; } }
        public float Height { get { return this.height; } set { this.height = value; } }

        /// <summary>
        /// Arranges nothing and reports zero size; the subclasses replace it completely and do not
        /// call it.
        /// </summary>
        public virtual void Arrange(bbUILayoutSettings settings, List<LayoutItem> items, float clientWidth, float clientHeight, bool placeItems) {
            this.Width = 0f;
            this.Height = 0f;
        }
        public LayoutEngine() {
            this.Width = 0f;
            this.Height = 0f;
        }
    }
    /// <summary>
    /// Flow mode: items run left to right into lines, lines stack into page-sized columns, and
    /// columns sit side by side in rows that wrap at the client width.
    /// </summary>
    private class FlowLayoutEngine : LayoutEngine {
        public override void Arrange(bbUILayoutSettings settings, List<bbUILayout.LayoutItem> items, float clientWidth, float clientHeight, bool placeItems) {
            // Metrics come first because RowList builds the lines and columns from them.
            FlowMetrics metrics = new FlowMetrics(settings.Flow, items, clientWidth, clientHeight);

            RowList rows = new RowList(items, metrics);

            // Extra height is handed out only when the client height is fixed and the content is
            // shorter; with automatic height the content height is reported as it is.
            if (!metrics.AutoHeight && rows.Height < clientHeight) {
                rows.StretchHeight(clientHeight);
            }

            if (placeItems) {
                // Placement starts at (0, 0), so the coordinates given to the controls are
                // relative to this layout's client area.
                rows.Place(0, 0);
            }

            this.Width = rows.Width;
            this.Height = rows.Height;
        }

        #region Nested Classes

        /// <summary>
        /// Precomputes page geometry. Example: clientWidth 1000, MaxPageWidth 300 and PageBorder 10
        /// give pageWidth 300, lineMaxWidth 280 and pageCount 3. With MaxPageWidth 0 the page is
        /// the whole client width and pageCount stays 1.
        /// </summary>
        private class FlowMetrics
        {
            private readonly bool autoWidth; // automatická šířka
            private readonly bool autoHeight; // automatická výška

            private readonly float clientWidth; // client width
            private readonly float clientHeight; // client height

            private readonly float pageWidth; // page width
            private readonly float pageMaxHeight; // maximální výška jedné stránky
            private readonly int pageCount; // počet stránek horizontálním směrem

            private readonly float lineSpacing; // vzdálenost řádků
            private readonly float itemSpacing; // vzdálenost položek

            private readonly float pageBorder; // okraj stránky
            private readonly float lineMaxWidth; // šířka stránky bez okrajů

            public FlowMetrics(bbUILayoutFlowSettings settings, List<bbUILayout.LayoutItem> items, float clientWidth, float clientHeight) {
                this.clientWidth = clientWidth;
                this.clientHeight = clientHeight;

                // A width or height at or above MAX_SIZE counts as automatic; later steps shrink
                // or skip stretching in that dimension.
                this.autoWidth = (clientWidth >= MAX_SIZE);
                this.autoHeight = (clientHeight >= MAX_SIZE);
                this.pageWidth = this.ClientWidth;
                // The page width is capped only when a positive MaxPageWidth is set and the client
                // is wider than it.
                if (settings.MaxPageWidth > 0 && this.PageWidth > settings.MaxPageWidth) {
                    this.pageWidth = settings.MaxPageWidth;
                }

                this.lineSpacing = settings.LineSpacing;
                this.itemSpacing = settings.ItemSpacing;

                this.pageBorder = settings.PageBorder;
                // Width left for items after a border on both sides; lines break against this
                // value.
                this.lineMaxWidth = this.PageWidth - 2 * this.PageBorder;

                this.pageMaxHeight = this.ClientHeight;

                this.pageCount = 1;

                if (settings.MaxPageWidth > 0) {
                    // Both values are cut to int before dividing, so 950 / 300 gives 3 and 250 /
                    // 300 gives 0, which the next check raises to 1.
                    this.pageCount = ((int)this.ClientWidth / (int)settings.MaxPageWidth);
                }

                if (this.PageCount < 1) {
                    this.pageCount = 1;
                }

                // With several pages and automatic height, columns are balanced. A LineList is
                // built here from this partly built metrics object, so this block must stay after
                // lineSpacing, itemSpacing and lineMaxWidth are assigned. At that point
                // pageMaxHeight still equals the client height.
                if (this.AutoHeight && this.PageCount > 1) {
                    LineList lines = new LineList(items, this);
                    if (lines.Height > settings.MaxPageWidth / 4f) {
                        // Target per page is the total over the page count. Example: lines.Height
                        // 300 on 3 pages gives 100; line heights 40, 40, 40 reach 120 at the third
                        // line, so pageMaxHeight becomes 120 plus two borders. The running sum
                        // adds only line heights, not LineSpacing.
                        float pageHeight = lines.Height / this.PageCount;

                        float height = 0f;
                        foreach (FlowLine line in lines.Lines) {
                            height += line.Height;
                            if (height >= pageHeight) {
                                break;
                            }
                        }

                        this.pageMaxHeight = height + 2 * this.PageBorder;
                    }
                }

                // For a single page no height limit applies, so ColumnList starts new columns only
                // at explicit page starts and ends.
                if (this.PageCount <= 1) {
                    this.pageMaxHeight = MAX_SIZE;
                }
            }

            public bool AutoWidth { get { return this.autoWidth; } }
            public bool AutoHeight { get { return this.autoHeight; } }
            public float ClientWidth { get { return this.clientWidth; } }
            public float ClientHeight { get { return this.clientHeight; } }
            public float PageWidth { get { return this.pageWidth; } }
            public float PageMaxHeight { get { return this.pageMaxHeight; } }
            public int PageCount { get { return this.pageCount; } }
            public float LineSpacing { get { return this.lineSpacing; } }
            public float ItemSpacing { get { return this.itemSpacing; } }
            public float PageBorder { get { return this.pageBorder; } }
            public float LineMaxWidth { get { return this.lineMaxWidth; } }
        }
        /// <summary>
        /// One line of items placed left to right. Width is the sum of item widths plus itemSpacing
        /// between neighbours; Height is the tallest item once UpdateHeight has run.
        /// </summary>
        private class FlowLine : LayoutBox {
            private readonly List<LayoutItem> items;
            private readonly float itemSpacing;
            private readonly float maxWidth;

            private bool hasHeightStretch;

            public FlowLine(float itemSpacing, float maxWidth) {
                this.items = new List<LayoutItem>();
                this.HasHeightStretch = false;
                this.itemSpacing = itemSpacing;
                this.maxWidth = maxWidth;
            }

            /// <summary>
            /// All items share the line's top y, and x advances by each item's width plus the
            /// spacing; items shorter than the line are not moved down.
            /// </summary>
            public void Place(float x, float y) {
                this.X = x;
                this.Y = y;
                foreach (LayoutItem item in this.items) {
                    item.Place(x, y);
                    x += item.Width + this.itemSpacing;
                }
            }

            public bool IsEmpty { get { return this.items.Count <= 0; } }
            /// <summary>
            /// Both StartsPage and EndsPage look only at the first item in the line.
            /// </summary>
            public bool StartsPage { 
                get {
                    if (this.items.Count <= 0) {
                        return false;
                    }
                    return this.items[0].Item.LayoutPosition.Flow.PageStart; 
                }
            }
            public bool EndsPage {
                get {
                    if (this.items.Count <= 0) {
                        return false;
                    }
                    return this.items[0].Item.LayoutPosition.Flow.PageEnd;
                }
            }

            /// <summary>
            /// An empty line accepts any item, even one wider than maxWidth, so an oversized item
            /// gets a line of its own instead of being dropped. Example: width 200, spacing 5, new
            /// item 80 and maxWidth 280 give 285, so the item is refused.
            /// </summary>
            public bool CanAdd(LayoutItem item) {
                if (this.items.Count <= 0) {
                    return true;
                }
                return (this.Width + this.itemSpacing + item.Width <= this.maxWidth);
            }

            /// <summary>
            /// Spacing is added only in front of the second and later items, which matches the test
            /// in CanAdd.
            /// </summary>
            public void Add(LayoutItem item) {
                if (this.items.Count > 0) {
                    this.Width = this.Width + this.itemSpacing;
                }
                this.Width = this.Width + item.Width;
                this.items.Add(item);
            }

            public void StretchWidth(float width) { // šířka přiděleného místa
                float difference = width - this.Width;
                if (difference <= 0f) {
                    return;
                }

                // kolik položek lze strečovat v tomto řádku
                float count = 0;
                foreach (LayoutItem item in this.items) {
                    if (item.Item.LayoutPosition.Width.Stretch == true) {
                        count++;
                    }
                }

                // pokud je co roztáhnout
                if (count > 0f) {
                    float increment = difference / count; // jak mám roztáhnout
                    foreach (LayoutItem item in this.items) {
                        if (item.Item.LayoutPosition.Width.Stretch == true) {
                            item.Width = item.Width + increment;
                        }
                    }
                }
                this.Width = width;
            }

            public bool HasHeightStretch { get { return this.hasHeightStretch; } set { this.hasHeightStretch = value; } }

            /// <summary>
            /// Each item's height is worked out again from its final width, so this must run after
            /// StretchWidth. Height is not reset first; on a new line it starts at zero.
            /// </summary>
            public void UpdateHeight() {
                this.HasHeightStretch = false;
                foreach (LayoutItem item in this.items) {
                    item.UpdateHeight();
                    if (item.Height > this.Height) {
                        this.Height = item.Height;
                    }
                    if (item.Item.LayoutPosition.Height.Stretch == true) { // pokud je alespoň jeden roztahovací
                        this.HasHeightStretch = true;
                    }
                }
            }

            /// <summary>
            /// A line with no stretchable item keeps its height. Otherwise stretchable items are
            /// set to exactly the given height, while the line itself only grows, never shrinks.
            /// </summary>
            public void StretchHeight(float height) {
                if (this.HasHeightStretch == false) { // pokud nemá roztahovací
                    return;
                }
                if (this.Height < height) {
                    this.Height = height; // pokud moje výška menší než vnější požadavek, rozšířím se
                }
                foreach (LayoutItem item in this.items) {
                    if (item.Item.LayoutPosition.Height.Stretch == true) { // vynutím cílovou výšku
                        item.Height = height;
                    }
                }
            }
        }

        /// <summary>
        /// Breaks the item list into FlowLines by fitting width and by the LineStart, LineEnd,
        /// PageStart and PageEnd flags, then fixes line widths and heights.
        /// </summary>
        private class LineList {
            private float width;
            private float height;
            private readonly List<FlowLine> lines; // list řádků
            private readonly bool hasHeightStretch;

            public float Width { get { return this.width; } set { this.width = value; } }
            public float Height { get { return this.height; } set { this.height = value; } }

            public List<FlowLine> Lines { get { return lines; } }
            public bool HasHeightStretch { get { return this.hasHeightStretch; } }

            public LineList(List<bbUILayout.LayoutItem> items, FlowMetrics metrics) {
                this.lines = new List<FlowLine>();

                this.Width = metrics.LineMaxWidth;
                this.Height = 0f;

                // The first line is created before the loop, so the list holds at least one line
                // even for no items.
                FlowLine line = new FlowLine(metrics.ItemSpacing, metrics.LineMaxWidth);
                this.Lines.Add(line);

                // Holds a break requested by the previous item's LineEnd or PageEnd, so that it
                // applies to the next item.
                bool newLine = false;
                foreach (LayoutItem item in items) {
                    // The item is measured against the full line width before the fit test, so
                    // CanAdd compares its final width.
                    item.SetOptimalWidth(metrics.LineMaxWidth);

                    if (line.CanAdd(item) == false) { // nesedí šířka, snažím se tedy položku dostat na další řádek
                        newLine = true;
                    }

                    // LineStart and PageStart force a break only when the current line already has
                    // items, so no empty line appears in front of them.
                    if (item.Item.LayoutPosition.Flow.LineStart == true && line.IsEmpty == false) { // položka začínající na novém řádku
                        newLine = true;
                    }

                    if (item.Item.LayoutPosition.Flow.PageStart == true && line.IsEmpty == false) { // položka začínající na nové stránce
                        newLine = true;
                    }

                    if (newLine == true) {
                        line = new FlowLine(metrics.ItemSpacing, metrics.LineMaxWidth);
                        line.Add(item);
                        this.Lines.Add(line);
                        newLine = false;
                    }
                    else {
                        line.Add(item);
                    }

                    // aktualizace pouze pro další položku
                    if (item.Item.LayoutPosition.Flow.LineEnd == true) {
                        newLine = true;
                    }
                    if (item.Item.LayoutPosition.Flow.PageEnd == true) {
                        newLine = true;
                    }
                }

                // With automatic width, the list shrinks to its widest line and lines are
                // stretched only to that width; otherwise every line is stretched to LineMaxWidth.
                if (metrics.AutoWidth) {
                    this.Width = 0f;
                    foreach (FlowLine current in this.Lines) {
                        if (current.Width > this.Width) {
                            this.Width = current.Width;
                        }
                    }
                }

                this.hasHeightStretch = false;
                foreach (FlowLine current in this.Lines) {
                    // Order matters: the widths are stretched first, then the heights are derived
                    // from those final widths.
                    current.StretchWidth(this.Width);
                    current.UpdateHeight();

                    if (this.Lines.Count > 0) {
                        this.Height = this.Height + metrics.LineSpacing;
                    }
                    if (current.HasHeightStretch == true) {
                        this.hasHeightStretch = true;
                    }

                    this.Height = this.Height + current.Height;
                }
            }
        }

        /// <summary>
        /// A column of lines that forms one page. Height starts at two borders, so the borders
        /// count against maxHeight; Width grows to the widest line plus two borders.
        /// </summary>
        private class FlowColumn : LayoutBox {
            private readonly float maxHeight;
            private readonly float border;
            private readonly float itemSpacing;
            private readonly float lineSpacing;
            private bool hasHeightStretch;
            private readonly List<FlowLine> lines = new List<FlowLine>();

            public FlowColumn(FlowMetrics metrics) {
                this.HasHeightStretch = false;
                this.border = metrics.PageBorder;
                this.lineSpacing = metrics.LineSpacing;
                this.itemSpacing = metrics.ItemSpacing;
                this.maxHeight = metrics.PageMaxHeight;
                this.Height = 2f * this.border;
            }

            /// <summary>
            /// Lines are offset by the border on both axes, and each one moves down by the previous
            /// line's height plus the line spacing.
            /// </summary>
            public void Place(float x, float y) {
                this.X = x;
                this.Y = y;
                foreach (FlowLine line in this.lines) {
                    line.Place(x + this.border, y + this.border);
                    y += line.Height + this.lineSpacing;
                }
            }

            public bool IsEmpty { get { return this.lines.Count <= 0; } }

            /// <summary>
            /// An empty column accepts any line, so a line taller than a page gets a column of its
            /// own.
            /// </summary>
            public bool CanAdd(FlowLine line) {
                if (this.lines.Count <= 0) {
                    return true;
                }
                return (this.Height + this.lineSpacing + line.Height <= this.maxHeight);
            }

            public void Add(FlowLine line) {
                if (this.lines.Count > 0) {
                    this.Height = this.Height + this.lineSpacing;
                }
                this.Height = this.Height + line.Height;
                if (this.Width < line.Width + this.border * 2f) {
                    this.Width = line.Width + this.border * 2f;
                }
                if (line.HasHeightStretch) {
                    this.HasHeightStretch = true;
                }
                this.lines.Add(line);
            }

            public bool HasHeightStretch { get { return this.hasHeightStretch; } set { this.hasHeightStretch = value; } }

            /// <summary>
            /// Spare height is split evenly among lines that can stretch. Example: a column 100
            /// high, target 160 and two stretchable lines ask each line for its own height plus 30.
            /// Height changes only when such a line exists.
            /// </summary>
            public void StretchHeight(float height) {
                if (!this.HasHeightStretch) {
                    return;
                }
                float difference = height - this.Height;
                if (difference <= 0f) {
                    return;
                }

                float count = 0;
                foreach (FlowLine line in this.lines) {
                    if (line.HasHeightStretch) {
                        count++;
                    }
                }

                if (count > 0f) {
                    float increment = difference / count;
                    foreach (FlowLine line in this.lines) {
                        if (line.HasHeightStretch) {
                            line.StretchHeight(line.Height + increment);
                        }
                    }
                    this.Height = height;
                }
            }
        }

        /// <summary>
        /// Splits the lines into page columns by PageMaxHeight and by the page flags on each line's
        /// first item.
        /// </summary>
        private class ColumnList {
            public List<FlowColumn> Columns = new List<FlowColumn>();

            public ColumnList(List<bbUILayout.LayoutItem> items, FlowMetrics metrics) {
                LineList lines = new LineList(items, metrics);
                FlowColumn column = new FlowColumn(metrics);
                this.Columns.Add(column);

                bool newColumn = false;
                foreach (FlowLine line in lines.Lines) {
                    if (!column.CanAdd(line)) {
                        newColumn = true;
                    }
                    // A line whose first item starts a page opens a new column, unless the current
                    // column is still empty.
                    if (line.StartsPage && !column.IsEmpty) {
                        newColumn = true;
                    }

                    if (newColumn) {
                        column = new FlowColumn(metrics);
                        column.Add(line);
                        this.Columns.Add(column);
                        newColumn = false;
                    }
                    else {
                        column.Add(line);
                    }

                    // A page end forces the next line into a new column.
                    if (line.EndsPage) {
                        newColumn = true;
                    }
                }
            }
        }

        /// <summary>
        /// Columns side by side, wrapping at the client width. No gap is added between columns;
        /// each column's own border separates them. Height is the tallest column.
        /// </summary>
        private class FlowRow : LayoutBox {
            private readonly float maxWidth;
            private bool hasHeightStretch;
            private readonly List<FlowColumn> columns = new List<FlowColumn>();

            public FlowRow(FlowMetrics metrics) {
                this.HasHeightStretch = false;
                this.maxWidth = metrics.ClientWidth;
            }

            public void Place(float x, float y) {
                this.X = x;
                this.Y = y;
                foreach (FlowColumn column in this.columns) {
                    column.Place(x, y);
                    x += column.Width;
                }
            }

            public bool IsEmpty { get { return this.columns.Count <= 0; } }

            /// <summary>
            /// An empty row accepts any column, so a column wider than the client still gets a row.
            /// </summary>
            public bool CanAdd(FlowColumn column) {
                if (this.columns.Count <= 0) {
                    return true;
                }
                return (this.Width + column.Width <= this.maxWidth);
            }

            public void Add(FlowColumn column) {
                this.Width = this.Width + column.Width;
                if (this.Height < column.Height) {
                    this.Height = column.Height;
                }
                if (column.HasHeightStretch) {
                    this.HasHeightStretch = true;
                }
                this.columns.Add(column);
            }

            public bool HasHeightStretch { get { return this.hasHeightStretch; } set { this.hasHeightStretch = value; } }

            /// <summary>
            /// The target never drops below the row's own height. Every column is asked for the
            /// same height, and columns without stretchable lines keep theirs.
            /// </summary>
            public void StretchHeight(float height) {
                if (!this.HasHeightStretch) {
                    return;
                }
                if (height < this.Height) {
                    height = this.Height;
                }
                foreach (FlowColumn column in this.columns) {
                    column.StretchHeight(height);
                }
                this.Height = height;
            }
        }

        /// <summary>
        /// Stacks FlowRows from top to bottom and holds the flow's final width and height.
        /// </summary>
        private class RowList {
            private float width;
            private float height;
            private readonly List<FlowRow> rows;
            private readonly bool hasHeightStretch;

            public float Width { get { return this.width; } set { this.width = value; } }
            public float Height { get { return this.height; } set { this.height = value; } }
            public List<FlowRow> Rows { get { return this.rows; } }

            public RowList(List<bbUILayout.LayoutItem> items, FlowMetrics metrics) {
                this.hasHeightStretch = false;
                this.rows = new List<FlowRow>();
                ColumnList columns = new ColumnList(items, metrics);

                // Width starts at the client width; with automatic width it is reduced below to
                // the widest row.
                this.Width = metrics.ClientWidth;
                this.Height = 0f;

                FlowRow row = new FlowRow(metrics);
                this.Rows.Add(row);

                // Only a failed fit starts a new row; unlike lines and columns, no flag can force
                // one.
                bool newRow = false;
                foreach (FlowColumn column in columns.Columns) {
                    if (!row.CanAdd(column)) {
                        newRow = true;
                    }

                    if (newRow) {
                        row = new FlowRow(metrics);
                        row.Add(column);
                        this.Rows.Add(row);
                        newRow = false;
                    }
                    else {
                        row.Add(column);
                    }
                }

                if (metrics.AutoWidth) {
                    this.Width = 0f;
                    foreach (FlowRow current in this.Rows) {
                        if (this.Width < current.Width) {
                            this.Width = current.Width;
                        }
                    }
                }

                // Rows are stacked without spacing, so the total height is the plain sum of row
                // heights.
                foreach (FlowRow current in this.Rows) {
                    this.Height = this.Height + current.Height;
                    if (current.HasHeightStretch) {
                        this.hasHeightStretch = true;
                    }
                }
            }

            public bool HasHeightStretch { get { return this.hasHeightStretch; } }

            /// <summary>
            /// Same even split as in the columns. Example: total 300, target 400 and two
            /// stretchable rows ask each row for its height plus 50.
            /// </summary>
            public void StretchHeight(float height) {
                if (!this.HasHeightStretch) {
                    return;
                }
                float difference = height - this.Height;
                if (difference <= 0f) {
                    return;
                }

                float count = 0;
                foreach (FlowRow row in this.Rows) {
                    if (row.HasHeightStretch) {
                        count++;
                    }
                }

                if (count > 0f) {
                    float increment = difference / count;
                    foreach (FlowRow row in this.Rows) {
                        if (row.HasHeightStretch) {
                            row.StretchHeight(row.Height + increment);
                        }
                    }
                    this.Height = height;
                }
            }

            /// <summary>
            /// Each row starts below the one before it, at the same x.
            /// </summary>
            public void Place(float x, float y) {
                foreach (FlowRow row in this.Rows) {
                    row.Place(x, y);
                    y += row.Height;
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// Dock mode: items in list order take strips off the edges of a free rectangle, and fill items
    /// take what is left. When a dimension is automatic, the result is shrunk afterwards to the
    /// measured content.
    /// </summary>
    private class DockLayoutEngine : LayoutEngine {
        public override void Arrange(bbUILayoutSettings settings, List<bbUILayout.LayoutItem> items, float clientWidth, float clientHeight, bool placeItems) {
            // Automatic sides are marked by MAX_SIZE; the totals below are used only to shrink
            // those sides afterwards.
            bool autoWidth  = clientWidth  >= MAX_SIZE;
            bool autoHeight = clientHeight >= MAX_SIZE;

            float topHeight = 0f;    // kumulativní výška Top
            float bottomHeight = 0f; // kumulativní výška Bottom
            float maxHeight = 0f;    // nejvyšší Left, Right a Fill
            float leftWidth = 0f;    // kumulativní šířka Left
            float rightWidth = 0f;   // kumulativní šířka Right
            float maxWidth = 0f;     // nejširší Top, Bottom a Fill

            // The free rectangle starts at the client size and shrinks as each edge item is
            // handled, so item order decides which strips win the corners.
            bbUIRect free = new bbUIRect(clientWidth, clientHeight);

            foreach (LayoutItem item in items) {
                // A left item gets the full free height, and its width comes from that height;
                // free then loses that width on the left. With automatic height, the item's
                // natural height for that width is tracked in maxHeight.
                if (item.Item.LayoutPosition.Dock == bbUILayoutDock.left) {
                    item.Height = free.Height;
                    item.UpdateWidth();

                    item.X = free.X;
                    item.Y = free.Y;

                    leftWidth += item.Width;

                    if (autoHeight == true) {
                    	float height = item.CalculateHeight(item.Width);
                        if (maxHeight < height) {
                            maxHeight = height;
                        }
                    }

                    free.X += item.Width;
                    free.Width -= item.Width;
                }

                // A right item is positioned at free.XX minus its width; only free.Width shrinks,
                // and free.X stays as it is.
                if (item.Item.LayoutPosition.Dock == bbUILayoutDock.right) {
                    item.Height = free.Height;
                    item.UpdateWidth();

                    item.X = free.XX - item.Width;
                    item.Y = free.Y;

                    rightWidth += item.Width;

                    if (autoHeight == true) {
                    	float height = item.CalculateHeight(item.Width);

                        if (maxHeight < height) {
                            maxHeight = height;
                        }
                    }

                    free.Width -= item.Width;
                }

                // A top item gets the full free width and a height derived from it; free loses
                // that height at the top. With automatic width, the natural width for that height
                // feeds maxWidth.
                if (item.Item.LayoutPosition.Dock == bbUILayoutDock.top) {
                    item.Width = free.Width;
                    item.UpdateHeight();

                    item.X = free.X;
                    item.Y = free.Y;

                    topHeight += item.Height;

                    if (autoWidth == true) {
                    	float width = item.CalculateWidth(item.Height);
                        if (maxWidth < width) {
                            maxWidth = width;
                        }
                    }

                    free.Y += item.Height;
                    free.Height -= item.Height;
                }

                // A bottom item is positioned at free.YY minus its height; only free.Height
                // shrinks.
                if (item.Item.LayoutPosition.Dock == bbUILayoutDock.bottom) {
                    item.Width = free.Width;
                    item.UpdateHeight();

                    item.X = free.X;
                    item.Y = free.YY - item.Height;

                    bottomHeight += item.Height;

                    if (autoWidth == true) {
                    	float width = item.CalculateWidth(item.Height);
                        if (maxWidth < width) {
                            maxWidth = width;
                        }
                    }

                    free.Height -= item.Height;
                }

                // Measures the fill item's natural size for the automatic totals. Height leads
                // only when width is automatic and height is fixed; in every other case width
                // leads. The box is then overwritten with the whole free rectangle.
                if (item.Item.LayoutPosition.Dock == bbUILayoutDock.fill) {
                    if (autoWidth == true && autoHeight == false) {
                        item.SetOptimalHeight(free.Height);
                        item.UpdateWidth();
                    }
                    else {
                        item.SetOptimalWidth(free.Width);
                        item.UpdateHeight();
                    }

                    if (maxHeight < item.Height) {
                        maxHeight = item.Height;
                    }
                    if (maxWidth < item.Width) {
                        maxWidth = item.Width;
                    }

                    item.Width = free.Width; // final layout set, mainly height needed
                    item.Height = free.Height;
                    item.X = free.X;
                    item.Y = free.Y;
                }
            }

            // With automatic height the client height is MAX_SIZE, so the excess is the unused
            // part of that huge area. Example: top 30, bottom 20 and tallest side or fill 100 give
            // an excess of 999850. A fill item handled after both edges had free height 999950,
            // which shrinks to 100. Bottom items move up by the same amount.
            if (autoHeight == true) {
                float excessHeight = (clientHeight - (topHeight + bottomHeight + maxHeight));
                foreach (LayoutItem item in items) {
                    if (item.Item.LayoutPosition.Dock == bbUILayoutDock.left) {
                        item.Height = item.Height - excessHeight;
                    }
                    if (item.Item.LayoutPosition.Dock == bbUILayoutDock.right) {
                    	item.Height = item.Height - excessHeight;
                    }
                    if (item.Item.LayoutPosition.Dock == bbUILayoutDock.bottom) {
                    	item.Y = item.Y - excessHeight;
                    }
                    if (item.Item.LayoutPosition.Dock == bbUILayoutDock.fill) {
                    	item.Height = item.Height - excessHeight;
                    }
                }
            }

            // The same correction across the width: top, bottom and fill items narrow by the
            // unused width, and right items move left by it.
            if (autoWidth == true) {
            	float excessWidth = (clientWidth - (leftWidth + rightWidth + maxWidth));

                foreach (LayoutItem item in items) {
                    if (item.Item.LayoutPosition.Dock == bbUILayoutDock.top) {
                        item.Width = item.Width - excessWidth;
                    }
                    if (item.Item.LayoutPosition.Dock == bbUILayoutDock.bottom) {
                    	item.Width = item.Width - excessWidth;
                    }
                    if (item.Item.LayoutPosition.Dock == bbUILayoutDock.right) {
                        item.X = item.X - excessWidth;
                    }  
                    if (item.Item.LayoutPosition.Dock == bbUILayoutDock.fill) {
                    	item.Width = item.Width - excessWidth;
                    }
                }
            }

            // The final size is the right and bottom extent of all item boxes, measured after the
            // corrections; items are placed in the same loop when placeItems is set.
            this.Width = 0f;
            this.Height = 0f;

            foreach (LayoutItem item in items) {
                if (placeItems == true) {
                    item.Place(item.X, item.Y);
                }

                if (this.Width < item.X + item.Width) {
                    this.Width = item.X + item.Width;
                }

                if (this.Height < item.Y + item.Height) {
                    this.Height = item.Y + item.Height;
                }
            }
        }
    }
}
