/*
 * Shows the connected database's stored version next to the highest version in a parsed update
 * script and, on request, applies the commands of every newer version. Init fills the display from
 * GetDBVersion and from the parser's Version property. bUpdate_Click runs each newer version in
 * its own transaction. Prefixed lines go to the UserCode callback and the rest go to the database
 * as scripts, and then the new version number is written and committed. A failure shows its
 * message and reloads the display, leaving the form open.
 */
using System;
using System.Windows.Forms;
using lornerex.DBII;
using lornerex.UI;
using lornerex.App;

namespace lornerex.Libs.DB
{
    public partial class frmDBUpdateVersion : Form
    {
        bbDB DB;
        bbDBAdminParser bbParser;
        UserCodeCallback UserCode;
        /// <summary>
        /// Sets neither DB nor the parser and does not call Init, so the form shows no database
        /// data.
        /// </summary>
        public frmDBUpdateVersion(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }
        public frmDBUpdateVersion(bbDB db,bbDBAdminParser parser)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
            DB = db;
            bbParser = parser;
            this.Init();
        }
        /// <summary>
        /// Reads one row from the version table, filtered on a fixed key, and returns the version
        /// field as text. A missing row and any database error both surface as one exception, whose
        /// message puts a prefix before the inner message.
        /// </summary>
        public string GetDBVersion()
        {
            try
            {
                bbDBSQLSelect SEL = new bbDBSQLSelect();
                SEL.Table.TableName = bbCompatibler.jFz1417l();
                SEL.Fields.AddField(bbCompatibler.jFz6035l());
                SEL.Condition.AndEquals(bbCompatibler.jFz6029l(), bbCompatibler.jFz1146l());
                using (bbDBCommander CMD = this.DB.CreateCommander())
                {

                    bbDBSQLResult resx = CMD.ExecuteSelect(SEL, 1);
                    if (resx.FirstRow != null)
                    {
                        return resx.FirstRow.AsString(bbCompatibler.jFz6035l());
                    }
                    else
                    {
                        throw new Exception(bbCompatibler.jFz6033l());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(bbCompatibler.RETeO() + ex.Message);
            }
        }
        /// <summary>
        /// Needs DB and the parser to be set. A failed read in GetDBVersion propagates out of the
        /// constructor.
        /// </summary>
        private void Init()
        {
            tDBName.Text = DB.Server + bbCompatibler.jFz6298l() + DB.DatabaseName;
            tVersion.Text = this.GetDBVersion();
            tClientVersion.Text = this.bbParser.Version.ToString();
        }
        private void bUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored version must be integer text; otherwise Int32.Parse throws and the
                // catch below reports it.
                int xver = Int32.Parse(this.GetDBVersion());
                int all = 0;
                // This first pass only counts the commands in versions newer than the database, so
                // the progress bar ends exactly at the last command. For example, database version
                // 3 and script versions 2, 4 and 5 with 1, 4 and 3 commands give a maximum of 7.
                foreach (bbDBAdminParserVersion vvv in this.bbParser)
                {
                    if (vvv.VERSION > xver)
                    {
                        foreach (bbDBAdminParserLine line in vvv.COMMANDS)
                        {
                            all += 1;
                        }
                    }
                }
                pbProgres.Minimum = 0;
                pbProgres.Maximum = all;
                pbProgres.Value = 0;
                all = 0;
                // Versions run in script order, not sorted. A failing version stops the loop,
                // while versions already committed stay applied.
                foreach (bbDBAdminParserVersion vv in this.bbParser)
                {
                    if (vv.VERSION > xver)
                    {
                        // Each version gets its own commander and transaction, so its commands and
                        // its version number are committed together.
                        using (bbDBCommander CMD = this.DB.CreateCommander())
                        {
                            CMD.BeginTran();
                            foreach (bbDBAdminParserLine line in vv.COMMANDS)
                            {
                                this.lcmd.Text = line.code;
                                // DoEvents lets the label and the progress bar repaint while the
                                // loop runs on the UI thread.
                                Application.DoEvents();
                                if (line.code.StartsWith(d.dp.퀣큤()))
                                {
                                    // The prefix is removed, and the remaining text is passed to
                                    // the callback as the code name.
                                    string txK = line.code.Replace(d.dp.퀣큤(), bbCompatibler.jFzaail(""));
                                    if (this.UserCode == null)
                                    {
                                        throw new Exception(bbCompatibler.jFz6031l());
                                    }
                                    this.UserCode(this.DB, txK);
                                }
                                else
                                {
                                    CMD.ExecuteScript(line.code);
                                }
                                all += 1;
                                pbProgres.Value = all;
                                Application.DoEvents();
                            }
                            // The stored version number is written by a separate script before
                            // Commit, inside the same transaction.
                            if (vv.VERSION == 1)
                            {
                                CMD.ExecuteScript(bbCompatibler.RETeQ() + vv.VERSION.ToString() + d.dp.퀣퀾());
                                CMD.Commit();
                            }
                            else
                            {
                                CMD.ExecuteScript(bbCompatibler.RETeQ() + vv.VERSION.ToString() + d.dp.퀣퀾());
                                CMD.Commit();

                            }

                        }
                    }
                }
                // Reached only when every newer version has committed. When the form was shown
                // with ShowDialog, this closes it with OK.
                DialogResult = DialogResult.OK;
                
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                try
                {
                    // Refreshes the displayed database version so it shows what was committed
                    // before the failure. An error here gets its own message box.
                    this.Init();
                }
                catch (Exception ex2)
                {
                    MessageBox.Show(ex2.Message);
                }
            }
        }
        /// <summary>
        /// Receives the database and the code name taken from a prefixed script line.
        /// </summary>
        public delegate void UserCodeCallback(bbDB db, string codename);
        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
