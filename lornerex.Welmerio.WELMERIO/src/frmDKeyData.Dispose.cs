/*
 * Disposes the components container together with the form when disposal is explicit.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace lornerex.Welmerio.WELMERIO
{
    partial class frmDKeyData
    {
        /// <summary>
        /// Logical components container
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clear used resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The check skips the container when InitializeComponent has not created it, and calls
            // with disposing false leave managed parts alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
