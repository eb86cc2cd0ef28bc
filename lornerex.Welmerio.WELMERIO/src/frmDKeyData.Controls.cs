/*
 * Declares the form's controls, which InitializeComponent creates and lays out: a toolstrip of
 * commands above a panel that holds a list tab and a detail tab. The list tab has a tree list and
 * a search group. Each detail text box is bound to one column name through DBProperty.
 */
using System.Windows.Forms;

namespace lornerex.Welmerio.WELMERIO
{
    public partial class frmDKeyData : Form
    {
        private ToolStrip ToolStrip_Ovladani;
        private ToolStripButton tbOk;
        private ToolStripButton tbDelete;
        private ToolStripSeparator tbSeparator1;
        /// <summary>
        /// Its Click runs tbSearch_Click, while tbSearch's Click runs tbClear_Click, so the handler
        /// names do not match their buttons.
        /// </summary>
        private ToolStripButton tbInsert;
        private ToolStripButton tbExport;
        private ToolStripButton tbSearch;
        private ToolStripButton tbClear;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabControl tabControl3;
        private TabPage tabPage5;
        private lornerex.Libs.Ctrls.TreeList treeList1;
        private GroupBox groupSearch;
        private Label label5;
        private Label label4;
        private lornerex.Libs.DB.Ctrls.bbDBRefBox rdcRidic;
        private DateTimePicker dpiTo;
        private DateTimePicker dpiFrom;
        private Label label2;
        private Splitter splitter1;
        private Label label1;
        /// <summary>
        /// Bound to the U_PRIJMENI column under the label Jméno.
        /// </summary>
        private lornerex.Libs.DB.Ctrls.bbDBTextBox TBIHmotnost;
        private Label label3;
        private lornerex.Libs.DB.Ctrls.bbDBTextBox bbDBTextBox1;
        private Label label6;
        private lornerex.Libs.DB.Ctrls.bbDBTextBox bbDBTextBox2;
        private Label label7;
        private lornerex.Libs.DB.Ctrls.bbDBTextBox bbDBTextBox3;
        private Label label8;
        private lornerex.Libs.DB.Ctrls.bbDBTextBox bbDBTextBox4;
        private Label label9;
        private lornerex.Libs.DB.Ctrls.bbDBTextBox bbDBTextBox5;
        private Label label10;
        private lornerex.Libs.DB.Ctrls.bbDBTextBox bbDBTextBox6;
        /// <summary>
        /// Items and Values line up by index, so each display entry at position i stands for
        /// Values[i] and both arrays must be edited together.
        /// </summary>
        private lornerex.Libs.DB.Ctrls.bbDBComboBox cmbType;
        private Label label11;
        private ToolStripSeparator tbSeparator2;
        private ToolStripButton tbView;
        private Panel panel1;
        private ToolStripButton tbBrowse;
        private SaveFileDialog saveFileDialog1;
    }
}
