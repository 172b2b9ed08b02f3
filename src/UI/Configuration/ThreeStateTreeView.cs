/*
 * Extends TreeView with tri-state check boxes kept in each node's StateImageIndex. The constructor
 * draws the three images once, in the order unchecked, checked, mixed, to match the index
 * constants. A left click on the state image, or Space on the selected node, toggles that node:
 * SetState pushes the new state down the whole subtree, then each ancestor is recomputed from its
 * direct children. InitializeNodesState marks a collection and all its descendants unchecked,
 * CheckAllNodes sets every node at once, and GetCheckedNodes reads back only leaves.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace VirtualCamera.UI.Configuration
{
    /// <summary>
    /// A tree whose nodes carry a check box in their state image: a parent shows checked,
    /// unchecked or mixed for its children, and checking a parent checks all its children.
    /// </summary>
    public class ThreeStateTreeView : TreeView
    {
        private const int UNCHECKED = 0;
        private const int CHECKED = 1;
        private const int MIXED = 2;

        public ThreeStateTreeView()
        {
            StateImageList = new ImageList();
            foreach (CheckBoxState state in new CheckBoxState[] { CheckBoxState.UncheckedNormal, CheckBoxState.CheckedNormal, CheckBoxState.MixedNormal })
            {
                // Each 16x16 bitmap has its check box drawn at offset (2,2) so the box sits inside
                // the image.
                Bitmap image = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(image))
                {
                    CheckBoxRenderer.DrawCheckBox(g, new Point(2, 2), state);
                }
                StateImageList.Images.Add(image);
            }
        }

        public void InitializeNodesState(TreeNodeCollection theNodes)
        {
            foreach (TreeNode node in theNodes)
            {
                node.StateImageIndex = UNCHECKED;
                InitializeNodesState(node.Nodes);
            }
        }

        public void CheckAllNodes(bool theChecked)
        {
            foreach (TreeNode node in Nodes)
            {
                SetState(node, theChecked ? CHECKED : UNCHECKED);
            }
        }

        /// <summary>
        /// Returns the checked leaves, in tree order.
        /// </summary>
        public List<TreeNode> GetCheckedNodes()
        {
            List<TreeNode> result = new List<TreeNode>();
            AddCheckedLeaves(Nodes, result);
            return result;
        }

        private void AddCheckedLeaves(TreeNodeCollection theNodes, List<TreeNode> theResult)
        {
            foreach (TreeNode node in theNodes)
            {
                // A node with children is never added itself, even when checked; a fully checked
                // parent contributes its checked leaves instead.
                if (node.Nodes.Count > 0)
                    AddCheckedLeaves(node.Nodes, theResult);
                else if (node.StateImageIndex == CHECKED)
                    theResult.Add(node);
            }
        }

        /// <summary>
        /// Toggles a node and its children, then brings its parents up to date.
        /// </summary>
        private void ToggleNode(TreeNode theNode)
        {
            // A mixed node is not CHECKED, so toggling it checks it and its whole subtree.
            SetState(theNode, theNode.StateImageIndex == CHECKED ? UNCHECKED : CHECKED);
            // Ancestors are updated from the nearest upward, so each parent sees its children's
            // states already recomputed.
            for (TreeNode parent = theNode.Parent; parent != null; parent = parent.Parent)
            {
                bool anyChecked = false, anyUnchecked = false;
                foreach (TreeNode child in parent.Nodes)
                {
                    // A mixed child counts as both checked and unchecked, so one mixed child makes
                    // the parent mixed. For example, checked and unchecked children give mixed,
                    // all checked give checked, and none checked give unchecked.
                    anyChecked |= child.StateImageIndex != UNCHECKED;
                    anyUnchecked |= child.StateImageIndex != CHECKED;
                }
                parent.StateImageIndex = anyChecked && anyUnchecked ? MIXED : (anyChecked ? CHECKED : UNCHECKED);
            }
        }

        private void SetState(TreeNode theNode, int theState)
        {
            theNode.StateImageIndex = theState;
            foreach (TreeNode child in theNode.Nodes)
            {
                SetState(child, theState);
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            // Only a click on the state image toggles; the +/- sign beside it only opens or closes.
            if (e.Button == MouseButtons.Left && HitTest(e.Location).Location == TreeViewHitTestLocations.StateImage)
            {
                ToggleNode(e.Node);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space && SelectedNode != null)
            {
                ToggleNode(SelectedNode);
            }
        }
    }
}
