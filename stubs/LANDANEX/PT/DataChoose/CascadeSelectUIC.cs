// Stand-in for the platform's LANDANEX.PT.DataChoose.CascadeSelectUIC: ticking a node of a tree
// with tick boxes ticks (or unticks) the nodes under it, until CancelCascadeSelect turns that off.
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace LANDANEX.PT.DataChoose
{
    public class CascadeSelectUIC
    {
        private readonly UltraTree tree;
        private bool cascading;

        public CascadeSelectUIC(UltraTree tree)
        {
            this.tree = tree;
            tree.AfterCheck += TreeAfterCheck;
        }

        /// <summary>From now on ticking a node ticks only that node.</summary>
        public void CancelCascadeSelect()
        {
            tree.AfterCheck -= TreeAfterCheck;
        }

        private void TreeAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (cascading)
                return;
            cascading = true;
            try
            {
                SetChildren(e.Node, e.Node.Checked);
            }
            finally
            {
                cascading = false;
            }
        }

        private static void SetChildren(TreeNode node, bool isChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = isChecked;
                SetChildren(child, isChecked);
            }
        }
    }
}
