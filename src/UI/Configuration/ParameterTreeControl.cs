using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CameraEngine.Config;
using System.ComponentModel;

namespace VirtualCamera.UI.Configuration
{
    public partial class ParameterTreeControl : UserControl
    {
        private List<VirtualParameter> myVirtualParameters = null;

        [Browsable(false)]
        internal List<VirtualParameter> VirtualParameters
        {
            get
            {
                return myVirtualParameters;
            }
            set
            {
                // Setting the list rebuilds the whole tree; null gives an empty tree.
                myVirtualParameters = value;
                BuildTreeViewNodes(myVirtualParameters);
            }
        }

        public ParameterTreeControl()
        {
            InitializeComponent();
            treeViewParameters.CheckBoxes = false;
        }

        public void CheckAllNodes(bool theChecked)
        {
            treeViewParameters.CheckAllNodes(theChecked);
        }

        /// <summary>
        /// Only tagged nodes are returned, meaning nodes created for the last part of a name;
        /// checked branch nodes with no parameter are skipped.
        /// </summary>
        public List<VirtualParameter> GetCheckedParameters()
        {
            List<TreeNode> aCheckedNodes = treeViewParameters.GetCheckedNodes();
            List<VirtualParameter> aCheckedParams = new List<VirtualParameter>();

            foreach (TreeNode aNode in aCheckedNodes)
            {
                if (aNode.Tag != null)
                {
                    aCheckedParams.Add((VirtualParameter)aNode.Tag);
                }
            }

            return aCheckedParams;
        }

        /// <summary>
        /// Each name is split on '.' and nodes are shared by dotted prefix. Example: "Image.Width"
        /// then "Image.Height" give one root "Image" with children "Width" and "Height". The tree
        /// is built off-screen first and only then swapped in.
        /// </summary>
        private void BuildTreeViewNodes(List<VirtualParameter> theParameters)
        {
            //delay drawing the treeview until the entire tree has been created for
            //better performance.

            // build up a cache of the already added nodes
            Dictionary<string, TreeNode> aCachedNodes = new Dictionary<string, TreeNode>();

            // also build up a list of the "root" nodes
            List<TreeNode> aRootNodes = new List<TreeNode>();

            if (theParameters != null)
            {
                string[] aParamNameParts;
                TreeNode aParentNode;
                TreeNode aTempNode;
                foreach (VirtualParameter aParam in theParameters)
                {
                    aParamNameParts = aParam.Name.Split('.');

                    //try to find an existing node
                    aParentNode = null;
                    // Walks the prefixes until the first one not yet cached. From there every
                    // remaining part is new, so CacheNode never meets an existing key.
                    for (int i = 0; i < aParamNameParts.Length; i++)
                    {
                        //try to locate the node
                        aTempNode = LocateNode(ref aCachedNodes, aParamNameParts, i);
                        if (aTempNode == null)
                        {
                            //there is no node, create the rest of the tree
                            for (int j = i; j < aParamNameParts.Length; j++)
                            {
                                // New nodes start with image 0; a node switches to image 1 once it
                                // gets a child.
                                aTempNode = new TreeNode(aParamNameParts[j], 0, 0);
                                // Only a newly created last part gets the parameter. A name whose
                                // full path already exists adds nothing, so a duplicate name
                                // appears once.
                                if (j == (aParamNameParts.Length - 1))
                                {
                                    //leaf node
                                    aTempNode.Tag = aParam;
                                }

                                //if there is a parent node
                                if (aParentNode != null)
                                {
                                    //and it to the parent
                                    aParentNode.Nodes.Add(aTempNode);

                                    //adjust the image of the parent node
                                    aParentNode.ImageIndex = 1;
                                    aParentNode.SelectedImageIndex = 1;
                                }
                                else
                                {
                                    //otherwise it is a root node
                                    aRootNodes.Add(aTempNode);
                                }

                                //cache the node
                                CacheNode(ref aCachedNodes, aTempNode, aParamNameParts, j);

                                aParentNode = aTempNode;
                            }
                            
                            //done with this loop
                            break;
                        }

                        //set this node to the parent node
                        aParentNode = aTempNode;
                    }
                }
            }

            //clean out the cache
            aCachedNodes.Clear();

            // The old nodes are cleared and the new roots added inside one layout suspension.
            treeViewParameters.SuspendLayout();

            //remove all of the existing nodes
            treeViewParameters.Nodes.Clear();

            //add the root nodes
            foreach (TreeNode aNode in aRootNodes)
            {
                treeViewParameters.Nodes.Add(aNode);
            }

            treeViewParameters.InitializeNodesState(treeViewParameters.Nodes);

            treeViewParameters.ResumeLayout();
        }

        protected TreeNode LocateNode(ref Dictionary<string,TreeNode> theNodeCache, string[] thePath, int thePathIndex)
        {
            //rebuild the name for the specified path index
            string aPath = thePath[0];
            // Joins parts 0 to thePathIndex with '.'. For ["Image","Size","Width"] with index 1
            // this gives "Image.Size". Keys are case-sensitive.
            for (int i = 1; i <= thePathIndex; i++)
            {
                aPath += "." + thePath[i];
            }

            TreeNode aNode = null;
            theNodeCache.TryGetValue(aPath, out aNode);
            return aNode;
        }

        protected void CacheNode(ref Dictionary<string, TreeNode> theNodeCache, TreeNode theNode, string[] theName, int thePathIndex)
        {
            //rebuild the name for the specified path index
            string aPath = theName[0];
            // Builds the same key as LocateNode; the two must stay in step or lookups miss.
            for (int i = 1; i <= thePathIndex; i++)
            {
                aPath += "." + theName[i];
            }

            theNodeCache.Add(aPath, theNode);
        }
    }
}
