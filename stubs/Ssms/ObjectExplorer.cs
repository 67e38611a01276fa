// Stand-in for SQL Server Management Studio (not served): the SSMS types the add-in calls from
// Microsoft.SqlServer.Management.UI.VSIntegration[.ObjectExplorer], called members only.
using System;
using System.Data;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    /// <summary>The host's services, set by the host program before it loads the add-in.</summary>
    public static class ServiceCache
    {
        public static EnvDTE80.DTE2 ExtensibilityModel { get; set; }
        public static IServiceProvider ServiceProvider { get; set; }
        public static IWin32Window MainShellWindow { get; set; }
    }
}

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    /// <summary>Object Explorer: tells which node is selected and when the selection changes.</summary>
    public interface IObjectExplorerService
    {
        event EventHandler SelectionChanged;
        void GetSelectedNodes(out int arraySize, out INodeContext[] nodes);
    }

    /// <summary>What a node of Object Explorer knows: its URN context, name, type path and connection.</summary>
    public interface INodeContext
    {
        /// <summary>For example Server[@Name='127.0.0.1,1433']/Database[@Name='Sales'].</summary>
        string Context { get; }
        string Name { get; }
        /// <summary>The node type path, for example Server/Database.</summary>
        string UrnPath { get; }
        IDbConnection Connection { get; }
    }

    /// <summary>Node information held in the Tag of each Object Explorer tree node.</summary>
    public class NodeInformation : INodeContext
    {
        public NodeInformation(string context, string name, string urnPath, IDbConnection connection)
        {
            Context = context;
            Name = name;
            UrnPath = urnPath;
            Connection = connection;
        }

        public string Context { get; private set; }
        public string Name { get; private set; }
        public string UrnPath { get; private set; }
        public IDbConnection Connection { get; private set; }
    }

    /// <summary>The Object Explorer service; its tree sits in the private field "tree", as in SSMS.</summary>
    public class ObjectExplorerService : IObjectExplorerService
    {
        private readonly TreeView tree;

        public ObjectExplorerService(TreeView tree)
        {
            this.tree = tree;
            tree.AfterSelect += delegate { if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); };
        }

        public event EventHandler SelectionChanged;

        public void GetSelectedNodes(out int arraySize, out INodeContext[] nodes)
        {
            INodeContext node = tree.SelectedNode == null ? null : tree.SelectedNode.Tag as INodeContext;
            nodes = node == null ? new INodeContext[0] : new[] { node };
            arraySize = nodes.Length;
        }
    }
}
