using System.Linq;
using lornerex.Libs.FastII;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    public class FastIITreeListTests
    {
        // Grouped lists (holidays by language, messages by category): a group column left at
        // its default Ascending orders its groups ascending, as the rows are.
        [Fact]
        public void Groups_of_an_ascending_group_column_sort_ascending()
        {
            var header = new[] { new FastTreeGridRowHeaderColumn(true, 0, true, null) };
            var root = new FastTreeGridNode();
            foreach (var v in new[] { "CZ", "AT", "SK" })
                root.FindOrCreateNode(v, 0, null);

            root.ApplySort(header, new FastTreeGridRowComparer(header));

            Assert.Equal(new object[] { "AT", "CZ", "SK" }, root.Nodes.Select(n => n.GroupValue).ToArray());
        }
    }
}
