using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.UI;

namespace lornerex.Welmerio.Forms
{
    /// <summary>
    /// Shown when the database is the one for the demonstration data (ID DollyID): OK asks for a
    /// database export (ExportDatabase_ver01, as TG_DBUPDATE's backup writes it) and loads it in
    /// place of the database's contents: its tables are erased, then ImportDatabase_ver01 builds
    /// the structure and the ID the file carries and inserts the rows. DBNew is then the imported
    /// database. Cancel leaves it as it is.
    /// </summary>
    public class TG_DBIMPORT : Form
    {
        private readonly bbDB database;
        private readonly OpenFileDialog openFileDialog = new OpenFileDialog { DefaultExt = "bak", Filter = "Záloha databáze|*.bak|*.*|*.*" };

        public bbDB DBNew { get; private set; }

        public TG_DBIMPORT(bbDB database)
        {
            this.database = database;
            Text = database.Server + ":" + database.DatabaseName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(10) };
            var ok = new Button { Text = "OK", AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            ok.Click += (s, e) => Importovat();
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Runs the import in dlgWAIT, which shows its progress and any error; the dialog closes
        /// with OK only when the import finished.
        /// </summary>
        private void Importovat()
        {
            if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;
            try
            {
                bbAppProgress_ths progress = new bbAppProgress_ths("Import", null);
                using (FileStream str = File.OpenRead(openFileDialog.FileName))
                using (bbDBCommander cmd = database.CreateCommander())
                {
                    Task task = Task.Run(async () =>
                    {
                        database.Administration.Erase(cmd, progress);
                        await database.Administration.ImportDatabase_ver01(progress, cmd, str);
                    });
                    using (dlgWAIT dlg = new dlgWAIT(task, progress))
                    {
                        dlg.ShowDialog(this);
                    }
                    if (task.Status != TaskStatus.RanToCompletion) return;
                }
                DBNew = database;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                TG_MESSAGE.Show(Text, ex.Message, "OK", this);
            }
        }
    }
}
