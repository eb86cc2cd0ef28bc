/*
 * Shows a dialog that lists reports under their group names with checkboxes and gives back the IDs
 * of the checked reports as one ';'-joined string. The second constructor replaces the designer
 * content with a single column, then adds each group header followed by that group's reports.
 * Reports whose ID is in the incoming list start checked. Toggling a check switches the item
 * between normal and grey text. OK rebuilds ShowedReports from the checked items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using lornerex.App;
using reports = lornerex.Welmerio.Reports;
namespace lornerex.Welmerio.Reports
{
    public class frmREPChoice : Form
    {
        private System.ComponentModel.IContainer components;
        private ListView listView1;
        private Panel panel1;
        private Button btnOk;
        private Button btnCancel;
        private ColumnHeader clmName;
        private ColumnHeader clmDesc;
        /// <summary>
        /// Holds the incoming ID list until OK is pressed, then the checked IDs, each followed by
        /// ';'.
        /// </summary>
        public String ShowedReports = "";
        /// <summary>
        /// AddReportInfo puts new items into this group. Until AddGeoupHeader replaces it, it is a
        /// group that was never added to the list view.
        /// </summary>
        ListViewGroup lvg = new ListViewGroup("Filegroup");

        public frmREPChoice(bbLng lng)
        {
            InitializeComponent();
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }

        /// <summary>
        /// showedReports is a ';'-separated list of report IDs, matched exactly against each
        /// ReportID.
        /// </summary>
        public frmREPChoice(milaBexReportGroups reports, String showedReports, String workGroup)
        {
            InitializeComponent();

            // Clearing drops the items and columns that InitializeComponent loads from resources,
            // leaving one column to be added.
            this.listView1.Clear();
            AddColumnHeaders();

            this.ShowedReports = showedReports;

            foreach (milaBexReportGroup reportGroup in reports.Groups)
            {
                AddGeoupHeader(reportGroup.GroupName);
                foreach (milaBexReportInfo report in reportGroup.Reports)
                {
                    AddReportInfo(report, showedReports);
                }
            }            
            bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }


        private void AddColumnHeaders()
        {
            ColumnHeader headerName = new ColumnHeader();
            headerName.Text = "Report";
            // AutoResize below replaces this width with one fitted to the header text.
            headerName.Width = -1;
            headerName.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.listView1.Columns.Add(headerName);
        }

        private void AddGeoupHeader(String groupName)
        {
            ListViewGroup eq = new ListViewGroup(groupName);
            this.listView1.Groups.Add(eq);
            // Each report joins the most recently added group, so headers must be added before
            // their reports.
            this.lvg = eq;
        }

        private void AddReportInfo(milaBexReportInfo repInfo, String showedReports)
        {
            ListViewItem eqi = new ListViewItem();
            // Name and description share the single column: name "A" and description "B" show as
            // "A;  B.".
            eqi.Text = repInfo.ReportName + ";  " + repInfo.ReportDescription + ".";
            // button1_Click reads the ID back from Tag.
            eqi.Tag = repInfo.ReportID;
            eqi.Group = this.lvg;
            // Items are checked when their ID occurs in the incoming list, and unchecked items are
            // greyed.
            eqi.Checked = Array.IndexOf(showedReports.Split(';'), repInfo.ReportID) >= 0;
            if (!eqi.Checked) eqi.ForeColor = SystemColors.GrayText;
            listView1.Items.Add(eqi);
        }

        /// <summary>
        /// Wired to ItemCheck in InitializeComponent. An indeterminate old state leaves the colour
        /// unchanged.
        /// </summary>
        private void componentGroupListChecked(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes, so CurrentValue is the old state: an item
            // going from unchecked to checked gets normal text, and the reverse greys it.
            if (e.CurrentValue == CheckState.Unchecked)
                listView1.Items[e.Index].ForeColor = SystemColors.WindowText;
            else if (e.CurrentValue == CheckState.Checked)
                listView1.Items[e.Index].ForeColor = SystemColors.GrayText;
        }

        private void button1_Click(Object sender, EventArgs e)
        {
            // Reset so that pressing OK again does not append twice. Checked IDs "A" and "B" give
            // "A;B;". With none checked the result is empty.
            ShowedReports = "";
            foreach (ListViewItem eqi in listView1.Items)
            {
                if (eqi.Checked)
                {
                    ShowedReports += eqi.Tag.ToString() + ";";
                }
            }
            // btnOk has no DialogResult of its own, so setting it here closes the dialog.
            this.DialogResult = DialogResult.OK;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads columns, a group and two items from resources, which the second constructor
        /// clears. Enter maps to btnOk and Escape to btnCancel, which closes with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmREPChoice));
            listView1 = new ListView();
            clmName = new ColumnHeader();
            clmDesc = new ColumnHeader();
            panel1 = new Panel();
            btnCancel = new Button();
            btnOk = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(listView1, "listView1");
            listView1.CheckBoxes = true;
            listView1.Columns.AddRange(new ColumnHeader[] { clmName, clmDesc });
            listView1.FullRowSelect = true;
            listView1.Groups.AddRange(new ListViewGroup[] { (ListViewGroup)resources.GetObject("listView1.Groups") });
            listView1.HeaderStyle = ColumnHeaderStyle.None;
            listView1.Items.AddRange(new ListViewItem[] { (ListViewItem)resources.GetObject("listView1.Items"), (ListViewItem)resources.GetObject("listView1.Items1") });
            listView1.Name = "listView1";
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            listView1.ItemCheck += componentGroupListChecked;
            // 
            // clmName
            // 
            resources.ApplyResources(clmName, "clmName");
            // 
            // clmDesc
            // 
            resources.ApplyResources(clmDesc, "clmDesc");
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.ActiveCaption;
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnOk);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += button1_Click;
            // 
            // frmREPChoice
            // 
            AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ActiveCaption;
            CancelButton = btnCancel;
            Controls.Add(panel1);
            Controls.Add(listView1);
            Name = "frmREPChoice";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
