using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SelsaRen.DataDiff.Ssms.SsmsLibrary;

namespace SelsaRen.DataDiff.Integration.Library
{
    /// <summary>The Object Explorer tree of the host: finds and counts its nodes; hooks selection and context menus.</summary>
    public class ObjectExplorerTree
    {
        private static IObjectExplorerService objectExplorerService;

        private readonly TreeView tree;

        public ObjectExplorerTree(TreeView tree)
        {
            this.tree = tree;
            SsmsManager.AddContextMenus(tree);
        }

        /// <summary>Follows the selection of Object Explorer, so SsmsManager knows the current node.</summary>
        public static void SetObjectExplorerEventProvider(IObjectExplorerService service)
        {
            objectExplorerService = service;
            service.SelectionChanged += ObjectExplorerSelectionChanged;
        }

        private static void ObjectExplorerSelectionChanged(object sender, EventArgs e)
        {
            int count;
            INodeContext[] nodes;
            objectExplorerService.GetSelectedNodes(out count, out nodes);
            if (count > 0)
                SsmsManager.SelectNode(nodes[0]);
        }

        /// <summary>The child of parent (of the root when null) whose text, name or context is the given one.</summary>
        public TreeNode GetChildNodeByContext(TreeNode parent, string context)
        {
            foreach (TreeNode node in parent == null ? tree.Nodes : parent.Nodes)
            {
                INodeContext info = node.Tag as INodeContext;
                if (node.Text == context || (info != null && (info.Name == context || info.Context == context)))
                    return node;
            }
            return null;
        }

        /// <summary>The number of children of parent (of the root when null).</summary>
        public int CountTreeNodes(TreeNode parent)
        {
            return (parent == null ? tree.Nodes : parent.Nodes).Count;
        }
    }
}
