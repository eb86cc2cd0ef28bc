using System;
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

        // Finds the one login row it holds.
        class OneLogin : bbDBAdministrationTests.Recorder
        {
            public object Row;
            public override T SelectFirst<T>(bbDBSelectParams prms) => (T)Row;
        }

        // Find 5: the same password gives each login its own salted hash, which fits PASSWORD_HASH
        // (32 characters) and which Login still verifies.
        [Fact]
        public void SetPasswordHash_SaltsEachLogin_AndLoginVerifiesIt()
        {
            var a = new bbSYS_LOGIN_BASE { EMAIL = "a@b.cz" };
            var b = new bbSYS_LOGIN_BASE();
            a.SetPasswordHash("heslo");
            b.SetPasswordHash("heslo");
            Assert.NotEqual(a.PASSWORD_HASH, b.PASSWORD_HASH);
            Assert.Equal(32, a.PASSWORD_HASH.Length);

            var cmd = new OneLogin { Row = a };
            Assert.Same(a, bbSYS_LOGIN_BASE.Login<bbSYS_LOGIN_BASE>(cmd, "a@b.cz", "heslo"));
            Assert.ThrowsAny<Exception>(() => bbSYS_LOGIN_BASE.Login<bbSYS_LOGIN_BASE>(cmd, "a@b.cz", "jine"));
        }

        // Find 28: the power function is scripted as POWER of the field and the exponent, not as
        // UPPER of the field; the exponent value goes in as a parameter.
        [Fact]
        public void PowerFunction_ScriptsPowerOfFieldAndExponent()
        {
            var bld = new System.Text.StringBuilder();
            var plist = new bbDBSQLParamList();
            new bbDBSQLFnPower(new bbDBSQLField("T", "X"), new bbDBSQLValue(2)).ToScript(bld, plist, bbDBSQLDialect.MSSQL);
            Assert.StartsWith("POWER(", bld.ToString());
            Assert.Single(plist);
        }
    }
}
