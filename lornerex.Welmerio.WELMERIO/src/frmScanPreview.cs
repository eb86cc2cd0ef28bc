using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using lornerex.App;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.WELMERIO
{
    /// <summary>
    /// Formulář pro náhled skenu kotoučku, s možností hledat středy a vytvářet datové záznamy
    /// </summary>
    public partial class frmScanPreview : Form
    {
        #region Statické - resourcestringy

        #region Verze

        public static bbVersionText v001 = new bbVersionText("2011-01-01", "Initial version.");
        public static bbVersionText v002 = new bbVersionText("2011-01-01", "Initial version.");

        #endregion

        #region Defaultní hlášky

        /// <summary>
        /// Ok
        /// </summary>
        public static bbL strOKButton = new bbL("OK", "OK");

        /// <summary>
        /// Probíhá načítání obrazu ze skeneru
        /// </summary>
        public static bbL strProbihaNacitaniObrazu = new bbL("Probíhá načítaní skenu...", "Scan reading...");

        /// <summary>
        /// Probíhá hledání středů
        /// </summary>
        public static bbL strProhledavaniObrazu = new bbL("Probíhá vyhledávání středů...", "Finding of centers...");

        /// <summary>
        /// Mazaní souboru
        /// </summary>
        public static bbL strRemoveCaption = new bbL("Mazaní skenu", "Removing of scan");

        /// <summary>
        /// Mazaní souboru
        /// </summary>
        public static bbL strRemoveText = new bbL("Chyba mazání souboru:\n", "Removing error:\n");

        /// <summary>
        /// Ukládaní souboru
        /// </summary>
        public static bbL strSaveFault = new bbL("Chyba při ukládaní skenu!", "Error while saving of scan");

        #endregion

        #endregion

        #region Statické - nastavení

        /// <summary>
        /// Metoda řazení
        /// </summary>
        public static bbAppSetting<long> SET_SortMethod = new bbAppSetting<long>(0, 0);

        /// <summary>
        /// 45.555.. minutová rychlost
        /// </summary>
        public static bbAppSetting<bool> SET_Speeds = new bbAppSetting<bool>(0, false);

        /// <summary>
        /// Po stisku tlačítka OK se vymaže raw data adresář na diskému, kromě posledních 7 dnů
        /// </summary>
        public static bbAppSetting<bool> SET_AutoRemove = new bbAppSetting<bool>(0, false);

        /// <summary>
        /// Hodnota kontrastu
        /// </summary>
        public static bbAppSetting<Int32> SET_Contrast = new bbAppSetting<Int32>(0, 0);

        /// <summary>
        /// Hodnota jasu
        /// </summary>
        public static bbAppSetting<Int32> SET_Brightness = new bbAppSetting<Int32>(0, 0);

        /// <summary>
        /// Nastavení skeneru
        /// </summary>
        public static bbAppSetting<string> SET_WIADevice = new bbAppSetting<string>(0, null);

        #endregion
                        
        #region Privátní proměnné pro komponentu

        /// <summary>
        /// Scanner přes WIA
        /// </summary>
        private lornerex.Libs.Wia.WiaScanner m_Scanner = null;

        #endregion

        #region Privátní proměnné

        /// <summary>
        /// Progress
        /// </summary>
        private Welmerio.Forms.TG_WAIT m_Dlg_Wait = new Welmerio.Forms.TG_WAIT();

        /// <summary>
        /// Seznam nalezených středů
        /// </summary>
        private List<ScanCenter> m_Centers = new List<ScanCenter>();

        /// <summary>
        /// Nastavení skenování
        /// </summary>
        private Objects.bbDATABLOCK_KOT_EDIT_SETUP m_SCAN_SETUP = Objects.bbDATABLOCK_KOT_EDIT_SETUP.Default;

        /// <summary>
        /// CAS_OD pro vyhledávání
        /// </summary>
        private DateTime m_CAS_OD = DateTime.MinValue;

        /// <summary>
        /// ID ridice
        /// </summary>
        private long m_ID_RIDICI = 0;

        /// <summary>
        /// ID vozidla
        /// </summary>
        private long m_ID_VOZIDLA = 0;

        /// <summary>
        /// Info o DB
        /// </summary>
        private Bussiness.bbDBAppInfo m_Info = null;

        /// <summary>
        /// Editovaný bitmaps
        /// </summary>
        private Bitmap m_PreviewImage = null;

        /// <summary>
        /// Aktuální poloha myši
        /// </summary>
        private PointF m_actMousePos;

        /// <summary>
        /// Aktuálně posouvaný střed
        /// </summary>
        private ScanCenter m_actCenter = null;

        /// <summary>
        /// Cesta k souboru
        /// </summary>
        private string m_OpenedImagePath = string.Empty;

        /// <summary>
        /// Seznam kotoučků
        /// </summary>
        public List<Objects.bbDATABLOCK_KOT> Kotoucky = new List<lornerex.Welmerio.Objects.bbDATABLOCK_KOT>();

        #endregion

        #region Konstruktory a destruktory

        /// <summary>
        /// Defaultní konstruktor
        /// </summary>
        public frmScanPreview(lornerex.App.bbLng lng)
        {
            // This constructor loads no settings and no scanner, so m_Scanner stays null.
            InitializeComponent();

            // Udělám si lokalizaci
            bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);
        }

        /// <summary>
        /// Konstruktor se vstupním souborem 
        /// </summary>
        /// <param name="info">Informace o DB</param>
        /// <param name="CAS_OD">Výchozí datum</param>
        /// <param name="ID_RIDICI">ID řidiče</param>
        /// <param name="ID_VOZIDLA">ID vozidla</param>
        public frmScanPreview(Bussiness.bbDBAppInfo info, DateTime CAS_OD, long ID_RIDICI, long ID_VOZIDLA)
        {
            // Uložím si info o DB
            m_Info = info;

            // Nastavím čas
            m_CAS_OD = CAS_OD;

            // Nastavím ID ridiče
            m_ID_RIDICI = ID_RIDICI;

            // Nastavím ID vozidla
            m_ID_VOZIDLA = ID_VOZIDLA;

            // Inicializuji komponentu
            InitializeComponent();

            // Udělám si lokalizaci
            bbLocalizationWinForms.Localize(lornerex.App.bbApp.Lng, this, null);

            // Načtu mi setup
            this.OnSettingsEditLoad();

            // Načtu WIA
            try
            {
                // Načtu objekt wia
                m_Scanner = new lornerex.Libs.Wia.WiaScanner();

                // Poslední scanner
                m_Scanner.LastDeviceID = SET_WIADevice.GetValue(string.Empty);
            }
            catch (Exception e)
            {
                // The form still opens without a scanner, and m_Scanner may then be null.
                MessageBox.Show("Chyba WIA skeneru: " + e.Message);
            }

            // Načtu setup
            m_SCAN_SETUP = Objects.bbDATABLOCK_KOT_EDIT_SETUP.LoadFromSetup(Objects.bbDATABLOCK_KOT_EDIT_SETUP_GROUP.SCAN);

            // Načtu triger
            Int64 trigger = SET_SortMethod.GetValue(1);

            // Podle metody řazení nastavím check
            sortTopDown.Checked = trigger == 1;
            // Only one button ends up checked. A stored value outside 1 to 4 leaves none checked.
            sortBottomUp.Checked = trigger == 2;
            sortLeftToRight.Checked = trigger == 3;
            sortRightToLeft.Checked = trigger == 4;

            // Datum
            dtpDate.Value = DateTime.Now.AddDays(-1);
            // MinValue means no start date was passed, so the default of yesterday stays.
            if (CAS_OD != DateTime.MinValue) dtpDate.Value = CAS_OD;

            // Vypočítám náhledy souborů
            this.LoadFiles();
        }

        #endregion

        #region PŘETÍŽENÉ - EVENTY FORMULÁŘE A OSTATNÍ EVENTY SKUPINY SELF

        /// <summary>
        /// Zavřu okno
        /// </summary>
        private void frmScanPreview_Load(object sender, EventArgs e)
        {
            // Pokud není povolen přístup ke komponentě
            if (!bbLicense.CheckScan())
            {
                // This handler is wired to Shown, so the licence check runs after the window first
                // appears.
                Close();
                return;
            }
        }

        /// <summary>
        /// Zavření okna
        /// </summary>
        private void frmScanPreview_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
                
        #endregion

        #region Comboboxy

        /// <summary>
        /// Uloží aktuální nastavení formdat
        /// </summary>
        private void SaveScanFormVariables()
        {
            SET_Speeds.Value_USER = checkSpeed.Checked;
            SET_AutoRemove.Value_USER = checkAutoRemove.Checked;
            SET_Contrast.Value_USER = trbContrast.Value;
            SET_Brightness.Value_USER = trbBrightness.Value;

            // Poslední nastavení skeneru
            if (m_Scanner != null) SET_WIADevice.Value_USER = m_Scanner.LastDeviceID;
        }

        /// <summary>
        /// Načtu nastavení z okna
        /// </summary>
        private void OnSettingsEditLoad()
        {
            checkSpeed.Checked = SET_Speeds.GetValue(false);
            checkAutoRemove.Checked = SET_AutoRemove.GetValue(false);
            // Unset values default to 50. Assigning a value outside the scrollbar's Minimum to
            // Maximum range throws.
            trbContrast.Value = SET_Contrast.GetValue(50);
            trbBrightness.Value = SET_Brightness.GetValue(50);
        }

        /// <summary>
        /// Projde adresář a pokud je soubor starší než 7 dnů, tak vymaže ho
        /// </summary>
        private void RemoveSourceFiles()
        {
            try
            {
                foreach (var file in System.IO.Directory.GetFiles(bbStorage.ScanDataPath, "*.jpg"))
                {
                    // Age is judged by last access time. Because the try surrounds the loop, one
                    // failing delete ends the pass for the remaining files.
                    DateTime dt = System.IO.File.GetLastAccessTime(file);

                    // Dávám limit na 7 dnů
                    if (DateTime.Now > (dt.AddDays(7))) System.IO.File.Delete(file);
                }
            }
            catch { }
        }

        /// <summary>
        /// Vrátí true, pokud se hodnoty liší nejvýše o 20
        /// </summary>
        private bool IsUnder(double one, double two)
        {
            // The bound is inclusive: a gap of exactly 20 still counts as aligned. Units are those
            // of X/Y, which are millimetres for detected centers.
            return Math.Abs(two - one) <= 20;
        }

        /// <summary>
        /// Zarovnává centra
        /// </summary>
        private void CenterAlign(ScanCenter c, int i0)
        {
            for (int i = i0; i < m_Centers.Count; i++)
            {
                ScanCenter next = m_Centers[i];

                if (IsUnder(c.OneX, next.OneX)) next.OneX = c.OneX;
                if (IsUnder(c.OneY, next.OneY)) next.OneY = c.OneY;
            }
        }

        /// <summary>
        /// Zarovná centra
        /// </summary>
        public void CentersAlign()
        {
            // OneX/OneY are reset from the real position on every call, so snapping never builds
            // up across repeated sorts or drags.
            foreach (var center in m_Centers)
            {
                center.OneX = center.X;
                center.OneY = center.Y;
            }

            // Each center snaps later ones that lie within 20 of it on either axis, so discs in
            // roughly one row or column sort as equal on that axis. Snapped values pass on down
            // the list: Y = 40, 55, 70 becomes 40, 40, 70, because 70 is compared with 40 both
            // times.
            for (int i = 0; i < m_Centers.Count - 1; i++)
            {
                CenterAlign(m_Centers[i], i + 1);
            }
        }

        /// <summary>
        /// Zajistí správné založení datových záznamů
        /// </summary>
        public void SortCenters(int method)
        {
            // Zarovnám středy na osu
            this.CentersAlign();

            foreach (var center in m_Centers)
            {
                center.SortMethod = method;
            }

            // CompareTo reads only this.SortMethod, so every center must have it set before
            // sorting. List.Sort is not stable, so centers with equal OneX and OneY may end up in
            // either order.
            m_Centers.Sort();
        }

        /// <summary>
        /// DEFINOVANÉ metody
        /// </summary>
        public void PrepareDates()
        {
            // Centers are re-sorted before dates are dealt out, because dates follow list order.
            // If no sort button is checked, for instance after a stored method outside 1 to 4,
            // this falls back to method 1.
            if (sortTopDown.Checked) SortCenters(1);
            else if (sortBottomUp.Checked) SortCenters(2);
            else if (sortLeftToRight.Checked) SortCenters(3);
            else if (sortRightToLeft.Checked) SortCenters(4);
            else SortCenters(1);

            // Průchod datemi
            DateTime date = lornerex.bbDateTime.StartOfTheDay(dtpDate.Value);

            // Rozdělím mi dny
            foreach (var center in m_Centers)
            {
                // Pokud není date definován, tak něco udělám
                if (!center.DATE_DEFINED)
                {
                    // Dates are dealt backwards from the picked day, one day per center in sorted
                    // order. A center with a defined date keeps it but still uses up its day. For
                    // sorted A (open), B (defined), C (open) and day D: A gets D, B keeps its own
                    // date, C gets D-2.
                    center.DATE_VALUE = date;
                    date = date.AddDays(-1);
                }
                else
                {
                    // Pokud je defiován den, tak jedu dle něj
                    date = date.AddDays(-1);
                }
            }
        }

        #endregion

        #region Privátní metody

        /// <summary>
        /// Renderovanní náhledu
        /// </summary>
        private void OnView(System.Drawing.Graphics g)
        {
            if (m_PreviewImage == null) return;

            // Nakreslím kotouček
            // At its size at 300 DPI in millimetres: without a size Mono's libgdiplus draws one
            // pixel per millimetre.
            g.DrawImage(m_PreviewImage, 0, 0, (float)lornerex.bbConvert.PXtoMMbyDPI(m_PreviewImage.Width, 300), (float)lornerex.bbConvert.PXtoMMbyDPI(m_PreviewImage.Height, 300));

            // Velikost písma
            float fontSize = (float)view.ScreenSizeToWorldSize(12);

            // Vykreslím moje centra
            using (SolidBrush BorderBrush = new SolidBrush(Color.FromArgb(128, Color.Blue)))
            {
                using (Font fnt = new Font("Arial", fontSize, FontStyle.Bold, GraphicsUnit.Millimeter))
                {
                    foreach (var center in m_Centers)
                    {
                        g.FillEllipse(BorderBrush, (float)(center.X - center.R), (float)(center.Y - center.R), (float)center.R * 2, (float)center.R * 2);
                        g.DrawString(center.DATE_VALUE.ToString("yyyy-MM-dd"), fnt, Brushes.Lime, (float)center.X, (float)center.Y);
                    }
                }
            }

            // Středobod
            if (rbAddCenter.Checked)
            {
                using (SolidBrush BorderBrush = new SolidBrush(Color.FromArgb(128, Color.Blue)))
                {
                    // The ring previews the radius that a click in add mode will give the new
                    // center.
                    g.FillEllipse(BorderBrush, (float)(m_actMousePos.X - m_SCAN_SETUP.ModeRadiusEnd), (float)(m_actMousePos.Y - m_SCAN_SETUP.ModeRadiusEnd), (float)m_SCAN_SETUP.ModeRadiusEnd * 2, (float)m_SCAN_SETUP.ModeRadiusEnd * 2);
                }
            }
        }

        /// <summary>
        /// Zobrazuji progress
        /// </summary>
        private void OnReportProgress(int value)
        {
            m_Dlg_Wait.Log(strProhledavaniObrazu, value);
        }

        /// <summary>
        /// Zpracuji bitmapu
        /// </summary>
        private void FindCenters()
        {
            // Definuji detektor středů
            ImageReading.bbCenterDetect cd = new ImageReading.bbCenterDetect();

            // Defaultní metoda
            try
            {
                // Bitmap edit
                using (var be = new ImageReading.bbBitmapEditing(m_PreviewImage, false))
                {
                    // Vyhledávám středy
                    cd.DetectCenters(be, this.m_SCAN_SETUP, OnReportProgress);
                }
            }
            finally
            {
                // The wait dialog is hidden even if detection throws. In that case the old centers
                // stay, because the list is replaced only afterwards.
                m_Dlg_Wait.Hide();
            }

            m_Centers.Clear();
            foreach (var center in cd.Centers)
            {
                // Detector pixels are turned into millimetres at 300 DPI to match the resolution
                // forced in SetImage. Every center gets the setup radius, not a measured one.
                m_Centers.Add(new ScanCenter(lornerex.bbConvert.PXtoMMbyDPI(center.X, 300), lornerex.bbConvert.PXtoMMbyDPI(center.Y, 300), this.m_SCAN_SETUP.ModeRadiusEnd, Libs.Utils.bbMath2D.OrezUhel(360 - center.MindightAngle)));
            }

            // Připravím si kotoučky
            PrepareDates();

            // Invalidate
            view.Invalidate();
        }

        /// <summary>
        /// Je neě nahrána bitmapa
        /// </summary>
        /// <param name="bitmap"></param>
        private void SetImage(Bitmap bitmap)
        {
            // Mažu starý bitmap
            OnImageClose();

            // The form takes ownership of the bitmap, and the previous one has already been
            // disposed.
            m_PreviewImage = bitmap;
            // 300 DPI is assumed everywhere pixels and millimetres are converted. Change it here
            // and in every conversion call, or crops and markers will drift.
            m_PreviewImage.SetResolution(300, 300);

            // Pohled do středu
            view.ViewFitToRect(0, 0, (float)lornerex.bbConvert.PXtoMMbyDPI(m_PreviewImage.Width, 300), (float)lornerex.bbConvert.PXtoMMbyDPI(m_PreviewImage.Height, 300), 10);

            // Invalidate
            view.Invalidate();

            // Refresh
            Application.DoEvents();

            // Zpracuji bitmap
            FindCenters();
        }

        /// <summary>
        /// Je neě nahrána bitmapa
        /// </summary>
        private void SetImage(string filename)
        {
            // Image.FromFile keeps the file locked until disposed, so the image is copied and the
            // original is disposed at once.
            using (Bitmap img = System.Drawing.Image.FromFile(filename) as Bitmap)
            {
                // výřez bitmapy
                Bitmap bitmap = new Bitmap(img);

                // Nastavím na novou bitmapu
                SetImage(bitmap);
            }
        }

        /// <summary>
        /// Vyřízne obrázek kotoučku kolem středu
        /// </summary>
        private Bitmap GetCenterImage(ScanCenter c)
        {
            int x = bbConvert.MMtoPXbyDPI(c.X, 300);
            int y = bbConvert.MMtoPXbyDPI(c.Y, 300);

            // Poloměr výřezu podle velikosti kotoučku
            int radius = bbConvert.MMtoPXbyDPI(45, 300);
            if (checkSpeed.Checked) radius = bbConvert.MMtoPXbyDPI(62.5, 300);

            Bitmap bitmap = new Bitmap(m_PreviewImage, radius * 2, radius * 2);
            bitmap.SetResolution(300, 300);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Any part of the crop window that lies outside the scan stays black.
                g.FillRectangle(Brushes.Black, 0, 0, bitmap.Width, bitmap.Height);
                g.DrawImage(m_PreviewImage, new Rectangle(0, 0, radius * 2, radius * 2), new Rectangle(x - radius, y - radius, radius * 2, radius * 2), GraphicsUnit.Pixel);
            }

            return bitmap;
        }

        /// <summary>
        /// Vytvoří datový záznam kotoučku
        /// </summary>
        private Objects.bbDATABLOCK_KOT CreateDataBlock(ScanCenter c)
        {
            Objects.bbDATABLOCK_KOT kot = new Objects.bbDATABLOCK_KOT();
            kot.TYP = "KOT";
            kot.IMG = this.GetCenterImage(c);
            // The time is cut off here because OnSetAll and the date dialog may store a value that
            // still carries a time of day.
            kot.EDIT.DATE = bbDateTime.StartOfTheDay(c.DATE_VALUE);
            kot.EDIT.ANGLE_MIDNIGHT = c.A;
            // The start angle is the midnight angle minus 60 and is not wrapped, so a midnight
            // angle of 30 gives -30.
            kot.EDIT.ANGLE_START = kot.EDIT.ANGLE_MIDNIGHT - 60;
            kot.EDIT.SETUP = m_SCAN_SETUP;

            // Řidič
            if (m_ID_RIDICI != 0)
            {
                using (lornerex.DBII.bbDBCommander cmd = m_Info.Database.CreateCommander())
                {
                    Objects.bbRIDIC ridic = Objects.bbRIDIC.LoadByID(cmd, m_ID_RIDICI);
                    kot.ID_RIDICI = ridic.ID_RIDICI;
                    kot.STR_RIDIC = ridic.STR_RIDIC;
                }
            }

            // Vozidlo
            if (m_ID_VOZIDLA != 0)
            {
                using (lornerex.DBII.bbDBCommander cmd = m_Info.Database.CreateCommander())
                {
                    Objects.bbVOZIDLO vozidlo = Objects.bbVOZIDLO.LoadByID(cmd, m_ID_VOZIDLA);
                    kot.ID_VOZIDLA = vozidlo.ID_VOZIDLA;
                    kot.STR_VOZIDLO = vozidlo.SPZ;
                }
            }

            return kot;
        }

        #endregion

        #region OnClick - jiné

        /// <summary>
        /// Provádí sken dokumentu
        /// </summary>
        public void StartScan(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.UseShellExecute = true;
            info.WorkingDirectory = string.Empty;
            info.FileName = "wiaacmgr.exe";
            info.Arguments = arguments;
            info.WindowStyle = ProcessWindowStyle.Normal;

            try
            {
                Application.DoEvents();
                toolStrip.Enabled = false;
                panelEdit.Enabled = false;

                // The WIA dialog runs as a separate process. The form is disabled meanwhile, and
                // the loop pumps messages every 10 ms so the window keeps painting.
                Process fp = Process.Start(info);
                fp.WaitForInputIdle();
                while (!fp.WaitForExit(10))
                {
                    Application.DoEvents();
                }
            }
            finally
            {
                panelEdit.Enabled = true;
                toolStrip.Enabled = true;
                toolStrip.Invalidate();
            }

            // Načtu bitmapu ze schránky
            object data = Clipboard.GetData("Bitmap");
            // The scanned image comes back through the clipboard. The clipboard is cleared whether
            // or not a bitmap arrived.
            if (data is Bitmap) this.SetImage(data as Bitmap);
            Clipboard.Clear();

            // Zabekám focus sem
            Activate();
        }

        /// <summary>
        /// Načítání přes WIA
        /// </summary>
        public System.Drawing.Image GetWiaImage()
        {
            try
            {
                // The bar is switched off while scanning because no progress is reported. It is
                // always switched back on in finally.
                m_Dlg_Wait.ProgressDisable();
                m_Dlg_Wait.Log(strProbihaNacitaniObrazu, 0);

                // Zobrazuji okno
                Application.DoEvents();

                // Načtu bitmapu
                m_Scanner.Contrast = trbContrast.Value;
                m_Scanner.Brightness = trbBrightness.Value;

                // Načtu z již uložených nastavení
                return m_Scanner.ScanImage();
            }
            finally
            {
                m_Dlg_Wait.ProgressEnable();
                m_Dlg_Wait.Hide();
            }
        }

        /// <summary>
        /// Vrací, zda je možno číst z WIA
        /// </summary>
        public Image GetImage()
        {
            try
            {
                return GetWiaImage();
            }
            catch (Exception ex)
            {
                // Errors are shown here and null is returned, which callers treat as nothing
                // scanned.
                MessageBox.Show(ex.Message);

                // Není možno získat obrazuvzit, řeším potom
                return null;
            }
        }

        #endregion

        #region OnClick - důležité

        /// <summary>
        ///  Nahraje novou bitmapu
        /// </summary>
        private void OnLoadFromScanner(object sender, EventArgs e)
        {
            Image img = this.GetImage();
            if (img != null) this.SetImage(img as Bitmap);
        }

        /// <summary>
        ///  Vybere nový scanner
        /// </summary>
        private void OnChoiseScanner(object sender, EventArgs e)
        {
            try
            {
                if (m_Scanner != null)
                {
                    // The device is stored only when the user confirms a selection.
                    if (m_Scanner.SelectScanner()) SET_WIADevice.Value_USER = m_Scanner.LastDeviceID;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Nahraje novou bitmapu ze souboru
        /// </summary>
        private void OnOpenImage(object sender, EventArgs e)
        {
            // Defaultní soubor
            try
            {
                // If the storage path cannot be resolved, the dialog opens at its default folder.
                ofd.InitialDirectory = bbStorage.ScanDataPath;
            }
            catch { }

            // Načtu soubor
            if (this.ofd.ShowDialog(this) == DialogResult.OK)
            {
                this.SetImage(this.ofd.FileName);
            }
        }

        /// <summary>
        /// Uloží nastavení jako soubor a nic víc
        /// </summary>
        private void OnSaveImage(object sender, EventArgs e)
        {
            if (m_PreviewImage == null) return;

            if (this.sfd.ShowDialog(this) == DialogResult.OK)
            {
                // The image is always written as JPEG, whatever extension was typed.
                m_PreviewImage.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Zavře okno
        /// </summary>
        private void m_Btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region OnClick - dny

        /// <summary>
        /// Nastaví všechny kotouče na zadaný datum
        /// </summary>
        private void OnSetAll(object sender, EventArgs e)
        {
            foreach (var c in m_Centers)
            {
                // This marks every center as defined, so later PrepareDates calls leave them all
                // unchanged.
                c.DATE_VALUE = dtpDate.Value;
                c.DATE_DEFINED = true;
            }

            // Invalidace
            view.Invalidate();
        }

        /// <summary>
        /// Vynuluji všem datum
        /// </summary>
        private void OnClearAll(object sender, EventArgs e)
        {
            foreach (var c in m_Centers)
            {
                // Dropping the flags lets PrepareDates deal fresh dates to every center.
                c.DATE_DEFINED = false;
            }

            // Prepare data
            PrepareDates();

            // Invalidace
            view.Invalidate();
        }

        /// <summary>
        /// Změna výchozího data
        /// </summary>
        private void OnDateChanged(object sender, EventArgs e)
        {
            // This also fires from the constructor's date assignments, while the list is still
            // empty.
            PrepareDates();
            view.Invalidate();
        }

        #endregion

        #region OnClick - řazení

        /// <summary>
        /// Řazení shora dolů
        /// </summary>
        private void OnSortTopDown(object sender, MouseEventArgs e)
        {
            // The four sort buttons are kept mutually exclusive by hand in each handler.
            sortTopDown.Checked = true;
            sortBottomUp.Checked = false;
            sortLeftToRight.Checked = false;
            sortRightToLeft.Checked = false;

            PrepareDates();
            view.Invalidate();
        }

        /// <summary>
        /// Řazení zdola nahoru
        /// </summary>
        private void OnSortBottomUp(object sender, MouseEventArgs e)
        {
            sortTopDown.Checked = false;
            sortBottomUp.Checked = true;
            sortLeftToRight.Checked = false;
            sortRightToLeft.Checked = false;

            PrepareDates();
            view.Invalidate();
        }

        /// <summary>
        /// Řazení zleva doprava
        /// </summary>
        private void OnSortLeftToRight(object sender, MouseEventArgs e)
        {
            sortTopDown.Checked = false;
            sortBottomUp.Checked = false;
            sortLeftToRight.Checked = true;
            sortRightToLeft.Checked = false;

            PrepareDates();
            view.Invalidate();
        }

        /// <summary>
        /// Řazení zprava doleva
        /// </summary>
        private void OnSortRightToLeft(object sender, MouseEventArgs e)
        {
            sortTopDown.Checked = false;
            sortBottomUp.Checked = false;
            sortLeftToRight.Checked = false;
            sortRightToLeft.Checked = true;

            PrepareDates();
            view.Invalidate();
        }

        #endregion

        #region View a ostatní

        /// <summary>
        /// Vrátí střed pod kurzorem
        /// </summary>
        private ScanCenter ClickHit()
        {
            foreach (var center in this.m_Centers)
            {
                // The first center in list order whose circle holds the cursor wins. A point
                // exactly on the rim does not count.
                if (Libs.Utils.bbMath2D.DelkaUsecky(m_actMousePos.X, m_actMousePos.Y, center.X, center.Y) < center.R) return center;
            }

            return null;
        }

        /// <summary>
        /// MOUSE DOWN
        /// </summary>
        private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Pouze prvý
            if (e.Button != MouseButtons.Left) return;

            // Add center
            if (rbAddCenter.Checked)
            {
                // Vypínám
                rbAddCenter.Checked = false;

                // A manual center gets angle 0 and the setup radius.
                ScanCenter c = new ScanCenter(m_actMousePos.X, m_actMousePos.Y, m_SCAN_SETUP.ModeRadiusEnd, 0);
                m_Centers.Add(c);

                // Jedu
                PrepareDates();

                // Invalidate
                view.Invalidate();
            }

            // Move center
            if (rbMoveCenter.Checked)
            {
                // The dragged center is held from mouse down until the left button is released.
                m_actCenter = ClickHit();
            }

            // Remove center
            if (rbRemoveCenter.Checked)
            {
                ScanCenter c = ClickHit();
                if (c != null)
                {
                    m_Centers.Remove(c);

                    // Jedu
                    PrepareDates();

                    // Invalidate
                    view.Invalidate();
                }
            }

            // Set date
            if (rbSetDate.Checked)
            {
                ScanCenter c = ClickHit();
                if (c != null)
                {
                    using (frmScanPreviewDate dlg = new frmScanPreviewDate(c.DATE_VALUE))
                    {
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            c.DATE_VALUE = dlg.Date;
                            c.DATE_DEFINED = true;

                            // Rozdělám datumy
                            PrepareDates();

                            // Invalidace
                            view.Invalidate();
                        }
                    }
                }

                // Vypínám
                rbSetDate.Checked = false;
            }
        }

        /// <summary>
        /// MOUSE MOVE
        /// </summary>
        private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Svurazim mi polohu
            PointF p = view.ScreenToWorld(e.X, e.Y);

            // Redraws so the preview ring follows the cursor.
            if (rbAddCenter.Checked)
            {
                // Invalidace
                view.Invalidate();
            }

            if ((e.Button == MouseButtons.Left) && (rbMoveCenter.Checked) && (m_actCenter != null))
            {
                // The move is the delta from the last mouse position, which is stored at the end
                // of this handler.
                m_actCenter.X += (p.X - m_actMousePos.X);
                m_actCenter.Y += (p.Y - m_actMousePos.Y);

                // Jedu
                PrepareDates();

                // Invalidate
                view.Invalidate();
            }

            // Uložím novou polohu mousu
            m_actMousePos = p;
        }

        /// <summary>
        /// MOUSE UP
        /// </summary>
        private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Pouze prvý
            if (e.Button != MouseButtons.Left) return;

            m_actCenter = null;
        }

        /// <summary>
        /// Režim přidání středu
        /// </summary>
        private void OnAddCenterClick(object sender, EventArgs e)
        {
            // Add, move and remove are kept exclusive here. Set-date mode is not cleared by these
            // handlers.
            rbMoveCenter.Checked = false;
            rbRemoveCenter.Checked = false;
            view.Invalidate();
        }

        /// <summary>
        /// Režim posunu středu
        /// </summary>
        private void OnMoveCenterClick(object sender, EventArgs e)
        {
            rbAddCenter.Checked = false;
            rbRemoveCenter.Checked = false;
            view.Invalidate();
        }

        /// <summary>
        /// Režim odebrání středu
        /// </summary>
        private void OnRemoveCenterClick(object sender, EventArgs e)
        {
            rbAddCenter.Checked = false;
            rbMoveCenter.Checked = false;
            view.Invalidate();
        }

        /// <summary>
        /// Uvolní aktuální obrázek
        /// </summary>
        private void OnImageClose()
        {
            if (m_PreviewImage != null) m_PreviewImage.Dispose();
            m_PreviewImage = null;
        }

        /// <summary>
        /// Ukládam datablock
        /// </summary>
        private void m_Btn_OK_Click(object sender, System.EventArgs e)
        {
            this.Kotoucky.Clear();

            // Records must be built before OnImageClose below, because each crop reads
            // m_PreviewImage.
            foreach (var c in m_Centers)
            {
                this.Kotoucky.Add(this.CreateDataBlock(c));
            }

            // Pokud byl obrázek načten ze souboru, označím jej jako zpracovaný
            if (m_OpenedImagePath != string.Empty)
            {
                this.OnImageClose();

                try
                {
                    System.IO.File.SetLastAccessTime(m_OpenedImagePath, DateTime.Now);
                    // After the rename the file no longer matches *.jpg, so both the archive list
                    // and the seven-day cleanup skip it.
                    System.IO.File.Move(m_OpenedImagePath, m_OpenedImagePath + ".backup");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // Uložím aktuální hodnoty jako default
            Int64 setup = 1;
            // Codes 1 to 4 must match the constructor's mapping and the SortCenters methods.
            if (sortTopDown.Checked) setup = 1;
            else if (sortBottomUp.Checked) setup = 2;
            else if (sortLeftToRight.Checked) setup = 3;
            else if (sortRightToLeft.Checked) setup = 4;
            SET_SortMethod.Value_USER = setup;

            // Uložím aktuální konfigurační nastavení
            SaveScanFormVariables();

            // Pokud je povolen auto-remove, tak se provede
            if (checkAutoRemove.Checked) this.RemoveSourceFiles();

            // Setting DialogResult on a modal form closes it. Kotoucky then holds one record per
            // center in sorted order.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region OnClick - Nastavení editace kotoučku

        /// <summary>
        /// Nastavení editace
        /// </summary>
        private void m_Btn_EditSetup_Click(object sender, EventArgs e)
        {
            using (frmKotouckyEditSetup dlg = new frmKotouckyEditSetup(m_SCAN_SETUP))
            {
                // OK?
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The new setup is persisted and used for later detection and for records
                    // built on OK.
                    m_SCAN_SETUP = dlg.Setup;
                    m_SCAN_SETUP.SaveToSetup(Objects.bbDATABLOCK_KOT_EDIT_SETUP_GROUP.SCAN);
                }
            }
        }

        #endregion

        #region Soubory

        /// <summary>
        /// Vrací full name souboru, ke práci
        /// </summary>
        private string GetFileName()
        {
            string path = bbStorage.ScanDataPath;
            // The label is appended straight after the seconds with no separator.
            path += "\\" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + this.etFile.Text + ".jpg";

            return path;
        }

        /// <summary>
        /// Prohlížeč souborů
        /// </summary>
        private void LoadFiles()
        {
            try
            {
                // lstFiles is sorted, and names start with a timestamp, so the list reads oldest
                // first.
                string[] files = System.IO.Directory.GetFiles(bbStorage.ScanDataPath, "*.jpg");

                lstFiles.Items.Clear();
                foreach (var file in files)
                {
                    lstFiles.Items.Add(Path.GetFileName(file));
                }
            }
            catch (Exception ex)
            {
                lstFiles.Items.Clear();
                // A listing error is shown as a list item instead of a dialog.
                lstFiles.Items.Add(ex.Message);
            }
        }

        /// <summary>
        /// Uloží zdrojový obrazek do adresáře
        /// </summary>
        private void OnSaveScanSource(object sender, EventArgs e)
        {
            // Mám něco v bitmapě?
            if (m_PreviewImage == null) return;

            // Zjistím, kam ukládat
            string fileName = GetFileName();

            try
            {
                // Uložím
                m_PreviewImage.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);

                // Všechno OK, uložím aktuální soubornás uložen
                OnImageClose();
                m_Centers.Clear();

                // Prohlížeč souborů - obnovím
                LoadFiles();

                // Invalidate
                view.Invalidate();
            }
            catch (Exception ex)
            {
                Forms.TG_MESSAGE.Show(strSaveFault, ex.Message, strOKButton, null);
            }
        }

        /// <summary>
        /// Načtu bitmap ze souborů
        /// </summary>
        private void OnReadItemFromFiles(object sender, EventArgs e)
        {
            try
            {
                // Načtu vybraný soubor z listbox
                if (lstFiles.SelectedItem == null) return;
                string shortFileName = lstFiles.SelectedItem as string;
                string fullFileName = System.IO.Path.Combine(bbStorage.ScanDataPath, shortFileName);

                this.SetImage(fullFileName);

                // Assigned only after SetImage returns, so a file that fails to load never becomes
                // the path renamed on OK.
                m_OpenedImagePath = fullFileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Nahrání scanu z archivu
        /// </summary>
        private void OnUploadScan(object sender, EventArgs e)
        {
            OnReadItemFromFiles(null, null);
        }

        /// <summary>
        /// Smaže zdrojový soubor
        /// </summary>
        private void OnRemoveScan(object sender, EventArgs e)
        {
            // Načtu vybraný soubor z listboxu
            if (lstFiles.SelectedItem == null) return;
            string shortFileName = lstFiles.SelectedItem as string;
            // The list holds bare names, so the full path is rebuilt from the storage folder.
            string fullFileName = System.IO.Path.Combine(bbStorage.ScanDataPath, shortFileName);

            // Provedu změnu pro uložení platné
            try
            {
                // Vyčistím mi garbage collector, aby to uvolnil toho vola, co se tahá ze souboru
                GC.Collect();

                // Provedu smazání
                System.IO.File.Delete(fullFileName);
            }
            catch (Exception ex)
            {
                Forms.TG_MESSAGE.Show(strRemoveCaption, strRemoveText + ex.Message, strOKButton, null);
            }

            // Znovu načtu soubory
            LoadFiles();
        }

        #endregion

        /// <summary>
        /// Marks one disc on the scan. X/Y/R are in the view's world units, millimetres at 300 DPI.
        /// OneX/OneY are aligned copies used only for ordering.
        /// </summary>
        private class ScanCenter : IComparable
        {
            public double X;
            public double Y;

            /// <summary>
            /// Poloměr
            /// </summary>
            public double R;

            /// <summary>
            /// Úhihel
            /// </summary>
            public double A;

            public double OneX;

            public double OneY;

            /// <summary>
            /// Metoda před setříděním
            /// </summary>
            public int SortMethod;

            /// <summary>
            /// Datum
            /// </summary>
            public DateTime DATE_VALUE = DateTime.MinValue;

            /// <summary>
            /// Datum definovaný?
            /// </summary>
            public bool DATE_DEFINED;

            /// <summary>
            /// A new center starts with no defined date and DATE_VALUE at MinValue until
            /// PrepareDates fills it.
            /// </summary>
            public ScanCenter(double x, double y, double r, double a)
            {
                X = x;
                Y = y;
                R = r;
                A = a;
            }

            /// <summary>
            /// SORT-METODY
            /// </summary>
            private int Sort1(ScanCenter two)
            {
                // Sort1 puts the larger OneY first and, on a tie, the larger OneX first.
                if (this.OneY < two.OneY) return 1;
                if (this.OneY > two.OneY) return -1;

                if (this.OneX < two.OneX) return 1;
                if (this.OneX > two.OneX) return -1;

                return 0;
            }

            private int Sort2(ScanCenter two)
            {
                // Sort2 puts the smaller OneY first and, on a tie, the larger OneX first.
                if (this.OneY > two.OneY) return 1;
                if (this.OneY < two.OneY) return -1;

                if (this.OneX < two.OneX) return 1;
                if (this.OneX > two.OneX) return -1;

                return 0;
            }

            private int Sort3(ScanCenter two)
            {
                // Sort3 puts the larger OneY first and, on a tie, the smaller OneX first.
                if (this.OneY < two.OneY) return 1;
                else if (this.OneY > two.OneY) return -1;

                if (this.OneX > two.OneX) return 1;
                if (this.OneX < two.OneX) return -1;

                return 0;
            }

            private int Sort4(ScanCenter two)
            {
                // Sort4 puts the smaller OneY first and, on a tie, the smaller OneX first.
                if (this.OneY > two.OneY) return 1;
                else if (this.OneY < two.OneY) return -1;

                if (this.OneX > two.OneX) return 1;
                if (this.OneX < two.OneX) return -1;

                return 0;
            }

            public int CompareTo(object obj)
            {
                if (this.SortMethod == 1) return Sort1(obj as ScanCenter);
                else if (this.SortMethod == 2) return Sort2(obj as ScanCenter);
                else if (this.SortMethod == 3) return Sort3(obj as ScanCenter);
                else if (this.SortMethod == 4) return Sort4(obj as ScanCenter);

                // Any method other than 1 to 4 sorts as method 1.
                return Sort1(obj as ScanCenter);
            }
        }
    }
}
