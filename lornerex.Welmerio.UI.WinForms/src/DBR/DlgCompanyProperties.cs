using System.ComponentModel;
using System.Windows.Forms;
using lornerex.WelmerioIII.Core.Services.DBRIII;

namespace lornerex.Welmerio.UI.WinForms.DBR
{
	/// <summary>
	/// Edits a DBR company's settings on a copy; only OK writes them to the company (the caller
	/// saves it).
	/// </summary>
	public class DlgCompanyProperties : Form
	{
		private class Values
		{
			public string Name { get; set; }
			public bool Enabled { get; set; }
			public string ServerAddress { get; set; }
			public string ServerUser { get; set; }
			[PasswordPropertyText(true)] public string ServerPassword { get; set; }
			public string CompanyCardNumber { get; set; }
			public string VehiclePin { get; set; }
		}

		private readonly Values values;

		private DlgCompanyProperties(string title, bbDBRIIIFirma_ths firma)
		{
			Text = title;
			ClientSize = new System.Drawing.Size(460, 320);
			StartPosition = FormStartPosition.CenterParent;
			values = new Values { Name = firma.Name, Enabled = firma.Enabled, ServerAddress = firma.ServerAddress, ServerUser = firma.ServerUser, ServerPassword = firma.ServerPassword, CompanyCardNumber = firma.CompanyCardNumber, VehiclePin = firma.VehiclePin };
			var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = values, ToolbarVisible = false, HelpVisible = false };
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			Controls.Add(grid);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public static bool Show(IWin32Window owner, string title, bbDBRIIIFirma_ths firma)
		{
			using (var dlg = new DlgCompanyProperties(title, firma))
			{
				if (dlg.ShowDialog(owner) != DialogResult.OK)
					return false;
				var v = dlg.values;
				firma.Name = v.Name;
				firma.Enabled = v.Enabled;
				firma.ServerAddress = v.ServerAddress;
				firma.ServerUser = v.ServerUser;
				firma.ServerPassword = v.ServerPassword;
				firma.CompanyCardNumber = v.CompanyCardNumber;
				firma.VehiclePin = v.VehiclePin;
				return true;
			}
		}
	}
}
