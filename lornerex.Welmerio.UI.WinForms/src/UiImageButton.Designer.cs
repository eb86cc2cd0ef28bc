namespace lornerex.Welmerio.UI.WinForms
{
    partial class UiImageButton
    {
        /// <summary> 
        /// Vyžaduje se proměnná návrháře.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary> 
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        /// <param name="disposing">true, když by se měl spravovaný prostředek odstranit; jinak false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný pomocí Návrháře komponent

        /// <summary> 
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            pbImage     = new PictureBox();
            panel       = new Panel();
            label       = new Label();
            ((System.ComponentModel.ISupportInitialize)pbImage).BeginInit();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // pbImage
            // 
            pbImage.Dock        = DockStyle.Left;
            pbImage.Location    = new Point(10, 10);
            pbImage.Name        = "pbImage";
            pbImage.Size        = new Size(89, 76);
            pbImage.SizeMode    = PictureBoxSizeMode.AutoSize;
            pbImage.TabIndex    = 0;
            pbImage.TabStop     = false;
            // 
            // panel
            // 
            panel.BackColor     = Color.Transparent;
            panel.Controls.Add(label);
            panel.Controls.Add(pbImage);
            panel.Dock          = DockStyle.Fill;
            panel.Location      = new Point(1, 1);
            panel.Name          = "panel";
            panel.Padding       = new Padding(10);
            panel.Size          = new Size(354, 96);
            panel.TabIndex      = 1;
            // 
            // label
            // 
            label.BackColor     = Color.Transparent;
            label.Dock          = DockStyle.Fill;
            label.ForeColor     = Color.Black;
            label.Location      = new Point(99, 10);
            label.Name          = "label";
            label.Padding       = new Padding(10);
            label.Size          = new Size(245, 76);
            label.TabIndex      = 1;
            label.Text          = "label";
            label.TextAlign     = ContentAlignment.MiddleLeft;
            // 
            // UiImageButton
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode       = AutoScaleMode.Font;
            BackColor           = Color.Transparent;
            Controls.Add(panel);
            Name                = "UiImageButton";
            Padding             = new Padding(1);
            Size                = new Size(356, 98);
            ((System.ComponentModel.ISupportInitialize)pbImage).EndInit();
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private PictureBox          pbImage = default!;
        private Panel               panel   = default!;
        private Label               label   = default!;

    }
}
