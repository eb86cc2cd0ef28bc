/*
 * Asks the update server whether a newer version exists and returns a result text. When the caller
 * allows it, the method also shows that result or offers to install the update.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using lornerex.App;

namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Kontrola nové verze na aktualizačním serveru (bbAppUpdater). Vrací text, který volající ukáže
    /// u svého odkazu; na přání výsledek oznámí a nabídne stažení nové verze.
    /// </summary>
    public class frmVersionUpdate : Form
    {
        public static bbL loc_AktualniVerze = new bbL("Používáte aktuální verzi.", "");
        public static bbL loc_NovaVerze = new bbL("Je k dispozici nová verze: ", "");
        public static bbL loc_Stahnout = new bbL("Stáhnout a nainstalovat novou verzi?", "");

        /// <summary>
        /// When offerUpdate is false, a new version is only returned and never shown, even if
        /// showResult is true.
        /// </summary>
        public static async Task<string> CheckVersion(bool showResult, bool offerUpdate)
        {
            bbAppUpdater updater = new bbAppUpdater();
            try
            {
                bbAppUpdaterServerInfo info = await updater.GetServerInfo();
                if (!info.UpdateAvailable)
                {
                    if (showResult)
                        MessageBox.Show(loc_AktualniVerze.L);
                    return loc_AktualniVerze.L;
                }
                string text = loc_NovaVerze.L + info.NewVersion;
                // The && skips the Yes/No question entirely when offerUpdate is false, and the
                // update runs only after a Yes answer.
                if (offerUpdate && MessageBox.Show(text + Environment.NewLine + loc_Stahnout.L, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    await updater.Update(new bbAppProgress_ths(nameof(frmVersionUpdate)), info);
                return text;
            }
            catch (Exception ex)
            {
                if (showResult)
                    MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }
    }
}
