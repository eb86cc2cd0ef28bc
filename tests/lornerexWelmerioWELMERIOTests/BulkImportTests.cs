using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lornerex.Welmerio.WELMERIO;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioWELMERIOTests
{
    // The bulk import lists only the tachograph download files of the chosen folder.
    public class BulkImportTests
    {
        [Fact]
        public void Folder_lists_only_download_files()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p003_bulk_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                foreach (var n in new[] { "card.ddd", "unit.V1B", "notes.txt" })
                    File.WriteAllText(Path.Combine(dir, n), "x");
                using (var form = new frmHromadneNacteni(null, null))
                {
                    const BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
                    ((TextBox)typeof(frmHromadneNacteni).GetField("txtPath", f).GetValue(form)).Text = dir;
                    typeof(frmHromadneNacteni).GetMethod("MyInit", f).Invoke(form, null);
                    var tree = (TreeView)typeof(frmHromadneNacteni).GetField("tvFiles", f).GetValue(form);
                    var listed = tree.Nodes.Cast<TreeNode>().Select(n => Path.GetFileName(n.Text)).OrderBy(n => n).ToArray();
                    Assert.Equal(new[] { "card.ddd", "unit.V1B" }, listed);
                }
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
