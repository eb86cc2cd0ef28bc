using System.Windows.Forms;
using lornerex.Welmerio.Bussiness;

namespace lornerex.Welmerio.Reports
{
    /// <summary>
    /// Parameter editors the task and document reports call from ActiveItemClicked.
    /// </summary>
    internal static partial class rHelper
    {
        /// <summary>
        /// Lets the user pick a file for the named report parameter; OK stores its path, Cancel
        /// keeps the stored one.
        /// </summary>
        public static void LngFileBrowser(bbDBAppInfo info, string name)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.FileName = REPParams.GetParam(name);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    REPParams.SetParam(name, dialog.FileName);
                }
            }
        }
    }
}
