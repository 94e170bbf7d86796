// Stand-in for the Infragistics controls: the tree of Infragistics.Win.UltraWinTree, a WinForms TreeView
// (it keeps its nodes in TreeView.Nodes).
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTree : TreeView
    {
    }
}
