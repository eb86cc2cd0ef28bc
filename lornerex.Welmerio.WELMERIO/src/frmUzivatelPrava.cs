/*
 * Lists one user's rights and lets an administrator add or remove them. The constructor stores the
 * connection info and user ID, builds the controls, then loads the list. Each add or remove writes
 * through a new commander and then calls NactiPrava, so the list is rebuilt from the database
 * after every change.
 */
using System;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.WELMERIO.FastII;

namespace lornerex.Welmerio.WELMERIO
{
    /// <summary>
    /// Prava jednoho uzivatele: seznam jeho prav, pridani (vyber v frmFastIIPrava) a odebrani.
    /// Zmeny se ukladaji hned; menit je smi jen uzivatel s pravem administrace.
    /// </summary>
    public class frmUzivatelPrava : Form
    {
        public static bbL strPrava = new bbL("Práva uživatele", "*");
        public static bbL strPridat = new bbL("Přidat", "*");
        public static bbL strOdebrat = new bbL("Odebrat", "*");
        public static bbL strZavrit = new bbL("Zavřít", "*");
        public static bbL strKod = new bbL("Kód", "*");
        public static bbL strNazev = new bbL("Právo", "*");

        private readonly bbDBAppInfo info;
        private readonly long ID_UZIVATEL;

        private ToolStrip tools;
        private ToolStripButton butPridat;
        private ToolStripButton butOdebrat;
        private ToolStripButton butZavrit;
        private ListView lvPrava;

        public frmUzivatelPrava(bbDBAppInfo info, long ID_UZIVATEL)
        {
            this.info = info;
            this.ID_UZIVATEL = ID_UZIVATEL;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            // Only the add and remove buttons depend on the admin check. The list still loads and
            // Close stays enabled for any user.
            bool admin = bbPRAVA.PravoNaAdministraci(info);
            butPridat.Enabled = admin;
            butOdebrat.Enabled = admin;
            NactiPrava();
        }

        private void NactiPrava()
        {
            // Clearing first keeps rows from doubling when this runs again after an add or remove.
            lvPrava.Items.Clear();
            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                foreach (bbPRAVA p in bbUZIVATEL_PRAVA.Load(cmd, ID_UZIVATEL))
                {
                    ListViewItem it = new ListViewItem(new string[] { p.KOD, p.KOD_STR });
                    // The bbPRAVA in Tag is what removal casts back to get the right's ID, so
                    // every row must be built here.
                    it.Tag = p;
                    lvPrava.Items.Add(it);
                }
            }
        }

        private void butPridat_Click(object sender, EventArgs e)
        {
            using (frmFastIIPrava frm = new frmFastIIPrava(info))
            {
                // Cancelling the picker writes nothing and skips the reload.
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;

                using (bbDBCommander cmd = info.Database.CreateCommander())
                {
                    foreach (bbPRAVA p in frm.SelectedObjects)
                        bbUZIVATEL_PRAVA.PridejPravo(cmd, ID_UZIVATEL, p.ID_PRAVA);
                }
            }
            NactiPrava();
        }

        private void butOdebrat_Click(object sender, EventArgs e)
        {
            // With no row selected there is nothing to remove, so no commander is opened and the
            // list is not reloaded.
            if (lvPrava.SelectedItems.Count == 0)
                return;

            using (bbDBCommander cmd = info.Database.CreateCommander())
            {
                foreach (ListViewItem it in lvPrava.SelectedItems)
                    bbUZIVATEL_PRAVA.OdeberPravo(cmd, ID_UZIVATEL, ((bbPRAVA)it.Tag).ID_PRAVA);
            }
            NactiPrava();
        }

        private void butZavrit_Click(object sender, EventArgs e)
        {
            // Returns OK even when nothing changed, since the add and remove handlers have already
            // stored their changes.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            tools = new ToolStrip();
            butPridat = new ToolStripButton();
            butOdebrat = new ToolStripButton();
            butZavrit = new ToolStripButton();
            lvPrava = new ListView();
            tools.SuspendLayout();
            SuspendLayout();
            tools.Items.AddRange(new ToolStripItem[] { butPridat, butOdebrat, butZavrit });
            tools.Name = "tools";
            butPridat.Name = "butPridat";
            butPridat.Text = strPridat;
            butPridat.Click += butPridat_Click;
            butOdebrat.Name = "butOdebrat";
            butOdebrat.Text = strOdebrat;
            butOdebrat.Click += butOdebrat_Click;
            butZavrit.Name = "butZavrit";
            butZavrit.Text = strZavrit;
            butZavrit.Click += butZavrit_Click;
            lvPrava.Dock = DockStyle.Fill;
            lvPrava.FullRowSelect = true;
            lvPrava.HideSelection = false;
            lvPrava.Name = "lvPrava";
            lvPrava.View = View.Details;
            lvPrava.Columns.Add(strKod, 120);
            lvPrava.Columns.Add(strNazev, 320);
            ClientSize = new System.Drawing.Size(480, 360);
            Controls.Add(lvPrava);
            Controls.Add(tools);
            Name = "frmUzivatelPrava";
            StartPosition = FormStartPosition.CenterParent;
            Text = strPrava;
            tools.ResumeLayout(false);
            tools.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
