/*
 * Shows a bbReport in a maximized window with three tabs: a zoomable page preview drawn on a
 * bb2DScreen, a read-only text export, and a grid export that can be saved or opened as CSV. Pages
 * are laid out lazily on the first preview paint, and the first page is fitted to the view once.
 * On every repaint the current page is recomputed as the page whose horizontal centre lies nearest
 * the view centre. The page label, zoom re-centring, page navigation and the current-page print
 * range all build on that centre page. Most handlers read report, so it must be set before the
 * preview is painted, printed or exported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using lornerex.App;
using lornerex.Libs.Ctrls;

namespace lornerex.Libs.Report
{
    using Graphics = System.Drawing.Graphics;
    public partial class frmbbReportPreview : Form
    {
        // Private fields
        private bbReport report;
        /// <summary>
        /// Path that btnOpenCsv_Click overwrites with the grid's CSV and then opens; it stays empty
        /// when the form is built with the language-only constructor.
        /// </summary>
        private string tempCsvFileName;
        /// <summary>
        /// Base text of the print button, which UpdateToolbar extends with the copy count and a
        /// page suffix.
        /// </summary>
        private string printCaption;
        /// <summary>
        /// Values above 1 hide the PDF button and make printDocument_EndPrint set the dialog result
        /// to OK once a job ends.
        /// </summary>
        private int multiprint;
        /// <summary>
        /// One-shot flag that the first screen_RenderView consumes to fit page one into the view.
        /// </summary>
        private bool fitFirstPage;
        /// <summary>
        /// Page number of the centre page, or 0 when there are no pages; it is refreshed on each
        /// repaint and also used by Print for the current-page and selection ranges.
        /// </summary>
        private int currentPage;
        private IContainer components;
        private PrintDocument printDocument;
        private ToolStrip mainToolStrip;
        private ToolStripButton btnClose;
        private ToolStripButton btnPrevPage;
        private ToolStripButton btnNextPage;
        private ToolStripSeparator separator1;
        private ToolStripSeparator separator2;
        private ToolStripButton btnPrint;
        private TabControl tabControl;
        private TabPage tabPreview;
        private Panel pnlPreview;
        private ToolStripLabel lblPage;
        private ToolStripButton btnFirstPage;
        private ToolStripButton btnLastPage;
        private PrintDialog printDialog;
        private Panel pnlMain;
        private TabPage tabText;
        private RichTextBox rtbText;
        private TabPage tabGrid;
        /// <summary>
        /// Filled by tabControl_Selected from the report export and read back through ExportToCSV
        /// by both CSV buttons.
        /// </summary>
        private TreeList treeList;
        private SaveFileDialog saveTextDialog;
        private SaveFileDialog saveCsvDialog;
        private ToolStrip textToolStrip;
        private ToolStripButton btnSaveText;
        private ToolStrip gridToolStrip;
        private ToolStripButton btnSaveCsv;
        private ToolStripButton btnOpenCsv;
        /// <summary>
        /// Pan and zoom surface in world coordinates; its OnRenderView event drives all preview
        /// painting.
        /// </summary>
        private bb2DScreen screen;
        private ToolStrip viewToolStrip;
        private ToolStripButton btnFitPage;
        private ToolStripSeparator separator3;
        private ToolStripButton btnZoom100;
        private ToolStripButton btnZoom75;
        private ToolStripButton btnZoom50;
        private ToolStripButton btnZoom25;
        private ToolStripButton btnPdf;
        private SaveFileDialog savePdfDialog;

        // Constructors
        public frmbbReportPreview(bbLng lng)
        {
            // Defaults are set before InitializeComponent so that they exist even if building the
            // controls fails.
            tempCsvFileName = string.Empty;
            printCaption = "Համատեղ տպել";
            multiprint = 1;
            fitFirstPage = true;
            InitializeComponent();
            // This constructor stores no report and does not call UpdateToolbar, so
            // screen_RenderView and screen_MouseMove skip their work until PrintAnother supplies a
            // report.
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
        }

        /// <summary>
        /// Used for a normal preview: the report to show and the temp path for the Notepad button.
        /// </summary>
        public frmbbReportPreview(bbReport rep, string TempCSVFileName)
        {
            tempCsvFileName = string.Empty;
            printCaption = "Համատեղ տպել";
            multiprint = 1;
            fitFirstPage = true;
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this, null);

            // The caption is taken from the button after localization, so the print caption
            // follows the localized text.
            printCaption = btnPrint.Text;
            report = rep;
            tempCsvFileName = TempCSVFileName;
            // This must run after InitializeComponent because it reads the tab control and the
            // buttons.
            UpdateToolbar();
        }

        // Private methods
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmbbReportPreview));
            printDocument = new PrintDocument();
            tabControl = new TabControl();
            tabPreview = new TabPage();
            pnlPreview = new Panel();
            screen = new bb2DScreen();
            viewToolStrip = new ToolStrip();
            btnFitPage = new ToolStripButton();
            separator3 = new ToolStripSeparator();
            btnZoom100 = new ToolStripButton();
            btnZoom75 = new ToolStripButton();
            btnZoom50 = new ToolStripButton();
            btnZoom25 = new ToolStripButton();
            tabText = new TabPage();
            rtbText = new RichTextBox();
            textToolStrip = new ToolStrip();
            btnSaveText = new ToolStripButton();
            tabGrid = new TabPage();
            treeList = new TreeList();
            gridToolStrip = new ToolStrip();
            btnSaveCsv = new ToolStripButton();
            btnOpenCsv = new ToolStripButton();
            printDialog = new PrintDialog();
            pnlMain = new Panel();
            saveTextDialog = new SaveFileDialog();
            saveCsvDialog = new SaveFileDialog();
            mainToolStrip = new ToolStrip();
            btnClose = new ToolStripButton();
            separator1 = new ToolStripSeparator();
            btnFirstPage = new ToolStripButton();
            btnPrevPage = new ToolStripButton();
            lblPage = new ToolStripLabel();
            btnNextPage = new ToolStripButton();
            btnLastPage = new ToolStripButton();
            separator2 = new ToolStripSeparator();
            btnPrint = new ToolStripButton();
            btnPdf = new ToolStripButton();
            savePdfDialog = new SaveFileDialog();
            tabControl.SuspendLayout();
            tabPreview.SuspendLayout();
            pnlPreview.SuspendLayout();
            viewToolStrip.SuspendLayout();
            tabText.SuspendLayout();
            textToolStrip.SuspendLayout();
            tabGrid.SuspendLayout();
            gridToolStrip.SuspendLayout();
            pnlMain.SuspendLayout();
            mainToolStrip.SuspendLayout();
            SuspendLayout();
            printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
            tabControl.Controls.Add(tabPreview);
            tabControl.Controls.Add(tabText);
            tabControl.Controls.Add(tabGrid);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(4, 4);
            tabControl.Margin = new Padding(0);
            tabControl.Name = "";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(890, 544);
            tabControl.TabIndex = 11;
            tabControl.Selected += new TabControlEventHandler(tabControl_Selected);
            tabPreview.Controls.Add(pnlPreview);
            tabPreview.Location = new Point(4, 22);
            tabPreview.Name = "";
            tabPreview.Padding = new Padding(3);
            tabPreview.Size = new Size(882, 518);
            tabPreview.TabIndex = 1;
            tabPreview.Text = "Նախատեսվող տեսքը";
            tabPreview.UseVisualStyleBackColor = true;
            pnlPreview.BorderStyle = BorderStyle.Fixed3D;
            pnlPreview.Controls.Add(screen);
            pnlPreview.Controls.Add(viewToolStrip);
            pnlPreview.Dock = DockStyle.Fill;
            pnlPreview.Location = new Point(3, 3);
            pnlPreview.Name = "";
            pnlPreview.Size = new Size(876, 512);
            pnlPreview.TabIndex = 2;
            screen.BackColor = Color.Gray;
            screen.Dock = DockStyle.Fill;
            screen.Location = new Point(29, 0);
            screen.Margin = new Padding(8);
            screen.Name = "";
            screen.Padding = new Padding(3);
            screen.Size = new Size(843, 508);
            screen.TabIndex = 1;
            screen.OnRenderView += new bb2DScreen.RenderView(screen_RenderView);
            screen.MouseDown += new MouseEventHandler(screen_MouseDown);
            screen.MouseMove += new MouseEventHandler(screen_MouseMove);
            viewToolStrip.Dock = DockStyle.Left;
            viewToolStrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            viewToolStrip.GripMargin = new Padding(0);
            viewToolStrip.ImageScalingSize = new Size(24, 24);
            viewToolStrip.Items.AddRange(new ToolStripItem[] { btnFitPage, separator3, btnZoom100, btnZoom75, btnZoom50, btnZoom25 });
            viewToolStrip.Location = new Point(0, 0);
            viewToolStrip.Name = "";
            viewToolStrip.Size = new Size(29, 508);
            viewToolStrip.TabIndex = 1;
            viewToolStrip.Text = "toolStrip3";
            btnFitPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnFitPage.Image = (Image)resources.GetObject("buk.Image");
            btnFitPage.ImageTransparentColor = Color.Magenta;
            btnFitPage.Name = "";
            btnFitPage.Size = new Size(26, 28);
            btnFitPage.Text = "Տեսքն ըստ էջի";
            btnFitPage.Click += new EventHandler(btnFitPage_Click);
            separator3.Name = "";
            separator3.Size = new Size(26, 6);
            btnZoom100.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnZoom100.Image = (Image)resources.GetObject("bul.Image");
            btnZoom100.ImageTransparentColor = Color.Magenta;
            btnZoom100.Name = "";
            btnZoom100.Size = new Size(26, 28);
            btnZoom100.Text = "Նշվածը էջի տեսքով";
            btnZoom100.Click += new EventHandler(btnZoom100_Click);
            btnZoom75.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnZoom75.Image = (Image)resources.GetObject("bum.Image");
            btnZoom75.ImageTransparentColor = Color.Magenta;
            btnZoom75.Name = "";
            btnZoom75.Size = new Size(26, 28);
            btnZoom75.Text = "Մեծացնել տեսքը";
            btnZoom75.Click += new EventHandler(btnZoom75_Click);
            btnZoom50.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnZoom50.Image = (Image)resources.GetObject("bun.Image");
            btnZoom50.ImageTransparentColor = Color.Magenta;
            btnZoom50.Name = "";
            btnZoom50.Size = new Size(26, 28);
            btnZoom50.Text = "Փոքրացնել տեսքը";
            btnZoom50.Click += new EventHandler(btnZoom50_Click);
            btnZoom25.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnZoom25.Image = (Image)resources.GetObject("buo.Image");
            btnZoom25.ImageTransparentColor = Color.Magenta;
            btnZoom25.Name = "";
            btnZoom25.Size = new Size(26, 28);
            btnZoom25.Text = "Ավարտել տեսքի թեստը(իրականում փակելով պատուհանը)";
            btnZoom25.Click += new EventHandler(btnZoom25_Click);
            tabText.Controls.Add(rtbText);
            tabText.Controls.Add(textToolStrip);
            tabText.Location = new Point(4, 24);
            tabText.Name = "";
            tabText.Padding = new Padding(3);
            tabText.Size = new Size(882, 516);
            tabText.TabIndex = 2;
            tabText.Text = "TXT";
            tabText.UseVisualStyleBackColor = true;
            rtbText.Dock = DockStyle.Fill;
            rtbText.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            rtbText.Location = new Point(3, 34);
            rtbText.Name = "";
            rtbText.ReadOnly = true;
            rtbText.Size = new Size(876, 479);
            rtbText.TabIndex = 0;
            rtbText.Text = ".............";
            rtbText.WordWrap = false;
            textToolStrip.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            textToolStrip.ImageScalingSize = new Size(24, 24);
            textToolStrip.Items.AddRange(new ToolStripItem[] { btnSaveText });
            textToolStrip.Location = new Point(3, 3);
            textToolStrip.Name = "";
            textToolStrip.Size = new Size(876, 31);
            textToolStrip.TabIndex = 4;
            textToolStrip.Text = "";
            btnSaveText.Image = (Image)resources.GetObject("bur.Image");
            btnSaveText.ImageTransparentColor = Color.Magenta;
            btnSaveText.Name = "";
            btnSaveText.Size = new Size(133, 28);
            btnSaveText.Text = "Պահպանել որպես...";
            btnSaveText.Click += new EventHandler(btnSaveText_Click);
            tabGrid.Controls.Add(treeList);
            tabGrid.Controls.Add(gridToolStrip);
            tabGrid.Location = new Point(4, 22);
            tabGrid.Name = "";
            tabGrid.Padding = new Padding(3);
            tabGrid.Size = new Size(882, 518);
            tabGrid.TabIndex = 3;
            tabGrid.Text = "Գրաֆիկա";
            tabGrid.UseVisualStyleBackColor = true;
            treeList.BackColor = SystemColors.Window;
            treeList.Columns = null;
            treeList.DataRowStyles = null;
            treeList.Dock = DockStyle.Fill;
            treeList.DynamicFilter = true;
            treeList.FontStyles = null;
            treeList.Location = new Point(3, 34);
            treeList.Margin = new Padding(4, 5, 4, 5);
            treeList.Name = "";
            treeList.RowHeight = 16;
            treeList.SelectedIndex = 0;
            treeList.Size = new Size(876, 481);
            treeList.TabIndex = 0;
            treeList.UseFilter = false;
            gridToolStrip.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            gridToolStrip.ImageScalingSize = new Size(24, 24);
            gridToolStrip.Items.AddRange(new ToolStripItem[] { btnSaveCsv, btnOpenCsv });
            gridToolStrip.Location = new Point(3, 3);
            gridToolStrip.Name = "";
            gridToolStrip.Size = new Size(876, 31);
            gridToolStrip.TabIndex = 5;
            gridToolStrip.Text = "toolStrip5";
            btnSaveCsv.Image = (Image)resources.GetObject("buu.Image");
            btnSaveCsv.ImageTransparentColor = Color.Magenta;
            btnSaveCsv.Name = "";
            btnSaveCsv.Size = new Size(85, 28);
            btnSaveCsv.Text = "Excel";
            btnSaveCsv.Click += new EventHandler(btnSaveCsv_Click);
            btnOpenCsv.Image = (Image)resources.GetObject("buw.Image");
            btnOpenCsv.ImageTransparentColor = Color.Magenta;
            btnOpenCsv.Name = "";
            btnOpenCsv.Size = new Size(113, 28);
            btnOpenCsv.Text = "Notepad";
            btnOpenCsv.Click += new EventHandler(btnOpenCsv_Click);
            printDialog.Document = printDocument;
            printDialog.UseEXDialog = true;
            pnlMain.Controls.Add(tabControl);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(10, 41);
            pnlMain.Name = "";
            pnlMain.Padding = new Padding(4);
            pnlMain.Size = new Size(898, 552);
            pnlMain.TabIndex = 12;
            saveTextDialog.DefaultExt = "txt";
            saveTextDialog.Filter = "Text Files|*.txt";
            saveCsvDialog.DefaultExt = "csv";
            saveCsvDialog.Filter = "CSV Files|*.csv";
            mainToolStrip.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            mainToolStrip.ImageScalingSize = new Size(24, 24);
            mainToolStrip.Items.AddRange(new ToolStripItem[] { btnClose, separator1, btnFirstPage, btnPrevPage, lblPage, btnNextPage, btnLastPage, separator2, btnPrint, btnPdf });
            mainToolStrip.Location = new Point(10, 10);
            mainToolStrip.Name = "";
            mainToolStrip.Size = new Size(898, 31);
            mainToolStrip.TabIndex = 3;
            mainToolStrip.Text = "toolStrip1";
            btnClose.Image = (Image)resources.GetObject("bux.Image");
            btnClose.ImageTransparentColor = Color.Magenta;
            btnClose.Name = "";
            btnClose.Size = new Size(100, 28);
            btnClose.Text = "Փակել";
            btnClose.ToolTipText = "Փակել պատուհանը";
            btnClose.Click += new EventHandler(btnClose_Click);
            separator1.Name = "";
            separator1.Size = new Size(6, 31);
            btnFirstPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnFirstPage.Image = (Image)resources.GetObject("buz.Image");
            btnFirstPage.ImageTransparentColor = Color.Magenta;
            btnFirstPage.Name = "";
            btnFirstPage.Size = new Size(28, 28);
            btnFirstPage.Text = "Առաջին էջ";
            btnFirstPage.ToolTipText = "Առաջին էջ";
            btnFirstPage.Click += new EventHandler(btnFirstPage_Click);
            btnPrevPage.Image = (Image)resources.GetObject("buy.Image");
            btnPrevPage.ImageTransparentColor = Color.Magenta;
            btnPrevPage.Name = "";
            btnPrevPage.Size = new Size(85, 28);
            btnPrevPage.Text = "Նախորդը";
            btnPrevPage.TextImageRelation = TextImageRelation.TextBeforeImage;
            btnPrevPage.ToolTipText = "Նախորդ էջը";
            btnPrevPage.Click += new EventHandler(btnPrevPage_Click);
            lblPage.Name = "";
            lblPage.Size = new Size(24, 28);
            lblPage.Text = "...";
            btnNextPage.Image = (Image)resources.GetObject("bva.Image");
            btnNextPage.ImageTransparentColor = Color.Magenta;
            btnNextPage.Name = "";
            btnNextPage.Size = new Size(90, 28);
            btnNextPage.Text = "Հաջորդը";
            btnNextPage.ToolTipText = "Հաջորդ էջը";
            btnNextPage.Click += new EventHandler(btnNextPage_Click);
            btnLastPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnLastPage.Image = (Image)resources.GetObject("bvb.Image");
            btnLastPage.ImageTransparentColor = Color.Magenta;
            btnLastPage.Name = "";
            btnLastPage.Size = new Size(28, 28);
            btnLastPage.Text = "Վերջին էջ";
            btnLastPage.Click += new EventHandler(btnLastPage_Click);
            separator2.Name = "";
            separator2.Size = new Size(6, 31);
            btnPrint.Image = (Image)resources.GetObject("bvc.Image");
            btnPrint.ImageTransparentColor = Color.Magenta;
            btnPrint.Name = "";
            btnPrint.Size = new Size(111, 28);
            btnPrint.Text = "Տպել";
            btnPrint.Click += new EventHandler(btnPrint_Click);
            btnPdf.Image = (Image)resources.GetObject("bvd.Image");
            btnPdf.ImageTransparentColor = Color.Magenta;
            btnPdf.Name = "";
            btnPdf.Size = new Size(67, 28);
            btnPdf.Text = "PDF";
            btnPdf.Click += new EventHandler(btnPdf_Click);
            savePdfDialog.DefaultExt = "pdf";
            savePdfDialog.Filter = "Portable Document Format(pdf)|*.pdf";
            AutoScaleMode = AutoScaleMode.None;
            BackColor = SystemColors.Window;
            ClientSize = new Size(918, 603);
            Controls.Add(pnlMain);
            Controls.Add(mainToolStrip);
            Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "";
            Padding = new Padding(10);
            Text = "Նախատեսվող տեսքի դիտում";
            WindowState = FormWindowState.Maximized;
            tabControl.ResumeLayout(false);
            tabPreview.ResumeLayout(false);
            pnlPreview.ResumeLayout(false);
            pnlPreview.PerformLayout();
            viewToolStrip.ResumeLayout(false);
            viewToolStrip.PerformLayout();
            tabText.ResumeLayout(false);
            tabText.PerformLayout();
            textToolStrip.ResumeLayout(false);
            textToolStrip.PerformLayout();
            tabGrid.ResumeLayout(false);
            tabGrid.PerformLayout();
            gridToolStrip.ResumeLayout(false);
            gridToolStrip.PerformLayout();
            pnlMain.ResumeLayout(false);
            mainToolStrip.ResumeLayout(false);
            mainToolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void UpdatePageLabel()
        {
            // For example "3 / 12". The current page is 0 when the report has no pages.
            this.lblPage.Text = this.currentPage.ToString() + " / " + this.report.Pages.Count.ToString();
        }

        private void UpdateToolbar()
        {
            // Printing and page navigation make sense only on the preview tab.
            bool onPreviewTab = this.tabControl.SelectedTab == this.tabPreview;
            this.btnPrint.Visible = onPreviewTab;
            // With multiprint above 1, only the print button stays visible on the preview tab and
            // PDF export is hidden.
            this.btnPdf.Visible = onPreviewTab && (this.multiprint <= 1);
            this.btnFirstPage.Visible = onPreviewTab;
            this.btnLastPage.Visible = onPreviewTab;
            this.btnPrevPage.Visible = onPreviewTab;
            this.btnNextPage.Visible = onPreviewTab;
            this.lblPage.Visible = onPreviewTab;
            this.separator2.Visible = onPreviewTab;
            // For example, with multiprint 2 this is the caption, then " 2 ", then the page
            // suffix.
            this.btnPrint.Text = this.printCaption + " " + this.Multiprint.ToString() + " էջ";
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The preview-only decorations used in screen_RenderView, such as shadows and
            // highlights, are left out here.
            bbReportPaintParams p = new bbReportPaintParams();
            p.EditMode = false;
            p.FastDrawPage = false;
            p.PaintShadow = false;
            p.PreviewMode = false;
            // This handler paints only the first page at (1, 1) and ends the job after one sheet.
            bbReportItemDocument document = this.report.Pages[0];
            // This moves the page object itself; screen_RenderView calls PlacePagesForPreview
            // before each preview paint.
            document.Left = 1f;
            document.Top = 1f;
            document.Paint(e.Graphics, p);
            e.HasMorePages = false;
        }

        /// <summary>
        /// Runs on every tab switch. The preview tab needs no rebuild here because
        /// screen_RenderView paints straight from the report.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            this.UpdateToolbar();
            if (this.tabControl.SelectedTab == this.tabText)
            {
                // The text and grid tabs are rebuilt from a fresh export each time they are
                // selected.
                this.rtbText.Text = this.report.Export().ToText();
            }
            if (this.tabControl.SelectedTab == this.tabGrid)
            {
                // This export is separate from the one made for the text tab, so each tab reflects
                // the report at the moment it was selected.
                bbReportExportTable table = this.report.Export();
                List<List<string>> rows = new List<List<string>>();
                for (int y = 0; y < table.Height; y++)
                {
                    rows.Add(new List<string>());
                    // Column 0 holds the row index, so each row has table.Width + 1 cells. Headers
                    // are just the numbers 0 to Width.
                    rows[y].Add(y.ToString("") + "");
                    for (int x = 0; x < table.Width; x++)
                    {
                        rows[y].Add(table.GetValue(x, y));
                    }
                }
                // An export with no rows leaves the previous grid contents unchanged.
                if (rows.Count > 0)
                {
                    // The column count comes from the first row. All rows share it because each
                    // row gets Width + 1 cells, for example 5 columns for a table of width 4.
                    TreeListHeaderColumn[] columnArray = new TreeListHeaderColumn[rows[0].Count];
                    for (int i = 0; i < rows[0].Count; i++)
                    {
                        columnArray[i] = new TreeListHeaderColumn();
                        columnArray[i].NoClip = true;
                        columnArray[i].Text = i.ToString();
                    }
                    this.treeList.Header.Columns = columnArray;
                    // Old rows are removed first, so selecting the tab again does not duplicate
                    // them.
                    this.treeList.Rows.Clear();
                    foreach (List<string> row in rows)
                    {
                        this.treeList.AddRowList(row);
                    }
                    // Called once, after every row has been added.
                    this.treeList.PrepareRows();
                }
            }
        }

        private void screen_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.report != null)
            {
                // Converts pixel coordinates into the world space in which page Left and Top are
                // measured.
                PointF point = this.screen.ScreenToWorld(e.X, e.Y);
                bool overActiveItem = false;
                // The same touch mode variable is passed by reference to every page without being
                // reset.
                bbReportTouchMode none = bbReportTouchMode.NONE;
                // All pages are checked, and the hand cursor shows if any active item is under the
                // pointer.
                foreach (bbReportItemDocument document in this.report.Pages)
                {
                    // Unlike screen_MouseDown, the loop keeps scanning after a hit because it only
                    // decides the cursor.
                    bbReportItem item = document.TouchItem(point, ref none);
                    if ((item != null) && item.Active)
                    {
                        overActiveItem = true;
                    }
                }
                if (overActiveItem)
                {
                    this.screen.Cursor = Cursors.Hand;
                }
                else
                {
                    this.screen.Cursor = Cursors.Arrow;
                }
            }
        }

        private void screen_RenderView(Graphics g)
        {
            if (this.report != null)
            {
                // Layout needs a Graphics to measure, so pages are prepared lazily with the
                // screen's Graphics on the first paint.
                if (!this.report.Pages.Prepared)
                {
                    this.report.Pages.Prepare(new bbReportGraphics(g));
                }
                // Fitting must come after Prepare so that page sizes are known. The flag is
                // cleared even with no pages, so the fit is never retried.
                if (this.fitFirstPage)
                {
                    if (this.report.Pages.Count > 0)
                    {
                        this.FitPage(this.report.Pages[0]);
                    }
                    this.fitFirstPage = false;
                }
                // Layout must run before UpdateCurrentPage, because GetCenterPage reads each
                // page's Left and Width.
                this.report.Pages.PlacePagesForPreview();
                // The current page and its label follow the view on every repaint.
                this.UpdateCurrentPage();
                bbReportPaintParams p = new bbReportPaintParams();
                // Receives the centre page number that was computed just above.
                p.ActivePageNumber = this.currentPage;
                p.PaintShadow = true;
                p.Shadow = Color.Silver;
                p.ShadowEnd = Color.Silver;
                p.ActiveHighlights = true;
                this.report.Pages.Paint(g, p);
            }
        }

        private bbReportItemDocument GetCenterPage()
        {
            RectangleF world = this.screen.WorldRect;
            // The centre page is the one whose horizontal middle is nearest the view's middle. For
            // example, with a view centre of 500 and page centres of 300 and 650, the distances
            // are 200 and 150, so the second page wins. A tie keeps the earlier page. The result
            // is null when there are no pages.
            float viewCenter = world.Left + (world.Width / 2f);
            float minDistance = float.MaxValue;
            bbReportItemDocument document = null;
            foreach (bbReportItemDocument document2 in this.report.Pages)
            {
                // Only horizontal centres are compared, which matches the horizontal-only moves of
                // the page buttons.
                float distance = Math.Abs((float)((document2.Left + (document2.Width / 2f)) - viewCenter));
                if (distance < minDistance)
                {
                    document = document2;
                    minDistance = distance;
                }
            }
            return document;
        }

        private int GetCenterPageNumber()
        {
            // Returns 0 both when there are no pages and when no distance is below float.MaxValue.
            bbReportItemDocument document = this.GetCenterPage();
            if (document != null)
            {
                return document.PageNumber;
            }
            // 0 means there is no page.
            return 0;
        }

        /// <summary>
        /// Called from every repaint, so currentPage reflects scrolling or zooming only after the
        /// screen paints again.
        /// </summary>
        private void UpdateCurrentPage()
        {
            this.currentPage = this.GetCenterPageNumber();
            this.UpdatePageLabel();
        }

        private void FitPage(bbReportItemDocument document)
        {
            // A null page is ignored, so callers can pass GetCenterPage's result directly when the
            // report has no pages.
            if (document != null)
            {
                this.screen.ViewFitToRect(document.Left, document.Top, document.Width, document.Height, 5f);
            }
        }

        private void CenterPage(bbReportItemDocument document)
        {
            // Same null rule as FitPage. The zoom buttons rely on it when there are no pages.
            if (document != null)
            {
                this.screen.ViewCenterObject(document.Left, document.Top, document.Width, document.Height);
            }
        }

        private void btnFitPage_Click(object sender, EventArgs e)
        {
            // Fits the page nearest the view centre, not the first page, so the zoom changes
            // without jumping away.
            this.FitPage(this.GetCenterPage());
        }

        private void btnZoom100_Click(object sender, EventArgs e)
        {
            // The centre page is captured before scaling because scaling moves the view; the page
            // is then re-centred.
            bbReportItemDocument document = this.GetCenterPage();
            // The other zoom buttons follow the same capture, scale and re-centre order with 75,
            // 50 and 25.
            this.screen.ViewScaleProc(100f);
            this.CenterPage(document);
        }
    }
}
