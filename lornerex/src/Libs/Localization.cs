using lornerex.App;

namespace lornerex.Libs
{
    /// <summary>
    /// Default text of a localised string (the text shown when no translation exists).
    /// </summary>
    public class LS
    {
        public string Text { get; }

        public LS(string text)
        {
            Text = text;
        }

        public override string ToString() => Text;
    }

    /// <summary>
    /// Looks a key up in the application's language tables (bbApp.Lng); the default text is used
    /// when there is no translation or the language tables are not ready (designer).
    /// </summary>
    public static class Localization
    {
        public static string S(string key, LS defaultText)
        {
            try
            {
                return bbApp.Lng.TranslateX(typeof(Localization), key, defaultText.Text, null);
            }
            catch
            {
                return defaultText.Text;
            }
        }
    }
}
