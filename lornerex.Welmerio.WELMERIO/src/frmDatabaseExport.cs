/*
 * Lets the user pick an .htm path through the save dialog, then exports the database into that
 * file on a background task while a wait dialog shows progress. The stream and commander are
 * opened on the UI thread, used by the task, and disposed after the wait dialog's ShowDialog
 * returns. Exceptions thrown on the UI thread are shown as a message box.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using lornerex.App;
using lornerex.DBII;
using lornerex.Welmerio.Bussiness;
using lornerex.UI;

namespace lornerex.Welmerio.WELMERIO;

public partial class frmDatabaseExport : Form
{
	/// <summary>
	/// Set only by the bbDBAppInfo constructor.
	/// </summary>
	private bbDBAppInfo dbAppInfo;

	public frmDatabaseExport(bbLng lng)
	{
		InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this);
	}

	public frmDatabaseExport(bbDBAppInfo info)
	{
		dbAppInfo = info;
		InitializeComponent();
		bbLocalizationWinForms.Localize(bbApp.Lng, this);
	}

	private void _btnSelectDir_Click(object sender, EventArgs e)
	{
		if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
		{
			_txtFileName.Text = saveFileDialog.FileName;
		}
	}

	private void _btnCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
		Close();
	}

	private void _btnDataExport_Click(object sender, EventArgs e)
	{
		try
		{
			bbAppProgress_ths progress = new bbAppProgress_ths("Datenbankexport", null);
			// File.Create overwrites an existing file; an empty path throws, which the catch below
			// reports.
			FileStream str = File.Create(_txtFileName.Text);
			try
			{
				bbDBCommander cmd = dbAppInfo.Database.CreateCommander();
				try
				{
					using dlgWAIT dlg = new dlgWAIT(Task.Run(delegate
					{
						dbAppInfo.Database.Administration.ExportDatabase_ver01(progress, cmd, str);
					}), progress);
					dlg.ShowDialog(this);
				}
				finally
				{
					if (cmd != null)
					{
						((IDisposable)cmd).Dispose();
					}
				}
			}
			finally
			{
				if (str != null)
				{
					str.Dispose();
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message);
		}
	}
}
