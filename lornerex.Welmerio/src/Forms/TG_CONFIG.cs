/*
 * A settings dialog that shows and edits where card, vehicle and scanner data are stored, the
 * updater mode, whether paths go to the database, and the OS login option. ACTUALIZE copies the
 * current values from bbStorage, bbApp.Updater and bbUZIVATEL into the controls. Each event
 * handler writes one change straight back to those shared settings and then calls ACTUALIZE, so
 * the screen is always redrawn from what was stored rather than from what was clicked. The
 * _loading flag stops the handlers from treating ACTUALIZE's own control updates as user input.
 */
using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.Welmerio.Objects;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lornerex.Welmerio.Forms
{
    public partial class TG_CONFIG : Form
    {
        private bbDBAppInfo INFO;
        /// <summary>
        /// True only while ACTUALIZE is filling the controls; every CheckedChanged handler returns
        /// early while it is set.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// With this constructor INFO stays null; localization uses bbApp.Lng.
        /// </summary>
        public TG_CONFIG(bbLng lng)
        {
            // Must run first, because Localize and ACTUALIZE work on the controls this call
            // creates.
            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            this.ACTUALIZE();
        }

        public TG_CONFIG(bbDBAppInfo infoOrNull)
        {
            this.INFO = infoOrNull;
            this.InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            this.ACTUALIZE();

        }

        /// <summary>
        /// Saves nothing itself, since each handler has already stored its change; when the form is
        /// shown modally, setting DialogResult closes it.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void ACTUALIZE()
        {
            // The finally block clears the flag even if a settings getter throws, so later user
            // clicks are not silently ignored.
            _loading = true;
            try
            {
                this.chkPathsToDB.Checked = bbStorage.SET_PathsToDB.Value;

                // If UpdaterMode matches none of the three values, all three buttons end up
                // unchecked.
                this.optUAFreq.Checked = bbApp.Updater.UpdaterMode == bbAppUpdaterMode.Frequent;
                this.optUALess.Checked = bbApp.Updater.UpdaterMode == bbAppUpdaterMode.LessFrequent;
                this.optUADisabled.Checked = bbApp.Updater.UpdaterMode == bbAppUpdaterMode.Disabled;

                this.chkOsAuth.Checked = bbUZIVATEL.SET_OSAuth.Value;
                // =================================================================
                //  CESTA PRO ULOŽENÍ DAT OSOBNÍ PREFERENCE }
                // =================================================================

                bool i = bbStorage.CardDefaultPath;
                // Both buttons are set explicitly. The CheckedChanged events this raises are
                // suppressed by _loading.
                this.cstCardDEFAULT.Checked = i;
                this.cstCardUSER.Checked = !i;

                // Both path buttons are enabled only while the user-defined option is selected.
                this.cstCardUserPath_Browse.Enabled = !i;
                this.cstCardUserPath_Browse1.Enabled = !i;

                // The grey label and the text box show the same CardDataPath; only the label adds
                // bbRes.SEPARATOR.
                this.lblCardDefaultPath.Text = bbStorage.CardDataPath + bbRes.SEPARATOR;
                this.cstCardUserPath.Text = bbStorage.CardDataPath;

                // =================================================================
                //  CESTA PRO ULOŽENÍ DAT VOZIDLA }
                // =================================================================

                bool j = bbStorage.VehicleDefaultPath;
                this.cstVehicleDEFAULT.Checked = j;
                this.cstVehicleUSER.Checked = !j;

                this.cstVehicleUserPath_INPUT.Enabled = !j;
                this.VehicleUserPath1.Enabled = !j;

                this.cstVehicleDefaultPath.Text = bbStorage.VehicleDataPath + bbRes.SEPARATOR;
                this.cstVehicleUserPath.Text = bbStorage.VehicleDataPath;


                // =================================================================
                //  CESTA PRO ULOŽENÍ DAT ZE SKENERU }
                // =================================================================
                bool x = bbStorage.ScanDefaultPath;
                this.cstScanDEFAULT.Checked = x;
                this.cstScanUSER.Checked = !x;

                this.cstScanUserPath_INPUT.Enabled = !x;
                this.cstScanUserPath_Browse.Enabled = !x;

                this.cstScanDefaultPath.Text = bbStorage.ScanDataPath + bbRes.SEPARATOR;
                this.cstScanUserPath.Text = bbStorage.ScanDataPath;
            }
            finally
            {
                _loading = false;
            }
        }



        // =================================================================
        //  CESTA PRO ULOŽENÍ DAT OSOBNÍ PREFERENCE {
        // =================================================================
        private void cmdCstCardDEFAULT_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            // Clicking User raises two events: DEFAULT's, now unchecked, writes false, and USER's,
            // now checked, writes !true, which is also false. The two writes agree whichever event
            // comes first.
            bbStorage.CardDefaultPath = this.cstCardDEFAULT.Checked;
            this.ACTUALIZE();
        }

        private void cmdCstCardUSER_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            bbStorage.CardDefaultPath = !this.cstCardUSER.Checked;
            this.ACTUALIZE();
        }

        /// <summary>
        /// Wired to cstCardUserPath_Browse. If the dialog is cancelled, nothing is stored or
        /// refreshed.
        /// </summary>
        private void cmdCstCardUserPath_Browse_Click(object sender, EventArgs e)
        {
            var i = this.FolderBrowserDialog.ShowDialog(this);
            if (i == DialogResult.OK)
            {
                // After the save, ACTUALIZE re-reads CardDataPath, so the text box shows whatever
                // bbStorage makes of the chosen folder.
                bbStorage.CardUserPath = this.FolderBrowserDialog.SelectedPath;
                this.ACTUALIZE();
            }
        }


        // =================================================================
        //  CESTA PRO ULOŽENÍ DAT VOZIDLA }
        // =================================================================


        private void cmdCstVehicleDEFAULT_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            // Same pattern as the card handlers: store, then redraw from storage.
            bbStorage.VehicleDefaultPath = this.cstVehicleDEFAULT.Checked;
            this.ACTUALIZE();
        }

        private void cmdCstVehicleUSER_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            bbStorage.VehicleDefaultPath = !this.cstVehicleUSER.Checked;
            this.ACTUALIZE();
        }

        /// <summary>
        /// Wired to the Click of cstVehicleUserPath_INPUT.
        /// </summary>
        private void cmdCstVehicleUserPath_Browse_Click(object sender, EventArgs e)
        {
            var i = this.FolderBrowserDialog.ShowDialog(this);
            if (i == DialogResult.OK)
            {
                // The shared FolderBrowserDialog keeps its last SelectedPath between uses.
                bbStorage.VehicleUserPath = this.FolderBrowserDialog.SelectedPath;
                this.ACTUALIZE();
            }
        }


        // =================================================================
        //  CESTA PRO ULOŽENÍ DAT ZE SKENERU {
        // =================================================================

        private void cmdScanDefaultPath_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            // Same pattern as the card handlers: store, then redraw from storage.
            bbStorage.ScanDefaultPath = this.cstScanDEFAULT.Checked;
            this.ACTUALIZE();
        }

        private void cmdScanUserPath_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            bbStorage.ScanDefaultPath = !this.cstScanUSER.Checked;
            this.ACTUALIZE();
        }

        /// <summary>
        /// No Click event shown in this form is wired to this handler.
        /// </summary>
        private void cmdCstScanUserPath_Browse_Click(object sender, EventArgs e)
        {
            var i = this.FolderBrowserDialog.ShowDialog(this);
            if (i == DialogResult.OK)
            {
                // Stores the chosen folder as the scanner user path.
                bbStorage.ScanUserPath = this.FolderBrowserDialog.SelectedPath;
                this.ACTUALIZE();
            }
        }


        /// <summary>
        /// Wired to cstCardUserPath_Browse1. Lets the path be typed in instead of picked from a
        /// folder dialog.
        /// </summary>
        private void cmdCstCardUserPath_INPUT_Click(object sender, EventArgs e)
        {
            // The using block disposes the TG_INPUT form after it closes. Its text box is
            // prefilled with the path now shown.
            using (var fo = new TG_INPUT())
            {
                fo.TXT.Text = this.cstCardUserPath.Text;
                var i = fo.ShowDialog(this);
                if (i == DialogResult.OK)
                {
                    // The typed text is stored as entered; this handler does no validation of it.
                    bbStorage.CardUserPath = fo.TXT.Text;
                    this.ACTUALIZE();
                }
            }
        }

        /// <summary>
        /// Wired to VehicleUserPath1.
        /// </summary>
        private void cmdCstVehicleUserPath_INPUT_Click(object sender, EventArgs e)
        {
            using (var fo = new TG_INPUT())
            {
                fo.TXT.Text = this.cstVehicleUserPath.Text;
                var i = fo.ShowDialog(this);
                if (i == DialogResult.OK)
                {
                    bbStorage.VehicleUserPath = fo.TXT.Text;
                    this.ACTUALIZE();
                }
            }
        }

        /// <summary>
        /// Wired to cstScanUserPath_Browse.
        /// </summary>
        private void cmdCstScanUserPath_INPUT_Click(object sender, EventArgs e)
        {
            using (var fo = new TG_INPUT())
            {
                fo.TXT.Text = this.cstScanUserPath.Text;
                var i = fo.ShowDialog(this);
                if (i == DialogResult.OK)
                {
                    bbStorage.ScanUserPath = fo.TXT.Text;
                    this.ACTUALIZE();
                }
            }
        }

        private void optUAFreq_CheckedChanged(object sender, EventArgs e)
        {
            // A radio button raises CheckedChanged both when it is unchecked and when it is
            // checked. Returning on uncheck means only the newly selected mode is written.
            if (!this.optUAFreq.Checked)
            {
                return;
            }
            if (_loading)
            {
                return;
            }
            var a = new List<string>();
            // SetValue adds any messages to the list a, and only the first is shown. ACTUALIZE
            // runs either way, so if the value was not stored, the buttons go back to the stored
            // mode.
            bbAppUpdater.SET_UpdaterApplicationMode.SetValue(bbAppUpdaterMode.Frequent, null, bbAppSettingsValueAccess.USER, a);
            if (a.Count > 0)
            {
                MessageBox.Show(a[0]);
            }
            this.ACTUALIZE();
        }

        private void optUADisabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.optUADisabled.Checked)
            {
                return;
            }
            if (_loading)
            {
                return;
            }
            var a = new List<string>();
            // Same check-then-store pattern as optUAFreq, for Disabled.
            bbAppUpdater.SET_UpdaterApplicationMode.SetValue(bbAppUpdaterMode.Disabled, null, bbAppSettingsValueAccess.USER, a);
            if (a.Count > 0)
            {
                MessageBox.Show(a[0]);
            }
            this.ACTUALIZE();
        }

        private void optUALess_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.optUALess.Checked)
            {
                return;
            }
            if (_loading)
            {
                return;
            }
            var a = new List<string>();
            // Same check-then-store pattern as optUAFreq, for LessFrequent.
            bbAppUpdater.SET_UpdaterApplicationMode.SetValue(bbAppUpdaterMode.LessFrequent, null, bbAppSettingsValueAccess.USER, a);
            if (a.Count > 0)
            {
                MessageBox.Show(a[0]);
            }
            this.ACTUALIZE();
        }

        private void chkPathsToDB_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            var a = new List<string>();
            // This writes the negation of the stored value, not the box's Checked state. The
            // ACTUALIZE call after it then sets the box to whatever was actually stored.
            bbStorage.SET_PathsToDB.SetValue(!bbStorage.SET_PathsToDB.Value, null, bbAppSettingsValueAccess.USER, a);
            if (a.Count > 0)
            {
                MessageBox.Show(a[0]);
            }
            this.ACTUALIZE();
        }

        private void chkOsAuth_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            var a = new List<string>();
            // Toggles the stored OS-auth flag the same way; a SetValue message is shown before the
            // redraw.
            bbUZIVATEL.SET_OSAuth.SetValue(!bbUZIVATEL.SET_OSAuth.Value, null, bbAppSettingsValueAccess.USER, a);
            if (a.Count > 0)
            {
                MessageBox.Show(a[0]);
            }
            this.ACTUALIZE();
        }

    }
}
