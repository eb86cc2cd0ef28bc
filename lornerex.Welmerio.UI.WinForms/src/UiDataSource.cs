using System.Diagnostics;
using System.Threading.Tasks;

namespace lornerex.Welmerio.UI.WinForms
{
    public class UiDataSource
    {
        #region Properties
        public bool IsSortingEnabled { get => isSortingEnabled; set => isSortingEnabled = value; }

        /// <summary>
        /// Header (obsahuje sloupce a jejich konfiguraci - filtry, řazení, groupy...)
        /// </summary>
        public UiHeader Header
        {
            get => header;
            set => header = value;
        }

        /// <summary>
        /// Vstupní data, která se zpracovávají a zobrazují
        /// Ve vstupních datech nesmí být null hodnoty
        /// Mohou ale být null hodnoty ve sloupcích pro třídu
        /// </summary>
        public List<object> Data
        {
            get => data;
            private set => data = value;
        }

        #endregion
        #region Data loader
        /// <summary>
        /// Načte data a refreshne UI
        /// </summary>
        /// <param name="data"></param>
        public void Load(IEnumerable<object> data)
        {
            lock (pendingLock)
            {
                Data.Clear();
                Data.AddRange(data);
            }
            Refresh();
        }

        /// <summary>
        /// Aplikuje filtry z headeru na data
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public List<object> ApplyFilters(UiHeader header, List<object> data)
        {
            if (data == null || header == null)
                return new List<object>();

            var result = new List<object>();
            foreach (var row in data)
            {
                if (header.FilterRow(row))
                    result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Aplikuje řazení z headeru na data
        /// </summary>
        /// <param name="header"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public List<object> ApplySorting(UiHeader header, List<object> data, bool groupsOnly = false)
        {
            if (data == null || header == null)
                return new List<object>();

            // groupsOnly is passed from Refresh as !IsSortingEnabled, so disabled sorting still
            // orders the rows by whatever GetSortHeader returns for that flag.
            var sortColumns = header.GetSortHeader(groupsOnly);
            if (sortColumns.Count == 0)
                return new List<object>(data);

            var result = new List<object>(data);
            // List.Sort is not stable, so rows that compare equal on every sort column can swap
            // order between refreshes.
            result.Sort((x, y) =>
            {
                foreach (var column in sortColumns)
                {
                    int comparison = column.Compare(x, y);
                    if (comparison != 0)
                    {
                        // Pokud je descending, obrátit výsledek
                        if (column.SortDirection == UiSortDirection.Descending)
                            comparison = -comparison;
                        return comparison;
                    }
                }
                return 0;
            });
            return result;
        }

        /// <summary>
        /// Vytvoří stromovou strukturu dat podle header grupy
        /// </summary>
        /// <param name="header"></param>
        /// <param name="sortedData"></param>
        /// <returns></returns>
        public List<UiDataSourceRow> MakeTree(UiHeader header, List<object> sortedData)
        {
            var result = new List<UiDataSourceRow>();

            if (header == null || sortedData == null || sortedData.Count == 0)
                return result;

            var groupHeader = header.GetGroupHeader();
            var identityHeader = header.FindIdentities();

            // Pokud nejsou žádné groupy, vytvoř jen listy bez stromu
            if (groupHeader.Count == 0)
            {
                foreach (var rowData in sortedData)
                {
                    var row = new UiDataSourceRow(Ui._RT + header.MakeIdentity(rowData, identityHeader), rowData);
                    result.Add(row);
                }
                return result;
            }

            // Vytvoř slovník pro rychlé vyhledávání už vytvořených group rows
            var groupRowCache = new Dictionary<string, UiDataSourceRow>();

            // Pro každý řádek dat
            foreach (var rowData in sortedData)
            {
                UiDataSourceRow? parentRow = null;

                // Projdi všechny group sloupce (od nejvyšší úrovně)
                for (int level = 0; level < groupHeader.Count; level++)
                {
                    var groupColumn = groupHeader[level];
                    var groupValue = groupColumn.GetValue(rowData);

                    // Vytvoř klíč pro cache
                    var cacheKey = string.Join("|", groupHeader.Take(level + 1).Select(g =>
                    {
                        return $"{g.Id}:{g.GetValue(rowData)}";
                    }));

                    // Pokud group row ještě neexistuje, vytvoř ho
                    if (!groupRowCache.ContainsKey(cacheKey))
                    {
                        // The Id comes from the group values, not from the position, so expansion
                        // and selection survive a refresh while the group still exists. The row
                        // keeps the first record that created it as its Data.
                        var groupRow = new UiDataSourceRow($"{Ui._RG}{cacheKey}", rowData, groupColumn, level);

                        // Přidej do stromu
                        if (level == 0)
                        {
                            result.Add(groupRow);
                        }
                        else
                        {
                            // At level > 0, parentRow was already set by the previous level in
                            // this loop, so the null check never skips an add.
                            parentRow?.Children.Add(groupRow);
                        }

                        groupRowCache[cacheKey] = groupRow;
                    }

                    parentRow = groupRowCache[cacheKey];
                }

                // Přidej datový řádek do poslední (nejhlubší) group row jako list
                var dataRow = new UiDataSourceRow(Ui._RT + header.MakeIdentity(rowData, identityHeader), rowData, null, groupHeader.Count);

                if (parentRow != null)
                {
                    parentRow.Children.Add(dataRow);
                }
                else
                {
                    result.Add(dataRow);
                }
            }

            return result;
        }

        /// <summary>
        /// Plochý seznam všech řádků ve stromě (pro indexování a virtuální zobrazení)
        /// </summary>
        /// <param name="tree"></param>
        /// <returns></returns>
        private void AddExpandedRows(UiDataSourceRow? row, List<UiDataSourceRow> result)
        {
            if (row == null)
                return;

            result.Add(row);

            // Rozbal pouze pokud je rozbalený a má děti
            if (IsExpanded(row.Id) && row.Children != null)
            {
                foreach (var child in row.Children)
                {
                    AddExpandedRows(child, result);
                }
            }
        }

        public List<UiDataSourceRow> FlattenTree(List<UiDataSourceRow> tree)
        {
            var result = new List<UiDataSourceRow>();

            if (tree == null)
                return result;

            foreach (var row in tree)
            {
                AddExpandedRows(row, result);
            }

            return result;
        }

        /// <summary>
        /// Najde řádek podle ID ve stromé struktuře
        /// </summary>
        /// <param name="rowId"></param>
        /// <param name="rows"></param>
        /// <returns></returns>
        private UiDataSourceRow? FindRowById(string rowId, List<UiDataSourceRow> rows)
        {
            if (rows == null || string.IsNullOrEmpty(rowId))
                return null;

            foreach (var row in rows)
            {
                if (row.Id == rowId)
                    return row;

                if (row.Children != null)
                {
                    var result = FindRowById(rowId, row.Children);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        #endregion

        private bool isSortingEnabled = true;
        /// <summary>
        /// Header (obsahuje sloupce a jejich konfiguraci - filtry, řazení, groupy...)
        /// </summary>
        private UiHeader header = new UiHeader();

        /// <summary>
        /// Vstupní data, která se zpracovávají a zobrazují
        /// Ve vstupních datech nesmí být null hodnoty
        /// Mohou ale být null hodnoty ve sloupcích pro třídu
        /// </summary>
        private List<object> data = new List<object>();

        #region Selection Management

        // HashSet pro rychlé vyhledávání vybraných ID
        private HashSet<string> selectedRowIds = new HashSet<string>();

        // Aktuální řádek (pro keyboard navigation)
        private string? currentRowId = null;

        /// <summary>
        /// Je řádek vybraný?
        /// </summary>
        public bool IsFirstSelected(string rowId)
        {
            return currentRowId == rowId;
        }
        public bool IsSelected(string rowId)
        {
            return selectedRowIds.Contains(rowId);
        }
        /// <summary>
        /// Vybere řádek
        /// </summary>
        /// <param name="rowId"></param>
        /// <param name="addToSelection">True = přidat do výběru (multi), False = nahradit výběr</param>
        public void Select(string? rowId, bool addToSelection = true)
        {
            // The current row is replaced even when rowId is null. With addToSelection false, a
            // null rowId clears the whole selection.
            currentRowId = rowId;

            if (!addToSelection)
                selectedRowIds.Clear();

            if (rowId != null)
                selectedRowIds.Add(rowId);
        }

        /// <summary>
        /// Odvýběr všech řádků
        /// </summary>
        public void ClearSelection()
        {
            currentRowId = null;
            selectedRowIds.Clear();
        }

        /// <summary>
        /// Aktuální data objekt
        /// </summary>
        public UiDataSourceRow? SelectedRow
        {
            get
            {
                if (currentRowId == null)
                    return null;

                // The search runs over the whole Tree, not VisibleRows, so a current row inside a
                // collapsed group is still found.
                return FindRowById(currentRowId, Tree);
            }
        }


        /// <summary>
        /// Vrátí Modelová data aktuálního řádku
        /// </summary>
        public object? SelectedData => SelectedRow?.Data;

        /// <summary>
        /// Vrátí Modelová data aktuálního řádku jako konkrétní typ
        /// </summary>
        public T? GetSelectedData<T>() where T : class
        {
            return SelectedRow?.Data as T;
        }

        private void CollectSelectedRows(List<UiDataSourceRow>? rows, List<UiDataSourceRow> result)
        {
            if (rows == null)
                return;

            foreach (var row in rows)
            {
                if (selectedRowIds.Contains(row.Id))
                    result.Add(row);

                if (row.Children != null)
                    CollectSelectedRows(row.Children, result);
            }
        }

        /// <summary>
        /// Získá všechny vybrané řádky
        /// </summary>
        public List<UiDataSourceRow> GetSelectedRows()
        {
            var result = new List<UiDataSourceRow>();
            CollectSelectedRows(Tree, result);
            return result;
        }

        /// <summary>
        /// Získá data všech vybraných řádků
        /// </summary>
        public List<T> GetSelectedRowsData<T>() where T : class
        {
            var selectedRows = GetSelectedRows();
            var result = new List<T>();

            foreach (var row in selectedRows)
            {
                // Group rows are skipped even though they also carry a record as Data, so each
                // selected record is counted once, from its leaf row.
                if (!row.IsGroup && row.Data != null)
                {
                    if (row.Data is T typedData)
                        result.Add(typedData);
                }
            }

            return result;
        }
        private void RemoveRowsFromSelection(List<UiDataSourceRow>? rows)
        {
            if (rows == null)
                return;

            foreach (var row in rows)
            {
                selectedRowIds.Remove(row.Id);

                // The current row is dropped as well, so keyboard navigation never starts from a
                // row that is no longer visible.
                if (currentRowId == row.Id)
                    currentRowId = null;

                if (row.Children != null)
                    RemoveRowsFromSelection(row.Children);
            }
        }
        #endregion Selection Management

        #region Tree Expand/Collapse Management

        private HashSet<string> expandedRowIds = new HashSet<string>();

        /// <summary>
        /// Je řádek rozbalený?
        /// </summary>
        public bool IsExpanded(string rowId)
        {
            return expandedRowIds.Contains(rowId);
        }

        /// <summary>
        /// Rozbalí řádek
        /// </summary>
        public void Expand(string rowId, bool refreshVisibleRows = true)
        {
            if (expandedRowIds.Add(rowId))
            {
                if (refreshVisibleRows)
                {
                    // Aktualizuj visible rows
                    VisibleRows = FlattenTree(Tree);
                }
            }
        }

        /// <summary>
        /// Sbalí řádek
        /// </summary>
        public void Collapse(string rowId, bool refreshVisibleRows = true)
        {
            if (expandedRowIds.Remove(rowId))
            {
                // Odstraň všechny children z výběru (rekurzivně)
                var row = FindRowById(rowId, Tree);
                if (row != null && row.Children != null)
                {
                    RemoveRowsFromSelection(row.Children);
                }

                if (refreshVisibleRows)
                {
                    // Aktualizuj visible rows
                    VisibleRows = FlattenTree(Tree);
                }
            }
        }

        /// <summary>
        /// Přepne stav expand/collapse
        /// </summary>
        public void ToggleExpand(string rowId)
        {
            if (IsExpanded(rowId))
                Collapse(rowId);
            else
                Expand(rowId);
        }

        /// <summary>
        /// Sbalí všechny řádky (reset stromu)
        /// </summary>
        public void CollapseAll()
        {
            foreach (var row in Tree)
            {
                // Only top-level groups need walking, because RemoveRowsFromSelection recurses
                // through all of their descendants.
                if (row.IsGroup && row.Children != null)
                    RemoveRowsFromSelection(row.Children);
            }

            expandedRowIds.Clear();
            VisibleRows = FlattenTree(Tree);
        }

        /// <summary>
        /// Rozbalí všechny řádky (pro virtual mode je to nepraktické, ale užitečné)
        /// </summary>
        public void ExpandAll()
        {
            // The set is rebuilt rather than extended, so it ends up holding only group Ids.
            // Leaves are never added because they have no children.
            var allExpanded = new HashSet<string>();
            ExpandAllRows(Tree, allExpanded);
            expandedRowIds = allExpanded;
            VisibleRows = FlattenTree(Tree);
        }

        private void ExpandAllRows(List<UiDataSourceRow>? rows, HashSet<string> result)
        {
            if (rows == null)
                return;

            foreach (var row in rows)
            {
                if (row.IsGroup)
                {
                    result.Add(row.Id);

                    if (row.Children != null)
                        ExpandAllRows(row.Children, result);
                }
            }
        }

        #endregion
        #region Cleanup Selection/Expanded States

        /// <summary>
        /// Posbírá ID všech řádků ve stromě (rekurzivně)
        /// </summary>
        private void CollectAllRowIds(List<UiDataSourceRow>? rows, HashSet<string> result)
        {
            if (rows == null)
                return;

            foreach (var row in rows)
            {
                result.Add(row.Id);

                if (row.Children != null)
                    CollectAllRowIds(row.Children, result);
            }
        }

        /// <summary>
        /// Vyčistí expanded stavy pro neexistující řádky
        /// </summary>
        private void CleanupExpandedRows()
        {
            var validIds = new HashSet<string>();
            CollectAllRowIds(Tree, validIds);

            // Drops Ids that no longer occur anywhere in the tree. Without this the set keeps
            // growing as groups come and go.
            expandedRowIds.IntersectWith(validIds);
        }



        /// <summary>
        /// Vyčistí selection pro neexistující řádky
        /// </summary>
        private void CleanupSelectedRows()
        {
            var validIds = new HashSet<string>();
            CollectAllRowIds(Tree, validIds);

            selectedRowIds.IntersectWith(validIds);

            if (currentRowId != null && !validIds.Contains(currentRowId))
                currentRowId = null;
        }


        #endregion

        #region Adding & Removing Rows to Collection

        #region Properties
        /// <summary>
        /// Maximální počet řádků s omezením počtu položek v pametu
        /// </summary>
        public int MaxRowCount
        {
            get => maxRowCount;
            set => maxRowCount = value;
        }

        /// <summary>
        /// Pauza mezi aktualizacemi (ms)
        /// </summary>
        public int BatchRefreshInterval
        {
            get => batchRefreshInterval;
            private set => batchRefreshInterval = value;
        }

        /// <summary>
        /// Minimální pauza mezi aktualizacemi (ms)
        /// </summary>
        public int MinBatchRefreshInterval
        {
            get => minBatchRefreshInterval;
            set => minBatchRefreshInterval = value;
        }

        /// <summary>
        /// Maximální pauza mezi aktualizacemi (ms)
        /// </summary>
        public int MaxBatchRefreshInterval
        {
            get => maxBatchRefreshInterval;
            set => maxBatchRefreshInterval = value;
        }

        /// <summary>
        /// Multiplikátor pauzy (trvání refreshe × multiplikátor = interval)
        /// </summary>
        public double AdaptiveIntervalMultiplier
        {
            get => adaptiveIntervalMultiplier;
            set => adaptiveIntervalMultiplier = value;
        }
        #endregion

        /// <summary>
        /// Přidá nová data do pending (thread-safe, auto-batch)
        /// </summary>
        public void AddRowData(object obj, bool autoBatch = true)
        {
            AddRowData([obj], autoBatch);
        }
        /// <summary>
        /// Přidá nová data do pending (thread-safe, auto-batch)
        /// </summary>
        public void AddRowData(object[] objects, bool autoBatch = true)
        {
            if (objects == null || objects.Length == 0)
                return;

            lock (pendingLock)
            {
                // Each new batch is put in front of earlier pending items, so the newest records
                // come first.
                pendingAdds.InsertRange(0, objects);
            }

            // Spusť batch processing pokud ještě neběží
            if (autoBatch)
            {
                // The task is discarded. When a batch is already waiting, the records join it and
                // are flushed when its delay ends.
                _ = StartBatchProcessingAsync();
            }
            else
            {
                FlushPendingAdds();
            }
        }
        /// <summary>
        /// Spustí async batch processing
        /// </summary>
        /// <returns></returns>
        private async Task StartBatchProcessingAsync()
        {
            lock (pendingLock)
            {
                if (isBatchRunning)
                    return;
                isBatchRunning = true;
            }

            await ProcessBatchAsync();
        }
        /// <summary>
        /// Async batch processing loop
        /// </summary>
        /// <returns></returns>
        private async Task ProcessBatchAsync()
        {
            // The delay is read when the batch starts, so an interval changed during the wait
            // takes effect only on the next batch.
            await Task.Delay(BatchRefreshInterval);

            lock (pendingLock)
            {
                // The flag is cleared before flushing, so records added while Refresh runs start a
                // new batch instead of being lost.
                isBatchRunning = false;
            }

            FlushPendingAdds();
        }
        /// <summary>
        /// Materializuje pending adds (raz volané v batch)
        /// </summary>
        public void FlushPendingAdds()
        {
            lock (pendingLock)
            {
                if (pendingAdds.Count == 0)
                    return;

                // Přidej na začátek kolekce
                Data.InsertRange(0, pendingAdds);
                pendingAdds.Clear();

                // Odstranění starých záznamů s omezením na maxRowCount
                if (MaxRowCount > 0 && Data.Count > MaxRowCount)
                {
                    // E.g. MaxRowCount 1000 with 1030 rows removes the last 30. A value of 0 or
                    // below means no limit.
                    int countToRemove = Data.Count - MaxRowCount;
                    Data.RemoveRange(Data.Count - countToRemove, countToRemove);
                }
            }

            // Refresheru
            refreshTimer.Restart();
            Refresh();
            refreshTimer.Stop();

            // Adaptivní refresh interval
            UpdateAdaptiveRefreshInterval(refreshTimer.ElapsedMilliseconds);
        }
        /// <summary>
        /// Aktualizuj adaptivní refresh interval
        /// </summary>
        /// <param name="refreshDuration"></param>
        private void UpdateAdaptiveRefreshInterval(long refreshDuration)
        {
            // E.g. a refresh of 50 ms × 3.0 gives 150 ms, clamped to [Min, Max]. From 100 ms the
            // change of 50 is above 20 so it is applied, while 35 ms → 105 is within 20 and keeps
            // 100.
            int newInterval = (int)(refreshDuration * AdaptiveIntervalMultiplier);

            // Omez v rozumných mezích
            newInterval = Math.Max(MinBatchRefreshInterval, newInterval);
            newInterval = Math.Min(MaxBatchRefreshInterval, newInterval);

            // Plynulý přechod
            if (Math.Abs(newInterval - BatchRefreshInterval) > BatchRefreshInterval * 0.2) // > 20% change
            {
                BatchRefreshInterval = newInterval;
            }
        }

        #endregion

        #region Data Source
        public event EventHandler? DataRefreshed;
        private void OnDataRefreshed() => DataRefreshed?.Invoke(this, EventArgs.Empty);
        /// <summary>
        /// Objekty, které se zobrazují v UI (vstup pro controller)
        /// </summary>
        public List<UiDataSourceRow> Tree { get => tree; private set => tree = value; }
        /// <summary>
        /// Co se ukazuje ve viditelné ploše UI (extrakce z tree s ohledem na aktuální scrollbar)
        /// </summary>
        public List<UiDataSourceRow> VisibleRows
        {
            get => visibleRows;
            private set => visibleRows = value;
        }
        private List<UiDataSourceRow> tree = new List<UiDataSourceRow>();
        private List<UiDataSourceRow> visibleRows = new List<UiDataSourceRow>();

        /// <summary>
        /// Kmopletní refresh (filtrování, řazení, tree)
        /// </summary>
        public void Refresh()
        {
            lock (pendingLock)
            {
                // Header can be set to null through its setter. Clearing here leaves both lists empty
                // instead of stale.
                if (Data == null || Header == null)
                {
                    Tree.Clear();
                    VisibleRows.Clear();
                    return;
                }

                // Aplikuj filtry
                var filteredData = ApplyFilters(Header, Data);
                // Aplikuj řazení
                var sortedData = ApplySorting(Header, filteredData, !IsSortingEnabled);

                // Vytvoř strom - pokud nejsou v headeru groupy, vrátí plochý seznam
                Tree = MakeTree(Header, sortedData);

                // Cleanup starých expanded stavů
                CleanupExpandedRows();

                // Cleanup selection pro neexistující řádky
                CleanupSelectedRows();
                // Flatten stromu pro virtualní zobrazení
                VisibleRows = FlattenTree(Tree);
            }
            // Raised only after a full rebuild, not from Expand or Collapse.
            OnDataRefreshed();
        }
        #endregion
        #region Adding & Removing Rows to Collection
        /// <summary>
        /// Pending adds s thread-safety (lock)
        /// </summary>
        private List<object> pendingAdds = new List<object>();
        private readonly object pendingLock = new object();

        /// <summary>
        /// Timer pro měření trvání refreshu (v rámci flushe pendingAdds)
        /// </summary>
        private Stopwatch refreshTimer = new Stopwatch();

        /// <summary>
        /// Pauza mezi aktualizacemi (ms)
        /// </summary>
        private int batchRefreshInterval = 100; // 100ms default

        /// <summary>
        /// Minimální pauza mezi aktualizacemi (ms)
        /// </summary>
        private int minBatchRefreshInterval = 100; // 100ms default

        /// <summary>
        /// Maximální pauza mezi aktualizacemi (ms)
        /// </summary>
        private int maxBatchRefreshInterval = 5000; // 5000ms default

        /// <summary>
        /// Multiplikátor pauzy (trvání refreshe × multiplikátor = interval)
        /// </summary>
        private double adaptiveIntervalMultiplier = 3.0; // 3x trvání refreshe

        /// <summary>
        /// Maximální počet řádků s omezením počtu položek v pametu
        /// </summary>
        private int maxRowCount;

        #endregion
        #region Batch processing variables
        /// <summary>
        /// Indikuje zda batch processing loop běží
        /// </summary>
        private bool isBatchRunning = false;

        #endregion
    }


    public class UiDataSourceRow
    {
        #region Properties

        /// <summary>
        /// Unikátní identifikátor řádku
        /// </summary>
        public string Id { get => id; }

        /// <summary>
        /// Data reprezentovaná v datatable - object typu každé datové třídy
        /// Může být null v případě, že se jedná o group header řádek
        /// </summary>
        public object? Data { get => data; }

        /// <summary>
        /// Je tento řádek group header?
        /// </summary>
        public bool IsGroup => GroupColumn != null;

        /// <summary>
        /// Úroveň group header (0 = první group, 1 = druhá group, ...)
        /// </summary>
        public int GroupLevel { get => groupLevel; }

        /// <summary>
        /// Group column (pokud je IsGroup = true)
        /// </summary>
        public UiColumn? GroupColumn { get => groupColumn; }

        /// <summary>
        /// Child řádky (pokud je IsGroup = true)
        /// </summary>
        public List<UiDataSourceRow>? Children { get => children; }

        #endregion

        private readonly string id;
        private readonly object? data;
        private readonly int groupLevel;
        private readonly UiColumn? groupColumn;
        private readonly List<UiDataSourceRow>? children;

        public UiDataSourceRow(string id, object? data, UiColumn? groupColumn = null, int groupLevel = 0)
        {
            this.id = id;
            this.data = data;
            this.groupColumn = groupColumn;
            this.groupLevel = groupLevel;

            // Only group rows get a child list. Leaves keep Children null, which the recursive
            // walkers rely on to stop.
            if (groupColumn != null)
                this.children = new List<UiDataSourceRow>();
        }
    }
}
