using System;
using System.Drawing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Login: connects to the SQL Server database the settings name (creating it when missing),
    /// lets bbDBAppInfo create or upgrade its structure and log the user in. Login returns the
    /// logged-in info, or null when the user cancels.
    /// </summary>
    public class TG_LOGIN : Form
    {
        /// <summary>Language of the user interface (a language code such as "cs").</summary>
        public static bbAppSetting<string> SET_Language = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, "cs");
        public static bbAppSetting<string> SET_Server = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, "localhost");
        public static bbAppSetting<string> SET_Database = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, "WELMERIO");
        public static bbAppSetting<bool> SET_IntegratedSecurity = new bbAppSetting<bool>(bbAppSettingsValueContext.APPLICATION, false);
        public static bbAppSetting<string> SET_ServerUser = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, "sa");
        public static bbAppSetting<string> SET_User = new bbAppSetting<string>(bbAppSettingsValueContext.APPLICATION, string.Empty);

        private readonly milaBexMode mode;
        private readonly TextBox server = new TextBox();
        private readonly TextBox database = new TextBox();
        private readonly CheckBox integrated = new CheckBox { AutoSize = true };
        private readonly TextBox serverUser = new TextBox();
        private readonly TextBox serverPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox user = new TextBox();
        private readonly TextBox password = new TextBox { UseSystemPasswordChar = true };

        public bbDBAppInfo Info { get; private set; }

        public TG_LOGIN(milaBexMode mode, Image logo)
        {
            this.mode = mode;
            Text = "WELMERIO.NET";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var grid = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(10) };
            if (logo != null)
            {
                grid.Controls.Add(new PictureBox { Image = logo, SizeMode = PictureBoxSizeMode.Zoom, Height = 60, Dock = DockStyle.Fill });
                grid.SetColumnSpan(grid.Controls[0], 2);
            }
            Radek(grid, "Server", server);
            Radek(grid, "Database", database);
            Radek(grid, "Windows", integrated);
            Radek(grid, "SQL login", serverUser);
            Radek(grid, "SQL password", serverPassword);
            Radek(grid, "User", user);
            Radek(grid, "Password", password);

            var ok = new Button { Text = "OK", AutoSize = true };
            var cancel = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Prihlasit();
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            grid.Controls.Add(buttons);
            grid.SetColumnSpan(buttons, 2);
            Controls.Add(grid);
            AcceptButton = ok;
            CancelButton = cancel;

            server.Text = SET_Server.Value;
            database.Text = SET_Database.Value;
            integrated.Checked = SET_IntegratedSecurity.Value;
            serverUser.Text = SET_ServerUser.Value;
            user.Text = SET_User.Value;
        }

        private static void Radek(TableLayoutPanel grid, string label, Control control)
        {
            grid.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            control.Width = 220;
            grid.Controls.Add(control);
        }

        /// <summary>
        /// Opens the database and logs in; on success the settings are kept and the dialog closes,
        /// otherwise the error is shown and the dialog stays open.
        /// </summary>
        private void Prihlasit()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                bbDB db = bbDB.DatabaseOpenMSSQL(new _VERSION(), server.Text, integrated.Checked, serverUser.Text, serverPassword.Text, database.Text, true);
                Info = Prihlasit(db, mode, user.Text, password.Text);

                SET_Server.Value_USER = server.Text;
                SET_Database.Value_USER = database.Text;
                SET_IntegratedSecurity.Value_USER = integrated.Checked;
                SET_ServerUser.Value_USER = serverUser.Text;
                SET_User.Value_USER = user.Text;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                TG_MESSAGE.Show(Text, ex.Message, "OK", this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Logs the user in on the opened database, with the operating-system login when setup
        /// asks for it (bbUZIVATEL.SET_OSAuth); after a successful login the language in use is
        /// kept as the user's, which Program.Main sets at the next start.
        /// </summary>
        private static bbDBAppInfo Prihlasit(bbDB db, milaBexMode mode, string user, string password)
        {
            db.AppUser = user;
            db.AppPassword = password;
            db.UseOSAuthentication = bbUZIVATEL.SET_OSAuth.Value;
            bbDBAppInfo info = bbDBAppInfo.CreateDBInfoAndCheckDB(db, mode, bbApp.Version.Current.Version.ToString(), true, false).GetAwaiter().GetResult().Info;
            SET_Language.Value_USER = bbApp.Lng.LOC_CODE_CURRENT;
            return info;
        }

        /// <summary>Shows the login; returns the logged-in info, or null when cancelled.</summary>
        public static bbDBAppInfo Login(milaBexMode mode, Image logo)
        {
            using (var frm = new TG_LOGIN(mode, logo))
            {
                return frm.ShowDialog() == DialogResult.OK ? frm.Info : null;
            }
        }
    }
}
