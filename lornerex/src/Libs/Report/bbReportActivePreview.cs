using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using lornerex.Libs.Ctrls;
using System.IO;
using lornerex.App;
using System.Collections.Generic;

//Package: lornerex.Libs.Report
//Object: bbReportActivePreview (Preview) bbReportActivePreview.cs

namespace lornerex.Libs.Report
{
	using Graphics = System.Drawing.Graphics;
	public class bbReportActivePreview : System.Windows.Forms.UserControl
	{
		private bbReport report;
		private int activePageNumber;
		private System.ComponentModel.IContainer components;
		private ToolStrip toolStripFunction;
		private ToolStripButton toolStripButtonFunctionLoadDocument;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolStripButtonFunctionFit;
		private ToolStripButton toolStripButtonFunctionZoom100;
		private ToolStripButton toolStripButtonFunctionZoom75;
		private ToolStripButton toolStripButtonFunctionZoom50;
		private bb2DScreen drawControlPreview;
		private PrintDialog printDialog;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton toolStripButtonPrintPDF;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolStripButtonFunctionFirst;
		private ToolStripButton toolStripButtonFunctionPrev;
		private ToolStripLabel toolStripTextBoxFunctionPageNumber;
		private ToolStripButton toolStripButtonFunctionNext;
		private ToolStripButton toolStripButtonFunctionLast;
		private ToolStripButton toolStripButtonFunctionZoom25;
		private ToolStripButton toolStripButtonFunctionZoomFit;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolStripButtonExportPDF;
		private SaveFileDialog saveFileDialogPDF;
		private Panel panelText;
		private ToolStripButton toolStripButtonViewText;
		private RichTextBox richTextBoxPreview;
		private ToolStrip toolStripViewText;
		private ToolStripButton toolStripButtonTextSave;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton toolStripButtonFunctionPrevPart;
		private ToolStripButton toolStripButtonViewTable;
		private Panel panelTable;
		private lornerex.Libs.Ctrls.TreeList treeListPreview;
		private ToolStrip toolStripPreview;
		private ToolStripButton toolStripButtonCSVSave;
		private SaveFileDialog saveFileDialogText;
		private SaveFileDialog saveFileDialogCSV;

		//Show Preview Controls (report editor)
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bbReport Report
		{
			get { return report; }
			set
			{
				report = value;
				drawControlPreview.Invalidate();
			}
		}

		//Active Mode of Preview
		private bool active = true;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Active
		{
			get { return active; }
			set { active = value; Invalidate(); }
		}

		private bool fitFirstPage = true;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool FitFirstPage
		{
			get { return fitFirstPage; }
			set { fitFirstPage = value; }
		}

		public void UpdateStates()
		{
			panelText.Visible = toolStripButtonViewText.Checked;
			drawControlPreview.Visible = toolStripButtonFunctionPrevPart.Checked;
			panelTable.Visible = toolStripButtonViewTable.Checked;
			panelText.Dock = DockStyle.Fill;
			drawControlPreview.Dock = DockStyle.Fill;
			panelTable.Dock = DockStyle.Fill;
		}

		public bbReportActivePreview()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// Localization
			bbLocalizationWinForms.Localize(bbApp.Lng, this, null);
			// Item Init
			UpdateStates();
		}

		private bbReportItemDocument GetCurrentPage()
		{
			if (Report == null) return null;
			RectangleF WRect = drawControlPreview.WorldRect;
			float Cx = WRect.Left + WRect.Width / 2.0f;
			float MinD = float.MaxValue;
			bbReportItemDocument Res = null;
			foreach (bbReportItemDocument Doc in Report.Pages)
			{
				float CurD = Math.Abs(Doc.Left + Doc.Width / 2.0f - Cx);
				if (CurD < MinD)
				{
					Res = Doc;
					MinD = CurD;
				}
			}
			return Res;
		}

		private void FitToPage(bbReportItemDocument Doc)
		{
			if (Doc == null) return;
			drawControlPreview.ViewFitToRect(Doc.Left, Doc.Top, Doc.Width, Doc.Height, 5);
		}

