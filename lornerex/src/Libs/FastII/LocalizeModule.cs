using lornerex.App;

/// <summary>
/// UI texts and images of the FastII controls by group and key. Texts go through the application's
/// language tables (bbApp.Lng) with the key as the default; the first commit has no image
/// resources, so images are null (the action button then shows its caption only).
/// </summary>
public static class LocalizeModule
{
    public static string UIString(string group, string key)
    {
        try
        {
            return bbApp.Lng.TranslateX(typeof(LocalizeModule), group + "." + key, key, null);
        }
        catch
        {
            return key;
        }
    }

    public static System.Drawing.Image UIImage(string name)
    {
        return null;
    }
}
