/*
 * Groups a flat list of rows into a tree rooted in Nodes, then flattens that tree back into the
 * list of nodes a grid shows. PrepareRows must run first and places each row into a group node.
 * GetRowList then filters and sorts the tree and flattens it depth first, listing each group node
 * before its open contents.
 */
namespace lornerex.Libs.FastII
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// List of FastTreeGridRow objects which implements sorting and filtering functions
    /// </summary>
    public class FastTreeGridRows : List<FastTreeGridRow>
    {
        public FastTreeGridNode Nodes; // root node with all rows sorted hierarchically

        /// <summary>
        /// Only the leading group columns are compared, and the first non-group column ends the
        /// check with true. An empty header also gives true, and a null row gives false.
        /// </summary>
        public bool SameGroups(FastTreeGridRowHeaderColumn[] SortGroupHeader, FastTreeGridRow row1, FastTreeGridRow row2)
        {
            if (row1 == null | row2 == null)
                return false;

            for (int a = 0; a < SortGroupHeader.Length; a++)
            {
                if (SortGroupHeader[a].Group == false)
                    return true;

                if (CompareObjects(row1.Values[a], row2.Values[a]) != 0)
                    return false;
            }

            return true;
        }

        public void PrepareRow(FastTreeGridRowHeaderColumn[] SortGroupHeader, FastTreeGridRow row, ref FastTreeGridRow lastRow, ref FastTreeGridNode lastNodeRow)
        {
            // Only consecutive rows reuse a node without a lookup. lastRow changes only when a new
            // node is looked up, so later rows are compared to the first row of the current node.
            if (lastNodeRow != null && SameGroups(SortGroupHeader, row, lastRow))
            {
                lastNodeRow.Rows.Add(row);
            }
            else
            {
                lastNodeRow = Nodes.GetRowNode(SortGroupHeader, row);
                lastNodeRow.Rows.Add(row);
                lastRow = row;
            }
        }

        public void GetNodeRows(FastTreeGridRowHeaderColumn[] FilterSortGroupHeader, FastTreeGridNode node, List<FastTreeGridNode> rows)
        {
            foreach (var subnode in node.Nodes)
            {
                if (subnode.FilteredCount > 0)
                {
                    rows.Add(subnode);
                    if (subnode.Opened)
                        GetNodeRows(FilterSortGroupHeader, subnode, rows);
                }
            }

            // Direct rows come after all subgroups, and each is wrapped in a new non-group node on
            // every call.
            foreach (var row in node.Rows)
            {
                if (row.PassedFilter)
                {
                    FastTreeGridNode rowNode = new FastTreeGridNode();
                    rowNode.Group = false;
                    rowNode.Row = row;
                    rows.Add(rowNode);
                }
            }
        }

        public List<FastTreeGridNode> GetRowList(FastTreeGridRowHeaderColumn[] FilterSortGroupHeader)
        {
            List<FastTreeGridNode> rows = new List<FastTreeGridNode>();

            // Until PrepareRows has built a tree, the list stays empty.
            if (Nodes == null)
                return rows;

            // Flattening reads FilteredCount and PassedFilter, so filtering has to come first.
            Nodes.ApplyFilter(FilterSortGroupHeader);

            Nodes.ApplySort(FilterSortGroupHeader, new FastTreeGridRowComparer(FilterSortGroupHeader));

            GetNodeRows(FilterSortGroupHeader, Nodes, rows);

            return rows;
        }

        public void PrepareRows(FastTreeGridRowHeaderColumn[] GroupHeader)
        {
            Nodes = new FastTreeGridNode();

            FastTreeGridNode lastNodeRow = null;
            FastTreeGridRow lastRow = null;
            foreach (FastTreeGridRow row in this)
                PrepareRow(GroupHeader, row, ref lastRow, ref lastNodeRow);
        }

        /// <summary>
        /// Nulls sort first. Values of the same IComparable type use their own CompareTo; anything
        /// else compares ToString text, so an int 5 and a long 5 both give "5" and count as equal.
        /// </summary>
        public int CompareObjects(object a, object b)
        {
            if (a == null && b == null)
                return 0;

            if (a == null)
                return -1;

            if (b == null)
                return 1;

            if (a.GetType() == b.GetType() && a is IComparable && b is IComparable)
                return (a as IComparable).CompareTo(b);

            string sa = a.ToString();
            string sb = b.ToString();

            return sa.CompareTo(sb);
        }
    }
}
