using lornerex.DBII;
using lornerex.Welmerio.Objects;
using Xunit;

namespace WELMERIO.Tests.lornerexTests
{
    public class bbDBTests
    {
        // Find 8: opened without a password, the connection carries none, not a built-in
        // administrator password (the open fails here, as no server runs, and is not created).
        [Fact]
        public void DatabaseOpenMSSQL_WithoutPassword_UsesNoBuiltInPassword()
        {
            bbDB db = bbDB.DatabaseOpenMSSQL(new _VERSION(), "localhost");
            Assert.Equal("", db.Password);
        }
    }
}
