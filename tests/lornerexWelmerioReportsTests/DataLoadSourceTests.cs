using System.Reflection;
using System.Text;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // r941DataLoad: a merged interval's code holds its sources separated by _spaceline; each source
    // code becomes its label in the source column, unknown codes are printed as they are.
    public class DataLoadSourceTests
    {
        [Fact]
        public void r941_PrepareSTR_SplitsTheCodeAndLabelsEachSource()
        {
            var report = new r941DataLoad();
            report.PrepareSTR(REPLNG.DBregular + (string)REPLNG._spaceline + "N" + (string)REPLNG._spaceline + "Q7");

            var str = (StringBuilder)typeof(r941DataLoad).GetField("strSTR", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
            string sp = REPLNG.Space;
            Assert.Equal((string)REPLNG.r941_kolecko + sp + (string)REPLNG.r941_zadnadata + sp + "Q7", str.ToString());
        }
    }
}
