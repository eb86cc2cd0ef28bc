using System.Reflection;
using System.Runtime.Serialization;
using lornerex.Libs.FastII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.WELMERIO.FastII;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioWELMERIOTests
{
    // Password: Confirm is enabled only when the new password is typed twice alike and,
    // where asked, the current one matches the logged-in user's.
    public class PasswordTests
    {
        static T Field<T>(frmFastIIPassword f, string name) =>
            (T)typeof(frmFastIIPassword).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

        // As the user does: the text is typed, then the field is left, which commits the value.
        static void Type(ctrlFastIIText t, string text)
        {
            t.Value = text;
            typeof(ctrlFastIIText).GetMethod("Control_Leave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(t, new object[] { null, null });
        }

        static bool Confirm(bool askOld, string old, string pass1, string pass2)
        {
            var info = (bbDBAppInfo)FormatterServices.GetUninitializedObject(typeof(bbDBAppInfo));
            info.Uzivatel = new bbUZIVATEL { PASS = bbUZIVATEL.Hash("old") };
            using (var f = new frmFastIIPassword(info, info.Uzivatel, askOld))
            {
                Type(Field<ctrlFastIIText>(f, "txtOldPassword"), old);
                Type(Field<ctrlFastIIText>(f, "txtNewPassword"), pass1);
                Type(Field<ctrlFastIIText>(f, "txtNewPasswordAgain"), pass2);
                return Field<ctrlFastIIButton>(f, "btnConfirm").Enabled;
            }
        }

        [Fact]
        public void New_password_must_be_typed_twice_alike()
        {
            Assert.True(Confirm(false, "", "abc", "abc"));
            Assert.False(Confirm(false, "", "abc", "abd"));
        }

        [Fact]
        public void Current_password_must_match_when_asked()
        {
            Assert.True(Confirm(true, "old", "abc", "abc"));
            Assert.False(Confirm(true, "wrong", "abc", "abc"));
        }
    }
}
