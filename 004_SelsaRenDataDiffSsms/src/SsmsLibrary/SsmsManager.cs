using System.Collections.Generic;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using System.Drawing;
using SelsaRen.Common.UI;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System.Windows.Forms;
using EnvDTE80;
using SelsaRen.DataDiff.Integration.Library;
using SelsaRen.Common.Misc;
using EnvDTE;
using SelsaRen.DataDiff.Integration.UI.Controls.Compare;

namespace SelsaRen.DataDiff.Ssms.SsmsLibrary
{
    /// <summary>
    /// Struct used for adding new menu item using SsmsManager.
    /// </summary>
    public struct SsmsMenuDescription
    {
        /// <summary>
        /// Name of menu description.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Text used for displaying in menu.
        /// </summary>
        private string m_Text;

        /// <summary>
        /// Image displayed in menu.
        /// </summary>
        private Image m_Image;

        /// <summary>
        /// Defines if a break will be added before menu item.
        /// </summary>
        private bool m_BreakBefore;

        /// <summary>
        /// Shortcut string displayed in menu item.
        /// </summary>
        private string m_Shortcut;

        /// <summary>
        /// Node type of menu item.
        /// </summary>
        private string m_NodeType;

        /// <summary>
        /// List of menu item descriptions for current menu.
        /// </summary>
        private List<SsmsMenuItemDescription> m_MenuItemDescriptions;

        /// <summary>
        /// Gets and sets name of menu description.
        /// </summary>
        public string Name
        {
            // Being a struct, a copy taken from a list or property holds its own fields, so
            // setting a property on that copy leaves the stored value unchanged.
            set
            {
                m_Name = value;
            }

            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// Gets and sets text used for displaying in menu.
        /// </summary>
        public string Text
        {
            set
            {
                m_Text = value;
            }

            get
            {
                return m_Text;
            }
        }

        /// <summary>
        /// Gets and sets image displayed in menu.
        /// </summary>
        public Image Image
        {
            set
            {
                m_Image = value;
            }

            get
            {
                return m_Image;
            }
        }

        /// <summary>
        /// Gets and sets if a break will be added before menu item.
        /// </summary>
        public bool BreakBefore
        {
            set
            {
                m_BreakBefore = value;
            }

            get
            {
                return m_BreakBefore;
            }
        }

        /// <summary>
        /// Gets and sets shortcut string displayed in menu item.
        /// </summary>
        public string Shortcut
        {
            set
            {
                m_Shortcut = value;
            }

            get
            {
                return m_Shortcut;
            }
        }

        /// <summary>
        /// Gets and sets node type of menu item.
        /// </summary>
        public string NodeType
        {
            set
            {
                m_NodeType = value;
            }

            get
            {
                return m_NodeType;
            }
        }

        /// <summary>
        /// Gets and sets list of menu item descriptions for current menu.
        /// </summary>
        public List<SsmsMenuItemDescription> MenuItemDescriptions
        {
            // The list is a reference, so copies of this struct share one list; adding an item
            // through any copy is seen by all of them.
            set
            {
                m_MenuItemDescriptions = value;
            }

            // Null until a list is assigned, because a default struct leaves every reference field
            // null.
            get
            {
                return m_MenuItemDescriptions;
            }
        }
    }

    /// <summary>
    /// Struct used for adding new menu item using SsmsManager.
    /// </summary>
    public struct SsmsMenuItemDescription
    {
        /// <summary>
        /// Name of menu item description.
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Text used for displaying menu item.
        /// </summary>
        private string m_Text;

        /// <summary>
        /// Image displayed for menu item.
        /// </summary>
        private Image m_Image;

        /// <summary>
        /// Defines if a break will be added before menu item.
        /// </summary>
        private bool m_BreakBefore;

        /// <summary>
        /// Shortcut string displayed in menu item.
        /// </summary>
        private string m_Shortcut;

        /// <summary>
        /// Gets and sets name of menu item description.
        /// </summary>
        public string Name
        {
            // Like SsmsMenuDescription, this is a value type, so edits to a copy never reach the
            // stored original.
            set
            {
                m_Name = value;
            }

            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// Gets and sets text used for displaying menu item.
        /// </summary>
        public string Text
        {
            set
            {
                m_Text = value;
            }

            get
            {
                return m_Text;
            }
        }

        /// <summary>
        /// Gets and sets image displayed for menu item.
        /// </summary>
        public Image Image
        {
            set
            {
                m_Image = value;
            }

            get
            {
                return m_Image;
            }
        }

        /// <summary>
        /// Gets and sets if a break will be added before menu item.
        /// </summary>
        public bool BreakBefore
        {
            // Defaults to false in a default struct, so no separator is added unless it is set.
            set
            {
                m_BreakBefore = value;
            }

            get
            {
                return m_BreakBefore;
            }
        }

        /// <summary>
        /// Gets and sets shortcut string displayed in menu item.
        /// </summary>
        public string Shortcut
        {
            set
            {
                m_Shortcut = value;
            }

            get
            {
                return m_Shortcut;
            }
        }
    }

