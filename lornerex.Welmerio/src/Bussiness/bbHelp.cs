/*
 * Opens help content. ShowHelp substitutes the current culture's two-letter language code for the
 * ext.STR_LANG placeholder in both the file name and the URL. It then prefers an existing file
 * under bbStorage.HelpPath and otherwise opens the URL. ShowURL starts either target and reports
 * launch errors itself.
 */
using System;
using System.IO;
using lornerex.Welmerio.Forms;
using lornerex.App;
using System.Windows.Forms;
using System.Globalization;
using System.Web;

namespace lornerex.Welmerio.Bussiness
{
    public class bbHelp
    {
        public static void ShowURL(string url)
        {
            try
            {
                bbApp.StartProcess(url);
            }
            catch (Exception e)
            {
                // The error is shown with the failing target and not rethrown, so callers never
                // see it.
                TG_MESSAGE.Show(ext.STR_HELP_TITLE, ext.STR_HELP_ERROR + e.Message + "\r\n" + url + "\r\n" + ext.STR_HELP_CHECK_INSTALLATION, ext.STR_E_HELP_PATHS, null);
            }
        }

        public static void ShowHelp(string filename, string url)
        {
            CultureInfo CI = CultureInfo.CurrentCulture;
            // For example, under the cs-CZ culture the placeholder becomes "cs".
            filename = filename.Replace(ext.STR_LANG, CI.TwoLetterISOLanguageName);
            url = url.Replace(ext.STR_LANG, CI.TwoLetterISOLanguageName);

            // Nazacatku se hleda soubor v adresari help v application rootu.
            string svrFile = bbStorage.HelpPath + ext.STR_SLASH + filename;
            if (File.Exists(svrFile))
            {
                try
                {
                    // ShowURL catches its own errors, so a local file that fails to open still
                    // returns here and the URL is not tried.
                    ShowURL(svrFile);
                    return;
                }
                catch
                {
                }
            }

            try
            {
                ShowURL(url);
            }
            catch
            {
            }
        }
    }
}
