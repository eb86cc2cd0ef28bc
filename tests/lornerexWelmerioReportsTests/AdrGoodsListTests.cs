using System.Collections.Generic;
using System.Reflection;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // The dangerous-goods list the ADR reports (r1037, r1057, r1068, r1070) keep as text in the
    // driver's parameters: bbReports writes it, reads it back and finds an item by its UN number.
    // bbReports is internal, so it is called by reflection.
    public class AdrGoodsListTests
    {
        static object Call(string name, params object[] args)
            => typeof(ADRItem).Assembly.GetType("lornerex.Welmerio.Reports.bbReports")
                .GetMethod(name, BindingFlags.Public | BindingFlags.Static).Invoke(null, args);

        [Fact]
        public void GoodsList_IsReadBackAsWritten_AndTheLookupByUnGivesACopy()
        {
            var items = new List<ADRItem> { new ADRItem(1203, "x", 500, "l"), new ADRItem(1965, "p", 3, "ks") };

            string text = (string)Call("GetADRStringItems", items);
            Assert.Equal("1203,x,500,l;1965,p,3,ks", text);

            var read = (List<ADRItem>)Call("GetADRItems", text);
            Assert.Equal(new[] { 1203, 1965 }, read.ConvertAll(i => i.UN));
            Assert.Equal("ks", read[1].unit);

            var found = (ADRItem)Call("GetADRItem", read, "1965");
            Assert.Equal(3, found.amount);
            Assert.NotSame(read[1], found);
            Assert.Null(Call("GetADRItem", read, "9999"));
        }
    }
}
