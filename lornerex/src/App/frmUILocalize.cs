/*
 * Builds a read-only grid of localisation keys when the form loads and opens an editor dialog for
 * a double-clicked row. Each row keeps its bbLngKey in Tag, and EditRow reads it back from there.
 * After an OK from the dialog, EditRow stores the translation for the current language and calls
 * bbApp.Lng.Autosave. Only that row's Translation cell is then refreshed; the grid is not
 * refilled.
 */
using System.Windows.Forms;

namespace lornerex.App
{
    /// <summary>
    /// UI localisation manager: lists the keys of bbApp.Lng with their default text and the
    /// translation in the current language. A double click edits the translation in
    /// frmUILocalizeValue; the change is stored as a manual translation and saved to the local file
    /// by Autosave.
    /// </summary>
    public class frmUILocalize : Form
    {
        private readonly DataGridView grid = new DataGridView();

        public frmUILocalize()
        {
            Text = "UI Localization";
            Width = 900;
            Height = 600;
            StartPosition = FormStartPosition.CenterParent;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("GROUP", "Group");
            grid.Columns.Add("KEY", "Key");
            grid.Columns.Add("DEFAULT", "Default text");
            grid.Columns.Add("TRANSLATION", "Translation");
            // Double clicks on the column header arrive with RowIndex -1 and are ignored.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) EditRow(grid.Rows[e.RowIndex]); };
            Controls.Add(grid);
            // The grid is filled on Load, so bbApp.Lng is read when the form is shown, not when it
            // is constructed.
            Load += (s, e) => FillGrid();
        }

        private void FillGrid()
        {
            grid.Rows.Clear();
            foreach (bbLngGroup g in bbApp.Lng.GetGroups())
            {
                foreach (bbLngKey k in g.GetKeys())
                {
                    int i = grid.Rows.Add(g.Name, k.Name, k.DefaultText, k.GetValue(null).Translation);
                    grid.Rows[i].Tag = k;
                }
            }
        }

        private void EditRow(DataGridViewRow row)
        {
            bbLngKey key = row.Tag as bbLngKey;
            if (key == null)
                return;
            // The language code is read once, so the dialog, SetValue and the refreshed cell all
            // use the same code.
            string current = bbApp.Lng.LOC_CODE_CURRENT;
            using (frmUILocalizeValue f = new frmUILocalizeValue(bbApp.Environment.AppID, key.Name,
                bbApp.Lng.LOC_CODE_DEFAULT, key.DefaultText, key.Description, current, key.GetValue(current).Translation))
            {
                // Cancelling or closing the dialog leaves the key, the saved file and the grid
                // unchanged.
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;
                key.SetValue(current, f.TRANSLATION);
                bbApp.Lng.Autosave();
                row.Cells["TRANSLATION"].Value = key.GetValue(current).Translation;
            }
        }
    }
}
