using System;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // The per-user report values every report reads through REPParams: an unset name gives the
    // fallback the reports test for (empty text, false, 0); a value that cannot be stored (no
    // settings store opened, as before login) leaves the fallback and does not throw.
    public class ReportParamTests
    {
        [Fact]
        public void UnsetOrUnstoredParams_GiveTheFallbacks()
        {
            string name = "P007_" + Guid.NewGuid().ToString("N");
            Assert.Equal(string.Empty, REPParams.GetParam(name));
            Assert.False(REPParams.GetBool(name));
            Assert.Equal(0d, REPParams.GetDouble(name));

            REPParams.SetParam(name, "text");
            REPParams.SetBool(name, true);
            Assert.Equal(string.Empty, REPParams.GetParam(name));
            Assert.False(REPParams.GetBool(name));
        }
    }
}