		// Fits a rect as wide as the page and shaped as the view, so the page width fills the view
		// and the page top shows at its top.
		private void ZoomFitClick(object sender, EventArgs e)
		{
			bbReportItemDocument Doc = GetCurrentPage();
			if (Doc == null) return;
			RectangleF WRect = drawControlPreview.WorldRect;
			drawControlPreview.ViewFitToRect(Doc.Left, Doc.Top, Doc.Width, Doc.Width * WRect.Height / WRect.Width, 5);
		}

		private void LoadDocumentClick(object sender, EventArgs e)
		{
			FitToPage(GetCurrentPage());
		}

		private void UpdatePageNumber()
		{
			activePageNumber = GetCurrentPageNumber();
			toolStripTextBoxFunctionPageNumber.Text = activePageNumber.ToString();
		}

		private int GetCurrentPageNumber()
		{
			bbReportItemDocument Doc = GetCurrentPage();
			return (Doc != null) ? Doc.PageNumber : 0;
		}

		private void RenderView(Graphics G)
		{
			if (Report == null) return;
			if (!(report.Pages.Prepared)) Report.Pages.Prepare(new bbReportGraphics(G));
			if (fitFirstPage)
			{
				//Fit the first page only once
				if (Report.Pages.Count>0)
					FitToPage(Report.Pages[0]);
				fitFirstPage = false;
			}
			Report.Pages.PlacePagesForPreview();
			UpdatePageNumber();
			bbReportPaintParams PaintParams = new bbReportPaintParams();
			PaintParams.ActivePageNumber = activePageNumber;
			PaintParams.PaintShadow = true;
			PaintParams.Shadow = Color.Silver;
			PaintParams.ShadowEnd = Color.Silver;
			PaintParams.ActiveHighlights = Active;
			Report.Pages.Paint(G, PaintParams);
		}

