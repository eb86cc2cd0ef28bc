/*
 * Shows a borderless logo form while a supplied action runs on a background thread, and closes the
 * form about one second after the action finishes.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace lornerex.Welmerio.UI
{
    public class frmWELMERIO_RUN : Form
    {
        private Action runAction;

        public static lornerex.App.bbVersionText v00 = new lornerex.App.bbVersionText(Txts.Txt_bb_Welmerio_GF_host_exe, Txts.Verze_2_02_91);

        public frmWELMERIO_RUN(Action a)
        {
            InitializeComponent();
            runAction = a;
        }

        /// <summary>
        /// Blocks the caller until the form closes, because ShowDialog runs its own message loop;
        /// the using block then disposes the form.
        /// </summary>
        public static void Run(Action runAction)
        {
            using (var runForm = new frmWELMERIO_RUN(runAction))
            {
                runForm.ShowDialog();
            }
        }

        /// <summary>
        /// Starts on Shown so the logo is painted first. Task.Run keeps the UI thread responsive,
        /// the 1000 ms delay keeps the logo visible briefly, and Close ends the ShowDialog in Run.
        /// </summary>
        private async void frmWELMERIO_RUN_Shown(object sender, EventArgs e)
        {
            await System.Threading.Tasks.Task.Run(runAction);

            await System.Threading.Tasks.Task.Delay(1000);

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private PictureBox IMG_LOGO;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWELMERIO_RUN));
            this.IMG_LOGO = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_LOGO)).BeginInit();
            this.SuspendLayout();
            //
            // IMG_LOGO
            //
            this.IMG_LOGO.BackColor = System.Drawing.Color.White;
            this.IMG_LOGO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IMG_LOGO.Image = ((System.Drawing.Image)(resources.GetObject(Txts.BBLogo)));
            this.IMG_LOGO.Location = new System.Drawing.Point(3, 3);
            this.IMG_LOGO.Name = "IMG_LOGO";
            this.IMG_LOGO.Size = new System.Drawing.Size(470, 211);
            this.IMG_LOGO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.IMG_LOGO.TabIndex = 0;
            this.IMG_LOGO.TabStop = false;
            //
            // frmWELMERIO_RUN
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(147)))), ((int)(((byte)(26)))));
            this.ClientSize = new System.Drawing.Size(476, 217);
            this.Controls.Add(this.IMG_LOGO);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Txts.ExeIcon)));
            this.Name = "frmWELMERIO_RUN";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmWELMERIO_RUN";
            this.Shown += new System.EventHandler(this.frmWELMERIO_RUN_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.IMG_LOGO)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
