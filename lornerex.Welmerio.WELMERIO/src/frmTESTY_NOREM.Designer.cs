using System;
using System.IO;
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO
{

    public class frmTESTY_NOREM : Form
    {

        private lornerex.Welmerio.Bussiness.bbDBAppInfo appInfo;
        private lornerex.Welmerio.Data.bbDataIVRidicTest data = new lornerex.Welmerio.Data.bbDataIVRidicTest();
        private lornerex.Welmerio.Data.bbDataIVRidicTest clipboard;
        private string fileName = null;

        private lornerex.Welmerio.Forms.TG_WAIT waitForm = new Forms.TG_WAIT();

        public frmTESTY_NOREM(lornerex.App.bbLng lng)
        {
            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);
        }

        public frmTESTY_NOREM(lornerex.Welmerio.Bussiness.bbDBAppInfo info, lornerex.Welmerio.Data.bbDataIVRidicTest? testData = null)
        {
            appInfo = info;

            if (testData != null)
                data = testData;

            InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this);

            InicializaceEventu();
            CenterScreen();
            UpdateScreen();
        }

        private void Accept()
        {
        }

        private void InicializaceEventu()
        {
        }

        private void UpdateTitlesInMenu()
        {
            if (data.NormaPrace != null)
                mnuNormaPrace.Text = a.h.므밌() + data.NormaPrace.Description;
            else
                mnuNormaPrace.Text = a.h.므밝();

            if (data.NormaPracovniDoba != null)
                mnuNormaPracovniDoba.Text = a.h.므받() + data.NormaPracovniDoba.Description;
            else
                mnuNormaPracovniDoba.Text = a.h.므믣();
        }

        void mnuNormaPrace_Click(object? sender, EventArgs e)
        {
            using (WELMERIO.FastII.frmFastIINormy frm = new WELMERIO.FastII.frmFastIINormy(appInfo, new lornerex.Welmerio.AetrIII.Normy.AGPrace()))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    data.NormaPrace = lornerex.Welmerio.AetrIII.AetrManager.NormaInfoByName(frm.Norma.Name);
                }
                else
                {
                    data.NormaPrace = null;
                }
            }

            UpdateScreen();
        }

        void mnuNormaPracovniDoba_Click(object? sender, EventArgs e)
        {
            using (WELMERIO.FastII.frmFastIINormy frm = new WELMERIO.FastII.frmFastIINormy(appInfo, new lornerex.Welmerio.AetrIII.Normy.AGPracovniDoba()))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    data.NormaPracovniDoba = lornerex.Welmerio.AetrIII.AetrManager.NormaInfoByName(frm.Norma.Name);
                }
                else
                {
                    data.NormaPracovniDoba = null;
                }
            }

            UpdateScreen();
        }

        private void butAccept_Click(object? sender, EventArgs e)
        {
            Accept();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void butCancel_Click(object? sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public void UpdateScreen()
        {
            lornerex.Welmerio.Data.bbDataIVRidic d = new lornerex.Welmerio.Data.bbDataIVRidic();
            d.Load(appInfo, data);

            UpdateTitlesInMenu();

            dataIVNormy.SuspendGraphRangeChange = true;
            dataIVNormy.RemoveAll();
            dataIVNormy.DataAdd(d, true);
            dataIVNormy.Data.Expand(d);
            dataIVNormy.SuspendGraphRangeChange = false;
        }

        private void Add(string typ, bool osadka = false)
        {
            DateTime cs = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime ck = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();

            if (cs == ck)
            {
                data.Activities.Add(cs, typ, osadka);
            }
            else
            {
                data.Activities.Add(cs, ck, typ, osadka);
            }

            UpdateScreen();
        }

        private void mnuActJizda_Click(object? sender, System.EventArgs e)
        {
            Add(a.h.바믥());
        }

        private void mnuActPauza_Click(object? sender, System.EventArgs e)
        {
            Add(a.h.바믠());
        }

        private void mnuActProstoj_Click(object? sender, System.EventArgs e)
        {
            Add(a.h.바믑());
        }

        private void mnuActTankovani_Click(object? sender, System.EventArgs e)
        {
            Add(a.h.바뮱());
        }

        private void mnuActOsadka_Click(object? sender, System.EventArgs e)
        {
            DateTime cs = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime ck = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();
            data.Activities.Osadka(cs, ck);
            UpdateScreen();
        }

        private void mnuEditCopy_Click(object? sender, System.EventArgs e)
        {
            DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime t2 = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();
            clipboard = data.Copy(t1, t2);
        }

        private void mnuEditPaste_Click(object? sender, System.EventArgs e)
        {
            if (clipboard == null)
                return;

            DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();

            data.Paste(t1, clipboard);

            UpdateScreen();
        }

        private void mnuEditDelete_Click(object? sender, System.EventArgs e)
        {
            DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime t2 = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();

            data.Activities.Remove(t1, t2);

            UpdateScreen();
        }

        private void mnuFileSave_Click(object? sender, System.EventArgs e)
        {
            if (fileName == null)
            {
                mnuFileSaveAs_Click(null, null);
                return;
            }

            try
            {
                using (FileStream f = new FileStream(fileName, FileMode.Create))
                {
                    data.SaveToStream(f);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        private void mnuFileSaveAs_Click(object? sender, System.EventArgs e)
        {
            try
            {
                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    using (FileStream f = new FileStream(saveFileDialog1.FileName, FileMode.Create))
                    {
                        data.SaveToStream(f);
                    }

                    fileName = saveFileDialog1.FileName;
                }
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
        }

        private void mnuFileOpen_Click(object? sender, System.EventArgs e)
        {
            try
            {
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    using (FileStream f = new FileStream(openFileDialog1.FileName, FileMode.Open))
                    {
                        lornerex.Welmerio.Data.bbDataIVRidicTest d = new Welmerio.Data.bbDataIVRidicTest();
                        d.LoadFromStream(f);
                        data = d;

                        fileName = openFileDialog1.FileName;
                    }
                }
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }

            CenterScreen();
            UpdateScreen();
        }

        private void mnuFileSaveActiveInterval_Click(object? sender, System.EventArgs e)
        {
            try
            {
                DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
                DateTime t2 = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();

                lornerex.Welmerio.Data.bbDataIVRidicTest d = data.Copy(t1, t2);

                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    using (FileStream f = new FileStream(saveFileDialog1.FileName, FileMode.Create))
                    {
                        d.SaveToStream(f);
                    }
                }
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
        }

        private void mnuFileOpenActiveInterval_Click(object? sender, System.EventArgs e)
        {
            try
            {
                DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();

                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    using (FileStream f = new FileStream(openFileDialog1.FileName, FileMode.Open))
                    {
                        lornerex.Welmerio.Data.bbDataIVRidicTest d = new Welmerio.Data.bbDataIVRidicTest();
                        d.LoadFromStream(f);
                        data.Paste(t1, d);
                    }
                }
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
            UpdateScreen();
        }

        public void CenterScreen()
        {
            if (data.Activities.Items.Count == 0)
            {
                dataIVNormy.Timeline.SetRange(DateTime.Now.AddMonths(-6), DateTime.Now, 30);
            }
            else
            {
                dataIVNormy.Timeline.SetRange(data.CAS_OD, data.CAS_DO, 30);
            }

            dataIVNormy.Timeline.Invalidate();
        }

        private void mnuWindowCenter_Click(object? sender, System.EventArgs e)
        {
            CenterScreen();
        }

        private void mnuFileNew_Click(object? sender, EventArgs e)
        {
            data.Clear();

            fileName = null;

            UpdateScreen();
        }

        private void mnuDokladAdd_Click(object? sender, EventArgs e)
        {
            data.Doklady.Items.Add(new lornerex.Welmerio.Data.bbDataIVRidicTestDoklad(
                lornerex.Welmerio.AetrIII.Core.AetrDoklad.AetrDokladType.ImportNoremDat, dataIVNormy.Timeline.SelectionStart.ToUniversalTime(), dataIVNormy.Timeline.SelectionEnd.ToUniversalTime()
            ));

            UpdateScreen();
        }

        private void mnuDokladRemove_Click(object? sender, EventArgs e)
        {
            DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime t2 = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();

            int i = 0;
            while (i < data.Doklady.Items.Count)
            {
                lornerex.Welmerio.Data.bbDataIVRidicTestDoklad d = data.Doklady.Items[i];

                if (d.CAS_OD > t2 || d.CAS_DO < t1)
                {
                    i++;
                    continue;
                }

                data.Doklady.Items.RemoveAt(i);
            }

            UpdateScreen();
        }

        private void mnuRefreshScreen_Click(object? sender, EventArgs e)
        {
            UpdateScreen();
        }

        private void mnuSmenaStartStat_Click(object? sender, EventArgs e)
        {
            using (WELMERIO.FastII.frmFastIIStaty frmS = new WELMERIO.FastII.frmFastIIStaty(appInfo))
            {
                if (frmS.ShowDialog(this) != DialogResult.OK)
                    return;

                string st = frmS.Stat.KOD;

                lornerex.Welmerio.Data.bbDataIVRidicTestSmena d = new lornerex.Welmerio.Data.bbDataIVRidicTestSmena();
                d.Cas = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
                d.Stat = st;
                d.Typ = lornerex.Welmerio.Data.bbDataIVRidicTestSmena.TypSmeny.begin;

                data.Smeny.Items.Add(d);
                data.Smeny.Items.Sort();
            }

            UpdateScreen();
        }

        private void mnuSmenaEndStat_Click(object? sender, EventArgs e)
        {
            using (WELMERIO.FastII.frmFastIIStaty frmS = new WELMERIO.FastII.frmFastIIStaty(appInfo))
            {
                if (frmS.ShowDialog(this) != DialogResult.OK)
                    return;

                string st = frmS.Stat.KOD;

                lornerex.Welmerio.Data.bbDataIVRidicTestSmena d = new lornerex.Welmerio.Data.bbDataIVRidicTestSmena();
                d.Cas = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
                d.Stat = st;
                d.Typ = lornerex.Welmerio.Data.bbDataIVRidicTestSmena.TypSmeny.end;

                data.Smeny.Items.Add(d);
            }

            UpdateScreen();
        }

        private void mnuSmenaClear_Click(object? sender, EventArgs e)
        {
            DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime t2 = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();

            int i = 0;
            while (i < data.Smeny.Items.Count)
            {
                lornerex.Welmerio.Data.bbDataIVRidicTestSmena d = data.Smeny.Items[i];

                if (d.Cas < t1 || d.Cas > t2)
                {
                    i++;
                    continue;
                }

                data.Smeny.Items.Remove(d);
            }

            UpdateScreen();
        }

        private void mnuOpravyAdd_Click(object? sender, EventArgs e)
        {
            DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime t2 = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();

            data.Doklady.Items.Add(new lornerex.Welmerio.Data.bbDataIVRidicTestDoklad(
               lornerex.Welmerio.AetrIII.Core.AetrDoklad.AetrDokladType.OpravaServise,
               t1, t2
               ));

            UpdateScreen();
        }

        private void mnuOpravyRemove_Click(object? sender, EventArgs e)
        {
            DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime t2 = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();

            int i = 0;
            while (i < data.Doklady.Items.Count)
            {
                lornerex.Welmerio.Data.bbDataIVRidicTestDoklad d = data.Doklady.Items[i];

                if (d.CAS_OD < t1 || d.CAS_DO > t2)
                {
                    i++;
                    continue;
                }

                data.Doklady.Items.Remove(d);
            }

            UpdateScreen();
        }

        private void mnuOpravyAct_Click(object? sender, EventArgs e)
        {
            DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime t2 = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();

            data.OpravyAktivit.Add(new lornerex.Welmerio.AetrIII.Core.AetrFix(
                0, t1, t2, DateTime.UtcNow, a.h.므믪(), a.h.므믪(),
                a.h.바믇(), a.h.믾()));

            UpdateScreen();
        }

        private void mnuOpravyActClear_Click(object? sender, EventArgs e)
        {
            DateTime t1 = dataIVNormy.Timeline.SelectionStart.ToUniversalTime();
            DateTime t2 = dataIVNormy.Timeline.SelectionEnd.ToUniversalTime();

            int i = 0;
            while (i < data.OpravyAktivit.Count)
            {
                lornerex.Welmerio.AetrIII.Core.AetrFix d = data.OpravyAktivit[i];

                if (d.CAS_OD < t1 || d.CAS_OD > t2)
                {
                    i++;
                    continue;
                }

                data.OpravyAktivit.Remove(d);
            }

            UpdateScreen();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTESTY_NOREM));
            tlbEvents = new System.Windows.Forms.ToolStrip();
            butAccept = new System.Windows.Forms.ToolStripButton();
            butCancel = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            mnuFile = new System.Windows.Forms.ToolStripDropDownButton();
            mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileSaveActiveInterval = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileOpenActiveInterval = new System.Windows.Forms.ToolStripMenuItem();
            sepSearch = new System.Windows.Forms.ToolStripSeparator();
            butCopy = new System.Windows.Forms.ToolStripButton();
            butPaste = new System.Windows.Forms.ToolStripButton();
            butDelete = new System.Windows.Forms.ToolStripButton();
            mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            mnuActJizda = new System.Windows.Forms.ToolStripButton();
            mnuActPauza = new System.Windows.Forms.ToolStripButton();
            mnuActProstoj = new System.Windows.Forms.ToolStripButton();
            mnuActTankovani = new System.Windows.Forms.ToolStripButton();
            mnuActOsadka = new System.Windows.Forms.ToolStripButton();
            toolStripMenuItem25 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem18 = new System.Windows.Forms.ToolStripDropDownButton();
            mnuDokladAdd = new System.Windows.Forms.ToolStripMenuItem();
            mnuDokladRemove = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem20 = new System.Windows.Forms.ToolStripDropDownButton();
            mnuSmenaStartStat = new System.Windows.Forms.ToolStripMenuItem();
            mnuSmenaEndStat = new System.Windows.Forms.ToolStripMenuItem();
            mnuSmenaClear = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem21 = new System.Windows.Forms.ToolStripDropDownButton();
            mnuOpravyAdd = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
            mnuOpravyRemove = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem24 = new System.Windows.Forms.ToolStripDropDownButton();
            mnuOpravyAct = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
            mnuOpravyActClear = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            butRefresh = new System.Windows.Forms.ToolStripButton();
            butCenter = new System.Windows.Forms.ToolStripButton();
            panChanels = new System.Windows.Forms.Panel();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            dataIVNormy = new lornerex.Welmerio.Design.DataIV.DataIVNormy();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            ms = new System.Windows.Forms.ToolStripDropDownButton();
            mnuNormaPrace = new System.Windows.Forms.ToolStripMenuItem();
            mnuNormaPracovniDoba = new System.Windows.Forms.ToolStripMenuItem();
            tlbEvents.SuspendLayout();
            SuspendLayout();
            // 
            // tlbEvents
            // 
            tlbEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { butAccept, butCancel, toolStripSeparator5, mnuFile, sepSearch, butCopy, butPaste, butDelete, mnuSep1, mnuActJizda, mnuActPauza, mnuActProstoj, mnuActTankovani, mnuActOsadka, toolStripMenuItem25, ms, toolStripSeparator4, toolStripMenuItem18, toolStripMenuItem20, toolStripMenuItem21, toolStripMenuItem24, toolStripSeparator10, butRefresh, butCenter });
            tlbEvents.Location = new System.Drawing.Point(10, 10);
            tlbEvents.Name = "tlbEvents";
            tlbEvents.Size = new System.Drawing.Size(1095, 25);
            tlbEvents.TabIndex = 8;
            // 
            // butAccept
            // 
            butAccept.AutoToolTip = false;
            butAccept.Image = (System.Drawing.Image)resources.GetObject("butAccept.Image");
            butAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            butAccept.Name = "butAccept";
            butAccept.Size = new System.Drawing.Size(87, 22);
            butAccept.Text = "Uživ. změny";
            butAccept.Click += butAccept_Click;
            // 
            // butCancel
            // 
            butCancel.AutoToolTip = false;
            butCancel.Image = (System.Drawing.Image)resources.GetObject("butCancel.Image");
            butCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            butCancel.Name = "butCancel";
            butCancel.Size = new System.Drawing.Size(57, 22);
            butCancel.Text = "Zruš.";
            butCancel.Click += butCancel_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // mnuFile
            // 
            mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuFileNew, toolStripMenuItem1, mnuFileSave, mnuFileSaveAs, mnuFileOpen, toolStripMenuItem3, mnuFileSaveActiveInterval, mnuFileOpenActiveInterval });
            mnuFile.Image = (System.Drawing.Image)resources.GetObject("mnuFile.Image");
            mnuFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            mnuFile.Name = "mnuFile";
            mnuFile.Size = new System.Drawing.Size(74, 22);
            mnuFile.Text = "Soubor";
            // 
            // mnuFileNew
            // 
            mnuFileNew.Name = "mnuFileNew";
            mnuFileNew.Size = new System.Drawing.Size(189, 22);
            mnuFileNew.Text = "Nový";
            mnuFileNew.Click += mnuFileNew_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(186, 6);
            // 
            // mnuFileSave
            // 
            mnuFileSave.Name = "mnuFileSave";
            mnuFileSave.Size = new System.Drawing.Size(189, 22);
            mnuFileSave.Text = "Uložit";
            mnuFileSave.Click += mnuFileSave_Click;
            // 
            // mnuFileSaveAs
            // 
            mnuFileSaveAs.Name = "mnuFileSaveAs";
            mnuFileSaveAs.Size = new System.Drawing.Size(189, 22);
            mnuFileSaveAs.Text = "Uložit jako...";
            mnuFileSaveAs.Click += mnuFileSaveAs_Click;
            // 
            // mnuFileOpen
            // 
            mnuFileOpen.Name = "mnuFileOpen";
            mnuFileOpen.Size = new System.Drawing.Size(189, 22);
            mnuFileOpen.Text = "Otevřít...";
            mnuFileOpen.Click += mnuFileOpen_Click;
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(186, 6);
            // 
            // mnuFileSaveActiveInterval
            // 
            mnuFileSaveActiveInterval.Name = "mnuFileSaveActiveInterval";
            mnuFileSaveActiveInterval.Size = new System.Drawing.Size(189, 22);
            mnuFileSaveActiveInterval.Text = "Vyřízni výběr...";
            mnuFileSaveActiveInterval.Click += mnuFileSaveActiveInterval_Click;
            // 
            // mnuFileOpenActiveInterval
            // 
            mnuFileOpenActiveInterval.Name = "mnuFileOpenActiveInterval";
            mnuFileOpenActiveInterval.Size = new System.Drawing.Size(189, 22);
            mnuFileOpenActiveInterval.Text = "Vložit v poz. kurzoru...";
            mnuFileOpenActiveInterval.Click += mnuFileOpenActiveInterval_Click;
            // 
            // sepSearch
            // 
            sepSearch.Name = "sepSearch";
            sepSearch.Size = new System.Drawing.Size(6, 25);
            // 
            // butCopy
            // 
            butCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            butCopy.Image = (System.Drawing.Image)resources.GetObject("butCopy.Image");
            butCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            butCopy.Name = "butCopy";
            butCopy.Size = new System.Drawing.Size(23, 22);
            butCopy.Text = "Kopíruj";
            butCopy.Click += mnuEditCopy_Click;
            // 
            // butPaste
            // 
            butPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            butPaste.Image = (System.Drawing.Image)resources.GetObject("butPaste.Image");
            butPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            butPaste.Name = "butPaste";
            butPaste.Size = new System.Drawing.Size(23, 22);
            butPaste.Text = "Vlož";
            butPaste.Click += mnuEditPaste_Click;
            // 
            // butDelete
            // 
            butDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            butDelete.Image = (System.Drawing.Image)resources.GetObject("butDelete.Image");
            butDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            butDelete.Name = "butDelete";
            butDelete.Size = new System.Drawing.Size(23, 22);
            butDelete.Text = "Vymaž";
            butDelete.Click += mnuEditDelete_Click;
            // 
            // mnuSep1
            // 
            mnuSep1.Name = "mnuSep1";
            mnuSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // mnuActJizda
            // 
            mnuActJizda.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            mnuActJizda.Image = (System.Drawing.Image)resources.GetObject("mnuActJizda.Image");
            mnuActJizda.ImageTransparentColor = System.Drawing.Color.Magenta;
            mnuActJizda.Name = "mnuActJizda";
            mnuActJizda.Size = new System.Drawing.Size(23, 22);
            mnuActJizda.Text = "Řízení";
            mnuActJizda.Click += mnuActJizda_Click;
            // 
            // mnuActPauza
            // 
            mnuActPauza.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            mnuActPauza.Image = (System.Drawing.Image)resources.GetObject("mnuActPauza.Image");
            mnuActPauza.ImageTransparentColor = System.Drawing.Color.Magenta;
            mnuActPauza.Name = "mnuActPauza";
            mnuActPauza.Size = new System.Drawing.Size(23, 22);
            mnuActPauza.Text = "Pauza";
            mnuActPauza.Click += mnuActPauza_Click;
            // 
            // mnuActProstoj
            // 
            mnuActProstoj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            mnuActProstoj.Image = (System.Drawing.Image)resources.GetObject("mnuActProstoj.Image");
            mnuActProstoj.ImageTransparentColor = System.Drawing.Color.Magenta;
            mnuActProstoj.Name = "mnuActProstoj";
            mnuActProstoj.Size = new System.Drawing.Size(23, 22);
            mnuActProstoj.Text = "Jiná práce";
            mnuActProstoj.Click += mnuActProstoj_Click;
            // 
            // mnuActTankovani
            // 
            mnuActTankovani.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            mnuActTankovani.Image = (System.Drawing.Image)resources.GetObject("mnuActTankovani.Image");
            mnuActTankovani.ImageTransparentColor = System.Drawing.Color.Magenta;
            mnuActTankovani.Name = "mnuActTankovani";
            mnuActTankovani.Size = new System.Drawing.Size(23, 22);
            mnuActTankovani.Text = "Tankování";
            mnuActTankovani.Click += mnuActTankovani_Click;
            // 
            // mnuActOsadka
            // 
            mnuActOsadka.Image = (System.Drawing.Image)resources.GetObject("mnuActOsadka.Image");
            mnuActOsadka.ImageTransparentColor = System.Drawing.Color.Magenta;
            mnuActOsadka.Name = "mnuActOsadka";
            mnuActOsadka.Size = new System.Drawing.Size(66, 22);
            mnuActOsadka.Text = "Osádka";
            mnuActOsadka.Click += mnuActOsadka_Click;
            // 
            // toolStripMenuItem25
            // 
            toolStripMenuItem25.Name = "toolStripMenuItem25";
            toolStripMenuItem25.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripMenuItem18
            // 
            toolStripMenuItem18.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuDokladAdd, mnuDokladRemove });
            toolStripMenuItem18.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripMenuItem18.Name = "toolStripMenuItem18";
            toolStripMenuItem18.Size = new System.Drawing.Size(54, 22);
            toolStripMenuItem18.Text = "Data";
            // 
            // mnuDokladAdd
            // 
            mnuDokladAdd.Name = "mnuDokladAdd";
            mnuDokladAdd.Size = new System.Drawing.Size(123, 22);
            mnuDokladAdd.Text = "Přidej";
            mnuDokladAdd.Click += mnuDokladAdd_Click;
            // 
            // mnuDokladRemove
            // 
            mnuDokladRemove.Name = "mnuDokladRemove";
            mnuDokladRemove.Size = new System.Drawing.Size(123, 22);
            mnuDokladRemove.Text = "Odeber";
            mnuDokladRemove.Click += mnuDokladRemove_Click;
            // 
            // toolStripMenuItem20
            // 
            toolStripMenuItem20.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuSmenaStartStat, mnuSmenaEndStat, mnuSmenaClear });
            toolStripMenuItem20.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripMenuItem20.Name = "toolStripMenuItem20";
            toolStripMenuItem20.Size = new System.Drawing.Size(56, 22);
            toolStripMenuItem20.Text = "Směny";
            // 
            // mnuSmenaStartStat
            // 
            mnuSmenaStartStat.Name = "mnuSmenaStartStat";
            mnuSmenaStartStat.Size = new System.Drawing.Size(145, 22);
            mnuSmenaStartStat.Text = "Začátek směny (stát)";
            mnuSmenaStartStat.Click += mnuSmenaStartStat_Click;
            // 
            // mnuSmenaEndStat
            // 
            mnuSmenaEndStat.Name = "mnuSmenaEndStat";
            mnuSmenaEndStat.Size = new System.Drawing.Size(145, 22);
            mnuSmenaEndStat.Text = "Konec směny (stát)";
            mnuSmenaEndStat.Click += mnuSmenaEndStat_Click;
            // 
            // mnuSmenaClear
            // 
            mnuSmenaClear.Name = "mnuSmenaClear";
            mnuSmenaClear.Size = new System.Drawing.Size(145, 22);
            mnuSmenaClear.Text = "Odeber";
            mnuSmenaClear.Click += mnuSmenaClear_Click;
            // 
            // toolStripMenuItem21
            // 
            toolStripMenuItem21.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuOpravyAdd, toolStripMenuItem22, mnuOpravyRemove });
            toolStripMenuItem21.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripMenuItem21.Name = "toolStripMenuItem21";
            toolStripMenuItem21.Size = new System.Drawing.Size(63, 22);
            toolStripMenuItem21.Text = "Servis";
            // 
            // mnuOpravyAdd
            // 
            mnuOpravyAdd.Name = "mnuOpravyAdd";
            mnuOpravyAdd.Size = new System.Drawing.Size(178, 22);
            mnuOpravyAdd.Text = "Přidej";
            mnuOpravyAdd.Click += mnuOpravyAdd_Click;
            // 
            // toolStripMenuItem22
            // 
            toolStripMenuItem22.Name = "toolStripMenuItem22";
            toolStripMenuItem22.Size = new System.Drawing.Size(175, 6);
            // 
            // mnuOpravyRemove
            // 
            mnuOpravyRemove.Name = "mnuOpravyRemove";
            mnuOpravyRemove.Size = new System.Drawing.Size(178, 22);
            mnuOpravyRemove.Text = "Odeber";
            mnuOpravyRemove.Click += mnuOpravyRemove_Click;
            // 
            // toolStripMenuItem24
            // 
            toolStripMenuItem24.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuOpravyAct, toolStripMenuItem23, mnuOpravyActClear });
            toolStripMenuItem24.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripMenuItem24.Name = "toolStripMenuItem24";
            toolStripMenuItem24.Size = new System.Drawing.Size(58, 22);
            toolStripMenuItem24.Text = "Fixy";
            // 
            // mnuOpravyAct
            // 
            mnuOpravyAct.Name = "mnuOpravyAct";
            mnuOpravyAct.Size = new System.Drawing.Size(262, 22);
            mnuOpravyAct.Text = "Přidej";
            mnuOpravyAct.Click += mnuOpravyAct_Click;
            // 
            // toolStripMenuItem23
            // 
            toolStripMenuItem23.Name = "toolStripMenuItem23";
            toolStripMenuItem23.Size = new System.Drawing.Size(259, 6);
            // 
            // mnuOpravyActClear
            // 
            mnuOpravyActClear.Name = "mnuOpravyActClear";
            mnuOpravyActClear.Size = new System.Drawing.Size(262, 22);
            mnuOpravyActClear.Text = "Odeber";
            mnuOpravyActClear.Click += mnuOpravyActClear_Click;
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // butRefresh
            // 
            butRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            butRefresh.Image = (System.Drawing.Image)resources.GetObject("butRefresh.Image");
            butRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            butRefresh.Name = "butRefresh";
            butRefresh.Size = new System.Drawing.Size(23, 22);
            butRefresh.ToolTipText = "F5";
            butRefresh.Click += mnuRefreshScreen_Click;
            // 
            // butCenter
            // 
            butCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            butCenter.Image = (System.Drawing.Image)resources.GetObject("butCenter.Image");
            butCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            butCenter.Name = "butCenter";
            butCenter.Size = new System.Drawing.Size(74, 22);
            butCenter.Text = "Celý interval";
            butCenter.Click += mnuWindowCenter_Click;
            // 
            // panChanels
            // 
            panChanels.Dock = System.Windows.Forms.DockStyle.Top;
            panChanels.Location = new System.Drawing.Point(10, 35);
            panChanels.Name = "panChanels";
            panChanels.Padding = new System.Windows.Forms.Padding(0, 16, 0, 0);
            panChanels.Size = new System.Drawing.Size(1095, 8);
            panChanels.TabIndex = 9;
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.DefaultExt = ".adc";
            saveFileDialog1.Filter = "Data ŘV|*.adc";
            // 
            // openFileDialog1
            // 
            openFileDialog1.DefaultExt = ".adc";
            openFileDialog1.FileName = "TextFile1.txt";
            openFileDialog1.Filter = "Data ŘV|*.adc";
            // 
            // dataIVNormy
            // 
            dataIVNormy.BackColor = System.Drawing.SystemColors.Window;
            dataIVNormy.Dock = System.Windows.Forms.DockStyle.Fill;
            dataIVNormy.Location = new System.Drawing.Point(10, 43);
            dataIVNormy.Name = "dataIVNormy";
            dataIVNormy.Size = new System.Drawing.Size(1095, 643);
            dataIVNormy.SuspendGraphRangeChange = false;
            dataIVNormy.TabIndex = 10;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // ms
            // 
            ms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            ms.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuNormaPrace, mnuNormaPracovniDoba });
            ms.Image = (System.Drawing.Image)resources.GetObject("ms.Image");
            ms.ImageTransparentColor = System.Drawing.Color.Magenta;
            ms.Name = "ms";
            ms.Size = new System.Drawing.Size(57, 22);
            ms.Text = "Norma";
            // 
            // mnuNormaPrace
            // 
            mnuNormaPrace.Name = "mnuNormaPrace";
            mnuNormaPrace.Size = new System.Drawing.Size(180, 22);
            mnuNormaPrace.Text = "Denní doba práce";
            mnuNormaPrace.Click += new System.EventHandler(this.mnuNormaPrace_Click);
            // 
            // mnuNormaPracovniDoba
            // 
            mnuNormaPracovniDoba.Name = "mnuNormaPracovniDoba";
            mnuNormaPracovniDoba.Size = new System.Drawing.Size(180, 22);
            mnuNormaPracovniDoba.Text = "Denní pracovní doba";
            mnuNormaPracovniDoba.Click += new System.EventHandler(this.mnuNormaPracovniDoba_Click);
            // 
            // frmTESTY_NOREM
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(1115, 696);
            Controls.Add(dataIVNormy);
            Controls.Add(panChanels);
            Controls.Add(tlbEvents);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmTESTY_NOREM";
            Padding = new System.Windows.Forms.Padding(10);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Programový modul  Testy norem";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            tlbEvents.ResumeLayout(false);
            tlbEvents.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tlbEvents;
        public System.Windows.Forms.ToolStripButton butAccept;
        public System.Windows.Forms.ToolStripButton butCancel;
        public System.Windows.Forms.ToolStripSeparator sepSearch;
        private System.Windows.Forms.Panel panChanels;
        private System.Windows.Forms.ToolStripButton butCopy;
        private System.Windows.Forms.ToolStripButton butPaste;
        private System.Windows.Forms.ToolStripButton butDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private lornerex.Welmerio.Design.DataIV.DataIVNormy dataIVNormy;
        private System.Windows.Forms.ToolStripButton butRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton mnuActJizda;
        private System.Windows.Forms.ToolStripButton mnuActPauza;
        private System.Windows.Forms.ToolStripButton mnuActOsadka;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton butCenter;
        private System.Windows.Forms.ToolStripDropDownButton toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem mnuDokladAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuDokladRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem22;
        private System.Windows.Forms.ToolStripDropDownButton toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem mnuOpravyAct;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem mnuOpravyActClear;
        private System.Windows.Forms.ToolStripDropDownButton toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem mnuSmenaStartStat;
        private System.Windows.Forms.ToolStripMenuItem mnuSmenaEndStat;
        private System.Windows.Forms.ToolStripButton mnuActProstoj;
        private System.Windows.Forms.ToolStripDropDownButton toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem mnuOpravyAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuOpravyRemove;
        private System.Windows.Forms.ToolStripDropDownButton mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveActiveInterval;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpenActiveInterval;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.ToolStripButton mnuActTankovani;
        private System.Windows.Forms.ToolStripMenuItem mnuSmenaClear;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem25;
        private System.Windows.Forms.ToolStripDropDownButton ms;
        private System.Windows.Forms.ToolStripMenuItem mnuNormaPrace;
        private System.Windows.Forms.ToolStripMenuItem mnuNormaPracovniDoba;

        public static lornerex.App.bbVersionText v00 = new lornerex.App.bbVersionText(a.h.밆밡(), a.h.밆뮽());
        public static lornerex.App.bbVersionText v01 = new lornerex.App.bbVersionText(a.h.밆므(), a.h.밆밆());
    }
}
