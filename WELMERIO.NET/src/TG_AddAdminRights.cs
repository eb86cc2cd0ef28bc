using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;

namespace WELMERIO.NET
{
    /// <summary>
    /// Grants the logged-in user the administration right once an administrator has signed in
    /// here with login and password (frmMainII's button, open to every user). The user's rights in
    /// info are reloaded, so frmMainII's UpdateStates sees the change.
    /// </summary>
    public class TG_AddAdminRights : Form
    {
        public static bbL strTitle = new bbL("Přidat administrátorská práva", "Dialog title");
        public static bbL strLogin = new bbL("Administrátor:", "Login label");
        public static bbL strHeslo = new bbL("Heslo:", "Password label");
        public static bbL strNeniAdministrator = new bbL("Zadaný uživatel nemá administrátorská práva.", "Message");

        private readonly bbDBAppInfo info;
        private readonly TextBox txtLogin = new TextBox { Left = 110, Top = 12, Width = 180 };
        private readonly TextBox txtHeslo = new TextBox { Left = 110, Top = 40, Width = 180, UseSystemPasswordChar = true };

        public TG_AddAdminRights(bbDBAppInfo info)
        {
            this.info = info;
            this.Text = strTitle;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ClientSize = new System.Drawing.Size(305, 105);
            Button butOK = new Button { Text = "OK", Left = 134, Top = 70, Width = 75 };
            Button butCancel = new Button { Text = "Storno", Left = 215, Top = 70, Width = 75, DialogResult = DialogResult.Cancel };
            butOK.Click += butOK_Click;
            this.Controls.AddRange(new Control[] {
                new Label { Text = strLogin, Left = 10, Top = 15, Width = 95 }, this.txtLogin,
                new Label { Text = strHeslo, Left = 10, Top = 43, Width = 95 }, this.txtHeslo, butOK, butCancel });
            this.AcceptButton = butOK;
            this.CancelButton = butCancel;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            try
            {
                using (bbDBCommander cmd = this.info.Database.CreateCommander())
                {
                    // Login throws with its own message for an unknown user or a wrong password.
                    bbUZIVATEL admin = bbUZIVATEL.Login(cmd, this.txtLogin.Text, this.txtHeslo.Text);
                    // The admin right is the one bbPRAVA names as such (its code is lornerex.Welmerio's own).
                    bbPRAVA pravo = Array.Find(bbPRAVA.Load(cmd), p => p.KOD_STR == (string)bbPRAVA_LNG.strAdministratorskaPrava);
                    // As bbPRAVA.PravoNaAdministraci: the right held by the user or by the user's group.
                    if (pravo == null || (!bbPRAVA_UZIVATELE.Load(cmd, admin.ID_UZIVATEL).Has(pravo.KOD)
                        && !bbPRAVA_SKUPINY.Load(cmd, admin.ID_SKUPINA).Has(pravo.KOD)))
                    {
                        MessageBox.Show(strNeniAdministrator, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    bbUZIVATEL_PRAVA.PridejPravo(cmd, this.info.Uzivatel.ID_UZIVATEL, pravo.ID_PRAVA);
                    this.info.PravaxUzivatele = bbPRAVA_UZIVATELE.Load(cmd, this.info.Uzivatel.ID_UZIVATEL);
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
