/*
 * Arranges child controls in rows and moves data between them and an object. Each layout pass,
 * started from OnLayout, takes the visible children in Controls order and breaks them into rows by
 * IsLineBegin, IsLineEnd and the available width. It widens fill items to share the leftover
 * space, places each row's items in start, centre and end groups, and aligns them vertically. It
 * then either sizes the panel to its content or sets the scroll area. A polling loop started when
 * the handle is created reruns the pass on width changes. LoadValues and SaveValues recurse
 * through data controls and nested panels.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using lornerex.Welmerio.UI;

namespace lornerex.Welmerio.UI.WinForms
{
    /// <summary>
    /// Flow kontejner pro výpis jednořádkových bloků v jednom či více panelech
    /// </summary>
    public class UiFlowPanel : Panel, UiFlowItemInterface
    {

        /// <summary>
        /// Mezera mezi prvky v horizontálním směru
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Horizontální mezera mezi prvky")]
        [System.ComponentModel.DefaultValue(5)]
        public int HorizontalSpacing
        {
            get => _horizontalSpacing;
            // UpdateStyle overwrites both spacings, so a DisplayStyle set after this replaces the
            // custom value.
            set { _horizontalSpacing = value; PerformLayout(); }
        }
        private int _horizontalSpacing = Ui.UiFlowPanel_None_HSpacing;

        /// <summary>
        /// Mezera mezi řádky ve vertikálním směru
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Vertikální mezera mezi řádky")]
        [System.ComponentModel.DefaultValue(5)]
        public int VerticalSpacing
        {
            get => _verticalSpacing;
            set { _verticalSpacing = value; PerformLayout(); }
        }
        private int _verticalSpacing = Ui.UiFlowPanel_None_VSpacing;

        /// <summary>
        /// Zarovnání prvků v rámci jednoho řádku (uzlu)
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Vertikální zarovnání prvků na řádku")]
        [System.ComponentModel.DefaultValue(UiFlowAlignment.Top)]
        public UiFlowAlignment Alignment
        {
            get => _alignment;
            set { _alignment = value; PerformLayout(); }
        }
        private UiFlowAlignment _alignment = UiFlowAlignment.Top;

        /// <summary>
        /// Styl zobrazení panelu
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Styl zobrazení panelu (None/Background/Group)")]
        [System.ComponentModel.DefaultValue(UiFlowPanelStyle.None)]
        public UiFlowPanelStyle DisplayStyle
        {
            get => _displayStyle;
            // UpdateStyle resets BackColor, Padding and both spacings from the Ui constants for
            // the chosen style, so set DisplayStyle before any custom spacing or padding, or those
            // values are lost.
            set { _displayStyle = value; UpdateStyle(); Invalidate(); }
        }
        private UiFlowPanelStyle _displayStyle = UiFlowPanelStyle.None;

        /// <summary>
        /// Automatická výška panelu přizpůsobená obsahu
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Automaticky přizpůsobit výšku obsahu")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsAutoHeight
        {
            get => _isAutoHeight;
            // The two modes exclude each other: with auto height the panel grows to fit and does
            // not scroll; without it, PerformLayoutInternal sets AutoScrollMinSize so the panel
            // scrolls.
            set { _isAutoHeight = value; AutoScroll = !value; PerformLayout(); }
        }
        private bool _isAutoHeight = false;

        /// <summary>
        /// Jestli se má flow zalomit před tímto prvkem
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Jestli se má zalomit flow před tímto prvkem")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsLineBegin
        {
            get => _isLineBegin;
            // These item flags are read by the parent UiFlowPanel when this panel is one of its
            // children, so the parent is re-laid out, not this panel.
            set { _isLineBegin = value; Parent?.PerformLayout(); }
        }
        private bool _isLineBegin = false;

        /// <summary>
        /// Jestli se má flow zalomit po tomto prvku
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Jestli se má zalomit flow po tomto prvku")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsLineEnd
        {
            get => _isLineEnd;
            set { _isLineEnd = value; Parent?.PerformLayout(); }
        }
        private bool _isLineEnd = false;

        /// <summary>
        /// Jestli se má prvek roztáhnout na celou šířku
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Jestli se má prvek roztáhnout na šířku dostupného prostoru (vyplnit volné místo)")]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsFillWidth
        {
            get => _isFillWidth;
            set { _isFillWidth = value; Parent?.PerformLayout(); }
        }
        private bool _isFillWidth = false;

        /// <summary>
        /// Výchozí šířka prvku pro layout výpočty
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Výchozí šířka panelu pro layout výpočty")]
        [System.ComponentModel.DefaultValue(200)]
        public int DefaultWidth
        {
            get => _defaultWidth;
            // Used as this panel's width for row breaking in a parent flow; a fill item may be
            // drawn wider, but each pass starts again from this value.
            set { _defaultWidth = value; Parent?.PerformLayout(); }
        }
        private int _defaultWidth = 200;

        /// <summary>
        /// Zarovnání prvku na řádku (pro UiFlowItemInterface)
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Zarovnání panelu na řádku (None/Start/Center/End)")]
        [System.ComponentModel.DefaultValue(UiFlowItemAlignment.None)]
        public UiFlowItemAlignment ItemAlignment
        {
            get => _itemAlignment;
            set { _itemAlignment = value; Parent?.PerformLayout(); }
        }
        private UiFlowItemAlignment _itemAlignment = UiFlowItemAlignment.None;

        /// <summary>
        /// Výchozí zarovnání pro prvky bez explicitního zarovnání.
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Výchozí zarovnání řádků, pokud prvky neurčují jinak")]
        [System.ComponentModel.DefaultValue(UiFlowItemAlignment.None)]
        public UiFlowItemAlignment DefaultAlignment
        {
            get => _defaultAlignment;
            // Applies to children whose ItemAlignment is None and to children that do not
            // implement UiFlowItemInterface at all; if this is also None, they go to the start
            // group.
            set { _defaultAlignment = value; PerformLayout(); }
        }
        private UiFlowItemAlignment _defaultAlignment = UiFlowItemAlignment.None;

        /// <summary>
        /// Automatické přizpůsobení výšky Formu podle výšky tohoto UiFlowPanel
        /// </summary>
        [System.ComponentModel.Category("UiFlowPanel")]
        [System.ComponentModel.Description("Přizpůsobit ClientHeight parent formu na výšku tohoto panelu (funguje s IsAutoHeight)")]
        [System.ComponentModel.DefaultValue(false)]
        public bool AdjustParentFormHeight
        {
            get => _adjustParentFormHeight;
            set { _adjustParentFormHeight = value; PerformLayout(); }
        }
        private bool _adjustParentFormHeight = false;

        /// <summary>
        /// The last client width the resize monitor acted on; -1 means none, so the next positive
        /// width always triggers a pass.
        /// </summary>
        private int _lastResizeWidth = -1;
        private bool _isResizeMonitorRunning;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public UiFlowPanel()
        {
            // The size the panel has when it is created becomes its starting width for row
            // breaking in a parent flow.
            _defaultWidth = Width;
            AutoScroll = !_isAutoHeight;
            DoubleBuffered = true; // Vynutit DoubleBuffered pro flow panel
            UpdateStyle();
        }

        /// <summary>
        /// Vynutí aktualizaci stylu panelu
        /// </summary>
        private void UpdateStyle()
        {
            switch (_displayStyle)
            {
                case UiFlowPanelStyle.None:
                    BackColor = Ui.UiFlowPanel_None_BackColor;
                    Padding = new System.Windows.Forms.Padding(Ui.UiFlowPanel_None_Padding);
                    _horizontalSpacing = Ui.UiFlowPanel_None_HSpacing;
                    _verticalSpacing = Ui.UiFlowPanel_None_VSpacing;
                    break;
                case UiFlowPanelStyle.Background:
                    BackColor = Ui.UiFlowPanel_Background_BackColor;
                    Padding = new System.Windows.Forms.Padding(Ui.UiFlowPanel_Background_Padding);
                    _horizontalSpacing = Ui.UiFlowPanel_Background_HSpacing;
                    _verticalSpacing = Ui.UiFlowPanel_Background_VSpacing;
                    break;
                case UiFlowPanelStyle.Group:
                    BackColor = Ui.UiFlowPanel_Group_BackColor;
                    Padding = new System.Windows.Forms.Padding(Ui.UiFlowPanel_Group_Padding);
                    _horizontalSpacing = Ui.UiFlowPanel_Group_HSpacing;
                    _verticalSpacing = Ui.UiFlowPanel_Group_VSpacing;
                    break;
            }
        }

        /// <summary>
        /// Provede samotný layout ovládacích prvků v panelu
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            PerformLayoutInternal();
        }

        /// <summary>
        /// Guards against re-entry: setting Height, child widths or the form's ClientSize inside a
        /// pass can raise further layout events, and those nested calls return at once instead of
        /// recursing.
        /// </summary>
        private bool _isLayouting = false;

        /// <summary>
        /// Interní metoda pro vlastní výpočet layoutu FlowPanel. Je volána z OnLayout.
        /// </summary>
        private void PerformLayoutInternal()
        {
            if (_isLayouting) return;
            _isLayouting = true;
            
            try
            {
                if (Controls.Count == 0)
                {
                    // An empty panel shrinks to its vertical padding in auto-height mode; in
                    // scroll mode AutoScrollMinSize is left as it was.
                    if (_isAutoHeight) Height = Padding.Vertical;
                    return;
                }

                int currentY = Padding.Top;
                int availableWidth = ClientSize.Width - Padding.Horizontal;
                
                var controls = new List<Control>();
                // Hidden children, such as those collapsed by a UiFlowCaption, take no row space
                // at all.
                foreach (Control child in Controls) if (child.Visible) controls.Add(child);

                int i = 0;
                while (i < controls.Count)
                {
                    var rowControls = new List<RowItem>();
                    int fixedWidthSum = 0;
                    int fillCount = 0;
                    
                    while (i < controls.Count)
                    {
                        var child = controls[i];
                        // Only UiFlowItemInterface children use the line flags and fill; a plain
                        // control counts at its current Width and never forces a break or fills.
                        var itemInterface = child as UiFlowItemInterface;

                        // ✅ VYNUCENÍ LOGIKY: Pokud je nalezen prvek s IsLineBegin a řádek již obsahuje nějaké prvky, zalomíme před ním
                        if (itemInterface != null && itemInterface.IsLineBegin && rowControls.Count > 0)
                        {
                            break;
                        }

                        int defaultW = itemInterface != null ? itemInterface.DefaultWidth : child.Width;
                        bool isFill = itemInterface != null ? itemInterface.IsFillWidth : false;

                        // ✅ VYNUCENÍ LOGIKY: Prvek se zalomí na nový řádek, pokud by nevešel do dostupné šířky
                        if (rowControls.Count > 0 && (fixedWidthSum + defaultW + rowControls.Count * _horizontalSpacing > availableWidth))
                        {
                            // The test counts one spacing per item already in the row, which is
                            // the gaps needed to append this one. It only runs on a non-empty row,
                            // so a row's first item is always placed even if it is wider than
                            // availableWidth. Example: availableWidth 300, spacing 5, two items of
                            // 100 placed; a third of 100 needs 200 + 100 + 10 = 310 > 300 and
                            // wraps.
                            break;
                        }

                        if (isFill) fillCount++;
                        
                        // Fill items count at their DefaultWidth here; their extra width is added
                        // only after the row is closed.
                        fixedWidthSum += defaultW;

                        rowControls.Add(new RowItem
                        {
                            Control = child,
                            DefaultWidth = defaultW,
                            IsFill = isFill,
                            IsFlowItem = itemInterface != null
                        });

                        i++;
                        // The line-end item stays in this row, and the next item starts a new row.
                        if (itemInterface != null && itemInterface.IsLineEnd) break;
                    }

                    if (rowControls.Count == 0) break;

                    // Kompenzace šířky pro FillWidth prvky
                    int totalSpacing = (rowControls.Count - 1) * _horizontalSpacing;
                    // Leftover width is split evenly among fill items with integer division, and
                    // any remainder stays unused. Example: availableWidth 500, spacing 5, items
                    // 100 (fixed), 150 (fill) and 50 (fill): sum 300, gaps 10, extra 190, so each
                    // fill item gets 95. The fill items become 245 and 145, and the row is exactly
                    // 500.
                    int extraSpace = availableWidth - fixedWidthSum - totalSpacing;
                    int extraPerFill = 0;
                    // When the row is already full or over-full, fill items simply get their
                    // DefaultWidth.
                    if (extraSpace > 0 && fillCount > 0)
                    {
                        extraPerFill = extraSpace / fillCount;
                    }

                    // Flow items are reset to DefaultWidth each pass, so width added in an earlier
                    // pass does not stick; non-flow controls are never resized.
                    foreach (var item in rowControls)
                    {
                        if (item.IsFill)
                        {
                            item.Control.Width = item.DefaultWidth + extraPerFill;
                        }
                        else if (item.IsFlowItem)
                        {
                            item.Control.Width = item.DefaultWidth;
                        }
                    }

                    // ✅ TŘÍ-SEKČNÍ LAYOUT:
                    // Rozdělení prvků podle zarovnání a akumulace jejich šířek
                    var leftItems = new List<RowItem>();
                    var centerItems = new List<RowItem>();
                    var rightItems = new List<RowItem>();

                    foreach (var item in rowControls)
                    {
                        var alignment = UiFlowItemAlignment.None;
                        var uiFlowItem = item.Control as UiFlowItemInterface;
                        if (uiFlowItem != null)
                        {
                            alignment = uiFlowItem.ItemAlignment;
                        }

                        if (alignment == UiFlowItemAlignment.None)
                        {
                            alignment = DefaultAlignment;
                        }

                        // Start, and None when DefaultAlignment is also None, fall to the default
                        // branch and join the left group.
                        switch (alignment)
                        {
                            case UiFlowItemAlignment.Center:
                                centerItems.Add(item);
                                break;
                            case UiFlowItemAlignment.End:
                                rightItems.Add(item);
                                break;
                            default:
                                leftItems.Add(item);
                                break;
                        }
                    }

                    int leftWidth = CalculateGroupWidth(leftItems, _horizontalSpacing);
                    int centerWidth = CalculateGroupWidth(centerItems, _horizontalSpacing);
                    int rightWidth = CalculateGroupWidth(rightItems, _horizontalSpacing);

                    int leftStart = Padding.Left;
                    UpdateControlPositions(leftItems, leftStart, _horizontalSpacing);

                    // The right group is anchored so that its last item ends at the right padding
                    // edge.
                    int rightStart = Padding.Left + availableWidth - rightWidth;
                    UpdateControlPositions(rightItems, rightStart, _horizontalSpacing);
                    
                    // The centre group is centred in the gap between the left group plus one
                    // spacing and the right group minus one spacing. When it does not fit, it is
                    // pushed right to the gap's start and may then overlap the right group.
                    // Example: Padding.Left 10, availableWidth 400, spacing 5, left 100, right 80,
                    // centre 60: rightStart 330, gap 115 to 325, centerStart 115 + (210 − 60) / 2
                    // = 190.
                    int centerMinStart = leftStart + leftWidth + (leftItems.Count > 0 ? _horizontalSpacing : 0);
                    int centerMaxEnd = rightStart - (rightItems.Count > 0 ? _horizontalSpacing : 0);
                    
                    int centerAvailW = centerMaxEnd - centerMinStart;
                    int centerStart = centerMinStart + (centerAvailW - centerWidth) / 2;
                    if (centerStart < centerMinStart) centerStart = centerMinStart;
                    
                    UpdateControlPositions(centerItems, centerStart, _horizontalSpacing);

                    // Update positions and vertical alignment for rows
                    UpdateRowVertical(rowControls, currentY);
                    // Each row advances by its tallest control plus the vertical spacing.
                    currentY += GetRowHeight(rowControls) + _verticalSpacing;
                }

                // Removes the spacing added after the last row and adds the bottom padding.
                // Example: padding 5 on all sides, spacing 5, rows 30 and 20 high: currentY goes
                // 5, 40, 65, so the content height is 65 − 5 + 5 = 65.
                int totalContentHeight = currentY - _verticalSpacing + Padding.Bottom;

                if (_isAutoHeight)
                {
                    Height = totalContentHeight;
                    
                    if (_adjustParentFormHeight)
                    {
                        // Only a Form that is the direct parent is resized; a panel nested deeper
                        // leaves the form alone.
                        var form = Parent as System.Windows.Forms.Form;
                        if (form != null)
                        {
                            // The form's client area is made to end at this panel's bottom edge
                            // plus the form's bottom padding.
                            int formClientH = this.Top + this.Height + form.Padding.Bottom;
                            form.ClientSize = new System.Drawing.Size(form.ClientSize.Width, formClientH);
                        }
                    }
                }
                else
                {
                    // A width of 0 asks for vertical scrolling only, since the rows already wrap
                    // to the client width.
                    AutoScrollMinSize = new System.Drawing.Size(0, totalContentHeight);
                }
            }
            finally
            {
                _isLayouting = false;
            }
        }

        private int GetRowHeight(List<RowItem> items)
        {
            int maxH = 0;
            foreach (var item in items)
            {
                var h = item.Control.Height;
                if (h > maxH) maxH = h;
            }
            return maxH;
        }

        private int CalculateGroupWidth(List<RowItem> items, int spacing)
        {
            if (items.Count == 0) return 0;
            int total = 0;
            foreach (var item in items)
                total += item.Control.Width;
            total += (items.Count - 1) * spacing;
            return total;
        }

        /// <summary>
        /// Only stores X; the controls move when UpdateRowVertical sets Location together with Y.
        /// </summary>
        private void UpdateControlPositions(List<RowItem> items, int currentX, int spacing)
        {
            int @x = currentX;
            foreach (var item in items)
            {
                item.X = @x;
                @x += item.Control.Width + spacing;
            }
        }

        private void UpdateRowVertical(List<RowItem> items, int baseY)
        {
            if (items.Count == 0) return;
            int rowHeight = GetRowHeight(items);
            // AutoScrollPosition is zero or negative while scrolled, so adding it turns content
            // coordinates into current client coordinates.
            var scrollOffset = AutoScrollPosition;

            foreach (var item in items)
            {
                int ctrlH = item.Control.Height;
                int ctrlY = 0;

                // The panel-wide Alignment applies to every item; for example, Middle with a 30 px
                // row and a 20 px control gives an offset of 5.
                switch (_alignment)
                {
                    case UiFlowAlignment.Middle: ctrlY = (rowHeight - ctrlH) / 2; break;
                    case UiFlowAlignment.Bottom: ctrlY = rowHeight - ctrlH; break;
                    default: ctrlY = 0; break;
                }

                item.Control.Location = new System.Drawing.Point(item.X + scrollOffset.X, baseY + ctrlY + scrollOffset.Y);
            }
        }

        /// <summary>
        /// Scratch record for one child during one pass: its width for row breaking, whether it
        /// fills, whether it implements UiFlowItemInterface, and the X set by
        /// UpdateControlPositions.
        /// </summary>
        private class RowItem
        {
            public Control Control;
            public int DefaultWidth;
            public bool IsFill;
            public bool IsFlowItem;
            public int X; 
        }

        /// <summary>
        /// Průběžně sleduje změnu šířky panelu a při ní přepočítá layout
        /// </summary>
        private async void StartResizeMonitor()
        {
            // Polls the width instead of handling resize events: every 200 ms, resuming on the UI
            // thread after each await. It runs until OnHandleDestroyed clears the flag, the panel
            // is disposed, or an exception ends the loop. The flag stops a second loop from
            // starting while one is running.
            if (_isResizeMonitorRunning) return;
            _isResizeMonitorRunning = true;

            while (_isResizeMonitorRunning && !IsDisposed && !Disposing)
            {
                try
                {
                    if (IsHandleCreated)
                    {
                        int newW = ClientSize.Width;
                        if (newW <= 0)
                        {
                            // A zero or negative width, as when minimized, forgets the last width
                            // so a pass runs again when a real width returns.
                            _lastResizeWidth = -1;
                        }
                        else if (_lastResizeWidth != newW)
                        {
                            _lastResizeWidth = newW;
                            
                            // A width change seen during a running pass is recorded but skipped,
                            // and is acted on only when the width changes again.
                            if (!_isLayouting)
                            {
                                if (_isAutoHeight)
                                {
                                    // Pokud je výška automatická, musíme aktualizovat layout celého rodiče,
                                    // ale nejprve musíme zajistit, že náš panel ví, jakou má mít výšku.
                                    PerformLayout(); // Zde dojde k aktualizaci this.Height
                                    
                                    // Trigger layout on parent to update our position and other siblings
                                    var parent = this.Parent;
                                    // In auto-height mode the new height changes the ancestors'
                                    // layouts, so every container up to and including the first
                                    // Form is re-laid out, innermost first.
                                    while(parent != null)
                                    {
                                        parent.PerformLayout();
                                        if (parent is System.Windows.Forms.Form) break;
                                        parent = parent.Parent;
                                    }
                                }
                                else
                                {
                                    // The old scroll minimum is cleared before the pass, which
                                    // sets it again from the new content height.
                                    AutoScrollMinSize = new System.Drawing.Size(0, 0);
                                    PerformLayout();
                                }
                            }
                        }
                    }
                    await Task.Delay(200);
                }
                catch { break; }
            }

            _isResizeMonitorRunning = false;
        }

        /// <summary>
        /// Po vytvoření handle spustí sledování změny šířky
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            StartResizeMonitor();
        }

        /// <summary>
        /// Při zrušení handle ukončí sledování změny šířky
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Clearing the flag makes the running loop exit at its next check, after the current
            // delay.
            _isResizeMonitorRunning = false;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Metoda pro načtení/zaplnění prvků panelu daty (rekurzívně)
        /// </summary>
        /// <param name="sourceObject"></param>
        public void LoadValues(object sourceObject)
        {
            // A null source is ignored. Only direct children and nested UiFlowPanels are visited,
            // hidden ones included, so a data control inside any other container is not reached.
            if (sourceObject == null) return;
            foreach (Control ctrl in this.Controls)
            {
                var dataCtrl = ctrl as lornerex.Welmerio.UI.WinForms.UiDataControlInterface;
                if (dataCtrl != null)
                {
                    dataCtrl.LoadValue(sourceObject);
                }

                var subFlow = ctrl as UiFlowPanel;
                if (subFlow != null)
                {
                    subFlow.LoadValues(sourceObject);
                }
            }
        }

        /// <summary>
        /// Metoda pro uložení hodnot z prvků panelu do cílového objektu (rekurzívně)
        /// </summary>
        public void SaveValues(object targetObject)
        {
            // Walks the children the same way as LoadValues but writes into targetObject; a null
            // target is ignored.
            if (targetObject == null) return;
            foreach (Control ctrl in this.Controls)
            {
                var dataCtrl = ctrl as lornerex.Welmerio.UI.WinForms.UiDataControlInterface;
                if (dataCtrl != null)
                {
                    dataCtrl.SaveValue(targetObject);
                }

                var subFlow = ctrl as UiFlowPanel;
                if (subFlow != null)
                {
                    subFlow.SaveValues(targetObject);
                }
            }
        }

        /// <summary>
        /// Metoda pro přidání prvku do panelu pomocí C# LINQ výrazu
        /// </summary>
        /// <example><code>var group = new UiFlowPanel();
        /// group.AddControl((Order o) => o.Id);
        /// group.AddControl((Order o) => o.CustomerName);
        /// group.AddControl((Order o) => o.TotalPrice);
        /// group.LoadValues(order);</code></example>
        public UiControlBase AddControl<T>(System.Linq.Expressions.Expression<Func<T, object>> propertyExpression)
        {
            // UiColumn.Create resolves the expression to a property, and that property's type
            // selects the control kind in CreateControlForProperty.
            var column = UiColumn.Create(propertyExpression);

            UiControlBase control = CreateControlForProperty(column.PropertyInfo.PropertyType);
            if (control == null) return null;

            control.DataColumn = column;

            // Appended at the end of Controls, so it becomes the last item in the flow and in the
            // LoadValues and SaveValues order.
            this.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Metoda pro přidání prvku do panelu pomocí jména vlastnosti v textu.
        /// </summary>
        public UiControlBase AddControl(string propertyName, Type targetType)
        {
            // Works like the expression overload, but finds the property by name on targetType.
            var column = UiColumn.Create(propertyName, targetType);
            UiControlBase control = CreateControlForProperty(column.PropertyInfo.PropertyType);
            if (control == null) return null;

            control.DataColumn = column;

            this.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Automaticky vybere a vrátí vhodný prvek pro odpovídající typ dat
        /// </summary>
        private UiControlBase CreateControlForProperty(Type type)
        {
            // Nullable types are unwrapped first, so int? maps like int. Types not listed, such as
            // enums or unsigned integers other than byte, fall back to a text control.
            var t = Nullable.GetUnderlyingType(type) ?? type;

            // Varianta: Text
            if (t == typeof(string)) return new UiControlText();

            // Varianta: Check(Checkbox)
            if (t == typeof(bool)) return new UiControlBool();

            // Varianta: Datum
            if (t == typeof(DateTime)) return new UiControlDateTime();

            // Varianta: Číslo Integer
            if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte))
                return new UiControlNumber().WithNumberType(UiNumberType.Integer);

            // Varianta: Číslo Decimal
            if (t == typeof(decimal) || t == typeof(float) || t == typeof(double))
                return new UiControlNumber().WithNumberType(UiNumberType.Decimal);

            // Default
            return new UiControlText();
        }
        
    }
}
