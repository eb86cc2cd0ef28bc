using lornerex.App;
using lornerex.Welmerio.Bussiness;

namespace WELMERIO.NET
{
    /// <summary>
    /// Advertisement picture of the main window (only frmMainII names it). The picture is loaded
    /// from ImageUrl in the background; until then, or when it can't be loaded, the PictureBox
    /// shows InitialImage. A click opens ClickUrl in the browser.
    /// </summary>
    public class UiAdvertise : PictureBox
    {
        private bbL imageUrl;

        public bbL ClickUrl { get; set; }

        public bbL ImageUrl
        {
            get { return this.imageUrl; }
            set
            {
                this.imageUrl = value;
                string url = value;
                if (!string.IsNullOrEmpty(url))
                    this.LoadAsync(url);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            string url = this.ClickUrl;
            if (!string.IsNullOrEmpty(url))
                bbHelp.ShowURL(url);
        }
    }
}
