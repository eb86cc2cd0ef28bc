using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace WELMERIO.Tests.lornerexWelmerioTests
{
    // Login (TG_LOGIN), up to the database, which can't be had here.
    public class LoginTests
    {
        // As Program.Main calls it: OK opens the database, which fails; the error shows in a
        // message whose OK button lies inside its window; the login stays open until cancelled.
        [Fact]
        public void Failed_login_shows_the_error_with_its_OK_button()
        {
            Rectangle? button = null, window = null;
            var msgTimer = new Timer { Interval = 300 };
            msgTimer.Tick += (s, e) =>
            {
                var msg = Application.OpenForms.OfType<TG_MESSAGE>().FirstOrDefault();
                if (msg == null) return;
                msgTimer.Stop();
                var ok = (Button)msg.AcceptButton;
                window = msg.ClientRectangle;
                button = msg.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle));
                ok.PerformClick();
            };
            var loginTimer = new Timer { Interval = 300 };
            loginTimer.Tick += (s, e) =>
            {
                var login = Application.OpenForms.OfType<TG_LOGIN>().FirstOrDefault();
                if (login == null) return;
                loginTimer.Stop();
                msgTimer.Start();
                ((Button)login.AcceptButton).PerformClick();
                ((Button)login.CancelButton).PerformClick();
            };
            loginTimer.Start();
            Assert.Null(TG_LOGIN.Login(milaBexMode.WELMERIO_MAX, null));
            Assert.NotNull(button);
            Assert.True(window.Value.Contains(button.Value), button + " outside " + window);
        }

        // The login step hands setup's OS-login setting to the database before it goes there.
        [Fact]
        public void Login_step_hands_the_OS_login_setting_to_the_database()
        {
            bbDB db = bbDB.DatabaseOpenMSSQL(new _VERSION(), "localhost", false, "sa", "", "WELMERIO", false);
            var step = typeof(TG_LOGIN).GetMethod("Prihlasit", BindingFlags.NonPublic | BindingFlags.Static);
            bbUZIVATEL.SET_OSAuth.Value_DEFAULT = true;
            try
            {
                var ex = Assert.Throws<TargetInvocationException>(() => step.Invoke(null, new object[] { db, milaBexMode.WELMERIO_MAX, "", "" }));
                Assert.Contains("SqlClient", ex.InnerException.ToString());
                Assert.True(db.UseOSAuthentication);
            }
            finally
            {
                bbUZIVATEL.SET_OSAuth.Value_DEFAULT = false;
            }
        }
    }
}
