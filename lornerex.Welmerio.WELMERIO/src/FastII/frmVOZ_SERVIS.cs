/*
 * Edits a bbVOZ_SERVIS record in a modal dialog. The constructor copies the record's values into
 * the panel, and OK writes the panel back into that same object.
 */
namespace lornerex.Welmerio.WELMERIO.FastII
{
    using System;
    using System.Windows.Forms;
    using lornerex.App;
    using lornerex.Libs.FastII;
    using lornerex.Welmerio.Objects;
    
    
    public partial class frmVOZ_SERVIS : Form
    {
        
        private bbVOZ_SERVIS servis;
        
        public frmVOZ_SERVIS(bbLng lng)
        {
            this.InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(bbApp.Lng, this);
        }
        
        public frmVOZ_SERVIS(bbVOZ_SERVIS servis)
        {
            this.servis = servis;
            this.InitializeComponent();
            lornerex.App.bbLocalizationWinForms.Localize(bbApp.Lng, this);
            this.pnlFII.UpdateValues(servis);
        }
        
        public bbVOZ_SERVIS Servis
        {
            get
            {
                return this.servis;
            }
        }
        
        private void OnOkClick(object sender, System.EventArgs e)
        {
            // Writes the edits into the passed-in object itself, so Servis returns that same
            // instance changed. Setting DialogResult closes the modal dialog with OK, and Cancel
            // never writes back.
            this.pnlFII.SetValues(this.servis);
            this.DialogResult = DialogResult.OK;
        }
        
        private void OnCancelClick(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
