/*
 * Imports image files from a chosen directory tree into database blocks. cmdStart_Click clears the
 * log, enables cancelling on the wait window and passes the path to ParseDir. ParseDir walks
 * files, then subdirectories, recursively and hands each file to ImportFile. ImportFile takes the
 * block id from the file name and stores the file only when that block exists and has no image
 * yet.
 */
using System;
using System.Windows.Forms;
using System.IO;

using lornerex.App;
using lornerex.Welmerio.Bussiness;
using lornerex.DBII;
using lornerex.Welmerio.Objects;
using lornerex.Welmerio.Forms;

namespace lornerex.Welmerio.WELMERIO
{
    public partial class frmImportImages : Form
    {
        /// <summary>
        /// Shared by every step: each file and directory is shown through Log, and its STORNO flag
        /// is checked to stop the walk.
        /// </summary>
        lornerex.Welmerio.Forms.TG_WAIT m_wait = new TG_WAIT();
        //---------------------
        bbDBAppInfo m_Info;
        //---------------------
        public static bbL strProbihaZpracovani = new bbL("lblProces", "EXE0000");
        public static bbL strZpracovaniUkonceno = new bbL("lblProcesEnd", "EXE0000");
        
        //---------------------
        public frmImportImages(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }
        //---------------------
        public frmImportImages(bbDBAppInfo info)
        {
            // Supplies the database that ImportFile opens a commander on for each file.
            m_Info = info;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }
        //---------------------
        void cmdImportDir_Click(object sender, EventArgs e)
        {
            if (m_DialogImportDir.ShowDialog(this) == DialogResult.OK)
            {
                m_txtImportDir.Text = m_DialogImportDir.SelectedPath;
            }
        }
        //---------------------
        void AddLogText(string str)
        {
            m_txtLog.Text += str + System.Environment.NewLine;
        }
        //---------------------
        void ImportFile(string fn)
        {
            m_wait.Log(fn, 0);
            try
            {
                String v_out1 = Path.GetFileName(fn);
                String v_out2 = Path.GetFileNameWithoutExtension(v_out1);
                try
                {
                    // The name without extension must be a whole number: "1234.jpg" gives id 1234,
                    // while "photo.jpg" or "12.a.jpg" throws, and the message is logged before the
                    // next file.
                    Int64 id = Convert.ToInt64(v_out2);
                    using (bbDBCommander cmd = m_Info.Database.CreateCommander())
                    {
                        // A file is written only if the block loads and has no image, so existing
                        // images are never overwritten.
                        if (bbDATABLOCK.Load(cmd,id) != null)
                        {
                            if (!bbDATABIN.HasImage(cmd,id))
                            {
                                using (FileStream sto=new FileStream(fn, FileMode.Open, FileAccess.Read))
                                {
                                    bbDATABIN.SetImageStream(cmd, id, sto);
                                }

                            }

                        }
                    }
                }
                catch (Exception ex_int)
                {
                    AddLogText(ex_int.Message);
                }

            }
            catch
            {

            }
        }
        //---------------------
        void ParseDir(string path)
        {
            m_wait.Log(path, 0);
            foreach (String itm in Directory.GetFiles(path, "*.*"))
            {
                ImportFile(itm);
                // Checked after each file and each subdirectory, so a cancel makes this level and
                // every enclosing level return in turn.
                if (m_wait.STORNO) return;
            }
            foreach (String itm in Directory.GetDirectories(path))
            {
                ParseDir(itm);
                if (m_wait.STORNO) return;
            }
        }
        //---------------------
        private void cmdStart_Click(object sender, EventArgs e)
        {            
            try
            {
                m_txtLog.Text = string.Empty;
                AddLogText(strProbihaZpracovani);
                m_wait.Log("EXE0000", 0);
                m_wait.StornoEnable();
                try
                {
                    // An exception from listing a directory, such as an empty or missing path,
                    // leaves ParseDir and ends the whole run here with its message logged.
                    ParseDir(m_txtImportDir.Text);
                }
                catch (Exception ex)
                {
                    AddLogText(ex.Message);
                }
            }
            finally
            {
                // Runs even after an error, so the end line is always logged and the wait window
                // hidden.
                AddLogText(strZpracovaniUkonceno);
                m_wait.Hide();
            }
        }
    }
}
