/*
 * Lists the database's connection records in a read-only grid and checks terminal-session
 * licensing against the number of active users. The bbDBAppInfo constructor stores the database
 * info and initializes the grid. The grid's load handler reads the rows through a new commander
 * each time, and the Refresh button reloads them. CheckTerminalLimit opens this form as a modal
 * dialog when the limit is exceeded.
 */
namespace lornerex.Welmerio.WELMERIO.FastII
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using lornerex.App;
    using lornerex.DBII;
    using lornerex.Libs.FastII;
    using lornerex.Libs.License;
    using lornerex.Welmerio.Bussiness;
    
    
    public partial class frmFastIIConnections : Form
    {
        
        /// <summary>
        /// Database access used for loading rows; only the bbDBAppInfo constructor sets it.
        /// </summary>
        public bbDBAppInfo info;
        
        public frmFastIIConnections(bbLng lng)
        {
            this.InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }
        
        public static bbVersionText ver001 = new bbVersionText("1.5.0.0", "Fast II2: Connections dataform wrote");
        
        public static bbL locTerminalLimit = new bbL("locTerminalLimit", "TERMINAL LIMIT : ");
        
        public frmFastIIConnections(bbDBAppInfo info)
        {
            this.info = info;
            this.InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(bbApp.Lng, this);
            fiiDatagrid.StartMode = FastIIDatagrid.FormStartMode.Look;
            fiiDatagrid.State = FastIIDatagrid.FormWinState.Look;
            fiiDatagrid.Initialize();
        }
        
        private void OnLoadDataDatagrid(out object[] data)
        {
            // A new commander is created for each load and disposed once the rows are read, so
            // each Refresh (RefreshData) queries the database again.
            using (bbDBCommander cmd = this.info.Database.CreateCommander())
            {
                data = lornerex.DBII.bbSYS_CONN.Load(cmd);
            }
        }
        
        /// <summary>
        /// Typed list of the connection rows the user has selected in the grid.
        /// </summary>
        public System.Collections.Generic.List<lornerex.DBII.bbSYS_CONN> SelectedObjects
        {
            get
            {
                return this.fiiDatagrid.GetSelectedObjects<lornerex.DBII.bbSYS_CONN>();
            }
        }
        
        private void RefreshDatagrid_Click(object sender, System.EventArgs e)
        {
            this.fiiDatagrid.RefreshData(false);
        }

        /// <summary>
        /// Returns false only in a terminal session whose active-user count exceeds
        /// LicenseInfo.TERMINAL, e.g. 6 users against a limit of 5; at exactly 5 it returns true.
        /// Outside terminal sessions, or when counting or showing the dialog throws, it also
        /// returns true.
        /// </summary>
        public static bool CheckTerminalLimit(bbDBAppInfo info)
        {
            if (LicenseInfo.IsTerminalSession)
            {
                try
                {
                    int count = 0;
                    using (bbDBCommander cmd = info.Database.CreateCommander())
                    {
                        count = lornerex.DBII.bbSYS_CONN.ActiveUsersCount(cmd);
                    }

                    if (count > LicenseInfo.TERMINAL)
                    {
                        // Shows the localized prefix followed by e.g. "6 / 5", then opens the
                        // connection list modally and disposes it on close.
                        MessageBox.Show((string)locTerminalLimit + " " + count + " / " + LicenseInfo.TERMINAL);
                        using (frmFastIIConnections frm = new frmFastIIConnections(info))
                        {
                            frm.ShowDialog();
                        }
                        return false;
                    }
                }
                catch
                {
                }
            }
            return true;
        }
    }
}
