// Stands in for the third-party MultiSelectTreeview control that ImportConverter uses (not served
// by any registry): a TreeView whose nodes are selected with Ctrl+click (toggle) and Shift+click
// (range of visible nodes) besides the plain click, shown highlighted and listed in SelectedNodes.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MultiSelectTreeview
{
    public class MultiSelectTreeview : TreeView
    {
        private readonly List<TreeNode> _SelectedNodes = new List<TreeNode>();
        private TreeNode _SelectedNode;

        public MultiSelectTreeview()
        {
            HideSelection = false;
        }

        /// <summary>
        /// The selected nodes, in the order they were selected.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get { return _SelectedNodes; }
        }

        /// <summary>
        /// The node selected last; setting it makes it the only selected node (null clears the
        /// selection).
        /// </summary>
        public new TreeNode SelectedNode
        {
            get { return _SelectedNode; }
            set
            {
                ClearSelection();
                if (value != null)
                {
                    SelectNode(value);
                }
                _SelectedNode = value;
                base.SelectedNode = value;
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Button != MouseButtons.Left && _SelectedNodes.Contains(e.Node))
            {
                return;
            }

            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (_SelectedNodes.Contains(e.Node))
                {
                    UnselectNode(e.Node);
                }
                else
                {
                    SelectNode(e.Node);
                }
                _SelectedNode = e.Node;
            }
            else if ((ModifierKeys & Keys.Shift) == Keys.Shift && _SelectedNode != null)
            {
                SelectRange(_SelectedNode, e.Node);
            }
            else
            {
                SelectedNode = e.Node;
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            // Keyboard navigation and code that sets the TreeView's own SelectedNode select the
            // single node; mouse clicks are handled in OnNodeMouseClick.
            if (e.Action != TreeViewAction.ByMouse && !(_SelectedNodes.Count == 1 && _SelectedNodes[0] == e.Node))
            {
                SelectedNode = e.Node;
            }
        }

        private void SelectRange(TreeNode from, TreeNode to)
        {
            ClearSelection();
            bool down = from.Bounds.Y <= to.Bounds.Y;
            for (TreeNode node = from; node != null; node = down ? node.NextVisibleNode : node.PrevVisibleNode)
            {
                SelectNode(node);
                if (node == to)
                {
                    break;
                }
            }
            _SelectedNode = to;
        }

        private void SelectNode(TreeNode node)
        {
            _SelectedNodes.Add(node);
            node.BackColor = SystemColors.Highlight;
            node.ForeColor = SystemColors.HighlightText;
        }

        private void UnselectNode(TreeNode node)
        {
            _SelectedNodes.Remove(node);
            node.BackColor = BackColor;
            node.ForeColor = ForeColor;
        }

        private void ClearSelection()
        {
            foreach (TreeNode node in _SelectedNodes.ToArray())
            {
                UnselectNode(node);
            }
        }
    }
}
