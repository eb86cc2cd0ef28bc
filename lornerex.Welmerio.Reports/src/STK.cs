/*
 * Builds WinForms tree nodes from STKErr entries; each node's ToolTipText holds its code, so
 * TreeNodeAdds can fetch a node's child captions by report id and that code.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace lornerex.Welmerio.Reports
{
    public partial class STK
    {
        public static TreeNode TreeNodeAdds(string repid, TreeNode t, List<string> acterr)
        {
            // The parent's ToolTipText is the lookup key, and GetTreeNode stores each entry's Kod
            // there, so nodes it builds can be expanded the same way.
            List<STKErr> c = GetCaptions(repid, t.ToolTipText);
            if (c.Count == 0)
            {
                c = GetCaptions(repid, t.ToolTipText);
            }
            foreach (STKErr err in c)
            {
                TreeNode tn = GetTreeNode(err, acterr);
                t.Nodes.Add(tn);
            }
            return t;
        }
        public static TreeNode GetTreeNode(STKErr s, List<string> acterr)
        {
            TreeNode t = new TreeNode();
            // A null entry still yields an empty node, so the caller always gets a node to add.
            if (s != null)
            {
                t.ToolTipText = s.Kod;
                if (s.Type == bm.timex.errs)
                {
                    t.Text = s.Kod + bm.STKKOD + s.Text + bm.STKREL + s.Relevance + bm.STKREL2;
                    // Only entries of type errs are checked against acterr, and their image shows
                    // whether the code is in that list.
                    if (acterr.Contains(s.Kod))
                    {
                        t.ImageKey = bm.tagead1;
                        t.SelectedImageKey = bm.tagead1;
                    }
                    else
                    {
                        t.ImageKey = bm.tagadd;
                        t.SelectedImageKey = bm.tagadd;
                    }
                }
                else
                {
                    t.Text = s.Kod + bm.STKKOD + s.Text;
                    t.ImageKey = bm.tage1;
                    t.SelectedImageKey = bm.tage1;

                    t.StateImageKey = bm.tage1;
                }
                // Keeping the entry in Tag lets the full STKErr be read back from the node.
                t.Tag = s;
            }
            return t;
        }
    }
}
