/*
 * Handles the preview form's toolbar and mouse events: zoom, page navigation, text, CSV and PDF
 * export, printing, and clicks on active report items. Zoom and navigation both start from
 * GetCenterPage, the page now at the view centre, and then rescale or move the screen view
 * relative to it. Print fills a PrintDocument's range from the print dialog, after which
 * PrintPages is called once per sheet and walks that range by advancing PrinterSettings.FromPage
 * as its cursor. PrintAnother reuses the same PrintPages handler for another report without
 * showing a dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using lornerex.Libs.Ctrls;

namespace lornerex.Libs.Report
{
    public partial class frmbbReportPreview
    {
        /// <summary>
        /// Writes the rich text box content as Unicode plain text to the chosen file; cancelling
        /// the dialog writes nothing.
        /// </summary>
        private void btnSaveText_Click(object sender, EventArgs e)
        {
            if (this.saveTextDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.rtbText.SaveFile(this.saveTextDialog.FileName, System.Windows.Forms.RichTextBoxStreamType.UnicodePlainText);
            }
        }

        private void btnZoom75_Click(object sender, EventArgs e)
        {
            // The centred page is captured before rescaling so that CenterPage can bring the same
            // page back to the middle afterwards; otherwise the zoom would leave a different area
            // in view.
            bbReportItemDocument document = this.GetCenterPage();
            this.screen.ViewScaleProc(75f);
            this.CenterPage(document);
        }

        private void btnSaveCsv_Click(object sender, EventArgs e)
        {
            if (this.saveCsvDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Append is false, so an existing file is overwritten; the text uses
                // Encoding.Default, the same encoding btnOpenCsv uses for its temporary file.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(this.saveCsvDialog.FileName, false, System.Text.Encoding.Default))
                {
                    writer.Write(this.treeList.ExportToCSV());
                }
            }
        }

        private void btnOpenCsv_Click(object sender, EventArgs e)
        {
            try
            {
                // Exports into the fixed temporary path, replacing the previous export, then hands
                // that file to bbApp.StartProcess to open; any failure in writing or launching is
                // shown in a message box instead of propagating.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(this.tempCsvFileName, false, System.Text.Encoding.Default))
                {
                    writer.Write(this.treeList.ExportToCSV());
                }
                lornerex.App.bbApp.StartProcess(this.tempCsvFileName);
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }
        }

        private void btnZoom50_Click(object sender, EventArgs e)
        {
            bbReportItemDocument document = this.GetCenterPage();
            // Same order as the 75 percent zoom: capture the centred page, rescale, re-centre.
            this.screen.ViewScaleProc(50f);
            this.CenterPage(document);
        }

        private void btnZoom25_Click(object sender, EventArgs e)
        {
            bbReportItemDocument document = this.GetCenterPage();
            this.screen.ViewScaleProc(25f);
            this.CenterPage(document);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing reports Cancel to the caller; only printDocument_EndPrint sets OK.
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            base.Close();
        }

        private void btnPdf_Click(object sender, EventArgs e)
        {
            // Without a loaded report the button does nothing, and export errors are shown to the
            // user rather than thrown.
            if (this.report != null)
            {
                try
                {
                    if (this.savePdfDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        this.report.ExportToPdf(this.savePdfDialog.FileName, true, false);
                    }
                }
                catch (Exception exception)
                {
                    System.Windows.Forms.MessageBox.Show(exception.Message);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // Designer-created components are disposed only on explicit disposal, not on the
                // finalizer path.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // Navigation is relative: the view is shifted horizontally by the difference between
            // the Left edges of the centred page and the target page. For example, a centred page
            // at Left 1200 and a first page at Left 0 give dx 1200. Nothing happens when no page
            // is centred or the target is null.
            bbReportItemDocument document = this.GetCenterPage();
            if (document != null)
            {
                bbReportItemDocument document2 = this.report.Pages.FirstPage;
                if (document2 != null)
                {
                    float dx = document.Left - document2.Left;
                    this.screen.ViewMove(dx, 0f);
                }
            }
        }

        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            bbReportItemDocument document = this.GetCenterPage();
            if (document != null)
            {
                // A null previous page, like a null next page below, leaves the view where it is.
                bbReportItemDocument document2 = this.report.Pages.PrevPage(document);
                if (document2 != null)
                {
                    float dx = document.Left - document2.Left;
                    this.screen.ViewMove(dx, 0f);
                }
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            bbReportItemDocument document = this.GetCenterPage();
            if (document != null)
            {
                bbReportItemDocument document2 = this.report.Pages.NextPage(document);
                if (document2 != null)
                {
                    float dx = document.Left - document2.Left;
                    this.screen.ViewMove(dx, 0f);
                }
            }
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            bbReportItemDocument document = this.GetCenterPage();
            if (document != null)
            {
                bbReportItemDocument document2 = this.report.Pages.LastPage;
                if (document2 != null)
                {
                    float dx = document.Left - document2.Left;
                    this.screen.ViewMove(dx, 0f);
                }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.Print();
        }

        public void Print()
        {
            // An empty report opens no print dialog at all.
            if (this.report.Pages.Count != 0)
            {
                using (PrintDocument document = new PrintDocument())
                {
                    this.printDialog.Document = document;
                    this.printDialog.AllowCurrentPage = true;
                    this.printDialog.AllowSomePages = true;
                    this.printDialog.AllowSelection = true;
                    // The dialog starts with a range of 1 to 1; its Document link makes the user's
                    // choice readable afterwards from document.PrinterSettings.
                    this.printDialog.PrinterSettings.FromPage = 1;
                    this.printDialog.PrinterSettings.ToPage = 1;
                    if (this.printDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // Current page and selection both print only the page held in currentPage,
                        // used as a 1-based number like FromPage.
                        if (document.PrinterSettings.PrintRange == PrintRange.CurrentPage)
                        {
                            document.PrinterSettings.FromPage = this.currentPage;
                            document.PrinterSettings.ToPage = this.currentPage;
                        }
                        if (document.PrinterSettings.PrintRange == PrintRange.Selection)
                        {
                            document.PrinterSettings.FromPage = this.currentPage;
                            document.PrinterSettings.ToPage = this.currentPage;
                        }
                        // All pages ignores the dialog's numbers and spans 1 to the page count.
                        if (document.PrinterSettings.PrintRange == PrintRange.AllPages)
                        {
                            document.PrinterSettings.FromPage = 1;
                            document.PrinterSettings.ToPage = this.report.Pages.Count;
                        }
                        if (document.PrinterSettings.PrintRange == PrintRange.SomePages)
                        {
                            // A custom range is clamped to the existing pages: with 5 pages, 0 to
                            // 9 becomes 1 to 5.
                            if (document.PrinterSettings.FromPage < 1)
                            {
                                document.PrinterSettings.FromPage = 1;
                            }
                            if (document.PrinterSettings.ToPage > this.report.Pages.Count)
                            {
                                document.PrinterSettings.ToPage = this.report.Pages.Count;
                            }
                        }
                        // A range still inverted after clamping, such as 7 to 9 on five pages
                        // becoming 7 to 5, prints nothing.
                        if (document.PrinterSettings.FromPage <= document.PrinterSettings.ToPage)
                        {
                            // Handlers are attached to a PrintDocument that is disposed at the end
                            // of the using block, so they do not pile up across prints.
                            document.PrintPage += new PrintPageEventHandler(this.PrintPages);
                            document.EndPrint += new PrintEventHandler(this.printDocument_EndPrint);
                            document.Print();
                        }
                    }
                }
            }
        }

        private void PrintPages(object sender, PrintPageEventArgs e)
        {
            // Pages are laid out against the printer's Graphics on the first sheet if they are not
            // prepared yet.
            if (!this.report.Pages.Prepared)
            {
                this.report.Pages.Prepare(new bbReportGraphics(e.Graphics));
            }
            // FromPage is the running 1-based cursor: each call prints page FromPage and then
            // increments it. With range 2 to 3 on five pages, the first call prints index 1, sets
            // FromPage to 3 and leaves more pages true; the second prints index 2, sets FromPage
            // to 4 and stops.
            int index = e.PageSettings.PrinterSettings.FromPage - 1;
            // A cursor outside the page list ends the job without printing.
            if ((index >= 0) && (index < this.report.Pages.Count))
            {
                bbReportItemDocument document = this.report.Pages[index];
                e.PageSettings.PrinterSettings.FromPage++;
                document.Print(sender, e);
                e.HasMorePages = (e.PageSettings.PrinterSettings.FromPage <= e.PageSettings.PrinterSettings.ToPage) && (e.PageSettings.PrinterSettings.FromPage <= this.report.Pages.Count);
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        public void PrintAnother(bbReport rep)
        {
            // Replaces the form's report and prints it at once with no dialog; the large ToPage is
            // cut down to the real page count by the check in PrintPages. No EndPrint handler is
            // attached here, so DialogResult stays unchanged.
            this.report = rep;
            using (PrintDocument document = new PrintDocument())
            {
                document.PrintPage += new PrintPageEventHandler(this.PrintPages);
                document.PrinterSettings.FromPage = 1;
                document.PrinterSettings.ToPage = 0x3e7;
                document.Print();
            }
        }

        private void printDocument_EndPrint(object sender, PrintEventArgs e)
        {
            // Only a multiprint value above 1 sets OK when the job ends; for a form shown modally,
            // setting DialogResult also closes it.
            if (this.multiprint > 1)
            {
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void screen_MouseDown(object sender, MouseEventArgs e)
        {
            // Middle-button presses are ignored. The click point is converted to world coordinates
            // and tested against each page in order; the first active item hit goes to the
            // report's ActiveItemClicked, the screen is repainted and the scan stops. Every
            // TouchItem call receives the same touch-mode variable by reference.
            if (e.Button != System.Windows.Forms.MouseButtons.Middle)
            {
                PointF point = this.screen.ScreenToWorld(e.X, e.Y);
                bbReportTouchMode none = bbReportTouchMode.NONE;
                foreach (bbReportItemDocument document in this.report.Pages)
                {
                    bbReportItem item = document.TouchItem(point, ref none);
                    if ((item != null) && item.Active)
                    {
                        this.report.ActiveItemClicked(item, null);
                        this.screen.Invalidate();
                        return;
                    }
                }
            }
        }
    }
}