		private void PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (report == null) return;
			PointF P=drawControlPreview.ScreenToWorld(e.X, e.Y);
			bool Act = false;
			bbReportTouchMode TouchMode = bbReportTouchMode.NONE;
			foreach (bbReportItemDocument Doc in report.Pages)
			{
				bbReportItem Item = Doc.TouchItem(P, ref TouchMode);
				if ((Item != null) && (Item.Active))
				{
					Act = true;
				}
			}
			if (Act)
			{
				drawControlPreview.Cursor = Cursors.Hand;
			}
			else
			{
				drawControlPreview.Cursor = Cursors.Arrow;
			}
		}

		private void PreviewMouseDown(object sender, MouseEventArgs e)
		{
			if (!Active) return;
			if (e.Button == System.Windows.Forms.MouseButtons.Right) return;
			PointF P = drawControlPreview.ScreenToWorld(e.X, e.Y);
			bbReportTouchMode TouchMode = bbReportTouchMode.NONE;
			if (report != null)
			{
				foreach (bbReportItemDocument Doc in report.Pages)
				{
					bbReportItem Item = Doc.TouchItem(P, ref TouchMode);
					if ((Item != null) && (Item.Active))
					{
						report.ActiveItemClicked(Item, null);
						drawControlPreview.Invalidate();
						return;
					}
				}
			}
		}

		private void CenterPage(bbReportItemDocument Doc)
		{
			if (Doc == null) return;
			drawControlPreview.ViewCenterObject(Doc.Left, Doc.Top, Doc.Width, Doc.Height);
		}

		private void Zoom100Click(object sender, EventArgs e)
		{
			bbReportItemDocument Doc = GetCurrentPage();
			drawControlPreview.ViewScaleProc(100);
			CenterPage(Doc);
		}

		private void Zoom75Click(object sender, EventArgs e)
		{
			bbReportItemDocument Doc = GetCurrentPage();
			drawControlPreview.ViewScaleProc(75);
			CenterPage(Doc);
		}

		private void Zoom50Click(object sender, EventArgs e)
		{
			bbReportItemDocument Doc = GetCurrentPage();
			drawControlPreview.ViewScaleProc(50);
			CenterPage(Doc);
		}

		private void Zoom25Click(object sender, EventArgs e)
		{
			bbReportItemDocument Doc = GetCurrentPage();
			drawControlPreview.ViewScaleProc(25);
			CenterPage(Doc);
		}

		public void Print()
		{
			if (Report == null) return;
			if (Report.Pages.Count == 0) return;
			using (System.Drawing.Printing.PrintDocument PD = new System.Drawing.Printing.PrintDocument())
			{
				printDialog.Document = PD;
				printDialog.AllowCurrentPage = true;
				printDialog.AllowSomePages = true;
				printDialog.AllowSelection = true;
				printDialog.PrinterSettings.FromPage = 1;
				printDialog.PrinterSettings.ToPage = 1;
				DialogResult DResult = printDialog.ShowDialog(this);
				if (DResult == DialogResult.OK)
				{
					if (PD.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.Selection)
					{
						PD.PrinterSettings.FromPage = activePageNumber;
						PD.PrinterSettings.ToPage = activePageNumber;
					}
					if (PD.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.CurrentPage)
					{
						PD.PrinterSettings.FromPage = activePageNumber;
						PD.PrinterSettings.ToPage = activePageNumber;
					}
					if (PD.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.AllPages)
					{
						PD.PrinterSettings.FromPage = 1;
						PD.PrinterSettings.ToPage = Report.Pages.Count;
					}
					if (PD.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages)
					{
						// Prevent incorrect range
						if (PD.PrinterSettings.FromPage < 1) PD.PrinterSettings.FromPage = 1;
						if (PD.PrinterSettings.ToPage > Report.Pages.Count) PD.PrinterSettings.ToPage = Report.Pages.Count;
					}
					if (PD.PrinterSettings.FromPage <= PD.PrinterSettings.ToPage)
					{
						PD.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintPage);
						PD.Print();
					}
				}
			}
		}
		//PrintPage
		private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			int Num = e.PageSettings.PrinterSettings.FromPage - 1;
			if ((Num < 0) || (Num >= Report.Pages.Count))
			{
				e.HasMorePages = false;
				return;
			}
			bbReportItemDocument Doc = Report.Pages[Num];
			e.PageSettings.PrinterSettings.FromPage++;
			Doc.Print(sender, e);
			e.HasMorePages = (e.PageSettings.PrinterSettings.FromPage <= e.PageSettings.PrinterSettings.ToPage);
		}

		private void PrintClick(object sender, EventArgs e)
		{
			Print();
		}

		private void FirstPageClick(object sender, EventArgs e)
		{
			bbReportItemDocument Doc = GetCurrentPage();
			if (Doc == null) return;
			bbReportItemDocument DocFirst = report.Pages.FirstPage;
			if (DocFirst == null) return;
			float D = Doc.Left - DocFirst.Left;
			drawControlPreview.ViewMove(D, 0.0f);
		}

		private void PrevPageClick(object sender, EventArgs e)
		{
			bbReportItemDocument Doc = GetCurrentPage();
			if (Doc == null) return;
			bbReportItemDocument DocPrev = report.Pages.PrevPage(Doc);
			if (DocPrev == null) return;
			float D = Doc.Left - DocPrev.Left;
			drawControlPreview.ViewMove(D, 0.0f);
		}

		private void NextPageClick(object sender, EventArgs e)
		{
			bbReportItemDocument Doc = GetCurrentPage();
			if (Doc == null) return;
			bbReportItemDocument DocNext = report.Pages.NextPage(Doc);
			if (DocNext == null) return;
			float D = Doc.Left - DocNext.Left;
			drawControlPreview.ViewMove(D, 0.0f);
		}

		private void LastPageClick(object sender, EventArgs e)
		{
			bbReportItemDocument Doc = GetCurrentPage();
			if (Doc == null) return;
			bbReportItemDocument DocLast = report.Pages.LastPage;
			if (DocLast == null) return;
			float D = Doc.Left - DocLast.Left;
			drawControlPreview.ViewMove(D, 0.0f);
		}

		private void ScrollUpClick(object sender, EventArgs e)
		{
			float Dy = -(drawControlPreview.WorldRect.Top - drawControlPreview.WorldRect.Bottom)*5/100;
			drawControlPreview.ViewMove(0.0f, Dy);
		}

		private void ScrollDownClick(object sender, EventArgs e)
		{
			float Dy = (drawControlPreview.WorldRect.Top - drawControlPreview.WorldRect.Bottom)*5/100;
			drawControlPreview.ViewMove(0.0f, Dy);
		}

		private void ExportPdfClick(object sender, EventArgs e)
		{
			if (report == null) return;
			try
			{
				if (saveFileDialogPDF.ShowDialog(this) == DialogResult.OK)
					report.ExportToPdf(saveFileDialogPDF.FileName, true, false);
			}
			catch(Exception E)
			{
				MessageBox.Show(E.Message);
			}
		}

		private void ViewLayoutClick(object sender, EventArgs e)
		{
			toolStripButtonFunctionPrevPart.Checked = true;
			toolStripButtonViewText.Checked = false;
			toolStripButtonViewTable.Checked = false;
			UpdateStates();
		}

		private void ViewTextClick(object sender, EventArgs e)
		{
			if (Report != null)
			{
				bbReportExportTable TextStrings = Report.Export();
				richTextBoxPreview.Text = TextStrings.ToText();
			}
			toolStripButtonFunctionPrevPart.Checked = false;
			toolStripButtonViewText.Checked = true;
			toolStripButtonViewTable.Checked = false;
			UpdateStates();
		}

		private void ViewTableClick(object sender, EventArgs e)
		{
			if (Report != null)
			{
				//Update Grid
				bbReportExportTable TextStrings1 = Report.Export();
				List<List<string>> RowsArr = new List<List<string>>();
				for (int i = 0; i < TextStrings1.Height; i++)
				{
					RowsArr.Add(new List<string>());
					//First Element is RowID
					RowsArr[i].Add(i.ToString(lornerex.Langs.bbCommonDictionary.bbEngRus) + lornerex.Langs.bbCommonDictionary.bbActive);
					for (int j = 0; j < TextStrings1.Width; j++)
					{
						RowsArr[i].Add(TextStrings1.GetValue(j, i));
					}
				}
				if (RowsArr.Count > 0)
				{
					lornerex.Libs.Ctrls.TreeListHeaderColumn[] HeaderArr = new TreeListHeaderColumn[RowsArr[0].Count];
					for (int j = 0; j < RowsArr[0].Count; j++)
					{
						HeaderArr[j] = new TreeListHeaderColumn();
						HeaderArr[j].NoClip = true;
						HeaderArr[j].Text = j.ToString();
					}
					treeListPreview.Header.Columns = HeaderArr;
					treeListPreview.Rows.Clear();
					foreach (List<string> RowArr in RowsArr)
					{
						treeListPreview.AddRowList(RowArr);
					}
					treeListPreview.PrepareRows();
				}
			}
			toolStripButtonFunctionPrevPart.Checked = false;
			toolStripButtonViewText.Checked = false;
			toolStripButtonViewTable.Checked = true;
			UpdateStates();
		}

		private void SaveTextClick(object sender, EventArgs e)
		{
			if (saveFileDialogText.ShowDialog(this) == DialogResult.OK)
			{
				richTextBoxPreview.SaveFile(saveFileDialogText.FileName, RichTextBoxStreamType.UnicodePlainText);
			}
		}

		private void SaveCsvClick(object sender, EventArgs e)
		{
			if (saveFileDialogCSV.ShowDialog(this) == DialogResult.OK)
			{
				using(System.IO.StreamWriter SW=new System.IO.StreamWriter(saveFileDialogCSV.FileName, false, System.Text.Encoding.Default))
				{
					SW.Write(treeListPreview.ExportToCSV());
				}
			}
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

		/// <summary>
		/// Required Method. only to Design Support - do not edit!
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(bbReportActivePreview));
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.toolStripFunction = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonFunctionLoadDocument = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonFunctionFit = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFunctionZoom100 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFunctionZoom75 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFunctionZoom50 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonFunctionZoom25 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFunctionZoomFit = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonFunctionFirst = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFunctionPrev = new System.Windows.Forms.ToolStripButton();
			this.toolStripTextBoxFunctionPageNumber = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButtonFunctionNext = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonFunctionLast = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonFunctionPrevPart = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonViewText = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonViewTable = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonPrintPDF = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonExportPDF = new System.Windows.Forms.ToolStripButton();
			this.saveFileDialogPDF = new System.Windows.Forms.SaveFileDialog();
			this.panelText = new System.Windows.Forms.Panel();
			this.richTextBoxPreview = new System.Windows.Forms.RichTextBox();
			this.toolStripViewText = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonTextSave = new System.Windows.Forms.ToolStripButton();
			this.panelTable = new System.Windows.Forms.Panel();
			this.treeListPreview = new lornerex.Libs.Ctrls.TreeList();
			this.toolStripPreview = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonCSVSave = new System.Windows.Forms.ToolStripButton();
			this.drawControlPreview = new lornerex.Libs.Ctrls.bb2DScreen();
			this.saveFileDialogText = new System.Windows.Forms.SaveFileDialog();
			this.saveFileDialogCSV = new System.Windows.Forms.SaveFileDialog();
			this.toolStripFunction.SuspendLayout();
			this.panelText.SuspendLayout();
			this.toolStripViewText.SuspendLayout();
			this.panelTable.SuspendLayout();
			this.toolStripPreview.SuspendLayout();
			this.SuspendLayout();
			// 
			// printDialog
			// 
			this.printDialog.UseEXDialog = true;
			// 
			// toolStripFunction
			// 
			this.toolStripFunction.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolStripFunction.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.toolStripFunction.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolStripFunction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonFunctionLoadDocument,
            this.toolStripSeparator1,
            this.toolStripButtonFunctionFit,
            this.toolStripButtonFunctionZoom100,
            this.toolStripButtonFunctionZoom75,
            this.toolStripButtonFunctionZoom50,
            this.toolStripSeparator3,
            this.toolStripButtonFunctionZoom25,
            this.toolStripButtonFunctionZoomFit,
            this.toolStripSeparator2,
            this.toolStripButtonFunctionFirst,
            this.toolStripButtonFunctionPrev,
            this.toolStripTextBoxFunctionPageNumber,
            this.toolStripButtonFunctionNext,
            this.toolStripButtonFunctionLast,
            this.toolStripSeparator4,
            this.toolStripButtonFunctionPrevPart,
            this.toolStripButtonViewText,
            this.toolStripButtonViewTable,
            this.toolStripSeparator5,
            this.toolStripButtonPrintPDF,
            this.toolStripButtonExportPDF});
			this.toolStripFunction.Location = new System.Drawing.Point(10, 10);
			this.toolStripFunction.Name = "toolStripFunction";
			this.toolStripFunction.Size = new System.Drawing.Size(24, 540);
			this.toolStripFunction.TabIndex = 2;
			this.toolStripFunction.Text = "toolStripFunction";
			// 
			// toolStripButtonFunctionLoadDocument
			// 
			this.toolStripButtonFunctionLoadDocument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionLoadDocument.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionLoadDocument.Image")));
			this.toolStripButtonFunctionLoadDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionLoadDocument.Name = "toolStripButtonFunctionLoadDocument";
			this.toolStripButtonFunctionLoadDocument.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionLoadDocument.Text = "Загрузить лист";
			this.toolStripButtonFunctionLoadDocument.Click += new System.EventHandler(this.LoadDocumentClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(21, 6);
			// 
			// toolStripButtonFunctionFit
			// 
			this.toolStripButtonFunctionFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionFit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionFit.Image")));
			this.toolStripButtonFunctionFit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionFit.Name = "toolStripButtonFunctionFit";
			this.toolStripButtonFunctionFit.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionFit.Text = "Просмотр целой страницы";
			this.toolStripButtonFunctionFit.Click += new System.EventHandler(this.Zoom100Click);
			// 
			// toolStripButtonFunctionZoom100
			// 
			this.toolStripButtonFunctionZoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionZoom100.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionZoom100.Image")));
			this.toolStripButtonFunctionZoom100.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionZoom100.Name = "toolStripButtonFunctionZoom100";
			this.toolStripButtonFunctionZoom100.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionZoom100.Text = "Вид 100 %";
			this.toolStripButtonFunctionZoom100.Click += new System.EventHandler(this.Zoom100Click);
			// 
			// toolStripButtonFunctionZoom75
			// 
			this.toolStripButtonFunctionZoom75.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionZoom75.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionZoom75.Image")));
			this.toolStripButtonFunctionZoom75.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionZoom75.Name = "toolStripButtonFunctionZoom75";
			this.toolStripButtonFunctionZoom75.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionZoom75.Text = "Вид 75 %";
			this.toolStripButtonFunctionZoom75.Click += new System.EventHandler(this.Zoom75Click);
			// 
			// toolStripButtonFunctionZoom50
			// 
			this.toolStripButtonFunctionZoom50.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionZoom50.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionZoom50.Image")));
			this.toolStripButtonFunctionZoom50.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionZoom50.Name = "toolStripButtonFunctionZoom50";
			this.toolStripButtonFunctionZoom50.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionZoom50.Text = "Вид 50 %";
			this.toolStripButtonFunctionZoom50.Click += new System.EventHandler(this.Zoom50Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(21, 6);
			// 
			// toolStripButtonFunctionZoom25
			// 
			this.toolStripButtonFunctionZoom25.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionZoom25.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionZoom25.Image")));
			this.toolStripButtonFunctionZoom25.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionZoom25.Name = "toolStripButtonFunctionZoom25";
			this.toolStripButtonFunctionZoom25.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionZoom25.Text = "Вид 25 %";
			this.toolStripButtonFunctionZoom25.Click += new System.EventHandler(this.Zoom25Click);
			// 
			// toolStripButtonFunctionZoomFit
			// 
			this.toolStripButtonFunctionZoomFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionZoomFit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionZoomFit.Image")));
			this.toolStripButtonFunctionZoomFit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionZoomFit.Name = "toolStripButtonFunctionZoomFit";
			this.toolStripButtonFunctionZoomFit.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionZoomFit.Text = "Вписать по ширине";
			this.toolStripButtonFunctionZoomFit.Click += new System.EventHandler(this.ZoomFitClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(21, 6);
			// 
			// toolStripButtonFunctionFirst
			// 
			this.toolStripButtonFunctionFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionFirst.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionFirst.Image")));
			this.toolStripButtonFunctionFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionFirst.Name = "toolStripButtonFunctionFirst";
			this.toolStripButtonFunctionFirst.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionFirst.Text = "Первая страница";
			this.toolStripButtonFunctionFirst.Click += new System.EventHandler(this.FirstPageClick);
			// 
			// toolStripButtonFunctionPrev
			// 
			this.toolStripButtonFunctionPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionPrev.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionPrev.Image")));
			this.toolStripButtonFunctionPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionPrev.Name = "toolStripButtonFunctionPrev";
			this.toolStripButtonFunctionPrev.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionPrev.Text = "Предыдущая страница";
			this.toolStripButtonFunctionPrev.Click += new System.EventHandler(this.PrevPageClick);
			// 
			// toolStripTextBoxFunctionPageNumber
			// 
			this.toolStripTextBoxFunctionPageNumber.Name = "toolStripTextBoxFunctionPageNumber";
			this.toolStripTextBoxFunctionPageNumber.Size = new System.Drawing.Size(21, 13);
			this.toolStripTextBoxFunctionPageNumber.Text = "1/1";
			// 
			// toolStripButtonFunctionNext
			// 
			this.toolStripButtonFunctionNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionNext.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionNext.Image")));
			this.toolStripButtonFunctionNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionNext.Name = "toolStripButtonFunctionNext";
			this.toolStripButtonFunctionNext.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionNext.Text = "Следующая страница";
			this.toolStripButtonFunctionNext.Click += new System.EventHandler(this.NextPageClick);
			// 
			// toolStripButtonFunctionLast
			// 
			this.toolStripButtonFunctionLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionLast.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionLast.Image")));
			this.toolStripButtonFunctionLast.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionLast.Name = "toolStripButtonFunctionLast";
			this.toolStripButtonFunctionLast.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionLast.Text = "Последняя страница";
			this.toolStripButtonFunctionLast.Click += new System.EventHandler(this.LastPageClick);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(21, 6);
			// 
			// toolStripButtonFunctionPrevPart
			// 
			this.toolStripButtonFunctionPrevPart.Checked = true;
			this.toolStripButtonFunctionPrevPart.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonFunctionPrevPart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonFunctionPrevPart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonFunctionPrevPart.Image")));
			this.toolStripButtonFunctionPrevPart.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonFunctionPrevPart.Name = "toolStripButtonFunctionPrevPart";
			this.toolStripButtonFunctionPrevPart.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonFunctionPrevPart.Text = "Просмотр макета";
			this.toolStripButtonFunctionPrevPart.Click += new System.EventHandler(this.ViewLayoutClick);
			// 
			// toolStripButtonViewText
			// 
			this.toolStripButtonViewText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonViewText.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonViewText.Image")));
			this.toolStripButtonViewText.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonViewText.Name = "toolStripButtonViewText";
			this.toolStripButtonViewText.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonViewText.Text = "Просмотр текста";
			this.toolStripButtonViewText.Click += new System.EventHandler(this.ViewTextClick);
			// 
			// toolStripButtonViewTable
			// 
			this.toolStripButtonViewTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonViewTable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonViewTable.Image")));
			this.toolStripButtonViewTable.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonViewTable.Name = "toolStripButtonViewTable";
			this.toolStripButtonViewTable.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonViewTable.Text = "Просмотр таблицы";
			this.toolStripButtonViewTable.Click += new System.EventHandler(this.ViewTableClick);
			// 
			// toolStripButtonPrint
			// 
			this.toolStripSeparator5.Name = "toolStripButtonPrint";
			this.toolStripSeparator5.Size = new System.Drawing.Size(21, 6);
			// 
			// toolStripButtonPrintPDF
			// 
			this.toolStripButtonPrintPDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPrintPDF.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPrintPDF.Image")));
			this.toolStripButtonPrintPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPrintPDF.Name = "toolStripButtonPrintPDF";
			this.toolStripButtonPrintPDF.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonPrintPDF.Text = "Печать";
			this.toolStripButtonPrintPDF.Click += new System.EventHandler(this.PrintClick);
			// 
			// toolStripButtonExportPDF
			// 
			this.toolStripButtonExportPDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonExportPDF.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExportPDF.Image")));
			this.toolStripButtonExportPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonExportPDF.Name = "toolStripButtonExportPDF";
			this.toolStripButtonExportPDF.Size = new System.Drawing.Size(21, 20);
			this.toolStripButtonExportPDF.Text = "Печать";
			this.toolStripButtonExportPDF.Click += new System.EventHandler(this.ExportPdfClick);
			// 
			// SaveFileDialogPDF
			// 
			this.saveFileDialogPDF.DefaultExt = "pdf";
			this.saveFileDialogPDF.Filter = "PDF (Portable Document Format)|*.pdf";
			// 
			// panelText
			// 
			this.panelText.Controls.Add(this.richTextBoxPreview);
			this.panelText.Controls.Add(this.toolStripViewText);
			this.panelText.Location = new System.Drawing.Point(42, 166);
			this.panelText.Name = "panelText";
			this.panelText.Size = new System.Drawing.Size(690, 186);
			this.panelText.TabIndex = 4;
			// 
			// richTextBoxPreview
			// 
			this.richTextBoxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBoxPreview.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.richTextBoxPreview.Location = new System.Drawing.Point(0, 25);
			this.richTextBoxPreview.Name = "richTextBoxPreview";
			this.richTextBoxPreview.ReadOnly = true;
			this.richTextBoxPreview.Size = new System.Drawing.Size(690, 161);
			this.richTextBoxPreview.TabIndex = 5;
			this.richTextBoxPreview.Text = "";
			this.richTextBoxPreview.WordWrap = false;
			// 
			// toolStripViewText
			// 
			this.toolStripViewText.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.toolStripViewText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonTextSave});
			this.toolStripViewText.Location = new System.Drawing.Point(0, 0);
			this.toolStripViewText.Name = "toolStripViewText";
			this.toolStripViewText.Size = new System.Drawing.Size(690, 25);
			this.toolStripViewText.TabIndex = 6;
			this.toolStripViewText.Text = "toolStrip1";
			// 
			// toolStripButtonTextSave
			// 
			this.toolStripButtonTextSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTextSave.Image")));
			this.toolStripButtonTextSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonTextSave.Name = "toolStripButtonTextSave";
			this.toolStripButtonTextSave.Size = new System.Drawing.Size(125, 22);
			this.toolStripButtonTextSave.Text = "Сохранить как...";
			this.toolStripButtonTextSave.Click += new System.EventHandler(this.SaveTextClick);
			// 
			// panelTable
			// 
			this.panelTable.Controls.Add(this.treeListPreview);
			this.panelTable.Controls.Add(this.toolStripPreview);
			this.panelTable.Location = new System.Drawing.Point(42, 361);
			this.panelTable.Name = "panelTable";
			this.panelTable.Size = new System.Drawing.Size(690, 186);
			this.panelTable.TabIndex = 5;
			// 
			// treeListPreview
			// 
			this.treeListPreview.BackColor = System.Drawing.SystemColors.Window;
			this.treeListPreview.Columns = null;
			this.treeListPreview.DataRowStyles = null;
			this.treeListPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListPreview.DynamicFilter = true;
			this.treeListPreview.FontStyles = null;
			this.treeListPreview.Location = new System.Drawing.Point(0, 25);
			this.treeListPreview.Name = "treeListPreview";
			this.treeListPreview.RowHeight = 16;
			this.treeListPreview.SelectedIndex = 0;
			this.treeListPreview.Size = new System.Drawing.Size(690, 161);
			this.treeListPreview.TabIndex = 6;
			this.treeListPreview.UseFilter = false;
			// 
			// toolStripPreview
			// 
			this.toolStripPreview.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.toolStripPreview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCSVSave});
			this.toolStripPreview.Location = new System.Drawing.Point(0, 0);
			this.toolStripPreview.Name = "toolStripPreview";
			this.toolStripPreview.Size = new System.Drawing.Size(690, 25);
			this.toolStripPreview.TabIndex = 7;
			this.toolStripPreview.Text = "toolStrip1";
			// 
			// toolStripButtonCSVSave
			// 
			this.toolStripButtonCSVSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCSVSave.Image")));
			this.toolStripButtonCSVSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonCSVSave.Name = "toolStripButtonCSVSave";
			this.toolStripButtonCSVSave.Size = new System.Drawing.Size(77, 22);
			this.toolStripButtonCSVSave.Text = "Сохранить";
			this.toolStripButtonCSVSave.Click += new System.EventHandler(this.SaveCsvClick);
			// 
			// drawControlPreview
			// 
			this.drawControlPreview.BackColor = System.Drawing.Color.Gray;
			this.drawControlPreview.Location = new System.Drawing.Point(42, 10);
			this.drawControlPreview.Margin = new System.Windows.Forms.Padding(8);
			this.drawControlPreview.Name = "drawControlPreview";
			this.drawControlPreview.Padding = new System.Windows.Forms.Padding(3);
			this.drawControlPreview.Size = new System.Drawing.Size(690, 145);
			this.drawControlPreview.TabIndex = 3;
			this.drawControlPreview.OnRenderView += new lornerex.Libs.Ctrls.bb2DScreen.RenderView(this.RenderView);
			this.drawControlPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PreviewMouseDown);
			this.drawControlPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PreviewMouseMove);
			// 
			// SaveFileDialogText
			// 
			this.saveFileDialogText.DefaultExt = "rtf";
			this.saveFileDialogText.Filter = "RTF (Формат богатого текста)|*.rtf";
			// 
			// SaveFileDialogCSV
			// 
			this.saveFileDialogCSV.DefaultExt = "csv";
			this.saveFileDialogCSV.Filter = "CSV (Значения, разделенные запятыми)|*.csv";
			// 
			// bbReportActivePreview
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.panelTable);
			this.Controls.Add(this.panelText);
			this.Controls.Add(this.drawControlPreview);
			this.Controls.Add(this.toolStripFunction);
			this.Name = "bbReportActivePreview";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Size = new System.Drawing.Size(745, 560);
			this.toolStripFunction.ResumeLayout(false);
			this.toolStripFunction.PerformLayout();
			this.panelText.ResumeLayout(false);
			this.panelText.PerformLayout();
			this.toolStripViewText.ResumeLayout(false);
			this.toolStripViewText.PerformLayout();
			this.panelTable.ResumeLayout(false);
			this.panelTable.PerformLayout();
			this.toolStripPreview.ResumeLayout(false);
			this.toolStripPreview.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
