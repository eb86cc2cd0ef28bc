namespace lornerex.Welmerio.Reports
{
    partial class frmReportCombo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportCombo));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, ReportStrings.ComboBoxName());
            this.comboBox1.DropDownWidth = 300;
            this.comboBox1.Name = ReportStrings.ComboBoxName();
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox1_KeyDown);
            // 
            // frmReportCombo
            // 
            resources.ApplyResources(this, ReportStrings.FormResourceKey());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = ReportStrings.ComboFormName();
            this.Shown += new System.EventHandler(this.frmReportCombo_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmReportCombo_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox comboBox1;
    }
}
