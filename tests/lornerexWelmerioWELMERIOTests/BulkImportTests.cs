/*
 * Tests the bulk import form frmHromadneNacteni through reflection on its private members txtPath,
 * MyInit, tvFiles and Show_Click. Each test sets the folder path, calls MyInit to list the folder
 * into the tree, and then reads the tree or the folder. Every test works in its own temporary
 * folder, which the finally block deletes with its contents even when an assert fails. The form is
 * built with null arguments, which these paths accept.
 */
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
            // A random folder name keeps parallel or repeated runs from seeing each other's files.
            string dir = Path.Combine(Path.GetTempPath(), "p003_bulk_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                // Only the extensions matter to the listing: .ddd and .V1B are listed, .txt is
                // not, and the "x" content is never checked.
                foreach (var n in new[] { "card.ddd", "unit.V1B", "notes.txt" })
                    File.WriteAllText(Path.Combine(dir, n), "x");
                using (var form = new frmHromadneNacteni(null, null))
                {
                    // The members used are private instance members, so the same flags serve the
                    // fields and the methods.
                    const BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
                    ((TextBox)typeof(frmHromadneNacteni).GetField("txtPath", f).GetValue(form)).Text = dir;
                    // The path is set before this call because MyInit lists the folder then held
                    // in txtPath.
                    typeof(frmHromadneNacteni).GetMethod("MyInit", f).Invoke(form, null);
                    var tree = (TreeView)typeof(frmHromadneNacteni).GetField("tvFiles", f).GetValue(form);
                    // Only file names are compared, sorted, so the order of the tree nodes does
                    // not matter.
                    var listed = tree.Nodes.Cast<TreeNode>().Select(n => Path.GetFileName(n.Text)).OrderBy(n => n).ToArray();
                    Assert.Equal(new[] { "card.ddd", "unit.V1B" }, listed);
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        // The error button sets a listed file aside even when a file of its .tmp name is there already; no data is lost.
        [Fact]
        public void Error_button_keeps_a_file_whose_tmp_name_is_taken()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p003_bulk_" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string card = Path.Combine(dir, "card.ddd");
                File.WriteAllText(card, "new");
                // The existing .tmp file holds different text, so the check below can tell whether
                // either file was overwritten.
                File.WriteAllText(card + ".tmp", "old");
                using (var form = new frmHromadneNacteni(null, null))
                {
                    const BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
                    ((TextBox)typeof(frmHromadneNacteni).GetField("txtPath", f).GetValue(form)).Text = dir;
                    typeof(frmHromadneNacteni).GetMethod("MyInit", f).Invoke(form, null);
                    // Show_Click is called directly with a null sender; the listed card.ddd is
                    // then set aside.
                    typeof(frmHromadneNacteni).GetMethod("Show_Click", f).Invoke(form, new object[] { null, System.EventArgs.Empty });
                    // Contents, not file names, are compared, so the test passes whatever name the
                    // set-aside file receives, as long as both texts remain.
                    var kept = Directory.GetFiles(dir).Select(File.ReadAllText).OrderBy(t => t).ToArray();
                    Assert.Equal(new[] { "new", "old" }, kept);
                    // The file set aside leaves the list.
                    Assert.Empty(((TreeView)typeof(frmHromadneNacteni).GetField("tvFiles", f).GetValue(form)).Nodes);
                }
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
