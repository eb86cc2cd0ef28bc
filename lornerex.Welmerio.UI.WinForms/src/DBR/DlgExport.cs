using System.Windows.Forms;

namespace lornerex.Welmerio.UI.WinForms.DBR
{
	/// <summary>
	/// Asks where to export and how many days back; the text says what is exported.
	/// </summary>
	public class DlgExport : Form
	{
		private readonly TextBox txtFolder = new TextBox { Dock = DockStyle.Top };
		private readonly NumericUpDown numDays = new NumericUpDown { Dock = DockStyle.Top, Minimum = 1, Maximum = 365, Value = 7 };

		private DlgExport(string text)
		{
			Text = text;
			ClientSize = new System.Drawing.Size(420, 110);
			StartPosition = FormStartPosition.CenterParent;
			var browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };
			browse.Click += (s, e) =>
			{
				using (var f = new FolderBrowserDialog { SelectedPath = txtFolder.Text })
					if (f.ShowDialog(this) == DialogResult.OK) txtFolder.Text = f.SelectedPath;
			};
			var folder = new Panel { Dock = DockStyle.Top, Height = txtFolder.Height };
			folder.Controls.Add(txtFolder);
			folder.Controls.Add(browse);
			txtFolder.Dock = DockStyle.Fill;
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			Controls.Add(numDays);
			Controls.Add(folder);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>False when cancelled or no folder was given.</summary>
		public static bool Show(IWin32Window owner, out string? folder, out int days, string text)
		{
			using (var dlg = new DlgExport(text))
			{
				bool ok = dlg.ShowDialog(owner) == DialogResult.OK && dlg.txtFolder.Text.Trim() != "";
				folder = ok ? dlg.txtFolder.Text.Trim() : null;
				days = (int)dlg.numDays.Value;
				return ok;
			}
		}
	}
}
