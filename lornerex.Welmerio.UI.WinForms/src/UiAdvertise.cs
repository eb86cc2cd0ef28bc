using System.ComponentModel;
using System.Diagnostics;

namespace lornerex.Welmerio.UI.WinForms;

/// <summary>
/// Reklamní obrázek: načte se z ImageUrl, klik otevře ClickUrl v prohlížeči.
/// </summary>
public class UiAdvertise : PictureBox
{
    private string _imageUrl;

    [Category("UiAdvertise"), DefaultValue(null)]
    public string ClickUrl { get; set; }

    /// <summary>Adresa obrázku; načítá se asynchronně.</summary>
    [Category("UiAdvertise"), DefaultValue(null)]
    public string ImageUrl
    {
        get => _imageUrl;
        set
        {
            _imageUrl = value;
            if (!string.IsNullOrEmpty(value))
                LoadAsync(value);
        }
    }

    /// <summary>Při chybě načtení ukázat InitialImage místo ErrorImage.</summary>
    [Category("UiAdvertise"), DefaultValue(false)]
    public bool ShowInitialImageOnError { get; set; }

    protected override void OnLoadCompleted(AsyncCompletedEventArgs e)
    {
        base.OnLoadCompleted(e);
        if (e.Error != null && ShowInitialImageOnError)
            Image = InitialImage;
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        if (!string.IsNullOrEmpty(ClickUrl))
        {
            try { Process.Start(ClickUrl); }
            catch (Exception) { }
        }
    }
}
