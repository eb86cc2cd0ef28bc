using lornerex.Welmerio.Data;
using Xunit;

namespace WELMERIO.Tests.P004
{
    /// <summary>Job 18: the norms test (frmTESTY_NOREM) evaluates its test data before a norm is chosen.</summary>
    public class NormTestDataTests
    {
        [Fact]
        public void TestDataWithoutChosenNormLoads()
        {
            var d = new bbDataIVRidic();
            d.Load(null, new bbDataIVRidicTest());
            Assert.NotNull(d.Aetr);
        }
    }
}
