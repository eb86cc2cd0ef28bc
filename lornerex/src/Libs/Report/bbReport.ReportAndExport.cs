/*
 * Builds a report from a template document and a set of pages, and reads, writes and exports the
 * values of its items. bbReport routes every read and write to the active block held by
 * bbReportPages. The overloads that take a block name select that block, do the work, and then
 * select the previous block again. Export fills a bbReportExportTable, a grid of strings that
 * grows on demand, which ExportToCSV then writes out as text. PDF output is rendered by the pages
 * into a PdfSharp document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace lornerex.Libs.Report
{
    /// <summary>
    /// Both constructors pass this to bbReportPages, so the pages can reach back to the report.
    /// </summary>
    public class bbReport
    {
        private bbReportItemDocument template;
        private bbReportPages pages;

        #region Static functions
        /// <summary>
        /// Needs at least four bytes in alpha, red, green, blue order, as Color.FromArgb(a, r, g,
        /// b) takes them; {255, 0, 0, 255} gives opaque blue.
        /// </summary>
        public static Color Col(byte[] value)
        {
            return Color.FromArgb(value[0], value[1], value[2], value[3]);
        }

        /// <summary>
        /// Needs at least four floats in x, y, width, height order.
        /// </summary>
        public static RectangleF RectF(float[] value)
        {
            return new RectangleF(value[0], value[1], value[2], value[3]);
        }

        #endregion

        #region Events
        public delegate void ReportEvent(string enventcode, bbReportParams prms);
        private ReportEvent myReportEvent;
        public event ReportEvent OnReportEvent
        {
            add { myReportEvent += value; }
            remove { myReportEvent -= value; }
        }

        /// <summary>
        /// The null check makes raising an event with no subscribers a no-op, and prms defaults to
        /// null.
        /// </summary>
        protected void DoReportEvent(string eventcode, bbReportParams prms = null)
        {
            if (myReportEvent != null)
            {
                myReportEvent(eventcode, prms);
            }

        }

        #endregion

        public bbReportPages Pages
        {
            get { return pages; }
        }

        public bbReportItemDocument Template
        {
            get{return template;}
            // After assigning, the pages are reset and marked unprepared, so any pages built from
            // the old template are dropped.
            set
            {
                template = value;
                pages.PrepareBuildPage();
                pages.Clear();
                pages.Prepared = false;
            }
        }

        public bbReportParams Params = new bbReportParams();

        public bbReport()
        {
            template = new bbReportItemDocument();
            pages = new bbReportPages(this);
        }
        public bbReport(bbReportItemDocument template)
        {
            this.template = template;
            pages = new bbReportPages(this);
        }


        public void AddBlock(string name)
        {
            pages.BlockAdd(name);
        }

        public void SelectBlock(string name)
        {
            pages.BlockSelect(name);
        }

        /// <summary>
        /// The base implementation returns null for every name, so a subclass overrides this to
        /// supply images.
        /// </summary>
        public virtual Image GetImage(string name)
        {
            return null;
        
        }

        public void SetValue(string path, string propname, string propvalue)
        {
            pages.BlockSetValue(path, propname, propvalue);
        }

        public void SetValue(string path, string propname, object value)
        {
            pages.BlockSetValue(path, propname, value);
        }

        /// <summary>
        /// The current block name is saved before the switch, so the caller's active block is
        /// selected again once the value is set.
        /// </summary>
        public void SetValue(String blockname, string path, string propname, string propvalue)
        {
            string oldblockname = Pages.ActiveBlock.Name;
            SelectBlock(blockname);
            SetValue(path, propname, propvalue);
            SelectBlock(oldblockname);
        }

        public void SetValue(String blockname, string path, string propname, object propvalue)
        {
            string oldblockname = Pages.ActiveBlock.Name;
            SelectBlock(blockname);
            SetValue(path, propname, propvalue);
            SelectBlock(oldblockname);
        }

        public string GetValue(string path, string propname)
        {
            return pages.BlockGetValue(path, propname);
        }

        public bbReportItem GetItem(string path)
        {
            return pages.BlockGetItem(path);
        }

        public string GetValue(String blockname, string path, string propname)
        {
            string oldblockname = Pages.ActiveBlock.Name;
            SelectBlock(blockname);
            string result = pages.BlockGetValue(path, propname);
            SelectBlock(oldblockname);
            return result;
        }

        public object GetObjectValue(String blockname, string path, string propname)
        {
            string oldblockname = Pages.ActiveBlock.Name;
            SelectBlock(blockname);
            object result = pages.BlockGetObjValue(path, propname);
            SelectBlock(oldblockname);
            return result;
        }

        /// <summary>
        /// Each call builds a fresh table, which the pages fill.
        /// </summary>
        public bbReportExportTable Export()
        {
            bbReportExportTable result = new bbReportExportTable();
            pages.Export(result);
            return result;
        }

        /// <summary>
        /// The file is saved before the reader starts, and only the start is inside the try. A
        /// failed save therefore throws to the caller, while a failed launch only shows its
        /// message.
        /// </summary>
        public void ExportToPdf(string filename, bool openreader, bool PreparePages)
        {
            PdfSharp.Pdf.PdfDocument pdfCountDocument = new PdfSharp.Pdf.PdfDocument();
            Pages.ExportToPdf(pdfCountDocument, PreparePages);            
            pdfCountDocument.Save(filename);
            try
            {
                if (openreader)
                {
                    lornerex.App.bbApp.StartProcess(filename);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void ExportToPdf(Stream stream, bool PreparePages)
        {
            PdfSharp.Pdf.PdfDocument pdfCountDocument = new PdfSharp.Pdf.PdfDocument();
            Pages.ExportToPdf(pdfCountDocument, PreparePages);
            // Passing false as PdfSharp's second argument leaves the stream open, so the caller
            // still owns it.
            pdfCountDocument.Save(stream,false);
        }
       
              
        /// <summary>
        /// Each value has the delimiter string before it and the ls string after it, and each row
        /// ends in CR LF. For a row {"a","b"} that gives delimiter, a, ls, delimiter, b, ls, CR LF.
        /// Unlike ToText, rows are not padded to the table width.
        /// </summary>
        public void ExportToCSV(String filename)
        {
            string delimiter = d.dp.퀦큓();
            string ls = d.dp.퀛쿵();
            bbReportExportTable tbl = Export();
            StringBuilder s = new StringBuilder();
            foreach (bbReportExportTableRow row in tbl)
            {
                foreach (string value in row)
                {
                    s.Append(delimiter);
                    s.Append(value);
                    s.Append(ls);
                }
                s.Append('\r');
                s.Append('\n');          
            }

            // Passing false overwrites any existing file, and the text uses the system's default
            // encoding.
            using (StreamWriter sw = new StreamWriter(filename,false,Encoding.Default))
            {
                sw.Write(s.ToString());
            }

        }


        /// <summary>
        /// The base version only shows a message box, so a subclass overrides it to react to
        /// clicks.
        /// </summary>
        public virtual void ActiveItemClicked(bbReportItem item, object userParams)
        {
            MessageBox.Show(d.dp.퀛퀳(), d.dp.퀛퀛());
        }

    }


    /// <summary>
    /// A row pads itself with empty strings, so any non-negative index can be written or read.
    /// </summary>
    public class bbReportExportTableRow : List<string>
    {
        /// <summary>
        /// Adds empty strings until index is valid. With Count 2 and index 4, it adds three
        /// entries.
        /// </summary>
        private void AssureCount(int index)
        {
            while (this.Count <= index)
            {
                this.Add(string.Empty);
            }
        }
        public void SetValue(int index, string value)
        {            
            AssureCount(index);
            this[index] = value;
        }
        
        /// <summary>
        /// Reading past the end also pads, so a read can lengthen the row.
        /// </summary>
        public string GetValue(int index)
        {
            AssureCount(index);
            return this[index];
        }
    }

    /// <summary>
    /// Row index y is the outer list and column index x is within each row, so rows can differ in
    /// length.
    /// </summary>
    public class bbReportExportTable:List<bbReportExportTableRow>
    {
        private void AssureCount(int index)
        {
            while (this.Count <= index)
            {
                this.Add(new bbReportExportTableRow());
            }
        }
        
        public void SetValue(int x, int y, string value)
        {            
            AssureCount(y);
            this[y].SetValue(x, value);
        }

        /// <summary>
        /// The row is shifted by ExportOffset, so with an offset of 5, y = 2 lands in row 7.
        /// GetValue does not apply the offset.
        /// </summary>
        public void SetOffsetValue(int x, int y, string value)
        {
            SetValue(x, y + ExportOffset, value);
        }

        
        public string GetValue(int x, int y)
        {
            AssureCount(y);
            return this[y].GetValue(x);
        }

        /// <summary>
        /// Recomputed on every access by scanning all rows.
        /// </summary>
        public int Width
        {
            get
            {
                int result = 0;
                foreach (bbReportExportTableRow row in this)
                {
                    if (row.Count > result)
                        result = row.Count ;//table width is the longest row width
                }
                return result;
            }
        }

        public int Height
        {
            get {return Count; }
        }

        private int exportOffset = 0; 
        public int ExportOffset
        {
            get { return exportOffset; }
            set { exportOffset = value; }
        }

        /// <summary>
        /// The offset adds up across calls until ResetOffset sets it back to zero.
        /// </summary>
        public void AddOffset(int add)
        {
            exportOffset += add; 
        }

        public void ResetOffset()
        {
            exportOffset = 0;
        }

        /// <summary>
        /// Every cell is followed by a tab, including the last one, and each row ends in CR LF.
        /// Because GetValue pads, each row is lengthened to Width as it is read. That padding never
        /// goes past index Width - 1, so Width stays the same during the loop.
        /// </summary>
        public string ToText()
        {
            StringBuilder result = new StringBuilder();

            for (int row = 0; row < Height; row++)
            {
                for (int column = 0; column < Width;column ++ )
                {
                    result.Append(GetValue(column, row));
                    result.Append('\t');
                }
                result.Append('\r'); result.Append('\n'); 
            }

            return result.ToString();
        }
    }

    /// <summary>
    /// Culture is static, so all instances share it. ResourceManager creates a new manager on every
    /// call and caches nothing.
    /// </summary>
    public class bbReportResMan
    {
        private static System.Globalization.CultureInfo resourceCulture;

        public bbReportResMan()
        {
        }
        
        /// <summary>
        ///   Returns a new ResourceManager for the given resource name and assembly.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager(string FullResourceName, Assembly assembly)
        {
            return new global::System.Resources.ResourceManager(FullResourceName, assembly);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }

}
