using System.IO;
using System.Text;
using lornerex.Libs.Report;
using PdfSharp.Pdf.IO;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // The path every report takes (MakeReport: Template, AddBlock, SetValue; then the
    // preview's or Archive's ExportToPdf): each added block is a copy of the template's block
    // holding its own values, the blocks are laid out into pages by height, and the pages are
    // saved as a PDF of as many pages. No numbered report can go this way here: their templates
    // are hidden resources (null), and the others need the database.
    public class ReportPdfTests
    {
        [Fact]
        public void Report_FromTemplateAndValues_IsLaidOutIntoPages_AndSavedAsPdf()
        {
            // Test template, as the designer builds one: a 100 mm block holding a text field.
            var template = new bbReportItemDocument();
            var block = new bbReportItemBlock { Name = "Row", Height = 100 };
            template.AddItem(block);
            block.AddItem(new bbReportItemText { Name = "Value", Width = 80, Height = 10 });

            var report = new bbReport { Template = template };
            for (int i = 1; i <= 3; i++)
            {
                report.AddBlock("Row");
                // As reports set colours and flags: the string overload's type test in
                // bbReflection.SetProp names hidden strings, so it sets nothing here.
                report.SetValue("Value", "Text", (object)("Driver " + i));
            }
            string file = Path.Combine(Path.GetTempPath(), "WELMERIO.P007.ReportPdfTests.pdf");
            report.ExportToPdf(file, false, true);

            // 270 mm of print height holds two blocks; the third starts page 2.
            Assert.Equal(2, report.Pages.Count);
            Assert.Equal("Driver 1", ((bbReportItem)report.Pages.FirstPage.Items[0]).GetProp("Value", "Text"));
            Assert.Equal("Driver 3", ((bbReportItem)report.Pages.LastPage.Items[0]).GetProp("Value", "Text"));
            byte[] pdf = File.ReadAllBytes(file);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));
            Assert.Equal(2, PdfReader.Open(file, PdfDocumentOpenMode.Import).PageCount);
            File.Delete(file);
        }

        // Report 906 draws a picture whose image name has its indexed prefix; it holds no image at
        // that index, so the picture stays empty and the PDF is still written.
        [Fact]
        public void Report906_IndexedImageNameWithoutImage_IsSavedAsPdf()
        {
            var template = new bbReportItemDocument();
            var block = new bbReportItemBlock { Name = "Row", Height = 100 };
            template.AddItem(block);
            block.AddItem(new bbReportItemImage { Name = "Snapshot", Width = 80, Height = 60, ImageName = lornerex.Welmerio.Reports.r906.SPE + "0" });

            var report = new lornerex.Welmerio.Reports.r906VYH { Template = template };
            report.AddBlock("Row");
            var pdf = new MemoryStream();
            report.ExportToPdf(pdf, true);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf.ToArray(), 0, 4));
        }
    }
}
