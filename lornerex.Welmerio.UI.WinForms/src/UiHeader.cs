/*
 * Keeps an ordered list of grid columns and derives three orderings from it: display order,
 * grouping order and sort priority. Adding a column stamps its insertion index as both RawOrder
 * and initial SortOrder. Sort, ToggleSort and ToggleGroup change a column's flags or rank and then
 * call Normalize, which renumbers GroupOrder and SortOrder so grouped, fixed-sort and ordinary
 * columns fall into separate runs. The header getters normalize again before reading, and rows are
 * filtered and keyed through the columns' own filter and value accessors.
 */
using System.Linq.Expressions;

namespace lornerex.Welmerio.UI.WinForms;

public class UiHeader
{
    private List<UiColumn> columns = [];

    public UiColumn AddColumn<T>(Expression<Func<T, object?>> propertyExpression)
    {
        var column = UiColumn.Create<T>(propertyExpression);
        // Reading Count before Add numbers the columns 0, 1, 2 and so on, so insertion order is
        // also the first sort priority.
        column.SortOrder = columns.Count;
        column.RawOrder = columns.Count;
        columns.Add(column);
        return column;
    }

    public UiColumn AddColumn(string propertyName, Type targetType)
    {
        var column = UiColumn.Create(propertyName, targetType);
        column.SortOrder = columns.Count;
        column.RawOrder = columns.Count;
        columns.Add(column);
        return column;
    }

    public UiColumn AddColumn(string propertyName)
    {
        var column = UiColumn.Create(propertyName);
        column.SortOrder = columns.Count;
        column.RawOrder = columns.Count;
        columns.Add(column);
        return column;
    }

    public UiColumn? FindById(string columnId)
        => columns.FirstOrDefault(e => e.Id == columnId);

    public List<UiColumn> FindIdentities()
        => columns.Where(e => e.IsIdentity).OrderBy(e => e.PropertyName).ToList();

    /// <summary>
    /// Because a column that has just been ungrouped still carries SortOrder -1, it orders ahead of
    /// every ordinary column here and becomes SortOrder 0.
    /// </summary>
    private void Normalize()
    {
        // 2) 그룹 컬럼 정렬
        var groups = columns.Where(e => e.IsGroup).OrderBy(e => e.GroupOrder).ThenBy(e => e.RawOrder).ToList();
        // 3) 고정 정렬 컬럼 정렬
        var fixels = columns.Where(e => !e.IsGroup && e.IsFixedSort).OrderBy(e => e.RawOrder).ToList();
        // 4) 현행 정렬 컬럼 정렬
        var sorts = columns.Where(e => !e.IsGroup && !e.IsFixedSort).OrderBy(e => e.SortOrder).ThenBy(e => e.RawOrder).ToList();
        // 정렬 배치
        var datas = groups.Concat(fixels).Concat(sorts).ToList();

        // 1) 그룹정렬 번호 갱신
        for (int i = 0; i < datas.Count; i++)
            datas[i].GroupOrder = i;
        // 5) 수정된 그룹 번호로 고정 정렬, 현행 정렬 갱신
        for (int i = 0; i < groups.Count; i++)
            groups[i].SortOrder = -1;
        for (int i = 0; i < fixels.Count; i++)
            fixels[i].SortOrder = -2;
        for (int i = 0; i < sorts.Count; i++)
            sorts[i].SortOrder = i;
    }

    public void ToggleSort(string columnId)
    {
        var column = FindById(columnId);
        if (column is null)
            return;

        // 그룹 컬럼은 별도 규칙적용
        if (column.IsGroup)
        {
            // A group column only flips direction; its rank stays as it is and Normalize is
            // skipped.
            if (column.SortDirection == UiSortDirection.Descending)
                column.SortDirection = UiSortDirection.Ascending;
            else
                column.SortDirection = UiSortDirection.Descending;
            return;
        }

        // 이미 기존 현행정렬 1순위 컬럼인 경우, 순환
        if (column.SortOrder == 0)
        {
            if (column.SortDirection == UiSortDirection.Descending)
                column.SortDirection = UiSortDirection.Ascending;
            else
                column.SortDirection = UiSortDirection.Descending;
        }
        else
        {
            // Raising every rank and then setting this one to 0 moves it to the front, e.g. A0,
            // B1, C2 with C toggled gives A1, B2, C0, which Normalize renumbers as C0, A1, B2; a
            // fixed-sort column is set back to -2.
            foreach (var col in columns)
                col.SortOrder++;
            column.SortOrder = 0;
        }

        Normalize();
    }

    public void Sort(string columnId, UiSortDirection direction = UiSortDirection.Descending)
    {
        var column = FindById(columnId);
        if (column is null)
            return;

        // Unlike ToggleSort, this always promotes the column and applies the given direction, even
        // when it is already first.
        foreach (var col in columns)
            col.SortOrder++;

        column.SortOrder = 0;
        column.SortDirection = direction;

        Normalize();
    }

    public void ToggleGroup(string columnId)
    {
        var column = FindById(columnId);
        if (column is null)
            return;

        // A newly grouped column's old GroupOrder is at least the number of existing groups, so it
        // ends up last among them.
        column.IsGroup = !column.IsGroup;

        Normalize();
    }

    public List<UiColumn> GetDisplayHeader()
    {
        Normalize();
        // Groups come first by group rank, then the other columns in insertion order; sort
        // priority plays no part.
        return columns.OrderBy(e => e.IsGroup ? 0 : 1).ThenBy(e => e.IsGroup ? e.GroupOrder : e.RawOrder).ToList();
    }

    public List<UiColumn> GetSortHeader(bool groupsOnly)
    {
        Normalize();
        if (groupsOnly)
            return columns.Where(e => e.IsGroup).OrderBy(e => e.GroupOrder).ToList();
        else
            return columns.OrderBy(e => e.IsGroup ? 0 : 1).ThenBy(e => e.IsGroup ? e.GroupOrder : e.SortOrder).ToList();
    }

    public List<UiColumn> GetGroupHeader()
    {
        Normalize();
        return columns.Where(e => e.IsGroup).OrderBy(e => e.GroupOrder).ToList();
    }

    public bool FilterRow(object obj)
    {
        if (obj is null)
            return false;

        // A row passes only if every column that has a filter accepts it; with no filters, any
        // non-null row passes.
        foreach (var col in columns)
            if (col.Filter is not null)
                if (!col.FilterRow(obj))
                    return false;

        return true;
    }

    public string MakeIdentity(object obj, List<UiColumn>? identityColumns = null)
    {
        // A null object gets a new GUID on each call, so two null rows never share a key.
        if (obj is null)
            return Guid.NewGuid().ToString();

        if (identityColumns is null)
            identityColumns = FindIdentities();

        if (identityColumns.Count == 0)
            return obj.GetHashCode().ToString();

        List<string> texts = [];
        foreach (var col in identityColumns)
        {
            // E.g. the values 7 and null give "7|#NULL"; FindIdentities orders by PropertyName, so
            // the key layout does not depend on insertion order.
            texts.Add(col.GetValue(obj)?.ToString() ?? "#NULL");
        }

        return string.Join("|", texts);
    }
}
