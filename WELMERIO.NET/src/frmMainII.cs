/*
 * Code-behind for the main window: it shows a status line, switches among six content panels
 * through the left-hand tab buttons, and opens one modal dialog per workspace or administration
 * button, passing each the shared `info` context. Startup runs in a fixed order. The constructor
 * selects the Workspace tab. Load fills the status text, the event list and the rights-based
 * button states, and starts the report, import and DBR panels. The first Activated runs the limit
 * checks and the autorun, then opens any file given at construction. The first Shown starts the
 * assistant and the version check. A one-second timer re-checks the license and opens any file
 * name placed on the clipboard under the "TG_OPEN_FILE" format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Welmerio;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Forms;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.WELMERIO;
using lornerex.Welmerio.WELMERIO.Ctrls;
using lornerex.Welmerio.WELMERIO.FastII;
using lornerex.Welmerio.UI;
using lornerex.Welmerio.UI.WinForms.DBR;
using lornerex.Welmerio.UI.WinForms.Reports;

namespace WELMERIO.NET
{
    public partial class frmMainII : Form
    {
        #region Variables

        /// <summary>
        /// Application and database context handed to every dialog and panel opened from this form.
        /// </summary>
        private bbDBAppInfo info;
        /// <summary>
        /// Activated fires each time the window regains focus, so this flag keeps the limit checks
        /// and autorun to the first activation only.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Set on the first Shown so the assistant and version check start only once.
        /// </summary>
        private bool shown = false;
        /// <summary>
        /// File to open on activation; an empty string means there is nothing to open.
        /// </summary>
        private string openfilename = string.Empty;

        #endregion

        #region Ads

        /// <summary>
        /// Image location assigned to the advertising box in Load.
        /// </summary>
        public static bbL ADVERTISEMENT_IMAGE = new bbL("https://www.vendor.example/reklama-welmerio/reklama.png", "");
        /// <summary>
        /// Click target assigned to the advertising box in Load.
        /// </summary>
        public static bbL ADVERTISEMENT_REF = new bbL("https://www.vendor.example/reklama-welmerio", "");

        #endregion

        #region Constructors

        /// <summary>
        /// Builds and localizes the form but leaves `info` unset and selects no tab.
        /// </summary>
        public frmMainII(bbLng lng)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the controls it localizes already exist.
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        public frmMainII(bbDBAppInfo info, string filename)
        {
            this.info = info;
            this.openfilename = filename;
            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);

            // Selecting the tab here means exactly one content panel is visible before the form
            // first appears.
            this.ShowWorkspace();
        }

        #endregion

        #region Form Work

        private void frmMainII_Load(object sender, EventArgs e)
        {
            this.UpdateStatus();

            // The event list is filled at load time and refreshed again each time its tab is
            // chosen.
            this.ctrlEvents.RefreshData(this.info);
            this.UpdateStates();

            this.panPrintII.Initialize(this.info);
            this.wdImports.Initialize();
            // The DBR panel is told whether the user has administration rights.
            this.panDBRII.Start(this.info.Database, bbPRAVA.PravoNaAdministraci(this.info));

            this.uiAdvertise.ClickUrl = ADVERTISEMENT_REF;
            this.uiAdvertise.ImageUrl = ADVERTISEMENT_IMAGE;
        }

        private void frmMain_Activated(object sender, EventArgs e)
        {
            try
            {
                if (!this.activated)
                {
                    this.activated = true;

                    // These checks and the autorun run once, after the window is first active, so
                    // any dialogs they open have a visible owner.
                    frmVehicleLimit.CheckLimitStatus(this.info);
                    frmDriversLimit.CheckLimitStatus(this.info);

                    frmHromadneNacteni.Autorun(this.info, null, this);
                }


                // The field is cleared before LoadFile, so re-activation after the modal dialog
                // closes does not open the same file again.
                if (this.openfilename != string.Empty)
                {
                    string fn = openfilename;
                    this.openfilename = string.Empty;
                    LoadFile(fn);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the activation work is reported in a message box instead of
                // escaping the event handler.
                MessageBox.Show("Activated error : " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the card-reading dialog on the given file and returns only after the user closes
        /// it; used both at first activation and by the clipboard timer.
        /// </summary>
        public void LoadFile(string FileName)
        {
            using (frmVycteniKartyII frm = new frmVycteniKartyII(this.info, 0, FileName))
            {
                frm.ShowDialog(this);
            }
        }


        /// <summary>
        /// Runs every 1000 ms as set up in the designer. The WinForms timer keeps ticking while a
        /// modal dialog is open, so this can run while another dialog is showing.
        /// </summary>
        private void openFileAndLicenseTimer_Tick(object sender, EventArgs e)
        {
            bbLicense.CHECK_LICENSE(false);
            if (Clipboard.ContainsData("TG_OPEN_FILE"))
            {
                object refObj = Clipboard.GetData("TG_OPEN_FILE");
                // Clearing the clipboard before opening the dialog stops the following ticks from
                // reopening the same request while the dialog is still up.
                Clipboard.Clear();
                if (refObj != null)
                {
                    // Brings the main window forward before the dialog opens over it.
                    this.Activate();
                    // A clipboard object that is not a string reaches LoadFile as null.
                    LoadFile(refObj as string);
                }
            }
        }


        private void frmMainII_Shown(object sender, EventArgs e)
        {
            if (!this.shown)
            {
                this.shown = true;
                bbAsistent.Start(this, bbAsistent.enApp.company, this.info.Version);
                // Reserves room in the status panel, the parent of the info label.
                bbAsistent.ReserveSpace(noloc_labInfo.Parent);
                // Not awaited; the version label is filled in whenever the check finishes.
                this.CheckNewVersion();
            }
        }

        #endregion

        #region New Version

        /// <summary>
        /// Async void, so the UI thread is not blocked while the check runs. Nothing awaits it, so
        /// exceptions are not returned to the caller.
        /// </summary>
        public async void CheckNewVersion()
        {
            string newVersionInfo = await frmVersionUpdate.CheckVersion(false, false);
            // The form may be closed before the check completes, so the label is written only
            // while the form still exists.
            if (!this.IsDisposed)
                noloc_labUpdateVersion.Text = newVersionInfo;
        }


        private async void labUpdateVersion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Disabling the link prevents repeated clicks from starting overlapping checks. It is
            // re-enabled only if the form is still alive.
            noloc_labUpdateVersion.Enabled = false;
            string newVersionInfo = await frmVersionUpdate.CheckVersion(true, true);
            if (!this.IsDisposed)
            {
                noloc_labUpdateVersion.Text = newVersionInfo;
                noloc_labUpdateVersion.Enabled = true;
            }
        }

        #endregion

        #region States

        private void UpdateStatus()
        {
            // Example: Version "3.1", DB version 12, DBFile " - data.fdb " becomes "data.fdb"
            // after Trim, TrimStart('-') and Trim. With user "jan" the result is "v. 3.1  -  DB v.
            // 12  -  data.fdb  -  jan".
            noloc_labInfo.Text =
                "v. " + this.info.Version +
                "  -  DB v. " + this.info.DBVersionNumber +
                "  -  " + this.info.DBFile.Trim().TrimStart('-').Trim() +
                "  -  " + this.info.Uzivatel.STR_UZIVATEL;
        }

        /// <summary>
        /// Enables buttons from the user's rights. It is called at load and again after admin
        /// rights are edited.
        /// </summary>
        private void UpdateStates()
        {
            this.butDataLoading.Enabled = bbPRAVA.PravoEditaceDigi(this.info);
            butBulkImport.Enabled = bbPRAVA.PravoEditaceDigi(this.info);
            // The scan button is shown only when the license includes scanning. The manual-input
            // button's final Enabled value comes from the PravoEditaceKot assignment below, which
            // overrides the license-based one.
            this.butScanImages.Visible = bbLicense.Scan;
            this.butManualInput.Enabled = bbLicense.Scan;
            this.butScanImages.Enabled = bbPRAVA.PravoEditaceKot(this.info);
            this.butManualInput.Enabled = bbPRAVA.PravoEditaceKot(this.info);

            this.butUsers.Enabled = bbPRAVA.PravoNaAdministraci(this.info);
            this.butGroups.Enabled = bbPRAVA.PravoNaAdministraci(this.info);
            this.butSetup.Enabled = bbPRAVA.PravoNaAdministraci(this.info);
            this.butDBExport.Enabled = bbPRAVA.PravoNaAdministraci(this.info);
        }

        #endregion

        #region TABS

        /// <summary>
        /// Reuses the tab click handler with null event args; TAB_Click reads only the sender.
        /// </summary>
        private void ShowWorkspace()
        {
            this.TAB_Click(this.tabWorkspace, null);
        }

        /// <summary>
        /// Shared Click handler for all six tabs. Comparing against the sender checks exactly one
        /// tab when the sender is one of them.
        /// </summary>
        private void TAB_Click(object sender, EventArgs e)
        {
            if (sender == this.tabEvents)
                this.ctrlEvents.RefreshData(this.info);

            this.tabWorkspace.IsChecked = sender == this.tabWorkspace;
            this.tabDBRII.IsChecked = sender == this.tabDBRII;
            this.tabImport.IsChecked = sender == this.tabImport;
            this.tabEvents.IsChecked = sender == this.tabEvents;
            this.tabPrintII.IsChecked = sender == this.tabPrintII;
            this.tabAdministration.IsChecked = sender == this.tabAdministration;

            this.TABS_Update();
        }

        /// <summary>
        /// All six panels are docked Fill inside panWork, so showing only the checked tab's panel
        /// makes it the visible page.
        /// </summary>
        private void TABS_Update()
        {
            this.panWorkspace.Visible = this.tabWorkspace.IsChecked;
            this.panDBRII.Visible = this.tabDBRII.IsChecked;
            this.panImport.Visible = this.tabImport.IsChecked;
            this.panEvents.Visible = this.tabEvents.IsChecked;
            this.panPrintII.Visible = this.tabPrintII.IsChecked;
            this.panAdministration.Visible = this.tabAdministration.IsChecked;
        }

        #endregion

        #region panWorkspace Buttons

        private void butDataLoading_Click(object sender, EventArgs e)
        {
            using (frmVycteniKartyII frm = new frmVycteniKartyII(this.info, 0, false, false, false))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs in two steps: a scan preview, then the chart dialog. The second step opens only
        /// when the preview returns OK with at least one chart.
        /// </summary>
        private void butScanImages_Click(object sender, EventArgs e)
        {
            List<bbDATABLOCK_KOT> kotoucky = null;
            using (frmScanPreview frm = new frmScanPreview(this.info, DateTime.MinValue, 0, 0))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                    kotoucky = frm.Kotoucky;
            }

            // The list stays null when the preview is cancelled.
            if (kotoucky == null || kotoucky.Count == 0)
                return;

            using (frmKotoucky frm = new frmKotoucky(this.info, 0, 0, 0, kotoucky))
            {
                frm.ShowDialog(this);
            }
        }

        private void butManualInput_Click(object sender, EventArgs e)
        {
            using (frmRucne frm = new frmRucne(this.info, 0, 0, 0, false))
            {
                frm.ShowDialog(this);
            }
        }

        private void butBulkImport_Click(object sender, EventArgs e)
        {
            using (frmHromadneNacteni frm = new frmHromadneNacteni(this.info, null, false))
            {
                frm.ShowDialog(this);
            }
        }

        private void butDocuments_Click(object sender, EventArgs e)
        {
            FRM.GetDoklad(this.info, this, DateTime.MinValue, DateTime.MinValue, 0, 0, false);
        }

        private void butVehicles_Click(object sender, EventArgs e)
        {
            FRM.GetVozidlo(this.info, false, 0, this);
        }

        private void butDrivers_Click(object sender, EventArgs e)
        {
            FRM.GetRidic(this.info, false, 0, this);
        }

        private void butCompanies_Click(object sender, EventArgs e)
        {
            FRM.GetFirma(this.info, false, 0, this);
        }

        private void butHolidays_Click(object sender, EventArgs e)
        {
            using (frmFastIISvatky frm = new frmFastIISvatky(this.info))
            {
                frm.ShowDialog(this);
            }
        }

        private void butEvaluation_Click(object sender, EventArgs e)
        {
            using (frmPlanovaniRidicu frm = new frmPlanovaniRidicu(this.info, 0, null, null))
                frm.ShowDialog();
        }

        private void butCardAndVehicleDownloads_Click(object sender, EventArgs e)
        {
            using (frmFastIIDKeydataLarge frm = new frmFastIIDKeydataLarge(this.info))
            {
                frm.ShowDialog(this);
            }
        }

        private void butDataExport_Click(object sender, EventArgs e)
        {
            using (frmDataKeKontrole frm = new frmDataKeKontrole(this.info))
            {
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the help document through bbHelp.
        /// </summary>
        private void butHelp_Click(object sender, EventArgs e)
        {
            bbHelp.ShowURL("https://www.vendor.example/sites/default/files/prilohy/hlp-eu-cs.pdf");
        }

        #endregion

        #region panAdministration Buttons

        private void butUsers_Click(object sender, EventArgs e)
        {
            FRM.GetUzivatel(this.info, this);
        }

        private void butGroups_Click(object sender, EventArgs e)
        {
            using (frmFastIISkupiny frm = new frmFastIISkupiny(this.info, false))
            {
                frm.ShowDialog(this);
            }
        }

        private void butDepartments_Click(object sender, EventArgs e)
        {
            FRM.GetStredisko(this.info, this);
        }

        private void butAdminRights_Click(object sender, EventArgs e)
        {
            using (TG_AddAdminRights frm = new TG_AddAdminRights(this.info))
            {
                frm.ShowDialog(this);
            }
            // Rights may have changed in the dialog, so the button states are recomputed after it
            // closes.
            this.UpdateStates();
        }

        private void butChangePassword_Click(object sender, EventArgs e)
        {
            // Edits the password of the currently logged-in user held in `info`.
            using (frmFastIIPassword frm = new frmFastIIPassword(this.info, this.info.Uzivatel, true))
            {
                frm.ShowDialog(this);
            }
        }

        private void butSetup_Click(object sender, EventArgs e)
        {
            using (TG_CONFIG frm = new TG_CONFIG(this.info))
            {
                frm.ShowDialog(this);
            }
        }

        private void butEvents_Click(object sender, EventArgs e)
        {
            using (frmLog frm = new frmLog(this.info))
            {
                frm.ShowDialog(this);
            }
        }

        private void butTachoChart_Click(object sender, EventArgs e)
        {
            using (frmFastIIKotouckyLarge frm = new frmFastIIKotouckyLarge(this.info))
            {
                frm.ShowDialog(this);
            }
        }

        private void butEvaluationTest_Click(object sender, EventArgs e)
        {
            using (frmTESTY_NOREM frm = new frmTESTY_NOREM(this.info, null))
            {
                frm.ShowDialog(this);
            }
        }

        private void butDBExport_Click(object sender, EventArgs e)
        {
            using (frmDatabaseExport frm = new frmDatabaseExport(this.info))
            {
                frm.ShowDialog(this);
            }
        }

        private void butLocalize_Click(object sender, EventArgs e)
        {
            using (frmUILocalize frm = new frmUILocalize())
            {
                frm.ShowDialog(this);
            }
        }

        private void butLicense_Click(object sender, EventArgs e)
        {
            bbLicense.SHOW_LICENSE();
        }

        #endregion

    }
}