    /// <summary>
    /// The add-in's side of Object Explorer: the context menu of database nodes (described by
    /// SsmsMenuDescription), the selected node, and the compare tool window.
    /// </summary>
    public static class SsmsManager
    {
        /// <summary>Node type path of database nodes.</summary>
        public const string DatabaseNodeType = "Server/Database";

        private const string CompareWindowGuid = "{6B3F1D52-7A1E-4C8B-9D1E-2F0A5C3B8E41}";

        private static Window compareWindow;
        private static IntegrationCompareControl compareControl;

        /// <summary>The context menus put on Object Explorer nodes.</summary>
        public static readonly List<SsmsMenuDescription> Menus = new List<SsmsMenuDescription>
        {
            new SsmsMenuDescription
            {
                Name = "SelsaRenDataDiff",
                Text = "SelsaRen Data Diff",
                Image = Images.Instance[Png16.StockCompareTwoFiles],
                BreakBefore = true,
                NodeType = DatabaseNodeType,
                MenuItemDescriptions = new List<SsmsMenuItemDescription>
                {
                    new SsmsMenuItemDescription { Name = "Compare", Text = "Compare" },
                    new SsmsMenuItemDescription { Name = "SetAsSource", Text = "Set As Source Database" },
                    new SsmsMenuItemDescription { Name = "SetAsDestination", Text = "Set As Destination Database" }
                }
            }
        };

        /// <summary>Raised when the selection of Object Explorer changes; the sender is the node information.</summary>
        public static event System.EventHandler<SsmsNodeSelectedEventArgs> OnNodeSelected;

        /// <summary>Raised when one of the context menu items is clicked; the sender is the SsmsMenuItem.</summary>
        public static event System.EventHandler<SsmsMenuClickEventArgs> OnMenuItemClicked;

        /// <summary>The node information (INodeContext) of the selected node.</summary>
        public static object CurrentNodeInfo { get; private set; }

        internal static void SelectNode(object nodeInformation)
        {
            CurrentNodeInfo = nodeInformation;
            if (OnNodeSelected != null)
                OnNodeSelected(nodeInformation, new SsmsNodeSelectedEventArgs(nodeInformation));
        }

        /// <summary>Puts the menus on every node of the tree whose type they are for.</summary>
        internal static void AddContextMenus(TreeView tree)
        {
            AddContextMenus(tree.Nodes);
        }

        private static void AddContextMenus(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                INodeContext info = node.Tag as INodeContext;
                foreach (SsmsMenuDescription menu in Menus)
                {
                    if (info != null && info.UrnPath == menu.NodeType)
                        AddContextMenu(node, menu);
                }
                AddContextMenus(node.Nodes);
            }
        }

        private static void AddContextMenu(TreeNode node, SsmsMenuDescription menu)
        {
            if (node.ContextMenuStrip == null)
                node.ContextMenuStrip = new ContextMenuStrip();
            ToolStripItemCollection items = node.ContextMenuStrip.Items;
            if (menu.BreakBefore && items.Count > 0)
                items.Add(new ToolStripSeparator());
            ToolStripMenuItem popup = new ToolStripMenuItem(menu.Text, menu.Image) { Name = menu.Name, ShortcutKeyDisplayString = menu.Shortcut };
            foreach (SsmsMenuItemDescription description in menu.MenuItemDescriptions)
            {
                if (description.BreakBefore)
                    popup.DropDownItems.Add(new ToolStripSeparator());
                SsmsMenuItem item = new SsmsMenuItem(description.Name, description.Text, menu.NodeType);
                ToolStripMenuItem menuItem = new ToolStripMenuItem(description.Text, description.Image) { Name = description.Name, ShortcutKeyDisplayString = description.Shortcut };
                menuItem.Click += delegate { MenuItemClicked(node, item); };
                popup.DropDownItems.Add(menuItem);
            }
            items.Add(popup);
        }

        private static void MenuItemClicked(TreeNode node, SsmsMenuItem item)
        {
            // A right-click selects the node, so the command works on the node it was opened on.
            node.TreeView.SelectedNode = node;
            CurrentNodeInfo = node.Tag;
            if (OnMenuItemClicked != null)
                OnMenuItemClicked(item, new SsmsMenuClickEventArgs(item, new SsmsNodeContext((INodeContext)node.Tag)));
        }

        /// <summary>Shows the compare tool window, created on first use, and returns its compare control.</summary>
        public static IntegrationCompareControl CreateCompareWindow(DTE2 dte, AddIn addIn)
        {
            if (compareWindow != null && compareWindow.Visible)
            {
                compareWindow.Activate();
                return compareControl;
            }
            Windows2 windows = (Windows2)dte.Windows;
            object control = null;
            compareWindow = windows.CreateToolWindow2(addIn, typeof(IntegrationCompareControl).Assembly.Location,
                typeof(IntegrationCompareControl).FullName, "SelsaRen Data Diff", CompareWindowGuid, ref control);
            compareWindow.Visible = true;
            compareControl = (IntegrationCompareControl)control;
            return compareControl;
        }
    }
}
