using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;


namespace lornerex.Libs.FastII
{
    partial class FastIITreeList
    {

        #region [ OnKeys & OnMouseWheel ]

        private void _OnMouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                SelectRow(selectedIndex - 1, false, true);
            }
            if (e.Delta < 0)
            {
                SelectRow(selectedIndex + 1, false, true);
            }
        }

        private void _OnVGridPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            e.IsInputKey = true;
        }

        private void _OnVGridKeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void _OnVGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SelectRow(selectedIndex - 1, false, true);
            }
            if (e.KeyCode == Keys.Down)
            {
                SelectRow(selectedIndex + 1, false, true);
            }
            if (e.KeyCode == Keys.PageUp)
            {
                SelectRow(selectedIndex - vScrollBar.LargeChange, false, true);
            }
            if (e.KeyCode == Keys.PageDown)
            {
                SelectRow(selectedIndex + vScrollBar.LargeChange, false, true);
            }
        }

        private void _OnVGridLeave(object sender, EventArgs e)
        {
            _EndTextFilter();
        }
        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private HScrollBar hScrollBar;
        private VScrollBar vScrollBar;
        private TextBox filterTextBox;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.hScrollBar = new HScrollBar();
            this.vScrollBar = new VScrollBar();
            this.filterTextBox = new TextBox();
            this.SuspendLayout();
            //
            // hScrollBar
            // 
            this.hScrollBar.Dock = DockStyle.Bottom;
            this.hScrollBar.LargeChange = 1;
            this.hScrollBar.Location = new System.Drawing.Point(0, 439);
            this.hScrollBar.Name = d.dp.쿻퀒();
            this.hScrollBar.Size = new System.Drawing.Size(458, 16);
            this.hScrollBar.TabIndex = 2;
            this.hScrollBar.Scroll += new ScrollEventHandler(_OnHScroll);
            // 
            // vScrollBar
            // 
            this.vScrollBar.Dock = DockStyle.Right;
            this.vScrollBar.LargeChange = 4;
            this.vScrollBar.Location = new System.Drawing.Point(442, 0);
            this.vScrollBar.Maximum = 11;
            this.vScrollBar.Name = d.dp.쿻쿶();
            this.vScrollBar.Size = new System.Drawing.Size(16, 439);
            this.vScrollBar.TabIndex = 3;
            this.vScrollBar.Scroll += new ScrollEventHandler(_OnVScroll);
            // 
            // filterTextBox
            // 
            this.filterTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.filterTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.filterTextBox.ForeColor = System.Drawing.SystemColors.InfoText;
            this.filterTextBox.Location = new System.Drawing.Point(17, 3);
            this.filterTextBox.Name = d.dp.쿻큂();
            this.filterTextBox.Size = new System.Drawing.Size(100, 13);
            this.filterTextBox.TabIndex = 4;
            this.filterTextBox.Visible = false;
            this.filterTextBox.TextChanged += new EventHandler(this._OnDynamicFilterTextChanged);
            this.filterTextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(_OnDynamicFilterPreviewKeyDown);
            this.filterTextBox.KeyDown += new KeyEventHandler(_OnDynamicFilterKeyDown);
            this.filterTextBox.Leave += new EventHandler(_OnDynamicFilterLostFocus);
            this.filterTextBox.KeyPress += new KeyPressEventHandler(_OnDynamicFilterKeyPress);
            // 
            // FastIITreeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.Controls.Add(this.filterTextBox);
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.hScrollBar);
            this.Name = d.dp.쿻퀅();
            this.Size = new System.Drawing.Size(458, 455);
            this.Paint += new PaintEventHandler(this._OnPaint);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(_OnVGridPreviewKeyDown);
            this.MouseMove += new MouseEventHandler(_OnMouseMove);
            this.Leave += new EventHandler(_OnVGridLeave);
            this.MouseDown += new MouseEventHandler(_OnMouseDown);
            this.Resize += new EventHandler(_OnResize);
            this.KeyPress += new KeyPressEventHandler(_OnVGridKeyPress);
            this.MouseUp += new MouseEventHandler(_OnMouseUp);
            this.KeyDown += new KeyEventHandler(_OnVGridKeyDown);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public void ExportNode(FastTreeGridNode node, StringBuilder bld)
        {
            foreach (FastTreeGridNode n in node.Nodes)
            {
                ExportNode(n, bld);
            }
            // export rows for node
            foreach (FastTreeGridRow row in node.Rows)
            {
                foreach (FastTreeListHeaderColumn c in Header.PreparedColumns)
                {
                    if (c.Visible)
                    {
                        string text = GetRowStrValue(row, c);
                        bld.Append(d.dp.퀦큓()+text+d.dp.퀛쿵());
                    }
                }
                bld.Append('\r');
                bld.Append('\n');
            }
        }

        public string ExportToCSV()
        {
            StringBuilder bld = new StringBuilder();
            ExportNode(Rows.Nodes, bld);
            return bld.ToString();
        }

        #region [ Events ]

        private void _OnResize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        #endregion
    }
}
