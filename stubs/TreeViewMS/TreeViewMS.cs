// Stand-in for the outside TreeViewMS.TreeViewMS, a TreeView that keeps several selected nodes.
// Ctrl+click toggles a node, Shift+click selects the siblings between the last node and this one,
// any other selection (also setting SelectedNode in code) selects that node alone. Selected nodes
// are painted in the highlight colours, which the callers test for.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TreeViewMS
{
    public class TreeViewMS : TreeView
    {
        private readonly ArrayList selectedNodes = new ArrayList();
        private TreeNode lastNode;

        public ArrayList SelectedNodes
        {
            get { return selectedNodes; }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            Keys keys = Control.ModifierKeys;
            if ((keys & Keys.Control) != 0 && node != null)
            {
                if (selectedNodes.Contains(node))
                {
                    selectedNodes.Remove(node);
                    Paint(node, false);
                }
                else
                    Add(node);
            }
            else if ((keys & Keys.Shift) != 0 && node != null && lastNode != null && lastNode.Parent == node.Parent && lastNode.TreeView == this)
            {
                TreeNodeCollection siblings = node.Parent == null ? Nodes : node.Parent.Nodes;
                int from = System.Math.Min(lastNode.Index, node.Index), to = System.Math.Max(lastNode.Index, node.Index);
                for (int i = from; i <= to; i++)
                    Add(siblings[i]);
            }
            else
            {
                foreach (TreeNode old in selectedNodes)
                    Paint(old, false);
                selectedNodes.Clear();
                if (node != null)
                    Add(node);
            }
            lastNode = node;
            base.OnAfterSelect(e);
        }

        private void Add(TreeNode node)
        {
            if (!selectedNodes.Contains(node))
                selectedNodes.Add(node);
            Paint(node, true);
        }

        private void Paint(TreeNode node, bool selected)
        {
            node.BackColor = selected ? SystemColors.Highlight : BackColor;
            node.ForeColor = selected ? SystemColors.HighlightText : ForeColor;
        }
    }
}
