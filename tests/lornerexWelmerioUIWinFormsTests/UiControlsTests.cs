/*
 * Tests the WinForms table view, tree view, number box and bool control, and the table and tree
 * test forms. Each control is built without being shown, or its test form is shown, and then
 * painted into a bitmap. The tests then check what the control asked for or rendered, through its
 * GetCellValue, DrawCell and RenderNode events. The helpers attach a handler for one paint only
 * and detach it afterwards, so each call returns only what that paint produced. The table tests
 * share the four rows from People().
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using lornerex.Welmerio.UI.WinForms;
using lornerex.Welmerio.UI.WinForms.Tests;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioUIWinFormsTests
{
    public class UiControlsTests
    {
        /// <summary>
        /// Row type for the table tests; the bool control test also reads its int Id as a 0/1 flag.
        /// </summary>
        public class Person
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Walks the control tree depth-first and yields a match before its own descendants; the
        /// control passed in is never yielded itself, only what lies below it.
        /// </summary>
        static IEnumerable<T> All<T>(Control c) where T : Control
        {
            foreach (Control x in c.Controls)
            {
                if (x is T t) yield return t;
                foreach (var y in All<T>(x)) yield return y;
            }
        }

        /// <summary>
        /// DrawToBitmap runs the control's own painting, so its paint-time events fire; the bitmap
        /// is thrown away, and a zero width or height makes the Bitmap constructor throw.
        /// </summary>
        static void Paint(Control c)
        {
            using (var bmp = new Bitmap(c.Width, c.Height))
                c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
        }

        // Cells the table asks values for while painting.
        static List<GetCellValueEventArgs> PaintCells(UiTableView table)
        {
            var cells = new List<GetCellValueEventArgs>();
            // The handler is kept in a variable so that the same delegate can be removed after the
            // paint.
            EventHandler<GetCellValueEventArgs> h = (s, e) => cells.Add(e);
            table.GetCellValue += h;
            Paint(table);
            // Detaching here stops a later paint from adding more cells to this list.
            table.GetCellValue -= h;
            return cells;
        }

        static UiTableView Table(UiDataSource ds)
        {
            // The fixed size gives the paint an area, and cells are reported only for what the
            // paint draws.
            var table = new UiTableView { Size = new Size(600, 400) };
            table.DataSource = ds;
            return table;
        }

        /// <summary>
        /// The ids are out of order (3, 1, 2, 4) so that sorting shows in the output; "Bob" appears
        /// twice and "Alice" is a prefix of "Alice Cooper", so grouping and the like-filter meet
        /// duplicates and partial matches.
        /// </summary>
        static List<object> People() => new List<object>
        {
            new Person { Id = 3, Name = "Bob" }, new Person { Id = 1, Name = "Alice" },
            new Person { Id = 2, Name = "Bob" }, new Person { Id = 4, Name = "Alice Cooper" },
        };

        // The table test form fills its table when "Load Data" is clicked.
        [Fact]
        public void TableTestForm_LoadDataFillsRows()
        {
            using (var form = new frmTest01_UiTableView())
            {
                // Show creates the form's handles and raises its load, which the button and table
                // need before the click.
                form.Show();
                All<Button>(form).Single(b => b.Text == "Load Data").PerformClick();
                var table = All<UiTableView>(form).Single();
                Assert.Equal(50, table.DataSource.VisibleRows.Count);
                var first = PaintCells(table).First(c => c.ColumnIndex == 0);
                // The first Id-column cell asked for during the paint is 1001.
                Assert.Equal(1001, first.OriginalValue);
            }
        }

        // The tree test form shows the first pattern's tree on opening.
        [Fact]
        public void TreeTestForm_OpensWithFirstPattern()
        {
            using (var form = new frmTest02_UiTreeView())
            {
                form.Show();
                var tree = All<UiTreeView>(form).Single();
                // On opening, the root holds one top node with three children.
                var top = Assert.Single(tree.Root.Children);
                Assert.Equal(3, top.Children.Count);
            }
        }

        [Fact]
        public void Table_CellValue_HandlerReplacesShownValue_OriginalStays()
        {
            var ds = new UiDataSource();
            ds.Header.AddColumn((Person p) => p.Id).WithCaption("ID");
            ds.Header.AddColumn((Person p) => p.Name).WithCaption("Name");
            ds.Load(People());
            var table = Table(ds);
            var drawn = new List<object>();
            // Only the Name column is rewritten, and only e.Value changes, so OriginalValue still
            // carries the source value.
            table.GetCellValue += (s, e) => { if (e.ColumnIndex == 1) e.Value = "<" + e.Value + ">"; };
            table.DrawCell += (s, e) => { if (e.ColumnIndex == 1) drawn.Add(e.Value); };

            // A single paint raises GetCellValue and DrawCell; DrawCell receives the value the
            // handler rewrote.
            var cells = PaintCells(table);

            // Default sort: ascending by the first column.
            Assert.Equal(new object[] { 1, 2, 3, 4 }, cells.Where(c => c.ColumnIndex == 0).Select(c => c.OriginalValue));
            var name = cells.First(c => c.ColumnIndex == 1);
            Assert.Equal("Alice", name.OriginalValue);
            Assert.Same(ds.Header.FindById("Name"), name.Column);
            // The names follow the default Id sort: 1 Alice, 2 Bob, 3 Bob, 4 Alice Cooper, each
            // wrapped by the handler.
            Assert.Equal(new object[] { "<Alice>", "<Bob>", "<Bob>", "<Alice Cooper>" }, drawn);
        }

        [Fact]
        public void Table_FilterAndDescendingSort_DecideCellsShown()
        {
            var ds = new UiDataSource();
            ds.Header.AddColumn((Person p) => p.Id).WithIdentity(true);
            // The lower-case "alice" still matches "Alice" and "Alice Cooper", so rows 1 and 4
            // pass the filter and rows 2 and 3 drop out.
            ds.Header.AddColumn((Person p) => p.Name).WithFilter(new UiFilterLike("alice"));
            ds.Load(People());
            ds.Header.ToggleSort("Id");   // already first sort column: flips to descending
            var table = Table(ds);
            // RefreshData runs after the sort toggle and after the data source is attached, so the
            // paint shows the filtered, descending order.
            table.RefreshData();

            var ids = PaintCells(table).Where(c => c.ColumnIndex == 0).Select(c => c.OriginalValue).ToList();
            // The filter keeps ids 1 and 4, and the descending sort puts 4 first.
            Assert.Equal(new object[] { 4, 1 }, ids);
        }

        [Fact]
        public void Table_GroupRows_ShowNoCellsUntilExpanded()
        {
            var ds = new UiDataSource();
            ds.Header.AddColumn((Person p) => p.Id).WithIdentity(true);
            // Grouping on Name turns the four rows into three group rows, because both Bobs share
            // one group.
            ds.Header.AddColumn((Person p) => p.Name).WithGroup(true);
            ds.Load(People());
            var table = Table(ds);

            Assert.Equal(3, ds.VisibleRows.Count);           // Alice, Alice Cooper, Bob
            // Collapsed group rows ask for no cell values, so the paint reports nothing.
            Assert.Empty(PaintCells(table));
            var bob = ds.VisibleRows.Single(r => r.IsGroup && (string)r.GroupColumn.GetValue(r.Data) == "Bob");
            // Expanding the Bob group shows its rows 2 and 3 in ascending Id order.
            ds.Expand(bob.Id);

            var cells = PaintCells(table);
            Assert.Equal(new object[] { 2, 3 }, cells.Where(c => c.Column.Id == "Id").Select(c => c.OriginalValue));
        }

        // Typing into the number box: each character goes through the text box as a WM_CHAR.
        static void Type(TextBox box, string text)
        {
            // WndProc is protected, so reflection calls it directly and the queue is bypassed;
            // box.Handle creates the handle if needed, and the character itself travels as wParam.
            var wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char ch in text)
                wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0102 /* WM_CHAR */, (IntPtr)ch, IntPtr.Zero) });
        }

        // A dot typed as the decimal point where the culture groups thousands with dots is still
        // the decimal point, not a thousands mark.
        [Fact]
        public void NumberControl_TypedDecimalPoint_ReadsAsDecimal()
        {
            // The culture is saved and restored in finally, so other tests on this thread keep
            // their culture.
            var old = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 1.5 as "1,5" and uses the dot to group thousands, so a plain parse of
            // "1.5" under it would give 15, not 1.5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var number = new UiControlNumber())
                {
                    Type(All<TextBox>(number).Single(), "1.5");
                    Assert.Equal(1.5m, number.Value);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void BoolControl_ShowsANumberZeroAsOff()
        {
            // A flag kept as a number (0/1), as database columns often hold it.
            var flag = new UiControlBool { DataColumn = UiColumn.Create((Person p) => p.Id) };
            // LoadValue reads Id through DataColumn: 0 shows as off and 1 as on.
            flag.LoadValue(new Person { Id = 0 });
            Assert.False(flag.Value);
            flag.LoadValue(new Person { Id = 1 });
            Assert.True(flag.Value);
        }

        static List<string> Rendered(UiTreeView tree)
        {
            var ids = new List<string>();
            // Node identities are recorded in the order the paint renders them.
            EventHandler<RenderNodeEventArgs> h = (s, e) => ids.Add(e.Node.Identity);
            tree.RenderNode += h;
            Paint(tree);
            tree.RenderNode -= h;
            return ids;
        }

        static UiTreeView Tree()
        {
            var tree = new UiTreeView { Size = new Size(300, 400) };
            // The nodes are added between BeginUpdate and EndUpdate; the tree becomes a (a1 (a1x),
            // a2) and b.
            tree.BeginUpdate();
            var a = tree.Root.AddNode("a", "A");
            a.AddNode("a1", "A1").AddNode("a1x", "A1X");
            a.AddNode("a2", "A2");
            tree.Root.AddNode("b", "B");
            tree.EndUpdate();
            return tree;
        }

        [Fact]
        public void Tree_Expansion_ShowsChildrenOfExpandedNodesOnly()
        {
            var tree = Tree();
            // The nodes start collapsed, so only the top level is rendered.
            Assert.Equal(new[] { "a", "b" }, Rendered(tree));

            // ExpandNode returns true here because "a" exists and has children.
            Assert.True(tree.ExpandNode("a"));
            Assert.Equal(new[] { "a", "a1", "a2", "b" }, Rendered(tree));

            // Leaves and unknown nodes cannot expand.
            Assert.False(tree.ExpandNode("a2"));
            Assert.False(tree.ExpandNode("nope"));

            // a1 lies under the already expanded a, so its child a1x appears between a1 and a2.
            Assert.True(tree.ExpandNode("a1"));
            Assert.Equal(new[] { "a", "a1", "a1x", "a2", "b" }, Rendered(tree));

            // Collapsing a parent hides the whole branch, the child keeps its own state.
            Assert.True(tree.CollapseNode("a"));
            Assert.Equal(new[] { "a", "b" }, Rendered(tree));
            // Collapsing a leaves a1's own expanded flag set, so expanding a again brings back a1x
            // as well.
            Assert.True(tree.FindNode("a1").IsExpanded);
            // The toggle expands a because a is collapsed at this point.
            Assert.True(tree.ToggleNodeExpansion("a"));
            Assert.Equal(new[] { "a", "a1", "a1x", "a2", "b" }, Rendered(tree));
        }
    }
}
